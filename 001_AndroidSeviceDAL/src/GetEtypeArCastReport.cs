/*
 * Builds report queries for a fixed list of software editions and returns the rows as hash-object
 * lists. Each public method follows one pattern. A switch on the edition name acts as a gate and
 * fills the edition-dependent keys of a new IHashObject. The remaining filter values are then
 * added under fixed keys, and the hash goes with a query name to the caller's DbHelperSQL
 * sql_table_object, whose table is copied and converted by DataTableToObjectList. No state is kept
 * between calls, so the methods can run in any order.
 */
using System;
using Maticsoft.DBUtility;//Please add references
using System.Data;
using XiWa.HashObject;
namespace AndroidSevice.DAL
{
    /// <summary>
    /// Every method takes its database helper as a parameter rather than holding one, so the caller
    /// decides which connection each report runs against.
    /// </summary>
    public class GetEtypeArCastReport
    {
        /// <summary>
        /// 应收报表
        /// </summary>
        /// <param name="EditionName">版本</param>
        /// <param name="OperatorID_">操作人</param>
        /// <param name="BTypeID_">客户ID</param>
        /// <param name="STypeID_">业务员</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="DTypeID_">部门</param>
        public IHashObjectList GetEtypeArCast(DbHelperSQL stock,string EditionName, string OperatorID_, string BTypeID_, string STypeID_, string StartDate, string EndDate, string ETypeID_, string DTypeID_)
        {
            // The parameter bag: key names, not argument order, decide what reaches the query.
            IHashObject ph_h = new HashObject();
            // Starts empty; on an unknown edition it is handed to DataTableToObjectList as is, a
            // table with no columns or rows.
            DataTable ph_dt = new DataTable();
            // Exact, case-sensitive string match. An edition name outside the list, including an
            // empty string, skips the query entirely instead of throwing.
            switch (EditionName)
            {
                // All eight cases set the same two keys. A new edition needs its own case here, or
                // it falls through to the default branch.
                case "司莱德版": ph_h["ck"] = OperatorID_; ph_h["b"] = BTypeID_; break;
                case "好乐多版": ph_h["ck"] = OperatorID_; ph_h["b"] = BTypeID_; break;
                case "上海ACE版": ph_h["ck"] = OperatorID_; ph_h["b"] = BTypeID_; break;
               case "E3增强版": ph_h["ck"] = OperatorID_; ph_h["b"] = BTypeID_; break;
                case "优信版": ph_h["ck"] = OperatorID_; ph_h["b"] = BTypeID_; break;
                case "E6汽配版": ph_h["ck"] = OperatorID_; ph_h["b"] = BTypeID_; break;
                case "源耀版": ph_h["ck"] = OperatorID_; ph_h["b"] = BTypeID_; break;
                case "灵信版": ph_h["ck"] = OperatorID_; ph_h["b"] = BTypeID_; break;
                // Returns before the common keys are set and before the database is touched.
                default:
                    return stock.DataTableToObjectList(ph_dt);
            }
          
              
            // Filter values are stored unchanged. Empty or null strings are passed on as they are,
            // so their meaning is left to the query.
            ph_h["s"] = STypeID_; ph_h["s_date"] = StartDate;ph_h["e_date"] = EndDate;ph_h["et"] = ETypeID_;ph_h["d"] = DTypeID_;
            // Key "l" is sent as an empty string whenever the query runs; callers have no way to
            // set it.
            ph_h["l"] = "";
            
            // The query name carries a literal argument '1' inside the same string, with the hash
            // values supplied alongside. Copy() gives a separate table with the same schema and
            // rows as the one sql_table_object returns.
            ph_dt = stock.sql_table_object("f_GetTbCp '1'", ph_dt, ph_h).Copy();
            return stock.DataTableToObjectList(ph_dt);

        }
        /// <summary>
        /// 单据明细
        /// </summary>
        /// <param name="EditionName">版本</param>
        /// <param name="OperatorID_">操作人</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="ETypeID_">单据类型</param>
        /// <param name="BTypeID_">客户ID</param>
        /// <param name="StypeID_">业务员</param>
        public IHashObjectList GetMoneyETypeDetailReport(DbHelperSQL stock,string EditionName, string OperatorID_, string StartDate, string EndDate, string ETypeID_, string BTypeID_, string StypeID_)
        {
            IHashObject ph_h = new HashObject();
            DataTable ph_dt = new DataTable();
            switch (EditionName)
            {
                // Unlike the receivable report, "s" is set inside the switch here, so the
                // salesperson is recorded only for listed editions.
                case "司莱德版": ph_h["ck"] = OperatorID_; ph_h["b"] = BTypeID_; ph_h["s"] = StypeID_; break;
                case "好乐多版": ph_h["ck"] = OperatorID_; ph_h["b"] = BTypeID_; ph_h["s"] = StypeID_; break;
                case "上海ACE版": ph_h["ck"] = OperatorID_; ph_h["b"] = BTypeID_; ph_h["s"] = StypeID_; break;
               case "E3增强版": ph_h["ck"] = OperatorID_; ph_h["b"] = BTypeID_; ph_h["s"] = StypeID_; break;
                case "优信版": ph_h["ck"] = OperatorID_; ph_h["b"] = BTypeID_; ph_h["s"] = StypeID_; break;
                 case "E6汽配版": ph_h["ck"] = OperatorID_; ph_h["b"] = BTypeID_; ph_h["s"] = StypeID_; break;
                 case "源耀版": ph_h["ck"] = OperatorID_; ph_h["b"] = BTypeID_; ph_h["s"] = StypeID_; break;
                 case "灵信版": ph_h["ck"] = OperatorID_; ph_h["b"] = BTypeID_; ph_h["s"] = StypeID_; break;
                default:
                    return stock.DataTableToObjectList(ph_dt);
            }

            // These are the same date keys the other reports use, so one start/end format serves
            // all of them.
            ph_h["s_date"] = StartDate; ph_h["e_date"] = EndDate; ph_h["et"] = ETypeID_;
               // Four fixed filters are sent: two empty strings and two integer zeros. Callers
               // cannot change them through this method.
               ph_h["PTypeID_"] = ""; ph_h["OrderID_"] = 0; ph_h["Department"] = "";ph_h["BillNo"] = 0;
            // Same helper call shape as the summary report, but with a different query name and
            // key set.
            ph_dt = stock.sql_table_object("F_GetRpt_Etype_Money_Detail", ph_dt, ph_h).Copy();
            return stock.DataTableToObjectList(ph_dt);
        }
        /// <summary>
        /// 获取单据利
        /// </summary>
        /// <param name="EditionName">版本</param> 
        /// <param name="OperatorID_">操作员</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="ETypeID_">单据类型</param>
        /// <param name="DTypeID_">部门</param>
        public IHashObjectList GetEtypeInterestDetail(DbHelperSQL stock,string EditionName, string OperatorID_, string StartDate, string EndDate, string ETypeID_, string DTypeID_)
        {

            IHashObject ph_h = new HashObject();
            DataTable ph_dt = new DataTable();
            // Only the operator key depends on the edition. The date, bill type and department
            // keys are added for every listed edition after the switch.
            switch (EditionName)
            {
                case "司莱德版": ph_h["ck"] = OperatorID_; break;
                case "好乐多版": ph_h["ck"] = OperatorID_; break;
                case "上海ACE版": ph_h["ck"] = OperatorID_; break;
               case "E3增强版": ph_h["ck"] = OperatorID_; break;
                case "优信版": ph_h["ck"] = OperatorID_; break;
                 case "E6汽配版": ph_h["ck"] = OperatorID_; break;
                 case "源耀版": ph_h["ck"] = OperatorID_; break;
                 case "灵信版": ph_h["ck"] = OperatorID_; break;
                default:
                    return stock.DataTableToObjectList(ph_dt);
            }
      
            ph_h["s_date"] = StartDate; ph_h["e_date"] = EndDate; ph_h["et"] = ETypeID_; ph_h["d"] = DTypeID_;
            // Sends five keys: ck, s_date, e_date, et and d.
            ph_dt = stock.sql_table_object("f_GetTbCp_EditionName", ph_dt, ph_h).Copy();
            return stock.DataTableToObjectList(ph_dt);
        }
        /// <summary>
        /// 部门毛利报表明细
        /// </summary>
        /// <param name="EditionName">版本</param>
        /// <param name="OperatorID_">操作人</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="KTypeID_">仓库</param>
        /// <param name="DTypeID_">部门</param>
        public IHashObjectList GetDtypeInterestDetailReport(DbHelperSQL stock,string EditionName, string OperatorID_, string StartDate, string EndDate, string KTypeID_, string DTypeID_)
        {
            IHashObject ph_h = new HashObject();
            DataTable ph_dt = new DataTable();
            // Same gate as the other reports; only "ck" is filled inside it.
            switch (EditionName)
            {
                case "司莱德版": ph_h["ck"] = OperatorID_; break;
                case "好乐多版": ph_h["ck"] = OperatorID_; break;
                case "上海ACE版": ph_h["ck"] = OperatorID_; break;
               case "E3增强版": ph_h["ck"] = OperatorID_; break;
                case "优信版": ph_h["ck"] = OperatorID_; break;
                 case "E6汽配版": ph_h["ck"] = OperatorID_; break;
                 case "源耀版": ph_h["ck"] = OperatorID_; break;
                case "灵信版": ph_h["ck"] = OperatorID_; break;
                default:
                    return stock.DataTableToObjectList(ph_dt);
            }

            // The warehouse goes under key "KType", not a short key like the others, and no bill
            // type key "et" is sent.
            ph_h["s_date"] = StartDate; ph_h["e_date"] = EndDate; ph_h["KType"] = KTypeID_; ph_h["d"] = DTypeID_;
            // Returns department detail rows filtered by operator, dates, warehouse and
            // department.
            ph_dt = stock.sql_table_object("F_GetRpt_Etype_TypeCategory_Detail", ph_dt, ph_h).Copy();
            return stock.DataTableToObjectList(ph_dt);
        }
        /// <summary>
        /// 提成优化
        /// </summary>
        public IHashObjectList GetCommissionReport(DbHelperSQL stock, string EditionName, string OperatorID_, string StartDate,
   string EndDate, string ETypeID_, string DTypeID_, string StypeID_)
        {
            IHashObject ph_h = new HashObject();
            DataTable ph_dt = new DataTable();
            // Same gate as above. Here the salesperson "s" is set after the switch, unlike in the
            // bill detail report.
            switch (EditionName)
            {
                case "司莱德版": ph_h["ck"] = OperatorID_; break;
                case "好乐多版": ph_h["ck"] = OperatorID_; break;
                case "上海ACE版": ph_h["ck"] = OperatorID_; break;
               case "E3增强版": ph_h["ck"] = OperatorID_; break;
                case "优信版": ph_h["ck"] = OperatorID_; break;
                 case "E6汽配版": ph_h["ck"] = OperatorID_; break;
                 case "源耀版": ph_h["ck"] = OperatorID_; break;
                 case "灵信版": ph_h["ck"] = OperatorID_; break;
                default:
                    return stock.DataTableToObjectList(ph_dt);
            }

            // Six keys in total: ck from the switch plus these five.
            ph_h["s_date"] = StartDate; ph_h["e_date"] = EndDate; ph_h["et"] = ETypeID_; ph_h["d"] = DTypeID_; ph_h["s"] = StypeID_;
            // The only call in this class that passes a fourth argument, true, to
            // sql_table_object; its effect lives in the helper.
            ph_dt = stock.sql_table_object("F_GetRpt_EType_Cp", ph_dt, ph_h,true).Copy();
            return stock.DataTableToObjectList(ph_dt);
        }

        /// <summary>
        /// 商品价格清单正式版
        /// </summary>
        /// <param name="EditionName">版本</param>
        /// <param name="Area">区域</param>
        /// <param name="Fl">分类</param>
        /// <param name="Name">商品</param>
        /// <param name="Coomposition">成分</param>
        /// <param name="Type">类型</param>
        public IHashObjectList GetPtypePriceDetailReport(DbHelperSQL stock, string EditionName, string Area, string Fl, string Name,
  string Coomposition, string Type)
        {
            IHashObject ph_h = new HashObject();
            DataTable ph_dt = new DataTable();
            // No case sets a key; the switch only rejects editions outside the list.
            switch (EditionName)
            {
                case "司莱德版":  break;
                case "好乐多版":  break;
                case "上海ACE版":  break;
               case "E3增强版":  break;
                case "优信版":  break;
                 case "E6汽配版":  break;
                 case "源耀版":  break;
                 case "灵信版":  break;
                default:
                    return stock.DataTableToObjectList(ph_dt);
            }
            // No operator key "ck" is sent, unlike every other report here. The five filter values
            // are passed under their own parameter names.
            ph_h["Area"] = Area; ph_h["Fl"] = Fl; ph_h["Name"] = Name; ph_h["Coomposition"] = Coomposition; ph_h["Type"] = Type;
            // Converted from a copied table, the same way as the other methods.
            ph_dt = stock.sql_table_object("G_GetAhCsReport_Fl", ph_dt, ph_h).Copy();
            return stock.DataTableToObjectList(ph_dt);
        }
    }
}
