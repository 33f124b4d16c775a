/*
 * Declares a data-access class whose only member is an empty constructor.
 */
using System.Data.SQLite;
using AndroidSevice.Common;

namespace AndroidSevice.DAL
{
    public partial class GetStockReport
    {
        /// <summary>
        /// Takes no arguments and initializes nothing.
        /// </summary>
        public GetStockReport()
        {
        }
    }
}
