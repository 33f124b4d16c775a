/*
 * Returns one page of order-detail model rows for a product line and an order-date range, plus the
 * total count of matching rows. The edition name picks one of four WHERE templates, which are
 * filled with the quoted billid and dates. The matching models are copied into a permanent table
 * with a per-call name. That table is counted, then paged with ROW_NUMBER, and it is dropped in a
 * finally block. All SQL goes through the supplied DbHelperSQL instance.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
	public partial class Belrator_btypelode
	{

        public DataTable WGetEmBaiCusDetailById(DbHelperSQL stock, string EditionType, string billid, string stadate, string enddate, int pageSize, int pIndex,ref int recordCount)
        {
            //'''先判断搜索的数据中商品类型，按款型类型显示

            string strCategorys = string.Empty;
            // Single quotes are doubled before billid and the dates are placed inside the quoted
            // literals of the templates below, so a value such as O'Neil becomes O''Neil.
            billid = EscapeSqlLiteral(billid);
            stadate = EscapeSqlLiteral(stadate);
            enddate = EscapeSqlLiteral(enddate);
            // The first two groups match CategoryName exactly against billid. The last two groups
            // search a fixed list of categories and treat billid as a model prefix. If EditionType
            // matches no case, strCategorys stays empty and the WHERE clause below gets no
            // condition.
            switch (EditionType)
            {
                case "冉靖":
                case "革曼":
                case "金利丰":
                case "精品3.5":
                case "金丽丰":
                case "金利华":
                case "金利权":
                case "金利素":
                case "红金欧龙":
                case "单金欧龙":
                case "金龙珠":
                case "金龙珠huan c":
                case "金龙珠huan A":
                case "金龙珠2":
                case "金斯曼":
                case "宏泰龙":
                case "银龙珠supo":
                case "紫檀友谊":
                case "猴皇":
                case "流苏":
                case "诗语":
                case "金盛龙豆子":
                case "金安帝":
                case "金盛龙2":
                case "匈牙利红木":
                case "红心木":
                case "鸡翅木":
                case "印度小叶紫檀":
                case "虎王":
                case "广寒宫":
                case "天意":
                case "金胜龙德王":
                case "金胜龙诗柔":
                case "胜龙皇后":
                case "酸枝类":
                    // Every template keeps orderdate within both bounds, inclusive. Every template
                    // also drops models that start with CS or end in 单元, 单 or 单联.
                    strCategorys = string.Format("CategoryName='{0}' and orderdate>='{1}' and orderdate<='{2}' and model not like 'CS%' and model not like '%单元'  and model not like '%单'  and model not like '%单联'  ", billid, stadate, enddate);
                    break;
                case "玛仕":
                case "铭贵森":
                case "崔氏":
                case "韩氏":
                case "古华世家":
                case "至翔":
                case "奥匹卡":
                case "钟山柚梨":
                case "FD公寓床":
                case "FD公寓床罩":
                case "锦上花":
                case "FD桌面系列":
                case "FD家私金玉系":
                case "FD摇椅":
                case "亿日红木":
                case "南苑(金)":
                case "法迪诗":
                case "摩洛哥双扣":
                case "小琴柜":
                case "电视柜边柜神台":
                case "南苑(银)":
                case "伊诺亚水曲柳系":
                case "A8科技布":
                case "A8科技布(鹅绒)":
                case "伊诺亚橡木系":
                case "紫薇雅苑红梨木":
                case "雅珂威":
                case "裕华壁纸":
                case "公寓系列(铜提手)":
                case "国进白橡":
                case "法典工坊":
                    strCategorys = string.Format("CategoryName='{0}'  and orderdate>='{1}' and orderdate<='{2}' and model not like 'CS%'    and model not like '%单元'  and model not like '%单'  and model not like '%单联' ", billid, stadate, enddate);
                    break;
                case "居家家私":
                case "玄关鞋柜":
                case "半窗饰":
                case "布艺沙发":
                case "卡莎莎":
                case "卡灵匠":
                case "卡缇娜":
                case "卡玫儿":
                    // Here billid is a model prefix (model like billid + '%'), so billid 'AB'
                    // matches AB12 but not XAB1.
                    strCategorys = string.Format("CategoryName in ('居家玄关鞋柜','居家半窗饰','居家布艺沙发') and  model like '{0}' +'%' and  orderdate>='{1}' and orderdate<='{2}' and model not like 'CS%'   and model not like '%单元'   and model not like '%单'  and model not like '%单联'", billid, stadate, enddate);
                    break;
                case "趣居国度系列":
                case "松木系列":
                case "欧式彩绘系列":
                case "(欧式)彩绘儿童":
                case "欧式实木儿童":
                case "金色年华红橡木":
                case "金色年华水曲柳":
                case "金色年华-气动双人低柜":
                case "象牙白系列":
                case "玛丽莎":
                case "立利达":
                case "小贝壳":
                case "森美迪亚":
                case "北欧传奇":
                case "金典红橡木":
                case "面条红橡木":
                case "蓝仕奇美":
                case "华丽家族":
                case "暖肤心境":
                case "尚佳儿童家私":
                case "咔嗒":
                case "阿米尼亚":
                case "银匠":
                case "橄榄园":
                case "橙色心情":
                case "金色年华":
                case "馨香主题":
                case "夏日阳光":
                case "明则传世":
                case "金色年华bw":
                case "科勒迪亚":
                case "松果叶语":
                case "枫情系列水曲柳":
                case "银钻2801C":
                case "液压系列":
                    strCategorys = string.Format("CategoryName in ('味之缘气压系列','味之缘水曲柳系列','味之缘松木系列','味之缘欧式彩绘系列','味之缘实木儿童','金色年华红橡木','金色年华水曲柳','金色年华低柜','艾莉娅','左麦') and  model like '{0}' +'%' and  orderdate>='{1}' and orderdate<='{2}' and model not like 'cs%' and model not like '%单元' and model not like '%单' and model not like '%单联'", billid, stadate, enddate);
                    break;

            }

            StringBuilder strSql = new StringBuilder();
            // The FD_ERP database is looked up by name first, and "use [FD_ERP]" is sent only when
            // the lookup returns that name.
            string dd = "select name from sys.databases where name = N'FD_ERP'";
            dd= stock.sqltoname(dd, 0);
            if (dd == "FD_ERP")
            {
                strSql = new StringBuilder();
                strSql.Append("use [FD_ERP]");
                stock.ExecuteSql(strSql.ToString());
            }
            strSql = new StringBuilder();
            // The "N" format gives 32 hex digits without dashes, so every call gets its own table
            // name and concurrent calls do not collide.
            string tempTable = "TempManyeCustomerDetail_" + Guid.NewGuid().ToString("N");
            strSql.Append("IF(SELECT object_id('tempdb..#tempOrderTable')) IS NOT NULL \n");
            strSql.Append("BEGIN \n");
            strSql.Append(" DROP TABLE #tempOrderTable  \n");
            strSql.Append(" END  \n ");
            // SELECT ... INTO fails if the target table already exists, so any table with this
            // name is dropped beforehand.
            strSql.Append("IF EXISTS ( \n");
            strSql.Append(" SELECT name FROM sysobjects \n");
            strSql.Append(" WHERE name = N'" + tempTable + "' \n");
            strSql.Append(" AND type = 'U' \n");
            strSql.Append(" ) \n");
            strSql.Append(" BEGIN \n");
            strSql.Append(" DROP TABLE [" + tempTable + "] \n");
            strSql.Append(" END \n");


            stock.ExecuteSql(strSql.ToString());
            // The matching models are copied into a per-call TempManyeCustomerDetail table, which is
            // then used for both the count and the page.
            string strRecordCount = "select Model  into [" + tempTable + "] from [dbo].[m_OrderFormDetail_new] where  " + strCategorys;

            // Only the Model column is copied, so the result table has that single column.
            stock.Query(strRecordCount);
            // The try starts only after the copy succeeds. From there on, the finally drops the
            // table even when the count or page query throws.
            try
            {
                string strRecordCount0 = "select  count( Model) as Number FROM [" + tempTable + "] ";
                DataTable dt = stock.Query(strRecordCount0).Tables[0];
                // recordCount is the total number of matches across all pages, not the page size.
                // It is parsed from the single cell of the count result.
                recordCount = int.Parse(dt.Rows[0][0].ToString());

                // Rows after pageSize * (pIndex - 1) are kept and TOP takes pageSize of them. For
                // example, pageSize 20 and pIndex 3 gives RowNumber > 40, which is rows 41 to 60,
                // and pIndex 1 starts at row 1. Both values are ints and are concatenated as
                // numbers.
                strRecordCount0 = "WITH info AS (SELECT ROW_NUMBER() OVER (ORDER BY ID ASC) AS RowNumber,* FROM [" + tempTable + "]) SELECT TOP " + pageSize + " * FROM info WHERE RowNumber > " + (pageSize * (pIndex - 1)) + " ORDER BY RowNumber";
                dt = stock.Query(strRecordCount0.ToString()).Tables[0];
                return dt;
            }
            finally
            {
                // The table is a real user table, not a # temp table, so it stays until it is
                // dropped here.
                stock.ExecuteSql("DROP TABLE [" + tempTable + "]");
            }
        }

        /// <summary>
        /// Returns null for null input. Any other string comes back with each single quote doubled.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        
	}
}
