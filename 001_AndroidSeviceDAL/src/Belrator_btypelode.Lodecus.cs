/*
 * Reads customer lode rows from the VW_BelraTor_BtypeLodecus view and, when the first row has no
 * OrderbyLode, numbers every row 1..n in a single batched update. It then counts and pages rows
 * from one of four views chosen by editionname. DelCusLode deletes Belrator_btypelode rows
 * matching a numeric lodeid and num.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{
   public partial class Belrator_btypelode
    {
        /// <summary>
        /// strWhere is concatenated into every query here, including the count query, the outer
        /// page filter and the paging subquery. recordCount receives the total number of matching
        /// rows, not the page size.
        /// </summary>
        public DataTable Getlodecus(DbHelperSQL stock, string strWhere, int pageSize, int pIndex, ref int recordCount,string editionname)
        { 
             StringBuilder strSql=new StringBuilder();
             string sql = "select * from VW_BelraTor_BtypeLodecus where " + strWhere + " order by OrderbyLode";
             DataTable dtwtbt = stock.Query(sql).Tables[0];
             if (dtwtbt.Rows.Count > 0)
             {
                 sql = string.Empty;
                 // Only the first row's OrderbyLode is tested. If it is empty, all rows are
                 // renumbered in view order, so three rows get 1, 2 and 3.
                 if (string.IsNullOrEmpty(dtwtbt.Rows[0]["OrderbyLode"].ToString()))
                 {
                     int index = 0;
                     for (int i = 0; i < dtwtbt.Rows.Count; i++)
                     {
                         index++;
                         sql += " update Belrator_btypelode set OrderbyLode=" + index + " where lodeid="+dtwtbt.Rows[i]["lodeid"].ToString() +" "+ strWhere + " ";
                     }
                     // All update statements are accumulated in one string and sent in a single
                     // ExecuteSql call.
                     stock.ExecuteSql(sql.ToString());
                 }
             }
            // Any editionname other than E2G, N1S or G1 falls to the G2 view.
            switch (editionname)
             {
                 case "E2G":
                         sql="select lodeid,lodename,webname,edition,customname,OrderbyLode from VW_BelraTor_E2G where "+strWhere;
                         DataTable dt = stock.Query(sql).Tables[0];//判断每个栏目客户中是否存在
                         // The whole filtered set is loaded only to count it.
                         recordCount = dt.Rows.Count;
                         // Paging skips the first pageSize*(pIndex-1) lodeid values. With pageSize
                         // 10 and pIndex 3, that is 20 skipped rows, then the next 10. With pIndex
                         // 1, "top 0" excludes nothing.
                         sql = "select top " + pageSize + "  lodeid,lodename,webname,edition,customname,OrderbyLode from VW_BelraTor_E2G where lodeid  not in (select top " + (pageSize * (pIndex - 1)) + " lodeid from VW_BelraTor_E2G where " + strWhere + ") and " + strWhere + "";
                         break;
                case "N1S":
                         sql = "select lodeid,lodename,webname,edition,customname,OrderbyLode from VW_BelraTor_N1S where " + strWhere;//判断每个栏目客户中是否存在
                         dt = stock.Query(sql).Tables[0];
                         recordCount = dt.Rows.Count;
                         sql = "select top " + pageSize + "  lodeid,lodename,webname,edition,customname,OrderbyLode from VW_BelraTor_N1S where lodeid  not in (select top " + (pageSize * (pIndex - 1)) + " lodeid from VW_BelraTor_N1S where " + strWhere + ") and " + strWhere + "";
                         break;
                case "G1":
                         sql = "select lodeid,lodename,webname,edition,customname,OrderbyLode from VW_BelraTor_G1 where " + strWhere;//判断每个栏目客户中是否存在
                         dt = stock.Query(sql).Tables[0];
                         recordCount = dt.Rows.Count;
                         sql = "select top " + pageSize + "  lodeid,lodename,webname,edition,customname,OrderbyLode from VW_BelraTor_G1 where lodeid  not in (select top " + (pageSize * (pIndex - 1)) + " lodeid from VW_BelraTor_G1 where " + strWhere + ") and " + strWhere + "";
                         break;
                     default://G2
                         sql = "select lodeid,lodename,webname,edition,customname,OrderbyLode from VW_BelraTor_G2 where " + strWhere;//判断每个栏目客户中是否存在
                         dt = stock.Query(sql).Tables[0];
                         recordCount = dt.Rows.Count;
                         sql = "select top " + pageSize + "  lodeid,lodename,webname,edition,customname,OrderbyLode from VW_BelraTor_G2 where lodeid  not in (select top " + (pageSize * (pIndex - 1)) + " lodeid from VW_BelraTor_G2 where " + strWhere + ") and " + strWhere + "";
                         break;
             }

             // Returns the page built by the chosen branch.
             return stock.Query(sql.ToString()).Tables[0];
        }

         public Boolean DelCusLode(DbHelperSQL stock,string num,string lodeid) {
             long numValue, lodeValue;
             // Both inputs must parse as long, or false is returned without a database call. Only
             // the parsed numbers reach the SQL.
             if (!long.TryParse(num, out numValue) || !long.TryParse(lodeid, out lodeValue))
             {
                 return false;
             }
             string sql="delete from Belrator_btypelode where lodeid="+lodeValue+" and num="+numValue+"";
            int count= stock.ExecuteSql(sql.ToString());

        // True when at least one row was deleted.
        return count > 0;
         }

    }
}
