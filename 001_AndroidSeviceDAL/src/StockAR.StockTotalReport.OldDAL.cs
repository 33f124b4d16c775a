/*
 * Builds a small purchase and stock summary table by assembling SQL text for the given edition
 * name and running it through the DbHelperSQL that the caller passes in. The id lists are first
 * rewritten by ToSqlInList so they can go inside in(...), and then a switch on EditionName picks a
 * branch. Each active branch runs its queries in a fixed order: a bill count whose result table
 * becomes the returned table, then a count of purchase order lines written into GoodsNumber, then
 * quantities written into FUnsendQty and ReceiveQty. The later steps only fill rows that the first
 * query produced. The login id and the KNum, PNum, ANum and BNum flags decide how far each query
 * is narrowed.
 */
using System;
using System.Linq;
using System.Text;
using Maticsoft.DBUtility;
using AndroidSevice.Model;
using System.Data;
using System.Globalization;

namespace AndroidSevice.DAL
{
    public partial class GetStockReport
    {
        /// <summary>
        /// Returns the table from the branch whose case label equals EditionName; an edition with
        /// no case label gets an empty DataTable with no columns. The flags are only ever compared
        /// with the empty string, so a null flag takes the same branch as a non-empty one. The
        /// login "admin" is matched exactly and case-sensitively. KTypeID_ and stypeid must be
        /// empty rather than null on the active branches, because their ToString calls run on the
        /// value that ToSqlInList returns, and a null input comes back as null.
        /// </summary>
        public DataTable GetStockARTotalReport(string EditionName, DbHelperSQL stock, string stypeid, string KTypeID_, string Loginid,
                                               string KNum, string PNum, string ANum, string BNum)
        {
            // This table is returned unchanged when the edition's case only breaks.
            DataTable dt = new DataTable();
            DataTable dtCount;
            DataTable dtQty;
            StringBuilder sb = new StringBuilder();
            string str = "";
            string str2 = "";
            // The login id is always spliced between single quotes, so each quote is doubled (a'b
            // becomes a''b). A null login becomes an empty string here, but the comparisons with
            // "admin" still use the raw Loginid.
            string loginSql = (Loginid ?? "").Replace("'", "''");
            // Rewrites the comma lists so that numbers stay bare and text is quoted, making them
            // ready for in(...); see ToSqlInList.
            KTypeID_ = ToSqlInList(KTypeID_);
            stypeid = ToSqlInList(stypeid);
            switch (EditionName)
            {
                // The editions from here through the one with the 35733 suffix break at once and
                // return the empty table.
                case "SW6_YJ_33151_初版":
                    break;
                case "SW6_VXERP_33169_初版":
                    break;
                case "SW6_WFERP_33222_初版":
                    break;
                case "SW6_ZH_35185_初版":
                    break;
                case "SW6_XXZKJ_35725_初版":
                    break;
                case "SW6_VERP_35723_初版":
                    break;
                case "SW6_LXERP_36198_末版":
                    break;
                case "SW6_ZR_36262_末版":
                    break;
                case "SW6_GQ_36311_末版":
                    break;
                case "SW6_LH_36440_末版":
                    break;
                case "SW6_DKWM_35733_初版":
                    break;
                // These editions share one three-query branch; the edition with the 39215 suffix
                // and the others in that later group repeat its first and last steps.
                case "SW6_BXT_33235_初版":
                case "SW6_DKWM_33907":
                case "SW6_KJ_37256":
                case "SW6_YM_37259":
                case "SW6_CZ_37260":
                case "SW6_DL_37262":
                case "SW6_CY_37263":
                case "SW6_HF_37255":
                case "SW6_KF_37257":
                case "SW6_GZ_37265":
                case "SW6_ZY_37266":
                case "SW6_CS_37264":
                case "SW6_WH_37258":
                case "SW6_CD_37268":
                    // str2 decides how far the bill count is narrowed. For "admin" or an empty
                    // KNum it adds no login text. For an empty PNum it adds the quoted login.
                    // Otherwise it also limits KTypeID to the KType rows whose UserID is the
                    // login.
                    if (Loginid == "admin")
                        str2 = @"();";
                    else if (KNum == "")
                        str2 = @"();";
                    else if (PNum == "")
                        str2 = @"('" + loginSql + @"');";
                    else
                        str2 = @"('" + loginSql + @"') and (KTypeID in(select KTypeID from KType where UserID='" + loginSql + @"'));";
                    // The warehouse filter is added only when the normalized list is non-empty;
                    // for example "3,5" adds " and B.KTypeID in(3,5)".
                    if (KTypeID_.ToString() != "")
                        str = @" and B.KTypeID in(" + KTypeID_ + ")";
                    // The result of this count becomes dt itself, so its rows are the ones every
                    // later step writes into.
                    sb.Append(@"select count(*) as GoodsNumber from(select DISTINCT GUID from ICStockBill  where FManagerType=1 " + str2 + " " + str);
                    dt = stock.Query(sb.ToString()).Tables[0];
                    // The count column is added only if the query result lacks it, so the
                    // assignment below always has a target column.
                    if (!dt.Columns.Contains("GoodsNumber"))
                    { dt.Columns.Add("GoodsNumber", Type.GetType("System.String")); }
                    // sb, str and str2 are reused for each query, so they are cleared before the
                    // next one is built.
                    sb = new StringBuilder();
                    str = "";
                    str2 = "";
                    // ANum narrows the order count. "admin" adds nothing. An empty ANum adds only
                    // an opening parenthesis. Otherwise rows qualify by relation status, finish
                    // flag or ownership by the login.
                    if (Loginid == "admin")
                        str2 = "";
                    else if (ANum == "")
                        str2 = @"(";
                    else
                        str2 = @"(s.RelationStatus = '1' or s.Finish = '1' or s.UserID = '" + loginSql + @"') and";
                    // Counts material ids from lines of checked orders (CheckDate not null) that
                    // find no matching interid in POOrderEntryclose; the left join followed by
                    // "b.interid is null" keeps only the unmatched lines.
                    sb.Append(@"select count(*) from (select  goodsid from 
                                                    (select EntryID,FMaterialID as goodsid,FRelatedID as baseid  from  
                                                    POOrderEntry where InterID in  (select interid from POOrder s where " + str2 + @" CheckDate is not null))
                                                    as a
                                                     left outer join
                                                    (select interid,FID as baseid from POOrderEntryclose )as b
                                                    on  a.goodsid=b.interid  where b.interid is null)");
                    dtCount = stock.Query(sb.ToString()).Tables[0];
                    // The first cell of the count overwrites GoodsNumber in every row of dt; if dt
                    // has no rows, nothing is written.
                    if (dtCount.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            dr["GoodsNumber"] = dtCount.Rows[0][0].ToString();
                        }
                    }

                    // Both quantity columns are created as strings before they are filled, so rows
                    // keep them unset when the quantity query returns nothing.
                    if (!dt.Columns.Contains("FUnsendQty")) { dt.Columns.Add("FUnsendQty", Type.GetType("System.String")); }
                    if (!dt.Columns.Contains("ReceiveQty")) { dt.Columns.Add("ReceiveQty", Type.GetType("System.String")); }
                    sb = new StringBuilder();
                    str = "";
                    str2 = "";
                    // BNum narrows the quantity query in the same way ANum narrows the count, but
                    // without the relation status test.
                    if (Loginid == "admin")
                        str2 = "";
                    else if (BNum == "")
                        str2 = @"(";
                    else
                        str2 = @"(s.Finish = '1' or s.UserID = '" + loginSql + @"') and";
                    // Returns one row per qualifying order line (checked order, non-empty
                    // FSourceQty, FMapNumber 'NONE') and does not sum them.
                    sb.Append(@"select quantity,FSourceQty,goodsid from (select quantity,FSourceQty,interid as goodsid,RelationStatus,Finish from POOrderEntry where InterID in (select interid from POOrder where CheckDate is not null) )as s
                                 where " + str2 + @" FSourceQty != '' and FMapNumber = 'NONE' ");
                    dtQty = stock.Query(sb.ToString()).Tables[0];
                    // Only the first returned line is copied; the query has no ORDER BY, so the
                    // database decides which line that is.
                    if (dtQty.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            dr["FUnsendQty"] = dtQty.Rows[0][0].ToString();
                            dr["ReceiveQty"] = dtQty.Rows[0][1].ToString();
                        }
                    }
                    break;
                case "SW6_AY_37267":
                case "SW6_HX_37261":
                case "SW6_CJ_37252":
                case "SW6_HD_37253":
                case "SW6_DT_37254":
                case "SW6_JC_37253":
                case "SW6_HK_37261":
                case "SW6_YC_37253":
                case "SW6_NMDC_37267":
                case "SW6_FTYM_37259":
                case "SW6_FTHX_37261":
                case "SW6_FTCZ_37260":
                case "SW6_FTCD_37268":
                case "SW6_YXERP_38269":
                case "SW6_FTWXWG_38457":
                case "SW6_ZYZK_38388":
                case "SW6_HYQT_38396":
                    // In this group each of str3 to str6 filters the column that goes with one
                    // bill status: biller for status 0, checker for 1, FSManagerID for 2 and
                    // FFManagerID for 3.
                    string str3 = "";
                    string str4 = "";
                    string str5 = "";
                    string str6 = "";
                    // "admin" only requires that each role column is filled in.
                    if (Loginid == "admin")
                    {
                        str3 = @" and B.FBillerID is not null";
                        str4 = @" and B.FCheckerID is not null";
                        str5 = @" and B.FSManagerID is not null";
                        str6 = @" and B.FFManagerID is not null";
                    }
                    else
                    {
                        // An empty KNum gives the same unrestricted filters as "admin".
                        if (KNum == "")
                        {
                            str3 = @" and B.FBillerID is not null";
                            str4 = @" and B.FCheckerID is not null";
                            str5 = @" and B.FSManagerID is not null";
                            str6 = @" and B.FFManagerID is not null";
                        }
                        else if (PNum == "")
                        {
                            // With an empty PNum, each status only counts bills where the matching
                            // role is the login.
                            str3 = @" and B.FBillerID in('" + loginSql + @"')";
                            str4 = @" and B.FCheckerID in('" + loginSql + @"')";
                            str5 = @" and B.FSManagerID in('" + loginSql + @"')";
                            str6 = @" and B.FFManagerID in('" + loginSql + @"')";
                        }
                        else
                        {
                            // Otherwise the role must be the login, and the bill's KTypeID must
                            // also belong to a KType row owned by the login.
                            str3 = @" and B.FBillerID in('" + loginSql + @"') and B.KTypeID in(select KTypeID from KType where UserID='" + loginSql + @"')";
                            str4 = @" and B.FCheckerID in('" + loginSql + @"') and B.KTypeID in(select KTypeID from KType where UserID='" + loginSql + @"')";
                            str5 = @" and B.FSManagerID in('" + loginSql + @"') and B.KTypeID in(select KTypeID from KType where UserID='" + loginSql + @"')";
                            str6 = @" and B.FFManagerID in('" + loginSql + @"') and B.KTypeID in(select KTypeID from KType where UserID='" + loginSql + @"')";
                        }
                    }
                    // Adds four counts with union all and sums them into a single row. For
                    // example, 3 unchecked, 1 checked, 0 status-2 and 2 status-3 bills give
                    // GoodsNumber 6.
                    sb.Append(@"select sum(GoodsNumber) as GoodsNumber from (");
                    sb.Append(@"select count(*) as GoodsNumber from ICStockBill B");
                    // For status 0 the list is matched against KTypeID; statuses 1 and 2 match it
                    // against FSCStockID and status 3 against FDCStockID.
                    sb.Append(@" where B.FManagerType=1 " + str3 + (string.IsNullOrEmpty(KTypeID_) ? "" : @" and B.KTypeID in(" + KTypeID_ + @")") + @" and B.FStatus=0");
                    sb.Append(@" union all select count(*) as GoodsNumber from ICStockBill B");
                    sb.Append(@" where B.FManagerType=1 " + str4 + (string.IsNullOrEmpty(KTypeID_) ? "" : @" and B.FSCStockID in(" + KTypeID_ + @")") + @" and B.FStatus=1");
                    sb.Append(@" union all");
                    sb.Append(@" select count(*) as GoodsNumber from ICStockBill B");
                    sb.Append(@" where B.FManagerType=1 " + str5 + (string.IsNullOrEmpty(KTypeID_) ? "" : @" and B.FSCStockID in(" + KTypeID_ + @")") + @" and B.FStatus=2");
                    sb.Append(@" union all");
                    sb.Append(@" select count(*) as GoodsNumber from ICStockBill B");
                    sb.Append(@" where B.FManagerType=1 " + str6 + (string.IsNullOrEmpty(KTypeID_) ? "" : @" and B.FDCStockID in(" + KTypeID_ + @")") + @" and B.FStatus=3");
                    sb.Append(@") as t");
                    // An aggregate with no GROUP BY returns exactly one row, so dt here has a
                    // single row.
                    dt = stock.Query(sb.ToString()).Tables[0];
                    if (!dt.Columns.Contains("GoodsNumber"))
                    { dt.Columns.Add("GoodsNumber", Type.GetType("System.String")); }
                    sb = new StringBuilder();
                    str = "";
                    str2 = "";
                    string str7 = "";
                    string str8 = "";
                    // str7 always requires a checked order. A non-admin user with a non-empty ANum
                    // also needs FStatus 0 and orders whose UserID is the login.
                    if (Loginid == "admin")
                    {
                        str7 = @"b.CheckDate is not null";
                        str8 = "";
                    }
                    else if (ANum == "")
                    {
                        str7 = @"b.CheckDate is not null";
                        str8 = "";
                    }
                    else
                    {
                        str7 = @"b.CheckDate is not null and b.FStatus = 0";
                        str8 = @" and b.UserID = '" + loginSql + @"'";
                    }
                    // The StockARMode setting is read, but each of its branches, and the branch
                    // taken when the setting row is missing, appends the same query text, so the
                    // mode does not change the count.
                    string strSql = @"select Value from SysConfig where Name = 'StockARMode'";
                    DataTable dtConfig = stock.Query(strSql).Tables[0];
                    if (dtConfig.Rows.Count > 0)
                    {
                        if (dtConfig.Rows[0][0].ToString() == "")
                        {
                            // Counts distinct material ids over order lines joined to their order
                            // header, under the str7 and str8 conditions.
                            sb.Append(@"select count(*) as GoodsCount from (");
                            sb.Append(@"select distinct a.FMaterialID from POOrderEntry a join POOrder b on (a.InterID = b.InterID)");
                            sb.Append(@" where " + str7 + @" " + str8 + @") as t");
                        }
                        else if (dtConfig.Rows[0][0].ToString() == "1")
                        {
                            sb.Append(@"select count(*) as GoodsCount from (");
                            sb.Append(@"select distinct a.FMaterialID from POOrderEntry a join POOrder b on (a.InterID = b.InterID)");
                            sb.Append(@" where " + str7 + @" " + str8 + @") as t");
                        }
                        else if (dtConfig.Rows[0][0].ToString() == "2")
                        {
                            sb.Append(@"select count(*) as GoodsCount from (");
                            sb.Append(@"select distinct a.FMaterialID from POOrderEntry a join POOrder b on (a.InterID = b.InterID)");
                            sb.Append(@" where " + str7 + @" " + str8 + @") as t");
                        }
                        else
                        {
                            sb.Append(@"select count(*) as GoodsCount from (");
                            sb.Append(@"select distinct a.FMaterialID from POOrderEntry a join POOrder b on (a.InterID = b.InterID)");
                            sb.Append(@" where " + str7 + @" " + str8 + @") as t");
                        }
                    }
                    else
                    {
                        sb.Append(@"select count(*) as GoodsCount from (");
                        sb.Append(@"select distinct a.FMaterialID from POOrderEntry a join POOrder b on (a.InterID = b.InterID)");
                        sb.Append(@" where " + str7 + @" " + str8 + @") as t");
                    }
                    // Unlike the other branches, this count is read by column name (GoodsCount),
                    // so the alias in the query text must stay the same.
                    dtCount = stock.Query(sb.ToString()).Tables[0];
                    if (dtCount.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            dr["GoodsNumber"] = dtCount.Rows[0]["GoodsCount"].ToString();
                        }
                    }

                    if (!dt.Columns.Contains("FUnsendQty")) { dt.Columns.Add("FUnsendQty", Type.GetType("System.String")); }
                    if (!dt.Columns.Contains("ReceiveQty")) { dt.Columns.Add("ReceiveQty", Type.GetType("System.String")); }
                    // str and str2 are now whole conditions inside "and (...)". "1=1" keeps that
                    // syntax valid when no narrowing applies.
                    if (Loginid == "admin")
                    {
                        str = @"1=1";
                        str2 = @"1=1";
                    }
                    else if (BNum == "")
                    {
                        str = @"1=1";
                        str2 = @"1=1";
                    }
                    else
                    {
                        // With a non-empty BNum, orders must belong to the login, and lines must
                        // have FrelateIds different from the login or null.
                        str = @"POOrder.UserID = '" + loginSql + @"'";
                        str2 = @"a.FrelateIds != '" + loginSql + @"' or a.FrelateIds is null";
                    }
                    sb = new StringBuilder();
                    // Returns one row per unstopped line of a checked order. The totals are worked
                    // out below in C#, not in SQL.
                    sb.Append(@"select a.quantity as FUnsendQty,a.FSourceQty as ReceiveQty from POOrderEntry a");
                    sb.Append(@" join POOrder on (POOrder.interid = a.interid)");
                    sb.Append(@" where POOrder.CheckDate is not null and a.StopIs = '0'");
                    sb.Append(@" and (" + str + @")");
                    sb.Append(@" and (" + str2 + @")");
                    sb.Append(@" and a.FSourceQty != ''");
                    sb.Append(@" and a.FMapNumber = 'NONE'");
                    dtQty = stock.Query(sb.ToString()).Tables[0];
                    if (dtQty.Rows.Count > 0)
                    {
                        // The totals start at zero but are written only when at least one line
                        // came back.
                        double quantity = 0;
                        double FSourceQty = 0;
                        for (int i = 0; i < dtQty.Rows.Count; i++)
                        {
                            quantity += double.Parse(dtQty.Rows[i]["FUnsendQty"].ToString());
                            FSourceQty += double.Parse(dtQty.Rows[i]["ReceiveQty"].ToString());
                        }
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Both totals are written into every row of dt as strings, formatted
                            // in the current culture.
                            dr["FUnsendQty"] = quantity.ToString();
                            dr["ReceiveQty"] = FSourceQty.ToString();
                        }
                    }
                    break;
                // The braces give this group its own scope for strType, which the single-edition
                // case further down declares again.
                case "SW6_FTDLWLKJ_38628":
                case "SW6_WJHD_38677":
                case "SW6_BTKJ_38601":
                case "SW6_ACSK_38497":
                case "SW6_LVSW_38850":
                case "SW6_YXYL_39213":
                case "SW6_XDQC_39214":
                case "SW6_XDQC_HUB_39257":
                case "SW6_XDQC_ZSSH_39256":
                case "SW6_XDQC_WXH_39258":
                case "SW6_XDQC_XH_39259":
                case "SW6_XDQC_BY_39260":
                case "SW6_XDQC_TAi_39261":
                case "SW6_XDQC_CQMH_39262":
                case "SW6_XDQC_CQJY_39263":
                case "SW6_LYDL_39216":
                    {
                        string strType = "";
                        // The type filter is appended after the warehouse filter, and only when
                        // the normalized list is non-empty.
                        if (stypeid.ToString() != "")
                            strType = @" and STypeID in(" + stypeid + ")";
                        // Here str2 carries its own " and UserID in(...)" prefix, so empty text
                        // leaves the bill count unnarrowed.
                        if (Loginid == "admin")
                            str2 = @" ";
                        else if (KNum == "")
                            str2 = @" ";
                        else if (PNum == "")
                            str2 = @" and UserID in('" + loginSql + @"');";
                        else
                            str2 = @" and UserID in('" + loginSql + @"') and (KTypeID in(select KTypeID from KType where UserID='" + loginSql + @"'));";
                        if (KTypeID_.ToString() != "")
                            str = @" and B.KTypeID in(" + KTypeID_ + ")";
                        sb.Append(@"select count(*) as GoodsNumber from(select DISTINCT GUID from ICStockBill  where FManagerType=1 " + str2 + @" " + str + strType);
                        dt = stock.Query(sb.ToString()).Tables[0];
                        if (!dt.Columns.Contains("GoodsNumber"))
                        { dt.Columns.Add("GoodsNumber", Type.GetType("System.String")); }
                        sb = new StringBuilder();
                        str = "";
                        str2 = "";
                        if (Loginid == "admin")
                            str2 = "";
                        else if (ANum == "")
                            str2 = @" (";
                        else
                            str2 = @" (s.UserID = '" + loginSql + @"') and";
                        // Counts lines of checked orders whose status is not 2, that have a
                        // non-empty Qty and FMapNumber 'NONE', and whose rbnid does not appear in
                        // POOrderEntryClose.
                        sb.Append(@" select count(*) from (select quantity ,rbnid as goodsid,UserID,Qty,FMapNumber from POOrderEntry where InterID in (select interid from POOrder where status!=2 and CheckDate is not null))as s
where " + str2 + @"    Qty != '' and FMapNumber = 'NONE' and goodsid not in (select rbnId as goodsid from POOrderEntryClose)");
                        dtCount = stock.Query(sb.ToString()).Tables[0];
                        if (dtCount.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                dr["GoodsNumber"] = dtCount.Rows[0][0].ToString();
                            }
                        }

                        if (!dt.Columns.Contains("FUnsendQty")) { dt.Columns.Add("FUnsendQty", Type.GetType("System.String")); }
                        if (!dt.Columns.Contains("ReceiveQty")) { dt.Columns.Add("ReceiveQty", Type.GetType("System.String")); }
                        sb = new StringBuilder();
                        str = "";
                        str2 = "";
                        // "admin" adds no line filter. An empty BNum keeps only related lines.
                        // Otherwise, finished lines also qualify, and the status-1 part is limited
                        // to orders owned by the login.
                        if (Loginid == "admin")
                            str2 = "";
                        else if (BNum == "")
                            str2 = @" and a.RelationStatus = '1'";
                        else
                        {
                            str2 = @" and (a.RelationStatus = '1' or a.Finish = '1')";
                            str = @" and POOrder.UserID = '" + loginSql + @"'";
                        }
                        // Two aggregates joined with union all always give two rows. Row 0 sums
                        // status-0, unstopped lines and row 1 sums status-1 lines.
                        sb.Append(@"select sum(a.quantity) FUnsendQty,sum(FSourceQty) ReceiveQty from POOrderEntry a");
                        sb.Append(@"  join POOrder on (POOrder.interid = a.interid)");
                        sb.Append(@" where status = '0' and a.StopIs = '0'");
                        sb.Append(@" " + str2 + @" and a.Qty != ''");
                        sb.Append(@" and FMapNumber = 'NONE'");
                        sb.Append(@" union all select sum(a.quantity) FUnsendQty,sum(FSourceQty) ReceiveQty from POOrderEntry a join POOrder on (POOrder.interid = a.interid) where status = '1'");
                        sb.Append(@" and a.Qty != ''" + str);
                        dtQty = stock.Query(sb.ToString()).Tables[0];
                        if (dtQty.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                // FUnsendQty comes from the status-0 row and ReceiveQty from the
                                // status-1 row; this depends on union all keeping the two parts in
                                // this order.
                                dr["FUnsendQty"] = dtQty.Rows[0]["FUnsendQty"].ToString();
                                dr["ReceiveQty"] = dtQty.Rows[1]["ReceiveQty"].ToString();
                            }
                        }
                    }
                    break;
                // This group matches the first shared branch in its bill count and quantity steps;
                // only the order-line count query differs.
                case "SW6_HSZX_39215":
                case "SW6_LSJ_39216":
                case "SW6_DJYD_39241":
                case "SW6_NTKJ_39243":
                case "SW6_JKD_39245":
                case "SW6_SJSY_39251":
                case "SW6_CSYL_39245":
                    if (Loginid == "admin")
                        str2 = @"();";
                    else if (KNum == "")
                        str2 = @"();";
                    else if (PNum == "")
                        str2 = @"('" + loginSql + @"');";
                    else
                        str2 = @"('" + loginSql + @"') and (KTypeID in(select KTypeID from KType where UserID='" + loginSql + @"'));";
                    if (KTypeID_.ToString() != "")
                        str = @" and B.KTypeID in(" + KTypeID_ + ")";
                    sb.Append(@"select count(*) as GoodsNumber from(select DISTINCT GUID from ICStockBill  where FManagerType=1 " + str2 + " " + str);
                    dt = stock.Query(sb.ToString()).Tables[0];
                    if (!dt.Columns.Contains("GoodsNumber"))
                    { dt.Columns.Add("GoodsNumber", Type.GetType("System.String")); }
                    sb = new StringBuilder();
                    str = "";
                    str2 = "";
                    if (Loginid == "admin")
                        str2 = "";
                    else if (ANum == "")
                        str2 = @"(";
                    else
                        str2 = @"(s.RelationStatus = '1' or s.Finish = '1' or s.UserID = '" + loginSql + @"') and";
                    // This count joins POOrderEntry and POOrderEntryclose through column names
                    // used only in this branch; as elsewhere, its first cell becomes GoodsNumber.
                    sb.Append(@"select count(*) from (select resficeg from  
(select ngi6452o,etsiher,s1rorf3,auxigife as resficeg  from  
POOrderEntry where fitsnoc in  (select fitsnoc from POOrder E where" + str2 + @" evonsippa is not null)) as a
left outer join
(select fid as baseflecretni,interid as secnId from POOrderEntryclose )as b
on a.resficeg=b.secnId where b.secnId is null
)	as c
								inner join 
								(select gnilwod as resficeg  from POOrderEntryclose)as d 
								on  c.resficeg=d.resficeg ");
                    dtCount = stock.Query(sb.ToString()).Tables[0];
                    if (dtCount.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            dr["GoodsNumber"] = dtCount.Rows[0][0].ToString();
                        }
                    }

                    if (!dt.Columns.Contains("FUnsendQty")) { dt.Columns.Add("FUnsendQty", Type.GetType("System.String")); }
                    if (!dt.Columns.Contains("ReceiveQty")) { dt.Columns.Add("ReceiveQty", Type.GetType("System.String")); }
                    sb = new StringBuilder();
                    str = "";
                    str2 = "";
                    if (Loginid == "admin")
                        str2 = "";
                    else if (BNum == "")
                        str2 = @"(";
                    else
                        str2 = @"(s.Finish = '1' or s.UserID = '" + loginSql + @"') and";
                    // This is the same per-line quantity query as the first shared branch, and
                    // only its first returned row is used.
                    sb.Append(@"select quantity,FSourceQty,goodsid from (select quantity,FSourceQty,interid as goodsid,RelationStatus,Finish from POOrderEntry where InterID in (select interid from POOrder where CheckDate is not null) )as s
                                 where " + str2 + @" FSourceQty != '' and FMapNumber = 'NONE' ");
                    dtQty = stock.Query(sb.ToString()).Tables[0];
                    if (dtQty.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            dr["FUnsendQty"] = dtQty.Rows[0][0].ToString();
                            dr["ReceiveQty"] = dtQty.Rows[0][1].ToString();
                        }
                    }
                    break;
                // This edition follows the group above, except for which order lines the count
                // leaves out.
                case "SW6_HNGS_39245":
                    {
                        string strType = "";
                        if (stypeid.ToString() != "")
                            strType = @" and STypeID in(" + stypeid + ")";
                        if (Loginid == "admin")
                            str2 = @" ";
                        else if (KNum == "")
                            str2 = @" ";
                        else if (PNum == "")
                            str2 = @" and UserID in('" + loginSql + @"');";
                        else
                            str2 = @" and UserID in('" + loginSql + @"') and (KTypeID in(select KTypeID from KType where UserID='" + loginSql + @"'));";
                        if (KTypeID_.ToString() != "")
                            str = @" and B.KTypeID in(" + KTypeID_ + ")";
                        sb.Append(@"select count(*) as GoodsNumber from(select DISTINCT GUID from ICStockBill  where FManagerType=1 " + str2 + @" " + str + strType);
                        dt = stock.Query(sb.ToString()).Tables[0];
                        if (!dt.Columns.Contains("GoodsNumber"))
                        { dt.Columns.Add("GoodsNumber", Type.GetType("System.String")); }
                        sb = new StringBuilder();
                        str = "";
                        str2 = "";
                        if (Loginid == "admin")
                            str2 = "";
                        else if (ANum == "")
                            str2 = @"(";
                        else
                            str2 = @"(s.UserID = '" + loginSql + @"') and";
                        // A line is left out when its rbnid is the FSourceEntryID of a
                        // POOrderStepDisposalBill row with FStepStatus 3.
                        sb.Append(@" select count(*) from (select quantity ,rbnid as goodsid,UserID,Qty,FMapNumber from POOrderEntry where InterID in (select interid from POOrder where status!=2 and CheckDate is not null))as s
where " + str2 + @"    Qty != '' and FMapNumber = 'NONE' and goodsid not in (select FSourceEntryID as goodsid from POOrderStepDisposalBill where FStepStatus=3)");
                        dtCount = stock.Query(sb.ToString()).Tables[0];
                        if (dtCount.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                dr["GoodsNumber"] = dtCount.Rows[0][0].ToString();
                            }
                        }

                        if (!dt.Columns.Contains("FUnsendQty")) { dt.Columns.Add("FUnsendQty", Type.GetType("System.String")); }
                        if (!dt.Columns.Contains("ReceiveQty")) { dt.Columns.Add("ReceiveQty", Type.GetType("System.String")); }
                        sb = new StringBuilder();
                        str = "";
                        str2 = "";
                        if (Loginid == "admin")
                            str2 = "";
                        else if (BNum == "")
                            str2 = @" and a.RelationStatus = '1'";
                        else
                        {
                            str2 = @" and (a.RelationStatus = '1' or a.Finish = '1')";
                            str = @" and POOrder.UserID = '" + loginSql + @"'";
                        }
                        sb.Append(@"select sum(a.quantity) FUnsendQty,sum(FSourceQty) ReceiveQty from POOrderEntry a");
                        sb.Append(@"  join POOrder on (POOrder.interid = a.interid)");
                        sb.Append(@" where status = '0' and a.StopIs = '0'");
                        sb.Append(@" " + str2 + @" and a.Qty != ''");
                        sb.Append(@" and FMapNumber = 'NONE'");
                        sb.Append(@" union all select sum(a.quantity) FUnsendQty,sum(FSourceQty) ReceiveQty from POOrderEntry a join POOrder on (POOrder.interid = a.interid) where status = '1'");
                        sb.Append(@" and a.Qty != ''" + str);
                        dtQty = stock.Query(sb.ToString()).Tables[0];
                        if (dtQty.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                dr["FUnsendQty"] = dtQty.Rows[0]["FUnsendQty"].ToString();
                                dr["ReceiveQty"] = dtQty.Rows[1]["ReceiveQty"].ToString();
                            }
                        }
                    }
                    break;
            }
            // dt is either the empty table or the result of the first query with the added columns
            // filled in.
            return dt;
        }

        /// <summary>
        /// Rewrites a comma-separated list into SQL in-list items. Numeric items stay bare, and
        /// other items are quoted with their inner quotes doubled. For example, "1,
        /// 2.5,abc,'x',o'k" becomes "1,2.5,'abc','x','o''k'".
        /// </summary>
        private static string ToSqlInList(string list)
        {
            // Null and empty input come back unchanged, so a null list stays null for the caller.
            if (string.IsNullOrEmpty(list))
                return list;
            string[] items = list.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                decimal number;
                // Only a sign and a decimal point are allowed, parsed with the invariant culture,
                // so "-3" and "2.5" stay bare while "1e5" or "1 000" get quoted. Empty items such
                // as the middle of "1,,2" are kept empty.
                if (item.Length == 0 || decimal.TryParse(item, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
                {
                    items[i] = item;
                    continue;
                }
                // An item already wrapped in quotes is unwrapped and un-escaped first, so "'x'"
                // ends up as 'x' and is not quoted twice.
                if (item.Length >= 2 && item[0] == '\'' && item[item.Length - 1] == '\'')
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                items[i] = "'" + item.Replace("'", "''") + "'";
            }
            // The list is joined again with plain commas; the spaces removed by Trim are not put
            // back.
            return string.Join(",", items);
        }
    }
}
