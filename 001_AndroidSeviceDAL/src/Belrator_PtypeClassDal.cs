/*
 * Reads and writes rows of the Belrator_PtypeClass table through a DbHelperSQL passed into every
 * method, building each SQL statement as text with quoted values. Callers supply the WHERE and
 * ORDER text for the listing queries as raw SQL fragments. Add and Update first query for a
 * clashing classname; when one is found they set flag to "2" and return false without writing.
 * Delete marks rows as deleted instead of removing them, and also marks the Belrator_PtypeSubClass
 * rows whose classnub matches.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;
using AndroidSevice.Model;
namespace AndroidSevice.DAL
{
    public class Belrator_PtypeClassDal
    {
		/// <summary>
		/// Turns the value into text and doubles each single quote so it can sit inside a '...' SQL
		/// literal, e.g. O'Neil becomes O''Neil.
		/// </summary>
		private static string Esc(object value)
		{
			return Convert.ToString(value).Replace("'", "''");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetAList(DbHelperSQL stock, string strWhere,int pageSize,int pIndex,ref int recordCount,string order)
		{
			// recordCount receives the total number of matching rows over all pages, counted with
			// the same strWhere that the paged query below uses.
			string strSql = "select count(1) from Belrator_PtypeClass where " + strWhere;
			DataTable dtRecord = stock.Query(strSql).Tables[0];
			recordCount = Int32.Parse(dtRecord.Rows[0][0].ToString());
			string mainSql = @"SELECT * FROM(
							 SELECT S.*, ROW_NUMBER() OVER(ORDER {3}) AS RowNumber FROM(
							 SELECT * FROM Belrator_PtypeClass where {2})AS S
							 )AS T WHERE RowNumber > {1} And RowNumber <={1}+{0}
							 ORDER BY RowNumber";
			// Placeholders: {0} is the page size, {1} the rows to skip, {2} the filter and {3} the
			// text that follows ORDER, so order must begin with BY. pIndex is 1-based: pageSize 10
			// and pIndex 3 skip 20 rows and return RowNumber 21 to 30.
			strSql = string.Format(mainSql,pageSize,pageSize*(pIndex-1),strWhere,order);
			return stock.Query(strSql.ToString());
		}
		public DataSet GetAList(DbHelperSQL stock, string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * FROM Belrator_PtypeClass  where "+strWhere);
			return stock.Query(strSql.ToString());
		}
		public bool Add(DbHelperSQL stock, AndroidSevice.Model.Belrator_PtypeClassEntity model,ref string flag)
		{
			StringBuilder strSql=new StringBuilder();
			StringBuilder strSql1=new StringBuilder();
			StringBuilder strSql2=new StringBuilder();
			// Only non-null properties become columns, and each adds a trailing comma to both the
			// column list and the value list.
			if (model.nub != null)
			{
				strSql1.Append("nub,");
				strSql2.Append("'" + Esc(model.nub) + "',");
			}
			if (model.classname != null)
			{
				strSql1.Append("classname,");
				strSql2.Append("'" + Esc(model.classname) + "',");
			}
			if (model.classtype != null)
			{
				strSql1.Append("classtype,");
				strSql2.Append("'" + Esc(model.classtype) + "',");
			}
			if (model.comment != null)
			{
				strSql1.Append("comment,");
				strSql2.Append("'" + Esc(model.comment) + "',");
			}
			if (model.deleted != null)
			{
				strSql1.Append("deleted,");
				strSql2.Append("'" + Esc(model.deleted) + "',");
			}
			if (model.isstop != null)
			{
				strSql1.Append("isstop,");
				strSql2.Append("'" + Esc(model.isstop) + "',");
			}
			// The duplicate check looks only at rows with deleted='0', so a classname held only by
			// a soft-deleted row can be reused.
			string strSql3 = "select * from Belrator_PtypeClass where classname='"+Esc(model.classname)+"' and deleted='0'";
			DataTable dtCheck = stock.Query(strSql3).Tables[0];
			if (dtCheck.Rows.Count > 0)
			{
				flag = "2";
				return false;
			}
			strSql.Append("insert into Belrator_PtypeClass(");
			// Remove drops the final character, which is the trailing comma left by the last
			// column or value appended.
			strSql.Append(strSql1.ToString().Remove(strSql1.Length-1));
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append(strSql2.ToString().Remove(strSql2.Length-1));
			strSql.Append(")");
			int cc = stock.ExecuteSql(strSql.ToString());
			if (cc > 0)
			{
				return true;
			} else
			{
				return false;
			}
		}
		public bool Update(DbHelperSQL stock, AndroidSevice.Model.Belrator_PtypeClassEntity model,ref string flag)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Belrator_PtypeClass set ");
			// Unlike Add, every column is written, and a null property sets its column to SQL
			// null. nub is not in the set list; it only picks the row.
			if (model.classname != null)
			{
				strSql.Append("classname='" + Esc(model.classname) + "',");
			} else
			{
				strSql.Append("classname=null,");
			}
			if (model.classtype != null)
			{
				strSql.Append("classtype='" + Esc(model.classtype) + "',");
			} else
			{
				strSql.Append("classtype=null,");
			}
			if (model.comment != null)
			{
				strSql.Append("comment='" + Esc(model.comment) + "',");
			} else
			{
				strSql.Append("comment=null,");
			}
			if (model.deleted != null)
			{
				strSql.Append("deleted='" + Esc(model.deleted) + "',");
			} else
			{
				strSql.Append("deleted=null,");
			}
			if (model.isstop != null)
			{
				strSql.Append("isstop='" + Esc(model.isstop) + "',");
			} else
			{
				strSql.Append("isstop=null,");
			}
			// This clash check finds the same classname on any other nub, including soft-deleted
			// rows, which the check in Add ignores.
			string strSql3 = "select * from Belrator_PtypeClass where classname='"+Esc(model.classname)+"' and nub<>'"+Esc(model.nub)+"'";
			DataTable dtCheck = stock.Query(strSql3).Tables[0];
			if (dtCheck.Rows.Count > 0)
			{
				flag = "2";
				return false;
			}
			// The last comma is always the one after the isstop assignment, because that
			// assignment is appended last in either branch.
			int n = strSql.ToString().LastIndexOf(",");
			strSql.Remove(n, 1);
			strSql.Append(" where nub='" + Esc(model.nub) + "'");
			int cc = stock.ExecuteSql(strSql.ToString());
			if (cc > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Builds a count query for the nub and leaves the true or false decision to
		/// DbHelperSQL.Exists.
		/// </summary>
		public bool Exists(DbHelperSQL stock, string nub)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Belrator_PtypeClass");
			strSql.Append(" where "+" nub='" + Esc(nub) + "'  ");
			return stock.Exists(strSql.ToString());
		}


		/// <summary>
		/// Both update statements go to the database in one ExecuteSql call. Rows already marked
		/// deleted are left as they are, and the result is true when the returned count is above
		/// zero.
		/// </summary>
		public bool Delete(DbHelperSQL stock, string nub)
		{

			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Belrator_PtypeClass  set deleted='1' ");
			strSql.Append(" where nub='" + Esc(nub) + "' and deleted='0'  ");
			strSql.Append("update Belrator_PtypeSubClass  set deleted='1' ");
			strSql.Append(" where classnub='" + Esc(nub) + "' and deleted='0'  ");
			int cc = stock.ExecuteSql(strSql.ToString());
			if (cc > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

        /// <summary>
        /// Sets IsLimtNum to '1' for the given nub, whatever its deleted state.
        /// </summary>
        public bool updateLimt(DbHelperSQL stock, string nub)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Belrator_PtypeClass set  IsLimtNum='1'  where nub='" + Esc(nub) + "' ");
            int cc = stock.ExecuteSql(strSql.ToString());
            if (cc > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
