/*
 * Data access for the Plan table, keyed by the integer column Nub. Each method builds one SQL
 * statement as text and runs it through the DbHelperSQL passed in, so the class keeps no state and
 * its calls need no set order. Add and Update turn a Model.Plan into insert or update text, with
 * string values escaped by Quote. GetModel maps one row back into a Model.Plan. The list, count
 * and paging methods append the where and order fragments they are given without changing them.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Plan
    /// 计划表
	/// </summary>
	public class Plan
	{
        public Plan()
		{}
        /// <summary>
        /// 得到自己编号-自动+1
        /// </summary>
        public int GetMaxId(DbHelperSQL stock)
        {
            // Hands the key column and table name to the helper, along with the helper itself; the
            // numbering rule lives in GetMaxID.
            return stock.GetMaxID(stock,"Nub", "Plan"); 
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(DbHelperSQL stock,int Nub)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from Plan");
            // Nub is an int, so only digits or a minus sign can reach the statement here.
            strSql.Append(" where Nub="+ Nub+"");
            return stock.Exists(strSql.ToString());
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one '...' literal, e.g. O'Neil
        /// becomes O''Neil. A null value throws, so every caller checks for null first.
        /// </summary>
        private static string Quote(string value)
        {
            return value.Replace("'", "''");
        }


		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(DbHelperSQL stock, AndroidSevice.Model.Plan model)
		{
			// strSql1 collects column names and strSql2 their quoted values in the same order, so
			// each position in the column list matches the same position in the value list.
			StringBuilder strSql=new StringBuilder();
			StringBuilder strSql1=new StringBuilder();
			StringBuilder strSql2=new StringBuilder();
			// Only non-null fields are inserted; a null field is left out, so the column takes
			// whatever the table gives it. Nub is never written here.
			if (model.EmployeeID != null)
			{
				strSql1.Append("EmployeeID,");
				strSql2.Append("'"+Quote(model.EmployeeID)+"',");
			}
			if (model.EmployeeName != null)
			{
				strSql1.Append("EmployeeName,");
				strSql2.Append("'"+Quote(model.EmployeeName)+"',");
			}
			if (model.DepartmentID != null)
			{
				strSql1.Append("DepartmentID,");
				strSql2.Append("'"+Quote(model.DepartmentID)+"',");
			}
			if (model.DepartmentName != null)
			{
				strSql1.Append("DepartmentName,");
				strSql2.Append("'"+Quote(model.DepartmentName)+"',");
			}
			if (model.Theme != null)
			{
				strSql1.Append("Theme,");
				strSql2.Append("'"+Quote(model.Theme)+"',");
			}
			if (model.Time != null)
			{
				strSql1.Append("Time,");
				strSql2.Append("'"+Quote(model.Time)+"',");
			}
			if (model.Content != null)
			{
				strSql1.Append("Content,");
				strSql2.Append("'"+Quote(model.Content)+"',");
			}
			if (model.CustomerID != null)
			{
				strSql1.Append("CustomerID,");
				strSql2.Append("'"+Quote(model.CustomerID)+"',");
			}
			if (model.CustomerName != null)
			{
				strSql1.Append("CustomerName,");
				strSql2.Append("'"+Quote(model.CustomerName)+"',");
			}
			if (model.obligate != null)
			{
				strSql1.Append("obligate,");
				strSql2.Append("'"+Quote(model.obligate)+"',");
			}
			if (model.obligate1 != null)
			{
				strSql1.Append("obligate1,");
				strSql2.Append("'"+Quote(model.obligate1)+"',");
			}
			if (model.obligate2 != null)
			{
				strSql1.Append("obligate2,");
				strSql2.Append("'"+Quote(model.obligate2)+"',");
			}
			if (model.obligate3 != null)
			{
				strSql1.Append("obligate3,");
				strSql2.Append("'"+Quote(model.obligate3)+"',");
			}
			if (model.obligate4 != null)
			{
				strSql1.Append("obligate4,");
				strSql2.Append("'"+Quote(model.obligate4)+"',");
			}
			if (model.obligate5 != null)
			{
				strSql1.Append("obligate5,");
				strSql2.Append("'"+Quote(model.obligate5)+"',");
			}
			strSql.Append("insert into Plan(");
			// Remove drops the trailing comma. Example: with only EmployeeID "E1" and Theme "T"
			// set, this gives insert into Plan(EmployeeID,Theme) values ('E1','T'). If every field
			// is null, Length-1 is -1 and Remove throws ArgumentOutOfRangeException.
			strSql.Append(strSql1.ToString().Remove(strSql1.Length-1));
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append(strSql2.ToString().Remove(strSql2.Length-1));
			strSql.Append(")");
			// Returns whatever ExecuteSql returns, without checking it.
			int result = stock.ExecuteSql(strSql.ToString());
            return result;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(DbHelperSQL stock, AndroidSevice.Model.Plan model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Plan set ");
			// Unlike Add, every column is written: a null field sets the column to SQL NULL, so
			// the model must carry every value the row should keep.
			if (model.EmployeeID != null)
			{
				strSql.Append("EmployeeID='"+Quote(model.EmployeeID)+"',");
			}
			else
			{
				strSql.Append("EmployeeID= null ,");
			}
			if (model.EmployeeName != null)
			{
				strSql.Append("EmployeeName='"+Quote(model.EmployeeName)+"',");
			}
			else
			{
				strSql.Append("EmployeeName= null ,");
			}
			if (model.DepartmentID != null)
			{
				strSql.Append("DepartmentID='"+Quote(model.DepartmentID)+"',");
			}
			else
			{
				strSql.Append("DepartmentID= null ,");
			}
			if (model.DepartmentName != null)
			{
				strSql.Append("DepartmentName='"+Quote(model.DepartmentName)+"',");
			}
			else
			{
				strSql.Append("DepartmentName= null ,");
			}
			if (model.Theme != null)
			{
				strSql.Append("Theme='"+Quote(model.Theme)+"',");
			}
			else
			{
				strSql.Append("Theme= null ,");
			}
			if (model.Time != null)
			{
				strSql.Append("Time='"+Quote(model.Time)+"',");
			}
			else
			{
				strSql.Append("Time= null ,");
			}
			if (model.Content != null)
			{
				strSql.Append("Content='"+Quote(model.Content)+"',");
			}
			else
			{
				strSql.Append("Content= null ,");
			}
			if (model.CustomerID != null)
			{
				strSql.Append("CustomerID='"+Quote(model.CustomerID)+"',");
			}
			else
			{
				strSql.Append("CustomerID= null ,");
			}
			if (model.CustomerName != null)
			{
				strSql.Append("CustomerName='"+Quote(model.CustomerName)+"',");
			}
			else
			{
				strSql.Append("CustomerName= null ,");
			}
			if (model.obligate != null)
			{
				strSql.Append("obligate='"+Quote(model.obligate)+"',");
			}
			else
			{
				strSql.Append("obligate= null ,");
			}
			if (model.obligate1 != null)
			{
				strSql.Append("obligate1='"+Quote(model.obligate1)+"',");
			}
			else
			{
				strSql.Append("obligate1= null ,");
			}
			if (model.obligate2 != null)
			{
				strSql.Append("obligate2='"+Quote(model.obligate2)+"',");
			}
			else
			{
				strSql.Append("obligate2= null ,");
			}
			if (model.obligate3 != null)
			{
				strSql.Append("obligate3='"+Quote(model.obligate3)+"',");
			}
			else
			{
				strSql.Append("obligate3= null ,");
			}
			if (model.obligate4 != null)
			{
				strSql.Append("obligate4='"+Quote(model.obligate4)+"',");
			}
			else
			{
				strSql.Append("obligate4= null ,");
			}
			if (model.obligate5 != null)
			{
				strSql.Append("obligate5='"+Quote(model.obligate5)+"',");
			}
			else
			{
				strSql.Append("obligate5= null ,");
			}
			// Each branch ends with a comma, so the last comma in the text is always the one after
			// obligate5, even when a value contains commas; removing it leaves a valid set list.
			int n = strSql.ToString().LastIndexOf(",");
			strSql.Remove(n, 1);
			// The update only touches the row whose Nub matches model.Nub.
			strSql.Append(" where Nub="+model.Nub+"");
            int result = stock.ExecuteSql(strSql.ToString());
            // Reports success only when ExecuteSql returns more than 0; a Nub with no row gives
            // false.
            if (result > 0)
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
		public bool Delete(DbHelperSQL stock, int Nub)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Plan ");
			// Deletes the row with this key. As in Update, false means ExecuteSql returned 0 or
			// less, for example when no row has that Nub.
			strSql.Append(" where Nub="+Nub );
            int result = stock.ExecuteSql(strSql.ToString());
            if (result > 0)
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
		public bool DeleteList(DbHelperSQL stock, string Nublist )
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Plan ");
			// The list text goes through Utils.NumberList before it is placed inside IN (...).
			// Returns true if ExecuteSql reports more than 0.
			strSql.Append(" where Nub in ("+ Utils.NumberList(Nublist) + ")  ");
            int result = stock.ExecuteSql(strSql.ToString());
            if (result > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public AndroidSevice.Model.Plan GetModel(DbHelperSQL stock,int Nub)
		{
			
			StringBuilder strSql=new StringBuilder();
			// top 1 with the key filter gives at most one row.
			strSql.Append("select  top 1 Nub,EmployeeID,EmployeeName,DepartmentID,DepartmentName,Theme,Time,Content,CustomerID,CustomerName,obligate,obligate1,obligate2,obligate3,obligate4,obligate5 from Plan ");
			strSql.Append(" where Nub="+Nub+"" );
			AndroidSevice.Model.Plan model=new AndroidSevice.Model.Plan();
			DataSet ds = stock.Query(strSql.ToString());
			// An empty result gives null rather than an empty model, so callers must check for
			// null.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A database NULL comes back as DBNull, whose ToString is empty, so the
				// empty-string test is what skips it. Skipped fields keep the defaults of a new
				// Model.Plan, and an empty string in the database is treated the same as NULL.
				if(ds.Tables[0].Rows[0]["Nub"]!=null && ds.Tables[0].Rows[0]["Nub"].ToString()!="")
				{
					// int.Parse throws if the stored Nub text is not a plain integer.
					model.Nub=int.Parse(ds.Tables[0].Rows[0]["Nub"].ToString());
				}
				if(ds.Tables[0].Rows[0]["EmployeeID"]!=null && ds.Tables[0].Rows[0]["EmployeeID"].ToString()!="")
				{
					model.EmployeeID=ds.Tables[0].Rows[0]["EmployeeID"].ToString();
				}
				if(ds.Tables[0].Rows[0]["EmployeeName"]!=null && ds.Tables[0].Rows[0]["EmployeeName"].ToString()!="")
				{
					model.EmployeeName=ds.Tables[0].Rows[0]["EmployeeName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["DepartmentID"]!=null && ds.Tables[0].Rows[0]["DepartmentID"].ToString()!="")
				{
					model.DepartmentID=ds.Tables[0].Rows[0]["DepartmentID"].ToString();
				}
				if(ds.Tables[0].Rows[0]["DepartmentName"]!=null && ds.Tables[0].Rows[0]["DepartmentName"].ToString()!="")
				{
					model.DepartmentName=ds.Tables[0].Rows[0]["DepartmentName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Theme"]!=null && ds.Tables[0].Rows[0]["Theme"].ToString()!="")
				{
					model.Theme=ds.Tables[0].Rows[0]["Theme"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Time"]!=null && ds.Tables[0].Rows[0]["Time"].ToString()!="")
				{
					model.Time=ds.Tables[0].Rows[0]["Time"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Content"]!=null && ds.Tables[0].Rows[0]["Content"].ToString()!="")
				{
					model.Content=ds.Tables[0].Rows[0]["Content"].ToString();
				}
				if(ds.Tables[0].Rows[0]["CustomerID"]!=null && ds.Tables[0].Rows[0]["CustomerID"].ToString()!="")
				{
					model.CustomerID=ds.Tables[0].Rows[0]["CustomerID"].ToString();
				}
				if(ds.Tables[0].Rows[0]["CustomerName"]!=null && ds.Tables[0].Rows[0]["CustomerName"].ToString()!="")
				{
					model.CustomerName=ds.Tables[0].Rows[0]["CustomerName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["obligate"]!=null && ds.Tables[0].Rows[0]["obligate"].ToString()!="")
				{
					model.obligate=ds.Tables[0].Rows[0]["obligate"].ToString();
				}
				if(ds.Tables[0].Rows[0]["obligate1"]!=null && ds.Tables[0].Rows[0]["obligate1"].ToString()!="")
				{
					model.obligate1=ds.Tables[0].Rows[0]["obligate1"].ToString();
				}
				if(ds.Tables[0].Rows[0]["obligate2"]!=null && ds.Tables[0].Rows[0]["obligate2"].ToString()!="")
				{
					model.obligate2=ds.Tables[0].Rows[0]["obligate2"].ToString();
				}
				if(ds.Tables[0].Rows[0]["obligate3"]!=null && ds.Tables[0].Rows[0]["obligate3"].ToString()!="")
				{
					model.obligate3=ds.Tables[0].Rows[0]["obligate3"].ToString();
				}
				if(ds.Tables[0].Rows[0]["obligate4"]!=null && ds.Tables[0].Rows[0]["obligate4"].ToString()!="")
				{
					model.obligate4=ds.Tables[0].Rows[0]["obligate4"].ToString();
				}
				if(ds.Tables[0].Rows[0]["obligate5"]!=null && ds.Tables[0].Rows[0]["obligate5"].ToString()!="")
				{
					model.obligate5=ds.Tables[0].Rows[0]["obligate5"].ToString();
				}
				return model;
			}
			else
			{
                return null;
				
			}
		}
        /// <summary>
        /// 获得数据列表 stock
        /// </summary>
        public DataSet GetList(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Nub,EmployeeID,EmployeeName,DepartmentID,DepartmentName,Theme,Time,Content,CustomerID,CustomerName,obligate,obligate1,obligate2,obligate3,obligate4,obligate5 ");
            strSql.Append(" FROM Plan ");
            // strWhere is appended after " where " as given, so it must be a complete SQL
            // condition. Empty or blank text returns every row, and null throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return stock.Query(strSql.ToString());
        }
        /// <summary>
        /// 获得数据列表 记录总数
        /// </summary>
        public int GetRecordCount(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM Plan ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = stock.GetSingle(strSql.ToString());
            // A null from GetSingle is reported as a count of 0. Any other value goes through
            // Convert.ToInt32.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetListByPage(DbHelperSQL stock, string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby is prefixed with "T.", so it must start with a column name of Plan, e.g.
            // "Time desc" gives order by T.Time desc. A null orderby throws on Trim.
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                strSql.Append("order by T." + orderby);
            }
            else
            {
                // With no order given, rows are numbered by descending Nub, so row 1 is the
                // highest key.
                strSql.Append("order by T.Nub desc");
            }
            // ROW_NUMBER numbers the filtered rows from 1, and T.* adds every Plan column beside
            // the extra Row column.
            strSql.Append(")AS Row, T.*  from Plan T ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // BETWEEN includes both ends: startIndex 11 and endIndex 20 return rows 11 to 20,
            // which is ten rows. startIndex 1 starts at the first row.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return stock.Query(strSql.ToString());
        }

		#endregion  BasicMethod
	}
}
