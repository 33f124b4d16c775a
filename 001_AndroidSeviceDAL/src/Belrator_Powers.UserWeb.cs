/*
 * Builds, runs and maps a paged, permission-filtered order listing for one user. GetUserWeb first
 * counts the matching wl_order rows into recordCount, then builds a wide SELECT text holding #...#
 * markers. Paging appends a MySQL-style limit clause, and string replacement fills the markers in
 * before the statement is sent. The super-user branch skips the data-permission predicate that the
 * other branch reads from wl_User and d_Data. Each result row then becomes a Powers object.
 * Paging, yingyeBYlb and PuserNameLable are small text builders whose output is pasted straight
 * into the SQL.
 */
using System;
using System.Data;
using Maticsoft.DBUtility;
using AndroidSevice.Model;
using System.Collections.Generic;

namespace AndroidSevice.DAL
{
    public partial class Belrator_Powers
     {
	  
		/// <summary>
		/// Returns one page of rows and reports the unpaged total through recordCount. sqlWhere is
		/// pasted verbatim after an "and", so it must be a complete predicate. Pass "1=1" when
		/// there is no filter, because an empty string leaves a dangling "and" and the statement
		/// fails. EditionName only selects a branch of the switch further down. pIndex is 1-based;
		/// see Paging.
		/// </summary>
		public List<Powers> GetUserWeb(DbHelperSQL stock, string EditionName, int pageSize, int pIndex, ref int recordCount,string sqlWhere, string order,string ParId,string UserId,string ZT)
		{
            string strSql = "";

            // Holds the text spliced in at the #strJionSql# marker, after the last left join.
            // Anything placed here must be a complete join clause with its own aliases.
            string strJionSql = "";
            DataTable dt = new DataTable(); dt.Clear();
		    // Only this exact user id gets the unrestricted branch. Every other id, including null
		    // or empty, goes to the branch that adds the data-permission predicate.
		    if (UserId == "超级用户admin")
		    {
		        // The count query repeats the main query's joins and where clause but has no
		        // paging, so recordCount covers all pages. It has no wl_status or wl_order_ext
		        // joins. A change to the joins or filters of the main query must be mirrored here,
		        // or the total and the page will disagree.
		        string totalcountsql = @"select count(*) from wl_order a inner join wl_User on a.ZXDXR=wl_User.Pid
  	                        inner join phzy_pDistribution on phzy_pDistribution.pid=a.PWDXKF left join wl_store q on a.Pustoreid=q.pid where 1=1 and a.PBDEnterprise = 1 and a.Pisdelete=0 and " + sqlWhere + "";
		        // Reads the first cell of the first table. int.Parse throws if that cell's text is
		        // not a whole number, so a count query that returns nothing usable aborts the call
		        // before the page query runs.
		        recordCount = int.Parse(stock.Query(totalcountsql).Tables[0].Rows[0][0].ToString());

                //获取当前登录账号的归属企业
                string UserEnterpriseNameSql = " select PBDEnterprise from wl_user where Pid='" + EscapeSqlText(UserId) + "'";
                string UserEnterpriseName = stock.sqltoname(UserEnterpriseNameSql, 0);

		        // Columns wrapped in # are markers that are replaced later, so the same text can
		        // serve several views. The left join on wl_status picks the newest
		        // wl_StatusHistory row for the order through "order by Pupdatetime DESC limit 1".
		        // When an order has no history row, every wl_status-derived column comes back
		        // null. Pstates 1 to 3 become text labels, and any other value yields null.
		        strSql = @"select At.ExpressDeliver,a.pid,wl_user.PFullName,a.ZXDXRXM,#PFinishTime#,#PSaofangjian#,#PHandoverCode#,PIDUserName,
                            a.PShipperName,a.PShipperAddr,a.Pshippernumber,a.ppi,a.stime,a.Pshipperphone,
                            a.PconsigneeName,phzy_pDistribution.PFullName as kufang,a.Pwlgzlx,a.Pbusinesstype,a.PIsCheck,
                            a.PRecevierAddress,a.Pgood,a.Ptransport,a.Pweightkg,a.PRecordDate,a.Praisepayment,a.Pica,
                            a.Profit,a.Plps,a.Psfdks,a.Parrearage,a.Psendgoodsdate,a.Psendgoodsmethod,a.Ppaymentmethod,
                            a.Pamountdue,a.PpaymentConfirmneManID,a.PpaymentConfirmneTime,a.PCheckMan,a.PCheckdate,
		                    case when a.Pstates=1 then '正常' when a.Pstates=2 then '废弃' when a.Pstates=3 then '无效单' end as Pstates,
                             PconsigneePhone,
                            PconsigneeAddress,
	                        PoperationApplicationCODE,
		                    (select sum(PQuantityDelivery) from wl_FenPo where wl_FenPo.PCode=a.PLogisticCode) as PQuantityDelivery,
		                    wl_user.PUserCode,
		                    (case when a.PShipperisprint = 0 then '打印' else '已打印' end) as PShipperisprint,
		                    (select PysSin from wl_FenPo where wl_FenPo.pid=a.PYSid) as PysSin,
		                    (select PRemark from wl_FenPo where wl_FenPo.pid=a.PYSid) as PRemark,q.PbuyerEnterprise,
		                    a.Pdistributionmember,
                            PZhu,(select PFullName from wl_stockkind where wl_stockkind.pid=a.Pqufenlx ) as Pqufenlx,(select PFullName from wl_stockkind where wl_stockkind.pid=a.Pzidanlx ) as Pzidanlx,
			                (select Pcode from phzy_pProductsItem where phzy_pProductsItem.pid=a.PzhenshiMCID ) as  PzhenshiMCIDname,
                            (select PFullName from wl_serviceattitude where wl_serviceattitude.pid=a.PServiceAttitude ) as PServiceAttitude,
		                    wl_status.pid as linshipid,
		                    (select PFullName from wl_status where wl_status.pid=wl_status.PParID ) as linshiPStockstauts, 
		                    (select PFullName from wl_logisticsType where wl_logisticsType.pid=a.Prepairs ) as Prepairsname,
		                    case when wl_status.PParID=0 then (select s.PFullName from wl_status s where s.pid=wl_status.pid )
		                    	   else (select PFullName from wl_status where wl_status.pid=wl_status.PParID ) end as PstockststusName,
		                    (select PStatistics from wl_status where wl_status.pid=a.Pstockstauts) Pstockstauts,		
		                    (select PWDXKF from  wl_User where wl_User.pid =a.wangdianyg ) as offlinename,
		                    (select phzy_pDistribution.PWDXKF from  phzy_pDistribution where phzy_pDistribution.pid=a.PWDXKF ) as onlinename,
		                    (select phzy_pDistribution.psongjianren from  phzy_pDistribution where phzy_pDistribution.pid=a.PWDXKF ) as psongjianren,
						    '查看' as RecordCheckLog,'修改' as RecordUpLog
                ,(select PDValue8 from phzy_pDistribution where phzy_pDistribution.pid=a.PWDXKF ) as onlineMang,a.PCheckStatus,a.PCheck,a.PLogisticCode
				,(select PMoneyRows from wl_order_ext where wl_order_ext.PLogisticCode=a.PLogisticCode group by wl_order_ext.PLogisticCode) as PMoneyRows
				,(select PWeight from wl_order_ext where wl_order_ext.PLogisticCode=a.PLogisticCode group by wl_order_ext.PLogisticCode) as PWeight
				,PRObalanceBYdocking,PRObalanceBYdockingMan,PRObalanceBYdockingDate,
				a.PzhenshiMCID,a.sm,a.nk,a.gg,a.Pjs,a.PPihao,a.PGuige,a.Ppihao,
				a.PisBackReceipt,a.Pdhjzt,a.PbackReceiptType,a.PbackReceiptOrderCode,a.PbackReceiptCode,Ptihuodata,a.pechelonemployee,
				a.Pewblx,a.phidden,a.Pshipperise,a.Pfanganye2,a.Pfaganyetime,
				a.Pfanganye3,a.plstzskfgy,a.Pgdskdw,a.Pdskzj 
		                from wl_order a
             	inner join wl_User on a.ZXDXR=wl_User.Pid
  			    inner join phzy_pDistribution on phzy_pDistribution.pid=a.PWDXKF
				left join wl_status on wl_status.Pid =(select pstockstauts from wl_StatusHistory where wl_StatusHistory.PWid=a.Pid and #CountDS# order by wl_StatusHistory.Pupdatetime DESC limit 1)
				left join wl_store q on a.Pustoreid=q.pid
                left join wl_order_ext At on  At.PCode=a.PLogisticCode
                #strJionSql#
				where 1=1 and a.PBDEnterprise = 1 and a.Pisdelete=0 and " + sqlWhere + "  order by a.id  desc";

		        // Paging runs before the markers are replaced. This order works because Replace
		        // scans the whole string, limit clause included. Any marker left unreplaced
		        // reaches the database as literal text and breaks the statement.
		        strSql = this.Paging(strSql, pageSize, pIndex);
                // In this branch #PFinishTime# becomes a lookup of PFinishTime in wl_style through
                // a.pmoney, not the order's own column.
                strSql = strSql.Replace("#PFinishTime#", "(select PFinishTime from wl_style where wl_style.pid=a.pmoney)");
                strSql = strSql.Replace("#PSaofangjian#", "a.PSaofangjian");
                // The admin branch fills the join marker with nothing, so only the joins written
                // in the text apply.
                strSql = strSql.Replace("#strJionSql#", "");

                strSql = strSql.Replace("#PHandoverCode#", "a.PHandoverCode");
		        // "1=1 " keeps the status-history subquery valid while applying no extra filter to
		        // which history rows count.
		        strSql = strSql.Replace("#CountDS#", "1=1 ");

		    }
		    else
		    {
		        string SjQxSql;
		        string SjQxSqlbak;
		        // The filter text for #CountDS# is fetched up front and substituted only after
		        // paging.
		        string countDSFilter = yingyeBYlb();
		        // The user id passes through EscapeSqlText before it is placed between single
		        // quotes. The ShujuQuanxian value read here feeds the next lookup.
		        SjQxSql = "select ShujuQuanxian from wl_User where pid='" + EscapeSqlText(UserId) + "'";
		        // The ShujuQuanxian result is inserted with no quotes after PHierarchy=. If it is
		        // empty, the text ends in "PHierarchy=" and that lookup fails. For example, a
		        // value of 3 produces "... and d_data.PHierarchy=3".
		        SjQxSqlbak = "select PData from d_Data where d_data.PTypeNo=4 and d_data.PHierarchy=" + stock.sqltoname(SjQxSql, 0) + "";
		        // PData from d_Data is used as raw SQL. It is spliced between two "and"s in both
		        // the count and the page queries, so it must be a complete predicate over the
		        // aliases a, wl_User, phzy_pDistribution or q.
		        string SjQxParid = stock.sqltoname(SjQxSqlbak, 0);
		        // This repeats the page query's filters, including the data-permission predicate,
		        // so recordCount matches what this user can page through.
		        string totalcountsql = @"select count(*)  from wl_order a
                        inner join wl_User on a.ZXDXR=wl_User.Pid
			            inner join phzy_pDistribution on phzy_pDistribution.pid=a.PWDXKF 
			            left join wl_store q on a.Pustoreid=q.pid
			            where 1=1 and a.PBDEnterprise = 1 and " + SjQxParid + " and a.Pisdelete=0 and " + sqlWhere + "";
                recordCount = int.Parse(stock.Query(totalcountsql).Tables[0].Rows[0][0].ToString());

                //获取当前登录账号的归属企业
                string UserEnterpriseNameSql = " select PBDEnterprise from wl_user where Pid='" + EscapeSqlText(UserId) + "'";
                string UserEnterpriseName = stock.sqltoname(UserEnterpriseNameSql, 0);

		        // This branch differs from the admin text in several ways. ZXDXRXM comes from the
		        // order only when NewPBDEnterprise=1, and otherwise from the joined user.
		        // PShipperName has the literal '恢复录入' and all spaces removed. Pstates also maps 4
		        // to a label. Two id columns become user names through PuserNameLable. The
		        // wl_FenPo subqueries match on PLogisticCode instead of PCode or PYSid.
		        strSql = @"select At.ExpressDeliver,a.pid,wl_user.PFullName,(case when a.NewPBDEnterprise=1 then a.ZXDXRXM else wl_user.PFullName end) as ZXDXRXM,#PFinishTime#,#PSaofangjian#,#PHandoverCode#,
                                         rtrim(replace(replace(a.PShipperName,'恢复录入',''),' ','')) as PShipperName,a.PShipperAddr,a.Pshippernumber,a.ppi,a.stime,a.Pshipperphone,
                                        a.PconsigneeName,phzy_pDistribution.PFullName as kufang,a.Pwlgzlx,a.Pbusinesstype,a.PIsCheck,
                                        a.PRecevierAddress,a.Pgood,a.Ptransport,a.Pweightkg,a.PRecordDate,a.Praisepayment,a.Pica,
                                        a.Profit,a.Plps,a.Psfdks,a.Parrearage,a.Psendgoodsdate,a.Psendgoodsmethod,a.Ppaymentmethod,
                                        a.Pamountdue," + PuserNameLable("a.PpaymentConfirmneManID") + @" as PpaymentConfirmneManID,a.PpaymentConfirmneTime,
                                       " + PuserNameLable("a.PCheckMan") + @" as PCheckMan,a.PCheckdate,
		                                case when a.Pstates=1 then '正常' when a.Pstates=2 then '废弃' when a.Pstates=3 then '无效单'
                                   when a.Pstates=4 then '代客录入'  end as Pstates,
                                   PconsigneePhone,                                  
		                        PconsigneeAddress,
	                            PoperationApplicationCODE,
		                        (select sum(PQuantityDelivery) from wl_FenPo where wl_FenPo.PLogisticCode=a.PLogisticCode) as PQuantityDelivery,
		                        wl_user.PUserCode,
		                        (case when a.PShipperisprint = 0 then '打印' else '已打印' end) as PShipperisprint,
		                        (select PysSin from wl_FenPo where wl_FenPo.PLogisticCode=a.PLogisticCode) as PysSin,
		                        (select PRemark from wl_FenPo where wl_FenPo.PLogisticCode=a.PLogisticCode) as PRemark,q.PbuyerEnterprise,
		                        a.Pdistributionmember,PZhu,(select PFullName from wl_stockkind where wl_stockkind.pid=a.Pqufenlx ) as Pqufenlx,(select PFullName from wl_stockkind where wl_stockkind.pid=a.Pzidanlx ) as Pzidanlx,
			                    (select Pcode from phzy_pProductsItem where phzy_pProductsItem.pid=a.PzhenshiMCID ) as PzhenshiMCIDname,
                                (select PFullName from wl_serviceattitude where wl_serviceattitude.pid=a.PServiceAttitude ) as PServiceAttitude,
		                        wl_status.pid as linshipid,(select PFullName from wl_status where wl_status.pid=wl_status.PParID ) as linshiPStockstauts, 
		                        (select PFullName from wl_logisticsType where wl_logisticsType.pid=a.Prepairs ) as Prepairsname,
		                        case when wl_status.PParID=0 then (select s.PFullName from wl_status s where s.pid=wl_status.pid )
		                             else (select PFullName from wl_status where wl_status.pid=wl_status.PParID ) end as PstockststusName, 
		                        (select PStatistics from wl_status where wl_status.pid=a.Pstockstauts) Pstockstauts,
		                        (select PWDXKF from  wl_User where wl_User.pid =a.wangdianyg ) as offlinename,
		                        (select phzy_pDistribution.PWDXKF from  phzy_pDistribution where phzy_pDistribution.pid=a.PWDXKF ) as onlinename,
		                        (select phzy_pDistribution.psongjianren from  phzy_pDistribution where phzy_pDistribution.pid=a.PWDXKF ) as psongjianren
		                        ,'查看' as RecordCheckLog,'修改' as RecordUpLog
                ,(select PDValue8 from phzy_pDistribution where phzy_pDistribution.pid=a.PWDXKF ) as onlineMang,a.PCheckStatus,a.PCheck,a.PLogisticCode
				,(select PMoneyRows from wl_order_ext where wl_order_ext.PLogisticCode=a.PLogisticCode group by wl_order_ext.PLogisticCode) as PMoneyRows
				,(select PWeight from wl_order_ext where wl_order_ext.PLogisticCode=a.PLogisticCode group by wl_order_ext.PLogisticCode) as PWeight
				,PRObalanceBYdocking,PRObalanceBYdockingMan,PRObalanceBYdockingDate,
				a.PzhenshiMCID,a.sm,a.nk,a.gg,a.Pjs,a.PPihao,a.PGuige,a.Ppihao,
				a.PisBackReceipt,a.Pdhjzt,a.PbackReceiptType,a.PbackReceiptOrderCode,a.PbackReceiptCode,Ptihuodata,a.pechelonemployee,
				a.Pewblx,a.phidden,a.Pshipperise,a.Pfanganye2,a.Pfaganyetime,
				a.Pfanganye3,a.plstzskfgy,a.Pgdskdw,a.Pdskzj  
		        from wl_order a
             	inner join wl_User on a.ZXDXR=wl_User.Pid
			    inner join phzy_pDistribution on phzy_pDistribution.pid=a.PWDXKF 
				left join wl_status on wl_status.Pid =(select pstockstauts from wl_StatusHistory where wl_StatusHistory.PWid=a.Pid and #CountDS# order by wl_StatusHistory.Pupdatetime DESC limit 1)
			    left join wl_store q on a.Pustoreid=q.pid
                left join wl_order_ext At on  At.PCode=a.PLogisticCode
                #strJionSql#
			    where 1=1 and a.PBDEnterprise = 1 and " + SjQxParid + " and a.Pisdelete=0 and " + sqlWhere + " order by a.id desc";
		        // Uses the same paging and marker steps as the admin branch. Only the join and
		        // status-filter markers get values that depend on this branch.
		        strSql = this.Paging(strSql, pageSize, pIndex);
                strSql = strSql.Replace("#PFinishTime#", "(select PFinishTime from wl_style where wl_style.pid=a.pmoney)");
                strSql = strSql.Replace("#PSaofangjian#", "a.PSaofangjian");
                // strJionSql is placed as-is, so the join marker is replaced by its current
                // content.
                strSql = strSql.Replace("#strJionSql#", "" + strJionSql + "");
		        strSql = strSql.Replace("#PHandoverCode#", "a.PHandoverCode");
		        // countDSFilter comes from yingyeBYlb, and its text must be a valid boolean
		        // expression, because it sits after "and" inside the status-history subquery.
		        strSql = strSql.Replace("#CountDS#", "" + countDSFilter + "");
            }

		    // EditionName chooses which expression fills each column marker. A name matching no
		    // case leaves the text unchanged, and the match is exact and case-sensitive.
		    switch (EditionName)
		    {
		        case "协议医院销售未出库件":
		        case "特约医院接收":
		            strSql = strSql.Replace("#PFinishTime#", "a.PFinishTime");
                    strSql = strSql.Replace("#PSaofangjian#", "a.PSaofangjian");
                    strSql = strSql.Replace("#PHandoverCode#", "a.PHandoverCode");
		            break;
		        case "往返件":
		            strSql = strSql.Replace("#PFinishTime#", "a.PFinishTime");
                    strSql = strSql.Replace("#PSaofangjian#", "a.PSaofangjian");
                    strSql = strSql.Replace("#PHandoverCode#", "a.PHandoverCode");
		            break;
		        case "审核未支付":
		            strSql = strSql.Replace("#PFinishTime#", "a.PFinishTime");
                    strSql = strSql.Replace("#PSaofangjian#", "a.PSaofangjian");
                    strSql = strSql.Replace("#PHandoverCode#", "a.PHandoverCode");
		            break;
		        case "已支付货件":
		            strSql = strSql.Replace("#PFinishTime#", "a.PFinishTime");
                    strSql = strSql.Replace("#PSaofangjian#", "a.PSaofangjian");
                    strSql = strSql.Replace("#PHandoverCode#", "a.PHandoverCode");
		            break;
		        case "已支付未出库件":
		            strSql = strSql.Replace("#PFinishTime#", "a.PFinishTime");
                    strSql = strSql.Replace("#PSaofangjian#", "a.PSaofangjian");
                    strSql = strSql.Replace("#PHandoverCode#", "a.PHandoverCode");
		            break;
		        case "未出库件[大头件籽件]":
		        case "未到件[大头件籽件]":
		        case "119易损件":
		        case "未到件":
		        case "未出库件":
		        case "已出库件":
		        case "未出库件[支付]":
		        case "未到件[说明上一件已超]":
		        case "已到件":
		        case "已出库件[说明上一件已超]":
		        case "已出库件[未出库确保下一件]":
		        case "待寄件":
		        case "待到达":
		        case "派件中":
		        case "完成投递":
                case "当日出库件":
                case "当日出库件[卫计委]":
                case "当日发往各分公司件":
                case "昨日出库件":
                case "前日出库件":
                case "当日未出库件":
                case "当日未出库件[卫计委]":
                case "昨日未出库件":
                case "前日未出库件":
                case "头度出库件":
                case "当日省公司往各分公司件":
                case "本周出库件":
                case "本周未出库件":
                case "本月出库件":
                case "本月未出库件":
                    // For the outbound and arrival views, #PFinishTime# becomes a.PFinishTime
                    // under the alias phzy_pDistribution_clerk, and #PSaofangjian# becomes a.Porg
                    // instead of a.PSaofangjian.
                    strSql = strSql.Replace("#PFinishTime#", "a.PFinishTime as phzy_pDistribution_clerk");
                    strSql = strSql.Replace("#PSaofangjian#", "a.Porg");
		            strSql = strSql.Replace("#PHandoverCode#", "a.PHandoverCode");
		            break;

                case "异常扫描件[不计扣件]":
                case "异常扫描件[计扣款]":
                case "完好超领计扣款件":
                case "异常短少计扣款件":
                case "异常丢失[不计扣件]":
                case "异常丢失[计扣款]":
                case "异常虫害件[不计扣件]":
                case "异常虫害件[计扣款]":
                case "异常霉变件[不计扣件]":
                case "异常霉变件[计扣款]":
                case "问题破损件[不计扣件]":
                case "问题破损件[计扣款]":
                case "其他问题件[不计扣件]":
                case "其他问题件[计扣款]":
                    strSql = strSql.Replace("#PFinishTime#", "a.PFinishTime");
                    strSql = strSql.Replace("#PSaofangjian#", "a.PSaofangjian");
		            strSql = strSql.Replace("#PHandoverCode#", "a.PHandoverCode");
		            break;

                case "歼灭货物[55]":
                case "异常ID条码":
                case "其他附加型号":
                case "假冒产品[可入库]":
                case "非理产品[可入库]":
                case "理赔产品[可入库]":
                case "过期产品[可入库]":
                case "柜台退货[可检验和入库]":
                case "柜台退货[可检验报损]":
                case "假冒产品[待退回]":
                case "非理产品[待退回]":
                case "理赔产品[待理赔]":
                case "过期产品[待退回]":
                case "虫害产品[可入库]":
                case "虫害产品[待退回]":
                case "霉变产品[可入库]":
                case "霉变产品[待退回]":
                case "批号不一致[待公司确认]":
                case "批号不一致[可入库]":
                case "问题单子[不计扣排匹]":
                case "问题单子[计扣款计排匹]":
                case "问题塑编[不计扣排匹]":
                case "问题塑编[计扣款计排匹]":
                    strSql = strSql.Replace("#PFinishTime#", "a.PFinishTime");
                    strSql = strSql.Replace("#PSaofangjian#", "a.PSaofangjian");
                    strSql = strSql.Replace("#PHandoverCode#", "a.PHandoverCode");
                    break;

		        case "待科单交回件[医院交回]":
		        case "医院独家单交回件[独家鉴定中心待回复]":
		        case "医院独家单交回件[独家鉴定中心已回复]":
		        case "待科单交回件[机动化]":
                    // Only the hospital-return views handle a #PKedanChuli# marker. The other
                    // groups do not replace it.
                    strSql = strSql.Replace("#PKedanChuli#", "a.PKedanChuli");
                    strSql = strSql.Replace("#PFinishTime#", "a.PFinishTime");
                    strSql = strSql.Replace("#PSaofangjian#", "a.PSaofangjian");
		            strSql = strSql.Replace("#PHandoverCode#", "a.PHandoverCode");
		            break;
		        // The two damage views set only #PFinishTime# and leave the other markers
		        // untouched.
		        case "破损件[医院独家单]":
		        case "破损件[医院科室单]":
		            strSql = strSql.Replace("#PFinishTime#", "a.PFinishTime");
		            break;
                case "会议营销[无剂量-会议部门首次使用]":
                case "会议营销[有剂量-会议部门首次使用]":
                case "会议营销[无剂量-会议部门重复使用]":
                case "会议营销[有剂量-会议部门重复使用]":
                case "会议营销[无剂量-发货给分公司客户]":
                case "会议营销[有剂量-发货给分公司客户]":
                case "会议营销[有剂量-销售部门发货给分公司]":
                case "会议营销[无剂量-销售部门发货给分公司]":
                case "会议营销[无剂量-有剂量-发往会议部门]":
                    strSql = strSql.Replace("#PFinishTime#", "a.PFinishTime");
                    strSql = strSql.Replace("#PSaofangjian#", "a.PSaofangjian");
                    strSql = strSql.Replace("#PHandoverCode#", "a.PHandoverCode");
		            break;
                case "物流应到未到":
                case "物流待关怀":
                    strSql = strSql.Replace("#PFinishTime#", "a.PFinishTime");
		            strSql = strSql.Replace("#PSaofangjian#", "a.PSaofangjian");
                    strSql = strSql.Replace("#PHandoverCode#", "a.PHandoverCode");
		            break;

            }

		
            // Runs the finished page query. Only the first returned table is read.
            DataTable dtTable = stock.Query(strSql).Tables[0];

            List<Powers> list = new List<Powers>();
		    // Rows are mapped in the order the database returned them, which is a.id descending.
		    // The list size is therefore at most pageSize.
		    for (int j = 0; j < dtTable.Rows.Count; j++)
		    {
		        Powers model = new Powers();
		        // Each field is copied as text through ToString. A database null becomes an empty
		        // string, not null.
		        model.Parid = dtTable.Rows[j]["Parid"].ToString();
		        model.Psonnum = dtTable.Rows[j]["Psonnum"].ToString();
                model.Pusercode = dtTable.Rows[j]["Pusercode"].ToString();
		        model.Ptypeid = dtTable.Rows[j]["Ptypeid"].ToString();
		        model.Pcode = dtTable.Rows[j]["Pcode"].ToString();
		        model.PfullName = dtTable.Rows[j]["PfullName"].ToString();
		        // Pwaretyp is compared as text. "1" maps to the label for sharing with the head
		        // company, and "2" maps to the label for sharing with the Chengdu main warehouse.
		        // Any other value, including null, gives an empty PZT.
		        if (dtTable.Rows[j]["Pwaretyp"].ToString() == "1")
		            model.PZT = "与总公司共享";
		        else if (dtTable.Rows[j]["Pwaretyp"].ToString() == "2")
		            model.PZT = "与成都总仓库共享";
		        else
		            model.PZT = "";

		        list.Add(model);
		    }
		    // An empty page returns an empty list, never null. recordCount has already been set
		    // either way.
		    return list;
		}

        /// <summary>
        /// 分页: 在查询后加 limit 偏移,条数 (与 Belrator_DealersPowers 相同)
        /// </summary>
        private string Paging(string sql, int pageSize, int pIndex)
        {
            // The offset is pageSize times (pIndex minus 1). For pageSize 20 and pIndex 3 this
            // gives " limit 40,20", and pIndex 1 starts at offset 0. A pIndex of 0 or less yields
            // a negative offset, which MySQL rejects. The text is appended after the ORDER BY, so
            // the input must not already end in a limit clause.
            return sql + " limit " + pageSize * (pIndex - 1) + "," + pageSize;
        }

        /// <summary>
        /// 状态历史的筛选条件(替换 #CountDS#); 与管理员分支相同, 不限类别
        /// </summary>
        private string yingyeBYlb()
        {
            // The returned text is substituted inside the wl_StatusHistory subquery. Any
            // replacement must stay a boolean expression over wl_StatusHistory columns.
            return "1=1 ";
        }

        /// <summary>
        /// 用户ID列对应的用户名称
        /// </summary>
        private string PuserNameLable(string column)
        {
            // Builds a correlated subquery that turns a user id column into that user's full name.
            // For example, "a.PCheckMan" gives "(select PFullName from wl_User where
            // wl_User.Pid=a.PCheckMan)". The result is null when no user matches. column is
            // inserted verbatim, so it must be a column expression, not user input.
            return "(select PFullName from wl_User where wl_User.Pid=" + column + ")";
        }

	}
}
