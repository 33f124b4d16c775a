/*
 * Data access for the `Belrator_PtypeCollection` table, run through a `DbHelperSQL` passed into
 * every method. Each method builds one SQL string by concatenation and hands it to that helper's
 * `Query`, `ExecuteSql` or `Exists`. Text values are quoted and have single quotes doubled before
 * they are embedded in the SQL. The paged lookup builds a page query and a matching row count only
 * for the edition names it lists. The write methods report whether any row was affected.
 */
using System;
using System.Data;
using System.Text;
using AndroidSevice.Common;
using System.Web;
using System.Data.SQLite;
using XiWa;
using XiWa.HashObject;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_PtypeCollectionEntity
    /// </summary>
    public class PtypeCollectionDal
    {
        #region  ExtensionMethod

        /// <summary>
        /// 获得对象数据列表
        /// </summary>
        public IHashObjectList GetAList(Maticsoft.DBUtility.DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // strWhere is appended right after the table name as raw SQL, so the caller supplies
            // the whole clause including its "where" keyword, or an empty string for all rows.
            strSql.Append("select * from `Belrator_PtypeCollection` " + strWhere);
            DataTable ds = stock.Query(strSql.ToString()).Tables[0];
            // The first table of the query result is turned into the hash-object list by the
            // helper.
            return stock.DataTableToObjectList(ds);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetAListTable(Maticsoft.DBUtility.DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" from `Belrator_PtypeCollection` " + strWhere);
            return stock.Query(strSql.ToString()).Tables[0];
        }
        /// <summary>
        /// 获取分页数据
        /// </summary>
        public DataTable GetAListTable(Maticsoft.DBUtility.DbHelperSQL stock, string fullname, string loginname, string usercode, string editionname, int pageSize, int pIndex, ref int recordCount, string order)
        {
            #region
            StringBuilder strSql = new StringBuilder();
            string strWhere = string.Empty;
            switch (editionname)
            {
                case "中国大陆":
                case "秘鲁":
                case "泰国":
                case "塞内加尔":
                case "布隆迪":
                case "肯尼亚":
                case "美国":
                case "中国香港":
                case "中国台湾":
                case "中国澳门":
                case "厄瓜多尔":
                case "危地马拉":
                case "墨西哥":
                case "印度":
                case "洪都拉斯":
                case "印度尼西亚":
                case "埃塞俄比亚":
                case "卢旺达":
                case "加拿大":
                case "多米尼加共和国":
                case "喀麦隆":
                case "坦桑尼亚":
                case "尼加拉瓜":
                case "乌干达":
                case "苏丹":
                case "也门":
                case "刚果民主共和国":
                case "阿塞拜疆":
                case "科特迪瓦":
                case "巴布亚新几内亚":
                case "马来西亚":
                case "巴西":
                case "巴拿马": 
                // Each non-empty filter adds an " and ... like '%value%'" substring match.
                // Doubling single quotes keeps the value inside its literal, so "O'Neil" becomes
                // 'O''Neil'.
                if (!string.IsNullOrEmpty(fullname))
                    strWhere += " and fullname like '%" + fullname.Replace("'", "''") + "%'";
                if (!string.IsNullOrEmpty(loginname))
                    strWhere += " and LoginName like '%" + loginname.Replace("'", "''") + "%'";
                if (!string.IsNullOrEmpty(usercode))
                    strWhere += " and UserCode like '%" + usercode.Replace("'", "''") + "%'";

                //数据库分页
                strSql.Append("select top " + pageSize + " * from `Belrator_PtypeCollection` ");
                strSql.Append(" where Nub not in ( ");
                strSql.Append("select top " + (pageSize * (pIndex - 1)) + " Nub from `Belrator_PtypeCollection` ");
                // order is raw SQL (such as an order by clause) appended both inside the subquery
                // and after the outer filter. The two orders must match, or the skipped rows and
                // the shown rows would be ranked differently.
                strSql.Append(" where 1=1 " + strWhere + order + ") " + strWhere + order);

                // The count uses the same filter without paging, so recordCount is the total
                // number of matching rows across all pages.
                string cc = "Select count(1) FROM `Belrator_PtypeCollection` where 1=1" + strWhere;
                DataTable ddd = stock.Query(cc).Tables[0];
                // The first cell of the count result is parsed as an int.
                recordCount = int.Parse(ddd.Rows[0][0].ToString());
                break;
            #endregion
                #region 
                case "捷克":
                case "俄罗斯":
                case "丹麦":
                case "新西兰":
                case "奥地利":
                case "比利时":
                case "立陶宛":
                case "发发":
                case "卢森堡":
                case "爱沙尼亚":
                case "保加利亚":
                case "拉脱维亚":
                case "匈牙利":
                case "阿联酋":
                case "印度洋诸岛":
                case "哥斯达黎加":
                case "印度尼西亚爪哇岛":
                case "墨西哥恰帕斯":
                case "巴基斯坦":
                case "乌克兰":
                case "意大利":
                case "西班牙":
                case "科威特":
                case "斯洛伐克":
                case "土耳其":
                case "挪威":
                case "瑞典":
                case "斯洛文尼亚":
                case "波兰":
                case "芬兰":
                case "白俄罗斯":
                if (!string.IsNullOrEmpty(fullname))
                    strWhere += " and fullname like '%" + fullname.Replace("'", "''") + "%'";
                if (!string.IsNullOrEmpty(loginname))
                    strWhere += " and LoginName like '%" + loginname.Replace("'", "''") + "%'";
                if (!string.IsNullOrEmpty(usercode))
                    strWhere += " and UserCode like '%" + usercode.Replace("'", "''") + "%'";
                //数据库分页
                strSql.Append("select top " + pageSize + " * from `Belrator_PtypeCollection` ");
                strSql.Append(" where Nub not in ( ");
                strSql.Append("select top " + (pageSize * (pIndex - 1)) + " Nub from `Belrator_PtypeCollection` ");
                strSql.Append(" where 1=1 " + strWhere + order + ") " + strWhere + order);

                string cc1 = "Select count(1) FROM `Belrator_PtypeCollection` where 1=1" + strWhere;
                DataTable ddd1 = stock.Query(cc1).Tables[0];
                recordCount = int.Parse(ddd1.Rows[0][0].ToString());
                break;
            #endregion
            default:
                break;
            }

            // Runs the page query and returns its first result table.
            return stock.Query(strSql.ToString()).Tables[0];
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Maticsoft.DBUtility.DbHelperSQL stock, AndroidSevice.Model.Belrator_PtypeCollectionEntity model)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            // The column list (strSql1) and the value list (strSql2) grow in step, one column per
            // non-null property. Null properties are left out of the insert, so the table's
            // defaults apply to them.
            if (model.Nub != null)
            {
                strSql1.Append("Nub,");
                strSql2.Append("'" + EscapeLiteral(model.Nub) + "',");
            }
            if (model.LoginId != null)
            {
                strSql1.Append("LoginId,");
                strSql2.Append("'" + EscapeLiteral(model.LoginId) + "',");
            }
            if (model.Ptypeid_ != null)
            {
                strSql1.Append("Ptypeid_,");
                strSql2.Append("'" + EscapeLiteral(model.Ptypeid_) + "',");
            }
            if (model.Createdate != null)
            {
                strSql1.Append("Createdate,");
                strSql2.Append("'" + EscapeLiteral(model.Createdate) + "',");
            }
            strSql.Append("insert into `Belrator_PtypeCollection`(");
            // Drops the trailing comma from each list. If every property is null, both lists are
            // empty, and Remove(-1) throws ArgumentOutOfRangeException before any SQL runs.
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");

            int rows = stock.ExecuteSql(strSql.ToString());
            // Reports true only when the database says at least one row was inserted.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Maticsoft.DBUtility.DbHelperSQL stock, AndroidSevice.Model.Belrator_PtypeCollectionEntity model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update `Belrator_PtypeCollection` set ");
            // Both columns are always written. A null property sets the column to SQL null rather
            // than leaving it unchanged.
            if (model.Ptypeid_ != null)
                strSql.Append("Ptypeid_='" + EscapeLiteral(model.Ptypeid_) + "',");
            else
                strSql.Append("Ptypeid_= null ,");
            if (model.Createdate != null)
                strSql.Append("Createdate='" + EscapeLiteral(model.Createdate) + "',");
            else
                strSql.Append("Createdate= null ,");
            // Every branch above ends with a comma, so the last comma in the string is always the
            // trailing separator before the where clause.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // Rows are matched by LoginId, not by Nub, so every row sharing that LoginId gets the
            // same values. The method returns true if any row was changed.
            strSql.Append(" where LoginId='" + EscapeLiteral(model.LoginId) + "'");

            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(Maticsoft.DBUtility.DbHelperSQL stock, string nub)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select 1 from `Belrator_PtypeCollection` ");
            // A null nub is treated as an empty string instead of failing on Replace.
            strSql.Append(" where Nub='" + (nub ?? string.Empty).Replace("'", "''") + "' ");
            return stock.Exists(strSql.ToString());
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(Maticsoft.DBUtility.DbHelperSQL stock, int nub)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from `Belrator_PtypeCollection` ");
            // The integer is written inside quotes, so the database compares it against Nub as a
            // string literal.
            strSql.Append(" where Nub='" + nub + "'");
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteLogin(Maticsoft.DBUtility.DbHelperSQL stock, string loginid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from `Belrator_PtypeCollection` ");
            // Removes every row for the login id, so the result is true when one or more rows were
            // deleted. A null id is matched as an empty string.
            strSql.Append(" where LoginId='" + (loginid ?? string.Empty).Replace("'", "''") + "'");
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteNub(Maticsoft.DBUtility.DbHelperSQL stock, string nub)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from `Belrator_PtypeCollection` ");
            // Same as Delete, but it takes Nub as text and doubles its quotes instead of
            // formatting an integer.
            strSql.Append(" where Nub='" + (nub ?? string.Empty).Replace("'", "''") + "'");
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(Maticsoft.DBUtility.DbHelperSQL stock, string Numlist)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from `Belrator_PtypeCollection` ");
            // The list text passes through Utils.NumberList before it is placed inside the IN
            // clause. The method returns true if at least one listed Nub was deleted.
            strSql.Append(" where Nub in (" + Utils.NumberList(Numlist) + ")  ");
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion  ExtensionMethod

        /// <summary>
        /// Shared quoting helper for Add and Update. Convert.ToString turns any property type into
        /// text, and doubled single quotes keep that text inside its surrounding quoted literal.
        /// </summary>
        private static string EscapeLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
