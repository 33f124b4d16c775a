namespace AndroidSevice.Model
{
	/// <summary>
	/// Belrator_PromoRule
	/// </summary>
	public class Belrator_PromoRule
	{
		#region Model
		/// <summary>
		/// Every field is a string, so dates, times, quantities and type codes carry no parsing or
		/// range check here; a consumer has to convert and validate each value itself.
		/// </summary>
		private string _billnumberid;
		private string _billcode;
		private string _promoname;
		private string _promotype;
		private string _loginid;
		private string _createdate;
		private string _startdate;
		private string _enddate;
		private string _promodays;
		private string _promodaydetail;
		private string _starttime;
		private string _endtime;
		/// <summary>
		/// Only the PromoPtypeQty property reads and writes this field, so any rename has to keep
		/// the field and the property in step.
		/// </summary>
		private string _promoptypeqty;
		private string _commet;
        private string _PConfig;
        private string _BConfig;
        private string _SConfig;
        private string _EConfig;
		private string _obligate2;
		private string _obligate3;
		private string _obligate4;
		private string _obligate5;
		private string _obligate6;
        /// <summary>
        /// The same xiwamaxtime property also appears on Belrator_PromoRule_list, so a header and
        /// its lines can each hold a value of their own.
        /// </summary>
        private string _xiwamaxtime;

        /// <summary>
        /// PConfig, BConfig, SConfig and EConfig are plain string holders, and this class applies
        /// no format or default to any of them.
        /// </summary>
        public string EConfig
        {
            get { return _EConfig; }
            set { _EConfig = value; }
        }
        public string xiwamaxtime
        {
            get { return _xiwamaxtime; }
            set { _xiwamaxtime = value; }
        }
        public string SConfig
        {
            get { return _SConfig; }
            set { _SConfig = value; }
        }

        public string BConfig
        {
            get { return _BConfig; }
            set { _BConfig = value; }
        }
        public string PConfig
        {
            get { return _PConfig; }
            set { _PConfig = value; }
        }
        /// <summary>
        /// The spelling Commet is the public name, and it matches the property of the same name on
        /// Belrator_PromoRule_list.
        /// </summary>
        public string Commet
        {
            get { return _commet; }
            set { _commet = value; }
        }
        public string PromoPtypeQty
        {
            get { return _promoptypeqty; }
            set { _promoptypeqty = value; }
        }

		/// <summary>
		/// PromoBillID
		/// </summary>
		public string BillNumberID
		{
			set{ _billnumberid=value;}
			get{return _billnumberid;}
		}
		/// <summary>
		/// PromoBillCode
		/// </summary>
		public string BillCode
		{
			set{ _billcode=value;}
			get{return _billcode;}
		}
		/// <summary>
		/// PromoTitle
		/// </summary>
		public string PromoName
		{
			set{ _promoname=value;}
			get{return _promoname;}
		}
		/// <summary>
        /// 0折扣 1菜价 打折类型
		/// </summary>
		public string PromoType
		{
			set{ _promotype=value;}
			get{return _promotype;}
		}
		/// <summary>
		/// AddPerson
		/// </summary>
		public string Loginid
		{
			set{ _loginid=value;}
			get{return _loginid;}
		}
		/// <summary>
		/// CreateDate
		/// </summary>
		public string CreateDate
		{
			set{ _createdate=value;}
			get{return _createdate;}
		}
		/// <summary>
		/// StartDate
		/// </summary>
		public string StartDate
		{
			set{ _startdate=value;}
			get{return _startdate;}
		}
		/// <summary>
		/// EndDate
		/// </summary>
		public string EndDate
		{
			set{ _enddate=value;}
			get{return _enddate;}
		}
		/// <summary>
		/// PromoDays
		/// </summary>
		public string PromoDays
		{
			set{ _promodays=value;}
			get{return _promodays;}
		}
		/// <summary>
		/// PromoDayDetails
		/// </summary>
		public string PromoDayDetail
		{
			set{ _promodaydetail=value;}
			get{return _promodaydetail;}
		}
		/// <summary>
		/// 活动开始时间
		/// </summary>
		public string StartTime
		{
			set{ _starttime=value;}
			get{return _starttime;}
		}
		/// <summary>
		/// 活动结束时间
		/// </summary>
		public string EndTime
		{
			set{ _endtime=value;}
			get{return _endtime;}
		}
		/// <summary>
		/// 保留字段2
		/// </summary>
		public string obligate2
		{
			set{ _obligate2=value;}
			get{return _obligate2;}
		}
		/// <summary>
		/// 保留字段3
		/// </summary>
		public string obligate3
		{
			set{ _obligate3=value;}
			get{return _obligate3;}
		}
		/// <summary>
		/// 保留字段4
		/// </summary>
		public string obligate4
		{
			set{ _obligate4=value;}
			get{return _obligate4;}
		}
		/// <summary>
		/// 保留字段5
		/// </summary>
		public string obligate5
		{
			set{ _obligate5=value;}
			get{return _obligate5;}
		}
		/// <summary>
		/// 保留字段6
		/// </summary>
		public string obligate6
		{
			set{ _obligate6=value;}
			get{return _obligate6;}
		}
		#endregion Model


	}
}
