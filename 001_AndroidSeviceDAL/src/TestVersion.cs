/*
 * Reads the TestVersion rows with type 1, newest date first, through the helper passed in, and
 * returns the first result table.
 */
using System.Data;
using AndroidSevice.Common;
using System.Data.SqlClient;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:TestVersion
    /// </summary>
    public class TestVersion
    {
        public TestVersion()
        { }

        public DataTable GetList(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            DataTable dt = new DataTable();
            string strSql = "select * from TestVersion where type=1 order by TestVersion.date desc";
            dt = stock.Query(strSql).Tables[0];
            return dt;
        }
    }
}
