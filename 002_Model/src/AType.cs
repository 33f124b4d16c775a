/*
 * Carries one record of ten string values, among them STypeID_, TypeID_, ParID, Leveal, Sonnum and
 * Soncount. Each property reads and writes its own private field with no check, trimming or
 * conversion. The empty constructor sets nothing, so every value is null until assigned. Because
 * the class is marked Serializable, formatters that work on fields depend on the private field
 * names as well as the property names.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// AType:实体类
    /// </summary>
    [Serializable]
    public class AType
    {
        public AType()
        {}
        #region Model
        private string _stypeid_;
        private string _typeid_;
        private string _parid;
        private string _leveal;
        /// <summary>
        /// Sonnum and Soncount, like Leveal, are strings, so nothing here ensures they hold
        /// numbers; any arithmetic on them needs the caller to parse them first.
        /// </summary>
        private string _sonnum;
        private string _soncount;
        private string _usercode;
        private string _fullname;
        private string _namepy;
        private string _comment;
        public string STypeID_
        {
            set { _stypeid_ = value; }
            get { return _stypeid_; }
        }
        public string TypeID_
        {
            set { _typeid_ = value; }
            get { return _typeid_; }
        }
        public string ParID
        {
            set { _parid = value; }
            get { return _parid; }
        }
        public string Leveal
        {
            set { _leveal = value; }
            get { return _leveal; }
        }
        public string Sonnum
        {
            set { _sonnum = value; }
            get { return _sonnum; }
        }
        public string Soncount
        {
            set { _soncount = value; }
            get { return _soncount; }
        }
        public string UserCode
        {
            set { _usercode = value; }
            get { return _usercode; }
        }
        public string FullName
        {
            set { _fullname = value; }
            get { return _fullname; }
        }
        public string NamePy
        {
            set { _namepy = value; }
            get { return _namepy; }
        }
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        #endregion Model

    }
}
