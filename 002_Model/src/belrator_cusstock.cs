/*
 * Holds one record of twenty-one string values and one nullable DateTime, each in a private field
 * behind a get/set property that stores and returns the value as given. No property parses,
 * validates or derives anything, so every value but LoginDate travels as text, and the values stay
 * independent of each other. [Serializable] makes runtime serialization carry all these private
 * fields, so their names are part of the serialized form.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// belrator_cusstock:实体类
    /// </summary>
    [Serializable]
    public class belrator_cusstock
    {
        public belrator_cusstock()
        {}
        #region Model
        /// <summary>
        /// Num is a string here, unlike the int Num in Limit and PriceTypes.
        /// </summary>
        private string _num;
        private string _billnumberid;
        private string _loginid;
        private string _loginname;
        private string _usertypeid;
        private string _userfullname;
        /// <summary>
        /// LoginDate is the only typed date: as DateTime? it is null until set, while BillDate
        /// below is a string with no format enforced.
        /// </summary>
        private DateTime? _logindate;
        private string _billdate;
        /// <summary>
        /// BillType and BillTypeID are separate strings; setting one does not change the other.
        /// </summary>
        private string _billtype;
        private string _billtypeid;
        private string _btypeid_;
        private string _ktypeid_;
        /// <summary>
        /// KTypeID_ and KTypeID2_ are two independent fields; nothing requires them to differ or
        /// match.
        /// </summary>
        private string _ktypeid2_;
        private string _etypeid_;
        private string _dtypeid_;
        /// <summary>
        /// PreferenceMoney and PayMoney are strings, so text such as "12.50" must be parsed before
        /// any arithmetic; this class does not combine them.
        /// </summary>
        private string _preferencemoney;
        /// <summary>
        /// PayATypeID_ and PayATypeName are stored side by side and are not kept in step.
        /// </summary>
        private string _payatypeid_;
        private string _payatypename;
        private string _paymoney;
        private string _pricetrack;
        private string _comment;
        /// <summary>
        /// State is free text; no set of allowed values is enforced.
        /// </summary>
        private string _state;
        public string Num
        {
            set { _num = value; }
            get { return _num; }
        }
        public string BillNumberID
        {
            set { _billnumberid = value; }
            get { return _billnumberid; }
        }
        public string LoginId
        {
            set { _loginid = value; }
            get { return _loginid; }
        }
        public string LoginName
        {
            set { _loginname = value; }
            get { return _loginname; }
        }
        public string UserTypeID
        {
            set { _usertypeid = value; }
            get { return _usertypeid; }
        }
        public string UserFullName
        {
            set { _userfullname = value; }
            get { return _userfullname; }
        }
        public DateTime? LoginDate
        {
            set { _logindate = value; }
            get { return _logindate; }
        }
        public string BillDate
        {
            set { _billdate = value; }
            get { return _billdate; }
        }
        public string BillType
        {
            set { _billtype = value; }
            get { return _billtype; }
        }
        public string BillTypeID
        {
            set { _billtypeid = value; }
            get { return _billtypeid; }
        }
        public string BTypeID_
        {
            set { _btypeid_ = value; }
            get { return _btypeid_; }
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
        public string ETypeID_
        {
            set { _etypeid_ = value; }
            get { return _etypeid_; }
        }
        public string DTypeID_
        {
            set { _dtypeid_ = value; }
            get { return _dtypeid_; }
        }
        public string PreferenceMoney
        {
            set { _preferencemoney = value; }
            get { return _preferencemoney; }
        }
        public string PayATypeID_
        {
            set { _payatypeid_ = value; }
            get { return _payatypeid_; }
        }
        public string PayATypeName
        {
            set { _payatypename = value; }
            get { return _payatypename; }
        }
        public string PayMoney
        {
            set { _paymoney = value; }
            get { return _paymoney; }
        }
        public string PriceTrack
        {
            set { _pricetrack = value; }
            get { return _pricetrack; }
        }
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        public string State
        {
            set { _state = value; }
            get { return _state; }
        }
        #endregion Model

    }
}
