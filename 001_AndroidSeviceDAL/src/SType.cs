/*
 * Reads and writes rows of the SType table by building SQL text as strings and running it through
 * the DbHelperSQL instance each public method receives, so the class keeps no state of its own.
 * Add and Update turn the fifteen model properties into quoted literals after SqlText doubles
 * their single quotes, while the query methods append caller-supplied filter and ordering text as
 * given. Read methods return a DataSet or DataTable, except GetModel, which maps the first
 * returned row onto a Model.SType. The four-argument GetList first works out three permission
 * flags for a login and then, depending on an edition name, runs either an unfiltered select or
 * one limited by Sys_PowerRelation.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:SType
	/// </summary>
	public class SType
	{
		public SType()
		{}
		#region  BasicMethod

		#region  ExtensionMethod
		/// <summary>
		/// 转义文本中的单引号
		/// </summary>
		private static string SqlText(string value)
		{
			// Doubles each single quote so the value can sit inside a '...' literal, e.g. O'Neil
			// becomes O''Neil; null stays null.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Maticsoft.DBUtility.DbHelperSQL stock,AndroidSevice.Model.SType model)
		{
			// strSql holds the statement head, strSql1 the column list and strSql2 the matching
			// value list; both lists are appended in the same order so the nth column pairs with
			// the nth value.
			StringBuilder strSql = new StringBuilder();
			StringBuilder strSql1=new StringBuilder();
			StringBuilder strSql2=new StringBuilder();
            strSql.Append("insert into SType(");
			// Only non-null properties take part, e.g. a model with just TypeID_="A1" and
			// TypeName="Pump" yields insert into SType(TypeID_,TypeName) values ('A1','Pump');
			// omitted columns are left to the table's defaults.
			if (model.TypeID_ != null)
			{
				strSql1.Append("TypeID_,");
				strSql2.Append("'"+SqlText(model.TypeID_)+"',");
			}
			if (model.Type != null)
			{
				strSql1.Append("Type,");
				strSql2.Append("'"+SqlText(model.Type)+"',");
			}
			if (model.TypeName != null)
			{
				strSql1.Append("TypeName,");
				strSql2.Append("'"+SqlText(model.TypeName)+"',");
			}
			if (model.ParID != null)
			{
				strSql1.Append("ParID,");
				strSql2.Append("'"+SqlText(model.ParID)+"',");
			}
			if (model.Leveal != null)
			{
				strSql1.Append("Leveal,");
				strSql2.Append("'"+SqlText(model.Leveal)+"',");
			}
			if (model.Sonnum != null)
			{
				strSql1.Append("Sonnum,");
				strSql2.Append("'"+SqlText(model.Sonnum)+"',");
			}
			if (model.Soncount != null)
			{
				strSql1.Append("Soncount,");
				strSql2.Append("'"+SqlText(model.Soncount)+"',");
			}
			if (model.UserCode != null)
			{
				strSql1.Append("UserCode,");
				strSql2.Append("'"+SqlText(model.UserCode)+"',");
			}
			if (model.FullName != null)
			{
				strSql1.Append("FullName,");
				strSql2.Append("'"+SqlText(model.FullName)+"',");
			}
			if (model.Address != null)
			{
				strSql1.Append("Address,");
				strSql2.Append("'"+SqlText(model.Address)+"',");
			}
			if (model.Person != null)
			{
				strSql1.Append("Person,");
				strSql2.Append("'"+SqlText(model.Person)+"',");
			}
			if (model.Tel != null)
			{
				strSql1.Append("Tel,");
				strSql2.Append("'"+SqlText(model.Tel)+"',");
			}
			if (model.MoPhone != null)
			{
				strSql1.Append("MoPhone,");
				strSql2.Append("'"+SqlText(model.MoPhone)+"',");
			}
			if (model.NamePy != null)
			{
				strSql1.Append("NamePy,");
				strSql2.Append("'"+SqlText(model.NamePy)+"',");
			}
			if (model.Comment != null)
			{
				strSql1.Append("Comment,");
				strSql2.Append("'"+SqlText(model.Comment)+"',");
			}
			// Drops the trailing comma from each list; with every property null both builders are
			// empty and Remove(-1) throws ArgumentOutOfRangeException before any SQL runs.
			strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
			strSql.Append(") values (");
			strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
			strSql.Append(")");
            // Succeeds only when the helper reports at least one affected row.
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
		/// 更新一条数据
		/// </summary>
		public bool Update(Maticsoft.DBUtility.DbHelperSQL stock,AndroidSevice.Model.SType model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update SType set ");
			// Unlike Add, a null property is written as SQL null rather than skipped, so each call
			// assigns all fifteen columns.
			if (model.TypeID_ != null)
			{
				strSql.Append("TypeID_='"+SqlText(model.TypeID_)+"',");
			}
			else
			{
				strSql.Append("TypeID_= null ,");
			}
			if (model.Type != null)
			{
				strSql.Append("Type='"+SqlText(model.Type)+"',");
			}
			else
			{
				strSql.Append("Type= null ,");
			}
			if (model.TypeName != null)
			{
				strSql.Append("TypeName='"+SqlText(model.TypeName)+"',");
			}
			else
			{
				strSql.Append("TypeName= null ,");
			}
			if (model.ParID != null)
			{
				strSql.Append("ParID='"+SqlText(model.ParID)+"',");
			}
			else
			{
				strSql.Append("ParID= null ,");
			}
			if (model.Leveal != null)
			{
				strSql.Append("Leveal='"+SqlText(model.Leveal)+"',");
			}
			else
			{
				strSql.Append("Leveal= null ,");
			}
			if (model.Sonnum != null)
			{
				strSql.Append("Sonnum='"+SqlText(model.Sonnum)+"',");
			}
			else
			{
				strSql.Append("Sonnum= null ,");
			}
			if (model.Soncount != null)
			{
				strSql.Append("Soncount='"+SqlText(model.Soncount)+"',");
			}
			else
			{
				strSql.Append("Soncount= null ,");
			}
			if (model.UserCode != null)
			{
				strSql.Append("UserCode='"+SqlText(model.UserCode)+"',");
			}
			else
			{
				strSql.Append("UserCode= null ,");
			}
			if (model.FullName != null)
			{
				strSql.Append("FullName='"+SqlText(model.FullName)+"',");
			}
			else
			{
				strSql.Append("FullName= null ,");
			}
			if (model.Address != null)
			{
				strSql.Append("Address='"+SqlText(model.Address)+"',");
			}
			else
			{
				strSql.Append("Address= null ,");
			}
			if (model.Person != null)
			{
				strSql.Append("Person='"+SqlText(model.Person)+"',");
			}
			else
			{
				strSql.Append("Person= null ,");
			}
			if (model.Tel != null)
			{
				strSql.Append("Tel='"+SqlText(model.Tel)+"',");
			}
			else
			{
				strSql.Append("Tel= null ,");
			}
			if (model.MoPhone != null)
			{
				strSql.Append("MoPhone='"+SqlText(model.MoPhone)+"',");
			}
			else
			{
				strSql.Append("MoPhone= null ,");
			}
			if (model.NamePy != null)
			{
				strSql.Append("NamePy='"+SqlText(model.NamePy)+"',");
			}
			else
			{
				strSql.Append("NamePy= null ,");
			}
			if (model.Comment != null)
			{
				strSql.Append("Comment='"+SqlText(model.Comment)+"',");
			}
			else
			{
				strSql.Append("Comment= null ,");
			}
			// Finds the comma after the last assignment (Comment) and removes it so the SET list
			// ends cleanly.
			int n = strSql.ToString().LastIndexOf(",");
			strSql.Remove(n, 1);
			strSql.Append(" where ");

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
		/// 删除数据
		/// </summary>
		public bool Delete(Maticsoft.DBUtility.DbHelperSQL stock)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from SType ");
			strSql.Append(" where ");
			// Returns true only when at least one row was removed.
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
		/// 得到一个对象实体
		/// </summary>
		public Model.SType GetModel(DbHelperSQL stock)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1  ");
			strSql.Append(" TypeID_,Type,TypeName,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Address,Person,Tel,MoPhone,NamePy,Comment ");
			strSql.Append(" from SType ");
			strSql.Append(" where ");
			// The model is built before the query but handed back only when a row exists; with no
			// rows the caller gets null.
			AndroidSevice.Model.SType model=new AndroidSevice.Model.SType();
            DataSet ds = stock.Query(strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
				{
				// A column counts as set only when its text is non-empty; DBNull.ToString() gives
				// an empty string, so database nulls and empty strings both leave the property at
				// its default.
				if(ds.Tables[0].Rows[0]["TypeID_"]!=null && ds.Tables[0].Rows[0]["TypeID_"].ToString()!="")
				{
					model.TypeID_=ds.Tables[0].Rows[0]["TypeID_"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Type"]!=null && ds.Tables[0].Rows[0]["Type"].ToString()!="")
				{
					model.Type=ds.Tables[0].Rows[0]["Type"].ToString();
				}
				if(ds.Tables[0].Rows[0]["TypeName"]!=null && ds.Tables[0].Rows[0]["TypeName"].ToString()!="")
				{
					model.TypeName=ds.Tables[0].Rows[0]["TypeName"].ToString();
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
				if(ds.Tables[0].Rows[0]["Address"]!=null && ds.Tables[0].Rows[0]["Address"].ToString()!="")
				{
					model.Address=ds.Tables[0].Rows[0]["Address"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Person"]!=null && ds.Tables[0].Rows[0]["Person"].ToString()!="")
				{
					model.Person=ds.Tables[0].Rows[0]["Person"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Tel"]!=null && ds.Tables[0].Rows[0]["Tel"].ToString()!="")
				{
					model.Tel=ds.Tables[0].Rows[0]["Tel"].ToString();
				}
				if(ds.Tables[0].Rows[0]["MoPhone"]!=null && ds.Tables[0].Rows[0]["MoPhone"].ToString()!="")
				{
					model.MoPhone=ds.Tables[0].Rows[0]["MoPhone"].ToString();
				}
				if(ds.Tables[0].Rows[0]["NamePy"]!=null && ds.Tables[0].Rows[0]["NamePy"].ToString()!="")
				{
					model.NamePy=ds.Tables[0].Rows[0]["NamePy"].ToString();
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
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			strSql.Append(" TypeID_,Type,TypeName,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Address,Person,Tel,MoPhone,NamePy,Comment ");
			strSql.Append(" FROM SType ");
			// strWhere must not be null because Trim is called on it; a blank or whitespace-only
			// filter returns every row, otherwise the text follows where unchanged.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
		    return stock.Query(strSql.ToString());
		}
            /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetCYList(DbHelperSQL stock, string EditionName, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Only the listed edition names build a query, which returns rows whose Sonnum is null
            // or empty.
            switch (EditionName)
            {
                case "ToolPanel":
                case "Calendar":
                case "Password":
                case "Window":
                case "E_Switch":
                case "B_Button":
                case "SwitchButton":
                case "LockButton":
                case "LockIndicator":
                case "PageIndicator":
                case "Text":
                case "TitleBar":
                case "TabBar":
                case "ButtonBar":
                case "List":
                case "VideoDisplayer":
                case "CameraViewer":
                    strSql.Append("select ");
                    strSql.Append(" TypeID_,Type,TypeName,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Address,Person,Tel,MoPhone,NamePy,Comment ");
                    strSql.Append(" FROM SType ");
                    // strWhere is placed directly after Sonnum='' with no space or connector, so
                    // the caller's text must bring its own, e.g. " and UserCode='x'".
                    strSql.Append(" where Sonnum is null or Sonnum=''" + strWhere);
                    break;
            }
            return stock.Query(strSql.ToString());
        }
		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(DbHelperSQL stock,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM SType ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			object obj = stock.GetSingle(strSql.ToString());
			// A null from GetSingle is reported as 0; otherwise the scalar is converted with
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
		public DataSet GetListByPage(DbHelperSQL stock,string strWhere, string orderby, int startIndex, int endIndex)
		{
			StringBuilder strSql=new StringBuilder();
			// Numbers the filtered rows from 1 with ROW_NUMBER and keeps those whose number lies
			// in the inclusive range, e.g. startIndex 11 and endIndex 20 return up to 10 rows,
			// numbers 11 through 20; both orderby and strWhere must be non-null since Trim is
			// called on them.
			strSql.Append("SELECT * FROM ( ");
			strSql.Append(" SELECT ROW_NUMBER() OVER ");
			if (!string.IsNullOrEmpty(orderby.Trim()))
			{
				strSql.Append("(order by " + orderby);
			}
			else
			{
				// With a blank orderby the numbering follows TypeID_ from highest to lowest.
				strSql.Append("(order by T.TypeID_ desc");
			}
			strSql.Append(") AS Row, T.*  from SType T ");
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
			return stock.Query(strSql.ToString());
		}

        /// <summary>
        /// Returns one page of SType rows for the first nine edition names in its switch and
        /// reports the total matching count through recordCount.
        /// </summary>
        public DataTable getPtype(DbHelperSQL stock, string editionname, string strWhere, int pageSize, int pIndex, ref int recordCount)
        {
            string strSql = "";
            DataTable dt = new DataTable();
            switch (editionname)
            {
                case "ToolPanel":
                case "Calendar":
                case "Password":
                case "Window":
                case "E_Switch":
                case "B_Button":
                case "SwitchButton":
                case "LockButton":
                // recordCount is taken from the first cell of the count query, so the caller sees
                // the full filtered total, not the page size.
                case "LockIndicator": strSql = "select count(*) from Stype where " + strWhere; dt = stock.Query(strSql).Tables[0]; recordCount = int.Parse(dt.Rows[0][0].ToString());
                    // Skips earlier pages by excluding the first pageSize*(pIndex-1) TypeID_
                    // values, e.g. pageSize 10 and pIndex 3 exclude TOP 20 and take the next TOP
                    // 10 ordered by TypeID_; pIndex 1 gives TOP 0 in the subquery, so nothing is
                    // excluded.
                    strSql = "SELECT TOP  " + pageSize + " *  from SType where TypeID_ not in ( select TOP " + pageSize * (pIndex - 1) + " TypeID_ from SType where " + strWhere + " ) and " + strWhere + " order by TypeID_";
                    break;
            }
            return stock.Query(strSql).Tables[0];
        }            

        #endregion  ExtensionMethod
        /// <summary>
        /// Lists SType rows under a parent id for an edition name, first deriving three flags:
        /// roleid from Sys_Login, roleid1 from Sys_PowerRelation and roleid2 from
        /// Sys_PageCompanyDist.
        /// </summary>
        public DataSet GetList(Maticsoft.DBUtility.DbHelperSQL stock, string loginid, string EditionName, string parid)
        {
            // Both values are escaped here because they are embedded as quoted literals in the
            // permission lookups and in the final select.
            loginid = SqlText(loginid);
            parid = SqlText(parid);
            string roleid = "";
            string roleid1 = "";
            string roleid2 = "";
            // roleid becomes "-1" when the first Sys_Login row with Per_=1 has Per_ text "true"
            // and "1" otherwise; it stays empty when no such row exists.
            string sql = "select Per_ from Sys_Login where Per_=1 ";
            DataTable dt = stock.sql_table(sql, new DataTable());
            if (dt != null && dt.Rows.Count != 0)
            {
                if (dt.Rows[0]["Per_"].ToString() == "true")
                {
                    roleid = "-1";
                }
                else
                {
                    roleid = "1";
                }
            }

            // roleid1 is "-1" when the login has any Sys_PowerRelation row, and "1" when it has
            // none.
            sql = "select * from Sys_PowerRelation where  UserValue_='" + loginid + "' ";
            dt = stock.sql_table(sql, new DataTable());
            if (dt != null && dt.Rows.Count != 0)
            {
                roleid1 = "-1";
            }
            else
            {
                roleid1 = "1";
            }

            // roleid2 is "-1" when the login's first Sys_PageCompanyDist row has ShowAllPage "-1"
            // and "1" otherwise; it stays empty when the login has no row there.
            sql = "select * from Sys_PageCompanyDist where UserID_='" + loginid + "' ";
            dt = stock.sql_table(sql, new DataTable());
            if (dt != null && dt.Rows.Count != 0)
            {
                if (dt.Rows[0]["ShowAllPage"].ToString() == "-1")
                {
                    roleid2 = "-1";
                }
                else
                {
                    roleid2 = "1";
                }
            }
            // Every branch keeps rows whose GNew is not '1'; the parent condition is added per
            // edition group below.
            string strWhere = " GNew!='1' ";
            string strSql = string.Empty;
            switch (EditionName)
            {
                case "ToolPanel":
                case "Calendar":
                case "Window":
                case "E_Switch":
                case "B_Button":
                case "SwitchButton":
                case "LockButton":
                case "LockIndicator":
                case "PageIndicator":
                case "Text":
                case "TitleBar":
                case "TabBar":
                case "ButtonBar":
                case "List":
                case "VideoDisplayer":
                case "CameraViewer":
                case "ImageDisplayer":
                    // Matches the parent's children (ParID) or the parent row itself (TypeID_);
                    // parid "0" resets the filter to the GNew test alone, so every such row is
                    // returned.
                    strWhere = strWhere + "  and  (ParID='" + parid + "' or TypeID_='" + parid + "') ";
                    if (parid == "0") strWhere = " GNew!='1' ";
                    // The Sys_PowerRelation restriction applies only when roleid is "-1", roleid2
                    // is not "-1" and roleid1 is not "-1", e.g. roleid "-1", roleid1 "1", roleid2
                    // "1" limits rows to the login's PageID_ entries, while roleid "1" always
                    // takes the unrestricted query.
                    if (roleid == "-1" && roleid2 != "-1")
                    {
                        if (roleid1 == "-1")
                        {
                            // This group returns the fifteen named columns, the same set GetList
                            // and GetModel read.
                            strSql = "select TypeID_,Type,TypeName,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Address,Person,Tel,MoPhone,NamePy,Comment FROM SType where " + strWhere;
                        }
                        else
                        {
                            strSql = "select TypeID_,Type,TypeName,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Address,Person,Tel,MoPhone,NamePy,Comment FROM SType T where " + strWhere + " and T.TypeID_ in (select PageID_ from Sys_PowerRelation where UserValue_='" + loginid + "') ";
                        }
                    }
                    else
                    {
                        strSql = "select TypeID_,Type,TypeName,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Address,Person,Tel,MoPhone,NamePy,Comment FROM SType where " + strWhere;
                    }
                    break;
                case "G_Button":
                case "H_Switch":
                case "IPCamera":
                case "Pandunmark":
                case "TabelClass":
                case "Icon":
                case "Time":
                case "TESTUI":
                case "PageAdd":
                case "PageUpdate":
                case "PageDel":
                    // This group matches ParID or Sonnum instead of TypeID_ and returns every
                    // column via *; the same parid "0" reset and permission rules apply.
                    strWhere = strWhere + "  and  (ParID='" + parid + "' or Sonnum='" + parid + "') ";
                    if (parid == "0") strWhere = " GNew!='1' ";
                    if (roleid == "-1" && roleid2 != "-1")
                    {
                        if (roleid1 == "-1")
                        {
                            strSql = "select * FROM SType where " + strWhere;
                        }
                        else
                        {
                            strSql = "select * FROM SType T where " + strWhere + " and T.TypeID_ in (select PageID_ from Sys_PowerRelation where UserValue_='" + loginid + "') ";
                        }
                    }
                    else
                    {
                        strSql = "select * FROM SType where " + strWhere;
                    }
                    break;
            }
            return stock.Query(strSql.ToString());
        }
		#endregion  BasicMethod
	}
}
