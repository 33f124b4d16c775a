/*
 * Holds one record of five strings and a nullable decimal Price, each in a private field behind a
 * get/set property with no validation. [Serializable] makes runtime serialization carry these
 * private fields.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// PTypePrice:实体类
    /// </summary>
    [Serializable]
    public class PTypePrice
    {
        public PTypePrice()
        {}
        #region Model
        private string _num;
        private string _ptypeid_;
        private string _unitid_;
        private string _pricetype;
        /// <summary>
        /// Price is decimal?, so it is null until set, and a negative or zero value is stored as
        /// given.
        /// </summary>
        private decimal? _price;
        private string _comment;
        public string Num
        {
            set { _num = value; }
            get { return _num; }
        }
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
        public string PriceType
        {
            set { _pricetype = value; }
            get { return _pricetype; }
        }
        public decimal? Price
        {
            set { _price = value; }
            get { return _price; }
        }
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        #endregion Model

    }
}
