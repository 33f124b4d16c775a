/*
 * Lists ID, NAME and STATUS from Belrator_Ptype, ordered by NAME, via the DbHelperSQL passed in.
 */
using System.Text;
using System.Data;
using System.Data.SqlClient;//加载命名空间
using System.Security.Cryptography;
using AndroidSevice.Common;
using Newtonsoft.Json.Linq;
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{
    public class Belrator_PtypeClass
    {
        public DataSet GetCYList(DbHelperSQL stock, string strWhere)
        {
            var sbSql = new StringBuilder();
            // Any filter in strWhere must begin with AND to follow where 1=1; empty means no
            // filter.
            sbSql.Append("select ID,NAME,STATUS from Belrator_Ptype where 1=1 " + strWhere + " ORDER BY NAME");
            return stock.Query(sbSql.ToString());
        }
    }
}
