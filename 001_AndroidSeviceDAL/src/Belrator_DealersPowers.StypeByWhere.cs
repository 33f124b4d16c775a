/*
 * Runs the stored procedure GetBelratorTypeByWhere through the supplied DbHelperSQL, passing four
 * text filters plus paging arguments, and returns one page of rows as a DataTable while reporting
 * the total match count through the ref argument.
 */
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Belrator_DealersPowers
	/// </summary>
	public partial class Belrator_DealersPowers
	{
        /// <summary>
        /// 获取条件对假数据
        /// </summary>
        public DataTable GetStypeByWhere(DbHelperSQL stock, string editionname, string type, string typetext, string parid, int pageSize, int pIndex, ref int recordCount)
        {
            DataTable dt = new DataTable();
            // Order matters: values and direction are set by index below, so index 6 must stay
            // @RecordCount; page index and size get their values directly here.
            SqlParameter[] parameter ={
                                      new SqlParameter("@editionname",SqlDbType.VarChar,50),
                                      new SqlParameter("@type",SqlDbType.VarChar,50),
                                      new SqlParameter("@typetext",SqlDbType.VarChar),
                                      new SqlParameter("@parid",SqlDbType.VarChar,50),
                                      new SqlParameter("@PageIndex",pIndex),
                                      new SqlParameter("@PageSize",pageSize),
                                      new SqlParameter("@RecordCount",SqlDbType.Int,4)
                                      };
            parameter[0].Value = editionname;
            parameter[1].Value = type;
            parameter[2].Value = typetext;
            parameter[3].Value = parid;
            // Must be set before the call so the procedure can write the total back.
            parameter[6].Direction = ParameterDirection.Output;
            dt = stock.RunProcedureDateTable("GetBelratorTypeByWhere", parameter);
            // Total count across all pages, not the rows in dt.
            recordCount = (int)parameter[6].Value;
            return dt;
        }
	}
}
