/*
 * Picks one fixed select statement from an edition label, runs it through the supplied DbHelperSQL
 * and returns the first table of the result. Only the label shapes the query. Every filter value
 * is a literal in the SQL text, so no caller data reaches the command.
 */
namespace AndroidSevice.DAL
{
    using System.Data;
    using Maticsoft.DBUtility;
    using System.Text;

    public partial class Belrator_btypelode
    {
        /// <summary>
        /// stock must not be null, because Query is called on it after the switch for every label.
        /// </summary>
        public DataTable GetInsertData(DbHelperSQL stock, string editionname)
        {
            StringBuilder sql = new StringBuilder();
            DataTable tab;
            // A C# string switch matches exactly and case-sensitively, so "Content_get" or a
            // trailing space falls to default, and a null editionname also lands in default.
            switch (editionname)
            {
                case "content_get":
                    sql.Append("select * from h_pinbei_lisi where userid=''");
                    break;
                // Example: "content_part.05" matches here and gets the p_Stock_TransferCompetence
                // query keyed on transfer_stockid, the same text used for parts 20 through 27.
                case "content_onestory":
                case "content_part.01":
                case "content_part.02":
                case "content_part.03":
                case "content_part.04":
                case "content_part.05":
                case "content_part.06":
                case "content_part.07":
                case "content_part.08":
                case "content_part.09":
                    sql.Append("select * from p_Stock_TransferCompetence where Stock_id = '' and Userid='' and transfer_stockid = ''");
                    break;
                // Part numbers switch between two queries in blocks: 10 to 19 and 28 to 29 use
                // h_pinbei_lisi, and the other parts use p_Stock_TransferCompetence.
                case "content_part.10":
                case "content_part.11":
                case "content_part.12":
                case "content_part.13":
                case "content_part.14":
                case "content_part.15":
                case "content_part.16":
                case "content_part.17":
                case "content_part.18":
                case "content_part.19":
                    sql.Append("select * from h_pinbei_lisi where userid=''");
                    break;
                case "content_part.20":
                case "content_part.21":
                case "content_part.22":
                case "content_part.23":
                case "content_part.24":
                case "content_part.25":
                case "content_part.26":
                case "content_part.27":
                    sql.Append("select * from p_Stock_TransferCompetence where Stock_id = '' and Userid='' and transfer_stockid = ''");
                    break;
                case "content_part.28":
                case "content_part.29":
                case "web_match_get":
                    sql.Append("select * from h_pinbei_lisi where userid=''");
                    break;
                // This variant filters on storageid instead of transfer_stockid.
                case "web_commuity_get":
                case "web_get_payitemate0":
                case "web_get_payitemate1":
                case "web_get_payitemate2":
                case "web_get_payitemate3":
                case "web_get_payitemate4":
                case "web_get_payitemate5":
                case "web_get_payitemate6":
                case "web_get_payitemate7":
                    sql.Append("select * from p_Stock_TransferCompetence where Stock_id = '' and Userid='' and storageid = ''");
                    break;
                case "web_get_payitemate8":
                case "web_get_payitemate9":
                    // Unlike the other branches, this one names its columns, so the returned table
                    // has exactly these seventeen columns in this order.
                    sql.Append("select Creatdate,product_id,optID,array_id,DCode,DAddress,CangKuID,OutCangKuOK,KuCunWeiZhiID,ChuKuShuLiang,Storagevolume,Validdate,Isout,outNumber,payway,zhonglei,StockTime from h_Others_Goodstate where Outbatch = '' and Goods_batch = ''");
                    break;
                case "web_get_payitemate10":
                case "web_get_payitemate11":
                case "web_get_payitemate12":
                case "web_get_payitemate13":
                case "web_get_payitemate14":
                case "web_get_payitemate15":
                case "web_get_payitemate16":
                case "web_get_payitemate17":
                    // This branch has no filter on an identifier. It returns every row whose
                    // status is 0 or -1.
                    sql.Append("select * from h_wuliao_order where status =0 or status = -1");
                    break;
                // These four labels fall through to default and append nothing, so Query receives
                // an empty string.
                case "web_ratenoId_get":
                case "web_ratenoId_get1":
                case "web_ratenoId_get2":
                case "web_ratenoId_get3":
                default:
                    break;
            }
            // Tables[0] takes the first result set, and each branch issues a single select.
            tab = stock.Query(sql.ToString()).Tables[0];
            return tab;
        }
    }
}
