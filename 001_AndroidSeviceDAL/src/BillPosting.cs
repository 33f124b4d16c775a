/*
 * Checks the posting state of bills by matching whsprtbs rows against whsprtls rows, choosing
 * queries by comparing editionname with Orgvariable constants. GetBillcode turns a billnumberid
 * into its billcode. ifDataTrue builds on that code: it looks at the whsprtbs rows whose billcode
 * sorts after it and reports whether any of them lacks a matching whsprtls row. IfEXistsBillcode
 * answers whether a single bill already has whsprtls rows. Each method queries the DbHelperSQL it
 * is given and passes string values through SqlText before embedding them.
 */
using System; 
using System.Data;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
    /// <summary>
    ///BillPosting:数据访问层
    /// </summary>
    public class BillPosting
    {
        #region 组盘指令执行状态检测

        /// <summary>
        /// 是否存在相关子表母表指令
        /// </summary>
        public bool IfEXistsBillcode(Maticsoft.DBUtility.DbHelperSQL stock, string editionname, string billnumberid, string billtypeid)
        {
            // Stays false for editions outside the case list, for an unknown billnumberid, and
            // when whsprtls has no matching row.
            bool Success = false;
            string strSql = "";
            string strSql2 = "";
            switch (editionname)
            {
                case Orgvariable.MaticsoftSrmDatabase:
                case Orgvariable.PrivovelCarDatabase:
                case Orgvariable.ElvevoPrivovelDatabase:
                case Orgvariable.HuizhouPrivovelDatabase:
                case Orgvariable.SmallSrmDatabase:
                case Orgvariable.RenrobexSrmCarDatabase:
                case Orgvariable.SytalinSrmDatabase:
                case Orgvariable.QuateVikSrmDatabase:
                case Orgvariable.ElroDorSrmDatabase:
                case Orgvariable.AldatixVideoSrmDatabase:
                case Orgvariable.RenrobexSrmAndroidCarDatabase:
                    strSql = "Select * from [dbo].[whsprtbs] where billnumberid='" + SqlText(billnumberid) + "'";
                    // Column 0 of the first whsprtbs row, whichever column the table lists first,
                    // becomes the BillNumberID looked up in whsprtls; any later rows are ignored.
                    DataTable dtBillcode = stock.Query(strSql).Tables[0];
                    if (dtBillcode.Rows.Count > 0)
                        strSql2 = "Select BillCode from [dbo].[whsprtls] where BillNumberID='" + SqlText(dtBillcode.Rows[0][0].ToString()) + "'";
                    // strSql2 stays empty when no whsprtbs row matched, so the second query is
                    // skipped and the result is false.
                    if (strSql2 != "")
                    {
                        DataTable dt = stock.Query(strSql2).Tables[0];
                        if (dt.Rows.Count > 0) Success = true; 
                    }
                    break;
            }
            return Success;
        }
        #endregion

        #region 得到单据编号

        /// <summary>
        /// 得到单据编号
        /// </summary>
        public string GetBillcode(Maticsoft.DBUtility.DbHelperSQL stock, string editionname, string billnumberid)
        {
            // Stays empty when the edition is not listed or no whsprtbs row has this billnumberid;
            // callers treat empty as not found.
            string BillCode = "";
            string strSql = "";
            switch (editionname)
            {
                case Orgvariable.MaticsoftSrmDatabase:
                case Orgvariable.PrivovelCarDatabase:
                case Orgvariable.ElvevoPrivovelDatabase:
                case Orgvariable.HuizhouPrivovelDatabase:
                case Orgvariable.SmallSrmDatabase:
                case Orgvariable.RenrobexSrmCarDatabase:
                case Orgvariable.SytalinSrmDatabase:
                case Orgvariable.QuateVikSrmDatabase:
                case Orgvariable.ElroDorSrmDatabase:
                case Orgvariable.AldatixVideoSrmDatabase:
                case Orgvariable.RenrobexSrmAndroidCarDatabase:
                    strSql = "Select billcode from [dbo].[whsprtbs] where billnumberid='" + SqlText(billnumberid) + "'";
                    break;
            }
            // A null table stands for the unlisted-edition case, so no query runs with empty text.
            DataTable dtBillcode = strSql == "" ? null : stock.Query(strSql).Tables[0];
            if (dtBillcode != null && dtBillcode.Rows.Count > 0)
                BillCode = dtBillcode.Rows[0][0].ToString();
            return BillCode;
        }
        #endregion

        #region 检测是否是最后的单据

        /// <summary>
        /// 检测是否是最后的单据
        /// </summary>
        public bool ifDataTrue(Maticsoft.DBUtility.DbHelperSQL stock, string editionname, string billnumberid, string BillTypeID)
        {
            bool Success = false;
            string BillCode = GetBillcode(stock, editionname, billnumberid);
            // An empty code, from an unknown billnumberid or from an edition that GetBillcode does
            // not list, counts as the last bill, and the method returns true without further
            // queries.
            if (BillCode == "")
            {
                Success = true;
                return Success;
            }
            string strSql = "";
            string strSql2 = "";
            switch (editionname)
            {
                default:
                    break;
                case Orgvariable.SytalinSrmDatabase:
                case Orgvariable.QuateVikSrmDatabase:
                case Orgvariable.ElroDorSrmDatabase:
                case Orgvariable.AldatixVideoSrmDatabase:
                case Orgvariable.RenrobexSrmAndroidCarDatabase:
                    // Billcode is compared as text, so the order follows the column collation:
                    // with codes of equal length, 'B0010' sorts after 'B0009'. This group
                    // considers every later bill whose worktype is not '出库'.
                    strSql = "select * from [dbo].[whsprtbs] where [billcode] >'" + SqlText(BillCode) + "' and [worktype] <> '出库' ";
                    DataTable dtBillcode = stock.Query(strSql).Tables[0];
                    // With no later bill, this one is the last, and the code below sets true.
                    if (dtBillcode.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtBillcode.Rows.Count; i++)
                        {
                            // A later bill counts as posted when whsprtls holds a row with both
                            // its billnumberid and its billcode. The first later bill without such
                            // a row sets true and ends the loop.
                            strSql = "Select BillCode from [dbo].[whsprtls] where BillNumberID='" + SqlText(dtBillcode.Rows[i]["billnumberid"].ToString()) + "' and BillCode='" + SqlText(dtBillcode.Rows[i]["billcode"].ToString()) + "'";
                            DataTable dt = stock.Query(strSql).Tables[0];
                            if (dt.Rows.Count == 0)
                            {
                                Success = true;
                                break;
                            }
                        }
                        // Both branches return the loop result; false means every later bill
                        // already had its whsprtls row.
                        if (Success == false)
                        {
                            return Success;
                        }
                        return Success;
                    }
                    Success = true;
                    break;
                case Orgvariable.MaticsoftSrmDatabase:
                case Orgvariable.PrivovelCarDatabase:
                case Orgvariable.ElvevoPrivovelDatabase:
                case Orgvariable.HuizhouPrivovelDatabase:
                case Orgvariable.SmallSrmDatabase:
                case Orgvariable.RenrobexSrmCarDatabase:
                    // This group picks the later bills by BillTypeID: '01' keeps worktype '出库',
                    // '03' keeps '入库', and any other value, null included, checks every later bill
                    // whatever its worktype.
                    if (BillTypeID == "01")
                    {
                        strSql = "select * from [dbo].[whsprtbs] where [billcode] >'" + SqlText(BillCode) + "' and [worktype] = '出库' ";
                        // This is the dtBillcode declared in the earlier switch section; all
                        // sections of a switch share one scope, and it is assigned here before it
                        // is read.
                        dtBillcode = stock.Query(strSql).Tables[0];
                        if (dtBillcode.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtBillcode.Rows.Count; i++)
                            {
                                strSql = "Select BillCode from [dbo].[whsprtls] where BillNumberID='" + SqlText(dtBillcode.Rows[i]["billnumberid"].ToString()) + "' and BillCode='" + SqlText(dtBillcode.Rows[i]["billcode"].ToString()) + "'";
                                DataTable dt = stock.Query(strSql).Tables[0];
                                if (dt.Rows.Count == 0)
                                {
                                    Success = true;
                                    break;
                                }
                            }
                            if (Success == false)
                            {
                                return Success;
                            }
                            return Success;
                        }
                        // Reached only when no later bill with worktype '出库' exists.
                        Success = true;
                    }
                    else if (BillTypeID == "03")
                    {
                        strSql = "select * from [dbo].[whsprtbs] where [billcode] >'" + SqlText(BillCode) + "' and [worktype] = '入库' ";
                        dtBillcode = stock.Query(strSql).Tables[0];
                        if (dtBillcode.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtBillcode.Rows.Count; i++)
                            {
                                strSql = "Select BillCode from [dbo].[whsprtls] where BillNumberID='" + SqlText(dtBillcode.Rows[i]["billnumberid"].ToString()) + "' and BillCode='" + SqlText(dtBillcode.Rows[i]["billcode"].ToString()) + "'";
                                DataTable dt = stock.Query(strSql).Tables[0];
                                if (dt.Rows.Count == 0)
                                {
                                    Success = true;
                                    break;
                                }
                            }
                            if (Success == false)
                            {
                                return Success;
                            }
                            return Success;
                        }
                        Success = true;
                    }
                    else
                    {
                        {
                            // Same test with no worktype filter. For example, if the current code
                            // is 'B0005', a posted 'B0006' and an unposted 'B0007' make the result
                            // true; if both are posted, the result is false.
                            strSql = "select * from [dbo].[whsprtbs] where [billcode] >'" + SqlText(BillCode) + "' ";
                            dtBillcode = stock.Query(strSql).Tables[0];
                            if (dtBillcode.Rows.Count > 0)
                            {
                                for (int i = 0; i < dtBillcode.Rows.Count; i++)
                                {
                                    strSql = "Select BillCode from [dbo].[whsprtls] where BillNumberID='" + SqlText(dtBillcode.Rows[i]["billnumberid"].ToString()) + "' and BillCode='" + SqlText(dtBillcode.Rows[i]["billcode"].ToString()) + "'";
                                    DataTable dt = stock.Query(strSql).Tables[0];
                                    if (dt.Rows.Count == 0)
                                    {
                                        Success = true;
                                        break;
                                    }
                                }
                                if (Success == false)
                                {
                                    return Success;
                                }
                                return Success;
                            }
                            Success = true; 
                        }
                    }
                    break;
            }
            return Success;
        }
        #endregion

        public BillPosting()
        { }

        /// <summary>
        /// Doubles single quotes so the value can be embedded inside a quoted SQL literal; null
        /// passes through unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
