/*
 * Holds eight string values of one record in private fields behind get/set properties that store
 * and return values unchanged, null included. [Serializable] makes runtime serialization include
 * the private fields, so their names are part of the serialized form.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// PTypeUnit:实体类
    /// </summary>
    [Serializable]
    public class PTypeUnit
    {
        public PTypeUnit()
        {}
        #region Model
        private string _ptypeid_;
        private string _unitid_;
        private string _unitnum;
        private string _unitname;
        /// <summary>
        /// UnitRate, RateType and IsDefault are all strings; no arithmetic or boolean check happens
        /// here, so a rate like "12" must be parsed by the caller before use.
        /// </summary>
        private string _unitrate;
        private string _ratetype;
        private string _isdefault;
        private string _comment;
        public string PTypeID_
        {
            set { _ptypeid_ = value; }
            get { return _ptypeid_; }
        }
        public string UnitID_
        {
            set { _unitid_ = value; }
            get { return _unitid_; }
        }
        public string UnitNum
        {
            set { _unitnum = value; }
            get { return _unitnum; }
        }
        public string UnitName
        {
            set { _unitname = value; }
            get { return _unitname; }
        }
        public string UnitRate
        {
            set { _unitrate = value; }
            get { return _unitrate; }
        }
        public string RateType
        {
            set { _ratetype = value; }
            get { return _ratetype; }
        }
        public string IsDefault
        {
            set { _isdefault = value; }
            get { return _isdefault; }
        }
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        #endregion Model

    }
}
