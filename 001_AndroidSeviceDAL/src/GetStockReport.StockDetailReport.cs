/*
 * Builds one report table for the report name passed in EditionName. The name picks one of three
 * paths: a hand-built SQL union over purchase, sale, retail and inventory bill lines; a call to
 * the stored procedure HYSaleDetail with a fixed parameter set; or a smaller union over sale and
 * retail lines. Each path uses the same inputs: SortID picks the ORDER BY column, the two dates
 * bound the range, and the *TypeID_ strings are appended after a column name as ready-made SQL
 * predicates. The first path then runs a second query for an opening quantity and copies it into a
 * RowNum column on every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
    public partial class GetStockReport
    {
        /// <summary>
        /// 获取单据明细表以及普通明细表
        /// </summary>
        public DataTable GetStockDetailReport(string EditionName,DbHelperSQL stock, string SortID, string BeginDate, string EndDate, string PTypeID_, string BTypeID_, string ETypeID_, string KTypeID_, string STypeID_, string UserId)
        {
            // Unknown report names fall through to the default branch, so the caller gets this
            // empty table with no columns.
            DataTable ExportData = new DataTable();
            StringBuilder str = new StringBuilder();
            // Stays empty unless SortID trims to "1" through "4", so a null or other SortID yields
            // results with no ORDER BY at all.
            string OrderField = "";
            if (SortID != null)
            {
                if (SortID.ToString().Trim() == "1")
                {
                    OrderField = " BillDate_ ";
                }//日期排序
                else if (SortID.ToString().Trim() == "2")
                {
                    OrderField = " GoodsName ";
                }//商品名称
                else if (SortID.ToString().Trim() == "3")
                {
                    OrderField = " SupplierName ";
                }//供应商
                else if (SortID.ToString().Trim() == "4")
                {
                    OrderField = " CustomerName ";
                }//客户
            }
            // Doubling single quotes lets each date sit inside the quoted SQL literals built
            // below; a null date is left null and is concatenated as an empty string.
            if (BeginDate != null) { BeginDate = BeginDate.Replace("'", "''"); }
            if (EndDate != null) { EndDate = EndDate.Replace("'", "''"); }
            // The case labels are report names compared exactly, so a name with extra spaces
            // matches nothing and returns the empty table.
            switch (EditionName)
            {
                 // The three names share one query: four bill sources joined by UNION ALL into T,
                 // filtered, then joined with the opening balance rows.
                 case "进货明细表":
                case "销售明细表":
                case "普通商品明细表":
                    str.Append(" SELECT * ");
                    str.Append(" from ( ");
                    str.Append(" select p.BillNumber BillNumber_,ames.ParameterName BillTypeName,");
                    str.Append(" p.BillDate BillDate_,u.UserName,p.BillID,");
                    str.Append(" cus.SupplierName CustomerName,'' CustomerTel,'' CustomerTerraceName,cus.SupplierID,");
                    str.Append(" gi.GoodsName GoodsName,u.*,cus.*,g.*, ");
                    str.Append(" gi.GoodsID,gi.Specification,gi.Unit,");
                    // Each CASE keeps the sign for the in-direction type name and negates it for
                    // '退货', e.g. Num 5 on a '退货' bill becomes -5; any other name has no ELSE and
                    // yields NULL.
                    str.Append(" case when ames.ParameterName='进货' then g.Num when ames.ParameterName='退货' then -g.Num end Num,g.UnitPrice,");
                    str.Append(" case when ames.ParameterName='进货' then g.Amount when ames.ParameterName='退货' then -g.Amount end Amount,");
                    str.Append(" case when ames.ParameterName='进货' then g.PlanAmount when ames.ParameterName='退货' then -g.PlanAmount end PlanAmount, ");
                    str.Append(" case when ames.ParameterName='进货' then g.PlanPrice when ames.ParameterName='退货' then -g.PlanPrice end PlanPrice,g.Memo MemoDetail, ");
                    str.Append(" ames.ParameterName ");
                    str.Append(" from HYPurchaseBill p ");//--进货单
                    str.Append(" left join HYPurchaseBillGoods g on p.BillID = g.BillID ");
                    str.Append(" left join HYSupplier cus on g.SupplierID=cus.SupplierID ");
                    str.Append(" left join HYGoods gi on gi.GoodsID=g.GoodsID ");
                    str.Append(" left join HYUser u on u.UserID=p.UserID ");
                    str.Append(" left join (select *  from HYParameter where TypeID='0') ames on ames.ParameterID=p.BillType ");
                    // BETWEEN includes both ends, and the dates are compared as the literal
                    // strings the caller supplied.
                    str.Append(" where p.BillDate between '" + BeginDate + "' and '" + EndDate + "' ");                   
                    // Lines whose ChangeQty or ChangeAmount is negative are left out of every bill
                    // source.
                    str.Append(" and g.ChangeQty >=0  and g.ChangeAmount >=0 ");
                    str.Append(" union all  ");
                    str.Append(" select p.BillNumber BillNumber_,ames.ParameterName BillTypeName,p.BillDate BillDate_,u.UserName,");
                    str.Append(" p.BillID,cus.CustomerName,'' CustomerTel,'' CustomerTerraceName,cus.CustomerID,");
                    str.Append(" gi.GoodsName GoodsName,u.*,cus.*,g.*, ");
                    str.Append(" gi.GoodsID,gi.Specification,gi.Unit,");
                    str.Append(" case when ames.ParameterName='销售' then g.Num when ames.ParameterName='退货' then -g.Num end Num, g.UnitPrice,");
                    str.Append(" case when ames.ParameterName='销售' then g.Amount when ames.ParameterName='退货' then -g.Amount end Amount,");
                    str.Append(" case when ames.ParameterName='销售' then g.PlanAmount when ames.ParameterName='退货' then -g.PlanAmount end PlanAmount, ");
                    str.Append(" case when ames.ParameterName='销售' then g.PlanPrice when ames.ParameterName='退货' then -g.PlanPrice end PlanPrice,g.Memo MemoDetail,");
                    str.Append(" ames.ParameterName ");
                    str.Append(" from HYSaleBill p ");//--销售单
                    str.Append(" left join HYSaleBillGoods g on p.BillID = g.BillID ");
                    str.Append(" left join HYCustomer cus on g.CustomerID=cus.CustomerID ");
                    str.Append(" left join HYGoods gi on gi.GoodsID=g.GoodsID ");
                    str.Append(" left join HYUser u on u.UserID=p.UserID ");
                    str.Append(" left join (select *  from HYParameter where TypeID='0') ames on ames.ParameterID=p.BillType ");
                    str.Append(" where p.BillDate between '" + BeginDate + "' and '" + EndDate + "'  ");
                    // Sale bills exclude these four BillType codes, while the retail branch below
                    // keeps only two codes.
                    str.Append(" and p.BillType not in('201','209','212','217')   ");
                    str.Append(" and g.ChangeQty >=0  and g.ChangeAmount >=0 ");
                    str.Append(" union all  ");
                    str.Append(" select p.BillNumber BillNumber_,ames.ParameterName BillTypeName,p.BillDate BillDate_,u.UserName,");
                    str.Append(" p.BillID,cus.CustomerName,'' CustomerTel,'' CustomerTerraceName,cus.CustomerID,");
                    str.Append(" gi.GoodsName GoodsName,u.*,cus.*,g.*, ");
                    str.Append(" gi.GoodsID,gi.Specification,gi.Unit,");
                    str.Append(" case when ames.ParameterName='零售' then g.Num when ames.ParameterName='退货' then -g.Num end Num, g.UnitPrice,");
                    str.Append(" case when ames.ParameterName='零售' then g.Amount when ames.ParameterName='退货' then -g.Amount end Amount,");
                    str.Append(" case when ames.ParameterName='零售' then g.PlanAmount when ames.ParameterName='退货' then -g.PlanAmount end PlanAmount, ");
                    str.Append(" case when ames.ParameterName='零售' then g.PlanPrice when ames.ParameterName='退货' then -g.PlanPrice end PlanPrice,g.Memo MemoDetail,");
                    str.Append(" ames.ParameterName ");
                    str.Append(" from HYRetailBill p ");//--零售单
                    str.Append(" left join HYRetailBillGoods g on p.BillID = g.BillID ");
                    str.Append(" left join HYCustomer cus on g.CustomerID=cus.CustomerID ");
                    str.Append(" left join HYGoods gi on gi.GoodsID=g.GoodsID ");
                    str.Append(" left join HYUser u on u.UserID=p.UserID ");
                    str.Append(" left join (select *  from HYParameter where TypeID='0') ames on ames.ParameterID=p.BillType ");
                    str.Append(" where p.BillDate between '" + BeginDate + "' and '" + EndDate + "'  ");
                    str.Append(" and p.BillType in('201','202')  ");
                    str.Append(" and g.ChangeQty >=0  and g.ChangeAmount >=0 ");
                    str.Append(" union all  ");
                    str.Append(" select p.BillNumber BillNumber_, ames.ParameterName BillTypeName,p.BillDate BillDate_,u.UserName,");
                    // Inventory bills have no line-level party, so the bill's CustomerID fills the
                    // SupplierID slot and the name columns are blank.
                    str.Append(" p.BillID,'' CustomerName,'' CustomerTel,'' CustomerTerraceName,p.CustomerID SupplierID, ");
                    str.Append(" gi.GoodsName GoodsName,u.*,cus.*,g.*, ");
                    str.Append(" gi.GoodsID,gi.Specification,gi.Unit,");
                    // Every listed name passes the value through unsigned; any other parameter
                    // name gives NULL.
                    str.Append(" case when ames.ParameterName in('其他入库','报溢单','其他出库','报损单','基础库存') then g.Num end Num, g.UnitPrice,");
                    str.Append(" case when ames.ParameterName in('其他入库','报溢单','其他出库','报损单','基础库存') then g.Amount end Amount,");
                    str.Append(" case when ames.ParameterName in('其他入库','报溢单','其他出库','报损单','基础库存') then g.PlanAmount end PlanAmount, ");
                    str.Append(" case when ames.ParameterName in('其他入库','报溢单','其他出库','报损单','基础库存') then g.PlanPrice end PlanPrice,g.Memo MemoDetail,");
                    str.Append(" ames.ParameterName ");
                    str.Append(" from InventoryBill p ");//--存货单据单
                    str.Append(" left join InventoryGoods g on p.BillID = g.BillID ");
                    str.Append(" left join HYCustomer cus on p.CustomerID=cus.CustomerID ");
                    str.Append(" left join HYGoods gi on gi.GoodsID=g.GoodsID ");
                    str.Append(" left join HYUser u on u.UserID=p.UserID ");
                    str.Append(" left join (select * from HYParameter where TypeID='0') ames on ames.ParameterID=p.BillType ");
                    str.Append(" where p.BillDate between '" + BeginDate + "' and '" + EndDate + "' ");
                    // Only ChangeQty is checked for inventory lines; ChangeAmount is not filtered
                    // in this branch.
                    str.Append(" and g.ChangeQty >=0 ");
                    // "where 1=1" lets each filter below start with "and"; each *TypeID_ must
                    // therefore be a complete predicate tail such as "= 12" or "in (1,2)", and an
                    // empty string leaves a dangling comparison.
                    str.Append(" ) as T where 1=1  ");
                    str.Append(" and T.GoodsID " + PTypeID_);
                    // BTypeID_ filters SupplierID and ETypeID_ filters CustomerID, while KTypeID_
                    // here filters BillType.
                    str.Append(" and T.SupplierID " + BTypeID_);
                    str.Append(" and T.CustomerID " + ETypeID_);
                    str.Append(" and T.BillType " + KTypeID_);
                    // The opening balance rows are joined after T's filters, so they are not
                    // limited by date, goods, party or bill type.
                    str.Append(" UNION ALL ");
                    str.Append(" select P.Bal_Num BillNumber_,'期初库存' BillTypeName,P.BalAccountDate BillDate_,null UserName, ");
                    str.Append(" BalID BillID,'' CustomerName,'' CustomerTel,'' CustomerTerraceName,'' CustomerID,GoodsName,'' as U,'' as US,'' as cus, ");
                    str.Append("  null as D,gi.GoodsID,gi.Specification,Unit,BalQty Num,BalPrice UnitPrice, ");
                    // Amount and PlanAmount are derived as quantity times price, e.g. BalQty 10 at
                    // BalPrice 2.5 gives Amount 25.
                    str.Append(" BalQty * BalPrice Amount, BalQty * PlanPrice as PlanAmount,PlanPrice, '期初库存' Memo,'基础库存' ");
                    str.Append("  from HYBeginBalance P  left join HYGoods gi on gi.GoodsID=P.GoodsID ");
                    // ORDER BY follows the last union member and so sorts the whole combined
                    // result.
                    str.Append(OrderField.Length > 0 ? " order by " + OrderField : "");
                    ExportData = stock.sql_table(str.ToString(), ExportData);

                    // RowNum is added as a decimal column only if the query did not already return
                    // one.
                    if (!ExportData.Columns.Contains("RowNum")) { ExportData.Columns.Add("RowNum", typeof(decimal)); }//RowNum序号
                    #region -- 计算期初余额
                    // Resetting Length reuses the same builder for the balance query instead of
                    // appending to the report SQL.
                    str.Length = 0;
                    // Names in the in-direction list add Num and names in the out-direction list
                    // subtract it; names in neither list fall to ELSE and also add. The stored
                    // BalQty is added once per group, with NULL treated as 0.
                    str.Append(" select (sum(case when ames.ParameterName='其他入库' then g.Num  when ames.ParameterName='采购' then g.Num  when ames.ParameterName='进货' then g.Num  when ames.ParameterName='报溢' then g.Num  when ames.ParameterName='基础库存' then g.Num  when ames.ParameterName='销售' then -g.Num  when ames.ParameterName='零售' then -g.Num  when ames.ParameterName='其他出库' then -g.Num  when ames.ParameterName='报损' then -g.Num else g.Num end) +isnull(b.BalQty,0)) BalQty ");
                    str.Append(" from InventoryBill p ");//--存货单
                    str.Append(" left join InventoryGoods g on p.BillID = g.BillID ");
                    str.Append(" left join HYGoods gi on gi.GoodsID=g.GoodsID ");
                    str.Append(" left join HYSupplier sup on g.SupplierID=sup.SupplierID ");
                    str.Append(" left join (select *  from HYParameter where TypeID='0') ames on ames.ParameterID=p.BillType ");
                    str.Append(" left join HYBeginBalance b on b.GoodsID=g.GoodsID ");
                    str.Append(" where p.BillDate < '" + BeginDate + "' ");
                    str.Append(" and g.ChangeQty >=0  and g.ChangeAmount >=0 ");
                    // Only balance rows with BalID 0 are joined in; because this condition is in
                    // WHERE, lines without such a row drop out.
                    str.Append("  and b.BalID = 0 ");
                    // Grouping by b.BalQty can give several rows; only the first row's value is
                    // read below.
                    str.Append(" group by b.BalQty");
                    #endregion
                    decimal BalQty = 0;                    
                    DataTable dtBal1 = stock.Query(str.ToString()).Tables[0];
                    // No rows, or a NULL sum that reads as an empty string, leaves BalQty at 0.
                    if (dtBal1.Rows.Count > 0 && dtBal1.Rows[0][0].ToString() != "")
                    {
                        BalQty = decimal.Parse(dtBal1.Rows[0][0].ToString());
                    }
                    // Every report row, including the opening balance rows, gets the same single
                    // value; it is not a running total.
                    foreach (DataRow dr in ExportData.Rows)
                    {
                        dr["RowNum"] = BalQty;
                    }
                    break;
                case "采购明细表":
                case "销售退货明细表":
                case "进货统计表":
                case "进货汇总表":
                case "进销存统计表":
                case "商品进销存统计表":
                case "单据汇总表":
                case "往来账":
                case "销售退货汇总表":
                case "进货退货汇总表":
                case "采购退货统计表":
                case "零售退货统计表":
                case "零售退货汇总表":
                case "采购退货明细表":
                case "零售退货明细表":
                    // These names are served by the HYSaleDetail procedure; the keys and values
                    // below are its parameters.
                    Dictionary<string, object> param = new Dictionary<string, object>();
                    param["Flag"] = 3;
                    param["GoodsID"] = PTypeID_;
                    // KTypeID_ must not be null here because Trim is called on it; blank or
                    // whitespace becomes "0", otherwise the trimmed text is passed.
                    param["SupplierID"] = KTypeID_.Trim().Length == 0 ? "0" : KTypeID_.Trim();
                    param["BeginDate"] = BeginDate;
                    param["EndDate"] = EndDate;
                    param["StartNum"] = 0;
                    param["@P_Parameter1"] = "";
                    // Paging is fixed at index 0, size 50, with row and page counts passed as 0.
                    param["@P_PageIndex"] = 0;
                    param["@P_PageSize"] = 50;
                    param["@P_RowCount"] = 0;
                    param["@P_PageCount"] = 0;
                    // Ten of the fifteen outer names get these extra blank parameters; the other
                    // five names hit default and send only the base set.
                    switch (EditionName)
                    {
                        case "采购明细表":
                        case "销售退货明细表":
                        case "零售退货明细表":
                        case "进货统计表":
                        case "进货汇总表":
                        case "销售退货汇总表":
                        case "进货退货汇总表":
                        case "采购退货统计表":
                        case "零售退货统计表":
                        case "采购退货明细表":
                            param["BalDate"] = "";
                            param["Supplier"] = "";
                            param["Customer"] = "";
                            param["EndDateAndOne"] = "";
                            param["AverageDate"] = "";
                            param["OldGoodBatchNumber"] = "";
                            param["NewGoodBatchNumber"] = "";
                            param["Procedure"] = "";
                            param["Flow"] = "";
                            break;
                        default:
                            break;
                    }
                    // Copy hands back a separate table holding the procedure's rows, replacing the
                    // ExportData instance created at the start.
                    ExportData = stock.sql_table_cm("HYSaleDetail", ExportData, param).Copy();
                    break;
                // These four names share a lighter sale plus retail union with signed quantities
                // and amounts and no opening balance.
                case "零售汇总表":
                case "零售统计表":
                case "销售统计表":
                case "销售汇总表":
                    str.Append(" select * from ( ");
                    // Style 23 turns the date into yyyy-mm-dd text, so the BETWEEN below compares
                    // strings, and BeginDate and EndDate must use the same format.
                    str.Append(" select p.BillNumber BillNumber_,CONVERT(varchar(10),p.SaleDate,23) as BillDate_, ");
                    str.Append(" (case when ames.ParameterName='销售' then g.Num when ames.ParameterName='退货' then -g.Num end) Num, ");
                    str.Append(" (case when ames.ParameterName='销售' then g.Amount when ames.ParameterName='退货' then -g.Amount end) Amount, ");
                    str.Append(" (case when ames.ParameterName='销售' then g.PlanAmount when ames.ParameterName='退货' then -g.PlanAmount end) PlanAmount, ");
                    str.Append(" g.BillID,g.GoodsID,v.CustomerName,v.CustomerID ");//--销售明细
                    str.Append(" from HYSaleBill p ");
                    str.Append("left join HYSaleBillGoods g on p.BillID=g.BillID ");
                    str.Append("left join HYCustomer v on p.CustomerID=v.CustomerID ");
                    str.Append("left join (select * from HYParameter where TypeID='0') ames on ames.ParameterID = p.BillType ");
                    // Because the time part is removed before comparing, a sale at any hour on
                    // EndDate is still included.
                    str.Append("where CONVERT(varchar(10),p.SaleDate,23) between '" + BeginDate + "' and '" + EndDate + "' ");
                    str.Append("and p.BillType not in('201','209') ");//'预收款单‘'预付款单'     
                    str.Append("union all ");
                    str.Append("select p.BillNumber BillNumber_,CONVERT(varchar(10),p.BillDate,23) as BillDate_, ");
                    str.Append("(case when ames.ParameterName='零售' then g.Num when ames.ParameterName='退货' then -g.Num end) Num, ");
                    str.Append("(case when ames.ParameterName='零售' then g.Amount when ames.ParameterName='退货' then -g.Amount end) Amount, ");
                    str.Append("(case when ames.ParameterName='零售' then g.PlanAmount when ames.ParameterName='退货' then -g.PlanAmount end) PlanAmount, ");
                    str.Append(" g.BillID,g.GoodsID,v.CustomerName,v.CustomerID ");//--零售明细
                    str.Append(" from HYRetailBill p ");
                    str.Append("left join HYRetailBillGoods g on p.BillID=g.BillID ");
                    // Retail bills link the customer through p.Customer, while sale bills above
                    // use p.CustomerID.
                    str.Append("left join HYCustomer v on p.Customer=v.CustomerID ");
                    str.Append("left join (select * from HYParameter where TypeID='0') ames on ames.ParameterID = p.BillType ");
                    str.Append("where CONVERT(varchar(10),p.BillDate,23) between '" + BeginDate + "' and '" + EndDate + "' ");
                    str.Append("and p.BillType in('201','202') ");//销售单 零售单          
                    str.Append(") T  where 1=1 ");
                    // Only ETypeID_ and PTypeID_ filter this path; the supplier and bill type
                    // strings are ignored.
                    str.Append(" and T.CustomerID " + ETypeID_);  //"'ETypeID_= 供应商或客户
                    str.Append(" and T.GoodsID " + PTypeID_);
                    str.Append(OrderField.Length > 0 ? " order by " + OrderField : "");

                    // No RowNum column or balance is added on this path.
                    ExportData = stock.sql_table(str.ToString(), ExportData);
                    break;
                default:
                    break;
            }
            // Returns whatever the chosen branch left in ExportData, or the empty table for an
            // unmatched name.
            return ExportData;
        }
    }
}
