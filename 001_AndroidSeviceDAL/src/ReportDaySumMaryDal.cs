/*
 * Builds a sales summary for a date range from billing detail rows, totalling amounts per company
 * and product, with Chinese column aliases as the display headers.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
using AndroidSevice.Common;
using System.Data.OleDb;
using System.Web.UI.WebControls;
namespace AndroidSevice.DAL
{
    public class ReportDaySumMaryDal
    {
        public DataTable GetToDayReport(DbHelperSQL stock, string stradate,string enddate)
        {
            // Detail lines join to their bill header, supplier company, product and product type;
            // because WHERE filters on H.SDate, lines without a matching header drop out despite
            // the LEFT JOIN. Both range ends are inclusive, and each group sums net money,
            // quantity, retail money and cost.
            string strSql = "SELECT D.GYNAME 公司,T.FBigTypeName 商品大类,T.FTypeName 商品中类,T.FSmallTypeName 商品小类,T.FTypeName1 商品细类,P.FName 商品名称,P.FCode 商品编码,"
                               +" sum(O.FNetMoney) 实收金额,sum(O.FPurQty) 销售量,sum(O.FRetailMoney) 原价金额,sum(O.FCostMoney) 成本金额 from wxt_basbillerdetail O"
                               + " LEFT JOIN wxt_basbiller H ON H.FBillNo=O.FBillNo"
                               + " LEFT JOIN t_new_wxqd D ON D.FTypeId=H.FSupplyID"
                               + " LEFT JOIN t_new_product P ON P.FItemId=O.FItemID"
                               + " LEFT JOIN t_new_type T ON T.FItemId=P.FTypeId"
                               + " where H.SDate>='" + SafeSql(stradate) + "' and H.SDate<='" + SafeSql(enddate)
                               + "' GROUP by D.GYNAME,T.FBigTypeName,T.FTypeName,T.FSmallTypeName,T.FTypeName1,P.FName,P.FCode";
            DataTable data = stock.Query(strSql.ToString()).Tables[0];
            return data;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SafeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
