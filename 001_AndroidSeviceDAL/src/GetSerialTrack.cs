/*
 * Looks up serial-number records and bill log lines for a caller-supplied edition name, returning
 * each result as a DataTable. Every public method switches on EditionName to choose tables and
 * filters, and for bills also on BillType and IsBusiness. Each builds at most one SQL string and
 * hands it, with a fresh DataTable, to DbHelperSQL.sql_table before returning that table.
 * Caller-supplied text passes through SqlText and caller-supplied ids through SqlNumber before
 * being concatenated into the SQL. No state is kept between calls, so the methods may be called in
 * any order.
 */
using System;
using System.Globalization;
using System.Data;
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// Holds no fields, and each method receives the DbHelperSQL to query as a parameter, so one
    /// instance can serve different databases.
    /// </summary>
    public class GetSerialTrack
    {
        /// <summary>
        /// 获得序列号轨迹
        /// </summary>
       public DataTable GetSerial(DbHelperSQL stock, string EditionName, string STypeID_, string KtypeId, string Serial)
       {

           // Runs one of three queries chosen by EditionName, all matching the exact serial and
           // KtypeId. The first case list reads Main.T_PTypeCode with aliased columns. The second
           // reads SaleBusiness.T_BillPTypeStock_Iw joined to T_PTypeCode. Any other edition runs
           // an unaliased T_PTypeCode query.
           DataTable dt = new DataTable();

           string ss = "";
            switch (EditionName)
            {
                case "G2":
                case "G2X":
                case "G3":
                case "G4":
                case "G5":
                case "G5系列－华为":
                case "K530+":
                case "K510":
                case "K510+":
                case "V6":
                case "G6":
                case "V6+":
                case "G6+":
                case "P7":
                case "V7":
                case "MT7":
                case "V540":
                case "G510":
                case "G720-N5":
                case "G610":
                case "G750":
                case "P5":
                case "Ub1":
                case "G510-c":
                case "D2":
                case "T1-L04-华未":
                case "T1-L01-华未":
                case "G721":
                case "G520-联通":
                case "Ub2":
                case "K350":
                case "K350t":
                case "T2-L03":
                case "T2-L01":
                case "G730":
                case "藤5":
                case "Ub3":
                case "Y530":
                case "Y520":
                case "Y520-c":
                case "Y635":
                case "Y560":
                case "Y925":
                case "T1-修正":
                case "T2-修正":
                case "P7-修正":
                case "麒麟版":
                case "扬子定制版蓝色标":
                case "扬子定制版绿色标":
                case "牧野定制版蓝色标":
                case "牧野定制版绿色标":
                case "锂离子-修正":
                case "G7-PLUS":
                case "MT799":
                case "Y5":
                case "清明":
                case "G7 LITE":
                case "TIT-安卓":

                    // The serial is matched exactly, not with LIKE, and SqlText sends a quote
                    // inside it doubled, so A'1 is sent as A''1.
                    ss = "Select T.PTypeSerial, T.KtypeID AS KTypeID, T.PTypeID AS PTypeID From Main.T_PTypeCode AS T WHERE T.PTypeSerial='" + SqlText(Serial) + "' AND  T.KtypeId=" + SqlNumber(KtypeId) + " ";
                    stock.sql_table(ss, dt);
                    break;
                case "G610+":
                case "G750-EL8":
                case "G750-T11":
                case "P9":
                case "H60-L01":
                case "P9-K118-T":
                case "P9-K118L-T":
                case "Y550-B":
                case "Y550-BL":
                    // A local declared in a case section is scoped to the whole switch block. The
                    // supplier filter is added only when STypeID_ has non-blank text.
                    string sqlstr = "";
                    if (STypeID_ != null && STypeID_.ToString().Trim() != "")
                        sqlstr = " AND I.STypeID=" + SqlNumber(STypeID_) + " ";

                    // PtypeId comes from the left-joined T_PTypeCode row I. Without an STypeID
                    // filter, an Iw serial that has no T_PTypeCode row still comes back, with
                    // PtypeId as DBNull.
                    ss = "Select Iw.PTypeSerial, Iw.KtypeId ,I.PtypeId From SaleBusiness.T_BillPTypeStock_Iw Iw Left  Join Main.T_PTypeCode i ON  Iw.PTypeSerial=i.PTypeSerial WHERE Iw.PTypeSerial='" + SqlText(Serial) + "' AND  Iw.KtypeId=" + SqlNumber(KtypeId) + "  " + sqlstr + "";
                    stock.sql_table(ss, dt);

                    break;
                default:
                    // Same exact serial and KtypeId match as the first case list, but without the
                    // table alias or the column aliases.
                    ss = "Select PTypeSerial ,KtypeId ,PtypeId From Main.T_PTypeCode WHERE PTypeSerial='" + SqlText(Serial) + "' AND  KtypeId=" + SqlNumber(KtypeId) + "";
                    stock.sql_table(ss, dt);
                    break;
            }


           return dt;
       
       }



       /// <summary>
       /// 获得序列号在线的轨迹
       /// </summary>
       public DataTable GetSerialTrackOnLine(DbHelperSQL stock, string EditionName, string STypeID_,string PTypeSerial)
       {

           // Searches serials by substring and returns only PtypeId and PtypeSerial. The edition
           // chooses between SaleBusiness.T_BillPTypeStock_Iw and Main.T_PTypeCode, and no KtypeId
           // filter applies.
           DataTable dt = new DataTable();

           string sqlstr = "";
           // A null, empty or blank value skips the supplier filter here.
           if (STypeID_ != null && STypeID_.Trim() != "")
           sqlstr = "AND STypeID=" + SqlNumber(STypeID_) + "";

           string ss = "";
           switch (EditionName)
           {
               case "G610+":
               case "G750-EL8":
               case "G750-T11":
               case "P9":
               case "H60-L01":
               case "P9-K118-T":
               case "P9-K118L-T":
               case "Y550-B":
               case "Y550-BL":
                   // The pattern wraps the serial in %, so 123 also matches X1234. SqlText doubles
                   // only quotes, so a % or _ inside the serial still acts as a LIKE wildcard. A
                   // null PTypeSerial concatenates as empty, giving '%%', which matches every
                   // non-null serial.
                   ss = "SELECT PtypeId,PtypeSerial FROM SaleBusiness.T_BillPTypeStock_Iw  WHERE PTypeSerial like '%" + SqlText(PTypeSerial) + "%' "+sqlstr+"  ";
                   break;
               default:
               ss = "SELECT PtypeId,PtypeSerial FROM Main.T_PTypeCode  WHERE PTypeSerial like '%" + SqlText(PTypeSerial) + "%' " + sqlstr + " ";
               break;
           }


           // Both branches share this single call, unlike the other methods, which call sql_table
           // inside each case.
           stock.sql_table(ss , dt);

           return dt;

       }




        /// <summary>
       ///获得商品在我这边的轨迹 
        /// </summary>
       public DataTable GetSerialStock(DbHelperSQL stock, string EditionName, string STypeID_, string KtypeId , string PtypeId)
       {

           // Lists the serials held for one PtypeId, optionally narrowed by KtypeId and STypeID_.
           // The edition picks either a UNION ALL over the Iw and IS stock tables or
           // SaleBusiness.T_PTypeStock.
           DataTable dt = new DataTable();

           string sqlstr = "";
           string strSql = "";

           string strSql2 = "";

           // Only an exactly empty KtypeId skips this filter. Unlike the STypeID_ check below, it
           // is not trimmed, so "  " is passed on to SqlNumber.
           if (KtypeId != "")
           strSql +=  " AND T.KtypeId=" + SqlNumber(KtypeId) +"";

           // strSql carries the T. prefix, so it fits only the two T_PTypeStock queries; the Iw/IS
           // branch builds its own clauses.
           if (STypeID_ != null && STypeID_.Trim() != "")
           strSql += " AND T.STypeID=" + SqlNumber(STypeID_) + "";

           switch (EditionName)
           {
               case "G610+":
               case "G750-EL8":
               case "G750-T11":
               case "P9":
               case "H60-L01":
               case "P9-K118-T":
               case "P9-K118L-T":
               case "Y550-B":
               case "Y550-BL":
                   string strSql1 = "";
                   // The two UNION ALL halves need separate clauses because the first table is
                   // unaliased and the second is aliased I. UNION ALL keeps duplicates, so a
                   // serial present in both tables appears twice.
                   if (KtypeId != "")
                   {
                       strSql1 = " AND KtypeId=" + SqlNumber(KtypeId) + "";
                       strSql2 = " AND I.KtypeId=" + SqlNumber(KtypeId) + "";
                   }
                   sqlstr = "SELECT  PtypeSerial FROM SaleBusiness.T_BillPTypeStock_Iw  WHERE  PtypeId=" + SqlNumber(PtypeId) + " " + strSql1 + " UNION ALL  SELECT  I.PtypeSerial FROM SaleBusiness.T_BillPTypeStock_IS I WHERE I.PtypeId=" + SqlNumber(PtypeId) + " " + strSql2 + "";
                   stock.sql_table(sqlstr, dt);
                   break;
               case "2天影奇少华定制版绿系列":
                   // KtypeId 115 is fixed for this edition, yet strSql is still appended. A caller
                   // KtypeId of 120 therefore produces T.KtypeId=115 AND T.KtypeId=120 and no
                   // rows; only 115 or an empty KtypeId returns data.
                   sqlstr = "Select T.PTypeSerial From SaleBusiness.T_PTypeStock T WHERE T.PTypeID=" + SqlNumber(PtypeId) + "  AND T.KtypeId=115 " + strSql + "";
                   stock.sql_table(sqlstr, dt);
                   break;
               default:
                   sqlstr = "Select T.PTypeSerial From SaleBusiness.T_PTypeStock T WHERE T.PTypeID=" + SqlNumber(PtypeId) + " " + strSql + "";
                   stock.sql_table(sqlstr, dt);
                   break;
           }

   

           return dt;

       }




       /// <summary>
       ///序列号在我这边 某张分销单的轨迹
       /// </summary>
       public DataTable GetSerialBill(DbHelperSQL stock, string EditionName, string STypeID_,string BillNumberId, string BillType, string IsBusiness,string PtypeId)
       {

           // Reads the log lines of one bill (BillNumberId) for one product and supplier. The log
           // table is picked from EditionName, BillType and, for two editions, IsBusiness. Every
           // query returns the same seven columns, so callers can read any bill type the same way.
           DataTable dt = new DataTable();
           switch (EditionName)
           {
               // These editions read the Board schema; the default group below runs the same four
               // bill-type queries against SaleBusiness.
               case "G7-PLUS":
               case "MT799":
               case "Y5":
               case "清明":
               case "G7 LITE":
               case "TIT-安卓":
                   // A BillType outside the listed cases runs no query, and dt comes back empty
                   // with no columns.
                   switch (BillType)
                   {
                       case "销售单":
                           // sqlstr is declared in this section but scoped to the whole inner
                           // switch, so later cases assign it without redeclaring. STypeName comes
                           // from a LEFT JOIN, so it is DBNull when T_STypeInfo has no row for the
                           // STypeID.
                           string sqlstr = "Select T.BdSubId ,T.BillNumberID, T.PtypeSerial, T.PtypeId, T.KtypeId, T.KtypeName ,I.STypeName From Board.T_BillSalesSubLog T Left Join Main.T_STypeInfo I ON I.STypeID=T.STypeID WHERE T.BillNumberID=" + SqlNumber(BillNumberId) + " AND T.PtypeId=" + SqlNumber(PtypeId) + " AND T.STypeID=" + SqlNumber(STypeID_) + "";
                           stock.sql_table(sqlstr, dt);
                           break;
                       case "采购退货单":
                           // BdPBackSubId is aliased to BdSubId so purchase-return rows share the
                           // column names of the other bill types.
                           sqlstr = "Select T.BdPBackSubId AS BdSubId, T.BillNumberID, T.PtypeSerial, T.PtypeId, T.KtypeId, T.KtypeName , I.STypeName From Board.T_BillPurchaseBackSubLog T Left Join Main.T_STypeInfo I ON I.STypeID=T.STypeID WHERE T.BillNumberID=" + SqlNumber(BillNumberId) + " AND T.PtypeId=" + SqlNumber(PtypeId) + " AND T.STypeID =" + SqlNumber(STypeID_) + "";
                           stock.sql_table(sqlstr, dt);
                           break;
                       case "换货入库单":
                       case "采购单":
                           // These two bill types share the purchase log limited to KtypeId 115.
                           // The next pair reads the same table limited to KtypeId 175, so the
                           // bill type alone decides which KtypeId rows come back.
                           sqlstr = "Select T.BdSubId, T.BillNumberID, T.PtypeSerial, T.PtypeId, T.KtypeId, T.KtypeName , I.STypeName From Board.T_BillPurchaseSubLog T Left Join Main.T_STypeInfo I ON I.STypeID=T.STypeID WHERE T.BillNumberID=" + SqlNumber(BillNumberId) + " AND T.PtypeId=" + SqlNumber(PtypeId) + " AND T.STypeID =" + SqlNumber(STypeID_) + "  AND  T.KtypeId=115";
                           stock.sql_table(sqlstr, dt);
                           break;
                       case "采购入库单":
                       case "换货退货单":
                           sqlstr = "Select T.BdSubId, T.BillNumberID, T.PtypeSerial, T.PtypeId, T.KtypeId, T.KtypeName, I.STypeName From Board.T_BillPurchaseSubLog T Left Join Main.T_STypeInfo I ON I.STypeID=T.STypeID WHERE T.BillNumberID=" + SqlNumber(BillNumberId) + " AND T.PtypeId=" + SqlNumber(PtypeId) + " AND T.STypeID =" + SqlNumber(STypeID_) + "  AND  T.KtypeId=175";
                           stock.sql_table(sqlstr, dt);
                           break;
                   }
                   break;

               case "2天影奇少华定制版绿系列":
               case "G510穿衣服的猴子":
                   // Only the exact values 是 and 否 run a query; any other IsBusiness, including
                   // null, returns an empty table.
                   switch (IsBusiness)
                   {
                       case "是":
                           // The if blocks are independent, but BillType can equal at most one
                           // listed value, so at most one query runs. In this group 采购退货单 reads
                           // the sales log, whereas the other groups read
                           // T_BillPurchaseBackSubLog.
                           if (BillType == "销售单" || BillType == "采购退货单")
                           {
                               string  sqlstr = "Select T.BdSubId ,T.BillNumberID, T.PtypeSerial, T.PtypeId, T.KtypeId, T.KtypeName ,I.STypeName From SaleBusiness.T_BillSalesSubLog T Left Join Main.T_STypeInfo I ON I.STypeID=T.STypeID WHERE T.BillNumberID=" + SqlNumber(BillNumberId) + " AND T.PtypeId=" + SqlNumber(PtypeId) + " AND T.STypeID=" + SqlNumber(STypeID_) + "";
                               stock.sql_table(sqlstr, dt);
                           }
                           if (BillType == "采购单" || BillType == "采购入库单")
                           {
                               string  sqlstr = "Select T.BdSubId , T.BillNumberID, T.PtypeSerial, T.PtypeId, T.KtypeId, T.KtypeName ,I.STypeName From SaleBusiness.T_BillPurchaseSubLog T Left Join Main.T_STypeInfo I ON I.STypeID=T.STypeID WHERE T.BillNumberID=" + SqlNumber(BillNumberId) + " AND T.PtypeId=" + SqlNumber(PtypeId) + " AND T.STypeID=" + SqlNumber(STypeID_) + "";
                               stock.sql_table(sqlstr, dt);

                           }
                           if (BillType == "调拨单" || BillType == "其它出库单")
                           {
                               string  sqlstr = "Select T.BdSubId, T.BillNumberID, T.PtypeSerial, T.PtypeId, T.KtypeId, T.KtypeName , I.STypeName  From SaleBusiness.T_BillSubLog T Left Join Main.T_STypeInfo I ON I.STypeID=T.STypeID WHERE T.BillNumberID=" + SqlNumber(BillNumberId) + " AND T.PtypeId=" + SqlNumber(PtypeId) + " AND T.STypeID =" + SqlNumber(STypeID_) + "";
                               stock.sql_table(sqlstr, dt);
                           }
                           if (BillType == "报废单" || BillType == "其它入库单" || BillType == "盘点单")
                           {
                              string sqlstr = "Select T.BdSubId, T.BillNumberID, T.PtypeSerial, T.PtypeId, T.KtypeId, T.KtypeName,I.STypeName From SaleBusiness.T_BillSubLog T Left Join Main.T_STypeInfo I ON I.STypeID=T.STypeID WHERE T.BillNumberID=" + SqlNumber(BillNumberId) + " AND T.PtypeId=" + SqlNumber(PtypeId) + " AND T.STypeID = " + SqlNumber(STypeID_) + "";
                               stock.sql_table(sqlstr, dt);
                           }
                           break;
                       case "否":
                           // The sales and purchase blocks of this branch are identical to those
                           // under 是.
                           if (BillType == "销售单" || BillType == "采购退货单")
                           {	
                               string sqlstr = "Select T.BdSubId ,T.BillNumberID, T.PtypeSerial, T.PtypeId, T.KtypeId, T.KtypeName ,I.STypeName From SaleBusiness.T_BillSalesSubLog T Left Join Main.T_STypeInfo I ON I.STypeID=T.STypeID WHERE T.BillNumberID=" + SqlNumber(BillNumberId) + " AND T.PtypeId=" + SqlNumber(PtypeId) + " AND T.STypeID=" + SqlNumber(STypeID_) + "";
                               stock.sql_table(sqlstr, dt);
                           }
                           if (BillType == "采购单" || BillType == "采购入库单")
                           {
                               string sqlstr = "Select T.BdSubId , T.BillNumberID, T.PtypeSerial, T.PtypeId, T.KtypeId, T.KtypeName ,I.STypeName From SaleBusiness.T_BillPurchaseSubLog T Left Join Main.T_STypeInfo I ON I.STypeID=T.STypeID WHERE T.BillNumberID=" + SqlNumber(BillNumberId) + " AND T.PtypeId=" + SqlNumber(PtypeId) + " AND T.STypeID=" + SqlNumber(STypeID_) + "";
                               stock.sql_table(sqlstr, dt);

                           }
                           // Only these last two blocks differ from the 是 branch. Here 调拨单 and
                           // 其它出库单 read T_BillPOutSubLog and the next block reads T_BillPInSubLog,
                           // where 是 uses T_BillSubLog for both.
                           if (BillType == "调拨单" || BillType == "其它出库单")
                           {
                               string sqlstr = "Select T.BdSubId, T.BillNumberID, T.PtypeSerial, T.PtypeId, T.KtypeId, T.KtypeName , I.STypeName  From SaleBusiness.T_BillPOutSubLog T Left Join Main.T_STypeInfo I ON I.STypeID=T.STypeID WHERE T.BillNumberID=" + SqlNumber(BillNumberId) + " AND T.PtypeId=" + SqlNumber(PtypeId) + " AND T.STypeID =" + SqlNumber(STypeID_) + "";
                               stock.sql_table(sqlstr, dt);
                           }
                           if (BillType == "报废单" || BillType == "其它入库单" || BillType == "盘点单")
                           {
                               string sqlstr = "Select T.BdSubId, T.BillNumberID, T.PtypeSerial, T.PtypeId, T.KtypeId, T.KtypeName,I.STypeName From SaleBusiness.T_BillPInSubLog T Left Join Main.T_STypeInfo I ON I.STypeID=T.STypeID WHERE T.BillNumberID=" + SqlNumber(BillNumberId) + " AND T.PtypeId=" + SqlNumber(PtypeId) + " AND T.STypeID = " + SqlNumber(STypeID_) + "";
                               stock.sql_table(sqlstr, dt);
                           }
                           break;
                   }
                   break;
               default:
                   // Same bill-type mapping and KtypeId limits as the Board group, but against
                   // SaleBusiness tables. Each case has its own braces, so each sqlstr is a
                   // separate local.
                   switch (BillType)
                   {
                       case "销售单":
                           {
                               string sqlstr = "Select T.BdSubId ,T.BillNumberID, T.PtypeSerial, T.PtypeId, T.KtypeId, T.KtypeName ,I.STypeName From SaleBusiness.T_BillSalesSubLog T Left Join Main.T_STypeInfo I ON I.STypeID=T.STypeID WHERE T.BillNumberID=" + SqlNumber(BillNumberId) + " AND T.PtypeId=" + SqlNumber(PtypeId) + " AND T.STypeID=" + SqlNumber(STypeID_) + "";
                               stock.sql_table(sqlstr, dt);
                           }
                           break;
                       case "采购退货单":
                           {
                               string sqlstr = "Select T.BdPBackSubId AS BdSubId, T.BillNumberID, T.PtypeSerial, T.PtypeId, T.KtypeId, T.KtypeName , I.STypeName From SaleBusiness.T_BillPurchaseBackSubLog T Left Join Main.T_STypeInfo I ON I.STypeID=T.STypeID WHERE T.BillNumberID=" + SqlNumber(BillNumberId) + " AND T.PtypeId=" + SqlNumber(PtypeId) + " AND T.STypeID =" + SqlNumber(STypeID_) + "";
                               stock.sql_table(sqlstr, dt);
                           }
                           break;
                       case "换货入库单":
                       case "采购单":
                           {
                               string sqlstr = "Select T.BdSubId, T.BillNumberID, T.PtypeSerial, T.PtypeId, T.KtypeId, T.KtypeName , I.STypeName From SaleBusiness.T_BillPurchaseSubLog T Left Join Main.T_STypeInfo I ON I.STypeID=T.STypeID WHERE T.BillNumberID=" + SqlNumber(BillNumberId) + " AND T.PtypeId=" + SqlNumber(PtypeId) + " AND T.STypeID =" + SqlNumber(STypeID_) + "  AND  T.KtypeId=115";
                               stock.sql_table(sqlstr, dt);
                           }
                           break;
                       case "采购入库单":
                       case "换货退货单":
                           {
                               string sqlstr = "Select T.BdSubId, T.BillNumberID, T.PtypeSerial, T.PtypeId, T.KtypeId, T.KtypeName, I.STypeName From SaleBusiness.T_BillPurchaseSubLog T Left Join Main.T_STypeInfo I ON I.STypeID=T.STypeID WHERE T.BillNumberID=" + SqlNumber(BillNumberId) + " AND T.PtypeId=" + SqlNumber(PtypeId) + " AND T.STypeID =" + SqlNumber(STypeID_) + "  AND  T.KtypeId=175";
                               stock.sql_table(sqlstr, dt);
                           }
                           break;
                   }
                   break;
           }
           return dt;

       }

       /// <summary>
       /// Doubles each single quote so the value can sit inside a '...' SQL literal, turning O'Neil
       /// into O''Neil. Null stays null, and concatenating null into a query adds nothing.
       /// </summary>
       private static string SqlText(string value)
       {
           return value == null ? null : value.Replace("'", "''");
       }

       /// <summary>
       /// Returns the original text unchanged when it parses as a signed 64-bit integer in the
       /// invariant culture. NumberStyles.Integer allows surrounding spaces and a sign, so " -42 "
       /// passes through with its spaces.
       /// </summary>
       private static string SqlNumber(string value)
       {
           // Null or blank input is returned as it came, without the integer check.
           if (value == null || value.Trim() == "")
               return value;
           long number;
           // Any other text becomes the literal NULL, such as 12a or 9223372036854775808 (one
           // above long.MaxValue). A comparison with NULL matches no row, so such a filter returns
           // nothing.
           return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? value : "NULL";
       }

    }
}
