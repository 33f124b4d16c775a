/*
 * Builds SQL text for the AType table and for the stored procedures GetfeiyongCYList and GetAType,
 * runs it through the DbHelperSQL passed into each call, and hands back a DataSet, a row count, a
 * success flag or a filled AType model. The class holds no state, so the methods can be called in
 * any order. Insert and update values go through SqlText before being wrapped in quotes. Three
 * list methods pick a trailing 0 or 1 argument for the stored procedure by matching the caller's
 * edition name against a fixed set of names.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:AType
	/// </summary>
	public class AType
	{
		# region Constructor
        /// <summary>
        /// Nothing is set up here; the helper that opens the database is passed to every method
        /// instead.
        /// </summary>
        public AType() 
		{

		}
		#endregion

        /// <summary>
        /// 获取消费分类基础表
        /// </summary>
        /// <returns></returns>
        public DataSet GetfeiyongCYList(DbHelperSQL stock, string editionname,string strWhere)
        {
             StringBuilder strSql = new StringBuilder();
            string sql = "";
            // Every listed edition name sends 0 as the last procedure argument, and any other name
            // sends 1; a null string falls to the default branch. For strWhere "'A01'" and a
            // listed name the text is "exec GetfeiyongCYList 'A01',0".
            switch (editionname)
            {

                case "赵一鸣-16521":
                case "闵二林-20619":
                case "孙三木-16066":
                case "李四海-19994":
                case "祝五-19269":
                case "俞六-20544":
                case "郑七云-19724":
                case "王八方-19659":
                case "柳九-19272":
                case "何十山-16661":
                case "蒋一川-16335":
                case "沈二河-17624":
                case "汤三石-20709"://保健品
                case "朱四田-16310":
                case "秦五-18819":
                case "尤六水-20244":
                case "许七星-16459":
                case "何十山-17654":
                case "吕八月-20194":
                case "施九峰-17479":
                case "孔十松（曹一叶）":
                case "严二竹":
                case "华三岭-17199":
                case "金四泉":
                case "卫五-18169":
                case "孙三木-17516":
                    // strWhere is pasted in unchanged, so the caller must pass argument text that
                    // is already quoted and separated by commas.
                    sql = "exec GetfeiyongCYList " + strWhere + ",0";
                    break;
                default:
                    sql = "exec GetfeiyongCYList " + strWhere + ",1";
                    break;

            }
             return stock.Query(sql.ToString());
        }

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string SqlText(string value)
		{
			// Each single quote is doubled so the value can sit inside a quoted literal, e.g.
			// O'Neil becomes O''Neil. A null value throws NullReferenceException, so callers check
			// for null first.
			return value.Replace("'", "''");
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public bool Add(DbHelperSQL stock, AndroidSevice.Model.AType model)
		{
			// strSql1 gathers column names and strSql2 gathers the matching quoted values in the
			// same order, each followed by a comma.
			StringBuilder strSql=new StringBuilder();
			StringBuilder strSql1=new StringBuilder();
			StringBuilder strSql2=new StringBuilder();
           
			// Only properties that are not null become columns in the insert. An empty string is
			// still inserted as ''.
			if (model.STypeID_ != null)
			{
				strSql1.Append("STypeID_,");
				strSql2.Append("'" + SqlText(model.STypeID_) + "',");
			}
			if (model.TypeID_ != null)
			{
				strSql1.Append("TypeID_,");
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
			if (model.Comment != null)
			{
				strSql1.Append("Comment,");
				strSql2.Append("'" + SqlText(model.Comment) + "',");
			}
			strSql.Append("insert into AType(");
			// Remove drops the trailing comma. For STypeID_ "01" and FullName "Tea" the result is
			// insert into AType(STypeID_,FullName) values ('01','Tea'). If every property is null,
			// Length is 0 and Remove(-1) throws ArgumentOutOfRangeException.
			strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
			strSql.Append(")");
            // ExecuteSql returns the number of affected rows, and any count above zero is reported
            // as success.
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
                return true;
             else
                 return false;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(DbHelperSQL stock, AndroidSevice.Model.AType model)
		{
			StringBuilder strSql=new StringBuilder();
			// Update writes all ten columns. A null property sets its column to SQL null, whereas
			// Add leaves that column out.
			strSql.Append("update AType set ");
			if (model.STypeID_ != null)
				strSql.Append("STypeID_='" + SqlText(model.STypeID_) + "',");
			else
				strSql.Append("STypeID_= null ,");
			if (model.TypeID_ != null)
				strSql.Append("TypeID_='" + SqlText(model.TypeID_) + "',");
			else
				strSql.Append("TypeID_= null ,");
			if (model.ParID != null)
				strSql.Append("ParID='" + SqlText(model.ParID) + "',");
			else
				strSql.Append("ParID= null ,");
			if (model.Leveal != null)
				strSql.Append("Leveal='" + SqlText(model.Leveal) + "',");
			else
				strSql.Append("Leveal= null ,");
			if (model.Sonnum != null)
				strSql.Append("Sonnum='" + SqlText(model.Sonnum) + "',");
			else
				strSql.Append("Sonnum= null ,");
			if (model.Soncount != null)
				strSql.Append("Soncount='" + SqlText(model.Soncount) + "',");
			else
				strSql.Append("Soncount= null ,");
			if (model.UserCode != null)
				strSql.Append("UserCode='" + SqlText(model.UserCode) + "',");
			else
				strSql.Append("UserCode= null ,");
			if (model.FullName != null)
				strSql.Append("FullName='" + SqlText(model.FullName) + "',");
			else
				strSql.Append("FullName= null ,");
			if (model.NamePy != null)
				strSql.Append("NamePy='" + SqlText(model.NamePy) + "',");
			else
				strSql.Append("NamePy= null ,");
			if (model.Comment != null)
				strSql.Append("Comment='" + SqlText(model.Comment) + "',");
			else
				strSql.Append("Comment= null ,");
			// Every branch above ends with a comma, so the last comma always comes from the
			// Comment clause. It is removed here before the where keyword is appended.
			int n = strSql.ToString().LastIndexOf(",");
			strSql.Remove(n, 1);
			strSql.Append(" where ");
			int rows = stock.ExecuteSql(strSql.ToString());
			// Returns true only when at least one row was changed.
			if (rows > 0)
				return true;
			else
			 return false;
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public bool Delete(DbHelperSQL stock)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from AType");
			strSql.Append(" where ");
			int rows=stock.ExecuteSql(strSql.ToString());
            // Returns true only when at least one row was removed.
            if (rows > 0)
                return true;
            else
                return false;
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public AndroidSevice.Model.AType GetModel(DbHelperSQL stock)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  ");
			strSql.Append(" * ");
			strSql.Append(" from AType");
			strSql.Append(" where ");
			// The model is created before the query, but it is returned only when a row comes
			// back. Otherwise the method returns null.
			AndroidSevice.Model.AType model=new AndroidSevice.Model.AType();
            DataSet ds = stock.Query(strSql.ToString());

			// Only the first row of the first table is read, and any further rows are ignored.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A database null gives DBNull, whose ToString is "". Null and empty columns
				// therefore leave the model property unset rather than set to "".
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
			// Selects all columns. The filter is added only when strWhere is not blank after
			// trimming, and it is appended as raw SQL.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM AType");
			// A null strWhere throws at Trim, so callers pass "" to get an unfiltered list.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            return stock.Query(strSql.ToString());
		}
        /// <summary>
        /// 获取消费分类
        /// </summary>
        /// <returns></returns>
        public DataSet GetCYList(DbHelperSQL stock,string editionname, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            string sql = "";
            // The same 0/1 choice as GetfeiyongCYList, with a slightly different name set, but
            // this one calls GetAType. An unlisted name with strWhere "'A01'" gives "EXEC GetAType
            // 'A01',1".
            switch (editionname)
            {
               
                case "闵二林-20619":
                case "孙三木-16066":
                case "李四海-19994":
                case "祝五-19269":
                case "俞六-20544":
                case "郑七云-19724":
                case "王八方-19659":
                case "柳九-19272":
                case "赵一鸣-16521":
                case "何十山-16661":
                case "蒋一川-16335":
                case "沈二河-17624":
                case "汤三石-20709"://保健品
                case "朱四田-16310":
                case "秦五-18819":
                case "尤六水-20244":
                case "许七星-16459":
                case "陶六-17654":
                case "吕八月-20194":
                case "施九峰-17479":
                case "孔十松（曹一叶）":
                case "严二竹":
                case "华三岭-17199":
                case "金四泉":
                case "卫五-18169":
                case "孙三木-17516":
                    // strWhere is again inserted raw, so it must already be valid procedure
                    // arguments.
                    sql = "EXEC GetAType " + strWhere + ",0";
                    break;
                default:
                    sql = "EXEC GetAType " + strWhere + ",1";
                    break;

            }
            return stock.Query(sql.ToString());
        }

        /// <summary>
        /// 获取无类型编号的消费分类
        /// </summary>
        /// <returns></returns>
        public DataSet GetRalmevelCYList(DbHelperSQL stock, string EditionName, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            string sql = "";
            // This switch has the largest name set of the three. Unlike GetCYList, it also passes
            // the edition name itself to GetAType as the first argument.
            switch (EditionName)
            {
               
                case "闵二林-20619":
                case "孙三木-16066":
                case "李四海-19994":
                case "祝五-19269":
                case "俞六-20544":
                case "郑七云-19724":
                case "王八方-19659":
                case "柳九-19272":
                case "朱四田-16310":
                case "欧七桥-16013":
                case "戚八里-20329":
                case "岑九溪-16335":
                case "秦五-18819":
                case "许七星-16459":
                case "陶六-17654":
                case "吕八月-20194":
                case "沈二河-17624":
                case "汤三石-20709"://保健品
                case "尤六水-20244":
                case "施九峰-17479":
                case "孔十松（曹一叶）":
                case "严二竹":
                case "赵一鸣-16521":
                case "邹十湖-16243":
                case "柏一原-16639":
                case "水二-18169":
                case "窦三丘":
                case "云四林":
                case "苏五湾":
                case "金四泉":
                case "潘六坡-16592"://代加工组装
                case "葛七谷":
                case "奚八滩":
                case "范九岗-16459":
                case "彭十-20167":
                case "鲁一池-20679":
                case "华三岭-17199":
                case "孙三木-18789":
                case "韦二汀-17659":
                case "何十山-16661":
                    // The edition name goes in as a Unicode literal N'...', so Chinese characters
                    // survive. strWhere is escaped and quoted as a single string argument. For
                    // "Demo" and "a'b" the unlisted form is EXEC GetAType N'Demo','a''b',1. A null
                    // for either value throws inside SqlText.
                    sql = "EXEC GetAType N'" + SqlText(EditionName) + "','" + SqlText(strWhere) + "',0";
                    break;
                default:
                    sql = "EXEC GetAType N'" + SqlText(EditionName) + "','" + SqlText(strWhere) + "',1";
                    break;
            }
            return stock.Query(sql.ToString());
        }

		/// <summary>
		/// 获得几调记录数
		/// </summary>
        public int GetRecordCount(DbHelperSQL stock, string strWhere)
		{
			// count(1) counts the rows that pass the optional raw filter. As in GetList, a null
			// strWhere throws at Trim.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM AType");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            // GetSingle may return null, which is reported as 0; otherwise the scalar is converted
            // with Convert.ToInt32.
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
        /// Returns one page of rows, numbered by ROW_NUMBER starting at 1. BETWEEN includes both
        /// ends, so startIndex 11 and endIndex 20 return rows 11 to 20, ten rows.
        /// </summary>
        public DataSet GetListByPage(DbHelperSQL stock, string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby is prefixed with "T.", so it must be a single column name, optionally
            // followed by asc or desc. A null orderby throws at Trim before IsNullOrEmpty runs.
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                strSql.Append("order by T." + orderby);
            }
            else
            {
                // With no ordering given, rows are numbered by ID, newest ID first.
                strSql.Append("order by T.ID desc");
            }
            // Numbering happens over the filtered rows, so row numbers always run from 1 within
            // the filter's result.
            strSql.Append(")AS Row, T.*  from AType T ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // The outer query keeps the extra Row column, so callers see it in the DataSet beside
            // the AType columns.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return stock.Query(strSql.ToString());
        }

   
	}
}
