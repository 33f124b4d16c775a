/*
 * Builds reporting SQL over the betting tables, runs it through the DbHelperSQL passed in, and
 * returns the DataTable that helper's sql_table call gives back. Both query methods first double
 * the single quotes in their string inputs. Each then picks a query shape by editionname in a
 * switch. Every figure is read from a current table and from its History counterpart. GetList
 * appends many aggregate SELECT statements into one semicolon-separated batch, while GetListFZ
 * builds one per-user query that adds archived totals onto current totals. The class keeps no
 * state, so its methods need no call order.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// Holds no fields; the database helper is passed in on each call, so one instance can serve
    /// any connection the caller supplies.
    /// </summary>
    public class TodayData
    {

        public TodayData()
        {
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, e.g. O'K
        /// becomes O''K.
        /// </summary>
        private static string EscapeSql(string value)
        {
            // A null input comes back as null, and C# string concatenation later treats it as
            // empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list into quoted SQL literals for an IN (...) clause. It expects
        /// text that has already passed through EscapeSql, so doubled quotes survive into each
        /// item.
        /// </summary>
        private static string ToInList(string escapedList)
        {
            // Splitting an empty string yields one empty item, which becomes ''. Consecutive
            // commas likewise produce empty '' items.
            string[] items = escapedList.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                // Trimming removes spaces around commas, e.g. "CTPL, ABC" becomes 'CTPL','ABC'.
                items[i] = "'" + items[i].Trim() + "'";
            }
            return string.Join(",", items);
        }

        /// <summary>
        /// Builds a batch of fourteen aggregate statements for the chosen edition and date range,
        /// then fills a DataTable from it. StartTime and EndTime are compared as quoted text
        /// against dtDate, with both ends inclusive. stypeid serves both as the class list for the
        /// first two statements in the trial group and as the single BetType value in all other
        /// filters.
        /// </summary>
        public DataTable GetList(DbHelperSQL stock, string editionname, string stypeid, string StartTime, string EndTime)
        {
            // Escaping is done once, up front, so every later concatenation and the ToInList call
            // work on the quote-doubled values.
            StartTime = EscapeSql(StartTime);
            EndTime = EscapeSql(EndTime);
            stypeid = EscapeSql(stypeid);

            // All statements go into one builder, each ended with ';', and the whole batch is sent
            // in a single sql_table call.
            StringBuilder strSql = new StringBuilder();
            // Only the first switch group sets this; the other groups filter on BetType directly.
            string condition = "";
            // Each listed editionname selects a batch; any other value, or null, falls to default
            // and leaves the builder empty.
            switch (editionname)//平台类型
            {
                case "trial"://试玩
                case "ceshi"://试玩
                case "agsb"://体彩大厅 (试玩)
                case "hycp":
                case "xtcp":
                    // "AXXX" removes the class filter, so the first two statements cover every
                    // classification. Any other value becomes an IN list, e.g. "CTPL,XY" gives and
                    // cl.classid in('CTPL','XY').
                    if (stypeid == "AXXX") condition = "";
                    else if (stypeid.Length >= 5 && stypeid.Substring(0, 5).ToString() == "CTPL,") condition = "and cl.classid in(" + ToInList(stypeid) + ")";
                    else condition = "and cl.classid in(" + ToInList(stypeid) + ")";

                    // The inner join keeps only bets whose BetType matches a classname, and the
                    // left join keeps bets with no T_BettingLiving row. For such bets ISNULL
                    // substitutes 9.8 into the profuitMoney sum, so three unmatched bets add 29.4.
                    strSql.Append("SELECT COUNT(*) AS ok,sum(ISNULL(pr.profuitMoney,9.8))   AS profuitMoney,SUM(b.Money) AS  money,sum(isnull(b.averageLoss,0)) AS averageLoss,sum(b.effectivemoney) effectivemoney FROM T_Bettingcenter  AS b with(nolock)");
                    strSql.Append(" inner join SYS_ClassificationContral as cl with(nolock) on b.BetType=cl.classname LEFT JOIN dbo.T_BettingLiving AS pr with(nolock) ON b.BetID=pr.BetingID");
                    strSql.Append(" where b.dtDate>='" + StartTime + "' and b.dtDate<='" + EndTime + "'" + condition + ";"); //查询性能发送的数据
                    // The history rows are still joined to T_BettingLiving, not to
                    // T_BettingLivingHistory, so only living rows in the current table supply
                    // profuitMoney here.
                    strSql.Append("SELECT COUNT(*) AS ok,sum(ISNULL(pr.profuitMoney,9.8))   AS profuitMoney,SUM(b.Money) AS  money,sum(isnull(b.averageLoss,0)) AS averageLoss,sum(b.effectivemoney) effectivemoney FROM T_BettingCenterHistory AS b with(nolock)");
                    strSql.Append(" inner join SYS_ClassificationContral as cl with(nolock) on b.BetType=cl.classname LEFT JOIN dbo.T_BettingLiving AS pr with(nolock) ON b.BetID=pr.BetingID");
                    strSql.Append(" where b.dtDate>='" + StartTime + "' and b.dtDate<='" + EndTime + "'" + condition + ";");//查询性能历史数据
                    // The join kinds are swapped in this pair: every counted bet must have a
                    // T_BettingLiving row, the classification is optional, and rows with UserType
                    // 1 are excluded.
                    strSql.Append("SELECT COUNT(*) AS ok,sum(ISNULL(pr.profuitMoney,9.8))   AS profuitMoney,SUM(b.Money) AS  money,sum(isnull(b.averageLoss,0)) AS averageLoss,sum(b.effectivemoney) effectivemoney FROM T_Bettingcenter AS b with(nolock)");
                    strSql.Append(" LEFT JOIN SYS_ClassificationContral as cl with(nolock) on b.BetType=cl.classname inner join dbo.T_BettingLiving AS pr with(nolock) ON b.BetID=pr.BetingID");
                    // BetType is compared with the whole stypeid, so a list such as "CTPL,XY" must
                    // match one BetType value exactly.
                    strSql.Append(" where b.dtDate>='" + StartTime + "' and b.dtDate<='" + EndTime + "' and BetType='" + stypeid + "' and UserType!=1 ;"); //查询彩票发送的数据
                    strSql.Append("SELECT COUNT(*) AS ok,sum(ISNULL(pr.profuitMoney,9.8))   AS profuitMoney,SUM(b.Money) AS  money,sum(isnull(b.averageLoss,0)) AS averageLoss,sum(b.effectivemoney) effectivemoney FROM T_BettingCenterHistory AS b with(nolock)");
                    strSql.Append(" LEFT JOIN SYS_ClassificationContral as cl with(nolock) on b.BetType=cl.classname inner join dbo.T_BettingLiving AS pr with(nolock) ON b.BetID=pr.BetingID");
                    strSql.Append(" where b.dtDate>='" + StartTime + "' and b.dtDate<='" + EndTime + "' and BetType='" + stypeid + "' and UserType!=1 ;");//查询彩票历史数据
                    // Commission is summed only for UserType 2. ISNULL around SUM turns an empty
                    // match into 0 rather than NULL.
                    strSql.Append("SELECT isnull(sum(Commission),0) AS Commission FROM T_Bettingcenter WITH (nolock) WHERE dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "' AND UserType=2 and BetType='" + stypeid + "' ;");         //佣金
                    strSql.Append("SELECT isnull(sum(Commission),0) AS Commission FROM T_BettingCenterHistory WITH (nolock) WHERE dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "' AND UserType=2  and BetType='" + stypeid + "' ;");
                    // These two statements filter T_BettingLiving and its history by their own
                    // dtDate and BetType, independent of the bet tables.
                    strSql.Append("SELECT isnull(sum(profuitMoney),0) AS profuitMoney FROM T_BettingLiving WITH (nolock) WHERE dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "' AND BetType='" + stypeid + "' ;");     //洗码
                    strSql.Append("SELECT isnull(sum(profuitMoney),0) AS profuitMoney FROM T_BettingLivingHistory WITH (nolock) WHERE dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "' AND BetType='" + stypeid + "' ;");
                    strSql.Append("SELECT isnull(SUM(profuit),0) AS profuit FROM T_BettingCenter WITH (NOLOCK) WHERE BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "' ;");   //亏损
                    strSql.Append("SELECT isnull(SUM(profuit),0) AS profuit FROM T_BettingCenterHistory WITH (NOLOCK) WHERE BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';"); //亏损
                    // In this group the dividend totals carry no BetType filter, so they cover
                    // every bet type within the date range.
                    strSql.Append("SELECT  ISNULL(SUM(ActualDividend),0) AS ActualDividend FROM T_BettingCenter WITH (NOLOCK)  WHERE  dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "' ;");   //实际分红 
                    strSql.Append("SELECT  ISNULL(SUM(ActualDividend),0) AS ActualDividend FROM T_BettingCenterHistory WITH (NOLOCK)  WHERE  dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';");//实际分红
                    strSql.Append("SELECT  ISNULL(SUM(ProxyDividend),0) AS ProxyDividend FROM T_BettingCenter WITH (NOLOCK)  WHERE dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';");   //代理分红
                    strSql.Append("SELECT  ISNULL(SUM(ProxyDividend),0) AS ProxyDividend FROM T_BettingCenterHistory WITH (NOLOCK)  WHERE dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';"); //代理分红
                    // The batch holds fourteen statements in append order. Inserting or reordering
                    // an append shifts the position of every later statement.
                    break;
                case "agin"://旧版APP AGIN
                case "xincp":
                    // This group has no class filter. Every statement filters on BetType equality,
                    // and a bet with no T_BettingLiving row contributes 1.2 to the profuitMoney
                    // sum.
                    strSql.Append("SELECT COUNT(*) AS ok,sum(ISNULL(pr.profuitMoney, 1.2)) AS profuitMoney,sum(isnull(b.averageLoss,0)) AS averageLoss,SUM(b.Money) AS money,sum(b.effectivemoney) effectivemoney FROM T_Bettingcenter  AS b with(nolock)");
                    strSql.Append(" inner join SYS_ClassificationContral as cl with(nolock) on b.BetType=cl.classname LEFT JOIN dbo.T_BettingLiving AS pr with(nolock) ON b.BetID=pr.BetingID");
                    strSql.Append(" where b.dtDate>='" + StartTime + "' and b.dtDate<='" + EndTime + "' and BetType='" + stypeid + "';"); //查询性能发送的数据
                    strSql.Append("SELECT COUNT(*) AS ok,sum(ISNULL(pr.profuitMoney, 1.2)) AS profuitMoney,sum(isnull(b.averageLoss,0)) AS averageLoss,SUM(b.Money) AS money,sum(b.effectivemoney) effectivemoney FROM T_BettingCenterHistory AS b with(nolock)");
                    strSql.Append(" inner join SYS_ClassificationContral as cl with(nolock) on b.BetType=cl.classname LEFT JOIN dbo.T_BettingLiving AS pr with(nolock) ON b.BetID=pr.BetingID");
                    strSql.Append(" where b.dtDate>='" + StartTime + "' and b.dtDate<='" + EndTime + "' and BetType='" + stypeid + "';"); //查询性能发送的历史数据
                    strSql.Append("SELECT COUNT(*) AS ok,sum(ISNULL(pr.profuitMoney, 1.2)) AS profuitMoney,sum(isnull(b.averageLoss,0)) AS averageLoss,SUM(b.Money) AS money,sum(b.effectivemoney) effectivemoney FROM T_Bettingcenter  AS b with(nolock)");
                    // As in the first group, this second pair requires a T_BettingLiving row,
                    // makes the classification optional, and excludes UserType 1.
                    strSql.Append(" left join SYS_ClassificationContral as cl with(nolock) on b.BetType=cl.classname inner join dbo.T_BettingLiving AS pr with(nolock) ON b.BetID=pr.BetingID");
                    strSql.Append(" where b.dtDate>='" + StartTime + "' and b.dtDate<='" + EndTime + "' and BetType='" + stypeid + "' and UserType!=1 ;"); //查询彩票发送的数据
                    strSql.Append("SELECT COUNT(*) AS ok,sum(ISNULL(pr.profuitMoney, 1.2)) AS profuitMoney,sum(isnull(b.averageLoss,0)) AS averageLoss,SUM(b.Money) AS money,sum(b.effectivemoney) effectivemoney FROM T_BettingCenterHistory  AS b with(nolock)");
                    strSql.Append(" left join SYS_ClassificationContral as cl with(nolock) on b.BetType=cl.classname inner join dbo.T_BettingLiving AS pr with(nolock) ON b.BetID=pr.BetingID");
                    strSql.Append(" where b.dtDate>='" + StartTime + "' and b.dtDate<='" + EndTime + "' and BetType='" + stypeid + "' and UserType!=1 ;");//查询彩票历史数据
                    // Commission totals count only UserType 2 rows of the given BetType.
                    strSql.Append("SELECT  ISNULL(SUM(Commission),0) AS Commission FROM T_Bettingcenter WITH (nolock) WHERE dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "' AND UserType=2 AND BetType='" + stypeid + "';");         //佣金
                    strSql.Append("SELECT  ISNULL(SUM(Commission),0) AS Commission FROM T_BettingCenterHistory WITH (nolock) WHERE dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "' AND UserType=2   AND BetType='" + stypeid + "';");
                    strSql.Append("SELECT  ISNULL(SUM(profuitMoney),0) AS profuitMoney FROM T_BettingLiving WITH (nolock) WHERE dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "' AND BetType='" + stypeid + "';");     //洗码
                    strSql.Append("SELECT  ISNULL(SUM(profuitMoney),0) AS profuitMoney FROM T_BettingLivingHistory WITH (nolock) WHERE dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "' AND BetType='" + stypeid + "';");
                    // ISNULL sits inside SUM here, so when no row matches, the result is NULL
                    // rather than the 0 the first group returns.
                    strSql.Append("SELECT SUM(ISNULL(profuit,0)) AS profuit FROM T_BettingCenter WITH (NOLOCK) WHERE BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';");   //亏损
                    strSql.Append("SELECT SUM(ISNULL(profuit,0)) AS profuit FROM T_BettingCenterHistory WITH (NOLOCK) WHERE BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';"); //亏损
                    // Unlike the first group, the dividend totals in this group are limited to the
                    // given BetType.
                    strSql.Append("SELECT  ISNULL(SUM(ActualDividend),0) AS ActualDividend FROM T_BettingCenter WITH (NOLOCK)  WHERE BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';");   //实际分红 
                    strSql.Append("SELECT  ISNULL(SUM(ActualDividend),0) AS ActualDividend FROM T_BettingCenterHistory WITH (NOLOCK)  WHERE  BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';");//实际分红
                    strSql.Append("SELECT  ISNULL(SUM(ProxyDividend),0) AS ProxyDividend FROM T_BettingCenter WITH (NOLOCK)  WHERE BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';");   //代理分红
                    strSql.Append("SELECT  ISNULL(SUM(ProxyDividend),0) AS ProxyDividend FROM T_BettingCenterHistory WITH (NOLOCK) WHERE BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';"); //代理分红
                    break;
                case "ag100":
                case "qpar"://2012版AGIN
                case "tjny":
                case "hg":
                case "sfyl":
                    // Same fourteen-statement layout as the previous group, except that a bet with
                    // no T_BettingLiving row adds 0.2 to profuitMoney.
                    strSql.Append("SELECT COUNT(*) AS ok,sum(ISNULL(pr.profuitMoney, 0.2)) AS profuitMoney,sum(isnull(b.averageLoss,0)) AS averageLoss,SUM(b.Money) AS money,sum(b.effectivemoney) effectivemoney FROM T_Bettingcenter  AS b with(nolock)");
                    strSql.Append(" inner join SYS_ClassificationContral as cl with(nolock) on b.BetType=cl.classname LEFT JOIN dbo.T_BettingLiving AS pr with(nolock) ON b.BetID=pr.BetingID");
                    strSql.Append(" where b.dtDate>='" + StartTime + "' and b.dtDate<='" + EndTime + "' and BetType='" + stypeid + "';"); //查询性能发送的数据
                    strSql.Append("SELECT COUNT(*) AS ok,sum(ISNULL(pr.profuitMoney, 0.2)) AS profuitMoney,sum(isnull(b.averageLoss,0)) AS averageLoss,SUM(b.Money) AS money,sum(b.effectivemoney) effectivemoney FROM T_BettingCenterHistory AS b with(nolock)");
                    strSql.Append(" inner join SYS_ClassificationContral as cl with(nolock) on b.BetType=cl.classname LEFT JOIN dbo.T_BettingLiving AS pr with(nolock) ON b.BetID=pr.BetingID");
                    strSql.Append(" where b.dtDate>='" + StartTime + "' and b.dtDate<='" + EndTime + "' and BetType='" + stypeid + "';"); //查询性能发送的历史数据
                    strSql.Append("SELECT COUNT(*) AS ok,sum(ISNULL(pr.profuitMoney, 0.2)) AS profuitMoney,sum(isnull(b.averageLoss,0)) AS averageLoss,SUM(b.Money) AS money,sum(b.effectivemoney) effectivemoney FROM T_Bettingcenter  AS b with(nolock)");
                    strSql.Append(" left join SYS_ClassificationContral as cl with(nolock) on b.BetType=cl.classname inner join dbo.T_BettingLiving AS pr with(nolock) ON b.BetID=pr.BetingID");
                    strSql.Append(" where b.dtDate>='" + StartTime + "' and b.dtDate<='" + EndTime + "' and BetType='" + stypeid + "' and UserType!=1 ;"); //查询彩票发送的数据
                    strSql.Append("SELECT COUNT(*) AS ok,sum(ISNULL(pr.profuitMoney, 0.2)) AS profuitMoney,sum(isnull(b.averageLoss,0)) AS averageLoss,SUM(b.Money) AS money,sum(b.effectivemoney) effectivemoney FROM T_BettingCenterHistory AS b with(nolock)");
                    strSql.Append(" left join SYS_ClassificationContral as cl with(nolock) on b.BetType=cl.classname inner join dbo.T_BettingLiving AS pr with(nolock) ON b.BetID=pr.BetingID");
                    strSql.Append(" where b.dtDate>='" + StartTime + "' and b.dtDate<='" + EndTime + "' and BetType='" + stypeid + "' and UserType!=1 ;");//查询彩票历史数据
                    strSql.Append("SELECT  ISNULL(SUM(Commission),0) AS Commission FROM T_Bettingcenter WITH (nolock) WHERE dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "' AND UserType=2 AND BetType='" + stypeid + "';");         //佣金
                    strSql.Append("SELECT  ISNULL(SUM(Commission),0) AS Commission FROM T_BettingCenterHistory WITH (nolock) WHERE dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "' AND UserType=2 AND BetType='" + stypeid + "';");
                    strSql.Append("SELECT  ISNULL(SUM(profuitMoney),0) AS profuitMoney FROM T_BettingLiving WITH (nolock) WHERE dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "' AND BetType='" + stypeid + "';");     //洗码
                    strSql.Append("SELECT  ISNULL(SUM(profuitMoney),0) AS profuitMoney FROM T_BettingLivingHistory WITH (nolock) WHERE dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "' AND BetType='" + stypeid + "';");
                    // As in the previous group, an empty match yields NULL for profuit, because
                    // ISNULL applies per row before SUM.
                    strSql.Append("SELECT SUM(ISNULL(profuit,0)) AS profuit FROM T_BettingCenter WITH (NOLOCK) WHERE BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';");   //亏损
                    strSql.Append("SELECT SUM(ISNULL(profuit,0)) AS profuit FROM T_BettingCenterHistory WITH (NOLOCK) WHERE BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';"); //亏损
                    strSql.Append("SELECT  ISNULL(SUM(ActualDividend),0) AS ActualDividend FROM T_BettingCenter WITH (NOLOCK)  WHERE BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';");   //实际分红 
                    strSql.Append("SELECT  ISNULL(SUM(ActualDividend),0) AS ActualDividend FROM T_BettingCenterHistory WITH (NOLOCK)  WHERE  BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';");//实际分红
                    strSql.Append("SELECT  ISNULL(SUM(ProxyDividend),0) AS ProxyDividend FROM T_BettingCenter WITH (NOLOCK)  WHERE BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';");   //代理分红
                    strSql.Append("SELECT  ISNULL(SUM(ProxyDividend),0) AS ProxyDividend FROM T_BettingCenterHistory WITH (NOLOCK) WHERE BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';"); //代理分红
                    break;
                case "sbappn"://新体育
                    // Same layout again, with 0.1 as the substitute for a missing profuitMoney.
                    strSql.Append("SELECT COUNT(*) AS ok,sum(ISNULL(pr.profuitMoney, 0.1)) AS profuitMoney,sum(isnull(b.averageLoss,0)) AS averageLoss,SUM(b.Money) AS money,sum(b.effectivemoney) effectivemoney FROM T_Bettingcenter  AS b with(nolock)");
                    strSql.Append(" inner join SYS_ClassificationContral as cl with(nolock) on b.BetType=cl.classname LEFT JOIN dbo.T_BettingLiving AS pr with(nolock) ON b.BetID=pr.BetingID");
                    strSql.Append(" where b.dtDate>='" + StartTime + "' and b.dtDate<='" + EndTime + "' and BetType='" + stypeid + "';"); //查询性能发送的数据
                    strSql.Append("SELECT COUNT(*) AS ok,sum(ISNULL(pr.profuitMoney, 0.1)) AS profuitMoney,sum(isnull(b.averageLoss,0)) AS averageLoss,SUM(b.Money) AS money,sum(b.effectivemoney) effectivemoney FROM T_BettingCenterHistory AS b with(nolock)");
                    strSql.Append(" inner join SYS_ClassificationContral as cl with(nolock) on b.BetType=cl.classname LEFT JOIN dbo.T_BettingLiving AS pr with(nolock) ON b.BetID=pr.BetingID");
                    strSql.Append(" where b.dtDate>='" + StartTime + "' and b.dtDate<='" + EndTime + "' and BetType='" + stypeid + "';"); //查询性能发送的历史数据
                    strSql.Append("SELECT COUNT(*) AS ok,sum(ISNULL(pr.profuitMoney, 0.1)) AS profuitMoney,sum(isnull(b.averageLoss,0)) AS averageLoss,SUM(b.Money) AS money,sum(b.effectivemoney) effectivemoney FROM T_Bettingcenter  AS b with(nolock)");
                    strSql.Append(" left join SYS_ClassificationContral as cl with(nolock) on b.BetType=cl.classname inner join dbo.T_BettingLiving AS pr with(nolock) ON b.BetID=pr.BetingID");
                    strSql.Append(" where b.dtDate>='" + StartTime + "' and b.dtDate<='" + EndTime + "' and BetType='" + stypeid + "' and UserType!=1 ;"); //查询彩票发送的数据
                    strSql.Append("SELECT COUNT(*) AS ok,sum(ISNULL(pr.profuitMoney, 0.1)) AS profuitMoney,sum(isnull(b.averageLoss,0)) AS averageLoss,SUM(b.Money) AS money,sum(b.effectivemoney) effectivemoney FROM T_BettingCenterHistory  AS b with(nolock)");
                    strSql.Append(" left join SYS_ClassificationContral as cl with(nolock) on b.BetType=cl.classname inner join dbo.T_BettingLiving AS pr with(nolock) ON b.BetID=pr.BetingID");
                    strSql.Append(" where b.dtDate>='" + StartTime + "' and b.dtDate<='" + EndTime + "' and BetType='" + stypeid + "' and UserType!=1 ;");//查询彩票历史数据
                    strSql.Append("SELECT  ISNULL(SUM(Commission),0) AS Commission FROM T_Bettingcenter WITH (nolock) WHERE dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "' AND UserType=2 AND BetType='" + stypeid + "';");         //佣金
                    strSql.Append("SELECT  ISNULL(SUM(Commission),0) AS Commission FROM T_BettingCenterHistory WITH (nolock) WHERE dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "' AND UserType=2   AND BetType='" + stypeid + "';");
                    strSql.Append("SELECT  ISNULL(SUM(profuitMoney),0) AS profuitMoney FROM T_BettingLiving WITH (nolock) WHERE dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "' AND BetType='" + stypeid + "';");     //洗码
                    strSql.Append("SELECT  ISNULL(SUM(profuitMoney),0) AS profuitMoney FROM T_BettingLivingHistory WITH (nolock) WHERE dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "' AND BetType='" + stypeid + "';");
                    strSql.Append("SELECT SUM(ISNULL(profuit,0)) AS profuit FROM T_BettingCenter WITH (NOLOCK) WHERE BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';");   //亏损
                    strSql.Append("SELECT SUM(ISNULL(profuit,0)) AS profuit FROM T_BettingCenterHistory WITH (NOLOCK) WHERE BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';"); //亏损
                    strSql.Append("SELECT  ISNULL(SUM(ActualDividend),0) AS ActualDividend FROM T_BettingCenter WITH (NOLOCK)  WHERE BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';");   //实际分红 
                    strSql.Append("SELECT  ISNULL(SUM(ActualDividend),0) AS ActualDividend FROM T_BettingCenterHistory WITH (NOLOCK)  WHERE  BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';");//实际分红
                    strSql.Append("SELECT  ISNULL(SUM(ProxyDividend),0) AS ProxyDividend FROM T_BettingCenter WITH (NOLOCK)  WHERE BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';");   //代理分红
                    strSql.Append("SELECT  ISNULL(SUM(ProxyDividend),0) AS ProxyDividend FROM T_BettingCenterHistory WITH (NOLOCK) WHERE BetType='" + stypeid + "' AND dtDate>='" + StartTime + "' AND dtDate<='" + EndTime + "';"); //代理分红
                    break;
                // An unlisted edition leaves strSql empty, so an empty command string is handed to
                // sql_table.
                default:
                    break;
            }
            // The new DataTable is passed to sql_table, and whatever table that call returns is
            // the one handed back to the caller.
            DataTable dt = new DataTable();
            dt = stock.sql_table(strSql.ToString(), dt);    //填充数据
            return dt;
        }

        /// <summary>
        /// Returns per-user totals, adding archived sums to current sums. The row filter is picked
        /// from the PNum, ENum, KNum and BNum flags, and LoginID is the value every bound is
        /// compared against. type and the date range shape the extra condition, and stypeid
        /// optionally narrows it to one BetType.
        /// </summary>
        public DataTable GetListFZ(DbHelperSQL stock, string editionname, string stypeid, string StartTime, string EndTime, string type, string BNum, string KNum, string PNum, string ENum, string LoginID)
        {
            StartTime = EscapeSql(StartTime);
            EndTime = EscapeSql(EndTime);
            stypeid = EscapeSql(stypeid);
            // LoginID is escaped because it is inlined as a quoted literal in every filter variant
            // below.
            LoginID = EscapeSql(LoginID);

            StringBuilder strSql = new StringBuilder();
            // All thirteen listed editions share one query; any other editionname leaves the
            // builder empty.
            switch (editionname)//平台类型
            {
                case "trial"://试玩
                case "ceshi"://试玩
                case "agsb"://体彩大厅 (试玩)
                case "hycp":
                case "xtcp":
                case "sbappn"://新体育
                case "agin"://AGIN
                case "xincp":
                case "ag100":
                case "qpar"://2012版AGIN
                case "tjny":
                case "hg":
                case "sfyl":
                    // ENum is overwritten here, so the caller's ENum has no effect. When PNum is
                    // not "0", the ENum test below decides the filter.
                    ENum = "0";
                    string st1 = "";
                    string st3 = "";
                    string condition = "";
                    // With PNum "0", the only pre-filter is dtDate >= LoginID, an open-ended lower
                    // bound.
                    if (PNum == "0")
                    {
                        st1 = "where (dtDate>= '" + LoginID + "') ";
                    }
                    else if (ENum == "0")
                    {
                        // Using the same value as both lower and upper bound makes this an
                        // equality test on dtDate, e.g. LoginID "x" keeps only rows whose dtDate
                        // is 'x'.
                        st1 = "where (dtDate>= '" + LoginID + "' and dtDate<= '" + LoginID + "' ) ";
                        st3 = " AS  t WHERE LoginID < '" + LoginID + "' ORDER BY LoginID ASC ";
                    }
                    else if (KNum == "0")
                    {
                        st1 = "where (dtDate>= '" + LoginID + "' and dtDate<= '" + LoginID + "') and (LoginID < '" + LoginID + "') ";
                        st3 = " AS  t WHERE LoginID < '" + LoginID + "' ORDER BY LoginID ASC ";
                    }
                    else if (BNum == "0")
                    {
                        st1 = "where (dtDate>= '" + LoginID + "' and dtDate<= '" + LoginID + "' and LoginID>= '" + LoginID + "' )and (LoginID < '" + LoginID + "') ";
                        st3 = " AS  t WHERE LoginID < '" + LoginID + "' ORDER BY LoginID ASC ";
                    }
                    else
                    {
                        st1 = "where (dtDate>= '" + LoginID + "' and dtDate<= '" + LoginID + "' and LoginID>= '" + LoginID + "' and LoginID <= '" + LoginID + "' )and (LoginID < '" + LoginID + "') ";
                        st3 = " AS  t WHERE LoginID < '" + LoginID + "' ORDER BY LoginID ASC ";
                    }
                    // Both outcomes give the same inclusive date-range clause, ANDed onto st1, so
                    // type does not change the query.
                    if (type == "0")
                        condition = "and (dtDate >='" + StartTime + "' and dtDate<='" + EndTime + "')";
                    else
                        condition = "and (dtDate >='" + StartTime + "' and dtDate<='" + EndTime + "')";
                    // An empty stypeid skips the BetType filter, so all bet types are summed.
                    if (stypeid != "") condition += " and BetType='" + stypeid + "'";
                    // Each output column adds the history sum to the current sum, with ISNULL
                    // making a missing history row count as 0. For example, ok 3 with no history
                    // row gives 3+0 = 3.
                    strSql.Append("SELECT a.LoginID,a.UserName,a.parentagent,a.agent,a.vise,a.stock,a.Open_Time,(ok+ISNULL(okHistory,0)) AS ok,(ChildAgentMoney+ISNULL(ChildAgentMoneyHistory,0)) AS ChildAgentMoney,(ChildAgentProfit+ISNULL(ChildAgentProfitHistory,0)) AS ChildAgentProfit,(VisitorGelt+ISNULL(VisitorGleltHistory,0)) AS VisitorGelt,(VisitorProfit+ISNULL(VisitorProfitHistory,0)) AS VisitorProfit,(Gelt+ISNULL(GeltHistory,0)) AS Gelt,(jur+ISNULL(jurHistory,0)) AS jur,(Financing+ISNULL(FinancingHistory,0)) AS Financing,(InOutCash+ISNULL(InOutCashHistory,0)) AS InOutCash ");
                    strSql.Append(" FROM ( ");
                    strSql.Append("SELECT LoginID,UserName,parentagent,agent,vise,stock,Open_Time, ");
                    strSql.Append("SUM(ok) AS ok, ");
                    strSql.Append("SUM(ChildAgentMoney) AS ChildAgentMoney, ");
                    strSql.Append("SUM(ChildAgentProfit) AS ChildAgentProfit, ");
                    strSql.Append("SUM(VisitorGelt) AS VisitorGelt,");
                    strSql.Append("SUM(VisitorJur) AS VisitorJur, ");
                    strSql.Append("SUM(VisitorProfit) AS VisitorProfit, ");
                    strSql.Append("SUM(Gelt) AS Gelt, ");
                    strSql.Append("SUM(jur) AS jur, ");
                    strSql.Append("SUM(Financing) AS Financing, ");
                    strSql.Append("SUM(InOutCash) AS InOutCash ");
                    // The current-table subquery groups by LoginID together with the profile
                    // columns, so each distinct combination of these values gives one row.
                    strSql.Append("FROM T_BettingCenter WITH (nolock) ");
                    // st1 supplies the WHERE keyword and condition begins with "and". Both must be
                    // appended in this order for the clause to parse.
                    strSql.Append(" " + st1 + "");
                    strSql.Append(" " + condition + "");
                    strSql.Append("GROUP BY LoginID,UserName,parentagent,agent,vise,stock,Open_Time  ");
                    strSql.Append("  ");
                    strSql.Append("  ");
                    // The left outer join starts from current rows. A user who appears only in
                    // T_BettingCenterHistory produces no output row.
                    strSql.Append(") a LEFT OUTER JOIN ");
                    strSql.Append("( ");
                    strSql.Append("SELECT LoginID,UserName,parentagent,agent,vise,stock,Open_Time, ");
                    strSql.Append("SUM(ok) AS okHistory,");
                    strSql.Append("SUM(ChildAgentMoney) AS  ChildAgentMoneyHistory, ");
                    strSql.Append("SUM(ChildAgentProfit) AS ChildAgentProfitHistory, ");
                    strSql.Append("SUM(VisitorGelt) AS VisitorGleltHistory,");
                    strSql.Append("SUM(VisitorJur) AS VisitorJurHistory, ");
                    strSql.Append("SUM(VisitorProfit) AS VisitorProfitHistory, ");
                    strSql.Append("SUM(Gelt) AS GeltHistory, ");
                    strSql.Append("SUM(jur) AS jurHistory, ");
                    strSql.Append("SUM(Financing) AS FinancingHistory, ");
                    strSql.Append("SUM(InOutCash) AS InOutCashHistory ");
                    // The history subquery uses the same st1 and condition, so both sides are
                    // filtered identically before they are merged.
                    strSql.Append("FROM  T_BettingCenterHistory with(nolock) ");
                    strSql.Append(" " + st1 + "");
                    strSql.Append(" " + condition + "");
                    strSql.Append("GROUP BY LoginID,UserName,parentagent,agent,vise,stock,Open_Time  ");
                    // Rows are matched on LoginID alone; the profile columns in the output come
                    // from the current-table side.
                    strSql.Append(") b ON a.LoginID=b.LoginID");
                    break;
                default:
                    break;
            }
            // As in GetList, the table returned by sql_table is passed back unchanged. For an
            // unlisted edition, the command string given to sql_table is empty.
            DataTable dt = new DataTable();
            dt = stock.sql_table(strSql.ToString(), dt);    //填充数据
            return dt;
        }
    }
}
