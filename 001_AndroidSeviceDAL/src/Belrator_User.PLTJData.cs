/*
 * Merges SP rows marked Type=1 in a numbered staging table into shared category tables, and the
 * edition name decides which SQL runs. For each marked row, keyed by Number, the code rewrites
 * Type in the staging table, publishes or refreshes the item in a category table, copies its
 * Type=4 size rows and updates pictures. Each statement is built by string concatenation and run
 * on its own through the passed DbHelperSQL. Later steps for a row therefore depend on the order
 * of the earlier ones, and nothing is rolled back when a later step throws. The result reflects
 * the last row's first update, is true for an empty batch, and is false for an unmatched edition
 * or any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using AndroidSevice.Common;
using Maticsoft.DBUtility;
using AndroidSevice.Model;

namespace AndroidSevice.DAL
{
    public partial class Belrator_User
    {
        #region 最新下面代码都是最新写得代码
        /// <summary>
        /// 胶囊类SP,合并SP到服装相应公司的SPU表里
        /// </summary>
        public bool PLTJData(DbHelperSQL stock, string editionname, string typeid)
        {
            Dictionary<string, object> dicResult = new Dictionary<string, object>();
            // Result flag. Each processed row overwrites it, so after the loop it shows only
            // whether the last row's first UPDATE affected anything. It stays false for an edition
            // name that matches no case.
            bool blret = false;
            // One catch-all covers every branch. A database error, a failed int.Parse or
            // Convert.ToInt32, or a missing column stops the remaining rows and returns false.
            // Statements already run for earlier rows stay applied.
            try
            {
                string strUpdateAPPSP = string.Empty;
                // Editions fall into four groups. The HairGrooming group publishes to table 1. The
                // Search group also keeps a Temp copy of its table. The Lining group adds Flag to
                // the category lookup. Alvilio works per SKU against table 0 with an ERP check.
                // Any other value goes to default.
                switch (editionname)
                {
                    // Editions in this group share the HairGrooming flow, where new items always
                    // go to category table 1, matched on Number alone.
                    case AndroidPLCommon.Cyvilor:
                    case AndroidPLCommon.Kappa:
                    case AndroidPLCommon.Privavio:
                    case AndroidPLCommon.Anta:
                    case AndroidPLCommon.Syrevia:
                    case AndroidPLCommon.Gardero:
                    case AndroidPLCommon.Talmefen:
                    case AndroidPLCommon.Syvorix:
                    case AndroidPLCommon.Lotto:
                    case AndroidPLCommon.Pegasus:
                    case AndroidPLCommon.Pritero:
                    case AndroidPLCommon.Leke:
                    case AndroidPLCommon.DT:
                        // typeid picks the numbered source table. For example, typeid "5" reads
                        // Android_WebAPP_HairGrooming5. Type=1 marks rows waiting to be merged.
                        string strSqlStr = "select * from Android_WebAPP_HairGrooming" + typeid + " where Type=1";
                        // Only the first table of the returned DataSet is used. The loop works
                        // from this snapshot even though later statements change Type in the same
                        // table.
                        DataTable dtTaob = stock.Query(strSqlStr).Tables[0];
                        // With no Type=1 rows, the else branch returns true without touching any
                        // table.
                        if (dtTaob.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtTaob.Rows.Count; i++)
                            {
                                // Writes the row's prices and name to every row with this Number,
                                // not only the Type=1 one. Single quotes in GoodsName are doubled
                                // so the literal stays closed. Type goes through MySQL
                                // FIELD(Type,3), which yields 1 when Type equals 3 and 0
                                // otherwise.
                                strUpdateAPPSP = "UPDATE Android_WebAPP_HairGrooming" + typeid + " SET TaobaoPrice='" + dtTaob.Rows[i]["TaobaoPrice"].ToString() + "',SellPriceAndroid='" + dtTaob.Rows[i]["SellPriceAndroid"].ToString() + "',GoodsName='" + dtTaob.Rows[i]["GoodsName"].ToString().Replace("'", "''") + "',Type=field(Type,3) WHERE Number='" + dtTaob.Rows[i]["Number"].ToString() + "'";
                                // Counts as success when at least one row was affected. The
                                // statements below run for this row whatever the value is.
                                blret = (stock.ExecuteSql(strUpdateAPPSP) > 0) ? true : false;
                                // Second rewrite of Type for the same Number, again through FIELD,
                                // this time against 2. It must run after the price update because
                                // both statements rewrite Type.
                                strSqlStr = "UPDATE Android_WebAPP_HairGrooming" + typeid + " SET Type=field(Type,2) WHERE Number='" + dtTaob.Rows[i]["Number"].ToString() + "'";
                                stock.ExecuteSql(strSqlStr);
                                //查找是否有非胶囊类SP
                                DataTable dtCount = stock.Query(string.Format("select count(*) cnt from Android_WebAPP_HairGrooming{0} where Number ='{1}' and Type=2",
                                    typeid,
                                    dtTaob.Rows[i]["Number"].ToString())).Tables[0];

                                // count(*) always returns one row, so the test below picks one of
                                // the two UPDATEs. The string would stay empty only if the query
                                // returned no rows.
                                string strInsertSp = "";
                                if (dtCount.Rows.Count > 0)
                                {
                                    // A non-zero count means a Type=2 row with this Number exists.
                                    // The Type=1 row then takes that row's picture; otherwise it
                                    // is only re-typed.
                                    if (int.Parse(dtCount.Rows[0][0].ToString()) > 0)
                                    {//合并SP
                                        // Copies PictureV from the Type=2 row of the same Number
                                        // onto the Type=1 row and rewrites its Type through
                                        // FIELD(Type,3).
                                        strInsertSp = "UPDATE Android_WebAPP_HairGrooming" + typeid + "" +
                                        " SET Type = field(Type,3), PictureV=(SELECT PictureV FROM Android_WebAPP_HairGrooming" + typeid + "" +
                                        " WHERE Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=2)" +
                                        " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=1";
                                    }
                                    else
                                    {//插入最新SP
                                        strInsertSp = "UPDATE Android_WebAPP_HairGrooming" + typeid + "" +
                                        " SET Type = field(Type,2)" +
                                        " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=1";
                                    }
                                }
                                // Runs the chosen statement before table 1 is checked, so the
                                // insert below sees the Type values written here.
                                stock.ExecuteSql(strInsertSp);

                                //查找是否在1号大类上有
                                string strSqlStr1 = "select * from Android_WebAPP_HairGrooming1 where Number='" + dtTaob.Rows[i]["Number"].ToString() + "'";
                                // Table 1 is matched by Number alone, whatever typeid is, so every
                                // numbered source table feeds the same category table.
                                DataTable dtVeri = stock.Query(strSqlStr1).Tables[0];

                                string strNewSP = "";

                                // An existing table 1 entry only gets its name and prices
                                // refreshed. A new one is copied from the source's Type=2 row.
                                // Nothing is built when Number is empty.
                                if (dtVeri.Rows.Count > 0)
                                {
                                    // Updates every table 1 row with this Number and leaves its
                                    // picture as it was.
                                    strNewSP = "UPDATE Android_WebAPP_HairGrooming1 SET GoodsName='" + dtTaob.Rows[i]["GoodsName"].ToString().Replace("'", "''") + "',TaobaoPrice='" + dtTaob.Rows[i]["TaobaoPrice"].ToString() + "',SellPriceAndroid='" + dtTaob.Rows[i]["SellPriceAndroid"].ToString() + "' WHERE Number='" + dtTaob.Rows[i]["Number"].ToString() + "'";
                                }
                                else if (dtTaob.Rows[i]["Number"].ToString() != "")
                                {
                                    //强制往1号大类里添加新的SP
                                    strNewSP = "insert into Android_WebAPP_HairGrooming1(Flag,FlagID,GoodsName,StyleNo,SellPriceAndroid,ImgName) select Flag,FlagID,GoodsName,Number,SellPriceAndroid,PictureV from Android_WebAPP_HairGrooming" + typeid + " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=2";
                                }
                                // The insert maps the source's Number to StyleNo and PictureV to
                                // ImgName, the column names table 1 uses. It adds nothing when no
                                // Type=2 row exists.
                                stock.ExecuteSql(strNewSP);

                                //查看云端是否有新的尺码
                                DataTable dtSize = stock.Query("select * from Android_WebAPP_HairGrooming" + typeid + " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=4 ").Tables[0];
                                // Type=4 rows are the item's size entries. When any exist, they
                                // are copied as new rows into the same source table. Without them,
                                // a non-empty picture on the merged row is pushed to the size rows
                                // instead.
                                if (dtSize.Rows.Count > 0)
                                {//插入新的尺码
                                    // Each call re-inserts every Type=4 row for this Number, so
                                    // repeated runs add further copies; no duplicate check is made
                                    // here.
                                    stock.ExecuteSql("insert into Android_WebAPP_HairGrooming" + typeid + "(Flag,FlagID,GoodsName,Number,SellPriceAndroid,PictureV) select Flag,FlagID,GoodsName,Number,SellPriceAndroid,PictureV from Android_WebAPP_HairGrooming" + typeid + " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=4 ");
                                    // Marks every row sharing this Number and the merged row's
                                    // Flag and FlagID, including the copies just inserted, as
                                    // IsVaild=1.
                                    stock.ExecuteSql("update Android_WebAPP_HairGrooming" + typeid + " set IsVaild=1 where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Flag='" + dtTaob.Rows[i]["Flag"].ToString() + "' and FlagID='" + dtTaob.Rows[i]["FlagID"].ToString() + "'");
                                }
                                else if (dtTaob.Rows[i]["PictureV"].ToString() != "")
                                {//修改尺码的图片
                                    // Only the Type=4 rows of this Number get the picture; the
                                    // merged row itself is not changed here.
                                    stock.ExecuteSql("update Android_WebAPP_HairGrooming" + typeid + " set PictureV='" + dtTaob.Rows[i]["PictureV"].ToString() + "' where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=4");
                                }
                            }
                        }
                        else
                        {
                            blret = true;
                        }
                        break;
                    // These editions read from the numbered Search table and also keep a Temp copy
                    // of it and the shared Search1 table up to date.
                    case AndroidPLCommon.Sports:
                    case AndroidPLCommon.Alvibex:
                    case AndroidPLCommon.Belle:
                    case AndroidPLCommon.Q9:
                    case AndroidPLCommon.IDE:
                    case AndroidPLCommon.Garvato:
                    case AndroidPLCommon.Gs:
                    case AndroidPLCommon.Hw:
                    case AndroidPLCommon.Torvatix:
                    case AndroidPLCommon.Gap:
                    case AndroidPLCommon.Tre:
                    case AndroidPLCommon.Regal:
                    case AndroidPLCommon.Evdarel:
                    case AndroidPLCommon.Welsator:
                        // The Temp companion table for this typeid is created on first use.
                        // Because of IF NOT EXISTS, later calls do nothing, so this column list
                        // only takes effect when the table does not yet exist.
                        string updateAppSearch = @"create table IF NOT EXISTS `Android_WebAPP_Search" + typeid + @"Temp` (
                                                  `id` int(11) NOT NULL AUTO_INCREMENT,
                                                  `FlagID` int(11) DEFAULT '0',
                                                  `Flag` varchar(50) DEFAULT '0',
                                                  `GoodsName` varchar(50) DEFAULT 'NULL',
                                                  `Number` varchar(50) DEFAULT '0',
                                                  `SellPrice` double DEFAULT '0',
                                                  `GoodsBrief` varchar(100) DEFAULT 'NULL',
                                                  `PictureV` varchar(50) DEFAULT 'NULL',
                                                  `PictureVideo` varchar(50) DEFAULT NULL,
                                                  `KezStockCount` int(11) DEFAULT 'NULL',
                                                  `StoreSaleOutCount` int(11) DEFAULT '0',
                                                  `CenterSaleOutCount` int(11) DEFAULT '0',
                                                  `StoreSaleInCount` int(11) DEFAULT '0',
                                                  `CenterSaleInCount` int(11) DEFAULT '0',
                                                  `StoreWillInCount` int(11) DEFAULT '0',
                                                  `CenterWillInCount` int(11) DEFAULT '0',
                                                  `StockTaking` int(11) DEFAULT '0',
                                                  `SpType` int(11) DEFAULT '0',
                                                  `SpMessage` varchar(50) DEFAULT 'vnull',
                                                  `IsStoreSp` int(11) DEFAULT 'mnull',
                                                  `IsVaild` int(11) DEFAULT 'null',
                                                  `PriceOut` double DEFAULT '0',
                                                  `PriceVIP` double DEFAULT '0',
                                                  `FionaType` int(11) DEFAULT '0',
                                                  `KezStockCount_Q` int(11) DEFAULT '0',
                                                  `UpdateTime` datetime NOT NULL,
                                                  `ImgLast` varchar(200) DEFAULT 'NULL',
                                                  `BuyCount` int(11) NOT NULL DEFAULT '1',
                                                  `StoreID` varchar(30) DEFAULT 'axnull',
                                                  `Extend` varchar(30) DEFAULT 'bxnull',
                                                  `AddTime` int(11) DEFAULT 'null',
                                                  PRIMARY KEY (`id`),
                                                  KEY `index_number` (`Number`)
                                                );";
                        // Must run before any statement below that reads or writes the Temp table.
                        stock.ExecuteSql(updateAppSearch);

                        // Both are declared outside the loop. A row whose SpType is not 1 to 7
                        // therefore keeps the previous row's label, or an empty one on the first
                        // row.
                        string strSpType = "";
                        string strSpMessage = "";
                        // strSqlStr and dtTaob are reused from the first section's declarations,
                        // since all switch sections share one scope.
                        strSqlStr = "select * from Android_WebAPP_Search" + typeid + " where Type=1";
                        dtTaob = stock.Query(strSqlStr).Tables[0];
                        if (dtTaob.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtTaob.Rows.Count; i++)
                            {
                                // SpType is compared as text, so a value such as "01" matches no
                                // label.
                                strSpType = dtTaob.Rows[i]["SpType"].ToString();
                                // Maps codes 1 to 7 to fixed labels stored as SpMessage. The
                                // mapping exists only here, so a new code needs a new branch.
                                if (strSpType == "1") strSpMessage = "免费漂";
                                else if (strSpType == "2") strSpMessage = "套系";
                                else if (strSpType == "3") strSpMessage = "防缩洗";
                                else if (strSpType == "4") strSpMessage = "4D骨";
                                else if (strSpType == "5") strSpMessage = "防水";
                                else if (strSpType == "6") strSpMessage = "防起毛";
                                else if (strSpType == "7") strSpMessage = "其他";


                                // Copies picture, prices, name, SpType, the chosen label and
                                // SellStockOut (stored as KezStockCount) onto every Temp row with
                                // this Number. Only GoodsName has its quotes doubled.
                                string strUpdataSpToSearch = "UPDATE Android_WebAPP_Search" + typeid + "Temp SET PictureV='" + dtTaob.Rows[i]["PictureV"].ToString() + "',SellPriceAndroid='" + dtTaob.Rows[i]["SellPriceAndroid"].ToString() + "',GoodsName='" + dtTaob.Rows[i]["GoodsName"].ToString().Replace("'", "''") + "',TaobaoPrice='" + dtTaob.Rows[i]["TaobaoPrice"].ToString() + "',`SpType`='" + strSpType + "',`SpMessage`='" + strSpMessage + "',`KezStockCount`='" + dtTaob.Rows[i]["SellStockOut"].ToString() + "' where `Number`='" + dtTaob.Rows[i]["Number"].ToString() + "'";

                                // Here blret shows whether Temp already held a row for this
                                // Number, because the UPDATE affects nothing otherwise.
                                blret = (stock.ExecuteSql(strUpdataSpToSearch) > 0) ? true : false; //插入临时表

                                // From here the steps mirror the HairGrooming group, applied to
                                // the numbered Search table.
                                strSqlStr = "UPDATE Android_WebAPP_Search" + typeid + " SET Type=field(Type,2) WHERE Number='" + dtTaob.Rows[i]["Number"].ToString() + "'";
                                stock.ExecuteSql(strSqlStr);
                                //查找是否有非胶囊类SP
                                DataTable dtCount = stock.Query(string.Format("select count(*) cnt from Android_WebAPP_Search{0} where Number ='{1}' and Type=2",
                                   typeid,
                                   dtTaob.Rows[i]["Number"].ToString())).Tables[0];

                                string strInsertSp = "";
                                if (dtCount.Rows.Count > 0)
                                {
                                    // The merge below copies PictureV, SellPriceAndroid and
                                    // GoodsName from the Type=2 row, each through its own
                                    // subquery. The HairGrooming group copies only the picture.
                                    if (int.Parse(dtCount.Rows[0][0].ToString()) > 0)
                                    {//合并SP
                                        strInsertSp = "UPDATE Android_WebAPP_Search" + typeid + "" +
                                        " SET Type = field(Type,3), PictureV=(SELECT PictureV FROM Android_WebAPP_Search" + typeid + "" +
                                        " WHERE Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=2)" +
                                         ",SellPriceAndroid=(SELECT SellPriceAndroid FROM Android_WebAPP_Search" + typeid + "" +
                                        " WHERE Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=2)" +
                                         ",GoodsName=(SELECT GoodsName FROM Android_WebAPP_Search" + typeid + "" +
                                        " WHERE Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=2)" +
                                        " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=1";
                                    }
                                    else
                                    {//插入最新SP
                                        strInsertSp = "UPDATE Android_WebAPP_Search" + typeid + "" +
                                        " SET Type = field(Type,2)" +
                                        " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=1";
                                    }
                                }
                                // Runs before the Search1 check, so the insert below reads the
                                // Type values written here.
                                stock.ExecuteSql(strInsertSp);

                                //查找是否在1号大类上有
                                string strSqlStr1 = "select * from Android_WebAPP_Search1 where Number='" + dtTaob.Rows[i]["Number"].ToString() + "'";
                                // Search1 is the shared category table for every Search typeid,
                                // matched on Number alone.
                                DataTable dtVerify = stock.Query(strSqlStr1).Tables[0]; //验证表

                                string StrNewSP = "";

                                // An existing Search1 entry gets its name and prices refreshed. A
                                // new one is inserted from the source's Type=2 row together with
                                // SpType, SpMessage and KezStockCount. Number keeps its own column
                                // name here.
                                if (dtVerify.Rows.Count > 0)
                                {
                                    StrNewSP = "UPDATE Android_WebAPP_Search1 SET GoodsName='" + dtTaob.Rows[i]["GoodsName"].ToString().Replace("'", "''") + "',TaobaoPrice='" + dtTaob.Rows[i]["TaobaoPrice"].ToString() + "',SellPriceAndroid='" + dtTaob.Rows[i]["SellPriceAndroid"].ToString() + "' WHERE Number='" + dtTaob.Rows[i]["Number"].ToString() + "'";
                                }
                                else if (dtTaob.Rows[i]["Number"].ToString() != "")
                                {
                                    //强制往1号大类里添加新的SP
                                    StrNewSP = "insert into Android_WebAPP_Search1(Flag,FlagID,GoodsName,Number,SellPriceAndroid,PictureV,`SpType`,`SpMessage`,`KezStockCount`) select Flag,FlagID,GoodsName,Number,SellPriceAndroid,PictureV,`SpType`,`SpMessage`,`KezStockCount` from Android_WebAPP_Search" + typeid + " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=2";
                                }

                                stock.ExecuteSql(StrNewSP);

                                //查看云端是否有新的尺码
                                DataTable dtSize = stock.Query("select * from Android_WebAPP_Search" + typeid + "Temp where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=4 ").Tables[0];
                                // Unlike the other groups, size rows are looked up in the Temp
                                // table, and the copies below are taken from the numbered Search
                                // table into Temp.
                                if (dtSize.Rows.Count > 0)
                                {
                                    //防止不存在主SP，插入尺码前强制先插一次主SP，第一次插入主SP时，尺码也一起插入按理说尺码顶多SellStockOut=1.
                                    DataTable dtMainSP = stock.Query("select Number from Android_WebAPP_Search" + typeid + "Temp where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and (Type=1 or Type=2) limit 1").Tables[0]; //检查尺码的SP主款存不存在，
                                    // If no row is found, strMainSPStyleNo stays empty and the
                                    // main row is inserted below; a found Type 1 or 2 row skips
                                    // that insert.
                                    string strMainSPStyleNo = dtMainSP.Rows.Count > 0 ? dtMainSP.Rows[0][0].ToString() : string.Empty;

                                    if (string.IsNullOrEmpty(strMainSPStyleNo))
                                    {
                                        // GROUP BY GoodsName reduces the Type=4 rows to one row
                                        // per distinct name, so a size group with a single name
                                        // yields one main row in Temp.
                                        stock.ExecuteSql(@"insert into Android_WebAPP_Search" + typeid + @"Temp(FlagID,Flag,GoodsName,Number,SellPrice,GoodsBrief,PictureV,
KezStockCount,StoreSaleOutCount,
CenterSaleOutCount,StoreSaleInCount,CenterSaleInCount,StoreWillInCount,CenterWillInCount,StockTaking,AddTime,`SpType`,`SpMessage`) 
                            select FlagID,Flag,GoodsName,Number,SellPrice,GoodsBrief,PictureV,KezStockCount,StoreSaleOutCount,CenterSaleOutCount,StoreSaleInCount,CenterSaleInCount,StoreWillInCount,CenterWillInCount,StockTaking,AddTime,`SpType`,`SpMessage` from Android_WebAPP_Search" + typeid + " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=4 group by GoodsName ");//此SQL表示，临时表里插入一条主SP记录，尺码组强制插入SellStockOut

                                    }
                                    //插入新的尺码
                                    stock.ExecuteSql(@"insert into Android_WebAPP_Search" + typeid + @"Temp(FlagID,Flag,GoodsName,Number,SellPrice,GoodsBrief,PictureV,
KezStockCount,StoreSaleOutCount,
CenterSaleOutCount,StoreSaleInCount,CenterSaleInCount,StoreWillInCount,CenterWillInCount,StockTaking,AddTime,`SpType`,`SpMessage`) 
                            select FlagID,Flag,GoodsName,Number,SellPrice,GoodsBrief,PictureV,KezStockCount,StoreSaleOutCount,CenterSaleOutCount,StoreSaleInCount,CenterSaleInCount,StoreWillInCount,CenterWillInCount,StockTaking,AddTime,`SpType`,`SpMessage` from Android_WebAPP_Search" + typeid + " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=4 ");

                                    // Marks the source size rows valid after they were copied into
                                    // Temp just above. This group matches on Number and Type=4,
                                    // not on Flag and FlagID as the others do.
                                    stock.ExecuteSql("update Android_WebAPP_Search" + typeid + " set IsVaild=1 where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and  Type=4");
                                }
                                else if (dtTaob.Rows[i]["PictureV"].ToString() != "")
                                {//修改尺码的图片
                                    // Without size rows, a non-empty picture goes to Temp's Type=4
                                    // rows, not the source table's.
                                    stock.ExecuteSql("update Android_WebAPP_Search" + typeid + "Temp set PictureV='" + dtTaob.Rows[i]["PictureV"].ToString() + "' where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=4");
                                }

                                //更新好以后的SP图片，防止修改了中间表，临时表里的图片没更新有这行就ok，然后要修改的只有大类删除时候，CloudController.DeleteSPToSearchCenter
                                stock.ExecuteSql("update Android_WebAPP_Search1 set PictureV=(select PictureV from Android_WebAPP_Search" + typeid + " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' order by id desc limit 1) where Number='" + dtTaob.Rows[i]["Number"].ToString() + "'    ");
                                // Runs for every row, whichever branch was taken above. Search1
                                // just before this, and Temp's Type 3, 4 and 6 rows here, take the
                                // PictureV of the highest-id source row with this Number, so the
                                // newest source row decides the picture.
                                stock.ExecuteSql("update Android_WebAPP_Search" + typeid + "Temp set PictureV = (select PictureV from Android_WebAPP_Search" + typeid + " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' order by id desc limit 1) where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type in(6,4,3) ");

                            }
                        }
                        else
                        {
                            // An empty Search batch also counts as success.
                            blret = true;
                        }
                        break;
                    // Lining and Evberex use the HairGrooming flow but add Flag to the table 1
                    // lookup and insert, so two items that share a Number but differ in Flag stay
                    // apart there.
                    case AndroidPLCommon.Lining://线上SP，一个特殊分支
                    case AndroidPLCommon.Evberex:

                        // Needs this reassignment because each call runs only one section, so the
                        // values set in the first section are never present here.
                        strSqlStr = "select * from Android_WebAPP_HairGrooming" + typeid + " where Type=1";
                        dtTaob = stock.Query(strSqlStr).Tables[0];
                        if (dtTaob.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtTaob.Rows.Count; i++)
                            {
                                // Same price, name and Type rewrite as in the first group, matched
                                // on Number alone.
                                strUpdateAPPSP = "UPDATE Android_WebAPP_HairGrooming" + typeid + " SET TaobaoPrice='" + dtTaob.Rows[i]["TaobaoPrice"].ToString() + "',SellPriceAndroid='" + dtTaob.Rows[i]["SellPriceAndroid"].ToString() + "',GoodsName='" + dtTaob.Rows[i]["GoodsName"].ToString().Replace("'", "''") + "',Type=field(Type,3) WHERE Number='" + dtTaob.Rows[i]["Number"].ToString() + "'";
                                blret = (stock.ExecuteSql(strUpdateAPPSP) > 0) ? true : false;
                                strSqlStr = "UPDATE Android_WebAPP_HairGrooming" + typeid + " SET Type=field(Type,2) WHERE Number='" + dtTaob.Rows[i]["Number"].ToString() + "'";
                                stock.ExecuteSql(strSqlStr);
                                //查找是否有非胶囊类SP
                                DataTable dtCount = stock.Query(string.Format("select count(*) cnt from Android_WebAPP_HairGrooming{0} where Number ='{1}' and Type=2",
                                    typeid,
                                    dtTaob.Rows[i]["Number"].ToString())).Tables[0];

                                string strInsertSp = "";
                                if (dtCount.Rows.Count > 0)
                                {
                                    if (int.Parse(dtCount.Rows[0][0].ToString()) > 0)
                                    {//合并SP
                                        strInsertSp = "UPDATE Android_WebAPP_HairGrooming" + typeid + "" +
                                        " SET Type = field(Type,3), PictureV=(SELECT PictureV FROM Android_WebAPP_HairGrooming" + typeid + "" +
                                        " WHERE Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=2)" +
                                        " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=1";
                                    }
                                    else
                                    {//插入最新SP
                                        strInsertSp = "UPDATE Android_WebAPP_HairGrooming" + typeid + "" +
                                        " SET Type = field(Type,2)" +
                                        " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=1";
                                    }
                                }
                                stock.ExecuteSql(strInsertSp);
                                //查找是否在0大类上有
                                string strSqlStr1 = "select * from Android_WebAPP_HairGrooming1 where Flag='" + dtTaob.Rows[i]["Flag"].ToString() + "' and Number='" + dtTaob.Rows[i]["Number"].ToString() + "'";
                                // Checks table 1 by both Flag and Number.
                                DataTable dtVeri = stock.Query(strSqlStr1).Tables[0];
                                string strNewSP = "";

                                // An existing entry is refreshed by Number alone, which updates
                                // table 1 rows of every Flag with that Number. The insert copies
                                // only the source's Type=2 row with the same Flag.
                                if (dtVeri.Rows.Count > 0)
                                {
                                    strNewSP = "UPDATE Android_WebAPP_HairGrooming1 SET GoodsName='" + dtTaob.Rows[i]["GoodsName"].ToString().Replace("'", "''") + "',TaobaoPrice='" + dtTaob.Rows[i]["TaobaoPrice"].ToString() + "',SellPriceAndroid='" + dtTaob.Rows[i]["SellPriceAndroid"].ToString() + "' WHERE Number='" + dtTaob.Rows[i]["Number"].ToString() + "'";
                                }
                                else if (dtTaob.Rows[i]["Number"].ToString() != "")
                                {
                                    //线上正常上下架三个功能，上下架之外就是正常添加SKU
                                    //强制往1号大类里添加新的SP
                                    strNewSP = "insert into Android_WebAPP_HairGrooming1(Flag,FlagID,GoodsName,StyleNo,SellPriceAndroid,ImgName) select Flag,FlagID,GoodsName,Number,SellPriceAndroid,PictureV from Android_WebAPP_HairGrooming" + typeid + " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Flag='" + dtTaob.Rows[i]["Flag"].ToString() + "' and type=2";
                                }
                                stock.ExecuteSql(strNewSP);

                                //查看云端是否有新的尺码
                                DataTable dtSize = stock.Query("select * from Android_WebAPP_HairGrooming" + typeid + " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=4 ").Tables[0];
                                // Size handling is the same as in the first group: copy the Type=4
                                // rows, mark valid by Number, Flag and FlagID, or else push the
                                // picture.
                                if (dtSize.Rows.Count > 0)
                                {//插入新的尺码
                                    stock.ExecuteSql("insert into Android_WebAPP_HairGrooming" + typeid + "(Flag,FlagID,GoodsName,Number,SellPriceAndroid,PictureV) select Flag,FlagID,GoodsName,Number,SellPriceAndroid,PictureV from Android_WebAPP_HairGrooming" + typeid + " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=4 ");
                                    stock.ExecuteSql("update Android_WebAPP_HairGrooming" + typeid + " set IsVaild=1 where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Flag='" + dtTaob.Rows[i]["Flag"].ToString() + "' and FlagID='" + dtTaob.Rows[i]["FlagID"].ToString() + "'");
                                }
                                else if (dtTaob.Rows[i]["PictureV"].ToString() != "")
                                {//修改尺码的图片
                                    stock.ExecuteSql("update Android_WebAPP_HairGrooming" + typeid + " set PictureV='" + dtTaob.Rows[i]["PictureV"].ToString() + "' where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=4");
                                }
                            }
                        }
                        else
                        {
                            blret = true;
                        }
                        break;

                    // Alvilio works per colour SKU. Category table 0 and every size statement are
                    // matched on Number plus SKU, and an ERP check can withdraw a SKU before it is
                    // published.
                    case AndroidPLCommon.Alvilio:
                        string strSKU = string.Empty;
                        strSqlStr = "select * from Android_WebAPP_HairGrooming" + typeid + " where Type=1";
                        dtTaob = stock.Query(strSqlStr).Tables[0];
                        if (dtTaob.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtTaob.Rows.Count; i++)
                            {
                                strUpdateAPPSP = "UPDATE Android_WebAPP_HairGrooming" + typeid + " SET TaobaoPrice='" + dtTaob.Rows[i]["TaobaoPrice"].ToString() + "',SellPriceAndroid='" + dtTaob.Rows[i]["SellPriceAndroid"].ToString() + "',GoodsName='" + dtTaob.Rows[i]["GoodsName"].ToString().Replace("'", "''") + "',Type=field(Type,3) WHERE Number='" + dtTaob.Rows[i]["Number"].ToString() + "'";
                                blret = (stock.ExecuteSql(strUpdateAPPSP) > 0) ? true : false;
                                strSqlStr = "UPDATE Android_WebAPP_HairGrooming" + typeid + " SET Type=field(Type,2) WHERE Number='" + dtTaob.Rows[i]["Number"].ToString() + "'";
                                stock.ExecuteSql(strSqlStr);
                                //查找是否有非胶囊类SP
                                DataTable dtCount = stock.Query(string.Format("select count(*) cnt from Android_WebAPP_HairGrooming{0} where Number ='{1}' and Type=2",
                                    typeid,
                                    dtTaob.Rows[i]["Number"].ToString())).Tables[0];

                                string strInsertSp = "";
                                if (dtCount.Rows.Count > 0)
                                {
                                    if (int.Parse(dtCount.Rows[0][0].ToString()) > 0)
                                    {//合并SP
                                        strInsertSp = "UPDATE Android_WebAPP_HairGrooming" + typeid + "" +
                                        " SET Type = field(Type,3), PictureV=(SELECT PictureV FROM Android_WebAPP_HairGrooming" + typeid + "" +
                                        " WHERE Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=2)" +
                                        " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=1";
                                    }
                                    else
                                    {//插入最新SP
                                        strInsertSp = "UPDATE Android_WebAPP_HairGrooming" + typeid + "" +
                                        " SET Type = field(Type,2)" +
                                        " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=1";
                                    }
                                }
                                stock.ExecuteSql(strInsertSp);
                                //查找是否在0大类上有，逻辑提醒：条码态当大类里SP没有的SKU有时候也会在大类0上显示
                                string strSqlStr1 = "select * from Android_WebAPP_HairGrooming0 where Flag='" + dtTaob.Rows[i]["Flag"].ToString() + "' and Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and SKU='" + dtTaob.Rows[i]["SKU"].ToString() + "' ";
                                // Checks table 0 by Flag, Number and SKU. Its row count also
                                // decides below whether a hidden SKU has an entry to delete.
                                DataTable dtVeri = stock.Query(strSqlStr1).Tables[0];
                                string strNewSP = "";

                                // The SKU is read here and used again in the ERP lookups below.
                                strSKU = dtTaob.Rows[i]["SKU"].ToString(); //微盟SKU

                                // Looks for the item in SystemStockInfo of the database named by
                                // AppConfig.ERPDB, with Number as Product_Code and SKU as
                                // Color_Code. Any row found means the SKU is published without
                                // checking ColorIsVaild.
                                DataTable dtSKU_Right = stock.Query(string.Format(@"select * from {0}.SystemStockInfo where Product_Code='{1}' and Color_Code='{2}';",
                                 AppConfig.ERPDB,
                                 dtTaob.Rows[i]["Number"].ToString(), dtTaob.Rows[i]["SKU"].ToString())).Tables[0]; //7天店铺SKU

                                DataTable dtSKU = null;
                                // The product-table fallback runs only when the stock lookup is
                                // null or empty.
                                if (dtSKU_Right == null || dtSKU_Right.Rows.Count <= 0)
                                { //7天没有数据，以产品库的最新为狭义标准
                                    dtSKU = stock.Query(string.Format(@"select * from {0}.ProdCodeColor_ where StyleNO='{1}' and ColorCode='{2}';",
                                       AppConfig.ERPCloudDB,
                                       dtTaob.Rows[i]["Number"].ToString(), dtTaob.Rows[i]["SKU"].ToString())).Tables[0];

                                    // If the product table in AppConfig.ERPCloudDB has no match
                                    // either, the SKU falls through and is published as usual.
                                    if (dtSKU != null && dtSKU.Rows.Count > 0)
                                    {
                                        // A ColorIsVaild of 0 hides the SKU. Convert.ToInt32 on a
                                        // DBNull value throws, which ends the whole batch through
                                        // the catch.
                                        if (Convert.ToInt32(dtSKU.Rows[0]["ColorIsVaild"]) == 0)
                                        {//由ERP 控制是否显示SKU;
                                            // If table 0 already lists the SKU, the entry is
                                            // removed and the source rows for this Number and SKU
                                            // are re-typed through FIELD(Type,3). In either case
                                            // the row is skipped.
                                            if (Convert.ToInt32(dtVeri.Rows.Count) > 0)
                                            { //大类0上有，删除大类0
                                                // The delete matches Number and SKU only, so entries
                                                // of every Flag are removed.
                                                stock.ExecuteSql("delete from Android_WebAPP_HairGrooming0 where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and SKU='" + dtTaob.Rows[i]["SKU"].ToString() + "' ");
                                                stock.ExecuteSql("UPDATE Android_WebAPP_HairGrooming" + typeid + " SET Type=field(Type,3) WHERE Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and SKU='" + dtTaob.Rows[i]["SKU"].ToString() + "' "); //修改type
                                            }
                                            // Skips the table 0 publish and all size handling for
                                            // this SKU. blret keeps the value set by this row's
                                            // first UPDATE.
                                            continue;
                                        }
                                    }
                                }

                                // From here the steps mirror the first group with SKU added to
                                // every match. Table 0 is refreshed by Number and SKU, or filled
                                // from the source's Type=2 row with the same Flag and SKU.
                                if (dtVeri.Rows.Count > 0)
                                {
                                    strNewSP = "UPDATE Android_WebAPP_HairGrooming0 SET GoodsName='" + dtTaob.Rows[i]["GoodsName"].ToString().Replace("'", "''") + "',TaobaoPrice='" + dtTaob.Rows[i]["TaobaoPrice"].ToString() + "',SellPriceAndroid='" + dtTaob.Rows[i]["SellPriceAndroid"].ToString() + "' WHERE Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and SKU='" + dtTaob.Rows[i]["SKU"].ToString() + "'";
                                }
                                else if (dtTaob.Rows[i]["Number"].ToString() != "")
                                {
                                    //强制往0号大类里添加新的SP
                                    strNewSP = "insert into Android_WebAPP_HairGrooming0(Flag,FlagID,GoodsName,StyleNo,SellPriceAndroid,ImgName,SKU) select Flag,FlagID,GoodsName,Number,SellPriceAndroid,PictureV,SKU from Android_WebAPP_HairGrooming" + typeid + " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Flag='" + dtTaob.Rows[i]["Flag"].ToString() + "' and type=2 and SKU='" + dtTaob.Rows[i]["SKU"].ToString() + "'";
                                }
                                stock.ExecuteSql(strNewSP);

                                //查看云端是否有新的尺码
                                DataTable dtSize = stock.Query("select * from Android_WebAPP_HairGrooming" + typeid + " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=4 and SKU='" + dtTaob.Rows[i]["SKU"].ToString() + "'").Tables[0];
                                // Size rows are looked up, copied and marked valid per SKU, so the
                                // sizes of other colours of the same Number are left alone.
                                if (dtSize.Rows.Count > 0)
                                {//插入新的尺码
                                    stock.ExecuteSql("insert into Android_WebAPP_HairGrooming" + typeid + "(Flag,FlagID,GoodsName,Number,SellPriceAndroid,PictureV,SKU) select Flag,FlagID,GoodsName,Number,SellPriceAndroid,PictureV,SKU from Android_WebAPP_HairGrooming" + typeid + " where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=4 and SKU='" + dtTaob.Rows[i]["SKU"].ToString() + "'");
                                    // Marks valid only rows sharing Number, Flag, FlagID and SKU
                                    // with the merged row, including the copies just inserted.
                                    stock.ExecuteSql("update Android_WebAPP_HairGrooming" + typeid + " set IsVaild=1 where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Flag='" + dtTaob.Rows[i]["Flag"].ToString() + "' and FlagID='" + dtTaob.Rows[i]["FlagID"].ToString() + "' and SKU='" + dtTaob.Rows[i]["SKU"].ToString() + "'");
                                }
                                else if (dtTaob.Rows[i]["PictureV"].ToString() != "")
                                {//修改尺码的图片
                                    // Without size rows, a non-empty picture goes only to this
                                    // SKU's Type=4 rows.
                                    stock.ExecuteSql("update Android_WebAPP_HairGrooming" + typeid + " set PictureV='" + dtTaob.Rows[i]["PictureV"].ToString() + "' where Number='" + dtTaob.Rows[i]["Number"].ToString() + "' and Type=4 and SKU='" + dtTaob.Rows[i]["SKU"].ToString() + "'");
                                }
                            }
                        }
                        else
                        {
                            // An empty Alvilio batch counts as success, as in the other groups.
                            blret = true;
                        }
                        break;
                    // Unmatched edition names run no SQL, and blret stays false.
                    default:
                        break;
                }
            }
            catch
            {
                // Also reached after partial work: rows handled before the failure keep their
                // changes, and the rest are never processed.
                blret = false;

            }
            // True means the last processed row's first UPDATE affected rows, or that no Type=1
            // rows existed. False covers no affected rows, an unmatched edition or an exception.
            return blret;
        }
        #endregion
    }
}
