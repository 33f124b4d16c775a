/*
 * Holds eight string values of one record, each in a private field behind a get/set property that
 * stores and returns the value as given, null included. [Serializable] lets runtime serialization
 * write these private fields.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// UploadImage_list:实体类
    /// </summary>
    [Serializable]
    public class UploadImage_list
    {
        public UploadImage_list()
        {}
        #region Model
        private string _billid;
        /// <summary>
        /// ImgIn is a string, so whatever content is put there is kept as text without checking or
        /// decoding.
        /// </summary>
        private string _imgin;
        private string _detailrowid;
        private string _comment;
        private string _imagetypeid;
        /// <summary>
        /// Times, Deleted and Isstop are strings, so no numeric or flag values are enforced.
        /// </summary>
        private string _times;
        private string _deleted;
        private string _isstop;
        public string BillID
        {
            set { _billid = value; }
            get { return _billid; }
        }
        public string ImgIn
        {
            set { _imgin = value; }
            get { return _imgin; }
        }
        public string Detailrowid
        {
            set { _detailrowid = value; }
            get { return _detailrowid; }
        }
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        public string ImageTypeid
        {
            set { _imagetypeid = value; }
            get { return _imagetypeid; }
        }
        public string Times
        {
            set { _times = value; }
            get { return _times; }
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
