/*
 * Reads and writes rows of the Belrator_CusCard table through a database helper that the caller
 * passes into every method, so the class itself keeps no connection or other state. Each method
 * builds one SQL statement in a StringBuilder and then hands it to the helper's Query, GetSingle,
 * Exists or ExecuteSql. String values are placed inside quoted literals after SqlText doubles
 * their single quotes, while the money and state columns in Update, the id list in DeleteList and
 * the key in the string Delete are bound as SqlParameter objects. The filter and ordering texts
 * taken by the list, count and paging methods are appended verbatim, so callers must pass valid
 * SQL fragments.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using System.Collections.Generic;
using AndroidSevice.Model;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Belrator_CusCard
	/// </summary>
	public class Belrator_CusCard
	{
		/// <summary>
		/// Has no fields to set up, so instances are interchangeable and every call depends only on
		/// its arguments and the helper passed in.
		/// </summary>
		public Belrator_CusCard()
		{}
		#region  BasicMethod
		/// <summary>
		/// 根据特征值获取审核状态
		/// </summary>
		public string gETsTATE(Maticsoft.DBUtility.DbHelperSQL stock, string BillNumberID)
		{
			// Filters by BillNumberID only; if several rows share that id, the first row the query
			// returns decides the result.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select State from Belrator_CusCard ");
			strSql.Append(" where BillNumberID='" + SqlText(BillNumberID) + "' ");
			DataTable dt = stock.Query(strSql.ToString()).Tables[0];

			string str = "";

			// Gives an empty string both when no row matches and when State is NULL, because
			// DBNull.ToString() is also empty.
			if (dt.Rows.Count > 0)
			{
				str = dt.Rows[0][0].ToString();
			}

			return str;
		}
		/// <summary>
		/// 根据特征值查询是否存在记录
		/// </summary>
		public bool Exists(Maticsoft.DBUtility.DbHelperSQL stock, string BillNumberID)
		{
			// Builds a count(1) query for the id and leaves the true/false decision to the
			// helper's Exists.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Belrator_CusCard");
			strSql.Append(" where BillNumberID='" + SqlText(BillNumberID) + "' ");
			return stock.Exists(strSql.ToString());
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Maticsoft.DBUtility.DbHelperSQL stock, AndroidSevice.Model.Belrator_BillIndex model)
		{
			// Builds the column list and the value list in parallel, adding a column only when its
			// model property is non-null, so omitted columns take their database defaults. Both
			// lists get a trailing comma on every entry, which Remove strips below.
			StringBuilder strSql=new StringBuilder();
			StringBuilder strSql1=new StringBuilder();
			StringBuilder strSql2=new StringBuilder();
			if (model.BillNumberID != null)
			{
				strSql1.Append("BillNumberID,");
				strSql2.Append("'" + SqlText(model.BillNumberID) + "',");
			}
			if (model.BTypeID_ != null)
			{
				strSql1.Append("BTypeID_,");
				strSql2.Append("'" + SqlText(model.BTypeID_) + "',");
			}
			if (model.ETypeID_ != null)
			{
				strSql1.Append("ETypeID_,");
				strSql2.Append("'" + SqlText(model.ETypeID_) + "',");
			}
			if (model.BillDate != null)
			{
				strSql1.Append("BillDate,");
				strSql2.Append("'" + SqlText(model.BillDate) + "',");
			}
			if (model.LoginId != null)
			{
				strSql1.Append("LoginId,");
				strSql2.Append("'" + SqlText(model.LoginId) + "',");
			}
			if (model.LoginName != null)
			{
				strSql1.Append("LoginName,");
				strSql2.Append("'" + SqlText(model.LoginName) + "',");
			}
			if (model.Comment != null)
			{
				strSql1.Append("Comment,");
				strSql2.Append("'" + SqlText(model.Comment) + "',");
			}
			// With only BillNumberID "B1" and Comment "x" set, this produces insert into
			// Belrator_CusCard(BillNumberID,Comment) values ('B1','x');select @@IDENTITY. If every
			// property is null, both builders are empty and Remove(-1) throws
			// ArgumentOutOfRangeException.
			strSql.Append("insert into Belrator_CusCard(");
			strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
			strSql.Append(")");
			// Appending select @@IDENTITY in the same batch makes GetSingle return the identity
			// value created by this insert.
			strSql.Append(";select @@IDENTITY");
			object obj = stock.GetSingle(strSql.ToString());
			// A null scalar becomes 0, so 0 means no identity was returned; any other value is
			// converted with Convert.ToInt32.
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
		public bool Update(Maticsoft.DBUtility.DbHelperSQL stock, AndroidSevice.Model.Belrator_CusCard model)
		{
			// Every listed column is written on each call: a null model property sets its column
			// to SQL NULL instead of keeping the stored value, so callers should start from a
			// fully loaded model such as the one GetModel returns.
			StringBuilder strSql=new StringBuilder();
			List<SqlParameter> parameters = new List<SqlParameter>();
			strSql.Append("update Belrator_CusCard set ");
			if (model.LoginId != null)
				strSql.Append("LoginId='" + SqlText(model.LoginId) + "',");
			else
				strSql.Append("LoginId= null ,");
			if (model.LoginName != null)
				strSql.Append("LoginName='" + SqlText(model.LoginName) + "',");
			else
				strSql.Append("LoginName= null ,");
			if (model.UserTypeID != null)
				strSql.Append("UserTypeID='" + SqlText(model.UserTypeID) + "',");
			else
				strSql.Append("UserTypeID= null ,");
			if (model.UserFullName != null)
				strSql.Append("UserFullName='" + SqlText(model.UserFullName) + "',");
			else
				strSql.Append("UserFullName= null ,");
			// LoginDate is always written, and its value is inserted by its own ToString() without
			// passing through SqlText.
			strSql.Append("LoginDate='" + model.LoginDate + "',");
			if (model.BillDate != null)
				strSql.Append("BillDate='" + SqlText(model.BillDate) + "',");
			else
				strSql.Append("BillDate= null ,");
			if (model.BillType != null)
				strSql.Append("BillType='" + SqlText(model.BillType) + "',");
			else
				strSql.Append("BillType= null ,");
			if (model.BillTypeID != null)
				strSql.Append("BillTypeID='" + SqlText(model.BillTypeID) + "',");
			else
				strSql.Append("BillTypeID= null ,");
			if (model.BTypeID_ != null)
				strSql.Append("BTypeID_='" + SqlText(model.BTypeID_) + "',");
			else
				strSql.Append("BTypeID_= null ,");
			if (model.KTypeID_ != null)
				strSql.Append("KTypeID_='" + SqlText(model.KTypeID_) + "',");
			else
				strSql.Append("KTypeID_= null ,");
			if (model.KTypeID2_ != null)
				strSql.Append("KTypeID2_='" + SqlText(model.KTypeID2_) + "',");
			else
				strSql.Append("KTypeID2_= null ,");
			if (model.ETypeID_ != null)
				strSql.Append("ETypeID_='" + SqlText(model.ETypeID_) + "',");
			else
				strSql.Append("ETypeID_=null ,");
			if (model.DTypeID_ != null)
				strSql.Append("DTypeID_='" + SqlText(model.DTypeID_) + "',");
			else
				strSql.Append("DTypeID_= null ,");
			// PreferenceMoney, PayMoney and State are bound as parameters instead of quoted
			// literals, so their values reach the server with the type of the model property.
			if (model.PreferenceMoney != null)
			{
				strSql.Append("PreferenceMoney=@PreferenceMoney,");
				parameters.Add(new SqlParameter("@PreferenceMoney", model.PreferenceMoney));
			}
			else
				strSql.Append("PreferenceMoney= null ,");
			if (model.PayATypeID_ != null)
				strSql.Append("PayATypeID_='" + SqlText(model.PayATypeID_) + "',");
			else
				strSql.Append("PayATypeID_= null ,");
			if (model.PayATypeName != null)
				strSql.Append("PayATypeName='" + SqlText(model.PayATypeName) + "',");
			else
				strSql.Append("PayATypeName= null ,");
			if (model.PayMoney != null)
			{
				strSql.Append("PayMoney=@PayMoney,");
				parameters.Add(new SqlParameter("@PayMoney", model.PayMoney));
			}
			else
				strSql.Append("PayMoney= null ,");
			if (model.PriceTrack != null)
				strSql.Append("PriceTrack='" + SqlText(model.PriceTrack) + "',");
			else
				strSql.Append("PriceTrack= null ,");
			if (model.Comment != null)
				strSql.Append("Comment='" + SqlText(model.Comment) + "',");
			else
				strSql.Append("Comment= null ,");
			if (model.State != null)
			{
				strSql.Append("State=@State,");
				parameters.Add(new SqlParameter("@State", model.State));
			}
			else
				strSql.Append("State= null ,");
			// Every branch above ends with a comma, so the last comma is always the trailing one;
			// removing it leaves a valid set list before the where clause is added.
			int n = strSql.ToString().LastIndexOf(",");
			strSql.Remove(n, 1);
			strSql.Append(" where Num=@Num");
			// A null Num is sent as DBNull.Value, so Num = NULL matches no row and the method
			// returns false.
			parameters.Add(new SqlParameter("@Num", (object)model.Num ?? DBNull.Value));
			int rows = stock.ExecuteSql(strSql.ToString(), parameters.ToArray());
			// True only when at least one row was changed; no match gives false rather than an
			// exception.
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
		public bool Delete(Maticsoft.DBUtility.DbHelperSQL stock, int Num)
		{
			
			// Num is an int, so it can be joined into the SQL text without quotes or escaping.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Belrator_CusCard ");
			strSql.Append(" where Num=" + Num + "");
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
		public bool Delete(Maticsoft.DBUtility.DbHelperSQL stock, string BillNumberID)
		{
			
			// Removes every row with this BillNumberID, not just one, despite the single-record
			// summary.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Belrator_CusCard ");
			strSql.Append(" where BillNumberID=@BillNumberID");
			SqlParameter[] parameters = {
					new SqlParameter("@BillNumberID", SqlDbType.VarChar)			};
			// The parameter is declared VarChar, so the value is sent as a non-Unicode string.
			parameters[0].Value = BillNumberID;

			int rows = stock.ExecuteSql(strSql.ToString(),parameters);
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
		public bool DeleteList(Maticsoft.DBUtility.DbHelperSQL stock, string Numlist )
		{
			// A list such as "3, 5,8" is split and trimmed, giving where Num in
			// (@Num0,@Num1,@Num2) with one int parameter for each id.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Belrator_CusCard ");
			string[] items = Numlist.Split(',');
			List<SqlParameter> parameters = new List<SqlParameter>();
			StringBuilder names = new StringBuilder();
			for (int i = 0; i < items.Length; i++)
			{
				string name = "@Num" + i;
				if (i > 0)
				{
					names.Append(",");
				}
				names.Append(name);
				SqlParameter parameter = new SqlParameter(name, SqlDbType.Int);
				// int.Parse throws FormatException on any item that is not an integer, including
				// the empty item left by a trailing comma such as "3,", and then nothing is
				// deleted.
				parameter.Value = int.Parse(items[i].Trim());
				parameters.Add(parameter);
			}
			strSql.Append(" where Num in (" + names.ToString() + ")  ");
			int rows = stock.ExecuteSql(strSql.ToString(), parameters.ToArray());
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
		public AndroidSevice.Model.Belrator_CusCard GetModel(Maticsoft.DBUtility.DbHelperSQL stock, int Num)
		{
			
			// Returns null when no row has this Num; otherwise it copies each column into a new
			// model.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Num, BillNumberID, LoginId, LoginName, UserTypeID, UserFullName, LoginDate, BillDate, BillType, BillTypeID, BTypeID_, KTypeID_, KTypeID2_, ETypeID_, DTypeID_, PreferenceMoney, PayATypeID_, PayATypeName, PayMoney, PriceTrack, Comment, State from Belrator_CusCard ");
			strSql.Append(" where Num=" + Num + "");
			AndroidSevice.Model.Belrator_CusCard model=new AndroidSevice.Model.Belrator_CusCard();
			DataSet ds=stock.Query(strSql.ToString());
			if(ds.Tables[0].Rows.Count>0)
			{
				// NULL columns read as DBNull, whose ToString() is empty, so those properties are
				// skipped and keep their default values.
				if(ds.Tables[0].Rows[0]["Num"]!=null && ds.Tables[0].Rows[0]["Num"].ToString()!="")
				{
					model.Num=ds.Tables[0].Rows[0]["Num"].ToString();
				}
				if(ds.Tables[0].Rows[0]["BillNumberID"]!=null && ds.Tables[0].Rows[0]["BillNumberID"].ToString()!="")
				{
					model.BillNumberID=ds.Tables[0].Rows[0]["BillNumberID"].ToString();
				}
				if(ds.Tables[0].Rows[0]["LoginId"]!=null && ds.Tables[0].Rows[0]["LoginId"].ToString()!="")
				{
					model.LoginId=ds.Tables[0].Rows[0]["LoginId"].ToString();
				}
				if(ds.Tables[0].Rows[0]["LoginName"]!=null && ds.Tables[0].Rows[0]["LoginName"].ToString()!="")
				{
					model.LoginName=ds.Tables[0].Rows[0]["LoginName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["UserTypeID"]!=null && ds.Tables[0].Rows[0]["UserTypeID"].ToString()!="")
				{
					model.UserTypeID=ds.Tables[0].Rows[0]["UserTypeID"].ToString();
				}
				if(ds.Tables[0].Rows[0]["UserFullName"]!=null && ds.Tables[0].Rows[0]["UserFullName"].ToString()!="")
				{
					model.UserFullName=ds.Tables[0].Rows[0]["UserFullName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["LoginDate"]!=null && ds.Tables[0].Rows[0]["LoginDate"].ToString()!="")
				{
					// LoginDate is the only column turned back into a DateTime, parsed from its
					// string form; every other value, numbers included, stays a string.
					model.LoginDate=DateTime.Parse(ds.Tables[0].Rows[0]["LoginDate"].ToString());
				}
				if(ds.Tables[0].Rows[0]["BillDate"]!=null && ds.Tables[0].Rows[0]["BillDate"].ToString()!="")
				{
					model.BillDate=ds.Tables[0].Rows[0]["BillDate"].ToString();
				}
				if(ds.Tables[0].Rows[0]["BillType"]!=null && ds.Tables[0].Rows[0]["BillType"].ToString()!="")
				{
					model.BillType=ds.Tables[0].Rows[0]["BillType"].ToString();
				}
				if(ds.Tables[0].Rows[0]["BillTypeID"]!=null && ds.Tables[0].Rows[0]["BillTypeID"].ToString()!="")
				{
					model.BillTypeID=ds.Tables[0].Rows[0]["BillTypeID"].ToString();
				}
				if(ds.Tables[0].Rows[0]["BTypeID_"]!=null && ds.Tables[0].Rows[0]["BTypeID_"].ToString()!="")
				{
					model.BTypeID_=ds.Tables[0].Rows[0]["BTypeID_"].ToString();
				}
				if(ds.Tables[0].Rows[0]["KTypeID_"]!=null && ds.Tables[0].Rows[0]["KTypeID_"].ToString()!="")
				{
					model.KTypeID_=ds.Tables[0].Rows[0]["KTypeID_"].ToString();
				}
				if(ds.Tables[0].Rows[0]["KTypeID2_"]!=null && ds.Tables[0].Rows[0]["KTypeID2_"].ToString()!="")
				{
					model.KTypeID2_=ds.Tables[0].Rows[0]["KTypeID2_"].ToString();
				}
				if(ds.Tables[0].Rows[0]["ETypeID_"]!=null && ds.Tables[0].Rows[0]["ETypeID_"].ToString()!="")
				{
					model.ETypeID_=ds.Tables[0].Rows[0]["ETypeID_"].ToString();
				}
				if(ds.Tables[0].Rows[0]["DTypeID_"]!=null && ds.Tables[0].Rows[0]["DTypeID_"].ToString()!="")
				{
					model.DTypeID_=ds.Tables[0].Rows[0]["DTypeID_"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PreferenceMoney"]!=null && ds.Tables[0].Rows[0]["PreferenceMoney"].ToString()!="")
				{
					model.PreferenceMoney=ds.Tables[0].Rows[0]["PreferenceMoney"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PayATypeID_"]!=null && ds.Tables[0].Rows[0]["PayATypeID_"].ToString()!="")
				{
					model.PayATypeID_=ds.Tables[0].Rows[0]["PayATypeID_"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PayATypeName"]!=null && ds.Tables[0].Rows[0]["PayATypeName"].ToString()!="")
				{
					model.PayATypeName=ds.Tables[0].Rows[0]["PayATypeName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PayMoney"]!=null && ds.Tables[0].Rows[0]["PayMoney"].ToString()!="")
				{
					model.PayMoney=ds.Tables[0].Rows[0]["PayMoney"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PriceTrack"]!=null && ds.Tables[0].Rows[0]["PriceTrack"].ToString()!="")
				{
					model.PriceTrack=ds.Tables[0].Rows[0]["PriceTrack"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Comment"]!=null && ds.Tables[0].Rows[0]["Comment"].ToString()!="")
				{
					model.Comment=ds.Tables[0].Rows[0]["Comment"].ToString();
				}
				if(ds.Tables[0].Rows[0]["State"]!=null && ds.Tables[0].Rows[0]["State"].ToString()!="")
				{
					model.State=ds.Tables[0].Rows[0]["State"].ToString();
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
		public DataSet GetList(Maticsoft.DBUtility.DbHelperSQL stock, string strWhere)
		{
			// strWhere must not be null because Trim() is called on it; a blank value drops the
			// where clause and returns the whole table.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Num, BillNumberID, LoginId, LoginName, UserTypeID, UserFullName, LoginDate, BillDate, BillType, BillTypeID, BTypeID_, KTypeID_, KTypeID2_, ETypeID_, DTypeID_, PreferenceMoney, PayATypeID_, PayATypeName, PayMoney, PriceTrack, Comment, State ");
			strSql.Append(" from Belrator_CusCard ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return stock.Query(strSql.ToString());
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(Maticsoft.DBUtility.DbHelperSQL stock, int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of 0 or less leaves out the TOP clause, so every matching row is returned.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" Num, BillNumberID, LoginId, LoginName, UserTypeID, UserFullName, LoginDate, BillDate, BillType, BillTypeID, BTypeID_, KTypeID_, KTypeID2_, ETypeID_, DTypeID_, PreferenceMoney, PayATypeID_, PayATypeName, PayMoney, PriceTrack, Comment, State ");
			strSql.Append(" from Belrator_CusCard ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order by clause is always added, so filedOrder must hold at least one column
			// name.
			strSql.Append(" order by " + filedOrder);
			return stock.Query(strSql.ToString());
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(Maticsoft.DBUtility.DbHelperSQL stock,string strWhere)
		{
			// Uses the same strWhere rules as GetList, so a blank filter counts every row.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM Belrator_CusCard ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			object obj = stock.GetSingle(strSql.ToString());
			// A null scalar is reported as 0 rows; otherwise the count is converted to int.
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
		public DataSet GetListByPage(Maticsoft.DBUtility.DbHelperSQL stock, string strWhere, string orderby, int startIndex, int endIndex)
		{
			// Numbers the filtered rows from 1 in the chosen order and keeps rows startIndex
			// through endIndex inclusive, so 11 and 20 return the second page of ten.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT * FROM ( ");
			strSql.Append(" SELECT ROW_NUMBER() OVER (");
			if (!string.IsNullOrEmpty(orderby.Trim()))
			{
				// Only the first ordering term gets the T. prefix: "BillDate desc" becomes
				// "T.BillDate desc", while any later term in a comma list is used as written.
				strSql.Append("order by T." + orderby );
			}
			else
			{
				// With no ordering given, the newest rows by descending Num are numbered first.
				strSql.Append("order by T.Num desc");
			}
			strSql.Append(")AS Row, T.*  from Belrator_CusCard T ");
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			// AppendFormat inserts the two ints directly into the text; BETWEEN includes both
			// ends, so equal start and end values return one row.
			strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
			return stock.Query(strSql.ToString());
		}

		#endregion  BasicMethod

		/// <summary>
		/// 转义SQL字符串字面量中的单引号
		/// </summary>
		private static string SqlText(string value)
		{
			// Doubles each single quote so the value stays inside its quoted literal, for example
			// O'Brien becomes O''Brien; null is passed through as null.
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
