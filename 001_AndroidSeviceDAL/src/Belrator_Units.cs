/*
 * Lists vw_Belrator_Units rows in ascending ID order.
 */
namespace AndroidSevice.DAL {
    using System.Data;
    using System.Text;
    
    
    public class Belrator_Units {
        public DataSet GetCYList(Maticsoft.DBUtility.DbHelperSQL stock, string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,Contents,charu_time from vw_Belrator_Units ");
            // strWhere precedes ORDER BY, so it must begin with "where" or be empty to list all
            // rows.
            strSql.Append(strWhere+" order by ID asc");
            return stock.Query(strSql.ToString());
        }
    }
}
