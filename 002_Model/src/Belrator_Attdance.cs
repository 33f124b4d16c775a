/*
 * Holds one record of sixteen string properties covering an EmployeeID, a department, Time and
 * Endtime, coordinates, an address and an image name. Each property is a plain read and write of
 * its own private field with no validation. Times and coordinates are kept as text, so whatever
 * format the filler uses passes through unchanged. Every field is null until set, since the
 * constructor assigns nothing. Serializable makes the private field names part of the field-based
 * serialized form.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// Belrator_Attdance:实体类
    /// </summary>
    [Serializable]
    public class Belrator_Attdance
    {
        public Belrator_Attdance()
        {}
        #region Model
        private string _employeeid;
        private string _employeename;
        private string _signtype;
        private string _imagename;
        private string _departmentid;
        private string _departmentname;
        /// <summary>
        /// Time and Endtime are strings, so no order between them is enforced; an Endtime earlier
        /// than Time is stored as given.
        /// </summary>
        private string _time;
        private string _endtime;
        /// <summary>
        /// Longitude and Latitude are text with no range check: a Latitude of 200, outside the -90
        /// to 90 range of real latitudes, is accepted and read back unchanged.
        /// </summary>
        private string _longitude;
        private string _latitude;
        private string _address;
        private string _comment;
        /// <summary>
        /// The four obligate fields get no meaning here beyond storage; their use is set by the
        /// code that fills and reads this object.
        /// </summary>
        private string _obligate;
        private string _obligate1;
        private string _obligate2;
        private string _obligate3;
        public string EmployeeID
        {
            set { _employeeid = value; }
            get { return _employeeid; }
        }
        public string Employeename
        {
            set { _employeename = value; }
            get { return _employeename; }
        }
        public string Signtype
        {
            set { _signtype = value; }
            get { return _signtype; }
        }
        public string ImageName
        {
            set { _imagename = value; }
            get { return _imagename; }
        }
        public string DepartmentID
        {
            set { _departmentid = value; }
            get { return _departmentid; }
        }
        public string DepartmentName
        {
            set { _departmentname = value; }
            get { return _departmentname; }
        }
        public string Time
        {
            set { _time = value; }
            get { return _time; }
        }
        public string Endtime
        {
            set { _endtime = value; }
            get { return _endtime; }
        }
        public string Longitude
        {
            set { _longitude = value; }
            get { return _longitude; }
        }
        public string Latitude
        {
            set { _latitude = value; }
            get { return _latitude; }
        }
        public string Address
        {
            set { _address = value; }
            get { return _address; }
        }
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        public string obligate
        {
            set { _obligate = value; }
            get { return _obligate; }
        }
        public string obligate1
        {
            set { _obligate1 = value; }
            get { return _obligate1; }
        }
        public string obligate2
        {
            set { _obligate2 = value; }
            get { return _obligate2; }
        }
        public string obligate3
        {
            set { _obligate3 = value; }
            get { return _obligate3; }
        }
        #endregion Model

    }
}
