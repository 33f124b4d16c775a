/*
 * Fetches rows from Belrator_User whose EditionName contains a fixed literal, whose LocateTime is
 * later than a caller-supplied time string and whose Statusid is '0'. Quotes in the time string
 * are doubled before it is spliced into the query.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 学员位置表
    /// </summary>
	public class Belrator_Latitude
	{
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获得川迈的数据列表
        /// </summary>
        /// <param name="stock">数据库</param>
        /// <param name="xiwamaxtime">时间</param>
        /// <returns>数据集</returns>
        public DataSet GetCYList(DbHelperSQL stock, string xiwamaxtime)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BillID,EditionName,BillType,SysID,LoginID,UserName,Laitude,Longitude,LocateTime,Place,Comment1 ");
            // The comparison is strict, so a row stamped exactly at xiwamaxtime is left out.
            strSql.Append(" FROM Belrator_User where EditionName like '%peldetro%' AND LocateTime>'" + Escape(xiwamaxtime) + "' and Statusid='0'");
            return stock.Query(strSql.ToString());            
        }
	}
}
