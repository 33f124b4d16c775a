/*
 * Builds one SQL query for a customer accounts-payable report and returns whatever rows it yields.
 * EditionName picks one of several query shapes: price and discount totals, rates, per-employee
 * quantities, the latest target row or sales sums. UserId, BTypeID_ and STypeID_ are quote-escaped
 * first, then spliced into the text as literals. BNum and UserId decide whether the user-scope
 * filters are added. Every query depends on APTarget rows for the month given by @Year and @Month.
 * The finished text goes to the supplied DbHelperSQL in a single sql_table call.
 */
namespace AndroidSevice.DAL
{
    using Maticsoft.DBUtility;
    using System;
    using System.Data;
    using System.Text;

    public partial class GetBTypeAPTotalReport
    {
        /// <summary>
        /// EditionName must match one of the case labels exactly, including the comma-joined forms
        /// such as "BTypeName,Line". Any other value leaves the SQL text empty, and that empty text
        /// is still passed to stock.
        /// </summary>
        public DataTable GetLineList(string EditionName, DbHelperSQL stock, string STypeID_, string BTypeID_, int j, string UserId, string BNum)
        {
            DataTable result = new DataTable();
            StringBuilder sql = new StringBuilder();
            // These start empty so that a case which never assigns a filter splices nothing into
            // its query.
            string filter = "";
            string userFilter = "";
            string employeeFilter = "";
            // sTypeFilter, extraFilter and scopeFilter are definitely assigned only in the cases
            // that use them.
            string sTypeFilter;
            string[] sTypeIds;
            string[] parts;
            string extraFilter;
            string scopeFilter;

            // Each of these three values ends up inside single-quoted SQL literals, so quotes are
            // doubled first. Values such as "0" and "1127" contain no quotes, so the comparisons
            // below still match after escaping.
            UserId = EscapeSql(UserId);
            BTypeID_ = EscapeSql(BTypeID_);
            STypeID_ = EscapeSql(STypeID_);

            switch (EditionName)
            {
                case "BTypedes":
                case "BTypeName":
                case "BTypeTel":
                case "BTypeMan":
                case "BTypeMemo":
                    if (UserId == "0")
                    {
                        userFilter = "";
                        employeeFilter = "";
                    }
                    // BNum is only compared with this fixed value and never placed in SQL. A match
                    // empties both user filters. Any other value, including null, scopes rows to
                    // UserId.
                    if (BNum == "F112C5EE-D739-4DDE-96F4-939406487E30")
                    {
                        userFilter = "";
                        employeeFilter = "";
                    }
                    else
                    {
                        // userFilter tests the c63 alias and employeeFilter tests the e alias.
                        // Each keeps a row only when UserId is among the values dbo.fn_Split
                        // returns for that alias's ManIDs split on commas.
                        userFilter = "and('" + UserId + "' in(select string from dbo.fn_Split(c63.ManIDs, ',')))";
                        employeeFilter = "and('" + UserId + "' in(select string from dbo.fn_Split(e.ManIDs, ',')))";
                    }
                    sTypeFilter = "";
                    // A blank or all-space STypeID_ still produces an equality filter, comparing
                    // g.STypeID with that blank text.
                    if (STypeID_.ToString().Trim() == "")
                        sTypeFilter = "and (g.STypeID ='" + STypeID_ + "')";
                    else
                    {
                        // Splitting keeps empty entries, so "A,,B" yields three ids, one of them
                        // empty.
                        sTypeIds = STypeID_.Split(new char[] { ',' });
                        if (sTypeIds.Length == 1)
                        {
                            sTypeFilter = "and (g.STypeID ='" + STypeID_ + "')";
                        }
                        else
                        {
                            // The first id opens an extra parenthesis and the last id closes it.
                            // For "A,B,C" this builds " and ( (g.STypeID ='A') or (g.STypeID ='B')
                            // or (g.STypeID ='C'))". With exactly two ids the middle branch never
                            // runs.
                            for (int i = 0; i < sTypeIds.Length; i++)
                            {
                                if (i == 0)
                                {
                                    sTypeFilter += " and ( (g.STypeID ='" + sTypeIds[i] + "')";
                                }
                                else if (i == sTypeIds.Length - 1)
                                {
                                    sTypeFilter += " or (g.STypeID ='" + sTypeIds[i] + "'))";
                                }
                                else
                                { sTypeFilter = sTypeFilter + " or (g.STypeID ='" + sTypeIds[i] + "')"; }
                            }
                        }
                    }
                    sql.Append("select ");
                    sql.Append("/*HJLX__1100---核价(加第1*/");
                    sql.Append("SUM(");
                    sql.Append("/*HJLX__1101---在核价包含的单据------*/");
                    sql.Append("case when ");
                    // Adding '0' with the union means the max is taken over a set that always has
                    // at least one value.
                    sql.Append("(select max(u.HjTotalID) from (");
                    sql.Append("select distinct(t.HjTotalID) from ( select * from APTarget a where a.IsStopped=0 ");
                    sql.Append(" " + userFilter + ") t");
                    // The discounted price is the price times (100 − MaxOffPercentNo)/100. A null
                    // percentage counts as no discount. Example: Price 50 with 20 percent off
                    // gives 50 × 80 / 100 = 40.
                    sql.Append(" union select '0') u(HjTotalID)) is not null THEN  (isnull(a.Price,0))* (isnull(100-a.MaxOffPercentNo,100)/100) ELSE (g.SalePrice)* (isnull(100-g.MaxOffPercentNo,100)/100) END");
                    // The sum runs over APTarget rows joined to sale detail lines by customer and
                    // to VWCustomerBasic2 by OptID. The employee and store-type filters are
                    // appended after "1=1".
                    sql.Append(") from APTarget a inner join Stk_SaleBillDt g on g.BTypeId=a.RelABTypeID inner join VWCustomerBasic2 E on E.OptID=a.OptID where 1=1 " + employeeFilter + " " + sTypeFilter);
                    sql.Append(" and a.APYear=@Year and a.APMonth=@Month");
                    // With BTypeID_ "5" this appends " and (a.RelABTypeID='5' or '0'='5')". With
                    // "0" the second test is true, so every customer passes.
                    parts = new string[5];
                    parts[0] = " and (a.RelABTypeID='";
                    parts[1] = BTypeID_;
                    parts[2] = "' or '0'='";
                    parts[3] = BTypeID_;
                    parts[4] = "')";
                    sql.Append(string.Concat(parts));
                    break;
                case "BTypedes,Line":
                case "BTypeName,Line":
                case "BTypeTel,Line":
                case "BTypeMan,Line":
                case "BTypeMemo,Line":
                    if (BTypeID_ == "0") j = 0;
                    if (UserId == "1127")
                    {
                        userFilter = "";
                        employeeFilter = "";
                    }
                    if (BNum == "F112C5EE-D739-4DDE-96F4-939406487E30")
                    {
                        userFilter = "";
                        employeeFilter = "";
                    }
                    else
                    {
                        userFilter = "and('" + UserId + "' in(select string from dbo.fn_Split(c63.ManIDs, ',')))";
                        employeeFilter = "and('" + UserId + "' in(select string from dbo.fn_Split(e.ManIDs, ',')))";
                    }

                    // The rate is averaged over the joined rows, because the summed per-row ratio
                    // is divided by count(*).
                    sql.Append("SELECT  ");
                    sql.Append(" /*HJLX__1200---核价---两种写法(用金额/销量或汇总已经用金额/汇总销量)--*/ ");
                    sql.Append(" SUM(");
                    sql.Append(" /*HJLX__1101---差异价格*/ ");
                    sql.Append(" iif( 1=1 " + userFilter + " and ");
                    // The base is the larger of MinSaleMoney and InAmountSum. Rows whose base is
                    // not positive, or that fail userFilter, contribute 0 to the sum.
                    sql.Append(" ( iif(v.MinSaleMoney>v.InAmountSum,v.MinSaleMoney,v.InAmountSum))>0,  ");
                    sql.Append(" (iif(v.MinSaleMoney>v.InAmountSum, ");
                    // The row's ratio is (ClassMon + MonDf + MonFB − base) / base. Example: with
                    // MinSaleMoney 80, InAmountSum 100 and component total 120, the base is 100
                    // and the ratio is (120 − 100) / 100 = 0.2.
                    sql.Append(" (z.ClassMon+f.MonDf+C.[MonFB])-v.MinSaleMoney,(z.ClassMon+f.MonDf+C.[MonFB])-1*v.InAmountSum ");
                    sql.Append(" ) )/(iif(v.MinSaleMoney>v.InAmountSum,v.MinSaleMoney,v.InAmountSum)), ");
                    // The requested BTypeID_ is echoed back as a literal column, so callers get
                    // the id even when BTypeID_ is "0".
                    sql.Append(" 0 ) )/count(*) AS Rate,'" + BTypeID_ + "' AS BTypeID ");
                    sql.Append(" from dbo.统计报表v8(@EmpId,@UserId) v ");
                    sql.Append("inner join VWCustomerBasic2 E on ( E.optid=v.EmpId");
                    sql.Append(") AND E.CustomerType='客户' ");
                    sql.Append(" WHERE 1=1 " + employeeFilter);
                    // A row qualifies if its customer is linked to an active APTarget for the
                    // month whose BTypeID equals BTypeID_. It also qualifies when C63.ParentId is
                    // a child or grandchild of @BTypeID in VWCustomerBasic2.
                    sql.Append(" AND v.BTypeId IN ( SELECT RelABTypeID FROM APTarget AS APT WHERE APT.IsStopped=0 AND APT.APYear=@Year AND APT.APMonth=@Month AND ((APT.BTypeID='" + BTypeID_ + "') ");
                    sql.Append("OR C63.ParentId IN(SELECT CustomerId FROM dbo.VWCustomerBasic2 WHERE ParentId=@BTypeID OR ParentId IN(SELECT CustomerId FROM dbo.VWCustomerBasic2 WHERE ParentId=@BTypeID))) ");
                    sql.Append(") ");
                    // The date window comes from @BegDate3 and @EndDate3, both inclusive. Only
                    // sales-type, non-blacklisted employees are kept.
                    sql.Append(" AND RecordTime>=@BegDate3");
                    sql.Append(" AND RecordTime<=@EndDate3");
                    sql.Append(" AND E.CorpType='销售'");
                    sql.Append(" AND E.IsBlackList = 0");
                    sql.Append(" ");
                    parts = new string[5];
                    parts[0] = " and (v.BTypeId='";
                    parts[1] = BTypeID_;
                    parts[2] = "' or '0'='";
                    parts[3] = BTypeID_;
                    parts[4] = "')";
                    sql.Append(string.Concat(parts));
                    sql.Append(" ");
                    break;
                case "Z1":
                case "Z2":
                case "Z3":
                case "Z4":
                case "Z5":
                case "Z6":
                case "Z7":
                case "Z8":
                case "Z9":
                    extraFilter = "";
                    filter = "";
                    // BTypeID_ "0" means every active target customer for the month. Any other
                    // value narrows the target list to that one RelABTypeID.
                    if (BTypeID_ == "0") filter = "";
                    else
                        filter = "and (RelABTypeID ='" + BTypeID_ + "')";
                    if (UserId == "0")
                    {
                        userFilter = "";
                        employeeFilter = "";
                    }
                    else if (BNum == "F112C5EE-D739-4DDE-96F4-939406487E30")
                    {
                        userFilter = "";
                        employeeFilter = "";
                    }
                    else
                    {
                        userFilter = "";
                        // This text is appended inside the IN subquery. With UNION ALL, the user's
                        // own OptID from tbEmployee joins the list of customer ids that v.BTypeId
                        // is matched against.
                        extraFilter = "UNION ALL SELECT OptID FROM tbEmployee WHERE OptID='" + UserId + "'";
                        employeeFilter = "and('" + UserId + "' in(select string from dbo.fn_Split(e.ManIDs, ',')))";
                    }
                    sql.Append("select ");
                    sql.Append("EmpId,");
                    sql.Append("BTypeId,");
                    sql.Append("SUM(AreaTotal) AS Area,");
                    sql.Append("SUM(XHtotal) AS Num,");
                    // The output has one row per employee and customer, with area, quantity and
                    // amount totals.
                    sql.Append("SUM(InAmountSum) AS Amount from dbo.统计报表v8(@EmpId,@UserId) v inner join VWCustomerBasic2 E on ( E.optid=v.EmpId " + userFilter + ") AND E.CustomerType='客户' ");
                    // Only statistics rows with this one fixed ERPType value are counted.
                    sql.Append("WHERE v.ERPType='报表_实体商店销量累计--------------------------_20151027_01' ");
                    sql.Append(" " + employeeFilter + " ");
                    sql.Append("AND v.BTypeId IN");
                    sql.Append("( SELECT RelABTypeID FROM APTarget AS APT WHERE APT.IsStopped=0 AND APT.APYear=@Year AND APT.APMonth=@Month " + filter + extraFilter + ") GROUP BY v.EmpId,v.BTypeId");
                    break;
                case "AP":
                    filter = "";
                    if (BTypeID_ == "0") filter = "";
                    else
                        filter = "and (RelABTypeID ='" + BTypeID_ + "') ";
                    sql.Append("SELECT ");
                    sql.Append(" /*HJLX__1200---核价---两种写法(用金额/销量或汇总已经用金额/汇总销量)--*/ ");
                    // Each return line is worth (1 + bonus/100) × Amount × price × (1 −
                    // MaxOffPercentNo/100). The bonus comes from the APApply row of the back's
                    // first APBackapply link for that client, or 0 if there is none. The price is
                    // Bill.CheckKPrice, falling back to B.Price. Example: bonus 10, amount 2,
                    // price 50 and 20 percent off give 1.1 × 2 × 50 × 0.8 = 88.
                    sql.Append("sum((1+isnull((Select ApplyBonus from APApply  WHERE APApplyId in (SELECT TOP 1 ApplyId FROM APBackapply  WHERE BackId=Back.BackId) AND ClientId =BT.BTypeID),0)/100)*(Back.Amount*ISNULL(Bill.CheckKPrice,B.Price)*(1-B.MaxOffPercentNo/100)))");
                    sql.Append(" ");
                    sql.Append(" ");
                    sql.Append(" from dbo.统计报表v8(@EmpId,@UserId) v ");
                    sql.Append(" WHERE v.BTypeId IN");
                    sql.Append("( SELECT RelABTypeID FROM APTarget AS APT WHERE APT.IsStopped=0 AND APT.APYear=@Year AND APT.APMonth=@Month " + filter + ") ");
                    break;
                case "BTypedes,AP":
                case "BTypeName,AP":
                case "BTypeTel,AP":
                case "BTypeMan,AP":
                case "BTypeMemo,AP":
                    scopeFilter = "";
                    filter = "";
                    if (BTypeID_ == "0") filter = "";
                    else
                        filter = "and (RelABTypeID ='" + BTypeID_ + "') ";
                    if (UserId == "0")
                    {
                        userFilter = "";
                        employeeFilter = "";
                    }
                    else if (BNum == "F112C5EE-D739-4DDE-96F4-939406487E30")
                    {
                        userFilter = "";
                        employeeFilter = "";
                    }
                    else
                    {
                        userFilter = "";
                        scopeFilter = "UNION ALL SELECT OptID FROM tbEmployee WHERE OptID='" + UserId + "'";
                        employeeFilter = "and('" + UserId + "' in(select string from dbo.fn_Split(e.ManIDs, ',')))";
                    }
                    // TOP 1 with ORDER BY APId DESC returns a single row, the active target with
                    // the highest APId. ParentId is always 0 and ParentName is always a fixed
                    // label.
                    sql.Append("SELECT TOP 1 ");
                    sql.Append("0  /*HJLX__1101---上级顺次排序*/ AS ParentId");
                    sql.Append(",SalePrice /*HJLX__1102---实际消费*/ AS Price");
                    sql.Append(",MaxAPContent /*HJLX__1103---上限额度*/ AS MaxOff");
                    sql.Append(",'销售价' /*HJLX__1104---上级名称*/ AS ParentName ");
                    sql.Append("FROM APTarget WHERE IsStopped=0 " + userFilter + " ");
                    sql.Append(" " + employeeFilter + " ");
                    sql.Append("AND APMonth=@Month AND APYear=@Year AND RelABTypeID IN");
                    // The inner query limits RelABTypeID to active targets for the month. It is
                    // optionally narrowed by BTypeID_ and, through scopeFilter, widened with the
                    // user's own OptID.
                    sql.Append("( SELECT RelABTypeID FROM APTarget WHERE IsStopped=0 AND APYear=@Year AND APMonth=@Month " + filter + scopeFilter + ") ORDER BY APId DESC");
                    break;
                // Both labels build the same query, so each returns MAX(MaxOffPercentNo) over the
                // month's target customers.
                case "MaxOff":
                case "MinOff":
                    filter = "";
                    if (BTypeID_ == "0") filter = "";
                    else
                        filter = "and (RelABTypeID ='" + BTypeID_ + "') ";
                    sql.Append("select ");
                    sql.Append("/*HJLX__1200---核价(加第2*/");
                    sql.Append("MAX(MaxOffPercentNo)");
                    sql.Append(" ");
                    sql.Append("/*HJLX__1100---核价(加第1*/");
                    sql.Append(" from dbo.统计报表v8(@EmpId,@UserId) v ");
                    sql.Append(" WHERE v.BTypeId IN");
                    sql.Append("( SELECT RelABTypeID FROM APTarget AS APT WHERE APT.IsStopped=0 AND APT.APYear=@Year AND APT.APMonth=@Month " + filter + ") ");
                    break;
                case "BTypedes,F":
                case "BTypeName,F":
                case "BTypeTel,F":
                case "BTypeMan,F":
                case "BTypeMemo,F":
                    scopeFilter = "";
                    filter = "";
                    if (BTypeID_ == "0") filter = "";
                    else
                        filter = "and (RelABTypeID ='" + BTypeID_ + "') ";
                    if (UserId == "1127")
                    {
                        userFilter = "";
                        employeeFilter = "";
                    }
                    if (BNum == "F112C5EE-D739-4DDE-96F4-939406487E30")
                    {
                        userFilter = "";
                        employeeFilter = "";
                    }
                    else
                    {
                        userFilter = "";
                        scopeFilter = "UNION ALL SELECT OptID FROM tbEmployee WHERE OptID='" + UserId + "'";
                        employeeFilter = "and('" + UserId + "' in(select string from dbo.fn_Split(e.ManIDs, ',')))";
                    }
                    sql.Append("SELECT  ");
                    sql.Append(" /*HJLX__1200---核价---两种写法(用金额/销量或汇总已经用金额/汇总销量)--*/   ");
                    sql.Append(" SUM(");
                    // Each row's amount is multiplied by 0.1 times a day-count value taken from
                    // the inner SELECT. That value works from the latest c1.CheckTime, or from
                    // RecordTime minus 45 when there is none.
                    sql.Append(" (0.1*(SELECT IF(DATEDIFF(dd,IFNULL(MAX(c1.CheckTime),(a.RecordTime-45)),NOW())=(a.RecordTime-45)-IFNULL(MAX(c1.CheckTime),(a.RecordTime-45)),0,DATEDIFF(dd,(a.RecordTime-45),NOW())) AS HD))");
                    // The amount is BUSum + BTaxSum minus the InAmountSum of one Inopeningdata row
                    // with the same MachineCode, or minus 0 if no such row exists.
                    sql.Append("*((a.BUSum+a.BTaxSum)-(isnull((select top 1 AA2.InAmountSum from Inopeningdata AA2 where AA2.MachineCode=a.MachineCode),0)))) ");
                    sql.Append(" FROM Stk_SaleBill a ");
                    sql.Append(" inner join VWCustomerBasic63 VC on (VC.CustomerID = a.BTypeId) ");
                    // Joining the detail lines repeats a bill's header amount once for each of its
                    // detail rows before the sum.
                    sql.Append(" INNER JOIN Stk_SaleBillDt b ON a.SaleID = b.SaleId ");
                    sql.Append(" WHERE RecordTime>=@BegDate3 AND RecordTime<=@EndDate3 and vc.CustomerType='客户' AND vc.CorpType='销售' and vc.IsBlackList = 0 " + userFilter + " ");
                    sql.Append(" " + employeeFilter + " ");
                    sql.Append(" AND a.BTypeId IN");
                    sql.Append("( SELECT RelABTypeID FROM APTarget WHERE IsStopped=0 AND APYear=@Year AND APMonth=@Month " + filter + scopeFilter + ") ");
                    break;
                // Both labels return the largest MaxOff2 among statistics rows whose customer is
                // on the month's active target list.
                case "Line,MaxOff":
                case "AP,Line":
                    filter = "";
                    if (BTypeID_ == "0") filter = "";
                    else
                        filter = "and (RelABTypeID ='" + BTypeID_ + "') ";
                    if (BTypeID_ == "0") j = 0;
                    sql.Append("SELECT  ");
                    sql.Append(" /*HJLX__1200---核价---两种写法(用金额/销量或汇总已经用金额/汇总销量)--*/ ");
                    sql.Append(" MAX(MaxOff2)");
                    sql.Append(" ");
                    sql.Append(" /*HJLX__1100---核价(加第1*/  ");
                    sql.Append(" from dbo.统计报表v8(@EmpId,@UserId) v WHERE 1=1 ");
                    sql.Append(" AND v.BTypeId IN");
                    sql.Append("( SELECT RelABTypeID FROM APTarget WHERE IsStopped=0 AND APYear=@Year AND APMonth=@Month " + filter + ") ");
                    break;
                // This is the same shape with MIN(MinOff2), so it gives the smallest value instead
                // of the largest.
                case "MinOff,Line":
                    filter = "";
                    if (BTypeID_ == "0") filter = "";
                    else
                        filter = "and (RelABTypeID ='" + BTypeID_ + "') ";
                    if (BTypeID_ == "0") j = 0;
                    sql.Append("SELECT  ");
                    sql.Append(" /*HJLX__1200---核价---两种写法(用金额/销量或汇总已经用金额/汇总销量)--*/ ");
                    sql.Append(" MIN(MinOff2)");
                    sql.Append(" ");
                    sql.Append(" /*HJLX__1100---核价(加第1*/ ");
                    sql.Append(" from dbo.统计报表v8(@EmpId,@UserId) v ");
                    sql.Append(" WHERE 1=1 AND v.BTypeId IN");
                    sql.Append("( SELECT RelABTypeID FROM APTarget WHERE IsStopped=0 AND APYear=@Year AND APMonth=@Month " + filter + ") ");
                    break;
                case "EmpId,Z1":
                case "EmpId,Z2":
                case "EmpId,Z3":
                case "EmpId,Z4":
                case "EmpId,Z5":
                case "EmpId,Z6":
                case "EmpId,Z7":
                case "EmpId,Z8":
                case "EmpId,Z9":
                    scopeFilter = "";
                    filter = "";
                    if (BTypeID_ == "0") filter = "";
                    else
                        filter = "and (RelABTypeID ='" + BTypeID_ + "') ";
                    if (UserId == "1127")
                    {
                        userFilter = "";
                        employeeFilter = "";
                    }
                    if (BNum == "F112C5EE-D739-4DDE-96F4-939406487E30")
                    {
                        userFilter = "";
                        employeeFilter = "";
                    }
                    else
                    {
                        userFilter = "";
                        scopeFilter = "UNION ALL SELECT OptID FROM tbEmployee WHERE OptID='" + UserId + "'";
                        employeeFilter = "and('" + UserId + "' in(select string from dbo.fn_Split(e.ManIDs, ',')))";
                    }
                    // Unlike the plain Z cases, rows are not grouped. Each statistics row comes
                    // back with its own quantity and amount.
                    sql.Append("select v.EmpId,");
                    sql.Append("v.BTypeId,");
                    sql.Append("v.XHtotal AS Num,");
                    sql.Append("v.InAmountSum AS Amount ");
                    sql.Append("from dbo.统计报表v8(@EmpId,@UserId) v inner join VWCustomerBasic2 E on ( E.optid=v.EmpId " + userFilter + ") AND E.CustomerType='客户' ");
                    sql.Append("WHERE 1=1 " + employeeFilter + " ");
                    sql.Append("AND v.BTypeId IN");
                    sql.Append("( SELECT RelABTypeID FROM APTarget AS APT WHERE APT.IsStopped=0 AND APT.APYear=@Year AND APT.APMonth=@Month " + filter + scopeFilter + ") ");
                    break;
                case "BTypedes,Line,F":
                case "BTypeName,Line,F":
                case "BTypeTel,Line,F":
                case "BTypeMan,Line,F":
                case "BTypeMemo,Line,F":
                    scopeFilter = "";
                    filter = "";
                    if (BTypeID_ == "0") filter = "";
                    else
                        filter = "and (RelABTypeID ='" + BTypeID_ + "') ";
                    if (UserId == "1127")
                    {
                        userFilter = "";
                        employeeFilter = "";
                    }
                    if (BNum == "F112C5EE-D739-4DDE-96F4-939406487E30")
                    {
                        userFilter = "";
                        employeeFilter = "";
                    }
                    else
                    {
                        userFilter = "";
                        scopeFilter = "UNION ALL SELECT OptID FROM tbEmployee WHERE OptID='" + UserId + "'";
                        employeeFilter = "and('" + UserId + "' in(select string from dbo.fn_Split(e.ManIDs, ',')))";
                    }
                    sql.Append("SELECT");
                    sql.Append(" /*HJLX__1101---差异价格*/");
                    sql.Append(" SUM(");
                    // The result is the tax-inclusive total, BUSum + BTaxSum, of sale bills in the
                    // date window whose customer passes the customer-type, sales, blacklist and
                    // target filters.
                    sql.Append("(a.BUSum+a.BTaxSum)) FROM Stk_SaleBill a inner join VWCustomerBasic63 VC on (VC.CustomerID = a.BTypeId) ");
                    sql.Append(" WHERE RecordTime>=@BegDate3 AND RecordTime<=@EndDate3 and vc.CustomerType='客户' AND vc.CorpType='销售' and vc.IsBlackList = 0 " + userFilter + " ");
                    sql.Append(" " + employeeFilter + " ");
                    sql.Append(" AND a.BTypeId IN");
                    sql.Append("( SELECT RelABTypeID FROM APTarget WHERE IsStopped=0 AND APYear=@Year AND APMonth=@Month " + filter + scopeFilter + ") ");
                    break;
                default:
                    break;
            }
            // sql_table receives the finished text together with the empty table, and the method
            // returns whatever table sql_table hands back.
            result = stock.sql_table(sql.ToString(), result);
            return result;
        }

        /// <summary>
        /// Doubles each single quote so the value stays one SQL string literal. For example,
        /// "O'Neil" becomes "O''Neil". Null is returned as null, so concatenating it adds nothing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
