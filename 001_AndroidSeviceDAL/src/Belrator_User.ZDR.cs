/*
 * Lists approved, non-stopped employees from the View_ZDR and View_ZDReEmployee views as
 * DataTables, running SQL through the DbHelperSQL instance the caller passes in. GetZDREmployee
 * chooses a filter column from the form name in editionname, stores the total match count in
 * recordCount, and then returns one page using ROW_NUMBER and TOP. GetZDR pages the same way over
 * a code-and-name search, and GetSelectZDR returns an unpaged list filtered by team or name. The
 * methods share no state, and each caller string is quoted by doubling its single quotes before it
 * is joined into the SQL text.
 */
using System;
using System.Linq;
using System.Data;
using Maticsoft.DBUtility;
using System.Data.OleDb;

namespace AndroidSevice.DAL
{
   public partial class Belrator_User
   {


       //获取主导人员工
       public DataTable GetZDREmployee(DbHelperSQL stock, string editionname, string pid,int pageSize ,int pIndex ,ref int recordCount, string order
         )
       {
           string wherestr = null;
           DataTable dt = null;
           string strPage = string.Empty;
           string strCount = "";string strOrder="";
           #region 处理方法中的字符串
           // Starting from an empty filter means that, without a pid, every approved and
           // non-stopped row of the view is counted and paged.
           wherestr = "";
           dt = new DataTable();
           dt.Clear();
           switch (editionname)
           {
               case "XForm1": //单据查询单
               case "SalePay": //销售收款单
               case "bill": //销售单
               case "SalePo": //销售发票
               case "Purreceipt": //销售退货单
               case "SaleGd": //薪资上限
               case "SaleGdfp": //工单下放
               case "SONo": //服务单维护
               case "XForm29": //项目管理
               case "VisitPlan": //销售计划
               case "requestedit": //请求跟进单
               case "PosCustomer": //POS零售资料维护
               case "Categoryn": //零售类型维护
                   // A pid keeps only rows whose EePayRollClass appears as a_id_002 in XForm30
                   // rows whose Fm30can equals pid.
                   if (!String.IsNullOrEmpty(pid))
                       wherestr = " and a.EePayRollClass in (select a_id_002 from XForm30 where Fm30can ='" + pid.Replace("'", "''") + "' ) ";
                   // The order argument is placed inside over(), so it must be a complete clause
                   // such as "order by eecode".
                   strOrder = " row_number() over ( " + order + ") as rownumber, ";
                   // The count query uses the same filter as the page query, so recordCount agrees
                   // with the rows being paged.
                   strCount = @"  select count (1) cou from  View_ZDR a   
                      where Stop='F'  and AuditState = '已审核'  " + wherestr;
                    // This is a string.Format template where {1} is the TOP page size and {2} is
                    // the number of rows skipped. For pageSize 20 and pIndex 3, it returns at most
                    // 20 rows with rownumber > 40, which are rows 41 to 60.
                    strPage = @"  select top {1} * from (    
                        select " +strOrder+ @" * from (  select {0} *from  View_ZDR a   
                        where Stop='F'   and AuditState = '已审核'  " + wherestr + @" ) as abc  ) as b 
                      where rownumber > {2}";
                   break;
               // These forms use the same query shape as the group above, but pid filters on
               // EeEmployee instead.
               case "SALE_OutWarehouse": //销售出库
               case "SALE_ReturnInWarehouse": //销售退货入库
               case "PUR_InWarehouse": //采购收货
               case "PUR_OutWarehouse": //采购退货出库
               case "ProductionTask": //生产订单
               case "ProductInboundOrder": //产品入库单
               case "FM213": //材料出库单
               case "ProductInWarehouse": //产品领料入库单
               case "bom": //BOM
               case "Produce": //生产任务单
               case "XForm54": //出库通知单
               case "XForm55": //入库通知单
               case "SendCoupon": //赠送卡券
               case "PosData": //pos收银
               case "DLAccount": //期初额度设定
               case "ActivityDK": //抵用活动设置
               case "ServerGetCoupon": //零售派发卡券
               case "ServerExchangeCoupon": //零售兑换卡券
               case "ExchangeCoupon": //卡券兑换
               case "PutCoupon": //卡券投入
               case "InputRegister": //客户投诉 
               case "WithDraw": //客户退卡   
               case "OtherLoss": //其他损益单
               case "QU_Sample": //检验单
               case "InPut": //投料单
               case "SalaryP": //工资计算
               case "Salary": //工资核算
               case "SalaryDone": //工资发放
               case "location": //仓库列表    
               case "locationf": //库区列表      
               case "locationp": //库位列表    
               case "DG_DRAWING": //导购员称重功接口权限 
               case "DG_DRAWING1": //清单生出庫接口權限
               case "DG_DRAWING2": //生出庫清单出庫提貨接口权限
               case "xForm25": //客户地址
               case "bankList": //客户地址银行账号列表
               case "newbankList": //客户地址银行账号列表
               case "RoleSalePrivilege": //员工选择性限状态
               case "roleOnLine":
               case "roleOffLine":
               case "launch":
               case "newRole":
               case "ExpressOrder":
               case "RecordManage":
               case "RoomBook":
               case"AppreciationMarketFormwork":
               case"AppreciationActivity":
               if (!String.IsNullOrEmpty(pid))
                        wherestr = " and a.EeEmployee in (select a_id_002 from XForm30 where FM30can ='" + pid.Replace("'", "''") + "' ) ";
                   strOrder = " row_number() over ( " + order + ") as rownumber, ";
                   strCount = @"  select count (1) cou from  View_ZDR a   
                      where Stop='F'  and AuditState = '已审核'  " + wherestr;
                    strPage = @"  select top {1} * from (     
                        select " +strOrder+ @" * from (  select {0}*from  View_ZDR a   where Stop='F'  and AuditState = '已审核'  
                         " + wherestr + @"  ) as abc ) as b 
                      where rownumber > {2}";
                   break;
               // Here pid filters on PersonnelC, and the count and page shapes stay the same.
               case "BillEmp": //账单系列
               case "CustomerEmp": //客户资料
               case "ProductEmp": //产品资料
               case "ActivityAppoint": //条件限定
               case "Coupon":   // 优惠卡券
               case "CouponEmp": //共享卡券管理    
               case "ChannelPromotion":  //渠道促销
               case "StockDataEmp": //库存资料
               case "StockDataSales": //销售参数
               case "StockDataBuy": //采购参数
               case "StockDataGeneral": //通用资料
               case "Force": //集实力登记表
                   if (!String.IsNullOrEmpty(pid))
                       wherestr = " and a.PersonnelC in (select a_id_002 from XForm30 where FM30can ='" + pid.Replace("'", "''") + "' ) ";
                   strOrder = " row_number() over ( " + order + ") as rownumber, ";
                   strCount = @"  select count (1) cou from  View_ZDR a   
                      where Stop='F'  and AuditState = '已审核'  " + wherestr;
                    strPage = @"  select top {1} * from (     
                        select " +strOrder+ @" * from (  select {0} * from  View_ZDR a   where Stop='F'  and AuditState = '已审核'  
                        " + wherestr + @"  ) as abc ) as b 
                      where rownumber > {2}";
                   break;
               // This group builds the same EeEmployee-filtered count and page as the group
               // starting at SALE_OutWarehouse.
               case "ShopAppointEmp":   // 用户适用门店
               case "VipCardBalance":  //会员卡余额调整
               case "ServiceManage":  //零售服务人员管理
               case "AppreciationEmpManage":   // 赏金人员管理
               case "ActivityOperate":  //设置活动
               case "ActivityView":  //设置活动查看
               case "EmployeeInterflowApply":  //员工互调申请
               case "EmployeeInterflowApplyView":  //员工互调申请   查看
                   if (!String.IsNullOrEmpty(pid))
                       wherestr = " and a.EeEmployee in (select a_id_002 from XForm30 where FM30can ='" + pid.Replace("'", "''") + "' ) ";
                   strOrder = " row_number() over ( " + order + ") as rownumber, ";
                   strCount = @"  select count (1) cou from  View_ZDR a   
                      where Stop='F'   and AuditState = '已审核'  " + wherestr;
                    strPage = @"  select top {1} * from (     
                        select " +strOrder+ @" * from (  select {0}* from  View_ZDR a   
                        where Stop='F'   and AuditState = '已审核'  " + wherestr + @"  ) as abc )  as b 
                      where rownumber > {2}";
                   break;
               // For this form, pid filters on CustomerL.
               case "n_customer": //客户资料--临客户
                   if (!String.IsNullOrEmpty(pid))
                       wherestr = " and a.CustomerL in (select a_id_002 from XForm30 where FM30can ='" + pid.Replace("'", "''") + "' ) ";
                   strOrder = " row_number() over ( " + order + ") as rownumber, ";
                   strCount = @"  select count (1) cou from  View_ZDR a   where Stop='F'  and AuditState = '已审核'  " +
                              wherestr;
                   strPage = @"  select top {1} * from (  
                        select " +strOrder+ @" *  from ( select {0} *from  View_ZDR a   
                            where Stop='F'  and AuditState = '已审核'  " + wherestr + @")  as abc ) as b 
                      where rownumber > {2}";
                   break;
               // For this form, pid filters on SMPermission.
               case "sell": //销售单导购
                   if (!String.IsNullOrEmpty(pid))
                       wherestr = " and a.SMPermission in (select a_id_002 from XForm30 where FM30can ='" + pid.Replace("'", "''") + "' ) ";
                   strOrder = " row_number() over ( " + order + ") as rownumber, ";
                   strCount = @"  select count (1) cou from  View_ZDR a   
                      where Stop='F'  and AuditState = '已审核'  " + wherestr;
                   strPage = @"  select top {1} * from (  
                        select " +strOrder+@" * from (  select {0} * from  View_ZDR a   where Stop='F'  and AuditState = '已审核'  " +
                             wherestr + @" ) as abc ) as b 
                      where rownumber > {2}";
                   break;
               // Any other form name lists distinct EeEmployee values from View_ZDReEmployee whose
               // eeformname equals editionname. In this branch pid and order are ignored, rows are
               // always numbered by EeEmployee, and the result has only the rownumber and
               // EeEmployee columns.
               default:  //其他都是用初始化单据分工维护入库，最早设定的                    
                   // A null editionname becomes an empty string, so it matches only rows with an
                   // empty eeformname.
                   string formname = editionname == null ? "" : editionname.Replace("'", "''");
                   strCount =
                     @"  select count (1) cou from (select distinct EeEmployee from  View_ZDReEmployee   
                      where Stop='F'  and AuditState = '已审核' and eeformname='" + formname + "') a   ";
                   strPage = @"  select top {1} * from (    
                        select ROW_NUMBER() over (order by  EeEmployee  )  as rownumber,* from (select distinct EeEmployee 
                        from  View_ZDReEmployee where Stop='F'  and AuditState = '已审核'
                         and eeformname='" + formname + @"' ) as abc ) as b 
                      where rownumber > {2}";
                   break;
           }
           // The null argument fills {0} with nothing, and the trailing arguments fill
           // placeholders that none of the templates use. A pIndex of 1 gives an offset of 0, the
           // first page, and a pIndex of 0 or less gives a negative offset, which also returns the
           // first page.
           string strSelect = string.Format(strPage,null, pageSize, pageSize * (pIndex - 1), wherestr, "", "");

           #endregion          
           // The count runs before the page, and recordCount is parsed from the first cell of its
           // single result row.
           DataTable dt1 = stock.Query(strCount).Tables[0];
           recordCount = int.Parse(dt1.Rows[0][0].ToString());
           // The page query and the empty table dt are handed to stock.sql_table, and its result
           // is returned as is.
           return stock.sql_table(strSelect, dt);         
       }

       #region 获取主导入员工列表

       /// <param name="type">判断队员还是日常督导主导人</param>
       public DataTable GetSelectZDR(DbHelperSQL stock, string editionname, string type, string typetext)
       {
           DataTable dt = new DataTable();
           string wherestr = "";

           // Only "aTeamName" and "eename" add a filter. Any other type returns every non-stopped
           // row, with no AuditState condition, and editionname is never used.
           if (type == "aTeamName")
           {
               // typetext is trimmed and matched as a substring, so "Li" matches any team name
               // containing Li. A null typetext throws here, because Trim is called on it.
               wherestr = @" and abb.aTeamName like '%" + typetext.Trim().Replace("'", "''") + @"%' ";
           }
           else if (type == "eename")
           {
               wherestr = @" and abb.eename like '%" + typetext.Trim().Replace("'", "''") + @"%' ";
           }

           // Unlike the other two methods, this query is not paged and does not set a record
           // count.
           string str = @" select  *from  View_ZDReEmployee abb  where Stop='F' " + wherestr;
           dt = stock.Query(str).Tables[0];
           return dt;
       }
       #endregion


     

       //获取员工
       public DataTable GetZDR(DbHelperSQL stock, string editionname, string pid, int pageSize, int pIndex, ref int recordCount)
       {

           DataTable dt1 = new DataTable();
           string wherestr = "";

           // pid is matched as a substring of the code joined with the name in parentheses. For
           // example, "Li" matches "E001(Li Wei)", and so does "E001".
           if (!String.IsNullOrEmpty(pid))
               wherestr = " where (eecode+'('+eename+')') like '%" + pid.Replace("'", "''") + "%'  ";

           // The count covers the whole view under the optional search only, without the Stop and
           // AuditState conditions used in GetZDREmployee.
           string sqlCount =
               @"   select count (1) cou  from  View_ZDR x  
                   " + wherestr;

           // The page size and offset are joined straight into the text, and ordering is fixed by
           // eecode. For pageSize 10 and pIndex 2, it takes the top 10 rows with rownumber > 10,
           // which are rows 11 to 20.
           string strSelect = @"  select top " + pageSize + @" * from (    
                        select ROW_NUMBER() over (order by  eecode  )  as rownumber,* from  View_ZDR   
                      " + wherestr + @" ) as b 
                      where rownumber > " + (pageSize * (pIndex - 1));

           // The total is read before the page query runs. If rows change between the two queries,
           // recordCount can differ from what the pages show.
           DataTable dt = stock.Query(sqlCount).Tables[0];
           recordCount = int.Parse(dt.Rows[0][0].ToString());
           dt1 = stock.Query(strSelect).Tables[0];

           return dt1;
       }



   }
}
