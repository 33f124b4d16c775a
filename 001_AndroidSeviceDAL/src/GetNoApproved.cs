/*
 * Looks up documents for one operator by calling a stored procedure picked by the edition name,
 * and returns the rows in one DataTable. For most editions the short bill type code is first
 * rewritten to a longer code. One group of editions adds the rows of a second procedure to the
 * first result. Another group adds three string columns and fills two of them per row with extra
 * queries on S02 and SO_Step2. All database work goes through the DbHelperSQL passed in, and
 * nothing is kept between calls.
 */
using System;
using System.Linq;
using Maticsoft.DBUtility;
using System.Data;
using System.Data.SqlClient;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// Has no fields, so each call to IsNoApproved stands alone and instances can be shared.
    /// </summary>
    public class GetNoApproved
    {
        /// <summary>
        /// 判断单据单据未审核以及根据条件查询
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="STypeID_"></param>
        /// <param name="editionname"></param>
        /// <param name="OperatorId"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="BillCode"></param>
        /// <param name="Comment"></param>
        /// <returns></returns>
        public DataTable IsNoApproved(DbHelperSQL stock, string STypeID_,string editionname, string OperatorId, string StartDate, string EndDate, string BillCode, string BillTypeID, string Comment, string AudState)
        {
            // Holds the result; RunProcedure receives it and its return value is assigned back. An
            // edition that matches no case returns it empty, with no columns.
            DataTable dt = new DataTable();
            // Used only by the editions that merge a second procedure's rows into dt.
            DataTable dt2 = new DataTable();
            // Matching is exact and case-sensitive; a null editionname matches no case and ends in
            // default.
            switch (editionname)
            {
                case "2000":
                    // S becomes PSA, P and PS become PSB, PY becomes PSC, PT becomes PSD; WXSO,
                    // P2S and any other code pass unchanged. No rewritten value equals a later
                    // test value, so at most one rewrite happens, e.g. "PY" gives "PSC".
                    if (BillTypeID == "S") { BillTypeID = "PSA"; }
                    if (BillTypeID == "P") { BillTypeID = "PSB"; }
                    if (BillTypeID == "WXSO") { BillTypeID = "WXSO"; }
                    if (BillTypeID == "P2S") { BillTypeID = "P2S"; }
                    if (BillTypeID == "PS") { BillTypeID = "PSB"; }
                    if (BillTypeID == "PY") { BillTypeID = "PSC"; }
                    if (BillTypeID == "PT") { BillTypeID = "PSD"; }
                    SqlParameter[] parameterList_2000;
                    parameterList_2000 = new SqlParameter[] {
                        new SqlParameter("@OperatorId", OperatorId),//用户ID
                        new SqlParameter("@StartDate", StartDate),//开始时间
                        new SqlParameter("@EndDate", EndDate),//结束时间
                        new SqlParameter("@BillCode", BillCode),//单据号
                        new SqlParameter("@BillTypeID", BillTypeID),//单据类型，大类
                        new SqlParameter("@STypeID_", STypeID_),//门店ID
                        new SqlParameter("@Comment", Comment),
                        new SqlParameter("@AudState", AudState)//审核状态
                };
                    // Passes all eight filters, including the store id STypeID_.
                    dt = stock.RunProcedure("Proc_WMS_IsNoAudSO_2000", parameterList_2000, dt);
                    break;
                // Same mapping, parameters and procedure as "2000".
                case "2224":
                case "8848":
                case "2530":
                case "2533":
                case "2531":
                case "8888":
                case "8889":
                    if (BillTypeID == "S") { BillTypeID = "PSA"; }
                    if (BillTypeID == "P") { BillTypeID = "PSB"; }
                    if (BillTypeID == "WXSO") { BillTypeID = "WXSO"; }
                    if (BillTypeID == "P2S") { BillTypeID = "P2S"; }
                    if (BillTypeID == "PS") { BillTypeID = "PSB"; }
                    if (BillTypeID == "PY") { BillTypeID = "PSC"; }
                    if (BillTypeID == "PT") { BillTypeID = "PSD"; }
                    SqlParameter[] parameterList_2224;
                    parameterList_2224 = new SqlParameter[] {
                        new SqlParameter("@OperatorId", OperatorId),//用户ID
                        new SqlParameter("@StartDate", StartDate),//开始时间
                        new SqlParameter("@EndDate", EndDate),//结束时间
                        new SqlParameter("@BillCode", BillCode),//单据号
                        new SqlParameter("@BillTypeID", BillTypeID),//单据类型，大类
                        new SqlParameter("@STypeID_", STypeID_),//门店ID
                        new SqlParameter("@Comment", Comment),
                        new SqlParameter("@AudState", AudState)//审核状态
                };
                    dt = stock.RunProcedure("Proc_WMS_IsNoAudSO_2000", parameterList_2224, dt);
                    break;
                // Same mapping and procedure, but the array has no @STypeID_, so the store id
                // argument is not sent for these editions.
                case "3939":
                case "3632":
                case "3535":
                case "3634":
                case "3780":
                case "3834":
                    if (BillTypeID == "S") { BillTypeID = "PSA"; }
                    if (BillTypeID == "P") { BillTypeID = "PSB"; }
                    if (BillTypeID == "WXSO") { BillTypeID = "WXSO"; }
                    if (BillTypeID == "P2S") { BillTypeID = "P2S"; }
                    if (BillTypeID == "PS") { BillTypeID = "PSB"; }
                    if (BillTypeID == "PY") { BillTypeID = "PSC"; }
                    if (BillTypeID == "PT") { BillTypeID = "PSD"; }
                    SqlParameter[] parameterList_3939;
                    parameterList_3939 = new SqlParameter[] {
                        new SqlParameter("@OperatorId", OperatorId),//用户ID
                        new SqlParameter("@StartDate", StartDate),//开始时间
                        new SqlParameter("@EndDate", EndDate),//结束时间
                        new SqlParameter("@BillCode", BillCode),//单据号
                        new SqlParameter("@BillTypeID", BillTypeID),//单据类型，大类
                        new SqlParameter("@Comment", Comment),
                        new SqlParameter("@AudState", AudState)//审核状态
                };
                    dt = stock.RunProcedure("Proc_WMS_IsNoAudSO_2000", parameterList_3939, dt);
                    break;
                // Identical to the group above: no store id is sent.
                case "3500":
                    if (BillTypeID == "S") { BillTypeID = "PSA"; }
                    if (BillTypeID == "P") { BillTypeID = "PSB"; }
                    if (BillTypeID == "WXSO") { BillTypeID = "WXSO"; }
                    if (BillTypeID == "P2S") { BillTypeID = "P2S"; }
                    if (BillTypeID == "PS") { BillTypeID = "PSB"; }
                    if (BillTypeID == "PY") { BillTypeID = "PSC"; }
                    if (BillTypeID == "PT") { BillTypeID = "PSD"; }
                    SqlParameter[] parameterList_GZSS;
                    parameterList_GZSS = new SqlParameter[] {
                        new SqlParameter("@OperatorId", OperatorId),//用户ID
                        new SqlParameter("@StartDate", StartDate),//开始时间
                        new SqlParameter("@EndDate", EndDate),//结束时间
                        new SqlParameter("@BillCode", BillCode),//单据号
                        new SqlParameter("@BillTypeID", BillTypeID),//单据类型，大类
                        new SqlParameter("@Comment", Comment),
                        new SqlParameter("@AudState", AudState)//审核状态
                };
                    dt = stock.RunProcedure("Proc_WMS_IsNoAudSO_2000", parameterList_GZSS, dt);
                    break;
                case "2888":
                case "5655":
                case "5358":
                case "9090":
                case "9097":
                case "3232":
                case "3131":
                case "3636":
                case "6262":
                    SqlParameter[] parameterList_6262;

                    // An AudState of "已审" is sent as empty, while @AudState2 is always "已审"; any
                    // other AudState is sent as given.
                    if (AudState == "已审") { AudState = ""; }

                    // Agent and IsAll are fixed values; StartDate, EndDate, STypeID_, BillTypeID
                    // and Comment are not sent to this procedure.
                    parameterList_6262 = new SqlParameter[] {
                        new SqlParameter("@agentid", "AG0001"),
                        new SqlParameter("@IsAll", "0"),
                        new SqlParameter("@OperatorId", OperatorId),
                        new SqlParameter("@AudState2", "已审"),
                        new SqlParameter("@AudState", AudState),
                        new SqlParameter("@BillCode", BillCode)
                    };
                    dt = stock.RunProcedure("Proc_WMS_IsNoAudSO_6262", parameterList_6262, dt);

                    // Six of the nine editions in this case also run the second procedure; "2888",
                    // "3636" and "6262" return only the first result.
                    if (editionname == "3232" || editionname == "3131" || editionname == "5655" || editionname == "5358" || editionname == "9090" || editionname == "9097") 
                    {
                        SqlParameter[] parameterList_1;
                        parameterList_1 = new SqlParameter[] {
                        new SqlParameter("@agentid", "AG0001"),
                        new SqlParameter("@IsAll", "0"),
                        new SqlParameter("@OperatorId", OperatorId),
                        new SqlParameter("@AudState2", "已审"),
                        new SqlParameter("@AudState", AudState),
                        new SqlParameter("@BillCode", BillCode)
                        };
                        // Built from the same values as the first call, in a separate array.
                        dt2 = stock.RunProcedure("Proc_WMS_IsAllNoAudSO_6262_N", parameterList_1, dt2);
                        if (dt2.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt2.Rows.Count; i++)
                            {
                                // ImportRow copies values into dt by column name, so columns of
                                // dt2 that dt lacks are not carried over.
                                dt.ImportRow(dt2.Rows[i]);
                            }
                        }                        
                    }
                    break;
                case "6767":
                case "6868":
                case "6969":
                case "8585":
                    SqlParameter[] parameterList_6767;
                    // "0" stays "0"; every other value, including empty or null, is sent as "已审".
                    // For example "1" is sent as "已审".
                    if (AudState == "0") { AudState = "0"; } else { AudState = "已审"; }

                    // Store, bill type and bill code filters are fixed here, so the BillCode,
                    // BillTypeID, STypeID_ and Comment arguments do not affect these editions.
                    parameterList_6767 = new SqlParameter[] {
                        new SqlParameter("@BillTypeID", "0"),
                        new SqlParameter("@STypeID", "*"),
                        new SqlParameter("@STypeID_", "*"),
                        new SqlParameter("@StartDate", StartDate),
                        new SqlParameter("@EndDate", EndDate),
                        new SqlParameter("@OperatorId", OperatorId),
                        new SqlParameter("@AudState", AudState),
                        new SqlParameter("@BillTypeID2", "0"),
                        new SqlParameter("@AudState2", "0"),
                        new SqlParameter("@jumpWaitShelved", "1"),
                        new SqlParameter("@IfPick", "0"),
                        new SqlParameter("@BillCode", "")
                    };
                    dt = stock.RunProcedure("Proc_WMS_IsNoAudSO_6767_Toatal", parameterList_6767, dt);

                    // The columns are added only when the procedure did not return them, so the
                    // per-row assignments below always find them.
                    if (!dt.Columns.Contains("IFInspect")) { dt.Columns.Add("IFInspect", Type.GetType("System.String")); }
                    if (!dt.Columns.Contains("IfPickAndCheckt")) { dt.Columns.Add("IfPickAndCheckt", Type.GetType("System.String")); }
                    if (!dt.Columns.Contains("IfCheck")) { dt.Columns.Add("IfCheck", Type.GetType("System.String")); }
                    // Each row costs three S02 queries, plus one SO_Step2 query when it has a
                    // FormalCode. Rows must have GID_ and FormalCode columns.
                    foreach (DataRow dr in dt.Rows)
                    {
                        string strPick = "";
                        // Doubling single quotes keeps a quote inside GID_ within the SQL string
                        // literal it is placed into.
                        string strGID = dr["GID_"].ToString().Replace("'", "''");
                        // Sums, over the row's S02 lines with AUDITSTATUS '00', S0202.Qty minus
                        // the total '20' quantity for the same GID and D1. An aggregate with no
                        // GROUP BY returns one row, so dt_check.Rows.Count is 1.
                        string strSql_check = @"select sum(CASE WHEN  S0201.CCqty IS NULL  THEN 0    WHEN  S0201.CCqty IS NULL  THEN 0 " +
                                                "ELSE S0202.Qty-S0201.CCqty END) as Qty from S02 left join " +
                                                "(SELECT SUM(Qty) as CCqty,GID,D1 FROM S02 WHERE ISDELETED ='0' and AUDITSTATUS='20' GROUP BY GID,D1) S0201 on S0201.GID=S02.GID and S0201.D1=S02.D1 " +
                                                "left join S0202 on S0202.GID=S02.GID and S0202.D1=S02.D1 and S0202.ItemID=S02.ItemID where S02.ISDELETED ='0' and S02.AUDITSTATUS='00' " +
                                                "and S02.GID='" + strGID + "'";
                        DataTable dt_check = stock.Query(strSql_check).Tables[0];

                        // Counts the row's S02 lines with AUDITSTATUS '20'.
                        string strSql_check2 = "select count(*) as CCqty FROM S02 WHERE ISDELETED ='0' and GID='" + strGID + "' and AUDITSTATUS='20'";
                        DataTable dt_check2 = stock.Query(strSql_check2).Tables[0];

                        // Counts the row's S02 lines with AUDITSTATUS '00'.
                        string strSql_check3 = "select count(*) as CCqty FROM S02 WHERE ISDELETED ='0' and GID='" + strGID + "' and AUDITSTATUS='00'";
                        DataTable dt_check3 = stock.Query(strSql_check3).Tables[0];

                        // A COUNT(*) query returns one row, so this test and the next both pass
                        // and each comparison is against dt_check's single row.
                        if (dt_check2.Rows.Count > 0)
                        {
                            if (int.Parse(dt_check2.Rows[0]["CCqty"].ToString()) == dt_check.Rows.Count) { strPick = "1"; } else { strPick = "0"; }
                        }
                        if (dt_check3.Rows.Count > 0)
                        {
                            // This check runs after the one above and replaces its result. With
                            // two '20' lines and one '00' line, the first check gives "0" and this
                            // one gives "2", so "2" is stored.
                            if (int.Parse(dt_check3.Rows[0]["CCqty"].ToString()) == dt_check.Rows.Count) { strPick = "2"; } else { strPick = "0"; }
                        }
                        dr["IfPickAndCheckt"] = strPick;

                        // A DBNull FormalCode converts to an empty string and is skipped like an
                        // empty one.
                        if (dr["FormalCode"].ToString() != "")
                        {
                            // The quote in FormalCode is doubled for the same reason as strGID
                            // above.
                            string strSql = "select GID,Operator,* from  SO_Step2 where FormalCode='" + dr["FormalCode"].ToString().Replace("'", "''") + "'";

                            DataTable dt3 = stock.Query(strSql).Tables[0];

                            // Stores the first column, GID. A FormalCode with no SO_Step2 row keeps
                            // IFInspect as returned or empty.
                            if (dt3.Rows.Count > 0) dr["IFInspect"] = dt3.Rows[0][0].ToString();
                        }
                    }

                    break;
                default:
                    break;
            }
            // Returns the procedure rows, with any merged or filled-in values.
            return dt;
        }
    }
}
