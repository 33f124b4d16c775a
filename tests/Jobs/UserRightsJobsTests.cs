/*
 * Tests the user-rights data-access classes by giving each one a SqlServerStandIn named stock in
 * place of a database. Before a call, Returns(fragment, table) tells stock which rows to give
 * back, and Fails or Affects make a statement fail or report a chosen row count. Stock records
 * every statement it receives in Statements, so each test can check the exact SQL text, the
 * parameters and the command type after the call. Each test also checks the count written back
 * through ref and how result columns land in model fields. The last two tests check the JSON
 * requests that IosPushHelper builds, with no statements involved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AndroidSevice.DAL;
using Newtonsoft.Json.Linq;
using Xunit;
using M = AndroidSevice.Model;

namespace AndroidSevice.Tests.Jobs
{
    /// <summary>
    /// Tests are grouped under divider comments by the DAL class they call. Most tests build a new
    /// stock for each call, so Statements[0] is the first statement of that call. Where one stock
    /// is reused within a test, Statements keeps growing, and the counts asserted on it include the
    /// earlier calls.
    /// </summary>
    public class UserRightsJobsTests
    {
        /// <summary>
        /// Builds a DataTable from a comma-separated column list and one object array per row. For
        /// example, T("n", R(3)) is a one-column, one-row table, and its 3 is the value that count
        /// queries in these tests read back.
        /// </summary>
        private static DataTable T(string columns, params object[][] rows)
        {
            return SqlServerStandIn.Table(columns, rows);
        }

        /// <summary>
        /// Returns its params array unchanged, so that row literals read as R(a, b, c) inside a
        /// call to T.
        /// </summary>
        private static object[] R(params object[] values)
        {
            return values;
        }

        // ---------------------------------------------------------------- Belrator_DealersPowers

        [Fact]
        public void J033_AllDealersList_CountsAndMapsRowsThroughExuteBySQL()
        {
            // The count fragment yields 2, and the fragment "row1 between" yields the two page
            // rows, so the method's counting and mapping steps each get their own table.
            var stock = new SqlServerStandIn()
                .Returns("count(*)as Purschasers", T("Purschasers", R(2)))
                .Returns("row1 between", T("Parid,Psonnum,Pusercode,Ptypeid,Pcode,PfullName,PZT",
                    R("13emp", "S1", "U1", "T1", "C1", "甲", "09"), R("13emp", "S2", "U2", "T2", "C2", "乙", "01")));
            // Count starts at 0 and is overwritten through ref by the value the count statement
            // reads.
            int count = 0;
            // Edition M002, page size 20, page 2. The "1=1" argument is the caller's filter and is
            // spliced into the paged query.
            List<M.DealersPowers> list = new Belrator_DealersPowers().GetAllDealersUserWeb(stock, "M002", 20, 2, ref count, "1=1", "", "", "default", "");

            // The count comes from the single Purschasers cell, not from the number of page rows
            // returned.
            Assert.Equal(2, count);
            Assert.Contains("WHERE P.PZT=1", stock.Statements[0].Sql);
            // The row range is left as arithmetic in the SQL text. With page size 20 and page 2,
            // it is 20 * (2-1) + 1 = 21 through 20 * 2 = 40.
            Assert.Contains("row1 between 20 * (2-1) + 1 and 20 * 2", stock.Last.Sql);
            // The caller's "1=1" is appended after the enabled filter inside the derived table
            // aliased vl.
            Assert.Matches(@"WHERE P\.PZT=1\s+and 1=1 \) vl", stock.Last.Sql);
            // The PZT code becomes display text: "09" maps to 停用 and "01" maps to 启用, in row
            // order.
            Assert.Equal(new[] { "停用", "启用" }, list.Select(p => p.PZT));
            // The remaining five columns are copied to the same-named model fields without change.
            Assert.Equal(new[] { "S1", "U1", "T1", "C1", "甲" }, new[] { list[0].Psonnum, list[0].Pusercode, list[0].Ptypeid, list[0].Pcode, list[0].PfullName });

            // other editions list the children of the partner root instead of the enabled rows
            stock = new SqlServerStandIn().Returns("Purschasers", T("Purschasers", R(0)));
            // Only the fragment "Purschasers" is primed, so the count reads 0 and the first
            // recorded statement shows the Parid filter that this edition uses.
            new Belrator_DealersPowers().GetAllDealersUserWeb(stock, "J001", 20, 1, ref count, "1=1", "", "", "default", "");
            Assert.Contains("WHERE P.Parid='13emp'", stock.Statements[0].Sql);

            // an edition outside the case list takes one page of pageSize rows
            stock = new SqlServerStandIn().Returns("Purschasers", T("Purschasers", R(0)));
            // Page 2 of size 10 still opens with "top 10"; only the Last statement's prefix is
            // checked here.
            new Belrator_DealersPowers().GetAllDealersUserWeb(stock, "X999", 10, 2, ref count, "1=1", "", "", "default", "");
            Assert.StartsWith("select top 10 Isalls, * from(", stock.Last.Sql);
        }

        [Fact]
        public void DealersPowers_AtypeList_EditionPicksTypeFilter_RowsMappedThroughExuteBySQL()
        {
            // Both tables are registered with a null fragment. The test depends on the first one
            // serving the count and the second one serving the row.
            var stock = new SqlServerStandIn()
                .Returns(null, T("n", R(1)))
                .Returns(null, T("Parid,Psonnum,Pusercode,Ptypeid,Pcode,PfullName,PZT", R("P1", "S1", "U1", "T1", "C1", "车型", "01")));
            int count = 0;
            // The long edition name selects the car-type rule. The arguments are page size 20 and
            // page 1, with empty filter, order and user.
            var list = new Belrator_DealersPowers().GetDealersAtypeUserWeb(stock, "KehuQ3DMSInterfaceS01KeyandFinish", 20, 1, ref count, "", "", "", "");

            // This exact filter text is what the two recorded statements consist of.
            string typeFilter = "and CM_TypeID in (select distinct CM_TypeID from CM_CarType where CM_XiaoSJCBM='999999')";
            Assert.Equal(1, count);
            // The count statement's recorded text is the type filter alone, and the row
            // statement's text is that filter twice in a row.
            Assert.Equal(typeFilter, stock.Statements[0].Sql);
            Assert.Equal(typeFilter + typeFilter, stock.Last.Sql);
            // PZT "01" maps to 启用, the same mapping GetAllDealersUserWeb uses.
            Assert.Equal("启用", list.Single().PZT);
            Assert.Equal("车型", list.Single().PfullName);

            // the interface editions named in the type rule carry no type filter
            stock = new SqlServerStandIn().Returns(null, T("n", R(0)));
            // AllSql joins all recorded statements, so the check covers both the count and the row
            // reads.
            new Belrator_DealersPowers().GetDealersAtypeUserWeb(stock, "KehuQ3DMSInterfaceSynoRia", 20, 1, ref count, "", "", "", "");
            Assert.DoesNotContain("CM_TypeID", stock.AllSql);
        }

        [Fact]
        public void DealersPowers_StypeList_EditionPicksJoinColumns_PagesWithLimit()
        {
            // The count query yields 3. The fragment " limit " matches the MySQL-style page query,
            // whose row carries an empty PZT.
            var stock = new SqlServerStandIn()
                .Returns("select count(1)", T("n", R(3)))
                .Returns(" limit ", T("PId,psonnum,pusercode,Ptypeid,pcode,pfullname,PZT", R("9", "D1", "S1", "T1", "C1", "门店", "")));
            int count = 0;
            // Edition ydwh-d64, page size 10, page 3, search text "ab". The next-to-last argument
            // is the user name that selects the join columns.
            var list = new Belrator_DealersPowers().GetDealersStypeUserWeb(stock, "ydwh-d64", 10, 3, ref count, "ab", "", "", "yonyou", "");

            Assert.Equal(3, count);
            Assert.Contains("on a.Pusercode=s.Duserid", stock.Statements[0].Sql);
            // Page 3 of size 10 gives offset (3-1)*10 = 20, hence "limit 20,10". The search text
            // is wrapped as like '%ab%' ahead of the order clause.
            Assert.Contains("like '%ab%' order by PId desc limit 20,10", stock.Last.Sql);
            // With this user, the count joins on Pusercode and the page query joins on psonnum, so
            // the two statements use different columns.
            Assert.Contains("on a.psonnum=u.Suserid", stock.Last.Sql);
            // The PId column fills Parid, and the lower-case columns fill their matching fields.
            Assert.Equal(new[] { "9", "D1", "S1", "T1", "C1", "门店" }, new[] { list[0].Parid, list[0].Psonnum, list[0].Pusercode, list[0].Ptypeid, list[0].Pcode, list[0].PfullName });

            stock = new SqlServerStandIn().Returns("select count(1)", T("n", R(0)));
            // Edition ydwh-d57 with the same user joins the count on psonnum instead of Pusercode.
            new Belrator_DealersPowers().GetDealersStypeUserWeb(stock, "ydwh-d57", 10, 1, ref count, "", "", "", "yonyou", "");
            Assert.Contains("on a.psonnum=s.Duserid", stock.Statements[0].Sql);

            // a user whose lookup gives neither column reads the same rows the count read
            stock = new SqlServerStandIn().Returns("select count(1)", T("n", R(0)));
            // With user u9, the page statement falls back to the plain dealerspowers subquery
            // limited to parid>0 and param3=1.
            new Belrator_DealersPowers().GetDealersStypeUserWeb(stock, "ydwh-d57", 10, 1, ref count, "", "", "", "u9", "");
            Assert.Contains("from (select * from  dealerspowers where parid>0 and  param3=1)a", stock.Last.Sql);
        }

        [Fact]
        public void DealersPowers_BtypeList_UserBranchPagesByRowRange_MapsLogoAndOnlineState()
        {
            // Three fragments serve, in turn, the user-type lookup (which returns "5"), the count
            // (4), and the page rows, which are marked by the ss row-number alias.
            var stock = new SqlServerStandIn()
                .Returns("select Pusertype", T("Pusertype", R("5")))
                .Returns("select count(*)", T("n", R(4)))
                .Returns("ss>", T("Parid,Psonnum,dlogo,Ptypeid,Pcode,PfullName,zt",
                    R("0", "0", "logo1.png", "12", "3", "足疗", "0"), R("0", "0", "logo2.png", "13", "3", "推拿", "1")));
            int count = 0;
            // Page size 20, page 2. The where text already starts with " and", and u1 is the user
            // whose type is looked up first.
            var list = new Belrator_DealersPowers().GetDealersBtypeUserWeb(stock, "BELRATOR_ONLINE_X", 20, 2, ref count, " and 1=1", "order by typeid", "", "u1");

            Assert.Equal(4, count);
            // The first statement is the user-type lookup keyed by Userid, before any counting.
            Assert.Contains("Userid='u1'", stock.Statements[0].Sql);
            // Page 2 of size 20 becomes the exclusive-inclusive range ss>20 and ss<=40. The Parid
            // test accepts null, empty, or the literal marker text.
            Assert.Contains("(ss>20 and ss<=40) and ([Parid] is null or [Parid]='' or [Parid]='表内ID（通过该表查权限）')", stock.Last.Sql);
            // The dlogo column is mapped into Pusercode. The zt column maps "0" to 在线 and "1" to
            // 离线.
            Assert.Equal(new[] { "logo1.png", "logo2.png" }, list.Select(p => p.Pusercode));
            Assert.Equal(new[] { "在线", "离线" }, list.Select(p => p.PZT));
        }

        [Fact]
        public void J034_DealerRightsUpdates_RunCommandProcedureWithTheStatementAndValues()
        {
            // No rows are primed, because the update only needs the procedure call to succeed.
            var stock = new SqlServerStandIn();
            var dal = new Belrator_DealersPowers();
            // UpdateDealersPtype returns true when Proc_BelratorCommand runs without failing.
            Assert.True(dal.UpdateDealersPtype(stock, "E1", "A1,B2", "F9", "u1"));
            Assert.Equal(CommandType.StoredProcedure, stock.Last.Type);
            Assert.Equal("Proc_BelratorCommand", stock.Last.Sql);
            // The update statement travels as text in the @proc parameter, and the procedure
            // receives it together with the four values.
            Assert.Contains("set ptype=(case when charindex(ptype,@ptype)=0", (string)stock.Last.Parameters["@proc"]);
            // Each argument goes to a named parameter: the user to @userid, the code list to
            // @ptype, the state to @pzt, and the edition to @EditionName.
            Assert.Equal(new object[] { "u1", "A1,B2", "F9", "E1" },
                new[] { "@userid", "@ptype", "@pzt", "@EditionName" }.Select(n => stock.Last.Parameters[n]));

            // the cover and catalog statements name @ptype, the parameter their value travels as
            Assert.True(dal.UpdateDealersAType(stock, "E1", "AT", "F9", "u1"));
            Assert.Contains("charindex(atype,@ptype)", (string)stock.Last.Parameters["@proc"]);
            Assert.Equal("AT", stock.Last.Parameters["@ptype"]);

            // Fails makes the procedure call fail, so UpdateDealersStype returns false. The call
            // is still recorded, which is why Last shows the stype statement.
            Assert.False(dal.UpdateDealersStype(stock.Fails("Proc_BelratorCommand"), "E1", "S1", "F9", "u1"));
            Assert.Contains("charindex(stype,@ptype)", (string)stock.Last.Parameters["@proc"]);
        }

        [Fact]
        public void J035_TypeSearch_ReadsRecordCountFromOutputParameter()
        {
            // The procedure returns one type row, while the total comes from an output parameter.
            var stock = new SqlServerStandIn().Returns("GetBelratorTypeByWhere", T("TypeID,FullName", R("01", "男装")));
            // Primes @RecordCount as 42. The asserted count of 42 shows that the total comes from
            // this output value and not from the single row returned.
            stock.Outputs["@RecordCount"] = 42;
            int count = 0;
            // The call passes page size 20 and then page index 3. The procedure parameters list
            // @PageIndex before @PageSize, so the values appear as 3 and 20.
            DataTable dt = new Belrator_DealersPowers().GetStypeByWhere(stock, "E1", "name", "男", "0", 20, 3, ref count);

            Assert.Equal(42, count);
            Assert.Equal("男装", dt.Rows[0]["FullName"]);
            Assert.Equal(CommandType.StoredProcedure, stock.Last.Type);
            Assert.Equal(new object[] { "E1", "name", "男", "0", 3, 20 },
                new[] { "@editionname", "@type", "@typetext", "@parid", "@PageIndex", "@PageSize" }.Select(n => stock.Last.Parameters[n]));
        }

        // ---------------------------------------------------------------- Belrator_DealersUser

        [Fact]
        public void J043_DealerLists_EditionPicksTable()
        {
            // Only statements naming Belrator_Dealers2 return a row, so the second lookup reads
            // nothing back.
            var stock = new SqlServerStandIn().Returns("Belrator_Dealers2", T("ID,Title", R(7, "新品")));
            var dal = new Belrator_DealersUser();
            DataTable dt = dal.SqlStrLoginUserSet(stock, "微订经销商出售2.0", " WHERE OperID=3 ");
            // The given where text is spliced between the table name and an ORDER BY ID DESC that
            // this edition adds.
            Assert.Equal("SELECT * FROM [Belrator_Dealers2] WHERE OperID=3 ORDER BY ID DESC", stock.Last.Sql);
            Assert.Equal("新品", dt.Rows[0]["Title"]);

            dal.SqlStrLoginUserSet(stock, "微订我的推荐", " WHERE 1=1");
            // The recommend edition reads Belrator_Recommend with no ordering added.
            Assert.Equal("SELECT * FROM [Belrator_Recommend] WHERE 1=1", stock.Last.Sql);

            // An edition outside the list returns an empty table without running anything. That is
            // why only two statements are recorded after three calls.
            Assert.Empty(dal.SqlStrLoginUserSet(stock, "其他版本", " WHERE 1=1").Rows);
            Assert.Equal(2, stock.Statements.Count);
        }

        [Fact]
        public void J044_DealerReset_DeletesAndRelinksInOneBatch()
        {
            var stock = new SqlServerStandIn();
            var dal = new Belrator_DealersUser();
            // DeleteandUpdate returns true under the default result, where no Affects is set.
            Assert.True(dal.DeleteandUpdate(stock, "12", "3"));
            // The delete and the relinking update are sent as one statement text, sharing @LoginID
            // and using @FromID for the source.
            Assert.Equal("delete from [Belrator_Dealers] WHERE OperID = @LoginID UPDATE Belrator_DealersUser SET IsBelratorMobile_DealersRelease = @LoginID WHERE OperID = @FromID", stock.Last.Sql);
            Assert.Equal(new object[] { "12", "3" }, new[] { stock.Last.Parameters["@LoginID"], stock.Last.Parameters["@FromID"] });
            // The price variant runs the same shape of batch but sets
            // IsBelratorMobile_ProductRelease.
            Assert.True(dal.DeleteandUpdatePrice(stock, "12", "3"));
            Assert.EndsWith("UPDATE Belrator_DealersUser SET IsBelratorMobile_ProductRelease = @LoginID WHERE OperID = @FromID", stock.Last.Sql);

            // Affects reports zero rows for the batch that mentions Belrator_DealersInformation,
            // so DeleteandUpdateInfo returns false.
            Assert.False(dal.DeleteandUpdateInfo(stock.Affects("Belrator_DealersInformation", 0), "12", "3"));
            // This batch deletes the information and contact rows with rowlock hints before
            // inserting the customer-service row.
            Assert.StartsWith("delete from [Belrator_DealersInformation](rowlock) WHERE LoginID = @LoginID DELETE FROM [Belrator_DealersContactWay]", stock.Last.Sql);
            // The insert embeds a time literal after VALUES(@LoginID,', so only the text up to the
            // opening quote is fixed.
            Assert.Contains("INSERT INTO [Belrator_DealersCustomerService](rowlock) (LoginID,DataTime,FromID) VALUES(@LoginID,'", stock.Last.Sql);
            Assert.Equal("3", stock.Last.Parameters["@FromID"]);
        }

        // ---------------------------------------------------------------- Belrator_Powers

        [Fact]
        public void J062_CategoryTree_EmployeeClassPicksStatement_UpdateTimeNeedsNumber()
        {
            // The employee lookup returns No "0", and the category query returns one row, so
            // GetAtypeList has data for both steps.
            var stock = new SqlServerStandIn()
                .Returns("Base_EmployeInfo", T("No", R("0")))
                .Returns("Base_ServerContent", T("Id,Name", R("0101", "示例网")));
            var dal = new Belrator_Powers();
            DataTable dt = dal.GetAtypeList(stock, "12345", "7", "");
            // The employee id 7 is placed unquoted in the first statement's where clause.
            Assert.Contains("where aaa.Employe_id= 7", stock.Statements[0].Sql);
            // Categories are restricted to type 2, code prefix "01", code length of at least 5 and
            // excluding "9001", newest UTime first.
            Assert.Contains("(aaa.typeId=2) and aaa.No<>'9001' and left(aaa.No,2)='01' and len(aaa.No)>=5  Order By aaa.UTime desc", stock.Last.Sql);
            Assert.Equal("0101", dt.Rows[0]["Id"]);

            // GetBtypeList runs one more statement, bringing the count to 3 across the test.
            dal.GetBtypeList(stock, "", "0");
            Assert.Equal(3, stock.Statements.Count);
            // The type-1 list keeps codes whose first three characters repeat the first character,
            // and skips code "0" and rows with no UTime.
            Assert.Contains("where TypeId=1 and UTime>0 and No<>'0' and left(No,3)=left(No,1)+left(No,1)+left(No,1)", stock.Last.Sql);

            // A value that is not a number produces an update that sets UTime to NULL. With zero
            // rows affected, the result is false.
            Assert.False(dal.UpdateTime(stock.Affects("base_powers", 0), "1;drop"));
            Assert.Equal("update base_powers set UTime=NULL", stock.Last.Sql);
            // A numeric value with no Affects set returns true.
            Assert.True(dal.UpdateTime(stock, "20240501"));
        }

        [Fact]
        public void J063_AtypeRightsPage_ClearsUserRowsThenCountsAndMaps()
        {
            // The count fragment yields 7, and the ROW_NUMBER fragment yields two rows whose
            // PisObserve values are "True" and "False".
            var stock = new SqlServerStandIn()
                .Returns("select count(*) from Wool_Powers", T("n", R(7)))
                .Returns("ROW_NUMBER", T("P_ParID,PRsonnum,PUserCode,P_typeID,PCode,PFullName,PisObserve",
                    R("500", "2", "O'Neil", "5001", "41", "客户", "True"), R("500", "0", "O'Neil", "5002", "42", "供应商", "False")));
            int count = 0;
            // Edition galsario, page size 20, page 1, order column Id, no type id. The last
            // argument is the user code, which contains a quote.
            var list = new Belrator_Powers().GetAtypeUserWeb(stock, "galsario", 20, 1, ref count, "", "Id", "", "O'Neil");

            // Before counting, galsario deletes the user's PCode '41' rows with a parameterised
            // statement, so the quote is passed as a value.
            Assert.Equal("delete from Wool_Powers where PUserCode=@PUserCode and PCode='41'", stock.Statements[0].Sql);
            Assert.Equal("O'Neil", stock.Statements[0].Parameters["@PUserCode"]);
            Assert.Equal(7, count);
            // In the page query the same user code is inlined, with its quote doubled.
            Assert.Contains("a Where PUserCode='O''Neil'", stock.Last.Sql);
            // Type '500' itself is left out of the listing.
            Assert.Contains("and P_typeID <> '500'", stock.Last.Sql);
            // Page 1 of size 20 gives rownumber between 1 and 20.
            Assert.Contains("rownumber between 1 and 20", stock.Last.Sql);
            // PisObserve "True" maps to 有 and "False" to 无. PRsonnum fills Psonnum, and P_typeID
            // fills Ptypeid.
            Assert.Equal(new[] { "有", "无" }, list.Select(p => p.PZT));
            Assert.Equal(new[] { "500", "2", "O'Neil", "5001", "41", "客户" }, new[] { list[0].Parid, list[0].Psonnum, list[0].Pusercode, list[0].Ptypeid, list[0].Pcode, list[0].PfullName });

            // the garreto edition clears the same rows inline
            stock = new SqlServerStandIn().Returns("select count(*)", T("n", R(0)));
            new Belrator_Powers().GetAtypeUserWeb(stock, "garreto", 20, 1, ref count, "", "Id", "", "O'Neil");
            // The garreto edition inlines the user code into the delete instead of passing a
            // parameter, doubling the quote.
            Assert.Equal("delete from Wool_Powers where PUserCode='O''Neil' and PCode='41'", stock.Statements[0].Sql);

            // garreto with a type id neither five long nor 501: the child count follows the row, no filter text as value
            stock = new SqlServerStandIn().Returns("select count(*)", T("n", R(0)));
            new Belrator_Powers().GetAtypeUserWeb(stock, "garreto", 20, 1, ref count, "", "Id", "50", "u1");
            // Statements[0] is the delete, so the count is at index 1. It filters on the given
            // type id '50'.
            Assert.Equal("select count(*) from Wool_Powers where PUserCode='u1' and P_typeID='50' ", stock.Statements[1].Sql);
            Assert.Contains("(select count(1) from [Wool_Powers] where P_ParID=a.P_Id) as PRsonnum", stock.Last.Sql);

            // other editions: both parts of the union carry the row number
            stock = new SqlServerStandIn().Returns("select count(*)", T("n", R(0)));
            new Belrator_Powers().GetAtypeUserWeb(stock, "其他", 20, 1, ref count, "", "Id", "", "superMgr");
            // For other editions the page query counts the user's rows with count(3) inside the
            // row-numbered select.
            Assert.Contains("select ROW_NUMBER() over(order by Id) as rownumber,*,(select count(3) from [Wool_Powers] where PUserCode='superMgr'", stock.Last.Sql);
        }

        [Fact]
        public void Powers_UserWeb_ScopeFromUserRights_PagedWithLimit_MapsWareType()
        {
            // Four fragments serve, in turn, the user's data-scope level (3), the stored filter
            // for that level, the count (5), and three page rows with different warehouse types.
            var stock = new SqlServerStandIn()
                .Returns("select ShujuQuanxian", T("ShujuQuanxian", R("3")))
                .Returns("select PData from d_Data", T("PData", R("a.PArea='SZ'")))
                .Returns("select count(*)", T("n", R(5)))
                .Returns(" limit ", T("Parid,Psonnum,Pusercode,Ptypeid,Pcode,PfullName,Pwaretyp",
                    R("1", "2", "U", "T", "C", "总仓", "1"), R("1", "2", "U", "T", "C", "成都仓", "2"), R("1", "2", "U", "T", "C", "其他", "9")));
            int count = 0;
            // Edition 未到件, page size 10, page 3, with a caller filter on a.Pgood and user u7.
            var list = new Belrator_Powers().GetUserWeb(stock, "未到件", 10, 3, ref count, "a.Pgood<>''", "", "", "u7", "");

            Assert.Equal(5, count);
            // The second statement looks up the stored filter for the hierarchy level that the
            // first statement returned.
            Assert.Contains("d_data.PHierarchy=3", stock.Statements[1].Sql);
            string page = stock.Last.Sql;
            // The stored filter text a.PArea='SZ' is inserted into the where clause before the
            // delete flag and the caller's filter. Page 3 of size 10 gives limit 20,10.
            Assert.Contains("and a.PArea='SZ' and a.Pisdelete=0 and a.Pgood<>'' order by a.id desc limit 20,10", page);
            // The status-history subquery uses a 1=1 condition, and the recorded text has two
            // spaces before its order by.
            Assert.Contains("wl_StatusHistory.PWid=a.Pid and 1=1  order by", page);
            // The payment-confirmer column is replaced by a name subquery on wl_User while keeping
            // its alias.
            Assert.Contains("(select PFullName from wl_User where wl_User.Pid=a.PpaymentConfirmneManID) as PpaymentConfirmneManID", page);
            Assert.Contains("from wl_order a", page);
            Assert.Contains("as PCheckMan,a.PCheckdate", page);
            Assert.Contains("(select s.PFullName from wl_status s where s.pid=wl_status.pid )", page);
            Assert.EndsWith("order by a.id desc limit 20,10", page);
            // The final page text contains no '#' characters.
            Assert.DoesNotContain("#", page);
            // Pwaretyp "1" and "2" map to two sharing descriptions, and any other value maps to an
            // empty string.
            Assert.Equal(new[] { "与总公司共享", "与成都总仓库共享", "" }, list.Select(p => p.PZT));
            Assert.Equal("成都仓", list[1].PfullName);
        }

        [Fact]
        public void Powers_BtypeList_EditionPicksParentFilter_MapsEnabledState()
        {
            // The count yields 2, and the rownum fragment yields two rows with Pzt "Y" and "N".
            var stock = new SqlServerStandIn()
                .Returns("SELECT COUNT(*)", T("n", R(2)))
                .Returns("rownum", T("Parid,Psonnum,Pusercode,Ptypeid,Pcode,PfullName,Pzt",
                    R("ARp - 甲", "HPP", "001", "T1", "ARp", "甲", "Y"), R("ARp - 乙", "HPP", "002", "T2", "ARp", "乙", "N")));
            int count = 0;
            // Edition A, page size 20, page 2, user HPP.
            var list = new Belrator_Powers().GetBtypeUserWeb(stock, "A", 20, 2, ref count, "", "", "", "HPP");

            Assert.Equal(2, count);
            // Edition A counts root rows, where ParId is empty, of code ARp whose Pusercode is at
            // most 3 characters long.
            Assert.Contains("C.Pcode='ARp' and ParId= '' and len(C.Pusercode)<=3", stock.Statements[0].Sql);
            // Page 2 of size 20 gives rownum > 20 and <= 20 + 20, which is rows 21 to 40.
            Assert.Contains("T.rownum > 20 AND T.rownum <= 20 + 20", stock.Last.Sql);
            // Pzt "Y" maps to 开启 and "N" maps to 禁用. Parid keeps the full "ARp - 乙" text.
            Assert.Equal(new[] { "开启", "禁用" }, list.Select(p => p.PZT));
            Assert.Equal("ARp - 乙", list[1].Parid);
            // every union part has the nine columns, and F is joined once wherever A3 is read
            string brand = " Left join(select CODE,DESCRIPTION from SHNWPOW.DBO.SYSCD) F on C.Ptypeid=F.CODE";
            // Edition A reads A3 from the description table aliased F, joined once right after the
            // powers table in each union part.
            Assert.Contains("C.Pseqnum,C.Pcode,F.[DESCRIPTION] AS A3 From SHNWPOW.DBO.powers C" + brand + " LEFT JOIN", stock.Last.Sql);
            Assert.DoesNotContain("E.UserId  Left join", stock.Last.Sql);
            Assert.DoesNotContain("A3 ,F.[DESCRIPTION]", stock.Last.Sql);
            Assert.Contains("F.[DESCRIPTION] AS A3 From SHNWPOW.DBO.powers C" + brand + " Where", stock.Last.Sql);

            stock = new SqlServerStandIn().Returns("SELECT COUNT(*)", T("n", R(0)));
            new Belrator_Powers().GetBtypeUserWeb(stock, "CB", 20, 1, ref count, "", "", "", "HPP");
            // Edition CB counts the child rows instead, where ParId is not empty.
            Assert.Contains("C.Pcode='ARp' and ParId<> ''", stock.Statements[0].Sql);
            // Edition CB selects an empty literal as A3 and does not join F.
            Assert.Contains("C.Pseqnum,C.Pcode, '' AS A3  From SHNWPOW.DBO.powers C   LEFT JOIN", stock.Last.Sql);

            stock = new SqlServerStandIn().Returns("SELECT COUNT(*)", T("n", R(0)));
            new Belrator_Powers().GetBtypeUserWeb(stock, "B", 20, 1, ref count, "", "", "", "HPP");
            // Edition B builds the same A3 shape as CB.
            Assert.Contains("C.Pseqnum,C.Pcode, '' AS A3  From SHNWPOW.DBO.powers C   LEFT JOIN", stock.Last.Sql);
        }

        [Fact]
        public void Powers_StockList_DatabaseKindPicksLengthFunction_MapsEnableFlag()
        {
            // Reccount yields 4, and the ROW_NUMBER page yields two rows with PisEnable "1" and
            // "0".
            var stock = new SqlServerStandIn()
                .Returns("Reccount", T("Reccount", R(4)))
                .Returns("ROW_NUMBER", T("Parid,Psonnum,Pusercode,Ptypeid,Pcode,Wbfullname,PisEnable",
                    R("1", "0", "admin", "2", "K1", "仓库一", "1"), R("2", "0", "admin", "2", "K2", "仓库二", "0")));
            int count = 0;
            // The edition argument names the database kind, and that kind selects the
            // string-length function.
            var list = new Belrator_Powers().GetStockUserWeb(stock, "mssql", 20, 1, ref count, "", "", "", "admin");

            Assert.Equal(4, count);
            // Without a ParId argument, the count keeps rows whose Parid is one character long,
            // measured with len for mssql.
            Assert.Contains("where 1=1  and len(Parid)=1", stock.Statements[0].Sql);
            // The Wbfullname column fills PfullName. PisEnable "1" maps to 启用 and "0" maps to 禁用.
            Assert.Equal(new[] { "仓库一", "仓库二" }, list.Select(p => p.PfullName));
            Assert.Equal(new[] { "启用", "禁用" }, list.Select(p => p.PZT));
            // The page query ends with its own ordering by row and drops any Powers.Ptypeid order.
            Assert.EndsWith(")r order by row", stock.Last.Sql);
            Assert.DoesNotContain(" ORDER BY Powers.Ptypeid", stock.Last.Sql);

            stock = new SqlServerStandIn().Returns("Reccount", T("Reccount", R(0)));
            new Belrator_Powers().GetStockUserWeb(stock, "mysql", 20, 1, ref count, "", "", "", "admin");
            // For mysql the same condition uses length instead of len.
            Assert.Contains("where 1=1  and length(Parid)=1", stock.Statements[0].Sql);

            stock = new SqlServerStandIn().Returns("Reccount", T("Reccount", R(0)));
            new Belrator_Powers().GetStockUserWeb(stock, "mssql2005", 20, 1, ref count, "", "", "", "admin");
            // mssql2005 uses len, like mssql.
            Assert.Contains("where 1=1  and len(Parid)=1", stock.Statements[0].Sql);

            // a user of company 000 asking for ParId admin: the filter stays a condition
            stock = new SqlServerStandIn().Returns("person_num", T("person_num", R("000"))).Returns("Reccount", T("Reccount", R(0)));
            new Belrator_Powers().GetStockUserWeb(stock, "mssql", 20, 1, ref count, "", "", "admin", "u1");
            // The ParId argument becomes an equality filter instead of the length rule.
            Assert.Equal("select Count(*) as Reccount from Powers where 1=1  and Parid='admin'", stock.Statements[1].Sql);
        }

        [Fact]
        public void Powers_StypeLists_AdminPagesOwnRows_MapFolderOrFile()
        {
            // One row set is reused for both list methods. The ZID values "1" and "2" drive the
            // folder-or-file mapping.
            var rows = T("Parid,Psonnum,Pusercode,Ptypeid,Pcode,PfullName,ZID", R("", "0", "1", "1", "A", "账号", "1"), R("", "0", "1", "1", "B", "账号表", "2"));
            var stock = new SqlServerStandIn().Returns("select count(*)", T("n", R(2))).Returns("select top 20", rows);
            int count = 0;
            var dal = new Belrator_Powers();
            // Edition 权限管理 with caller filter "1=1" and user "1", page size 20, page 1.
            var list = dal.GetStypeUserWeb(stock, "权限管理", 20, 1, ref count, "1=1", "", "", "1", "");
            Assert.Equal(2, count);
            // The count restricts to the user's root rows, where Parid is null or empty, then
            // appends the caller filter.
            Assert.Equal("select count(*) from Powers as a where a.Pusercode='1' and isnull(a.Parid,'')='' and 1=1", stock.Statements[0].Sql);
            // The page statement repeats that filter and excludes IDs that an inner top query
            // returns.
            Assert.Contains("and isnull(a.Parid,'')='' and 1=1) and ID not in", stock.Statements[1].Sql);
            // ZID "1" maps to 文件夹 and "2" maps to 文件.
            Assert.Equal(new[] { "文件夹", "文件" }, list.Select(p => p.PZT));

            stock = new SqlServerStandIn().Returns("select count(*)", T("n", R(3))).Returns("order by ZId", rows);
            // Page 2 of size 20 for parent "7" and user "1".
            list = dal.GetFZStypeUserWeb(stock, "账号管理", 20, 2, ref count, "7", "1", "");
            Assert.Equal(3, count);
            Assert.Equal("select count(*) from Powers where Ptypeid=1 and ID in (select a.ID from Powers as a where a.Pusercode='1' and a.Parid='7')", stock.Statements[0].Sql);
            // Page 2 is the top 20 rows whose ID is not among the first 20 by ZId, which is rows
            // 21 to 40.
            Assert.Equal("select top 20 *, ZId from Powers where Ptypeid=1 and ID in (select a.ID from Powers as a where a.Pusercode='1' and a.Parid='7') and ID not in (select top 20 a.ID from Powers as a where a.Pusercode='1' and a.Parid='7' order by ZId) order by ZId", stock.Last.Sql);
            Assert.Equal(new[] { "账号", "账号表" }, list.Select(p => p.PfullName));

            stock = new SqlServerStandIn();
            // An edition outside the list returns an empty list, and a single empty statement text
            // is recorded.
            Assert.Empty(dal.GetStypeUserWeb(stock, "其他", 20, 1, ref count, "1=1", "", "", "1", ""));
            Assert.Equal("", stock.Statements.Single().Sql);
        }

        [Fact]
        public void Powers_AllEmployee_AdminPagesRootRows_MapsHall()
        {
            // Both rows share parId "3". Their Zt values "1" and "2" select the hall names.
            var stock = new SqlServerStandIn().Returns(null, T("parId,Pid,userID,type,name,Zt",
                R("3", "11", "admin", "2", "王五", "1"), R("3", "12", "admin", "2", "赵六", "2")));
            int count = 0;
            // Edition 其他, page size 20, page 2, no parent, user admin.
            var list = new Belrator_Powers().GetAllEmployee(stock, "其他", 20, 2, ref count, "", "admin", "");

            // Page 2 is the top 20 rows whose pid is not among the first 20 IDs.
            Assert.StartsWith("SELECT Top 20   * FROM  t_Powers  WHERE  1=1 AND pid not in (SELECT  Top 20 ID", stock.Last.Sql);
            // With no parent given, the query keeps root rows that have a positive interrelation.
            Assert.EndsWith(") AND  Parid is null AND interrelation>0", stock.Last.Sql);
            // Pcode is filled from the Pid column, so it repeats the Psonnum value "11".
            Assert.Equal(new[] { "3", "11", "admin", "2", "11", "王五" }, new[] { list[0].Parid, list[0].Psonnum, list[0].Pusercode, list[0].Ptypeid, list[0].Pcode, list[0].PfullName });
            Assert.Equal(new[] { "第一营业厅", "第二营业厅" }, list.Select(p => p.PZT));

            stock = new SqlServerStandIn();
            new Belrator_Powers().GetAllEmployee(stock, "其他", 20, 1, ref count, "P'1", "admin", "");
            // A parent value replaces the root condition, with its quote doubled.
            Assert.EndsWith(") AND  Parid='P''1' ", stock.Last.Sql);
        }

        [Fact]
        public void J064_PermissionChange_RunsLogProcedureWithTarget()
        {
            var stock = new SqlServerStandIn();
            var dal = new Belrator_Powers();
            // UpdatePtype runs Belrator_PowersChangeLog_Proc. Here @tableName selects
            // Belrator_Basic_Update.
            Assert.True(dal.UpdatePtype(stock, "E1", "P01", "Y", "u1"));
            Assert.Equal(CommandType.StoredProcedure, stock.Last.Type);
            Assert.Equal("Belrator_PowersChangeLog_Proc", stock.Last.Sql);
            // The procedure receives the target table name, then the user, code, state and
            // edition, in that order.
            Assert.Equal(new object[] { "Belrator_Basic_Update", "u1", "P01", "Y", "E1" },
                new[] { "@tableName", "@user_id", "@code", "@powers", "@editionname" }.Select(n => stock.Last.Parameters[n]));

            // UpdateeType calls the same procedure but names Belrator_Process_Update as the
            // target.
            Assert.True(dal.UpdateeType(stock, "E1", "A9", "N", "u1"));
            Assert.Equal("Belrator_Process_Update", stock.Last.Parameters["@tableName"]);
            Assert.Equal("A9", stock.Last.Parameters["@code"]);

            // A failed procedure call makes UpdateStock return false.
            Assert.False(dal.UpdateStock(stock.Fails("Belrator_PowersChangeLog_Proc"), "E1", "S1", "Y", "u1"));
        }

        // ---------------------------------------------------------------- rights tables

        [Fact]
        public void J065_PRightLists_JoinTheNamedTableByType()
        {
            // Only statements naming tbProduct return the row, which the typename alias then
            // carries.
            var stock = new SqlServerStandIn().Returns("tbProduct", T("RightID,Etypeid,typename", R("K1", "E1", "成品库")));
            var dal = new AndroidSevice.DAL.Belrator_PRight();
            DataSet ds = dal.GetCYkTYPEList(stock, "x");
            // The "x" argument does not appear in the text. The type is fixed to kTYPEId, and
            // tbProduct.nub is matched against RightID.
            Assert.Equal("select Belrator_PRight.RightID,Belrator_PRight.Etypeid,tbProduct.name as typename from Belrator_PRight left join tbProduct on tbProduct.nub=Belrator_PRight.RightID WHERE typeid='kTYPEId'", stock.Last.Sql);
            Assert.Equal("成品库", ds.Tables[0].Rows[0]["typename"]);

            dal.GetCYsTYPEListDealers(stock, "x");
            // The dealer s-type list joins BelratorDealers_User on UserNo with type sTYPEId.
            Assert.EndsWith("left join BelratorDealers_User on BelratorDealers_User.UserNo=Belrator_PRight.RightID WHERE typeid='sTYPEId'", stock.Last.Sql);
            dal.GetCYATYPEListDealers(stock, "x");
            // The dealer A-type list joins tbStoreMenu_Dealers on nub with type ATYPEId.
            Assert.EndsWith("left join tbStoreMenu_Dealers on tbStoreMenu_Dealers.nub=Belrator_PRight.RightID WHERE typeid='ATYPEId'", stock.Last.Sql);
        }

        [Fact]
        public void J066_PRightCrud_BuildsStatementsAndMapsModel()
        {
            var stock = new SqlServerStandIn();
            var dal = new AndroidSevice.DAL.Belrator_PRight();
            // Add inlines both values and doubles the quote in Etypeid.
            Assert.True(dal.Add(stock, new M.Belrator_PRight { Etypeid = "E'1", RightID = "R1" }));
            Assert.Equal("insert into Belrator_PRight (Etypeid,RightID) values ('E''1','R1')", stock.Last.Sql);

            // GetModel reads the first row. An empty RState becomes null, as the next asserts
            // show.
            M.Belrator_PRight model = dal.GetModel(stock.Returns(null, T("Etypeid,RightID,RState", R("E1", "R1", ""))));
            Assert.Equal("R1", model.RightID);
            Assert.Null(model.RState);
            // With nothing primed for the second call, GetModel returns null.
            Assert.Null(dal.GetModel(stock));

            // GetRecordCount returns the single count cell and appends the where text after
            // "where".
            Assert.Equal(3, dal.GetRecordCount(stock.Returns(null, T("n", R(3))), "RState='1'"));
            Assert.Equal("select count(1) FROM Belrator_PRight  where RState='1'", stock.Last.Sql);
            dal.GetListByPage(stock, "", " ", 1, 10);
            // An empty where clause drops the inner WHERE. An order argument that is only blank
            // falls back to T.Etypeid desc. Start 1 and end 10 become the between range.
            Assert.Equal("SELECT * FROM (  SELECT ROW_NUMBER() OVER (order by T.Etypeid desc)AS Row, T.*  from Belrator_PRight T  ) TT WHERE TT.Row between 1 and 10", stock.Last.Sql);
        }

        [Fact]
        public void J114_UserRightRecords_PageByRightIdAndDelete()
        {
            var stock = new SqlServerStandIn()
                .Returns("count(*)", T("n", R(12)))
                .Returns("top 5", T("rightid,rightname", R("R6", "出库")));
            int count = 0;
            var dal = new Belrator_UserRight();
            // Page size 5, page 2, for a user code containing a quote.
            DataTable dt = dal.GetData(stock, "u'1", 5, 2, ref count, "");
            Assert.Equal(12, count);
            // Page 2 is the top 5 rights not among the user's first 5 by rightid, which is rows 6
            // to 10. The quote is doubled in both places.
            Assert.Equal("Select top 5 * from [dbo].[whsrrts] where rightid not in (Select top 5 rightid from [dbo].[whsrrts] where loginid = 'u''1' order by rightid) and loginid = 'u''1' order by rightid", stock.Last.Sql);
            Assert.Equal("出库", dt.Rows[0]["rightname"]);

            Assert.True(dal.DelData(stock, "R6", "u1"));
            Assert.Equal("Delete [whsrrts] where loginid = 'u1' and rightid = 'R6'", stock.Last.Sql);
            // Affects reports zero rows for the delete, so DelDataAllLoginid returns false.
            Assert.False(dal.DelDataAllLoginid(stock.Affects("Delete", 0), "u1"));
            // InsertData runs the caller's statement text as given.
            Assert.True(dal.InsertData(stock, "insert into whsrrts(loginid,rightid) values('u1','R7')"));
            dal.GetCYList(stock, " and loginid='u1'");
            // GetCYList appends the caller's condition after a fixed "where 1=1".
            Assert.Equal("SELECT [rightid],[rightname] FROM [dbo].[whsrrts]  where 1=1  and loginid='u1'", stock.Last.Sql);
        }

        [Fact]
        public void J253_BRightRecords_BuildStatementsAndMapModel()
        {
            var stock = new SqlServerStandIn();
            var dal = new Ralmevel_BRight();
            // Add inserts only RightID, with the quote doubled.
            Assert.True(dal.Add(stock, new M.Belrator_BRight { RightID = "R'1" }));
            Assert.Equal("insert into Ralmevel_BRight(RightID) values ('R''1')", stock.Last.Sql);
            Assert.True(dal.Update(stock, new M.Belrator_BRight { Etypeid = "E1", RightID = "R1", RState = "1" }));
            // Update writes all three fields as quoted values.
            Assert.Equal("update Ralmevel_BRight set Etypeid='E1',RightID='R1',RState='1' where ", stock.Last.Sql);

            // GetModel copies Etypeid, RightID and RState from the first row.
            M.Belrator_BRight model = dal.GetModel(stock.Returns(null, T("Etypeid,RightID,RState", R("E1", "R1", "0"))));
            Assert.Equal(new[] { "E1", "R1", "0" }, new[] { model.Etypeid, model.RightID, model.RState });
            // With an empty where, GetRecordCount sends no where clause and returns 0 here.
            Assert.Equal(0, dal.GetRecordCount(stock, ""));
            Assert.Equal("select count(0) FROM Ralmevel_BRight ", stock.Last.Sql);
            dal.GetCYList(stock, "ignored");
            // GetCYList ignores its argument and selects the whole table.
            Assert.Equal(" select * from Ralmevel_BRight ", stock.Last.Sql);
        }

        [Fact]
        public void J254_KRightRecords_BuildStatementsAndMapModel()
        {
            // The KRight list is filtered by EID = '13', and that fragment is what returns the
            // row.
            var stock = new SqlServerStandIn().Returns("EID = '13'", T("RightID,RightName", R("K1", "总仓")));
            var dal = new Ralmevel_KRight();
            Assert.Equal("总仓", dal.GetCYList(stock).Tables[0].Rows[0]["RightName"]);
            // Add inserts only the fields that are set: Etypeid and RState.
            Assert.True(dal.Add(stock, new M.Belrator_KRight { Etypeid = "E1", RState = "1" }));
            Assert.Equal("insert into Ralmevel_KRight(Etypeid,RState) values ('E1','1')", stock.Last.Sql);
            Assert.True(dal.Update(stock, new M.Belrator_KRight { RightID = "K1" }));
            // Fields left unset are written as the SQL keyword null, without quotes.
            Assert.Equal("update Ralmevel_KRight set Etypeid=null ,RightID='K1',RState=null  where ", stock.Last.Sql);

            // As with PRight, an empty RState becomes null in the model.
            M.Belrator_KRight model = dal.GetModel(stock.Returns(null, T("Etypeid,RightID,RState", R("E1", "K1", ""))));
            Assert.Equal("K1", model.RightID);
            Assert.Null(model.RState);
            dal.GetListByPage(stock, "RState='1'", "RightID desc", 11, 20);
            // The where text goes inside the row-numbered subquery, and start 11 and end 20 become
            // the between range.
            Assert.Equal("SELECT * FROM (  SELECT ROW_NUMBER() OVER (order by T.RightID desc)AS Row, T.*  from Ralmevel_KRight T  WHERE RState='1' ) TT WHERE TT.Row between 11 and 20", stock.Last.Sql);
        }

        // ---------------------------------------------------------------- Belrator_User

        [Fact]
        public void J096_MemberLists_EditionPicksJoinAndOrder()
        {
            // Any statement naming Belrator_User returns one loginid row.
            var stock = new SqlServerStandIn().Returns("Belrator_User", T("loginid", R("u1")));
            var dal = new Belrator_User();
            DataTable dt = dal.SqlStrLoginUserSet(stock, "Phoenix", "where closed=0");
            Assert.Contains("from Belrator_User where closed=0", stock.Last.Sql);
            // This edition orders by Recommend and then newest createtime.
            Assert.Contains("order by Recommend, createtime desc", stock.Last.Sql);
            Assert.Equal("u1", dt.Rows[0]["loginid"]);

            dal.SqlStrLoginUserSet(stock, "Elon", "where 1=1");
            // The other edition joins the parent dealer and orders by isparentclosed.
            Assert.Contains("left join Belrator_Dealer on Belrator_User.parentid=Belrator_Dealer.id", stock.Last.Sql);
            Assert.Contains("order by isparentclosed ,createtime desc", stock.Last.Sql);

            // An edition outside the list returns an empty table without running a statement, so
            // the count stays at 2.
            Assert.Empty(dal.SqlStrLoginUserSet(stock, "未知版本", "").Rows);
            Assert.Equal(2, stock.Statements.Count);

            int count = 0;
            // The count fragment yields 6 and is written back through ref. Page size 10, page 1.
            dal.GetBelratorUser(stock.Returns("count(*)", T("n", R(6))), "Belrator_User.closed=0", 10, 1, ref count, "Affiliate");
            Assert.Equal(6, count);
            // Edition Affiliate selects from Belrator_User, mydz and Belrator_Dealer together.
            Assert.Contains("from Belrator_User,mydz, Belrator_Dealer where", stock.Last.Sql);
        }

        [Fact]
        public void User_SearchLists_EditionPicksColumnsAndFilter()
        {
            var stock = new SqlServerStandIn();
            var dal = new Belrator_User();
            // Edition "78" searching by CustomerID trims the text, doubles the quote, and matches
            // it against RealName.
            dal.GetUserList(stock, "78", "CustomerID", " 张'三 ");
            Assert.Equal(" select Users_BelratorID,Code from Users_Belrator where RealName like '%张''三%' ", stock.Last.Sql);
            dal.GetUserList(stock, "80", "OrderNum", "A1");
            // Edition "80" searching by OrderNum matches the text against Code, PartName and
            // MaterialCode.
            Assert.Equal("select Users_BelratorID,code from Users_Belrator where (Code like '%A1%' or  PartName like '%A1%' or MaterialCode like '%A1%' )", stock.Last.Sql);
            dal.GetUserList(stock, "1247");
            // Called with only the edition, "1247" reads Shop_User with a 1=1 filter.
            Assert.Contains("from [Shop_User] where 1=1", stock.Last.Sql);

            dal.GetMohuBelratorUser(stock, "湖北鸿鼎科技-默认", "客户姓名", "王");
            // The customer-name field searches Person with a like pattern.
            Assert.EndsWith("FROM [dbo].[Belrator_User]   Where Person Like '%王%'", stock.Last.Sql);
            dal.GetMohuBelratorUser(stock, "出货中心", "公司名称", "鸿");
            // The company-name field for edition 出货中心 limits rows to that edition through nested
            // subqueries, then matches CompanyName.
            Assert.Contains("where EditionName='出货中心')))", stock.Last.Sql);
            Assert.EndsWith(" and CompanyName Like '%鸿%'", stock.Last.Sql);
            // An edition outside the list returns a table with no columns and no statement. That
            // is why five statements are recorded from six calls.
            Assert.Empty(dal.GetMohuBelratorUser(stock, "其他", "公司名称", "鸿").Columns);
            Assert.Equal(5, stock.Statements.Count);
        }

        [Fact]
        public void J097_CallerSql_TrueOnlyWhenRowsChange()
        {
            var stock = new SqlServerStandIn();
            // The caller's statement is run unchanged, and true requires at least one affected
            // row.
            Assert.True(new Belrator_User().DeleteandUpdate(stock, "update Belrator_User set closed=1 where id=7"));
            Assert.Equal("update Belrator_User set closed=1 where id=7", stock.Last.Sql);
            // Zero affected rows gives false.
            Assert.False(new Belrator_User().DeleteandUpdate(stock.Affects(null, 0), "delete from Belrator_User where id=0"));
            // A failing statement also gives false instead of throwing to the test.
            Assert.False(new Belrator_User().DeleteandUpdate(stock.Fails(null), "bad"));
        }

        [Fact]
        public void J098_AccountState_ConvertsPlainPasswordsAndClearsExpiredLimits()
        {
            // The password read uses a case-sensitive collation. The primed row matches that
            // fragment.
            var stock = new SqlServerStandIn().Returns("collate Chinese_PRC_CS_AS", T("loginid,password", R("u'1", "demo09")));
            var dal = new Belrator_User();
            // Once a row is found, loginset converts the stored password with dbo.getpw and
            // returns true.
            Assert.True(dal.loginset(stock, "u'1"));
            Assert.Equal("select loginid,password from Belrator_User where loginid='u''1' collate Chinese_PRC_CS_AS", stock.Statements[0].Sql);
            Assert.Equal("update Belrator_User set Belrator_User.password=dbo.getpw([password]) where loginid='u''1'", stock.Last.Sql);

            var none = new SqlServerStandIn();
            // With no matching user, isStop returns false after one lookup.
            Assert.False(dal.isStop(none, "nobody"));
            Assert.Single(none.Statements);

            var open = new SqlServerStandIn().Returns("topiclock", T("loginid,topiclock", R("d1", "0")));
            // A topiclock of "0" means not stopped, and only the lookup runs.
            Assert.False(dal.isDealersStop(open, "d1"));
            Assert.Single(open.Statements);
            // A topiclock of "1" makes isDealersStop return true.
            Assert.True(dal.isDealersStop(new SqlServerStandIn().Returns("topiclock", T("loginid,topiclock", R("d2", "1"))), "d2"));

            // The cleanup deletes IP-restricted users whose validity has passed and returns an
            // empty table.
            Assert.Empty(dal.Belrator_UserLimitTypeByhoutai(stock.Affects("delete from Belrator_IPrestrictedUser", 2)).Rows);
            Assert.Equal("delete from Belrator_IPrestrictedUser where UserManagementPeriodOfValidity<getdate()  ", stock.Last.Sql);
        }

        [Fact]
        public void J099_LeadPersonPickers_FilterByFormAndPage()
        {
            // The count fragment yields 9 in column cou. The rownumber page yields one employee
            // row.
            var stock = new SqlServerStandIn()
                .Returns("count (1)", T("cou", R(9)))
                .Returns("rownumber >", T("EeEmployee,eename", R("E1", "张三")));
            int count = 0;
            var dal = new Belrator_User();
            // Form "sell" with a permission value containing a quote, page size 20, page 2, caller
            // ordering "order by eecode".
            DataTable dt = dal.GetZDREmployee(stock, "sell", "P'1", 20, 2, ref count, "order by eecode");
            Assert.Equal(9, count);
            // Form "sell" filters on the permission through XForm30, with the quote doubled,
            // alongside the stop and audit conditions.
            Assert.Contains("where Stop='F'  and AuditState = '已审核'   and a.SMPermission in (select a_id_002 from XForm30 where FM30can ='P''1' ) ", stock.Statements[0].Sql);
            Assert.Contains("select top 20 * from", stock.Last.Sql);
            Assert.Contains("row_number() over ( order by eecode) as rownumber", stock.Last.Sql);
            // Page 2 of size 20 takes the top 20 rows after rownumber 20.
            Assert.EndsWith("where rownumber > 20", stock.Last.Sql);
            Assert.Equal("张三", dt.Rows[0]["eename"]);

            dal.GetZDREmployee(stock.Returns(null, T("cou", R(0))), "XForm'9", "", 20, 1, ref count, "");
            // Any other form is matched by name through eeformname, with its quote doubled.
            Assert.Contains("and eeformname='XForm''9'", stock.Last.Sql);

            dal.GetSelectZDR(stock, "e", "eename", " 李 ");
            // GetSelectZDR trims the search text and uses it in a like pattern on the named
            // column.
            Assert.Equal(" select  *from  View_ZDReEmployee abb  where Stop='F'  and abb.eename like '%李%' ", stock.Last.Sql);
        }

        [Fact]
        public void J100_UploadedImages_FilterBuiltFromArguments_CountFromCountQuery()
        {
            // The pivot fragment serves the page rows, and a separate COUNT(*) serves the total of
            // 37.
            var stock = new SqlServerStandIn()
                .Returns("pivot", T("id,companyname", R("1", "公司")))
                .Returns("select COUNT(*)", T("n", R(37)));
            int count = 0;
            // Edition 其他, user u1, state 全部, upload result 已上传, date range, customer C9, page size
            // 10, page 2.
            DataTable dt = new Belrator_User().GetData(stock, "其他", "u1", "全部", "已上传", "2024-01-01", "2024-01-31", "C9", 10, 2, ref count, "order by id");

            Assert.Equal(37, count);
            Assert.Equal("公司", dt.Rows[0]["companyname"]);
            // The filter is built from the arguments, with the upload result and fixed company
            // conditions added to the image table.
            Assert.Contains("from [图片表] where infovalue='公司'and infovalue7='u1' and webuploadresult='已上传'and companyname='公司'", stock.Statements[0].Sql);
            Assert.Contains("<='2024-01-31' and customerId='C9' )", stock.Statements[0].Sql);
            Assert.StartsWith("select top 10 * from (select [0]id,", stock.Statements[0].Sql);
            // Page 2 of size 10 keeps rows where N> 10, taking the top 10 of those.
            Assert.Contains("[8],[9]) ) d)T) P where  N> 10", stock.Statements[0].Sql);
            // The count reads t_ispaydiary with the user filter, not the image table.
            Assert.StartsWith("select COUNT(*)  from t_ispaydiary  where 1=1 and infovalue7='u1'", stock.Last.Sql);

            stock = new SqlServerStandIn().Returns("pivot", T("id", R("2"))).Returns("COUNT(*)", T("n", R(1)));
            new Belrator_User().GetData(stock, "发票", "", "", "", "2024-01-01", "2024-01-31", "", 10, 1, ref count, "order by id");
            // The invoice edition uses its own image table and compares the formatted creation
            // date.
            Assert.Contains("from [发票图片表] where 1=1 and companyname='公司' and FORMAT(createtime,'yyyy-MM-dd')>='2024-01-01'", stock.Statements[0].Sql);
        }

        [Fact]
        public void J101_RecordLookupAndAudit_ParentsOutsideTheHiddenText()
        {
            var stock = new SqlServerStandIn();
            var dal = new Belrator_User();
            // An edition outside the list returns an empty table and records an empty statement
            // text.
            Assert.Empty(dal.GetDataById(stock, "未列出的版本", "T1").Rows);
            Assert.Equal("", stock.Last.Sql);

            // no customer row: the audit updates nothing
            Assert.False(dal.CustomerCheck(stock, "C'1", "u1"));
            // One of the two statements comes from the previous call, so CustomerCheck ran only
            // its lookup. No update is sent when no row comes back.
            Assert.Equal(2, stock.Statements.Count);
            Assert.Contains("C''1", stock.Last.Sql);

            // PLSHData inlines the user with its quote doubled and returns true when the statement
            // succeeds.
            Assert.True(dal.PLSHData(stock, "u'1", "T1"));
            Assert.Contains("u''1", stock.Last.Sql);
            Assert.False(dal.PLSHData(new SqlServerStandIn().Fails(null), "u1", "T1"));
        }

        [Fact]
        public void J102_ProfileMaintenance_OnlyAFailedStatementIsFalse()
        {
            var stock = new SqlServerStandIn();
            var dal = new Belrator_User();
            // The seven-argument overload writes person, phone, address, type and telephone for
            // the given id, with the quote doubled.
            Assert.True(dal.ModifyUserData(stock, "张'三", "138", "0755", "深圳", "批发", "7"));
            Assert.Equal("update [dbo].[Belrator_User] set Person='张''三',Company_Cellphone='138',Address='深圳',Btype_name='批发',Company_Tell='0755' where id='7'", stock.Last.Sql);

            // The id-only overload resets SynchronousToWeb and returns true even though zero rows
            // are affected.
            Assert.True(dal.ModifyUserData(stock.Affects(null, 0), "7"));
            Assert.Contains("SynchronousToWeb=0 where id='7'", stock.Last.Sql);

            // Only a failing delete makes DeleteUserData return false. The statement is still
            // recorded.
            Assert.False(dal.DeleteUserData(stock.Fails("delete"), "7"));
            Assert.Equal("delete from [dbo].[Belrator_User] where id='7'", stock.Last.Sql);
        }

        [Fact]
        public void J103_CustomerVerification_StateFilterOnlyOnStatusQuery()
        {
            var stock = new SqlServerStandIn().Returns("upzt='审核'", T("id,companyname", R("7", "甲公司")));
            var dal = new Belrator_User();
            Assert.Equal("甲公司", dal.GetUpdateCustomerZT(stock, "7").Rows[0]["companyname"]);
            // The status query keeps only rows whose upzt is '审核' for the given id.
            Assert.Equal("SELECT [id],companyname,Btype_name,Dtype_name FROM [Android_Addclient_Type] where upzt='审核' and id='7'", stock.Last.Sql);
            dal.GetUpdateCustomerImage(stock, "7'");
            // The image query has no status filter, and the quote at the end of the id is doubled.
            Assert.Equal("SELECT [id],companyname,FrontLicense,CompanyTax,Company_BusinessScope FROM dbo.Android_Addclient_Type where id='7'''", stock.Last.Sql);
        }

        [Fact]
        public void J104_WebAppMerge_UpdatesEachNewItemAndCopiesItToCategoryOne()
        {
            // The Type=1 read returns one new item, whose fields are copied by the later
            // statements.
            var stock = new SqlServerStandIn().Returns("where Type=1", T("Number,TaobaoPrice,SellPriceAndroid,GoodsName,Flag,FlagID,PictureV",
                R("N1", "99", "88", "衬衫", "F", "1", "")));
            // Edition Cyvilor and category "5" select the table Android_WebAPP_HairGrooming5.
            Assert.True(new Belrator_User().PLTJData(stock, "Cyvilor", "5"));
            Assert.Equal("select * from Android_WebAPP_HairGrooming5 where Type=1", stock.Statements[0].Sql);
            // Each new item's price and name are written back, and its Type is moved on through
            // field(Type,3).
            Assert.Equal("UPDATE Android_WebAPP_HairGrooming5 SET TaobaoPrice='99',SellPriceAndroid='88',GoodsName='衬衫',Type=field(Type,3) WHERE Number='N1'", stock.Statements[1].Sql);
            // Statements[3] checks whether the item now has Type=2 before it is copied.
            Assert.Equal("select count(*) cnt from Android_WebAPP_HairGrooming5 where Number ='N1' and Type=2", stock.Statements[3].Sql);
            // The item is copied into category table 1, with Number becoming StyleNo and PictureV
            // becoming ImgName.
            Assert.Contains(stock.Statements, s => s.Sql == "insert into Android_WebAPP_HairGrooming1(Flag,FlagID,GoodsName,StyleNo,SellPriceAndroid,ImgName) select Flag,FlagID,GoodsName,Number,SellPriceAndroid,PictureV from Android_WebAPP_HairGrooming5 where Number='N1' and Type=2");

            var empty = new SqlServerStandIn();
            // When the read finds no rows, only that read runs and the result is true.
            Assert.True(new Belrator_User().PLTJData(empty, "Lining", "5"));
            Assert.Single(empty.Statements);

            // An edition outside the list returns false, and a failing statement also returns
            // false.
            Assert.False(new Belrator_User().PLTJData(new SqlServerStandIn(), "未知品牌", "5"));
            Assert.False(new Belrator_User().PLTJData(new SqlServerStandIn().Fails(null), "Cyvilor", "5"));
        }

        // ---------------------------------------------------------------- Belrator_UserLimit

        [Fact]
        public void J108_LimitRecordCrud_BuildsStatementsAndMapsModel()
        {
            // @@IDENTITY comes back as decimal 15, and Add converts it to the long 15.
            var stock = new SqlServerStandIn().Returns("@@IDENTITY", T("id", R(15m)));
            var dal = new AndroidSevice.DAL.Belrator_UserLimit();
            Assert.Equal(15L, dal.Add(stock, new M.Belrator_UserLimit { TypeID_ = "R'1", LimitType = "折扣", LimitValue = "0.8" }));
            Assert.Equal("insert into Belrator_UserLimit(TypeID_,LimitType,LimitValue) values ('R''1','折扣','0.8');select @@IDENTITY", stock.Last.Sql);

            // Fields left unset keep their column values through column=column. Num is written
            // unquoted.
            Assert.True(dal.Update(stock, new M.Belrator_UserLimit { Num = "15", LimitValue = "0.9", xiwamaxtime = "2024-05-01 10:00:00" }));
            Assert.Equal("update Belrator_UserLimit set TypeID_=TypeID_,Sort=Sort,SortName=SortName,LimitType=LimitType,LimitName=LimitName,LimitValue='0.9',Comment=Comment,xiwamaxtime='2024-05-01 10:00:00' where Num=15", stock.Last.Sql);
            // Without xiwamaxtime, a current time literal is written, so only the text around it
            // is fixed.
            Assert.True(dal.Update(stock, new M.Belrator_UserLimit { Num = "15", LimitValue = "0.9" }));
            Assert.StartsWith("update Belrator_UserLimit set TypeID_=TypeID_,Sort=Sort,SortName=SortName,LimitType=LimitType,LimitName=LimitName,LimitValue='0.9',Comment=Comment,xiwamaxtime='", stock.Last.Sql);
            Assert.EndsWith("' where Num=15", stock.Last.Sql);

            // Num 15 from the row becomes the string "15" in the model, and the empty Comment
            // becomes null.
            M.Belrator_UserLimit model = dal.GetModel(stock.Returns(null, T("Num,TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Comment", R(15, "R1", "1", "价格", "折扣", "折扣率", "0.9", ""))), 15);
            Assert.Equal(new[] { "15", "R1", "折扣率", "0.9" }, new[] { model.Num, model.TypeID_, model.LimitName, model.LimitValue });
            Assert.Null(model.Comment);
            Assert.EndsWith("from Belrator_UserLimit  where Num=15", stock.Last.Sql);

            // Exists is true when the count cell is 1.
            Assert.True(dal.Exists(stock.Returns(null, T("n", R(1))), 15));
            // DeleteList inlines the id list into "in (...)". Zero affected rows gives false.
            Assert.False(dal.DeleteList(stock.Affects(null, 0), "15,16"));
            Assert.Equal("delete from Belrator_UserLimit  where Num in (15,16)  ", stock.Last.Sql);
        }

        [Fact]
        public void J109_LimitPages_EditionPicksVipTable()
        {
            var stock = new SqlServerStandIn().Returns("COUNT(1)", T("Total", R(23)));
            int count = 0;
            var dal = new AndroidSevice.DAL.Belrator_UserLimit();
            // Edition VIP reads Belrator_UserLimit_vip. Page size 10, page 2.
            dal.GetListUserLimitPage(stock, "VIP", "TypeID_='R1'", 10, 2, ref count, "order by Sort");
            Assert.All(stock.Statements, s => Assert.Contains("FROM Belrator_UserLimit_vip where TypeID_='R1' ) AS Temp", s.Sql));
            // This method bounds page 2 of size 10 as RowNumber between 10 and 20.
            Assert.Contains("RowNumber between 10 and 20", stock.Last.Sql);
            Assert.Equal(23, count);
            Assert.Contains("RowNumber between 10 and 20 order by RowNumber ;", stock.Last.Sql);
            // Any other edition reads Belrator_UserLimit.
            dal.GetListUserLimitPage(stock, "标准", "TypeID_='R1'", 10, 1, ref count, "order by Sort");
            Assert.Contains("FROM Belrator_UserLimit where TypeID_='R1' ) AS Temp", stock.Last.Sql);

            // The ROW_NUMBER fragment yields the row and COUNT(1) yields 7. Edition VIP with a
            // quoted type id.
            DataTable dt = dal.Belrator_DealersUserLimitBysortone(stock.Returns("ROW_NUMBER", T("LimitName", R("折扣"))).Returns("COUNT(1)", T("n", R(7))), "VIP", "R'1", "", 10, 1, ref count);
            Assert.Equal("折扣", dt.Rows[0]["LimitName"]);
            Assert.Equal(7, count);
            // For this VIP call the rows are ordered by Sort desc, and the type id filter has its
            // quote doubled.
            Assert.Contains("OVER ( order by Sort desc) AS RowNumber,*  FROM Belrator_UserLimit_vip  where 1=1 and TypeID_='R''1' )", stock.Last.Sql);
            dal.Belrator_DealersUserLimitBysortone(stock, "标准", "", "", 10, 1, ref count);
            // With no type id and no sort list, the order is LimitName desc and only 1=1 remains.
            Assert.Contains("OVER ( order by LimitName desc) AS RowNumber,*  FROM Belrator_UserLimit  where 1=1 )", stock.Last.Sql);
            dal.Belrator_DealersUserLimitBysortone(stock, "标准", "", "2,3", 10, 1, ref count);
            // A sort list "2,3" becomes Sort in(2,3).
            Assert.Contains("FROM Belrator_UserLimit  where 1=1 and Sort in(2,3) )", stock.Last.Sql);
        }

        [Fact]
        public void UserLimit_DealersLimitPage_CountsThenPagesByNum()
        {
            var stock = new SqlServerStandIn()
                .Returns("COUNT(1)", T("Total", R(31)))
                .Returns("not in", T("Num,LimitName", R(11, "改价")));
            int count = 0;
            // Page size 10, page 2, with a filter on TypeID_.
            DataTable dt = new AndroidSevice.DAL.Belrator_UserLimit().GetDealersUserLimittype(stock, "TypeID_='D1'", 10, 2, ref count, " order by Num");
            Assert.Equal(31, count);
            Assert.Equal("SELECT COUNT(1) as Total FROM Belrator_UserLimit where TypeID_='D1'", stock.Statements[0].Sql);
            // Page 2 is the top 10 rows whose Num is not among the first 10 under the same filter
            // and order.
            Assert.Equal("select top 10 * FROM Belrator_UserLimit where Num not in (select top 10 Num FROM Belrator_UserLimit where TypeID_='D1' order by Num) and TypeID_='D1' order by Num", stock.Last.Sql);
            Assert.Equal("改价", dt.Rows[0]["LimitName"]);
        }

        [Fact]
        public void J110_LimitValueStatements_EscapeValues_StampOnlyUserLimits()
        {
            var dal = new AndroidSevice.DAL.Belrator_UserLimit();
            // UpdateLimitValue only returns the statement text and runs nothing.
            string sql = dal.UpdateLimitValue("R'1", "折扣", "0.8");
            Assert.StartsWith("update Belrator_UserLimit set LimitValue='0.8',xiwamaxtime='", sql);
            Assert.EndsWith("' WHERE TypeID_='R''1' and LimitType='折扣'", sql);
            // The stamp is the 19 characters after "xiwamaxtime='", and the parse below fails the
            // test unless they are in yyyy-MM-dd HH:mm:ss form.
            string stamp = sql.Substring(sql.IndexOf("xiwamaxtime='") + 13, 19);
            DateTime.ParseExact(stamp, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

            // The dealer variant doubles the quote in the value and adds no time stamp.
            Assert.Equal("update Belrator_UserLimit set LimitValue='1''0' WHERE TypeID_='D1' and LimitType='折扣'", dal.UpdateDealersLimitValue("D1", "折扣", "1'0"));
        }

        // ---------------------------------------------------------------- DalLimit

        [Fact]
        public void J140_LimitList_CountsAndMapsRowsIntoLimits()
        {
            // The count yields 11, and the PageData fragment yields one limit row with all nine
            // columns.
            var stock = new SqlServerStandIn()
                .Returns("Count(*)", T("n", R(11)))
                .Returns("PageData", T("Num,TypeID_,Sort,SortName,LimitType,LimitValue,LimitName,Deleted,Comment",
                    R(3, "公司总部", "1", "价格", "P1", "0.8", "折扣", "0", "备注")));
            int count = 0;
            // Page size 10, page 2, with a Deleted filter and order by Num.
            List<M.Limit> list = new DalLimit().GetUserWeb(stock, 10, 2, ref count, " and Deleted='0'", "order by Num");

            Assert.Equal(11, count);
            // The count starts from '1'='1' so that the caller's " and ..." text can follow it.
            Assert.Equal("SELECT Count(*) FROM TLimit where '1'='1'  and Deleted='0'", stock.Statements[0].Sql);
            Assert.Contains("ROW_NUMBER() OVER(order by Num) as RowNumber FROM TLimit", stock.Last.Sql);
            // Page 2 of size 10 is RowNumber > 10 and <= 10 + 10, which is rows 11 to 20.
            Assert.Contains("WHERE RowNumber > 10 and RowNumber <= 10 + 10", stock.Last.Sql);
            M.Limit limit = list.Single();
            // Num stays a number in the model, while the other fields are copied as strings.
            Assert.Equal(3, limit.Num);
            Assert.Equal(new[] { "公司总部", "1", "价格", "P1", "0.8", "折扣", "0", "备注" },
                new[] { limit.TypeID_, limit.Sort, limit.SortName, limit.LimitType, limit.LimitValue, limit.LimitName, limit.Deleted, limit.Comment });
        }

        [Fact]
        public void J141_PermissionChecks()
        {
            var stock = new SqlServerStandIn();
            var dal = new DalLimit();
            // An empty user id counts as permitted without any query.
            Assert.True(dal.isLimit(stock, "", "改价"));
            Assert.Empty(stock.Statements);
            // When no row matches, the result is false. The user id's quote is doubled in the join
            // filter.
            Assert.False(dal.isLimit(stock, "u'1", "改价"));
            Assert.Contains("WHERE TU.Id_='u''1' and TL.LimitType='改价' and TL.Deleted='0'", stock.Last.Sql);
            // A row for the limit type makes isLimit true.
            Assert.True(dal.isLimit(stock.Returns(null, T("LimitType", R("改价"))), "u1", "改价"));

            // isHighModle is true when the first row's TypeID_ is 公司总部, and false for 门店.
            Assert.True(dal.isHighModle(stock.Returns(null, T("TypeID_", R("公司总部"))), "改价"));
            Assert.Equal("SELECT * from TLimit where LimitType='改价' and deleted='0'", stock.Last.Sql);
            Assert.False(dal.isHighModle(stock.Returns(null, T("TypeID_", R("门店"))), "改价"));
            // IsOfficeSet is false with no rows and true when a FullName row equals 信息化办公室.
            Assert.False(dal.IsOfficeSet(stock));
            Assert.True(dal.IsOfficeSet(stock.Returns(null, T("FullName", R("信息化办公室")))));
        }

        // ---------------------------------------------------------------- Belrator_UserPowerDal

        [Fact]
        public void J111_ServerParameters_OnlyNumbersAreStored()
        {
            var stock = new SqlServerStandIn();
            var dal = new Belrator_UserPowerDal();
            // A value that is not all digits is rejected before any statement runs.
            Assert.False(dal.UpdateTimeset(stock, "12s"));
            Assert.Empty(stock.Statements);
            Assert.True(dal.UpdateTimeset(stock, "12"));
            // A numeric value is written unquoted into parameter 555.
            Assert.Equal(" UPDATE ServerParameters SET ParametersValue=12 where paraid=555 ", stock.Last.Sql);
            // The time-span sign is stored under parameter 556. Zero affected rows gives false.
            Assert.False(dal.UpdateTimeSpanSign(stock.Affects("paraid=556", 0), "30"));

            // GetTimeset returns the top row of parameter 555, aliasing its two columns as stime
            // and ptime.
            Assert.Equal("12", dal.GetTimeset(stock.Returns("paraid=555", T("stime,ptime", R("08:00", "12")))).Rows[0]["ptime"]);
            Assert.Equal("select  top 1 ParametersTypeA as stime,Parametersvalue as ptime from ServerParameters where paraid=555", stock.Last.Sql);
            dal.GetDataSale(stock);
            // GetDataSale reads parameter 557 as Data.
            Assert.Equal("select ParametersValue as Data from ServerParameters where paraid = 557", stock.Last.Sql);
            dal.GetDefPriceID(stock);
            // GetDefPriceID reads parameter 425.
            Assert.EndsWith("From ServerParameters where paraid=425", stock.Last.Sql);
        }

        [Fact]
        public void J112_StorefrontContent_EditionPicksGoodsTables()
        {
            var stock = new SqlServerStandIn().Returns("BPGoodsList", T("HotGoods1,IndexID", R("1", "IMG1")));
            var dal = new Belrator_UserPowerDal();
            // Edition RalravanMain reads BPGoodsList joined to AMSGoodsList and the image set,
            // newest first.
            Assert.Equal("IMG1", dal.GetList(stock, "RalravanMain").Rows[0]["IndexID"]);
            Assert.Contains("from BPGoodsList a left join AMSGoodsList b", stock.Last.Sql);
            Assert.Contains("left join BAGoodsImgSet e on b.imgcaption=e.indexid order by TimeSort desc", stock.Last.Sql);
            dal.GetList(stock, "FenletraMain");
            // Edition FenletraMain reads IGPGoodsList instead.
            Assert.Contains("from IGPGoodsList a", stock.Last.Sql);

            dal.GetUploadMainImage(stock, null);
            // A null argument reads the top three 'buypanel' main images.
            Assert.Equal("select top 3 MainImageIndex from ForgottenMainImage where AssemblyType = 'buypanel' order by TimeSort desc", stock.Last.Sql);
            dal.GetListone(stock, "VanAirshipMain");
            // GetListone returns a single goods row for the edition.
            Assert.StartsWith("select Top 1 a.GoodsIndexID As GIndexID", stock.Last.Sql);
        }

        [Fact]
        public void J113_SealImages_OneStoredSealWritesTheWIprintRow()
        {
            // The seal bytes are compared by value with the parameters that are sent.
            byte[] seal = { 1, 2, 3 };
            // Only WSprint is stored, so the method goes on to write the WIprint row.
            var stock = new SqlServerStandIn().Returns("select top 3", T("imageByte,indexnum", R("x", "WSprint")));
            var dal = new Belrator_UserPowerDal();
            // With one stored seal, UpdateSeal returns 1.
            Assert.Equal(1, dal.UpdateSeal(stock, seal, "WSprint", 1));
            // It reads up to three seals, looks up WIprint, inserts that row and then updates it,
            // in that order.
            Assert.Equal(new[] {
                "select top 3  imageByte,indexnum from WHDeputySeal",
                "select top 1  imageByte,indexnum from WHDeputySeal where indexnum='WIprint'",
                "insert WHDeputySeal(imageByte,indexnum)values(@images,'WIprint')",
                "update WHDeputySeal set imageByte=@images where indexnum='WIprint'" }, stock.Statements.Select(s => s.Sql));
            // Both the insert and the update send the same byte array as @images.
            Assert.Equal(seal, stock.Statements[2].Parameters["@images"]);
            Assert.Equal(seal, stock.Last.Parameters["@images"]);

            // When no seals are stored at all, UpdateSeal returns 0.
            Assert.Equal(0, dal.UpdateSeal(new SqlServerStandIn(), seal, "WSprint", 1));
            var three = new SqlServerStandIn().Returns("select top 3", T("imageByte,indexnum", R("x", "WSprint"), R("y", "WIprint"), R("z", "WPIprint")));
            Assert.Equal(1, dal.UpdateSeal(three, seal, "WSprint", 1));
            // With three seals stored, the last statement is the WIprint insert.
            Assert.Equal("insert WHDeputySeal(imageByte,indexnum)values(@images,'WIprint')", three.Last.Sql);
            // IfExists is true only when the lookup returns a row.
            Assert.False(dal.IfExists(new SqlServerStandIn()));
            Assert.True(dal.IfExists(new SqlServerStandIn().Returns(null, T("imageByte", R("x")))));
        }

        // ---------------------------------------------------------------- WeChat, push links, UserSetDal

        [Fact]
        public void J115_WeChatBinding_SaveSoftDeleteAndLookup()
        {
            var stock = new SqlServerStandIn();
            var dal = new Belrator_UserWeChat();
            // savedata inserts the binding with status '0'. The operate date sits between the
            // fixed parts.
            Assert.True(dal.savedata(stock, "S1", "wx'1", "u1", "138", "张三", "备注"));
            Assert.StartsWith("insert into Belrator_UserWeChat(SysID,WeChatID,LoginID,Mobile,Person,OperateDate,status,Comment) values ('S1','wx''1','u1','138','张三','", stock.Last.Sql);
            Assert.EndsWith("','0','备注')", stock.Last.Sql);
            Assert.True(dal.deletedata(stock, "S1"));
            // deletedata marks the binding with status '1' instead of deleting the row.
            Assert.Equal("update Belrator_UserWeChat set status='1' where sysid='S1'", stock.Last.Sql);

            Assert.Equal("u1", dal.GetUserList(stock.Returns("Woo_Wechat", T("WeChatID,LoginID", R("wx1", "u1"))), "wx1").Rows[0]["LoginID"]);
            // The lookup reads active bindings from Woo_Wechat by the given WeChat id.
            Assert.Equal("select WeChatID,LoginID,Mobile,Person,OperateDate,Comment from [Woo_Wechat] where status='0' and weichatid='wx1'", stock.Last.Sql);

            int count = 0;
            // Page size 2, page 2. The count yields 4.
            dal.getdatatable(stock.Returns("COUNT(*)", T("n", R(4))), "status='0'", 2, 2, ref count, " order by sysid");
            Assert.Equal(4, count);
            // Page 2 is the top 2 rows whose sysid is not among the first 2 under the same filter.
            Assert.Equal("select top 2 * from Belrator_UserWeChat where sysid not in (select top 2 sysid from Belrator_UserWeChat where status='0' order by sysid ) and status='0' order by sysid", stock.Last.Sql);
        }

        [Fact]
        public void J126_PushUserLinks_SaveUpdateDeleteAndJoin()
        {
            var stock = new SqlServerStandIn();
            var dal = new Belrator_WXSendDal();
            Assert.True(dal.saveretypeuserdata(stock, "S1", "D1", "U'1"));
            // The new link starts with an empty Cstatus, and getdate() fills both begin and end
            // times.
            Assert.Equal("insert into T_WX_UserRetypeInfo([Sysid],[SendID],[UserSysID],[Cstatus],[BeginTime],[EndTime])values ('S1','D1','U''1','',getdate(),getdate())", stock.Last.Sql);
            // Zero affected rows makes updateretypeuserdata return false.
            Assert.False(dal.updateretypeuserdata(stock.Affects(null, 0), "S1", "1", "3", "on"));
            Assert.Equal("UPDATE T_WX_UserRetypeInfo SET Cstatus='on', BeginTime='1', EndTime='3' WHERE Sysid='S1'", stock.Last.Sql);
            Assert.True(dal.deleteretypeuserdata(stock, "S1"));
            Assert.Equal("delete from T_WX_UserRetypeInfo  WHERE Sysid='S1'", stock.Last.Sql);

            DataTable dt = dal.getretypeuserdatatable(stock.Returns("Edition_UserInfo", T("UserSysID", R("U1"))), "B.Dept='01'");
            // The caller's condition follows WHERE after the join to Employee.
            Assert.Equal("select I.* from Edition_UserInfo I left join Employee B on I.UserSysID=B.SysID  WHERE B.Dept='01'", stock.Last.Sql);
            Assert.Equal("U1", dt.Rows[0]["UserSysID"]);
        }

        [Fact]
        public void J281_ExecSql_FalseOnlyWhenTheStatementFails()
        {
            var stock = new SqlServerStandIn();
            // ExecSql returns true even when zero rows change.
            Assert.True(new UserSetDal().ExecSql(stock.Affects(null, 0), "update T_UserSet set a=1 where 1=0"));
            Assert.Equal("update T_UserSet set a=1 where 1=0", stock.Last.Sql);
            // Only a failing statement returns false.
            Assert.False(new UserSetDal().ExecSql(stock.Fails(null), "update nowhere"));
        }

        // ---------------------------------------------------------------- Pigeon

        [Fact]
        public void J238_DeviceRecords_InsertSetFieldsIntoQuotedTable()
        {
            var stock = new SqlServerStandIn();
            var dal = new AndroidSevice.DAL.Pigeon();
            // The tablename "dbo.Pigeon" is split at the dot and each part is bracketed. IMIE's
            // quote is doubled.
            Assert.True(dal.AddPigeon(stock, new M.Pigeon { IMIE = "86'01", DeviceToken = "tok", LoginId = "u1", tablename = "dbo.Pigeon" }));
            Assert.Equal("insert into [dbo].[Pigeon](IMIE,DeviceToken,LoginId) values ('86''01','tok','u1')", stock.Last.Sql);
            Assert.True(dal.Update(stock, new M.Pigeon { IMIE = "8601", LoginId = "u2", LoginName = "李四", DeviceToken = "tok2", Logindate = "2024-05-01", tablename = "Pigeon" }));
            // Update sets login, name, token and date for the given IMIE.
            Assert.Equal("update [Pigeon] set LoginId='u2',LoginName='李四',DeviceToken='tok2',Logindate='2024-05-01' where IMIE='8601'", stock.Last.Sql);

            // Exists counts matches in the V_EDIADD view and is true for 1.
            Assert.True(dal.Exists(stock.Returns(null, T("n", R(1))), new M.Pigeon { IMIE = "8601" }));
            Assert.Equal("select count(1) from V_EDIADD where IMIE='8601'", stock.Last.Sql);
            dal.GetBillPigeonByid(stock, "u1");
            // The bill lookup keeps online devices for the login.
            Assert.Equal("select * from V_EDIADD WHERE  LoginId='u1' and IsOnline='1'", stock.Last.Sql);
            // The device token comes from V_UserIMIE.
            Assert.Equal("tok", dal.GetPigeonLoginId(stock.Returns("V_UserIMIE", T("DeviceToken", R("tok"))), "u1").Rows[0]["DeviceToken"]);
        }

        [Fact]
        public void J239_BillLookups_BillKindPicksColumnAndStateFilter()
        {
            var stock = new SqlServerStandIn();
            var dal = new AndroidSevice.DAL.Pigeon();
            // The bill kind selects the barcode column: barcode for 销售订单, with the voucher code's
            // quote doubled.
            dal.GetBillInfoByCode(stock, "销售订单", "V'1");
            Assert.Equal("select barcode from DBO.V_BILLZW WHERE vchcode='V''1'", stock.Last.Sql);
            dal.GetBillInfoByCode(stock, "调拨单", "V1");
            // 调拨单 reads sbarcode.
            Assert.Equal("select sbarcode from DBO.V_BILLZW WHERE vchcode='V1'", stock.Last.Sql);
            dal.GetBillInfoByCode(stock, "生产领料单", "V1");
            // 生产领料单 reads pbarcode.
            Assert.Equal("select pbarcode from DBO.V_BILLZW WHERE vchcode='V1'", stock.Last.Sql);

            dal.GetBillIfTui(stock, "销售退货单", "1");
            // A return bill is filtered only by bill type, without a state condition.
            Assert.Equal("select * from dbo.V_SalePig WHERE  billtype='销售退货单'", stock.Last.Sql);
            dal.GetBillIfTui(stock, "销售单", "1");
            // Other bills also require the given state.
            Assert.Equal("select * from dbo.V_SalePig WHERE  billtype='销售单' and state='1'", stock.Last.Sql);

            dal.GetShenHe(stock, "销售出库单", "S'1");
            // GetShenHe finds vouchers through the bill class, with the quote doubled.
            Assert.Equal("select vchcode from V_SalePig WHERE  billid in(select billid from v_bill where billclass='S''1')", stock.Last.Sql);
        }

        [Fact]
        public void J240_BillState_ReceivedWhenEveryDetailIsCounted()
        {
            // The four fragments yield the header, three detail barcodes, the status sums and a
            // received count of 3.
            var stock = new SqlServerStandIn()
                .Returns("制单人", T("vchcode,制单人,客户名称", R("V1", "op1", "客户A")))
                .Returns("select detailbarcode from", T("detailbarcode", R("B1"), R("B2"), R("B3")))
                .Returns("sumjgptstatus", T("sumjgptstatus,sumjgptrows,sumbarcode", R(3, 0, 0)))
                .Returns("isok", T("isok", R(3)));
            DataTable dt = new AndroidSevice.DAL.Pigeon().GetBillState(stock, "销售订单", "V1", "op'1");
            // Three received out of three details gives 接收成功.
            Assert.Equal("接收成功", dt.Rows[0]["操作结果"]);
            // The operator is inlined as the 制单人 column, with its quote doubled.
            Assert.StartsWith("select vchcode,'op''1' 制单人,100 as 生单进度", stock.Statements[0].Sql);
            Assert.EndsWith("employeetypename 客户名称,paysum 总金额 from V_SalePig WHERE vchcode='V1'", stock.Statements[0].Sql);
            // Sales orders count received rows in v_common.
            Assert.StartsWith("select count(*) isok from dbo.v_common where vchcode='V1'", stock.Last.Sql);

            // fewer received than details: still being distributed; transfers are counted in v_common2
            stock = new SqlServerStandIn()
                .Returns("制单人", T("vchcode,制单人", R("V2", "op1")))
                .Returns("select detailbarcode from", T("detailbarcode", R("B1"), R("B2"), R("B3")))
                .Returns("sumjgptstatus", T("sumjgptstatus,sumjgptrows,sumbarcode", R(3, 0, 0)))
                .Returns("isok", T("isok", R(2)));
            // A transfer bill with 2 received out of 3 details reports the distributing state.
            dt = new AndroidSevice.DAL.Pigeon().GetBillState(stock, "调拨单", "V2", "op1");
            Assert.Equal("华王业务分发中", dt.Rows[0]["操作结果"]);
            Assert.StartsWith("select count(*) isok from dbo.v_common2 where vchcode='V2'", stock.Last.Sql);
        }

        // ---------------------------------------------------------------- IosPushHelper (Push.Xg stand-in)

        [Fact]
        public void J228_ApprovalPush_CarriesBillFieldsToTheAccount()
        {
            // DemoPushSingleAccount returns a response whose "request" repeats what was sent, with
            // ret_code 0.
            JObject answer = new IosPushHelper().DemoPushSingleAccount("wfk", "DB1", "E1", "1", "11", "1101", "B100", "BT1", "销售单", "acc1", "待审核", "100.00");
            JObject request = (JObject)answer["request"];
            Assert.Equal(0, (int)answer["ret_code"]);
            Assert.Equal("acc1", (string)request["account"]);
            // Device type 3 is used for the account push.
            Assert.Equal(3, (int)request["device_type"]);
            JToken message = request["message"];
            // Title, Content and Type carry the state, the amount and the business flag.
            Assert.Equal(new[] { "待审核", "100.00", "1" }, new[] { (string)message["Title"], (string)message["Content"], (string)message["Type"] });
            // The bill fields travel under Custom, keyed by name.
            Assert.Equal(new[] { "wfk", "DB1", "E1", "1", "11", "1101", "B100", "BT1", "销售单" },
                new[] { "page", "DbName", "EditionName", "IsBusiness", "BillType", "BillTypeID", "BillNumberID", "BTypeID", "BillTypeName" }.Select(k => (string)message["Custom"][k]));

            request = (JObject)new IosPushHelper().DemoPushSingleDeviceIOS("wfk", "DB1", "E1", "1", "11", "1101", "B100", "BT1", "销售单", "acc1", "待审核", "100.00")["request"];
            // The iOS push uses device_type 4 and environment 1.
            Assert.Equal(new[] { 4, 1 }, new[] { (int)request["device_type"], (int)request["environment"] });
            // For page wfk, the alert holds the title followed by a newline and the amount.
            Assert.Equal("【移动审核】待审核\n金额:100.00", (string)request["message"]["aps"]["alert"]);
            Assert.Equal("B100", (string)request["message"]["BillNumberID"]);
            request = (JObject)new IosPushHelper().DemoPushSingleDeviceIOS("kcjm", "DB1", "E1", "1", "11", "1101", "B100", "BT1", "销售单", "acc1", "待审核", "5")["request"];
            // For page kcjm, the alert holds only the amount.
            Assert.Equal("【移动审核】金额:5", (string)request["message"]["aps"]["alert"]);
        }

        [Fact]
        public void J229_DemoPushes_BuildTheirFixedMessages()
        {
            var push = new IosPushHelper();
            JToken tags = push.DemoPushTags()["request"];
            // The tag push lists two tags and combines them with OR.
            Assert.Equal(new[] { "xgtag", "xgtag2" }, tags["tags_list"].Select(t => (string)t));
            Assert.Equal("OR", (string)tags["tags_op"]);

            // The single-device message push carries Type 2 and a fixed title.
            JToken message = push.DemoPushSingleDeviceMessage()["request"]["message"];
            Assert.Equal(2, (int)message["Type"]);
            Assert.Equal("XGIMTEST", (string)message["Title"]);
            // The iOS account demo targets account xgtag in environment 2, with a custom key2 of
            // 2.
            JToken ios = push.DemoPushSingleAccountIOS()["request"];
            Assert.Equal("xgtag", (string)ios["account"]);
            Assert.Equal(2, (int)ios["environment"]);
            Assert.Equal(2, (int)ios["message"]["key2"]);
            // The all-device push sends device_type 0.
            Assert.Equal(0, (int)push.DemoPushMessageAllDevice()["request"]["device_type"]);

            // The status query wraps the given push id in the push_ids array.
            Assert.Equal("P9", (string)push.DemoQueryPushStatus("P9")["request"]["push_ids"][0]["push_id"]);
            // The cancel demo sends a fixed push id.
            Assert.Equal("14910298327115621772", (string)push.DemoCancelTimingPush()["request"]["push_id"]);
            // The device-count demo reports ret_code 0.
            Assert.Equal(0, (int)push.DemoQueryDeviceCount()["ret_code"]);
        }
    }
}
