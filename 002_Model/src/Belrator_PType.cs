/*
 * Holds one record of twenty-two properties, twenty-one strings plus a nullable decimal
 * UseLifeDay, each a plain get and set over its own private field with no validation. It carries
 * all ten of AType's property names with the same string type, plus fields such as BarCode,
 * Standard, Unit1 and UseLifeDay. Yet it does not derive from AType, so the two classes change
 * separately. Every value starts null until set.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// Belrator_PType:实体类
    /// </summary>
    [Serializable]
    public class Belrator_PType
    {
        public Belrator_PType()
        {}
        #region Model
        private string _stypeid_;
        private string _typeid_;
        private string _parid;
        private string _leveal;
        private string _sonnum;
        private string _soncount;
        private string _usercode;
        private string _fullname;
        /// <summary>
        /// BarCode is a free string with no uniqueness or check-digit test, so two instances can
        /// hold the same code.
        /// </summary>
        private string _barcode;
        private string _standard;
        private string _type;
        private string _area;
        private string _namepy;
        private string _unit1;
        /// <summary>
        /// ColorIdList and SizeIdList each hold a single string; nothing here splits or validates
        /// them, so any list format is a matter between the code that writes them and the code that
        /// reads them.
        /// </summary>
        private string _coloridlist;
        private string _sizeidlist;
        private string _permitno;
        /// <summary>
        /// UseLifeDay is the only numeric field and is nullable, so null means not set and stays
        /// distinct from 0, unlike the int Num in Belrator_Employee.
        /// </summary>
        private decimal? _uselifeday;
        private string _comment;
        /// <summary>
        /// obligate, obligate1 and obligate2 are only stored; this class gives them no meaning.
        /// </summary>
        private string _obligate;
        private string _obligate1;
        private string _obligate2;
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
        public string BarCode
        {
            set { _barcode = value; }
            get { return _barcode; }
        }
        public string Standard
        {
            set { _standard = value; }
            get { return _standard; }
        }
        public string Type
        {
            set { _type = value; }
            get { return _type; }
        }
        public string Area
        {
            set { _area = value; }
            get { return _area; }
        }
        public string NamePy
        {
            set { _namepy = value; }
            get { return _namepy; }
        }
        public string Unit1
        {
            set { _unit1 = value; }
            get { return _unit1; }
        }
        public string ColorIdList
        {
            set { _coloridlist = value; }
            get { return _coloridlist; }
        }
        public string SizeIdList
        {
            set { _sizeidlist = value; }
            get { return _sizeidlist; }
        }
        public string PerMitNo
        {
            set { _permitno = value; }
            get { return _permitno; }
        }
        public decimal? UseLifeDay
        {
            set { _uselifeday = value; }
            get { return _uselifeday; }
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
        #endregion Model

    }
}
