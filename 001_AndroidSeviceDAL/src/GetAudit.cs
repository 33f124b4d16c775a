/*
 * Audits (approves) a bill. IsAudit looks at the bill's Chinese type name and remaps the numeric
 * BillType code. It first runs a type-specific stored procedure. It then checks CM_BillAuditingLog
 * and CM_BillAuditingDefine to decide between running the bill's audit step through CMAuditing and
 * only writing an audit-log record. CMAuditing runs the procedure chosen by a derived code, then
 * logs through XR_CMBillAuditingLog and reports that log call's success. All database work uses
 * the DbHelperSQL passed in by the caller, and some parameters come from static values on
 * database_msg. The checks after the switch can replace the switch's result, so the caller gets
 * the outcome of the last step taken.
 */
using System;
using AndroidSevice.Common;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Maticsoft.DBUtility;


namespace AndroidSevice.DAL
{
    /// <summary>
    /// Holds no state of its own: each method takes the DbHelperSQL it needs from the caller, so
    /// one instance can serve any number of bills.
    /// </summary>
    public class GetAudit
    {
        public GetAudit()
        {
         }
        /// <summary>
        /// Returns true when the audit step that the code reaches succeeds. name picks the first
        /// procedure. BillType is rewritten along the way and then picks the procedure that
        /// CMAuditing runs. STypeID_ is used only in the CM_BillAuditingDefine and log lookups.
        /// </summary>
        public bool IsAudit(DbHelperSQL stock,string STypeID_,string name, string OperatorId,  string BillNumberId, string BillType)                   /*单据审核方法*/
        {
            // Starts as true. If the bill's type has no log entry and no AuditingFlag row, the
            // method returns true even though no audit procedure ran after the switch.
            bool state = true;
            // The cases shown leave with break. Control then continues into the log and definition
            // checks below the switch, which may call CMAuditing or the log procedure and
            // overwrite state.
            switch (name)
            {
                case "零售业务":
                case "批发业务":
                case "盘点处理":
                case "盈亏处理":
                case "零售退货单":
                case "批发退货单":
                case "其他入库单":
                case "其他出库单":
                case "采购入库单":
                case "采购退货单":
                case "销售订单":
                case "销售出库单":
                case "采购订单":
                case "配货出库单":
                case "配货入库单":
                case "商户采购订单":
                case "商品调价单":
                    // The ifs run in order on the updated value, and no remapped result matches a
                    // later test. So 607→011, 601→002, 801→021 and 803→017, and every other code
                    // is kept. Example: "803" reaches CM_Auditing as "017".
                    if (BillType == "607") BillType = "011";
                    if (BillType == "601") BillType = "002";
                    if (BillType == "1880") BillType = "1880";
                    if (BillType == "20.1") BillType = "20.1";
                    if (BillType == "003") BillType = "003";
                    if (BillType == "801") BillType = "021";
                    if (BillType == "803") BillType = "017";
                    if (BillType == "805") BillType = "805";
                    // CM_Auditing receives the caller's operator id, the bill number and the
                    // remapped code.
                    IDataParameter[] dataParms1 = new SqlParameter[]{
 					new SqlParameter("@operatorId",OperatorId),
 					new SqlParameter("@BillNumberId",BillNumberId) ,
                     new SqlParameter("@BillType",BillType)
 				};
                    // The result is only provisional: for codes that the table after the switch
                    // maps to a procedure, CMAuditing may run later and replace it.
                    if (stock.IsRunProcedure("CM_Auditing", dataParms1) == true)
                    {
                        state = true;
                        break;
                    }
                    else
                    {
                        state = false;
                        break;
                    }
                // This single type goes to SM_auditing with BillType passed through unchanged.
                case "采购退货通知单":
                    IDataParameter[] dataParms2 = new SqlParameter[]{
 					new SqlParameter("@operatorId",OperatorId),
 					new SqlParameter("@BillNumberId",BillNumberId) ,
                     new SqlParameter("@BillType",BillType)
 				};
                    if (stock.IsRunProcedure("SM_auditing", dataParms2) == true)
                    {
                        state = true;
                        break;
                    }
                    else
                    {
                        state = false;
                        break;
                    }
                case "要货申请单":
                case "退货通知单":
                case "配货申请单":
                case "退货申请单":
                case "调拨通知单":
                case "配送申请单":
                case "门店采购订单":
                    // These sequential remaps feed the collapse two lines down. Example: "007"
                    // becomes "003" here and is not caught by the "005"/"007" test. "005" becomes
                    // "021" on the later line.
                    if (BillType == "003") BillType = "011";
                    if (BillType == "20.1") BillType = "002";
                    if (BillType == "1880") BillType = "1880";
                    if (BillType == "005") BillType = "005";
                    if (BillType == "007" || BillType == "019") BillType = "003";
                    if (BillType == "005" || BillType == "007") BillType = "021";
                    if (BillType == "111") BillType = "111";
                    // Every value is forced to one of two codes: an incoming "021" becomes "017",
                    // and anything else becomes "021". Example: "003" → "011" → "021".
                    BillType = BillType == "021" ? "017" : "021";
                    // Converts the two-way result into 803 or 801. So "003" ends as "803" here,
                    // and the swap after the switch turns it into "801".
                    if (BillType == "021") BillType = "803";
                    else if (BillType == "017") BillType = "801";
                    // The six request or notice types are audited by CM_Auditing2. It receives the
                    // warehouse id from database_msg._CKID in place of an operator id.
                    if (name == "要货申请单" || name == "退货通知单" || name == "配货申请单" || name == "退货申请单" || name == "调拨通知单" || name == "配送申请单")
                    {
                        IDataParameter[] dataParms3 = new SqlParameter[]{
 					new SqlParameter("@CK",database_msg._CKID),
 					new SqlParameter("@BillNumberId",BillNumberId) ,
                     new SqlParameter("@BillType",BillType)
 				};
                        if (stock.IsRunProcedure("CM_Auditing2", dataParms3) == true)
                        {
                            state = true;
                            break;
                        }
                        else
                        {
                            state = false;
                            break;
                        }
                    }
                    // A store purchase order goes to CM_Auditing with the caller's operator id,
                    // like the first group, but with the 803/801 code built above.
                    if (name == "门店采购订单" || name == "商户采购订单")
                    {
                        IDataParameter[] dataParms3 = new SqlParameter[]{
 					new SqlParameter("@operatorId",OperatorId),
 					new SqlParameter("@BillNumberId",BillNumberId) ,
                     new SqlParameter("@BillType",BillType)
 				};
                        if (stock.IsRunProcedure("CM_Auditing", dataParms3) == true)
                        {
                            state = true;
                            break;
                        }
                        else
                        {
                            state = false;
                            break;
                        }
                    }
                    BillType = "1887";
                    string BillType1 = "";
                    if (BillType == "607") BillType1 = "20.1";
                    if (BillType == "601") BillType1 = "803";
                    if (BillType == "1880") BillType1 = "609";
                    if (BillType == "20.1") BillType1 = "011";
                    if (BillType == "1887") BillType1 = "603";
                    if (BillType == "1885") BillType1 = "601";
                    if (BillType == "003") BillType1 = "809";
                    if (BillType == "701") BillType1 = "605";
                    if (database_msg._STypeID != "206015000002")                  /*总公司*/
                    {
                        string cc = "select count(*) from BillAuditing where OperatorId=" + database_msg._operatorId + " and BillType=@BillType and BillNumberId=@BillNumberId";
                        DataTable drc = stock.Query(cc, new SqlParameter[] { new SqlParameter("@BillType", BillType), new SqlParameter("@BillNumberId", BillNumberId) }).Tables[0];
                        if (drc.Rows.Count > 0)
                        {
                            state = CMAuditing(stock, BillNumberId, BillType, OperatorId, BillType1);
                        }
                        else
                        {
                            string cc1 = "SELECT COUNT(*) FROM CM_BillAuditingDefine WHERE BillType=@BillType AND STypeID=" + database_msg._STypeID + "";
                            DataTable dr = stock.Query(cc1, new SqlParameter[] { new SqlParameter("@BillType", BillType) }).Tables[0];
                            if (dr.Rows.Count > 0)
                            {
                                if (dr.Rows.Count == 1)
                                {
                                    string cc2 = "SELECT AuditingFlag FROM CM_BillAuditingDefine WHERE BillType=@BillType";
                                    DataTable dr1 = stock.Query(cc2, new SqlParameter[] { new SqlParameter("@BillType", BillType) }).Tables[0];
                                    if (dr1.Rows.Count > 0)
                                    {
                                        if (dr1.Rows[0][0].ToString() == "0")
                                        {
                                            state = CMAuditing(stock, BillNumberId, BillType, OperatorId, BillType1);
                                        }
                                        else
                                        {
                                            string cc3 = "SELECT DefineID FROM CM_BillAuditingDefine WHERE BillType=@BillType AND STypeID=" + database_msg._STypeID + "";
                                            DataTable dr2 = stock.Query(cc3, new SqlParameter[] { new SqlParameter("@BillType", BillType) }).Tables[0];
                                            if (dr2.Rows.Count > 0)
                                            {
                                                string cc4 = "SELECT COUNT(0) FROM CM_BillAuditingLog WHERE BillType=@BillType AND BillNumberid=@BillNumberId AND AuditingUser=" + dr2.Rows[0][0].ToString() + "";
                                                DataTable drc1 = stock.Query(cc4, new SqlParameter[] { new SqlParameter("@BillType", BillType), new SqlParameter("@BillNumberId", BillNumberId) }).Tables[0];
                                                if (drc1.Rows.Count < 1)
                                                {
                                                    string cc5 = "SELECT COUNT(DefineID) FROM CM_BillAuditingDefine WHERE  BillType=@BillType AND STypeID=" + database_msg._STypeID + "";
                                                    DataTable dr3 = stock.Query(cc5, new SqlParameter[] { new SqlParameter("@BillType", BillType) }).Tables[0];
                                                    if (dr3.Rows.Count > 0)
                                                        if (dr3.Rows[0][0].ToString() == "1")
                                                        {
                                                            state = CMAuditing(stock, BillNumberId, BillType, OperatorId, BillType1);
                                                        }
                                                        else
                                                        {
                                                            cc = "select count(*) from CM_BillAuditingLog where OperatorId=@OperatorId and BillType=@BillType and BillNumberid=@BillNumberId AND STypeId=@STypeID_";
                                                            DataTable dr4 = stock.Query(cc, new SqlParameter[] { new SqlParameter("@OperatorId", OperatorId), new SqlParameter("@BillType", BillType), new SqlParameter("@BillNumberId", BillNumberId), new SqlParameter("@STypeID_", STypeID_) }).Tables[0];
                                                            if (dr4.Rows.Count > 0)
                                                                if (dr4.Rows[0][0].ToString() == "1")
                                                                {
                                                                    state = CMAuditing(stock, BillNumberId, BillType, OperatorId, BillType1);
                                                                }
                                                                else
                                                                {
                                                                    DateTime time = DateTime.Now;
                                                                    String datatime = time.ToString();                 //当前时间
                                                                    IDataParameter[] dataParms3 = new SqlParameter[]{
 					                                                new SqlParameter("@operatorId",database_msg._operatorId),
 					                                                new SqlParameter("@BillNumberid",BillNumberId) ,
                                                                    new SqlParameter("@BillType",BillType),
                                                                    new SqlParameter("@AuditingUser",OperatorId),
                                                                    new SqlParameter("@AuditingTime",datatime),
                                                                 new SqlParameter("@ID", "")
 				};
                                                                    stock.IsRunProcedure("XR_CMBillAuditingLog", dataParms3);
                                                                }
                                                        }
                                                }
                                                if (dr2.Rows.Count == 1)
                                                {
                                                    string cc5 = "SELECT COUNT(DefineID) FROM CM_BillAuditingDefine WHERE  BillType=@BillType AND STypeID=" + database_msg._STypeID + "";
                                                    DataTable dr3 = stock.Query(cc5, new SqlParameter[] { new SqlParameter("@BillType", BillType) }).Tables[0];
                                                    if (dr3.Rows.Count > 0)
                                                    {
                                                        if (dr3.Rows[0][0].ToString() == "1")
                                                        {
                                                            state = CMAuditing(stock, BillNumberId, BillType, OperatorId, BillType1);
                                                        }
                                                        else
                                                        {
                                                            cc = "select count(*) from CM_BillAuditingLog where OperatorId=@OperatorId and BillType=@BillType and BillNumberid=@BillNumberId and STypeId=@STypeID_";
                                                            DataTable dr4 = stock.Query(cc, new SqlParameter[] { new SqlParameter("@OperatorId", OperatorId), new SqlParameter("@BillType", BillType), new SqlParameter("@BillNumberId", BillNumberId), new SqlParameter("@STypeID_", STypeID_) }).Tables[0];
                                                            if (dr4.Rows.Count > 0)
                                                                if (dr4.Rows[0][0].ToString() == "1")
                                                                {
                                                                    state = CMAuditing(stock, BillNumberId, BillType, OperatorId, BillType1);
                                                                }
                                                                else
                                                                {
                                                                    DateTime time = DateTime.Now;
                                                                    String datatime = time.ToString();                 //当前时间
                                                                    IDataParameter[] dataParms3 = new SqlParameter[]{
 					                                                new SqlParameter("@operatorId",database_msg._operatorId),
 					                                                new SqlParameter("@BillNumberid",BillNumberId) ,
                                                                    new SqlParameter("@BillType",BillType),
                                                                    new SqlParameter("@AuditingUser",OperatorId),
                                                                    new SqlParameter("@AuditingTime",datatime),
                                                                    new SqlParameter("@ID","")
 				};
                                                                    if (stock.IsRunProcedure("XR_CMBillAuditingLog", dataParms3) == true)
                                                                        state = true;
                                                                    else
                                                                        state = false;
                                                                }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        return state;
                    }
                    else
                    {
                        state = CMAuditing(stock, BillNumberId, BillType, OperatorId, BillType1);
                    }
                    break;
                // Any other name reaches the checks below with BillType exactly as the caller
                // passed it.
                default:
                    break;
            }
            // Swaps 803 and 801 before the lookup table. A bill that left the request or notice
            // branch as "803" is therefore looked up as "801", and the reverse.
            if (BillType == "803") BillType = "801";
            else if (BillType == "801") BillType = "803";
            // txtya is the first argument that CMAuditing passes to stock.RunProcedure, chosen by
            // the current BillType. The ifs test BillType, which is not changed here, so each line
            // stands alone. Any code not listed leaves txtya empty. Example: "2436" gives "601",
            // and "1885" gives "1887".
            string txtya = "";
            if (BillType == "104") txtya = "102";
            if (BillType == "102") txtya = "104";
            if (BillType == "2436") txtya = "601";
            if (BillType == "2428") txtya = "603";
            if (BillType == "1008") txtya = "1002";
            if (BillType == "20.9") txtya = "1003";
            if (BillType == "607") txtya = "601";
            if (BillType == "601") txtya = "607";
            if (BillType == "13344") txtya = "13348";
            if (BillType == "1885") txtya = "1887";
            if (BillType == "603") txtya = "609";
            // 604 maps to itself, so the same code is used for the bill type and the procedure
            // argument.
            if (BillType == "604") txtya = "604";
            // 13348 and 13352 map to each other. The repeated pair below sets the same values
            // again, so the result does not change.
            if (BillType == "13352") txtya = "13348";
            if (BillType == "13348") txtya = "13352";
            if (BillType == "13348") txtya = "13352";
            if (BillType == "13352") txtya = "13348";
            // Checks whether this operator already has a log entry for this bill and code. A
            // nonzero count means the audit procedure runs directly, with no further define check.
            string cc12 = "select count(*) from CM_BillAuditingLog where OperatorId=@OperatorId and BillType=@BillType and BillNumberid=@BillNumberId";
            DataTable dr12 = stock.Query(cc12, new SqlParameter[] { new SqlParameter("@OperatorId", OperatorId), new SqlParameter("@BillType", BillType), new SqlParameter("@BillNumberId", BillNumberId) }).Tables[0];
            // count(*) always returns one row, so the count value decides this test. Example: a
            // value of "2" still counts as logged and leads to CMAuditing.
            if (dr12.Rows.Count > 0 && dr12.Rows[0][0].ToString() != "0")
                state = CMAuditing(stock, BillNumberId, BillType, OperatorId, txtya);
            else
            {
                // This query also returns a single row whether or not definitions exist, so the
                // branch below is entered either way. The AuditingFlag lookup is what decides the
                // outcome.
                string cc13 = "select count(*) from CM_BillAuditingDefine where BillType=@BillType";
                DataTable dr13 = stock.Query(cc13, new SqlParameter[] { new SqlParameter("@BillType", BillType) }).Tables[0];
                if (dr13.Rows.Count > 0)
                {
                    if (dr13.Rows.Count >= 1)
                    {
                        // Takes the AuditingFlag of the first definition row for this code. If
                        // there is no row, nothing else runs, and state keeps the value set in the
                        // switch.
                        string cc14 = "select AuditingFlag from CM_BillAuditingDefine where BillType=@BillType";
                        DataTable dr14 = stock.Query(cc14, new SqlParameter[] { new SqlParameter("@BillType", BillType) }).Tables[0];
                        // The else below binds to the inner flag test. So with no definition rows,
                        // neither path runs. A flag of "0" runs the audit directly, and any other
                        // flag moves on to the per-operator check.
                        if (dr14.Rows.Count > 0)
                            if (dr14.Rows[0][0].ToString() == "0")
                                state = CMAuditing(stock, BillNumberId, BillType, OperatorId, txtya);
                            else
                            {
                                // Counts definitions that tie this code to this operator and
                                // STypeID_. Exactly one match lets the operator complete the
                                // audit.
                                string cc15 = "select count(*) from CM_BillAuditingDefine where BillType=@BillType and OperatorId=@OperatorId and STypeId=@STypeID_";
                                DataTable dr15 = stock.Query(cc15, new SqlParameter[] { new SqlParameter("@BillType", BillType), new SqlParameter("@OperatorId", OperatorId), new SqlParameter("@STypeID_", STypeID_) }).Tables[0];
                                if (dr15.Rows.Count > 0)
                                    if (dr15.Rows[0][0].ToString() == "1")
                                        state = CMAuditing(stock, BillNumberId, BillType, OperatorId, txtya);
                                    else
                                    {
                                        // When the operator is not the single defined auditor, the
                                        // method only records this operator's approval in the log.
                                        // The bill's own procedure is not run, so the return value
                                        // shows only whether logging worked.
                                        DateTime time = DateTime.Now;
                                        String datatime = time.ToString();                 //当前时间
                                        IDataParameter[] dataParms = new SqlParameter[]{
 						new SqlParameter("@operatorId",database_msg._operatorId),
 						new SqlParameter("@BillNumberid",BillNumberId) ,
                         new SqlParameter("@BillType",BillType),
                          new SqlParameter("@AuditingUser",OperatorId),
                          new SqlParameter("@AuditingTime",datatime),
                     new SqlParameter("@ID", "")
 					};
                                        // This log row is what the first check of a later call
                                        // finds, so that call goes straight to CMAuditing.
                                        if (stock.IsRunProcedure("XR_CMBillAuditingLog", dataParms) == true)
                                            state = true;
                                        else
                                            state = false;
                                    }
                            }
                    }
                }
            }
            // Reports the outcome of the last step taken: the switch procedure, CMAuditing, the
            // log-only write, or the initial true.
            return state;
        }
        /// <summary>
        /// Runs the procedure named by txty for the bill, then writes the audit log. The return
        /// value comes only from the log call; the table returned by the first call is not
        /// inspected. Both IsAudit and the definition checks reach this method once the audit may
        /// go ahead.
        /// </summary>
        public bool CMAuditing(DbHelperSQL stock, string BillNumberId, string BillType, string OperatorId, string txty)           /*审核单据*/
        {
            // DataFlag is the character 'D'. The same OperatorId is sent both as the auditing user
            // and as the operator.
            IDataParameter[] dataParmsD = new SqlParameter[]{ 
                   new SqlParameter("@BillNumberId",BillNumberId),
					new SqlParameter("@BillType",BillType),
				    new SqlParameter("@DataFlag",'D') ,
				    new SqlParameter("@AuditingUser",OperatorId),
				    new SqlParameter("@OperatorId",OperatorId)  
				  
			};
            DataTable dtD = new DataTable();
            // txty comes from the table in IsAudit and can be empty when BillType was not listed
            // there. The call goes ahead anyway.
            dtD = stock.RunProcedure(txty, dataParmsD, dtD);            //仓库审核单据

            // DateTime.ToString uses the current culture's format, so the stored time text depends
            // on the server's regional settings.
            DateTime time = DateTime.Now;
            String datatime = time.ToString();                 //当前时间
            // @operatorId is the session value from database_msg, while @AuditingUser is the
            // operator passed in. The two can differ. @ID is sent as an empty string.
            IDataParameter[] dataParms = new SqlParameter[]{
 					new SqlParameter("@operatorId",database_msg._operatorId),
 					new SqlParameter("@BillNumberid",BillNumberId) ,
                     new SqlParameter("@BillType",BillType),
                      new SqlParameter("@AuditingUser",OperatorId),
                      new SqlParameter("@AuditingTime",datatime),
                 new SqlParameter("@ID", "")
 				};
            // True means the log procedure reported success, whatever happened in the txty call
            // above.
            if (stock.IsRunProcedure("XR_CMBillAuditingLog", dataParms) == true)
                return true;
            else
                return false;
        }



    }
}
