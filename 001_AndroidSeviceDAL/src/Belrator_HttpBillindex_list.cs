/*
 * Reads rows for two list tables through the DbHelperSQL passed in and returns each query's result
 * as a DataSet.
 */
namespace AndroidSevice.DAL {
    using System.Data;
    using System.Text;
    
    
    public class Belrator_HttpBillindex_list {
        
        public DataSet GetCYList(Maticsoft.DBUtility.DbHelperSQL stock) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from Belrator_HttpBillindex_list");
            return stock.Query(strSql.ToString());
        }
        
        public DataSet GetRalmevelCYList(Maticsoft.DBUtility.DbHelperSQL stock, string xiwamaxtime) {
            StringBuilder strSql = new StringBuilder();
            // xiwamaxtime follows the column name directly, so it must carry its own operator,
            // e.g. "='x'".
            strSql.Append("select * from Belrator_HttpBillRalmevel_list where xiwamaxtime"+xiwamaxtime);
            return stock.Query(strSql.ToString());
        }
    }
}
