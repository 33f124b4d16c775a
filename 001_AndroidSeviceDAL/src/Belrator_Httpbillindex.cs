/*
 * Reads stock-material summaries as DataSets with Chinese column aliases, running each query
 * through the DbHelperSQL the caller passes in. One query lists each index type with its latest
 * creation time; the other joins stock records to shelf-log rows newer than a given wid and
 * summarises them per stock.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_Httpbillindex
    /// </summary>
    public class Belrator_Httpbillindex
    {
        #region  BasicMethod

        public DataSet GetCYList(DbHelperSQL stock)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select indextype as '材料ID' ,typename as '材料名称' ,max(created) as '最后更新时间' from Belrator_UserIndextime where rtrim(indextype)>0 group by indextype,typename ");
            return stock.Query(strSql.ToString());
        }


        /// <summary>
        /// A null xiwamaxtime is sent as DBNull, so b.wid &gt; NULL matches nothing and the inner
        /// join returns no rows.
        /// </summary>
        public DataSet GetRalmevelCYList(DbHelperSQL stock, string xiwamaxtime)
        {
            StringBuilder strSql = new StringBuilder();
            // Only shelf-log rows with label_type 2 and w_lost 0, and stock rows with made 1 or 3,
            // are counted; weights are converted to float before taking the minimum and maximum.
            strSql.Append(@" select a.stockid as '材料ID' ,a.alias as '材料名称',count(1) as '总数',sum(case when b.wid is not null then 1 else 0 end) as '已称重',
            min(Convert(float,w_fltqty)) as '最小重量',max(Convert(float,w_fltqty)) as '最大重量' from Belrator_stock_baseinfo a inner join Belrator_stock_shelf_log b on a.tallyouid=b.tallyouid and b.wid>@xiwamaxtime and b.label_type=2
            and w_lost=0 where made in(1,3) ");
            strSql.Append(" group by a.stockid,a.alias ");
            SqlParameter[] parameters = {
                    new SqlParameter("@xiwamaxtime", (object)xiwamaxtime ?? DBNull.Value)};

            return stock.Query(strSql.ToString(), parameters);
        }
        #endregion  BasicMethod
    }
}
