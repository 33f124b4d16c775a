/*
 * Builds one SQL query text for a stock summary report, runs it through the supplied DbHelperSQL
 * and returns the first result table. GetList first turns the sort code into an ORDER BY clause.
 * It then picks a query shape from the edition name and adds filters from the product, warehouse,
 * second warehouse and login arguments. SqlValue and SqlName prepare caller values before they are
 * pasted into that text. The editions return different column sets, so code that reads columns by
 * name has to expect the shape of the edition it asked for.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// Holds no fields, so each GetList call builds its query from scratch and calls can share one
    /// instance.
    /// </summary>
    public class GetXNStockAreaReport
    {
        /// <summary>
        /// 数据列表，显示为DataGrid打印的数据列
        /// 库存汇总
        /// </summary>
        /// <param name="EditionName">数据版本</param>
        /// <param name="stock">帐套数据库</param>
        /// <returns>返回打印数据列</returns>
        public DataTable GetList(string EditionName, DbHelperSQL stock, string SortID, string STypeID_, string KTypeID_, string PTypeID_, string KNum, string PNum, string LoginID)
        {
            DataTable Datalist = new DataTable();
            StringBuilder sqlStr = new StringBuilder();
            // Stays empty when SortID is null or holds an unknown code, and then the query has no
            // ORDER BY and row order is left to the database.
            string OrderByStr = "";
            //排序类型：A==按品牌  B==按本期负责人 C==按期初负责人 D==按供应商 E==按本期仓管员 F==按期初仓管员
            if (SortID != null)
            {
                // The code is trimmed before matching, so " A " sorts by BrandName. B and C both
                // sort by loginname, and E and F both sort by KGuardName, so these pairs give the
                // same order.
                switch (SortID.ToString().Trim())
                {
                    case "A":
                        OrderByStr = " order by BrandName ";
                        break;
					case "B":
						OrderByStr = " order by loginname ";
						break;
					case "C":
						OrderByStr = " order by loginname ";
						break;
					case "D":
                        OrderByStr = " order by STypeName ";
                        break;
					case "E":
						OrderByStr = " order by KGuardName ";
						break;
					case "F":
						OrderByStr = " order by KGuardName ";
						break;
				}
            }
            #region 技新数据

            // The edition name must match a case label exactly because it is not trimmed. Each
            // label appends a complete SELECT to sqlStr.
            switch (EditionName)
            {
                case "海狮数据":
                    {
                        string LoginIDStr = "";
                        // An empty LoginID adds no guard condition, so rows are kept whatever
                        // their GuardKPype match.
                        if (LoginID == "")
                        {
                            LoginIDStr = "";
                        }
                        else
                        {
                            // When KNum or PNum is "A", only the A-prefixed guard column is
                            // tested. Otherwise a row passes if either the A or the B column for
                            // this login equals 1.
                            if (KNum == "A")
                            {

                                // The login becomes part of a column name, not a quoted value.
                                // SqlName removes every non-word character, so a login of "u-07"
                                // yields the condition gk.Au07 = 1.
                                LoginIDStr = " and (gk.A" + SqlName(LoginID) + " = 1) ";
                            }
                            else if (PNum == "A")
                            {
                                LoginIDStr = " and (gk.A" + SqlName(LoginID) + " = 1) ";
                            }
                            else
                            {
                                LoginIDStr = " and (gk.A" + SqlName(LoginID) + " = 1 or gk.B" + SqlName(LoginID) + " = 1) ";
                            }
                        }



                        // ATemp and atemp1 are constant zero columns of bit and decimal(18,2)
                        // type, present in every row whatever the data.
                        sqlStr.Append(" select cast(0 as bit) ATemp,cast(0 as decimal(18,  2)) atemp1,  pd.BrandName,   pd.ptypeid,pd.keyid pkeyid ");
                        sqlStr.Append(" ,pd.PTypeName,pd.PNumber,pd.Model,pd.Color,pd.unit,pd.ptypeid,ISNULL(LoginName,'无仓管')LoginName,isnull(kg.k3msg,'') msg,isnull(kg.k1,'') K1, ");
                        // PCost, PTaxCost, KPrice and KTaxPrice each come from the Book row with
                        // the highest autoid for this product where book is 'P', so they reflect
                        // the most recently inserted purchase entry.
                        sqlStr.Append(" (select top 1 PCost from Book where ptypeid= indetail.ptypeid and book='P' order by autoid desc ");
                        // Quantity adds up state 1 goodsstock rows for the same product and the
                        // same warehouse as the joined stock row. ISNULL turns "no rows" into 0.
                        sqlStr.Append(" )PCost,ISNULL((select sum(Quantity) from goodsstock where ");
                        sqlStr.Append("ptypeid=indetail.ptypeid and ktypeid=indetail.ktypeid and state = 1),0)Quantity, ");
                        sqlStr.Append("(select top 1 PTaxCost from Book where ptypeid= indetail.ptypeid and book='P' order by autoid desc ");
                        sqlStr.Append(")PTaxCost,kt.fullname KTypeName,st.fullname STypeName, ");
                        // Balance sums InQuantity of matching open Book rows, and coalesce counts
                        // a null BalPayFlag as 0. This sum has no ISNULL, so it is NULL when
                        // nothing matches.
                        sqlStr.Append("(select sum(InQuantity) from Book where open = 1 and BillID='B2-7' and coalesce(BalPayFlag,0)<>2 and ptypeid= indetail.ptypeid and ktypeid= indetail.ktypeid )Balance,");
                        sqlStr.Append("(select top 1 KPrice from Book where ptypeid= indetail.ptypeid and book='P' order by autoid desc");
                        sqlStr.Append(")KPrice,(select top 1 KTaxPrice from Book where ptypeid= indetail.ptypeid and book='P' order by autoid desc");
                        sqlStr.Append(")KTaxPrice,(select top 1 taxrate from ptypeset where ptypeid= indetail.ptypeid order by autoid desc");
                        sqlStr.Append(")taxrate,'' ktypepnumber,'' keyid,0 KrKPrice, 0 KrKTaxPrice,ISNULL(LimitDown,0) LimitDown,ISNULL(LimitUp,0) LimitUp from ptypeset pd");
                        sqlStr.Append(" left join stktype kt on kt.ktypeid= pd.ktypeid");
                        sqlStr.Append(" left join goodsstock indetail on pd.ptypeid= indetail.ptypeid ");
                        sqlStr.Append(" left join stktype st on st.ktypeid= pd.ktypeid");
                        // The guard table is joined on the stock row's warehouse and product
                        // without restricting the login. A test of a gk column in WHERE drops rows
                        // that found no guard match, and a product with several guard rows appears
                        // once per guard row.
                        sqlStr.Append("  left join GuardKPype gk on indetail.ktypeid = gk.lb and gk.id = indetail.ptypeid ");
                        // BrandID is cast to varchar because pd.BrandName holds the brand id as
                        // text.
                        sqlStr.Append(" LEFT JOIN BrandNature gs on cast(gs.BrandID as varchar) = pd.BrandName");
                        sqlStr.Append(" left join guardexplain kg on kg.loginID =gk.loginid ");
                        // "where 1=1" lets every optional filter below begin with "and", whether
                        // or not any filter came before it.
                        sqlStr.Append(" where 1=1 ");
                        // PTypeID_ and KTypeID_ must not be null because Trim is called on them.
                        // No wildcard is added to the product filter, so it matches exactly unless
                        // the caller passes % or _.
                        if (PTypeID_.Trim() != "")
                            sqlStr.Append(" and pd.ptypeid like '" + SqlValue(PTypeID_) + "'");
                        // In this edition the warehouse value is a prefix. It matches either
                        // warehouse ids that start with it or warehouses whose full name starts
                        // with it.
                        if (KTypeID_.Trim() != "")
                            sqlStr.Append(" and (pd.ktypeid like '" + SqlValue(KTypeID_) + "%' or pd.ktypeid in (select ktypeid from stktype where fullName like '" + SqlValue(KTypeID_) + "%')) ");
                        // The guard condition must come before OrderByStr so that the ORDER BY
                        // stays the last clause.
                        sqlStr.Append(LoginIDStr + OrderByStr);
                    }
                    break;
                // These four editions share one query. Beyond the common columns it adds empty
                // placeholder columns such as sPBegQuantity and FirstSupplier.
                case "凯捷数据":
                case "期初数据":
                case "销售数据":
                case "采购数据":
                    //期初数据，销售数据，采购数据，凯捷数据
                    sqlStr.Append(" select  cast(0 as bit) ATemp,cast(0 as decimal(18,  2)) atemp1, BrandName,pd.ptypeid,pd.keyid pkeyid");
                    sqlStr.Append(",pd.PTypeName,pd.PNumber,pd.Model,pd.Color,pd.unit,ISNULL(LoginName,'无仓管')LoginName,isnull(kg.k3msg,'') msg,isnull(kg.k1,'') K1, ");
                    sqlStr.Append(" (select top 1 PCost from Book where ptypeid= indetail.ptypeid and book='P' order by autoid desc ");
                    sqlStr.Append(" )PCost,ISNULL((select sum(Quantity) from goodsstock where ptypeid=indetail.ptypeid ");
                    sqlStr.Append(" and state = 1");
                    // A non-empty STypeID_ widens the Quantity sum to stock held in either
                    // STypeID_ or KTypeID_. The comparison does not trim, so a value of only
                    // spaces still counts as set.
                    if (STypeID_ != "")
                    {
                        sqlStr.Append(" and ( ktypeid = '" + SqlValue(STypeID_) + "' or ktypeid = '" + SqlValue(KTypeID_) + "' ) ");
                    }
                    else
                    {
                        sqlStr.Append(" and ktypeid = '" + SqlValue(KTypeID_) + "' ");
                    }
                    sqlStr.Append(" ),0)Quantity, ");
                    sqlStr.Append("(select top 1 PTaxCost from Book where ptypeid= indetail.ptypeid and book='P' order by autoid desc ");
                    sqlStr.Append(")PTaxCost,kt.fullname KTypeName,'' STypeName, ");
                    sqlStr.Append("(select sum(InQuantity) from Book where open = 1 and BillID='B2-7' and coalesce(BalPayFlag,0)<>2 and ptypeid= indetail.ptypeid and ktypeid= indetail.ktypeid)Balance,");
                    sqlStr.Append("(select top 1 KPrice from Book where ptypeid= indetail.ptypeid and book='P' order by autoid desc");
                    sqlStr.Append(")KPrice,(select top 1 KTaxPrice from Book where ptypeid= indetail.ptypeid and book='P' order by autoid desc");
                    sqlStr.Append(")KTaxPrice,(select top 1 taxrate from ptypeset where ptypeid= indetail.ptypeid order by autoid desc");
                    sqlStr.Append(")taxrate,'' ktypepnumber,'' keyid,0 KrKPrice, 0 KrKTaxPrice,'' sPBegQuantity,'' PBegCost,'' PBegTaxCost,'' PBegKPrice,'' PBegKTaxPrice,'' pBeginventory,'' FirstSupplier,");
                    sqlStr.Append("ISNULL(LimitDown,0) LimitDown,ISNULL(LimitUp,0) LimitUp from ptypeset pd");
                    // kt and st are joined to the single KTypeID_ warehouse, not to each stock
                    // row, so KTypeName is the same on every row and STypeName is returned empty.
                    sqlStr.Append(" left join stktype kt on kt.ktypeid= '" + SqlValue(KTypeID_) + "'");
                    // The state and warehouse conditions sit in the ON clause, so products without
                    // matching stock still appear. Their indetail columns are then null, which
                    // also makes Balance and the Book lookups null for them.
                    sqlStr.Append(" left join goodsstock indetail on pd.ptypeid= indetail.ptypeid and ");
                    sqlStr.Append(" state = 1");

                    if (STypeID_ != "")
                    {
                        sqlStr.Append(" and( indetail.ktypeid = '" + SqlValue(STypeID_) + "' or indetail.ktypeid = '" + SqlValue(KTypeID_) + "' ) ");
                    }
                    else
                    {
                        sqlStr.Append(" and indetail.ktypeid = '" + SqlValue(KTypeID_) + "' ");
                    }

                    sqlStr.Append(" left join stktype st on st.ktypeid= '" + SqlValue(KTypeID_) + "'");
                    // Here the guard join is limited to LoginID inside ON, so a product with no
                    // guard record for that login keeps its row and shows the fixed placeholder as
                    // LoginName.
                    sqlStr.Append(" left join GuardKPype gk on indetail.ktypeid = gk.lb and gk.id = indetail.ptypeid and gk.loginid = '" + SqlValue(LoginID) + "'  " + " LEFT JOIN BrandNature gs on cast(gs.BrandID as varchar) = pd.BrandName " + "left join guardexplain kg on kg.loginID =gk.loginid where 1=1 ");
                    if (PTypeID_.Trim() != "")
                        sqlStr.Append(" and pd.ptypeid like '" + SqlValue(PTypeID_) + "'");
                    if (KTypeID_.Trim() != "")
                        sqlStr.Append(" and pd.ktypeid = '" + SqlValue(KTypeID_) + "' ");
                    sqlStr.Append(OrderByStr);
                    break;
                // Builds the same query as the previous group but without the empty
                // beginning-balance and supplier columns.
                case "库存数据":
                    sqlStr.Append(" select  cast(0 as bit) ATemp,cast(0 as decimal(18,  2)) atemp1, BrandName,pd.ptypeid,pd.keyid pkeyid");
                    sqlStr.Append(",pd.PTypeName,pd.PNumber,pd.Model,pd.Color,pd.unit,ISNULL(LoginName,'无仓管')LoginName,isnull(kg.k3msg,'') msg,isnull(kg.k1,'') K1, ");
                    sqlStr.Append(" (select top 1 PCost from Book where ptypeid= indetail.ptypeid and book='P' order by autoid desc ");
                    sqlStr.Append(" )PCost,ISNULL((select sum(Quantity) from goodsstock where ptypeid=indetail.ptypeid ");
                    sqlStr.Append(" and state = 1");
                    if (STypeID_ != "")
                    {
                        sqlStr.Append(" and ( ktypeid = '" + SqlValue(STypeID_) + "' or ktypeid = '" + SqlValue(KTypeID_) + "' ) ");
                    }
                    else
                    {
                        sqlStr.Append(" and ktypeid = '" + SqlValue(KTypeID_) + "' ");
                    }
                    sqlStr.Append(" ),0)Quantity, ");
                    sqlStr.Append("(select top 1 PTaxCost from Book where ptypeid= indetail.ptypeid and book='P' order by autoid desc ");
                    sqlStr.Append(")PTaxCost,kt.fullname KTypeName,'' STypeName, ");
                    sqlStr.Append("(select sum(InQuantity) from Book where open = 1 and BillID='B2-7' and coalesce(BalPayFlag,0)<>2 and ptypeid= indetail.ptypeid and ktypeid= indetail.ktypeid)Balance,");
                    sqlStr.Append("(select top 1 KPrice from Book where ptypeid= indetail.ptypeid and book='P' order by autoid desc");
                    sqlStr.Append(")KPrice,(select top 1 KTaxPrice from Book where ptypeid= indetail.ptypeid and book='P' order by autoid desc");
                    sqlStr.Append(")KTaxPrice,(select top 1 taxrate from ptypeset where ptypeid= indetail.ptypeid order by autoid desc");
                    sqlStr.Append(")taxrate,'' ktypepnumber,'' keyid,0 KrKPrice, 0 KrKTaxPrice");
                    sqlStr.Append(" ,ISNULL(LimitDown,0) LimitDown,ISNULL(LimitUp,0) LimitUp ");
                    sqlStr.Append(" from ptypeset pd");
                    sqlStr.Append(" left join stktype kt on kt.ktypeid= '" + SqlValue(KTypeID_) + "'");
                    sqlStr.Append(" left join goodsstock indetail on pd.ptypeid= indetail.ptypeid and ");
                    sqlStr.Append(" state = 1");

                    if (STypeID_ != "")
                    {
                        sqlStr.Append(" and( indetail.ktypeid = '" + SqlValue(STypeID_) + "' or indetail.ktypeid = '" + SqlValue(KTypeID_) + "' ) ");
                    }
                    else
                    {
                        sqlStr.Append(" and indetail.ktypeid = '" + SqlValue(KTypeID_) + "' ");
                    }

                    sqlStr.Append(" left join stktype st on st.ktypeid= '" + SqlValue(KTypeID_) + "'");
                    sqlStr.Append(" left join GuardKPype gk on indetail.ktypeid = gk.lb and gk.id = indetail.ptypeid and gk.loginid = '" + SqlValue(LoginID) + "'  " + " LEFT JOIN BrandNature gs on cast(gs.BrandID as varchar) = pd.BrandName " + "left join guardexplain kg on kg.loginID =gk.loginid where 1=1 ");
                    if (PTypeID_.Trim() != "")
                        sqlStr.Append(" and pd.ptypeid like '" + SqlValue(PTypeID_) + "'");
                    if (KTypeID_.Trim() != "")
                        sqlStr.Append(" and pd.ktypeid = '" + SqlValue(KTypeID_) + "' ");
                    sqlStr.Append(OrderByStr);
                    break;
                // In this edition STypeID_ acts as a prefix, so every warehouse id that starts
                // with it is added to the Quantity sum and to the stock join next to KTypeID_.
                case "外仓数据":
                    sqlStr.Append(" select  cast(0 as bit) ATemp,cast(0 as decimal(18,  2)) atemp1, BrandName,pd.ptypeid,pd.keyid pkeyid");
                    sqlStr.Append(",pd.PTypeName,pd.PNumber,pd.Model,pd.Color,pd.unit,ISNULL(LoginName,'无仓管')LoginName,isnull(kg.k3msg,'') msg,isnull(kg.k1,'') K1, ");
                    sqlStr.Append(" (select top 1 PCost from Book where ptypeid= indetail.ptypeid and book='P' order by autoid desc ");
                    sqlStr.Append(" )PCost,ISNULL((select sum(Quantity) from goodsstock where ptypeid=indetail.ptypeid ");
                    sqlStr.Append(" and state = 1");
                    if (STypeID_ != "")
                    {
                        sqlStr.Append(" and ( ktypeid like '" + SqlValue(STypeID_) + "%' or ktypeid = '" + SqlValue(KTypeID_) + "' ) ");
                    }
                    else
                    {
                        sqlStr.Append(" and ktypeid = '" + SqlValue(KTypeID_) + "' ");
                    }
                    sqlStr.Append(" ),0)Quantity, ");
                    sqlStr.Append("(select top 1 PTaxCost from Book where ptypeid= indetail.ptypeid and book='P' order by autoid desc ");
                    sqlStr.Append(")PTaxCost,kt.fullname KTypeName,'' STypeName, ");
                    sqlStr.Append("(select sum(InQuantity) from Book where open = 1 and BillID='B2-7' and coalesce(BalPayFlag,0)<>2 and ptypeid= indetail.ptypeid and ktypeid= indetail.ktypeid)Balance,");
                    sqlStr.Append("(select top 1 KPrice from Book where ptypeid= indetail.ptypeid and book='P' order by autoid desc");
                    sqlStr.Append(")KPrice,(select top 1 KTaxPrice from Book where ptypeid= indetail.ptypeid and book='P' order by autoid desc");
                    sqlStr.Append(")KTaxPrice,(select top 1 taxrate from ptypeset where ptypeid= indetail.ptypeid order by autoid desc");
                    // This edition's column list ends here, with no LimitDown or LimitUp columns.
                    sqlStr.Append(")taxrate,'' ktypepnumber,'' keyid,0 KrKPrice, 0 KrKTaxPrice from ptypeset pd");
                    sqlStr.Append(" left join stktype kt on kt.ktypeid= '" + SqlValue(KTypeID_) + "'");
                    sqlStr.Append(" left join goodsstock indetail on pd.ptypeid= indetail.ptypeid and ");
                    sqlStr.Append(" state = 1");

                    if (STypeID_ != "")
                    {
                        sqlStr.Append(" and (indetail.ktypeid like '" + SqlValue(STypeID_) + "%' or indetail.ktypeid = '" + SqlValue(KTypeID_) + "' ) ");
                    }
                    else
                    {
                        sqlStr.Append(" and indetail.ktypeid = '" + SqlValue(KTypeID_) + "' ");
                    }

                    sqlStr.Append(" left join stktype st on st.ktypeid= '" + SqlValue(KTypeID_) + "'");
                    sqlStr.Append(" left join GuardKPype gk on indetail.ktypeid = gk.lb and gk.id = indetail.ptypeid and gk.loginid = '" + SqlValue(LoginID) + "'  " + " LEFT JOIN BrandNature gs on cast(gs.BrandID as varchar) = pd.BrandName " + "left join guardexplain kg on kg.loginID =gk.loginid where 1=1 ");
                    if (PTypeID_.Trim() != "")
                        sqlStr.Append(" and pd.ptypeid like '" + SqlValue(PTypeID_) + "'");
                    if (KTypeID_.Trim() != "")
                        sqlStr.Append(" and pd.ktypeid = '" + SqlValue(KTypeID_) + "' ");
                    sqlStr.Append(OrderByStr);
                    break;
                default:
                    break;

            }
            #endregion
            // Query runs the assembled text on the given account database, and only the first
            // table of the returned DataSet is used.
            Datalist = stock.Query(sqlStr.ToString()).Tables[0];
            return Datalist;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted SQL literal it is placed
        /// in. For example, O'Neil becomes O''Neil. Null is returned unchanged.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps only word characters (letters, digits, underscore) so the result can be joined to
        /// a column name prefix. Null is returned unchanged.
        /// </summary>
        private static string SqlName(string value)
        {
            return value == null ? null : Regex.Replace(value, @"[^\w]", "");
        }

    }
}
