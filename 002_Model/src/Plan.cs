/*
 * Holds one plan record as a serializable object: an integer Nub plus fifteen string values
 * covering employee, department, customer, theme, time, content and six obligate slots. Each
 * property is a straight pass-through to its private field, so nothing links an ID to its matching
 * name or checks that both are set. Serialization under the Serializable attribute works on the
 * private fields, so renaming a field changes the stored form.
 */
using System;

namespace AndroidSevice.Model
{
        /// <summary>
        /// 员工计划
        /// </summary>
            [Serializable]
            public class Plan
        {
               /// <summary>
               /// Leaves Nub at 0 and every string null, so an unassigned Nub cannot be told apart
               /// from an explicit 0.
               /// </summary>
               public Plan()
               {}
        #region Model
        private int _nub;
        private string _employeeid;
        private string _employeename;
        private string _departmentid;
        private string _departmentname;
        private string _theme;
        private string _time;
        private string _content;
        private string _customerid;
        private string _customername;
        private string _obligate;
        private string _obligate1;
        private string _obligate2;
        private string _obligate3;
        private string _obligate4;
        private string _obligate5;
        public int Nub
        {
            set { _nub = value; }
            get { return _nub; }
        }
        public string EmployeeID
        {
            set { _employeeid = value; }
            get { return _employeeid; }
        }
        public string EmployeeName
        {
            set { _employeename = value; }
            get { return _employeename; }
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
        public string Theme
        {
            set { _theme = value; }
            get { return _theme; }
        }
        /// <summary>
        /// Time is kept as text, so no date format or range is enforced, and sorting by this
        /// property compares strings rather than dates.
        /// </summary>
        public string Time
        {
            set { _time = value; }
            get { return _time; }
        }
        public string Content
        {
            set { _content = value; }
            get { return _content; }
        }
        public string CustomerID
        {
            set { _customerid = value; }
            get { return _customerid; }
        }
        public string CustomerName
        {
            set { _customername = value; }
            get { return _customername; }
        }
        /// <summary>
        /// The six obligate properties differ only by suffix. Each is independent storage, and none
        /// is read or set by any other code in this class.
        /// </summary>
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
        public string obligate4
        {
            set { _obligate4 = value; }
            get { return _obligate4; }
        }
        public string obligate5
        {
            set { _obligate5 = value; }
            get { return _obligate5; }
        }
        #endregion Model

    }
}
