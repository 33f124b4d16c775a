/*
 * Builds one SQL statement for a bill code, runs it through the supplied DbHelperSQL and returns
 * up to 100 detail rows summed per product. The cleaned Vchcode is pasted onto table names, so
 * each code reads its own set of per-code tables. The statement has two SELECTs joined by UNION
 * ALL: the first reads the XiaoSend/XSSend tables, and the second reads the XSSendItemYun tables
 * with quantities and amounts negated. The edition name only picks a switch branch, and both
 * branches build the same text.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{
    public partial class GetSaleDetailReport
    {
        /// <summary>
        /// Returns whatever stock.sql_table gives back for the built text. EditionName only steers
        /// the switch, and Vchcode becomes part of table names rather than a parameter value.
        /// </summary>
        public DataTable GetFZFZGetBillCourseDetail(DbHelperSQL stock, string EditionName, string Vchcode)
        {
            // This empty table is handed to sql_table at the end, and its return value replaces
            // it.
            DataTable res = new DataTable();
            StringBuilder str = new StringBuilder();
            // Strips every character that is not an ASCII letter, digit or underscore before the
            // value is joined into table names. For example, "12-3;x" becomes "123x", so the first
            // source table becomes XiaoSend00123x. A null Vchcode becomes empty, which leaves bare
            // names such as XiaoSend00 and XSSendItemYun.
            Vchcode = Regex.Replace(Vchcode ?? string.Empty, "[^0-9A-Za-z_]", string.Empty);
            // An EditionName that is not listed, including null, falls through to the default
            // branch.
            switch (EditionName)
            {
                case "京东版":
                case "三寻版":
                case "苏宁版":
                case "国美版":
                case "华为版":
                case "测试版":
                case "老掌柜个性版":
                case "大黑马版":
                case "夜鹰重启版":
                case "苹果版":
                case "凯歌版":
                    #region [ ]工业
                    // The first SELECT is capped by top (50) and the second by top(50), so the
                    // combined result holds at most 100 rows. DISTINCT applies only to this first
                    // SELECT.
                    str.Append("select DISTINCT top (50) Pubitem.ItemName,ltrim(Photo.ProCode) ProCode,Feng.ItemName as Feng,Feng.BatchNumber as Feng2,Pin.ItemName as BrandName,Pack.ItemName as PackTypeName, ");
                    str.Append(" Factory.FactoryName,co.NewCountry as Country,Attribute.ItemName as AttributeName,convert(decimal(18,6),Fine.TaxPrice) as TaxPrice,Convert(decimal(18,2),Fine.Discount) as Discount,isnull(fw.PrintCode,Photo.ProCode) as PrintCode,pubitem.ItemImgURL, ");
                    // The marketid test leaves suppclientname empty below 109, and the Provider
                    // join further down also requires billto above 109. my_key ranks the grouped
                    // rows by summed quantity, highest first, and ties share a rank: sums 10, 10
                    // and 4 give ranks 1, 1 and 3. Each SELECT in the UNION ALL ranks its own rows
                    // separately.
                    str.Append("	case when chu.marketid < 109 then '' else sup.clientname end as suppclientname,convert(decimal(18,3),sum(ChuVar.ItemQty)) as ItemQty ,isnull(check1.checkid,0) as checkid,isnull(check1.isCheck,0) as isCheck,isnull(check1.Remark,'') as Remark ,rank() over(order by sum(ChuVar.itemQty) desc) as my_key from  ( SELECT ItemFrom,VchCode,ItemCode,Itemqty,ItemTaxAmount,DiscountRate FROM XiaoSend00" + Vchcode + " (NOLOCK)  ");
                    // UNION ALL keeps duplicate rows from the two per-code tables, so a line
                    // present in both is counted twice in sum(ItemQty).
                    str.Append("UNION ALL SELECT ItemFrom,VchCode,ItemCode,Itemqty,ItemTaxAmount,DiscountRate FROM XiaoSendSend00" + Vchcode);
                    // Each quantity row must match an XSSendItem00 row on ItemFrom, VchCode and
                    // ItemCode, and the join uses the UQ_Photo_Vchitem index hint. If that index
                    // is missing or renamed, SQL Server rejects the statement.
                    str.Append(") ChuVar INNER JOIN XSSendItem00" + Vchcode + " as Photo with (index=UQ_Photo_Vchitem) on(ChuVar.ItemFrom=Photo.itemfrom and ChuVar.VchCode=Photo.VchCode and Chuvar.Itemcode=Photo.itemcode) ");
                    // This inner join acts only as a filter: it adds no columns, but it drops any
                    // line that has no matching XSSendItemSend00 row.
                    str.Append("INNER JOIN (select ItemFrom,VchCode,ItemCode from XSSendItemSend00" + Vchcode+ ") XSSendItemSend on (ChuVar.ItemFrom=XSSendItemSend.itemfrom and ChuVar.VchCode=XSSendItemSend.VchCode and Chuvar.Itemcode=XSSendItemSend.itemcode)");
                    // Price and discount come from StockItem rows with BillKind 27 or 34, matched
                    // through Shibillid and Shiitemid. Because this is a LEFT JOIN, lines without
                    // such a row keep null TaxPrice and Discount.
                    str.Append("INNER JOIN XSSend00" + Vchcode + "  (nolock) AS chu ON ChuVar.ItemFrom=chu.ItemFrom AND ChuVar.vchcode=chu.vchcode LEFT JOIN StockItem as Fine WITH(ForceSeek,index(StockItemiditembillidbillid))  ON (Fine.billid= Photo.Shibillid and Fine.itemId=Photo.Shiitemid) AND Fine.BillKind in (27,34) ");
                    // ISNULL turns a missing newdirect into an empty Country, but a line with no
                    // StockItemAddon row at all still gets null.
                    str.Append("Left Join Provider sup on(chu.clientid=sup.clientid and chu.billto >109) Left Join (select itemid,billid,ISNULL(newdirect,'') as NewCountry from StockItemAddon (nolock) )as co on (Fine.itemId=co.itemId and Fine.BillId=co.billId) ");
                    str.Append("LEFT JOIN PubCargoInfo AS pubitem (nolock) ON pubitem.itemCode=Fine.itemCode LEFT JOIN placeinfo sale (nolock) on(ChuVar.itemfrom=sale.itemid) ");
                    // When no CheckItemGZ row matches, the isnull calls in the select list give
                    // checkid 0, isCheck 0 and an empty Remark.
                    str.Append("left join CheckItemGZ check1 on(check1.vchcode=Photo.VchCode and check1.ItemFrom=Photo.itemfrom)");
                    // PrintCode falls back to ProCode when no FrontWorkBarInfoGZ row matches both
                    // ProCode and batch_code.
                    str.Append("left join FrontWorkBarInfoGZ as fw on(Photo.ProCode=fw.ProCode and fw.BatchNumber=Photo.batch_code) ");
                    // The WHERE test on sale.isCancelled drops rows with no matching placeinfo
                    // row, because a null value fails the equality check. Grouping includes
                    // MarketId, client name and the check fields, so one ProCode can yield several
                    // rows when those values differ.
                    str.Append(" WHERE chu.BillKind=37 and sale.isCancelled=0 group by Photo.ProCode,Feng.ItemName,Feng.BatchNumber,Pin.ItemName,Pack.ItemName,Factory.FactoryName,co.NewCountry,Attribute.ItemName, 	");
                    str.Append("	Fine.TaxPrice,Fine.Discount,pubitem.ItemName,fw.PrintCode,Photo.ProCode,pubitem.ItemImgURL,isnull(check1.checkid,0), ");
                    str.Append("	isnull(check1.isCheck,0),isnull(check1.Remark,''),chu.MarketId,sup.clientname");
                    // The second SELECT has the same column list and order as the first, which
                    // UNION ALL requires. Any column added or moved in one SELECT must also change
                    // in the other.
                    str.Append("	union all select top(50) Pubitem.ItemName,ltrim(Photo.ProCode) ProCode,Feng.ItemName as Feng,Feng.BatchNumber as Feng2,Pin.ItemName as BrandName,Pack.ItemName as PackTypeName, ");
                    str.Append("	Factory.FactoryName,co.NewCountry as Country,Attribute.ItemName as AttributeName,convert(decimal(18,6),Fine.TaxPrice) as TaxPrice,convert(decimal(18,2),Fine.Discount) as Discount,isnull(fw.PrintCode,Photo.ProCode) as PrintCode,pubitem.ItemImgURL,");
                    str.Append("	case when chu.marketid < 109 then '' else sup.clientname end as suppclientname,convert(decimal(18,3),sum(ChuVar.ItemQty)) as ItemQty,isnull(check1.checkid,0) as checkid,");
                    str.Append("	isnull(check1.isCheck,0) as isCheck,isnull(check1.Remark,'') as Remark,rank() over(order by sum(ChuVar.itemQty) desc) as my_key from  ( ");
                    // Yun rows get Itemqty and ItemTaxAmount multiplied by -1, so lines of 5 and 2
                    // sum to -7. VchCode is suffixed with 'Y' here and YunZVchCode is built the
                    // same way inside chuvar1, so the two match only when the ItemCode also
                    // matches. chuvar1 reaches StockItem through the XSSendItem00 line named by
                    // PVchCode and Pitemcode in XSStockItemMap.
                    str.Append(" SELECT (VchCode+'Y') as VchCode,ItemCode,Itemqty*-1 as Itemqty,ItemTaxAmount*-1 as ItemTaxAmount,DiscountRate FROM XSSendItemYun" + Vchcode + "  (NOLOCK) ) ChuVar inner join  (SELECT SPM.VchCode,spitem.ItemCode,(SPM.VchCode+'Y') as YunZVchCode,sendbillid,Fine.BillCustomerId,Fine.ItemId FROM XSStockItemMap SPM Inner join XSSendItemYunAddon spitem (NOLOCK) on (spitem.VchCode=SPM.VchCode and spitem.ItemCode=SPM.ItemCode) INNER JOIN XSSendItemYun" + Vchcode + " as Photo with (index=UQ_Photoes) on (SPM.VchCode=Photo.VchCode and spitem.ItemCode=Photo.ItemCode) INNER JOIN XSSendItem00" + Vchcode + "  (nolock) AS Pho on(spm.PVchCode=Pho.VchCode and spitem.Pitemcode=Pho.ItemCode) LEFT JOIN StockItem as Fine WITH(ForceSeek,index(StockItemiditembillidbillid))  ON (Fine.billid= Pho.Shibillid and Fine.itemId=Pho.Shiitemid) AND Fine.BillKind in (27,34) ) chuvar1 on (chuvar.VchCode=chuvar1.YunZVchCode and chuvar.ItemCode=chuvar1.ItemCode)  ");
                    // The header match uses sendbillid against BillId, not ItemFrom as in the
                    // first SELECT.
                    str.Append("INNER JOIN XSSendYun00" + Vchcode + "  (nolock) AS chu ON chuvar1.sendbillid=chu.BillId AND chuvar1.vchcode=chu.vchcode  ");
                    str.Append("Left Join Provider sup on(chu.clientid=sup.clientid and chu.billto >109)   ");
                    // Country is keyed on the ItemId and BillCustomerId carried out of chuvar1,
                    // because Fine is not visible outside that derived table.
                    str.Append("left join ( select itemid,billid,ISNULL(newdirect,'') as NewCountry from StockItemAddon (nolock) ) as co on (chuvar1.ItemId=co.itemId and chuvar1.BillCustomerId=co.billId) ");
                    // The product name comes from PubCargoInfo matched on chuvar1's ItemCode, and
                    // the cancel check uses placeinfo matched on sendbillid.
                    str.Append("LEFT JOIN PubCargoInfo AS pubitem (nolock) ON pubitem.itemCode=chuvar1.itemCode LEFT JOIN placeinfo sale (nolock) on(chuvar1.sendbillid=sale.itemid) "); 
                // Check data is matched on chuvar1's VchCode, which has no 'Y' suffix, and on
                // sendbillid.
                str.Append("left join CheckItemGZ check1 on(check1.vchcode=chuvar1.VchCode and check1.ItemFrom=chuvar1.sendbillid)"); 
                    str.Append("left join FrontWorkBarInfoGZ as fw on(Photo.ProCode=fw.ProCode and fw.BatchNumber=Photo.batch_code) ");
                    str.Append(" WHERE chu.BillKind=37 and sale.isCancelled=0 group by Photo.ProCode,Feng.ItemName,Feng.BatchNumber,Pin.ItemName,Pack.ItemName,Factory.FactoryName,co.NewCountry,Attribute.ItemName, 	");
                    str.Append("	Fine.TaxPrice,Fine.Discount,pubitem.ItemName,fw.PrintCode,Photo.ProCode,pubitem.ItemImgURL,isnull(check1.checkid,0), ");
                    str.Append("	isnull(check1.isCheck,0),isnull(check1.Remark,''),chu.MarketId,sup.clientname");
                    #endregion

                    break;
                default:
       
                    // This default branch builds the same text as the edition branch above apart
                    // from a leading space, so a change to the query must be made in both places.
                    str.Append(" select DISTINCT top (50) Pubitem.ItemName,ltrim(Photo.ProCode) ProCode,Feng.ItemName as Feng,Feng.BatchNumber as Feng2,Pin.ItemName as BrandName,Pack.ItemName as PackTypeName, ");
                    str.Append(" Factory.FactoryName,co.NewCountry as Country,Attribute.ItemName as AttributeName,convert(decimal(18,6),Fine.TaxPrice) as TaxPrice,Convert(decimal(18,2),Fine.Discount) as Discount,isnull(fw.PrintCode,Photo.ProCode) as PrintCode,pubitem.ItemImgURL, ");
                    str.Append("	case when chu.marketid < 109 then '' else sup.clientname end as suppclientname,convert(decimal(18,3),sum(ChuVar.ItemQty)) as ItemQty ,isnull(check1.checkid,0) as checkid,isnull(check1.isCheck,0) as isCheck,isnull(check1.Remark,'') as Remark ,rank() over(order by sum(ChuVar.itemQty) desc) as my_key from  ( SELECT ItemFrom,VchCode,ItemCode,Itemqty,ItemTaxAmount,DiscountRate FROM XiaoSend00" + Vchcode + " (NOLOCK)  ");
                    str.Append("UNION ALL SELECT ItemFrom,VchCode,ItemCode,Itemqty,ItemTaxAmount,DiscountRate FROM XiaoSendSend00" + Vchcode);
                    str.Append(") ChuVar INNER JOIN XSSendItem00" + Vchcode + " as Photo with (index=UQ_Photo_Vchitem) on(ChuVar.ItemFrom=Photo.itemfrom and ChuVar.VchCode=Photo.VchCode and Chuvar.Itemcode=Photo.itemcode) ");
                    str.Append("INNER JOIN (select ItemFrom,VchCode,ItemCode from XSSendItemSend00" + Vchcode + ") XSSendItemSend on (ChuVar.ItemFrom=XSSendItemSend.itemfrom and ChuVar.VchCode=XSSendItemSend.VchCode and Chuvar.Itemcode=XSSendItemSend.itemcode)");
                    str.Append("INNER JOIN XSSend00" + Vchcode + "  (nolock) AS chu ON ChuVar.ItemFrom=chu.ItemFrom AND ChuVar.vchcode=chu.vchcode LEFT JOIN StockItem as Fine WITH(ForceSeek,index(StockItemiditembillidbillid))  ON (Fine.billid= Photo.Shibillid and Fine.itemId=Photo.Shiitemid) AND Fine.BillKind in (27,34) ");
                    str.Append("Left Join Provider sup on(chu.clientid=sup.clientid and chu.billto >109) Left Join (select itemid,billid,ISNULL(newdirect,'') as NewCountry from StockItemAddon (nolock) )as co on (Fine.itemId=co.itemId and Fine.BillId=co.billId) ");
                    str.Append("LEFT JOIN PubCargoInfo AS pubitem (nolock) ON pubitem.itemCode=Fine.itemCode LEFT JOIN placeinfo sale (nolock) on(ChuVar.itemfrom=sale.itemid) ");
                    str.Append("left join CheckItemGZ check1 on(check1.vchcode=Photo.VchCode and check1.ItemFrom=Photo.itemfrom)");
                    str.Append("left join FrontWorkBarInfoGZ as fw on(Photo.ProCode=fw.ProCode and fw.BatchNumber=Photo.batch_code) ");
                    str.Append(" WHERE chu.BillKind=37 and sale.isCancelled=0 group by Photo.ProCode,Feng.ItemName,Feng.BatchNumber,Pin.ItemName,Pack.ItemName,Factory.FactoryName,co.NewCountry,Attribute.ItemName, 	");
                    str.Append("	Fine.TaxPrice,Fine.Discount,pubitem.ItemName,fw.PrintCode,Photo.ProCode,pubitem.ItemImgURL,isnull(check1.checkid,0), ");
                    str.Append("	isnull(check1.isCheck,0),isnull(check1.Remark,''),chu.MarketId,sup.clientname");
                    str.Append("	union all select top(50) Pubitem.ItemName,ltrim(Photo.ProCode) ProCode,Feng.ItemName as Feng,Feng.BatchNumber as Feng2,Pin.ItemName as BrandName,Pack.ItemName as PackTypeName, ");
                    str.Append("	Factory.FactoryName,co.NewCountry as Country,Attribute.ItemName as AttributeName,convert(decimal(18,6),Fine.TaxPrice) as TaxPrice,convert(decimal(18,2),Fine.Discount) as Discount,isnull(fw.PrintCode,Photo.ProCode) as PrintCode,pubitem.ItemImgURL,");
                    str.Append("	case when chu.marketid < 109 then '' else sup.clientname end as suppclientname,convert(decimal(18,3),sum(ChuVar.ItemQty)) as ItemQty,isnull(check1.checkid,0) as checkid,");
                    str.Append("	isnull(check1.isCheck,0) as isCheck,isnull(check1.Remark,'') as Remark,rank() over(order by sum(ChuVar.itemQty) desc) as my_key from  ( ");
                    // As in the edition branch, Yun quantities and tax amounts are negated and the
                    // VchCode values are suffixed with 'Y' on both sides of the chuvar1 join.
                    str.Append(" SELECT (VchCode+'Y') as VchCode,ItemCode,Itemqty*-1 as Itemqty,ItemTaxAmount*-1 as ItemTaxAmount,DiscountRate FROM XSSendItemYun" + Vchcode + "  (NOLOCK) ) ChuVar inner join  (SELECT SPM.VchCode,spitem.ItemCode,(SPM.VchCode+'Y') as YunZVchCode,sendbillid,Fine.BillCustomerId,Fine.ItemId FROM XSStockItemMap SPM Inner join XSSendItemYunAddon spitem (NOLOCK) on (spitem.VchCode=SPM.VchCode and spitem.ItemCode=SPM.ItemCode) INNER JOIN XSSendItemYun" + Vchcode + " as Photo with (index=UQ_Photoes) on (SPM.VchCode=Photo.VchCode and spitem.ItemCode=Photo.ItemCode) INNER JOIN XSSendItem00" + Vchcode + "  (nolock) AS Pho on(spm.PVchCode=Pho.VchCode and spitem.Pitemcode=Pho.ItemCode) LEFT JOIN StockItem as Fine WITH(ForceSeek,index(StockItemiditembillidbillid))  ON (Fine.billid= Pho.Shibillid and Fine.itemId=Pho.Shiitemid) AND Fine.BillKind in (27,34) ) chuvar1 on (chuvar.VchCode=chuvar1.YunZVchCode and chuvar.ItemCode=chuvar1.ItemCode)  ");
                    str.Append("INNER JOIN XSSendYun00" + Vchcode + "  (nolock) AS chu ON chuvar1.sendbillid=chu.BillId AND chuvar1.vchcode=chu.vchcode  ");
                    str.Append("Left Join Provider sup on(chu.clientid=sup.clientid and chu.billto >109)   ");
                    str.Append("left join ( select itemid,billid,ISNULL(newdirect,'') as NewCountry from StockItemAddon (nolock) ) as co on (chuvar1.ItemId=co.itemId and chuvar1.BillCustomerId=co.billId) ");
                    str.Append("LEFT JOIN PubCargoInfo AS pubitem (nolock) ON pubitem.itemCode=chuvar1.itemCode LEFT JOIN placeinfo sale (nolock) on(chuvar1.sendbillid=sale.itemid) ");
                    str.Append("left join CheckItemGZ check1 on(check1.vchcode=chuvar1.VchCode and check1.ItemFrom=chuvar1.sendbillid)");
                    str.Append("left join FrontWorkBarInfoGZ as fw on(Photo.ProCode=fw.ProCode and fw.BatchNumber=Photo.batch_code) ");
                    str.Append(" WHERE chu.BillKind=37 and sale.isCancelled=0 group by Photo.ProCode,Feng.ItemName,Feng.BatchNumber,Pin.ItemName,Pack.ItemName,Factory.FactoryName,co.NewCountry,Attribute.ItemName, 	");
                    str.Append("	Fine.TaxPrice,Fine.Discount,pubitem.ItemName,fw.PrintCode,Photo.ProCode,pubitem.ItemImgURL,isnull(check1.checkid,0), ");
                    str.Append("	isnull(check1.isCheck,0),isnull(check1.Remark,''),chu.MarketId,sup.clientname");
             
                    break;
            }
         
            // The whole statement is sent as one string. A failure in sql_table, such as a
            // per-code table that does not exist for this Vchcode, is not caught here.
            res = stock.sql_table(str.ToString(), res);
            return res;
        }
    }
}
