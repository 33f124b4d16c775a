/*
 * Reads and writes server parameters, goods lists, main images and seal images for an Android
 * service. Each public method receives a DbHelperSQL, builds one SQL text, runs it through that
 * helper and returns a DataTable, a bool or an int; the class itself holds no state between calls.
 * Single parameter values live in ServerParameters rows picked by paraid (555, 556, 557 and 425).
 * The edition-name switches choose which goods and image tables a query reads. UpdateSeal keeps
 * the WHDeputySeal image rows: it picks a branch from the stored row count, imagenum and indexnum,
 * and then either inserts a WIprint row directly or calls ImageNum1 or ImageNum2, which create the
 * WIprint or WPIprint row when it is missing and then overwrite it.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据库访问类。
    /// </summary>
    public class Belrator_UserPowerDal
    {
        /// <summary>
        /// 更新暂停时间设置
        /// </summary>
        public bool UpdateTimeset(DbHelperSQL stock, string tine)
        {
            // The parse only gates the call. timeValue itself is never used afterwards, so text
            // that decimal.TryParse rejects, such as "abc", an empty string or null, returns false
            // before any SQL is sent.
            decimal timeValue;
            if (!decimal.TryParse(tine, out timeValue))
            {
                return false;
            }
            StringBuilder strSql = new StringBuilder();
            // The caller's string, not the parsed decimal, is placed into the statement. For
            // example, "1.5" yields "UPDATE ServerParameters SET ParametersValue=1.5 where
            // paraid=555", and the database sees exactly the text the caller sent.
            strSql.Append(@" UPDATE ServerParameters SET ParametersValue=" + tine + @" where paraid=555 ");
            int rows = stock.ExecuteSql(strSql.ToString());
            // ExecuteSql's count decides the result: true when at least one paraid 555 row
            // changed, and false when no such row exists, so a missing parameter row reads the
            // same as a failed update.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新时间间隔
        /// </summary>
        public bool UpdateTimeSpanSign(DbHelperSQL stock, string tine)
        {
            // This is the same parse gate as UpdateTimeset: unparsable text returns false and the
            // database is not touched.
            decimal timeValue;
            if (!decimal.TryParse(tine, out timeValue))
            {
                return false;
            }
            StringBuilder strSql = new StringBuilder();
            // This differs from UpdateTimeset only in the key. It writes the paraid 556 row, the
            // one GetTimeSpanSign reads back.
            strSql.Append(@" UPDATE ServerParameters SET ParametersValue=" + tine + @" where paraid=556 ");
            int rows = stock.ExecuteSql(strSql.ToString());
            // true means at least one paraid 556 row was updated. When the row is absent, the
            // method returns false.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取时间间隔
        /// </summary>
        /// <param name="stock"></param>
        public DataTable GetTimeSpanSign(DbHelperSQL stock)
        { 
             DataTable tb=new DataTable();
             StringBuilder strSql = new StringBuilder();
             // The query reads the value written by UpdateTimeSpanSign. It returns one row per
             // ServerParameters row with paraid 556, in the single column ParametersValue.
             strSql.Append("select ParametersValue from ServerParameters where paraid=556");
             // Only the first table of the DataSet from Query is returned. strSql is the text that
             // runs, and the tb created above plays no part in the result.
             return stock.Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 获取暂停时间设置
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public DataTable GetTimeset(DbHelperSQL stock)
        {
            StringBuilder strSql = new StringBuilder();
            // The query reads the paraid 555 row that UpdateTimeset writes. It renames
            // ParametersTypeA to stime and ParametersValue to ptime, so callers must read those
            // alias names. top 1 limits the result to at most one row.
            string sqlSel = "select  top 1 ParametersTypeA as stime,Parametersvalue as ptime from ServerParameters where paraid=555";
            DataTable dt = stock.Query(sqlSel).Tables[0];
            return dt;
        }

        /// <summary>
        /// 获取查询对应版本数据库中的内容
        /// </summary>
        /// <param name="EditionName">版本名称</param>
        /// <returns></returns>
        public DataTable GetListone(DbHelperSQL stock, string EditionName)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dt = new DataTable();
            dt.Clear();
            // Every case, including default, appends character-for-character the same query.
            // EditionName therefore has no effect on the rows returned, and a null or unknown name
            // gets the same result as a listed one.
            switch (EditionName)
            {
                case "FenletraMain":
                    {
                        // The query takes one GoodsDrawActivity row (alias a) and places beside it
                        // the value, pieces and discount columns of three ServerParameters rows,
                        // chosen by type: GoodsDrawActivity (b), GoodsAuctionActivity (c) and
                        // GoodsSalesActivity (d).
                        strSql.Append("select Top 1 a.GoodsIndexID As GIndexID,a.GoodsSex AS Sex,a. GoodsDrawType As Type,a.GoodsDrawLastDate As LastDate,a.GoodsDrawName As DrawName,a.GoodsDrawPoint As DrawPoint,");
                        strSql.Append("b.ServerParametersValue As IntegrationPoint,b.ServerParametersPieces As IntegrationPieces,c.ServerParametersPieces As AuctionPieces,d.ServerParametersPieces As SalesPromotionPieces,");
                        strSql.Append("b.ServerParametersDiscount As IntegrationDiscount,c.ServerParametersDiscount As AuctionDiscount,d.ServerParametersDiscount As SalesPromotionDiscount");
                        // The joins match b, c and d only on ServerParametersType, never on a
                        // column of a. If one type has several rows, the row count multiplies
                        // before Top 1 keeps one, and with no ORDER BY that row is not fixed.
                        // Because the joins are left joins, a missing type leaves its columns null
                        // without dropping the activity row.
                        strSql.Append(" From GoodsDrawActivity a left join ServerParameters b on b.ServerParametersType = 'GoodsDrawActivity' left join ServerParameters c on c.ServerParametersType = 'GoodsAuctionActivity'");
                        strSql.Append(" left join ServerParameters d on d.ServerParametersType = 'GoodsSalesActivity';");
                        break;
                    }
                case "RalravanMain":
                    {
                        strSql.Append("select Top 1 a.GoodsIndexID As GIndexID,a.GoodsSex AS Sex,a. GoodsDrawType As Type,a.GoodsDrawLastDate As LastDate,a.GoodsDrawName As DrawName,a.GoodsDrawPoint As DrawPoint,");
                        strSql.Append("b.ServerParametersValue As IntegrationPoint,b.ServerParametersPieces As IntegrationPieces,c.ServerParametersPieces As AuctionPieces,d.ServerParametersPieces As SalesPromotionPieces,");
                        strSql.Append("b.ServerParametersDiscount As IntegrationDiscount,c.ServerParametersDiscount As AuctionDiscount,d.ServerParametersDiscount As SalesPromotionDiscount");
                        strSql.Append(" From GoodsDrawActivity a left join ServerParameters b on b.ServerParametersType = 'GoodsDrawActivity' left join ServerParameters c on c.ServerParametersType = 'GoodsAuctionActivity'");
                        strSql.Append(" left join ServerParameters d on d.ServerParametersType = 'GoodsSalesActivity';");
                        break;
                    }
                case "BlackFridayMain":
                    {
                        strSql.Append("select Top 1 a.GoodsIndexID As GIndexID,a.GoodsSex AS Sex,a. GoodsDrawType As Type,a.GoodsDrawLastDate As LastDate,a.GoodsDrawName As DrawName,a.GoodsDrawPoint As DrawPoint,");
                        strSql.Append("b.ServerParametersValue As IntegrationPoint,b.ServerParametersPieces As IntegrationPieces,c.ServerParametersPieces As AuctionPieces,d.ServerParametersPieces As SalesPromotionPieces,");
                        strSql.Append("b.ServerParametersDiscount As IntegrationDiscount,c.ServerParametersDiscount As AuctionDiscount,d.ServerParametersDiscount As SalesPromotionDiscount");
                        strSql.Append(" From GoodsDrawActivity a left join ServerParameters b on b.ServerParametersType = 'GoodsDrawActivity' left join ServerParameters c on c.ServerParametersType = 'GoodsAuctionActivity'");
                        strSql.Append(" left join ServerParameters d on d.ServerParametersType = 'GoodsSalesActivity';");
                        break;
                    }
                case "VanAirshipMain":
                    {
                        strSql.Append("select Top 1 a.GoodsIndexID As GIndexID,a.GoodsSex AS Sex,a. GoodsDrawType As Type,a.GoodsDrawLastDate As LastDate,a.GoodsDrawName As DrawName,a.GoodsDrawPoint As DrawPoint,");
                        strSql.Append("b.ServerParametersValue As IntegrationPoint,b.ServerParametersPieces As IntegrationPieces,c.ServerParametersPieces As AuctionPieces,d.ServerParametersPieces As SalesPromotionPieces,");
                        strSql.Append("b.ServerParametersDiscount As IntegrationDiscount,c.ServerParametersDiscount As AuctionDiscount,d.ServerParametersDiscount As SalesPromotionDiscount");
                        strSql.Append(" From GoodsDrawActivity a left join ServerParameters b on b.ServerParametersType = 'GoodsDrawActivity' left join ServerParameters c on c.ServerParametersType = 'GoodsAuctionActivity'");
                        strSql.Append(" left join ServerParameters d on d.ServerParametersType = 'GoodsSalesActivity';");
                        break;
                    }
                default:
                    {
                        strSql.Append("select Top 1 a.GoodsIndexID As GIndexID,a.GoodsSex AS Sex,a. GoodsDrawType As Type,a.GoodsDrawLastDate As LastDate,a.GoodsDrawName As DrawName,a.GoodsDrawPoint As DrawPoint,");
                        strSql.Append("b.ServerParametersValue As IntegrationPoint,b.ServerParametersPieces As IntegrationPieces,c.ServerParametersPieces As AuctionPieces,d.ServerParametersPieces As SalesPromotionPieces,");
                        strSql.Append("b.ServerParametersDiscount As IntegrationDiscount,c.ServerParametersDiscount As AuctionDiscount,d.ServerParametersDiscount As SalesPromotionDiscount");
                        strSql.Append(" From GoodsDrawActivity a left join ServerParameters b on b.ServerParametersType = 'GoodsDrawActivity' left join ServerParameters c on c.ServerParametersType = 'GoodsAuctionActivity'");
                        strSql.Append(" left join ServerParameters d on d.ServerParametersType = 'GoodsSalesActivity';");
                        break;
                    }
            }

            // The built text and the freshly cleared dt go to sql_table together, and whatever
            // table sql_table returns is passed straight to the caller.
            return stock.sql_table(strSql.ToString(), dt);
        }

        /// <summary>
        /// 查询
        /// </summary>
        public DataTable GetDataSale(DbHelperSQL stock)
        {
            // The query reads the paraid 557 parameter and renames ParametersValue to Data, so
            // callers index the column as "Data".
            string sql = @"select ParametersValue as Data from ServerParameters where paraid = 557";
            DataTable dt = stock.Query(sql).Tables[0];
            return dt;
        }

        /// <summary>
        /// 获取查询对应版本数据
        /// </summary>
        /// <param name="EditionName">版本名称</param>
        /// <returns></returns>
        public DataTable GetList(DbHelperSQL stock, string EditionName)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dt = new DataTable();
            // dt starts empty and is handed to sql_table with the query at the end. The switch
            // below only chooses the SQL text.
            dt.Clear();
            // Each edition reads its own pair of tables: the goods list aliased a and the image
            // set aliased e. For example, RalravanMain uses BPGoodsList with BAGoodsImgSet, and
            // EvnetixMain uses ZMPGoodsList with ZMAGoodsImgSet. AMSGoodsList, GoodsPrice and
            // UnionPriceList are shared by every edition. An added edition needs a case naming
            // both of its tables.
            switch (EditionName)
            {
                case "FenletraMain":
                    {
                        // The query returns at most 20 goods rows, newest first by TimeSort.
                        // HotGoods is renamed HotGoods1, and the columns come from the list (a),
                        // the image set (e), GoodsPrice (c) and UnionPriceList (d).
                        strSql.Append(" select top 20 a.HotGoods As HotGoods1,e.IndexID,e.ImgCaption,c.PriceIndexID,d.Discount1,[d.PriceValue1 c.PriceValue] as PriceValue,[GoodsSpec d.PriceValue2] As PriceValue2 ");
                        strSql.Append(" from IGPGoodsList a ");
                        // The join chain is: a.Sgid to AMSGoodsList.IndexId, a.Ggid to
                        // GoodsPrice.Gid, GoodsPrice.Ggid to UnionPriceList.Ggid, and then, on the
                        // next line, AMSGoodsList.imgcaption to the image set's indexid. Because
                        // every join is a left join, a goods row with no price or image still
                        // appears, with those columns null.
                        strSql.Append(" left join AMSGoodsList b on a.Sgid=b.IndexId left join GoodsPrice c on a.Ggid=c.Gid left join UnionPriceList d on c.Ggid=d.Ggid");
                        strSql.Append(" left join IGAGoodsImgSet e on b.imgcaption=e.indexid order by TimeSort desc");
                        break;
                    }
                case "RalravanMain":
                    {
                        strSql.Append(" select top 20 a.HotGoods As HotGoods1,e.IndexID,e.ImgCaption,c.PriceIndexID,d.Discount1,[d.PriceValue1 c.PriceValue] as PriceValue,[GoodsSpec d.PriceValue2] As PriceValue2  ");
                        // The join conditions here match the FenletraMain case. Only the two
                        // edition tables, BPGoodsList and BAGoodsImgSet, differ.
                        strSql.Append(" from BPGoodsList a left join AMSGoodsList b on a.Sgid=b.IndexId left join GoodsPrice c on a.Ggid=c.Gid left join UnionPriceList d on c.Ggid=d.Ggid");
                        strSql.Append(" left join BAGoodsImgSet e on b.imgcaption=e.indexid order by TimeSort desc");
                        break;
                    }

                case "BlackFridayMain":
                    {
                        strSql.Append(" select top 20 a.HotGoods As HotGoods1,e.IndexID,e.ImgCaption,c.PriceIndexID,d.Discount1,[d.PriceValue1 c.PriceValue] as PriceValue,[GoodsSpec d.PriceValue2] As PriceValue2   ");
                        strSql.Append(" from BFPGoodsList a left join AMSGoodsList b on a.Sgid=b.IndexId left join GoodsPrice c on a.Ggid=c.Gid left join UnionPriceList d on c.Ggid=d.Ggid");
                        strSql.Append(" left join BFAGoodsImgSet e on b.imgcaption=e.indexid order by TimeSort desc");
                        break;
                    }

                case "EvmerioMain":
                    {
                        strSql.Append(" select top 20 a.HotGoods As HotGoods1,e.IndexID,e.ImgCaption,c.PriceIndexID,d.Discount1,[d.PriceValue1 c.PriceValue] as PriceValue,[GoodsSpec d.PriceValue2] As PriceValue2   ");
                        strSql.Append(" from LGPGoodsList a left join AMSGoodsList b on a.Sgid=b.IndexId left join GoodsPrice c on a.Ggid=c.Gid left join UnionPriceList d on c.Ggid=d.Ggid");
                        strSql.Append(" left join LGAGoodsImgSet e on b.imgcaption=e.indexid order by TimeSort desc");
                        break;
                    }
                case "LantarixMain":
                    {
                        strSql.Append(" select top 20 a.HotGoods As HotGoods1,e.IndexID,e.ImgCaption,c.PriceIndexID,d.Discount1,[d.PriceValue1 c.PriceValue] as PriceValue,[GoodsSpec d.PriceValue2] As PriceValue2  ");
                        strSql.Append(" from ZPGoodsList a left join AMSGoodsList b on a.Sgid=b.IndexId left join GoodsPrice c on a.Ggid=c.Gid left join UnionPriceList d on c.Ggid=d.Ggid");
                        strSql.Append(" left join ZAGoodsImgSet e on b.imgcaption=e.indexid order by TimeSort desc");
                        break;
                    }
                case "EldariaMain":
                    {
                        strSql.Append(" select top 20 a.HotGoods As HotGoods1,e.IndexID,e.ImgCaption,c.PriceIndexID,d.Discount1,[d.PriceValue1 c.PriceValue] as PriceValue,[GoodsSpec d.PriceValue2] As PriceValue2  ");
                        strSql.Append(" from CPGoodsList a left join AMSGoodsList b on a.Sgid=b.IndexId left join GoodsPrice c on a.Ggid=c.Gid left join UnionPriceList d on c.Ggid=d.Ggid");
                        strSql.Append(" left join CAGoodsImgSet e on b.imgcaption=e.indexid order by TimeSort desc");
                        break;
                    }
                case "VallaroMain":
                    {
                        strSql.Append(" select top 20 a.HotGoods As HotGoods1,e.IndexID,e.ImgCaption,c.PriceIndexID,d.Discount1,[d.PriceValue1 c.PriceValue] as PriceValue,[GoodsSpec d.PriceValue2] As PriceValue2 ");
                        strSql.Append(" from TPGoodsList a left join AMSGoodsList b on a.Sgid=b.IndexId left join GoodsPrice c on a.Ggid=c.Gid left join UnionPriceList d on c.Ggid=d.Ggid");
                        strSql.Append(" left join TAGoodsImgSet e on b.imgcaption=e.indexid order by TimeSort desc");
                        break;
                    }
                case "ZenlerioMain":
                    {
                        strSql.Append(" select top 20 a.HotGoods As HotGoods1,e.IndexID,e.ImgCaption,c.PriceIndexID,d.Discount1,[d.PriceValue1 c.PriceValue] as PriceValue,[GoodsSpec d.PriceValue2] As PriceValue2  ");
                        strSql.Append(" from RPGoodsList a left join AMSGoodsList b on a.Sgid=b.IndexId left join GoodsPrice c on a.Ggid=c.Gid left join UnionPriceList d on c.Ggid=d.Ggid");
                        strSql.Append(" left join RAGoodsImgSet e on b.imgcaption=e.indexid order by TimeSort desc");
                        break;
                    }
                case "TalviroMain":
                    {
                        strSql.Append(" select top 20 a.HotGoods As HotGoods1,e.IndexID,e.ImgCaption,c.PriceIndexID,d.Discount1,[d.PriceValue1 c.PriceValue] as PriceValue,[GoodsSpec d.PriceValue2] As PriceValue2 ");
                        strSql.Append(" from SPGoodsList a left join AMSGoodsList b on a.Sgid=b.IndexId left join GoodsPrice c on a.Ggid=c.Gid left join UnionPriceList d on c.Ggid=d.Ggid");
                        strSql.Append(" left join SAGoodsImgSet e on b.imgcaption=e.indexid order by TimeSort desc");
                        break;
                    }
                case "ZenrorixMain":
                    {
                        strSql.Append(" select top 20 a.HotGoods As HotGoods1,e.IndexID,e.ImgCaption,c.PriceIndexID,d.Discount1,[d.PriceValue1 c.PriceValue] as PriceValue,[GoodsSpec d.PriceValue2] As PriceValue2 ");
                        strSql.Append(" from FPGoodsList a left join AMSGoodsList b on a.Sgid=b.IndexId left join GoodsPrice c on a.Ggid=c.Gid left join UnionPriceList d on c.Ggid=d.Ggid");
                        strSql.Append(" left join FAGoodsImgSet e on b.imgcaption=e.indexid order by TimeSort desc");
                        break;
                    }
                case "EvnetixMain":
                    {
                        strSql.Append(" select top 20 a.HotGoods As HotGoods1,e.IndexID,e.ImgCaption,c.PriceIndexID,d.Discount1,[d.PriceValue1 c.PriceValue] as PriceValue,[GoodsSpec d.PriceValue2] As PriceValue2 ");
                        strSql.Append(" from ZMPGoodsList a left join AMSGoodsList b on a.Sgid=b.IndexId left join GoodsPrice c on a.Ggid=c.Gid left join UnionPriceList d on c.Ggid=d.Ggid");
                        strSql.Append(" left join ZMAGoodsImgSet e on b.imgcaption=e.indexid order by TimeSort desc");
                        break;
                    }
                case "VanAirshipMain":
                    {
                        strSql.Append(" select top 20 a.HotGoods As HotGoods1,e.IndexID,e.ImgCaption,c.PriceIndexID,d.Discount1,[d.PriceValue1 c.PriceValue] as PriceValue,[GoodsSpec d.PriceValue2] As PriceValue2   ");
                        strSql.Append(" from WPGoodsList a left join AMSGoodsList b on a.Sgid=b.IndexId left join GoodsPrice c on a.Ggid=c.Gid left join UnionPriceList d on c.Ggid=d.Ggid");
                        strSql.Append(" left join WAGoodsImgSet e on b.imgcaption=e.indexid order by TimeSort desc");
                        break;
                    }
                // BelratorMain, FenletraMain and the default case all read IGPGoodsList with
                // IGAGoodsImgSet. An unknown edition name, or a null one, which a string switch
                // sends to default, therefore gets the same rows as these two.
                case "BelratorMain":
                    {
                        strSql.Append(" select top 20 a.HotGoods As HotGoods1,e.IndexID,e.ImgCaption,c.PriceIndexID,d.Discount1,[d.PriceValue1 c.PriceValue] as PriceValue,[GoodsSpec d.PriceValue2] As PriceValue2 ");
                        strSql.Append(" from IGPGoodsList a ");
                        strSql.Append(" left join AMSGoodsList b on a.Sgid=b.IndexId left join GoodsPrice c on a.Ggid=c.Gid left join UnionPriceList d on c.Ggid=d.Ggid");
                        strSql.Append(" left join IGAGoodsImgSet e on b.imgcaption=e.indexid order by TimeSort desc");
                        break;
                    }

                default:
                    {
                        strSql.Append(" select top 20 a.HotGoods As HotGoods1,e.IndexID,e.ImgCaption,c.PriceIndexID,d.Discount1,[d.PriceValue1 c.PriceValue] as PriceValue,[GoodsSpec d.PriceValue2] As PriceValue2 ");
                        strSql.Append(" from IGPGoodsList a ");
                        strSql.Append(" left join AMSGoodsList b on a.Sgid=b.IndexId left join GoodsPrice c on a.Ggid=c.Gid left join UnionPriceList d on c.Ggid=d.Ggid");
                        strSql.Append(" left join IGAGoodsImgSet e on b.imgcaption=e.indexid order by TimeSort desc");
                        break;
                    }
            }

            // A single call runs whichever text the switch built. An edition that reaches no case
            // lands in default, so the switch always leaves strSql non-empty.
            return stock.sql_table(strSql.ToString(), dt);
        }

        /// <summary>
        /// 获取查询对应版本数据库中的内容
        /// </summary>
        /// <param name="EditionName">版本名称</param>
        /// <returns></returns>
        public DataTable GetUploadMainImage(DbHelperSQL stock, string EditionName)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dt = new DataTable();
            dt.Clear();
            // As in GetListone, every branch appends the identical query, so the edition name does
            // not change which images come back.
            switch (EditionName)
            {
                case "FenletraMain":
                    {
                        // The query selects up to three MainImageIndex values of AssemblyType
                        // 'buypanel' from ForgottenMainImage, newest TimeSort first. Fewer rows
                        // come back when fewer rows match.
                        strSql.Append("select top 3 MainImageIndex from ForgottenMainImage where AssemblyType = 'buypanel' order by TimeSort desc");
                        break;
                    }
                case "RalravanMain":
                    {
                        strSql.Append("select top 3 MainImageIndex from ForgottenMainImage where AssemblyType = 'buypanel' order by TimeSort desc");
                        break;
                    }
                case "BlackFridayMain":
                    {
                        strSql.Append("select top 3 MainImageIndex from ForgottenMainImage where AssemblyType = 'buypanel' order by TimeSort desc");
                        break;
                    }
                case "EvmerioMain":
                    {
                        strSql.Append("select top 3 MainImageIndex from ForgottenMainImage where AssemblyType = 'buypanel' order by TimeSort desc");
                        break;
                    }
                case "LantarixMain":
                    {
                        strSql.Append("select top 3 MainImageIndex from ForgottenMainImage where AssemblyType = 'buypanel' order by TimeSort desc");
                        break;
                    }
                case "EldariaMain":
                    {
                        strSql.Append("select top 3 MainImageIndex from ForgottenMainImage where AssemblyType = 'buypanel' order by TimeSort desc");
                        break;
                    }
                case "VallaroMain":
                    {
                        strSql.Append("select top 3 MainImageIndex from ForgottenMainImage where AssemblyType = 'buypanel' order by TimeSort desc");
                        break;
                    }
                case "ZenlerioMain":
                    {
                        strSql.Append("select top 3 MainImageIndex from ForgottenMainImage where AssemblyType = 'buypanel' order by TimeSort desc");
                        break;
                    }
                case "TalviroMain":
                    {
                        strSql.Append("select top 3 MainImageIndex from ForgottenMainImage where AssemblyType = 'buypanel' order by TimeSort desc");
                        break;
                    }
                case "ZenrorixMain":
                    {
                        strSql.Append("select top 3 MainImageIndex from ForgottenMainImage where AssemblyType = 'buypanel' order by TimeSort desc");
                        break;
                    }
                case "EvnetixMain":
                    {
                        strSql.Append("select top 3 MainImageIndex from ForgottenMainImage where AssemblyType = 'buypanel' order by TimeSort desc");
                        break;
                    }
                case "VanAirshipMain":
                    {
                        strSql.Append("select top 3 MainImageIndex from ForgottenMainImage where AssemblyType = 'buypanel' order by TimeSort desc");
                        break;
                    }
                case "BelratorMain":
                    {
                        strSql.Append("select top 3 MainImageIndex from ForgottenMainImage where AssemblyType = 'buypanel' order by TimeSort desc");
                        break;
                    }
                default:
                    {
                        strSql.Append("select top 3 MainImageIndex from ForgottenMainImage where AssemblyType = 'buypanel' order by TimeSort desc");
                        break;
                    }
            }

            // The result holds only the MainImageIndex column, with zero to three rows.
            return stock.sql_table(strSql.ToString(), dt);
        }

        /// <summary>
        /// 检测是否存在数据库
        /// </summary>
        public bool IfExists(DbHelperSQL stock)
        {
            bool bl = false;

            // The query reads at most two seal rows, only so they can be counted. The image bytes
            // it fetches are not used.
            string sql = "select top 2  imageByte,indexnum from WHDeputySeal";
            DataTable dt = stock.Query(sql).Tables[0];
            // The result is true when WHDeputySeal holds at least one row of any indexnum, and
            // false when the table is empty.
            if (dt.Rows.Count > 0)
                bl = true;
            else
                bl = false;
            return bl;
        }

        /// <summary>    
        /// 插入二进制Tif图片    
        /// </summary>
        /// <param name="imageBytes">二进制数组</param>  
        public int UpdateSeal(DbHelperSQL stock, byte[] imageBytes, string indexnum, int imagenum)
        {
            int nResult = 0;
            string sql1 = string.Empty;
            // At most three seal rows are read, so three or more stored rows take the three-seal
            // branch. With no rows at all, no branch matches, nothing is written and 0 is returned.
            string sql = "select top 3  imageByte,indexnum from WHDeputySeal";
            DataTable dt = stock.Query(sql).Tables[0];

            // Trace with one stored row. imagenum 1 calls ImageNum1. imagenum 2 calls ImageNum1
            // when indexnum is WSprint and ImageNum2 when it is WIprint. imagenum 3 inserts a new
            // WIprint row for WSprint, calls ImageNum1 for WIprint and calls ImageNum2 for
            // WPIprint. Any other combination leaves nResult at 0.
            if (dt.Rows.Count == 1)   //存在一张
            {
                if (imagenum == 1)    //1正常 2假证 3未解除
                {
                    nResult = ImageNum1(stock, imageBytes);
                }
                else if (imagenum == 2)
                {
                    // indexnum is compared with ordinal, case-sensitive equality. A value such as
                    // "wsprint", or a null, matches no branch and leads to a return of 0.
                    if (indexnum == "WSprint")
                    {
                        nResult = ImageNum1(stock, imageBytes);
                    }
                    else if (indexnum == "WIprint")
                    {
                        nResult = ImageNum2(stock, imageBytes);
                    }
                }
                else if (imagenum == 3)
                {
                    if (indexnum == "WSprint")
                    {
                        // This is a plain insert with no existence check, so it adds another
                        // WIprint row even when one is already stored. That raises the row count
                        // that the next UpdateSeal call branches on.
                        sql1 = string.Format(@"insert WHDeputySeal(imageByte,indexnum)values(@images,'WIprint')");
                        nResult = stock.WriteImage(sql1, imageBytes);
                    }
                    else if (indexnum == "WIprint")
                    {
                        nResult = ImageNum1(stock, imageBytes);
                    }
                    else if (indexnum == "WPIprint")
                    {
                        nResult = ImageNum2(stock, imageBytes);
                    }
                }
            }

            else if (dt.Rows.Count == 2) //存在两张
            {
                // With two stored rows, imagenum 1 goes to the WPIprint row through ImageNum2,
                // where the one-row case used ImageNum1. imagenum 2 with WSprint inserts a new
                // WIprint row here instead of overwriting one.
                if (imagenum == 1)
                {
                    nResult = ImageNum2(stock, imageBytes);
                }
                else if (imagenum == 2)
                {
                    // Under imagenum 2, only WSprint and WIprint are handled. WPIprint falls
                    // through and returns 0 in this branch and in the one-row and three-row
                    // branches.
                    if (indexnum == "WSprint")
                    {
                        sql1 = string.Format(@"insert WHDeputySeal(imageByte,indexnum)values(@images,'WIprint')");
                        nResult = stock.WriteImage(sql1, imageBytes);
                    }
                    else if (indexnum == "WIprint")
                    {
                        nResult = ImageNum2(stock, imageBytes);
                    }
                }
                else if (imagenum == 3)
                {
                    if (indexnum == "WSprint")
                    {
                        sql1 = string.Format(@"insert WHDeputySeal(imageByte,indexnum)values(@images,'WIprint')");
                        nResult = stock.WriteImage(sql1, imageBytes);
                    }
                    else if (indexnum == "WIprint")
                    {
                        nResult = ImageNum1(stock, imageBytes);
                    }
                    else if (indexnum == "WPIprint")
                    {
                        nResult = ImageNum2(stock, imageBytes);
                    }
                }

            }

            else if (dt.Rows.Count == 3)   //存在三张
            {
                // With three or more stored rows, imagenum 1 inserts a new WIprint row directly.
                // Neither helper is called for it.
                if (imagenum == 1)
                {
                    sql1 = string.Format(@"insert WHDeputySeal(imageByte,indexnum)values(@images,'WIprint')");
                    nResult = stock.WriteImage(sql1, imageBytes);
                }
                else if (imagenum == 2)
                {
                    if (indexnum == "WSprint")
                    {
                        sql1 = string.Format(@"insert WHDeputySeal(imageByte,indexnum)values(@images,'WIprint')");
                        nResult = stock.WriteImage(sql1, imageBytes);
                    }
                    else if (indexnum == "WIprint")
                    {
                        nResult = ImageNum1(stock, imageBytes);
                    }
                }
                else if (imagenum == 3)
                {
                    // The imagenum 3 handling is the same in all three row-count branches: insert
                    // for WSprint, ImageNum1 for WIprint and ImageNum2 for WPIprint.
                    if (indexnum == "WSprint")
                    {
                        sql1 = string.Format(@"insert WHDeputySeal(imageByte,indexnum)values(@images,'WIprint')");
                        nResult = stock.WriteImage(sql1, imageBytes);
                    }
                    else if (indexnum == "WIprint")
                    {
                        nResult = ImageNum1(stock, imageBytes);
                    }
                    else if (indexnum == "WPIprint")
                    {
                        nResult = ImageNum2(stock, imageBytes);
                    }
                }

            }



            // The method returns whatever the chosen WriteImage or helper call returned, or 0 when
            // no branch ran, including when WHDeputySeal is empty.
            return nResult;
        }

        /// <summary>
        /// 覆盖没有解除的印章
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="imageBytes"></param>
        /// <returns></returns>
        private int ImageNum1(DbHelperSQL stock, byte[] imageBytes)
        {
            // The lookup only decides whether a WIprint row must be created first. Its image bytes
            // are not read.
            string sql = "select top 1  imageByte,indexnum from WHDeputySeal where indexnum='WIprint'";
            DataTable dt = stock.Query(sql).Tables[0];
            // When no WIprint row exists, one is inserted with the new bytes. The insert's result
            // is discarded, so the method's result comes only from the update below.
            if (dt.Rows.Count <= 0)
            {
                sql = "insert WHDeputySeal(imageByte,indexnum)values(@images,'WIprint')";
                // The bytes are bound through the @images placeholder that WriteImage receives.
                // They are not written into the SQL text.
                stock.WriteImage(sql, imageBytes);
            }
            // The update rewrites every WIprint row with the same bytes. After a fresh insert it
            // writes the same image a second time, so a new row and an existing row end in the
            // same state.
            sql = string.Format(@"update WHDeputySeal set imageByte=@images where indexnum='WIprint'");
            int nResult = stock.WriteImage(sql, imageBytes);
            return nResult;
        }

        /// <summary>
        /// This follows the same create-if-missing-then-overwrite pattern as ImageNum1, applied to
        /// the WPIprint row instead of WIprint.
        /// </summary>
        private int ImageNum2(DbHelperSQL stock, byte[] imageBytes)
        {
            string sql = "select top 1  imageByte,indexnum from WHDeputySeal where indexnum='WPIprint'";
            DataTable dt = stock.Query(sql).Tables[0];
            if (dt.Rows.Count <= 0)
            {
                // The insert runs only when no WPIprint row was found. Its return value is
                // dropped.
                sql = "insert WHDeputySeal(imageByte,indexnum)values(@images,'WPIprint')";
                stock.WriteImage(sql, imageBytes);
            }
            // The result returned is the update's outcome, not the insert's. For example, with no
            // WPIprint row stored, the method inserts one, overwrites it, and returns what that
            // update's WriteImage call reports.
            sql = string.Format(@"update WHDeputySeal set imageByte=@images where indexnum='WPIprint'");
            int nResult = stock.WriteImage(sql, imageBytes);
            return nResult;
        }

        /// <summary>
        /// 获取手机端分类菜单
        /// </summary>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public DataTable PhoneGetList(DbHelperSQL stock, string EditionName)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dt = new DataTable();
            dt.Clear();
            // The aliases shift each numbered source column up by one so that callers see seven
            // numbered groups. For example, GoodsName becomes GoodsName1, GoodsName_1 becomes
            // GoodsName2, and GoodsName_3 becomes GoodsName4.
            strSql.Append("select HttpAdd as HttpAdd1,GoodsName as GoodsName1,IndexTxt as IndexTxt1,ApiType as ApiType1,GoodsName_1 as GoodsName2,GoodsName_2 as GoodsName3,");
            strSql.Append("GoodsName_3 as GoodsName4,GoodsName_4 as GoodsName5, GoodsName_5 as GoodsName6,GoodsName_6 as GoodsName7,ImageUrl,HttpImgAdd,ImageUrl_1 as ImageUrl2,HttpImgAdd_1 as HttpImgAdd2,");
            // The image columns follow the same shift, except that the first group keeps its
            // names: ImageUrl and HttpImgAdd stay unchanged, while ImageUrl_2 becomes ImageUrl3
            // and HttpImgAdd_2 becomes HttpImgAdd3.
            strSql.Append("ImageUrl_2 as ImageUrl3,HttpImgAdd_2 as HttpImgAdd3,ImageUrl_3 as ImageUrl4,  HttpImgAdd_3 as HttpImgAdd4,ImageUrl_4 as ImageUrl5,  HttpImgAdd_4 as HttpImgAdd5,");
            strSql.Append("ImageUrl_5 as ImageUrl6,HttpImgAdd_5 as HttpImgAdd6,ImageUrl_6 as ImageUrl7,HttpImgAdd_6 as HttpImgAdd7");
            // The SQL text is built without reference to EditionName, and sql_table receives it
            // with the empty dt, in the same way as GetList.
            return stock.sql_table(strSql.ToString(), dt);
        }

        /// <summary>
        /// 查询扩展ID
        /// </summary>
        public DataTable GetDefPriceID(DbHelperSQL stock)
        {
            // The query reads the paraid 425 row. ParametersValue, ParametersTypeA and
            // ParametersTypeB are renamed PriceID, PriceType and PriceExtend, so callers read
            // those three names from the first result table.
            string sql = @"Select ParametersValue As PriceID,ParametersTypeA As PriceType,ParametersTypeB As PriceExtend From ServerParameters where paraid=425";
            DataTable dt = stock.Query(sql).Tables[0];
            return dt;
        }
    }
}
