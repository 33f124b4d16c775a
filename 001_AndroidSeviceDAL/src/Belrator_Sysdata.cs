/*
 * Data access for the Belrator_SysData table. Each data method builds a SQL Server statement as
 * text with a StringBuilder, hands it to the DbHelperSQL passed in as stock, and returns what the
 * helper gives back as a DataSet, scalar, row count or bool. Record keys and caller text are
 * concatenated into the statement, so strWhere, sqlstr and the order arguments must already be
 * valid SQL fragments. The class keeps no state between calls, and the helper passed in decides
 * which database is used.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
using AndroidSevice.Model;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Belrator_Sysdata
	/// </summary>
	public class Belrator_Sysdata
{
   
		public Belrator_Sysdata()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(DbHelperSQL stock,long  Num)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Belrator_SysData");
			// Num is a long, so its decimal text goes straight into the condition, and
			// stock.Exists interprets the count(1) result.
			strSql.Append(" where Num="+Num+" ");
			return stock.Exists(strSql.ToString());
		}
          /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(DbHelperSQL stock, string sqlstr)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Belrator_SysData");
            // sqlstr is placed verbatim after where, so it must be a complete condition such as
            // Num=5. An empty string leaves where with nothing after it.
            strSql.Append(" where " + sqlstr + " ");
            return stock.Exists(strSql.ToString());
        }
		/// <summary>
		/// 得到类型列表
		/// </summary>
		public DataSet GetCYList(DbHelperSQL stock, string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// Returns one row for each distinct TypeName in Belrator_SysData, in whatever order
			// the server returns them.
			strSql.Append("select distinct TypeName from Belrator_SysData");
			return stock.Query(strSql.ToString());
		}
		/// <summary>
		/// 得到类型列表
		/// </summary>
		public DataSet GetCYListDealers(DbHelperSQL stock, string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
            // Same shape as GetCYList, but reads distinct TypeName values from Belrator_Dealers
            // instead.
            strSql.Append("select distinct TypeName from Belrator_Dealers");
			return stock.Query(strSql.ToString());
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(DbHelperSQL stock,AndroidSevice.Model.Belrator_SysData model)
		{
			StringBuilder strSql=new StringBuilder();
			StringBuilder strSql1=new StringBuilder();
			StringBuilder strSql2=new StringBuilder();
			// Column names (strSql1) and values (strSql2) are built in step, so the Nth column
			// always pairs with the Nth value. A null property is skipped and its column takes the
			// database default. Each value is single-quoted with embedded quotes doubled, so a'b
			// becomes 'a''b'.
			if (model.TypeClass != null)
			{
				strSql1.Append("TypeClass,");
				strSql2.Append("'" + model.TypeClass.Replace("'", "''") + "',");
			}
			if (model.SysValues != null)
			{
				strSql1.Append("SysValues,");
				// SysValues goes through ToString() before quoting, while the other properties are
				// used as strings directly.
				strSql2.Append("'" + model.SysValues.ToString().Replace("'", "''") + "',");
			}
			if (model.TypeName != null)
			{
				strSql1.Append("TypeName,");
				strSql2.Append("'" + model.TypeName.Replace("'", "''") + "',");
			}
			if (model.FullName != null)
			{
				strSql1.Append("FullName,");
				strSql2.Append("'" + model.FullName.Replace("'", "''") + "',");
			}
			if (model.TypeValues != null)
			{
				strSql1.Append("TypeValues,");
				strSql2.Append("'" + model.TypeValues.Replace("'", "''") + "',");
			}
			if (model.Comment != null)
			{
				strSql1.Append("Comment,");
				strSql2.Append("'" + model.Comment.Replace("'", "''") + "',");
			}
			strSql.Append("insert into Belrator_SysData(");
			// Remove(Length - 1) cuts the trailing comma left by the last pair. If every property
			// is null, both builders are empty and Remove(-1) throws ArgumentOutOfRangeException,
			// so at least one property must be set.
			strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
			strSql.Append(")");
			// @@IDENTITY is read in the same batch as the insert, so GetSingle returns the last
			// identity value generated in that session, converted to long. A null result becomes
			// 0.
			strSql.Append(";select @@IDENTITY");
			object obj = stock.GetSingle(strSql.ToString());
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt64(obj);
			}
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(DbHelperSQL stock,long Num)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Belrator_SysData ");
			strSql.Append(" where Num="+Num+"" );
			// Returns true when at least one row was removed. A Num with no matching row gives
			// false rather than an error.
			int rows=stock.ExecuteSql(strSql.ToString());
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
		public bool DeleteList(DbHelperSQL stock,string Numlist )
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Belrator_SysData ");
			// Numlist goes through Utils.NumberList before being placed in the IN (...) list, so
			// every listed Num is deleted in one statement.
			strSql.Append(" where Num in ("+ Utils.NumberList(Numlist) + ")  ");
			int rows=stock.ExecuteSql(strSql.ToString());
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
		/// 得到一个对象实体
		/// </summary>
		public AndroidSevice.Model.Belrator_SysData GetModel(DbHelperSQL stock,long Num)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Only these six columns are selected, so this method never sets Num or SysValues on
			// the model.
			strSql.Append("select  top 1 SysID,TypeClass,TypeName,FullName,TypeValues,Comment from [Belrator_SysData] ");
			strSql.Append(" where Num="+Num+"" );
			AndroidSevice.Model.Belrator_SysData model=new AndroidSevice.Model.Belrator_SysData();
			DataSet ds=stock.Query(strSql.ToString());
			if(ds.Tables[0].Rows.Count>0)
			{
				// A DBNull column's ToString() is an empty string, so both null and empty values
				// leave the matching property unassigned. The same check repeats for each column
				// below.
				if(ds.Tables[0].Rows[0]["SysID"]!=null && ds.Tables[0].Rows[0]["SysID"].ToString()!="")
				{
					model.SysID=ds.Tables[0].Rows[0]["SysID"].ToString();
				}
				if(ds.Tables[0].Rows[0]["TypeClass"]!=null && ds.Tables[0].Rows[0]["TypeClass"].ToString()!="")
				{
					model.TypeClass=ds.Tables[0].Rows[0]["TypeClass"].ToString();
				}
				if(ds.Tables[0].Rows[0]["TypeName"]!=null && ds.Tables[0].Rows[0]["TypeName"].ToString()!="")
				{
					model.TypeName=ds.Tables[0].Rows[0]["TypeName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["FullName"]!=null && ds.Tables[0].Rows[0]["FullName"].ToString()!="")
				{
					model.FullName=ds.Tables[0].Rows[0]["FullName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["TypeValues"]!=null && ds.Tables[0].Rows[0]["TypeValues"].ToString()!="")
				{
					model.TypeValues=ds.Tables[0].Rows[0]["TypeValues"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Comment"]!=null && ds.Tables[0].Rows[0]["Comment"].ToString()!="")
				{
					model.Comment=ds.Tables[0].Rows[0]["Comment"].ToString();
				}
			   
				return model;
			}
			else
			{
				// When no row has this Num the method returns null, not an empty model, so callers
				// must check before use.
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(DbHelperSQL stock,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select SysID,TypeClass,TypeName,FullName,TypeValues,Comment ");
			strSql.Append(" FROM [Belrator_SysData] ");
			// strWhere must not be null, since Trim is called on it. Empty or whitespace text
			// returns every row.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return stock.Query(strSql.ToString());
		}
         
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(DbHelperSQL stock,int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of 0 or less leaves out the TOP clause and returns all matching rows.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" SysID,TypeClass,TypeName,FullName,TypeValues,Comment ");
			strSql.Append(" FROM [Belrator_SysData] ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order clause is always added, so filedOrder must name at least one column, or
			// the statement ends at "order by".
			strSql.Append(" order by " + filedOrder);
			return stock.Query(strSql.ToString());
		}

        public int GetRecordCount(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM  Belrator_SysData ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // A null result from GetSingle is read as 0; otherwise the count is converted to int.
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
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetListByPage(DbHelperSQL stock,string strWhere, string orderby, int startIndex, int endIndex)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT * FROM ( ");
			// ROW_NUMBER numbers the filtered rows from 1 in the given order, and the outer query
			// keeps Row between startIndex and endIndex inclusive. With 10 rows per page, page 2
			// is startIndex 11 and endIndex 20. orderby is prefixed with T., so "Num desc" becomes
			// T.Num desc. A blank orderby falls back to T.Num desc.
			strSql.Append(" SELECT ROW_NUMBER() OVER (");
			if (!string.IsNullOrEmpty(orderby.Trim()))
			{
				strSql.Append("order by T." + orderby );
			}
			else
			{
				strSql.Append("order by T.Num desc");
			}
			strSql.Append(")AS Row, T.*  from [Belrator_SysData] T ");
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
			return stock.Query(strSql.ToString());
		}

		#endregion  BasicMethod
} }
