/*
 * Builds one stock-report SQL statement, runs it through the supplied DbHelperSQL and returns the
 * resulting DataTable. GetList first doubles quotes in the text filters and normalises the
 * comma-separated STypeID list through FormatIdList, then picks a sort clause. The EditionName
 * switch selects one of six query shapes. Each case recomputes the same user, warehouse and
 * category filter fragments and splices them as text into its own statement. Only the final
 * sql_table call reaches the database, so every filter is carried inside that one command text.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Globalization;
using System.Data;
using Maticsoft.DBUtility;//Please add references
namespace AndroidSevice.DAL
{
    public partial class GetStockReport
    {
        /// <summary>
        /// Returns the table produced by one generated statement. EditionName picks the statement,
        /// and SortID matters only to the first case group. PTypeID_, KTypeID_, STypeID_, UserId,
        /// PNum and KNum become filter text. STypeID_ is read with ToString in every case and
        /// KTypeID_ in the first group, so a matched case expects them to be non-null. FormatIdList
        /// can throw before any SQL is built when STypeID_ holds a piece that is not a whole
        /// number.
        /// </summary>
        public DataTable GetList(string EditionName, DbHelperSQL stock,
		  string SortID, string KTypeID_, string PTypeID_, string STypeID_, int j, string UserId, string PNum, string KNum)
        {
            // Starts empty and is handed to sql_table, whose return value replaces it. If
            // EditionName matches no case label, strSql stays empty and empty command text is what
            // reaches sql_table.
            DataTable myTable = new DataTable();
            StringBuilder strSql = new StringBuilder();
            // UserId, KTypeID_ and PTypeID_ are later placed between single quotes in the SQL.
            // Doubling each apostrophe keeps a value inside its literal: a'b becomes a''b, which
            // SQL Server reads back as a'b. Null values are left null and skipped.
            if (UserId != null) UserId = UserId.Replace("'", "''");
            if (KTypeID_ != null) KTypeID_ = KTypeID_.Replace("'", "''");
            if (PTypeID_ != null) PTypeID_ = PTypeID_.Replace("'", "''");
            // STypeID_ is spliced into the SQL unquoted, as numbers, so it is rebuilt piece by
            // piece instead of having quotes doubled. For example, ' 12, +7' becomes '12,7'.
            if (STypeID_ != null) STypeID_ = FormatIdList(STypeID_);
            //排序
            string strOrderBy = "";
            // SortID values 0 to 5 map to descending sorts on select-list positions 13, 14, 17,
            // 18, 15 and 16. Any other value, including null, sorts by PPTypeID, PTypeID,
            // PTypeTreeID. Trim lets ' 2 ' still choose position 17. Only the first case group
            // appends strOrderBy, so the other editions ignore SortID.
            if (SortID != null && SortID.ToString().Trim() == "0")
            {
                strOrderBy = " ORDER BY 13 desc"; }
            else

                if (SortID != null && SortID.ToString().Trim() == "1")
                { strOrderBy = " ORDER BY 14 desc"; }
                else

                    if (SortID != null && SortID.ToString().Trim() == "2")
                    { strOrderBy = " ORDER BY 17 desc"; }
                    else

                        if (SortID != null && SortID.ToString().Trim() == "3")
                        { strOrderBy = " ORDER BY 18 desc"; }
                        else

                            if (SortID != null && SortID.ToString().Trim() == "4")
                            { strOrderBy = " ORDER BY 15 desc"; }
                            else

                                if (SortID != null && SortID.ToString().Trim() == "5")
                                { strOrderBy = " ORDER BY 16 desc"; }
                                else
                                { strOrderBy = " ORDER BY PPTypeID,PTypeID,PTypeTreeID"; }
            //选项条件
            string strKTypeID = "";
            // These are filter fragments shared by the cases. strPTypeID limits products to the
            // user's allowed list, and strKTypeID limits warehouses. Each starts with AND so it
            // can follow an existing condition. strKTypeID names the St alias, and later cases
            // rewrite that alias with Replace to match their own tables.
            string strPTypeID = "";
            string strKTypeID_ = "";
            string strLimit = "";
            //选择系统版本
            switch (EditionName)
            {
                // The three editions share one statement. Falling through is allowed because the
                // first two labels have no statements of their own.
                case ("633-1-1"):
                case ("633-1-2"):
                case ("633-1-3"):



                    {
                        if (PTypeID_ == "") j = 0;
                        // An empty UserId means no product limit and only the tbKType rows with
                        // Mode>0. With a user, a PNum of 0 drops the product limit and a KNum of 0
                        // keeps only the Mode>0 warehouse limit. Otherwise the user's
                        // tbPTypeInkeeping and tbKTypeInkeeping rows narrow the lists. Only the
                        // exact empty string takes the first branch, so a null UserId takes the
                        // user branch.
                        if (UserId == "")
                        {
                            strPTypeID = "";
                            strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0) ";
                        }
                        else
                        {
                            if (PNum == "0")
                            {
                                strPTypeID = "";
                            }
                            else
                            {
                                // COLLATE on both sides makes the IN comparison run under the
                                // single named collation, whatever collations the two columns
                                // carry.
                                strPTypeID = " AND PTypeID COLLATE Chinese_PRC_CI_AS in (SELECT PTypeID COLLATE Chinese_PRC_CI_AS  FROM  tbPTypeInkeeping WHERE UserID='" + UserId + "') ";
                                strLimit = "";
                            }
                            if (KNum == "0")
                            {
                                strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0) ";
                            }
                            else
                            {
                                if (PNum == "0")
                                {
                                    strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0 and  KTypeID in( SELECT KTypeID  FROM  tbKTypeInkeeping WHERE UserID='" + UserId + "')) ";
                                }
                                else
                                {
                                    strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0 and  KTypeID in( SELECT KTypeID  FROM  tbKTypeInkeeping WHERE UserID='" + UserId + "')) ";
                                }
                            }
                        }

                        // An empty or whitespace-only list yields the fixed comparison against
                        // -9999999 instead of a tbSType subquery. Otherwise each id matches its
                        // own tbSType row plus the rows whose STypeParent is that id, which is one
                        // level of children.
                        string strSTypeID = "";
                        if (STypeID_.ToString().Trim() == "")
                            strSTypeID = "AND pt.STypeID <> -9999999";
                        else
                        {
                            string[] Arraystypeid = STypeID_.Split(',');

                            // A single id is used whole. For example, '5' gives AND ( pt.STypeID
                            // in (SELECT STypeID FROM tbSType where STypeID=5 OR STypeParent=5)).
                            if (Arraystypeid.Length == 1)
                                strSTypeID = "AND ( pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + STypeID_ + " OR STypeParent=" + STypeID_ + "))";
                            else
                            {
                                // The first piece opens the outer parenthesis and the last closes
                                // it, so the loop needs at least two entries, which the Length ==
                                // 1 branch guarantees. For example, '5,7' gives AND ( pt.STypeID
                                // in (...5...)OR pt.STypeID in (...7...)).
                                for (int i = 0; i < Arraystypeid.Length; i++)
                                {
                                    if (i == 0)
                                        strSTypeID = strSTypeID + "AND ( pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + Arraystypeid[i] + " OR STypeParent=" + Arraystypeid[i] + ")";
                                    else
                                        if (i == Arraystypeid.Length - 1)
                                            strSTypeID = strSTypeID + "OR pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + Arraystypeid[i] + " OR STypeParent=" + Arraystypeid[i] + "))";
                                    else
                                        strSTypeID = strSTypeID + "OR pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + Arraystypeid[i] + " OR STypeParent=" + Arraystypeid[i] + ")";
                                }

                            }
                        }


                        // Builds the KTypeID filter used only by the tbBarStock branch below. An
                        // empty or single value gives an equality against that quoted value, and
                        // empty input gives KTypeID = ''.
                        string strKTypeID_1 = "";
                        if (KTypeID_.ToString().Trim() == "")
                            strKTypeID_1 = "AND KTypeID = '"+KTypeID_+"' ";
                        else
                        {
                            string[] ArrayKTypeidKTypeID = KTypeID_.Split(',');

                            if (ArrayKTypeidKTypeID.Length == 1)
                                strKTypeID_1 = "AND KTypeID = '"+KTypeID_+"' ";
                            else
                            {
                                // A list is turned into a quoted IN list, with the first piece
                                // opening it and the last closing it. For example, 'A,B,C' gives
                                // AND KTypeID in ('A','B','C').
                                for (int i = 0; i < ArrayKTypeidKTypeID.Length; i++)
                                {
                                    if (i == 0)
                                        strKTypeID_1 = strKTypeID_1 + "AND KTypeID in ('" + ArrayKTypeidKTypeID[i] + "'";
                                    else
                                        if (i == ArrayKTypeidKTypeID.Length - 1)
                                            strKTypeID_1 = strKTypeID_1 + ",'" + ArrayKTypeidKTypeID[i] + "')";
                                    else
                                        strKTypeID_1 = strKTypeID_1 + ",'" + ArrayKTypeidKTypeID[i] + "'";
                                }

                            }
                        }

                        //查询语句
                        strSql.Append(@"SELECT PTypeID, PTypeCategory, PTypeNumber, PTypeName, PTypeModel, PTypeEditionID, PTypeColor,");
                        // PTypeStockQty is total InQty minus total OutQty per group. ISNULL makes
                        // a group whose quantities are all missing sum to 0 rather than NULL.
                        strSql.Append(@"PTypeUnit,(sum(ISNULL(InQty,.0))-sum(ISNULL(OutQty,0)))as PTypeStockQty,PTypeBarCode,PTypeBarCode2,");
                        strSql.Append(@"PTypeName AS PTypeName1,maxStockQty AS KTypeKeepMax,minStockQty AS KTypeKeepMin,tbInKeepingType AS tbInKeepingTypeID,tbInKeepingID,PTypePlace,PPTypeID,PTypeTreeID FROM ");
                        strSql.Append(@" (select * from (");
                        strSql.Append(@"select pt.PTypeID,pt.PTypeCategory,pt.PTypeNumber,pt.PTypeName,pt.PTypeModel,pt.PTypeEditionID,");
                        strSql.Append(@"pt.PTypeColor,pt.PTypeUnit,0 as InQty,0 as OutQty,");
                        // The first union branch lists every undeleted product whose barcode is in
                        // tbBarCode with TypeID=1, with zero quantities and its stock high and low
                        // limits. The second branch adds tbBarStock quantities as InQty, filtered
                        // by strKTypeID_1. tbInKeepingType is 1 in one branch and 0 in the other,
                        // and tbInKeepingID is KTypeID_ plus the product id versus KTypeID_ plus
                        // 'tbPType' and the barcode, so rows from the two branches fall into
                        // separate groups.
                        strSql.Append(@"pt.PTypeBarCode,pt.PTypeBarCode2,PTypeStockHighLimit as maxStockQty,PTypeStockLowLimit as minStockQty,1 as tbInKeepingType,'"+KTypeID_+@"' + cast(pt.PTypeID as varchar(20)) as tbInKeepingID,
pt.PTypePlace,pt.PPTypeID,ty.PTypeTreeID from tbPType pt,tbPTypeTree ty 
where  1=1 and pt.STypeID *= ty.STypeID and pt.PTypeBarCode in (select Barcode from tbBarCode where TypeID=1) and pt.Deleted=0 
" + strPTypeID + @" " + strSTypeID + @" 
union all
select pt.PTypeID,pt.PTypeCategory,pt.PTypeNumber,pt.PTypeName,pt.PTypeModel,pt.PTypeEditionID,
pt.PTypeColor,pt.PTypeUnit,ISNULL(sn.Qty,0) as InQty,0 as OutQty,
pt.PTypeBarCode,pt.PTypeBarCode2,0 as maxStockQty,0 as minStockQty,0 as tbInKeepingType,'" + KTypeID_ + @"tbPType' + cast(pt.PTypeBarCode as varchar(20)) as tbInKeepingID,
pt.PTypePlace,pt.PPTypeID,ty.PTypeTreeID from tbPType pt,tbPTypeTree ty,tbBarStock sn 
where  1=1 and pt.STypeID=ty.STypeID and sn.Barcode = pt.PTypeBarCode and sn.Deleted=0 and pt.Deleted=0 
" + strPTypeID + @" " + strSTypeID + @" " + strKTypeID_1 + @"

                           ) as A) as A
                           GROUP BY PTypeID,PTypeCategory,PTypeNumber,PTypeName,PTypeModel,PTypeEditionID,
  PTypeColor,PTypeUnit,PTypeBarCode,PTypeBarCode2,PTypeStockHighLimit,PTypeStockLowLimit,tbInKeepingType,tbInKeepingID,
 PTypePlace,PPTypeID,PTypeTreeID ((case when sum(lpt.ModeCount)  is null then 0 else  sum(lpt.ModeCount) end) -1)");
                        // The second top-level part takes OutQty as the smallest tbStockAccurate
                        // Qty per product, with a missing Qty counted as 0. It keeps only products
                        // sharing a PPTypeID with the product named by PTypeID_.
                        strSql.Append(@" union all select A.PTypeID, A.PTypeCategory, A.PTypeNumber, A.PTypeName, A.PTypeModel, A.PTypeEditionID, A.PTypeColor,");
                        strSql.Append(@"A.PTypeUnit, sum((ISNULL(A.InQty,0))-(ISNULL(A.OutQty,0)))as PTypeStockQty,
A.PTypeBarCode,A.PTypeBarCode2,A.PTypeName AS PTypeName1,A.maxStockQty AS KTypeKeepMax,A.minStockQty AS KTypeKeepMin,
A.tbInKeepingType AS tbInKeepingTypeID,A.tbInKeepingID,A.PTypePlace,A.PPTypeID,
A.PTypeTreeID from (select pt.PTypeID,pt.PTypeCategory,pt.PTypeNumber,pt.PTypeName,pt.PTypeModel,pt.PTypeEditionID,pt.PTypeColor,
pt.PTypeUnit,0 as InQty,Min(ISNULL(sn.Qty,0)) as OutQty,
pt.PTypeBarCode,pt.PTypeBarCode2,0 as maxStockQty,0 as minStockQty,1 as tbInKeepingType,'" + KTypeID_ + @"' as tbInKeepingID,pt.PTypePlace,pt.PPTypeID,ty.PTypeTreeID");
                        // The inner joins drop products lacking a tbPTypeTree row or a TypeID=1
                        // tbBarcode row. The left join to tbStockAccurate keeps products without
                        // stock rows, and the warehouse filter is rewritten from the St alias to
                        // sn.
                        strSql.Append(@" from tbPType pt inner join tbPTypeTree ty on pt.STypeID = ty.STypeID inner join tbBarcode zc on pt.PTypeBarCode=zc.Barcode 
left outer join tbStockAccurate sn on sn.BarCode=pt.PTypeBarCode where  1=1 and zc.TypeID=1 and pt.Deleted=0
" + strPTypeID + @" " + strSTypeID + @" " + strKTypeID.Replace("St.KTypeID", "sn.KTypeID") + @"
group by pt.PTypeID,pt.PTypeCategory,pt.PTypeNumber,pt.PTypeName,pt.PTypeModel,pt.PTypeEditionID,
pt.PTypeColor,pt.PTypeUnit,pt.PTypeBarCode,pt.PTypeBarCode2,pt.PTypePlace,pt.PPTypeID,
ty.PTypeTreeID) as A  left outer join tbLabelPrintTotal lpt on lpt.PTypeID= A.PTypeID 
WHERE A.PPTypeID IN (SELECT PPTypeID FROM tbPType WHERE PTypeID= '" + PTypeID_ + @"' AND ( 'A' = 'A'))
GROUP BY A.PTypeID,A.PTypeCategory,A.PTypeNumber,A.PTypeName,A.PTypeModel,A.PTypeEditionID,
  A.PTypeColor,A.PTypeUnit,A.PTypeBarCode,A.PTypeBarCode2,A.maxStockQty,A.minStockQty,A.tbInKeepingType,A.tbInKeepingID,
 A.PTypePlace,A.PPTypeID,A.PTypeTreeID,((case when sum(lpt.CountPrint2) is null then 0 else sum(lpt.CountPrint2) end)-(case when sum(lpt.ModeCount)  is null then 0 else  sum(lpt.ModeCount) end) + (case when sum(lpt.pCount) is null then 0 else sum(lpt.pCount) end)) ");
                        strSql.Append(@" ) AS AAA WHERE 1=1 ");
                        strSql.Append(@" AND PPTypeID IN(SELECT PPTypeID FROM tbPType WHERE PTypeID= '" + PTypeID_ + @"' AND ( 'A' = 'A')) " + strLimit);//各中心被限制商品类别，是否是父商品
                        // Only rows with a PTypeStockQty of exactly 0 survive. strOrderBy goes
                        // last because ORDER BY must end the statement.
                        strSql.Append(@" AND ( (PTypeStockQty = 0)) " + strOrderBy);

                    } break;


                // Edition 633-1-4 recomputes the same filters as the first group, but only
                // strPTypeID and strSTypeID reach its SQL. Neither strKTypeID nor SortID affects
                // this statement.
                case ("633-1-4"):
                    {
                        if (PTypeID_ == "") j = 0;
                        if (UserId == "")
                        {
                            strPTypeID = "";
                            strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0) ";
                        }
                        else
                        {
                            if (PNum == "0")
                            {
                                strPTypeID = "";
                            }
                            else
                            {
                                strPTypeID = " AND PTypeID COLLATE Chinese_PRC_CI_AS in (SELECT PTypeID COLLATE Chinese_PRC_CI_AS  FROM  tbPTypeInkeeping WHERE UserID='" + UserId + "') ";
                                strLimit = "";
                            }
                            if (KNum == "0")
                            {
                                strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0) ";
                            }
                            else
                            {
                                if (PNum == "0")
                                {
                                    strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0 and  KTypeID in( SELECT KTypeID  FROM  tbKTypeInkeeping WHERE UserID='" + UserId + "')) ";
                                }
                                else
                                {
                                    strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0 and  KTypeID in( SELECT KTypeID  FROM  tbKTypeInkeeping WHERE UserID='" + UserId + "')) ";
                                }
                            }
                        }

                        string strSTypeID = "";
                        // The category filter is built exactly as in the first group, including
                        // the single-id and multi-id forms.
                        if (STypeID_.ToString().Trim() == "")
                            strSTypeID = "AND pt.STypeID <> -9999999";
                        else
                        {
                            string[] Arraystypeid = STypeID_.Split(',');

                            if (Arraystypeid.Length == 1)
                                strSTypeID = "AND ( pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + STypeID_ + " OR STypeParent=" + STypeID_ + "))";
                            else
                            {
                                for (int i = 0; i < Arraystypeid.Length; i++)
                                {
                                    if (i == 0)
                                        strSTypeID = strSTypeID + "AND ( pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + Arraystypeid[i] + " OR STypeParent=" + Arraystypeid[i] + ")";
                                    else
                                        if (i == Arraystypeid.Length - 1)
                                            strSTypeID = strSTypeID + "OR pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + Arraystypeid[i] + " OR STypeParent=" + Arraystypeid[i] + "))";
                                    else
                                        strSTypeID = strSTypeID + "OR pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + Arraystypeid[i] + " OR STypeParent=" + Arraystypeid[i] + ")";
                                }

                            }
                        }


                        // The inner union pairs one zero-quantity row per TypeID=1 barcode
                        // product, carrying the stock limits, with one row per tbStock record
                        // carrying its Qty. After the left join to tbLabelPrintTotal and grouping,
                        // HAVING keeps groups whose summed quantity minus summed ModeCount is 0.
                        // Results are ordered by PTypeCategory descending. For example, a Qty of 3
                        // with one label row whose ModeCount is 3 gives 3 - 3 = 0, so that group
                        // is kept.
                        strSql.Append(@"select AA.PTypeID,AA.PTypeCategory, AA.PTypeNumber, AA.PTypeName, AA.PTypeModel, AA.PTypeEditionID, AA.PTypeColor,
AA.PTypeUnit,sum(AA.PTypeStockQty) as PTypeStockQty,AA.PTypeBarCode,AA.PTypeBarCode2,AA.PTypeName AS PTypeName1,AA.maxStockQty AS KTypeKeepMax,AA.minStockQty AS KTypeKeepMin,AA.tbInKeepingType AS tbInKeepingTypeID,AA.tbInKeepingID,AA.PTypePlace,AA.PPTypeID,AA.PTypeTreeID  from
(select pt.PTypeID as PTypeID,pt.PTypeCategory as PTypeCategory,pt.PTypeNumber as PTypeNumber,pt.PTypeName as PTypeName,pt.PTypeModel as PTypeModel,pt.PTypeEditionID as PTypeEditionID,pt.PTypeColor as PTypeColor,pt.PTypeUnit as PTypeUnit,0 as PTypeStockQty,pt.PTypeBarCode as PTypeBarCode,pt.PTypeBarCode2 as PTypeBarCode2,PTypeStockHighLimit as maxStockQty,PTypeStockLowLimit as minStockQty,1 as tbInKeepingType,'" + KTypeID_ + @"tbPType'+cast(pt.PTypeBarCode as varchar(100)) as tbInKeepingID,pt.PTypePlace as PTypePlace,pt.PPTypeID as PPTypeID,ty.PTypeTreeID as PTypeTreeID
from tbPType pt left outer join tbPTypeTree ty on pt.STypeID = ty.STypeID
where  1 = 1 and pt.PTypeBarCode in (select Barcode from tbBarCode where TypeID=1) and pt.Deleted=0
" + strPTypeID + @" " + strSTypeID + @"
union all
select pt.PTypeID as PTypeID,pt.PTypeCategory as PTypeCategory,pt.PTypeNumber as PTypeNumber,pt.PTypeName as PTypeName,pt.PTypeModel as PTypeModel,pt.PTypeEditionID as PTypeEditionID,pt.PTypeColor as PTypeColor,pt.PTypeUnit as PTypeUnit,sn.Qty as PTypeStockQty,pt.PTypeBarCode as PTypeBarCode,pt.PTypeBarCode2 as PTypeBarCode2,0 as maxStockQty,0 as minStockQty,0 as tbInKeepingType,'" + KTypeID_ + @"' +cast(pt.PTypeID as varchar(100)) as tbInKeepingID,pt.PTypePlace as PTypePlace,pt.PPTypeID as PPTypeID,ty.PTypeTreeID as PTypeTreeID
 from tbPType pt left outer join tbPTypeTree ty on pt.STypeID = ty.STypeID inner join tbStock sn on pt.PTypeID=sn.pTypeId
 where  1 = 1  and pt.Deleted=0
" + strPTypeID + @" " + strSTypeID + @") as AA left outer join tbLabelPrintTotal lpt on lpt.PTypeID=AA.PTypeID
GROUP BY AA.PTypeID,AA.PTypeCategory, AA.PTypeNumber, AA.PTypeName, AA.PTypeModel, AA.PTypeEditionID, AA.PTypeColor,AA.PTypeUnit,AA.PTypeBarCode,AA.PTypeBarCode2,
AA.maxStockQty,AA.minStockQty,AA.tbInKeepingType,AA.tbInKeepingID,AA.PTypePlace,AA.PPTypeID,AA.PTypeTreeID
HAVING ( ( sum(AA.PTypeStockQty) - (case when sum(lpt.ModeCount) is null then 0 else  sum(lpt.ModeCount) end)) = 0)
ORDER BY PTypeCategory DESC");
                    } break;
                    #region

                // Edition 633-1-5 returns tbStock balances for products outside the two listed
                // PTypeEditionID values, and tbStockSotring balances for products with those
                // values. Both branches must keep the same column count and order for UNION ALL.
                case ("633-1-5"):
                    {
                        if (PTypeID_ == "") j = 0;
                        if (UserId == "")
                        {
                            strPTypeID = "";
                            strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0) ";
                        }
                        else
                        {
                            if (PNum == "0")
                            {
                                strPTypeID = "";
                            }
                            else
                            {
                                strPTypeID = " AND PTypeID COLLATE Chinese_PRC_CI_AS in (SELECT PTypeID COLLATE Chinese_PRC_CI_AS  FROM  tbPTypeInkeeping WHERE UserID='" + UserId + "') ";
                                strLimit = "";
                            }
                            if (KNum == "0")
                            {
                                strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0) ";
                            }
                            else
                            {
                                if (PNum == "0")
                                {
                                    strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0 and  KTypeID in( SELECT KTypeID  FROM  tbKTypeInkeeping WHERE UserID='" + UserId + "')) ";
                                }
                                else
                                {
                                    strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0 and  KTypeID in( SELECT KTypeID  FROM  tbKTypeInkeeping WHERE UserID='" + UserId + "')) ";
                                }
                            }
                        }
                        string strSTypeID = "";
                        if (STypeID_.ToString().Trim() == "")
                            strSTypeID = "AND pt.STypeID <> -9999999";
                        else
                        {
                            string[] Arraystypeid = STypeID_.Split(',');

                            if (Arraystypeid.Length == 1)
                                strSTypeID = "AND ( pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + STypeID_ + " OR STypeParent=" + STypeID_ + "))";
                            else
                            {
                                for (int i = 0; i < Arraystypeid.Length; i++)
                                {
                                    if (i == 0)
                                        strSTypeID = strSTypeID + "AND ( pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + Arraystypeid[i] + " OR STypeParent=" + Arraystypeid[i] + ")";
                                    else
                                        if (i == Arraystypeid.Length - 1)
                                            strSTypeID = strSTypeID + "OR pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + Arraystypeid[i] + " OR STypeParent=" + Arraystypeid[i] + "))";
                                    else
                                        strSTypeID = strSTypeID + "OR pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + Arraystypeid[i] + " OR STypeParent=" + Arraystypeid[i] + ")";
                                }

                            }
                        }

                        //加盟商查询
                        strSql.Append(@"
select St.KTypeID KTypeID,St.PTypeID,PTypePlace,PTypeNumber,pt.PTypeBarCode,pt.PTypeBarCode2,SUM(ISNULL(St.InQty,.0))-SUM(ISNULL(St.OutQty,.0)) as PTypeStockQty,pt.PTypeUnit,PTypeCategory,PTypeName,pt.PTypeName as PTypeName1,PTypeModel,PTypeEditionID,PTypeColor,PTypeBuyPriceTax,PTypeRetailPrice1,PTypeOldPrice,PTypeTradePrice1,pt.PPTypeID,ty.PTypeTreeID
from tbStock St, tbPType pt, tbPTypeTree ty 
where PTypeBarCode in (select Barcode from tbBarCode where TypeID=1) and pt.Deleted=0
" + strPTypeID + @" " + strSTypeID + " " + strKTypeID + " AND St.pTypeId=pt.PTypeID and pt.STypeID =ty.STypeID and PTypeID not in (SELECT PTypeID FROM tbPType WHERE PTypeEditionID in ('S002-4222','S002-4859') and Deleted=0) ");
                        // Grouping by St.KTypeID together with the product columns yields one row
                        // per warehouse and product. Its quantity is total in minus total out.
                        strSql.Append(@"
group by St.KTypeID,St.PTypeID,PTypePlace,PTypeNumber,pt.PTypeUnit,PTypeCategory,PTypeName,PTypeModel,PTypeEditionID,pt.PTypeColor,PTypeBuyPriceTax,PTypeRetailPrice1,PTypeOldPrice,PTypeTradePrice1,pt.PPTypeID,ty.PTypeTreeID,pt.PTypeBarCode,pt.PTypeBarCode2
");
                        // The second branch fills the KTypeID column with PTypeID and sums
                        // tbStockSotring per product across all its rows. strKTypeID is not
                        // applied to this branch.
                        strSql.Append(@"
                                        Union all(
select PTypeID as KTypeID,PTypeID,PTypePlace,PTypeNumber,pt.PTypeBarCode,pt.PTypeBarCode2,SUM(ISNULL(ss.InQty,.0))-SUM(ISNULL(ss.OutQty,.0)) as PTypeStockQty,pt.PTypeUnit,PTypeCategory,PTypeName,pt.PTypeName as PTypeName1,PTypeModel,PTypeEditionID,PTypeColor,PTypeBuyPriceTax,PTypeRetailPrice1,PTypeOldPrice,PTypeTradePrice1,pt.PPTypeID,ty.PTypeTreeID 
from tbPType pt, tbPTypeTree ty,tbStockSotring ss 
where pt.PTypeBarCode in (select Barcode from tbBarCode where TypeID=1) and pt.Deleted=0
and PTypeEditionID in ('S002-4222','S002-4859') " + strPTypeID + @" " + strSTypeID + " and ss.PTypeID=pt.PTypeID and pt.STypeID =ty.STypeID");
                        strSql.Append(@"
group by pt.PTypeID,PTypePlace,PTypeNumber,pt.PTypeUnit,PTypeCategory,PTypeName,PTypeModel,PTypeEditionID,pt.PTypeColor,PTypeBuyPriceTax,PTypeRetailPrice1,PTypeOldPrice,PTypeTradePrice1,pt.PPTypeID,ty.PTypeTreeID,pt.PTypeBarCode,pt.PTypeBarCode2)");
                    } break;

                // Edition 633-1-55 matches 633-1-5 except for the first branch. That branch starts
                // from TypeID=1 tbBarCode rows and sums Qty from tbStockAccurate. It reports the
                // quoted KTypeID_ as a constant KTypeID instead of grouping per warehouse.
                case ("633-1-55"):
                    {
                        if (PTypeID_ == "") j = 0;
                        if (UserId == "")
                        {
                            strPTypeID = "";
                            strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0) ";
                        }
                        else
                        {
                            if (PNum == "0")
                            {
                                strPTypeID = "";
                            }
                            else
                            {
                                strPTypeID = " AND PTypeID COLLATE Chinese_PRC_CI_AS in (SELECT PTypeID COLLATE Chinese_PRC_CI_AS  FROM  tbPTypeInkeeping WHERE UserID='" + UserId + "') ";
                                strLimit = "";
                            }
                            if (KNum == "0")
                            {
                                strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0) ";
                            }
                            else
                            {
                                if (PNum == "0")
                                {
                                    strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0 and  KTypeID in( SELECT KTypeID  FROM  tbKTypeInkeeping WHERE UserID='" + UserId + "')) ";
                                }
                                else
                                {
                                    strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0 and  KTypeID in( SELECT KTypeID  FROM  tbKTypeInkeeping WHERE UserID='" + UserId + "')) ";
                                }
                            }
                        }
                        string strSTypeID = "";
                        if (STypeID_.ToString().Trim() == "")
                            strSTypeID = "AND pt.STypeID <> -9999999";
                        else
                        {
                            string[] Arraystypeid = STypeID_.Split(',');

                            if (Arraystypeid.Length == 1)
                                strSTypeID = "AND ( pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + STypeID_ + " OR STypeParent=" + STypeID_ + "))";
                            else
                            {
                                for (int i = 0; i < Arraystypeid.Length; i++)
                                {
                                    if (i == 0)
                                        strSTypeID = strSTypeID + "AND ( pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + Arraystypeid[i] + " OR STypeParent=" + Arraystypeid[i] + ")";
                                    else
                                        if (i == Arraystypeid.Length - 1)
                                            strSTypeID = strSTypeID + "OR pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + Arraystypeid[i] + " OR STypeParent=" + Arraystypeid[i] + "))";
                                    else
                                        strSTypeID = strSTypeID + "OR pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + Arraystypeid[i] + " OR STypeParent=" + Arraystypeid[i] + ")";
                                }

                            }
                        }
                         //加盟商查询
                        strSql.Append(@"
select '" + KTypeID_ + @"'  KTypeID,PTypeID,PTypePlace,PTypeNumber,pt.PTypeBarCode,pt.PTypeBarCode2,SUM(ISNULL(St.Qty,.0)) as PTypeStockQty,pt.PTypeUnit,PTypeCategory,PTypeName,pt.PTypeName as PTypeName1,PTypeModel,PTypeEditionID,PTypeColor,PTypeBuyPriceTax,PTypeRetailPrice1,PTypeOldPrice,PTypeTradePrice1,pt.PPTypeID,ty.PTypeTreeID
from tbBarCode a left outer join  tbStockAccurate St on  St.BarCode=a.Barcode, tbPType pt, tbPTypeTree ty 
where a.Barcode = pt.PTypeBarCode and a.TypeID=1 and pt.Deleted=0
" + strPTypeID + @" " + strSTypeID + " " + strKTypeID + " AND St.pTypeId=pt.PTypeID and pt.STypeID =ty.STypeID and PTypeID not in (SELECT PTypeID FROM tbPType WHERE PTypeEditionID in ('S002-4222','S002-4859') and Deleted=0) ");
                        strSql.Append(@"
group by St.PTypeID,PTypePlace,PTypeNumber,pt.PTypeUnit,PTypeCategory,PTypeName,PTypeModel,PTypeEditionID,pt.PTypeColor,PTypeBuyPriceTax,PTypeRetailPrice1,PTypeOldPrice,PTypeTradePrice1,pt.PPTypeID,ty.PTypeTreeID,pt.PTypeBarCode,pt.PTypeBarCode2
");
                        strSql.Append(@"
                                        Union all(
select PTypeID as KTypeID,PTypeID,PTypePlace,PTypeNumber,pt.PTypeBarCode,pt.PTypeBarCode2,SUM(ISNULL(ss.InQty,.0))-SUM(ISNULL(ss.OutQty,.0)) as PTypeStockQty,pt.PTypeUnit,PTypeCategory,PTypeName,pt.PTypeName as PTypeName1,PTypeModel,PTypeEditionID,PTypeColor,PTypeBuyPriceTax,PTypeRetailPrice1,PTypeOldPrice,PTypeTradePrice1,pt.PPTypeID,ty.PTypeTreeID 
from tbPType pt, tbPTypeTree ty,tbStockSotring ss 
where pt.PTypeBarCode in (select Barcode from tbBarCode where TypeID=1) and pt.Deleted=0
and PTypeEditionID in ('S002-4222','S002-4859') " + strPTypeID + @" " + strSTypeID + " and ss.PTypeID=pt.PTypeID and pt.STypeID =ty.STypeID");
                        strSql.Append(@"
group by pt.PTypeID,PTypePlace,PTypeNumber,pt.PTypeUnit,PTypeCategory,PTypeName,PTypeModel,PTypeEditionID,pt.PTypeColor,PTypeBuyPriceTax,PTypeRetailPrice1,PTypeOldPrice,PTypeTradePrice1,pt.PPTypeID,ty.PTypeTreeID,pt.PTypeBarCode,pt.PTypeBarCode2)");
                    } break;
                    #endregion
                // Edition 633-1-6 reports outgoing quantities. The first branch sums tbStockRecord
                // rows per warehouse and product. The second branch adds tbBarStock rows under a
                // constant KTypeName literal, with KTypeID_ in the warehouse position.
                case ("633-1-6"):

                    {
                        if (PTypeID_ == "") j = 0;
                        if (UserId == "")
                        {
                            strPTypeID = "";
                            strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0) ";
                        }
                        else
                        {
                            if (PNum == "0")
                            {
                                strPTypeID = "";
                            }
                            else
                            {
                                strPTypeID = " AND PTypeID COLLATE Chinese_PRC_CI_AS in (SELECT PTypeID COLLATE Chinese_PRC_CI_AS  FROM  tbPTypeInkeeping WHERE UserID='" + UserId + "') ";
                                strLimit = "";
                            }
                            if (KNum == "0")
                            {
                                strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0) ";
                            }
                            else
                            {
                                if (PNum == "0")
                                {
                                    strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0 and  KTypeID in( SELECT KTypeID  FROM  tbKTypeInkeeping WHERE UserID='" + UserId + "')) ";
                                }
                                else
                                {
                                    strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0 and  KTypeID in( SELECT KTypeID  FROM  tbKTypeInkeeping WHERE UserID='" + UserId + "')) ";
                                }
                            }
                        }
                        string strSTypeID = "";
                        if (STypeID_.ToString().Trim() == "")
                            strSTypeID = "AND pt.STypeID <> -9999999";
                        else
                        {
                            string[] Arraystypeid = STypeID_.Split(',');

                            if (Arraystypeid.Length == 1)
                                strSTypeID = "AND ( pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + STypeID_ + " OR STypeParent=" + STypeID_ + "))";
                            else
                            {
                                for (int i = 0; i < Arraystypeid.Length; i++)
                                {
                                    if (i == 0)
                                        strSTypeID = strSTypeID + "AND ( pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + Arraystypeid[i] + " OR STypeParent=" + Arraystypeid[i] + ")";
                                    else
                                        if (i == Arraystypeid.Length - 1)
                                            strSTypeID = strSTypeID + "OR pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + Arraystypeid[i] + " OR STypeParent=" + Arraystypeid[i] + "))";
                                    else
                                        strSTypeID = strSTypeID + "OR pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + Arraystypeid[i] + " OR STypeParent=" + Arraystypeid[i] + ")";
                                }

                            }
                        }
                        // Per row, a tbStockOrderNumber match with vTypeID above 0 counts -Qty.
                        // Otherwise the row counts OutQty + XOutQty - InQty - XInQty, with missing
                        // values taken as 0. For example, OutQty 5, XOutQty 1, InQty 2 and no
                        // XInQty gives 5 + 1 - 2 - 0 = 4. Prices are converted to decimal(18,4).
                        strSql.Append(@"select outTab.* from (
(SELECT d.KTypeName KTypeName,PTypeNumber,pt.PTypeName,PTypeModel,KTypeID,PTypeName as PTypeName1,PTypePlace,s.PTypeColor,PTypeUnit,sum(case when sno.vTypeID>0 then -Qty else  (ISNULL(OutQty,0)+ISNULL(XOutQty,0)-ISNULL(InQty,0)-ISNULL(XInQty,0)) end) AS PTypeOutNum,CONVERT(decimal(18,4),PTypeBuyPriceTax) as PTypeBuyPriceTax,CONVERT(decimal(18,4),PTypeRetailPrice1) as PTypeRetailPrice1,pt.PTypeBarCode,pt.PTypeBarCode2,CONVERT(decimal(18,4),PTypeOldPrice) as PTypeOldPrice,PPTypeID,PTypeTreeID from tbPType pt
left join tbStockOrderNumber sno on pt.PTypeBarCode=sno.SN
INNER JOIN	tbStockRecord s ON pt.PTypeID = s.PTypeID inner join tbKType d on d.KTypeID=s.KTypeID ");
                        // The filter fragments land directly after the tbKType join, so they
                        // extend its ON condition, and WHERE PTypeOOrder=1 follows them. The
                        // warehouse filter is rewritten from the St alias to s, the tbStockRecord
                        // alias.
                        strSql.Append(@" " + strPTypeID + " "+ strSTypeID+" "+ strKTypeID.Replace("St.KTypeID", "s.KTypeID") + @" WHERE PTypeOOrder=1
GROUP BY PTypeEditionID,PTypeNumber,pt.PTypeName,PTypeModel,sno.Qty,sno.vTypeID,KTypeID,PTypeName,PTypePlace,s.PTypeColor,PTypeUnit,PTypeOldPrice,PTypeBuyPriceTax,PTypeRetailPrice1,PTypePlace,PTypeID,d.KTypeName,pt.PTypeBarCode,pt.PTypeBarCode2,PPTypeID,PTypeTreeID
) union all ");
                        // Both union branches must expose the same column order. Here the constant
                        // label fills KTypeName, the quoted KTypeID_ fills the KTypeID position,
                        // and summed tbBarStock Qty fills PTypeOutNum.
                        strSql.Append(@"(SELECT '问题商品' as KTypeName,PTypeNumber,pt.PTypeName,PTypeModel,'" + KTypeID_ + @"',PTypeName as PTypeName1,PTypePlace,s.PTypeColor,PTypeUnit,sum(s.Qty) AS PTypeOutNum,CONVERT(decimal(18,4),PTypeBuyPriceTax) as PTypeBuyPriceTax,CONVERT(decimal(18,4),PTypeRetailPrice1) as PTypeRetailPrice1,pt.PTypeBarCode,pt.PTypeBarCode2,CONVERT(decimal(18,4),PTypeOldPrice) as PTypeOldPrice,PPTypeID,PTypeTreeID from tbPType pt
INNER JOIN	tbBarStock s ON pt.PTypeBarCode = s.Barcode  ");
                        strSql.Append(@" " + strPTypeID + " " +strSTypeID + @" 
GROUP BY PTypeEditionID,PTypeNumber,pt.PTypeName,PTypeModel,KTypeID,PTypeName,PTypePlace,s.PTypeColor,PTypeUnit,PTypeOldPrice,PTypeBuyPriceTax,PTypeRetailPrice1,PTypePlace,PTypeID,pt.PTypeBarCode,pt.PTypeBarCode2,PPTypeID,PTypeTreeID)) as outTab;
");
                    } break;

                // Edition 633-1-7 pairs each product with the one tbKType row whose KTypeID equals
                // KTypeID_. If no such row exists, the inner join returns no rows. Each product's
                // balance comes from a correlated subquery: tbStock for most products, and
                // tbStockSotring for the two listed PTypeEditionID values.
                case ("633-1-7"):
                    {
                        if (PTypeID_ == "") j = 0;
                        if (UserId == "")
                        {
                            strPTypeID = "";
                            strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0) ";
                        }
                        else
                        {
                            if (PNum == "0")
                            {
                                strPTypeID = "";
                            }
                            else
                            {
                                strPTypeID = " AND PTypeID COLLATE Chinese_PRC_CI_AS in (SELECT PTypeID COLLATE Chinese_PRC_CI_AS  FROM  tbPTypeInkeeping WHERE UserID='" + UserId + "') ";
                                strLimit = "";
                            }
                            if (KNum == "0")
                            {
                                strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0) ";
                            }
                            else
                            {
                                if (PNum == "0")
                                {
                                    strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0 and  KTypeID in( SELECT KTypeID  FROM  tbKTypeInkeeping WHERE UserID='" + UserId + "')) ";
                                }
                                else
                                {
                                    strKTypeID = "AND St.KTypeID in (SELECT KTypeID FROM tbKType WHERE Mode>0 and  KTypeID in( SELECT KTypeID  FROM  tbKTypeInkeeping WHERE UserID='" + UserId + "')) ";
                                }
                            }
                        }
                        string strSTypeID = "";
                        if (STypeID_.ToString().Trim() == "")
                            strSTypeID = "AND pt.STypeID <> -9999999";
                        else
                        {
                            string[] Arraystypeid = STypeID_.Split(',');

                            if (Arraystypeid.Length == 1)
                                strSTypeID = "AND ( pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + STypeID_ + " OR STypeParent=" + STypeID_ + "))";
                            else
                            {
                                for (int i = 0; i < Arraystypeid.Length; i++)
                                {
                                    if (i == 0)
                                        strSTypeID = strSTypeID + "AND ( pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + Arraystypeid[i] + " OR STypeParent=" + Arraystypeid[i] + ")";
                                    else
                                        if (i == Arraystypeid.Length - 1)
                                            strSTypeID = strSTypeID + "OR pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + Arraystypeid[i] + " OR STypeParent=" + Arraystypeid[i] + "))";
                                    else
                                        strSTypeID = strSTypeID + "OR pt.STypeID in (SELECT STypeID FROM tbSType where STypeID=" + Arraystypeid[i] + " OR STypeParent=" + Arraystypeid[i] + ")";
                                }

                            }
                        }

                         //加盟商查询
                        strSql.Append(@"
select KTypeName,PTypeBarCode,PTypeBarCode2,(SELECT SUM(ISNULL(St.InQty,.0))-SUM(ISNULL(St.OutQty,.0)) FROM tbStock St WHERE St.PTypeID=pt.PTypeID  " + strKTypeID + @") as PTypeOutNum from tbPType pt
inner join tbKType d on d.KTypeID='" + KTypeID_ + @"'
left join tbBarStock ss on ss.Barcode=pt.PTypeBarCode
" + strPTypeID + @" " + strSTypeID + @" AND pt.PTypeBarCode not in (SELECT PTypeBarCode FROM tbPType WHERE PTypeEditionID in ('S002-4222','S002-4859') and Deleted=0)
group by PTypeBarCode,PTypeBarCode2,pt.PTypeID,KTypeName
");
                        // Inside the subquery, ss refers to its own tbStockSotring and not to the
                        // outer tbBarStock join of the same name. The warehouse filter is
                        // therefore renamed to ss to reach tbStockSotring's KTypeID.
                        strSql.Append(@"
                                        Union all(
select KTypeName,PTypeBarCode,PTypeBarCode2,(SELECT SUM(ISNULL(ss.InQty,.0))-SUM(ISNULL(ss.OutQty,.0)) FROM tbStockSotring ss WHERE ss.PTypeID=pt.PTypeID " + strKTypeID.Replace("St.KTypeID", "ss.KTypeID") + @") as  PTypeOutNum from tbPType pt
inner join tbKType d on d.KTypeID='" + KTypeID_ + @"'
left join tbBarStock ss on ss.Barcode=pt.PTypeBarCode
" + strPTypeID + strSTypeID + @" AND PTypeBarCode in (SELECT PTypeBarCode FROM tbPType WHERE PTypeEditionID in ('S002-4222','S002-4859') and Deleted=0)
group by PTypeBarCode,PTypeBarCode2,pt.PTypeID,KTypeName)
");

                    } break;

            }

            // The assembled text goes to sql_table together with the empty table. Whatever table
            // it returns is passed back to the caller.
            myTable = stock.sql_table(strSql.ToString(), myTable);
            return myTable;
        }

        /// <summary>
        /// Normalises a comma-separated list of whole numbers. A blank string is returned
        /// unchanged, so the cases' own Trim check treats it as no category filter. Otherwise each
        /// piece is trimmed, parsed as a signed 64-bit integer with invariant culture and written
        /// back. For example, '007,-3' becomes '7,-3'. An empty or non-numeric piece throws
        /// FormatException, a value outside the long range throws OverflowException, and a null
        /// argument throws at the first Trim.
        /// </summary>
        private static string FormatIdList(string ids)
        {
            if (ids.Trim() == "") return ids;
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                long id = long.Parse(parts[i].Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
                // Writing back the parsed value instead of the raw piece drops whitespace, a plus
                // sign and leading zeros. Only digits and an optional minus sign reach the SQL.
                parts[i] = id.ToString(CultureInfo.InvariantCulture);
            }
            return string.Join(",", parts);
        }
    }
}
