/*
 * Builds SQL text by concatenation for the PTypePrice table and runs it through the DbHelperSQL
 * instance passed into every method. The class keeps no state of its own, so each call stands
 * alone and the caller supplies and owns the helper. Add and Update turn a model into insert or
 * update statements, escaping text fields by doubling single quotes, while GetModel maps the first
 * returned row back into a model. The list, count and paging methods splice a caller-supplied
 * where clause straight into the query, and GetCYList also picks a joined lookup table by edition
 * name and adds PTypeID_ prefix conditions.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:PTypePrice
	/// </summary>
	public class PTypePrice
	{
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId(DbHelperSQL stock)
        {
            // Hands the work to the helper's max-ID lookup on the Num column, passing the helper
            // itself as the first argument.
            return stock.GetMaxID(stock,"Num", "PTypePrice");
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(DbHelperSQL stock, int Num)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PTypePrice");
            // Num is an int, so it lands in the SQL as a bare numeric literal; the trailing empty
            // string adds nothing.
            strSql.Append(" where Num=" + Num + "");
            return stock.Exists(strSql.ToString());
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(DbHelperSQL stock, AndroidSevice.Model.PTypePrice model)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strField = new StringBuilder();
            StringBuilder strValue = new StringBuilder();
            // Each non-null field appends its column name and its value, both ending in a comma,
            // so the two lists stay in the same order; null fields are left out of the insert
            // altogether.
            if (model.PTypeID_ != null)
            {
                strField.Append("PTypeID_,");
                // Doubling single quotes keeps a value such as O'Neil inside one SQL literal,
                // written as 'O''Neil'.
                strValue.Append("'" + model.PTypeID_.Replace("'", "''") + "',");

            }
            if (model.UnitID_ != null)
            {
                strField.Append("UnitID_,");
                strValue.Append("'" + model.UnitID_.Replace("'", "''") + "',");

            }
            if (model.PriceType != null)
            {
                strField.Append("PriceType,");
                strValue.Append("'" + model.PriceType.Replace("'", "''") + "',");

            }

            // Price is written without quotes, as the text its value produces.
            if (model.Price != null)
            {
                strField.Append("Price,");
                strValue.Append(model.Price + ",");

            }
            if (model.Comment != null)
            {
                strField.Append("Comment,");
                strValue.Append("'" + model.Comment.Replace("'", "''") + "',");

            }
            strSql.Append("insert into PTypePrice(");
            // Remove drops the last trailing comma, so "PTypeID_,Price," becomes "PTypeID_,Price";
            // if every field is null the builder is empty and Remove(-1) throws
            // ArgumentOutOfRangeException before any SQL runs.
            strSql.Append(strField.ToString().Remove(strField.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strValue.ToString().Remove(strValue.Length - 1));
            strSql.Append(")");
            // The second statement returns the last identity value made in the session, which
            // GetSingle reads as the new row's key; a null result is reported as 0.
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
        public bool Update(DbHelperSQL stock, AndroidSevice.Model.PTypePrice model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PTypePrice set ");
            // Unlike Add, every column is written here: a null text field becomes SQL null rather
            // than keeping its stored value, so the model must be fully filled before calling.
            if (model.PTypeID_ != null)
                strSql.Append("PTypeID_='" + model.PTypeID_.Replace("'", "''") + "',");
            else
                strSql.Append("PTypeID_= null ,");
            if (model.UnitID_ != null)
                strSql.Append("UnitID_='" + model.UnitID_.Replace("'", "''") + "',");
            else
                strSql.Append("UnitID_= null ,");
            if (model.PriceType != null)
                strSql.Append("PriceType='" + model.PriceType.Replace("'", "''") + "',");
            else
                strSql.Append("PriceType= null ,");
            // Price has no null branch and is always written unquoted.
            strSql.Append("Price=" + model.Price + ",");
            if (model.Comment != null)
                strSql.Append("Comment='" + model.Comment.Replace("'", "''") + "',");
            else
                strSql.Append("Comment= null ,");
            // Every branch ends in a comma, so the last comma is the one after the Comment part;
            // removing it leaves, for example, "Comment= null " before the where clause.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // Num is concatenated without quotes, so it must hold numeric text for the where
            // clause to be valid.
            strSql.Append(" where Num=" + model.Num + "");
            int rowsAffected = stock.ExecuteSql(strSql.ToString());
            // False means no row had that Num; nothing is thrown for a missing row.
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
        public bool Delete(DbHelperSQL stock, int Num)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from PTypePrice ");
            strSql.Append(" where Num=" + Num + "");
            // True only when at least one row was removed.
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
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from PTypePrice ");
            // Whatever Utils.NumberList returns is placed as is inside the in (...) list.
            strSql.Append(" where Num in (" + Utils.NumberList(Numlist) + ")  ");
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
        /// </summary>
        public AndroidSevice.Model.PTypePrice GetModel(DbHelperSQL stock)
        {
            StringBuilder strSql = new StringBuilder();
            // There is no where clause, so the whole table is read and only its first row is
            // mapped; which row that is depends on the order the database returns.
            strSql.Append("select Num,PTypeID_,UnitID_,PriceType,Price,Comment from PTypePrice ");
            AndroidSevice.Model.PTypePrice model = new AndroidSevice.Model.PTypePrice();
            DataSet ds = stock.Query(strSql.ToString());
            // An empty table gives null rather than an empty model.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // DBNull converts to an empty string, so SQL nulls leave the matching model
                // property at its default.
                if (ds.Tables[0].Rows[0]["Num"] != null && ds.Tables[0].Rows[0]["Num"].ToString() != "")
                {
                    model.Num = ds.Tables[0].Rows[0]["Num"].ToString();
                }
                if (ds.Tables[0].Rows[0]["PTypeID_"] != null && ds.Tables[0].Rows[0]["PTypeID_"].ToString() != "")
                {
                    model.PTypeID_ = ds.Tables[0].Rows[0]["PTypeID_"].ToString();
                }
                if (ds.Tables[0].Rows[0]["UnitID_"] != null && ds.Tables[0].Rows[0]["UnitID_"].ToString() != "")
                {
                    model.UnitID_ = ds.Tables[0].Rows[0]["UnitID_"].ToString();
                }
                if (ds.Tables[0].Rows[0]["PriceType"] != null && ds.Tables[0].Rows[0]["PriceType"].ToString() != "")
                {
                    model.PriceType = ds.Tables[0].Rows[0]["PriceType"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Price"] != null && ds.Tables[0].Rows[0]["Price"].ToString() != "")
                {
                    // Price comes back as text and is parsed with decimal.Parse under the current
                    // culture.
                    model.Price = decimal.Parse(ds.Tables[0].Rows[0]["Price"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Comment"] != null && ds.Tables[0].Rows[0]["Comment"].ToString() != "")
                {
                    model.Comment = ds.Tables[0].Rows[0]["Comment"].ToString();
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
            strSql.Append("select Num,PTypeID_,UnitID_,PriceType,Price,Comment ");
            strSql.Append(" FROM PTypePrice ");
            // strWhere must not be null, as Trim would throw; a blank value returns every row.
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            return stock.Query(strSql.ToString());
        }

        /// <summary>
        /// Reads price rows joined to a lookup table chosen by editionname, and in most branches
        /// narrows the caller's where clause with PTypeID_ conditions built from strWhere itself.
        /// </summary>
        public DataSet GetCYList(DbHelperSQL stock, string editionname, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            string val = "";
            // Integer division sets how many prefixes are made: a 12-character strWhere gives i =
            // 1 and 2, producing "PTypeID_='<first 5>' or PTypeID_='<first 10>' or "; fewer than 5
            // characters gives no terms.
            for (int i = 1; i <= strWhere.Length / 5; i++)
            {
                val += "PTypeID_='" + strWhere.Substring(0, i * 5) + "' or ";
            }
            // The edition name decides the joined table, the join column and the extra columns
            // returned; any name not listed falls to the default branch.
            switch (editionname)
            {
                case "PTypeID_28":
                    strSql.Append(" select Num,PTypeID_,UnitID_,PriceType,Price,Comment,DocType,CName ,EName ,TName,TradeName");
                    strSql.Append(" from PTypePrice inner join PTypePlat P on(P.PlatID_=PTypeID_) ");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append("where " + strWhere + " and ( " + val + ")");
                    }
                    break;
                case "PTypeID_31":
                    strSql.Append(" select Num,PTypeID_,UnitID_,PriceType,Price,Comment,DocType,CName ,EName "); 
                    strSql.Append(" from PTypePrice inner join PTypeObject P1 on(P1.PID_=PTypeID_) ");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append("where " + strWhere + " and ( " + val + ")");
                    }
                    break;
                //单位类型
                case "PTypeID_30":
                    strSql.Append(" select Num,PTypeID_,UnitID_,PriceType,Price,Comment,DocType,CName ,EName ");
                    strSql.Append(" from PTypePrice inner join PTypeUnit P2 on(P2.UID_=PTypeID_) ");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append("where " + strWhere+" and ( " + val + ")");
                    }
                    break;
                // These three names read PTypePrice alone with no join, so only its six columns
                // come back.
                case "22":
                case "10":
                case "11":
                    strSql.Append(" select Num,PTypeID_,UnitID_,PriceType,Price,Comment");
                    strSql.Append(" FROM PTypePrice ");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" where "+strWhere + " and ( "+ val+")");
                    }
                    break;
                // Same query as the branch above, kept as a separate case.
                case "DataType":
                    strSql.Append(" select Num,PTypeID_,UnitID_,PriceType,Price,Comment");
                    strSql.Append(" FROM PTypePrice ");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" where " + strWhere + " and ( " + val + ")");
                    }
                    break;
                case "PTypeID_33":
                    strSql.Append(" select Num,PTypeID_,UnitID_,PriceType,Price,Comment");
                    strSql.Append(" FROM PTypePrice ");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" where "+strWhere + " and ( " + val + ")");
                    }
                    break;
                // These four names join PTypeDrug on TradeName and add TName to the columns.
                case "PTypeID_23":
                case "PTypeID_24":
                case "PTypeID_25":
                case "PTypeID_26":
                    strSql.Append(" select Num,PTypeID_,UnitID_,PriceType,Price,Comment,DocType,CName ,EName ,TName");
                    strSql.Append(" from PTypePrice inner join PTypeDrug P3 on(P3.TradeName=PTypeID_) ");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" where " + strWhere + " and ( " + val + ")");
                    }
                    break;
                // Repeats the PTypeDrug query of the previous group as a separate case.
                case "PTypeID_27":
                    strSql.Append(" select Num,PTypeID_,UnitID_,PriceType,Price,Comment,DocType,CName ,EName ,TName");
                    strSql.Append(" from PTypePrice inner join PTypeDrug P3 on(P3.TradeName=PTypeID_) ");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" where " + strWhere + " and ( " + val + ")");
                    }
                    break; 
                // These names join PTypeAntib like the default branch but also add the prefix
                // terms.
                case "PTypeID_29":
                case "PTypeID_3":
                case "PTypeID_4":
                case "PTypeID_2":
                case "PTypeID_5":
                    strSql.Append(" select Num,PTypeID_,UnitID_,PriceType,Price,Comment,DocType,CName ,EName ,TName");
                    strSql.Append(" from PTypePrice inner join PTypeAntib P4 on(P4.TradeName=PTypeID_) ");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" where " + strWhere + " and ( " + val + ")");
                    }
                    break;
                // Unlisted edition names join PTypeAntib and apply strWhere alone, without the
                // prefix terms built above.
                default:
                    strSql.Append("select Num,PTypeID_,UnitID_,PriceType,Price,Comment,DocType,CName ,EName ,TName");
                    strSql.Append(" from PTypePrice inner join PTypeAntib P on(P.TradeName=PTypeID_) ");
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" where " + strWhere);
                    }
                    break;
            }
            return stock.Query(strSql.ToString());
        }
        /// <summary>
        /// 获得记录总数
        /// </summary>
        public int GetRecordCount(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM PTypePrice ");
            // A blank strWhere counts every row in the table.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = stock.GetSingle(strSql.ToString()); 
            if (obj == null)
            {
                return 0;
            }
            else
            {
                // count(1) always yields one value, converted here to int; a null from the helper
                // becomes 0.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetListByPage(DbHelperSQL stock, string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby must not be null; an empty or blank value falls back to newest Num first,
            // and a given value is prefixed with "T.", so "Price asc" becomes "order by T.Price
            // asc".
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                strSql.Append("order by T." + orderby);
            }
            else
            {
                strSql.Append("order by T.Num desc");
            }
            strSql.Append(")AS Row, T.*  from PTypePrice T ");
            // The filter sits inside the subquery, so row numbers are counted only over matching
            // rows.
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // ROW_NUMBER starts at 1 and between includes both ends, so startIndex 11 and endIndex
            // 20 return ten rows, the second page of ten.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return stock.Query(strSql.ToString());
        }
		

	}
}
