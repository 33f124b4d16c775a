/*
 * Returns the ERP_S_Customer_Alliance rows whose Status is above zero as a DataSet. The caller can
 * narrow them with an extra condition, and the query runs through the given DbHelperSQL.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Belrator_CustomerUnionType
	/// </summary>
	public class Belrator_CustomerUnionType
	{
        /// <summary>
        /// 获得客户联盟商类型
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetCYList(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // strWhere is joined in exactly as given, so it must start with a connector such as
            // "and". An empty string keeps only the Status > 0 filter.
            strSql.Append("select * from ERP_S_Customer_Alliance where Status > 0 " + strWhere + "");
            return stock.Query(strSql.ToString());
        }
    }
}
