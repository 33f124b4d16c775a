/*
 * Holds data-access methods that build SQL text from string pieces returned by
 * FVnF7pUvoMVo5JJIXC.HxLAHLRy47, with caller arguments passed through SqlText and placed between
 * those pieces. The SQL runs through the DbHelperSQL passed in as stock, and no state is kept in
 * fields between calls. AddBtypeSign writes and reports success from the affected-row count. The
 * query methods read a DataTable with sql_table. GetBtypeSign and GetBtypeSaleSign then fill
 * computed columns on every other row. GetPtypeSale and GetPtypeSaleSign first run a fixed
 * sequence of statements on the same helper before reading, so their statement order is part of
 * what they do.
 */
using YfpV4gKJXuTjsoXsls;
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_BtypeSign
    /// </summary>
    public partial class Belrator_BtypeSign
    {
        #region  BasicMethod
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. it's
        /// becomes it''s. Null is returned unchanged, and string concatenation then treats it as
        /// empty text.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        /// <summary>
        /// 签到
        /// </summary>
        public bool AddBtypeSign(DbHelperSQL stock, string EtypeId, string BtypeId, string BetweenTime, string LeaveAddress)
        {
            bool result = false;
            StringBuilder strSql = new StringBuilder();
            // The statement is built as one string: BetweenTime, LeaveAddress, the local clock
            // time in the current culture's default DateTime format, then EtypeId and BtypeId,
            // with that id pair appearing twice.
            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34876) + SqlText(BetweenTime) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34880) + SqlText(LeaveAddress) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34884) + System.DateTime.Now.ToString() + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34888) + SqlText(EtypeId) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34892) + SqlText(BtypeId) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34896) + SqlText(EtypeId) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34892) + SqlText(BtypeId) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(5992));
            // ExecuteSql's return value is read as the affected-row count. Any positive count
            // gives true, and zero or less gives false.
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 签到查询
        /// </summary>
        public DataTable GetBtypeSign(DbHelperSQL stock, string EtypeId, string BtypeId, string BeginTime, string EndTime, string CountNub)
        {
            DataTable Week = new DataTable();
            Week = new DataTable();
            StringBuilder strSql = new StringBuilder();
            string Swhere = "";
            // A filter is added only for a non-empty id, so an empty string drops it. Null is not
            // equal to "", so a null id still adds the pieces, with nothing between them.
            if (EtypeId != "")
                Swhere += FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34900) + SqlText(EtypeId) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(948);
            if (BtypeId != "")
                Swhere += FVnF7pUvoMVo5JJIXC.HxLAHLRy47(2492) + SqlText(BtypeId) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(36);
            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34904));
            // BeginTime and EndTime are spliced in twice, here and in the final piece, while
            // Swhere is placed only in the final piece.
            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34908) + SqlText(BeginTime) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34912) + SqlText(EndTime) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34916));
            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34920));
            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34924) + SqlText(BeginTime) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34928) + SqlText(EndTime) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(948) + Swhere + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34932));
            Week = stock.sql_table(strSql.ToString(), Week);
            // The index advances by two each pass, so only rows 0, 2, 4 and so on get computed
            // values. Each of those rows may be paired with the row right after it.
            for (int i = 0; i < Week.Rows.Count;)
            {
                if (Week.Rows[i][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34936)].ToString() != "")
                {
                    DateTime starttime = Convert.ToDateTime(Week.Rows[i][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34936)]);
                    // Gives the minutes from the 4304 column to the 34936 column; e.g. 08:30 to
                    // 09:15 gives 45, and a negative value if 34936 is earlier. Convert.ToDateTime
                    // throws on DBNull or unparseable text, which aborts the whole call.
                    TimeSpan totalTime = starttime.Subtract(Convert.ToDateTime(Week.Rows[i][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(4304)]));//相差的时分秒时间 
                    // TotalMinutes goes to text and back through double.Parse under the current
                    // culture. It is then formatted with the format string from HxLAHLRy47(2032)
                    // and stored in the row.
                    Week.Rows[i][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34940)] = (double.Parse(totalTime.TotalMinutes.ToString())).ToString(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(2032));//相差分钟数 
                    // The second gap is computed only when row i is not the last row, the next row
                    // has the same 34944 value and a different 34948 value. It runs from this
                    // row's 34936 time to the next row's 4304 time.
                    if (i != Week.Rows.Count - 1 && Week.Rows[i][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34944)].ToString() == Week.Rows[i + 1][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34944)].ToString() && Week.Rows[i][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34948)].ToString() != Week.Rows[i + 1][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34948)].ToString())
                    {
                        TimeSpan totalTime2 = Convert.ToDateTime(Week.Rows[i + 1][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(4304)]).Subtract(Convert.ToDateTime(Week.Rows[i][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34936)]));//相差的时分秒时间 
                        Week.Rows[i][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34952)] = (double.Parse(totalTime2.TotalMinutes.ToString())).ToString(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(2032));//相差分钟数 
                    }
                }
                i++;
                i++;
            }
            return Week;
        }
        /// <summary>
        /// Reads one table and fills two percentage columns on the even-indexed rows.
        /// </summary>
        public DataTable GetBtypeSaleSign(DbHelperSQL stock, string LodeId, string BtypeId, string Time, string CountNub)
        {
            DataTable Week = new DataTable();
            Week = new DataTable();
            StringBuilder strSql = new StringBuilder();
            string Swhere = "";
            string TimeYear = "";
            string TimeMonth = "";
            // Time needs at least seven characters: for "YYYY-MM..." the first four characters are
            // the year part and characters 5 and 6 the month. Shorter input throws
            // ArgumentOutOfRangeException, and null throws NullReferenceException.
            TimeYear = Time.Substring(0, 4);
            TimeMonth = Time.Substring(5, 2);
            if (LodeId != "")
                Swhere += FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34956) + SqlText(LodeId) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(948);
            if (BtypeId != "")
                Swhere += FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34960) + SqlText(BtypeId) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(36);

            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34964));
            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34968));
            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34972));
            // Only the year and month pieces go here; the Swhere filters and the whole Time value
            // go into the next piece.
            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34976) + SqlText(TimeYear) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34980) + SqlText(TimeMonth) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34984));
            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34988) + Swhere + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34992) + SqlText(Time) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(1416));

            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(34996));
            Week = stock.sql_table(strSql.ToString(), Week);
            // Same every-other-row stepping as in GetBtypeSign, so odd-indexed rows keep whatever
            // the query returned.
            for (int i = 0; i < Week.Rows.Count; i++, i++)
            {
                // The percentage is numerator times 100 divided by denominator in integer
                // arithmetic, so it truncates: 2 over 3 gives 200/3 = 66, and then the text from
                // HxLAHLRy47(20828) is appended. The guard skips the division when the denominator
                // is empty or matches the HxLAHLRy47(2032) text. Non-integer text makes
                // Convert.ToInt32 throw.
                if (Week.Rows[i][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35000)].ToString() != "" && Week.Rows[i][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35000)].ToString() != FVnF7pUvoMVo5JJIXC.HxLAHLRy47(2032))
                    Week.Rows[i][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35004)] = (Convert.ToString(Convert.ToInt32(Week.Rows[i][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35008)]) * 100 / Convert.ToInt32(Week.Rows[i][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35000)]))) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(20828);
                // The second percentage divides 35016 by 35008. Column 35008 is the numerator of
                // the first percentage, so one column feeds both ratios.
                if (Week.Rows[i][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35008)].ToString() != "" && Week.Rows[i][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35008)].ToString() != FVnF7pUvoMVo5JJIXC.HxLAHLRy47(2032))
                    Week.Rows[i][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35012)] = (Convert.ToString(Convert.ToInt32(Week.Rows[i][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35016)]) * 100 / Convert.ToInt32(Week.Rows[i][FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35008)]))) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(20828);
            }
            return Week;

        }
        /// <summary>
        /// Runs several statements on stock in a fixed order, reads once, and runs one more
        /// statement after the read.
        /// </summary>
        public DataTable GetPtypeSale(DbHelperSQL stock, string BtypeId, string EtypeId, string PJ, string BeginTime, string EndTime, string CountNub)
        {
            DataTable Week = new DataTable();
            Week = new DataTable();
            StringBuilder strSql = new StringBuilder();
            string Swhere = "";
            // Both filters are appended only for non-empty ids, and both end with the
            // HxLAHLRy47(36) piece.
            if (BtypeId != "")
                Swhere += FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35020) + SqlText(BtypeId) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(36);
            if (EtypeId != "")
                Swhere += FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35024) + SqlText(EtypeId) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(36);

            // The first batch joins ten pieces into one statement, and its ExecuteSql result is
            // not checked.
            StringBuilder strSql2 = new StringBuilder();
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35028));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(23996));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35032));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35036));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(15580));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(15584));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35040));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35044));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35048));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35052));
            stock.ExecuteSql(strSql2.ToString());
            // Second statement, run after the first batch on the same helper.
            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35056));
            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35060));
            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35064));
            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35068));
            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35072));
            int ll = 0;
            if (stock.ExecuteSql(strSql.ToString()) > 0)
                ll = 1;
            StringBuilder strSql3 = new StringBuilder();
            strSql3.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35076));
            int bb = 0;
            if (stock.ExecuteSql(strSql3.ToString()) > 0)
                bb = 1;
            strSql3 = new StringBuilder();
            // PJ is spliced in twice, with the Swhere filters and the BeginTime to EndTime range
            // between the two copies.
            strSql3.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35080) + SqlText(PJ) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35084) + Swhere + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35088) + SqlText(BeginTime) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(12588) + SqlText(EndTime) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35092) + SqlText(PJ) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35096));
            int cc = 0;
            if (stock.ExecuteSql(strSql3.ToString()) > 0)
                cc = 1;
            strSql3 = new StringBuilder();
            strSql3.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35100));
            int lliii = 0;
            if (stock.ExecuteSql(strSql3.ToString()) > 0)
                lliii = 1;
            strSql3 = new StringBuilder();
            strSql3.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35104));
            // The single read comes after four preparatory statements and before the final
            // ExecuteSql.
            Week = stock.sql_table(strSql3.ToString(), Week);
            strSql3 = new StringBuilder();
            strSql3.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35108));
            int biiiii = 0;
            if (stock.ExecuteSql(strSql3.ToString()) > 0)
                biiiii = 1;
            return Week;

        }
        /// <summary>
        /// Follows the GetPtypeSale pattern: a first batch that reuses several of GetPtypeSale's
        /// pieces, four more statements, then a read. No statement runs after the read here.
        /// </summary>
        public DataTable GetPtypeSaleSign(DbHelperSQL stock, string LodeId, string EtypeId, string Time, string CountNub)
        {
            DataTable Week = new DataTable();
            Week = new DataTable();
            StringBuilder strSql = new StringBuilder();
            string Swhere = "";
            string Swhere2 = "";
            // Both filter strings come from LodeId alone, each built with a different leading
            // piece.
            if (LodeId != "")
                Swhere += FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35112) + SqlText(LodeId) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(36);
            if (LodeId != "")
                Swhere2 += FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35116) + SqlText(LodeId) + FVnF7pUvoMVo5JJIXC.HxLAHLRy47(36);
            StringBuilder strSql2 = new StringBuilder();
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35028));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(23996));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35120));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35124));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(15580));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(15584));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35040));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35128));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35048));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35132));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35136));
            strSql2.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35140));
            stock.ExecuteSql(strSql2.ToString());
            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35144));
            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35148));
            // Swhere2 and Swhere are appended back to back, so with an empty LodeId both vanish
            // and the query is unfiltered.
            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35152) + Swhere2 + Swhere);
            strSql.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35156));
            int ll = 0;
            if (stock.ExecuteSql(strSql.ToString()) > 0)
                ll = 1;
            StringBuilder strSql3 = new StringBuilder();
            strSql3.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35160));
            strSql3.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35164));
            strSql3.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35168));
            int bb = 0;
            if (stock.ExecuteSql(strSql3.ToString()) > 0)
                bb = 1;
            strSql3 = new StringBuilder();
            strSql3.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35172));
            strSql3.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35176));
            strSql3.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35180));
            strSql3.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35184));
            int cc = 0;
            if (stock.ExecuteSql(strSql3.ToString()) > 0)
                cc = 1;
            strSql3 = new StringBuilder();
            strSql3.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35188));
            int lliii = 0;
            if (stock.ExecuteSql(strSql3.ToString()) > 0)
                lliii = 1;
            strSql3 = new StringBuilder();
            strSql3.Append(FVnF7pUvoMVo5JJIXC.HxLAHLRy47(35192));
            // The returned table is the result of this last query, read after all preparatory
            // statements have run.
            Week = stock.sql_table(strSql3.ToString(), Week);
            return Week;

        }
        #endregion  BasicMethod
    }
}
