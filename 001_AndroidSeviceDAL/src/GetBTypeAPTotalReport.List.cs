/*
 * Builds one SQL SELECT over stock records, runs it through the supplied helper and returns the
 * resulting DataTable. Each record in a derived table RB is left-joined to lookups for warehouse,
 * layer, operator, goods info, bar codes, three levels of product type, memo, stamp and ware info.
 * EditionName picks a switch branch. Branches differ in the WHERE filter inside RB: by UserId, by
 * STypeID_ prefix, both or neither. They also differ in whether BTypeID_ "0" forces j to zero.
 * UserId and STypeID_ are quote-escaped once before the switch. Every branch then hands its text
 * to stock.sql_table.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类
	/// </summary>
	public partial class  GetBTypeAPTotalReport
	{
	    /// <summary>
	    /// Returns the stock listing for one edition. EditionName only selects the branch. UserId
	    /// and BNum control the operator filter, and STypeID_ supplies comma-separated type
	    /// prefixes. BTypeID_ is only compared with "0". j is written as a constant into every
	    /// row's XuHao column. STypeID_ must not be null in branches that call ToString on it,
	    /// because the escape step passes null through unchanged.
	    /// </summary>
	    public DataTable GetList(string EditionName, DbHelperSQL stock, string STypeID_, string BTypeID_, int j, string UserId, string BNum)
        {
            // Starts as an empty table, goes to sql_table together with the SQL text, and is
            // replaced by whatever table that call returns.
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();

            // No statement in the method reassigns wherePage1 or wherePage2, so they keep these
            // values in every branch. userPage1 is reassigned only inside the first case group.
            string wherePage1 = "";
            string wherePage2 = "";
            string userPage1 = "";

            // Escaping runs before the switch so every branch concatenates the escaped values. For
            // example, O'B becomes O''B, which stays inside one SQL string literal. BTypeID_ and
            // BNum are not escaped because they are only compared in C#, never written into the
            // SQL.
            UserId = EscapeSqlLiteral(UserId);
            STypeID_ = EscapeSqlLiteral(STypeID_);

            // The C# string switch matches exact text. A null or unlisted EditionName goes to the
            // default branch.
            switch (EditionName)
            {
                // All labels in this first group share one body. It filters by operator and by
                // type prefix, and unlike most other branches it does not reset j when BTypeID_ is
                // "0".
                case "北京商爱网络北京EDI金蝶明细(非普通版)":
                case "北京商爱网络北京EDI金蝶明细(v9)":
                case "北京商爱网络北京EDI金蝶明细(v11.0)":
                case "北京商爱网络北京EDI金蝶明细(v11.3)":
                case "北京商爱网络北京EDI金蝶明细(v11.3 5-三期)":
                case "北京商爱网络北京Jdy+Excel明细":

                case "北京商爱网络北京贸易版EDI金蝶明细(v12)":
                case "北京商爱网络北京贸易版EDI金蝶明细(v12.1)":
                case "北京商爱网络统计油库版金蝶明细":
                case "北京商爱网络统计油库版金蝶明细(v12.5)":
                case "北京商爱网络北京Jdy+Excel明细(v11.0库存明细)":
                case "北京商爱网络北京Jdy+Excel明细(v11.3 明细)":
                case "北京商爱网络北京Jdy+Excel明细(v12.3)":
                case "北京商爱网络北京Jdy+Excel明细(v12.4)":
                case "北京商爱网络北京Jdy+Excel明细(v12.5 明细)":
                case "北京商爱网络北京Jdy+Excel明细(v12.5 明细带?)":
                    userPage1 = "";
                    // userPage2 is declared here but is visible to the whole switch block, since
                    // C# switch sections share one declaration space. This is why later branches
                    // declare differently named copies such as userPag2 and userPa2.
                    string userPage2 = "";
                    // UserId "2", or BNum "F" for any other user, turns the operator filter into
                    // "1=1", which keeps every row. In that case the operator expression in the
                    // select list becomes an empty string literal.
                    if (UserId == "2")
                    {
                        userPage2 = "1=1";
                        userPage1 = "''";
                    }
                    else
                    {
                        if (BNum == "F")
                        {
                            userPage2 = "1=1";
                            userPage1 = "''";
                        }
                        else
                        {
                            // The LIKE pattern has wildcards on both sides, so it matches any
                            // value that contains UserId. For example, UserId "5" matches "15" and
                            // "52".
                            userPage2 = " a.shopid like '%" + UserId + "%'";
                            userPage1 = "CZ.CZY_NAME like '%" + UserId + "%'";
                        }
                    }

                    // Holds the type-prefix condition appended after userPage2. Every form it
                    // takes begins with " and", so it can follow the operator filter directly.
                    string STypeID_cond_s = "";


                    // A blank STypeID_ is used as it stands. For "" the pattern is '%', which
                    // matches every non-null STypeID. Whitespace is not trimmed here, so "  "
                    // produces the pattern '  %'.
                    if (STypeID_.ToString().Trim() == "")
                    {
                        STypeID_cond_s = " and STypeID like '" + STypeID_ + "%' ";
                    }
                    else
                    {
                        // The split does not trim pieces. "10, 20" yields the patterns '10%' and '
                        // 20%', and an empty piece, as in "10,,20", yields '%'. Input without a
                        // comma gives one piece and takes the single-pattern path.
                        string[] STypeID_s = STypeID_.Split(',');
                        if (STypeID_s.Length == 1)
                        {
                            STypeID_cond_s = " and STypeID like '" + STypeID_ + "%' ";
                        }
                        else
                        {
                            // The first piece opens with " and", and each later piece is joined
                            // with "or". "1,2,3" becomes " and STypeID like '1%' or STypeID like
                            // '2%' or STypeID like '3%'". The last piece has no trailing space, so
                            // the next appended text follows the closing quote directly.
                            for (int i = 0; i < STypeID_s.Length; i++)
                            {
                                if (i == 0)
                                {
                                    STypeID_cond_s += " and STypeID like '" + STypeID_s[i] + "%' ";
                                }
                                else if (i == STypeID_s.Length - 1)
                                {
                                    STypeID_cond_s += "or STypeID like '" + STypeID_s[i] + "%'";
                                }
                                else
                                {
                                    STypeID_cond_s += "or STypeID like '" + STypeID_s[i] + "%' ";
                                }
                            }
                        }
                    }

                    // AppendFormat is called with no arguments, so these literals act like Append.
                    // If a brace were added to them, it would be parsed as a format item and throw
                    // FormatException.
                    strSql.AppendFormat(" SELECT CK.CK_NAME,LY.LY_NAME,P1.NAME AS STypeName1,P2.NAME AS STypeName2,P3.NAME AS STypeName3, BC.NAME AS BCName,BI.NAME AS BName,");
                    strSql.AppendFormat("   BI.BARCODE AS BARBig,BCS.BARCODE AS BARSmall,WI.NAME AS WAREName,CZ.CZY_NAME AS CZYName,");
                    // j is turned into text and wrapped in quotes, so XuHao is a string column
                    // with the same value on every row. For example, j = 3 gives '3' AS XuHao.
                    strSql.AppendFormat("    BM.memo AS BMemo,RB.RSORT AS DDate,BI.BKZQ,RB.SHPH AS PH,JS.GOODNO,js.DEPOTID,BI.BID,RB.SID,'" + j + "' AS XuHao,");
                    strSql.AppendFormat("    BI.BNAME AS BNameXX,P3.NAME AS STypeName3XX,'' AS GYSName,");
                    // Whatever userPage1 holds, either '' or the LIKE text, is spliced into the
                    // select list as the expression for a second CZYName column. STypeName1 and
                    // STypeName2 are also named a second time here.
                    strSql.Append("    '' AS STypeName1,  " + wherePage1 + "  AS STypeName2,  " + userPage1 + "  AS CZYName,");
                    // The parent type ids are derived by prefix. STypeID "1234567" gives STypeID1
                    // "10000" (first character plus four zeros) and STypeID2 "1234000" (first four
                    // characters plus three zeros). The P1 and P2 joins below match on these same
                    // expressions.
                    strSql.AppendFormat("    left(bi.STypeID,1)+'0000' as STypeID1,left(bi.STypeID,4)+'000' as STypeID2,bi.STypeID  ");
                    strSql.AppendFormat(" ,'' as bigpoppard,'' as smallpoppard");
                    strSql.AppendFormat(" ,'' as BigName,'' as SmallName");
                    // RB takes its rows from TB_STOCK joined to TB_RSORT. The RSORT name is
                    // carried out as RSORT and exposed by the outer select as DDate.
                    strSql.Append("  FROM (  SELECT   S.BID , S.SID As Sid ,S.SID, S.NUM , S.BCNT , S.SMCNT , S.NSPENUM, S.GROUPNUM, S.BADATE, S.BBDATE,RS.NAME As RSORT,S.NAME,S.SHPH,S.CK_ID ,S.CZY_ID ");
                    // With the bypass values, the filter reads "1=1 and STypeID like '%' AND S.BID
                    // Is Not Null". Rows without a BID are always excluded.
                    strSql.Append(" FROM TB_STOCK S, TB_RSORT RS Where (S.RSORTID = RS.RID) and " + userPage2 + STypeID_cond_s + "AND S.BID Is Not Null  ) ");
                    // Every join is a LEFT OUTER JOIN, so each RB row survives even when a lookup
                    // has no match, and that lookup's columns come back NULL. A lookup with
                    // several matches, such as several bar code series for one BID or several
                    // stamps for one SID, repeats the RB row once per match.
                    strSql.Append(" AS RB LEFT OUTER JOIN TB_CKINFO CK ON (RB.CK_ID = CK.CK_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_LAYER LY ON (RB.LayerID = LY.LY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_CZY CZ ON (RB.CZY_ID = CZ.CZY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BINFO BI ON (RB.BID = BI.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BCODE BC ON (BI.CODEID = BC.CODEID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_PTYPE P3 ON (BI.STypeID = P3.ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BMEMO BM ON (RB.BID = BM.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BCODE_SERIES BCS ON (BI.BID = BCS.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_JSTAMP JS ON (RB.SID = JS.SID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_LAYER LY2 ON (JS.DEPOTID = LY2.LY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_WAREINFO WI ON (WI.WAREID = RB.CK_ID) ");
                    // P1 and P2 are TB_PTYPE restricted to LEV 1 and LEV 2. They are joined on the
                    // derived parent ids, so STypeName1 and STypeName2 come from the level-one and
                    // level-two ancestors of the goods' type.
                    strSql.Append(" LEFT OUTER JOIN (SELECT TYP.ID, TYP.BarCode, TYP.LEV, TYP.NAME FROM TB_PTYPE AS TYP WHERE (TYP.LEV = 1)) AS P1 ON left(bi.STypeID,1)+'0000' = P1.ID ");
                    strSql.Append(" LEFT OUTER JOIN (SELECT TYP.ID, TYP.BarCode, TYP.LEV, TYP.NAME FROM TB_PTYPE AS TYP WHERE (TYP.LEV = 2)) AS P2 ON left(bi.STypeID,4)+'000' = P2.ID ");
                    // The newest SID comes first. Rows for the same SID are then grouped by stamp
                    // depot and batch, which keeps the rows that a multi-match join repeated next
                    // to each other.
                    strSql.Append(" ORDER BY RB.SID DESC, JS.DEPOTID, RB.SHPH");
                    break;

                // This second group applies no operator or type filter. The WHERE keeps only the
                // join condition and the BID test, so every stock row with a BID is listed
                // whatever UserId, BNum or STypeID_ hold.
                case "北京商爱网络北京Mysql统计油库版本明细":
                case "北京商爱网络北京客户通明细":

                case "洛阳信联明细":
                case "洛阳信联苗木明细":
                case "洛阳信联苗木和初中版本明细":

                case "湖南智邦明细":
                case "湖南智邦明细(v1.3)查询补货明细":
                case "湖南智邦明细(v1.3.6)":
                case "湖南智邦明细(v1.3.7)":
                case "湖南智邦明细(v1.3.8-1.3.9)":
                    if (STypeID_.ToString().Trim() == "")
                    {
                        STypeID_ = "";
                    }

                    // When BTypeID_ is exactly "0", j is overwritten before it is written into the
                    // SQL, so every row's XuHao becomes '0'.
                    if (BTypeID_ == "0")
                    {
                        j = 0;
                    }

                    strSql.Append(" SELECT CK.CK_NAME,LY.LY_NAME,P1.NAME AS STypeName1,P2.NAME AS STypeName2,P3.NAME AS STypeName3, BC.NAME AS BCName,BI.NAME AS BName,");
                    strSql.Append(" BI.BARCODE AS BARBig,BCS.BARCODE AS BARSmall,WI.NAME AS WAREName,CZ.CZY_NAME AS CZYName,");
                    strSql.Append(" BM.memo AS BMemo,RB.RSORT AS DDate,BI.BKZQ,RB.SHPH AS PH,JS.GOODNO, js.DEPOTID, BI.BID,RB.SID,'" + j + "' AS XuHao,");
                    strSql.Append(" BI.BNAME AS BNameXX,P3.NAME AS STypeName3XX,'' AS GYSName");
                    strSql.Append(" , '' as STypeName1,  " + wherePage1 + "  AS STypeName2,  " + userPage1 + "  AS CZYName ");
                    strSql.AppendFormat(" , left(bi.STypeID,1)+'0000' as STypeID1,left(bi.STypeID,4)+'000' as STypeID2,bi.STypeID ");
                    strSql.AppendFormat(" ,'' as bigpoppard,'' as smallpoppard");
                    strSql.AppendFormat(" ,'' as BigName,'' as SmallName");
                    strSql.Append(" FROM (  SELECT   S.BID , S.SID As Sid ,S.SID, S.NUM , S.BCNT , S.SMCNT , S.NSPENUM, S.GROUPNUM, S.BADATE, S.BBDATE,RS.NAME As RSORT,S.NAME,S.SHPH,S.CK_ID ,S.CZY_ID ");
                    strSql.Append(" FROM TB_STOCK S, TB_RSORT RS Where (S.RSORTID = RS.RID) AND S.BID Is Not Null  ) ");
                    strSql.Append(" AS RB LEFT OUTER JOIN TB_CKINFO CK ON (RB.CK_ID = CK.CK_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_LAYER LY ON (RB.LayerID = LY.LY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_CZY CZ ON (RB.CZY_ID = CZ.CZY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BINFO BI ON (RB.BID = BI.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BCODE BC ON (BI.CODEID = BC.CODEID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_PTYPE P3 ON (BI.STypeID = P3.ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BMEMO BM ON (RB.BID = BM.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BCODE_SERIES BCS ON (BI.BID = BCS.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_JSTAMP JS ON (RB.SID = JS.SID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_LAYER LY2 ON (JS.DEPOTID = LY2.LY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_WAREINFO WI ON (WI.WAREID = RB.CK_ID) ");
                    strSql.Append(" LEFT OUTER JOIN (SELECT TYP.ID, TYP.BarCode, TYP.LEV, TYP.NAME FROM TB_PTYPE AS TYP WHERE (TYP.LEV = 1)) AS P1 ON left(bi.STypeID,1)+'0000' = P1.ID ");
                    strSql.Append(" LEFT OUTER JOIN (SELECT TYP.ID, TYP.BarCode, TYP.LEV, TYP.NAME FROM TB_PTYPE AS TYP WHERE (TYP.LEV = 2)) AS P2 ON left(bi.STypeID,4)+'000' = P2.ID ");
                    strSql.Append(" ORDER BY RB.SID DESC, JS.DEPOTID, RB.SHPH");
                    break;
                // This single edition filters by type prefix only. It builds its own copy of the
                // prefix condition and applies no UserId or BNum filter.
                case "北京商爱网络庆楠-DMIS明细":
                    // Whitespace-only input is reset to "" first, so the blank path below produces
                    // the pattern '%' rather than a pattern that keeps the spaces.
                    if (STypeID_.ToString().Trim() == "")
                    {
                        STypeID_ = "";
                    }
                    string DMISSTypeID_cond_s = "";


                    if (STypeID_.ToString().Trim() == "")
                    {
                        DMISSTypeID_cond_s = " and STypeID like '" + STypeID_ + "%' ";
                    }
                    else
                    {
                        string[] STypeID_s = STypeID_.Split(',');
                        if (STypeID_s.Length == 1)
                        {
                            DMISSTypeID_cond_s = " and STypeID like '" + STypeID_ + "%' ";
                        }
                        else
                        {
                            for (int i = 0; i < STypeID_s.Length; i++)
                            {
                                if (i == 0)
                                {
                                    DMISSTypeID_cond_s += " and STypeID like '" + STypeID_s[i] + "%' ";
                                }
                                else if (i == STypeID_s.Length - 1)
                                {
                                    DMISSTypeID_cond_s += "or STypeID like '" + STypeID_s[i] + "%'";
                                }
                                else
                                {
                                    DMISSTypeID_cond_s += "or STypeID like '" + STypeID_s[i] + "%' ";
                                }
                            }
                        }
                    }
                    if (BTypeID_ == "0")
                    {
                        j = 0;
                    }
                    
                    strSql.Append(" SELECT CK.CK_NAME,LY.LY_NAME,P1.NAME AS STypeName1,P2.NAME AS STypeName2,P3.NAME AS STypeName3, BC.NAME AS BCName,BI.NAME AS BName,");
                    strSql.Append(" BI.BARCODE AS BARBig,BCS.BARCODE AS BARSmall,WI.NAME AS WAREName,CZ.CZY_NAME AS CZYName,");
                    strSql.Append(" BM.memo AS BMemo,RB.RSORT AS DDate,BI.BKZQ,RB.SHPH AS PH,JS.GOODNO, js.DEPOTID, BI.BID,RB.SID,'" + j + "' AS XuHao,");
                    strSql.Append(" BI.BNAME AS BNameXX,P3.NAME AS STypeName3XX,'' AS GYSName");
                    strSql.Append(" , '' as STypeName1,  " + wherePage1 + "  AS STypeName2,  " + userPage1 + "  AS CZYName ");
                    strSql.AppendFormat(" , left(bi.STypeID,1)+'0000' as STypeID1,left(bi.STypeID,4)+'000' as STypeID2,bi.STypeID ");
                    strSql.AppendFormat(" ,'' as bigpoppard,'' as smallpoppard");
                    strSql.AppendFormat(" ,'' as BigName,'' as SmallName");
                    strSql.Append(" FROM (  SELECT   S.BID , S.SID As Sid ,S.SID, S.NUM , S.BCNT , S.SMCNT , S.NSPENUM, S.GROUPNUM, S.BADATE, S.BBDATE,RS.NAME As RSORT,S.NAME,S.SHPH,S.CK_ID ,S.CZY_ID ");
                    // The prefix condition starts with " and", so it follows the join condition
                    // directly without any operator filter in between.
                    strSql.Append(" FROM TB_STOCK S, TB_RSORT RS Where (S.RSORTID = RS.RID) " + DMISSTypeID_cond_s + " AND S.BID Is Not Null  ) ");
                    strSql.Append(" AS RB LEFT OUTER JOIN TB_CKINFO CK ON (RB.CK_ID = CK.CK_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_LAYER LY ON (RB.LayerID = LY.LY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_CZY CZ ON (RB.CZY_ID = CZ.CZY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BINFO BI ON (RB.BID = BI.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BCODE BC ON (BI.CODEID = BC.CODEID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_PTYPE P3 ON (BI.STypeID = P3.ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BMEMO BM ON (RB.BID = BM.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BCODE_SERIES BCS ON (BI.BID = BCS.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_JSTAMP JS ON (RB.SID = JS.SID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_LAYER LY2 ON (JS.DEPOTID = LY2.LY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_WAREINFO WI ON (WI.WAREID = RB.CK_ID) ");
                    strSql.Append(" LEFT OUTER JOIN (SELECT TYP.ID, TYP.BarCode, TYP.LEV, TYP.NAME FROM TB_PTYPE AS TYP WHERE (TYP.LEV = 1)) AS P1 ON left(bi.STypeID,1)+'0000' = P1.ID ");
                    strSql.Append(" LEFT OUTER JOIN (SELECT TYP.ID, TYP.BarCode, TYP.LEV, TYP.NAME FROM TB_PTYPE AS TYP WHERE (TYP.LEV = 2)) AS P2 ON left(bi.STypeID,4)+'000' = P2.ID ");
                    strSql.Append(" ORDER BY RB.SID DESC, JS.DEPOTID, RB.SHPH");
                    break;

                // This group filters by operator only. It writes a literal '' as its second
                // STypeName2 column and has no type-prefix condition.
                case "北京商爱网络北京酒水明细&北京超市明细":
                case "北京商爱网络北京酒水明细":
                case "北京商爱网络北京超市明细":
                    // These names differ from userPage2 because all switch sections share one
                    // scope, and a second declaration of the same name would not compile.
                    string userPag1 = "";
                    string userPag2 = "";
                    // Same rule as the first group: UserId "2", or BNum "F", keeps every row, and
                    // any other UserId is matched as a substring.
                    if (UserId == "2")
                    {
                        userPag2 = "1=1";
                        userPag1 = "''";
                    }
                    else
                    {
                        if (BNum == "F")
                        {
                            userPag2 = "1=1";
                            userPag1 = "''";
                        }
                        else
                        {
                            userPag2 = " a.shopid like '%" + UserId + "%'";
                            userPag1 = "CZ.CZY_NAME like '%" + UserId + "%'";
                        }
                    }
                    // As in the other branches that check it, BTypeID_ "0" forces the XuHao value
                    // to '0' on every row.
                    if (BTypeID_ == "0")
                    {
                        j = 0;
                    }

                    strSql.Append(" SELECT CK.CK_NAME,LY.LY_NAME,P1.NAME AS STypeName1,P2.NAME AS STypeName2,P3.NAME AS STypeName3, BC.NAME AS BCName,BI.NAME AS BName,");
                    strSql.Append(" BI.BARCODE AS BARBig,BCS.BARCODE AS BARSmall,WI.NAME AS WAREName,CZ.CZY_NAME AS CZYName,");
                    strSql.Append(" BM.memo AS BMemo,RB.RSORT AS DDate,BI.BKZQ,RB.SHPH AS PH,JS.GOODNO, js.DEPOTID, BI.BID,RB.SID,'" + j + "' AS XuHao,");
                    strSql.Append(" BI.BNAME AS BNameXX,P3.NAME AS STypeName3XX,'' AS GYSName");
                    strSql.Append(" , '' as STypeName1,'' AS STypeName2,  " + userPag1 + "  AS CZYName ");
                    strSql.AppendFormat(" , left(bi.STypeID,1)+'0000' as STypeID1,left(bi.STypeID,4)+'000' as STypeID2,bi.STypeID ");
                    strSql.AppendFormat(" ,'' as bigpoppard,'' as smallpoppard");
                    strSql.AppendFormat(" ,'' as BigName,'' as SmallName");
                    strSql.Append(" FROM (  SELECT   S.BID , S.SID As Sid ,S.SID, S.NUM , S.BCNT , S.SMCNT , S.NSPENUM, S.GROUPNUM, S.BADATE, S.BBDATE,RS.NAME As RSORT,S.NAME,S.SHPH,S.CK_ID ,S.CZY_ID ");
                    // The operator condition sits between two AND keywords, so it must be a
                    // complete predicate, either "1=1" or the LIKE test.
                    strSql.Append(" FROM TB_STOCK S, TB_RSORT RS Where (S.RSORTID = RS.RID) AND " + userPag2 + " AND S.BID Is Not Null  ) ");
                    strSql.Append(" AS RB LEFT OUTER JOIN TB_CKINFO CK ON (RB.CK_ID = CK.CK_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_LAYER LY ON (RB.LayerID = LY.LY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_CZY CZ ON (RB.CZY_ID = CZ.CZY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BINFO BI ON (RB.BID = BI.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BCODE BC ON (BI.CODEID = BC.CODEID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_PTYPE P3 ON (BI.STypeID = P3.ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BMEMO BM ON (RB.BID = BM.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BCODE_SERIES BCS ON (BI.BID = BCS.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_JSTAMP JS ON (RB.SID = JS.SID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_LAYER LY2 ON (JS.DEPOTID = LY2.LY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_WAREINFO WI ON (WI.WAREID = RB.CK_ID) ");
                    strSql.Append(" LEFT OUTER JOIN (SELECT TYP.ID, TYP.BarCode, TYP.LEV, TYP.NAME FROM TB_PTYPE AS TYP WHERE (TYP.LEV = 1)) AS P1 ON left(bi.STypeID,1)+'0000' = P1.ID ");
                    strSql.Append(" LEFT OUTER JOIN (SELECT TYP.ID, TYP.BarCode, TYP.LEV, TYP.NAME FROM TB_PTYPE AS TYP WHERE (TYP.LEV = 2)) AS P2 ON left(bi.STypeID,4)+'000' = P2.ID ");
                    strSql.Append(" ORDER BY RB.SID DESC, JS.DEPOTID, RB.SHPH");
                    break;

                // This edition and the two single-label cases after it share one shape. Only
                // UserId "1316" bypasses the operator filter, BNum is not consulted, there is no
                // type-prefix filter, and j is used as passed in.
                case "洛阳信联云仓库明细":
                    string userPa1 = "";
                    string userPa2 = "";
                    // Any UserId other than "1316", including "2", gets the substring LIKE filter
                    // here.
                    if (UserId == "1316")
                    {
                        userPa2 = "1=1";
                        userPa1 = "''";
                    }
                    else
                    {
                        userPa2 = " a.shopid like '%" + UserId + "%'";
                        userPa1 = "CZ.CZY_NAME like '%" + UserId + "%'";
                    }
                    strSql.Append(" SELECT CK.CK_NAME,LY.LY_NAME,P1.NAME AS STypeName1,P2.NAME AS STypeName2,P3.NAME AS STypeName3, BC.NAME AS BCName,BI.NAME AS BName,");
                    strSql.Append(" BI.BARCODE AS BARBig,BCS.BARCODE AS BARSmall,WI.NAME AS WAREName,CZ.CZY_NAME AS CZYName,");
                    strSql.Append(" BM.memo AS BMemo,RB.RSORT AS DDate,BI.BKZQ,RB.SHPH AS PH,JS.GOODNO, js.DEPOTID, BI.BID,RB.SID,'" + j + "' AS XuHao,");
                    strSql.Append(" BI.BNAME AS BNameXX,P3.NAME AS STypeName3XX,'' AS GYSName");
                    strSql.Append(" , '' as STypeName1,'' AS STypeName2,  " + userPa1 + "  AS CZYName ");
                    strSql.AppendFormat(" , left(bi.STypeID,1)+'0000' as STypeID1,left(bi.STypeID,4)+'000' as STypeID2,bi.STypeID ");
                    strSql.AppendFormat(" ,'' as bigpoppard,'' as smallpoppard");
                    strSql.AppendFormat(" ,'' as BigName,'' as SmallName");
                    strSql.Append(" FROM (  SELECT   S.BID , S.SID As Sid ,S.SID, S.NUM , S.BCNT , S.SMCNT , S.NSPENUM, S.GROUPNUM, S.BADATE, S.BBDATE,RS.NAME As RSORT,S.NAME,S.SHPH,S.CK_ID ,S.CZY_ID ");
                    // The operator condition chosen above is the only filter besides the join
                    // condition and the BID test.
                    strSql.Append(" FROM TB_STOCK S, TB_RSORT RS Where (S.RSORTID = RS.RID) AND " + userPa2 + " AND S.BID Is Not Null  ) ");
                    strSql.Append(" AS RB LEFT OUTER JOIN TB_CKINFO CK ON (RB.CK_ID = CK.CK_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_LAYER LY ON (RB.LayerID = LY.LY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_CZY CZ ON (RB.CZY_ID = CZ.CZY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BINFO BI ON (RB.BID = BI.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BCODE BC ON (BI.CODEID = BC.CODEID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_PTYPE P3 ON (BI.STypeID = P3.ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BMEMO BM ON (RB.BID = BM.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BCODE_SERIES BCS ON (BI.BID = BCS.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_JSTAMP JS ON (RB.SID = JS.SID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_LAYER LY2 ON (JS.DEPOTID = LY2.LY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_WAREINFO WI ON (WI.WAREID = RB.CK_ID) ");
                    strSql.Append(" LEFT OUTER JOIN (SELECT TYP.ID, TYP.BarCode, TYP.LEV, TYP.NAME FROM TB_PTYPE AS TYP WHERE (TYP.LEV = 1)) AS P1 ON left(bi.STypeID,1)+'0000' = P1.ID ");
                    strSql.Append(" LEFT OUTER JOIN (SELECT TYP.ID, TYP.BarCode, TYP.LEV, TYP.NAME FROM TB_PTYPE AS TYP WHERE (TYP.LEV = 2)) AS P2 ON left(bi.STypeID,4)+'000' = P2.ID ");
                    strSql.Append(" ORDER BY RB.SID DESC, JS.DEPOTID, RB.SHPH");
                    break;
                // Same rule as the branch above: only "1316" skips the operator filter, and j is
                // not reset.
                case "信联CKT-轿顶明细":
                    string userPac1 = "";
                    string userPac2 = "";
                    if (UserId == "1316")
                    {
                        userPac2 = "1=1";
                        userPac1 = "''";
                    }
                    else
                    {
                        userPac2 = " a.shopid like '%" + UserId + "%'";
                        userPac1 = "CZ.CZY_NAME like '%" + UserId + "%'";
                    }
                    strSql.Append(" SELECT CK.CK_NAME,LY.LY_NAME,P1.NAME AS STypeName1,P2.NAME AS STypeName2,P3.NAME AS STypeName3, BC.NAME AS BCName,BI.NAME AS BName,");
                    strSql.Append(" BI.BARCODE AS BARBig,BCS.BARCODE AS BARSmall,WI.NAME AS WAREName,CZ.CZY_NAME AS CZYName,");
                    strSql.Append(" BM.memo AS BMemo,RB.RSORT AS DDate,BI.BKZQ,RB.SHPH AS PH,JS.GOODNO, js.DEPOTID, BI.BID,RB.SID,'" + j + "' AS XuHao,");
                    strSql.Append(" BI.BNAME AS BNameXX,P3.NAME AS STypeName3XX,'' AS GYSName");
                    strSql.Append(" , '' as STypeName1,'' AS STypeName2,  " + userPac1 + "  AS CZYName ");
                    strSql.AppendFormat(" , left(bi.STypeID,1)+'0000' as STypeID1,left(bi.STypeID,4)+'000' as STypeID2,bi.STypeID ");
                    strSql.AppendFormat(" ,'' as bigpoppard,'' as smallpoppard");
                    strSql.AppendFormat(" ,'' as BigName,'' as SmallName");
                    strSql.Append(" FROM (  SELECT   S.BID , S.SID As Sid ,S.SID, S.NUM , S.BCNT , S.SMCNT , S.NSPENUM, S.GROUPNUM, S.BADATE, S.BBDATE,RS.NAME As RSORT,S.NAME,S.SHPH,S.CK_ID ,S.CZY_ID ");
                    strSql.Append(" FROM TB_STOCK S, TB_RSORT RS Where (S.RSORTID = RS.RID) AND " + userPac2 + " AND S.BID Is Not Null  ) ");
                    strSql.Append(" AS RB LEFT OUTER JOIN TB_CKINFO CK ON (RB.CK_ID = CK.CK_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_LAYER LY ON (RB.LayerID = LY.LY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_CZY CZ ON (RB.CZY_ID = CZ.CZY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BINFO BI ON (RB.BID = BI.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BCODE BC ON (BI.CODEID = BC.CODEID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_PTYPE P3 ON (BI.STypeID = P3.ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BMEMO BM ON (RB.BID = BM.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BCODE_SERIES BCS ON (BI.BID = BCS.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_JSTAMP JS ON (RB.SID = JS.SID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_LAYER LY2 ON (JS.DEPOTID = LY2.LY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_WAREINFO WI ON (WI.WAREID = RB.CK_ID) ");
                    strSql.Append(" LEFT OUTER JOIN (SELECT TYP.ID, TYP.BarCode, TYP.LEV, TYP.NAME FROM TB_PTYPE AS TYP WHERE (TYP.LEV = 1)) AS P1 ON left(bi.STypeID,1)+'0000' = P1.ID ");
                    strSql.Append(" LEFT OUTER JOIN (SELECT TYP.ID, TYP.BarCode, TYP.LEV, TYP.NAME FROM TB_PTYPE AS TYP WHERE (TYP.LEV = 2)) AS P2 ON left(bi.STypeID,4)+'000' = P2.ID ");
                    strSql.Append(" ORDER BY RB.SID DESC, JS.DEPOTID, RB.SHPH");
                    break;
                // Same rule again, with its own variable names because of the shared switch scope.
                case "信联DMIS0-明细出":
                    string userP1 = "";
                    string userP2 = "";
                    if (UserId == "1316")
                    {
                        userP2 = "1=1";
                        userP1 = "''";
                    }
                    else
                    {
                        userP2 = " a.shopid like '%" + UserId + "%'";
                        userP1 = "CZ.CZY_NAME like '%" + UserId + "%'";
                    }
                    strSql.Append(" SELECT CK.CK_NAME,LY.LY_NAME,P1.NAME AS STypeName1,P2.NAME AS STypeName2,P3.NAME AS STypeName3, BC.NAME AS BCName,BI.NAME AS BName,");
                    strSql.Append(" BI.BARCODE AS BARBig,BCS.BARCODE AS BARSmall,WI.NAME AS WAREName,CZ.CZY_NAME AS CZYName,");
                    strSql.Append(" BM.memo AS BMemo,RB.RSORT AS DDate,BI.BKZQ,RB.SHPH AS PH,JS.GOODNO, js.DEPOTID, BI.BID,RB.SID,'" + j + "' AS XuHao,");
                    strSql.Append(" BI.BNAME AS BNameXX,P3.NAME AS STypeName3XX,'' AS GYSName");
                    strSql.Append(" , '' as STypeName1,'' AS STypeName2,  " + userP1 + "  AS CZYName ");
                    strSql.AppendFormat(" , left(bi.STypeID,1)+'0000' as STypeID1,left(bi.STypeID,4)+'000' as STypeID2,bi.STypeID ");
                    strSql.AppendFormat(" ,'' as bigpoppard,'' as smallpoppard");
                    strSql.AppendFormat(" ,'' as BigName,'' as SmallName");
                    strSql.Append(" FROM (  SELECT   S.BID , S.SID As Sid ,S.SID, S.NUM , S.BCNT , S.SMCNT , S.NSPENUM, S.GROUPNUM, S.BADATE, S.BBDATE,RS.NAME As RSORT,S.NAME,S.SHPH,S.CK_ID ,S.CZY_ID ");
                    strSql.Append(" FROM TB_STOCK S, TB_RSORT RS Where (S.RSORTID = RS.RID) AND " + userP2 + "  AND S.BID Is Not Null  ) ");
                    strSql.Append(" AS RB LEFT OUTER JOIN TB_CKINFO CK ON (RB.CK_ID = CK.CK_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_LAYER LY ON (RB.LayerID = LY.LY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_CZY CZ ON (RB.CZY_ID = CZ.CZY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BINFO BI ON (RB.BID = BI.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BCODE BC ON (BI.CODEID = BC.CODEID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_PTYPE P3 ON (BI.STypeID = P3.ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BMEMO BM ON (RB.BID = BM.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BCODE_SERIES BCS ON (BI.BID = BCS.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_JSTAMP JS ON (RB.SID = JS.SID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_LAYER LY2 ON (JS.DEPOTID = LY2.LY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_WAREINFO WI ON (WI.WAREID = RB.CK_ID) ");
                    strSql.Append(" LEFT OUTER JOIN (SELECT TYP.ID, TYP.BarCode, TYP.LEV, TYP.NAME FROM TB_PTYPE AS TYP WHERE (TYP.LEV = 1)) AS P1 ON left(bi.STypeID,1)+'0000' = P1.ID ");
                    strSql.Append(" LEFT OUTER JOIN (SELECT TYP.ID, TYP.BarCode, TYP.LEV, TYP.NAME FROM TB_PTYPE AS TYP WHERE (TYP.LEV = 2)) AS P2 ON left(bi.STypeID,4)+'000' = P2.ID ");
                    strSql.Append(" ORDER BY RB.SID DESC, JS.DEPOTID, RB.SHPH");
                    break;

                // This branch assigns none of the filter strings. It splices wherePage1, userPage1
                // and wherePage2 exactly as they were set at the top of the method, and it neither
                // reads UserId, BNum or STypeID_ nor resets j.
                case "穷极网络云仓库户外明细":
                    strSql.Append(" SELECT CK.CK_NAME,LY.LY_NAME,P1.NAME AS STypeName1,P2.NAME AS STypeName2,P3.NAME AS STypeName3,");
                    strSql.Append(" BC.NAME AS BCName,BI.NAME AS BName,");
                    strSql.Append(" BI.BARCODE AS BARBig,BCS.BARCODE AS BARSmall,WI.NAME AS WAREName,CZ.CZY_NAME AS CZYName,");
                    strSql.Append(" BM.memo AS BMemo,RB.RSORT AS DDate,BI.BKZQ,RB.SHPH AS PH,JS.GOODNO, js.DEPOTID, BI.BID,RB.SID,'" + j + "' AS XuHao,");
                    strSql.Append(" BI.BNAME AS BNameXX,P3.NAME AS STypeName3XX,'' AS GYSName");
                    strSql.Append(" , '' as STypeName1,  " + wherePage1 + "  AS STypeName2,  " + userPage1 + "  AS CZYName ");
                    strSql.AppendFormat(" , left(bi.STypeID,1)+'0000' as STypeID1,left(bi.STypeID,4)+'000' as STypeID2,bi.STypeID ");
                    strSql.AppendFormat(" ,'' as bigpoppard,'' as smallpoppard");
                    strSql.AppendFormat(" ,'' as BigName,'' as SmallName");
                    strSql.Append(" FROM (  SELECT   S.BID , S.SID As Sid ,S.SID, S.NUM , S.BCNT , S.SMCNT , S.NSPENUM, S.GROUPNUM, S.BADATE, S.BBDATE,RS.NAME As RSORT,S.NAME,S.SHPH,S.CK_ID ,S.CZY_ID ");
                    strSql.Append(" FROM TB_STOCK S, TB_RSORT RS Where (S.RSORTID = RS.RID) AND " + wherePage2 + " AND S.BID Is Not Null  ) ");
                    strSql.Append(" AS RB LEFT OUTER JOIN TB_CKINFO CK ON (RB.CK_ID = CK.CK_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_LAYER LY ON (RB.LayerID = LY.LY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_CZY CZ ON (RB.CZY_ID = CZ.CZY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BINFO BI ON (RB.BID = BI.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BCODE BC ON (BI.CODEID = BC.CODEID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_PTYPE P3 ON (BI.STypeID = P3.ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BMEMO BM ON (RB.BID = BM.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BCODE_SERIES BCS ON (BI.BID = BCS.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_JSTAMP JS ON (RB.SID = JS.SID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_LAYER LY2 ON (JS.DEPOTID = LY2.LY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_WAREINFO WI ON (WI.WAREID = RB.CK_ID) ");
                    strSql.Append(" LEFT OUTER JOIN (SELECT TYP.ID, TYP.BarCode, TYP.LEV, TYP.NAME FROM TB_PTYPE AS TYP WHERE (TYP.LEV = 1)) AS P1 ON left(bi.STypeID,1)+'0000' = P1.ID ");
                    strSql.Append(" LEFT OUTER JOIN (SELECT TYP.ID, TYP.BarCode, TYP.LEV, TYP.NAME FROM TB_PTYPE AS TYP WHERE (TYP.LEV = 2)) AS P2 ON left(bi.STypeID,4)+'000' = P2.ID ");
                    strSql.Append(" ORDER BY RB.SID DESC, JS.DEPOTID, RB.SHPH");
                    break;

                // The default branch handles every other edition name, null included. It uses the
                // operator rule with UserId "2" or BNum "F" as the bypass, resets j for BTypeID_
                // "0", and applies no type-prefix filter.
                default:
                    string userPa01 = "";
                    string userPa02 = "";
                    // "2" takes precedence, so BNum is checked only for other users. Either bypass
                    // yields "1=1" in the WHERE and '' in the select list.
                    if (UserId == "2")
                    {
                        userPa02 = "1=1";
                        userPa01 = "''";
                    }
                    else
                    {
                        if (BNum == "F")
                        {
                            userPa02 = "1=1";
                            userPa01 = "''";
                        }
                        else
                        {
                            userPa02 = " a.shopid like '%" + UserId + "%'";
                            userPa01 = "CZ.CZY_NAME like '%" + UserId + "%'";
                        }
                    }

                    if (BTypeID_ == "0")
                    {
                        j = 0;
                    }

                    strSql.Append(" SELECT CK.CK_NAME,LY.LY_NAME,P1.NAME AS STypeName1,P2.NAME AS STypeName2,P3.NAME AS STypeName3, BC.NAME AS BCName,BI.NAME AS BName,");
                    strSql.Append(" BI.BARCODE AS BARBig,BCS.BARCODE AS BARSmall,WI.NAME AS WAREName,CZ.CZY_NAME AS CZYName,");
                    strSql.Append(" BM.memo AS BMemo,RB.RSORT AS DDate,BI.BKZQ,RB.SHPH AS PH,JS.GOODNO, js.DEPOTID, BI.BID,RB.SID,'" + j + "' AS XuHao,");
                    strSql.Append(" BI.BNAME AS BNameXX,P3.NAME AS STypeName3XX,'' AS GYSName");
                    strSql.Append(" , '' as STypeName1,'' AS STypeName2,  " + userPa01 + "  AS CZYName ");
                    strSql.AppendFormat(" , left(bi.STypeID,1)+'0000' as STypeID1,left(bi.STypeID,4)+'000' as STypeID2,bi.STypeID ");
                    strSql.AppendFormat(" ,'' as bigpoppard,'' as smallpoppard");
                    strSql.AppendFormat(" ,'' as BigName,'' as SmallName");
                    strSql.Append(" FROM (  SELECT   S.BID , S.SID As Sid ,S.SID, S.NUM , S.BCNT , S.SMCNT , S.NSPENUM, S.GROUPNUM, S.BADATE, S.BBDATE,RS.NAME As RSORT,S.NAME,S.SHPH,S.CK_ID ,S.CZY_ID ");
                    // The chosen operator condition is the only filter besides the join condition
                    // and the BID test.
                    strSql.Append(" FROM TB_STOCK S, TB_RSORT RS Where (S.RSORTID = RS.RID) AND " + userPa02 + " AND S.BID Is Not Null  ) ");
                    strSql.Append(" AS RB LEFT OUTER JOIN TB_CKINFO CK ON (RB.CK_ID = CK.CK_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_LAYER LY ON (RB.LayerID = LY.LY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_CZY CZ ON (RB.CZY_ID = CZ.CZY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BINFO BI ON (RB.BID = BI.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BCODE BC ON (BI.CODEID = BC.CODEID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_PTYPE P3 ON (BI.STypeID = P3.ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BMEMO BM ON (RB.BID = BM.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_BCODE_SERIES BCS ON (BI.BID = BCS.BID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_JSTAMP JS ON (RB.SID = JS.SID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_LAYER LY2 ON (JS.DEPOTID = LY2.LY_ID) ");
                    strSql.Append(" LEFT OUTER JOIN TB_WAREINFO WI ON (WI.WAREID = RB.CK_ID) ");
                    strSql.Append(" LEFT OUTER JOIN (SELECT TYP.ID, TYP.BarCode, TYP.LEV, TYP.NAME FROM TB_PTYPE AS TYP WHERE (TYP.LEV = 1)) AS P1 ON left(bi.STypeID,1)+'0000' = P1.ID ");
                    strSql.Append(" LEFT OUTER JOIN (SELECT TYP.ID, TYP.BarCode, TYP.LEV, TYP.NAME FROM TB_PTYPE AS TYP WHERE (TYP.LEV = 2)) AS P2 ON left(bi.STypeID,4)+'000' = P2.ID ");
                    strSql.Append(" ORDER BY RB.SID DESC, JS.DEPOTID, RB.SHPH");
                    break;
            }

            // The same execution path serves every branch. The helper receives the finished text
            // and the empty table, and its return value becomes the result. There is no try/catch
            // here, so any exception it throws reaches the caller.
            dt = stock.sql_table(strSql.ToString(), dt);
            return dt;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a '...' SQL literal. For example,
        /// a'b becomes a''b. A null input returns null instead of throwing.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
