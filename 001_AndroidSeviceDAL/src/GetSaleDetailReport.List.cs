/*
 * Builds one SQL Server query that lists sale detail rows for a date range, runs it, and returns
 * the rows as a DataTable. GetList matches EditionName against three groups of edition strings,
 * and each group picks its own select list, join set and WHERE clause. Each group joins sale
 * headers to their records, supplies, type trees, users and entry rows, and applies a similar set
 * of optional ID-list filters. The value "undefined" in PNum, BNum or ENum switches single
 * columns, joins or conditions on or off. After the branch, a shared ORDER BY is added and the
 * text goes to the DbHelperSQL instance for execution.
 */
using System;
using System.Linq;
using System.Text;
using Maticsoft.DBUtility;
using System.Data;
using System.Text.RegularExpressions;
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 销售明细数据类
    /// </summary>
   
    public partial class GetSaleDetailReport
    {
        /// <summary>
        /// Every filter argument goes into the SQL as raw text. Only BeginDate and EndDate have
        /// their quotes doubled, so each ID list must already be a fragment SQL Server can parse,
        /// such as 1,2,3. If EditionName matches no case, strSql stays empty and the text sent is
        /// only the ORDER BY clause.
        /// </summary>
        public DataTable GetList(string EditionName, DbHelperSQL stock, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string UserId, string PNum, string BNum, string ENum)
        {
            // The empty table is passed to sql_table, and the result replaces it. The method
            // returns whatever that call gives back.
            DataTable dt = new DataTable();
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // These three are scratch fragments. Each branch gives them a different meaning: a
            // column list, a join, or an extra condition.
            string strTemp = "";
            string strjoin = "";
            string strjoin2 = "";
            // Both dates are placed inside '...' literals in the between clause. A null becomes an
            // empty string, and each quote is doubled, so a'b is sent as a''b.
            BeginDate = (BeginDate ?? "").Replace("'", "''");
            EndDate = (EndDate ?? "").Replace("'", "''");
            // Only exact, case-sensitive matches reach a branch. Several labels share one body
            // through fall-through.
            switch (EditionName)
            {
                // Money columns in this branch are rounded to a precision read from GetDigitsDB.
                // Its filters also include provider, category and charset fragments built just
                // below.
                case "标准版":
                case "低级版":
                case "凭证版":
                case "进销存版":
                case "销售版":
                case "5.6优化测试版2017":
                    {
                        // STypeID collects extra WHERE fragments that are appended after the fixed
                        // filters. SuppliesUserID adds a filter and SuppliesUserName adds a select
                        // column, and both are chosen by PNum.
                        string STypeID = string.Empty;
                        string SuppliesUserID = string.Empty;
                        string SuppliesUserName = string.Empty;
                        //单位
                        if (PNum == "undefined")
                        {
                            //全部
                            SuppliesUserID = " ";
                            // The MB alias comes from the subquery joined further down. That
                            // subquery renames FProviderName to Base_ProviderName, so this column
                            // resolves.
                            SuppliesUserName = "MB.Base_ProviderName,";
                        }
                        else
                        {
                            //指定职员
                            SuppliesUserID = " and ( FVipID IN(" + UserId + ") )";
                            // An empty-string column keeps the alias Base_ProviderName, so the
                            // result has the same columns whichever way PNum goes. The FVipID
                            // filter above reuses UserId as its list.
                            SuppliesUserName = "'' as Base_ProviderName,";
                        }

                        //类别
                        if (BNum == "undefined")
                        {
                            //全部
                            STypeID = "  " + "";
                            // STypeID holds only spaces here, so the later += steps still produce
                            // well-formed condition text.
                            STypeID += " ";
                            STypeID += " ";
                        }
                        else
                        {
                            // The category filter takes its ID list from UserId, not from a
                            // separate argument.
                            STypeID = " and (FCategoryID in (" + UserId + "))";
                        }

                        //职员
                        if (ENum == "undefined")
                        {
                            // This condition is true for every row, including rows where the
                            // Sys_CharSet join found nothing. It lets the same += step run in both
                            // cases.
                            STypeID += " AND (Sys_CharSet.FCharSetID is null or Sys_CharSet.FCharSetID is not null) ";
                        }
                        else
                        {
                            // The charset filter also takes its list from UserId. Rows with no
                            // matching charset are dropped because their FCharSetID is null.
                            STypeID += " AND (Sys_CharSet.FCharSetID IN (" + UserId + ")) ";
                        }
                        strSql.Append("select ");
                        strSql.Append("Sort_Type1.FFullName as FTypeFullName,");
                        strSql.Append(" Sort_PropertyType.FFullName as FPTypeFullName,");
                        strSql.Append("StockSort.FFullName as FKindTypeFullName,");
                        strSql.Append("Base_Provider.FProviderName, ");
                        // When FROB is -1, the record's FlowNo is shown as the bill number. Any
                        // other FROB value shows the header's BillNo.
                        strSql.Append("case when Stock_Sale.FROB=-1 then Stock_SaleRecord.FlowNo else Stock_Sale.BillNo END AS BillNo,Stock_Sale.BillDate,");
                        strSql.Append("Stock_SaleRecord.FlowNo,gi.FSNCode,Base_Supplies.Code,Base_Supplies.FullName,");
                        strSql.Append("Stock_SaleRecord.FProperty,Stock_SaleRecord.Qty,");
                        // SetAndGetDigits is called with a key before each GetDigits call. The
                        // returned string then has every digit replaced by 0, so "2" becomes "0"
                        // and "12" becomes "00". Non-digit characters are kept.
                        GetDigitsDB.SetAndGetDigits("销售明细表");
                        string format = GetDigitsDB.GetDigits("标准版");
                        string nNum = Regex.Replace(format, @"\d{1}", "0");
                        // FROB=1 gives the rounded value as it is. Any other FROB value gives it
                        // negated. For example, FPrice 10.5 with FROB -1 and nNum "0" yields
                        // round(10.5,0) = 11, shown as -11.
                        strSql.Append("case when Stock_Sale.FROB=1 then  round(Stock_SaleRecord.FPrice," + nNum + ") else -round(Stock_SaleRecord.FPrice," + nNum + ") end as Price,");
                        strSql.Append("case when Stock_Sale.FROB=1 then  round(Stock_SaleRecord.FStandardPrice," + nNum + ") else -round(Stock_SaleRecord.FStandardPrice," + nNum + ") end as FStandardPrice,");
                        strSql.Append("case when Stock_Sale.FROB=1 then  round(Stock_SaleRecord.FStandardMoney," + nNum + ") else -round(Stock_SaleRecord.FStandardMoney," + nNum + ") end as FStandardMoney,");
                        strSql.Append("case when Stock_Sale.FROB=1 then  round(Stock_SaleRecord.FStandardTaxMoney," + nNum + ") else -round(Stock_SaleRecord.FStandardTaxMoney," + nNum + ") end as FStandardTaxMoney,");
                        strSql.Append("Stock_SaleRecord.FDate,Stock_SaleRecord.FRateValue,");
                        // The discount rate always rounds to 5 places here, whatever GetDigitsDB
                        // returns.
                        strSql.Append("case when Stock_Sale.FROB=1 then  round(Stock_SaleRecord.FDiscountRate,5) else -round(Stock_SaleRecord.FDiscountRate,5) end as FDiscountRate,");
                        strSql.Append("case when Stock_Sale.FROB=1 then round(Stock_SaleRecord.FDisMoney," + nNum + ") else -round(Stock_SaleRecord.FDisMoney," + nNum + ") end as FDisMoney,");
                        strSql.Append("Stock_Sale.FRemark,Stock_Sale.FExplanation,Sort_Type1.FFullName as FTypeName,Sort_Type2.FFullName as FTypeName2,Sort_Type3.FFullName as FTypeName3,Sort_Type4.FFullName as FTypeName4,Stock_SaleRecord.FWareHouseID as FTypeName5,");
                        strSql.Append("case when Stock_Sale.FROB=1 then   Round(Stock_Sale.FTotal," + nNum + ") Else -Round(Stock_Sale.FTotal," + nNum + ") End as FTotal,");
                        // Both choices for SuppliesUserName end in a comma, so the next column can
                        // follow directly.
                        strSql.Append(SuppliesUserName);
                        strSql.Append(" Sys_User_UserInfo.username as FUserName,");
                        GetDigitsDB.SetAndGetDigits("价格");
                        string ConvertModeUnit = GetDigitsDB.GetDigits("销售明细表");
                        // The Hx columns multiply the raw, unsigned values by the nNum text. They
                        // ignore FROB, unlike the rounded columns above.
                        strSql.Append(@"(Stock_SaleRecord.FPrice*" + nNum + ") as HxPrice,");      //单价
                        strSql.Append(@"Stock_SaleRecord.FStandardPrice as HxFStandardPrice,");      //单价
                        strSql.Append(@"(Stock_SaleRecord.FStandardMoney*" + nNum + ") as HxFStandardMoney,");  //标准账面
                        strSql.Append(@"(Stock_SaleRecord.FStandardTaxMoney*" + nNum + ") as HxFStandardTaxMoney,");  //标准实际金额
                        strSql.Append(@"(Stock_SaleRecord.FDiscountRate*" + nNum + ") as HxFDiscountRate,");  //折扣
                        strSql.Append("(Stock_SaleRecord.FDisMoney*" + nNum + ") as HxFDisMoney,");      //折扣额
                        strSql.Append("(Stock_Sale.FTotal*" + nNum + ") as HxFTotal,");
                        strSql.Append(" Stock_SaleRecord.TaxRate,Stock_SaleRecord.KFPeriod,Stock_SaleRecord.KFDate,Stock_SaleRecord.KFProperty,");
                        GetDigitsDB.SetAndGetDigits("数量");
                        // The quantity format goes through the same digit-to-zero replacement. The
                        // result serves as both the round precision and the decimal scale.
                        string QtyFormat = GetDigitsDB.GetDigits("标准版");
                        string nQtyFormat = Regex.Replace(QtyFormat, @"\d{1}", "0");
                        // FQty is the last select column, so it has no trailing comma. It is
                        // BaseQty times FQty, rounded and then cast to decimal(18, scale).
                        strSql.Append("cast(Round(Stock_SaleRecord.BaseQty*Stock_SaleRecord.FQty,"+nQtyFormat+") as decimal(18, "+nQtyFormat+")) as FQty ");  //单位数量
                        // Headers with no records still appear once, with all record columns null.
                        // Headers with several records appear once per record.
                        strSql.Append("from Stock_Sale LEFT OUTER JOIN Stock_SaleRecord ON Stock_Sale.ID = Stock_SaleRecord.FParentID ");
                        strSql.Append(" LEFT OUTER JOIN Base_Supplies ON Stock_SaleRecord.SuppliesID = Base_Supplies.ID ");
                        // The ag derived table is correlated to the current Stock_SaleRecord row
                        // and joined on 1=1. That attaches the custom column name and the entry
                        // name for that record. This branch selects none of its columns.
                        strSql.Append(@" left join (select Sys_CustomColumn.FCustomColumnID,
                                            Sys_CustomColumn.FCustomColumnName,
	                                         (
		                                        select Sys_CustomColumnEntry.FCustomColumnEntryName from Sys_CustomColumnEntry where  Sys_CustomColumnEntry.FItemID=Stock_SaleRecord.FlowCustomColumn
	                                         ) as FlowCustomColumnEntryName from Sys_CustomColumn where Sys_CustomColumn.FCustomColumnID=Stock_SaleRecord.FlowCustomColumnID) as ag on 1=1
                          LEFT OUTER JOIN Sort_Type Sort_Type1 ON Sort_Type1.ID = Base_Supplies.TypeID
                          LEFT OUTER JOIN Sort_Type Sort_Type2 ON Sort_Type2.ID = Base_Supplies.Type2ID
                          LEFT OUTER JOIN Sort_Type Sort_Type3 ON Sort_Type3.ID = Base_Supplies.Type3ID
                          LEFT OUTER JOIN Sort_Type Sort_Type4 ON Sort_Type4.ID = Base_Supplies.Type4ID
                          LEFT OUTER JOIN Stock_SaleEntry gi ON Stock_SaleRecord.ID = gi.FSaleRecordID ");
                        // Only headers that have a checker and whose FNote differs from the
                        // literal pass. The MB subquery supplies Base_ProviderName for the column
                        // chosen above.
                        strSql.Append(@"left join (select Sort_Provider.FProviderID,Base_ProviderName=FProviderName from Sort_Provider)MB on Stock_Sale.ProviderID=MB.FProviderID
                                        left join (select Sys_User.FUserID, Sys_User.username from Sys_User)  Sys_User_UserInfo on Stock_Sale.FManagerID=Sys_User_UserInfo.FUserID
                                        left join Sys_CharSet on Stock_Sale.CharSetID=Sys_CharSet.FCharSetID
                                        left Join Base_Provider on Stock_Sale.ProviderID=Base_Provider.FProviderID
	                                    left Join Stock_Kind On Stock_SaleRecord.StockKindID=Stock_Kind.FKindID
	                                    left Join Stock_Status On Stock_SaleRecord.StockStatusID=Stock_Status.FStatusID
	                                    left Join Sort_Color On Base_Supplies.ColorID =Sort_Color.ID
	                                    left Join Sort_Type StockSort On Stock_Sale.FTypeID=StockSort.ID  
                                        left Join Sort_PropertyType On Stock_SaleRecord.FProperty=Sort_PropertyType.FPropertyID 
                                        left join Sys_User AS SysUser on Stock_Sale.FBillerID=SysUser.FUserID where (Stock_Sale.FNote<>N'成本调价单' and Stock_Sale.Checker is not null) ");
                        // BETWEEN includes both ends. SQL Server converts the quoted text when
                        // comparing it with FDate.
                        strSql.Append(" and (Stock_Sale.FDate between '" + BeginDate + "'and'" + EndDate + "')");

                        // Each list filter has the form "IN (list) or len(list)=0", with the same
                        // text spliced into both places. The type list also gets '-99' added to
                        // its IN set. Only records with ParentType below 4 pass, and the category,
                        // charset and provider fragments are appended last.
                        strSql.Append("and (Sort_PropertyType.FPropertyID IN (" + PTypeID_ + ")  or len(" + PTypeID_ + ")=0) and ((Sort_Type1.ID IN (" + BTypeID_ + ", '-99' ))  or len(" + BTypeID_ + ")=0)  and ((Stock_Kind.FKindID IN (" + KTypeID_ + ") )  or len(" + KTypeID_ + ")=0)  and ((SysUser.FUserID IN (" + UserId + " ))  or len(" + UserId + ")=0) and ((Stock_Status.FStatusID IN (" + ETypeID + ") )  or len(" + ETypeID + ")=0)  and ((StockSort.FTypeID IN (" + STypeID_ + ")  )  or len(" + STypeID_ + ")=0) and  Stock_SaleRecord.ParentType < 4 " + STypeID + SuppliesUserID);
                        // Rows with isWriteBack other than 0 are excluded in all three branches.
                        strSql.Append(" and  Stock_Sale.isWriteBack = 0 ");
                    }
                    break;
                // This group selects fixed-precision money columns, 30 order-result columns, an
                // entry count and ag.*. Provider, work-type and salesperson parts depend on the
                // sentinels.
                case "5.5基础测试版本":
                case "5.5精品版":
                case "5.5标准精英版":
                case "5.5高级精英版":
                case "5.5高级专家版":
                case "5.5企业增强版":
                case "5.5企业至尊版":
                case "5.5无限企业版":
                case "5.5无限旗舰版":
                case "5.5凭证测试版":
                case "5.5销售测试版":
                case "5.5标准测试版":
                case "5.5财务测试版":
                case "5.5中小企业测试版":
                case "5.5中型企业测试版":
                case "5.5大型企业测试版":
                case "5.5高级专业版":
                case "盐协议测试版本":
                case "盐PC精品版":
                case "盐PC无限版":
                case "盐怡亚通同款版":
                    @strTemp = string.Empty;
                    if (PNum == "undefined")
                    {
                        // When PNum is "undefined", the provider name is read through a direct
                        // Base_Provider join. strjoin2 is appended after the other joins, further
                        // down.
                        strTemp = "Base_Provider.FProviderName,";
                        strjoin2 = "left Join Base_Provider on Stock_Sale.ProviderID=Base_Provider.FProviderID";
                        //供应商
                    }
                    else
                    {
                        // The MBS join matches any Base_Supplies row whose FProviderID is in
                        // UserId. Nothing links it to the sale, so each sale row is repeated once
                        // per matching row.
                        strTemp = "'' as FProviderName,";
                        strjoin2 = "left Join(select * from Base_Supplies)MBS On MBS.FProviderID in(" + UserId + ")";
                    }
                    // strjoin is appended directly after the date range. When BNum is set, it
                    // restricts records to a ParentType equal to UserId.
                    if (BNum == "undefined")
                    {
                        //作业类型
                        @strjoin = " and  ";
                    }
                    else
                    {
                        //作业类型1
                        @strjoin = "and (Stock_SaleRecord.ParentType=" + UserId + ")";
                    }
                    // When ENum is set, a SaleManName column is added, joined through the record's
                    // FOperId.
                    if (ENum == "undefined") @strTemp += "";
                    else
                    {
                        //销售人员1
                        @strTemp += "Sys_SaleMan.FName as SaleManName,";
                        strjoin2 += " left join Sys_User Sys_SaleMan on Stock_SaleRecord.FOperId=Sys_SaleMan.FUserID";
                    }
                    // strTemp ends with a comma here, so the next Append can continue the select
                    // list.
                    strSql.Append("select Sort_Type1.FFullName as FTypeFullName,Sort_PropertyType.FFullName as FPTypeFullName,Sort_Type2.FFullName as FkindTypeFullName," + @strTemp + "");
                    strSql.Append("case when Stock_Sale.FROB=-1 then Stock_SaleRecord.FlowNo else Stock_Sale.BillNo END AS BillNo,Stock_Sale.BillDate,Stock_SaleRecord.FlowNo,");
                    strSql.Append("gi.FSNCode,Base_Supplies.Code,Base_Supplies.FullName,");
                    strSql.Append("Stock_SaleRecord.FProperty,Stock_SaleRecord.Qty,Stock_SaleRecord.FPrice as Price,");       //单价
                    // xj and HxFTotal use the same expression: the header total rounded to 2
                    // places and sign-flipped by FROB.
                    strSql.Append("case when Stock_Sale.FROB=1 then  Round(Stock_Sale.FTotal,2) Else -Round(Stock_Sale.FTotal,2) End AS xj,");
                    strSql.Append("case when Stock_Sale.FROB=1 then  Round(Stock_Sale.FTotal,2) Else -Round(Stock_Sale.FTotal,2) End as HxFTotal,");
                    strSql.Append("Stock_SaleRecord.FStandardMoney,Stock_SaleRecord.CostPrice,Stock_SaleRecord.CostMoney,");
                    strSql.Append("Stock_SaleRecord.FStandardTaxMoney,Stock_SaleRecord.FDate,Stock_SaleRecord.FRateValue,");
                    strSql.Append("case when Stock_Sale.FROB=1 then Round(Stock_SaleRecord.FDiscountRate,5) Else -Round(Stock_SaleRecord.FDiscountRate,5) End as FDiscountRate,");
                    strSql.Append("case when Stock_Sale.FROB=1 then Round(Stock_SaleRecord.FDisMoney,2) Else -Round(Stock_SaleRecord.FDisMoney,2) End as FDisMoney,");
                    // NPInsertNum comes from the npinsert subquery, which is joined after the main
                    // joins.
                    strSql.AppendLine("npinsert.NPInsertNum as NPInsertNum,");
                    strSql.Append("Stock_Sale.FRemark,Stock_SaleRecord.FRemarkExp,Stock_Sale.FExplanation,Stock_Sale.FNote,Stock_Sale.ReceCondition,Base_Supplies.ID as StoveID,Sort_Type1.FFullName as FTypeName1,Sort_Type2.FFullName as FTypeName2,Sort_Type3.FFullName as FTypeName3,Sort_Type4.FFullName as FTypeName4,SortWarehouse.FName as FTypeName5,");
                    strSql.Append("Stock_SaleRecord.FOrderNo,Stock_Sale.FVchInterID,Sys_User.UserName as ConsignmentName,Stock_SaleRecord.FWareHouseID,Base_Provider.FHelpCode,Stock_Sale.ReceCondition,");
                    // FTotals, FTaxMoney and TotalTax all round to 0 places, unlike the 2-place
                    // totals above.
                    strSql.Append("case when Stock_Sale.FROB=1 then Round(Stock_Sale.FTotal,0) Else -Round(Stock_Sale.FTotal,0) End as FTotals,");
                    strSql.Append("case when Stock_Sale.FROB=1 then Round(Stock_SaleRecord.FTaxMoney,0) Else -Round(Stock_SaleRecord.FTaxMoney,0) End as FTaxMoney,");
                    strSql.Append("TotalTax=(case when Stock_Sale.FROB=1 then Round(Stock_SaleRecord.FTax,0) Else -Round(Stock_SaleRecord.FTax,0) End),");
                    strSql.Append(" SysUser.UserName as FUserName,Stock_SaleRecord.FJobTypeExt,Stock_SaleRecord.TaxRate,Stock_SaleRecord.isDeduantKC,");
                    strSql.Append("Round(Stock_SaleRecord.BaseQty*Stock_SaleRecord.FQty,2) AS FQty,");
                    strSql.Append(" Case when Stock_Sale.FROB=1 then Round(Stock_SaleRecord.FStandardPrice,2) Else -Round(Stock_SaleRecord.FStandardPrice,2) End as FStandardPrice,");              //标准价
                    strSql.Append(" Stock_SaleRecord.DiscountTaxMoney as DiscountTaxMoney_x,");
                    // This branch uses a fixed multiplier of 100 for the Hx columns. The other two
                    // branches use text derived from GetDigitsDB.
                    strSql.Append(@"(Stock_SaleRecord.FPrice*100) as HxPrice,");      //单价
                    strSql.Append(@"Stock_SaleRecord.FStandardPrice as HxFStandardPrice,");      //标准价
                    strSql.Append(@"(Stock_SaleRecord.FStandardMoney*100) as HxFStandardMoney,");  //标准账面
                    strSql.Append(@"(Stock_SaleRecord.FStandardTaxMoney*100) as HxFStandardTaxMoney,");  //标准实际金额
                    strSql.Append(@"(Stock_SaleRecord.FDiscountRate*100) as HxFDiscountRate,");  //折扣
                    strSql.Append("(Stock_SaleRecord.FDisMoney*100) as HxFDisMoney,");      //折扣额
                    strSql.Append("(Stock_Sale.FTotal*100) as HxFTotal,");
                    strSql.Append(" Stock_SaleRecord.TaxRate,");
                    strSql.Append(" Stock_SaleRecord.DiscountTaxMoney,");
                    // strTemp must be reset here. Its column fragment was already used in the
                    // select head, and without the reset that text would appear twice.
                    @strTemp = string.Empty;
                    // The loop emits FOrderResults1 through FOrderResults30, each followed by a
                    // comma. BarCode then closes the list before ag.*.
                    for (int i = 1; i <= 30; i++)
                    {
                        @strTemp = @strTemp + "Stock_SaleRecord.FOrderResults" + i + ",";
                    }
                    strSql.Append(@strTemp + "Stock_SaleRecord.BarCode,");
                    // ag.* is the last select item. The fixed-asset condition sits in the ON
                    // clause of the Base_Supplies join, so such records keep their row but get
                    // null supplies columns.
                    strSql.Append(@" ag.*  from Stock_Sale LEFT OUTER JOIN Stock_SaleRecord ON Stock_Sale.ID = Stock_SaleRecord.FParentID
                                     left join Sys_User on Stock_Sale.Checker=Sys_User.FUserID
                                     left Join Sort_PropertyType On Stock_SaleRecord.FProperty=Sort_PropertyType.FPropertyID
                                     left join Sys_User SysUser on Stock_Sale.FBillerID=SysUser.FUserID
                                     LEFT OUTER JOIN Base_Supplies ON Stock_SaleRecord.SuppliesID=Base_Supplies.ID AND Base_Supplies.TypeName<>'固定资产'
                                     left Join Sort_Type StockSort On Stock_Sale.FTypeID=StockSort.ID
                                     left Join Sort_Type On Stock_Sale.FKindTypeID=Sort_Type.ID
                                     LEFT OUTER JOIN Sort_Type Sort_Type1 ON Sort_Type1.ID = Base_Supplies.TypeID
                                     LEFT OUTER JOIN Sort_Type Sort_Type2 ON Sort_Type2.ID = Base_Supplies.Type2ID
                                     LEFT OUTER JOIN Sort_Type Sort_Type3 ON Sort_Type3.ID = Base_Supplies.Type3ID
                                     LEFT OUTER JOIN Sort_Type Sort_Type4 ON Sort_Type4.ID = Base_Supplies.Type4ID
                                     LEFT OUTER JOIN Sort_Stock SortWarehouse ON SortWarehouse.FItemID = Stock_SaleRecord.FWareHouseID 
                                     LEFT OUTER JOIN Stock_SaleEntry gi ON Stock_SaleRecord.ID = gi.FSaleRecordID
                                     ");
                    // npinsert adds FlowprintStatus for entries above 0 and counts 1 for every
                    // other entry. For example, entries with status 0 and 3 give 1 + 3 = 4.
                    // Records with no entries get null.
                    strSql.AppendLine(" left join (select SaleRecordID,SUM(CASE WHEN FlowprintStatus > 0 THEN FlowprintStatus ELSE 1 END) AS NPInsertNum from Stock_SaleEntry group by SaleRecordID) npinsert " +
                        "on npinsert.SaleRecordID = Stock_SaleRecord.id");
                    strSql.Append(" left Join Sys_User Sys_User_UserInfo on Stock_Sale.FManagerID=Sys_User_UserInfo.FUserID");
                    GetDigitsDB.SetAndGetDigits("销售明细表");
                    string format1 = GetDigitsDB.GetDigits("5.5标准精英版");
                    // This is the same correlated ag table as in the first branch. Here its
                    // columns are returned through ag.*.
                    strSql.Append(" left join (select Sys_CustomColumn.FCustomColumnID,Sys_CustomColumn.FCustomColumnName,(select Sys_CustomColumnEntry.FCustomColumnEntryName from Sys_CustomColumnEntry where  Sys_CustomColumnEntry.FItemID=Stock_SaleRecord.FlowCustomColumn) as FlowCustomColumnEntryName from Sys_CustomColumn where Sys_CustomColumn.FCustomColumnID=Stock_SaleRecord.FlowCustomColumnID) as ag on 1=1");
                    // strjoin2 carries the provider join, plus the salesperson join when ENum is
                    // set.
                    strSql.AppendLine(" " + strjoin2 + "");
                    // The header filter matches the first branch: a checker is required and FNote
                    // must differ from the literal.
                    strSql.AppendLine(@" where Stock_Sale.FNote<>'成本调价单' and Stock_Sale.Checker is not null");
                    strSql.Append(" and (Stock_Sale.FDate between '" + BeginDate + "'and'" + EndDate + "')  " + @strjoin + "");
                    // This branch checks KTypeID_ against Sort_Type2 instead of Stock_Kind. It has
                    // no ETypeID or ParentType condition.
                    strSql.Append("and (Sort_PropertyType.FPropertyID IN (" + PTypeID_ + ")  or len(" + PTypeID_ + ")=0) and ((Sort_Type1.ID IN (" + BTypeID_ + ", '-99' ))  or len(" + BTypeID_ + ")=0)  and ((Sort_Type2.ID IN (" + KTypeID_ + ") )  or len(" + KTypeID_ + ")=0)  and ((SysUser.FUserID IN (" + UserId + " ))  or len(" + UserId + ")=0)  and ((StockSort.FTypeID IN (" + STypeID_ + ")  )  or len(" + STypeID_ + ")=0) ");
                    strSql.Append(" and  Stock_Sale.isWriteBack = 0 ");
                    break;
                // This group is the widest. It adds prepayment, discount, supplies price and
                // cost-check columns, 74 order-result columns, and an ETypeID status filter.
                case "6.0基础测试版本":
                case "6.0精品版":
                case "6.0高级精英版":
                case "6.0高级专家版":
                case "6.0企业增强版":
                case "6.0企业至尊版":
                case "6.0无限企业版":
                case "6.0无限旗舰版":
                case "6.0增值版":
                case "6.0业务云版":
                case "6.0财务云版":
                case "6.0标准云版":
                case "6.0旗舰云版":
                case "怡亚通进销存税控版":
                case "DZ业务云按年订购2017版":
                case "DZ财务云服务版2017":
                case "DZ旗舰版_2017（作废）":
                case "DZ业务无限企业版_2017":
                case "DZ财务无限企业版_2017":
                case "DZ标准版-2017":
                case "DZ进销存企业版_2017":
                case "DZ普及进销存版_2017永不折旧":
                case "DZ进销存应用版_2017":
                case "DZ基础专业版_2017":
                case "DZ旗舰版2017增值版":
                case "DZ旗舰版2017标准版":
                case "DZ标准版企业版_2017永不折旧":
                case "DZ多仓库管理版_2017永不折旧":
                case "DZ管易版_2017永不折旧":
                case "DZ基础专业版_2017永不折旧":
                case "DZ旗舰版_2017（永不）":
                case "DZ业务旗舰版_2017按年订购":
                case "DZ业务旗舰版_2017永不折旧":
                case "DZ应用版2017永不折旧版":
                    {
                    @strTemp = string.Empty;
                    if (PNum == "undefined")
                    {
                        //供应商1
                        @strTemp = "Sort_Provider.FProviderName,";
                        // In this branch strjoin holds join text. It is written once among the
                        // joins and again directly after the date range.
                        strjoin = "left Join Sort_Provider On Stock_Sale.ProviderID=Sort_Provider.FProviderID";
                    }
                    else
                    {
                        //供应商2
                        @strTemp = "MBS.FProviderName,";
                        // The MBS join takes every Sort_Provider row whose ID is in UserId, with
                        // no link to the sale. Each sale row repeats once per matching provider.
                        strjoin = " left Join(select * from Sort_Provider)MBS On MBS.FProviderID in(" + UserId + ")";
                    }
                    if (ENum == "undefined") @strTemp += "";
                    else
                    {
                        //职员2
                        @strTemp += "Sys_SaleMan.FName as SaleManName,";
                        // The salesperson join is added to the same strjoin text, so it appears in
                        // both places where strjoin is written.
                        strjoin += " left join Sys_User Sys_SaleMan on Stock_SaleRecord.FOperId=Sys_SaleMan.FUserID";
                    }
                    // strTemp supplies the provider name column, plus SaleManName when ENum is
                    // set. Each ends with a comma.
                    strSql.Append("select Sort_Type1.FFullName as FTypeFullName,Sort_PropertyType.FFullName as FPTypeFullName,Sort_Type2.FFullName as FkindTypeFullName," + @strTemp + "");
                    strSql.AppendLine("npinsert.NPInsertNum as NPInsertNum,");
                    strSql.Append("case when Stock_Sale.FROB=-1 then Stock_SaleRecord.FlowNo else Stock_Sale.BillNo END AS BillNo,Stock_Sale.BillDate,Stock_SaleRecord.FlowNo,");
                    strSql.Append("gi.FSNCode,Base_Supplies.Code,Base_Supplies.FullName,");
                    strSql.Append("Stock_SaleRecord.FProperty,Stock_SaleRecord.Qty,Stock_SaleRecord.FPrice as Price,");       //单价
                    strSql.Append("case when Stock_Sale.FROB=1 then  Round(Stock_Sale.FTotal,2) Else -Round(Stock_Sale.FTotal,2) End AS xj,");
                    strSql.Append("case when Stock_Sale.FROB=1 then  Round(Stock_Sale.FTotal,2) Else -Round(Stock_Sale.FTotal,2) End as HxFTotal,");
                    strSql.Append("Stock_SaleRecord.FStandardMoney,Stock_SaleRecord.CostPrice,Stock_SaleRecord.CostMoney,");
                    strSql.Append("Stock_SaleRecord.FStandardTaxMoney,Stock_SaleRecord.FDate,Stock_SaleRecord.FRateValue,Stock_SaleRecord.RelativeInOrder,");
                    strSql.Append("case when Stock_Sale.FROB=1 then Round(Stock_SaleRecord.FDiscountRate, 5)  else -round(Stock_SaleRecord.FDiscountRate, 5)  end as FDiscountRate,");
                    strSql.Append("case when Stock_Sale.FROB=1 then Round(Stock_SaleRecord.FDisMoney,2) else -round(Stock_SaleRecord.FDisMoney,2) end as FDisMoney,");
                    strSql.Append("Stock_Sale.FRemark,Stock_SaleRecord.FRemarkExp,Stock_Sale.FExplanation,Stock_Sale.FNote,Stock_Sale.ReceCondition,Base_Supplies.ID as StoveID,Sort_Type1.FFullName as FTypeName1,Sort_Type2.FFullName as FTypeName2,Sort_Type3.FFullName as FTypeName3,Sort_Type4.FFullName as FTypeName4, Stock_SaleRecord.FWareHouseID as FTypeName5,");
                    strSql.Append("Stock_SaleRecord.FOrderNo,Stock_Sale.FVchInterID,Sys_User.UserName as ConsignmentName,Sort_Provider.FHelpCode,Stock_Sale.ReceCondition,");
                    strSql.Append("case when Stock_Sale.FROB=1 then Round(Stock_Sale.FTotal,0) Else -Round(Stock_Sale.FTotal,0) End as FTotals,");
                    strSql.Append("case when Stock_Sale.FROB=1 then Round(Stock_SaleRecord.FTaxMoney,0) Else -Round(Stock_SaleRecord.FTaxMoney,0) End as FTaxMoney,");
                    strSql.Append("TotalTax=(case when Stock_Sale.FROB=1 then Round(Stock_SaleRecord.FTax,0) Else -Round(Stock_SaleRecord.FTax,0) End),");
                    // The prepayment rounds to 0 places and the header discount rounds to 2. Both
                    // are sign-flipped by FROB.
                    strSql.Append("case when Stock_Sale.FROB=1 then Round(Stock_Sale.FPrePayment,0) else -Round(Stock_Sale.FPrePayment,0) end as FPrePayment,");          //本次预收
                    strSql.Append("case when Stock_Sale.FROB=1 then Round(Stock_Sale.FDiscount,2) else -round(Stock_Sale.FDiscount,2) end as FDiscount,");              //折扣额
                    GetDigitsDB.SetAndGetDigits("数量");
                    string QtyFormat = GetDigitsDB.GetDigits("标准版");
                    string nQtyFormat = Regex.Replace(QtyFormat, @"\d{1}", "0");
                    // This is the same quantity calculation as in the first branch. It ends with a
                    // comma because more columns follow.
                    strSql.Append("cast(Round(Stock_SaleRecord.BaseQty*Stock_SaleRecord.FQty,"+nQtyFormat+") as decimal(18, "+nQtyFormat+")) AS FQty," );
                    strSql.Append("Stock_SaleRecord.TaxRate,Stock_SaleRecord.DiscountTaxMoney,Stock_SaleRecord.isDeduantKC,");
                    // FStandardPrice is sign-flipped by FROB but not rounded in this branch.
                    strSql.Append("case when Stock_Sale.FROB=1 then Stock_SaleRecord.FStandardPrice else -Stock_SaleRecord.FStandardPrice end as FStandardPrice,");       //标准价
                    strSql.Append(" Stock_SaleRecord.DiscountTaxMoney as DiscountTaxMoney_x,");
                    GetDigitsDB.SetAndGetDigits("价格");
                    // The price format is read under the "价格" key after SetAndGetDigits. The
                    // digit-to-zero replacement then produces the multiplier text for the Hx
                    // columns.
                    string format = GetDigitsDB.GetDigits("6.0精品版");
                    string nNum = Regex.Replace(format, @"\d{1}", "0");
                    strSql.Append(@"(Stock_SaleRecord.FPrice*" + nNum + ") as HxPrice,");      //单价
                    strSql.Append(@"Stock_SaleRecord.FStandardPrice as HxFStandardPrice,");      //标准价
                    strSql.Append(@"(Stock_SaleRecord.FStandardMoney*" + nNum + ") as HxFStandardMoney,");  //标准账目
                    strSql.Append(@"(Stock_SaleRecord.FStandardTaxMoney*" + nNum + ") as HxFStandardTaxMoney,");  //标准实际金额
                    strSql.Append(@"(Stock_SaleRecord.FDiscountRate*" + nNum + ") as HxFDiscountRate,");  //折扣
                    strSql.Append("(Stock_SaleRecord.FDisMoney*" + nNum + ") as HxFDisMoney,");      //折扣额
                    strSql.Append("(Stock_Sale.FTotal*" + nNum + ") as HxFTotal,");
                    strSql.Append("Base_Supplies.DefaultPPrice,");
                    strSql.Append("Base_Supplies.PInPrice,");
                    strSql.Append("Base_Supplies.DefaultBPrice,");
                    strSql.Append("Base_Supplies.BInPrice,");
                    // CostCheck returns the first literal when FTypeID is 11 and the second
                    // otherwise. FTypeID is unqualified, so SQL Server resolves it among the
                    // joined tables.
                    strSql.Append("CostCheck=(case FTypeID When 11 Then '是' else '否' End),");
                    @strTemp = string.Empty;
                    // The loop writes 74 FOrderResults columns, each followed by a comma, before
                    // BarCode and ag.*.
                    for (int i = 1; i <= 74; i++)
                    {
                        @strTemp = @strTemp + "Stock_SaleRecord.FOrderResults" + i + ",";
                    }
                    strSql.Append(@strTemp + "Stock_SaleRecord.BarCode,");
                    strSql.Append(@" ag.*  from Stock_Sale 
                                    LEFT OUTER JOIN Stock_SaleRecord ON Stock_Sale.ID = Stock_SaleRecord.FParentID
                                     left join Sys_User on Stock_Sale.Checker=Sys_User.FUserID
                                     left Join Sort_PropertyType On Stock_SaleRecord.FProperty=Sort_PropertyType.FPropertyID
                                     left join Sys_User SysUser on Stock_Sale.FBillerID=SysUser.FUserID
                                     LEFT OUTER JOIN Base_Supplies ON Stock_SaleRecord.SuppliesID=Base_Supplies.ID AND Base_Supplies.TypeName<>'固定资产'
                                     left Join Sort_Type StockSort On Stock_Sale.FTypeID=StockSort.ID
                                     LEFT OUTER JOIN Stock_SaleEntry gi ON Stock_SaleRecord.ID = gi.FSaleRecordID
                                     left join Stock_Kind on Stock_SaleRecord.StockKindID=Stock_Kind.FKindID
                                    left join (select Sys_CustomColumn.FCustomColumnID,Sys_CustomColumn.FCustomColumnName,(select Sys_CustomColumnEntry.FCustomColumnEntryName from Sys_CustomColumnEntry where  Sys_CustomColumnEntry.FItemID=Stock_SaleRecord.FlowCustomColumn) as FlowCustomColumnEntryName from Sys_CustomColumn where Sys_CustomColumn.FCustomColumnID=Stock_SaleRecord.FlowCustomColumnID) as ag on 1=1 
                                     LEFT OUTER JOIN Sort_Type Sort_Type1 ON Sort_Type1.ID = Base_Supplies.TypeID
                                     LEFT OUTER JOIN Sort_Type Sort_Type2 ON Sort_Type2.ID = Base_Supplies.Type2ID
                                     LEFT OUTER JOIN Sort_Type Sort_Type3 ON Sort_Type3.ID = Base_Supplies.Type3ID
                                     LEFT OUTER JOIN Sort_Type Sort_Type4 ON Sort_Type4.ID = Base_Supplies.Type4ID");
                    strSql.Append("left Join Sort_Stock On Stock_SaleRecord.FWareHouseID=Sort_Stock.FItemID ");           //加入仓库 2015.5.15
                    strSql.AppendLine(" left join (select SaleRecordID,SUM(CASE WHEN FlowprintStatus > 0 THEN FlowprintStatus ELSE 1 END) AS NPInsertNum from Stock_SaleEntry group by SaleRecordID) npinsert " +
                        "on npinsert.SaleRecordID = Stock_SaleRecord.id");
                    // Sys_Provider re-reads Sort_Provider under its own alias. The provider
                    // columns selected above come from the Sort_Provider alias set by strjoin.
                    strSql.Append(@"      left join (select Sort_Provider.FProviderID,Sort_Provider.FHelpCode,Sort_Provider.FProviderName from Sort_Provider)Sys_Provider on Stock_Sale.ProviderID=Sys_Provider.FProviderID
                              left join Sys_CharSet on Stock_Sale.CharSetID=Sys_CharSet.FCharSetID");
                    strSql.Append(@" left join Sort_Type Types On Stock_SaleRecord.StockTypeID=Types.ID
                                     left join Sys_User Sys_User_UserInfo on Stock_Sale.FManagerID=Sys_User_UserInfo.FUserID");
                    strSql.Append("left Join Stock_Status On Stock_SaleRecord.StockStatusID=Stock_Status.FStatusID");
                    strSql.Append(" left Join Sort_PropertyType On Stock_SaleRecord.FProperty=Sort_PropertyType.FPropertyID");
                    strSql.Append("      left Join Base_SuppliesFree On Stock_SaleRecord.SuppliesID=Base_SuppliesFree.FSuppliesID");
                    strSql.Append("      left Join Sort_Unit Stock_SaleRecordUnit On Base_Supplies.MainUnitID=Stock_SaleRecordUnit.FUnitID AND Stock_SaleRecordUnit.FUnitGroupID=0");
                    strSql.Append("      left Join Stock_Kind On Stock_SaleRecord.StockKindID=Stock_Kind.FKindID");
                    strSql.Append("      left Join Stock_Status On Stock_SaleRecord.StockStatusID=Stock_Status.FStatusID");
                    strSql.Append("      left Join Sort_Color On Base_Supplies.ColorID =Sort_Color.ID");
                    strSql.Append("      left Join Sort_Type StockSort On Stock_Sale.FTypeID=StockSort.ID");
                    strSql.Append("      left Join Sort_Type On Stock_Sale.FKindTypeID=Sort_Type.ID");
                    strSql.Append(" left Join Sort_Type FatherType On Base_Supplies.TypeID=FatherType.ID");
                    strSql.Append(" left Join Sort_Type FatherType2 On Base_Supplies.Type2ID=FatherType2.ID");
                    strSql.Append(" left Join Sort_Type FatherType3 On Base_Supplies.Type3ID=FatherType3.ID");
                    strSql.Append(" left Join Sort_Type FatherType4 On Base_Supplies.Type4ID=FatherType4.ID ");
                    strSql.AppendLine(" " + strjoin + "");
                    strSql.AppendLine(@" where Stock_Sale.FNote<>'成本调价单' and Stock_Sale.Checker is not null");
                    strSql.Append(" and (Stock_Sale.FDate between '" + BeginDate + "'and'" + EndDate + "') " + @strjoin + "");
                    // The filter set here includes the ETypeID check against Stock_Status, which
                    // the second branch lacks.
                    strSql.Append("and (Sort_PropertyType.FPropertyID IN (" + PTypeID_ + ")  or len(" + PTypeID_ + ")=0) and ((Sort_Type1.ID IN (" + BTypeID_ + ", '-99' ))  or len(" + BTypeID_ + ")=0)  and ((Sort_Type2.ID IN (" + KTypeID_ + ") )  or len(" + KTypeID_ + ")=0)  and ((SysUser.FUserID IN (" + UserId + " ))  or len(" + UserId + ")=0) and ((Stock_Status.FStatusID IN (" + ETypeID + ") )  or len(" + ETypeID + ")=0)  and ((StockSort.FTypeID IN (" + STypeID_ + ")  )  or len(" + STypeID_ + ")=0) ");
                    strSql.Append(" and  Stock_Sale.isWriteBack = 0 ");
                    }
                    break;
            }
            string filedOrder;
            // The UserId value zhjjbb sorts by FHelpCode and then BillDate, whatever the edition.
            if (UserId == "zhjjbb")
            {
                filedOrder = "Sort_Provider.FHelpCode,BillDate";
            }
            else
            {
                // Without a provider filter the sort is by BillDate alone. Otherwise it sorts by
                // sale date and then bill date.
                if (PNum == "undefined")
                {
                    filedOrder = "BillDate";
                }
                else
                {
                    filedOrder = "Stock_Sale.FDate,Stock_Sale.BillDate";
                }
            }
            string id_orderBy = "";
            // Only the exact value DownOrder adds " desc". It binds to the last sort column only,
            // so "Stock_Sale.FDate,Stock_Sale.BillDate desc" sorts FDate ascending.
            if (SortID == "DownOrder")
            {
                id_orderBy = " desc";
            }
            string orderBy = " Order By " + filedOrder + id_orderBy;
            strSql.Append(orderBy);
            // The full statement runs in one call. There are no parameters, because all values are
            // already embedded in the text.
            dt = stock.sql_table(strSql.ToString(), dt);
            return dt;
        }
    }
}
