/*
 * Declares a data-access report class whose only member here is an empty public constructor.
 */
using AndroidSevice.Model;
using System.Data.SQLite;
using AndroidSevice.DBUtility;//Please add references
using AndroidSevice.Common;
namespace AndroidSevice.DAL
{
    public partial class GetBusinessBillListReport
    {
        #region 构造函数
        /// <summary>
        /// The body is empty, so this constructor runs no code of its own.
        /// </summary>
        public GetBusinessBillListReport()
        { }
        #endregion
    }
}
