/*
 * Holds four string values for one record, each kept in a private field behind a plain get/set
 * property with no checks, so any string or null is stored and returned unchanged. [Serializable]
 * makes runtime serialization carry the private fields, so renaming them changes the serialized
 * form.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// Belrator_PtypeCollectionEntity:实体类
    /// </summary>
    [Serializable]
    public class Belrator_PtypeCollectionEntity
    {
        public Belrator_PtypeCollectionEntity()
        {}
        #region Model
        private string _nub;
        private string _loginid;
        private string _ptypeid_;
        private string _createdate;
        public string Nub
        {
            set { _nub = value; }
            get { return _nub; }
        }
        public string LoginId
        {
            set { _loginid = value; }
            get { return _loginid; }
        }
        public string Ptypeid_
        {
            set { _ptypeid_ = value; }
            get { return _ptypeid_; }
        }
        public string Createdate
        {
            set { _createdate = value; }
            get { return _createdate; }
        }
        #endregion Model

    }
}
