/*
 * Builds one SQL text from a client edition string and a set of filter arguments, runs it through
 * the supplied DbHelperSQL's sql_table, and returns the resulting DataTable. The text sums
 * quantities, values, costs and kickbacks from bill-item rows in a date range. GetList is the
 * usual entry: it answers a group of edition strings itself with a visit-source query and hands
 * every other string to GetList1. GetList1 has its own, larger set of edition arms, and for one
 * group it calls GetList back with a fixed edition string that GetList handles directly, so the
 * two methods never pass a call back and forth more than once. Each method binds the same six
 * named parameters, picks SQL fragments by comparing UserId, BNum, PNum, KNum and ETypeID with
 * "-1" or "0", and keeps no state between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using System.Text;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:统计查询多表查询优化
    /// </summary>
    public class GetEmployeeSale
    {
        /// <summary>
        /// Chooses a statement by an exact match of editionname against the case labels, including
        /// the bracketed suffix, so any extra space or other spelling falls to default. The
        /// fragments sa, sb and sc are reassigned inside several arms, so what they hold depends on
        /// which branch ran. j reaches the SQL only in the arm shared by the 26.0.1.x and 28.x
        /// strings, and there only when ETypeID is not "-1".
        /// </summary>
        public System.Data.DataTable GetList1(Maticsoft.DBUtility.DbHelperSQL stock, string editionname, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, int j, string UserId, string PNum, string BNum, string KNum)
        {
            // Starts empty and is passed to sql_table at the end. The arm that returns through
            // GetList never uses it.
            DataTable tempDataTable = new DataTable();
            StringBuilder strSql = new StringBuilder();
            // All six parameters are bound on every call, whether or not the chosen text names
            // them. Their types are inferred from the string values, so every comparison such as
            // parentid = @UserId relies on SQL Server converting the string. KNum is never bound;
            // it only decides which fragments get pasted in.
            SqlParameter[] parameters = { new SqlParameter("@BeginDate", BeginDate), new SqlParameter("@EndDate", EndDate), new SqlParameter("@ETypeID", ETypeID), new SqlParameter("@UserId", UserId), new SqlParameter("@PNum", PNum), new SqlParameter("@BNum", BNum) };
            // sa carries the user or organisation test (IUserID, RelativeOrganID), sb the bill or
            // product-type test, and sc the employee-type test. They are raw SQL text,
            // concatenated between AND keywords in the arms below.
            string sa = "";
            string sb = "";
            string sc = "";

            // With "-1", sc matches any ETypeID whose t_item parent is the organisation whose
            // fnumber is '5'. Any other value is compared with the bound @ETypeID. GetList builds
            // the same test in sQuery1.
            if (ETypeID == "-1")
                sc = " ETypeID in (select fitemid from t_item where t_item.parentId=(select t.fitemid from t_organization t where t.fnumber='5')) ";
            else
                sc = "(ETypeID = @ETypeID)";

            // Each group of labels falls through to one shared body. A string listed nowhere
            // reaches default and appends nothing.
            switch (editionname)
            {
                case "26.0.1.38 [2015年10月07日13点02分]":
                case "26.0.1.44 [2015年10月12日10点54分]":
                case "26.0.1.48 [2015年10月21日16点39分]":
                case "26.0.1.52 [2015年10月26日00点11分]":
                case "26.0.1.56 [2015年10月28日18点11分]":
                case "26.0.1.60 [2015年11月02日13点16分]":
                case "26.0.1.64 [2015年11月12日15点34分]":
                case "26.0.1.92 [2015年12月02日17点01分]":
                case "26.0.1.68 [2015年11月12日18点05分]":
                case "26.0.1.72 [2015年11月16日16点22分]":
                case "26.0.1.76 [2015年11月24日19点36分]":
                case "26.0.1.80 [2015年12月02日11点54分]":
                case "26.0.1.84 [2015年12月02日16点37分]":
                case "26.0.1.88 [2015年12月02日17点52分]":
                case "26.0.1.0 [2015年8月21日17点36分]":
                case "26.0.1.4 [2015年8月21日17点56分]":
                case "26.0.1.8 [2015年8月21日17点58分]":
                case "26.0.1.12 [2015年8月21日18点03分]":
                case "26.0.1.16 [2015年8月21日18点07分]":
                case "26.0.1.20 [2015年8月21日18点07分]":
                case "26.0.1.24 [2015年8月21日18点11分]":
                case "26.0.1.28 [2015年9月18日18点09分]":

                case "25.0.0.0 [2015年5月22日15点52分]":

                case "27.0.0.0 [2015年12月17日18点39分]":
                case "27.0.1.0 [2015年12月21日15点15分]":

                case "28.0.0.0 [2015年12月25日18点33分]":
                case "28.0.0.4 [2015年12月29日10点16分]":

                case "28.0.1.0 [2015年12月31日20点53分]":
                case "28.0.1.4 [2016年1月4日12点11分]":
                case "28.0.1.8 [2016年1月4日15点55分]":

                case "28.0.2.0 [2016年1月6日19点37分]":
                case "28.0.2.4 [2016年1月7日15点23分]":
                case "28.0.2.8 [2016年1月7日15点25分]":
                case "28.0.2.12 [2016年1月8日12点24分]":
                case "28.0.2.16 [2016年1月11日19点45分]":
                case "28.0.2.20 [2016年1月12日18点46分]":
                case "28.0.2.24 [2016年1月14日15点43分]":
                case "28.0.2.28 [2016年1月15日20点53分]":

                case "28.2.1.56 [2016年6月24日15点53分]":
                case "28.2.1.80 [2016年6月27日17点18分]":
                case "28.2.2.0 [2016年7月1日13点53分]":
                case "28.2.2.4 [2016年7月1日14点05分]":
                case "28.2.2.8 [2016年7月1日16点49分]":
                case "28.2.2.12 [2016年7月5日17点48分]":
                case "28.2.2.16 [2016年7月6日10点56分]":

                    // 依照销售员统计销售流水账
                    if (UserId == "-1")
                    {
                        // UserId "-1" widens the user test: a row passes if IUserID is 9999, or if
                        // its RelativeOrganID is an organisation that has fnumber @BNum, has
                        // parent @BNum, or has as its parent the root organisation (parentid 0)
                        // whose fnumber is @BNum.
                        sa = " (IUserID = 9999 or RelativeOrganID in (select fitemid from t_organization where fnumber = @BNum or parentid = @BNum or parentid = (select distinct F.fitemid from t_organization as f where f.parentid = 0 and f.fnumber = @BNum) ) ) ";
                        // A row passes if its TH_OutID or TH_InID is a TH-prefixed t_BillMain
                        // bill, or its XSOutID or XSInID is an XS-prefixed one, where that bill
                        // has 9999 in ExchangeRate, staff or staff_true. The XS alternatives also
                        // need IsNo below zero.
                        sb = "(( TH_OutID in (select FInterId from t_BillMain where left(Fbillno,2) = 'TH' and ((ExchangeRate = 9999 or staff = 9999) or staff_true = 9999)))  or ( TH_InID in (select FInterId from t_BillMain where left(Fbillno,2) = 'TH' and ((ExchangeRate = 9999 or staff = 9999) or staff_true = 9999))) or ( XSOutID in (select FInterId from t_BillMain where left(Fbillno,2) = 'XS' and ((ExchangeRate = 9999 or staff = 9999) or staff_true = 9999)) and IsNo<0 ) or ( XSInID in (select FInterId from t_BillMain where left(Fbillno,2) = 'XS' and ((ExchangeRate = 9999 or staff = 9999) or staff_true = 9999))  and IsNo<0) )";

                    }
                    else
                    {
                        // With BNum "0", the user may match either by IUserID or through the BNum
                        // organisation subtree. A row whose fnumber is empty is compared as 0
                        // instead of its RelativeOrganID, so it passes the subtree test only if an
                        // organisation with fitemid 0 is selected. Any other BNum keeps the
                        // IUserID test alone.
                        if (BNum == "0")
                            sa = " (IUserID =@UserId or case when fnumber = '' then 0 else RelativeOrganID  end  in (select fitemid from t_organization where fnumber = @BNum or parentid = @BNum or parentid = (select distinct F.fitemid from t_organization as f where f.parentid = 0 and f.fnumber = @BNum) ) ) ";
                        else
                            sa = " (IUserID = @UserId)";

                        // PNum "0" means no product-type filter. With BNum "0", PTypeID must sit
                        // directly under @UserId or under the root item whose FNumber is @PNum.
                        // Otherwise the wider test on the next branch applies.
                        if (PNum == "0")
                            sb = " ";
                        else if (BNum == "0")
                            sb = " AND (PTypeID in (select FItemID from t_item where parentid = @UserId or parentid = (select FItemID from t_item as T where T.parentid = 0 and FNumber = @PNum))) ";
                        else
                        {
                            // PTypeID may sit under any item whose fnumber or parentid equals
                            // @UserId, or under the root item with FNumber @PNum. As a separate
                            // way to pass, RelativeOrganID may equal the organisation numbered
                            // @UserId.
                            sb = " AND  ( PTypeID in (select FItemID from t_item where parentid in (select fitemid from t_item where t_item.fnumber=@UserId or t_item.parentid=@UserId) or parentid =(select FItemID from t_item as T where T.parentid = 0 and FNumber = @PNum) ) or RelativeOrganID =   (select fitemid from t_organization where fnumber = @UserId)  )";
                        }
                        // This runs after the PNum chain. KNum "0" replaces whatever product
                        // filter was chosen with a blank. Any other KNum keeps sb and adds a
                        // second user test to sa: IUserID = @UserId, or an organisation under the
                        // one whose fnumber or parentid is @UserId.
                        if (KNum == "0")
                            sb = " ";
                        else
                            sa = sa + " AND (IUserID = @UserId or case when fnumber = '' then 0 else RelativeOrganID  end in (select fitemid from t_organization where parentid in (select p.fitemid from t_organization as p where p.fnumber = @UserId or p.parentid = @UserId) or t_organization.fnumber = @UserId))";
                    }

                    //查询部分开始位置
                    string sd = "";

                    // Opens the first statement of the batch, a wrapper named aaa that collects
                    // the department header rows below and is sorted at the close.
                    strSql.Append(" SELECT * from ( ");
                    // Adds one fixed header row with sortid '-1', fitemid -1 and belongs '1'.
                    strSql.Append(" SELECT '-1' sortid,'全部'  sortname, -1  fitemid,'departmentid'  pareID, '全体' cFullName,'-1' cNumber, '' cMemo,0 dotnumber,0 nlevel,'1'belongs,'false'meizu  ");
                    strSql.Append(" UNION ");
                    // An inline VALUES table turns each (Num, ch) pair into a row with sortid
                    // Num-1, fitemid 0 and belongs '0'. For example, Num 12 gives sortid 11, and
                    // Num 0 gives -1, the same sortid as the header row.
                    strSql.Append(" select Num-1 sortid,ch sortname,0 as fitemid,'departmentid' pareID, ch cFullName,'departmentid' cNumber,'' cMemo, 0 dotnumber, 0 nlevel,'0' belongs,'true' meizu  from (VALUES(0,'其他'),(12,'水电费'),(1,'市场部'),(8,'储备干部'),(13,'金珠玛米'),(9,'上海设计家'),(2,'家装销售'),(10,'上海分公司'),(3,'单店管理'),(4,'工程销售'),(5,'店面导购'),(11,'客服部'),(6,'网络销售'),(7,'微盟销售'),(100,'管理部门')) as temp (Num,ch) ORDER by Num");
                    strSql.Append(" UNION ");
                    // The tree function gets '' when BNum is "0", and the bound @BNum otherwise.
                    // The level filter keeps only level 1 when both KNum and BNum are "0", and all
                    // other levels in every other case. For example, BNum "3" with KNum "0" passes
                    // @BNum and keeps Level <> 1.
                    strSql.Append(" select FitemID sortid,fname sortname, fitemid,'departmentid'  pareID, fname cFullName,'departmentid' cNumber, '' cMemo , 0 as dotnumber,level,'1','false'  FROM dbo.fun_TreeProductsCodeAll(" + (BNum == "0" ? "''" : "@BNum") + ",0)  Where " + ((KNum == "0" && BNum == "0") ? "Level = 1" : "Level <> 1") + "");
                    strSql.Append(" union ");
                    // One fixed row marked fitemid -9999 with cNumber '-9999' and belongs '1'.
                    strSql.Append(" select '-1' sortid,'收银合计'  sortname ,-9999 as fitemid,'departmentid'  pareID, cNumber cFullName ,'-9999' cNumber, '' cMemo ,0 as dotnumber,0 as nlevel,'1'belongs,'false'meizu  ");
                    strSql.Append(" union ");
                    // Adds the tree returned for the argument -8888, labelled 'organizationcode',
                    // with belongs '0'.
                    strSql.Append(" SELECT fitemid sortid,cFullName sortname, fitemid,'departmentid'  pareID, cFullName,'organizationcode' cNumber, '' cMemo ,0 as dotnumber ,level,'0'belongs,'false'meizu FROM dbo.fun_TreeProductsCodeAll(-8888,0) ");
                    // Closes the aaa wrapper and orders its rows by ordernum, largest first.
                    strSql.Append(" ) as aaa order by ordernum desc ");

                    //产品组
                    strSql.Append(" Select tt.* from ( ");
                    // Product-group rows: a fixed row with ordernum 0, one row for each t_program
                    // category with its ordernum, the department row found under the department
                    // whose fnumber is '2', and a fixed row with ordernum 100. Each takes sortid
                    // ordernum-1 and belongs '-1'.
                    strSql.Append(" SELECT ordernum-1 sortid, name sortname,ordernum fitemid,'typeid' pareID,name etypename,'programcategory' enumber, '' emeno, 0 dotnumber,0 AS num,'' acpay,'' spent,0 asum,'' bmeno,'' fullcategorycode , '' fullname,'-1' belongs,'1'meizu from (select 0 as ordernum,'其他' as name union select ordernum, ProgramCategory as name from t_program union   select ordernum,'市场部' as name from t_department where fname='市场部' and parentid = (select fitemid from t_department where fnumber = '2')  union select 100  as ordernum, '管理部门'as name ) as t order by ordernum");
                    // Employee rows come from t_itememployee when ETypeID is one of the 26 listed
                    // values (100000 to 2600000 in steps of 100000), the sc test holds, and FFlag
                    // is not 1. Their belongs is FullCategoryCode. A fixed row with sortid -9999,
                    // fitemid 3686868 and belongs 0 follows.
                    strSql.Append(" union all select ETypeID sortid,ETypeName sortname,fitemid,'typeid' pareID,FullName etypename, ENumber enumber,EMeno emeno ,0 as dotnumber,0 AS nUM,'' aCPAY,'' SPENT ,0 as asum,'' bMeno,'' FullCategoryCode,'' FullName,FullCategoryCode belongs,'false'meizu from t_itememployee where ETypeID in (100000,200000,300000,400000,500000,600000,700000,800000,900000,1000000,1100000,1200000,1300000,1400000,1500000,1600000,1700000,1800000,1900000,2000000,2100000,2200000,2300000,2400000,2500000,2600000) and (" + sc + ") and (FFlag!=1 or FFlag is null )union all select -9999 sortid, cNumber sortname, 3686868 fitemid, 'typeid' pareID, cNumber as etypename, '-9999' as enumber, '' as emeno, 0 as dotnumber, 0 as nUM, '' as acpay, '' as spent,0 as asum, '' as bmeno,'' as fullcategorycode, '' as fullname,0 as belongs,'-1'meizu ");
                    // Level-1 t_Item rows carry FPerID as belongs. The closing tt filter drops any
                    // row whose sortname is '全部' and any whose enumber is in the code list, and it
                    // applies to every row gathered since the tt wrapper opened.
                    strSql.Append(" union all SELECT FItemID sortid, FName sortname, FItemID FItemID ,'typeid' pareID, FName etypename ,FNumber enumber, '' emeno, 0 as dotnumber,0 AS nUM,'' aCPAY,'' SPENT ,0 as asum,'' bMeno,'' FullCategoryCode,'' FullName,FPerID belongs,'false'meizu  FROM t_Item WHERE Flevel = 1)tt where tt.sortname !='全部'  AND tt.enumber not in('tq','ydj','wzjsg','gzlsg','jygwlsg','cgjsg','zccc','sschc','wzcc','mdcc','stfqt','xscc','zxqt','wxbjqt','yjdtqt','dfcsqt','qtcc','zwdl','zwwjzx','zwdlzdm','dldzm','gylx','dzm','gycyx','gy','jzdlx','jdzj','dsfwzx','fff','xj','jgj')");
                    // This UNION sits outside the tt filter, so level-1 items named '媒体' come back
                    // even when their FNumber is in the excluded list above.
                    strSql.Append(" union  select FitemID sortid,fname sortname, fitemid ,'typeid' pareID, fname etypename,fNumber enumber, '' emeno, 0 as dotnumber,0 as nUM,'' acpay,'' spent ,0 as asum,'' bmeno,'' FullCategoryCode,'' FullName,FPerID belongs,'false'meizu  FROM t_Item WHERE Flevel = 1 AND fname='媒体'");

                    // 实际销售数量,销售金额,实际销售成本,实际销售结算金额,管理费用（数量，金额），人工比率,租金比率，利润,贡献度，利润/摊销面积（坪效）
                    if (ETypeID == "-1")
                        sd = " SELECT 1 dotnumber, ProgramCategory sortid,ProgramCategory as sortname,ProgramCategory fitemid,'departmentid' pareID,ProgramCategory as cFullName,ProgramCategory as cNumber,''cMemo,Display dotId,0 as nlevel,dbo.fun_ProductTypes(ProgramCategory) belongs,'0'meizu FROM (select * from t_program union select 0 as ordernum,'其他' as ProgramCategory,'其他' ProgramType union   select ordernum,'市场部' as ProgramCategory,'市场部' ProgramType from t_department where fname='市场部' and parentid = (select fitemid from t_department where fnumber = '2')  union select 100  as ordernum, '管理部门'as ProgramCategory,'管理部门' ProgramType)as t left join t_displayrule on ProgramCategory=dotId order by case when ProgramCategory!='' then DOtId else DOtFullName end";
                    else
                        sd = "select * from (select '1' dotnumber,p.parentId sortid,p.FullName sortname , p.FItemID fitemid ,'departmentid' pareID,p.FullName etypename, e.ENumber enumber,e.EMeno emeno, p.FullCategoryCode,p.Flevel,e.FName,p.FLevel FNum,p.FullName belongs,'0'meizu from t_itememployee e inner join t_ItemType p on p.ETypeID = e.ETypeID "
                            + "where e.EType =  case when left(e.ENumber,4)='1111' then case when p.FName='" + (j == 1 ? "宇联分销供货商" : "宇联供货商") + "' or p.ParentID=1116 then @ETypeID when p.FlevelNumber=2 then @ETypeID end when p.Flevel= 2 then @ETypeID when e.FName='供货商' and " + j + "= 0 then 1111+'供货商' when e.FName='" + (j == 1 ? "宇联分销供货商" : "宇联供货商") + "' and " + j + " = 5 then 1111+'供货商' end "
                            + "UNION "
                            + "SELECT '0' dotnumber,program sortid , program sortname, ID fitemid,'departmentid' pareID, program etypename,'' enumber,'' emeno,0 FullCategoryCode,0 Flevel,'' FName,0 FNum,'' belongs,'0'meizu FROM t_TypesDiscountRate WHERE " + sc + "  )t   "
                            + "Where FNum IN (SELECT Flevel FROM t_ItemType WHERE  @ETypeID <> 800000 AND FullCategoryCode LIKE '%' + @ETypeID + '%')";

                    // For ETypeID "-1", sd gives one row per program category, left-joined to
                    // t_displayrule on dotId. Otherwise sd gives employee and item-type rows whose
                    // EType passes a CASE that uses j, where j == 1 picks the first of two
                    // supplier names and j 0 or 5 enable the supplier branches. These are unioned
                    // with t_TypesDiscountRate programs and kept only at FNum levels found under
                    // @ETypeID. The descending CASE puts FNum 2 rows first (2000000000), then
                    // ordinary rows (1), and '1111供货商' rows last (0).
                    strSql.Append(" union all " + sd + " ORDER BY case when etypename='1111供货商' then 0 when FNum=2 then 2000000000 else 1 end desc,fullcategorycode,enumber,evalue desc");
                    // Closes tt and keeps only rows whose belongs column equals 0, such as the
                    // fixed -9999 employee row.
                    strSql.Append(" )tt where tt.belongs=0 ");

                    //productnew数据分类始
                    strSql.Append(" Union SELECT TypesCount sortid,Program sortname,ID fitemid,'productnew' pareID,ZName etypename,ECode enumber,EMeno emeno,'' dotnumber,0 AS nUM,'' aCPAY,'' SPENT ,0 as asum,'' bMeno,'' FullCategoryCode,'' FullName,'' belongs,'0'meizu FROM t_TypesDiscountRate WHERE " + sc + " ");
                    // The productnew rows just appended come from t_TypesDiscountRate under the sc
                    // test, with TypesCount as sortid. This wrapper nn then drops any row whose
                    // sortname is '全部'.
                    strSql.Append(" )nn where nn.sortname!='全部'");

                    //productnew数据分类终
                    strSql.Append(" select A.FPrecision,isnull(SalesProgram.salesinqty,0)-isnull(StockProgram.salesbackqty,0) as sumqty, isnull(SalesProgram.salesinvalue,0)-isnull(StockProgram.salesbackvalue,0) as sumvalue, '100' sumper,'list' fnumber from t_Display A  left join ( select (fprecision)prec,'list' fnumber,1111 num, isnull(sum(qty)-sum(BackQty),0) salesqty, isnull(sum(CanSalesQty),0) as oksaleqty, isnull(sum(FStandardCost) - SUM(FCFactoryPrice * (Isnull(Qty,0) - Isnull(BackQty,0))),0) as fcost, isnull(sum(PriceTrue) - sum(ScarpTrue),0) as factory1, isnull(sum(ScarpTrue),0) as kickback, isnull(sum(theoryqty),0) as sumtheqty, isnull(sum(otherqty),0) as sumothqty ,1111 sortid ,0 pid, '全部客流合计' sortname,0 as sumqty, 0 as sumvalue,'' dotType,0 bNodeCount,'100' sumper,0 nlevel ,0 as areafen,0 uperc,0 as SPrice,0 as qtyper,0 polgain,0 dxianjin, 0 as dxinyongka,0 as jpinglw,0 as jintie, 0 as duihuan, 0 as jufenyh,0 as quhuijuan,0 as menshilw, 0 as meishilw, 0 as klpiaoju, 0 as klbukuan, 0 as klkahao,0 as yikadian, 0 as qiantai, 0 as chazhijia, 0 as jiugoujf, 0 as disdk,0 as tuikuan,0 as yike,0 as yiquan,0 as zpzhekou, 0 as feizhekou,0 as menshi,0 as lingshoue ,0 as zhouninzkdz, 0 as garys,0 as temporaryfee, 0 as shijifee,0 as jipbeizhu, 0 as acount,0 as canjia, 0 as beizhu, 0 as dikounz, 0 as jixiaoh,0 as jifenqh,0 as qhuijg,0 as jdzz,0 as bujjf,0 as piaojlpz, 0 as tuif,0 as zhuanz,0 as shhuan,0 as lingjinj,0 as xiaohui,0 as xinyongk,0 as buxinyk,0 as zhangqkk,0 jianmianhj,0 xianglang,0 as xialang,0 as miandanyh,0 as kahao,0 as kaijuan,0 as butie,0 as wangyin,0 as changqic,0 as qintaobs,0 as aliwangyinum,0 as aliwangyinvalue,0 as weixinum,0 as weixinvalue ,0 as duiguimmr,0 as duiguijf,0 as duiguiye,0 as kapiaoum,0 as shopcodeum,0 as lingshouhaoum,0 as yingyueyeum,0 as caozuoyaum,0 as qiantaiyaum,0 as wangyinum,0 as wangyinjzgsje,0 as wangyin651,0 as varstr3num,0 as varstr3value,0 as greencardvalue,0 as qunachu,0 as dangynremaining,0 as dengjixiaofe,0 varstr2num,0 as varstr2value, 0 as suby, '0' as rate  from dbo.t_BillItem2 " +
                        " inner join t_itemtype on t_itemtype." + (ETypeID == "-1" ? "FullCategoryCode" : "ProgramCategory") + " not like '%55555%' and t_BillItem2.ETypeID = t_itemtype.FItemID where ETypeID not in (0,5555) AND " + sa + " AND " + sb + " AND sfdate >= @BeginDate and sfdate <= @EndDate AND BTypeID = 800000 AND " + sc + " group by fprecision having isnull(sum(qty)-sum(BackQty),0) is not null) as StockProgram on fitemid = prec left join ( select (fprecision)prec,'list' fnumber,1111 num, isnull(sum(qty),0) salesqty, isnull(sum(CanSalesQty),0) as oksaleqty, isnull(sum(FStandardCost) - SUM(FCFactoryPrice * (Isnull(Qty,0) - Isnull(BackQty,0))),0) as fcost, isnull(sum(PriceTrue) - sum(ScarpTrue),0) as factory1, isnull(sum(ScarpTrue),0) as kickback, isnull(sum(theoryqty),0) as sumtheqty, isnull(sum(otherqty),0) as sumothqty ,1111 sortid ,0 pid, '全部客流合计' sortname,0 as sumqty, 0 as sumvalue,'' dotType,0 bNodeCount,'100' sumper,0 nlevel ,0 as areafen,0 uperc,0 as SPrice,0 as qtyper,0 polgain,0 dxianjin, 0 as dxinyongka,0 as jpinglw,0 as jintie, 0 as duihuan, 0 as jufenyh,0 as quhuijuan,0 as menshilw, 0 as meishilw, 0 as klpiaoju, 0 as klbukuan, 0 as klkahao,0 as yikadian, 0 as qiantai, 0 as chazhijia, 0 as jiugoujf, 0 as disdk,0 as tuikuan,0 as yike,0 as yiquan,0 as zpzhekou, 0 as feizhekou,0 as menshi,0 as lingshoue ,0 as zhouninzkdz, 0 as garys,0 as temporaryfee, 0 as shijifee,0 as jipbeizhu, 0 as acount,0 as canjia, 0 as beizhu, 0 as dikounz, 0 as jixiaoh,0 as jifenqh,0 as qhuijg,0 as jdzz,0 as bujjf,0 as piaojlpz, 0 as tuif,0 as zhuanz,0 as shhuan,0 as lingjinj,0 as xiaohui,0 as xinyongk,0 as buxinyk,0 as zhangqkk,0 jianmianhj,0 xianglang,0 as xialang,0 as miandanyh,0 as kahao,0 as kaijuan,0 as butie,0 as wangyin,0 as changqic,0 as qintaobs,0 as aliwangyinum,0 as aliwangyinvalue,0 as weixinum,0 as weixinvalue ,0 as duiguimmr,0 as duiguijf,0 as duiguiye,0 as kapiaoum,0 as shopcodeum,0 as lingshouhaoum,0 as yingyueyeum,0 as caozuoyaum,0 as qiantaiyaum,0 as wangyinum,0 as wangyinjzgsje,0 as wangyin651,0 as varstr3num,0 as varstr3value,0 as greencardvalue,0 as qunachu,0 as dangynremaining,0 as dengjixiaofe,0 varstr2num,0 as varstr2value, 0 as suby, '0' as rate  from dbo.t_BillItem2 " +
                        " inner join t_itemtype on t_itemtype." + (ETypeID == "-1" ? "FullCategoryCode" : "ProgramCategory") + " not like '%55555%' and t_BillItem2.ETypeID = t_itemtype.FItemID where ETypeID not in (0,5555) and t_BillItem2.ETypeID not in (2437) AND " + sa + " AND " + sb + " AND sfdate >= @BeginDate and sfdate <= @EndDate AND BTypeID = 2800000 AND " + sc + " group by fprecision) as SalesProgram on fitemid = prec where A.fnumber = 'list' order by sofarder ");
                    // The last statement appended before this break reads t_Display rows with
                    // fnumber 'list'. It left-joins two subqueries on fitemid = prec. Each
                    // subquery groups t_BillItem2 rows in the date range by fprecision under sa,
                    // sb and sc: one takes BTypeID 800000, the other takes BTypeID 2800000 and
                    // leaves out ETypeID 2437. The item-type column tested against '55555' is
                    // FullCategoryCode when ETypeID is "-1" and ProgramCategory otherwise.
                    break;

                case "20.0.0.1 [2015年4月20日09点55分]":
                case "20.0.0.2 [2015年4月23日17点01分]":
                case "20.0.0.3 [2015年4月24日20点01分]":
                case "22.0.0.0 [2015年5月1日10点31分]":
                case "22.0.0.1 [2015年5月11日11点52分]":
                case "22.0.0.2 [2015年5月11日14点55分]":
                case "22.0.0.3 [2015年5月18日14点35分]":
                case "24.0.0.1 [2015年5月26日15点39分]":

                    #region V4.0.0.2

                    // 依照销售员统计销售流水账
                    if (UserId == "-1")
                    {
                        // With UserId "-1", only rows with IUserID 9999 count.
                        sa = " IUserID = 9999";
                        // A row passes if any of ExchangeRate, staff or staff_true is 9999. If
                        // none is, it passes when source_EmpID is 9999 and the bill number does
                        // not start with 'D-1'.
                        sb = "((ExchangeRate = 9999 or staff = 9999 or staff_true = 9999)or(ExchangeRate != 9999 and staff != 9999 and staff_true != 9999 and source_EmpID = 9999 and left(fbillno,3)!='D-1'))";

                        // One grouped statement per StyleType and precision, followed by a UNION
                        // ALL that adds a zero row with Num 1111 for every StyleType display
                        // entry. The num CASE maps bill-number prefixes to fixed codes: ADJ to
                        // 1074, OS0 to 1076, BW to 1077, DR to 1078, FS1 to 1083, anything else to
                        // 0. sumothqty sums Value minus KickBackAmount only for those same
                        // prefixes.
                        strSql.Append(@"select Display.fPrecision fprec, 'list' fnumber,ISNULL(sum(value) - sum(KickBackAmount), 0) sumvalue, /*sum(source_EmpID),*/ ISNULL(sum(Qty) - SUM(BACKQTY), 0) sumqty, ISNULL(sum(sourceqty) - SUM(backsourceqty), 0) limitqty, ISNULL(sum(PriceTrue) - sum(ScarpTrue), 0) limetfactory1, ISNULL(sum(ScarpTrue), 0) sumscarptrue, ISNULL(SUM(CanSaleQty), 0) oksaleqty, CASE WHEN left(fbillno, 3) = 'ADJ' THEN 1074 WHEN left(fbillno, 3) = 'OS0' THEN 1076 WHEN left(fbillno, 2) = 'BW' THEN 1077 WHEN left(fbillno, 2) = 'DR' THEN 1078 WHEN left(fbillno, 3) = 'FS1' THEN 1083 ELSE 0 END as-- 盘亏，盘盈，报损，调拨，返还顺序
                        num, ISNULL(SUM(FStandardCost) - SUM(FCFactoryPrice * (Qty - BackQty)), 0) fcost ,sum(case when left(fbillno,2)='TH' then Value-KickBackAmount else (value-KickBackAmount)*-1 end)sumtheqty,sum( CASE WHEN left(fbillno, 3) = 'ADJ' THEN value-KickBackAmount WHEN left(fbillno, 3) = 'OS0' THEN value-KickBackAmount WHEN left(fbillno, 2) = 'BW' THEN value-KickBackAmount WHEN left(fbillno, 2) = 'DR' THEN value-KickBackAmount WHEN left(fbillno, 3) = 'FS1' THEN value-KickBackAmount ELSE 0 END) as sumothqty, StyleType sortid FROM dbo.t_Display, t_BillItem, t_ItemType WHERE fgroup = 'StyleType'/*+ (CASE WHEN d.pnum IS NULL THEN '' ELSE (CASE WHEN d.pnum = 0 THEN '' ELSE ' and ParentId = '+d.pnum END)END)*/--家装------ AND ProgramCategory <>'55555' AND t_BillItem.ETypeID = t_ItemType.FItemID		AND " + sa + " AND " + sb + " AND Sfdate >= @BeginDate AND Sfdate <= @EndDate AND left(fbillno, 3) != 'MTW'		AND BTypeID = 800000		AND t_ItemType.ETypeID =  @ETypeID GROUP BY StyleType, fprecision UNION ALL select Display.fPrecision fprec,'list' fnumber, 0 sumvalue, /*0 source_EmpID,*/ 0 qty, 0 limitqty, 0 limetfactory1, 0 sumscarptrue, 0 cansaleqty, 1111 Num, 0 as fcost,0 sumtheqty,0 sumothqty,StyleType sortid FROM dbo.t_Display WHERE Fgroup = 'StyleType' ORDER BY fnumber ,sofarder");
                    }
                    else
                    {
                        // Both arms give sa the same bound-user test, so in this arm BNum does not
                        // change sa.
                        if (BNum == "0")
                            sa = "IUserID = @UserId";
                        else
                            sa = "IUserID = @UserId";

                        // This chain mirrors the one in the larger arm, but matches PTypeID by
                        // @PNum instead of @UserId.
                        if (PNum == "0")
                            sb = "";
                        else if (BNum == "0")
                            sb = " AND PTypeID in (select FItemID from t_Item where parentid = @PNum or parentid = '" + (Convert.ToInt32(PNum) + 1) + "')";
                        else
                            sb = " AND (PTypeID in (select FItemID from t_item where fitemid=@PNum or parentid=@PNum)) ";

                        // sb is assigned on both arms here, so the final product filter depends
                        // only on KNum. "0" blanks it; any other value keeps types whose fitemid
                        // or parentid is @UserId.
                        if (KNum == "0")
                            sb = " ";
                        else
                        {
                            sb = "AND (PTypeID in (select FItemID from t_item where fitemid=@UserId or parentid=@UserId))  ";
                        }

                        // Uses the same StyleType grouping and prefix codes as the UserId "-1"
                        // statement, filtered by the sb chosen just above, the date range and
                        // BTypeID 800000.
                        strSql.Append("select Display.fPrecision fprec,'list' fnumber,ISNULL(sum(value) - sum(KickBackAmount), 0) sumvalue,/*sum(source_EmpID),*/ ISNULL(sum(Qty)-SUM(BACKQTY), 0) sumqty, ISNULL(sum(sourceqty) - SUM(backsourceqty), 0) limitqty, ISNULL(sum(PriceTrue) - sum(ScarpTrue), 0) limetfactory1, ISNULL(sum(ScarpTrue), 0) sumscarptrue,ISNULL(SUM(CanSaleQty), 0) oksaleqty, CASE WHEN left(fbillno, 3) = 'ADJ' THEN 1074 WHEN left(fbillno, 3) = 'OS0' THEN 1076 WHEN left(fbillno, 2) = 'BW' THEN 1077 WHEN left(fbillno, 2) = 'DR' THEN 1078 WHEN left(fbillno, 3) = 'FS1' THEN 1083 ELSE 0 END as -- 盘亏，盘盈，报损，调拨，返还顺序                 num, ISNULL(SUM(FStandardCost) - SUM(FCFactoryPrice * (Qty - BackQty)), 0) fcost ,sum(case when left(fbillno,2)='TH' then Value-KickBackAmount else (value-KickBackAmount)*-1 end)sumtheqty,sum( CASE WHEN left(fbillno, 3) = 'ADJ' THEN value-KickBackAmount WHEN left(fbillno, 3) = 'OS0' THEN value-KickBackAmount WHEN left(fbillno, 2) = 'BW' THEN value-KickBackAmount WHEN left(fbillno, 2) = 'DR' THEN value-KickBackAmount WHEN left(fbillno, 3) = 'FS1' THEN value-KickBackAmount ELSE 0 END) as sumothqty, StyleType sortid FROM dbo.t_Display,t_BillItem,t_ItemType WHERE left(fbillno, 3) != 'MTW' AND ProgramCategory!='55555'	AND fgroup = 'StyleType' AND t_BillItem.ETypeID = t_ItemType.FItemID "
                                + " AND Sfdate >= @BeginDate AND Sfdate <= @EndDate /*AND " + sa + "*/ AND " + sb + "  AND BTypeID = 800000 AND t_BillItem.ETypeID = t_ItemType.FItemID GROUP BY StyleType,fprecision UNION ALL select Display.fPrecision fprec,'list' fnumber, 0 sumvalue, 0 qty, 0 limetfactory1, 0 sumscarptrue, 0 cansaleqty, 1111 Num, 0 as fcost, 0 sumtheqty, 0 sumothqty, StyleType sortid FROM dbo.t_Display WHERE Fgroup = 'StyleType' ORDER BY fnumber ,sofarder");
                    }

                    #endregion V4.0.0.2

                    // Ends this arm. With UserId not "-1", the SQL comes only from the statement
                    // appended in the else block.
                    break;

                // GetList lists every string in this group, so only direct callers of GetList1
                // reach this arm.
                case "20.0.2.0 [2015年4月23日09点55分]":
                case "20.0.2.3 [2015年4月26日17点38分]":
                case "20.0.2.6 [2015年5月1日09点07分]":
                case "20.0.2.9 [2015年5月1日09点28分]":
                case "20.0.2.12 [2015年5月1日14点08分]":
                case "20.0.2.15 [2015年5月1日14点31分]":
                case "20.0.2.18 [2015年5月1日18点08分]":
                case "20.0.2.21 [2015年5月6日08点46分]":
                case "20.0.2.24 [2015年5月6日09点01分]":
                case "20.0.2.27 [2015年5月6日11点22分]":
                case "20.0.2.30 [2015年5月7日08点45分]":
                case "20.0.2.33 [2015年5月8日09点43分]":
                case "20.0.2.36 [2015年5月8日10点47分]":
                case "20.0.2.39 [2015年5月11日16点29分]":
                case "20.0.2.42 [2015年5月13日11点56分]":
                case "20.0.2.45 [2015年5月14日16点40分]":
                case "20.0.2.48 [2015年5月26日16点57分]":
                case "20.0.2.51 [2015年5月27日11点53分]":
                case "22.0.0.4 [2015年5月27日13点52分]":
                case "22.0.0.7 [2015年5月27日16点18分]":
                case "20.0.2.54 [2015年5月29日15点11分]":

                    #region V4.0.0.3

                    // 依照销售员统计销售流水账
                    if (UserId == "-1")
                    {
                        // The user and bill tests are the same as in the previous arm.
                        sa = " IUserID = 9999";
                        sb = "((ExchangeRate = 9999 or staff = 9999 or staff_true = 9999)or(ExchangeRate != 9999 and staff != 9999 and staff_true != 9999 and source_EmpID = 9999 and left(fbillno,3)!='D-1'))";

                        // Five SELECTs share one long column list padded with constants. The first
                        // pair is joined by UNION, so duplicate rows between them merge, and the
                        // rest by UNION ALL. OSY-prefixed bills are left out of every part except
                        // the fourth, which takes only OSY bills with [Source] '1111'. sumtheqty
                        // adds Value minus KickBackAmount for TH bills and subtracts it for all
                        // others, so a TH bill of 100 with kickback 10 gives +90, and an XS bill
                        // with the same figures gives -90.
                        strSql.Append("/*客流*/select 0 qty,Source,2000000002 TypeID,0 limitqty ,0 limetfactory1,  0 sumscarptrue,0 oksaleqty,0 fcost,2000000002 as num,-1 pid,0 bnodecount,0 nlevel,0 ordernum,0 uperc, 0 theoryqty,0 otherqty,'1111' ExtInterId,'1111' FullName,'' MatType,0 spslot,0 noofbarcodes,0 storageslot, 0 sumprice, 0 wgtyjj,'' LocalTypes,'' SellLimitZcode,'' SellLimitCode,0 TopLtLs,0 InstorageSlot,0 Priceratio3,'' Fremark,'' bmeno,0 division,0 TMoney,'' SellLimit ,'' InsertTime,'' UpdateTime,'' Province,'' City,'' ankname,'' account,'' nofconsumption,0 pospersons,0 posconsumption,0 posconsumptionjr,0 shoppingguideamount,0 shoppingguideamounty,0 turnquality,0 purchaseqty,0 ConsumptionCoefficient,0 pprofit3x,0 income,0 cormonth,0 cormonthx,0 shyj,0 shyjx,0 shallowbulletinboard,0 ydmj,0 jlcyc,0 jlqyc,0 jlcys,0 jlqys,ISNULL(sum( Case when IUserID=9999 then value else 0 end )-sum(KickBackAmount), 0) sumvalue,ISNULL(sum(Qty-BackQty), 0) sumqty,ISNULL(sum(PriceTrue) - sum(ScarpTrue), 0) limetfactory1,ISNULL(sum(ScarpTrue), 0) sumscarptrue,SUM(CanSaleQty) oksaleqty, ISNULL(SUM(FStandardCost - FCFactoryPrice * (Qty - BackQty)), 0) fcost,'' FullCategoryCode , ProgramCategory belongs ,sum(case when left(fbillno,2)='TH' then Value-KickBackAmount else (value-KickBackAmount)*-1 end)sumtheqty,sum(case when left(fbillno,3)='WSM' then Value-KickBackAmount else (value-KickBackAmount)*-1 end)sumothqty,ETypeID sortid,fprecision prec FROM t_BillItem as BillItem inner join t_ItemType on BillItem.ETypeID = t_ItemType.FItemID WHERE " + sa + " AND " + sb + " AND Sfdate >= @BeginDate AND Sfdate <= @EndDate/*AND left(fbillno,3)!='MTW'*/AND BTypeID = 800000 AND " + sc + " And (ProgramCategory <> '55555' or fbillno is null ) AND  left(fbillno,3)!='OSY' AND ETypeID not in(2437,0) group by EtypeId,FPrecision,belongs,FullCategoryCode,[source]having [source] is not null union select 0 qty,Source,2000000002 sortid,0 limitqty ,0 limetfactory1,  0 sumscarptrue,0 oksaleqty,0 fcost,2000000002 as num,-2 pid,0 bnodecount,0 nlevel,0 ordernum,0 uperc, 0 theoryqty,0 otherqty,'1111' ExtInterId,'1111' FullName,'' MatType,0 spslot,0 noofbarcodes,0 storageslot, 0 sumprice, 0 wgtyjj,'' LocalTypes,'' SellLimitZcode,'' SellLimitCode,0 TopLtLs,0 InstorageSlot,0 Priceratio3,'' Fremark,'' bmeno,0 division,0 TMoney,'' SellLimit,'' InsertTime,'' UpdateTime,'' Province,'' City,'' ankname,'' account,'' nofconsumption,0 pospersons,0 posconsumption,0 posconsumptionjr,0 shoppingguideamount,0 shoppingguideamounty,0 turnquality,0 purchaseqty,0 ConsumptionCoefficient,0 pprofit3x,0 income,0 cormonth,0 cormonthx,0 shyj,0 shyjx,0 shallowbulletinboard,0 ydmj,0 jlcyc,0 jlqyc,0 jlcys,0 jlqys,ISNULL(sum( Case when IUserID=9999 then value else 0 end )-sum(KickBackAmount), 0) sumvalue,ISNULL(sum(Qty-BackQty), 0) sumqty,ISNULL( sum(PriceTrue) - sum(ScarpTrue), 0) limetfactory1,ISNULL(sum(ScarpTrue), 0) sumscarptrue,SUM(CanSaleQty) oksaleqty,ISNULL(SUM(FStandardCost - FCFactoryPrice * (Qty - BackQty)), 0) fcost,1111 num, '' FullCategoryCode, 1111 as belongs, sum(case when left(fbillno,2)='TH' then Value-KickBackAmount else (value-KickBackAmount)*-1 end)sumtheqty,sum(case when left(fbillno,3)='WSM' then Value-KickBackAmount else (value-KickBackAmount)*-1 end)sumothqty,ISNULL(sum(ETypeID),'1111')sortid,fprecision prec FROM t_BillItem as BillItem inner join t_ItemType on BillItem.ETypeID = t_ItemType.FItemID WHERE " + sa + " AND " + sb + " AND Sfdate >= @BeginDate AND Sfdate <= @EndDate /*AND left(fbillno,3)!='MTW'*/AND BTypeID = 800000 AND " + sc + " AND left(fbillno,3)!='OSY' AND ETypeID not in(2437,0) group by FPrecision having fprecision is not null UNION ALL select 0 qty,Source,2000000002 sortid,0 limitqty ,0 limetfactory1,  0 sumscarptrue,0 oksaleqty,0 fcost,2000000002 as num,1111 pid,0 bnodecount,0 nlevel,0 ordernum,0 uperc,  0 theoryqty,0 otherqty,'1111' ExtInterId,'1111' FullName,'' MatType,0 spslot,0 noofbarcodes,0 storageslot, 0 sumprice, 0 wgtyjj,'' LocalTypes,'' SellLimitZcode,'' SellLimitCode,0 TopLtLs,0 InstorageSlot,0 Priceratio3,'' Fremark, '' bmeno,0 division,0 TMoney,'' SellLimit,'' InsertTime,'' UpdateTime,'' Province,'' City,'' ankname,'' account,'' nofconsumption,0 pospersons,0 posconsumption,0 posconsumptionjr,0 shoppingguideamount,0 shoppingguideamounty,0 turnquality,0 purchaseqty,0 ConsumptionCoefficient,0 pprofit3x,0 income ,0 cormonth,0 cormonthx,0 shyj,0 shyjx,0 shallowbulletinboard,0 ydmj,0 jlcyc,0 jlqyc,0 jlcys,0 jlqys, 0 as sumvalue,0 as sumqty,0 as limetfactory1,0 as sumscarptrue,0 as oksaleqty,0 as fcost,1111 num, '' FullCategoryCode, 1111 as belongs ,0 as sumtheqty,0 as sumothqty,ETypeID ,fprecision prec FROM t_BillItem as BillItem inner join t_ItemType on BillItem.ETypeID = t_ItemType.FItemID WHERE " + sa + " AND " + sb + " AND Sfdate >= @BeginDate AND Sfdate <= @EndDate/*AND left(fbillno,3)!='MTW'*/AND BTypeID = 800000 AND " + sc + " And (ProgramCategory <> '55555' or fbillno is null ) AND left(fbillno,3)!='OSY' AND ETypeID not in(2437,0) group by FullCategoryCode,EtypeId,FPrecision,belongs UNION ALL SELECT 0 qty, source, 2000000002 TypeID, 0 limitqty, 0 limetfactory1, 0 sumscarptrue, 0 oksaleqty, 0 fcost, 2000000002 as num, -1 pid, 0 bnodecount, 0 nlevel, 0 ordernum, 0 uperc, 0 theoryqty, 0 otherqty, '1111' ExtInterId, '1111' FullName, '' MatType, 0 spslot, 0 noofbarcodes, 0 storageslot, 0 sumprice, 0 wgtyjj, '' LocalTypes, '' SellLimitZcode, '' SellLimitCode, 0 TopLtLs, 0 InstorageSlot, 0 Priceratio3, '' Fremark, '' bmeno, 0 division, 0 TMoney, '' SellLimit, '' InsertTime, '' UpdateTime, '' Province, '' City, '' ankname, '' account, '' nofconsumption, 0 pospersons, 0 posconsumption, 0 posconsumptionjr, 0 shoppingguideamount, 0 shoppingguideamounty, 0 turnquality, 0 purchaseqty, 0 ConsumptionCoefficient, 0 pprofit3x, 0 income, 0 cormonth, 0 cormonthx, 0 shyj, 0 shyjx, 0 shallowbulletinboard, 0 ydmj, 0 jlcyc, 0 jlqyc, 0 jlcys, 0 jlqys, 0 sumvalue, 0 sumqty, 0 limetfactory1, 0 sumscarptrue, 0 oksaleqty, 0 fcost, 1111 num, '' FullCategoryCode, 1111 belongs, 0 sumtheqty, 0 sumothqty, 1111 sortid, 0 prec  " + "From t_BillItem WHERE [Source] = '1111'  AND " + sa + " AND " + sb + " AND Sfdate >= @BeginDate AND Sfdate <= @EndDate AND BTypeID = 800000 AND fbillno like 'OSY%' AND " + sc + " group by FPrecision,[source] Having [source] is not null UNION ALL select 0 qty,Source,2000000002 TypeID,0 limitqty ,0 limetfactory1, 0 sumscarptrue,0 oksaleqty,0 fcost,1111 as num,2000000002 pid,0 bnodecount,0 nlevel,0 ordernum,0 uperc,0 theoryqty,0 otherqty,'1111' ExtInterId,'1111' FullName,'' MatType,0 spslot,0 noofbarcodes,0 storageslot, 0 sumprice, 0 wgtyjj,'' LocalTypes,'' SellLimitZcode,'' SellLimitCode,0 TopLtLs,0 InstorageSlot,0 Priceratio3,'' Fremark,'' bmeno,0 division,0 TMoney,'' SellLimit,'' InsertTime,'' UpdateTime,'' Province,'' City,'' ankname,'' account,'' nofconsumption,0 pospersons,0 posconsumption,0 posconsumptionjr,0 shoppingguideamount,0 shoppingguideamounty,0 turnquality,0 purchaseqty,0 ConsumptionCoefficient,0 pprofit3x,0 income ,0 cormonth,0 cormonthx,0 shyj,0 shyjx,0 shallowbulletinboard,0 ydmj,0 jlcyc,0 jlqyc,0 jlcys,0 jlqys, ISNULL(sum(Value)-sum(KickBackAmount),0) sumvalue,ISNULL(sum(Qty-BackQty),0) sumqty,ISNULL(sum(PriceTrue) - sum(ScarpTrue),0) limetfactory1,ISNULL(sum(ScarpTrue),0) sumscarptrue,SUM(CanSaleQty) as oksaleqty,ISNULL(SUM(FStandardCost - FCFactoryPrice * (Qty - BackQty)),0) as fcost,1111 as num, ProgramCategory as FullCategoryCode,0 as belongs,sum(case when left(fbillno,2)='TH' then Value-KickBackAmount else (value-KickBackAmount)*-1 end)sumtheqty,sum(case when left(fbillno,3)='WSM' then Value-KickBackAmount else (value-KickBackAmount)*-1 end)sumothqty,0 as ETypeID,fprecision prec FROM t_BillItem as BillItem inner join t_ItemType on BillItem.ETypeID = t_ItemType.FItemID WHERE " + sa + " AND " + sb + " AND Sfdate >= @BeginDate AND Sfdate <= @EndDate /*AND left(fbillno,3)!='MTW'*/AND BTypeID = 800000 AND " + sc + " And (ProgramCategory <> '55555' or fbillno is null ) AND left(fbillno,3)!='OSY' AND ETypeID not in(2437,0) group by FPrecision,ProgramCategory,EtypeId having ETypeId is not null");
                    }

                    #endregion V4.0.0.3

                    // With UserId not "-1", nothing is appended in this arm.
                    break;

                // GetList lists these five strings itself, so only direct callers of GetList1
                // reach this arm.
                case "20.0.1.0 [2015年4月23日09点55分]":
                case "20.0.1.1 [2015年4月23日17点01分]":
                case "20.0.1.2 [2015年4月24日20点01分]":
                case "20.0.1.3 [2015年4月26日17点38分]":
                case "20.0.1.4 [2015年4月26日17点38分]":

                    #region V4.0.0.1

                    // 依照销售员统计销售流水账
                    if (UserId == "-1")
                    {
                        // ETypeID "0" is replaced by the literal 900000; any other ETypeID text is
                        // written straight into the statement. The WHERE already requires IUserID
                        // = 9999, so the CASE inside sumvalue always takes Value, and sumvalue is
                        // Value minus KickBackAmount. The UNION ALL adds the zero rows with Num
                        // 1111 for each StyleType entry.
                        strSql.Append("Select Display.fPrecision fprec, 'list' fnumber, ISNULL(sum( Case when IUserID=9999 then value else 0 end )-sum(KickBackAmount), 0) sumvalue, /*sum(source_EmpID),*/ ISNULL(sum(Qty - BackQty), 0) sumqty,ISNULL(sum(sourceqty) - SUM(backsourceqty), 0) limitqty, ISNULL(sum(PriceTrue) - sum(ScarpTrue), 0) limetfactory1, ISNULL(sum(ScarpTrue), 0) sumscarptrue, ISNULL(SUM(CanSaleQty), 0) oksaleqty, CASE WHEN left(fbillno, 3) = 'ADJ' THEN 1074 WHEN left(fbillno, 3) = 'OS0' THEN 1076 WHEN left(fbillno, 2) = 'BW' THEN 1077 WHEN left(fbillno, 2) = 'DR' THEN 1078 WHEN left(fbillno, 3) = 'FS1' THEN 1083 ELSE 0 END as /* 盘亏，盘盈，报损，调拨，返还顺序*/num, ISNULL(SUM(FStandardCost) - SUM(FCFactoryPrice * (Qty - BackQty)), 0) fcost,sum(case when left(fbillno,2)='TH' then Value-KickBackAmount else (value-KickBackAmount)*-1 end)sumtheqty,sum( CASE WHEN left(fbillno, 3) = 'ADJ' THEN value-KickBackAmount WHEN left(fbillno, 3) = 'OS0' THEN value-KickBackAmount WHEN left(fbillno, 2) = 'BW' THEN value-KickBackAmount WHEN left(fbillno, 2) = 'DR' THEN value-KickBackAmount WHEN left(fbillno, 3) = 'FS1' THEN value-KickBackAmount ELSE 0 END) as sumothqty, StyleType sortid FROM dbo.t_Display, t_BillItem WHERE fgroup = 'StyleType' AND left(fbillno, 3) != 'MTW' AND Display.fNumber = 'list' AND IUserID = 9999 AND Sfdate >= @BeginDate AND Sfdate <= @EndDate AND BTypeID = 800000 AND ETypeID =  " + (ETypeID == "0" ? "900000" : ETypeID) + " GROUP BY StyleType, fprecision UNION ALL select Display.fPrecision fprec, 'list' fnumber, 0 sumvalue, /*0 source_EmpID,*/ 0 qty, 0 limitqty, 0 limetfactory1, 0 sumscarptrue, 0 cansaleqty, 1111 Num, 0 as fcost, 0 sumtheqty, 0 sumothqty, StyleType sortid	FROM dbo.t_Display WHERE Fgroup = 'StyleType'	ORDER BY fnumber , sofarder");
                    }
                    else
                    {
                        if (BNum == "0")
                            sa = "IUserID = @UserId";
                        else
                            sa = "IUserID = @UserId";

                        if (PNum == "0")
                            sb = "";
                        else if (BNum == "0")
                            sb = " AND PTypeID in (select FItemID from t_item where parentid = @PNum or parentid = '" + (Convert.ToInt32(PNum) + 1) + "')";
                        else
                            sb = " AND (PTypeID in (select FItemID from t_item where fitemid=@PNum or parentid=@PNum)) ";

                        // KNum decides the final sb here as well: "0" gives a blank, and any other
                        // value gives types whose fitemid or parentid is @UserId.
                        if (KNum == "0")
                            sb = " ";
                        else
                        {
                            // This text, or the blank from the arm above, is pasted between AND
                            // keywords in the statement below.
                            sb = "AND (PTypeID in (select FItemID from t_item where fitemid=@UserId or parentid=@UserId))  ";
                        }

                        // When ETypeID is "0", ETypeID is compared with the constant 1111 instead
                        // of @ETypeID. sa now limits rows to IUserID = @UserId, while sumvalue
                        // still counts Value only for rows with IUserID 9999 and subtracts
                        // KickBackAmount for every row.
                        strSql.Append("select Display.fPrecision fprec, 'list' fnumber, ISNULL(sum( Case when IUserID=9999 then value else 0 end )-sum(KickBackAmount), 0) sumvalue, /*sum(source_EmpID),*/ ISNULL(sum(Qty - BackQty), 0) sumqty, ISNULL(sum(sourceqty) - SUM(backsourceqty), 0) limitqty, ISNULL(sum(PriceTrue) - sum(ScarpTrue), 0) limetfactory1, ISNULL(sum(ScarpTrue), 0) sumscarptrue, ISNULL(SUM(CanSaleQty), 0) oksaleqty, CASE WHEN left(fbillno, 3) = 'ADJ' THEN 1074 WHEN left(fbillno, 3) = 'OS0' THEN 1076 WHEN left(fbillno, 2) = 'BW' THEN 1077 WHEN left(fbillno, 2) = 'DR' THEN 1078 WHEN left(fbillno, 3) = 'FS1' THEN 1083 ELSE 0 END as /* 盘亏，盘盈，报损，调拨，返还顺序*/ num, ISNULL(SUM(FStandardCost) - SUM(FCFactoryPrice * (Qty - BackQty)), 0) fcost,sum(case when left(fbillno,2)='TH' then Value-KickBackAmount else (value-KickBackAmount)*-1 end)sumtheqty,sum( CASE WHEN left(fbillno, 3) = 'ADJ' THEN value-KickBackAmount WHEN left(fbillno, 3) = 'OS0' THEN value-KickBackAmount WHEN left(fbillno, 2) = 'BW' THEN value-KickBackAmount WHEN left(fbillno, 2) = 'DR' THEN value-KickBackAmount WHEN left(fbillno, 3) = 'FS1' THEN value-KickBackAmount ELSE 0 END) as sumothqty, StyleType sortid FROM dbo.t_Display, t_BillItem WHERE left(fbillno, 3) != 'MTW' AND fgroup = 'StyleType' AND Display.fNumber = 'list' "
                            + " AND Sfdate >= @BeginDate AND Sfdate <= @EndDate AND " + sa + " AND " + sb + "  AND BTypeID = 800000 AND " + (ETypeID == "0" ? "1111" : "@ETypeID") + " = ETypeID GROUP BY StyleType, fprecision UNION ALL select Display.fPrecision fprec,'list' fnumber, 0 sumvalue, 0 qty, 0 limetfactory1, 0 sumscarptrue, 0 cansaleqty, 1111 Num, 0 as fcost, 0 sumtheqty, 0 sumothqty, StyleType sortid FROM dbo.t_Display WHERE Fgroup = 'StyleType' ORDER BY fnumber ,sofarder");
                    }

                    #endregion V4.0.0.1

                    // Ends this arm; both UserId branches have appended exactly one statement.
                    break;

                case "21.0.0.2 [2015年5月11日14点55分]":
                case "21.0.0.3 [2015年5月18日14点35分]":
                case "21.0.0.1 [2015年5月20日14点31分]":
                case "21.0.0.5 [2015年5月26日15点39分]":
                case "21.0.0.6 [2015年5月26日17点01分]":
                case "21.0.0.7 [2015年5月27日08点19分]":
                case "21.0.0.10 [2015年5月27日16点18分]":

                case "21.0.0.0 [2015年5月15日16点28分]":
                case "21.0.0.4 [2015年5月22日13点20分]":

                case "22.0.0.5 [2015年5月27日08点19分]":
                case "22.0.0.8 [2015年5月27日16点18分]":
                    // The filter arguments pass through unchanged. GetList binds its own six
                    // parameters and runs its own sql_table call, so the local table and builder
                    // here are not used.
                    return GetList(stock, "20.0.0.1 [2015年4月20日09点55分]", "", "0", BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_, UserId, PNum, BNum, KNum, 0, "0");

                case "20.0.2.58 [2015年6月2日17点23分]":
                case "20.0.2.61 [2015年6月3日16点11分]":
                case "23.0.0.0 [2015年6月12日11点43分]":
                case "23.0.3.0 [2015年7月6日08点26分]":
                case "20.0.2.64 [2015年7月6日09点11分]":
                case "20.0.2.67 [2015年7月6日10点46分]":
                case "20.0.2.70 [2015年7月6日13点59分]":
                case "20.0.2.73 [2015年7月6日17点07分]":
                case "20.0.2.76 [2015年7月9日17点44分]":
                case "20.0.2.79 [2015年7月10日15点56分]":
                case "23.0.0.1 [2015年7月10日16点11分]":
                case "20.0.2.82 [2015年7月13日10点53分]":
                case "20.0.2.85 [2015年7月15日10点19分]":
                case "23.0.0.2 [2015年7月16日17点20分]":
                case "23.0.0.3 [2015年7月16日17点24分]":
                case "23.0.0.4 [2015年7月16日17点48分]":
                case "23.0.0.5 [2015年7月16日18点07分]":
                case "23.0.0.6 [2015年7月21日13点21分]":
                case "23.0.1.0 [2015年7月27日14点18分]":
                case "23.0.1.1 [2015年7月27日14点54分]":
                case "23.0.1.2 [2015年7月27日15点07分]":
                case "23.0.1.3 [2015年7月27日17点15分]":
                case "23.0.1.4 [2015年7月30日13点25分]":
                case "23.0.2.0 [2015年8月7日09点02分]":
                case "23.0.2.1 [2015年8月7日14点29分]":
                case "23.0.2.2 [2015年8月10日13点54分]":
                case "23.0.2.3 [2015年8月10日15点13分]":
                case "25.0.3.0 [2015年8月21日19点01分]":
                case "25.0.3.8 [2015年8月25日18点17分]":
                case "25.0.3.16 [2015年9月11日16点46分]":
                case "25.0.3.24 [2015年9月14日13点46分]":
                case "25.0.3.28 [2015年9月14日15点09分]":
                case "25.0.3.32 [2015年9月14日15点56分]":
                case "25.0.3.36 [2015年9月14日17点23分]":
                case "25.0.3.56 [2015年9月18日15点59分]":
                case "26.0.0.1 [2015年9月21日10点53分]":

                case "25.0.3.64 [2015年9月23日19点45分]":
                case "25.0.3.72 [2015年9月24日17点49分]":
                    // Has no user test at all. ETypeID "0" drops the parent filter, and any other
                    // value requires ParentId = @ETypeID. Bills whose number starts with ADJ, OS0,
                    // BW, DR or FS1 get fnumber 'XC'; the rest get their StyleType. sumvalue sums
                    // Value minus KickBackAmount row by row. For example, an 'ADJ' bill gets 'XC'
                    // and num 1074.
                    strSql.Append("select Display.fPrecision fprec, case when left(fbillno, 3) = 'ADJ' THEN 'XC' when left(fbillno, 3) = 'OS0' THEN 'XC' when left(fbillno, 2) = 'BW' THEN 'XC' when left(fbillno, 2) = 'DR' THEN 'XC' when left(fbillno, 3) = 'FS1' THEN 'XC' ELSE StyleType end fnumber, ISNULL(sum(Value - KickBackAmount), 0) sumvalue, ISNULL(sum(Qty - BackQty), 0) sumqty, ISNULL(sum(sourceqty) - SUM(backsourceqty), 0) limitqty, ISNULL(sum(PriceTrue) - sum(ScarpTrue), 0) limetfactory1, ISNULL(sum(ScarpTrue), 0) sumscarptrue, ISNULL(SUM(CanSaleQty), 0) oksaleqty, CASE WHEN left(fbillno, 3) = 'ADJ' THEN 1074 WHEN left(fbillno, 3) = 'OS0' THEN 1076 WHEN left(fbillno, 2) = 'BW' THEN 1077 WHEN left(fbillno, 2) = 'DR' THEN 1078 WHEN left(fbillno, 3) = 'FS1' THEN 1083 ELSE 0 END as num, ISNULL(SUM(FStandardCost) - SUM(FCFactoryPrice * (Qty - BackQty)), 0) fcost ,sum(case when left(fbillno, 2) = 'TH' then Value - KickBackAmount else (value - KickBackAmount) * - 1 end) sumtheqty, sum(CASE WHEN left(fbillno, 3) = 'ADJ' THEN Value - KickBackAmount WHEN left(fbillno, 3) = 'OS0' THEN Value - KickBackAmount WHEN left(fbillno, 2) = 'BW' THEN Value - KickBackAmount WHEN left(fbillno, 2) = 'DR' THEN Value - KickBackAmount WHEN left(fbillno, 3) = 'FS1' THEN Value - KickBackAmount ELSE 0 END) as sumothqty, ProgramCategory sortid FROM dbo.t_Display, t_BillItem, t_ItemType WHERE left(fbillno, 3) != 'MTW' AND fgroup = 'list' AND Display.fnumber = 'list' AND ProgramCategory <> '55555' AND t_BillItem.ETypeID = t_ItemType.FItemID	/*管理-员工*/" + (ETypeID == "0" ? "" : " AND ParentId = @ETypeID") + /* 查询条件*/" AND Sfdate >= @BeginDate AND Sfdate <= @EndDate AND BTypeID = 800000 GROUP BY StyleType ,fprecision ORDER BY fnumber , sofarder");
                    break;

                // GetList lists every string in this group, so only direct callers of GetList1
                // reach it.
                case "23.0.3.1 [2015年7月7日12点12分]":
                case "23.0.3.2 [2015年7月8日08点42分]":
                case "23.0.3.3 [2015年7月8日08点54分]":
                case "20.0.2.88 [2015年7月10日15点55分]":
                case "20.0.2.91 [2015年7月14日11点47分]":
                case "20.0.2.94 [2015年7月15日10点59分]":
                case "23.0.3.4 [2015年7月17日08点50分]":
                case "23.0.3.5 [2015年7月17日09点20分]":
                case "23.0.3.6 [2015年7月21日13点12分]":
                case "23.0.3.7 [2015年7月21日13点21分]":
                case "23.0.3.8 [2015年7月27日11点53分]":
                case "23.0.3.9 [2015年7月27日14点18分]":
                case "23.0.4.0 [2015年7月30日11点09分]":
                case "23.0.4.1 [2015年7月30日13点28分]":
                case "23.0.4.2 [2015年7月30日15点51分]":
                case "23.0.4.3 [2015年7月30日17点21分]":
                case "23.0.4.4 [2015年8月3日16点41分]":
                case "23.0.4.5 [2015年8月8日13点59分]":
                case "23.0.4.6 [2015年8月10日09点37分]":
                case "23.0.4.7 [2015年8月10日13点54分]":
                case "23.0.4.8 [2015年8月10日15点44分]":
                case "23.0.4.9 [2015年8月12日15点53分]":
                case "23.0.4.10 [2015年8月15日15点26分]":
                case "25.0.0.1 [2015年8月26日08点18分]":
                case "25.0.0.2 [2015年9月11日15点26分]":
                    // Same as the previous arm except sumvalue: only rows with IUserID 9999 add
                    // their Value, but every row subtracts its KickBackAmount. For example, rows
                    // (9999, value 100, kickback 5) and (12, value 50, kickback 3) give 100 - 8 =
                    // 92.
                    strSql.Append("select Display.fPrecision fprec, case when left(fbillno, 3) = 'ADJ' THEN 'XC' when left(fbillno, 3) = 'OS0' THEN 'XC' when left(fbillno, 2) = 'BW' THEN 'XC' when left(fbillno, 2) = 'DR' THEN 'XC' when left(fbillno, 3) = 'FS1' THEN 'XC' ELSE StyleType end fnumber, ISNULL(sum( Case when IUserID=9999 then value else 0 end )-sum(KickBackAmount), 0) sumvalue, ISNULL(sum(Qty - BackQty), 0) sumqty, ISNULL(sum(sourceqty) - SUM(backsourceqty), 0) limitqty, ISNULL(sum(PriceTrue) - sum(ScarpTrue), 0) limetfactory1, ISNULL(sum(ScarpTrue), 0) sumscarptrue, ISNULL(SUM(CanSaleQty), 0) oksaleqty, CASE WHEN left(fbillno, 3) = 'ADJ' THEN 1074 WHEN left(fbillno, 3) = 'OS0' THEN 1076 WHEN left(fbillno, 2) = 'BW' THEN 1077 WHEN left(fbillno, 2) = 'DR' THEN 1078 WHEN left(fbillno, 3) = 'FS1' THEN 1083 ELSE 0 END as num, ISNULL(SUM(FStandardCost) - SUM(FCFactoryPrice * (Qty - BackQty)), 0) fcost ,sum(case when left(fbillno, 2) = 'TH' then Value - KickBackAmount else (value - KickBackAmount) * - 1 end) sumtheqty, sum(CASE WHEN left(fbillno, 3) = 'ADJ' THEN Value - KickBackAmount WHEN left(fbillno, 3) = 'OS0' THEN Value - KickBackAmount WHEN left(fbillno, 2) = 'BW' THEN Value - KickBackAmount WHEN left(fbillno, 2) = 'DR' THEN Value - KickBackAmount WHEN left(fbillno, 3) = 'FS1' THEN Value - KickBackAmount ELSE 0 END) as sumothqty, ProgramCategory sortid FROM dbo.t_Display, t_BillItem, t_ItemType WHERE left(fbillno, 3) != 'MTW' AND fgroup = 'list' AND Display.fnumber = 'list' AND ProgramCategory <> '55555' AND t_BillItem.ETypeID = t_ItemType.FItemID	/*管理-员工*/" + (ETypeID == "0" ? "" : " AND ParentId = @ETypeID") + /* 查询条件*/" AND Sfdate >= @BeginDate AND Sfdate <= @EndDate AND BTypeID = 800000 GROUP BY StyleType ,fprecision ORDER BY fnumber , sofarder");
                    break;

                // An unlisted edition leaves strSql empty, and that empty text is what sql_table
                // receives below.
                default:
                    break;
            }
            // Sends the assembled batch, the empty table and all six parameters to the helper, and
            // returns what it gives back.
            tempDataTable = stock.sql_table(strSql.ToString(), tempDataTable, parameters);

            return tempDataTable;
        }

        /// <param name="EditionName">版本号</param>
        /// <param name="SortID">排序字段</param>
        /// <param name="STypeID_">排序类型（1:降序,2:升序）</param>
        /// <param name="BeginDate">开始时间</param>
        /// <param name="EndDate">结束时间</param>
        /// <param name="KTypeID_">门店类型</param>
        /// <param name="PTypeID_">商品编号</param>
        /// <param name="ETypeID">员工部门编号</param>
        /// <param name="BTypeID_">销售部门编号</param>
        /// <param name="UserId">用户账号</param>
        /// <param name="PNum">产品部根级数</param>
        /// <param name="BNum">店面根级数</param>
        /// <param name="KNum">人员根级数</param>
        /// <returns></returns>
        public DataTable GetList(Maticsoft.DBUtility.DbHelperSQL stock, string EditionName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string UserId, string PNum, string BNum, string KNum, int j, string ENum)
        {
            DataTable tempDataTable = new DataTable();
            StringBuilder strSql = new StringBuilder();
            // The same six parameters as in GetList1. When this method defers, GetList1 builds its
            // own set.
            SqlParameter[] parameters = { new SqlParameter("@BeginDate", BeginDate), new SqlParameter("@EndDate", EndDate), new SqlParameter("@ETypeID", ETypeID), new SqlParameter("@UserId", UserId), new SqlParameter("@PNum", PNum), new SqlParameter("@BNum", BNum) };

            string sa = "";
            if (SortID != null)
            {
                if (SortID.ToString().Trim() == "1")
                    sa = " ORDER BY sumvalue DESC ";
                else if (SortID.ToString().Trim() == "2")
                    sa = "	ORDER BY sumvalue ";
                else if (SortID.ToString().Trim() == "3")
                    sa = "	ORDER BY sumqty DESC	";
                else if (SortID.ToString().Trim() == "4")
                    sa = "	ORDER BY sumqty  ";
                else if (SortID.ToString().Trim() == "5")
                    sa = "	ORDER BY sumscarptrue DESC	";
                else if (SortID.ToString().Trim() == "6")
                    sa = "	ORDER BY sumscarptrue  ";
            }
            string sb = "";
            string sQuery1 = "";
            // Matching is exact, suffix included. Any string not listed below goes to GetList1; if
            // GetList1 does not list it either, that method runs an empty text.
            switch (EditionName)
            {
                case "25.0.0.0 [2015年5月22日15点52分]":
                //查询报表类型开始位置
                case "26.0.0.1 [2015年9月21日10点53分]":
                case "20.0.0.1 [2015年4月20日09点55分]":
                case "20.0.1.0 [2015年4月23日09点55分]":
                case "20.0.1.1 [2015年4月23日17点01分]":
                case "20.0.1.2 [2015年4月24日20点01分]":
                case "20.0.1.3 [2015年4月26日17点38分]":
                case "20.0.1.4 [2015年4月26日17点38分]":
                case "20.0.2.0 [2015年4月23日09点55分]":
                case "20.0.2.3 [2015年4月26日17点38分]":
                case "20.0.2.6 [2015年5月1日09点07分]":
                case "20.0.2.9 [2015年5月1日09点28分]":
                case "20.0.2.12 [2015年5月1日14点08分]":
                case "20.0.2.15 [2015年5月1日14点31分]":
                case "20.0.2.18 [2015年5月1日18点08分]":
                case "20.0.2.21 [2015年5月6日08点46分]":
                case "20.0.2.24 [2015年5月6日09点01分]":
                case "20.0.2.27 [2015年5月6日11点22分]":
                case "20.0.2.30 [2015年5月7日08点45分]":
                case "20.0.2.33 [2015年5月8日09点43分]":
                case "20.0.2.36 [2015年5月8日10点47分]":
                case "20.0.2.39 [2015年5月11日16点29分]":
                case "20.0.2.42 [2015年5月13日11点56分]":
                case "20.0.2.45 [2015年5月14日16点40分]":
                case "20.0.2.48 [2015年5月26日16点57分]":
                case "20.0.2.51 [2015年5月27日11点53分]":
                case "20.0.2.54 [2015年5月29日15点11分]":
                case "20.0.2.58 [2015年6月2日17点23分]":
                case "20.0.2.61 [2015年6月3日16点11分]":
                case "20.0.2.64 [2015年7月6日09点11分]":
                case "20.0.2.67 [2015年7月6日10点46分]":
                case "20.0.2.70 [2015年7月6日13点59分]":
                case "20.0.2.73 [2015年7月6日17点07分]":
                case "20.0.2.76 [2015年7月9日17点44分]":
                case "20.0.2.79 [2015年7月10日15点56分]":
                case "20.0.2.82 [2015年7月13日10点53分]":
                case "20.0.2.85 [2015年7月15日10点19分]":
                case "20.0.2.88 [2015年7月10日15点55分]":
                case "20.0.2.91 [2015年7月14日11点47分]":
                case "20.0.2.94 [2015年7月15日10点59分]":

                case "21.0.0.0 [2015年5月15日16点28分]":
                case "21.0.0.1 [2015年5月20日14点31分]":
                case "21.0.0.2 [2015年5月11日14点55分]":
                case "21.0.0.3 [2015年5月18日14点35分]":
                case "21.0.0.4 [2015年5月22日13点20分]":
                case "21.0.0.5 [2015年5月26日15点39分]":
                case "21.0.0.6 [2015年5月26日17点01分]":
                case "21.0.0.7 [2015年5月27日08点19分]":
                case "21.0.0.10 [2015年5月27日16点18分]":

                case "22.0.0.0 [2015年5月1日10点31分]":
                case "22.0.0.1 [2015年5月11日11点52分]":
                case "22.0.0.2 [2015年5月11日14点55分]":
                case "22.0.0.3 [2015年5月18日14点35分]":
                case "22.0.0.4 [2015年5月27日13点52分]":
                case "22.0.0.5 [2015年5月27日08点19分]":
                case "22.0.0.7 [2015年5月27日16点18分]":
                case "22.0.0.8 [2015年5月27日16点18分]":

                case "23.0.0.0 [2015年6月12日11点43分]":
                case "23.0.0.1 [2015年7月10日16点11分]":
                case "23.0.0.2 [2015年7月16日17点20分]":
                case "23.0.0.3 [2015年7月16日17点24分]":
                case "23.0.0.4 [2015年7月16日17点48分]":
                case "23.0.0.5 [2015年7月16日18点07分]":
                case "23.0.0.6 [2015年7月21日13点21分]":

                case "23.0.1.0 [2015年7月27日14点18分]":
                case "23.0.1.1 [2015年7月27日14点54分]":
                case "23.0.1.2 [2015年7月27日15点07分]":
                case "23.0.1.3 [2015年7月27日17点15分]":
                case "23.0.1.4 [2015年7月30日13点25分]":

                case "23.0.2.0 [2015年8月7日09点02分]":
                case "23.0.2.1 [2015年8月7日14点29分]":
                case "23.0.2.2 [2015年8月10日13点54分]":
                case "23.0.2.3 [2015年8月10日15点13分]":

                case "23.0.3.0 [2015年7月6日08点26分]":
                case "23.0.3.1 [2015年7月7日12点12分]":
                case "23.0.3.2 [2015年7月8日08点42分]":
                case "23.0.3.3 [2015年7月8日08点54分]":
                case "23.0.3.4 [2015年7月17日08点50分]":
                case "23.0.3.5 [2015年7月17日09点20分]":
                case "23.0.3.6 [2015年7月21日13点12分]":
                case "23.0.3.7 [2015年7月21日13点21分]":
                case "23.0.3.8 [2015年7月27日11点53分]":
                case "23.0.3.9 [2015年7月27日14点18分]":

                case "23.0.4.0 [2015年7月30日11点09分]":
                case "23.0.4.1 [2015年7月30日13点28分]":
                case "23.0.4.2 [2015年7月30日15点51分]":
                case "23.0.4.3 [2015年7月30日17点21分]":
                case "23.0.4.4 [2015年8月3日16点41分]":
                case "23.0.4.5 [2015年8月8日13点59分]":
                case "23.0.4.6 [2015年8月10日09点37分]":
                case "23.0.4.7 [2015年8月10日13点54分]":
                case "23.0.4.8 [2015年8月10日15点44分]":
                case "23.0.4.9 [2015年8月12日15点53分]":
                case "23.0.4.10 [2015年8月15日15点26分]":

                case "24.0.0.1 [2015年5月26日15点39分]":

                case "25.0.0.1 [2015年8月26日08点18分]":
                case "25.0.0.2 [2015年9月11日15点26分]":
                case "25.0.3.28 [2015年9月14日15点09分]":
                case "25.0.3.32 [2015年9月14日15点56分]":
                case "25.0.3.56 [2015年9月18日15点59分]":

                case "27.0.0.0 [2015年12月17日18点39分]":
                case "27.0.1.0 [2015年12月21日15点15分]":

                case "28.0.0.0 [2015年12月25日18点33分]":
                case "28.0.0.4 [2015年12月29日10点16分]":

                case "28.0.1.0 [2015年12月31日20点53分]":
                case "28.0.1.4 [2016年1月4日12点11分]":
                case "28.0.1.8 [2016年1月4日15点55分]":

                case "28.0.2.0 [2016年1月6日19点37分]":

                case "28.0.2.12 [2016年1月8日12点24分]":
                case "28.0.2.16 [2016年1月11日19点45分]":
                case "28.0.2.20 [2016年1月12日18点46分]":
                case "28.0.2.24 [2016年1月14日15点43分]":
                case "28.0.2.28 [2016年1月15日20点53分]":

                case "28.2.1.56 [2016年6月24日15点53分]":
                case "28.2.1.80 [2016年6月27日17点18分]":
                case "28.2.2.0 [2016年7月1日13点53分]":
                case "28.2.2.4 [2016年7月1日14点05分]":
                    // The same employee-type test as sc in GetList1: "-1" matches the children of
                    // the organisation whose fnumber is '5', and anything else matches @ETypeID.
                    if (ETypeID == "-1")
                        sQuery1 = " ETypeID in (select fitemid from t_item where t_item.parentId=(select t.fitemid from t_organization t where t.fnumber='5')) ";
                    else
                        sQuery1 = "(ETypeID = @ETypeID)";

                    // Returns one row for each distinct non-null source among bill items in the
                    // date range, after excluding ETypeId 0, 9999 and 2437 and applying the
                    // employee-type test. Every measure column is the constant 0 and the source
                    // label is a fixed string, so only the row count varies. ORDER BY sortid sorts
                    // on a constant.
                    strSql.Append("/*只供报表 visitsource */select 0 qty, '全部' source, '0' TypeID,0 limitqty ,0 limetfactory1, 0 sumscarptrue,0 oksaleqty,0 fcost,''  as num,0 pid,0 bnodecount,0 nlevel,0 ordernum,0 uperc, 0 theoryqty,0 otherqty,'1111' ExtInterId,'1111' FullName,'' MatType,0 spslot,0 noofbarcodes,0 storageslot, 0 sumprice, 0 wgtyjj,'' LocalTypes,'' SellLimitZcode,'' SellLimitCode,0 TopLtLs,0 InstorageSlot,0 Priceratio3,'' Fremark,'' bmeno,0 division,0 TMoney,'' SellLimit,'' InsertTime,'' UpdateTime,'' Province,'' City,'' ankname,'' account,'' nofconsumption,0 pospersons,0 posconsumption,0 posconsumptionjr,0 shoppingguideamount,0 shoppingguideamounty,0 turnquality,0 purchaseqty,0 ConsumptionCoefficient,0 pprofit3x,0 income,0 cormonth,0 cormonthx,0 shyj,0 shyjx,0 shallowbulletinboard,0 ydmj,0 jlcyc,0 jlqyc,0 jlcys,0 jlqys,0 sumvalue,0 sumqty,0 limetfactory1 ,0 sumscarptrue,0 oksaleqty,0 fcost, '0' sortid, '0' fullcategorycode, '0' belongs,'1111'area2 ,'1111' city2, '1111' ProgramCategory, '1111' Remark FROM t_BillItem as BillItem inner join t_ItemType on BillItem.ETypeID = t_ItemType.FItemID WHERE sfdate >= @BeginDate and sfdate <= @EndDate and ETypeId not in(0,9999,2437) and " + sQuery1 + " group by [source] Having Source is not null ORDER BY sortid desc");

                    // Skips the default arm so the text is run by the sql_table call after the
                    // switch.
                    break;

                // Answered only here; GetList1 has no label for this string.
                case "24.0.0.0 [2015年5月22日15点52分]":

                    // Any BNum other than "0" limits rows to FUPerc = @BNum.
                    if (BNum != "0")
                        sb = "and FUPerc = @BNum";
                    else
                        sb = "";

                    // ETypeID "6" adds a fixed WLSID test; any other value adds none.
                    if (ETypeID == "6")
                        sQuery1 = "and WLSID = '6060400102'";
                    else
                        sQuery1 = "";

                    // The date test uses only @BeginDate: sfdate must be at least @BeginDate, and
                    // the first four characters of sfdate must not exceed it. BTypeID is fixed at
                    // 800000. The output has the same zero-filled shape as the visit-source rows.
                    strSql.Append("/*只供报表 visitsource */select 0 qty, '' source, '0' TypeID,0 limitqty ,0 limetfactory1, 0 sumscarptrue,0 oksaleqty,0 fcost,''  as num,0 pid,0 bnodecount,0 nlevel,0 ordernum,0 uperc, 0 theoryqty,0 otherqty,'1111' ExtInterId,'1111' FullName,'' MatType,0 spslot,0 noofbarcodes,0 storageslot, 0 sumprice, 0 wgtyjj,'' LocalTypes,'' SellLimitZcode,'' SellLimitCode,0 TopLtLs,0 InstorageSlot,0 Priceratio3,'' Fremark,'' bmeno,0 division,0 TMoney,'' SellLimit,'' InsertTime,'' UpdateTime,'' Province,'' City,'' ankname,'' account,'' nofconsumption,0 pospersons,0 posconsumption,0 posconsumptionjr,0 shoppingguideamount,0 shoppingguideamounty,0 turnquality,0 purchaseqty,0 ConsumptionCoefficient,0 pprofit3x,0 income,0 cormonth,0 cormonthx,0 shyj,0 shyjx,0 shallowbulletinboard,0 ydmj,0 jlcyc,0 jlqyc,0 jlcys,0 jlqys,0 sumvalue,0 sumqty,0 limetfactory1 ,0 sumscarptrue,0 oksaleqty,0 fcost, '0' sortid, '0' fullcategorycode, '0' belongs,'1111'area2 ,'1111' city2, '1111' ProgramCategory, '1111' Remark FROM t_BillItem as BillItem inner join t_ItemType on BillItem.ETypeID = t_ItemType.FItemID WHERE sfdate >= @BeginDate and left(sfdate,4) <= @BeginDate " + sb + "  " + sQuery1 + " and BTypeID=800000 group by [source] Having Source is not null ORDER BY sortid desc");

                    break;
                //查询报表类型结束位置

                default:
                    // Passes the edition and filter arguments to GetList1. SortID, STypeID_ and
                    // ENum are not passed on, and j is.
                    tempDataTable = GetList1(stock, EditionName, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_, j, UserId, PNum, BNum, KNum);

                    // Returns at once, so the sql_table call below does not run again with this
                    // method's empty builder.
                    return tempDataTable;
            }
            // Runs the text of whichever of the two arms above matched.
            tempDataTable = stock.sql_table(strSql.ToString(), tempDataTable, parameters);

            return tempDataTable;
        }
    }
}
