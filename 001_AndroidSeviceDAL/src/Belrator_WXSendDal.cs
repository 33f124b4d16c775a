/*
 * Reads and writes T_WX_UserRetypeInfo and reads Edition_UserInfo rows by building each SQL
 * statement as text and running it through the DbHelperSQL the caller passes in. Reads return the
 * DataTable from sql_table. Writes return true when ExecuteSql reports at least one affected row.
 * Separate value arguments go through EscapeSql, while a where argument is inserted exactly as
 * written.
 */
using System;
using System.Data;
using Maticsoft.DBUtility;//Please add references
using System.Text;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Belrator_WXSendDal
	/// </summary>
	public class Belrator_WXSendDal
	{
		#region  成功
		/// <summary>
		/// 获得微信推送关联数据表
		/// </summary>
		public DataTable getdatatable(DbHelperSQL stock, string where)
		{
            DataTable dt = new DataTable();
            StringBuilder sb = new StringBuilder();
            sb.Append("select * from T_WX_UserRetypeInfo where " + where);
            return stock.sql_table(sb.ToString(), dt);
		}

        /// <summary>
        /// 获得关联数据表
        /// </summary>
        public DataTable getretypeuserdatatable(DbHelperSQL stock, string where)
        {
            DataTable dt = new DataTable();
            StringBuilder sb = new StringBuilder();
            sb.Append("select I.* ");
            sb.Append("from Edition_UserInfo I ");
            // Only I.* is selected, so the Employee join matters only for where conditions that
            // use alias B; users with no matching employee are still kept, and several Employee
            // rows with the same SysID repeat the user row.
            sb.Append("left join Employee B on I.UserSysID=B.SysID ");  
            sb.Append(" WHERE " + where+"");
            return stock.sql_table(sb.ToString(), dt);
        }

        /// <summary>
        /// 增加微信推送关联数据
        /// </summary>
        public bool saveretypeuserdata(DbHelperSQL stock, string Sysid, string SendID, string UserSysID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_WX_UserRetypeInfo");
            strSql.Append("([Sysid],[SendID],[UserSysID],[Cstatus],[BeginTime],[EndTime])");
            strSql.Append("values (");
            // Cstatus starts as an empty string, and both BeginTime and EndTime take the database
            // server's current time from getdate().
            strSql.Append("'" + EscapeSql(Sysid) + "','" + EscapeSql(SendID) + "','" + EscapeSql(UserSysID) + "','',getdate(),getdate())");
            int rowsAffected = stock.ExecuteSql(strSql.ToString());
            if (rowsAffected > 0) return true; else return false;
        }

        /// <summary>
        /// 修改推送周次
        /// </summary>
        public bool updateretypeuserdata(DbHelperSQL stock, string Sysid, string timesvalue, string content,string cstatus)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE T_WX_UserRetypeInfo SET Cstatus='" + EscapeSql(cstatus) + "',");
            // timesvalue is written to BeginTime and content to EndTime, and every row whose Sysid
            // matches is changed.
            strSql.Append(" BeginTime='" + EscapeSql(timesvalue) + "', EndTime='" + EscapeSql(content) + "' WHERE Sysid='" + EscapeSql(Sysid) + "'");
            int rowsAffected = stock.ExecuteSql(strSql.ToString());
            if (rowsAffected > 0) { return true; }
            return false;
        }

        /// <summary>
        /// 删除一条数据   
        /// </summary>
        public bool deleteretypeuserdata(DbHelperSQL stock,string wxuserid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from T_WX_UserRetypeInfo ");
            // The wxuserid argument is matched against the Sysid column, the same key that
            // updateretypeuserdata uses.
            strSql.Append(" WHERE Sysid='" + EscapeSql(wxuserid) + "'");
            int rowsAffected = stock.ExecuteSql(strSql.ToString());
            if (rowsAffected > 0) return true; else return false;
        }            
		#endregion

        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps the value inside its quoted literal, so a'b becomes
            // a''b; null stays null and concatenates as empty text.
            return value == null ? null : value.Replace("'", "''");
        }
	}
}
