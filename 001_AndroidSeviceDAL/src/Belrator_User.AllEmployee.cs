/*
 * Reads one page of rows from Belrator_User through the supplied DbHelperSQL, with the query
 * chosen by an edition name. In each matched branch, pid may add a UserID prefix condition, a
 * count query sets recordCount, and a top-N query over row_number is built. That page query runs
 * after the switch, and its first table is returned.
 */
using System;
using System.Linq;
using AndroidSevice.Common;
using AndroidSevice.Model;
using AndroidSevice.DAL;
using Maticsoft.DBUtility;
using System.Data;
using Maticsoft.DBUtility;
using System.Data.SqlClient;
using System.Data.Sql;

namespace AndroidSevice.DAL
{
    public partial class Belrator_User
    {

        /// <summary>
        /// 分页获取员工，可按编号前缀筛选
        /// </summary>
        public DataTable GetAllEmployee(DbHelperSQL stock, string editionname, string pid, int pageSize, int pIndex, ref int recordCount, string order)
        {

            DataTable dt = new DataTable();
      
            // strWhere holds an optional UserID LIKE fragment, and str5 stays empty but is joined
            // onto the queries next to it.
            string strWhere = "";
            string str5 = "";
            string strSql = "";

            // An edition name with no matching case leaves strSql empty and recordCount unchanged.
            switch (editionname)
            {
                case "零售版":
                case "分销1+1":
                case "分销1+2":
                case "分销1+3":
                case "分销1+4":
                case "分销1+5":
                case "分销1+6":
                case "分销1+7":
                case "分销1+8":
                case "电商版":
                case "餐饮版（完整版）":
                case "餐饮版（精简版）":
                case "教育版":
                case "零售2.0版":
                case "零售2.0连锁版":
                case "联营版":
                case "全渠道":
                case "账号绑定仓库分配":
                case "商品分配联营商":
                case "快糖课程管理":
                case "加盟店服务订单":
                case "加盟店财务系统":
                case "加盟店进销存系统":
                case "加盟店收银系统":
                case "无人终端":
                case "零售2.0":
                case "KA餐饮连锁":
                case "云课堂":
                case "连锁总部":
                case "1+8分销":
                case "迷你版":
                    // A null or empty pid adds no prefix filter, and single quotes in pid are
                    // doubled before it goes into the LIKE pattern.
                    if (!string.IsNullOrEmpty(pid))
                    {
                        strWhere = " and  UserID like '" + pid.Replace("'", "''") + "%'";
                    }

                    // For example, pageSize 20 and pIndex 3 keep only rows with RowNumber above
                    // 40, and top 20 returns at most 20 of them.
                    strSql = "select top " + pageSize + " * from (select *,row_number()over(" + strWhere + " " + str5 + ")as RowNumber from Belrator_User) as a where RowNumber>" + (pageSize * (pIndex - 1)) + strWhere + " " + str5 + "";
                    string sqlCount = "select count(*) from Belrator_User where " + strWhere + str5 + "";
                    DataTable dtCount = stock.Query(sqlCount).Tables[0];
                    // The total is read from the first cell of the first row and parsed as an int.
                    recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                    break;

                case "企业微信版本":
                    // This branch calls pid.Trim(), so a null pid throws here, and a pid of only
                    // whitespace adds no filter.
                    if (pid.Trim() != "")
                        strWhere = " and  UserID like '" + pid.Replace("'", "''") + "%'";
                    strSql = "select top " + pageSize + " * from (select *,row_number()over(" + strWhere + " " + str5 + ")as RowNumber from Belrator_User) as a where RowNumber>" + (pageSize * (pIndex - 1)) + strWhere + " " + str5 + "";
                    // This count query uses strWhere alone, without str5.
                    string sqlCon = "select count(*)from Belrator_User where " + strWhere;
                    DataTable dtCon = stock.Query(sqlCon).Tables[0];
                    recordCount = int.Parse(dtCon.Rows[0][0].ToString());
                    break;
            }

            dt = stock.Query(strSql).Tables[0];


            return dt;
        }

    }
}
