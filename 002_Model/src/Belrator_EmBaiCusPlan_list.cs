/*
 * Holds six string properties, Billid, Customerid, CustomerName, Comment, Deleted and Isstop, each
 * a plain get and set with no checks; all start null.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// Belrator_EmBaiCusPlan_list:实体类
    /// </summary>
    [Serializable]
    public class Belrator_EmBaiCusPlan_list
    {
        public Belrator_EmBaiCusPlan_list()
        {}
        #region Model
        private string _billid;
        private string _customerid;
        private string _customername;
        private string _comment;
        /// <summary>
        /// Deleted and Isstop are strings, not bools, so no set of allowed values is enforced and
        /// any text, including an empty string, is stored as given.
        /// </summary>
        private string _deleted;
        private string _isstop;
        public string Billid
        {
            set { _billid = value; }
            get { return _billid; }
        }
        public string Customerid
        {
            set { _customerid = value; }
            get { return _customerid; }
        }
        public string CustomerName
        {
            set { _customername = value; }
            get { return _customername; }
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
