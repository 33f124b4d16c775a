/*
 * Counts the distinct Btype groups among Belrator_VipCardInfo rows that have a non-empty Wine_Id
 * and meet the caller's condition, returning a single PromoBtypeNum value.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Belrator_PromoBtype
	/// </summary>
	public class Belrator_PromoBtype
	{
        public DataSet GetCYList(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // strWhere sits between "and" and "group by", so it must be a bare, non-empty
            // condition with no leading connector.
            strSql.Append("select COUNT(*) as PromoBtypeNum from (select Btype as PromoBtype,Sum(Price) as pricetotal from belrator.dbo.Belrator_VipCardInfo where Wine_Id!='' and " + strWhere + " group by Btype)promoBtype");

              return stock.Query(strSql.ToString());
        }        
	}
}
