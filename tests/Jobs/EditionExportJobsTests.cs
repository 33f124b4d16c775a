/*
 * Checks the per-edition export jobs by handing each one a SqlServerStandIn and asserting on the
 * statements it records. Each edition is tested in three parts: its two prepare steps (price
 * types, then basic info), its SQLite copy run through Export, and a stop at a refused or failing
 * statement through StopsAt or ExportStopsAt. Both prepare steps usually share one
 * SqlServerStandIn, so the statement indices run on across them and totals such as "19 + 21" are
 * the first step's count plus the second's. Returns, Affects and Fails are chained before a run to
 * shape the answers for statements holding a given fragment.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using AndroidSevice.DAL.分销;
using AndroidSevice.DAL.千方;
using AndroidSevice.DAL.服装;
using AndroidSevice.DAL.汽配;
using AndroidSevice.DAL.财贸;
using AndroidSevice.DAL.辉煌;
using AndroidSevice.DAL.食品;
using Maticsoft.DBUtility;
using Xunit;

namespace AndroidSevice.Tests.Jobs
{
    /// <summary>
    /// Edition jobs reached from the package build (UpdateRalmevelDatabase): each edition prepares its
    /// server tables, then copies source queries through SQLiteFill into the package file. SQLiteFill's
    /// table keys and insert statements are hidden, so the source queries are answered with empty tables:
    /// these tests check which queries an export sends, in which order, and that a failed one stops it.
    /// </summary>
    public class EditionExportJobsTests
    {
        /// <summary>The flags the package build passes: slots 1 to 10 set, slot 0 clear.</summary>
        private static bool[] AllSets()
        {
            // Range(0, 11) gives 0 to 10, and i > 0 clears only index 0, so the array has 11
            // slots. That is the same length as the new bool[11] used where every flag is clear.
            // Each call builds a fresh array, so a test that clears slot 5 or slot 1 on its copy
            // leaves the other tests unchanged.
            return Enumerable.Range(0, 11).Select(i => i > 0).ToArray();
        }

        /// <summary>
        /// Builds a one-row, one-column table for the tests that chain Returns("sys.objects",
        /// Type(...)). An existence check on the server then reads back "U" (a user table) or "P"
        /// (a stored procedure), the SQL Server sys.objects type codes. Without it, the basic-info
        /// steps that look a name up return false, as several tests check with a bare
        /// SqlServerStandIn.
        /// </summary>
        private static DataTable Type(string type)
        {
            return SqlServerStandIn.Table("type", new object[] { type });
        }

        /// <summary>Runs an export into a new SQLite file under the temp folder, named as the build names it.</summary>
        private static bool Export(Func<string, bool> export)
        {
            // The "N" format gives 32 hex digits with no hyphens, so every call gets its own file
            // name and no two exports share a package. The finally block deletes the file even
            // when the export throws. File.Delete does not throw when the file was never created.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sqlite");
            // The export gets only a connection string in the "Data Source=path" form, not the
            // path itself, so the job opens the SQLite file itself.
            try { return export("Data Source=" + file); }
            finally { File.Delete(file); }
        }

        /// <summary>A prepare step refused at the statement holding <paramref name="piece"/> returns false and sends nothing after it.</summary>
        private static void StopsAt(Func<DbHelperSQL, bool> prepare, string piece, int sent)
        {
            // Affects(piece, -1) makes the statement holding the fragment report -1 rows. sent
            // counts every recorded statement, including the refused one, so it is that
            // statement's 1-based position in the step. For example, CMBV111's price-type step is
            // refused at its first statement, so sent is 1.
            var stock = new SqlServerStandIn().Affects(piece, -1);
            Assert.False(prepare(stock));
            Assert.Equal(sent, stock.Statements.Count);
            // The count alone could match a stop at some other statement. Requiring Last to hold
            // the fragment pins the stop to the refused statement itself.
            Assert.Contains(piece, stock.Last.Sql);
        }

        /// <summary>An export whose source query holding <paramref name="piece"/> fails returns false and reads nothing after it.</summary>
        private static void ExportStopsAt(Func<DbHelperSQL, string, bool> export, string piece, int sent)
        {
            // Fails(piece) makes the source query holding the fragment fail. The failed query is
            // still recorded, so sent is its position in the read order. For CMBV111, "from
            // bd_position" is the third read, so the export records 3 and reads nothing after it.
            var stock = new SqlServerStandIn().Fails(piece);
            Assert.False(Export(c => export(stock, c)));
            Assert.Equal(sent, stock.Statements.Count);
            Assert.Contains(piece, stock.Last.Sql);
        }

        [Fact]
        public void J130_CMBV111_CreatesPriceTypesThenResetsGoodsColumns()
        {
            // One SqlServerStandIn records both steps. The price-type step sends statements 0 and
            // 1 (the create batch and VACUUM), and basic info sends 2 to 4, which gives the total
            // of 5 checked below.
            var stock = new SqlServerStandIn();
            Assert.True(CMBV111.Belrator_PriceType_CMBV111(stock));
            Assert.True(CMBV111.Belrator_BasicInfoData_CMBV111(stock));
            Assert.Equal(5, stock.Statements.Count);
            Assert.StartsWith("create table bas_pricetype(ipricetypeid int,", stock.Statements[0].Sql);
            // The create table and the isyn reset travel in one batch, so the new table is created
            // and reset together or not at all.
            Assert.EndsWith("isyn BIT DEFAULT 0 NOT NULL )update bas_pricetype set isyn= 0 ", stock.Statements[0].Sql);
            Assert.Equal("VACUUM", stock.Statements[1].Sql);
            // Index 3 is the basic-info step's second statement. The refusal check below stops at
            // this same update with 2 sent, which agrees with the price-type step sending only two
            // statements first.
            Assert.Equal("update bas_invbasdata set cpkgunitname='箱', cpkgunitcode='00.1',cpkgrate=fxscoefficient ", stock.Statements[3].Sql);
            Assert.EndsWith("nplanedprice= '0' ,ilist= 0", stock.Last.Sql);

            StopsAt(CMBV111.Belrator_PriceType_CMBV111, "create table bas_pricetype", 1);
            StopsAt(CMBV111.Belrator_BasicInfoData_CMBV111, "update bas_invbasdata set cpkgunitname", 2);
        }

        [Fact]
        public void J131_CMBV111_CopiesComcodeFirstAndStopsAtFailedFill()
        {
            var stock = new SqlServerStandIn();
            // With every flag from slot 1 on set, the export reads 11 source queries in a fixed
            // order. The first reads V_Comcode with a computed c_status column, which takes one
            // value when cinvcode equals cbaseunit and the other otherwise.
            Assert.True(Export(c => CMBV111.SQLServerReadToSQLite_CMBV111(stock, AllSets(), c, "财贸大众门店专业版")));
            Assert.Equal("select case when cinvcode=cbaseunit then '基本条码' else '整箱条码' end as c_status,*  from V_Comcode", stock.Statements[0].Sql);
            Assert.Equal(11, stock.Statements.Count);
            Assert.Equal("select * from inv_supplier", stock.Last.Sql);

            // Barcode extras and suppliers (slots 6 and 8) are read only inside slot 5.
            var noGoods = new SqlServerStandIn();
            bool[] sets = AllSets();
            sets[5] = false;
            // The export still returns true with slot 5 cleared. Its last read becomes
            // bas_exinvbasdata instead of inv_supplier, so the slot-5 branch is skipped while the
            // rest of the reads still run.
            Assert.True(Export(c => CMBV111.SQLServerReadToSQLite_CMBV111(noGoods, sets, c, "x")));
            Assert.Equal("select * from bas_exinvbasdata", noGoods.Last.Sql);

            ExportStopsAt((s, c) => CMBV111.SQLServerReadToSQLite_CMBV111(s, AllSets(), c, "x"), "from bd_position", 3);
        }

        [Fact]
        public void J132_CMBV111PLUSPLUS_CreatesTablesThenViews()
        {
            var stock = new SqlServerStandIn();
            Assert.True(CMBV111PLUSPLUS.Belrator_PriceType_CMBV111(stock));
            Assert.True(CMBV111PLUSPLUS.Belrator_BasicInfoData_CMBV111(stock));
            // The 17 statements split as 2 from the price-type step (Belrator_PriceType, then
            // Belrator_PriceType_S) and 15 from basic info. So index 2, the units table, is basic
            // info's first statement, and index 9 is its eighth.
            Assert.Equal(17, stock.Statements.Count);
            Assert.StartsWith("CREATE TABLE Belrator_PriceType(\r\nid int IDENTITY(1,1) NOT NULL primary key,", stock.Statements[0].Sql);
            Assert.StartsWith("  CREATE TABLE Belrator_PriceType_S(", stock.Statements[1].Sql);
            Assert.StartsWith("create table Belrator_UnitsDic(", stock.Statements[2].Sql);
            Assert.StartsWith("create view v_0_m_t_w_H_Belrator_Handbillssumwbc", stock.Statements[9].Sql);
            Assert.StartsWith("Create view vw_Belrator_Solds", stock.Last.Sql);

            StopsAt(CMBV111PLUSPLUS.Belrator_PriceType_CMBV111, "CREATE TABLE Belrator_PriceType_S(", 2);
            // The details view is basic info's tenth statement. The refusal stops the step before
            // the remaining five views, which end with vw_Belrator_Solds in a full run.
            StopsAt(CMBV111PLUSPLUS.Belrator_BasicInfoData_CMBV111, "create view vw_Belrator_Handbillssumwbc_Details", 10);
        }

        [Fact]
        public void J133_CMBV111PLUSPLUS_CopiesImportFirstAndStopsAtFailedFill()
        {
            var stock = new SqlServerStandIn();
            Assert.True(Export(c => CMBV111PLUSPLUS.SQLServerReadToSQLite_CMBV111(stock, AllSets(), c, "财贸大众专业版")));
            // The import table is read first. The fourth read names its price columns Price to
            // Price4 explicitly instead of using *, and the failure check below stops at that same
            // query with 4 recorded.
            Assert.Equal("Select * From [dbo].[Belrator_Handbillssum_Import]", stock.Statements[0].Sql);
            Assert.Equal("Select uuid,xbdname,Thesamecommentsname1,Thesamecommentsname2,Price,Price1,Price2,Price3,Price4 From Belrator_HandbillssumPauPY ", stock.Statements[3].Sql);
            Assert.Equal(13, stock.Statements.Count);
            Assert.Equal("Select * From Belrator_PriceType_S", stock.Last.Sql);

            ExportStopsAt((s, c) => CMBV111PLUSPLUS.SQLServerReadToSQLite_CMBV111(s, AllSets(), c, "x"), "From Belrator_HandbillssumPauPY", 4);
        }

        [Fact]
        public void J134_CMBV13_AltersPriceTypesAndRunsBasicInfoStep()
        {
            // The "U" answer satisfies the basic-info step's lookup of Belrator_BasicInfoData. The
            // last recorded statement carries that name as its @name parameter, so the lookup
            // closes the step.
            var stock = new SqlServerStandIn().Returns("sys.objects", Type("U"));
            Assert.True(CMBV13.Belrator_PriceType_CMBV13(stock));
            Assert.True(CMBV13.Belrator_BasicInfoData_CMBV13(stock));
            Assert.StartsWith(" ALTER TABLE [dbo].[Belrator_PriceType]  ADD [ex_Sex] nvarchar(50) NULL ALTER TABLE", stock.Statements[0].Sql);
            Assert.Equal("update Belrator_PriceType set ex_nouse6=1 where ex_nouse6 is null or ex_nouse6=0", stock.Statements[1].Sql);
            // The IDENTITY seed is today's yyyyMMdd string with "0001" appended, a twelve-digit
            // number, so numbers issued on a later day start above those of an earlier one. The
            // test rebuilds the same string from DateTime.Now.
            Assert.Contains("[NO] [bigint] IDENTITY(" + DateTime.Now.ToString("yyyyMMdd") + "0001,1),", stock.Statements[3].Sql);
            Assert.Contains("ALTER TABLE [dbo].[Belrator_BasicInfoData] SET (LOCK_ESCALATION = TABLE)", stock.Statements[3].Sql);
            // The helper-table create is guarded by OBJECT_ID(...) IS NULL, so running the step
            // again does not fail on an existing table.
            Assert.StartsWith("if (OBJECT_ID(N'[dbo].[Belrator_TableValueHelper]',N'U') IS NULL)create table", stock.Statements[4].Sql);
            Assert.Equal("Belrator_BasicInfoData", stock.Last.Parameters["@name"]);

            // The last price-type batch is not checked; a missing Belrator_BasicInfoData fails the step.
            Assert.True(CMBV13.Belrator_PriceType_CMBV13(new SqlServerStandIn().Affects("set Sort=0", -1)));
            // A bare SqlServerStandIn answers nothing to the existence check, and that alone makes
            // the basic-info step return false.
            Assert.False(CMBV13.Belrator_BasicInfoData_CMBV13(new SqlServerStandIn()));
            // The ex_nouse6 update is the price-type step's second statement. It fills rows where
            // the column is null or 0 with 1, and refusing it ends the step with false.
            StopsAt(CMBV13.Belrator_PriceType_CMBV13, "set ex_nouse6=1", 2);
        }

        [Fact]
        public void J135_CMBV13_ReadsHelperTwiceThenSetsAndStopsAtFailedFill()
        {
            var stock = new SqlServerStandIn();
            // With all flags set, the export records 12 reads. The helper query and the
            // colour-type query each appear twice in a row before the remaining reads.
            Assert.True(Export(c => CMBV13.SQLServerReadToSQLite_CMBV13(stock, AllSets(), c, "财贸大众基础版")));
            Assert.Equal(new[] { "select TableName,mypk from Belrator_TableValueHelper", "select TableName,mypk from Belrator_TableValueHelper",
                "select SCO_ID,SCO_CODE,SCO_NAME from SP_T_Colortype", "select SCO_ID,SCO_CODE,SCO_NAME from SP_T_Colortype" },
                stock.Statements.Take(4).Select(s => s.Sql));
            Assert.Equal(12, stock.Statements.Count);
            Assert.Equal("select * from SP_T_PayType", stock.Last.Sql);

            // The style-type read is the fifth recorded, directly after the four doubled reads, so
            // a failure there leaves the last seven reads unsent.
            ExportStopsAt((s, c) => CMBV13.SQLServerReadToSQLite_CMBV13(s, AllSets(), c, "x"), "from SP_T_Styletype", 5);
        }

        [Fact]
        public void J136_CMBV145_RetiresPriceTypesByEditionAndResetsSystemRows()
        {
            // Two "U" answers are queued because the basic-info step makes two lookups, for
            // SP_T_System and then SP_T_PayType. Skip(4) yielding exactly those two names means
            // the two steps record six statements in all.
            var stock = new SqlServerStandIn().Returns("sys.objects", Type("U")).Returns("sys.objects", Type("U"));
            Assert.True(CMBV145.Belrator_PriceType_CMBV145("财贸大众量贩版", stock));
            Assert.True(CMBV145.Belrator_BasicInfoData_CMBV145(stock));
            // For this edition, price type 1 and every type-3 row except one named row are set to
            // PRI_STATUS=2. No INSERT into PT_T_PriceType is sent.
            Assert.StartsWith("update PT_T_PriceType set PRI_STATUS=2 where PRI_TYPE=1 or (PRI_TYPE=3 and PRI_TYPE_NAME<>'菲利标准1'", stock.Statements[0].Sql);
            Assert.DoesNotContain("INSERT INTO PT_T_PriceType", stock.AllSql);
            // The system date is reset to today's date at midnight, built from yyyy-MM-dd plus "
            // 00:00:00".
            Assert.Contains("update SP_T_System set SYS_SYSTEMDATE='" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00';", stock.Statements[3].Sql);
            Assert.Equal(new object[] { "SP_T_System", "SP_T_PayType" }, stock.Statements.Skip(4).Select(s => s.Parameters["@name"]));

            // The sw editions retire types 3 to 5 by flag and add price type 0.
            var sw = new SqlServerStandIn();
            Assert.True(CMBV145.Belrator_PriceType_CMBV145("sw", sw));
            // For "sw", types 3 to 5 are retired only where PRI_FLAG=0, with no exception by name.
            Assert.Equal("update PT_T_PriceType set PRI_STATUS=2 where PRI_TYPE=1 or (PRI_TYPE=3 and PRI_FLAG=0) or (PRI_TYPE=4 and PRI_FLAG=0) or (PRI_TYPE=5 and PRI_FLAG=0)", sw.Statements[0].Sql);
            // The type-0 row is inserted only WHERE NOT EXISTS a PRI_TYPE=0 row, so repeating the
            // step adds no duplicate. This insert is the sw step's third statement, as the refusal
            // check below shows with 3 recorded.
            Assert.StartsWith("INSERT INTO PT_T_PriceType(PRI_TYPE,PRI_TYPE_NAME,PRI_STATUS,PRI_FLAG,PRI_REMARK) SELECT 0, '原价', 1, 0, 'Single' WHERE NOT EXISTS (SELECT 1 FROM PT_T_PriceType WHERE PRI_TYPE=0);", sw.Statements[2].Sql);
            StopsAt(s => CMBV145.Belrator_PriceType_CMBV145("sw", s), "INSERT INTO PT_T_PriceType", 3);
        }

        [Fact]
        public void J137_CMBV145_PicksCollationForPriceFillsAndStopsAtFailedFill()
        {
            // The collation query's single answer is CHINESE_PRC_BIN, upper-cased as the query
            // itself upper-cases it. The two price fills that follow both carry "collate
            // Chinese_PRC_BIN" clauses.
            var stock = new SqlServerStandIn().Returns("SERVERPROPERTY('Collation')", SqlServerStandIn.Table("c", new object[] { "CHINESE_PRC_BIN" }));
            Assert.True(Export(c => CMBV145.SQLServerReadToSQLite_CMBV145(stock, AllSets(), c, "财贸大众量贩版")));
            Assert.Equal("select upper(convert(varchar(128),SERVERPROPERTY('Collation'))) ", stock.Statements[0].Sql);
            // The two price fills send the column fragment itself as their query.
            Assert.Equal(",rtrim(isnull(convert(varchar(20),c.STA_ID collate Chinese_PRC_BIN),'')) as [STA_ID],rtrim(isnull(c.STA_TYPEFLAG collate Chinese_PRC_BIN,0)) as [STA_TYPEFLAG]", stock.Statements[1].Sql);
            Assert.Equal(stock.Statements[1].Sql, stock.Statements[2].Sql);
            // 13 reads in all: the collation query, the two price fills at indices 1 and 2, and
            // ten more, ending with the PC_CODE read built from OP.OPT_OBJID.
            Assert.Equal(13, stock.Statements.Count);
            Assert.StartsWith("select rtrim(isnull(OP.OPT_OBJID,'')) as [PC_CODE]", stock.Last.Sql);

            // The customer read is the fifth recorded, so after the collation query and the two
            // price fills, only one more read comes before it.
            ExportStopsAt((s, c) => CMBV145.SQLServerReadToSQLite_CMBV145(s, AllSets(), c, "x"), "from SP_T_Customer", 5);
        }

        [Fact]
        public void J138_CMBV88_CreatesPriceTypesAndCollectsBasicInfo()
        {
            var stock = new SqlServerStandIn();
            Assert.True(CMBV88.Belrator_PriceType_CMBV88(stock));
            Assert.True(CMBV88.Belrator_BasicInfoData_CMBV88(stock));
            // The price-type step creates pricetype and inserts ids 0, 1 and 2 one row per
            // statement. Refusing the id-1 insert therefore stops it at the third statement.
            Assert.Equal(new[] { "create table pricetype(TypeID int,TypeName nvarchar(20))", "insert into pricetype values(0,'销售价')",
                "insert into pricetype values(1,'会员价')", "insert into pricetype values(2,'批发价1')" }, stock.Statements.Take(4).Select(s => s.Sql));
            Assert.Equal(14, stock.Statements.Count);
            // The basic-info rows are copied with INSERT ... SELECT on the server, trimming each
            // source column with ltrim into basicinfodata's Code, CodeName, Type, ServiceTel and
            // membermessage columns.
            Assert.Contains("insert into basicinfodata(Code,CodeName,Type,ServiceTel,membermessage) select ltrim(ID),ltrim(Name),ltrim(TypeID),ltrim(Addr),ltrim(Tel) from norrorix_恒顺客户档案", stock.AllSql);
            Assert.EndsWith("select ltrim(Code),ltrim(CodeName),'-4',ltrim(ServiceTel),'' from CMBV88_Lossdeal", stock.Last.Sql);

            StopsAt(CMBV88.Belrator_PriceType_CMBV88, "values(1,'会员价')", 3);
            // The department copy is the basic-info step's fifth statement, counted on a fresh
            // SqlServerStandIn, so a refusal there leaves the later copies unsent, including the
            // Lossdeal rows tagged '-4'.
            StopsAt(CMBV88.Belrator_BasicInfoData_CMBV88, "from norrorix_恒顺部门档案", 5);
        }

        [Fact]
        public void J139_CMBV88_PagesLargeTablesByThousandAndStopsAtFailedPage()
        {
            // The counts choose the read mode. 2500 goods rows are read in three pages of 1000, at
            // offsets 0, 1000 and 2000. 999 client rows are read with a single select *.
            var stock = new SqlServerStandIn()
                .Returns("count(*) from GoodsInfoData", SqlServerStandIn.Table("n", new object[] { 2500 }))
                .Returns("count(*) from ClientInfoData", SqlServerStandIn.Table("n", new object[] { 999 }));
            Assert.True(Export(c => CMBV88.SQLServerReadToSQLite_CMBV88(stock, AllSets(), c, "财贸大众门店BC版")));
            // Each page takes the top 1000 rows whose Code is not among the first N codes in Code
            // order, so with N = 0, 1000 and 2000 the pages cover 2500 rows without overlap.
            Assert.Equal(new[] { "select * from PriceType", "select * from BasicInfoData", "select count(*) from GoodsInfoData",
                "select top 1000 * from GoodsInfoData where Code not in (select top 0 Code from GoodsInfoData order by Code) order by Code",
                "select top 1000 * from GoodsInfoData where Code not in (select top 1000 Code from GoodsInfoData order by Code) order by Code",
                "select top 1000 * from GoodsInfoData where Code not in (select top 2000 Code from GoodsInfoData order by Code) order by Code",
                "select count(*) from ClientInfoData", "select * from ClientInfoData" }, stock.Statements.Take(8).Select(s => s.Sql));
            Assert.Equal(15, stock.Statements.Count);
            Assert.Equal("select * from UINameInfoData", stock.Last.Sql);

            // Every count answers 2000 and the page skipping the first 1000 codes fails. The five
            // recorded statements are PriceType, BasicInfoData, the count, page one and the failed
            // page two.
            var failing = new SqlServerStandIn().Returns("count(*)", SqlServerStandIn.Table("n", new object[] { 2000 })).Fails("(select top 1000 Code");
            Assert.False(Export(c => CMBV88.SQLServerReadToSQLite_CMBV88(failing, AllSets(), c, "x")));
            Assert.Equal(5, failing.Statements.Count);
        }

        [Fact]
        public void J146_ERPA8Top82_RebuildsPriceTypesAndResetsBasicInfo()
        {
            // Any statement holding "select BasicInfoData" reads back BasicInfoData_Copy. The
            // basic-info step's last batch later names that table in its NOT IN subquery.
            var stock = new SqlServerStandIn().Returns("select BasicInfoData", SqlServerStandIn.Table("t", new object[] { "BasicInfoData_Copy" }));
            Assert.True(ERPA8Top82.Belrator_PriceType_ERPV3II82(stock));
            Assert.Equal(19, stock.Statements.Count);
            // The price-type rows are deleted first and reinserted one per statement, so index k
            // (1 to 5) inserts PropID k. That is why the refusal at "values(3," records 4
            // statements.
            Assert.Equal("delete PriceType  where 1=1", stock.Statements[0].Sql);
            Assert.Equal("insert into PriceType (PropID,PropertyCaption)values(5,N'售价5.')", stock.Statements[5].Sql);
            // The step also removes one P010 row from Properties and ends by setting PropType = 1
            // where PropID equals FormulaProp.
            Assert.Equal("delete from [Properties] where PropID = 'P010' and ParentPropID = 200 and PropID <> '10' and PropType <> 10", stock.Statements[16].Sql);
            Assert.Equal("update [Properties] set PropType = 1 where PropID = FormulaProp", stock.Last.Sql);

            Assert.True(ERPA8Top82.Belrator_BasicInfoData_ERPV3II82(stock));
            // Basic info adds 21 statements on the same SqlServerStandIn, so the running total is
            // 40.
            Assert.Equal(19 + 21, stock.Statements.Count);
            Assert.Contains(" where BasicID not in(select BasicID from BasicInfoData_Copy where ParentBasicID=4) and ParentBasicID = 4 and PropState = 1", stock.Last.Sql);

            StopsAt(ERPA8Top82.Belrator_PriceType_ERPV3II82, "values(3,", 4);
        }

        [Fact]
        public void J147_ERPA8Top82_PagesPriceListAndSkipsOnlyItWithoutPriceListFlag()
        {
            // 1500 price-list rows give two pages numbered with ROW_NUMBER over Date, Row > 0 and
            // Row > 1000. That is why index 5 is the second page. The 5 cities are read with a
            // single select *.
            var stock = new SqlServerStandIn()
                .Returns("COUNT(1) from PriceListDetail", SqlServerStandIn.Table("n", new object[] { 1500 }))
                .Returns("COUNT(1) from Cities", SqlServerStandIn.Table("n", new object[] { 5 }));
            // The export opens with a truncate of ERPA8Top82BasicInfoData and, with all flags set,
            // ends with the truncate of ERPA8Top82MarkOptions after 15 statements.
            Assert.True(Export(c => ERPA8Top82.SQLServerReadToSQLite_ERPV3II82(stock, AllSets(), c, "ERPA8标准版")));
            Assert.Equal("truncate table ERPA8Top82BasicInfoData", stock.Statements[0].Sql);
            Assert.Equal("select top 1000 * from (select ROW_NUMBER() over (order by Date) AS Row,* from PriceListDetail where 1=1) as beetle where Row>1000 order by Row", stock.Statements[5].Sql);
            Assert.Equal("select * from Cities", stock.Statements[7].Sql);
            Assert.Equal(15, stock.Statements.Count);
            Assert.Equal("truncate table ERPA8Top82MarkOptions", stock.Last.Sql);

            var noPriceList = new SqlServerStandIn().Returns("COUNT(1) from Cities", SqlServerStandIn.Table("n", new object[] { 5 }));
            // With every flag clear, no statement names PriceListDetail and the Cities read moves
            // from index 7 to 3. The export then ends at the ERPA8Top82CompanyInfo truncate
            // instead of MarkOptions.
            Assert.True(Export(c => ERPA8Top82.SQLServerReadToSQLite_ERPV3II82(noPriceList, new bool[11], c, "x")));
            Assert.DoesNotContain(noPriceList.Statements, s => s.Sql.Contains("PriceListDetail"));
            Assert.Equal("select * from Cities", noPriceList.Statements[3].Sql);
            Assert.Equal("truncate table ERPA8Top82CompanyInfo", noPriceList.Last.Sql);
            // The edition price procedure is the second statement even with every flag clear, so
            // its failure is reached on the minimal path.
            ExportStopsAt((s, c) => ERPA8Top82.SQLServerReadToSQLite_ERPV3II82(s, new bool[11], c, "x"), "ERPA8Top82EditionProcPrice", 2);
        }

        [Fact]
        public void J148_ERPA8Top90_SendsItsBatchesInOrderAndStopsAtRefusal()
        {
            // Every statement of this edition is a hidden string: only the number of batches and where they stop are checked.
            var stock = new SqlServerStandIn().Returns("sys.objects", Type("U"));
            Assert.True(ERPA8Top90.Belrator_PriceType_ERPV3II90("分销王移动进销存", stock));
            // 20 statements for the price-type step, then 2 more for basic info, which gives 22.
            // The "U" answer serves basic info's existence check.
            Assert.Equal(20, stock.Statements.Count);
            Assert.True(ERPA8Top90.Belrator_BasicInfoData_ERPV3II90(stock, "分销王移动进销存"));
            Assert.Equal(22, stock.Statements.Count);

            // Answers apply in order to any statement. The first reports 0 rows and the step goes
            // on, and the second reports -1 and the step stops. So 0 rows is accepted and only -1
            // refuses.
            var refused = new SqlServerStandIn().Affects(null, 0).Affects(null, -1);
            Assert.False(ERPA8Top90.Belrator_PriceType_ERPV3II90("x", refused));
            Assert.Equal(2, refused.Statements.Count);
            // With no "U" answer queued, the existence check finds nothing and basic info returns
            // false.
            Assert.False(ERPA8Top90.Belrator_BasicInfoData_ERPV3II90(new SqlServerStandIn(), "x"));
        }

        [Fact]
        public void J149_ERPA8Top90_CopiesFixedSetsAndStopsAtFailedFill()
        {
            var stock = new SqlServerStandIn();
            Assert.True(Export(c => ERPA8Top90.SQLServerReadToSQLite_ERPV3II90("x", stock, new bool[11], c, "分销王移动进销存")));
            // With every flag clear, the export still records 7 reads. These sets do not depend on
            // the flags passed here.
            Assert.Equal(7, stock.Statements.Count);

            // The first statement is answered with an empty DataTable and the next one fails, so
            // the export returns false with exactly those two recorded.
            var failing = new SqlServerStandIn().Returns(null, new DataTable()).Fails(null);
            Assert.False(Export(c => ERPA8Top90.SQLServerReadToSQLite_ERPV3II90("x", failing, new bool[11], c, "x")));
            Assert.Equal(2, failing.Statements.Count);
        }

        [Fact]
        public void J150_ERPV3II60_SeedsPriceLevelsAndPivotsTheLevelsRead()
        {
            // The fragment matches the statement that lists the price levels. Its keyname answer
            // "[1],[2]" is spliced unchanged into the PIVOT ... IN list of basic info's last
            // statement.
            var stock = new SqlServerStandIn().Returns("级价格策略','')", SqlServerStandIn.Table("keyname", new object[] { "[1],[2]" }));
            Assert.True(ERPV3II60.Belrator_PriceType_ERPV3II60(stock));
            Assert.Equal("delete sysetype where fendid=2 and fstatus=1", stock.Statements[0].Sql);
            // One batch registers four syskey rows, fPriceType1 to fPriceType4, each with fendid 5
            // and its level number in the name.
            Assert.Equal(" insert into syskey(fkeytable,fkeyname,fendid) values('fPriceType1','1级价格策略',5) insert into syskey(fkeytable,fkeyname,fendid) values('fPriceType2','2级价格策略',5)"
                + " insert into syskey(fkeytable,fkeyname,fendid) values('fPriceType3','3级价格策略',5) insert into syskey(fkeytable,fkeyname,fendid) values('fPriceType4','4级价格策略',5)", stock.Statements[1].Sql);
            Assert.Equal(4, stock.Statements.Count);

            Assert.True(ERPV3II60.Belrator_BasicInfoData_ERPV3II60(stock));
            Assert.Equal(4 + 10, stock.Statements.Count);
            // Index 12 less the 4 price-type statements makes this basic info's ninth statement,
            // the one binding level 4. The level-2 binding is its seventh, as the refusal at
            // FPriceType2 with 7 recorded shows.
            Assert.Contains("pricetype.fkeytable='FPriceType4'", stock.Statements[12].Sql);
            Assert.EndsWith(") as fpivottable PIVOT(min(pktable) FOR keyname IN ([1],[2])) AS pivottable) pricetable on 1=1", stock.Last.Sql);

            StopsAt(ERPV3II60.Belrator_BasicInfoData_ERPV3II60, "FPriceType2=pricetype.fitemid", 7);
        }

        [Fact]
        public void J151_ERPV3II60_CopiesStockFirstAndGoodsGroupsUnderSlot1()
        {
            var stock = new SqlServerStandIn();
            Assert.True(Export(c => ERPV3II60.SQLServerReadToSQLite_ERPV3II60(stock, AllSets(), c, "分销王标准版")));
            // The stock read comes first, then the four goods reads (plu, price ranges, barcodes,
            // types) that follow it when slot 1 is set.
            Assert.Equal(new[] { "select * from Dis_stock", "select * from dis_plu", "select * from dis_plu_iprange", "select * from dis_plu_barcode", "select * from dis_iptype" },
                stock.Statements.Take(5).Select(s => s.Sql));
            Assert.Equal(10, stock.Statements.Count);
            Assert.Equal("select * from Dis_Customer", stock.Last.Sql);

            bool[] onlyOthers = AllSets();
            onlyOthers[1] = false;
            var noGoods = new SqlServerStandIn();
            Assert.True(Export(c => ERPV3II60.SQLServerReadToSQLite_ERPV3II60(noGoods, onlyOthers, c, "x")));
            // Clearing slot 1 alone leaves a single recorded statement although slots 2 to 10 stay
            // set, so every read after the first depends on slot 1.
            Assert.Single(noGoods.Statements);
            ExportStopsAt((s, c) => ERPV3II60.SQLServerReadToSQLite_ERPV3II60(s, AllSets(), c, "x"), "from dis_plu_barcode", 4);
        }

        [Fact]
        public void J152_ERPV3II82_FillsPriceLevelTablesAndResetsAndroidTables()
        {
            // The "select 000" query reads back a query text, and basic info's last statement
            // wraps that text as a derived table: " FROM   ( select * from Inventory) A ;".
            var stock = new SqlServerStandIn().Returns("select 000", SqlServerStandIn.Table("q", new object[] { "select * from Inventory" }));
            Assert.True(ERPV3II82.Belrator_PriceType_ERPV3II82(stock));
            Assert.Equal(6, stock.Statements.Count);
            // Price levels are staged in BelraTorAndroidDat_InvPrice, cast to NUMERIC(26, 6), for
            // SpecID '@' and InvID > 0. They are then copied out per level, and the staging rows
            // are deleted by the step's last statement.
            Assert.Contains("CAST(I1Price AS NUMERIC(26, 6)) As PriceOutTaxPriceLevel1 FROM InvPrice  WHERE InvID>0  and SpecID='@' and Lv=1  ", stock.Statements[1].Sql);
            Assert.Contains(") SELECT InvID,PriceOutTaxPriceLevel3,3 FROM BelraTorAndroidDat_InvPrice ", stock.Statements[3].Sql);
            Assert.Equal(" DELETE FROM BelraTorAndroidDat_InvPrice ", stock.Last.Sql);

            Assert.True(ERPV3II82.Belrator_BasicInfoData_ERPV3II82(stock));
            Assert.Equal(6 + 21, stock.Statements.Count);
            Assert.Contains(" INSERT INTO BelraTorAndroidDat_MaxSN4(VchCode,TimeStamp)", stock.AllSql);
            Assert.Contains(" FROM   ( select * from Inventory) A ;", stock.Last.Sql);

            // The voucher insert is basic info's first statement, so a refusal there records just
            // that one and sends none of the later statements.
            StopsAt(ERPV3II82.Belrator_BasicInfoData_ERPV3II82, "INSERT INTO BelraTorAndroidDat_Voucher(", 1);
        }

        [Fact]
        public void J153_ERPV3II82_StampsVoucherThenCopiesVouchersUnderSlot1()
        {
            var stock = new SqlServerStandIn();
            Assert.True(Export(c => ERPV3II82.SQLServerReadToSQLite_ERPV3II82(stock, AllSets(), c, "分销王进销存版")));
            // The export begins by stamping voucher 17's TimeStamp with the server's getdate() in
            // style 120 before any read.
            Assert.Equal(" update Voucher set TimeStamp=convert(varchar(20),getdate(),120) where VchCode=17", stock.Statements[0].Sql);
            Assert.Equal(10, stock.Statements.Count);
            Assert.Equal("select top 500 WarehouseID as WHID,WarehouseTX as WHName from Warehouse", stock.Last.Sql);

            // Without slot 1 the vouchers are skipped and the other slots still run.
            bool[] sets = AllSets();
            sets[1] = false;
            var noVouchers = new SqlServerStandIn();
            Assert.True(Export(c => ERPV3II82.SQLServerReadToSQLite_ERPV3II82(noVouchers, sets, c, "x")));
            // Clearing slot 1 removes four voucher reads, dropping the count from 10 to 6, and the
            // SYS_USER read moves up to index 1.
            Assert.Equal(6, noVouchers.Statements.Count);
            Assert.Equal("select * from SYS_USER", noVouchers.Statements[1].Sql);
            // The read of Voucher_Code rows with VchCode<=0 is fifth, so a failure there comes
            // after the stamp, the first reads and the other voucher reads.
            ExportStopsAt((s, c) => ERPV3II82.SQLServerReadToSQLite_ERPV3II82(s, AllSets(), c, "x"), "from Voucher_Code where VchCode<=0", 5);
        }

        [Fact]
        public void J154_ERPV3II90_RebuildsPriceTypesByEditionAndRunsEditionProcedure()
        {
            // The "P" answer satisfies the check for the edition procedure, which basic info then
            // runs as a stored procedure.
            var stock = new SqlServerStandIn().Returns("sys.objects", Type("P"));
            Assert.True(ERPV3II90.Belrator_PriceType_ERPV3II90("ERPA8专业版", stock));
            // #11 lives only in one session, so it is filled, used and dropped in one batch.
            Assert.Equal(3, stock.Statements.Count);
            // Each union arm reads price column NN where f_prictypecode = NN, storing the code
            // less 1 as 类型 and NN as 排序. So code 10 gives 类型 9 and 排序 '10'.
            Assert.StartsWith("SELECT f_prictypecode-1 AS 类型,Isnull(f_presetprice01,'') AS 价格分类名称,'1' as 排序 INTO #11 FROM AA_RelatedDataPresetPrice WITH(NOLOCK) where f_prictypecode =1 union all ", stock.Statements[1].Sql);
            Assert.Contains("union all SELECT f_prictypecode-1 AS 类型,Isnull(f_presetprice10,'') AS 价格分类名称,'10' as 排序 FROM AA_RelatedDataPresetPrice WITH(NOLOCK) where f_prictypecode =10 update #11", stock.Statements[1].Sql);
            Assert.Contains("values('a','【零售价()】','0','0')insert into PriceType(f_id,f_Name,f_type,f_sort) select 排序", stock.Statements[1].Sql);
            Assert.EndsWith("DROP TABLE #11;", stock.Statements[1].Sql);

            Assert.True(ERPV3II90.Belrator_BasicInfoData_ERPV3II90(stock));
            // Basic-info rows whose FaTime does not start with today's yyyyMMdd are deleted.
            // SUBSTR(FaTime, 1, 8) takes exactly those eight characters.
            Assert.Contains("delete from BasicInfoData where SUBSTR( FaTime,1,8)<>'" + DateTime.Now.ToString("yyyyMMdd") + "';", stock.Statements[3].Sql);
            Assert.Equal("Z_ProcedureEdition", stock.Last.Sql);
            Assert.Equal(CommandType.StoredProcedure, stock.Last.Type);

            // The C editions add the cost row and clear rows without an id.
            var c = new SqlServerStandIn();
            Assert.True(ERPV3II90.Belrator_PriceType_ERPV3II90("KPlus_AsDataLand_C", c));
            Assert.Contains("values('z','【成本()】','0','0')insert into PriceType(f_id,f_Name,f_type,f_sort) select 排序", c.Statements[1].Sql);
            // The C edition's third statement deletes PriceType rows with a null f_id.
            Assert.Equal("delete FROM PriceType where f_id is null;", c.Statements[2].Sql);
        }

        [Fact]
        public void J155_ERPV3II90_OrdersWarehousesByEditionAndStopsAtFailedFill()
        {
            var stock = new SqlServerStandIn();
            Assert.True(Export(c => ERPV3II90.SQLServerReadToSQLite_ERPV3II90("ERPA8专业版", stock, AllSets(), c, "ERPA8专业版")));
            // For this edition, sale warehouses are read in descending f_WhNo_H3Stock order, and
            // the style read at index 2 excludes f_subsyscode 'L'.
            Assert.Equal("select * from AA_Sale_Warehouse with(nolock) where f_UnNo<>1 order by  f_WhNo_H3Stock  desc", stock.Statements[0].Sql);
            Assert.Equal("select * from AA_BaseGoodsHr_Style with(nolock) where f_subsyscode<>'L'", stock.Statements[2].Sql);
            Assert.Equal("select Pragma table_info(Dept_Info)", stock.Statements[9].Sql);
            Assert.Contains(",dbo.get_PrividerSort(f_inid,1,0)  as f_grade    from dept_info where len(f_based)>3", stock.Statements[10].Sql);
            Assert.Equal(14, stock.Statements.Count);

            var network = new SqlServerStandIn();
            Assert.True(Export(c => ERPV3II90.SQLServerReadToSQLite_ERPV3II90("KPlus_AsNetWork", network, new bool[11], c, "x")));
            // KPlus_AsNetWork with every flag clear reads just the sale and buy warehouses,
            // without the ordering the ERPA8 edition adds.
            Assert.Equal(new[] { "select * from AA_Sale_Warehouse with(nolock) where f_UnNo<>1", "select * from AA_Buy_Warehouse with(nolock) where f_UnNo<>1" }, network.Statements.Select(s => s.Sql));
            // With edition "x" and all flags set, the goods-set read is fifth, so its failure
            // leaves the later reads unsent.
            ExportStopsAt((s, c) => ERPV3II90.SQLServerReadToSQLite_ERPV3II90("x", s, AllSets(), c, "x"), "from AA_GoodsSet", 5);
        }

        [Fact]
        public void J156_FoodTop64_SendsItsBatchesInOrderAndStopsAtRefusal()
        {
            // Every statement of this edition is a hidden string: only the number of batches and where they stop are checked.
            var stock = new SqlServerStandIn();
            Assert.True(FoodTop64.Belrator_PriceType_FoodTopV64(stock));
            // The price-type step records 5 statements, basic info 7 more, giving 12 on the shared
            // SqlServerStandIn.
            Assert.Equal(5, stock.Statements.Count);
            Assert.True(FoodTop64.Belrator_BasicInfoData_FoodTopV64(stock));
            Assert.Equal(5 + 7, stock.Statements.Count);

            // The first statement reports 0 rows and is accepted, and the second reports -1, so
            // the step returns false after two.
            var refused = new SqlServerStandIn().Affects(null, 0).Affects(null, -1);
            Assert.False(FoodTop64.Belrator_PriceType_FoodTopV64(refused));
            Assert.Equal(2, refused.Statements.Count);
        }

        [Fact]
        public void J157_FoodTop64_CopiesFlaggedSetsAndStopsAtFailedFill()
        {
            var all = new SqlServerStandIn();
            Assert.True(Export(c => FoodTop64.SQLServerReadToSQLite_FoodTop64(all, AllSets(), c, "FoodT64")));
            // All flags give 10 reads and no flags give 1, so nine reads depend on the flags and
            // one runs every time.
            Assert.Equal(10, all.Statements.Count);
            var none = new SqlServerStandIn();
            Assert.True(Export(c => FoodTop64.SQLServerReadToSQLite_FoodTop64(none, new bool[11], c, "FoodT64")));
            Assert.Single(none.Statements);

            var failing = new SqlServerStandIn().Returns(null, new DataTable()).Fails(null);
            Assert.False(Export(c => FoodTop64.SQLServerReadToSQLite_FoodTop64(failing, AllSets(), c, "x")));
            Assert.Equal(2, failing.Statements.Count);
        }

        [Fact]
        public void J158_FoodTopV81_RebuildsPriceSourcesAndAddsTimeColumns()
        {
            var stock = new SqlServerStandIn();
            Assert.True(FoodTopV81.Belrator_PriceType_FoodTopV81(stock));
            // The delete names 19 keys: price01 to price10, saleprice1 to saleprice5, and four
            // more. Deleting them first lets the following inserts add them again without
            // duplicate rows.
            Assert.Equal("DELETE FROM PriceSource WHERE strKey IN ('price01','price02','price03','price04','price05','price06','price07','price08','price09','price10','saleprice1','saleprice2','saleprice3','saleprice4','saleprice5','FoodSalePrice','FoodSalePrice2','tax','LSTaxPrice')", stock.Statements[0].Sql);
            // Statements 1 and 2 each end with the last key of their group, price10 and
            // saleprice5, all against CommAllSale.
            Assert.EndsWith("VALUES ('price10','10','10','','CommAllSale')", stock.Statements[1].Sql);
            Assert.EndsWith("VALUES ('saleprice5','5','5','','CommAllSale')", stock.Statements[2].Sql);
            Assert.EndsWith("END\r\n", stock.Statements[5].Sql);
            Assert.Equal(8, stock.Statements.Count);

            Assert.True(FoodTopV81.Belrator_BasicInfoData_FoodTopV81(stock));
            // Index 8 is basic info's first statement, after the 8 price-type ones. It adds time3
            // with a default of today's date, so existing rows get a value without a separate
            // update.
            Assert.Contains("ADD [time3] [datetime] NULL CONSTRAINT [DF_BasicInfoData_time3] DEFAULT CONVERT([date],getdate())", stock.Statements[8].Sql);
            Assert.StartsWith("UPDATE A SET A.time1=B.UpdateData0, A.time2=B.UpdateData2, A.time3=B.UpdateData3", stock.Last.Sql);

            // The FoodTopV81 column addition is the price-type step's sixth statement, and
            // refusing it stops the step before its last two.
            StopsAt(FoodTopV81.Belrator_PriceType_FoodTopV81, "ADD FoodTopV81 NVARCHAR(200)", 6);
            // The closing UPDATE ... SET of the time columns, from B's UpdateData fields, is
            // checked as well: its failure alone makes basic info return false.
            Assert.False(FoodTopV81.Belrator_BasicInfoData_FoodTopV81(new SqlServerStandIn().Fails("UPDATE A SET")));
        }

        [Fact]
        public void J159_FoodTopV81_CopiesPriceSourcesFirstAndSettingsLast()
        {
            var stock = new SqlServerStandIn();
            Assert.True(Export(c => FoodTopV81.SQLServerReadToSQLite_FoodTopV81(stock, AllSets(), c, "FoodTopV81")));
            // PriceSource is read first, then NewType and CommAllSale, 14 reads in all with
            // FoodBasicSetting last.
            Assert.Equal(new[] { "SELECT * FROM PriceSource", "SELECT * FROM NewType", "SELECT * FROM CommAllSale" }, stock.Statements.Take(3).Select(s => s.Sql));
            Assert.Equal(14, stock.Statements.Count);
            Assert.Equal("SELECT * FROM FoodBasicSetting", stock.Last.Sql);

            // BaseSetting is the 13th read, directly before FoodBasicSetting, so its failure
            // leaves only that last read unsent.
            ExportStopsAt((s, c) => FoodTopV81.SQLServerReadToSQLite_FoodTopV81(s, AllSets(), c, "x"), "FROM BaseSetting", 13);
        }

        [Fact]
        public void J165_FZNetII66_AddsSalePriceAndStoresPriceSaleType()
        {
            var stock = new SqlServerStandIn().Returns("sys.objects", Type("U"));
            Assert.True(FZNetII66.Belrator_PriceType_FZNetII66(stock));
            Assert.Equal(4, stock.Statements.Count);
            // The col_length guard runs the whole batch only while SalePrice is absent, so the
            // shift of prices happens once.
            Assert.StartsWith("if col_length('tz_goodsunit','SalePrice') is null BEGIN ALTER TABLE TZ_GoodsUnit ADD SalePrice money; ", stock.Statements[0].Sql);
            // EXEC defers compiling the UPDATE until the columns added earlier in the batch exist.
            // The shift moves the prices down one place: Price1 = 10 and Price2 = 8 become
            // SalePrice 10, Price1 8, and Price2 to Price4 0.
            Assert.EndsWith("ALTER TABLE TZ_GoodsUnit ADD Price4 money; EXEC('UPDATE [TZ_GoodsUnit] SET SalePrice=isnull(Price1,0),Price1=isnull(Price2,0),Price2=0,Price3=0,Price4=0'); END ", stock.Statements[0].Sql);

            Assert.True(FZNetII66.Belrator_BasicInfoData_FZNetII66(stock, 2));
            // The sale-type argument 2 becomes the text '2'. It is written to Belrator_PriceType
            // only while that table is empty, so a later run keeps the stored value.
            Assert.Contains("if(select count(*) from Belrator_PriceType)=0 insert into Belrator_PriceType(PriceText) values('2') ", stock.Statements[4].Sql);
            Assert.Contains("VALUES('TZ_IsPaging',1,'" + DateTime.Now.ToString("yyyyMMdd") + "') END ", stock.Statements[4].Sql);
            // The last statement is the existence check, whose @name is a comma-separated list of
            // edition tags. The "U" answer satisfies it, and without that answer the step returns
            // false.
            Assert.Equal("HH,HH_II,TOP101,ZLG_G,ZLG_G,ZLG_HY", stock.Last.Parameters["@name"]);

            Assert.False(FZNetII66.Belrator_BasicInfoData_FZNetII66(new SqlServerStandIn(), 2));
            StopsAt(FZNetII66.Belrator_PriceType_FZNetII66, "ALTER TABLE TZ_GoodsUnitUni ALTER COLUMN", 2);
        }

        [Fact]
        public void J166_FZNetII66_StopsAtPackageUpdateAfterTradeBuilder()
        {
            // The price and freight update runs on the package file, where isnull(a,b) is not SQLite: the export ends false there.
            var stock = new SqlServerStandIn();
            // The export reads 12 source queries and then returns false at the update it runs on
            // the package file after the trade-type read.
            Assert.False(Export(c => FZNetII66.SQLServerReadToSQLite_FZNetII66(stock, AllSets(), c, "进销存商贸版")));
            Assert.StartsWith("SELECT GoodsId,ClassId,GoodsNo,GoodsName,", stock.Statements[0].Sql);
            Assert.Equal("SELECT ColorNo,ColorName FROM vw_TZ_ColorInfo", stock.Statements[5].Sql);
            Assert.Equal(12, stock.Statements.Count);
            Assert.Equal("SELECT TradeType,TradeText FROM vw_TZ_TradeBuilder ", stock.Last.Sql);

            // The goods-unit read is the third recorded, so its failure ends the export before the
            // colour read at index 5.
            ExportStopsAt((s, c) => FZNetII66.SQLServerReadToSQLite_FZNetII66(s, AllSets(), c, "x"), "FROM vw_TZ_GoodsUnitUni", 3);
        }

        [Fact]
        public void J167_FZNetII81_SeedsPriceTypesAndStampsSizeTable()
        {
            var stock = new SqlServerStandIn().Returns("sys.objects", Type("U"));
            Assert.True(FZNetII81.Belrator_PriceType_FZNetII81(stock));
            Assert.Equal(5, stock.Statements.Count);
            // Price types are seeded only when Belrator_PriceType has no rows. The seed rows come
            // from a union that includes the Chinese names in Edition_SysLanguage.
            Assert.StartsWith("if not exists (select AREA_CODE from [Belrator_PriceType])\tinsert into [Belrator_PriceType]([TypeCode], [Word])", stock.Statements[0].Sql);
            Assert.EndsWith("union all select 46 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'", stock.Statements[0].Sql);
            Assert.Equal("update Belrator_BarTypeInfo set IsTJView9=0,IsCPView10=0", stock.Last.Sql);

            Assert.True(FZNetII81.Belrator_BasicInfoData_FZNetII81(stock, 1));
            // The row for the size table in Edition_SQLServerTable_Info is deleted before it is
            // inserted again, so each run leaves one current row for that name.
            Assert.StartsWith("DELETE [Edition_SQLServerTable_Info] WHERE TABLE_NAME = '尺码信息表'INSERT INTO", stock.Statements[6].Sql);
            Assert.Equal("尺码信息表", stock.Last.Parameters["@name"]);

            // A bare SqlServerStandIn leaves the lookup for the size table unanswered, so basic
            // info returns false.
            Assert.False(FZNetII81.Belrator_BasicInfoData_FZNetII81(new SqlServerStandIn(), 1));
            // The IsCPView10 column check is the fourth of five price-type statements, coming
            // before the reset of the bar-type flags.
            StopsAt(FZNetII81.Belrator_PriceType_FZNetII81, "IsCPView10') is null", 4);
        }

        [Fact]
        public void J168_FZNetII81_CopiesEighteenTablesInOrder()
        {
            var stock = new SqlServerStandIn();
            Assert.True(Export(c => FZNetII81.SQLServerReadToSQLite_FZNetII81(stock, AllSets(), c, "进销存增强版")));
            Assert.Equal("select * from [Edition_SysLanguage]", stock.Statements[0].Sql);
            Assert.Equal(18, stock.Statements.Count);
            Assert.Equal("select * from [v_Belrator_PriceType]", stock.Last.Sql);

            // The SendReason read is eighth even with every flag clear, so at least the first
            // eight reads run whatever flags are passed.
            ExportStopsAt((s, c) => FZNetII81.SQLServerReadToSQLite_FZNetII81(s, new bool[11], c, "x"), "from [SendReason]", 8);
        }

        [Fact]
        public void J169_FZSIIV54_BuildsPriceTypeViewAndRunsBaseDataProcedure()
        {
            var stock = new SqlServerStandIn().Returns("sys.objects", Type("P"));
            Assert.True(FZSIIV54.Belrator_PriceType_FZSIIV54(stock));
            // Index 3 is an empty statement. It sits between dropping the view and creating it at
            // index 4, and another empty statement follows at index 5.
            Assert.Equal(new[] { "DROP TABLE IF EXISTS [T_PriceType];CREATE TABLE [T_PriceType] (      [IID] INTEGER,      [CCoding] CHAR(4));",
                "insert into [T_PriceType] ([IID],[CCoding]) values (1,'价格0'),(2,'价格1');", "DROP VIEW IF EXISTS [V_B_Department];", "" },
                stock.Statements.Take(4).Select(s => s.Sql));
            Assert.StartsWith("CREATE VIEW [V_B_Department] AS ", stock.Statements[4].Sql);
            Assert.Equal("", stock.Statements[5].Sql);

            Assert.True(FZSIIV54.Belrator_BasicInfoData_FZSIIV54(stock, 1));
            // The basic-info step starts at index 6, after six price-type statements. Its second
            // statement, index 7, joins class codes with || and is where the refusal below stops
            // with 2 recorded.
            Assert.Contains("CargoClass_ID ,2 , CargoClass_Code || CargoClass_OrderCode ,", stock.Statements[7].Sql);
            // Basic info closes by running the base-data procedure with
            // CommandType.StoredProcedure. The "P" answer is what lets this step return true.
            Assert.Equal("BaseData_Execute_Pos_ForSqlite_FZSIIV54", stock.Last.Sql);
            Assert.Equal(CommandType.StoredProcedure, stock.Last.Type);

            StopsAt(s => FZSIIV54.Belrator_BasicInfoData_FZSIIV54(s, 1), "CargoClass_Code || CargoClass_OrderCode", 2);
        }

        [Fact]
        public void J170_FZSIIV54_CopiesViewsThenTheEmptyQueries()
        {
            // The three trailing fills pass "" as query and target; with empty answers they pass.
            var stock = new SqlServerStandIn();
            Assert.True(Export(c => FZSIIV54.SQLServerReadToSQLite_FZSIIV54(stock, AllSets(), c, "进销存专业版")));
            Assert.StartsWith("Select E_VIK_PD_UpLoadStockDetailDate_ID,Cu_ID,", stock.Statements[0].Sql);
            // The position read is limited to the edition code returned by a top 1 query on
            // V_Base_Edition.
            Assert.Equal(" Select wa_ID,Wh_ID ,Shelf_Code,Position_Code,Position_Name From Positon_Basic where Edition_Code=(Select top 1 EditionCode from V_Base_Edition)", stock.Statements[14].Sql);
            Assert.Equal(18, stock.Statements.Count);
            Assert.Equal("", stock.Last.Sql);

            // The unit-name read is the eighth recorded, before the trailing empty reads.
            ExportStopsAt((s, c) => FZSIIV54.SQLServerReadToSQLite_FZSIIV54(s, AllSets(), c, "x"), "From VIK_WT_Ta_UnitName", 8);
        }

        [Fact]
        public void J215_HH2005J45_AddsPriceNamesAndSeedsUnitWithBranchName()
        {
            // The branch name read back contains a quote, to show how the last insert escapes it.
            var stock = new SqlServerStandIn().Returns("tablenames from DataBaseBranch", SqlServerStandIn.Table("n", new object[] { "a'b" }));
            Assert.True(HH2005J45.Belrator_PriceType_HH2005J45(stock));
            Assert.Equal(4, stock.Statements.Count);
            Assert.Contains("ADD [PriceName3] nvarchar(20) NULL", stock.Statements[1].Sql);

            Assert.True(HH2005J45.Belrator_BasicInfoData_HH2005J45(stock));
            Assert.Equal(4 + 5, stock.Statements.Count);
            // ISnull(..., '') turns a missing flag=0 branch into an empty string, so the seed
            // insert always has a value to write.
            Assert.Equal("select ISnull((select top 1 tablenames from DataBaseBranch where flag=0),'')", stock.Statements[7].Sql);
            Assert.Contains("create table [Cfg_Class4]([ID] [int] IDENTITY(1,1) NOT NULL primary key,", stock.Last.Sql);
            // The quote in a'b is doubled to 'a''b', so the name stays one SQL string literal in
            // the seed row.
            Assert.EndsWith(" values(AA,11,101,102,'2011-09-08 00:00:00','2011-09-08 00:00:00' ,'a''b')", stock.Last.Sql);

            StopsAt(HH2005J45.Belrator_PriceType_HH2005J45, "ADD [PriceName1]", 2);
        }

        [Fact]
        public void J216_HH2005J45_SendsTableNamesAsQueriesInOrder()
        {
            var stock = new SqlServerStandIn();
            Assert.True(Export(c => HH2005J45.SQLServerReadToSQLite_HH2005J45(stock, AllSets(), c, "HH2005JC2005J45")));
            // For this edition the table names themselves are the source queries, sent in this
            // fixed order of ten.
            Assert.Equal(new[] { "Base_Unit", "Base_Item_Class", "Base_Goods_Class", "Base_Company_Class", "Base_Workertype", "Base_MemberLevel",
                "Cfg_Store", "Cfg_BackReason", "Cfg_BusiType", "Cfg_PayType" }, stock.Statements.Select(s => s.Sql));

            // Base_Goods_Class is third, so a failure there leaves seven tables unread.
            ExportStopsAt((s, c) => HH2005J45.SQLServerReadToSQLite_HH2005J45(s, AllSets(), c, "x"), "Base_Goods_Class", 3);
        }

        [Fact]
        public void J217_HH2008V60_CreatesPriceAndPartnerTablesWithSeedRows()
        {
            var stock = new SqlServerStandIn();
            Assert.True(HH2008V60.Belrator_PriceType_HH2008V60(stock));
            Assert.Equal(4, stock.Statements.Count);
            // Statement 1 inserts the price types ending with 批发价3 with codes such as '03', and
            // the rule row at index 3 gives them suffix 3.
            Assert.EndsWith("VALUES('批发价3','03','批发价3')", stock.Statements[1].Sql);
            Assert.Equal("INSERT INTO [PriceTypeRule]([GlobalRules],[Suffix]) VALUES('批发价0',3)", stock.Last.Sql);

            Assert.True(HH2008V60.Belrator_BasicInfoData_HH2008V60(stock));
            Assert.Equal(4 + 6, stock.Statements.Count);
            // Index 8 is basic info's fifth statement. It inserts the partner types in one batch,
            // and the rule row for BusinessPartner_ follows it.
            Assert.EndsWith("VALUES('批发商3','001','批发商3')INSERT INTO [BusinessPartnerType]\t([BusinessPartnerType],[BusinessPartnerTypeCode],[BusinessPartnerTypeName])VALUES('厂家代表','004','厂家代表')", stock.Statements[8].Sql);
            Assert.Equal("INSERT INTO [BusinessPartnerTypeRule]([GlobalRules],[Suffix]) VALUES('BusinessPartner_',3)", stock.Last.Sql);

            StopsAt(HH2008V60.Belrator_PriceType_HH2008V60, "VALUES('批发价0',3)", 4);
        }

        [Fact]
        public void J218_HH2008V60_SendsTableNamesAsQueriesInOrder()
        {
            var stock = new SqlServerStandIn();
            Assert.True(Export(c => HH2008V60.SQLServerReadToSQLite_HH2008V60(stock, AllSets(), c, "HH注册用户高级版91原HH2008V60")));
            Assert.Equal(new[] { "PriceType", "Store", "Store_Ex", "StoreType", "StoreTypeRule", "BusinessPartner", "Trader", "Commodity",
                "CommodityTrader", "CommodityBrand" }, stock.Statements.Select(s => s.Sql));

            // "StoreType" also occurs in "StoreTypeRule", but "Store" and "Store_Ex" do not
            // contain it. So the fourth read, StoreType itself, is the one that fails, and
            // StoreTypeRule is never sent.
            ExportStopsAt((s, c) => HH2008V60.SQLServerReadToSQLite_HH2008V60(s, AllSets(), c, "x"), "StoreType", 4);
        }

        [Fact]
        public void J219_HH366V81_AddsEditionColumnsOnce()
        {
            // The LSIndexSetup batch reports -1 and the price-type step still returns true, so
            // that batch's row count is not checked.
            var stock = new SqlServerStandIn().Affects("IF NOT EXISTS(SELECT * FROM sysobjects WHERE name='LSIndexSetup'", -1);
            Assert.True(HH366V81.Belrator_PriceType_HH366系列81(stock));
            Assert.Equal(4, stock.Statements.Count);
            // Each column is added only when COL_LENGTH reports it missing, so repeated runs do
            // not fail on existing columns.
            Assert.Contains("IF COL_LENGTH('BasicRoute','GlideName_HH366系列81_3')IS NULL ALTER TABLE BasicRoute ADD GlideName_HH366系列81_3 nvarchar(500);", stock.Statements[1].Sql);

            Assert.True(HH366V81.Belrator_BasicInfoData_HH366系列81(stock));
            Assert.Equal(4 + 4, stock.Statements.Count);
            Assert.Contains("alter table SMDetailHH366系列81 add Broken int; ", stock.Statements[6].Sql);
            Assert.EndsWith("alter table BasicRoute add GlideName_HH366系列81_3 nvarchar(100); ", stock.Last.Sql);

            // The GiveNum addition is basic info's third statement, so a refusal there sends
            // neither the Broken column nor the GlideName addition.
            StopsAt(HH366V81.Belrator_BasicInfoData_HH366系列81, "alter table SMDetailHH366系列81 add GiveNum", 3);
        }

        [Fact]
        public void J220_HH366V81_CopiesWeddingTableFirstAndStopsAtFailedFill()
        {
            var stock = new SqlServerStandIn();
            Assert.True(Export(c => HH366V81.SQLServerReadToSQLite_HH366系列81(stock, AllSets(), c, "HH注册用户专业版91原HH366V81")));
            // The wedding-series table is read first, and the run ends with goods read under ID,
            // Name and PNumber aliases.
            Assert.Equal("SELECT * FROM SMHH366婚庆系列81", stock.Statements[0].Sql);
            Assert.Equal(10, stock.Statements.Count);
            Assert.Equal("SELECT PTypeID AS ID, PFullName AS Name, PBarCode, PItemNumber AS PNumber FROM BasicGoods", stock.Last.Sql);

            ExportStopsAt((s, c) => HH366V81.SQLServerReadToSQLite_HH366系列81(s, AllSets(), c, "x"), "From SMBillSetupDetail", 4);
        }

        [Fact]
        public void J221_HHII92_AddsPriceNamesWithDefaultRowAndClassIndexes()
        {
            // The default price-name row reports -1 and the step still returns true, so that
            // insert's count is not checked.
            var stock = new SqlServerStandIn().Affects("values('零售价'", -1);
            Assert.True(HHII92.Belrator_PriceType_HH366系列92(stock));
            Assert.Equal(5, stock.Statements.Count);
            Assert.StartsWith("INSERT INTO [Cfg_PriceType1]([PriceName1],[PriceName2],[PriceName3]) values('零售价','会员1价','会员2价') ", stock.Last.Sql);

            var basic = new SqlServerStandIn().Returns("tablenames from DataBaseBranch", SqlServerStandIn.Table("n", new object[] { "D1" }));
            Assert.True(HHII92.Belrator_BasicInfoData_HH366系列92(basic));
            // Basic info records 7 statements. Index 4 makes the Cfg_Class4 name index unique, and
            // the last statement carries the branch name D1.
            Assert.Equal(7, basic.Statements.Count);
            Assert.Contains(" CREATE UNIQUE INDEX [IDX_Cfg_Class4_Name]", basic.Statements[4].Sql);
            Assert.EndsWith(",'D1')", basic.Last.Sql);

            StopsAt(HHII92.Belrator_PriceType_HH366系列92, "ADD [PriceName1]", 2);
        }

        [Fact]
        public void J222_HHII92_NeedsPriceTypeTableBeforeGoodsClasses()
        {
            var stock = new SqlServerStandIn().Returns("sys.objects", Type("U"));
            Assert.True(Export(c => HHII92.SQLServerReadToSQLite_HH366系列92(stock, AllSets(), c, "HH注册用户专家版92原HHII92")));
            Assert.Equal(new[] { "Base_Unit", "Base_Item_Class", "Base_Company_Class", "Base_Workertype", "Base_MemberLevel", "Cfg_Store",
                "Cfg_BackReason", "Cfg_BusiType", "Cfg_PayType" }, stock.Statements.Take(9).Select(s => s.Sql));
            // After nine table reads, the tenth statement checks for Cfg_PriceType1, and only the
            // "U" answer lets the Base_Goods_Class read follow.
            Assert.Equal("Cfg_PriceType1", stock.Statements[9].Parameters["@name"]);
            Assert.Equal("Base_Goods_Class", stock.Last.Sql);

            // Without Cfg_PriceType1 on the server the export ends false before the goods classes.
            var missing = new SqlServerStandIn();
            Assert.False(Export(c => HHII92.SQLServerReadToSQLite_HH366系列92(missing, AllSets(), c, "x")));
            // Without the "U" answer, the tenth statement is the check and the export returns
            // false without reading the goods classes.
            Assert.Equal(10, missing.Statements.Count);
            // In this edition Base_Company_Class is third, because Base_Goods_Class was moved
            // behind the check.
            ExportStopsAt((s, c) => HHII92.SQLServerReadToSQLite_HH366系列92(s, AllSets(), c, "x"), "Base_Company_Class", 3);
        }

        [Fact]
        public void J223_HHIITOPJ1011_AddsSalePriceAndStoresPriceSaleType()
        {
            var stock = new SqlServerStandIn().Returns("sys.objects", Type("U"));
            Assert.True(HHIITOPJ1011.Belrator_PriceType_HHIIOrTop101(stock));
            Assert.Equal(2, stock.Statements.Count);
            // Unlike the FZNetII66 shift, Price1 is reset to 0 here instead of taking Price2, so
            // only SalePrice keeps the old Price1.
            Assert.EndsWith("ADD Price4 money; EXEC('UPDATE [TZ_GoodsUnit] SET SalePrice=isnull(Price1,0),Price1=0,Price2=0,Price3=0,Price4=0'); END ", stock.Statements[0].Sql);

            Assert.True(HHIITOPJ1011.Belrator_BasicInfoData_HHIIOrTop101(stock, 3));
            // The paging row and the sale-type seed '3' share basic info's first statement, at
            // index 2 after the two price-type statements.
            Assert.Contains("VALUES('TZ_IsPaging',1,'" + DateTime.Now.ToString("yyyyMMdd") + "') END if(select count(*) from Belrator_PriceType)=0 insert into Belrator_PriceType(PriceText) values('3') ", stock.Statements[2].Sql);
            Assert.Equal("HH,HH_II,TOP101,ZLG_G,ZLG_G,ZLG_HY", stock.Last.Parameters["@name"]);

            Assert.False(HHIITOPJ1011.Belrator_BasicInfoData_HHIIOrTop101(new SqlServerStandIn(), 3));
            // The UPDATE of TZ_GoodsUnit lives in the first price-type batch, so refusing it stops
            // the step after one statement.
            StopsAt(HHIITOPJ1011.Belrator_PriceType_HHIIOrTop101, "UPDATE [TZ_GoodsUnit]", 1);
        }

        [Fact]
        public void J224_HHIITOPJ1011_ReturnsResultOfLastCopy()
        {
            var stock = new SqlServerStandIn();
            Assert.True(Export(c => HHIITOPJ1011.SQLServerReadToSQLite_HHIIOrTop101(stock, AllSets(), c, "HH一代版标准版")));
            Assert.StartsWith("SELECT GoodsId,ClassId,GoodsNo,", stock.Statements[0].Sql);
            Assert.Equal(12, stock.Statements.Count);
            Assert.Equal("SELECT SN,UnitLevel FROM vw_code ", stock.Last.Sql);

            // A failure at the 12th and last read still makes the export false, so its result is
            // the outcome of that last copy.
            ExportStopsAt((s, c) => HHIITOPJ1011.SQLServerReadToSQLite_HHIIOrTop101(s, AllSets(), c, "x"), "FROM vw_code", 12);
            ExportStopsAt((s, c) => HHIITOPJ1011.SQLServerReadToSQLite_HHIIOrTop101(s, AllSets(), c, "x"), "FROM vw_TZ_SizeInfo", 5);
        }

        [Fact]
        public void J236_PELTEZA_ResetsPriceTypeDefaultsAndDataTimes()
        {
            var stock = new SqlServerStandIn();
            Assert.True(PELTEZA.Belrator_PriceType_PELTEZA(stock));
            Assert.Equal(8, stock.Statements.Count);
            // Each default is dropped by name if it exists and then added again, since SQL Server
            // allows one default constraint per column. TypeServicesNN gets the default 'NN', from
            // 1 to 10.
            Assert.StartsWith("  if exists (select * from sysobjects where name ='SELLCHG01' and xtype='D') alter table Belrator_PriceType drop constraint SELLCHG01; ALTER TABLE Belrator_PriceType ADD CONSTRAINT SELLCHG01 DEFAULT '1' FOR [TypeServices01];", stock.Statements[1].Sql);
            Assert.EndsWith(" ALTER TABLE Belrator_PriceType ADD CONSTRAINT SELLCHG10 DEFAULT '10' FOR [TypeServices10];", stock.Statements[1].Sql);
            // Statement 2 does the same for TypeSellsForm1 to TypeSellsForm5.
            Assert.EndsWith(" ALTER TABLE Belrator_PriceType ADD CONSTRAINT SELLFORM5 DEFAULT '5' FOR [TypeSellsForm5];", stock.Statements[2].Sql);

            Assert.True(PELTEZA.Belrator_BasicInfoData_PELTEZA(stock));
            // Basic info starts at index 8, after the 8 price-type statements, and seeds data-time
            // type 3 before ending with the read of Belrator_SYSData.
            Assert.Contains(" INSERT Belrator_DataTimeSet (TYPECODE,SETDATA) SELECT 3,'", stock.Statements[8].Sql);
            Assert.Equal("SELECT * FROM [Belrator_SYSData] ", stock.Last.Sql);

            // The truncate of the electronic-service table is the price-type step's fourth
            // statement.
            StopsAt(PELTEZA.Belrator_PriceType_PELTEZA, "TRUNCATE TABLE [Belrator_ElectroncService]", 4);
            Assert.False(PELTEZA.Belrator_BasicInfoData_PELTEZA(new SqlServerStandIn().Fails("[Belrator_SYSData]")));
        }

        [Fact]
        public void J237_PELTEZA_ReadsStopServiceOnlyAfterPriceTypes()
        {
            var stock = new SqlServerStandIn();
            Assert.True(Export(c => PELTEZA.SQLServerReadToSQLite_PELTEZA(stock, AllSets(), c, "PELTEZA")));
            Assert.Equal("select * from  Belrator_AndroidRecord where REMARKS=0", stock.Statements[0].Sql);
            Assert.Equal(12, stock.Statements.Count);
            Assert.Equal("select * from  Belrator_STOPService", stock.Last.Sql);

            // The price-type read is 11th, so a failure there leaves only the stop-service read,
            // which is always last, unsent.
            ExportStopsAt((s, c) => PELTEZA.SQLServerReadToSQLite_PELTEZA(s, AllSets(), c, "x"), "from  Belrator_PriceType", 11);
            ExportStopsAt((s, c) => PELTEZA.SQLServerReadToSQLite_PELTEZA(s, AllSets(), c, "x"), "from  Belrator_DealersCashRecord", 4);
        }

        [Fact]
        public void J251_QPTopV40_FillsPartSalePerPriceColumnAndSetsSaleType()
        {
            var stock = new SqlServerStandIn().Returns("sys.objects", Type("U"));
            Assert.True(QPTopV40.Belrator_PriceType_QPTopV40("QPTopV40", stock));
            Assert.Equal(16, stock.Statements.Count);
            // Each price-type statement copies one Part price column into PartSale, with store
            // '01' and enabled 1. Index k copies Priceprew k for 1 to 10, so index 10 copies
            // Priceprew10 and the refusal at Priceprew03 records 4.
            Assert.Equal("insert into PartSale(PartRowID,StoreID,PartPrice,PriceType,origianlpriceType,type,enabled) select PartRowID,'01',Priceprew10,10,10,0,1 from Part;", stock.Statements[10].Sql);
            Assert.EndsWith("insert into PriceType(PriceTypeID,PriceTypename) values ('5','价格5');", stock.Statements[11].Sql);

            Assert.True(QPTopV40.Belrator_BasicInfoData_QPTopV40(stock, 2));
            // Index 18 is basic info's third statement. It sets every PartSale row to the passed
            // sale type, 2 here.
            Assert.Equal("update PartSale set PriceType=2;", stock.Statements[18].Sql);
            // The last statement is the existence check for sqlite_master, and the "U" answer
            // satisfies it. A bare SqlServerStandIn leaves it unanswered, so the step returns
            // false.
            Assert.Equal("sqlite_master", stock.Last.Parameters["@name"]);

            Assert.False(QPTopV40.Belrator_BasicInfoData_QPTopV40(new SqlServerStandIn(), 2));
            StopsAt(s => QPTopV40.Belrator_PriceType_QPTopV40("x", s), "Priceprew03", 4);
        }

        [Fact]
        public void J252_QPTopV40_CopiesPartsFirstAndCarTypesLast()
        {
            var stock = new SqlServerStandIn();
            Assert.True(Export(c => QPTopV40.SQLServerReadToSQLite_QPTopV40("QPTopV40", stock, AllSets(), c, "QPTopV40")));
            Assert.Equal(" Select PartRowID,StoreID,Type,enabled,PriceType,PartPrice,origianlpriceType  from PartSale", stock.Statements[0].Sql);
            Assert.Equal(11, stock.Statements.Count);
            Assert.Equal(" Select CarID,Prdbrand,PrdModel,AutoYear from CarType", stock.Last.Sql);

            // The FlagCategory read is fourth, before the car-type read that ends a full run of
            // 11.
            ExportStopsAt((s, c) => QPTopV40.SQLServerReadToSQLite_QPTopV40("x", s, AllSets(), c, "x"), "from FlagCategory", 4);
        }
    }
}
