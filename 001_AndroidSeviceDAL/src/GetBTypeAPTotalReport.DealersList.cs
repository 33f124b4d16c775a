/*
 * Builds one T-SQL query for a payables summary per BTypeID and runs it through the DbHelperSQL
 * passed in. The EditionName code picks the query shape. Each shape groups BizAPBill rows by
 * BTypeID and BFullName and fills the columns BeginningArrears, Credit, CashSales, Recovery and
 * ClosingBalance with correlated subqueries over BizAPBill, RelationBillRefer and BizYFBill. User
 * and STypeID filters are pasted into the text as literals with single quotes doubled. Dates, the
 * dealer id and the row count appear only as @-parameter names, which this method never assigns.
 * SqlInList turns a comma list into quoted literals for IN clauses.
 */
using System;
using Maticsoft.DBUtility;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Data.Common;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:GetBTypeAPTotalReport
    /// </summary>
    public partial class GetBTypeAPTotalReport
    {

        public DataTable DealersGetList(String EditionName, DbHelperSQL stock, string STypeID_, string BTypeID_, int j, string UserId,string BNum)
        {
            DataTable all = new DataTable();
            StringBuilder str = new StringBuilder();
            // These strings are spliced in as extra WHERE fragments. They stay empty unless the
            // UserId/BNum checks below set them, so by default the queries run without a user
            // filter.
            string wherestramc = "";
            string wherestramc2 = "";
            string wherestramc3 = "";
            // Doubles single quotes so the value can sit inside a '...' literal, for example
            // O'Neil becomes O''Neil. A null UserId is left as null.
            if (UserId != null) UserId = UserId.Replace("'", "''");
            // Only "1", "2", "6001" to "6006" and "7001" append any SQL. The negative codes, and
            // any other value, leave str empty, so an empty command text is handed to sql_table.
            switch (EditionName)
            {
                case "1":
                    // The user filter is set only when UserId or BNum equals the empty string, and
                    // it embeds the escaped UserId. A null BNum never matches "", so it adds no
                    // filter.
                    if (UserId == "") { wherestramc = " and c.UserId='" + UserId + "'"; wherestramc3 = "and b.userid='" + UserId + "'"; }
                    if (BNum == "") { wherestramc = " and c.UserId='" + UserId + "'"; wherestramc3 = "and b.userid='" + UserId + "'"; }
                    string wl = "";
                    // An empty or blank STypeID_ leaves wl empty, so the outer query is not
                    // narrowed by STypeID. A null STypeID_ would throw here, because ToString is
                    // called on it.
                    if (STypeID_.ToString().Trim() == "") wl = "";
                    else
                    {
                        // The quotes are doubled before splitting, so each array element is
                        // already safe inside a literal.
                        string[] STypeIDArry = STypeID_.Replace("'", "''").Split(',');
                        // With one item, SqlInList escapes the raw input itself. For example, "A"
                        // gives "and STypeID in ('A')".
                        if (STypeIDArry.Length == 1) wl = "and STypeID in (" + SqlInList(STypeID_) + ")";
                        else
                        {
                            // Builds an OR chain wrapped in parentheses. For example, "A,B,C"
                            // yields " and ( STypeID ='A' or STypeID ='B' or STypeID ='C')". With
                            // exactly two items, the second item falls into the last-index branch
                            // and closes the bracket.
                            for (int jStype = 0; jStype < STypeIDArry.Length; jStype++)
                            {
                                if (jStype == 0) wl = wl + " and ( STypeID ='" + STypeIDArry[jStype] + "'";
                                else if (jStype == STypeIDArry.Length - 1) wl = wl + " or STypeID ='" + STypeIDArry[jStype] + "')";
                                else wl = wl + " or STypeID ='" + STypeIDArry[jStype] + "'";
                            }
                        }
                    }                    
                    // The outer select sums the subquery columns per BTypeID and BFullName. Each
                    // subquery correlates on b.BTypeID, the alias of the outer BizAPBill.
                    str.Append("select BTypeID,BFullName,sum(BeginningArrears) BeginningArrears,sum(Credit) Credit,sum(CashSales) CashSales,SUM(Recovery) Recovery,SUM(ClosingBalance) ClosingBalance, ");
                    str.Append(" (select sum(BillMoney-FactMoney) ");
                    // BeginningArrears is the sum of BillMoney-FactMoney over bills dated strictly
                    // before @BDate, keeping only rows where IsHX-ifYFK is zero or more.
                    str.Append("  from BizAPBill where 1=1" + wherestramc + " and BTypeID=b.BTypeID and IsHX-ifYFK>=0 and BillDate<@BDate) BeginningArrears, ");
                    // Credit sums BillMoney for BillType -40002 dated between @BDate1 and @EDate1,
                    // both ends included by BETWEEN.
                    str.Append("(select SUM(BillMoney) from BizAPBill where 1=1" + wherestramc + " and BTypeID=b.BTypeID and IsHX-ifYFK>=0 and BillType=-40002 and BillDate between @BDate1 and @EDate1) Credit, ");
                    // CashSales sums self_bill_money_curr-self_factmoney_curr from
                    // RelationBillRefer rows of bill_type 40002 in the period for this dealer. The
                    // left join keeps each such row whether or not a BizYFBill row in the period
                    // matches.
                    str.Append(" (select SUM(self_bill_money_curr-self_factmoney_curr) CashSales");
                    str.Append("    from (SELECT ap_yf_payment_id,self_bill_no,self_bill_money,self_bill_money_curr,self_factmoney,self_factmoney_curr");
                    str.Append("   FROM[AndroidSevice].[dbo].[RelationBillRefer]");
                    str.Append("    WHERE (bill_date BETWEEN @BDate1 AND @EDate1)");
                    str.Append("    AND bill_type = 40002 and ap_yf_dealers_id=b.BTypeID) a left join");
                    str.Append("  (select yf_Id,BillDate,BillNo from BizYFBill where BillDate>=@BDate1 and  BillDate<=@EDate1) c");
                    str.Append(" on a.ap_yf_payment_id=c.yf_Id) CashSales, ");
                    // Recovery sums fact_money_curr from RelationBillRefer rows of bill_type 40002
                    // dated up to @EDate1 for this dealer. Both left joins keep every row of the
                    // inner set a.
                    str.Append(" (SELECT SUM(fact_money_curr) Recovery");
                    str.Append(" FROM(SELECT a.ap_yf_payment_id, a.fact_money_curr FROM(");
                    str.Append(" SELECT [ap_yf_payment_id],[fact_money_curr]");
                    str.Append(" FROM [AndroidSevice].[dbo].[RelationBillRefer]");
                    str.Append(" WHERE (bill_date <= @EDate1) ");
                    str.Append(" AND bill_type = 40002 and ap_yf_dealers_id=b.BTypeID");
                    str.Append(" ) a");
                    str.Append(" left join");
                    str.Append(" (select yf_Id from BizYFBill where 1=1"+wherestramc2+" and BillDate>=@BDate1 and BillDate<=@EDate1 AND ifYFK = 1) b");
                    str.Append(" on a.ap_yf_payment_id = b.yf_Id) STwo left join(select BillDate, BillNo, yf_Id from BizYFBill where 1 = 1" + wherestramc + " and ifYFK = 1 and BTypeID = @BTypeID) all2  on STwo.ap_yf_payment_id = all2.yf_Id");
                    str.Append(" ) Recovery,");
                    // ClosingBalance uses the same BillMoney-FactMoney rule as BeginningArrears,
                    // but includes bills up to and including @EDate1.
                    str.Append("  (select sum(BillMoney-FactMoney) ClosingArrears");
                    str.Append("  from BizAPBill where BTypeID=b.BTypeID and IsHX-ifYFK>=0 and BillDate<=@EDate1 " + wherestramc + ") ClosingBalance from BizAPBill b where 1=1");
                    // Outer rows count only if they are dated in the period or before @BDate.
                    // Dealers with only later bills therefore produce no group. Results are sorted
                    // by CashSales, highest first.
                    str.Append("and (BillDate between @BDate1 and @EDate1 or BillDate<@BDate) " + wherestramc3+ " " + wl + " group by BTypeID,BFullName order by CashSales desc");
                    

                    break;

                case "2":
                    if (BTypeID_ == "") j = 0;
                    if (UserId == "") { wherestramc = " and c.UserId='" + UserId + "'"; wherestramc3 = " and b.UserId='" + UserId + "'"; }
                    if (BNum == "") { wherestramc = " and c.UserId='" + UserId + "'"; wherestramc3 = " and b.UserId='" + UserId + "'"; }
                    // Same shape as edition "1", but TOP(@vCount) caps how many dealer rows come
                    // back after the CashSales ordering. There is no STypeID filter in this shape.
                    str.Append("select TOP(@vCount) BTypeID,BFullName,sum(BeginningArrears) BeginningArrears,sum(Credit) Credit,sum(CashSales) CashSales,sum(Recovery) Recovery,sum(ClosingBalance) ClosingBalance,");
                    str.Append("(select sum(BillMoney-FactMoney) BeginningArrears");
                    str.Append("   from BizAPBill where 1=1"+wherestramc+" and BTypeID=b.BTypeID and IsHX-ifYFK>=0 and BillDate<@BDate) BeginningArrears,");
                    str.Append(" (select SUM(BillMoney) from BizAPBill where 1=1" + wherestramc + " and BTypeID=b.BTypeID and IsHX-ifYFK>=0 and BillType=-40002 and BillDate between @BDate1 and @EDate1 ) Credit,");
                    str.Append("  (select SUM(self_bill_money_curr-self_factmoney_curr) CashSales");
                    str.Append("   from (SELECT ap_yf_payment_id,self_bill_no,self_bill_money,self_bill_money_curr,self_factmoney,self_factmoney_curr");
                    str.Append("  FROM[AndroidSevice].[dbo].[RelationBillRefer]");
                    str.Append("   WHERE (bill_date BETWEEN @BDate1 AND @EDate1)");
                    str.Append("   AND bill_type = 40002 and ap_yf_dealers_id=b.BTypeID) a left join");
                    str.Append("  (select yf_Id,BillDate,BillNo from BizYFBill where 1=1"+wherestramc2+" and BillDate>=@BDate1 and  BillDate<=@EDate1) c");
                     str.Append("  on a.ap_yf_payment_id=c.yf_Id) CashSales,");
                    str.Append("  (SELECT SUM(fact_money_curr) Recovery");
                    str.Append("  FROM(SELECT a.ap_yf_payment_id, a.fact_money_curr FROM(");
                    str.Append(" SELECT [ap_yf_payment_id],[fact_money_curr]");
                    str.Append(" FROM [AndroidSevice].[dbo].[RelationBillRefer]");
                    str.Append(" WHERE (bill_date <= @EDate1) ");
                    str.Append(" AND bill_type = 40002 and ap_yf_dealers_id=b.BTypeID");
                    str.Append(" ) a");
                    str.Append(" left join");
                    str.Append(" (select yf_Id from BizYFBill where BillDate>=@BDate1 and BillDate<=@EDate1 AND ifYFK = 1" + wherestramc2 + ") b");
                    str.Append(" on a.ap_yf_payment_id = b.yf_Id) STwo left join(select BillDate, BillNo, yf_Id from BizYFBill where 1 = 1" + wherestramc2 + " and ifYFK = 1 and BTypeID = @BTypeID) all2  on STwo.ap_yf_payment_id = all2.yf_Id");
                    str.Append(" ) Recovery,");
                    str.Append(" (select sum(BillMoney-FactMoney) ClosingArrears");
                    // Unlike edition "1", ClosingBalance here carries no user fragment.
                    str.Append("  from BizAPBill where BTypeID=b.BTypeID and IsHX-ifYFK>=0 and BillDate<=@EDate1) ClosingBalance from BizAPBill b where 1=1");
                    str.Append(" and (BillDate between @BDate1 and @EDate1  or BillDate<@BDate) " + wherestramc3 + "  group by BTypeID,BFullName order  by  CashSales desc");
                    break;
                case "6001":
                case "7001":
                    // The outer fragment here uses the unqualified userid column, because the
                    // outer BizAPBill in this shape has no alias.
                    if (UserId == "") { wherestramc = " and c.UserId='" + UserId + "'"; wherestramc3 = "and  userid='" + UserId + "'"; }
                    if (BNum == "") { wherestramc = " and c.UserId='" + UserId + "'"; wherestramc3 = "and  userid='" + UserId + "'"; }
                    if (BTypeID_ == "") j = 0;
                    // Every BizAPBill subquery and the outer FROM are pinned to the single dealer
                    // @BTypeID, so at most one group per BFullName of that dealer comes back. The
                    // RelationBillRefer parts still correlate on b.BTypeID.
                    str.Append("select  BTypeID,BFullName,sum(BeginningArrears) BeginningArrears,sum(Credit) Credit,sum(CashSales) CashSales,SUM(Recovery) Recovery,sum(ClosingBalance) ClosingBalance,");
                    str.Append("(select SUM(BillMoney-FactMoney) BeginningArrears");
                    str.Append(" from BizAPBill where BTypeID=@BTypeID and IsHX-ifYFK>=0 and BillDate<@BDate) BeginningArrears,");
                    str.Append("(select SUM(BillMoney) from BizAPBill where BTypeID=@BTypeID and IsHX-ifYFK>=0 and BillType=-40002 and BillDate between @BDate1 and @EDate1) Credit,");
                    str.Append(" (select SUM(self_bill_money_curr-self_factmoney_curr)");
                    str.Append("  from (SELECT ap_yf_payment_id,self_bill_no,self_bill_money,self_bill_money_curr,self_factmoney,self_factmoney_curr");
                    str.Append("  FROM[AndroidSevice].[dbo].[RelationBillRefer]");
                    str.Append("   WHERE (bill_date BETWEEN @BDate1 AND @EDate1)");
                    str.Append("   AND bill_type = 40002 and ap_yf_dealers_id=b.BTypeID ) a left join");
                    str.Append("   (select yf_Id,BillDate,BillNo from BizYFBill where BTypeID = @BTypeID And BillDate>=@BDate1 and  BillDate<=@EDate1) c");
                     str.Append(" on a.ap_yf_payment_id=c.yf_Id)CashSales,");
                    str.Append("  (SELECT SUM(fact_money_curr) Recovery");
                    str.Append(" FROM(SELECT a.ap_yf_payment_id, a.fact_money_curr FROM(");
                    str.Append(" SELECT [ap_yf_payment_id],[fact_money_curr]");
                    str.Append(" FROM [AndroidSevice].[dbo].[RelationBillRefer]");
                    str.Append(" WHERE (bill_date <= @EDate1) ");
                    str.Append(" AND bill_type = 40002 and ap_yf_dealers_id=b.BTypeID");
                    str.Append(" ) a");
                    str.Append(" left join");
                    str.Append(" (select yf_Id from BizYFBill where 1=1"+wherestramc2+"  and BillDate>=@BDate1 and BillDate<=@EDate1 AND ifYFK = 1) b");
                    str.Append(" on a.ap_yf_payment_id = b.yf_Id) STwo left join(select BillDate, BillNo, yf_Id from BizYFBill where BTypeID = @BTypeID) all2  on STwo.ap_yf_payment_id = all2.yf_Id");
                    str.Append(" ) Recovery,");
                   // ClosingBalance here adds bill_sum-fact_money from SumAPBillInfo, joined on
                   // BillNo = bill_no. Because the comma join is an inner join, bills with no
                   // SumAPBillInfo row drop out of this sum.
                   str.Append(" (select sum(BillMoney-FactMoney+SumAPBillInfo.bill_sum-SumAPBillInfo.fact_money) ClosingArrears");
                    str.Append("  from BizAPBill,SumAPBillInfo where BizAPBill.BTypeID=@BTypeID and IsHX-ifYFK>=0 and BillDate<=@EDate1 and BizAPBill.BillNo=SumAPBillInfo.bill_no) ClosingBalance from BizAPBill where BTypeID=@BTypeID");
                    str.Append(" and (BillDate between @BDate1 and @EDate1  or BillDate<@BDate)" + wherestramc3 + "  group by BTypeID,BFullName");
                    break;
                case "6002":
                case "6003":
                case "6004":
                case "6005":
                    // Only wherestramc is set in these editions, and the outer query appends no
                    // user fragment.
                    if (UserId == "") wherestramc = " and c.UserId='" + UserId + "'";
                    if (BNum == "") wherestramc = " and c.UserId='" + UserId + "'";
                    str.Append("select  BTypeID,BFullName,sum(BeginningArrears) BeginningArrears,sum(Credit) Credit,sum(CashSales) CashSales,SUM(Recovery) Recovery,sum(ClosingBalance) ClosingBalance,");
                    str.Append("(select SUM(BillMoney-FactMoney) BeginningArrears");
                    str.Append(" from BizAPBill where BTypeID=@BTypeID and IsHX-ifYFK>=0 and BillDate<@BDate) BeginningArrears,");
                    str.Append("(select SUM(BillMoney) from BizAPBill where BTypeID=@BTypeID and IsHX-ifYFK>=0 and BillType=-40002 and BillDate between @BDate1 and @EDate1) Credit,");
                    str.Append(" (select SUM(self_bill_money_curr-self_factmoney_curr)");
                    str.Append("  from (SELECT ap_yf_payment_id,self_bill_no,self_bill_money,self_bill_money_curr,self_factmoney,self_factmoney_curr");
                    str.Append("  FROM[AndroidSevice].[dbo].[RelationBillRefer]");
                    str.Append("   WHERE (bill_date BETWEEN @BDate1 AND @EDate1)");
                    str.Append("   AND bill_type = 40002 and ap_yf_dealers_id=b.BTypeID ) a left join");
                    // The STypeID list goes through SqlInList here. For example, "S1,S2" becomes
                    // IN ('S1','S2'), and an empty STypeID_ becomes IN (''). This narrows only the
                    // BizYFBill side of the left join.
                    str.Append("   (select yf_Id,BillDate,BillNo from BizYFBill where BTypeID = @BTypeID And BillDate>=@BDate1 and  BillDate<=@EDate1 AND STypeID in (" + SqlInList(STypeID_) + ")) c");
                     str.Append(" on a.ap_yf_payment_id=c.yf_Id)CashSales,");
                    str.Append("  (SELECT SUM(fact_money_curr) Recovery");
                    str.Append(" FROM(SELECT a.ap_yf_payment_id, a.fact_money_curr FROM(");
                    str.Append(" SELECT [ap_yf_payment_id],[fact_money_curr]");
                    str.Append(" FROM [AndroidSevice].[dbo].[RelationBillRefer]");
                    str.Append(" WHERE (bill_date <= @EDate1) ");
                    str.Append(" AND bill_type = 40002 and ap_yf_dealers_id=b.BTypeID");
                    str.Append(" ) a");
                    str.Append(" left join");
                    // The same STypeID IN list narrows the BizYFBill rows that are joined for
                    // Recovery.
                    str.Append(" (select yf_Id from BizYFBill where 1=1" + wherestramc2 + "  and BillDate>=@BDate1 and BillDate<=@EDate1 AND ifYFK = 1 and STypeID in (" + SqlInList(STypeID_) + ")) b");
                    str.Append(" on a.ap_yf_payment_id = b.yf_Id) STwo left join(select BillDate, BillNo, yf_Id from BizYFBill where BTypeID = @BTypeID) all2  on STwo.ap_yf_payment_id = all2.yf_Id");
                    str.Append(" ) Recovery,");
                    str.Append(" (select sum(BillMoney-FactMoney) ClosingArrears");
                    str.Append(" from BizAPBill");
                    str.Append(" where BTypeID=@BTypeID and IsHX-ifYFK>=0 and BillDate<=@EDate1) ClosingBalance from BizAPBill where BTypeID=@BTypeID");
                    str.Append(" and (BillDate between @BDate1 and @EDate1 or BillDate<@BDate)  group by BTypeID,BFullName");
                    break;
                case "6006":
                    if (UserId == "") wherestramc = " and c.UserId='" + UserId + "'";
                    if (BNum == "") wherestramc = " and c.UserId='" + UserId + "'";
                    // Wraps the per-dealer query as derived table all2 and re-aggregates it. The
                    // literal label is returned in the BTypeID column, and the grouping is by
                    // STypeID and BTypeID.
                    str.Append("select  STypeID,'合计:' BTypeID, sum(BeginningArrears) BeginningArrears,sum(Credit) Credit,sum(CashSales) CashSales,");
                    str.Append(" SUM(Recovery) Recovery,sum(ClosingBalance) ClosingBalance from (");
                    str.Append("select  BTypeID,BFullName,sum(BeginningArrears) BeginningArrears,sum(Credit) Credit,sum(CashSales) CashSales,SUM(Recovery) Recovery,sum(ClosingBalance) ClosingBalance,");
                    str.Append("(select SUM(BillMoney-FactMoney) BeginningArrears");
                    // Unlike editions 6002 to 6005, the user fragment is also applied inside each
                    // BizAPBill subquery and the BizYFBill subqueries.
                    str.Append(" from BizAPBill where BTypeID=@BTypeID and IsHX-ifYFK>=0 and BillDate<@BDate "+wherestramc+") BeginningArrears,");
                    str.Append("(select SUM(BillMoney) from BizAPBill where BTypeID=@BTypeID and IsHX-ifYFK>=0 and BillType=-40002 and BillDate between @BDate1 and @EDate1" + wherestramc + ") Credit,");
                    str.Append(" (select SUM(self_bill_money_curr-self_factmoney_curr)");
                    str.Append("  from (SELECT ap_yf_payment_id,self_bill_no,self_bill_money,self_bill_money_curr,self_factmoney,self_factmoney_curr");
                    str.Append("  FROM[AndroidSevice].[dbo].[RelationBillRefer]");
                    str.Append("   WHERE (bill_date BETWEEN @BDate1 AND @EDate1)");
                    str.Append("   AND bill_type = 40002 and ap_yf_dealers_id=b.BTypeID ) a left join");
                    str.Append("   (select yf_Id,BillDate,BillNo,STypeID from BizYFBill where BTypeID = @BTypeID And BillDate>=@BDate1 and  BillDate<=@EDate1" + wherestramc + ") c");
                     str.Append(" on a.ap_yf_payment_id=c.yf_Id)CashSales,");
                    str.Append("  (SELECT SUM(fact_money_curr) Recovery");
                    str.Append(" FROM(SELECT a.ap_yf_payment_id, a.fact_money_curr FROM(");
                    str.Append(" SELECT [ap_yf_payment_id],[fact_money_curr]");
                    str.Append(" FROM [AndroidSevice].[dbo].[RelationBillRefer]");
                    str.Append(" WHERE (bill_date <= @EDate1) ");
                    str.Append(" AND bill_type = 40002 and ap_yf_dealers_id=b.BTypeID");
                    str.Append(" ) a");
                    str.Append(" left join");
                    str.Append(" (select yf_Id from BizYFBill where BillDate>=@BDate1 and BillDate<=@EDate1 AND ifYFK = 1" + wherestramc2 + ") b");
                    str.Append(" on a.ap_yf_payment_id = b.yf_Id) STwo left join");
                    str.Append(" (select BillDate, BillNo, yf_Id from BizYFBill where BTypeID = @BTypeID" + wherestramc + ") all2  on STwo.ap_yf_payment_id = all2.yf_Id");
                    str.Append(" ) Recovery,");
                    str.Append(" (select sum(BillMoney-FactMoney) ClosingArrears");
                    str.Append(" from BizAPBill");
                    str.Append(" where BTypeID=@BTypeID and IsHX-ifYFK>=0 and BillDate<=@EDate1" + wherestramc + ") ClosingBalance from BizAPBill where BTypeID=@BTypeID");
                    // BasicSType is left joined on STypeID, so groups without a matching type row
                    // are kept. STypeName is selected by the join but not returned by the outer
                    // select.
                    str.Append(" and (BillDate between @BDate1 and @EDate1 or BillDate<@BDate)" + wherestramc3+ " group by BTypeID,BFullName) all2 left join (select STypeID s,STypeName from BasicSType) all1 on all2.STypeID=all1.s group by STypeID,BTypeID");
                    break;

                // These codes add no SQL, so str stays empty.
                case "-1":
                    break;

                case "-2":
                    break;

                case "-3":
                    break;

                case "-4":
                    break;

                case "-5":
                    break;

                case "-6":
                    break;

                case "-7":
                    break;

                case "-8":
                    break;

                case "-9":
                    break;

                case "-10":
                    break;

                case "-11":
                    break;

                case "-12":
                    break;

                case "-13":
                    break;

                case "-14":
                    break;
            }

            // sql_table receives the finished text and the empty table. Its return value replaces
            // all and becomes the method's result.
            all = stock.sql_table(str.ToString(), all);
            return all;
        }

        /// <summary>
        /// Splits on commas without trimming and wraps each piece in quotes, doubling any quotes
        /// inside. For example, "x,y'z" becomes "'x','y''z'" and " B" keeps its leading space. A
        /// null list throws on Split.
        /// </summary>
        private static string SqlInList(string list)
        {
            string[] items = list.Split(',');
            for (int i = 0; i < items.Length; i++) items[i] = "'" + items[i].Replace("'", "''") + "'";
            return string.Join(",", items);
        }

    }
}
