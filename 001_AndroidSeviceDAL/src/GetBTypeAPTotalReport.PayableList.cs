/*
 * Builds one supplier's payable statement as a DataTable, picking the query by the exact edition
 * string. Some branches aggregate confirmed CheckMan_Main documents joined with a union of
 * YuFuDuiZhang tables, and two groups hand the work to GetCMyingfu with different InvType filters.
 * Other branches list YuFuDuiZhang rows inside the date window and add running-balance columns.
 * That balance starts from the supplier's opening amount plus earlier activity. Only one case runs
 * per call, so the shared dt and sbSql start empty for whichever branch is chosen. Every
 * caller-supplied value is passed through EscapeSqlValue before being spliced into SQL text.
 */
using System;
using System.Linq;
using System.Text;

using Maticsoft.DBUtility;
using System.Data;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 应付对账单
    /// </summary>
    public partial class GetBTypeAPTotalReport
    {
        /// <summary>
        /// EditionName is matched exactly and case-sensitively, so "IOSedition" and "IOSEedition"
        /// are separate labels, and any unlisted value falls to the default branch. stock runs
        /// every query, either through sql_table, which receives dt and returns the filled table,
        /// or through Query, whose first table is read. BTypeID_ identifies the supplier in every
        /// branch. The starttime and endtime values are used only by branches that filter or total
        /// by date.
        /// </summary>
        public DataTable GetPayableList(string EditionName, DbHelperSQL stock, string STypeID_,string starttime,
            string endtime, string BTypeID_)
        {
            // Each branch replaces dt with the table returned by sql_table or GetCMyingfu, and
            // that table is what the method returns.
            DataTable dt = new DataTable();
            // Only three branches build SQL here. Because a single case executes, the builder is
            // still empty when that branch starts appending.
            StringBuilder sbSql = new StringBuilder();

             switch (EditionName)
             {
                 case "MDedition":
                 case "KTedition":
                 case "LJedition":
                 case "SXedition":
                 case "XCedition":
                 case "JBedition":
                 case "BLedition":
                 case "NHedition":
                 case "WKTedition":
                 case "XXCedition":
                 case "HNedition":
                 case "IOSedition":
                 case "SLFedition":
                 case "TKKedition":
                 case "BFCedition":
                 case "IOSEedition":
                     // Every outer total is wrapped in "case when sum(...) is null then 0.0". The
                     // right outer join below can produce a supplier row with no matching
                     // documents, where all the a columns are null; this wrapping makes those
                     // totals read 0.0 instead of null.
                     sbSql.Append("select case when sum(a.v) is null then 0.0 else sum(a.v) end as v,case when sum(a.c) is null then 0.0 else sum(a.c) end as c,");
                     sbSql.Append("case when sum(a.f) is null then 0.0 else sum(a.f) end as f,");
                     sbSql.Append("case when sum(a.l) is null then 0.0 else sum(a.l) end  as l,");
                     sbSql.Append("case when sum(a.j) is null then 0.0 else sum(a.j) end as j,");
                     // The outer s column folds the inner s, sn, ii and uu together, so sn and ii
                     // are counted both on their own and inside s. For example, inner s=10, sn=3,
                     // ii=2 and uu=1 give an outer s of 16.
                     sbSql.Append("case when sum(a.s + a.sn + a.ii + a.uu) is null then 0.0 else sum(a.s + a.sn+ a.ii+ a.uu) end as s,");
                     sbSql.Append("case when sum(a.sn) is null then 0.0 else sum(a.sn) end as sn,");
                     sbSql.Append("case when sum(a.ii) is null then 0.0 else sum(a.ii) end as ii,");
                     // The outer p merges the inner p (C1) and pn (C2) totals, and pn is not
                     // output separately.
                     sbSql.Append("case when sum(a.p + a.pn) is null then 0.0 else sum(a.p + a.pn) end as p,");
                     sbSql.Append("case when sum(a.t) is null then 0.0 else sum(a.t) end as t,");
                     sbSql.Append("case when sum(a.pl) is null then 0.0 else sum(a.pl) end as pl,");
                     sbSql.Append("case when sum(a.ff) is null then 0.0 else sum(a.ff) end as ff,");
                     sbSql.Append("case when sum(a.tj) is null then 0.0 else sum(a.tj) end as tj,");
                     sbSql.Append("case when sum(a.da) is null then 0.0 else sum(a.da) end as da,");
                     sbSql.Append("case when sum(a.n) is null then 0.0 else sum(a.n) end as n,");
                     sbSql.Append("case when sum(r) is null then 0.0 else sum(r) end as r,");
                     sbSql.Append("case when sum(ls) is null then 0.0 else sum(ls) end as ls,");
                     sbSql.Append("case when sum(ns) is null then 0.0 else sum(ns) end as ns,");
                     sbSql.Append("case when sum(xj) is null then 0.0 else sum(xj) end as xj,");
                     sbSql.Append("c.BTypeName,");
                     // JEye and YFYE are constant string columns, so every row carries the same
                     // literal values.
                     sbSql.Append("c.BTypeID,'0.0' JEye,'0' as YFYE from ");
                     // Subquery a produces one row per document id and InvType for this supplier.
                     // Each column adds Qty only when both InvType and CMType match its pair,
                     // otherwise 0, so one document row feeds at most one pair. The trailing
                     // comments label each pair.
                     sbSql.Append("(select CMMainId,InvType,sum(case when InvType='A1' and CMType='VA' then Qty else 0 end) as v,");//采购
                     sbSql.Append(" sum(case when InvType='A2' and CMType='CA' then Qty else 0 end) as c,");//采购入库
                     sbSql.Append(" sum(case when InvType='A4' and CMType='FA' then Qty else 0 end) as f,");//固定资产采购
                     sbSql.Append(" sum(case when InvType='A6' and CMType='LA' then Qty else 0 end) as l,");//采购入库(暗单)
                     sbSql.Append(" sum(case when InvType='A8' and CMType='JK' then Qty else 0 end) as j,");//采购拒收
                     sbSql.Append(" sum(case when InvType='BL' and CMType='SZ' then Qty else 0 end) as s,");//采购红单
                     sbSql.Append(" sum(case when InvType='BM' and CMType='SZ' then Qty else 0 end) as sn,");//采购退货
                     sbSql.Append(" sum(case when InvType='BN' and CMType='SZ' then Qty else 0 end) as ii,");//采购退货（暗单）
                     sbSql.Append(" sum(case when InvType='B5' and CMType='SZ' then Qty else 0 end) as uu,");//采购退库
                     sbSql.Append(" sum(case when InvType='C1' and CMType='SZ' then Qty else 0 end) as p,");//购买服务
                     sbSql.Append(" sum(case when InvType='C2' and CMType='SZ' then Qty else 0 end) as pn,");//购买退货
                     sbSql.Append(" sum(case when InvType='D1' and CMType='SZ' then Qty else 0 end) as t,");//采购日常费用
                     sbSql.Append(" sum(case when InvType='o3' and CMType='SZ' then Qty else 0 end) as ff,");//固定资产减少
                     sbSql.Append(" sum(case when InvType='o5' and CMType='SZ' then Qty else 0 end) as tj,");//储值卡调减
                     sbSql.Append(" sum(case when InvType='o7' and CMType='SZ' then Qty else 0 end) as da,");//储值卡调增
                     sbSql.Append(" sum(case when InvType = 'VB' and CMType = 'SQ' then Qty else 0 end) as r,");//应收预支
                     sbSql.Append(" sum(case when InvType = 'VH' and CMType = 'SZ' then Qty else 0 end) as pl,");//预收转应收
                     sbSql.Append(" sum(case when InvType = 'VE' and CMType = 'SZ' then Qty else 0 end) as n,");//退应收
                     sbSql.Append(" sum(case when InvType = 'p5' and CMType = 'SZ' then Qty else 0 end) as ls,");//应付预支
                     sbSql.Append(" sum(case when InvType = 'p9' and CMType = 'SZ' then Qty else 0 end) as ns,");//退预支
                     sbSql.Append(" sum(case when InvType = 'pH' and CMType = 'SZ' then Qty else 0 end) as xj,");//预付转应付
                     sbSql.Append(" BasicInfomation.BTypeName,BasicInfomation.BTypeID from CheckMan_Main INNER JOIN ");
                     // UNION ALL keeps duplicate rows and requires the four tables to return the
                     // same number of columns through SELECT *. The literal kk tag is added to
                     // each table's rows.
                     sbSql.Append(" (SELECT '预收转应收' as kk,* from YuFuDuiZhang_ShouFei ");
                     sbSql.Append(" UNION ALL");
                     sbSql.Append(" SELECT '退预收' as kk,* from YuFuDuiZhang_TuiShouFei");
                     sbSql.Append(" UNION ALL");
                     sbSql.Append(" SELECT '预付转应付' as kk,* from YuFuDuiZhang_FuKuan");
                     sbSql.Append(" UNION ALL");
                     sbSql.Append(" SELECT '退预付' as kk,* from YuFuDuiZhang_TuiFuKuan");
                     sbSql.Append(" )YuFuDuiZhang on CheckMan_Main.CMMainID=YuFuDuiZhang.CMMainID INNER JOIN BasicInfomation ON ");
                     // Only confirmed documents (Confirm=1) are counted, and CMType values 'time'
                     // and 'CK' are excluded.
                     sbSql.Append(" BasicInfomation.BTypeID=CheckMan_Main.BTypeID where Confirm=1 and CheckMan_Main.CMType not in ('time','CK') ");
                     // Grouping by CMMainId and InvType keeps one subtotal row per document and
                     // type, and the outer select then sums these rows.
                     sbSql.Append(" and CheckMan_Main.BTypeID='" + EscapeSqlValue(BTypeID_) + "' group by CheckMan_Main.BTypeID,BasicInfomation.BTypeName,BasicInfomation.BTypeID,CMMainId,InvType");
                     sbSql.Append(" )a ");
                     // The right outer join keeps the supplier row c even when subquery a is
                     // empty. If the supplier fails c's filters (Sup/IDSup type, NotActive null,
                     // mobile not a temp value), the result has no rows and the loop below does
                     // nothing.
                     sbSql.Append("right outer join");
                     sbSql.Append("(SELECT * from BasicInfomation where  BTypeType in('Sup','IDSup') and NotActive is null and MOBile not in ('TempSup','tempidsub') and BTypeID='" + EscapeSqlValue(BTypeID_) + "') c on c.BTypeID=a.BTypeID where c.BTypeID='" + EscapeSqlValue(BTypeID_) + "'  ");
                     sbSql.Append("group by c.BTypeName,c.BTypeID");
                     dt = stock.sql_table(sbSql.ToString(), dt);
                     // The two decimal columns are added only when missing, so a table that
                     // already has them is not altered.
                     if (!dt.Columns.Contains("SumJXC")) dt.Columns.Add("SumJXC", typeof(decimal));
                     if (!dt.Columns.Contains("BeforeSumJXC")) dt.Columns.Add("BeforeSumJXC", typeof(decimal));
                     
                     decimal SumJe = 0;
                     decimal JE = 0;
                     decimal YFJE = 0;
                     decimal QCQK = 0;
                     // The opening amount comes from GetQiChuyingfu, and its first cell is parsed
                     // without an empty check. The helper must therefore return at least one row
                     // whose first cell holds a number.
                     DataTable qichuyv = GetQiChuyingfu(stock, BTypeID_);
                     QCQK = decimal.Parse(qichuyv.Rows[0][0].ToString());

                     // The amount before starttime is parsed only when its first cell is
                     // non-empty; otherwise JE stays 0.
                     DataTable beforeyv = GetBeforeyingfu(stock, BTypeID_, starttime);
                     if (beforeyv.Rows[0][0].ToString() != "")
                         JE = decimal.Parse(beforeyv.Rows[0][0].ToString());
                     // SumJe becomes opening plus prior amount. YFJE keeps that starting figure
                     // fixed while SumJe keeps changing in the loop.
                     SumJe = QCQK + JE;
                     YFJE = SumJe;
        
                     // For each row the balance grows by c + ii and shrinks by sn + s. Because s
                     // already contains sn and ii, sn is taken off twice and ii cancels out.
                     // Worked example: start 100, c=50, ii=2, sn=3, s=16 gives 100+50+2-3-16=133,
                     // so BeforeSumJXC is 133 and SumJXC is 100.
                     foreach (DataRow dr in dt.Rows)
                     {
                         SumJe = SumJe + decimal.Parse(dr["c"].ToString()) + decimal.Parse(dr["ii"].ToString())
                             - decimal.Parse(dr["sn"].ToString()) - decimal.Parse(dr["s"].ToString());
                         dr["BeforeSumJXC"] = SumJe;
                          dr["SumJXC"] = YFJE;

                     }
                    break;
                 case "TVedition":
                 case "AJedition":
                 case "AYedition":
                 case "PGedition":
                 case "MTedition":
                 case "GGedition":
                 case "DAedition":
                 case "DBedition":
                     // This second layout totals subquery b by SourceBillTpye groups, with the
                     // column name used as it stands in the data. The outer select sums those
                     // totals again across the joined rows.
                     sbSql.Append("select sum(business)as business,sum(adjust)as adjust,sum(skip)as skip,sum(otheradjust)as otheradjust,sum (EndBalance)as EndBalance,sum(otherin) as otherin,");
                     sbSql.Append("sum(otherout) as otherout,sum(finance)as finance,sum(sumall)as sumall,sum(c.BeforeSumZhang)as BeforeSumZhang from (");
                     // BeforeSumZhang is the constant 0 on both sides and serves as the join key
                     // below. As a result, the single aggregated b row pairs with every c row.
                     sbSql.Append("select 0 as BeforeSumZhang,case when sum(qty)is null then 0 else sum(qty) end as business,");
                     sbSql.Append("case when sum(case when SourceBillTpye='YA' then qty else 0 end)is null then 0 else sum(case when SourceBillTpye='YA' then qty else 0 end) end as adjust,");
                     // skip covers SZ, QU and ST, while sumall below counts SZ alone. An SZ
                     // document therefore appears in both columns.
                     sbSql.Append("case when sum(case when SourceBillTpye in ('SZ','QU','ST') then qty else 0 end)is null then 0  else sum(case when SourceBillTpye in ('SZ','QU','ST') then qty else 0 end) end as skip,");
                     sbSql.Append("case when sum(case when SourceBillTpye='VD' then qty else 0 end)is null then 0  else sum(case when SourceBillTpye='VD' then qty else 0 end) end  as otheradjust,");
                     sbSql.Append("case when sum(case when SourceBillTpye='SK' then qty else 0 end)is null then 0  else sum(case when SourceBillTpye='SK' then qty else 0 end) end as EndBalance,");
                     sbSql.Append("case when sum(case when SourceBillTpye in('QR','RA') then qty else 0 end)is null then 0  else sum(case when SourceBillTpye in('QR','RA') then qty else 0 end) end as otherin,");
                     sbSql.Append("case when sum(case when SourceBillTpye in('QP','PA') then qty else 0 end)is null then 0  else sum(case when SourceBillTpye in('QP','PA') then qty else 0 end) end as otherout,");
                     sbSql.Append("case when sum(case when SourceBillTpye='FJS' then qty else 0 end)is null then 0  else sum(case when SourceBillTpye='FJS' then qty else 0 end) end as finance,");
                     sbSql.Append("sum(case when SourceBillTpye='SZ' then qty else 0 end)as sumall from CheckMan_Main ");
                     // This union carries only the ShouFei and ZhangKuan tables, each tagged by
                     // kk.
                     sbSql.Append("inner join (SELECT '往来对账' as kk,* from YuFuDuiZhang_ShouFei UNION ALL SELECT '实付实收' as kk,* from YuFuDuiZhang_ZhangKuan)YuFuDuiZhang on YuFuDuiZhang.CMMainID=CheckMan_Main.CMMainID ");
                     // Documents are matched on RelaBTypeID rather than BTypeID. They must be
                     // CMType SA or FS and confirmed, and their own BTypeID must be a
                     // non-temporary 'Sub' unit in the STORAGE database.
                     sbSql.Append("where CheckMan_Main.RelaBTypeID='" + EscapeSqlValue(BTypeID_) + "' and CMType in('SA','FS') and Confirm=1  and  CheckMan_Main.BTypeID in (select BTypeID from STORAGE.dbo.BasicInfomation where Mobile !='tempsub' and BTypeType='Sub'))b");
                     // Because this is a left outer join, the b totals are still returned with
                     // null name columns when the supplier is not a matching 'Sub' record.
                     sbSql.Append(" left outer join (select 0 as BeforeSumZhang,BTypeID,BTypeName,BillCode,BTypeType from STORAGE.dbo.BasicInfomation where Mobile !='tempsub' and BTypeType='Sub' and BTypeID='" + EscapeSqlValue(BTypeID_) + "')c");
                     sbSql.Append(" on b.BeforeSumZhang=c.BeforeSumZhang group by c.BeforeSumZhang,BTypeID,BTypeName,BillCode,BTypeType");
                     // This branch adds no running-balance columns, so callers receive only the
                     // aggregated totals.
                     dt = stock.sql_table(sbSql.ToString(), dt);
                     break;
                 case "CAedition":
                 case "ALedition":
                 case "BNedition":
                 case "BDedition":
                 case "AZedition":
                 case "OPedition"://简化版的【--1是未审核、2是已审核 1、购进业务 2、销售业务 3对账业务 4、退款业务 5退货业务 6调价业务 7采购调整 8销售调整
                 case "NKedition":
                 case "JJedition":
                 case "QCedition":
                 case "GHedition":
                 case "ONedition":
                     // The shared helper receives a SQL fragment beginning with "and". Here it
                     // keeps only InvType A1, A2 and A4, and the other GetCMyingfu group differs
                     // only in this filter.
                     dt = GetCMyingfu(stock, starttime, endtime, BTypeID_, "and CheckMan_Main.InvType in ('A1','A2','A4')");
                     break;
                 case "ELedition":
                 case "UAedition":
                 case "UBedition":
                 case "UCedition":
                 case "VBedition":
                 case "UUedition":
                 case "SKedition":
                 case "ABedition":
                 case "AXedition":
                 case "TYedition":
                     // This third layout mirrors the first but does not fold columns: s is BL
                     // alone, and each inner column maps to a different InvType than in the first
                     // layout (BN becomes p, B5 becomes pn, C1 becomes t). Null totals default to
                     // integer 0, and no running balance is added.
                     sbSql.Append("select case when sum(a.v)is null then 0 else sum(a.v) end as v,");//采购
                     sbSql.Append("case when sum(a.c)is null then 0 else sum(a.c) end as c,");//采购入库
                     sbSql.Append("case when sum(a.f)is null then 0 else sum(a.f) end as f,");//固定资产采购
                     sbSql.Append("case when sum(a.l)is null then 0 else sum(a.l) end as l,");//采购入库(暗单)
                     sbSql.Append("case when sum(a.j) is null then 0 else sum(a.j) end as j,");//采购拒收
                     sbSql.Append("case when sum(a.s)is null then 0 else sum(a.s) end as s,");//采购红单
                     sbSql.Append("case when sum(a.sn)is null then 0 else sum(a.sn) end as sn,");//采购退货
                     sbSql.Append("case when sum(a.p)is null then 0 else sum(a.p) end as p,");//采购退货（暗单）
                     sbSql.Append("case when sum(a.pn)is null then 0 else sum(a.pn) end as pn,");//采购退库
                     sbSql.Append("case when sum(a.t)is null then 0 else sum(a.t) end as t,");//购买服务
                     sbSql.Append("case when sum(a.pl)is null then 0 else sum(a.pl) end as pl,");//购买退货
                     sbSql.Append("case when sum(a.ff)is null then 0 else sum(a.ff) end as ff,");//采购日常费用
                     sbSql.Append("case when sum(a.tj)is null then 0 else sum(a.tj) end as  tj,");//固定资产减少
                     sbSql.Append("case when sum(a.da)is null then 0 else sum(a.da) end as da,");//储值卡调减
                     sbSql.Append("case when sum(a.n)is null then 0 else sum(a.n) end as n,");//储值卡调增
                     sbSql.Append("case when sum(a.r)is null then 0 else sum(a.r) end as r,");//应付转预支
                     sbSql.Append("case when sum(a.ls)is null then 0 else sum(a.ls) end as ls,");//购买退货
                     sbSql.Append("case when sum(a.ns)is null then 0 else sum(a.ns) end  as ns,");//采购日常费用
                     sbSql.Append("case when sum(a.xj)is null then 0 else sum(a.xj) end  as xj,");
                     sbSql.Append("c.BTypeName,");
                     sbSql.Append("c.BTypeID,'0' as JEye,'0' as YUEye from  ");
                     sbSql.Append("(select CMMainId,InvType,sum(case when InvType='A1' and CMType='VA' then Qty else 0 end) as v,");//采购
                     sbSql.Append(" sum(case when InvType='A2' and CMType='CA' then Qty else 0 end) as c,");//采购入库
                     sbSql.Append(" sum(case when InvType='A4' and CMType='FA' then Qty else 0 end) as f,");//固定资产采购
                     sbSql.Append(" sum(case when InvType='A6' and CMType='LA' then Qty else 0 end) as l,");//采购入库(暗单)
                     sbSql.Append(" sum(case when InvType='A8' and CMType='JK' then Qty else 0 end) as j,");//采购拒收
                     sbSql.Append(" sum(case when InvType='BL' and CMType='SZ' then Qty else 0 end) as s,");//采购红单
                     sbSql.Append(" sum(case when InvType='BM' and CMType='SZ' then Qty else 0 end) as sn,");//采购退货
                     sbSql.Append(" sum(case when InvType='BN' and CMType='SZ' then Qty else 0 end) as p,");//采购退货（暗单）
                     sbSql.Append(" sum(case when InvType='B5' and CMType='SZ' then Qty else 0 end) as pn,");//采购退库
                     sbSql.Append(" sum(case when InvType='C1' and CMType='SZ' then Qty else 0 end) as t,");//购买服务
                     sbSql.Append(" sum(case when InvType='C2' and CMType='SZ' then Qty else 0 end) as pl,");//购买退货
                     sbSql.Append(" sum(case when InvType='D1'and CMType='SZ' then Qty else 0 end) as ff,");//采购日常费用
                     sbSql.Append(" sum(case when InvType='o3'and CMType='SZ' then Qty else 0 end) as tj,");//固定资产减少
                     sbSql.Append(" sum(case when InvType='o5'and CMType='SZ' then Qty else 0 end) as da,");//储值卡调减
                     sbSql.Append(" sum(case when InvType='o7' and CMType='SZ' then Qty else 0 end) as n,");//储值卡调增
                     // r counts InvType VA with CMType SQ here, whereas the first layout uses VB.
                     sbSql.Append(" sum(case when InvType = 'VA' and CMType = 'SQ' then Qty else 0 end) as r,");//应付转预支
                     sbSql.Append(" sum(case when InvType = 'VC' and CMType = 'SZ' then Qty else 0 end) as ls,");//购买退货
                     sbSql.Append(" sum(case when InvType = 'VD' and CMType = 'SZ' then Qty else 0 end) as ns,");//采购日常费用
                     sbSql.Append(" sum(case when InvType = 'pH' and CMType = 'SZ' then Qty else 0 end) as xj,");
                     sbSql.Append(" BasicInfomation.BTypeName,BasicInfomation.BTypeID from CheckMan_Main INNER JOIN ");
                     // In UNION ALL the tag column takes its name from the first select, so it is
                     // called aa for all three tables.
                     sbSql.Append(" (SELECT '往来对账' as aa,* from YuFuDuiZhang_ZhangKuan ");
                     sbSql.Append(" UNION ALL");
                     sbSql.Append(" SELECT '预付转应付' as bb,* from YuFuDuiZhang_FuKuan");
                     sbSql.Append(" UNION ALL");
                     sbSql.Append(" SELECT '退应付' as cc,* from YuFuDuiZhang_TuiKuan");
                     sbSql.Append(" )YuFuDuiZhang on CheckMan_Main.CMMainID=YuFuDuiZhang.CMMainID INNER JOIN BasicInfomation ON ");
                     sbSql.Append(" BasicInfomation.BTypeID=CheckMan_Main.BTypeID where Confirm=1 and CheckMan_Main.CMType not in('time','CK') and ");
                     sbSql.Append(" CheckMan_Main.BTypeID='" + EscapeSqlValue(BTypeID_) + "' group by CheckMan_Main.BTypeID,BasicInfomation.BTypeName,BasicInfomation.BTypeID,CMMainId,InvType");//经销版没有vd操作
                     sbSql.Append(" )a");
                     sbSql.Append(" right outer join");
                     // The c subquery adds constant columns, but the outer select outputs only its
                     // listed columns. Unlike the first layout, c accepts only 'Sup' and does not
                     // check NotActive.
                     sbSql.Append(" (SELECT '经销版'as aa,'0.0' JEye,'0.0' YUEye,'0.0' JE,* from BasicInfomation where  BTypeType ='Sup' and Mobile not in ('TempSup','tempidsub') and BTypeID='" + EscapeSqlValue(BTypeID_) + "') c on c.BTypeID =  a.BTypeID where c.BTypeID='" + EscapeSqlValue(BTypeID_) + "' group by c.BTypeName,c.BTypeID");
                     dt = stock.sql_table(sbSql.ToString(), dt);
                     break;
                 case "HBedition":
                 case "NRedition":
                 case "FXedition":
                 case "CDedition":
                 case "DFedition":
                     // This group differs from the one above only by excluding InvType UO and UP
                     // instead of listing the included types.
                     dt = GetCMyingfu(stock, starttime, endtime, BTypeID_, "and CheckMan_Main.InvType not in ('UO','UP')");
                     break;
                 case "WDedition":
                     // Only 'time' rows whose BeginTime and EndTime both fall inside the window
                     // are listed. The dates are sent as quoted text, leaving conversion to the
                     // database.
                     String sqlStrss = string.Format(@"select * from YuFuDuiZhang_FuKuan where CMType='time' and BTypeID ='{0}' and EndTime<='{1}' and BeginTime>='{2}'", EscapeSqlValue(BTypeID_), EscapeSqlValue(endtime), EscapeSqlValue(starttime));
                     dt = stock.sql_table(sqlStrss, dt);

                     // isnull turns a null QiChuJin into '0.0'. The query still returns no row
                     // when the supplier id is unknown.
                     string sqlStrssc = "select isnull(QiChuJin,'0.0') from BasicInfomation where BTypeID ='" + EscapeSqlValue(BTypeID_) + "'";
                     DataTable qichuyvssc = stock.Query(sqlStrssc).Tables[0];

                     // An aggregate without GROUP BY returns exactly one row, so Rows[0] below
                     // exists even when no UO document is dated before starttime.
                     string sqlStrssqq = string.Format(@"select isnull(sum(Qty),'0.0') from CheckMan_Main where InvType='UO' 
                    and CheckMan_Main.BTypeId='{0}' and BusDate<'{1}' ", EscapeSqlValue(BTypeID_), EscapeSqlValue(starttime));
                     DataTable dtBackqua = stock.Query(sqlStrssqq).Tables[0];
                     decimal backqua = new decimal(0);

                     decimal yssumqquantity = new decimal(0);
                     decimal ysItemAmounttal = new decimal(0);
                     if (!dt.Columns.Contains("BeforeSumJXC")) dt.Columns.Add("BeforeSumJXC", typeof(decimal));
                     if (!dt.Columns.Contains("SumJXC")) dt.Columns.Add("SumJXC", typeof(decimal));
                     // The row count is checked because the BasicInfomation query can return zero
                     // rows.
                     if (qichuyvssc.Rows.Count > 0 && qichuyvssc.Rows[0][0].ToString() != "")
                         yssumqquantity = decimal.Parse(qichuyvssc.Rows[0][0].ToString());
                     if (dtBackqua.Rows[0][0].ToString() != "")
                         backqua = decimal.Parse(dtBackqua.Rows[0][0].ToString());

                     // The starting balance is the opening amount plus all UO quantities before
                     // the window. That figure is also kept as the fixed value written to SumJXC.
                     yssumqquantity = yssumqquantity + backqua;
                     ysItemAmounttal = yssumqquantity;

                     // The running balance adds Qty minus Discount for each row, in the order the
                     // database returns them, since the query has no ORDER BY. Example: opening
                     // 200 plus prior UO 30 gives 230; a row with Qty 50 and Discount 5 makes 275,
                     // and a next row with Qty 20 and Discount 0 makes 295, while SumJXC stays
                     // 230.
                     foreach (DataRow dr in dt.Rows)
                     {
                         yssumqquantity = yssumqquantity + decimal.Parse(dr["Qty"].ToString()) - decimal.Parse(dr["Discount"].ToString());
                         dr["SumJXC"] = ysItemAmounttal;
                         dr["BeforeSumJXC"] = yssumqquantity;
                     }
                     break;
                 case "ARedition":
                 case "ATedition":
                 case "ASedition":
                 case "SBedition":
                 case "SCedition":
                    // This group repeats the 'time' listing and balance logic above with its own
                    // variables.
                    String sqlStrsss = string.Format(@"select * from YuFuDuiZhang_FuKuan where CMType='time' and BTypeID ='{0}' and EndTime<='{1}' and BeginTime>='{2}' ", EscapeSqlValue(BTypeID_), EscapeSqlValue(endtime), EscapeSqlValue(starttime));
                    dt = stock.sql_table(sqlStrsss, dt);

                     string sqlStrsssy = string.Concat("select isnull(QiChuJin,'0.0') from BasicInfomation where BTypeID ='", EscapeSqlValue(BTypeID_), "'");
                     DataTable qichuyvsss = stock.Query(sqlStrsssy).Tables[0];

                     string sqlStrsssyy = string.Format(@"select isnull(sum(Qty),'0.0') from CheckMan_Main 
                                where InvType='UO' and CheckMan_Main.BTypeId='{0}' and BusDate<'{1}'", EscapeSqlValue(BTypeID_), EscapeSqlValue(starttime));
                     DataTable dtSabackqua = stock.Query(sqlStrsssyy).Tables[0];
                     decimal sabackqua = new decimal(0);

                     decimal sayssumqquanti = new decimal(0);
                     decimal sayysItemAmounttal = new decimal(0);
                     if (!dt.Columns.Contains("BeforeSumJXC")) dt.Columns.Add("BeforeSumJXC", typeof(decimal));
                     if (!dt.Columns.Contains("SumJXC")) dt.Columns.Add("SumJXC", typeof(decimal));
                     if (qichuyvsss.Rows.Count > 0 && qichuyvsss.Rows[0][0].ToString() != "")
                         sayssumqquanti = decimal.Parse(qichuyvsss.Rows[0][0].ToString());
                     if (dtSabackqua.Rows[0][0].ToString() != "")
                         sabackqua = decimal.Parse(dtSabackqua.Rows[0][0].ToString());

                     sayssumqquanti = sayssumqquanti + sabackqua;
                     sayysItemAmounttal = sayssumqquanti;

                     foreach (DataRow dr in dt.Rows)
                     {
                         sayssumqquanti = sayssumqquanti + decimal.Parse(dr["Qty"].ToString()) - decimal.Parse(dr["Discount"].ToString());
                         dr["SumJXC"] = sayysItemAmounttal;
                         dr["BeforeSumJXC"] = sayssumqquanti;
                         // Qty is written back from its parsed decimal value. This happens after
                         // the balance for the row has already been computed.
                         dr["Qty"] = decimal.Parse(dr["Qty"].ToString());
                     }
                     break;
                 // This branch follows the same listing and balance steps, but reads
                 // YuFuDuiZhang_ShouFei instead of the FuKuan table.
                 case "SFedition":
                     //所有订货和预收的单据

                     String sqls0r =string.Format(@"select * from YuFuDuiZhang_ShouFei where CMType='time' and BTypeID ='{0}' and EndTime<='{1}' and BeginTime>='{2}' ", EscapeSqlValue(BTypeID_), EscapeSqlValue(endtime), EscapeSqlValue(starttime));
                     dt = stock.sql_table(sqls0r, dt);

                     string sqls21r = "select isnull(QiChuJin,'0.0') from BasicInfomation where BTypeID ='" + EscapeSqlValue(BTypeID_) + "'";
                     DataTable qichuyvs1r = stock.Query(sqls21r).Tables[0];

                     String sqls22r = String.Format(@"select isnull(sum(Qty),'0.0') from CheckMan_Main 
                                where InvType='UO' and CheckMan_Main.BTypeId='{0}' and BusDate<'{1}' ", EscapeSqlValue(BTypeID_), EscapeSqlValue(starttime));
                     DataTable dtBackquar = stock.Query(sqls22r).Tables[0];
                     decimal backquar = new decimal(0);

                     decimal yssumqquantityr = new decimal(0);
                     decimal ysItemAmounttalr = new decimal(0);
                     if (!dt.Columns.Contains("BeforeSumJXC")) dt.Columns.Add("BeforeSumJXC", typeof(decimal));
                     if (!dt.Columns.Contains("SumJXC")) dt.Columns.Add("SumJXC", typeof(decimal));
                     if (qichuyvs1r.Rows.Count > 0 && qichuyvs1r.Rows[0][0].ToString() != "")
                         yssumqquantityr = decimal.Parse(qichuyvs1r.Rows[0][0].ToString());
                     if (dtBackquar.Rows[0][0].ToString() != "")
                         backquar = decimal.Parse(dtBackquar.Rows[0][0].ToString());

                     yssumqquantityr = yssumqquantityr + backquar;
                     ysItemAmounttalr = yssumqquantityr;

                     foreach (DataRow dr in dt.Rows)
                     {
                         yssumqquantityr = yssumqquantityr + decimal.Parse(dr["Qty"].ToString()) - decimal.Parse(dr["Discount"].ToString());
                         dr["SumJXC"] = ysItemAmounttalr;
                         dr["BeforeSumJXC"] = yssumqquantityr;
                     }
                     break;
                 default:
                     // Unlike the branches above, the default listing has no CMType='time' filter,
                     // so every FuKuan row for the supplier inside the window is returned.
                     String sqlStr = string.Format(@"select * from YuFuDuiZhang_FuKuan where BTypeID ='{0}' and EndTime<='{1}' and BeginTime>='{2}' ", EscapeSqlValue(BTypeID_), EscapeSqlValue(endtime), EscapeSqlValue(starttime));
                     dt = stock.sql_table(sqlStr, dt);

                     string sqlStry = string.Concat("select isnull(QiChuJin,'0.0') from BasicInfomation where BTypeID ='", EscapeSqlValue(BTypeID_), "'");
                     DataTable qichuyvd = stock.Query(sqlStry).Tables[0];

                     string sqlStray = string.Format(@"select isnull(sum(Qty),'0.0') from CheckMan_Main 
                                where InvType='UO' and CheckMan_Main.BTypeId='{0}' and BusDate<'{1}' ", EscapeSqlValue(BTypeID_), EscapeSqlValue(starttime));
                     DataTable dtBackquad = stock.Query(sqlStray).Tables[0];
                     decimal backquad = new decimal(0);

                     decimal yssumqquantityd = new decimal(0);
                     decimal ysItemAmounttald = new decimal(0);
                     if (!dt.Columns.Contains("BeforeSumJXC")) dt.Columns.Add("BeforeSumJXC", typeof(decimal));
                     if (!dt.Columns.Contains("SumJXC")) dt.Columns.Add("SumJXC", typeof(decimal));
                     if (qichuyvd.Rows.Count > 0 && qichuyvd.Rows[0][0].ToString() != "")
                         yssumqquantityd = decimal.Parse(qichuyvd.Rows[0][0].ToString());
                     if (dtBackquad.Rows[0][0].ToString() != "")
                         backquad = decimal.Parse(dtBackquad.Rows[0][0].ToString());

                     yssumqquantityd = yssumqquantityd + backquad;
                     ysItemAmounttald = yssumqquantityd;

                     foreach (DataRow dr in dt.Rows)
                     {
                         yssumqquantityd = yssumqquantityd + decimal.Parse(dr["Qty"].ToString()) - decimal.Parse(dr["Discount"].ToString());
                         dr["SumJXC"] = ysItemAmounttald;
                         dr["BeforeSumJXC"] = yssumqquantityd;
                     }
                     break;
             }
           
            // dt is the table produced by whichever branch ran.
            return dt;
         
        }

        /// <summary>
        /// Single quotes are doubled so a value stays inside its quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. No other character is changed. A null input returns null, which
        /// C# concatenation turns into an empty literal ''.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
