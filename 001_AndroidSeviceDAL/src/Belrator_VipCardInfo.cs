/*
 * Builds and runs delivery-number lookup queries against Belrator_VipCardInfo for a named print
 * edition. Each method picks a fixed SELECT from the edition string, appends the caller's
 * condition text unchanged, and returns the DataSet from the supplied helper's Query. The two
 * methods use the same edition lists. They differ only in whether the product-code columns are
 * returned.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Belrator_VipCardInfo
	/// </summary>
	public class Belrator_VipCardInfo
	{
		/// <summary>
		/// Returns distinct pairs of the two delivery-number columns, aliased 送货单号 and 送货单号1.
		/// Callers read these aliases as the DataSet column names.
		/// </summary>
		public DataSet GetCYList(DbHelperSQL stock,string editionname, string strWhere)
		{
			StringBuilder strSql = new StringBuilder();
			// Appending an empty string leaves the builder empty, so if editionname matches no
			// case, nothing comes before strWhere.
			strSql.Append("");
            switch (editionname)
            {
                  case "基于PicTureToDian(哇噜物品)打印(通用)":
                    	// Joining literals with + still yields a compile-time constant, so this is
                    	// a valid case label that matches the whole joined text.
                    	case "基于PicTureToDianYong(千"+"村"+"物品)打印(通用)":
                    case "基于PicTureToKu(千醉鸥)打印通用":
                    case "基于PicTureToGuMenDian(古榕门哇噜物品)打印(通用)":
                    case "基于Wind_PictureToDian(哇噜物品)打印(通用)":
                    case "基于PicTureToFLAC(风月物品)打印(通用)":
                    case "基于PicTureToB(领证物品)打印(通用)":
                    case "基于PicTureToKu(领证物品)打印(通用)":
                    case "基于PicTureToDian(领证物品)打印(通用)":
                    case "基于PicTureToShanDBDian(李四的物品)打印(通用)":
                    case "基于快瑞通会员卡积分打印(通用)":                        
                    case "基于PicTureToDian(Zk)打印(通用)":
                    case "基于PicTureToKu(中葵物品)打印(通用)":  
                    case "基于PicTureToDian(高格)打印(通用)":
                    case "基于PicTureToB(扬升)打印(通用)":
                    case "基于PicTureToDianMCB(双鸽物品)打印通用":
                    case "基于张三测试专用(斑点物品)打印(通用)":
                    case "基于PicTureToB(斑点物品)打印(通用)":
                    case "基于PicTureToKu(运盈)打印(通用)":  
                    case "基于PicTureToB(卡乐福)打印(通用)":  
                    case "基于PicTure(物品)打印(通用)":
                    case "基于LFHD(来粉红包)打印(通用)":
                    case "基于PicTureToDian(来粉物品)打印(通用)":
                    case "基于PicTureToKu(来粉物品)打印(通用)":
                    case "基于PicTureToKu(超群物品)打印(通用)":
                    case "基于PicTureToDian(超群物品)打印(通用)":
                    case "基于PicTureToKu(市本物品)打印(通用)":
                    case "基于PicTureToDian(市本物品)打印(通用)":
                    case "基于PicTureToKu(物技网物品)打印(通用)":
                    case "快瑞通alipay客户确认(通用)":
                    case "金蝴蝶通用积分兑奖清单（验收单）2014-11-19版":
                        strSql.Append("select distinct Vip_De_arrivalcode as '送货单号',Vip_De_arrivalcode1 as '送货单号1' from Belrator_VipCardInfo");
                        strSql.Append(" where Wine_Id is not null");
                        break;
                    // This group appends exactly the same text as the group above, so every listed
                    // edition yields the same query.
                    case "基于PicTureToDianME(美尔物品)打印(通用)":
                    case "基于PicTureToDianZong(千青物品)打印(通用)":
                        strSql.Append("select distinct Vip_De_arrivalcode as '送货单号',Vip_De_arrivalcode1 as '送货单号1' from Belrator_VipCardInfo");                        
                        strSql.Append(" where Wine_Id is not null");
                        break;
            }
            // strWhere follows "where Wine_Id is not null" with no separator, so it must begin
            // with a space and a connector such as " and ...". For an unmatched edition, strWhere
            // alone is the whole command text.
            strSql.Append(strWhere);
			return stock.Query(strSql.ToString());
		}
        /// <summary>
        /// Uses the same edition selection as GetCYList, but each distinct row also carries the two
        /// product-code columns, aliased 商品编码 and 商品编码1. The same delivery number can therefore
        /// appear once for each product pair.
        /// </summary>
        public DataSet GetTypeCYList(DbHelperSQL stock, string editionname, string strWhere)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("");
            switch (editionname)
            {
                case "基于PicTureToDian(哇噜物品)打印(通用)":
                case "基于PicTureToDianYong(千"+"村"+"物品)打印(通用)":
                case "基于PicTureToKu(千醉鸥)打印通用":
                case "基于PicTureToGuMenDian(古榕门哇噜物品)打印(通用)":
                case "基于Wind_PictureToDian(哇噜物品)打印(通用)":
                case "基于PicTureToFLAC(风月物品)打印(通用)":
                case "基于PicTureToB(领证物品)打印(通用)":
                case "基于PicTureToKu(领证物品)打印(通用)":
                case "基于PicTureToDian(领证物品)打印(通用)":
                case "基于PicTureToShanDBDian(李四的物品)打印(通用)":
                case "基于快瑞通会员卡积分打印(通用)":
                    
                case "基于PicTureToDian(Zk)打印(通用)":
                case "基于PicTureToKu(中葵物品)打印(通用)":  
                case "基于PicTureToDian(高格)打印(通用)":
                case "基于PicTureToB(扬升)打印(通用)":
                case "基于PicTureToDianMCB(双鸽物品)打印通用":
                case "基于张三测试专用(斑点物品)打印(通用)":
                case "基于PicTureToB(斑点物品)打印(通用)":
                case "基于PicTureToKu(运盈)打印(通用)":  
                case "基于PicTureToB(卡乐福)打印(通用)":  
                case "基于PicTure(物品)打印(通用)":
                case "基于LFHD(来粉红包)打印(通用)":
                case "基于PicTureToDian(来粉物品)打印(通用)":
                case "基于PicTureToKu(来粉物品)打印(通用)":
                case "基于PicTureToKu(超群物品)打印(通用)":
                case "基于PicTureToDian(超群物品)打印(通用)":
                case "基于PicTureToKu(市本物品)打印(通用)":
                case "基于PicTureToDian(市本物品)打印(通用)":
                case "基于PicTureToKu(物技网物品)打印(通用)":
                case "快瑞通alipay客户确认(通用)":
                case "金蝴蝶通用积分兑奖清单（验收单）2014-11-19版":
                    strSql.Append("select distinct Vip_De_arrivalcode as '送货单号',Vip_De_arrivalcode1 as '送货单号1',Wine_Id  as '商品编码',Wine_Id1  as '商品编码1' from Belrator_VipCardInfo");//统计产品 商品编码 
                    strSql.Append(" where Wine_Id is not null");
                    break;
                // Appends the same text as the preceding group's query.
                case "基于PicTureToDianME(美尔物品)打印(通用)":
                case "基于PicTureToDianZong(千青物品)打印(通用)":
                    strSql.Append("select distinct Vip_De_arrivalcode as '送货单号',Vip_De_arrivalcode1 as '送货单号1',Wine_Id  as '商品编码',Wine_Id1  as '商品编码1' from Belrator_VipCardInfo");
                    strSql.Append(" where Wine_Id is not null");
                    break;
            }
            // The same precondition as in GetCYList applies: strWhere is appended verbatim and
            // needs its own leading space and connector.
            strSql.Append(strWhere);
			// Query runs the text on the helper instance the caller passes in, so the caller
			// decides which database is used.
			return stock.Query(strSql.ToString());
		}        
	}
}
