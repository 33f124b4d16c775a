/*
 * Holds one row of detail data as twenty-six string properties, each a plain get and set over its
 * own private field with no checks. It shares BillNumberID with Belrator_BillIndex, but no
 * reference joins the two. Quantities, prices, discounts and dates are text, and no value is
 * derived from another. Every value reads back exactly as last set, or null if never set.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// Belrator_BillIndex_List:实体类
    /// </summary>
    [Serializable]
    public class Belrator_BillIndex_List
    {
        public Belrator_BillIndex_List()
        {}
        #region Model
        private string _billnumberid;
        /// <summary>
        /// DetailRowID is a plain string with no uniqueness check, so two rows with the same
        /// BillNumberID and DetailRowID can both exist.
        /// </summary>
        private string _detailrowid;
        private string _usedtype;
        private string _detailtype_;
        private string _ptypeid_;
        private string _ptypename;
        private string _ktypeid_;
        private string _ktypeid2_;
        private string _unitid_;
        /// <summary>
        /// UintNum, UintName and UintRate are independent of UnitID_ and of each other; setting one
        /// does not update the rest.
        /// </summary>
        private string _uintnum;
        private string _uintname;
        private string _uintrate;
        /// <summary>
        /// PDAQty, PDAPrice and PDADiscount are strings, so amount math needs parsing by the
        /// caller; a quantity of "2.5" and one of "abc" are stored alike.
        /// </summary>
        private string _pdaqty;
        private string _pdaprice;
        private string _pdadiscount;
        /// <summary>
        /// PDADistPrice is not computed from PDAPrice and PDADiscount: with a price of 10 and a
        /// discount of 0.9 it holds whatever was set, not 9, unless the filler sets 9.
        /// </summary>
        private string _pdadistprice;
        private string _goodsnumber;
        /// <summary>
        /// ProduceDate and ValidDate are text, so nothing keeps ValidDate after ProduceDate or
        /// enforces a date format.
        /// </summary>
        private string _producedate;
        private string _validdate;
        private string _serial;
        /// <summary>
        /// ColorID with ColorName and SizeID with SizeName are stored side by side with no lookup,
        /// so a name need not match its id.
        /// </summary>
        private string _colorid;
        private string _colorname;
        private string _sizeid;
        private string _sizename;
        private string _orderid;
        private string _comment;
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
        public string UsedType
        {
            set { _usedtype = value; }
            get { return _usedtype; }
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
        public string PDADistPrice
        {
            set { _pdadistprice = value; }
            get { return _pdadistprice; }
        }
        public string GoodsNumber
        {
            set { _goodsnumber = value; }
            get { return _goodsnumber; }
        }
        public string ProduceDate
        {
            set { _producedate = value; }
            get { return _producedate; }
        }
        public string ValidDate
        {
            set { _validdate = value; }
            get { return _validdate; }
        }
        public string Serial
        {
            set { _serial = value; }
            get { return _serial; }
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
        public string OrderID
        {
            set { _orderid = value; }
            get { return _orderid; }
        }
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        #endregion Model

    }
}
