/*
 * Builds and runs SQL Server report queries that total sales bill lines (T_BillData joined to
 * T_Bill and T_Materiel) over a yyyymmdd date range. Each public method picks a query shape by
 * EditionName. It turns the caller's user, stock and product-type arguments into SQL fragments,
 * joins them with the filter values passed through SafeSql, and hands the finished text to the
 * supplied DbHelperSQL's sql_table. GetStockList totals per stock, GetList totals per product, and
 * GetListNew totals per bill and product. Every call builds its own StringBuilder and keeps
 * nothing afterwards.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// Holds no fields; each method works only from its arguments and locals.
    /// </summary>
    public class GetPTypeSaleReport
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, for example
        /// ab'c becomes ab''c. A null value becomes the empty string, which inside like '%...%'
        /// matches any non-null column.
        /// </summary>
        private static string SafeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取填量售货汇总
        /// </summary>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="KTypeID_"></param>
        /// <param name="PTypeID_"></param>
        /// <param name="ETypeID"></param>
        /// <param name="BTypeID_"></param>
        /// <param name="j"></param>
        /// <returns></returns>
        public DataTable GetStockList(string EditionName, Maticsoft.DBUtility.DbHelperSQL stock, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, int j, string UserId, string Num, string BNum, string DTypeID_, string ENum, string KNum)
        {
            // Returns one row per T_Stock row with AccID from 1 to 1000, left-joined to that
            // stock's summed Quantity, FQuantity and Amount for bills in the date range. Stocks
            // with no matching bills still appear, with null totals. BeginDate and EndDate must be
            // yyyymmdd strings because they are compared as text against the bill date reformatted
            // that way.
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            string UserJoin = "";
            string UserWhere = "";
            string StockJoin = "";
            string StockWhere = "";
            string TypeID = "";
            // Only these edition names build a query; any other EditionName leaves strSql empty,
            // and that empty text is still passed to sql_table.
            switch (EditionName)
            {
                case "Stand":
                case "MS":
                case "MSuper":
                case "MBuild":
                case "MQ3":
                case "MQ6":
                    // With no KTypeID_, the "or j=0" alternatives below become always true, so the
                    // edition-name filter on stocks and bills is dropped.
                    if (KTypeID_ == "") j = 0;
                    // The user's stock restriction is skipped when UserId is empty or KNum is "1".
                    // Otherwise StockJoin keeps only stocks listed for any user in T_UserStock,
                    // and StockWhere, applied to the outer result, narrows that to stocks listed
                    // for this UserId.
                    if (UserId != "")
                    {
                        if (KNum == "1")
                        {
                            StockJoin = StockJoin + " ";
                        }
                        else
                        {
                            StockJoin = StockJoin + " and T_Stock.StockID in (select StockID From T_UserStock)";
                            StockWhere = StockWhere + " and t.StockID in (select StockID From T_UserStock where UserId='" + SafeSql(UserId) + "')";
                        }
                    }
                    // STypeID_ is a comma-separated list of product type IDs matched against
                    // T_Bill.PTypeID. A null value throws on ToString, and an empty or blank one
                    // yields the no-op " and (1=1) ".
                    if (STypeID_.ToString().Trim() == "")
                    {
                        TypeID = " and (1=1) ";
                    }
                    else
                    {
                        string[] TypeID2 = STypeID_.Split(',');
                        if (TypeID2.Length == 1)
                        {
                            TypeID = @" and (T_Bill.PTypeID='" + SafeSql(STypeID_) + "') ";
                        }
                        else
                        {
                            // Builds one parenthesised OR group: "a,b,c" gives and
                            // ((T_Bill.PTypeID='a') or (T_Bill.PTypeID='b') or
                            // (T_Bill.PTypeID='c')). The first item opens the outer parenthesis
                            // and the last closes it, which is why the single-item case is handled
                            // apart. A trailing comma adds an item that matches an empty PTypeID.
                            for (int a = 0; a < TypeID2.Length; a++)
                            {
                                if (a == 0)
                                {
                                    TypeID = TypeID + @" and ((T_Bill.PTypeID='" + SafeSql(TypeID2[a]) + "') ";
                                }
                                else if (a == TypeID2.Length - 1)
                                {
                                    TypeID = TypeID + @" or (T_Bill.PTypeID='" + SafeSql(TypeID2[a]) + "')) ";
                                }
                                else
                                {
                                    TypeID = TypeID + @" or (T_Bill.PTypeID='" + SafeSql(TypeID2[a]) + "') ";
                                }
                            }
                        }
                    }
                    strSql.Append("select * from (");
                    strSql.Append(" select T_Stock.StockID,T_Stock.StockName,T_Stock.WareType,T_Stock.SEditionName from [T_Stock] where T_Stock.AccID>0 and T_Stock.AccID<1001" + StockJoin + " ");
                    // j is written into the SQL as a number. With j=1 and KTypeID_ "X" this reads
                    // (T_Stock.SEditionName like '%X%' or 1=0), a real filter, while j=0 makes it
                    // always true.
                    strSql.Append(" and (T_Stock.SEditionName like '%" + SafeSql(KTypeID_) + "%' or " + j + "=0)) t");
                    // The subquery groups bill lines by T_Bill.STypeID, so each stock gets at most
                    // one totals row to join on t.StockID. isnull covers null sums inside a group,
                    // not stocks without bills, which get nulls from the left join.
                    strSql.Append(" left join (select T_Bill.STypeID,isnull(sum(T_BillData.Quantity),0) Qua,isnull(sum(T_BillData.FQuantity),0) FQua,");
                    strSql.Append("isnull(sum(T_BillData.Amount),0) Amount from [T_BillData]");
                    strSql.Append(" inner join [T_Bill] on T_BillData.BillNumber = T_Bill.BillNumber");
                    strSql.Append(" inner join [T_Materiel] on T_Materiel.PTypeID = T_Bill.PTypeID");
                    strSql.Append(" inner join [T_BillType] on T_Bill.ETypeID = T_BillType.ETypeID");
                    // CONVERT style 120 renders the bill date as yyyy-mm-dd and REPLACE strips the
                    // dashes, so the comparison is between yyyymmdd texts and includes both ends.
                    // The time part is dropped, so every bill on EndDate counts.
                    strSql.Append(" where REPLACE(CONVERT(varchar(10), T_Bill.Date,120 ),'-','')>='" + SafeSql(BeginDate) + "' and REPLACE(CONVERT(varchar(10), T_Bill.Date,120 ),'-','')<='" + SafeSql(EndDate) + "' " + TypeID);
                    // Product name and business type are substring matches, while ETypeID must
                    // match exactly.
                    strSql.Append(" and T_Bill.BTypeID like '%" + SafeSql(BTypeID_) + "%' and T_Materiel.PFullName like '%" + SafeSql(PTypeID_) + "%' and T_Bill.ETypeID='" + SafeSql(ETypeID) + "' ");
                    strSql.Append(" and (T_Bill.SEditionName like '%" + SafeSql(KTypeID_) + "%' or " + j + "=0) group by T_Bill.STypeID) b on t.StockID=b.STypeID");
                    // The outer filter keeps stocks whose edition name or stock name contains
                    // KTypeID_. It does not depend on j, and an empty KTypeID_ still drops stocks
                    // where both columns are null.
                    strSql.Append(" where (t.SEditionName like '%" + SafeSql(KTypeID_) + "%' or t.StockName like '%" + SafeSql(KTypeID_) + "%')" + StockWhere);
                    strSql.Append(" order by t.StockID");
                    break;
                case "MPOS":
                case "MPOS云标准版":
                case "MPOS云标准版加强":
                case "MPOS云旗舰版":
                case "MPOS商超版":
                    // StoreJoin and StoreWhere restrict the bill totals, not the stock list, to
                    // this user's stocks.
                    string StoreJoin = "";
                    string StoreWhere = "";
                    if (KTypeID_ == "") j = 0;
                    // Setting Num, BNum or KNum to "1" switches off one user restriction each: Num
                    // for product categories via T_UserType, BNum for business types via
                    // T_UserBType, KNum for stocks via T_UserStock. Every restriction that stays
                    // on adds both an inner join and a UserId condition, so UserJoin and UserWhere
                    // change together.
                    if (UserId == "")
                    {
                        UserJoin = " ";
                        UserWhere = "";
                    }
                    else
                    {
                        if (Num == "1")
                        {
                            UserJoin = UserJoin + "";
                        }
                        else
                        {
                            UserJoin = UserJoin + " inner join [T_UserType] on T_UserType.TypeNumber = T_Materiel.TypeNumber";
                            UserWhere = UserWhere + " and T_UserType.UserId='" + SafeSql(UserId) + "'";
                        }
                        if (BNum == "1")
                        {
                            UserJoin = UserJoin + " ";
                        }
                        else
                        {
                            UserJoin = UserJoin + " inner join [T_UserBType] on T_UserBType.BTypeID = T_Bill.BTypeID";
                            UserWhere = UserWhere + " and T_UserBType.UserId='" + SafeSql(UserId) + "'";
                        }
                        if (KNum == "1")
                        {
                            StockJoin = StockJoin + " ";
                            StoreJoin = " ";
                        }
                        else
                        {
                            StockJoin = StockJoin + " and T_Stock.StockID in (select StockID From T_UserStock)";
                            StockWhere = StockWhere + " and t.StockID in (select StockID From T_UserStock where UserId='" + SafeSql(UserId) + "')";
                            StoreJoin = " inner join [T_UserStock] on T_UserStock.StockID = T_Bill.STypeID";
                            StoreWhere = " and T_UserStock.UserId='" + SafeSql(UserId) + "'";
                        }
                    }
                    if (STypeID_.ToString().Trim() == "")
                    {
                        TypeID = " and (1=1) ";
                    }
                    else
                    {
                        string[] TypeID2 = STypeID_.Split(',');
                        if (TypeID2.Length == 1)
                        {
                            TypeID = @" and (T_Bill.PTypeID='" + SafeSql(STypeID_) + "') ";
                        }
                        else
                        {
                            for (int a = 0; a < TypeID2.Length; a++)
                            {
                                if (a == 0)
                                {
                                    TypeID = TypeID + @" and ((T_Bill.PTypeID='" + SafeSql(TypeID2[a]) + "') ";
                                }
                                else if (a == TypeID2.Length - 1)
                                {
                                    TypeID = TypeID + @" or (T_Bill.PTypeID='" + SafeSql(TypeID2[a]) + "')) ";
                                }
                                else
                                {
                                    TypeID = TypeID + @" or (T_Bill.PTypeID='" + SafeSql(TypeID2[a]) + "') ";
                                }
                            }
                        }
                    }
                    strSql.Append("select * from (");
                    strSql.Append(" select T_Stock.StockID,T_Stock.StockName,T_Stock.WareType,T_Stock.SEditionName from [T_Stock] where T_Stock.AccID>0 and T_Stock.AccID<1001" + StockJoin + " ");
                    strSql.Append(" and (T_Stock.SEditionName like '%" + SafeSql(KTypeID_) + "%' or " + j + "=0)) t");
                    // This edition also returns the discount quantity total DQua.
                    strSql.Append(" left join (select T_Bill.STypeID,isnull(sum(T_BillData.Quantity),0) Qua,isnull(sum(T_BillData.FQuantity),0) FQua,isnull(sum(T_BillData.DiscountQuantity),0) DQua,isnull(sum(T_BillData.Amount),0) Amount from [T_BillData]");
                    // The subquery inner-joins T_Ware, T_BusinessType and T_BillOrder, so bills
                    // without a matching row in any of them are left out of the totals. T_KeyType
                    // is a left join and removes nothing.
                    strSql.Append(" inner join [T_Bill] on T_BillData.BillNumber = T_Bill.BillNumber" + StoreJoin);
                    strSql.Append(" inner join [T_Materiel] on T_Materiel.PTypeID = T_Bill.PTypeID");
                    strSql.Append(" inner join [T_Ware] on T_Bill.WareID = T_Ware.WareID");
                    strSql.Append(" inner join [T_BillType] on T_Bill.ETypeID = T_BillType.ETypeID");
                    strSql.Append(" inner join [T_BusinessType] on T_BusinessType.BTypeID = T_Bill.BTypeID");
                    strSql.Append(" left outer join [T_KeyType] on T_KeyType.TypeNumber = T_Bill.KeyNumber");
                    strSql.Append(" inner join [T_BillOrder] on T_BillOrder.AccID = T_Bill.DeptID" + UserJoin);
                    strSql.Append(" where REPLACE(CONVERT(varchar(10), T_Bill.Date,120 ),'-','')>='" + SafeSql(BeginDate) + "' and REPLACE(CONVERT(varchar(10), T_Bill.Date,120 ),'-','')<='" + SafeSql(EndDate) + "' " + UserWhere + StoreWhere);
                    strSql.Append(" and T_Bill.BTypeID like '%" + SafeSql(BTypeID_) + "%' and T_Materiel.PFullName like '%" + SafeSql(PTypeID_) + "%' and T_Bill.ETypeID='" + SafeSql(ETypeID) + "' " + TypeID);
                    // Only bills whose State is 0, 10 or 100 are counted.
                    strSql.Append(" and ((T_Bill.State=0) or (T_Bill.State=10) or (T_Bill.State=100))");
                    // Bills are counted only when their T_Ware row has AccID from 1 to 1000.
                    strSql.Append(" and T_Ware.AccID>0 and T_Ware.AccID<1001");
                    strSql.Append(" and (T_Bill.SEditionName like '%" + SafeSql(KTypeID_) + "%' or " + j + "=0) group by T_Bill.STypeID) b on t.StockID=b.STypeID");
                    strSql.Append(" where (t.SEditionName like '%" + SafeSql(KTypeID_) + "%' or t.StockName like '%" + SafeSql(KTypeID_) + "%')" + StockWhere);
                    strSql.Append(" order by t.StockID");
                    break;
            }

            // The finished text goes to the caller's DbHelperSQL, and the table it returns is the
            // method's result.
            dt = stock.sql_table(strSql.ToString(), dt);
            return dt;
        }
        /// <summary>
        /// 获取售货汇总
        /// </summary>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="KTypeID_"></param>
        /// <param name="PTypeID_"></param>
        /// <param name="ETypeID"></param>
        /// <param name="BTypeID_"></param>
        /// <param name="j"></param>
        /// <returns></returns>
        public DataTable GetList(string EditionName, Maticsoft.DBUtility.DbHelperSQL stock, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, int j, string UserId, string Num, string BNum, string DTypeID_, string ENum)
        {
            // Returns one row per product (PTypeID with its name, standard and type) for bills in
            // the yyyymmdd date range. Each row holds summed quantities and amounts, the average
            // line price and the summed discounts.
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            string UserId1 = "";
            string UserId2 = "";
            string SortName = "";
            // SortID is mapped to a label used only by the MPOS商超版PLus query, where it comes back
            // as a constant SortName column. An unknown or null SortID leaves the label empty.
            if (SortID != null)
            {
                if (SortID.ToString().Trim() == "ProviderID") SortName = "FListSort";//供货商
                else if (SortID.ToString().Trim() == "CustomerID") SortName = "BListSort";//客户
                else if (SortID.ToString().Trim() == "ProductID") SortName = "PListSort";//产品
                else if (SortID.ToString().Trim() == "Product2ID") SortName = "PType2Sort";//产品系列
                else if (SortID.ToString().Trim() == "Product3ID") SortName = "PType3Sort";//产品规格
                else if (SortID.ToString().Trim() == "MachineID") SortName = "ListSort";//机器品牌
            }
            string EmpJoin = "";
            string TypeID = "";
            switch (EditionName)
            {
                case "Stand":
                case "MS":
                case "MSuper":
                case "MBuild":
                case "MQ3":
                case "MQ6":
                    // UserId1 must be a complete predicate because it follows "where " directly;
                    // "1=1" is used when no ware restriction applies.
                    if (UserId == "")
                    {
                        UserId1 = "1=1";
                        UserId2 = "";
                    }
                    else
                    {
                        if (Num == "1") UserId1 = "1=1";
                        else UserId1 = @" T_Ware.WareID in (select WareID From T_UserWare where UserId='" + SafeSql(UserId) + "')";
                        // UserId2 is appended inside the T_BillOrder subquery below, where T_Bill
                        // refers to the outer bill row. With Num "1" only the business type is
                        // restricted. Otherwise the department's SuiteID must also be listed for
                        // this user in T_SuiteType. BNum "1" removes both conditions.
                        if (BNum == "1") UserId2 = "";
                        else if (Num == "1") UserId2 = @" and T_Bill.BTypeID in (select BTypeID From T_UserBType where UserId='" + SafeSql(UserId) + "') ";
                        else UserId2 = @" and T_BillOrder.SuiteID in (select SuiteID From T_SuiteType where UserId='" + SafeSql(UserId) + "') and T_Bill.BTypeID in (select BTypeID From T_UserBType where UserId='" + SafeSql(UserId) + "') ";
                    }
                    if (STypeID_.ToString().Trim() == "")
                    {
                        TypeID = " and (1=1) ";
                    }
                    else
                    {
                        string[] TypeID2 = STypeID_.Split(',');
                        if (TypeID2.Length == 1)
                        {
                            TypeID = @" and (T_Bill.PTypeID='" + SafeSql(STypeID_) + "') ";
                        }
                        else
                        {
                            for (int a = 0; a < TypeID2.Length; a++)
                            {
                                if (a == 0)
                                {
                                    TypeID = TypeID + @" and ((T_Bill.PTypeID='" + SafeSql(TypeID2[a]) + "') ";
                                }
                                else if (a == TypeID2.Length - 1)
                                {
                                    TypeID = TypeID + @" or (T_Bill.PTypeID='" + SafeSql(TypeID2[a]) + "')) ";
                                }
                                else
                                {
                                    TypeID = TypeID + @" or (T_Bill.PTypeID='" + SafeSql(TypeID2[a]) + "') ";
                                }
                            }
                        }
                    }
                    strSql.Append("select * from (");
                    strSql.Append("select T_Bill.PTypeID,T_Materiel.PFullName,T_Materiel.Standard,T_Materiel.Type,");
                    // isnull applies only to the discount sums; Qua, FQua, OrgAmount and Amount
                    // stay as SUM returns them.
                    strSql.Append("sum(T_BillData.Quantity) Qua,sum(T_BillData.FQuantity) FQua,isnull(sum(T_BillData.DiscountQuantity),0.0) DQua,");
                    // Price is the plain average of line prices, not Amount divided by Qua, so a
                    // line with a large quantity weighs the same as a small one.
                    strSql.Append("AVG(T_BillData.Price) Price,sum(T_BillData.OrgAmount) OrgAmount,isnull(sum(T_BillData.DiscountAmount),0) DisAmount,sum(T_BillData.Amount) Amount");
                    strSql.Append(" from [T_BillData] inner join [T_Bill] on T_BillData.BillNumber = T_Bill.BillNumber inner join [T_Materiel] on T_Materiel.PTypeID = T_Bill.PTypeID inner join [T_Ware] on T_Bill.WareID = T_Ware.WareID where " + UserId1 + " ");
                    // The same name filter appears in the WHERE, the HAVING and the outer query;
                    // only the first two can be switched off by j=0.
                    strSql.Append(" and (T_Materiel.PFullName like '%" + SafeSql(PTypeID_) + "%' or " + j + "=0)");
                    strSql.Append(" and ((T_Bill.State=0) or (T_Bill.State=10) or (T_Bill.State=100))");
                    // Bills are kept only when their DeptID is an AccID in T_BillOrder that passes
                    // the user's suite and business-type conditions.
                    strSql.Append(" and T_Bill.DeptID in (select AccID from [T_BillOrder] where (1=1) " + UserId2 + ")");
                    strSql.Append(" and T_Ware.AccID>0 and T_Ware.AccID<1001");
                    strSql.Append(" and REPLACE(CONVERT(varchar(10), T_Bill.Date,120 ),'-','')>='" + SafeSql(BeginDate) + "' and REPLACE(CONVERT(varchar(10), T_Bill.Date,120 ),'-','')<='" + SafeSql(EndDate) + "' and (T_Bill.BTypeID like '%" + SafeSql(BTypeID_) + "%') ");
                    strSql.Append(" and (T_Bill.SEditionName like '%" + SafeSql(KTypeID_) + "%') and T_Bill.ETypeID='" + SafeSql(ETypeID) + "' " + TypeID);
                    strSql.Append(" group by T_Bill.PTypeID,T_Materiel.PFullName,T_Materiel.Standard,T_Materiel.Type");
                    strSql.Append(" having (T_Materiel.PFullName like '%" + SafeSql(PTypeID_) + "%' or " + j + "=0)");
                    strSql.Append(") t");
                    // This outer filter ignores j and also accepts a match on Standard. With j
                    // nonzero, the inner filters have already required the name, so this adds
                    // nothing for those rows. With PTypeID_ empty, it still drops rows whose name
                    // and standard are both null.
                    strSql.Append(" where (t.PFullName like '%" + SafeSql(PTypeID_) + "%' or t.Standard like '%" + SafeSql(PTypeID_) + "%') order by t.PTypeID");
                    break;
                case "MPOS":
                case "MPOS云标准版":
                case "MPOS云标准版加强":
                case "MPOS云旗舰版":
                case "MPOS商超版":
                    if (UserId == "")
                    {
                        UserId1 = "1=1";
                        UserId2 = "";
                    }
                    else
                    {
                        if (Num == "1") UserId1 = "1=1";
                        else UserId1 = @" T_Ware.WareID in (select WareID From T_UserWare where UserId='" + SafeSql(UserId) + "')";
                        if (BNum == "1") UserId2 = "";
                        else if (Num == "1") UserId2 = @" and T_Bill.BTypeID in (select BTypeID From T_UserBType where UserId='" + SafeSql(UserId) + "') ";
                        else UserId2 = @" and T_BillOrder.SuiteID in (select SuiteID From T_SuiteType where UserId='" + SafeSql(UserId) + "') and T_Bill.BTypeID in (select BTypeID From T_UserBType where UserId='" + SafeSql(UserId) + "') ";
                    }
                    if (STypeID_.ToString().Trim() == "")
                    {
                        TypeID = " and (1=1) ";
                    }
                    else
                    {
                        string[] TypeID2 = STypeID_.Split(',');
                        if (TypeID2.Length == 1)
                        {
                            TypeID = @" and (T_Bill.PTypeID='" + SafeSql(STypeID_) + "') ";
                        }
                        else
                        {
                            for (int a = 0; a < TypeID2.Length; a++)
                            {
                                if (a == 0)
                                {
                                    TypeID = TypeID + @" and ((T_Bill.PTypeID='" + SafeSql(TypeID2[a]) + "') ";
                                }
                                else if (a == TypeID2.Length - 1)
                                {
                                    TypeID = TypeID + @" or (T_Bill.PTypeID='" + SafeSql(TypeID2[a]) + "')) ";
                                }
                                else
                                {
                                    TypeID = TypeID + @" or (T_Bill.PTypeID='" + SafeSql(TypeID2[a]) + "') ";
                                }
                            }
                        }
                    }
                    strSql.Append("select * from (");
                    strSql.Append("select T_Bill.PTypeID,T_Materiel.PFullName,T_Materiel.Standard,T_Materiel.Type,");
                    strSql.Append("sum(T_BillData.Quantity) Qua,sum(T_BillData.FQuantity) FQua,isnull(sum(T_BillData.DiscountQuantity),0.0) DQua,");
                    strSql.Append("AVG(T_BillData.Price) Price,sum(T_BillData.OrgAmount) OrgAmount,isnull(sum(T_BillData.DiscountAmount),0) DisAmount,sum(T_BillData.Amount) Amount");
                    // This edition also inner-joins T_Stock, so bills whose STypeID has no T_Stock
                    // row are left out.
                    strSql.Append(" from [T_BillData] inner join [T_Bill] on T_BillData.BillNumber = T_Bill.BillNumber inner join [T_Materiel] on T_Materiel.PTypeID = T_Bill.PTypeID inner join [T_Ware] on T_Bill.WareID = T_Ware.WareID inner join [T_Stock] on T_Stock.StockID = T_Bill.STypeID where " + UserId1 + " ");
                    strSql.Append(" and (T_Materiel.PFullName like '%" + SafeSql(PTypeID_) + "%' or " + j + "=0)");
                    strSql.Append(" and ((T_Bill.State=0) or (T_Bill.State=10) or (T_Bill.State=100))");
                    strSql.Append(" and T_Bill.DeptID in (select AccID from [T_BillOrder] where (1=1) " + UserId2 + ")");
                    // TypeID is added here rather than after the ETypeID test. All conditions are
                    // ANDed, so its place does not change the result.
                    strSql.Append(" and T_Ware.AccID>0 and T_Ware.AccID<1001" + TypeID);
                    strSql.Append(" and REPLACE(CONVERT(varchar(10), T_Bill.Date,120 ),'-','')>='" + SafeSql(BeginDate) + "' and REPLACE(CONVERT(varchar(10), T_Bill.Date,120 ),'-','')<='" + SafeSql(EndDate) + "' and (T_Bill.BTypeID like '%" + SafeSql(BTypeID_) + "%') ");
                    strSql.Append(" and (T_Bill.SEditionName like '%" + SafeSql(KTypeID_) + "%') and T_Bill.ETypeID='" + SafeSql(ETypeID) + "' ");
                    strSql.Append(" group by T_Bill.PTypeID,T_Materiel.PFullName,T_Materiel.Standard,T_Materiel.Type");
                    // Products whose summed quantity is exactly zero are dropped. The outer filter
                    // below tests Type instead of Standard.
                    strSql.Append(" having (T_Materiel.PFullName like '%" + SafeSql(PTypeID_) + "%' or " + j + "=0) and sum(T_BillData.Quantity)<>0");
                    strSql.Append(") t");
                    strSql.Append(" where (t.PFullName like '%" + SafeSql(PTypeID_) + "%' or t.Type like '%" + SafeSql(PTypeID_) + "%') order by t.PTypeID");
                    break;
                case "MPOS商超版PLus":
                    // WareWhere repeats the ware restriction on T_Bill.WareID. Like UserId2, it is
                    // placed straight after UserId1 in the WHERE, so each must start with " and"
                    // or be blank.
                    string WareWhere = "";
                    if (UserId == "")
                    {
                        UserId1 = "1=1";
                        UserId2 = " ";
                    }
                    else
                    {
                        if (Num == "1")
                        {
                            UserId1 = "1=1";
                        }
                        else
                        {
                            UserId1 = @" T_Ware.WareID in (select WareID From T_UserWare where UserId='" + SafeSql(UserId) + "')";
                            WareWhere = @" and T_Bill.WareID in (select WareID From T_UserWare where UserId='" + SafeSql(UserId) + "') ";
                        }
                        if (BNum == "1") UserId2 = " ";
                        else if (Num == "1") UserId2 = @" and T_Bill.BTypeID in (select BTypeID From T_UserBType where UserId='" + SafeSql(UserId) + "') ";
                        else UserId2 = @" and T_BillOrder.SuiteID in (select SuiteID From T_SuiteType where UserId='" + SafeSql(UserId) + "') and T_Bill.BTypeID in (select BTypeID From T_UserBType where UserId='" + SafeSql(UserId) + "') ";
                        // With ENum other than "1", the inner join on this user's distinct EmpIDs
                        // from T_EmployeeType keeps only bills whose EmpID is listed for the user.
                        // DISTINCT stops one employee listed twice from doubling the sums.
                        if (ENum == "1") EmpJoin = "";
                        else EmpJoin = " inner join (select distinct EmpID from [T_EmployeeType] where UserId='" + SafeSql(UserId) + "') E on E.EmpID = T_Bill.EmpID";
                    }
                    // Placeholders: {0} and {1} are the yyyymmdd dates, {2} product name, {3}
                    // business type, {4} edition name, {5} ETypeID, {6} department ID, {7}
                    // UserId1, {8} WareWhere, {9} SortName, {10} UserId2, {11} EmpJoin, {12} j.
                    // Only bills with State 100 count. UserId2 may name T_BillOrder.SuiteID here
                    // because T_BillOrder is inner-joined in this query. Braces inside the
                    // argument values are not read as placeholders.
                    strSql.AppendFormat("select * from (select T_Bill.PTypeID,T_Materiel.PFullName,'{9}' as SortName,sum(T_BillData.Quantity) Qua,sum(T_BillData.FQuantity) FQua,sum(T_BillData.Amount) Amount"
                        + " from [T_BillData] inner join [T_Bill] on T_BillData.BillNumber = T_Bill.BillNumber inner join [T_Materiel] on T_Materiel.PTypeID = T_Bill.PTypeID inner join [T_Ware] on T_Bill.WareID = T_Ware.WareID inner join [T_BillOrder] on T_BillOrder.AccID = T_Bill.DeptID{11}"
                        + " where {7}{8}{10} and REPLACE(CONVERT(varchar(10), T_Bill.Date,120 ),'-','')>='{0}' and REPLACE(CONVERT(varchar(10), T_Bill.Date,120 ),'-','')<='{1}'"
                        + " and (T_Materiel.PFullName like '%{2}%' or {12}=0) and T_Bill.BTypeID like '%{3}%' and (T_Bill.SEditionName like '%{4}%' or {12}=0) and T_Bill.ETypeID='{5}' and T_Bill.DeptID like '%{6}%' and T_Bill.State=100"
                        + " group by T_Bill.PTypeID,T_Materiel.PFullName) t order by t.PTypeID",
                        SafeSql(BeginDate), SafeSql(EndDate), SafeSql(PTypeID_), SafeSql(BTypeID_), SafeSql(KTypeID_), SafeSql(ETypeID), SafeSql(DTypeID_), UserId1, WareWhere, SafeSql(SortName), UserId2, EmpJoin, j);
                    break;
            }

            // An EditionName matching none of the three cases sends empty text.
            dt = stock.sql_table(strSql.ToString(), dt);
            return dt;
        }

        /// <summary>
        /// Returns one row per bill and product, for edition MPOS商超版PLus only. Each row carries
        /// ware, stock, department and business type names, with summed quantities, discount
        /// quantity and amount. Any other EditionName builds no query and sends empty text.
        /// </summary>
        public DataTable GetListNew(string EditionName, Maticsoft.DBUtility.DbHelperSQL stock, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, int j, string UserId, string Num, string BNum, string DTypeID_, string ENum)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            string UserId1 = "";
            string UserId2 = "";
            string EmpJoin = "";
            string EmpWhere = "";
            string WareWhere = "";
            switch (EditionName)
            {
                case "MPOS商超版PLus":
                    if (UserId == "")
                    {
                        UserId1 = "1=1";
                        UserId2 = "";
                    }
                    else
                    {
                        if (Num == "1")
                        {
                            UserId1 = "1=1";
                        }
                        else
                        {
                            UserId1 = @" T_Ware.WareID in (select WareID From T_UserWare where UserId='" + SafeSql(UserId) + "')";
                            WareWhere = @" and T_Bill.WareID in (select WareID From T_UserWare where UserId='" + SafeSql(UserId) + "') ";
                        }
                        if (BNum == "1") UserId2 = "";
                        else if (Num == "1") UserId2 = @" and T_Bill.BTypeID in (select BTypeID From T_UserBType where UserId='" + SafeSql(UserId) + "') ";
                        else UserId2 = @" and T_BillOrder.SuiteID in (select SuiteID From T_SuiteType where UserId='" + SafeSql(UserId) + "') and T_Bill.BTypeID in (select BTypeID From T_UserBType where UserId='" + SafeSql(UserId) + "') ";
                        if (ENum == "1")
                        {
                            EmpJoin = "";
                        }
                        else
                        {
                            // Here EmpJoin, inside the BillNumber subquery, joins against every
                            // EmpID in T_EmployeeType for any user. EmpWhere on the outer bill
                            // carries the per-user restriction.
                            EmpJoin = " inner join (select distinct EmpID from [T_EmployeeType]) E on E.EmpID = T_Bill.EmpID";
                            EmpWhere = @" and T_Bill.EmpID in (select EmpID From T_EmployeeType where UserId='" + SafeSql(UserId) + "')";
                        }
                    }
                    strSql.Append("select * from (select T_Bill.BillNumber,T_Bill.PTypeID,T_Materiel.PFullName,T_Materiel.Standard,");
                    strSql.Append("T_Ware.WareNumber,T_Ware.WareName,");
                    strSql.Append("T_Stock.StockName,T_BillOrder.DeptName,");
                    // The business type name comes from a correlated subquery, and ISNULL turns a
                    // missing T_BusinessType row into ''. T_Bill.BTypeID is in the GROUP BY so the
                    // subquery may refer to it.
                    strSql.Append("ISNULL((Select BName from T_BusinessType where T_BusinessType.BTypeID=T_Bill.BTypeID),'') BName,");
                    strSql.Append("sum(T_BillData.Quantity) Qua,sum(T_BillData.FQuantity) FQua,isnull(sum(T_BillData.DiscountQuantity),0.0) DQua,");
                    strSql.Append("sum(T_BillData.Amount) Amount from [T_BillData]");
                    // T_Stock and T_BillOrder are left joins here, so bills without a stock or
                    // department row stay in with null StockName or DeptName.
                    strSql.Append(" inner join [T_Bill] on T_BillData.BillNumber = T_Bill.BillNumber inner join [T_Materiel] on T_Materiel.PTypeID = T_Bill.PTypeID inner join [T_Ware] on T_Bill.WareID = T_Ware.WareID left join [T_Stock] on T_Stock.StockID = T_Bill.STypeID left join [T_BillOrder] on T_BillOrder.AccID = T_Bill.DeptID where " + UserId1 + " ");
                    strSql.Append(" and T_Ware.AccID>0 and T_Ware.AccID<1001");
                    strSql.Append(" and T_Bill.State=100");
                    strSql.Append(" and (T_Materiel.PFullName like '%" + SafeSql(PTypeID_) + "%' or " + j + "=0)");
                    // The subquery keeps bills whose department passes UserId2, whose employee is
                    // in T_EmployeeType when EmpJoin is set, and whose product name contains
                    // PTypeID_. This name test is not switched off by j.
                    strSql.Append(" and T_Bill.BillNumber in (select T_Bill.BillNumber from [T_Bill]" + EmpJoin + " inner join [T_BillOrder] on T_BillOrder.AccID = T_Bill.DeptID where (1=1) " + UserId2 + " and T_Bill.PTypeID in (select PTypeID from T_Materiel where PFullName like '%" + SafeSql(PTypeID_) + "%'))");
                    strSql.Append(" " + EmpWhere);
                    strSql.Append(" and REPLACE(CONVERT(varchar(10), T_Bill.Date,120 ),'-','')>='" + SafeSql(BeginDate) + "' and REPLACE(CONVERT(varchar(10), T_Bill.Date,120 ),'-','')<='" + SafeSql(EndDate) + "' and (T_Bill.BTypeID like '%" + SafeSql(BTypeID_) + "%') ");
                    // DeptID only has to contain DTypeID_, so "5" matches department IDs 5, 15 and
                    // 50.
                    strSql.Append(" and (T_Bill.SEditionName like '%" + SafeSql(KTypeID_) + "%') and T_Bill.ETypeID='" + SafeSql(ETypeID) + "' and (T_Bill.DeptID like '%" + SafeSql(DTypeID_) + "%')");
                    // Grouping by BillNumber makes the sums per bill rather than per product over
                    // the whole period.
                    strSql.Append(" group by T_Bill.BillNumber,T_Bill.PTypeID,T_Materiel.PFullName,T_Materiel.Standard,T_Ware.WareNumber,T_Ware.WareName,T_Stock.StockName,T_BillOrder.DeptName,T_Bill.BTypeID");
                    strSql.Append(" having (T_Materiel.PFullName like '%" + SafeSql(PTypeID_) + "%' or " + j + "=0)");
                    strSql.Append(" ) t");
                    strSql.Append(" where (t.PFullName like '%" + SafeSql(PTypeID_) + "%' or " + j + "=0)");
                    strSql.Append(" order by t.BillNumber");
                    strSql.Append(" ");
                    strSql.Append(" --" + SafeSql(PTypeID_).Replace("\r", " ").Replace("\n", " ") + " " + SafeSql(PTypeID_).Replace("\r", " ").Replace("\n", " ") + WareWhere.Replace("\r", " ").Replace("\n", " "));
                    break;
            }

            dt = stock.sql_table(strSql.ToString(), dt);
            return dt;
        }
    }
}
