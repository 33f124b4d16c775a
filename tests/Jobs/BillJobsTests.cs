/*
 * Checks, through xUnit facts, how the bill, card, audit, member, posting and photo DAL classes
 * turn their arguments into SQL text, command types and parameters. Each fact builds its own
 * SqlServerStandIn and registers what it should answer: Returns for a table keyed by a fragment of
 * statement text, Affects for an affected-row count, and Fails for a failure. It then calls the
 * DAL method and reads back what was sent through Last or Statements. The expected strings pin
 * exact spacing, quote doubling and edition branches, so a change to a DAL query must change the
 * matching expectation. Several facts rely on a reply answering only one matching statement, so a
 * repeated call of the same kind gets no rows.
 */
using System;
using System.Data;
using System.Linq;
using AndroidSevice.Common;
using AndroidSevice.DAL;
using Xunit;

namespace AndroidSevice.Tests.Jobs
{
    /// <summary>
    /// The facts share no fixture, but J174 assigns the static database_msg._operatorId, and that
    /// value stays set for any fact that runs after it.
    /// </summary>
    public class BillJobsTests
    {
        /// <summary>One row over the given columns: the leading values in order, "" for the rest.</summary>
        private static DataTable Row(string columns, params object[] leading)
        {
            // Pads the values: for columns "a,b,c" and leading values ("x"), the row is ("x", "",
            // ""). A model reader therefore sees empty strings in every column the fact does not
            // care about, and J023 and J241 expect those empty cells to come back as null model
            // fields.
            object[] row = columns.Split(',').Select((c, i) => i < leading.Length ? leading[i] : "").ToArray();
            return SqlServerStandIn.Table(columns, row);
        }

        /// <summary>
        /// A single-column, single-row table, the usual reply for scalar reads such as counts,
        /// states and identity values.
        /// </summary>
        private static DataTable One(string column, object value)
        {
            return SqlServerStandIn.Table(column, new object[] { value });
        }

        [Fact]
        public void J009_AcceptanceBill_ChecksStockedQtyAndInsertsIndexThroughProcedure()
        {
            var stock = new SqlServerStandIn()
                .Returns("belrator_BillEntry", One("qty", 0))
                .Returns("AddBillBelrator_BillIndex", One("ret", "1"));
            var dal = new Belrator_BillIndex();
            // A stocked quantity of 0 is expected to make Ifyanhuobyvchcode answer true, and the
            // vchcode is put into the text with its quote doubled, so V'9 becomes 'V''9'.
            Assert.True(dal.Ifyanhuobyvchcode(stock, "V'9"));
            Assert.EndsWith("on A.timestamp=B.BillNumberID where vchcode='V''9'", stock.Last.Sql);

            // For edition BRAVEVIO, yanshousql sends the procedure call as CommandType.Text with
            // named parameters. The expectations show the source bill type sent as the number 105,
            // while the date and total pass through as the given strings.
            Assert.True(dal.yanshousql(stock, "BRAVEVIO", "V9", "2024-05-06", "N-1", "B1", "E1", "K1", "K2", "IN-7", "D1",
                "i1", "i2", "i3", "i4", "i5", "BR1", "BR2", "12", "345.5"));
            var exec = stock.Last;
            Assert.StartsWith("EXEC AddBillBelrator_BillIndex @VchCode=@VchCode, @Date_=@Date_, @Number=@Number", exec.Sql);
            Assert.Equal(CommandType.Text, exec.Type);
            Assert.Equal("IN-7", exec.Parameters["@SourceBillNum"]);
            Assert.Equal(105, exec.Parameters["@SourceBillType"]);
            Assert.Equal("345.5", exec.Parameters["@STotal"]);
            Assert.Equal("2024-05-06", exec.Parameters["@ConsignDate"]);

            // Any other edition returns false without sending anything, which is why only two
            // statements are recorded in total.
            Assert.False(dal.yanshousql(stock, "其他版", "V9", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", ""));
            Assert.Equal(2, stock.Statements.Count);
        }

        [Fact]
        public void J010_CardHead_PhotoBytesReachPhotoParameter_StateAndIdentityRead()
        {
            // Arbitrary bytes; the fact checks that they reach @Photo unchanged as a byte array.
            var photo = new byte[] { 0xFF, 0xD8, 0x00, 0x7F };
            var stock = new SqlServerStandIn()
                .Returns("SELECT state FROM", One("state", "1"))
                .Returns("@@IDENTITY", One("id", 17));
            var dal = new Belrator_BillIndex();
            // UpdateBill is expected to return 1, inline the bill number with its quote doubled,
            // and bind only the picture as a parameter.
            Assert.Equal(1, dal.UpdateBill(stock, "BN'1", photo));
            Assert.Equal("UPDATE Belrator_BillIndex_CardHead set state=1,PIC=@Photo where BillNumberID='BN''1'", stock.Last.Sql);
            Assert.Equal(photo, (byte[])stock.Last.Parameters["@Photo"]);

            Assert.Equal("1", dal.gETsTATE(stock, "BN1"));
            // BtypecardAdd inlines every field as a quoted literal and reads the new key from
            // SELECT @@IDENTITY; the reply's 17 comes back as an int.
            int id = dal.BtypecardAdd(stock, new Model.Belrator_BillIndex { BillNumberID = "BN1", BTypeID_ = "B7", ETypeID_ = "E2", BillDate = "2024-01-02", LoginId = "u", LoginName = "Li", Comment = "x" });
            Assert.Equal(17, id);
            Assert.Equal("insert into Belrator_BillIndex_CardHead(BillNumberID,BTypeID,ETypeID_,BillDate,LoginId,LoginName,Comment) values ('BN1','B7','E2','2024-01-02','u','Li','x');SELECT @@IDENTITY", stock.Last.Sql);
            Assert.True(dal.BtypecardDelete(stock, "B7"));
            Assert.Equal("B7", stock.Last.Parameters["@BTypeID"]);
        }

        [Fact]
        public void J011_BillIndexAdd_InsertsOnlySetFieldsAndReturnsIdentity_DtypeLookup()
        {
            var stock = new SqlServerStandIn()
                .Returns("@@IDENTITY", One("id", "42"))
                .Returns("Base_Employee", One("Parentid", "D-3"));
            var dal = new Belrator_BillIndex();
            // PayMoney holds only a space and is expected to be left out of the column list, as
            // are the unset fields, so only BillNumberID, LoginId and VipCardID are inserted. The
            // identity arrives as the string "42" and is converted to the int 42.
            int id = dal.Add(stock, new Model.Belrator_BillIndex { BillNumberID = "B'1", LoginId = "u1", PayMoney = " ", VipCardID = "V5" });
            Assert.Equal(42, id);
            Assert.Equal("insert into Belrator_BillIndex(BillNumberID,LoginId,VipCardID)values ('B''1','u1','V5');SELECT @@IDENTITY", stock.Last.Sql);
            // The insert is expected to be sent against SqlServerStandIn.Erp, not another database
            // handle.
            Assert.Equal(SqlServerStandIn.Erp, stock.Last.Database);

            Assert.Equal("D-3", dal.GetDtypeId(stock, "E9"));
            Assert.Equal("select Parentid from Base_Employee where typeid='E9'", stock.Last.Sql);
            // No reply is registered for this read, so GetModel is expected to give null rather
            // than an empty model.
            Assert.Null(dal.GetModel(stock, 3));
        }

        [Fact]
        public void J021_CardBillState_ReadsStateAndCountsRecords()
        {
            var stock = new SqlServerStandIn()
                .Returns("select State from Belrator_CusCard", One("State", "2"))
                .Returns("select count(1)", One("n", 1));
            var dal = new Belrator_CusCard();
            // The expected text keeps the double space before where and the trailing space, so a
            // spacing change in the DAL breaks this check.
            Assert.Equal("2", dal.gETsTATE(stock, "C'7"));
            Assert.Equal("select State from Belrator_CusCard  where BillNumberID='C''7' ", stock.Last.Sql);
            Assert.True(dal.Exists(stock, "C7"));
            Assert.Equal("select count(1) from Belrator_CusCard where BillNumberID='C7' ", stock.Last.Sql);
            // The "select count(1)" reply was used by the first Exists call, so this one finds no
            // count and answers false. Likewise, the State reply is gone when C9 is read, which
            // gives "".
            Assert.False(dal.Exists(stock, "C8"));
            Assert.Equal("", dal.gETsTATE(stock, "C9"));
        }

        [Fact]
        public void J022_CardBillUpdateAndDeleteList_BindMoneyStateAndNumbers()
        {
            // Deletes are set to affect zero rows, and DeleteList is expected to report that as
            // false.
            var stock = new SqlServerStandIn().Affects("delete from Belrator_CusCard", 0);
            var dal = new Belrator_CusCard();
            var card = new Model.Belrator_CusCard { Num = "12", LoginId = "u'1", PreferenceMoney = "5.5", State = "1" };
            // Fields left null on the model are written as the literal null, and strings such as
            // LoginId are inlined with their quotes doubled. PreferenceMoney, State and the Num
            // key go as parameters.
            Assert.True(dal.Update(stock, card));
            var update = stock.Last;
            Assert.StartsWith("update Belrator_CusCard set LoginId='u''1',LoginName= null ,", update.Sql);
            Assert.EndsWith("PreferenceMoney=@PreferenceMoney,PayATypeID_= null ,PayATypeName= null ,PayMoney= null ,PriceTrack= null ,Comment= null ,State=@State where Num=@Num", update.Sql);
            Assert.Equal("5.5", update.Parameters["@PreferenceMoney"]);
            Assert.Equal("1", update.Parameters["@State"]);
            Assert.Equal("12", update.Parameters["@Num"]);

            // The list "3, 4" is split into one parameter per number, @Num0 and @Num1, and each
            // holds an int, so "4" arrives as 4.
            Assert.False(dal.DeleteList(stock, "3, 4"));
            Assert.Equal("delete from Belrator_CusCard  where Num in (@Num0,@Num1)  ", stock.Last.Sql);
            Assert.Equal(4, stock.Last.Parameters["@Num1"]);
        }

        [Fact]
        public void J023_BillHeader_AddReturnsIdentity_GetModelParsesLoginDate()
        {
            const string columns = "Num,BillNumberID,LoginId,LoginName,UserTypeID,UserFullName,LoginDate,BillDate,BillType,BillTypeID,BTypeID_,KTypeID_,KTypeID2_,ETypeID_,DTypeID_,PreferenceMoney,PayATypeID_,PayATypeName,PayMoney,PriceTrack,Comment,State";
            var stock = new SqlServerStandIn()
                .Returns("@@IDENTITY", One("id", 8))
                .Returns("from belrator_cusstock", Row(columns, "8", "BN8", "u1", "", "", "", "2024-03-05 08:30:00"));
            var dal = new belrator_cusstock();
            // Only the set fields go into the insert: BillNumberID, State and OrderCode, with O'1
            // written as 'O''1'. The new key comes from select @@IDENTITY.
            Assert.Equal(8, dal.Add(stock, new Model.Belrator_BillIndex { BillNumberID = "BN8", State = "1", OrderCode = "O'1" }));
            Assert.Equal("insert into belrator_cusstock(BillNumberID,State,OrderCode) values ('BN8','1','O''1');select @@IDENTITY", stock.Last.Sql);

            // GetModel reads the padded row: the LoginDate text "2024-03-05 08:30:00" is parsed to
            // a DateTime, and the empty Comment cell becomes null.
            Model.belrator_cusstock head = dal.GetModel(stock, 8);
            Assert.EndsWith("from belrator_cusstock  where Num=8 ", stock.Last.Sql);
            Assert.Equal("BN8", head.BillNumberID);
            Assert.Equal(new DateTime(2024, 3, 5, 8, 30, 0), head.LoginDate);
            Assert.Null(head.Comment);
        }

        [Fact]
        public void J024_BillUsage_EditionPicksStatement_PositiveFirstCellMeansExists()
        {
            var stock = new SqlServerStandIn()
                .Returns("ShopperSignature5 from fwork", One("s", "已审"))
                .Returns("from belrator_cusstock", One("State", 2))
                .Returns("select State from fwork", One("State", "1"));
            var dal = new belrator_cusstock();
            // gETsTATE on belrator_cusstock reads the newest ShopperSignature5 from fwork, with
            // the bill number placed in the text unquoted.
            Assert.Equal("已审", dal.gETsTATE(stock, "77"));
            Assert.Equal("select TOP 1 ShopperSignature5 from fwork where BillNumberID =  77 order by createtime desc", stock.Last.Sql);

            // Edition 100000408 sums over rows whose first four BillNumberID characters match,
            // counting State 3 as 0 and every other state as 1. The reply's 2 is positive, so the
            // answer is true.
            Assert.True(dal.ifztExists(stock, "100000408", "1118", "V'01"));
            Assert.Equal("select  SUM(case when State = 3 then 0 else 1 end) as State from belrator_cusstock where Left(BillNumberID,4)  = 'V''01' ", stock.Last.Sql);
            // Edition 100000503 checks fwork by a three-character prefix instead; the reply's "1"
            // answers true.
            Assert.True(dal.ifusedExists(stock, "100000503", "1001", "V01"));
            Assert.Equal(" select State from fwork where Left(BillNumberID,3)  = 'V01'  ", stock.Last.Sql);

            // Any other edition answers false and is expected to send an empty statement rather
            // than skip the call.
            Assert.False(dal.ifusedExists(stock, "其他版", "1001", "V01"));
            Assert.Equal("", stock.Last.Sql);
        }

        [Fact]
        public void J025_BillLines_FoldsCountAndIdentity_NullModelWithoutRow()
        {
            // The count call is expected to receive 7 and the insert 31, so these null-keyed
            // replies are taken in call order.
            var stock = new SqlServerStandIn()
                .Returns(null, One("n", 7))
                .Returns(null, One("id", 31));
            var dal = new belrator_cusstock_list();
            Assert.Equal(7, dal.GetRecordCount(stock, "BillNumberID='B1'"));
            Assert.EndsWith("BillNumberID='B1'", stock.Last.Sql);
            Assert.Equal(31, dal.Add(stock, new Model.Belrator_BillIndex_List { BillNumberID = "B-0042" }));
            Assert.Contains("B-0042", stock.Last.Sql);

            // With both replies used up, an empty condition gives a count of 0 and GetModel gives
            // null.
            Assert.Equal(0, dal.GetRecordCount(stock, ""));
            Assert.Null(dal.GetModel(stock, 5));
            // A delete that affects no rows is reported as false.
            Assert.False(dal.Delete(new SqlServerStandIn().Affects(null, 0), "B-0042"));
        }

        [Fact]
        public void J051_MaterialWeighing_BindsSinceValueAndReturnsStats()
        {
            var stock = new SqlServerStandIn().Returns("Belrator_stock_shelf_log", SqlServerStandIn.Table("材料ID,总数", new object[] { "S1", 4 }));
            var dal = new Belrator_Httpbillindex();
            // The since-value "1200" is bound as @xiwamaxtime and compared with b.wid; it is not
            // inlined into the text.
            DataSet stats = dal.GetRalmevelCYList(stock, "1200");
            Assert.Contains("b.wid>@xiwamaxtime", stock.Last.Sql);
            Assert.Equal("1200", stock.Last.Parameters["@xiwamaxtime"]);
            Assert.Equal(4, stats.Tables[0].Rows[0]["总数"]);

            // A null since-value is sent as DBNull.Value, so the parameter still exists.
            dal.GetRalmevelCYList(stock, null);
            Assert.Equal(DBNull.Value, stock.Last.Parameters["@xiwamaxtime"]);
            dal.GetCYList(stock);
            Assert.Contains("from Belrator_UserIndextime where rtrim(indextype)>0 group by indextype,typename", stock.Last.Sql);
        }

        [Fact]
        public void J052_ListFeeds_AppendCallerConditionToColumn()
        {
            var stock = new SqlServerStandIn().Returns("Belrator_HttpBillRalmevel_list", One("id", "L1"));
            var dal = new Belrator_HttpBillindex_list();
            // Unlike the weighing list, the caller's condition is appended straight after the
            // column name xiwamaxtime, so the caller supplies both the operator and the quoted
            // value.
            DataSet feed = dal.GetRalmevelCYList(stock, ">'2024-01-01'");
            Assert.Equal("select * from Belrator_HttpBillRalmevel_list where xiwamaxtime>'2024-01-01'", stock.Last.Sql);
            Assert.Equal("L1", feed.Tables[0].Rows[0][0]);
            dal.GetCYList(stock);
            Assert.Equal("select * from Belrator_HttpBillindex_list", stock.Last.Sql);
        }

        [Fact]
        public void J116_DeliveryNotes_ListedEditionsSelectNotes_OthersSendOnlyTheFilter()
        {
            var stock = new SqlServerStandIn().Returns("Belrator_VipCardInfo", SqlServerStandIn.Table("送货单号,送货单号1", new object[] { "D1", "D2" }));
            var dal = new Belrator_VipCardInfo();
            // For this edition, the caller's filter, which starts with " and", is appended after
            // the fixed Wine_Id is not null test.
            DataSet notes = dal.GetCYList(stock, "基于PicTure(物品)打印(通用)", " and Vip_De_arrivalcode='D1'");
            Assert.Equal("select distinct Vip_De_arrivalcode as '送货单号',Vip_De_arrivalcode1 as '送货单号1' from Belrator_VipCardInfo where Wine_Id is not null and Vip_De_arrivalcode='D1'", stock.Last.Sql);
            Assert.Equal("D2", notes.Tables[0].Rows[0]["送货单号1"]);

            // The type list for the PicTureToDianME edition selects the Wine_Id columns from the
            // same table under the same fixed test.
            dal.GetTypeCYList(stock, "基于PicTureToDianME(美尔物品)打印(通用)", "");
            Assert.Contains("Wine_Id  as '商品编码',Wine_Id1  as '商品编码1' from Belrator_VipCardInfo where Wine_Id is not null", stock.Last.Sql);
            // An edition not in the list sends only the filter text itself, here " and 1=0".
            dal.GetCYList(stock, "未列出版本", " and 1=0");
            Assert.Equal(" and 1=0", stock.Last.Sql);
        }

        [Fact]
        public void J125_DiningTables_PrefixPicksState_ModulesListed()
        {
            var stock = new SqlServerStandIn().Returns("DiningTable", SqlServerStandIn.Table("tablenumber,BootTime", new object[] { "T3", "18:00" }));
            var dal = new Belrator_WorkBenchBill();
            // The state comes from the text's prefix: 已开台 selects State=0 and 未开台 selects State=1.
            // Text with neither prefix, such as 通用版 中文, sends an empty statement.
            DataTable open = dal.GetList(stock, "已开台通用版 中文");
            Assert.Equal("select tablenumber,BootTime from DiningTable where State=0", stock.Last.Sql);
            Assert.Equal("T3", open.Rows[0]["tablenumber"]);
            dal.GetList(stock, "未开台通用版 中文");
            Assert.Equal("select tablenumber,BootTime from DiningTable where State=1", stock.Last.Sql);
            dal.GetList(stock, "通用版 中文");
            Assert.Equal("", stock.Last.Sql);
            // GetSetList lists only the modules whose state is 1.
            dal.GetSetList(stock);
            Assert.Equal("SELECT ModuleId,ModuleName FROM MtTableModule where state=1", stock.Last.Sql);
        }

        [Fact]
        public void J128_PostingInstructions_ChildFoundAndLaterBillWithoutChildMeansLast()
        {
            // The replies trace two paths. The first is N1's header row, P-1 with billcode BC-5,
            // and its matching detail line. The second is the current billcode BC-5 and two later
            // bills, N6 and N7, of which only N6 has a detail line.
            var stock = new SqlServerStandIn()
                .Returns("Select * from [dbo].[whsprtbs] where billnumberid='N1'", SqlServerStandIn.Table("id,billcode", new object[] { "P-1", "BC-5" }))
                .Returns("Select BillCode from [dbo].[whsprtls] where BillNumberID='P-1'", One("BillCode", "BC-5"))
                .Returns("Select billcode from [dbo].[whsprtbs]", One("billcode", "BC-5"))
                .Returns("[billcode] >'BC-5'", SqlServerStandIn.Table("billnumberid,billcode", new object[] { "N6", "BC-6" }, new object[] { "N7", "BC-7" }))
                .Returns("BillNumberID='N6' and BillCode='BC-6'", One("BillCode", "BC-6"));
            var dal = new BillPosting();
            // SmallSrmDatabase follows N1 to its detail line and answers true. Another edition
            // answers false without sending anything, which leaves two statements.
            Assert.True(dal.IfEXistsBillcode(stock, Orgvariable.SmallSrmDatabase, "N1", "01"));
            Assert.False(dal.IfEXistsBillcode(stock, "其他版", "N1", "01"));
            Assert.Equal(2, stock.Statements.Count);

            // SytalinSrmDatabase reads the current billcode, lists the later bills whose worktype
            // is not 出库, and probes each for a detail line. The fourth statement is that listing;
            // the last probe is for N7, which has no detail line, and the answer is true.
            Assert.True(dal.ifDataTrue(stock, Orgvariable.SytalinSrmDatabase, "N1", "01"));
            Assert.Equal("select * from [dbo].[whsprtbs] where [billcode] >'BC-5' and [worktype] <> '出库' ", stock.Statements[3].Sql);
            Assert.Equal("Select BillCode from [dbo].[whsprtls] where BillNumberID='N7' and BillCode='BC-7'", stock.Last.Sql);

            // GetBillcode finds no row for N9 and gives "", and another edition also gives "".
            Assert.Equal("", dal.GetBillcode(stock, Orgvariable.SmallSrmDatabase, "N9"));
            Assert.Equal("", dal.GetBillcode(stock, "其他版", "N9"));
        }

        [Fact]
        public void J129_BillTypes_FilterFromBillTypeOrKind()
        {
            var stock = new SqlServerStandIn().Returns("Base_BillType", SqlServerStandIn.Table("BillTypeID,FullName", new object[] { "11", "销售单" }));
            var dal = new BillTypeDal();
            // With the fourth argument empty and the fifth "1", the filter becomes BillType='3'. A
            // fourth argument of "5'" is used as the bill type with its quote doubled, and a sixth
            // argument of 零售 filters by typename instead.
            DataSet types = dal.GetList(stock, "u1", "ed", "", "1", "");
            Assert.Equal("SELECT BillTypeID,LoginID,FullName,BillName,BillType,typename FROM Base_BillType where 1=1 AND BillType='3'  order by DisplayOrder", stock.Last.Sql);
            Assert.Equal("销售单", types.Tables[0].Rows[0]["FullName"]);
            dal.GetList(stock, "u1", "ed", "5'", "1", "");
            Assert.Contains("where 1=1  AND BillType='5'''  order by", stock.Last.Sql);
            dal.GetList(stock, "u1", "ed", "", "", "零售");
            Assert.Contains("where 1=1 AND typename='零售' order by", stock.Last.Sql);
        }

        [Fact]
        public void J171_AuditByRoute_ProcedureForListRoutes_ExecForSaveRoutes_NonZeroMsgEmptiesResult()
        {
            var stock = new SqlServerStandIn()
                .Returns("usp_GetIsAudit", SqlServerStandIn.Table("MSG,BillNumberId", new object[] { "0", "B1" }))
                .Returns("usp_IsAudit", One("MSG", "1"));
            var dal = new GetAndits();
            // A list route calls usp_GetIsAudit as a stored procedure with the operator and bill
            // type as parameters, and the row with MSG "0" is passed back.
            DataTable allowed = dal.IsAndits(stock, "S1", "/A2/singleaudit_a2/list", "op1", "B1", "T");
            Assert.Equal("usp_GetIsAudit", stock.Last.Sql);
            Assert.Equal(CommandType.StoredProcedure, stock.Last.Type);
            Assert.Equal("op1", stock.Last.Parameters["@OperatorId"]);
            Assert.Equal("T", stock.Last.Parameters["@BillType"]);
            Assert.Equal("B1", allowed.Rows[0]["BillNumberId"]);

            // A save route builds exec text with the operator's quote doubled and DocNaming mapped
            // to 订货方式. The reply's MSG "1" is nonzero, so an empty table comes back.
            DataTable refused = dal.IsAndits(stock, "S1", "/A5/saveaudit_a5/save", "op'1", "B1", "DocNaming");
            Assert.Equal("exec usp_IsAudit 'B1','op''1','订货方式'", stock.Last.Sql);
            Assert.Equal(0, refused.Rows.Count);
        }

        [Fact]
        public void J172_PendingApprovals_MapsUnitNameAndSendsStoreOnlyForUnitEditions()
        {
            var stock = new SqlServerStandIn().Returns("GetSteelNoApproved", One("BillCode", "P-1"));
            var dal = new GetApproved();
            // The kind 单位 maps to @BillTypeID 900009322, and the project number and the store go
            // as parameters of GetSteelNoApproved.
            DataTable pending = dal.IsApproved(stock, "S9", "单位", "op", "2024-01-01", "2024-01-31", "P-1", "lorberio", "c", "1");
            var proc = stock.Last;
            Assert.Equal("GetSteelNoApproved", proc.Sql);
            Assert.Equal(CommandType.StoredProcedure, proc.Type);
            Assert.Equal("900009322", proc.Parameters["@BillTypeID"]);
            Assert.Equal("P-1", proc.Parameters["@ProjectNo"]);
            Assert.Equal("S9", proc.Parameters["@STypeID"]);
            Assert.Equal("P-1", pending.Rows[0][0]);

            // For kind 16 the store parameter is not sent at all. An unknown kind returns an empty
            // table without sending a statement, which leaves two recorded.
            dal.IsApproved(stock, "S9", "16", "op", "", "", "", "X", "", "");
            Assert.False(stock.Last.Parameters.ContainsKey("@STypeID"));
            Assert.Empty(dal.IsApproved(stock, "S9", "其他", "op", "", "", "", "X", "", "").Rows);
            Assert.Equal(2, stock.Statements.Count);
        }

        [Fact]
        public void J174_Audit_RunsAuditProcedureThenWarehouseStepAndLog()
        {
            // IsAudit is expected to pass this static as the log's @operatorId.
            database_msg._operatorId = "900";
            var stock = new SqlServerStandIn().Returns("from CM_BillAuditingLog", One("n", 1));
            // The expected order is: the CM_Auditing procedure, a count of log rows for the
            // operator, bill type and bill, then the statement 102 with @DataFlag D when that
            // count is nonzero, then XR_CMBillAuditingLog. That makes four statements in all.
            Assert.True(new GetAudit().IsAudit(stock, "S1", "采购入库单", "7", "55", "104"));
            var s = stock.Statements;
            Assert.Equal("CM_Auditing", s[0].Sql);
            Assert.Equal(CommandType.StoredProcedure, s[0].Type);
            Assert.Equal("104", s[0].Parameters["@BillType"]);
            Assert.Equal("select count(*) from CM_BillAuditingLog where OperatorId=@OperatorId and BillType=@BillType and BillNumberid=@BillNumberId", s[1].Sql);
            Assert.Equal(new object[] { "7", "104", "55" }, new[] { s[1].Parameters["@OperatorId"], s[1].Parameters["@BillType"], s[1].Parameters["@BillNumberId"] });
            Assert.Equal("102", s[2].Sql);
            Assert.Equal("D", s[2].Parameters["@DataFlag"].ToString());
            Assert.Equal("XR_CMBillAuditingLog", s[3].Sql);
            Assert.Equal("900", s[3].Parameters["@operatorId"]);
            Assert.Equal("7", s[3].Parameters["@AuditingUser"]);
            Assert.Equal(4, s.Count);

            // With a log count of 0, the 102 statement is skipped.
            var unlogged = new SqlServerStandIn().Returns("from CM_BillAuditingLog", One("n", 0));
            new GetAudit().IsAudit(unlogged, "S1", "采购入库单", "7", "55", "104");
            Assert.DoesNotContain(unlogged.Statements, x => x.Sql == "102");
        }

        [Fact]
        public void GetAudit_RequestBills_SwapIssueAndReceiptTypesAfterAuditing()
        {
            var stock = new SqlServerStandIn();
            // Request bills use CM_Auditing2 and run it twice with the bill types swapped: for 003
            // first 803 and then 801, for 005 first 801 and then 803.
            new GetAudit().IsAudit(stock, "S1", "要货申请单", "7", "55", "003");
            Assert.Equal("CM_Auditing2", stock.Statements[0].Sql);
            Assert.Equal("803", stock.Statements[0].Parameters["@BillType"]);
            Assert.Equal("801", stock.Statements[1].Parameters["@BillType"]);

            stock = new SqlServerStandIn();
            new GetAudit().IsAudit(stock, "S1", "要货申请单", "7", "55", "005");
            Assert.Equal("801", stock.Statements[0].Parameters["@BillType"]);
            Assert.Equal("803", stock.Statements[1].Parameters["@BillType"]);
        }

        [Fact]
        public void J189_UnapprovedDocs_6767FixesFiltersAndMarksPickAndInspection()
        {
            // Two documents come back. Each gets a quantity sum, audited (AUDITSTATUS 20) and
            // unaudited (00) counts, and a SO_Step2 lookup by FormalCode. Because each reply
            // serves one statement, the second document, F-10, finds no step row.
            var stock = new SqlServerStandIn()
                .Returns("Proc_WMS_IsNoAudSO_6767_Toatal", SqlServerStandIn.Table("GID_,FormalCode", new object[] { "G'1", "F-9" }, new object[] { "G2", "F-10" }))
                .Returns("select sum(", One("Qty", 3))
                .Returns("AUDITSTATUS='20'", One("CCqty", 2))
                .Returns("AUDITSTATUS='00'", One("CCqty", 1))
                .Returns("SO_Step2", SqlServerStandIn.Table("GID,Operator", new object[] { "S2-1", "li" }));
            // Edition 6868 is expected to run the 6767 procedure with fixed filters: @AudState 已审,
            // @BillCode "" and @STypeID "*", whatever bill code and store are passed.
            DataTable docs = new GetNoApproved().IsNoApproved(stock, "S1", "6868", "op", "2024-01-01", "2024-01-31", "BC", "PS", "c", "5");
            var proc = stock.Statements[0];
            Assert.Equal(CommandType.StoredProcedure, proc.Type);
            Assert.Equal("已审", proc.Parameters["@AudState"]);
            Assert.Equal("", proc.Parameters["@BillCode"]);
            Assert.Equal("*", proc.Parameters["@STypeID"]);
            // The document's GID is inlined into the sum query with its quote doubled.
            Assert.EndsWith("and S02.GID='G''1'", stock.Statements[1].Sql);
            // With a sum of 3, two audited and one unaudited, IfPickAndCheckt is expected to be
            // the string "2". IFInspect takes the GID of the first step row, or DBNull when there
            // is none.
            Assert.Equal("2", docs.Rows[0]["IfPickAndCheckt"]);
            Assert.Equal("S2-1", docs.Rows[0]["IFInspect"]);
            Assert.Equal("select GID,Operator,* from  SO_Step2 where FormalCode='F-9'", stock.Statements[4].Sql);
            Assert.Equal(DBNull.Value, docs.Rows[1]["IFInspect"]);
        }

        [Fact]
        public void J192_Review_ProcedureThenReviewerChainWithRemappedType()
        {
            var stock = new SqlServerStandIn().Returns("cPOID=@OperatorId", One("iGuidName", 1));
            // 门店销售单 with status 同意 runs the review procedure, a text statement flagged IN, the
            // reviewer-chain step 配送开单申请 and the record update. The type 销售出库 is expected to
            // arrive as II in both later steps, while P reaches @BillIndexType and @nState.
            Assert.True(new GetReview().IsReview(stock, "S1", "门店销售单", "op", "N-5", "P", "同意", "销售出库", ""));
            var s = stock.Statements;
            Assert.Equal("ExamineSCustomers_Storedprocedure", s[0].Sql);
            Assert.Equal("P", s[0].Parameters["@BillIndexType"]);
            Assert.Equal("N-5", s[0].Parameters["@nBillCode"]);
            Assert.Equal(CommandType.Text, s[1].Type);
            Assert.Equal("IN", s[1].Parameters["@AuditorsMarkPC"]);
            Assert.Equal("配送开单申请", s[2].Sql);
            Assert.Equal("II", s[2].Parameters["@nMIDCode"]);
            Assert.Equal("UpdAuditingRecords_Storedprocedure", s[3].Sql);
            Assert.Equal("II", s[3].Parameters["@caccId"]);
            Assert.Equal("P", s[3].Parameters["@nState"]);

            // Any other status answers what the procedure answered.
            Assert.False(new GetReview().IsReview(new SqlServerStandIn().Fails("ExamineSCustomers_Storedprocedure"), "S1", "门店销售单", "op", "N-5", "N", "驳回", "销售出库", ""));
        }

        [Fact]
        public void J209_MemberLookup_FiltersByEdition()
        {
            var stock = new SqlServerStandIn().Returns("FROM dbo.Vip", SqlServerStandIn.Table("VipCardCode,VipCardName", new object[] { "V01", "王小明" }));
            var dal = new GetVipCard();
            // EX-POS2 adds one clause per filled argument: the card code as a LIKE pattern with
            // its quote doubled, the register dates as a BETWEEN, and CardZT. Empty arguments add
            // nothing, and the list is ordered by CardZT, VipCardCode.
            DataTable members = dal.GetList(stock, "EX-POS2", "V'0", "", "", "2024-01-01", "2024-02-01", "", "", "1");
            Assert.EndsWith(" WHERE MemberCardID <> 0  and VipCardCode LIKE '%V''0%'   and RegisterDate BETWEEN '2024-01-01' AND '2024-02-01'   and CardZT='1'   Order by CardZT,VipCardCode", stock.Last.Sql);
            Assert.Equal("王小明", members.Rows[0]["VipCardName"]);

            // The EX-POSV11 birthday search compares the month-day text through cyw_funDayMontDate
            // and limits the result to the store.
            dal.GetVipCardBirthday(stock, "EX-POSV11", "S3", "03-01", "");
            Assert.EndsWith("where 1=1  and cyw_funDayMontDate(convert(varchar(20),BirthDay,20),'03-01')=1  and a.STypeID='S3'  order by CardZT,VipCardCode", stock.Last.Sql);
        }

        [Fact]
        public void J210_Recharge_SendsNamedValuesToProcedureForV115Only()
        {
            var stock = new SqlServerStandIn().Returns("ProcAddVipCharge", One("r", "ok"));
            var dal = new GetVipCard();
            // Only EX-POSV11.5 sends ProcAddVipCharge, as EXEC text with named parameters, and a
            // reply row makes the result SUCCEED.
            Assert.Equal("SUCCEED", dal.VipCardRecharge(stock, "EX-POSV11.5", "C-88", "E1", "S1", "A1", "100", "2", "备注", "L1", "BB01"));
            var exec = stock.Last;
            Assert.StartsWith("EXEC ProcAddVipCharge @InputDates=@InputDates, @VipCardCode=@VipCardCode, @STypeID=@STypeID", exec.Sql);
            Assert.Equal("C-88", exec.Parameters["@VipCardCode"]);
            Assert.Equal("E1", exec.Parameters["@LoginId"]);
            Assert.Equal("S1", exec.Parameters["@STypeID_"]);
            Assert.Equal("100", exec.Parameters["@CashMoney"]);
            Assert.Equal("BB01", exec.Parameters["@BillingCode"]);

            // EX-POSV10 returns "" without sending anything, so a single statement is recorded.
            Assert.Equal("", dal.VipCardRecharge(stock, "EX-POSV10", "C-88", "E1", "S1", "A1", "100", "2", "", "L1", "BB02"));
            Assert.Single(stock.Statements);
        }

        [Fact]
        public void J211_RechargeAndConsumption_FilterByCardDatesAndKind()
        {
            var stock = new SqlServerStandIn().Returns("FROM VipCharge", SqlServerStandIn.Table("rq,djbh,czze", new object[] { "2024-01-05", "BB1", 150m }));
            var dal = new GetVipCard();
            // Recharge dates form a half-open range: AddDate from the start, inclusive, to the
            // end, exclusive.
            DataTable charges = dal.GetVipCardRecharge(stock, "EX-POSV11.3", "V1", "L1", "2024-01-01", "2024-02-01");
            Assert.Contains("where 1 = 1  and VipCardCode = 'V1'  and AddDate >= '2024-01-01' and AddDate <'2024-02-01' ", stock.Last.Sql);
            Assert.Equal(150m, charges.Rows[0]["czze"]);

            // The kind 会员消费 limits consumption to BillingCode LIKE 'BB%', and the empty card and
            // dates add no clause.
            dal.GetVipCardConsumption(stock, "EX-POSV11", "", "L1", "", "", "会员消费", "", "");
            Assert.EndsWith("where 1 = 1  and BillingCode LIKE 'BB%'  ", stock.Last.Sql);
        }

        [Fact]
        public void J227_CardIssue_SendsPinyinCodeAndReturnsProcedureCode()
        {
            var stock = new SqlServerStandIn().Returns("P_GET_NWTable_ERP", One("Dcode", " D0001 "));
            var dal = new InsertVipCard();
            var card = new InsertVipCard.InsertVip { LoginID = "L1", CardNO = "C-88", Person = "王小明", SexType = "男", CardTypeID = "3", BeginDate = "2024-01-01", EndDate = "2025-01-01" };
            // The name 王小明 is sent as its initials WXM, 男 as sex 1, and the card type "3" as the
            // number 3. The Dcode reply " D0001 " comes back trimmed.
            Assert.Equal("D0001", dal.GetList(stock, "发卡", card));
            var exec = stock.Last;
            Assert.StartsWith("EXEC P_GET_NWTable_ERP @USER_ID=@USER_ID, @ACTION_NAME=@ACTION_NAME", exec.Sql);
            Assert.Equal("WXM", exec.Parameters["@V_MNEMONICS"]);
            Assert.Equal(1, exec.Parameters["@V_SEX"]);
            Assert.Equal(3, exec.Parameters["@V_MEMBERCARD_TYPE"]);
            Assert.Equal("C-88", exec.Parameters["@V_MEMBERCARD_NO"]);

            // Without a reply, the lookup of the card by number and name pattern finds nothing,
            // and the result is ERROR.
            stock = new SqlServerStandIn();
            Assert.Equal("ERROR", dal.GetList(stock, "发卡", card));
            Assert.Equal("Select Dcode,* from JC_InitData4CardDetail where Carddetail_INFO4USE  like 'C-88_王小明'", stock.Last.Sql);
            // With the card type 普通卡, the expected answer changes to FAIL.
            card.CardTypeID = "普通卡";
            Assert.Equal("FAIL", dal.GetList(stock, "发卡", card));
        }

        [Fact]
        public void InsertVipCard_ParkingCardFoundByCardAndName_WritesPhotoBytesIntoBugPic()
        {
            var photo = new byte[] { 1, 2, 3, 250 };
            var stock = new SqlServerStandIn().Returns("JC_InitData4CardDetail where", One("Dcode", "77"));
            var card = new InsertVipCard.InsertVip { LoginID = "L1", CardNO = "C-9", Person = "李雷", SexType = "女", CardTypeID = "2", Graph = Convert.ToBase64String(photo) };
            // 车位卡新增 looks the card up by number and name and gets Dcode 77. It then writes the
            // Base64 Graph, decoded to its bytes, into @BugPic, with the Dcode inlined unquoted;
            // the name 李雷 is sent as LL in @V_REGION_ID.
            Assert.Equal("77", new InsertVipCard().GetList(stock, "车位卡新增", card));
            Assert.Equal("LL", stock.Statements[0].Parameters["@V_REGION_ID"]);
            Assert.Equal(" UPDATE dbo.JC_InitData4CardDetail SET JC_InitData4CardDetail.Appendix = @BugPic WHERE  Dcode = 77 ", stock.Last.Sql);
            Assert.Equal(photo, (byte[])stock.Last.Parameters["@BugPic"]);
        }

        [Fact]
        public void J241_Plans_NextNumberInsertAndModel()
        {
            const string columns = "Nub,EmployeeID,EmployeeName,DepartmentID,DepartmentName,Theme,Time,Content,CustomerID,CustomerName,obligate,obligate1,obligate2,obligate3,obligate4,obligate5";
            var stock = new SqlServerStandIn()
                .Returns("max(Nub)", One("n", 8))
                .Returns("from Plan", Row(columns, "8", "E1", "", "", "", "拜访客户"));
            var dal = new Plan();
            // GetMaxId reads max(Nub)+1, so the reply's 8 is the next number.
            Assert.Equal(8, dal.GetMaxId(stock));
            Assert.Equal("select max(Nub)+1 from Plan", stock.Last.Sql);
            // Add inserts only the set fields, with quotes doubled, and with no Affects entry it
            // is expected to answer 1.
            Assert.Equal(1, dal.Add(stock, new Model.Plan { EmployeeID = "E1", Theme = "拜访'客户", Time = "2024-05-06" }));
            Assert.Equal("insert into Plan(EmployeeID,Theme,Time) values ('E1','拜访''客户','2024-05-06')", stock.Last.Sql);

            // The padded row gives Nub 8 as an int, and the empty Content cell becomes null.
            Model.Plan plan = dal.GetModel(stock, 8);
            Assert.Equal(8, plan.Nub);
            Assert.Equal("拜访客户", plan.Theme);
            Assert.Null(plan.Content);
        }

        [Fact]
        public void J267_SubmittedBillChecks_AndVchcodeLookup()
        {
            var stock = new SqlServerStandIn()
                .Returns("dis_submitbill", One("n", "2"))
                .Returns("fz_submitbill", One("id", "X"))
                .Returns("WITH(INDEX", One("vchcode", "V-31"));
            var dal = new SubmitBill();
            // GetDaata answers true when dis_submitbill has a row for the stock id; the later call
            // for K2 finds the reply used up and answers false.
            Assert.True(dal.GetDaata(stock, "K'1"));
            Assert.Equal("select * from dis_submitbill where fstockid='K''1'", stock.Last.Sql);
            Assert.True(dal.fzGetDaata(stock, "K1"));
            Assert.False(dal.GetDaata(stock, "K2"));
            // The vchcode lookup carries an index hint, and a bill with no row gives "".
            Assert.Equal("V-31", dal.GerVchcodeById(stock, "B9"));
            Assert.EndsWith("WITH(INDEX(IX_dis_billnpriceandnature1)) where billnumberid='B9'", stock.Last.Sql);
            Assert.Equal("", dal.GerVchcodeById(stock, "B10"));
        }

        [Fact]
        public void J268_Posting_LooksUpBillThenPosts_FzPostingParameterSets()
        {
            var stock = new SqlServerStandIn()
                .Returns("dis_billnpriceandnature", One("billnumberid", "BN-4"))
                .Returns("rptBillPosting", One("info", "posted"));
            var dal = new SubmitBill();
            // HHPosting looks the bill number up from the vchcode and then runs rptBillPosting as
            // EXEC text with that number bound. Posting reads t_billnpriceandnature instead, finds
            // no bill and returns an empty table.
            DataTable posted = dal.HHPosting(stock, "V-4", "HH");
            Assert.Equal("EXEC ERP.SUBMITBILL.rptBillPosting @BillNumberID=@BillNumberID", stock.Last.Sql);
            Assert.Equal("BN-4", stock.Last.Parameters["@BillNumberID"]);
            Assert.Equal("posted", posted.Rows[0]["info"]);
            Assert.Empty(dal.Posting(stock, "V-5").Rows);
            Assert.Equal("select billnumberid from t_billnpriceandnature where vchcode='V-5'", stock.Last.Sql);

            // Edition 分支以销定仓版 sends only @BILLNUMBERID to pro_PHFZToPhone. 分支版 sends seven
            // parameters in the listed order, with the bill number last.
            Assert.True(dal.FZPosting(stock, "S1", "OV", "Y1", "E1", "分支以销定仓版", "BN-7"));
            Assert.Equal("ERP.SUBMITBILL.pro_PHFZToPhone", stock.Last.Sql);
            Assert.Equal(new[] { "@BILLNUMBERID" }, stock.Last.Parameters.Keys);
            Assert.True(dal.FZPosting(stock, "S1", "OV", "Y1", "E1", "分支版", "BN-7"));
            Assert.Equal(new[] { "@stypeid", "@oldvchcode", "@billstatus", "@yanshouid", "@tag", "@etypeid", "@BILLNUMBERID" }, stock.Last.Parameters.Keys);
            Assert.Equal("BN-7", stock.Last.Parameters["@BILLNUMBERID"]);
        }

        [Fact]
        public void J269_BillStatus_BillTypePicksProcedure_FailureIsFalse()
        {
            var stock = new SqlServerStandIn().Fails("pro_PHJHUPStatus");
            var dal = new SubmitBill();
            // The bill type picks the procedure by its exact text, case included. SalesOrder goes
            // to pro_PHXSDDUPStatus, SaleBack to pro_PHXSToPhone, and salesorder to
            // pro_PHDHUPStatus. PurchaseReceive reaches pro_PHJHUPStatus, which is set to fail, so
            // the answer is false.
            Assert.True(dal.IsSubmitBill(stock, "B1", "SalesOrder"));
            Assert.Equal("ERP.SUBMITBILL.pro_PHXSDDUPStatus", stock.Last.Sql);
            Assert.Equal(CommandType.StoredProcedure, stock.Last.Type);
            Assert.Equal("B1", stock.Last.Parameters["@BillNumberID"]);
            Assert.True(dal.IsSubmitBill(stock, "B1", "SaleBack"));
            Assert.Equal("ERP.SUBMITBILL.pro_PHXSToPhone", stock.Last.Sql);
            Assert.True(dal.IsSubmitBill(stock, "B1", "salesorder"));
            Assert.Equal("ERP.SUBMITBILL.pro_PHDHUPStatus", stock.Last.Sql);
            Assert.False(dal.IsSubmitBill(stock, "B1", "PurchaseReceive"));
            // YANHUOIsSubmitBill with an empty type also goes to pro_PHDHUPStatus.
            Assert.True(dal.YANHUOIsSubmitBill(stock, "B2", ""));
            Assert.Equal("ERP.SUBMITBILL.pro_PHDHUPStatus", stock.Last.Sql);
        }

        [Fact]
        public void J270_AuditBill_SuccessRunsStatusUpdate_OtherInfoFails()
        {
            var stock = new SqlServerStandIn()
                .Returns("pro_PHInnLoadNumber", One("BillNumberID", "BN-8"))
                .Returns("pro_PHInnAuditingBill", One("info", "success"));
            var dal = new SubmitBill();
            // For Incident, the bill number is loaded by a text statement from
            // pro_PHInnLoadNumber, and the audit procedure receives it together with
            // @showReasonMx. The info "success" triggers a third call, pro_PHBillNUpStatus.
            Assert.True(dal.IsAuditingBill(stock, "E1", "Incident", "1"));
            var s = stock.Statements;
            Assert.Equal(CommandType.Text, s[0].Type);
            Assert.Equal("ERP.SUBMITBILL.pro_PHInnAuditingBill", s[1].Sql);
            Assert.Equal("BN-8", s[1].Parameters["@BillNumberID"]);
            Assert.Equal("1", s[1].Parameters["@showReasonMx"]);
            Assert.Equal("ERP.SUBMITBILL.pro_PHBillNUpStatus", s[2].Sql);
            Assert.Equal("Incident", s[2].Parameters["@BillIndexType"]);

            stock = new SqlServerStandIn()
                .Returns("pro_PHInnLoadAuditTime", One("BillNumberID", "BN-9"))
                .Returns("pro_PHInnAuditingBill", One("info", "库存不足"));
            // For Sale, the number comes from pro_PHInnLoadAuditTime. Any other info, here 库存不足,
            // ends with false after two statements.
            Assert.False(dal.IsAuditingBill(stock, "E1", "Sale", "0"));
            Assert.Equal(2, stock.Statements.Count);
        }

        [Fact]
        public void J278_PhotoRecords_ExistsAddsParametersAndReturnsIdentity()
        {
            var stock = new SqlServerStandIn()
                .Returns("SDM_UploadImage", One("n", 1))
                .Returns("@@IDENTITY", One("id", 15m));
            var dal = new UploadImage();
            Assert.True(dal.Exists(stock, "B1"));
            Assert.Equal("B1", stock.Last.Parameters["@BillNumberID"]);
            // Add binds every column, sends the unset Deleted as DBNull, and turns the decimal
            // identity 15m into 15.
            Assert.Equal(15, dal.Add(stock, new Model.UploadImage { BillID = "B1", GPS = "23.1,113.2" }));
            Assert.Equal("insert into SDM_UploadImage(BillID,GPS,Deleted) values (@BillID,@GPS,@Deleted);select @@IDENTITY", stock.Last.Sql);
            Assert.Equal("23.1,113.2", stock.Last.Parameters["@GPS"]);
            Assert.Equal(DBNull.Value, stock.Last.Parameters["@Deleted"]);
            // A delete that affects no rows answers false.
            Assert.False(dal.Delete(new SqlServerStandIn().Affects("delete from SDM_UploadImage", 0), "B1"));
        }

        [Fact]
        public void J279_PhotoList_FiltersAsParameters_SortOnlyForSecondGroup()
        {
            var stock = new SqlServerStandIn().Returns("SDM_UploadImage", One("BillID", "B1"));
            var dal = new UploadImage();
            // With both dates given, the range is BETWEEN @bdate and @edate, and the image type
            // and bill type also go as parameters. Of the three calls, only this combination of
            // arguments gets the ORDER BY.
            DataTable photos = dal.GetList(stock, "DMN_BadPhoto", "2024-01-01", "2024-01-31", "3", "", "BT1", "0");
            Assert.Equal("select * from SDM_UploadImage where 1=1  and tp1=@imagetype and BillDate between @bdate and @edate and billtypeid =@btypeid order by BillDate desc,createtime desc ", stock.Last.Sql);
            Assert.Equal("3", stock.Last.Parameters["@imagetype"]);
            Assert.Equal("2024-01-31", stock.Last.Parameters["@edate"]);
            Assert.Equal("B1", photos.Rows[0][0]);

            // DMN_ArrivePlace with only a user filters by etypeid through @userid.
            dal.GetList(stock, "DMN_ArrivePlace", "", "", "", "E5", "", "0");
            Assert.Equal("select * from SDM_UploadImage where 1=1  and etypeid=@userid ", stock.Last.Sql);
            Assert.Equal("E5", stock.Last.Parameters["@userid"]);
            // A start date alone gives BillDate>=@bdate, and with a last argument of 9 no ordering
            // is added.
            dal.GetList(stock, "DMN_BadPhoto", "2024-01-01", "", "", "", "", "9");
            Assert.EndsWith("where 1=1  and BillDate>=@bdate ", stock.Last.Sql);
        }

        [Fact]
        public void J280_PhotoDetailRows_AddQuotesValuesAndReturnsScopeIdentity()
        {
            var stock = new SqlServerStandIn()
                .Returns("SCOPE_IDENTITY", One("id", 21m))
                .Returns("count(1)", One("n", 0));
            var dal = new UploadImage_list();
            // UploadImage_list inlines the values with quotes doubled and reads SCOPE_IDENTITY,
            // converting 21m to 21.
            Assert.Equal(21, dal.Add(stock, new Model.UploadImage_list { BillID = "5", Comment = "门头'照" }));
            Assert.Equal("insert into UploadImage_list(BillID,Comment) values ('5','门头''照') select SCOPE_IDENTITY()", stock.Last.Sql);
            // Exists is false for a count of 0. Delete binds the bill number and, with no Affects
            // entry, answers true.
            Assert.False(dal.Exists(stock, "5"));
            Assert.Equal("select count(1) from UploadImage_list where BillNumberID='5' ", stock.Last.Sql);
            Assert.True(dal.Delete(stock, "5"));
            Assert.Equal("5", stock.Last.Parameters["@BillNumberID"]);
        }
    }
}
