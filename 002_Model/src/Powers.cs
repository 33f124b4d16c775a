/*
 * Holds seven string values of one record in private fields behind get/set properties that pass
 * values through unchanged. DealersPowers derives from this class and adds no members, so any
 * property added or renamed here changes both types. [Serializable] ties runtime serialization to
 * the private field names.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// Powers:实体类
    /// </summary>
    [Serializable]
    public class Powers
    {
        public Powers()
        {}
        #region Model
        private string _parid;
        private string _psonnum;
        private string _pusercode;
        private string _ptypeid;
        private string _pcode;
        private string _pfullname;
        private string _pzt;
        /// <summary>
        /// Parid and Psonnum are plain strings, so no numeric range or format is checked.
        /// </summary>
        public string Parid
        {
            set { _parid = value; }
            get { return _parid; }
        }
        public string Psonnum
        {
            set { _psonnum = value; }
            get { return _psonnum; }
        }
        public string Pusercode
        {
            set { _pusercode = value; }
            get { return _pusercode; }
        }
        public string Ptypeid
        {
            set { _ptypeid = value; }
            get { return _ptypeid; }
        }
        public string Pcode
        {
            set { _pcode = value; }
            get { return _pcode; }
        }
        public string PfullName
        {
            set { _pfullname = value; }
            get { return _pfullname; }
        }
        public string PZT
        {
            set { _pzt = value; }
            get { return _pzt; }
        }
        #endregion Model

    }
}
