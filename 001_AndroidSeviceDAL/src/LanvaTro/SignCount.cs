/*
 * Builds T-SQL text for sign-in records and runs it through the DbHelperSQL instance that every
 * method takes as its first argument. It mostly targets the QianCount table, with single reads of
 * Employee, Custom and Ptype. The class holds no state of its own. Belrator_SignCount models are
 * mapped to and from QianCount rows, with Comment stored in IP and obligate stored in GPS. Single
 * caller values are embedded as quoted literals through SqlText, and comma-separated lists go
 * through SqlInList. The where, order and strWhere parameters are appended as SQL text, so callers
 * pass complete fragments.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Globalization;
using AndroidSevice.Model;
using Maticsoft.DBUtility;
namespace LanvaTro
{
    /// <summary>
    /// 数据访问类:SignCount
    /// </summary>
    public class SignCount
    {
        /// <summary>
        /// 最大id
        /// </summary>
        /// <returns></returns>
        public int GetMaxId(DbHelperSQL stock)
        {
            // Passes the helper itself, the column name "Nub" and the bracketed table name to
            // GetMaxID, and returns its result unchanged.
            return stock.GetMaxID(stock, "Nub","[QianCount]");
        }

        public DataTable GetEmpSelect(DbHelperSQL stock)
        {
            DataTable dt = new DataTable();
            // DISTINCT returns one row per department value, with a NULL department collapsed into
            // one row.
            string strSql = "SELECT distinct [Department] FROM [Employee]";
           return stock.sql_table(strSql, dt);
        }

        /// <summary>
        /// Returns sign-in rows whose Time lies in the given range, each row carrying two H5
        /// counts, sorted so employees with the most H5 sign-ins come first.
        /// </summary>
        public DataTable GetQIanCount(DbHelperSQL stock,string starttime, string endtime, string employeeid)
        { DataTable dt = new DataTable();
        StringBuilder strSql=new StringBuilder();
        strSql.Append("select y.* from (");
       // The inner query x evaluates dbo.F_AwayPlugCount once per row for that row's EmployeeID
       // and exposes the result as H5Count.
       strSql.Append("SELECT x.[Nub],x.[EmployeeID],x.[EmployeeName],x.[DepartmentID],x.[DepartmentName],x.[Time],x.[IP],x.[GPS],x.[Obligate1],x.[Obligate2],x.[Obligate3],x.[Obligate4],x.[Obligate5],x.[Obligate6],x.[H5Count],z.H5CountHeji FROM ( SELECT [Nub],[EmployeeID],[EmployeeName],[DepartmentID],[DepartmentName],[Time],[IP],[GPS],[Obligate1],[Obligate2],[Obligate3],[Obligate4],[Obligate5],[Obligate6],dbo.F_AwayPlugCount(EmployeeID) AS H5Count ");
       strSql.Append("FROM [QianCount]  ");
        // BETWEEN includes both bounds. Both values pass through SqlText, so a single quote inside
        // either one is doubled and stays part of the literal.
        string[] p ={"where Time BETWEEN '",SqlText(starttime),"' AND '",SqlText(endtime),"'"};
				strSql.Append(string.Concat(p));
				// An empty employeeid string means no employee filter, while null would throw on
				// Length. Example: "12, 'A01'" becomes IN (12,'A01').
				if (employeeid.Length>0) strSql.Append(" AND EmployeeID in ("+SqlInList(employeeid)+")");
       // Subquery z counts, per employee, the rows whose Obligate2 contains the text 'H5签到' across
       // the whole table, ignoring the time range and the employee filter. The LEFT JOIN keeps
       // employees without such rows, and their H5CountHeji is NULL.
       strSql.Append(" ) x left JOIN ( SELECT employeeID,count(EmployeeID) as H5CountHeji FROM dbo.QianCount Where Obligate2 like '%H5签到%'");
      strSql.Append("  group by employeeID) z  on x.EmployeeID=z.EmployeeID ");
        // Grouping on every selected column collapses rows that are identical in all columns. In
        // SQL Server, NULL sorts lowest, so the descending order puts employees with a NULL
        // H5CountHeji last.
        strSql.Append(") y group by y.[Nub],y.[EmployeeID],y.[EmployeeName],y.[DepartmentID],y.[DepartmentName],y.[Time],y.[IP],y.[GPS],y.[Obligate1],y.[Obligate2],y.[Obligate3],y.[Obligate4],y.[Obligate5],y.[Obligate6],y.[H5Count] ,y.H5CountHeji order by y.H5CountHeji desc");
			  return stock.sql_table(strSql.ToString(),dt);
        }
        #region  ExtensionMethod
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetExcelQIanCount(DbHelperSQL stock,string where, string order)
        {

            // The where text is appended right after the table name, so it must start with its own
            // WHERE keyword or be empty.
            string strSql = "SELECT *  FROM [QianCount] " + where + " ";
            // Only the first table of the returned DataSet is handed back.
            return stock.Query(strSql).Tables[0];
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetQIanCount(DbHelperSQL stock,string where, int pageSize, int pIndex, ref int recordCount, string order)
        {
            StringBuilder strb = new StringBuilder();
            string Fieldkey = null;
            // When the helper answers with the string "false", QianCount gets an identity column
            // Nub numbered from 1, because the paging below relies on Nub as its key.
            Fieldkey = stock.sqltoname("key", 0);
            if (Fieldkey == "false")
            {
                strb = new StringBuilder();
                strb.Append("alter table [QianCount] add [Nub] int identity (1,1) ");
                stock.ExecuteSql(strb.ToString());
            }
           

            strb = new StringBuilder();
            strb.Append("select [Nub],[EmployeeID],[EmployeeName],[DepartmentID],[DepartmentName],[Time],[IP],[GPS],[Obligate1],[Obligate2],[Obligate3],[Obligate4],[Obligate5],[Obligate6] ");
            strb.Append("from [QianCount] ");
            strb.Append("WHERE (Nub NOT IN ( ");
            strb.Append("SELECT top 1 Nub ");
            strb.Append("FROM [QianCount] ");
            strb.Append("order by [Nub] ");
            strb.Append("))");
       
            stock.ExecuteSql(strb.ToString());
            string sql = "SELECT [Nub],[EmployeeID],[EmployeeName],[DepartmentID],[DepartmentName],[Time],[IP],[GPS],[Obligate1],[Obligate2],[Obligate3],[Obligate4],[Obligate5],[Obligate6]  FROM [QianCount] " + where + " ";
            // Counts the rows matching where. SQL Server requires an alias on the derived table,
            // hence "counted".
            string sql1 = "SELECT count(*) as recordCount FROM (" + sql + ") counted";
            DataTable dat = stock.Query(sql1).Tables[0];
            // The total reaches the caller through the ref parameter and is read from the first
            // cell of the count result.
            recordCount = int.Parse(dat.Rows[0][0].ToString());
            // Skips the pageSize*(pIndex-1) lowest Nub values among the filtered rows and takes up
            // to pageSize of the rest. Example: with pageSize 10 and pIndex 3, the 20 lowest Nubs
            // are excluded. With pIndex 1 the subquery is TOP 0, so nothing is skipped. pIndex
            // must be at least 1, because a lower value yields a negative TOP, which SQL Server
            // rejects.
            sql1 = "SELECT top " + pageSize + " [Nub],[EmployeeID],[EmployeeName],[DepartmentID],[DepartmentName],[Time],[IP],[GPS],[Obligate1],[Obligate2],[Obligate3],[Obligate4],[Obligate5],[Obligate6]  FROM (" + sql + ") filtered WHERE (Nub NOT IN ( SELECT top " + (pageSize * (pIndex - 1)) + " Nub FROM (" + sql + ") skipped  order by [Nub] ))";
            return stock.Query(sql1.ToString()).Tables[0];
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetendQIanCount(DbHelperSQL stock,string starttime, string endtime, string employeeid)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT x.[Nub],x.[EmployeeID],x.[EmployeeName],x.[DepartmentID],x.[DepartmentName],x.[Time],x.[IP],x.[GPS],x.[Obligate1],x.[Obligate2],x.[Obligate3],x.[Obligate4],x.[Obligate5],x.[Obligate6],x.[H5Count],z.H5CountHeji FROM ( SELECT [Nub],[EmployeeID],[EmployeeName],[DepartmentID],[DepartmentName],[Time],[IP],[GPS],[Obligate1],[Obligate2],[Obligate3],[Obligate4],[Obligate5],[Obligate6],dbo.F_AwayPlugCount(EmployeeID) AS H5Count ");
            strSql.Append("FROM [QianCount]  ");
            string[] p ={"where Time BETWEEN '",SqlText(starttime),"' AND '",SqlText(endtime),"'"};
            strSql.Append(string.Concat(p));
         
            if (employeeid.Length > 0) strSql.Append(" AND EmployeeID in (" + SqlInList(employeeid) + ")");
            strSql.Append(" ) x left JOIN ( SELECT employeeID,count(EmployeeID) as H5CountHeji FROM dbo.QianCount Where Obligate2 like '%H5签到%'");
            strSql.Append("  group by employeeID) z  on x.EmployeeID=z.EmployeeID");
            return stock.sql_table(strSql.ToString(), dt);
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetCustom(DbHelperSQL stock,string where)
        {
            DataTable dt = new DataTable();
            // The where text is appended with no space after [Custom], so a non-empty value must
            // begin with a space.
            string strSql = "SELECT * FROM [Custom]" + where;
           return stock.sql_table(strSql, dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetPtype(DbHelperSQL stock,string where)
        {
            DataTable dt = new DataTable();
            // Two spaces separate the table name from the where text, which must include its own
            // WHERE keyword.
            string strSql = "select * from Ptype  " + where;
            return stock.sql_table(strSql, dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetTable(DbHelperSQL stock, string starttime, string endtime, string employeeid)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select y.* from (");
            strSql.Append("SELECT x.[Nub],x.[EmployeeID],x.[EmployeeName],x.[DepartmentID],x.[DepartmentName],x.[Time],x.[IP],x.[GPS],x.[Obligate1],x.[Obligate2],x.[Obligate3],x.[Obligate4],x.[Obligate5],x.[Obligate6],x.[H5Count],z.H5CountHeji FROM ( SELECT [Nub],[EmployeeID],[EmployeeName],[DepartmentID],[DepartmentName],[Time],[IP],[GPS],[Obligate1],[Obligate2],[Obligate3],[Obligate4],[Obligate5],[Obligate6],dbo.F_AwayPlugCount(EmployeeID) AS H5Count ");
            strSql.Append("FROM [QianCount]  ");
            string[] p = { "where Time BETWEEN '", SqlText(starttime), "' AND '", SqlText(endtime), "'" };
            strSql.Append(string.Concat(p));

            if (employeeid.Length > 0) strSql.Append(" AND EmployeeID in (" + SqlInList(employeeid) + ")");
            strSql.Append(" ) x left JOIN ( SELECT employeeID,count(EmployeeID) as H5CountHeji FROM dbo.QianCount Where Obligate2 like '%H5签到%'");
            strSql.Append("  group by employeeID) z  on x.EmployeeID=z.EmployeeID ");
            strSql.Append(") y group by y.[Nub],y.[EmployeeID],y.[EmployeeName],y.[DepartmentID],y.[DepartmentName],y.[Time],y.[IP],y.[GPS],y.[Obligate1],y.[Obligate2],y.[Obligate3],y.[Obligate4],y.[Obligate5],y.[Obligate6],y.[H5Count] ,y.H5CountHeji order by y.H5CountHeji desc");
            return stock.sql_table(strSql.ToString(), dt);
        }
        #endregion  ExtensionMethod


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(DbHelperSQL stock,AndroidSevice.Model.Belrator_SignCount model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from [QianCount]");
            // Matches on EmployeeID and Time as quoted text literals, and returns whatever
            // GetCounts reports for that count.
            strSql.Append(" where [EmployeeID]='" + SqlText(model.EmployeeID) + "' and [Time]='" + SqlText(model.Time) + "'");
            return stock.GetCounts(strSql.ToString());
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(DbHelperSQL stock,AndroidSevice.Model.Belrator_SignCount model)
        {
            // The column list and the value list are built in lockstep, so the nth column always
            // pairs with the nth value.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [QianCount] (");
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            // Each property is included only when it is not null. An empty string is still written
            // as '', while null leaves the column to its database default.
            if (model.EmployeeID != null)
            {
                strSql1.Append("[EmployeeID],");
                strSql2.Append("'" + SqlText(model.EmployeeID) + "',");
            }
            if (model.EmployeeName != null)
            {
                strSql1.Append("[EmployeeName],");
                strSql2.Append("'" + SqlText(model.EmployeeName) + "',");
            }
            if (model.DepartmentID != null)
            {
                strSql1.Append("[DepartmentID],");
                strSql2.Append("'" + SqlText(model.DepartmentID) + "',");
            }
            if (model.DepartmentName != null)
            {
                strSql1.Append("[DepartmentName],");
                strSql2.Append("'" + SqlText(model.DepartmentName) + "',");
            }
            if (model.Time != null)
            {
                strSql1.Append("[Time],");
                strSql2.Append("'" + SqlText(model.Time) + "',");
            }
            // Comment is stored in the IP column, and obligate is stored in the GPS column below.
            if (model.Comment != null)
            {
                strSql1.Append("[IP],");
                strSql2.Append("'" + SqlText(model.Comment) + "',");
            }
            if (model.obligate != null)
            {
                strSql1.Append("[GPS],");
                strSql2.Append("'" + SqlText(model.obligate) + "',");
            }
            if (model.obligate1 != null)
            {
                strSql1.Append("[Obligate1],");
                strSql2.Append("'" + SqlText(model.obligate1) + "',");
            }
            if (model.obligate2 != null)
            {
                strSql1.Append("[Obligate2],");
                strSql2.Append("'" + SqlText(model.obligate2) + "',");
            }
            if (model.obligate3 != null)
            {
                strSql1.Append("[Obligate3],");
                strSql2.Append("'" + SqlText(model.obligate3) + "',");
            }
            if (model.obligate4 != null)
            {
                strSql1.Append("[Obligate4],");
                strSql2.Append("'" + SqlText(model.obligate4) + "',");
            }
            if (model.obligate5 != null)
            {
                strSql1.Append("[Obligate5],");
                strSql2.Append("'" + SqlText(model.obligate5) + "',");
            }
            if (model.obligate6 != null)
            {
                strSql1.Append("[Obligate6],");
                strSql2.Append("'" + SqlText(model.obligate6) + "',");
            }
            // Drops the trailing comma from each list. If every property is null, both builders
            // are empty and Remove(-1) throws ArgumentOutOfRangeException.
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            // The batch ends with SELECT @@IDENTITY, so GetSingle returns the identity value just
            // generated, which is the new Nub. A null result becomes 0.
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
        /// 获取自增ID所在的位置
        /// </summary>
        /// <returns></returns>
        public int GetMaxId(DbHelperSQL stock,string EmployeeID,string Time,string SomeID)
        {


            StringBuilder strSql=new StringBuilder();
            strSql.Append("select row_number from (SELECT [Nub],[EmployeeID],[EmployeeName],[DepartmentID],[DepartmentName],[Time],[IP],[GPS],[Obligate1],[Obligate2],[Obligate3],[Obligate4],[Obligate5],[Obligate6],row_number() over(order by [DepartmentID]) as row_number ");
            strSql.Append(" FROM [QianCount] ");
            strSql.Append(" where [DepartmentID]='"+SqlText(SomeID)+"') x where [EmployeeID]='"+SqlText(EmployeeID)+"' and [Time]='"+SqlText(Time)+"'");
            // A null result from IntGetCounts gives 0. Otherwise the value is parsed, so a
            // matching row numbered 4 returns 4.
            object obj = stock.IntGetCounts(strSql.ToString());
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return int.Parse(obj.ToString());
            }
        }


        /// <summary>
        /// 修改H5是否签到
        /// </summary>
        public bool Update(DbHelperSQL stock, string EmployeeID, string Time, string obligate)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update  [QianCount] set ");
            strSql.Append("[Obligate2]='" + SqlText(obligate) + "'");
            strSql.Append(" where [EmployeeID]='" + SqlText(EmployeeID) + "' and [Time]='" + SqlText(Time) + "'");
            if (stock.ExecuteSql(strSql.ToString()) <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(DbHelperSQL stock, AndroidSevice.Model.Belrator_SignCount model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [QianCount] set ");
            if (model.EmployeeID != null)
                strSql.Append("[EmployeeID]='" + SqlText(model.EmployeeID) + "',");
            else
                strSql.Append("[EmployeeID]= null ,");
            if (model.EmployeeName != null)
                strSql.Append("[EmployeeName]='" + SqlText(model.EmployeeName) + "',");
            else
                strSql.Append("[EmployeeName]= null ,");
            if (model.DepartmentID != null)
                strSql.Append("[DepartmentID]='" + SqlText(model.DepartmentID) + "',");
            else
                strSql.Append("[DepartmentID]= null ,");
            if (model.DepartmentName != null)
                strSql.Append("[DepartmentName]='" + SqlText(model.DepartmentName) + "',");
            else
                strSql.Append("[DepartmentName]= null ,");
            if (model.Time != null)
                strSql.Append("[Time]='" + SqlText(model.Time) + "',");
            else
                strSql.Append("[Time]= null ,");
            if (model.Comment != null)
                strSql.Append("[IP]='" + SqlText(model.Comment) + "',");
            else
                strSql.Append("[IP]= null ,");
            if (model.obligate != null)
                strSql.Append("[GPS]='" + SqlText(model.obligate) + "',");
            else
                strSql.Append("[GPS]= null ,");
            if (model.obligate1 != null)
                strSql.Append("[Obligate1]='" + SqlText(model.obligate1) + "',");
            else
                strSql.Append("[Obligate1]= null ,");
            if (model.obligate2 != null)
                strSql.Append("[Obligate2]='" + SqlText(model.obligate2) + "',");
            else
                strSql.Append("[Obligate2]= null ,");
            if (model.obligate3 != null)
                strSql.Append("[Obligate3]='" + SqlText(model.obligate3) + "',");
            else
                strSql.Append("[Obligate3]= null ,");
            if (model.obligate4 != null)
                strSql.Append("[Obligate4]='" + SqlText(model.obligate4) + "',");
            else
                strSql.Append("[Obligate4]= null ,");
            if (model.obligate5 != null)
                strSql.Append("[Obligate5]='" + SqlText(model.obligate5) + "',");
            else
                strSql.Append("[Obligate5]= null ,");
            if (model.obligate6 != null)
                strSql.Append("[Obligate6]='" + SqlText(model.obligate6) + "',");
            else
                strSql.Append("[Obligate6]= null ,");
            // Every branch above ends with a comma, so the last comma always exists and is removed
            // before the WHERE clause is added.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // Nub is an int, so it is concatenated without quotes or escaping. The method returns
            // true when the update touched any row.
            strSql.Append(" where [Nub]=" + model.Nub + "");
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(DbHelperSQL stock, int Nub)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [QianCount] ");
            // Deletes by identity key and returns true only if a row was removed.
            strSql.Append(" where [Nub]=" + Nub + "");
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(DbHelperSQL stock, string Nublist)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [QianCount] ");
            // The id list goes through SqlInList, so "3, 5,7" becomes IN (3,5,7). The method
            // returns false when nothing was deleted.
            strSql.Append("where [Nub] in (" + SqlInList(Nublist) + ")  ");
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public AndroidSevice.Model.Belrator_SignCount GetModel(DbHelperSQL stock,int Nub)
        {

            StringBuilder strSql = new StringBuilder();
            // TOP 1 on the key means at most one row is read.
            strSql.Append("select  top 1 [Nub],[EmployeeID],[EmployeeName],[DepartmentID],[DepartmentName],[Time],[IP],[GPS],[Obligate1],[Obligate2],[Obligate3],[Obligate4],[Obligate5],[Obligate6] ");
            strSql.Append("from [QianCount] ");
            strSql.Append(" where [Nub]=" + Nub + "");
            AndroidSevice.Model.Belrator_SignCount model = new AndroidSevice.Model.Belrator_SignCount();
            DataSet ds = stock.Query(strSql.ToString());
            // When no row has this Nub, the method returns null rather than an empty model.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A NULL column converts to "" through ToString, so NULL and empty values both
                // leave the model property at its default.
                if (ds.Tables[0].Rows[0]["Nub"] != null && ds.Tables[0].Rows[0]["Nub"].ToString() != "")
                {
                    model.Nub = int.Parse(ds.Tables[0].Rows[0]["Nub"].ToString());
                }
                if (ds.Tables[0].Rows[0]["EmployeeID"] != null && ds.Tables[0].Rows[0]["EmployeeID"].ToString() != "")
                {
                    model.EmployeeID = ds.Tables[0].Rows[0]["EmployeeID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["EmployeeName"] != null && ds.Tables[0].Rows[0]["EmployeeName"].ToString() != "")
                {
                    model.EmployeeName = ds.Tables[0].Rows[0]["EmployeeName"].ToString();
                }
                if (ds.Tables[0].Rows[0]["DepartmentID"] != null && ds.Tables[0].Rows[0]["DepartmentID"].ToString() != "")
                {
                    model.DepartmentID = ds.Tables[0].Rows[0]["DepartmentID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["DepartmentName"] != null && ds.Tables[0].Rows[0]["DepartmentName"].ToString() != "")
                {
                    model.DepartmentName = ds.Tables[0].Rows[0]["DepartmentName"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Time"] != null && ds.Tables[0].Rows[0]["Time"].ToString() != "")
                {
                    model.Time = ds.Tables[0].Rows[0]["Time"].ToString();
                }
                // The IP column fills Comment, and GPS fills obligate, mirroring the mapping in
                // Add and Update.
                if (ds.Tables[0].Rows[0]["IP"] != null && ds.Tables[0].Rows[0]["IP"].ToString() != "")
                {
                    model.Comment = ds.Tables[0].Rows[0]["IP"].ToString();
                }
                if (ds.Tables[0].Rows[0]["GPS"] != null && ds.Tables[0].Rows[0]["GPS"].ToString() != "")
                {
                    model.obligate = ds.Tables[0].Rows[0]["GPS"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Obligate1"] != null && ds.Tables[0].Rows[0]["Obligate1"].ToString() != "")
                {
                    model.obligate1 = ds.Tables[0].Rows[0]["Obligate1"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Obligate2"] != null && ds.Tables[0].Rows[0]["Obligate2"].ToString() != "")
                {
                    model.obligate2 = ds.Tables[0].Rows[0]["Obligate2"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Obligate3"] != null && ds.Tables[0].Rows[0]["Obligate3"].ToString() != "")
                {
                    model.obligate3 = ds.Tables[0].Rows[0]["Obligate3"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Obligate4"] != null && ds.Tables[0].Rows[0]["Obligate4"].ToString() != "")
                {
                    model.obligate4 = ds.Tables[0].Rows[0]["Obligate4"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Obligate5"] != null && ds.Tables[0].Rows[0]["Obligate5"].ToString() != "")
                {
                    model.obligate5 = ds.Tables[0].Rows[0]["Obligate5"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Obligate6"] != null && ds.Tables[0].Rows[0]["Obligate6"].ToString() != "")
                {
                    model.obligate6 = ds.Tables[0].Rows[0]["Obligate6"].ToString();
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
        public DataSet GetList(DbHelperSQL stock,string strWhere)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select [Nub],[EmployeeID],[EmployeeName],[DepartmentID],[DepartmentName],[Time],[IP],[GPS],[Obligate1],[Obligate2],[Obligate3],[Obligate4],[Obligate5],[Obligate6] ");
            strSql.Append(" FROM [QianCount] ");
            // A blank or whitespace-only strWhere returns the whole table. Here the WHERE keyword
            // is added by this method, so strWhere holds only the condition. A null strWhere
            // throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return stock.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得记录总数
        /// </summary>
        public int GetRecordCount(DbHelperSQL stock,string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM [QianCount] ");
            // Uses the same filter convention as GetList: the condition only, with WHERE added
            // here.
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            // A null scalar gives 0. Otherwise the count is converted to int.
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
        public DataSet GetListByPage(DbHelperSQL stock,string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby is prefixed with "T.", so it must start with a QianCount column name; for
            // example, "Time desc" becomes "order by T.Time desc". Blank falls back to newest Nub
            // first, and null throws on Trim.
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                strSql.Append("order by T." + orderby );
            }
            else
            {
                strSql.Append("order by T.Nub desc");
            }
            strSql.Append(")AS Row, T.*  from [QianCount] T ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return stock.Query(strSql.ToString());
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles every single quote so the value can sit inside '...' literals, for example
            // a'b becomes a''b. Null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的值列表转为SQL IN子句的字面量列表
        /// </summary>
        private static string SqlInList(string list)
        {
            // Example trace for "12, 'x''y', abc, -3": 12 stays bare. 'x''y' is unwrapped to x'y
            // and re-escaped as 'x''y'. abc becomes 'abc'. -3 becomes '-3' because
            // NumberStyles.None rejects signs.
            string[] items = list.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                // An item already wrapped in quotes is unwrapped and its doubled quotes are
                // undone, so the re-escaping below does not double them twice.
                bool quoted = item.Length >= 2 && item[0] == '\'' && item[item.Length - 1] == '\'';
                if (quoted)
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                long number;
                // Only unquoted runs of digits that fit in a long stay bare. A quoted number such
                // as '7' remains a string literal, and an empty list yields ''.
                if (!quoted && long.TryParse(item, NumberStyles.None, CultureInfo.InvariantCulture, out number))
                    items[i] = item;
                else
                    items[i] = "'" + SqlText(item) + "'";
            }
            // Items keep their input order and are joined with commas and no spaces.
            return string.Join(",", items);
        }
    }
}
