/*
 * Builds one T-SQL report query and runs it. The query returns sales or return documents with sums
 * over their detail lines, and the EditionName text picks which source tables, column expressions
 * and user restriction go into it. GetList writes the statement into a single StringBuilder in a
 * fixed order: an outer select over a derived table, the inner select list, the joins, a day range
 * plus user restriction, an optional HAVING chosen by STypeID_, and then customer, staff,
 * warehouse or product filters on the derived table. Caller strings such as ID lists, user IDs and
 * dates are spliced into the text as given, so callers must pass them already shaped as SQL
 * fragments. The finished text goes to the supplied DbHelperSQL instance, and the DataTable it
 * returns is the method's result.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 按客户统计销售汇总DAL
    /// </summary>
    public class GetBTypeSaleReport
    {
        /// <summary>
        /// The class declares no fields, so this constructor does nothing and an instance carries
        /// no state from one GetList call to the next.
        /// </summary>
        public GetBTypeSaleReport()
        { }

        /// <summary>
        /// 按客户统计销售汇总
        /// </summary>
        public DataTable GetList(string EditionName,DbHelperSQL stock, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, int j, string UserId, string PNum, string BNum, string DTypeID_, string ENum)
        {
            // Starts empty and is handed to the helper together with the SQL at the end; the
            // method returns the helper's return value, whatever instance that is.
            DataTable stockdata = new DataTable();
            // Every edition branch appends to this single builder; if EditionName matches no case,
            // nothing is appended and the helper receives an empty string.
            StringBuilder strSql = new StringBuilder();

            // UserAND1 to UserAND5 are the shared pieces of the user-restriction clause; each
            // edition branch fills them from UserId, BNum, PNum and ENum and splices them into the
            // WHERE text, and the empty defaults mean an unassigned piece adds nothing.
            string UserAND1 = "", UserAND3 = "", UserAND4 = "", Order = "";
            switch (SortID)
            {
                case "客户":
                    Order = "customer_no";
                    break;
                case "单号":
                    Order = "FBillNumber";
                    break;
                case "日期":
                    Order = "FDatetime";
                    break;
                case "名称":
                    Order = "FBTypeIDName";
                    break;
                case "编号":
                    Order = "FBTypeIDNum";
                    break;
                case "品牌":
                    Order = "FBTypeIDType";
                    break;
            }
            // UserAND2 and UserAND5 are extended with += in several branches; one call runs
            // exactly one branch, so starting from empty here they receive at most one piece each.
            string UserAND2 = "", UserAND5 = "";
            // EditionName picks one whole query variant by exact, case-sensitive string equality,
            // so a value with different case or a trailing space falls through with no SQL built.
            switch (EditionName)
            {
                // Four edition names share this sales-order variant, which reads t_Wholesale
                // headers with their detail lines; here the user fragments are complete SQL
                // predicates rather than quoted values.
                case "新款App00001":
                case "新款App00001存货详细记录":
                case "新款App00001客户明细账汇总表":
                case "新款App00001单据明细账汇总表":
                    if (BTypeID_ == "")
                        j = 0;

                    // An empty UserId turns off the user restriction: both connector fragments
                    // become one space, and the later empty-UserId test appends only UserAND3
                    // before the closing parentheses.
                    if (UserId == "")
                    {
                        UserAND1 = " ";
                        UserAND3 = " ";
                    }
                    else
                    {
                        // BNum equal to the two-character text ') is what this code treats as no
                        // customer selection, and then no sales_id term is added; any other BNum
                        // makes UserAND1 an AND connector.
                        if (BNum == "')")
                            UserAND1 = " ";
                        else
                        {
                            UserAND1 = " AND ";
                            // UserId is placed verbatim inside in(...), so it must already be a
                            // comma-separated list of SQL literals; for example 'u1','u2' yields
                            // or sales_id in('u1','u2').
                            UserAND2 += "or sales_id in(" + UserId + ")";
                        }

                        // Three-way choice for UserAND3, tested in order: PNum equal to ') gives
                        // no term. Otherwise, BNum equal to ') restricts customer_no to t_Customer
                        // rows whose sales_id is in UserId. Otherwise buyer_id or purchase_user_id
                        // must be in UserId. PNum is checked first, so it wins over BNum.
                        if (PNum == "')")
                            UserAND3 = " ";
                        else if (BNum == "')") //如果按客户
                            UserAND3 = "and customer_no in(select customer_no from t_Customer where sales_id in(" + UserId + ")) ";
                        else
                            UserAND3 = " and buyer_id in(" + UserId + ") or purchase_user_id in(" + UserId + ") ";

                        // ENum works like BNum for the shop restriction: the ') text leaves
                        // UserAND4 empty, and any other value adds an AND connector and an or-term
                        // on shop_id.
                        if (ENum == "')")
                            UserAND4 = "";
                        else
                        {
                            UserAND4 = " AND ";
                            UserAND5 += " or shop_id in(" + UserId + ") ";
                        }
                    }


                    // The outer select wraps the inner query as the derived table base, so the
                    // trailing filters can use aliases such as FBTypeIDID and FDatetime instead of
                    // raw table columns.
                    strSql.Append("select");
                    strSql.Append(" * from(");
                    // The inner select list starts here and the following Appends continue the
                    // same comma-separated list; every fragment except the last one before from
                    // must end with a comma, and reordering them reorders the result columns.
                    strSql.Append(" SELECT base_order_id=w.batch_id,FBillID=w.wholesale_order_id,FBillType='表一',FBillNumber=w.fnumber,FExplanation=w.remarks,FDatetime=w.delivery_time,FMaxNumber=buyer_id");

                    // In this variant the customer code, type and name come straight from the
                    // order header w; the other variants read them from the joined t_CmCustomer
                    // row.
                    strSql.Append(",FBTypeIDID=w.customer_no,FBTypeIDNum=w.code,FBTypeIDType=w.type_number,FBTypeIDName=w.name,FBTypeIDFUnit=w.unit,FSTypeIDID=w.sales_id");

                    // ContactName is a fixed label while cancelmaker is '0'. Otherwise it joins
                    // reviewdate in style 101 (mm/dd/yyyy), the DATENAME weekday and style 24
                    // (hh:mi:ss) with empty separators, so the three parts run together. MaxOutNum
                    // and MaxRetNum are constant empty strings.
                    strSql.Append(",FKTypeIDID=w.shop_id,FETypeIDID=w.purchase_user_id,CollectMoneyType=sett.name,FMaxAmount=w.fmaxamount,FPrintCount=isnull(w.printcount,0),FAllAmount=w.allamount,FOperIDName=w.username,ContactName=(CASE WHEN w.cancelmaker = '0' THEN '正在制单  '  ELSE CONVERT(nvarchar(20) , w.reviewdate, 101) + '' + convert(nvarchar(20),DateName(weekday ,w.reviewdate )) + '' + CONVERT(nvarchar(20) , w.reviewdate, 24) + '' END),MaxOutNum='',MaxRetNum='',BTypeSale=w.buytype, ");

                    // Treats the customer's sales_id as a user name and returns the matching
                    // t_User user_id; a scalar subquery like this yields NULL when no row matches.
                    strSql.Append(" sales_id=(select user_id from t_User where user_name=cust.sales_id),");

                    // Each of the four money totals wraps SUM in isnull(...,0), so a document
                    // whose joined lines supply no values reports 0 instead of NULL.
                    strSql.Append("    tax_rate=w.taxrate,payment_way_id='',contacts=w.contacts,contact_number=w.contact_number,qq_num=w.qq_num,adder_name=(select user_name from t_User where user_id=w.adder_id),AmountSum=isnull(SUM(Famount),0),AllTax=isnull(SUM(FTaxAmount),0),AllTaxSum=isnull(SUM(FAmountRP),0),AllCost=isnull(SUM(FCostPriceTotal),0),");
                    // The collected amount is summed from t_Collection rows for the document's
                    // batch_id that meet the listed flag tests; SUM over no rows is NULL, and the
                    // NotPayment HAVING case drops NULL as well, because NULL<>0 is not true.
                    strSql.Append("accept_money_yet=(SELECT sum(accept_money) FROM t_Collection WHERE ChangeFlag=0 AND sort_id=32 AND base_order_id=w.batch_id AND (written_off>=1 OR written_off=0)  and payment=1),");
                    // OldnewInfo compares the document's detail line count with the count whose
                    // num still equals old_num; with 3 lines and 2 unchanged the counts differ and
                    // the second label is chosen. LastTime reads the customer's schedule 2
                    // callback with the newest operate_time; as a scalar subquery it needs that
                    // newest row to be unique. shop_id and purchase_user_id fall back to 1 when no
                    // t_user row matches.
                    strSql.Append("LocalStatus=(case w.cancelmaker when '' then '不处理' else isnull(w.localstatus,'不处理') end),OldnewInfo=(SELECT CASE WHEN (SELECT COUNT(wholesale_orderdetail_id)  FROM  dbo.t_WholesaleOrderDetail WITH (NOLOCK) WHERE   wholesale_order_id = w.wholesale_order_id) = (SELECT COUNT(wholesale_orderdetail_id)  FROM  dbo.t_WholesaleOrderDetail WITH (NOLOCK)  WHERE   wholesale_order_id = w.wholesale_order_id   AND num = old_num) THEN '正常订单' ELSE '变更订单' END),LastTime=((SELECT callback_time FROM  dbo.t_CallBack WITH (NOLOCK)  WHERE   customer_no = w.customer_no  AND schedule = 2  AND operate_time = (SELECT MAX(operate_time)  FROM t_CallBack WITH (NOLOCK)   WHERE customer_no = w.customer_no AND schedule = 2))),shop_id=isnull((select shop_id from t_user where user_name=w.username),1),purchase_user_id=isnull((select shop_id from t_user where user_id=w.purchase_user_id),1),TotalNumber= CAST(SUM(wd.num) AS DECIMAL(18,2)),SalesPrice= CAST(ROUND(SUM(wd.cost_price * wd.rate),2,1) AS DECIMAL(18,2)),OutsidePrice=CAST(SUM(wd.out_price * wd.rate) AS DECIMAL(18,2)) ,Subtotal= CAST((w.allamount + SUM(wd.out_price * wd.rate) - ROUND(SUM(wd.cost_price * wd.rate),2,1)) AS DECIMAL(18,2)),wholesale_order_id=ROW_NUMBER() over (order by wholesale_order_id DESC)");

                    // Left joins keep a header even when it has no details, store or settlement
                    // row; wd supplies the quantities and prices summed above, and sett supplies
                    // the name shown as CollectMoneyType.
                    strSql.Append(" from t_Wholesale w WITH (NOLOCK) left join t_User u on u.user_id=w.adder_id left join t_WholesaleOrderDetail wd WITH (NOLOCK) on wd.wholesale_order_id=w.wholesale_order_id left join t_Store st WITH (NOLOCK) on st.store_id=wd.store_id left join t_SettlementType sett WITH (NOLOCK) on sett.type_id=w.settlement");


                    // isnull(wd.isgift,0)=0 drops gift lines and treats a NULL flag as non-gift,
                    // so a header with no detail rows at all, where wd.isgift is NULL, also
                    // passes.
                    strSql.Append(" left join t_CmCustomer cust WITH(NOLOCK) ON cust.customer_no=w.customer_no where isnull(wd.isgift,0)=0 ");

                    // CONVERT style 112 renders the date as eight-digit yyyymmdd text, so
                    // BeginDate and EndDate need the same form for this string comparison to order
                    // correctly; both ends are inclusive by whole day, so any time on the EndDate
                    // day still matches.
                    strSql.Append(" and (( CONVERT(varchar(100), w.delivery_time, 112)>='" + BeginDate + "' and CONVERT(varchar(100), w.delivery_time, 112)<='" + EndDate + "' ");

                    // The user clause is skipped when UserId is empty or when STypeID_ equals this
                    // exact fragment, which itself embeds the current UserAND3; then only UserAND3
                    // is appended before the closing parentheses.
                    if (UserId == "" || STypeID_ == "') and (adder_id in('')  or confirm_user_id in(''" + UserAND3 + ") or shop_id in(''))")
                    {
                        strSql.Append("" + UserAND3 + ")))");
                    }
                    else
                    {
                        // Otherwise the pieces are joined as UserAND1, an opening parenthesis
                        // seeded with 1=2, UserAND2, a space, UserAND3, UserAND4 and UserAND5.
                        // Because 1=2 is false, the group can only be satisfied through the
                        // or-terms added after it.
                        strSql.Append("" + UserAND1 + " (1=2" + UserAND2 + ' ' + UserAND3 + "" + UserAND4 + "" + UserAND5 + ")))");
                    }

                    // The bare ,accept_money_yet is appended directly after the closing
                    // parentheses and ahead of the optional HAVING text, so moving it or changing
                    // the parentheses above changes where this name lands in the statement.
                    strSql.Append(",accept_money_yet");
                    // STypeID_ is trimmed and compared with values that include their single
                    // quotes, so the caller passes for example 'Cancelmaker' with quotes; empty
                    // text or any unlisted value adds no HAVING clause.
                    switch (STypeID_.ToString().Trim())//销售类型
                    {
                        case "":
                            break;
                        case "'Cancelmaker'":
                            // Cancelmaker keeps documents whose cancelmaker is 1 or 3; the other
                            // cases filter on localflag, isgift, accept_money_yet or istx, using
                            // those names as they stand at this point in the statement.
                            strSql.Append(" Having (cancelmaker=1 or cancelmaker=3) ");
                            break;
                        case "'Postion'":
                            strSql.Append(" Having localflag in (1,2) ");
                            break;
                        case "'Delives'":
                            strSql.Append(" Having isgift=1  ");
                            break;
                        case "'NotPayment'":
                            // NotPayment keeps rows whose collected amount is non-zero; documents
                            // with no collection rows have NULL here and are dropped as well.
                            strSql.Append(" Having accept_money_yet<>0 ");
                            break;
                        case "'B.Mouth'":
                            strSql.Append(" Having cancelmaker=1 ");
                            break;
                        case "'MinusOrder'":
                            strSql.Append(" Having istx=1 ");
                            break;
                    }
                    // Closes the derived table as base; where 1=1 is true for every row and lets
                    // each optional filter below begin with and.
                    strSql.Append(") base where 1=1 ");
                    //客户---时间
                    if (BTypeID_ != "')" & ETypeID != "" & KTypeID_ == "" & PTypeID_ == "')")
                    {
                        // Customer plus staff: needs a customer list, a non-empty ETypeID and no
                        // warehouse or product selection. Both lists are spliced into IN(...)
                        // verbatim. The non-short-circuit & evaluates every comparison but gives
                        // the same result as && here.
                        strSql.Append(" and FBTypeIDID in(" + BTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "' and FETypeIDID IN(" + ETypeID + ")");
                    }

                    //时间---客户
                    if (BTypeID_ != "')" & ETypeID == "" & KTypeID_ == "" & PTypeID_ == "')")
                    {
                        // Customer only: the same test with ETypeID empty; since the two tests
                        // differ on ETypeID, at most one of them adds its customer clause.
                        strSql.Append(" and FBTypeIDID in(" + BTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    //时间---仓库
                    if (KTypeID_ != "')" & BTypeID_ == "')" & ETypeID == "" & PTypeID_ == "')")
                    {
                        // Warehouse only: BTypeID_ must be the ') text, so neither customer clause
                        // above was added, and the text before this one is where 1=1 with its
                        // trailing space; that is what lets this clause start with and directly.
                        strSql.Append("and FKTypeIDID in(" + KTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    //时间---产品
                    if (PTypeID_ != "')" & BTypeID_ == "')" & KTypeID_ == "" & ETypeID == "")
                    {
                        // Product only: PTypeID_ holds bar codes, and the t_Product_Bases IDs
                        // whose FBarCode is in that list and FProdBaseInfoKindID is 4 filter
                        // Mater. The warehouse test needs PTypeID_ to be ') and this one needs it
                        // not to be, so at most one of the two is added.
                        strSql.Append("and Mater in (select FProdBaseInfoID from t_Product_Bases where FBarCode in(" + PTypeID_ + ") and FProdBaseInfoKindID=4) and  FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    // Ends the statement text with a carriage return; nothing later in this method
                    // reads it.
                    strSql.Append('\r');

                    break;
                // Standard-edition variant: reads t_StockOrder and its details, takes customer
                // fields from t_CmCustomer, and fills the user fragments with quoted copies of
                // UserId instead of predicates.
                case "标准版":
                    // Besides an empty UserId, the two-quote text '' also counts as no user here,
                    // so a caller passing an empty SQL literal gets the unrestricted query.
                    if (UserId == "" || UserId == "''")
                    {
                        UserAND1 = " ";
                        UserAND3 = " ";
                    }
                    else
                    {
                        if (BNum == "')")
                            UserAND1 = " ";
                        else
                        {
                            UserAND1 = ",";
                            // UserId is wrapped in single quotes, so abc becomes 'abc', and a
                            // value that already carries quotes, such as 'abc', becomes ''abc'';
                            // UserAND1 becomes a comma instead of an AND connector.
                            UserAND2 = @"'" + UserId + @"'";
                        }

                        // PNum equal to ') empties UserAND3, and any other PNum sets it to the
                        // quoted UserId, which the skip test below then embeds in its comparison
                        // text.
                        if (PNum == "')")
                            UserAND3 = "";
                        else
                            UserAND3 = @"'" + UserId + @"'";

                        if (ENum == "')")
                            UserAND4 = " ";
                        else
                        {
                            // ENum other than ') appends a comma and the quoted UserId to
                            // UserAND5; with ENum equal to '), UserAND4 becomes a space and
                            // UserAND5 stays empty.
                            UserAND5 += ",'" + UserId + "'";
                        }
                    }


                    strSql.Append("select");
                    strSql.Append(" * from(");
                    // This variant also returns the raw w.customer_no as its own column ahead of
                    // the renamed customer fields.
                    strSql.Append(" SELECT w.customer_no,base_order_id=w.batch_id,FBillID=w.wholesale_order_id,FBillType='表一',FBillNumber=w.fnumber,FExplanation=w.remarks,FDatetime=w.delivery_time,FMaxNumber=buyer_id");

                    // Code, type and name come from cust, so a header whose customer_no has no
                    // t_CmCustomer row shows NULL for them.
                    strSql.Append(",FBTypeIDID=w.customer_no,FBTypeIDNum=cust.code,FBTypeIDType=cust.type_number,FBTypeIDName=cust.customer_name,FBTypeIDFUnit=w.unit,FSTypeIDID=w.sales_id");

                    strSql.Append(",FKTypeIDID=w.shop_id,FETypeIDID=w.purchase_user_id,CollectMoneyType=w.settlement,FMaxAmount=w.fmaxamount,FPrintCount=isnull(w.printcount,0),FAllAmount=w.allamount,FOperIDName=w.username,ContactName=(CASE WHEN w.cancelmaker = '0' THEN '正在制单  '  ELSE CONVERT(nvarchar(20) , w.reviewdate, 101) + '' + convert(nvarchar(20),DateName(weekday ,w.reviewdate )) + '' + CONVERT(nvarchar(20) , w.reviewdate, 24) + '' END),MaxOutNum='',MaxRetNum='',BTypeSale=w.buytype, ");

                    // The salesperson shown is the t_TypeDistribution name whose id equals the
                    // customer's sales_id, not a t_User lookup.
                    strSql.Append(" sales_id=(select [name] from t_TypeDistribution where id=cust.sales_id),");

                    strSql.Append("    tax_rate=w.taxrate,payment_way_id='',contacts=w.contacts,contact_number=w.contact_number,qq_num=w.qq_num,adder_name=(select user_name from t_User where user_id=w.adder_id),AmountSum=isnull(SUM(Famount),0),AllTax=isnull(SUM(FTaxAmount),0),AllTaxSum=isnull(SUM(FAmountRP),0),AllCost=isnull(SUM(FCostPriceTotal),0),");
                    // localflag turns cancelmaker 2, 1 and 3 into three text labels and maps every
                    // other value, NULL included, to a fourth label.
                    strSql.Append("localflag=(case w.cancelmaker when 2 then '已提交待财务' when 1 then '已审核' WHEN 3 THEN '草账' ELSE '未提交' end),accept_money_yet=(SELECT sum(accept_money) FROM t_Collection WHERE ChangeFlag=0 AND sort_id=32 AND base_order_id=w.batch_id AND (written_off>=1 OR written_off=0)  and payment=1),");
                    // istx is 1 when the count of negative-num lines equals the total line count:
                    // 2 lines both negative give 1, one positive line gives 0, and no lines gives
                    // 0=0, so also 1. Subtotal is allamount plus summed out_price*rate minus the
                    // cost sum cut by ROUND(...,2,1): 100 + 12.50 - 40.12 (from 40.129) = 72.38.
                    // shop_id reads w.shopid directly, defaulting to 1.
                    strSql.Append(" OldnewInfo=(SELECT CASE WHEN (SELECT COUNT(wholesale_orderdetail_id)  FROM  dbo.t_WholesaleOrderDetail WITH (NOLOCK) WHERE   wholesale_order_id = w.wholesale_order_id) = (SELECT COUNT(wholesale_orderdetail_id)  FROM  dbo.t_WholesaleOrderDetail WITH (NOLOCK)  WHERE  wholesale_order_id = w.wholesale_order_id   AND num = old_num) THEN '正常订单' ELSE '变更订单' END),istx=(CASE WHEN (SELECT COUNT(wholesale_orderdetail_id) FROM t_WholesaleOrderDetail WITH (NOLOCK)  WHERE wholesale_order_id = w.wholesale_order_id AND num < (0)) = (SELECT COUNT(wholesale_orderdetail_id)  FROM t_WholesaleOrderDetail WITH (NOLOCK)  WHERE wholesale_order_id = w.wholesale_order_id) THEN 1 ELSE 0 END),LocalStatus=(case w.cancelmaker when '' then '不处理' else isnull(w.localstatus,'不处理') end),LastTime=((SELECT callback_time FROM  dbo.t_CallBack WITH (NOLOCK)  WHERE   customer_no = w.customer_no  AND schedule = 2  AND operate_time = (SELECT MAX(operate_time)  FROM t_CallBack WITH (NOLOCK)   WHERE customer_no = w.customer_no AND schedule = 2))),shop_id=isnull(w.shopid,1),purchase_user_id=isnull((select shop_id from t_user where user_id=w.purchase_user_id),1),TotalNumber= CAST(SUM(wd.num) AS DECIMAL(18,2)),SalesPrice= CAST(ROUND(SUM(wd.cost_price * wd.rate),2,1) AS DECIMAL(18,2)),OutsidePrice=CAST(SUM(wd.out_price * wd.rate) AS DECIMAL(18,2)) ,Subtotal= CAST((w.allamount + SUM(wd.out_price * wd.rate) - ROUND(SUM(wd.cost_price * wd.rate),2,1)) AS DECIMAL(18,2)),wholesale_order_id=ROW_NUMBER() over (order by wholesale_order_id DESC)");

                    // TidyUpCustomer and TidyUpFnumber repeat customer_no and batch_id under
                    // further aliases.
                    strSql.Append(" ,TidyUpCustomer=w.customer_no,TidyUpFnumber=w.batch_id");
                    // Same left-join shape as the sales-order variant, but over t_StockOrder,
                    // t_StockOrderDetail, t_Stock and t_Category, and without the t_User join;
                    // adder_name still resolves through its own subquery.
                    strSql.Append(" from t_StockOrder w WITH (NOLOCK) left join t_StockOrderDetail wd WITH (NOLOCK) on wd.wholesale_order_id=w.wholesale_order_id left join t_Stock st WITH (NOLOCK) on st.store_id=wd.store_id left join t_Category sett WITH (NOLOCK) on sett.type_id=w.settlement");


                    strSql.Append(" left join t_CmCustomer cust WITH(NOLOCK) ON cust.customer_no=w.customer_no where isnull(wd.isgift,0)=0 ");

                    // Same inclusive yyyymmdd day range, here on t_StockOrder's delivery_time.
                    strSql.Append(" and (( CONVERT(varchar(100), w.delivery_time, 112)>='" + BeginDate + "' and CONVERT(varchar(100), w.delivery_time, 112)<='" + EndDate + "' ");

                    // Same skip test as the first variant; here UserAND3 is the quoted UserId or
                    // empty, and that becomes part of the compared fragment.
                    if (UserId == "" || STypeID_ == "') and (adder_id in('')  or confirm_user_id in(''" + UserAND3 + ") or shop_id in(''))")
                    {
                        strSql.Append("" + UserAND3 + ")))");
                    }
                    else
                    {
                        // Pieces are joined in the same order as in the first variant, but they
                        // now hold commas and quoted values rather than or-terms.
                        strSql.Append("" + UserAND1 + " (1=2" + UserAND2 + ' ' + UserAND3 + "" + UserAND4 + "" + UserAND5 + ")))");
                    }

                    strSql.Append(",accept_money_yet");
                    // Same HAVING choices as the first variant, keyed on the trimmed,
                    // quote-wrapped STypeID_.
                    switch (STypeID_.ToString().Trim())//销售类型
                    {
                        case "":
                            break;
                        case "'Cancelmaker'":
                            strSql.Append(" Having (cancelmaker=1 or cancelmaker=3) ");
                            break;
                        case "'Postion'":
                            strSql.Append(" Having localflag in (1,2) ");
                            break;
                        case "'Delives'":
                            strSql.Append(" Having isgift=1  ");
                            break;
                        case "'NotPayment'":
                            strSql.Append(" Having accept_money_yet<>0 ");
                            break;
                        case "'B.Mouth'":
                            strSql.Append(" Having cancelmaker=1 ");
                            break;
                        case "'MinusOrder'":
                            strSql.Append(" Having istx=1 ");
                            break;
                    }
                    // The derived table closes here; the four trailing filters that follow use the
                    // same conditions and text as the first variant.
                    strSql.Append(") base where 1=1 ");
                    //客户---时间
                    if (BTypeID_ != "')" & ETypeID != "" & KTypeID_ == "" & PTypeID_ == "')")
                    {
                        strSql.Append(" and FBTypeIDID in(" + BTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "' and FETypeIDID IN(" + ETypeID + ")");
                    }

                    //时间---客户
                    if (BTypeID_ != "')" & ETypeID == "" & KTypeID_ == "" & PTypeID_ == "')")
                    {
                        strSql.Append(" and FBTypeIDID in(" + BTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    //时间---仓库
                    if (KTypeID_ != "')" & BTypeID_ == "')" & ETypeID == "" & PTypeID_ == "')")
                    {
                        // Begins with and without a space, relying on the trailing space of where
                        // 1=1, as in the first variant.
                        strSql.Append("and FKTypeIDID in(" + KTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    //时间---产品
                    if (PTypeID_ != "')" & BTypeID_ == "')" & KTypeID_ == "" & ETypeID == "")
                    {
                        strSql.Append("and Mater in (select FProdBaseInfoID from t_Product_Bases where FBarCode in(" + PTypeID_ + ") and FProdBaseInfoKindID=4) and  FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    // Same closing carriage return as the other branches.
                    strSql.Append('\r');

                    break;
                // Two edition names share this variant. It reads t_Wholesale like the first
                // variant, builds its user fragments as quoted values like the standard edition,
                // and reports FETypeIDID from w.sales_id.
                case "商之亲Erp1.1":
                case "托普Erp1.0":
                    // Empty UserId or the text '' turns off the user restriction, as in the
                    // standard edition.
                    if (UserId == "" || UserId == "''")
                    {
                        UserAND1 = " ";
                        UserAND3 = " ";
                    }
                    else
                    {
                        if (BNum == "')")
                            UserAND1 = " ";
                        else
                        {
                            UserAND1 = ",";
                            // Same quoting as the standard edition: UserId wrapped in single
                            // quotes, with a comma connector.
                            UserAND2 = @"'" + UserId + @"'";
                        }

                        if (PNum == "')")
                            UserAND3 = "";
                        else
                            UserAND3 = @"'" + UserId + @"'";

                        if (ENum == "')")
                            UserAND4 = " ";
                        else
                        {
                            UserAND5 += ",'" + UserId + "'";
                        }
                    }


                    strSql.Append("select");
                    strSql.Append(" * from(");
                    // Document columns match the first variant, except that customer code, type
                    // and name come from t_CmCustomer.
                    strSql.Append(" SELECT base_order_id=w.batch_id,FBillID=w.wholesale_order_id,FBillType='表一',FBillNumber=w.fnumber,FExplanation=w.remarks,FDatetime=w.delivery_time,FMaxNumber=buyer_id");

                    strSql.Append(",FBTypeIDID=w.customer_no,FBTypeIDNum=cust.code,FBTypeIDType=cust.type_number,FBTypeIDName=cust.customer_name,FBTypeIDFUnit=w.unit,FSTypeIDID=w.sales_id");

                    strSql.Append(",FKTypeIDID=w.shop_id,FETypeIDID=w.sales_id,CollectMoneyType=sett.name,FMaxAmount=w.fmaxamount,FPrintCount=isnull(w.printcount,0),FAllAmount=w.allamount,FOperIDName=w.username,ContactName=(CASE WHEN w.cancelmaker = '0' THEN '正在制单  '  ELSE CONVERT(nvarchar(20) , w.reviewdate, 101) + '' + convert(nvarchar(20),DateName(weekday ,w.reviewdate )) + '' + CONVERT(nvarchar(20) , w.reviewdate, 24) + '' END),MaxOutNum='',MaxRetNum='',BTypeSale=w.buytype, ");

                    // Here cust.sales_id is read as a user_id and translated into the user_name,
                    // the reverse of the first variant's lookup.
                    strSql.Append(" sales_id=(select user_name from t_User where user_id=cust.sales_id),");

                    strSql.Append("    tax_rate=w.taxrate,payment_way_id='',contacts=w.contacts,contact_number=w.contact_number,qq_num=w.qq_num,adder_name=(select user_name from t_User where user_id=w.adder_id),AmountSum=isnull(SUM(Famount),0),AllTax=isnull(SUM(FTaxAmount),0),AllTaxSum=isnull(SUM(FAmountRP),0),AllCost=isnull(SUM(FCostPriceTotal),0),");
                    strSql.Append("accept_money_yet=(SELECT sum(accept_money) FROM t_Collection WHERE ChangeFlag=0 AND sort_id=32 AND base_order_id=w.batch_id AND (written_off>=1 OR written_off=0)  and payment=1),");
                    // Same OldnewInfo, LastTime and total expressions as the first variant;
                    // shop_id is resolved from the order's username with fallback 1.
                    strSql.Append("LocalStatus=(case w.cancelmaker when '' then '不处理' else isnull(w.localstatus,'不处理') end),OldnewInfo=(SELECT CASE WHEN (SELECT COUNT(wholesale_orderdetail_id)  FROM  dbo.t_WholesaleOrderDetail WITH (NOLOCK) WHERE   wholesale_order_id = w.wholesale_order_id) = (SELECT COUNT(wholesale_orderdetail_id)  FROM  dbo.t_WholesaleOrderDetail WITH (NOLOCK)  WHERE   wholesale_order_id = w.wholesale_order_id   AND num = old_num) THEN '正常订单' ELSE '变更订单' END),LastTime=((SELECT callback_time FROM  dbo.t_CallBack WITH (NOLOCK)  WHERE   customer_no = w.customer_no  AND schedule = 2  AND operate_time = (SELECT MAX(operate_time)  FROM t_CallBack WITH (NOLOCK)   WHERE customer_no = w.customer_no AND schedule = 2))),shop_id=isnull((select shop_id from t_user where user_name=w.username),1),purchase_user_id=isnull((select shop_id from t_user where user_id=w.purchase_user_id),1),TotalNumber= CAST(SUM(wd.num) AS DECIMAL(18,2)),SalesPrice= CAST(ROUND(SUM(wd.cost_price * wd.rate),2,1) AS DECIMAL(18,2)),OutsidePrice=CAST(SUM(wd.out_price * wd.rate) AS DECIMAL(18,2)) ,Subtotal= CAST((w.allamount + SUM(wd.out_price * wd.rate) - ROUND(SUM(wd.cost_price * wd.rate),2,1)) AS DECIMAL(18,2)),wholesale_order_id=ROW_NUMBER() over (order by wholesale_order_id DESC)");

                    // Same t_Wholesale joins as the first variant.
                    strSql.Append(" from t_Wholesale w WITH (NOLOCK) left join t_User u on u.user_id=w.adder_id left join t_WholesaleOrderDetail wd WITH (NOLOCK) on wd.wholesale_order_id=w.wholesale_order_id left join t_Store st WITH (NOLOCK) on st.store_id=wd.store_id left join t_SettlementType sett WITH (NOLOCK) on sett.type_id=w.settlement");


                    strSql.Append(" left join t_CmCustomer cust WITH(NOLOCK) ON cust.customer_no=w.customer_no where isnull(wd.isgift,0)=0 ");

                    // Same inclusive day range on delivery_time.
                    strSql.Append(" and (( CONVERT(varchar(100), w.delivery_time, 112)>='" + BeginDate + "' and CONVERT(varchar(100), w.delivery_time, 112)<='" + EndDate + "' ");

                    // Skip test and clause assembly match the standard edition.
                    if (UserId == "" || STypeID_ == "') and (adder_id in('')  or confirm_user_id in(''" + UserAND3 + ") or shop_id in(''))")
                    {
                        strSql.Append("" + UserAND3 + ")))");
                    }
                    else
                    {
                        strSql.Append("" + UserAND1 + " (1=2" + UserAND2 + ' ' + UserAND3 + "" + UserAND4 + "" + UserAND5 + ")))");
                    }

                    strSql.Append(",accept_money_yet");
                    // HAVING choices are unchanged from the other variants.
                    switch (STypeID_.ToString().Trim())//销售类型
                    {
                        case "":
                            break;
                        case "'Cancelmaker'":
                            strSql.Append(" Having (cancelmaker=1 or cancelmaker=3) ");
                            break;
                        case "'Postion'":
                            strSql.Append(" Having localflag in (1,2) ");
                            break;
                        case "'Delives'":
                            strSql.Append(" Having isgift=1  ");
                            break;
                        case "'NotPayment'":
                            strSql.Append(" Having accept_money_yet<>0 ");
                            break;
                        case "'B.Mouth'":
                            strSql.Append(" Having cancelmaker=1 ");
                            break;
                        case "'MinusOrder'":
                            strSql.Append(" Having istx=1 ");
                            break;
                    }
                    strSql.Append(") base where 1=1 ");
                    //客户---时间
                    if (BTypeID_ != "')" & ETypeID != "" & KTypeID_ == "" & PTypeID_ == "')")
                    {
                        strSql.Append(" and FBTypeIDID in(" + BTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "' and FETypeIDID IN(" + ETypeID + ")");
                    }

                    //时间---客户
                    if (BTypeID_ != "')" & ETypeID == "" & KTypeID_ == "" & PTypeID_ == "')")
                    {
                        strSql.Append(" and FBTypeIDID in(" + BTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    //时间---仓库
                    if (KTypeID_ != "')" & BTypeID_ == "')" & ETypeID == "" & PTypeID_ == "')")
                    {
                        strSql.Append("and FKTypeIDID in(" + KTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    //时间---产品
                    if (PTypeID_ != "')" & BTypeID_ == "')" & KTypeID_ == "" & ETypeID == "")
                    {
                        strSql.Append("and Mater in (select FProdBaseInfoID from t_Product_Bases where FBarCode in(" + PTypeID_ + ") and FProdBaseInfoKindID=4) and  FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    strSql.Append('\r');

                    break;
                // Wholesale-return variant: reads t_ReturnWholesale and its return details, dates
                // documents by return_date, and adds references to source documents.
                case "商之亲erp1.1批发退货":
                    if (BTypeID_ == "")
                        j = 0;

                    // Empty UserId or the text '' turns off the user restriction, as in the
                    // standard edition.
                    if (UserId == "" || UserId == "''")
                    {
                        UserAND1 = " ";
                        UserAND3 = " ";
                    }
                    else
                    {
                        if (BNum == "')")
                            UserAND1 = " ";
                        else
                        {
                            UserAND1 = ",";
                            // UserAND2 gets the quoted UserId and UserAND1 a comma; these end up
                            // in different slots of the format string below than in other
                            // variants.
                            UserAND2 = @"'" + UserId + @"'";

                        }

                        if (PNum == "')")
                            UserAND3 = "";
                        else
                            UserAND3 = @"'" + UserId + @"'";

                        if (ENum == "')")
                            UserAND4 = " ";
                        else
                        {
                            UserAND5 += ",'" + UserId + "'";
                        }
                    }
                    strSql.Append("select");
                    strSql.Append(" * from(");
                    // FBillNumber is batch_no here, fnumber is kept under its own name, and the
                    // remark is exposed as FRemark rather than FExplanation.
                    strSql.Append(" SELECT FBillID=w.wholesale_order_id,FBillType='表一',FBillNumber=w.batch_no,w.fnumber,FRemark=w.remarks,FDatetime=w.return_date,FMaxNumber=buyer_id");

                    strSql.Append(",FBTypeIDID=w.customer_no,FBTypeIDNum=cust.code,FBTypeIDType=cust.type_number,FBTypeIDName=cust.customer_name,FBTypeIDFUnit=w.unit,FSTypeIDID=w.sales_id");

                    // No FMaxAmount column is produced in this variant; ContactName uses the same
                    // review-date formatting as the others.
                    strSql.Append(",FKTypeIDID=w.shop_id,FETypeIDID=w.sales_id,CollectMoneyType=sett.name,FPrintCount=isnull(w.printcount,0),FAllAmount=w.allamount,FOperIDName=w.username,ContactName=(CASE WHEN w.cancelmaker = '0' THEN '正在制单  '  ELSE CONVERT(nvarchar(20) , w.reviewdate, 101) + '' + convert(nvarchar(20),DateName(weekday ,w.reviewdate )) + '' + CONVERT(nvarchar(20) , w.reviewdate, 24) + '' END),");

                    // BaseBillNum is the number of a t_Wholesale document with cancelmaker 1 or 2
                    // that has a detail whose fbasebillnum equals this return's fnumber.
                    // BaseBillNum1 is a t_Wholesale document whose Fbillid occurs inside this
                    // return's remarks, provided the remarks also contain 退回. Both use TOP 1
                    // without ORDER BY, so with several matches the row picked is not fixed.
                    strSql.Append(" BaseBillNum = (SELECT TOP 1 o1.Fnumber FROM t_Wholesale o1 WITH (NOLOCK) INNER JOIN t_WholesaleOrderDetail e" +
                         " WITH(NOLOCK) ON e.Fbillid=o1.Fbillid WHERE o1.cancelmaker IN (1,2) AND e.fbasebillnum=w.fnumber), BaseBillNum1 = (SELECT TOP 1 o2.Fnumber" +
                         " FROM t_Wholesale o2 WITH(NOLOCK) WHERE CHARINDEX(o2.Fbillid,w.remarks,0)>0 and CHARINDEX('退回',w.remarks)>0),");

                    // AllReturnAmount and AmountSum are the same isnull-wrapped sum of Famount, so
                    // they carry equal values in this variant.
                    strSql.Append("    tax_rate=w.taxrate,payment_way_id='',contacts=w.contacts,contact_number=w.contact_number,qq_num=w.qq_num,adder_name=(select user_name from t_User where user_id=w.adder_id),AllReturnAmount=isnull(SUM(Famount),0),AmountSum=isnull(SUM(Famount),0),AllTax=isnull(SUM(FTaxAmount),0),AllTaxSum=isnull(SUM(FAmountRP),0),AllCost=isnull(SUM(FCostPriceTotal),0),");
                    // Same localflag labels as the standard edition, read from the return header's
                    // cancelmaker.
                    strSql.Append("localflag=(case w.cancelmaker when 2 then '已提交待财务' when 1 then '已审核' WHEN 3 THEN '草账' ELSE '未提交' end),accept_money_yet=(SELECT sum(accept_money) FROM t_Collection WHERE ChangeFlag=0 AND sort_id=32 AND base_order_id=w.batch_id AND (written_off>=1 OR written_off=0)  and payment=1),");
                    // istx, OldnewInfo and the price columns reuse the standard edition's
                    // expressions, with counts taken from t_WholesaleOrderDetail for the same
                    // wholesale_order_id.
                    strSql.Append(" OldnewInfo=(SELECT CASE WHEN (SELECT COUNT(wholesale_orderdetail_id)  FROM  dbo.t_WholesaleOrderDetail WITH (NOLOCK) WHERE   wholesale_order_id = w.wholesale_order_id) = (SELECT COUNT(wholesale_orderdetail_id)  FROM  dbo.t_WholesaleOrderDetail WITH (NOLOCK)  WHERE   wholesale_order_id = w.wholesale_order_id   AND num = old_num) THEN '正常订单' ELSE '变更订单' END),istx=(CASE WHEN (SELECT COUNT(wholesale_orderdetail_id) FROM t_WholesaleOrderDetail WITH (NOLOCK)  WHERE wholesale_order_id = w.wholesale_order_id AND num < (0)) = (SELECT COUNT(wholesale_orderdetail_id)  FROM t_WholesaleOrderDetail WITH (NOLOCK)  WHERE wholesale_order_id = w.wholesale_order_id) THEN 1 ELSE 0 END),LocalStatus=(case w.cancelmaker when '' then '不处理' else isnull(w.localstatus,'不处理') end),LastTime=((SELECT callback_time FROM  dbo.t_CallBack WITH (NOLOCK)  WHERE   customer_no = w.customer_no  AND schedule = 2  AND operate_time = (SELECT MAX(operate_time)  FROM t_CallBack WITH (NOLOCK)   WHERE customer_no = w.customer_no AND schedule = 2))),shop_id=isnull((select shop_id from t_user where user_name=w.username),1),purchase_user_id=isnull((select shop_id from t_user where user_id=w.purchase_user_id),1),TotalNumber= CAST(SUM(wd.num) AS DECIMAL(18,2)),SalesPrice= CAST(ROUND(SUM(wd.cost_price * wd.rate),2,1) AS DECIMAL(18,2)),OutsidePrice=CAST(SUM(wd.out_price * wd.rate) AS DECIMAL(18,2)) ,Subtotal= CAST((w.allamount + SUM(wd.out_price * wd.rate) - ROUND(SUM(wd.cost_price * wd.rate),2,1)) AS DECIMAL(18,2)),wholesale_order_id=ROW_NUMBER() over (order by wholesale_order_id DESC)");

                    // Return headers left-joined to t_ReturnWholesaleOrderDetail plus the same
                    // store, settlement and user tables as the sales variant.
                    strSql.Append(" from t_ReturnWholesale w WITH (NOLOCK) left join t_User u on u.user_id=w.adder_id left join t_ReturnWholesaleOrderDetail wd WITH (NOLOCK) on wd.wholesale_order_id=w.wholesale_order_id left join t_Store st WITH (NOLOCK) on st.store_id=wd.store_id left join t_SettlementType sett WITH (NOLOCK) on sett.type_id=w.settlement");


                    strSql.Append(" left join t_CmCustomer cust WITH(NOLOCK) ON cust.customer_no=w.customer_no where isnull(wd.isgift,0)=0 ");

                    // The inclusive yyyymmdd day range applies to return_date instead of
                    // delivery_time.
                    strSql.Append(" and (( CONVERT(varchar(100), w.return_date, 112)>='" + BeginDate + "' and CONVERT(varchar(100), w.return_date, 112)<='" + EndDate + "' ");

                    // In this variant the compared fragment also contains UserAND5, so ENum's
                    // value affects whether the skip test can match.
                    if (UserId == "" || STypeID_ == "') and (adder_id in('')  or confirm_user_id in(''" + UserAND3 + ")  " + UserAND5 + "   or shop_id in(''))")
                    {
                        strSql.Append("" + UserAND3 + ")))");
                    }
                    else
                    {
                        // AppendFormat fills {0} to {3} with UserAND3, UserAND4, UserAND5 and
                        // UserAND2, in that order, after UserAND1 and an adder_id IN list built
                        // from raw UserId. UserAND1 and UserId sit inside the format string, so a
                        // brace in either is read as format syntax and AppendFormat throws
                        // FormatException.
                        strSql.AppendFormat("" + UserAND1 + " adder_id IN(" + UserId + "){0}{1}{2}{3}" + ")))", UserAND3, UserAND4, UserAND5, UserAND2);
                    }

                    strSql.Append(",accept_money_yet");
                    // Same HAVING choices as the other variants.
                    switch (STypeID_.ToString().Trim())//销售类型
                    {
                        case "":
                            break;
                        case "'Cancelmaker'":
                            strSql.Append(" Having (cancelmaker=1 or cancelmaker=3) ");
                            break;
                        case "'Postion'":
                            strSql.Append(" Having localflag in (1,2) ");
                            break;
                        case "'Delives'":
                            strSql.Append(" Having isgift=1  ");
                            break;
                        case "'NotPayment'":
                            strSql.Append(" Having accept_money_yet<>0 ");
                            break;
                        case "'B.Mouth'":
                            strSql.Append(" Having cancelmaker=1 ");
                            break;
                        case "'MinusOrder'":
                            strSql.Append(" Having istx=1 ");
                            break;
                    }
                    // Trailing filters match the first variant; FDatetime here carries
                    // return_date.
                    strSql.Append(") base where 1=1 ");
                    //客户---时间
                    if (BTypeID_ != "')" & ETypeID != "" & KTypeID_ == "" & PTypeID_ == "')")
                    {
                        strSql.Append(" and FBTypeIDID in(" + BTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "' and FETypeIDID IN(" + ETypeID + ")");
                    }

                    //时间---客户
                    if (BTypeID_ != "')" & ETypeID == "" & KTypeID_ == "" & PTypeID_ == "')")
                    {
                        strSql.Append(" and FBTypeIDID in(" + BTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    //时间---仓库
                    if (KTypeID_ != "')" & BTypeID_ == "')" & ETypeID == "" & PTypeID_ == "')")
                    {
                        strSql.Append("and FKTypeIDID in(" + KTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    //时间---产品
                    if (PTypeID_ != "')" & BTypeID_ == "')" & KTypeID_ == "" & ETypeID == "")
                    {
                        strSql.Append("and Mater in (select FProdBaseInfoID from t_Product_Bases where FBarCode in(" + PTypeID_ + ") and FProdBaseInfoKindID=4) and  FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    strSql.Append('\r');

                    break;
                // Four ledger edition names share this variant over t_StockOrder, dating by
                // return_date and using the fixed text 'Admin' in the user fragments in place of
                // UserId.
                case "商之亲erp1.1仓存明细账":
                case "商之亲erp1.1往来存货明细账":
                case "商之亲erp1.1往来余额明细账":
                case "商之亲erp1.1单据明细账汇总表":
                    if (BTypeID_ == "")
                        j = 0;

                    // UserId equal to 'Admin', quotes included, is treated like an empty UserId
                    // and turns off the user restriction.
                    if (UserId == "" || UserId == "'Admin'")
                    {
                        UserAND1 = " ";
                        UserAND3 = " ";
                    }
                    else
                    {
                        if (BNum == "')")
                            UserAND1 = " ";
                        else
                        {
                            UserAND1 = ",";
                            // The fragments receive the literal 'Admin' rather than UserId, so
                            // beyond the empty-or-Admin test above, the value of UserId does not
                            // change the generated text.
                            UserAND2 = "'Admin'";


                        }

                        if (PNum == "')")
                            UserAND3 = "";
                        else
                            UserAND3 = "'Admin'";

                        if (ENum == "')")
                            UserAND4 = " ";
                        else
                        {
                            // With ENum not equal to '), UserAND5 gains a comma and 'Admin';
                            // otherwise UserAND4 becomes a space.
                            UserAND5 += ",'Admin'";
                        }
                    }


                    strSql.Append("select");
                    strSql.Append(" * from(");
                    strSql.Append(" SELECT FBillID=w.wholesale_order_id,FBillType='表一',FBillNumber=w.batch_no,w.fnumber,FRemark=w.remarks,FDatetime=w.return_date,FMaxNumber=buyer_id");

                    strSql.Append(",FBTypeIDID=w.customer_no,FBTypeIDNum=cust.code,FBTypeIDType=cust.type_number,FBTypeIDName=cust.customer_name,FBTypeIDFUnit=w.unit,FSTypeIDID=w.sales_id");

                    strSql.Append(",FKTypeIDID=w.shop_id,FETypeIDID=w.sales_id,CollectMoneyType=sett.name,FPrintCount=isnull(w.printcount,0),FAllAmount=w.allamount,FOperIDName=w.username,ContactName=(CASE WHEN w.cancelmaker = '0' THEN '正在制单  '  ELSE CONVERT(nvarchar(20) , w.reviewdate, 101) + '' + convert(nvarchar(20),DateName(weekday ,w.reviewdate )) + '' + CONVERT(nvarchar(20) , w.reviewdate, 24) + '' END),");

                    // The "1" case and the default append identical text, so ENum does not change
                    // AllReturnAmount here; it is the absolute value of the customer's
                    // t_CmCustomer amount, and NULL when the customer has no row.
                    switch (ENum.ToString().Trim())//是否红字对应源单
                    {
                        case "1":
                            strSql.Append(" AllReturnAmount=(select abs(amount) from t_CmCustomer WHERE customer_no=w.customer_no),");
                            break;
                        default:
                            strSql.Append(" AllReturnAmount=(select abs(amount) from t_CmCustomer WHERE customer_no=w.customer_no),");
                            break;
                    }

                    // Same source-document lookups as the return variant, but matched and reported
                    // by batch_no instead of Fnumber.
                    strSql.Append(" BaseBillNum = (SELECT TOP 1 o1.batch_no FROM t_Wholesale o1 WITH (NOLOCK) INNER JOIN t_WholesaleOrderDetail e" +
                         " WITH(NOLOCK) ON e.Fbillid=o1.Fbillid WHERE o1.cancelmaker IN (1,2) AND e.fbasebillnum=w.batch_no), BaseBillNum1 = (SELECT TOP 1 o2.batch_no" +
                         " FROM t_Wholesale o2 WITH(NOLOCK) WHERE CHARINDEX(o2.Fbillid,w.remarks,0)>0 and CHARINDEX('退回',w.remarks)>0),");

                    // AmountSum sums BillAllAmount in this variant instead of Famount.
                    strSql.Append("    tax_rate=w.taxrate,payment_way_id='',contacts=w.contacts,contact_number=w.contact_number,qq_num=w.qq_num,adder_name=(select user_name from t_User where user_id=w.adder_id),AmountSum=isnull(SUM(BillAllAmount),0),AllTax=isnull(SUM(FTaxAmount),0),AllTaxSum=isnull(SUM(FAmountRP),0),AllCost=isnull(SUM(FCostPriceTotal),0),");
                    strSql.Append("localflag=(case w.cancelmaker when 2 then '已提交待财务' when 1 then '已审核' WHEN 3 THEN '草账' ELSE '未提交' end),accept_money_yet=(SELECT sum(accept_money) FROM t_Collection WHERE ChangeFlag=0 AND sort_id=32 AND base_order_id=w.batch_id AND (written_off>=1 OR written_off=0)  and payment=1),");
                    // Same localflag, istx, OldnewInfo and price expressions as the standard
                    // edition, with shop_id taken from w.shopid.
                    strSql.Append(" OldnewInfo=(SELECT CASE WHEN (SELECT COUNT(wholesale_orderdetail_id)  FROM  dbo.t_WholesaleOrderDetail WITH (NOLOCK) WHERE   wholesale_order_id = w.wholesale_order_id) = (SELECT COUNT(wholesale_orderdetail_id)  FROM  dbo.t_WholesaleOrderDetail WITH (NOLOCK)  WHERE   wholesale_order_id = w.wholesale_order_id   AND num = old_num) THEN '正常订单' ELSE '变更订单' END),istx=(CASE WHEN (SELECT COUNT(wholesale_orderdetail_id) FROM t_WholesaleOrderDetail WITH (NOLOCK)  WHERE wholesale_order_id = w.wholesale_order_id AND num < (0)) = (SELECT COUNT(wholesale_orderdetail_id)  FROM t_WholesaleOrderDetail WITH (NOLOCK)  WHERE wholesale_order_id = w.wholesale_order_id) THEN 1 ELSE 0 END),LocalStatus=(case w.cancelmaker when '' then '不处理' else isnull(w.localstatus,'不处理') end),LastTime=((SELECT callback_time FROM  dbo.t_CallBack WITH (NOLOCK)  WHERE   customer_no = w.customer_no  AND schedule = 2  AND operate_time = (SELECT MAX(operate_time)  FROM t_CallBack WITH (NOLOCK)   WHERE customer_no = w.customer_no AND schedule = 2))),shop_id=isnull(w.shopid,1),purchase_user_id=isnull((select shop_id from t_user where user_id=w.purchase_user_id),1),TotalNumber= CAST(SUM(wd.num) AS DECIMAL(18,2)),SalesPrice= CAST(ROUND(SUM(wd.cost_price * wd.rate),2,1) AS DECIMAL(18,2)),OutsidePrice=CAST(SUM(wd.out_price * wd.rate) AS DECIMAL(18,2)) ,Subtotal= CAST((w.allamount + SUM(wd.out_price * wd.rate) - ROUND(SUM(wd.cost_price * wd.rate),2,1)) AS DECIMAL(18,2)),wholesale_order_id=ROW_NUMBER() over (order by wholesale_order_id DESC)");

                    // Same table set as the standard edition plus the t_User join on adder_id.
                    strSql.Append(" from t_StockOrder w WITH (NOLOCK) left join t_User u on u.user_id=w.adder_id left join t_StockOrderDetail wd WITH (NOLOCK) on wd.wholesale_order_id=w.wholesale_order_id left join t_Stock st WITH (NOLOCK) on st.store_id=wd.store_id left join t_Category sett WITH (NOLOCK) on sett.type_id=w.settlement");


                    strSql.Append(" left join t_CmCustomer cust WITH(NOLOCK) ON cust.customer_no=w.customer_no where isnull(wd.isgift,0)=0 ");

                    // Inclusive yyyymmdd day range on return_date.
                    strSql.Append(" and (( CONVERT(varchar(100), w.return_date, 112)>='" + BeginDate + "' and CONVERT(varchar(100), w.return_date, 112)<='" + EndDate + "' ");

                    // As in the return variant, UserAND5 is part of the compared skip fragment.
                    if (UserId == "" || STypeID_ == "') and (adder_id in('')  or confirm_user_id in(''" + UserAND3 + ")  " + UserAND5 + "  or shop_id in(''))")
                    {
                        strSql.Append("" + UserAND3 + ")))");
                    }
                    else
                    {
                        // Here AppendFormat places UserAND2 to UserAND5 in their natural order
                        // inside the 1=2 group; UserAND1 is part of the format string, so a brace
                        // in it would throw FormatException.
                        strSql.AppendFormat("" + UserAND1 + "  (1=2{0}{1}{2}{3}" + ")))", UserAND2, UserAND3, UserAND4, UserAND5);
                    }

                    strSql.Append(",accept_money_yet");
                    // Same HAVING choices as the other variants.
                    switch (STypeID_.ToString().Trim())//销售类型
                    {
                        case "":
                            break;
                        case "'Cancelmaker'":
                            strSql.Append(" Having (cancelmaker=1 or cancelmaker=3) ");
                            break;
                        case "'Postion'":
                            strSql.Append(" Having localflag in (1,2) ");
                            break;
                        case "'Delives'":
                            strSql.Append(" Having isgift=1  ");
                            break;
                        case "'NotPayment'":
                            strSql.Append(" Having accept_money_yet<>0 ");
                            break;
                        case "'B.Mouth'":
                            strSql.Append(" Having cancelmaker=1 ");
                            break;
                        case "'MinusOrder'":
                            strSql.Append(" Having istx=1 ");
                            break;
                    }
                    strSql.Append(") base where 1=1 ");
                    //客户---时间
                    if (BTypeID_ != "')" & ETypeID != "" & KTypeID_ == "" & PTypeID_ == "')")
                    {
                        strSql.Append(" and FBTypeIDID in(" + BTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "' and FETypeIDID IN(" + ETypeID + ")");
                    }

                    //时间---客户
                    if (BTypeID_ != "')" & ETypeID == "" & KTypeID_ == "" & PTypeID_ == "')")
                    {
                        strSql.Append(" and FBTypeIDID in(" + BTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    //时间---仓库
                    if (KTypeID_ != "')" & BTypeID_ == "')" & ETypeID == "" & PTypeID_ == "')")
                    {
                        strSql.Append("and FKTypeIDID in(" + KTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    //时间---产品
                    if (PTypeID_ != "')" & BTypeID_ == "')" & KTypeID_ == "" & ETypeID == "")
                    {
                        strSql.Append("and Mater in (select FProdBaseInfoID from t_Product_Bases where FBarCode in(" + PTypeID_ + ") and FProdBaseInfoKindID=4) and  FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    strSql.Append('\r');

                    break;
                // Two transfer edition names share a variant that matches the ledger variant
                // except for AmountSum and the fragment compared in the skip test.
                case "先行者erp1.0批发退货转牵出":
                case "先行者erp1.0调入单转牵出":
                    // UserId empty or equal to 'Admin' turns off the user restriction.
                    if (UserId == "" || UserId == "'Admin'")
                    {
                        UserAND1 = " ";
                        UserAND3 = " ";
                    }
                    else
                    {
                        if (BNum == "')")
                            UserAND1 = " ";
                        else
                        {
                            UserAND1 = ",";
                            // As in the ledger variant, the fixed text 'Admin' is used in place of
                            // UserId.
                            UserAND2 = "'Admin'";


                        }

                        if (PNum == "')")
                            UserAND3 = "";
                        else
                            UserAND3 = "'Admin'";

                        if (ENum == "')")
                            UserAND4 = " ";
                        else
                        {
                            UserAND5 += ",'Admin'";
                        }
                    }


                    strSql.Append("select");
                    strSql.Append(" * from(");
                    strSql.Append(" SELECT FBillID=w.wholesale_order_id,FBillType='表一',FBillNumber=w.batch_no,w.fnumber,FRemark=w.remarks,FDatetime=w.return_date,FMaxNumber=buyer_id");

                    strSql.Append(",FBTypeIDID=w.customer_no,FBTypeIDNum=cust.code,FBTypeIDType=cust.type_number,FBTypeIDName=cust.customer_name,FBTypeIDFUnit=w.unit,FSTypeIDID=w.sales_id");

                    strSql.Append(",FKTypeIDID=w.shop_id,FETypeIDID=w.sales_id,CollectMoneyType=sett.name,FPrintCount=isnull(w.printcount,0),FAllAmount=w.allamount,FOperIDName=w.username,ContactName=(CASE WHEN w.cancelmaker = '0' THEN '正在制单  '  ELSE CONVERT(nvarchar(20) , w.reviewdate, 101) + '' + convert(nvarchar(20),DateName(weekday ,w.reviewdate )) + '' + CONVERT(nvarchar(20) , w.reviewdate, 24) + '' END),");

                    // Both ENum cases append the same AllReturnAmount text: the absolute
                    // t_CmCustomer amount for the document's customer.
                    switch (ENum.ToString().Trim())//是否红字对应源单
                    {
                        case "1":
                            strSql.Append(" AllReturnAmount=(select abs(amount) from t_CmCustomer WHERE customer_no=w.customer_no),");
                            break;
                        default:
                            strSql.Append(" AllReturnAmount=(select abs(amount) from t_CmCustomer WHERE customer_no=w.customer_no),");
                            break;
                    }

                    // Same batch_no-based source lookups as the ledger variant.
                    strSql.Append(" BaseBillNum = (SELECT TOP 1 o1.batch_no FROM t_Wholesale o1 WITH (NOLOCK) INNER JOIN t_WholesaleOrderDetail e" +
                         " WITH(NOLOCK) ON e.Fbillid=o1.Fbillid WHERE o1.cancelmaker IN (1,2) AND e.fbasebillnum=w.batch_no), BaseBillNum1 = (SELECT TOP 1 o2.batch_no" +
                         " FROM t_Wholesale o2 WITH(NOLOCK) WHERE CHARINDEX(o2.Fbillid,w.remarks,0)>0 and CHARINDEX('退回',w.remarks)>0),");

                    // AmountSum sums Famount here, unlike the ledger variant's BillAllAmount.
                    strSql.Append("    tax_rate=w.taxrate,payment_way_id='',contacts=w.contacts,contact_number=w.contact_number,qq_num=w.qq_num,adder_name=(select user_name from t_User where user_id=w.adder_id),AmountSum=isnull(SUM(Famount),0),AllTax=isnull(SUM(FTaxAmount),0),AllTaxSum=isnull(SUM(FAmountRP),0),AllCost=isnull(SUM(FCostPriceTotal),0),");
                    strSql.Append("localflag=(case w.cancelmaker when 2 then '已提交待财务' when 1 then '已审核' WHEN 3 THEN '草账' ELSE '未提交' end),accept_money_yet=(SELECT sum(accept_money) FROM t_Collection WHERE ChangeFlag=0 AND sort_id=32 AND base_order_id=w.batch_id AND (written_off>=1 OR written_off=0)  and payment=1),");
                    strSql.Append(" OldnewInfo=(SELECT CASE WHEN (SELECT COUNT(wholesale_orderdetail_id)  FROM  dbo.t_WholesaleOrderDetail WITH (NOLOCK) WHERE   wholesale_order_id = w.wholesale_order_id) = (SELECT COUNT(wholesale_orderdetail_id)  FROM  dbo.t_WholesaleOrderDetail WITH (NOLOCK)  WHERE   wholesale_order_id = w.wholesale_order_id   AND num = old_num) THEN '正常订单' ELSE '变更订单' END),istx=(CASE WHEN (SELECT COUNT(wholesale_orderdetail_id) FROM t_WholesaleOrderDetail WITH (NOLOCK)  WHERE wholesale_order_id = w.wholesale_order_id AND num < (0)) = (SELECT COUNT(wholesale_orderdetail_id)  FROM t_WholesaleOrderDetail WITH (NOLOCK)  WHERE wholesale_order_id = w.wholesale_order_id) THEN 1 ELSE 0 END),LocalStatus=(case w.cancelmaker when '' then '不处理' else isnull(w.localstatus,'不处理') end),LastTime=((SELECT callback_time FROM  dbo.t_CallBack WITH (NOLOCK)  WHERE   customer_no = w.customer_no  AND schedule = 2  AND operate_time = (SELECT MAX(operate_time)  FROM t_CallBack WITH (NOLOCK)   WHERE customer_no = w.customer_no AND schedule = 2))),shop_id=isnull(w.shopid,1),purchase_user_id=isnull((select shop_id from t_user where user_id=w.purchase_user_id),1),TotalNumber= CAST(SUM(wd.num) AS DECIMAL(18,2)),SalesPrice= CAST(ROUND(SUM(wd.cost_price * wd.rate),2,1) AS DECIMAL(18,2)),OutsidePrice=CAST(SUM(wd.out_price * wd.rate) AS DECIMAL(18,2)) ,Subtotal= CAST((w.allamount + SUM(wd.out_price * wd.rate) - ROUND(SUM(wd.cost_price * wd.rate),2,1)) AS DECIMAL(18,2)),wholesale_order_id=ROW_NUMBER() over (order by wholesale_order_id DESC)");

                    // Same t_StockOrder table set and joins as the ledger variant.
                    strSql.Append(" from t_StockOrder w WITH (NOLOCK) left join t_User u on u.user_id=w.adder_id left join t_StockOrderDetail wd WITH (NOLOCK) on wd.wholesale_order_id=w.wholesale_order_id left join t_Stock st WITH (NOLOCK) on st.store_id=wd.store_id left join t_Category sett WITH (NOLOCK) on sett.type_id=w.settlement");


                    strSql.Append(" left join t_CmCustomer cust WITH(NOLOCK) ON cust.customer_no=w.customer_no where isnull(wd.isgift,0)=0 ");

                    // Inclusive yyyymmdd day range on return_date.
                    strSql.Append(" and (( CONVERT(varchar(100), w.return_date, 112)>='" + BeginDate + "' and CONVERT(varchar(100), w.return_date, 112)<='" + EndDate + "' ");

                    // This skip fragment ends with store_outer_id rather than shop_id, so an
                    // STypeID_ built to match the other variants' fragment does not match here.
                    if (UserId == "" || STypeID_ == "') and (adder_id in('')  or confirm_user_id in(''" + UserAND3 + ")  " + UserAND5 + "  or store_outer_id in(''))")
                    {
                        strSql.Append("" + UserAND3 + ")))");
                    }
                    else
                    {
                        // Same format-string assembly as the ledger variant.
                        strSql.AppendFormat("" + UserAND1 + "  (1=2{0}{1}{2}{3}" + ")))", UserAND2, UserAND3, UserAND4, UserAND5);
                    }

                    strSql.Append(",accept_money_yet");
                    // Same HAVING choices as the other variants.
                    switch (STypeID_.ToString().Trim())//销售类型
                    {
                        case "":
                            break;
                        case "'Cancelmaker'":
                            strSql.Append(" Having (cancelmaker=1 or cancelmaker=3) ");
                            break;
                        case "'Postion'":
                            strSql.Append(" Having localflag in (1,2) ");
                            break;
                        case "'Delives'":
                            strSql.Append(" Having isgift=1  ");
                            break;
                        case "'NotPayment'":
                            strSql.Append(" Having accept_money_yet<>0 ");
                            break;
                        case "'B.Mouth'":
                            strSql.Append(" Having cancelmaker=1 ");
                            break;
                        case "'MinusOrder'":
                            strSql.Append(" Having istx=1 ");
                            break;
                    }
                    strSql.Append(") base where 1=1 ");
                    //客户---时间
                    if (BTypeID_ != "')" & ETypeID != "" & KTypeID_ == "" & PTypeID_ == "')")
                    {
                        strSql.Append(" and FBTypeIDID in(" + BTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "' and FETypeIDID IN(" + ETypeID + ")");
                    }

                    //时间---客户
                    if (BTypeID_ != "')" & ETypeID == "" & KTypeID_ == "" & PTypeID_ == "')")
                    {
                        strSql.Append(" and FBTypeIDID in(" + BTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    //时间---仓库
                    if (KTypeID_ != "')" & BTypeID_ == "')" & ETypeID == "" & PTypeID_ == "')")
                    {
                        strSql.Append("and FKTypeIDID in(" + KTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    //时间---产品
                    if (PTypeID_ != "')" & BTypeID_ == "')" & KTypeID_ == "" & ETypeID == "")
                    {
                        strSql.Append("and Mater in (select FProdBaseInfoID from t_Product_Bases where FBarCode in(" + PTypeID_ + ") and FProdBaseInfoKindID=4) and  FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    strSql.Append('\r');

                    break;
                // Micro-shop 1.0 variant: return detail lines from t_ReturnWholesaleOrderDetail
                // drive the query as w, and the return header is joined as o, so remarks, taxrate
                // and cancelmaker come from o while amounts and quantities come from the detail
                // row.
                case "微店erp1.0":
                    // UserId empty or equal to 'Admin' turns off the user restriction.
                    if (UserId == "" || UserId == "'Admin'")
                    {
                        UserAND1 = " ";
                        UserAND3 = " ";
                    }
                    else
                    {
                        if (BNum == "')")
                            UserAND1 = " ";
                        else
                        {
                            UserAND1 = ",";
                            // The fixed text 'Admin' stands in the fragments, as in the ledger
                            // variants.
                            UserAND2 = "'Admin'";
                        }

                        if (PNum == "')")
                            UserAND3 = "";
                        else
                            UserAND3 = "'Admin'";

                        if (ENum == "')")
                            UserAND4 = " ";
                        else
                        {
                            UserAND5 += ",'Admin'";
                        }
                    }

                    strSql.Append("select");
                    strSql.Append(" * from(");
                    // FDatetime uses the detail row's createtime, while the range filter below
                    // tests the header's createtime.
                    strSql.Append(" SELECT FBillID=w.wholesale_order_id,FBillType='表一',FBillNumber=w.batch_no,FRemark=o.remarks,w.fnumber,FDatetime=w.createtime,FMaxNumber=buyer_id");

                    // Customer code, type and name come from cus, which is joined through the
                    // header's customer_no.
                    strSql.Append(",FBTypeIDID=w.customer_no,FBTypeIDNum=cus.code,FBTypeIDType=cus.type_number,FBTypeIDName=cus.customer_name,FBTypeIDFUnit=w.unit,FSTypeIDID=w.sales_id");

                    strSql.Append(",FKTypeIDID=w.shop_id,FETypeIDID=w.sales_id,CollectMoneyType=sett.name,FPrintCount=isnull(w.printcount,0),FAllAmount=w.allamount,FOperIDName=w.username,ContactName=(CASE WHEN w.cancelmaker = '0' THEN '正在制单  '  ELSE CONVERT(nvarchar(20) , w.reviewdate, 101) + '' + convert(nvarchar(20),DateName(weekday ,w.reviewdate )) + '' + CONVERT(nvarchar(20) , w.reviewdate, 24) + '' END),");
                    switch (ENum.ToString().Trim())//是否红字对应源单
                    {
                        case "1":
                            // A NULL header return_amount falls back to the customer's absolute
                            // t_CmCustomer amount, and a value of zero or more is shown as it is;
                            // the default case appends the same text as case "1".
                            strSql.Append("AllReturnAmount=(case when o.return_amount is null then (select abs(amount) from t_CmCustomer" +
                                 " WHERE customer_no=w.customer_no) when o.return_amount<0 then row_number() over (order by wholesale_order_id DESC) else o.return_amount end),");
                            break;
                        default:
                            strSql.Append("AllReturnAmount=(case when o.return_amount is null then (select abs(amount) from t_CmCustomer" +
                                 " WHERE customer_no=w.customer_no) when o.return_amount<0 then row_number() over (order by wholesale_order_id DESC) else o.return_amount end),");
                            break;
                    }
                    // BaseBillNum is read directly from the t_Wholesale row whose
                    // wholesale_order_id equals the header's base_wholesale_order_id; BaseBillNum1
                    // looks for a batch_no inside the remarks together with the return marker
                    // text.
                    strSql.Append("BaseBillNum = (SELECT TOP 1 ow.batch_no FROM t_Wholesale ow WITH (NOLOCK) WHERE ow.wholesale_order_id" +
                         "=o.base_wholesale_order_id), BaseBillNum1 = (SELECT TOP 1 o2.fnumber" +
                         " FROM t_Wholesale o2 WITH(NOLOCK) WHERE CHARINDEX(o2.batch_no,w.remarks,0)>0 and CHARINDEX('退回',w.remarks)>0),");

                    // Tax rate and contact fields come from the header o; AmountSum sums the
                    // detail rows' own Famount.
                    strSql.Append("    tax_rate=o.taxrate,payment_way_id='',contacts=o.contacts,contact_number=o.contact_number,qq_num=o.qq_num,adder_name=(select user_name from t_User where user_id=w.adder_id),AmountSum=isnull(SUM(w.Famount),0),AllTax=isnull(SUM(FTaxAmount),0),AllTaxSum=isnull(SUM(FAmountRP),0),AllCost=isnull(SUM(FCostPriceTotal),0),");
                    strSql.Append("localflag=(case o.cancelmaker when 2 then '已提交待财务' when 1 then '已审核' WHEN 3 THEN '草账' ELSE '未提交' end),accept_money_yet=(SELECT sum(accept_money) FROM t_Collection WHERE ChangeFlag=0 AND sort_id=32 AND base_order_id=w.batch_id AND (written_off>=1 OR written_off=0)  and payment=1),");
                    // Quantities and prices are summed from w itself, the detail table, since no
                    // separate wd alias exists in this variant.
                    strSql.Append(" OldnewInfo=(SELECT CASE WHEN (SELECT COUNT(wholesale_orderdetail_id)  FROM  dbo.t_WholesaleOrderDetail WITH (NOLOCK) WHERE   wholesale_order_id = w.wholesale_order_id) = (SELECT COUNT(wholesale_orderdetail_id)  FROM  dbo.t_WholesaleOrderDetail WITH (NOLOCK)  WHERE   wholesale_order_id = w.wholesale_order_id   AND num = old_num) THEN '正常订单' ELSE '变更订单' END),istx=(CASE WHEN (SELECT COUNT(wholesale_orderdetail_id) FROM t_WholesaleOrderDetail WITH (NOLOCK)  WHERE wholesale_order_id = w.wholesale_order_id AND num < (0)) = (SELECT COUNT(wholesale_orderdetail_id)  FROM t_WholesaleOrderDetail WITH (NOLOCK)  WHERE wholesale_order_id = w.wholesale_order_id) THEN 1 ELSE 0 END),LocalStatus=(case w.cancelmaker when '' then '不处理' else isnull(w.localstatus,'不处理') end),LastTime=((SELECT callback_time FROM  dbo.t_CallBack WITH (NOLOCK)  WHERE   customer_no = w.customer_no  AND schedule = 2  AND operate_time = (SELECT MAX(operate_time)  FROM t_CallBack WITH (NOLOCK)   WHERE customer_no = w.customer_no AND schedule = 2))),shop_id=isnull(w.shopid,1),purchase_user_id=isnull((select shop_id from t_user where user_id=w.purchase_user_id),1),TotalNumber= CAST(SUM(w.num) AS DECIMAL(18,2)),SalesPrice= CAST(ROUND(SUM(w.cost_price * w.rate),2,1) AS DECIMAL(18,2)),OutsidePrice=CAST(SUM(w.out_price * w.rate) AS DECIMAL(18,2)) ,Subtotal= CAST((w.allamount + SUM(w.out_price * w.rate) - ROUND(SUM(w.cost_price * w.rate),2,1)) AS DECIMAL(18,2)),wholesale_order_id=ROW_NUMBER() over (order by wholesale_order_id DESC)");

                    // With the detail table driving, the gift test reads w.isgift directly, and a
                    // detail line whose header is missing still appears, with NULL header fields.
                    strSql.Append(" from t_ReturnWholesaleOrderDetail w WITH(NOLOCK) left join t_User u WITH(NOLOCK) on u.user_id=w.adder_id left join t_Stock st WITH (NOLOCK) on st.store_id=w.store_id left join t_Category sett WITH (NOLOCK) on sett.type_id=w.settlement  left join t_ReturnWholesale o WITH(NOLOCK) on o.wholesale_order_id=w.wholesale_order_id left join t_CmCustomer cus WITH(NOLOCK) on cus.customer_no=o.customer_no where isnull(w.isgift,0)=0 ");

                    // Inclusive yyyymmdd day range on the header's createtime.
                    strSql.Append(" and (( CONVERT(varchar(100), o.createtime, 112)>='" + BeginDate + "' and CONVERT(varchar(100), o.createtime, 112)<='" + EndDate + "' ");

                    // Skip fragment uses store_outer_id, like the transfer variant.
                    if (UserId == "" || STypeID_ == "') and (adder_id in('')  or confirm_user_id in(''" + UserAND3 + ")  " + UserAND5 + "  or store_outer_id in(''))")
                    {
                        strSql.Append("" + UserAND3 + ")))");
                    }
                    else
                    {
                        // Same format-string assembly as the ledger variants.
                        strSql.AppendFormat("" + UserAND1 + "  (1=2{0}{1}{2}{3}" + ")))", UserAND2, UserAND3, UserAND4, UserAND5);

                    }

                    strSql.Append(",accept_money_yet");
                    // Same HAVING choices as the other variants.
                    switch (STypeID_.ToString().Trim())//销售类型
                    {
                        case "":
                            break;
                        case "'Cancelmaker'":
                            strSql.Append(" Having (cancelmaker=1 or cancelmaker=3) ");
                            break;
                        case "'Postion'":
                            strSql.Append(" Having localflag in (1,2) ");
                            break;
                        case "'Delives'":
                            strSql.Append(" Having isgift=1  ");
                            break;
                        case "'NotPayment'":
                            strSql.Append(" Having accept_money_yet<>0 ");
                            break;
                        case "'B.Mouth'":
                            strSql.Append(" Having cancelmaker=1 ");
                            break;
                        case "'MinusOrder'":
                            strSql.Append(" Having istx=1 ");
                            break;
                    }
                    strSql.Append(") base where 1=1 ");
                    //客户---时间
                    if (BTypeID_ != "')" & ETypeID != "" & KTypeID_ == "" & PTypeID_ == "')")
                    {
                        strSql.Append(" and FBTypeIDID in(" + BTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "' and FETypeIDID IN(" + ETypeID + ")");
                    }

                    //时间---客户
                    if (BTypeID_ != "')" & ETypeID == "" & KTypeID_ == "" & PTypeID_ == "')")
                    {
                        strSql.Append(" and FBTypeIDID in(" + BTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    //时间---仓库
                    if (KTypeID_ != "')" & BTypeID_ == "" & ETypeID == "" & PTypeID_ == "')")
                    {
                        // In the micro-shop variants this warehouse filter requires BTypeID_ to be
                        // empty rather than the ') text checked elsewhere.
                        strSql.Append("and FKTypeIDID in(" + KTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    //时间---产品
                    if (PTypeID_ != "')" & BTypeID_ == "')" & KTypeID_ == "" & ETypeID == "")
                    {
                        strSql.Append("and Mater in (select FProdBaseInfoID from t_Product_Bases where FBarCode in(" + PTypeID_ + ") and FProdBaseInfoKindID=4) and  FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    // Same closing carriage return as the other branches.
                    strSql.Append('\r');
                    break;
                // Micro-shop 1.1 variant: the same detail-driven shape as 1.0, plus a join f to
                // the detail lines of the base wholesale order, with user fragments built as SQL
                // predicates like the first variant.
                case "微店erp1.1":
                    if (BTypeID_ == "")
                        j = 0;

                    // Only an empty UserId turns off the user restriction here; '' and 'Admin' are
                    // not special in this branch.
                    if (UserId == "")
                    {
                        UserAND1 = " ";
                        UserAND3 = " ";
                    }
                    else
                    {
                        if (BNum == "')")
                            UserAND1 = " ";
                        else
                        {
                            UserAND1 = " AND ";
                            // Adds an or-term matching sales_id against the raw UserId list, which
                            // must already be comma-separated SQL literals.
                            UserAND2 += "or sales_id in(" + UserId + ")";
                        }

                        // Same three-way order as the first variant. The last alternative requires
                        // adder_id in UserId and tests buyer_id & purchase_user_id, which T-SQL
                        // evaluates as a bitwise AND of the two values, against the same list.
                        if (PNum == "')")
                            UserAND3 = " ";
                        else if (BNum == "')") //如果按客户
                            UserAND3 = "and customer_no in(select customer_no from t_Customer where sales_id in(" + UserId + ")) ";
                        else
                            UserAND3 = " and adder_id in(" + UserId + ") and buyer_id & purchase_user_id in(" + UserId + ") ";

                        if (ENum == "')")
                            UserAND4 = "";
                        else
                        {
                            UserAND4 = " AND ";
                            // A non-') ENum adds an AND connector and a shop_id or-term, as in the
                            // first variant.
                            UserAND5 += " or shop_id in(" + UserId + ") ";
                        }
                    }

                    strSql.Append("select");
                    strSql.Append(" * from(");
                    // FMaxNumber comes from f.base_user_id on the joined base-order detail rather
                    // than from buyer_id.
                    strSql.Append(" SELECT FBillID=w.wholesale_order_id,FBillType='表一',FBillNumber=w.batch_no,FRemark=o.remarks,w.fnumber,FDatetime=w.createtime,FMaxNumber=f.base_user_id");

                    strSql.Append(",FBTypeIDID=w.customer_no,FBTypeIDNum=cus.code,FBTypeIDType=cus.type_number,FBTypeIDName=cus.customer_name,FBTypeIDFUnit=w.unit,FSTypeIDID=w.sales_id");

                    strSql.Append(",FKTypeIDID=w.shop_id,FETypeIDID=w.sales_id,CollectMoneyType=sett.name,FPrintCount=isnull(w.printcount,0),FAllAmount=w.allamount,FOperIDName=w.username,ContactName=(CASE WHEN w.cancelmaker = '0' THEN '正在制单  '  ELSE CONVERT(nvarchar(20) , w.reviewdate, 101) + '' + convert(nvarchar(20),DateName(weekday ,w.reviewdate )) + '' + CONVERT(nvarchar(20) , w.reviewdate, 24) + '' END),");
                    switch (ENum.ToString().Trim())//是否红字对应源单
                    {
                        case "1":
                            // A negative header return_amount is replaced by the absolute
                            // f.return_amount from the base-order detail; the NULL and
                            // non-negative cases match 1.0, and both ENum cases append the same
                            // text.
                            strSql.Append("AllReturnAmount=(case when o.return_amount is null then (select abs(amount) from t_CmCustomer" +
                                 " WHERE customer_no=w.customer_no) when o.return_amount<0 then ABS(f.return_amount) else o.return_amount end),");
                            break;
                        default:
                            strSql.Append("AllReturnAmount=(case when o.return_amount is null then (select abs(amount) from t_CmCustomer" +
                                 " WHERE customer_no=w.customer_no) when o.return_amount<0 then ABS(f.return_amount) else o.return_amount end),");
                            break;
                    }
                    // Same source lookups as micro-shop 1.0.
                    strSql.Append("BaseBillNum = (SELECT TOP 1 ow.batch_no FROM t_Wholesale ow WITH (NOLOCK) WHERE ow.wholesale_order_id" +
                         "=o.base_wholesale_order_id), BaseBillNum1 = (SELECT TOP 1 o2.fnumber" +
                         " FROM t_Wholesale o2 WITH(NOLOCK) WHERE CHARINDEX(o2.batch_no,w.remarks,0)>0 and CHARINDEX('退回',w.remarks)>0),");

                    strSql.Append("    tax_rate=o.taxrate,payment_way_id='',contacts=o.contacts,contact_number=o.contact_number,qq_num=o.qq_num,adder_name=(select user_name from t_User where user_id=w.adder_id),AmountSum=isnull(SUM(w.Famount),0),AllTax=isnull(SUM(FTaxAmount),0),AllTaxSum=isnull(SUM(FAmountRP),0),AllCost=isnull(SUM(FCostPriceTotal),0),");
                    strSql.Append("localflag=(case o.cancelmaker when 2 then '已提交待财务' when 1 then '已审核' WHEN 3 THEN '草账' ELSE '未提交' end),accept_money_yet=(SELECT sum(accept_money) FROM t_Collection WHERE ChangeFlag=0 AND sort_id=32 AND base_order_id=w.batch_id AND (written_off>=1 OR written_off=0)  and payment=1),");
                    // ROW_NUMBER orders by the qualified w.wholesale_order_id because several
                    // joined tables in this variant carry a column of that name.
                    strSql.Append(" OldnewInfo=(SELECT CASE WHEN (SELECT COUNT(wholesale_orderdetail_id)  FROM  dbo.t_WholesaleOrderDetail WITH (NOLOCK) WHERE   wholesale_order_id = w.wholesale_order_id) = (SELECT COUNT(wholesale_orderdetail_id)  FROM  dbo.t_WholesaleOrderDetail WITH (NOLOCK)  WHERE   wholesale_order_id = w.wholesale_order_id   AND num = old_num) THEN '正常订单' ELSE '变更订单' END),istx=(CASE WHEN (SELECT COUNT(wholesale_orderdetail_id) FROM t_WholesaleOrderDetail WITH (NOLOCK)  WHERE wholesale_order_id = w.wholesale_order_id AND num < (0)) = (SELECT COUNT(wholesale_orderdetail_id)  FROM t_WholesaleOrderDetail WITH (NOLOCK)  WHERE wholesale_order_id = w.wholesale_order_id) THEN 1 ELSE 0 END),LocalStatus=(case w.cancelmaker when '' then '不处理' else isnull(w.localstatus,'不处理') end),LastTime=((SELECT callback_time FROM  dbo.t_CallBack WITH (NOLOCK)  WHERE   customer_no = w.customer_no  AND schedule = 2  AND operate_time = (SELECT MAX(operate_time)  FROM t_CallBack WITH (NOLOCK)   WHERE customer_no = w.customer_no AND schedule = 2))),shop_id=isnull(w.shopid,1),purchase_user_id=isnull((select shop_id from t_user where user_id=w.purchase_user_id),1),TotalNumber= CAST(SUM(w.num) AS DECIMAL(18,2)),SalesPrice= CAST(ROUND(SUM(w.cost_price * w.rate),2,1) AS DECIMAL(18,2)),OutsidePrice=CAST(SUM(w.out_price * w.rate) AS DECIMAL(18,2)) ,Subtotal= CAST((w.allamount + SUM(w.out_price * w.rate) - ROUND(SUM(w.cost_price * w.rate),2,1)) AS DECIMAL(18,2)),wholesale_order_id=ROW_NUMBER() over (order by w.wholesale_order_id DESC)");

                    // Each return detail row is paired with every t_WholesaleOrderDetail line of
                    // its base order, or with one NULL row when there are none, and the aggregates
                    // above run over these pairs.
                    strSql.Append(" from t_ReturnWholesaleOrderDetail w WITH(NOLOCK) left join t_User u WITH(NOLOCK) on u.user_id=w.adder_id left join t_Stock st WITH (NOLOCK) on st.store_id=w.store_id left join t_Category sett WITH (NOLOCK) on sett.type_id=w.settlement  left join t_ReturnWholesale o WITH(NOLOCK) on o.wholesale_order_id=w.wholesale_order_id left join t_CmCustomer cus WITH(NOLOCK) on cus.customer_no=o.customer_no left join t_WholesaleOrderDetail f WITH (NOLOCK) ON f.wholesale_order_id = o.base_wholesale_order_id where isnull(w.isgift,0)=0 ");

                    // Inclusive yyyymmdd day range on the header's createtime.
                    strSql.Append(" and (( CONVERT(varchar(100), o.createtime, 112)>='" + BeginDate + "' and CONVERT(varchar(100), o.createtime, 112)<='" + EndDate + "' ");

                    // This skip fragment joins adder_id and buyer_id with and, so it differs from
                    // the first variant's fragment even for the same UserAND3.
                    if (UserId == "" || STypeID_ == "') and (adder_id in('') and buyer_id in(''" + UserAND3 + ") or shop_id in(''))") //没有单据查询
                    {
                        strSql.Append("" + UserAND3 + ")))");
                    }
                    else
                    {
                        // Same joining of predicate pieces behind the 1=2 seed as the first
                        // variant.
                        strSql.Append("" + UserAND1 + " (1=2" + UserAND2 + ' ' + UserAND3 + "" + UserAND4 + "" + UserAND5 + ")))");
                    }

                    strSql.Append(",accept_money_yet");
                    // Same HAVING choices as the other variants.
                    switch (STypeID_.ToString().Trim())//销售类型
                    {
                        case "":
                            break;
                        case "'Cancelmaker'":
                            strSql.Append(" Having (cancelmaker=1 or cancelmaker=3) ");
                            break;
                        case "'Postion'":
                            strSql.Append(" Having localflag in (1,2) ");
                            break;
                        case "'Delives'":
                            strSql.Append(" Having isgift=1  ");
                            break;
                        case "'NotPayment'":
                            strSql.Append(" Having accept_money_yet<>0 ");
                            break;
                        case "'B.Mouth'":
                            strSql.Append(" Having cancelmaker=1 ");
                            break;
                        case "'MinusOrder'":
                            strSql.Append(" Having istx=1 ");
                            break;
                    }
                    strSql.Append(") base where 1=1 ");
                    //客户---时间
                    if (BTypeID_ != "')" & ETypeID != "" & KTypeID_ == "" & PTypeID_ == "')")
                    {
                        strSql.Append(" and FBTypeIDID in(" + BTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "' and FETypeIDID IN(" + ETypeID + ")");
                    }

                    //时间---客户
                    if (BTypeID_ != "')" & ETypeID == "" & KTypeID_ == "" & PTypeID_ == "')")
                    {
                        strSql.Append(" and FBTypeIDID in(" + BTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    //时间---仓库
                    if (KTypeID_ != "')" & BTypeID_ == "" & ETypeID == "" & PTypeID_ == "')")
                    {
                        // As in micro-shop 1.0, the warehouse filter requires an empty BTypeID_.
                        strSql.Append("and FKTypeIDID in(" + KTypeID_ + ") and FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    //时间---产品
                    if (PTypeID_ != "')" & BTypeID_ == "')" & KTypeID_ == "" & ETypeID == "")
                    {
                        // Same product filter by bar code through t_Product_Bases as the other
                        // variants.
                        strSql.Append("and Mater in (select FProdBaseInfoID from t_Product_Bases where FBarCode in(" + PTypeID_ + ") and FProdBaseInfoKindID=4) and  FDatetime>='" + BeginDate + "' and FDatetime<='" + EndDate + "'");
                    }

                    // Same closing carriage return as the other branches.
                    strSql.Append('\r');
                    break;
            }

            // Passes the finished SQL and the empty table to the helper's sql_table; its return
            // value becomes the result. An unmatched EditionName still reaches this call with an
            // empty statement.
            stockdata = stock.sql_table(strSql.ToString(), stockdata);

            // Returns whatever sql_table returned, with no further processing here.
            return stockdata;
        }
    }
}
