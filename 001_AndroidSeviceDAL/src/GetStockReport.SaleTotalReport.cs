/*
 * Builds one sales-total report query as SQL text, chosen by the edition code, runs it through the
 * supplied DbHelperSQL and returns the table it gives back. The two date bounds are quote-doubled
 * once and then formatted into every date filter of the chosen branch. Each branch joins outbound
 * stock records to their detail lines and provider, joins summed quantities into a slash-separated
 * num string, sums prices into Amount, and groups either by provider and person or by day,
 * provider and class. Column sets differ between branches, so callers must read the table by the
 * columns their edition produces.
 */
using System;
using System.Data;
using System.Text;

namespace AndroidSevice.DAL
{
    public partial class GetStockReport
    {

        /// <summary>
        //销售总额
        /// </summary>
        public DataTable GetSaleTotalReport(string EditionName, Maticsoft.DBUtility.DbHelperSQL stock, string stypeid, string BeginDate, string EndDate)
        {
            // This empty table is handed to sql_table and then replaced by whatever that call
            // returns.
            DataTable myReader = new DataTable();
            StringBuilder strSql = new StringBuilder();
            // Doubling single quotes keeps a quote inside a bound from ending the SQL string
            // literal it is formatted into; a null bound stays null and String.Format writes it as
            // no text.
            string beginDate = BeginDate == null ? null : BeginDate.Replace("'", "''");
            string endDate = EndDate == null ? null : EndDate.Replace("'", "''");
            // String switch matching is ordinal and case-sensitive, so "Yphm" must arrive with
            // exactly that casing; a null or unlisted code falls to the default branch.
            switch (EditionName)
            {
                case "ZYDO":
                case "BSHI":
                case "YFDC":
                case "YCZY":
                case "HRTX":
                case "QTYY":
                case "LYGX":
                case "SXAY":
                case "XLFZ":
                case "CRSC":
                case "DLYY":
                case "FSTY":
                case "SAJH":
                case "YMHM":
                case "SJSY":
                case "OCDL":
                case "KMXK":
                    strSql.Append(" SELECT ");
                    // num joins two sums as text, e.g. sums 5 and 3 give "5/3"; here Propnum and
                    // Fillnum are both taken from TransferNumber, so both figures come from the
                    // same column.
                    strSql.Append(" ProvideName,Convert(varchar(20),sum(propnum))+'/'+Convert(varchar(20),sum(Fillnum)) as num, ");
                    strSql.Append(" sum(TTotalMRB ) as  Amount,EProMan");
                    strSql.Append(" FROM");
                    // DISTINCT collapses detail rows whose selected values all match, so two lines
                    // with equal person, order, time, quantity, price and provider are summed
                    // once.
                    strSql.Append(" (  SELECT distinct top (100) percent a.EProManName as EProMan,TOrderNum,a.CreateTime,Convert(int,TransferNumber) as Propnum,c.TotalDetailTradePrice as TTotalMRB, ");
                    strSql.Append(" g.ProvideName as ProvideName,Convert(int,TransferNumber) as Fillnum");
                    strSql.Append(" FROM [TProOutOfLib] AS a   ");
                    strSql.Append(" INNER JOIN [TLibProDetailInfo] AS c ON a.TProOutOfLibId = c.TProOutOfLibId   ");
                    strSql.Append(" INNER JOIN [TProductPriceRelation] AS f ON c.TProductPriceRelationId = f.TProductPriceRelationId   ");
                    strSql.Append(" INNER JOIN [TProvideInfo] AS g ON a.TProvideInfoId = g.TProvideInfoId  Where 1=1 ");
                    // Style 120 turns a datetime into yyyy-mm-dd text, so bounds in that same form
                    // compare by calendar day and the end day is included whole.
                    strSql.AppendFormat("  And Convert(varchar(10),a.CreateTime,120)>='{0}'  And Convert(varchar(10),a.CreateTime,120)<='{1}' ", beginDate, endDate);
                    strSql.Append("  ) as b Where 1=1 ");
                    // The outer filter repeats the inner bounds on the rows the inner query
                    // already filtered.
                    strSql.AppendFormat("  And Convert(varchar(10),CreateTime,120)>='{0}'  And Convert(varchar(10),CreateTime,120)<='{1}' ", beginDate, endDate);
                    strSql.Append(" group by ");
                    strSql.Append(" ProvideName,EProMan");
                    break;
                case "HRTJ":
                    strSql.Append(" SELECT ProvideName,Convert(varchar(20),sum(propnum))+'/'+Convert(varchar(20),sum(Fillnum)) as num, ");
                    // Amount is the sum plus 0.09 of itself, rounded to two places, e.g. a sum of
                    // 200 gives 200 + 18 = 218.00.
                    strSql.Append(" CONVERT(DECIMAL(18,2),round(sum(TTotalMRB) + sum(TTotalMRB) * 0.09,2)) as  Amount,EProMan ");
                    strSql.Append(" FROM   ");
                    // Unlike the first branch, TOrderNum is not selected, so identical rows from
                    // different orders collapse under DISTINCT.
                    strSql.Append(" ( SELECT distinct ta.EProManName as EProMan,");
                    strSql.Append(" Convert(int,TransferNumber) as Propnum,td.TotalDetailTradePrice as TTotalMRB ");
                    strSql.Append(" ,Convert(varchar(10),ta.CreateTime,120) as CreateTime, tf.ProvideName,Convert(int,TransferNumber) as Fillnum ");
                    strSql.Append(" FROM TProOutOfLib as ta   ");
                    strSql.Append(" INNER JOIN [TLibProDetailInfo] AS td ON ta.TProOutOfLibId =td.TProOutOfLibId  ");
                    strSql.Append(" INNER JOIN TProductPriceRelation AS te ON td.TProductPriceRelationId=te.TProductPriceRelationId ");
                    strSql.Append(" INNER JOIN TProvideInfo AS tf ON ta.TProvideInfoId=tf.TProvideInfoId  ");
                    strSql.Append(" left join [TCodeTypeInfo] as tg on te.nProductType=tg.TCodeTypeInfoId  Where 1=1 ");
                    strSql.AppendFormat("  And Convert(varchar(10),ta.CreateTime,120)>='{0}'  And Convert(varchar(10),ta.CreateTime,120)<='{1}' ", beginDate, endDate);
                    strSql.Append(" ) as b Where 1=1 ");
                    strSql.AppendFormat("  And Convert(varchar(10),CreateTime,120)>='{0}'  And Convert(varchar(10),CreateTime,120)<='{1}' ", beginDate, endDate);
                    strSql.Append(" group by ProvideName,EProMan");
                    break;
                case "Yphm":
                  
                    // This branch has no inner query; it sums detail records directly and yields
                    // one row per day, provider and sale class, with columns Date, ProvideName,
                    // num, Amount, Class and Aass.
                    strSql.Append(" SELECT   Convert(varchar(10),e.CreateTime,120) as Date,b.ProvideName,");
                    strSql.Append(" Convert(varchar(20),sum(a.TTotalBuyNumber))+'/'+Convert(varchar(20),sum(a.TTotalOutputRutine))  ");
                    // num has four parts in this order: bought, routine output, unpaid copies and
                    // gifts, e.g. "10/7/2/1".
                    strSql.Append(" +'/'+Convert(varchar(20),sum(a.TTotalNoPayCopy))+'/'+Convert(varchar(20),sum(a.TTotalGift))   as num, ");
                    strSql.Append(" sum(TTotalMRB)  as Amount,c.c_Name as Class,d.n_Name as Aass ");
                    strSql.Append(" FROM [TOutputRecordDetail] as a ");
                    strSql.Append(" INNER JOIN [TProvideInfo] as b on a.TProvideInfoId=b.TProvideInfoId ");
                    strSql.Append(" INNER JOIN  [TOutputRecord] as e on e.TOutputRecordId=a.TOutputRecordId ");
                    // Both aliases join the same SaleClass row by Outstockclassid, so Class and
                    // Aass are two name columns of one class; the left joins keep records with no
                    // class, giving null names.
                    strSql.Append(" left join [SaleClass] as c on e.Outstockclassid=c.Id ");
                    strSql.Append(" left join [SaleClass] as d on e.Outstockclassid=d.Id ");
                    strSql.AppendFormat("  Where 1=1  And Convert(varchar(10),e.CreateTime,120)>='{0}'  And Convert(varchar(10),e.CreateTime,120)<='{1}' ", beginDate, endDate);
                    // Grouping by Outstockclassid too keeps classes that share names in separate
                    // rows.
                    strSql.Append(" group by Convert(varchar(10),e.CreateTime,120) ,Outstockclassid,ProvideName,c.c_Name,d.n_Name ");
                    break;
                case "ZYENC":
                case "NTZYT":
                case "FDZYT":
                case "NCZYT":
                case "MJZYT":
                    strSql.Append(" SELECT     Convert(varchar(10),n.CreateTime,120) as Date,m.ProvideName,");
                    // num has six parts: main quantity and transfer, then the pair from detail e,
                    // then the pair from detail f.
                    strSql.Append(" Convert(varchar(20),sum(l.propnum))+'/'+Convert(varchar(20),sum(l.Fillnum))  + '/' ");
                    strSql.Append(" +Convert(varchar(20),sum(l.propnum_YF))+'/' +Convert(varchar(20),sum(l.Fillnum_YF))  ");
                    strSql.Append(" +'/'+ Convert(varchar(20),sum(l.propnum_FJSTF))+'/'+Convert(varchar(20),sum(l.Fillnum_FJSTF))   as num, ");
                    strSql.Append(" sum(l.TTotalMRB) + sum(l.TTotalMRB_YF) + sum(l.TTotalMRB_FJSTF) as  Amount,l.Aass,l.Class ");
                    strSql.Append(" From (        ");
                    strSql.Append(" SELECT distinct a.EProManName as EProMan,    ");
                    // Here Propnum comes from the header total TTotalNumber, not from the detail
                    // line.
                    strSql.Append(" TOrderNum,Convert(int,a.TTotalNumber) as Propnum,c.TotalDetailTradePrice as TTotalMRB,     ");
                    strSql.Append(" Convert(int,c.TransferNumber) as Fillnum,TProCode,Convert(int,e.FreeNum) as propnum_YF,    ");
                    strSql.Append(" Convert(int,e.TransferNumber) as Fillnum_YF,e.TotalDetailTradePrice as TTotalMRB_YF,    ");
                    strSql.Append(" f.FreeNum as propnum_FJSTF,g.ProvideName as ProvideName,Convert(int,f.TransferNumber) as Fillnum_FJSTF,    ");
                    strSql.Append(" f.TotalDetailTradePrice as TTotalMRB_FJSTF,a.CreateTime ,Class as Class,Aass as Aass     ");
                    strSql.Append(" FROM [TProOutOfLib] AS a       ");
                    strSql.Append(" INNER JOIN [TLibProDetailInfo] AS c ON a.TProOutOfLibId = c.TProOutOfLibId    ");
                    // Details e and f are further TLibProDetailInfo rows linked from c by
                    // TProDetailInfoId and TExtend1; being left joins, a missing link gives nulls,
                    // and SUM skips them, so a group with no linked rows gets a null sum that
                    // makes num and Amount null under SQL Server's default null concatenation.
                    strSql.Append(" left join TLibProDetailInfo as e on e.TLibProDetailInfoId = c.TProDetailInfoId    ");
                    strSql.Append(" left Join [TLibProDetailInfo] as f on f.TLibProDetailInfoId = c.TExtend1     ");
                    strSql.Append(" INNER JOIN [TProductPriceRelation] AS h ON c.TProductPriceRelationId = h.TProductPriceRelationId    ");
                    strSql.Append(" INNER JOIN [TProvideInfo] AS g ON a.TProvideInfoId = g.TProvideInfoId");
                    // Derived table d maps each order detail to its purchase provider name (Class)
                    // and provider name (Aass), matched to the outbound record through its
                    // TOrderNum.
                    strSql.Append(" Left JOIN  ( Select distinct  tod.TOrderDetailId,tp.ProvideName as Class,te.ProvideName as Aass from [TOrderDetail] as tod  ");
                    strSql.Append(" LEFT Join [TProvideInfo] as tp on  tod.TPurchaseProvideInfoId = tp.TProvideInfoId  ");
                    strSql.Append(" Left join TProvideInfo as te on tod.TProvideInfoId = te.TProvideInfoId ) as d         ");
                    strSql.Append(" On a.TOrderNum = d.TOrderDetailId ");
                    strSql.AppendFormat("  Where 1=1  And Convert(varchar(10),a.CreateTime,120)>='{0}'  And Convert(varchar(10),a.CreateTime,120)<='{1}' ", beginDate, endDate);
                    // The date and provider used for grouping come from the outbound record whose
                    // id equals the row's TOrderNum, not from record a itself.
                    strSql.Append(") as l  INNER JOIN [TProOutOfLib] AS n ON l.TOrderNum = n.TProOutOfLibId     ");
                    strSql.Append(" left join TProvideInfo as m ON n.TProvideInfoId=m.TProvideInfoId ");
                    strSql.AppendFormat("  where convert(varchar(10),n.CreateTime,120)>='{0}' and convert(varchar(10),n.CreateTime,120)<='{1}' ", beginDate, endDate);
                    strSql.Append(" group by Convert(varchar(10),n.CreateTime,120) ,l.Class,l.Aass,m.ProvideName ");
                    break;
                case "ZYD": //医保系统
                    // Same shape as the first branch, but Propnum is the header's TTotalNumber,
                    // left unconverted.
                    strSql.Append(" SELECT ProvideName,Convert(varchar(20),sum(propnum))+'/'+Convert(varchar(20),sum(Fillnum))  as num, ");
                    strSql.Append(" sum(TTotalMRB) as  Amount,EProMan ");
                    strSql.Append(" FROM  ");
                    strSql.Append(" ( SELECT distinct a.EProManName as EProMan, ");
                    strSql.Append(" TOrderNum,a.TTotalNumber as Propnum,c.TotalDetailTradePrice as TTotalMRB, ");
                    strSql.Append(" Convert(int,TransferNumber) as Fillnum,a.CreateTime ,g.ProvideName as ProvideName ");
                    strSql.Append(" FROM [TProOutOfLib] AS a  ");
                    strSql.Append(" INNER JOIN [TLibProDetailInfo] AS c ON a.TProOutOfLibId = c.TProOutOfLibId  ");
                    strSql.Append(" INNER JOIN [TProductPriceRelation] AS f ON c.TProductPriceRelationId = f.TProductPriceRelationId  ");
                    strSql.Append(" INNER JOIN [TProvideInfo] AS g ON a.TProvideInfoId = g.TProvideInfoId ");
                    strSql.AppendFormat("  Where 1=1  And Convert(varchar(10),a.CreateTime,120)>='{0}'  And Convert(varchar(10),a.CreateTime,120)<='{1}' ", beginDate, endDate);
                    strSql.Append(" ) as b Where 1=1 ");
                    strSql.AppendFormat("  And Convert(varchar(10),CreateTime,120)>='{0}'  And Convert(varchar(10),CreateTime,120)<='{1}' ", beginDate, endDate);
                    strSql.Append(" group by ");
                    strSql.Append(" ProvideName,EProMan ");
                    break;
                default:
                    // Default output is grouped per day as well as per provider and person, so one
                    // pair yields one row for each day with sales.
                    strSql.Append(" SELECT     Convert(varchar(10),CreateTime,120) as Date,ProvideName, ");
                    strSql.Append(" Convert(varchar(20),sum(Propnum))+'/'+Convert(varchar(20),sum(Fillnum)) as num, ");
                    if (EditionName == "TYHY")//体育接口
                    {
                        // Amount keeps only the part above the sum divided by 1.0517, e.g. a sum
                        // of 100 gives 100 - 95.08 = 4.92; the "/1" leaves the divisor unchanged.
                        strSql.Append(" CONVERT(DECIMAL(18,2),round(sum(TTotalMRB) - sum(TTotalMRB) / (1+0.0517/1),2)) as  Amount,EProMan ");
                    }
                    else {
                        strSql.Append(" sum(TTotalMRB) as  Amount,EProMan ");
                    }
                    strSql.Append(" FROM ");
                    strSql.Append(" ( ");
                    strSql.Append(" SELECT distinct a.EProManName as EProMan, ");
                    strSql.Append(" TOrderNum,a.TTotalNumber as Propnum,c.TotalDetailTradePrice as TTotalMRB, ");
                    strSql.Append(" Convert(int,TransferNumber) as Fillnum ");
                    strSql.Append(" ,a.CreateTime ,g.ProvideName as ProvideName ");
                    // This branch reads TRecordMaster, matched to detail lines whose
                    // TProOutOfLibId equals the master id.
                    strSql.Append(" FROM [TRecordMaster] AS a ");
                    strSql.Append(" INNER JOIN [TLibProDetailInfo] AS c ON a.TRecordMasterId = c.TProOutOfLibId ");
                    strSql.Append(" INNER JOIN [TProductPriceRelation] AS f ON c.TProductPriceRelationId = f.TProductPriceRelationId ");
                    strSql.Append(" INNER JOIN [TProvideInfo] AS g ON a.TProvideInfoId = g.TProvideInfoId ");
                    strSql.Append(" left join [TCodeTypeInfo] as i on f.nProductType=i.TCodeTypeInfoId ");
                    strSql.AppendFormat(" Where Convert(varchar(10),a.CreateTime,120)>='{0}'  And Convert(varchar(10),a.CreateTime,120)<='{1}' ", beginDate, endDate);
                    strSql.Append(" ) as b Where 1=1 ");
                    strSql.AppendFormat(" And Convert(varchar(10),b.CreateTime,120)>='{0}'  And Convert(varchar(10),b.CreateTime,120)<='{1}' ", beginDate, endDate);
                    strSql.Append(" group by Convert(varchar(10),CreateTime,120) , ");
                    strSql.Append(" ProvideName,EProMan ");
                    break;

            }

            // The finished text runs as one statement; no parameters are passed, so the bounds
            // exist only as formatted literals.
            myReader = stock.sql_table(strSql.ToString(), myReader);
            return myReader;
        }

    }
}
