/*
 * Searches promotion rules in T_ActiveRule by name on the caller's DbHelperSQL instance and
 * returns the whole DataSet from Query.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
using AndroidSevice.Common;
using System.Data.OleDb;
using System.Web.UI.WebControls;
namespace AndroidSevice.DAL
{
    public class Belrator_PromoRule
    {
        #region 促销规则代码

        public DataSet GetCYList(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // strWhere is matched as a substring of SActiveName; SActivetyType and SActiveID are
            // listed ahead of *, so they appear twice in the result.
            strSql.Append("select SActivetyType,SActiveID,* from T_ActiveRule where SActiveName like'%" + SafeSql(strWhere) + "%'");
            return stock.Query(strSql.ToString());
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SafeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
