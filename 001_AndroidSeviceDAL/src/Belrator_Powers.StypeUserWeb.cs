/*
 * Builds one page of Powers records for a permission screen, with the visible rows chosen by the
 * caller's user id and user group. Each method maps EditionName to a table and filter. It counts
 * the matching rows into recordCount, then builds a "top N where ID not in (top skip)" query for
 * the requested page. Each returned row becomes a Powers model, and ZID 1 or 2 becomes a folder or
 * file label. GetStypeUserWeb also takes a caller-supplied condition and treats an empty ParId as
 * the top level, while GetFZStypeUserWeb takes no extra condition and drops the parent filter for
 * an empty ParId. User and parent ids are quote-doubled by EscapeSqlText before they go into the
 * query text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Data.SqlClient;
using AndroidSevice.Model;
using AndroidSevice.Common;
namespace AndroidSevice.DAL
{
    public partial class Belrator_Powers
    {

        /// <summary>
        /// 权限管理
        /// </summary>
        /// <param name="stock">连接方法</param>
        /// <param name="EditionName">版本名</param>
        /// <param name="pageSize">每页显示数量</param>
        /// <param name="pIndex">当前页码</param>
        /// <param name="recordCount">返回数据链数</param>
        /// <param name="sqlWhere">查询条件</param>
        /// <param name="order">查询排序</param>
        /// <param name="ParId">目录id</param>
        /// <param name="UserId">当前用户id</param>
        /// <param name="ZT">状态</param>
        /// <returns></returns>
        public List<Powers> GetStypeUserWeb(Maticsoft.DBUtility.DbHelperSQL stock, string EditionName, int pageSize, int pIndex, ref int recordCount, string sqlWhere, string order, string ParId, string UserId, string ZT)
        {
            string sql_paging_ConditionField = "";
            string sql_paging_selectField = "";
            string sql_paging_tablename = "";
            string sql_paging_orderField = "";
            string sql_paging_tj = "";
            string sql = "";
            // userCode is the escaped id, used inside quoted literals. The admin check below still
            // compares the raw UserId.
            string userCode = EscapeSqlText(UserId);
            // A null ParId also takes this branch. The escaped null joins as empty text, which
            // gives a.Parid='', and unlike the isnull test below, that does not match NULL
            // parents.
            if (ParId != "")
                sql_paging_ConditionField = " and " + "a.Parid" + "='" + EscapeSqlText(ParId) + "'";
            // An empty ParId lists the top level, because isnull treats a NULL parent and an empty
            // parent alike.
            if (ParId == "")
                sql_paging_ConditionField = " and " + "isnull(a.Parid,'')=''";
            // Only the listed edition names set a table. With any other name every branch below is
            // skipped, so sql is still empty when it reaches the final query.
            switch (EditionName)
            {
                case "账号管理":
                case "教师管理":
                case "学生管理":
                case "关系管理":
                case "学科管理":
                case "班级管理":
                case "科目管理":
                case "学期管理":
                case "部门管理":
                case "班级调整":
                case "章科设置":
                case "授课计划":
                case "权限管理":
                case "学科教师":
                case "领用记录":
                    sql_paging_tablename = "Powers";
                    sql_paging_selectField = "*";
                    // The outer select keeps only Ptypeid=1 rows, and ZId orders both the skipped
                    // set and the page, so each page continues from the previous one.
                    sql_paging_tj = "Ptypeid=1";
                    sql_paging_orderField = "ZId";
                    break;
                default:
                    break;
            }
            if (sql_paging_tablename != "")
            {
                // User id "1" is matched as text. This branch counts and lists only the rows whose
                // Pusercode equals that id.
                if (UserId == "1")//判断是否是admin
                {
                    // sqlWhere goes in through {0} exactly as given, after " and ". It must be a
                    // complete condition, such as 1=1, because an empty value leaves a dangling
                    // "and".
                    string admin_paging_paging_sql = string.Format("select count(*) from " + sql_paging_tablename + " as a where a.Pusercode='" + userCode + "'" + sql_paging_ConditionField + " and {0}", sqlWhere);
                    DataTable admin_paging_data = stock.Query(admin_paging_paging_sql).Tables[0];
                    // recordCount is the first cell of the count result, parsed as an int.
                    recordCount = int.Parse(admin_paging_data.Rows[0][0].ToString());
                    // With pageSize 20 and pIndex 3, the inner "top 40" removes the first 40 IDs
                    // by ZId and the outer "top 20" returns rows 41 to 60. With pIndex 1 the inner
                    // query is "top 0", which removes nothing.
                    sql = string.Format("select top {0} " + sql_paging_selectField + ", " + sql_paging_orderField + " from " + sql_paging_tablename + " where " + sql_paging_tablename + "." + sql_paging_tj +
" and ID in (select a.ID from " + sql_paging_tablename + " as a where a.Pusercode='" + userCode + "'" + sql_paging_ConditionField + " and {3}" +
") and ID not in (select top {1} a.ID from " + sql_paging_tablename + " as a where a.Pusercode='" + userCode + "'" + sql_paging_ConditionField + " and {3}" +
" order by {2}) order by {2}", pageSize, (pageSize * (pIndex - 1)), sql_paging_orderField, sqlWhere);
                }
                else
                {
                    // groupName is whatever stock.sqltoname returns for column index 0 of this
                    // User_UserGroup lookup by ID. The branches below compare that text with "1"
                    // and with the teacher label.
                    string GetuserSql = "select * from [User_UserGroup] where ID='" + userCode + "' ";
                    string groupName = stock.sqltoname(GetuserSql, 0);//获取组名
                    // Group "1" sees every Ptypeid=1 row, with no Pusercode filter, so recordCount
                    // covers all owners.
                    if (groupName == "1")
                    {
                        string paging_sql = string.Format("select count(*) from Powers as a where a.Ptypeid=1" + sql_paging_ConditionField + " and {0}", sqlWhere);
                        DataTable data = stock.Query(paging_sql).Tables[0];
                        recordCount = int.Parse(data.Rows[0][0].ToString());
                        sql = string.Format("select top {0} " + sql_paging_tablename + "." + sql_paging_selectField + ", " + sql_paging_orderField + " from " + sql_paging_tablename + " where " + sql_paging_tj +
" and ID in (select a.ID from Powers as a where a.Ptypeid=1" + sql_paging_ConditionField + " and {3}" +
") and ID not in (select top {1} a.ID from Powers as a where a.Ptypeid=1" + sql_paging_ConditionField + " and {3}" +
" order by {2}) order by {2}", pageSize, (pageSize * (pIndex - 1)), sql_paging_orderField, sqlWhere);
                    }
                    else if (groupName == "老师")
                    {
                        // This query text matches the group "1" branch exactly, so an edit to
                        // either branch must be copied to keep the two groups alike.
                        string paging_sql = string.Format("select count(*) from Powers as a where a.Ptypeid=1" + sql_paging_ConditionField + " and {0}", sqlWhere);
                        DataTable data = stock.Query(paging_sql).Tables[0];
                        recordCount = int.Parse(data.Rows[0][0].ToString());
                        sql = string.Format("select top {0} " + sql_paging_tablename + "." + sql_paging_selectField + ", " + sql_paging_orderField + " from " + sql_paging_tablename + " where " + sql_paging_tj +
" and ID in (select a.ID from Powers as a where a.Ptypeid=1" + sql_paging_ConditionField + " and {3}" +
") and ID not in (select top {1} a.ID from Powers as a where a.Ptypeid=1" + sql_paging_ConditionField + " and {3}" +
" order by {2}) order by {2}", pageSize, (pageSize * (pIndex - 1)), sql_paging_orderField, sqlWhere);
                    }
                    else
                    {
                        // Any other group falls back to the owner filter on Pusercode, the same as
                        // admin. Here the select list is prefixed with the table name.
                        string paging_sql = string.Format("select count(*) from " + sql_paging_tablename + " as a where a.Pusercode='" + userCode + "'" + sql_paging_ConditionField + " and {0}", sqlWhere);
                        DataTable data = stock.Query(paging_sql).Tables[0];
                        recordCount = int.Parse(data.Rows[0][0].ToString());
                        sql = string.Format("select top {0} " + sql_paging_tablename + "." + sql_paging_selectField + ", " + sql_paging_orderField + " from " + sql_paging_tablename + " where " + sql_paging_tj +
" and ID in (select a.ID from " + sql_paging_tablename + " as a where a.Pusercode='" + userCode + "'" + sql_paging_ConditionField + " and {3}" +
") and ID not in (select top {1} a.ID from " + sql_paging_tablename + " as a where a.Pusercode='" + userCode + "'" + sql_paging_ConditionField + " and {3}" +
" order by {2}) order by {2}", pageSize, (pageSize * (pIndex - 1)), sql_paging_orderField, sqlWhere);
                    }
                }
            }
            // The page comes from the first table of the result, and each of its rows is mapped
            // below.
            DataTable ddb = stock.Query(sql).Tables[0];

            List<Powers> list = new List<Powers>();
            for (int i = 0; i < ddb.Rows.Count; i++)
            {
                //遍历行
                Powers model = new Powers();
                // Columns are read by name, so a missing column throws ArgumentException. A DBNull
                // value becomes an empty string through ToString.
                model.Parid = ddb.Rows[i]["Parid"].ToString();
                model.Psonnum = ddb.Rows[i]["Psonnum"].ToString();
                model.Pusercode = ddb.Rows[i]["Pusercode"].ToString();
                model.Ptypeid = ddb.Rows[i]["Ptypeid"].ToString();
                model.Pcode = ddb.Rows[i]["Pcode"].ToString();
                model.PfullName = ddb.Rows[i]["PfullName"].ToString();
                // ZID is compared as text. 1 gives the folder label, 2 gives the file label, and
                // anything else, NULL included, gives "".
                if (ddb.Rows[i]["ZID"].ToString() == "1")
                    model.PZT = "文件夹";
                else if (ddb.Rows[i]["ZID"].ToString() == "2")
                    model.PZT = "文件";
                else
                    model.PZT = "";
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 权限管理(分页)
        /// </summary>
        /// <param name="stock">连接方法</param>
        /// <param name="EditionName">版本名</param>
        /// <param name="pageSize">每页显示数量</param>
        /// <param name="pIndex">当前页码</param>
        /// <param name="recordCount">返回数据链数</param>
        /// <param name="ParId">目录id</param>
        /// <param name="UserId">当前用户id</param>
        /// <param name="ZT">状态</param>
        /// <returns></returns>
        public List<Powers> GetFZStypeUserWeb(Maticsoft.DBUtility.DbHelperSQL stock, string EditionName, int pageSize, int pIndex, ref int recordCount, string ParId, string UserId, string ZT)
        {
            string sql_paging_ConditionField = "";
            string sql_paging_selectField = "";
            string sql_paging_tablename = "";
            string sql_paging_orderField = "";
            string sql_paging_tj = "";
            string sql = "";
            string userCode = EscapeSqlText(UserId);
            // Unlike GetStypeUserWeb, an empty ParId adds no parent condition here, so rows at
            // every level are returned.
            if (ParId != "")
                sql_paging_ConditionField = " and " + "a.Parid" + "='" + EscapeSqlText(ParId) + "'";
            // Five edition names lead to the Powers table here, fewer than the list in
            // GetStypeUserWeb.
            switch (EditionName)//比对版本名
            {
                case "账号管理":
                case "教师管理":
                case "学生管理":
                case "关系管理":
                case "学科管理":
                    sql_paging_tablename = "Powers";
                    sql_paging_selectField = "*";
                    sql_paging_tj = "Ptypeid=1";
                    sql_paging_orderField = "ZId";
                    break;
                default:
                    break;
            }
            if (sql_paging_tablename != "")
            {
                if (UserId == "1")//判断是否是admin
                {
                    // Here the count is wrapped in the same outer Ptypeid=1 filter as the page
                    // query, so recordCount and the page use the same row set.
                    string admin_paging_sql = "select count(*) from " + sql_paging_tablename + " where " + sql_paging_tj +
" and ID in (select a.ID from " + sql_paging_tablename + " as a where a.Pusercode='" + userCode + "'" + sql_paging_ConditionField + ")";
                    DataTable admin_data = stock.Query(admin_paging_sql).Tables[0];
                    recordCount = int.Parse(admin_data.Rows[0][0].ToString());
                    // No caller condition applies here, so the format uses only {0} to {2}. The
                    // skip arithmetic is the same: pageSize 10 and pIndex 2 skip 10 rows and
                    // return the next 10.
                    sql = string.Format("select top {0} " + sql_paging_selectField + ", " + sql_paging_orderField + " from " + sql_paging_tablename + " where " + sql_paging_tj +
" and ID in (select a.ID from " + sql_paging_tablename + " as a where a.Pusercode='" + userCode + "'" + sql_paging_ConditionField +
") and ID not in (select top {1} a.ID from " + sql_paging_tablename + " as a where a.Pusercode='" + userCode + "'" + sql_paging_ConditionField +
" order by {2}) order by {2}", pageSize, (pageSize * (pIndex - 1)), sql_paging_orderField);
                }
                else
                {
                    string sonSql = "select * from [User_UserGroup] where ID='" + userCode + "' ";
                    // The group lookup is the same as in GetStypeUserWeb, and groupName chooses
                    // among the same three branches.
                    string groupName = stock.sqltoname(sonSql, 0);
                    // Group "1" and the teacher branch below see every Ptypeid=1 row. Their count
                    // uses the outer filter, like the admin count.
                    if (groupName == "1")
                    {
                        string paging_sql = "select count(*) from " + sql_paging_tablename + " where " + sql_paging_tj +
" and ID in (select a.ID from Powers as a where a.Ptypeid=1" + sql_paging_ConditionField + ")";
                        DataTable data = stock.Query(paging_sql).Tables[0];
                        recordCount = int.Parse(data.Rows[0][0].ToString());
                        sql = string.Format("select top {0} " + sql_paging_selectField + ", " + sql_paging_orderField + " from " + sql_paging_tablename + " where " + sql_paging_tj +
" and ID in (select a.ID from Powers as a where a.Ptypeid=1" + sql_paging_ConditionField +
") and ID not in (select top {1} a.ID from Powers as a where a.Ptypeid=1" + sql_paging_ConditionField +
" order by {2}) order by {2}", pageSize, (pageSize * (pIndex - 1)), sql_paging_orderField);
                    }
                    else if (groupName == "老师")
                    {
                        string paging_sql = "select count(*) from " + sql_paging_tablename + " where " + sql_paging_tj +
" and ID in (select a.ID from Powers as a where a.Ptypeid=1" + sql_paging_ConditionField + ")";
                        DataTable data = stock.Query(paging_sql).Tables[0];
                        recordCount = int.Parse(data.Rows[0][0].ToString());
                        sql = string.Format("select top {0} " + sql_paging_selectField + ", " + sql_paging_orderField + " from " + sql_paging_tablename + " where " + sql_paging_tj +
" and ID in (select a.ID from Powers as a where a.Ptypeid=1" + sql_paging_ConditionField +
") and ID not in (select top {1} a.ID from Powers as a where a.Ptypeid=1" + sql_paging_ConditionField +
" order by {2}) order by {2}", pageSize, (pageSize * (pIndex - 1)), sql_paging_orderField);
                    }
                    else
                    {
                        // Other groups are limited to their own Pusercode rows, again counted
                        // through the outer Ptypeid=1 filter.
                        string paging_sql = "select count(*) from " + sql_paging_tablename + " where " + sql_paging_tj +
" and ID in (select a.ID from " + sql_paging_tablename + " as a where a.Pusercode='" + userCode + "'" + sql_paging_ConditionField + ")";
                        DataTable data = stock.Query(paging_sql).Tables[0];
                        recordCount = int.Parse(data.Rows[0][0].ToString());
                        sql = string.Format("select top {0} " + sql_paging_tablename + "." + sql_paging_selectField + ", " + sql_paging_orderField + " from " + sql_paging_tablename + " where " + sql_paging_tj +
" and ID in (select a.ID from " + sql_paging_tablename + " as a where a.Pusercode='" + userCode + "'" + sql_paging_ConditionField +
") and ID not in (select top {1} a.ID from " + sql_paging_tablename + " as a where a.Pusercode='" + userCode + "'" + sql_paging_ConditionField +
" order by {2}) order by {2}", pageSize, (pageSize * (pIndex - 1)), sql_paging_orderField);
                    }
                }
            }
            // The page is read through stock.sql_table into a fresh table, and the table that call
            // returns replaces ddb.
            DataTable ddb = new DataTable();
            ddb = stock.sql_table(sql, ddb);

            List<Powers> list = new List<Powers>();
            for (int i = 0; i < ddb.Rows.Count; i++)
            {
                //遍历行
                Powers model = new Powers();
                model.Parid = ddb.Rows[i]["Parid"].ToString();
                model.Psonnum = ddb.Rows[i]["Psonnum"].ToString();
                model.Pusercode = ddb.Rows[i]["Pusercode"].ToString();
                model.Ptypeid = ddb.Rows[i]["Ptypeid"].ToString();
                model.Pcode = ddb.Rows[i]["Pcode"].ToString();
                model.PfullName = ddb.Rows[i]["PfullName"].ToString();
                // The ZID labels follow the same rule as GetStypeUserWeb: 1 is folder, 2 is file,
                // and anything else is empty.
                if (ddb.Rows[i]["ZID"].ToString() == "1")
                    model.PZT = "文件夹";
                else if (ddb.Rows[i]["ZID"].ToString() == "2")
                    model.PZT = "文件";
                else
                    model.PZT = "";
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal, turning O'Neil
        /// into O''Neil. Null returns null, which joins into the query as empty text.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
