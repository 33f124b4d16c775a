/*
 * Looks up whether a bill has subsequent (split) bills for an operator, and fetches the data on
 * those links, from a SQL Server database reached through the passed DbHelperSQL. Both public
 * methods switch on a bill name and send each group of names down its own path. Some groups call
 * the stored procedure SP_GetBillSplit_App with parameters. Others build a SELECT on s_Bill and
 * s_SubsequenceBill whose text values go through SqlText first. A name outside every group yields
 * an empty DataTable, and the methods share no state, so they can be called in any order.
 */
using System;

using System.Data;
using Maticsoft.DBUtility;
using System.Data.SqlClient;
namespace AndroidSevice.DAL
{
    /// <summary>
    /// Stateless helper; the database helper is passed into each call rather than held in a field.
    /// </summary>
    public class GetSplit
    {
        /// <summary>
        /// 判断是否有子集
        /// </summary>
        /// <param name="OperatorId">传过来的id</param>
        /// <param name="BillIndexType">父级单表类型</param>
        public DataTable IsSplit(DbHelperSQL stock,string STYPEID_, string name, string OperatorId, string BillNumberId,string BillIndexType,string jj)
        {
            // Stays empty and is returned as is when name matches no case label.
            DataTable dt = new DataTable(); ;
            switch (name)
            {
                case "其它出库单":
                case "其它入库单":
                case "生产入库单":
                case "生产出库单":
                case "采购订单":
                case "采购验收单":
                case "采购退货单":
                    {
                        
                        IDataParameter[] parameters = {                
                                   new SqlParameter("@OperatorId", OperatorId),
                                   new SqlParameter("@BillNumberId", BillNumberId),
                                   new SqlParameter("@BillIndexType", BillIndexType)
                                   };
                        // The procedure's result replaces dt, and this group returns it with no
                        // further filtering.
                        dt = stock.RunProcedure("[SP_GetBillSplit_App]", parameters, dt);
                    }
                    break;
                case "销售订单":
                case "销售报价单":
                case "销售开票通知单":
                case "销售退货单":
                case "委外订单":
                case "委外加工入库单":
                case "委外加工出库单":
                    {
                        // Whichever way this test goes, the same six parameters are sent, so the
                        // procedure runs once for any BillIndexType in this group.
                        if(BillIndexType=="s_SaleOrder"||BillIndexType=="s_SaleOffer")
                        {
                            if (name == "销售订单" || name == "销售报价单" || name == "销售开票通知单" || name == "销售退货单" || name == "委外订单" || name == "委外加工入库单" || name == "委外加工出库单")
                            {
                                IDataParameter[] paras ={
                                                          new SqlParameter("@BillNumberId","666666"),
                                                          new SqlParameter("@BillIndexType",BillNumberId),
                                                          new SqlParameter("@EtypeID",OperatorId),
                                                          new SqlParameter("@RecycledDelete","0"),
                                                          new SqlParameter("@ShowAll","0"),
                                                          new SqlParameter("@BillNumber",BillNumberId)};
                                dt = stock.RunProcedure("[SP_GetBillSplit_App]", paras, dt);
                            }
                        }
                        else
                        {
                            IDataParameter[] paras ={
                                                      new SqlParameter("@BillNumberId","666666"),
                                                      new SqlParameter("@BillIndexType",BillNumberId),
                                                      new SqlParameter("@EtypeID",OperatorId),
                                                      new SqlParameter("@RecycledDelete","0"),
                                                      new SqlParameter("@ShowAll","0"),
                                                      new SqlParameter("@BillNumber",BillNumberId)};
                            dt = stock.RunProcedure("[SP_GetBillSplit_App]", paras, dt);
                        }
                        
                        // Only the "aaa" column of the first row is checked: a value of "0" keeps
                        // the procedure's table, and any other value turns it into an empty one.
                        // For example, aaa = 3 returns an empty table.
                        if (dt.Rows.Count>0&&dt.Rows[0]["aaa"].ToString() != "0")
                            dt = new DataTable();
                    }
                    break;
                case "采购退货通知单":
                case "采购申请":
                {
                    // Maps the two alias type codes to the codes stored in s_Bill before the
                    // lookup, e.g. "s_ApplicationBuyPU" becomes "s_ApplicationBuy".
                    if (BillIndexType == "s_ApplicationBuyPU") BillIndexType = "s_ApplicationBuy";
                    if (BillIndexType == "s_ChangeCusClient") BillIndexType = "s_ChangeCusSClient";
                    // Finds the bill of this type related to BillNumberId and skips rows marked
                    // with RecycledDelete = '1'.
                    string sql2 = "select * from dbo.s_Bill where NumberType='" + SqlText(BillIndexType) + "' and RelationID='" + SqlText(BillNumberId) + "' and RecycledDelete<>'1'";
                DataTable dtmtain= stock.Query(sql2).Tables[0];
                // Rows[0] requires at least one matching s_Bill row; when none exists, an empty
                // table is returned.
                if (dtmtain.Rows.Count == 0)
                    return new DataTable();
                // Counts the subsequent-bill links for this bill, type and operator whose
                // subNumberId equals the first column of the first s_Bill row found above.
                string sql = "select COUNT(1) as aaa from dbo.s_SubsequenceBill where BillNumberID='" + SqlText(BillNumberId) + "' and NumberType='" + SqlText(BillIndexType) + "' and OperatorId='" + SqlText(OperatorId) + "' and subNumberId='" + SqlText(dtmtain.Rows[0][0].ToString())+"' and RecycledDelete<>'1'";
                     dt = stock.Query(sql).Tables[0];
                     // Either value of jj applies the same test, and COUNT always returns one row.
                     // A count of 0 gives an empty table, and a count of 2 returns the one-row
                     // table with aaa = 2.
                     if (jj == "s_ApplicationBuyPU")
                     {
                         if (dt.Rows.Count > 0 && dt.Rows[0]["aaa"].ToString() == "0")
                             dt = new DataTable();
                     }
                     else
                     {
                         if (dt.Rows.Count > 0 && dt.Rows[0]["aaa"].ToString() == "0")
                             dt = new DataTable();
                     }
                      break;
                }
            } 
                 return dt;
                  
        }

        /// <summary>
        /// Unlike IsSplit, this returns the linked data itself, using type codes translated between
        /// a bill and its subsequent bill.
        /// </summary>
        public DataTable GetData(DbHelperSQL stock,string STypeID_, string editionname,string billtypeid, string Etypeid, string Billid)
        {
            DataTable dt = new DataTable();

            switch (editionname)
            {
                case "其它出库单":
                case "其它入库单":
                case "生产入库单":
                case "生产出库单":
                case "采购订单":
                case "采购验收单":
                case "采购退货单":
                    {
                        // Sale offer or sale order types become "s_SOffer", and every other type
                        // becomes "s_LineUse", before the procedure call.
                        if (billtypeid == "s_SaleOffer" || billtypeid == "s_SaleOrder")
                            billtypeid = "s_SOffer";
                        else
                            billtypeid = "s_LineUse";
                        IDataParameter[] parameters = {                
                                   new SqlParameter("@OperatorId", Etypeid),
                                   new SqlParameter("@BillNumberId", Billid),
                                   new SqlParameter("@BillIndexType", billtypeid),
                                   new SqlParameter("@RecycledDelete", "0"),
                                   new SqlParameter("@ShowAll", "0")
                                   };
                        // Sends five parameters with no @BillNumber, unlike the six sent by
                        // IsSplit's sales group.
                        dt = stock.RunProcedure("[SP_GetBillSplit_App]", parameters, dt);
                    };break;
                case "采购退货通知单":
                case "采购申请":
                    {
                        // Maps each alias code to its partner in both directions, e.g.
                        // "s_ApplicationBuy" becomes "s_ApplicationBuyPU" and the reverse. The
                        // batch and stock-taking codes are kept as they are, and any other code
                        // falls back to "s_Zero".
                        if (billtypeid == "s_ApplicationBuyPU")
                        {
                            billtypeid = "s_ApplicationBuy";
                            
                        }
                        else if (billtypeid == "s_ChangeCusClient")
                        {
                            billtypeid = "s_ChangeCusSClient";
                           
                        }
                        else if (billtypeid == "s_ApplicationBuy" || billtypeid == "s_ChangeCusSClient")
                            billtypeid = "s_ApplicationBuyPU";
                        else if (billtypeid == "s_InBatch")
                            billtypeid = "s_InBatch";
                        else if (billtypeid == "s_OutBatch")
                                billtypeid = "s_OutBatch";
                        else if (billtypeid == "s_StockTaking")
                                    billtypeid = "s_StockTaking";
                        else
                                            billtypeid = "s_Zero";
                        // Etypeid is matched against BillnumberID and Billid against subNumberId.
                        // The result is only the subBillTypeId column, with one row per link that
                        // is not recycled.
                        string sql = "select subBillTypeId from dbo.s_SubsequenceBill where BillnumberID='" + SqlText(Etypeid) + "' and NumberType='" + SqlText(billtypeid) + "' and subNumberId='" + SqlText(Billid) + "' and RecycledDelete<>'1'";
                        dt = stock.Query(sql).Tables[0];
                    };break;
            }
            // Empty when editionname matches no case label.
            return dt;
        }

        /// <summary>
        /// Doubles each single quote so a value cannot end the quoted literal in the built SQL. For
        /// example, O'Neil becomes O''Neil, and null comes back as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
