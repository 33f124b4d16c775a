/*
 * Reads and writes rows of the Belrator_ManageNotice table through the DbHelperSQL instance that
 * each method receives as its first argument, so the class holds no connection or other state of
 * its own. Most methods build SQL text directly, passing string values through SqlText and placing
 * them between single quotes. The two-key Delete and DeleteList send their values as SqlParameter
 * objects instead. GetTable and GetListByPage page results in two different ways, and Add reads
 * back the new identity in the same batch. Rows map to and from
 * AndroidSevice.Model.Belrator_ManageNotice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using AndroidSevice.Model;
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_ManageNotice
    /// </summary>
    public class Belrator_ManageNotice
    {
        public Belrator_ManageNotice()
        { }

        /// <summary>
        /// Turns null into an empty string and doubles each single quote, so the value can sit
        /// inside a quoted SQL literal; for example, O'Neil becomes O''Neil. Any value goes through
        /// ToString first.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 获取最大id
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public int GetMaxId(DbHelperSQL stock)
        {
            // Delegates to the helper, passing the helper itself along with the Num column name
            // and the table name.
            return stock.GetMaxID(stock, "Num", "Belrator_ManageNotice");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>

        public DataTable GetTable(DbHelperSQL stock, string starttime, string endtime, int pageSize, int pIndex, ref int recordCount)
        {
            // The count uses the same Time range as the page query, so recordCount covers every
            // matching row, not just the page returned. The bounds are compared as quoted text,
            // and BETWEEN includes both ends.
            string sqlCount = string.Format("select Count(*) from Belrator_ManageNotice where Time between '{0}' and '{1}'", SqlText(starttime), SqlText(endtime));
            System.Data.DataTable dtCount = stock.Query(sqlCount).Tables[0];
            // A COUNT query yields one row even when nothing matches, so Rows[0] exists and holds
            // 0 in that case.
            recordCount = int.Parse(dtCount.Rows[0][0].ToString());
            System.Data.DataTable table = new System.Data.DataTable();
            // Pages with TOP and NOT IN. The inner query takes the first pageSize*(pIndex-1) Num
            // values in descending order, and the outer query takes the next pageSize rows that
            // are not among them. With pageSize 10 and pIndex 3, the inner TOP is 20, so rows 21
            // to 30 by descending Num come back. pIndex is 1-based: pIndex 1 gives TOP 0, which
            // excludes nothing.
            string sql = string.Format(@" Select Top {0} * From Belrator_ManageNotice
                                                            where Num not in  
                                                            (select top {1} Num from Belrator_ManageNotice  
                                                             where Time between '{2}' and '{3}' order by Num desc 
                                                             ) and Time  between '{2}' and '{3}' order by Num desc 
                                                           ", pageSize, pageSize * (pIndex - 1), SqlText(starttime), SqlText(endtime));  

            // Hands the empty table created above to the helper together with the SQL, and returns
            // whatever table the helper gives back.
            System.Data.DataTable dt = stock.sql_table(sql, table);

            return dt;
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(DbHelperSQL stock, string NoticeID_, int Num)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Belrator_ManageNotice");
            // Both keys must match. Num is an int, so it is written unquoted, while NoticeID_ is
            // escaped and quoted.
            strSql.Append(" where NoticeID_='" + SqlText(NoticeID_) + "' and Num=" + Num + "");
            return stock.Exists(strSql.ToString());
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(DbHelperSQL stock, AndroidSevice.Model.Belrator_ManageNotice model)
        {

            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();

            // Only non-null properties become columns, so a null property leaves that column to
            // the database default. strSql1 collects the column names and strSql2 the matching
            // values, in the same order and each followed by a comma.
            if (model.NoticeTitle != null)
            {
                strSql1.Append("NoticeTitle,");
                strSql2.Append("'" + SqlText(model.NoticeTitle) + "',");
            }
            if (model.Content != null)
            {
                strSql1.Append("Content,");
                strSql2.Append("'" + SqlText(model.Content) + "',");
            }
            if (model.ReciveID != null)
            {
                strSql1.Append("ReciveID,");
                strSql2.Append("'" + SqlText(model.ReciveID) + "',");
            }
            if (model.ReciveName != null)
            {
                strSql1.Append("ReciveName,");
                strSql2.Append("'" + SqlText(model.ReciveName) + "',");
            }
            if (model.Time != null)
            {
                strSql1.Append("Time,");
                strSql2.Append("'" + SqlText(model.Time) + "',");
            }
            if (model.EmployeeID != null)
            {
                strSql1.Append("EmployeeID,");
                strSql2.Append("'" + SqlText(model.EmployeeID) + "',");
            }
            if (model.EmployeeName != null)
            {
                strSql1.Append("EmployeeName,");
                strSql2.Append("'" + SqlText(model.EmployeeName) + "',");
            }
            strSql.Append("insert into Belrator_ManageNotice(");
            // Remove drops the final trailing comma. If every property is null, both builders are
            // empty, and Remove(-1) throws ArgumentOutOfRangeException.
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            // @@identity is read in the same batch, so GetSingle returns the identity value
            // generated by this insert. A null result is returned as 0.
            strSql.Append(";select @@identity");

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
        public bool Update(DbHelperSQL stock, AndroidSevice.Model.Belrator_ManageNotice model)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike Add, every listed column is written: a null property sets its column to SQL
            // NULL rather than leaving it unchanged. ReciveID and ReciveName are not in the SET
            // list, so this method never changes them.
            strSql.Append("update Belrator_ManageNotice set ");
            if (model.NoticeTitle != null)
                strSql.Append("NoticeTitle='" + SqlText(model.NoticeTitle) + "',");
            else
                strSql.Append("NoticeTitle= null ,");
            if (model.Content != null)
                strSql.Append("Content='" + SqlText(model.Content) + "',");
            else
                strSql.Append("Content= null ,");
           
            if (model.Time != null)
                strSql.Append("Time='" + SqlText(model.Time) + "',");
            else
                strSql.Append("Time= null ,");
            if (model.EmployeeID != null)
            {
                strSql.Append("EmployeeID='" + SqlText(model.EmployeeID) + "',");
            }
            else
            {
                strSql.Append("EmployeeID= null ,");
            }
            if (model.EmployeeName != null)
                strSql.Append("EmployeeName='" + SqlText(model.EmployeeName) + "',");
            else
                strSql.Append("EmployeeName= null ,");
            // Removes the comma after the last assignment. The SET list always has five items, so
            // a comma is always found.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // Rows are matched on Num alone. The method returns true when at least one row
            // changed.
            strSql.Append(" where Num=" + model.Num);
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
        public bool Delete(DbHelperSQL stock, int Num)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrator_ManageNotice ");
            // Deletes by Num only and ignores NoticeID_, unlike the overload below, which requires
            // both keys to match.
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
        public bool Delete(DbHelperSQL stock, string NoticeID_, int Num)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrator_ManageNotice ");
            strSql.Append(" where NoticeID_=@NoticeID_ and Num=@Num");
            // The values travel as parameters here, so NoticeID_ is not escaped.
            SqlParameter[] parameters = {
					new SqlParameter("@NoticeID_", SqlDbType.VarChar),
					new SqlParameter("@Num", SqlDbType.Int,4)			};
            parameters[0].Value = NoticeID_;
            parameters[1].Value = Num;

            int rows = stock.ExecuteSql(strSql.ToString(), parameters);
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
        public bool DeleteList(DbHelperSQL stock, string Numlist)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrator_ManageNotice ");
            // Numlist is split on commas, but each item is matched against NoticeID_, not Num.
            // Items may be bare or wrapped in single quotes. Quoted items lose their outer quotes
            // and have doubled quotes collapsed, so 'a''b' becomes a'b. The input "'x', y"
            // produces IN (@NoticeID_0,@NoticeID_1) with the values x and y.
            string[] items = Numlist.Split(',');
            List<string> names = new List<string>();
            List<SqlParameter> parameters = new List<SqlParameter>();
            for (int i = 0; i < items.Length; i++)
            {
                string v = items[i].Trim();
                if (v.Length >= 2 && v.StartsWith("'") && v.EndsWith("'"))
                    v = v.Substring(1, v.Length - 2).Replace("''", "'");
                string pname = "@NoticeID_" + i;
                names.Add(pname);
                SqlParameter p = new SqlParameter(pname, SqlDbType.VarChar);
                p.Value = v;
                parameters.Add(p);
            }
            // An empty Numlist still splits into one item, the empty string, so the IN list always
            // holds at least one parameter.
            strSql.Append(" where NoticeID_ in (" + string.Join(",", names.ToArray()) + ")  ");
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
        public AndroidSevice.Model.Belrator_ManageNotice GetModel(DbHelperSQL stock, int Num)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 ");
            // ReciveID and ReciveName are selected but not copied into the model below, so they
            // keep the model's default values.
            strSql.Append(" Num,NoticeTitle,Content,ReciveID,ReciveName,Time,EmployeeID,EmployeeName ");
            strSql.Append(" from Belrator_ManageNotice ");
            strSql.Append(" where Num=" + Num + "");
            AndroidSevice.Model.Belrator_ManageNotice model = new AndroidSevice.Model.Belrator_ManageNotice();
            DataSet ds = stock.Query(strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Each column is copied only when its text is non-empty. DBNull converts to an
                // empty string, so a NULL column leaves the model property unset.
                if (ds.Tables[0].Rows[0]["Num"] != null && ds.Tables[0].Rows[0]["Num"].ToString() != "")
                {
                    model.Num = int.Parse(ds.Tables[0].Rows[0]["Num"].ToString());
                }
                if (ds.Tables[0].Rows[0]["NoticeTitle"] != null && ds.Tables[0].Rows[0]["NoticeTitle"].ToString() != "")
                {
                    model.NoticeTitle = ds.Tables[0].Rows[0]["NoticeTitle"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Content"] != null && ds.Tables[0].Rows[0]["Content"].ToString() != "")
                {
                    model.Content = ds.Tables[0].Rows[0]["Content"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Time"] != null && ds.Tables[0].Rows[0]["Time"].ToString() != "")
                {
                    model.Time = ds.Tables[0].Rows[0]["Time"].ToString();
                }
                if (ds.Tables[0].Rows[0]["EmployeeID"] != null && ds.Tables[0].Rows[0]["EmployeeID"].ToString() != "")
                {
                    model.EmployeeID = ds.Tables[0].Rows[0]["EmployeeID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["EmployeeName"] != null && ds.Tables[0].Rows[0]["EmployeeName"].ToString() != "")
                {
                    model.EmployeeName = ds.Tables[0].Rows[0]["EmployeeName"].ToString();
                }
                return model;
            }
            else
            {
                // When no row has that Num, the method returns null rather than an empty model.
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Num,NoticeTitle,Content,ReciveID,ReciveName,Time,EmployeeID,EmployeeName ");
            strSql.Append(" FROM Belrator_ManageNotice ");
            // strWhere is inserted verbatim after WHERE, so callers pass finished SQL conditions.
            // An empty or blank string selects every row, and a null strWhere throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return stock.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(DbHelperSQL stock, int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less omits TOP and returns all matching rows. filedOrder is always
            // appended after ORDER BY, so it must hold an ordering expression.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" Num,NoticeTitle,Content,ReciveID,ReciveName,Time,EmployeeID,EmployeeName ");
            strSql.Append(" FROM Belrator_ManageNotice ");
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
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) FROM Belrator_ManageNotice ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // A null scalar is returned as 0; otherwise the count is converted to an int.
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
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ");
            // ROW_NUMBER numbers the rows by the caller's ordering, or by descending Num when
            // orderby is blank. The outer query keeps the rows whose number lies between
            // startIndex and endIndex; both bounds are inclusive and numbering starts at 1. For
            // example, startIndex 11 and endIndex 20 return the second page of ten. The derived
            // table needs the alias TT so the outer WHERE can refer to Row.
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                strSql.Append("ROW_NUMBER() OVER (ORDER BY " + orderby);
            }
            else
            {
                strSql.Append("ROW_NUMBER() OVER (ORDER BY Num desc");
            }
            strSql.Append(")AS Row, Num,NoticeTitle,Content,ReciveID,ReciveName,Time,EmployeeID,EmployeeName  FROM Belrator_ManageNotice ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return stock.Query(strSql.ToString());
        }

    }
}
