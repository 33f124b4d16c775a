/*
 * Holds one record of twenty-seven properties: Num is an int and the rest are strings, each a
 * plain get and set over its own private field with no validation. TypeID_, ParID, Leveal, Sonnum,
 * Soncount, UserCode, FullName, NamePy and Comment match AType by name. Yet the class does not
 * derive from AType and has no STypeID_, so the two are filled and changed separately. Each string
 * starts null and Num starts at 0.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// Belrator_Employee:实体类
    /// </summary>
    [Serializable]
    public class Belrator_Employee
    {
        public Belrator_Employee()
        {}
        #region Model
        /// <summary>
        /// Num is an int, so an unset instance reads 0 rather than null, and that cannot be told
        /// apart from a Num set to 0.
        /// </summary>
        private int _num;
        private string _typeid_;
        private string _parid;
        private string _leveal;
        private string _sonnum;
        private string _soncount;
        private string _usercode;
        private string _fullname;
        private string _namepy;
        /// <summary>
        /// Rec and ParRec are independent strings; nothing links ParRec to the Rec of another
        /// instance or checks either value.
        /// </summary>
        private string _rec;
        private string _parrec;
        /// <summary>
        /// IsUsed is text rather than a bool, so any value, including a blank, is stored as given.
        /// </summary>
        private string _isused;
        private string _address;
        /// <summary>
        /// Tel and MoPhone are strings with no format or length check, which keeps leading zeros
        /// and symbols such as "+" intact where a number type would not.
        /// </summary>
        private string _tel;
        private string _mophone;
        private string _explain;
        private string _comment;
        /// <summary>
        /// The ten obligate fields, obligate through obligate9, carry no meaning in this class
        /// beyond storage.
        /// </summary>
        private string _obligate;
        private string _obligate1;
        private string _obligate2;
        private string _obligate3;
        private string _obligate4;
        private string _obligate5;
        private string _obligate6;
        private string _obligate7;
        private string _obligate8;
        private string _obligate9;
        public int Num
        {
            set { _num = value; }
            get { return _num; }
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
        public string Rec
        {
            set { _rec = value; }
            get { return _rec; }
        }
        public string ParRec
        {
            set { _parrec = value; }
            get { return _parrec; }
        }
        public string IsUsed
        {
            set { _isused = value; }
            get { return _isused; }
        }
        public string Address
        {
            set { _address = value; }
            get { return _address; }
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
        public string Explain
        {
            set { _explain = value; }
            get { return _explain; }
        }
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        public string obligate
        {
            set { _obligate = value; }
            get { return _obligate; }
        }
        public string obligate1
        {
            set { _obligate1 = value; }
            get { return _obligate1; }
        }
        public string obligate2
        {
            set { _obligate2 = value; }
            get { return _obligate2; }
        }
        public string obligate3
        {
            set { _obligate3 = value; }
            get { return _obligate3; }
        }
        public string obligate4
        {
            set { _obligate4 = value; }
            get { return _obligate4; }
        }
        public string obligate5
        {
            set { _obligate5 = value; }
            get { return _obligate5; }
        }
        public string obligate6
        {
            set { _obligate6 = value; }
            get { return _obligate6; }
        }
        public string obligate7
        {
            set { _obligate7 = value; }
            get { return _obligate7; }
        }
        public string obligate8
        {
            set { _obligate8 = value; }
            get { return _obligate8; }
        }
        public string obligate9
        {
            set { _obligate9 = value; }
            get { return _obligate9; }
        }
        #endregion Model

    }
}
