/*
 * Reads and updates rows of the Belrator_PtypeControlField table through a DbHelperSQL supplied by
 * the caller, building each SQL statement as text. GetAList takes a raw WHERE fragment, and Update
 * writes only the properties that are non-null, matching the row by Nub.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;
using AndroidSevice.Model;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Belrator_PtypeControlFieldEntity
	/// </summary>
	public class Belrator_PtypeControlFieldDal
	{
		/// <summary>
		/// Converts the value to text and doubles each single quote so it can be used inside a SQL
		/// string literal.
		/// </summary>
		private static string Esc(object value)
		{
			return Convert.ToString(value).Replace("'", "''");
		}

		public DataSet GetAList(DbHelperSQL stock, string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * FROM Belrator_PtypeControlField ");
			strSql.Append(" where "+strWhere);
			return stock.Query(strSql.ToString());
		}


		public bool Update(DbHelperSQL stock, AndroidSevice.Model.Belrator_PtypeControlFieldEntity model)
		{
			StringBuilder strSql=new StringBuilder();
			
			strSql.Append("update Belrator_PtypeControlField set ");
			// Null properties are skipped, so their columns keep their stored values instead of
			// being cleared.
			if (model.fieldfullname != null)
			{
				strSql.Append("fieldfullname='" + Esc(model.fieldfullname) + "',");
			}
			if (model.fieldname != null)
			{
				strSql.Append("fieldname='" + Esc(model.fieldname) + "',");
			}
			if (model.fieldvalue != null)
			{
				strSql.Append("fieldvalue='" + Esc(model.fieldvalue) + "',");
			}
			if (model.istop != null)
			{
				strSql.Append("istop='" + Esc(model.istop) + "',");
			}
			if (model.Cstatus != null)
			{
				strSql.Append("Cstatus='" + Esc(model.Cstatus) + "',");
			}
			if (model.Comment != null)
			{
				strSql.Append("Comment='" + Esc(model.Comment) + "',");
			}
			// Removes the comma after the last assignment appended, before the WHERE clause is
			// added; Nub is used only to pick the row.
			int n = strSql.ToString().LastIndexOf(",");
			strSql.Remove(n, 1);
			strSql.Append(" where Nub='" + Esc(model.Nub) + "'");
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
	}
}
