/*
 * Builds one purchase report as raw SQL text, runs it through the supplied DbHelperSQL, and
 * returns that helper's result. This file is one part of the partial report class.
 * GetProcurementDetailStat chooses a query shape from EditionName. Three named groups each build
 * their own query and return inside the switch, and every other name falls through to a fallback
 * query. Filter fragments come from the PNum, BNum, ENum and UserId arguments, and an optional
 * sort column is appended last. Quote prepares values that go inside quoted literals, ToNumber
 * prepares values used as bare integers, and the KTypeID_, PTypeID_, BTypeID_ and STypeID_
 * arguments are spliced in unchanged as condition text.
 */
namespace AndroidSevice.DAL
{
    using Maticsoft.DBUtility;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// 报表
    /// </summary>
    public partial class GetBusinessBillListReport
    {
        /// <summary>
        /// Returns the result of one report query chosen by EditionName. The underscore-suffixed
        /// filter arguments are whole SQL condition fragments placed between AND keywords, so each
        /// must be complete condition text on its own. PNum, BNum and ENum are compared with "0" to
        /// switch filters off or on, and UserId "0" also forces the empty-match forms in most
        /// branches. UserId and ETypeID pass through ToNumber wherever they appear as bare numbers,
        /// so non-integer text there throws before the helper is called.
        /// </summary>
        public DataTable GetProcurementDetailStat(string EditionName, DbHelperSQL stock, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string UserId, string PNum, string BNum, string ENum)
        {
            // Only these four values are escaped, each by doubling its apostrophes. The later
            // comparisons with "0" see the escaped text, which is unchanged for plain digits.
            BeginDate = Quote(BeginDate);
            EndDate = Quote(EndDate);
            UserId = Quote(UserId);
            PNum = Quote(PNum);
            // table2 starts empty and is handed, with the finished SQL text, to stock.sql_table on
            // every return path.
            DataTable table2 = new DataTable();
            StringBuilder builder = new StringBuilder();
            string sortColumn = "";
            // SortID is trimmed before matching, so " 3 " selects 单据号. A null SortID, or any value
            // outside "0" to "5", leaves sortColumn empty. Whatever sortColumn holds is appended
            // directly after each ORDER BY list, so an empty value leaves the ordering exactly as
            // built.
            if (SortID != null)
            {
                if (SortID.ToString().Trim() == "0")
                {
                    sortColumn = "客户名称";
                }
                else if (SortID.ToString().Trim() == "1")
                {
                    sortColumn = "支付户头";
                }
                else if (SortID.ToString().Trim() == "2")
                {
                    sortColumn = "业务部门";
                }
                else if (SortID.ToString().Trim() == "3")
                {
                    sortColumn = "单据号";
                }
                else if (SortID.ToString().Trim() == "4")
                {
                    sortColumn = "经办人";
                }
                else if (SortID.ToString().Trim() == "5")
                {
                    sortColumn = "品牌";
                }
            }
            // These fragment strings are filled per branch and spliced into the query text. Every
            // case block returns, so the fallback path after the switch sees them at their initial
            // values unless it assigns them itself.
            string str3 = "";
            string str5 = string.Empty;
            string str7 = "";
            string str8 = "";
            string str9 = "";
            // Holds the pieces of a long SELECT, which are joined in order with string.Concat.
            string[] values;
            // Each named case below builds and runs its own query and returns. Any other
            // EditionName, including null, goes through default to the fallback query after the
            // switch.
            switch (EditionName)
            {
                // These seven names produce identical text; nothing below depends on which of them
                // was passed.
                case "进货汇总(按客户分类)":
                case "进货汇总(按经办人分类)":
                case "进货汇总(按仓库分类)":
                case "进货汇总(按支付户头分类)":
                case "进货汇总(按证件类型分类)":
                case "进货汇总(按单据号分类)":
                case "进货汇总(按业务部门分类)":
                    {
                        // With PNum "0", the payment-detail subquery is replaced by a match on
                        // detail ID 0. Otherwise the subquery keeps detail rows whose payment bill
                        // was added by this user, is disabled, or has Status 'True'. ToNumber
                        // places the user ID in the text as a bare integer.
                        if (PNum == "0")
                        {
                            str5 = " AND (PaytypeBillDetail.ID=0)";
                        }
                        else
                        {
                            str5 = " AND (PaytypeBillDetail.ID IN ( SELECT distinct PaytypeBillDetail.ID    FROM PaytypeBillDetail  " + " INNER JOIN PaytypeBill ON PaytypeBillDetail.IID = PaytypeBill.ID   WHERE PaytypeBill.AddUserID = " + ToNumber(UserId) + " OR PaytypeBill.Enabled = 'False'  OR   PaytypeBill.Status = 'True'))";
                        }
                        // BNum works the same way for warehouse bill details. str7 becomes the
                        // first condition inside the WareHouseBill join of both union branches.
                        if (BNum == "0")
                        {
                            str7 = "  AND (WareHouseBillDetail.ID = 0)";
                            str8 = "";
                        }
                        else
                        {
                            str7 = "  AND (WareHouseBillDetail.ID IN ( SELECT distinct WareHouseBillDetail.ID  FROM WareHouseBillDetail  " + " INNER JOIN WareHouseBill ON WareHouseBillDetail.IID = WareHouseBill.ID   WHERE WareHouseBill.AddUserID = " + ToNumber(UserId) + " OR WareHouseBill.Enabled = 'False'  OR  WareHouseBill.Status = 'True'))";
                            str8 = "";
                        }
                        // ENum "0" adds no employee filter. Any other value makes str9 a WHERE on
                        // EType.ID equal to the parsed ETypeID, so non-integer ETypeID text throws
                        // here.
                        if (ENum == "0")
                        {
                            str9 = "";
                        }
                        else
                        {
                            str9 = " WHERE (EType.ID = " + ToNumber(ETypeID) + ")";
                        }
                        // The leading columns are literal constants: factoryid, order_ref_id and
                        // vergenum are fixed, and ID is always 1 in this outer column list.
                        builder.Append(" SELECT distinct  0 as factoryid,1 ID,0 order_ref_id,1 vergenum,  ");
                        builder.Append("  TypeName 类型,FullName 归属终端,KTypeName,SendDate 日期, BillNumber 单据号  ");
                        builder.Append(" ,   ProductTypeName 分类,ProductModel 型号, ProductName 商品名称,isnull(ComQty,1) 副数量,ComUnitName 副单位名称,ComUnitID 副单位ID ,TaxRate 双系数  ");
                        // F基本数量 divides Qty by Weight when CalculateType is 1 and otherwise
                        // multiplies Qty by TaxRate. For example, Qty 10 with Weight 4 gives 2.5,
                        // and Qty 10 with TaxRate 3 gives 30.
                        builder.Append("  ,  Weight 系数,CalculateType,CombinationID,Qty as 进货数量, UnitName 单位名称,  cost as 进货成本,price as  进货单价,(case  CalculateType when 1 then (Qty/Weight)  else (Qty*TaxRate) end )F基本数量  ");
                        // F副数量 divides Qty by ComQty, treating a null or zero ComQty as 1 so that
                        // column never supplies a zero divisor, then rounds to two places. Qty 7
                        // with ComQty 3 gives 2.33. Any calculation type other than 0 gets 0.
                        builder.Append(" ,(case  when CalculateType=0 then  round(Qty/(case  when ComQty is null then 1 else  CASE  when ComQty =0 then 1 else ComQty end  end  ),2) else 0 end )  F副数量   ");
                        // 成本金额 is unit cost times Qty. 运算系数 divides Qty by Weight for
                        // CalculateType 1 and multiplies the two otherwise, with both results
                        // rounded to two places.
                        builder.Append(" , (cost*Qty) 成本金额, Conversion, (CASE WHEN CalculateType = 1 THEN ROUND(Qty / Weight, 2)  else  round(Qty*Weight , 2)  END)运算系数 ");
                        // 双数量 uses the same null-or-zero ComQty guard as F副数量 but first rounds qty
                        // to three places. For other calculation types it is qty times weight,
                        // rounded to two places.
                        builder.Append(" , (CASE WHEN CalculateType = 0 THEN round(ROUND(qty, 3) / (case  when ComQty is null then 1 else  CASE  when ComQty =0 then 1 else ComQty end  end  ), 2) ELSE round(qty*weight, 2) END)双数量 ");
                        // F运算单位 falls back to MzUnitName when ComUnitName is null or empty.
                        // parent_column and parent_id both prefix the product type name with 'a'.
                        builder.Append("  , (CASE WHEN isnull(ComUnitName, '') = '' THEN MzUnitName ELSE ComUnitName END) AS F运算单位 , 'a' + QF.TypeName parent_column, 'a' + QF.TypeName parent_id;");
                        // First union branch: it reaches warehouse details through payment
                        // details. A row appears only with a payment above zero on an enabled
                        // payment bill with Status 'True' whose BillDate lies in the quoted range.
                        // The inner join on ct_customer drops payments whose customer name has no
                        // match there. Warehouse bills are limited to type 5801, str7 and the
                        // caller fragments, and this branch carries literal ID 0.
                        values = new string[] { " SELECT  WareHouseBill.ID as factoryid, WareHouseBill.BillDate AS BillDate,0 as ID,0 order_ref_id,WareHouseBill.BillNumber AS BillNumber, WareHouseBill.AddDate AS AddDate ,WareHouseBill.AddUserID,WareHouseBill.EditDate AS EditDate ,WareHouseBill.EditUserID AS EditUserID ,WareHouseBill.EmployeeNumber,WareHouseBill.Rate,WareHouseBill.CustomerAccountNumber,isnull((select CusPushMoney from BusinessTarget where ComputerTypeID=employeenumber),0)  CusPushMoney,WareHouseBill.SkinRate,WareHouseBill.Tax,WareHouseBill.Gathering,WareHouseBill.EmployeeNumber,WareHouseBill.CustomerAccountNumber,WareHouseBill.OldCustomerNumber,WareHouseBill.StorageAccountNumber,WareHouseBill.IsKP,WareHouseBill.Source,WareHouseBill.SourceID,WareHouseBill.SourceBN,WareHouseBill.SourceBillDate,WareHouseBill.PayBill,WareHouseBill.CusAccountID,WareHouseBill.PayAccountID,WareHouseBill.DjType,isnull((select DiscountRate from F_SR_AddSalesInitial where addsaleID=WareHouseBillDetail.scID),0)*100 djrate,PaytypeBillDetail.DetailID AS paytypeID, '1' WareHouseBill.DetailID,WareHouseBill.ID AS WHID FROM dbo.PaytypeBillDetail  INNER JOIN dbo.PaytypeBill ON dbo.PaytypeBillDetail.IID = dbo.PaytypeBill.ID  " + " AND (dbo.PaytypeBill.Enabled = 'True') AND (dbo.PaytypeBill.Status = 'True') " + str5 + " AND  " + KTypeID_ + "  AND   " + PTypeID_ + " AND (dbo.PaytypeBillDetail.SumPayment > 0) AND (dbo.PaytypeBill.BillDate >= '" + BeginDate + "') AND (dbo.PaytypeBill.BillDate <= '" + EndDate + "') INNER JOIN dbo.ct_customer ON dbo.PaytypeBillDetail.CustomerAccountNumber = dbo.ct_customer.FullName " + " INNER JOIN dbo.WareHouseBillDetail  ON  PaytypeBillDetail.DetailID = WareHouseBillDetail.DetailID  INNER JOIN dbo.WareHouseBill ON  " + str7 + "  AND  " + KTypeID_ + " AND  " + BTypeID_ + "  AND WareHouseBill.ID= dbo.WareHouseBillDetail.IID All INNER JOIN dbo.EType ON dbo.WareHouseBill.EmployeeNumber = dbo.EType.FullName  ", str9, "   left JOIN dbo.F_ProductType QF ON dbo.WareHouseBillDetail.ProductTypeID = QF.ID LEFT OUTER JOIN dbo.K_Type K_Type ON dbo.WareHouseBill.StorageAccountNumber = K_Type.FullName  INNER JOIN dbo.T_User T_User ON dbo.WareHouseBill.AddUserID = T_User.ID  Where WareHouseBill.BillTypeID=5801 " + str8 + " " };
                        builder.Append(string.Concat(values));
                        builder.Append(" UNION ");
                        // Second union branch: it reads warehouse details directly, without the
                        // payment link, and carries literal ID 1. Its date range applies to
                        // WareHouseBill.BillDate instead of the payment bill's date, and it is
                        // again limited to bill type 5801.
                        builder.Append("  SELECT distinct dbo.WareHouseBill.ID as factoryid, dbo.WareHouseBill.BillDate AS BillDate,1 as ID,0 order_ref_id,dbo.WareHouseBill.BillNumber AS BillNumber, dbo.WareHouseBill.AddDate AS AddDate ,WareHouseBill.AddUserID, WareHouseBill.EditDate AS EditDate , WareHouseBill.EditUserID AS EditUserID , WareHouseBill.EmployeeNumber, WareHouseBill.Rate, WareHouseBill.CustomerAccountNumber,isnull((select CusPushMoney from BusinessTarget where ComputerTypeID=employeenumber),0)  CusPushMoney,WareHouseBill.SkinRate,WareHouseBill.Tax,Gathering,dbo.WareHouseBill.EmployeeNumber, " +
                            "dbo.WareHouseBill.CustomerAccountNumber,WareHouseBill.OldCustomerNumber, " +
                            "dbo.WareHouseBill.StorageAccountNumber, " +
                            "dbo.WareHouseBill.IsKP, " +
                            "dbo.WareHouseBill.Source, " +
                            "dbo.WareHouseBill.SourceID, " +
                            "dbo.WareHouseBill.SourceBN, " +
                            "dbo.WareHouseBill.SourceBillDate, " +
                            "dbo.WareHouseBill.PayBill, " +
                            "dbo.WareHouseBill.CusAccountID, WareHouseBill.PayAccountID, " +
                            "dbo.WareHouseBill.DjType,isnull((select DiscountRate from F_SR_AddSalesInitial where addsaleID=WareHouseBillDetail.scID),0)*100 djrate, `null`" +
                            "'2' as type,`null` " +
                            "dbo.WareHouseBill.DetailID, `null` WHID FROM dbo.WareHouseBillDetail AS WareHouseBillDetail  INNER JOIN dbo.WareHouseBill ON " + str7 + " AND " + KTypeID_ + " AND " + BTypeID_ + " AND WareHouseBill.ID= dbo.WareHouseBillDetail.IID  INNER JOIN dbo.ct_customer ON dbo.WareHouseBill.CustomerAccountNumber = dbo.ct_customer.FullName " + " All INNER JOIN dbo.EType ON dbo.WareHouseBill.EmployeeNumber = dbo.EType.FullName  " + str9 + " left JOIN dbo.F_ProductType QF ON " + "dbo.WareHouseBillDetail.ProductTypeID = QF.ID LEFT OUTER JOIN dbo.K_Type K_Type ON " + "dbo.WareHouseBill.StorageAccountNumber = K_Type.FullName " + " " +
                            " INNER JOIN dbo.T_User T_User ON " + "dbo.WareHouseBill.AddUserID = T_User.ID WHERE dbo.WareHouseBill.BillTypeID = 5801 " + "  AND " + BTypeID_ + " AND " + PTypeID_ + " AND (dbo.WareHouseBill.BillDate >= '" + BeginDate + "') AND (dbo.WareHouseBill.BillDate <= '" + EndDate + "') " + str8 + "  ");
                        // Ordering by bill ID first and then by the literal ID column lists,
                        // within each bill, the payment-linked rows (ID 0) before the direct rows
                        // (ID 1). The remaining bill columns break further ties, and sortColumn is
                        // appended after the last of them.
                        builder.Append("  ORDER BY dbo.WareHouseBill.ID,ID, dbo.WareHouseBill.BillNumber, dbo.WareHouseBill.BillDate ");
                        builder.Append("  ,dbo.WareHouseBill.Rate, dbo.WareHouseBill.Tax " + " , dbo.WareHouseBill.Gathering,dbo.WareHouseBill.EmployeeNumber,dbo.WareHouseBill.CustomerAccountNumber, " + " dbo.WareHouseBill.AddDate,dbo.WareHouseBill.AddUserID,  ");
                        builder.Append(" dbo.WareHouseBill.EditDate,dbo.WareHouseBill.OldCustomerNumber, " + " dbo.WareHouseBill.EditUserID,dbo.WareHouseBill.StorageAccountNumber, " + " dbo.WareHouseBill.IsKP, dbo.WareHouseBill.Source,dbo.WareHouseBill.SourceID, dbo.WareHouseBill.SourceBN, " + " dbo.WareHouseBill.SourceBillDate,dbo.WareHouseBill.PayBill,dbo.WareHouseBill.CusAccountID, " + " dbo.WareHouseBill.PayAccountID,dbo.WareHouseBill.DjType,dbo.WareHouseBill.DetailID,WareHouseBill.SkinRate ");
                        builder.Append(sortColumn);
                        // Hands the finished text and the empty table to the helper and returns
                        // its result unchanged.
                        return stock.sql_table(builder.ToString(), table2);
                    }

                // Brand, product, product name, detail and plain summary editions share one query.
                // It lists purchase bills and purchase returns as two union branches.
                case "进货汇总(按品牌分类)":
                case "进货汇总(按商品分类)":
                case "进货汇总(按商品名称分类)":
                case "进货汇总(按明细)":
                case "进货汇总":
                    {
                        str5 = string.Empty;
                        if (UserId == "0")
                        {
                            str5 = "  (dbo.PaytypeBillDetail.ID = 0)";
                            str7 = "(WareHouseBillDetail.ID = 0)";
                            str8 = "";
                        }
                        else
                        {
                            if (PNum == "0")
                            {
                                str5 = "  (dbo.PaytypeBillDetail.ID = 0)";
                            }
                            else
                            {
                                str5 = "  (dbo.PaytypeBillDetail.ID IN  (SELECT dbo.PaytypeBillDetail.ID FROM   dbo.PaytypeBillDetail INNER JOIN " + " dbo.PaytypeBill ON dbo.PaytypeBillDetail.IID = dbo.PaytypeBill.ID WHERE  dbo.PaytypeBill.AddUserID = " + ToNumber(UserId) + " OR (dbo.PaytypeBill.Enabled = 'False') OR (dbo.PaytypeBill.Status = 'True'))) ";
                            }
                            if (BNum == "0")
                            {
                                str7 = "(WareHouseBillDetail.ID = 0)";
                                str8 = "";
                            }
                            else
                            {
                                str7 = "(WareHouseBillDetail.ID IN ( select WareHouseBillDetail.ID FROM  dbo.WareHouseBillDetail INNER JOIN dbo.WareHouseBill ON dbo.WareHouseBillDetail.IID = dbo.WareHouseBill.ID WHERE  dbo.WareHouseBill.AddUserID = " + ToNumber(UserId) + " OR (dbo.WareHouseBill.Enabled = 'False') OR (dbo.WareHouseBill.Status = 'True'))) ";
                                str8 = "";
                            }
                        }
                        if (ENum != "0")
                        {
                            // When ENum is not "0", str9 joins EType and EmpPower. Only bills
                            // whose employee has an EmpPower row with FunName equal to the quoted
                            // UserId then remain.
                            str9 = " INNER JOIN dbo.EType AS EType ON dbo.WareHouseBill.EmployeeNumber = EType.FullName INNER JOIN dbo.EmpPower AS EmpPower " + " ON EType.ID = EmpPower.EmpID AND EmpPower.FunName = '" + UserId + "'";
                        }
                        // First branch: purchase bills of type 5801, labelled '单据', with vergenum
                        // 1. The aliases here name the result columns for both branches, because a
                        // UNION matches columns by position.
                        builder.Append(" SELECT   0 as factoryid, 0 as ID,0 order_ref_id,1 vergenum,'单据' AS 类型, dbo.WareHouseBill.CustomerAccountNumber AS  往来客户, dbo.WareHouseBill.StorageAccountNumber AS  仓库, dbo.WareHouseBill.BillDate AS  单据日期 , dbo.WareHouseBill.BillNumber AS  单据编号 , '' AS  商品编码, dbo.F_ProductType.TypeName AS  分类名称, dbo.Product.Model AS  型号,  ");
                        // This form rounds both cases of F基本数量 to two places. Qty 10 with Weight 4
                        // gives 2.5 for CalculateType 1, and Qty 10 with TaxRate 3 gives 30
                        // otherwise.
                        builder.Append(" isnull(dbo.Product.ComQty,1) as 副数量, isnull(dbo.Product.ComUnitName,'') as 副单位,isnull(dbo.Product.ComUnitID,'') as 副单位ID ,isnull( dbo.WareHouseBillDetail.TaxRate,'') as 双系数 ,dbo.Product.Weight as 系数,dbo.Product.CalculateType,dbo.Product.CombinationID, dbo.WareHouseBillDetail.Qty AS  数量, dbo.WareHouseBillDetail.UnitName AS  单位, dbo.WareHouseBillDetail.price AS  单价, dbo.WareHouseBillDetail.cost AS  成本,(CASE WHEN dbo.Product.CalculateType = 1 THEN    round(dbo.WareHouseBillDetail.Qty/dbo.Product.Weight,2) ELSE  round(dbo.WareHouseBillDetail.Qty * dbo.WareHouseBillDetail.TaxRate,2 ) END) F基本数量,  ");
                        // TaxRate is blanked for CalculateType 1. F副数量 uses the null-or-zero
                        // ComQty guard seen in the grouped editions, so Qty 7 with ComQty 3 gives
                        // 2.33.
                        builder.Append(" (case when dbo.Product.CalculateType = 1 then '' else " +
                            "dbo.WareHouseBillDetail.TaxRate end)  TaxRate , (CASE WHEN dbo.Product.CalculateType = 0 THEN  round(dbo.WareHouseBillDetail.Qty  /(case when ComQty is null then 1 else case when ComQty =0 then 1 else ComQty end  end  ),2) ELSE 0 END) F副数量  , dbo.WareHouseBillDetail.Conversion, dbo.WareHouseBillDetail.AssignAmount,dbo.WareHouseBillDetail.Remark,dbo.Product.BarCode AS " +
                            "商品条码, dbo.Product.ID AS " +
                            "ProductID, dbo.WareHouseBill.AddDate, dbo.WareHouseBill.AddUserID,  " + " dbo.WareHouseBill.EditDate, dbo.WareHouseBill.EditUserID,  " + " dbo.WareHouseBill.Remark AS Expr1, dbo.WareHouseBill.ID AS " +
                            "IID, dbo.WareHouseBill.Rate, dbo.WareHouseBill.Gathering,  " + " dbo.WareHouseBill.Tax, dbo.WareHouseBillDetail.Weight AS " +
                            "重量, dbo.WareHouseBillDetail.CostPrice AS " +
                            "毛利,  ");
                        builder.Append(" " +
                            "dbo.WareHouseBillDetail.TaxPrice AS " +
                            "未税金额, '' AS " +
                            "批次号, '" +
                            "进货' AS SaleType,  " + " CONVERT(decimal(10, 2), dbo.WareHouseBillDetail.Tax) AS " +
                            "税额, dbo.WareHouseBillDetail.TotalPrice AS " +
                            "在单, dbo.WareHouseBillDetail.TotalCost AS " +
                            "成本金额, dbo.WareHouseBillDetail.Discount, dbo.T_User.TrueName AS " +
                            "客户查询, dbo.F_DJCheckOut.TrueName AS " +
                            "结账,  ");
                        // For CalculateType 1, 运算系数 multiplies Qty by Weight, counting a null
                        // Weight as 1; otherwise it is the stored Conversion value.
                        builder.Append(" " +
                            "dbo.WareHouseBill.IsKP, " +
                            "dbo.WareHouseBill.Source, " +
                            "dbo.WareHouseBill.SourceID, " +
                            "dbo.WareHouseBill.SourceBN, " +
                            "dbo.WareHouseBill.SourceBillDate, " +
                            "dbo.WareHouseBill.PayBill, " +
                            "dbo.WareHouseBillDetail.TaxPrice AS  未税单价, dbo.WareHouseBillDetail.TaxedCost AS  含税成本, (CASE WHEN dbo.Product.CalculateType = 1 THEN round(dbo.WareHouseBillDetail.Qty  * isnull(dbo.Product.Weight,1),2) ELSE   dbo.WareHouseBillDetail.Conversion END) AS  运算系数,  ");
                        // For CalculateType 0, 双数量 divides qty, rounded to three places, by the
                        // 副单位换算 column. F退款 is Gathering minus the sum of PayMoney and
                        // DiscountMoney, shown as 0 when that result is null.
                        builder.Append(" dbo.WareHouseBill.CusAccountID AS  客户账户, dbo.WareHouseBill.PayAccountID AS  支付账户, dbo.WareHouseBill.DjType AS  结算方式,(case when dbo.Product.CalculateType=0 then  ROUND(qty,3)/" +
                            "副单位换算" + " AS " + "双数量, (CASE WHEN Product.CalculateType = 0 THEN ComUnitName ELSE  MzUnitName END) AS " + "F运算单位 , isnull(WareHouseBill.Gathering-(paymoney+DiscountMoney),0) AS " + "F退款,'a' +QF.TypeName AS parent_id,dbo.WareHouseBill.DetailID FROM  dbo.WareHouseBill INNER JOIN  " + " All dbo.WareHouseBillDetail ON dbo.WareHouseBill.ID = dbo.WareHouseBillDetail.IID INNER JOIN dbo.Product ON  " + " dbo.WareHouseBillDetail.ProductID = dbo.Product.ID LEFT OUTER JOIN  dbo.T_User ON dbo.WareHouseBill.CustomerAccountNumberUserID = dbo.T_User.ID LEFT OUTER JOIN  " + " dbo.F_DJCheckOut ON dbo.WareHouseBill.ID = dbo.F_DJCheckOut.DJID LEFT OUTER JOIN  dbo.F_ProductType ON dbo.Product.TypeID = dbo.F_ProductType.ID ");
                        // str3 carries the shared tail of the first branch. It holds the optional
                        // str9 employee join, the brand join, bill type 5801, the three caller
                        // fragments and the quoted date range.
                        str3 = string.Concat(new object[] { " ", str9, " left JOIN dbo.F_ProductType QF ON dbo.Product.TypeID = QF.ID INNER JOIN  dbo.Brand ON dbo.Product.Brand = dbo.Brand.ID   WHERE dbo.WareHouseBill.BillTypeID = 5801 and ", KTypeID_, " and ", PTypeID_, " and ", BTypeID_, " AND (dbo.WareHouseBill.BillDate >= '", BeginDate, "') AND (dbo.WareHouseBill.BillDate <= '", EndDate, "') ", str8, " " });
                        builder.Append(str3);
                        builder.Append(" UNION ");
                        // Second branch: purchase returns of bill types 5802 and 5806, labelled
                        // '进货退货', with vergenum 2. Literal 0 and '' values fill the positions of
                        // columns the first branch computes. Here F基本数量 is always Qty times
                        // TaxRate and F副数量 is always 0.
                        values = new string[] { " SELECT  0 as factoryid, 0 as ID,0 order_ref_id,2 vergenum,'进货退货', WareHouseBill.CustomerAccountNumber, WareHouseBill.StorageAccountNumber, WareHouseBill.BillDate ,   WareHouseBill.BillNumber, '' AS BarCode, F_ProductType.TypeName , Product.Model,0,  '','' ,'' ,'' , dbo.WareHouseBillDetail.Qty, dbo.WareHouseBillDetail.UnitName, dbo.WareHouseBillDetail.price,dbo.WareHouseBillDetail.cost,    round(dbo.WareHouseBillDetail.Qty * dbo.WareHouseBillDetail.TaxRate,2 ) F基本数量,(case when dbo.Product.CalculateType = 1 then '' else  dbo.WareHouseBillDetail.TaxRate end)  TaxRate,0 F副数量,  '' as Conversion, '' AS AssignAmount,dbo.WareHouseBillDetail.Remark,   Product.BarCode,dbo.Product.ID,WareHouseBill.AddDate, WareHouseBill.AddUserID,  dbo.WareHouseBill.EditDate, dbo.WareHouseBill.EditUserID,  dbo.WareHouseBill.Remark, dbo.WareHouseBill.ID, dbo.WareHouseBill.Rate, dbo.WareHouseBill.Gathering,  dbo.WareHouseBill.Tax, dbo.WareHouseBillDetail.Weight, dbo.WareHouseBillDetail.CostPrice ,  dbo.WareHouseBillDetail.TaxPrice, dbo.WareHouseBillDetail.BatchNumber, '", "退货", "' AS Expr1,  CONVERT(decimal(10, 2), dbo.WareHouseBillDetail.Tax) AS Tax, dbo.WareHouseBillDetail.TotalPrice, dbo.WareHouseBillDetail.TotalCost, dbo.WareHouseBillDetail.Discount, dbo.T_User.TrueName, dbo.F_DJCheckOut.TrueName AS Expr2,  dbo.WareHouseBill.IsKP, dbo.WareHouseBill.Source, dbo.WareHouseBill.SourceID, dbo.WareHouseBill.SourceBN, dbo.WareHouseBill.SourceBillDate, dbo.WareHouseBill.PayBill,   dbo.WareHouseBillDetail.TaxPrice AS Expr3, dbo.WareHouseBillDetail.TaxedCost, isnull(dbo.WareHouseBillDetail.Qty * dbo.Product.Weight, dbo.WareHouseBillDetail.Qty), dbo.WareHouseBill.CusAccountID,  dbo.WareHouseBill.PayAccountID, dbo.WareHouseBill.DjType ,(case when dbo.Product.CalculateType=0 then  ROUND(qty,3)/" };
                        builder.Append(string.Concat(values));
                        builder.Append("副单位换算");
                        builder.Append(" AS " + "双数量" + ",  " + " (CASE WHEN Product.CalculateType = 0 THEN ComUnitName ELSE  MzUnitName END) AS " + "F运算单位" + ", isnull(WareHouseBill.Gathering-(paymoney+DiscountMoney),0) AS " + "F退款" + ",  'a' + QF.TypeName AS parent_id,dbo.WareHouseBill.DetailID FROM  dbo.WareHouseBill INNER JOIN  " + " All dbo.WareHouseBillDetail ON dbo.WareHouseBill.ID = dbo.WareHouseBillDetail.IID INNER JOIN  " + " dbo.Product ON dbo.WareHouseBillDetail.ProductID = dbo.Product.ID LEFT OUTER JOIN  " + " dbo.T_User ON dbo.WareHouseBill.CustomerAccountNumberUserID = dbo.T_User.ID LEFT OUTER JOIN  " + " ");
                        builder.Append(str9);
                        // Customers are joined with a left outer join in this branch, so a return
                        // whose customer name has no ct_customer row still appears.
                        builder.Append(" dbo.F_DJCheckOut ON dbo.WareHouseBill.ID = dbo.F_DJCheckOut.DJID LEFT  OUTER JOIN  " + " dbo.ct_customer ON dbo.WareHouseBill.CustomerAccountNumber = dbo.ct_customer.FullName  " + " INNER JOIN dbo.F_ProductType  ON dbo.Product.TypeID = dbo.F_ProductType.ID Left Join dbo.F_ProductType QF ON dbo.Product.TypeID = QF.ID  INNER JOIN  dbo.Brand ON dbo.Product.Brand = dbo.Brand.ID   WHERE dbo.WareHouseBill.BillTypeID IN (5802, 5806) and ");
                        builder.Append(KTypeID_);
                        builder.Append(" and ");
                        builder.Append(PTypeID_);
                        builder.Append(" and ");
                        builder.Append(BTypeID_);
                        builder.Append(" AND (dbo.WareHouseBill.BillDate >= '" + BeginDate + "') AND (dbo.WareHouseBill.BillDate <= '" + EndDate + "') ");
                        builder.Append(str8);
                        // vergenum places all purchases (1) before all returns (2). The literal ID
                        // is 0 in both branches, so sortColumn is the next tie-breaker.
                        builder.Append("  ORDER BY vergenum, ID ");
                        builder.Append(sortColumn);
                        return stock.sql_table(builder.ToString(), table2);
                    }

                // Fund-flow edition: a single SELECT covers purchase bills 5801 and returns 5802
                // together, adds region and department columns, and gives every row vergenum 1.
                case "其他商品资金流量统计":
                    {
                        str5 = string.Empty;
                        string str12 = string.Empty;
                        if (UserId == "0")
                        {
                            // A UserId of "0" sets both detail filters to the ID 0 form, whatever
                            // PNum and BNum hold.
                            str5 = " AND (PaytypeBillDetail.ID = 0)";
                            str7 = "  (WareHouseBillDetail.ID = 0)";
                            str8 = "";
                        }
                        else
                        {
                            if (PNum == "0")
                            {
                                str5 = " AND (PaytypeBillDetail.ID = 0)";
                            }
                            else
                            {
                                str5 = " AND  (PaytypeBillDetail.ID IN (SELECT  PaytypeBillDetail.ID  FROM  PaytypeBillDetail INNER JOIN " + " PaytypeBill ON PaytypeBillDetail.IID = PaytypeBill.ID WHERE  " + " PaytypeBill.AddUserID = " + ToNumber(UserId) + " OR  PaytypeBill.Enabled = 'False' OR  PaytypeBill.Status = 'True'))";
                            }
                            if (BNum == "0")
                            {
                                str7 = "  (WareHouseBillDetail.ID = 0)";
                                str8 = "";
                            }
                            else
                            {
                                str7 = "   (WareHouseBillDetail.ID IN (SELECT WareHouseBillDetail.ID  FROM WareHouseBillDetail INNER JOIN " + " WareHouseBill ON WareHouseBillDetail.IID = WareHouseBill.ID WHERE  " + " WareHouseBill.AddUserID = " + ToNumber(UserId) + " OR WareHouseBill.Enabled = 'False' OR  WareHouseBill.Status = 'True'))";
                                str8 = "";
                            }
                        }
                        if (ENum == "0")
                        {
                            str12 = "";
                        }
                        else
                        {
                            str9 = " INNER JOIN dbo.EType ON dbo.WareHouseBill.EmployeeNumber = dbo.EType.FullName INNER JOIN  " + " dbo.EmpPower AS EmpPower ON dbo.EType.ID = EmpPower.EmpID AND EmpPower.FunName = '" + UserId + "'";
                        }
                        // The column set follows the purchase branch of the summary editions.
                        builder.Append(" SELECT  0 as factoryid, 0 as ID,0 order_ref_id,1 vergenum,'单据' AS 类型, dbo.WareHouseBill.CustomerAccountNumber AS 往来客户, " + " dbo.WareHouseBill.StorageAccountNumber AS 仓库, dbo.WareHouseBill.BillDate AS 单据日期, " + " dbo.WareHouseBill.BillNumber AS 单据编号, '' AS  商品编码, dbo.F_ProductType.TypeName AS  分类名称, dbo.Product.Model AS  型号, isnull(dbo.Product.ComQty,1) as 副数量 ,isnull(dbo.Product.ComUnitName,'') as 副位名 ,   ");
                        // F基本数量 and F副数量 are rounded to two places and then cast to DECIMAL(18,
                        // 2). F副数量 here replaces only a null ComQty with 1, through isnull.
                        builder.Append(" isnull(dbo.Product.ComUnitID,'') as 副位ID,isnull( dbo.WareHouseBillDetail.TaxRate,'') as 双系数,dbo.Product.Weight as 系数,dbo.Product.CalculateType,isnull(dbo.Product.CombinationID,'') as CombinationID, dbo.WareHouseBillDetail.Qty AS  数量, " +
                            " dbo.WareHouseBillDetail.UnitName AS " +
                            "单位, dbo.WareHouseBillDetail.price AS " +
                            "单价, dbo.WareHouseBillDetail.cost AS " +
                            "成本,CAST(ROUND(CASE WHEN dbo.Product.CalculateType =1  " + " THEN dbo.WareHouseBillDetail.Qty/dbo.Product.Weight ELSE  " + " dbo.WareHouseBillDetail.Qty * dbo.WareHouseBillDetail.TaxRate END,2 ) AS  DECIMAL(18, 2))" +
                            " AS F基本数量, " + "dbo.WareHouseBillDetail.TaxRate, CAST(ROUND(CASE WHEN dbo.Product.CalculateType =0  " + " THEN  dbo.WareHouseBillDetail.Qty/isnull(ComQty,1) ELSE 0 END,2 ) as  DECIMAL(18,2)) ");
                        builder.Append(" AS F副数量, " +
                            "dbo.WareHouseBillDetail.Conversion, " + "dbo.WareHouseBillDetail.AssignAmount, " +
                            "dbo.WareHouseBillDetail.Remark, " + "dbo.Product.BarCode AS " +
                            "商品条码, dbo.Product.ID AS " +
                            "ProductID ,  " +
                            "dbo.WareHouseBill.AddDate, " +
                            "dbo.WareHouseBill.AddUserID, " + "dbo.WareHouseBill.EditDate, " +
                            "dbo.WareHouseBill.EditUserID, " + "dbo.WareHouseBill.Remark AS Expr1, " +
                            "dbo.WareHouseBill.ID AS " +
                            "IID, " +
                            "dbo.WareHouseBill.Rate, " +
                            "dbo.WareHouseBill.Gathering, " +
                            "dbo.WareHouseBill.Tax, " +
                            "dbo.WareHouseBillDetail.Weight AS " +
                            "重量, " +
                            "dbo.WareHouseBillDetail.TaxPrice AS " +
                            "未税单价, " +
                            "dbo.WareHouseBillDetail.TaxedCost AS ");
                        builder.Append(" " +
                            "含税成本, " +
                            "dbo.WareHouseBillDetail.CostPrice AS " +
                            "毛利, " +
                            "dbo.WareHouseBillDetail.TaxPrice AS " +
                            "金额, '' as " +
                            "批次号, '" +
                            "进货' AS SaleType, CONVERT(decimal(10, 2)," +
                            "dbo.WareHouseBillDetail.Tax) AS " +
                            "税额, " +
                            "dbo.WareHouseBillDetail.TotalPrice AS " +
                            "价税合计, " +
                            "dbo.WareHouseBillDetail.TotalCost AS " +
                            "成本金额, " +
                            "dbo.WareHouseBillDetail.Discount, " +
                            "dbo.T_User.TrueName AS " +
                            "客户查询, ");
                        builder.Append(" " +
                            "dbo.F_DJCheckOut.TrueName AS " +
                            "结账, " +
                            "dbo.WareHouseBill.IsKP, " +
                            "dbo.WareHouseBill.Source, " +
                            "dbo.WareHouseBill.SourceID, " +
                            "dbo.WareHouseBill.SourceBN, " +
                            "dbo.WareHouseBill.SourceBillDate, " +
                            "dbo.WareHouseBill.PayBill, " +
                            "dbo.WareHouseBill.CusAccountID, " + "dbo.WareHouseBill.PayAccountID, " +
                            "dbo.WareHouseBill.DjType ,(case when dbo.Product.CalculateType=0 then  ROUND(qty,3)/" +
                            "副单位换算 ");
                        // F业务部门 comes from the BaseProperty row whose name matches the bill's
                        // CustomerDefNumber. K区域, E区域 and C区域 are the ParentName of the matching
                        // warehouse, employee and customer view rows, and each is empty when no
                        // match is found. The date range applies to WareHouseBill.BillDate.
                        builder.Append(" AS " + "双数量" + ", (CASE WHEN Product.CalculateType = 0 THEN ComUnitName ELSE  MzUnitName END) AS " + "F运算单位" + ",  isnull(WareHouseBill.Gathering-(PayMoney+DiscountMoney),0) AS " + "f退款" + ",NBase.BasePropertyName F业务部门,isnull(V_KType.ParentName,'') as " + "K区域" + " ,isnull(V_EType.ParentName,'') as " + "E区域" + " ,isnull(V_CType.ParentName,'') as " + "C区域" + " ,'a' +QF.TypeName AS parent_id  FROM  dbo.WareHouseBill INNER JOIN  " + " All dbo.WareHouseBillDetail ON  dbo.WareHouseBill.ID = dbo.WareHouseBillDetail.IID INNER JOIN  " + " dbo.Product ON  dbo.WareHouseBillDetail.ProductID = dbo.Product.ID LEFT OUTER JOIN  " + " dbo.T_User ON  dbo.WareHouseBill.CustomerAccountNumberUserID = dbo.T_User.ID LEFT OUTER JOIN  " + " dbo.F_DJCheckOut ON dbo.WareHouseBill.ID = dbo.F_DJCheckOut.DJID LEFT OUTER JOIN  " + " dbo.ct_customer ON dbo.WareHouseBill.CustomerAccountNumber = dbo.ct_customer.FullName  " + " INNER JOIN dbo.F_ProductType ON dbo.Product.TypeID = dbo.F_ProductType.ID Left Join  " + " dbo.F_ProductType QF ON dbo.Product.TypeID = QF.ID INNER JOIN  dbo.Brand ON dbo.Product.Brand = dbo.Brand.ID left join  " + " dbo.v_etype ON dbo.WareHouseBill.EmployeeNumber = v_etype.FullName left join dbo.v_ktype on  dbo.WareHouseBill.StorageAccountNumber=dbo.v_ktype.fullname left join dbo.v_ctype on dbo.WareHouseBill.CustomerAccountNumber=dbo.v_ctype.fullname left join dbo.BaseProperty as Nbase on  Nbase.BasePropertyName=dbo.WareHouseBill.CustomerDefNumber WHERE  " + "dbo.WareHouseBill.BillTypeID IN (5801, 5802) " +
" and " + KTypeID_ + " and " + PTypeID_ + "  and " + BTypeID_ + "  AND " + " (dbo.WareHouseBill.BillDate >= '" + BeginDate + "') AND (dbo.WareHouseBill.BillDate <= '" + EndDate + "')  " + str8 + "  ");
                        builder.Append(str12);
                        // vergenum and ID are constant in this edition, so customer, warehouse,
                        // bill date and bill number decide the order before sortColumn.
                        builder.Append(" ORDER BY vergenum,ID, " +
                            "往来客户, " +
                            "仓库, " +
                            "单据日期, " +
                            "单据编号 ");
                        builder.Append(sortColumn);
                        return stock.sql_table(builder.ToString(), table2);
                    }
                default:
                    break;
            }
            // Reached for any EditionName not listed above. ETypeID is parsed on every fallback
            // call, even when ENum is "0", because it is spliced in as a bill type number.
            // Non-integer text throws FormatException, and null turns into empty text.
            ETypeID = ToNumber(ETypeID);
            string str13 = "";
            string str14 = "";
            // When KTypeID_ is blank after trimming, str13 and str14 each AND together PTypeID_,
            // the KTypeID_ or STypeID_ text, and BTypeID_ inside double parentheses.
            if (KTypeID_.ToString().Trim() == "")
            {
                str13 = (("(( " + PTypeID_ + " and ") + KTypeID_ + " and ") + BTypeID_ + "))";
                str14 = (("((" + PTypeID_ + " and ") + STypeID_ + " and ") + BTypeID_ + "))";
            }
            else
            {
                // Otherwise each comma-separated element is joined directly to PTypeID_ with no
                // separator, and the pieces are ORed. For "a,b,c" with PTypeID_ "X", the first
                // element gives "( (aX)", the middle one " Or (bX)" and the last " Or(cX)))". The
                // result is "( (aX) Or (bX) Or(cX)))".
                string[] kTypeIds = KTypeID_.Split(new char[] { ',' });
                for (int i = 0; i < kTypeIds.Length; i++)
                {
                    if (i == 0)
                    {
                        str13 = str13 + "( " + "(" + kTypeIds[i] + "" + PTypeID_ + ")";
                    }
                    else if (i == (kTypeIds.Length - 1))
                    {
                        str13 = str13 + " Or" + "(" + kTypeIds[i] + "" + PTypeID_ + ")))";
                    }
                    else
                    {
                        str13 = str13 + " Or " + "(" + kTypeIds[i] + "" + PTypeID_ + ")";
                    }
                }
                // STypeID_ is split and assembled the same way into str14. str14 filters the
                // second union branch, and str13 filters the first.
                string[] sTypeIds = STypeID_.Split(new char[] { ',' });
                for (int j = 0; j < sTypeIds.Length; j++)
                {
                    if (j == 0)
                    {
                        str14 = str14 + "( " + "(" + sTypeIds[j] + "" + PTypeID_ + ")";
                    }
                    else if (j == (sTypeIds.Length - 1))
                    {
                        str14 = str14 + " Or" + "(" + sTypeIds[j] + "" + PTypeID_ + ")))";
                    }
                    else
                    {
                        str14 = str14 + " Or " + "(" + sTypeIds[j] + "" + PTypeID_ + ")";
                    }
                }
            }
            string str15 = string.Empty;
            string str16;
            string str17;
            // A UserId or PNum of "0" sets the payment and warehouse detail filters to ID 0 and
            // the product type filter to type ID 0. Otherwise the detail filters keep rows whose
            // bill was added by this user, is disabled, or has Status 'True'. In that case str17
            // matches the product type whose name equals the quoted PNum.
            if (UserId == "0")
            {
                str15 = " AND (PaytypeBillDetail.ID = 0)";
                str16 = "  (WareHouseBillDetail.ID = 0)";
                str17 = " WHERE (F_ProductType.ID = 0)";
            }
            else if (PNum == "0")
            {
                str15 = " AND (PaytypeBillDetail.ID = 0)";
                str16 = "   (WareHouseBillDetail.ID = 0)";
                str17 = " WHERE (F_ProductType.ID = 0)";
            }
            else
            {
                str15 = " AND (PaytypeBillDetail.ID IN (SELECT PaytypeBillDetail.ID   FROM PaytypeBillDetail  " + " INNER JOIN  PaytypeBill ON PaytypeBillDetail.IID = PaytypeBill.ID WHERE" + " PaytypeBill.AddUserID = " + ToNumber(UserId) + " OR PaytypeBill.Enabled = 'False' OR PaytypeBill.Status = 'True'))";
                str16 = "  (WareHouseBillDetail.ID IN ( SELECT WareHouseBillDetail.ID FROM WareHouseBillDetail  " + " INNER JOIN WareHouseBill ON WareHouseBillDetail.IID = WareHouseBill.ID WHERE" + " WareHouseBill.AddUserID = " + ToNumber(UserId) + " OR WareHouseBill.Enabled = 'False' OR WareHouseBill.Status = 'True'))";
                str17 = " WHERE (F_ProductType.TypeName = '" + PNum + "')";
            }
            string str18 = "";
            // When ENum is not "0", str9 becomes the EType and EmpPower join keyed on the quoted
            // UserId. Otherwise str9 keeps its empty initial value, because none of the earlier
            // cases reaches this point.
            if (ENum == "0")
            {
                str18 = "";
            }
            else
            {
                str9 = " INNER JOIN dbo.EType ON dbo.WareHouseBill.EmployeeNumber = EType.FullName INNER JOIN dbo.EmpPower  " + " ON dbo.EType.ID = dbo.EmpPower.EmpID AND EmpPower.FunName = '" + UserId + "'";
            }
            // The leading columns are literal constants, with ID 1 and vergenum 1 on every row of
            // this branch.
            builder.Append("  SELECT  0 as factoryid,1 ID,0 order_ref_id,1 vergenum,  ");
            builder.Append(" dbo.F_ProductType.ID PTID ,dbo.F_ProductType.TypeName 类型,FullName 归属终端,dbo.WareHouseBill.StorageAccountNumber 仓库,BillDate 日期, BillNumber 单据号  ");
            builder.Append(" ,TypeName 分类,Model 型号, ProductName 商品名称,isnull(ComQty,1) 副数量,ComUnitName 副单位名称,ComUnitID 副单位ID ,TaxRate 双系数  ");
            builder.Append("  ,Weight 系数,CalculateType,CombinationID,Qty as 进货数量, UnitName 单位名称,  price as  进货单价,(dbo.Product.CalculateType)CalculateType,  ");
            // Unlike the other editions, the CalculateType 1 form of F基本数量 here is not rounded.
            // Qty 10 with Weight 3 keeps all its decimals, while the TaxRate form is rounded to
            // two places.
            builder.Append(" (CASE WHEN dbo.Product.CalculateType = 1 THEN  (Qty/Weight)  ELSE  round(Qty * TaxRate,2 ) END) F基本数量  ");
            builder.Append(" , TaxRate , (CASE WHEN dbo.Product.CalculateType = 0 THEN  round(Qty  /(case  when ComQty is null then 1 else  CASE  when ComQty =0 then 1 else ComQty end  end  ),2) ELSE 0 END) F副数量   ");
            // 运算系数 is blank for CalculateType 0. Otherwise it is qty times Weight rounded to two
            // places, so qty 3 with Weight 1.5 gives 4.5.
            builder.Append(" , Conversion, (CASE WHEN dbo.Product.CalculateType = 0 THEN '' ELSE round(qty * Weight ,2) END) AS 运算系数 ");
            builder.Append(" , (CASE WHEN dbo.Product.CalculateType = 0 THEN round(ROUND(qty, 3) / (case  when ComQty is null then 1 else  CASE  when ComQty =0 then 1 else ComQty end  end  ), 2) ELSE round(qty*weight, 2) END) AS 双数量 ");
            builder.Append("  , (CASE WHEN  isnull(ComUnitName, '') = ''  THEN MzUnitName ELSE ComUnitName END) F运算单位 ");
            // First branch: warehouse details of bill type ETypeID, 6105 or 5807, linked through
            // DetailID to payments above zero. Those payments must sit on enabled payment bills
            // with Status 'True' dated inside the quoted range. The inner join on T_User keeps
            // only bills whose AddUserID has a T_User row.
            str3 = string.Concat(new object[] { " , dbo.F_ProductType.ID AS parent_id FROM  dbo.WareHouseBill INNER JOIN " + " dbo.WareHouseBillDetail ON dbo.WareHouseBill.ID = dbo.WareHouseBillDetail.IID INNER JOIN " + " dbo.Product AS Product ON WareHouseBillDetail.ProductID = Product.ID INNER JOIN dbo.F_ProductType ON " + " dbo.Product.TypeID = dbo.F_ProductType.ID  INNER JOIN  dbo.Brand ON dbo.Product.Brand = dbo.Brand.ID  " + str17 + "  ", str9, " INNER JOIN dbo.PaytypeBillDetail ON dbo.WareHouseBillDetail.DetailID = dbo.PaytypeBillDetail.DetailID INNER JOIN " + " dbo.PaytypeBill ON dbo.PaytypeBillDetail.IID = dbo.PaytypeBill.ID AND (dbo.PaytypeBill.Enabled = 'True') AND (dbo.PaytypeBill.Status = 'True') ", str15, "  AND  ", BTypeID_, "  AND   ", PTypeID_, " AND (dbo.PaytypeBillDetail.SumPayment > 0) AND (dbo.PaytypeBill.BillDate >= '", BeginDate, "') AND (dbo.PaytypeBill.BillDate <= '", EndDate, "') INNER JOIN dbo.ct_customer ON " + " dbo.PaytypeBillDetail.CustomerAccountNumber = dbo.ct_customer.FullName LEFT OUTER JOIN dbo.K_Type AS K_Type ON " + " dbo.WareHouseBill.StorageAccountNumber = K_Type.FullName INNER JOIN dbo.T_User AS T_User ON dbo.WareHouseBill.AddUserID = T_User.ID   And ((WareHouseBill.BillTypeID=" + ETypeID + ") or (WareHouseBill.BillTypeID=6105 )or  (dbo.WareHouseBill.BillTypeID=5807)) ", str13, "  Where   " + str16 + "  " });
            builder.Append(str3);
            builder.Append(" UNION  ");
            // Second branch: rows labelled '出货' from bills of type 5802. They line up with the
            // first branch by column position, using literal 0 and '' placeholders. parent_id here
            // is the product's TypeID.
            values = new string[] { "  SELECT  0 as factoryid,1 ID,0 order_ref_id,dbo.F_ProductType.ID PTID,'出货', ", "FullName", " ,dbo.WareHouseBill.StorageAccountNumber, dbo.WareHouseBill.BillDate, dbo.WareHouseBill.BillNumber AS BillNumber, dbo.Product.TypeID,", "0", ", dbo.Product.Model,  ", "isnull( dbo.Product.ComQty,1)", ",dbo.Product.ComUnitName,  ISNULL(dbo.Product.ComUnitID,'') as ComUnitID,dbo.WareHouseBillDetail.TaxRate,dbo.Product.Weight ,dbo.Product.CalculateType,ISNULL(dbo.Product.CombinationID,'') as CombinationID,0, '',0,  (CASE WHEN dbo.Product.CalculateType = 1  THEN  round(dbo.WareHouseBillDetail.Qty * dbo.Product.Weight,2) +'' ELSE   round(dbo.WareHouseBillDetail.Qty * dbo.WareHouseBillDetail.TaxRate,2 ) + '' END),  (CASE WHEN dbo.Product.CalculateType = 1 THEN '' ELSE dbo.WareHouseBillDetail.TaxRate END)  TaxRate , (CASE WHEN dbo.Product.CalculateType = 0 THEN   round(", "0", "dbo.WareHouseBillDetail.Qty ", "/副单位换算", "副单位换算", " ,2) ELSE 0 END) ", "0", " , ", "dbo.WareHouseBillDetail.Conversion", " , ", "dbo.WareHouseBillDetail.Conversion", ", ", "0", " , ", "0", ", dbo.Product.TypeID  parent_id  FROM  dbo.WareHouseBill INNER JOIN   All dbo.WareHouseBillDetail ON dbo.WareHouseBill.ID = dbo.WareHouseBillDetail.IID INNER JOIN  dbo.Product AS Product ON WareHouseBillDetail.ProductID = Product.ID INNER JOIN dbo.F_ProductType ON  dbo.Product.TypeID = dbo.F_ProductType.ID Left JOIN dbo.ct_customer ON dbo." };
            builder.Append(string.Concat(values));
            // The table name is appended in pieces, which together spell WareHouseBill, the same
            // table used in the rest of the query.
            builder.Append("WareHouse");
            builder.Append("Bill");
            builder.Append(".CustomerAccountNumber = dbo.ct_customer.FullName  INNER JOIN  dbo.Brand ON dbo.Product.Brand = dbo.Brand.ID LEFT OUTER JOIN dbo.K_Type AS K_Type ON ");
            builder.Append("WareHouse");
            builder.Append("Bill");
            builder.Append(".StorageAccountNumber = K_Type.FullName INNER JOIN dbo.T_User AS T_User ON dbo.");
            builder.Append("WareHouse");
            builder.Append("Bill");
            builder.Append(".AddUserID = T_User.ID WHERE ((");
            builder.Append("WareHouse");
            builder.Append("Bill");
            // The caller fragments, str14 and the date range on WareHouseBill.BillDate are added
            // to the second branch here.
            builder.Append(".BillTypeID = 5802)) and " + KTypeID_ + " and " + BTypeID_ + "and " + PTypeID_ + " " + str14 + "  AND (dbo.WareHouseBill.BillDate >= '" + BeginDate + "') AND (dbo." + "WareHouse" + "Bill" + ".BillDate <= '" + EndDate + "')  " + str18 + "  ");
            // str17, the product type WHERE clause, is appended after the second branch's
            // conditions.
            builder.Append(str17);
            // Final order is warehouse, bill date and bill number, followed by whatever sortColumn
            // holds.
            builder.Append(" ORDER BY dbo.WareHouseBill.StorageAccountNumber, dbo.WareHouseBill.BillDate ");
            builder.Append("  , dbo.WareHouseBill.BillNumber  ");
            builder.Append(sortColumn);
            return stock.sql_table(builder.ToString(), table2);
        }

        /// <summary>
        /// Doubles each apostrophe so the value can sit inside a single-quoted SQL literal; for
        /// example, a'b becomes a''b. Null stays null.
        /// </summary>
        private static string Quote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses the text as a 64-bit integer with the invariant culture and writes it back, which
        /// drops surrounding white space and a leading plus sign: " +42 " becomes "42". Non-integer
        /// text throws FormatException, and values outside the long range throw OverflowException.
        /// Null returns null, which adds nothing when concatenated.
        /// </summary>
        private static string ToNumber(string value)
        {
            return value == null ? null : long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
    }
}
