/*
 * Reads and prepares SQL for price types in drb_priceType. GetData runs a query through the passed
 * DbHelperSQL and returns its first table. InsertPriceType only builds an insert statement for the
 * caller to execute. IsAdmin decides admin status from an edition name and a user id alone. Both
 * SQL builders pass each user value through SqlText before embedding it in a quoted literal, and
 * no state is kept between calls.
 */
using Maticsoft.DBUtility;
using System.Data;
using System;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 价格设定
    /// </summary>
    public class Frm_priceset
    {

        public DataTable GetData(DbHelperSQL stock,string userid)
        {
            string sql = "";
            // The first branch selects price types for groups that list the user as staffer in
            // drb_groupDefine. The second selects those whose Gid is paired with the user as
            // primaryKey in drb_mosaic. UNION ALL keeps duplicates, so a type reachable both ways
            // comes back twice.
            sql = "select * from drb_priceType where GID in (select GID from drb_groupDefine where staffer='" + SqlText(userid) + "') union all select * from drb_priceType where Gid in (select Gid from drb_mosaic where primaryKey='" + SqlText(userid) + "')";  
            // Only the first table of the returned DataSet is used; when nothing matches, it is a
            // table with no rows.
            DataTable dt = stock.Query(sql).Tables[0];
            return dt;
        }

        public bool IsAdmin(DbHelperSQL stock,string EditionName,string userid)
        {

            // Each group of edition names is tied to one fixed user id, and the result is true
            // only when both the edition and the id match exactly. An unlisted or null edition
            // name falls to default and gives false.
            switch (EditionName)
            {
                case "国内标准版":
                case "标准金额明细版":
                case "标准数量明细版":
                case "标准数量金额明细版":
                case "标准时间明细版":
                case "标准数量时间明细版":
                case "标准金额时间明细版":
                case "标准数量金额时间明细版":
                case "港口专业班轮船代":
                case "汽车船专业班轮船代":
                case "集装箱专业班轮船代":
                case "船代版":
                case "船代船簿（集装箱110理货920-zennozo）":
                case "船代船簿（集装箱920理货920-zennozo）":
                case "船代船簿（集装箱120理货920-zennozo）":
                case "船代船簿（集装箱驾驶台适用于理货前后港口船公司代理公司）":
                case "船代船簿（汽车船理货920-zennozo）":
                case "船代船簿（杂货船理货920-zennozo）":
                case "船代船簿（汽车船理货前600-zennozo）":
                case "船代船簿（杂货船怡海集装箱理货700-zennozo）":
                case "船代船簿（杂货船理货前600-zennozo）":
                case "船代船簿（大连张甲）":
                case "船代船簿（大连李乙）":
                case "船代船簿(赵丙)":
                case "船代船簿（南通国航、大连隆丰）":
                case "船代船簿（天津国航）":
                case "船代船簿（天津隆丰）":
                case "船代船簿(老版-济宁货运码头钱丁口述)":
                case "船代船簿(杂货-马驿理货-仓单)":
                case "船代船簿(沧州黄骅神华中美)":
                case "船代船簿（mellatro）":
                case "船代船簿（privitra）":
                    if (userid == "0fd791ee-588d-4aa3-96b4-35d00867c05d")
                    {
                        return true;
                    }
                    // A listed edition paired with a different user id leaves the switch here and
                    // reaches the final false.
                    break;
                case "装卸船队版":
                case "散杂货大船版-常州礼门港贸易有限公司":
                case "国内信达版":
                case "国内信达版加单证":
                case "甬舟港国内分理处专用500":
                case "石码港分理处老板机专用":
                case "理货老板机专用版":
                case "理货船方板":
                case "船代船簿（杂货船理货730-大连李乙）":
                case "船代船簿（杂货船理货730-大沽）":
                case "船代船簿（杂货船理货730-太仓方力）":
                case "船代船簿（汽车船理货920-蛇口理货）":
                case "船代船簿（运输汽车船）":
                case "船代船簿（杂货船理货蛇口-mitario）":
                case "船代船簿（兰州友城V客户端-成都明口述君正）":
                case "船代船簿（杂货船理货909-zennozo）":
                case "船代船簿（杂货船理货909-安徽理货总公司）":
                case "船代船簿（杂货船理货909-珠海港联理货新环保）":
                case "船代船簿（前840杂货船理货978，蒙化打印）":
                case "船代船簿（后400杂货船理货978）":
                case "船代船簿（121汽车理算（98版本）-蒙化打印）":
                case "船代船簿（发票100（123版本专用型）-孙戊）":
                    if (userid == "57706dae-b504-4472-b52d-d40d4560b814")
                    {
                        return true;
                    }
                    break;
                default:
                    break;
            }
            return false;
        }

        //添加新价格类型
        public string InsertPriceType(string userid, string pricetypeid, string pricetypename)
        {
            string sql = "";
            // Values are inserted by position, so userid, pricetypeid and pricetypename must match
            // the table's column order.
            sql = "insert into drb_priceType values('" + SqlText(userid) + "','" + SqlText(pricetypeid) + "','" + SqlText(pricetypename) + "')";
            return sql;
        }

        private static string SqlText(string value)
        {
            // Example: O'Neil becomes O''Neil, which SQL reads back as one quote. A null comes
            // back as null, and concatenation then embeds it as an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
