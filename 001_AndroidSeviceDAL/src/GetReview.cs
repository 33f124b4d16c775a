/*
 * Records a reviewer's decision on a bill. IsReview picks an approval stored procedure from the
 * edition name and may rewrite BillIndexType along the way. Only when the status is "P" does it
 * then read the bill's rmcs_Auditors_ICMembersFiles rows to decide what else to run. When the
 * operator owns a pending step, or a step's first column reads "Y", CMUnAuditing runs a procedure
 * named after the bill type and then writes an audit record through
 * UpdAuditingRecords_Storedprocedure; other branches write only the record. The class has no
 * fields, so every call goes through the DbHelperSQL instance passed in. The returned bool is the
 * outcome of the last procedure whose result was assigned, not a combination of all of them.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace AndroidSevice.DAL
{
  /// <summary>
  /// 单据审批
  /// </summary>
  public class GetReview
  {

      /// <summary>
      /// 获取单据审批的方法
      /// </summary>
      public bool IsReview(Maticsoft.DBUtility.DbHelperSQL stock, string STypeID_, string editionname, string OperatorId, string nBillID, string AudStat, string AudExplain, string BillIndexType, string strReturnBillCode)
      {
          // Stays false when editionname matches no case, because the default branch runs nothing;
          // the "P" path below may still overwrite it.
          bool bSuccess = false;
          // Each case group calls a different approval procedure and may rewrite BillIndexType;
          // the rewritten value, not the caller's, is what the reviewer lookups after the switch
          // use.
          switch (editionname)
          {
              case "门店销售单":
              case "零售开单单据":
              case "外卖销售开单单据":
              case "配送开单中心":
              case "门店内部领用单单据":
              case "门店采购退货":
              case "配送出库单解锁作废":
              case "配送退单上架单":
              case "门店配送申请":
              case "配送开单申请":
              case "下级领用申请":
              case "领用申请":
                  // Taken when the return code is "000000" or BillIndexType is I, in or 销售出库; in
                  // every other case ExamineSCustomerslltD_Storedprocedure runs instead.
                  if (strReturnBillCode == "000000" || BillIndexType == "I" || BillIndexType == "in" ||BillIndexType=="销售出库")
                  {
                      // IO and IN can reach this test only through the "000000" return code.
                      // Example: 销售出库 becomes "IN", while "I" or "in" becomes "i".
                      if (BillIndexType == "销售出库" || BillIndexType == "IO" || BillIndexType == "IN")
                          BillIndexType = "IN";
                      else
                          BillIndexType = "i";
                      // These six editions use ExamineSCustomers_Storedprocedure; the other six in
                      // this group use ExamineSCustomersllt_Storedprocedure with an identical
                      // parameter set.
                      if (editionname == "门店销售单" || editionname == "零售开单单据" || editionname == "外卖销售开单单据" || editionname == "领用申请" || editionname == "配送开单申请" || editionname == "门店配送申请")
                      {
                          // nBillID fills both @nBillId and @nBillCode, and @BillIndexType carries
                          // AudStat, so the remapped BillIndexType never reaches this procedure;
                          // it only affects the lookups and records after the switch.
                          IDataParameter[] parameters = {
                                              new SqlParameter("@nBillId",nBillID),
                                              new SqlParameter("@cOperatorId", OperatorId),
                                              new SqlParameter("@cState", "0"),
                                              new SqlParameter("@BillIndexType", AudStat),
                                              new SqlParameter("@nBillCode", nBillID)
                            };
                          // IsRunProcedure's boolean becomes the method's result unless the "P"
                          // path assigns a new one.
                          if (stock.IsRunProcedure("ExamineSCustomers_Storedprocedure", parameters))
                          {
                              bSuccess = true;
                          }else 
                          {
                              bSuccess = false; 
                          }
                      }
                      else
                      {
                          IDataParameter[] parameters = {
                                              new SqlParameter("@nBillId",nBillID),
                                              new SqlParameter("@cOperatorId", OperatorId),
                                              new SqlParameter("@cState", "0"),
                                              new SqlParameter("@BillIndexType", AudStat),
                                              new SqlParameter("@nBillCode", nBillID)
                            };
                          if (stock.IsRunProcedure("ExamineSCustomersllt_Storedprocedure", parameters))
                          {
                              bSuccess = true;
                          }else
                          {
                              bSuccess =false;
                          }
                      }

                  }
                  else
                  {
                      if (BillIndexType == "I" || BillIndexType == "in")
                          BillIndexType = "in";
                      else
                          BillIndexType = "i";
                      // Same parameters as the two calls above; only the procedure name differs.
                      IDataParameter[] parameters = {
                                          new SqlParameter("@nBillId",nBillID),
                                          new SqlParameter("@cOperatorId", OperatorId),
                                          new SqlParameter("@cState", "0"),
                                          new SqlParameter("@BillIndexType", AudStat),
                                          new SqlParameter("@nBillCode", nBillID)
                        };
                      if (stock.IsRunProcedure("ExamineSCustomerslltD_Storedprocedure", parameters))
                      {
                          bSuccess = true;
                      }
                      else
                      {
                          bSuccess = false;
                      }

                  }
                  break;
              case "门店采购订单":
              case "门店采购订单提交":
              case "下级领用申请单据":
              case "领用申请单审批":
              case "采购订单提交审批单据":
              case "采购订单审批单据":
              case "采购单据提交审批单据":
              case "采购单据审批单据":
              case "采购退单提交审批单据":
              case "零售退单提交审批单据":
              case "采购退单提交审批作废":
              case "采购退单审批单据":
              case "配送开单单据":
              case "配送入库单据":
              case "配送退单单据":
              case "下级配送单据":
              case "下级配送上报":
              case "下级配送退单":
              case "业务记账类型单据":
                  // Example: "14", "13", "53360" and "13008" all become "13008"; any other value
                  // becomes "i".
                  if (BillIndexType == "53360" || BillIndexType == "14" || BillIndexType == "13" || BillIndexType == "13008")
                      BillIndexType = "13008";
                  else
                      BillIndexType = "i";
                  // Unlike the first group, this call passes the remapped type as @dctype, the
                  // explanation as @nonotes and strReturnBillCode unchanged.
                  IDataParameter[] parameterlate = {
                                                   new SqlParameter("@cOperatorId",OperatorId),
                                                   new SqlParameter("@purchaseid", nBillID),
                                                   new SqlParameter("@dcState", AudStat),
                                                   new SqlParameter("@nonotes",AudExplain),                        
                                                   new SqlParameter("@dctype", BillIndexType),
                                                   new SqlParameter("@strReturnBillCode", strReturnBillCode),
                                              };
                  if (stock.IsRunProcedure("ExamineSCustomerslatest_Storedprocedure", parameterlate))
                  {
                      bSuccess = true;
                  }
                  else
                  {
                      bSuccess = false;
                  }
                  break;

              case "调出/指令出库单据":
                  // Only 输出调拨指令单 is remapped to "i"; any other value goes to the procedure and to
                  // the reviewer lookup as given.
                  if (BillIndexType == "输出调拨指令单")
                      BillIndexType = "i";
                  // Same parameter layout as the purchase group; only the procedure name differs.
                  IDataParameter[] parameterlate2 = {
                                                       new SqlParameter("@cOperatorId",OperatorId),
                                                       new SqlParameter("@purchaseid", nBillID),
                                                       new SqlParameter("@dcState", AudStat),
                                                       new SqlParameter("@nonotes",AudExplain),                        
                                                       new SqlParameter("@dctype", BillIndexType),
                                                       new SqlParameter("@strReturnBillCode", strReturnBillCode),
                                              };
                  if (stock.IsRunProcedure("ExamineSCustomersSws_Storedprocedure", parameterlate2))
                  {
                      bSuccess = true;
                  }
                  else
                  {
                      bSuccess = false;
                  }
                  break;
              // Unknown edition names run no approval procedure and leave BillIndexType as the
              // caller passed it.
              default:
                  break;
          }
          string AuditorsMarkPC = "";
          // Captured before the IN/II and IO/OI folding below, so the table queries match on the
          // switch's value while audit records get the folded one. Example: return code "000000"
          // with type "IO" gives "IN" here but "II" in @caccId.
          AuditorsMarkPC = BillIndexType;
          string strEdition = "";
          string strSql;
          DataTable dtWH;
          // For any status other than "P", the method returns what the procedure
          // returned. The reviewer chain is walked only for "P".
          if (AudStat != "P")
          {
              return bSuccess;
          }
          // This folding only happens on the "P" path, after the early return.
          if (BillIndexType == "IN" || BillIndexType == "II")
              BillIndexType = "II";
          if (BillIndexType == "IO" || BillIndexType == "OI")
              BillIndexType = "OI";
          // CMUnAuditing runs strEdition as a stored procedure name. If no code matches, for
          // example "13008" or "i" from the switch, it stays empty.
          if (BillIndexType == "ti") strEdition = "门店内部领用单单据";
          if (BillIndexType == "13") strEdition = "门店采购单单据";
          if (BillIndexType == "ji") strEdition = "零售开单单据";
          if (BillIndexType == "c0") strEdition = "门店内部领用单单据";
          if (BillIndexType == "oi") strEdition = "外卖销售开单单据";
          if (BillIndexType == "cT") strEdition = "门店销售单";
          if (BillIndexType == "in") strEdition = "配送开单单据";
          if (BillIndexType == "ii") strEdition = "配送开单中心";
          if (BillIndexType == "A") strEdition = "配送入库单据";
          if (BillIndexType == "IN") strEdition = "门店配送申请";
          if (BillIndexType == "II") strEdition = "配送开单申请";
          if (BillIndexType == "OI") strEdition = "下级领用申请";
          if (BillIndexType == "05") strEdition = "领用申请";
          // First check: does this operator own a still-pending step (nState=0) for this bill and
          // type?
          strSql = "select * from rmcs_Auditors_ICMembersFiles where cPOID=@OperatorId and cBIlType=@AuditorsMarkPC and nState=0  and nBillID=@nBillID order by iGuidName";
          SqlParameter[] whParameters = {
                                      new SqlParameter("@OperatorId", OperatorId),
                                      new SqlParameter("@AuditorsMarkPC", AuditorsMarkPC),
                                      new SqlParameter("@nBillID", nBillID)
                                  };
          dtWH = stock.Query(strSql, whParameters).Tables[0];
          // Only the row count decides here; the row contents are not read.
          if (dtWH.Rows.Count > 0)
          {
              // The operator owns a pending step, so the named procedure and audit record run in
              // CMUnAuditing, and its result replaces the approval result.
              bSuccess = CMUnAuditing(stock, nBillID, BillIndexType, OperatorId, AudExplain, strEdition, AudStat);
          }
          else
          {
              // Otherwise look for pending steps on the bill held by anyone. When none are
              // pending, bSuccess keeps the approval procedure's result.
              string strSql_2 = "select * from rmcs_Auditors_ICMembersFiles where  nState=0  and nBillID=@nBillID and cBIlType=@AuditorsMarkPC";
              SqlParameter[] auditParameters_2 = {
                                      new SqlParameter("@nBillID", nBillID),
                                      new SqlParameter("@AuditorsMarkPC", AuditorsMarkPC)
                                  };
              DataTable dtAudit_ICMembersFiles_2 = stock.Query(strSql_2, auditParameters_2).Tables[0];
              if (dtAudit_ICMembersFiles_2.Rows.Count > 0)
              {
                  // With more than one pending step, the highest iGuidName for the bill and type
                  // is taken across all states, not only pending ones.
                  if (dtAudit_ICMembersFiles_2.Rows.Count > 1)
                  {
                      // MAX without GROUP BY returns one row even when nothing matches, so
                      // Rows[0][0] exists but may be DBNull.
                      string strSelectSql = "select max(iGuidName) from rmcs_Auditors_ICMembersFiles  where cBIlType=@AuditorsMarkPC and nBillID=@nBillID";
                      SqlParameter[] maxParameters = {
                                              new SqlParameter("@AuditorsMarkPC", AuditorsMarkPC),
                                              new SqlParameter("@nBillID", nBillID)
                                          };
                      DataTable dtSelectSql = stock.Query(strSelectSql, maxParameters).Tables[0];
                      string strSelectSql_0 = "select * from rmcs_Auditors_ICMembersFiles where cBIlType=@AuditorsMarkPC and nBillID=@nBillID " +
                                              " and iGuidName=@iGuidName";
                      SqlParameter[] selectParameters_0 = {
                                              new SqlParameter("@AuditorsMarkPC", AuditorsMarkPC),
                                              new SqlParameter("@nBillID", nBillID),
                                              new SqlParameter("@iGuidName", dtSelectSql.Rows[0][0])
                                          };
                      DataTable dtSelectData_0 = stock.Query(strSelectSql_0, selectParameters_0).Tables[0];
                      // If the highest step has rows, only an audit record is written; its result
                      // is not checked and bSuccess stays as it was.
                      if (dtSelectData_0.Rows.Count > 0)
                      {
                          // DateTime.Now.ToString() uses the current culture's format, so the text
                          // sent as @cnAuditingTime depends on the server's locale.
                          string strTime = DateTime.Now.ToString();
                          // @cManageCode is the fixed value 420042 here; the record carries the
                          // folded type and AudStat, which is always "P" on this path.
                          IDataParameter[] parameters24 = {
                                                new SqlParameter("@cManageCode", "420042"),
                                                new SqlParameter("@nMIDCode",nBillID),
                                                new SqlParameter("@caccId", BillIndexType),                        
                                                new SqlParameter("@cPOID", OperatorId),
                                                new SqlParameter("@cnAuditingTime",strTime),
                                                new SqlParameter("@nState",AudStat),
                                                new SqlParameter("@cText", AudExplain)
                                                              };
                          stock.IsRunProcedure("UpdAuditingRecords_Storedprocedure", parameters24);

                      }
                      else
                      {
                          string strSelectSql_1 = "select * from rmcs_Auditors_ICMembersFiles where cBIlType=@AuditorsMarkPC and nBillID=@nBillID " +
                                                  " and iGuidName=@iGuidName";
                          SqlParameter[] selectParameters_1 = {
                                                  new SqlParameter("@AuditorsMarkPC", AuditorsMarkPC),
                                                  new SqlParameter("@nBillID", nBillID),
                                                  new SqlParameter("@iGuidName", dtSelectSql.Rows[0][0])
                                              };
                          DataTable dtSelectData_ = stock.Query(strSelectSql_1, selectParameters_1).Tables[0];
                          if (dtSelectData_.Rows.Count > 0)
                          {
                              // Compares the first column of select * with "Y", so the column
                              // tested depends on the table's column order.
                              if (dtSelectData_.Rows[0][0].ToString() == "Y")
                              {
                                  bSuccess = CMUnAuditing(stock, nBillID, BillIndexType, OperatorId, AudExplain, strEdition, AudStat);
                              }
                              else
                              {
                                  // Narrows to this operator's pending row at the highest step; if
                                  // there is none, nothing more runs and bSuccess is unchanged.
                                  string strSelectSql_ = "select * from rmcs_Auditors_ICMembersFiles where cPOID=@OperatorId and cBIlType=@AuditorsMarkPC and nState=0  and nBillID=@nBillID and iGuidName=@iGuidName";
                                  SqlParameter[] selectParameters_ = {
                                                          new SqlParameter("@OperatorId", OperatorId),
                                                          new SqlParameter("@AuditorsMarkPC", AuditorsMarkPC),
                                                          new SqlParameter("@nBillID", nBillID),
                                                          new SqlParameter("@iGuidName", dtSelectSql.Rows[0][0])
                                                      };
                                  DataTable dtSelectData__1 = stock.Query(strSelectSql_, selectParameters_).Tables[0];
                                  if (dtSelectData__1.Rows.Count > 0)
                                  {
                                      if (dtSelectData__1.Rows[0][0].ToString() == "Y")
                                      {
                                          bSuccess = CMUnAuditing(stock, nBillID, BillIndexType, OperatorId, AudExplain, strEdition, AudStat);
                                      }
                                      else
                                      {
                                          string strTime = DateTime.Now.ToString();
                                          IDataParameter[] parameters24 = {
                                                                new SqlParameter("@cManageCode", "420042"),
                                                                new SqlParameter("@nMIDCode",nBillID),
                                                                new SqlParameter("@caccId", BillIndexType),                        
                                                                new SqlParameter("@cPOID", OperatorId),
                                                                new SqlParameter("@cnAuditingTime",strTime),
                                                                new SqlParameter("@nState",AudStat),
                                                                new SqlParameter("@cText", AudExplain)
                                                              };
                                          // Here the record update's result becomes the method's
                                          // result.
                                          if (stock.IsRunProcedure("UpdAuditingRecords_Storedprocedure", parameters24))
                                          {
                                              bSuccess = true;
                                          }
                                          else
                                          {
                                              bSuccess = false;
                                          }
                                      }

                                  }
                              }
                          }
                      }


                  }
                  // For a single pending row, its iGuidName is used when checking whether that
                  // step belongs to this reviewer.
                  if (dtAudit_ICMembersFiles_2.Rows.Count == 1)
                  {
                      // This is a separate if, but it cannot overlap the block above because the
                      // count is either exactly one or more than one.
                      string strSelectSql_ = "select * from rmcs_Auditors_ICMembersFiles where cPOID=@OperatorId and cBIlType=@AuditorsMarkPC and nState=0  and nBillID=@nBillID and iGuidName=@iGuidName";
                      SqlParameter[] selectParameters_ = {
                                              new SqlParameter("@OperatorId", OperatorId),
                                              new SqlParameter("@AuditorsMarkPC", AuditorsMarkPC),
                                              new SqlParameter("@nBillID", nBillID),
                                              new SqlParameter("@iGuidName", dtAudit_ICMembersFiles_2.Rows[0]["iGuidName"])
                                          };
                      DataTable dtSelectData__1 = stock.Query(strSelectSql_, selectParameters_).Tables[0];
                      if (dtSelectData__1.Rows.Count > 0)
                      {
                          // As above, a "Y" in the first column routes to CMUnAuditing, and
                          // anything else writes only an audit record carrying AudStat.
                          if (dtSelectData__1.Rows[0][0].ToString() == "Y")
                          {
                              bSuccess = CMUnAuditing(stock, nBillID, BillIndexType, OperatorId, AudExplain, strEdition, AudStat);
                          }
                          else
                          {
                              string strTime = DateTime.Now.ToString();
                              IDataParameter[] parameters24 = {
                                                new SqlParameter("@cManageCode", "420042"),
                                                new SqlParameter("@nMIDCode",nBillID),
                                                new SqlParameter("@caccId", BillIndexType),                        
                                                new SqlParameter("@cPOID", OperatorId),
                                                new SqlParameter("@cnAuditingTime",strTime),
                                                new SqlParameter("@nState",AudStat),
                                                new SqlParameter("@cText", AudExplain)
                                                              };
                              if (stock.IsRunProcedure("UpdAuditingRecords_Storedprocedure", parameters24))
                              {
                                  bSuccess = true;
                              }
                              else
                              {
                                  bSuccess = false;
                              }
                          }
                      }

                  }
              }
          }
          // Returns the last assigned result: from the approval procedure, from CMUnAuditing or
          // from an audit record write, depending on the path taken.
          return bSuccess;
      }
      
      /// <summary>
      /// Runs the procedure named by ccname, then always writes an audit record through
      /// UpdAuditingRecords_Storedprocedure, whatever the first call returned.
      /// </summary>
      public bool CMUnAuditing(Maticsoft.DBUtility.DbHelperSQL stock,string nBillID,string BillIndexType,string OperatorId,string AudExplain,string ccname,string AudStat)
      {
          bool bSuccess = false;
          // Taken once before both calls, so the recorded time is from before the named procedure
          // ran.
          string strTime =  DateTime.Now.ToString();
          // Parameter names carry other values here than in the record call: @cManageCode holds
          // the bill id, @nMIDCode the type and @caccId the char 'N'.
          IDataParameter[] parameters24 = {
                                                new SqlParameter("@cManageCode", nBillID),
                                                new SqlParameter("@nMIDCode",BillIndexType),
                                                new SqlParameter("@caccId", 'N'),                        
                                                new SqlParameter("@cPOID", OperatorId),
                                                new SqlParameter("@cText",AudExplain)
                                                              };
          // ccname comes from IsReview's strEdition, so it is one of the edition names listed
          // there, or empty when no type matched.
          if (stock.IsRunProcedure(ccname, parameters24))
          {
              bSuccess = true;
          }
          else
          {
              bSuccess = false;
          }
          // Same record layout as IsReview's direct UpdAuditingRecords calls, with AudStat as
          // @nState.
          IDataParameter[] parameters = {
                                                new SqlParameter("@cManageCode", "420042"),
                                                new SqlParameter("@nMIDCode",nBillID),
                                                new SqlParameter("@caccId", BillIndexType),                        
                                                new SqlParameter("@cPOID", OperatorId),
                                                new SqlParameter("@cnAuditingTime",strTime),
                                                new SqlParameter("@nState",AudStat),
                                                new SqlParameter("@cText", AudExplain)
                                                              };
          if (stock.IsRunProcedure("UpdAuditingRecords_Storedprocedure", parameters))
          {
              bSuccess = true;
          }
          else
          {
              bSuccess = false;
          }
          // Only the second call decides the result because bSuccess is overwritten. A failed
          // first call followed by a successful record write still returns true.
          return bSuccess;
                 
      }
  }
}
