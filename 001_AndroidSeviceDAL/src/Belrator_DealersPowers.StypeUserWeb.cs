/*
 * Returns one page of dealer-power rows plus a total match count. It joins dealerspowers to
 * stocktaking_distributor and stocktaking_servicepeople, with EditionName choosing which
 * dealerspowers column feeds each join. ParId and the caller's UserId narrow the rows, and
 * sqlWhere is a substring search. A count query runs first to fill recordCount, then the same
 * query runs again with ORDER BY and LIMIT to fetch the page, whose rows are mapped into
 * DealersPowers objects.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Maticsoft.DBUtility;//Please add references
using System.Data.OleDb;
using AndroidSevice.Model;

namespace AndroidSevice.DAL
{
    public partial class Belrator_DealersPowers
    {
        /// <summary>
        /// pIndex is 1-based: with pageSize 20 and pIndex 3 the page query ends in "limit 40,20".
        /// recordCount is overwritten with the unpaged total. The order parameter is never read.
        /// </summary>
        public List<DealersPowers> GetDealersStypeUserWeb(DbHelperSQL stock,string EditionName, int pageSize, int pIndex, ref int recordCount, string sqlWhere, string order,string ParId,string UserId,string ZT)
        {
            string sql="";
            string DW="";
            string DWZT="";
            string psonnum="";
            string psonnumAlias="";
            string Pusercode="";
            string PusercodeAlias="";
            System.Data.DataTable dr = new DataTable();
             dr.Clear();
             // These three values are pasted into SQL text, so they pass through EscapeSql first;
             // EditionName is only used through the switch and never pasted.
             ParId = EscapeSql(ParId);
             UserId = EscapeSql(UserId);
             sqlWhere = EscapeSql(sqlWhere);
             // A non-empty ParId filters on param1; an empty one filters on param3=1 instead.
             if(ParId!="")
             {
                 DWZT = " and param1='" + ParId + "'";
             }
             if (ParId == "")
             {
                 DWZT = " and  param3=1";
             }
             // The d-editions join a.psonnum to the distributor user id and pusercode to the
             // service-people user id, and search on a.psonnum and dname. Editions d64, p64, p65,
             // p80, p76 and p77 swap the two columns and search on a.Pusercode and sname.
             switch (EditionName)
             {
                 case "ydwh-d57":
                     psonnum = "psonnum";
                     psonnumAlias = "a.psonnum";
                     Pusercode = "pusercode";
                     PusercodeAlias = "dname";
                     break;
                 case "ydwh-d55":
                     psonnum = "psonnum";
                     psonnumAlias = "a.psonnum";
                     Pusercode = "pusercode";
                     PusercodeAlias = "dname";
                     break;
                 case "ydwh-d56":
                     psonnum = "psonnum";
                     psonnumAlias = "a.psonnum";
                     Pusercode = "pusercode";
                     PusercodeAlias = "dname";
                     break;
                 case "ydwh-d62":
                     psonnum = "psonnum";
                     psonnumAlias = "a.psonnum";
                     Pusercode = "pusercode";
                     PusercodeAlias = "dname";
                     break;
                 case "ydwh-d61":
                     psonnum = "psonnum";
                     psonnumAlias = "a.psonnum";
                     Pusercode = "pusercode";
                     PusercodeAlias = "dname";
                     break;
                 case "ydwh-d58":
                     psonnumAlias = "a.psonnum";
                     PusercodeAlias = "dname";
                     psonnum = "psonnum";
                     Pusercode = "pusercode";
                     break;
                 case "ydwh-d64":
                     psonnum = "Pusercode";
                     psonnumAlias = "a.Pusercode";
                     Pusercode = "psonnum";
                     PusercodeAlias = "sname";
                     break;
                 case "ydwh-d82":
                     psonnum = "psonnum";
                     psonnumAlias = "a.psonnum";
                     Pusercode = "pusercode";
                     PusercodeAlias = "dname";
                     break;
                 case "ydwh-p64":
                     psonnum = "Pusercode";
                     psonnumAlias = "a.Pusercode";
                     Pusercode = "psonnum";
                     PusercodeAlias = "sname";
                     break;
                 case "ydwh-p65":
                     psonnum = "Pusercode";
                     psonnumAlias = "a.Pusercode";
                     Pusercode = "psonnum";
                     PusercodeAlias = "sname";
                     break;
                 case "ydwh-p80":
                     psonnum = "Pusercode";
                     psonnumAlias = "a.Pusercode";
                     Pusercode = "psonnum";
                     PusercodeAlias = "sname";
                     break;
                 case "ydwh-p76":
                     psonnum = "Pusercode";
                     psonnumAlias = "a.Pusercode";
                     Pusercode = "psonnum";
                     PusercodeAlias = "sname";
                     break;
                 case "ydwh-p77":
                     psonnum = "Pusercode";
                     psonnumAlias = "a.Pusercode";
                     Pusercode = "psonnum";
                     PusercodeAlias = "sname";
                     break;
                 case "ydwh-d77":
                     psonnumAlias = "a.psonnum";
                     PusercodeAlias = "dname";
                     psonnum = "psonnum";
                     Pusercode = "pusercode";
                     break;
                 default:
                     break;
             }
             // This fixed user id sees every row allowed by DWZT, with no extra per-user
             // condition.
             if (UserId == "yonyou")
             {
            // IFNULL keeps one null column from making the whole CONCAT null, so a row is still
            // searchable by its other fields. {0} is filled with sqlWhere by string.Format below.
            sql = @"select count(1) from (select   * from  dealerspowers where parid>0" + DWZT + @")a left join (select dname,userid as Duserid,id as Did from   stocktaking_distributor)s
            on a."+psonnum+@"=s.Duserid left join (select name as sname,UserId as Suserid,id  as Sid from stocktaking_servicepeople) u
             on a." + Pusercode + @"=u.Suserid
            where concat(IFNULL("+psonnumAlias+@",''),IFNULL(" + PusercodeAlias + @",''),IFNULL(Pcode,''),IFNULL(PfullName,''))like '%{0}%'";
            dr = stock.Query(string.Format(sql, sqlWhere)).Tables[0];
            // The single row and column of the count result holds the total.
            recordCount = Int32.Parse(dr.Rows[0][0].ToString());
            // The CASE turns PZT 0 and 1 into fixed text literals and any other value into NULL.
            // Rows come newest PId first.
            sql = @"select   pid,"+psonnumAlias+@",dname, " + Pusercode + @",sname,Ptypeid,pcode,pfullname, " +
                  @"case when PZT=0 then 'ͣ' else case when PZT=1 then '' end END PZT from (select * from  dealerspowers where parid>0" + DWZT + ")a left join (select dname,userid as Duserid,id as Did from   stocktaking_distributor)s" +
                  @" on a." + psonnum + "=s.Duserid left join (select name as sname,UserId as Suserid,id  as Sid from stocktaking_servicepeople) u" +
                  @" on a." + Pusercode + "=u.Suserid where concat(IFNULL(" + psonnumAlias + ",''),IFNULL(" + PusercodeAlias + @",''),IFNULL(Pcode,''),IFNULL(PfullName,''))like '%{0}%' order by PId desc";
            }
             else
             {
                 // The string q that sqltoname returns for this lookup picks the user's scope. If
                 // it matches neither branch, the default parid>0 filter is used with no DW
                 // condition.
                 string s = "select id from dealerspowers where Param2='" + UserId + "'";
                 string q = stock.sqltoname(s, 0);
                 // From here DWZT holds the whole FROM source text, not just a condition.
                 DWZT = "dealerspowers where parid>0" + DWZT;
                 if (q == "pusercode")
                 {
                     // This scope drops the ParId filter. It takes rows whose param2 is this user
                     // and param3=1, and the distributor-side column must equal UserId.
                     DW=" and "+psonnumAlias+@"='"+UserId+@"'";
                     DWZT = "dealerspowers where param2='" + UserId + "' and param3=1";
                 }
                 else if (q == "psonnum")
                 {
                     // Here the name column must equal UserId. The source keeps rows whose psonnum
                     // column is a distributor user with Istate<>1. That distributor's param1 must
                     // be reached through two levels of parameter_pars from the user's
                     // stocktaking_servicepeopleorg param1.
                     DW = " and        " + PusercodeAlias + @"='" + UserId + @"'";
                     DWZT = "dealerspowers where " + psonnum + "  IN (SELECT UserId FROM  stocktaking_distributor  where Istate<>1 and param1 in(select ParId from  parameter_pars where  param1 in (select Id from parameter_pars where param1  in (select param1 from stocktaking_servicepeopleorg where userid  ='"+UserId+@"')))) and param3=1";
                 }
                 // This has the same join and search shape as the first branch, with DW appended
                 // after the LIKE.
                 sql = @"select count(1) from (select   * from  " + DWZT + @")a left join (select dname,userid as Duserid,id as Did from   stocktaking_distributor)s
               on a." + psonnum + @"=s.Duserid left join (select name as sname,UserId as Suserid,id  as Sid from stocktaking_servicepeople) u
             on a." + Pusercode + @"=u.Suserid where concat(IFNULL(" + psonnumAlias + ",''),IFNULL(" + PusercodeAlias + @",''),IFNULL(Pcode,''),IFNULL(PfullName,''))like '%{0}%' " + DW + "";
             dr = stock.Query(string.Format(sql, sqlWhere)).Tables[0];
             recordCount = Int32.Parse(dr.Rows[0][0].ToString());
            sql = @"select   pid,"+psonnumAlias+@",dname," + Pusercode + @",sname,Ptypeid,pcode,pfullname, " +
                   @"case when PZT=0 then 'ͣ' else case when PZT=1 then '' end END PZT from (select * from  " + DWZT + ")a left join (select dname,userid as Duserid,id as Did from   stocktaking_distributor)s" +
                   @" on a." + psonnum + "=s.Duserid left join (select name as sname,UserId as Suserid,id  as Sid from stocktaking_servicepeople) u" +
                   @" on a." + Pusercode + "=u.Suserid where concat(IFNULL(" + psonnumAlias + ",''),IFNULL(" + PusercodeAlias + @",''),IFNULL(Pcode,''),IFNULL(PfullName,''))like '%{0}%' " + DW + " order by PId desc";
             }
            // LIMIT is appended after ORDER BY, so the slice is taken from the sorted rows. The
            // offset is pageSize*(pIndex-1).
            dr = stock.Query(string.Format(sql, sqlWhere) + " limit " + pageSize * (pIndex - 1) + "," + pageSize).Tables[0].DefaultView.Table;
            List<DealersPowers> listDealersPowers = new List<DealersPowers>();
            // Columns are read by name. The select list always includes both psonnum and pusercode
            // columns, whichever way the edition mapped them.
            for (int i = 0; i < dr.Rows.Count; i++)
            {
                DealersPowers DealersPowers = new DealersPowers();
                // The Parid property is filled from the PId column, not from a parid column.
                DealersPowers.Parid = dr.Rows[i]["PId"].ToString();
                DealersPowers.Psonnum = dr.Rows[i]["psonnum"].ToString();
                DealersPowers.Pusercode = dr.Rows[i]["pusercode"].ToString();
                DealersPowers.Ptypeid = dr.Rows[i]["Ptypeid"].ToString();
                DealersPowers.Pcode = dr.Rows[i]["pcode"].ToString();
                DealersPowers.PfullName = dr.Rows[i]["pfullname"].ToString();
                // An empty value becomes one literal. Both PZT=1 and a NULL from the CASE give an
                // empty value, since DBNull prints as empty. The literal the query returns for
                // PZT=0 passes through unchanged, and anything else becomes empty.
                if (dr.Rows[i]["PZT"].ToString() =="") DealersPowers.PZT = "У";
                    else if (dr.Rows[i]["PZT"].ToString() == "ͣ") DealersPowers.PZT = "ͣ";
                    else DealersPowers.PZT = "";
               listDealersPowers.Add(DealersPowers);
            }
            return listDealersPowers;
        }

        /// <summary>
        /// Doubles backslashes and single quotes so a value stays inside its quoted SQL literal.
        /// For example, O'B\x becomes O''B\\x. Null and empty input are returned as they are.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
