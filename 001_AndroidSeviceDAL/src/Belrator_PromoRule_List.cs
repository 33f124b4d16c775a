/*
 * Returns the ERP_T_Sell_PromoRule_List rows whose IsStop is 0 as a DataSet. The caller can narrow
 * them with an extra condition, and the query runs through the given DbHelperSQL.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Belrator_PromoRule_List
	/// </summary>
	public class Belrator_PromoRule_List
	{

        /// <summary>
        /// 获得促销规则类型
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetCYList(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // strWhere is joined in exactly as given, so it must start with a connector such as
            // "and". An empty string keeps only the IsStop = 0 filter.
            strSql.Append("select * from ERP_T_Sell_PromoRule_List where IsStop=0 " + strWhere + "");
            return stock.Query(strSql.ToString());
        }

    }
}
