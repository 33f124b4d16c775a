/*
 * Runs fixed sequences of SQL statements through a DbHelperSQL and copies query results into
 * SQLite through SQLiteFill.SQLiteDataFill. All statement text comes from HxLAHLRy47 lookups by
 * integer key, sometimes joined with loop counters, page offsets or the current time. Two methods
 * execute statements and table runs directly against the helper, and one copies data, with the
 * edition string and BasicInfoType flags choosing which statements or queries run. Each method
 * stops and returns false at the first step that reports failure, and the class keeps no state
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace AndroidSevice.DAL.分销
{
    public class ERPA8Top90
    {
        /// <summary>
        /// Runs a chain of statements on stock and returns false as soon as one reports a negative
        /// row count. Some statements are built in loops or added only for certain editionname
        /// values. Statements already run before a failure are not undone here. Returns true once
        /// the chain reaches its last statement, whatever that statement reports.
        /// </summary>
        public static bool Belrator_PriceType_ERPV3II90(string editionname, Maticsoft.DBUtility.DbHelperSQL stock)
        {
            int rows = -1;
            bool result = false;
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(2992));
            rows = stock.ExecuteSql(stringBuilder.ToString());

            // Only a negative count counts as failure; a statement that affects zero rows lets the
            // chain continue.
            if (rows < 0)
                return result;

            string text = "";
            stringBuilder.Length = 0;

            // i runs from 1 to 10 inclusive, so ten statements are built and executed one at a
            // time.
            for (int i = 1; i < 11; i++)
            {
                // The builder is cleared for every pass; without this each statement would carry
                // the text of all earlier ones.
                stringBuilder.Length = 0;
                // The prefix key depends on whether i has two digits: i = 10 uses key 3000, i = 1
                // to 9 uses key 2996, and i is then appended. For example, i = 3 gives the 2996
                // text followed by "3", and i = 10 gives the 3000 text followed by "10".
                text = ((i >= 10) ? (YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3000) + i) : (YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(2996) + i));
                stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3004));
                // The statement uses the text built above once and the bare counter i twice,
                // placed between fixed pieces.
                stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3008) + text + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(7412) + i + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(7204) + i + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3020));
                // A failing pass ends the method at once, so later indexes and every later step
                // are skipped.
                rows = stock.ExecuteSql(stringBuilder.ToString());

                if (rows < 0)
                    return result;
            }

            stringBuilder.Length = 0;

            // j runs from 1 to 5 inclusive; each of the five statements places j in three spots.
            for (int j = 1; j < 6; j++)
            {
                stringBuilder.Length = 0;
                stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3024));
                stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3028) + j + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3032) + j + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3036) + j + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3020));
                rows = stock.ExecuteSql(stringBuilder.ToString());

                if (rows < 0)
                    return result;
            }

            // The statement starts from two fixed pieces. For three editionname values, two more
            // pieces are appended, and the whole text is sent in one ExecuteSql call.
            stringBuilder.Length = 0;
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3004));
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3040));

            if (editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(560) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(576) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(564))
            {
                stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3004));
                stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14332));
            }

            rows = stock.ExecuteSql(stringBuilder.ToString());

            if (rows < 0)
                return result;

            // Six pieces, three of them the same key-3004 text, are joined into one batch and run
            // in one call.
            stringBuilder.Length = 0;
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3004));
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(7416));
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3004));
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3048));
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3004));
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3052));
            rows = stock.ExecuteSql(stringBuilder.ToString());

            if (rows < 0)
                return result;

            stringBuilder.Length = 0;
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3056));
            rows = stock.ExecuteSql(stringBuilder.ToString());

            if (rows < 0)
                return result;

            // This extra statement runs only when editionname equals one of six listed values; for
            // any other edition the step is skipped and does not affect the result.
            if (editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14336) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(556) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(568) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(572) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(576) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(560))
            {
                stringBuilder.Length = 0;
                stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14340));
                rows = stock.ExecuteSql(stringBuilder.ToString());

                if (rows < 0)
                    return result;
            }

            // A fresh builder holds the last statement. Its row count is not checked, so the
            // method returns true once this call returns.
            stringBuilder = new StringBuilder();
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14344));
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3068));
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(8492));
            stock.ExecuteSql(stringBuilder.ToString());
            return true;
        }

        /// <summary>
        /// Its parameter order differs from the method above, with the helper first. It runs one
        /// batch built from six pieces, one of them holding the current local time. It then needs
        /// one table run to succeed, and for two name values a second one, returning false at the
        /// first failure and true otherwise.
        /// </summary>
        public static bool Belrator_BasicInfoData_ERPV3II90(Maticsoft.DBUtility.DbHelperSQL stock, string name)
        {
            int rows = -1;
            bool result = false;
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3076));
            // The timestamp is DateTime.Now, local time of the running machine, formatted with the
            // pattern text from key 2744 and wrapped between two fixed pieces.
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14348) + DateTime.Now.ToString(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(2744)) + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(948));
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14352));
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14356));
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3104));
            stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14360));
            // A negative count from the batch stops the method before any table run starts.
            rows = stock.ExecuteSql(stringBuilder.ToString());

            if (rows < 0)
                return result;

            new Dictionary<string, object>();

            // sql_table_run reports success as a bool, and false here makes the method return
            // false.
            if (!stock.sql_table_run(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3116)))
                return result;

            // Only two name values need this second table run; for every other name the method
            // succeeds after the first one.
            if (name == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(560) || name == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(564))
            {
                new Dictionary<string, object>();

                if (!stock.sql_table_run(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14364)))
                    return result;
            }

            return true;
        }

        /// <summary>
        /// Copies a series of query results into SQLite. Each call passes stock, the query text, a
        /// target name, connectstr and EditionName to SQLiteDataFill. The lowercase editionname
        /// only chooses queries, while EditionName is passed through unchanged. BasicInfoType is
        /// read at indexes 1 to 6, so it needs at least seven elements or an
        /// IndexOutOfRangeException is thrown, and index 0 is never read. Blocks without a flag
        /// always run.
        /// </summary>
        public static bool SQLServerReadToSQLite_ERPV3II90(string editionname, Maticsoft.DBUtility.DbHelperSQL stock, bool[] BasicInfoType, string connectstr, string EditionName)
        {
            string cmdText = "";
            bool result = false;

            // One edition value chooses a different pair of queries. Either way the same two
            // targets, keys 3132 and 3124, are filled in the same order.
            if (editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(548))
            {
                cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14368);
                result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3132), connectstr, EditionName);

                if (!result)
                    return false;

                cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14372);
                result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3124), connectstr, EditionName);

                if (!result)
                    return false;
            }
            else
            {
                cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14376);
                result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3132), connectstr, EditionName);

                if (!result)
                    return false;

                cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14380);
                result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3124), connectstr, EditionName);

                if (!result)
                    return false;
            }

            // This fill runs for every edition and every flag setting, before any flag is checked.
            cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14384);
            result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(7536), connectstr, EditionName);

            if (!result)
                return false;

            // The block for flag 1 fills three targets, two of them in 1000-row pages when their
            // row count is large.
            if (BasicInfoType[1])
            {
                // This test excludes three edition values, 572, 576 and 560, while the later flag
                // blocks also include 564. So edition 564 takes the key-14392 query here but the
                // first branch in those blocks.
                if (!(editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(572)) && !(editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(576)) && !(editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(560)))
                {
                    cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14392);
                    result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3140), connectstr, EditionName);

                    if (!result)
                        return false;
                }
                else
                {
                    cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14388);
                    result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3140), connectstr, EditionName);

                    if (!result)
                        return false;
                }

                cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(7544);
                // sqltoname returns column 0 of the count query as text. Convert.ToInt32 turns a
                // null result into 0 and throws FormatException on text that is not an integer.
                string text = stock.sqltoname(cmdText, 0);
                int num = Convert.ToInt32(text);

                // Counts below 1000, including 0, use one unpaged query; larger counts are read in
                // pages of 1000.
                if (num < 1000)
                {
                    cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14300);
                    result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3148), connectstr, EditionName);

                    if (!result)
                        return false;
                }
                else
                {
                    // The page count is rounded up by comparing the float quotient with its
                    // truncated value. For example, num = 2500 gives 2.5, which is not whole, so
                    // pages becomes 3.5 and the loop runs (int)3.5 = 3 times with offsets 0, 1000
                    // and 2000. num = 2000 gives exactly 2.0, so there are two pages.
                    float pages = num / 1000f;

                    if ((int)pages != num / 1000f)
                        pages += 1f;

                    for (int i = 0; i < (int)pages; i++)
                    {
                        int offset = i * 1000;
                        // The offset is placed between two fixed pieces. Every page is filled into
                        // the same target, key 3148, so SQLiteDataFill is called once per page for
                        // one target, and a failed page stops the whole method.
                        cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14396) + offset + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(7556);
                        result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3148), connectstr, EditionName);

                        if (!result)
                            return false;
                    }
                }

                // A second count drives the same paging pattern for target 8996, using its own
                // query pieces, keys 14408 and 14412.
                cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14400);
                string text2 = stock.sqltoname(cmdText, 0);
                int num4 = Convert.ToInt32(text2);

                if (num4 < 1000)
                {
                    cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14404);
                    result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(8996), connectstr, EditionName);

                    if (!result)
                        return false;
                }
                else
                {
                    float pages = num4 / 1000f;

                    if ((int)pages != num4 / 1000f)
                        pages += 1f;

                    for (int i = 0; i < (int)pages; i++)
                    {
                        int offset = i * 1000;
                        cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14408) + offset + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14412);
                        result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(8996), connectstr, EditionName);

                        if (!result)
                            return false;
                    }
                }

                // This fill is the last in the flag 1 block and is not paged.
                cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14416);
                result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3156), connectstr, EditionName);

                if (!result)
                    return false;
            }

            // Flags 2 to 5 each fill one target. The query chosen depends on whether editionname
            // is one of four values, 572, 576, 560 or 564.
            if (BasicInfoType[2])
            {
                if (editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(572) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(576) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(560) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(564))
                {
                    cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14420);
                }
                else
                {
                    cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14424);
                }

                result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3164), connectstr, EditionName);

                if (!result)
                    return false;
            }

            // This fill sits between the flag 2 and flag 3 blocks and runs whatever the flags say.
            cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(7584);
            result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(7588), connectstr, EditionName);

            if (!result)
                return false;

            // Same choice between two queries as for flag 2, filling the key-3172 target.
            if (BasicInfoType[3])
            {
                if (editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(572) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(576) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(560) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(564))
                {
                    cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14428);
                }
                else
                {
                    cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14432);
                }

                result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3172), connectstr, EditionName);

                if (!result)
                    return false;
            }

            // Flag 4 follows the same pattern for the key-3180 target.
            if (BasicInfoType[4])
            {
                if (editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(572) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(576) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(560) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(564))
                {
                    cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14436);
                }
                else
                {
                    cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14440);
                }

                result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3180), connectstr, EditionName);

                if (!result)
                    return false;
            }

            // Flag 5 follows the same pattern for the key-3188 target.
            if (BasicInfoType[5])
            {
                if (editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(572) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(576) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(560) || editionname == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(564))
                {
                    cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14444);
                }
                else
                {
                    cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14448);
                }

                result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3188), connectstr, EditionName);

                if (!result)
                    return false;
            }

            // Flag 6 builds its query from fixed pieces instead of one lookup. Whether the extra
            // key-14476 piece is included depends on a value read from stock just before.
            if (BasicInfoType[6])
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14452));
                stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14456));
                stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14460));
                stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14464));
                stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14468));
                stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14472));

                // The key-2028 query runs against stock, and only when its first column differs
                // from the key-2032 text is the extra piece appended. The pieces after it are
                // appended in both cases.
                if (stock.sqltoname(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(2028), 0) != YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(2032))
                {
                    stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14476));
                }

                stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14480));
                stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14484));
                stringBuilder.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14488));
                result = SQLiteFill.SQLiteDataFill(stock, stringBuilder.ToString(), YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3196), connectstr, EditionName);

                if (!result)
                    return false;
            }

            // These last three fills run every time, regardless of flags or edition.
            cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(7192);
            result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3204), connectstr, EditionName);

            if (!result)
                return false;

            cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(7180);
            result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(3212), connectstr, EditionName);

            if (!result)
                return false;

            cmdText = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(14492);
            result = SQLiteFill.SQLiteDataFill(stock, cmdText, YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(8556), connectstr, EditionName);

            if (!result)
                return false;

            // Every failure returned false earlier, so result is true whenever control reaches
            // this line.
            return result;
        }
    }
}
