/*
 * Holds one record of twelve string values and three nullable decimals, each in a private field
 * behind a get/set property that stores and returns the value as given. No property validates or
 * converts input, and nothing links the numeric fields to each other. [Serializable] lets runtime
 * serialization write the private fields, so their names form part of the serialized data.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// GoodsStocks:实体类
    /// </summary>
    [Serializable]
    public class GoodsStocks
    {
        public GoodsStocks()
        {}
        #region Model
        private string _num;
        private string _stypeid_;
        private string _ktypeid_;
        private string _ptypeid_;
        private string _colorid;
        private string _sizeid;
        /// <summary>
        /// Dates here are plain strings, so their format is whatever the caller supplies and no
        /// parsing happens in this class.
        /// </summary>
        private string _inoutfactorydate;
        private string _goodsnumber;
        private string _producedate;
        private string _validdate;
        private string _serial;
        private string _goodsorder;
        /// <summary>
        /// Qty, Price and Total are decimal?, so an unset amount stays null rather than becoming 0;
        /// code reading them must handle the null case, for example via GetValueOrDefault().
        /// </summary>
        private decimal? _qty;
        private decimal? _price;
        /// <summary>
        /// Total is stored independently: setting Qty to 3 and Price to 2.5 leaves Total null until
        /// it is set, and nothing recomputes it.
        /// </summary>
        private decimal? _total;
        public string Num
        {
            set { _num = value; }
            get { return _num; }
        }
        public string STypeID_
        {
            set { _stypeid_ = value; }
            get { return _stypeid_; }
        }
        public string KTypeID_
        {
            set { _ktypeid_ = value; }
            get { return _ktypeid_; }
        }
        public string PTypeID_
        {
            set { _ptypeid_ = value; }
            get { return _ptypeid_; }
        }
        public string ColorID
        {
            set { _colorid = value; }
            get { return _colorid; }
        }
        public string SizeID
        {
            set { _sizeid = value; }
            get { return _sizeid; }
        }
        public string InOutFactoryDate
        {
            set { _inoutfactorydate = value; }
            get { return _inoutfactorydate; }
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
        public string GoodsOrder
        {
            set { _goodsorder = value; }
            get { return _goodsorder; }
        }
        public decimal? Qty
        {
            set { _qty = value; }
            get { return _qty; }
        }
        public decimal? Price
        {
            set { _price = value; }
            get { return _price; }
        }
        public decimal? Total
        {
            set { _total = value; }
            get { return _total; }
        }
        #endregion Model

    }
}
