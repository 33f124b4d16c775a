/*
 * Checks the offline-package exports and the local record classes. They are driven with
 * SqlServerStandIn, which answers queries with set tables and records each statement, and the
 * tests assert on the recorded SQL, the return values and the SQLite files left behind. Temporary
 * files get unique names, so tests never collide on a path. The record tests share the static
 * DbHelperSQLite.connectionString, which LocalCopy sets. Most assertions pin exact SQL text,
 * spacing included, so a change in how a statement is built shows up here even when the result
 * would be the same.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using AndroidSevice.DAL;
using ICSharpCode.SharpZipLib.Zip;
using Maticsoft.DBUtility;
using Xunit;

namespace AndroidSevice.Tests.Jobs
{
    /// <summary>
    /// The offline package (SQLite files, zip) and the local SQLite records. Tests that point
    /// DbHelperSQLite.connectionString at their own file share one collection, so they never run
    /// at the same time as another test that moves that static field.
    /// </summary>
    [Collection("DbHelperSQLite.connectionString")]
    public class PackageJobsTests
    {
        /// <summary>
        /// Each call gives a new path in the temp folder, such as pkg-&lt;32 hex
        /// digits&gt;-pic.sqlite; these files are not removed afterwards.
        /// </summary>
        private static string TempFile(string name)
        {
            return Path.Combine(Path.GetTempPath(), "pkg-" + Guid.NewGuid().ToString("N") + "-" + name);
        }

        /// <summary>
        /// Opens its own connection to the file, so the check does not depend on
        /// DbHelperSQLite.connectionString; SQLite returns counts as Int64, hence the 0L in J142.
        /// </summary>
        private static object Scalar(string file, string sql)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + file))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        private static string Columns(string file, string table)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + file))
            using (SQLiteCommand cmd = new SQLiteCommand("pragma table_info(" + table + ")", conn))
            {
                conn.Open();
                DataTable info = new DataTable();
                info.Load(cmd.ExecuteReader());
                return string.Join(",", info.Rows.Cast<DataRow>().Select(r => r["name"].ToString()));
            }
        }

        /// <summary>Points the members without a path at a copy of the shipped local file (005_AndroidSevice/App_Data/local.sqlite).</summary>
        internal static string LocalCopy()
        {
            // Each call copies the file afresh, so rows from earlier tests never leak in; J213 and
            // J049 expect ids 1 and 2 from their first two Adds on this copy.
            string file = TempFile("local.sqlite");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "local.sqlite"), file);
            DbHelperSQLite.connectionString = "Data Source=" + file;
            return file;
        }

        private static DataTable Row(string column, object value)
        {
            // A one-column, one-row table, the shape every set answer below takes; for example,
            // Row("m", 42) makes a max query answer 42.
            return SqlServerStandIn.Table(column, new object[] { value });
        }

        // ---- DbTable ----

        [Fact]
        public void J142_CreateSchemaFiles_PictureTableMade_MainSchemaRefusedAtItsFirstTable()
        {
            string pic = TempFile("pic.sqlite");
            Assert.True(DbTable.CreateSqliteDbPic(pic));
            Assert.Equal("ID,TypeName,BigPicture,SmallPicture,AddTime,Remark", Columns(pic, "PictureFile"));

            // The schema stays as written: its first CREATE TABLE puts AUTOINCREMENT on an int key,
            // which SQLite refuses, so the file is made and left without a table.
            string main = TempFile("main.sqlite");
            Assert.False(DbTable.CreateSqliteDb(main));
            Assert.True(File.Exists(main));
            Assert.Equal(0L, Scalar(main, "select count(*) from sqlite_master"));

            // A file that cannot be made (its folder is a file): no table is tried.
            Assert.False(DbTable.CreateSqliteDbPic(Path.Combine(pic, "x.sqlite")));
            Assert.False(DbTable.CreateSqliteDb(Path.Combine(pic, "x.sqlite")));
        }

        [Fact]
        public void J143_PublicExport_RenamesMenusBeforeCopyingThem_StopsAtFirstFailedCopy()
        {
            string file = "Data Source=" + TempFile("public.sqlite");
            // Menu rows whose ouared is M'1 are the ones renamed; the quote in the value checks
            // how it is written into the UPDATE.
            SqlServerStandIn stock = new SqlServerStandIn().Returns("HolidayExplan", Row("ouared", "M'1"));
            // With empty answers every copy succeeds, the ones whose query and target were lost
            // as empty literals (DbTable.Public.cs l.225-226) included: they are sent as they stand.
            Assert.True(DbTable.SQLServerReadToSQLite_Public("Android专用-换肤版6", stock, ".sqlite", file));
            List<string> sent = stock.Statements.Select(s => s.Sql).ToList();
            // The value appears as 'M''1', with its quote doubled. The rename must sit between
            // index 0 and the system_menu copy, and a missing rename, which gives IndexOf -1, also
            // fails this range check.
            int rename = sent.IndexOf("UPDATE system_menu SET menuName ='国际机构' WHERE menuID = 'M''1'");
            Assert.InRange(rename, 0, sent.FindIndex(s => s.EndsWith("FROM system_menu")));
            Assert.DoesNotContain("城市快报", stock.AllSql);
            Assert.Contains("FROM [dbo].[AppPlate]", stock.AllSql);
            Assert.Contains("FROM [XCUse]  where [TypeName] = 'AppUserAC'", stock.AllSql);
            Assert.Contains("", sent);

            // Failing the AppPic query makes the export return false at once: HaiquanVat, copied
            // later, is never asked for, and the failed query is the last statement recorded.
            SqlServerStandIn failing = new SqlServerStandIn().Fails("FROM [dbo].[AppPic] where");
            Assert.False(DbTable.SQLServerReadToSQLite_Public("其他版", failing, ".sqlite", file));
            Assert.DoesNotContain("HaiquanVat", failing.AllSql);
            Assert.Contains("[AppPic] where", failing.Last.Sql);
        }

        [Fact]
        public void J143_DealersExport_PrunesOldDealers_PicksGpsTableByMaxId_MembersSkipStock()
        {
            string file = "Data Source=" + TempFile("dealers.sqlite");
            SqlServerStandIn stock = new SqlServerStandIn()
                .Returns("Area='张家口'", Row("m", 42))
                .Returns("from PublicGPS", Row("m", "9048"));
            // A max id of 42 from the 张家口 query becomes a prune of older rows in that area that
            // keeps the 总仓-账户5 dealer; the PublicDealers copy follows as the fourth statement.
            Assert.True(DbTable.SQLServerReadToSQLite_PublicDealers("宏发10位商", stock, ".sqlite", file));
            Assert.Contains("delete from PublicDealers where id<42 and dealerName<>'总仓-账户5' and Area='张家口'", stock.AllSql);
            Assert.Equal("PublicDealers", stock.Statements[3].Sql);
            // The GPS table follows from edition and max id together: 9048 for this edition gives
            // PublicGPS_0, while 10045 for the member edition and 8025 for the five-dealer edition
            // below give PublicGPS_1.
            Assert.Contains(stock.Statements, s => s.Sql == "PublicGPS_0");
            Assert.Equal("PublicPopSales_3", stock.Last.Sql);

            SqlServerStandIn member = new SqlServerStandIn().Returns("from PublicGPS", Row("m", "10045"));
            Assert.True(DbTable.SQLServerReadToSQLite_PublicDealers("会员版", member, ".sqlite", file));
            Assert.DoesNotContain("delete", member.AllSql);
            Assert.Contains(member.Statements, s => s.Sql == "PublicGPS_1");
            Assert.Equal("PublicMobileRanking", member.Last.Sql);

            // A DBNull max for both areas leaves no id to prune by, so nothing is deleted.
            SqlServerStandIn noDealers = new SqlServerStandIn()
                .Returns("Area='张家口'", Row("m", DBNull.Value))
                .Returns("Area='新余'", Row("m", DBNull.Value))
                .Returns("from PublicGPS", Row("m", "8025"));
            Assert.True(DbTable.SQLServerReadToSQLite_PublicDealers("宏发5位商", noDealers, ".sqlite", file));
            Assert.DoesNotContain("delete", noDealers.AllSql);
            Assert.Contains(noDealers.Statements, s => s.Sql == "PublicGPS_1");
        }

        [Fact]
        public void J143_PictureExport_CopiesModelsInBatchesOf500()
        {
            string file = "Data Source=" + TempFile("models.sqlite");
            SqlServerStandIn stock = new SqlServerStandIn().Returns("max(ModelId)", Row("m", 1200));
            Assert.True(DbTable.SQLServerReadToSQLitePic_Public("x", stock, ".sqlite", file));
            // The max query comes first, hence Skip(1); a max of 1200 gives batches starting at 0,
            // 500 and 1000, each statement naming only its lower bound.
            Assert.Equal(new[] { 0, 500, 1000 }.Select(n => "select * from PublicModels where  ModelId>=" + n + " order by ModelId"),
                stock.Statements.Skip(1).Select(s => s.Sql));

            SqlServerStandIn few = new SqlServerStandIn().Returns("max(ModelId)", Row("m", 300));
            Assert.True(DbTable.SQLServerReadToSQLitePic_Public("x", few, ".sqlite", file));
            // With a max of 300, one query bounded at both ends replaces the batches, so exactly
            // two statements are sent.
            Assert.Equal("select * from PublicModels where ModelId>=0 and ModelId<=500", few.Last.Sql);
            Assert.Equal(2, few.Statements.Count);
        }

        // ---- SQLiteFill ----

        [Fact]
        public void J262_CopyOneQuery_ReadsTheQueryAsGiven_FalseWhenTheServerRefuses()
        {
            string file = TempFile("fill.sqlite");
            SqlServerStandIn stock = new SqlServerStandIn();
            Assert.True(SQLiteFill.SQLiteDataFill(stock, "select a,b from T1", "T1", "Data Source=" + file, "x"));
            Assert.Equal("select a,b from T1", stock.Last.Sql);
            Assert.Equal(SqlServerStandIn.Erp, stock.Last.Database);
            Assert.True(SQLiteFill.SQLitePicDataFill(stock, "select p from T2", "T2", "Data Source=" + file));
            Assert.Equal("select p from T2", stock.Last.Sql);

            // A refused query gives false rather than an exception, for both the data copy and the
            // picture copy.
            Assert.False(SQLiteFill.SQLiteDataFill(new SqlServerStandIn().Fails("T3"), "select a from T3", "T3", "Data Source=" + file, "x"));
            Assert.False(SQLiteFill.SQLitePicDataFill(new SqlServerStandIn().Fails("T3"), "select a from T3", "T3", "Data Source=" + file));
        }

        [Fact]
        public void J263_CopyPublicTableSet_FifteenCopiesInOrder_StopsAtFirstFailure()
        {
            string file = "Data Source=" + TempFile("set.sqlite");
            SqlServerStandIn stock = new SqlServerStandIn();
            Assert.True(SQLiteFill.SQLServerReadToSQLite_Public(stock, ".sqlite", file, "x"));
            Assert.Equal(14, stock.Statements.Count);

            DataTable empty = SqlServerStandIn.Table("a");
            // The first two statements get an empty table with one column a and the third fails; a
            // count of three shows that nothing after the failure is tried.
            SqlServerStandIn failing = new SqlServerStandIn().Returns(null, empty).Returns(null, empty).Fails(null);
            Assert.False(SQLiteFill.SQLServerReadToSQLite_Public(failing, ".sqlite", file, "x"));
            Assert.Equal(3, failing.Statements.Count);
        }

        // ---- UpdateRalmevelDatabase ----

        [Fact]
        public void J275_BuildPackage_OneMinuteLimitAndMessageWayAnswerBeforeAnyFile()
        {
            // A build stamp 20 seconds old is inside the one-minute limit, so the name Shop.sqlite
            // is returned after the stamp query alone, with nothing else sent.
            string stamp = DateTime.Now.AddSeconds(-20).ToString("yyyy-MM-dd HH:mm:ss");
            SqlServerStandIn recent = new SqlServerStandIn().Returns("select WZranding", Row("WZranding", stamp));
            Assert.Equal("Shop.sqlite", new UpdateRalmevelDatabase().UpdateRalmevelDatabases("Shop", "x", recent));
            Assert.Single(recent.Statements);

            // MessageWay 1 answers 不能更新.sqlite and ends by setting IsOpen=0 on Pub_OnLine.
            SqlServerStandIn closed = new SqlServerStandIn().Returns("select MessageWay", Row("MessageWay", "1"));
            Assert.Equal("不能更新.sqlite", new UpdateRalmevelDatabase().UpdateRalmevelDatabases("Shop", "x", closed));
            Assert.Equal("update Pub_OnLine set IsOpen=0", closed.Last.Sql);
        }

        [Fact]
        public void J275_DealerBuild_TenMinuteWindowClaimedBeforeBuilding()
        {
            string stamp = DateTime.Now.AddMinutes(-5).ToString("yyyy-MM-dd HH:mm:ss");
            SqlServerStandIn busy = new SqlServerStandIn().Returns("select WZranding", Row("WZranding", stamp));
            // A stamp five minutes old is inside the ten-minute window, so the build is refused
            // and no update is sent.
            Assert.Equal("不能更新", new UpdateRalmevelDatabase().UpdateRalmevelDatabaseDealers("Shop", "x", busy));
            Assert.DoesNotContain("update", busy.AllSql);

            SqlServerStandIn free = new SqlServerStandIn().Returns("MessageWay", Row("MessageWay", "1"));
            Assert.Equal("不能更新.sqlite", new UpdateRalmevelDatabase().UpdateRalmevelDatabaseDealers("Shop", "x", free));
            // With no stamp row the build claims the window first: the third statement writes
            // today's date into WZranding before anything is built.
            Assert.StartsWith("update Pub_Dbname set WZranding='" + DateTime.Now.ToString("yyyy-MM-dd"), free.Statements[2].Sql);
            Assert.Equal("update Pub_OnLine set IsOpen=0", free.Last.Sql);
        }

        [Fact]
        public void J276_PicturePackage_ZipsTheNewPictureFile_OrLeavesTheOldOne()
        {
            string db = "Shop" + Guid.NewGuid().ToString("N");
            // DbPathPath is read as a path after dropping its first twelve characters; the package
            // is written to that folder, not to the temp folder.
            string folder = Path.GetFullPath(ConfigurationManager.AppSettings["DbPathPath"].Substring(12));
            SqlServerStandIn stock = new SqlServerStandIn().Returns("max(ModelId)", Row("m", 300));
            Assert.Equal(db + "Pic.sqlite", new UpdateRalmevelDatabase().UpdateRalmevelPicDatabases(db, "x", stock));
            string unzipped = TempFile("unzipped.sqlite");
            using (ZipFile zip = new ZipFile(Path.Combine(folder, db + "Pic.sqlite")))
            {
                ZipEntry entry = zip.Cast<ZipEntry>().Single();
                // The package is a zip holding a single entry, <db>temp.sqlite, which carries the
                // PictureFile schema.
                Assert.Equal(db + "temp.sqlite", entry.Name);
                using (Stream from = zip.GetInputStream(entry)) using (Stream to = File.Create(unzipped)) from.CopyTo(to);
            }
            Assert.Equal("ID,TypeName,BigPicture,SmallPicture,AddTime,Remark", Columns(unzipped, "PictureFile"));

            SqlServerStandIn failing = new SqlServerStandIn().Returns("max(ModelId)", Row("m", 300)).Fails("PublicModels where");
            // When a batch fails, the answer is 不能更新 and the zip built above stays in place.
            Assert.Equal("不能更新", new UpdateRalmevelDatabase().UpdateRalmevelPicDatabases(db, "x", failing));
            Assert.True(File.Exists(Path.Combine(folder, db + "Pic.sqlite")));
            // Files in the package folder are not temporary, so every file starting with the
            // unique db name is removed here.
            foreach (string made in Directory.GetFiles(folder, db + "*")) File.Delete(made);
        }

        [Fact]
        public void J277_ProductImages_FilterBuiltFromNumbersOnly()
        {
            SqlServerStandIn stock = new SqlServerStandIn().Returns("Goods_Photo", Row("Pid", 12));
            DataTable images = new UpdateRalmevelDatabase().GetPTypeImage("db", "x", stock, "12", "3");
            // The ids 12 and 3 go into the filter as sent, with no space before and; -8888 below
            // drops the number condition.
            Assert.Equal("select * from Goods_Photo where Pid=12and PtypeNumber >3", stock.Last.Sql);
            Assert.Equal(12, images.Rows[0]["Pid"]);

            new UpdateRalmevelDatabase().GetPTypeImage("db", "x", stock, "12", "-8888");
            Assert.Equal("select * from Goods_Photo where Pid=12", stock.Last.Sql);

            // Values that are not whole numbers, such as 12 or 1=1 and 1e3, answer a table with no
            // columns; the statement count staying at two shows that neither reached the server.
            Assert.Empty(new UpdateRalmevelDatabase().GetPTypeImage("db", "x", stock, "12 or 1=1", "-8888").Columns);
            Assert.Empty(new UpdateRalmevelDatabase().GetPTypeImage("db", "x", stock, "12", "1e3").Columns);
            Assert.Equal(2, stock.Statements.Count);
        }

        // ---- GoodsStocks ----

        [Fact]
        public void J213_LocalStockRecords_CrudOnSQLite()
        {
            LocalCopy();
            GoodsStocks dal = new GoodsStocks();
            int num = dal.Add(new Model.GoodsStocks { PTypeID_ = "P'01", KTypeID_ = "K1", Qty = 2, Price = 3.5m, Total = 7 });
            Assert.Equal(2, dal.Add(new Model.GoodsStocks { PTypeID_ = "P02" }));
            // Two rows with ids 1 and 2 give 3, so GetMaxId answers the next free id rather than
            // the largest one.
            Assert.Equal(3, dal.GetMaxId());
            Assert.True(dal.Exists(num));

            Model.GoodsStocks read = dal.GetModel(num);
            // Num comes back as the string "1" here, unlike the int in Belrator_Employee; the
            // quote in P'01 and the 3.5m price round-trip unchanged.
            Assert.Equal(new object[] { "1", "P'01", "K1", null, 3.5m }, new object[] { read.Num, read.PTypeID_, read.KTypeID_, read.ColorID, read.Price });
            read.Qty = 5;
            read.KTypeID_ = null;
            Assert.True(dal.Update(read));
            // A null KTypeID_ is stored as null, not skipped.
            Assert.Equal(new object[] { 5m, null }, new object[] { dal.GetModel(num).Qty, dal.GetModel(num).KTypeID_ });

            Assert.Equal("P02", dal.GetList("Qty is null").Tables[0].Rows[0]["PTypeID_"]);
            // With no filter and no order, the one-row first page holds P02, the later row.
            Assert.Equal("P02", dal.GetListByPage("", "", 1, 1).Tables[0].Rows[0]["PTypeID_"]);
            Assert.True(dal.Delete(num));
            // A second Delete of the same id returns false, while DeleteList("2,3") returns true
            // though id 3 was never added.
            Assert.False(dal.Delete(num));
            Assert.True(dal.DeleteList("2,3"));
            Assert.Null(dal.GetModel(2));
        }

        [Fact]
        public void J214_StockInOutQuery_JoinsByEdition_CountsOnServer()
        {
            SqlServerStandIn stock = new SqlServerStandIn().Returns("count(*)", Row("n", 7));
            GoodsStocks dal = new GoodsStocks();
            dal.GetCYList(stock, "WebWt5158");
            // Edition WebWt5158 joins ptftxa on the product code; any other edition reads
            // GoodsStocks alone.
            Assert.Contains(" FROM GoodsStocks  inner join ptftxa on GoodsStocks.PTypeID_=ptftxa.vchptfcode ", stock.Last.Sql);
            dal.GetCYList(stock, "其他版");
            Assert.EndsWith("Total as 金额  FROM GoodsStocks ", stock.Last.Sql);

            dal.GetCYList(stock, "WebWt3159", "ABCDEFGHIJ");
            // The code ABCDEFGHIJ is matched both by its first five characters and whole.
            Assert.EndsWith("FROM GoodsStocks v1 WHERE v1.PTypeID_ in(select vchhcode from tsptxa where vchprotype in('ABCDE','ABCDEFGHIJ'))", stock.Last.Sql);
            dal.GetCYList(stock, "'A01','B02'", "KTypeID_='K1'");
            // Here the second argument is a list of three-character codes and the third a filter.
            // The filter goes in as written, and the list is matched against the last three
            // characters of PTypeID_.
            Assert.EndsWith("FROM GoodsStocks v1 where KTypeID_='K1' and right(PTypeID_,3) in('A01','B02')", stock.Last.Sql);

            // The count is the set answer, 7, and the filter follows where.
            Assert.Equal(7, dal.GetRecordCount(stock, "KTypeID_='K1'"));
            Assert.Equal("SELECT count(*)  FROM GoodsStocks  where KTypeID_='K1'", stock.Last.Sql);
        }

        // ---- Belrator_Employee ----

        [Fact]
        public void J049_EmployeeCache_CrudOnSQLite()
        {
            LocalCopy();
            Belrator_Employee dal = new Belrator_Employee();
            int num = dal.Add(new Model.Belrator_Employee { TypeID_ = "E01", FullName = "O'Neil", obligate9 = "9" });
            dal.Add(new Model.Belrator_Employee { TypeID_ = "E02", FullName = "Li" });
            Assert.Equal(3, dal.GetMaxId());

            Model.Belrator_Employee read = dal.GetModel(num);
            // Num comes back as an int; fields not given, such as Tel, read as null.
            Assert.Equal(new object[] { 1, "E01", "O'Neil", "9", null }, new object[] { read.Num, read.TypeID_, read.FullName, read.obligate9, read.Tel });
            Assert.True(dal.Update(new Model.Belrator_Employee { TypeID_ = "E01", obligate = "on duty" }));
            Assert.False(dal.Update(new Model.Belrator_Employee { TypeID_ = "E99", obligate = "x" }));
            // Update keys on TypeID_: an unknown id and an update with no obligate value both
            // return false.
            Assert.False(dal.Update(new Model.Belrator_Employee { TypeID_ = "E01" }));
            Assert.Equal("on duty", dal.GetModel(num).obligate);

            Assert.Equal("Li", dal.GetList("TypeID_='E02'").Tables[0].Rows[0]["FullName"]);
            // The order argument is used as given, so TypeID_ desc puts E02 first.
            Assert.Equal("E02", dal.GetListByPage("", "TypeID_ desc", 1, 1).Tables[0].Rows[0]["TypeID_"]);
            Assert.True(dal.Delete(num));
            // DeleteList("1,2") still returns true after id 1 was deleted above.
            Assert.True(dal.DeleteList("1,2"));
            Assert.Null(dal.GetModel(2));
        }

        [Fact]
        public void J050_EmployeeExistsAndCount_OnServer()
        {
            SqlServerStandIn stock = new SqlServerStandIn().Returns("count(1)", Row("n", 1)).Returns("count(*)", Row("n", 4));
            Belrator_Employee dal = new Belrator_Employee();
            // The count(1) answer is set up once, and the second Exists, for E99, is expected to
            // be false.
            Assert.True(dal.Exists(stock, "TypeID_='E01'"));
            Assert.Equal("select count(1) from Belrator_Employee where TypeID_='E01'", stock.Last.Sql);
            Assert.False(dal.Exists(stock, "TypeID_='E99'"));

            Assert.Equal(4, dal.GetRecordCount(stock, "IsUsed='1'"));
            Assert.Equal("select count(*) FROM Belrator_Employee  where IsUsed='1'", stock.Last.Sql);
            // An empty filter leaves no where clause, and this second count is expected to be 0.
            Assert.Equal(0, dal.GetRecordCount(stock, ""));
            Assert.Equal("select count(*) FROM Belrator_Employee ", stock.Last.Sql);
        }
    }
}
