/*
 * Provides single-row and list access to the PriceType table keyed by the integer Num, building
 * each statement as text and running it on the supplied DbHelperSQL. Add writes only the model
 * fields that are not null, while Update writes all seven text columns and turns null fields into
 * SQL NULL. GetModel maps one row back into a PriceTypes model. The list, count and page methods
 * take raw WHERE and ORDER BY fragments from the caller, and GetRecordCount with GetListByPage
 * together support paged display.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{
	/// <summary>
    /// 价格类型表
	/// </summary>
	public class PriceType
	{
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId(DbHelperSQL stock)
		{
		// Delegates to the helper with column "Num" and table "PriceType".
		return stock.GetMaxID(stock,"Num", "PriceType"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(DbHelperSQL stock,int Num)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PriceType");
			// Num is an int, so it is written unquoted and needs no escaping.
			strSql.Append(" where Num="+Num+"" );
			return stock.Exists(strSql.ToString());
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(DbHelperSQL stock,AndroidSevice.Model.PriceTypes model)
		{
			StringBuilder strSql=new StringBuilder();
			StringBuilder strSql1=new StringBuilder();
			StringBuilder strSql2=new StringBuilder();
			// Each non-null field adds its column name to strSql1 and its quoted value to strSql2
			// in the same order, so the two lists always line up; null fields are omitted and the
			// column takes its default.
			if (model.PriceTypeID != null)
			{
				strSql1.Append("PriceTypeID,");
				strSql2.Append("'"+Escape(model.PriceTypeID)+"',");
			}
			if (model.PriceType != null)
			{
				strSql1.Append("PriceType,");
				strSql2.Append("'"+Escape(model.PriceType)+"',");
			}
			if (model.PriceName != null)
			{
				strSql1.Append("PriceName,");
				strSql2.Append("'"+Escape(model.PriceName)+"',");
			}
			if (model.Type != null)
			{
				strSql1.Append("Type,");
				strSql2.Append("'"+Escape(model.Type)+"',");
			}
			if (model.SaleOrBuy != null)
			{
				strSql1.Append("SaleOrBuy,");
				strSql2.Append("'"+Escape(model.SaleOrBuy)+"',");
			}
			if (model.FullName != null)
			{
				strSql1.Append("FullName,");
				strSql2.Append("'"+Escape(model.FullName)+"',");
			}
			if (model.Comment != null)
			{
				strSql1.Append("Comment,");
				strSql2.Append("'"+Escape(model.Comment)+"',");
			}
			strSql.Append("insert into PriceType(");
			// Remove(Length-1) drops the trailing comma from each list, which requires at least
			// one non-null field; with PriceName and Type set, the result is "(PriceName,Type)
			// values ('a','b')".
			strSql.Append(strSql1.ToString().Remove(strSql1.Length-1));
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append(strSql2.ToString().Remove(strSql2.Length-1));
			strSql.Append(")");
			// The batch also returns the identity generated by the insert, which becomes the
			// method's result.
			strSql.Append(";select @@IDENTITY");
			object obj = stock.GetSingle(strSql.ToString());
			// A null scalar yields 0, so 0 means no identity value came back.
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
		public bool Update(DbHelperSQL stock,AndroidSevice.Model.PriceTypes model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PriceType set ");
			// Each branch appends exactly one "col=value," pair, so all seven columns are
			// overwritten on every update.
			if (model.PriceTypeID != null)
			{
				strSql.Append("PriceTypeID='"+Escape(model.PriceTypeID)+"',");
			}
			else
			{
				strSql.Append("PriceTypeID= null ,");
			}
			if (model.PriceType != null)
			{
				strSql.Append("PriceType='"+Escape(model.PriceType)+"',");
			}
			else
			{
				strSql.Append("PriceType= null ,");
			}
			if (model.PriceName != null)
			{
				strSql.Append("PriceName='"+Escape(model.PriceName)+"',");
			}
			else
			{
				strSql.Append("PriceName= null ,");
			}
			if (model.Type != null)
			{
				strSql.Append("Type='"+Escape(model.Type)+"',");
			}
			else
			{
				strSql.Append("Type= null ,");
			}
			if (model.SaleOrBuy != null)
			{
				strSql.Append("SaleOrBuy='"+Escape(model.SaleOrBuy)+"',");
			}
			else
			{
				strSql.Append("SaleOrBuy= null ,");
			}
			if (model.FullName != null)
			{
				strSql.Append("FullName='"+Escape(model.FullName)+"',");
			}
			else
			{
				strSql.Append("FullName= null ,");
			}
			if (model.Comment != null)
			{
				strSql.Append("Comment='"+Escape(model.Comment)+"',");
			}
			else
			{
				strSql.Append("Comment= null ,");
			}
			// The last comma always belongs to the final column pair, since every branch ends with
			// one; removing it leaves a valid SET list before WHERE.
			int n = strSql.ToString().LastIndexOf(",");
			strSql.Remove(n, 1);
			// The model's Num selects the row and is not itself updated; a false result means no
			// row had that Num.
			strSql.Append(" where Num="+model.Num+"" );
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
		public bool Delete(DbHelperSQL stock,int Num)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from PriceType ");
			strSql.Append(" where Num="+Num+"" );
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
			strSql.Append("delete from PriceType ");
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
		public Model.PriceTypes GetModel(DbHelperSQL stock,int Num)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  Num,PriceTypeID,PriceType,PriceName,Type,SaleOrBuy,FullName,Comment from PriceType ");
			strSql.Append(" where Num="+Num+"" );
			AndroidSevice.Model.PriceTypes model=new AndroidSevice.Model.PriceTypes();
			DataSet ds=stock.Query(strSql.ToString());
			// No matching row yields null rather than an empty model.
			if(ds.Tables[0].Rows.Count>0)
			{
				// Columns that are DBNull or empty keep the model's defaults, because
				// DBNull.ToString() gives an empty string.
				if(ds.Tables[0].Rows[0]["Num"]!=null && ds.Tables[0].Rows[0]["Num"].ToString()!="")
				{
					model.Num=int.Parse(ds.Tables[0].Rows[0]["Num"].ToString());
				}
				if(ds.Tables[0].Rows[0]["PriceTypeID"]!=null && ds.Tables[0].Rows[0]["PriceTypeID"].ToString()!="")
				{
				model.PriceTypeID=ds.Tables[0].Rows[0]["PriceTypeID"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PriceType"]!=null && ds.Tables[0].Rows[0]["PriceType"].ToString()!="")
				{
				model.PriceType=ds.Tables[0].Rows[0]["PriceType"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PriceName"]!=null && ds.Tables[0].Rows[0]["PriceName"].ToString()!="")
				{
				model.PriceName=ds.Tables[0].Rows[0]["PriceName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Type"]!=null && ds.Tables[0].Rows[0]["Type"].ToString()!="")
				{
				model.Type=ds.Tables[0].Rows[0]["Type"].ToString();
				}
				if(ds.Tables[0].Rows[0]["SaleOrBuy"]!=null && ds.Tables[0].Rows[0]["SaleOrBuy"].ToString()!="")
				{
				model.SaleOrBuy=ds.Tables[0].Rows[0]["SaleOrBuy"].ToString();
				}
				if(ds.Tables[0].Rows[0]["FullName"]!=null && ds.Tables[0].Rows[0]["FullName"].ToString()!="")
				{
				model.FullName=ds.Tables[0].Rows[0]["FullName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Comment"]!=null && ds.Tables[0].Rows[0]["Comment"].ToString()!="")
				{
				model.Comment=ds.Tables[0].Rows[0]["Comment"].ToString();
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
		public DataSet GetList(DbHelperSQL stock,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Num,PriceTypeID,PriceType,PriceName,Type,SaleOrBuy,FullName,Comment ");
			strSql.Append(" FROM PriceType ");
			// strWhere must not be null, because Trim is called on it; an empty or blank value
			// returns the whole table.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return stock.Query(strSql.ToString());
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetCYList(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Num,PriceTypeID,PriceType,PriceName,Type,SaleOrBuy,FullName,Comment ");
            strSql.Append(" FROM PriceType ");
            // Same query and rules as GetList.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return stock.Query(strSql.ToString());
        }

		/// <summary>
		/// 获得查询分页数据
		/// </summary>
		public int GetRecordCount(DbHelperSQL stock,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM PriceType ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The count is returned as an int, with 0 when no scalar comes back.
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
			strSql.Append(" SELECT ROW_NUMBER() OVER (");
			// orderby is prefixed with "T.", so it must name a column of PriceType, optionally
			// followed by a direction; it must not be null, and when it is blank the order is Num
			// descending.
			if (!string.IsNullOrEmpty(orderby.Trim()))
			{
				strSql.Append("order by T." + orderby );
			}
			else
			{
				strSql.Append("order by T.Num desc");
			}
			strSql.Append(")AS Row, T.*  from PriceType T ");
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			// ROW_NUMBER starts at 1 and BETWEEN includes both ends, so startIndex 11 and endIndex
			// 20 return the second page of 10 rows.
			strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
			return stock.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
