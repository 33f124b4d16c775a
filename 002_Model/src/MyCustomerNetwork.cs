/*
 * Holds fourteen string values of one record, each in a private field behind a get/set property
 * that returns exactly what was last set, null included. Nothing parses or validates the values,
 * so every value, Longitude and Latitude included, is carried as text, and any conversion is left
 * to the code that reads them. [Serializable] makes runtime serialization work on the private
 * fields, so their names are part of the stored shape.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// MyCustomerNetwork:实体类
    /// </summary>
    [Serializable]
    public class MyCustomerNetwork
    {
        public MyCustomerNetwork()
        {}
        #region Model
        private string _billnumberid;
        private string _loginid;
        private string _person;
        private string _typename;
        private string _loginname;
        /// <summary>
        /// CustomID and CustomName are independent strings; setting one does not update the other.
        /// </summary>
        private string _customid;
        private string _customname;
        private string _tel;
        private string _address;
        /// <summary>
        /// Longitude and Latitude are strings, so a value like "abc" is accepted; numeric parsing,
        /// and handling its failure, must happen where they are used.
        /// </summary>
        private string _longitude;
        private string _latitude;
        private string _comment;
        /// <summary>
        /// Deleted and Isstop are both strings, not bools, so no particular values are enforced.
        /// </summary>
        private string _deleted;
        private string _isstop;
        public string BillNumberID
        {
            set { _billnumberid = value; }
            get { return _billnumberid; }
        }
        public string LoginID
        {
            set { _loginid = value; }
            get { return _loginid; }
        }
        public string Person
        {
            set { _person = value; }
            get { return _person; }
        }
        public string TypeName
        {
            set { _typename = value; }
            get { return _typename; }
        }
        public string LoginName
        {
            set { _loginname = value; }
            get { return _loginname; }
        }
        public string CustomID
        {
            set { _customid = value; }
            get { return _customid; }
        }
        public string CustomName
        {
            set { _customname = value; }
            get { return _customname; }
        }
        public string Tel
        {
            set { _tel = value; }
            get { return _tel; }
        }
        public string Address
        {
            set { _address = value; }
            get { return _address; }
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
        public string Isstop
        {
            set { _isstop = value; }
            get { return _isstop; }
        }
        #endregion Model

    }
}
