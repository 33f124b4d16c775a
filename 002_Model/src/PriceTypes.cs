/*
 * Holds one record of seven strings and an int Num, each in a private field behind a get/set
 * property that stores values without checks. [Serializable] makes runtime serialization write
 * these private fields, so their names are part of the stored form.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// PriceTypes:实体类
    /// </summary>
    [Serializable]
    public class PriceTypes
    {
        public PriceTypes()
        {}
        #region Model
        /// <summary>
        /// Num is a non-nullable int and starts at 0, while PriceTypeID and PriceType are separate
        /// strings that nothing keeps in step.
        /// </summary>
        private int _num;
        private string _pricetypeid;
        private string _pricetype;
        private string _pricename;
        private string _type;
        private string _saleorbuy;
        private string _fullname;
        private string _comment;
        public int Num
        {
            set { _num = value; }
            get { return _num; }
        }
        public string PriceTypeID
        {
            set { _pricetypeid = value; }
            get { return _pricetypeid; }
        }
        public string PriceType
        {
            set { _pricetype = value; }
            get { return _pricetype; }
        }
        public string PriceName
        {
            set { _pricename = value; }
            get { return _pricename; }
        }
        public string Type
        {
            set { _type = value; }
            get { return _type; }
        }
        public string SaleOrBuy
        {
            set { _saleorbuy = value; }
            get { return _saleorbuy; }
        }
        public string FullName
        {
            set { _fullname = value; }
            get { return _fullname; }
        }
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        #endregion Model

    }
}
