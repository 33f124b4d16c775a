/*
 * Declares one part of a partial class, with a parameterless constructor that does nothing.
 */
using System.Data.SqlClient;
using AndroidSevice.Model;
using AndroidSevice.DBUtility;

namespace AndroidSevice.DAL
{
    public partial class GetBusinessInReport
    {
        public GetBusinessInReport()
        {
        }
    }
}
