/*
 * Reads Belrator_Ptype rows through the caller's DbHelperSQL, filtered by caller-supplied SQL
 * text.
 */
using System.Text;
using System.Data;
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{
    public class Belrator_PtypeCollection
    {
        public DataSet GetCYList(DbHelperSQL stock,string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // strWhere follows 1=1, so it must begin with AND; empty returns all rows.
            strSql.Append(@"select * from Belrator_Ptype where 1=1 " + strWhere + "");
            return stock.Query(strSql.ToString());
        }
    }
}
