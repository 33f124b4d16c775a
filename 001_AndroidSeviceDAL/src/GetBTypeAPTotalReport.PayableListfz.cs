/*
 * Reads ledger data for one FBTypeID from the stock database and returns each result as a
 * DataTable. GetPayableListfz runs the stored procedure sp_search, choosing one of two parameter
 * layouts and helper calls by EditionName. Four summing queries total FEnterAmount from tbTicket
 * or tbSupply, either over all rows or only before a date. GetCmyingshou and GetCMyingfu list the
 * individual bills from those same two tables. The methods share no state, and every caller value
 * placed into SQL text goes through SqlValue first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Maticsoft.DBUtility;
using System.Data;

namespace AndroidSevice.DAL
{
    public partial class GetBTypeAPTotalReport
    {
        /// <summary>
        /// Runs sp_search for the account BTypeID_ and STypeID_ between starttime and endtime. The
        /// edition code decides which parameter names are sent and which helper sends them. An
        /// edition code outside both case groups returns an empty table with no columns, and the
        /// database is never called.
        /// </summary>
        public DataTable GetPayableListfz(string EditionName, DbHelperSQL stock, string STypeID_, string starttime, string endtime, string BTypeID_)
        {
            DataTable dt = new DataTable();
            Dictionary<string, object> parameters;


            StringBuilder sqltxt = new StringBuilder();


            switch (EditionName)
            {
                case "203":
                case "205":
                case "206":
                case "105":
                case "306":
                    // First layout. BTypeID_ is sent as @in_commonKey, STypeID_ as @in_STypeID_,
                    // and the two dates as @in_DateS and @in_DateE. Every other input and output
                    // slot gets a fixed value.
                    parameters = new Dictionary<string, object>();
                    parameters.Add("@in_common", "");
                    parameters.Add("@in_commonKey", BTypeID_);
                    parameters.Add("@in_Number", "");
                    parameters.Add("@in_Number2", "");
                    parameters.Add("@in_Number3", "");
                    parameters.Add("@in_Number4", "");
                    parameters.Add("@in_DateS", starttime);
                    parameters.Add("@in_DateE", endtime);
                    parameters.Add("@in_IsFZWL", "0");
                    parameters.Add("@in_Remark", "");
                    parameters.Add("@in_Department", "");
                    parameters.Add("@in_Emp", "");
                    parameters.Add("@in_Project", "");
                    parameters.Add("@in_FullName", "");
                    parameters.Add("@in_Address", "");
                    parameters.Add("@in_PhoneNum", "");
                    parameters.Add("@in_STypeID_", STypeID_);
                    parameters.Add("@out_res", "0");
                    parameters.Add("@out_mes", "");
                    parameters.Add("@out_ord", "");
                    parameters.Add("@out_res1", "");
                    parameters.Add("@out_res2", "");
                    parameters.Add("@out_res3", "");
                    parameters.Add("@out_table", "0");
                    parameters.Add("@sid", "");

                    // DataTable.Copy returns a new table with the same structure and rows, and
                    // that copy replaces the empty dt passed in.
                    dt = stock.sql_table_erpfz("sp_search", dt, parameters).Copy();
                    break;
                case "111":
                case "106":
                case "107":
                    // Second layout, which uses different parameter names. BTypeID_ is sent as
                    // @usid and STypeID_ as @squote, and the rest are fixed values.
                    parameters = new Dictionary<string, object>();

                    parameters.Add("@stcid", "1");
                    parameters.Add("@usid", BTypeID_);
                    parameters.Add("@opertype", "");
                    parameters.Add("@number", "");
                    parameters.Add("@number1", "");
                    parameters.Add("@number2", "");
                    parameters.Add("@number3", "");
                    parameters.Add("@datestart", starttime);
                    parameters.Add("@dateend", endtime);
                    parameters.Add("@dlnumber", "0");
                    parameters.Add("@dlmark", "");
                    parameters.Add("@billcreaterid", "");
                    parameters.Add("@employeeid", "");
                    parameters.Add("@linkmanid", "");
                    parameters.Add("@linkmanname", "");
                    parameters.Add("@linkman", "");
                    parameters.Add("@linktele", "");
                    parameters.Add("@squote", STypeID_);
                    
                    parameters.Add("@stcid_OL", "1");

                    dt = stock.sql_table_erpfzNET("sp_search", dt, parameters).Copy();
                    break;

                default:
                    return dt;
            }

            // The row count is checked first so that reading Rows[0][0] cannot fail on an empty
            // result.
            if (dt.Rows.Count > 0)
            {
                // A result whose first cell holds exactly this fixed database error text is
                // swapped for an empty table. Callers then get no rows instead of the message
                // shown as data.
                if (dt.Rows[0][0].ToString() == "数据库操作异常: xpcmdshell 代理的帐户密码未正确设置。")
                {
                    dt = new DataTable();
                }
            }

            return dt;

        }

        /// <summary>
        /// Sums FEnterAmount over every tbTicket row for the account, with no date limit. In SQL,
        /// SUM over no matching rows still returns one row whose value is NULL. Tables[0] is the
        /// first result set of the query.
        /// </summary>
        public DataTable GetQiChuDatA(DbHelperSQL stock, string BTypeID_)
        {
            DataTable dt= new DataTable();
            string sql = " select sum(FEnterAmount) FEnterAmount from tbTicket where FBTypeID='" + SqlValue(BTypeID_) + "' ";
            dt = stock.Query(sql).Tables[0];

            return dt;
        }

        public DataTable GetBeforeData(DbHelperSQL stock, string BTypeID_, string BeginDate)
        {
            DataTable dt= new DataTable();
            string sql = "";
            // Uses a strict less-than, so bills dated exactly on BeginDate are not counted. The
            // date is sent as a quoted string for the server to compare with FBillDate.
            sql = " select sum(FEnterAmount) FEnterAmount " +
                "  from tbTicket " +
                "  where FBTypeID ='" + SqlValue(BTypeID_) + "'  and FBillDate < '" + SqlValue(BeginDate) + "' ";
            dt = stock.Query(sql).Tables[0];
            return dt;
        }

        public DataTable GetQiChuyingfu(DbHelperSQL stock, string BTypeID_)
        {
            // Does the same total as GetQiChuDatA, but over tbSupply instead of tbTicket.
            string sqlf = " select sum(FEnterAmount) FEnterAmount from tbSupply where FBTypeID='" + SqlValue(BTypeID_) + "' ";
            DataTable dtQiChu = stock.Query(sqlf).Tables[0];

            return dtQiChu;
        }

        public DataTable GetBeforeyingfu(DbHelperSQL stock, string BTypeID_, string BeginDate)
        {
            string sqld;
            // Does the same strictly-before-BeginDate total as GetBeforeData, but over tbSupply.
            sqld = " select sum(FEnterAmount) FEnterAmount " +
                " from tbSupply " +
                " where FBTypeID ='" + SqlValue(BTypeID_) + "'  and FBillDate < '" + SqlValue(BeginDate) + "' " ;

            DataTable dtQiChu = stock.Query(sqld).Tables[0];

            return dtQiChu;
        }


        /// <summary>
        /// Lists the tbTicket bills of one account as a UNION ALL of two branches split by
        /// FPayMode. The outer Select wraps the union so the optional ORDER BY in strG sorts the
        /// combined rows.
        /// </summary>
        public DataTable GetCmyingshou(DbHelperSQL stock, string starttime, string endtime, string BTypeID_,string judge)
        {
            DataTable dt = new DataTable();
            StringBuilder sqltxt = new StringBuilder();
            string strSearchAmount = "";
            string str = "";
            string strG = "";

            // judge "0" filters strictly between the two dates, so bills on either end date are
            // left out. judge "1" keeps only the lower bound and orders by AccountName. Any other
            // value applies no date filter and no ordering.
            if (judge == "0")
            {
                strSearchAmount = " and FBillDate >'" + SqlValue(starttime) + "' and FBillDate <'" + SqlValue(endtime) + "' ";
            }
            else if(judge == "1")
            {
                str = "AccountName,";
                strSearchAmount = " and FBillDate >'" + SqlValue(starttime) + "' ";
                strG = "Order By AccountName";
            }

            sqltxt.Append("Select * from ");

            // str is empty unless judge is "1". In that case AccountName becomes the first column
            // of both branches, which keeps their column counts equal.
            sqltxt.Append("(Select " + str + " 'Cm'as FType, FBillNumber,FBillDate,FKindName,FKindNumber,FComment, ");
            // When FRogueString is not numeric, FYamount is FEnterAmount. Otherwise its first
            // eight characters are read as year (4), month (2) and day (2), joined with hyphens
            // and cast to datetime.
            sqltxt.Append("FYamount=case when isnumeric(FRogueString)=0 then  FEnterAmount ");
            sqltxt.Append("else cast(substring(FRogueString,1,4) +'-'+ ");
            sqltxt.Append("substring(FRogueString,5,2) +'-'+ ");
            sqltxt.Append("substring(FRogueString,7,2) as datetime) end, FSAmount,FDAmount ");
            // This CASE has no ELSE. In this first branch FPayMode is never 1, 4, 5 or 8, so no
            // WHEN matches and the column comes out NULL.
            sqltxt.Append(",FPayMode=case when FPayMode=1 then '现金' ");
            sqltxt.Append("when FPayMode=4 then '刷卡' when FPayMode=5 then '银行转账' ");
            sqltxt.Append("when FPayMode=8 then '支票' end,mark='(增)' ");
            sqltxt.Append("from (Select A.AccountName,B.*,C.FKindName,c.FKindNumber from tbBType A ");
            sqltxt.Append("join tbTicket B on A.FBTypeID=B.FBTypeID ");
            sqltxt.Append("join tbKindCode C on B.FKindID=C.FKindID where B.FBTypeID='" + SqlValue(BTypeID_) + "'" + strSearchAmount + " ");
            // The two branches use "not in" and "in" on the same list, so each bill lands in at
            // most one branch. Rows whose FPayMode or FIsReturnGoodsBill is NULL drop out of both,
            // because those comparisons are unknown in SQL.
            sqltxt.Append("and FIsReturnGoodsBill<>1 and FPayMode not in (1,4,5,8)) as XX ");
            sqltxt.Append("union all ");
            // The second branch has the same columns in the same order, which UNION ALL needs. It
            // covers only the four listed pay modes, each mapped to its label.
            sqltxt.Append("Select " + str + " 'Cm'as FType, FBillNumber,FBillDate,FKindName,FKindNumber,FComment,");
            sqltxt.Append("FYamount=case when isnumeric(FRogueString)=0 then  FEnterAmount ");
            sqltxt.Append("else cast(substring(FRogueString,1,4) +'-'+ ");
            sqltxt.Append("substring(FRogueString,5,2) +'-'+ ");
            sqltxt.Append("substring(FRogueString,7,2) as datetime) end, FSAmount,FDAmount ");
            sqltxt.Append(",FPayMode=case when FPayMode=1 then '现金' ");
            sqltxt.Append("when FPayMode=4 then '刷卡' ");
            sqltxt.Append("when FPayMode=5 then '银行转账' ");
            sqltxt.Append("when FPayMode=8 then '支票' end,mark='(增)' ");
            sqltxt.Append("from (Select A.AccountName,B.*,C.FKindName,c.FKindNumber from tbBType A ");
            sqltxt.Append("join tbTicket B on A.FBTypeID=B.FBTypeID ");
            sqltxt.Append("join tbKindCode C on B.FKindID=C.FKindID where B.FBTypeID='" + SqlValue(BTypeID_) + "'" + strSearchAmount + " ");
            // strG comes after the outer alias, so when judge is "1" the whole union is sorted by
            // AccountName.
            sqltxt.Append("and FIsReturnGoodsBill<>1 and FPayMode in (1,4,5,8)) as XX ) as XX " + strG);
            dt = stock.sql_table(sqltxt.ToString(), dt);
            return dt;
        }
        /// <summary>
        /// Lists tbSupply bills in the same two-branch shape as GetCmyingshou and takes judge the
        /// same way. Here mark is an empty string, and unlisted pay modes show '-' instead of NULL.
        /// </summary>
        public DataTable GetCMyingfu(DbHelperSQL stock, string starttime, string endtime, string BTypeID_,string judge)
        {
            DataTable dt = new DataTable();
            StringBuilder sqltxt = new StringBuilder();
            string strSearchAmount = "";
            string str = "";
            string strG = "";
            if (judge == "0")
            {
                strSearchAmount = " and FBillDate >'" + SqlValue(starttime) + "' and FBillDate <'" + SqlValue(endtime) + "' ";
            }
            else if (judge == "1")
            {
                str = "AccountName,";
                strSearchAmount = " and FBillDate >'" + SqlValue(starttime) + "' ";
                strG = "Order By AccountName";
            }
            sqltxt.Append("Select * from ");

            sqltxt.Append("(Select " + str + " 'Cm'as FType, FBillNumber,FBillDate,FKindName,FKindNumber,FComment, ");
            sqltxt.Append("FYamount=case when isnumeric(FRogueString)=0 then  FEnterAmount ");
            sqltxt.Append("else cast(substring(FRogueString,1,4) +'-'+ ");
            sqltxt.Append("substring(FRogueString,5,2) +'-'+ ");
            sqltxt.Append("substring(FRogueString,7,2) as datetime) end, FSAmount,FDAmount ");
            // The first branch gets the fixed text '-' in place of a CASE, so its FPayMode is
            // never NULL.
            sqltxt.Append(",FPayMode = '-',mark='' ");
            sqltxt.Append("from (Select A.AccountName,B.*,C.FKindName,c.FKindNumber from tbBType A ");
            sqltxt.Append("join tbSupply B on A.FBTypeID=B.FBTypeID ");
            sqltxt.Append("join tbKindCode C on B.FKindID=C.FKindID where B.FBTypeID='" + SqlValue(BTypeID_) + "'" + strSearchAmount + " and FIsReturnGoodsBill<>1 and FPayMode not in (1,4,5,8)) as XX ");
            sqltxt.Append("union all ");
            sqltxt.Append("Select " + str + " 'Cm'as FType, FBillNumber,FBillDate,FKindName,FKindNumber,FComment,");
            sqltxt.Append("FYamount=case when isnumeric(FRogueString)=0 then  FEnterAmount ");
            sqltxt.Append("else cast(substring(FRogueString,1,4) +'-'+ ");
            sqltxt.Append("substring(FRogueString,5,2) +'-'+ ");
            sqltxt.Append("substring(FRogueString,7,2) as datetime) end, FSAmount,FDAmount ");
            sqltxt.Append(",FPayMode=case when FPayMode=1 then '现金' ");
            sqltxt.Append("when FPayMode=4 then '刷卡' ");
            sqltxt.Append("when FPayMode=5 then '银行转账' ");
            sqltxt.Append("when FPayMode=8 then '支票' end,mark='' ");
            sqltxt.Append("from (Select A.AccountName,B.*,C.FKindName,c.FKindNumber from tbBType A ");
            sqltxt.Append("join tbSupply B on A.FBTypeID=B.FBTypeID ");
            sqltxt.Append("join tbKindCode C on B.FKindID=C.FKindID where B.FBTypeID='" + SqlValue(BTypeID_) + "'" + strSearchAmount + " and FIsReturnGoodsBill<>1 and FPayMode in (1,4,5,8)) as XX ) as XX " + strG);
            dt = stock.sql_table(sqltxt.ToString(), dt);
            return dt;
        }

        /// <summary>
        /// Wraps values spliced into quoted SQL literals. Null becomes an empty string, and each
        /// single quote is doubled so the value stays inside its literal, for example a'b becomes
        /// a''b.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
