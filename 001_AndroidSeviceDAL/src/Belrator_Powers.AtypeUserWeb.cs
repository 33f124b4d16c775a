/*
 * Builds paged SQL Server queries over the Wool_Powers table for one user code and returns the
 * page as Powers objects. GetAtypeUserWeb first doubles quotes in the user code and type id and
 * builds type-filter fragments. It then switches on EditionName to pick a query shape; each branch
 * sets recordCount from its own count query and leaves the page query in sql. Some editions first
 * delete the user's PCode '41' rows, either inline or through Deletetdata, so that delete runs
 * before counting. The single page query is run at the end, and each row is mapped, with
 * PisObserve turned into a display mark.
 */
using System;
using System.Data;
using Maticsoft.DBUtility;
using System.Collections.Generic;
using AndroidSevice.Model;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_Powers
    /// </summary>
    public partial class Belrator_Powers
    {
        #region web权限
        /// <summary>
        /// 得到权限列表
        /// </summary>
        public List<Powers> GetAtypeUserWeb(DbHelperSQL stock, string EditionName, int pageSize, int pIndex, ref int recordCount, string sqlWhere, string order, string typeId, string UserId)
        {
            // a and s1SqlWhere are SQL fragments spliced into the queries below: a holds the plain
            // type filter, and s1SqlWhere may be changed per edition. p3Name and p5Name are only
            // filled in the default branch. sqlWhere and order from the caller are inserted
            // verbatim, so sqlWhere must be empty or begin with " and", and order must be a valid
            // ORDER BY list for ROW_NUMBER.
            string a = string.Empty;
            string sql = string.Empty;
            string s1SqlWhere = "";
            string p3Name = string.Empty;
            string p5Name = string.Empty;
            DataTable dt = new DataTable();
            dt.Clear();
            // Doubling each single quote keeps a quote inside the value within its quoted SQL
            // literal, e.g. ab'c becomes ab''c.
            if (UserId != null) UserId = UserId.Replace("'", "''");
            if (typeId != null) typeId = typeId.Replace("'", "''");
            // With a type id, both fragments restrict rows to that P_typeID; for "" both stay
            // empty here.
            if (typeId != "")
            {
                s1SqlWhere = " and P_typeID='" + typeId + "'";
                a = " and P_typeID='" + typeId + "'";
            }
            // Only for these editions, and only when no type id is given, rows of type '500' are
            // left out. LANNONOR has a case below but is not in this list, so its empty-typeId
            // query keeps type '500' rows. The empty-typeId count queries below do not append
            // s1SqlWhere, so this exclusion affects only the page query.
            if ((typeId == "") && (EditionName == filterconvert.galsario || EditionName == filterconvert.syratro || EditionName == filterconvert.qywtest || EditionName == filterconvert.ZalmeRen || EditionName == filterconvert.Briratra || EditionName == filterconvert.AndrIOSKaPian || EditionName == filterconvert.KapianER || EditionName == filterconvert.DorlaLioOnLineTest || EditionName == filterconvert.aixiaerweima || EditionName == filterconvert.garreto || EditionName == filterconvert.garretoERweima || EditionName == filterconvert.TALROVEX || EditionName == filterconvert.PELVONIA || EditionName == filterconvert.brarenix || EditionName == filterconvert.brarenixEM30 || EditionName == filterconvert.peltevik || EditionName == filterconvert.DorbeBex || EditionName == filterconvert.elroviotest || EditionName == filterconvert.torriren || EditionName == filterconvert.dorlario || EditionName == filterconvert.hianaip || EditionName == filterconvert.talrira))
            {
                s1SqlWhere = " and P_typeID <> '500'";
            }
            // Cases group editions by query shape; an edition not listed falls to default, which
            // builds a two-part union query.
            switch (EditionName)
            {
                case filterconvert.ixneza:
                case filterconvert.Rendarel:
                case filterconvert.galriMexTest:
                case filterconvert.velvotor:
                case filterconvert.zenvelix:
                case filterconvert.veldaFen:
                case filterconvert.fendedex:
                case filterconvert.belverix:
                case filterconvert.taiWanadvantech:
                case filterconvert.seldevan:
                case filterconvert.privivan:
                case filterconvert.CaltaTix:
                    // Both branches build the same page query and differ only in the count query,
                    // which adds s1SqlWhere when a type id is given. None of these editions is in
                    // the list above, so with typeId "" neither query filters by type.
                    if (typeId == "" || typeId.Length == 0)
                    {
                        string sqlCountSql = "select count(*) from Wool_Powers where PUserCode='" + UserId + "' " + sqlWhere + "";
                        DataTable dtCountSql = stock.Query(sqlCountSql).Tables[0];
                        // count(*) returns one row, so Rows[0][0] is the total for paging,
                        // independent of the page window.
                        recordCount = int.Parse(dtCountSql.Rows[0][0].ToString());

                        // Format slots: {0} sqlWhere, {1} s1SqlWhere, {3} order, {4} UserId, {5}
                        // a, and {6} and {7} the first and last row numbers of the page. With
                        // pageSize 10 and pIndex 3 the window is 21 to 30. pIndex starts at 1;
                        // pIndex 0 gives -9 to 0, which no ROW_NUMBER value matches. PRsonnum
                        // counts the user's rows whose P_ParID is this row's P_Id under the same
                        // filters. parname is the PFullName of the row whose P_Id equals this
                        // row's P_ParID.
                        sql = string.Format(@"select * from (select ROW_NUMBER() over(order by {3}) as rownumber,*,
(select count(3) from [Wool_Powers] Where PUserCode='{4}'{5}{1} and P_ParID=a.P_Id) as PRsonnum,
(select PFullName from Wool_Powers where [Wool_Powers].PUserCode = '{4}'{5}{1} and P_Id=a.P_ParID) as parname from [Wool_Powers] a Where PUserCode='{4}'{5}{0} {1}) t where rownumber between {6} and {7} ORDER BY t.P_typeID", sqlWhere, s1SqlWhere, order, order, UserId, a, pageSize * (pIndex - 1) + 1, pageSize * pIndex);
                    }
                    else
                    {
                        // With a type id, s1SqlWhere equals a, so the type condition appears twice
                        // in the page query and once in the count.
                        string sqlCountSql = "select count(*) from Wool_Powers where PUserCode='" + UserId + "'" + s1SqlWhere + " " + sqlWhere + "";
                        DataTable dtCountSql = stock.Query(sqlCountSql).Tables[0];
                        recordCount = int.Parse(dtCountSql.Rows[0][0].ToString());

                        sql = string.Format(@"select * from (select ROW_NUMBER() over(order by {3}) as rownumber,*, 
(select count(3) from [Wool_Powers] Where PUserCode='{4}'{5}{1} and P_ParID=a.P_Id) as PRsonnum,
(select PFullName from Wool_Powers where [Wool_Powers].PUserCode = '{4}'{5}{1} and P_Id=a.P_ParID) as parname from [Wool_Powers] a Where PUserCode='{4}'{5}{0} {1}) t where rownumber between {6} and {7} ORDER BY t.P_typeID", sqlWhere, s1SqlWhere, order, order, UserId, a, pageSize * (pIndex - 1) + 1, pageSize * pIndex);
                    }
                    break;
                case filterconvert.dornetra:
                case filterconvert.torrario:
                case filterconvert.renterio:
                case filterconvert.DrataBex:
                case filterconvert.DrataBexEM30:
                case filterconvert.DratabexS17:
                case filterconvert.obteMexInvestment:
                case filterconvert.calreDor:
                case filterconvert.syrivikBlood:
                case filterconvert.evnerix:
                case filterconvert.cyanogen:
                case filterconvert.NorveVex:
                    // The split is the same as in the previous group, but parname is always an
                    // empty string, so no parent lookup runs. The format slots shift down by one
                    // because order is passed once, as {2}.
                    if (typeId == "" || typeId.Length == 0)
                    {
                        string sqlCountSql = "select count(*) from Wool_Powers where PUserCode='" + UserId + "' " + sqlWhere + "";
                        DataTable dtCountSql = stock.Query(sqlCountSql).Tables[0];
                        recordCount = int.Parse(dtCountSql.Rows[0][0].ToString());

                        sql = string.Format(@"select * from (select ROW_NUMBER() over(order by {2}) as rownumber,*,
(select count(3) from [Wool_Powers] Where PUserCode='{3}'{4}{1} and P_ParID=a.P_Id) as PRsonnum,
'' as parname from [Wool_Powers] a Where PUserCode='{3}'{4}{0} {1}) t where rownumber between {5} and {6} ORDER BY t.P_typeID", sqlWhere, s1SqlWhere, order, UserId, a, pageSize * (pIndex - 1) + 1, pageSize * pIndex);
                    }
                    else
                    {
                        string sqlCountSql = "select count(*) from Wool_Powers where PUserCode='" + UserId + "'" + s1SqlWhere + " " + sqlWhere + "";
                        DataTable dtCountSql = stock.Query(sqlCountSql).Tables[0];
                        recordCount = int.Parse(dtCountSql.Rows[0][0].ToString());

                        sql = string.Format(@"select * from (select ROW_NUMBER() over(order by {2}) as rownumber,*,
(select count(3) from [Wool_Powers] Where PUserCode='{3}'{4}{1} and P_ParID=a.P_Id) as PRsonnum,
'' as parname from [Wool_Powers] a Where PUserCode='{3}'{4}{0} {1}) t where rownumber between {5} and {6} ORDER BY t.P_typeID", sqlWhere, s1SqlWhere, order, UserId, a, pageSize * (pIndex - 1) + 1, pageSize * pIndex);
                    }
                    break;
                case filterconvert.garreto:
                    // Removes the user's PCode '41' rows before counting. Any error from the
                    // delete is swallowed and the listing continues. Unlike Deletetdata, this
                    // delete is built from the quote-doubled UserId.
                    try
                    {
                        string deleteSql = "delete from Wool_Powers where PUserCode='" + UserId + "' and PCode='41'";
                        stock.ExecuteSql(deleteSql);
                    }
                    catch { }
                    // Reapplies the same type filter that was set near the top. It runs only for a
                    // non-empty id, so for "" s1SqlWhere keeps the '500' exclusion, since garreto
                    // is in the edition list above.
                    if (typeId != "") s1SqlWhere = " and P_typeID='" + typeId + "'";

                    if (typeId == "" || typeId.Length == 0)
                    {
                        string sqlCountSql = "select count(*) from Wool_Powers where PUserCode='" + UserId + "' " + sqlWhere + "";
                        DataTable dtCountSql = stock.Query(sqlCountSql).Tables[0];
                        recordCount = int.Parse(dtCountSql.Rows[0][0].ToString());

                        sql = string.Format(@"select * from (select ROW_NUMBER() over(order by {2}) as rownumber,*,
(select count(3) from [Wool_Powers] Where PUserCode='{3}'{4}{1} and P_ParID=a.P_Id) as PRsonnum,
'' as parname from [Wool_Powers] a Where PUserCode='{3}'{4}{0} {1}) t where rownumber between {5} and {6} ORDER BY t.P_typeID", sqlWhere, s1SqlWhere, order, UserId, a, pageSize * (pIndex - 1) + 1, pageSize * pIndex);
                    }
                    else
                    {
                        // Five-character ids such as "50111" list rows of that type for every user
                        // code, since neither query filters on PUserCode. parname is the PFullName
                        // of the row whose P_Id is this row's P_ParID. Rows are numbered by order
                        // but returned ordered by b.Id.
                        if (typeId != "" && typeId.Length == 5)
                        {
                            string sqlCountSql = "select count(*) from Wool_Powers where P_typeID='" + typeId + "'" + s1SqlWhere + " " + sqlWhere + "";
                            DataTable dtCountSql = stock.Query(sqlCountSql).Tables[0];
                            recordCount = int.Parse(dtCountSql.Rows[0][0].ToString());
                            sql = "select * from (select ROW_NUMBER() over(order by " + order + ") as rownumber,*,(select count(3) from [Wool_Powers] where P_ParID=[Wool_Powers].P_Id and P_typeID<>'" + typeId + "') as PRsonnum,(select PFullName from Wool_Powers where [Wool_Powers].P_Id= a.P_ParID) as parname from [Wool_Powers] a Where P_typeID='" + typeId + "' " + sqlWhere + ") b where rownumber between " + (pageSize * (pIndex - 1) + 1) + " and " + pageSize * pIndex + " ORDER BY b.Id";
                        }
                        else if (typeId == "501")
                        {
                            string sqlCountSql = "select count(*) from Wool_Powers where PUserCode='" + UserId + "' and P_typeID='" + typeId + "'" + sqlWhere;
                            DataTable dtCountSql = stock.Query(sqlCountSql).Tables[0];
                            recordCount = int.Parse(dtCountSql.Rows[0][0].ToString());
                            // PRsonnum takes the P_Id of the user's '501' row as parent and counts
                            // rows whose P_typeID is greater than '501' by string comparison, so
                            // '5011' and '502' both qualify. parname is that same row's PFullName
                            // for every row. Both subqueries expect at most one such row; with
                            // more, SQL Server raises an error for a subquery returning more than
                            // one value.
                            sql = "select * from (select ROW_NUMBER() over(order by [Wool_Powers].Id) as rownumber,*,(select count(3) from Wool_Powers where P_ParID=(select a.P_Id from  Wool_Powers a where a.PUserCode='" + UserId + "' and a.P_typeID='" + typeId + "') and P_typeID>'" + typeId + "') as PRsonnum,(select PFullName from Wool_Powers where [Wool_Powers].PUserCode = '" + UserId + "' and P_typeID='" + typeId + "') as parname from [Wool_Powers] Where PUserCode='" + UserId + "' and P_typeID='" + typeId + "' " + sqlWhere + ") t where rownumber between " + (pageSize * (pIndex - 1) + 1) + " and " + pageSize * pIndex + " ORDER BY t.Id";
                        }
                        else
                        {
                            string sqlCountSql = "select count(*) from Wool_Powers where PUserCode='" + UserId + "' and P_typeID='" + typeId + "' " + sqlWhere + "";
                            DataTable dtCountSql = stock.Query(sqlCountSql).Tables[0];
                            recordCount = int.Parse(dtCountSql.Rows[0][0].ToString());
                            // For other ids, rows are numbered by Id. parname is computed outside
                            // the window as the PFullName of the user's row with that type, so it
                            // is the same for every row. PRsonnum counts rows of any user code
                            // whose P_ParID is this row's P_Id.
                            sql = "select *,(select PFullName from Wool_Powers where PUserCode='" + UserId + "'" + "  and P_typeID='" + typeId + "'" + ") as parname from (select ROW_NUMBER() over(order by Id) as rownumber,*,(select count(1) from [Wool_Powers] where P_ParID=a.P_Id) as PRsonnum  from [Wool_Powers] a Where PUserCode='" + UserId + "' and P_typeID='" + typeId + "' " + sqlWhere + ") t where rownumber between " + (pageSize * (pIndex - 1) + 1) + " and " + pageSize * pIndex + " ORDER BY t.Id";
                        }
                    }
                    break;
                case filterconvert.galsario://正式版
                case filterconvert.syratro:
                case filterconvert.qywtest:
                case filterconvert.ZalmeRen:
                case filterconvert.Briratra:
                case filterconvert.AndrIOSKaPian:
                case filterconvert.garretoERweima:
                case filterconvert.KapianER://卡片二
                case filterconvert.DorlaLioOnLineTest:
                case filterconvert.aixiaerweima:
                case filterconvert.LANNONOR:
                case filterconvert.elroviotest:
                case filterconvert.torriren:
                case filterconvert.dorlario:
                case filterconvert.hianaip:
                case filterconvert.talrira:
                    // Deletes the user's PCode '41' rows through a parameterized command before
                    // counting. Unlike the garreto branch, an exception here leaves this method,
                    // and the returned flag is ignored.
                    this.Deletetdata(stock, UserId);
                    // Both branches build the same page query; only the count query adds
                    // s1SqlWhere when a type id is given. a is not used in this group's queries.
                    if (typeId == "" || typeId.Length == 0)
                    {
                        string sqlCountSql = "select count(*) from Wool_Powers where PUserCode='" + UserId + "' " + sqlWhere + "";
                        DataTable dtCountSql = stock.Query(sqlCountSql).Tables[0];
                        recordCount = int.Parse(dtCountSql.Rows[0][0].ToString());

                        // Slot {2} is unused because order is passed twice. PRsonnum filters only
                        // by user and s1SqlWhere, and parname is always empty.
                        sql = string.Format(@"select * from (select ROW_NUMBER() over(order by {3}) as rownumber,*,
(select count(3) from [Wool_Powers] Where PUserCode='{4}'{1} and P_ParID=a.P_Id) as PRsonnum,
'' as parname from [Wool_Powers] a Where PUserCode='{4}'{0} {1}) t where rownumber between {5} and {6} ORDER BY t.P_typeID", sqlWhere, s1SqlWhere, order, order, UserId, pageSize * (pIndex - 1) + 1, pageSize * pIndex);

                    }
                    else
                    {
                        string sqlCountSql = "select count(*) from Wool_Powers where PUserCode='" + UserId + "'" + s1SqlWhere + " " + sqlWhere + "";
                        DataTable dtCountSql = stock.Query(sqlCountSql).Tables[0];
                        recordCount = int.Parse(dtCountSql.Rows[0][0].ToString());

                        // Unlike the empty-typeId branch, this query has no outer ORDER BY, so row
                        // order within the page is whatever SQL Server returns.
                        sql = string.Format(@"select * from (select ROW_NUMBER() over(order by {3}) as rownumber,*,
(select count(3) from [Wool_Powers] Where PUserCode='{4}'{1} and P_ParID=a.P_Id) as PRsonnum,
'' as parname from [Wool_Powers] a Where PUserCode='{4}'{0} {1}) t where rownumber between {5} and {6}", sqlWhere, s1SqlWhere, order, order, UserId, pageSize * (pIndex - 1) + 1, pageSize * pIndex);
                    }
                    break;
                case filterconvert.TALROVEX:
                case filterconvert.PELVONIA:
                case filterconvert.brarenix:
                case filterconvert.brarenixEM30:
                case filterconvert.peltevik:
                case filterconvert.DorbeBex:
                    // Same delete-then-query steps as the previous group. Here neither branch's
                    // page query has an outer ORDER BY, and the two branches differ only in their
                    // count query.
                    this.Deletetdata(stock, UserId);
                    if (typeId == "" || typeId.Length == 0)
                    {
                        string sqlCountSql = "select count(*) from Wool_Powers where PUserCode='" + UserId + "' " + sqlWhere + "";
                        DataTable dtCountSql = stock.Query(sqlCountSql).Tables[0];
                        recordCount = int.Parse(dtCountSql.Rows[0][0].ToString());

                        sql = string.Format(@"select * from (select ROW_NUMBER() over(order by {3}) as rownumber,*,
(select count(3) from [Wool_Powers] Where PUserCode='{4}'{1} and P_ParID=a.P_Id) as PRsonnum,
'' as parname from [Wool_Powers] a Where PUserCode='{4}'{0} {1}) t where rownumber between {5} and {6}", sqlWhere, s1SqlWhere, order, order, UserId, pageSize * (pIndex - 1) + 1, pageSize * pIndex);

                    }
                    else
                    {
                        string sqlCountSql = "select count(*) from Wool_Powers where PUserCode='" + UserId + "'" + s1SqlWhere + " " + sqlWhere + "";
                        DataTable dtCountSql = stock.Query(sqlCountSql).Tables[0];
                        recordCount = int.Parse(dtCountSql.Rows[0][0].ToString());

                        sql = string.Format(@"select * from (select ROW_NUMBER() over(order by {3}) as rownumber,*,
(select count(3) from [Wool_Powers] Where PUserCode='{4}'{1} and P_ParID=a.P_Id) as PRsonnum,
'' as parname from [Wool_Powers] a Where PUserCode='{4}'{0} {1}) t where rownumber between {5} and {6}", sqlWhere, s1SqlWhere, order, order, UserId, pageSize * (pIndex - 1) + 1, pageSize * pIndex);
                    }
                    break;
                default:
                    // Traced for typeId "500": this line gives " and P_typeID='500'". The next
                    // line adds " and P_ParID=' '" because the id is shorter than 5. The like
                    // branch below then replaces the whole fragment with " and P_typeID like
                    // '500%'".
                    if (typeId != "") s1SqlWhere = " and P_typeID='" + typeId + "'";
                    if ((typeId == "" || typeId.Length < 5)) s1SqlWhere += " and P_ParID=' '";
                    // a is set even when typeId is "", giving " and P_typeID=''", so the queries
                    // for an empty id match only rows whose P_typeID is an empty string.
                    a = " and P_typeID='" + typeId + "'";
                    // p5Name limits only the first half of the union to these fixed type ids; the
                    // second half is not limited by it.
                    p5Name = " and a.P_typeID in ('501','5011','5012','50111','50112','50113')";

                    // For typeId "" the condition P_ParID=' ' is appended a second time, and for a
                    // five-character id it is appended once here. Because length 5 is taken here,
                    // only a ten-character id reaches the next branch.
                    if ((typeId == "" || typeId.Length == 5)) s1SqlWhere += " and P_ParID=' '";
                    else if ((typeId.Length == 5 || typeId.Length == 10))
                    {
                        s1SqlWhere += " and P_typeID='" + typeId + "'";
                    }
                    else if (typeId.Length < 10)
                    {
                        // Lengths 1 to 4 and 6 to 9 reach here; ids longer than 10 skip all of
                        // these branches.
                        if (typeId == "500")
                        {
                            s1SqlWhere = " and P_typeID like '" + typeId + "%'";
                        }
                        else
                        {
                            // p3Name keeps the exact-type fragment for the second half of the
                            // union, while s1SqlWhere also gains a prefix match. E.g. "5011" gives
                            // p3Name " and P_typeID='5011' and P_ParID=' '" and s1SqlWhere the
                            // same plus " and P_typeID like'5011%'".
                            p3Name += s1SqlWhere;
                            s1SqlWhere = s1SqlWhere + " and P_typeID like'" + typeId + "%'";
                        }
                    }

                    // Compares the quote-doubled UserId. This branch and the three below build the
                    // same count and page SQL; only the non-superMgr path first reads execType.
                    if (UserId == filterconvert.superMgr)
                    {
                        string sqlCountSql = "select count(*) from Wool_Powers where PUserCode='" + UserId + "'" + s1SqlWhere + " " + sqlWhere + "";
                        DataTable dtCountSql = stock.Query(sqlCountSql).Tables[0];
                        recordCount = int.Parse(dtCountSql.Rows[0][0].ToString());

                        // Slots: {0} sqlWhere, {1} p5Name, {2} s1SqlWhere, {3} order, {4} UserId,
                        // {5} a, {6} p3Name, and {7} and {8} the page window. The first half adds
                        // sqlWhere and p5Name and takes parname from the row whose P_typeID equals
                        // this row's P_ParID. The second half adds p3Name and looks up the parent
                        // by P_Id across all users. ROW_NUMBER restarts at 1 in each half, so one
                        // window can take rows from both halves. UNION drops rows identical in
                        // every column.
                        sql = string.Format(@"select * from (select ROW_NUMBER() over(order by {3}) as rownumber,*,
(select count(3) from [Wool_Powers] Where PUserCode='{4}'{5}{2} and P_ParID=a.P_Id) as PRsonnum,
(select PFullName from Wool_Powers where [Wool_Powers].PUserCode = '{4}'{5}{2} and P_typeID=a.P_ParID) as parname from [Wool_Powers] a Where PUserCode='{4}'{5}{0} {1}{2} union
select ROW_NUMBER() over(order by {3}) as rownumber,*,(select count(3) from [Wool_Powers] where PUserCode='{4}'{5}{2} and P_ParID=[Wool_Powers].P_Id) as PRsonnum,
(select PFullName from Wool_Powers where [Wool_Powers].P_Id = a.P_ParID) as parname from [Wool_Powers] a where PUserCode='{4}'{5}{2} {6}) as t where rownumber between {7} and {8} ORDER BY t.P_typeID", sqlWhere, p5Name, s1SqlWhere, order, UserId, a, p3Name, pageSize * (pIndex - 1) + 1, pageSize * pIndex);
                        //a上面定义
                    }
                    else
                    {
                        string exeSql = "select execType from [Wool_Powers] where PUserCode='" + UserId + "' and PCode='41'";  //读写1，只读0 
                        // The execType read for the user's PCode '41' row is compared as a string
                        // with "True" and with filterconvert.join to choose among the branches
                        // below.
                        string execType = stock.sqltoname(exeSql, 0);


                        if (execType == "True")
                        {
                            string sqlCountSql = "select count(*) from Wool_Powers where PUserCode='" + UserId + "'" + s1SqlWhere + " " + sqlWhere + "";
                            DataTable dtCountSql = stock.Query(sqlCountSql).Tables[0];
                            recordCount = int.Parse(dtCountSql.Rows[0][0].ToString());

                            sql = string.Format(@"select * from (select ROW_NUMBER() over(order by {3}) as rownumber,*,
(select count(3) from [Wool_Powers] Where PUserCode='{4}'{5}{2} and P_ParID=a.P_Id) as PRsonnum,
(select PFullName from Wool_Powers where [Wool_Powers].PUserCode = '{4}'{5}{2} and P_typeID=a.P_ParID) as parname from [Wool_Powers] a Where PUserCode='{4}'{5}{0} {1}{2} union
select ROW_NUMBER() over(order by {3}) as rownumber,*,(select count(3) from [Wool_Powers] where PUserCode='{4}'{5}{2} and P_ParID=[Wool_Powers].P_Id) as PRsonnum,
(select PFullName from Wool_Powers where [Wool_Powers].P_Id = a.P_ParID) as parname from [Wool_Powers] a where PUserCode='{4}'{5}{2} {6}) as t where rownumber between {7} and {8} ORDER BY t.P_typeID", sqlWhere, p5Name, s1SqlWhere, order, UserId, a, p3Name, pageSize * (pIndex - 1) + 1, pageSize * pIndex);
                        }
                        else if (execType == filterconvert.join)
                        {
                            string sqlCountSql = "select count(*) from Wool_Powers where PUserCode='" + UserId + "'" + s1SqlWhere + " " + sqlWhere + "";
                            DataTable dtCountSql = stock.Query(sqlCountSql).Tables[0];
                            recordCount = int.Parse(dtCountSql.Rows[0][0].ToString());

                            sql = string.Format(@"select * from (select ROW_NUMBER() over(order by {3}) as rownumber,*,
(select count(3) from [Wool_Powers] Where PUserCode='{4}'{5}{2} and P_ParID=a.P_Id) as PRsonnum,
(select PFullName from Wool_Powers where [Wool_Powers].PUserCode = '{4}'{5}{2} and P_typeID=a.P_ParID) as parname from [Wool_Powers] a Where PUserCode='{4}'{5}{0} {1}{2} union 
select ROW_NUMBER() over(order by {3}) as rownumber,*,(select count(3) from [Wool_Powers] where PUserCode='{4}'{5}{2} and P_ParID=[Wool_Powers].P_Id) as PRsonnum,
(select PFullName from Wool_Powers where [Wool_Powers].P_Id = a.P_ParID) as parname from [Wool_Powers] a where PUserCode='{4}'{5}{2} {6}) as t where rownumber between {7} and {8} ORDER BY t.P_typeID", sqlWhere, p5Name, s1SqlWhere, order, UserId, a, p3Name, pageSize * (pIndex - 1) + 1, pageSize * pIndex);
                        }
                        else
                        {
                            string sqlCountSql = "select count(*) from Wool_Powers where PUserCode='" + UserId + "'" + s1SqlWhere + " " + sqlWhere + "";
                            DataTable dtCountSql = stock.Query(sqlCountSql).Tables[0];
                            recordCount = int.Parse(dtCountSql.Rows[0][0].ToString());

                            sql = string.Format(@"select * from (select ROW_NUMBER() over(order by {3}) as rownumber,*,
(select count(3) from [Wool_Powers] Where PUserCode='{4}'{5}{2} and P_ParID=a.P_Id) as PRsonnum,
(select PFullName from Wool_Powers where [Wool_Powers].PUserCode = '{4}'{5}{2} and P_typeID=a.P_ParID) as parname from [Wool_Powers] a Where PUserCode='{4}'{5}{0} {1}{2} union
select ROW_NUMBER() over(order by {3}) as rownumber,*,(select count(3) from [Wool_Powers] where PUserCode='{4}'{5}{2} and P_ParID=[Wool_Powers].P_Id) as PRsonnum,
(select PFullName from Wool_Powers where [Wool_Powers].P_Id = a.P_ParID) as parname from [Wool_Powers] a where PUserCode='{4}'{5}{2} {6}) as t where rownumber between {7} and {8} ORDER BY t.P_typeID", sqlWhere, p5Name, s1SqlWhere, order, UserId, a, p3Name, pageSize * (pIndex - 1) + 1, pageSize * pIndex);
                        }
                    }
                    break;
            }
            // Every branch above assigns sql, so exactly one page query runs here, after that
            // branch's count query.
            dt = stock.Query(sql).Tables[0];
            List<Powers> lsWPw = new List<Powers>();
            // Each row becomes a Powers object holding string values. The rownumber and parname
            // columns are not copied.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Powers pModel = new Powers();
                pModel.Parid = dt.Rows[i]["P_ParID"].ToString();
                pModel.Psonnum = dt.Rows[i]["PRsonnum"].ToString();
                pModel.Pusercode = dt.Rows[i]["PUserCode"].ToString();
                pModel.Ptypeid = dt.Rows[i]["P_typeID"].ToString();
                pModel.Pcode = dt.Rows[i]["PCode"].ToString();
                pModel.PfullName = dt.Rows[i]["PFullName"].ToString();
                // "True" shows 有 and "False" shows 无. Anything else, such as a database null,
                // which converts to "", leaves PZT empty.
                if (dt.Rows[i]["PisObserve"].ToString() == "True")
                {
                    pModel.PZT = "有";
                }
                else if (dt.Rows[i]["PisObserve"].ToString() == "False")
                {
                    pModel.PZT = "无";
                }
                else
                    pModel.PZT = "";
                lsWPw.Add(pModel);
            }
            return lsWPw;
        }
        #endregion 

        /// <summary>
        /// 重新授权前删除该用户的权限行(PCode=41), 与 garreto 分支相同
        /// (调用方传入的 UserId 已为SQL字面量转义, 参数值还原为原样)
        /// </summary>
        private bool Deletetdata(DbHelperSQL stock, string UserId)
        {
            // With a null UserId the parameter value is null and no Replace is called.
            System.Data.SqlClient.SqlParameter[] parameters = { new System.Data.SqlClient.SqlParameter("@PUserCode", UserId == null ? null : UserId.Replace("''", "'")) };
            // Returns true whenever ExecuteSql's result is zero or more; the calls in
            // GetAtypeUserWeb ignore this result.
            return stock.ExecuteSql("delete from Wool_Powers where PUserCode=@PUserCode and PCode='41'", parameters) >= 0;
        }
    }
}
