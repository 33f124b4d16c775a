/*
 * Reads and writes rows of the Ralmevel_KRight table by building SQL text in a StringBuilder and
 * running it through the DbHelperSQL instance passed as stock on every call. The class holds no
 * state of its own, so calls need no set order and each result depends only on the arguments.
 * Belrator_KRight field values are written as quoted literals with each single quote doubled,
 * while strWhere and orderby strings are appended unchanged. Reads return a DataSet, a count or a
 * model, and each write returns true only when ExecuteSql reports at least one affected row.
 */
using System.Data;
using System.Text;
using Maticsoft.DBUtility;//Please add references

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Ralmevel_KRight
    /// </summary>
    public class Ralmevel_KRight
    {
        public Ralmevel_KRight()
        { }
        #region  BasicMethod
        /// <summary>
        /// Returns RightID and RightName for rows whose EID equals the fixed literal in the query;
        /// the caller supplies no filter.
        /// </summary>
        public DataSet GetCYList(DbHelperSQL stock)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select RightID, RightName from Ralmevel_KRight where  EID = '13'");

            return stock.Query(strSql.ToString());
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(DbHelperSQL stock, AndroidSevice.Model.Belrator_KRight model)
        {
            

            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            // Only non-null fields get a column and a value, kept in matching order in strSql1 and
            // strSql2, each entry ending with a comma. For example, Etypeid "a'b", RightID "5" and
            // RState null give insert into Ralmevel_KRight(Etypeid,RightID) values ('a''b','5').
            if (model.Etypeid != null)
            {
                strSql1.Append("Etypeid,");
                strSql2.Append("'" + model.Etypeid.Replace("'", "''") + "',");
            }
            if (model.RightID != null)
            {
                strSql1.Append("RightID,");
                strSql2.Append("'" + model.RightID.Replace("'", "''") + "',");
            }
            if (model.RState != null)
            {
                strSql1.Append("RState,");
                strSql2.Append("'" + model.RState.Replace("'", "''") + "',");
            }
            strSql.Append("insert into Ralmevel_KRight(");
            // Remove drops the trailing comma. At least one field must be non-null, because an
            // empty builder makes Remove(-1) throw ArgumentOutOfRangeException.
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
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
        public bool Update(DbHelperSQL stock, AndroidSevice.Model.Belrator_KRight model)
        {
            

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Ralmevel_KRight set ");
            // Unlike Add, a null field is not skipped but written as SQL null, so every call
            // assigns all three columns.
            if (model.Etypeid != null)
                strSql.Append("Etypeid='" + model.Etypeid.Replace("'", "''") + "',");
            else strSql.Append("Etypeid=null ,");
            if (model.RightID != null)
                strSql.Append("RightID='" + model.RightID.Replace("'", "''") + "',");
            else strSql.Append("RightID=null ,");
            if (model.RState != null)
                strSql.Append("RState='" + model.RState.Replace("'", "''") + "',");
            else strSql.Append("RState=null ,");
            // Every branch above ends with a comma, so the last comma is always the one after the
            // RState assignment, and removing it leaves a well-formed set list.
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
        /// 删除一条数据
        /// </summary>
        public bool Delete(DbHelperSQL stock)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Ralmevel_KRight");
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
        /// 得到一个对象实体
        /// </summary>
        public AndroidSevice.Model.Belrator_KRight GetModel(DbHelperSQL stock)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 Etypeid,RightID,RState from Ralmevel_KRight ");
            strSql.Append(" where ");
            AndroidSevice.Model.Belrator_KRight model = new AndroidSevice.Model.Belrator_KRight();
            DataSet ds = stock.Query(strSql.ToString());
            // When no row comes back, the method returns null rather than an empty model.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A database NULL arrives as DBNull, whose ToString is empty, so both NULL and
                // empty-string columns leave the model property at its default.
                if (ds.Tables[0].Rows[0]["Etypeid"] != null && ds.Tables[0].Rows[0]["Etypeid"].ToString() != "")
                {
                    model.Etypeid = ds.Tables[0].Rows[0]["Etypeid"].ToString();
                }
                if (ds.Tables[0].Rows[0]["RightID"] != null && ds.Tables[0].Rows[0]["RightID"].ToString() != "")
                {
                    model.RightID = ds.Tables[0].Rows[0]["RightID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["RState"] != null && ds.Tables[0].Rows[0]["RState"].ToString() != "")
                {
                    model.RState = ds.Tables[0].Rows[0]["RState"].ToString();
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
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Etypeid,RightID,RState ");
            strSql.Append(" FROM Ralmevel_KRight ");
            // strWhere must not be null because Trim is called on it; a blank or whitespace-only
            // string means no filter is added.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return stock.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得记录总数
        /// </summary>
        public int GetRecordCount(DbHelperSQL stock,string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) FROM Ralmevel_KRight ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = stock.GetSingle(strSql.ToString());
            // A null scalar result is reported as a count of 0; any other value is converted with
            // Convert.ToInt32.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return System.Convert.ToInt32(obj);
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
            // orderby must be non-null because Trim runs before the IsNullOrEmpty test. A value
            // such as "RightID asc" becomes order by T.RightID asc, and a blank one falls back to
            // RightID descending.
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                strSql.Append("order by T." + orderby);
            }
            else
            {
                strSql.Append("order by T.RightID desc");
            }
            strSql.Append(")AS Row, T.*  from Ralmevel_KRight T ");
            // As with orderby, strWhere must be non-null, and a blank value leaves the inner query
            // unfiltered.
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // ROW_NUMBER starts at 1 and BETWEEN includes both ends, so startIndex 11 and endIndex
            // 20 return the ten rows numbered 11 to 20.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return stock.Query(strSql.ToString());
        }

        #endregion  BasicMethod
    }
}
