/*
 * Builds SQL text for the belrator_cusstock table, and in two methods for the fwork table, then
 * runs it through a DbHelperSQL instance that the caller passes into each call, so the class keeps
 * no state of its own. Most methods build the statement with a StringBuilder and place values in
 * it as literals, with SqlText doubling single quotes first. The statement then goes to the
 * helper's Query, Exists, GetSingle or ExecuteSql, and the method turns the result into a bool, an
 * int, a model or a DataSet. The if...Exists checks choose the query text from a client edition
 * code and a bill type. Add, Update, Delete, GetModel and the GetList family work on single rows
 * or row sets, keyed by Num or BillNumberID.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;
using System.Data.SqlClient;
using AndroidSevice.Model;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:belrator_cusstock
	/// </summary>
	public class belrator_cusstock
	{
		public belrator_cusstock()
		{}


        /// <summary>
        /// Returns ShopperSignature5 from the newest fwork row for the bill, where newest means
        /// createtime descending and TOP 1. BillNumberID is placed into the text without quotes, so
        /// the comparison follows whatever literal the string forms; a numeric string gives a
        /// numeric comparison.
        /// </summary>
        public string gETsTATE(DbHelperSQL stock , string BillNumberID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TOP 1 ShopperSignature5 from fwork where BillNumberID =  "+BillNumberID+" order by createtime desc" );
            DataTable dt = stock.Query(strSql.ToString()).Tables[0];
            string str = "";
            // No matching row leaves the result as "". A NULL cell holds DBNull, whose ToString is
            // also "", so callers cannot tell these two cases apart.
            if (dt.Rows.Count > 0) {
                str = dt.Rows[0][0].ToString();
            }

            return str;
        }

        /// <summary>
        /// 转义字符串中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // Turns any value into text with ToString and doubles every single quote so the result
            // can sit inside a '...' SQL literal; for example it's becomes it''s. A null value
            // throws, which is why the callers in Add check each property for null before calling
            // this.
            return value.ToString().Replace("'", "''");
        }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
        public bool Exists(DbHelperSQL stock, string BillNumberID)
		{
			// Counts matching rows and lets the helper's Exists turn the count into a bool. As in
			// gETsTATE, BillNumberID is placed in the text unquoted.
			StringBuilder strSql=new  StringBuilder();
			strSql.Append("select count(1) from belrator_cusstock");
			strSql.Append(" where BillNumberID="+BillNumberID+" " );
			return stock.Exists(strSql.ToString());
		}


        /// <summary>
        /// 是否在指定的版本中存在指定单据类型的单据
        /// </summary>
        /// <param name="EditionName">客户端版本号</param>
        /// <param name="billtypeid">单据类型</param>
        /// <param name="vchcode">单据号码</param>
        /// <returns></returns>
        public bool ifztExists(DbHelperSQL stock, string EditionName, string billtypeid, string vchcode)
        {
            // Each branch matches on a prefix through Left(BillNumberID, vchcode.Length) =
            // vchcode. With vchcode "AB12" (length 4), a row whose BillNumberID is "AB12-001"
            // matches.
            StringBuilder strSql = new StringBuilder();
            switch (EditionName)
            {
                // The listed 4xx and 5xx edition codes fall through to one shared branch that sums
                // over State instead of counting rows.
                case "100000408":
                case "100000403":
                case "100000409":
                case "100000410":
                case "100000411":
                case "100000412":
                case "100000413":
                case "100000415":
                case "100000414":
                case "100000416":
                case "100000417":
                case "100000418":
                case "100000419":
                case "100000420":
                case "100000421":
                case "100000422":
                case "100000423":
                case "100000424":
                case "100000425":
                case "100000426":
                case "100000427":
                case "100000428":
                case "100000400":


                case "100000508": 
                case "100000503": 
                case "100000509": 
                case "100000510": 
                case "100000511": 
                case "100000512": 
                case "100000513": 
                case "100000515": 
                case "100000514": 
                case "100000516": 
                case "100000517": 
                case "100000518": 
                case "100000519": 
                case "100000520": 
                case "100000521": 
                case "100000522": 
                case "100000523": 
                case "100000524": 
                case "100000525": 
                case "100000526": 
                case "100000527": 
                case "100000528": 
                case "100000500": 
                    if (billtypeid == "1118" || billtypeid == "1119")	//销售单、销售退货单
                    {
                        // For bill types 1118 and 1119 this counts rows whose State is not 3. For
                        // example, three matching rows with State 3, 3, 1 sum to 1, so the result
                        // is true.
                        strSql.Append("select  SUM(case when State = 3 then 0 else 1 end) as State from belrator_cusstock");
                        strSql.Append(" where Left(BillNumberID," + vchcode.Length + ")  = '" + SqlText(vchcode) + "' ");
                    }
                    else
                    {
                        // For every other bill type it counts rows whose State is 3. The same rows
                        // 3, 3, 1 sum to 2, which is also true; rows 1, 1 sum to 0, which is
                        // false.
                        strSql.Append("select  SUM(case when State = 3 then 1 else 0 end) as State from belrator_cusstock");
                        strSql.Append(" where Left(BillNumberID," + vchcode.Length + ")  = '" + SqlText(vchcode) + "'  ");
                    }
                    break;

                // Editions that are not listed use a plain COUNT(*) of prefix matches. The two
                // bill-type branches build the same query.
                default:
                    if (billtypeid == "1118" || billtypeid == "1119")	//销售单、销售退货单
                    {
                        strSql.Append("select  COUNT(*)  from belrator_cusstock  where Left(BillNumberID,"+vchcode.Length+")  = '"+SqlText(vchcode)+"'");
                    }
                    else
                    {
                        strSql.Append("select COUNT(*)  from belrator_cusstock where Left(BillNumberID," + vchcode.Length + ")  = '" + SqlText(vchcode) + "'  ");
                    }
                    break;
            }

            bool ifExists = false;
            // Only the first cell of the first row is read. It must parse as an int, and any value
            // above zero means the bill exists.
            DataTable dt = stock.Query(strSql.ToString()).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // When no row matches, SUM returns NULL, the cell converts to "", and int.Parse
                // throws FormatException instead of returning false. COUNT(*) in the default
                // branch always returns a number.
                if (int.Parse(dt.Rows[0][0].ToString()) > 0)
                {
                    ifExists = true;
                }
            }

            return ifExists;
        }


        /// <summary>
        /// 是否在指定的版本中存在指定单据类型的已使用的单据
        /// </summary>
        /// <param name="EditionName">客户端版本号</param>
        /// <param name="billtypeid">单据类型</param>
        /// <param name="vchcode">单据号码</param>
        /// <returns></returns>
        public bool ifusedExists(DbHelperSQL stock, string EditionName, string billtypeid, string vchcode)
        {
            // Reads fwork rather than belrator_cusstock. The column it reads depends on the bill
            // type, and the result is again the first cell parsed as an int.
            StringBuilder strSql = new StringBuilder();
            switch (EditionName)
            {
                case "100000408":
                case "100000403":
                case "100000409":
                case "100000410":
                case "100000411":
                case "100000412":
                case "100000413":
                case "100000415":
                case "100000414":
                case "100000416":
                case "100000417":
                case "100000418":
                case "100000419":
                case "100000420":
                case "100000421":
                case "100000422":
                case "100000423":
                case "100000424":
                case "100000425":
                case "100000426":
                case "100000427":
                case "100000428":
                case "100000400":
                case "100000508":
                case "100000503":
                case "100000509":
                case "100000510":
                case "100000511":
                case "100000512":
                case "100000513":
                case "100000515":
                case "100000514":
                case "100000516":
                case "100000517":
                case "100000518":
                case "100000519":
                case "100000520":
                case "100000521":
                case "100000522":
                case "100000523":
                case "100000524":
                case "100000525":
                case "100000526":
                case "100000527":
                case "100000528":
                case "100000500":
                    // For bill types 1118 and 1119 the listed editions read Shoppersignature5.
                    // Other bill types read State.
                    if (billtypeid == "1118" || billtypeid == "1119")	//销售单、销售退货单
                    {
                        strSql.Append(" select Shoppersignature5 as State from fwork");
                        strSql.Append(" where Left(BillNumberID," + vchcode.Length + ")  = '" + SqlText(vchcode) + "'  ");
                    }
                    else
                    {
                        strSql.Append(" select State from fwork");
                        strSql.Append(" where Left(BillNumberID," + vchcode.Length + ")  = '" + SqlText(vchcode) + "'  ");
                    }
                    break;

                default:
                    // The default branch builds a query only for bill types 1118 and 1119.
                    if (billtypeid == "1118" || billtypeid == "1119") strSql.Append("select Shoppersignature5 as mysumqty from fwork  where Left(BillNumberID," + vchcode.Length + ")  = '" + SqlText(vchcode) + "'  ");
                    break;
            }

            bool ifExists = false;

            // The query has no ORDER BY, so when several fwork rows share the prefix, the server
            // decides which row comes first and is the one tested.
            DataTable dt = stock.Query(strSql.ToString()).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // The value has to be an integer string; for example "2" gives true and "0" gives
                // false. A NULL or non-numeric value throws FormatException.
                if (int.Parse(dt.Rows[0][0].ToString()) > 0)
                {
                    ifExists = true;
                }
            }

            return ifExists;
        }


        /// <summary>
        /// 是否在指定的版本中存在指定单据类型的已使用的单据
        /// </summary>
        /// <param name="EditionName">客户端版本号</param>
        /// <param name="billtypeid">单据类型</param>
        /// <param name="vchcode">单据号码</param>
        /// <returns></returns>
        public bool ifoverExists(DbHelperSQL stock, string EditionName, string billtypeid, string vchcode)
        {
            // Every branch appends only a condition fragment that starts with " and". The 4xx
            // edition group and the default add the prefix match for bill types 1118 and 1119. The
            // 5xx group also requires State=1.
            StringBuilder strSql = new StringBuilder();
            switch (EditionName)
            {
                case "100000400":
                case "100000403":
                case "100000408":
                case "100000409":
                case "100000410":
                case "100000411":
                case "100000412":
                case "100000413":
                case "100000415":
                case "100000414":
                case "100000416":
                case "100000417":
                case "100000418":
                case "100000419":
                case "100000420":
                case "100000421":
                case "100000422":
                case "100000423":
                case "100000424":
                case "100000425":
                case "100000426":
                case "100000427":
                case "100000428":

                    if (billtypeid == "1118" || billtypeid == "1119")	//销售单、销售退货单
                    {
                        strSql.Append(" and Left(BillNumberID," + vchcode.Length + ")  = '" + SqlText(vchcode) + "' ");
                    }
                    break;
                case "100000508": 
                case "100000503": 
                case "100000509": 
                case "100000510": 
                case "100000511": 
                case "100000512": 
                case "100000513": 
                case "100000515": 
                case "100000514": 
                case "100000516": 
                case "100000517": 
                case "100000518": 
                case "100000519": 
                case "100000520": 
                case "100000521": 
                case "100000522": 
                case "100000523": 
                case "100000524": 
                case "100000525": 
                case "100000526": 
                case "100000527": 
                case "100000528": 
                case "100000500": 
                    if (billtypeid == "1118" || billtypeid == "1119")	//销售单、销售退货单
                    {
                        strSql.Append(" and Left(BillNumberID," + vchcode.Length + ")  = '" + SqlText(vchcode) + "' and State=1");
                    }
                    break;

                default:
                    if (billtypeid == "1118" || billtypeid == "1119") strSql.Append(" and Left(BillNumberID," + vchcode.Length + ")  = '" + SqlText(vchcode) + "' ");
                    break;
            }

            // Reads the result with the same rule as the two checks above: first cell of the first
            // row, parsed as an int, true when above zero.
            bool ifExists = false;

            DataTable dt = stock.Query(strSql.ToString()).Tables[0];
            if (dt.Rows.Count > 0)
            {
                if (int.Parse(dt.Rows[0][0].ToString()) > 0)
                {
                    ifExists = true;
                }
            }

            return ifExists;
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public int Add(DbHelperSQL stock, Model.Belrator_BillIndex model)
		{
			// Takes a Belrator_BillIndex model. The column list (strSql1) and the value list
			// (strSql2) are built together, so the Nth column always lines up with the Nth value.
			// Each non-null property adds its name and its quoted value, each followed by a comma.
			StringBuilder strSql=new StringBuilder();
			StringBuilder strSql1=new StringBuilder();
			StringBuilder strSql2=new StringBuilder();
			// Null properties are left out of the insert entirely, so those columns get whatever
			// the table gives omitted columns.
			if (model.BillNumberID != null)
			{
				strSql1.Append("BillNumberID,");
				strSql2.Append("'"+SqlText(model.BillNumberID)+"',");
			}
			if (model.LoginId != null)
			{
				strSql1.Append("LoginId,");
				strSql2.Append("'"+SqlText(model.LoginId)+"',");
			}
			if (model.LoginName != null)
			{
				strSql1.Append("LoginName,");
				strSql2.Append("'"+SqlText(model.LoginName)+"',");
			}
			if (model.UserTypeID != null)
			{
				strSql1.Append("UserTypeID,");
				strSql2.Append("'"+SqlText(model.UserTypeID)+"',");
			}
			if (model.UserFullName != null)
			{
				strSql1.Append("UserFullName,");
				strSql2.Append("'"+SqlText(model.UserFullName)+"',");
			}
			if (model.LoginDate != null)
			{
				strSql1.Append("LoginDate,");
				strSql2.Append("'"+SqlText(model.LoginDate)+"',");
			}
			if (model.BillDate != null)
			{
				strSql1.Append("BillDate,");
				strSql2.Append("'"+SqlText(model.BillDate)+"',");
			}
			if (model.BillType != null)
			{
				strSql1.Append("BillType,");
				strSql2.Append("'"+SqlText(model.BillType)+"',");
			}
			if (model.BillTypeID != null)
			{
				strSql1.Append("BillTypeID,");
				strSql2.Append("'"+SqlText(model.BillTypeID)+"',");
			}
			if (model.BillCode != null)
			{
				strSql1.Append("BillCode,");
				strSql2.Append("'"+SqlText(model.BillCode)+"',");
			}
			if (model.BTypeID_ != null)
			{
				strSql1.Append("BTypeID_,");
				strSql2.Append("'"+SqlText(model.BTypeID_)+"',");
			}
			if (model.KTypeID_ != null)
			{
				strSql1.Append("KTypeID_,");
				strSql2.Append("'"+SqlText(model.KTypeID_)+"',");
			}
			if (model.KTypeID2_ != null)
			{
				strSql1.Append("KTypeID2_,");
				strSql2.Append("'"+SqlText(model.KTypeID2_)+"',");
			}
			if (model.ETypeID_ != null)
			{
				strSql1.Append("ETypeID_,");
				strSql2.Append("'"+SqlText(model.ETypeID_)+"',");
			}
			if (model.DTypeID_ != null)
			{
				strSql1.Append("DTypeID_,");
				strSql2.Append("'"+SqlText(model.DTypeID_)+"',");
			}
			// Numeric-looking fields such as sumQty and sumTotal are also sent as quoted strings,
			// so SQL Server has to convert the text to each column's type.
			if (model.sumQty != null)
			{
				strSql1.Append("sumQty,");
                strSql2.Append("'" + SqlText(model.sumQty) + "',");
			}
			if (model.sumTotal != null)
			{
				strSql1.Append("sumTotal,");
				strSql2.Append("'"+SqlText(model.sumTotal)+"',");
			}
			// These four fields are also skipped when they are blank after trimming. A value of "
			// " therefore drops the column instead of inserting a blank string.
			if (model.PreferenceMoney != null && model.PreferenceMoney.ToString().Trim().Length > 0)
			{
				strSql1.Append("PreferenceMoney,");
                strSql2.Append("'" + SqlText(model.PreferenceMoney) + "',");
			}
			if (model.PayATypeID_ != null && model.PayATypeID_.ToString().Trim().Length > 0)
			{
				strSql1.Append("PayATypeID_,");
                strSql2.Append("'" + SqlText(model.PayATypeID_) + "',");
			}
			if (model.PayATypeName != null && model.PayATypeName.ToString().Trim().Length > 0)
			{
				strSql1.Append("PayATypeName,");
                strSql2.Append("'" + SqlText(model.PayATypeName) + "',");
			}
			if (model.PayMoney != null && model.PayMoney.ToString().Trim().Length > 0)
			{
				strSql1.Append("PayMoney,");
                strSql2.Append("'" + SqlText(model.PayMoney) + "',");
			}
			if (model.PriceTrack != null)
			{
				strSql1.Append("PriceTrack,");
				strSql2.Append("'"+SqlText(model.PriceTrack)+"',");
			}
			if (model.Comment != null)
			{
				strSql1.Append("Comment,");
				strSql2.Append("'"+SqlText(model.Comment)+"',");
			}
			if (model.State != null)
			{
				strSql1.Append("State,");
                strSql2.Append("'" + SqlText(model.State) + "',");
			}
			if (model.Stypeid != null)
			{
				strSql1.Append("Stypeid,");
				strSql2.Append("'"+SqlText(model.Stypeid)+"',");
			}
			if (model.VipCardID != null)
			{
				strSql1.Append("VipCardID,");
				strSql2.Append("'"+SqlText(model.VipCardID)+"',");
			}
			if (model.OrderCode != null)
			{
				strSql1.Append("OrderCode,");
				strSql2.Append("'"+SqlText(model.OrderCode)+"',");
			}
			strSql.Append("insert into belrator_cusstock(");
			// Remove(Length-1) cuts the trailing comma from each list. If every property is null,
			// both builders are empty, Remove(-1) throws ArgumentOutOfRangeException, and no
			// insert is run.
			strSql.Append(strSql1.ToString().Remove(strSql1.Length-1));
			strSql.Append(") values (");
			strSql.Append(strSql2.ToString().Remove(strSql2.Length-1));
            strSql.Append(")");
            // The batched select @@IDENTITY returns the identity value this session last
            // generated. That value becomes the method's result, and a null result maps to 0.
            strSql.Append(";select @@IDENTITY");
            object obj = stock.GetSingle(strSql.ToString());
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(DbHelperSQL stock, AndroidSevice.Model.belrator_cusstock model)
		{
			// Writes every listed column on each call: a null property sets its column to NULL
			// instead of leaving it unchanged. Callers should load the full row first, for example
			// with GetModel, change the fields they need, and pass the whole model back. Num and
			// BillNumberID are never written.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update belrator_cusstock set ");
			if (model.LoginId != null)
			{
				strSql.Append("LoginId='"+SqlText(model.LoginId)+"',");
			}
			else
			{
				strSql.Append("LoginId= null ,");
			}
			if (model.LoginName != null)
			{
				strSql.Append("LoginName='"+SqlText(model.LoginName)+"',");
			}
			else
			{
				strSql.Append("LoginName= null ,");
			}
			if (model.UserTypeID != null)
			{
				strSql.Append("UserTypeID='"+SqlText(model.UserTypeID)+"',");
			}
			else
			{
				strSql.Append("UserTypeID= null ,");
			}
			if (model.UserFullName != null)
			{
				strSql.Append("UserFullName='"+SqlText(model.UserFullName)+"',");
			}
			else
			{
				strSql.Append("UserFullName= null ,");
			}
			if (model.LoginDate != null)
			{
				// LoginDate is placed into the text through its own ToString and not through
				// SqlText, so the server must be able to parse that text as a date.
				strSql.Append("LoginDate='"+model.LoginDate+"',");
			}
			else
			{
				strSql.Append("LoginDate= null ,");
			}
			if (model.BillDate != null)
			{
				strSql.Append("BillDate='"+SqlText(model.BillDate)+"',");
			}
			else
			{
				strSql.Append("BillDate= null ,");
			}
			if (model.BillType != null)
			{
				strSql.Append("BillType='"+SqlText(model.BillType)+"',");
			}
			else
			{
				strSql.Append("BillType= null ,");
			}
			if (model.BillTypeID != null)
			{
				strSql.Append("BillTypeID='"+SqlText(model.BillTypeID)+"',");
			}
			else
			{
				strSql.Append("BillTypeID= null ,");
			}
			if (model.BTypeID_ != null)
			{
				strSql.Append("BTypeID_='"+SqlText(model.BTypeID_)+"',");
			}
			else
			{
				strSql.Append("BTypeID_= null ,");
			}
			if (model.KTypeID_ != null)
			{
				strSql.Append("KTypeID_='"+SqlText(model.KTypeID_)+"',");
			}
			else
			{
				strSql.Append("KTypeID_= null ,");
			}
			if (model.KTypeID2_ != null)
			{
				strSql.Append("KTypeID2_='"+SqlText(model.KTypeID2_)+"',");
			}
			else
			{
				strSql.Append("KTypeID2_= null ,");
			}
			if (model.ETypeID_ != null)
			{
				strSql.Append("ETypeID_='"+SqlText(model.ETypeID_)+"',");
			}
			else
			{
				strSql.Append("ETypeID_=null ,");
			}
			if (model.DTypeID_ != null)
			{
				strSql.Append("DTypeID_='"+SqlText(model.DTypeID_)+"',");
			}
			else
			{
				strSql.Append("DTypeID_= null ,");
			}
			if (model.PreferenceMoney != null)
			{
				// PreferenceMoney, PayMoney and State are written without quotes, so their text
				// must already be a valid SQL number. Unlike Add, blank strings are not filtered
				// out here.
				strSql.Append("PreferenceMoney="+model.PreferenceMoney+",");
			}
			else
			{
				strSql.Append("PreferenceMoney= null ,");
			}
			if (model.PayATypeID_ != null)
			{
				strSql.Append("PayATypeID_='"+SqlText(model.PayATypeID_)+"',");
			}
			else
			{
				strSql.Append("PayATypeID_= null ,");
			}
			if (model.PayATypeName != null)
			{
				strSql.Append("PayATypeName='"+SqlText(model.PayATypeName)+"',");
			}
			else
			{
				strSql.Append("PayATypeName= null ,");
			}
			if (model.PayMoney != null)
			{
				strSql.Append("PayMoney="+model.PayMoney+",");
			}
			else
			{
				strSql.Append("PayMoney= null ,");
			}
			if (model.PriceTrack != null)
			{
				strSql.Append("PriceTrack='"+SqlText(model.PriceTrack)+"',");
			}
			else
			{
				strSql.Append("PriceTrack= null ,");
			}
			if (model.Comment != null)
			{
				strSql.Append("Comment='"+SqlText(model.Comment)+"',");
			}
			else
			{
				strSql.Append("Comment= null ,");
			}
			if (model.State != null)
			{
				strSql.Append("State="+model.State+",");
			}
			else
			{
				strSql.Append("State= null ,");
			}
			// Every branch ends with a comma and State is appended last, so the last comma is
			// always the one after State. Removing it leaves a valid SET list before the WHERE
			// clause.
			int n = strSql.ToString().LastIndexOf(",");
			strSql.Remove(n, 1);
            // Rows are matched by Num. The method returns true when at least one row was updated.
            strSql.Append(" where Num=" + model.Num + "");
			int rows=stock.ExecuteSql(strSql.ToString());
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
        public bool Delete(DbHelperSQL stock, int Num)
		{
			
			// Deletes by the numeric key Num and returns true when any row was removed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from belrator_cusstock ");
			strSql.Append(" where Num="+Num+"" );
            int rows = stock.ExecuteSql(strSql.ToString());
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(DbHelperSQL stock, string BillNumberID)
        {

            // Unlike the other methods, this one passes BillNumberID as a VarChar parameter
            // instead of literal text. It removes every row that shares that BillNumberID.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from belrator_cusstock ");
            strSql.Append(" where BillNumberID=@BillNumberID ");
            SqlParameter[] parameters = {
					new SqlParameter("@BillNumberID", SqlDbType.VarChar)			};
            parameters[0].Value = BillNumberID;

            int rows = stock.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
		/// <summary>
		/// 批量删除数据
		/// </summary>
        public bool DeleteList(DbHelperSQL stock, string Numlist )
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from belrator_cusstock ");
			// Numlist goes through Utils.NumberList and is then placed inside the IN list. The
			// method returns true when any row was deleted.
			strSql.Append(" where Num in ("+ Utils.NumberList(Numlist) + ")  ");
            int rows = stock.ExecuteSql(strSql.ToString());
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public AndroidSevice.Model.belrator_cusstock GetModel(DbHelperSQL stock, int Num)
		{
			
			// Fetches at most one row by Num. It copies each column into the model and returns
			// null when no row matches.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 Num,BillNumberID,LoginId,LoginName,UserTypeID,UserFullName,LoginDate,BillDate,BillType,BillTypeID,BTypeID_,KTypeID_,KTypeID2_,ETypeID_,DTypeID_,PreferenceMoney,PayATypeID_,PayATypeName,PayMoney,PriceTrack,Comment,State from belrator_cusstock ");
			strSql.Append(" where Num="+Num+" ");
			AndroidSevice.Model.belrator_cusstock model=new AndroidSevice.Model.belrator_cusstock();
			DataSet ds=stock.Query(strSql.ToString());
			if(ds.Tables[0].Rows.Count>0)
			{
				// DataRow cells hold DBNull rather than null, so the != null test always passes.
				// The empty-string test is what skips NULL columns and leaves the model's defaults
				// in place.
				if(ds.Tables[0].Rows[0]["Num"]!=null && ds.Tables[0].Rows[0]["Num"].ToString()!="")
				{
					model.Num=ds.Tables[0].Rows[0]["Num"].ToString();
				}
				if(ds.Tables[0].Rows[0]["BillNumberID"]!=null && ds.Tables[0].Rows[0]["BillNumberID"].ToString()!="")
				{
					model.BillNumberID=ds.Tables[0].Rows[0]["BillNumberID"].ToString();
				}
				if(ds.Tables[0].Rows[0]["LoginId"]!=null && ds.Tables[0].Rows[0]["LoginId"].ToString()!="")
				{
					model.LoginId=ds.Tables[0].Rows[0]["LoginId"].ToString();
				}
				if(ds.Tables[0].Rows[0]["LoginName"]!=null && ds.Tables[0].Rows[0]["LoginName"].ToString()!="")
				{
					model.LoginName=ds.Tables[0].Rows[0]["LoginName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["UserTypeID"]!=null && ds.Tables[0].Rows[0]["UserTypeID"].ToString()!="")
				{
					model.UserTypeID=ds.Tables[0].Rows[0]["UserTypeID"].ToString();
				}
				if(ds.Tables[0].Rows[0]["UserFullName"]!=null && ds.Tables[0].Rows[0]["UserFullName"].ToString()!="")
				{
					model.UserFullName=ds.Tables[0].Rows[0]["UserFullName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["LoginDate"]!=null && ds.Tables[0].Rows[0]["LoginDate"].ToString()!="")
				{
					// The date goes through its string form and DateTime.Parse, so the parse uses
					// the current culture's date format.
					model.LoginDate=DateTime.Parse(ds.Tables[0].Rows[0]["LoginDate"].ToString());
				}
				if(ds.Tables[0].Rows[0]["BillDate"]!=null && ds.Tables[0].Rows[0]["BillDate"].ToString()!="")
				{
					model.BillDate=ds.Tables[0].Rows[0]["BillDate"].ToString();
				}
				if(ds.Tables[0].Rows[0]["BillType"]!=null && ds.Tables[0].Rows[0]["BillType"].ToString()!="")
				{
					model.BillType=ds.Tables[0].Rows[0]["BillType"].ToString();
				}
				if(ds.Tables[0].Rows[0]["BillTypeID"]!=null && ds.Tables[0].Rows[0]["BillTypeID"].ToString()!="")
				{
					model.BillTypeID=ds.Tables[0].Rows[0]["BillTypeID"].ToString();
				}
				if(ds.Tables[0].Rows[0]["BTypeID_"]!=null && ds.Tables[0].Rows[0]["BTypeID_"].ToString()!="")
				{
					model.BTypeID_=ds.Tables[0].Rows[0]["BTypeID_"].ToString();
				}
				if(ds.Tables[0].Rows[0]["KTypeID_"]!=null && ds.Tables[0].Rows[0]["KTypeID_"].ToString()!="")
				{
					model.KTypeID_=ds.Tables[0].Rows[0]["KTypeID_"].ToString();
				}
				if(ds.Tables[0].Rows[0]["KTypeID2_"]!=null && ds.Tables[0].Rows[0]["KTypeID2_"].ToString()!="")
				{
					model.KTypeID2_=ds.Tables[0].Rows[0]["KTypeID2_"].ToString();
				}
				if(ds.Tables[0].Rows[0]["ETypeID_"]!=null && ds.Tables[0].Rows[0]["ETypeID_"].ToString()!="")
				{
					model.ETypeID_=ds.Tables[0].Rows[0]["ETypeID_"].ToString();
				}
				if(ds.Tables[0].Rows[0]["DTypeID_"]!=null && ds.Tables[0].Rows[0]["DTypeID_"].ToString()!="")
				{
					model.DTypeID_=ds.Tables[0].Rows[0]["DTypeID_"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PreferenceMoney"]!=null && ds.Tables[0].Rows[0]["PreferenceMoney"].ToString()!="")
				{
					model.PreferenceMoney=ds.Tables[0].Rows[0]["PreferenceMoney"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PayATypeID_"]!=null && ds.Tables[0].Rows[0]["PayATypeID_"].ToString()!="")
				{
					model.PayATypeID_=ds.Tables[0].Rows[0]["PayATypeID_"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PayATypeName"]!=null && ds.Tables[0].Rows[0]["PayATypeName"].ToString()!="")
				{
					model.PayATypeName=ds.Tables[0].Rows[0]["PayATypeName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PayMoney"]!=null && ds.Tables[0].Rows[0]["PayMoney"].ToString()!="")
				{
					model.PayMoney=ds.Tables[0].Rows[0]["PayMoney"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PriceTrack"]!=null && ds.Tables[0].Rows[0]["PriceTrack"].ToString()!="")
				{
					model.PriceTrack=ds.Tables[0].Rows[0]["PriceTrack"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Comment"]!=null && ds.Tables[0].Rows[0]["Comment"].ToString()!="")
				{
					model.Comment=ds.Tables[0].Rows[0]["Comment"].ToString();
				}
				if(ds.Tables[0].Rows[0]["State"]!=null && ds.Tables[0].Rows[0]["State"].ToString()!="")
				{
                    model.State = ds.Tables[0].Rows[0]["State"].ToString();
				}
				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public DataSet GetList(DbHelperSQL stock, string strWhere)
		{
			// strWhere is added verbatim after WHERE, for example "State=1". An empty or
			// whitespace string returns every row, and null throws at Trim.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM belrator_cusstock ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return stock.Query(strSql.ToString());
		}

		/// <summary>
		/// 前N行记录
		/// </summary>
		public DataSet GetList(DbHelperSQL stock, int Top,string strWhere,string filedOrder)
		{
			// A Top of zero or less leaves out the TOP clause. filedOrder is always appended after
			// "order by", so it must not be empty; Top=10, strWhere "State=1" and filedOrder "Num
			// desc" produce select top 10 * ... where State=1 order by Num desc.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" FROM belrator_cusstock ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            strSql.Append(" order by " + filedOrder);
            return stock.Query(strSql.ToString());
		}

		/// <summary>
        /// 获取记录总数
		/// </summary>
        public int GetRecordCount(DbHelperSQL stock, string strWhere)
		{
			// Counts rows with the same optional filter text as GetList. A null scalar from the
			// helper becomes 0.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(*) FROM belrator_cusstock ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            object obj = stock.GetSingle(strSql.ToString());
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public DataSet GetListByPage(DbHelperSQL stock, string strWhere, string orderby, int startIndex, int endIndex)
		{
			// Numbers the filtered rows from 1 with ROW_NUMBER and keeps those whose number lies
			// between startIndex and endIndex, both ends included. For example, 11 and 20 return
			// the second page of ten. The result also carries an extra Row column.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT * FROM ( ");
			strSql.Append(" SELECT ROW_NUMBER() OVER (");
			// orderby gets the T. alias prefix only on its first column. An empty orderby falls
			// back to Num descending, which keeps the paging order defined.
			if (!string.IsNullOrEmpty(orderby.Trim()))
			{
				strSql.Append("order by T." + orderby );
			}
			else
			{
				strSql.Append("order by T.Num desc");
			}
			strSql.Append(")AS Row, T.*  from belrator_cusstock T ");
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
			return stock.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
