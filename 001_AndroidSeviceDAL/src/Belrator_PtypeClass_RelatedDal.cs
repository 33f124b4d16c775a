/*
 * Builds SQL text for the Belrator_PtypeClass_Related table by joining values into quoted
 * literals, and runs it through the DbHelperSQL instance passed into each call. Every value except
 * the raw GetList filter goes through SafeValue first. Rows are found by Nub, or by Ptypeid_ and
 * Ptypeclassid. The delete methods set Deleted='1' and leave the rows in the table.
 */
using System;
using System.Text;
using System.Data;
using Maticsoft.DBUtility;
using AndroidSevice.Model;
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_PtypeClass_Related
    /// </summary>
    public class Belrator_PtypeClass_RelatedDal
    {
        /// <summary>
        /// Builds the column list and the value list side by side, only for properties that are not
        /// null, each entry ending in a comma. If every property is null, strSql1 is empty and
        /// Remove(-1) throws ArgumentOutOfRangeException.
        /// </summary>
        public bool Add(DbHelperSQL stock, Belrator_PtypeClass_RelatedEntity model)
        {
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            if (model.Nub != null)
            {
                strSql1.Append("Nub,");
                strSql2.Append("'" + SafeValue(model.Nub) + "',");
            }
            if (model.Ptypeid_ != null)
            {
                strSql1.Append("Ptypeid_,");
                strSql2.Append("'" + SafeValue(model.Ptypeid_) + "',");
            }
            if (model.Ptypeclassid != null)
            {
                strSql1.Append("Ptypeclassid,");
                strSql2.Append("'" + SafeValue(model.Ptypeclassid) + "',");
            }
            if (model.Comment != null)
            {
                strSql1.Append("Comment,");
                strSql2.Append("'" + SafeValue(model.Comment) + "',");
            }
            if (model.Deleted != null)
            {
                strSql1.Append("Deleted,");
                strSql2.Append("'" + SafeValue(model.Deleted) + "',");
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Belrator_PtypeClass_Related(");
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            // True only when the database reports at least one affected row.
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Unlike Add, every non-key column is always written, and a null property becomes SQL
        /// null, so a partly filled model clears the columns it leaves unset.
        /// </summary>
        public bool Update(DbHelperSQL stock, Belrator_PtypeClass_RelatedEntity model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Belrator_PtypeClass_Related set ");
            if (model.Ptypeid_ != null)
                strSql.Append("Ptypeid_='" + SafeValue(model.Ptypeid_) + "',");
            else
                strSql.Append("Ptypeid_=null,");
            if (model.Ptypeclassid != null)
                strSql.Append("Ptypeclassid='" + SafeValue(model.Ptypeclassid) + "',");
            else
                strSql.Append("Ptypeclassid=null,");
            if (model.Comment != null)
                strSql.Append("Comment='" + SafeValue(model.Comment) + "',");
            else
                strSql.Append("Comment=null,");
            if (model.Deleted != null)
                strSql.Append("Deleted='" + SafeValue(model.Deleted) + "',");
            else
                strSql.Append("Deleted=null,");
            // There is always a trailing comma here because all four clauses are appended whatever
            // the model holds.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // A null Nub becomes an empty string through SafeValue, so the filter becomes Nub=''.
            strSql.Append(" where Nub='" + SafeValue(model.Nub) + "'");
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(DbHelperSQL stock, string nub)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Belrator_PtypeClass_Related");
            strSql.Append(" where Nub='" + SafeValue(nub) + "'");
            return stock.Exists(strSql.ToString());
        }
        //是否存在
        public bool ExistsPtypeidClass(DbHelperSQL stock, string ptypeid_, string classid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Belrator_PtypeClass_Related");
            // The quote that closes the first literal sits right before "and", giving "...'and
            // Ptypeclassid=...", which SQL parses as separate tokens.
            strSql.Append(" where Ptypeid_ ='" + SafeValue(ptypeid_) + "'" + "and" + " " + "Ptypeclassid=" + "'" + SafeValue(classid) + "'");
            return stock.Exists(strSql.ToString());
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(DbHelperSQL stock, string nub)
        {
            StringBuilder strSql = new StringBuilder();
            // The row stays in the table, so Exists still counts it afterwards.
            strSql.Append("update Belrator_PtypeClass_Related set Deleted='1' ");
            strSql.Append(" where Nub='" + SafeValue(nub) + "'");
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
                return true;
            else
                return false;
        }
        public bool DeletePtypeid_(DbHelperSQL stock, string ptypeid_)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Belrator_PtypeClass_Related set Deleted='1' ");
            // Marks every row with this Ptypeid_, not just one.
            strSql.Append(" where Ptypeid_ ='" + SafeValue(ptypeid_) + "'");
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * FROM Belrator_PtypeClass_Related ");
            // strWhere is appended as given, without SafeValue; a null strWhere throws
            // NullReferenceException at Trim.
            if (strWhere.Trim() != "")
                strSql.Append(" where " + strWhere);
            return stock.Query(strSql.ToString());
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal, e.g. a'b becomes
        /// a''b; null gives an empty string.
        /// </summary>
        private static string SafeValue(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

    }
}
