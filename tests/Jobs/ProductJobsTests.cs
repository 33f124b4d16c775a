using System.Data;
using AndroidSevice.DAL;
using Xunit;

namespace AndroidSevice.Tests.Jobs
{
    public class ProductJobsTests
    {
        [Fact]
        public void J001_ExpenseCategoryList_PicksProcedureFlagByEdition()
        {
            var stock = new SqlServerStandIn().Returns("GetfeiyongCYList", SqlServerStandIn.Table("TypeID,FullName", new object[] { "01", "差旅费" }));
            DataSet listed = new AType().GetfeiyongCYList(stock, "孙三木-17516", "'A'");
            Assert.Equal("exec GetfeiyongCYList 'A',0", stock.Last.Sql);
            Assert.Equal("差旅费", listed.Tables[0].Rows[0]["FullName"]);

            new AType().GetfeiyongCYList(stock, "其他版", "'A'");
            Assert.Equal("exec GetfeiyongCYList 'A',1", stock.Last.Sql);
            Assert.Equal(SqlServerStandIn.Erp, stock.Last.Database);
        }
    }
}
