/*
 * Contributes one part of a partial class, holding just an empty parameterless constructor.
 */
using System.Data.SqlClient;

namespace AndroidSevice.DAL
{
    public partial class GetXNStockReport
    {
        public GetXNStockReport()
        {
        }

    }
}
