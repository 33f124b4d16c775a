/*
 * Handles bill submission through the DbHelperSQL passed into each data method; the class keeps no
 * state of its own. Lookups build SQL text with the id inlined and read only the first row of the
 * first result table. Most status changes and posting go to stored procedures in the
 * ERP.SUBMITBILL schema, and the boolean methods return whatever IsRunProcedure reports. The
 * posting methods first turn a vchcode into a billnumberid and then pass it to the helper's
 * posting call, returning the table that call gives back.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据层
    /// </summary>
    public class SubmitBill
    {
        public SubmitBill()
        { }

        #region SubmitBill

        /// <summary>
        /// 是否单据正在提交
        /// </summary>
        public bool GetDaata(DbHelperSQL stock, string stockid)
        {

            StringBuilder Sqltext = new StringBuilder();
            // A null id becomes an empty string and each single quote is doubled so the value
            // stays inside the literal, e.g. O'Neil becomes O''Neil.
            Sqltext.Append(@"select * from dis_submitbill where fstockid='" + (stockid ?? "").Replace("'", "''") + "'");
            DataTable dt = stock.Query(Sqltext.ToString()).Tables[0];
            bool bl = false;
            // True only when a row exists and its first column parses to a positive integer; text
            // that is not an integer makes int.Parse throw instead of returning false.
            if (dt.Rows.Count > 0 && int.Parse(dt.Rows[0][0].ToString()) > 0)
                bl = true;
            return bl;
        }

        public bool fzGetDaata(DbHelperSQL stock, string stockid)
        {

            StringBuilder Sqltext = new StringBuilder();
            Sqltext.Append(@"select * from fz_submitbill where fstockid='" + (stockid ?? "").Replace("'", "''") + "'");
            DataTable dt = stock.Query(Sqltext.ToString()).Tables[0];
            bool bl = false;
            // Unlike GetDaata, any non-empty first column counts, so a stored 0 returns true here,
            // while a DBNull (which prints as an empty string) returns false.
            if (dt.Rows.Count > 0 && dt.Rows[0][0].ToString() != "")
                bl = true;
            return bl;
        }

        /// <summary>
        /// 已提交单据转入物流信息
        /// </summary>
        public DataTable HHPosting(DbHelperSQL stock, string vchcode, string editionname)
        {
            DataTable retdt = new DataTable();
            DataTable dt = new DataTable();
            // Only the first matching billnumberid is passed on to the posting call.
            dt = stock.Query("select billnumberid from dis_billnpriceandnature where vchcode='" + (vchcode ?? "").Replace("'", "''") + "'").Tables[0];
            if (dt.Rows.Count > 0)
                retdt = stock.sql_table_billposting("ERP.SUBMITBILL.rptBillPosting", dt.Rows[0][0].ToString(), retdt);

            // When no bill row matches, the empty table created above is returned unchanged.
            return retdt;
        }

        /// <summary>
        /// 已提交单据转入物流信息
        /// </summary>
        public DataTable Posting(DbHelperSQL stock, string vchcode)
        {
            DataTable retdt = new DataTable();
            // Same flow as HHPosting, but the vchcode is looked up in t_billnpriceandnature
            // instead of the dis_ table.
            DataTable dt = stock.Query("select billnumberid from t_billnpriceandnature where vchcode='" + (vchcode ?? "").Replace("'", "''") + "'").Tables[0];
            if (dt.Rows.Count > 0)
                retdt = stock.sql_table_billposting("ERP.SUBMITBILL.rptBillPosting", dt.Rows[0][0].ToString(), retdt);

            return retdt;
        }

        /// <summary>
        /// 手机网络卖转入物流信息
        /// </summary>
        /// <returns></returns>
        public DataTable FZNETPosting(DbHelperSQL stock, string BILLNUMBERID)
        {
            DataTable retdt = new DataTable();
            // The bill id goes straight to the helper with no vchcode lookup.
            retdt = stock.sql_table_fznetbillposting("ERP.SUBMITBILL.rptBillPosting", BILLNUMBERID, retdt);

            return retdt;
        }

        /// <summary>
        /// 分支转入物流信息
        /// </summary>
        /// <returns></returns>
        public bool FZPosting(DbHelperSQL stock, string stypeid, string oldvchcode, string yanshouid, string etypeid, string EditionName, string BillNumberID)
        {
            // Editions whose name contains 以销定仓 call the procedure with @BILLNUMBERID alone and
            // return, so the other arguments matter only on the path below.
            if (EditionName.Contains("以销定仓"))
            {
                IDataParameter[] parameter = new IDataParameter[1];
                parameter[0] = new SqlParameter("@BILLNUMBERID", BillNumberID);
                if (stock.IsRunProcedure("ERP.SUBMITBILL.pro_PHFZToPhone", parameter))
                    return true;
                else
                    return false;
            }
            //商品库存转入往来物流信息表明细
            IDataParameter[] parameters = new IDataParameter[7];
            // Other editions send all seven parameters to the same procedure, with @billstatus and
            // @tag fixed to empty strings.
            parameters[0] = new SqlParameter("@stypeid", stypeid);
            parameters[1] = new SqlParameter("@oldvchcode", oldvchcode);
            parameters[2] = new SqlParameter("@billstatus", "");
            parameters[3] = new SqlParameter("@yanshouid", yanshouid);
            parameters[4] = new SqlParameter("@tag", "");
            parameters[5] = new SqlParameter("@etypeid", etypeid);
            parameters[6] = new SqlParameter("@BILLNUMBERID", BillNumberID);

            if (stock.IsRunProcedure("ERP.SUBMITBILL.pro_PHFZToPhone", parameters))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 更新单据状态
        /// </summary>
        public bool YANHUOIsSubmitBill(DbHelperSQL stock, string BillNumberID, string Billtype)
        {
            IDataParameter[] parameters = new IDataParameter[1];
            parameters[0] = new SqlParameter("@BillNumberID", BillNumberID);
            // Calls the same procedure that IsSubmitBill uses for bill types it does not list.
            if (stock.IsRunProcedure("ERP.SUBMITBILL.pro_PHDHUPStatus", parameters))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 更新单据状态
        /// </summary>
        public bool IsSubmitBill(DbHelperSQL stock, string BillNumberID, string Billtype)
        {
            IDataParameter[] parameters = new IDataParameter[1];
            parameters[0] = new SqlParameter("@BillNumberID", BillNumberID);
            // Chooses the procedure by exact, case-sensitive match: SalesOrder and PurchaseReceive
            // each have their own, the eight sale and issue types share pro_PHXSToPhone, and
            // anything else, including null or "saleback" in lower case, falls to
            // pro_PHDHUPStatus.
            if (Billtype == "SalesOrder")
            {
                if (stock.IsRunProcedure("ERP.SUBMITBILL.pro_PHXSDDUPStatus", parameters))
                    return true;
                else
                    return false;
            }
            else if (Billtype == "PurchaseReceive")
            {
                if (stock.IsRunProcedure("ERP.SUBMITBILL.pro_PHJHUPStatus", parameters))
                    return true;
                else
                    return false;
            }
            else if (Billtype == "SaleIssue" || Billtype == "BuyAdjust" || Billtype == "POSGatheringIN" || Billtype == "AssistIssueIN" || Billtype == "SaleBackOfTheMachine" || Billtype == "SaleBack" || Billtype == "POSGathering" || Billtype == "AssistIssue")
            {
                //商品库存转入往来物流信息表明细
                if (stock.IsRunProcedure("ERP.SUBMITBILL.pro_PHXSToPhone", parameters))
                    return true;
                else
                    return false;
            }
            else
            {
                if (stock.IsRunProcedure("ERP.SUBMITBILL.pro_PHDHUPStatus", parameters))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// 审核单据
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="OperatorETypeID"></param>
        /// <param name="BillIndexType"></param>
        /// <param name="showReasonMx"></param>
        /// <returns></returns>
        public bool IsAuditingBill(DbHelperSQL stock, string OperatorETypeID, string BillIndexType, string showReasonMx)
        {
            string strSql = "";
            // These are used only for the status update when auditing reports "success".
            IDataParameter[] parameters1 = new IDataParameter[2];
            parameters1[0] = new SqlParameter("@OperatorETypeID", OperatorETypeID);
            parameters1[1] = new SqlParameter("@BillIndexType", BillIndexType);
            // Only "Incident" selects pro_PHInnLoadNumber; every other index type uses
            // pro_PHInnLoadAuditTime.
            if (BillIndexType == "Incident")
                strSql = "pro_PHInnLoadNumber";
            else
                strSql = "pro_PHInnLoadAuditTime";
            // The chosen name is run through Query, and the first cell of its first row becomes
            // the BillNumberID; an empty result makes Rows[0] throw.
            DataTable dt = stock.Query(strSql).Tables[0];
            string BillNumberID = dt.Rows[0][0].ToString();
            IDataParameter[] parameters = new IDataParameter[4];
            parameters[0] = new SqlParameter("@BillNumberID", BillNumberID);
            parameters[1] = new SqlParameter("@OperatorETypeID", OperatorETypeID);
            parameters[2] = new SqlParameter("@BillIndexType", BillIndexType);
            parameters[3] = new SqlParameter("@showReasonMx", showReasonMx);
            DataTable dt1 = new DataTable();
            dt1 = stock.RunProcedure("ERP.SUBMITBILL.pro_PHInnAuditingBill", parameters, dt1);
            // No result rows count as success. An info value of "success" runs the status update
            // and returns its outcome, and any other info returns false.
            if (dt1.Rows.Count > 0)
            {
                // The result table must carry an "info" column, and the text comparison is exact
                // and case-sensitive.
                if (dt1.Rows[0]["info"].ToString() == "success")
                {
                    if (stock.IsRunProcedure("ERP.SUBMITBILL.pro_PHBillNUpStatus", parameters1))
                        return true;
                    else
                        return false;
                }
                else
                    return false;

            }
            else
                return true;
        }

        /// <summary>
        /// 获得单据ID根据ID
        /// </summary>
        /// <returns></returns>
        public string GerVchcodeById(DbHelperSQL stock, string billnumberid)
        {
            string vchcode = string.Empty;
            // Looks the vchcode up by bill id with an index hint, and returns an empty string when
            // no row is found.
            string sql = @"select vchcode from dis_billnpriceandnature WITH(INDEX(IX_dis_billnpriceandnature1)) where billnumberid='" + (billnumberid ?? "").Replace("'", "''") + "'";
            DataTable dt = stock.Query(sql, 0).Tables[0];
            if (dt.Rows.Count > 0)
                vchcode = dt.Rows[0]["vchcode"].ToString();
            return vchcode;
        }
        #endregion
    }
}
