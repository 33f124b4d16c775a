/*
 * Reads and writes rows of the PTypeUnit table through a DbHelperSQL that the caller passes into
 * every method, so the class itself keeps no connection or state between calls. Each method builds
 * its statement as text in a StringBuilder and hands it to one helper call: Exists, ExecuteSql,
 * GetSingle or Query. The statements use SQL Server syntax (top, @@IDENTITY, ROW_NUMBER() OVER).
 * Records are keyed by the integer column Num, while the model carries the other eight columns as
 * strings. Filter, column and ordering arguments are pasted into the SQL as written, so callers
 * supply them already in SQL form.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using Maticsoft.DBUtility;//Please add references
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:PTypeUnit
	/// </summary>
	public class PTypeUnit
	{
		/// <summary>
		/// Holds no fields; every method takes the DbHelperSQL to run against, so one instance
		/// works with whichever helper each caller passes.
		/// </summary>
		public PTypeUnit()
		{}
		#region  BasicMethod

		/// <summary>
		///  得到最大ID
		/// </summary>
		public int GetMaxId(DbHelperSQL stock)
		{
		// The helper receives itself as its first argument together with the key column "Num" and
		// the table name; the returned number comes entirely from DbHelperSQL.GetMaxID.
		return stock.GetMaxID(stock,"Num", "PTypeUnit"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(DbHelperSQL stock,int Num)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PTypeUnit");
			// Num is an int, so the concatenated text is only digits with an optional minus sign;
			// for example 42 gives "select count(1) from PTypeUnit where Num=42 ".
			strSql.Append(" where Num="+Num+" ");
			return stock.Exists(strSql.ToString());
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(DbHelperSQL stock,AndroidSevice.Model.PTypeUnit model)
		{
			// Three builders work together: strSql1 collects the column names, strSql2 collects
			// the matching values in the same order, and strSql joins them into the finished
			// insert.
			StringBuilder strSql=new StringBuilder();
			StringBuilder strSql1=new StringBuilder();
			StringBuilder strSql2=new StringBuilder();
			// Each property is written only when it is not null, so a null property leaves its
			// column out and the database default applies; an empty string is still inserted as
			// ''.
			if (model.PTypeID_ != null)
			{
				strSql1.Append("PTypeID_,");
				// Single quotes inside the value are doubled before it is wrapped in quotes, so a
				// value such as kg's becomes 'kg''s' in the SQL text.
				strSql2.Append("'" + model.PTypeID_.Replace("'", "''") + "',");
			}
			if (model.UnitID_ != null)
			{
				strSql1.Append("UnitID_,");
				strSql2.Append("'" + model.UnitID_.Replace("'", "''") + "',");
			}
			if (model.UnitNum != null)
			{
				strSql1.Append("UnitNum,");
				strSql2.Append("'" + model.UnitNum.Replace("'", "''") + "',");
			}
			if (model.UnitName != null)
			{
				strSql1.Append("UnitName,");
				strSql2.Append("'" + model.UnitName.Replace("'", "''") + "',");
			}
			if (model.UnitRate  != null)
			{
				// The space in "UnitRate ," sits outside the name and SQL ignores it; the column
				// list stays in step with strSql2.
				strSql1.Append("UnitRate ,");
				strSql2.Append("'" + model.UnitRate.Replace("'", "''")  + "',");
			}
			if (model.RateType != null)
			{
				strSql1.Append("RateType,");
				strSql2.Append("'" + model.RateType.Replace("'", "''") + "',");
			}
			if (model.IsDefault != null)
			{
				strSql1.Append("IsDefault,");
				strSql2.Append("'" + model.IsDefault.Replace("'", "''") + "',");
			}
			if (model.Comment != null)
			{
				strSql1.Append("Comment,");
				strSql2.Append("'" + model.Comment.Replace("'", "''") + "',");
			}
			// Num is never in the column list, so the inserted row gets its key from the database
			// rather than from the model.
			strSql.Append("insert into PTypeUnit(");
			// Remove(Length - 1) drops the trailing comma from the last column; if every property
			// is null the builder is empty, Remove(-1) throws ArgumentOutOfRangeException, so at
			// least one property must be set.
			strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
			strSql.Append(")");
			// The second statement in the same batch returns the identity value just generated,
			// which GetSingle reads as a single scalar.
			strSql.Append(";select @@IDENTITY");
			object obj = stock.GetSingle(strSql.ToString());
			// A null result is returned as 0, so callers can treat 0 as "no id returned";
			// otherwise the scalar is converted with Convert.ToInt32.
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
		/// 删除一条数据
		/// </summary>
		public bool Delete(DbHelperSQL stock,int Num)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from PTypeUnit ");
			strSql.Append(" where Num="+Num+"" );
			// Returns true when at least one row was deleted; an unknown Num deletes nothing and
			// yields false rather than an exception.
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
			strSql.Append("delete from PTypeUnit ");
			// The text returned by Utils.NumberList is placed inside the IN parentheses unchanged,
			// so it must already be a valid SQL list.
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
		public AndroidSevice.Model.PTypeUnit GetModel(DbHelperSQL stock,int Num)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Num is not selected, so the returned model carries the eight data columns but not
			// its own key.
			strSql.Append("select  top 1 PTypeID_,UnitID_,UnitNum,UnitName,UnitRate ,RateType,IsDefault,Comment");
			strSql.Append(" from PTypeUnit ");
			strSql.Append(" where Num="+Num+" ");
			AndroidSevice.Model.PTypeUnit model=new AndroidSevice.Model.PTypeUnit();
			DataSet ds=stock.Query(strSql.ToString());
			// Only the first table and its first row are read; when no row matches, the method
			// returns null instead of an empty model.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A DBNull value turns into "" through ToString(), so both database NULL and empty
				// text are skipped and the property keeps whatever the new model already holds.
				if(ds.Tables[0].Rows[0]["PTypeID_"]!=null && ds.Tables[0].Rows[0]["PTypeID_"].ToString()!="")
				{
					model.PTypeID_=ds.Tables[0].Rows[0]["PTypeID_"].ToString();
				}
				if(ds.Tables[0].Rows[0]["UnitID_"]!=null && ds.Tables[0].Rows[0]["UnitID_"].ToString()!="")
				{
					model.UnitID_=ds.Tables[0].Rows[0]["UnitID_"].ToString();
				}
				if(ds.Tables[0].Rows[0]["UnitNum"]!=null && ds.Tables[0].Rows[0]["UnitNum"].ToString()!="")
				{
					model.UnitNum=ds.Tables[0].Rows[0]["UnitNum"].ToString();
				}
				if(ds.Tables[0].Rows[0]["UnitName"]!=null && ds.Tables[0].Rows[0]["UnitName"].ToString()!="")
				{
					model.UnitName=ds.Tables[0].Rows[0]["UnitName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["UnitRate"]!=null && ds.Tables[0].Rows[0]["UnitRate"].ToString()!="")
				{
					model.UnitRate =ds.Tables[0].Rows[0]["UnitRate"].ToString();
				}
				if(ds.Tables[0].Rows[0]["RateType"]!=null && ds.Tables[0].Rows[0]["RateType"].ToString()!="")
				{
					model.RateType=ds.Tables[0].Rows[0]["RateType"].ToString();
				}
				if(ds.Tables[0].Rows[0]["IsDefault"]!=null && ds.Tables[0].Rows[0]["IsDefault"].ToString()!="")
				{
					model.IsDefault=ds.Tables[0].Rows[0]["IsDefault"].ToString();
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
			strSql.Append("select * FROM PTypeUnit ");
			// strWhere is the body of a WHERE clause without the keyword; an empty or
			// whitespace-only string returns every row, and a null string throws
			// NullReferenceException at Trim().
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return stock.Query(strSql.ToString());
		}

        //得到常用编辑版下面的列表数据
        public DataSet GetCYList(DbHelperSQL stock, string editionname, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // The case labels are const strings from DiCai.DescriptionOfFields, as a C# switch
            // requires; editionname must equal one of them exactly, since string matching is
            // case-sensitive.
            switch (editionname)
            {
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_BPIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_HSIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_BSIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_BOIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_USIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_OSIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_VSIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_PSIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_VSVPIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_OVIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_DVIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_DIIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_DPIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_PatientBPIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_PatientHSIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_PatientBSIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_PatientBOIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_PatientUSIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_PatientOSIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_PatientVSIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_PatientPSIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_PatientVSVPIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_PatientOVIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_PatientDVIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_PatientDIIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_PatientDPIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_SCMIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_SLXXIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_CostIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_CostAIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Healthy_CostOIndex:
                    // Here strWhere is used as the select list, not as a filter: for example
                    // "UnitName,UnitRate" produces "select UnitName,UnitRate from PTypeUnit ", so
                    // it returns every row.
                    strSql.Append("select " + strWhere + " from PTypeUnit ");
                    break;
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_SPCKIndex:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_CKSPZLB:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_CKTZDYD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_CKYJLYFL:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_HZCX:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_XHZBBHZBD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_XLSMXB:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_XLSPFX:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_XLSSPHZ:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_XLSZBHZ:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_XSCCTJFX:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_XJRKD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_RKD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_XTDBD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_TDB:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_XBSD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_BSD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_XBFD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_BFD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_XTDWLD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_TDWLD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_XJZTZD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_JZTZD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_XJRCLD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_JRCLD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_XJCKD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Store_JCKD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_XSD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_THD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_XSDDYD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_THDDYD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_XSDDJDCQD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_THDDJDCQD:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_XSDMXB:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_THDMXB:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_XSDPFX:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_THDPFX:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_XSDCJBHZB:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_THDCJBHZB:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_XSDHZTJB:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_THDHZTJB:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_SPXSHZ:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_SPTHHZ:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_XSDHZB:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_THDHZB:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_GHDW:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_FYLX:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_FYCZDJL:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_XSTJFX:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_THTJFX:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_XSFLTJFX:
                case DiCai.DescriptionOfFields.DataSource_Editions_Sale_THFLTJFX:
                    // This group builds exactly the same statement as the Healthy group above, so
                    // both lists of editions get identical results.
                    strSql.Append("select " + strWhere + " from PTypeUnit ");
                    break;
                default:
                    // An editionname that matches no case returns null without any query, so
                    // callers must check for null before reading tables.
                    return null;
            }
            return stock.Query(strSql.ToString());

        }
		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(DbHelperSQL stock,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM PTypeUnit ");
			// Same filter rule as GetList: blank strWhere counts all rows, and a null one throws
			// at Trim().
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// A null scalar gives 0; otherwise the count is converted with Convert.ToInt32.
			object obj = stock.GetSingle(strSql.ToString());
			if (obj == null) {
				return 0; 
			} else {
				return Convert.ToInt32(obj);
			}
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetListByPage(DbHelperSQL stock, string strWhere, string orderby, int startIndex, int endIndex)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT * FROM ( SELECT ROW_NUMBER() OVER (");
			// orderby.Trim() runs before the null test, so a null orderby throws; an empty one
			// falls back to Num descending.
			if(!string.IsNullOrEmpty(orderby.Trim()))
			{
				// The "T." prefix means orderby should start with a column of PTypeUnit,
				// optionally followed by asc or desc, for example "UnitName asc".
				strSql.Append("order by T." + orderby );
			}
			else
			{
				strSql.Append("order by T.Num desc");
			}
			// ROW_NUMBER numbers the rows from 1 in the chosen order, and T.* adds all table
			// columns beside the extra Row column.
			strSql.Append(")AS Row, T.* from PTypeUnit T ");
			if(!string.IsNullOrEmpty(strWhere.Trim()))
			{
				// The filter sits inside the subquery, so rows are numbered after filtering and
				// page boundaries count only the matching rows.
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			// BETWEEN includes both ends: startIndex 11 and endIndex 20 return rows 11 to 20, the
			// second page of ten, and each result row keeps its Row column.
			strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
			return stock.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
