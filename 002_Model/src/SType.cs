/*
 * Holds fifteen string values of one record, each in a private field behind a get/set property
 * that returns exactly what was last set, null included. The class does no parsing, validation or
 * cross-field checking, so every value arrives as text and any conversion happens in the code that
 * reads it. [Serializable] makes runtime serialization include the private fields, so renaming one
 * changes the serialized shape.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// SType:实体类
    /// </summary>
    [Serializable]
    public class SType
    {
        public SType()
        {}
        #region Model
        private string _typeid_;
        private string _type;
        private string _typename;
        /// <summary>
        /// ParID is a plain string; nothing checks that it matches the TypeID_ of another instance.
        /// </summary>
        private string _parid;
        /// <summary>
        /// Leveal, Sonnum and Soncount are strings; comparing them as text puts "10" before "9", so
        /// numeric ordering needs a parse first.
        /// </summary>
        private string _leveal;
        private string _sonnum;
        private string _soncount;
        private string _usercode;
        private string _fullname;
        private string _address;
        private string _person;
        private string _tel;
        private string _mophone;
        /// <summary>
        /// NamePy is stored independently of FullName and is not recomputed when FullName changes.
        /// </summary>
        private string _namepy;
        private string _comment;
        public string TypeID_
        {
            set { _typeid_ = value; }
            get { return _typeid_; }
        }
        public string Type
        {
            set { _type = value; }
            get { return _type; }
        }
        public string TypeName
        {
            set { _typename = value; }
            get { return _typename; }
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
        public string Address
        {
            set { _address = value; }
            get { return _address; }
        }
        public string Person
        {
            set { _person = value; }
            get { return _person; }
        }
        public string Tel
        {
            set { _tel = value; }
            get { return _tel; }
        }
        public string MoPhone
        {
            set { _mophone = value; }
            get { return _mophone; }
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
