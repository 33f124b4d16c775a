/*
 * Builds one large SQL statement for an item and supplier statistics report, runs it through the
 * DbHelperSQL object passed in as stock, and returns the table it gives back. EditionName picks
 * the query shape in two switch statements that append to the same StringBuilder. The first switch
 * builds an opening SELECT for the Retail5/6/7/29/30 and Server8/9/10 editions. Between the
 * switches, count, count_1 and str6 are recomputed. The second switch then appends union all
 * blocks for those editions, or builds the whole query for Retail11–18 and Server19–32. Locals
 * such as str5 and str8 carry over from the first switch into the second, so the order of the two
 * switches matters.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
    //Report
    public partial class GetBusinessBillListReport
    {

        #region  BusinessBillList_PTypeDetail
        /// <summary>
        /// 货品统计
        /// </summary>
        public DataTable GetProcurementSupplierStat(string EditionName, Maticsoft.DBUtility.DbHelperSQL stock, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string DTypeID_, int j, string UserId, string PNum, string BNum, string ENum)
        {
            // Starts empty and is handed to stock.sql_table at the end; the table that call
            // returns is what the method returns.
            DataTable dt = new DataTable();
            // Accumulates the whole statement across both switches, so text appended in the second
            // switch continues whatever the first switch left. With an EditionName matched by
            // neither switch (neither has a default), it stays empty.
            StringBuilder strSql = new StringBuilder();
            // count and count_1 hold SQL fragments chosen from UserId, BNum and PNum. They are set
            // once for the first switch and set again before the second, so each switch splices
            // its own values.
            string count = "";
            string count_1 = "";
            // str5 holds the expression spliced as the FEmpID column, while str6, str7 and str8
            // hold item filters built from comma-separated lists. All four start empty and keep
            // that value on any path that does not assign them.
            string str5 = "";
            string str6 = "";
            string str7 = "";
            string str8 = "";
            // Doubling each single quote keeps these four values inside the '...' literals they
            // are concatenated into; for example O'Neil becomes O''Neil. A null is kept as null.
            // KTypeID_, BTypeID_, ETypeID and UserId are concatenated exactly as passed.
            BeginDate = BeginDate == null ? null : BeginDate.Replace("'", "''");
            EndDate = EndDate == null ? null : EndDate.Replace("'", "''");
            PTypeID_ = PTypeID_ == null ? null : PTypeID_.Replace("'", "''");
            STypeID_ = STypeID_ == null ? null : STypeID_.Replace("'", "''");
            // Only the Retail5/6/7/29/30 and Server8/9/10 editions get an opening block here.
            // Every other edition leaves strSql empty until the second switch.
            switch (EditionName)
            {
                #region 零售版

                // This opening block reads t_PickingDetail rows. Its column list and order must
                // match the union all block the second switch appends for the same editions.
                case "Retail5":
                case "Retail6":
                case "Retail7":
                case "Retail29":
                case "Retail30":
                    if (BTypeID_ == "0")
                    {
                        j = 0;
                    }

                    // UserId "0" takes the '>=0' comparison for both fragments instead of an
                    // equality with the user id, and leaves str5 empty because the else branch is
                    // skipped.
                    if (UserId == "0")
                    {
                        count = ">=0";
                        count_1 = ">=0";
                    }
                    else
                    {
                        // ENum picks the FEmpID column expression. ENum "0" gives "Td.FEmpID in
                        // (0)"; any other value gives "Td.FEmpID<>0 and Td.FEmpID=" followed by
                        // UserId, for example "=12".
                        if (ENum == "0")
                        {
                            str5 = "Td.FEmpID in (0)";
                        }
                        else
                        {
                            str5 = "Td.FEmpID<>0  and Td.FEmpID=" + UserId + "";
                        }
                        // BNum "0" keeps the '>=0' form; otherwise count becomes an equality with
                        // the user id. For UserId "12" and BNum "5", count is "=12".
                        if (BNum == "0")
                        {
                            count = ">=0";
                        }
                        else
                        {
                            count = "=" + UserId + "";
                        }

                        // count_1 has three forms. For UserId "9": PNum "0" gives ">=0"; PNum "2"
                        // with BNum "0" gives "=9"; PNum "2" with BNum "3" gives the and/or clause
                        // below.
                        if (PNum == "0")
                        {
                            count_1 = ">=0";
                        }
                        else if (BNum=="0")
                        {
                            count_1 = "=" + UserId + "";
                        }
                        else
                        {
                            // This form brings in rows whose sear.FempID is among the t_MemberList
                            // members with FPosition=11 and FTypeID35 equal to UserId. Unlike the
                            // other two forms, it starts with its own "and".
                            count_1 = "and Td.FPersonID=" + UserId + " and td.FindexOut=1 " +
                                   " or sear.FempID in (select FMemberID from t_MemberList where FPosition=11 and FTypeID35=" + UserId + ")";
                        }
                    }

                    str8 = "";
                    // An empty STypeID_ and a single value both give a plain inequality on
                    // FFullName; an empty value compares against ''. ToString is called on
                    // STypeID_, so a null STypeID_ throws NullReferenceException here.
                    if (STypeID_.ToString().Trim() == "")
                    {
                        str8 = "select FitemID from t_Item where FFullName <>'" + STypeID_ + "'";
                    }
                    else
                    {
                        // Several comma-separated names become nested NOT LIKE subqueries. For
                        // "A,B,C": i=0 opens "(SELECT FitemID FROM t_Item WHERE (FFullName NOT
                        // LIKE 'A' ) ", i=1 adds "and FitemID IN (... 'B' ) ", and the last item
                        // adds "and FitemID IN (... 'C' ) )". Names are used as LIKE patterns, so
                        // % and _ inside them act as wildcards.
                        string[] arrays = STypeID_.Split(',');
                        if (arrays.Length == 1)
                        {
                            str8 = "select FitemID from t_Item where FFullName <>'" + STypeID_ + "'";
                        }
                        else
                        {
                            for (int i = 0; i < arrays.Length; i++)
                            {
                                if (i == 0)
                                {
                                    str8 = str8 + "(SELECT FitemID FROM t_Item WHERE (FFullName NOT LIKE '" + arrays[i] + "' ) ";
                                }
                                else if (i == (arrays.Length - 1))
                                {
                                    str8 = str8 + "and FitemID IN (SELECT FitemID FROM t_Item WHERE (FFullName NOT LIKE '" + arrays[i] + "' ) )";
                                }
                                else
                                {
                                    str8 = str8 + "and FitemID IN (SELECT FitemID FROM t_Item WHERE (FFullName NOT LIKE '" + arrays[i] + "' ) ";
                                }
                            }
                        }
                    }

                    // The query nests from the inside out. The innermost derived table c holds
                    // t_Item rows, grouped per item with the joined movement rows a; that group is
                    // wrapped as Dt; Dt is then joined to a second copy of the movement rows named
                    // Md, and the outermost level groups by the Md columns.
                    strSql.Append(" Select Md.FNumber,Md.FName,Sn.FName as FName_Supplier,Md.FModel,Md.FItemID,pn.FName as FName_pn,  ");
                    strSql.Append(" Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,sum(Md.FAmountTaxIn) as FAmountTaxIn,Sum(Md.FAmountTaxIn1) as FAmountTaxIn1,Sum(Md.FAmountTax) as FAmountTax,Md.FROrderFrom from(Select Dt.FNumber,Dt.FName,Dt.FItemID,Dt.FModel,Ma.FName as FName_Supplier,Dt.FStandardCost,Dt.FStandardSell,Dt.FPurchaseCost, ");
                    strSql.Append(" Dt.FNumFName,Dt.FBarCode,Dt.FTypeID,Dt.FClientID,Dt.FSortID,Dt.FRemark,sum(Dt.FAmountTaxIn1) as FAmountTaxIn1,sum(Dt.FAmountTaxIn) as FAmountTaxIn, sum(Dt.FAmountTax) as FAmountTax,Dt.FROrderFrom from(");
                    strSql.Append(" Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                    // BTypeID_ is spliced without quotes as the FROrderFrom column, so it must be
                    // a number or a valid SQL expression. count is spliced as the FAmountTax
                    // expression.
                    strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FAmountTaxIn1 as FAmountTaxIn1,c.FAmountTaxIn as FAmountTaxIn, " + count + " as FAmountTax," + BTypeID_ + " as FROrderFrom from ( ");
                    strSql.Append(" Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                    // The two CASE expressions split the summed FQty by the FROrderFrom label.
                    // Because the group includes c.FROrderFrom, each group has one label, so one
                    // of the two columns carries the sum and the other is 0. For example, a group
                    // with the matching label and quantities 2 and 3 gives FAmountTaxIn1 = 5 and
                    // FAmountTaxIn = 0.
                    strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,(case when c.FROrderFrom='编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn1,(case when c.FROrderFrom<>'编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn" + count + "  ");
                    strSql.Append(" from(Select FNumber,FName,FItemID,FModel,FSupplyID,FStandardCost,FStandardSell,FPurchaseCost, ");
                    // str8, built above from STypeID_, limits the item list through the inner
                    // t_Item subquery.
                    strSql.Append(" FNumFName,FBarCode,FTypeID,FClientID,FSortID,FRemark from t_Item   where Fitemid in (SELECT  FitemID FROM   t_Item   WHERE  " + str8 + ")) c ");
                    // Subquery a supplies the picking-detail rows. [Td].FMoney is renamed FQty so
                    // that the sum above adds money amounts, and str5 becomes the FEmpID column.
                    strSql.Append(" left join (SELECT  [Td].FItemID, [Td].FDate, [Td].FMoney as FQty, [Td].FPersonID, " + str5 + " as FEmpID, [Td].FETypeID, [Td].FBak,Td.FSupplyID,");
                    strSql.Append(" [Td].FEntryID, [Td].FTranType, [Td].FInterID , [Td].FOrgFNumber,[Td].FTransName as FROrderFrom, [Td].FindexOut,[Td].FSourceTranType");
                    strSql.Append(" FROM   dbAccess.dbo.t_PickingDetail AS [Td]");
                    // The date bounds are compared as strings, and both ends are inclusive.
                    // KTypeID_ follows "FKTypeid " directly, so it must carry its own operator and
                    // value. ETypeID is appended with no separator, so it must start with its own
                    // " and ..." or be empty. count_1 comes right after it.
                    strSql.Append(" WHERE (Td.FSourceTranType=-1 or Td.FTranType=108) and  ([Td].[FDate]>= '" + BeginDate + "' and [Td].[FDate]<='" + EndDate + "') and Td.FTran_Type=160] and FKTypeid " + KTypeID_ + "  " +
                               " and td.FbHadOut='True' and Td.FPersonID<>0 and Td.FEmpID=0  and Td.FIndexOut=1 and Td.FCheckID<>0" + ETypeID + count_1 + " ) a on a.FItemID=c.FItemID ");
                    strSql.Append(" group by c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                    strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FROrderFrom) Dt ");

                    // Md repeats the filters of subquery a over the same table. It is joined only
                    // where FItemID equals the quoted BTypeID_ and Md.FSupplyID equals the grouped
                    // Dt.FItemID, which ties each Md row to a Dt item through its supplier id.
                    strSql.Append(" left join (SELECT  [Td].FItemID, [Td].FDate, [Td].FMoney as FQty, [Td].FPersonID, " + str5 + " as FEmpID, [Td].FETypeID, [Td].FBak,Td.FSupplyID,");
                    strSql.Append(" [Td].FEntryID, [Td].FTranType, [Td].FInterID , [Td].FOrgFNumber,[Td].FTransName as FROrderFrom, [Td].FindexOut,[Td].FSourceTranType");
                    strSql.Append(" FROM   dbAccess.dbo.t_PickingDetail AS [Td]");
                    strSql.Append(" WHERE (Td.FSourceTranType=-1 or Td.FTranType=108) and  ([Td].[FDate]>= '" + BeginDate + "' and [Td].[FDate]<='" + EndDate + "') and Td.FTran_Type=160] and FKTypeid " + KTypeID_ + "  ");
                    strSql.Append(" and td.FbHadOut='True' and Td.FEmpID=0 and Td.FPersonID<>0 and Td.FIndexOut=1 and Td.FCheckID<>0" + ETypeID + count_1 + " ) as Md on FItemID='" + BTypeID_ + "' and  Md.FSupplyID= Dt.FItemID ");
                    // pn looks up the t_Item row whose FNumber equals Md.Fname, giving FName_pn.
                    // The result is grouped on the Md columns and sorted by Md.FName.
                    strSql.Append(" left join t_Item as pn on pn.FNumber=Md.Fname group by  Md.FNumber,Md.FName,Md.FModel,Sn.FName,Md.FItemID,pn.FName,");
                    strSql.Append(" Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,Md.FROrderFrom");
                    strSql.Append(" order by Md.FName");
                    break;
                #endregion

                #region 服务版

                // The server editions in this block read tSalesOrder and tM_Order rather than
                // t_PickingDetail, and they add FTypeName through a correlated lookup.
                case "Server8":
                case "Server9":
                case "Server10":
                    if (BTypeID_ == "0")
                    {
                        j = 0;
                    }

                    // The fragments follow the same UserId, BNum, PNum and ENum rules as the
                    // retail block. The ENum test comes last here, but it writes only str5, so the
                    // order does not change the results.
                    if (UserId == "0")
                    {
                        count = ">=0";
                        count_1 = ">=0";
                    }
                    else
                    {
                        if (BNum == "0")
                        {
                            count = ">=0";
                        }
                        else
                        {
                            count = "=" + UserId + "";
                        }

                        if (PNum == "0")
                        {
                            count_1 = ">=0";
                        }
                        else if (BNum=="0")
                        {
                            count_1 = "=" + UserId + "";
                        }
                        else
                        {
                            count_1 = "and Td.FPersonID=" + UserId + " and td.FindexOut=1 " +
                              " or sear.FempID in (select FMemberID from t_MemberList where FPosition=11 and FTypeID35=" + UserId + ")";
                        }

                        if (ENum == "0")
                        {
                            str5 = "Td.FEmpID in (0)";
                        }
                        else
                        {
                            str5 = "Td.FEmpID<>0  and Td.FEmpID=" + UserId + "";
                        }
                    }

                    // A non-empty STypeID_ adds an fEmpID equality to count_1, quoted and already
                    // quote-doubled above. A null STypeID_ also passes this test, and
                    // concatenating null adds an empty value, giving fEmpID=''.
                    if (STypeID_ != "")
                    {
                        count_1 = count_1 + "and fEmpID='" + STypeID_ + "'";
                    }

                    strSql.Append(" Select Md.FNumber,Md.FName,Sn.FName as FName_Supplier,Md.FModel,Md.FItemID,pn.FName as FName_pn,  ");
                    // FTypeName is looked up per row from t_ItemType by Md.FTypeID. It is a
                    // correlated subquery, not a join, so it adds one query per output row and
                    // never multiplies rows.
                    strSql.Append(" Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,(select FTypeName from t_ItemType where FTypeID=Md.FTypeID) as FTypeName, ");
                    // FAmountTaxIn1 counts the checked pre-order entries for the item in the
                    // period. Each FDate is turned into text: style 120, cut to 10 characters and
                    // with '-' replaced by '/', it reads yyyy/mm/dd. BeginDate and EndDate must
                    // use that same form for the text comparison to order correctly.
                    strSql.Append(" Md.FRemark,Md.FAmountTax,(select count(*) from tP_PreOrderEntry as ret where ret.FBrNo<>0 and ret.FItemID=Md.FItemID and replace(convert(varchar(10),ret.FDate,120),'-','/')>='" + BeginDate + "'" +
                                      "and replace(convert(varchar(10),ret.FDate,120),'-','/')<='" + EndDate + "' and FCheckDate is not null and Ret.FCheckID<>0 ) as FAmountTaxIn1, ");
                    // FAmountTaxIn counts sales-order rows joined to tM_Order and t_Item for the
                    // same item and period. BTypeID_ is used both as the transaction type and as
                    // the tM_Order.FAuxInterID value.
                    strSql.Append(" (select count(*) from (SELECT [Td].FAuxRemark as FROrderFrom, [Td].FItemID,convert(varchar(7),[Td].FDate,120) as FDate, [Td].FAuxpriceR_P as FQty, [Td].FPersonID, 0 as FEmpID" +
                                          " , [Td].FSourceInterID , [Td].FEntryID, [Td].FInterID, [Td].FTranType FROM  (Select Fitem.FName,td.FbHandOut as FAuxpriceR_P,td.FAuxRemark,td.FOrgAuxNum FItemID,td.FBrNo FSourceInterID,td.FPersonID,td.FDate,td.FEntryID,tm.FAuxInterID FInterID,tm.FTranType FROM dbAccess.dbo.tSalesOrder AS [Td] left join tM_Order as tm " +
                                   " on td.FInterId=tm.FInterId and td.FTranType=tm.FTranType inner join t_Item as Fitem on fitem.FItemID=tm.FAuxInterID where td.FTranType=" + BTypeID_ + "  and tm.FAuxInterID = '" + BTypeID_ + "' ) AS [Td]) as Ret left join t_Item as It on It.FItemID=Ret.FItemID where It.FItemID=Md.FItemID and replace(convert(varchar(10),Ret.FDate,120),'-','/')>=replace(convert(varchar(10),'" + BeginDate + "',120),'-','/')" +
                                      "and replace(convert(varchar(10),Ret.FDate,120),'-','/')<=replace(convert(varchar(10),'" + EndDate + "',120),'-','/') ) as FAmountTaxIn, ");
                    strSql.Append(" Md.FROrderFrom from( Select Dt.FNumber,Dt.FName,Dt.FItemID,Dt.FModel,Ma.FName as FName_Supplier,Dt.FStandardCost,Dt.FStandardSell,Dt.FPurchaseCost, ");
                    strSql.Append(" Dt.FNumFName,Dt.FBarCode,Dt.FTypeID,Dt.FClientID,Dt.FSortID,Dt.FRemark,sum(Dt.FAmountTax) as FAmountTax, ");
                    strSql.Append(" Dt.FROrderFrom from(Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                    // Each row carries the fixed text '100' as FAmountTax, and the enclosing level
                    // sums it per group. For example, three rows in one group give 300.
                    strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark, '100' as FAmountTax," + BTypeID_ + " as FROrderFrom from ( ");
                    strSql.Append(" Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                    strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,(case when c.FROrderFrom='编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn1,(case when c.FROrderFrom<>'编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn" + count + "  ");
                    strSql.Append(" from(Select FNumber,FName,FItemID,FModel,FSupplyID,FStandardCost,FStandardSell,FPurchaseCost,");
                    strSql.Append(" FNumFName,FBarCode,FTypeID,FClientID,FSortID,FRemark from t_Item");
                    // The item list leaves out items whose FFullName starts with either of two
                    // fixed prefixes, and the item whose FItemID equals BTypeID_. That id is
                    // unquoted, so BTypeID_ must be numeric here.
                    strSql.Append(" where FItemID in (SELECT FitemID FROM   t_Item WHERE (FFullName NOT LIKE '委外%'  and FFullName NOT LIKE '其他费用%'  )" +
                                 "and t_Item.FItemID <>" + BTypeID_ + " ) ) c ");
                    // Subquery a maps tSalesOrder columns onto the same column names as the
                    // picking-detail version: FAuxpriceR_P becomes FQty and FOrgAuxNum becomes
                    // FSupplyID, while FEmpID, FETypeID, FBak, FindexOut and FSourceTranType are
                    // constants.
                    strSql.Append(" left join (SELECT  [Td].FItemID, [Td].FDate, [Td].FAuxpriceR_P as FQty, [Td].FPersonID, 0 as FEmpID, '3' as FETypeID, '' as FBak,Td.FOrgAuxNum as FSupplyID,");
                    strSql.Append(" [Td].FEntryID, [Td].FTranType, [Td].FInterID ,'' as FOrgFNumber, [Td].FAuxRemark as FROrderFrom, 1 as FindexOut,'218' as FSourceTranType");
                    strSql.Append(" FROM   dbAccess.dbo.tSalesOrder AS [Td] ");
                    // Rows must have a positive FPersonID, fall in the inclusive date range, use
                    // BTypeID_ as FTranType and have a non-zero FbHandOut. count_1 adds the user
                    // filters.
                    strSql.Append(" WHERE (Td.FPersonID>0) and  ([Td].[FDate]>= '" + BeginDate + "' and [Td].[FDate]<='" + EndDate + "') and Td.FTranType=" + BTypeID_ + "  and Td.FbHandOut<>0 " + count_1 + ") a on a.FItemID=c.FItemID ");
                    strSql.Append(" group by  c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost,c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FROrderFrom) Dt				");
                    // Md repeats the row set of a and is joined on the unquoted BTypeID_ and the
                    // supplier id, matching Dt items as in the retail block.
                    strSql.Append(" left join (SELECT  [Td].FItemID, [Td].FDate, [Td].FAuxpriceR_P as FQty, [Td].FPersonID, 0 as FEmpID, 3 as FETypeID, '' as FBak, ");
                    strSql.Append(" [Td].FEntryID, [Td].FTranType, [Td].FInterID , '' FOrgFNumber,[Td].FAuxRemark as FROrderFrom, 1 as FindexOut,'218' as FSourceTranType ");
                    strSql.Append(" FROM   dbAccess.dbo.tSalesOrder AS [Td] ");
                    strSql.Append(" WHERE (Td.FPersonID>0) and  ([Td].[FDate]>= '" + BeginDate + "' and [Td].[FDate]<='" + EndDate + "') and Td.FTranType=" + BTypeID_ + "  and Td.FbHandOut<>0 " + count_1 + "	) as Md on FItemID=" + BTypeID_ + " and  Md.FSupplyID= Dt.FItemID                                                                                            ");
                    strSql.Append(" left join t_Item as pn on pn.FNumber=Md.Fname  group   by  Md.FNumber,Md.FName,Md.FModel,Sn.FName,Md.FItemID,pn.FName,");
                    strSql.Append(" Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,Md.FAmountTax,Md.FROrderFrom");
                    break;
                #endregion
            }
            // From here on, count, count_1 and str6 are rebuilt for the blocks appended by the
            // second switch. str5 and str8 keep whatever the first switch assigned.
            str6 = "";
            // With UserId "0", the later blocks take Md.FAmountTax as their FAmountTax expression
            // and add no user condition.
            if (UserId == "0")
            {
                count = "Md.FAmountTax";
                count_1 = "";
            }
            else
            {
                // For any other user, the FAmountTax expression picks Td.FMoney when td.FEmpID is
                // non-zero and ret.FQty otherwise.
                count = "case when td.FEmpID <> 0 then Td.FMoney else ret.FQty end";
                if (ENum == "0")
                {
                    str6 = "";
                }
                else
                {
                    str6 = "or ret.FEmpID in (select FMemberID from t_MemberList where FPosition=11 and FTypeID35=" + UserId + ") ";
                }
                // BNum "0" drops the user condition. Otherwise rows are limited to Ret.FEmpID
                // equal to UserId, for example "and Ret.FEmpID = 12".
                if (BNum == "0")
                {
                    count_1 = "";
                }
                else
                {
                    count_1 = "and Ret.FEmpID = " + UserId + "";
                }
                if (PNum == "0")
                {
                    str6 = "";
                }
                else
                {
                    str6 = "";
                }
            }

            // The Retail5/6/7/29/30 and Server8/9/10 cases extend the statement built by the first
            // switch. Retail11–18 and Server19–32 have no opening block, so their text is written
            // only here.
            switch (EditionName)
            {
                case "Retail5":
                case "Retail6":
                case "Retail7":
                case "Retail29":
                case "Retail30":
                    // str7 starts empty. Only the comma-separated form below adds anything to it.
                    str7 = "";
                    if (STypeID_.ToString().Trim() == "")
                    {
                        str8 = "select FitemID from t_Item where FFullName <>'" + STypeID_ + "'";
                    }
                    else if (!(STypeID_.Contains(",")))
                    {
                        str8 = "select FitemID from t_Item where FFullName <>'" + STypeID_ + "'";
                    }
                    else
                    {
                        // Each name adds one NOT LIKE subquery; the first opens the chain and the
                        // last closes it. For "X,Y", str7 is the X subquery followed by "and
                        // FitemID IN (... 'Y' ) )".
                        string[] arrays1 = STypeID_.Split(',');
                        for (int i = 0; i < arrays1.Length; i++)
                        {
                            if (i == 0)
                            {
                                str7 = str7 + "(SELECT FitemID FROM t_Item WHERE (FFullName NOT LIKE '" + arrays1[i] + "' ) ";
                            }
                            else if (i == (arrays1.Length - 1))
                            {
                                str7 = str7 + "and FitemID IN (SELECT FitemID FROM t_Item WHERE (FFullName NOT LIKE '" + arrays1[i] + "' ) )";
                            }
                            else
                            {
                                str7 = str7 + "and FitemID IN (SELECT FitemID FROM t_Item WHERE (FFullName NOT LIKE '" + arrays1[i] + "' ) ";
                            }
                        }
                    }

                    // union all keeps duplicate rows and matches columns by position. Every column
                    // added to or moved in one block needs the same change at the same position in
                    // the other.
                    strSql.Append(" union all");

                    #region

                    // This block reads tP_OrderEntry order rows instead of picking details. At the
                    // outermost level it keeps FAmountTaxIn and FAmountTaxIn1 as grouped columns
                    // and sums only FAmountTax.
                    strSql.Append(" Select Md.FNumber,Md.FName,Sn.FName as FName_Supplier,Md.FModel,Md.FItemID,pn.FName as FName_pn,  ");
                    strSql.Append(" Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,Md.FAmountTaxIn,Md.FAmountTaxIn1,Sum(Md.FAmountTax) as FAmountTax,Md.FROrderFrom from(Select Dt.FNumber,Dt.FName,Dt.FItemID,Dt.FModel,Ma.FName as FName_Supplier,Dt.FStandardCost,Dt.FStandardSell,Dt.FPurchaseCost, ");
                    strSql.Append(" Dt.FNumFName,Dt.FBarCode,Dt.FTypeID,Dt.FClientID,Dt.FSortID,Dt.FRemark,Dt.FAmountTaxIn1,Dt.FAmountTaxIn, sum(Dt.FAmountTax) as FAmountTax,Dt.FROrderFrom from(");
                    strSql.Append(" Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                    // The inner level emits 0 as FAmountTax, so the sum taken over it is 0 for
                    // every group.
                    strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FAmountTaxIn1 as FAmountTaxIn1,c.FAmountTaxIn as FAmountTaxIn,0 as FAmountTax," + BTypeID_ + " as FROrderFrom from (");
                    strSql.Append(" Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                    strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,(case when c.FROrderFrom='编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn1,(case when c.FROrderFrom<>'编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn" + count + "  ");
                    strSql.Append(" from(Select FNumber,FName,FItemID,FModel,FSupplyID,FStandardCost,FStandardSell,FPurchaseCost, ");
                    // str7 holds the item-name filter for this block.
                    strSql.Append(" FNumFName,FBarCode,FTypeID,FClientID,FSortID,FRemark from t_Item  	where  Fitemid in (SELECT  FitemID FROM   t_Item WHERE  " + str7 + ")) c                                       ");
                    // FtxtOrderIDS is renamed FPersonID and the real FPersonID becomes FPersonID1.
                    // Joins on Md.FPersonID below therefore compare against FtxtOrderIDS.
                    strSql.Append(" left join (SELECT [Td].FtxtOrderIDS as FPersonID,[Td].FDate,[Td].FauxTy as FMoney, [Td].FPersonID as FPersonID1, " + str5 + " as FEmpID, [Td].FETypeID, [Td].FBak, ");
                    strSql.Append("[Td].FItemID ,[Td].FSourceInterID ,[Td].FEntryID, [Td].FInterID ,[Td].FTranType,te.FNumber as FOrgFNumber,[Td].FdatetimeIN as FROrderFrom,[Td].FIndexOut  FROM dbAccess.dbo.tP_OrderEntry AS [Td]  ");
                    // Only transaction types 500 and 501 in the inclusive period with a non-zero
                    // FBrNo are kept, and only those whose te item has FStartWork='T'. KTypeID_ is
                    // spliced after FDeptID as an operator and value.
                    strSql.Append(" left join t_Item as te on Td.FtxtOrderNOS=te.FItemID where (Td.FTranType=500 or Td.FTranType=501) and  ([Td].[FDate]>= '" + BeginDate + "' and [Td].[FDate]<='" + EndDate + "')  and Td. FBrNo<> 0 and FDeptID " + KTypeID_ + "  and te.FStartWork='T'    ");
                    // Rows whose FinterId appears in T_TempAmount.FRefID are excluded, and only
                    // unpaid rows (FAuxPricePayed = 0 with FAuxpriceR_P = 1) are kept.
                    strSql.Append(" and Td.FAuxPricePayed = 0	and Td.FAuxpriceR_P = 1 and T.FinterId not in (select FRefID from dbAccess.dbo.T_TempAmount)and Td.FPersonID<>0 and Td.FPersonID=0 and Td.FIndexOut=1 " + ETypeID + count_1 + " ) ) a on a.FItemID=c.FItemID ");
                    strSql.Append(" group by c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost,c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FROrderFrom ) Dt                      ");

                    strSql.Append(" LEFT OUTER JOIN dbAccess.dbo.tP_OrderEntry AS [Td] ON (Tab.FItemID = [Td].FItemID AND Td.FTranType=500 or Td.FTranType=501)");

                    // Md uses the same period, department and te filters, with FEmpID<>0. It
                    // matches Dt through Md.FPersonID, that is FtxtOrderIDS, equal to Dt.FItemID.
                    strSql.Append(" left join t_Item as te on Td.FtxtOrderNOS=te.FItemID WHERE  (Td.FTranType=500 or Td.FTranType=501) and [Td].FDate between  '" + BeginDate + "' and '" + EndDate + "' and Td. FBrNo<> 0 AND [Td].FDeptID " + KTypeID_ + " and te.FStartWork='T'  and Td.FPersonID<>0 and Td.FEmpID<>0 and Td.FIndexOut=1 and Td.FAuxPricePayed = 0" +
                              "and Td.FAuxpriceR_P = 1" + ETypeID + count_1 + "  and T.FInterID not in (select FRefID from dbAccess.dbo.T_TempAmount)) as Md on FItemID='" + BTypeID_ + "' and Md.FPersonID=Dt.FItemID");
                    strSql.Append(" left join t_Item as pn on pn.FNumber=Md.Fname group by  Md.FNumber,Md.FName,Md.FModel,Sn.FName,Md.FItemID,pn.FName,");
                    strSql.Append(" Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,Md.FROrderFrom");
                    // The final ORDER BY sorts the combined output by Md.FName.
                    strSql.Append(" order by Md.FName");
                    #endregion
                    break;
                case "Server8":
                case "Server9":
                case "Server10":
                    // With an empty KTypeID_, the block wraps two union all parts in select * from
                    // (...) Dt so the combined rows can be sorted once by Dt.FName.
                    if (KTypeID_ == "")
                    {
                        strSql.Append(" select * from (");

                        #region
                        strSql.Append(" Select Md.FNumber,Md.FName,Sn.FName as FName_Supplier,Md.FModel,Md.FItemID,pn.FName as FName_pn,  ");
                        // FTypeName comes from t_ItemType per row. FAmountTaxIn and FAmountTax are
                        // summed over the Md group.
                        strSql.Append(" Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,(select FTypeName from t_ItemType where FTypeID=Md.FTypeID) as FTypeName,Md.FRemark,sum(Md.FAmountTaxIn) as FAmountTaxIn,sum(Md.FAmountTax) as FAmountTax, ");
                        // FAmountTaxIn1 counts the paid order entries (FAuxPricePayed = 1) for the
                        // item with a non-null FCheckDate, using the same yyyy/mm/dd text
                        // comparison on FDate.
                        strSql.Append(" (select count(*) from tP_OrderEntry as ret where ret.FBrNo<>0 and ret.FItemID=Md.FItemID " +
                                 "and ret.FAuxPricePayed = 1 and replace(convert(varchar(10),ret.FDate,120),'-','/')>='" + BeginDate + "'" +
                                 "and replace(convert(varchar(10),ret.FDate,120),'-','/')<='" + EndDate + "' and FCheckDate is not null) as FAmountTaxIn1,");
                        strSql.Append(" Md.FROrderFrom from(Select Dt.FNumber,Dt.FName,Dt.FItemID,Dt.FModel,Ma.FName as FName_Supplier,Dt.FStandardCost,Dt.FStandardSell,Dt.FPurchaseCost, ");
                        strSql.Append(" Dt.FNumFName,Dt.FBarCode,Dt.FTypeID,Dt.FClientID,Dt.FSortID,Dt.FRemark, sum(Dt.FAmountTax) as FAmountTax,Dt.FROrderFrom from ( ");
                        strSql.Append(" Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost,");
                        // count, as rebuilt between the switches, becomes the FAmountTax
                        // expression at this level.
                        strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark, " + count + " as FAmountTax, " + BTypeID_ + " as FROrderFrom from (");
                        strSql.Append(" select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost,");
                        strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,(case when c.FROrderFrom='编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn1,");
                        strSql.Append("(case when c.FROrderFrom<>'编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn" + count + "  ");
                        strSql.Append(" from(Select FNumber,FName,FItemID,FModel,FSupplyID,FStandardCost,FStandardSell,FPurchaseCost, ");
                        strSql.Append(" FNumFName,FBarCode,FTypeID,FClientID,FSortID,FRemark from t_Item ");
                        strSql.Append(" where FItemID in (SELECT FitemID FROM   t_Item WHERE (FFullName NOT LIKE '委外%'  and FFullName NOT LIKE '其他费用%'  )" +
                                     "and t_Item.FItemID <>" + BTypeID_ + " ) ) c ");
                        strSql.Append(" left join (SELECT  [Td].FItemID, [Td].FDate,[Td].FTranType, [Td].Fqty, [Td].FIndexOut, [Td].FPersonID," + str5 + "  as FEmpID,[Td].FETypeID,[Td].FAuxPricePayed,Td.FSupplyID,");
                        strSql.Append(" [Td].FEntryID, [Td].FTranType, [Td].FInterID , [Td].FOrgFNumber,[Td].FtxtOrderIDS as FROrderFrom");
                        strSql.Append(" FROM   dbAccess.dbo.tP_OrderEntry AS [Td]");
                        // The first part takes only paid rows (FAuxPricePayed = 1) whose te item
                        // has FStartWork other than 'F', and excludes rows referenced by
                        // T_TempAmount.
                        strSql.Append(" left join t_Item as te on [Td].FtxtOrderNOS=te.FItemID  WHERE [Td].FAuxPricePayed = 1 and (Td.FTranType=500 or Td.FTranType=501)  and ([Td].[FDate]>= '" + BeginDate + "' and [Td].[FDate]<='" + EndDate + "') and Td.FBrNo<>0");
                        strSql.Append(" and Td.FIndexOut=1 and Td.FDeptID " + KTypeID_ + " and te.FStartWork <>'F' and Td.FAuxPricePayed = 1 " + ETypeID + count_1 + " and NOT ([Td].FInterID IN (SELECT FRefID FROM dbAccess.dbo.T_TempAmount))) a on a.FItemID=c.FItemID");
                        strSql.Append(" group by c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                        strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FROrderFrom) Dt ");
                        strSql.Append(" left join (SELECT [Td].FItemID, [Td].FDate,[Td].FTranType, [Td].Fqty, [Td].FIndexOut, [Td].FPersonID," + str5 + "  as FEmpID,[Td].FETypeID,[Td].FAuxPricePayed, ");
                        strSql.Append(" [Td].FEntryID, [Td].FTranType, [Td].FInterID, '' FOrgFNumber,[Td].FtxtOrderIDS as FROrderFrom ");
                        strSql.Append(" FROM   dbAccess.dbo.tP_OrderEntry AS [Td] ");
                        // Md repeats the paid-row filter and is joined on the quoted BTypeID_ and
                        // Md.FSupplyID = Dt.FItemID.
                        strSql.Append(" left join t_Item as te on te.FItemID=[Td].FtxtOrderNOS WHERE [Td].FAuxPricePayed = 1 and (Td.FTranType=500 or Td.FTranType=501)  and ([Td].[FDate] >= '" + BeginDate + "' and [Td].[FDate] <= '" + EndDate + "')  and Td.FBrNo<> 0 and Td.FIndexOut=1 and Td.FAuxPricePayed = 1 " +
                                    "and Td.FDeptID " + KTypeID_ + " and Te.FStartWork <>'F' " + ETypeID + count_1 + " and T.FInterID not in" +
                                    "(select FRefID from dbAccess.dbo.T_TempAmount)) as Md on FItemID='" + BTypeID_ + "' and  Md.FSupplyID = Dt.FItemID              ");
                        strSql.Append(" left join t_Item as pn on pn.FNumber=Md.Fname group by  Md.FNumber,Md.FName,Md.FModel,Sn.FName,Md.FItemID,pn.FName,");
                        strSql.Append(" Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,Md.FROrderFrom");
                        #endregion

                        // The second part takes the unpaid rows, so the union puts the paid and
                        // unpaid results side by side under the same columns.
                        strSql.Append(" union all");
                        #region
                        strSql.Append(" Select Md.FNumber,Md.FName,Sn.FName as FName_Supplier,Md.FModel,Md.FItemID,pn.FName as FName_pn,  ");
                        // This part reports the constants 1 for FAmountTaxIn and FAmountTaxIn1
                        // rather than computed counts.
                        strSql.Append(" Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,1 as FAmountTaxIn,1 as FAmountTaxIn1,Sum(Md.FAmountTax) as FAmountTax,Md.FROrderFrom from(Select Dt.FNumber,Dt.FName,Dt.FItemID,Dt.FModel,Ma.FName as FName_Supplier,Dt.FStandardCost,Dt.FStandardSell,Dt.FPurchaseCost, ");
                        strSql.Append(" Dt.FNumFName,Dt.FBarCode,Dt.FTypeID,Dt.FClientID,Dt.FSortID,Dt.FRemark, sum(Dt.FAmountTax) as FAmountTax,Dt.FROrderFrom from ( ");
                        strSql.Append(" Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost,");
                        // Each inner row carries 100 as FAmountTax, so the outer sum is 100 times
                        // the number of rows in the group.
                        strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,100 as FAmountTax, " + BTypeID_ + " as FROrderFrom from (");
                        strSql.Append(" select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost,");
                        strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,(case when c.FROrderFrom='编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn1,");
                        strSql.Append("(case when c.FROrderFrom<>'编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn" + count + "  ");
                        strSql.Append(" from(Select FNumber,FName,FItemID,FModel,FSupplyID,FStandardCost,FStandardSell,FPurchaseCost, ");
                        strSql.Append(" FNumFName,FBarCode,FTypeID,FClientID,FSortID,FRemark from t_Item ");
                        strSql.Append(" where FItemID in (SELECT FitemID FROM   t_Item WHERE (FFullName NOT LIKE '委外%'  and FFullName NOT LIKE '其他费用%'  )" +
                                     "and t_Item.FItemID <>" + BTypeID_ + " ) ) c ");
                        strSql.Append(" left join (SELECT  [Td].FItemID, [Td].FDate,[Td].FTranType, [Td].Fqty, [Td].FIndexOut, [Td].FPersonID," + str5 + "  as FEmpID,[Td].FETypeID,[Td].FAuxPricePayed,Td.FSupplyID,");
                        strSql.Append(" [Td].FEntryID, [Td].FTranType, [Td].FInterID ,Te.Fnumber as FOrgFNumber,[Td].FtxtOrderIDS as FROrderFrom");
                        // Unpaid rows need FAuxPricePayed = 0, FAuxpriceR_P = 1 and FStartWork =
                        // 'T', plus a non-zero FPersonID and FIndexOut=1.
                        strSql.Append(" FROM   dbAccess.dbo.tP_OrderEntry AS [Td] left join t_Item as te on Td.FtxtOrderNOS=te.FItemID  WHERE [Td].FAuxPricePayed = 0 and (Td.FTranType=500 or Td.FTranType=501) and ([Td].[FDate]>= '" + BeginDate + "' and [Td].[FDate]<='" + EndDate + "') and Td.FBrNo<>0");
                        strSql.Append(" and Td.FDeptID " + KTypeID_ + " and Td.FAuxpriceR_P = 1 and te.FStartWork = 'T' " + ETypeID + count_1 + "and Td.FPersonID<>0 and Td.FIndexOut=1 and T.FinterId not in (select FRefID from dbAccess.dbo.T_TempAmount)) a on a.FItemID=c.FItemID");
                        strSql.Append(" group by c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                        strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FROrderFrom) Dt ");
                        strSql.Append(" left join (SELECT [Td].FItemID, [Td].FDate,[Td].FTranType, 1 as Fqty,1 as FIndexOut, [Td].FPersonID," + str5 + "  as FEmpID,[Td].FETypeID,[Td].FAuxPricePayed, ");
                        strSql.Append(" [Td].FEntryID, [Td].FTranType, [Td].FInterID, '' FOrgFNumber,[Td].FtxtOrderIDS as FROrderFrom ");
                        // Md supplies constants 1 for Fqty and FIndexOut and repeats the
                        // unpaid-row filter before the supplier-id join.
                        strSql.Append(" FROM   dbAccess.dbo.tP_OrderEntry AS [Td] left join t_Item as te on [Td].FtxtOrderNOS=te.FItemID  WHERE [Td].FAuxPricePayed = 0 and (Td.FTranType=500 or Td.FTranType=501)  and ([Td].[FDate] >= '" + BeginDate + "' and [Td].[FDate] <= '" + EndDate + "')  and Td.FBrNo<> 0 " +
                                    "and Td.FDeptID " + KTypeID_ + " and Td.FAuxpriceR_P = 1 and Te.FStartWork = 'T' " + ETypeID + count_1 + "and Td.FPersonID<>0 and Td.FIndexOut=1 " +
                                    "and T.FinterId not in" +
                                    "(select FRefID from dbAccess.dbo.T_TempAmount)) as Md on FItemID='" + BTypeID_ + "' and  Md.FSupplyID = Dt.FItemID              ");
                        strSql.Append(" left join t_Item as pn on pn.FNumber=Md.Fname  group   by  Md.FNumber,Md.FName,Md.FModel,Sn.FName,Md.FItemID,pn.FName,");
                        strSql.Append(" Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,Md.FROrderFrom");
                        #endregion
                        // This closes the select * wrapper opened above, and the ORDER BY then
                        // applies to both union parts together.
                        strSql.Append(" ) Dt");
                        strSql.Append(" order by Dt.FName");
                    }
                    else
                    {
                        // A non-empty KTypeID_ appends three more union all parts. The first takes
                        // unpaid rows with FPersonID=0; the next two pair paid rows in Dt with
                        // unpaid rows in Md.
                        strSql.Append(" union all");
                        #region
                        strSql.Append(" Select Md.FNumber,Md.FName,Sn.FName as FName_Supplier,Md.FModel,Md.FItemID,pn.FName as FName_pn,  ");
                        strSql.Append(" Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,Md.FAmountTaxIn,Md.FAmountTaxIn1,Md.FAmountTax " +
                                              ",Md.FROrderFrom from (");
                        strSql.Append(" select  Dt.FNumber,Dt.FName,Dt.FItemID,Dt.FModel,Ma.FName as FName_Supplier,Dt.FStandardCost,Dt.FStandardSell,Dt.FPurchaseCost,");
                        strSql.Append(" Dt.FNumFName,Dt.FBarCode,Dt.FTypeID,Dt.FClientID,Dt.FSortID,Dt.FRemark,Dt.FAmountTaxIn1,Dt.FAmountTaxIn, sum(Dt.FAmountTax) as FAmountTax,Dt.FROrderFrom from (");
                        strSql.Append(" select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                        strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FAmountTaxIn1 as FAmountTaxIn1,c.FAmountTaxIn as FAmountTaxIn,0 as FAmountTax," + BTypeID_ + " as FROrderFrom from (");
                        strSql.Append(" Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                        strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,(case when c.FROrderFrom='编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn1,(case when c.FROrderFrom<>'编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn" + count + "  ");
                        strSql.Append(" from(Select  FNumber,FName,FItemID,FModel,FSupplyID,FStandardCost,FStandardSell,FPurchaseCost, ");
                        strSql.Append(" FNumFName,FBarCode,FTypeID,FClientID,FSortID,FRemark from t_Item	");
                        strSql.Append(" where FItemID in (SELECT FitemID FROM   t_Item WHERE (FFullName NOT LIKE '委外%'  and FFullName NOT LIKE '其他费用%'  )" +
                                       "and t_Item.FItemID <>" + BTypeID_ + " ) ) c						");
                        // As in the retail block, FtxtOrderIDS becomes FPersonID and FauxTy
                        // becomes FMoney, so the later Md.FPersonID joins compare against
                        // FtxtOrderIDS.
                        strSql.Append(" left join (SELECT [Td].FtxtOrderIDS as FPersonID,[Td].FDate,[Td].FauxTy as FMoney, [Td].FPersonID as FPersonID1, " + str5 + "  as FEmpID, [Td].FETypeID, [Td].FBak,Td.FSupplyID, ");
                        strSql.Append(" [Td].FItemID ,[Td].FtxtOrderNOS,[Td].FSourceInterID ,[Td].FEntryID, [Td].FInterID ,Te.FNumber as FOrgFNumber,[Td].FdatetimeIN as FROrderFrom ");
                        // te is an inner join here, so order rows with no matching t_Item via
                        // FtxtOrderNOS are dropped rather than kept with nulls.
                        strSql.Append(" FROM  [Td].FIndexOut=0] as Td inner join t_Item as te on [Td].FtxtOrderNOS = te.FItemID WHERE  (Td.FTranType=500 or Td.FTranType=501) and [Td].FDate between  '" + BeginDate + "' and '" + EndDate + "' and Td. FBrNo<> 0 and FDeptID " + KTypeID_ + " and te.FStartWork='T' ");
                        strSql.Append(" and Td.FAuxPricePayed = 0 and Td.FPersonID=0 and Td.FTran_Type=160] and Td.FIndexOut=1  and T.FInterID not in (select FRefID from dbAccess.dbo.T_TempAmount) and Td.FAuxpriceR_P = 1 " + ETypeID + count_1 + ") a on a.FItemID=c.FItemID                                                                 ");
                        strSql.Append(" group by c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost,c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FROrderFrom ) Dt ");
                        // This one long string holds the Md part of the first block and the two
                        // remaining union all blocks. Each of those blocks fills Dt from paid rows
                        // (FAuxPricePayed = 1) and Md from unpaid rows (= 0) drawn from t_Item
                        // joined to tP_OrderEntry, and matches them on Md.FPersonID = Dt.FItemID.
                        // The string ends by closing the whole union as Dt and ordering by
                        // Dt.FName.
                        strSql.Append(" left join (SELECT [Td].FtxtOrderIDS as FPersonID,[Td].FDate,[Td].FauxTy as FMoney, " +
                           "[Td].FPersonID as FPersonID1, " + str5 + "as FEmpID, [Td].FETypeID, [Td].FBak,  " +
                           "[Td].FItemID , [Td].FSourceInterID ,[Td].FEntryID, [Td].FInterID ,[Td].FTranType,te.FNumber as FOrgFNumber,[Td].FdatetimeIN as FROrderFrom,[Td].FIndexOut " +
                           "FROM  [Td].FIndexOut=0] as Td inner join t_Item as te on [Td].FtxtOrderNOS = te.FItemID WHERE  (Td.FTranType=500 or Td.FTranType=501) and [Td].FDate between " +
                           " '" + BeginDate + "' and '" + EndDate + "' and Td. FBrNo<> 0 AND Td.FIndexOut=1 AND [Td].FDeptID " + KTypeID_ + "  and T.FInterID not in (select FRefID from dbAccess.dbo.T_TempAmount) and te.FStartWork='T'  and Td.FPersonID=0" +
                           "  and Td.FAuxPricePayed = 0 and  [FTran_Type] = 160  and Td.FAuxpriceR_P = 1" +ETypeID+ count_1 +" "+
                           ") as Md on FItemID='"+BTypeID_+"' and Md.FEmpID=Dt.FItemID"+
                           " left join t_Item as pn on pn.FNumber=Md.Fname group by  Md.FNumber,Md.FName,Md.FModel,Sn.FName,Md.FItemID,pn.FName,"+
                           " Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,Md.FROrderFrom"+

                           " union all" +
                                   "Select Md.FNumber,Md.FName,Sn.FName as FName_Supplier,Md.FModel,Md.FItemID,pn.FName as FName_pn,  "+
                           "Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,Md.FAmountTaxIn,Md.FAmountTaxIn1,Sum(Md.FAmountTax) as FAmountTax,Md.FROrderFrom from(Select Dt.FNumber,Dt.FName,Dt.FItemID,Dt.FModel,Ma.FName as FName_Supplier,Dt.FStandardCost,Dt.FStandardSell,Dt.FPurchaseCost, "+
                           "Dt.FNumFName,Dt.FBarCode,Dt.FTypeID,Dt.FClientID,Dt.FSortID,Dt.FRemark,Dt.FAmountTaxIn1,Dt.FAmountTaxIn, sum(Dt.FAmountTax) as FAmountTax,Dt.FROrderFrom from(" +
                           "Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, "+
                           "c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FAmountTaxIn1 as FAmountTaxIn1,c.FAmountTaxIn as FAmountTaxIn, "+count+" as FAmountTax,"+BTypeID_+" as FROrderFrom from (	"+
                           "Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, "+
                           "c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,(case when c.FROrderFrom='编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn1,(case when c.FROrderFrom<>'编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn  "+
                           "from(Select  FNumber,FName,FItemID,FModel,FSupplyID,FStandardCost,FStandardSell,FPurchaseCost, "+
                           "FNumFName,FBarCode,FTypeID,FClientID,FSortID,FRemark from t_Item "+
                           "where FItemID in (SELECT FitemID FROM   t_Item WHERE (FFullName NOT LIKE '委外%'  and FFullName NOT LIKE '其他费用%'  )" +
                                        "and t_Item.FItemID <>"+BTypeID_+" ) ) c "+
                           "left join (SELECT [Td].FtxtOrderIDS as FPersonID,[Td].FDate,[Td].FauxTy as FMoney, [Td].FPersonID as FPersonID1, "+str5+" as FEmpID, [Td].FETypeID, [Td].FBak,T.Fnumber as Fqty,Td.FSupplyID, "+
                           "[Td].FItemID ,[Td].FtxtOrderNOS,[Td].FSourceInterID ,[Td].FEntryID, [Td].FInterID ,Te.FNumber as FOrgFNumber,[Td].FdatetimeIN as FROrderFrom "+
                           "FROM  [Td].FIndexOut=1] as Td inner join t_Item as te on [Td].FtxtOrderNOS = te.FItemID WHERE [Td].FAuxPricePayed = 1 and (Td.FTranType=500 or Td.FTranType=501) and [Td].FDate between  "+
                           " '" + BeginDate + "' and '" + EndDate + "' and Td. FBrNo<> 0 and FDeptID " + KTypeID_ + " and te.FStartWork='T' and Td.FPersonID<>0  "+
                           "and T.FInterID not in (select FRefID from dbAccess.dbo.T_TempAmount) and Td.FAuxpriceR_P = 1 " + ETypeID + count_1 + ") a on a.FItemID=c.FItemID "+
                           "group by c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost "+
                           ",c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FROrderFrom	) Dt 	"+
                           "left join (SELECT [Td].FtxtOrderIDS as FPersonID,[Td].FDate,[Td].FauxTy as FMoney, [Td].FPersonID as FPersonID1 ,"+str5+" as FEmpID, [Td].FETypeID, [Td].FBak, T.Fnumber as Fqty,"+
                           "[Td].FItemID, [Td].FSourceInterID ,[Td].FEntryID, [Td].FInterID,'' FOrgFNumber,[Td].FdatetimeIN as FROrderFrom  "+
                           "FROM  (Select Fnumber,Fname,FItemID,FModel,FClientID,FSupplyID,FStandardCost,FStandardSell,FPurchaseCost, "+
                           "FNumFName,FBarCode,FTypeID,FSortID,FRemark from t_Item) AS TAB LEFT OUTER JOIN dbAccess.dbo.tP_OrderEntry AS [Td] ON (Tab.FItemID = [Td].FItemID" +
                           "AND Td.FTranType=500 or Td.FTranType=501) left join t_Item as te on Td.FtxtOrderNOS=te.FItemID WHERE  (Td.FTranType=500 or Td.FTranType=501) and [Td].FIndexOut=1] and [Td].FDate between  " +
                           " '" + BeginDate + "' and '" + EndDate + "' and Td. FBrNo<> 0 AND [Td].FDeptID " + KTypeID_ + " and te.FStartWork='T'  and Td.FPersonID<>0" +
                           "and Td.FAuxPricePayed = 0 and  Td.FAuxpriceR_P = 1" + ETypeID + count_1 + " and T.FInterID not in (select FRefID from dbAccess.dbo.T_TempAmount) ) as Md on FItemID='" + BTypeID_ + "' and Md.FPersonID=Dt.FItemID "+
                           "left join t_Item as pn on pn.FNumber=Md.Fname group by  Md.FNumber,Md.FName,Md.FModel,Sn.FName,Md.FItemID,pn.FName,"+
                           "Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,Md.FROrderFrom"+

                           " union all" +
                                   "Select Md.FNumber,Md.FName,Sn.FName as FName_Supplier,Md.FModel,Md.FItemID,pn.FName as FName_pn,  "+
                           "Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,Md.FAmountTaxIn,Md.FAmountTaxIn1,Sum(Md.FAmountTax) as FAmountTax,Md.FROrderFrom from(Select Dt.FNumber,Dt.FName,Dt.FItemID,Dt.FModel,Ma.FName as FName_Supplier,Dt.FStandardCost,Dt.FStandardSell,Dt.FPurchaseCost, "+
                           "Dt.FNumFName,Dt.FBarCode,Dt.FTypeID,Dt.FClientID,Dt.FSortID,Dt.FRemark,Dt.FAmountTaxIn1,Dt.FAmountTaxIn, sum(Dt.FAmountTax) as FAmountTax,Dt.FROrderFrom from(" +
                           "Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, "+
                           "c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FAmountTaxIn1 as FAmountTaxIn1,c.FAmountTaxIn as FAmountTaxIn, "+count+" as FAmountTax,"+BTypeID_+" as FROrderFrom from (	"+
                           "Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, "+
                           "c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,(case when c.FROrderFrom='编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn1,(case when c.FROrderFrom<>'编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn 	"+
                           "from(Select  FNumber,FName,FItemID,FModel,FSupplyID,FStandardCost,FStandardSell,FPurchaseCost, "+
                           "FNumFName,FBarCode,FTypeID,FClientID,FSortID,FRemark from t_Item "+
                           "where FItemID in (SELECT FitemID FROM   t_Item WHERE (FFullName NOT LIKE '委外%'  and FFullName NOT LIKE '其他费用%'  )" +
                                        "and t_Item.FItemID <>"+BTypeID_+" ) ) c "+
                           "left join (SELECT [Td].FtxtOrderIDS as FPersonID,[Td].FDate,[Td].FauxTy as FMoney, [Td].FPersonID as FPersonID1, "+str5+" as FEmpID, [Td].FETypeID, [Td].FBak,Td.FSupplyID, "+
                           "[Td].FItemID ,[Td].FtxtOrderNOS,[Td].FSourceInterID ,[Td].FEntryID, [Td].FInterID ,Te.FNumber as FOrgFNumber,[Td].FdatetimeIN as FROrderFrom "+
                           "FROM  [Td].FIndexOut=1] as Td inner join t_Item as te on [Td].FtxtOrderNOS = te.FItemID WHERE [Td].FAuxPricePayed = 1 and (Td.FTranType=500 or Td.FTranType=501) and [Td].FDate between  "+
                           " '" + BeginDate + "' and '" + EndDate + "' and Td. FBrNo<> 0 and FDeptID " + KTypeID_ + " and te.FStartWork='T' and Td.FPersonID<>0 "+
                           "and T.FInterID not in (select FRefID from dbAccess.dbo.T_TempAmount) and Td.FAuxpriceR_P = 1 " + ETypeID + count_1 + ") a on a.FItemID=c.FItemID "+
                           "group by c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost "+
                           ",c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FROrderFrom) Dt 	"+
                           "left join (SELECT [Td].FtxtOrderIDS as FPersonID,[Td].FDate,[Td].FauxTy as FMoney, [Td].FPersonID as FPersonID1 ,"+str5+" as FEmpID, [Td].FETypeID, [Td].FBak,"+
                           "[Td].FItemID, [Td].FSourceInterID ,[Td].FEntryID, [Td].FInterID ,[Td].FTranType,te.FNumber as FOrgFNumber,[Td].FdatetimeIN as FROrderFrom,[Td].FIndexOut  "+
                           "FROM  (Select Fnumber,FName,FItemID,FModel,FClientID,FSupplyID,FStandardCost,FStandardSell,FPurchaseCost, "+
                           "FNumFName,FBarCode,FTypeID,FSortID,FRemark from t_Item) AS TAB "+
                           "LEFT OUTER JOIN dbAccess.dbo.tP_OrderEntry AS [Td] ON (Tab.FItemID = [Td].FItemID AND Td.FTranType=500 or Td.FTranType=501) left join t_Item as te on Td.FtxtOrderNOS=te.FItemID WHERE  (Td.FTranType=500 or Td.FTranType=501) and [Td].FIndexOut=1] and [Td].FDate between  "+
                           " '" + BeginDate + "' and '" + EndDate + "' and Td. FBrNo<> 0 AND [Td].FDeptID " + KTypeID_ + " and te.FStartWork='T' and Td.FPersonID<>0 and Td.FAuxPricePayed = 0 " +
                           "and Td.FAuxpriceR_P = 1" +ETypeID+ count_1 + " and T.FInterID not in (select FRefID from dbAccess.dbo.T_TempAmount) ) as Md on FItemID='"+BTypeID_+"' and Md.FPersonID=Dt.FItemID "+
                           "left join t_Item as pn on pn.FNumber=Md.Fname group by  Md.FNumber,Md.FName,Md.FModel,Sn.FName,Md.FItemID,pn.FName,"+
                           "Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,Md.FROrderFrom"+
                                   ") as Dt"+
                                   " order by Dt.FName");
                    }
                    #endregion
                    
                    // This break ends the server case, so nothing more is appended before the
                    // query runs.
                    break;
                    #region 零售版
                // Retail11–18 read tLongOrder. Their item filter is built from KTypeID_
                // (department names) and STypeID_ (type ids), and a final WHERE narrows by
                // PTypeID_.
                case "Retail11":
                case "Retail12":
                case "Retail13":
                case "Retail14":
                case "Retail15":
                case "Retail16":
                case "Retail17":
                case "Retail18":
                    str6 = "";
                    str7 = "";
                    // With an empty KTypeID_, str6 lists the items in groups whose t_Depan row has
                    // zero status, times and free flag. Their name is compared against ''.
                    if (KTypeID_.ToString().Trim() == "")
                    {
                        str6 = "select FItemID from t_Item where Fgroupid in (select FItemDID from t_Depan where Fstatus=0 and FTimes=0 and Fwisfree=0 and FName <>'" + KTypeID_ + "')";
                    }
                    else
                    {
                        // Each comma-separated value adds a t_Depan NOT LIKE test, or a
                        // FFullNumber prefix match when the value is at most two characters long.
                        // The first value opens the chain, and later values add "and FitemID IN
                        // (...)" levels. The value is not quote-doubled before being put inside
                        // quotes.
                        string[] arrays2 = KTypeID_.Split(',');
                        for (int i = 0; i < arrays2.Length; i++)
                        {
                            if (i == 0)
                            {
                                str6 = "(select FItemID from t_Item where Fgroupid in (select FItemDID from t_Depan where Fstatus=0 and FTimes=0 and Fwisfree=0 and FName Not Like '" + arrays2[i] + "' " +
                                    "or (FFullNumber like '" + arrays2[i] + "%'  and (length(' " + arrays2[i] + "" + "')<=2)) ";
                            }

                            else if (i == arrays2.Length - 1)
                            {
                                str6 = str6 + "and FitemID IN (select FItemID from t_Item where Fgroupid in (select FItemDID from t_Depan where Fstatus=0 and FTimes=0 and Fwisfree=0 " +
                                    "and FName Not Like '" + arrays2[i] + "' or (FFullNumber like '" + arrays2[i] + "%'  and (length('" + arrays2[i] + "" + "')<=2)))) ";
                            }
                            else
                            {
                                str6 = str6 + " ) and FitemID IN (select FItemID from t_Item where Fgroupid in (select FItemDID from t_Depan where Fstatus=0 and FTimes=0 and FName Not Like '" + arrays2[i] + "' " +
                            "and Fwisfree=0 or (FFullNumber like '" + arrays2[i] + "%'  and (length('" + arrays2[i] + "" + "')<=2)))";
                            }
                        }
                    }

                    // An empty STypeID_ or a single value gives a plain FTypeID inequality. A null
                    // STypeID_ throws at the ToString call.
                    if (STypeID_.ToString().Trim() == "")
                    {
                        str7 = "FTypeID <>'" + STypeID_ + "'";
                    }
                    else if (!(STypeID_.Contains(",")))
                    {
                        str7 = "FTypeID <>'" + STypeID_ + "'";
                    }
                    else
                    {
                        // Several type ids become OR-ed NOT LIKE tests in parentheses. For "3,5",
                        // str7 is "(FTypeID NOT LIKE '3'" followed by "or FTypeID NOT LIKE '5')".
                        string[] arrays3 = STypeID_.Split(',');
                        for (int i = 0; i < arrays3.Length; i++)
                        {
                            if (i == 0)
                            {
                                str7 = str7 + "(FTypeID NOT LIKE '" + arrays3[i] + "'";
                            }
                            else if (i == (arrays3.Length - 1))
                            {
                                str7 = str7 + "or FTypeID NOT LIKE '" + arrays3[i] + "')";
                            }
                            else
                            {
                                str7 = str7 + "or FTypeID NOT LIKE '" + arrays3[i] + "'";
                            }
                        }
                    }

                    // For these editions the first switch appended nothing, so strSql holds only
                    // what this case appends, starting with this union all.
                    strSql.Append(" union all");
                    #region
                    strSql.Append(" Select Md.FNumber,Md.FName,Sn.FName as FName_Supplier,Md.FModel,Md.FItemID,pn.FName as FName_pn,  ");
                    strSql.Append(" Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,Md.FAmountTaxIn,Md.FAmountTaxIn1, Sum(Md.FAmountTax) as FAmountTax,Md.FROrderFrom from(Select Dt.FNumber,Dt.FName,Dt.FItemID,Dt.FModel,Ma.FName as FName_Supplier,Dt.FStandardCost,Dt.FStandardSell,Dt.FPurchaseCost, ");
                    strSql.Append(" Dt.FNumFName,Dt.FBarCode,Dt.FTypeID,Dt.FClientID,Dt.FSortID,Dt.FRemark,Dt.FAmountTaxIn1,Dt.FAmountTaxIn, sum(Dt.FAmountTax) as FAmountTax,Dt.FROrderFrom from(");
                    strSql.Append(" Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                    strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FAmountTaxIn1 as FAmountTaxIn1,c.FAmountTaxIn as FAmountTaxIn,0 as FAmountTax," + BTypeID_ + " as FROrderFrom from (");
                    strSql.Append(" Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                    strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,(case when c.FROrderFrom='编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn1,(case when c.FROrderFrom<>'编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn" + count + "  ");
                    strSql.Append(" from(Select FNumber,FName,FItemID,FModel,FSupplyID,FStandardCost,FStandardSell,FPurchaseCost, ");
                    // str6 and str7 both restrict the item list, and each is spliced inside its
                    // own IN (...).
                    strSql.Append(" FNumFName,FBarCode,FTypeID,FClientID,FSortID,FRemark from t_Item   where Fitemid in (" + str6 + ")  and fitemid in (" + str7 + ")) c                                     ");
                    // tLongOrder columns are renamed to fit the shared shape: FAuxpriceR_P becomes
                    // FPersonID, FBrNo becomes FMoney, FuserID becomes FETypeID, and FOrderNoSn
                    // becomes FItemID.
                    strSql.Append(" left join (SELECT [Td].FInterID,[Td].FAuxpriceR_P as FPersonID,[Td].FDate,[Td].FBrNo as FMoney, [Td].FPersonID as FPersonID1, " + str5 + " as FEmpID, [Td].FuserID as FETypeID, [Td].FBak, ");
                    // FROrderFrom is derived from FBillNo: 0 yields the label that the outer CASE
                    // sums into FAmountTaxIn1, and any other value yields a second label, which is
                    // summed into FAmountTaxIn.
                    strSql.Append("[Td].FOrderNoSn as FItemID,[Td].FBrID as FSourceInterID , [Td].FEntryID, [Td].FInterID , 3 as FTranType,te.FNumber as FOrgFNumber, case when [Td].FBillNo=0 then '编辑器录入'  else '销售单' end as FROrderFrom,[Td].FIndexOut  FROM dbAccess.dbo.tLongOrder AS [Td] ");
                    // Only transaction types 103 and 106 are kept, paid (FAuxPricePayed = 1), in
                    // the inclusive period, with a positive FBrNo.
                    strSql.Append(" left join t_Item as te on Td.FOrderNoSn=te.FItemID WHERE (Td.FTranType=103 or Td.FTranType=106) and Td.FAuxPricePayed = 1  and [Td].FDate between  '" + BeginDate + "' and '" + EndDate + "' and Td. FBrNo>0  ");
                    // Besides the date range, Fyear must equal the current year of the database
                    // server clock. A period that spans two years therefore returns only the
                    // current year's rows.
                    strSql.Append(" and Td.FAuxpriceR_P = 0 and Td.FTran_Type=2 and Td.Fyear=year(GETDATE()) and FDeptID " + KTypeID_ + " " + ETypeID + count_1 + "  ) a on a.FItemID=c.FItemID  ");
                    strSql.Append(" group by c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                    strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FROrderFrom");
                    strSql.Append(" ) Dt ");
                    // Md reuses the tLongOrder filters but takes FBrID as FItemID, while
                    // FSourceInterID is not selected in this copy.
                    strSql.Append(" left join (SELECT [Td].FInterID,[Td].FAuxpriceR_P as FPersonID,[Td].FDate,[Td].FBrNo as FMoney, [Td].FPersonID as FPersonID1, " + str5 + " as FEmpID, [Td].FuserID as FETypeID, [Td].FBak, ");
                    strSql.Append(" [Td].FBrID as FItemID , [Td].FEntryID,te.FNumber as FOrgFNumber,case when [Td].FBillNo=0 then '编辑器录入'  else '销售单' end as FROrderFrom,[Td].FIndexOut, [Td].FInterID , 3 as FTranType  FROM dbAccess.dbo.tLongOrder AS [Td] ");
                    strSql.Append(" left join t_Item as te on Td.FOrderNoSn=te.FItemID WHERE (Td.FTranType=103 or Td.FTranType=106) and Td.FAuxPricePayed = 1 and [Td].FDate between  '" + BeginDate + "' and '" + EndDate + "' and Td. FBrNo>0  ");
                    strSql.Append(" and Td.FAuxpriceR_P = 0 and Td.FTran_Type=2 and Td.Fyear=year(GETDATE()) and FDeptID " + KTypeID_ + " " + ETypeID + count_1 + "  ");
                    // Md is kept only where FItemID equals the quoted BTypeID_ and
                    // Md.FSourceInterID equals Dt.FItemID.
                    strSql.Append(" ) as Md on FItemID='" + BTypeID_ + "' and Md.FSourceInterID=Dt.FItemID                                                         ");
                    strSql.Append(" left join t_Item as pn on pn.FNumber=Md.Fname group by  Md.FNumber,Md.FName,Md.FModel,Sn.FName,Md.FItemID,pn.FName,");
                    strSql.Append(" Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,Md.FAmountTaxIn,Md.FAmountTaxIn1,Md.FROrderFrom ");
                    // The grouped result is closed as Ma. Sn then looks up the t_Item row whose
                    // Fname matches Ma.FName_pn.
                    strSql.Append(" ) Ma ");
                    strSql.Append(" left join t_Item as Sn on Ma.FName_pn=Sn.Fname");
                    // supp matches the organization whose Fname_CHS equals FName_Supplier, and
                    // only where FSupplyID is 1.
                    strSql.Append(" left join t_Organization as supp on FName_Supplier=supp.Fname_CHS and FSupplyID=1");
                    strSql.Append(" left join t_TypeItem as Ty on Ty.FTypeID=FTypeID");
                    // Rows need a non-zero Dt.FTypeID and a non-null Ma.FTypeID before the
                    // PTypeID_ test applies.
                    strSql.Append(" where Dt.FTypeID<>0 and Ma.FTypeID is not null  and");
                    strSql.Append(" (");
                    // PTypeID_ is spliced as a literal into all three tests, so each query keeps
                    // one branch. For "Widget", only Dt.FName='Widget' can be true. For an empty
                    // PTypeID_, rows pass when FName or FNumFName does not start with the fixed
                    // 'A0000465' prefix.
                    strSql.Append(" ('" + PTypeID_ + "' !='' and Dt.FName='" + PTypeID_ + "')");
                    strSql.Append(" or ('" + PTypeID_ + "' ='' and Dt.FName not like 'A0000465%')");
                    strSql.Append(" or ('" + PTypeID_ + "' ='' and Dt.FNumFName not like 'A0000465%')");

                    strSql.Append(" )");
                    #endregion
                    break;
                #endregion
                #region 服务版
                // These server editions combine t_PickingDetail rows with tLongOrder rows in one
                // union all, wrapped and sorted by Dt.FName.
                case "Server19":
                case "Server20":
                case "Server21":
                case "Server22":
                case "Server23":
                case "Server24":
                case "Server25":
                case "Server26":
                case "Server27":
                case "Server28":
                case "Server29":
                case "Server30":
                case "Server31":
                case "Server32":
                    // UserId "0" adds no user condition. Any other id limits rows to that
                    // FPersonID with FIndexOut=1, for example " and Td.FPersonID=7 and
                    // Td.FIndexOut=1 ".
                    if (UserId == "0")
                    {
                        count_1 = "";
                    }
                    else
                    {
                        count_1 = " and Td.FPersonID=" + UserId + " and Td.FIndexOut=1 ";
                    }
                    #region
                    if (BTypeID_ == "0")
                    {
                        j = 0;
                    }
                    // UserId "1" overrides both fragments with '>=0', replacing the condition just
                    // set. count otherwise keeps the value chosen between the switches.
                    if (UserId == "1")
                    {
                        count = ">=0";
                        count_1 = ">=0";
                    }


                    // The opening select * from ( is closed by ") Dt" before the final ORDER BY,
                    // so both union parts are sorted together.
                    strSql.Append(" select * from (");
                    strSql.Append(" select Md.FNumber,Md.FName,Sn.FName as FName_Supplier,Md.FModel,Md.FItemID,pn.FName as FName_pn,  ");
                    strSql.Append(" Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,sum(Md.FAmountTaxIn) as FAmountTaxIn,Sum(Md.FAmountTaxIn1) as FAmountTaxIn1,Sum(Md.FAmountTax) as FAmountTax,Md.FROrderFrom from(Select Dt.FNumber,Dt.FName,Dt.FItemID,Dt.FModel,Ma.FName as FName_Supplier,Dt.FStandardCost,Dt.FStandardSell,Dt.FPurchaseCost, ");
                    strSql.Append(" Dt.FNumFName,Dt.FBarCode,Dt.FTypeID,Dt.FClientID,Dt.FSortID,Dt.FRemark,sum(Dt.FAmountTaxIn1) as FAmountTaxIn1,sum(Dt.FAmountTaxIn) as FAmountTaxIn, sum(Dt.FAmountTax) as FAmountTax,Dt.FROrderFrom from(");
                    strSql.Append(" Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                    strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FAmountTaxIn1 as FAmountTaxIn1,c.FAmountTaxIn as FAmountTaxIn, " + count + " as FAmountTax," + BTypeID_ + " as FROrderFrom from ( ");
                    strSql.Append(" Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                    strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,(case when c.FROrderFrom='编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn1,(case when c.FROrderFrom<>'编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn" + count + "  ");
                    strSql.Append(" from(Select FNumber,FName,FItemID,FModel,FSupplyID,FStandardCost,FStandardSell,FPurchaseCost, ");
                    // str8 is assigned only in the first switch's retail case, so for these
                    // editions it still holds its initial empty value when spliced after WHERE.
                    strSql.Append(" FNumFName,FBarCode,FTypeID,FClientID,FSortID,FRemark from t_Item   where Fitemid in (SELECT  FitemID FROM   t_Item   WHERE  " + str8 + ")) c ");
                    strSql.Append(" left join (SELECT  [Td].FItemID, [Td].FDate, [Td].FMoney as FQty, [Td].FPersonID, " + str5 + " as FEmpID, [Td].FETypeID, [Td].FBak,Td.FSupplyID,");
                    strSql.Append(" [Td].FEntryID, [Td].FTranType, [Td].FInterID , [Td].FOrgFNumber,[Td].FTransName as FROrderFrom, [Td].FindexOut,[Td].FSourceTranType");
                    strSql.Append(" FROM   dbAccess.dbo.t_PickingDetail AS [Td]");
                    // As in the retail version, KTypeID_ follows "FKTypeid " and must carry its
                    // own operator and value, and ETypeID and count_1 are appended with no
                    // separator.
                    strSql.Append(" WHERE (Td.FSourceTranType=-1 or Td.FTranType=108) and  ([Td].[FDate]>= '" + BeginDate + "' and [Td].[FDate]<='" + EndDate + "') and Td.FTran_Type=160 and FKTypeid " + KTypeID_ + "  " +
                               " and td.FbHadOut='True' and Td.FPersonID<>0 and Td.FEmpID=0  and Td.FIndexOut=1 and Td.FCheckID<>0" + ETypeID + count_1 + " ) a on a.FItemID=c.FItemID ");
                    strSql.Append(" group by c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                    strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FROrderFrom) Dt ");

                    strSql.Append(" left join (SELECT  [Td].FItemID, [Td].FDate, [Td].FMoney as FQty, [Td].FPersonID, " + str5 + " as FEmpID, [Td].FETypeID, [Td].FBak,Td.FSupplyID,");
                    strSql.Append(" [Td].FEntryID, [Td].FTranType, [Td].FInterID , [Td].FOrgFNumber,[Td].FTransName as FROrderFrom, [Td].FindexOut,[Td].FSourceTranType");
                    strSql.Append(" FROM   dbAccess.dbo.t_PickingDetail AS [Td]");
                    strSql.Append(" WHERE (Td.FSourceTranType=-1 or Td.FTranType=108) and  ([Td].[FDate]>= '" + BeginDate + "' and [Td].[FDate]<='" + EndDate + "') and Td.FTran_Type=160 and FKTypeid " + KTypeID_ + "  ");
                    strSql.Append(" and td.FbHadOut='True' and Td.FEmpID=0 and Td.FPersonID<>0 and Td.FIndexOut=1 and Td.FCheckID<>0" + ETypeID + count_1 + " ) as Md on FItemID='" + BTypeID_ + "' and  Md.FSupplyID= Dt.FItemID ");
                    strSql.Append(" left join t_Item as pn on pn.FNumber=Md.Fname group by  Md.FNumber,Md.FName,Md.FModel,Sn.FName,Md.FItemID,pn.FName,");
                    strSql.Append(" Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,Md.FROrderFrom");

                    // The second part reads tLongOrder rows and must list the same columns, in the
                    // same order, as the picking-detail part above.
                    strSql.Append(" union all ");
                    strSql.Append(" select Md.FNumber,Md.FName,Sn.FName as FName_Supplier,Md.FModel,Md.FItemID,pn.FName as FName_pn,  ");
                    // isnull turns the sum into 0 for a group whose FAmountTax values are all
                    // null, such as a group with no matched Md rows.
                    strSql.Append(" Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,Md.FAmountTaxIn,Md.FAmountTaxIn1,isnull(Sum(Md.FAmountTax),0) as FAmountTax,Md.FROrderFrom from(Select Dt.FNumber,Dt.FName,Dt.FItemID,Dt.FModel,Ma.FName as FName_Supplier,Dt.FStandardCost,Dt.FStandardSell,Dt.FPurchaseCost, ");
                    strSql.Append(" Dt.FNumFName,Dt.FBarCode,Dt.FTypeID,Dt.FClientID,Dt.FSortID,Dt.FRemark,Dt.FAmountTaxIn1,Dt.FAmountTaxIn, sum(Dt.FAmountTax) as FAmountTax,Dt.FROrderFrom from(");
                    strSql.Append(" Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                    strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FAmountTaxIn1 as FAmountTaxIn1,c.FAmountTaxIn as FAmountTaxIn,0 as FAmountTax," + BTypeID_ + " as FROrderFrom from (");
                    strSql.Append(" Select c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost, ");
                    strSql.Append(" c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,(case when c.FROrderFrom='编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn1,(case when c.FROrderFrom<>'编辑器录入' then sum(c.FQty) else 0 end) as FAmountTaxIn" + count + "  ");
                    strSql.Append(" from(Select FNumber,FName,FItemID,FModel,FSupplyID,FStandardCost,FStandardSell,FPurchaseCost, ");
                    strSql.Append(" FNumFName,FBarCode,FTypeID,FClientID,FSortID,FRemark from t_Item   where Fitemid in (SELECT  FitemID FROM   t_Item   WHERE   " + str8 + ")) c ");
                    // FQty is FRedeemed divided by FBrNo, and the same row set requires FBrNo<>0.
                    // FAuxpriceR_P becomes FPersonID and FONumber becomes FSupplyID.
                    strSql.Append(" left join (SELECT  [Td].FInterID,[Td].FItemID, [Td].FDate, [Td].FRedeemed/Td.FBrNo as FQty, [Td].FAuxpriceR_P as FPersonID, " + str5 + " as FEmpID, '3' FETypeID, '' as FBak,Td.FONumber as FSupplyID, [Td].FEntryID, [Td].FTranType, [Td].FInterID , '' as FOrgFNumber,case when [Td].FBillNo=0 then '编辑器录入'  else '销售单' end as FROrderFrom, [Td].FIndexOut,'-3' as FSourceTranType ");
                    strSql.Append(" FROM  dbAccess.dbo.tLongOrder AS [Td] left join t_Item as IT1 on [Td].FOrderNoSN=it1.FItemID ");
                    // Here KTypeID_ follows "FDeptID=" directly, so for these editions it is a
                    // bare value rather than an operator fragment.
                    strSql.Append(" WHERE (Td.FTranType=103 or Td.FTranType=106) and Td.FAuxPricePayed = 1 and [Td].FDate between '" + BeginDate + "' and '" + EndDate + "' and Td. FBrNo<>0 AND [Td].FIndexOut=1 and [Td].FDeptID=" + KTypeID_ + "");
                    strSql.Append(" and [FTran_Type] = '2'");
                    // Fyear must equal the current year of the database server clock, and
                    // FAuxpriceR_P must be 1.
                    strSql.Append(" and Td.Fyear=year(GETDATE())  and Td.FAuxpriceR_P = 1 " + ETypeID + count_1 + ") a on a.FItemID=c.FItemID ");
                    strSql.Append(" group by c.FNumber,c.FName,c.FItemID,c.FModel,c.FSupplyID,c.FStandardCost,c.FStandardSell,c.FPurchaseCost,c.FNumFName,c.FBarCode,c.FTypeID,c.FClientID,c.FSortID,c.FRemark,c.FROrderFrom ) Dt ");

                    strSql.Append(" left join (SELECT  [Td].FInterID,[Td].FItemID, [Td].FDate, [Td].FRedeemed/Td.FBrNo as FQty, [Td].FAuxpriceR_P as FPersonID, " + str5 + " as FEmpID, '3' FETypeID, '' as FBak,Td.FOrderNoSn as FSupplyID,[Td].FEntryID, [Td].FTranType, [Td].FInterID, '' FOrgFNumber,");
                    strSql.Append(" case when [Td].FBillNo=0 then '编辑器录入'  else '销售单' end as FROrderFrom,[Td].FIndexOut,'-3' as FSourceTranType ");
                    strSql.Append(" FROM   dbAccess.dbo.tLongOrder AS [Td] left join t_Item as IT1 on [Td].FOrderNoSN=it1.FItemID");
                    strSql.Append(" WHERE (Td.FTranType=103 or Td.FTranType=106) and Td.FAuxPricePayed = 1 and [Td].FDate between '" + BeginDate + "' and '" + EndDate + "' and Td. FBrNo<>0 AND [Td].FIndexOut=1 and [Td].FDeptID=" + KTypeID_ + "");
                    // Md is matched on the quoted BTypeID_ and on Md.FSupplyID, which here comes
                    // from FOrderNoSn, against Dt.FItemID.
                    strSql.Append(" and [FTran_Type] = '2' and Td.Fyear=year(GETDATE())   and Td.FAuxpriceR_P = 1 " + ETypeID + count_1 + ") as Md on FItemID='" + BTypeID_ + "' and  Md.FSourceInterID = Dt.FineterId and Md.FSupplyID= Dt.FItemID ");
                    strSql.Append(" left join t_Item as pn on pn.FNumber=Md.Fname  group by  Md.FNumber,Md.FName,Md.FModel,Sn.FName,Md.FItemID,pn.FName,");
                    strSql.Append(" Md.FStandardCost,Md.FStandardSell,Md.FPurchaseCost,Md.FNumFName,Md.FBarCode,Md.FTypeID,Md.FRemark,Md.FAmountTaxIn,Md.FAmountTaxIn1,Md.FROrderFrom  ");
                    strSql.Append(" ) Dt  ");
                    // This sort applies to the whole wrapped union rather than to either part
                    // alone.
                    strSql.Append(" order by Dt.FName ");
                    #endregion
                    break;
                #endregion
            }
            // The finished text and the empty table go to stock.sql_table, and the table it
            // returns becomes the result. When neither switch matched EditionName, the text passed
            // is empty.
            dt = stock.sql_table(strSql.ToString(), dt);
            return dt;
        }
        #endregion
    }
}
