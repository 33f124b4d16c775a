/*
 * Holds one record of seven properties, each a plain get and set with no checks: an int Num, plus
 * strings for FullName, Price, ImagesAddress, Time, EmployeeName and Priority.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// Belrator_ManageRecommended:实体类
    /// </summary>
    [Serializable]
    public class Belrator_ManageRecommended
    {
        public Belrator_ManageRecommended()
        {}
        #region Model
        /// <summary>
        /// Num, as an int, reads 0 when unset, while the string fields read null.
        /// </summary>
        private int _num;
        private string _fullname;
        private string _price;
        private string _imagesaddress;
        private string _time;
        private string _employeename;
        /// <summary>
        /// Priority and Price are strings, so if they are ever compared as text the order goes by
        /// characters: "10" sorts before "9".
        /// </summary>
        private string _priority;
        public int Num
        {
            set { _num = value; }
            get { return _num; }
        }
        public string FullName
        {
            set { _fullname = value; }
            get { return _fullname; }
        }
        public string Price
        {
            set { _price = value; }
            get { return _price; }
        }
        public string ImagesAddress
        {
            set { _imagesaddress = value; }
            get { return _imagesaddress; }
        }
        public string Time
        {
            set { _time = value; }
            get { return _time; }
        }
        public string EmployeeName
        {
            set { _employeename = value; }
            get { return _employeename; }
        }
        public string Priority
        {
            set { _priority = value; }
            get { return _priority; }
        }
        #endregion Model

    }
}
