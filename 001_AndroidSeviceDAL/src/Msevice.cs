/*
 * Builds SQL Server query text and runs it through a DbHelperSQL instance supplied by the caller.
 * ZtUnique reads one value by a fixed ID. GetPriceTrack turns a pipe-separated product id list and
 * a brand id into quoted SQL literals. It then runs one query chosen by EditionName, followed by a
 * second query for a recommendation text and dated price rows. Both of GetPriceTrack's queries are
 * given the same DataTable, which is returned, and the class keeps no state between calls.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using AndroidSevice.Model;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
    public class Msevice
    {
        /// <summary>
        /// Reads zt_unique from the Mdvfff row whose ID is 8 and returns the string that the
        /// helper's sqltoname gives for that query with argument 0.
        /// </summary>
        public string ZtUnique(DbHelperSQL stock)
        {
            string strSql = "select zt_unique from Mdvfff where ID=8";
            return stock.sqltoname(strSql, 0);
        }
        /// <summary>
        /// 获取价格走势数据
        /// </summary>
        public DataTable GetPriceTrack(DbHelperSQL stock, string EditionName, string PTypeID, string BTypeID, string STYPEID)
        {
            // One builder and one DataTable serve the whole method: the switch may write to both,
            // and the trailing query reuses them.
            StringBuilder strSql = new StringBuilder();
            DataTable datatable = new DataTable();
            // PTypeID is required, since calling Replace on null throws NullReferenceException;
            // STYPEID and BTypeID below keep a null as null instead. Doubling single quotes keeps
            // each id inside its SQL literal.
            PTypeID = PTypeID.Replace("'", "''");
            STYPEID = STYPEID == null ? null : STYPEID.Replace("'", "''");
            // The brand id gets its quotes here, so the queries compare btypeid against it
            // directly; a null stays null and string.Format writes it as empty text.
            BTypeID = BTypeID == null ? null : "'" + BTypeID.Replace("'", "''") + "'";
            // Quotes must be doubled before this split, or the quotes added here would be doubled
            // too. Example: "A|O'K" becomes "A|O''K", then "A','O''K", then "'A','O''K'", ready
            // for in (...).
            PTypeID = PTypeID.Replace("|", "','");
            PTypeID = "'" + PTypeID + "'";
            // EditionName picks the first query; a name not listed runs nothing here, so only the
            // trailing query reaches the table.
            switch (EditionName)
            {
                // These four cases differ only in the column read (LastWeek, lastmonth,
                // ThreeMonth, HalfYear): the first mbtyp row matching any listed product and the
                // brand.
                case "10AP":
                    string sqlTop = string.Format(@" select top 1 LastWeek from mbtyp where ptypeid in ({0}) and btypeid={1}", PTypeID, BTypeID);
                    stock.sql_table(sqlTop, datatable);
                    break;
                case "11ZP":
                    string sqlTop2 = string.Format(@" select top 1 lastmonth from mbtyp where ptypeid in ({0}) and btypeid={1}", PTypeID, BTypeID);
                    stock.sql_table(sqlTop2, datatable);
                    break;
                case "12HP":
                    string sqlTop3 = string.Format(@" select top 1 ThreeMonth from mbtyp where ptypeid in ({0}) and btypeid={1}", PTypeID, BTypeID);
                    stock.sql_table(sqlTop3, datatable);
                    break;
                // Same query shape as the cases above, built through strSql rather than a local
                // string.
                case "13QP":
                    strSql.Append(@" select top 1 HalfYear from mbtyp where ");
                    strSql.Append(string.Format(@" ptypeid in ({0}) and btypeid={1} ", PTypeID, BTypeID));
                    stock.sql_table(strSql.ToString(), datatable);
                    break;
                // The CASE takes the priced branch only when startdate is later than createdate
                // and at least 19 days have passed since startdate; otherwise it takes the
                // zero-valued branch. Both yield d1 to d4 as today minus 15, 8, 7 and 0 days, as
                // yyyy-mm-dd from style 120 cut to 10 characters. Inside the literal, '' stands
                // for one quote.
                case "14EP":
                    strSql.Append(@" select case when 
mbtyp.startdate>mbtyp.createdate
and DATEDIFF(DAY,mbtyp.startdate,getdate())>=19 
then dbo.udft_splitjoinArr3('select round(a.nnpri,0) per1,
round(a.nnpri,0) per2,
(select round(''*''*1.03,0) from tmngg where tmngg.ptypeid=a.ptype_id and tmngg.btypeid=a.brand_id and sptype=''0'' and GETDATE()-createdate=15
)per3,
(select round(''*''*1.02,0) from tmngg where tmngg.ptypeid=a.ptype_id and tmngg.btypeid=a.brand_id and sptype=''0'' and GETDATE()-createdate=19
)per4
,convert(varchar(10),GETDATE()-15,120) d1
,convert(varchar(10),GETDATE()-8,120) d2
,convert(varchar(10),GETDATE()-7,120) d3
,convert(varchar(10),GETDATE(),120) d4 
from 
(select round(cast(
(
select  ninpri from tmngg
 where ptypeid=mbtyp.ptypeid and   sptype=''0''   and btypeid=mbtyp.btypeid
group by createdate,ninpri 
)-(dbo.GetJbPrice(mbtyp.IID))
+dbo.GetJbPrice(mbtyp.IID)
as int),0) nnpri
,btypeid brand_id ,ptypeid ptype_id
from mbtyp where mbtyp.ptypeid_id in(''+*+'')
 and btypeid=''~brand_id~''
 )a','+*+',
''+*+'',
'~brand_id~',
''~brand_id~'',
'*','''') as ProTms  from mbtyp where mbtyp.ptypeid_id in(''+*+'')
 and btypeid=''~brand_id~''
     else 
          dbo.udft_splitjoinArr3('select ''0'' per1,''0'' per2,''0'' per3,''0'' per4,convert(varchar(10),GETDATE()-15,120) d1
    ,convert(varchar(10),GETDATE()-8,120) d2
    ,convert(varchar(10),GETDATE()-7,120) d3
    ,convert(varchar(10),GETDATE(),120) d4','+*+',''+*+'','','','*','''') as ProTms from mbtyp where mbtyp.ptypeid_id in(''+*+'')
 and btypeid=''~brand_id~''
end ProTms
" + string.Format(@" From mbtyp where ptypeid_id in ({0}) and btypeid={1}", PTypeID, BTypeID) + @"");
                    stock.sql_table(strSql.ToString(), datatable);
                    break;
                // j1 and j2 are joined on 1=1. per takes j2.per5 when j2.d4 is exactly one day
                // after j1.d4, else j1.per4. dd is the first tmbtyp_his d4 whose lprice reaches
                // that per, or null, and dif reports the day gap.
                case "15RP":
                    strSql.Append(@" select top 1 case when DATEDIFF(day,j1.d4,j2.d4)=1 
 then j2.per5 else j1.per4 end per
, case when exists( Select 1 from tmbtyp_his where lprice>=
case when DATEDIFF(day,j1.d4,j2.d4)=1 
 then j2.per5 else j1.per4 end) 
 then (select top 1 d4 from tmbtyp_his where lprice 
 >= case when DATEDIFF(day,j1.d4,j2.d4)=1 
 then j2.per5 else j1.per4 end) 
 else null end dd,DATEDIFF(day,j1.d4,j2.d4) dif
from 
dbo.udft_Touchlist(
(select top 1 '合约价:' while1,'' while2,'电信十合约优惠:' 
+convert(varchar(10),round(GetSDXYJMoney(1,dd),2))
 +'元'0,'协议送费:' convert(varchar(20),dd )+'元' per1,
'电信十套餐优惠:' +convert(varchar(10),round(GetSDXYYMoney(1,hd,ptype_id,brand_id),2))
 +'元' per2,
 '登记价='+ convert(varchar(20),round(hd-dd-GetSDXYJMoney(1,dd)-GetSDXYYMoney(1,hd,ptype_id,brand_id),2))per3,
 d4 
 ,convert(varchar(10),GETDATE()-21,120) d1
,convert(varchar(10),GETDATE()-8,120) d2
,convert(varchar(10),GETDATE()-7,120) d3
,convert(varchar(10),GETDATE(),120) d4
,convert(varchar(10),GETDATE()-1,120) drr
from tmyyn+) j1 join 
dbo.udft_Touchlist(
(select top 1 '合约价:' while1,'' while2,'电信十合约优惠:' 
+convert(varchar(10),round(GetSDXYJMoney(1,dd),2))
 +'元'0,'协议送费:' convert(varchar(20),dd )+'元' per1,
'电信十套餐优惠:' +convert(varchar(10),round(GetSDXYYMoney(1,hd,ptype_id,brand_id),2))
 +'元' per2,
 '登记价='+ convert(varchar(20),round(hd-dd-GetSDXYJMoney(1,dd)-GetSDXYYMoney(1,hd,ptype_id,brand_id),2))per3,
 d4 
 ,convert(varchar(10),GETDATE()-21,120) d1
,convert(varchar(10),GETDATE()-8,120) d2
,convert(varchar(10),GETDATE()-7,120) d3
,convert(varchar(10),GETDATE(),120) d4 
,convert(varchar(10),GETDATE()-1,120) drr
from tmyyn+)
 j2 on 1=1
"+ string.Format(@" where j1.ptype_id in ({0}) AND j1.brand_id={1}", PTypeID, BTypeID)+@"");
                    stock.sql_table(strSql.ToString(), datatable);
                    break;
                case "16TG":
                case "17YH":
                case "18KL":
                case "19XP":
                case "20ZK":
                case "21XK":
                case "22YS":
                case "23WX":
                case "24HK":
                case "25JD":
                case "26JS":
                case "27MH":
                case "28XF":
                    // These thirteen editions share one query, and EditionName is written into the
                    // SQL as a tmbtyp_new column name, so each code must exist as a column there.
                    // The first part skips addtype 20XD rows. The union adds tmbtyp_xd_ztk rows
                    // with a positive ZtCurrPri, created at most 2 days ago.
                    strSql.Append(@" select top 1 per1,
per2,
per3,
per4,
d1,
d2,
d3,
d4 ");
                    strSql.Append(@" from ");
                    strSql.Append(string.Format(@"
udft_splitjoinArr3('select round(a.pri,0) per1,
round(a.pri,0) per2
,convert(varchar(10),GETDATE()-1,120) d1
,convert(varchar(10),GETDATE()-0,120) d2','+*+',
''+*+'',
'~brand_id~',''~brand_id~'',
'*','''') as ProTms  from (
select tmbtyp.hd_price pri ,brand_id ,ptype_id from tmbtyp_new tmbtyp  where tmbtyp.ptype_id in(''+*+'') and tmbtyp.")+EditionName
                                + @" is not null"+
@" and GETDATE()-tmbtyp.createdate<=2
 and brand_id=''~brand_id~''
 union all
 select xddj.hd_price pri ,brand_id ,ptype_id from
  tmbtyp_xd_ztk xddj where xddj.ptype_id in(''+*+'')"
                                + @" and ZtCurrPri is not null and hd_price>0 
 and GETDATE()-xddj.createdate<=2 
 and brand_id=''~brand_id~''
 )a') as ProTms
 from tmbtyp_new tmbtyp 
 where tmbtyp.addtype<>'20XD' and tmbtyp.ptype_id in(" + PTypeID + @") and tmbtyp.brand_id ="
                                       + BTypeID + @""
                                + @"UNION all select top 1 per1,
per2,
per3,
per4,d1,d2,d3,d4 from 
udft_splitjoinArr3('select ZtCurrPri per1,hd_price per2,0 per3,0 per4,convert(varchar(10),GETDATE()-1,120) d1
                                    ,convert(varchar(10),GETDATE()-0,120) d2,convert(varchar(10),GETDATE()-0,120) d3
                                        ,convert(varchar(10),GETDATE()+1,120) d4
                                'over (partition by ptype_id order by ptype_id) gr1 ,'+*+',
''+*+'',
'~brand_id~',''~brand_id~'',
'*','''') ZtLinkPri_new 
from tmbtyp_xd_ztk where ptype_id in (" + PTypeID + @") and brand_id = " + BTypeID + @""

                               + @" and ZtCurrPri is not null and ZtCurrPri>0 
and datediff(d, createdate, getdate()) <=2 ");
                    stock.sql_table(strSql.ToString(), datatable);
                    break;
                default:
                    break;
            }
            // A fresh builder keeps the edition query out of this one; without it, cases that
            // appended to strSql would send their text again in front of this query.
            strSql = new StringBuilder();
            // ISNULL replaces a null recommendation with a fixed literal. STYPEID is compared with
            // k.LID, and a null STYPEID concatenates as empty text, giving LID=''.
            strSql.Append(@" select ISNULL((SELECT dbo.udft_splitjoinArr2('
 select top 1 k.TuiJian+''・''+k.nextrule
  from  MonetG2 G2 inner join
 Mnoke k on G2.UpMoneyID=k.ID join dbo.udft_Touchlist(null) j1 WITH(NOLOCK) on  G2.ptype_id=j1.ptype_id  and G2.BrandTypeID=''*
'+
''+',''+' ,
''+*+'',
''+BTypeID+'',
''+BTypeID+'','' ) as ZiZhi) k.nextrule from MonetG2  inner join   
Mnoke k on MonetG2.BrandTypeID=k.BrandTypeID and MonetG2.UpMoneyID=k.ID join dbo.udft_Touchlist(null) j1 WITH(NOLOCK) on  MonetG2.ptype_id=j1.ptype_id 
 where MonetG2.PTypeId in(" + PTypeID + @") 
and MonetG2.BrandTypeID=" + BTypeID + @" and k.LID='" + STYPEID + @"'

                ) , '暂无') t)");
            // Price rows come from tmbtyp_new and from tmbtyp_xd_ztk, where ZtCurrPri is reported
            // as hd_price. Dates are shown as yyyy-mm-dd with style 23, and a stored 1990-1-1 is
            // written out as '1990-01-01'. The closing ORDER BY sorts the whole union, newest
            // first within each product and brand.
            strSql.Append(@" union all 
    SELECT ptype_id, brand_id,
    hd_price,
    case When createdate='1990-1-1' then '1990-01-01' else 
  CONVERT(varchar(100), mbtyp.createdate,23) end createdate 
    from tmbtyp_new  mbtyp 
    where mbtyp.ptype_id in (" + PTypeID + @") 
    and mbtyp.brand_id =" + BTypeID + @" 
                    union all 
                    SELECT ptype_id, brand_id,
--                    dranklimited,
tmbtyp_xd_ztk.ZtCurrPri hd_price
, CONVERT(varchar(100), tmbtyp_xd_ztk.createdate,23) createdate from tmbtyp_xd_ztk 
    where tmbtyp_xd_ztk.ptype_id in (" + PTypeID + @") 
    and tmbtyp_xd_ztk.brand_id =" + BTypeID + @" 
    --and sptype ='0'
    order by ptype_id, brand_id, createdate desc
");
            // The same DataTable object that the edition query used is passed again and then
            // returned, so the caller gets one table covering both calls.
            stock.sql_table(strSql.ToString(), datatable);
            return datatable;
        }
    }
}
