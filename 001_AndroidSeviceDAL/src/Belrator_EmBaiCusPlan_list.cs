/*
 * Builds T-SQL text and runs it through the DbHelperSQL instance passed to each method. It handles
 * plan header rows in Belrator_EmBaiCusPlan_list and their detail rows in Belrator_WorkPlan_list.
 * String values are placed between single quotes after SqlText doubles any quote inside them,
 * while the int day count is appended unquoted. A header is soft-deleted by setting Deleted = '1'
 * once deldata finds no detail rows left for its bill.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using System.Text.RegularExpressions;//Please add references
using AndroidSevice.Model;

namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Belrator_EmBaiCusPlan_list
	/// </summary>
	public class Belrator_EmBaiCusPlan_list
	{
		public int Add(DbHelperSQL stock,AndroidSevice.Model.Belrator_EmBaiCusPlan_list model)
		{
			StringBuilder strSql=new StringBuilder();
			StringBuilder strSql1=new StringBuilder();
			StringBuilder strSql2=new StringBuilder();
			if (model.Billid != null)
			{
				strSql1.Append("Billid,");
				strSql2.Append("'" + SqlText(model.Billid) + "',");
			}
			if (model.Customerid != null)
			{
				strSql1.Append("Customerid,");
				strSql2.Append("'" + SqlText(model.Customerid) + "',");
			}
			if (model.CustomerName != null)
			{
				strSql1.Append("CustomerName,");
				strSql2.Append("'" + SqlText(model.CustomerName) + "',");
			}
			if (model.Comment != null)
			{
				strSql1.Append("Comment,");
				strSql2.Append("'" + SqlText(model.Comment) + "',");
			}
			if (model.Deleted != null)
			{
				strSql1.Append("Deleted,");
				strSql2.Append("'" + SqlText(model.Deleted) + "',");
			}
			if (model.Isstop != null)
			{
				strSql1.Append("Isstop,");
				strSql2.Append("'" + SqlText(model.Isstop) + "',");
			}
			strSql.Append("insert into Belrator_EmBaiCusPlan_list(");
			strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
			strSql.Append(") ");
			strSql.Append(";select @@IDENTITY");
			object obj = stock.GetSingle(strSql.ToString());
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}

        public DataSet GetCYList(DbHelperSQL stock, string typeid)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns at most 20 non-deleted headers for the customer, newest Billid first, each
            // with a text row number. Period joins the start date as yyyy/MM/dd with the last five
            // characters (MM-dd) of the end date's yyyy-MM-dd form. TypeName and FrToTitle are
            // constants.
            strSql.Append(" select top 20 cast(row_number() over(order by Billid desc) as nvarchar(20)) as rowid,Billid,(replace(convert(varchar(10),StrDate,120),'-','/')+'-'+right(convert(varchar(10),EndDate,120),5)) as Period,'106' TypeName,'售后' FrToTitle,Comment ");
            // The typeid argument is compared with Customerid.
            strSql.Append(" from [Belrator_EmBaiCusPlan_list] Where Deleted = '0' and Customerid ='" + SqlText(typeid) + "'");
            return stock.Query(strSql.ToString());

        }

        //删除计划明细
        public bool deldata(DbHelperSQL stock, string billid,string cusid,string num)
        {
            // Removes the bill's and customer's Plan_Type '3' detail rows whose StrDate begins
            // with num, matched as a LIKE prefix.
            string sql = "delete [Belrator_WorkPlan_list] where billid='" + SqlText(billid) + "' and customerid='" + SqlText(cusid) + "' and StrDate like'" + SqlText(num) + "%' and Plan_Type='3';";
            bool flag = stock.ExecuteSql(sql) > 0 ? true : false;
            // The header is only examined when at least one detail row was deleted; otherwise the
            // method returns false.
            if (flag)
            { 
                //先查询表里面是否还有数据，如果有就不要更新表头了
                sql = "delete [Belrator_WorkPlan_list] where billid='" + SqlText(billid) + "' and customerid='" + SqlText(cusid) + "' and StrDate like'" + SqlText(num) + "%' and Plan_Type='3';";
                sql = sql + "select  top 1 * from [Belrator_WorkPlan_list] where billid='" + SqlText(billid) + "'";

                // In this batch only the select returns rows, so it becomes Tables[0]. No rows
                // there means the bill has no detail rows left of any type or customer.
                System.Data.DataTable Data = stock.Query(sql).Tables[0];
                if (Data.Rows.Count < 1)
                {
                    // When this runs, flag reflects the header update instead of the detail
                    // delete.
                    sql = "update  [Belrator_EmBaiCusPlan_list] set Deleted ='1' where billid='" + SqlText(billid) + "'";
                    flag = stock.ExecuteSql(sql) > 0 ? true : false;
                }
            }
            return flag;
        }

        public bool saveEmBaiCusPlan(DbHelperSQL stock, string billid, string strdate, string enddate, string typeid, string typename, int days)
        {
            // Positional insert with no column list, so the value order must match the table's
            // column order exactly. The fixed values '1', '0', '0' and the empty strings are
            // written as they are.
            string sql = "insert into   [Belrator_EmBaiCusPlan_list] values('" + SqlText(strdate) + "','" + SqlText(enddate) + "','1','" + SqlText(typeid) + "','" + SqlText(typename) + "','0','0',"+ days+" ,'','"+ SqlText(billid) + "','','')";
            return stock.ExecuteSql(sql) > 0 ? true : false;
        }
        //查询业务计划表头信息
        public DataTable GetEmBaiCusPlanById(DbHelperSQL stock, string billid)
        {
            // Returns at most one row for the bill, or an empty table when none matches.
            string sql = "select top 1 * from  [Belrator_EmBaiCusPlan_list] where Billid='" + SqlText(billid) + "'";
            System.Data.DataTable Data = stock.Query(sql).Tables[0];
            return Data;
        }

        private static string SqlText(object value)
        {
            // A null argument becomes an empty string, so it matches an empty column value rather
            // than SQL NULL.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

	}
}
