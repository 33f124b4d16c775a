/*
 * Runs the data-access classes for attendance, sign-in, routes, customer classes, plans, notices
 * and recommendations against a SqlServerStandIn, then checks the statements they produced and the
 * values they returned. Each SqlServerStandIn records every statement it is given as Sql text, a
 * Parameters map and a command Type. Before the call, a test registers the answers: a table for a
 * statement containing a text fragment (Returns), an affected-row count (Affects), or a refusal
 * (Fails). The tests pin the exact SQL text, how apostrophes are doubled, the paging arithmetic,
 * and how each boolean or count follows from the registered answers. A statement with no
 * registered answer reads back no rows.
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
    /// Each test builds a fresh SqlServerStandIn, or reuses one across related calls. Reused stocks
    /// keep their whole statement history, so assertions on Last or on an index depend on the exact
    /// order of the calls before them.
    /// </summary>
    public class CustomerJobsTests
    {
        /// <summary>
        /// Builds a DataTable from a comma-separated column list and row arrays. Each inner array
        /// gives one row's values in column order. Every registered answer below is built with this
        /// helper.
        /// </summary>
        private static DataTable Table(string columns, params object[][] rows)
        {
            return SqlServerStandIn.Table(columns, rows);
        }

        // ---- Belrator_Attendance ----

        [Fact]
        public void J003_AttendanceSheet_QueriesTheMonthResizesThePivotAndReadsTheSheetBack()
        {
            // The stored remark is "0", which is not a time pair. The later asserts show the
            // method then writes the default window "10:00:00,19:30:00" back into
            // tblBelrator_SysConfig. The pivot rows come from the answer to the "_departpivot"
            // read.
            var stock = new SqlServerStandIn()
                .Returns("select   remark", Table("remark", new object[] { "0" }))
                .Returns("_departpivot", Table("employeeid,day1", new object[] { "E1", "√" }));
            // The employee id contains an apostrophe on purpose. The first select must show it
            // doubled ('E''1') inside the quoted literal.
            DataTable sheet = new Belrator_Attendance().GetAttendanceData(stock, "2021-03", "E'1");

            // Statements[0] is the monthly select. March 2021 has 31 days, so its day list runs
            // through day31 and is followed straight away by the paidleavedays column.
            string select = stock.Statements[0].Sql;
            Assert.Contains("tblbelrator_workdata.day31,taglbelrator_sysevecord.paidleavedays", select);
            Assert.Contains("dateymd='2021-03' and tblbelrator_employee.employeeid='E''1'  order by tblbelrator_employee.employeeid", select);
            // The third statement is the default-window update that the "0" remark leads to. The
            // same text also closes the run at Last, so the update is sent a second time after the
            // pivot has been resized and read.
            Assert.Equal("update tblBelrator_SysConfig set remark='10:00:00,19:30:00'", stock.Statements[2].Sql);
            // The resize statement turns each day column of the pivot table into nchar(30) and the
            // remark column into NVARCHAR(30). The list ends at day31 because March has 31 days.
            Assert.EndsWith("ALTER TABLE pivot ALTER COLUMN day31 nchar(30) ALTER TABLE pivot ALTER COLUMN remark NVARCHAR(30)", stock.Statements[3].Sql);
            Assert.Equal("√", sheet.Rows[0]["day1"]);
            Assert.Equal("update tblBelrator_SysConfig set remark='10:00:00,19:30:00'", stock.Last.Sql);

            // February of a non-leap year: 28 day columns and 28 day values, no empty value slot
            var february = new SqlServerStandIn().Returns("from (tblbelrator_employee",
                Table("employeeid,card,purchasedate,state", Enumerable.Range(1, 28).Select(d => new object[] { "E1", "C1", d.ToString("00"), "0" }).ToArray()));
            // The February answer holds 28 rows, one per day "01".."28", each with state "0". So
            // every day is unmarked and should count toward one counter.
            new Belrator_Attendance().GetAttendanceData(february, "2021-02", "");
            // Exactly one statement starts with "insert into pivot". Single fails if the row were
            // written twice or not at all.
            string insert = february.Statements.Single(s => s.Sql.StartsWith("insert into pivot")).Sql;
            Assert.Contains("taglbelrator_sysevecord.day28a,leavedays", insert);
            // The closing counters read 0,0,28,0,0. All 28 days had state "0" and land in the
            // third counter, and no empty value sits between the last day mark and the counters.
            Assert.EndsWith("'⊙','⊙',0,0,28,0,0)", insert);
        }

        [Fact]
        public void AttendanceSheet_DayColumnsFollowTheMonthLength()
        {
            // No answers are registered, so the method runs on empty reads. The only thing checked
            // is how the day count of the month shapes the SQL text.
            var leap = new SqlServerStandIn();
            new Belrator_Attendance().GetAttendanceData(leap, "2020-02", "");
            Assert.Contains("tblbelrator_workdata.day29,taglbelrator_sysevecord.paidleavedays", leap.Statements[0].Sql);
            Assert.Contains("day29 nchar(30)", leap.AllSql);
            Assert.DoesNotContain("day30", leap.AllSql);

            // April has 30 days. The day column list must stop at day30 both in the first select
            // and in every later statement, which AllSql covers.
            var april = new SqlServerStandIn();
            new Belrator_Attendance().GetAttendanceData(april, "2021-04", "");
            Assert.Contains("tblbelrator_workdata.day30m from", april.Statements[0].Sql);
            Assert.DoesNotContain("day31", april.AllSql);

            // 28 days: the day column lists run to day28, as the resize loop does.
            var plain = new SqlServerStandIn();
            // February 2021 is not a leap year, so neither the select nor the resize may mention
            // day29.
            new Belrator_Attendance().GetAttendanceData(plain, "2021-02", "");
            Assert.Contains("tblbelrator_workdata.day28,taglbelrator_sysevecord.paidleavedays", plain.Statements[0].Sql);
            Assert.Contains("day28 nchar(30)", plain.AllSql);
            Assert.DoesNotContain("day29", plain.AllSql);
        }

        [Fact]
        public void AttendanceSheet_MarksEachDayAgainstTheWorkWindowAndCountsTheMarks()
        {
            // Five marked states for days 1 to 5, measured against the 10:00–19:30 window
            // registered below. Day 1 starts before 10:00 but ends before 19:30. Day 2 starts
            // before 10:00 and ends after 19:30. Day 3 starts after 10:00. Days 4 and 5 carry the
            // codes 1 and 2 with no times. The remaining 25 days of April keep state "0".
            string[] marked = { "3,09:00:00,19:00:00", "3,09:00:00,20:00:00", "3,11:00:00,20:00:00", "1,,", "2,," };
            object[][] days = Enumerable.Range(1, 30)
                .Select(d => new object[] { "E1", "C1", d.ToString("00"), d <= 5 ? marked[d - 1] : "0" }).ToArray();
            // Both spellings of the remark read are registered, with three spaces and with one,
            // because the method issues one of each. Each one gets the same window.
            var stock = new SqlServerStandIn()
                .Returns("from (tblbelrator_employee", Table("employeeid,card,purchasedate,state", days))
                .Returns("select   remark", Table("remark", new object[] { "10:00:00,19:30:00" }))
                .Returns("select remark", Table("remark", new object[] { "10:00:00,19:30:00" }));
            // Passing "E1" (not empty) restricts the run to one employee, so the pivot insert
            // below covers exactly one row.
            new Belrator_Attendance().GetAttendanceData(stock, "2021-04", "E1");

            string insert = stock.Statements.Single(s => s.Sql.StartsWith("insert into pivot")).Sql;
            // The five marked days each produce a different mark, in day order. From day 6 onward
            // every value is the unmarked sign, which also opens the closing counters.
            Assert.Contains("values('E1','C1','√','○','Ｘ','⊿','□','⊙','⊙',", insert);
            // leavedays (on time), pleavedays (late), absencedays (no record), unovertimedays, remark
            Assert.EndsWith("'⊙','⊙',1,1,25,1,1)", insert);
        }

        [Fact]
        public void J004_CrossTable_OneRowPerKeyAndOneColumnPerValue()
        {
            // Row order matters. A1, then a1, then B2, then A1 again. "a1" differs from "A1" only
            // by case, and the last A1 row is not next to the first.
            DataTable source = Table("emp,name,day,state",
                new object[] { "A1", "Ann", "01", "x" }, new object[] { "a1", "Ann", "02", "y" },
                new object[] { "B2", "Bob", "02", "z" }, new object[] { "A1", "Ann", "03", "w" });
            // The arguments are the key column "emp", the column whose values become new column
            // names ("day"), and the column whose values fill the cells ("state"). The other
            // column, "name", is carried through unchanged.
            DataTable pivot = Belrator_Attendance.GetCrossTable(source, "emp", "day", "state");

            Assert.Equal(new[] { "emp", "name", "01", "02", "03" }, pivot.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // The "a1" row joins the A1 row, so key comparison ignores case and the first spelling
            // is kept. The cell for day "03" has no value for that group and is filled with "0".
            Assert.Equal(new object[] { "A1", "Ann", "x", "y", "0" }, pivot.Rows[0].ItemArray);
            Assert.Equal(new object[] { "B2", "Bob", "0", "z", "0" }, pivot.Rows[1].ItemArray);
            // keys are grouped only while adjacent: A1 after B2 starts a new row
            Assert.Equal(new object[] { "A1", "Ann", "0", "0", "w" }, pivot.Rows[2].ItemArray);

            // A table with only the key and the column-name column has no value column to spread.
            // The method then hands back the very same DataTable instance, which Assert.Same
            // checks.
            DataTable narrow = Table("emp,day", new object[] { "A1", "01" });
            Assert.Same(narrow, Belrator_Attendance.GetCrossTable(narrow, "emp", "day", "state"));
        }

        // ---- Belrator_AutoSignSet / Belrator_AutoSignSetDal ----

        [Fact]
        public void J005_SettingsList_ReadsEveryRow()
        {
            // Any statement containing "Belrator_XfCySet" is answered with one row, whose Name
            // value is "auto".
            var stock = new SqlServerStandIn().Returns("Belrator_XfCySet", Table("Id,Name", new object[] { 1, "auto" }));
            DataSet listed = new Belrator_AutoSignSet().GetCYList(stock, " and Id=2");
            // The whole statement text is pinned. Any text added from the second argument would
            // make this check fail.
            Assert.Equal("SELECT * FROM Belrator_XfCySet ", stock.Last.Sql);
            Assert.Equal("auto", listed.Tables[0].Rows[0]["Name"]);
        }

        [Fact]
        public void J006_AttendanceSettings_InsertWhenUnsetElseUpdate_AndTheCountDecidesExistence()
        {
            var dal = new Belrator_AutoSignSetDal();
            // The stored KaoqinWeeks value here is the marker that InsertData treats as "no
            // settings yet", so it inserts a new settings row.
            var unset = new SqlServerStandIn().Returns("select [KaoqinWeeks]", Table("KaoqinWeeks", new object[] { "未设置" }));
            // The twelve string arguments go in order: weekdays, begin and end times, four minute
            // or range-like figures, an address, a coordinate pair, a range, and the photo flag.
            // Their positions decide the parameter each one binds to.
            Assert.True(dal.InsertData(unset, "1,2,3", "09:00", "18:00", "10", "30", "20", "60", "Main St", "28.1,112.9", "500", "1"));
            Assert.StartsWith("insert into Belrator_AutoSignSet(KaoqinWeeks,", unset.Last.Sql);
            // The insert binds the values as parameters, not as literals. The begin time is read
            // back from @KaoqinBeginTime and the range from @Kaoqinrange.
            Assert.Equal("09:00", unset.Last.Parameters["@KaoqinBeginTime"]);
            Assert.Equal("500", unset.Last.Parameters["@Kaoqinrange"]);

            // A real week list ("1,2") switches InsertData to an update. The registered zero
            // affected rows then makes it return false.
            var set = new SqlServerStandIn().Returns("select [KaoqinWeeks]", Table("KaoqinWeeks", new object[] { "1,2" })).Affects("update", 0);
            Assert.False(dal.InsertData(set, "1,2", "09:00", "18:00", "10", "30", "20", "60", "Main St", "28.1,112.9", "500", "0"));
            Assert.StartsWith("update Belrator_AutoSignSet set KaoqinWeeks=@KaoqinWeeks,", set.Last.Sql);
            Assert.Equal("0", set.Last.Parameters["@ifPhoto"]);

            // isrecord builds a count query with the login id quoted and any apostrophe doubled. A
            // count of 0 gives false and a count of 1 gives true.
            Assert.False(dal.isrecord(new SqlServerStandIn().Returns("logid='O''Neil'", Table("n", new object[] { 0 })), "O'Neil"));
            Assert.True(dal.isrecord(new SqlServerStandIn().Returns("logid='u1'", Table("n", new object[] { 1 })), "u1"));
        }

        [Fact]
        public void AutoSignOutPage_CountsAllRowsAndReadsTheRequestedRange()
        {
            // Three rows answer the unpaged read of Belrator_AutoSignSet. The method reports the
            // total through the ref argument.
            var stock = new SqlServerStandIn().Returns("select * from Belrator_AutoSignSet",
                Table("logid", new object[] { "a" }, new object[] { "b" }, new object[] { "c" }));
            int count = 0;
            new Belrator_AutoSignSetDal().GetLoginid(stock, 10, 3, ref count);
            Assert.Equal(3, count);
            // Page 3 of size 10 covers row numbers (3-1)*10+1 = 21 through 3*10 = 30.
            Assert.EndsWith("Where RowNumber BETWEEN 21 AND 30", stock.Last.Sql);
        }

        [Fact]
        public void J007_CalendarDates_AddLookUpAndDelete()
        {
            var dal = new Belrator_AutoSignSetDal();
            // This one registered answer (a count of 1) is reused by the later calls on the same
            // stock. IsDateRecord matches on both the date name and the type id.
            var stock = new SqlServerStandIn().Returns("ApprovalTypeName='2021-05-01' and ApprovalTypeID='2'", Table("n", new object[] { 1 }));
            Assert.True(dal.IsDateRecord(stock, "2021-05-01", "2"));
            // A separate stock that answers the count with 0 makes IsDateRecord return false.
            Assert.False(dal.IsDateRecord(new SqlServerStandIn().Returns("count(1)", Table("n", new object[] { 0 })), "2021-05-02", "2"));

            // InsertDate binds the date as @KaoqinDate and the type as @type. It writes the
            // creation time straight into the text as a yyyy-MM-dd HH:mm:ss literal, which the
            // regex below matches.
            Assert.True(dal.InsertDate(stock, "2021-05-01", "2"));
            Assert.Equal("2021-05-01", stock.Last.Parameters["@KaoqinDate"]);
            Assert.Matches(@"values\(@KaoqinDate,@type,'\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}'\)$", stock.Last.Sql);

            // Getdatadate builds a literal query, so the apostrophe in "O'Day" shows up doubled.
            dal.Getdatadate(stock, "O'Day");
            Assert.Equal("select * from Koala_De_ApprovalClass where ApprovalTypeName='O''Day'", stock.Last.Sql);
            // From here on, the delete through Koala_De_ApprovalClassid reports zero rows changed,
            // so delDate returns false. The id is still bound as @num.
            stock.Affects("Koala_De_ApprovalClassid", 0);
            Assert.False(dal.delDate(stock, "7"));
            Assert.Equal("7", stock.Last.Parameters["@num"]);
        }

        [Fact]
        public void J008_AutoSignOutUsers_AddCheckAndRemove()
        {
            var dal = new Belrator_AutoSignSetDal();
            // The count answer of 0 means the user is not yet on the auto-sign-out list.
            var stock = new SqlServerStandIn().Returns("userdefined4='u1'", Table("n", new object[] { 0 }));
            Assert.False(dal.IsUserRecord(stock, "u1"));

            // A null login name is bound as an empty string rather than left null, as the
            // @loginname check shows.
            Assert.True(dal.InsertUserData(stock, "u1", null));
            Assert.StartsWith("insert into bindWX2 values(@loginid,'", stock.Last.Sql);
            Assert.Equal("", stock.Last.Parameters["@loginname"]);

            // delUserData matches both the login id (userdefined4) and the given number
            // (userdefined1). Both are bound as parameters.
            Assert.True(dal.delUserData(stock, "u1", "3"));
            Assert.Equal("delete from  bindWX2 where userdefined4=@loginid and userdefined1=@num", stock.Last.Sql);
            Assert.Equal("3", stock.Last.Parameters["@num"]);
        }

        // ---- Belrator_btypelode ----

        [Fact]
        public void J012_LodeDocuments_AddUpdateAndOpenUniqueCodes()
        {
            var dal = new Belrator_btypelode();
            // The identity comes back as the decimal 42m and is converted, so Add returns the int
            // 42.
            var stock = new SqlServerStandIn().Returns("insert into belrator_licenselode", Table("id", new object[] { 42m }));
            Assert.Equal(42, dal.Add(stock, "U1", "Route'A", null, null, "2021-05-01"));
            // The two null arguments leave their columns out of the insert completely. Only
            // lodeusercode, lodename and date are listed, with the apostrophe in the route name
            // doubled.
            Assert.Equal("insert into belrator_licenselode(lodeusercode,lodename,date) values ('U1','Route''A','2021-05-01');select @@IDENTITY", stock.Last.Sql);

            // Update writes every column. A null argument becomes the SQL keyword null, not a
            // quoted string. The zero affected rows makes it return false.
            stock.Affects("update belrator_licenselode", 0);
            Assert.False(dal.Update(stock, "U1", null, "5", null, "N1", null));
            Assert.Equal("update belrator_licenselode set lodeusercode='U1',lodename=null,date=null,lodecomment=null,EditionType='5' where num='N1'", stock.Last.Sql);

            // The comma list "N1, N'2" is split, each item is trimmed and quoted with its
            // apostrophe doubled, and the items are joined into an in-list.
            Assert.True(dal.UpdateMorePower(stock, "N1, N'2"));
            Assert.Equal("update belrator_licenselode set IsMoreUnique=0 where num in ('N1','N''2')", stock.Last.Sql);

            // two lines moved: the second update finds nothing left, the move still succeeded
            var move = new SqlServerStandIn()
                .Returns("where lodeid='NEW'", Table("id", new object[] { "a" }, new object[] { "b" }))
                .Returns("where id='OLD'", Table("num", new object[] { "N1" }))
                .Returns("where id='OLD'", Table("num", new object[] { "N1" }))
                .Affects("update belrator_btypelodeline", 1)
                .Affects("update belrator_btypelodeline", 0);
            // Two line ids ("a", "b") are found for the new lode, and the old lode's num is read
            // once per line. The second line update changes nothing, yet GetCusLodeid still
            // returns true, so one changed row is enough.
            Assert.True(dal.GetCusLodeid(move, "OLD", "NEW"));

            // Each non-empty filter adds an "and" condition on lodeid, busid and EditionType.
            dal.GetBLodeTable(stock, "L1", "B1", "E1", "985");
            Assert.EndsWith("a.lodeid = 'L1'  and  a.busid = 'B1'  and  a.EditionType = 'E1' ORDER BY b.PrdModelCode", stock.Last.Sql);
            // With all filters empty, only "where 1=1" is left before the ORDER BY.
            dal.GetBLodeTable(stock, "", "", "", "1000");
            Assert.EndsWith("a.prdmodelid = b.PrdModelID where  1=1 ORDER BY b.PrdModelCode", stock.Last.Sql);
        }

        [Fact]
        public void J013_RouteCustomers_NumberUnorderedLodesThenCountAndPage()
        {
            // Three answers are registered. The view rows lack an OrderbyLode value, the E2G view
            // reports three lodes for the count, and the "not in" page query returns one lode
            // named North.
            var stock = new SqlServerStandIn()
                .Returns("VW_BelraTor_BtypeLodecus", Table("lodeid,OrderbyLode", new object[] { 7, DBNull.Value }, new object[] { 9, DBNull.Value }))
                .Returns("from VW_BelraTor_E2G where userid", Table("lodeid", new object[] { 7 }, new object[] { 9 }, new object[] { 11 }))
                .Returns("not in", Table("lodeid,lodename", new object[] { 11, "North" }));
            int count = 0;
            // Page 2 of size 10, on the view picked by the last argument "E2G", with the caller's
            // condition passed as text.
            DataTable page = new Belrator_btypelode().Getlodecus(stock, "userid='u1'", 10, 2, ref count, "E2G");

            // Lodes 7 and 9 had no order, so one batch numbers them 1 and 2 in the order they were
            // read. The caller's condition is appended to each update text as given.
            Assert.Equal(" update Belrator_btypelode set OrderbyLode=1 where lodeid=7 userid='u1'  update Belrator_btypelode set OrderbyLode=2 where lodeid=9 userid='u1' ", stock.Statements[1].Sql);
            // The count is the number of rows the E2G view returned, which is three.
            Assert.Equal(3, count);
            // For page 2 of size 10, the (2-1)*10 = 10 leading lodes are skipped with a "not in
            // (select top 10 …)" subquery, and the caller's condition is repeated after it.
            Assert.Equal("select top 10  lodeid,lodename,webname,edition,customname,OrderbyLode from VW_BelraTor_E2G where lodeid  not in (select top 10 lodeid from VW_BelraTor_E2G where userid='u1') and userid='u1'", stock.Last.Sql);
            Assert.Equal("North", page.Rows[0]["lodename"]);

            new Belrator_btypelode().GetSimpleLodeListById(stock, "anhua_mivimex", "S1", 10, 1, ref count);
            // The simple list query adds a union all branch whose fixed values are all '0'.
            Assert.Contains(" union all  SELECT '0' as rownumber,'0' as billrecordid,", stock.Last.Sql);
            int sort = 0;
            new Belrator_btypelode().GetEmBaiCusPlanById(stock, "P1", ref sort);
            // GetEmBaiCusPlanById filters plan rows on isplancurrent equal to the given id.
            Assert.Contains("on b.billrecordid = c.billrecordid where  b.isplancurrent = 'P1'", stock.Last.Sql);
        }

        [Fact]
        public void RouteCustomers_EditionPicksTheRouteColumn_AndDeletionNeedsNumericIds()
        {
            var dal = new Belrator_btypelode();
            var stock = new SqlServerStandIn();
            // The edition string picks the column the route id is compared with. "b_QHT2_j" uses
            // CBCUSNO, with the apostrophe doubled.
            dal.GetLodeCusList(stock, "R'1", "b_QHT2_j");
            Assert.EndsWith("(CBCUSNO = 'R''1')", stock.Last.Sql);
            // "ykt_j" compares against CBUSER after ISNULL turns a missing value into ''.
            dal.GetLodeCusList(stock, "R1", "ykt_j");
            Assert.EndsWith("ISNULL(CBUSER,'') ='R1'", stock.Last.Sql);
            // Any other edition uses CBMEMO, and a null route id is compared as the empty string.
            dal.GetLodeCusList(stock, null, "other");
            Assert.EndsWith("ISNULL(CBMEMO,'') =''", stock.Last.Sql);

            // A non-numeric id makes DelCusLode return false before anything is sent. The
            // statement count stays at the three route queries above.
            Assert.False(dal.DelCusLode(stock, "1 or 1=1", "2"));
            Assert.Equal(3, stock.Statements.Count);
            // Numeric ids pass, and exactly one delete is added. Note the argument order: the
            // second argument goes to lodeid and the first to num.
            Assert.True(dal.DelCusLode(stock, "5", "2"));
            Assert.Equal(4, stock.Statements.Count);
            Assert.Equal("delete from Belrator_btypelode where lodeid=2 and num=5", stock.Last.Sql);
        }

        [Fact]
        public void J014_FixedTemplates_KeyPicksTheQuery()
        {
            var dal = new Belrator_btypelode();
            // The goods answer is matched by the view name inside the template that the key
            // "web_get_payitemate9" selects.
            var stock = new SqlServerStandIn().Returns("h_Others_Goodstate", Table("Creatdate,product_id", new object[] { "2021-05-01", "P1" }));
            DataTable goods = dal.GetInsertData(stock, "web_get_payitemate9");
            Assert.StartsWith("select Creatdate,product_id,optID,", stock.Last.Sql);
            Assert.Equal("P1", goods.Rows[0]["product_id"]);

            // Each key chooses a fixed template. Here the template's own empty literals stand in
            // place of the stock, user and transfer ids.
            dal.GetInsertData(stock, "content_part.05");
            Assert.Equal("select * from p_Stock_TransferCompetence where Stock_id = '' and Userid='' and transfer_stockid = ''", stock.Last.Sql);
            dal.GetInsertData(stock, "web_get_payitemate3");
            Assert.EndsWith("and storageid = ''", stock.Last.Sql);
            // An unknown key still records a statement, but its text is empty, and the method
            // returns a table without rows.
            Assert.Empty(dal.GetInsertData(stock, "web_ratenoId_get").Rows);
            Assert.Equal("", stock.Last.Sql);
        }

        [Fact]
        public void J015_MemberProvisioning_CreatesStockAccountAndGrantsComeFromStores()
        {
            // One member row carries everything the provisioning copies. Its 10-character etypeid
            // begins with the five characters "ABCDE", which the grant lookup below relies on.
            DataTable members = Table("etypeid,stocknumbak,initime,uptime,editiontype,logo,setname,appimg,commentnum,levelid,cometype,cardname,interests,interestsby,richang",
                new object[] { "ABCDE12345", "100", "2021-01-01", "2022-01-01", "E", "L", "S", "A", "C", "1", "2", "K", "3", "4", "5" });
            var stock = new SqlServerStandIn()
                .Returns("insert into Belrator_stock", Table("n", new object[] { 1 }))
                .Returns("isWorN=1", Table("Selfid,iscomefrom", new object[] { "S9", "1" }, new object[] { "S8", "0" }));
            // The first argument names the edition. Under this value, store grants are issued, and
            // the method returns the text of the last statement it sent.
            string last = new Belrator_btypelode().InsertStrsql(stock, "财富1", members);

            // The stock row takes the etypeid, the current time, stocknumbak parsed as the number
            // 100, and both membership dates. The remaining flags are fixed and the key comes from
            // newid().
            Assert.EndsWith("values ('ABCDE12345',getdate(),100,0,0,0,'2021-01-01','2022-01-01',0,0,0,0,1,newid())", stock.Statements[0].Sql);
            Assert.Equal(" update Belrator_btype set etypeid='ABCDE12345' where Selfid='ABCDE12345' ", stock.Statements[1].Sql);
            // The grant lookup uses only the first five characters of the etypeid ('ABCDE') and
            // keeps only stores with isWorN=1.
            Assert.Equal("select * from Belrator_btype where etypeid='ABCDE' and isWorN=1", stock.Statements[3].Sql);
            // Of the two stores returned, only S9 has iscomefrom "1", so it is the only store that
            // gets a grant row. The Single assert below confirms that S8, with "0", gets none.
            Assert.Equal(" insert into Belrator_Ralmevel_btype(Selfid,etypeid,votype,usenum,createtime) values ('S9','ABCDE12345',1,0,getdate())", last);
            Assert.Equal(last, stock.Last.Sql);
            Assert.Single(stock.Statements, s => s.Sql.Contains("Belrator_Ralmevel_btype("));

            var other = new SqlServerStandIn();
            // Under another edition value, the provisioning must not send any empty statement.
            new Belrator_btypelode().InsertStrsql(other, "其他", members);
            Assert.DoesNotContain(other.Statements, s => s.Sql == "");
        }

        [Fact]
        public void J016_OrderDetailReport_FiltersBySeriesCountsAndPages()
        {
            // The database lookup answers "FD_ERP", and the count over the temp table answers 45
            // models.
            var stock = new SqlServerStandIn()
                .Returns("sys.databases", Table("name", new object[] { "FD_ERP" }))
                .Returns("count( Model)", Table("Number", new object[] { 45 }));
            int count = 0;
            // Page 3 of size 20, filtered by category (with an apostrophe) and an order-date
            // range.
            new Belrator_btypelode().WGetEmBaiCusDetailById(stock, "冉靖", "Cat'A", "2021-01-01", "2021-01-31", 20, 3, ref count);

            // The method first switches to the database the lookup found, so the temp table and
            // report queries run there.
            Assert.Equal("use [FD_ERP]", stock.Statements[1].Sql);
            string into = stock.Statements[3].Sql;
            // The temp table name is cut out between the first '[' and the first ']' of the
            // select-into. The tail of the name is not pinned, so only its prefix is checked.
            string table = into.Substring(into.IndexOf('['), into.IndexOf(']') + 1 - into.IndexOf('['));
            Assert.StartsWith("[TempManyeCustomerDetail_", table);
            Assert.StartsWith("select Model  into " + table + " from [dbo].[m_OrderFormDetail_new] where  CategoryName='Cat''A' and orderdate>='2021-01-01' and orderdate<='2021-01-31'", into);
            Assert.Equal(45, count);
            // Page 3 of size 20 skips (3-1)*20 = 40 rows and takes the next 20, ordered by
            // RowNumber.
            Assert.EndsWith("SELECT TOP 20 * FROM info WHERE RowNumber > 40 ORDER BY RowNumber", stock.Statements[stock.Statements.Count - 2].Sql);
            // The last statement drops the same temp table. The page read comes before it, at the
            // second-to-last position.
            Assert.Equal("DROP TABLE " + table, stock.Last.Sql);
        }

        [Fact]
        public void MemberOrderReport_StampsABatchCountsStampedRowsAndPagesWithOffset()
        {
            var stock = new SqlServerStandIn().Returns("select count(*) as num", Table("num", new object[] { 7 }));
            int count = 0;
            // Edition30, member "M1", page 2 of size 5. The count answer is 7.
            new Belrator_btypelode().YGetEmBaiCusDetailById(stock, TableNameDefine.ProessionalEdition.Edition30, "M1", "2021-01-01", "2021-01-31", 5, 2, ref count);

            Assert.DoesNotContain("ALTER", stock.AllSql);
            // The stamped batch is drawn from the member's orders into #tempmemcode, limited to
            // rows whose byte1 is still null.
            Assert.Contains("select top 15 EntryId into #tempmemcode", stock.Statements[1].Sql);
            Assert.Contains("and byte1 is null and OrderCode in (select m.Memcode from emmain10002 m inner join emform10002 e", stock.Statements[1].Sql);
            // the edition's date filter is not sent alone as a query
            Assert.StartsWith("select count(*) as num", stock.Statements[2].Sql);
            Assert.Equal(7, count);
            // Page 2 of size 5 skips (2-1)*5 = 5 rows with OFFSET and fetches 5.
            Assert.EndsWith("order by ID OFFSET 5 ROWS FETCH NEXT 5 ROWS ONLY", stock.Last.Sql);
        }

        [Fact]
        public void J017_ExcelExport_RebuildsTheTableAndCopiesTheEditionsRows()
        {
            var dal = new Belrator_btypelode();
            // The existence check for Belrator_ExcelTo is answered once, with the table name, so
            // the first export finds the table already there. The final read returns one row.
            var stock = new SqlServerStandIn()
                .Returns("select Belrator_ExcelTo", Table("name", new object[] { "Belrator_ExcelTo" }))
                .Returns("SELECT * FROM Belrator_ExcelTo", Table("id,orderid", new object[] { 1L, 9L }));
            DataTable rows = dal.WGetExcelEmBaiCusDetailById(stock, "CPW_1538", "B'1", "2021-01-01", "2021-01-31");

            // Because the table exists, it is dropped and created again. The column list comes
            // with per-column comments.
            Assert.Equal("drop TABLE Belrator_ExcelTo", stock.Statements[1].Sql);
            Assert.StartsWith("create TABLE Belrator_ExcelTo(id  [bigint] NOT NULL /* id */,orderid  [bigint] NOT NULL /* 生产订单 */,", stock.Statements[2].Sql);
            // For edition "CPW_1538", the copy filters on the bill code, with its apostrophe
            // doubled, and on Cportindate within the range.
            Assert.EndsWith("tlst1) and Belrator_barcodeinstore.Billcode = 'B''1' and (Belrator_barcodeinstore.Cportindate BETWEEN '2021-01-01' and '2021-01-31')", stock.Statements[3].Sql);
            Assert.Equal(9L, rows.Rows[0]["orderid"]);

            // The single queued existence answer was used up by the first export. This second
            // export therefore finds no table and sends no drop after the first five statements.
            dal.WGetExcelEmBaiCusDetailById(stock, "CPW_1620", "B1", "2021-02-01", "2021-02-28");
            Assert.DoesNotContain(stock.Statements.Skip(5), s => s.Sql.StartsWith("drop"));
            // For "CPW_1620", the copy filters only on Cversion in the range, and no bill code is
            // appended. The final read follows this insert.
            Assert.EndsWith("tlst1) and (Belrator_barcodecutever.Cversion BETWEEN '2021-02-01' and '2021-02-28')", stock.Statements[stock.Statements.Count - 2].Sql);
        }

        // ---- Belrator_BtypeSign (statement texts are hidden strings; only the values and outcomes are checked) ----

        [Fact]
        public void J018_VisitSignIn_CarriesTheVisitAndReportsTheRowsWritten()
        {
            var dal = new Belrator_BtypeSign();
            // With no fragment, the counts are handed out in call order. The first sign-in writes
            // one row and the second writes none.
            var stock = new SqlServerStandIn().Affects(null, 1).Affects(null, 0);
            Assert.True(dal.AddBtypeSign(stock, "E17", "B23", "35", "No.5 East Rd"));
            Assert.False(dal.AddBtypeSign(stock, "E17", "B23", "35", "No.5 East Rd"));

            string sql = stock.Last.Sql;
            Assert.Contains("35", sql);
            Assert.Contains("No.5 East Rd", sql);
            // Both the employee id and the customer id appear exactly twice in the statement text.
            Assert.Equal(2, sql.Split(new[] { "E17" }, StringSplitOptions.None).Length - 1);
            Assert.Equal(2, sql.Split(new[] { "B23" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void J019_SignInHistory_FiltersByTheGivenIdsOverThePeriod()
        {
            var stock = new SqlServerStandIn();
            // An empty employee id drops the employee filter, and only the customer id and the
            // period remain. With no registered answer, the result has no rows.
            DataTable none = new Belrator_BtypeSign().GetBtypeSign(stock, "", "B23", "2021-05-01", "2021-05-31", "");
            Assert.Empty(none.Rows);
            string sql = Assert.Single(stock.Statements).Sql;
            Assert.Contains("B23", sql);
            // Each bound of the period appears twice in the single statement.
            Assert.Equal(2, sql.Split(new[] { "2021-05-01" }, StringSplitOptions.None).Length - 1);
            Assert.Equal(2, sql.Split(new[] { "2021-05-31" }, StringSplitOptions.None).Length - 1);

            new Belrator_BtypeSign().GetBtypeSign(stock, "E17", "B23", "2021-05-01", "2021-05-31", "");
            Assert.Contains("E17", stock.Last.Sql);
        }

        [Fact]
        public void J020_SalesStatistics_RunTheStepsInOrderAndReturnTheReadStep()
        {
            // Five write steps each report one changed row. The sixth answer supplies the table
            // the read step returns.
            var stock = new SqlServerStandIn()
                .Affects(null, 1).Affects(null, 1).Affects(null, 1).Affects(null, 1).Affects(null, 1)
                .Returns(null, Table("PtypeName,Qty", new object[] { "Tea", 12 }));
            DataTable sold = new Belrator_BtypeSign().GetPtypeSale(stock, "B23", "E17", "PJ9", "2021-05-01", "2021-05-31", "");

            // Seven statements are sent in total. The fourth carries the filter, in which the plan
            // id appears twice next to the customer, employee and both dates.
            Assert.Equal(7, stock.Statements.Count);
            string filter = stock.Statements[3].Sql;
            Assert.Equal(2, filter.Split(new[] { "PJ9" }, StringSplitOptions.None).Length - 1);
            foreach (string value in new[] { "B23", "E17", "2021-05-01", "2021-05-31" })
                Assert.Contains(value, filter);
            Assert.Equal(12, sold.Rows[0]["Qty"]);

            var lode = new SqlServerStandIn();
            // The per-lode variant sends six statements. The second contains the lode id twice.
            new Belrator_BtypeSign().GetPtypeSaleSign(lode, "L4", "E17", "2021-05", "");
            Assert.Equal(6, lode.Statements.Count);
            Assert.Equal(2, lode.Statements[1].Sql.Split(new[] { "L4" }, StringSplitOptions.None).Length - 1);
        }

        // ---- Belrator_SignCount ----

        [Fact]
        public void J090_SignInRecords_AddCheckAndRead()
        {
            var dal = new Belrator_SignCount();
            // The identity answer is 15m. The "if exists" answer is a single row holding 1. The
            // read for Nub 15 returns a full row whose Comment is an empty string.
            var stock = new SqlServerStandIn()
                .Returns("insert into Belrator_SignCount", Table("id", new object[] { 15m }))
                .Returns("if exists", Table("r", new object[] { 1 }))
                .Returns("where Nub=15", Table("Nub,EmployeeID,EmployeeName,DepartmentID,DepartmentName,Time,Comment,obligate,obligate1,obligate2,obligate3,obligate4,obligate5,obligate6",
                    new object[] { 15, "E1", "Ann", "D1", "Sales", "2021-05-01", "", "GPS", null, null, null, null, null, null }));
            var model = new AndroidSevice.Model.Belrator_SignCount { EmployeeID = "E'1", Time = "2021-05-01", obligate = "GPS" };

            Assert.Equal(15, dal.Add(stock, model));
            // Only the fields that are set on the model appear in the insert, with the apostrophe
            // in the employee id doubled.
            Assert.Equal("insert into Belrator_SignCount(EmployeeID,Time,obligate) values ('E''1','2021-05-01','GPS');select @@IDENTITY", stock.Last.Sql);
            Assert.True(dal.Exists(stock, model));
            // Existence is judged by employee id together with the time value.
            Assert.StartsWith("if exists(select * from Belrator_SignCount where EmployeeID='E''1'  and time='2021-05-01')", stock.Last.Sql);

            AndroidSevice.Model.Belrator_SignCount read = dal.GetModel(stock, 15);
            Assert.Equal("Sales", read.DepartmentName);
            // An empty string in the row comes back as null on the model.
            Assert.Null(read.Comment);
            // No row is registered for Nub 16, so GetModel returns null.
            Assert.Null(dal.GetModel(stock, 16));
        }

        [Fact]
        public void SignInFlagUpdate_ReportsWhetherARowChanged()
        {
            // Each zero applies to one matching update only. The second call of each Update
            // reports a change, so the method returns true.
            var stock = new SqlServerStandIn().Affects("update Belrator_SignCount", 0).Affects("update  [QianCount]", 0);
            Assert.False(new Belrator_SignCount().Update(stock, "E1", "2021-05-01", "H5"));
            // LanvaTro.SignCount writes the same flag into [QianCount].[Obligate2] instead of
            // obligate.
            Assert.False(new LanvaTro.SignCount().Update(stock, "E1", "2021-05-01", "H5"));

            Assert.True(new Belrator_SignCount().Update(stock, "E1", "2021-05-01", "H5"));
            Assert.Equal("update Belrator_SignCount set obligate='H5' where EmployeeID='E1' and time='2021-05-01'", stock.Last.Sql);
            Assert.True(new LanvaTro.SignCount().Update(stock, "E1", "2021-05-01", "H5"));
            Assert.Equal("update  [QianCount] set [Obligate2]='H5' where [EmployeeID]='E1' and [Time]='2021-05-01'", stock.Last.Sql);
        }

        [Fact]
        public void J091_CheckInOut_AddCloseTheDayAndCheckToday()
        {
            var dal = new Belrator_SignCount();
            var model = new AndroidSevice.Model.Belrator_Attdance { EmployeeID = "E1", Signtype = "1", Time = "2021-05-03 18:05:00", Address = "No.5 'East' Rd" };
            // The identity answer is 8m. The end-time update reports one changed row.
            var stock = new SqlServerStandIn()
                .Returns("insert into Belrator_Attendance", Table("id", new object[] { 8m }))
                .Affects("set Endtime", 1);

            Assert.Equal(8, dal.AttendanceAdd(stock, model));
            // The apostrophes around East in the address are doubled inside the literal.
            Assert.Equal("insert into Belrator_Attendance(EmployeeID,Signtype,Time,Address) values ('E1','1','2021-05-03 18:05:00','No.5 ''East'' Rd');select @@IDENTITY", stock.Last.Sql);
            Assert.Equal(1, dal.UpdateEndTime(stock, model));
            // The update keeps the full time as Endtime and matches the row by the date part only,
            // the first 10 characters in style 120.
            Assert.Equal("update dbo.Belrator_Attendance set Endtime= '2021-05-03 18:05:00' where EmployeeID='E1' and convert(varchar(10),Time,120)='2021-05-03'", stock.Last.Sql);
            // No row is registered for today's check, so TodayExists returns false.
            Assert.False(dal.TodayExists(stock, model));
            Assert.Contains("where EmployeeID='E1'  and Convert(varchar(10),time,120)='2021-05-03')", stock.Last.Sql);
        }

        [Fact]
        public void J092_WorkCalendar_WeekdaysHolidaysAndCycle()
        {
            var dal = new Belrator_SignCount();
            // Four answers set up the week list, the day-type query, the holiday days of May (one
            // day plus a null) and the cycle length.
            var stock = new SqlServerStandIn()
                .Returns("SELECT week FROM", Table("week", new object[] { "1,2,3,4,5" }))
                .Returns("datename(dw,@weeks)", Table("d", new object[] { "0" }))
                .Returns("MOUTH = '2021-05-01'", Table("days", new object[] { "01" }, new object[] { DBNull.Value }))
                .Returns("MonsInterval", Table("MonsInterval", new object[] { "7" }));

            // "6" is not in the list "1,2,3,4,5", so the day is not a working weekday.
            Assert.False(dal.ifweeks(stock, "6"));
            // ifdate passes the date as @weeks. The registered "0" answer makes it return false.
            Assert.False(dal.ifdate(stock, "2021-05-01"));
            Assert.Equal("2021-05-01", stock.Last.Parameters["@weeks"]);
            // The holiday days are joined with commas on both sides and the null entry is skipped,
            // which gives ",01,".
            Assert.Equal(",01,", dal.ifdatecount(stock, "2021-05-01"));
            Assert.Equal("7", dal.GetZHOUQI(stock));
            // ifdatejiaban asks for the weekday name of the day before the date. The answer
            // "Friday" makes it return true.
            Assert.True(dal.ifdatejiaban(stock.Returns(null, Table("d", new object[] { "Friday" })), "2021-05-01"));
            Assert.Equal("SELECT datename(dw,cast(@weeks as datetime)-1)", stock.Last.Sql);

            var empty = new SqlServerStandIn();
            // With no week row at all, every weekday counts as working, and the cycle length falls
            // back to "0".
            Assert.True(dal.ifweeks(empty, "6"));
            Assert.Equal("0", dal.GetZHOUQI(empty));
        }

        [Fact]
        public void J093_MonthlyReport_PivotsDaysMarksThemAndStoresTheMonthRow()
        {
            // Each state string gives two comma pairs separated by ';'. Index 0 is unused, so
            // state[d] lines up with day d. Days with no entry get "".
            string[] state = new string[32];
            state[1] = "0,5;0,3"; state[2] = "1,12;1,0"; state[3] = "2,0;2,0"; state[31] = "3,0;0,0";
            object[][] days = Enumerable.Range(1, 31)
                .Select(d => new object[] { "E1", "Ann", "Sales", d.ToString("00"), "", "", "", "", state[d] ?? "", "" }).ToArray();
            var stock = new SqlServerStandIn()
                .Returns("vBelrator_Attendance", Table("EmployeeID,EmployeeName,d,i1,q11,q1,q2,w,q,w1", days))
                .Returns("recordCount=count(1)", Table("recordCount", new object[] { 12 }))
                .Returns("select top 10 *", Table("id,EmployeeName", new object[] { 3, "Ann" }));
            int count = 0;
            // March 2021, employee "E1", page 2 of size 10. The count answer is 12.
            DataTable page = new Belrator_SignCount().GetNewAttendanceData(stock, "2021-03", "E1", 10, 2, ref count, "");

            // Exactly one row is stored for the month in Belrator_month.
            string insert = stock.Statements.Single(s => s.Sql.StartsWith("insert into Belrator_month")).Sql;
            Assert.Contains("jj,kk,ll,mm,nn,obligate,", insert);
            // The first day's two pairs produce two marks, the second day's produce '√' and an
            // empty mark, and so on in day order.
            Assert.Contains("values ('E1','Ann','√','O','√','',", insert);
            // day 31 of a past month is marked; then the six counters
            Assert.EndsWith("'','','√','1','1','1','0','0','1')", insert);
            // The count is read from the recordCount answer, not from the number of rows.
            Assert.Equal(12, count);
            // Page 2 of size 10 skips the first 10 employee ids. The page read is followed by one
            // more statement.
            Assert.Contains("id not in (select top 10 id from Belrator_employee", stock.Statements[stock.Statements.Count - 2].Sql);
            Assert.Equal("Ann", page.Rows[0]["EmployeeName"]);
        }

        [Fact]
        public void MonthlyReport_DayCountFollowsTheMonthLength()
        {
            int count = 0;
            // February 2020 has 29 days, so the per-day statements stop at day(time)=29.
            var leap = new SqlServerStandIn().Returns("recordCount=count(1)", Table("n", new object[] { 0 }));
            new Belrator_SignCount().GetNewAttendanceData(leap, "2020-02", "", 10, 1, ref count, "");
            Assert.Contains("DepartmentName as d,SBTime as i1", leap.Statements[0].Sql);
            Assert.Contains("day(time)=29;", leap.AllSql);
            Assert.DoesNotContain("day(time)=30;", leap.AllSql);

            // 28 days: the same begin/end columns
            var plain = new SqlServerStandIn();
            new Belrator_SignCount().GetExcelAttendanceData(plain, "2021-02", "");
            Assert.Contains("DepartmentName as d,SBTime as i1", plain.Statements[0].Sql);
            Assert.Contains("day(time)=28;", plain.AllSql);
            Assert.DoesNotContain("day(time)=29;", plain.AllSql);
        }

        // ---- LanvaTro.SignCount ----

        [Fact]
        public void J259_SignInReports_FilterByPeriodAndEmployeesAndPage()
        {
            var dal = new LanvaTro.SignCount();
            var stock = new SqlServerStandIn()
                .Returns("F_AwayPlugCount", Table("Nub,EmployeeID,H5CountHeji", new object[] { 1, "E1", 4 }))
                .Returns("count(*) as recordCount", Table("recordCount", new object[] { 23 }));
            // The end date ends with an apostrophe, which is doubled inside its literal. The
            // employee list is split on commas, trimmed and joined back without spaces.
            DataTable top = dal.GetQIanCount(stock, "2021-05-01", "2021-05-31'", "7, 'O''Neil'");
            Assert.Contains("where Time BETWEEN '2021-05-01' AND '2021-05-31''' AND EmployeeID in (7,'O''Neil')", stock.Last.Sql);
            Assert.Equal(4, top.Rows[0]["H5CountHeji"]);

            int count = 0;
            // The first argument is used as the whole where-clause. Page 3 of size 10 is
            // requested.
            dal.GetQIanCount(stock, "where EmployeeID='E1'", 10, 3, ref count, "");
            Assert.Equal(23, count);
            Assert.Contains("FROM [QianCount] where EmployeeID='E1' ) counted", stock.Statements[stock.Statements.Count - 2].Sql);
            // Page 3 of size 10 excludes the (3-1)*10 = 20 smallest Nub values through a NOT IN
            // subquery.
            Assert.EndsWith("FROM [QianCount] where EmployeeID='E1' ) filtered WHERE (Nub NOT IN ( SELECT top 20 Nub FROM (SELECT [Nub],[EmployeeID],[EmployeeName],[DepartmentID],[DepartmentName],[Time],[IP],[GPS],[Obligate1],[Obligate2],[Obligate3],[Obligate4],[Obligate5],[Obligate6]  FROM [QianCount] where EmployeeID='E1' ) skipped  order by [Nub] ))", stock.Last.Sql);
        }

        [Fact]
        public void J260_SignInRecords_MapIpAndGpsBothWays()
        {
            var dal = new LanvaTro.SignCount();
            // The max Nub answer is 32, the identity answer is 31m, and the read of Nub 31 returns
            // a row with IP, GPS and Obligate2 filled.
            var stock = new SqlServerStandIn()
                .Returns("max(Nub)", Table("m", new object[] { 32 }))
                .Returns("insert into [QianCount]", Table("id", new object[] { 31m }))
                .Returns("where [Nub]=31", Table("Nub,EmployeeID,EmployeeName,DepartmentID,DepartmentName,Time,IP,GPS,Obligate1,Obligate2,Obligate3,Obligate4,Obligate5,Obligate6",
                    new object[] { 31, "E1", null, null, null, "2021-05-01 08:00", "10.0.0.8", "28.2,112.9", null, "H5", null, null, null, null }));
            var model = new AndroidSevice.Model.Belrator_SignCount { EmployeeID = "E1", Time = "2021-05-01 08:00", Comment = "10.0.0.8", obligate = "28.2,112.9" };

            Assert.Equal(32, dal.GetMaxId(stock));
            // Add maps the model's Comment to [IP] and obligate to [GPS].
            Assert.Equal(31, dal.Add(stock, model));
            Assert.Equal("insert into [QianCount] ([EmployeeID],[Time],[IP],[GPS]) values ('E1','2021-05-01 08:00','10.0.0.8','28.2,112.9');select @@IDENTITY", stock.Last.Sql);
            // GetModel maps back the other way: IP to Comment, GPS to obligate, and Obligate2 to
            // obligate2. The null EmployeeName stays null.
            AndroidSevice.Model.Belrator_SignCount read = dal.GetModel(stock, 31);
            Assert.Equal("10.0.0.8", read.Comment);
            Assert.Equal("28.2,112.9", read.obligate);
            Assert.Equal("H5", read.obligate2);
            Assert.Null(read.EmployeeName);
        }

        [Fact]
        public void SignInRecordDelete_RunsOnTheGivenDatabase()
        {
            // Only the first delete reports zero changed rows. The repeat of the same delete
            // reports a change.
            var stock = new SqlServerStandIn().Affects("delete from [QianCount]", 0);
            var dal = new LanvaTro.SignCount();
            Assert.False(dal.Delete(stock, 2));
            Assert.True(dal.Delete(stock, 2));
            Assert.Equal("delete from [QianCount]  where [Nub]=2", stock.Last.Sql);
            // The id list is inserted into the in-list exactly as given.
            Assert.True(dal.DeleteList(stock, "1,'3'"));
            Assert.Equal("delete from [QianCount] where [Nub] in (1,'3')  ", stock.Last.Sql);
        }

        [Fact]
        public void J261_GenericReads_AppendTheCallersClause()
        {
            var dal = new LanvaTro.SignCount();
            var stock = new SqlServerStandIn().Returns("[Custom]", Table("CustomID,Name", new object[] { "C1", "Shop" }));
            // The clause is appended directly after the table name, so it must bring its own
            // "where".
            DataTable custom = dal.GetCustom(stock, " where Deleted=0");
            Assert.Equal("SELECT * FROM [Custom] where Deleted=0", stock.Last.Sql);
            Assert.Equal("Shop", custom.Rows[0]["Name"]);
            dal.GetPtype(stock, "where PtypeID='P1'");
            Assert.Equal("select * from Ptype  where PtypeID='P1'", stock.Last.Sql);
        }

        // ---- Belrator_UserKaoQin (statement texts and result codes are hidden strings) ----

        [Fact]
        public void J105_ClockIn_ReportsAServerErrorInTheMessage_AndTheRemarkCarriesItsValues()
        {
            var dal = new Belrator_UserKaoQin();
            // The empty fragment makes the first statement fail. The method turns the failure into
            // a single answer instead of throwing.
            var refused = new SqlServerStandIn().Fails("");
            var answer = Assert.Single(dal.SubmitUserKaoQin(refused, "ed", "U1", "1", "112.9", "28.2", "Main St", "30", "", "", "", "", "13800000000"));
            // The message carries the server error text after "server refused: ". With an empty
            // error that is the prefix alone, and Detail repeats it.
            Assert.Equal("server refused: ", answer.MsgType);
            Assert.Equal(answer.MsgType, answer.Detail);
            // After the failure nothing more is sent.
            Assert.Single(refused.Statements);

            // The first explanation saves one row and the second saves none, so their Success
            // values differ while the message type stays empty.
            var stock = new SqlServerStandIn().Affects(null, 1).Affects(null, 0);
            var saved = Assert.Single(dal.SubmitKaoQinSay(stock, "ed", "U1", "1", "S9", "late bus", "2021-05-03"));
            var lost = Assert.Single(dal.SubmitKaoQinSay(stock, "ed", "U1", "1", "S9", "late bus", "2021-05-03"));
            Assert.Equal("", saved.MsgType);
            Assert.NotEqual(saved.Success, lost.Success);
            foreach (string value in new[] { "late bus", "2021-05-03", "U1" })
                Assert.Contains(value, stock.Last.Sql);
        }

        [Fact]
        public void J106_WorkCalendarRules_WeekListAndDefaultsWithoutRows()
        {
            var dal = new Belrator_UserKaoQin();
            // Each ifweeks call uses up one of the two week answers. Tue is in the list and Sun is
            // not.
            var calendar = new SqlServerStandIn()
                .Returns(null, Table("week", new object[] { "Mon,Tue,Wed" }))
                .Returns(null, Table("week", new object[] { "Mon,Tue,Wed" }));
            Assert.True(dal.ifweeks(calendar, "Tue"));
            Assert.False(dal.ifweeks(calendar, "Sun"));

            // With nothing registered, the calendar checks fall back to their defaults: every
            // weekday and date counts as working, no date is overtime, and no login id is found.
            var empty = new SqlServerStandIn();
            Assert.True(dal.ifweeks(empty, "Sun"));
            Assert.True(dal.ifdates(empty, "2021-05-01"));
            Assert.True(dal.ifdatesjiaban(empty, "2021-05-01"));
            Assert.False(dal.ifdatejiaban(empty, "2021-05-01"));
            Assert.False(dal.ifloginids(empty, "U1"));
            // The login check query carries the login id in its text.
            Assert.Contains("U1", empty.Last.Sql);
            Assert.False(dal.GetIfQian(empty, "2021-05-01", "U1", "1"));
        }

        [Fact]
        public void J107_AttendanceList_RunsOnlyAfterThePreparingProcedure()
        {
            var dal = new Belrator_UserKaoQin();
            // The preparing procedure is the first statement, and it fails.
            var refused = new SqlServerStandIn().Fails("");
            // On failure, the list comes back as an empty table.
            Assert.Empty(dal.GetUserKaoQinList(refused, "ed", "U1", "2021-05-01", "2021-05-31", "0", "", "").Rows);
            var procedure = Assert.Single(refused.Statements);
            // The procedure is sent as a stored procedure with exactly the two dates as
            // parameters, in order.
            Assert.Equal(CommandType.StoredProcedure, procedure.Type);
            Assert.Equal(new object[] { "2021-05-01", "2021-05-31" }, procedure.Parameters.Values.ToArray());

            // When the procedure succeeds, the second statement reads the list. The answer is
            // matched by the login id in its text.
            var stock = new SqlServerStandIn().Returns("U1", Table("LoginID,State", new object[] { "U1", "1" }));
            DataTable list = dal.GetUserKaoQinList(stock, "ed", "U1", "2021-05-01", "2021-05-31", "0", "", "");
            Assert.Equal(2, stock.Statements.Count);
            Assert.Contains("2021-05-31", stock.Last.Sql);
            Assert.Equal("U1", list.Rows[0]["LoginID"]);

            // Seven answers are handed out in call order, and only the last one is a count. The
            // six statements before it get empty tables or one changed row.
            var allEmployees = new SqlServerStandIn()
                .Returns(null, new DataTable()).Returns(null, new DataTable()).Affects(null, 1)
                .Returns(null, new DataTable()).Returns(null, new DataTable()).Returns(null, new DataTable())
                .Returns(null, Table("n", new object[] { 9 }));
            int total = 0;
            dal.GetYCAttendanceData(allEmployees, "2021-05", "", 20, 1, ref total, "");
            // The total comes from the seventh statement's value, 9.
            Assert.Equal(9, total);
        }

        [Fact]
        public void PunchList_TakesTheCountThenThePage()
        {
            // Five answers in call order: two preparing steps, one write, the count (57), and the
            // page read.
            var stock = new SqlServerStandIn()
                .Returns(null, new DataTable()).Affects(null, 1).Returns(null, new DataTable())
                .Returns(null, Table("n", new object[] { 57 }))
                .Returns(null, Table("LoginID", new object[] { "U1" }));
            int count = 0;
            DataTable page = new Belrator_UserKaoQin().GetPunchListByUser(stock, "", "2021-05-01", "2021-05-31", "x", 20, 3, ref count, "");
            Assert.Equal(57, count);
            Assert.Equal(5, stock.Statements.Count);
            // Page 3 of size 20 puts the offset 40 into the page query.
            Assert.Contains("40", stock.Last.Sql);
            Assert.Equal("U1", page.Rows[0]["LoginID"]);

            // Without start or end dates, the count (4) is still read from the fourth answer.
            var noStart = new SqlServerStandIn()
                .Returns(null, new DataTable()).Affects(null, 1).Returns(null, new DataTable())
                .Returns(null, Table("n", new object[] { 4 }));
            new Belrator_UserKaoQin().GetPunchListByUser(noStart, "", "", "", "x", 20, 1, ref count, "");
            Assert.Equal(4, count);
        }

        // ---- Belrator_CustomerSetType / Belrator_CustomerUnionType ----

        [Fact]
        public void J026_CustomerClasses_CountPageAndLookUpByName()
        {
            var dal = new Belrator_CustomerSetType();
            // The count answer is 14 and the page answer is one class named Retail.
            var stock = new SqlServerStandIn()
                .Returns("select count(nub)", Table("n", new object[] { 14 }))
                .Returns("select top 5", Table("nub,fullName", new object[] { 6, "Retail" }));
            int count = 0;
            DataTable page = dal.GetData(stock, " and TypeId_='appType'", 5, 2, ref count, " order by nub");

            Assert.Equal(14, count);
            // Page 2 of size 5 skips (2-1)*5 = 5 nubs. The caller's filter and ordering appear
            // both inside the subquery and after it.
            Assert.Equal("select top 5 * from Belrator_CustomerSetType  where TypeId_ not in (select top 5 nub from Belrator_CustomerSetType  where deleted<=0  and obligate1<=2   and TypeId_='appType' order by nub) where deleted<=0  and obligate1<=3  and TypeId_='appType' order by nub", stock.Last.Sql);
            Assert.Equal("Retail", page.Rows[0]["fullName"]);
            // Ifexists strips the quotes around the name before building its own literal. No row
            // is registered for that query, so it returns false.
            Assert.False(dal.Ifexists(stock, "'Retail'"));
            Assert.Equal("select * from Belrator_CustomerSetType where fullName='Retail' and obligate1<= 4 ", stock.Last.Sql);
        }

        [Fact]
        public void J027_CustomerClassWrites_ImageBoundAndNullFieldsCleared()
        {
            var dal = new Belrator_CustomerSetType();
            var stock = new SqlServerStandIn();
            byte[] image = { 1, 2, 3 };
            // Text fields go in as N'…' literals, with braces kept and apostrophes doubled. The
            // image is bound as @ImageStream.
            Assert.Equal(1, dal.AddSeal(stock, "appType", "Shop {A}", image, "O'Neil"));
            Assert.Equal("insert into Belrator_CustomerSetType ([TypeId_],[fullName],[typeimage],[comment]) values (N'appType',N'Shop {A}',@ImageStream,N'O''Neil')", stock.Last.Sql);
            // The parameter holds the same byte array instance the caller passed.
            Assert.Same(image, stock.Last.Parameters["@ImageStream"]);

            stock.Affects("update", 0);
            // Every model field that is not set is written as the keyword null. The zero changed
            // rows makes Update return false.
            Assert.False(dal.Update(stock, new AndroidSevice.Model.BtypeClassModel { nub = "6", fullname = "Retail", obligate1 = "1" }));
            Assert.Equal("update Belrator_CustomerSetType set TypeId_= null ,fullName='Retail',typeimage= null ,comment= null ,deleted= null ,obligate1='1',imageaddress= null  where nub='6'", stock.Last.Sql);
            // deldataNub marks the row through obligate1 instead of deleting it. The nub is
            // written without quotes.
            Assert.True(dal.deldataNub(stock, "6"));
            Assert.Equal("update Belrator_CustomerSetType set [obligate1]=6 where nub=6", stock.Last.Sql);
        }

        [Fact]
        public void J028_AllianceTypes_ActiveOnesWithTheCallersFilter()
        {
            var stock = new SqlServerStandIn().Returns("ERP_S_Customer_Alliance", Table("Id,Name", new object[] { 2, "Gold" }));
            DataSet types = new Belrator_CustomerUnionType().GetCYList(stock, " and Id=2");
            // Only rows with Status above zero are read, and the caller's clause is appended after
            // that condition.
            Assert.Equal("select * from ERP_S_Customer_Alliance where Status > 0  and Id=2", stock.Last.Sql);
            Assert.Equal("Gold", types.Tables[0].Rows[0]["Name"]);
        }

        // ---- MyCustomerNetwork ----

        [Fact]
        public void J234_CustomerNetwork_AddAndPageByLoginAndType()
        {
            var dal = new MyCustomerNetwork();
            // The identity answer is 77m, the count is 3, and the page returns one customer.
            var stock = new SqlServerStandIn()
                .Returns("insert into T_BLL_MyCustomerNetwork", Table("id", new object[] { 77m }))
                .Returns("select count(*) as Expr1", Table("Expr1", new object[] { 3 }))
                .Returns("select top 10", Table("CustomID,CustomName", new object[] { "C1", "Shop" }));
            Assert.Equal(77, dal.Add(stock, new AndroidSevice.Model.MyCustomerNetwork { LoginID = "U1", CustomID = "C1", Tel = "138" }));
            Assert.Equal("insert into T_BLL_MyCustomerNetwork(LoginID,CustomID,Tel) values ('U1','C1','138');select @@IDENTITY", stock.Last.Sql);

            int count = 0;
            // An empty customer filter and type "0" leave only the login condition, with its
            // apostrophe doubled.
            DataTable page = dal.GetData(stock, "U'1", "", "0", 10, 2, ref count, "order by CustomID");
            Assert.Equal(3, count);
            Assert.EndsWith("where 1=1   and Loginid='U''1'", stock.Statements[1].Sql);
            // Page 2 of size 10 skips the first 10 CustomIDs. The login condition and the ordering
            // appear both inside and after the subquery.
            Assert.EndsWith("where 1=1   and Loginid='U''1' order by CustomID)   and Loginid='U''1' order by CustomID", stock.Last.Sql);
            Assert.Contains("CustomID not in (select top 10 CustomID from", stock.Last.Sql);
            Assert.Equal("Shop", page.Rows[0]["CustomName"]);
        }

        [Fact]
        public void J235_IndustryTypes_MaintainAndPage()
        {
            var dal = new MyCustomerNetwork();
            var stock = new SqlServerStandIn()
                .Returns("PtypeIndustryType where ID='4'", Table("ID,Name", new object[] { 4, "Food" }))
                .Returns("select count(*) from PtypeIndustryType", Table("n", new object[] { 9 }));
            // One row answers the lookup of ID 4, so IfExists returns true.
            Assert.True(dal.IfExists(stock, "4"));
            Assert.True(dal.insert(stock, "Tea'n"));
            Assert.Equal(" insert into PtypeIndustryType (Name,Deleted) values ('Tea''n','0') ", stock.Last.Sql);
            // Every later update of PtypeIndustryType changes no row, so UpdateData returns false.
            stock.Affects("update PtypeIndustryType", 0);
            Assert.False(dal.UpdateData(stock, "4", "Drinks"));

            int count = 0;
            dal.GetDataIndustryType(stock, " and Deleted='0'", 5, 3, ref count, " order by ID");
            Assert.Equal(9, count);
            Assert.Equal("select count(*) from PtypeIndustryType where 1 = 1 and Deleted='0'", stock.Statements[3].Sql);
            // Page 3 of size 5 skips (3-1)*5 = 10 IDs. The count statement is the fourth statement
            // on this stock.
            Assert.Equal("select top 5 * from PtypeIndustryType where ID not in (select top 10 ID from PtypeIndustryType where 1=1  and Deleted='0' order by ID)  and Deleted='0' order by ID", stock.Last.Sql);
        }

        // ---- Belrator_EmBaiCusPlan_list, Belrator_Latitude, Belrator_LatitudeDal ----

        [Fact]
        public void J048_VisitPlans_DeletingTheLastDetailClosesTheHeader()
        {
            var dal = new Belrator_EmBaiCusPlan_list();
            // The detail delete removes two rows, then the header update changes one.
            var stock = new SqlServerStandIn().Affects("customerid='C1'", 2).Affects("set Deleted ='1'", 1);
            Assert.True(dal.deldata(stock, "B1", "C1", "2021-05"));
            // The delete and the check for any remaining detail of the bill go as one batch. The
            // details are matched by customer, month prefix and plan type 3.
            Assert.Equal("delete [Belrator_WorkPlan_list] where billid='B1' and customerid='C1' and StrDate like'2021-05%' and Plan_Type='3';select  top 1 * from [Belrator_WorkPlan_list] where billid='B1'", stock.Statements[1].Sql);
            Assert.Equal("update  [Belrator_EmBaiCusPlan_list] set Deleted ='1' where billid='B1'", stock.Last.Sql);

            // When a detail row remains, the header is not closed, so only the two statements
            // before the batch's follow-up are sent.
            var kept = new SqlServerStandIn().Returns("select  top 1", Table("billid", new object[] { "B1" }));
            Assert.True(dal.deldata(kept, "B1", "C1", "2021-05"));
            Assert.Equal(2, kept.Statements.Count);

            Assert.True(dal.saveEmBaiCusPlan(stock, "B'1", "2021-05-01", "2021-05-31", "C1", "Shop", 30));
            // The plan header is written with fixed status values, the day count 30 as a number,
            // and the bill id with its apostrophe doubled.
            Assert.Equal("insert into   [Belrator_EmBaiCusPlan_list] values('2021-05-01','2021-05-31','1','C1','Shop','0','0',30 ,'','B''1','','')", stock.Last.Sql);
        }

        [Fact]
        public void J055_LocationFeed_ReadsFixesAfterTheGivenTime()
        {
            var stock = new SqlServerStandIn().Returns("FROM Belrator_User", Table("BillID,Laitude", new object[] { "1", "28.2" }));
            DataSet feed = new Belrator_Latitude().GetCYList(stock, "2021-05-01 08:00'");
            // The time bound ends with an apostrophe, which is doubled, and only rows with
            // Statusid '0' are read.
            Assert.EndsWith("LocateTime>'2021-05-01 08:00''' and Statusid='0'", stock.Last.Sql);
            Assert.Equal("28.2", feed.Tables[0].Rows[0]["Laitude"]);
        }

        [Fact]
        public void J056_StoreCoordinates_SaveUpdateAndCheck()
        {
            var dal = new Belrator_LatitudeDal();
            // Each statement containing "Update" reports zero changed rows. A row exists only for
            // customer B1.
            var stock = new SqlServerStandIn().Affects("Update", 0).Returns("FBustomerid='B1'", Table("FBustomerid", new object[] { "B1" }));
            Assert.True(dal.savedata(stock, "B1", "112.9", "28.2"));
            Assert.Equal("insert into t_new_LatitudeLongitude(FBustomerid,Longitude,Latitude)values('B1','112.9','28.2')", stock.Last.Sql);
            // updata rewrites both coordinates for the customer. Zero changed rows gives false.
            Assert.False(dal.updata(stock, "B1", "113.0", "28.3"));
            Assert.Equal("Update  t_new_LatitudeLongitude set Latitude='28.3',Longitude='113.0' where FBustomerid='B1'", stock.Last.Sql);
            // isbtype takes the whole condition as text and is true only when a row comes back.
            Assert.True(dal.isbtype(stock, "FBustomerid='B1'"));
            Assert.False(dal.isbtype(stock, "FBustomerid='B2'"));
        }

        // ---- Belrator_ManageNotice / Belrator_ManageRecommended ----

        [Fact]
        public void J059_Notices_AddPageAndDeleteByIds()
        {
            var dal = new AndroidSevice.DAL.Belrator_ManageNotice();
            var stock = new SqlServerStandIn()
                .Returns("insert into Belrator_ManageNotice", Table("id", new object[] { 5m }))
                .Returns("select Count(*)", Table("n", new object[] { 30 }));
            // The identity answer is 5m. Only the three fields that are set are inserted.
            Assert.Equal(5, dal.Add(stock, new AndroidSevice.Model.Belrator_ManageNotice { NoticeTitle = "Holiday", ReciveID = "U1,U2", Time = "2021-05-01" }));
            Assert.Equal("insert into Belrator_ManageNotice(NoticeTitle,ReciveID,Time) values ('Holiday','U1,U2','2021-05-01');select @@identity", stock.Last.Sql);

            int count = 0;
            dal.GetTable(stock, "2021-05-01", "2021-05-31", 10, 2, ref count);
            Assert.Equal(30, count);
            // The count is taken over the same time range as the page.
            Assert.Contains("select Count(*) from Belrator_ManageNotice where Time between '2021-05-01' and '2021-05-31'", stock.AllSql);
            // Page 2 of size 10 skips the first 10 notices, with the newest first.
            Assert.Contains("(select top 10 Num from Belrator_ManageNotice", stock.Last.Sql);
            Assert.Contains("and Time  between '2021-05-01' and '2021-05-31' order by Num desc", stock.Last.Sql);

            // The id list is split on commas, quotes and spaces are trimmed, and each id is bound
            // as @NoticeID_ plus its position.
            Assert.True(dal.DeleteList(stock, "'N1', N2"));
            Assert.Equal("delete from Belrator_ManageNotice  where NoticeID_ in (@NoticeID_0,@NoticeID_1)  ", stock.Last.Sql);
            Assert.Equal("N1", stock.Last.Parameters["@NoticeID_0"]);
            Assert.Equal("N2", stock.Last.Parameters["@NoticeID_1"]);
        }

        [Fact]
        public void J060_Recommendations_CountPriorityReadAndUpdate()
        {
            var dal = new AndroidSevice.DAL.Belrator_ManageRecommended();
            // The count answer is 4, a priority-2 row exists, and the row with Num 3 has a null
            // image address.
            var stock = new SqlServerStandIn()
                .Returns("SELECT COUNT(*)", Table("n", new object[] { 4 }))
                .Returns("priority='2'", Table("Priority", new object[] { "2" }))
                .Returns("where Num=3", Table("Num,FullName,Price,ImagesAddress,Time,EmployeeName,Priority",
                    new object[] { 3, "Tea", "9.5", null, "2021-05-01", "Ann", "2" }));
            Assert.Equal(4, dal.GetCount(stock));
            Assert.True(dal.updatepriority(stock, "2"));
            // No row is registered for priority 9, so updatepriority returns false.
            Assert.False(dal.updatepriority(stock, "9"));

            AndroidSevice.Model.Belrator_ManageRecommended read = dal.GetModel(stock, 3);
            Assert.Equal("Tea", read.FullName);
            Assert.Null(read.ImagesAddress);
            Assert.True(dal.Update(stock, read));
            // Update writes the null image address as the keyword null and keys the row on Num.
            Assert.Equal("update Belrator_ManageRecommended set FullName='Tea', Price='9.5', ImagesAddress= null, Time='2021-05-01', EmployeeName='Ann', Priority='2'  where Num=3", stock.Last.Sql);
        }

        [Fact]
        public void J061_ProductInfo_ActiveCardsForAddressAndPrice()
        {
            var stock = new SqlServerStandIn().Returns("from ProductInfo", Table("Num,Telephone", new object[] { 1, "138" }));
            // The price ends with an apostrophe, which is doubled. Only rows in the given state
            // are returned.
            DataTable cards = new AndroidSevice.DAL.Belrator_ManageRecommended().GetTable(stock, "Changsha", "99'");
            Assert.EndsWith("where Address='Changsha' and Price='99''' and State='正常'", stock.Last.Sql);
            Assert.Equal("138", cards.Rows[0]["Telephone"]);
        }
    }
}
