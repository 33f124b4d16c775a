/*
 * Builds and runs paged SQL Server queries over the SHNWPOW powers table and turns the resulting
 * rows into Powers objects. GetBtypeUserWeb first derives a ParId filter. It then picks a query
 * family by EditionName. Within that family it picks a variant by whether UserId is exactly HPP
 * and, if not, by the string stock.sqltoname returns for the user's MEMBER lookup. Each variant
 * runs a COUNT query to set recordCount, then formats a ROW_NUMBER page query with the page size
 * and offset, runs it through the same DbHelperSQL instance, and maps each row to a Powers object
 * with the Pzt flag turned into a display label.
 */
using AndroidSevice.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace AndroidSevice.DAL
{
   public partial class Belrator_Powers
    {
       #region  执行简单SQL语句

       /// <summary>
       /// Returns one page of power rows for the given edition and user, and writes a total into
       /// recordCount through ref. pIndex counts from 1: the offset is pageSize * (pIndex - 1), so
       /// pIndex 1 gives rows 1 to pageSize. sqlWhere is appended only to the COUNT query, after
       /// its derived-table alias A. It must therefore be empty or a clause such as a WHERE that
       /// uses only the columns that branch's inner SELECT exposes. If EditionName matches no case,
       /// sql stays empty, recordCount keeps the caller's value, and the empty string is passed to
       /// stock.Query.
       /// </summary>
       public List<Powers> GetBtypeUserWeb( Maticsoft.DBUtility.DbHelperSQL stock,string EditionName,int pageSize,int pIndex, ref int recordCount, string sqlWhere, string order, string ParId, string UserId)
       {
           // sql holds first the COUNT text and then the page text. The single stock.Query call
           // after the switch runs whatever page text the chosen branch left here.
           string sql = "";
           // strModel supplies the A3 column for every SELECT in a UNION ALL, and the strBrand
           // fields supply any joins that A3 needs. The switch sets all four before any query text
           // is built.
           string strModel = "";
           string strBrand = "";
           string strBrand2 = "";
           string strBrand3 = "";
           string strWhere = "";
           string sqls = "";
           // Single quotes are doubled so the id can sit inside a quoted SQL literal; for example
           // ab'c becomes ab''c. A null UserId becomes an empty string here, while the comparisons
           // with "HPP" below still use the raw UserId.
           string safeUserId = (UserId ?? "").Replace("'", "''");

           DataTable db = new DataTable();
           db.Clear();

           // Any ParId other than the empty string, null included, yields an equality filter on
           // the quote-doubled value. A null ParId becomes " and ParId=''", and P'1 becomes " and
           // ParId='P''1'".
           if (ParId != "") { strWhere = " and ParId='" + (ParId ?? "").Replace("'", "''") + "'"; }
           // strWhere starts with " and" so it can be appended straight after an existing WHERE
           // condition. Every query below that uses it already has such a condition before it.
           if (ParId == "")
           {
               // With an empty ParId, editions C, CB, CC, CD and CE ask for rows that have a
               // parent (ParId<> ''). Every other edition asks for rows whose ParId is empty.
               if (EditionName == "C" || EditionName == "CB" || EditionName == "CC" || EditionName == "CD" || EditionName == "CE")
               {
                   strWhere = " and ParId<> ''";
               }
               else
               {
                   strWhere = " and ParId= ''";
               }
           }
           // Case labels match exactly and case-sensitively. Each group sets the A3 and join
           // fragments, then builds a COUNT query and a page query in one of several variants.
           switch (EditionName)
           {
               // Of the three groups, this is the one that fills A3 from a lookup table. The other
               // two select a literal empty A3.
               case "A":
               case "AA":
               case "AAA":
               case "AB":
               case "AC":
               case "AD":
               case "AE":
               case "AF":
               case "AG":
               case "AH":
               case "AI":
               case "AJ":
               case "AK":
               case "AL":
                   // A3 is the DESCRIPTION of the SYSCD entry whose CODE equals the row's Ptypeid.
                   // Because the join is a LEFT JOIN, a missing code leaves A3 NULL and keeps the
                   // row.
                   strModel = "F.[DESCRIPTION] AS A3";
                   // strBrand joins a two-column subquery of SYSCD under alias F, and strBrand2
                   // joins the table directly under the same alias. Both make F.[DESCRIPTION]
                   // available to strModel, so any SELECT using strModel here must also carry one
                   // of them.
                   strBrand = " Left join(select CODE,DESCRIPTION from SHNWPOW.DBO.SYSCD) F on C.Ptypeid=F.CODE";
                   strBrand2 = " Left join SHNWPOW.DBO.SYSCD F on C.Ptypeid=F.CODE ";
                   // strBrand3 is only whitespace, so inserting it between fragments leaves the
                   // SQL unchanged.
                   strBrand3 = "  ";
                   // UserId is compared raw and case-sensitively, so only exactly HPP takes this
                   // branch. Here safeUserId is also HPP, so the Psonnum filters select rows whose
                   // Psonnum is HPP.
                   if (UserId == "HPP")
                   {
                       // Counts ARp rows owned by this user that are enabled (Pzt='Y'), not
                       // parented by HPP, and match strWhere, with a Pusercode of at most three
                       // characters. The ParId and UserId text is joined into the format string
                       // before string.Format runs, so a brace in either makes Format throw a
                       // FormatException.
                       sql = string.Format("SELECT COUNT(*) FROM (SELECT C.Parid," + strModel
                           + " From SHNWPOW.DBO.powers C" + strBrand + " Where C.Pzt='Y' And C.Psonnum='" + safeUserId
                           + "' And C.Parid <>'HPP' And C.Pcode='ARp'" + strWhere
                           + " and len(C.Pusercode)<=3) A {0}", sqlWhere);
                       // COUNT(*) without GROUP BY always yields exactly one row, so Rows[0]
                       // exists even when nothing matches, and recordCount is then 0. The cell is
                       // read as text and parsed back to int.
                       DataTable ddt = stock.Query(sql).Tables[0];
                       recordCount = int.Parse(ddt.Rows[0][0].ToString());
                       // The page query stacks several SELECTs with UNION ALL and numbers the
                       // combined rows by Pusercode then Pseqnum. It keeps the window given by {0}
                       // and {1}. sqlWhere does not reach these parts, so recordCount comes from
                       // the COUNT query alone. Every part rebuilds Parid as Pcode + ' - ' +
                       // PfullName. For example, Pcode ARp with PfullName 'Main ' gives 'ARp -
                       // Main' where rtrim is applied and 'ARp - Main ' where it is not; a NULL
                       // PfullName gives 'ARp - '.
                       sql = "SELECT * FROM (SELECT *,ROW_NUMBER() OVER(ORDER BY Pusercode,Pseqnum) AS rownum FROM (SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode," + strModel + " From SHNWPOW.DBO.powers C"
                           + strBrand + " LEFT JOIN (SELECT UserId,FullName FROM SHNWPOW.DBO.MEMBER) E ON C.Psonnum=E.UserId"
                           + strBrand3 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                           + strModel + " From SHNWPOW.DBO.powers C"
                           + strBrand2 + " WHERE C.Pzt='Y' UNION ALL SELECT C.Pcode+' - '+ISNULL(C.PfullName,'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                           + strModel + " From SHNWPOW.DBO.powers C" + strBrand + " Where C.Pzt='Y' And C.Psonnum='" + safeUserId
                           + "' And C.Parid <>'HPP' And C.Pcode='ARp'" + strWhere
                           + " and len(C.Pusercode)<=3 UNION ALL SELECT C.Pcode+' - '+ISNULL(C.PfullName,'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                           + strModel + " From SHNWPOW.DBO.powers C" + strBrand + " Where C.Pzt='Y' And C.Psonnum='" + safeUserId
                           + "' And C.Parid <>'HPP' And C.Pcode='ARp'" + strWhere
                           + " and len(C.Pusercode)<=3 ) C ) T WHERE T.rownum > {1} AND T.rownum <= {1} + {0}";
                       // {0} becomes pageSize and {1} the offset, and the window is rownum >
                       // offset and <= offset + pageSize. With pageSize 20 and pIndex 3 the offset
                       // is 40, giving rows 41 to 60. With pIndex 0 the offset is -20, giving rows
                       // -19 to 0, which ROW_NUMBER never produces, so the page is empty.
                       sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), strBrand3);
                   }
                   else
                   {
                       // For any other user, the MEMBER row for this UserId is looked up. The
                       // string stock.sqltoname returns for that query selects one of three
                       // variants: "Y", "N", or anything else, including an empty result.
                       sqls = @"SELECT Isnull(FullName,'') from SHNWPOW.DBO.MEMBER where UserId='" + safeUserId + "'";
                       string iicc = stock.sqltoname(sqls, 0);
                       // In the "Y" variant neither query filters on Psonnum, so rows of every
                       // user are counted and shown.
                       if (iicc == "Y")
                       {
                           // With ParId HPP, strWhere is not appended to either query. The
                           // Pusercode length limit of at most three characters is used instead.
                           if (ParId == "HPP")
                           {
                               sql = string.Format("SELECT COUNT(*) FROM (SELECT Parid From SHNWPOW.DBO.powers Where Pzt='Y' And Parid <>'HPP' And Pcode='ARp' and len(Pusercode)<=3) A {0}", sqlWhere);
                               DataTable ddt = stock.Query(sql).Tables[0];
                               recordCount = int.Parse(ddt.Rows[0][0].ToString());
                               // Both parts require Pzt='Y'. The first takes every enabled row not
                               // parented by HPP, joined to MEMBER and SYSCD. The second takes
                               // enabled ARp rows with a short Pusercode.
                               sql = "SELECT * FROM (SELECT *,ROW_NUMBER() OVER(ORDER BY Pusercode,Pseqnum) AS rownum FROM (SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode," + strModel + " From SHNWPOW.DBO.powers C"
                                   + strBrand + " LEFT JOIN (SELECT UserId,FullName FROM SHNWPOW.DBO.MEMBER) E ON C.Psonnum=E.UserId"
                                   + strBrand3 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                                   + strModel + " From SHNWPOW.DBO.powers C"
                                   + strBrand2 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' And C.Pcode='ARp' and len(C.Pusercode)<=3 ) C ) T WHERE T.rownum > {1} AND T.rownum <= {1} + {0}";
                               sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), strBrand3);
                           }
                           else
                           {
                               // For other ParId values the count applies strWhere and drops the
                               // Pusercode length limit.
                               sql = string.Format("SELECT COUNT(*) FROM (SELECT Parid From SHNWPOW.DBO.powers Where Pzt='Y' And Parid <>'HPP' And Pcode='ARp'" + strWhere + ") A {0}", sqlWhere);
                               DataTable ddt = stock.Query(sql).Tables[0];
                               recordCount = int.Parse(ddt.Rows[0][0].ToString());
                               // The last part selects ARp rows matching strWhere without a Pzt
                               // check and writes '' AS A3 directly, so it needs no SYSCD join.
                               // This page can therefore include rows with Pzt N or empty, which
                               // this COUNT excludes.
                               sql = "SELECT * FROM (SELECT *,ROW_NUMBER() OVER(ORDER BY Pusercode,Pseqnum) AS rownum FROM (SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode," + strModel + " From SHNWPOW.DBO.powers C"
                                   + strBrand + " LEFT JOIN (SELECT UserId,FullName FROM SHNWPOW.DBO.MEMBER) E ON C.Psonnum=E.UserId"
                                   + strBrand3 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                                   + strModel + " From SHNWPOW.DBO.powers C"
                                   + strBrand2 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' And C.Pcode='ARp'"
                                   + strWhere + " UNION ALL SELECT C.Pcode+' - '+ISNULL(C.PfullName,'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,'' AS A3 From SHNWPOW.DBO.powers C WHERE C.Pzt='Y' And C.Parid <>'HPP' And C.Pcode='ARp'"
                                   + strWhere + " ) C ) T WHERE T.rownum > {1} AND T.rownum <= {1} + {0}";
                               sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), strBrand3);
                           }
                       }
                       else if (iicc == "N")
                       {
                           // The "N" variant keeps the "Y" layout but removes the Pzt='Y'
                           // condition in some places, as noted per query.
                           if (ParId == "HPP")
                           {
                               // This count has no Pzt condition, so ARp rows in any state with a
                               // Pusercode of at most three characters are counted.
                               sql = string.Format("SELECT COUNT(*) FROM (SELECT Parid From SHNWPOW.DBO.powers Where Parid <>'HPP' And Pcode='ARp' and len(Pusercode)<=3) A {0}", sqlWhere);
                               DataTable ddt = stock.Query(sql).Tables[0];
                               recordCount = int.Parse(ddt.Rows[0][0].ToString());
                               // The second part also drops Pzt='Y', matching the count above,
                               // while the first part still keeps it.
                               sql = "SELECT * FROM (SELECT *,ROW_NUMBER() OVER(ORDER BY Pusercode,Pseqnum) AS rownum FROM (SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode," + strModel + " From SHNWPOW.DBO.powers C"
                                   + strBrand + " LEFT JOIN (SELECT UserId,FullName FROM SHNWPOW.DBO.MEMBER) E ON C.Psonnum=E.UserId"
                                   + strBrand3 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                                   + strModel + " From SHNWPOW.DBO.powers C"
                                   + strBrand2 + " WHERE C.Parid <>'HPP' And C.Pcode='ARp' and len(C.Pusercode)<=3 ) C ) T WHERE T.rownum > {1} AND T.rownum <= {1} + {0}";
                               sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), strBrand3);
                           }
                           else
                           {
                               // This count keeps Pzt='Y', while the second and third parts of the
                               // page query below drop it.
                               sql = string.Format("SELECT COUNT(*) FROM (SELECT Parid From SHNWPOW.DBO.powers Where Pzt='Y' And Parid <>'HPP' And Pcode='ARp'" + strWhere + ") A {0}", sqlWhere);
                               DataTable ddt = stock.Query(sql).Tables[0];
                               recordCount = int.Parse(ddt.Rows[0][0].ToString());
                               sql = "SELECT * FROM (SELECT *,ROW_NUMBER() OVER(ORDER BY Pusercode,Pseqnum) AS rownum FROM (SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode," + strModel + " From SHNWPOW.DBO.powers C"
                                   + strBrand + " LEFT JOIN (SELECT UserId,FullName FROM SHNWPOW.DBO.MEMBER) E ON C.Psonnum=E.UserId"
                                   + strBrand3 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                                   + strModel + " From SHNWPOW.DBO.powers C"
                                   + strBrand2 + " WHERE C.Parid <>'HPP' And C.Pcode='ARp'"
                                   + strWhere + " UNION ALL SELECT C.Pcode+' - '+ISNULL(C.PfullName,'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,'' AS A3 From SHNWPOW.DBO.powers C WHERE C.Parid <>'HPP' And C.Pcode='ARp'"
                                   + strWhere + " ) C ) T WHERE T.rownum > {1} AND T.rownum <= {1} + {0}";
                               sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), strBrand3);
                           }
                       }
                       else
                       {
                           // For any other sqltoname result, the count is limited to rows whose
                           // Psonnum is this user, with no Pzt check. It carries strModel and
                           // strBrand, so its inner SELECT exposes Pcode, Pseqnum, Pusercode and
                           // A3 for sqlWhere.
                           sql = string.Format("SELECT COUNT(*) FROM (SELECT C.Pcode,C.Pseqnum,C.Pusercode," + strModel
                               + " From SHNWPOW.DBO.powers C" + strBrand + " Where C.Psonnum='" + safeUserId
                               + "' And C.Parid <>'HPP' And C.Pcode='ARp'" + strWhere
                               + ") A {0}", sqlWhere);
                           DataTable ddt = stock.Query(sql).Tables[0];
                           recordCount = int.Parse(ddt.Rows[0][0].ToString());
                           // Part two has only the Parid <>'HPP' condition, so it reaches rows of
                           // every Pcode, owner and state. Parts three and four take this user's
                           // ARp rows matching strWhere, part three requiring Pzt='Y' and part
                           // four not.
                           sql = "SELECT * FROM (SELECT *,ROW_NUMBER() OVER(ORDER BY Pusercode,Pseqnum) AS rownum FROM (SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode," + strModel + " From SHNWPOW.DBO.powers C"
                               + strBrand + " LEFT JOIN (SELECT UserId,FullName FROM SHNWPOW.DBO.MEMBER) E ON C.Psonnum=E.UserId"
                               + strBrand3 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                               + strModel + " From SHNWPOW.DBO.powers C"
                               + strBrand2 + " WHERE C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(C.PfullName,'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                               + strModel + " From SHNWPOW.DBO.powers C" + strBrand + " Where C.Psonnum='" + safeUserId
                               + "' And C.Parid <>'HPP' And C.Pcode='ARp'" + strWhere
                               + " And C.Pzt='Y' UNION ALL SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                               + strModel + " From SHNWPOW.DBO.powers C" + strBrand + " Where C.Psonnum='" + safeUserId
                               + "' And C.Parid <>'HPP' And C.Pcode='ARp'" + strWhere
                               + " ) C ) T WHERE T.rownum > {1} AND T.rownum <= {1} + {0}";
                           sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), strBrand3);
                       }
                   }
                   break;
               // Editions B through BD, plus C, use no lookup table. The Pcode filter is ARp3 or
               // ARp4 instead of ARp. C also appears in the ParId<> '' list above, so with an
               // empty ParId this group shows parented rows for C and unparented rows for the
               // other editions.
               case "B":
               case "BA":
               case "BAA":
               case "BB":
               case "BBB":
               case "BBA":
               case "BC":
               case "C":
               case "BCA":
               case "BCB":
               case "BD":
                   // A3 is a literal empty string and all three join fragments are whitespace. The
                   // concatenated SQL keeps its shape but defines no alias F, so strModel here
                   // must not refer to F.
                   strModel = " '' AS A3 ";
                   strBrand = "  ";
                   strBrand2 = "  ";
                   strBrand3 = "  ";
                   // The HPP branch follows the first group's pattern, with the Pcode set widened
                   // to ARp3 and ARp4.
                   if (UserId == "HPP")
                   {
                       // This count has no Pusercode length limit, while the last part of the page
                       // query below keeps len(C.Pusercode)<=3.
                       sql = string.Format("SELECT COUNT(*) FROM (SELECT C.Pcode,C.Pseqnum,C.Pusercode," + strModel
                           + " From SHNWPOW.DBO.powers C Where C.Pzt='Y' And C.Psonnum='" + safeUserId
                           + "' And C.Parid <>'HPP' And C.Pcode IN ('ARp3','ARp4')" + strWhere
                           + " ) A {0}", sqlWhere);
                       DataTable ddt = stock.Query(sql).Tables[0];
                       recordCount = int.Parse(ddt.Rows[0][0].ToString());
                       // Since strBrand and strBrand3 are whitespace, the only join left in the
                       // first part is the MEMBER join on Psonnum.
                       sql = "SELECT * FROM (SELECT *,ROW_NUMBER() OVER(ORDER BY Pusercode,Pseqnum) AS rownum FROM (SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                           + strModel + " From SHNWPOW.DBO.powers C"
                           + strBrand + " LEFT JOIN (SELECT UserId,FullName FROM SHNWPOW.DBO.MEMBER) E ON C.Psonnum=E.UserId"
                           + strBrand3 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                           + strModel + " From SHNWPOW.DBO.powers C"
                           + strBrand2 + " WHERE C.Pzt='Y' UNION ALL SELECT C.Pcode+' - '+ISNULL(C.PfullName,'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                           + strModel + " From SHNWPOW.DBO.powers C Where C.Pzt='Y' And C.Psonnum='" + safeUserId
                           + "' And C.Parid <>'HPP' And C.Pcode IN ('ARp3','ARp4')" + strWhere
                           + " UNION ALL SELECT C.Pcode+' - '+ISNULL(C.PfullName,'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                           + strModel + " From SHNWPOW.DBO.powers C Where C.Pzt='Y' And C.Psonnum='" + safeUserId
                           + "' And C.Parid <>'HPP' And C.Pcode IN ('ARp3','ARp4')" + strWhere
                           + " and len(C.Pusercode)<=3 ) C ) T WHERE T.rownum > {1} AND T.rownum <= {1} + {0}";
                       sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), strBrand3);
                   }
                   else
                   {
                       // This is the same MEMBER lookup and three-way choice as in the first
                       // group, with the Pcode set ARp3 and ARp4.
                       sqls = @"SELECT Isnull(FullName,'') from SHNWPOW.DBO.MEMBER where UserId='" + safeUserId + "'";
                       string iicc = stock.sqltoname(sqls, 0);
                       if (iicc == "Y")
                       {
                           if (ParId == "HPP")
                           {
                               // With ParId HPP, strWhere is left out again and Pusercode is
                               // limited to at most three characters.
                               sql = string.Format("SELECT COUNT(*) FROM (SELECT Parid From SHNWPOW.DBO.powers Where Pzt='Y' And Parid <>'HPP' And Pcode IN ('ARp3','ARp4') and len(Pusercode)<=3) A {0}", sqlWhere);
                               DataTable ddt = stock.Query(sql).Tables[0];
                               recordCount = int.Parse(ddt.Rows[0][0].ToString());
                               // Both parts require Pzt='Y'. The second keeps only ARp3 and ARp4
                               // rows with a short Pusercode.
                               sql = "SELECT * FROM (SELECT *,ROW_NUMBER() OVER(ORDER BY Pusercode,Pseqnum) AS rownum FROM (SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                                   + strModel + " From SHNWPOW.DBO.powers C"
                                   + strBrand + " LEFT JOIN (SELECT UserId,FullName FROM SHNWPOW.DBO.MEMBER) E ON C.Psonnum=E.UserId"
                                   + strBrand3 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                                   + strModel + " From SHNWPOW.DBO.powers C"
                                   + strBrand2 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' And C.Pcode IN ('ARp3','ARp4') and len(C.Pusercode)<=3 ) C ) T WHERE T.rownum > {1} AND T.rownum <= {1} + {0}";
                               sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), strBrand3);
                           }
                           else
                           {
                               sql = string.Format("SELECT COUNT(*) FROM (SELECT Parid From SHNWPOW.DBO.powers Where Pzt='Y' And Parid <>'HPP' And Pcode IN ('ARp3','ARp4')" + strWhere + " ) A {0}", sqlWhere);
                               DataTable ddt = stock.Query(sql).Tables[0];
                               recordCount = int.Parse(ddt.Rows[0][0].ToString());
                               // The third part takes ARp3 and ARp4 rows matching strWhere in any
                               // Pzt state and writes A3 as a literal.
                               sql = "SELECT * FROM (SELECT *,ROW_NUMBER() OVER(ORDER BY Pusercode,Pseqnum) AS rownum FROM (SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                                   + strModel + " From SHNWPOW.DBO.powers C"
                                   + strBrand + " LEFT JOIN (SELECT UserId,FullName FROM SHNWPOW.DBO.MEMBER) E ON C.Psonnum=E.UserId"
                                   + strBrand3 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                                   + strModel + " From SHNWPOW.DBO.powers C"
                                   + strBrand2 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' And C.Pcode IN ('ARp3','ARp4')"
                                   + strWhere + " UNION ALL SELECT C.Pcode+' - '+ISNULL(C.PfullName,'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,'' AS A3 From SHNWPOW.DBO.powers C WHERE C.Parid <>'HPP' And C.Pcode IN ('ARp3','ARp4')"
                                   + strWhere + " ) C ) T WHERE T.rownum > {1} AND T.rownum <= {1} + {0}";
                               sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), strBrand3);
                           }
                       }
                       else if (iicc == "N")
                       {
                           // In this group the "N" variant keeps Pzt='Y' in both of its COUNT
                           // queries, unlike the first group's ParId HPP count.
                           if (ParId == "HPP")
                           {
                               sql = string.Format("SELECT COUNT(*) FROM (SELECT Parid From SHNWPOW.DBO.powers Where Pzt='Y' And Parid <>'HPP' And Pcode IN ('ARp3','ARp4') and len(Pusercode)<=3) A {0}", sqlWhere);
                               DataTable ddt = stock.Query(sql).Tables[0];
                               recordCount = int.Parse(ddt.Rows[0][0].ToString());
                               // The text is the same as the "Y" ParId HPP page query, so both
                               // parts still require Pzt='Y'.
                               sql = "SELECT * FROM (SELECT *,ROW_NUMBER() OVER(ORDER BY Pusercode,Pseqnum) AS rownum FROM (SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                                   + strModel + " From SHNWPOW.DBO.powers C"
                                   + strBrand + " LEFT JOIN (SELECT UserId,FullName FROM SHNWPOW.DBO.MEMBER) E ON C.Psonnum=E.UserId"
                                   + strBrand3 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                                   + strModel + " From SHNWPOW.DBO.powers C"
                                   + strBrand2 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' And C.Pcode IN ('ARp3','ARp4') and len(C.Pusercode)<=3 ) C ) T WHERE T.rownum > {1} AND T.rownum <= {1} + {0}";
                               // Only the two values the placeholders use are passed. {0} is
                               // pageSize and {1} the offset, as elsewhere.
                               sql = string.Format(sql, pageSize, pageSize * (pIndex - 1));
                           }
                           else
                           {
                               sql = string.Format("SELECT COUNT(*) FROM (SELECT Parid From SHNWPOW.DBO.powers Where Pzt='Y' And Parid <>'HPP' And Pcode IN ('ARp3','ARp4')" + strWhere + " ) A {0}", sqlWhere);
                               DataTable ddt = stock.Query(sql).Tables[0];
                               recordCount = int.Parse(ddt.Rows[0][0].ToString());
                               // The count keeps Pzt='Y', while the second and third parts here
                               // drop it.
                               sql = "SELECT * FROM (SELECT *,ROW_NUMBER() OVER(ORDER BY Pusercode,Pseqnum) AS rownum FROM (SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                                   + strModel + " From SHNWPOW.DBO.powers C"
                                   + strBrand + " LEFT JOIN (SELECT UserId,FullName FROM SHNWPOW.DBO.MEMBER) E ON C.Psonnum=E.UserId"
                                   + strBrand3 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                                   + strModel + " From SHNWPOW.DBO.powers C"
                                   + strBrand2 + " WHERE C.Parid <>'HPP' And C.Pcode IN ('ARp3','ARp4')"
                                   + strWhere + " UNION ALL SELECT C.Pcode+' - '+ISNULL(C.PfullName,'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,'' AS A3 From SHNWPOW.DBO.powers C WHERE C.Parid <>'HPP' And C.Pcode IN ('ARp3','ARp4')"
                                   + strWhere + " ) C ) T WHERE T.rownum > {1} AND T.rownum <= {1} + {0}";
                               sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), strBrand3);
                           }
                       }
                       else
                       {
                           // The fallback counts this user's ARp3 and ARp4 rows matching strWhere,
                           // in any state.
                           sql = string.Format("SELECT COUNT(*) FROM (SELECT C.Pcode,C.Pseqnum,C.Pusercode," + strModel
                               + " From SHNWPOW.DBO.powers C Where C.Psonnum='" + safeUserId
                               + "' And C.Parid <>'HPP' And C.Pcode IN ('ARp3','ARp4')" + strWhere
                               + " ) A {0}", sqlWhere);
                           DataTable ddt = stock.Query(sql).Tables[0];
                           recordCount = int.Parse(ddt.Rows[0][0].ToString());
                           // Part two has no condition except Parid <>'HPP', so it brings in rows
                           // of every Pcode, owner and state. Parts three and four take this
                           // user's ARp3 and ARp4 rows with no Pzt check.
                           sql = "SELECT * FROM (SELECT *,ROW_NUMBER() OVER(ORDER BY Pusercode,Pseqnum) AS rownum FROM (SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                               + strModel + " From SHNWPOW.DBO.powers C"
                               + strBrand + " LEFT JOIN (SELECT UserId,FullName FROM SHNWPOW.DBO.MEMBER) E ON C.Psonnum=E.UserId"
                               + strBrand3 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                               + strModel + " From SHNWPOW.DBO.powers C"
                               + strBrand2 + " WHERE C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(C.PfullName,'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                               + strModel + " From SHNWPOW.DBO.powers C Where C.Psonnum='" + safeUserId
                               + "' And C.Parid <>'HPP' And C.Pcode IN ('ARp3','ARp4')" + strWhere
                               + " UNION ALL SELECT C.Pcode+' - '+ISNULL(C.PfullName,'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                               + strModel + " From SHNWPOW.DBO.powers C Where C.Psonnum='" + safeUserId
                               + "' And C.Parid <>'HPP' And C.Pcode IN ('ARp3','ARp4')" + strWhere
                               + " ) C ) T WHERE T.rownum > {1} AND T.rownum <= {1} + {0}";
                           sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), strBrand3);
                       }
                   }
                   break;
               // The third group covers the remaining listed editions, including CB to CE. It also
               // uses a literal empty A3. It filters on ARp for HPP and the fallback, and on ARp
               // or CCr for the "Y" and "N" variants, with no separate ParId HPP sub-branch.
               case "BDA":
               case "BDAA":
               case "BDB":
               case "BDBA":
               case "BDBAA":
               case "BE":
               case "BEA":
               case "BHA":
               case "BH":
               case "BHI":
               case "BHK":
               case "BHM":
               case "BHO":
               case "BC2":
               case "BC3":
               case "CB":
               case "CC":
               case "CD":
               case "CE":
               case "CF":
               case "CG":
               case "CH":
               case "CI":
               case "CK":
               case "CL":
               case "CM":
               case "CN":
               case "BC4":
               case "BC5":
               case "BC6":
               case "BC7":
               case "BC8":
               case "BC9":
               case "BCC":
               case "BCD":
               case "BCF":
               case "BCG":
               case "BCH":
                   strModel = " '' AS A3 ";
                   strBrand = "  ";
                   strBrand2 = "  ";
                   strBrand3 = "  ";
                   // The HPP user follows the same pattern as in the other groups, with Pcode
                   // 'ARp'.
                   if (UserId == "HPP")
                   {
                       // The inner SELECT exposes only Pcode, Pseqnum and A3, so a sqlWhere for
                       // this branch can refer to nothing else.
                       sql = string.Format("SELECT COUNT(*) FROM (SELECT C.Pcode,C.Pseqnum," + strModel
                           + " From SHNWPOW.DBO.powers C Where C.Pzt='Y' And C.Psonnum='" + safeUserId
                           + "' And C.Parid <>'HPP' And C.Pcode='ARp'" + strWhere
                           + " ) A {0}", sqlWhere);
                       DataTable ddt = stock.Query(sql).Tables[0];
                       recordCount = int.Parse(ddt.Rows[0][0].ToString());
                       sql = "SELECT * FROM (SELECT *,ROW_NUMBER() OVER(ORDER BY Pusercode,Pseqnum) AS rownum FROM (SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                           + strModel + " From SHNWPOW.DBO.powers C"
                           + strBrand + " LEFT JOIN (SELECT UserId,FullName FROM SHNWPOW.DBO.MEMBER) E ON C.Psonnum=E.UserId"
                           + strBrand3 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                           + strModel + " From SHNWPOW.DBO.powers C"
                           + strBrand2 + " WHERE C.Pzt='Y' UNION ALL SELECT C.Pcode+' - '+ISNULL(C.PfullName,'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                           + strModel + " From SHNWPOW.DBO.powers C Where C.Pzt='Y' And C.Psonnum='" + safeUserId
                           + "' And C.Parid <>'HPP' And C.Pcode='ARp'" + strWhere
                           + " UNION ALL SELECT C.Pcode+' - '+ISNULL(C.PfullName,'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                           + strModel + " From SHNWPOW.DBO.powers C Where C.Pzt='Y' And C.Psonnum='" + safeUserId
                           + "' And C.Parid <>'HPP' And C.Pcode='ARp'" + strWhere
                           + " ) C ) T WHERE T.rownum > {1} AND T.rownum <= {1} + {0}";
                       sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), strBrand3);
                   }
                   else
                   {
                       // No ParId HPP check follows this lookup. With ParId HPP, strWhere becomes
                       // " and ParId='HPP'" and is appended as it is.
                       sqls = @"SELECT Isnull(FullName,'') from SHNWPOW.DBO.MEMBER where UserId='" + safeUserId + "'";
                       string iicc = stock.sqltoname(sqls, 0);
                       if (iicc == "Y")
                       {
                           // For "Y" and "N" the count takes ARp and CCr rows of all users with
                           // Pzt='Y' and strWhere, so the two variants report the same
                           // recordCount.
                           sql = string.Format("SELECT COUNT(*) FROM (SELECT Parid From SHNWPOW.DBO.powers Where Pzt='Y' And Parid <>'HPP' And Pcode IN ('ARp','CCr')" + strWhere + " ) A {0}", sqlWhere);
                           DataTable ddt = stock.Query(sql).Tables[0];
                           recordCount = int.Parse(ddt.Rows[0][0].ToString());
                           // The second part returns only enabled ARp rows. The third returns ARp
                           // and CCr rows matching strWhere without a Pzt check, with '' AS A3.
                           sql = "SELECT * FROM (SELECT *,ROW_NUMBER() OVER(ORDER BY Pusercode,Pseqnum) AS rownum FROM (SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                               + strModel + " From SHNWPOW.DBO.powers C"
                               + strBrand + " LEFT JOIN (SELECT UserId,FullName FROM SHNWPOW.DBO.MEMBER) E ON C.Psonnum=E.UserId"
                               + strBrand3 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                               + strModel + " From SHNWPOW.DBO.powers C"
                               + strBrand2 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' And C.Pcode='ARp'"
                               + strWhere + " UNION ALL SELECT C.Pcode+' - '+ISNULL(C.PfullName,'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,'' AS A3 From SHNWPOW.DBO.powers C WHERE C.Parid <>'HPP' And C.Pcode IN ('ARp','CCr')"
                               + strWhere + " ) C ) T WHERE T.rownum > {1} AND T.rownum <= {1} + {0}";
                           sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), strBrand3);
                       }
                       else if (iicc == "N")
                       {
                           sql = string.Format("SELECT COUNT(*) FROM (SELECT Parid From SHNWPOW.DBO.powers Where Pzt='Y' And Parid <>'HPP' And Pcode IN ('ARp','CCr')" + strWhere + " ) A {0}", sqlWhere);
                           DataTable ddt = stock.Query(sql).Tables[0];
                           recordCount = int.Parse(ddt.Rows[0][0].ToString());
                           // This differs from the "Y" page query only in that its second part
                           // drops Pzt='Y'.
                           sql = "SELECT * FROM (SELECT *,ROW_NUMBER() OVER(ORDER BY Pusercode,Pseqnum) AS rownum FROM (SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                               + strModel + " From SHNWPOW.DBO.powers C"
                               + strBrand + " LEFT JOIN (SELECT UserId,FullName FROM SHNWPOW.DBO.MEMBER) E ON C.Psonnum=E.UserId"
                               + strBrand3 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                               + strModel + " From SHNWPOW.DBO.powers C"
                               + strBrand2 + " WHERE C.Parid <>'HPP' And C.Pcode='ARp'"
                               + strWhere + " UNION ALL SELECT C.Pcode+' - '+ISNULL(C.PfullName,'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,'' AS A3 From SHNWPOW.DBO.powers C WHERE C.Parid <>'HPP' And C.Pcode IN ('ARp','CCr')"
                               + strWhere + " ) C ) T WHERE T.rownum > {1} AND T.rownum <= {1} + {0}";
                           sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), strBrand3);
                       }
                       else
                       {
                           // The fallback counts this user's ARp rows matching strWhere, in any
                           // state.
                           sql = string.Format("SELECT COUNT(*) FROM (SELECT C.Pcode,C.Pseqnum,C.Pusercode," + strModel
                               + " From SHNWPOW.DBO.powers C Where C.Psonnum='" + safeUserId
                               + "' And C.Parid <>'HPP' And C.Pcode='ARp'" + strWhere
                               + " ) A {0}", sqlWhere);
                           DataTable ddt = stock.Query(sql).Tables[0];
                           recordCount = int.Parse(ddt.Rows[0][0].ToString());
                           // Part three keeps only rows whose Pzt is neither NULL nor empty. Part
                           // four has no state check.
                           sql = "SELECT * FROM (SELECT *,ROW_NUMBER() OVER(ORDER BY Pusercode,Pseqnum) AS rownum FROM (SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                               + strModel + " From SHNWPOW.DBO.powers C"
                               + strBrand + " LEFT JOIN (SELECT UserId,FullName FROM SHNWPOW.DBO.MEMBER) E ON C.Psonnum=E.UserId"
                               + strBrand3 + " WHERE C.Pzt='Y' And C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                               + strModel + " From SHNWPOW.DBO.powers C"
                               + strBrand2 + " WHERE C.Parid <>'HPP' UNION ALL SELECT C.Pcode+' - '+ISNULL(C.PfullName,'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                               + strModel + " From SHNWPOW.DBO.powers C Where C.Psonnum='" + safeUserId
                               + "' And C.Parid <>'HPP' And C.Pcode='ARp'" + strWhere
                               + " And isnull(C.Pzt,'')<>'' UNION ALL SELECT C.Pcode+' - '+ISNULL(rtrim(C.PfullName),'') As Parid,isnull(C.Psonnum,'') as Psonnum,C.Pusercode,C.Ptypeid,isnull(C.Pzt,'') as Pzt,isnull(C.PfullName,'') as PfullName,C.Pseqnum,C.Pcode,"
                               + strModel + " From SHNWPOW.DBO.powers C Where C.Psonnum='" + safeUserId
                               + "' And C.Parid <>'HPP' And C.Pcode='ARp'" + strWhere
                               + "  ) C ) T WHERE T.rownum > {1} AND T.rownum <= {1} + {0}";
                           sql = string.Format(sql, pageSize, pageSize * (pIndex - 1), strBrand3);
                       }
                   }
                   break;
           }

           // Runs the page query on the same stock helper and takes its first table. The A3 and
           // rownum columns it returns are not read below.
           db = stock.Query(sql).Tables[0];
           List<Powers> list = new List<Powers>();
           // Each row becomes one Powers object. Columns are read by name, so every UNION ALL part
           // must keep the aliases Parid, Psonnum, Pusercode, Ptypeid, Pcode, PfullName and Pzt.
           for (int m = 0; m < db.Rows.Count; m++)
           {
               Powers model = new Powers();
               // Parid receives the composed 'Pcode - PfullName' text built by the query, not the
               // stored Parid column.
               model.Parid = db.Rows[m]["Parid"].ToString();
               model.Psonnum = db.Rows[m]["Psonnum"].ToString();
               model.Pusercode = db.Rows[m]["Pusercode"].ToString();
               model.Ptypeid = db.Rows[m]["Ptypeid"].ToString();
               model.Pcode = db.Rows[m]["Pcode"].ToString();
               model.PfullName = db.Rows[m]["PfullName"].ToString();
               // Pzt Y maps to 开启 and N maps to 禁用. Any other value, including the '' that isnull
               // produces for NULL, gives an empty PZT.
               if (db.Rows[m]["Pzt"].ToString() == "Y")
                   model.PZT = "开启";
               else if (db.Rows[m]["Pzt"].ToString() == "N")
                   model.PZT = "禁用";
               else
                   model.PZT = "";
               list.Add(model);

           }
           // When the page query returns no rows, the loop never runs and an empty list is
           // returned, not null.
           return list;
       }

       #endregion

    }
}
