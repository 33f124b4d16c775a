using System.Data;
using System.Text;
using System.Data.SqlClient;
 
using AndroidSevice.Model;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Belrator_AutoSignSet
	/// </summary>
	public  class Belrator_AutoSignSet
	{

		/// <summary>
		/// Returns every row of Belrator_XfCySet, queried through the supplied stock helper, as a
		/// data set.
		/// </summary>
		public DataSet GetCYList(Maticsoft.DBUtility.DbHelperSQL stock,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT * FROM Belrator_XfCySet ");
			return  stock.Query(strSql.ToString());
		}
        public Belrator_AutoSignSet()
        {
        }
	}
}
