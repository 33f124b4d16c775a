/*
 * Builds SQL text for the Belrator_ManageRecommended table, plus one ProductInfo lookup, and runs
 * it through the DbHelperSQL instance that each method receives, so the class holds no state of
 * its own. String values go into the SQL inside single quotes after SafeSql doubles any quote in
 * them. Integers are appended as they are, and the three-argument Delete binds SqlParameters
 * instead. Add, Update and GetModel move the same six columns between the model and the table,
 * keyed by the integer Num. The list, count and paging queries paste a where clause written by the
 * caller into the SQL unchanged.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 推荐管理
	/// </summary>
	public class Belrator_ManageRecommended
	{
		public Belrator_ManageRecommended()
		{}
		
		/// <summary>
		/// Turns each single quote into two, which is how SQL Server writes a quote inside a string
		/// literal, so O'Brien becomes O''Brien. Null stays null, and a null then concatenates into
		/// the SQL as an empty string.
		/// </summary>
		private static string SafeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Hands the Num column and this table name to the helper's GetMaxID and returns its result
		/// unchanged.
		/// </summary>
		public int GetMaxId(Maticsoft.DBUtility.DbHelperSQL stock)
		{
			return stock.GetMaxID(stock,"Num", "Belrator_ManageRecommended"); 
		}

        /// <summary>
        /// 获取当前产品的所有告诉推荐客户城市
        /// </summary>
        public DataTable GetTable(Maticsoft.DBUtility.DbHelperSQL stock,string starttime,string endtime)
        {
            DataTable dt = new DataTable();
            StringBuilder stbstrSql = new StringBuilder();
            // CONVERT style 20 returns WxData and HeadTimes as text in yyyy-mm-dd hh:mi:ss form
            // rather than as date values.
            stbstrSql.Append("select Num,Telephone,BankNumber,Address,Price,Name,Province,ValidityTime,Attribution,Opening,State,CardName,CardType,AddressDetail, convert(varchar(20),WxData,20) as WxData,convert(varchar(20),HeadTimes,20) as HeadTimes,Sign,Tail,Sealed  from ProductInfo ");
            // Only ProductInfo rows whose State is '正常' are returned. The two arguments are
            // compared as exact strings against the Address and Price columns.
            stbstrSql.Append(" where Address='" + SafeSql(starttime) + "' and Price='" + SafeSql(endtime) + "' and State='正常'");
            return stock.sql_table(stbstrSql.ToString(), dt);
        }

        /// <summary>
        /// 判断是否存在该优先级的记录
        /// </summary>
        public bool updatepriority(Maticsoft.DBUtility.DbHelperSQL stock,string inti)
        {
            StringBuilder stbstrSql = new StringBuilder();
            // Returns true when at least one row has this Priority; the query only tests for
            // existence and changes nothing.
            stbstrSql.Append(" select Priority from Belrator_ManageRecommended where priority='" + SafeSql(inti) + "'");
            return stock.Exists(stbstrSql.ToString());
        }


        /// <summary>
        /// 查询编辑赛格总数
        /// </summary>
        public int GetCount(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            // Counts every row with no filter. GetRecordCount does the same but accepts an
            // optional where clause.
            string strSql = "SELECT COUNT(*) FROM Belrator_ManageRecommended";
            var cc = stock.IntGetCounts(strSql);
            return cc;
        }

		/// <summary>
		/// 判断是否存在该记录,赛格类型是否存在相同数量的数据的记录
		/// </summary>
		public bool Exists(Maticsoft.DBUtility.DbHelperSQL stock, string PTypeID_,int Num)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append(" select  *  ");
			strSql.Append(" FROM Belrator_ManageRecommended");
            strSql.Append(" where PTypeID_='" + SafeSql(PTypeID_) + "' ");
			// Both conditions must hold, so a Num of 300 or more never counts as existing, even
			// when PTypeID_ and Num both match.
			strSql.Append(" and Num="+Num+" and Num<300 ");
			return stock.Exists(strSql.ToString());
		}
		
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Maticsoft.DBUtility.DbHelperSQL stock,AndroidSevice.Model.Belrator_ManageRecommended model)
		{
			// Column names go into strSql1 and quoted values into strSql2 in the same order, each
			// followed by a comma, so the two lists always line up. Properties that are null are
			// left out of the insert altogether.
			StringBuilder strSql=new StringBuilder();
			StringBuilder strSql1=new StringBuilder();
			StringBuilder strSql2=new StringBuilder();
			if (model.FullName != null)
			{
				strSql1.Append("FullName,");
				strSql2.Append("'"+SafeSql(model.FullName)+"',");
			}
			if (model.Price != null)
			{
				strSql1.Append("Price,");
				strSql2.Append("'"+SafeSql(model.Price)+"',");
			}
			if (model.ImagesAddress != null)
			{
				strSql1.Append("ImagesAddress,");
				strSql2.Append("'"+SafeSql(model.ImagesAddress)+"',");
			}
			if (model.Time != null)
			{
				strSql1.Append("Time,");
				strSql2.Append("'"+SafeSql(model.Time)+"',");
			}
			if (model.EmployeeName != null)
			{
				strSql1.Append("EmployeeName,");
				strSql2.Append("'"+SafeSql(model.EmployeeName)+"',");
			}
			if (model.Priority != null)
			{
				strSql1.Append("Priority,");
				strSql2.Append("'"+SafeSql(model.Priority)+"',");
			}
			strSql.Append("insert into Belrator_ManageRecommended(");
			// Remove(Length-1) drops the trailing comma. At least one property must be non-null:
			// with an empty list Length-1 is -1, and Remove throws ArgumentOutOfRangeException.
			strSql.Append(strSql1.ToString().Remove(strSql1.Length-1));
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append(strSql2.ToString().Remove(strSql2.Length-1));
			strSql.Append(")");
			// The second statement returns the identity value created by the insert, which
			// GetSingle reads. @@IDENTITY comes back as a numeric, hence Convert.ToInt32, and 0 is
			// returned when nothing comes back.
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
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Maticsoft.DBUtility.DbHelperSQL stock,AndroidSevice.Model.Belrator_ManageRecommended model)
		{
			StringBuilder strSql=new StringBuilder();
			// Unlike Add, every column is written here: a null property sets its column to NULL
			// instead of leaving it unchanged. Callers should therefore fill the whole model
			// first, for example from GetModel.
			strSql.Append("update Belrator_ManageRecommended set ");
			if (model.FullName != null)
				strSql.Append("FullName='"+SafeSql(model.FullName)+"', ");
			else
				strSql.Append("FullName= null, ");
			if (model.Price != null)
				strSql.Append("Price='"+SafeSql(model.Price)+"', ");
			else
				strSql.Append("Price= null, ");
			if (model.ImagesAddress != null)
				strSql.Append("ImagesAddress='"+SafeSql(model.ImagesAddress)+"', ");
			else
				strSql.Append("ImagesAddress= null, ");
			if (model.Time != null)
				strSql.Append("Time='"+SafeSql(model.Time)+"', ");
			else
				strSql.Append("Time= null, ");
			if (model.EmployeeName != null)
				strSql.Append("EmployeeName='"+SafeSql(model.EmployeeName)+"', ");
			else
				strSql.Append("EmployeeName= null, ");
			if (model.Priority != null)
				strSql.Append("Priority='"+SafeSql(model.Priority)+"', ");
			else
				strSql.Append("Priority= null, ");
			// Priority is always the last clause and always ends in ", ", so the last comma in the
			// text is that trailing one even when a value contains commas. For Priority='3',
			// removing it leaves Priority='3' just before the where clause.
			int n = strSql.ToString().LastIndexOf(",");
			strSql.Remove(n, 1);
			strSql.Append(" where Num="+ model.Num);
			// Returns true only when a row with this Num was changed; a Num that does not exist
			// gives false rather than an exception.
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
		/// 删除一条数据
		/// </summary>
		public bool Delete(Maticsoft.DBUtility.DbHelperSQL stock,int Num)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Belrator_ManageRecommended ");
			// Num is an int, so it is appended as a number without quotes.
			strSql.Append(" where Num="+Num);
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
		/// 删除一条数据
		/// </summary>
		public bool Delete(Maticsoft.DBUtility.DbHelperSQL stock,string PTypeID_,int Num)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Belrator_ManageRecommended ");
			// Both values are bound as parameters here, so no quoting is applied. A row is deleted
			// only when PTypeID_ and Num both match.
			strSql.Append(" where PTypeID_=@PTypeID_ and Num=@Num ");
			SqlParameter[] parameters = {
					new SqlParameter("@PTypeID_", SqlDbType.VarChar),
					new SqlParameter("@Num", SqlDbType.Int,4)			};
			parameters[0].Value = PTypeID_;
			parameters[1].Value = Num;

			int rows=stock.ExecuteSql(strSql.ToString(),parameters);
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
		public bool DeleteList(Maticsoft.DBUtility.DbHelperSQL stock,string Numlist )
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Belrator_ManageRecommended ");
			// The comma-separated list is passed through Utils.NumberList before it is placed
			// inside IN (...). The result is true when any listed row was removed.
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
		public AndroidSevice.Model.Belrator_ManageRecommended GetModel(Maticsoft.DBUtility.DbHelperSQL stock,int Num)
		{
			
			StringBuilder strSql=new StringBuilder();
			// top 1 keeps at most one row, even if Num is repeated.
			strSql.Append("select  top 1 Num,FullName,Price,ImagesAddress,Time,EmployeeName,Priority ");
			strSql.Append(" from Belrator_ManageRecommended ");
			strSql.Append(" where Num="+Num);
			AndroidSevice.Model.Belrator_ManageRecommended model=new AndroidSevice.Model.Belrator_ManageRecommended();
			DataSet ds=stock.Query(strSql.ToString());
			if(ds.Tables[0].Rows.Count>0)
			{
				// A database NULL arrives as DBNull, whose ToString is an empty string. Both NULL
				// and empty text therefore leave the model property at its default.
				if(ds.Tables[0].Rows[0]["Num"]!=null && ds.Tables[0].Rows[0]["Num"].ToString()!="")
				{
					model.Num=int.Parse(ds.Tables[0].Rows[0]["Num"].ToString());
				}
				if(ds.Tables[0].Rows[0]["FullName"]!=null && ds.Tables[0].Rows[0]["FullName"].ToString()!="")
				{
					model.FullName=ds.Tables[0].Rows[0]["FullName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Price"]!=null && ds.Tables[0].Rows[0]["Price"].ToString()!="")
				{
					model.Price=ds.Tables[0].Rows[0]["Price"].ToString();
				}
				if(ds.Tables[0].Rows[0]["ImagesAddress"]!=null && ds.Tables[0].Rows[0]["ImagesAddress"].ToString()!="")
				{
					model.ImagesAddress=ds.Tables[0].Rows[0]["ImagesAddress"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Time"]!=null && ds.Tables[0].Rows[0]["Time"].ToString()!="")
				{
					model.Time=ds.Tables[0].Rows[0]["Time"].ToString();
				}
				if(ds.Tables[0].Rows[0]["EmployeeName"]!=null && ds.Tables[0].Rows[0]["EmployeeName"].ToString()!="")
				{
					model.EmployeeName=ds.Tables[0].Rows[0]["EmployeeName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Priority"]!=null && ds.Tables[0].Rows[0]["Priority"].ToString()!="")
				{
					model.Priority=ds.Tables[0].Rows[0]["Priority"].ToString();
				}
				return model;
			}
			else
			{
				// No matching row gives null rather than an empty model, so callers must check the
				// result before using it.
				return null;
			}
		}
		
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(Maticsoft.DBUtility.DbHelperSQL stock,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Num,FullName,Price,ImagesAddress,Time,EmployeeName,Priority ");
			strSql.Append(" FROM Belrator_ManageRecommended ");
			// strWhere is added as raw SQL after "where". An empty or blank string returns every
			// row, and a null one throws on Trim.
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
            // A Top of 0 or less drops the TOP clause and returns all matching rows. filedOrder is
            // always appended, so it must name at least one column, or the SQL ends in a bare
            // "order by".
            if (Top > 0) { strSql.Append(" top " + Top.ToString()); }
			strSql.Append(" Num,FullName,Price,ImagesAddress,Time,EmployeeName,Priority ");
			strSql.Append(" FROM Belrator_ManageRecommended ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + filedOrder);
			return stock.Query(strSql.ToString());
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(Maticsoft.DBUtility.DbHelperSQL stock,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM Belrator_ManageRecommended ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            // count(1) always yields a row, so the 0 fallback only covers a null result from
            // GetSingle.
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
		public DataSet GetListByPage(Maticsoft.DBUtility.DbHelperSQL stock, string strWhere, string orderby, int startIndex, int endIndex)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT * FROM ( ");
			strSql.Append(" SELECT ROW_NUMBER() OVER (");
			// orderby is prefixed with "T.", so only its first column gets qualified. A blank
			// value falls back to the highest Num first.
			if (!string.IsNullOrEmpty(orderby.Trim()))
			{
				strSql.Append("order by T." + orderby );
			}
			else
			{
				strSql.Append("order by T.Num desc");
			}
			strSql.Append(")AS Row, T.*  from Belrator_ManageRecommended T ");
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			// ROW_NUMBER starts at 1, and between is inclusive on both ends. With startIndex 11
			// and endIndex 20 the query returns the 11th to 20th rows, a second page of ten. Each
			// row also carries an extra Row column.
			strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
			return stock.Query(strSql.ToString());
		}

	}
}
