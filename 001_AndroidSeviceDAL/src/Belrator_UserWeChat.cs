/*
 * Reads, inserts, updates and soft-deletes WeChat binding rows, and reads user rows, by building
 * SQL text and running it on the DbHelperSQL that each method receives. String arguments pass
 * through Escape before being quoted into SQL, except the where and order fragments, which are
 * inserted as given. The write methods stamp OperateDate from the local clock and report success
 * when at least one row changed. No state is kept between calls, so methods can be called in any
 * order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Belrator_UserWeChat
	/// </summary>
	public class Belrator_UserWeChat
	{
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string Escape(string value)
        {
            // Doubling each single quote keeps a value inside its SQL literal, so O'Neil becomes
            // O''Neil; null stays null and concatenates as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获得列表数据
        /// </summary>
        public DataTable GetUserList(DbHelperSQL stock,string weichatid)
        {
            // This reads the Woo_Wechat table, not Belrator_UserWeChat, which the other methods
            // write, and returns only rows whose status is '0'.
            string strSql = "select WeChatID,LoginID,Mobile,Person,OperateDate,Comment from [Woo_Wechat] where status='0' and weichatid='" + Escape(weichatid) + "'";
            DataTable dt = stock.Query(strSql.ToString()).Tables[0];
            return dt;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool savedata(DbHelperSQL stock,string SysID, string WeChatID,string LoginID,string Mobile, string Person, string Comment)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into Belrator_UserWeChat(");
            strSql.Append("SysID,WeChatID,LoginID,Mobile,Person,OperateDate,status,Comment)");
            strSql.Append(" values (");
            // New rows always start with status '0', which deletedata later changes to '1';
            // OperateDate uses a 24-hour text timestamp.
            strSql.Append("'" + Escape(SysID) + "','" + Escape(WeChatID) + "','"+Escape(LoginID)+"','"+Escape(Mobile)+"','"+Escape(Person)+"','"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','"+Escape(Comment)+"')");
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
        /// 更新数据
        /// </summary>
        public bool updata(DbHelperSQL stock,string SysID, string WeChatID, string LoginID, string Mobile, string Person, string Comment)
        {
            StringBuilder strSql = new StringBuilder();
            // Matching is on sysid alone, so this can change several rows or none; it returns true
            // when at least one row was updated.
            strSql.Append("update Belrator_UserWeChat set WeChatID='" + Escape(WeChatID) + "',LoginID='" + Escape(LoginID) + "',Mobile='"+Escape(Mobile)+"',Person='"+Escape(Person)+"',OperateDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',Comment='" + Escape(Comment) + "' where sysid='"+Escape(SysID)+"'");
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                { return false; }
            }
        }


        /// <summary>
        ///  通过SQL 取 得 相 应字段的值
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>数据表</returns>
        public DataTable getdatatable(DbHelperSQL stock, string where)
        {
            DataTable dd = new DataTable();
            StringBuilder strSql = new StringBuilder();
            // The where text is placed after WHERE unchanged, so the caller must supply a complete
            // SQL condition with its own quoting.
            strSql.Append("select * from Belrator_UserWeChat where " + where);
            return stock.sql_table(strSql.ToString(), dd);
        }


        /// <summary>
        ///  通过SQL 取 得 相 应字段的值
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <param name="pageSize">每页尺寸</param>
        /// <param name="pIndex">当前页</param>
        /// <param name="recordCount">记录总数</param>
        /// <param name="order">排序条件</param>
        /// <returns>数据表</returns>
        public DataTable getdatatable(DbHelperSQL stock, string where, int pageSize, int pIndex, ref int recordCount, string order)
        {
            string strSql = "select COUNT(*) from Belrator_UserWeChat where " + where;
            DataTable dt = stock.Query(strSql).Tables[0];
            // The total count ignores paging and is returned through recordCount, so callers can
            // compute the number of pages.
            recordCount = Int32.Parse(dt.Rows[0][0].ToString());
            // Pages are cut by skipping the first pageSize*(pIndex-1) sysids in the given order
            // and taking the next pageSize rows; with pageSize 10 and pIndex 3, the first 20 are
            // skipped and rows 21 to 30 come back. Because order is appended directly after where,
            // it must begin with a space, as in " order by sysid".
            strSql = "select top " + pageSize + " * from Belrator_UserWeChat where sysid not in (select top " + pageSize * (pIndex - 1) + " sysid from Belrator_UserWeChat where " + where + order + " ) and " + where + order;
            return stock.Query(strSql).Tables[0];           
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool deletedata(DbHelperSQL stock,string SysID)
        {
            
            StringBuilder strSql=new StringBuilder();
            // Rows are not removed; status is set to '1' and the method returns true when at least
            // one row matched sysid.
            strSql.Append("update Belrator_UserWeChat set status='1' where sysid='"+Escape(SysID)+"'");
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
        /// 获取Belrator_User中相关字段的值
        /// </summary>
        /// <param name="etypeid">类型编号</param>
        /// <returns>数据表</returns>
        public DataTable getbelrator_user(DbHelperSQL stock,string etypeid)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            // Only active users ('0') of the given etypeid are returned, including the password
            // column.
            strSql.Append("select SysID,LoginID,UserName,password,option1,Comment1,ETypeID,statusID from  Belrator_User where statusid='0' and  etypeid='" + Escape(etypeid) + "'");
            return stock.sql_table(strSql.ToString(), dt);
        }
	}
}
