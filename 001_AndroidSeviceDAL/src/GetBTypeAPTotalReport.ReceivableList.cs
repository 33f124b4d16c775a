/*
 * Picks one of several parameterized SQL queries over the View_BTypeAPTotal_ views by the exact
 * edition string, runs it through the DbHelperSQL helper and returns the rows as a DataTable. Any
 * unlisted edition, and two listed ones, return an empty table with no columns. Every query gets
 * the same four SqlParameter objects, so dates, partner ID and STypeID_ never enter the SQL text.
 * Several branches then add Balance and BeginBalance columns and carry a running balance down the
 * rows in returned order. Most seed it from GetQiChuDatA and GetBeforeData over tbTicket; one
 * seeds it from its own opening-balance queries.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references

namespace AndroidSevice.DAL
{
    //实现应收账款报表的数据访问逻辑
    public partial class GetBTypeAPTotalReport
    {
        //对表做初始化
        public DataTable GetReceivableList(string EditionName, DbHelperSQL stock, string STypeID_, string starttime, string endtime, string BTypeID_)
        {

            // Starts empty and is replaced by the helper's result in each branch that queries; if
            // no case runs a query, this empty table is what the caller gets.
            DataTable Uppeterm = new DataTable();//存放初始化表
            StringBuilder strSql = new StringBuilder();
            // Built once and handed to every query in the method, whichever names that query uses.
            // Because the values travel as parameters, quotes in the inputs need no escaping here,
            // unlike the string-built SQL in GetQiChuDatA and GetBeforeData, which passes through
            // SqlValue.
            SqlParameter[] parameters = { new SqlParameter("@starttime", starttime), new SqlParameter("@endtime", endtime), new SqlParameter("@BTypeID_", BTypeID_), new SqlParameter("@STypeID_", STypeID_) };

            // Labels are compared as whole strings with exact, case-sensitive equality, so a label
            // that differs by one character, or a null EditionName, matches nothing and falls
            // through to the empty result.
            switch (EditionName)
            {
                //"厨房设备行业(商品非序列号版)"
                case "厨房设备行业(商品非序列号版)": 
                //"电梯行业(商品非序列号版)"
                case "电梯行业(商品非序列号版)": 
                //"服装行业(商品非序列号版)"
                case "服装行业(商品非序列号版)": 
                //"鞋行业(商品非序列号版)"
                case "鞋行业(商品非序列号版)": 
                //"汽车行业(商品序列号版)"
                case "汽车行业(商品序列号版)": 
                //"进销存业务(医药行业)"
                case "进销存业务(医药行业)": 
                //"医疗行业(商品序列号版)"
                case "医疗行业(商品序列号版)":  
                //"进销存业务(化妆品)"
                case "进销存业务(化妆品)":  
                //"进销存业务(珠宝行业)"
                case "进销存业务(珠宝行业)":  
                //"滋补品行业"
                case "滋补品行业":  
                //"珠宝-非序列号"
                case "珠宝-非序列号":  
                //"房地产行业"
                case "房地产行业":  
                //商品非序列号版
                case "商品非序列号版":  
                //商品序列号版
                case "商品序列号版": 
                　　　 //完善版
                case "完善版":   
                    //以指定往来单位单位进行累计
                    strSql.Append(" select BuyOrSell_,BTypeIdFiled_,YWTotal_LastBalance_, ");
                    // Per-document view rows for one partner; Total_ClientAmont_ is aliased as
                    // Balance, and the loop below reads that value before overwriting it with the
                    // running balance.
                    strSql.Append(" YWYingShou_,YWYingShou_YWTotal_,YWShouKuan_,YWShouKuan_YWYingShouTotal_,YWShouKuanTotal_, ");
                    strSql.Append(" YWFuKuan_,YWFuKuan_YWYingShouTotal_,YWFuKuanTotal_,YWYingFu_,YWYingFu_YWYingShouTotal_,YWTotal_YWTotal_,YWTotal_YWYingShouTotal_,YWTotal_ClientAmont_, ");
                    strSql.Append(" NMYingShou_,NMFuKuan_,CWShouKuan_,CWFuKuan_,NMZXHK_,CWKouKuanJZ_,CWTotal_ClientAmont_, ");
                    strSql.Append(" CMYingShou_NMYingShou_,CMYingShou_CWShouKuan_,CMYingShou_NMZXHK_,CMFuKuan_NMFuKuan_,CMFuKuan_CWFuKuan_,CMYingShout_CWKouKuanJZ_,CMTotal_ClientAmont_, ");
                    strSql.Append(" Total_ClientAmont_ Balance ");
                    strSql.Append(" from View_BTypeAPTotal_ ");
                    // Both bounds are strict, so a row stamped exactly at starttime or endtime is
                    // left out of this half.
                    strSql.Append(" where TransactionDate  > @starttime and TransactionDate  < @endtime");
                    strSql.Append(" and BtypeIdFiled_ = @BTypeID_  ");
                    // UNION ALL keeps duplicates, so a row that meets the filters of both halves
                    // is returned twice, once from each.
                    strSql.Append(" Union all ");
                    strSql.Append(" select BuyOrSell_,BTypeIdFiled_,YWTotal_LastBalance_, ");
                    strSql.Append(" YWYingShou_,YWYingShou_YWTotal_,YWShouKuan_,YWShouKuan_YWYingShouTotal_,YWShouKuanTotal_, ");
                    strSql.Append(" YWFuKuan_,YWFuKuan_YWYingShouTotal_,YWFuKuanTotal_,YWYingFu_,YWYingFu_YWYingShouTotal_,YWTotal_YWTotal_,YWTotal_YWYingShouTotal_,YWTotal_ClientAmont_, ");
                    strSql.Append(" NMYingShou_,NMFuKuan_,CWShouKuan_,CWFuKuan_,NMZXHK_,CWKouKuanJZ_,CWTotal_ClientAmont_, ");
                    strSql.Append(" CMYingShou_NMYingShou_,CMYingShou_CWShouKuan_,CMYingShou_NMZXHK_,CMFuKuan_NMFuKuan_,CMFuKuan_CWFuKuan_,CMYingShout_CWKouKuanJZ_,CMTotal_ClientAmont_ ,Total_ClientAmont_ Balance  ");
                    strSql.Append(" from View_BTypeAPTotal_ ");
                    // BETWEEN includes both ends, unlike the first half, and this half is also
                    // restricted to zdrbm equal to STypeID_.
                    strSql.Append(" where duizhangdate between @starttime and @endtime");
                    strSql.Append(" and BtypeIdFiled_ = @BTypeID_  ");
                    strSql.Append(" and zdrbm = @STypeID_  ");
                    Uppeterm = stock.sql_table(strSql.ToString(), Uppeterm, parameters);
                    // The alias above normally makes Balance present already; the Contains check
                    // is there because DataColumnCollection.Add throws on a name the table already
                    // holds.
                    if (!Uppeterm.Columns.Contains("Balance")) Uppeterm.Columns.Add("Balance", typeof(decimal));
                    if (!Uppeterm.Columns.Contains("BeginBalance")) Uppeterm.Columns.Add("BeginBalance", typeof(decimal));
                    // The seed sums default to zero, which is what they stay when a sum query
                    // comes back NULL.
                    decimal QiJian = 0;
                    decimal jichu = 0;
                    decimal Beforebalance = 0;
                    decimal BeginBalance = 0;

                    // GetQiChuDatA sums FEnterAmount over all tbTicket rows of the partner, with
                    // no date limit.
                    DataTable QiChuDatA = GetQiChuDatA(stock, BTypeID_); //获取价初余额
                    // SUM over no rows yields one row holding NULL, which ToString turns into an
                    // empty string; the check keeps decimal.Parse from throwing on it and leaves
                    // jichu at zero.
                    if (QiChuDatA.Rows.Count > 0 && !(QiChuDatA.Rows[0][0].ToString() == "")) jichu = decimal.Parse(QiChuDatA.Rows[0][0].ToString());
                    DataTable dtBalance = GetBeforeData(stock, BTypeID_, starttime);//获取截止上期金额
                    // GetBeforeData adds only tbTicket rows dated strictly before starttime, with
                    // the same NULL-to-zero handling.
                    if (dtBalance.Rows.Count > 0 && !(dtBalance.Rows[0][0].ToString() == "")) QiJian = decimal.Parse(dtBalance.Rows[0][0].ToString());
                    // Example: jichu 60 and QiJian 40 give a starting balance of 100.
                    Beforebalance = jichu + QiJian;
                    // BeginBalance keeps that starting figure unchanged while Beforebalance moves,
                    // so every row gets the same opening value.
                    BeginBalance = Beforebalance;
                    // Rows are walked in the order the query returned them; there is no ORDER BY,
                    // so the running balance follows whatever order the database produced.
                    foreach (DataRow dr in Uppeterm.Rows)
                    {
                        // The row's own Balance (its Total_ClientAmont_) is read before the next
                        // line overwrites it. Continuing the example, a row with
                        // YWTotal_ClientAmont_ 30 and Balance 10 moves 100 to 120, and a next row
                        // with 0 and 5 gives 115. An empty (NULL) cell in either column makes
                        // decimal.Parse throw and ends the whole call.
                        Beforebalance = Beforebalance + decimal.Parse(dr["YWTotal_ClientAmont_"].ToString()) - decimal.Parse(dr["Balance"].ToString());
                        dr["Balance"] = Beforebalance;
                        dr["BeginBalance"] = BeginBalance;
                    }

                    break;

                //进销存业务(眼镜行业)
                case "进销存业务(眼镜行业)": 
                //电子行业
                case "电子行业":
                //电影行业
                case "电影行业":
                //汽配行业
                case "汽配行业":  
                //灯饰行业
                case "灯饰行业":  
                //手机批发行业
                case "手机批发行地":  
                //专卖店二期行业
                case "专卖店二期行业":  
                //专卖店行业
                case "专卖店行业":  
                //电信行业
                case "电信行业":  
                //通信行业
                case "通信版":  
                //"牛奶公司版行业"
                case "牛奶公司版行业":  
                //"奶制品行业"
                case "奶制品行业": 
                　　　 //新通用版
                case "新通用版": 
                    //显示未选择部门时的往来单位报表明细
                    strSql.Append(" select FBillType_,FBillNo_,FOrganizationDate_,duizhangdate,BuyOrSell_,BTypeIdFiled_,BTypeName_,YWTotal_LastBalance_, ");
                    // Same idea as the branch above but over View_BTypeAPTotal_All, with document
                    // type, number, dates and partner name in the output, and with no zdrbm half
                    // or UNION.
                    strSql.Append(" YWYingShou_,YWYingShou_YWTotal_,YWShouKuan_,YWShouKuan_YWYingShouTotal_, ");
                    strSql.Append(" YWFuKuan_,YWFuKuan_YWYingShouTotal_,YWYingFu_,YWYingFu_YWYingShouTotal_,YWTotal_YWTotal_,YWTotal_YWYingShouTotal_, ");
                    strSql.Append(" NMYingShou_,NMFuKuan_,CMYingShou_NMYingShou_,CMFuKuan_NMFuKuan_, ");
                    strSql.Append(" CWShouKuan_,CWFuKuan_,CWShouKuan_JZ_,CWFuKuan_JZ_, ");
                    strSql.Append(" CMYingShou_CWShouKuan_,CMFuKuan_CWFuKuan_,YWShouKuanTotal_,YWFuKuanTotal_, ");
                    strSql.Append(" NMZXHK_,CWKouKuanJZ_,CMYingShou_NMZXHK_,CMFuKuan_NMZXHK_,CMYingShout_CWKouKuanJZ_, ");
                    strSql.Append(" CWTotal_ClientAmont_,CMTotal_ClientAmont_,YWTotal_ClientAmont_,Total_ClientAmont_ Balance ");
                    strSql.Append(" from View_BTypeAPTotal_All ");
                    strSql.Append(" where TransactionDate  > @starttime and TransactionDate  < @endtime");
                    strSql.Append(" and BtypeIdFiled_ = @BTypeID_  ");
                    Uppeterm = stock.sql_table(strSql.ToString(), Uppeterm, parameters);
                    if (!Uppeterm.Columns.Contains("Balance")) Uppeterm.Columns.Add("Balance", typeof(decimal));
                    decimal QiJian1 = 0;
                    decimal jichu1 =0;
                    decimal Beforebalance1 = 0;

                    DataTable QiChuDatA1 = GetQiChuDatA(stock, BTypeID_); //获取价初余额
                    // Seeded exactly as in the branch above: full tbTicket sum plus the sum before
                    // starttime, NULL results counting as zero.
                    if (QiChuDatA1.Rows.Count > 0 && !(QiChuDatA1.Rows[0][0].ToString() == "")) jichu1 = decimal.Parse(QiChuDatA1.Rows[0][0].ToString());
                    DataTable dtBalance1 = GetBeforeData(stock, BTypeID_, starttime);//获取截止上期金额
                    if (dtBalance1.Rows.Count > 0 && !(dtBalance1.Rows[0][0].ToString() == "")) QiJian1 = decimal.Parse(dtBalance1.Rows[0][0].ToString());
                    Beforebalance1 = jichu1 + QiJian1;

                    // Unlike the branch above, no BeginBalance column is added, so rows get only
                    // the running Balance, computed the same way.
                    foreach (DataRow dr in Uppeterm.Rows)
                    {
                        Beforebalance1 = Beforebalance1 + decimal.Parse(dr["YWTotal_ClientAmont_"].ToString()) - decimal.Parse(dr["Balance"].ToString());
                        dr["Balance"] = Beforebalance1;
                    }
                   
                    break;


                    
                //"厨房设备行业"
                case "厨房设备行业": 
                //"电梯行业"：
                case "电梯行业": 
                //"服装行业"：
                case "服装行业": 
                //"鞋行业"：
                case "鞋行业":
                //"汽车行业(序列号版)"：
                case "汽车行业(序列号版)": 
                //"珠宝行业"：
                case "珠宝行业":
                //"医疗行业(序列号版)"：
                case "医疗行业(序列号版)":
                //"商品序列号版600"：
                case "商品序列号版600":
                //白酒行业(非序列号版)
                case "白酒行业(非序列号版)":
                //商品序列号统计
                case "商品序列号版统计": 
                     
                //商品非序列号统计
                case "商品非序列号版统计":   
                    // No Balance alias and no balance loop in this branch, so the Balance and
                    // BeginBalance columns added below stay empty (DBNull) on every row.
                    strSql.Append(" select BuyOrSell_,BTypeIdFiled_, ");
                    strSql.Append(" YWYingShou_,YWYingShou_YWTotal_,YWShouKuan_,YWShouKuan_YWYingShouTotal_, ");
                    strSql.Append(" YWFuKuan_,YWFuKuan_YWYingShouTotal_,YWShouKuanTotal_,YWFuKuanTotal_, ");
                    strSql.Append(" YWYingFu_,YWYingFu_YWYingShouTotal_,YWTotal_YWTotal_,YWTotal_YWYingShouTotal_, ");
                    strSql.Append(" NMYingShou_,NMFuKuan_,CMYingShou_NMYingShou_,CMFuKuan_NMFuKuan_,NMZXHK_,CWShouKuan_JZ_, ");
                    strSql.Append(" CWFuKuan_JZ_,CMYingShou_NMZXHK_,CMFuKuan_NMZXHK_,CWTotal_ClientAmont_, ");
                    strSql.Append(" CMTotal_ClientAmont_,YWTotal_ClientAmont_,Total_ClientAmont_ ");
                    strSql.Append(" from View_BTypeAPTotal_ ");
                    strSql.Append(" where TransactionDate  > @starttime and TransactionDate  < @endtime");
                    // The literal "all" (exact, case-sensitive) drops the partner filter and
                    // returns rows for every partner; the @BTypeID_ parameter is still supplied
                    // but not referenced.
                    if (BTypeID_ != "all") strSql.Append(" and BtypeIdFiled_ = @BTypeID_  ");
                    Uppeterm = stock.sql_table(strSql.ToString(), Uppeterm, parameters);
                    if (!Uppeterm.Columns.Contains("Balance")) Uppeterm.Columns.Add("Balance", typeof(decimal));
                    if (!Uppeterm.Columns.Contains("BeginBalance")) Uppeterm.Columns.Add("BeginBalance", typeof(decimal));
                    break;
                //"按往来单位统计(非序列号)": 
                case "按往来单位统计(非序列号)": 
                    strSql.Append(" select BuyOrSell_,BTypeIdFiled_, ");
                    strSql.Append(" YWYingShou_,YWYingShou_YWTotal_,YWShouKuan_,YWShouKuan_YWYingShouTotal_, ");
                    strSql.Append(" YWFuKuan_,YWFuKuan_YWYingShouTotal_,YWShouKuanTotal_,YWFuKuanTotal_, ");
                    strSql.Append(" YWYingFu_,YWYingFu_YWYingShouTotal_,YWTotal_YWTotal_,YWTotal_YWYingShouTotal_, ");
                    strSql.Append(" NMYingShou_,NMFuKuan_,CMYingShou_NMYingShou_,CMFuKuan_NMFuKuan_, ");
                    strSql.Append(" CWShouKuan_,CWFuKuan_,CWShouKuan_JZ_,CWFuKuan_JZ_, ");
                    strSql.Append(" CMYingShou_CWShouKuan_,CMFuKuan_CWFuKuan_,NMZXHK_,CWKouKuanJZ_, ");
                    strSql.Append(" CMYingShou_NMZXHK_,CMFuKuan_NMZXHK_,CMYingShout_CWKouKuanJZ_, ");
                    strSql.Append(" CWTotal_ClientAmont_,CMTotal_ClientAmont_,YWTotal_ClientAmont_,Total_ClientAmont_ ");
                    strSql.Append(" from View_BTypeAPTotal_ ");
                    strSql.Append(" where TransactionDate  > @starttime and TransactionDate  < @endtime");
                    if (BTypeID_ != "all") strSql.Append(" and BtypeIdFiled_ = @BTypeID_  ");
                    Uppeterm = stock.sql_table(strSql.ToString(), Uppeterm, parameters);
                    if (!Uppeterm.Columns.Contains("Balance")) Uppeterm.Columns.Add("Balance", typeof(decimal));
                    if (!Uppeterm.Columns.Contains("BeginBalance")) Uppeterm.Columns.Add("BeginBalance", typeof(decimal));
                    // Here the query keeps Total_ClientAmont_ under its own name, so the added
                    // Balance column starts empty and the loop takes its per-row deduction from
                    // Total_ClientAmont_ instead.
                    decimal jichu2 = 0;
                    decimal QiJian2 = 0;
                    decimal HB2 = 0;
                    decimal BeginBalance2 = 0;
                    
                    DataTable QiChuDatA2 = GetQiChuDatA(stock, BTypeID_); //获取价初余额
                    if (QiChuDatA2.Rows.Count > 0 && !(QiChuDatA2.Rows[0][0].ToString() == "")) jichu2 = decimal.Parse(QiChuDatA2.Rows[0][0].ToString());
                    DataTable dtBalance2 = GetBeforeData(stock, BTypeID_, starttime);//获取截止上期金额
                    if (dtBalance2.Rows.Count > 0 && !(dtBalance2.Rows[0][0].ToString() == "")) QiJian2 = decimal.Parse(dtBalance2.Rows[0][0].ToString());
                    HB2 = jichu2 + QiJian2;
                    BeginBalance2 = HB2;
                    foreach (DataRow dr in Uppeterm.Rows)
                    {
                        // Example: with HB2 at 100, a row with YWTotal_ClientAmont_ 30 and
                        // Total_ClientAmont_ 10 gets Balance 120. Reading Total_ClientAmont_
                        // rather than Balance leaves the view's own amount in place next to the
                        // running figure.
                        HB2 = HB2 + decimal.Parse(dr["YWTotal_ClientAmont_"].ToString()) - decimal.Parse(dr["Total_ClientAmont_"].ToString());
                        dr["Balance"] = HB2;
                        dr["BeginBalance"] = BeginBalance2;
                    }
                    break;
                case "食品行业-单位余额表-新修订": 
                case "食品行业-往来明细表(需对账)": 
                    
                    // The builder is still empty here because each call runs one branch; clearing
                    // it keeps this branch's SQL self-contained.
                    strSql.Length = 0;
                    strSql.Append("select BuyOrSell_,BTypeIdFiled_, ");
                    strSql.Append("YWYingShou_,YWYingShou_YWTotal_,YWShouKuan_,YWShouKuan_YWYingShouTotal_, ");
                    strSql.Append("YWFuKuan_,YWFuKuan_YWYingShouTotal_,YWShouKuanTotal_,YWFuKuanTotal_, ");
                    strSql.Append("YWYingFu_,YWYingFu_YWYingShouTotal_,YWTotal_YWTotal_,YWTotal_YWYingShouTotal_, ");
                    strSql.Append("NMYingShou_,NMFuKuan_,CWShouKuan_,CWFuKuan_,NMZXHK_,CWKouKuanJZ_, ");
                    strSql.Append("CMYingShou_NMYingShou_,CMYingShou_CWShouKuan_,CMYingShou_NMZXHK_,CMFuKuan_NMFuKuan_,CMFuKuan_CWFuKuan_,CMYingShout_CWKouKuanJZ_, ");
                    strSql.Append("CMTotal_ClientAmont_,YWTotal_ClientAmont_,Total_ClientAmont_ ");
                    strSql.Append("from View_BTypeAPTotal_ ");
                    // Strict date bounds on TransactionDate and a single partner, with no "all"
                    // option in this branch.
                    strSql.Append("where TransactionDate  > @starttime and TransactionDate  < @endtime and BtypeIdFiled_ = @BTypeID_");
                    Uppeterm = stock.sql_table(strSql.ToString(), Uppeterm, parameters);
                    if (!Uppeterm.Columns.Contains("Balance")) Uppeterm.Columns.Add("Balance", typeof(decimal));
                    if (!Uppeterm.Columns.Contains("BeginBalance")) Uppeterm.Columns.Add("BeginBalance", typeof(decimal));

                    decimal jichu3 = 0;
                    decimal QiJian3 = 0;
                    decimal HB3 = 0;
                    decimal BeginBalance3 = 0;
                    DataTable QiChuDatA3 = GetQiChuDatA(stock, BTypeID_); //获取价初余额
                    if (QiChuDatA3.Rows.Count > 0 && !(QiChuDatA3.Rows[0][0].ToString() == "")) jichu3 = decimal.Parse(QiChuDatA3.Rows[0][0].ToString());
                    DataTable dtBalance3 = GetBeforeData(stock, BTypeID_, starttime);//获取截止上期金额
                    if (dtBalance3.Rows.Count > 0 && !(dtBalance3.Rows[0][0].ToString() == "")) QiJian3 = decimal.Parse(dtBalance3.Rows[0][0].ToString());
                    HB3 = jichu3 + QiJian3;
                    BeginBalance3 = HB3;
                    foreach (DataRow dr in Uppeterm.Rows)
                    {
                        HB3 = HB3 + decimal.Parse(dr["YWTotal_ClientAmont_"].ToString()) - decimal.Parse(dr["Total_ClientAmont_"].ToString());
                        dr["Balance"] = HB3;
                        dr["BeginBalance"] = BeginBalance3;
                        // YWTotal_YWTotal_ is also overwritten with the running balance, so after
                        // the loop it equals Balance on each row and the view's own value for it
                        // is replaced.
                        dr["YWTotal_YWTotal_"] = HB3;
                    }
                    break;

                //根据商品类别，获取往来余额统计(商品序列号版)
                case "根据商品类别获取往来余额统计(商品序列号版)":
                    strSql.Length = 0;
                    strSql.Append(" select BuyOrSell_,BTypeIdFiled_, ");
                    strSql.Append(" YWYingShou_,YWYingShou_YWTotal_,YWShouKuan_,YWShouKuan_YWYingShouTotal_, ");
                    strSql.Append(" YWShouKuanTotal_,YWYingFu_,YWYingFu_YWYingShouTotal_, ");
                    strSql.Append(" YWTotal_YWTotal_,YWTotal_YWYingShouTotal_, ");
                    strSql.Append(" NMYingShou_,NMFuKuan_,CMYingShou_NMYingShou_,CWShouKuan_JZ_, ");
                    strSql.Append(" CMYingShou_CWShouKuan_,NMZXHK_,CMYingShou_NMZXHK_,CWKouKuanJZ_,CMYingShout_CWKouKuanJZ_,QCYingShou_, ");
                    strSql.Append(" CWTotal_ClientAmont_,CMTotal_ClientAmont_,YWTotal_ClientAmont_,Total_ClientAmont_ ");
                    strSql.Append(" from View_BTypeAPTotal_ ");
                    strSql.Append(" where TransactionDate  > @starttime and TransactionDate  < @endtime");
                    strSql.Append(" and BtypeIdFiled_ = @BTypeID_");
                    // StockId_ is limited to stocks whose TypeId_FK is an item under the item
                    // given by STypeID_: the inner query takes that item's fnumber plus '%', and
                    // LIKE matches every t_item whose fnumber starts with it.
                    strSql.Append(" and StockId_ in ");
                    strSql.Append(" (select STypeID from T_Stock where TypeId_FK in ");
                    strSql.Append(" (select F_ItemID from t_item where fnumber like ");
                    // Example: an fnumber of A01 gives the pattern A01%, matching A01 itself and
                    // A0105. The FItemClassID test applies only to the matched items, not to the
                    // item looked up by STypeID_. If no item has that F_ItemID the pattern is
                    // NULL, LIKE matches nothing and the branch returns no rows; more than one
                    // match makes the scalar subquery raise an error.
                    strSql.Append(" (select fnumber+'%'  from  t_item where F_ItemID =@STypeID_) and FItemClassID=10005)");
                    strSql.Append(" )");
                    strSql.Append(" ");
                    Uppeterm = stock.sql_table(strSql.ToString(), Uppeterm, parameters);


                    if (!Uppeterm.Columns.Contains("Balance")) Uppeterm.Columns.Add("Balance", typeof(decimal));
                    if (!Uppeterm.Columns.Contains("BeginBalance")) Uppeterm.Columns.Add("BeginBalance", typeof(decimal));
                    decimal jichu4 = 0;
                    decimal QiJian4 = 0;
                    decimal HB4 = 0;
                    decimal BeginBalance4 = 0;
                    DataTable QiChuDatA4 = GetQiChuDatA(stock, BTypeID_); //获取价初余额
                    if (QiChuDatA4.Rows.Count > 0 && !(QiChuDatA4.Rows[0][0].ToString() == "")) jichu4 = decimal.Parse(QiChuDatA4.Rows[0][0].ToString());
                    DataTable dtBalance4 = GetBeforeData(stock, BTypeID_, starttime);//获取截止上期金额
                    if (dtBalance4.Rows.Count > 0 && !(dtBalance4.Rows[0][0].ToString() == "")) QiJian4 = decimal.Parse(dtBalance4.Rows[0][0].ToString());
                    // Seeded and walked the same way as the earlier branches, with the deduction
                    // taken from Total_ClientAmont_.
                    HB4 = jichu4 + QiJian4;
                    BeginBalance4 = HB4;
                    foreach (DataRow dr in Uppeterm.Rows)
                    {
                        HB4 = HB4 + decimal.Parse(dr["YWTotal_ClientAmont_"].ToString()) - decimal.Parse(dr["Total_ClientAmont_"].ToString());
                        dr["Balance"] = HB4;
                        dr["BeginBalance"] = BeginBalance4;
                    }
                    break;
                

                //按往来对账统计
                case "按往来对账统计":

                    strSql.Length = 0;
                    // Returns view rows as they are, with Total_ClientAmont_ renamed to Balance
                    // and no running balance or extra columns added.
                    strSql.Append(" select BuyOrSell_,BTypeIdFiled_,FOrganizationDate_,CWBillNo_, ");
                    strSql.Append(" YWYingShou_,YWYingShou_YWTotal_,YWShouKuan_,YWShouKuan_YWYingShouTotal_, ");
                    strSql.Append(" YWFuKuan_,YWFuKuan_YWYingShouTotal_,YWShouKuanTotal_,YWFuKuanTotal_, ");
                    strSql.Append(" YWYingFu_,YWYingFu_YWYingShouTotal_,YWTotal_YWTotal_,YWTotal_YWYingShouTotal_, ");
                    strSql.Append(" NMYingShou_,NMFuKuan_,CMYingShou_NMYingShou_,CMFuKuan_NMFuKuan_, ");
                    strSql.Append(" CWShouKuan_,CWFuKuan_,CWShouKuan_JZ_,CWFuKuan_JZ_, ");
                    strSql.Append(" CMYingShou_CWShouKuan_,CMFuKuan_CWFuKuan_,NMZXHK_,CWKouKuanJZ_, ");
                    strSql.Append(" CMYingShou_NMZXHK_,CMFuKuan_NMZXHK_,CMYingShout_CWKouKuanJZ_, ");
                    strSql.Append(" CWTotal_ClientAmont_,CMTotal_ClientAmont_,YWTotal_ClientAmont_,Total_ClientAmont_ Balance ");
                    strSql.Append(" from View_BTypeAPTotal_ ");
                    strSql.Append(" where TransactionDate  > @starttime and TransactionDate  < @endtime");
                    strSql.Append(" and BtypeIdFiled_ = @BTypeID_");
                    Uppeterm = stock.sql_table(strSql.ToString(), Uppeterm, parameters);
                    break;
                //"按往来月统计": 
                case "按往来月统计":
                   
                    strSql.Length = 0;
                    strSql.Append(" select BuyOrSell_,BTypeIdFiled_,FOrganizationDate_,CWBillNo_, ");
                    strSql.Append(" YWYingShou_,YWYingShou_YWTotal_,YWShouKuan_,YWShouKuan_YWYingShouTotal_, ");
                    strSql.Append(" YWFuKuan_,YWFuKuan_YWYingShouTotal_,YWShouKuanTotal_,YWFuKuanTotal_, ");
                    strSql.Append(" YWYingFu_,YWYingFu_YWYingShouTotal_,YWTotal_YWTotal_,YWTotal_YWYingShouTotal_, ");
                    strSql.Append(" NMYingShou_,NMFuKuan_,CMYingShou_NMYingShou_,CMFuKuan_NMFuKuan_, ");
                    strSql.Append(" CWShouKuan_,CWFuKuan_,CWShouKuan_JZ_,CWFuKuan_JZ_, ");
                    strSql.Append(" CMYingShou_CWShouKuan_,CMFuKuan_CWFuKuan_,NMZXHK_,CWKouKuanJZ_, ");
                    strSql.Append(" CMYingShou_NMZXHK_,CMFuKuan_NMZXHK_,CMYingShout_CWKouKuanJZ_, ");
                    strSql.Append(" CWTotal_ClientAmont_,CMTotal_ClientAmont_,YWTotal_ClientAmont_,Total_ClientAmont_ Balance ");
                    strSql.Append(" from View_BTypeAPTotal_ ");
                    // This branch filters on FOrganizationDate_ instead of TransactionDate, again
                    // with both bounds strict; the selected columns match the branch above.
                    strSql.Append(" where FOrganizationDate_  > @starttime and FOrganizationDate_  < @endtime");
                    strSql.Append(" and BtypeIdFiled_ = @BTypeID_");
                    Uppeterm = stock.sql_table(strSql.ToString(), Uppeterm, parameters);
                    break;
                
                // These two editions run no query, so the method returns the empty, column-less
                // table.
                case "按商品月统计(带序列号)": 
                    break;
                //"商品月统计(非序列号)": 
                case "商品月统计(非序列号)":
                    break;

                case "按往来客户应收统计":

                    strSql.Length = 0;
                    strSql.Append(" select BuyOrSell_,BTypeIdFiled_,FOrganizationDate_,CWBillNo_, ");
                    strSql.Append(" YWYingShou_,YWYingShou_YWTotal_,YWShouKuan_,YWShouKuan_YWYingShouTotal_, ");
                    strSql.Append(" YWFuKuan_,YWFuKuan_YWYingShouTotal_,YWShouKuanTotal_,YWFuKuanTotal_, ");
                    strSql.Append(" YWYingFu_,YWYingFu_YWYingShouTotal_,YWTotal_YWTotal_,YWTotal_YWYingShouTotal_, ");
                    strSql.Append(" NMYingShou_,NMFuKuan_,CMYingShou_NMYingShou_,CMFuKuan_NMFuKuan_, ");
                    strSql.Append(" CWShouKuan_,CWFuKuan_,CWShouKuan_JZ_,CWFuKuan_JZ_, ");
                    strSql.Append(" CMYingShou_CWShouKuan_,CMFuKuan_CWFuKuan_,NMZXHK_,CWKouKuanJZ_, ");
                    strSql.Append(" CMYingShou_NMZXHK_,CMFuKuan_NMZXHK_,CMYingShout_CWKouKuanJZ_, ");
                    strSql.Append(" CWTotal_ClientAmont_,CMTotal_ClientAmont_,YWTotal_ClientAmont_,Total_ClientAmont_ Balance ");
                    strSql.Append(" from View_BTypeAPTotal_ ");
                    strSql.Append(" where TransactionDate  > @starttime and TransactionDate  < @endtime");
                    // The extra condition keeps only rows whose YWTotal_ClientAmont_ is above
                    // zero; zero, negative and NULL amounts are all dropped.
                    strSql.Append(" and BtypeIdFiled_ = @BTypeID_ and  YWTotal_ClientAmont_ > 0 ");
                    Uppeterm = stock.sql_table(strSql.ToString(), Uppeterm, parameters);
                    break;

                case "征讯二期-按明细账统计":
                    strSql.Length = 0;
                    // A different column set from the same view, with the WLLDVoucher_ and
                    // GLOBALDVoucher_ families in place of the YW, CM and CW columns used above.
                    strSql.Append(" select BuyOrSell_,BTypeIdFiled_,BTypeName_,FBillType_,FBillNo_,FOrganizationDate_, ");
                    strSql.Append(" WLLDVoucher_,WLLDVoucher_WLLDVoucherTotal_, ");
                    strSql.Append(" WLDVoucher_,WLDVoucher_WLLDVoucherTotal_, ");
                    strSql.Append(" GLOBALDVoucher_,GLOBALDVoucher_GLOBALDVoucherTotal_, ");
                    strSql.Append(" GLDVoucher_,GLDVoucher_GLOBALDVoucherTotal_,GLOBALDVoucherTotal_WLLDVoucherTotal_, ");
                    strSql.Append(" All_ClientAmont_,All_WLLDVoucherTotal_,All_GLOBALDVoucherTotal_,Total_ClientAmont_ Balance ");
                    strSql.Append(" from View_BTypeAPTotal_ ");
                    strSql.Append(" where TransactionDate  > @starttime and TransactionDate  < @endtime");
                    strSql.Append(" and BtypeIdFiled_ = @BTypeID_");
                    Uppeterm = stock.sql_table(strSql.ToString(), Uppeterm, parameters);
                    break;
                //按往来余额统计
                case "征讯二期-按往来月统计":
                    strSql.Length = 0;
                    // Style 120 writes the date as year-month-day followed by the time;
                    // varchar(10) keeps the year-month-day part, and appending a midnight time
                    // gives one string per day. The output column is therefore text, not a
                    // datetime.
                    strSql.Append(" select BuyOrSell_,BTypeIdFiled_,Convert(varchar(10),FOrganizationDate_,120)+' 00:00:00' FOrganizationDate_, ");
                    strSql.Append(" sum(WLLDVoucher_) WLLDVoucher_,sum(WLLDVoucher_WLLDVoucherTotal_) WLLDVoucher_WLLDVoucherTotal_, ");
                    strSql.Append(" sum(WLDVoucher_) WLDVoucher_,sum(WLDVoucher_WLLDVoucherTotal_) WLDVoucher_WLLDVoucherTotal_, ");
                    strSql.Append(" sum(GLOBALDVoucher_) GLOBALDVoucher_,sum(GLOBALDVoucher_GLOBALDVoucherTotal_) GLOBALDVoucher_GLOBALDVoucherTotal_, ");
                    strSql.Append(" sum(GLDVoucher_) GLDVoucher_,sum(GLDVoucher_GLOBALDVoucherTotal_) GLDVoucher_GLOBALDVoucherTotal_, ");
                    strSql.Append(" sum(GLOBALDVoucherTotal_WLLDVoucherTotal_) GLOBALDVoucherTotal_WLLDVoucherTotal_, ");
                    strSql.Append(" sum(All_ClientAmont_) All_ClientAmont_,sum(All_WLLDVoucherTotal_) All_WLLDVoucherTotal_,sum(All_GLOBALDVoucherTotal_) All_GLOBALDVoucherTotal_ ");
                    strSql.Append(" from View_BTypeAPTotal_ ");
                    strSql.Append(" where FOrganizationDate_  > @starttime and FOrganizationDate_  < @endtime");
                    strSql.Append(" and BtypeIdFiled_ = @BTypeID_");
                    // The GROUP BY repeats the same day expression, so each result row sums one
                    // BuyOrSell_ value, one partner and one day.
                    strSql.Append(" group by BuyOrSell_,BTypeIdFiled_,Convert(varchar(10),FOrganizationDate_,120)+' 00:00:00'");
                    Uppeterm = stock.sql_table(strSql.ToString(), Uppeterm, parameters);
                    // Neither column is selected by the grouped query, so both are added here and
                    // start empty.
                    if (!Uppeterm.Columns.Contains("BeginBalance")) Uppeterm.Columns.Add("BeginBalance", typeof(decimal));
                    if (!Uppeterm.Columns.Contains("Balance")) Uppeterm.Columns.Add("Balance", typeof(decimal));
                    decimal beginTotalAmont = 0, totalAmont = 0;
                    // The two opening-balance queries run only when grouped rows exist; with none,
                    // the empty result goes back without them.
                    if (Uppeterm.Rows.Count > 0)
                    {
                        // The builder still holds the grouped query, so it has to be cleared
                        // before the next SQL is appended; otherwise the new text would follow the
                        // old and form one invalid statement.
                        strSql.Length = 0;
                        //获取往来单位开账余额
                        strSql.Append(" select sum(BegintAmont_) WangLaiLeiAm_ from View_BTypeBeginningBalance_ ");
                        strSql.Append(" where BtypeIdFiled_ = @BTypeID_ and ");
                        strSql.Append(" TransactionDate<@starttime ");

                        // Rows whose partner ID is NULL or not above zero are left out of the
                        // opening sum.
                        strSql.Append("and IsNull(BtypeIdFiled_,0) >0 ");

                        // A SUM with no GROUP BY returns one row, so Rows[0] exists below; its
                        // value is NULL when no opening rows match.
                        DataSet dsYS = stock.Query(strSql.ToString(), parameters);

                        //获取往来单位单据余额
                        strSql.Length = 0;
                        // ISNULL turns empty sums into 0, so these two cells parse even with no
                        // matching rows. Both sums cover only rows with TransactionDate strictly
                        // before starttime.
                        strSql.Append(" select isnull(sum(All_ClientAmont_),0) All_ClientAmont_,isnull(sum(Total_ClientAmont_),0) Total_ClientAmont_ from View_BTypeAPTotal_ where ");
                        strSql.Append(" BtypeIdFiled_ = @BTypeID_ and TransactionDate<@starttime");
                        DataSet dsYF = stock.Query(strSql.ToString(), parameters);
                        // An empty string here means the opening-balance sum came back NULL.
                        if (dsYS.Tables[0].Rows[0]["WangLaiLeiAm_"].ToString() != "")
                        {

                            // The opening figure is the opening-balance total plus
                            // All_ClientAmont_ minus Total_ClientAmont_ for everything before
                            // starttime. Example: 500 + 200 − 50 gives 650.
                            beginTotalAmont = decimal.Parse(dsYS.Tables[0].Rows[0]["WangLaiLeiAm_"].ToString()) + decimal.Parse(dsYF.Tables[0].Rows[0]["All_ClientAmont_"].ToString()) - (decimal.Parse(dsYF.Tables[0].Rows[0]["Total_ClientAmont_"].ToString()));
                        }
                        else if (dsYS.Tables[0].Rows[0]["WangLaiLeiAm_"].ToString() == "")
                        {
                            beginTotalAmont = decimal.Parse(dsYS.Tables[0].Rows[0]["YingShouLeiAm_"].ToString()) + decimal.Parse(dsYF.Tables[0].Rows[0]["All_ClientAmont_"].ToString()) - (decimal.Parse(dsYF.Tables[0].Rows[0]["Total_ClientAmont_"].ToString()));
                        }
                        // totalAmont starts from that opening figure and is carried across the
                        // grouped day rows in the order returned, while the opening figure itself
                        // is written to BeginBalance on each row.
                        totalAmont = beginTotalAmont;
                        foreach (DataRow item in Uppeterm.Rows)
                        {
                            totalAmont = totalAmont + decimal.Parse(item["All_ClientAmont_"].ToString()) - decimal.Parse(item["Balance"].ToString());
                            item["Balance"] = totalAmont;
                            item["BeginBalance"] = beginTotalAmont;
                        }
                    }
                    break;
                    
                //按商品月统计
                case "征讯二期-往来商品月统计":
                     //客户和供应商  0:客户行 1:供应商
                     strSql.Length = 0;
                    
                    // BTypeName_ is selected as an empty string, so the column exists but holds ''
                    // on each row.
                    strSql.Append(" select  BuyOrSell_,BTypeIdFiled_,'' BTypeName_, Convert(varchar(10),FOrganizationDate_,120)+' 00:00:00' FOrganizationDate_, ");
                    strSql.Append(" sum(WLLDVoucher_) WLLDVoucher_,sum(WLLDVoucher_WLLDVoucherTotal_) WLLDVoucher_WLLDVoucherTotal_, ");
                    strSql.Append(" sum(WLDVoucher_) WLDVoucher_,sum(WLDVoucher_WLLDVoucherTotal_) WLDVoucher_WLLDVoucherTotal_, ");
                    strSql.Append(" sum(GLOBALDVoucher_) GLOBALDVoucher_,sum(GLOBALDVoucher_GLOBALDVoucherTotal_) GLOBALDVoucher_GLOBALDVoucherTotal_, ");
                    strSql.Append(" sum(GLDVoucher_) GLDVoucher_,sum(GLDVoucher_GLOBALDVoucherTotal_) GLDVoucher_GLOBALDVoucherTotal_, ");
                    strSql.Append(" sum(GLOBALDVoucherTotal_WLLDVoucherTotal_) GLOBALDVoucherTotal_WLLDVoucherTotal_, ");
                    strSql.Append(" sum(All_ClientAmont_) All_ClientAmont_,sum(All_WLLDVoucherTotal_) All_WLLDVoucherTotal_,sum(All_GLOBALDVoucherTotal_) All_GLOBALDVoucherTotal_ ");
                    strSql.Append(" from View_BTypeAPTotal_  ");
                    strSql.Append(" where FOrganizationDate_  > @starttime and FOrganizationDate_  < @endtime");
                    // Keeps only rows with a positive YWTotal_ClientAmont_, a positive FRelatedID_
                    // and a BuyOrSell_ of '1' or '2'; the sums are taken after this filter.
                    strSql.Append(" and YWTotal_ClientAmont_ > 0 and FRelatedID_ > 0 and BuyOrSell_ in ('1','2')");
                    // With the literal "all" the partner filter is dropped, and each group then
                    // covers one partner among all of them.
                    if (BTypeID_ != "all") strSql.Append(" and BtypeIdFiled_ = @BTypeID_");
                    strSql.Append(" group by BuyOrSell_,BTypeIdFiled_,Convert(varchar(10),FOrganizationDate_,120)+' 00:00:00'");
                  
                    Uppeterm = stock.sql_table(strSql.ToString(), Uppeterm, parameters);
                    // No balance is computed in this branch, so both added columns stay empty.
                    if (!Uppeterm.Columns.Contains("BeginBalance")) Uppeterm.Columns.Add("BeginBalance", typeof(decimal));
                    if (!Uppeterm.Columns.Contains("Balance")) Uppeterm.Columns.Add("Balance", typeof(decimal));
                    break;
                case "征讯二期-历史数据导入模式":
                     //客户和供应商  0:客户行 1:供应商
                     strSql.Length = 0;
                    
                    strSql.Append(" select  BuyOrSell_,BTypeIdFiled_,'' BTypeName_, Convert(varchar(10),FOrganizationDate_,120)+' 00:00:00' FOrganizationDate_, ");
                    strSql.Append(" sum(WLLDVoucher_) WLLDVoucher_,sum(WLLDVoucher_WLLDVoucherTotal_) WLLDVoucher_WLLDVoucherTotal_, ");
                    strSql.Append(" sum(WLDVoucher_) WLDVoucher_,sum(WLDVoucher_WLLDVoucherTotal_) WLDVoucher_WLLDVoucherTotal_, ");
                    strSql.Append(" sum(GLOBALDVoucher_) GLOBALDVoucher_,sum(GLOBALDVoucher_GLOBALDVoucherTotal_) GLOBALDVoucher_GLOBALDVoucherTotal_, ");
                    strSql.Append(" sum(GLDVoucher_) GLDVoucher_,sum(GLDVoucher_GLOBALDVoucherTotal_) GLDVoucher_GLOBALDVoucherTotal_, ");
                    strSql.Append(" sum(GLOBALDVoucherTotal_WLLDVoucherTotal_) GLOBALDVoucherTotal_WLLDVoucherTotal_, ");
                    strSql.Append(" sum(All_ClientAmont_) All_ClientAmont_,sum(All_WLLDVoucherTotal_) All_WLLDVoucherTotal_,sum(All_GLOBALDVoucherTotal_) All_GLOBALDVoucherTotal_ ");
                    // Same query as the branch above, read from View_BTypeAPTotal_His_ instead of
                    // View_BTypeAPTotal_.
                    strSql.Append(" from View_BTypeAPTotal_His_  ");
                    strSql.Append(" where FOrganizationDate_  > @starttime and FOrganizationDate_  < @endtime");
                    strSql.Append(" and YWTotal_ClientAmont_ > 0 and FRelatedID_ > 0 and BuyOrSell_ in ('1','2')");
                    
                    if (BTypeID_ != "all") strSql.Append(" and BtypeIdFiled_ = @BTypeID_");
                    strSql.Append(" group by BuyOrSell_,BTypeIdFiled_,Convert(varchar(10),FOrganizationDate_,120)+' 00:00:00'");
                  
                    Uppeterm = stock.sql_table(strSql.ToString(), Uppeterm, parameters);
                    if (!Uppeterm.Columns.Contains("BeginBalance")) Uppeterm.Columns.Add("BeginBalance", typeof(decimal));
                    if (!Uppeterm.Columns.Contains("Balance")) Uppeterm.Columns.Add("Balance", typeof(decimal));
                    break;
                case "征讯二级模式":
                     //客户和供应商  0:客户行 1:供应商
                     strSql.Length = 0;
                    
                    // Identical SQL to the branch above, over the same View_BTypeAPTotal_His_
                    // view, with the same "all" handling and empty added columns.
                    strSql.Append(" select  BuyOrSell_,BTypeIdFiled_,'' BTypeName_, Convert(varchar(10),FOrganizationDate_,120)+' 00:00:00' FOrganizationDate_, ");
                    strSql.Append(" sum(WLLDVoucher_) WLLDVoucher_,sum(WLLDVoucher_WLLDVoucherTotal_) WLLDVoucher_WLLDVoucherTotal_, ");
                    strSql.Append(" sum(WLDVoucher_) WLDVoucher_,sum(WLDVoucher_WLLDVoucherTotal_) WLDVoucher_WLLDVoucherTotal_, ");
                    strSql.Append(" sum(GLOBALDVoucher_) GLOBALDVoucher_,sum(GLOBALDVoucher_GLOBALDVoucherTotal_) GLOBALDVoucher_GLOBALDVoucherTotal_, ");
                    strSql.Append(" sum(GLDVoucher_) GLDVoucher_,sum(GLDVoucher_GLOBALDVoucherTotal_) GLDVoucher_GLOBALDVoucherTotal_, ");
                    strSql.Append(" sum(GLOBALDVoucherTotal_WLLDVoucherTotal_) GLOBALDVoucherTotal_WLLDVoucherTotal_, ");
                    strSql.Append(" sum(All_ClientAmont_) All_ClientAmont_,sum(All_WLLDVoucherTotal_) All_WLLDVoucherTotal_,sum(All_GLOBALDVoucherTotal_) All_GLOBALDVoucherTotal_ ");
                    strSql.Append(" from View_BTypeAPTotal_His_  ");
                    strSql.Append(" where FOrganizationDate_  > @starttime and FOrganizationDate_  < @endtime");
                    strSql.Append(" and YWTotal_ClientAmont_ > 0 and FRelatedID_ > 0 and BuyOrSell_ in ('1','2')");
                    
                    if (BTypeID_ != "all") strSql.Append(" and BtypeIdFiled_ = @BTypeID_");
                    strSql.Append(" group by BuyOrSell_,BTypeIdFiled_,Convert(varchar(10),FOrganizationDate_,120)+' 00:00:00'");
                  
                    Uppeterm = stock.sql_table(strSql.ToString(), Uppeterm, parameters);
                    if (!Uppeterm.Columns.Contains("BeginBalance")) Uppeterm.Columns.Add("BeginBalance", typeof(decimal));
                    if (!Uppeterm.Columns.Contains("Balance")) Uppeterm.Columns.Add("Balance", typeof(decimal));
                    break;
                
            }
            // Returns the filled table, or the empty one when no branch queried; an exception from
            // the helper or from any decimal.Parse is not caught in this method.
            return Uppeterm;
        }
    }
}
