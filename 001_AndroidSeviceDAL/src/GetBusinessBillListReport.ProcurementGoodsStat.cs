/*
 * Builds one batch of SQL text for a product statistics report over a date range, runs it through
 * the given DbHelperSQL's sql_table and returns the resulting DataTable. SqlEscape and SqlInList
 * prepare the incoming values first. The edition name then picks one of three query shapes, and
 * each shape pieces together user, warehouse, customer and subtype filters as string fragments.
 * The Num, BNum and ENum flags decide which user filters are added, and the user id "rootadmin"
 * bypasses them. A trailing product listing query is appended for every edition, so an edition
 * name that matches no case produces only that query.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using AndroidSevice.Common;
using AndroidSevice.Model;
using Maticsoft.DBUtility;
using System.Data.SQLite;
using System.Data.Common;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace AndroidSevice.DAL
{
    public partial class GetBusinessBillListReport
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil; null comes back as null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list into a quoted IN list, e.g. "K1, 'K2'" becomes "'K1','K2'".
        /// Null or blank input is returned unchanged, without quotes.
        /// </summary>
        private static string SqlInList(string value)
        {
            if (value == null || value.Trim() == "")
                return value;
            string[] items = value.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                // Strips quotes the caller already put around an item so it is not quoted twice:
                // "'K2'" becomes K2, is escaped, then wrapped again as 'K2'. A lone "'" is shorter
                // than 2 characters, so it is kept and escaped instead.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                    item = item.Substring(1, item.Length - 2);
                items[i] = "'" + SqlEscape(item) + "'";
            }
            return string.Join(",", items);
        }

        /// <summary>
        /// BTypeID_ and DTypeID_ do not appear in the SQL text. Num, BNum and ENum are only
        /// compared with "" and act as flags. j is the character count used in right() for the
        /// Number column and in LEFT() for the type prefix match.
        /// </summary>
        public DataTable GetProcurementGoodsStat(string EditionName, DbHelperSQL stock, string BeginDate, string EndDate, string PTypeID_, string BTypeID_, string ETypeID, string KTypeID_, string STypeID_, string DTypeID_, int j, string UserId, string Num, string BNum, string ENum)
        {
            DataTable dt = new DataTable();
            StringBuilder sb = new StringBuilder();
            string myYH = "", wheretj = "", wheretjB = "", wa = "";
            string wc = "";
            // Values placed between single quotes are escaped here. KTypeID_ and ETypeID go inside
            // IN(...), so they are rebuilt as quoted lists instead. A null STypeID_ stays null
            // after escaping and throws a NullReferenceException at the later ToString call.
            UserId = SqlEscape(UserId);
            PTypeID_ = SqlEscape(PTypeID_);
            BeginDate = SqlEscape(BeginDate);
            EndDate = SqlEscape(EndDate);
            STypeID_ = SqlEscape(STypeID_);
            KTypeID_ = SqlInList(KTypeID_);
            ETypeID = SqlInList(ETypeID);
            // Editions 1–8, 9–10 and 11–24 each append their own statement to sb. With no matching
            // case, sb holds only the trailing query built after the switch.
            switch (EditionName)
            {
                case "成本域1":
                case "成本域2":
                case "成本域3":
                case "成本域4":
                case "成本域5":
                case "成本域6":
                case "成本域7":
                case "成本域8":                
                    // For "rootadmin" both fragments become " AND 1=1 ", which changes no result,
                    // so the text around them still reads the same way. Other users get filters
                    // only when the matching flag is non-empty.
                    if (UserId == "rootadmin")
                    {
                        wheretj = " AND 1=1 ";
                        wheretjB = " AND 1=1 ";
                    }
                    else
                    {
                        // A non-empty ENum sets two fragments. wa is appended right after
                        // "Products.Number In", and wc is placed in GROUP BY as a quoted string
                        // literal that carries the @KuId parameter name.
                        if (ENum == "")
                            wc = "";
                        else
                        {
                            wa = "and dd.UserId = '" + UserId + "'";
                            wc = " and dd.ID=@KuId";
                        }

                        // Num adds a users.id filter. BNum adds a users.UserName filter, and when
                        // Num is also set it adds the b.UserID = users.id join condition as well.
                        if (Num == "")
                            wheretj = "";
                        else
                            wheretj = "and users.id='" + UserId + "'";

                        if (BNum == "")
                            wheretjB = "";
                        else if (Num == "")
                            wheretjB = " and users.UserName='" + UserId + "'";
                        else
                            wheretjB = " and users.id=b.UserID and users.UserName='"
                                + UserId + "'";
                    }

                    string strTypeID = "";

                    // Builds a subtype condition on dq.STypeID. Blank input adds nothing.
                    if (STypeID_.ToString().Trim() == "")
                        strTypeID = "";
                    else
                    {
                        // With several items the conditions are OR-ed inside parentheses, e.g.
                        // "A,B" gives " and (dq.STypeID='A'  or dq.STypeID='B' )". A single item
                        // uses the whole string. Items are not trimmed, so a space after a comma
                        // stays inside the quotes.
                        string[] aSTypeID = STypeID_.Split(',');
                        if (aSTypeID.Length == 1)
                            strTypeID = " and dq.STypeID='" + STypeID_ + "' ";
                        else
                        {
                            for (int i = 0; i < aSTypeID.Length; i++)
                            {
                                if (i == 0)
                                    strTypeID = strTypeID + " and (dq.STypeID='" + aSTypeID[i] + "' ";
                                else if (i == (aSTypeID.Length - 1))
                                    strTypeID = strTypeID + " or dq.STypeID='" + aSTypeID[i] + "' )";
                                else
                                    strTypeID = strTypeID + " or dq.STypeID='" + aSTypeID[i] + "' ";
                            }
                        }
                    }

                    // myYH is always empty, so Remark and DepartmentName come out as empty-string
                    // columns. 'Products.TypeID' is a string literal, not the column's value.
                    sb.Append(" select Products.Id as ProductsId,'" + myYH + "' ");
                    sb.Append(" as Remark,'Products.TypeID','" + myYH + "' ");
                    sb.Append(" as DepartmentName");
                    sb.Append(",ProductsTypes.TypeName as types");
                    // Number is PTypeID_, a dash, then right(j concatenated with 1+row number, j).
                    // For PTypeID_ "01", j = 3 and the first row: '3'+'2' = '32', and right('32',
                    // 3) keeps '32', giving "01-32".
                    sb.Append(",'" + PTypeID_ + "'+'-'+right('"+j+"'+convert(nvarchar(1000),1+(ROW_NUMBER() OVER (order by Products.Id))),'"+j+"') as Number ");
                    sb.Append(",ProductsTypes.Id as TypeId");
                    sb.Append(",(ClientWebID_Wap.dbo.Product.ProductName) as ProductName ");
                    sb.Append(",DW.Number as DW ");
                    sb.Append(" ,(ClientWebID_Wap.dbo.Product.Price1) as PriceForTodayCurrency ");
                    sb.Append(",MieInfo.Num as RemarkID");
                    sb.Append(" ,MieInfo.Num as MieInfoID");
                    sb.Append("  from Products as Products");
                    sb.Append(" inner join ProductsTypes as ProductsTypes");
                    sb.Append(" on Products.TypeID=ProductsTypes.Id");
                    sb.Append("  LEFT JOIN Unit AS DW ON	Products.Unitid = DW.Id ");
                    sb.Append(" inner join ClientWebID_Wap.dbo.Product ");
                    sb.Append(" on ClientWebID_Wap.dbo.Product.ProductID =Products.Number ");
                    sb.Append(" LEFT join MieInfo as MieInfo");
                    sb.Append(" on MieInfo.Id=Products.XM");
                    // Limits products to type PTypeID_ itself or its direct children in Types. The
                    // inner join on dq drops products with no dq rows.
                    sb.Append(" inner join dq as dq on dq.ItemNo=Products.Number WHERE  Products.TypeID ");
                    sb.Append("  IN (SELECT Id FROM Types ");
                    sb.Append("   WHERE (parentID = '" + PTypeID_ + "') UNION");
                    sb.Append("   SELECT Id FROM Types AS Types_2 WHERE (Id = '" + PTypeID_ + "')) ");
                    sb.Append("   AND Number IN (SELECT ItemNo FROM dq WHERE");
                    // The dq subquery keeps only rows with CheckOK = 100, followed by the user
                    // filter and the subtype condition.
                    sb.Append(" dq.CheckOK = 100" + wheretj + strTypeID);
                    sb.Append("   AND dq.Date BETWEEN '" + BeginDate + "'");
                    sb.Append(" AND '" + EndDate + "' " + wheretjB + " "); //人员筛选
                    // The warehouse and customer lists come from SqlInList, so each id is already
                    // quoted.
                    sb.Append("   And dq.KuHouID in(" + KTypeID_ + ") "); //仓库筛选
                    sb.Append(" And Products.Number In " + wa + " ");
                    sb.Append("   and  dq.CustomerId in(" + ETypeID + ") and dq.TypeID='"
                        + PTypeID_ + "'') GROUP BY  ");
                    // The grouping key is a CASE that yields '0' when the type id equals PTypeID_,
                    // '1' when its first j characters equal PTypeID_, and '-1' otherwise, joined
                    // with Products.Id.
                    sb.Append(" 'ProductsTypes.Id = '" + PTypeID_ + "' THEN '0' WHEN LEFT(ProductsTypes.Id,"+j+")");
                    sb.Append(" = '" + PTypeID_ + "' THEN '1'  ELSE '-1'End+Products.Id ");
                    sb.Append(",Products.Id,MieInfo.Num,Products.ProductName ");
                    sb.Append(" ,ProductsTypes.TypeName,ProductsTypes.Id ");
                    sb.Append(" ,ClientWebID_Wap.dbo.Product.ProductName");
                    sb.Append(",'" + wc + "',Products.Number");
                    sb.Append(",ClientWebID_Wap.dbo.Product.Price1,DW.Number ,ProductsTypes.Num ");
                    // Rows are ordered by that same CASE value, then by ProductsTypes.Num, product
                    // id and name.
                    sb.Append(" ORDER BY CASE WHEN ProductsTypes.Id = '" + PTypeID_ + "' THEN '0' WHEN");
                    sb.Append(" LEFT(ProductsTypes.Id,"+j+") = '" + PTypeID_ + "' THEN '1'  ELSE '-1' ");
                    sb.Append(" End ,ProductsTypes.Num,Products.Id,Products.ProductName ;");
                    break;
                // Editions 9 and 10 keep the same user and ENum fragment logic. Their user filter
                // joins a.UserID rather than b.UserID, and the query text places only wheretj
                // after the date range.
                case "成本域9":
                case "成本域10":
                    if (UserId == "rootadmin")
                    {
                        wheretj = " AND 1=1";
                        wheretjB = " AND 1=1";
                    }
                    else
                    {
                        if (Num == "")
                            wheretj = "";
                        else
                            wheretj = " and users.id='" + UserId + "'";

                        if (BNum == "")
                            wheretjB = "";
                        else if (Num == "")
                            wheretjB = " and users.UserName='" + UserId + "'";
                        else
                            wheretjB = " and a.UserID=users.id and users.UserName='" + UserId + "'"; //人员筛选

                        if (ENum == "")
                            wc = "";
                        else
                        {
                            wa = "and dd.UserId = '" + UserId + "'";
                            wc = " and dd.ID=@KuId";
                        }
                    }

                    string strTypeID2 = "";

                    // Same subtype OR-group construction as editions 1–8, held in a separate
                    // variable.
                    if (STypeID_.ToString().Trim() == "")
                        strTypeID2 = "";
                    else
                    {
                        string[] aSTypeID = STypeID_.Split(',');
                        if (aSTypeID.Length == 1)
                            strTypeID2 = " and dq.STypeID='" + STypeID_ + "' ";
                        else
                        {
                            for (int i = 0; i < aSTypeID.Length; i++)
                            {
                                if (i == 0)
                                    strTypeID2 = strTypeID2 + " and (dq.STypeID='" + aSTypeID[i] + "' ";
                                else if (i == (aSTypeID.Length - 1))
                                    strTypeID2 = strTypeID2 + " or dq.STypeID='" + aSTypeID[i]+"' )";
                                else
                                    strTypeID2 = strTypeID2 + " or dq.STypeID='" + aSTypeID[i] + "' ";
                            }
                        }
                    }

                    sb.Append(" select Products.Id as ProductsId,'" + myYH + "' ");
                    sb.Append(" as Remark,'Products.TypeID','" + myYH + "' ");
                    sb.Append(" as DepartmentName");
                    sb.Append(",ProductsTypes.TypeName as types");
                    sb.Append(",'" + PTypeID_ + "'+'-'+right('"+j+"'+convert(nvarchar(1000),1+(ROW_NUMBER() OVER (order by Products.Id))),'"+j+"') as Number ");
                    sb.Append(",ProductsTypes.Id as TypeId");
                    sb.Append(" ,'' as b1  ");
                    sb.Append(" ,'' as b2  ");
                    sb.Append(" ,dataTable.number as number  ");
                    // idsort numbers rows by the minimum isdetailed in descending order, then by
                    // CurDate. CountNum counts CurDate values per group.
                    sb.Append(" ,ROW_NUMBER() OVER (ORDER BY min(dataTable.isdetailed) desc ,CurDate) as idsort  ");
                    sb.Append(" ,convert(date, min(DataTime)) as CurDate  ");
                    sb.Append(" ,'' AS DepartmentNAME  ");
                    sb.Append(" ,count(CurDate) AS CountNum');");
                    // The batch includes an exec statement that updates DepartmentNAME in the
                    // temporary table #table_dataTable for rows where CountNum is 1.
                    sb.Append(" exec('update #table_dataTable set DepartmentNAME='''+DepartmentNAME+'''  where '+CountNum+'=1 ' )");
                    sb.Append(" dataTable=dataTable.append('" + PTypeID_ + "'+'-'+right('"+j+"'+convert(nvarchar(1000),1+(ROW_NUMBER() OVER (order by Products.Id))),'"+j+"') as Number ");
                    sb.Append(",ClientWebID_Wap.dbo.Product.ProductName as ProductName ");
                    sb.Append(",DW.Number as DW ");
                    // Per product group, stock figures take the maximum BadHouseAmount. Inbound
                    // and sales quantities and money are summed.
                    sb.Append(",max(dq.BadHouseAmount) as KuCun ");
                    sb.Append(",max(dq.BadHouseAmount) as AllAmount ");
                    sb.Append(",sum(dq.TempAmount) as QTKuCun ");
                    sb.Append(",sum(dq.LibraryAmount) as RK ");
                    sb.Append(",sum(dq.LibraryMoney) as RKJinE ");
                    // Average prices are money sums divided by quantity sums, with no zero check
                    // in this branch.
                    sb.Append(",sum(dq.LibraryMoney)/sum(dq.LibraryAmount) as RKAvgPrice ");
                    sb.Append(" ,dq.LibraryMoney as RKPriceScale ");
                    sb.Append(",sum(dq.BillAmount) as XS ");
                    sb.Append(",sum(dq.Money) as XSJinE ");
                    sb.Append(",sum(dq.Money)/sum(dq.BillAmount) as XSAvgPrice ");
                    sb.Append(",sum(dq.ZhiamountAll) as ZS,sum(dq.Zhimoney) as ZSJinE ");
                    // Closing quantity is BadHouseAmount plus inbound, minus billed and minus
                    // BadAmounts, summed per group. KCAmount_Old, KCAmount and KCAmount2 all use
                    // this expression.
                    sb.Append(",sum(dq.BadHouseAmount+dq.LibraryAmount-dq.BillAmount-dq.BadAmounts) as KCAmount_Old  ");
                    sb.Append(",sum(dq.BadHouseAmount+dq.LibraryAmount-dq.BillAmount-dq.BadAmounts) as KCAmount  ");
                    sb.Append(",sum(dq.BadHouseAmount+dq.LibraryAmount-dq.BillAmount-dq.BadAmounts) as KCAmount2  ");
                    // SunYi is sales money minus inbound money minus CostTaxMoney, summed.
                    sb.Append(",sum(dq.Money-dq.LibraryMoney-dq.CostTaxMoney) as SunYi ");
                    sb.Append(",sum(dq.BillTaxRateMoney) as Tax,dq.BillPriceBanlance BillPriceBanlance ");
                    sb.Append(",sum(dq.BillTaxRateMoney) as Taxx ");
                    sb.Append(",sum(dq.BadAmount) as TSSL ");
                    sb.Append(",dq.BdAmountMoney as TSJZ ");
                    sb.Append(",MieInfo.Num as RemarkID ");
                    sb.Append(",MieInfo.Num as MieInfoID ");
                    sb.Append("  from Products as Products");
                    sb.Append(" inner join ProductsTypes as ProductsTypes");
                    sb.Append(" on Products.TypeID=ProductsTypes.Id");
                    sb.Append("  LEFT JOIN Unit AS DW ON	Products.Unitid = DW.Id ");
                    sb.Append(" inner join ClientWebID_Wap.dbo.Product ");
                    sb.Append(" on ClientWebID_Wap.dbo.Product.ProductID =Products.Number ");
                    sb.Append(" LEFT join MieInfo as MieInfo");
                    sb.Append(" on MieInfo.Id=Products.XM");
                    // dq is left-joined here, but the WHERE conditions on dq.Date, KuHouID and
                    // CustomerId still require matching dq rows.
                    sb.Append(" left join dq as dq on dq.ItemNo=Products.Number WHERE  Products.TypeID ");
                    sb.Append("  IN (SELECT Id FROM Types ");
                    sb.Append("   WHERE (parentID = '" + PTypeID_ + "') UNION");
                    sb.Append("   SELECT Id FROM Types AS Types_2 WHERE (Id = '" + PTypeID_ + "')) ");
                    sb.Append("   And dq.Date BETWEEN '" + BeginDate + "'");
                    sb.Append(" AND '" + EndDate + "' " + wheretj + " " + strTypeID2 +" "); //人员筛选
                    sb.Append("   AND dq.KuHouID in(" + KTypeID_ + ") "); //仓库筛选
                    sb.Append(" And Products.Number In " + wa + " ");
                    sb.Append("   and  dq.CustomerId in(" + ETypeID + ") and dq.TypeID='" + PTypeID_
                        + "' ");
                    sb.Append(" GROUP BY  CASE WHEN ProductsTypes.Id = '" + PTypeID_ + "' THEN '0' WHEN LEFT(ProductsTypes.Id,"+j+")");
                    sb.Append(" = '" + PTypeID_ + "' THEN '1'  ELSE '-1' End+Products.Id ");
                    sb.Append(",Products.Id,MieInfo.Num,Products.ProductName ");
                    sb.Append(",ProductsTypes.TypeName,ProductsTypes.Id ");
                    sb.Append(" ,ClientWebID_Wap.dbo.Product.ProductName ");
                    sb.Append(",'" + wc + "' ");
                    sb.Append(",Products.Number ");
                    sb.Append(" ,dq.BillPriceBanlance ");  //结算价格
                    sb.Append(",DW.Number ");
                    sb.Append(",dataTable.number");
                    sb.Append(",dq.BadHouseAmount");
                    sb.Append(",dq.BadHouseAmount");
                    sb.Append(",dq.LibraryMoney");
                    sb.Append(",dq.LibraryMoney");
                    sb.Append(",ProductsTypes.Num,Products.Id,Products.ProductName ");
                    sb.Append(" ORDER BY CASE WHEN ProductsTypes.Id = '" + PTypeID_ + "' THEN '0' WHEN");
                    sb.Append(" LEFT(ProductsTypes.Id,"+j+") = '" + PTypeID_ + "' THEN '1'  ELSE '-1' ");
                    sb.Append(" End ,ProductsTypes.Num,Products.Id,Products.ProductName");
                    // After the main select, Remark in dataTable is set to the minimum
                    // DepartmentName from #table_dataTable rows with CountNum = 2, sort = 0 and
                    // TypeId = PTypeID_. All of dataTable is then selected.
                    sb.Append("  update dataTable set Remark=( select MIN(DepartmentName)");
                    sb.Append(" \t from #table_dataTable where CountNum=2");
                    sb.Append(" and sort=0 and TypeId='" + PTypeID_ + "');");
                    sb.Append(" select * from dataTable;");
                    break;
                // Editions 11–24 add a second user filter on alias u (wheretj2) next to the
                // CheckOk condition. The ENum fragments use alias o and the @KuId2 parameter name
                // instead of dd and @KuId.
                case "成本域11":
                case "成本域12":
                case "成本域13":
                case "成本域14":
                case "成本域15":
                case "成本域16":
                case "成本域17":
                case "成本域18":
				case "成本域19":
				case "成本域20":
				case "成本域21":
				case "成本域22":
				case "成本域23":
				case "成本域24":
				    string wheretj2 = "";
                    if (UserId == "rootadmin")
                    { 
                        wheretj = " AND 1=1";
                        wheretjB = " AND 1=1";
                    }
                    else
                    {
                        if (Num == "")
                            wheretj = "";
                        else
                        {
                            wheretj = " and users.id='" + UserId + "'";
                            wheretj2 = " and u.id='" + UserId + "'";
                        }

                        if (BNum == "")
                            wheretjB = "";
                        else if (Num == "")
                            wheretjB = " and users.UserName='" + UserId + "'";
                        else
                            wheretjB = " and b.UserID=users.id and users.UserName='" + UserId
                                    + "'"; //人员筛选
                        if (ENum == "")
                            wc = "";
                        else
                        {
                            wa = "and o.UserId = '" + UserId + "'";
                            wc = " and o.ID=@KuId2";
                        }
                    }

                    sb.Append(" select Products.Id as ProductsId,'" + myYH + "' ");
                    sb.Append(" as Remark,'Products.TypeID','" + myYH + "' ");
                    sb.Append(" as DepartmentName");
                    sb.Append(",ProductsTypes.TypeName as types");
                    sb.Append(",'" + PTypeID_ + "'+'-'+right('"+j+"'+convert(nvarchar(1000),1+(ROW_NUMBER() OVER (order by Products.Id))),'"+j+"') as Number ");
                    sb.Append(",ProductsTypes.Id as TypeId");
                    sb.Append(" ,'' as b1  ");
                    sb.Append(" ,'' as b2  ");
                    sb.Append(" ,dt.Number as number  ");
                    // idsort orders by the minimum isdetailed in descending order, then by
                    // ClientNames. CountNum counts ClientNames per group, and the exec update
                    // below branches on CountNum = 2.
                    sb.Append(" ,ROW_NUMBER() OVER (ORDER BY min(dt.isdetailed) desc ,ClientNames) as idsort  ");
                    sb.Append(" ,ClientNames  ");
                    sb.Append(" ,ClientTypeNames  ");
                    sb.Append(" ,DepARTmentName AS kindUitName  ");
                    sb.Append(" ,'' as DepartmentNAME  ");
                    sb.Append(" ,count(ClientNames) AS CountNum');");
                    // The exec statement rewrites DepartmentNAME in #table_dataTable, joining
                    // ConvertColName and kindUitName when CountNum is 2.
                    sb.Append(" exec('update #table_dataTable set DepartmentNAME=CASE WHEN CountNum =2 THEN '''+ConvertColName+'''+'''+kindUitName+''' ELSE '+ConvertColName+' END');");
                    sb.Append(" dataTable=dataTable.append('" + PTypeID_ + "'+'-'+right('"+j+"'+convert(nvarchar(1000),1+(ROW_NUMBER() OVER (order by Products.Id))),'"+j+"') as Number ");
                    sb.Append(",ClientWebID_Wap.dbo.Product.ProductName ");
                    sb.Append(",DW.Number as DW ");
                    // Stock columns use MAX or MIN of the dq amounts. The quantity and money sums
                    // are rounded to 6 decimals. The *2 columns carry the per-group maximum
                    // alongside each sum.
                    sb.Append(",MAX(dq.BadHouseAmount) as KC ");
                    sb.Append(",sum(dq.TempAmount) as ZKC ");
                    sb.Append(",MIN(dq.OldLibraryAmount)as QMKC ");
                    sb.Append(",Round(SUM(dq.LibraryAmount), 6) as RK ");
                    sb.Append(",max(dq.LibraryAmount) as RK2 ");
                    sb.Append(",Round(SUM(dq.LibraryMoney), 6) as RKJE ");
                    sb.Append(",max(dq.LibraryMoney) as RKJE2 ");
                    sb.Append(",Round(SUM(dq.BillAmount), 6) as CK ");
                    sb.Append(",max(dq.BillAmount)as CK2 ");
                    sb.Append(",Round(SUM(dq.Money), 6) as CKJE ");
                    sb.Append(",max(dq.Money) as CKJE2 ");
                    sb.Append(",'-' as BDKC ");
                    sb.Append(",'-' as BDKCJE ");
                    sb.Append(",'' as JCQ ");
                    sb.Append(",'' as JCQJE ");
                    sb.Append(",'' as JCQ ");
                    sb.Append(",Round(SUM(dq.BillTaxRateMoney), 6) as JCQJE ");
                    // TLE is rounded sales money minus rounded inbound money minus rounded
                    // CostTaxMoney.
                    sb.Append(",(Round(SUM(dq.Money), 6) - Round(SUM(dq.LibraryMoney), 6) - Round(SUM(dq.CostTaxMoney), 6)) as TLE ");
                    sb.Append(",Round(SUM(dq.BadAmount), 6) as TSSL ");
                    sb.Append(",Round(SUM(dq.BadAmounts), 6) as TSJE ");
                    sb.Append(",Round(SUM(dq.BillTaxRateMoney), 6) as Tax ");
                    sb.Append(",Round(SUM(dq.CostTaxMoney), 6) as Txx ");
                    // NULLIF turns a zero sum into NULL and ISNULL then makes the divisor 1, so a
                    // zero quantity returns the money sum itself, e.g. money 50 over quantity 0
                    // gives 50. HJBL and MLL use the same sales-over-inbound-money ratio.
                    sb.Append(",Round(SUM(dq.LibraryMoney) / ISNULL(NULLIF (SUM(dq.LibraryAmount), 0),1), 6) as dj ");
                    sb.Append(",Round(SUM(dq.Money) / ISNULL(NULLIF(SUM(dq.BillAmount), 0), 1), 6) as xsdj ");
                    // CBSR divides the sum of tax money plus inbound quantity by the sum of billed
                    // plus inbound quantity, with the same zero guard.
                    sb.Append(",Round(SUM(dq.BillTaxRateMoney + dq.LibraryAmount) / ISNULL(NULLIF(SUM(dq.BillAmount + + dq.LibraryAmount), 0), 1),6) as CBSR ");
                    sb.Append(",Round(SUM(dq.Money) / ISNULL(NULLIF(SUM(dq.LibraryMoney), 0), 1), 6) as HJBL ");
                    sb.Append(",Round(SUM(dq.Money) / ISNULL(NULLIF(SUM(dq.LibraryMoney), 0), 1), 6) as MLL ");
                    sb.Append(",MieInfo.Num as RemarkID ");
                    sb.Append(",MieInfo.Num as MieInfoID ");
                    sb.Append(",'' as XPBH ");
                    sb.Append(" from Products as Products");
                    sb.Append(" inner JOIN ProductsTypes as ProductsTypes");
                    sb.Append(" on Products.TypeID=ProductsTypes.Id");
                    sb.Append("  LEFT JOIN Unit AS DW ON	Products.Unitid = DW.Id ");
                    sb.Append(" inner join ClientWebID_Wap.dbo.Product ");
                    sb.Append(" on ClientWebID_Wap.dbo.Product.ProductID =Products.Number ");
                    sb.Append(" LEFT join MieInfo as MieInfo");
                    sb.Append(" on MieInfo.Id=Products.XM");
                    sb.Append(" LEFT join dq as dq on dq.ItemNo=Products.Number ");
                    sb.Append(" where Products.TypeID IN ");
                    sb.Append(" (SELECT Id FROM Types WHERE (parentID = '" + PTypeID_
                            + "') UNION SELECT Id FROM Types AS Types_2 WHERE (Id = '"
                            + PTypeID_ + "'))");
                    // The date range uses BETWEEN, so both BeginDate and EndDate are included.
                    sb.Append(" And dq.Date  BETWEEN '" + BeginDate + "' AND '" + EndDate
                            + "' " + wheretj + ""); //人员筛选
                    // Besides the warehouse list, only dq rows with SourceTypeID 91 or 92 are
                    // kept.
                    sb.Append(" AND dq.KuHouID  in(" + KTypeID_ + ") and SourceTypeID in (91,92)"); //仓库筛选
                    sb.Append(" And Products.Number In " + wa + " ");
                    // Rows need a non-null CorpName, a customer in ETypeID, CheckOk = 100 and
                    // dq.TypeID equal to PTypeID_.
                    sb.Append(" AND dq.CorpName IS NOT NULL and  dq.CustomerId in (" + ETypeID
                            + ") and  dq.CheckOk = 100" + wheretj2 + " and dq.TypeID= '" + PTypeID_
                            + "'");
                    sb.Append(" GROUP BY CASE WHEN ProductsTypes.Id = '" + PTypeID_ + "'");
                    sb.Append(" THEN '0' WHEN LEFT(ProductsTypes.Id,"+j+")  = '" + PTypeID_ + "' THEN ");
                    sb.Append(" '1'  ELSE '-1'");
                    sb.Append(" End +Products.Id,Products.Id,MieInfo.Num,Products.ProductName");
                    sb.Append(",ProductsTypes.TypeName");
                    sb.Append(",ProductsTypes.Id");
                    sb.Append(" ,ClientWebID_Wap.dbo.Product.ProductName");
                    sb.Append(",'" + wc + "'");
                    sb.Append(",Products.Number");
                    // The grouping also includes dq.CorpName and dq.KindUitName, so one product
                    // can yield a row per corporation and kind.
                    sb.Append(",dq.CorpName");
                    sb.Append(",dq.KindUitName");
                    sb.Append(",DW.Number");
                    sb.Append(",ProductsTypes.Num");
                    sb.Append(",Products.Id,Products.ProductName");
                    sb.Append("  ORDER BY CASE WHEN ProductsTypes.Id = '" + PTypeID_ + "'");
                    sb.Append(" THEN '0' WHEN LEFT(ProductsTypes.Id,"+j+") = '" + PTypeID_ + "' THEN '1'");
                    sb.Append(" ELSE '-1'  End,ProductsTypes.Num,Products.Id,Products.ProductName ;");
                    break;
            }
            // Appended after every edition's statement. It lists every product with its unit and
            // MieInfo number, with no WHERE clause, and fills the statistic columns with 0, '-' or
            // ''. Its Number uses the same right() formula, ordered by Id.
            sb.Append(" SELECT Id as ProductsId,'" + myYH + "'");
            sb.Append(" as Remark,'Products.TypeID','" + myYH + "' as DepartmentName,'" + PTypeID_ + "'+'-'+right('"+j+"'+convert(nvarchar(1000),1+(ROW_NUMBER() OVER (order by Id))),'"+j+"') as Number,");
            sb.Append(" ProductName as ProductName");
            sb.Append(" ,DW.Number as DW");
            sb.Append(" ,0 as KC ,0 as ZKC ,0 as QMKC ");
            sb.Append(" ,0 as HJKC");
            sb.Append(" ,0 as RK_Num ,0 as RK_Money ,0 as RK_Price");
            sb.Append(" ,0 as CK_Num ,0 as CK_Money ,0 as CK_Price");
            sb.Append(" ,'-' as BDKC ,'-' as BDKCJE ,'' as JCQ");
            sb.Append(" ,'' as JCQJE ,0 as TLE ,0 as TSSL,0 as TSJE ,0 as Tax");
            sb.Append(" ,0 as TaxJine ,0 as CBSR");
            sb.Append(" ,0 as HJBL ,0 as MLL");
            sb.Append(" ,MieInfo.Num as RemarkID ,MieInfo.Num as MieInfoID ");
            sb.Append(" ,'' as XPBH from Products as Products");
            sb.Append(" LEFT JOIN Unit AS DW ON	Products.Unitid = DW.Id ");
            sb.Append(" LEFT join MieInfo as MieInfo");
            sb.Append(" on MieInfo.Id=Products.XM");
            // The whole batch goes to sql_table together with the empty dt, and whatever table it
            // yields is returned.
            return stock.sql_table(sb.ToString(), dt);

        }
    }
}
