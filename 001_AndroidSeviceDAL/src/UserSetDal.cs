/*
 * Runs any SQL statement passed in through the supplied DbHelperSQL and reports success as a bool.
 */
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{
	/// <summary>
    /// 用户设置表
	/// </summary>
	public class UserSetDal
	{
        /// <summary>
        /// 执行Sql语句
        /// </summary>
        /// <returns> 成功返回true,失败返回false</returns>
        public bool ExecSql(DbHelperSQL stock,string sqlstr)
        {
            // Zero affected rows still count as success; only a negative result returns false.
            if (stock.ExecuteSql(sqlstr) < 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
	}
}
