/*
 * Reads the current date and time, as a string, from a database or dealer server, passing an SQL
 * expression to the helper's sqltoname with 0.
 */
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using AndroidSevice.Common;
namespace AndroidSevice.DAL
{
    public class GetDBtime
    {
        public GetDBtime()
        {       }
        /// <summary>
        /// 获得数据库时间
        /// </summary>
        public string GetTimes(DbHelperSQL stock)
        {
            // getdate() is the SQL Server function for the server's current date and time.
            string sql = "getdate()";
            return stock.sqltoname(sql,0);  
        }


        /// <summary>
        /// 经销服务器时间
        /// </summary>
        public string GetTimesDealers(DbHelperSQL stock)
        {
            // A three-part name that calls a scalar function in another database on the same
            // connection.
            string sql = "QuaviTra_NetPalm_dataInitDaily.dbo.ufn_getDateTime()";//调取 经销服务器时间
            return stock.sqltoname(sql, 0);
        }
    }
}
