/*
 * Builds SQL text for the Belrator_PType table and its link tables, and runs it through the
 * DbHelperSQL instance passed in as stock, so the class keeps no state of its own. Caller values
 * placed inside quoted literals go through SqlText first. Arguments named strWhere or order are
 * spliced in raw, and each method decides whether it adds the where keyword itself. Many methods
 * branch on an edition name: fixed case groups of 16 A names, 21 B names and 22 C names choose
 * different joins, and any other name falls to a default. The import helpers walk DataTable rows,
 * find a parent by cutting the last five characters off a code, and either execute statements at
 * once or concatenate them into a returned string.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using AndroidSevice.Model;//Please add references
using System.Collections.Generic;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Belrator_PType
	/// </summary>
	public class Belrator_PType
	{
		public Belrator_PType()
		{}

		/// <summary>
		/// Doubles every single quote so the value can sit inside a '...' literal, so O'Neil
		/// becomes O''Neil. A null input returns null, and string concatenation turns that into
		/// nothing, so the query then holds the literal ''.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(DbHelperSQL stock,string TypeID_,string ParID)
		{

			// Counts the rows that match both key parts, and stock.Exists decides how that count
			// maps to the bool. TypeID_ plus ParID is the same key pair that Update, Delete and
			// GetModel filter on.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from  Belrator_PType");
			strSql.Append(" where TypeID_='"+SqlText(TypeID_)+"' and ParID='"+SqlText(ParID)+"' ");
			return stock.Exists(strSql.ToString());
		}

        public DataTable GetDataById(DbHelperSQL stock, string ptypeid)
        {
            // Returns the first result table: every column of the rows whose TypeID_ equals
            // ptypeid. An unknown id gives a table with no rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from Belrator_PType ");
            strSql.Append(" where TypeID_='" + SqlText(ptypeid) + "' ");
            return stock.Query(strSql.ToString()).Tables[0];
        }

        public DataTable GetPtypeUnit(DbHelperSQL stock, string ptypeid)
        {
            DataTable dt = new DataTable();
            // Looks the value up in Belrator_StorageUnitload by its unitload_PackCode column, not
            // in Belrator_PType.
            string sqlStr = "select * from Belrator_StorageUnitload where unitload_PackCode='" + SqlText(ptypeid) + "' ";
            return stock.Query(sqlStr).Tables[0];
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(DbHelperSQL stock,AndroidSevice.Model.Belrator_PType model)
		{
			// Builds the column list in strSql1 and the value list in strSql2 side by side. A name
			// and its literal are appended only when the model property is non-null, so omitted
			// columns are left to the database. Each piece ends with a comma that is trimmed
			// before the statement is assembled.
			StringBuilder strSql=new StringBuilder();
			StringBuilder strSql1=new StringBuilder();
			StringBuilder strSql2=new StringBuilder();
			if (model.STypeID_ != null)
			{
				strSql1.Append("STypeID_,");
				strSql2.Append("'"+SqlText(model.STypeID_)+"',");
			}
			if (model.TypeID_ != null)
			{
				strSql1.Append("TypeID_,");
				strSql2.Append("'"+SqlText(model.TypeID_)+"',");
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
			if (model.BarCode != null)
			{
				strSql1.Append("BarCode,");
				strSql2.Append("'"+SqlText(model.BarCode)+"',");
			}
			if (model.Standard != null)
			{
				strSql1.Append("Standard,");
				strSql2.Append("'"+SqlText(model.Standard)+"',");
			}
			if (model.Type != null)
			{
				strSql1.Append("Type,");
				strSql2.Append("'"+SqlText(model.Type)+"',");
			}
			if (model.Area != null)
			{
				strSql1.Append("Area,");
				strSql2.Append("'"+SqlText(model.Area)+"',");
			}
			if (model.NamePy != null)
			{
				strSql1.Append("NamePy,");
				strSql2.Append("'"+SqlText(model.NamePy)+"',");
			}
			if (model.Unit1 != null)
			{
				strSql1.Append("Unit1,");
				strSql2.Append("'"+SqlText(model.Unit1)+"',");
			}
			if (model.ColorIdList != null)
			{
				strSql1.Append("ColorIdList,");
				strSql2.Append("'"+SqlText(model.ColorIdList)+"',");
			}
			if (model.SizeIdList != null)
			{
				strSql1.Append("SizeIdList,");
				strSql2.Append("'"+SqlText(model.SizeIdList)+"',");
			}
			// UseLifeDay is written as a bare number without quotes, unlike every other field
			// here. GetModel reads it back with decimal.Parse.
			if (model.UseLifeDay != null)
			{
				strSql1.Append("UseLifeDay,");
				strSql2.Append(""+model.UseLifeDay+",");
			}
			if (model.PerMitNo != null)
			{
				strSql1.Append("PerMitNo,");
				strSql2.Append("'"+SqlText(model.PerMitNo)+"',");
			}
			if (model.Comment != null)
			{
				strSql1.Append("Comment,");
				strSql2.Append("'"+SqlText(model.Comment)+"',");
			}
			if (model.obligate != null)
			{
				strSql1.Append("obligate,");
				strSql2.Append("'"+SqlText(model.obligate)+"',");
			}
			if (model.obligate1 != null)
			{
				strSql1.Append("obligate1,");
				strSql2.Append("'"+SqlText(model.obligate1)+"',");
			}
			if (model.obligate2 != null)
			{
				strSql1.Append("obligate2,");
				strSql2.Append("'"+SqlText(model.obligate2)+"',");
			}
			strSql.Append("insert into Belrator_PType(");
			// Remove(Length-1) drops the trailing comma of each list. If every property is null,
			// both builders are empty, Length-1 is -1, and Remove throws
			// ArgumentOutOfRangeException before any SQL runs.
			strSql.Append(strSql1.ToString().Remove(strSql1.Length-1));
			strSql.Append(") values (");
			strSql.Append(strSql2.ToString().Remove(strSql2.Length-1));
			strSql.Append(")");
			// A count of zero affected rows from stock.ExecuteSql gives false, and any positive
			// count gives true.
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
		/// 获得数据列表
		/// </summary>
		public DataSet GetAList(DbHelperSQL stock,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			// Despite its name, strWhere is quoted as one TypeID_ value, not treated as a
			// condition. Passing TypeID_='5' would search for that text as an id.
			strSql.Append(" from Belrator_PType where TypeID_='" + SqlText(strWhere) + "' ");
			return stock.Query(strSql.ToString());
		}

        public DataSet GetAListbyid(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            // TypeID_ is converted to varchar(100) so it can be compared with
            // belrator_etype.etypeid_. With select * the result carries the columns of both
            // tables, and a product with no matching etype row still appears, with those columns
            // null.
            strSql.Append(" from Belrator_PType a left join belrator_etype b on CONVERT(varchar(100), a.typeid_) = b.etypeid_ where a.typeid_='" + SqlText(strWhere) + "'");
            return stock.Query(strSql.ToString());
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(DbHelperSQL stock,AndroidSevice.Model.Belrator_PType model)
		{
			// Unlike Add, this writes every column listed, and a null property sets its column to
			// SQL NULL. Callers should therefore load the full row, for example with GetModel,
			// before changing one field. TypeID_ and ParID are never assigned; they only select
			// the row.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("update Belrator_PType set ");

            if (model.STypeID_ != null)
                strSql.Append("STypeID_='" + SqlText(model.STypeID_) + "',");
            else
                strSql.Append("STypeID_=null,");

            if (model.Leveal != null)
                strSql.Append("Leveal='" + SqlText(model.Leveal) + "',");
            else
                strSql.Append("Leveal=null,");

            if (model.Sonnum != null)
                strSql.Append("Sonnum='" + SqlText(model.Sonnum) + "',");
            else
                strSql.Append("Sonnum=null,");

            if (model.Soncount != null)
                strSql.Append("Soncount='" + SqlText(model.Soncount) + "',");
            else
                strSql.Append("Soncount=null,");

            if (model.UserCode != null)
                strSql.Append("UserCode='" + SqlText(model.UserCode) + "',");
            else
                strSql.Append("UserCode=null,");

            if (model.FullName != null)
                strSql.Append("FullName='" + SqlText(model.FullName) + "',");
            else
                strSql.Append("FullName=null,");

            if (model.BarCode != null)
                strSql.Append("BarCode='" + SqlText(model.BarCode) + "',");
            else
                strSql.Append("BarCode=null,");

            if (model.Standard != null)
                strSql.Append("Standard='" + SqlText(model.Standard) + "',");
            else
                strSql.Append("Standard=null,");

            if (model.Type != null)
                strSql.Append("Type='" + SqlText(model.Type) + "',");
            else
                strSql.Append("Type=null,");

            if (model.Area != null)
                strSql.Append("Area='" + SqlText(model.Area) + "',");
            else
                strSql.Append("Area=null,");

            if (model.NamePy != null)
                strSql.Append("NamePy='" + SqlText(model.NamePy) + "',");
            else
                strSql.Append("NamePy=null,");

            if (model.Unit1 != null)
                strSql.Append("Unit1='" + SqlText(model.Unit1) + "',");
            else
                strSql.Append("Unit1=null,");

            if (model.ColorIdList != null)
                strSql.Append("ColorIdList='" + SqlText(model.ColorIdList) + "',");
            else
                strSql.Append("ColorIdList=null,");

            if (model.SizeIdList != null)
                strSql.Append("SizeIdList='" + SqlText(model.SizeIdList) + "',");
            else
                strSql.Append("SizeIdList=null,");

            // As in Add, UseLifeDay goes in unquoted as a number.
            if (model.UseLifeDay != null)
                strSql.Append("UseLifeDay=" + model.UseLifeDay + ",");
            else
                strSql.Append("UseLifeDay=null,");

            if (model.PerMitNo != null)
                strSql.Append("PerMitNo='" + SqlText(model.PerMitNo) + "',");
            else
                strSql.Append("PerMitNo=null,");

            if (model.Comment != null)
                strSql.Append("Comment='" + SqlText(model.Comment) + "',");
            else
                strSql.Append("Comment=null,");

            if (model.obligate != null)
                strSql.Append("obligate='" + SqlText(model.obligate) + "',");
            else
                strSql.Append("obligate=null,");

            if (model.obligate1 != null)
                strSql.Append("obligate1='" + SqlText(model.obligate1) + "',");
            else
                strSql.Append("obligate1=null,");

            if (model.obligate2 != null)
                strSql.Append("obligate2='" + SqlText(model.obligate2) + "',");
            else
                strSql.Append("obligate2=null,");

            // Every branch ends with a comma, and the obligate2 pair is always appended last. The
            // last comma in the text is therefore that trailing separator, even when a value
            // itself contains commas.
            int n = strSql.ToString().LastIndexOf(',');
            strSql.Remove(n, 1);

            // The key pair picks the row. If it matches nothing, rows is 0 and the method returns
            // false.
            strSql.Append(" where TypeID_='" + SqlText(model.TypeID_) + "' and ParID='" + SqlText(model.ParID) + "' ");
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
		public bool Delete(DbHelperSQL stock,string TypeID_,string ParID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Belrator_PType ");
			// Deletes by the TypeID_/ParID pair. It returns true when any row was removed, and
			// false when the pair was already absent.
			strSql.Append(" where TypeID_='"+SqlText(TypeID_)+"' and ParID='"+SqlText(ParID)+"' ");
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
		public AndroidSevice.Model.Belrator_PType GetModel(DbHelperSQL stock,string TypeID_,string ParID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Reads at most one row for the key pair. Each column is copied only when its text is
			// non-empty. A database NULL arrives as DBNull, whose ToString is empty, so NULL and
			// empty text both leave the property at its default. When there is no row the method
			// returns null, not an empty model.
			strSql.Append("select  top 1 * from Belrator_PType ");
			strSql.Append(" where TypeID_='"+SqlText(TypeID_)+"' and ParID='"+SqlText(ParID)+"' ");
			AndroidSevice.Model.Belrator_PType model=new AndroidSevice.Model.Belrator_PType();
			DataSet ds=stock.Query(strSql.ToString());
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["STypeID_"]!=null && ds.Tables[0].Rows[0]["STypeID_"].ToString()!="")
				{
					model.STypeID_=ds.Tables[0].Rows[0]["STypeID_"].ToString();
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
				if(ds.Tables[0].Rows[0]["BarCode"]!=null && ds.Tables[0].Rows[0]["BarCode"].ToString()!="")
				{
					model.BarCode=ds.Tables[0].Rows[0]["BarCode"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Standard"]!=null && ds.Tables[0].Rows[0]["Standard"].ToString()!="")
				{
					model.Standard=ds.Tables[0].Rows[0]["Standard"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Type"]!=null && ds.Tables[0].Rows[0]["Type"].ToString()!="")
				{
					model.Type=ds.Tables[0].Rows[0]["Type"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Area"]!=null && ds.Tables[0].Rows[0]["Area"].ToString()!="")
				{
					model.Area=ds.Tables[0].Rows[0]["Area"].ToString();
				}
				if(ds.Tables[0].Rows[0]["NamePy"]!=null && ds.Tables[0].Rows[0]["NamePy"].ToString()!="")
				{
					model.NamePy=ds.Tables[0].Rows[0]["NamePy"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Unit1"]!=null && ds.Tables[0].Rows[0]["Unit1"].ToString()!="")
				{
					model.Unit1=ds.Tables[0].Rows[0]["Unit1"].ToString();
				}
				if(ds.Tables[0].Rows[0]["ColorIdList"]!=null && ds.Tables[0].Rows[0]["ColorIdList"].ToString()!="")
				{
					model.ColorIdList=ds.Tables[0].Rows[0]["ColorIdList"].ToString();
				}
				if(ds.Tables[0].Rows[0]["SizeIdList"]!=null && ds.Tables[0].Rows[0]["SizeIdList"].ToString()!="")
				{
					model.SizeIdList=ds.Tables[0].Rows[0]["SizeIdList"].ToString();
				}
                if (ds.Tables[0].Rows[0]["UseLifeDay"] != null && ds.Tables[0].Rows[0]["UseLifeDay"].ToString() != "")
				{
					// UseLifeDay is the only non-string property read here. Its text goes through
					// decimal.Parse, which uses the current culture and throws FormatException on
					// text it cannot read.
					model.UseLifeDay=decimal.Parse(ds.Tables[0].Rows[0]["UseLifeDay"].ToString());
				}
				if(ds.Tables[0].Rows[0]["PerMitNo"]!=null && ds.Tables[0].Rows[0]["PerMitNo"].ToString()!="")
				{
					model.PerMitNo=ds.Tables[0].Rows[0]["PerMitNo"].ToString();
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
			// strWhere is a bare condition without the where keyword, which is added here. Blank
			// text returns every product, and null throws on Trim. The left join to
			// Belrator_ETypeLink on ETypeID_ = TypeID_ repeats a product once per matching link
			// row.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * FROM Belrator_PType");
			strSql.Append(" left join Belrator_ETypeLink on Belrator_ETypeLink.ETypeID_=Belrator_PType.TypeID_");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return stock.Query(strSql.ToString());
		}
        
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetListALL(DbHelperSQL stock,string strWhere)
		{
			// Same strWhere rule as GetList, but on Belrator_PType alone, so each product appears
			// once.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * FROM Belrator_PType ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return stock.Query(strSql.ToString());
		}

        public DataSet GetListALL(DbHelperSQL stock, string strWhere, int pageSize, int pIndex, ref int recordCount, string order)
        {
            // strWhere and order are spliced in as given, so they must carry their own where and
            // order by keywords, or be empty. recordCount receives the total count before paging,
            // so a caller can work out the page count from it.
            string cmdText = "select count(*) from Belrator_PType " + strWhere;
            DataTable dt = stock.Query(cmdText).Tables[0];
            recordCount = int.Parse(dt.Rows[0][0].ToString());
            // The page skips the first pageSize*(pIndex-1) TypeID_ values in the given order and
            // takes the next pageSize rows. With pageSize 10 and pIndex 3 it excludes the top 20
            // ids and returns up to 10 more, so pIndex counts from 1. The subquery and the outer
            // query share strWhere and order, so both see the same ordering.
            cmdText = "SELECT Top " + pageSize + " * From (select * from Belrator_PType " + strWhere + ") as t where TypeID_ not in (select top " + pageSize * (pIndex - 1) + " TypeID_ From Belrator_PType " + strWhere + order + ") " + order;
            return stock.Query(cmdText.ToString());
        }

         /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetPtypeListALL(DbHelperSQL stock, string editionname, string strWhere, int pageSize, int pIndex, ref int recordCount, string order)
        {
            // Only the 16 names in the case group below build a query, with the join to
            // Belrator_EType restricted to the caller's edition.
            string cmdText = "";
            //自产公司
            switch (editionname)
            {
                case "客户A01":
                case "客户A02":
                case "客户A03":
                case "客户A04":
                case "客户A05":
                case "客户A06":
                case "客户A07":
                case "客户A08":
                case "客户A09":
                case "客户A10":
                case "客户A11":
                case "客户A12":
                case "客户A13":
                case "客户A14":
                case "客户A15":
                case "客户A16":
                    // string.Replace is ordinal and case-sensitive, so only lower-case typeid_ and
                    // typename in strWhere gain the a. and b. aliases. Callers must write those
                    // names unqualified and in lower case, because an already prefixed a.typeid_
                    // would become a.a.typeid_.
                    strWhere = strWhere.Replace("typeid_", "a.typeid_");
                    strWhere = strWhere.Replace("typename", "b.typename");
                    // strWhere is appended straight after the join condition with no keyword, so
                    // it must begin with where or be empty. The count uses the same join and
                    // filter as the page query, which keeps recordCount in line with the pages.
                    cmdText = "select count(*) from Belrator_PType a left join Belrator_EType b on a.typeid_ = b.etypeid_ and b.editionname = '" + SqlText(editionname.Trim()) + "'" + strWhere; ;
                    DataTable dt = stock.Query(cmdText).Tables[0];
                    recordCount = int.Parse(dt.Rows[0][0].ToString());
                    // Paging uses a LineId column from the joined rows instead of row numbering. A
                    // page keeps LineId in (pageSize*(pIndex-1), pageSize*pIndex]; for example,
                    // pageSize 10 and pIndex 3 keep 20 < LineId <= 30. order is appended after
                    // that condition.
                    cmdText = "SELECT Top " + pageSize + " * From (SELECT a.*,b.The1ofSON,The2ofSON,The3ofSON,LineId From Belrator_PType a left join Belrator_EType b on a.typeid_ = b.etypeid_ and b.editionname = '" + SqlText(editionname.Trim()) + "'" + strWhere + " ) AS t WHERE LineId > " + pageSize * (pIndex - 1) + " and LineId<= " + pIndex * pageSize + order;
                    break;
                default:
                    break;
            }
            return stock.Query(cmdText.ToString());
        }

         /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetPtypeList(DbHelperSQL stock, string editionname, string strWhere)
        {
            // In every branch strWhere is appended without a keyword, so it must begin with where
            // or be empty. The first three branches sort by the length of TypeID_, longest first,
            // so a ten-character code comes before a five-character one. The default branch
            // applies no sort.
            string cmdText = "";
            switch (editionname)
            {
                //独立公司
                case "客户B01":
                case "客户B02":
                case "客户B03":
                case "客户B04":
                case "客户B05":
                case "客户B06":
                case "客户B07":
                case "客户B08":
                case "客户B09":
                case "客户B10":
                case "客户B11":
                case "客户B12":
                case "客户B13":
                case "客户B14":
                case "客户B15":
                case "客户B16":
                case "客户B17":
                case "客户B18":
                case "客户B19":
                case "客户B20":
                case "客户B21":
                    // For the 21 names of this group, this is a plain select on Belrator_PType.
                    cmdText = "SELECT * From Belrator_PType " + strWhere + " order by LEN(TypeID_) DESC";
                    break;
                //自产公司
                case "客户A01":
                case "客户A02":
                case "客户A03":
                case "客户A04":
                case "客户A05":
                case "客户A06":
                case "客户A07":
                case "客户A08":
                case "客户A09":
                case "客户A10":
                case "客户A11":
                case "客户A12":
                case "客户A13":
                case "客户A14":
                case "客户A15":
                case "客户A16":
                    // Same alias rewrite as GetPtypeListALL, so lower-case typeid_ and typename
                    // resolve against the joined tables. The etype join keeps only rows for the
                    // caller's edition.
                    strWhere = strWhere.Replace("typeid_", "a.typeid_");
                    strWhere = strWhere.Replace("typename", "b.typename");
                    cmdText = "SELECT a.*,b.The1ofSON,The2ofSON,The3ofSON From Belrator_PType a left join Belrator_EType b on a.typeid_ = b.etypeid_ and b.editionname = '" + SqlText(editionname.Trim()) + "'" + strWhere + " order by LEN(a.TypeID_) DESC";
                    break;
                //连锁公司
                case "客户C01":
                case "客户C02":
                case "客户C03":
                case "客户C04":
                case "客户C05":
                case "客户C06":
                case "客户C07":
                case "客户C08":
                case "客户C09":
                case "客户C10":
                case "客户C11":
                case "客户C12":
                case "客户C13":
                case "客户C14":
                case "客户C15":
                case "客户C16":
                case "客户C17":
                case "客户C18":
                case "客户C19":
                case "客户C20":
                case "客户C21":
                case "客户C22":
                    // This is an inner join, so only products with at least one Belrator_Ptypelink
                    // row appear, once per link row.
                    cmdText = "SELECT * From Belrator_Ptype A join Belrator_Ptypelink B on A.Typeid_=B.PtypeID_ " + strWhere + " order by LEN(TypeID_) DESC";
                    break;
                //默认
                default:
                    // Any other name gets the table under alias A with no sort, so strWhere may
                    // refer to columns as A.name.
                    cmdText = "SELECT * From Belrator_PType A " + strWhere ;;
                    break;
            }
            return stock.Query(cmdText.ToString());
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetListClass_Related(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Left-joins each product to the Belrator_FLMap rows of one fixed edition literal and
            // adds their obligate, The1ofSON, The2ofSON, The3ofSON and hold columns beside a.*.
            // strWhere follows the GetList rule.
            strSql.Append("select a.*,b.obligate,b.The1ofSON,b.The2ofSON,b.The3ofSON,b.hold from Belrator_PType a left join(Select * from Belrator_FLMap where editionname ='客户D01' ) b on a.TypeID_=b.etypeid_");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return stock.Query(strSql.ToString());
        }
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(DbHelperSQL stock,int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
            // A Top of zero or less omits the top clause and returns every matching row.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
			strSql.Append(" from Belrator_PType ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// order by is always appended, so filedOrder must name at least one column.
			strSql.Append(" order by " + filedOrder);
			return stock.Query(strSql.ToString());
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(DbHelperSQL stock,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(*) FROM Belrator_PType ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Returns 0 when stock.GetSingle yields null; otherwise the scalar is converted with
			// Convert.ToInt32. strWhere follows the GetList rule.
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
			// Numbers the filtered rows with ROW_NUMBER in the requested order, or TypeID_
			// descending when orderby is blank. It keeps the rows whose number lies between
			// startIndex and endIndex inclusive, counting from 1, so 11 and 20 return the second
			// page of ten. orderby is prefixed with T., so its first word must be a column name. A
			// null orderby or strWhere throws on Trim.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT * FROM ( ");
			strSql.Append(" SELECT ROW_NUMBER() OVER (");
			if (!string.IsNullOrEmpty(orderby.Trim()))
			{
				strSql.Append("order by T." + orderby );
			}
			else
			{
				strSql.Append("order by T.TypeID_ desc");
			}
			strSql.Append(")AS Row, T.*  from Belrator_PType T ");
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
			return stock.Query(strSql.ToString());
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool updateFieldValue(DbHelperSQL stock, string strSql)
        {
            DataTable dt = new DataTable();
            // Executes whatever statement text the caller passes. It returns true when that
            // statement affected at least one row.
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
        /// 分页获取数据列表
        /// </summary>
        public DataTable GetTable(DbHelperSQL stock, string aSel, string aCondition, string parid, string editionname, int pageSize, int pIndex, ref int recordCount)
        {
            #region 获取条件
            // Collects extra filters as and-clauses so they can follow any where clause. A
            // non-empty parid filters on b.PtypeID_, and parid must not be null because its Length
            // is read. aSel chooses the column compared with the trimmed aCondition: 0 for ParID,
            // 1 for FullName, 5 for TypeID_. Any other aSel, or an empty aSel or aCondition, adds
            // nothing.
            string wsWhere = string.Empty;
            if (parid.Length > 0)
            {
                wsWhere = " and b.PtypeID_='" + SqlText(parid) + "' ";
            }

            if (!string.IsNullOrEmpty(aSel) && !string.IsNullOrEmpty(aCondition))
            {
                if (aSel == "0")
                {
                    wsWhere = wsWhere + " and ParID = '" + SqlText(aCondition.Trim()) + "' ";
                }
                else if (aSel == "1")
                {
                    wsWhere = wsWhere + " and FullName = '" + SqlText(aCondition.Trim()) + "' ";
                }
                else if (aSel == "5")
                {
                    wsWhere = wsWhere + " and TypeID_ = '" + SqlText(aCondition.Trim()) + "' ";
                }
            }
            #endregion

            string sqlCount = string.Empty;
            DataTable GoodDT = new DataTable();
            StringBuilder strSql = new StringBuilder();

            //自产公司
            switch (editionname)
            {
                case "客户A01":
                case "客户A02":
                case "客户A03":
                case "客户A04":
                case "客户A05":
                case "客户A06":
                case "客户A07":
                case "客户A08":
                case "客户A09":
                case "客户A10":
                case "客户A11":
                case "客户A12":
                case "客户A13":
                case "客户A14":
                case "客户A15":
                case "客户A16":
                    // recordCount is counted over a left join with Belrator_ETypeLink, with
                    // wsWhere placed after where 1 = 1.
                    sqlCount = "select count(1) from Belrator_PType a left join Belrator_ETypeLink b on a.typeid_ = b.etypeid_  where 1 = 1 " + wsWhere;
                    DataTable dt = stock.Query(sqlCount).Tables[0];
                    recordCount = int.Parse(dt.Rows[0][0].ToString());
                    //分组查询
                    strSql.Append("SELECT Top " + @pageSize + " * FROM ");
                    // Rows are numbered by uppertypecode ascending, then sitegroup descending. The
                    // page keeps rownum in (pageSize*(pIndex-1), pageSize*pIndex], so pageSize 20
                    // and pIndex 2 keep rows 21 to 40. wsWhere is appended to the outer where of
                    // the numbered rows.
                    strSql.Append("(SELECT Row_NUMBER() Over(Order By uppertypecode ASC,sitegroup Desc) as rownum,a.*,b.The1ofSON,The2ofSON,The3ofSON");
                    strSql.Append(" From Belrator_PType a left join Belrator_EType b on a.typeid_ = b.etypeid_ and b.editionname = '" + SqlText(editionname.Trim()) + "' ) as t WHERE rownum <= " + pageSize * pIndex + wsWhere);
                    strSql.Append(" and rownum > " + pageSize * (pIndex - 1) + " Order By rownum ASC");
                    break;
                //连锁公司
                case "客户C01":
                case "客户C02":
                case "客户C03":
                case "客户C04":
                case "客户C05":
                case "客户C06":
                case "客户C07":
                case "客户C08":
                case "客户C09":
                case "客户C10":
                case "客户C11":
                case "客户C12":
                case "客户C13":
                case "客户C14":
                case "客户C15":
                case "客户C16":
                case "客户C17":
                case "客户C18":
                case "客户C19":
                case "客户C20":
                case "客户C21":
                case "客户C22":
                    // This inner join with Belrator_PTypelink counts only linked products, once
                    // per link. The page numbers rows by ParID ascending and uses the same window
                    // as above.
                    sqlCount = "select count(1) from Belrator_PType a join Belrator_PTypelink b on a.Typeid_=b.PtypeID_ where 1 = 1 " + wsWhere;
                    dt = stock.Query(sqlCount).Tables[0];
                    recordCount = int.Parse(dt.Rows[0][0].ToString());
                    //分组查询
                    strSql.Append("SELECT Top " + @pageSize + " * FROM ");
                    strSql.Append("(SELECT Row_NUMBER() Over(Order By ParID ASC) as rownum,a.* ");
                    strSql.Append("From Belrator_PType a join Belrator_PTypelink b on a.Typeid_=b.PtypeID_ ) as t WHERE rownum <= " + pageSize * pIndex + wsWhere);
                    strSql.Append(" and rownum > " + pageSize * (pIndex - 1) + " Order By rownum ASC");
                    break;
                default:
                    break;
            }
            // The built text and the new, empty GoodDT are handed to stock.sql_table, and its
            // result is returned.
            return stock.sql_table(strSql.ToString(), GoodDT);
        }


        /// <summary>
        /// 导入商品信息.
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="dt">获取的CSV数据集</param>
        public string InsertStrsql(DbHelperSQL stock, string editionname, DataTable dt)
        {
            // Turns imported rows into SQL, using the Chinese column headers of dt as field names;
            // a row missing any of them makes the DataRow indexer throw ArgumentException. The
            // insert statements are only collected and returned, concatenated with no separator.
            // The edition-specific updates below run at once, so they reach the database before
            // the caller executes the returned text.
            StringBuilder strSql = new StringBuilder();
            DataTable data = new System.Data.DataTable();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                //自产公司
                switch (editionname)
                {
                    case "客户A01":
                    case "客户A02":
                    case "客户A03":
                    case "客户A04":
                    case "客户A05":
                    case "客户A06":
                    case "客户A07":
                    case "客户A08":
                    case "客户A09":
                    case "客户A10":
                    case "客户A11":
                    case "客户A12":
                    case "客户A13":
                    case "客户A14":
                    case "客户A15":
                    case "客户A16":
                        // The insert text collected so far is parked in pending so the builder can
                        // be reused for the immediate update. It is restored afterwards, which
                        // keeps the update statements out of the returned text.
                        string pending = strSql.ToString();
                        strSql = new StringBuilder();
                        strSql.Append("");
                        // Copies four import fields onto the existing product whose typeid_ equals
                        // the row's category code.
                        strSql.Append("update Belrator_PType set obligate = '");
                        strSql.Append(SqlText(dt.Rows[i]["商品类型"].ToString()));
                        strSql.Append("',The1ofSON = '");
                        strSql.Append(SqlText(dt.Rows[i]["层级原则"].ToString()));
                        strSql.Append("',The2ofSON = '");
                        strSql.Append(SqlText(dt.Rows[i]["层级内容"].ToString()));
                        strSql.Append("',The3ofSON = '");
                        strSql.Append(SqlText(dt.Rows[i]["备用编号1"].ToString()));
                        strSql.Append("' where typeid_ = '");
                        strSql.Append(SqlText(dt.Rows[i]["品类编码"].ToString()));
                        strSql.Append("'");
                        int updated = stock.ExecuteSql(strSql.ToString());

                        // Only when that product existed, meaning the update touched a row, is
                        // sitegroup cleared on the products whose ParID is that same code.
                        if (updated > 0)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("update Belrator_PType set sitegroup =null where ParID = '" + SqlText(dt.Rows[i]["品类编码"].ToString()) + "'");
                            stock.ExecuteSql(strSql.ToString());
                        }
                        strSql = new StringBuilder(pending);
                        break;
                    default:
                        break;
                }
                strSql.Append("");
                // Every row, whatever the edition, adds one insert with the category code as
                // ParID. TypeID_ is not in the column list.
                strSql.Append("insert into Belrator_PType(");
                strSql.Append("ParID,Fullname,obligate1,obligate2,Type,BarCode,obligate,Comment");
                strSql.Append(")values(");
                strSql.Append("'" + SqlText(dt.Rows[i]["品类编码"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["商品名称"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["单品规定数量"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["包装规定数量"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["中包装规定数量"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["条码"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["商品类型"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["备注"].ToString()) + "'");
                strSql.Append(")");
                //更新父级
                if (dt.Rows[i]["品类编码"].ToString().Length > 5)
                {
                    DataTable dtWlg = GetPtypeZT(stock, dt.Rows[i]["品类编码"].ToString().Substring(0, dt.Rows[i]["品类编码"].ToString().Length - 5));
                    if (dtWlg.Rows.Count > 0)
                    {
                        for (int j = 0; j < dtWlg.Rows.Count; j++)
                        {
                            // A parent row is linked only when its obligate column equals the
                            // literal 是 and no belrator_ptypelink row for the pair is found in the
                            // database. The appended link has length_ 1 and cuttype 0.
                            if (dtWlg.Rows[j]["obligate"].ToString() == "是")
                            {
                                DataTable dtiflink = GetIfRalmevelPtype(stock, dtWlg.Rows[j]["typeid_"].ToString(), dt.Rows[i]["品类编码"].ToString());
                                if (!(dtiflink.Rows.Count > 0))
                                {
                                    strSql.Append("insert into belrator_ptypelink ");
                                    strSql.Append("(etypeid_,ptypeid_,length_,cuttype)");
                                    strSql.Append("values ");
                                    strSql.Append("('" + SqlText(dtWlg.Rows[j]["typeid_"].ToString()) + "',");
                                    strSql.Append("'" + SqlText(dt.Rows[i]["品类编码"].ToString()) + "',1,0)");
                                }
                            }
                        }
                    }

                }
            }
            // Returns all collected insert text, or an empty string when dt has no rows.
            return strSql.ToString();
        }

        

        /// <summary>
        /// 查询物流
        /// </summary>
        public DataTable GetIfRalmevelPtype(DbHelperSQL stock, string etypeid, string ptypeid)
        {
            DataTable dtZT = new DataTable();
            // Returns the belrator_ptypelink rows for one etype/ptype pair. The import code only
            // tests whether the result has any rows.
            string strsql = "select * from belrator_ptypelink where etypeid_ = " + "'" + SqlText(etypeid) + "'" + " and ptypeid_ = '" + SqlText(ptypeid) + "'";
            return stock.Query(strsql).Tables[0];
        }

        // <summary>
        /// 品类类型.
        /// </summary>
        /// <param name="ptypeid"></param>
        public DataTable GetPtypeZT(DbHelperSQL stock, string ptypeid)
        {
            DataTable dt = new DataTable();
            // Fetches the product rows whose TypeID_ equals the given code. InsertStrsql uses it
            // to find a parent and read its obligate flag.
            string strSql = "select * from belrator_ptype where TypeID_ = '" + SqlText(ptypeid) + "' ";
            return stock.Query(strSql).Tables[0];
        }

        /// <summary>
        /// 品类类型.
        /// </summary>
        /// <param name="editionname"></param>
        public DataTable GetInsertData(DbHelperSQL stock, string editionname)
        {
            // Selects products and tags each with a computed hold column, which InsertStockStrsql
            // and InsertAtypeStrsql read from their input table.
            StringBuilder strSql = new System.Text.StringBuilder();
            DataTable dt = new DataTable();
            //自产公司
            switch (editionname)
            {
                case "客户A01":
                case "客户A02":
                case "客户A03":
                case "客户A04":
                case "客户A05":
                case "客户A06":
                case "客户A07":
                case "客户A08":
                case "客户A09":
                case "客户A10":
                case "客户A11":
                case "客户A12":
                case "客户A13":
                case "客户A14":
                case "客户A15":
                case "客户A16":
                    // For the A group, products are sorted into tiers by how many
                    // Belrator_Ptypelink rows, within the etypes of one fixed edition literal, are
                    // counted for their ParID. Exactly 1, 2 or 3 give hold 1, 2 or 3, and a ParID
                    // with no such link gives hold 100. A ParID with four or more links matches
                    // none of the four selects and is left out. Each count falls into one tier
                    // only, so UNION ALL adds no repeats across tiers.
                    strSql.Append("SELECT *, 1 as hold from BelraTor_Ptype where parid in (select * from (select PtypeID_ from BelraTor_Ptypelink where etypeid_ in (SELECT etypeid_ from BelraTor_Etype where editionname = 'ixveLor') group by PtypeID_ having count(parid) = 1) as T) ");
                    strSql.Append("UNION ALL ");
                    strSql.Append("SELECT *, 2 as hold from BelraTor_Ptype where parid in (select * from (select PtypeID_ from BelraTor_Ptypelink where etypeid_ in (SELECT etypeid_ from BelraTor_Etype where editionname = 'ixveLor') group by PtypeID_ having count(parid)  = 2 ) as T) ");
                    strSql.Append("UNION ALL ");
                    strSql.Append("SELECT *, 3 as hold from BelraTor_Ptype where parid in (select * from (select PtypeID_ from BelraTor_Ptypelink where etypeid_ in (SELECT etypeid_ from BelraTor_Etype where editionname = 'ixveLor') group by PtypeID_ having count(parid)  = 3 ) as T) ");
                    strSql.Append("UNION ALL ");
                    strSql.Append("SELECT *, 100 as hold from BelraTor_Ptype where parid not in (select ptypeid_ from BelraTor_Ptypelink where etypeid_ in (SELECT etypeid_ from BelraTor_Etype where editionname = 'ixveLor') group by PtypeID_) ");
                    break;
                //连锁公司
                case "客户C01":
                case "客户C02":
                case "客户C03":
                case "客户C04":
                case "客户C05":
                case "客户C06":
                case "客户C07":
                case "客户C08":
                case "客户C09":
                case "客户C10":
                case "客户C11":
                case "客户C12":
                case "客户C13":
                case "客户C14":
                case "客户C15":
                case "客户C16":
                case "客户C17":
                case "客户C18":
                case "客户C19":
                case "客户C20":
                case "客户C21":
                case "客户C22":
                    // For the C group, every product whose ParID has at least one link to an etype
                    // of the caller's edition is selected, all tagged hold 1.
                    strSql.Append("SELECT *, 1 as hold from BelraTor_Ptype where parid in (select * from (select PtypeID_ from BelraTor_Ptypelink where etypeid_ in (SELECT etypeid_ from BelraTor_Etype where editionname = '" + SqlText(@editionname) + "') group by PtypeID_ having count(parid) > 0) as T) ");
                    break;
                //默认
                default:
                    // Any other name returns every product with hold 1.
                    strSql.Append("SELECT *, 1 as hold from BelraTor_Ptype where 1 = 1 ");
                    break;
            }
            dt = stock.Query(strSql.ToString()).Tables[0];
            return dt;
        }
        

        /// <summary>
        /// 获取库存插入数据.
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public DataTable GetInsertStockData(DbHelperSQL stock, string editionname)
        {
            // Same tiering as GetInsertData but without the hold tag, and the etype set comes from
            // Belrator_ETypeLink.typeid_. For the A group the four selects cover link counts 1, 2,
            // 3 and none, in that order.
            StringBuilder strSql = new System.Text.StringBuilder();
            DataTable dt = new DataTable();
            //自产公司
            switch (editionname)
            {
                case "客户A01":
                case "客户A02":
                case "客户A03":
                case "客户A04":
                case "客户A05":
                case "客户A06":
                case "客户A07":
                case "客户A08":
                case "客户A09":
                case "客户A10":
                case "客户A11":
                case "客户A12":
                case "客户A13":
                case "客户A14":
                case "客户A15":
                case "客户A16":
                    strSql.Append("SELECT * from BelraTor_Ptype where parid in (select * from (select PtypeID_ from BelraTor_Ptypelink where etypeid_ in (SELECT typeid_ FROM BelraTor_ETypeLink where EditionName = 'ixveLor') group by PtypeID_ having count(parid) = 1) as T) ");
                    strSql.Append("UNION ALL ");
                    strSql.Append("SELECT * from BelraTor_Ptype where parid in (select * from (select PtypeID_ from BelraTor_Ptypelink where etypeid_ in (SELECT typeid_ FROM BelraTor_ETypeLink where EditionName = 'ixveLor') group by PtypeID_ having count(parid)  = 2 ) as T) ");
                    strSql.Append("UNION ALL ");
                    strSql.Append("SELECT * from BelraTor_Ptype where parid in (select * from (select PtypeID_ from BelraTor_Ptypelink where etypeid_ in (SELECT typeid_ FROM BelraTor_ETypeLink where EditionName = 'ixveLor') group by PtypeID_ having count(parid)  = 3 ) as T) ");
                    strSql.Append("UNION ALL ");
                    strSql.Append("SELECT * from BelraTor_Ptype where parid not in (select ptypeid_ from BelraTor_Ptypelink where etypeid_ in (SELECT typeid_ FROM BelraTor_ETypeLink where EditionName = 'ixveLor') group by PtypeID_) ");
                    break;
                //连锁公司
                case "客户C01":
                case "客户C02":
                case "客户C03":
                case "客户C04":
                case "客户C05":
                case "客户C06":
                case "客户C07":
                case "客户C08":
                case "客户C09":
                case "客户C10":
                case "客户C11":
                case "客户C12":
                case "客户C13":
                case "客户C14":
                case "客户C15":
                case "客户C16":
                case "客户C17":
                case "客户C18":
                case "客户C19":
                case "客户C20":
                case "客户C21":
                case "客户C22":
                    // The C group selects products whose own Typeid_ is linked, not their ParID as
                    // in GetInsertData.
                    strSql.Append("SELECT * from BelraTor_Ptype where Typeid_ in (select Ptypeid_ from belrator_ptypelink where etypeid_ in (SELECT typeid_ FROM BelraTor_ETypeLink where EditionName = '" + SqlText(@editionname) + "')) ");
                    break;
                //默认
                default:
                    strSql.Append("SELECT * from BelraTor_Ptype where 1 = 1 ");
                    break;
            }
            dt = stock.Query(strSql.ToString()).Tables[0];
            return dt;
        }

        /// <summary>
        /// 获取库存插入语句.
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public string InsertStockStrsql(DbHelperSQL stock, string editionname, DataTable dt)
        {
            // Unlike InsertStrsql, each statement runs through stock.ExecuteSql as soon as it is
            // built and the builder is then replaced, so the returned string is always empty. The
            // per-row insert reads twelve fields, including hold, The1ofSON and The2ofSON, so dt
            // needs those columns; GetInsertData's output carries hold. The lookup by typeid_
            // finds TypeID_ because DataTable column names match case-insensitively when there is
            // no exact match.
            StringBuilder strSql = new StringBuilder();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                strSql.Append("");
                strSql.Append("insert into Belrator_Ptypelink(");
                strSql.Append("etypeid_,ptypeid_,length_,cuttype_");
                strSql.Append(")values(");
                strSql.Append("'" + SqlText(dt.Rows[i]["STypeID_"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["TypeID_"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["ParID"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["Leveal"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["typeid_"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["Soncount"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["UserCode"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["FullName"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["The1ofSON"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["Comment"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["The2ofSON"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["hold"].ToString()) + "')");
                strSql.Append("");
                stock.ExecuteSql(strSql.ToString());
                strSql = new StringBuilder();
                //更新父级
                if (dt.Rows[i]["TypeID_"].ToString().Length > 5)
                {
                    DataTable dtWlg = GetStypeZT(stock, dt.Rows[i]["TypeID_"].ToString().Substring(0, dt.Rows[i]["TypeID_"].ToString().Length - 5));
                    if (dtWlg.Rows.Count > 0)
                    {
                        for (int j = 0; j < dtWlg.Rows.Count; j++)
                        {
                            if (dtWlg.Rows[j]["obligate"].ToString() == "是")
                            {
                                DataTable dtiflink = GetIfRalmevelKtype(stock, dtWlg.Rows[j]["typeid_"].ToString(), dt.Rows[i]["TypeID_"].ToString());
                                // When the link already exists, no insert is built for this
                                // parent.
                                if (dtiflink.Rows.Count > 0)
                                {
                                    stock.ExecuteSql(strSql.ToString());
                                    strSql = new StringBuilder();
                                }
                                else
                                {
                                    strSql.Append("insert into belrator_ptypelink ");
                                    strSql.Append("(etypeid_,ptypeid_,length_,cuttype)");
                                    strSql.Append("values ");
                                    strSql.Append("('" + SqlText(dtWlg.Rows[j]["typeid_"].ToString()) + "',");
                                    strSql.Append("'" + SqlText(dt.Rows[i]["TypeID_"].ToString()) + "',1,0)");
                                    stock.ExecuteSql(strSql.ToString());
                                    strSql = new StringBuilder();
                                }
                            }
                        }
                    }

                }
            }
            return strSql.ToString();
        }

        /// <summary>
        /// 品类类型.
        /// </summary>
        /// <param name="ptypeid"></param>
        public DataTable GetStypeZT(DbHelperSQL stock, string ptypeid)
        {
            DataTable dt = new DataTable();
            string strSql = "";
            // Same lookup on belrator_PType as GetPtypeZT. InsertStockStrsql uses it to fetch the
            // parent rows.
            strSql = "select * from belrator_PType where TypeID_ = '" + SqlText(ptypeid) + "' ";
            return stock.Query(strSql).Tables[0];
        }

        // <summary>
        /// 品类类型.
        /// </summary>
        /// <param name="Ktypeid"></param>
        public DataTable GetIfRalmevelKtype(DbHelperSQL stock, string etypeid, string Ktypeid)
        {
            DataTable dtZT = new DataTable();
            // Checks for an existing belrator_ptypelink row for an etype/ptype pair;
            // InsertStockStrsql uses it.
            string strsql = "select * from belrator_ptypelink where etypeid_ = " + "'" + SqlText(etypeid) + "'" + " and ptypeid_ = '" + SqlText(Ktypeid) + "'";
            return stock.Query(strsql).Tables[0];
        }


        /// <summary>
        /// 获取库存插入数据.
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public DataTable GetInsertAtypeData(DbHelperSQL stock, string editionname)
        {
            // Mirrors GetInsertStockData on Belrator_Atype. The A group splits by 1, 2, 3 or no
            // Belrator_Atypelink rows, filtered here on Atypeid_ being in one fixed edition's
            // ETypeLink set. The C group uses the caller's edition, and other names get every row.
            StringBuilder strSql = new System.Text.StringBuilder();
            DataTable dt = new DataTable();
            //自产公司
            switch (editionname)
            {
                case "客户A01":
                case "客户A02":
                case "客户A03":
                case "客户A04":
                case "客户A05":
                case "客户A06":
                case "客户A07":
                case "客户A08":
                case "客户A09":
                case "客户A10":
                case "客户A11":
                case "客户A12":
                case "客户A13":
                case "客户A14":
                case "客户A15":
                case "客户A16":
                    strSql.Append("SELECT * from BelraTor_Atype where parid in (select * from (select AtypeID_ from BelraTor_Atypelink where Atypeid_ in (SELECT typeid_ FROM BelraTor_ETypeLink where EditionName = 'ixveLor') group by AtypeID_ having count(parid) = 1) as T) ");
                    strSql.Append("UNION ALL ");
                    strSql.Append("SELECT * from BelraTor_Atype where parid in (select * from (select AtypeID_ from BelraTor_Atypelink where Atypeid_ in (SELECT typeid_ FROM BelraTor_ETypeLink where EditionName = 'ixveLor') group by AtypeID_ having count(parid)  = 2 ) as T) ");
                    strSql.Append("UNION ALL ");
                    strSql.Append("SELECT * from BelraTor_Atype where parid in (select * from (select AtypeID_ from BelraTor_Atypelink where Atypeid_ in (SELECT typeid_ FROM BelraTor_ETypeLink where EditionName = 'ixveLor') group by AtypeID_ having count(parid)  = 3 ) as T) ");
                    strSql.Append("UNION ALL ");
                    strSql.Append("SELECT * from BelraTor_Atype where parid not in (select atypeid_ from BelraTor_Atypelink where Atypeid_ in (SELECT typeid_  FROM BelraTor_ETypeLink where EditionName = 'ixveLor') group by AtypeID_) ");
                    break;
                //连锁公司
                case "客户C01":
                case "客户C02":
                case "客户C03":
                case "客户C04":
                case "客户C05":
                case "客户C06":
                case "客户C07":
                case "客户C08":
                case "客户C09":
                case "客户C10":
                case "客户C11":
                case "客户C12":
                case "客户C13":
                case "客户C14":
                case "客户C15":
                case "客户C16":
                case "客户C17":
                case "客户C18":
                case "客户C19":
                case "客户C20":
                case "客户C21":
                case "客户C22":
                    strSql.Append("SELECT * from BelraTor_Atype where Typeid_ in (select Atypeid_ from belrator_atypelink where Atypeid_ in (SELECT typeid_ FROM BelraTor_ETypeLink where EditionName = '" + SqlText(@editionname) + "')) ");
                    break;
                //默认
                default:
                    strSql.Append("SELECT * from BelraTor_Atype where 1 = 1 ");
                    break;
            }
            dt = stock.Query(strSql.ToString()).Tables[0];
            return dt;
        }

        /// <summary>
        /// 获取库存品类插入语句.
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public string InsertAtypeStrsql(DbHelperSQL stock, string editionname, DataTable dt)
        {
            // Follows InsertStockStrsql row by row, reading fourteen fields including UseLifeDay,
            // PerMitNo and hold. Each statement runs at once, so the return value is always empty.
            // The per-row insert still targets Belrator_Ptypelink, while parents come from
            // belrator_AType and new parent links go to belrator_atypelink.
            StringBuilder strSql = new StringBuilder();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                strSql.Append("");
                strSql.Append("insert into Belrator_Ptypelink(");
                strSql.Append("etypeid_,ptypeid_,length_,cuttype_");
                strSql.Append(")values(");
                strSql.Append("'" + SqlText(dt.Rows[i]["STypeID_"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["TypeID_"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["ParID"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["Leveal"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["typeid_"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["Soncount"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["UserCode"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["FullName"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["The1ofSON"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["Comment"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["UseLifeDay"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["PerMitNo"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["The2ofSON"].ToString()) + "',");
                strSql.Append("'" + SqlText(dt.Rows[i]["hold"].ToString()) + "')");
                strSql.Append("");
                stock.ExecuteSql(strSql.ToString());
                strSql = new StringBuilder();
                //更新父级
                if (dt.Rows[i]["TypeID_"].ToString().Length > 5)
                {
                    DataTable dtWlg = GetAtypeZT(stock, dt.Rows[i]["TypeID_"].ToString().Substring(0, dt.Rows[i]["TypeID_"].ToString().Length - 5));
                    if (dtWlg.Rows.Count > 0)
                    {
                        for (int j = 0; j < dtWlg.Rows.Count; j++)
                        {
                            if (dtWlg.Rows[j]["obligate"].ToString() == "是")
                            {
                                DataTable dtiflink = GetIfRalmevelAtype(stock, dtWlg.Rows[j]["typeid_"].ToString(), dt.Rows[i]["TypeID_"].ToString());
                                if (dtiflink.Rows.Count > 0)
                                {
                                    stock.ExecuteSql(strSql.ToString());
                                    strSql = new StringBuilder();
                                }
                                else
                                {
                                    strSql.Append("insert into belrator_atypelink ");
                                    strSql.Append("(etypeid_,atypeid_,length_,cuttype)");
                                    strSql.Append("values ");
                                    strSql.Append("('" + SqlText(dtWlg.Rows[j]["typeid_"].ToString()) + "',");
                                    strSql.Append("'" + SqlText(dt.Rows[i]["TypeID_"].ToString()) + "',1,0)");
                                    stock.ExecuteSql(strSql.ToString());
                                    strSql = new StringBuilder();
                                }
                            }
                        }
                    }

                }
            }
            return strSql.ToString();
        }

        /// <summary>
        /// 品类类型.
        /// </summary>
        /// <param name="atypeid"></param>
        public DataTable GetAtypeZT(DbHelperSQL stock, string atypeid)
        {
            DataTable dt = new DataTable();
            // Reads belrator_AType rows by TypeID_ for the parent lookup in InsertAtypeStrsql.
            string strSql = "select * from belrator_AType where TypeID_ = '" + SqlText(atypeid) + "' ";
            return stock.Query(strSql).Tables[0];
        }

        // <summary>
        /// 品类类型.
        /// </summary>
        /// <param name="atypeid"></param>
        public DataTable GetIfRalmevelAtype(DbHelperSQL stock, string etypeid, string atypeid)
        {
            DataTable dtZT = new DataTable();
            // Checks for an existing belrator_atypelink row for an etype/atype pair.
            // InsertAtypeStrsql adds a link only when this returns no rows.
            string strsql = "select * from belrator_atypelink where etypeid_ = " + "'" + SqlText(etypeid) + "'" + " and atypeid_ = '" + SqlText(atypeid) + "'";
            return stock.Query(strsql).Tables[0];
        }
		#endregion  BasicMethod
	}
}
