/*
 * Reads dining-table rows and table-module rows from a SQL database through a DbHelperSQL supplied
 * by each caller, returning the first table of each query's result set. GetList maps an edition
 * label to one of two fixed queries on DiningTable that differ only in the State value they filter
 * on. GetSetList reads module ids and names whose state is 1. The class holds no fields, so the
 * two methods share nothing and can be called in any order.
 */
using AndroidSevice.Common;
using AndroidSevice.Model;
using Maticsoft.DBUtility;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace AndroidSevice.DAL
{
    public class Belrator_WorkBenchBill
    {
        //获取开台单
        public DataTable GetList(DbHelperSQL stock,string editionname)
        {
            // Stays empty unless the label matches one of the case lists below.
            string sql = string.Empty;
            // The labels come in two parallel lists naming the same editions, one with the prefix
            // 未开台 and one with 已开台. Only the prefix decides which query runs. For example, both
            // 未开台云版 and 未开台基本版 give the same SQL.
            switch (editionname)
            {
                case "未开台商城版":
                case "未开台单机版":
                case "未开台外卖版":
                case "未开台点菜版":
                case "未开台线上外卖版":
                case "未开台火拼版":
                case "未开台会员版":
                case "未开台移动版":
                case "未开台通用版 中文":
                case "未开台通用版 繁體":
                case "未开台通用版 English版":
                case "未开台泰文版":
                case "未开台台湾版":
                case "未开台简单版":
                case "未开台云版":
                case "未开台通用版":
                case "未开台多店通用版":
                case "未开台碰碰泰":
                case "未开台甜蜜时光版":
                case "未开台娃咖啡":
                case "未开台泊厉水疗":
                case "未开台碰碰泰Java":
                case "未开台美藤投版":
                case "未开台大乔典当":
                case "未开台马桑薄版":
                case "未开台台湾带会员卡版":
                case "未开台韓國版":
                case "未开台基本版":
                case "未开台v2.0-美發美容版":
                case "未开台v2.0-通用版":
                case "未开台向日葵":
                case "未开台taikoksalon":
                case "未开台摄影版":
                case "未开台v2.0-XO版":
                case "未开台v2.0-単機版":
                case "未开台上海味畔":
                case "未开台上海味畔菜点贴":
                case "未开台港渝锋":
                case "未开台奔跑吧三季度":
                case "未开台网络版":
                case "未开台云打印AUS版":
                case "未开台徐福记":
                case "未开台TravelOffice":
                case "未开台忠记":
                case "未开台虹桥机场":
                case "未开台老友记":
                case "未开台韩品味":
                case "未开台示例客户":
                case "未开台桑普家具":
                case "未开台时尚传奇":
                case "未开台唯乔流行影馆":
                case "未开台安溪全通发":
                case "未开台白酒管理":
                    // Every 未开台 label selects tables with State=1, returning only their table
                    // number and BootTime.
                    sql = @"select tablenumber,BootTime from DiningTable where State=1";
                    break;
                case "已开台商城版":
                case "已开台单机版":
                case "已开台外卖版":
                case "已开台点菜版":
                case "已开台线上外卖版":
                case "已开台火拼版":
                case "已开台会员版":
                case "已开台移动版":
                case "已开台通用版 中文":
                case "已开台通用版 繁體":
                case "已开台通用版 English版":
                case "已开台泰文版":
                case "已开台台湾版":
                case "已开台简单版":
                case "已开台云版":
                case "已开台通用版":
                case "已开台多店通用版":
                case "已开台碰碰泰":
                case "已开台甜蜜时光版":
                case "已开台娃咖啡":
                case "已开台泊厉水疗":
                case "已开台碰碰泰Java":
                case "已开台美藤投版":
                case "已开台大乔典当":
                case "已开台马桑薄版":
                case "已开台台湾带会员卡版":
                case "已开台韓國版":
                case "已开台基本版":
                case "已开台v2.0-美發美容版":
                case "已开台v2.0-通用版":
                case "已开台向日葵":
                case "已开台taikoksalon":
                case "已开台摄影版":
                case "已开台v2.0-XO版":
                case "已开台v2.0-単機版":
                case "已开台上海味畔":
                case "已开台上海味畔菜点贴":
                case "已开台港渝锋":
                case "已开台奔跑吧三季度":
                case "已开台网络版":
                case "已开台云打印AUS版":
                case "已开台徐福记":
                case "已开台TravelOffice":
                case "已开台忠记":
                case "已开台虹桥机场":
                case "已开台老友记":
                case "已开台韩品味":
                case "已开台示例客户":
                case "已开台桑普家具":
                case "已开台时尚传奇":
                case "已开台唯乔流行影馆":
                case "已开台安溪全通发":
                case "已开台白酒管理":
                    // Every 已开台 label selects the same two columns but for State=0. Adding a new
                    // edition means adding its label to both lists to get both queries.
                    sql = @"select tablenumber,BootTime from DiningTable where State=0";
                    break;
            }
            // The query's DataSet is reduced to its first table, which is the only result set the
            // single SELECT produces.
            return stock.Query(sql).Tables[0];
        }
        public DataTable GetSetList(DbHelperSQL stock)
        {
            // The columns are returned as ModuleId and ModuleName exactly as selected. Callers
            // reading the DataTable depend on these column names.
            string sql = @"SELECT ModuleId,ModuleName FROM MtTableModule where state=1"; 
            return stock.Query(sql).Tables[0];
        }
    }
}
