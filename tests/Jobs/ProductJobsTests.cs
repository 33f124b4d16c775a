/*
 * Checks that the product data-access classes turn their arguments into the expected SQL text and
 * map the returned rows onto models. Each test builds a SqlServerStandIn called stock, primes it
 * with result tables or affected-row counts through Returns and Affects, and calls one of the
 * classes. It then reads what stock recorded (Last, Statements, Sql, Parameters, Database) and
 * compares it with fixed expected strings. Those strings show, among other things, single quotes
 * in arguments doubled, unset model fields written as null, paging windows derived from page size
 * and page number, and editions that build no query at all.
 */
using System;
using System.Collections.Generic;
using System.Data;
using AndroidSevice.DAL;
using LanvaTro;
using Newtonsoft.Json;
using Xunit;
using M = AndroidSevice.Model;

namespace AndroidSevice.Tests.Jobs
{
    public class ProductJobsTests
    {
        /// <summary>
        /// Shorthand used by the tests for a result table: the comma-separated column names
        /// followed by one object array per row.
        /// </summary>
        private static DataTable Table(string columns, params object[][] rows)
        {
            return SqlServerStandIn.Table(columns, rows);
        }

        /// <summary>
        /// Builds a single-cell table with the column "n" holding n. Counting, Exists and identity
        /// calls read this one value as their scalar.
        /// </summary>
        private static DataTable Count(int n)
        {
            return SqlServerStandIn.Table("n", new object[] { n });
        }

        /// <summary>One row over all <paramref name="columns"/>; "A=1;B=2" sets some of them, the rest are NULL.</summary>
        private static DataTable Row(string columns, string assignments)
        {
            // The split names fix the column order, and values matches it by index, so a column
            // that is never assigned stays null in the row.
            string[] names = columns.Split(',');
            object[] values = new object[names.Length];
            // For example, with columns "A,B,C" and assignments "A=1;C=x", values becomes {"1",
            // null, "x"}. Every assigned value is a string, so models reading numeric columns must
            // parse them.
            foreach (string pair in assignments.Split(';'))
            {
                // Only the first '=' splits a pair, so a value may itself contain '='. A pair with
                // no '=' makes eq -1, and Substring then throws. So does a name not in columns,
                // because IndexOf gives -1.
                int eq = pair.IndexOf('=');
                values[Array.IndexOf(names, pair.Substring(0, eq))] = pair.Substring(eq + 1);
            }
            return SqlServerStandIn.Table(columns, values);
        }

        /// <summary>
        /// Column list shared by the Belrator_PType and Belrator_DealersPType model reads, so Row
        /// can build a complete row for either GetModel.
        /// </summary>
        private const string PTypeColumns = "STypeID_,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,BarCode,Standard,Type,Area,NamePy,Unit1,ColorIdList,SizeIdList,UseLifeDay,PerMitNo,Comment,obligate,obligate1,obligate2";

        // ---------------------------------------------------------------- AType

        [Fact]
        public void J001_ExpenseCategoryList_PicksProcedureFlagByEdition()
        {
            // The procedure name in Returns matches the exec text, so the listed DataSet comes
            // from the primed table.
            var stock = new SqlServerStandIn().Returns("GetfeiyongCYList", SqlServerStandIn.Table("TypeID,FullName", new object[] { "01", "差旅费" }));
            DataSet listed = new AType().GetfeiyongCYList(stock, "孙三木-17516", "'A'");
            // The edition decides the trailing flag: the first edition shown passes 0, and another
            // edition passes 1, as the second call checks. The filter argument is passed into the
            // exec unchanged.
            Assert.Equal("exec GetfeiyongCYList 'A',0", stock.Last.Sql);
            Assert.Equal("差旅费", listed.Tables[0].Rows[0]["FullName"]);

            new AType().GetfeiyongCYList(stock, "其他版", "'A'");
            Assert.Equal("exec GetfeiyongCYList 'A',1", stock.Last.Sql);
            // Database records which connection ran the statement; the expense list goes to the
            // Erp database.
            Assert.Equal(SqlServerStandIn.Erp, stock.Last.Database);
        }

        [Fact]
        public void J002_ATypeCrud_WritesModelFieldsAndMapsRow()
        {
            var stock = new SqlServerStandIn();
            var dal = new AType();
            // Add writes only the fields the model sets, in a fixed column order. The apostrophe
            // in the name is doubled inside the literal.
            Assert.True(dal.Add(stock, new M.AType { TypeID_ = "0001", ParID = "00", FullName = "O'Brien餐费" }));
            Assert.Equal("insert into AType(TypeID_,ParID,FullName) values ('0001','00','O''Brien餐费')", stock.Last.Sql);

            Assert.True(dal.Update(stock, new M.AType { TypeID_ = "0001", Comment = "备注" }));
            // Update writes every column. Unset fields become " null " rather than being skipped,
            // so an Update with a sparse model clears the other columns.
            Assert.StartsWith("update AType set STypeID_= null ,TypeID_='0001',ParID= null ,", stock.Last.Sql);
            Assert.EndsWith("NamePy= null ,Comment='备注' where ", stock.Last.Sql);
            // With Comment unset the statement ends "Comment= null  where ". The space from the
            // null form plus the separator gives the double space, and the where clause is left
            // with nothing after it.
            Assert.True(dal.Update(stock, new M.AType { TypeID_ = "0001" }));
            Assert.EndsWith("NamePy= null ,Comment= null  where ", stock.Last.Sql);

            stock.Returns("from AType", Row("STypeID_,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Comment", "TypeID_=0001;FullName=差旅费"));
            // GetModel takes no key here. It maps whatever row the "from AType" query returns, so
            // TypeID_ and FullName come through and the null ParID stays null.
            M.AType model = dal.GetModel(stock);
            Assert.Equal("0001", model.TypeID_);
            Assert.Equal("差旅费", model.FullName);
            Assert.Null(model.ParID);

            stock.Returns("count(1)", Count(7));
            // The where text is appended after "where" exactly as given, and the scalar from
            // Count(7) becomes the return value.
            Assert.Equal(7, dal.GetRecordCount(stock, "ParID='00'"));
            Assert.Equal("select count(1) FROM AType where ParID='00'", stock.Last.Sql);
            // This call is not primed with a row, so GetModel returns null.
            Assert.Null(dal.GetModel(stock));
        }

        // ---------------------------------------------------------------- SType

        [Fact]
        public void J264_STypeRecords_WritesModelFieldsAndMapsRow()
        {
            var stock = new SqlServerStandIn();
            var dal = new SType();
            // As with AType, Add lists only the set fields. The quote inside the phone number is
            // doubled to give '0571''88'.
            Assert.True(dal.Add(stock, new M.SType { TypeID_ = "S01", FullName = "总店", Tel = "0571'88" }));
            Assert.Equal("insert into SType(TypeID_,FullName,Tel) values ('S01','总店','0571''88')", stock.Last.Sql);

            // Affects makes the update report zero rows, and Update turns that into false even
            // though the statement was built and sent.
            stock.Affects("update SType", 0);
            Assert.False(dal.Update(stock, new M.SType { TypeID_ = "S01", Comment = "c" }));
            Assert.EndsWith("NamePy= null ,Comment='c' where ", stock.Last.Sql);

            stock.Returns("from SType", Row("TypeID_,Type,TypeName,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Address,Person,Tel,MoPhone,NamePy,Comment", "TypeID_=S01;Person=王五;Tel=0571"));
            // The row sets Person and Tel only, so Address and the other columns map to null.
            M.SType model = dal.GetModel(stock);
            Assert.Equal("王五", model.Person);
            Assert.Equal("0571", model.Tel);
            Assert.Null(model.Address);

            // With empty where and order arguments, GetListByPage falls back to ordering by
            // TypeID_ descending. Rows 1 through 10 are selected through ROW_NUMBER.
            dal.GetListByPage(stock, "", "", 1, 10);
            Assert.Contains("(order by T.TypeID_ desc) AS Row, T.*  from SType T", stock.Last.Sql);
            Assert.EndsWith(" WHERE TT.Row between 1 and 10", stock.Last.Sql);
        }

        [Fact]
        public void J265_STypeEditionLists_OnlyListedEditionsBuildAQuery()
        {
            var stock = new SqlServerStandIn();
            var dal = new SType();
            // For the Calendar edition the filter is appended after the Sonnum test with no
            // parentheses. The "and" therefore binds only to the Sonnum='' branch under SQL
            // precedence.
            dal.GetCYList(stock, "Calendar", " and Type='1'");
            Assert.EndsWith("FROM SType  where Sonnum is null or Sonnum='' and Type='1'", stock.Last.Sql);
            // An edition outside the listed ones builds no query, and stock records an empty
            // statement text.
            dal.GetCYList(stock, "其他", " and Type='1'");
            Assert.Equal("", stock.Last.Sql);

            // Returns is chained: the count query yields 25 and the TOP page query yields one row.
            stock.Returns("count(*)", Count(25)).Returns("SELECT TOP", Table("TypeID_", new object[] { "S21" }));
            int recordCount = 0;
            // Page size 10 and page 3 give "TOP 20" in the exclusion subquery, (3 - 1) × 10, so
            // rows 21 to 30 are returned in TypeID_ order.
            DataTable page = dal.getPtype(stock, "Window", "ParID='01'", 10, 3, ref recordCount);
            Assert.Equal(25, recordCount);
            // Statements[2] is the count. The two GetCYList calls above recorded indexes 0 and 1,
            // including the empty one.
            Assert.Equal("select count(*) from Stype where ParID='01'", stock.Statements[2].Sql);
            Assert.Equal("SELECT TOP  10 *  from SType where TypeID_ not in ( select TOP 20 TypeID_ from SType where ParID='01' ) and ParID='01' order by TypeID_", stock.Last.Sql);
            Assert.Equal("S21", page.Rows[0]["TypeID_"]);
        }

        [Fact]
        public void J266_STypePermissionList_RestrictsToPagesOfTheUser()
        {
            // The login row grants Per_ "true", and ShowAllPage "0" means the user's pages must be
            // looked up in Sys_PowerRelation.
            var stock = new SqlServerStandIn()
                .Returns("Sys_Login", Table("Per_", new object[] { "true" }))
                .Returns("Sys_PageCompanyDist", Table("ShowAllPage", new object[] { "0" }));
            // Arguments are the user value, the edition and the parent id. The user value contains
            // a quote to show escaping in both the lookup and the final filter.
            new SType().GetList(stock, "u'1", "Calendar", "01");
            Assert.Equal("select * from Sys_PowerRelation where  UserValue_='u''1' ", stock.Statements[1].Sql);
            // With parent "01" the list keeps rows whose ParID or TypeID_ is "01", and it is
            // limited to TypeID_ values found among the user's PageID_ entries.
            Assert.Equal("select TypeID_,Type,TypeName,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Address,Person,Tel,MoPhone,NamePy,Comment FROM SType T where  GNew!='1'   and  (ParID='01' or TypeID_='01')  and T.TypeID_ in (select PageID_ from Sys_PowerRelation where UserValue_='u''1') ", stock.Last.Sql);

            // the user sees every page: no restriction, and parid 0 means the whole tree
            stock = new SqlServerStandIn()
                .Returns("Sys_Login", Table("Per_", new object[] { "true" }))
                .Returns("Sys_PageCompanyDist", Table("ShowAllPage", new object[] { "-1" }));
            // ShowAllPage "-1" drops the page restriction, and parent "0" drops the parent
            // condition, leaving only GNew!='1'.
            new SType().GetList(stock, "u1", "Icon", "0");
            Assert.Equal("select * FROM SType where  GNew!='1' ", stock.Last.Sql);
        }

        // ---------------------------------------------------------------- Belrator_PType

        [Fact]
        public void J073_CategoryRecord_WritesModelFieldsAndMapsRow()
        {
            var stock = new SqlServerStandIn();
            var dal = new Belrator_PType();
            // UseLifeDay is decimal, so it is written unquoted as 30. The string fields are quoted
            // and escaped.
            var model = new M.Belrator_PType { TypeID_ = "01002", ParID = "01", FullName = "O'Neil", UseLifeDay = 30m };
            Assert.True(dal.Add(stock, model));
            Assert.Equal("insert into Belrator_PType(TypeID_,ParID,FullName,UseLifeDay) values ('01002','01','O''Neil',30)", stock.Last.Sql);

            // Update uses both key fields, TypeID_ and ParID, in its where clause. The unset
            // trailing fields are written as null without spaces.
            Assert.True(dal.Update(stock, model));
            Assert.Contains("FullName='O''Neil',", stock.Last.Sql);
            Assert.Contains("UseLifeDay=30,", stock.Last.Sql);
            Assert.EndsWith("obligate2=null where TypeID_='01002' and ParID='01' ", stock.Last.Sql);

            // The Row values are strings, yet read.UseLifeDay comes back as 30m, so GetModel
            // converts the column to decimal.
            stock.Returns("top 1", Row(PTypeColumns, "TypeID_=01002;FullName=O'Neil;UseLifeDay=30"));
            M.Belrator_PType read = dal.GetModel(stock, "01002", "01");
            Assert.Equal("select  top 1 * from Belrator_PType  where TypeID_='01002' and ParID='01' ", stock.Last.Sql);
            Assert.Equal(30m, read.UseLifeDay);
            Assert.Equal("O'Neil", read.FullName);

            stock.Returns("count(1)", Count(1));
            // Both key parts are escaped; only the TypeID_ holds a quote here. A count of 1 makes
            // Exists true.
            Assert.True(dal.Exists(stock, "01'002", "01"));
            Assert.Equal("select count(1) from  Belrator_PType where TypeID_='01''002' and ParID='01' ", stock.Last.Sql);

            int total = 0;
            stock.Returns("count(*)", Count(3));
            // The where and order fragments are spliced in verbatim. Page 2 of size 10 excludes
            // the first 10 TypeID_ values, (2 - 1) × 10, found under the same filter and order.
            dal.GetListALL(stock, " where ParID='01'", 10, 2, ref total, " order by TypeID_");
            // The count statement is the second-to-last recorded, so GetListALL issues the count
            // before the page query.
            Assert.Equal("select count(*) from Belrator_PType  where ParID='01'", stock.Statements[stock.Statements.Count - 2].Sql);
            Assert.Equal("SELECT Top 10 * From (select * from Belrator_PType  where ParID='01') as t where TypeID_ not in (select top 10 TypeID_ From Belrator_PType  where ParID='01' order by TypeID_)  order by TypeID_", stock.Last.Sql);
        }

        [Fact]
        public void J074_CategoryEditionPaging_CountsThenPagesByEdition()
        {
            var stock = new SqlServerStandIn().Returns("count(*)", Count(45));
            var dal = new Belrator_PType();
            int recordCount = 0;
            // Page size 20 and page 2 yield the window LineId > 20 and <= 40. The edition name
            // appears in the join condition, and the filter is appended after it.
            dal.GetPtypeListALL(stock, "客户A05", " and typeid_ like '01%'", 20, 2, ref recordCount, " order by typeid_");
            Assert.Equal(45, recordCount);
            // The count uses the same join and filter as the page. The primed 45 flows back
            // through recordCount.
            Assert.Equal("select count(*) from Belrator_PType a left join Belrator_EType b on a.typeid_ = b.etypeid_ and b.editionname = '客户A05' and a.typeid_ like '01%'", stock.Statements[0].Sql);
            Assert.Contains("and a.typeid_ like '01%' ) AS t WHERE LineId > 20 and LineId<= 40 order by typeid_", stock.Last.Sql);

            // The second count is primed with 12, and the Row_NUMBER page query with one row that
            // becomes the returned table.
            stock.Returns("count(1)", Count(12)).Returns("Row_NUMBER", Table("TypeID_", new object[] { "X1" }));
            // Arguments "1", "鞋 " and "P01" become filters on PtypeID_ and a trimmed FullName.
            // Size 10 and page 3 bound rownum to 21 through 30.
            DataTable page = dal.GetTable(stock, "1", "鞋 ", "P01", "客户C03", 10, 3, ref recordCount);
            Assert.Equal(12, recordCount);
            // Statements[2] is GetTable's count. GetPtypeListALL above recorded the count at 0 and
            // the page at 1.
            Assert.Equal("select count(1) from Belrator_PType a join Belrator_PTypelink b on a.Typeid_=b.PtypeID_ where 1 = 1  and b.PtypeID_='P01'  and FullName = '鞋' ", stock.Statements[2].Sql);
            Assert.Contains("WHERE rownum <= 30 and b.PtypeID_='P01'  and FullName = '鞋'  and rownum > 20 Order By rownum ASC", stock.Last.Sql);
            Assert.Equal("X1", page.Rows[0]["TypeID_"]);

            // For this edition GetPtypeList selects from the table with the where fragment
            // appended unchanged.
            dal.GetPtypeList(stock, "其他", " where ParID='01'");
            Assert.Equal("SELECT * From Belrator_PType A  where ParID='01'", stock.Last.Sql);
        }

        [Fact]
        public void J075_CategoryImport_BuildsInsertAndMissingParentLink()
        {
            // The column headers are the import's field names. Each row supplies one category
            // whose parent is looked up by the first five characters of the code.
            DataTable csv = Table("品类编码,商品名称,单品规定数量,包装规定数量,中包装规定数量,条码,商品类型,备注",
                new object[] { "0100200003", "O'Neil", "1", "2", "3", "690", "是", "" });
            // The parent row for "01002" exists with typeid_ E01, so the import goes on to check
            // for a link from E01 to the new code.
            var stock = new SqlServerStandIn().Returns("TypeID_ = '01002'", Table("typeid_,obligate", new object[] { "E01", "是" }));
            string sql = new Belrator_PType().InsertStrsql(stock, "其他", csv);
            // The returned text is the insert followed directly by the link insert, with no
            // separator. The link uses the parent's typeid_ E01 and the full imported code.
            // Nothing is executed here; only the two lookups are recorded.
            Assert.Equal("insert into Belrator_PType(ParID,Fullname,obligate1,obligate2,Type,BarCode,obligate,Comment)values('0100200003','O''Neil','1','2','3','690','是','')"
                + "insert into belrator_ptypelink (etypeid_,ptypeid_,length_,cuttype)values ('E01','0100200003',1,0)", sql);
            Assert.Equal("select * from belrator_ptype where TypeID_ = '01002' ", stock.Statements[0].Sql);
            Assert.Equal("select * from belrator_ptypelink where etypeid_ = 'E01' and ptypeid_ = '0100200003'", stock.Last.Sql);
            // Exactly two statements run: the parent lookup and the link lookup. Both inserts are
            // only returned as text.
            Assert.Equal(2, stock.Statements.Count);

            // a link that already exists adds nothing
            stock.Returns("TypeID_ = '01002'", Table("typeid_,obligate", new object[] { "E01", "是" }))
                 .Returns("belrator_ptypelink", Table("etypeid_", new object[] { "E01" }));
            // With a link row primed, the link lookup finds a match and the returned text has no
            // belrator_ptypelink insert.
            Assert.DoesNotContain("belrator_ptypelink", new Belrator_PType().InsertStrsql(stock, "其他", csv));

            // GetInsertData groups PtypeID_ values for the given edition and keeps those with at
            // least one parent.
            new Belrator_PType().GetInsertData(stock, "客户C02");
            Assert.Contains("where editionname = '客户C02') group by PtypeID_ having count(parid) > 0", stock.Last.Sql);

            // self-production edition: the update runs alone and every row's insert is returned
            DataTable two = Table("品类编码,商品名称,单品规定数量,包装规定数量,中包装规定数量,条码,商品类型,备注,层级原则,层级内容,备用编号1",
                new object[] { "01", "A", "1", "2", "3", "", "否", "", "", "", "" }, new object[] { "02", "B", "1", "2", "3", "", "否", "", "", "", "" });
            stock = new SqlServerStandIn();
            // A fresh stock is used, so the two rows' lookups hit nothing primed and both inserts
            // still appear in the returned text.
            string both = new Belrator_PType().InsertStrsql(stock, "客户A05", two);
            Assert.Contains("values('01','A',", both);
            Assert.Contains("values('02','B',", both);
            // Statements[2] is the update for the second row "02". It copies that row's 商品类型 value
            // and blank hierarchy fields into obligate and The1ofSON to The3ofSON.
            Assert.Equal("update Belrator_PType set obligate = '否',The1ofSON = '',The2ofSON = '',The3ofSON = '' where typeid_ = '02'", stock.Statements[2].Sql);
        }

        // ---------------------------------------------------------------- Belrator_DealersPType

        [Fact]
        public void J036_DealerCategoryLookups_QueryByIdAndTree()
        {
            var stock = new SqlServerStandIn().Returns("count(1)", Count(1));
            var dal = new Belrator_DealersPType();
            // Both key parts are escaped, and the count of 1 makes Exists true.
            Assert.True(dal.Exists(stock, "0'1", "00"));
            Assert.Equal("select count(1) from Belrator_DealersPType where TypeID_='0''1' and ParID='00'", stock.Last.Sql);

            stock.Returns("unit3", Table("unit3", new object[] { "箱" }));
            // GetPtypeUnit returns the unit3 column of the category as a table.
            Assert.Equal("箱", dal.GetPtypeUnit(stock, "0101").Rows[0]["unit3"]);
            Assert.Equal("select unit3 from Belrator_DealersPType where TypeID_='0101'", stock.Last.Sql);

            // The filter is placed right after the table name. The statement also joins Parts, so
            // the listing carries related part data.
            dal.GetAListbyid(stock, "TypeID_='0101'");
            Assert.Contains("SELECT Belrator_DealersPType.* FROM Belrator_DealersPType where TypeID_='0101'", stock.Last.Sql);
            Assert.Contains("INNER JOIN Parts ON", stock.Last.Sql);

            // The earlier count is not available to this call, so the count comes back as nothing
            // and Exists is false.
            Assert.False(dal.Exists(stock, "02", "00"));
        }

        [Fact]
        public void J037_DealerCategoryEditionLists_CountAndPageByEdition()
        {
            var stock = new SqlServerStandIn().Returns("COUNT(*)", Count(31));
            var dal = new Belrator_DealersPType();
            int recordCount = 0;
            // For this edition the count drops " and hide=0 " and the trailing space from the
            // filter. Page 2 of size 10 then starts after rowNumber 10.
            dal.GetPtypeListALL(stock, "文仓专业版", " where Leveal=2 and hide=0 ", 10, 2, ref recordCount, "");
            Assert.Equal(31, recordCount);
            // The count text keeps only " where Leveal=2". The 31 primed rows go back through
            // recordCount.
            Assert.Equal("select COUNT(*) from Belrator_DealersPType  where Leveal=2", stock.Statements[0].Sql);
            Assert.Contains("where rowNumber > 10", stock.Last.Sql);

            stock.Returns("COUNT(*)", Count(4));
            // The Android edition uses the filter unchanged in its count, as Statements[2] shows:
            // the previous call used indexes 0 and 1.
            dal.GetPtypeListALL(stock, "AndroidVersion", " where Leveal=2 and hide=0 ", 10, 1, ref recordCount, "");
            Assert.Equal("select COUNT(*) from Belrator_DealersPType  where Leveal=2 and hide=0 ", stock.Statements[2].Sql);
            Assert.Equal(4, recordCount);

            stock.Returns("COUNT(*)", Count(2));
            // The name " 鞋 " is trimmed and used in a like pattern. The first argument, [类别名称],
            // names the field being searched.
            dal.GetTable(stock, "[类别名称]", " 鞋 ", "01", 10, 1, ref recordCount);
            Assert.Equal("select COUNT(*) from Belrator_DealersPType as tb with (nolock) where 1=1  and tb.FullName like '%鞋%'", stock.Statements[4].Sql);
            Assert.Equal(2, recordCount);

            // This edition builds no list query, leaving an empty recorded statement.
            dal.GetPtypeList(stock, "其他", " where 1=1");
            Assert.Equal("", stock.Last.Sql);
        }

        [Fact]
        public void J038_DealerCategoryCrud_WritesModelFieldsAndMapsRow()
        {
            var stock = new SqlServerStandIn();
            var dal = new Belrator_DealersPType();
            // The dealer class reuses the M.Belrator_PType model. Add writes the set fields and
            // doubles the quote in 童'鞋.
            var model = new M.Belrator_PType { TypeID_ = "0101", ParID = "01", FullName = "童'鞋" };
            Assert.True(dal.Add(stock, model));
            Assert.Equal("insert into Belrator_DealersPType(TypeID_,ParID,FullName) values ('0101','01','童''鞋')", stock.Last.Sql);

            Assert.True(dal.Update(stock, model));
            Assert.Contains("FullName='童''鞋',", stock.Last.Sql);
            // Update keys on TypeID_ and ParID. Unset trailing fields are written as " null ".
            Assert.EndsWith("obligate2= null  where TypeID_='0101' and ParID='01'", stock.Last.Sql);

            // The key matches GetModel's select, which names STypeID_ first. Area and the decimal
            // UseLifeDay are mapped from the string row values.
            stock.Returns("top 1 STypeID_", Row(PTypeColumns, "TypeID_=0101;Area=华东;UseLifeDay=12"));
            M.Belrator_PType read = dal.GetModel(stock, "0101", "01");
            Assert.Equal("华东", read.Area);
            Assert.Equal(12m, read.UseLifeDay);

            stock.Affects("update Belrator_DealersPType set Area", 0);
            // updateFieldValue runs the given statement as is and returns false when it affects no
            // rows.
            Assert.False(dal.updateFieldValue(stock, "update Belrator_DealersPType set Area='x'"));
        }

        // ---------------------------------------------------------------- PTypeBarCode

        [Fact]
        public void J243_BarcodeCrud_WritesModelFieldsAndMapsRow()
        {
            var stock = new SqlServerStandIn();
            var dal = new PTypeBarCode();
            // PTypeID_ "P'1" is escaped to 'P''1'. Fields left unset are omitted from the insert.
            Assert.True(dal.Add(stock, new M.PTypeBarCode { FullBarCode = "6901", PTypeID_ = "P'1", SizeName = "XL" }));
            Assert.Equal("insert into PTypeBarCode(FullBarCode,PTypeID_,SizeName) values ('6901','P''1','XL')", stock.Last.Sql);

            // Update writes every column, nulls included, and ends with an empty where clause
            // because no key is given.
            Assert.True(dal.Update(stock, new M.PTypeBarCode { ColorName = "红" }));
            Assert.StartsWith("update PTypeBarCode set FullBarCode= null ,PTypeID_= null ,UnitID_= null ,ColorID= null ,ColorName='红',", stock.Last.Sql);
            Assert.EndsWith("Comment= null  where ", stock.Last.Sql);

            stock.Returns("from PTypeBarCode", Row("FullBarCode,PTypeID_,UnitID_,ColorID,ColorName,ColorBar,SizeID,SizeName,SizeBar,SysRow,Comment", "FullBarCode=6901;ColorName=红;SysRow=3"));
            // SysRow is mapped as the string "3", and an unset SizeID stays null.
            M.PTypeBarCode read = dal.GetModel(stock);
            Assert.Equal("6901", read.FullBarCode);
            Assert.Equal("3", read.SysRow);
            Assert.Null(read.SizeID);

            // The given order column replaces the default in the ROW_NUMBER window. The filter
            // goes into the inner WHERE, and rows 1 through 5 are kept.
            dal.GetListByPage(stock, "PTypeID_='P1'", "SysRow", 1, 5);
            Assert.Contains("order by T.SysRow)AS Row, T.*  from PTypeBarCode T  WHERE PTypeID_='P1' ) TT WHERE TT.Row between 1 and 5", stock.Last.Sql);
        }

        [Fact]
        public void J244_BarcodeEditionLists_FilterByEdition()
        {
            var stock = new SqlServerStandIn().Returns("FROM PTypeBarCode", Table("FullBarCode,PTypeID_", new object[] { "6901", "A1" }));
            var dal = new PTypeBarCode();
            // For the gallano edition only rows with a ColorBar are listed. The filter is added
            // with AND before the fixed ordering by code length, code and SysRow.
            DataSet listed = dal.GetCYList(stock, "gallano", "PTypeID_='A1'");
            Assert.Contains("and Not ColorBar is null AND PTypeID_='A1' order by Len(PTypeID_),PTypeID_ , SysRow asc", stock.Last.Sql);
            Assert.Equal("6901", listed.Tables[0].Rows[0]["FullBarCode"]);

            // An unlisted edition records only the ordering suffix as its statement text.
            dal.GetCYList(stock, "其他", "PTypeID_='A1'");
            Assert.Equal(" order by Len(PTypeID_),PTypeID_ , SysRow asc", stock.Last.Sql);

            // For this edition sizes exclude bars starting with PB, and SysRow is scaled by 10 in
            // the select list.
            dal.GetCYSizeList(stock, "精英", "SizeID='1'");
            Assert.Equal("select SizeBar,SizeName,SysRow*10 as SysRow,IsStandard  FROM SizeBarCode  where SizeBar NOT LIKE 'PB%' AND SizeID='1'", stock.Last.Sql);
            dal.GetCYColorList(stock, "江苏安标", "ColorID='2'");
            Assert.Equal("select ColorBar,ColorName,SysRow*10 as SysRow,IsStandard  FROM ColorBarCode  where ColorID='2'", stock.Last.Sql);
            // An empty filter leaves no where clause for the size-group relation list.
            dal.GetCYSizeGroupRelationList(stock, "pelmelor", "");
            Assert.Equal("select *  FROM SizeGrpSizeRelation", stock.Last.Sql);
        }

        // ---------------------------------------------------------------- PTypePrice

        [Fact]
        public void J247_PriceCrud_WritesModelFieldsAndMapsRow()
        {
            var stock = new SqlServerStandIn();
            var dal = new PTypePrice();
            // stock is not primed, and GetMaxId still returns 1 from the max(Num)+1 query.
            Assert.Equal(1, dal.GetMaxId(stock));
            Assert.Equal("select max(Num)+1 from PTypePrice", stock.Last.Sql);

            stock.Returns("@@IDENTITY", Count(5));
            // Add appends select @@IDENTITY and returns that scalar. The decimal price is written
            // unquoted as 12.
            Assert.Equal(5, dal.Add(stock, new M.PTypePrice { PTypeID_ = "P'1", PriceType = "零售", Price = 12m }));
            Assert.Equal("insert into PTypePrice(PTypeID_,PriceType,Price) values ('P''1','零售',12);select @@IDENTITY", stock.Last.Sql);

            // Num is a string in the model but goes into the where clause unquoted as Num=5.
            Assert.True(dal.Update(stock, new M.PTypePrice { Num = "5", Price = 13m }));
            Assert.Equal("update PTypePrice set PTypeID_= null ,UnitID_= null ,PriceType= null ,Price=13,Comment= null  where Num=5", stock.Last.Sql);

            // A real decimal 12.5m and an int Num are used here. GetModel turns Num into the
            // string "5" and keeps null UnitID_ as null.
            stock.Returns("from PTypePrice", Table("Num,PTypeID_,UnitID_,PriceType,Price,Comment", new object[] { 5, "P1", null, "零售", 12.5m, null }));
            M.PTypePrice read = dal.GetModel(stock);
            Assert.Equal("5", read.Num);
            Assert.Equal(12.5m, read.Price);
            Assert.Null(read.UnitID_);
        }

        [Fact]
        public void J248_PriceEditionList_AddsCodeAndParentCodes()
        {
            var stock = new SqlServerStandIn();
            var dal = new PTypePrice();
            // For edition "22" the second argument is placed as the filter itself. Split into
            // five-character prefixes, it also becomes PTypeID_ alternatives: '00001' and then the
            // full '0000100002'.
            dal.GetCYList(stock, "22", "0000100002");
            Assert.Equal(" select Num,PTypeID_,UnitID_,PriceType,Price,Comment FROM PTypePrice  where 0000100002 and ( PTypeID_='00001' or PTypeID_='0000100002' or )", stock.Last.Sql);

            // Edition "PTypeID_30" uses the same prefix alternatives but joins PTypeUnit on UID_.
            dal.GetCYList(stock, "PTypeID_30", "0000100002");
            Assert.Contains("from PTypePrice inner join PTypeUnit P2 on(P2.UID_=PTypeID_) where 0000100002 and ( PTypeID_='00001' or", stock.Last.Sql);

            // Other editions join PTypeAntib by TradeName, and the filter is appended after where
            // without prefix expansion.
            dal.GetCYList(stock, "其他", "Num>1");
            Assert.EndsWith("from PTypePrice inner join PTypeAntib P on(P.TradeName=PTypeID_)  where Num>1", stock.Last.Sql);
        }

        // ---------------------------------------------------------------- PTypeUnit

        [Fact]
        public void J249_UnitRecords_WritesModelFieldsAndMapsRow()
        {
            // Here the max(Num) query is primed, so GetMaxId returns the primed 4.
            var stock = new SqlServerStandIn().Returns("max(Num)", Count(4));
            var dal = new PTypeUnit();
            Assert.Equal(4, dal.GetMaxId(stock));
            Assert.Equal("select max(Num)+1 from PTypeUnit", stock.Last.Sql);

            stock.Returns("@@IDENTITY", Count(4));
            // UnitRate is a string field, so it is written quoted as '12'. The unit name's quote
            // is doubled.
            Assert.Equal(4, dal.Add(stock, new M.PTypeUnit { PTypeID_ = "P1", UnitName = "箱'", UnitRate = "12" }));
            Assert.Equal("insert into PTypeUnit(PTypeID_,UnitName,UnitRate ) values ('P1','箱''','12');select @@IDENTITY", stock.Last.Sql);

            stock.Returns("from PTypeUnit", Row("PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment", "PTypeID_=P1;UnitName=箱;UnitRate=12"));
            // GetModel takes the Num key, and the select names its columns explicitly under top 1.
            M.PTypeUnit read = dal.GetModel(stock, 4);
            Assert.Equal("select  top 1 PTypeID_,UnitID_,UnitNum,UnitName,UnitRate ,RateType,IsDefault,Comment from PTypeUnit  where Num=4 ", stock.Last.Sql);
            Assert.Equal("箱", read.UnitName);
            Assert.Equal("12", read.UnitRate);

            stock.Affects("delete", 0);
            // Delete builds its statement from the Num and reports false when no row was affected.
            Assert.False(dal.Delete(stock, 4));
            Assert.Equal("delete from PTypeUnit  where Num=4", stock.Last.Sql);

            // The rows 11 to 20 are passed directly as bounds. With an empty order argument the
            // window is ordered by Num descending.
            dal.GetListByPage(stock, "PTypeID_='P1'", "", 11, 20);
            Assert.Equal("SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by T.Num desc)AS Row, T.* from PTypeUnit T  WHERE PTypeID_='P1' ) TT WHERE TT.Row between 11 and 20", stock.Last.Sql);
        }

        [Fact]
        public void J250_UnitColumnQuery_ListedReportsOnly()
        {
            var stock = new SqlServerStandIn().Returns("from PTypeUnit", Table("UnitName,UnitRate", new object[] { "箱", "12" }));
            var dal = new PTypeUnit();
            // Only the edition named by DiCai.DescriptionOfFields.DataSource_Editions_Sale_XSD
            // builds the column query; the second argument is used as the select list.
            DataSet listed = dal.GetCYList(stock, DiCai.DescriptionOfFields.DataSource_Editions_Sale_XSD, "UnitName,UnitRate");
            Assert.Equal("select UnitName,UnitRate from PTypeUnit ", stock.Last.Sql);
            Assert.Equal("箱", listed.Tables[0].Rows[0]["UnitName"]);

            // Another edition returns null and records nothing. Single confirms that only the
            // first call reached stock.
            Assert.Null(dal.GetCYList(stock, "其他", "UnitName"));
            Assert.Single(stock.Statements);
        }

        // ---------------------------------------------------------------- PriceType

        [Fact]
        public void J242_PriceTypeRecords_WritesModelFieldsAndMapsRow()
        {
            var stock = new SqlServerStandIn().Returns("max(Num)", Count(3));
            var dal = new PriceType();
            // max(Num) is primed with 3, so GetMaxId returns 3.
            Assert.Equal(3, dal.GetMaxId(stock));
            Assert.Equal("select max(Num)+1 from PriceType", stock.Last.Sql);

            stock.Returns("@@IDENTITY", Count(9));
            // Add returns the identity scalar 9. PriceName's quote is doubled.
            Assert.Equal(9, dal.Add(stock, new M.PriceTypes { PriceTypeID = "P1", PriceName = "零售'价" }));
            Assert.Equal("insert into PriceType(PriceTypeID,PriceName) values ('P1','零售''价');select @@IDENTITY", stock.Last.Sql);

            // Update writes all fields. The unset ones are " null ", and the key is the int Num.
            Assert.True(dal.Update(stock, new M.PriceTypes { Num = 9, PriceName = "批发" }));
            Assert.EndsWith("PriceName='批发',Type= null ,SaleOrBuy= null ,FullName= null ,Comment= null  where Num=9", stock.Last.Sql);

            stock.Returns("from PriceType", Table("Num,PriceTypeID,PriceType,PriceName,Type,SaleOrBuy,FullName,Comment", new object[] { 9, "P1", "1", "批发", null, "1", null, null }));
            // GetModel selects by Num and maps the int Num and PriceName. The null Type stays
            // null.
            M.PriceTypes read = dal.GetModel(stock, 9);
            Assert.Equal("select  Num,PriceTypeID,PriceType,PriceName,Type,SaleOrBuy,FullName,Comment from PriceType  where Num=9", stock.Last.Sql);
            Assert.Equal(9, read.Num);
            Assert.Equal("批发", read.PriceName);
            Assert.Null(read.Type);
        }

        // ---------------------------------------------------------------- Frm_priceset

        [Fact]
        public void J160_PriceTypeSetup_QueriesUserGroupsAndReturnsInsertText()
        {
            var stock = new SqlServerStandIn().Returns("drb_priceType", Table("GID,name", new object[] { "G1", "零售" }));
            var dal = new Frm_priceset();
            // The user id is escaped in both halves of the union: price types for the user's
            // groups and for groups linked through drb_mosaic.
            DataTable data = dal.GetData(stock, "u'1");
            Assert.Equal("select * from drb_priceType where GID in (select GID from drb_groupDefine where staffer='u''1') union all select * from drb_priceType where Gid in (select Gid from drb_mosaic where primaryKey='u''1')", stock.Last.Sql);
            Assert.Equal("零售", data.Rows[0]["name"]);

            // InsertPriceType only returns the insert text. Single shows that nothing else was
            // executed.
            Assert.Equal("insert into drb_priceType values('u1','P''1','零售')", dal.InsertPriceType("u1", "P'1", "零售"));
            Assert.Single(stock.Statements);
        }

        [Fact]
        public void J161_IsAdmin_OnlyTheEditionGroupsAdministrator()
        {
            // IsAdmin is called with a null stock, so the answer depends on the edition and id
            // alone.
            var dal = new Frm_priceset();
            // Each of the two editions accepts only its own administrator id and refuses the
            // other's. An edition outside these two refuses both.
            Assert.True(dal.IsAdmin(null, "船代版", "0fd791ee-588d-4aa3-96b4-35d00867c05d"));
            Assert.False(dal.IsAdmin(null, "船代版", "57706dae-b504-4472-b52d-d40d4560b814"));
            Assert.True(dal.IsAdmin(null, "理货船方板", "57706dae-b504-4472-b52d-d40d4560b814"));
            Assert.False(dal.IsAdmin(null, "理货船方板", "0fd791ee-588d-4aa3-96b4-35d00867c05d"));
            Assert.False(dal.IsAdmin(null, "其他版", "0fd791ee-588d-4aa3-96b4-35d00867c05d"));
        }

        // ---------------------------------------------------------------- InsertPtype / Images

        [Fact]
        public void J226_UpdatePtype_UpdatesProductFromJson()
        {
            // EditionName "0" takes the cm-table path. UserCode's quote shows that the code is
            // escaped in every statement.
            string json = "{\"EditionName\":\"0\",\"PtypeID\":\"1001\",\"UserCode\":\"A'01\",\"FullName\":\"可乐\",\"Barcode\":\"690\"}";
            // The two count checks are primed in order and both return 0, which lets the update go
            // ahead. The price lookup yields 9.9.
            var stock = new SqlServerStandIn().Returns("count(*)", Count(0)).Returns("count(*)", Count(0))
                .Returns("终端零售价", Table("price", new object[] { "9.9" }));
            // The return value "1" signals success.
            Assert.Equal("1", new InsertPtype().UpdatePtype(stock, json));
            // The first check counts the same code on the same typeid, and the second counts it on
            // other typeids. Both are limited to ss=0.
            Assert.Equal("select count(*) from cm where ptype='A''01' and typeid='1001' and ss=0", stock.Statements[0].Sql);
            Assert.Equal("select count(*) from cm where ptype='A''01' and typeid<>'1001' and ss=0", stock.Statements[1].Sql);
            Assert.Equal("update cm set ptype='A''01' where typeid='1001' and ss=0", stock.Statements[2].Sql);
            Assert.Equal("update cm set ptype01='690' where typeid='1001' and ss=0", stock.Statements[4].Sql);
            // The sixth statement is parameterised: its @类型 parameter carries 终端零售价, and its
            // result becomes the ptype09 value.
            Assert.Equal("终端零售价", stock.Statements[5].Parameters["@类型"]);
            Assert.Equal("update cm set ptype09='9.9',isee=1 where typeid='1001' and ss=0", stock.Last.Sql);

            // a code already in use stops before any update
            stock = new SqlServerStandIn().Returns("count(*)", Count(1));
            Assert.Equal("编码已存在！", new InsertPtype().UpdatePtype(stock, json));
            Assert.Single(stock.Statements);
        }

        /// <summary>
        /// Builds the product JSON for EditionName "24". Every listed unit and price field is blank
        /// except BuyPrice1, SalePrice1 ("3") and RetailPrice ("4").
        /// </summary>
        private static string StoreProductJson(string buyPrice1)
        {
            var product = new Dictionary<string, string> { { "EditionName", "24" }, { "PtypeID", "1001" }, { "UserCode", "A01" }, { "FullName", "可乐" }, { "BuyPrice1", buyPrice1 } };
            foreach (string name in new[] { "Unit1", "Unit2", "Unit3", "BuyPrice2", "BuyPrice3", "BuyPrice4", "BuyPrice5", "SalePrice2", "SalePrice3", "SalePrice4", "SalePrice5", "SalePrice6", "SalePrice7", "TopSalePrice", "TopBuyPrice", "LowSalePrice" })
                product[name] = "";
            product["SalePrice1"] = "3";
            product["RetailPrice"] = "4";
            return JsonConvert.SerializeObject(product);
        }

        [Fact]
        public void UpdatePtype_StoreEditions_PassValuesToProcedureAndRefuseNonNumericPrices()
        {
            var stock = new SqlServerStandIn();
            // The store edition first runs the cm procedure with named parameters. @ptype carries
            // UserCode, and @ptype55 carries RetailPrice.
            Assert.Equal("1", new InsertPtype().UpdatePtype(stock, StoreProductJson("2.5")));
            Assert.StartsWith("EXEC cm @typeid=@typeid, @ptype=@ptype, @cmname=@cmname", stock.Statements[0].Sql);
            Assert.Equal("A01", stock.Statements[0].Parameters["@ptype"]);
            Assert.Equal("4", stock.Statements[0].Parameters["@ptype55"]);
            // The closing update writes the prices as unquoted numbers. BuyPrice1 goes to ptype39
            // as 2.5, SalePrice1 to ptype45 as 3 and RetailPrice to ptype55 as 4, and every blank
            // field becomes 0.
            Assert.Equal("update cm set ptype39=2.5,ptype40=0,ptype41=0,ptype42=0,ptype43=0,ptype45=3,ptype46=0,ptype47=0,ptype48=0,ptype49=0,ptype50=0,ptype51=0,ptype55=4,ptype56=0,ptype44=0,ptype57=0,isee=1 where typeid=1001", stock.Last.Sql);

            stock = new SqlServerStandIn();
            // A BuyPrice1 that is not a number returns the message 修改失败，请检查参数是否正确！. Only one
            // statement is recorded, so no price update follows.
            Assert.Equal("修改失败，请检查参数是否正确！", new InsertPtype().UpdatePtype(stock, StoreProductJson("2.5;drop table cm")));
            Assert.Single(stock.Statements);
        }

        [Fact]
        public void J225_ProductPicture_ReturnsBase64OrEmpty()
        {
            // The image column holds the bytes 1, 2 and 3, which images returns Base64-encoded as
            // "AQID".
            var stock = new SqlServerStandIn().Returns("platform_types", Table("image", new object[] { new byte[] { 1, 2, 3 } }));
            Assert.Equal("AQID", new Images().images("taobao", stock, "O'B"));
            Assert.Equal("select image from platform_types where ptypeid='O''B'", stock.Last.Sql);

            // With a null platform the same select is still issued, but the result is an empty
            // string.
            Assert.Equal("", new Images().images(null, stock, "P2"));
            Assert.Equal("select image from platform_types where ptypeid='P2'", stock.Last.Sql);
        }

        // ---------------------------------------------------------------- simple lists

        [Fact]
        public void J076_CategoryList_AppendsFilter()
        {
            // The class list appends its filter after where 1=1 and orders by NAME.
            var stock = new SqlServerStandIn().Returns("Belrator_Ptype", Table("ID,NAME,STATUS", new object[] { 1, "饮料", 1 }));
            DataSet listed = new Belrator_PtypeClass().GetCYList(stock, " and STATUS=1");
            Assert.Equal("select ID,NAME,STATUS from Belrator_Ptype where 1=1  and STATUS=1 ORDER BY NAME", stock.Last.Sql);
            Assert.Equal("饮料", listed.Tables[0].Rows[0]["NAME"]);
        }

        [Fact]
        public void J079_ProductList_AppendsFilter()
        {
            var stock = new SqlServerStandIn().Returns("Belrator_Ptype", Table("ID,FullName", new object[] { 3, "可乐" }));
            // The product list returns every column and appends the filter after where 1=1, with
            // no ordering.
            DataSet listed = new Belrator_PtypeCollection().GetCYList(stock, " and ID=3");
            Assert.Equal("select * from Belrator_Ptype where 1=1  and ID=3", stock.Last.Sql);
            Assert.Equal("可乐", listed.Tables[0].Rows[0]["FullName"]);
        }

        [Fact]
        public void J095_UnitList_FromViewInIdOrder()
        {
            var stock = new SqlServerStandIn().Returns("vw_Belrator_Units", Table("ID,Contents,charu_time", new object[] { 3, "箱", "2024-01-01" }));
            // The filter must carry its own where keyword. Rows come from the view ordered by ID
            // ascending.
            DataSet listed = new Belrator_Units().GetCYList(stock, "where ID>2");
            Assert.Equal("select ID,Contents,charu_time from vw_Belrator_Units where ID>2 order by ID asc", stock.Last.Sql);
            Assert.Equal("箱", listed.Tables[0].Rows[0]["Contents"]);
        }

        [Fact]
        public void J067_PromoCustomerCount_CountsCustomersWithWine()
        {
            var stock = new SqlServerStandIn().Returns("PromoBtypeNum", Table("PromoBtypeNum", new object[] { 3 }));
            // Counts the distinct Btype groups that have a non-empty Wine_Id, after the filter.
            // The count comes back as PromoBtypeNum.
            DataSet counted = new Belrator_PromoBtype().GetCYList(stock, "Btype='B1'");
            Assert.Equal("select COUNT(*) as PromoBtypeNum from (select Btype as PromoBtype,Sum(Price) as pricetotal from belrator.dbo.Belrator_VipCardInfo where Wine_Id!='' and Btype='B1' group by Btype)promoBtype", stock.Last.Sql);
            Assert.Equal(3, counted.Tables[0].Rows[0]["PromoBtypeNum"]);
        }

        [Fact]
        public void J068_PromoEtypeList_AppendsFilter()
        {
            var stock = new SqlServerStandIn().Returns("Belrator_PromoEtype", Table("ID,NAME,STATUS", new object[] { 2, "张三", 1 }));
            // The same pattern as the class list: where 1=1 plus the filter, ordered by NAME.
            DataSet listed = new Belrator_PromoEtype().GetCYList(stock, " and STATUS=1");
            Assert.Equal("select ID,NAME,STATUS from Belrator_PromoEtype where 1=1  and STATUS=1 ORDER BY NAME", stock.Last.Sql);
            Assert.Equal("张三", listed.Tables[0].Rows[0]["NAME"]);
        }

        [Fact]
        public void J069_PricingBoardList_AppendsFilter()
        {
            var stock = new SqlServerStandIn().Returns("Belrator_PromoPtypee", Table("ID,Price", new object[] { 1, 9.5m }));
            // The filter is appended after where 1=1, followed by two trailing spaces.
            DataSet listed = new Belrator_PromoPtypee().GetCYList(stock, " and ID=1");
            Assert.Equal("select * from Belrator_PromoPtypee where 1=1  and ID=1  ", stock.Last.Sql);
            Assert.Equal(9.5m, listed.Tables[0].Rows[0]["Price"]);
        }

        [Fact]
        public void J070_PromoRuleSearch_LikeOnEscapedName()
        {
            var stock = new SqlServerStandIn().Returns("T_ActiveRule", Table("SActivetyType,SActiveID", new object[] { "1", "R1" }));
            // The search text is escaped and wrapped in % on both sides for a like match on
            // SActiveName.
            DataSet found = new Belrator_PromoRule().GetCYList(stock, "满'减");
            Assert.Equal("select SActivetyType,SActiveID,* from T_ActiveRule where SActiveName like'%满''减%'", stock.Last.Sql);
            Assert.Equal("R1", found.Tables[0].Rows[0]["SActiveID"]);
        }

        [Fact]
        public void J071_PromoRuleTypes_ActiveOnly()
        {
            var stock = new SqlServerStandIn().Returns("PromoRule_List", Table("RuleType,Name", new object[] { 2, "满减" }));
            // Only rules with IsStop=0 are listed, and the filter is appended after that.
            DataSet listed = new Belrator_PromoRule_List().GetCYList(stock, " and RuleType=2");
            Assert.Equal("select * from ERP_T_Sell_PromoRule_List where IsStop=0  and RuleType=2", stock.Last.Sql);
            Assert.Equal("满减", listed.Tables[0].Rows[0]["Name"]);
        }

        [Fact]
        public void J072_PriceBoardList_AppendsFilter()
        {
            var stock = new SqlServerStandIn().Returns("Belrator_PromoStock", Table("KtypeID,Qty", new object[] { "K1", 4 }));
            // The stock list follows the same where 1=1 pattern, and the integer Qty comes back
            // unchanged.
            DataSet listed = new Belrator_PromoStock().GetCYList(stock, " and KtypeID='K1'");
            Assert.Equal("select * from Belrator_PromoStock where 1=1  and KtypeID='K1'  ", stock.Last.Sql);
            Assert.Equal(4, listed.Tables[0].Rows[0]["Qty"]);
        }

        // ---------------------------------------------------------------- product classes

        [Fact]
        public void J077_ProductClassLink_WritesEntityAndChecksPairs()
        {
            var stock = new SqlServerStandIn();
            var dal = new Belrator_PtypeClass_RelatedDal();
            // Add writes the three given fields and escapes Ptypeid_.
            Assert.True(dal.Add(stock, new M.Belrator_PtypeClass_RelatedEntity { Nub = "N1", Ptypeid_ = "P'1", Ptypeclassid = "C1" }));
            Assert.Equal("insert into Belrator_PtypeClass_Related(Nub,Ptypeid_,Ptypeclassid) values ('N1','P''1','C1')", stock.Last.Sql);

            // Update keys on Nub and writes the unset fields as null without surrounding spaces.
            Assert.True(dal.Update(stock, new M.Belrator_PtypeClass_RelatedEntity { Nub = "N1", Ptypeclassid = "C2" }));
            Assert.Equal("update Belrator_PtypeClass_Related set Ptypeid_=null,Ptypeclassid='C2',Comment=null,Deleted=null where Nub='N1'", stock.Last.Sql);

            stock.Returns("count(1)", Count(1));
            // The pair check combines product id and class id. The count of 1 makes it true.
            Assert.True(dal.ExistsPtypeidClass(stock, "P1", "C1"));
            Assert.Equal("select count(1) from Belrator_PtypeClass_Related where Ptypeid_ ='P1'and Ptypeclassid='C1'", stock.Last.Sql);
            // The earlier count is not available to this call, so Exists for N9 is false.
            Assert.False(dal.Exists(stock, "N9"));

            // Delete does not remove the row; it sets Deleted='1' for the Nub. DeletePtypeid_ does
            // the same for every link of a product.
            dal.Delete(stock, "N1");
            Assert.Equal("update Belrator_PtypeClass_Related set Deleted='1'  where Nub='N1'", stock.Last.Sql);
            dal.DeletePtypeid_(stock, "P1");
            Assert.Equal("update Belrator_PtypeClass_Related set Deleted='1'  where Ptypeid_ ='P1'", stock.Last.Sql);
        }

        [Fact]
        public void J078_ProductClassCrud_RefusesDuplicateNames()
        {
            // The primed row stands for an undeleted class already named 饮料, so the first Add must
            // refuse.
            var stock = new SqlServerStandIn().Returns("classname='饮料' and deleted='0'", Table("nub", new object[] { "1" }));
            var dal = new Belrator_PtypeClassDal();
            string flag = "";
            var model = new M.Belrator_PtypeClassEntity { nub = "7", classname = "饮料", isstop = "0" };
            // A duplicate name makes Add return false and set flag to "2". Single shows no insert
            // was attempted.
            Assert.False(dal.Add(stock, model, ref flag));
            Assert.Equal("2", flag);
            Assert.Single(stock.Statements);

            flag = "";
            // The second Add finds no duplicate this time, so it inserts and leaves flag empty.
            Assert.True(dal.Add(stock, model, ref flag));
            Assert.Equal("insert into Belrator_PtypeClass(nub,classname,isstop) values ('7','饮料','0')", stock.Last.Sql);
            Assert.Equal("", flag);

            Assert.True(dal.Update(stock, model, ref flag));
            // Statements[3] is Update's duplicate check: the same name on a different nub. Indexes
            // 0 to 2 came from the two Adds.
            Assert.Equal("select * from Belrator_PtypeClass where classname='饮料' and nub<>'7'", stock.Statements[3].Sql);
            Assert.Equal("update Belrator_PtypeClass set classname='饮料',classtype=null,comment=null,deleted=null,isstop='0' where nub='7'", stock.Last.Sql);

            dal.Delete(stock, "7");
            // Delete soft-deletes the class and its subclasses in one batch, touching only rows
            // still marked deleted='0'.
            Assert.Equal("update Belrator_PtypeClass  set deleted='1'  where nub='7' and deleted='0'  update Belrator_PtypeSubClass  set deleted='1'  where classnub='7' and deleted='0'  ", stock.Last.Sql);

            int recordCount = 0;
            stock.Returns("count(1)", Count(23));
            // The order argument is appended after ORDER, so "by nub" is passed. Page 3 of size 10
            // keeps RowNumber 21 through 30.
            dal.GetAList(stock, "deleted='0'", 10, 3, ref recordCount, "by nub");
            Assert.Equal(23, recordCount);
            Assert.Contains("ROW_NUMBER() OVER(ORDER by nub) AS RowNumber", stock.Last.Sql);
            Assert.Contains("WHERE RowNumber > 20 And RowNumber <=20+10", stock.Last.Sql);
        }

        [Fact]
        public void J080_FieldMapping_UpdatesOnlyGivenFields()
        {
            var stock = new SqlServerStandIn().Returns("Belrator_PtypeControlField", Table("Nub,fieldname", new object[] { "3", "颜色" }));
            var dal = new Belrator_PtypeControlFieldDal();
            // GetAList appends the filter after where and returns the DataSet as queried.
            DataSet listed = dal.GetAList(stock, "Cstatus=1");
            Assert.Equal("select * FROM Belrator_PtypeControlField  where Cstatus=1", stock.Last.Sql);
            Assert.Equal("颜色", listed.Tables[0].Rows[0]["fieldname"]);

            stock.Affects("update", 0);
            // Update writes only the fields the entity sets, keyed by Nub. It returns false
            // because the update affected no rows.
            Assert.False(dal.Update(stock, new M.Belrator_PtypeControlFieldEntity { Nub = "3", fieldname = "颜'色", istop = "1" }));
            Assert.Equal("update Belrator_PtypeControlField set fieldname='颜''色',istop='1' where Nub='3'", stock.Last.Sql);
        }

        // ---------------------------------------------------------------- product groups

        [Fact]
        public void J081_ProductGroups_PageWriteAndCheckCodes()
        {
            var stock = new SqlServerStandIn().Returns("select * from Belrator_PtypeGroup", Table("ID", new object[] { 1 }, new object[] { 2 }));
            var dal = new Belrator_PtypeGroupSite();
            int recordCount = 0;
            // recordCount equals the number of rows primed for the group list, 2. Page 3 of size 5
            // skips the first 10 IDs, (3 - 1) × 5, in descending order.
            dal.GetPtypeGroupList(stock, 5, 3, ref recordCount);
            Assert.Equal(2, recordCount);
            Assert.Equal("select top 5 * from Belrator_PtypeGroup where ID not in(select top 10 ID from Belrator_PtypeGroup order by ID desc)order by ID desc", stock.Last.Sql);

            // InsertPtypeGroup returns 1. Its statement lists values one per line with trailing --
            // column notes, and the code's quote is doubled.
            Assert.Equal(1, dal.InsertPtypeGroup(stock, "G'1", "饮料", ""));
            Assert.Contains("VALUES  ( 'G''1' , -- GroupCode", stock.Last.Sql);
            Assert.Contains("'饮料' , -- GroupName", stock.Last.Sql);

            stock.Returns("[GroupCode] = 'G1'", Table("ID", new object[] { 5 }));
            // A group with this code and name exists, so the insert check is false. The update
            // check is true when called for that group's own id 5.
            Assert.False(dal.InsertCheckPtypeCode(stock, "G1", "饮料"));
            Assert.True(dal.UpdateCheckPtypeCode(stock, "G1", "饮料", "5"));
            Assert.EndsWith("[GroupName] = '饮料' and id != '5'", stock.Last.Sql);

            // UpdatePtypeGroup writes code, name and comment, keyed on the quoted id.
            Assert.True(dal.UpdatePtypeGroup(stock, "G1", "饮料", "", "5"));
            Assert.Equal("update Belrator_PtypeGroup set GroupCode = 'G1',GroupName='饮料',Comment='' where id= '5'", stock.Last.Sql);
        }

        [Fact]
        public void J082_GroupMembership_ReplacesAndDeletes()
        {
            var stock = new SqlServerStandIn();
            var dal = new Belrator_PtypeGroupSite();
            // Membership is replaced in one batch. Any row with the same group and product and a
            // null Comment1 is deleted first, then the insert runs, as Single confirms.
            Assert.Equal(1, dal.InsertGroupPtypeSetValue(stock, "5", "P1", "0", "可'乐", ""));
            Assert.StartsWith("delete from Belrator_PtypeGroupValue Where  AtypeID = '5' and PtypeID='P1' and Comment1 is null;INSERT  INTO Belrator_PtypeGroupValue", stock.Last.Sql);
            Assert.Contains("'可''乐' , -- FullName", stock.Last.Sql);
            Assert.Single(stock.Statements);

            stock.Affects("DELETE", 0);
            // DelPtypeGroupSet keys on group, product and num, and returns false when zero rows
            // were deleted.
            Assert.False(dal.DelPtypeGroupSet(stock, "5", "P1", "2"));
            Assert.EndsWith("atypeid = '5' and Ptypeid='P1' and num='2'", stock.Last.Sql);
        }

        [Fact]
        public void J083_ProductLookupForGrouping_PagesAndFiltersByCheckedIds()
        {
            var stock = new SqlServerStandIn().Returns("PtypeCode like", Table("ID", new object[] { 1 }, new object[] { 2 }, new object[] { 3 }));
            var dal = new Belrator_PtypeGroupSite();
            int recordCount = 0;
            // The code is escaped inside the like pattern. recordCount comes from the three primed
            // rows, and page 2 of size 10 skips the first 10 IDs.
            dal.GetPtypeListByCode(stock, "A'", 10, 2, ref recordCount);
            Assert.Equal(3, recordCount);
            Assert.Equal("select top 10 * from ERP_T_Ptype where PtypeCode like '%A''%' and IsStop = 0 and ID not in(select top 10 ID from ERP_T_Ptype where PtypeCode like '%A''%' and IsStop = 0 order by ID desc)order by ID desc", stock.Last.Sql);

            // Each "id:flag" pair becomes a condition. false gives "kindid != id", and true gives
            // "kindid = id".
            dal.readPtypeListById(stock, "KindCode", "K1:false,K2:true");
            Assert.Contains("from ERP_T_PtypeKind where IsStop=0and kindid != 'K1' and kindid = 'K", stock.Last.Sql);
            Assert.EndsWith("left join ERP_T_PtypeKind K on p.PtypeIDInKind=K.[ID]", stock.Last.Sql);
            Assert.Contains("and kindid = 'K2'))p left join", stock.Last.Sql);
            // For TypeCode the same pairs test typeid instead of kindid.
            dal.readPtypeListById(stock, "TypeCode", "T1:true,T2:false");
            Assert.Contains("where IsStop=0and typeid = 'T1'and typeid != 'T2'))p left join", stock.Last.Sql);

            // An empty id list builds no query and records an empty statement.
            dal.readPtypeListById(stock, "KindCode", "");
            Assert.Equal("", stock.Last.Sql);
        }

        // ---------------------------------------------------------------- seal images

        [Fact]
        public void J084_SealImageLookup_LatestSealAndExistence()
        {
            var stock = new SqlServerStandIn().Returns("Belrator_PtypeImage", Table("xiWa,Num,Ptypeid", new object[] { "2024-01-01", 3, "P1" }));
            var dal = new Belrator_PtypeImage();
            // The latest seal is the row with the greatest xiWa among rows whose NubCount is not
            // '10' for the product.
            DataTable seal = dal.GetList(stock, "P'1");
            Assert.Equal("select top 1 xiWa, Num ,Ptypeid from Belrator_PtypeImage where xiWa in(select max(xiWa) as xiwa from Belrator_PtypeImage where NubCount!='10'  and ptypeid='P''1' )", stock.Last.Sql);
            Assert.Equal(3, seal.Rows[0]["Num"]);
            // When a seal number is given, it narrows the latest-seal search to that NubCount.
            dal.GetList(stock, "4", "P1");
            Assert.Equal("select top 1 xiWa, Num ,Ptypeid from Belrator_PtypeImage where xiWa in(select max(xiWa) as xiwa from Belrator_PtypeImage where NubCount!='10'  and ptypeid='P1' and NubCount='4' )", stock.Last.Sql);

            // CYGetList limits xiWa to the given date and excludes NubCount '1'. It then also
            // matches the earliest xiWa.
            dal.CYGetList(stock, "2024-06-30");
            Assert.Contains("where NubCount!='10'  and xiWa<='2024-06-30'  and NubCount!='1'  ) and xiWa in(select min(xiWa)", stock.Last.Sql);

            stock.Returns("NubCount='4'", Table("Num", new object[] { 1 }));
            // IfExists is true when the product and seal number query returns any row.
            Assert.True(dal.IfExists(stock, "P1", "4"));
            Assert.Equal("select *from  Belrator_PtypeImage where PtypeId='P1' and NubCount='4'", stock.Last.Sql);
            // Seal number 5 has no primed row, so IfExists is false.
            Assert.False(dal.IfExists(stock, "P1", "5"));
        }

        [Fact]
        public void J085_SealImageWrite_BindsImageBytes()
        {
            byte[] image = { 0x89, 0x50, 0x4E, 0x47 };
            var stock = new SqlServerStandIn();
            var dal = new Belrator_PtypeImage();
            // The image is bound to @imageData rather than written into the text. Assert.Same
            // confirms the same array instance is passed.
            Assert.Equal(1, dal.AddSeal(stock, "P'1", "3", image));
            Assert.Equal("insert Belrator_PtypeImage (Ptypeid,NubCount,Image) values ('P''1','3', @imageData) ", stock.Last.Sql);
            Assert.Same(image, stock.Last.Parameters["@imageData"]);

            dal.UpdateSeal(stock, "P1", "3", image);
            // UpdateSeal binds the image the same way, keyed on product and seal number.
            Assert.Equal("update  Belrator_PtypeImage set Image=@imageData where  PtypeId='P1' and NubCount='3'", stock.Last.Sql);
            Assert.Same(image, stock.Last.Parameters["@imageData"]);

            stock.Affects("set NubCount", 2);
            // UpdateSealnub returns the affected-row count from stock, here 2.
            Assert.Equal(2, dal.UpdateSealnub(stock, "P1", "10", "3"));
            Assert.Equal("update  Belrator_PtypeImage set NubCount='10' where  PtypeId='P1' and NubCount='3'", stock.Last.Sql);
        }

        // ---------------------------------------------------------------- price-limit groups

        [Fact]
        public void J057_PriceLimitGroups_PageInsertAndCheck()
        {
            var stock = new SqlServerStandIn().Returns("order by FCreateTime;", Table("FId", new object[] { 1 }, new object[] { 2 }, new object[] { 3 }));
            var dal = new Belrator_LimitGroupSite();
            int recordCount = 0;
            // recordCount comes from the three primed rows. Page 2 of size 10 skips the first 10
            // FIds, and the page is ordered by FCreateTime.
            dal.GetLimitGroupList(stock, 10, 2, ref recordCount);
            Assert.Equal(3, recordCount);
            Assert.Equal("select top 10 * from t_new_limitGroupSite with(nolock) where FId not in (select top 10 FId from t_new_limitGroupSite with(nolock)) order by FCreateTime;", stock.Last.Sql);

            stock = new SqlServerStandIn().Returns("select * from t_new_limitGroupSite", Table("FCreateTime", new object[] { "2024-05-01 10:00:00" }));
            // After the insert, the group is read back by code, name and creation time. The time
            // in that select matches the primed FCreateTime, and the call returns 1.
            Assert.Equal(1, dal.InsertLimitGroup(stock, "L'1", "一级", "c"));
            Assert.StartsWith("insert into t_new_limitGroupSite(FGroupCode,FGroupName,FEffectStatus, FComment,FCreateTime) values('L''1','一级','0','c','", stock.Statements[0].Sql);
            Assert.Equal("select * from t_new_limitGroupSite where FGroupCode = 'L''1' and FGroupName = '一级' and FCreateTime >= '2024-05-01 10:00:00' ;", stock.Last.Sql);

            stock = new SqlServerStandIn().Affects("insert", 0);
            // When the insert affects no rows, InsertLimitGroup returns 0 without the read-back,
            // as Single shows.
            Assert.Equal(0, dal.InsertLimitGroup(stock, "L1", "一级", ""));
            Assert.Single(stock.Statements);

            stock.Returns("t_new_limitGroupsite", Table("FId", new object[] { 1 }));
            // An existing group makes the insert check false. The update check is true for id 1.
            Assert.False(dal.InsertCheckLimitCode(stock, "L1", "一级"));
            Assert.True(dal.UpdateCheckLimitCode(stock, "L1", "一级", "1"));

            // Page 3 of size 10 makes the exclusion subquery take the top 20 FIds.
            dal.GetLimitListByCode(stock, "L1", 10, 3, ref recordCount);
            Assert.Contains("and FId not in (select top 20 FId from t_new_limitGroupSite", stock.Last.Sql);
        }

        [Fact]
        public void J058_GroupLimitSettings_PageBuildInsertAndDelete()
        {
            var stock = new SqlServerStandIn().Returns("FGroupId = '7';", Table("FInorId", new object[] { 1 }, new object[] { 2 }));
            var dal = new Belrator_LimitGroupSite();
            int recordCount = 0;
            // The filter appears both in the exclusion subquery and after it, with the given order
            // column. recordCount is the two primed rows.
            dal.GetListGroupLimitPage(stock, "FGroupId='7'", 10, 2, ref recordCount, "FInorId", "7");
            Assert.Equal(2, recordCount);
            Assert.Equal("select top 10 * from t_new_limitSetInor where FInorId not in (select top 10 FInorId from t_new_limitSetInor where FGroupId='7' order by FInorId) and FGroupId='7' order by FInorId;", stock.Last.Sql);

            // InsertGroupLimitSetValue only builds the insert text. The statement count stays at
            // the two from the page call.
            string insert = dal.InsertGroupLimitSetValue("7", "1", "品'牌", "2", "鞋", "9.5");
            Assert.StartsWith("insert into t_new_limitSetInor( FGroupId, FInorKindTaype, FInorKindName, FSortttype, FSortName, FSetValue, Createtime) values ('7','1','品''牌','2','鞋','9.5','", insert);
            Assert.Equal(2, stock.Statements.Count);

            stock.Affects("DELETE", 0);
            // The delete keys on group, kind type and sort value, and returns false when nothing
            // was deleted.
            Assert.False(dal.DelLimitGroupSet(stock, "7", "1", "3"));
            Assert.Equal("DELETE from t_new_limitSetInor where FGroupId = '7' and FInorKindTaype = '1' and FSortValue = '3';", stock.Last.Sql);
        }

        // ---------------------------------------------------------------- system dictionary

        [Fact]
        public void J094_SystemDictionary_WritesModelFieldsAndMapsRow()
        {
            // The identity comes back as a long in the id column, and Add returns it as 15L.
            var stock = new SqlServerStandIn().Returns("@@IDENTITY", Table("id", new object[] { 15L }));
            var dal = new Belrator_Sysdata();
            Assert.Equal(15L, dal.Add(stock, new M.Belrator_SysData { TypeClass = "A", SysValues = "1", TypeName = "单位", FullName = "个'" }));
            Assert.Equal("insert into Belrator_SysData(TypeClass,SysValues,TypeName,FullName) values ('A','1','单位','个''');select @@IDENTITY", stock.Last.Sql);

            stock.Returns("count(1)", Count(2));
            // Exists appends the given condition verbatim; a count of 2 still makes it true.
            Assert.True(dal.Exists(stock, "TypeName='单位'"));
            Assert.Equal("select count(1) from Belrator_SysData where TypeName='单位' ", stock.Last.Sql);

            stock.Returns("top 1", Row("SysID,TypeClass,TypeName,FullName,TypeValues,Comment", "SysID=S1;TypeName=单位;FullName=个"));
            // GetModel selects by the int Num from the bracketed table name, and TypeValues stays
            // null.
            M.Belrator_SysData read = dal.GetModel(stock, 15);
            Assert.Equal("select  top 1 SysID,TypeClass,TypeName,FullName,TypeValues,Comment from [Belrator_SysData]  where Num=15", stock.Last.Sql);
            Assert.Equal("个", read.FullName);
            Assert.Null(read.TypeValues);

            // An empty filter yields the plain distinct TypeName list from Belrator_Dealers.
            dal.GetCYListDealers(stock, "");
            Assert.Equal("select distinct TypeName from Belrator_Dealers", stock.Last.Sql);
        }

        // ---------------------------------------------------------------- LanvaTro

        [Fact]
        public void J053_ImageCategories_TopLevelAndSiblings()
        {
            var stock = new SqlServerStandIn().Returns("Belrator_ImageType", Table("ItemID,Name", new object[] { 7, "风采" }));
            var dal = new Belrator_Image();
            // Top-level image types are those with Pid '0' and Parameter3 other than '401',
            // ordered by displayorder.
            DataTable types = dal.GetImageType(stock);
            Assert.Equal("select * from Belrator_ImageType where Pid='0' and Parameter3<>'401' order by displayorder asc", stock.Last.Sql);
            Assert.Equal("风采", types.Rows[0]["Name"]);

            // Siblings share the Pid of the given ItemID, which is escaped. Only audited types
            // outside Pid 6 are kept.
            dal.GetImageTypeById(stock, "7'");
            Assert.Equal("select * from Belrator_ImageType where Pid=(select  Pid from Belrator_ImageType where ItemID='7''') and IsAudit=1 and Pid<>6 order by displayorder asc", stock.Last.Sql);
        }

        [Fact]
        public void J054_AuditedImages_FilteredByDatesCategoryAndPeople()
        {
            var stock = new SqlServerStandIn().Returns("from Belrator_Image", Table("ID,Title", new object[] { 1, "开学" }));
            var dal = new Belrator_Image();
            // For this edition each date is widened to cover the whole day, and both Parameter35
            // and Updatedate are tested. The escaped category goes to ClassParent, and E1 to
            // Parameter33. The empty last argument adds no Parameter32 condition.
            DataTable images = dal.GetList(stock, "政企版_学校版", "2024-01-01", "2024-01-31", "风'采", "E1", "");
            Assert.StartsWith("select * from Belrator_Image where Contentstate>=0 and Belrator_image.IsAudit='1'  and ClassParent='风''采' and ((Parameter35>='2024-01-01 0:0:0' and Parameter35<='2024-01-31 23:59:59') or (Updatedate>='2024-01-01 0:0:0' and Updatedate<='2024-01-31 23:59:59')) and Parameter33='E1'", stock.Last.Sql);
            Assert.DoesNotContain("Parameter32", stock.Last.Sql);
            Assert.Equal("开学", images.Rows[0]["Title"]);

            // Another edition builds no query.
            dal.GetList(stock, "其他版", "", "", "", "", "");
            Assert.Equal("", stock.Last.Sql);
        }

        [Fact]
        public void J162_AgreementLookup_FiltersBySupplierGoodsAndDates()
        {
            var stock = new SqlServerStandIn().Returns("Frm_PtypeAgreement", Table("FID,FBILLNO", new object[] { "F1", "B001" }));
            var dal = new Frm_PtypeAgreementMain();
            // The supplier id is an exact match and the person name is a like match. The dates
            // compare against FDATE formatted with style 121, which yields yyyy-mm-dd from the
            // first 10 characters.
            DataTable list = dal.Getlist(stock, "B1", "张'", "2024-01-01", "2024-01-31");
            Assert.EndsWith(" and FSUBTABLE.[FCONTRACTORID]='B1'  and ET.fname like '%张''%'  and CONVERT(varchar(10), FMASTERTABLE.FDATE,121)>='2024-01-01' and CONVERT(varchar(10), FMASTERTABLE.FDATE,121)<='2024-01-31' ", stock.Last.Sql);
            Assert.Equal("B001", list.Rows[0]["FBILLNO"]);

            // Empty supplier, name and dates add no " and " conditions.
            dal.GetHttpBillindex(stock, "", "", "");
            Assert.DoesNotContain(" and ", stock.Last.Sql);

            // The lines of one agreement are listed in entry order, leaving out disabled ET rows.
            dal.GetHttpBillindexlist(stock, "F'1");
            Assert.Contains("WHERE FMASTERTABLE.FID='F''1' AND ET.[FDISABLED]=0 ORDER BY FSUBTABLE.FENTRYID ASC", stock.Last.Sql);
        }

        [Fact]
        public void J163_GoodsFuzzySearch_TrimsNameAndSkipsBlank()
        {
            var stock = new SqlServerStandIn().Returns("RT_Goods", Table("FGOODSNO,FGOODSNAME", new object[] { "G1", "可乐" }));
            var dal = new Frm_PtypeAgreementMain();
            // The name is trimmed before escaping, so " 可'乐 " becomes like '%可''乐%'.
            DataTable goods = dal.GetMoHuData(stock, " 可'乐 ");
            Assert.EndsWith("from RT_Goods   where [FGOODSNAME] like '%可''乐%' ", stock.Last.Sql);
            Assert.Equal("可乐", goods.Rows[0]["FGOODSNAME"]);

            // A blank name adds no where clause at all.
            dal.GetMoHuData(stock, "  ");
            Assert.DoesNotContain("where", stock.Last.Sql);
        }

        [Fact]
        public void J164_AgreementStatus_SetsStateAndReturnsRows()
        {
            // Affects is chained so that the fissend=5 update reports 1 row and the fissend=-1
            // update reports 0.
            var stock = new SqlServerStandIn().Affects("fissend=5", 1).Affects("fissend=-1 where", 0);
            var dal = new Frm_PtypeAgreementMain();
            // deldata moves an agreement from state 0 to 5 and returns the affected-row count.
            Assert.Equal(1, dal.deldata(stock, "F'1"));
            Assert.StartsWith("update Frm_PtypeAgreement set fissend=5 where fissend=0 and  FID='F''1' and fbillno>", stock.Last.Sql);
            // TingData moves state 0 to -1, and here returns 0 because no row was affected.
            Assert.Equal(0, dal.TingData(stock, "F1"));
            Assert.StartsWith("update Frm_PtypeAgreement set fissend=-1 where fissend=0 and  FID='F1'", stock.Last.Sql);

            // QiData moves a state -1 agreement with ftingstatus 0 to state 10.
            dal.QiData(stock, "F1");
            Assert.StartsWith("update Frm_PtypeAgreement set fissend=10 where fissend=-1 and ftingstatus=0 and  FID='F1'", stock.Last.Sql);
        }

        // ---------------------------------------------------------------- favourites

        [Fact]
        public void J245_Favourites_RowsBecomeHashObjectsAndPageCounts()
        {
            var stock = new SqlServerStandIn().Returns("Belrator_PtypeCollection", Table("Nub,Ptypeid_", new object[] { "1", "P1" }, new object[] { "2", null }));
            var dal = new PtypeCollectionDal();
            // The filter must carry its own where. The table name is quoted with backticks.
            var list = dal.GetAList(stock, "where LoginId='u1'");
            Assert.Equal("select * from `Belrator_PtypeCollection` where LoginId='u1'", stock.Last.Sql);
            Assert.Equal(2, list.Count);
            // Each row becomes a keyed object. The key lookup ignores case, so "ptypeid_" finds
            // Ptypeid_, and a database null comes back as null.
            Assert.Equal("P1", list[0]["ptypeid_"]);
            Assert.Null(list[1]["Ptypeid_"]);

            stock.Returns("count(1)", Count(4));
            int recordCount = 0;
            // The name "O'" becomes an escaped like filter. Page 2 of size 10 excludes the first
            // 10 Nubs under the same filter and order.
            dal.GetAListTable(stock, "O'", "", "", "中国大陆", 10, 2, ref recordCount, " order by Nub");
            Assert.Equal(4, recordCount);
            // Statements[1] is the count; index 0 was GetAList.
            Assert.Equal("Select count(1) FROM `Belrator_PtypeCollection` where 1=1 and fullname like '%O''%'", stock.Statements[1].Sql);
            Assert.Equal("select top 10 * from `Belrator_PtypeCollection`  where Nub not in ( select top 10 Nub from `Belrator_PtypeCollection`  where 1=1  and fullname like '%O''%' order by Nub)  and fullname like '%O''%' order by Nub", stock.Last.Sql);
        }

        [Fact]
        public void J246_MaintainFavourites_WritesEntityAndDeletes()
        {
            var stock = new SqlServerStandIn();
            var dal = new PtypeCollectionDal();
            var entity = new M.Belrator_PtypeCollectionEntity { Nub = "9", LoginId = "u'1", Ptypeid_ = "P1" };
            // Add writes the set fields and escapes LoginId.
            Assert.True(dal.Add(stock, entity));
            Assert.Equal("insert into `Belrator_PtypeCollection`(Nub,LoginId,Ptypeid_) values ('9','u''1','P1')", stock.Last.Sql);

            // Update keys on LoginId rather than Nub. It writes Ptypeid_ and a null Createdate.
            Assert.True(dal.Update(stock, entity));
            Assert.Equal("update `Belrator_PtypeCollection` set Ptypeid_='P1',Createdate= null  where LoginId='u''1'", stock.Last.Sql);

            stock.Returns("select 1", Count(1));
            // Exists is true for 9 from the primed scalar. For 8 nothing is primed and it is
            // false.
            Assert.True(dal.Exists(stock, "9"));
            Assert.False(dal.Exists(stock, "8"));

            // Delete takes an int and writes it quoted as Nub='9'.
            Assert.True(dal.Delete(stock, 9));
            Assert.Equal("delete from `Belrator_PtypeCollection`  where Nub='9'", stock.Last.Sql);
            stock.Affects("LoginId", 0);
            // DeleteLogin removes every favourite of the login and returns false when none was
            // affected.
            Assert.False(dal.DeleteLogin(stock, "u'1"));
            Assert.Equal("delete from `Belrator_PtypeCollection`  where LoginId='u''1'", stock.Last.Sql);
        }
    }
}
