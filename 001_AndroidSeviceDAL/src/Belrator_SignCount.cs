/*
 * Reads and writes sign-in and attendance rows in SQL Server by building SQL text and running it
 * through the DbHelperSQL passed into each data method; the class keeps no fields, so all state
 * lives in the database. String values are spliced into the text after SafeSql doubles their
 * single quotes, while strWhere, orderby and the paging numbers go in as given. Single-row create,
 * read, update and delete and paging work on Belrator_SignCount, and further methods check, add
 * and close Belrator_Attendance rows. The two monthly report methods pivot each employee's rows
 * with GetCrossTable, turn each day's status cell into a mark and tallies, and insert one
 * Belrator_month row per employee before returning employee rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Belrator_SignCount
	/// </summary>   
	public class Belrator_SignCount
	{
		#region  BasicMethod
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            // Hands the key column name Nub and the table name to the helper's GetMaxID and
            // returns its result unchanged; the helper also receives itself as its first argument.
            return stock.GetMaxID(stock, "Nub", "Belrator_SignCount");
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(Maticsoft.DBUtility.DbHelperSQL stock,AndroidSevice.Model.Belrator_SignCount model)
        {
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("if exists(select * from Belrator_SignCount");
            // Matches on EmployeeID and the exact time text. A null field reaches SafeSql as null
            // and concatenates as nothing, so the filter then compares against an empty string
            // literal.
            strSql.Append(" where EmployeeID='"+SafeSql(model.EmployeeID)+"'  and time='"+SafeSql(model.Time)+"')");
            
            // The assembled if exists text is handed to GetCounts, and its bool is returned as is.
            return stock.GetCounts(strSql.ToString());
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Maticsoft.DBUtility.DbHelperSQL stock, AndroidSevice.Model.Belrator_SignCount model)
        {
            // Builds the column list in strSql1 and the value list in strSql2 side by side,
            // appending to both only for non-null fields, so the n-th name always lines up with
            // the n-th value. A null field is left out of the insert entirely, so the database
            // fills that column itself.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            System.Text.StringBuilder strSql1 = new System.Text.StringBuilder();
            System.Text.StringBuilder strSql2 = new System.Text.StringBuilder();

            if (model.EmployeeID != null)
            {
                strSql1.Append("EmployeeID,");
                // Each value is wrapped in single quotes after SafeSql doubles any quote inside
                // it, so ab'c is sent as 'ab''c'.
                strSql2.Append("'" + SafeSql(model.EmployeeID) + "',");
            }
            if (model.EmployeeName != null)
            {
                strSql1.Append("EmployeeName,");
                strSql2.Append("'" + SafeSql(model.EmployeeName) + "',");
            }
            if (model.DepartmentID != null)
            {
                strSql1.Append("DepartmentID,");
                strSql2.Append("'" + SafeSql(model.DepartmentID) + "',");
            }
            if (model.DepartmentName != null)
            {
                strSql1.Append("DepartmentName,");
                strSql2.Append("'" + SafeSql(model.DepartmentName) + "',");
            }
            if (model.Time != null)
            {
                strSql1.Append("Time,");
                strSql2.Append("'" + SafeSql(model.Time) + "',");
            }
            if (model.Comment != null)
            {
                strSql1.Append("Comment,");
                strSql2.Append("'" + SafeSql(model.Comment) + "',");
            }
            if (model.obligate != null)
            {
                strSql1.Append("obligate,");
                strSql2.Append("'" + SafeSql(model.obligate) + "',");
            }
            if (model.obligate1 != null)
            {
                strSql1.Append("obligate1,");
                strSql2.Append("'" + SafeSql(model.obligate1) + "',");
            }
            if (model.obligate2 != null)
            {
                strSql1.Append("obligate2,");
                strSql2.Append("'" + SafeSql(model.obligate2) + "',");
            }
            if (model.obligate3 != null)
            {
                strSql1.Append("obligate3,");
                strSql2.Append("'" + SafeSql(model.obligate3) + "',");
            }
            if (model.obligate4 != null)
            {
                strSql1.Append("obligate4,");
                strSql2.Append("'" + SafeSql(model.obligate4) + "',");
            }
            if (model.obligate5 != null)
            {
                strSql1.Append("obligate5,");
                strSql2.Append("'" + SafeSql(model.obligate5) + "',");
            }
            if (model.obligate6 != null)
            {
                strSql1.Append("obligate6,");
                strSql2.Append("'" + SafeSql(model.obligate6) + "',");
            }
            // Every appended piece ends with a comma, and Remove(Length - 1) drops the last one.
            // At least one field must be non-null, because with both builders empty Length - 1 is
            // -1 and Remove throws ArgumentOutOfRangeException.
            strSql.Append("insert into Belrator_SignCount(");
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            // The batch ends with select @@IDENTITY, so the same round trip returns the identity
            // value generated for the new row, which GetSingle reads as one scalar.
            strSql.Append(";select @@IDENTITY");
            object obj = stock.GetSingle(strSql.ToString());
            // A null scalar maps to 0, so callers get 0 rather than an exception when no value
            // comes back; otherwise Convert.ToInt32 turns the returned numeric into the new
            // identity.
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
        /// 是否已经签到
        /// </summary>
        public int GetMaxId(Maticsoft.DBUtility.DbHelperSQL stock, string EmployeeID, string Time, string SomeID)
        {
            // This overload counts rows matching SomeID, EmployeeID and time together, so a result
            // above zero means that combination is already stored and 0 means none.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("select count(Nub) as ordercount from Belrator_SignCount");
            stringBuilder.Append(" where SomeID='" + SafeSql(SomeID) + "' and EmployeeID='" + SafeSql(EmployeeID) + "'  and time='" + SafeSql(Time) + "'");
            object single = stock.IntGetCounts(stringBuilder.ToString());
            int result;
            // A null from IntGetCounts yields 0; otherwise the value's text goes through
            // int.Parse, which throws FormatException if it is not a whole number.
            if (single == null)
            {
                result = 0;
            }
            else
            {
                result = int.Parse(single.ToString());
            }
            return result;
        }


        /// <summary>
        /// 更新
        /// </summary>
        public bool Update(Maticsoft.DBUtility.DbHelperSQL stock, string EmployeeID, string Time, string obligate)
        {
            // Writes only the obligate column, on every row whose EmployeeID and time text both
            // match, so one call can change several rows when duplicates exist.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("update Belrator_SignCount set ");
            stringBuilder.Append("obligate='" + SafeSql(obligate) + "'");
            stringBuilder.Append(" where EmployeeID='" + SafeSql(EmployeeID) + "' and time='" + SafeSql(Time) + "'");
            object obj = stock.ExecuteSql(stringBuilder.ToString());
            bool result;
            // The helper's result is unboxed with (int), which needs it to be a boxed int; any
            // positive count of affected rows gives true, and zero gives false.
            if ((int)obj <= 0)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Maticsoft.DBUtility.DbHelperSQL stock, AndroidSevice.Model.Belrator_SignCount model)
        {
            // Every column is written here: a non-null field becomes a quoted literal and a null
            // field becomes SQL null, so a partly filled model clears each column it leaves null.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("update Belrator_SignCount set ");
            if (model.EmployeeID != null)
                strSql.Append("EmployeeID='" + SafeSql(model.EmployeeID) + "',");
            else
                strSql.Append("EmployeeID= null ,");
            if (model.EmployeeName != null)
                strSql.Append("EmployeeName='" + SafeSql(model.EmployeeName) + "',");
            else
                strSql.Append("EmployeeName= null ,");
            if (model.DepartmentID != null)
                strSql.Append("DepartmentID='" + SafeSql(model.DepartmentID) + "',");
            else
                strSql.Append("DepartmentID= null ,");
            if (model.DepartmentName != null)
                strSql.Append("DepartmentName='" + SafeSql(model.DepartmentName) + "',");
            else
                strSql.Append("DepartmentName= null ,");
            if (model.Time != null)
                strSql.Append("Time='" + SafeSql(model.Time) + "',");
            else
                strSql.Append("Time= null ,");
            if (model.Comment != null)
                strSql.Append("Comment='" + SafeSql(model.Comment) + "',");
            else
                strSql.Append("Comment= null ,");
            if (model.obligate != null)
                strSql.Append("obligate='" + SafeSql(model.obligate) + "',");
            else
                strSql.Append("obligate= null ,");
            if (model.obligate1 != null)
                strSql.Append("obligate1='" + SafeSql(model.obligate1) + "',");
            else
                strSql.Append("obligate1= null ,");
            if (model.obligate2 != null)
                strSql.Append("obligate2='" + SafeSql(model.obligate2) + "',");
            else
                strSql.Append("obligate2= null ,");
            if (model.obligate3 != null)
                strSql.Append("obligate3='" + SafeSql(model.obligate3) + "',");
            else
                strSql.Append("obligate3= null ,");
            if (model.obligate4 != null)
                strSql.Append("obligate4='" + SafeSql(model.obligate4) + "',");
            else
                strSql.Append("obligate4= null ,");
            if (model.obligate5 != null)
                strSql.Append("obligate5='" + SafeSql(model.obligate5) + "',");
            else
                strSql.Append("obligate5= null ,");
            if (model.obligate6 != null)
                strSql.Append("obligate6='" + SafeSql(model.obligate6) + "',");
            else
                strSql.Append("obligate6= null ,");
            // Each set clause ends with a comma and the obligate6 clause is always appended last,
            // so LastIndexOf finds that trailing comma even when a value itself contains commas.
            // Removing it leaves valid set syntax before the where.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // The row is chosen by model.Nub alone, an int concatenated directly. If no row has
            // that Nub, ExecuteSql reports 0 rows and the method returns false.
            strSql.Append(" where Nub=" + model.Nub + "");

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
        public bool Delete(Maticsoft.DBUtility.DbHelperSQL stock, int Nub)
        {
            // Deletes by the int key; true means at least one row was removed, false that no row
            // had that Nub.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("delete from Belrator_SignCount ");
            strSql.Append(" where Nub=" + Nub + "");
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
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(Maticsoft.DBUtility.DbHelperSQL stock,string Nublist )
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("delete from Belrator_SignCount ");
            // Nublist is passed through Utils.NumberList and the result placed inside in (...).
            // The method reports true when any listed row was deleted, even if others were not
            // found.
            strSql.Append(" where Nub in ("+ Utils.NumberList(Nublist) + ")  ");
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
        public AndroidSevice.Model.Belrator_SignCount GetModel(Maticsoft.DBUtility.DbHelperSQL stock, int Nub)
        {
            
            // Reads at most one row by Nub; top 1 takes whichever row the server returns first if
            // the key is duplicated.
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("select  top 1 Nub,EmployeeID,EmployeeName,DepartmentID,DepartmentName,Time,Comment,obligate,obligate1,obligate2,obligate3,obligate4,obligate5,obligate6 from Belrator_SignCount ");
            strSql.Append(" where Nub="+Nub+"" );
            AndroidSevice.Model.Belrator_SignCount model=new AndroidSevice.Model.Belrator_SignCount();
            DataSet ds = stock.Query(strSql.ToString() );
            // An empty result returns null rather than an empty model, so callers must check for
            // null before use.
            if(ds.Tables[0].Rows.Count>0)
            {
                // A SQL NULL comes back as DBNull.Value, whose ToString() is an empty string, so
                // the != "" test is what skips NULL columns and leaves those model fields at their
                // defaults. An empty-string column is skipped the same way.
                if(ds.Tables[0].Rows[0]["Nub"]!=null && ds.Tables[0].Rows[0]["Nub"].ToString()!="")
                {
                    // Nub is read as text and parsed with int.Parse, so any integer column value
                    // converts.
                    model.Nub= int.Parse(ds.Tables[0].Rows[0]["Nub"].ToString());
                }
                if(ds.Tables[0].Rows[0]["EmployeeID"]!=null && ds.Tables[0].Rows[0]["EmployeeID"].ToString()!="")
                {
                    model.EmployeeID= ds.Tables[0].Rows[0]["EmployeeID"].ToString();
                }
                if(ds.Tables[0].Rows[0]["EmployeeName"]!=null && ds.Tables[0].Rows[0]["EmployeeName"].ToString()!="")
                {
                    model.EmployeeName= ds.Tables[0].Rows[0]["EmployeeName"].ToString();
                }
                if(ds.Tables[0].Rows[0]["DepartmentID"]!=null && ds.Tables[0].Rows[0]["DepartmentID"].ToString()!="")
                {
                    model.DepartmentID= ds.Tables[0].Rows[0]["DepartmentID"].ToString();
                }
                if(ds.Tables[0].Rows[0]["DepartmentName"]!=null && ds.Tables[0].Rows[0]["DepartmentName"].ToString()!="")
                {
                    model.DepartmentName= ds.Tables[0].Rows[0]["DepartmentName"].ToString();
                }
                if(ds.Tables[0].Rows[0]["Time"]!=null && ds.Tables[0].Rows[0]["Time"].ToString()!="")
                {
                    model.Time= ds.Tables[0].Rows[0]["Time"].ToString();
                }
                if(ds.Tables[0].Rows[0]["Comment"]!=null && ds.Tables[0].Rows[0]["Comment"].ToString()!="")
                {
                    model.Comment= ds.Tables[0].Rows[0]["Comment"].ToString();
                }
                if(ds.Tables[0].Rows[0]["obligate"]!=null && ds.Tables[0].Rows[0]["obligate"].ToString()!="")
                {
                    model.obligate= ds.Tables[0].Rows[0]["obligate"].ToString();
                }
                if(ds.Tables[0].Rows[0]["obligate1"]!=null && ds.Tables[0].Rows[0]["obligate1"].ToString()!="")
                {
                    model.obligate1= ds.Tables[0].Rows[0]["obligate1"].ToString();
                }
                if(ds.Tables[0].Rows[0]["obligate2"]!=null && ds.Tables[0].Rows[0]["obligate2"].ToString()!="")
                {
                    model.obligate2= ds.Tables[0].Rows[0]["obligate2"].ToString();
                }
                if(ds.Tables[0].Rows[0]["obligate3"]!=null && ds.Tables[0].Rows[0]["obligate3"].ToString()!="")
                {
                    model.obligate3= ds.Tables[0].Rows[0]["obligate3"].ToString();
                }
                if(ds.Tables[0].Rows[0]["obligate4"]!=null && ds.Tables[0].Rows[0]["obligate4"].ToString()!="")
                {
                    model.obligate4= ds.Tables[0].Rows[0]["obligate4"].ToString();
                }
                if(ds.Tables[0].Rows[0]["obligate5"]!=null && ds.Tables[0].Rows[0]["obligate5"].ToString()!="")
                {
                    model.obligate5= ds.Tables[0].Rows[0]["obligate5"].ToString();
                }
                if(ds.Tables[0].Rows[0]["obligate6"]!=null && ds.Tables[0].Rows[0]["obligate6"].ToString()!="")
                {
                    model.obligate6= ds.Tables[0].Rows[0]["obligate6"].ToString();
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
        public DataSet GetList(Maticsoft.DBUtility.DbHelperSQL stock, string strWhere)
		{
            // strWhere is appended verbatim after where, so it must be valid SQL over these
            // columns. A blank or whitespace-only string returns the whole table, and a null
            // string throws NullReferenceException at Trim.
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("select Nub,EmployeeID,EmployeeName,DepartmentID,DepartmentName,Time,Comment,obligate,obligate1,obligate2,obligate3,obligate4,obligate5,obligate6 ");
			strSql.Append(" FROM Belrator_SignCount ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Returns the DataSet straight from the helper, with columns in the order the select
			// lists them.
			return stock.Query(strSql.ToString());
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
        public int GetRecordCount(Maticsoft.DBUtility.DbHelperSQL stock, string strWhere)
        {
            // Uses the same strWhere rules as GetList, so a count and a list built from one filter
            // agree.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("select count(1) FROM Belrator_SignCount ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = stock.GetSingle(strSql.ToString());
            // A null scalar is reported as 0; otherwise count(1) returns one number, converted
            // with Convert.ToInt32.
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
        public DataSet GetListByPage(Maticsoft.DBUtility.DbHelperSQL stock, string strWhere, string orderby, int startIndex, int endIndex)
		{
			// Numbers the filtered rows with ROW_NUMBER in the inner query and keeps the band
			// startIndex..endIndex in the outer one. Between is inclusive and numbering starts at
			// 1, so startIndex 11 with endIndex 20 returns the 10 rows of the second page of size
			// 10.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT * FROM ( ");
			strSql.Append(" SELECT ROW_NUMBER() OVER (");
			// orderby is prefixed with T., so it must name a column of the table, optionally
			// followed by asc or desc. A blank value falls back to Nub desc, highest Nub first,
			// and a null value throws at Trim.
			if (!string.IsNullOrEmpty(orderby.Trim()))
			{
				strSql.Append("order by T." + orderby );
			}
			else
			{
				strSql.Append("order by T.Nub desc");
			}
			strSql.Append(")AS Row, T.*  from Belrator_SignCount T ");
			// The where clause sits inside the numbered subquery, so row numbers count only
			// matching rows and the band is taken after filtering.
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
			return stock.Query(strSql.ToString());
		}

        public bool AttendanceExists(Maticsoft.DBUtility.DbHelperSQL stock, AndroidSevice.Model.Belrator_Attdance model)
        {
            // Checks Belrator_Attendance for any row of the employee on the same calendar day as
            // model.Time. Style 120 cut to varchar(10) gives the yyyy-mm-dd text of the column,
            // and model.Time is parsed and formatted to the same shape, so the time of day is
            // ignored on both sides.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("if exists(select * from Belrator_Attendance");
            // Convert.ToDateTime parses with the current culture and throws FormatException on
            // text it cannot read. A null Time gives DateTime.MinValue, so such a model looks up
            // that minimum day.
            strSql.Append(" where EmployeeID='" + SafeSql(model.EmployeeID) + "'  and Convert(varchar(10),time,120)='" + Convert.ToDateTime(model.Time).ToString("yyyy-MM-dd") + "')");

            return stock.GetCounts(strSql.ToString());
        }

        /// <summary>
        /// Looks only at the week column of the first Belrator_Weeks row and returns whether its
        /// text contains weeks as a substring. With no rows at all it returns true, and a null
        /// weeks makes Contains throw ArgumentNullException.
        /// </summary>
        public bool ifweeks(Maticsoft.DBUtility.DbHelperSQL stock, string weeks)
        {
            bool result = true;
            string strSql = "SELECT week FROM dbo.Belrator_Weeks";
            DataTable dt = stock.Query(strSql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0][0].ToString().Contains(weeks))
                    result = true;
                else
                    result = false;
            }
            return result;
        }


        /// <summary>
        /// Passes weeks as a parameter, so SQL Server converts it to a date and DATENAME(dw, ...)
        /// returns that day's weekday name in the session language. The method returns false only
        /// when no row comes back or the returned text is exactly "0"; any weekday name gives true.
        /// </summary>
        public bool ifdate(Maticsoft.DBUtility.DbHelperSQL stock, string weeks)
        {
            bool result = false;
            string strSql = "SELECT datename(dw,@weeks)";
            DataTable dt = stock.Query(strSql, new SqlParameter[] { new SqlParameter("@weeks", weeks) }).Tables[0];
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0][0].ToString() == "0")
                    result = false;
                else
                    result = true;
            }
            return result;
        }


        /// <summary>
        /// Selects the Belrator_Weeks rows whose MOUTH equals weeks. For each, it returns day when
        /// the weekday name of the expression year + MOUTH + day equals one of six fixed N''
        /// literals, and NULL otherwise.
        /// </summary>
        public string ifdatecount(Maticsoft.DBUtility.DbHelperSQL stock, string weeks)
        {
            string result = "";
            string strSql = "SELECT TOP (100) PERCENT CASE WHEN DATENAME(dw,year + MOUTH + day) = N'Ðåÿ«ÔÂÆÚÈÕ' THEN day WHEN DATENAME(dw,year + MOUTH + day) = N'Ðåÿ«ÑÔÆÚÈÕ' THEN day WHEN DATENAME(dw,year + MOUTH + day) = N'Ðåÿ«ÈýÆÚÈÕ' THEN day WHEN DATENAME(dw,year + MOUTH + day) = N'Ðåÿ«ËÄÆÚÈÕ' THEN day WHEN DATENAME(dw,year + MOUTH + day) = N'Ðåÿ«ÎåÆÚÈÕ' THEN day WHEN DATENAME(dw,year + MOUTH + day) = N'Ðåÿ«ÁùÆÚÈÕ' THEN day END AS days FROM dbo.Belrator_Weeks WHERE (MOUTH = '" + SafeSql(weeks) + "')";
            DataTable dt = stock.Query(strSql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each row adds a comma and its days text, so two matching rows with day 03
                    // and 04 give ",03,04". A row whose CASE gave NULL adds a bare comma, because
                    // DBNull prints as empty. Callers test the result with Contains, so only
                    // whether a day's text appears matters, not the separators.
                    result += "," + dt.Rows[i]["days"].ToString();
                }
                // Substring(0) returns the same text, so the leading comma stays.
                result = result.Substring(0);
            }
            return result;
        }

        /// <summary>
        /// Works like ifdate, except the value is cast to datetime and one day is subtracted first,
        /// so it names the weekday of the previous day. The "0" comparison and the return rules are
        /// the same.
        /// </summary>
        public bool ifdatejiaban(Maticsoft.DBUtility.DbHelperSQL stock, string weeks)
        {
            bool result = false;
            string strSql = "SELECT datename(dw,cast(@weeks as datetime)-1)";
            DataTable dt = stock.Query(strSql, new SqlParameter[] { new SqlParameter("@weeks", weeks) }).Tables[0];
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0][0].ToString() == "0")
                    result = false;
                else
                    result = true;
            }
            return result;
        }

        /// <summary>
        /// Reads MonsInterval from the sys_Config row with Id 1 and returns it as text. Without
        /// that row the result is "0", and a NULL value comes back as an empty string.
        /// </summary>
        public string GetZHOUQI(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            string StrWeekendCount = "0";
            string strSql = "SELECT MonsInterval FROM  dbo.sys_Config WHERE Id=1";

            DataTable dt = stock.Query(strSql.ToString()).Tables[0];
            if (dt.Rows.Count > 0)
            {
                StrWeekendCount = dt.Rows[0][0].ToString();
            }
            return StrWeekendCount;
        }


        /// <summary>
        /// 增加一条考勤数据
        /// </summary>
        public int AttendanceAdd(Maticsoft.DBUtility.DbHelperSQL stock, AndroidSevice.Model.Belrator_Attdance model)
        {
            // Builds the Belrator_Attendance insert with the same paired-builder scheme as Add,
            // over fields such as Signtype, ImageName, Endtime, Longitude, Latitude and Address,
            // plus obligate to obligate3. Null fields are omitted.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            System.Text.StringBuilder strSql1 = new System.Text.StringBuilder();
            System.Text.StringBuilder strSql2 = new System.Text.StringBuilder();

            if (model.EmployeeID != null)
            {
                strSql1.Append("EmployeeID,");
                strSql2.Append("'" + SafeSql(model.EmployeeID) + "',");
            }
            if (model.Employeename != null)
            {
                strSql1.Append("Employeename,");
                strSql2.Append("'" + SafeSql(model.Employeename) + "',");
            }
            if (model.Signtype != null)
            {
                strSql1.Append("Signtype,");
                strSql2.Append("'" + SafeSql(model.Signtype) + "',");
            }
            if (model.ImageName != null)
            {
                strSql1.Append("ImageName,");
                strSql2.Append("'" + SafeSql(model.ImageName) + "',");
            }
            if (model.DepartmentID != null)
            {
                strSql1.Append("DepartmentID,");
                strSql2.Append("'" + SafeSql(model.DepartmentID) + "',");
            }
            if (model.DepartmentName != null)
            {
                strSql1.Append("DepartmentName,");
                strSql2.Append("'" + SafeSql(model.DepartmentName) + "',");
            }
            if (model.Time != null)
            {
                strSql1.Append("Time,");
                strSql2.Append("'" + SafeSql(model.Time) + "',");
            }
            if (model.Endtime != null)
            {
                strSql1.Append("Endtime,");
                strSql2.Append("'" + SafeSql(model.Endtime) + "',");
            }
            if (model.Longitude != null)
            {
                strSql1.Append("Longitude,");
                strSql2.Append("'" + SafeSql(model.Longitude) + "',");
            }
            if (model.Latitude != null)
            {
                strSql1.Append("Latitude,");
                strSql2.Append("'" + SafeSql(model.Latitude) + "',");
            }
            if (model.Address != null)
            {
                strSql1.Append("Address,");
                strSql2.Append("'" + SafeSql(model.Address) + "',");
            }
            if (model.Comment != null)
            {
                strSql1.Append("Comment,");
                strSql2.Append("'" + SafeSql(model.Comment) + "',");
            }
            if (model.obligate != null)
            {
                strSql1.Append("obligate,");
                strSql2.Append("'" + SafeSql(model.obligate) + "',");
            }
            if (model.obligate1 != null)
            {
                strSql1.Append("obligate1,");
                strSql2.Append("'" + SafeSql(model.obligate1) + "',");
            }
            if (model.obligate2 != null)
            {
                strSql1.Append("obligate2,");
                strSql2.Append("'" + SafeSql(model.obligate2) + "',");
            }
            if (model.obligate3 != null)
            {
                strSql1.Append("obligate3,");
                strSql2.Append("'" + SafeSql(model.obligate3) + "',");
            }
            // Returns the new identity through select @@IDENTITY, or 0 when no scalar comes back.
            // As in Add, an all-null model leaves both builders empty and the Remove call throws.
            strSql.Append("insert into Belrator_Attendance(");
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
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


        public int UpdateEndTime(Maticsoft.DBUtility.DbHelperSQL stock, AndroidSevice.Model.Belrator_Attdance model)
        {
            // Writes model.Time as the Endtime of every row for that employee on the same calendar
            // day, matched by the yyyy-mm-dd text of Time. It returns the affected row count, so 0
            // means no row matched.
            string strSql = "update dbo.Belrator_Attendance set Endtime= '" + SafeSql(model.Time) + "' where EmployeeID='" + SafeSql(model.EmployeeID) + "' and convert(varchar(10),Time,120)='" + Convert.ToDateTime(model.Time).ToString("yyyy-MM-dd") + "'";
            int rows = stock.ExecuteSql(strSql.ToString());
            return rows;
        }

        /// <summary>
        /// Performs the same same-day check as AttendanceExists, with identical SQL text.
        /// </summary>
        public bool TodayExists(Maticsoft.DBUtility.DbHelperSQL stock, AndroidSevice.Model.Belrator_Attdance model)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("if exists(select * from Belrator_Attendance");
            strSql.Append(" where EmployeeID='" + SafeSql(model.EmployeeID) + "'  and Convert(varchar(10),time,120)='" + Convert.ToDateTime(model.Time).ToString("yyyy-MM-dd") + "')");

            return stock.GetCounts(strSql.ToString());
        }

        /// <summary>
        /// 新的表格数据列表
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="month">月份</param>
        /// <param name="employeeid">员工ID</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="pIndex">当前页</param>
        /// <param name="recordCount">总记录数</param>
        /// <returns></returns>
        public DataTable GetNewAttendanceData(Maticsoft.DBUtility.DbHelperSQL stock,string month, string employeeid, int pageSize, int pIndex, ref int recordCount,string order)
        {
            #region
            // Builds a month sheet. It pivots the month's attendance rows per employee, turns each
            // day cell into a mark, tallies counts and inserts one Belrator_month row per
            // employee. It then returns one page of Belrator_employee; the pivot itself is not
            // returned.
            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            string strDate = "";
            string strENode = "EBTime";
            string strBeginNode = "SBTime";
            string strDayValues = "";
            string strSql0 = "";
            string query = "";
            // employeeid narrows the source query and therefore the Belrator_month rows written;
            // an empty value keeps every employee.
            if (!string.IsNullOrEmpty(employeeid))
                query = " and EmployeeID='" + SafeSql(employeeid) + "' ";
            if (!string.IsNullOrEmpty(month))
                strSql0 = strSql0 + " and convert(varchar(7),Time,120)='" + SafeSql(month) + "' ";
            // month must be non-null text of the form yyyy-MM. A null fails at month.ToString()
            // with NullReferenceException, and an empty or dashless value fails at tabs[1] or
            // Int32.Parse, even though the filter above tolerates it.
            string tab = month.ToString();
            //精确获取当前年份月份的总天数
            string[] tabs = tab.Split(new char[] { '-' });
            int year = Int32.Parse(tabs[0]);
            int months = Int32.Parse(tabs[1]);
            // GetDaysInMonth uses the calendar of the thread's UI culture; for the Gregorian
            // calendar this is 28 to 31. For a 28-day month none of the branches below runs, so
            // strDate stays empty and only 28 day columns are written.
            int daysInMonth = System.Threading.Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(year, months);
            //判断月份天数情况
            if (daysInMonth == 30)
            {
                // Only strDate differs between the branches: it names the extra Belrator_month
                // columns ll, mm and nn for days 29, 30 and 31, matching strDayValues later. The
                // two node names are SBTime and EBTime in every case.
                strBeginNode = "SBTime";
                strENode = "EBTime";
                strDate = "ll,mm";
            }
            else if (daysInMonth == 29)
            {
                strBeginNode = "SBTime";
                strENode = "EBTime";
                strDate = "ll";
            }
            else if (daysInMonth == 31)
            {
                strBeginNode = "SBTime";
                strENode = "EBTime";
                strDate = "ll,mm,nn";
            }

            //获取日期数据
            System.Text.StringBuilder strSqlDay = new System.Text.StringBuilder();
            // The aliases drive the pivot: i1 (SBTime) supplies the new column names, q (SBSWK)
            // the cell values, and every other column is kept per employee. The loop below reads
            // columns "01" onward, so each day of the month must appear as two-digit SBTime text
            // in some source row, or the lookup throws ArgumentException.
            strSqlDay.Append("SELECT EmployeeID,EmployeeName,DepartmentName as d," + strBeginNode + " as i1,Sbdate as q11," + strENode + " as q1,Ebdate as q2,Abremark as w, SBSWK as q,EBSWK as w1");
            strSqlDay.Append(@" FROM  vBelrator_Attendance WHERE Status = 0 AND WType=1 ");
            // Sorting by DepartmentName, then EmployeeID, keeps each employee's rows next to each
            // other. GetCrossTable needs this, because it starts a new output row whenever
            // EmployeeID changes.
            strSqlDay.AppendFormat("{0}{1} order by DepartmentName desc,EmployeeID desc", strSql0, query);
            dt = stock.Query(strSqlDay.ToString()).Tables[0];
            //进行行转列            
            dt1 = GetCrossTable(dt, "EmployeeID", "i1", "q");
            System.Text.StringBuilder strSqlCheck = new System.Text.StringBuilder();
            string StrNoDays = "select id from Belrator_Weeks";
            // When sqltoname returns "1" for the id query on Belrator_Weeks, every Belrator_month
            // row gets t set to aa. Both branches of the CASE yield [aa], so obligate2 does not
            // change the outcome.
            if (stock.sqltoname(StrNoDays, 0) == "1")
            {
                strSqlCheck = new System.Text.StringBuilder();
                strSqlCheck.Append("update Belrator_month set t=(CASE WHEN ([obligate2] IS NULL OR [obligate2] = '') THEN [aa] ELSE [aa] END) FROM [Belrator_month]");
                stock.ExecuteSql(strSqlCheck.ToString());
            }
            strSqlCheck = new System.Text.StringBuilder();
            strSqlCheck.Append("");
            // Concatenates one update per day number into a single batch run by one ExecuteSql
            // call. Each clears obligate3 on Status '0' attendance rows from a fixed cutoff onward
            // whose day number is k. Across k = 1..daysInMonth this covers those day numbers in
            // every month, not only the requested one.
            for (int k = 1; k <= daysInMonth; k++)
            {
                strSqlCheck.Append("update Belrator_Attendance set obligate3=null where Status='0' and  time>='2018-09-01' and day(time)=" + k + ";");
            }
            stock.ExecuteSql(strSqlCheck.ToString());
            //周期数据(因为月份间有跨越的情况，如果后期发现不对可以进行调整)
            for (int po = 0; po < dt1.Rows.Count; po++)
            {
                // Each pass handles one pivoted employee row. The six counters restart at zero per
                // employee and end up in the obligate to obligate5 columns of the inserted row.
                double count1 = 0;
                double count2 = 0;
                int count3 = 0;//迟到次数
                int count4 = 0;//严重迟到次数
                int count5 = 0;//旷工次数
                double count6 = 0;//请假天数
                int day = 1;//循环周期数据
                while (day <= daysInMonth)
                {
                    // strcount pads the day to two digits, "07" for 7. It is both the pivot column
                    // name and the text searched for in ifdatecount's result.
                    string strcount = "";
                    if (day < 10)
                        strcount = "0" + day;
                    else
                        strcount = day.ToString();
                    // ifdatecount is queried once per day, with month + "-" + strcount as
                    // yyyy-MM-dd text. When its result contains the day's two digits, the cell is
                    // left exactly as the pivot made it, either "0" or the raw status text, and
                    // nothing is counted.
                    string ed =ifdatecount(stock, month+"-"+strcount);
                    if (!ed.Contains(strcount))
                    {
                        // Days after today are blanked whatever the data holds. The comparison
                        // uses the local date at midnight, so the current day itself is still
                        // marked.
                        if (new DateTime(year, months, day) > DateTime.Today)
                        {
                            dt1.Rows[po][strcount] = "";//未到天数
                        }
                        else if (dt1.Rows[po][strcount].ToString().Trim() == "0")
                        {
                            // "0" is the DefaultValue GetCrossTable gives cells with no source
                            // row, so a past day without any record is marked √ and adds a whole
                            // day to count6.
                            dt1.Rows[po][strcount] = "√";
                            count6++;
                        }
                        else if (dt1.Rows[po][strcount].ToString().Trim().Contains(";"))
                        {
                            //以下标记为每个节点按符号切割，由一个分钟数值数组和状态数组组成，例：0,2,1;
                            string[] stext1 = dt1.Rows[po][strcount].ToString().Trim().Split(';');
                            // The cell is split at ';' into a start part and an end part, and only
                            // the first comma field of each is used. For "0,2,1;0,0,0", strStatus
                            // and strStatus2 are both "0", giving √ and count1 + 1. A cell ending
                            // in ';' leaves an empty end status that matches no branch, and text
                            // without ';' other than "0" stays as is.
                            string[] stext2 = stext1[0].Split(',');//取时间数据和状态位
                            string strStatus = stext2[0];//上班状态值
                            string[] stext3 = stext1[1].Split(',');//取时间数据和状态位
                            string strStatus2 = stext3[0];//下班状态值
                            //检查上班考勤情况
                            if (strStatus == "0")
                            {
                                // With start status 0, end 0 adds to count1, end 1 to count2, end
                                // 2 adds half a day to count6 and end 3 a whole day; each of these
                                // shows √.
                                if (strStatus2 == "0")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count1 = count1 + 1;
                                }
                                else if (strStatus2 == "1")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count2 = count2 + 1;
                                }
                                else if (strStatus2 == "2")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count6 = count6 + 0.5;
                                }
                                else if (strStatus2 == "3")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count6 = count6 + 1;
                                }
                            }
                            else if (strStatus == "1")
                            {
                                // With start status 1, end status 0 or 1 shows O and adds one to
                                // count3. End 2 or 3 shows √ and adds 0.5 or 1 to count6, as with
                                // start 0.
                                if (strStatus2 == "0")
                                {
                                    dt1.Rows[po][strcount] = "O";//迟到
                                    count3 = count3 + 1;
                                }
                                else if (strStatus2 == "1")
                                {
                                    dt1.Rows[po][strcount] = "O";//迟到
                                    count3 = count3 + 1;
                                }
                                else if (strStatus2 == "2")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count6 = count6 + 0.5;
                                }
                                else if (strStatus2 == "3")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count6 = count6 + 1;
                                }
                            }
                            else if (strStatus == "2")
                            {
                                // With start status 2, end 0 or 1 adds half a day to count6 and
                                // end 2 a whole day, while end 3 goes to count2; all show √. For
                                // example "2,..;2,.." gives count6 + 1.
                                if (strStatus2 == "0")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count6 = count6 + 0.5;
                                }
                                else if (strStatus2 == "1")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count6 = count6 + 0.5;
                                }
                                else if (strStatus2 == "2")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count6 = count6 + 1;
                                }
                                else if (strStatus2 == "3")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count2 = count2 + 1;
                                }
                            }
                            else if (strStatus == "3")
                            {
                                // Start status 3 shows √ and adds to count2 whatever the end
                                // status. Any other start value, and end values outside 0 to 3
                                // under starts 0 to 2, leave the raw cell text in place and count
                                // nothing.
                                dt1.Rows[po][strcount] = "√";
                                count2 = count2 + 1;
                            }
                        }
                    }
                    day++;
                }

                // Rows with a blank EmployeeID are not written. strDayValues holds the quoted
                // marks for days 29 and up, matching strDate's columns. It is declared outside the
                // loop but rebuilt for each row whenever the month has more than 28 days.
                if (dt1.Rows[po]["EmployeeID"].ToString().Trim() != "")
                {
                    if (daysInMonth == 30)
                        strDayValues = "'" + dt1.Rows[po]["29"].ToString().Trim() + "','" + dt1.Rows[po]["30"].ToString().Trim() + "'";
                    else if (daysInMonth == 29)
                        strDayValues = "'" + dt1.Rows[po]["29"].ToString().Trim() + "'";
                    else if (daysInMonth == 31)
                        strDayValues = "'" + dt1.Rows[po]["29"].ToString().Trim() + "','" + dt1.Rows[po]["30"].ToString().Trim() + "','" + dt1.Rows[po]["31"].ToString().Trim() + "'";
                    strSqlCheck = new System.Text.StringBuilder();
                    // The column list is fixed: i through kk take days 1 to 28 in order, so day 1
                    // goes to i and day 28 to kk. Then come the optional strDate columns, then
                    // obligate to obligate5.
                    if (string.IsNullOrEmpty(strDate))
                        strSqlCheck.Append("insert into Belrator_month(EmployeeID,EmployeeName,i,j,k,l,m,n,o,p,q,r,s1,t,u,v,w,x,y,z,aa,bb,cc,dd,ee,ff,gg,hh,jj,kk,obligate,obligate1,obligate2,obligate3,obligate4,obligate5) values (");
                    else
                        strSqlCheck.Append("insert into Belrator_month(EmployeeID,EmployeeName,i,j,k,l,m,n,o,p,q,r,s1,t,u,v,w,x,y,z,aa,bb,cc,dd,ee,ff,gg,hh,jj,kk," + strDate + ",obligate,obligate1,obligate2,obligate3,obligate4,obligate5) values (");
                    strSqlCheck.Append("'" + SafeSql(dt1.Rows[po]["EmployeeID"].ToString().Trim()) + "','" + SafeSql(dt1.Rows[po]["EmployeeName"].ToString().Trim()) + "',");
                    // Days 1 to 28 are read by the padded names "01" to "28" produced by
                    // d.ToString("00").
                    for (int d = 1; d <= 28; d++)
                    {
                        strSqlCheck.Append("'" + dt1.Rows[po][d.ToString("00")].ToString().Trim() + "',");
                    }
                    if (!string.IsNullOrEmpty(strDayValues))
                    {
                        strSqlCheck.Append(strDayValues + ",");
                    }
                    // The counters go out as quoted text in the order count2, count3, count6,
                    // count4, count5, count1, pairing with obligate to obligate5. A half day
                    // prints with the current culture's decimal separator, since concatenating a
                    // double uses its culture-aware ToString.
                    strSqlCheck.Append("'" + count2.ToString() + "','" + count3 + "','" + count6 + "','" + count4 + "','" + count5 + "','" + count1 + "')");
                    stock.ExecuteSql(strSqlCheck.ToString());
                }
            }
            //分页数据
            string strSql2 = @"select recordCount=count(1) from Belrator_employee WHERE DepartmentName NOT LIKE '%*%'";
            // recordCount counts every Belrator_employee row whose DepartmentName has no '*', not
            // the pivot rows, and goes back to the caller through the ref parameter.
            DataTable dt3 = stock.Query(strSql2).Tables[0];
            recordCount = int.Parse(dt3.Rows[0][0].ToString());
            // Pages by skipping the first pageSize * (pIndex - 1) ids with not in and taking the
            // next pageSize by id. pageSize 20 and pIndex 3 skip 40 ids and return rows 41 to 60,
            // while pIndex 1 gives top 0 in the subquery, which excludes nothing.
            string strSql = "select top " + pageSize + " * from Belrator_employee WHERE DepartmentName NOT LIKE '%*%' and id not in (select top " + pageSize * (pIndex - 1) + " id from Belrator_employee WHERE DepartmentName NOT LIKE '%*%' order by id) order by id";
            DataTable dtPage = new DataTable();
            dtPage = stock.Query(strSql).Tables[0];
            //最后修正天数数据
            strSqlCheck = new System.Text.StringBuilder();
            // Repeats the t = aa update unconditionally after the inserts, so the rows just
            // written also get t replaced by aa.
            strSqlCheck.Append("update Belrator_month set t=(CASE WHEN ([obligate2] IS NULL OR [obligate2] = '') THEN [aa] ELSE [aa] END) FROM [Belrator_month]");
            stock.ExecuteSql(strSqlCheck.ToString());
            return dtPage;
            #endregion    
        }

        public DataTable GetExcelAttendanceData(Maticsoft.DBUtility.DbHelperSQL stock, string month, string employeeid)
        {
            #region
            // Runs the same month build as GetNewAttendanceData and writes the same Belrator_month
            // rows. It returns every qualifying Belrator_employee row instead of a page, and has
            // no record count.
            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            string strDate = "";
            string strENode = "EBTime";
            string strBeginNode = "SBTime";
            string strDayValues = "";
            string strSql0 = "";
            string query = "";
            if (!string.IsNullOrEmpty(employeeid))
                query = " and EmployeeID='" + SafeSql(employeeid) + "' ";
            if (!string.IsNullOrEmpty(month))
                strSql0 = strSql0 + " and convert(varchar(7),Time,120)='" + SafeSql(month) + "' ";
            // month must again be yyyy-MM text, and the day count again picks strDate for days 29
            // to 31.
            string tab = month.ToString();
            //精确获取当前年份月份的总天数
            string[] tabs = tab.Split(new char[] { '-' });
            int year = Int32.Parse(tabs[0]);
            int months = Int32.Parse(tabs[1]);
            int daysInMonth = System.Threading.Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(year, months);
            //判断月份天数情况
            if (daysInMonth == 30)
            {
                strBeginNode = "SBTime";
                strENode = "EBTime";
                strDate = "ll,mm";
            }
            else if (daysInMonth == 29)
            {
                strBeginNode = "SBTime";
                strENode = "EBTime";
                strDate = "ll";
            }
            else if (daysInMonth == 31)
            {
                strBeginNode = "SBTime";
                strENode = "EBTime";
                strDate = "ll,mm,nn";
            }

            //获取日期数据
            System.Text.StringBuilder strSqlDay = new System.Text.StringBuilder();
            strSqlDay.Append("SELECT EmployeeID,EmployeeName,DepartmentName as d," + strBeginNode + " as i1,Sbdate as q11," + strENode + " as q1,Ebdate as q2,Abremark as w, SBSWK as q,EBSWK as w1");
            strSqlDay.Append(@" FROM  vBelrator_Attendance WHERE Status = 0 AND WType=1 ");
            // Here the source is ordered by id desc, so an employee's rows sit together in the
            // pivot input only if their ids do. GetCrossTable emits a separate output row each
            // time EmployeeID changes between consecutive rows.
            strSqlDay.AppendFormat("{0}{1} order by  id desc", strSql0, query);
            dt = stock.Query(strSqlDay.ToString()).Tables[0];
            //进行行转列            
            dt1 = GetCrossTable(dt, "EmployeeID", "i1", "q");
            System.Text.StringBuilder strSqlCheck = new System.Text.StringBuilder();
            string StrNoDays = "select id from Belrator_Weeks";
            if (stock.sqltoname(StrNoDays, 0) == "1")
            {
                strSqlCheck = new System.Text.StringBuilder();
                strSqlCheck.Append("update Belrator_month set t=(CASE WHEN ([obligate2] IS NULL OR [obligate2] = '') THEN [aa] ELSE [aa] END) FROM [Belrator_month]");
                stock.ExecuteSql(strSqlCheck.ToString());
            }
            strSqlCheck = new System.Text.StringBuilder();
            strSqlCheck.Append("");
            // Sends the same per-day obligate3 reset batch as the paged method, all in one
            // ExecuteSql call.
            for (int k = 1; k <= daysInMonth; k++)
            {
                strSqlCheck.Append("update Belrator_Attendance set obligate3=null where Status='0' and  time>='2018-09-01' and day(time)=" + k + ";");
            }
            stock.ExecuteSql(strSqlCheck.ToString());
            //周期数据(因为月份间有跨越的情况，如果后期发现不对可以进行调整)
            for (int po = 0; po < dt1.Rows.Count; po++)
            {
                double count1 = 0;
                double count2 = 0;
                int count3 = 0;//迟到次数
                int count4 = 0;//严重迟到次数
                int count5 = 0;//旷工次数
                double count6 = 0;//请假天数
                int day = 1;//循环周期数据
                while (day <= daysInMonth)
                {
                    string strcount = "";
                    if (day < 10)
                        strcount = "0" + day;
                    else
                        strcount = day.ToString();
                    // One ifdatecount query runs per day per employee; a day whose two digits
                    // occur in the result is neither marked nor counted.
                    string ed = ifdatecount(stock, month + "-" + strcount);
                    if (!ed.Contains(strcount))
                    {
                        // Future days stay blank. Past days without a record keep the pivot
                        // default "0" and count as a whole day in count6.
                        if (new DateTime(year, months, day) > DateTime.Today)
                        {
                            dt1.Rows[po][strcount] = "";//未到天数
                        }
                        else if (dt1.Rows[po][strcount].ToString().Trim() == "0")
                        {
                            dt1.Rows[po][strcount] = "√";
                            count6++;
                        }
                        else if (dt1.Rows[po][strcount].ToString().Trim().Contains(";"))
                        {
                            //以下标记为每个节点按符号切割，由一个分钟数值数组和状态数组组成，例：0,2,1;
                            string[] stext1 = dt1.Rows[po][strcount].ToString().Trim().Split(';');
                            // Status codes are read the same way as in GetNewAttendanceData: the
                            // first comma field before and after ';'.
                            string[] stext2 = stext1[0].Split(',');//取时间数据和状态位
                            string strStatus = stext2[0];//上班状态值
                            string[] stext3 = stext1[1].Split(',');//取时间数据和状态位
                            string strStatus2 = stext3[0];//下班状态值
                            //检查上班考勤情况
                            if (strStatus == "0")
                            {
                                if (strStatus2 == "0")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count1 = count1 + 1;
                                }
                                else if (strStatus2 == "1")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count2 = count2 + 1;
                                }
                                else if (strStatus2 == "2")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count6 = count6 + 0.5;
                                }
                                else if (strStatus2 == "3")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count6 = count6 + 1;
                                }
                            }
                            else if (strStatus == "1")
                            {
                                if (strStatus2 == "0")
                                {
                                    dt1.Rows[po][strcount] = "O";//迟到
                                    count3 = count3 + 1;
                                }
                                else if (strStatus2 == "1")
                                {
                                    dt1.Rows[po][strcount] = "O";//迟到
                                    count3 = count3 + 1;
                                }
                                else if (strStatus2 == "2")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count6 = count6 + 0.5;
                                }
                                else if (strStatus2 == "3")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count6 = count6 + 1;
                                }
                            }
                            else if (strStatus == "2")
                            {
                                if (strStatus2 == "0")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count6 = count6 + 0.5;
                                }
                                else if (strStatus2 == "1")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count6 = count6 + 0.5;
                                }
                                else if (strStatus2 == "2")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count6 = count6 + 1;
                                }
                                else if (strStatus2 == "3")
                                {
                                    dt1.Rows[po][strcount] = "√";
                                    count2 = count2 + 1;
                                }
                            }
                            else if (strStatus == "3")
                            {
                                dt1.Rows[po][strcount] = "√";
                                count2 = count2 + 1;
                            }
                        }
                    }
                    day++;
                }

                // Only rows with a non-empty EmployeeID are inserted, each through a separate
                // ExecuteSql call.
                if (dt1.Rows[po]["EmployeeID"].ToString().Trim() != "")
                {
                    if (daysInMonth == 30)
                        strDayValues = "'" + dt1.Rows[po]["29"].ToString().Trim() + "','" + dt1.Rows[po]["30"].ToString().Trim() + "'";
                    else if (daysInMonth == 29)
                        strDayValues = "'" + dt1.Rows[po]["29"].ToString().Trim() + "'";
                    else if (daysInMonth == 31)
                        strDayValues = "'" + dt1.Rows[po]["29"].ToString().Trim() + "','" + dt1.Rows[po]["30"].ToString().Trim() + "','" + dt1.Rows[po]["31"].ToString().Trim() + "'";
                    strSqlCheck = new System.Text.StringBuilder();
                    if (string.IsNullOrEmpty(strDate))
                        strSqlCheck.Append("insert into Belrator_month(EmployeeID,EmployeeName,i,j,k,l,m,n,o,p,q,r,s1,t,u,v,w,x,y,z,aa,bb,cc,dd,ee,ff,gg,hh,jj,kk,obligate,obligate1,obligate2,obligate3,obligate4,obligate5) values (");
                    else
                        strSqlCheck.Append("insert into Belrator_month(EmployeeID,EmployeeName,i,j,k,l,m,n,o,p,q,r,s1,t,u,v,w,x,y,z,aa,bb,cc,dd,ee,ff,gg,hh,jj,kk," + strDate + ",obligate,obligate1,obligate2,obligate3,obligate4,obligate5) values (");
                    strSqlCheck.Append("'" + SafeSql(dt1.Rows[po]["EmployeeID"].ToString().Trim()) + "','" + SafeSql(dt1.Rows[po]["EmployeeName"].ToString().Trim()) + "',");
                    for (int d = 1; d <= 28; d++)
                    {
                        strSqlCheck.Append("'" + dt1.Rows[po][d.ToString("00")].ToString().Trim() + "',");
                    }
                    if (!string.IsNullOrEmpty(strDayValues))
                    {
                        strSqlCheck.Append(strDayValues + ",");
                    }
                    // Uses the same counter-to-column order as the paged method: count2 into
                    // obligate through count1 into obligate5.
                    strSqlCheck.Append("'" + count2.ToString() + "','" + count3 + "','" + count6 + "','" + count4 + "','" + count5 + "','" + count1 + "')");
                    stock.ExecuteSql(strSqlCheck.ToString());
                }
            }
            // Returns all employees whose DepartmentName lacks '*', without paging, after the
            // Belrator_month rows are written.
            string strSql = @"select * from Belrator_employee WHERE DepartmentName NOT LIKE '%*%'";           
            DataTable dtPage = new DataTable();
            dtPage = stock.Query(strSql).Tables[0];
            //最后修正天数数据
            strSqlCheck = new System.Text.StringBuilder();
            // Runs the final t = aa pass over every Belrator_month row, as in the paged method.
            strSqlCheck.Append("update Belrator_month set t=(CASE WHEN ([obligate2] IS NULL OR [obligate2] = '') THEN [aa] ELSE [aa] END) FROM [Belrator_month]");
            stock.ExecuteSql(strSqlCheck.ToString());

            #endregion
            return dtPage;
        }


        public DataTable GetNewAttendanceDataByLoginid(Maticsoft.DBUtility.DbHelperSQL stock, string loginid, string begindate,string enddate)
        {
            // loginid filters by Loginid in both halves and additionally by employeeid in the
            // second; an empty loginid leaves both unfiltered.
            string strGuad = "";
            string strB = "";
            string strLoginid = "";
            if (!string.IsNullOrEmpty(loginid))
            {
                strB = " and Loginid='" + SafeSql(loginid) + "' ";
                strLoginid = " and employeeid='" + SafeSql(loginid) + "' ";
            }
            // The range compares yyyy-mm-dd text, which sorts like the dates themselves, and
            // includes both ends. It applies only when begindate is set, and then an empty enddate
            // makes the upper bound '', which no date text satisfies.
            if (!string.IsNullOrEmpty(begindate))
            {
                strGuad = " and convert(varchar(10),Time,120)>='" + SafeSql(begindate) + "' and convert(varchar(10),Time,120)<='" + SafeSql(enddate) + "' ";
            }
            // UNION ALL of two select * queries needs vBelrator_Setback and Belrator_SignOut to
            // have the same number of columns, in compatible types and the same order. Duplicates
            // are kept, only the second half is limited to Status 0, and result column names come
            // from the view.
            string strSql = @"select * from vBelrator_Setback where 1=1 " + strB + strGuad + " UNION ALL select * from Belrator_SignOut where Status=0 " + strB + strGuad + strLoginid;
            DataTable returnStr = stock.Query(strSql).Tables[0];
            return returnStr;
        }

        /// <summary>
        /// 行转列数据
        /// </summary>
        /// <param name="Dt">查询的数据源</param>
        /// <param name="OnlyColumn">唯一性字段，比如表有学号，姓名，成绩等字段，其中包含同一学号拥有不同成绩，则以:学号为唯一性字段.</param>
        /// <param name="CvrtColumn">转化成列字段，如成绩字段，该字段列存储的数据将会转化成列展示.</param>
        /// <param name="ValueColumn">所显示的值字段，例，考试成绩.</param>
        /// <returns></returns>
        public static DataTable GetCrossTable(DataTable Dt, string OnlyColumn, string CvrtColumn, string ValueColumn)
        {
            // Returns the input untouched when it is null, has no rows or has fewer than three
            // columns, so callers then get no pivot columns.
            if (Dt == null || Dt.Columns.Count < 3 || Dt.Rows.Count == 0)
                return Dt;
            // OmlColumn keeps every column except CvrtColumn and ValueColumn, in source order.
            // OnlyColumn must be among them, or the dr[OnlyColumn] lookup below throws.
            System.Collections.ArrayList OmlColumn = new System.Collections.ArrayList();
            for (int i = 0; i <= Dt.Columns.Count - 1; i++)
            {
                if (Dt.Columns[i].ColumnName.ToString() != CvrtColumn & Dt.Columns[i].ColumnName.ToString() != ValueColumn)
                    OmlColumn.Add(Dt.Columns[i].ColumnName.ToString());
            }
            DataTable RetustDt = new DataTable();
            for (int i = 0; i <= OmlColumn.Count - 1; i++)
            {
                RetustDt.Columns.Add(OmlColumn[i].ToString());
            }
            DataView dtView = Dt.DefaultView;
            // ToTable with distinct true yields each CvrtColumn value once, in order of first
            // appearance. Each becomes a new column whose DefaultValue "0" fills any cell that no
            // source row sets.
            DataTable dtColumn = dtView.ToTable("dvTable", true, CvrtColumn);
            for (int i = 0; i <= dtColumn.Rows.Count - 1; i++)
            {
                string RowCode = null;
                // DateTime values are named by their current-culture ToString(), which matches the
                // Row[CvrtColumn].ToString().Trim() lookup used when filling cells.
                if (dtColumn.Rows[i][0] is DateTime)
                    RowCode = Convert.ToDateTime(dtColumn.Rows[i][0]).ToString().Trim();
                else
                    RowCode = dtColumn.Rows[i][0].ToString().Trim();
                RetustDt.Columns.Add(RowCode);
                RetustDt.Columns[RetustDt.Columns.Count - 1].DefaultValue = "0";
            }
            // The first output row takes its kept columns from the first input row.
            DataRow dr = RetustDt.NewRow();
            for (int i = 0; i <= OmlColumn.Count - 1; i++)
            {
                dr[OmlColumn[i].ToString()] = Dt.Rows[0][OmlColumn[i].ToString()];
            }
            string RowColumn = dr[OnlyColumn].ToString();
            // Walks the input once in its existing order. While OnlyColumn equals the current key,
            // ignoring case, values go into the current row, and a later value for the same column
            // overwrites an earlier one. On a new key the current row is added and a fresh one
            // starts from that input row, so (E1,01,a), (E1,02,b), (E2,01,c) give E1 with 01=a,
            // 02=b and E2 with 01=c, 02="0".
            foreach (DataRow Row in Dt.Rows)
            {
                string MyRow = Row[CvrtColumn].ToString().Trim();
                string MyValue = Row[ValueColumn].ToString();
                if (Row[OnlyColumn].ToString().Equals(RowColumn, StringComparison.CurrentCultureIgnoreCase))
                {
                    dr[MyRow] = MyValue.ToString();
                }
                else
                {
                    RetustDt.Rows.Add(dr);
                    dr = RetustDt.NewRow();
                    for (int i = 0; i <= OmlColumn.Count - 1; i++)
                    {
                        dr[OmlColumn[i].ToString()] = Row[OmlColumn[i].ToString()];
                    }
                    RowColumn = dr[OnlyColumn].ToString();
                    dr[MyRow] = MyValue.ToString();
                }
            }
            // Adds the last open row after the loop, because the loop only adds a row when the key
            // changes.
            RetustDt.Rows.Add(dr);
            return RetustDt;
        }

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        private static string SafeSql(object value)
        {
            // Doubles each single quote so the value can sit inside a quoted T-SQL literal: ab'c
            // becomes ab''c. Null stays null, and string concatenation turns it into nothing, so a
            // null field ends up as ''.
            return value == null ? null : value.ToString().Replace("'", "''");
        }
        #endregion  BasicMethod
    }
}
