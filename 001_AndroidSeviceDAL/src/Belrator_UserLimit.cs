/*
 * Reads and writes the Belrator_UserLimit table, and for the "VIP" edition the
 * Belrator_UserLimit_vip table, by building SQL text with string concatenation and running it
 * through the DbHelperSQL instance that the caller passes to each method. The class holds no state
 * of its own, so one instance can serve any number of connections. Insert and update values pass
 * through SqlText and sit inside quoted literals. Where clauses, order fragments and sort lists
 * arrive as raw SQL text and are inserted verbatim. Paged readers compute a ROW_NUMBER window from
 * page size and index and return the unpaged total through a ref parameter. The two limit-value
 * methods only return an update statement for the caller to run.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Belrator_UserLimit
	/// </summary>
	public class Belrator_UserLimit
	{
		public Belrator_UserLimit()
		{}

        /// <summary>
        /// Turns a value into text that can sit between single quotes in SQL: null becomes an empty
        /// string, and each ' is doubled, so O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
	
        /// <summary>
        /// 用状态    2018-03-15
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetPriceCYList(DbHelperSQL stock, string strWhere)
		{
            // Reads Sys_Role rather than Belrator_UserLimit. The WHERE keyword is always emitted,
            // so strWhere must be a non-empty condition; an empty one leaves "where  order by
            // Sort".
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  ");
            strSql.Append(" FROM Sys_Role ");
            strSql.Append(" where " + strWhere + " order by Sort");
            return stock.Query(strSql.ToString());
		}
		

		/// <summary>
		/// 是否存在该记录    2018-03-15
		/// </summary>
        public bool Exists(DbHelperSQL stock, long Num)
		{
			// Num is a long, so it is formatted as a bare number; stock.Exists decides the result
			// from the count query.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Belrator_UserLimit");
			strSql.Append(" where Num="+Num+"" );
            return stock.Exists(strSql.ToString());
		}

        /// <summary>
        /// 用状态    2018年3月22日18:58:09
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetCYList(DbHelperSQL stock, string strWhere)
        {
            // Returns every column of the matching rows, sorted by Sort. As above, strWhere must
            // be non-empty because WHERE is always written.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  ");
            strSql.Append(" FROM Belrator_UserLimit ");
            strSql.Append(" where " + strWhere + " order by Sort");
            return stock.Query(strSql.ToString());
        }
        /// <summary>
        /// 用状态    2018年3月22日18:58:09
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet DealersGetCYList(DbHelperSQL stock, string strWhere)
        {
            // Builds the same query as GetCYList, with the order column spelled in lower case.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  ");
            strSql.Append(" FROM Belrator_UserLimit ");
            strSql.Append(" where " + strWhere + " order by sort");
            return stock.Query(strSql.ToString());
        }
		/// <summary>
		/// 增加一条数据    2018年3月22日18:58:09
		/// </summary>
        public long Add(DbHelperSQL stock, AndroidSevice.Model.Belrator_UserLimit model)
		{
            #region 用权限状态拼串     2018年3月15日
            // strSql1 collects column names and strSql2 collects values in step: each non-null
            // property appends "Col," and "'value',". Every value is quoted as a string literal,
            // Sort included, so the database has to convert it to the column's type.
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            if (model.TypeID_ != null)
            {
                strSql1.Append("TypeID_,");
                strSql2.Append("'" + SqlText(model.TypeID_) + "',");
            }
            if (model.Sort != null)
            {
                strSql1.Append("Sort,");
                strSql2.Append("'" + SqlText(model.Sort) + "',");
            }
            if (model.SortName != null)
            {
                strSql1.Append("SortName,");
                strSql2.Append("'" + SqlText(model.SortName) + "',");
            }
            if (model.LimitType != null)
            {
                strSql1.Append("LimitType,");
                strSql2.Append("'" + SqlText(model.LimitType) + "',");
            }
            if (model.LimitName != null)
            {
                strSql1.Append("LimitName,");
                strSql2.Append("'" + SqlText(model.LimitName) + "',");
            }
            #endregion
            #region 用权限状态拼串     2018年3月15日
            if (model.LimitValue != null)
            {
                strSql1.Append("LimitValue,");
                strSql2.Append("'" + SqlText(model.LimitValue) + "',");
            }
            if (model.Comment != null)
            {
                strSql1.Append("Comment,");
                strSql2.Append("'" + SqlText(model.Comment) + "',");
            }
            #endregion
            strSql.Append("insert into Belrator_UserLimit(");
            // Drops the trailing comma from each list. If every property is null, both builders
            // are empty, Length - 1 is -1, and String.Remove throws ArgumentOutOfRangeException
            // before any SQL runs.
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            // The identity query runs in the same batch as the insert, so GetSingle returns the
            // Num just generated.
            strSql.Append(";select @@IDENTITY");

            object obj = stock.GetSingle(strSql.ToString());
            // A null scalar gives 0. Otherwise both arms of the -4 test yield
            // Convert.ToInt64(obj), so the caller receives the converted value as it is.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt64(obj)==-4?-4:Convert.ToInt64(obj);
            }
		}
        /// <summary>
        /// 更新一条数据   2018年3月15日
        /// </summary>
        public bool Update(DbHelperSQL stock, AndroidSevice.Model.Belrator_UserLimit model)
        {
            #region 用权限状态拼串     2018年3月15日
            // Every column appears in the SET list. A null property becomes "Col=Col", so that
            // column keeps its stored value. The list is therefore never empty, and the comma
            // removal below always finds a comma.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Belrator_UserLimit set ");
            if (model.TypeID_ != null)
                strSql.Append("TypeID_='" + SqlText(model.TypeID_) + "',");
            else
                strSql.Append("TypeID_=TypeID_,");
            if (model.Sort != null)
                strSql.Append("Sort='" + SqlText(model.Sort) + "',");
            else
                strSql.Append("Sort=Sort,");
            if (model.SortName != null)
                strSql.Append("SortName='" + SqlText(model.SortName) + "',");
            else
                strSql.Append("SortName=SortName,");
            if (model.LimitType != null)
                strSql.Append("LimitType='" + SqlText(model.LimitType) + "',");
            else
                strSql.Append("LimitType=LimitType,");
            if (model.LimitName != null)
                strSql.Append("LimitName='" + SqlText(model.LimitName) + "',");
            else
                strSql.Append("LimitName=LimitName,");
            #endregion
            #region 用权限状态拼串     2018年3月15日
            if (model.LimitValue != null)
                strSql.Append("LimitValue='" + SqlText(model.LimitValue) + "',");
            else
                strSql.Append("LimitValue=LimitValue,");
            if (model.Comment != null)
                strSql.Append("Comment='" + SqlText(model.Comment) + "',");
            else
                strSql.Append("Comment=Comment,");
            // Unlike the other columns, a null xiwamaxtime is not left as stored: it is set to the
            // current local time formatted yyyy-MM-dd HH:mm:ss. Every update without an explicit
            // value refreshes it.
            if (model.xiwamaxtime != null)
                strSql.Append("xiwamaxtime='" + SqlText(model.xiwamaxtime) + "',");
            else
                strSql.Append("xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',");
            // Removes the comma after the last assignment. This has to happen before the where
            // clause is appended, so that LastIndexOf looks only at the SET list.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // Num is appended unquoted and must be numeric text.
            strSql.Append(" where Num=" + model.Num);
            #endregion

            // Reports success only when at least one row changed; an unknown Num gives false.
            int rowsAffected = stock.ExecuteSql(strSql.ToString());
            if (rowsAffected > 0)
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
        public bool Delete(DbHelperSQL stock, long Num)
		{
			
			// Deletes the row with this Num and returns true only if a row was removed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Belrator_UserLimit ");
			strSql.Append(" where Num="+Num+"" );
            int rowsAffected = stock.ExecuteSql(strSql.ToString());
            if (rowsAffected > 0)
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
        public bool DeleteList(DbHelperSQL stock, string Numlist)
		{
			// Numlist goes through Utils.NumberList before it is placed inside the IN list. The
			// result is true when one or more rows were deleted.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Belrator_UserLimit ");
			strSql.Append(" where Num in ("+ Utils.NumberList(Numlist) + ")  " );
            int rowsAffected = stock.ExecuteSql(strSql.ToString());
            if (rowsAffected > 0)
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
        /// 2018年3月22日18:58:09
		/// </summary>
        public AndroidSevice.Model.Belrator_UserLimit GetModel(DbHelperSQL stock, long Num)
		{
			
			// Reads at most one row and only eight columns, so xiwamaxtime and xiwaopenflag are
			// never filled in here.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 ");
			strSql.Append("Num,TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Comment ");
			strSql.Append("from Belrator_UserLimit ");
			strSql.Append(" where Num="+Num+"" );
            AndroidSevice.Model.Belrator_UserLimit model = new AndroidSevice.Model.Belrator_UserLimit();
            DataSet ds = stock.Query(strSql.ToString());
            // Returns null when no row matches, otherwise a model whose fields are filled from
            // that row.
            if (ds.Tables[0].Rows.Count > 0)
			{
					// A NULL column comes back as DBNull, whose ToString is "". The != "" test
					// therefore skips it, and that model property keeps its default.
					if(ds.Tables[0].Rows[0]["Num"]!=null && ds.Tables[0].Rows[0]["Num"].ToString()!="")
					{
						model.Num=ds.Tables[0].Rows[0]["Num"].ToString();
					}
					if(ds.Tables[0].Rows[0]["TypeID_"]!=null && ds.Tables[0].Rows[0]["TypeID_"].ToString()!="")
					{
					model.TypeID_=ds.Tables[0].Rows[0]["TypeID_"].ToString();
					}
					if(ds.Tables[0].Rows[0]["Sort"]!=null && ds.Tables[0].Rows[0]["Sort"].ToString()!="")
					{
					model.Sort=ds.Tables[0].Rows[0]["Sort"].ToString();
					}
					if(ds.Tables[0].Rows[0]["SortName"]!=null && ds.Tables[0].Rows[0]["SortName"].ToString()!="")
					{
					model.SortName=ds.Tables[0].Rows[0]["SortName"].ToString();
					}
					if(ds.Tables[0].Rows[0]["LimitType"]!=null && ds.Tables[0].Rows[0]["LimitType"].ToString()!="")
					{
					model.LimitType=ds.Tables[0].Rows[0]["LimitType"].ToString();
					}
					if(ds.Tables[0].Rows[0]["LimitName"]!=null && ds.Tables[0].Rows[0]["LimitName"].ToString()!="")
					{
					model.LimitName=ds.Tables[0].Rows[0]["LimitName"].ToString();
					}
					if(ds.Tables[0].Rows[0]["LimitValue"]!=null && ds.Tables[0].Rows[0]["LimitValue"].ToString()!="")
					{
					model.LimitValue=ds.Tables[0].Rows[0]["LimitValue"].ToString();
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
        public DataSet GetList(DbHelperSQL stock, string strWhere)
		{
			// Selects xiwaopenflag in addition to the GetModel columns. A blank strWhere, after
			// Trim, omits WHERE and returns the whole table; a null strWhere throws at Trim.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Num,TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Comment,xiwaopenflag ");
			strSql.Append(" FROM Belrator_UserLimit ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            return stock.Query(strSql.ToString());
		}
        /// <summary>
        /// A Top of 0 or below adds no TOP clause and returns every matching row. ORDER BY is
        /// always written, so filedOrder must name at least one column.
        /// </summary>
        public DataSet GetList(DbHelperSQL stock, int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" Num,TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Comment ");
            strSql.Append(" FROM Belrator_UserLimit ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return stock.Query(strSql.ToString());
        }
		/// <summary>
		/// 获取记录总数
		/// </summary>
        public int GetRecordCount(DbHelperSQL stock, string strWhere)
		{
			// Counts matching rows, or all rows when strWhere is blank. A null scalar gives 0.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(*) FROM Belrator_UserLimit ");
			if(strWhere.Trim()!="")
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
		public DataSet GetListByPage(DbHelperSQL stock, string strWhere, string orderby, int startIndex, int endIndex)
		{
			// startIndex and endIndex are inclusive row numbers that start at 1. For example, 11
			// and 20 return the second page of ten.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT * FROM ( ");
			strSql.Append(" SELECT ROW_NUMBER() OVER (");
			// orderby is prefixed with "T.", so it must start with a column of the table,
			// optionally followed by asc or desc. A blank value orders by Num ascending.
			if (!string.IsNullOrEmpty(orderby.Trim()))
			{
                strSql.Append("order by T." + orderby + "");
			}
			else
			{
				strSql.Append("order by T.Num asc");
			}
			strSql.Append(")AS Row, T.*  from Belrator_UserLimit T ");
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return stock.Query(strSql.ToString());
		}
        /// <summary>
        /// 2018年3月15日
        ///v1.0.0版  获取用户权限（最新）
        /// </summary>
        public DataTable GetListUserLimitPage(DbHelperSQL stock, string editonname, string strWhere, int pageSize, int pIndex, ref int recordCount, string order)
        {
            // The "VIP" edition reads Belrator_UserLimit_vip, and any other value reads
            // Belrator_UserLimit. order is placed verbatim inside OVER(), so it must be a full
            // "order by ..." clause. strWhere must not be empty.
            string strSql = String.Empty;
            DataTable dt = new DataTable();
            switch (editonname)
            {
                case "VIP":
                    strSql = "SELECT COUNT(1) as Total FROM    ( SELECT ROW_NUMBER() OVER ( " + order + " ) AS RowNumber,* FROM Belrator_UserLimit_vip where " + strWhere + " ) AS Temp";
                    // The count query runs first and sets recordCount to the total before paging.
                    recordCount = Convert.ToInt32(stock.GetSingle(strSql));
                    // The window runs from pageSize*(pIndex-1) to pageSize*pIndex inclusive. With
                    // pageSize 10, pIndex 1 gives 0..10, which is rows 1 to 10 because ROW_NUMBER
                    // starts at 1. pIndex 2 gives 10..20, which is eleven rows starting again at
                    // row 10.
                    strSql = "SELECT * FROM    ( SELECT ROW_NUMBER() OVER ( " + order + " ) AS RowNumber,* FROM Belrator_UserLimit_vip where " + strWhere + " ) AS Temp	WHERE RowNumber between " + (pageSize * (pIndex - 1)) + " and " + pageSize * pIndex + " order by RowNumber ;";
                    break;
                default:
                    strSql = "SELECT COUNT(1) as Total FROM    ( SELECT ROW_NUMBER() OVER ( " + order + " ) AS RowNumber,* FROM Belrator_UserLimit where " + strWhere + " ) AS Temp";
                    recordCount = Convert.ToInt32(stock.GetSingle(strSql));
                    strSql = "SELECT * FROM    ( SELECT ROW_NUMBER() OVER ( " + order + " ) AS RowNumber,* FROM Belrator_UserLimit where " + strWhere + " ) AS Temp	WHERE RowNumber between " + (pageSize * (pIndex - 1)) + " and " + pageSize * pIndex + " order by RowNumber ;";
                    break;
            }
            return stock.Query(strSql.ToString()).Tables[0];
        }
        /// <summary>
        /// 2018年3月15日
        /// 根据经销商类型过滤 获取用户权限表中对应经销商ID的 数据
        /// </summary>
        public DataTable GetDealersUserLimittype(DbHelperSQL stock, string strWhere, int pageSize, int pIndex, ref int recordCount, string order)
        {
            // recordCount is read from the first cell of the count query.
            string strSql = "SELECT COUNT(1) as Total FROM Belrator_UserLimit where " + strWhere;
            DataTable dt = stock.Query(strSql).Tables[0];
            recordCount = int.Parse(dt.Rows[0][0].ToString());//总记录数计算
            // Pages by exclusion. The subquery takes the first pageSize*(pIndex-1) Num values in
            // the same filter and order, and the outer query takes the next pageSize rows. For
            // example, pageSize 20 and pIndex 3 skip 40 rows. order is glued directly after
            // strWhere, so it must begin with a space and the words "order by".
            strSql = "select top " + pageSize + " * FROM Belrator_UserLimit where Num not in (select top " + (pageSize * (pIndex - 1)) + " Num FROM Belrator_UserLimit where " + strWhere + order + ") and " + strWhere + order;
            return stock.Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 获取同级数据    2018-03-15
        /// </summary>
        /// <returns></returns>
        public DataTable Belrator_DealersUserLimitBysortone(DbHelperSQL stock, string editonname, string SetUserTypeID, string sort, int pageSize, int pIndex, ref int recordCount)
        {
            // typesql holds the FROM clause chosen by edition, and strWhere collects optional
            // filters. "where 1=1" lets each filter begin with "and".
            string typesql = "";//权限取值ID
            string strWhere = "";
            if (SetUserTypeID.Trim() != "")
                strWhere += " and TypeID_='" + SqlText(SetUserTypeID) + "'";
            if (sort.Trim() != "")
                strWhere += " and Sort in(" + sort + ")";

            switch (editonname)
            {
                case "VIP":
                    typesql = " FROM Belrator_UserLimit_vip ";
                    break;
                default:
                    typesql = " FROM Belrator_UserLimit ";
                    break;
            }
            string strSql = "";
            // Rows are numbered by Sort descending when a type id is given, otherwise by LimitName
            // descending. Page membership follows that numbering, while the outer ORDER BY
            // re-sorts the page by TypeID_ and then Sort descending. The window bounds are
            // computed as in GetListUserLimitPage.
            if (SetUserTypeID.Trim() != "")
                strSql = "SELECT * FROM    ( SELECT ROW_NUMBER() OVER ( order by Sort desc) AS RowNumber,* " + typesql + " where 1=1" + strWhere + " ) AS Temp	WHERE RowNumber between " + (pageSize * (pIndex - 1)) + " and " + pageSize * pIndex + " order by TypeID_,Sort desc";
            else
                strSql = "SELECT * FROM    ( SELECT ROW_NUMBER() OVER ( order by LimitName desc) AS RowNumber,* " + typesql + " where 1=1" + strWhere + " ) AS Temp	WHERE RowNumber between " + (pageSize * (pIndex - 1)) + " and " + pageSize * pIndex + " order by TypeID_,Sort desc";
            // The total uses the same table and filters without the row window.
            recordCount = Convert.ToInt32(stock.GetSingle("SELECT COUNT(1)" + typesql + " where 1=1" + strWhere));
            // An empty DataTable is passed to stock.sql_table together with the query, and
            // sql_table's return value becomes the result.
            DataTable tableQty = new DataTable();
            tableQty.Clear();
            return stock.sql_table(strSql, tableQty);

        }

        #region 更新限制值    2018-03-15   2018-08-03
        /// <summary>
        /// Takes no DbHelperSQL and runs nothing; it returns the update statement for the caller to
        /// execute. The statement matches on TypeID_ and LimitType, so it can change several rows.
        /// Each matched row also gets xiwamaxtime set to the current local time.
        /// </summary>
        public string UpdateLimitValue(string userid, string limitType, string limitValue)
        {
            string strSql = "";
            //SetUserTypeID==Role_Code   Sort==SortCode   LimitType==LimitType

            strSql = "update Belrator_UserLimit set LimitValue='" + SqlText(limitValue) + "',xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE TypeID_='" + SqlText(userid) + "' and LimitType='" + SqlText(limitType) + "'";

            return strSql;
        }
        #endregion

        #region 根据经销商和用户权限类型更新限制值
        /// <summary>
        /// 根据经销商和用户权限类型更新限制值      2018-03-15
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="limitType"></param>
        /// <param name="limitValue"></param>
        /// <returns></returns>
        public string UpdateDealersLimitValue(string userid, string limitType, string limitValue)
        {
            // Builds the same statement as UpdateLimitValue without touching xiwamaxtime, and
            // likewise only returns the SQL text.
            string strSql = "";
            //SetUserTypeID==Role_Code   Sort==SortCode   LimitType==LimitType
            strSql = "update Belrator_UserLimit set LimitValue='" + SqlText(limitValue) + "' WHERE TypeID_='" + SqlText(userid) + "' and LimitType='" + SqlText(limitType) + "'";


            return strSql;
        }
        #endregion
	}
}
