/*
 * Mutable holder for fourteen string values, each exposed as a property whose getter returns its
 * private field and whose setter overwrites it with no check or conversion. No value depends on
 * another, so each may be null or empty on its own. Instances start with every field null and are
 * filled through the setters.
 */
namespace AndroidSevice.Model
{
	public class Belrator_BtypeLode
	{
		/// <summary>
		/// Backing field for Num; unlike the others its name ends in an underscore, so a rename
		/// must keep both Num accessors pointing at it.
		/// </summary>
		private string _num_;

		private string _usercode;

		private string _fullname;

		private string _ename;

		private string _etypeId;

		private string _comment;

		private string _date;

		/// <summary>
		/// _obligate through _obligate6 back Obligate through Obligate6 one to one.
		/// </summary>
		private string _obligate;

		private string _obligate1;

		private string _obligate2;

		private string _obligate3;

		private string _obligate4;

		private string _obligate5;

		private string _obligate6;

		/// <summary>
		/// Sets nothing, so every property reads null until assigned.
		/// </summary>
		public Belrator_BtypeLode()
		{
		}

		/// <summary>
		/// The text is stored and returned unchanged, so any ordering by Date is textual rather
		/// than chronological.
		/// </summary>
		public string Date
		{
			get
			{
				return this._date;
			}
			set
			{
				this._date = value;
			}
		}

		public string Num
		{
			get
			{
				return this._num_;
			}
			set
			{
				this._num_ = value;
			}
		}

		public string Usercode
		{
			get
			{
				return this._usercode;
			}
			set
			{
				this._usercode = value;
			}
		}

		public string Fullname
		{
			get
			{
				return this._fullname;
			}
			set
			{
				this._fullname = value;
			}
		}

		public string Ename
		{
			get
			{
				return this._ename;
			}
			set
			{
				this._ename = value;
			}
		}

		public string EtypeId
		{
			get
			{
				return this._etypeId;
			}
			set
			{
				this._etypeId = value;
			}
		}

		public string Comment
		{
			get
			{
				return this._comment;
			}
			set
			{
				this._comment = value;
			}
		}

		public string Obligate
		{
			get
			{
				return this._obligate;
			}
			set
			{
				this._obligate = value;
			}
		}

		public string Obligate1
		{
			get
			{
				return this._obligate1;
			}
			set
			{
				this._obligate1 = value;
			}
		}

		public string Obligate2
		{
			get
			{
				return this._obligate2;
			}
			set
			{
				this._obligate2 = value;
			}
		}

		public string Obligate3
		{
			get
			{
				return this._obligate3;
			}
			set
			{
				this._obligate3 = value;
			}
		}

		public string Obligate4
		{
			get
			{
				return this._obligate4;
			}
			set
			{
				this._obligate4 = value;
			}
		}

		public string Obligate5
		{
			get
			{
				return this._obligate5;
			}
			set
			{
				this._obligate5 = value;
			}
		}

		public string Obligate6
		{
			get
			{
				return this._obligate6;
			}
			set
			{
				this._obligate6 = value;
			}
		}
	}
}
