/*
 * Checks whether an operator may audit a given bill, choosing the check by the route string passed
 * as editionname. Grouped route strings select either a parameterized call to usp_GetIsAudit or an
 * exec text call to usp_IsAudit. Whichever runs, the result is kept only when its first row's MSG
 * is "0" or it has no rows; otherwise an empty table is returned.
 */
using System;
using System.Data;
using Maticsoft.DBUtility;
using System.Web;
using System.Data.SqlClient;
using Newtonsoft.Json;
using AndroidSevice.Common;
using System.Data.SQLite;
namespace AndroidSevice.DAL
{
    public class GetAndits
    {
        public GetAndits() { }
        /// <summary>
        /// An editionname matching no case leaves dt as a new empty table, so the MSG check is
        /// skipped and an empty table is returned.
        /// </summary>
        public DataTable IsAndits(DbHelperSQL stock, string STypeID_, string editionname, string OperatorId, string BillNumberId, string BillIndexType)
        {
            DataTable dt = new DataTable();
            switch (editionname)
            {
                case "/A1/singleaudit_a1/list":
                case "/A1/auditdetail_a1/view":
                case "/A1/delmutchaudit_a1/mutchaudit":
                case "/A2/singleaudit_a2/list":
                case "/A2/mutchaudit_a2/mutchaudit":
                case "/A2/stockprivatestasks_a2/view":
                case "/A2/auditdetail_a2/view":
                case "/A2/stockprivatedetailsafter_a2/view":
                case "/A2/stockprivatedetailsbefore_a2/view":
                case "/A2/auditauthority_a2/list":
                case "/A2/auditauthorities_a2/authority":
                case "/A2/delmutchaudit_a2/mutchaudit":
                case "/A5/stockprivatestasks_a5/view":
                case "/A5/singleaudit_a5/list":
                case "/A5/delsingleaudit_a5/singleaudit":
                case "/A5/mutchaudit_a5/mutchaudit":
                case "/A5/delmutchaudit_a5/mutchaudit":
                case "/A5/auditdetail_a5/view":
                case "/A5/detailaudit_a5/view":
                    // OperatorId, BillNumberId and BillIndexType are passed by name, with
                    // BillIndexType sent as @BillType.
                    IDataParameter[] parameters = new IDataParameter[] {
                        new SqlParameter("@OperatorId", OperatorId),
                        new SqlParameter("@BillNumberId", BillNumberId),
                        new SqlParameter("@BillType", BillIndexType)
                    };
                    dt = stock.RunProcedure("usp_GetIsAudit", parameters, dt);
                    break;
                case "/A1/saveaudit_a1/save":
                case "/A1/confirm_a1/confirm":
                case "/A1/Default/audit_a1/save":
                case "/A2/save_a2/save":
                case "/A2/submit_a2/submit":
                case "/A2/audit_a2/dal":
                case "/A2/saveconfirm_a2/save":
                case "/A2/confirm_a2/confirm":
                case "/A2/Default/save_a2/save":
                case "/A5/saveaudit_a5/save":
                case "/A5/confirm_a5/confirm":
                case "/A5/Default/audit_a5/save":
                    // Only these two codes are replaced by Chinese names before the call; any
                    // other BillIndexType is passed as given.
                    if (BillIndexType == "DocNaming")
                        BillIndexType = "订货方式";
                    if (BillIndexType == "DocGoods")
                        BillIndexType = "商品";
                    // The procedure receives values by position in the order bill number,
                    // operator, type, which differs from the named-parameter order above.
                    string cmd = @"exec usp_IsAudit '"+ SqlLiteral(BillNumberId) +"','"+SqlLiteral(OperatorId)+"','"+SqlLiteral(BillIndexType)+"'";
                    dt = stock.Query(cmd).Tables[0];
                    break;
            }
            // For example, a first row with MSG "0" keeps the table, while MSG "1" swaps it for an
            // empty one.
            if (dt.Rows.Count > 0 && dt.Rows[0]["MSG"].ToString() != "0")
                dt = new DataTable();
            return dt;
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted literal, so O'Neil becomes
        /// O''Neil; null becomes an empty string.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
