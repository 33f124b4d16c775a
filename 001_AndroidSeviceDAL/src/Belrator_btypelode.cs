/*
 * Builds SQL text against belrator_licenselode (the headers), belrator_btypelode and
 * belrator_btypelodeline, plus businesstype, belrator_userinfo and returnerpinfo, and runs it
 * through the DbHelperSQL instance each caller passes in, so the class keeps no connection or
 * state of its own. Reads return either the first table of Query's result or a fresh DataTable
 * filled by sql_table. Writes report whether at least one row changed, and Add returns the new
 * identity instead. String arguments are embedded as quoted literals after SqlText doubles their
 * single quotes, while strWhere, order, pageSize and pIndex in the paging overload are spliced in
 * as given.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Belrator_btypelode
	/// </summary>
	public partial class Belrator_btypelode
	{
		/// <summary>
		/// 计划入库单 查询所有的出货单
		/// </summary>
        public DataTable GetALLlODE(DbHelperSQL stock )
        {
            // Keeps only headers with lodetypeid '1071', a non-empty lodeusercode and WLQIN
            // anywhere in lodenum, newest id first; Tables[0] is the one result set of this single
            // select.
            string str = "select * from belrator_licenselode where lodetypeid='1071' and lodeusercode<>'' and lodenum like '%WLQIN%' order by id desc";
            return stock.Query(str).Tables[0];
        }

        public DataTable GetTableBtypeLode(DbHelperSQL stock)
        {
            DataTable dt = new DataTable();
            StringBuilder str = new StringBuilder();
            str.Append(" select  ");
            // The CASE turns each listed lodetypeid into a display label and falls back to the raw
            // lodetypeid for any other value; because the label takes the name EditionType, the
            // header's own EditionType column is returned again as editionid.
            str.Append(" EditionType= case belrator_licenselode.lodetypeid when '985' then '采购入库' when '986' then '采购验货入库' when '987' then '采购复核入库' when '988' then '采购订货' when '993' then '采购订货验货' when '994' then '采购订货复核' when '997' then '采购退货' when '998' then '采购退货验货' when '999' then '采购退货复核' when '1000' then '销售出库' when '1001' then '销售验货' when '1002' then '销售复核' when '1003' then '销售订货' when '1008' then '销售订货验货' when '1009' then '销售订货复核' when '1012' then '销售退货' when '1013' then '销售退货验货' when '1014' then '销售退货复核' when '1017' then '组装拆装' when '1020' then '组装拆装验货' when '1021' then '组装拆装复核' when '1022' then '调拨入库' when '1023' then '调拨验货入库' when '1024' then '调拨复核入库' when '1025' then '调拨出库' when '1026' then '调拨验货出库' when '1027' then '调拨复核出库' when '1030' then '平账' when '1069' then '盘点' when '1072' then '采购订货入库' when '1086' then '计划入库' else belrator_licenselode.lodetypeid end ," +
                " belrator_licenselode.num,belrator_licenselode.username,belrator_licenselode.lodeusercode,belrator_licenselode.lodename,belrator_licenselode.lodecomment,belrator_licenselode.date,belrator_licenselode.lodetypeid,belrator_licenselode.EditionType as editionid " +
                " from belrator_licenselode inner join businesstype on belrator_licenselode.EditionType=businesstype.businessid_bustype " +
                " where businesstype.businessstate='1' ");
            str.Append(" order by belrator_licenselode.date,belrator_licenselode.id");
          // No filter beyond active business types, so every joined header comes back, ordered by
          // date then id.
          return stock.sql_table(str.ToString(), dt);

        }
        public DataTable GetTableBtypeLode(DbHelperSQL stock, string strWhere, int pageSize, int pIndex, ref int recordCount, string order)
        {
            string sql = "";
            // strWhere follows "where" directly, so it must be a complete, non-empty condition;
            // the same text filters both the count and the page, which keeps recordCount
            // consistent with the rows being paged.
            sql = "select count(1) from belrator_licenselode where " + strWhere;
            DataTable countdt = stock.Query(sql).Tables[0];
            // The total is handed back through the ref parameter so the caller can compute the
            // page count alongside the returned page.
            recordCount = int.Parse(countdt.Rows[0][0].ToString());
            // Paging skips the first pageSize*(pIndex-1) ids in the given order and takes the next
            // pageSize, e.g. pageSize 20 and pIndex 3 exclude the top 40 ids and return rows
            // 41–60; pIndex 1 gives "top 0", which excludes nothing. order is appended right after
            // strWhere, so it must begin with its own space and "order by".
            sql = "select top " + pageSize + " num,lodeusercode,lodename,lodecomment,date,EditionType from belrator_licenselode where id not in (select top " + pageSize * (pIndex - 1) + " id from belrator_licenselode where " + strWhere + order + ") and " + strWhere + order;
            return stock.Query(sql).Tables[0];
        }
        /// <summary>
        /// Returns true without changes when no belrator_btypelode row has lodeid newlodeid;
        /// otherwise, for each such row, it either finds a matching row under oldlodeid or moves
        /// the lines of newlodeid to oldlodeid.
        /// </summary>
        public bool GetCusLodeid(DbHelperSQL stock, string oldlodeid, string newlodeid)
        {
            bool result = false;
            StringBuilder str = new StringBuilder();
            str.Append("select id from belrator_btypelode");
            str.Append(" where lodeid='" + SqlText(newlodeid) + "'");
            DataTable dt = stock.Query(str.ToString()).Tables[0];
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    str = new StringBuilder();
                    str.Append("select id from belrator_btypelode");
                    // The match compares prdmodelid of rows under oldlodeid with the id of the
                    // current row under newlodeid.
                    str.Append(" where lodeid='" + SqlText(oldlodeid) + "' and prdmodelid='" + SqlText(dt.Rows[i]["id"].ToString()) + "'");
                    DataTable lodelinedt = stock.Query(str.ToString()).Tables[0];
                    if (lodelinedt.Rows.Count > 0)
                    {
                        // result is only ever set to true inside the loop, so once one pass
                        // succeeds, later passes cannot turn it back to false.
                        result = true;
                    }
                    else
                    {
                        string str2 = "select num from belrator_licenselode where id='" + SqlText(oldlodeid) + "'";
                        // Rows[0] assumes a header with id oldlodeid exists; with no such header
                        // this throws IndexOutOfRangeException before any update runs.
                        DataTable lodedt = stock.Query(str2).Tables[0];
                        str = new StringBuilder();
                        str.Append("update belrator_btypelodeline set ");
                        // Lines are re-pointed to oldlodeid and stamped with that header's num in
                        // comment; a later pass after this update finds no lines left under
                        // newlodeid and affects zero rows.
                        str.Append("comment='" + SqlText(lodedt.Rows[0][0].ToString()) + "',lodeid='" + SqlText(oldlodeid) + "'");
                        str.Append(" where lodeid='" + SqlText(newlodeid) + "'");
                        if (stock.ExecuteSql(str.ToString()) > 0) result = true;
                    }

                }
            }
            else
            {
                result = true;
            }
            return result;
        }
        public DataTable GetTableByid(DbHelperSQL stock, string id)
        {
            DataTable dt = new DataTable();
            StringBuilder str = new StringBuilder();
            str.Append(" select  ");
            str.Append(" EditionType=businesstype.businessname ," +
                " belrator_licenselode.num,belrator_licenselode.username,belrator_licenselode.lodeusercode,belrator_licenselode.lodename,belrator_licenselode.lodecomment,belrator_licenselode.date,belrator_licenselode.lodetypeid,belrator_licenselode.EditionType as editionid " +
                " from belrator_licenselode inner join businesstype on belrator_licenselode.EditionType=businesstype.businessid_bustype ");
            // Same columns as GetTableBtypeLode, but the label comes from
            // businesstype.businessname rather than the CASE, and only the header whose id equals
            // the given id is returned.
            str.Append(" where businesstype.businessstate='1'  and belrator_licenselode.id='" + SqlText(id) + "' ");
            return stock.sql_table(str.ToString(), dt);
        }
        public bool GetifCus(DbHelperSQL stock, string id)
        {
            StringBuilder str = new StringBuilder();
            str.Append("select id from belrator_btypelode");
            // True only when some row under this header has isCustomize=1.
            str.Append(" where lodeid='" + SqlText(id) + "' and isCustomize=1");
            DataTable dt = stock.Query(str.ToString()).Tables[0];
            return dt.Rows.Count > 0;
        }
        public bool ifexist(DbHelperSQL stock, string usercode)
        {
            // Counts only users with isuse=1, so an existing but inactive usercode yields false.
            string strSql = "select * from belrator_userinfo where isuse=1 and usercode='" + SqlText(usercode) + "'";
           return stock.Query(strSql).Tables[0].Rows.Count > 0;

        }
        public bool DelData(DbHelperSQL stock, string num)
        {
            // num is compared with the header id and with belrator_btypelode.lodeid; the delete
            // hits returnerpinfo rows whose tabletype is that header's lodetypeid and whose
            // tableid is one of its line ids, and returns false when none matched.
            string strSql = " delete from returnerpinfo where tabletype in(select lodetypeid from belrator_licenselode where id='" + SqlText(num) + "' )"
                       + " and tableid in (select a.ID from belrator_btypelodeline a inner join belrator_btypelode b on a.lodeid = b.id where b.lodeid = '" + SqlText(num) + "' )";

            int rows = stock.ExecuteSql(strSql);
            return rows > 0;
        }


        //添加
        public int Add(DbHelperSQL stock, string lodeusercode, string lodename, string etypeid, string lodecomment, string date)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strValue = new StringBuilder();
            // Each non-null argument adds a column name and a quoted value in the same position,
            // so the two lists stay aligned; a null argument omits the column entirely and the
            // table's default applies.
            if (lodeusercode != null)
            {
                strSql1.Append("lodeusercode,");
                strValue.Append("'" + SqlText(lodeusercode) + "',");
            }
            if (lodename != null)
            {
                strSql1.Append("lodename,");
                strValue.Append("'" + SqlText(lodename) + "',");
            }
            if (date != null)
            {
                strSql1.Append("date,");
                strValue.Append("'" + SqlText(date) + "',");
            }
            if (lodecomment != null)
            {
                strSql1.Append("lodecomment,");
                strValue.Append("'" + SqlText(lodecomment) + "',");
            }
            if (etypeid != null)
            {
                strSql1.Append("EditionType,");
                strValue.Append("'" + SqlText(etypeid) + "',");
            }
            strSql.Append("insert into belrator_licenselode(");
            // Remove drops the trailing comma; if all five arguments are null both builders are
            // empty and Remove(-1) throws ArgumentOutOfRangeException.
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strValue.ToString().Remove(strValue.Length - 1));
            // The batch runs the insert and then selects @@IDENTITY, the last identity value
            // generated in the session, which GetSingle returns as the scalar.
            strSql.Append(");select @@IDENTITY");

            object obj = stock.GetSingle(strSql.ToString());
            int newlodeid;
            // A null scalar is reported as 0, so callers can treat 0 as "no new id".
            if (obj == null)
            {
                newlodeid = 0;
            }
            else
            {
                newlodeid = Convert.ToInt32(obj);
            }
            return newlodeid;


        }

        public bool Update(DbHelperSQL stock, string lodeusercode, string lodename, string etypeid, string lodecomment, string num, string datetime)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update belrator_licenselode set ");
            // Unlike Add, a null argument here writes NULL into the column instead of leaving it
            // out.
            if (lodeusercode != null)
            {
                strSql.Append("lodeusercode='" + SqlText(lodeusercode) + "',");
            }
            else
            {
                strSql.Append("lodeusercode=null,");
            }
            if (lodename != null)
            {
                strSql.Append("lodename='" + SqlText(lodename) + "',");
            }
            else
            {
                strSql.Append("lodename=null,");
            }
            if (datetime != null)
            {
                strSql.Append("date='" + SqlText(datetime) + "',");
            }
            else
            {
                strSql.Append("date=null,");
            }
            if (lodecomment != null)
            {
                strSql.Append("lodecomment='" + SqlText(lodecomment) + "',");
            }
            else
            {
                strSql.Append("lodecomment=null,");
            }
            if (etypeid != null)
            {
                strSql.Append("EditionType='" + SqlText(etypeid) + "',");
            }
            else
            {
                strSql.Append("EditionType=null,");
            }
            // All five columns are always appended, so a trailing comma always exists and removing
            // the last one leaves valid SQL.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // Rows are matched on num, not id, and every row with that num is overwritten; true
            // means at least one matched.
            strSql.Append(" where num='" + SqlText(num) + "'");
            int Result = stock.ExecuteSql(strSql.ToString());
            return Result > 0;
        }
        public DataTable GetbtypelodeBynum(DbHelperSQL stock, string num)
        {
            DataTable dt = new DataTable();
            StringBuilder str = new StringBuilder();
            str.Append(" select  ");
            str.Append(" EditionType= case belrator_licenselode.lodetypeid when '985' then '采购入库' when '986' then '采购验货入库' when '987' then '采购复核入库' when '988' then '采购订货' when '993' then '采购订货验货' when '994' then '采购订货复核' when '997' then '采购退货' when '998' then '采购退货验货' when '999' then '采购退货复核' when '1000' then '销售出库' when '1001' then '销售验货' when '1002' then '销售复核' when '1003' then '销售订货' when '1008' then '销售订货验货' when '1009' then '销售订货复核' when '1012' then '销售退货' when '1013' then '销售退货验货' when '1014' then '销售退货复核' when '1017' then '组装拆装' when '1020' then '组装拆装验货' when '1021' then '组装拆装复核' when '1022' then '调拨入库' when '1023' then '调拨验货入库' when '1024' then '调拨复核入库' when '1025' then '调拨出库' when '1026' then '调拨验货出库' when '1027' then '调拨复核出库' when '1030' then '平账' when '1069' then '盘点' when '1072' then '采购订货入库' when '1086' then '计划入库' else belrator_licenselode.lodetypeid end ," +
                " belrator_licenselode.num,belrator_licenselode.username,belrator_licenselode.lodeusercode,belrator_licenselode.lodename,belrator_licenselode.lodecomment,belrator_licenselode.date,belrator_licenselode.lodetypeid,belrator_licenselode.EditionType as editionid " +
                " from belrator_licenselode inner join businesstype on belrator_licenselode.EditionType=businesstype.businessid_bustype " +
                " where businesstype.businessstate='1' ");
            // Same query as GetTableBtypeLode, narrowed to headers whose num equals the argument.
            str.Append(" and belrator_licenselode.num='" + SqlText(num) + "'");
            str.Append(" order by belrator_licenselode.date,belrator_licenselode.id");
            return stock.sql_table(str.ToString(), dt);
        }
        public DataTable GetBLodeTable(DbHelperSQL stock, string lodeid, string bid, string eid, string EditionType)
        {
            string w1 = "";
            // Each non-blank filter is joined with "and", e.g. lodeid "12" and eid "5" give
            // "a.lodeid='12' and a.EditionType='5'"; Trim is called on every argument, so a null
            // one throws NullReferenceException. lodeid is embedded trimmed, while bid and eid are
            // embedded as given.
            if (lodeid.Trim() != "") w1 += " a.lodeid = '" + SqlText(lodeid.Trim()) + "' ";
            if (bid.Trim() != "") w1 += (w1 == "" ? "" : " and ") + " a.busid = '" + SqlText(bid) + "' ";
            if (eid.Trim() != "") w1 += (w1 == "" ? "" : " and ") + " a.EditionType = '" + SqlText(eid) + "' ";
            // With all filters blank, 1=1 keeps the where clause valid and selects every line.
            if (w1 == "") w1 = " 1=1 ";


            DataTable dt = new DataTable();
            StringBuilder str = new StringBuilder();
            // The type code picks the column shape: the first group adds empty code and name
            // columns and requires PrdModelState=1, the next two groups return only Num without
            // that state filter, 1069 skips the product join and ordering, and any other code
            // leaves the SQL text empty.
            switch (EditionType)
            {
                case "985": //采购入库
                case "1022":  //调拨入库
                case "1086":  //计划入库
                case "1072": //采购订货入库
                case "1012":  //销售退货
                case "1036":  //销售配货
                case "1081":  //直接调价
                case "1051":   //差异报废
                case "1017": //组装拆装
                case "1030": //平账
                case "1049": //客户录入
                    // A checknum of 0 is shown as an empty string, and any other value as its
                    // text, e.g. 7 becomes "7".
                    str.Append("SELECT code='',name='', (case when a.checknum = 0 then '' else cast(a.checknum as nvarchar) end) as Num ");
                    str.Append("FROM belrator_btypelodeline a " +
                     " inner join belrator_sys_prdmodel b on a.prdmodelid = b.PrdModelID where b.PrdModelState=1 and  " + w1 + string.Format("ORDER BY b.PrdModelCode"));
                    break;
                case "997":  //采购退货
                case "1025":  //调拨出库
                case "1040":  //销售拣货
                case "1075":  //报价
                case "1079":  //试用
                    str.Append("SELECT (case when a.checknum = 0 then '' else cast(a.checknum as nvarchar) end) as Num ");
                    str.Append("FROM belrator_btypelodeline a " + " inner join belrator_sys_prdmodel b on a.prdmodelid = b.PrdModelID where " + w1 + string.Format("ORDER BY b.PrdModelCode"));
                    break;
                case "988":  //采购订货
                case "993": //采购订货验货
                case "994":  //采购订货复核
                case "998":  //采购退货
                case "999":  //采购退货复核
                case "1000": //销售出库
                case "1001": //销售验货
                case "1002": //销售复核
                case "1003":  //销售订货
                case "1008": //销售订货验货
                case "1009":  //销售订货复核
                case "1013": //销售退货验货
                case "1014":  //销售退货复核
                case "1018": //组装拆装验货
                case "1019": //组装拆装复核
                case "1020": //组装拆装验货
                case "1021":  //组装拆装复核
                case "1023":  //调拨入库验货
                case "1024":  //调拨入库复核
                case "1026":  //调拨出库验货
                case "1027":  //调拨出库复核
                case "1042":  //销售复核
                case "1043":  //销售出库
                case "1066":  //销售退货复核
                case "1076":  //报价
                case "1080": //试用
                    str.Append("SELECT (case when a.checknum = 0 then '' else cast(a.checknum as nvarchar) end) as Num ");
                    str.Append("FROM belrator_btypelodeline a " + " inner join belrator_sys_prdmodel b on a.prdmodelid = b.PrdModelID where " + w1 + string.Format("ORDER BY b.PrdModelCode"));
                    break;

                case "1069":   //盘点
                    str.Append("SELECT (case when a.checknum = 0 then '' else cast(a.checknum as nvarchar) end) as Num ");
                    str.Append("FROM belrator_btypelodeline a where " + w1);
                    break;
                default:
                    break;
            }

            return stock.sql_table(str.ToString(), dt);

        }
        /// <summary>
        /// 把包含唯一码的单据权限开通 
        /// </summary>
        public bool UpdateMorePower(DbHelperSQL stock, string Num)
        {
            StringBuilder strSql = new StringBuilder();
            // Num is a comma-separated list of header nums; each is quoted separately, so "A, B"
            // becomes 'A','B', and every matching header gets IsMoreUnique=0.
            strSql.Append("update belrator_licenselode set IsMoreUnique=0 where num in (" + SqlTextList(Num) + ")");
            int result = stock.ExecuteSql(strSql.ToString());
            return result > 0;
        }

        private static string SqlText(string value)
        {
            // Doubling each single quote keeps the value inside its quoted literal, e.g. a'b
            // becomes a''b; null stays null, which concatenates as an empty string and yields ''.
            return value == null ? null : value.Replace("'", "''");
        }

        private static string SqlTextList(string values)
        {
            // Each part is trimmed before quoting, so spaces around commas do not reach the SQL;
            // an empty input gives one empty literal '' and a null input throws
            // NullReferenceException.
            string[] parts = values.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = "'" + SqlText(parts[i].Trim()) + "'";
            }
            return string.Join(",", parts);
        }
	}
}
