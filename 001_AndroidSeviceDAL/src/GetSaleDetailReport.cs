using System.Data.SqlClient;
using AndroidSevice.DBUtility;
using AndroidSevice.Model;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// GetSaleDetailReport
    /// </summary>
    public partial class GetSaleDetailReport
    {
        #region 构造函数

        /// <summary>
        /// Constructor body does no setup; it only allows parameterless construction.
        /// </summary>
        public GetSaleDetailReport()
        {
        }

        #endregion

    }//end class
}//end namespace
