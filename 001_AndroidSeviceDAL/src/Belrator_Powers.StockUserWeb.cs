/*
 * Reads one page of Powers rows for a web listing and maps them into Powers model objects. The
 * single method builds SQL text for one of two paging styles, chosen by the database edition name:
 * ROW_NUMBER for the listed editions and rownum for "oracle_old". Each branch first runs a count
 * query to fill recordCount, then builds the page query, and that query runs once at the end. The
 * caller's UserId and the person_num looked up for it decide how the rows are filtered. Column
 * names, aliases and filter fragments are spliced into the SQL text as strings.
 */
using System;
using System.Data;
using System.Collections.Generic;
using AndroidSevice.Model;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// Belrator_Powers
	/// </summary>
	public partial class Belrator_Powers
	{
        /// <summary>
        /// Filters are added to sqlWhere in order: ParId first, then any branch-specific text.
        /// pIndex is 1-based, so the first row offset is pageSize * (pIndex - 1); pageSize 10 with
        /// pIndex 3 gives 20. recordCount is overwritten only by the count query of the chosen
        /// branch. For an edition outside the switch it keeps whatever the caller passed in.
        /// </summary>
        public List<Powers> GetStockUserWeb(DbHelperSQL stock, string EditionName, int pageSize, int pIndex, ref int recordCount, string sqlWhere, string order, string ParId, string UserId)
        {
            string sql = "";
            string comname = "";
            string username = "";
            string compcode = "";
            string psoncode = "";
            string pageorder = "";
            // This ORDER BY text is not spliced into any query below. Each page query writes its
            // own ordering inline.
            string ordernum = "ORDER BY Powers.Ptypeid desc,CAST(REPLACE(Powers.Parid,'.','') AS INT)";

            // This empty table is replaced by the result of the final query, so clearing it here
            // has no effect on the output.
            DataTable data = new DataTable();
            DataTable sdat = null;
            data.Clear();
            // A non-empty ParId narrows the rows to that one parent id, with single quotes
            // doubled: O'Brien becomes 'O''Brien'. A null ParId also passes this test, because
            // null != "" is true. The ?? then turns it into the filter Parid=''.
            if (ParId != "")
                sqlWhere += " and Parid='" + (ParId ?? "").Replace("'", "''") + @"'";
            // An empty ParId keeps only top-level rows, meaning a one-character Parid. The SQL
            // Server style editions ("mssql", "sql", "mssql2005", "mssql2008") use len; every
            // other edition uses length.
            if (ParId == "")
                if (EditionName == "mssql" || EditionName == "sql" || EditionName == "mssql2005" || EditionName == "mssql2008")
                    sqlWhere += " and len(Parid)=1";
                else
                    sqlWhere += " and length(Parid)=1";

            // All the named editions except "oracle_old" share the ROW_NUMBER paging path. Any
            // other value matches only the empty default, so sql stays "" when it reaches the
            // final Query call.
            switch (EditionName)
            {
                case "mysql":
                case "postgresql":
                case "sybase":
                case "oracle":
                case "firebird":
                case "mssql":
                case "mssql2005":
                case "mssql2008":
                case "db2":
                case "dm":
                case "ifmx":
                case "kdb":
                case "kgdb":
                case "sqlite":
                    // These fragments are column expressions with aliases. They are joined with
                    // commas to make the select list of the inner query. pageorder closes the
                    // derived table that the inner select is wrapped in.
                    comname = " Comm.name as comname ";
                    username = " User2.Fullname as username ";
                    compcode = " Comm.[com_code] as comcode ";
                    psoncode = " User2.[person_num] as psoncode ";
                    pageorder = " )t ";

                    // For the "admin" user, the count covers every Powers row matching sqlWhere,
                    // with no person or company restriction.
                    if (UserId == "admin")
                    {
                        sql = "SELECT Count(*) as Reccount from Powers " + @" 
                            where 1=1 {0} ";

                        sdat = stock.Query(string.Format(sql, sqlWhere)).Tables[0];
                        // The count is read from the first cell of the first row and parsed as an
                        // int. A non-numeric or empty result makes int.Parse throw before the page
                        // query is built.
                        recordCount = int.Parse(sdat.Rows[0][0].ToString());

                        // Powers is joined to seluser (as User2) on Pusercode = usercode, and to
                        // comm (as Comm) on user_code. Comm also gets a comcode alias taken from
                        // com_code.
                        sql = @"select * from(select {0} from Powers   inner join
				                    (select *   from seluser where 1=1 )  User2 on 
				                      User2.usercode= Powers.Pusercode inner join (select *,com_code as comcode   from comm where 1=1 )  Comm on 
				                      User2.usercode= Comm.user_code {1}";

                        // {0} receives the four column fragments and {1} receives the accumulated
                        // sqlWhere.
                        sql = string.Format(sql, comname + "," + compcode + "," + psoncode + "," + username, sqlWhere + " ");
                        sql += pageorder;
                        // Rows are numbered by Ptypeid descending, then by Parid with its dots
                        // removed and cast to INT. For example, "1.2" becomes 12, so "1.2" sorts
                        // before "1.10" (110). TOP then caps the result at pageSize rows, taken in
                        // row order.
                        sql = @"select  top {0}* from
                        (select ROW_NUMBER()OVER(ORDER BY Powers.Ptypeid desc,CAST(REPLACE(Powers.Parid,'.','') AS INT)) AS row,* from (" + sql + ")t where comcode= '" + compcode + "')r order by row";

                        // {0} in the wrapper is the only placeholder filled here, and it becomes
                        // pageSize.
                        sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), compcode);
                    }
                    else
                    {
                        // The caller's person_num is looked up by usercode, with quotes in UserId
                        // doubled the same way as for ParId.
                        string get_personnum = "SELECT [person_num]  FROM seluser WHERE [usercode]='" + (UserId ?? "").Replace("'", "''") + @"'";

                        // The returned value is held as comcode. It is compared below against
                        // "000", "010" and "020" to pick both the psoncode column and the
                        // filtering branch.
                        string comcode = stock.sqltoname(get_personnum, 0);

                        // Only "020" takes psoncode from the user's person_num. Every other code
                        // aliases Comm's com_code as psoncode instead.
                        psoncode = (comcode == "020") ? " User2.[person_num] as psoncode " : " Comm.[com_code] as psoncode ";

                        // Only a "000" code combined with ParId "admin" skips the psoncode
                        // restriction. "000" with any other ParId, "010", and all remaining codes
                        // build the same psoncode-restricted count and page queries in this paging
                        // style.
                        if (comcode == "000")
                        {
                            if (ParId == "admin")
                            {
                                // Here the count and the inner query use a leading "where 1=1", so
                                // sqlWhere, which starts with " and", can be appended directly.
                                sql = string.Format(@"select Count(*) as Reccount from Powers where 1=1 {0}", sqlWhere);

                                sdat = stock.Query(sql).Tables[0];
                                recordCount = int.Parse(sdat.Rows[0][0].ToString());

                                sql = @"select * from(select {0} from Powers   inner join
				                    (select *   from seluser where 1=1 )  User2 on 
				                      User2.usercode= Powers.Pusercode inner join (select *,com_code as comcode   from comm where 1=1 )  Comm on 
				                      User2.usercode= Comm.user_code where 1=1 {1}";

                                sql = string.Format(sql, comname + "," + compcode + "," + psoncode + "," + username, sqlWhere + " ");
                                sql += pageorder;
                                sql = @"select  top {0}* from
                        (select ROW_NUMBER()OVER(ORDER BY Powers.Ptypeid desc,CAST(REPLACE(Powers.Parid,'.','') AS INT)) AS row,* from (" + sql + ")t)r order by row";

                                // Only {0} appears in the wrapper, so pageSize sets the TOP limit
                                // and the remaining arguments are ignored by string.Format.
                                sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), sqlWhere);
                            }
                            else
                            {
                                // The count keeps only rows whose psoncode equals the psoncode
                                // string chosen above, then applies sqlWhere.
                                sql = string.Format(@"select Count(*) as Reccount from Powers where psoncode= '" + psoncode + @"' {0}", sqlWhere);
                                sdat = stock.Query(sql).Tables[0];
                                recordCount = int.Parse(sdat.Rows[0][0].ToString());

                                // The psoncode restriction is repeated in the inner WHERE and
                                // again on the outer derived table. This keeps the page rows
                                // consistent with the count.
                                sql = @"select * from(select " + comname + "," + compcode + "," + psoncode + "," + username + @" from Powers " +
                                    @" inner join (select *   from seluser where 1=1 )  User2 on 
				                      User2.usercode= Powers.Pusercode inner join (select *,com_code as comcode   from comm where 1=1 )  Comm on 
				                      User2.usercode= Comm.user_code where  psoncode='" + psoncode + @"' ";

                                // sqlWhere is appended after the psoncode condition, and pageorder
                                // then closes the inner derived table.
                                sql += sqlWhere + " ";
                                sql += pageorder;
                                sql = @"select  top {0} * from
                        (select ROW_NUMBER()OVER(ORDER BY Powers.Ptypeid desc,CAST(REPLACE(Powers.Parid,'.','') AS INT)) AS row,* from (" + sql + ")t where psoncode= '" + psoncode + @"')r order by row";

                                sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), sqlWhere);
                            }
                        }
                        else if (comcode == "010")
                        {
                            sql = string.Format(@"select Count(*) as Reccount from Powers where psoncode= '" + psoncode + @"' {0}", sqlWhere);
                            sdat = stock.Query(sql).Tables[0];
                            recordCount = int.Parse(sdat.Rows[0][0].ToString());

                            sql = @"select * from(select " + comname + "," + compcode + "," + psoncode + "," + username + @" from Powers " +
                                    @" inner join (select *   from seluser where 1=1 )  User2 on 
				                      User2.usercode= Powers.Pusercode inner join (select *,com_code as comcode   from comm where 1=1 )  Comm on 
				                      User2.usercode= Comm.user_code where  psoncode='" + psoncode + @"' ";

                            sql += sqlWhere + " ";
                            sql += pageorder;
                            sql = @"select  top {0} * from
                        (select ROW_NUMBER()OVER(ORDER BY Powers.Ptypeid desc,CAST(REPLACE(Powers.Parid,'.','') AS INT)) AS row,* from (" + sql + ")t where psoncode= '" + psoncode + @"')r order by row";

                            sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), sqlWhere);
                        }
                        else
                        {
                            sql = string.Format(@"select Count(*) as Reccount from Powers where psoncode= '" + psoncode + @"' {0}", sqlWhere);
                            sdat = stock.Query(sql).Tables[0];
                            recordCount = int.Parse(sdat.Rows[0][0].ToString());

                            sql = @"select * from(select " + comname + "," + compcode + "," + psoncode + "," + username + @" from Powers " +
                                    @" inner join (select *   from seluser where 1=1 )  User2 on 
				                      User2.usercode= Powers.Pusercode inner join (select *,com_code as comcode   from comm where 1=1 )  Comm on 
				                      User2.usercode= Comm.user_code where  psoncode='" + psoncode + @"' ";

                            sql += sqlWhere + " ";
                            sql += pageorder;
                            sql = @"select  top {0}* from
                        (select ROW_NUMBER()OVER(ORDER BY Powers.Ptypeid desc,CAST(REPLACE(Powers.Parid,'.','') AS INT)) AS row,* from (" + sql + ")t where psoncode= '" + psoncode + @"')r order by row";

                            sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), sqlWhere);
                        }
                    }
                    break;
                //Oracle 分页方法
                case "oracle_old":
                    comname = " Comm.name as comname ";
                    username = " User2.Fullname as username ";
                    compcode = " Comm.[com_code] as comcode ";
                    psoncode = " User2.[person_num] as psoncode ";
                    pageorder = "";

                    if (UserId == "admin")
                    {
                        sql = "SELECT Count(*) as Reccount from Powers " + @" 
                            where 1=1 {0} ";

                        sdat = stock.Query(string.Format(sql, sqlWhere)).Tables[0];
                        recordCount = int.Parse(sdat.Rows[0][0].ToString());

                        sql = @"select * from(select rownum RN,{0} from Powers   inner join
				                    (select *   from seluser where 1=1 )  User2 on 
				                      User2.usercode= Powers.Pusercode inner join (select *,com_code as comcode   from comm where 1=1 )  Comm on 
				                      User2.usercode= Comm.user_code {1})t where RN >={2}  and RN <={3} and comcode = '{4}'";

                        // {2} and {3} become the inclusive RN bounds: pageSize 10 and pIndex 3
                        // give RN >= 20 and RN <= 30. {4} is the comcode text.
                        sql = string.Format(sql, comname + "," + compcode + "," + psoncode + "," + username, sqlWhere + " " + pageorder + " ", pageSize * (pIndex - 1), pageSize * pIndex, compcode);
                    }
                    else
                    {
                        string get_personnum = "SELECT [person_num]  FROM seluser WHERE [usercode]='" + (UserId ?? "").Replace("'", "''") + @"'";

                        string comcode = stock.sqltoname(get_personnum, 0);

                        psoncode = (comcode == "020") ? " User2.[person_num] as psoncode " : " Comm.[com_code] as psoncode ";

                        if (comcode == "000")
                        {
                            if (ParId == "admin")
                            {
                                sql = string.Format(@"select Count(*) as Reccount from Powers where 1=1 {0}", sqlWhere);

                                sdat = stock.Query(sql).Tables[0];
                                recordCount = int.Parse(sdat.Rows[0][0].ToString());

                                sql = @"select * from(select rownum RN,{0} from Powers   inner join
				                    (select *   from seluser where 1=1 )  User2 on 
				                      User2.usercode= Powers.Pusercode inner join (select *,com_code as comcode   from comm where 1=1 )  Comm on 
				                      User2.usercode= Comm.user_code where 1=1 {1})t where RN >={2}  and RN <={3}";

                                // The bounds are computed as in the other branches, and here only
                                // RN limits the outer query.
                                sql = string.Format(sql, comname + "," + compcode + "," + psoncode + "," + username, sqlWhere + " " + pageorder + " ", pageSize * (pIndex - 1), pageSize * pIndex, sqlWhere);
                            }
                            else
                            {
                                sql = string.Format(@"select Count(*) as Reccount from Powers where psoncode= '" + psoncode + @"' {0}", sqlWhere);
                                sdat = stock.Query(sql).Tables[0];
                                recordCount = int.Parse(sdat.Rows[0][0].ToString());

                                // In this template the RN bounds are placeholders {0} and {1}. The
                                // psoncode text is concatenated directly into the SQL string
                                // rather than passed as a format argument.
                                sql = @"select * from(select rownum RN," + comname + "," + compcode + "," + psoncode + "," + username + @" from Powers " +
                                    @" inner join (select *   from seluser where 1=1 )  User2 on 
				                      User2.usercode= Powers.Pusercode inner join (select *,com_code as comcode   from comm where 1=1 )  Comm on 
				                      User2.usercode= Comm.user_code where  psoncode='" + psoncode + @"'  )t where RN >={0}  and RN <={1} and psoncode= '" + psoncode + @"'";

                                // sqlWhere is appended after the outer RN and psoncode conditions,
                                // so it filters the numbered rows rather than the inner join. The
                                // format call then fills {0} with the lower bound and {1} with the
                                // upper bound.
                                sql += sqlWhere + " " + pageorder;
                                sql = string.Format(sql, pageSize * (pIndex - 1), pageSize * pIndex, sqlWhere);
                            }
                        }
                        else if (comcode == "010")
                        {
                            sql = string.Format(@"select Count(*) as Reccount from Powers where psoncode= '" + psoncode + @"' {0}", sqlWhere);
                            sdat = stock.Query(sql).Tables[0];
                            recordCount = int.Parse(sdat.Rows[0][0].ToString());

                            sql = @"select * from(select rownum RN," + comname + "," + compcode + "," + psoncode + "," + username + @" from Powers " +
                                    @" inner join (select *   from seluser where 1=1 )  User2 on 
				                      User2.usercode= Powers.Pusercode inner join (select *,com_code as comcode   from comm where 1=1 )  Comm on 
				                      User2.usercode= Comm.user_code where  psoncode='" + psoncode + @"'  )t where RN >={0}  and RN <={1} and psoncode= '" + psoncode + @"'";

                            // This follows the same order as the "000" non-admin branch: the
                            // filter is appended first, then the RN bounds are filled.
                            sql += sqlWhere + " " + pageorder;
                            sql = string.Format(sql, pageSize * (pIndex - 1), pageSize * pIndex, sqlWhere);
                        }
                        else
                        {
                            sql = string.Format(@"select Count(*) as Reccount from Powers where psoncode= '" + psoncode + @"' {0}", sqlWhere);
                            sdat = stock.Query(sql).Tables[0];
                            recordCount = int.Parse(sdat.Rows[0][0].ToString());

                            // This branch keeps sqlWhere inside the numbered query and applies the
                            // psoncode filter through {4} on the outer query.
                            sql = @"select * from(select rownum RN,{0} from Powers   inner join
				                    (select *   from seluser where 1=1 )  User2 on 
				                      User2.usercode= Powers.Pusercode inner join (select *,com_code as comcode   from comm where 1=1 )  Comm on 
				                      User2.usercode= Comm.user_code {1})t where RN >={2}  and RN <={3} and psoncode= '{4}'";

                            sql = string.Format(sql, comname + "," + compcode + "," + psoncode + "," + username, sqlWhere + " " + pageorder + " ", pageSize * (pIndex - 1), pageSize * pIndex, psoncode);
                        }
                    }
                    break;
                default:
                    break;
            }

            // The page query built by whichever branch ran is executed once. Only its first result
            // table is read.
            data = stock.Query(sql).Tables[0];

            List<Powers> list = new List<Powers>();
            // Each result row becomes one Powers model, and values are read by column name.
            // PfullName comes from the Wbfullname column, so the joined result must expose that
            // name.
            for (int i = 0; i < data.Rows.Count; i++)
            {
                Powers model = new AndroidSevice.Model.Powers();
                model.Parid = data.Rows[i]["Parid"].ToString();
                model.Psonnum = data.Rows[i]["Psonnum"].ToString();
                model.Pusercode = data.Rows[i]["Pusercode"].ToString();
                model.Ptypeid = data.Rows[i]["Ptypeid"].ToString();
                model.Pcode = data.Rows[i]["Pcode"].ToString();
                model.PfullName = data.Rows[i]["Wbfullname"].ToString();
                // A PisEnable value of "1" maps to the enabled label and "0" maps to the disabled
                // label. Any other value, including an empty or NULL cell, leaves PZT as an empty
                // string.
                if (data.Rows[i]["PisEnable"].ToString() == "1")
                    model.PZT = "启用";
                else if (data.Rows[i]["PisEnable"].ToString() == "0")
                    model.PZT = "禁用";
                else
                    model.PZT = "";
                list.Add(model);
            }
            // The list keeps the row order returned by the page query. An empty result gives an
            // empty list, not null.
            return list;
        } 
    }
}
