/*
 * Reads dealer records from 13_Sys_PartnerInfo one page at a time and sets a total row count. It
 * joins the table to itself, with C rows attached to P rows through C.ParId = P.Parid. EditionName
 * picks the SQL style: the listed editions number rows with row_number() and keep a between
 * window, and any other edition uses a top clause with a lower bound on the row number. UserId and
 * a lookup on Quatenor_Z_SystemTable choose which extra unions are added. On every path a count
 * query runs first and fills recordCount through the ref parameter. A second query then fetches
 * the page, and ToDealersPowersList turns it into the returned list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Maticsoft.DBUtility;//Please add references
using System.Data;
using System.Data.SQLite;

namespace AndroidSevice.DAL {
    /// <summary>
    ///数据访问类:Belrator_DealersPowers
    /// </summary>
    public partial class Belrator_DealersPowers {
        //取分销商所有信息，
        public List<AndroidSevice.Model.DealersPowers> GetAllDealersUserWeb(DbHelperSQL stock, string EditionName, int pageSize, int pIndex, ref int recordCount, string sqlWhere, string order, string ParId, string UserId, string ZT) {
            // strPZT holds the WHERE clause that goes into almost every query below.
            // strPusercodeWhere, strSonnumWhere and strIsalls are column and clause pieces that
            // the edition switch fills in before any SQL is built.
            string strSql = "";
            string strPZT = "";
            string strSonnumWhere = "";
            string strPusercodeWhere = "";
            string strIsalls = "";
            DataTable dt = new DataTable();
            dt.Clear();
            // Single quotes in ParId and UserId are doubled so each value stays inside its quoted
            // SQL literal. sqlWhere, by contrast, is added to the queries exactly as given, so the
            // caller must pass text that is valid as a SQL condition.
            if (ParId != null) {
                ParId = ParId.Replace("'", "''");
            }
            if (UserId != null) {
                UserId = UserId.Replace("'", "''");
            }
            // A non-empty ParId such as "A1" gives WHERE P.Parid='A1', and "default" takes this
            // path too. A null ParId also passes this test because null != "" is true, and the
            // concatenation then gives WHERE P.Parid=''.
            if (ParId != "") {
                strPZT = "WHERE P.Parid='" + ParId + "'";
            }
            // Only an empty ParId reaches this test. The four listed editions filter on P.PZT=1,
            // and every other edition filters on the fixed Parid literal.
            if (ParId == "") {
                if (EditionName == "M002" || EditionName == "M007" || EditionName == "M014" || EditionName == "M017") {
                    strPZT = "WHERE P.PZT=1";
                }
                else {
                    strPZT = "WHERE P.Parid='13emp'";
                }
            }
            // The editions listed below all share the first block. Any other EditionName,
            // including null, goes to default, which builds a different query shape for paging.
            switch (EditionName) { 
                case "J001":
                case "M002":
                case "M003":
                case "M004":
                case "M005":
                case "M006":
                case "M007":
                case "M008":
                case "M009":
                case "M010":
                case "M011":
                case "M012":
                case "M013":
                case "M014":
                case "M015":
                case "M016":
                case "M017":
                case "M018":
                case "M019":
                case "M021":
                case "M020":
                case "M022":
                case "M023":
                case "M024":
                case "M030":
                case "M031":
                case "M032":
                case "M033":
                case "M034":
                case "M035":
                case "M036":
                case "M028":
                case "M026":
                case "M027":
                case "M029":
                case "M025":
                case "M037":
                case "M038":
                case "M039":
                case "M040":
                case "M041":
                case "M042":
                case "M043":
                case "M044":
                case "M2456":
                case "J002":
                case "M046":
                case "M047":
                case "M048":
                case "M049":
                case "M050":
                case "M051":
                case "M052":
                case "M053":
                case "M054":
                case "M055":
                case "M056":
                case "M057":
                case "M058":
                case "M059":
                case "M060":
                    // strIsalls stays empty in this block, so nothing extra is placed inside the
                    // over() clauses below. The row numbers are ordered by c.Psonnum from the
                    // joined child rows.
                    strPusercodeWhere = "c.PXSBM";
                    strIsalls = "";
                    strSonnumWhere = "c.Psonnum";
                    strSql = "Select distinct p.*   from 13_Sys_PartnerInfo P\r\n                        left join 13_Sys_PartnerInfo C on c.ParId = p.Parid " + strPZT + "\r\n                        and  " + sqlWhere + " ";
                    // UserId "default" skips the per-user lookup. It counts and pages the rows
                    // that strPZT and sqlWhere allow.
                    if (UserId == "default") {
                        // Here sqlWhere is applied to the outer derived table cd, not inside the
                        // unioned SELECTs.
                        strSql = "Select count(*)as Purschasers From (\r\n                            Select Count(*) as Purschasers from 13_Sys_PartnerInfo P " + strPZT + "\r\n                            Union All \r\n                            Select Count(*) from 13_Sys_PartnerInfo C \r\n                            left join 13_Sys_PartnerInfo P on C.ParId = P.Parid " + strPZT + ") cd\r\n                            where " + sqlWhere + "";
                        dt = stock.Query(strSql).Tables[0];
                        // The count is read from the first cell of the first row. int.Parse throws
                        // if that cell is not an integer string, and Rows[0] fails if the query
                        // returns no rows.
                        recordCount = int.Parse(dt.Rows[0][0].ToString());
                        // The page window is written into the SQL text and worked out by the
                        // database. For example, pageSize 20 and pIndex 3 give "row1 between 20 *
                        // (3-1) + 1 and 20 * 3", which is rows 41 to 60. pIndex is 1-based, and
                        // pIndex 0 gives a window of -19 to 0.
                        strSql = "SELECT  *  \r\n                     FROM    ( Select distinct row_number() over ( " + strIsalls + " ORDER BY    " + strSonnumWhere + " ) as row1,p.* from 13_Sys_PartnerInfo P\r\n                        left join 13_Sys_PartnerInfo C on c.ParId = p.Parid   " + strPZT + "\r\n                        and " + sqlWhere + " ) vl\r\n                            WHERE   row1 between " + pageSize + " * (" + pIndex + "-1) + 1 and " + pageSize + " * " + pIndex + "";
                        return ToDealersPowersList(stock.Query(strSql).Tables[0]);
                    }
                    else {
                        // The query filters Value1 on the value of UserId itself. So any row it
                        // finds carries UserId's own value, and name can only be "E" or "JxsM"
                        // when UserId is that same text.
                        string sqlqx = "select Value1 from Quatenor_Z_SystemTable where Para='acceier' and Value1='" + UserId + "';";
                        // The result is compared with "E" and "JxsM". Any other result, including
                        // whatever sqltoname returns when no row matches, goes to the final else
                        // branch.
                        string name = stock.sqltoname(sqlqx, 0);
                        if (name == "E") {
                            // When ParId is "default", strPZT already holds WHERE
                            // P.Parid='default', because that value is non-empty.
                            if (ParId == "default") {
                                strSql = "Select count(*)as Purschasers From (\r\n                            Select Count(*) as Purschasers from 13_Sys_PartnerInfo P  " + strPZT + "\r\n                            Union All \r\n                            Select Count(*) from 13_Sys_PartnerInfo C \r\n                            left join 13_Sys_PartnerInfo P on C.ParId = P.Parid " + strPZT + ") cd\r\n                            where " + sqlWhere + "\r\n";
                                dt = stock.Query(strSql).Tables[0];
                                recordCount = int.Parse(dt.Rows[0][0].ToString());
                                strSql = @"SELECT  *  
                     FROM    ( Select distinct row_number() over ( " + strIsalls + " ORDER BY    " + strSonnumWhere + " ) as row1,p.* from 13_Sys_PartnerInfo P\r\n                        left join 13_Sys_PartnerInfo C on c.ParId = p.Parid " + strPZT + "\r\n                        and " + sqlWhere + " ) vl\r\n                            WHERE   row1 between " + pageSize + " * (" + pIndex + "-1) + 1 and " + pageSize + " * " + pIndex + "";
                                return ToDealersPowersList(stock.Query(strSql).Tables[0]);
                            }
                            else {
                                // The count unions three counts. The first covers every P row with
                                // no filter, the second covers C rows under strPZT whose Parid is
                                // UserId, and the third covers joined rows where C.Parid is
                                // UserId. sqlWhere then filters the outer result.
                                strSql = "Select count(*)as Purschasers From (\r\n                            Select Count(*) as Purschasers from 13_Sys_PartnerInfo P \r\n                            Union All \r\n                            Select Count(*) from 13_Sys_PartnerInfo C " + strPZT + "\r\n                            and Parid ='" + UserId + "'\r\n                            Union All\r\n                            Select Count(*) from 13_Sys_PartnerInfo C \r\n                            left join 13_Sys_PartnerInfo P on C.ParId = P.Parid " + strPZT + " \r\n                            and   C.Parid='" + UserId + "' ) cd\r\n                            where " + sqlWhere + " ";
                                dt = stock.Query(strSql).Tables[0];
                                recordCount = int.Parse(dt.Rows[0][0].ToString());
                                // The page combines three sets with union, which drops exact
                                // duplicate rows. The first is P rows under strPZT and sqlWhere,
                                // the second is C rows whose Parid is UserId, and the third is P
                                // rows joined to C rows whose Parid is UserId. sqlWhere is applied
                                // again to the combined set, together with the page window.
                                strSql = @"SELECT  *  
                     FROM    (Select distinct row_number() over ( " + strIsalls + " ORDER BY    " + strSonnumWhere + " ) as row1,p.* from 13_Sys_PartnerInfo P\r\n                        left join 13_Sys_PartnerInfo C on c.ParId = p.Parid " + strPZT + "\r\n                          and " + sqlWhere + "\r\n                            union\r\n                            Select distinct row_number() over( " + strIsalls + " ORDER BY " + strSonnumWhere + " ) as row1,c.* from 13_Sys_PartnerInfo C " + strPZT + "\r\n                            and Parid ='" + UserId + "'\r\n                            union\r\n                            Select distinct row_number() over( " + strIsalls + "ORDER BY " + strSonnumWhere + " ) as row1,p.* from 13_Sys_PartnerInfo C " + strPZT + "\r\n                            left join 13_Sys_PartnerInfo P on c.ParId = p.Parid\r\n                            where C.Parid='" + UserId + "') vl\r\n                            WHERE  " + sqlWhere + "  and  row1 between " + pageSize + " * (" + pIndex + "-1) + 1 and " + pageSize + " * " + pIndex + "  \r\n                           ";
                                return ToDealersPowersList(stock.Query(strSql).Tables[0]);
                            }
                        }
                        else if (name == "JxsM") {
                            if (ParId == "default") {
                                // Unlike the "E" branch, the second count here keeps strPZT and
                                // adds the code-column match, and sqlWhere is applied only to the
                                // outer cd.
                                strSql = "Select count(*)as Purschasers  from (\r\n                            Select Count(*) as Purschasers from 13_Sys_PartnerInfo P  " + strPZT + "\r\n                            Union All\r\n                            Select Count(*) from 13_Sys_PartnerInfo C\r\n                            left join 13_Sys_PartnerInfo P on C.ParId = P.Parid " + strPZT + "\r\n                            and C." + strPusercodeWhere + "='" + name + "') cd\r\n                            where " + sqlWhere + "";
                                dt = stock.Query(strSql).Tables[0];
                                recordCount = int.Parse(dt.Rows[0][0].ToString());
                                strSql = @"SELECT  *  
                    FROM    (Select distinct row_number() over ( " + strIsalls + " ORDER BY   " + strSonnumWhere + " ) as row1,p.* from 13_Sys_PartnerInfo P\r\n                        left join 13_Sys_PartnerInfo C on c.ParId = p.Parid " + strPZT + "\r\n                        and " + sqlWhere + "\r\n                            union\r\n                            Select distinct row_number() over ( ORDER BY    " + strSonnumWhere + " ) as row1,c.* from 13_Sys_PartnerInfo C\r\n                            left join 13_Sys_PartnerInfo P on c.ParId = p.Parid " + strPZT + "\r\n                            and C." + strPusercodeWhere + "='" + name + "' \r\n                           ) vl\r\n                           WHERE   row1 between " + pageSize + " * (" + pIndex + "-1) + 1 and " + pageSize + " * " + pIndex + "";
                                return ToDealersPowersList(stock.Query(strSql).Tables[0]);
                            }
                            else {
                                // This count adds a third part for joined rows whose C.Parid is
                                // UserId, alongside the rows that match the code column.
                                strSql = "Select count(*)as Purschasers  from (\r\n                              Select Count(*) as Purschasers from 13_Sys_PartnerInfo P  " + strPZT + "\r\n                              Union All\r\n                              Select Count(*) from 13_Sys_PartnerInfo C " + strPZT + "\r\n                              and " + strPusercodeWhere + "='" + name + "'\r\n                              Union All\r\n                              Select Count(*) from 13_Sys_PartnerInfo C \r\n                              left join 13_Sys_PartnerInfo P on C.ParId = P.Parid " + strPZT + " \r\n                              and C.Parid='" + UserId + "') cd\r\n                              where " + sqlWhere + " ";
                                dt = stock.Query(strSql).Tables[0];
                                recordCount = int.Parse(dt.Rows[0][0].ToString());
                                // The page query has the same three parts as the count just above,
                                // so the rows fetched and recordCount come from the same sets.
                                strSql = @"SELECT  *  
                   FROM    ( Select distinct row_number() over ( " + strIsalls + " ORDER BY   " + strSonnumWhere + " ) as row1,p.* from 13_Sys_PartnerInfo P\r\n                        left join 13_Sys_PartnerInfo C on c.ParId = p.Parid " + strPZT + "\r\n                        and " + sqlWhere + "\r\n                            union\r\n                            Select distinct row_number() over ( " + strIsalls + " ORDER BY   " + strSonnumWhere + " ) as row1,c.* from 13_Sys_PartnerInfo C " + strPZT + "\r\n                            and " + strPusercodeWhere + "='" + name + "'\r\n                            union\r\n                            Select distinct row_number() over ( " + strIsalls + " ORDER BY   " + strSonnumWhere + " ) as row1,p.* from 13_Sys_PartnerInfo C\r\n                            left join 13_Sys_PartnerInfo P on c.ParId = p.Parid " + strPZT + "\r\n                            and C.Parid='" + UserId + "' ) vl\r\n                            WHERE  " + sqlWhere + " and   row1 between " + pageSize + " * (" + pIndex + "-1) + 1 and " + pageSize + " * " + pIndex + "\r\n                          ";
                                return ToDealersPowersList(stock.Query(strSql).Tables[0]);
                            }
                        }
                        else {
                            // name came back from the database, so its single quotes are doubled
                            // before it is put inside quotes in the SQL below.
                            if (name != null) {
                                name = name.Replace("'", "''");
                            }
                            // The third count part requires both C.Parid equal to UserId and the
                            // code column equal to name.
                            strSql = @"Select count(*)as Purschasers  from (
                              Select Count(*) as Purschasers from 13_Sys_PartnerInfo P  " + strPZT + @"
                              Union All
                              Select Count(*) from 13_Sys_PartnerInfo C " + strPZT + @"
                              and " + strPusercodeWhere + "='" + name + @"'
                              Union All
                              Select Count(*) from 13_Sys_PartnerInfo C 
                              left join 13_Sys_PartnerInfo P on C.ParId = P.Parid " + strPZT + @" 
                              and C.Parid='" + UserId + "' and " + strPusercodeWhere + "='" + name + @"') cd
                              where " + sqlWhere + " ";
                            dt = stock.Query(strSql).Tables[0];
                            recordCount = int.Parse(dt.Rows[0][0].ToString());
                            // The third unioned SELECT repeats both conditions from the count, so
                            // it only returns parent rows of children that meet both.
                            strSql = @"SELECT  *  
                     FROM    (Select distinct row_number() over ( " + strIsalls + " ORDER BY    " + strSonnumWhere + " ) as row1,p.* from 13_Sys_PartnerInfo P\r\n                        left join 13_Sys_PartnerInfo C on c.ParId = p.Parid " + strPZT + "\r\n                        and " + sqlWhere + "\r\n                            union\r\n                            Select distinct row_number() over ( " + strIsalls + " ORDER BY    " + strSonnumWhere + " ) as row1,c.* from 13_Sys_PartnerInfo C " + strPZT + "\r\n                            and " + strPusercodeWhere + "='" + name + "'\r\n                            union\r\n                            Select distinct row_number() over ( " + strIsalls + " ORDER BY    " + strSonnumWhere + " ) as row1,p.* from 13_Sys_PartnerInfo C\r\n                            left join 13_Sys_PartnerInfo P on c.ParId = p.Parid " + strPZT + "\r\n                            and C.Parid='" + UserId + "' and " + strPusercodeWhere + "='" + name + "') vl\r\n                            WHERE " + sqlWhere + "  and  row1 between " + pageSize + " * (" + pIndex + "-1) + 1 and " + pageSize + " * " + pIndex + "";
                            return ToDealersPowersList(stock.Query(strSql).Tables[0]);
                        }
                    }

                // Every path in the block above ends in return, which is why that case needs no
                // break. A C# switch section may not fall through, so any new path there must also
                // end in return or break.
                default:
                    strPusercodeWhere = "c.PXSBM";
                    // For example, pageSize 20 gives "top 20 Isalls,". In this block strIsalls
                    // goes directly after select in the outer page query, not inside over().
                    // Adding 0 leaves pageSize unchanged.
                    strIsalls = "top " + (pageSize + 0) + " Isalls,";
                    strSonnumWhere = "c.Psonnum";
                    strSql = "Select distinct  p.*   from 13_Sys_PartnerInfo P\r\n                        left join 13_Sys_PartnerInfo C on c.ParId = p.Parid " + strPZT + "\r\n                        and  " + sqlWhere + " ";
                    if (UserId == "default") {
                        // This count has no outer wrapper, so it returns one row for each unioned
                        // SELECT. recordCount takes the first row, and sqlWhere limits only the
                        // second SELECT.
                        strSql = "Select Count(*) as Purschasers from 13_Sys_PartnerInfo P " + strPZT + "\r\n                            Union All \r\n                            Select Count(*) from 13_Sys_PartnerInfo C \r\n                            left join 13_Sys_PartnerInfo P on C.ParId = P.Parid " + strPZT + "\r\n                             and " + sqlWhere + "";
                        dt = stock.Query(strSql).Tables[0];
                        recordCount = int.Parse(dt.Rows[0][0].ToString());
                        // The lower bound is worked out in C# before the query is built. For
                        // example, pageSize 20 and pIndex 3 give "row1 > 40", and the top clause
                        // then limits the result to 20 rows.
                        strSql = "select " + strIsalls + " * from(Select distinct row_number() over ( ORDER BY    " + strSonnumWhere + " ) as row1,p.*  from 13_Sys_PartnerInfo P\r\n                        left join 13_Sys_PartnerInfo C on c.ParId = p.Parid " + strPZT + "\r\n                        and " + sqlWhere + ") cd where row1 > " + pageSize * (pIndex - 1) + "";
                        return ToDealersPowersList(stock.Query(strSql).Tables[0]);
                    }
                    else {
                        string sqlqx = "select Value1 from Quatenor_Z_SystemTable where Para='acceier' and Value1='" + UserId + "';";
                        // This is the same lookup as in the block above. The value read back
                        // equals UserId, or is whatever sqltoname returns when no row matches.
                        string name = stock.sqltoname(sqlqx, 0);
                        if (name == "E") {
                            if (ParId == "default") {
                                // The first counted SELECT has no strPZT, so the first row, which
                                // becomes recordCount, counts every P row.
                                strSql = "Select Count(*) as Purschasers from 13_Sys_PartnerInfo P \r\n                             Union All \r\n                            Select Count(*) from 13_Sys_PartnerInfo C \r\n                            left join 13_Sys_PartnerInfo P on C.ParId = P.Parid " + strPZT + "\r\n                             and " + sqlWhere + "\r\n";
                                dt = stock.Query(strSql).Tables[0];
                                recordCount = int.Parse(dt.Rows[0][0].ToString());
                                strSql = "select " + strIsalls + " * from(Select distinct  row_number() over ( ORDER BY    " + strSonnumWhere + " ) as row1,p.*  from 13_Sys_PartnerInfo P\r\n                        left join 13_Sys_PartnerInfo C on c.ParId = p.Parid " + strPZT + "\r\n                        and " + sqlWhere + ") cd where row1 > " + pageSize * (pIndex - 1) + "";
                                return ToDealersPowersList(stock.Query(strSql).Tables[0]);
                            }
                            else {
                                // This count has no sqlWhere and no outer wrapper. Its first
                                // SELECT counts the whole table, and that first row's value
                                // becomes recordCount.
                                strSql = "Select Count(*) as Purschasers from 13_Sys_PartnerInfo P \r\n                            Union All \r\n                            Select Count(*) from 13_Sys_PartnerInfo C " + strPZT + "\r\n                            and Parid='" + UserId + "'\r\n                            Union All\r\n                            Select Count(*) from 13_Sys_PartnerInfo C \r\n                            left join 13_Sys_PartnerInfo P on C.ParId = P.Parid " + strPZT + " \r\n                            and    C.Parid='" + UserId + "'";
                                dt = stock.Query(strSql).Tables[0];
                                recordCount = int.Parse(dt.Rows[0][0].ToString());
                                // The three unioned sets each number their rows by c.Psonnum. The
                                // outer filter keeps rows numbered above pageSize*(pIndex-1), up
                                // to the top limit.
                                strSql = "select " + strIsalls + " * from(Select distinct row_number() over ( ORDER BY    " + strSonnumWhere + " ) as row1,p.*  from 13_Sys_PartnerInfo P\r\n                        left join 13_Sys_PartnerInfo C on c.ParId = p.Parid " + strPZT + "\r\n                          and " + sqlWhere + "\r\n                            union\r\n                            Select Distinct row_number() over( ORDER BY " + strSonnumWhere + " ) as row1,c.* from 13_Sys_PartnerInfo C " + strPZT + "\r\n                            and Parid ='" + UserId + "'\r\n                            union\r\n                            Select Distinct row_number() over( ORDER BY " + strSonnumWhere + " ) as row1,p.* from 13_Sys_PartnerInfo C " + strPZT + "\r\n                            left join 13_Sys_PartnerInfo P on c.ParId = p.Parid\r\n                            where  C.Parid='" + UserId + "'\r\n                            ) cd where row1 > " + pageSize * (pIndex - 1) + "";
                                return ToDealersPowersList(stock.Query(strSql).Tables[0]);
                            }
                        }
                        else if (name == "JxsM") {
                            if (ParId == "default") {
                                // This count is wrapped in an outer count with sqlWhere applied to
                                // cd, like the listed editions and unlike the other default-branch
                                // counts.
                                strSql = "Select Count(*) as Purschasers  from (\r\n                            Select Count(*) as Purschasers from 13_Sys_PartnerInfo P  " + strPZT + "\r\n                            Union All\r\n                            Select Count(*) from 13_Sys_PartnerInfo C\r\n                            left join 13_Sys_PartnerInfo P on C.ParId = P.Parid " + strPZT + "\r\n                            and C." + strPusercodeWhere + "='" + name + "') cd\r\n                            where " + sqlWhere + "";
                                dt = stock.Query(strSql).Tables[0];
                                recordCount = int.Parse(dt.Rows[0][0].ToString());
                                // The second set takes C rows whose strPusercodeWhere column
                                // equals the literal "JxsM" under strPZT.
                                strSql = "select " + strIsalls + " * from(Select distinct row_number() over ( ORDER BY   " + strSonnumWhere + " ) as row1,p.*  from 13_Sys_PartnerInfo P\r\n                        left join 13_Sys_PartnerInfo C on c.ParId = p.Parid " + strPZT + "\r\n                        and " + sqlWhere + "\r\n                            union\r\n                            Select Distinct row_number() over ( ORDER BY   " + strSonnumWhere + " ) as row1,c.* from 13_Sys_PartnerInfo C\r\n                            left join 13_Sys_PartnerInfo P on c.ParId = p.Parid " + strPZT + "\r\n                            and C." + strPusercodeWhere + "='" + name + "'\r\n                             ) cd where row1 > " + pageSize * (pIndex - 1) + "";
                                return ToDealersPowersList(stock.Query(strSql).Tables[0]);
                            }
                            else {
                                // The three counted parts are: P rows under strPZT, C rows
                                // matching the code column, and joined rows whose C.Parid is
                                // UserId.
                                strSql = "Select Count(*) as Purschasers  from (\r\n                            Select Count(*) from 13_Sys_PartnerInfo P  " + strPZT + "\r\n                            Union All\r\n                            Select Count(*) from 13_Sys_PartnerInfo C " + strPZT + "\r\n                            and " + strPusercodeWhere + "='" + name + "'\r\n                            Union All\r\n                            Select Count(*) from 13_Sys_PartnerInfo C \r\n                            left join 13_Sys_PartnerInfo P on C.ParId = P.Parid " + strPZT + " \r\n                            and C.Parid='" + UserId + "' ) cd\r\n                            where " + sqlWhere + " ";
                                dt = stock.Query(strSql).Tables[0];
                                recordCount = int.Parse(dt.Rows[0][0].ToString());
                                // The unioned page sets match the three parts of the count above.
                                // Only the first set is limited by sqlWhere.
                                strSql = "select " + strIsalls + " * from(Select  distinct row_number() over ( ORDER BY   " + strSonnumWhere + " ) as row1,p.*  from 13_Sys_PartnerInfo P\r\n                        left join 13_Sys_PartnerInfo C on c.ParId = p.Parid " + strPZT + "\r\n                        and " + sqlWhere + "\r\n                            union\r\n                            Select Distinct row_number() over ( ORDER BY   " + strSonnumWhere + " ) as row1,c.* from 13_Sys_PartnerInfo C " + strPZT + "\r\n                            and " + strPusercodeWhere + "='" + name + "'\r\n                            union\r\n                            Select Distinct row_number() over ( ORDER BY   " + strSonnumWhere + " ) as row1,p.* from 13_Sys_PartnerInfo C\r\n                            left join 13_Sys_PartnerInfo P on c.ParId = p.Parid " + strPZT + "\r\n                            and  C.Parid='" + UserId + "' ) cd where row1 > " + pageSize * (pIndex - 1) + "\r\n                          ";
                                return ToDealersPowersList(stock.Query(strSql).Tables[0]);
                            }
                        }
                        else {
                            // name is read from the database and is put inside quotes below, so
                            // its single quotes are doubled first.
                            if (name != null) {
                                name = name.Replace("'", "''");
                            }
                            // The third counted part requires both C.Parid equal to UserId and the
                            // code column equal to name. sqlWhere filters the outer cd.
                            strSql = "Select Count(*) as Purschasers  from (\r\n                              Select Count(*) as Purschasers from 13_Sys_PartnerInfo P  " + strPZT + "\r\n                              Union All\r\n                              Select Count(*) from 13_Sys_PartnerInfo C " + strPZT + "\r\n                              and " + strPusercodeWhere + "='" + name + "'\r\n                              Union All\r\n                              Select Count(*) from 13_Sys_PartnerInfo C \r\n                              left join 13_Sys_PartnerInfo P on C.ParId = P.Parid " + strPZT + " \r\n                              and   C.Parid='" + UserId + "'  and " + strPusercodeWhere + "='" + name + "') cd\r\n                              where " + sqlWhere + "";
                            dt = stock.Query(strSql).Tables[0];
                            recordCount = int.Parse(dt.Rows[0][0].ToString());
                            // This third unioned SELECT is filtered on C.Parid alone. The page
                            // keeps rows numbered above pageSize*(pIndex-1), for example above 40
                            // when pageSize is 20 and pIndex is 3, and the top clause then caps
                            // the result at pageSize rows.
                            strSql = "select " + strIsalls + " * from(Select distinct row_number() over ( ORDER BY   " + strSonnumWhere + " ) as row1,p.*  from 13_Sys_PartnerInfo P\r\n                            left join 13_Sys_PartnerInfo C on c.ParId = p.Parid " + strPZT + "\r\n                        and " + sqlWhere + "\r\n                            union\r\n                            Select  distinct row_number() over ( ORDER BY   " + strSonnumWhere + " ) as row1,c.*  from 13_Sys_PartnerInfo C " + strPZT + "\r\n                            and " + strPusercodeWhere + "='" + name + "'\r\n                            union\r\n                            Select Distinct row_number() over ( ORDER BY   " + strSonnumWhere + " ) as row1,p.* from 13_Sys_PartnerInfo C\r\n                            left join 13_Sys_PartnerInfo P on c.ParId = p.Parid " + strPZT + "\r\n                            and  C.Parid='" + UserId + "' ) cd where row1 > " + pageSize * (pIndex - 1) + "";
                            return ToDealersPowersList(stock.Query(strSql).Tables[0]);
                        }
                    }
            }
        }
    }
}
