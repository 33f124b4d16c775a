/*
 * Reads recent goods-number and stock-check rows from SQL Server by building T-SQL text and
 * passing it to the caller's DbHelperSQL through sql_table. GetList chooses a source table from
 * the edition name and applies optional PTypeId and KTypeId filters. It keeps rows dated today and
 * returns ranks 1 to 10 by descending ID. GetListTrack builds a multi-statement script only for
 * edition names outside its listed cases, combining check_goods and Stock_Check rows inside a date
 * window and a per-login scope. Every caller value placed into the SQL text goes through
 * SqlEscape.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:GetGoodsNumber
	/// </summary>
	public class GetGoodsNumber
	{
		/// <summary>
		/// KTypeid and PTypeid are optional filters that are skipped when blank after trimming, but
		/// they must not be null because ToString() is called on them. The query text and a new
		/// empty DataTable are passed to stock.sql_table, and its return value is what this method
		/// returns.
		/// </summary>
		public DataTable GetList(Maticsoft.DBUtility.DbHelperSQL stock,string editionname,string KTypeid, string PTypeid)
		{
			DataTable dt = new DataTable();
            // Collects the optional " and ..." filters, so when both ids are blank the WHERE keeps
            // only 1=1 and the date test.
            string sql = "";

            StringBuilder sb = new StringBuilder();
            // The ten named editions read Stock_Goods joined through StockList, take KTypeId from
            // StockList and also require LoginId=1. 批发版 reads Stock_Goods directly and 加工版 reads
            // Process_Goods. Any other name, including an unknown one, reads Stock_Check.
            switch (editionname)
            {
                case "标准版":
                case "专业版":
                case "企业版":
                case "能源版":
                case "消防版":
                case "医药版":
                case "服装版":
                case "商贸版":
                case "农业版":
                case "高效版":
                    if (PTypeid.ToString().Trim() != "")
                        sql += " and GoodsBasic.PTypeId='" + SqlEscape(PTypeid) + "' ";
                    if (KTypeid.ToString().Trim() != "")
                        sql += " and StockList.KTypeId='" + SqlEscape(KTypeid) + "' ";
                    sb.Append(" select ID,GoodsNumber,GoodsBarCode,GoodsBatch from (select ID,GoodsNumber,GoodsBarCode,GoodsBatch,Rank() OVER a  ");
                    // "where 1=1" lets each optional filter begin with " and", however many are
                    // present.
                    sb.Append(" (ORDER BY ID DESC) AS RankID from Stock_Goods inner join StockList on Stock_Goods.JobNumber=StockList.JobNumber inner join GoodsBasic on StockList.GoodsId=GoodsBasic.GoodsId  where 1=1 ");
                    sb.Append(" "+sql+" ");
                    // A day difference below 1 keeps only rows dated on the server's current day
                    // or later.
                    sb.Append(" and datediff(d,Stock_Goods.Date,getdate())<1  and LoginId=1");
                    sb.Append(" ) m ");
                    break;
                case "批发版":
                    if (PTypeid.ToString().Trim() != "")
                        sql += " and GoodsBasic.PTypeId='" + SqlEscape(PTypeid) + "' ";
                    if (KTypeid.ToString().Trim() != "")
                        sql += " and Stock_Goods.KTypeId='" + SqlEscape(KTypeid) + "' ";
                    sb.Append(" select ID,GoodsNumber,GoodsBarCode,GoodsBatch from (select ID,GoodsNumber,GoodsBarCode,GoodsBatch,Rank() OVER a  ");
                    sb.Append(" (ORDER BY ID DESC) AS RankID from Stock_Goods inner join GoodsBasic on Stock_Goods.GoodsId=GoodsBasic.GoodsId  where 1=1 ");
                    sb.Append(" " + sql + " ");
                    sb.Append(" and datediff(d,Stock_Goods.Date,getdate())<1 ");
                    sb.Append(" ) m ");
                    break;
                case "加工版":
                    if (PTypeid.ToString().Trim() != "")
                        sql += " and GoodsBasic.PTypeId='" + SqlEscape(PTypeid) + "' ";
                    if (KTypeid.ToString().Trim() != "")
                        sql += " and Process_Goods.KTypeId='" + SqlEscape(KTypeid) + "' ";
                    sb.Append(" select ID,GoodsNumber,GoodsBarCode,GoodsBatch from (select ID,GoodsNumber,GoodsBarCode,GoodsBatch,Rank() OVER a  ");
                    sb.Append(" (ORDER BY ID DESC) AS RankID from Process_Goods inner join GoodsBasic on Process_Goods.GoodsId=GoodsBasic.GoodsId  where 1=1 ");
                    sb.Append(" "+sql+" ");
                    sb.Append(" and datediff(d,Process_Goods.Date,getdate())<1 ");
                    sb.Append(" ) m ");
                    break;
                default:
                    if (PTypeid.ToString().Trim() != "")
                        sql += " and GoodsBasic.PTypeId='" + SqlEscape(PTypeid) + "' ";
                    if (KTypeid.ToString().Trim() != "")
                        sql += " and Stock_Check.KTypeId='" + SqlEscape(KTypeid) + "' ";
                    sb.Append(" select ID,GoodsNumber,GoodsBarCode,GoodsBatch from (select ID,GoodsNumber,GoodsBarCode,GoodsBatch,Rank() OVER a  ");
                    sb.Append(" (ORDER BY ID DESC) AS RankID from Stock_Check inner join GoodsBasic on Stock_Check.GoodsId=GoodsBasic.GoodsId  where 1=1 ");
                    sb.Append(" " + sql + " ");
                    sb.Append(" and datediff(d,Stock_Check.Date,getdate())<1 ");
                    sb.Append(" ) m ");
                    
                    break;
            }

            // Applied to derived table m: RANK over ID descending gives rank 1 to the highest ID,
            // so ranks 1 to 10 are the newest rows, and they are returned newest first.
            sb.Append("  where RankID>0 ");
            sb.Append(" and RankID<=10 ");
            sb.Append(" order by RankID asc ");
            dt = stock.sql_table(sb.ToString(), dt);
			return dt;
        }

        /// <summary>
        /// LoginId, Pnum and Snum decide which logins are counted. BeginDate and EndDate are
        /// compared as day differences from the server date. The same null rule as GetList applies
        /// to KTypeid, PTypeid and JobNumber.
        /// </summary>
        public DataTable GetListTrack(DbHelperSQL stock, string editionname,string KTypeid, string PTypeid, string JobNumber,string BeginDate,string EndDate,string Snum,string Pnum,string LoginId)
        {
            DataTable dt = new DataTable();
            StringBuilder sb = new StringBuilder();
            string sql1 = "";
            string sql = "", sql2 = "";
            switch (editionname)
            {
                case "标准版":
                case "专业版":
                case "企业版":
                case "能源版":
                case "消防版":
                case "医药版":
                case "服装版":
                case "商贸版":
                case "农业版":
                case "高效版":
                    // These editions add nothing, so sb is still empty when its text reaches
                    // sql_table below.
                    break;
                case "批发版":
                    break;
                case "加工版":
                    break;
                default:
                    // sql2 holds filters that are appended to both the check_goods and the
                    // Stock_Check parts. sql scopes logins for check_goods and sql1 scopes logins
                    // for Stock_Check.
                    if (KTypeid.ToString().Trim() != "")
                        sql2 += " and check_goods.KTypeId='" + SqlEscape(KTypeid) + "' ";
                    if (PTypeid.ToString().Trim() != "")
                        sql2 += " and GoodsBasic.PTypeId='" + SqlEscape(PTypeid) + "' ";
                    if (JobNumber.ToString().Trim() != "")
                        sql2 += " and [check_goods].[JobNumber] = '" + SqlEscape(JobNumber) + "' ";
                    // LoginId "1" widens both scopes to every LoginId found in that table instead
                    // of a single user.
                    if (LoginId == "1")
                    {
                        sql = " and check_goods.LoginId in (select  distinct(LoginId) from check_goods) ";
                        sql1 = " and Stock_Check.LoginId in (select  distinct(LoginId) from Stock_Check) ";
                    }
                    else { 
                        
                        // With "Pnum2", check_goods counts logins whose User_Table row names this
                        // user as Superior, plus the user itself. Otherwise only an exact LoginId
                        // match counts.
                        if(Pnum=="Pnum2")
                            sql = " and check_goods.LoginId in (select distinct(Stock_Check.LoginId) from Stock_Check inner join GoodsBasic on Stock_Check.GoodsId=GoodsBasic.GoodsId inner join User_Table on Stock_Check.LoginId=User_Table.UserID where (User_Table.Superior='" + SqlEscape(LoginId) + "' or User_Table.UserID='" + SqlEscape(LoginId) + "')) ";
                        else
                            sql = " and check_goods.LoginId='" + SqlEscape(LoginId) + "' ";

                        // With "Snum2", Stock_Check counts logins whose goods have this user as
                        // GoodsBasic.SupplierId, plus the user itself. Otherwise only an exact
                        // match counts.
                        if (Snum == "Snum2")
                            sql1 = " and Stock_Check.LoginId in (select distinct(LoginId) from Stock_Check inner join GoodsBasic on Stock_Check.GoodsId=GoodsBasic.GoodsId inner join User_Table on Stock_Check.LoginId=User_Table.UserID where (GoodsBasic.SupplierId='" + SqlEscape(LoginId) + "' or User_Table.UserID='" + SqlEscape(LoginId) + "')) ";
                        else
                            sql1 = " and Stock_Check.LoginId='" + SqlEscape(LoginId) + "' ";


                    }

                    // The statements must stay in this order, because @JobNumber_num feeds
                    // @check_goods_num and the final SELECT reads @check_goods_num.
                    sb.Append("declare  @JobNumber_num int,@check_goods_num int ");
                    // The CASE turns a NULL sum, which happens when no rows match, into 0.
                    sb.Append("select @JobNumber_num= case when sum([Stock_Check].BeginNum)!=0 ");
                    // A row passes when its day is after EndDate and no later than BeginDate. For
                    // example, with today as day 10, BeginDate day 8 and EndDate day 5, the limits
                    // are 2 and 5, so days 6, 7 and 8 pass.
                    sb.Append("			then sum([Stock_Check].BeginNum) else 0 end from [Stock_Check] inner join GoodsBasic on [Stock_Check].GoodsId=GoodsBasic.GoodsId where datediff(d,[Stock_Check].Date,getdate())>= datediff(d,'" + SqlEscape(BeginDate) + "',getdate())  and datediff(d,[Stock_Check].Date,getdate())< datediff(d,'" + SqlEscape(EndDate) + "',getdate()) " + sql1 + sql2 + " ");
                    // If no check_goods row matches, sum(CheckNum) is NULL, so NULL plus
                    // @JobNumber_num is NULL and the CASE yields 0 even when @JobNumber_num is not
                    // 0.
                    sb.Append("select @check_goods_num= Case when sum(CheckNum)+@JobNumber_num!=0 ");
                    sb.Append("then sum(CheckNum)+@JobNumber_num  ");
                    sb.Append("else 0 end from [check_goods] inner join GoodsBasic on [check_goods].GoodsId=GoodsBasic.GoodsId ");
                    // The check_goods part has only the lower bound, so any row dated after
                    // EndDate is counted.
                    sb.Append("where datediff(d,[check_goods].Date,getdate())< datediff(d,'" + SqlEscape(EndDate) + "',getdate())   " + sql + sql2 + " ");
                    // The outer query sums the two unioned parts by rank, JobNumber, times,
                    // LoginId and AmountRatio, and repeats the scalar total as TotalNum on every
                    // row.
                    sb.Append("select RankID,JobNumber, check_goods.Stime,check_goods.Ltime,check_goods.LoginId, sum(StockNum) as StockNum,sum(PriceNum) as PriceNum,sum(CheckNum) as CheckNum,sum(SumAmount) as SumAmount,sum(ProfitLoss) as ProfitLoss,AmountRatio,@check_goods_num as TotalNum from ( ");
                    // The check_goods part ranks rows by ID descending and puts 0 in StockNum and
                    // PriceNum.
                    sb.Append("select  Rank() OVER (ORDER BY ID DESC) AS RankID,JobNumber,Stime,Ltime,check_goods.LoginId,0 as StockNum,0 as PriceNum,CheckNum as CheckNum,SumAmount as SumAmount,ProfitLoss as ProfitLoss,@check_goods_num as TotalNum,AmountRatio ");
                    sb.Append("from [check_goods] inner join GoodsBasic on [check_goods].GoodsId=GoodsBasic.GoodsId where  check_goods.id>9 and datediff(d,[check_goods].Date,getdate())< datediff(d,'" + SqlEscape(EndDate) + "',getdate()) " + sql + sql2 + "  ");
                    sb.Append("union all ");
                    // The Stock_Check part ranks rows by ID ascending and sums BeginNum as
                    // StockNum per key. It zeroes the check columns and AmountRatio, so its rows
                    // merge with check_goods rows only where every outer grouping key is equal.
                    sb.Append("select RankID,JobNumber,Stime,Ltime,LoginId,sum(BeginNum) as StockNum,0 as PriceNum,0 as CheckNum,0 as SumAmount,0 as ProfitLoss,@check_goods_num as TotalNum,0 AmountRatio from (select  Rank() OVER (ORDER BY ID) AS RankID, ");
                    sb.Append("JobNumber,Stime,Ltime,Stock_Check.LoginId,Stock_Check.BeginNum ");
                    sb.Append("from [Stock_Check] inner join GoodsBasic on [Stock_Check].GoodsId=GoodsBasic.GoodsId where datediff(d,[Stock_Check].Date,getdate())>= datediff(d,'" + SqlEscape(BeginDate) + "',getdate()) and datediff(d,[Stock_Check].Date,getdate())< datediff(d,'" + SqlEscape(EndDate) + "',getdate()) " + sql1 + sql2 + "  ");
                    sb.Append(") b group by RankID,JobNumber,Stime,Ltime,LoginId ");
                    // Results are ordered by rank, then by JobNumber descending within a rank.
                    sb.Append(") check_goods  group by RankID,check_goods.JobNumber,[Stime],[Ltime],check_goods.LoginId,check_goods.AmountRatio  order by check_goods.RankID,check_goods.JobNumber desc ");

                    break;
            }
            dt = stock.sql_table(sb.ToString(), dt);
            return dt;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal; for example
        /// a'b becomes a''b. A null input is returned as null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
