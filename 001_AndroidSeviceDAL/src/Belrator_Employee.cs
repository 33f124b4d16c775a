/*
 * Reads and writes rows of the Belrator_Employee table in SQLite by building SQL text and passing
 * it to static DbHelperSQLite calls. Exists and GetRecordCount are the exceptions: they run on a
 * DbHelperSQL instance the caller passes in. Model values are embedded as quoted literals after
 * SqlText doubles their single quotes, while where, order-by and id-list fragments from callers
 * are spliced in as given. Add writes each non-null model property except Num to the same-named
 * column, and GetModel reads all of them plus Num back. Num is the key for Delete and GetModel,
 * while Update matches on TypeID_; the class holds no state, so calls need no particular order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Belrator_Employee
	/// </summary>
	public class Belrator_Employee
	{
		public Belrator_Employee()
		{}

		/// <summary>
		/// 转义SQL文本中的单引号
		/// </summary>
		private static string SqlText(object value)
		{
			// Turns null into an empty string and doubles each single quote so the value can sit
			// inside a '...' SQL literal; for example it's becomes it''s.
			return value == null ? "" : value.ToString().Replace("'", "''");
		}

		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
		// Delegates to the helper with the Num column and this table name, and returns whatever
		// number it computes unchanged.
		return Maticsoft.DBUtility.DbHelperSQLite.GetMaxID("Num", "Belrator_Employee"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(Maticsoft.DBUtility.DbHelperSQL stock,string sqlstr)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Belrator_Employee");
            // sqlstr is appended verbatim after where, so it must be a complete SQL condition; an
            // empty string leaves a bare where that does not parse.
            strSql.Append(" where " + sqlstr + "");

			// Runs on the caller-supplied helper instance rather than the static DbHelperSQLite
			// used by the other methods here.
			return stock.Exists(strSql.ToString());
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(AndroidSevice.Model.Belrator_Employee model)
		{
			StringBuilder strSql=new StringBuilder();
			// strSql1 collects the column list and strSql2 the matching value list in the same
			// order, each entry ending with a comma. A null property is left out of both, so that
			// column gets whatever the table gives an omitted column.
			StringBuilder strSql1=new StringBuilder();
			StringBuilder strSql2=new StringBuilder();
			if (model.TypeID_ != null)
			{
				strSql1.Append("TypeID_,");
				// Every value, whatever its type, is written as a quoted string literal after
				// SqlText escaping.
				strSql2.Append("'" + SqlText(model.TypeID_) + "',");
			}
			if (model.ParID != null)
			{
				strSql1.Append("ParID,");
				strSql2.Append("'" + SqlText(model.ParID) + "',");
			}
			if (model.Leveal != null)
			{
				strSql1.Append("Leveal,");
				strSql2.Append("'" + SqlText(model.Leveal) + "',");
			}
			if (model.Sonnum != null)
			{
				strSql1.Append("Sonnum,");
				strSql2.Append("'" + SqlText(model.Sonnum) + "',");
			}
			if (model.Soncount != null)
			{
				strSql1.Append("Soncount,");
				strSql2.Append("'" + SqlText(model.Soncount) + "',");
			}
			if (model.UserCode != null)
			{
				strSql1.Append("UserCode,");
				strSql2.Append("'" + SqlText(model.UserCode) + "',");
			}
			if (model.FullName != null)
			{
				strSql1.Append("FullName,");
				strSql2.Append("'" + SqlText(model.FullName) + "',");
			}
			if (model.NamePy != null)
			{
				strSql1.Append("NamePy,");
				strSql2.Append("'" + SqlText(model.NamePy) + "',");
			}
			if (model.Rec != null)
			{
				strSql1.Append("Rec,");
				strSql2.Append("'" + SqlText(model.Rec) + "',");
			}
			if (model.ParRec != null)
			{
				strSql1.Append("ParRec,");
				strSql2.Append("'" + SqlText(model.ParRec) + "',");
			}
			if (model.IsUsed != null)
			{
				strSql1.Append("IsUsed,");
				strSql2.Append("'" + SqlText(model.IsUsed) + "',");
			}
			if (model.Address != null)
			{
				strSql1.Append("Address,");
				strSql2.Append("'" + SqlText(model.Address) + "',");
			}
			if (model.Tel != null)
			{
				strSql1.Append("Tel,");
				strSql2.Append("'" + SqlText(model.Tel) + "',");
			}
			if (model.MoPhone != null)
			{
				strSql1.Append("MoPhone,");
				strSql2.Append("'" + SqlText(model.MoPhone) + "',");
			}
			if (model.Explain != null)
			{
				strSql1.Append("Explain,");
				strSql2.Append("'" + SqlText(model.Explain) + "',");
			}
			if (model.Comment != null)
			{
				strSql1.Append("Comment,");
				strSql2.Append("'" + SqlText(model.Comment) + "',");
			}
			if (model.obligate != null)
			{
				strSql1.Append("obligate,");
				strSql2.Append("'" + SqlText(model.obligate) + "',");
			}
			if (model.obligate1 != null)
			{
				strSql1.Append("obligate1,");
				strSql2.Append("'" + SqlText(model.obligate1) + "',");
			}
			if (model.obligate2 != null)
			{
				strSql1.Append("obligate2,");
				strSql2.Append("'" + SqlText(model.obligate2) + "',");
			}
			if (model.obligate3 != null)
			{
				strSql1.Append("obligate3,");
				strSql2.Append("'" + SqlText(model.obligate3) + "',");
			}
			if (model.obligate4 != null)
			{
				strSql1.Append("obligate4,");
				strSql2.Append("'" + SqlText(model.obligate4) + "',");
			}
			if (model.obligate5 != null)
			{
				strSql1.Append("obligate5,");
				strSql2.Append("'" + SqlText(model.obligate5) + "',");
			}
			if (model.obligate6 != null)
			{
				strSql1.Append("obligate6,");
				strSql2.Append("'" + SqlText(model.obligate6) + "',");
			}
			if (model.obligate7 != null)
			{
				strSql1.Append("obligate7,");
				strSql2.Append("'" + SqlText(model.obligate7) + "',");
			}
			if (model.obligate8 != null)
			{
				strSql1.Append("obligate8,");
				strSql2.Append("'" + SqlText(model.obligate8) + "',");
			}
			if (model.obligate9 != null)
			{
				strSql1.Append("obligate9,");
				strSql2.Append("'" + SqlText(model.obligate9) + "',");
			}
			strSql.Append("insert into Belrator_Employee(");
			// Remove drops the trailing comma. At least one property must be non-null, because an
			// empty list makes Length-1 equal -1 and Remove throws.
			strSql.Append(strSql1.ToString().Remove(strSql1.Length-1));
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append(strSql2.ToString().Remove(strSql2.Length-1));
			strSql.Append(")");
			strSql.Append(";select last_insert_rowid()");//用于查询返回的自增长键值
            // Both statements go to GetSingle as one string. A null result gives 0; anything else
            // is converted to int, so a rowid above int.MaxValue makes Convert.ToInt32 throw.
            object obj = DbHelperSQLite.GetSingle(strSql.ToString());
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
		/// 更新一条数据
		/// </summary>
		public bool Update(AndroidSevice.Model.Belrator_Employee model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Belrator_Employee set ");
			// Only obligate can be changed here, and only when it is non-null and not all
			// whitespace; for example obligate x'y yields update Belrator_Employee set
			// obligate='x''y' where TypeID_='...'.
			if (model.obligate != null && model.obligate.ToString().Trim().Length>0)
			{
				strSql.Append("obligate='"+SqlText(model.obligate)+"',");
			}
			// No comma means no column was added, so the method returns false without touching the
			// database; otherwise the comma trailing the last assignment is removed.
			int n = strSql.ToString().LastIndexOf(",");
			if (n < 0)
			{
				return false;
			}
			strSql.Remove(n, 1);
			// Rows are matched by TypeID_, not Num, so every row sharing that TypeID_ is updated;
			// a null TypeID_ becomes an empty literal through SqlText.
			strSql.Append(" where TypeID_='"+ SqlText(model.TypeID_) +"'" );
			// True means at least one row matched; zero affected rows gives false.
			int rowsAffected=DbHelperSQLite.ExecuteSql(strSql.ToString());
			if (rowsAffected>0)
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
		public bool Delete(int Num)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Belrator_Employee ");
			// Num is an int, so it is concatenated without quotes; the lowercase num still matches
			// the Num column because SQLite column names are case-insensitive.
			strSql.Append(" where num="+Num+"" );
			// Returns true only if a row with that Num existed and was removed.
			int rowsAffected=DbHelperSQLite.ExecuteSql(strSql.ToString());
			if (rowsAffected>0)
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
		public bool DeleteList(string Numlist )
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Belrator_Employee ");
			// The caller's list passes through Utils.NumberList before being placed inside IN
			// (...); true means at least one listed row was deleted.
			strSql.Append(" where num in ("+ Utils.NumberList(Numlist) + ")  " );
			int rowsAffected=DbHelperSQLite.ExecuteSql(strSql.ToString());
			if (rowsAffected>0)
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
		public AndroidSevice.Model.Belrator_Employee GetModel(int Num)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  Num,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Rec,ParRec,IsUsed,Address,Tel,MoPhone,Explain,Comment,obligate,obligate1,obligate2,obligate3,obligate4,obligate5,obligate6,obligate7,obligate8,obligate9 ");
			strSql.Append(" from Belrator_Employee ");
			strSql.Append(" where num="+Num+"" );
			AndroidSevice.Model.Belrator_Employee model=new AndroidSevice.Model.Belrator_Employee();
			// Only the first row of the first table is read; when there is no row the method
			// returns null instead of the empty model.
			DataSet ds=DbHelperSQLite.Query(strSql.ToString());
			if(ds.Tables[0].Rows.Count>0)
			{
				// Each column is copied only when its value is non-null and its text is non-empty.
				// A database NULL arrives as DBNull, whose ToString is empty, so that property
				// keeps its default. Num alone is parsed to int, while the rest are stored as
				// strings.
				if(ds.Tables[0].Rows[0]["Num"]!=null && ds.Tables[0].Rows[0]["Num"].ToString()!="")
				{
					model.Num=int.Parse(ds.Tables[0].Rows[0]["Num"].ToString());
				}
				if(ds.Tables[0].Rows[0]["TypeID_"]!=null && ds.Tables[0].Rows[0]["TypeID_"].ToString()!="")
				{
					model.TypeID_=ds.Tables[0].Rows[0]["TypeID_"].ToString();
				}
				if(ds.Tables[0].Rows[0]["ParID"]!=null && ds.Tables[0].Rows[0]["ParID"].ToString()!="")
				{
					model.ParID=ds.Tables[0].Rows[0]["ParID"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Leveal"]!=null && ds.Tables[0].Rows[0]["Leveal"].ToString()!="")
				{
					model.Leveal=ds.Tables[0].Rows[0]["Leveal"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Sonnum"]!=null && ds.Tables[0].Rows[0]["Sonnum"].ToString()!="")
				{
					model.Sonnum=ds.Tables[0].Rows[0]["Sonnum"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Soncount"]!=null && ds.Tables[0].Rows[0]["Soncount"].ToString()!="")
				{
					model.Soncount=ds.Tables[0].Rows[0]["Soncount"].ToString();
				}
				if(ds.Tables[0].Rows[0]["UserCode"]!=null && ds.Tables[0].Rows[0]["UserCode"].ToString()!="")
				{
					model.UserCode=ds.Tables[0].Rows[0]["UserCode"].ToString();
				}
				if(ds.Tables[0].Rows[0]["FullName"]!=null && ds.Tables[0].Rows[0]["FullName"].ToString()!="")
				{
					model.FullName=ds.Tables[0].Rows[0]["FullName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["NamePy"]!=null && ds.Tables[0].Rows[0]["NamePy"].ToString()!="")
				{
					model.NamePy=ds.Tables[0].Rows[0]["NamePy"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Rec"]!=null && ds.Tables[0].Rows[0]["Rec"].ToString()!="")
				{
					model.Rec=ds.Tables[0].Rows[0]["Rec"].ToString();
				}
				if(ds.Tables[0].Rows[0]["ParRec"]!=null && ds.Tables[0].Rows[0]["ParRec"].ToString()!="")
				{
					model.ParRec=ds.Tables[0].Rows[0]["ParRec"].ToString();
				}
				if(ds.Tables[0].Rows[0]["IsUsed"]!=null && ds.Tables[0].Rows[0]["IsUsed"].ToString()!="")
				{
					model.IsUsed=ds.Tables[0].Rows[0]["IsUsed"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Address"]!=null && ds.Tables[0].Rows[0]["Address"].ToString()!="")
				{
					model.Address=ds.Tables[0].Rows[0]["Address"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Tel"]!=null && ds.Tables[0].Rows[0]["Tel"].ToString()!="")
				{
					model.Tel=ds.Tables[0].Rows[0]["Tel"].ToString();
				}
				if(ds.Tables[0].Rows[0]["MoPhone"]!=null && ds.Tables[0].Rows[0]["MoPhone"].ToString()!="")
				{
					model.MoPhone=ds.Tables[0].Rows[0]["MoPhone"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Explain"]!=null && ds.Tables[0].Rows[0]["Explain"].ToString()!="")
				{
					model.Explain=ds.Tables[0].Rows[0]["Explain"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Comment"]!=null && ds.Tables[0].Rows[0]["Comment"].ToString()!="")
				{
					model.Comment=ds.Tables[0].Rows[0]["Comment"].ToString();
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
				if(ds.Tables[0].Rows[0]["obligate6"]!=null && ds.Tables[0].Rows[0]["obligate6"].ToString()!="")
				{
					model.obligate6=ds.Tables[0].Rows[0]["obligate6"].ToString();
				}
				if(ds.Tables[0].Rows[0]["obligate7"]!=null && ds.Tables[0].Rows[0]["obligate7"].ToString()!="")
				{
					model.obligate7=ds.Tables[0].Rows[0]["obligate7"].ToString();
				}
				if(ds.Tables[0].Rows[0]["obligate8"]!=null && ds.Tables[0].Rows[0]["obligate8"].ToString()!="")
				{
					model.obligate8=ds.Tables[0].Rows[0]["obligate8"].ToString();
				}
				if(ds.Tables[0].Rows[0]["obligate9"]!=null && ds.Tables[0].Rows[0]["obligate9"].ToString()!="")
				{
					model.obligate9=ds.Tables[0].Rows[0]["obligate9"].ToString();
				}
				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Num,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Rec,ParRec,IsUsed,Address,Tel,MoPhone,Explain,Comment,obligate,obligate1,obligate2,obligate3,obligate4,obligate5,obligate6,obligate7,obligate8,obligate9 ");
			strSql.Append(" FROM Belrator_Employee ");
			// strWhere must not be null because Trim is called on it; blank text lists the whole
			// table, otherwise it is appended after where verbatim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQLite.Query(strSql.ToString());
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(Maticsoft.DBUtility.DbHelperSQL stock,string strWhere)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) FROM Belrator_Employee ");
            // Same rule as GetList: blank strWhere counts all rows. The count runs on the caller's
            // helper instance, and a null result gives 0.
            if (strWhere.Trim() != "")
			{
				strSql.Append(" where "+strWhere);
			}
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
		public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            //内层语句，查询的结果
            strSql.Append(" SELECT  ROW_NUMBER() OVER (");
			// orderby is prefixed with T., so it must start with a column of the table; for
			// example FullName desc gives order by T.FullName desc. Blank falls back to num, and a
			// null orderby makes Trim throw before IsNullOrEmpty is reached.
			if (!string.IsNullOrEmpty(orderby.Trim()))
			{
				strSql.Append("order by T." + orderby );
			}
			else
			{
				strSql.Append("order by T.num ");
			}
            // ROW_NUMBER numbers the filtered rows from 1 in the chosen order, and the inner
            // result is aliased TT so the outer query can filter on Row.
            strSql.Append(") AS Row, T.*  from Belrator_Employee T ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				strSql.Append(" WHERE " + strWhere);
			}
            strSql.Append(" )TT");

            //外层where语句，最终查询条件 
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            // The between filter above is inclusive at both ends, so startIndex 11 and endIndex 20
            // return rows 11 through 20, ten rows. The Row column stays in the result alongside
            // T's columns.
            return DbHelperSQLite.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
