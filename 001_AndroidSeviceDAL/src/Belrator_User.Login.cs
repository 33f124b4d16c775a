/*
 * Data access helpers for Belrator_User that build SQL Server text and run it through the supplied
 * DbHelperSQL. They cover user listings whose ordering and joins depend on the edition, a generic
 * update or delete runner, and two paged user-and-dealer queries. They also delete expired
 * IP-restriction rows, convert a stored password through dbo.getpw when it has one of two values,
 * and check whether a member or dealer is frozen. Where clauses come from callers as finished SQL
 * fragments, and only loginid values are quote-doubled here.
 */
using System;
using System.Data;
using Maticsoft.DBUtility;
using System.Text;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_User
    /// </summary>
    public partial class Belrator_User
    {
        /// <summary>
        /// Returns at most 100 users for an edition. The where argument is appended straight after
        /// the table name, so it must start with WHERE or be empty.
        /// </summary>
        public DataTable SqlStrLoginUserSet(DbHelperSQL stock, string EditionType, string where)
        {
            string strSQL = "";
            DataTable dt = new DataTable();
            dt.Clear();

            switch (EditionType)
            {
                case "Beego":
                case "Beegoweb":
                case "Prg_Main":
                case "Zugang":
                case "Gallenix":
                case "MelvoRo":
                case "LansaTo":
                case "BradeDex":
                case "SymeRia":
                    // The first and third groups sort by createtime desc. The second group sorts
                    // by Recommend first.
                    strSQL = @" select top 100 Belrator_User.*
                                from Belrator_User " + where + @" 
                                order by createtime desc ";
                    break;

                case "Quavoto111":
                case "Aims":
                case "SyviRio":
                case "Phoenix":
                case "Venus":
                case "Prg_Main11":
                    strSQL = @" select top 100 Belrator_User.*
                            from Belrator_User " + where + @" 
                            order by Recommend, createtime desc ";
                    break;

                case "GarneVio":
                case "BeltaLor":
                case "Belrator2015":
                    strSQL = @" select top 100 Belrator_User.*
                            from Belrator_User " + where + @"
                            order by createtime desc  ";
                    break;

                case "PelriNex":
                case "BeltaLor01":
                case "GalneVik":
                case "DralaraPay":
                case "Privano":
                case "Obnoza":
                case "BradeDexWitoutLoan":
                case "Telnotia":
                case "Alvazo":
                case "LannoFen":
                case "MiroVan":
                case "SevenA":
                case "FensaLor":
                case "WaiMao":
                case "Dalsatec":
                case "Elon":
                case "MelroVex":
                case "OnlyBelrator":
                    // This group left-joins the dealer and ydb_kkuser tables, so users with no
                    // dealer still appear, with NULLs in those columns. isparentclosed comes from
                    // the parent user's closed value. Ascending order puts NULL parents first in
                    // SQL Server.
                    strSQL = @"  select top 100 Belrator_User.*,
                                Belrator_Dealer.Percentagescale,ydb_kkuser.Loginid as parentid,
                                (select closed from Belrator_User A where Belrator_User.parentid=A.id) as isparentclosed
                                from Belrator_User  left join Belrator_Dealer on Belrator_User.parentid=Belrator_Dealer.id
                                left join ydb_kkuser on Belrator_Dealer.user_id=ydb_kkuser.uid " + where + @" 
                                order by isparentclosed ,createtime desc  ";
                    break;

                default:
                    // An unlisted or null EditionType returns an empty table with no columns and
                    // no query.
                    return dt;
            }
            return stock.sql_table(strSQL, dt);
        }

        /// <summary>
        /// object删除和修改,参数 ：strSql
        /// </summary>
        public bool DeleteandUpdate(DbHelperSQL stock, string strSql)
        {
            try
            {
                // Returns true only when at least one row is affected. A count of 0 gives false,
                // and any exception is rethrown with its original stack trace.
                int num = stock.ExecuteSql(strSql.ToString());
                if (num > 0)
                    return true;
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public DataTable GetBelrator_User(DbHelperSQL stock, string where)
        {
            DataTable dt = new DataTable();
            // An empty where selects every user. Otherwise where must include the WHERE keyword.
            string Sql = "select  * from Belrator_User " + where;
            return stock.sql_table(Sql, dt);

        }

        /// <summary>
        /// object选择  ,参数 ：strWhere
        /// </summary>
        public  DataTable GetBelratorUser(DbHelperSQL stock, string strWhere, int pageSize, int pIndex, ref int recordCount, string type)
        {
            string hebing = string.Empty;
            // For type Affiliate, mydz joins the comma-separated FROM list, and strWhere must
            // relate it, because all three queries use it. strWhere follows "and", so it must be a
            // bare condition.
            if (type == "Affiliate")
                hebing = "mydz,";

            string str = "select count(*) from Belrator_User," + hebing + " Belrator_Dealer where Belrator_Dealer.parentid=Belrator_User.id and " + strWhere;
            DataTable dt = stock.Query(str).Tables[0];
            recordCount = int.Parse(dt.Rows[0][0].ToString());
            // Paging skips the first pageSize*(pIndex-1) ids by createtime desc, then takes
            // pageSize. With 10 and 3, ids 1 to 20 are excluded and rows 21 to 30 are returned.
            // pIndex 1 makes the subquery top 0, which excludes nothing.
            string sql = "select top " + pageSize + " * from Belrator_User," + hebing + " Belrator_Dealer where Belrator_Dealer.parentid=Belrator_User.id and Belrator_User.id not in (select top " +
                                       pageSize * (pIndex - 1) + " Belrator_User.id from Belrator_User," + hebing + " Belrator_Dealer where Belrator_Dealer.parentid=Belrator_User.id and " +
                                       strWhere + " order by createtime desc) and " + strWhere + " order by createtime desc";
            return stock.Query(sql.ToString()).Tables[0];
        }

        /// <summary>
        /// 代理查看会员
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="pageSize"></param>
        /// <param name="pIndex"></param>
        /// <param name="recordCount"></param>
        /// <param name="order"></param>
        /// <param name="loginid"></param>
        /// <returns></returns>
        public  DataTable GetBelratorUserRight(DbHelperSQL stock, string strWhere, int pageSize, int pIndex, ref int recordCount, string order, string loginid)
        {

            // recordCount is the row count of the full matching set, which is loaded in full.
            // order is appended right after strWhere, so it needs a leading space, as in " order
            // by createtime desc".
            string str = "select * from Belrator_User left join Belrator_Dealer on Belrator_Dealer.parentid=Belrator_User.id where " + strWhere + order;
            DataTable dt = stock.Query(str).Tables[0];
            recordCount = dt.Rows.Count;
            // This uses the same NOT IN paging as GetBelratorUser. Here the left join keeps users
            // that have no dealer row.
            string sql = "select top " + pageSize + " * from Belrator_User left join  Belrator_Dealer on Belrator_Dealer.parentid=Belrator_User.id where Belrator_User.id not in (select top " +
                                            pageSize * (pIndex - 1) + " Belrator_User.id from Belrator_User left join  Belrator_Dealer on Belrator_Dealer.parentid=Belrator_User.id " +
                                            "where " + strWhere + order + ") and " + strWhere + order;
            return stock.Query(sql.ToString()).Tables[0];
        }


        public DataTable Belrator_UserLimitTypeByQiantai(DbHelperSQL stock)
        {
            StringBuilder strSql = new StringBuilder();
            // This deletes restriction rows whose view-period end is earlier than the server's
            // current time.
            strSql.Append("delete from Belrator_IPrestrictedUser where UserViewPeriodOfValidity<getdate()  ");
            return stock.sql_table(strSql.ToString(), new DataTable());
        }

        public DataTable Belrator_UserLimitTypeByhoutai(DbHelperSQL stock)
        {
            StringBuilder strSql = new StringBuilder();
            // This is the same as the previous method, but keyed on the management-period end
            // date.
            strSql.Append("delete from Belrator_IPrestrictedUser where UserManagementPeriodOfValidity<getdate()  ");
            return stock.sql_table(strSql.ToString(), new DataTable());
        }

        /// <summary>
        /// loginset，替换原来dbo.getpw([password]),参数 ：loginid
        /// </summary>
        public bool loginset(DbHelperSQL stock, string loginid)
        {
            // The quote-doubled loginid is used in both the select and the update.
            string safeLoginid = loginid == null ? null : loginid.Replace("'", "''");
            // The Chinese_PRC_CS_AS collation makes the loginid match case- and accent-sensitive,
            // so Admin does not find admin.
            string Sql = "select loginid,password from Belrator_User where loginid='" + safeLoginid + "' collate Chinese_PRC_CS_AS";
            DataTable dt = stock.Query(Sql.ToString()).Tables[0];
            // No matching user gives false, and nothing is updated.
            if (dt == null || dt.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                // Only the first row is checked. A stored value of demo09 or 0 switches Sql to an
                // update that applies dbo.getpw. Any other value leaves Sql holding the select
                // text, and that text is what ExecuteSql then runs.
                if (dt.Rows[0]["password"].ToString() == "demo09")
                    Sql = @"update Belrator_User set Belrator_User.password=dbo.getpw([password]) where loginid='" + safeLoginid + "'";
                else if (dt.Rows[0]["password"].ToString() == "0")
                    Sql = @"update Belrator_User set Belrator_User.password=dbo.getpw([password]) where loginid='" + safeLoginid + "'";
            }
            // True only when ExecuteSql reports more than zero rows.
            int num = stock.ExecuteSql(Sql.ToString());
            if (num > 0) return true;
            return false;

        }



        public bool Dealersloginset(DbHelperSQL stock, string loginid)
        {
            // This mirrors loginset for ydb_kkuser.paypwd. Without a collate clause, the loginid
            // match follows the column's own collation.
            string safeLoginid = loginid == null ? null : loginid.Replace("'", "''");
            string Sql = "select loginid,paypwd from ydb_kkuser where loginid='" + safeLoginid + "'";
            DataTable dt = stock.Query(Sql.ToString()).Tables[0];
            if (dt == null || dt.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                if (dt.Rows[0]["paypwd"].ToString() == "demo09")
                    Sql = @"update ydb_kkuser  set paypwd=dbo.getpw(paypwd)    where loginid='" + safeLoginid + "'";
                else if (dt.Rows[0]["paypwd"].ToString() == "0")
                    Sql = @"update ydb_kkuser  set paypwd=dbo.getpw(paypwd)    where loginid='" + safeLoginid + "'";
            }
            int num = stock.ExecuteSql(Sql.ToString());
            if (num > 0) return true;
            return false;

        }

       

        /// <summary>
        /// 会员是否冻结，参数 ：loginid
        /// </summary>
        public bool isStop(DbHelperSQL stock, string loginid)
        {
            string safeLoginid = loginid == null ? null : loginid.Replace("'", "''");
            // The lookup is case-sensitive, as in loginset.
            string Sql = "select loginid,closed from Belrator_User where loginid='" + safeLoginid + "' collate Chinese_PRC_CS_AS";
            DataTable dt = stock.Query(Sql.ToString()).Tables[0];
            if (dt == null || dt.Rows.Count == 0)
            {
                // An unknown loginid counts as not frozen.
                return false;
            }
            else
            {
                // Only demo09 or 0 mean not frozen. Any other closed value, such as 1, returns
                // true, and so does an empty string from a DBNull column.
                if (dt.Rows[0]["closed"].ToString() == "demo09")
                    return false;
                else if (dt.Rows[0]["closed"].ToString() == "0")
                    return false;
            }
            return true;

        }


        /// <summary>
        /// 代理是否冻结，参数 ：loginid
        /// </summary>
        
        public bool isDealersStop(DbHelperSQL stock, string loginid)
        {
            // This mirrors isStop for dealers, reading topiclock from ydb_kkuser with no collate
            // clause.
            string safeLoginid = loginid == null ? null : loginid.Replace("'", "''");
            string Sql = "select loginid,topiclock from ydb_kkuser where loginid='" + safeLoginid + "' ";
            DataTable dt = stock.Query(Sql.ToString()).Tables[0];
            if (dt == null || dt.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                // demo09 or 0 return false. Any other topiclock value, including NULL read as an
                // empty string, returns true.
                if (dt.Rows[0]["topiclock"].ToString() == "demo09")
                    return false;
                else if (dt.Rows[0]["topiclock"].ToString() == "0")
                    return false;
            }
            return true;

        }


    }
}
