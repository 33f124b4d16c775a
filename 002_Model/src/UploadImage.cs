/*
 * Holds nine string values of one record in private fields behind get/set properties that pass
 * values through unchanged, with no validation. [Serializable] makes runtime serialization work on
 * the private fields. UploadImage_list also has a BillID, but nothing here links the two types.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// UploadImage:实体类
    /// </summary>
    [Serializable]
    public class UploadImage
    {
        public UploadImage()
        {}
        #region Model
        private string _billid;
        private string _btypeid;
        /// <summary>
        /// BillDate is a string, so any date format, or none, is accepted.
        /// </summary>
        private string _billdate;
        private string _address;
        private string _etypeid;
        private string _deviceid;
        /// <summary>
        /// GPS is one string, not separate numbers, so splitting or parsing it is left to the
        /// reader.
        /// </summary>
        private string _gps;
        private string _comment;
        private string _deleted;
        public string BillID
        {
            set { _billid = value; }
            get { return _billid; }
        }
        public string BtypeID
        {
            set { _btypeid = value; }
            get { return _btypeid; }
        }
        public string BillDate
        {
            set { _billdate = value; }
            get { return _billdate; }
        }
        public string Address
        {
            set { _address = value; }
            get { return _address; }
        }
        public string ETypeID
        {
            set { _etypeid = value; }
            get { return _etypeid; }
        }
        public string DeviceID
        {
            set { _deviceid = value; }
            get { return _deviceid; }
        }
        public string GPS
        {
            set { _gps = value; }
            get { return _gps; }
        }
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        public string Deleted
        {
            set { _deleted = value; }
            get { return _deleted; }
        }
        #endregion Model

    }
}
