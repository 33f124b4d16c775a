/*
 * Reads and writes the PTypeBarCode table and several size, color and size-group lookup tables by
 * building T-SQL text and running it through the DbHelperSQL instance passed into each call. The
 * class keeps no state of its own, so methods can be called in any order, and each call's
 * connection and database come from that helper. Add and Update turn a model's eleven string
 * properties into insert or update text, and GetModel maps a result row back onto a new model. The
 * list methods append caller-supplied filter text. GetCYList and the other CY methods choose a
 * fixed filter set by matching an edition name string, and an unmatched name adds no SELECT for
 * that method. GetRecordCount and GetListByPage support counting and paged reads over the same
 * table.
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
	/// 数据访问类:PTypeBarCode
	/// </summary>
	public class PTypeBarCode
	{
		/// <summary>
		/// The constructor does nothing because the class has no fields; each method gets its
		/// database access from the helper argument.
		/// </summary>
		public PTypeBarCode()
		{}

		/// <summary>
		/// 转义单引号
		/// </summary>
		private static string EscapeSql(string value)
		{
			// Doubles every single quote so the value stays inside the quoted T-SQL literal it is
			// placed in, e.g. O'Neil becomes O''Neil and is written as 'O''Neil'. A null value
			// would throw NullReferenceException here, which is why every caller checks the
			// property for null before calling.
			return value.Replace("'", "''");
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(DbHelperSQL stock,AndroidSevice.Model.PTypeBarCode model)
		{
			
			// strSql1 gathers the column list and strSql2 the matching value list. Each non-null
			// property appends to both in the same order with a trailing comma, so positions in
			// the two lists line up.
			StringBuilder strSql=new StringBuilder();
			StringBuilder strSql1=new StringBuilder();
			StringBuilder strSql2=new StringBuilder();
			// A null property is left out of both lists, so that column takes whatever the table
			// supplies on insert. An empty string is not null and is inserted as ''.
			if (model.FullBarCode != null)
			{
				strSql1.Append("FullBarCode,");
				strSql2.Append("'"+EscapeSql(model.FullBarCode)+"',");
			}
			if (model.PTypeID_ != null)
			{
				strSql1.Append("PTypeID_,");
				strSql2.Append("'"+EscapeSql(model.PTypeID_)+"',");
			}
			if (model.UnitID_ != null)
			{
				strSql1.Append("UnitID_,");
				strSql2.Append("'"+EscapeSql(model.UnitID_)+"',");
			}
			if (model.ColorID != null)
			{
				strSql1.Append("ColorID,");
				strSql2.Append("'"+EscapeSql(model.ColorID)+"',");
			}
			if (model.ColorName != null)
			{
				strSql1.Append("ColorName,");
				strSql2.Append("'"+EscapeSql(model.ColorName)+"',");
			}
			if (model.ColorBar != null)
			{
				strSql1.Append("ColorBar,");
				strSql2.Append("'"+EscapeSql(model.ColorBar)+"',");
			}
			if (model.SizeID != null)
			{
				strSql1.Append("SizeID,");
				strSql2.Append("'"+EscapeSql(model.SizeID)+"',");
			}
			if (model.SizeName != null)
			{
				strSql1.Append("SizeName,");
				strSql2.Append("'"+EscapeSql(model.SizeName)+"',");
			}
			if (model.SizeBar != null)
			{
				strSql1.Append("SizeBar,");
				strSql2.Append("'"+EscapeSql(model.SizeBar)+"',");
			}
			if (model.SysRow != null)
			{
				strSql1.Append("SysRow,");
				strSql2.Append("'"+EscapeSql(model.SysRow)+"',");
			}
			if (model.Comment != null)
			{
				strSql1.Append("Comment,");
				strSql2.Append("'"+EscapeSql(model.Comment)+"',");
			}
			strSql.Append("insert into PTypeBarCode(");
			// Remove cuts the trailing comma left by the last appended column. If all eleven
			// properties are null, Length is 0 and Remove(-1) throws ArgumentOutOfRangeException
			// before anything is sent. Example: only FullBarCode = "123" set gives insert into
			// PTypeBarCode(FullBarCode) values ('123').
			strSql.Append(strSql1.ToString().Remove(strSql1.Length-1));
			strSql.Append(")");
			strSql.Append(" values (");
			// The same trim is applied to the value list, which always has exactly as many entries
			// as the column list.
			strSql.Append(strSql2.ToString().Remove(strSql2.Length-1));
			strSql.Append(")");
			// The row count from ExecuteSql decides the result: any count above zero means the
			// insert took effect.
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
		/// 更新一条数据
		/// </summary>
		public bool Update(DbHelperSQL stock,AndroidSevice.Model.PTypeBarCode model)
		{
			// Unlike Add, every one of the eleven columns is always assigned, so a property left
			// null on the model overwrites the stored value with SQL NULL rather than keeping it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PTypeBarCode set ");
			if (model.FullBarCode != null)
			{
				strSql.Append("FullBarCode='"+EscapeSql(model.FullBarCode)+"',");
			}
			else
			{
				// The null branch writes the literal keyword null without quotes, so the column
				// becomes NULL and not the text 'null'.
				strSql.Append("FullBarCode= null ,");
			}
			if (model.PTypeID_ != null)
			{
				strSql.Append("PTypeID_='"+EscapeSql(model.PTypeID_)+"',");
			}
			else
			{
				strSql.Append("PTypeID_= null ,");
			}
			if (model.UnitID_ != null)
			{
				strSql.Append("UnitID_='"+EscapeSql(model.UnitID_)+"',");
			}
			else
			{
				strSql.Append("UnitID_= null ,");
			}
			if (model.ColorID != null)
			{
				strSql.Append("ColorID='"+EscapeSql(model.ColorID)+"',");
			}
			else
			{
				strSql.Append("ColorID= null ,");
			}
			if (model.ColorName != null)
			{
				strSql.Append("ColorName='"+EscapeSql(model.ColorName)+"',");
			}
			else
			{
				strSql.Append("ColorName= null ,");
			}
			if (model.ColorBar != null)
			{
				strSql.Append("ColorBar='"+EscapeSql(model.ColorBar)+"',");
			}
			else
			{
				strSql.Append("ColorBar= null ,");
			}
			if (model.SizeID != null)
			{
				strSql.Append("SizeID='"+EscapeSql(model.SizeID)+"',");
			}
			else
			{
				strSql.Append("SizeID= null ,");
			}
			if (model.SizeName != null)
			{
				strSql.Append("SizeName='"+EscapeSql(model.SizeName)+"',");
			}
			else
			{
				strSql.Append("SizeName= null ,");
			}
			if (model.SizeBar != null)
			{
				strSql.Append("SizeBar='"+EscapeSql(model.SizeBar)+"',");
			}
			else
			{
				strSql.Append("SizeBar= null ,");
			}
			if (model.SysRow != null)
			{
				strSql.Append("SysRow='"+EscapeSql(model.SysRow)+"',");
			}
			else
			{
				strSql.Append("SysRow= null ,");
			}
			if (model.Comment != null)
			{
				strSql.Append("Comment='"+EscapeSql(model.Comment)+"',");
			}
			else
			{
				strSql.Append("Comment= null ,");
			}
			// Each branch, including the last one for Comment, ends with a comma. LastIndexOf
			// therefore always finds that trailing comma and never returns -1. Commas inside the
			// escaped values come earlier in the text and are not touched.
			int n = strSql.ToString().LastIndexOf(",");
			strSql.Remove(n, 1);
			strSql.Append(" where ");
			// true only when the helper reports at least one affected row; zero affected rows
			// gives false instead of an exception.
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
		public bool Delete(DbHelperSQL stock)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from PTypeBarCode ");
			strSql.Append(" where ");
			// The delete reports success only when the helper returns a positive affected-row
			// count.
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
		public AndroidSevice.Model.PTypeBarCode GetModel(DbHelperSQL stock)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select FullBarCode,PTypeID_,UnitID_,ColorID,ColorName,ColorBar,SizeID,SizeName,SizeBar,SysRow,Comment from PTypeBarCode ");
			strSql.Append(" where ");
			// The model is created before the query but is returned only when at least one row
			// comes back; otherwise the method returns null.
			AndroidSevice.Model.PTypeBarCode model=new AndroidSevice.Model.PTypeBarCode();
			DataSet ds=stock.Query(strSql.ToString());
			// Only the first row of the first table is read, and any further rows are ignored.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A database NULL comes back as DBNull, whose ToString is empty. That means NULL
				// and empty-string columns both fail this test and leave the property at its
				// default.
				if(ds.Tables[0].Rows[0]["FullBarCode"]!=null && ds.Tables[0].Rows[0]["FullBarCode"].ToString()!="")
				{
					model.FullBarCode=ds.Tables[0].Rows[0]["FullBarCode"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PTypeID_"]!=null && ds.Tables[0].Rows[0]["PTypeID_"].ToString()!="")
				{
					model.PTypeID_=ds.Tables[0].Rows[0]["PTypeID_"].ToString();
				}
				if(ds.Tables[0].Rows[0]["UnitID_"]!=null && ds.Tables[0].Rows[0]["UnitID_"].ToString()!="")
				{
					model.UnitID_=ds.Tables[0].Rows[0]["UnitID_"].ToString();
				}
				if(ds.Tables[0].Rows[0]["ColorID"]!=null && ds.Tables[0].Rows[0]["ColorID"].ToString()!="")
				{
					model.ColorID=ds.Tables[0].Rows[0]["ColorID"].ToString();
				}
				if(ds.Tables[0].Rows[0]["ColorName"]!=null && ds.Tables[0].Rows[0]["ColorName"].ToString()!="")
				{
					model.ColorName=ds.Tables[0].Rows[0]["ColorName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["ColorBar"]!=null && ds.Tables[0].Rows[0]["ColorBar"].ToString()!="")
				{
					model.ColorBar=ds.Tables[0].Rows[0]["ColorBar"].ToString();
				}
				if(ds.Tables[0].Rows[0]["SizeID"]!=null && ds.Tables[0].Rows[0]["SizeID"].ToString()!="")
				{
					model.SizeID=ds.Tables[0].Rows[0]["SizeID"].ToString();
				}
				if(ds.Tables[0].Rows[0]["SizeName"]!=null && ds.Tables[0].Rows[0]["SizeName"].ToString()!="")
				{
					model.SizeName=ds.Tables[0].Rows[0]["SizeName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["SizeBar"]!=null && ds.Tables[0].Rows[0]["SizeBar"].ToString()!="")
				{
					model.SizeBar=ds.Tables[0].Rows[0]["SizeBar"].ToString();
				}
				if(ds.Tables[0].Rows[0]["SysRow"]!=null && ds.Tables[0].Rows[0]["SysRow"].ToString()!="")
				{
					model.SysRow=ds.Tables[0].Rows[0]["SysRow"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Comment"]!=null && ds.Tables[0].Rows[0]["Comment"].ToString()!="")
				{
					model.Comment=ds.Tables[0].Rows[0]["Comment"].ToString();
				}
				// Properties whose columns were NULL or empty keep their default values in the
				// returned model.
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
			strSql.Append("select FullBarCode,PTypeID_,UnitID_,ColorID,ColorName,ColorBar,SizeID,SizeName,SizeBar,SysRow,Comment ");
			strSql.Append(" FROM PTypeBarCode ");
			// strWhere is pasted verbatim after where, so it must be a complete T-SQL condition.
			// Blank or whitespace-only text means no filter at all, and a null strWhere throws on
			// Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
		  
			// The DataSet comes straight from the helper with the eleven selected columns in the
			// listed order.
			return stock.Query(strSql.ToString());
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetCYList(DbHelperSQL stock, string editionnaem, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // The edition name picks one of several filter sets. Names that match no case add
            // nothing here, so only the order-by clause appended after the switch is sent as the
            // whole command.
            switch (editionnaem)
            {
                case "深圳鑫彩亚":
                case "深圳赛通":
                case "gallano":
                case "syvator":
                case "teldaria":
                case "dorvevia":
                case "东莞品千":
                case "广州品千":
                case "selnovex":
                case "cyretra":
                case "telritor":
                case "ixnonor":
                case "郁金香":
                case "Elretec":
                case "mitara":
                case "obletix":
                case "velvatix":
                case "深圳固信":
                case "精英":
                case "taltelio":
                case "东莞得豪":
                case "lorbetec":
                case "创意":
                case "福建泉州":
                    // This shared base filter removes size bars starting with PB and product IDs
                    // starting with P, Z or B. It also removes unit IDs whose first three
                    // characters are 202, product IDs matching the '%[%' pattern, and size bars
                    // whose last character is not 0.
                    strSql.Append("select FullBarCode,PTypeID_,UnitID_,ColorID,ColorName,ColorBar,SizeID,SizeName,SizeBar,SysRow,Comment ");
                    strSql.Append(" FROM PTypeBarCode ");
                    strSql.Append(" WHERE (SizeBar NOT LIKE 'PB%') AND left(PTypeID_,1)!='P' and left(PTypeID_,1)!='Z' and left(PTypeID_,1)!='B' AND left(UnitID_,3)!='202'  and PTypeID_ Not like '%[%'  and Right(SizeBar,1)='0'");
                    // The subquery groups the whole table by FullBarCode and drops every code that
                    // occurs more than once. For example, a code stored on two rows makes both
                    // rows disappear, so only barcodes unique in the table are returned. The
                    // subquery names the table with a three-part name, while the outer FROM relies
                    // on the connection's database.
                    strSql.Append(" AND FullBarCode NOT IN (SELECT FullBarCode FROM (SELECT FullBarCode, COUNT(FullBarCode) AS a FROM [Android].[dbo].[PTypeBarCode] GROUP BY FullBarCode) A WHERE A.a>1)");
                    // A fixed list of product IDs is excluded for this group, and rows with a NULL
                    // ColorBar are dropped as well.
                    strSql.Append(" AND PTypeID_ NOT IN ('MTCALE','MTCCP','MTDST','MTGKV','MTHHTD9','MTHHTD10','MTKCD11','MTLED12','MTOLG14','MTQYHY15A-1','MTQYHY15A-2','MTQYHY15B-1','MTQYHY15B-2','MTSSG16','MTYKY18','XSFBH1N','XSFBH1X','XYYF10BX','XYYF10BZ','XXN','XYYF10BVY','XYYF11BX','XYYF11BZ') and Not ColorBar is null");
                    // The caller's filter is joined with AND because a WHERE clause is already
                    // open; it must therefore be a bare condition, not one starting with where.
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" AND " + strWhere);
                    }
                    break;
                case "深圳磐安华侨":
                    // Same base filter and duplicate-barcode removal as the first group, but with
                    // no product-ID exclusion list. Here the NULL ColorBar test sits inside the
                    // main WHERE.
                    strSql.Append("select FullBarCode,PTypeID_,UnitID_,ColorID,ColorName,ColorBar,SizeID,SizeName,SizeBar,SysRow,Comment ");
                    strSql.Append(" FROM PTypeBarCode ");
                    strSql.Append(" WHERE (SizeBar NOT LIKE 'PB%') AND left(PTypeID_,1)!='P' and left(PTypeID_,1)!='Z' and left(PTypeID_,1)!='B' AND left(UnitID_,3)!='202'  and PTypeID_ Not like '%[%'  and Right(SizeBar,1)='0' and Not ColorBar is null");
                    strSql.Append(" AND FullBarCode NOT IN (SELECT FullBarCode FROM (SELECT FullBarCode, COUNT(FullBarCode) AS a FROM [Android].[dbo].[PTypeBarCode] GROUP BY FullBarCode) A WHERE A.a>1)");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" AND " + strWhere);
                    }
                    break;
                case "深圳东威":
                    strSql.Append("select FullBarCode,PTypeID_,UnitID_,ColorID,ColorName,ColorBar,SizeID,SizeName,SizeBar,SysRow,Comment ");
                    strSql.Append(" FROM PTypeBarCode ");
                    // This filter drops the unit-ID test and instead requires FullBarCode to begin
                    // with a fixed five-character prefix. It also excludes size bars '00' and
                    // '001'; '00' ends in 0, so the last-character test alone would let it
                    // through.
                    strSql.Append(" WHERE (SizeBar NOT LIKE 'PB%') AND left(PTypeID_,1)!='P' and left(PTypeID_,1)!='Z' and left(PTypeID_,1)!='B' AND left(FullBarCode,5)='22777' AND SizeBar NOT IN  ('00','001')  and PTypeID_ Not like '%[%'  and Right(SizeBar,1)='0' and Not ColorBar is null");
                    strSql.Append(" AND FullBarCode NOT IN (SELECT FullBarCode FROM (SELECT FullBarCode, COUNT(FullBarCode) AS a FROM [Android].[dbo].[PTypeBarCode] GROUP BY FullBarCode) A WHERE A.a>1)");
                    // Product IDs in this edition's own exclusion list are removed after the
                    // duplicate-barcode test.
                    strSql.Append(" AND PTypeID_ NOT IN ('MCCALE','MCCCP','MCCDST','MCCGKV','MCCHHTD9','MCCHHTD10','MCCKCD11','MCCLED12','MCCOLG14','MCCQYHY15A-1','MCCQYHY15A-2','MCCQYHY15B-1','MCCQYHY15B-2','MCCSSG16','MCCYKY18')");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" AND " + strWhere);
                    }
                    break;
                case "elrarix":
                    strSql.Append("select FullBarCode,PTypeID_,UnitID_,ColorID,ColorName,ColorBar,SizeID,SizeName,SizeBar,SysRow,Comment ");
                    strSql.Append(" FROM PTypeBarCode ");
                    // Same structure as the previous case, with a different barcode prefix and
                    // exclusion list.
                    strSql.Append(" WHERE (SizeBar NOT LIKE 'PB%') AND left(PTypeID_,1)!='P' and left(PTypeID_,1)!='Z' and left(PTypeID_,1)!='B' AND left(FullBarCode,5)='25626' AND SizeBar NOT IN ('00','001')  and PTypeID_ Not like '%[%'  and Right(SizeBar,1)='0' and Not ColorBar is null");
                    strSql.Append(" AND FullBarCode NOT IN (SELECT FullBarCode FROM (SELECT FullBarCode, COUNT(FullBarCode) AS a FROM [Android].[dbo].[PTypeBarCode] GROUP BY FullBarCode) A WHERE A.a>1)");
                    strSql.Append(" AND PTypeID_ NOT IN ('MTHH3','MTHH4','MTHH9','MTHH10','MTHH14','MTHH15-1','MTHH15-2')");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" AND " + strWhere);
                    }
                    break;
                case "深圳硕裕":
                    strSql.Append("select FullBarCode,PTypeID_,UnitID_,ColorID,ColorName,ColorBar,SizeID,SizeName,SizeBar,SysRow,Comment ");
                    strSql.Append(" FROM PTypeBarCode ");
                    // Same structure again; only the barcode prefix and the excluded product IDs
                    // differ.
                    strSql.Append(" WHERE (SizeBar NOT LIKE 'PB%') AND left(PTypeID_,1)!='P' and left(PTypeID_,1)!='Z' and left(PTypeID_,1)!='B' AND left(FullBarCode,5)='23837' AND SizeBar NOT IN  ('00','001')  and PTypeID_ Not like '%[%'  and Right(SizeBar,1)='0' and Not ColorBar is null");
                    strSql.Append(" AND FullBarCode NOT IN (SELECT FullBarCode FROM (SELECT FullBarCode, COUNT(FullBarCode) AS a FROM [Android].[dbo].[PTypeBarCode] GROUP BY FullBarCode) A WHERE A.a>1)");
                    strSql.Append(" AND PTypeID_ NOT IN ('MARSA2','MARSA3','MARSA9','MARSA10','MARSA14','MARSA15-1','MARSA15-2','XSSY21','XSCL26','XSCL27','XSCL27A','XSCL28','XSCL28A','YXYML-5','YXYML-6')");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" AND " + strWhere);
                    }
                    break;
                case "zennetro":
                    strSql.Append("select FullBarCode,PTypeID_,UnitID_,ColorID,ColorName,ColorBar,SizeID,SizeName,SizeBar,SysRow,Comment ");
                    strSql.Append(" FROM PTypeBarCode ");
                    // Same structure with its own prefix and a three-entry exclusion list.
                    strSql.Append(" WHERE (SizeBar NOT LIKE 'PB%') AND left(PTypeID_,1)!='P' and left(PTypeID_,1)!='Z' and left(PTypeID_,1)!='B' AND left(FullBarCode,5)='23819' AND SizeBar NOT IN  ('00','001')  and PTypeID_ Not like '%[%'  and Right(SizeBar,1)='0' and Not ColorBar is null");
                    strSql.Append(" AND FullBarCode NOT IN (SELECT FullBarCode FROM (SELECT FullBarCode, COUNT(FullBarCode) AS a FROM [Android].[dbo].[PTypeBarCode] GROUP BY FullBarCode) A WHERE A.a>1)");
                    strSql.Append(" AND PTypeID_ NOT IN ('MTYKY18','HDYMTDS1','MTDFG19')");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" AND " + strWhere);
                    }
                    break;
                case "深圳鹏程丽":
                    strSql.Append("select FullBarCode,PTypeID_,UnitID_,ColorID,ColorName,ColorBar,SizeID,SizeName,SizeBar,SysRow,Comment ");
                    strSql.Append(" FROM PTypeBarCode ");
                    // Same structure with its own prefix and a two-entry exclusion list.
                    strSql.Append(" WHERE (SizeBar NOT LIKE 'PB%') AND left(PTypeID_,1)!='P' and left(PTypeID_,1)!='Z' and left(PTypeID_,1)!='B' AND left(FullBarCode,5)='20929' AND SizeBar NOT IN  ('00','001')  and PTypeID_ Not like '%[%'  and Right(SizeBar,1)='0' and Not ColorBar is null");
                    strSql.Append(" AND FullBarCode NOT IN (SELECT FullBarCode FROM (SELECT FullBarCode, COUNT(FullBarCode) AS a FROM [Android].[dbo].[PTypeBarCode] GROUP BY FullBarCode) A WHERE A.a>1)");
                    strSql.Append(" AND PTypeID_ NOT IN ('MPCLED12','PCLED12')");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" AND " + strWhere);
                    }
                    break;
                case "深圳邦流":
                    strSql.Append("select FullBarCode,PTypeID_,UnitID_,ColorID,ColorName,ColorBar,SizeID,SizeName,SizeBar,SysRow,Comment ");
                    strSql.Append(" FROM PTypeBarCode ");
                    // Same structure with its own prefix and a two-entry exclusion list.
                    strSql.Append(" WHERE (SizeBar NOT LIKE 'PB%') AND left(PTypeID_,1)!='P' and left(PTypeID_,1)!='Z' and left(PTypeID_,1)!='B' AND left(FullBarCode,5)='20149' AND SizeBar NOT IN  ('00','001')  and PTypeID_ Not like '%[%'  and Right(SizeBar,1)='0' and Not ColorBar is null");
                    strSql.Append(" AND FullBarCode NOT IN (SELECT FullBarCode FROM (SELECT FullBarCode, COUNT(FullBarCode) AS a FROM [Android].[dbo].[PTypeBarCode] GROUP BY FullBarCode) A WHERE A.a>1)");
                    strSql.Append(" AND PTypeID_ NOT IN ('JSLED12','Y678')");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" AND " + strWhere);
                    }
                    break;
                case "昆山富瑞鹏":
                    strSql.Append("select FullBarCode,PTypeID_,UnitID_,ColorID,ColorName,ColorBar,SizeID,SizeName,SizeBar,SysRow,Comment ");
                    strSql.Append(" FROM PTypeBarCode ");
                    // Same structure with its own prefix and a two-entry exclusion list.
                    strSql.Append(" WHERE (SizeBar NOT LIKE 'PB%') AND left(PTypeID_,1)!='P' and left(PTypeID_,1)!='Z' and left(PTypeID_,1)!='B' AND left(FullBarCode,5)='23248' AND SizeBar NOT IN ('00','001')  and PTypeID_ Not like '%[%'  and Right(SizeBar,1)='0' and Not ColorBar is null");
                    strSql.Append(" AND FullBarCode NOT IN (SELECT FullBarCode FROM (SELECT FullBarCode, COUNT(FullBarCode) AS a FROM [Android].[dbo].[PTypeBarCode] GROUP BY FullBarCode) A WHERE A.a>1)");
                    strSql.Append(" AND PTypeID_ NOT IN ('JSLED12-1','JSLED12-2')");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" AND " + strWhere);
                    }
                    break;
                case "常熟强盛淩志":
                    strSql.Append("select FullBarCode,PTypeID_,UnitID_,ColorID,ColorName,ColorBar,SizeID,SizeName,SizeBar,SysRow,Comment ");
                    strSql.Append(" FROM PTypeBarCode ");
                    // Same structure with its own prefix; the exclusion list that follows is the
                    // longest in this method.
                    strSql.Append(" WHERE (SizeBar NOT LIKE 'PB%') AND left(PTypeID_,1)!='P' and left(PTypeID_,1)!='Z' and left(PTypeID_,1)!='B' AND left(FullBarCode,5)='20062' AND SizeBar NOT IN  ('00','001')  and PTypeID_ Not like '%[%'  and Right(SizeBar,1)='0' and Not ColorBar is null");
                    strSql.Append(" AND FullBarCode NOT IN (SELECT FullBarCode FROM (SELECT FullBarCode, COUNT(FullBarCode) AS a FROM [Android].[dbo].[PTypeBarCode] GROUP BY FullBarCode) A WHERE A.a>1)");
                    // Repeated IDs inside a NOT IN list do not change which rows are excluded.
                    strSql.Append(" AND PTypeID_ NOT IN ('MZGSW','MXC','MWZ','MPP','MYLW','MZGSW','MXC','MWZ','MPP','MDHJY','YMTDS1','JMTDS1','2L8MTDS1','MCCDS27','MCCDS28','MCCDS2','MCCDS3','YMTDS2','YMTDS3','YMTDS4','YMTDSK','YMTDSL','YMTDSG','YMTDSQ','YMTDSR','JMTDS2','JMTDS3','JMTDS4','JMTDSK','JMTDSL','JMTDSG','JMTDSQ','JMTDSR','MMRMS2-1','MMRMS2-2','MMRMS3-1','MMRMS3-2','MPTMS5','MPTMS6C','MPTMS6S','MPTMS13A','MPTMS13B','MCCDS4-1','MCCDS4-2','XMTDS3','XMTDS4','XMTDSK','XMTDSL','XMTDSG','XMTDSQ','XMTDSR','XMTLS01C','XMTLS01S','XMTTLD27','XMTTLD28','XMTTLD29','XMTLS04','XMTSDS12','MDHJYDS1','MDHJYDS2','MDHJYDS3','MDHJYDS4','MDHJYDSK','MDHJYDSL','MDHJYDSG','MDHJYDSQ','MDHJYDSR','MDHJYDS12','MDHSDS26')");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" AND " + strWhere);
                    }
                    break;
                case "昆山强盛定河":
                    strSql.Append("select FullBarCode,PTypeID_,UnitID_,ColorID,ColorName,ColorBar,SizeID,SizeName,SizeBar,SysRow,Comment ");
                    strSql.Append(" FROM PTypeBarCode ");
                    // Prefix and size-bar filters only, with no product-ID exclusion list for this
                    // edition.
                    strSql.Append(" WHERE (SizeBar NOT LIKE 'PB%') AND left(PTypeID_,1)!='P' and left(PTypeID_,1)!='Z' and left(PTypeID_,1)!='B' AND left(FullBarCode,5)='25704' AND SizeBar NOT IN ('00','001')  and PTypeID_ Not like '%[%'  and Right(SizeBar,1)='0' and Not ColorBar is null");
                    strSql.Append(" AND FullBarCode NOT IN (SELECT FullBarCode FROM (SELECT FullBarCode, COUNT(FullBarCode) AS a FROM [Android].[dbo].[PTypeBarCode] GROUP BY FullBarCode) A WHERE A.a>1)");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" AND " + strWhere);
                    }
                    break;
                case "江苏安标":
                    strSql.Append("select FullBarCode,PTypeID_,UnitID_,ColorID,ColorName,ColorBar,SizeID,SizeName,SizeBar,SysRow,Comment ");
                    strSql.Append(" FROM PTypeBarCode ");
                    // Same structure with its own prefix and exclusion list.
                    strSql.Append(" WHERE (SizeBar NOT LIKE 'PB%') AND left(PTypeID_,1)!='P' and left(PTypeID_,1)!='Z' and left(PTypeID_,1)!='B' AND left(FullBarCode,5)='25850' AND SizeBar NOT IN  ('00','001')  and PTypeID_ Not like '%[%'  and Right(SizeBar,1)='0' and Not ColorBar is null");
                    strSql.Append(" AND FullBarCode NOT IN (SELECT FullBarCode FROM (SELECT FullBarCode, COUNT(FullBarCode) AS a FROM [Android].[dbo].[PTypeBarCode] GROUP BY FullBarCode) A WHERE A.a>1)");
                    strSql.Append(" AND PTypeID_ NOT IN ('MYKOLG14','JZSGA','JSLEW','YKOLG14','WOLG14','XYKOLG14','JSLEW2','MJSLED12','2MJSLED12','JSLED10','JSLED11','2JSLED10','2JSLED11','CDFB4','JSLEW-T11','JSLEW-T12')");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" AND " + strWhere);
                    }
                    break;
                case "广州百翔":
                    strSql.Append("select FullBarCode,PTypeID_,UnitID_,ColorID,ColorName,ColorBar,SizeID,SizeName,SizeBar,SysRow,Comment ");
                    strSql.Append(" FROM PTypeBarCode ");
                    // This case compares the first six characters of FullBarCode rather than five.
                    strSql.Append(" WHERE (SizeBar NOT LIKE 'PB%') AND left(PTypeID_,1)!='P' and left(PTypeID_,1)!='Z' and left(PTypeID_,1)!='B' AND left(FullBarCode,6)='232701' AND SizeBar NOT IN ('00','001')  and PTypeID_ Not like '%[%'  and Right(SizeBar,1)='0' and Not ColorBar is null");
                    strSql.Append(" AND FullBarCode NOT IN (SELECT FullBarCode FROM (SELECT FullBarCode, COUNT(FullBarCode) AS a FROM [Android].[dbo].[PTypeBarCode] GROUP BY FullBarCode) A WHERE A.a>1)");
                    strSql.Append(" AND PTypeID_ NOT IN ('MLED12','MLED12IB')");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" AND " + strWhere);
                    }
                    break;
                case "东莞嘉信":
                    strSql.Append("select FullBarCode,PTypeID_,UnitID_,ColorID,ColorName,ColorBar,SizeID,SizeName,SizeBar,SysRow,Comment ");
                    strSql.Append(" FROM PTypeBarCode ");
                    // Prefix and size-bar filters only, with no product-ID exclusion list.
                    strSql.Append(" WHERE (SizeBar NOT LIKE 'PB%') AND left(PTypeID_,1)!='P' and left(PTypeID_,1)!='Z' and left(PTypeID_,1)!='B' AND left(FullBarCode,5)='25461' AND SizeBar NOT IN  ('00','001')  and PTypeID_ Not like '%[%'  and Right(SizeBar,1)='0' and Not ColorBar is null");
                    strSql.Append(" AND FullBarCode NOT IN (SELECT FullBarCode FROM (SELECT FullBarCode, COUNT(FullBarCode) AS a FROM [Android].[dbo].[PTypeBarCode] GROUP BY FullBarCode) A WHERE A.a>1)");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" AND " + strWhere);
                    }
                    break;
                case "东莞凯茂":
                    strSql.Append("select FullBarCode,PTypeID_,UnitID_,ColorID,ColorName,ColorBar,SizeID,SizeName,SizeBar,SysRow,Comment ");
                    strSql.Append(" FROM PTypeBarCode ");
                    // Same structure with its own prefix and a longer exclusion list.
                    strSql.Append(" WHERE (SizeBar NOT LIKE 'PB%') AND left(PTypeID_,1)!='P' and left(PTypeID_,1)!='Z' and left(PTypeID_,1)!='B' AND left(FullBarCode,5)='10769' AND SizeBar NOT IN  ('00','001')  and PTypeID_ Not like '%[%'  and Right(SizeBar,1)='0' and Not ColorBar is null");
                    strSql.Append(" AND FullBarCode NOT IN (SELECT FullBarCode FROM (SELECT FullBarCode, COUNT(FullBarCode) AS a FROM [Android].[dbo].[PTypeBarCode] GROUP BY FullBarCode) A WHERE A.a>1)");
                    strSql.Append(" AND PTypeID_ NOT IN ('MBAPZC03','MBAPLC03','MBAPJC03','MCCA01','MCCA06','MCCC01','MCCA07','MCCA02','MCCA08','M42-2','M30-2','M38-2','SSG16DK5','SSG16DK3','SSG16DK1','SSG16DK4','SSG16DK2','SSG16MJDK3','SSG16MJDK1','SSG16MJDK4','SSG16MJDK2','SSG16MJDK5','SSG16MJDK7','SSG16MJDK6','SSG16MJDK8')");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" AND " + strWhere);
                    }
                    break;
            }
            // Always appended, even when no case matched. Sorting by Len(PTypeID_) first puts
            // shorter IDs ahead, so 'A9' precedes 'A10'; ties are then ordered by the ID text and
            // finally by SysRow ascending.
            strSql.Append(" order by Len(PTypeID_),PTypeID_ , SysRow asc");

            return stock.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetCYSizeList(DbHelperSQL stock, string editionnaem, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Only the listed edition names produce a query; any other name leaves the command
            // empty and it is still passed to Query.
            switch (editionnaem)
            {
                case "江苏安标":
                case "广州百翔":
                case "东莞嘉信":
                case "东莞凯茂":
                case "东莞双洲沙头":
                case "东莞双洲分公司沙头":
                    // SysRow is returned multiplied by ten under the same column name, so a stored
                    // 3 comes back as 30.
                    strSql.Append("select SizeBar,SizeName,SysRow*10 as SysRow,IsStandard ");
                    strSql.Append(" FROM SizeBarCode ");
                    // For this group the caller's text is the whole where condition, and a blank
                    // strWhere returns every size row, including PB ones.
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" where " + strWhere);
                    }
                    break;
                case "深圳鑫格隆":
                case "深圳固信":
                case "福建泉州二分厂":
                case "福建泉州三分厂":
                case "精英":
                case "深圳品千":
                case "pelmelor":
                    strSql.Append("select SizeBar,SizeName,SysRow*10 as SysRow,IsStandard ");
                    strSql.Append(" FROM SizeBarCode ");
                    if (strWhere.Trim() != "")
                    {
                        // The PB exclusion is added only together with a non-blank strWhere; with
                        // a blank one there is no where clause and PB size bars are returned too.
                        strSql.Append(" where SizeBar NOT LIKE 'PB%' AND " + strWhere);
                    }
                    break;
            }
            // The result's columns are SizeBar, SizeName, the scaled SysRow and IsStandard.
            return stock.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetCYColorList(DbHelperSQL stock, string editionnaem, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Both edition groups build the same color query; they differ only in which names are
            // accepted.
            switch (editionnaem)
            {
                case "江苏安标":
                case "广州百翔":
                case "东莞嘉信":
                case "东莞凯茂":
                case "东莞双洲沙头":
                case "东莞双洲分公司沙头":
                    // As with sizes, SysRow is scaled by ten, e.g. 4 becomes 40.
                    strSql.Append("select ColorBar,ColorName,SysRow*10 as SysRow,IsStandard ");
                    strSql.Append(" FROM ColorBarCode ");
                    // A blank strWhere returns all color rows; otherwise the text is used as the
                    // full where condition.
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" where " + strWhere);
                    }
                    break;
                case "深圳鑫格隆":
                case "深圳固信":
                case "福建泉州二分厂":
                case "福建泉州三分厂":
                case "精英":
                case "深圳品千":
                case "pelmelor":
                    // This second group applies no PB-style exclusion, unlike the size query for
                    // the same names.
                    strSql.Append("select ColorBar,ColorName,SysRow*10 as SysRow,IsStandard ");
                    strSql.Append(" FROM ColorBarCode ");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" where " + strWhere);
                    }
                    break;
            }
            // An unmatched edition name leaves the command text empty when it reaches Query.
            return stock.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetCYsizegrouppList(DbHelperSQL stock, string editionnaem, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Every accepted edition name shares one query, and all SizeGroup columns are returned
            // as stored.
            switch (editionnaem)
            {               
                case "江苏安标":
                case "广州百翔":
                case "东莞嘉信":
                case "东莞凯茂":
                case "东莞双洲沙头":
                case "东莞双洲分公司沙头":
                case "深圳鑫格隆":
                case "深圳固信":
                case "福建泉州二分厂":
                case "福建泉州三分厂":
                case "精英":
                case "深圳品千":
                case "pelmelor":
                    strSql.Append("select * ");
                    strSql.Append(" FROM SizeGroup ");
                    // The filter follows the same rule as the other lookups: blank means all rows,
                    // otherwise it is pasted after where.
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" where " + strWhere);
                    }
                    break;
            }
            return stock.Query(strSql.ToString());
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetCYSizeGroupRelationList(DbHelperSQL stock, string editionnaem, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // strWhere is accepted but never used, so every row of SizeGrpSizeRelation is returned
            // for any matched edition name.
            switch (editionnaem)
            {
                case "江苏安标":
                case "广州百翔":
                case "东莞嘉信":
                case "东莞凯茂":
                case "东莞双洲沙头":
                case "东莞双洲分公司沙头":
                case "深圳鑫格隆":
                case "深圳固信":
                case "福建泉州二分厂":
                case "福建泉州三分厂":
                case "精英":
                case "深圳品千":
                case "pelmelor":
                    strSql.Append("select * ");
                    strSql.Append(" FROM SizeGrpSizeRelation");
                    break;
            }
            return stock.Query(strSql.ToString());
        }


		/// <summary>
		/// 获得记录总数
		/// </summary>
		public int GetRecordCount(DbHelperSQL stock,string strWhere)
		{
			// count(1) counts rows, so a row is counted whatever its column values are.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM PTypeBarCode ");
			// The filter follows GetList's rule, so GetList and GetRecordCount given the same
			// strWhere describe the same set of rows.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// A null from GetSingle is reported as 0; any other value goes through
			// Convert.ToInt32, e.g. a returned 42 gives 42.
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
			// The filtered rows are numbered inside a subquery, and the outer query keeps one
			// window of those numbers.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT * FROM ( ");
			strSql.Append(" SELECT ROW_NUMBER() OVER (");
			// orderby is prefixed with T., so it must start with a column of this table, e.g.
			// "SysRow desc" becomes order by T.SysRow desc. A null orderby throws on Trim.
			if (!string.IsNullOrEmpty(orderby.Trim()))
			{
				strSql.Append("order by T." + orderby );
			}
			else
			{
				// With no order given, rows are numbered by FullBarCode ascending, which gives the
				// paging a defined order.
				strSql.Append("order by T.FullBarCode asc");
			}
			strSql.Append(")AS Row, T.*  from PTypeBarCode T ");
			// The filter is applied before numbering, so Row counts only matching rows, starting
			// at 1.
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			// BETWEEN includes both ends, so startIndex 11 and endIndex 20 return up to ten rows;
			// each row carries its Row number as an extra column.
			strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
			return stock.Query(strSql.ToString());
		}
	}
}
