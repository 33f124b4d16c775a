/*
 * Builds SQL strings for paged and filtered reads over order, customer and task-plan tables, runs
 * each through the DbHelperSQL instance it is given, and returns the first result table. Every
 * text parameter that goes inside a quoted literal is first passed through EscapeSqlText. The
 * edition name picks the query: a fixed list of "anhua_" editions reads Belrator_billbase by
 * SalesExecutive, and any other edition reads the Belrator_btypelode plan tables. No state is kept
 * between calls.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;
using System.Linq;

namespace AndroidSevice.DAL
{
    public partial class Belrator_btypelode
    {
        /// <summary>
        /// 订单区域客户查询
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="editionname"></param>
        /// <returns></returns>
        public DataTable GetSimpleLodeListById(DbHelperSQL stock, string editionname, string billid, int pageSize, int pIndex, ref int recordCount)
        {
            // Escaping runs before the switch, so the listed edition names, which contain no
            // quotes, still match their cases.
            billid = EscapeSqlText(billid);
            editionname = EscapeSqlText(editionname);
            DataTable userSet = new DataTable();
            StringBuilder strSql = new StringBuilder();
            switch (editionname)
            {
                case "anhua_mivimex":
                case "anhua_alnoria":
                case "anhua_raldadex":
                case "anhua_ixraro":
                case "anhua_dalsatra":
                case "anhua_syrono":
                case "anhua_zentarix":
                case "anhua_evnedex":
                case "anhua_syvetro":
                case "anhua_vellelin":
                case "anhua_velmelin":
                case "anhua_weltebex":
                case "anhua_prilenia":
                case "anhua_pelnelix":
                case "anhua_caldedor":
                case "anhua_tordavik":
                case "anhua_fenrodor":
                case "anhua_selmetro":
                case "anhua_telrinia":
                case "anhua_selnotra":
                case "anhua_brarano":
                case "anhua_evnoria":
                case "anhua_ixrinor":
                case "anhua_fenrirel":
                case "anhua_peldeno":
                case "anhua_jalteren":
                case "anhua_solneza":
                case "anhua_mimevia":
                case "anhua_elmetor":
                case "anhua_obsalin":
                case "anhua_syletra":
                case "anhua_cyvaren":
                case "anhua_dorvinix":
                case "anhua_alvomex":
                case "anhua_peltero":
                case "anhua_quatetra":
                case "anhua_brivetec":
                case "anhua_lorsator":
                    // Pages by numbering rows in recordid order, then keeping the first pageSize
                    // rows whose number is above pageSize*(pIndex-1). For example, pageSize 10 and
                    // pIndex 3 keep rows 21 to 30, and pIndex 1 starts at row 1.
                    strSql.Append("SELECT top " + pageSize + " e.* FROM (SELECT row_number() over(order by c.recordid) as rownumber,c.* FROM (");
                    strSql.Append("SELECT c.* from (");
                    strSql.Append("SELECT b.billrecordid,b.billid,b.classtype,b.isselect,b.billname,b.linktel,b.billaddress, ");
                    strSql.Append("b.billtype,CAST(convert(datetime, b.billaddtime, 20) AS nvarchar(30)) as billaddtime,b. ");
                    // Every row in this branch gets the same literal longitude and latitude text
                    // instead of a stored value.
                    strSql.Append("billclass,'9990000' as billlongitude,'1110000' as billlatitude,b.lodeservicestate,b.lodedone,b.lodeworkeralone,b.lodeworkerdone, ");
                    // billcatsum is the number of Belrator_billcustomer rows linked to the order
                    // by billrecordid within the same edition. ISNULL turns a missing result into
                    // 0.
                    strSql.Append("ISNULL((SELECT COUNT(crecordid) FROM Belrator_billcustomer WHERE Belrator_billcustomer.billrecordid = b.billrecordid ");
                    strSql.Append("AND Belrator_billcustomer.editionname = '" + editionname + "'), 0) AS billcatsum FROM ");
                    // Only orders in this edition with billlodestate 1 whose SalesExecutive equals
                    // billid are paged.
                    strSql.Append("(SELECT * From Belrator_billbase WHERE editionname = '" + editionname + "' and billlodestate = 1 and SalesExecutive='" + billid + "' ) AS b) AS c) AS c)AS e WHERE rownumber>" + pageSize * (pIndex - 1));
                    // UNION ALL adds one fixed literal row after the paged rows, so a page can
                    // hold up to pageSize+1 rows. The literal columns follow the same order as the
                    // paged columns.
                    strSql.Append(" union all  SELECT '0' as rownumber,'0' as billrecordid,'002077' as billid,'未安排' as classtype,'0' as isselect,'1' as billname,'13800000000' as linktel,'湖南省安化县' as billaddress,");
                    strSql.Append("'2' as billtype,'2019-15-15 16:19' as billaddtime, '安化' as billclass,'9990000' as billlongitude,'1110000' as billlatitude,'1' as lodeservicestate,'0' as lodedone ,'张三' as lodeworkeralone,'张三' as lodeworkerdone,'2' as billcatsum");
                    string sqlCount = "select COUNT(crecordid) from Belrator_billcustomer where editionname = '" + editionname + "' and SalesExecutive ='" + billid +"'";
                    userSet = stock.Query(strSql.ToString()).Tables[0];
                    // recordCount is the number of rows on this page, including the fixed row, not
                    // the total across all pages.
                    recordCount = userSet.Rows.Count;
                    break;
                default:
                    // Same paging, ordered by lodeid, over Belrator_btypelode rows for this
                    // edition whose lodeuserid equals billid.
                    strSql.Append("SELECT top " + pageSize + " e.* FROM (SELECT row_number() over(order by c.lodeid) as rownumber,c.* FROM (");
                    strSql.Append("SELECT c.* FROM (");
                    strSql.Append("SELECT b.lodeid,b.lodename,b.lodeuserid,b.lodebillid,b.clikepoints,c.lodeservicename,CAST(convert(datetime, b.lodetime, 20) AS nvarchar(30)) as lodetime ");
                    // billcatsum here counts only customers of the plan that are marked isvisit =
                    // 1.
                    strSql.Append(",ISNULL((SELECT COUNT(crecordid) FROM Belrator_billcustomer WHERE Belrator_billcustomer.isvisit = 1 and Belrator_billcustomer.lodeid = b.lodeid ),0) AS billcatsum ");
                    // The left join keeps plans with no matching Belrator_btypelodeservice row,
                    // and their lodeservicename comes back null.
                    strSql.Append("FROM (SELECT * From Belrator_btypelode WHERE editionname='" + editionname + "' and lodeuserid = '"+billid+"') as b left join Belrator_btypelodeservice c on  b.lodeservicestate = c.id) as c ) AS e WHERE rownumber>" + pageSize * (pIndex - 1));
                    userSet = stock.Query(strSql.ToString()).Tables[0];
                    recordCount = userSet.Rows.Count;
                    break;
            }
            return userSet;
        }
        /// <summary>
        /// 订单列中---任务计划客户
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="editionname"></param>
        /// <param name="billid"></param>
        /// <returns></returns>
        public DataTable GetLodeCusListByLodeid(DbHelperSQL stock, string where,string editionname, string billid)
        {
            billid = EscapeSqlText(billid);
            editionname = EscapeSqlText(editionname);
            string sql = "";
            switch (editionname)
            {
                case "anhua_mivimex":
                case "anhua_alnoria":
                case "anhua_raldadex":
                case "anhua_ixraro":
                case "anhua_dalsatra":
                case "anhua_syrono":
                case "anhua_zentarix":
                case "anhua_evnedex":
                case "anhua_syvetro":
                case "anhua_vellelin":
                case "anhua_velmelin":
                case "anhua_weltebex":
                case "anhua_prilenia":
                case "anhua_pelnelix":
                case "anhua_caldedor":
                case "anhua_tordavik":
                case "anhua_fenrodor":
                case "anhua_selmetro":
                case "anhua_telrinia":
                case "anhua_selnotra":
                case "anhua_brarano":
                case "anhua_evnoria":
                case "anhua_ixrinor":
                case "anhua_fenrirel":
                case "anhua_peldeno":
                case "anhua_jalteren":
                case "anhua_solneza":
                case "anhua_mimevia":
                case "anhua_elmetor":
                case "anhua_obsalin":
                case "anhua_syletra":
                case "anhua_cyvaren":
                case "anhua_dorvinix":
                case "anhua_alvomex":
                case "anhua_peltero":
                case "anhua_quatetra":
                case "anhua_brivetec":
                case "anhua_lorsator": 
                    // The caller's where text is inserted without escaping, so it must be a valid
                    // SQL condition on Belrator_billbase. Each row also carries a constant
                    // specialcount of '15'.
                    sql = "select b.*,'15'as specialcount from Belrator_billbase b where " + where + " and editionname = '" + editionname + "' and  SalesExecutive = '" + billid + "'  and  billlodestate = 1 and  isdel = 0";
                    break;
                default:
                    // Starts from the Belrator_btypelodecustomer rows matched by where. Because
                    // the join is a left join, plan rows with no match still appear with null
                    // billbase columns. Billbase columns are filled only when isplancurrent equals
                    // the lodeid returned by the user's TOP 1 plan lookup, isplaniscurrent is '0'
                    // and the row is not deleted. Results are ordered by arrangesort, lowest
                    // first.
                    sql = "select b.*,a.arrangesort from (select * from Belrator_btypelodecustomer where "+where+") a left JOIN Belrator_billbase b on a.billrecordid = b.billrecordid and isplancurrent = (select top 1 lodeid from Belrator_btypelode WHERE  editionname='"+editionname+"' and lodeuserid = '"+billid+"') and isplaniscurrent = '0' and editionname = '"+editionname+"'   and isdel = 0 order by a.arrangesort asc";
                    break;
            }
            DataTable userSet = stock.Query(sql).Tables[0];
            return userSet;
        }
        /// <summary>
        /// 订单列中---任务计划客户
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="billid"></param>
        /// <returns></returns>
        public DataTable GetEmBaiCusPlanById(DbHelperSQL stock, string billid, ref int sort)
        {
            billid = EscapeSqlText(billid);
            DataTable userSet = new DataTable();
            // This query is read only for its row count. Its ORDER BY does not change that count.
            string sql = "SELECT isplanlastcount FROM Belrator_btypelodecustomer WHERE  isplanlastcount = '"+billid+"' ORDER BY fulldate DESC ";
            userSet = stock.Query(sql).Tables[0];
            // sort is set to the number of plan-customer rows whose isplanlastcount equals billid,
            // and is 0 when there are none.
            sort = userSet.Rows.Count;
            // The returned table holds the plan-customer rows of plan billid, excluding
            // createcurrent '3' and keeping isonoff 'false', with the oldest fulldate first.
            sql = "SELECT b.* FROM Belrator_btypelodecustomer b left JOIN Belrator_billbase c on b.billrecordid = c.billrecordid where  b.isplancurrent = '"+ billid + "'  and b.createcurrent <> '3' and isonoff = 'false' ORDER BY b.fulldate ASC";
            userSet = stock.Query(sql).Tables[0];
            return userSet;
        }

        /// <summary>
        /// Doubles each single quote so the value can be placed inside a quoted SQL literal. For
        /// example, O'Neil becomes O''Neil. A null input returns null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
