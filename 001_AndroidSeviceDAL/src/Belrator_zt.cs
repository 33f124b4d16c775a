/*
 * Reads flag columns from a BaseState table through the DbHelperSQL passed to each method, and
 * returns the first table of the helper's Querytest result. Names that come from callers pass
 * through QuoteName or QuoteNames, which wrap them in square brackets before they are placed in
 * the SQL text; the fixed column lists are written directly. The GetlistVirtual overloads add a
 * filter that requires a caller-named column to equal '1'. The second overload also reads the
 * table from a caller-named database.
 */
using System.Linq;
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_zt
    /// </summary>
    public class Belrator_zt
    {
        /// <summary>
        /// Strips one pair of outer brackets if present and undoes their ]] escaping, then wraps
        /// the name in brackets and doubles any ] inside. The quoted [a]]b] and the bare a]b both
        /// end up as [a]]b], and null becomes [].
        /// </summary>
        private static string QuoteName(string name)
        {
            string n = (name ?? "").Trim();
            if (n.Length >= 2 && n.StartsWith("[") && n.EndsWith("]"))
                n = n.Substring(1, n.Length - 2).Replace("]]", "]");
            return "[" + n.Replace("]", "]]") + "]";
        }

        private static string QuoteNames(string names, char separator)
        {
            // Splits on the separator and quotes each part on its own, trimming it first. "dbo.x"
            // with '.' gives [dbo].[x], and "a, b" with ',' gives [a],[b].
            return string.Join(separator.ToString(), names.Split(separator).Select(p => QuoteName(p)));
        }
        /// <summary>
        /// 该方法用于取出所有状态信息
        /// </summary>
        /// <returns>ADO.NET DataSet</returns>
        //预留日期 20190916
        public System.Data.DataTable Getlist(DbHelperSQL stock)
        {
            System.Data.DataTable table = new System.Data.DataTable();
            string sql = "select votestate,copystate, copystateotherdept," +
                         "iscomment,isrevoke,auditstate,transferstate,isreply," +
                         "isreception,istransfer,isemail,workstate,mission," +
                         "affair,conference from BaseState";

            table = stock.Querytest(sql).Tables[0];
            return table;
        }

        /// <summary>
        /// 根据编码取出状态信息
        /// </summary>
        /// <returns>ADO.NET DataSet</returns>
        //预留日期 20190916
        public System.Data.DataTable Getlist(DbHelperSQL stock, string code)
        {
            System.Data.DataTable table = new System.Data.DataTable();
            // code is a comma-separated list of column names, and each name is bracket-quoted
            // separately.
            string sql = "select "+ QuoteNames(code, ',') +" from BaseState";

            table = stock.Querytest(sql).Tables[0];
            return table;
        }

        /// <summary>
        /// 根据虚拟状态
        /// </summary>
        /// <returns>ADO.NET DataSet</returns>
        //预留日期 2019/12/05
        public System.Data.DataTable GetlistVirtual(DbHelperSQL stock,string Virtual)
        {
            string str = string.Empty;
            if (!string.IsNullOrEmpty(Virtual))
                str = " where " + QuoteName(Virtual) + " = '1'";
            else
                str = "";
            System.Data.DataTable table = new System.Data.DataTable();
            string sql = @"select votestate,copystate, copystateotherdept," +
                         "iscomment,isrevoke,auditstate,transferstate,isreply,chading," +
                         "isreception,istransfer,isemail,workstate,mission," +
                         "affair,conference,reviewstatus  from BaseState" + str;

            table = stock.Querytest(sql).Tables[0];
            return table;
        }

        /// <summary>
        /// 根据虚拟状态
        /// </summary>
        /// <returns></returns>
        //预留日期 2019/12/05
        public System.Data.DataTable GetlistVirtual(DbHelperSQL stock, string Virtual,string dbname)
        {
            string str = string.Empty;
            // The filter works as in the overload above. dbname is split on dots and quoted part
            // by part, then followed by the literal ..BaseState, so "db" gives [db] ..BaseState,
            // which names BaseState under the default schema of that database.
            if (!string.IsNullOrEmpty(Virtual))
                str = " where " + QuoteName(Virtual) + " = '1'";
            else
                str = "";
            System.Data.DataTable table = new System.Data.DataTable();
            string sql = @"select votestate,copystate, copystateotherdept," +
                         "iscomment,isrevoke,auditstate,transferstate,isreply,chading," +
                         "isreception,istransfer,isemail,workstate,mission," +
                         "affair,conference,reviewstatus  from " + QuoteNames(dbname, '.') + " ..BaseState" + str;

            table = stock.Querytest(sql).Tables[0];
            return table;
        }
    }
}
