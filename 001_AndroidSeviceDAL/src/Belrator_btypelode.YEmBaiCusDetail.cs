/*
 * Marks and pages through stock_10002 entries of TypeId '3' against the emmain10002 and
 * emform10002 records, all on the database reached through the passed DbHelperSQL. When the
 * ncversion name matches the configured member, it first makes sure stock_10002 has a Memo column.
 * One batch then picks up to 15 unstamped entries, copies a memo onto related rows and stamps the
 * picked entries with byte1, td, BillCode and BillDate. Finally it counts every stamped TypeID '3'
 * row into recordCount and returns one page of them ordered by EntryId.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;
using System.Data.SqlClient;
using AndroidSevice.Model;
using System.Data.SQLite;
using AndroidSevice.Common;
using AndroidSevice.DBUtility;

namespace AndroidSevice.DAL
{
    public partial class Belrator_btypelode
    {

        /// <summary>
        /// 获取往来单位
        /// </summary>
        /// <param name="stock">账套数据库</param>
        /// <param name="EditionType">版本类型</param>
        /// <param name="billid">单据内码</param>
        /// <param name="stadate">开始日期</param>
        /// <param name="enddate">结束日期</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="pIndex">页面索引</param>
        /// <param name="recordCount">记录总数</param>
        public DataTable YGetEmBaiCusDetailById(DbHelperSQL stock, string EditionType, string billid, string stadate, string enddate, int pageSize, int pIndex,ref int recordCount)
        {
            string strsql = string.Empty;
            
            switch (EditionType)
            {
                case TableNameDefine.OtherEdition.Edition8:
                case TableNameDefine.OtherEdition.Edition9:
                case TableNameDefine.OtherEdition.Edition10:
                case TableNameDefine.OtherEdition.Edition11:
                case TableNameDefine.BusinessExpertEdition.Edition1:
                case TableNameDefine.BusinessExpertEdition.Edition2:
                case TableNameDefine.BusinessExpertEdition.Edition3:
                case TableNameDefine.BusinessExpertEdition.Edition4:
                case TableNameDefine.BusinessExpertEdition.Edition5:
                case TableNameDefine.BusinessExpertEdition.Edition6:
                case TableNameDefine.BusinessExpertEdition.Edition7:
                case TableNameDefine.BusinessExpertEdition.Edition8:
                case TableNameDefine.BusinessExpertEdition.Edition9:
                case TableNameDefine.BusinessExpertEdition.Edition10:
                case TableNameDefine.BusinessExpertEdition.Edition11:
                case TableNameDefine.BusinessExpertEdition.Edition12:
                case TableNameDefine.BusinessExpertEdition.Edition13:
                case TableNameDefine.BusinessExpertEdition.Edition14:
                case TableNameDefine.BusinessExpertEdition.Edition15:
                case TableNameDefine.BusinessExpertEdition.Edition16:
                case TableNameDefine.BusinessExpertEdition.Edition17:
                case TableNameDefine.BusinessExpertEdition.Edition18:
                case TableNameDefine.BusinessExpertEdition.Edition19:
                    strsql = string.Format(@"and  (m.Memcode = '{0}' and mb.adddate>='{1}' and mb.adddate<='{2}' ) ", EscapeSqlLiteral(billid), EscapeSqlLiteral(stadate), EscapeSqlLiteral(enddate));
                    break;
                case TableNameDefine.StandardEdition.Edition20:
                case TableNameDefine.StandardEdition.Edition21:
                case TableNameDefine.StandardEdition.Edition22:
                case TableNameDefine.StandardEdition.Edition23:
                case TableNameDefine.StandardEdition.Edition24:
                case TableNameDefine.StandardEdition.Edition25:
                case TableNameDefine.StandardEdition.Edition26:
                case TableNameDefine.StandardEdition.Edition27:

                    strsql = string.Format(@"and  (m.Memcode = '{0}' and mb.td >='{1}' and mb.td<='{2}' ) ", EscapeSqlLiteral(billid), EscapeSqlLiteral(stadate), EscapeSqlLiteral(enddate));
                    break;
                case TableNameDefine.ProessionalEdition.Edition28:
                case TableNameDefine.ProessionalEdition.Edition29:
                case TableNameDefine.ProessionalEdition.Edition30:
                case TableNameDefine.ProessionalEdition.Edition31:
                case TableNameDefine.ProessionalEdition.Edition32:
                case TableNameDefine.ProessionalEdition.Edition33:
                case TableNameDefine.ProessionalEdition.Edition34:
                case TableNameDefine.ProessionalEdition.Edition35:
                case TableNameDefine.ProessionalEdition.Edition36:
                case TableNameDefine.ProessionalEdition.Edition37:
                case TableNameDefine.ProessionalEdition.Edition38:
                case TableNameDefine.ProessionalEdition.Edition39:
                case TableNameDefine.ProessionalEdition.Edition40:
                case TableNameDefine.ProessionalEdition.Edition41:
                case TableNameDefine.ProessionalEdition.Edition42:
                case TableNameDefine.ProessionalEdition.Edition43:
                case TableNameDefine.ProessionalEdition.Edition44:
                case TableNameDefine.ProessionalEdition.Edition45:
                case TableNameDefine.ProessionalEdition.Edition46:
                case TableNameDefine.ProessionalEdition.Edition47:
                case TableNameDefine.ProessionalEdition.Edition48:
                case TableNameDefine.ProessionalEdition.Edition49:
                case TableNameDefine.ProessionalEdition.Edition50:
                case TableNameDefine.ProessionalEdition.Edition51:
                case TableNameDefine.ProessionalEdition.Edition52:
                    strsql = string.Format(@"and  (m.Memcode = '{0}' and mb.Crdate>='{1}' and mb.crdate<='{2}' ) ", EscapeSqlLiteral(billid), EscapeSqlLiteral(stadate), EscapeSqlLiteral(enddate));
                    break;
                default:
                    break;
            }
            StringBuilder builder = new StringBuilder();

            string _sqlName;
            string _selName=@"select Name from ncversion";
            // The string that sqltoname returns for the ncversion query decides whether the Memo
            // column check below runs.
            _sqlName= stock.sqltoname(_selName, 0);
            // The Memo column is added only when the ncversion name matches sqlmenber and the
            // column is not there yet. The memo update below writes to that column.
            if(_sqlName==TableNameDefine.StockCreate.sqlmenber)
            {
                builder = new StringBuilder();
                // col_length yields NULL only when dbo.stock_10002 has no Memo column, so the
                // ALTER runs once per database and later calls skip it; the new column is
                // nullable, so existing rows start with a NULL memo.
                builder.Append(@"if col_length('dbo.stock_10002','Memo') is null ALTER   TABLE   [dbo].[stock_10002]   ADD   [Memo]   [varchar]   (1000)   NULL ");
                stock.ExecuteSql(builder.ToString());

            }
            // A fresh builder drops the ALTER text so it is not sent again with the batch below.
            builder = new StringBuilder();
            builder.Append(@"if object_id('Tempdbs..#tempmemcode') is not null ");
            builder.Append(@"drop table #tempmemcode ");
            // Each call handles at most 15 TypeId '3' entries that still lack byte1 and have
            // matching main and form rows. The later update sets byte1 to 1, so the next call
            // moves on to the next 15.
            builder.Append(@"select top 15 EntryId into #tempmemcode from stock_10002 where TypeId ='3' and byte1 is null and OrderCode in (select m.Memcode from emmain10002 m inner join emform10002 e on e.ficheno =m.ficheno and e.name=m.formname) ");
            // For each picked entry, every stock_10002 row with the same typeid, BillDetailId,
            // size and typeflag gets memo set to the memcode of the emform10002 row whose name
            // equals that row's OrderCode; rows whose Memo is already non-empty are left alone,
            // and because of the left join a row with no matching form gets NULL.
            builder.Append(@"update stock_10002 set memo=e.memcode from (select  TypeId,BillDetailId,size,typeflag from stock_10002 where EntryId in (select top 15  EntryId from #tempmemcode)) s  inner join stock_10002 t on t.typeid=s.typeid and t.BillDetailId=s.BillDetailId and t.size=s.size and t.typeflag=s.typeflag  left join emform10002 e on e.name=t.OrderCode where isnull(t.Memo,'') ='' ");
            // Only the picked EntryIds are stamped: byte1 becomes 1, td takes the main record's
            // Adddate, BillCode takes Memcode, and BillDate keeps the first 10 characters of style
            // 121, which is the yyyy-mm-dd date part.
            builder.Append(@"update  stock_10002 set byte1=1 ,td = m.Adddate,BillCode=m.Memcode,BillDate=convert(varchar(10),m.Adddate,121)  from emmain10002 m inner join emform10002 e on e.ficheno  =m.ficheno and e.name=m.formname inner join stock_10002 b on b.OrderCode=m.Memcode   where b.EntryId in ( select  EntryId from #tempmemcode)");
            // The statements go to the server as one batch, so #tempmemcode created by SELECT INTO
            // is still visible to both updates after it.
            stock.ExecuteSql(builder.ToString());
            string _comandText = strsql;


            // The total counts every stamped TypeID '3' row, not only those picked in this call.
            string querySql = @"select count(*) as num from stock_10002  where Byte1='1'  and TypeID='3'";
           
            DataTable dt = stock.Query(querySql).Tables[0];


            // The count is the single cell of the first result table, parsed from its text form.
            recordCount = int.Parse(dt.Rows[0][0].ToString());
            // Rows are grouped by EntryId, OrderCode and memo, keeping the latest BillDate, and
            // SQL Server needs the ORDER BY for OFFSET to work. pIndex is 1-based: pageSize 20 and
            // pIndex 3 skip 40 rows and return rows 41 to 60, while pIndex 0 gives a negative
            // offset, which SQL Server rejects.
            querySql = "select  EntryId as ID,OrderCode as BillCode,MAX(BillDate) as BillDate,memo from stock_10002 where Byte1 ='1' and TypeID='3'" +
                                                 "    group by EntryId, OrderCode,memo  order by ID " + "OFFSET " + pageSize * (pIndex - 1) + " ROWS FETCH NEXT " + pageSize + " ROWS ONLY";
            dt = stock.Query(querySql.ToString()).Tables[0];
            // Returned columns are ID, BillCode, BillDate and memo; a page past the end comes back
            // as an empty table.
            return dt;
        }

    }
}
