/*
 * Stores and looks up a store's longitude and latitude in t_new_LatitudeLongitude, keyed by
 * FBustomerid. Each method builds one SQL statement by concatenating caller values, runs it on the
 * DbHelperSQL instance it is given, and reduces the outcome to a Boolean. savedata inserts a row,
 * updata overwrites the coordinates of existing rows, and isbtype reports whether any row matches
 * a condition the caller writes.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
using AndroidSevice.Common;
using System.Data.OleDb;
using System.Web.UI.WebControls;
using AndroidSevice.Model;
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 区域划分数据库帮助类
    /// </summary>
    public class Belrator_LatitudeDal
    {

        /// <summary>
        /// 保存门店经纬度
        /// </summary>
        /// <param name="stock">SQL语句事务处理类</param>
        /// <param name="btypeid">门店ID</param>
        /// <param name="Longitude">经度</param>
        /// <param name="Latitude">纬度</param>
        /// <returns></returns>
        public Boolean savedata(DbHelperSQL stock, string btypeid, string Longitude, string Latitude)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_new_LatitudeLongitude(FBustomerid,Longitude,Latitude)values(");
            // All three values are stored as quoted text, and SafeSql doubles any embedded single
            // quote so a value such as a'b stays inside its literal.
            strSql.Append("'"+SafeSql(btypeid)+"','" + SafeSql(Longitude) + "','" + SafeSql(Latitude)+"')");
            int rel = stock.ExecuteSql(strSql.ToString());
            // True only when ExecuteSql reports at least one affected row.
            if (rel > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 更新门店经纬度
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="btypeid"></param>
        /// <param name="Longitude"></param>
        /// <param name="Latitude"></param>
        /// <returns></returns>
        public Boolean updata(DbHelperSQL stock,string btypeid,string Longitude,string Latitude)
        {
            
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update  t_new_LatitudeLongitude set ");
            // Every row with this FBustomerid is updated; if none exists, nothing is inserted and
            // the method returns false.
            strSql.Append("Latitude='" + SafeSql(Latitude) + "',Longitude='" + SafeSql(Longitude) + "' where FBustomerid='" + SafeSql(btypeid) + "'");
            int rel = stock.ExecuteSql(strSql.ToString());
            if(rel>0)
            return true;
            return false;
        }
        /// <summary>
        /// 返回查询出来的数据
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public Boolean isbtype(DbHelperSQL stock, string where)
        {
            DataTable data = new DataTable();
            StringBuilder strSql1 = new StringBuilder();
            // The where argument is inserted as written, without quote doubling, so the caller
            // must supply a complete condition with its own quoting.
            strSql1.Append("select * from  t_new_LatitudeLongitude where " + where + ";");
            DataTable data1 = stock.sql_table(strSql1.ToString(), data);
            if (data1.Rows.Count > 0)
                return true;
            else 
                return false;

        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SafeSql(string value)
        {
            // Null is returned as null; otherwise each ' becomes '' so the text can sit inside a
            // single-quoted SQL literal.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
