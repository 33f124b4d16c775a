/*
 * Reads, pages and deletes whsrrts rows through the DbHelperSQL passed to each call, and runs
 * insert SQL that the caller builds; the delete and insert methods return true when at least one
 * row changed.
 */
using System; 
using System.Data;
using System.Text;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL { 
    public class Belrator_UserRight { 

		/// <summary> 
        /// 得到离退仓权限集合 
		/// </summary> 
        public DataSet GetCYList(Maticsoft.DBUtility.DbHelperSQL stock, string strWhere) 
        {
            StringBuilder strSql = new StringBuilder();
            // strWhere is appended after the always-true 1=1, so callers pass a fragment that
            // begins with AND, or an empty string to get every row.
            strSql.Append("SELECT [rightid],[rightname] FROM [dbo].[whsrrts]  where 1=1 " + strWhere + "");
            return stock.Query(strSql.ToString());
        }
        /// <summary> 
        /// 得到权限数据表 
        /// </summary> 
        public DataTable GetData(Maticsoft.DBUtility.DbHelperSQL stock, string loginid, int pageSize, int pIndex, ref int recordCount, string order)
        {
            string strSql = "Select count(*) from [dbo].[whsrrts] where loginid = '" + SqlText(loginid) + "'";
            DataTable tempdt = stock.Query(strSql).Tables[0];
            recordCount = int.Parse(tempdt.Rows[0][0].ToString());
            // Paging excludes the lowest pageSize*(pIndex-1) rightids, so pIndex is 1-based: with
            // pageSize 10 and pIndex 3, the 20 lowest are skipped and rows 21 to 30 come back.
            // With pIndex 1 the subquery is TOP 0, so nothing is excluded.
            strSql = "Select top " + pageSize + " * from [dbo].[whsrrts] where rightid not in (Select top " + (pageSize * (pIndex - 1))
                   + " rightid from [dbo].[whsrrts] where loginid = '" + SqlText(loginid) + "' order by rightid) and loginid = '" + SqlText(loginid) + "' order by rightid";
            return stock.Query(strSql.ToString()).Tables[0];
        }
        /// <summary> 
        /// 删除数据 
        /// </summary> 
        public bool DelData(Maticsoft.DBUtility.DbHelperSQL stock, string num, string rightid)
        {
            // The rightid argument fills the loginid match and num fills the rightid match.
            string strSql = "Delete [whsrrts] where loginid = '" + SqlText(rightid) + "' and rightid = '" + SqlText(num) + "'";
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0) return true; else return false;
        }
        /// <summary> 
        /// 删除数据 
        /// </summary> 
        public bool DelDataAllLoginid(Maticsoft.DBUtility.DbHelperSQL stock, string loginid)
        {
            string strSql = "Delete [whsrrts] where loginid = '" + SqlText(loginid) + "'";
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0) return true; else return false;
        }
        /// <summary> 
        /// 添加数据 
        /// </summary> 
        public bool InsertData(Maticsoft.DBUtility.DbHelperSQL stock, string sql)
        {
            if (stock.ExecuteSql(sql) > 0) return true; else return false;
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal; null stays
            // null.
            return value == null ? null : value.Replace("'", "''");
        }
     } 
} 
