/*
 * Copies a fixed series of tables from a SQL Server source, reached through DbHelperSQL, into a
 * SQLite database named by a connection string, one table at a time through SQLiteFill. The main
 * method first runs an edition-specific cleanup on the source's PublicDealers rows, then fills
 * each table in a set order. Some table names depend on a value read from the source or on text in
 * the edition name. A failed fill makes the method return false at once, and the later tables are
 * not filled. A second method fills model picture data in blocks of ModelId, and two small classes
 * read promotion board tables with a caller-supplied filter.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;

using Maticsoft.DBUtility;


namespace AndroidSevice.DAL
{
    public static partial class DbTable
    {
        /// <summary>
        /// 完整版：形象公示表一表四封底、品牌柜名称及点状坐标
        /// </summary>
        public static bool SQLServerReadToSQLite_PublicDealers(string EditionName, DbHelperSQL stock, string Type, string connectstr)
        {
            string tablename = "";

            #region 特定版本清理旧经销商数据
            // Only the two exact edition names listed here run this cleanup. For each of the two
            // areas it keeps the row with the largest id and deletes the older ones from the
            // source itself, before any table is copied.
            if (EditionName == "宏发10位商" || EditionName == "宏发5位商")
            {
                string sqlstr = "select max(id) from PublicDealers where Area='张家口'";

                DataTable dtt = stock.Query(sqlstr).Tables[0];

                // If the area has no rows, max(id) comes back as NULL and the delete is skipped.
                // For example, a max id of 57 deletes every row in the area with an id below 57,
                // except rows whose dealerName is the excluded account.
                if (dtt.Rows.Count > 0 && dtt.Rows[0][0] != DBNull.Value)
                {
                    sqlstr = "delete from PublicDealers where id<" + dtt.Rows[0][0].ToString() + " and dealerName<>'总仓-账户5' and Area='张家口'";
                    stock.ExecuteSql(sqlstr);
                }

                string sqlstr1 = "select max(id) from PublicDealers where Area='新余'";

                DataTable dtt1 = stock.Query(sqlstr1).Tables[0];

                // The same keep-newest rule applies to the second area, but here no dealerName is
                // exempt, so only the rows with the largest id survive.
                if (dtt1.Rows.Count > 0 && dtt1.Rows[0][0] != DBNull.Value)
                {
                    sqlstr1 = "delete from PublicDealers where id<" + dtt1.Rows[0][0].ToString() + " and Area='新余'";
                    stock.ExecuteSql(sqlstr1);
                }
            }
            #endregion

            //更新形象表
            tablename = "PublicDealers";
            // Each call passes the source helper, the table name, the key column for that table,
            // the target connection and the edition. The order of the calls is the order in which
            // tables are filled. A false result from any call ends the method.
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "id", connectstr, EditionName))
            {
                return false;
            }
            //更新classs
            tablename = "PublicClassss";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "itemID", connectstr, EditionName))
            {
                return false;
            }
            //更新brand
            tablename = "PublicBrands";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "bid", connectstr, EditionName))
            {
                return false;
            }
            //更新cpu
            tablename = "PublicCpus";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "CPUId", connectstr, EditionName))
            {
                return false;
            }
            //更新function
            tablename = "PublicFunctions";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "functonID", connectstr, EditionName))
            {
                return false;
            }
            //更新存储
            tablename = "PublicMemorys";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "memoryID", connectstr, EditionName))
            {
                return false;
            }
            //更新screen
            tablename = "PublicScreen";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "ScreenID", connectstr, EditionName))
            {
                return false;
            }
            //更新网络
            tablename = "PublicNetworks";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "NetworkID", connectstr, EditionName))
            {
                return false;
            }
            //更新尺寸
            tablename = "Publicsize";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "Id", connectstr, EditionName))
            {
                return false;
            }
            //更新新机上市
            tablename = "PublicNewproductreminder";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "id", connectstr, EditionName))
            {
                return false;
            }
            //更新型号
            tablename = "P_P_MObileInfo";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "PMid", connectstr, EditionName))
            {
                return false;
            }
            tablename = "PublicPmodelprice";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "pmpId", connectstr, EditionName))
            {
                return false;
            }

            tablename = "PublicModels";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "itemId", connectstr, EditionName))
            {
                return false;
            }
            tablename = "PublicModelDetailss";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "canshuId", connectstr, EditionName))
            {
                return false;
            }
            tablename = "PublicMobilePriceTagss";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "PMid", connectstr, EditionName))
            {
                return false;
            }
            tablename = "PublicOLDPhone";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "PublicOLDPhoneId", connectstr, EditionName))
            {
                return false;
            }
            tablename = "PublicPhoneIMEI";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "pid", connectstr, EditionName))
            {
                return false;
            }
            tablename = "PublicSynphonePrice";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "sPhoId", connectstr, EditionName))
            {
                return false;
            }
            tablename = "PublicTW_StockPriceInfo";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "pstockpriceId", connectstr, EditionName))
            {
                return false;
            }

            // The largest PublicGPS id is read as a string and matched exactly against two fixed
            // lists. A match in the first list fills PublicGPS_0, a match in the second fills
            // PublicGPS_1, and any other value, including an empty one, fills PublicGPS.
            string gpsstr = stock.sqltoname("select max(id) from PublicGPS", 0);
            if (gpsstr == "9048" || gpsstr == "10048" || gpsstr == "10054" || gpsstr == "11009" || gpsstr == "9054" || gpsstr == "9047" || gpsstr == "8007" || gpsstr == "9050" || gpsstr == "9051")
            {
                tablename = "PublicGPS_0";
            }
            else if (gpsstr == "10045" || gpsstr == "7007" || gpsstr == "7045" || gpsstr == "8045" || gpsstr == "8048" || gpsstr == "8025" || gpsstr == "9155")
            {
                tablename = "PublicGPS_1";
            }
            else
            {
                tablename = "PublicGPS";
            }
            // All three GPS table choices use the same key column, GToxyId.
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "GToxyId", connectstr, EditionName))
            {
                return false;
            }
            //更新文章
            tablename = "PublicArticle";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "ArticleId", connectstr, EditionName))
            {
                return false;
            }
            //更新专题
            tablename = "PublicSubject";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "sbId", connectstr, EditionName))
            {
                return false;
            }
            //更新政策
            tablename = "PublicPolicy";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "polid", connectstr, EditionName))
            {
                return false;
            }
            //更新预告
            tablename = "PublcForecast";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "forecastId", connectstr, EditionName))
            {
                return false;
            }
            tablename = "PublicMobileRanking";
            if (!SQLiteFill.SQLiteDataFill(stock, tablename, "miRId", connectstr, EditionName))
            {
                return false;
            }

            //更新库存及销量
            if (!EditionName.Contains("会员版"))
            {
                // The checks run in this order and the first substring found wins. An edition name
                // that contains more than one of these markers gets the earliest one. An edition
                // with none of them uses PublicPopstock.
                if (EditionName.Contains("京豆版"))
                {
                    tablename = "PublicStock";
                }
                else if (EditionName.Contains("交换版"))
                {
                    tablename = "PublicPopstock_1";
                }
                else if (EditionName.Contains("门店版"))
                {
                    tablename = "PublicPopstock_2";
                }
                else
                {
                    tablename = "PublicPopstock";
                }
                // The stock table and the five sales and invoice tables after it are filled only
                // for editions whose name does not contain the member-edition marker. For those
                // member editions the method returns true after the ranking table.
                if (!SQLiteFill.SQLiteDataFill(stock, tablename, "StockId", connectstr, EditionName))
                {
                    return false;
                }

                tablename = "PublicPopSalescount";
                if (!SQLiteFill.SQLiteDataFill(stock, tablename, "Id", connectstr, EditionName))
                {
                    return false;
                }
                tablename = "PublicPopInvoices";
                if (!SQLiteFill.SQLiteDataFill(stock, tablename, "Invoicesid", connectstr, EditionName))
                {
                    return false;
                }
                tablename = "PublicPopSales_1";
                if (!SQLiteFill.SQLiteDataFill(stock, tablename, "Sales1id", connectstr, EditionName))
                {
                    return false;
                }
                tablename = "PublicPopSales_2";
                if (!SQLiteFill.SQLiteDataFill(stock, tablename, "Sales2id", connectstr, EditionName))
                {
                    return false;
                }
                tablename = "PublicPopSales_3";
                if (!SQLiteFill.SQLiteDataFill(stock, tablename, "Sales3id", connectstr, EditionName))
                {
                    return false;
                }
            }

            // This point is reached only when every fill attempted for this edition has succeeded.
            return true;
        }

        /// <summary>
        /// 图片库更新
        /// </summary>
        public static bool SQLServerReadToSQLitePic_Public(string EditionName, DbHelperSQL stock, string Type, string connectstr)
        {
            #region 更新最大机型机压图片
            // The largest ModelId decides how many picture queries are run. The value is converted
            // with Convert.ToInt32, so a result that is not a number makes the conversion throw,
            // not return false.
            string strMax = "select max(ModelId) from PublicModels";
            string maxmodelid = stock.sqltoname(strMax, 0);
            int maxmd = Convert.ToInt32(maxmodelid);
            float mdnum;
            if (maxmd < 500)
            {
                // When the largest ModelId is below 500, one query covers ModelId 0 through 500
                // inclusive.
                strMax = "select * from PublicModels where ModelId>=0 and ModelId<=500";
                if (!SQLiteFill.SQLitePicDataFill(stock, strMax, "ModelId", connectstr))
                {
                    return false;
                }
            }
            else
            {
                // This divides by 500 and rounds up by hand. For example, 1200 gives 2.4, which is
                // not whole, so it becomes 3.4 and truncates to 3 queries. An exact 1000 gives
                // 2.0, which stays at 2 queries.
                mdnum = maxmd / 500.0f;
                if ((int)mdnum != maxmd / 500.0F)
                {
                    mdnum += 1;
                }
                for (int i = 0; i < (int)mdnum; i++)
                {
                    // The lower bounds step through 0, 500, 1000 and so on. Each query selects
                    // every model at or above its bound, ordered by ModelId, with no upper limit.
                    int tm = i * 500;
                    strMax = "select * from PublicModels where  ModelId>=" + tm + " order by ModelId";
                    // Unlike the table fills, this call receives a full SQL statement instead of a
                    // table name. ModelId is its key column.
                    if (!SQLiteFill.SQLitePicDataFill(stock, strMax, "ModelId", connectstr))
                    {
                        return false;
                    }
                }
            }
            #endregion

            return true;
        }
    }

    //形象价格看板
    public class Belrator_PromoStock
    {
        /// <summary>
        /// strWhere is appended right after "where 1=1", so it must be empty or start with a clause
        /// such as " and ...". An empty string returns every row of Belrator_PromoStock.
        /// </summary>
        public DataSet GetCYList(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select * from Belrator_PromoStock where 1=1 " + strWhere + "  ");
            return stock.Query(strSql.ToString());
        }
    }

    //形象定价看板
    public class Belrator_PromoPtypee
    {
        /// <summary>
        /// This works the same way as the stock board query, but reads Belrator_PromoPtypee. The
        /// caller's filter text is appended after the always-true condition.
        /// </summary>
        public DataSet GetCYList(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select * from Belrator_PromoPtypee where 1=1 " + strWhere + "  ");
            return stock.Query(strSql.ToString());
        }
    }
}
