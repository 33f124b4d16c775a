/*
 * Describes one line of a promotion as a set of string properties: the promotion bill it belongs
 * to, a price, a buy quantity, the gift item's id, code, name and quantity, its unit, a remark and
 * several spare obligate slots. Each property reads and writes its private field directly, with no
 * validation or conversion. Values that look numeric, such as quantities and prices, stay as text,
 * and unset ones read as null.
 */
namespace AndroidSevice.Model
{
    /// <summary>
    /// Belrator_PromoRule_list
    /// </summary>
    public class Belrator_PromoRule_list
    {
        #region Model
        /// <summary>
        /// BillNumberID shares its name with the property on Belrator_PromoRule, which suggests how
        /// a line is paired with its header; this class does not enforce that link.
        /// </summary>
        private string _billnumberid;
        /// <summary>
        /// Price, buy quantity and gift quantity are strings, so a caller comparing or summing them
        /// must parse them first, and a null or non-numeric value is not rejected here.
        /// </summary>
        private string _promoprice;
        private string _buycoditionqty;
        private string _giftid;
        private string _giftusercode;
        private string _giftfullname;
        private string _giftqty;
        /// <summary>
        /// The unit is kept both as an id and as a display name. Setting one does not update the
        /// other, so callers must keep the two consistent.
        /// </summary>
        private string _unitid;
        private string _unitname;
        private string _commet;
        private string _obligate2;
        private string _obligate3;
        private string _obligate4;
        private string _obligate5;
        private string _obligate6;
        /// <summary>
        /// Like the other values here, xiwamaxtime is an unparsed string, and no getter converts or
        /// checks it.
        /// </summary>
        private string _xiwamaxtime;

        public string xiwamaxtime
        {
            get { return _xiwamaxtime; }
            set { _xiwamaxtime = value; }
        }
        public string Unitname
        {
            get { return _unitname; }
            set { _unitname = value; }
        }
        public string Unitid
        {
            get { return _unitid; }
            set { _unitid = value; }
        }
        /// <summary>
        /// Giftid, GiftUsercode and GiftFullname are three independent fields. Nothing ties the
        /// name or code to the id, so changing one leaves the others as they were.
        /// </summary>
        public string Giftid
        {
            get { return _giftid; }
            set { _giftid = value; }
        }

        public string Commet
        {
            get { return _commet; }
            set { _commet = value; }
        }
        /// <summary>
        /// PromoBillID
        /// </summary>
        public string BillNumberID
        {
            set { _billnumberid = value; }
            get { return _billnumberid; }
        }
        /// <summary>
        /// 赠送价格
        /// </summary>
        public string PromoPrice
        {
            set { _promoprice = value; }
            get { return _promoprice; }
        }
        /// <summary>
        /// 购买数量
        /// </summary>
        public string BuyCoditionQty
        {
            set { _buycoditionqty = value; }
            get { return _buycoditionqty; }
        }
        /// <summary>
        /// 赠送商品编号
        /// </summary>
        public string GiftUsercode
        {
            set { _giftusercode = value; }
            get { return _giftusercode; }
        }
        /// <summary>
        /// 赠送商品名称
        /// </summary>
        public string GiftFullname
        {
            set { _giftfullname = value; }
            get { return _giftfullname; }
        }
        /// <summary>
        /// 赠送数量
        /// </summary>
        public string GiftQty
        {
            set { _giftqty = value; }
            get { return _giftqty; }
        }
        /// <summary>
        /// 保留字段2
        /// </summary>
        public string obligate2
        {
            set { _obligate2 = value; }
            get { return _obligate2; }
        }
        /// <summary>
        /// 保留字段3
        /// </summary>
        public string obligate3
        {
            set { _obligate3 = value; }
            get { return _obligate3; }
        }
        /// <summary>
        /// 保留字段4
        /// </summary>
        public string obligate4
        {
            set { _obligate4 = value; }
            get { return _obligate4; }
        }
        /// <summary>
        /// 保留字段5
        /// </summary>
        public string obligate5
        {
            set { _obligate5 = value; }
            get { return _obligate5; }
        }
        /// <summary>
        /// 保留字段6
        /// </summary>
        public string obligate6
        {
            set { _obligate6 = value; }
            get { return _obligate6; }
        }
        #endregion Model


    }
}
