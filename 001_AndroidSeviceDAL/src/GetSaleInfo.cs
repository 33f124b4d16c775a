/*
 * Reads today's sales figures from stored procedures through the DbHelperSQL object the caller
 * supplies, with the query chosen by the edition code. GetList is the entry point. For one group
 * of codes, and for "orp", it makes a single call to the PIM procedure. For the other codes it
 * runs ExecProcedure or ExecQPProcedure twice, once with the condition "deaf" and once with
 * "PqCol", then merges the two results into one table. Each helper builds a fresh dictionary that
 * maps procedure parameter names to values, and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Web;
using Maticsoft.DBUtility;
using AndroidSevice.Common;
using AndroidSevice.Model;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 取出销售数据
    /// </summary>
    public class GetSaleInfo
    {
        /// <summary>
        /// 取出销售数据
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="editionname"></param>
        /// <param name="StypeId"></param>
        /// <param name="Cmode"></param>
        /// <param name="Operatorid"></param>
        /// <returns></returns>
        public DataTable GetList(DbHelperSQL stock, string editionname, string StypeId, string Cmode, string Operatorid)
        {
            // strSql is never read in this method; the query text lives in the stored procedures.
            StringBuilder strSql = new StringBuilder();
            // Starts as an empty table with no columns, so an editionname that matches no case
            // returns a table with no rows and no columns.
            DataTable dt = new DataTable();

            #region 数据返回
            // A new dictionary on each call, and only one case runs, so each procedure gets only
            // the keys set in its own branch.
            Dictionary<string, object> ItemsList = new Dictionary<string, object>();
            string today = "";
            // Every query in this method covers a single day, today, formatted from the local
            // clock as yyyy-MM-dd and used as both the start and the end of the range.
            today = System.DateTime.Now.ToString("yyyy-MM-dd");
            switch (editionname)
            {
                case "skb":
                case "wac":
                case "rpc":
                case "pm":
                case "tnc":
                case "ovd":
                case "ivd":
                case "pjc":
                case "pc":
                case "wa":
                case "piw":
                case "rtp":
                case "pv":
                case "dm":
                case "pic":
                    // All these codes share one parameter set for Androidsp_Sales_JsInfoPIM; only
                    // Cmode and Operatorid vary per call.
                    ItemsList["p_Cmode"] = Cmode;
                    ItemsList["p_TableId"] = "01";
                    ItemsList["p_clamb_nm"] = "";
                    ItemsList["p_nas_na"] = "";
                    ItemsList["p_SkInfoRuleFile"] = "";
                    ItemsList["p_VoteRuleFile"] = "";
                    ItemsList["p_PosCheckFlag"] = "0";
                    // Start and end are the same date, so the range is one day.
                    ItemsList["p_FirstTimeS"] = today;
                    ItemsList["p_FirstTimeE"] = today;
                    ItemsList["p_BillConf"] = "";
                    ItemsList["p_WasConf"] = "";
                    ItemsList["p_TicketConf"] = "";
                    ItemsList["p_OrgExcCode"] = "";
                    ItemsList["p_TeamCode"] = "";
                    ItemsList["p_UnitCode"] = "";
                    // The operator id is the only caller value besides Cmode that reaches this
                    // procedure.
                    ItemsList["p_GuideCode"] = Operatorid;
                    // Copy() gives GetList its own DataTable, so the rows added and deleted later
                    // do not touch the table the helper returned.
                    dt = stock.sql_table_erp("Androidsp_Sales_JsInfoPIM", dt, ItemsList).Copy();
                    break;
                case "who":
                    // The "deaf" result supplies the main rows of the merged table. The "who",
                    // "was" and "pqw" branches are identical, and each runs the same two
                    // ExecProcedure calls.
                    dt = ExecProcedure(stock, StypeId, Cmode, Operatorid, "deaf").Copy();
                    // The added column tells the client which query a row came from: "1" marks
                    // "deaf" rows and "0" marks the "PqCol" row.
                    dt.Columns.Add("skb_flag", typeof(string));
                    foreach (DataRow myRow in dt.Rows)
                    {
                        myRow["skb_flag"] = "1";
                    }
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Keeps only rows whose deaf value equals the first row's. Row 0
                            // always matches itself, so it is never deleted. Example: deaf values
                            // A, A, B leave rows 0 and 1, and the third row is only marked Deleted
                            // until AcceptChanges runs.
                            if (dt.Rows[i]["deaf"].ToString() != dt.Rows[0]["deaf"].ToString())
                            {
                                dt.Rows[i].Delete();
                            }
                        }
                        // Drops the rows marked Deleted before the second result is merged into
                        // this table.
                        dt.AcceptChanges();
                    }
                    // The second query goes through the same procedure with the condition "PqCol".
                    DataTable dtwho = ExecProcedure(stock, StypeId, Cmode, Operatorid, "PqCol").Copy();
                    dtwho.Columns.Add("skb_flag", typeof(string));
                    foreach (DataRow myRow in dtwho.Rows)
                    {
                        myRow["skb_flag"] = "0";
                    }
                    if (dtwho.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtwho.Rows.Count; i++)
                        {
                            // Only Rows[0] is imported below, so these deletions do not change the
                            // merged result.
                            if (dtwho.Rows[i]["PqCol"].ToString() != dtwho.Rows[0]["PqCol"].ToString())
                            {
                                dtwho.Rows[i].Delete();
                            }
                        }
                    }
                    // Only the first "PqCol" row is appended. Continuing the example, the result
                    // holds two rows flagged "1" and one flagged "0", or just the "deaf" rows if
                    // this query returns nothing.
                    if (dtwho.Rows.Count > 0)
                    {
                        // ImportRow copies values by column name, so columns that exist only in
                        // the "PqCol" result are not carried into dt.
                        dt.ImportRow(dtwho.Rows[0]);
                    }
                    break;
                case "was":
                    // Same steps as the "who" branch.
                    dt = ExecProcedure(stock, StypeId, Cmode, Operatorid, "deaf").Copy();
                    dt.Columns.Add("skb_flag", typeof(string));
                    foreach (DataRow myRow in dt.Rows)
                    {
                        myRow["skb_flag"] = "1";
                    }
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i]["deaf"].ToString() != dt.Rows[0]["deaf"].ToString())
                            {
                                dt.Rows[i].Delete();
                            }
                        }
                        dt.AcceptChanges();
                    }
                    DataTable dtwas = ExecProcedure(stock, StypeId, Cmode, Operatorid, "PqCol").Copy();
                    dtwas.Columns.Add("skb_flag", typeof(string));
                    foreach (DataRow myRow in dtwas.Rows)
                    {
                        myRow["skb_flag"] = "0";
                    }
                    if (dtwas.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtwas.Rows.Count; i++)
                        {
                            if (dtwas.Rows[i]["PqCol"].ToString() != dtwas.Rows[0]["PqCol"].ToString())
                            {
                                dtwas.Rows[i].Delete();
                            }
                        }
                    }
                    if (dtwas.Rows.Count > 0)
                    {
                        dt.ImportRow(dtwas.Rows[0]);
                    }
                    break;
                case "pqw":
                    // Same steps as the "who" branch.
                    dt = ExecProcedure(stock, StypeId, Cmode, Operatorid, "deaf").Copy();
                    dt.Columns.Add("skb_flag", typeof(string));
                    foreach (DataRow myRow in dt.Rows)
                    {
                        myRow["skb_flag"] = "1";
                    }
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i]["deaf"].ToString() != dt.Rows[0]["deaf"].ToString())
                            {
                                dt.Rows[i].Delete();
                            }
                        }
                        dt.AcceptChanges();
                    }
                    DataTable dtpqw = ExecProcedure(stock, StypeId, Cmode, Operatorid, "PqCol").Copy();
                    dtpqw.Columns.Add("skb_flag", typeof(string));
                    foreach (DataRow myRow in dtpqw.Rows)
                    {
                        myRow["skb_flag"] = "0";
                    }
                    if (dtpqw.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtpqw.Rows.Count; i++)
                        {
                            if (dtpqw.Rows[i]["PqCol"].ToString() != dtpqw.Rows[0]["PqCol"].ToString())
                            {
                                dtpqw.Rows[i].Delete();
                            }
                        }
                    }
                    if (dtpqw.Rows.Count > 0)
                    {
                        dt.ImportRow(dtpqw.Rows[0]);
                    }
                    break;
                case "orp":
                    // This branch sends only Cmode and the one-day date range to the PIM
                    // procedure; every other parameter is left out of the dictionary.
                    string strtime = "";
                    strtime = System.DateTime.Now.ToString("yyyy-MM-dd");
                    ItemsList["p_Cmode"] = Cmode;
                    ItemsList["p_FirstTimeS"] = strtime;
                    ItemsList["p_FirstTimeE"] = strtime;
                    // Unlike the first group, the operator id is not passed here, and no skb_flag
                    // column is added.
                    dt = stock.sql_table_erp("Androidsp_Sales_JsInfoPIM", dt, ItemsList).Copy();
                    break;
                case "cec":
                case "ftc":
                case "ffc":
                case "fmc":
                case "puc":
                case "prc":
                case "pfc":
                case "psc":
                case "tpc":
                case "rdc":
                case "rbr":
                case "ctc":
                case "dbc":
                case "fxc":
                case "dcc":
                case "dkc":
                case "dsc":
                case "dmc":
                case "dpc":
                case "dzc":
                case "dlc":
                    // Same deaf/PqCol merge as the "who" branch, but both queries go through
                    // ExecQPProcedure, whose parameter set differs.
                    dt = ExecQPProcedure(stock, StypeId, Cmode, Operatorid, "deaf").Copy();
                    dt.Columns.Add("skb_flag", typeof(string));
                    foreach (DataRow myRow in dt.Rows)
                    {
                        myRow["skb_flag"] = "1";
                    }
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i]["deaf"].ToString() != dt.Rows[0]["deaf"].ToString())
                            {
                                dt.Rows[i].Delete();
                            }
                        }
                        dt.AcceptChanges();
                    }
                    // The second query of this group; only its first row is appended below.
                    DataTable dtqp = ExecQPProcedure(stock, StypeId, Cmode, Operatorid, "PqCol").Copy();
                    dtqp.Columns.Add("skb_flag", typeof(string));
                    foreach (DataRow myRow in dtqp.Rows)
                    {
                        myRow["skb_flag"] = "0";
                    }
                    if (dtqp.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtqp.Rows.Count; i++)
                        {
                            if (dtqp.Rows[i]["PqCol"].ToString() != dtqp.Rows[0]["PqCol"].ToString())
                            {
                                dtqp.Rows[i].Delete();
                            }
                        }
                    }
                    if (dtqp.Rows.Count > 0)
                    {
                        dt.ImportRow(dtqp.Rows[0]);
                    }
                    break;
            }
            #endregion
            // Rows marked Deleted above leave the table here, so the caller reads only kept rows.
            dt.AcceptChanges();
            // The caller gets a table built by one of the branches above, or an empty table for an
            // unknown code.
            return dt;
        }
        /// <summary>
        /// 运行存储过程
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="StypeId"></param>
        /// <param name="Cmode"></param>
        /// <param name="Operatorid"></param>
        /// <param name="StrWhere"></param>
        public DataTable ExecProcedure(DbHelperSQL stock, string StypeId, string Cmode, string Operatorid, string StrWhere)
        {
            #region 数据返回
            // Builds the full parameter list for Androidsp_Sales_JsInfo. The caller's StrWhere is
            // passed as p_WhereCondition, and GetList passes "deaf" or "PqCol", the same names it
            // later reads back as columns.
            DataTable dt = new DataTable();
            Dictionary<string, object> ItemsList = new Dictionary<string, object>();
            string today = "";
            today = System.DateTime.Now.ToString("yyyy-MM-dd");
            // Keys are set through the indexer, so a repeated key would overwrite the earlier
            // value instead of throwing.
            ItemsList["p_Cmode"] = Cmode;
            ItemsList["p_TableId"] = "0";
            ItemsList["p_FirstTimeS"] = today;
            ItemsList["p_FirstTimeE"] = today;
            ItemsList["p_clamb_nm"] = "";
            ItemsList["p_nas_na"] = "";
            ItemsList["p_SkInfoRuleFile"] = "";
            ItemsList["p_SkInfoRuleType"] = "";
            ItemsList["p_VoteRuleFile"] = "";
            ItemsList["p_BillConf"] = "";
            ItemsList["p_WasConf"] = "";
            ItemsList["p_TicketConf"] = "";
            ItemsList["p_PosCheckFlag"] = "";
            ItemsList["p_PosCheckType"] = "";
            ItemsList["p_ReportMode"] = "1";
            // Values mix strings and numbers: p_PageNumbers is the integer 1, while p_ReportMode
            // is the string "1".
            ItemsList["p_PageNumbers"] = 1;
            ItemsList["p_GuideCode"] = Operatorid;
            ItemsList["p_OpGuideCode"] = "0";
            ItemsList["p_SaleOutOrgType"] = "0";
            ItemsList["p_OrgExcType"] = "0";
            ItemsList["p_TeamType"] = "0";
            ItemsList["p_UnitType"] = "0";
            ItemsList["p_CountryType"] = "0";
            ItemsList["p_OrgExcCode"] = "";
            ItemsList["p_TeamCode"] = "0";
            ItemsList["p_OrgExcNames"] = "";
            ItemsList["p_OrgExcNamesB"] = "";
            ItemsList["p_ReportType"] = "1";
            // The caller's StypeId goes into the key "StypeId"; ExecQPProcedure places it
            // somewhere else.
            ItemsList["StypeId"] = StypeId;
            ItemsList["p_UnitName"] = "";
            ItemsList["p_UnitCode"] = "";
            ItemsList["p_CountryCode"] = "0";
            ItemsList["p_CountryName"] = "0";
            ItemsList["p_WhereCondition"] = StrWhere;
            // Uses sql_table_erpv, while GetList's PIM calls use sql_table_erp.
            dt = stock.sql_table_erpv("Androidsp_Sales_JsInfo", dt, ItemsList).Copy();
            #endregion
            return dt;
        }
        /// <summary>
        /// 运行存储过程
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="StrWhere"></param>
        /// <returns></returns>
        public DataTable ExecQPProcedure(DbHelperSQL stock, string StypeId, string Cmode, string Operatorid, string StrWhere)
        {
            // Same procedure as ExecProcedure but with a different parameter set.
            DataTable dt = new DataTable();
            #region 数据返回
            Dictionary<string, object> ItemsList = new Dictionary<string, object>();
            // Add throws on a duplicate key, so each parameter name may appear only once in this
            // list.
            ItemsList.Add("p_Cmode", Cmode);
            // p_TableId is the char '0' here, while ExecProcedure passes the string "0".
            ItemsList.Add("p_TableId", '0');
            ItemsList.Add("p_FirstTimeS", System.DateTime.Now.ToString("yyyy-MM-dd"));
            ItemsList.Add("p_FirstTimeE", System.DateTime.Now.ToString("yyyy-MM-dd"));
            // The only input-dependent branch in this method: a Cmode of "skj" selects "Xpdy", and
            // any other value selects "Fqfs".
            if (Cmode == "skj")  // //小票打印查询
            {
                ItemsList.Add("p_clamb_nm", "Xpdy");
            }
            else
            {
                ItemsList.Add("p_clamb_nm", "Fqfs");
            }
            ItemsList.Add("p_nas_na", "");
            ItemsList.Add("p_SkInfoRuleFile", "");
            ItemsList.Add("p_VoteRuleFile", "");
            ItemsList.Add("p_BillConf", "");
            ItemsList.Add("p_WasConf", "");
            ItemsList.Add("p_TicketConf", "");
            ItemsList.Add("p_PosCheckFlag", "");
            ItemsList.Add("p_PosCheckType", "");
            // p_ReportMode is the integer 1 here, while ExecProcedure passes the string "1".
            ItemsList.Add("p_ReportMode", 1);
            ItemsList.Add("p_PageNumbers", 1);
            ItemsList.Add("p_GuideCode", Operatorid);
            ItemsList.Add("p_OpGuideCode", "");
            ItemsList.Add("p_SaleOutOrgType", "");
            ItemsList.Add("p_OrgExcType", "");
            ItemsList.Add("p_TeamType", "");
            ItemsList.Add("p_UnitType", "");
            ItemsList.Add("p_CountryType", "");
            // p_OrgExcCode is "*" here, where the other calls pass an empty string.
            ItemsList.Add("p_OrgExcCode", "*");
            ItemsList.Add("p_TeamCode", "");
            ItemsList.Add("p_OrgExcNames", "");
            ItemsList.Add("p_OrgExcNamesB", "");
            ItemsList.Add("p_ReportType", "1");
            // The "StypeId" key always gets the literal "Fqfs", whatever the caller passes.
            ItemsList.Add("StypeId", "Fqfs");
            ItemsList.Add("p_UnitName", "");
            // The caller's StypeId is sent as p_UnitCode instead of under the "StypeId" key.
            ItemsList.Add("p_UnitCode", StypeId);
            ItemsList.Add("p_WhereCondition", StrWhere);
            // Copy() hands back a table separate from the one the helper filled, so GetList can
            // add a column and delete rows.
            dt = stock.sql_table_erpv("Androidsp_Sales_JsInfo", dt, ItemsList).Copy();
            #endregion
            return dt;
        }
    }
}
