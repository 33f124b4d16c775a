/*
 * Builds and runs report queries that list bills with their department, warehouse, counterparty
 * and salesperson names, for one software edition and one bill state, and returns a DataTable.
 * Filter fragments are first assembled from whichever text arguments are non-blank, then a switch
 * on the edition name picks the query shape: two named groups of editions join Fbill with Ftemp,
 * and every other edition reads two views that also compute a BillDetail amount. Each query result
 * is loaded through the DbHelperSQL passed in. After the switch, the same arguments are packed
 * into a parameter dictionary for a stored procedure, and a copy of that call's table is what the
 * method returns.
 */
using System;
using System.Data;
using Maticsoft.DBUtility;
using System.Collections.Generic;
using System.Text;


namespace AndroidSevice.DAL
{
    public partial class GetSaleDetailReport
    {
        /// <summary>
        /// Every string argument except EditionName and State is treated as an optional filter:
        /// blank means no restriction. None may be null, because each is trimmed before its length
        /// is checked. EditionName picks the query branch and is also matched against the bill
        /// rows. State must equal one of the two literal state strings for the switch branches to
        /// run any query.
        /// </summary>
        public DataTable GetFZFZGetBillCourse(DbHelperSQL stock, string EditionName,  string BeginDate, string EndDate, string State, string EtypeID_, string BillCode,
            string KtypeID_, string KtypeID2_, string PtypeID_,string SaveBeginDate,string SaveEnddate,string LoginID, string StypeID_)
        {
            // Starts empty and is passed into each sql_table call and reassigned from its return,
            // so it holds whatever the last executed query produced before the stored procedure
            // call at the end.
            DataTable dt = new DataTable();
            // Shared by every branch of the switch; each branch appends one complete statement to
            // it before executing it.
            StringBuilder strSql = new StringBuilder();
            // Collects the optional Fbill conditions; it is only spliced into the two Fbill/Ftemp
            // query groups, not into the default branch's view queries.
            string strWhere = "";
            // A value made only of spaces counts as blank and adds no condition, because the
            // length is measured after Trim.
            if (BeginDate.Trim().Length != 0)
            {
                // Each fragment begins with "And" and no leading space, so it relies on the
                // trailing space after "1=1 " or "checked=1 " or on the closing quote of the
                // previous fragment to stay valid SQL; for BillCode "A1" the result reads "...1=1
                // And Fbill.BillCode='A1'".
                strWhere += "And Fbill.Date>='" + SqlText(BeginDate) + "'";
            }
            if (EndDate.Trim().Length != 0)
            {
                strWhere += "And Fbill.Date<='" + SqlText(EndDate) + "'";
            }
            // The save-date bounds filter Fbill.FDate, which the queries expose as FBillDate,
            // while BeginDate and EndDate filter Fbill.Date, exposed as BillDate.
            if (SaveBeginDate.Trim().Length != 0)
            {
                strWhere += "And Fbill.FDate>='" + SqlText(SaveBeginDate) + "'";
            }
            if (SaveEnddate.Trim().Length != 0)
            {
                strWhere += "And Fbill.FDate<='" + SqlText(SaveEnddate) + "'";
            }
            // Values are wrapped in single quotes and passed through SqlText before being
            // concatenated, so each comparison is against a string literal even for ID columns.
            if (EtypeID_.Trim().Length != 0)
            {
                strWhere += "And Fbill.EtypeID='" + SqlText(EtypeID_) + "'";
            }
            if (BillCode.Trim().Length != 0)
            {
                strWhere += "And Fbill.BillCode='" + SqlText(BillCode) + "'";
            }
            if (KtypeID_.Trim().Length != 0)
            {
                strWhere += "And Fbill.KtypeID='" + SqlText(KtypeID_) + "'";
            }
            if (KtypeID2_.Trim().Length != 0)
            {
                strWhere += "And Fbill.KtypeID2='" + SqlText(KtypeID2_) + "'";
            }
            if (KtypeID2_.Trim().Length != 0)
            {
                strWhere += "And Fbill.KtypeID2='" + SqlText(KtypeID2_) + "'";
            }

            // The match is exact and case-sensitive on the whole string; any edition name not
            // listed in the two case groups falls to the default branch with its view-based
            // queries.
            switch (EditionName)
            {
                // These eleven edition names share one query pair; the U8 group below produces the
                // same columns and joins and differs only in the trailing whitespace appended
                // after the ORDER BY.
                case "豪一ERP":
                case "金航ERP":
                case "金蝶$KIS商贸版":
                case "金蝶$K3":
                case "优软ERP":
                case "金蝶":
                case "神机妙算ERP":
                case "先锋":
                case "鸿远ERP":
                case "KIS7分销":
                case "海鼎ERP":
                    // Only the two literal state strings are handled; any other State value runs
                    // no query here, leaving dt as the empty table created above.
                    if (State == "草稿")
                    {
                        // Distinct collapses the duplicates that the inner join to Ftemp would
                        // otherwise produce when a bill has several Ftemp rows.
                        strSql.Append("         Select Distinct");
                        strSql.Append("          Fbill.BillCode,");//单据编号
                        strSql.Append("          Fbill.BillID,");  //领票编号
                        strSql.Append("          Fbill.GID   as GID,");//RD单据编号
                        strSql.Append("          Fbill.Date   as BillDate,");//单据日期
                        strSql.Append("          Fbill.FDate   as FBillDate,");//保存日期
                        strSql.Append("          Fbill.djlx,");//单据类型
                        strSql.Append("          Fbill.djzt,");   //单据状态
                        strSql.Append("          Dtype.FullName As DtypeName,");//部门名称
                        strSql.Append("          Ktype1.FullName As KtypeName,");//仓库
                        strSql.Append("          Fbill.UserName As UserName,");//制单人
                        strSql.Append("          Ktype2.FullName As KtypeName2,");//往来单位
                        strSql.Append("          Etype.FullName As EtypeName,");//业务员
                        strSql.Append("          Fbill.EditionName,");//软件名
                        // A constant marker column: 01 reads as the number 1 for rows from the
                        // draft query, and the approved query below emits 02, so a consumer can
                        // tell which branch filled the table.
                        strSql.Append("      01 As SumNum");
                        // The draft query starts from Fbill and the approved query from Ftemp;
                        // both use an inner join on Ftemp.BillID = Fbill.ID, so a bill with no
                        // Ftemp row is excluded either way.
                        strSql.Append("         From Fbill");
                        strSql.Append("         Inner Join Ftemp On Ftemp.BillID=Fbill.ID");
                        // Ktype is joined twice under two aliases because a bill refers to two
                        // Ktype rows: KtypeID for the warehouse and KtypeID2 for the counterparty.
                        strSql.Append("         Left Join Ktype Ktype1 On Fbill.KtypeID=Ktype1.ID");
                        strSql.Append("         Left Join Ktype Ktype2 On Fbill.KtypeID2=Ktype2.ID");
                        // Left joins keep a bill even when its department, warehouse or
                        // salesperson ID has no matching row; the corresponding name column is
                        // then null.
                        strSql.Append("         Left Join Dtype On Fbill.DtypeID=Dtype.ID");
                        strSql.Append("         Left Join Etype On Fbill.EtypeID=Etype.ID");
                        // "1=1" gives the optional fragments in strWhere something to attach to;
                        // this draft query has no condition on Fbill.checked, so only the optional
                        // filters and the edition name narrow it.
                        strSql.Append("         Where 1=1 ");
                        strSql.Append(strWhere);
                        // The edition filter is appended after strWhere, so the "And" it begins
                        // with always has a preceding condition.
                        strSql.Append(" And Fbill.Editionname='" + SqlText(EditionName) + "'");
                        // Rows are ordered by the BillCode column only; ties between bills with
                        // equal codes come back in no guaranteed order.
                        strSql.Append("      Order By BillCode");
                        strSql.Append("     ");

                        // The finished statement is sent as one string through the DbHelperSQL
                        // instance passed in, and dt takes whatever table that call returns.
                        dt = stock.sql_table(strSql.ToString(), dt);
                    }
                    else if(State == "已审核")
                    {
                        strSql.Append("         Select Distinct ");
                        strSql.Append("          Fbill.BillCode,");//单据编号
                        strSql.Append("          Fbill.BillID,");  //领票编号
                        strSql.Append("          Fbill.GID   as GID,");//RD单据编号
                        strSql.Append("          Fbill.Date   as BillDate,");//单据日期
                        strSql.Append("          Fbill.FDate   as FBillDate,");//保存日期
                        strSql.Append("          Fbill.djlx,");//单据类型
                        strSql.Append("          Fbill.djzt,");   //单据状态
                        strSql.Append("          Dtype.FullName As DtypeName,");//部门名称
                        strSql.Append("          Ktype1.FullName As KtypeName,");//仓库
                        strSql.Append("          Fbill.UserName As UserName,");//制单人
                        strSql.Append("          Ktype2.FullName As KtypeName2,");//往来单位
                        strSql.Append("          Etype.FullName As EtypeName,");//业务员
                        strSql.Append("          Fbill.EditionName,");//软件名
                        strSql.Append("      02 As SumNum");
                        strSql.Append("         From Ftemp");
                        strSql.Append("         Inner Join Fbill On Ftemp.BillID=Fbill.ID");
                        strSql.Append("         Left Join Ktype Ktype1 On Fbill.KtypeID=Ktype1.ID");
                        strSql.Append("         Left Join Ktype Ktype2 On Fbill.KtypeID2=Ktype2.ID");
                        strSql.Append("         Left Join Dtype On Fbill.DtypeID=Dtype.ID");
                        strSql.Append("         Left Join Etype On Fbill.EtypeID=Etype.ID");
                        // The approved query replaces "1=1" with checked=1, so every row it
                        // returns is a checked bill that also passes the optional filters.
                        strSql.Append("         Where Fbill.checked=1 ");
                        strSql.Append(strWhere);
                        strSql.Append(" And Fbill.Editionname='" + SqlText(EditionName) + "'");
                        strSql.Append("      Order By BillCode");
                        strSql.Append("     ");

                        dt = stock.sql_table(strSql.ToString(), dt);
                    } 
                    break;
                // Both spellings of the U8 edition name reach this branch; the Fbill.Editionname
                // filter still uses the exact string passed in, so rows stored under the other
                // spelling are not returned.
                case "U8":
                case "用友U8":
                    if (State == "草稿")
                    {
                        strSql.Append("         Select Distinct ");
                        strSql.Append("          Fbill.BillCode,");//单据编号
                        strSql.Append("          Fbill.BillID,");  //领票编号
                        strSql.Append("          Fbill.GID   as GID,");//RD单据编号
                        strSql.Append("          Fbill.Date   as BillDate,");//单据日期
                        strSql.Append("          Fbill.FDate   as FBillDate,");//保存日期
                        strSql.Append("          Fbill.djlx,");//单据类型
                        strSql.Append("          Fbill.djzt,");   //单据状态
                        strSql.Append("          Dtype.FullName As DtypeName,");//部门名称
                        strSql.Append("          Ktype1.FullName As KtypeName,");//仓库
                        strSql.Append("          Fbill.UserName As UserName,");//制单人
                        strSql.Append("          Ktype2.FullName As KtypeName2,");//往来单位
                        strSql.Append("          Etype.FullName As EtypeName,");//业务员
                        strSql.Append("          Fbill.EditionName,");//软件名
                        strSql.Append("      01 As SumNum");
                        strSql.Append("         From Fbill");
                        strSql.Append("         Inner Join Ftemp On Ftemp.BillID=Fbill.ID");
                        strSql.Append("         Left Join Ktype Ktype1 On Fbill.KtypeID=Ktype1.ID");
                        strSql.Append("         Left Join Ktype Ktype2 On Fbill.KtypeID2=Ktype2.ID");
                        strSql.Append("         Left Join Dtype On Fbill.DtypeID=Dtype.ID");
                        strSql.Append("         Left Join Etype On Fbill.EtypeID=Etype.ID");
                        strSql.Append("         Where 1=1 ");
                        strSql.Append(strWhere);
                        strSql.Append(" And Fbill.Editionname='" + SqlText(EditionName) + "'");
                        strSql.Append("      Order By BillCode");
                        dt = stock.sql_table(strSql.ToString(), dt);
                    }
                    else if (State == "已审核")
                    {
                        strSql.Append("         Select Distinct ");
                        strSql.Append("          Fbill.BillCode,");//单据编号
                        strSql.Append("          Fbill.BillID,");  //领票编号
                        strSql.Append("          Fbill.GID   as GID,");//RD单据编号
                        strSql.Append("          Fbill.Date   as BillDate,");//单据日期
                        strSql.Append("          Fbill.FDate   as FBillDate,");//保存日期
                        strSql.Append("          Fbill.djlx,");//单据类型
                        strSql.Append("          Fbill.djzt,");   //单据状态
                        strSql.Append("          Dtype.FullName As DtypeName,");//部门名称
                        strSql.Append("          Ktype1.FullName As KtypeName,");//仓库
                        strSql.Append("          Fbill.UserName As UserName,");//制单人
                        strSql.Append("          Ktype2.FullName As KtypeName2,");//往来单位
                        strSql.Append("          Etype.FullName As EtypeName,");//业务员
                        strSql.Append("          Fbill.EditionName,");//软件名
                        strSql.Append("      02 As SumNum");
                        strSql.Append("         From Ftemp");
                        strSql.Append("         Inner Join Fbill On Ftemp.BillID=Fbill.ID");
                        strSql.Append("         Left Join Ktype Ktype1 On Fbill.KtypeID=Ktype1.ID");
                        strSql.Append("         Left Join Ktype Ktype2 On Fbill.KtypeID2=Ktype2.ID");
                        strSql.Append("         Left Join Dtype On Fbill.DtypeID=Dtype.ID");
                        strSql.Append("         Left Join Etype On Fbill.EtypeID=Etype.ID");
                        strSql.Append("         Where Fbill.checked=1 ");
                        strSql.Append(strWhere);
                        strSql.Append(" And Fbill.Editionname='" + SqlText(EditionName) + "'");
                        strSql.Append("      Order By BillCode");
                        dt = stock.sql_table(strSql.ToString(), dt);
                    }
                    break;

                // For any other edition name the report comes from two views, and only State and
                // EditionName narrow them; none of the date, code, warehouse or salesperson
                // arguments filter these queries.
                default:

                    if (State == "草稿")
                    {
                        // BillDetail is the sale amount minus the cost: SumNum*price/HSL less
                        // SumNum times MinCost, falling back to HCostsPrice when MinCost is null
                        // or zero. For SumNum 10, price 12, HSL 2, MinCost 0 and HCostsPrice 4 it
                        // is 60 - 40 = 20; with MinCost 3 it becomes 60 - 30 = 30.
                        strSql.Append("Select vw_FZFZGetBillCourse.*, ");
                        strSql.Append(" (vw_FZFZGetBillCourse.SumNum*vw_FZFZGetBillCourse.price/vw_FZFZGetBillCourse.HSL)-");
                        strSql.Append(" Case  when ");
                        // HSL is the divisor of the sale part, so a row with HSL of zero cannot
                        // produce a value for this expression.
                        strSql.Append("   (vw_FZFZGetBillCourse.MinCost is null or vw_FZFZGetBillCourse.MinCost=0)");
                        strSql.Append("  then  vw_FZFZGetBillCourse.SumNum* vw_FZFZGetBillCourse.HCostsPrice ");
                        strSql.Append(" else vw_FZFZGetBillCourse.SumNum* vw_FZFZGetBillCourse.MinCost end  as BillDetail");
                        strSql.Append(" From vw_FZFZGetBillCourse");
                        // Ktype is joined six times under different aliases to cover KTypeID
                        // through KTypeID5; the Ktype and b joins both match KTypeID2.
                        strSql.Append(" Left Join Ktype on vw_FZFZGetBillCourse.KTypeID2=Ktype.ID");
                        strSql.Append(" Left Join DType on vw_FZFZGetBillCourse.DTypeID=DType.ID");
                        strSql.Append(" Left Join EType on vw_FZFZGetBillCourse.ETypeID=EType.ID");
                        strSql.Append(" Left Join SType on vw_FZFZGetBillCourse.STypeID=SType.ID");
                        strSql.Append(" Left Join Ktype a On vw_FZFZGetBillCourse.KTypeID=a.ID");
                        strSql.Append(" Left Join Ktype b On vw_FZFZGetBillCourse.KTypeID2=b.ID");
                        strSql.Append(" Left Join Ktype c On vw_FZFZGetBillCourse.KTypeID3=c.ID");
                        strSql.Append(" Left Join Ktype d On vw_FZFZGetBillCourse.KTypeID4=d.ID");
                        strSql.Append(" Left Join Ktype e On vw_FZFZGetBillCourse.KTypeID5=e.ID");
                        strSql.Append("      Where 1=1 ");
                        // Drafts are rows with both djzt and Checked at zero; the approved branch
                        // below inverts this to djzt not zero and Checked equal to 1, so a row
                        // with only one of the two set matches neither.
                        strSql.Append("      And VW_FZFZGetBillCourse.djzt=0");
                        strSql.Append("      And VW_FZFZGetBillCourse.Checked=0");
                        strSql.Append("      And VW_FZFZGetBillCourse.EditionName = '" + SqlText(EditionName) + "'");

                        // This view is queried first and its result assigned to dt; the DF view
                        // query that follows is passed the same dt and dt is reassigned again from
                        // that second call.
                        dt = stock.sql_table(strSql.ToString(), dt);

                        // A separate builder is used because strSql still holds the first view
                        // query.
                        StringBuilder strSqls = new StringBuilder();
                        strSqls.Append(" SELECT  VW_FZFZGetBillCourseDF.*,");
                        strSqls.Append("  (VW_FZFZGetBillCourseDF.SumNum*VW_FZFZGetBillCourseDF.price/VW_FZFZGetBillCourseDF.HSL)-");
                        strSqls.Append("      Case  when  (VW_FZFZGetBillCourseDF.MinCost is null or VW_FZFZGetBillCourseDF.MinCost=0) ");
                        strSqls.Append("     then  VW_FZFZGetBillCourseDF.SumNum* VW_FZFZGetBillCourseDF.HCostsPrice else VW_FZFZGetBillCourseDF.SumNum* VW_FZFZGetBillCourseDF.MinCost end as BillDetail ");
                        strSqls.Append("         FROM  VW_FZFZGetBillCourseDF");
                        strSqls.Append("         LEFT JOIN Ktype on VW_FZFZGetBillCourseDF.KTypeID2 = Ktype.ID");
                        strSqls.Append("         LEFT join DType on VW_FZFZGetBillCourseDF.DTypeID = DType.ID");
                        strSqls.Append("         left join EType on VW_FZFZGetBillCourseDF.ETypeID = EType.ID");
                        strSqls.Append("         left join SType on VW_FZFZGetBillCourseDF.STypeID = SType.ID");
                        strSqls.Append("         left join Ktype a on VW_FZFZGetBillCourseDF.KTypeID = a.ID");
                        strSqls.Append("         Left Join Ktype b On VW_FZFZGetBillCourseDF.KTypeID2 = b.ID");
                        strSqls.Append("         left join Ktype c on  VW_FZFZGetBillCourseDF.KTypeID3 = c.ID");
                        strSqls.Append("         left join Ktype d on  VW_FZFZGetBillCourseDF.KTypeID4 = d.ID");
                        strSqls.Append("         left join Ktype e on  VW_FZFZGetBillCourseDF.KTypeID5 = e.ID");
                        strSqls.Append("       where 1=1");
                        strSqls.Append("          And VW_FZFZGetBillCourseDF.djzt=0");
                        strSqls.Append("          And VW_FZFZGetBillCourseDF.Checked=0");
                        strSqls.Append("          And VW_FZFZGetBillCourseDF.EditionName = '" + SqlText(EditionName) + "'");

                        // dt is reassigned from the second call, so what dt holds afterwards
                        // depends on how sql_table treats the table it is given.
                        dt = stock.sql_table(strSqls.ToString(), dt);
                    }
                    else if (State == "已审核")
                    {
                        strSql.Append("Select VW_FZFZGetBillCourse.*, ");
                        strSql.Append(" (VW_FZFZGetBillCourse.SumNum*VW_FZFZGetBillCourse.price/VW_FZFZGetBillCourse.HSL)-");
                        strSql.Append(" Case  when ");
                        strSql.Append("   (VW_FZFZGetBillCourse.MinCost is null or VW_FZFZGetBillCourse.MinCost=0)");
                        strSql.Append("  then  VW_FZFZGetBillCourse.SumNum* VW_FZFZGetBillCourse.HCostsPrice ");
                        strSql.Append(" else VW_FZFZGetBillCourse.SumNum* VW_FZFZGetBillCourse.MinCost end  as BillDetail");
                        strSql.Append(" From VW_FZFZGetBillCourse");
                        strSql.Append(" Left Join Ktype on VW_FZFZGetBillCourse.KTypeID2=Ktype.ID");
                        strSql.Append(" Left Join DType on VW_FZFZGetBillCourse.DTypeID=DType.ID");
                        strSql.Append(" Left Join EType on VW_FZFZGetBillCourse.ETypeID=EType.ID");
                        strSql.Append(" Left Join SType on VW_FZFZGetBillCourse.STypeID=SType.ID");
                        strSql.Append(" Left Join Ktype a On VW_FZFZGetBillCourse.KTypeID=a.ID");
                        strSql.Append(" Left Join Ktype b On VW_FZFZGetBillCourse.KTypeID2=b.ID");
                        strSql.Append(" Left Join Ktype c On VW_FZFZGetBillCourse.KTypeID3=c.ID");
                        strSql.Append(" Left Join Ktype d On VW_FZFZGetBillCourse.KTypeID4=d.ID");
                        strSql.Append(" Left Join Ktype e On VW_FZFZGetBillCourse.KTypeID5=e.ID");
                        strSql.Append("      Where 1=1 ");
                        // The approved variant of the view query: same BillDetail expression and
                        // joins, with the state conditions flipped.
                        strSql.Append("      And VW_FZFZGetBillCourse.djzt<>0");
                        strSql.Append("      And VW_FZFZGetBillCourse.Checked=1");
                        strSql.Append("      And VW_FZFZGetBillCourse.EditionName = '" + SqlText(EditionName) + "'");

                        dt = stock.sql_table(strSql.ToString(), dt);

                        StringBuilder strSqls = new StringBuilder();
                        strSqls.Append(" SELECT  VW_FZFZGetBillCourseDF.*,");
                        strSqls.Append("  (VW_FZFZGetBillCourseDF.SumNum*VW_FZFZGetBillCourseDF.price/VW_FZFZGetBillCourseDF.HSL) -");
                        strSqls.Append("      Case  when  (VW_FZFZGetBillCourseDF.MinCost is null or VW_FZFZGetBillCourseDF.MinCost=0) ");
                        strSqls.Append("     then  VW_FZFZGetBillCourseDF.SumNum* VW_FZFZGetBillCourseDF.HCostsPrice else VW_FZFZGetBillCourseDF.SumNum* VW_FZFZGetBillCourseDF.MinCost end as BillDetail ");
                        strSqls.Append("         FROM  VW_FZFZGetBillCourseDF");
                        strSqls.Append("         LEFT JOIN Ktype on VW_FZFZGetBillCourseDF.KTypeID2 = Ktype.ID");
                        strSqls.Append("         LEFT join DType on VW_FZFZGetBillCourseDF.DTypeID = DType.ID");
                        strSqls.Append("         left join EType on VW_FZFZGetBillCourseDF.ETypeID = EType.ID");
                        strSqls.Append("         left join SType on VW_FZFZGetBillCourseDF.STypeID = SType.ID");
                        strSqls.Append("         left join Ktype a on VW_FZFZGetBillCourseDF.KTypeID = a.ID");
                        strSqls.Append("         Left Join Ktype b On VW_FZFZGetBillCourseDF.KTypeID2 = b.ID");
                        strSqls.Append("         left join Ktype c on  VW_FZFZGetBillCourseDF.KTypeID3 = c.ID");
                        strSqls.Append("         left join Ktype d on  VW_FZFZGetBillCourseDF.KTypeID4 = d.ID");
                        strSqls.Append("         left join Ktype e on  VW_FZFZGetBillCourseDF.KTypeID5 = e.ID");
                        strSqls.Append("       where 1=1");
                        // The DF view gets the same approved-state conditions as the first view,
                        // so both queries select the same state.
                        strSqls.Append("          And VW_FZFZGetBillCourseDF.djzt<>0");
                        strSqls.Append("          And VW_FZFZGetBillCourseDF.Checked=1");
                        strSqls.Append("          And VW_FZFZGetBillCourseDF.EditionName = '" + SqlText(EditionName) + "'");

                        // After this call the switch is done and dt moves on to the stored
                        // procedure step below.
                        dt = stock.sql_table(strSqls.ToString(), dt);
                    } 

                    break;
            }
            strSql.Append("    Order By BillCode");
            strSql.Append("     ");

            // Keys are stored-procedure parameter names; the values are the raw argument strings
            // and are not passed through SqlText.
            Dictionary<string, object> p = new Dictionary<string, object>();
            // Filtering is carried by the individual parameters below, so the free-form where
            // parameter is sent empty.
            p["@strWhere"] = "";
            // Per the inline note, "0" asks for all bills rather than only unfinished ones.
            p["@locked"] = "0";//0所有单据1未完成单据
            p["@BeginDate"] = BeginDate;  //【起始日期】
            p["@EndDate"] = EndDate;
            // The procedure receives StypeID_ and PtypeID_, which the SQL built above does not
            // use.
            p["@StypeID"] = StypeID_;//【核算部门】
            p["@KtypeID"] = KtypeID_;//【仓库】
            // Parameters with no matching method argument are sent as empty strings, or "0" for
            // the flag-like ones.
            p["@Name"] = "";
            p["@State"] = State;//【单据状态】
            p["@PtypeID"] = PtypeID_;//【商品类别】
            p["@EtypeID"] = EtypeID_;//【采销员】
            p["@caption"] = "";
            p["@itemName"] = "";
            p["@BillCode"] = BillCode; //【单据编号】
            p["@beginNumber"] = "";
            p["@endNumber"] = "";
            p["@BeginROW"] = "";
            p["@Energy"] = "";
            p["@Get"] = "";
            p["@Auxiliary"] = "";
            p["@pizhunwenhao"] = "";
            p["@color"] = "";
            p["@epNumBer"] = "";
            p["@Big"] = "";
            p["@Middle"] = "";
            p["@Minimum"] = "";
            // Sent as "0" like @locked and @UserID; the LoginID argument is not passed in its
            // place.
            p["@clientAllot"] = "0";
            // Only the start of the save-date range reaches the procedure; no parameter here
            // carries SaveEnddate.
            p["@BeginDate2"] = SaveBeginDate; //【保存开始日期】
            p["@UserID"] = "0";
            p["@itemID"] = "";
            // The procedure is named in square brackets and receives dt with the parameter
            // dictionary; dt becomes a DataTable.Copy of what the call returns, a separate table
            // with the same columns and rows.
            dt = stock.sql_table_erpfzyaohuo("[sp_FZFZdata_QueryBill_Course]", dt, p).Copy();

            // The caller receives the stored procedure's copied table, and this happens for every
            // State value, including ones that matched no switch branch.
            return dt;
        }

    }
}
