/*
 * Picks a SQL query by edition name, runs it through the given DbHelperSQL and returns the
 * resulting table. The query selects stock-list rows whose CK_ShopCarNo equals the given bill
 * number.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using AndroidSevice.Common;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// GetBusinessBillListReport 业务清单报表
    /// </summary>
    public partial class GetBusinessBillListReport
    {
        /// <summary>
        /// 查看业务清单报表
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="stock"></param>
        /// <returns></returns>
        public DataTable GetBillLookFujin(string EditionName, DbHelperSQL stock,string BillNumberID)
        {
            //用来区分版本
            string StrSql = "";
            // All the listed edition names fall through to the same query. Any other name leaves
            // StrSql as an empty string.
            switch (EditionName)
            {
                case "鸣锋3.44":
                case "鸣锋4.13":
                case "鸣锋7.72":
                case "鸣锋8.93":
                case "鸣锋E590":
                case "鸣锋E590两个":
                case "鸣锋E590四个":
                case "鸣锋E590六个":
                case "鸣锋E590六个手机与电脑通话":
                case "鸣锋D756":
                case "鸣锋D762":
                case "鸣锋D755六个":
                case "鸣锋D755四个":
                case "鸣锋D755两个":
                case "鸣锋D922":
                    // A null BillNumberID becomes an empty string, and single quotes are doubled
                    // so the value stays inside the SQL literal, e.g. ab'c becomes ab''c.
                    StrSql = @"SELECT CK_ShopCarNo,CK_Attribute,S_Infor, C_QQ,C_Mobile,CK_Date,CK_UserType, C_Server, CK_DateEnd,BZ_Day, CK_Other, CK_Commodity, CK_CommodityID  FROM MK_StockList  WHERE  CK_ShopCarNo='"+ (BillNumberID ?? "").Replace("'", "''") + "'";
                    break;
                default:
                    break;
            }
            DataTable table = new DataTable();
            // The table returned by sql_table replaces the empty one created above, and that
            // result is what the caller gets.
            table = stock.sql_table(StrSql.ToString(), table);
            return table;
        }


    }
}
