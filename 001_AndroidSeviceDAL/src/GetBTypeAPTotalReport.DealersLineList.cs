/*
 * Builds and runs one SQL summary of customer sales for a statement-of-account report, and picks
 * the query shape from the edition name passed in. DealersGetLineList builds filter fragments from
 * the user, salesperson-type and customer arguments. It appends them into a single StringBuilder
 * inside the switch, then hands the finished text to stock.sql_table and returns the DataTable
 * that comes back. Every id placed into the SQL text first goes through SqlId, which drops
 * everything but digits, commas and leading minus signs.
 */
using System;
using System.Linq;
using System.Text;
using Maticsoft.DBUtility;
using System.Data;


namespace AndroidSevice.DAL
{
    public partial class GetBTypeAPTotalReport
    {
        /// <summary>
        /// 总报表-往来报表
        /// </summary>
        public DataTable DealersGetLineList(string EditionName, DbHelperSQL stock, string STypeID_, string BTypeID_, int j, string UserId,
            string BNum)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            // in_sql carries the user filter and in_sql_b the customer filter. Both start empty,
            // so a branch that sets neither adds nothing to the SQL.
            string in_sql = "";
            string in_sql_gys = "";
            string in_sql_b = "";
            // The edition name selects one of four query shapes. Every name in a case group shares
            // that group's SQL, so adding an edition means adding a case label to the group whose
            // query fits it.
            switch (EditionName)
            {

                case "芳华服装版":
                case "滨州火爆TV36月版":
                case "郑州单机版(两级)":
                case "郑州联网版(两级)":
                case "俊杰胜TV单机版":
                case "滨州ERP33月版":
                case "齐鲁ERP32月版":
                case "华联服装版":
                case "乐之服装进销存单机版":
                case "唛中唛单机版(次批)":
                case "久峰TV版":
                case "罡源饰品单机版":
                case "欧莎服饰版":
                case "聚力通胜TV单机版":
                case "新新华联单机版(次批)":
                    if (UserId == "52084")//判断是否为管理员
                    {
                        in_sql = " and P.bUserId<>0";
                        in_sql_gys = "";
                    }

                    // BNum decides the user filter that reaches the query. The 管理员 value widens
                    // rows to bUserId<>0; any other value keeps bUserId=0 rows entered by this
                    // UserId.
                    if (BNum == "管理员")//判断是否为管理员
                    {
                        in_sql = " and P.bUserId<>0";
                        in_sql_gys = "";
                    }
                    else
                    {
                        // SqlId keeps only the digits of UserId, so a value such as "12a" becomes
                        // P.UserId=12.
                        in_sql = " and P.bUserId=0 and P.UserId=" + SqlId(UserId) + "";
                        in_sql_gys = " and P.PurchUserID=" + SqlId(UserId) + "";
                    }


                    string in_sql_q = "";
                    // A blank STypeID_ adds no type filter. The ToString call expects STypeID_ to
                    // be non-null.
                    if (STypeID_.ToString().Trim() == "")
                        in_sql_q = "";
                    else
                    {
                        string[] idall = SqlId(STypeID_).Split(',');
                        // With a single id the filter is an IN list; for example, "7" gives and
                        // P.STypeID in(7).
                        if (idall.Length == 1)
                            in_sql_q = " and P.STypeID in(" + SqlId(STypeID_) + ") ";
                        else
                        {
                            // Several ids become OR-ed LIKE patterns inside one pair of
                            // parentheses, so the ORs stay inside the surrounding AND. For
                            // example, "3,5,8" yields and (P.STypeID like '%,3,%' or P.STypeID
                            // like '%,5,%' or P.STypeID like '%,8,%'), so each id must have a
                            // comma on both sides in the stored text.
                            for (int i = 0; i < idall.Length; i++)
                            {
                                if (i == 0)
                                    in_sql_q = in_sql_q + " and (P.STypeID like '%," + idall[i] + ",%' ";
                                else if (i == idall.Length - 1)
                                    in_sql_q = in_sql_q + " or P.STypeID like '%," + idall[i] + ",%') ";
                                else
                                    in_sql_q = in_sql_q + " or P.STypeID like '%," + idall[i] + ",%' ";
                            }

                        }
                    }
                    // The 管理员 value means no single customer: BTypeID_ is cleared and in_sql_b
                    // stays empty. Any other value keeps only rows of that BTypeID.
                    if (BTypeID_ == "管理员")
                        BTypeID_ = "";
                    else
                        in_sql_b = " and P.BTypeID=" + SqlId(BTypeID_);

                        // The outer select turns the one-row inner result into the report row: two
                        // literal label columns, then PQuantity with a null sum read as 0, while
                        // Quantity keeps the raw sum.
                        strSql.Append("select 'bc','客户往来对账单',(case when sum(I.Quantity) is null then 0 else sum(I.Quantity) end)PQuantity,");
                        strSql.Append("max(I.PTime)PTime,");
                        strSql.Append("sum(I.SRetailMoney)SRetailMoney,sum(I.Quantity)Quantity,sum(I.SReceivablesMoney)SReceivablesMoney from ");
                        // The inner query nets sold quantity minus returned quantity over the
                        // whole filtered set. Each null sum counts as 0, so 10 sold with no
                        // returns gives 10 rather than null, and 10 sold with 3 returned gives 7.
                        strSql.Append("(select (case when SUM(I.SQuantity) is null then 0 else SUM(I.SQuantity) end)-"
                            +"(case when SUM(I.SRetQuantity) is null then 0 else SUM(I.SRetQuantity) end)Quantity,max(P.STime)PTime,sum(P.SRetailMoney)SRetailMoney,sum(P.SReceivablesMoney)SReceivablesMoney ");
                        // T_Sales_Child is summed per SMID and BTypeID first, so each sales header
                        // joins at most one child row and header money is not multiplied by the
                        // number of child lines. in_sql and in_sql_q are attached to the ON
                        // clause; with an inner join they filter rows just as a WHERE term would.
                        strSql.Append("from T_Sales_Main P inner join (select SMID,BTypeID,SUM(SQuantity)SQuantity,SUM(SRetQuantity)SRetQuantity from T_Sales_Child group by SMID,BTypeID) I on P.SMID=I.SMID and P.BTypeID=I.BTypeID" + in_sql + in_sql_q + "  ");
                        strSql.Append(" left join (select BTypeID,max(DMoney)DMoney,max(RMoney)RMoney,max(RMoney2)RMoney2,max(RMoney3)RMoney3,max(RMoney4)RMoney4,max(RMoney5)RMoney5,max(RMoney6)RMoney6,max(Money)Money from ");
                        // This takes T_DebtsMonth rows from the current month onward in the
                        // current year. Rows are grouped per customer, so each sales
                        // row matches at most once.
                        strSql.Append("T_DebtsMonth where datediff(Month,DTime,getdate())<=0 and datepart(Year,DTime)=datepart(Year,getdate()) group by BTypeID)M on M.BTypeID=P.BTypeID where ");
                    // Kept rows must be confirmed (bIsSure=1), have bUserId=0, an SMYear before
                    // the current year, an STime in the current month or later, and nonzero
                    // SRetailMoney. in_sql_b adds the customer filter, and ") I" closes the
                    // derived table that the outer select reads.
                    strSql.Append(" P.bIsSure=1  and P.bUserId=0  and P.SMYear<datepart(Year,getdate()) and datediff(Month,P.STime,getdate())<=0 and P.SRetailMoney<>0 " + in_sql_b + ") I");
                       
                        break;

                case "新华联单机版":
                case "正天下单机版":
                case "华然一代TV单机版":
                case "华然一代版如隐店":
                case "喜又连版":
                case "全喜越单机版":
                case "哈尼版":
                case "希泉餐饮版":
                case "凯迪威版":
                case "银领国际单机版":
                case "乐之童鞋进销存单机版":
                case "惠生鞋业版":
                case "安杰服装":
                case "美丁美丁单机版":
                case "飞利尔商贸单机版":
                case "唛中唛单机版":
                case "一代简易TV版":
                case "锦联出版物":
                case "轩辕图书版":
                case "水乡人家版":
                case "九盛鞋业版":
                case "玫璜萝服饰版":
                case "彭氏助力TV单机版":
                case "鞋智汇单机版":
                case "佳之乐钟表版":
                case "品足优选单机版":
                case "格格依单机版":
                case "品优优选单机版":
                case "服装精英单机版":
                case "佳宜服饰版":
                case "老庙钟表版":
                case "餐饮单机版":
                case "餐饮单机版(ZXM)":
                case "中江钟纯美版":
                case "中江钟纯美版(文字发票)":
                case "普罗沃克钟表单机版":
                case "中江钟纯美旗舰版":
                case "中江钟纯美旗舰版(文字发票)":
                case "茵卡萝鞋包单机版":
                case "戴芙莲鞋包单机版":
                case "千百度服饰版":
                case "乐正伦钟表版":
                case "点滴连锁版":
                case "迅安达TV版":
                case "华联五店":
                case "一通手机版":
                case "中旅商店版":
                case "维恩钟表版":
                case "惠丽康版":
                case "缔丽祺版":
                case "邦睿旭版":
                case "东金良品版":
                case "新琪琪版":
                case "品邦ZXM版":
                case "珠领版":
                case "东金良品版(ZXM)":
                case "珠领版(ZXM)":
                case "兴福中单机版":
                case "兴福中单机版(文字发票)":
                case "五四鞋业版":
                case "婴域版":
                case "田园牛TV单机版":
                case "弥邻国进销存单机版":
                case "惠之人服装版":
                case "依格依格服饰版":
                    if (UserId == "13325")//判断是否为管理员
                    {
                        in_sql = " and P.bUserId<>0";
                        in_sql_gys = "";
                    }
                    // Same user filter as the first group: 管理员 in BNum selects bUserId<>0 rows,
                    // and any other value selects this user's bUserId=0 rows.
                    if (BNum == "管理员")//判断是否为管理员
                    {
                        in_sql = " and P.bUserId<>0";
                        in_sql_gys = "";
                    }
                    else
                    {
                        in_sql = " and P.bUserId=0 and P.UserId=" + SqlId(UserId) + "";
                        in_sql_gys = " and P.PurchUserID=" + SqlId(UserId) + "";
                    }

                    if (BTypeID_ == "管理员")
                        BTypeID_ = "";
                    else
                        in_sql_b = " and P.BTypeID=" + SqlId(BTypeID_);
                    // This group aggregates directly, without a derived table. PQuantity and
                    // Quantity are the same net sold-minus-returned figure, SRetailMoney is summed
                    // from SReceivablesMoney and SReceivablesMoney from STotalMoney. No
                    // salesperson-type filter is built for these editions.
                    strSql.Append("select 'bc','客户往来对账单',(case when sum(I.SQuantity) is null then 0 else sum(I.SQuantity) end)-(case when sum(I.SRetQuantity) is null then 0 else sum(I.SRetQuantity) end)"
                        +"PQuantity,max(P.STime)PTime,sum(P.SReceivablesMoney)SRetailMoney,"
                        +"sum(P.STotalMoney)SReceivablesMoney,(case when sum(I.SQuantity) is null then 0 else sum(I.SQuantity) end) -(case when sum(I.SRetQuantity) is null then 0 else sum(I.SRetQuantity) end)"
                        +"Quantity from T_Sales_Main P inner join (select SMID,BTypeID,SUM(SQuantity)SQuantity,SUM(SRetQuantity)SRetQuantity from T_Sales_Child group by SMID,BTypeID) I on P.SMID=I.SMID and P.BTypeID=I.BTypeID" + in_sql + "  ");
                    strSql.Append(" left join (select BTypeID,max(DMoney)DMoney,max(RMoney)RMoney,max(RMoney2)RMoney2,max(RMoney3)RMoney3,max(RMoney4)RMoney4,max(RMoney5)RMoney5,max(RMoney6)RMoney6,max(Money)Money from ");
                    strSql.Append("T_DebtsMonth where datediff(Month,DTime,getdate())<=0 and datepart(Year,DTime)=datepart(Year,getdate()) group by BTypeID)M on M.BTypeID=P.BTypeID where ");
                    // Here the nonzero test is on SReceivablesMoney, and no closing parenthesis
                    // follows because there is no derived table.
                    strSql.Append(" P.bIsSure=1 and P.bUserId=0  and P.SMYear<datepart(Year,getdate()) and datediff(Month,P.STime,getdate())<=0 and P.SReceivablesMoney<>0 " + in_sql_b + "");
                   
                    break;
                case "阿果服饰单机版":
                    // This edition builds no user filter; only the customer list and a fixed start
                    // time narrow the rows.
                    string in_sql2 = "";
                    // A given customer id is widened with a fixed set of extra BTypeID values in
                    // the IN list; for example, "42" gives P.BTypeID
                    // in(42,553501,553502,553503,553504,564787,0007,1).
                    if (BTypeID_ == "管理员")
                        BTypeID_ = "";
                    else
                        in_sql2 = " and P.BTypeID in(" + SqlId(BTypeID_) + ",553501,553502,553503,553504,564787,0007,1) ";
                   
                    // Only bIsSure=1 and the start-time literal are fixed conditions here, with no
                    // bUserId, year or month test. The select list has the same columns as the
                    // second group.
                    strSql.Append("select 'bc','客户往来对账单',(case when sum(I.SQuantity) is null then 0 else sum(I.SQuantity) end)-(case when sum(I.SRetQuantity) is null then 0 else sum(I.SRetQuantity) end)"
                        +"PQuantity,max(P.STime)PTime,sum(P.SReceivablesMoney)SRetailMoney,sum(P.STotalMoney)SReceivablesMoney,(case when sum(I.SQuantity) "
                        + "is null then 0 else sum(I.SQuantity) end) -(case when sum(I.SRetQuantity) is null then 0 else sum(I.SRetQuantity) end)Quantity from T_Sales_Main P inner join (select SMID,BTypeID,SUM(SQuantity)SQuantity,SUM(SRetQuantity)SRetQuantity from T_Sales_Child group by SMID,BTypeID) I on P.SMID=I.SMID and P.BTypeID=I.BTypeID  where P.bIsSure=1 and P.STime>'2015-06-21 00:00:00'" + in_sql2 + " ");
                    break;
                case "嘉极客单机版":
                case "俊杰胜单机版":
                    if (UserId == "13183")//判断是否为管理员
                    {
                        in_sql = " and P.bUserId<>0";
                        in_sql_gys = "";
                    }

                    if (BNum == "管理员")//判断是否为管理员
                    {
                        in_sql = " and P.bUserId<>0";
                        in_sql_gys = "";
                    }
                    else
                    {
                        in_sql = " and P.bUserId=0 and P.UserId=" + SqlId(UserId) + "";
                        in_sql_gys = " and P.PurchUserID=" + SqlId(UserId) + "";
                    }

                    // The type filter for this group differs from the first group's in one place:
                    // the first id is matched as a prefix, without a leading comma.
                    string in_sql_a = "";
                    if (STypeID_.ToString().Trim() == "")
                        in_sql_a = "";
                    else
                    {
                        string[] idall = SqlId(STypeID_).Split(',');
                        if (idall.Length == 1)
                            in_sql_a = " and P.STypeID in(" + SqlId(STypeID_) + ") ";
                        else
                        {
                            for (int i = 0; i < idall.Length; i++)
                            {
                                // For example, "3,5" yields and (P.STypeID like '3,%' or P.STypeID
                                // like '%,5,%'), so 3 matches only at the start of the stored text
                                // while 5 needs commas on both sides.
                                if (i == 0)
                                    in_sql_a = in_sql_a + " and (P.STypeID like '" + idall[i] + ",%' ";
                                else if (i == idall.Length - 1)
                                    in_sql_a = in_sql_a + " or P.STypeID like '%," + idall[i] + ",%') ";
                                else
                                    in_sql_a = in_sql_a + " or P.STypeID like '%," + idall[i] + ",%' ";
                            }

                        }
                    }
                    if (BTypeID_ == "管理员")
                        BTypeID_ = "";
                    else
                        in_sql_b = " and P.BTypeID=" + SqlId(BTypeID_);
                    // As in the first group, the outer select sums a one-row derived table. Here
                    // the netted figure is named PQuantity, and no separate Quantity column is
                    // returned.
                    strSql.Append("select 'bc','客户往来对账单',(case when sum(I.PQuantity) is null then 0 else sum(I.PQuantity) end)PQuantity,max(I.PTime)PTime,sum(I.SRetailMoney)SRetailMoney,sum(I.SReceivablesMoney)SReceivablesMoney from ");
                    strSql.Append("(select (case when SUM(I.SQuantity) is null then 0 else SUM(I.SQuantity) end)-(case when SUM(I.SRetQuantity) is null then 0 else SUM(I.SRetQuantity) end)PQuantity,max(P.STime)PTime,sum(P.SRetailMoney)SRetailMoney,sum(P.SReceivablesMoney)SReceivablesMoney ");
                    strSql.Append("from T_Sales_Main P inner join (select SMID,BTypeID,SUM(SQuantity)SQuantity,SUM(SRetQuantity)SRetQuantity from T_Sales_Child group by SMID,BTypeID) I on P.SMID=I.SMID and P.BTypeID=I.BTypeID" + in_sql + in_sql_a + "  ");
                    strSql.Append(" left join (select BTypeID,max(DMoney)DMoney,max(RMoney)RMoney,max(RMoney2)RMoney2,max(RMoney3)RMoney3,max(RMoney4)RMoney4,max(RMoney5)RMoney5,max(RMoney6)RMoney6,max(Money)Money from ");
                    strSql.Append("T_DebtsMonth where datediff(Month,DTime,getdate())<=0 and datepart(Year,DTime)=datepart(Year,getdate()) group by BTypeID)M on M.BTypeID=P.BTypeID where ");
                    // The nonzero test is on SReceivablesMoney, as in the second group, and ") I"
                    // closes the derived table.
                    strSql.Append(" P.bIsSure=1 and P.bUserId=0  and P.SMYear<datepart(Year,getdate()) and datediff(Month,P.STime,getdate())<=0 and P.SReceivablesMoney<>0 " + in_sql_b + ") I");

                    break;

            }

            // The full text goes to stock.sql_table together with the empty DataTable, and
            // whatever table comes back is returned. When no edition case matched, the text is
            // empty.
            dt = stock.sql_table(strSql.ToString(), dt);
            return dt;
        }

        /// <summary>
        /// 编号只保留数字、逗号和每项开头的负号
        /// </summary>
        private static string SqlId(string value)
        {
            // Null passes through as null, and an empty string comes back empty.
            if (value == null)
                return null;
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                // Digits and commas are always kept. A minus sign is kept only at the very start
                // or right after a comma, and everything else, spaces included, is dropped. For
                // example, "7-8, 9" gives "78,9" and "-4,-5x" gives "-4,-5".
                if ((c >= '0' && c <= '9') || c == ',')
                    sb.Append(c);
                else if (c == '-' && (sb.Length == 0 || sb[sb.Length - 1] == ','))
                    sb.Append(c);
            }
            return sb.ToString();
        }



    }
}
