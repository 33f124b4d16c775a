/*
 * Builds one T-SQL report batch per product edition over stock-out receipts, goods, stock-in
 * records and store tables, runs it through the supplied DbHelperSQL and returns the DataTable it
 * yields. Both public methods follow the same path. They quote-escape the text arguments they will
 * embed, choose a branch by matching EditionName against a Chinese display name or a
 * Config.version constant, append that branch's SQL to a fresh StringBuilder, and pass the
 * finished text to stock.sql_table. GetList produces per-goods quantity and amount totals,
 * filtered by store, goods type and sort order. GetDetailList produces individual outbound and
 * inbound lines between two dates. The class has no fields, so nothing is carried from one call to
 * the next.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using AndroidSevice.DBUtility;
using Maticsoft.DBUtility;//Please add references
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:调店报表
    /// </summary>
    public class GetATypeTotalReport
    {
      /// <summary>
      /// The class has no fields, so this constructor sets nothing up and every instance behaves
      /// the same.
      /// </summary>
      public GetATypeTotalReport()
      { }

      /// <summary>
      /// Doubles every single quote so the value can sit inside a single-quoted T-SQL literal, for
      /// example a'b becomes a''b, which the server reads back as a'b. A null input comes back as
      /// null, and C# string concatenation later inserts it as no text at all.
      /// </summary>
      private static string SqlText(string value)
      {
          return value == null ? null : value.Replace("'", "''");
      }

      /// <summary>
      /// Summary report for one edition. SortID picks the final ORDER BY. STypeID_ is a
      /// comma-separated goods-type list that only the second clothing branch reads. ATypeID_ is
      /// SQL text that only the accounting and stock-type branches append. UserID and ANum decide
      /// whether quantities are limited to one store.
      /// </summary>
      public DataTable GetList(string EditionName, DbHelperSQL stock, string SortID, string STypeID_, string ATypeID_, string ANum, string UserID)
      {
          StringBuilder strSql = new StringBuilder();
          int ParaclLength = 5;
          // Only UserID and STypeID_ are escaped, because these are the two arguments this method
          // places inside quoted literals. ANum is only compared in C#. ATypeID_ is appended as
          // SQL text exactly as the caller passes it, so it must already be a complete condition
          // fragment.
          UserID = SqlText(UserID);
          STypeID_ = SqlText(STypeID_);

          // Sort stays empty unless SortID selects a column. It is appended as the very last text
          // of each branch, so it orders only the final statement of the batch.
          string Sort = "";
          if (SortID != null)
          {
              // Trim lets values such as " 1 " match. Any other text, such as "2" or an empty
              // string, leaves Sort empty, and the rows then come back in whatever order the
              // server produces. For example, "0" sorts by sys_Goods_SID descending and "1" by
              // sys_Goods_ID descending.
              if (SortID.ToString().Trim() == "0")
                  Sort = " order by sys_Goods_Type.sys_Goods_SID desc";
              else if (SortID.ToString().Trim() == "1")
                  Sort = " order by sys_Goods_Type.sys_Goods_ID desc";
          }
          // Each group of labels pairs a Chinese edition name with a Config.version constant, so
          // the caller may pass either form. C# rejects duplicate case labels, so no constant can
          // equal any other label in this switch. An EditionName that matches no label falls to
          // default, which appends nothing.
          switch (EditionName)
          {
              case "零售系统专业版":
              case Config.version.Retail_Pro:
              case "零售系统简易版":
              case Config.version.Retail_Entry:
              case "零售系统升级版":
              case Config.version.Retail_Upgrade:
              case "中百超市专业版":
              case Config.version.Supermarket_Pro:
              case "中百超市简易版":
              case Config.version.Supermarket_Entry:
              case "中百超市升级版":
              case Config.version.Supermarket_Upgrade:
              case "鞋服系统专业版":
              case Config.version.Clothing_Pro:
                  {
                      // Store restriction shared by the INSERT and the SELECT below. The exact,
                      // case-sensitive UserID "admin" or an ANum of "1001" leaves it empty. Any
                      // other caller sees only receipt lines whose
                      // Sys_StockOutReceipt.sys_stock_Id equals UserID. For example, UserID "S01"
                      // with ANum "7" yields " and Sys_StockOutReceipt.sys_stock_Id = 'S01'".
                      string strWhere = "";
                      if (UserID == "admin")
                      {
                          strWhere = "";
                      }
                      else
                      {
                          if (ANum == "1001")
                          {
                              strWhere = "";
                          }
                          else
                          {
                              // The leading space and "and" let this fragment be glued directly
                              // after a closing parenthesis or another condition wherever it is
                              // appended. UserID was already quote-escaped above, so a quote in it
                              // cannot end the literal early.
                              strWhere = " and Sys_StockOutReceipt.sys_stock_Id = '"+UserID+"'";
                          }
                      }
                      
                      // #tab1 is a temporary table. It must already exist in the session that runs
                      // this batch, with columns that match this SELECT list by position, because
                      // the batch only inserts into it. The INSERT returns no rows to the caller.
                      strSql.Append(" INSERT INTO #tab1 ");
                      strSql.Append(" SELECT sys_Goods_Type.sys_Goods_Id as SID  ");
                      strSql.Append(",sys_Goods_Type.sys_Goods_ID as TypeID  ");
                      strSql.Append(",sys_Stock_ATypeDetails.AreaUnit as Unit  ");//单位
                      strSql.Append(",b2.StockQuantity as Q2  ");//仓库
                      strSql.Append(",b1.StockQuantity as Q1  ");//本店数量
                      strSql.Append(",b5.StockQuantity as Q5  ");//本市汇总

                      // Correlated per outer row: the subquery sums StockQuantity over every
                      // receipt of the current row's goods. Its Sys_StockOutlOG conditions test
                      // the outer query's joined log row, not the receipts being summed. isnull
                      // turns "no matching receipts" into 0, and GROUP BY on the one goods id
                      // yields at most one row, as a scalar subquery must.
                      strSql.Append(",isnull((select sum(StockQuantity) from Sys_StockOutReceipt where sys_Goods_Id=Sys_Goods_Type.sys_Goods_Id and Sys_StockOutlOG.isdrawing=1 and Agetye=0 and Sys_StockOutlOG.Sys_StockOut_Auditing<>0 group by sys_Goods_Id),0) as Qout1 ");//商品总销量

                      // Difference of two per-goods sums: the Agetye=0 total minus the Agetye=1
                      // total, each defaulting to 0 when there are no rows. For example, 12 and 5
                      // give 7, and with no Agetye=1 receipts the result is 12 - 0 = 12.
                      strSql.Append(",isnull((select sum(StockQuantity) from Sys_StockOutReceipt where sys_Goods_Id=Sys_Goods_Type.sys_Goods_Id and Sys_StockOutlOG.isdrawing=1 and Agetye=0 and Sys_StockOutlOG.Sys_StockOut_Auditing<>0 group by sys_Goods_Id),0)-isnull((select sum(StockQuantity) from Sys_StockOutReceipt where sys_Goods_Id=Sys_Goods_Type.sys_Goods_Id and Sys_StockOutlOG.isdrawing=1 and Agetye=1 and Sys_StockOutlOG.Sys_StockOut_Auditing<>0 group by sys_Goods_Id),0) as Qout ");//商品销量

                      // Same sum without the Agetye test, so it includes receipts of every Agetye
                      // value. With non-negative quantities it is therefore never below Qout1.
                      strSql.Append(",isnull((select sum(StockQuantity) from Sys_StockOutReceipt where sys_Goods_Id=Sys_Goods_Type.sys_Goods_Id and Sys_StockOutlOG.isdrawing=1 and Sys_StockOutlOG.Sys_StockOut_Auditing<>0 group by sys_Goods_Id),0) as Qout2 ");//商品净销量

                      strSql.Append(",Sys_StockOutReceipt.sys_Stock_TypeID as TypeID ");//商品规格
                      // The outer query has no GROUP BY. A goods item with three qualifying
                      // receipt lines yields three rows, each carrying the same per-goods totals
                      // from the subqueries and derived tables.
                      strSql.Append(" FROM Sys_StockOutReceipt ");
                      // Inner joins drop any receipt line that has no matching log, goods row or
                      // ATypeDetails row, so such lines count nowhere in this result.
                      strSql.Append(" inner join  Sys_StockOutlOG on Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOutReceipt.Sys_StockOut_ID ");
                      strSql.Append(" inner join Sys_Goods_Type on Sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.sys_Goods_Id ");
                      strSql.Append(" inner join Sys_Stock_ATypeDetails on Sys_Stock_ATypeDetails.ID=Sys_StockOutReceipt.sys_Stock_TypeID ");
                      // Derived table b2 holds one total per goods: StockQuantity over audited
                      // logs with isprint=1, isdrawing=1 and Agetye=0, with no store restriction.
                      // Because it is left-joined, goods without such lines keep their row and get
                      // a NULL Q2 rather than 0.
                      strSql.Append(" left join (select sum(StockQuantity) as StockQuantity,sys_Goods_Id from Sys_StockOutReceipt,Sys_StockOutlOG where (Sys_StockOutlOG.Sys_StockOut_Auditing<>0)");
                      strSql.Append(" and Sys_StockOutReceipt.Sys_StockOut_ID=Sys_StockOutlOG.Sys_StockOut_ID ");
                      strSql.Append(" and Sys_StockOutlOG.isprint=1 and Sys_StockOutlOG.isdrawing=1 and Agetye=0 group by sys_Goods_Id) b2 on  b2.sys_Goods_Id=Sys_Goods_Type.sys_Goods_Id ");
                      // Derived table b1 totals Amount per goods over audited logs with
                      // isdrawing=0 and Agetye=0. Here the store restriction applies inside the
                      // grouping, so only the caller's store contributes when a filter is active.
                      strSql.Append(" left join (select sum(Sys_StockOutReceipt.Amount) as Amount,Sys_StockOutReceipt.sys_Goods_Id from Sys_StockOutReceipt,Sys_StockOutlOG ");
                      strSql.Append(" where (Sys_StockOutlOG.Sys_StockOut_Auditing<>0)  ");
                      strSql.Append(" and Sys_StockOutReceipt.Sys_StockOut_ID=Sys_StockOutlOG.Sys_StockOut_ID ");
                      strSql.Append(" and Sys_StockOutlOG.isdrawing=0 and Agetye=0 " + strWhere + " group by sys_Goods_Id) b1 on  b1.sys_Goods_Id=Sys_Goods_Type.sys_Goods_Id ");
                      // Derived table b5 totals StockQuantity per goods over all audited Agetye=0
                      // lines, without store, isprint or isdrawing limits.
                      strSql.Append(" left join (select sum(StockQuantity) as StockQuantity,sys_Goods_Id from Sys_StockOutReceipt,Sys_StockOutlOG where (Sys_StockOutlOG.Sys_StockOut_Auditing<>0)");
                      strSql.Append(" and Sys_StockOutReceipt.Sys_StockOut_ID=Sys_StockOutlOG.Sys_StockOut_ID ");
                      strSql.Append(" and Agetye=0 group by sys_Goods_Id) b5 on  b5.sys_Goods_Id=Sys_Goods_Type.sys_Goods_Id ");
                      // The outer filter keeps audited logs only. The store fragment attaches
                      // directly after the closing parenthesis because it begins with " and".
                      strSql.Append("where (Sys_StockOutlOG.Sys_StockOut_Auditing<>0)"+strWhere);
                      
                      // A second, separate SELECT in the same batch, and the statement whose rows
                      // reach the caller. It repeats the INSERT's column list and joins, but its
                      // derived tables are filtered differently as noted below, and Sort is
                      // appended at its end.
                      strSql.Append(" SELECT   sys_Goods_Type.sys_Goods_Id as SID  ");
                      strSql.Append(",sys_Goods_Type.sys_Goods_ID as TypeID  ");
                      strSql.Append(",sys_Stock_ATypeDetails.AreaUnit as Unit  ");//单位
                      strSql.Append(",b2.StockQuantity as Q2  ");//仓库
                      strSql.Append(",b1.StockQuantity as Q1  ");//本店
                      strSql.Append(",b5.StockQuantity as Q5 ");//仓库

                      strSql.Append(",isnull((select sum(StockQuantity) from Sys_StockOutReceipt where sys_Goods_Id=Sys_Goods_Type.sys_Goods_Id and Sys_StockOutlOG.isdrawing=1 and Agetye=0 and Sys_StockOutlOG.Sys_StockOut_Auditing<>0 group by sys_Goods_Id),0) as Qout1 ");//商品总销量

                      strSql.Append(",isnull((select sum(StockQuantity) from Sys_StockOutReceipt where sys_Goods_Id=Sys_Goods_Type.sys_Goods_Id and Sys_StockOutlOG.isdrawing=1 and Agetye=0 and Sys_StockOutlOG.Sys_StockOut_Auditing<>0 group by sys_Goods_Id),0)-isnull((select sum(StockQuantity) from Sys_StockOutReceipt where sys_Goods_Id=Sys_Goods_Type.sys_Goods_Id and Sys_StockOutlOG.isdrawing=1 and Agetye=1 and Sys_StockOutlOG.Sys_StockOut_Auditing<>0 group by sys_Goods_Id),0) as Qout ");//商品销量

                      strSql.Append(",isnull((select sum(StockQuantity) from Sys_StockOutReceipt where sys_Goods_Id=Sys_Goods_Type.sys_Goods_Id and Sys_StockOutlOG.isdrawing=1 and Sys_StockOutlOG.Sys_StockOut_Auditing<>0 group by sys_Goods_Id),0) as Qout2 ");//商品净销量

                      strSql.Append(",Sys_StockOutReceipt.sys_Stock_TypeID as TypeID ");//商品规格
                      strSql.Append(" FROM Sys_StockOutReceipt ");
                      strSql.Append(" inner join  Sys_StockOutlOG on Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOutReceipt.Sys_StockOut_ID ");
                      strSql.Append(" inner join Sys_Goods_Type on Sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.sys_Goods_Id ");
                      strSql.Append(" inner join Sys_Stock_ATypeDetails on Sys_Stock_ATypeDetails.ID=Sys_StockOutReceipt.sys_Stock_TypeID ");
                      // Unlike the INSERT's b2, this b2 has no isprint test and applies the store
                      // restriction. For a non-admin caller, Q2 therefore counts only that store's
                      // isdrawing=1, Agetye=0 lines.
                      strSql.Append(" left join (select sum(Sys_StockOutReceipt.StockQuantity) as StockQuantity,Sys_StockOutReceipt.sys_Goods_Id from Sys_StockOutReceipt,Sys_StockOutlOG");
                      strSql.Append(" where (Sys_StockOutlOG.Sys_StockOut_Auditing<>0)");
                      strSql.Append(" and Sys_StockOutReceipt.Sys_StockOut_ID=Sys_StockOutlOG.Sys_StockOut_ID ");
                      strSql.Append(" and Sys_StockOutlOG.isdrawing=1 and Agetye=0 " + strWhere + " group by sys_Goods_Id) b2 on  b2.sys_Goods_Id=Sys_Goods_Type.sys_Goods_Id ");
                      // Same Amount total as the INSERT's b1: audited, isdrawing=0, Agetye=0, and
                      // narrowed by the store restriction.
                      strSql.Append(" left join (select sum(Sys_StockOutReceipt.Amount) as Amount,Sys_StockOutReceipt.sys_Goods_Id from Sys_StockOutReceipt,Sys_StockOutlOG");
                      strSql.Append(" where (Sys_StockOutlOG.Sys_StockOut_Auditing<>0)  ");
                      strSql.Append(" and Sys_StockOutReceipt.Sys_StockOut_ID=Sys_StockOutlOG.Sys_StockOut_ID ");
                      strSql.Append(" and Sys_StockOutlOG.isdrawing=0 and Agetye=0 " + strWhere+" group by sys_Goods_Id) b1 on  b1.sys_Goods_Id=Sys_Goods_Type.sys_Goods_Id ");
                      strSql.Append(" left join (select sum(Sys_StockOutReceipt.StockQuantity) as StockQuantity,Sys_StockOutReceipt.sys_Goods_Id from Sys_StockOutReceipt,Sys_StockOutlOG ");
                      strSql.Append(" where (Sys_StockOutlOG.Sys_StockOut_Auditing<>0)");
                      strSql.Append(" and Sys_StockOutReceipt.Sys_StockOut_ID=Sys_StockOutlOG.Sys_StockOut_ID ");
                      strSql.Append(" and Agetye=0 and Sys_StockOutReceipt.sys_stock_Id="+""+strWhere+" group by sys_Goods_Id) b5 on  b5.sys_Goods_Id=Sys_Goods_Type.sys_Goods_Id ");
                      // Audited logs plus the store restriction, as in the INSERT. Sort closes the
                      // batch, so its ORDER BY affects only this SELECT.
                      strSql.Append("where (Sys_StockOutlOG.Sys_StockOut_Auditing<>0)"+strWhere + Sort);
                      break;
                  }
              // For these editions the report starts from Sys_Goods_Type, so each qualifying goods
              // row appears once. Per-store totals are attached through left-joined derived
              // tables, and the STypeID_ goods-type filter is applied.
              case "鞋服系统简易版":
              case Config.version.Clothing_Entry:
              case "鞋服系统升级版":
              case Config.version.Clothing_Upgrade:
              case "鞋服系统试用版":
              case Config.version.Clothing_trial:
                  {
                      // This fragment has no leading space and no table qualifier. Every place it
                      // is appended follows "WHERE 1=1  " or similar spacing, giving for example
                      // "WHERE 1=1  and sys_stock_Id='S01'". The bare sys_stock_Id must resolve to
                      // exactly one table in each query it lands in.
                      string strWhere = "";
                      // Holds either a bare literal or a scalar subquery, and is placed directly
                      // after "sys_stock_Id=" in b1.
                      string UserStockID = "";
                      if (UserID == "admin")
                      {
                          strWhere = "";
                      }
                      else
                      {
                          if (ANum == "1001")
                          {
                              strWhere = "";
                          }
                          else
                          {
                              strWhere = "and sys_stock_Id='"+UserID+"'";
                          }
                      }
                      // Goods-type filter built from the comma-separated STypeID_. It stays empty
                      // for null, empty or all-space input, so no type restriction is added.
                      string TypeString = "";
                      if ((STypeID_ ?? "").Trim()=="")
                          TypeString = "";
                      else
                      {
                          // Split runs after quote-escaping, so each element is already escaped,
                          // and a doubled quote never contains a comma. A trailing comma yields an
                          // empty last element: "A," becomes ["A", ""] and produces a test for an
                          // empty type id.
                          string[] STypeID = STypeID_.Split(',');
                          // A single value uses the whole STypeID_ string, spaces included, with
                          // no parentheses, for example "and sys_goods_Typeid='A'".
                          if (STypeID.Length == 1)
                              TypeString = "and sys_goods_Typeid='" + STypeID_ + "'";
                          else
                          {
                              // Several values become one parenthesised OR list, so the ORs cannot
                              // escape the surrounding AND conditions. For "A,B,C" the steps give
                              // " and (sys_goods_Typeid='A'", then " or sys_goods_Typeid='B'",
                              // then " or sys_goods_Typeid='C')". Spaces after commas are kept
                              // inside the quotes, so "A, B" tests for ' B'.
                              for (int i = 0; i < STypeID.Length; i++)
                              {
                                  if (i == 0)
                                      TypeString = TypeString + " and (sys_goods_Typeid='" + STypeID[i] + "'";
                                  else if (i == STypeID.Length - 1)
                                      TypeString = TypeString + " or sys_goods_Typeid='" + STypeID[i] + "')";
                                  else
                                      TypeString = TypeString + " or sys_goods_Typeid='" + STypeID[i] + "'";
                              }
                          }
                      }
                      // "admin" or ANum "1001" put the literal 1001, unquoted, into b1's store
                      // test. Otherwise a scalar subquery takes the first sys_store_Id found for
                      // the user. TOP 1 without ORDER BY leaves the choice open if several rows
                      // match. If no row matches, the comparison is with NULL and matches nothing,
                      // so b1 is empty and Q1 is NULL.
                      if (UserID == "admin")
                          UserStockID = "1001";
                      else if (ANum == "1001")
                          UserStockID = "1001";
                      else
                          UserStockID = "(select top 1 sys_store_Id from sys_User where  sys_User_Id='" + UserID + "')";

                      // Column list for one row per goods. Q1, Q2 and Q5 come from the three
                      // store-scoped derived tables below, and the Qout columns come from
                      // correlated subqueries.
                      strSql.Append("SELECT  sys_Goods_Type.sys_Goods_Id as SID ");
                      strSql.Append(",sys_Goods_Type.sys_Goods_ID as TypeID ");
                      strSql.Append(",Unit as Unit  ");//单位
                      strSql.Append(",b2.StockQuantity as Q2  ");//仓库
                      strSql.Append(",b1.StockQuantity as Q1  ");//本店数量
                      strSql.Append(",b5.StockQuantity as Q5  ");//本市汇总
                      // Unlike the first branch, these subqueries join receipts to their own logs,
                      // so the isdrawing and auditing tests apply to the rows being summed. Only
                      // stocks whose Sys_Stock_Sort is 1 count.
                      strSql.Append(",isnull((select sum(StockQuantity) from Sys_StockOutReceipt,Sys_StockOutlOG where sys_Goods_Id=Sys_Goods_Type.sys_Goods_Id and Sys_StockOutlOG.Sys_StockOut_Id=Sys_StockOutReceipt.Sys_StockOut_ID and sys_stock_Id in (select sys_Stock_Id from Sys_Stock where Sys_Stock_Sort=1) and Sys_StockOutlOG.isdrawing=1 and Sys_StockOutlOG.Sys_StockOut_Auditing<>0 group by sys_Goods_Id),0) as Qout1 ");//商品总销量
                      // All audited isdrawing=1 lines for the goods minus those with Agetye=1. For
                      // example, 20 in total with 6 at Agetye=1 gives 14. With no Agetye=1 lines
                      // the result equals Qout1.
                      strSql.Append(",isnull((select sum(StockQuantity) from Sys_StockOutReceipt,Sys_StockOutlOG where sys_Goods_Id=Sys_Goods_Type.sys_Goods_Id and Sys_StockOutlOG.Sys_StockOut_Id=Sys_StockOutReceipt.Sys_StockOut_ID and sys_stock_Id in (select sys_Stock_Id from Sys_Stock where Sys_Stock_Sort=1) and Sys_StockOutlOG.isdrawing=1 and Sys_StockOutlOG.Sys_StockOut_Auditing<>0 group by sys_Goods_Id),0)-isnull((select sum(StockQuantity) from Sys_StockOutReceipt,Sys_StockOutlOG where sys_Goods_Id=Sys_Goods_Type.sys_Goods_Id and Sys_StockOutlOG.Sys_StockOut_Id=Sys_StockOutReceipt.Sys_StockOut_ID and sys_stock_Id in (select sys_Stock_Id from Sys_Stock where Sys_Stock_Sort=1) and Sys_StockOutlOG.isdrawing=1 and Agetye=1 and Sys_StockOutlOG.Sys_StockOut_Auditing<>0 group by sys_Goods_Id),0) as Qout ");//商品销量
                      // Its conditions are identical to Qout1's, so Qout2 and Qout1 always hold
                      // the same value in this branch.
                      strSql.Append(",isnull((select sum(StockQuantity) from Sys_StockOutReceipt,Sys_StockOutlOG where sys_Goods_Id=Sys_Goods_Type.sys_Goods_Id and Sys_StockOutlOG.Sys_StockOut_Id=Sys_StockOutReceipt.Sys_StockOut_ID and sys_stock_Id in (select sys_Stock_Id from Sys_Stock where Sys_Stock_Sort=1) and Sys_StockOutlOG.isdrawing=1 and Sys_StockOutlOG.Sys_StockOut_Auditing<>0 group by sys_Goods_Id),0) as Qout2  ");
                      strSql.Append(",sys_goods_Typeid as TypeID ");
                      strSql.Append(",UnitID as UnitID ");
                      strSql.Append(",Unit as Unit ");//商品规格
                      // Sys_Goods_Type is the driving table, and the left joins keep goods with no
                      // totals, leaving NULL in their Q columns. The outer WHERE below decides
                      // which goods appear at all.
                      strSql.Append("from Sys_Goods_Type ");
                      strSql.Append("left join ");
                      // Derived table b1 totals receipt amount per goods for the store chosen by
                      // UserStockID, and only through Sys_StockOut rows with sys_stock_sort=1. It
                      // also supplies the UnitID and Unit columns.
                      strSql.Append("(sELECT Sys_Goods_Type.sys_Goods_Id,isnull(SUM(Sys_StockOutReceipt.amount), 0) ");
                      strSql.Append("AS StockQuantity,Sys_Goods_Type.Sys_Goods_Unit as UnitID,Sys_Goods_Type.sys_Goods_Unit as Unit");
                      strSql.Append(" FROM  Sys_Goods_Type LEFT OUTER JOIN ");
                      strSql.Append("Sys_StockOutReceipt ON Sys_GooDS_Type.Sys_Goods_Id = Sys_StockOutReceipt.Sys_Goods_Id ");
                      strSql.Append(" INNER JOIN Sys_StockOut  ");
                      strSql.Append(" ON Sys_StockOutReceipt.Sys_StockIn_ID = Sys_StockOut.Sys_StockIn_ID ");
                      // Receipts are linked to Sys_StockOut through Sys_StockIn_ID. The outer join
                      // followed by an inner join drops goods that have no receipt reaching a
                      // Sys_StockOut row, so b1 holds only goods with such movement.
                      strSql.Append(" and sys_stock_sort=1  WHERE sys_stock_Id="+UserStockID+" GROUP BY Sys_Goods_Type.sys_Goods_Id,sys_Goods_Type.sys_Goods_Unit ) b1 on Sys_Goods_Type.Sys_Goods_Id = b1.Sys_Goods_Id ");
                      // Derived table b2 has the same shape as b1, but it always scopes to the
                      // store found for UserID in sys_User, whatever the admin and ANum checks
                      // decided, and it has no sys_stock_sort condition.
                      strSql.Append(" left join ");
                      strSql.Append("(sELECT Sys_Goods_Type.sys_Goods_Id,isnull(SUM(Sys_StockOutReceipt.amount), 0) ");
                      strSql.Append("AS StockQuantity FROM  Sys_Goods_Type LEFT OUTER JOIN ");
                      strSql.Append("Sys_StockOutReceipt ON Sys_GooDS_Type.Sys_Goods_Id = Sys_StockOutReceipt.Sys_Goods_Id ");
                      strSql.Append(" INNER JOIN Sys_StockOut  ");
                      strSql.Append(" ON Sys_StockOutReceipt.Sys_StockIn_ID = Sys_StockOut.Sys_StockIn_ID ");
                      strSql.Append(" WHERE sys_stock_Id=(select top 1 sys_store_Id from sys_User where  sys_User_Id='" + UserID + "') GROUP BY Sys_Goods_Type.sys_Goods_Id ) b2 on Sys_Goods_Type.Sys_Goods_Id = b2.Sys_Goods_Id ");
                      // Derived table b5 has the same shape, scoped only by strWhere. It therefore
                      // totals across all stores for "admin" or ANum "1001", and across the
                      // caller's stock otherwise.
                      strSql.Append(" left join ");
                      strSql.Append("(sELECT Sys_Goods_Type.sys_Goods_Id,isnull(SUM(Sys_StockOutReceipt.amount), 0) ");
                      strSql.Append("AS StockQuantity FROM  Sys_Goods_Type LEFT OUTER JOIN ");
                      strSql.Append("Sys_StockOutReceipt ON Sys_GooDS_Type.Sys_Goods_Id = Sys_StockOutReceipt.Sys_Goods_Id ");
                      strSql.Append(" INNER JOIN Sys_StockOut  ");
                      strSql.Append(" ON Sys_StockOutReceipt.Sys_StockIn_ID = Sys_StockOut.Sys_StockIn_ID ");
                      strSql.Append(" WHERE 1=1  "+strWhere+" GROUP BY Sys_Goods_Type.sys_Goods_Id ) b5 on Sys_Goods_Type.Sys_Goods_Id = b5.Sys_Goods_Id ");
                      // Only goods that have at least one receipt linked to Sys_StockOut inside
                      // the strWhere scope are listed. TypeString then narrows by goods type, and
                      // Sort orders the result.
                      strSql.Append(" where sys_Goods_Type.Sys_Goods_Id in (");
                      strSql.Append("SELECT Sys_Goods_Type.sys_Goods_Id ");
                      strSql.Append(" FROM  Sys_Goods_Type LEFT OUTER JOIN ");
                      strSql.Append("Sys_StockOutReceipt ON Sys_GooDS_Type.Sys_Goods_Id = Sys_StockOutReceipt.Sys_Goods_Id ");
                      strSql.Append(" INNER JOIN Sys_StockOut  ");
                      strSql.Append(" ON Sys_StockOutReceipt.Sys_StockIn_ID = Sys_StockOut.Sys_StockIn_ID ");
                      strSql.Append(" WHERE 1=1  "+strWhere+" GROUP BY Sys_Goods_Type.sys_Goods_Id) " + TypeString + Sort);
                      break;
                  }
              // Summary built from receipts joined to their logs, with no store filter. UserID,
              // ANum and STypeID_ play no part here, and ATypeID_ is the only caller-supplied
              // restriction.
              case "核算少量户版":
              case Config.version.Acco_Entry:
                  {
                      strSql.Append("select ");
                      strSql.Append("Sys_Goods_Type.sys_Goods_ID as TypeID, ");
                      strSql.Append("Sys_Goods_Type.Sys_Goods_Id as SID,  ");
                      strSql.Append("Sys_Goods_Type.Sys_Goods_Unit as Unit,  ");
                      // Qout1 is the per-goods quantity total from the outnum derived table joined
                      // below.
                      strSql.Append("outnum.StockQuantity as Qout1,  ");
                      // Quantity over every receipt line of the goods that has a log, whatever its
                      // flags, defaulting to 0.
                      strSql.Append("isnull((select sum(StockQuantity) as StockQuantity from Sys_StockOutReceipt ,Sys_StockOutlOG ");
                      strSql.Append("where Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOutReceipt.Sys_StockOut_ID   ");
                      strSql.Append("and sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.Sys_Goods_Id),0) as Qout,  ");

                      // Two columns without an alias: quantities of isdrawing=1 lines with
                      // sys_Currency_Id '1', then '2'. Their result columns carry no names from
                      // this SQL, so a reader of the DataTable must find them by position.
                      strSql.Append("isnull((select sum(StockQuantity) as StockQuantity from Sys_StockOutReceipt ,Sys_StockOutlOG ");
                      strSql.Append("where sys_Currency_Id='1' and Sys_StockOutlOG.isdrawing=1 ");
                      strSql.Append("and Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOutReceipt.Sys_StockOut_ID and sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.Sys_Goods_Id),0),  ");
                      strSql.Append("isnull((select sum(StockQuantity) as StockQuantity from Sys_StockOutReceipt ,Sys_StockOutlOG ");
                      strSql.Append("where sys_Currency_Id='2' and Sys_StockOutlOG.isdrawing=1 ");
                      strSql.Append("and Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOutReceipt.Sys_StockOut_ID  and sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.Sys_Goods_Id),0),  ");

                      // Sum of AbradtePrice over all Agetye=0 lines of the goods.
                      strSql.Append("isnull((select sum(AbradtePrice) as AbradtePrice from Sys_StockOutReceipt ,Sys_StockOutlOG ");
                      strSql.Append("where Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOutReceipt.Sys_StockOut_ID ");
                      strSql.Append("and sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.Sys_Goods_Id and Agetye=0),0) as AbradtePrice,  ");

                      // AbradtePrice1 and AbradtePrice2 split that sum by sys_Currency_Id '1' and
                      // '2', and also require isdrawing=1. With other currency ids present, they
                      // need not add up to AbradtePrice.
                      strSql.Append("isnull((select sum(AbradtePrice) as AbradtePrice from Sys_StockOutReceipt ,Sys_StockOutlOG ");
                      strSql.Append("where sys_Currency_Id='1' ");
                      strSql.Append("and Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOutReceipt.Sys_StockOut_ID and sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.Sys_Goods_Id ");
                      strSql.Append("and Agetye=0 and Sys_StockOutlOG.isdrawing=1),0) as AbradtePrice1,  ");

                      strSql.Append("isnull((select sum(AbradtePrice) as AbradtePrice from Sys_StockOutReceipt ,Sys_StockOutlOG ");
                      strSql.Append("where sys_Currency_Id='2' ");
                      strSql.Append("and Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOutReceipt.Sys_StockOut_ID and sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.Sys_Goods_Id ");
                      strSql.Append("and Agetye=0 and Sys_StockOutlOG.isdrawing=1),0) as AbradtePrice2,  ");

                      strSql.Append("Sys_Goods_Type.Unit ");
                      // The inner join to outnum lists only goods that have at least one receipt
                      // line joined to a log. outnum is grouped by goods id and unit, so a goods
                      // row appears once.
                      strSql.Append("from Sys_Goods_Type inner join ");
                      strSql.Append("(select sum(StockQuantity) as StockQuantity,sys_Goods_Id,Sys_Goods_Type.Sys_Goods_Unit as Unit ");
                      strSql.Append("from Sys_StockOutReceipt inner join Sys_StockOutlOG on Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOutReceipt.Sys_StockOut_ID ");
                      strSql.Append("inner join Sys_Goods_Type on Sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.Sys_Goods_Id group by sys_Goods_Id,Sys_Goods_Type.Sys_Goods_Unit ) outnum  ");
                      // ATypeID_ is appended straight after the ON equality. It must be empty or
                      // begin with " and" followed by a condition on the joined tables, and it
                      // restricts which goods rows survive the join. Sort follows it.
                      strSql.Append("on outnum.Sys_Goods_Id=Sys_Goods_Type.Sys_Goods_Id " + ATypeID_ + Sort);
                      break;
                  }
              // Same shape as the previous branch, but every sum reads Sys_StockOut_Storage
              // instead of Sys_StockOutReceipt, and the money columns total UsableTotal.
              case "库存型进销存专业版":
              case Config.version.Stock_Pro:
              case "库存型进销存简易版":
              case Config.version.Stock_Entry:
              case "库存型进销存升级版":
              case Config.version.Stock_Upgrade:
                  {
                      strSql.Append("select ");
                      strSql.Append("Sys_Goods_Type.sys_Goods_ID as TypeID, ");
                      strSql.Append("Sys_Goods_Type.Sys_Goods_Id as SID,  ");
                      strSql.Append("Sys_Goods_Type.Sys_Goods_Unit as Unit,  ");
                      strSql.Append("outnum.StockQuantity as Qout1,  ");
                      // Quantity over every storage line of the goods that has a log, defaulting
                      // to 0.
                      strSql.Append("isnull((select sum(StockQuantity) as StockQuantity from Sys_StockOut_Storage,Sys_StockOutlOG ");
                      strSql.Append("where Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOut_Storage.Sys_StockOut_ID   ");
                      strSql.Append("and sys_Goods_Type.Sys_Goods_Id=Sys_StockOut_Storage.Sys_Goods_Id),0) as Qout,  ");

                      strSql.Append("isnull((select sum(StockQuantity) as StockQuantity from Sys_StockOut_Storage,Sys_StockOutlOG ");
                      strSql.Append("where sys_Currency_Id='1' and Sys_StockOutlOG.isdrawing=1 ");
                      strSql.Append("and Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOut_Storage.Sys_StockOut_ID and sys_Goods_Type.Sys_Goods_Id=Sys_StockOut_Storage.Sys_Goods_Id),0),  ");
                      strSql.Append("isnull((select sum(StockQuantity) as StockQuantity from Sys_StockOut_Storage,Sys_StockOutlOG ");
                      strSql.Append("where sys_Currency_Id='2' and Sys_StockOutlOG.isdrawing=1 ");
                      strSql.Append("and Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOut_Storage.Sys_StockOut_ID  and sys_Goods_Type.Sys_Goods_Id=Sys_StockOut_Storage.Sys_Goods_Id),0),  ");
                      // AbradtePrice here is the UsableTotal sum of Agetye=0 lines. The alias
                      // keeps the result's column names the same as in the receipt-based branch.
                      strSql.Append("isnull((select sum(UsableTotal) as UsableTotal from Sys_StockOut_Storage,Sys_StockOutlOG ");
                      strSql.Append("where Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOut_Storage.Sys_StockOut_ID ");
                      strSql.Append("and sys_Goods_Type.Sys_Goods_Id=Sys_StockOut_Storage.Sys_Goods_Id and Agetye=0),0) as AbradtePrice,  ");

                      strSql.Append("isnull((select sum(UsableTotal) as UsableTotal from Sys_StockOut_Storage,Sys_StockOutlOG ");
                      strSql.Append("where sys_Currency_Id='1' ");
                      strSql.Append("and Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOut_Storage.Sys_StockOut_ID and sys_Goods_Type.Sys_Goods_Id=Sys_StockOut_Storage.Sys_Goods_Id ");
                      strSql.Append("and Agetye=0 and Sys_StockOutlOG.isdrawing=1),0) as AbradtePrice1,  ");

                      strSql.Append("isnull((select sum(UsableTotal) as UsableTotal from Sys_StockOut_Storage,Sys_StockOutlOG ");
                      strSql.Append("where sys_Currency_Id='2' ");
                      strSql.Append("and Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOut_Storage.Sys_StockOut_ID and sys_Goods_Type.Sys_Goods_Id=Sys_StockOut_Storage.Sys_Goods_Id ");
                      strSql.Append("and Agetye=0 and Sys_StockOutlOG.isdrawing=1),0) as AbradtePrice2,  ");

                      strSql.Append("Sys_Goods_Type.Unit ");
                      strSql.Append("from Sys_Goods_Type inner join ");
                      // outnum groups storage lines joined to logs by goods and unit, so only
                      // goods with such lines appear, once each.
                      strSql.Append("(select sum(StockQuantity) as StockQuantity,sys_Goods_Id,Sys_Goods_Type.Sys_Goods_Unit as Unit ");
                      strSql.Append("from Sys_StockOut_Storage inner join Sys_StockOutlOG on Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOut_Storage.Sys_StockOut_ID ");
                      strSql.Append("inner join Sys_Goods_Type on Sys_Goods_Type.Sys_Goods_Id=Sys_StockOut_Storage.Sys_Goods_Id group by sys_Goods_Id,Sys_Goods_Type.Sys_Goods_Unit ) outnum  ");
                      // ATypeID_ extends the join condition exactly as in the previous branch,
                      // then Sort orders the rows.
                      strSql.Append("on outnum.Sys_Goods_Id=Sys_Goods_Type.Sys_Goods_Id " + ATypeID_ + Sort);
                      break;
                  }
              // Summary read from Sys_StockOutReceipt alone: outnum and most subqueries do not
              // join logs. ATypeID_ is appended both inside several correlated subqueries and in
              // the outer join condition, so it must be a condition that is valid in both places.
              case "核算专业版":
              case Config.version.Accounting_Pro:
              case "核算简易版":
              case Config.version.Accounting_Entry:
              case "核算升级版":
              case Config.version.Accounting_Upgrade:
                  {
                      strSql.Append("select ");
                      strSql.Append("Sys_Goods_Type.sys_Goods_ID as TypeID, ");
                      strSql.Append("Sys_Goods_Type.Sys_Goods_Id as SID,  ");
                      strSql.Append("Sys_Goods_Type.Sys_Goods_Unit as Unit,  ");
                      strSql.Append("outnum.StockQuantity as Qout1,  ");
                      // "where 1=1" lets every further condition start with "and". Qout totals
                      // every receipt line of the goods.
                      strSql.Append("isnull((select sum(StockQuantity) as StockQuantity from Sys_StockOutReceipt ");
                      strSql.Append("where 1=1 ");
                      strSql.Append("and sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.Sys_Goods_Id),0) as Qout,  ");
                      //仓库出库 
                      strSql.Append("isnull((select sum(StockQuantity) as StockQuantity from Sys_StockOutReceipt ");
                      strSql.Append("where 1=1 ");
                      // QoutC counts only lines whose sys_Get_Name equals UserID. UserID was
                      // quote-escaped, so a value such as a'b is matched literally.
                      strSql.Append("and sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.Sys_Goods_Id and sys_Get_Name='" + UserID + "'),0) as QoutC,  ");//仓库 出库
                      strSql.Append("isnull((select sum(StockQuantity) as StockQuantity from Sys_StockOutReceipt ");
                      strSql.Append("where sys_Currency_Id='1' ");
                      // The currency-'1' and currency-'2' quantity columns have no alias, and
                      // ATypeID_ is appended inside these subqueries as well as in the join below.
                      strSql.Append("and sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.Sys_Goods_Id and Sys_StockOutlOG.isdrawing=1 " + ATypeID_ + "),0),  ");
                      strSql.Append("isnull((select sum(StockQuantity) as StockQuantity from Sys_StockOutReceipt ");
                      strSql.Append("where sys_Currency_Id='2' ");
                      strSql.Append("and sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.Sys_Goods_Id and Sys_StockOutlOG.isdrawing=1 " + ATypeID_ + "),0),  ");
                      // AbradtePrice in this branch sums Amount, not AbradtePrice, over Agetye=0
                      // lines of the goods.
                      strSql.Append("isnull((select sum(Amount) as Amount from Sys_StockOutReceipt ");
                      strSql.Append("where 1=1 ");
                      strSql.Append("and sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.Sys_Goods_Id and Agetye=0),0) as AbradtePrice,  ");
                      strSql.Append("isnull((select sum(Amount) as Amount from Sys_StockOutReceipt ");
                      strSql.Append("where sys_Currency_Id='1' ");
                      strSql.Append("and sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.Sys_Goods_Id and Sys_StockOutlOG.isdrawing=1 " + ATypeID_ + "),0) as AbradtePrice1,  ");
                      strSql.Append("isnull((select sum(Amount) as Amount1 from Sys_StockOutReceipt ");
                      strSql.Append("where sys_Currency_Id='2' ");
                      strSql.Append("and sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.Sys_Goods_Id and Sys_StockOutlOG.isdrawing=1 " + ATypeID_ + "),0) as AbradtePrice2,  ");
                      strSql.Append("Sys_Goods_Type.Unit ");
                      strSql.Append("from Sys_Goods_Type inner join ");
                      // outnum here groups receipts directly by goods and unit, without requiring
                      // a log. Any goods with a receipt line appears once.
                      strSql.Append("(select sum(StockQuantity) as StockQuantity,sys_Goods_Id,Sys_Goods_Type.Sys_Goods_Unit as Unit ");
                      strSql.Append("from Sys_StockOutReceipt inner join Sys_Goods_Type on Sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.Sys_Goods_Id group by sys_Goods_Id,Sys_Goods_Type.Sys_Goods_Unit ) outnum  ");
                      // ATypeID_ continues the ON condition exactly as in the other summary
                      // branches, followed by Sort.
                      strSql.Append("on outnum.Sys_Goods_Id=Sys_Goods_Type.Sys_Goods_Id " + ATypeID_ + Sort);
                      break;
                  }
              // Same storage-based sums as the stock branch, plus a QoutC column for lines whose
              // sys_Get_Name equals UserID. ATypeID_ is also appended inside the AbradtePrice1 and
              // AbradtePrice2 subqueries.
              case "库存型核算专业版":
              case Config.version.Cartel_Pro:
              case "库存型核算简易版":
              case Config.version.Cartel_Entry:
              case "库存型核算升级版":
              case Config.version.Cartel_Upgrade:
                  {
                      strSql.Append("select ");
                      strSql.Append("Sys_Goods_Type.sys_Goods_ID as TypeID, ");
                      strSql.Append("Sys_Goods_Type.Sys_Goods_Id as SID,  ");
                      strSql.Append("Sys_Goods_Type.Sys_Goods_Unit as Unit,  ");
                      strSql.Append("outnum.StockQuantity as Qout1,  ");
                      strSql.Append("isnull((select sum(StockQuantity) as StockQuantity from Sys_StockOut_Storage,Sys_StockOutlOG ");
                      strSql.Append("where Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOut_Storage.Sys_StockOut_ID   ");
                      strSql.Append("and sys_Goods_Type.Sys_Goods_Id=Sys_StockOut_Storage.Sys_Goods_Id),0) as Qout,  ");

                      //仓库出库 
                      strSql.Append("isnull((select sum(StockQuantity) as StockQuantity from Sys_StockOut_Storage,Sys_StockOutlOG ");
                      // QoutC sums storage quantities of lines joined to a log and taken by
                      // UserID, defaulting to 0 when there are none.
                      strSql.Append("where Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOut_Storage.Sys_StockOut_ID ");
                      strSql.Append("and sys_Goods_Type.Sys_Goods_Id=Sys_StockOut_Storage.Sys_Goods_Id and sys_Get_Name='" + UserID + "'),0) as QoutC,  ");//仓库 出库

                      strSql.Append("isnull((select sum(StockQuantity) as StockQuantity from Sys_StockOut_Storage,Sys_StockOutlOG ");
                      strSql.Append("where sys_Currency_Id='1' and Sys_StockOutlOG.isdrawing=1 ");
                      strSql.Append("and Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOut_Storage.Sys_StockOut_ID and sys_Goods_Type.Sys_Goods_Id=Sys_StockOut_Storage.Sys_Goods_Id),0),  ");
                      strSql.Append("isnull((select sum(StockQuantity) as StockQuantity from Sys_StockOut_Storage,Sys_StockOutlOG ");
                      strSql.Append("where sys_Currency_Id='2' and Sys_StockOutlOG.isdrawing=1 ");
                      strSql.Append("and Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOut_Storage.Sys_StockOut_ID  and sys_Goods_Type.Sys_Goods_Id=Sys_StockOut_Storage.Sys_Goods_Id),0),  ");
                      strSql.Append("isnull((select sum(UsableTotal) as UsableTotal from Sys_StockOut_Storage,Sys_StockOutlOG ");
                      strSql.Append("where Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOut_Storage.Sys_StockOut_ID ");
                      strSql.Append("and sys_Goods_Type.Sys_Goods_Id=Sys_StockOut_Storage.Sys_Goods_Id and Agetye=0),0) as AbradtePrice,  ");

                      strSql.Append("isnull((select sum(UsableTotal) as UsableTotal from Sys_StockOut_Storage,Sys_StockOutlOG ");
                      strSql.Append("where sys_Currency_Id='1' ");
                      strSql.Append("and Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOut_Storage.Sys_StockOut_ID and sys_Goods_Type.Sys_Goods_Id=Sys_StockOut_Storage.Sys_Goods_Id ");
                      // Unlike the stock branch, these currency-split UsableTotal sums have no
                      // Agetye=0 test, so lines of any Agetye value count. ATypeID_ narrows them
                      // further.
                      strSql.Append("and Sys_StockOutlOG.isdrawing=1 " + ATypeID_ + "),0) as AbradtePrice1,  ");

                      strSql.Append("isnull((select sum(UsableTotal) as UsableTotal from Sys_StockOut_Storage,Sys_StockOutlOG ");
                      strSql.Append("where sys_Currency_Id='2' ");
                      strSql.Append("and Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOut_Storage.Sys_StockOut_ID and sys_Goods_Type.Sys_Goods_Id=Sys_StockOut_Storage.Sys_Goods_Id ");
                      strSql.Append("and Sys_StockOutlOG.isdrawing=1 " + ATypeID_ + "),0) as AbradtePrice2,  ");

                      strSql.Append("Sys_Goods_Type.Unit ");
                      strSql.Append("from Sys_Goods_Type inner join ");
                      strSql.Append("(select sum(StockQuantity) as StockQuantity,sys_Goods_Id,Sys_Goods_Type.Sys_Goods_Unit as Unit ");
                      strSql.Append("from Sys_StockOut_Storage inner join Sys_StockOutlOG on Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOut_Storage.Sys_StockOut_ID ");
                      strSql.Append("inner join Sys_Goods_Type on Sys_Goods_Type.Sys_Goods_Id=Sys_StockOut_Storage.Sys_Goods_Id group by sys_Goods_Id,Sys_Goods_Type.Sys_Goods_Unit ) outnum  ");
                      // Goods rows survive only if they join outnum and satisfy ATypeID_. Sort
                      // orders them.
                      strSql.Append("on outnum.Sys_Goods_Id=Sys_Goods_Type.Sys_Goods_Id " + ATypeID_ + Sort);
                      break;
                  }


              // No SQL is appended. The empty builder text goes through the same execution step
              // below as any branch's batch.
              default:
                  {
                      break;

                  }
          }
          // A new DataTable is handed to sql_table, and whatever object sql_table returns becomes
          // the method's result.
          DataTable list = new DataTable();
          list = stock.sql_table(strSql.ToString(), list);
          return list;
      }
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public DataTable GetDetailList(string EditionName, DbHelperSQL stock, string BeginDate, string EndDate, string STypeID_, string ATypeID_, string ANum, string UserID)
        {
            // Line-level report between BeginDate and EndDate. Each branch builds its own batch.
            // Retail, supermarket and clothing editions can be limited to one store, while the
            // accounting and stock-type branches return all stores and merge inbound documents
            // into the same columns with UNION ALL.
            StringBuilder strSql = new StringBuilder();
            // Both dates and UserID are placed inside quoted literals, hence the escaping. The
            // dates must be text the server can convert for comparison. BETWEEN includes both
            // ends, so against a column that stores times, an EndDate with no time part stops at
            // the start of that day.
            BeginDate = SqlText(BeginDate);
            EndDate = SqlText(EndDate);
            UserID = SqlText(UserID);

            string Sort = "";
            // There is no default label. An edition that matches no case leaves the builder empty,
            // and that text is still passed to sql_table.
            switch (EditionName)
            {
                case Config.version.Retail_Pro:
                case "零售系统专业版":
                case Config.version.Retail_Entry:
                case "零售系统简易版":
                case Config.version.Retail_Upgrade:
                case "零售系统升级版":
                case Config.version.Supermarket_Pro:
                case "中百超市专业版":
                case Config.version.Supermarket_Entry:
                case "中百超市简易版":
                case Config.version.Supermarket_Upgrade:
                case "中百超市升级版":
                case Config.version.Clothing_Pro:
                case "鞋服系统专业版":
                    {
                        // "admin" or ANum "1001" gives no filter. Otherwise the filter is
                        // sys_Store.Sys_Store_Id = UserID. sys_Store is left-joined, so when the
                        // filter is active, a WHERE test on it also drops lines whose store has no
                        // sys_Store row.
                        string strWhere = "";
                        if (UserID == "admin")
                        {
                            strWhere = "";
                        }
                        else
                        {
                            if (ANum == "1001")
                            {
                                strWhere = "";
                            }
                            else
                            {
                                strWhere = " and sys_Store.Sys_Store_Id = '" + UserID + "'";
                            }
                        }
                        // The two INSERTs fill the session's existing temporary table #tab1, which
                        // must have columns matching these lists by position. The first INSERT
                        // takes Sys_StockOut documents directly, and the second reaches them
                        // through Sys_StockOutlOG.
                        strSql.Append(" INSERT INTO #tab1 ");
                        strSql.Append(" SELECT 1,Agetye,sys_stockout.Sys_StockOut_ID ");
                        // Composite key: stock-out ID followed by the date's year, month and day
                        // as text. DATENAME gives the month as a name in the session language and
                        // the day without a leading zero, so ID X dated on the 5th of the third
                        // month gives X, the year, "March" and "5" under English. The same
                        // expression fills both the Sys_StockOut_ID and ID1 columns.
                        strSql.Append(",sys_stockout.Sys_StockOut_ID+DATENAME(year,Sys_StockOut_Date)+DATENAME(month,Sys_StockOut_Date)+DATENAME(DAY,Sys_StockOut_Date)");
                        strSql.Append(" as Sys_StockOut_ID,sys_stockout.Sys_StockOut_ID+DATENAME(year,Sys_StockOut_Date)+DATENAME(month,Sys_StockOut_Date)+DATENAME(DAY,Sys_StockOut_Date) as ID1 ");
                        strSql.Append(",Sys_StockOut_Date,sys_DrawUser.UserName as name,sys_Store.sys_Store_Name  as Sys_Stock_Name,Sys_StockOut_Manager ");
                        strSql.Append(",sys_goods_type.sys_Goods_ID,sys_goods_type.sys_Goods_Name,Sys_Stock_ATypeDetails.AreaUnit as sys_Goods_Unit,Sys_StockOutReceipt.StockQuantity,Price,Amount,SalePrice,Usableamount,listingTime ");
                        strSql.Append("FROM  Sys_StockOutReceipt ");
                        strSql.Append("INNER JOIN  Sys_StockOut ON sys_stockout.Sys_StockOut_ID=Sys_StockOutReceipt.Sys_StockOut_ID ");
                        strSql.Append("INNER JOIN  sys_goods_type ON sys_goods_type.Sys_Goods_Id=Sys_StockOutReceipt.Sys_Goods_Id ");
                        strSql.Append(" inner join Sys_Stock_ATypeDetails on  Sys_Stock_ATypeDetails.ID=Sys_StockOutReceipt.Sys_Stock_TypeID ");
                        // Left joins keep lines whose member code or store has no match, leaving
                        // name or Sys_Stock_Name NULL.
                        strSql.Append("LEFT JOIN  sys_DrawUser ON sys_DrawUser.sys_MemberInCode=sys_StockOut.sys_stockout_Member ");
                        strSql.Append("LEFT JOIN  sys_Store ON sys_Store.Sys_Store_ID=Sys_StockOutReceipt.sys_stock_Id ");
                        // The first INSERT keeps only goods listed in sys_colors_sizes with
                        // sys_clean=0, dated inside the range on audited documents, and narrowed
                        // by the store filter.
                        strSql.Append("where  sys_goods_type.Sys_Goods_Id in (select Sys_Goods_ID from  sys_colors_sizes where sys_clean=0) and ((Sys_StockOut_Date BETWEEN '" + BeginDate + "' AND  '" + EndDate + "') and Sys_StockOut.Sys_StockOut_Auditing<>0)" + strWhere + "");
                        // The second INSERT has neither the audit test nor the sys_colors_sizes
                        // test. A line meeting both inserts' conditions therefore lands in #tab1
                        // twice.
                        strSql.Append(" INSERT INTO #tab1 ");
                        strSql.Append(" SELECT 1,Agetye,sys_stockout.Sys_StockOut_ID ");
                        strSql.Append(",sys_stockout.Sys_StockOut_ID+DATENAME(year,Sys_StockOut_Date)+DATENAME(month,Sys_StockOut_Date)+DATENAME(DAY,Sys_StockOut_Date)");
                        strSql.Append(" as Sys_StockOut_ID,sys_stockout.Sys_StockOut_ID+DATENAME(year,Sys_StockOut_Date)+DATENAME(month,Sys_StockOut_Date)+DATENAME(DAY,Sys_StockOut_Date) as ID1 ");
                        strSql.Append(",Sys_StockOut_Date,sys_DrawUser.UserName as name,sys_Store.sys_Store_Name  as Sys_Stock_Name,Sys_StockOut_Manager ");
                        strSql.Append(",sys_goods_type.sys_Goods_ID,sys_goods_type.sys_Goods_Name,Sys_Stock_ATypeDetails.AreaUnit as sys_Goods_Unit,Sys_StockOutReceipt.StockQuantity,Price,Amount,SalePrice,Usableamount,listingTime ");
                        strSql.Append("FROM Sys_StockOutReceipt ");
                        strSql.Append(" inner join  Sys_StockOutlOG on Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOutReceipt.Sys_StockOut_ID ");
                        strSql.Append(" inner join Sys_Goods_Type on Sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.sys_Goods_Id ");
                        strSql.Append(" inner join Sys_Stock_ATypeDetails on Sys_Stock_ATypeDetails.ID=Sys_StockOutReceipt.sys_Stock_TypeID ");
                        strSql.Append(" inner join sys_stockout on sys_stockout.Sys_StockOut_ID=Sys_StockOutlOG.Sys_StockOut_ID");
                        strSql.Append(" LEFT JOIN  sys_DrawUser ON sys_DrawUser.sys_MemberInCode=sys_StockOut.sys_stockout_Member");
                        // Here the store name comes from the log's Sys_stock_Id, whereas the first
                        // INSERT used the receipt's sys_stock_Id.
                        strSql.Append(" LEFT JOIN sys_Store ON sys_Store.Sys_Store_ID=Sys_StockOutlOG.Sys_stock_Id");
                        strSql.Append(" where (Sys_StockOut_Date BETWEEN '" + BeginDate + "' AND  '" + EndDate + "') " + strWhere + " ");
                        // The final SELECT returns the rows to the caller. It reads the base
                        // tables again rather than #tab1, and adds isdrawing, Agetye and
                        // sys_Get_Name columns.
                        strSql.Append("SELECT Sys_StockOutReceipt.Sys_StockOut_ID");
                        strSql.Append(",sys_stockout.Sys_StockOut_ID+DATENAME(year,Sys_StockOut_Date)+DATENAME(month,Sys_StockOut_Date)+DATENAME(DAY,Sys_StockOut_Date)");
                        strSql.Append(" as Sys_StockOut_ID1,sys_stockout.Sys_StockOut_ID+DATENAME(year,Sys_StockOut_Date)+DATENAME(month,Sys_StockOut_Date)+DATENAME(DAY,Sys_StockOut_Date) as ID1 ,sys_stockout.Sys_StockOut_ID ");
                        strSql.Append(",Sys_StockOut_Date,sys_memberin.sys_member_Name  as name,sys_Store.sys_Store_Name as  Sys_Stock_Name,Sys_StockOut_Manager ");
                        strSql.Append(",sys_goods_type.sys_Goods_ID,sys_goods_type.sys_Goods_Name,Sys_Stock_ATypeDetails.AreaUnit as sys_Goods_Unit,Sys_StockOutReceipt.StockQuantity,Price,Amount,SalePrice,Usableamount,Sys_StockOutlOG.isdrawing,listingTime,Agetye,sys_Get_Name "+Sort);
                        strSql.Append(" FROM  Sys_StockOutReceipt ");
                        strSql.Append(" inner join  Sys_StockOutlOG on Sys_StockOutlOG.Sys_StockOut_ID=Sys_StockOutReceipt.Sys_StockOut_ID ");
                        strSql.Append(" inner join Sys_Goods_Type on Sys_Goods_Type.Sys_Goods_Id=Sys_StockOutReceipt.sys_Goods_Id ");
                        strSql.Append(" inner join Sys_Stock_ATypeDetails on Sys_Stock_ATypeDetails.ID=Sys_StockOutReceipt.sys_Stock_TypeID ");
                        strSql.Append(" inner join sys_stockout on sys_stockout.Sys_StockOut_ID=Sys_StockOutlOG.Sys_StockOut_ID");
                        strSql.Append(" LEFT JOIN sys_Store ON sys_Store.Sys_Store_ID=Sys_StockOutlOG.Sys_stock_Id");
                        // The name column here is the member name matched on the receipt's
                        // sys_Get_Name. The INSERTs used the draw user instead.
                        strSql.Append(" LEFT JOIN  sys_memberin ON sys_memberin.sys_member_Code=Sys_StockOutReceipt.sys_Get_Name");
                        strSql.Append(" where (Sys_StockOut_Date BETWEEN '" + BeginDate + "' AND  '" + EndDate + "') " + strWhere + "");
                        // The ORDER BY applies only to this final SELECT and sorts by the log's
                        // stock-out ID, highest first.
                        strSql.Append(" order by  Sys_StockOutlOG.Sys_StockOut_ID DESC");
                        break;
                    }
                case Config.version.Clothing_Entry:
                case "鞋服系统简易版":
                case Config.version.Clothing_Upgrade:
                case "鞋服系统升级版":
                case Config.version.Clothing_trial:
                case "鞋服系统试用版":
                    {
                        // The fragment is unqualified, so sys_stock_Id must resolve to a single
                        // table in both halves of the UNION ALL below.
                        string strWhere = "";
                        if (UserID == "admin")
                        {
                            strWhere = "";
                        }
                        else
                        {
                            if (ANum == "1001")
                            {
                                strWhere = "";
                            }
                            else
                            {
                                strWhere = "and sys_stock_Id='" + UserID + "'";
                            }
                        }
                        // The outbound half begins with a constant 1 and the row's Agetye, then
                        // the raw and composite document IDs.
                        strSql.Append("SELECT 1,Agetye,Sys_StockOutReceipt.Sys_StockOut_ID ");
                        strSql.Append(",Sys_StockOutReceipt.Sys_StockOut_ID+DATENAME(year,Sys_StockOut.Sys_StockOut_Date)+DATENAME(month,Sys_StockOut.Sys_StockOut_Date)+DATENAME(DAY,Sys_StockOut.Sys_StockOut_Date)");
                        strSql.Append(" as Sys_StockOut_ID,Sys_StockOutReceipt.Sys_StockOut_ID+DATENAME(year,Sys_StockOut.Sys_StockOut_Date)+DATENAME(month,Sys_StockOut.Sys_StockOut_Date)+DATENAME(DAY,Sys_StockOut.Sys_StockOut_Date) as ID1 ");
                        strSql.Append(",Sys_StockOut.Sys_StockOut_Date,Sys_DrawUser.UserName as name,Sys_Stock.Sys_Stock_Name  as Sys_Stock_Name,Sys_StockOut.Sys_StockOut_Manager ");
                        strSql.Append(",Sys_Goods_Type.sys_Goods_ID,Sys_Goods_Type.sys_Goods_Name,Sys_Goods_Type.Sys_Goods_Unit as sys_Goods_Unit,amount as StockQuantity,AbradtePrice,Usableamount,SalePrice,UsableTotal,ListingTime "+Sort+" ");
                        // The sys_stock_sort=1 join condition and the inner joins to Sys_DrawUser
                        // and Sys_Stock drop outbound documents without a matching sort, member or
                        // stock. The outer join from goods becomes inner in effect, because the
                        // following inner joins need a receipt.
                        strSql.Append("FROM Sys_GooDS_Type LEFT OUTER JOIN Sys_StockOutReceipt ON Sys_GooDS_Type.Sys_Goods_Id = Sys_StockOutReceipt.Sys_Goods_Id  INNER JOIN Sys_StockOut ON Sys_StockOutReceipt.Sys_StockOut_ID = Sys_StockOut.Sys_StockOut_ID and sys_stock_sort=1 INNER JOIN Sys_DrawUser ON Sys_StockOut.Sys_StockOut_Member = Sys_DrawUser.sys_MemberInCode INNER JOIN Sys_Stock ON Sys_StockOut.sys_stock_Id = Sys_Stock.Sys_Stock_Id WHERE (Sys_StockOut.Sys_StockOut_Date BETWEEN   '" + BeginDate + "'  AND   '" + EndDate + "'  ) " + strWhere + "");
                        strSql.Append("/*商品入库*/ ");
                        // UNION ALL pairs columns by position and keeps duplicates between the
                        // halves. Any column added to one SELECT must be added at the same
                        // position in the other.
                        strSql.Append("UNION ALL ");
                        // The inbound half fixes Agetye to 0 and applies DISTINCT, which removes
                        // repeated rows only within this half.
                        strSql.Append("SELECT DISTINCT 1,0 as Agetye,Sys_StockInReceipt.Sys_StockIn_ID ");
                        strSql.Append(",Sys_StockInReceipt.Sys_StockIn_ID+DATENAME(year,Sys_StockIn.Sys_StockIn_Date)+DATENAME(month,Sys_StockIn.Sys_StockIn_Date)+DATENAME(DAY,Sys_StockIn.Sys_StockIn_Date)");
                        strSql.Append(" as Sys_StockOut_ID,Sys_StockInReceipt.Sys_StockIn_ID+DATENAME(year,Sys_StockIn.Sys_StockIn_Date)+DATENAME(month,Sys_StockIn.Sys_StockIn_Date)+DATENAME(DAY,Sys_StockIn.Sys_StockIn_Date) as ID1 ");
                        // The inbound date is aliased Sys_StockOut_Date. Result column names come
                        // from the first SELECT anyway, so this alias changes nothing in the
                        // output.
                        strSql.Append(",Sys_StockIn.Sys_StockIn_Date as Sys_StockOut_Date,sys_User.sys_User_Name as name,Sys_Stock.Sys_Stock_Name  as Sys_Stock_Name,Sys_StockIn.Sys_StockIn_Manager ");
                        strSql.Append(",Sys_Goods_Type.sys_Goods_ID,Sys_Goods_Type.Sys_Goods_Name,Sys_Goods_Type.Sys_Goods_Unit as sys_Goods_Unit,sys_instockreceipt.amount as StockQuantity,price as AbradtePrice,Usableamount,SalePrice,UsableTotal,ListingTime ");
                        // Only stock-in types 1 and 4 inside the range are included. sys_user is
                        // left-joined, so documents without a matching operator still appear, with
                        // a NULL name.
                        strSql.Append("FROM Sys_GooDS_Type LEFT OUTER JOIN sys_instockreceipt ON Sys_GooDS_Type.Sys_Goods_Id = sys_instockreceipt.Sys_Goods_Id  INNER JOIN Sys_StockIn ON sys_instockreceipt.Sys_StockIn_ID = Sys_StockIn.Sys_StockIn_ID INNER JOIN Sys_Stock ON Sys_StockIn.sys_stock_Id = Sys_Stock.Sys_Stock_Id left Join sys_user on sys_StockIn.sys_StockIn_Operator=sys_user.sys_User_sys WHERE (Sys_StockIn.sys_StockType=1  or Sys_StockIn.sys_StockType=4 ) and (Sys_StockIn.Sys_StockIn_Date BETWEEN    '" + BeginDate + "'  AND    '" + EndDate + "'  ) " + strWhere + "");
                        // This ORDER BY sorts the whole union by the first SELECT's
                        // Sys_StockOut_ID column, which holds the composite key for both halves.
                        strSql.Append(" order by Sys_StockOut_ID DESC");
                        break;
                    }
                case Config.version.Accounting_Pro:
                case "核算专业版":
                case Config.version.Accounting_Entry:
                case "核算简易版":
                case Config.version.Accounting_Upgrade:
                case "核算升级版":
                    { 
                            // No store filter is used in this branch. Outbound receipt lines start
                            // with the constant 0 and their own Agetye.
                            strSql.Append(" SELECT 0,Agetye,Sys_StockOut.Sys_StockOut_ID ");
                            strSql.Append(",Sys_StockOut.Sys_StockOut_ID+DATENAME(year,Sys_StockOut_Date)+DATENAME(month,Sys_StockOut_Date)+DATENAME(DAY,Sys_StockOut_Date)");
                            strSql.Append(" as Sys_StockOut_ID,Sys_StockOut.Sys_StockOut_ID+DATENAME(year,Sys_StockOut_Date)+DATENAME(month,Sys_StockOut_Date)+DATENAME(DAY,Sys_StockOut_Date) as ID1 ");
                            strSql.Append(",Sys_StockOut_Date,sys_DrawUser.UserName as name,Sys_Stock.Sys_Stock_Name  as Sys_Stock_Name,Sys_StockOut_Manager ");
                            strSql.Append(",Sys_Goods_Type.sys_Goods_ID,Sys_Goods_Type.sys_Goods_Name,Sys_Goods_Type.Sys_Goods_Unit as sys_Goods_Unit,amount as StockQuantity,AbradtePrice,Usableamount,SalePrice,UsableTotal,ListingTime,sys_Get_Name ");
                            // Inner joins to Sys_StockOut, Sys_DrawUser and Sys_Stock keep only
                            // receipts whose document has a matching member and stock.
                            strSql.Append("FROM Sys_GooDS_Type LEFT OUTER JOIN Sys_StockOutReceipt ON Sys_GooDS_Type.Sys_Goods_Id = Sys_StockOutReceipt.Sys_Goods_Id  INNER JOIN Sys_StockOut ON Sys_StockOutReceipt.Sys_StockOut_ID = Sys_StockOut.Sys_StockOut_ID INNER JOIN Sys_DrawUser ON Sys_StockOut.Sys_StockOut_Member = Sys_DrawUser.sys_MemberInCode INNER JOIN Sys_Stock ON Sys_StockOut.sys_stock_Id = Sys_Stock.Sys_Stock_Id WHERE (Sys_StockOut.Sys_StockOut_Date BETWEEN    '" + BeginDate + "'  AND    '" + EndDate + "'  ) ");
                            strSql.Append("/*商品入库*/ ");
                            strSql.Append("UNION ALL ");
                            // Inbound rows put the constant 2 in the Agetye position, so a reader
                            // can tell them apart from outbound rows, whose stored Agetye values
                            // are read as they are.
                            strSql.Append("SELECT 0,2,Sys_StockIn.Sys_StockIn_ID ");
                            strSql.Append(",Sys_StockIn.Sys_StockIn_ID+DATENAME(year,Sys_StockIn_Date)+DATENAME(month,Sys_StockIn_Date)+DATENAME(DAY,Sys_StockIn_Date)");
                            strSql.Append(" as Sys_StockOut_ID,Sys_StockIn.Sys_StockIn_ID+DATENAME(year,Sys_StockIn_Date)+DATENAME(month,Sys_StockIn_Date)+DATENAME(DAY,Sys_StockIn_Date) as ID1");
                            // Inbound rows carry a constant name. The manager column takes the
                            // operator's sys_User_sys through the tt1 join.
                            strSql.Append(",Sys_StockIn_Date as Sys_StockOut_Date,''  as name,tt4.Sys_Stock_Name  as Sys_Stock_Name,tt1.sys_User_sys as Sys_StockOut_Manager ");
                            strSql.Append("  ,Sys_Goods_Type.sys_Goods_ID,Sys_Goods_Type.sys_Goods_Name,Sys_Goods_Type.Sys_Goods_Unit as sys_Goods_Unit,Sys_StockIn.num,Sys_StockIn.price ");
                            strSql.Append(",0 as Usableamount,SalePrice,Sys_StockIn.Total as UsableTotal,ListingTime ");
                            strSql.Append(" from Sys_StockIn left join Sys_GooDS_Type  on Sys_GooDS_Type.Sys_Goods_Id = Sys_StockIn.Sys_Goods_Id ");
                            strSql.Append(" left join Sys_user tt1 on  Sys_StockIn.Sys_StockIn_Operator=tt1.sys_User_sys ");
                            strSql.Append(" left join sys_user  on  Sys_StockIn.sys_StockIn_OPeratorTF=sys_user.sys_User_sys");
                            // tt4 supplies the stock name only for stocks with Sys_Stock_Kind '7'.
                            // For any other stock the left join leaves Sys_Stock_Name NULL, and
                            // the row is kept.
                            strSql.Append(" left join (select * from  Sys_Stock WHERE   Sys_Stock_Kind='7'  ) tt4 on  Sys_StockIn.sys_stock_Id= tt4.Sys_Stock_Id ");
                            strSql.Append(" left join (select * from  Sys_Stock WHERE   Sys_Stock_Kind='7'  ) tt5 on  Sys_StockIn.sys_stock_IdTF= tt5.Sys_Stock_Id ");
                            // AND binds before OR, so the supplier test reads as "SupplierID is
                            // not null, or both SupplierID<>0 and a type other than 5". Only
                            // type-1 stock-ins dated within the range pass.
                            strSql.Append("WHERE  ( Sys_StockIn.sys_StockType=1 ) and (Sys_StockIn.Sys_StockIn_Date  BETWEEN '" + BeginDate + "' AND  '" + EndDate + "' )  and (SupplierID is not null  or SupplierID<>0 and Sys_StockIn.sys_StockType not  in(5))");
                            strSql.Append(" order by Sys_StockOut_ID DESC");
                           break;
                    }
                case Config.version.Cartel_Pro:
                case "库存型核算专业版":
                case Config.version.Cartel_Entry:
                case "库存型核算简易版":
                case Config.version.Cartel_Upgrade:
                case "库存型核算升级版":
                        {
                            // Outbound rows are read from Sys_StockOut_Storage lines instead of
                            // receipts. There is no store filter.
                            strSql.Append(" SELECT 0,Agetye,Sys_StockOut.Sys_StockOut_ID ");
                            strSql.Append(",Sys_StockOut.Sys_StockOut_ID+DATENAME(year,Sys_StockOut_Date)+DATENAME(month,Sys_StockOut_Date)+DATENAME(DAY,Sys_StockOut_Date)");
                            strSql.Append(" as Sys_StockOut_ID,Sys_StockOut.Sys_StockOut_ID+DATENAME(year,Sys_StockOut_Date)+DATENAME(month,Sys_StockOut_Date)+DATENAME(DAY,Sys_StockOut_Date) as ID1 ");
                            // The name column is the stock name looked up through sys_memberTF
                            // among kind-'7' stocks. The stock column comes from the inner-joined
                            // tt8, so documents without a stock row are dropped.
                            strSql.Append(",Sys_StockOut_Date,tt0.Sys_Stock_Name as name,tt8.Sys_Stock_Name  as Sys_Stock_Name,Sys_StockOut_Manager ");
                            strSql.Append(",Sys_Goods_Type.sys_Goods_ID,Sys_Goods_Type.sys_Goods_Name,Sys_Goods_Type.Sys_Goods_Unit as sys_Goods_Unit,amount as StockQuantity,AbradtePrice,Usableamount,SalePrice,UsableTotal,ListingTime,sys_Get_Name "+Sort);
                            strSql.Append("FROM Sys_GooDS_Type LEFT OUTER JOIN Sys_StockOut_Storage ON Sys_GooDS_Type.Sys_Goods_Id = Sys_StockOut_Storage.Sys_Goods_Id  INNER JOIN Sys_StockOut ON Sys_StockOut_Storage.Sys_StockOut_ID = Sys_StockOut.Sys_StockOut_ID left join (select * from  Sys_Stock WHERE   Sys_Stock_Kind='7'  ) tt0 on Sys_StockOut.sys_memberTF = tt0.Sys_Stock_Id INNER JOIN Sys_Stock as tt8 ON Sys_StockOut.sys_stock_Id = tt8.Sys_Stock_Id WHERE (Sys_StockOut.Sys_StockOut_Date BETWEEN '" + BeginDate + "' AND    '" + EndDate + "'  ) ");
                            strSql.Append("/*商品入库*/ ");
                            strSql.Append("UNION ALL ");
                            // Inbound rows have the same shape as in the accounting branch, with
                            // the constant 2 in the Agetye position and a fixed literal as name.
                            strSql.Append("SELECT 0,2,Sys_StockIn.Sys_StockIn_ID ");
                            strSql.Append(",Sys_StockIn.Sys_StockIn_ID+DATENAME(year,Sys_StockIn_Date)+DATENAME(month,Sys_StockIn_Date)+DATENAME(DAY,Sys_StockIn_Date)");
                            strSql.Append(" as Sys_StockOut_ID,Sys_StockIn.Sys_StockIn_ID+DATENAME(year,Sys_StockIn_Date)+DATENAME(month,Sys_StockIn_Date)+DATENAME(DAY,Sys_StockIn_Date) as ID1 ");
                            strSql.Append(",Sys_StockIn_Date as Sys_StockOut_Date,'入库' as name,tt4.Sys_Stock_Name  as Sys_Stock_Name,tt1.sys_User_sys ");
                            strSql.Append(",Sys_Goods_Type.sys_Goods_ID,Sys_Goods_Type.sys_Goods_Name,Sys_Goods_Type.Sys_Goods_Unit as sys_Goods_Unit,Sys_StockIn.num,Sys_StockIn.price ");
                            strSql.Append(",0 as Usableamount,SalePrice,Sys_StockIn.Total as UsableTotal ,ListingTime ");
                            strSql.Append(" from Sys_StockIn left join Sys_GooDS_Type  on Sys_GooDS_Type.Sys_Goods_Id = Sys_StockIn.Sys_Goods_Id ");
                            strSql.Append(" left join Sys_user tt1 on  Sys_StockIn.Sys_StockIn_Operator=tt1.sys_User_sys ");
                            strSql.Append(" left join sys_user  on  Sys_StockIn.sys_StockIn_OPeratorTF=sys_user.sys_User_sys");
                            strSql.Append(" left join (select * from  Sys_Stock WHERE   Sys_Stock_Kind='7'  ) tt4 on  Sys_StockIn.sys_stock_Id= tt4.Sys_Stock_Id ");
                            strSql.Append(" left join (select * from  Sys_Stock WHERE   Sys_Stock_Kind='7'  ) tt5 on  Sys_StockIn.sys_stock_IdTF= tt5.Sys_Stock_Id ");
                            // The same type-1, date-range and supplier conditions as the
                            // accounting branch, with AND binding before OR.
                            strSql.Append("WHERE  ( Sys_StockIn.sys_StockType=1) and (Sys_StockIn.Sys_StockIn_Date  BETWEEN '" + BeginDate + "' AND  '" + EndDate + "')  and (SupplierID is not null  or SupplierID<>0 and Sys_StockIn.sys_StockType not  in(5))");
                            strSql.Append(" order by Sys_StockOut_ID DESC");
                            break;
                        }

                case Config.version.Stock_Pro:
                case "库存型进销存专业版":
                case Config.version.Stock_Entry:
                case "库存型进销存简易版":
                case Config.version.Stock_Upgrade:
                case "库存型进销存升级版":
                    {
                        // Three-part union: outbound storage lines, then printed type-1 instorage
                        // documents, then receipt lines of type-6 instorage documents. All three
                        // share one column layout.
                        strSql.Append(" SELECT 0,Agetye,Sys_StockOut.Sys_StockOut_ID ");
                        strSql.Append(",Sys_StockOut.Sys_StockOut_ID+DATENAME(year,Sys_StockOut_Date)+DATENAME(month,Sys_StockOut_Date)+DATENAME(DAY,Sys_StockOut_Date)");
                        strSql.Append(" as Sys_StockOut_ID,Sys_StockOut.Sys_StockOut_ID+DATENAME(year,Sys_StockOut_Date)+DATENAME(month,Sys_StockOut_Date)+DATENAME(DAY,Sys_StockOut_Date) as ID1 ");
                        strSql.Append(",Sys_StockOut_Date,tt0.Sys_Stock_Name as name,tt8.Sys_Stock_Name  as Sys_Stock_Name,Sys_StockOut_Manager ");
                        strSql.Append(",Sys_Goods_Type.sys_Goods_ID,Sys_Goods_Type.sys_Goods_Name,Sys_Goods_Type.Sys_Goods_Unit as sys_Goods_Unit,amount as StockQuantity,AbradtePrice,Usableamount,SalePrice,UsableTotal,ListingTime,sys_Get_Name "+Sort);
                        // The outbound part matches the storage-based part of the previous branch:
                        // name through sys_memberTF among kind-'7' stocks, and stock through the
                        // inner-joined tt8.
                        strSql.Append("FROM Sys_GooDS_Type LEFT OUTER JOIN Sys_StockOut_Storage ON Sys_GooDS_Type.Sys_Goods_Id = Sys_StockOut_Storage.Sys_Goods_Id  INNER JOIN Sys_StockOut ON Sys_StockOut_Storage.Sys_StockOut_ID = Sys_StockOut.Sys_StockOut_ID left join (select * from  Sys_Stock WHERE   Sys_Stock_Kind='7'  ) tt0 on Sys_StockOut.sys_memberTF = tt0.Sys_Stock_Id INNER JOIN Sys_Stock as tt8 ON Sys_StockOut.sys_stock_Id = tt8.Sys_Stock_Id WHERE (Sys_StockOut.Sys_StockOut_Date BETWEEN '" + BeginDate + "' AND    '" + EndDate + "'  ) ");
                        strSql.Append("/*商品入库*/ ");
                        strSql.Append("UNION ALL ");
                        // Inbound documents from sys_instorage have their num and price columns
                        // aliased to the names the other parts use, with the constant 2 in the
                        // Agetye position.
                        strSql.Append("SELECT 0,2,sys_instorage.sys_instorage_ID ");
                        strSql.Append(",sys_instorage.sys_instorage_ID+DATENAME(year,sys_instorage_Date)+DATENAME(month,sys_instorage_Date)+DATENAME(DAY,sys_instorage_Date)");
                        strSql.Append(" as Sys_StockOut_ID,sys_instorage.sys_instorage_ID+DATENAME(year,sys_instorage_Date)+DATENAME(month,sys_instorage_Date)+DATENAME(DAY,sys_instorage_Date) as ID1 ");
                        strSql.Append(",sys_instorage_Date as Sys_StockOut_Date,'入库' as name,tt4.Sys_Stock_Name  as Sys_Stock_Name,tt1.sys_User_sys ");
                        strSql.Append(",Sys_Goods_Type.sys_Goods_ID,Sys_Goods_Type.sys_Goods_Name,Sys_Goods_Type.Sys_Goods_Unit as sys_Goods_Unit,sys_instorage.sys_num as num,sys_instorage.sys_price as price ");
                        strSql.Append(",0 as Usableamount,SalePrice,sys_instorage.Total as UsableTotal,ListingTime ");
                        strSql.Append(" from sys_instorage left join Sys_GooDS_Type  on Sys_GooDS_Type.Sys_Goods_Id = sys_instorage.sys_Goods_Id ");
                        strSql.Append(" left join Sys_user tt1 on  sys_instorage.Sys_StockIn_Operator=tt1.sys_User_sys ");
                        strSql.Append(" left join sys_user  on  sys_instorage.sys_StockIn_OPeratorTF=sys_user.sys_User_sys");
                        strSql.Append(" left join (select * from  Sys_Stock WHERE   Sys_Stock_Kind='7'  ) tt4 on  sys_instorage.sys_stock_Id= tt4.Sys_Stock_Id ");
                        strSql.Append(" left join (select * from  Sys_Stock WHERE   Sys_Stock_Kind='7'  ) tt5 on  sys_instorage.sys_stock_IdTF= tt5.Sys_Stock_Id ");
                        // Only type-1 instorage documents that are printed, have Old_check other
                        // than 1 and concern goods with sys_Storage=1 are kept. The date and
                        // supplier tests match the other branches.
                        strSql.Append("WHERE  ( sys_instorage.sys_StockType=1) and (Old_check<>1 and isprint=1) and (sys_instorage.sys_Goods_ID in (select sys_Goods_ID from Sys_Goods_Type where sys_Storage=1)) and (sys_instorage.sys_instorage_Date  BETWEEN '" + BeginDate + "' AND  '" + EndDate + "')  and (SupplierID is not null  or SupplierID<>0 and sys_instorage.sys_StockType not  in(5))");
                        strSql.Append("UNION ALL ");
                        // The third part puts constants 0 and 0 in the first two positions and
                        // removes repeated rows with DISTINCT.
                        strSql.Append("SELECT DISTINCT 0,0,Sys_StockInReceipt.sys_instorage_ID ");
                        strSql.Append(",Sys_StockInReceipt.sys_instorage_ID+DATENAME(year,sys_instorage.sys_instorage_Date)+DATENAME(month,sys_instorage.sys_instorage_Date)+DATENAME(DAY,sys_instorage.sys_instorage_Date)");
                        strSql.Append(" as Sys_StockOut_ID,Sys_StockInReceipt.sys_instorage_ID+DATENAME(year,sys_instorage.sys_instorage_Date)+DATENAME(month,sys_instorage.sys_instorage_Date)+DATENAME(DAY,sys_instorage.sys_instorage_Date) as ID1 ");
                        strSql.Append(",sys_instorage.sys_instorage_Date as Sys_StockOut_Date,sys_User.UserName as name,Sys_Stock.Sys_Stock_Name  as Sys_Stock_Name,sys_instorage.sys_instorage_Manager ");
                        strSql.Append(",Sys_Goods_Type.sys_Goods_ID,Sys_Goods_Type.Sys_Goods_Name,Sys_Goods_Type.Sys_Goods_Unit as sys_Goods_Unit,sys_instorageReceipt.amount as StockQuantity,price as AbradtePrice,Usableamount,SalePrice,UsableTotal,sys_instorageReceipt.ListingTime ");
                        // Only type-6 documents are read. isprint=1 sits in the left join's ON
                        // clause, so unprinted documents are still listed, but their name comes
                        // back NULL.
                        strSql.Append("FROM Sys_GooDS_Type LEFT OUTER JOIN sys_instorageReceipt ON Sys_GooDS_Type.Sys_Goods_Id = sys_instorageReceipt.Sys_Goods_Id  INNER JOIN sys_instorage ON sys_instorageReceipt.sys_instorage_ID = sys_instorage.sys_instorage_ID INNER JOIN Sys_Stock ON sys_instorage.sys_stock_Id = Sys_Stock.Sys_Stock_Id left Join Sys_DrawUser as sys_User on sys_instorage.sys_instorage_Operator=sys_User.sys_MemberInCode and isprint=1 WHERE sys_instorage.sys_StockType = 6 and (Sys_Goods_Type.sys_Storage = 1) AND (sys_instorage.Old_check <> 1) and (sys_instorage.sys_instorage_Date BETWEEN    '" + BeginDate + "'  AND    '" + EndDate + "'  ) ");
                        // Sorts the whole three-part union by the composite key column, highest
                        // first.
                        strSql.Append(" order by Sys_StockOut_ID DESC");
                    break;
                    }
                     
            }
            // Execution and return follow the same path as GetList: the batch text and a new
            // DataTable go to sql_table, and its result is returned.
            DataTable list = new DataTable();
            list = stock.sql_table(strSql.ToString(), list);
            return list;
        }
    }
}
