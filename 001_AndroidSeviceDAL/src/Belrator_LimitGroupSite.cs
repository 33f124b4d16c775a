/*
 * Reads and maintains price-limit groups in t_new_limitGroupSite and their settings in
 * t_new_limitSetInor, which point back to a group through FGroupId. Each method builds SQL text by
 * concatenation, quoting caller strings through SafeSql, and runs it on the DbHelperSQL instance
 * passed in; InsertGroupLimitSetValue only returns its statement. The list methods page with a TOP
 * / NOT IN pattern and report a total through a ref parameter. The check methods return true when
 * no row already has the given code and name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
using AndroidSevice.Common;
using System.Data.OleDb;
using System.Web.UI.WebControls;
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 门店等级限价类
    /// </summary>
    public class Belrator_LimitGroupSite
    {
        /// <summary>
        /// 门店管理列表展示
        /// </summary>
        public DataTable GetLimitGroupList(DbHelperSQL stock, int pageSize, int pIndex, ref int recordCount)
        {
            string sqlCount = "select * from t_new_limitGroupSite with(nolock) order by FCreateTime;";
            // The total is the row count of a full select rather than COUNT(*), so every row is
            // loaded just to be counted.
            recordCount = stock.Query(sqlCount).Tables[0].Rows.Count;

            // pIndex is 1-based: with pageSize 10 and pIndex 3 the inner select takes 20 FIds,
            // those rows are excluded and up to 10 of the rest are returned by FCreateTime; pIndex
            // 1 gives top 0, so nothing is excluded.
            string sql = "select top " + pageSize + " * from t_new_limitGroupSite with(nolock) where FId not in (select top " + pageSize * (pIndex - 1) + " FId from t_new_limitGroupSite with(nolock)) order by FCreateTime;";

            return stock.Query(sql).Tables[0];
        }

        /// <summary>
        /// 根据条件搜索数据
        /// </summary>
        public DataTable GetLimitListByCode(DbHelperSQL stock, string LimitCode, int pageSize, int pIndex, ref int recordCount)
        {
            // Only effective groups (FEffectStatus = 1) whose code or name contains the search
            // text are counted; {0} fills both LIKE tests, and since only quotes are doubled, % or
            // _ in the text act as wildcards.
            string sqlCount = string.Format("select * from t_new_limitGroupSite WITH(NOLOCK) where FEffectStatus = 1 " + "and (FGroupCode like '%{0}%' or FGroupName like '%{0}%') order by FCreateTime;", SafeSql(LimitCode));

            recordCount = stock.Query(sqlCount).Tables[0].Rows.Count;

            // The page repeats the search filter and skips the pageSize * (pIndex - 1) FIds chosen
            // by the inner select.
            string sql = string.Format("select top " + pageSize + " * from t_new_limitGroupSite WITH(NOLOCK) where FEffectStatus = 1 and " +
                        "(FGroupCode like " + "'%{0}%'" + " or FGroupName like " + "'%{0}%'" + ") " +
                        "and FId not in (select top " + pageSize * (pIndex - 1) + " FId from " +
                        "t_new_limitGroupSite WITH(NOLOCK) where FGroupCode like '%{0}%' or FGroupName like '%{0}%' order by FCreateTime DESC)  order by FCreateTime;", SafeSql(LimitCode), pageSize, pageSize * (pIndex - 1));
            return stock.Query(sql).Tables[0];

        }

        /// <summary>
        /// 新增限价组
        /// </summary>
        /// <param name="stock">数据库句柄</param>
        /// <param name="LimitCode">限价组编号</param>
        /// <param name="LimitName">限价组名称</param>
        /// <param name="comment">备注</param>
        public int InsertLimitGroup(DbHelperSQL stock, string LimitCode, string LimitName, string comment)
        {
            int result = 0;
            string sql = string.Empty;

            // New groups start with FEffectStatus 0, so GetLimitListByCode, which filters on 1,
            // does not return them until that status becomes 1; FCreateTime is DateTime.Now
            // formatted in the current culture.
            string inertSql = string.Format("insert into t_new_limitGroupSite(" +
               "FGroupCode," +
               "FGroupName," +
               "FEffectStatus, " +
               "FComment," +
               "FCreateTime) " +
               "values('{0}','{1}','{2}','{3}','{4}');", SafeSql(LimitCode), SafeSql(LimitName), 0, SafeSql(comment), DateTime.Now.ToString());

            result = stock.ExecuteSql(inertSql);

            if (result > 0)
            {
                // The read-back takes Rows[0] of rows matching code and name, so it depends on the
                // insert above being visible; the method returns the insert's affected-row count.
                sql = @"select * from t_new_limitGroupSite where FGroupCode = '" + SafeSql(LimitCode) + "' and FGroupName = '" + SafeSql(LimitName) + "';";
                DataTable result_db = stock.Query(sql).Tables[0];

                string createTime = result_db.Rows[0]["FCreateTime"].ToString();

                sql = sql.TrimEnd(';') + " and FCreateTime >= '" + createTime + "' ;";

                stock.ExecuteSql(sql);
            }

            return result;
        }


        /// <summary>
        /// 返回限价组用户自定义的设置数据
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetListGroupLimitPage(DbHelperSQL stock, string strWhere, int pageSize, int pIndex, ref int recordCount, string order,string sort)
        {
            // 初始化
            string SqlRecord = "select * from t_new_limitSetInor where FGroupId = '" + SafeSql(sort) + "';";

            DataTable tem = stock.Query(SqlRecord).Tables[0];
            // recordCount counts every setting row whose FGroupId equals the sort argument,
            // independent of strWhere.
            recordCount = tem.Rows.Count;

            // strWhere and order go in as written, in both inner and outer query, so they must be
            // valid SQL fragments; for example pageSize 20 and pIndex 2 skip the first 20
            // FInorIds.
            string strSql = "select top " + pageSize + " * from t_new_limitSetInor" +
                    " where FInorId not in (select top " + pageSize * (pIndex - 1) + " FInorId from t_new_limitSetInor where "
                    + strWhere + " order by " + order + ") and "
                    + strWhere + " order by " + order + ";";

            return stock.Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 根据限价组编号新增自定义属性数据
        /// </summary>
        /// <param name="groupid">限价组编号</param>
        /// <param name="limitType">限价属性</param>
        /// <param name="limitName">限价属性名字</param>
        /// <param name="sort">限价属性类型 0 无 1 品牌 2 类别 3 单品</param>
        /// <param name="sortName">类别名称</param>
        /// <param name="limitValue">限价属性值</param>
        /// <returns></returns>
        public string InsertGroupLimitSetValue(string groupid, string limitType,
            string limitName, string sort, string sortName, string limitValue)
        {
            // Nothing is executed here: the insert text is returned for the caller to run, with
            // every value, limitValue included, written as a quoted literal.
            string sql = String.Format("insert into t_new_limitSetInor( FGroupId, FInorKindTaype, FInorKindName, FSortttype, FSortName, FSetValue, Createtime) values ('{0}','{1}','{2}','{3}','{4}','{5}','{6}');", SafeSql(groupid), SafeSql(limitType), SafeSql(limitName), SafeSql(sort), SafeSql(sortName), SafeSql(limitValue), DateTime.Now.ToString());

            return sql;
        }

        /// <summary>
        /// 删除限价组
        /// </summary>
        /// <param name="id">主键Id</param>
        public bool DelLimitGroup(DbHelperSQL stock, string id)
        {
            // One batch deletes the group's settings by FGroupId before the group row itself by
            // FId, both matched to the same id.
            string sql = "delete from t_new_limitSetInor where FGroupId = '" + SafeSql(id) + "';delete from t_new_limitGroupSite where FId = '" + SafeSql(id) +"';";

            int result = stock.ExecuteSql(sql);

            if (result > 0)
                return true;
            else
                return false;
            
        }

        /// <summary>
        /// 删除限价组设置
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="id"></param>
        /// <param name="limitType"></param>
        /// <returns></returns>
        public bool DelLimitGroupSet(DbHelperSQL stock, string id,string limitType,string num)
        {
            // Only settings matching group id, limit type and number together are deleted.
            string sql = "DELETE from t_new_limitSetInor where FGroupId = '" + SafeSql(id) + "' and FInorKindTaype = '" +
                SafeSql(limitType) + "' and FSortValue = '"+SafeSql(num)+"';";

            int result = stock.ExecuteSql(sql);

            if (result > 0)
                return true;
            else
                return false;
            
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="stock">数据句柄</param>
        /// <param name="LimitCode">限价码</param>
        /// <param name="LimitName">限价名称</param>
        /// <param name="comment">备注</param>
        /// <param name="id">限价名称Id</param>
        /// <returns></returns>
        public bool UpdateLimitGroup(DbHelperSQL stock, string LimitCode, string LimitName, string comment, string id)
        {
            // Code, name and comment are overwritten together; FEffectStatus and FCreateTime keep
            // their values.
            string sql = "UPDATE t_new_limitGroupSite set FGroupCode = '" + SafeSql(LimitCode) + "',FGroupName = '" + SafeSql(LimitName) + "',FComment = '" + SafeSql(comment) + "' where FId ='" + SafeSql(id) + "' ;";

            int result = stock.ExecuteSql(sql);

            if (result > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable readLimitGroup(DbHelperSQL stock, string id)
        {
            string sql = "select * from t_new_limitGroupSite WHERE FId ='" + SafeSql(id) + "';";

            return stock.Query(sql).Tables[0]; ;
        }

        /// <summary>
        /// 判断是否重复
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="limitCode">限价组编号</param>
        /// <returns></returns>
        public bool InsertCheckLimitCode(DbHelperSQL stock, string limitCode, string limitName)
        {
            // A duplicate needs both the same code and the same name; a reused code with a
            // different name returns true.
            string sql = "SELECT * from t_new_limitGroupsite where FGroupCode= '" + SafeSql(limitCode) + "' and FGroupName ='" + SafeSql(limitName) + "';";

            DataTable result = stock.Query(sql).Tables[0];

            if (result.Rows.Count > 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// 判断是否重复编号
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="limitCode">限价组编号</param>
        /// <param name="limitName">限价组名字</param>
        /// <returns></returns>
        public bool UpdateCheckLimitCode(DbHelperSQL stock, string limitCode, string limitName,string id)
        {
            // Same test as InsertCheckLimitCode, but the row being edited (FId = id) is excluded,
            // so saving a group with its unchanged code and name returns true.
            string sql = "SELECT * from t_new_limitGroupsite where FGroupCode= '" + SafeSql(limitCode) + "' and FGroupName ='" + SafeSql(limitName) + "' and FId != '" + SafeSql(id) + "';";

            DataTable result = stock.Query(sql).Tables[0];

            if (result.Rows.Count > 0)
                return false;
            else
                return true;
        }
        /// <summary>
        /// 读取所有限价名称
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public DataTable getAllLimitGroup(DbHelperSQL stock)
        {
            // Loads every group with no filter or ordering.
            string sql = "select * from t_new_limitGroupSite ;";

            DataTable result = stock.Query(sql).Tables[0];

            return result;
        }

        /// <summary>
        /// 根据Id查询数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetLimitById(DbHelperSQL stock, string id)
        {
            // Rows with this FId are returned newest first by FCreateTime.
            string sql = "SELECT * from t_new_limitGroupSite where Fid ='" + SafeSql(id) + "' order by FCreateTime desc;";

            DataTable result = stock.Query(sql).Tables[0];

            return result;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SafeSql(string value)
        {
            // Doubles each single quote; null is returned unchanged, and concatenating or
            // formatting it yields empty text.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
