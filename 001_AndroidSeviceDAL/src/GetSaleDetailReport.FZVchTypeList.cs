/*
 * Two report queries that each return a DataTable chosen by an edition name. Each method fills its
 * own static map on first use, sending eleven edition strings to indices 0 to 10, and the index
 * picks the query path. GetFZVchTypeList sends indices 0 to 4 to stock.sql_table_erpfz with a
 * named parameter dictionary, and sends 5 to 10 to stock.sql_table with SQL text built from fixed
 * fragments. GetFZVchTypeListDetail builds one SQL text for every listed edition and embeds
 * Vchcode and PtypeId through EscapeSqlText. A null or unlisted edition returns an empty table,
 * and a true result from EncodedStrings.Check returns null.
 */
namespace AndroidSevice.DAL
{
    using AndroidSevice.Common;
    using Maticsoft.DBUtility;
    using EncodedStrings = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Text;

    public partial class GetSaleDetailReport
    {
        /// <summary>
        /// Static, so once filled the map is shared by all instances. Both maps hold the same keys
        /// and indices but are filled and kept apart.
        /// </summary>
        private static Dictionary<string, int> fzVchTypeListEditions;
        private static Dictionary<string, int> fzVchTypeListDetailEditions;

        /// <summary>
        /// The result is null when Check(1692) is true. It is an empty DataTable when EditionName
        /// is null or unlisted, and otherwise it is the query result.
        /// </summary>
        public DataTable GetFZVchTypeList(string EditionName, DbHelperSQL stock, string BeginDate, string EndDate, string Number, string Etypeid, string Btypeid, string Ktypeid, string Ktypeid2, string PtypeId, string BranchId, string BranchId2)
        {
            DataTable dataTable = null;
            if (!EncodedStrings.Check(1692))
            {
                dataTable = new DataTable();
                StringBuilder builder = new StringBuilder();
                string key = EditionName;
                if (key != null)
                {
                    // The collection initializer calls Add, so two equal keys from Get would throw
                    // ArgumentException here.
                    if (fzVchTypeListEditions == null)
                    {
                        Dictionary<string, int> dictionary = new Dictionary<string, int>(11) {
                            { EncodedStrings.Get(780), 0 },
                            { EncodedStrings.Get(784), 1 },
                            { EncodedStrings.Get(788), 2 },
                            { EncodedStrings.Get(792), 3 },
                            { EncodedStrings.Get(796), 4 },
                            { EncodedStrings.Get(756), 5 },
                            { EncodedStrings.Get(760), 6 },
                            { EncodedStrings.Get(764), 7 },
                            { EncodedStrings.Get(768), 8 },
                            { EncodedStrings.Get(772), 9 },
                            { EncodedStrings.Get(776), 10 }
                        };
                        fzVchTypeListEditions = dictionary;
                    }
                    // An unlisted edition matches nothing and leaves the empty table created
                    // above.
                    if (fzVchTypeListEditions.TryGetValue(key, out int num))
                    {
                        switch (num)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            {
                                // Only BeginDate, EndDate, BranchId and BranchId2 come from the
                                // caller. Every other entry is either an empty string or a fixed
                                // value from Get.
                                Dictionary<string, object> param = new Dictionary<string, object>();
                                param[EncodedStrings.Get(26588)] = EncodedStrings.Get(26592);
                                param[EncodedStrings.Get(26596)] = BeginDate;
                                param[EncodedStrings.Get(2272)] = EndDate;
                                param[EncodedStrings.Get(26600)] = "";
                                param[EncodedStrings.Get(11696)] = "";
                                param[EncodedStrings.Get(4908)] = "";
                                param[EncodedStrings.Get(4912)] = "";
                                param[EncodedStrings.Get(26604)] = "";
                                param[EncodedStrings.Get(26608)] = "";
                                param[EncodedStrings.Get(26612)] = EncodedStrings.Get(2032);
                                param[EncodedStrings.Get(16160)] = BranchId;
                                param[EncodedStrings.Get(26616)] = BranchId2;
                                param[EncodedStrings.Get(26620)] = EncodedStrings.Get(2032);
                                param[EncodedStrings.Get(26624)] = EncodedStrings.Get(976);
                                param[EncodedStrings.Get(16176)] = EncodedStrings.Get(1088);
                                param[EncodedStrings.Get(26628)] = "";
                                param[EncodedStrings.Get(26632)] = EncodedStrings.Get(976);
                                param[EncodedStrings.Get(26636)] = EncodedStrings.Get(976);
                                // DataTable.Copy gives a separate table with the same schema and
                                // rows, so the returned table is not the one returned by
                                // sql_table_erpfz.
                                dataTable = stock.sql_table_erpfz(EncodedStrings.Get(26640), dataTable, param).Copy();
                                break;
                            }
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                                // The ten fragments are joined with no separator into a single
                                // statement. None of the method's arguments enter it, so all six
                                // editions run identical SQL.
                                builder.Append(EncodedStrings.Get(26644));
                                builder.Append(EncodedStrings.Get(26648));
                                builder.Append(EncodedStrings.Get(26652));
                                builder.Append(EncodedStrings.Get(26656));
                                builder.Append(EncodedStrings.Get(26660));
                                builder.Append(EncodedStrings.Get(26664));
                                builder.Append(EncodedStrings.Get(26668));
                                builder.Append(EncodedStrings.Get(26672));
                                builder.Append(EncodedStrings.Get(26676));
                                builder.Append(EncodedStrings.Get(26680));
                                dataTable = stock.sql_table(builder.ToString(), dataTable);
                                break;
                        }
                    }
                }
            }
            return dataTable;
        }

        /// <summary>
        /// The result is null when Check(1696) is true. It is an empty table for a null or unlisted
        /// edition, and otherwise it holds the detail rows.
        /// </summary>
        public DataTable GetFZVchTypeListDetail(string EditionName, DbHelperSQL stock, string Vchcode, string PtypeId)
        {
            DataTable dataTable = null;
            // The builder stays null when the check is true, and it stays empty when no edition
            // matches. In both cases the guard at the end skips the query.
            StringBuilder builder = null;
            if (!EncodedStrings.Check(1696))
            {
                dataTable = new DataTable();
                builder = new StringBuilder();
                string key = EditionName;
                if (key != null)
                {
                    if (fzVchTypeListDetailEditions == null)
                    {
                        Dictionary<string, int> dictionary = new Dictionary<string, int>(11) {
                            { EncodedStrings.Get(780), 0 },
                            { EncodedStrings.Get(784), 1 },
                            { EncodedStrings.Get(788), 2 },
                            { EncodedStrings.Get(792), 3 },
                            { EncodedStrings.Get(796), 4 },
                            { EncodedStrings.Get(756), 5 },
                            { EncodedStrings.Get(760), 6 },
                            { EncodedStrings.Get(764), 7 },
                            { EncodedStrings.Get(768), 8 },
                            { EncodedStrings.Get(772), 9 },
                            { EncodedStrings.Get(776), 10 }
                        };
                        fzVchTypeListDetailEditions = dictionary;
                    }
                    if (fzVchTypeListDetailEditions.TryGetValue(key, out int num))
                    {
                        // Every index from 0 to 10 takes the same branch, so any listed edition
                        // builds the same SQL.
                        switch (num)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                                builder.Append(EncodedStrings.Get(26684));
                                builder.Append(EncodedStrings.Get(26688));
                                builder.Append(EncodedStrings.Get(26692));
                                // Both values are spliced as text between fixed fragments after
                                // escaping. For example, 12'3 becomes 12''3, which stays inside
                                // its quoted literal.
                                builder.Append(EncodedStrings.Get(26696)).Append(EscapeSqlText(Vchcode)).Append(EncodedStrings.Get(26700)).Append(EscapeSqlText(PtypeId)).Append(EncodedStrings.Get(2644));
                                break;
                        }
                    }
                }
            }
            // The database is queried only when SQL text was actually built.
            if (builder != null && builder.Length > 0)
                dataTable = stock.sql_table(builder.ToString(), dataTable);
            return dataTable;
        }

        /// <summary>
        /// Doubling each single quote keeps the value inside a quoted SQL literal, so O'Brien
        /// becomes O''Brien. A null value stays null, and StringBuilder.Append(null) adds nothing.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
