/*
 * Holds one row of data as a serializable record: an integer Num and twenty string fields, each
 * behind a property that stores or returns the value as given. No property checks, converts or
 * derives a value from another, so each field keeps exactly what the caller assigned, null
 * included. The Serializable mark lets runtime serializers that honour it carry the private
 * fields.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// belrator_cusstock_list:实体类
    /// </summary>
    [Serializable]
    public class belrator_cusstock_list
    {
        /// <summary>
        /// The empty constructor sets no values, so every string field starts as null and Num
        /// starts at 0 until a caller assigns them.
        /// </summary>
        public belrator_cusstock_list()
        {}
        #region Model
        /// <summary>
        /// Num is the only member that is not a string.
        /// </summary>
        private int _num;
        private string _billnumberid;
        private string _detailrowid;
        private string _detailtype_;
        private string _ptypeid_;
        private string _ptypename;
        private string _ktypeid_;
        /// <summary>
        /// KTypeID2_ is kept apart from KTypeID_, and setting one leaves the other unchanged.
        /// </summary>
        private string _ktypeid2_;
        private string _unitid_;
        private string _uintnum;
        private string _uintname;
        /// <summary>
        /// Counts, rates, prices and discounts are kept as text, so a value such as "2.5", an empty
        /// string or an unparsable one is accepted here, and any number conversion is up to the
        /// caller.
        /// </summary>
        private string _uintrate;
        private string _pdaqty;
        private string _pdaprice;
        private string _pdadiscount;
        private string _pdadistprice;
        private string _colorid;
        private string _colorname;
        private string _sizeid;
        private string _sizename;
        private string _comment;
        public int Num
        {
            set { _num = value; }
            get { return _num; }
        }
        public string BillNumberID
        {
            set { _billnumberid = value; }
            get { return _billnumberid; }
        }
        public string DetailRowID
        {
            set { _detailrowid = value; }
            get { return _detailrowid; }
        }
        public string DetailType_
        {
            set { _detailtype_ = value; }
            get { return _detailtype_; }
        }
        public string PTypeID_
        {
            set { _ptypeid_ = value; }
            get { return _ptypeid_; }
        }
        public string PTypeName
        {
            set { _ptypename = value; }
            get { return _ptypename; }
        }
        public string KTypeID_
        {
            set { _ktypeid_ = value; }
            get { return _ktypeid_; }
        }
        public string KTypeID2_
        {
            set { _ktypeid2_ = value; }
            get { return _ktypeid2_; }
        }
        public string UnitID_
        {
            set { _unitid_ = value; }
            get { return _unitid_; }
        }
        public string UintNum
        {
            set { _uintnum = value; }
            get { return _uintnum; }
        }
        public string UintName
        {
            set { _uintname = value; }
            get { return _uintname; }
        }
        public string UintRate
        {
            set { _uintrate = value; }
            get { return _uintrate; }
        }
        public string PDAQty
        {
            set { _pdaqty = value; }
            get { return _pdaqty; }
        }
        public string PDAPrice
        {
            set { _pdaprice = value; }
            get { return _pdaprice; }
        }
        public string PDADiscount
        {
            set { _pdadiscount = value; }
            get { return _pdadiscount; }
        }
        /// <summary>
        /// PDADistPrice is not calculated from PDAPrice and PDADiscount; it holds only what was
        /// assigned to it.
        /// </summary>
        public string PDADistPrice
        {
            set { _pdadistprice = value; }
            get { return _pdadistprice; }
        }
        public string ColorID
        {
            set { _colorid = value; }
            get { return _colorid; }
        }
        public string ColorName
        {
            set { _colorname = value; }
            get { return _colorname; }
        }
        public string SizeID
        {
            set { _sizeid = value; }
            get { return _sizeid; }
        }
        public string SizeName
        {
            set { _sizename = value; }
            get { return _sizename; }
        }
        /// <summary>
        /// Comment accepts any text without a length or content check.
        /// </summary>
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        #endregion Model

    }
}
