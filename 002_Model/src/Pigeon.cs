/*
 * Holds nine string values of one record, each in a private field behind a get/set property that
 * returns what was last set with no checks or conversion. [Serializable] means runtime
 * serialization writes every private field, SecretKey included, as part of the object.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// Pigeon:实体类
    /// </summary>
    [Serializable]
    public class Pigeon
    {
        public Pigeon()
        {}
        #region Model
        private string _imie;
        private string _accessid;
        private string _secretkey;
        /// <summary>
        /// Logindate is a string, so no date format is enforced.
        /// </summary>
        private string _logindate;
        private string _devicetoken;
        private string _loginid;
        private string _loginname;
        private string _tag;
        private string _tablename;
        public string IMIE
        {
            set { _imie = value; }
            get { return _imie; }
        }
        public string AccessId
        {
            set { _accessid = value; }
            get { return _accessid; }
        }
        public string SecretKey
        {
            set { _secretkey = value; }
            get { return _secretkey; }
        }
        public string Logindate
        {
            set { _logindate = value; }
            get { return _logindate; }
        }
        public string DeviceToken
        {
            set { _devicetoken = value; }
            get { return _devicetoken; }
        }
        public string LoginId
        {
            set { _loginid = value; }
            get { return _loginid; }
        }
        public string LoginName
        {
            set { _loginname = value; }
            get { return _loginname; }
        }
        public string TAG
        {
            set { _tag = value; }
            get { return _tag; }
        }
        /// <summary>
        /// tablename is lower case, unlike its neighbours; code that looks members up by exact name
        /// must match that casing.
        /// </summary>
        public string tablename
        {
            set { _tablename = value; }
            get { return _tablename; }
        }
        #endregion Model

    }
}
