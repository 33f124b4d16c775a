/*
 * Builds SQL text for category and content lists in Base_ServerContent, runs it through the
 * DbHelperSQL the caller passes in, and returns the rows as a DataTable; one other method stamps
 * UTime in base_powers. Each list method first checks UserId. If it is "0", the query has no
 * employee lookup. Otherwise it reads a two-character code for that employee from Base_EmployeInfo
 * and picks a query by whether the code is "-1", "0" or anything else. Caller strings reach the
 * SQL only through SqlNumber or SqlText. The methods share no state.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;
using System.Data.SqlClient;
using AndroidSevice.DAL;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 权限管理
	/// </summary>
	public partial class Belrator_Powers
	{
		 /// <summary>
        /// 修改时间
        /// </summary>
        public bool UpdateTime(DbHelperSQL Stock, string tine)
        {
            StringBuilder strSql = new StringBuilder();
            // There is no WHERE clause, so every row of base_powers gets the same UTime. A tine
            // that is not a whole number becomes NULL, so "abc" sets UTime=NULL.
            strSql.Append("update base_powers set UTime=" + SqlNumber(tine) + "");
            // True when at least one row changed; an empty table gives false.
            return Stock.ExecuteSql(strSql.ToString()) > 0 ? true : false;
        }
		/// <summary>
        /// 合作单位商品分类树形表
        /// </summary>
        /// <param name="typeId">类别Id， 默认为0</param>
        /// <returns>所有商品类别</returns>
		 public DataTable GetAtypeList(DbHelperSQL stock, string typeId, string UserId, string aparidd)
        {
            string Name = "";
            string Url = "";
            string No = "";
            string Time = "";
            string strSql = "";
            string strWhere = "";
            DataTable dt = new DataTable(); dt.Clear();

            // Only the length of typeId matters here: "0" adds no filter, five or more characters
            // keep only rows whose No is at least five characters long, and any other length adds
            // nothing.
            if (typeId == "0") strWhere += "";
            else if (typeId.Length >= 5) strWhere += " and len(aaa.No)>=5";
            Time = " aaa.UTime";
            No = " aaa.No";
            // Name and Url are fixed literals put in quotes as constant columns, so every returned
            // row carries the same Name and Url.
            Name = "示例网";
            Url = "www.shop.example";
            // UserId is written raw here because it must equal the literal "0", giving "UTime> 0".
            if (UserId == "0")
            {
                strSql = "select " + No + " as Id,'" + Url + "' as Url," + Time + " as UTime,'" + Name + "' as Name,img As img from Base_ServerContent as aaa Where (aaa.typeId=2) and" + Time + ">" + UserId + " and aaa.No<>'9001'" + strWhere;
            }
            else
            {
                // Right(SmallClassId,2) takes the last two characters of the employee's class
                // code, and sqltoname returns column 0 of the result as the string compared below.
                string sql_ddd = "Select   Right(SmallClassId,2) as No from Base_EmployeInfo as aaa where aaa.Employe_id= " + SqlNumber(UserId) + "";
                string type = stock.sqltoname(sql_ddd, 0);
                if (type == "-1")
                {
                    // Both "-1" queries drop the UTime lower bound and sort newest first; typeId
                    // "0" is the only case that keeps row 9001.
                    if (typeId == "0")
                    {
                        strSql = "select " + No + " as Id,'" + Url + "' as Url," + Time + " as UTime,'" + Name + "' as Name,img As img from Base_ServerContent as aaa Where (aaa.typeId=2)" + strWhere + "  Order By aaa.UTime desc";
                    }
                    else
                    {
                        strSql = "select " + No + " as Id,'" + Url + "' as Url," + Time + " as UTime,'" + Name + "' as Name,img As img from Base_ServerContent as aaa Where (aaa.typeId=2) and aaa.No<>'9001'" + strWhere + "  Order By aaa.UTime desc";
                    }
                }
                else if (type == "0")
                {
                    strSql = "select " + No + " as Id,'" + Url + "' as Url," + Time + " as UTime,'" + Name + "' as Name,img As img from Base_ServerContent as aaa Where (aaa.typeId=2) and aaa.No<>'9001' and left(aaa.No,2)='01'" + strWhere + "  Order By aaa.UTime desc";
                }
                else
                {
                    // Any other code keeps the "01" prefix rule but uses UserId as a UTime lower
                    // bound and has no ORDER BY, so UserId "35" adds " UTime>35".
                    strSql = "select " + No + " as Id,'" + Url + "' as Url," + Time + " as UTime,'" + Name + "' as Name,img As img from Base_ServerContent as aaa Where (aaa.typeId=2) and left(aaa.No,2)='01' and" + Time + ">" + SqlNumber(UserId) + " and aaa.No<>'9001'" + strWhere;
                }
            }
            return stock.sql_table(strSql, dt);
        }
		/// <summary>
        /// 合作单位商品分类树形表
        /// </summary>
        /// <param name="ParId">父类别Id， 默认为"",为查出顶级节点</param>
        /// <returns>所有商品类别</returns>
        public DataTable GetBtypeList(DbHelperSQL stock, string ParId, string UserId)
        {
            string Name = "";
            string Width = "";
            string No = "";
            string Time = "";
            string strSql = "";
            string strWhere = "";
            DataTable dt = new DataTable(); dt.Clear();
            // A non-empty ParId matches the first five characters of No. An empty ParId keeps No
            // values whose first three characters are one repeated character, so "111" passes and
            // "112" does not.
            if (ParId != "") strWhere = " and left(No,5)='" + SqlText(ParId) + "'";
            if (ParId == "") strWhere = " and left(No,3)=left(No,1)+left(No,1)+left(No,1)";
            Time = " UTime";
            No = " No";
            Name = " Name";
            Width = ",Width";
            if (UserId == "0")
            {
                // UTime is returned twice, once as UTime and once as Sort; No is likewise returned
                // as Id, OldId and typeId.
                strSql = "select " + No + " as Id,No as OldId" + Width + ",No as typeId," + Time + " as UTime," + Time + " as Sort," + Name + " as Name,img As img from Base_ServerContent  where TypeId=1 and" + Time + ">" + UserId + " and No<>'0'" + strWhere;
            }
            else
            {
                string sql_ddd = "Select   Right(SmallClassId,2) as No from Base_EmployeInfo where Employe_id= " + SqlNumber(UserId) + "";
                string type = stock.sqltoname(sql_ddd, 0);
                if (type == "-1")
                {
                    // ParId "0" reads all TypeId 1 rows and ignores strWhere, even though strWhere
                    // holds " and left(No,5)='0'" for that value; other ParId values read TypeId 8
                    // rows filtered by strWhere.
                    if (ParId == "0")
                    {
                        strSql = "select " + No + " as Id,No as OldId" + Width + ",No as typeId," + Time + " as UTime," + Time + " as Sort," + Name + " as Name,img As img from Base_ServerContent  where TypeId=1  Order By UTime desc";
                    }
                    else
                    {
                        strSql = "select " + No + " as Id,No as OldId" + Width + ",No as typeId," + Time + " as UTime," + Time + " as Sort," + Name + " as Name,img As img from Base_ServerContent  where TypeId=8" + strWhere;
                    }
                }
                else if (type == "0")
                {
                    // Code "0" repeats the "-1" branch but also requires No to start with "01".
                    if (ParId == "0")
                    {
                        strSql = "select " + No + " as Id,No as OldId" + Width + ",No as typeId," + Time + " as UTime," + Time + " as Sort," + Name + " as Name,img As img from Base_ServerContent  where TypeId=1  and left(No,2)='01'  Order By UTime desc";
                    }
                    else
                    {
                        strSql = "select " + No + " as Id,No as OldId" + Width + ",No as typeId," + Time + " as UTime," + Time + " as Sort," + Name + " as Name,img As img from Base_ServerContent  where TypeId=8 and left(No,2)='01'" + strWhere;
                    }
                }
                else
                {
                    // Other codes read TypeId 8 rows newer than UserId, unordered, with strWhere
                    // applied.
                    strSql = "select " + No + " as Id,No as OldId" + Width + ",No as typeId," + Time + " as UTime," + Time + " as Sort," + Name + " as Name,img As img from Base_ServerContent  where TypeId=8 and" + Time + ">" + SqlNumber(UserId) + " and No<>'0'" + strWhere;
                }
            }
            return stock.sql_table(strSql, dt);
        }
		
		        /// <summary>
        /// 合作单位商品分类树形表
        /// </summary>
        /// <param name="ParId">父类别Id， 默认为"",为查出顶级节点</param>
        /// <returns>所有商品类别</returns>
        public DataTable GetStockList(DbHelperSQL stock, string ParId, string UserId)
        {
            string Name = "";
            string Width = "";
            string No = "";
            string Time = "";
            string strSql = "";
            string strWhere = "";
            DataTable dt = new DataTable(); dt.Clear();
            // The prefix filter matches GetBtypeList; only the TypeId values differ below.
            if (ParId != "") strWhere = " and left(No,5)='" + SqlText(ParId) + "'";
            if (ParId == "") strWhere = " and left(No,3)=left(No,1)+left(No,1)+left(No,1)";
            Time = " UTime";
            No = " No";
            Name = " Name";
            Width = ",Width";

            if (UserId == "0")
            {
                // Here TypeId 12 plays the role that TypeId 1 has in GetBtypeList, and TypeId 13
                // plays the role of TypeId 8.
                strSql = "select " + No + " as Id,No as OldId" + Width + ",No as typeId," + Time + " as UTime," + Time + " as Sort," + Name + " as Name,img As img from Base_ServerContent  where TypeId=12 and" + Time + ">" + UserId + " and No<>'0'" + strWhere;
            }
            else
            {
                string sql_ddd = "Select   Right(SmallClassId,2) as No from Base_EmployeInfo where Employe_id= " + SqlNumber(UserId) + "";
                string type = stock.sqltoname(sql_ddd, 0);
                if (type == "-1")
                {
                   if (ParId == "0")
                    {
                        // The sort is ascending, which is the reverse of GetBtypeList.
                        strSql = "select " + No + " as Id,No as OldId" + Width + ",No as typeId," + Time + " as UTime," + Time + " as Sort," + Name + " as Name,img As img from Base_ServerContent  where TypeId=12 Order By UTime";
                    }
                    else
                    {
                        strSql = "select " + No + " as Id,No as OldId" + Width + ",No as typeId," + Time + " as UTime," + Time + " as Sort," + Name + " as Name,img As img from Base_ServerContent  where TypeId=13" + strWhere;
                    }
                }
                else if (type == "0")
                {
                     if (ParId == "0")
                    {
                        strSql = "select " + No + " as Id,No as OldId" + Width + ",No as typeId," + Time + " as UTime," + Time + " as Sort," + Name + " as Name,img As img from Base_ServerContent  where TypeId=12 and left(No,2)='01'  Order By UTime";
                    }
                    else
                    {
                        strSql = "select " + No + " as Id,No as OldId" + Width + ",No as typeId," + Time + " as UTime," + Time + " as Sort," + Name + " as Name,img As img from Base_ServerContent  where TypeId=13 and left(No,2)='01'" + strWhere;
                    }
                }
                else
                {
                    // An unknown code with UserId "40" reads TypeId 13 rows whose UTime is above
                    // 40.
                    strSql = "select " + No + " as Id,No as OldId" + Width + ",No as typeId," + Time + " as UTime," + Time + " as Sort," + Name + " as Name,img As img from Base_ServerContent  where TypeId=13 and" + Time + ">" + SqlNumber(UserId) + " and No<>'0'" + strWhere;
                }
            }
            return stock.sql_table(strSql, dt);
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one quoted literal, so O'Neil
        /// becomes O''Neil; null is returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the input unchanged only if it parses as a long with an optional leading sign
        /// under the invariant culture. "12" and "-3" pass, while " 12", "1.5", "1 OR 1=1" and
        /// values outside the long range become NULL. A comparison such as UTime&gt;NULL matches no
        /// rows in SQL Server.
        /// </summary>
        private static string SqlNumber(string value)
        {
            long number;
            // The parsed number is discarded; the original string is spliced in, so "+7" stays
            // "+7".
            return long.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out number) ? value : "NULL";
        }
	}
}
