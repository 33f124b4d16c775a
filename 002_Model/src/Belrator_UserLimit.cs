/*
 * Holds nine string values of one record in private fields behind get/set properties that pass
 * values through unchanged. There is no parsing or validation, so every value, numeric-looking or
 * not, is kept as text. [Serializable] lets runtime serialization write the private fields
 * directly, which makes their names part of the stored form.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// Belrator_UserLimit:实体类
    /// </summary>
    [Serializable]
    public class Belrator_UserLimit
    {
        public Belrator_UserLimit()
        {}
        #region Model
        /// <summary>
        /// Num is a string here, unlike the int Num in Limit, so callers compare it as text.
        /// </summary>
        private string _num;
        private string _typeid_;
        private string _sort;
        private string _sortname;
        private string _limittype;
        private string _limitname;
        private string _limitvalue;
        private string _comment;
        private string _xiwamaxtime;
        public string Num
        {
            set { _num = value; }
            get { return _num; }
        }
        public string TypeID_
        {
            set { _typeid_ = value; }
            get { return _typeid_; }
        }
        public string Sort
        {
            set { _sort = value; }
            get { return _sort; }
        }
        public string SortName
        {
            set { _sortname = value; }
            get { return _sortname; }
        }
        public string LimitType
        {
            set { _limittype = value; }
            get { return _limittype; }
        }
        public string LimitName
        {
            set { _limitname = value; }
            get { return _limitname; }
        }
        public string LimitValue
        {
            set { _limitvalue = value; }
            get { return _limitvalue; }
        }
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        /// <summary>
        /// The lower-case name differs from the other properties' casing; code that looks members
        /// up by exact name must match it.
        /// </summary>
        public string xiwamaxtime
        {
            set { _xiwamaxtime = value; }
            get { return _xiwamaxtime; }
        }
        #endregion Model

    }
}
