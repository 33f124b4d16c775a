using System;
using System.Data;
using System.Linq;
using AndroidSevice.DAL;
using AndroidSevice.DBUtility;
using XiWa.HashObject;
using Xunit;

namespace AndroidSevice.Tests.Jobs
{
    /// <summary>
    /// Each test creates its own SqlServerStandIn, so recorded statements never carry over between
    /// tests. Within one test the same instance is reused across calls, so Last always refers to
    /// the most recent call and Statements grows in call order.
    /// </summary>
    public class ReportJobsTests
    {
        /// <summary>
        /// Builds a table from a comma-separated column list and one object array per row, for
        /// example T("SID,TypeID", R(7, "T1")) gives one row with SID 7 and TypeID "T1".
        /// </summary>
        private static DataTable T(string columns, params object[][] rows)
        {
            return SqlServerStandIn.Table(columns, rows);
        }

        /// <summary>
        /// Packs its arguments into an array so a row reads as R(a, b) inside T instead of a new
        /// object[] literal.
        /// </summary>
        private static object[] R(params object[] values)
        {
            return values;
        }

        [Fact]
        public void J173_StoreTransferReport_BuildsTypeListStoreScopeAndDateWindow()
        {
            // The canned table returned here is what lets the assertion on list.Rows[0] check that
            // the method returns the query result unchanged.
            var stock = new SqlServerStandIn().Returns("sys_goods_Typeid", T("SID,TypeID", R(7, "T1")));
            // The type list "A,B,C" is split on commas and turned into an or-chain on
            // sys_goods_Typeid. The login u'1 has its apostrophe doubled inside the literal, which
            // the next assertions check.
            DataTable list = new GetATypeTotalReport().GetList(Config.version.Clothing_Entry, stock, "1", "A,B,C", "", "2", "u'1");
            Assert.Contains(" and (sys_goods_Typeid='A' or sys_goods_Typeid='B' or sys_goods_Typeid='C') order by sys_Goods_Type.sys_Goods_ID desc", stock.Last.Sql);
            Assert.Contains("sys_User_Id='u''1'", stock.Last.Sql);
            Assert.Equal("T1", list.Rows[0]["TypeID"]);
            // A null type list adds no type condition, so the grouped subquery is followed
            // directly by the order clause.
            new GetATypeTotalReport().GetList(Config.version.Clothing_Entry, stock, "1", null, "", "2", "u1");
            Assert.Contains("GROUP BY Sys_Goods_Type.sys_Goods_Id)  order by", stock.Last.Sql);

            // The detail list puts the two dates into a BETWEEN range and sends the statement to
            // the Erp database rather than the default one.
            new GetATypeTotalReport().GetDetailList("核算专业版", stock, "2024-01-01", "2024-01-31", "", "", "1001", "admin");
            Assert.Contains("BETWEEN '2024-01-01' AND  '2024-01-31'", stock.Last.Sql);
            Assert.Equal(SqlServerStandIn.Erp, stock.Last.Database);

            // Under Retail_Pro the SID join and the stock-out log condition are left out of the
            // list statement. The detail statement instead appends a store filter on the last
            // argument ahead of the stock-out receipt select.
            new GetATypeTotalReport().GetList(Config.version.Retail_Pro, stock, "1", "", "", "2", "7");
            Assert.DoesNotContain("=SID ", stock.Last.Sql);
            Assert.DoesNotContain("Sys_StockOutlOG and ", stock.Last.Sql);
            new GetATypeTotalReport().GetDetailList(Config.version.Retail_Pro, stock, "2024-01-01", "2024-01-31", "", "", "2", "7");
            Assert.Contains(" and sys_Store.Sys_Store_Id = '7' SELECT Sys_StockOutReceipt.Sys_StockOut_ID", stock.Last.Sql);
        }

        [Fact]
        public void J175_StockDetailList_ScopesUserAndTypePrefixesAndStampsSerial()
        {
            // The report reads TB_STOCK. The XuHao column in the result is a literal stamped into
            // the select rather than read from a table.
            var stock = new SqlServerStandIn().Returns("TB_STOCK", T("BID,XuHao", R("B1", "3")));
            var report = new GetBTypeAPTotalReport();
            // The shop filter o'k becomes like '%o''k%'. Each entry of "A,B" becomes its own
            // STypeID prefix test, and the entries are joined with or and no enclosing
            // parentheses.
            DataTable dt = report.GetList("北京商爱网络北京EDI金蝶明细(v9)", stock, "A,B", "5", 3, "o'k", "x");
            Assert.Contains("'3' AS XuHao", stock.Last.Sql);
            Assert.Contains("Where (S.RSORTID = RS.RID) and  a.shopid like '%o''k%' and STypeID like 'A%' or STypeID like 'B%'AND S.BID", stock.Last.Sql);
            Assert.Equal("B1", dt.Rows[0]["BID"]);

            // With the shop value "2" the shop condition collapses to 1=1. The single type "A"
            // still yields one prefix test.
            report.GetList("北京商爱网络北京EDI金蝶明细(v9)", stock, "A", "5", 3, "2", "x");
            Assert.Contains("Where (S.RSORTID = RS.RID) and 1=1 and STypeID like 'A%' ", stock.Last.Sql);

            // Under this edition the stamped XuHao is "0", the string argument before the integer.
            // Under the first edition the integer 3 is stamped instead.
            report.GetList("湖南智邦明细", stock, "", "0", 3, "u", "x");
            Assert.Contains("'0' AS XuHao", stock.Last.Sql);
        }

        [Fact]
        public void J176_DealerAccountSummary_BuildsTypeListAndKeepsOnlyDigitsInCustomerIds()
        {
            var stock = new SqlServerStandIn();
            var report = new GetBTypeAPTotalReport();
            // The dealer summary joins each type in "A,B" as STypeID ='x' inside one parenthesised
            // or-chain. The later checks show it does not leave an empty condition after where,
            // and that every opening parenthesis is closed.
            report.DealersGetList("1", stock, "A,B", "", 0, "", "x");
            Assert.Contains(" and ( STypeID ='A' or STypeID ='B') group by BTypeID,BFullName order by CashSales desc", stock.Last.Sql);
            Assert.DoesNotContain("where  and", stock.Last.Sql);
            Assert.DoesNotContain("40002 ap_yf_dealers_id", stock.Last.Sql);
            Assert.Equal(stock.Last.Sql.Count(c => c == '('), stock.Last.Sql.Count(c => c == ')'));

            // With the store "6001", an empty type list and a customer value, the statement must
            // still have balanced parentheses. It must also not place a closing parenthesis
            // directly before For.
            report.DealersGetList("6001", stock, "", "B1", 0, "u", "x");
            Assert.DoesNotContain(")For ", stock.Last.Sql);
            Assert.Equal(stock.Last.Sql.Count(c => c == '('), stock.Last.Sql.Count(c => c == ')'));

            // Non-digit characters are removed from the customer value, so "12x'3" becomes 123.
            // That number heads the fixed id list in the P.BTypeID in(...) condition.
            report.DealersGetLineList("阿果服饰单机版", stock, "", "12x'3", 0, "", "");
            Assert.Contains(" and P.BTypeID in(123,553501,553502,553503,553504,564787,0007,1) ", stock.Last.Sql);

            // With this customer value no BTypeID list is added at all.
            report.DealersGetLineList("阿果服饰单机版", stock, "", "管理员", 0, "", "");
            Assert.DoesNotContain("P.BTypeID in(", stock.Last.Sql);

            // Under this edition each type id in "1,2" becomes a like test against a comma-wrapped
            // STypeID. The statement joins per-customer sums from T_Sales_Child and another
            // grouped set, and it ends by keeping only rows with a nonzero P.SRetailMoney.
            report.DealersGetLineList("芳华服装版", stock, "1,2", "管理员", 0, "7", "x");
            Assert.Contains(" or P.STypeID like '%,2,%') ", stock.Last.Sql);
            Assert.Contains("from T_Sales_Child group by SMID,BTypeID) I on", stock.Last.Sql);
            Assert.Contains(" group by BTypeID)M on", stock.Last.Sql);
            Assert.EndsWith("P.SRetailMoney<>0 ) I", stock.Last.Sql);
            // An empty type list must not leave an empty in() in the statement.
            report.DealersGetLineList("芳华服装版", stock, "", "5", 0, "7", "x");
            Assert.DoesNotContain("in()", stock.Last.Sql);
        }

        [Fact]
        public void J177_APTargetMetrics_ScopesUserByManIdsAndGroupsTypeIds()
        {
            var stock = new SqlServerStandIn().Returns("APTarget", T("v", R(12.5m)));
            var report = new GetBTypeAPTotalReport();
            // The login 1'2 is matched against the split ManIDs list with its apostrophe doubled.
            // Each type id becomes its own parenthesised g.STypeID test.
            DataTable dt = report.GetLineList("BTypeName", stock, "3,5", "77", 0, "1'2", "x");
            Assert.Contains("where 1=1 and('1''2' in(select string from dbo.fn_Split(e.ManIDs, ',')))  and ( (g.STypeID ='3') or (g.STypeID ='5'))", stock.Last.Sql);
            // The related-customer filter is written as (a.RelABTypeID='x' or '0'='x'). For "77"
            // only the first half can hold; for "0" the second half is always true, so every row
            // passes.
            Assert.EndsWith(" and (a.RelABTypeID='77' or '0'='77')", stock.Last.Sql);
            Assert.Equal(12.5m, dt.Rows[0]["v"]);

            // With login 12 and this fixed key in the last argument the ManIDs condition is
            // omitted entirely.
            report.GetLineList("BTypeName", stock, "3", "0", 0, "12", "F112C5EE-D739-4DDE-96F4-939406487E30");
            Assert.DoesNotContain("fn_Split", stock.Last.Sql);
            Assert.EndsWith(" and (a.RelABTypeID='0' or '0'='0')", stock.Last.Sql);

            // The statement built for the first argument Z1 contains no vt. reference.
            report.GetLineList("Z1", stock, "", "0", 0, "0", "x");
            Assert.DoesNotContain("vt.", stock.Last.Sql);
        }

        [Fact]
        public void J178_ReceivableStatement_FoldsRunningBalanceFromOpeningAndEarlierAmounts()
        {
            var stock = new SqlServerStandIn()
                .Returns("View_BTypeAPTotal_", T("BTypeIdFiled_,YWTotal_ClientAmont_,Balance", R(42, 100m, 30m), R(42, 50m, 80m)))
                .Returns("FBTypeID='42'", T("FEnterAmount", R(200m)))
                .Returns("FBillDate < '2024-01-01'", T("FEnterAmount", R(20m)));
            // Three queries run in order: the ledger rows from View_BTypeAPTotal_, the opening
            // amount for customer 42, and the amounts dated before the start date. Their results
            // are folded into the returned rows.
            DataTable dt = new GetBTypeAPTotalReport().GetReceivableList("完善版", stock, "9", "2024-01-01", "2024-02-01", "42");

            // The first statement binds its filters as @starttime, @endtime, @BTypeID_ and
            // @STypeID_ instead of writing the values into the text. The STypeID condition is
            // added because the store argument "9" is not empty.
            Assert.Contains(" where TransactionDate  > @starttime and TransactionDate  < @endtime and BtypeIdFiled_ = @BTypeID_  ", stock.Statements[0].Sql);
            Assert.Contains(" and zdrbm = @STypeID_  ", stock.Statements[0].Sql);
            Assert.Equal(new object[] { "2024-01-01", "2024-02-01", "42", "9" }, new[] { "@starttime", "@endtime", "@BTypeID_", "@STypeID_" }.Select(n => stock.Statements[0].Parameters[n]));
            // BeginBalance is the opening amount plus the earlier amounts, 200 + 20 = 220, and the
            // same value is written on every row.
            Assert.Equal(new[] { 220m, 220m }, dt.Rows.Cast<DataRow>().Select(r => (decimal)r["BeginBalance"]));
            // Balance runs from BeginBalance, adding YWTotal_ClientAmont_ and subtracting the
            // row's own Balance. The first row gives 220 + 100 - 30 = 290 and the second 290 + 50
            // - 80 = 260.
            Assert.Equal(new[] { 290m, 260m }, dt.Rows.Cast<DataRow>().Select(r => (decimal)r["Balance"]));

            // the food editions take the unit id as a value, as the other editions do
            stock = new SqlServerStandIn();
            // Under this edition the statement ends after the customer filter, with the customer
            // still bound as @BTypeID_ and no store condition appended.
            new GetBTypeAPTotalReport().GetReceivableList("食品行业-单位余额表-新修订", stock, "9", "2024-01-01", "2024-02-01", "42");
            Assert.EndsWith("where TransactionDate  > @starttime and TransactionDate  < @endtime and BtypeIdFiled_ = @BTypeID_", stock.Statements[0].Sql);
        }

        [Fact]
        public void ReceivableListfz_StaysEmptyBehindTheEntitlementGate()
        {
            // Returns with a null key supplies a table. The final assertion nonetheless shows that
            // neither edition issues any statement, and both return an empty table.
            var stock = new SqlServerStandIn().Returns(null, T("BTypeID", R("42")));
            var report = new GetBTypeAPTotalReport();
            foreach (string edition in new[] { "obrora", "other" })
            {
                DataTable dt = report.GetReceivableListfz(edition, stock, "1", "2024-01-01", "2024-01-31", "42");
                Assert.Empty(dt.Rows);
            }
            Assert.Empty(stock.Statements);
        }

        [Fact]
        public void Cmyingshou_JudgePicksDateWindowAndGrouping()
        {
            var stock = new SqlServerStandIn();
            var report = new GetBTypeAPTotalReport();
            // With the flag "0" the statement filters one customer between the two dates, each
            // bound in as quoted text, and has no grouping.
            report.GetCmyingshou(stock, "2024-01-01", "2024-01-31", "B'1", "0");
            Assert.Contains("where B.FBTypeID='B''1' and FBillDate >'2024-01-01' and FBillDate <'2024-01-31' ", stock.Last.Sql);
            Assert.DoesNotContain("Group By", stock.Last.Sql);

            // With the flag "1" the statement becomes a grouped union ordered by AccountName. The
            // end-date condition is dropped and only the start date bounds the rows.
            report.GetCmyingshou(stock, "2024-01-01", "2024-01-31", "B1", "1");
            Assert.StartsWith("Select * from (Select AccountName, 'Cm'as FType", stock.Last.Sql);
            Assert.DoesNotContain("FBillDate <'2024-01-31'", stock.Last.Sql);
            Assert.EndsWith("Order By AccountName", stock.Last.Sql);
        }

        [Fact]
        public void J179_PayableStatement_FoldsRunningBalanceFromOpeningAndEarlierReturns()
        {
            var stock = new SqlServerStandIn()
                .Returns("YuFuDuiZhang_FuKuan", T("Qty,Discount", R(300m, 20m), R(50m, 0m)))
                .Returns("QiChuJin", T("q", R("500")))
                .Returns("InvType='UO'", T("u", R("120")));
            // Three queries feed the result: the period rows from YuFuDuiZhang_FuKuan, the opening
            // amount, and the UO amount. The supplier S'1 is written into the first statement with
            // its apostrophe doubled.
            DataTable dt = new GetBTypeAPTotalReport().GetPayableList("WDedition", stock, "", "2024-01-01", "2024-01-31", "S'1");

            Assert.Equal("select * from YuFuDuiZhang_FuKuan where CMType='time' and BTypeID ='S''1' and EndTime<='2024-01-31' and BeginTime>='2024-01-01'", stock.Statements[0].Sql);
            // SumJXC is the opening amount plus the UO amount, 500 + 120 = 620, repeated on each
            // row.
            Assert.Equal(new[] { 620m, 620m }, dt.Rows.Cast<DataRow>().Select(r => (decimal)r["SumJXC"]));
            // BeforeSumJXC runs from SumJXC, adding Qty and subtracting Discount per row. The
            // first row gives 620 + 300 - 20 = 900 and the second 900 + 50 - 0 = 950.
            Assert.Equal(new[] { 900m, 950m }, dt.Rows.Cast<DataRow>().Select(r => (decimal)r["BeforeSumJXC"]));
        }

        [Fact]
        public void PayableListfz_HandsNamedValuesToTheProcedureAndDropsTheErrorRow()
        {
            // The procedure is primed to return a single message column. The method treats that as
            // an error result and returns no rows.
            var stock = new SqlServerStandIn().Returns("sp_search", T("msg", R("数据库操作异常: xpcmdshell 代理的帐户密码未正确设置。")));
            var report = new GetBTypeAPTotalReport();
            DataTable dt = report.GetPayableListfz("111", stock, "S1", "2024-01-01", "2024-01-31", "B1");
            Assert.Empty(dt.Rows);
            // The procedure is called through a text EXEC whose arguments are named parameters.
            // The customer is bound as @usid, the type as @squote and the end date as @dateend.
            Assert.StartsWith("EXEC sp_search @stcid=@stcid, @usid=@usid, ", stock.Last.Sql);
            Assert.Equal(CommandType.Text, stock.Last.Type);
            Assert.Equal("B1", stock.Last.Parameters["@usid"]);
            Assert.Equal("S1", stock.Last.Parameters["@squote"]);
            Assert.Equal("2024-01-31", stock.Last.Parameters["@dateend"]);

            // Edition 205 binds the customer as @in_commonKey and returns the procedure rows as
            // they come.
            stock.Returns("sp_search", T("BTypeID,Amount", R("B1", 8m)));
            Assert.Equal(8m, report.GetPayableListfz("205", stock, "S1", "2024-01-01", "2024-01-31", "B1").Rows[0]["Amount"]);
            Assert.Equal("B1", stock.Last.Parameters["@in_commonKey"]);
            Assert.Equal(2, stock.Statements.Count);
            // Edition 999 returns an empty table without issuing a statement, so the count stays
            // at two.
            Assert.Empty(report.GetPayableListfz("999", stock, "S1", "2024-01-01", "2024-01-31", "B1").Rows);
            Assert.Equal(2, stock.Statements.Count);
        }

        [Fact]
        public void J180_CustomerSalesSummary_BuildsUserScopeTypeHavingAndCustomerFilter()
        {
            var stock = new SqlServerStandIn().Returns("t_Wholesale", T("FBillNumber", R("W1")));
            // The sales id "7" is placed in an in(7) list after a 1=2 or, so it is the only
            // alternative that can match. The 'NotPayment' state adds a Having on
            // accept_money_yet, and the quoted customer 'C1' goes into an FBTypeIDID in(...) list
            // ahead of the date range.
            DataTable dt = new GetBTypeSaleReport().GetList("新款App00001", stock, "客户", "'NotPayment'", "20240101", "20240131",
                "", "')", "", "'C1'", 0, "7", "')", "x", "", "')");
            Assert.Contains(" AND  (1=2or sales_id in(7)  )))", stock.Last.Sql);
            Assert.Contains(" Having accept_money_yet<>0 ", stock.Last.Sql);
            Assert.Contains(" and FBTypeIDID in('C1') and FDatetime>='20240101' and FDatetime<='20240131'", stock.Last.Sql);
            Assert.Equal("W1", dt.Rows[0]["FBillNumber"]);
        }

        [Fact]
        public void J181_StockListLookup_QuotesBillNumberForKnownEditionsOnly()
        {
            var stock = new SqlServerStandIn().Returns("MK_StockList", T("CK_ShopCarNo,C_Mobile", R("A'1", "139")));
            // Under this edition the bill number is compared as a quoted literal with its
            // apostrophe doubled.
            DataTable dt = new GetBusinessBillListReport().GetBillLookFujin("鸣锋E590", stock, "A'1");
            Assert.EndsWith("FROM MK_StockList  WHERE  CK_ShopCarNo='A''1'", stock.Last.Sql);
            Assert.Equal("139", dt.Rows[0]["C_Mobile"]);

            // For an edition the method does not handle, the recorded statement text is empty.
            new GetBusinessBillListReport().GetBillLookFujin("其他", stock, "A1");
            Assert.Equal("", stock.Last.Sql);
        }

        [Fact]
        public void J182_PurchaseStatistics_BuildScopeFiltersAndSortFromRights()
        {
            var stock = new SqlServerStandIn();
            var report = new GetBusinessBillListReport();
            // For this edition an empty type filter must not produce dq.STypeID='', and no builder
            // text must leak into the statement.
            report.GetProcurementGoodsStat("成本域1", stock, "2024-01-01", "2024-01-31", "P1", "", "", "", "", "", 3, "rootadmin", "", "", "");
            Assert.DoesNotContain("dataTable.append", stock.Last.Sql);
            Assert.DoesNotContain("dq.STypeID=''", stock.Last.Sql);

            // The pay-type, add-user and employee ids from the argument list are written into
            // their conditions. The statement ends with the sort column named by the customer
            // grouping.
            report.GetProcurementDetailStat("进货汇总(按客户分类)", stock, "0", "", "2024-01-01", "2024-01-31", "1=1", "1=1", "3", "1=1", "42", "0", "5", "7");
            Assert.Contains(" AND (PaytypeBillDetail.ID=0)", stock.Last.Sql);
            Assert.Contains("WareHouseBill.AddUserID = 42", stock.Last.Sql);
            Assert.Contains(" WHERE (EType.ID = 3)", stock.Last.Sql);
            Assert.EndsWith("客户名称", stock.Last.Sql);

            // Each entry of "A,B" becomes a nested FFullName NOT LIKE subquery. The employee 9 is
            // applied both as a FEmpID column test and as a FPersonID condition.
            report.GetProcurementSupplierStat("Retail5", stock, "A,B", "2024-01-01", "2024-01-31", "='K1'", "", " and Td.FPersonID", "3", "", 1, "9", "1", "0", "1");
            Assert.Contains("Td.FEmpID<>0  and Td.FEmpID=9 as FEmpID", stock.Last.Sql);
            Assert.Contains("(SELECT FitemID FROM t_Item WHERE (FFullName NOT LIKE 'A' ) and FitemID IN (SELECT FitemID FROM t_Item WHERE (FFullName NOT LIKE 'B' ) )", stock.Last.Sql);
            Assert.Contains("Td.FCheckID<>0 and Td.FPersonID=9 ) a on", stock.Last.Sql);
        }

        [Fact]
        public void J183_ProfitReport_BindsTypeListLoginAndDatesAsParameters()
        {
            var stock = new SqlServerStandIn().Returns("Sys_ModelProList", T("ProID,ProName", R(35, "销售订单")));
            // The type list "35, 36" is split, trimmed and bound as @atype0 and @atype1, with the
            // login bound as @loginid. None of these values appear in the statement text.
            DataTable dt = new GetCostReport().GetList(stock, "销售订单利润表", "", "2024-01-01", "2024-01-31", "", "35, 36", "7", "01");
            Assert.Contains("AutoID IN (@atype0,@atype1)", stock.Last.Sql);
            Assert.Contains("用户ID=@loginid", stock.Last.Sql);
            Assert.Equal("35", stock.Last.Parameters["@atype0"]);
            Assert.Equal("36", stock.Last.Parameters["@atype1"]);
            Assert.Equal("7", stock.Last.Parameters["@loginid"]);
            Assert.Equal("2024-01-31", stock.Last.Parameters["@endDate"]);
            Assert.Equal("销售订单", dt.Rows[0]["ProName"]);

            // For the two logins tried here the role-detail join is left out, so no per-role
            // filtering applies.
            new GetCostReport().GetList(stock, "销售订单利润表", "", "2024-01-01", "2024-01-31", "", "35", "888888", "01");
            Assert.DoesNotContain("Sys_RoleProDetail", stock.Last.Sql);
            new GetCostReport().GetList(stock, "销售订单利润表", "", "2024-01-01", "2024-01-31", "", "35", "999", "01");
            Assert.DoesNotContain("Sys_RoleProDetail", stock.Last.Sql);
        }

        [Fact]
        public void J184_DatabaseTime_ReadsServerClockExpressions()
        {
            var stock = new SqlServerStandIn().Returns("getdate()", T("t", R("2024-05-01 10:00:00")))
                .Returns("ufn_getDateTime", T("t", R("2024-05-01 10:00:05")));
            // GetTimes returns the single value of select getdate(). GetTimesDealers reads a
            // scalar function in a fixed database instead.
            Assert.Equal("2024-05-01 10:00:00", new GetDBtime().GetTimes(stock));
            Assert.Equal("select getdate()", stock.Last.Sql);
            Assert.Equal("2024-05-01 10:00:05", new GetDBtime().GetTimesDealers(stock));
            Assert.Equal("select QuaviTra_NetPalm_dataInitDaily.dbo.ufn_getDateTime()", stock.Last.Sql);
        }

        [Fact]
        public void J185_SalespersonStatistics_PicksFilterByEditionAndFallsBackToTheSecondList()
        {
            var stock = new SqlServerStandIn();
            var report = new GetEmployeeSale();
            // For this edition the type number is bound as @BNum and the begin date as @BeginDate,
            // and a fixed WLSID condition is added.
            report.GetList(stock, "24.0.0.0 [2015年5月22日15点52分]", "1", "", "2024-01-01", "2024-01-31", "", "", "6", "", "u", "p", "3", "k", 0, "e");
            Assert.Contains("and FUPerc = @BNum", stock.Last.Sql);
            Assert.Contains("WHERE sfdate >= @BeginDate and left(sfdate,4) <= @BeginDate", stock.Last.Sql);
            Assert.Equal(new object[] { "2024-01-01", "3" }, new[] { stock.Last.Parameters["@BeginDate"], stock.Last.Parameters["@BNum"] });
            Assert.Contains("and WLSID = '6060400102'", stock.Last.Sql);

            // For the second edition the user "-1" becomes IUserID = 9999 and the employee is
            // bound as @ETypeID. Only one statement is recorded per call, so the count reaches
            // two.
            report.GetList(stock, "26.0.1.38 [2015年10月07日13点02分]", "1", "", "2024-01-01", "2024-01-31", "", "", "6", "", "-1", "p", "3", "k", 0, "e");
            Assert.Contains("IUserID = 9999", stock.Last.Sql);
            Assert.Contains("(ETypeID = @ETypeID)", stock.Last.Sql);
            Assert.Equal("6", stock.Last.Parameters["@ETypeID"]);
            Assert.Equal(2, stock.Statements.Count);
        }

        [Fact]
        public void J186_ErpReportProcedure_HandsHashValuesAndReturnsRowsAsHashObjects()
        {
            var stock = new SqlServerStandIn().Returns("f_GetTbCp", T("BTypeID,Total", R("B1", 12.5m)));
            var report = new GetEtypeArCastReport();
            // The procedure gets a fixed first argument and then named parameters. The operator is
            // bound as @ck and the employee as @et, and unused values such as @l are bound as
            // empty strings. Rows come back as a hash-object list keyed by column name.
            IHashObjectList list = report.GetEtypeArCast(stock, "E3增强版", "op", "B1", "S1", "2024-01-01", "2024-01-31", "E1", "D1");
            Assert.StartsWith("EXEC f_GetTbCp '1', @ck=@ck, @b=@b, ", stock.Last.Sql);
            Assert.Equal("op", stock.Last.Parameters["@ck"]);
            Assert.Equal("E1", stock.Last.Parameters["@et"]);
            Assert.Equal("", stock.Last.Parameters["@l"]);
            Assert.Equal(12.5m, Assert.Single(list)["Total"]);

            // The commission report returns an empty list for this edition without issuing a
            // statement.
            Assert.Empty(report.GetCommissionReport(stock, "其他版", "op", "2024-01-01", "2024-01-31", "E1", "D1", "S1"));
            Assert.Single(stock.Statements);
        }

        [Fact]
        public void J187_TodaysGoodsNumbers_EndWithTheRankOrder()
        {
            var stock = new SqlServerStandIn().Returns("RankID", T("ID,GoodsNumber", R(9, "G9")));
            // One statement is issued. The warehouse K'1 is quoted with its apostrophe doubled,
            // and the blank product type adds no PTypeId filter. The statement ends by keeping the
            // top ten ranks in ascending order.
            DataTable dt = new GetGoodsNumber().GetList(stock, "批发版", "K'1", " ");
            Assert.Single(stock.Statements);
            Assert.Contains(" and Stock_Goods.KTypeId='K''1' ", stock.Last.Sql);
            Assert.DoesNotContain("GoodsBasic.PTypeId", stock.Last.Sql);
            Assert.EndsWith(" and RankID<=10  order by RankID asc ", stock.Last.Sql);
            Assert.Equal("G9", dt.Rows[0]["GoodsNumber"]);
        }

        [Fact]
        public void J188_StockCheckTracking_ScopesCheckAndOpeningRowsToTheLogin()
        {
            var stock = new SqlServerStandIn();
            // The login L'1 scopes both the check rows and the opening rows with its apostrophe
            // doubled. The end date feeds a datediff against getdate().
            new GetGoodsNumber().GetListTrack(stock, "其他", "", "", "J1", "2024-01-01", "2024-01-05", "Snum2", "x", "L'1");
            Assert.Contains(" and check_goods.LoginId='L''1'  and [check_goods].[JobNumber] = 'J1' ", stock.Last.Sql);
            Assert.Contains("GoodsBasic.SupplierId='L''1'", stock.Last.Sql);
            Assert.Contains("datediff(d,'2024-01-05',getdate())", stock.Last.Sql);

            // Under this edition the recorded statement text is empty.
            new GetGoodsNumber().GetListTrack(stock, "标准版", "", "", "J1", "2024-01-01", "2024-01-05", "Snum2", "x", "L1");
            Assert.Equal("", stock.Last.Sql);
        }

        [Fact]
        public void J190_PriceHistory_QuotesIdsAndAcceptsOnlyANumericUnitRate()
        {
            var stock = new SqlServerStandIn().Returns("Prod_PriceTrack", T("UCode,UintRate", R("U", 2.5m)));
            // The unit rate " 2.5 " is trimmed and parsed as a number before it is written into
            // the select as a multiplier. The ids are quoted with apostrophes doubled.
            DataTable dt = new GetPriceTrack().GetList(stock, "B行情版", "B'1", "P1", "U", " 2.5 ");
            Assert.StartsWith("SELECT UTypeCode AS UCode,UnitValue * 2.5  AS UintRate,", stock.Last.Sql);
            Assert.Contains("where BRAROVELK3 = 'B''1' and AlcIndex = 'P1' ", stock.Last.Sql);
            Assert.Equal(2.5m, dt.Rows[0]["UintRate"]);

            // A rate that does not parse as a number throws FormatException before any statement
            // is issued, so only the earlier statement is recorded.
            Assert.Throws<FormatException>(() => new GetPriceTrack().GetList(stock, "B行情版", "B1", "P1", "U", "1;drop"));
            Assert.Single(stock.Statements);
        }

        [Fact]
        public void J191_ProductSalesSummary_FillsUserScopeSortAndFiltersIntoTheStatement()
        {
            var stock = new SqlServerStandIn().Returns("T_BillData", T("PTypeID,Qua", R("P1", 4m)));
            // The login u'1 limits warehouses through T_UserWare. The product name is matched with
            // like inside an or 1=0 group, and the employee becomes an ETypeID condition.
            DataTable dt = new GetPTypeSaleReport().GetList("MPOS商超版PLus", stock, "ProviderID", "", "20240101", "20240131", "K1", "P'1", "E1", "B1", 1, "u'1", "2", "1", "D1", "1");
            Assert.Contains("'FListSort' as SortName", stock.Last.Sql);
            Assert.Contains(" where  T_Ware.WareID in (select WareID From T_UserWare where UserId='u''1') and T_Bill.WareID in", stock.Last.Sql);
            Assert.Contains("(T_Materiel.PFullName like '%P''1%' or 1=0)", stock.Last.Sql);
            Assert.Contains("T_Bill.ETypeID='E1'", stock.Last.Sql);
            Assert.Equal(4m, dt.Rows[0]["Qua"]);

            // Under this edition GetListNew records an empty statement text.
            new GetPTypeSaleReport().GetListNew("其他", stock, "", "", "", "", "", "", "", "", 0, "", "", "", "", "");
            Assert.Equal("", stock.Last.Sql);
        }

        [Fact]
        public void J193_SalesDetail_AppendsRightsFiltersChosenByTheScopeFlags()
        {
            var stock = new SqlServerStandIn().Returns("Stock_Sale", T("BillNo", R("S1")));
            // The flags select which rights filters are added. Here the category and charset lists
            // both become in (7).
            DataTable dt = new GetSaleDetailReport().GetList("标准版", stock, "DownOrder", "''", "2024-01-01", "2024-01-31", "''", "''", "''", "''", "7", "undefined", "b", "e");
            Assert.Contains("MB.Base_ProviderName,", stock.Last.Sql);
            Assert.Contains("ParentType < 4  and (FCategoryID in (7)) AND (Sys_CharSet.FCharSetID IN (7)) ", stock.Last.Sql);
            Assert.Equal("S1", dt.Rows[0]["BillNo"]);

            // GetFZList records an empty statement text for this edition.
            new GetSaleDetailReport().GetFZList("其他", stock, "", "", "", "", "", "", "", "", "", "", "", "");
            Assert.Equal("", stock.Last.Sql);
        }

        [Fact]
        public void J194_VoucherTypeLists_StayBehindTheStringTableGuard()
        {
            var stock = new SqlServerStandIn().Returns(null, T("Vchcode", R("V1")));
            var report = new GetSaleDetailReport();
            // Both voucher-type methods return null for this edition and issue no statements.
            Assert.Null(report.GetFZVchTypeList("标准版", stock, "2024-01-01", "2024-01-31", "", "", "", "", "", "", "1", "2"));
            Assert.Null(report.GetFZVchTypeListDetail("标准版", stock, "V1", "P1"));
            Assert.Empty(stock.Statements);
        }

        [Fact]
        public void J195_BillProgress_ListsDraftsThenRunsTheProcedureWithTheFilters()
        {
            var stock = new SqlServerStandIn().Returns("Fbill.BillCode", T("BillCode", R("B1")))
                .Returns("sp_FZFZdata_QueryBill_Course", T("BillCode", R("B2")));
            // First the draft bills are listed with the filters written directly into the text,
            // with apostrophes doubled. Then the procedure runs with the same values bound as
            // named parameters, and the rows of both results are appended into one table in that
            // order.
            DataTable dt = new GetSaleDetailReport().GetFZFZGetBillCourse(stock, "金蝶", "2024-01-01", "", "草稿", "E'1", "", "", "K2", "P1", "", "", "L", "S1");
            Assert.Contains("And Fbill.Date>='2024-01-01'And Fbill.EtypeID='E''1'And Fbill.KtypeID2='K2'", stock.Statements[0].Sql);
            Assert.StartsWith("EXEC [sp_FZFZdata_QueryBill_Course] @strWhere=@strWhere, ", stock.Last.Sql);
            Assert.Equal("草稿", stock.Last.Parameters["@State"]);
            Assert.Equal("E'1", stock.Last.Parameters["@EtypeID"]);
            Assert.Equal("S1", stock.Last.Parameters["@StypeID"]);
            Assert.Equal(new[] { "B1", "B2" }, dt.Rows.Cast<DataRow>().Select(r => (string)r["BillCode"]));

            // Characters other than letters and digits are removed from the bill code, so "A1-2;x"
            // becomes A12x. The result is appended to the XSSend00 prefix.
            new GetSaleDetailReport().GetFZFZGetBillCourseDetail(stock, "其他", "A1-2;x");
            Assert.Contains("XSSend00A12x ", stock.Last.Sql);
            Assert.DoesNotContain(";x", stock.Last.Sql);
        }

        [Fact]
        public void J196_TodaysSales_KeepsRowsOfTheFirstGroupAndAppendsTheTotalRow()
        {
            var stock = new SqlServerStandIn()
                .Returns("Androidsp_Sales_JsInfo", T("deaf,Amount", R("A", 1m), R("B", 2m), R("A", 3m)))
                .Returns("Androidsp_Sales_JsInfo", T("PqCol,Amount", R("X", 10m), R("Y", 20m)));
            // The procedure is called twice, first grouped by deaf and then by PqCol, with the
            // group column bound as @p_WhereCondition. From the first result only rows whose deaf
            // value matches the first row are kept, A with amounts 1 and 3. The first row of the
            // second result, amount 10, is appended as the total row.
            DataTable dt = new GetSaleInfo().GetList(stock, "who", "S1", "day", "op");

            Assert.Equal("deaf", stock.Statements[0].Parameters["@p_WhereCondition"]);
            Assert.Equal("PqCol", stock.Last.Parameters["@p_WhereCondition"]);
            Assert.Equal("S1", stock.Last.Parameters["@StypeId"]);
            Assert.Equal("op", stock.Last.Parameters["@p_GuideCode"]);
            Assert.Equal(new[] { 1m, 3m, 10m }, dt.Rows.Cast<DataRow>().Select(r => (decimal)r["Amount"]));
            // Kept rows are flagged skb_flag "1" and the appended total row "0".
            Assert.Equal(new[] { "1", "1", "0" }, dt.Rows.Cast<DataRow>().Select(r => (string)r["skb_flag"]));
        }

        [Fact]
        public void J197_SerialLookup_QuotesSerialAndAcceptsOnlyNumericIds()
        {
            var stock = new SqlServerStandIn().Returns("T_BillPTypeStock_Iw", T("PTypeSerial,KtypeId", R("S'1", 3)));
            var track = new GetSerialTrack();
            // The serial is quoted with its apostrophe doubled. The warehouse id and store id are
            // written unquoted because they are numeric.
            DataTable dt = track.GetSerial(stock, "P9", "12", "3", "S'1");
            Assert.Contains("WHERE Iw.PTypeSerial='S''1' AND  Iw.KtypeId=3", stock.Last.Sql);
            Assert.Contains(" AND I.STypeID=12 ", stock.Last.Sql);
            Assert.Equal("S'1", dt.Rows[0]["PTypeSerial"]);

            // The online lookup matches the serial with like and filters by store.
            track.GetSerialTrackOnLine(stock, "其他", "7", "AB");
            Assert.Contains("WHERE PTypeSerial like '%AB%' AND STypeID=7 ", stock.Last.Sql);
            // The warehouse "4a" is not numeric, so it is written as NULL instead of a number.
            track.GetSerialStock(stock, "其他", "", "4a", "9");
            Assert.Equal("Select T.PTypeSerial From SaleBusiness.T_PTypeStock T WHERE T.PTypeID=9  AND T.KtypeId=NULL", stock.Last.Sql);
        }

        [Fact]
        public void J198_SerialsOnABill_PickTheLogTableByBillTypeAndBusinessFlag()
        {
            var stock = new SqlServerStandIn();
            var track = new GetSerialTrack();
            // For a transfer bill the business flag picks the log table. The first flag value
            // shown reads T_BillPOutSubLog and the second reads T_BillSubLog.
            track.GetSerialBill(stock, "G510穿衣服的猴子", "5", "100", "调拨单", "否", "9");
            Assert.Contains("From SaleBusiness.T_BillPOutSubLog T", stock.Last.Sql);
            Assert.Contains("WHERE T.BillNumberID=100 AND T.PtypeId=9", stock.Last.Sql);

            track.GetSerialBill(stock, "G510穿衣服的猴子", "5", "100", "调拨单", "是", "9");
            Assert.Contains("From SaleBusiness.T_BillSubLog T", stock.Last.Sql);

            // A flag value outside those two issues no statement, so the count stays at two.
            track.GetSerialBill(stock, "G510穿衣服的猴子", "5", "100", "调拨单", "未知", "9");
            Assert.Equal(2, stock.Statements.Count);
        }

        [Fact]
        public void J199_FollowUpBills_RunTheSplitProcedureAndClearANonzeroSalesCount()
        {
            var stock = new SqlServerStandIn().Returns("SP_GetBillSplit_App", T("aaa", R("2")))
                .Returns("SP_GetBillSplit_App", T("aaa", R("0")));
            var split = new GetSplit();
            // The split procedure runs as a stored procedure with a fixed bill number id. The bill
            // type index and employee are bound as parameters. A nonzero count in column aaa, here
            // "2", makes the method return no rows, while the next call's "0" returns one row.
            Assert.Empty(split.IsSplit(stock, "", "销售退货单", "E1", "B1", "s_Other", "").Rows);
            Assert.Equal("[SP_GetBillSplit_App]", stock.Last.Sql);
            Assert.Equal(CommandType.StoredProcedure, stock.Last.Type);
            Assert.Equal("666666", stock.Last.Parameters["@BillNumberId"]);
            Assert.Equal("B1", stock.Last.Parameters["@BillIndexType"]);
            Assert.Equal("E1", stock.Last.Parameters["@EtypeID"]);
            Assert.Single(split.IsSplit(stock, "", "销售退货单", "E1", "B1", "s_Other", "").Rows);
            // For a purchase-application bill the method returns no rows.
            Assert.Empty(split.IsSplit(stock, "", "采购申请", "E1", "B1", "s_ApplicationBuyPU", "").Rows);

            // GetData maps the sales-order index to s_SOffer and binds the employee as
            // @OperatorId.
            split.GetData(stock, "", "采购订单", "s_SaleOrder", "E1", "B1");
            Assert.Equal("s_SOffer", stock.Last.Parameters["@BillIndexType"]);
            Assert.Equal("E1", stock.Last.Parameters["@OperatorId"]);
        }

        [Fact]
        public void J200_PackageCountPerArea_ScopesByLoginAndAreaList()
        {
            var stock = new SqlServerStandIn().Returns("ShelvesDataTemp", T("KNum,Area", R(4, "泉州市")));
            var report = new GetStockAreaReport();
            // The login u'1 is applied to both the user and the stock columns. The area list is
            // matched with charindex against the whole "A,B" string, and the rows are ordered by
            // AreaCode.
            DataTable dt = report.GetList("其他", stock, "areacode", "A,B", "", "", "2160", "u'1");
            Assert.Contains(" z.UserNumber = 'u''1' AND Stock  ='u''1' and  charindex(t.Area, 'A,B')>0 group by", stock.Last.Sql);
            Assert.EndsWith(" ORDER BY AreaCode ASC", stock.Last.Sql);
            Assert.Equal(4, dt.Rows[0]["KNum"]);

            // Under this edition the area is fixed to the one shown and the login is matched with
            // like against StockKezai.
            report.GetList("黑山东1号", stock, null, " ", "", "", "", "u'1");
            Assert.Contains(" z.Area = '泉州市'  and  StockKezai LIKE '%u''1%' group by z.Area,z.AreaCode,z.Province", stock.Last.Sql);
        }

        [Fact]
        public void J201_AreaListForALogin_LimitsToTheLoginUnlessAdmin()
        {
            var stock = new SqlServerStandIn().Returns("UserArea", T("Area", R("泉州市")));
            var report = new GetStockAreaReport();
            // The area list is limited to the login, with its apostrophe doubled. The sort value
            // "area" appends ORDER BY Area ASC, while "time" appends no order.
            DataTable dt = report.GetDelarsList("山东区", stock, "time", "", "", "", "1", "u'1");
            Assert.Equal("SELECT DISTINCT Area FROM AndroidSevice.dbo.UserArea WITH (NOLOCK) where UserID = 'u''1'", stock.Last.Sql);
            report.GetDelarsList("山东区", stock, "area", "", "", "", "1", "u'1");
            Assert.EndsWith("where UserID = 'u''1' ORDER BY Area ASC", stock.Last.Sql);
            Assert.Equal("泉州市", dt.Rows[0]["Area"]);

            // For the admin login the where clause is dropped and every area is listed.
            report.GetDelarsList("其他", stock, null, "", "", "", "1", "admin");
            Assert.Equal("SELECT DISTINCT Area FROM AndroidSevice.dbo.UserArea WITH (NOLOCK)", stock.Last.Sql);
        }

        [Fact]
        public void J202_StockDetailList_ScopesWarehousesToTheLogin()
        {
            var stock = new SqlServerStandIn().Returns("t_StockInfo", T("PTypeName,Number", R("P", 3m)));
            var report = new GetStockMXReport();
            // The login L'1 limits warehouses through t_LoginIDKType. The colour filter is added,
            // and only rows with a positive Number are kept.
            DataTable dt = report.GetList(stock, DbVersion.Base, "", null, "Red", "", 0, "L'1", "0", "1");
            Assert.Contains("on a.KTypeID=b.KTypeID and (1=1 and (a.KTypeID in(select KTypeID from t_LoginIDKType where LoginID='L''1'))) ", stock.Last.Sql);
            Assert.Contains(" where (1=1  and a.ColorID='Red') and a.Number>0  Order by", stock.Last.Sql);
            Assert.Equal(3m, dt.Rows[0]["Number"]);

            // The login "-1" replaces the warehouse scope with 1=1.
            report.GetList(stock, DbVersion.Base, "", null, "", "", 0, "-1", "0", "1");
            Assert.Contains("on a.KTypeID=b.KTypeID and (1=1 and 1=1) ", stock.Last.Sql);
        }

        [Fact]
        public void J203_StocktakeState_IsTrueWhenAnOpenCountBillExists()
        {
            // The statement counts open stock-count bills for the edition, warehouse and day. A
            // count of 2 gives true and 0 gives false.
            var stock = new SqlServerStandIn().Returns("t_Bill_Master", T("c", R(2))).Returns("t_Bill_Master", T("c", R(0)));
            var state = new GetStockPDState();
            Assert.True(state.StockPDState(stock, "E'1", "K1", "2024-01-31"));
            Assert.Equal("SELECT COUNT(*) FROM t_Bill_Master WHERE EditionName =N'E''1' AND KTypeID_ = N'K1' AND CONVERT(VARCHAR(10),Time_,120) =N'2024-01-31' AND Status_ = 1 AND BillCode LIKE N'KCCS%'", stock.Last.Sql);
            Assert.False(state.StockPDState(stock, "E1", "K1", "2024-01-31"));
        }

        [Fact]
        public void J204_SalesTotalPerSupplier_PicksAmountExpressionAndSourceByEdition()
        {
            var stock = new SqlServerStandIn().Returns("TRecordMaster", T("ProvideName,Amount", R("G", 9m)));
            var report = new GetStockReport();
            // The trailing apostrophe in the end date is doubled inside the literal. This edition
            // uses the round(...) amount expression checked below.
            DataTable dt = report.GetSaleTotalReport("TYHY", stock, "", "2024-01-01", "2024-01-31'");
            Assert.Contains("round(sum(TTotalMRB) - sum(TTotalMRB) / (1+0.0517/1),2)", stock.Last.Sql);
            Assert.Contains("Convert(varchar(10),a.CreateTime,120)>='2024-01-01'  And Convert(varchar(10),a.CreateTime,120)<='2024-01-31'''", stock.Last.Sql);
            Assert.Equal(9m, dt.Rows[0]["Amount"]);

            // This edition uses a multiplied amount expression and reads from TProOutOfLib.
            report.GetSaleTotalReport("HRTJ", stock, "", "2024-01-01", "2024-01-31");
            Assert.Contains("sum(TTotalMRB) * 0.09", stock.Last.Sql);
            Assert.Contains("FROM TProOutOfLib as ta", stock.Last.Sql);
        }

        [Fact]
        public void J205_StockAndLabelList_ScopesTheUserAndExpandsTypeIds()
        {
            var stock = new SqlServerStandIn();
            var report = new GetStockReport();
            // Each id in "3, 4" is trimmed and expanded into STypeID=n OR STypeParent=n. The login
            // u'1 is quoted in the inkeeping filter.
            report.GetList("633-1-1", stock, "0", "K1", "", "3, 4", 1, "u'1", "1", "1");
            Assert.Contains("tbPTypeInkeeping WHERE UserID='u''1'", stock.Last.Sql);
            Assert.Contains("AND ( pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=3 OR STypeParent=3)", stock.Last.Sql);
            Assert.Contains("STypeID=4 OR STypeParent=4", stock.Last.Sql);

            // A type entry that is not a number throws FormatException before any statement is
            // issued.
            Assert.Throws<FormatException>(() => report.GetList("633-1-1", stock, "0", "K1", "", "3;x", 1, "u", "1", "1"));
            Assert.Single(stock.Statements);
        }

        [Fact]
        public void J206_BatchStockSummary_AddsWarehouseSubtotalsOnlyForABrandList()
        {
            var stock = new SqlServerStandIn();
            var report = new GetStockReport();
            // Non-numeric entries in "5,x" are dropped, leaving IN (5). A brand list adds the
            // per-warehouse subtotal rows, and the staff s'1 adds a rights join.
            report.GetLinearList("SALE_130.10.01", stock, null, "", "5,x", "", 1, "s'1", "a", "b");
            Assert.Contains("HAVING P.PTypeID IN (5)", stock.Last.Sql);
            Assert.Contains("'小计' AS 品牌", stock.Last.Sql);
            Assert.Contains("NN.StaffID_= 's''1'", stock.Last.Sql);

            // With the list "0" and the staff "0", neither the subtotal rows nor the staff rights
            // join appear.
            report.GetLinearList("SALE_130.10.01", stock, null, "", "0", "", 1, "0", "a", "b");
            Assert.DoesNotContain("小计", stock.Last.Sql);
            Assert.DoesNotContain("JGrou_StaffRight", stock.Last.Sql);
        }

        [Fact]
        public void J207_BillDetailReport_StampsTheOpeningQuantityOnEveryRow()
        {
            var stock = new SqlServerStandIn()
                .Returns("order by  BillDate_", T("BillNumber_,Num", R("B1", 3m), R("B2", 4m)))
                .Returns("group by b.BalQty", T("q", R(12.5m)));
            // The first query lists the bill rows with the "=1" and "=2" filters appended as
            // written. The second reads the quantity before the start date. Its single value 12.5
            // is written into RowNum on every row.
            DataTable dt = new GetStockReport().GetStockDetailReport("进货明细表", stock, "1", "2024-01-01", "2024-01-31", "=1", "=2", "=3", "=4", "", "u");
            Assert.Contains(" and T.GoodsID =1 and T.SupplierID =2", stock.Statements[0].Sql);
            Assert.Contains("where p.BillDate < '2024-01-01'", stock.Last.Sql);
            Assert.Equal(new[] { 12.5m, 12.5m }, dt.Rows.Cast<DataRow>().Select(r => (decimal)r["RowNum"]));
        }

        [Fact]
        public void StockDetailReport_ProcedureEditionsHandNamedValuesToHYSaleDetail()
        {
            var stock = new SqlServerStandIn().Returns("HYSaleDetail", T("GoodsID", R("G1")));
            var report = new GetStockReport();
            // The blank supplier value " " is bound as "0". This edition passes @Flag 3 and a
            // @BalDate parameter to HYSaleDetail.
            DataTable dt = report.GetStockDetailReport("采购明细表", stock, "", "2024-01-01", "2024-01-31", "G1", "", "", " ", "", "u");
            Assert.StartsWith("EXEC HYSaleDetail @Flag=@Flag, @GoodsID=@GoodsID, @SupplierID=@SupplierID", stock.Last.Sql);
            Assert.Equal("0", stock.Last.Parameters["@SupplierID"]);
            Assert.Equal(3, stock.Last.Parameters["@Flag"]);
            Assert.True(stock.Last.Parameters.ContainsKey("@BalDate"));
            Assert.Equal("G1", dt.Rows[0]["GoodsID"]);

            // Under this edition the supplier K9 is bound as given and no @BalDate parameter is
            // passed.
            report.GetStockDetailReport("往来账", stock, "", "2024-01-01", "2024-01-31", "G1", "", "", "K9", "", "u");
            Assert.Equal("K9", stock.Last.Parameters["@SupplierID"]);
            Assert.False(stock.Last.Parameters.ContainsKey("@BalDate"));
        }

        [Fact]
        public void J208_PurchaseStockSummary_FoldsCountAndQuantitiesIntoTheSummaryRow()
        {
            var stock = new SqlServerStandIn()
                .Returns("count(*) as GoodsNumber", T("GoodsNumber", R("5")))
                .Returns("POOrderEntryclose", T("c", R("7")))
                .Returns("FMapNumber", T("quantity,FSourceQty,goodsid", R("10", "4", "g1")));
            var report = new GetStockReport();
            // The warehouse list "3,K1" keeps 3 as a number and quotes K1. Three queries fill a
            // single summary row: GoodsNumber comes from the second query's "7", not the first's
            // "5", and quantity and FSourceQty become FUnsendQty and ReceiveQty.
            DataTable dt = report.GetStockARTotalReport("SW6_KJ_37256", stock, "", "3,K1", "admin", "", "", "", "");
            Assert.Contains(" and B.KTypeID in(3,'K1')", stock.Statements[0].Sql);
            DataRow row = Assert.Single(dt.Rows.Cast<DataRow>());
            Assert.Equal("7", row["GoodsNumber"]);
            Assert.Equal("10", row["FUnsendQty"]);
            Assert.Equal("4", row["ReceiveQty"]);

            // This edition returns an empty table without issuing a statement, so the count stays
            // at three.
            Assert.Empty(report.GetStockARTotalReport("SW6_YJ_33151_初版", stock, "", "", "admin", "", "", "", "").Rows);
            Assert.Equal(3, stock.Statements.Count);
        }

        [Fact]
        public void J212_StockSummary_BuildsKeeperRightsColumnsFromTheLogin()
        {
            var stock = new SqlServerStandIn().Returns("ptypeset", T("ptypeid,Quantity", R("P1", 6m)));
            // The product id is quoted with its apostrophe doubled. The login "0-07" yields the
            // rights test on columns A007 and B007.
            DataTable dt = new GetXNStockAreaReport().GetList("海狮数据", stock, "A", "", "", "P'1", "x", "y", "0-07");
            Assert.Contains(" and pd.ptypeid like 'P''1'", stock.Last.Sql);
            Assert.EndsWith(" and (gk.A007 = 1 or gk.B007 = 1)  order by BrandName ", stock.Last.Sql);
            Assert.Equal(6m, dt.Rows[0]["Quantity"]);

            // Under this edition the prefix W becomes a like test and the warehouse K1 an equality
            // test, joined by or. The login L1 is matched on gk.loginid.
            new GetXNStockAreaReport().GetList("外仓数据", stock, null, "W", "K1", "", "x", "y", "L1");
            Assert.Contains(" and ( ktypeid like 'W%' or ktypeid = 'K1' ) ", stock.Last.Sql);
            Assert.Contains("gk.loginid = 'L1'", stock.Last.Sql);
        }

        [Fact]
        public void J232_AccountSetUniqueId_ReadsRowEight()
        {
            var stock = new SqlServerStandIn().Returns("Mdvfff", T("zt_unique", R("Z-1")));
            // The unique id is read from the row with ID 8 of Mdvfff.
            Assert.Equal("Z-1", new Msevice().ZtUnique(stock));
            Assert.Equal("select zt_unique from Mdvfff where ID=8", stock.Last.Sql);
        }

        [Fact]
        public void J233_PriceTrend_QuotesProductListAndFillsOneTableFromBothQueries()
        {
            var stock = new SqlServerStandIn().Returns("LastWeek", T("LastWeek", R("up")))
                .Returns("MonetG2", T("ptype_id,hd_price", R("P1", 9m)));
            // The product list "P1|P2" is split on the bar and quoted into both statements. The
            // rows of both queries are appended into one table, so row 0 comes from the first
            // query and row 1 from the second.
            DataTable dt = new Msevice().GetPriceTrack(stock, "10AP", "P1|P2", "B'1", "S1");
            Assert.Equal(" select top 1 LastWeek from mbtyp where ptypeid in ('P1','P2') and btypeid='B''1'", stock.Statements[0].Sql);
            Assert.Contains("MonetG2.PTypeId in('P1','P2')", stock.Last.Sql);
            Assert.Contains("k.LID='S1'", stock.Last.Sql);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("up", dt.Rows[0]["LastWeek"]);
            Assert.Equal(9m, dt.Rows[1]["hd_price"]);
        }

        [Fact]
        public void J258_DailySalesSummary_QuotesTheDateRange()
        {
            var stock = new SqlServerStandIn().Returns("wxt_basbillerdetail", T("公司,销售量", R("G", 5m)));
            // The trailing apostrophe in the end date is doubled inside the literal.
            DataTable dt = new ReportDaySumMaryDal().GetToDayReport(stock, "2024-01-01", "2024-01-31'");
            Assert.Contains(" where H.SDate>='2024-01-01' and H.SDate<='2024-01-31''' GROUP by D.GYNAME", stock.Last.Sql);
            Assert.Equal(5m, dt.Rows[0]["销售量"]);
        }

        [Fact]
        public void J273_PlatformTotals_FilterClassesByListUnlessAllIsAsked()
        {
            var stock = new SqlServerStandIn().Returns("T_Bettingcenter", T("ok,money", R(3, 30m)));
            var today = new TodayData();
            // The class list "CTPL, A'B" is split, trimmed and quoted with apostrophes doubled.
            DataTable dt = today.GetList(stock, "trial", "CTPL, A'B", "2024-01-01", "2024-01-02");
            Assert.Contains("b.dtDate<='2024-01-02'and cl.classid in('CTPL','A''B');", stock.Last.Sql);
            Assert.Equal(30m, dt.Rows[0]["money"]);

            // The class value "AXXX" adds no class filter. The platform "agin" switches the profit
            // sum to ISNULL with its fallback value.
            today.GetList(stock, "trial", "AXXX", "2024-01-01", "2024-01-02");
            Assert.DoesNotContain("cl.classid in", stock.Last.Sql);
            today.GetList(stock, "agin", "AG", "2024-01-01", "2024-01-02");
            Assert.Contains("sum(ISNULL(pr.profuitMoney, 1.2))", stock.Last.Sql);
        }

        [Fact]
        public void J274_PerUserTotals_ScopeRowsToTheLoginAndBetType()
        {
            var stock = new SqlServerStandIn().Returns("T_BettingCenterHistory", T("LoginID,ok", R("L1", 2)));
            var today = new TodayData();
            // With the fourth flag "1" the login bounds dtDate on both sides, and the bet type X
            // adds a BetType condition.
            DataTable dt = today.GetListFZ(stock, "agin", "X", "2024-01-01", "2024-01-02", "0", "1", "1", "1", "1", "L'1");
            Assert.Contains(" where (dtDate>= 'L''1' and dtDate<= 'L''1' )  and (dtDate >='2024-01-01' and dtDate<='2024-01-02') and BetType='X'GROUP BY", stock.Last.Sql);
            Assert.Equal(2, dt.Rows[0]["ok"]);

            // With the fourth flag "0" only the lower bound on the login remains, and an empty bet
            // type adds no BetType condition.
            today.GetListFZ(stock, "agin", "", "2024-01-01", "2024-01-02", "0", "1", "1", "0", "1", "L1");
            Assert.Contains(" where (dtDate>= 'L1')  and (dtDate >='2024-01-01' and dtDate<='2024-01-02')GROUP BY", stock.Last.Sql);
        }
    }
}
