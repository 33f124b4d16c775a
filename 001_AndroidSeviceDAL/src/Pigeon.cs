/*
 * Builds SQL text by string concatenation and runs it through a DbHelperSQL instance that each
 * caller passes in, so the class keeps no state of its own between calls. Device records are read
 * from the V_UserIMIE, V_Pigeon and V_EDIADD views and written to a table named by the model. Bill
 * data is read from V_SalePig and V_BILLZW. Most bill methods switch on a bill-type name that only
 * picks the selected columns, then hand the text to Query and return the first table of the
 * result. Caller values go through EscapeSql before being put inside quotes, and model table names
 * go through QuoteTableName.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Pigeon
    /// </summary>
    public class Pigeon
    {
        /// <summary>
        /// 根据登录ID查询设备信息
        /// </summary>
        public DataTable GetPigeonLoginId(Maticsoft.DBUtility.DbHelperSQL stock, string loginid)
        {
            // Looks up the device rows for one login. The result table comes straight from the
            // view, so its columns are whatever V_UserIMIE exposes.
            DataTable dt = new DataTable();
            // EscapeSql doubles embedded single quotes, so a login id such as it's becomes it''s
            // and stays inside the literal.
            string strSql = "select * from dbo.V_UserIMIE WHERE LoginId='" + EscapeSql(loginid) + "'";

            // Query returns a DataSet and only its first table is read. It replaces the DataTable
            // created above.
            dt = stock.Query(strSql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 增加鸽子信息
        /// </summary>
        public bool AddPigeon(Maticsoft.DBUtility.DbHelperSQL stock, AndroidSevice.Model.Pigeon model)
        {
            // Three builders are used: strSql1 collects the column list, strSql2 the matching
            // values in the same order, and strSql assembles the final insert. Each non-null
            // property appends its column name and its quoted value together, so the two lists
            // line up position by position. Example: with only IMIE and LoginId set, strSql1 ends
            // as "IMIE,LoginId," and strSql2 as "'a','b',".
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            // A null property is skipped, which leaves its column out of the insert entirely
            // rather than writing an empty literal.
            if (model.IMIE != null)
            {
                strSql1.Append("IMIE,");
                strSql2.Append("'" + EscapeSql(model.IMIE) + "',");
            }
            if (model.AccessId != null)
            {
                strSql1.Append("AccessId,");
                strSql2.Append("'" + EscapeSql(model.AccessId) + "',");
            }
            if (model.SecretKey != null)
            {
                strSql1.Append("SecretKey,");
                strSql2.Append("'" + EscapeSql(model.SecretKey) + "',");
            }
            if (model.Logindate != null)
            {
                strSql1.Append("Logindate,");
                // Logindate is passed to EscapeSql as an object, so it is written as its ToString
                // text inside quotes.
                strSql2.Append("'" + EscapeSql(model.Logindate) + "',");
            }
            if (model.DeviceToken != null)
            {
                strSql1.Append("DeviceToken,");
                strSql2.Append("'" + EscapeSql(model.DeviceToken) + "',");
            }
            if (model.LoginId != null)
            {
                strSql1.Append("LoginId,");
                strSql2.Append("'" + EscapeSql(model.LoginId) + "',");
            }
            if (model.LoginName != null)
            {
                strSql1.Append("LoginName,");
                strSql2.Append("'" + EscapeSql(model.LoginName) + "',");
            }
            if (model.TAG != null)
            {
                strSql1.Append("TAG,");
                strSql2.Append("'" + EscapeSql(model.TAG) + "',");
            }
            // The table name comes from the model and is bracket-quoted, so the same method
            // inserts into whichever table model.tablename names.
            strSql.Append("insert into " + QuoteTableName(model.tablename) + "(");
            // Remove drops the trailing comma left by the last append. At least one property must
            // be non-null: with an empty builder Length is 0, so Remove(-1) is called and
            // string.Remove throws ArgumentOutOfRangeException.
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            // ExecuteSql returns an affected-row count, and any count above zero is reported as
            // success.
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Maticsoft.DBUtility.DbHelperSQL stock, AndroidSevice.Model.Pigeon model)
        {
            // Overwrites LoginId, LoginName, DeviceToken and Logindate on the rows matching the
            // model's IMIE. Unlike AddPigeon, all four columns are always written. A null property
            // comes back from EscapeSql as null, concatenation adds nothing for it, and the column
            // is set to an empty quoted literal instead of being left alone.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update " + QuoteTableName(model.tablename) + " set " );
            strSql.Append("LoginId='" + EscapeSql(model.LoginId) + "',");
            strSql.Append("LoginName='" + EscapeSql(model.LoginName) + "',");
            strSql.Append("DeviceToken='" + EscapeSql(model.DeviceToken) + "',");
            strSql.Append("Logindate='" + EscapeSql(model.Logindate) + "'");
            // IMIE is the only filter, so every row with that IMIE is updated, and the result is
            // true if at least one row matched.
            strSql.Append(" where IMIE='" + EscapeSql(model.IMIE) + "'");
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据单据编号查询条码
        /// </summary>
        public DataTable GetBillInfoByCode(Maticsoft.DBUtility.DbHelperSQL stock, string editionname, string vchcode)
        {
            // Escaped once up front because every branch below puts it in its query.
            vchcode = EscapeSql(vchcode);
            DataTable dt = new DataTable();
            string strsql = "";
            // The bill-type name only picks which barcode column of V_BILLZW is read: barcode,
            // sbarcode or pbarcode. The vchcode filter is the same in each branch. A name that is
            // not listed leaves strsql at its initial value, and that text is still passed to
            // Query.
            switch (editionname)
            {
                case "销售出库单":
                case "销售订单":
                case "采购退货单":
                case "采购订单":
                case "采购验收单":
                case "盘点单":
                case "形态转换单":
                case "形态转换订单":
                case "拆拼订单":
                case "拆拼单":
                case "组装订单":
                case "零售退货单":
                case "零售退货订单":
                case "销售退货单":
                case "销售退货订单":
                case "零售单":
                case "零售订单":
                case "其它入库单":
                case "其它入库订单":
                case "其它入库单(特殊)":
                case "采购调价单":
                case "零售调价单":
                case "其它出库单":
                case "其它出库订单":
                case "拆拼入库订单":
                case "拆拼入库单":
                case "组装入库订单":
                    // Sales, retail, purchase and other in/out types read the plain barcode
                    // column.
                    strsql = "select barcode from DBO.V_BILLZW WHERE vchcode='" + vchcode + "'";
                    break;
                case "采购入库单":
                case "收料通知单":
                case "调拨单":
                case "门店要货单":
                case "报损单":
                case "不良品处理单":
                case "委托加工入库单":
                case "存货拨补单":
                case "委托加工订单":
                case "委托加工出库单":
                case "领料单":
                case "委托加工出库订单":
                case "研发领料单":
                case "组装入库单":
                case "门店报损单":
                case "门店不良品处理单":
                case "门店要货订单":
                case "压力测试物料清单":
                case "压力测试工单":
                case "先进先出":
                    // Purchase receipt, transfer, store, loss, outsourcing and test-order types
                    // read sbarcode.
                    strsql = "select sbarcode from DBO.V_BILLZW WHERE vchcode='" + vchcode + "'";
                    break;
                case "生产补料单":
                case "生产超耗单":
                case "生产领料单":
                case "生产退料单":
                case "委外订单":
                case "委外订单(新)":
                case "委外领料出库单":
                case "委托加工入库订单":
                case "委外入库检验单":
                case "年金制费分摊单":
                case "年金制费分摊单(明细)":
                case "月度绩效分摊单":
                case "月度绩效分摊单(明细)":
                case "年度考核年金分摊":
                case "年度考核年金分摊(明细)":
                case "月度绩效计提单":
                case "月度绩效计提单(明细)":
                case "部门制造费用单":
                case "部门制造费用单(明细)":
                case "生产领料订单":
                case "生产补料订单":
                case "生产超耗订单":
                case "生产退料订单":
                    // Production material, outsourcing order and allocation bill types read
                    // pbarcode.
                    strsql = "select pbarcode from DBO.V_BILLZW WHERE vchcode='" + vchcode + "'";
                    break;
            }
            // The returned table has one column whose name depends on the branch taken, so callers
            // must read the column that matches the bill type.
            dt = stock.Query(strsql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 查询鸽子信息
        /// </summary>
        public DataTable GetPigeonByid(Maticsoft.DBUtility.DbHelperSQL stock, string eid)
        {
            // Returns every V_Pigeon row whose IMIE equals the eid argument.
            DataTable dt = new DataTable();
            string strSql = "select * from dbo.V_Pigeon WHERE  IMIE='" + EscapeSql(eid) + "'";
             dt = stock.Query(strSql).Tables[0];
             return dt;
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(Maticsoft.DBUtility.DbHelperSQL stock, AndroidSevice.Model.Pigeon model)
        {
            // The check uses the V_EDIADD view, not the table AddPigeon writes to, so a record
            // counts as existing only once it appears in that view.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from V_EDIADD");
            strSql.Append(" where IMIE='" + EscapeSql(model.IMIE) + "'");
            // The count query is handed to DbHelperSQL.Exists, and its boolean is returned
            // unchanged.
            return stock.Exists(strSql.ToString());
        }

        //手机条码显示单据数据逻辑实现
        #region

        /// <summary>
        /// 查询单据信息
        /// </summary>
        public DataTable GetOrderBillInfo(Maticsoft.DBUtility.DbHelperSQL stock, string editionname)
        {
            // The switch only picks a column list from V_SalePig. The filter text is the same
            // literal in every branch, and editionname never reaches the SQL. The first three
            // groups share one list that ends in barcode. The later groups drop barcode and add
            // billtype and typename, sencode, or paysum instead.
            DataTable dt = new DataTable();
            string strSql="";
            // A name outside the listed cases leaves strSql at its initial value, and that text is
            // still passed to Query below.
            switch (editionname)
            {
                case "其它出库单":
                case "采购调价单":
                case "零售调价单":
                case "零售退货单":
                case "零售退货订单":
                case "拆拼入库单":
                case "拆拼入库订单":
                case "组装入库单":
                case "组装入库订单":
                case "拆拼订单":
                case "拆拼单":
                case "采购验收单":
                case "形态转换订单":
                case "形态转换单":
                case "其它出库订单":
                case "盘点单":
                case "采购退货单":
                case "采购订单":
                case "其它入库订单":
                case "其它入库单":
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,warehouseid,warehousename,dsum,discount,paysum,typeName,barcode from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "销售出库单":
                case "销售出库订单":
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,warehouseid,warehousename,dsum,discount,paysum,typeName,barcode from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "零售单":
                case "零售订单":
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,warehouseid,warehousename,dsum,discount,paysum,typeName,barcode from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "存货拨补单":
                case "委托加工入库订单":
                case "委托加工出库单":
                case "采购入库单":
                case "收料通知单":
                case "委外入库检验单":
                case "领料单":
                case "委外领料出库单":
                case "报损单":
                case "门店报损单":
                case "不良品处理单":
                case "门店不良品处理单":
                case "生产补料单":
                case "生产超耗单":
                case "生产领料单":
                case "生产退料单":
                case "门店要货单":
                case "门店要货订单":
                case "委托加工订单":
                case "委托加工出库订单":
                case "委外订单(新)":
                case "委外订单":
                case "调拨单":
                case "生产领料订单":
                case "生产补料订单":
                case "生产超耗订单":
                case "生产退料订单":
                    // Stock, production and outsourcing bills get warehouse columns plus billtype
                    // and typename, with no amount or barcode columns.
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,warehouseid,warehousename,billtype,typename from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "压力测试物料清单":
                case "压力测试工单":
                case "先进先出":
                    // Test-order and first-in-first-out types select sencode instead of the
                    // operator and warehouse columns.
                    strSql = "select vchcode,dtime,sencode,billtype,typename from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "年金制费分摊单":
                case "年金制费分摊单(明细)":
                case "月度绩效分摊单":
                case "月度绩效分摊单(明细)":
                case "年度考核年金分摊":
                case "年度考核年金分摊(明细)":
                case "月度绩效计提单":
                case "月度绩效计提单(明细)":
                case "部门制造费用单":
                case "部门制造费用单(明细)":  
                    // Allocation and accrual types keep paysum but have no warehouse columns.
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,paysum,typename from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
            }
            // Different bill types give different column sets, so code that reads the result must
            // check which columns exist before indexing by name.
            dt = stock.Query(strSql).Tables[0];
            return dt;
        }


        /// <summary>
        /// 查询单据信息(含条码)
        /// </summary>
        public DataTable GetOURBillInfo(Maticsoft.DBUtility.DbHelperSQL stock, string editionname)
        {
            // Same branch layout as GetBillInfo, but every column list here ends with barcode.
            // This is the variant to call when the barcode is needed alongside the header fields.
            DataTable dt = new DataTable();
            string strSql="";
            // Purchase receipt, material notice and inspection types select operated. The two
            // picking types select operator. Those two groups differ only in that column.
            switch (editionname)
            {
                case "其它出库单":
                case "采购调价单":
                case "零售调价单":
                case "零售退货单":
                case "零售退货订单":
                case "拆拼入库单":
                case "拆拼入库订单":
                case "组装入库单":
                case "组装入库订单":
                case "拆拼订单":
                case "拆拼单":
                case "采购验收单":
                case "形态转换订单":
                case "形态转换单":
                case "其它出库订单":
                case "盘点单":
                case "采购退货单":
                case "采购订单":
                case "其它入库订单":
                case "其它入库单":
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,warehouseid,warehousename,dsum,discount,paysum,typeName,barcode from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "销售出库单":
                case "销售出库订单":
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,warehouseid,warehousename,dsum,discount,paysum,typeName,barcode from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "零售单":
                case "零售订单":
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,warehouseid,warehousename,dsum,discount,paysum,typeName,barcode from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "采购入库单":
                case "收料通知单":
                case "委外入库检验单":
                    strSql = "select vchcode,dtime,armodetype,operated,barcode from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "领料单":
                case "委外领料出库单":
                    strSql = "select vchcode,dtime,armodetype,operator,barcode from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "报损单":
                case "门店报损单":
                case "不良品处理单":
                case "门店不良品处理单":
                    // Loss and defective-goods types get warehouse columns and barcode but no
                    // billtype or typename.
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,warehouseid,warehousename,barcode from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "生产补料单":
                case "生产超耗单":
                case "生产领料单":
                case "生产退料单":
                case "门店要货单":
                case "门店要货订单":
                case "委托加工订单":
                case "委托加工出库订单":
                case "委外订单(新)":
                case "委外订单":
                case "调拨单":
                case "生产领料订单":
                case "生产补料订单":
                case "生产超耗订单":
                case "生产退料订单":
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,warehouseid,warehousename,billtype,typename,barcode from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "存货拨补单":
                case "委托加工入库订单":
                case "委托加工出库单":
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,warehouseid,warehousename,billtype,typename,barcode from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "压力测试物料清单":
                case "压力测试工单":
                case "先进先出":
                    // Test-order types add barcode to the sencode list used in the other two bill
                    // queries.
                    strSql = "select vchcode,dtime,sencode,billtype,typename,barcode from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "年金制费分摊单":
                case "年金制费分摊单(明细)":
                case "月度绩效分摊单":
                case "月度绩效分摊单(明细)":
                case "年度考核年金分摊":
                case "年度考核年金分摊(明细)":
                case "月度绩效计提单":
                case "月度绩效计提单(明细)":
                case "部门制造费用单":
                case "部门制造费用单(明细)":  
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,paysum,typename,barcode from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
            }
            // As in the other bill queries, an editionname with no case sends the initial strSql
            // text to Query.
            dt = stock.Query(strSql).Tables[0];
            return dt;
        }


        /// <summary>
        /// 查询单据信息
        /// </summary>
        public DataTable GetBillInfo(Maticsoft.DBUtility.DbHelperSQL stock, string editionname)
        {
            // The column lists match GetOURBillInfo branch for branch, with barcode left out. A
            // change to a list in one method usually needs the same change in the other.
            DataTable dt = new DataTable();
            string strSql="";
            // Several adjacent groups build identical SQL. Because of this, moving a name between
            // those groups does not change the result.
            switch (editionname)
            {
                case "其它出库单":
                case "采购调价单":
                case "零售调价单":
                case "零售退货单":
                case "零售退货订单":
                case "拆拼入库单":
                case "拆拼入库订单":
                case "组装入库单":
                case "组装入库订单":
                case "拆拼订单":
                case "拆拼单":
                case "采购验收单":
                case "形态转换订单":
                case "形态转换单":
                case "其它出库订单":
                case "盘点单":
                case "采购退货单":
                case "采购订单":
                case "其它入库订单":
                case "其它入库单":
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,warehouseid,warehousename,dsum,discount,paysum,typeName from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "销售出库单":
                case "销售出库订单":
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,warehouseid,warehousename,dsum,discount,paysum,typeName from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "零售单":
                case "零售订单":
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,warehouseid,warehousename,dsum,discount,paysum,typeName from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "采购入库单":
                case "收料通知单":
                case "委外入库检验单":
                    // Same as the matching GetOURBillInfo branch without barcode. operated here
                    // and operator in the next branch are different columns.
                    strSql = "select vchcode,dtime,armodetype,operated from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "领料单":
                case "委外领料出库单":
                    strSql = "select vchcode,dtime,armodetype,operator from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "报损单":
                case "门店报损单":
                case "不良品处理单":
                case "门店不良品处理单":
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,warehouseid,warehousename from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "生产补料单":
                case "生产超耗单":
                case "生产领料单":
                case "生产退料单":
                case "门店要货单":
                case "门店要货订单":
                case "委托加工订单":
                case "委托加工出库订单":
                case "委外订单(新)":
                case "委外订单":
                case "调拨单":
                case "生产领料订单":
                case "生产补料订单":
                case "生产超耗订单":
                case "生产退料订单":
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,warehouseid,warehousename,billtype,typename from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "存货拨补单":
                case "委托加工入库订单":
                case "委托加工出库单":
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,warehouseid,warehousename,billtype,typename from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "压力测试物料清单":
                case "压力测试工单":
                case "先进先出":
                    strSql = "select vchcode,dtime,sencode,billtype,typename from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
                case "年金制费分摊单":
                case "年金制费分摊单(明细)":
                case "月度绩效分摊单":
                case "月度绩效分摊单(明细)":
                case "年度考核年金分摊":
                case "年度考核年金分摊(明细)":
                case "月度绩效计提单":
                case "月度绩效计提单(明细)":
                case "部门制造费用单":
                case "部门制造费用单(明细)":  
                    strSql = "select vchcode,dtime,hoper,employeetypeid,employeetypename,paysum,typename from dbo.V_SalePig WHERE  billid='" + "  " + "'";
                    break;
            }
            // Returns the first table of the DataSet. Its column names vary with the branch chosen
            // above.
            dt = stock.Query(strSql).Tables[0];
            return dt;
        }

        /// <summary>
        /// 查询未对应审核单据
        /// </summary>
        public DataTable GetBillIfTui(Maticsoft.DBUtility.DbHelperSQL stock, string type, string zt)
        {
            // The six type names in the condition are all return bills. For those, the state
            // filter is left out and zt is ignored, so every row of that bill type is returned
            // whatever its state.
            DataTable dt = new DataTable();
            string strSql = "";
            if (type == "采购退货单" || type == "零售退货单" || type == "零售退货订单" || type == "采购退货订单" || type == "销售退货单" || type == "销售退货订单")
            {
                strSql = "select * from dbo.V_SalePig WHERE  billtype='" + EscapeSql(type) + "'";
            }else
            {
                // For all other types, both billtype and state must match. Both values are
                // quote-escaped.
                strSql = "select * from dbo.V_SalePig WHERE  billtype='" + EscapeSql(type) + "' and state='" + EscapeSql(zt) + "'";
            }
            dt = stock.Query(strSql).Tables[0];
            return dt;
        }

        /// <summary>
        /// 表在线数据
        /// </summary>
        public DataTable GetBillPigeonByid(Maticsoft.DBUtility.DbHelperSQL stock, string lid)
        {
            // Returns V_EDIADD rows for one login that have IsOnline equal to '1'. The comparison
            // is against that text value.
            DataTable dt = new DataTable();
            string strSql = "select * from V_EDIADD WHERE  LoginId='" + EscapeSql(lid) + "' and IsOnline='1'";
            dt = stock.Query(strSql).Tables[0];
            return dt;
        }

        /// <summary>
        /// 查询已审核单据
        /// </summary>
        public DataTable GetShenHe(Maticsoft.DBUtility.DbHelperSQL stock, string editionname, string vchtype)
        {
            // Escaped once before the switch because each branch embeds it.
            vchtype = EscapeSql(vchtype);
            DataTable dt = new DataTable();
            string strsql = "";
            // All three branches build exactly the same query, so the result depends only on
            // vchtype. editionname matters only in that a name matching no case leaves strsql at
            // its initial value. The query returns the vchcode of V_SalePig rows whose billid
            // belongs to a v_bill row with billclass equal to vchtype.
            switch (editionname)
            {
                case "其它出库单":
                case "采购调价单":
                case "零售调价单":
                case "零售单":
                case "零售订单":
                case "零售退货单":
                case "零售退货订单":
                case "销售出库单":
                case "拆拼入库单":
                case "拆拼入库订单":
                case "组装入库单":
                case "组装入库订单":
                case "采购验收单":
                    strsql = "select vchcode from V_SalePig WHERE  billid in(select billid from v_bill where billclass='" + vchtype + "')";
                    break;
                case "拆拼订单":
                case "拆拼单":
                case "组装订单":
                case "形态转换订单":
                case "形态转换单":
                case "其它出库订单":
                case "销售出库订单":
                case "存货拨补单":
                case "委托加工入库订单":
                case "委托加工出库单":
                case "领料单":
                case "收料通知单":
                case "报损单":
                case "委外入库检验单":
                case "门店报损单":
                case "不良品处理单":
                case "门店不良品处理单":
                case "生产补料单":
                case "生产超耗单":
                case "生产领料单":
                case "生产退料单":
                case "盘点单":
                case "采购退货单":
                case "采购退货订单":
                case "采购订单":
                case "其它入库订单":
                case "其它入库单":
                case "采购入库单":
                case "门店要货单":
                case "门店要货订单":
                case "委外订单(新)":
                case "委外订单":
                case "委托加工订单":
                case "委托加工出库订单":
                case "调拨单":
                case "委外领料出库单":        
                case "生产领料订单":
                case "生产补料订单":
                case "生产超耗订单":
                case "生产退料订单":
                    strsql = "select vchcode from V_SalePig WHERE  billid in(select billid from v_bill where billclass='" + vchtype + "')";
                    break;
                case "年金制费分摊单":
                case "年金制费分摊单(明细)":
                case "月度绩效分摊单":
                case "月度绩效分摊单(明细)":
                case "年度考核年金分摊":
                case "年度考核年金分摊(明细)":
                case "月度绩效计提单":
                case "月度绩效计提单(明细)":
                case "部门制造费用单":
                case "部门制造费用单(明细)":  
                    strsql = "select vchcode from V_SalePig WHERE  billid in(select billid from v_bill where billclass='" + vchtype + "')";
                    break;
            }
            dt = stock.Query(strsql).Tables[0];
            return dt;
        }

        /// <summary>
        /// 查询已审核单据名称
        /// </summary>
        public DataTable GetShenHeName(Maticsoft.DBUtility.DbHelperSQL stock, string editionname, string etypeid)
        {
            // The etypeid filter is shared by all branches, and the switch only changes the column
            // list. Every branch orders by id descending, so the row with the highest id comes
            // first.
            etypeid = EscapeSql(etypeid);
            StringBuilder strsql = new StringBuilder();
            DataTable dt = new DataTable();
            switch (editionname)
            {
                case "销售订单":
                case "采购退货订单":
                case "销售退货单":
                case "销售退货订单":
                case "采购退货单":
                case "采购订单":
                case "书报串货单":
                case "零售订单":
                case "零售单":
                case "零售退货单":
                case "零售退货订单":
                case "零售兑换单":
                case "零售兑换订单":
                case "采购验收单":
                case "其它出库单":
                case "采购调价单":
                case "零售调价单":
                case "销售出库单":
                case "拆拼入库单":
                case "拆拼入库订单":
                case "组装入库单":
                case "组装入库订单":
                    // Sales, retail and purchase types get amount, discount, cash, POS, invoice
                    // and barcode columns.
                    strsql.Append("select dsum,discount,paysum,cashsum,poscode,dinvoice,vchcode,dtime,samount,hoper,warehousename,employeetypename,handle,operator,barcode,typeName from V_SalePig WHERE etypeid ='" + etypeid + "'order by id desc");
                    break;
                case "其它出库订单":
                case "销售出库订单":
                case "拆拼订单":
                case "拆拼单":
                case "组装订单":
                case "存货拨补单":
                case "委托加工入库订单":
                case "委托加工出库单":
                case "委托加工订单":
                case "委托加工出库订单":
                case "形态转换订单":
                case "形态转换单":
                case "采购入库单":
                case "领料单":
                case "收料通知单":
                case "报损单":
                case "委外入库检验单":
                case "门店报损单":
                case "不良品处理单":
                case "门店不良品处理单":
                case "生产补料单":
                case "生产超耗单":
                case "生产领料单":
                case "生产退料单":
                case "盘点单":
                case "其它入库订单":
                case "其它入库单":
                case "调拨单":
                case "门店要货单":
                case "门店要货订单":
                case "委外订单(新)":
                case "委外订单":
                case "委外领料出库单":
                case "生产领料订单":
                case "生产补料订单":
                case "生产超耗订单":
                case "生产退料订单":
                    // Stock, production and outsourcing types get handler, operator, occupier and
                    // warehouse columns instead of the amount columns.
                    strsql.Append("select dtime,paysum,typeName,hoper,operator,employeetypename,siname,occupier,warehousename,vchcode,dinvoice,typename from V_SalePig WHERE etypeid ='" + etypeid + "'order by id desc");
                    break;
                case "年金制费分摊单":
                case "年金制费分摊单(明细)":
                case "月度绩效分摊单":
                case "月度绩效分摊单(明细)":
                case "年度考核年金分摊":
                case "年度考核年金分摊(明细)":
                case "月度绩效计提单":
                case "月度绩效计提单(明细)":
                case "部门制造费用单":
                case "部门制造费用单(明细)":  
                    // Same list as the previous branch, minus warehousename.
                    strsql.Append("select dtime,paysum,typeName,hoper,operator,employeetypename,siname,occupier,vchcode,dinvoice,typename from V_SalePig WHERE etypeid ='" + etypeid + "'order by id desc");
                    break;
                case "压力测试物料清单":
                case "压力测试工单":
                case "先进先出":
                    // Same as the stock-bill list, with sencode in place of vchcode.
                    strsql.Append("select dtime,paysum,typeName,hoper,operator,employeetypename,siname,occupier,warehousename,sencode,dinvoice,typename from V_SalePig WHERE etypeid ='" + etypeid + "'order by id desc");
                    break;
            }
         // An editionname outside every case leaves the builder empty. Its ToString text is still
         // sent to Query.
         dt = stock.Query(strsql.ToString()).Tables[0];
         return dt;
        }


        /// <summary>
        /// 查询已审核单据员工
        /// </summary>
        public DataTable GetZhiDanrenId(Maticsoft.DBUtility.DbHelperSQL stock, string editionname, string vchcode)
        {
            // Picks the person column for one bill: hoper for the trade types, operator for stock
            // types, siname for allocation types and occupier for the test-order group. The result
            // table holds only that one column.
            vchcode = EscapeSql(vchcode);
            StringBuilder strsql = new StringBuilder();
            DataTable dt = new DataTable();
            switch (editionname)
            {
                case "销售订单":
                case "采购退货订单":
                case "销售退货单":
                case "销售退货订单":
                case "采购退货单":
                case "采购订单":
                case "书报串货单":
                case "零售订单":
                case "零售单":
                case "零售退货单":
                case "零售退货订单":
                case "采购验收单":
                case "其它出库单":
                case "采购调价单":
                case "零售调价单":
                case "销售出库单":
                case "拆拼入库单":
                case "拆拼入库订单":
                case "组装入库单":
                case "组装入库订单":
                    strsql.Append("select hoper from V_SalePig WHERE vchcode ='" + vchcode + "'");
                    break;
                case "其它出库订单":
                case "销售出库订单":
                case "拆拼订单":
                case "拆拼单":
                case "组装订单":
                case "存货拨补单":
                case "委托加工入库订单":
                case "委托加工出库单":
                case "委托加工订单":
                case "委托加工出库订单":
                case "采购入库单":
                case "领料单":
                case "收料通知单":
                case "委外入库检验单":
                case "报损单":
                case "门店报损单":
                case "不良品处理单":
                case "门店不良品处理单":
                case "生产补料单":
                case "生产超耗单":
                case "生产领料单":
                case "生产退料单":
                case "盘点单":
                case "其它入库订单":
                case "其它入库单":
                case "门店要货单":
                case "门店要货订单":
                case "委外订单(新)":
                case "委外订单":
                case "委外领料出库单":
                case "调拨单":
                case "形态转换订单":
                case "形态转换单":
                case "生产领料订单":
                case "生产补料订单":
                case "生产超耗订单":
                case "生产退料订单":
                    strsql.Append("select operator from V_SalePig WHERE vchcode ='" + vchcode + "'");
                    break;
                case "年金制费分摊单":
                case "年金制费分摊单(明细)":
                case "月度绩效分摊单":
                case "月度绩效分摊单(明细)":
                case "年度考核年金分摊":
                case "年度考核年金分摊(明细)":
                case "月度绩效计提单":
                case "月度绩效计提单(明细)":
                case "部门制造费用单":
                case "部门制造费用单(明细)":  
                    strsql.Append("select siname from V_SalePig WHERE vchcode ='" + vchcode + "'");
                    break;
                case "压力测试物料清单":
                case "压力测试工单":
                case "先进先出":
                    strsql.Append("select occupier from V_SalePig WHERE vchcode ='" + vchcode + "'");
                    break;
            }
            // Callers read the single returned column, whose name depends on editionname as listed
            // in the branches above.
            dt = stock.Query(strsql.ToString()).Tables[0];
            return dt;
        }

        /// <summary>
        /// 单据执行状态
        /// </summary>
        public DataTable GetBillState(Maticsoft.DBUtility.DbHelperSQL stock, string editionname,string vchcode,string operatorid)
        {
            // Both values are escaped before the switch because every branch and the follow-up
            // queries embed them.
            vchcode = EscapeSql(vchcode);
            operatorid = EscapeSql(operatorid);
            StringBuilder strsql = new StringBuilder();
            DataTable dt = new DataTable();
            // Every branch selects vchcode, echoes operatorid back as a constant column named 制单人,
            // adds the same fixed numeric columns, and differs only in the last one or two
            // columns. This switch has a default branch, so an unknown editionname still produces
            // a query with just the common columns.
            switch (editionname)
            {
                case "销售订单":
                case "采购退货订单":
                case "销售退货单":
                case "销售退货订单":
                case "采购退货单":
                case "采购订单":
                case "书报串货单":
                case "零售订单":
                case "零售单":
                case "零售退货单":
                case "零售退货订单":
                case "采购验收单":
                case "其它出库单":
                case "采购调价单":
                case "零售调价单":
                case "销售出库单":
                case "拆拼入库单":
                case "拆拼入库订单":
                case "组装入库单":
                case "组装入库订单":
                case "采购入库单":
                case "报损单":
                case "委外入库检验单":
                case "门店报损单":
                case "不良品处理单":
                case "门店不良品处理单":
                case "盘点单":
                case "其它入库订单":
                case "其它入库单":
                case "生产补料单":
                case "生产超耗单":
                case "生产退料单":
                case "先进先出":
                    // Trade, receipt and loss types add the customer name and total amount.
                    strsql.Append("select vchcode,'" + operatorid + "' 制单人,100 as 生单进度,500 as 成功次数,500 as 失败次数,employeetypename 客户名称,paysum 总金额 from V_SalePig WHERE vchcode='" + vchcode + "'");
                    break;
                case "其它出库订单":
                case "销售出库订单":
                case "拆拼订单":
                case "拆拼单":
                case "组装订单":
                case "存货拨补单":
                case "委托加工入库订单":
                case "委托加工出库单":
                case "委托加工订单":
                case "委托加工出库订单":
                case "年金制费分摊单":
                case "年金制费分摊单(明细)":
                case "月度绩效分摊单":
                case "月度绩效分摊单(明细)":
                case "年度考核年金分摊":
                case "年度考核年金分摊(明细)":
                case "月度绩效计提单":
                case "月度绩效计提单(明细)":
                case "部门制造费用单":
                case "部门制造费用单(明细)":  
                case "形态转换订单":
                case "形态转换单":
                case "领料单":
                case "收料通知单":
                case "生产领料单":
                case "门店要货单":
                case "门店要货订单":
                case "委外订单(新)":
                case "委外订单":
                case "委外领料出库单":
                case "调拨单":
                case "生产领料订单":
                case "生产补料订单":
                case "生产超耗订单":
                case "生产退料订单":
                    // Order-style and allocation types add typename under two aliases.
                    strsql.Append("select vchcode,'" + operatorid + "' 制单人,100 as 生单进度,500 as 成功次数,500 as 失败次数,typename 类型,typeName 总数量 from V_SalePig WHERE vchcode='" + vchcode + "'");
                    break;
                case "压力测试物料清单":
                case "压力测试工单":
                    strsql.Append("select vchcode,'" + operatorid + "' 制单人,100 as 生单进度,500 as 成功次数,500 as 失败次数,sencode 工单编码,typeName 总数量 from V_SalePig WHERE vchcode='" + vchcode + "'");
                    break;
                // These names end in 表 rather than 单, so they do not overlap the names in the
                // earlier branch. For example, 年金制费分摊单 goes to the second branch, while 年金制费分摊表
                // lands here.
                case "年金分摊表":
                case "年金制费分摊表(明细)":
                case "月度绩效分摊表":
                case "月度绩效分摊表(明细)":
                case "年度考核年金分摊表(明细)":
                case "年度考核年金分摊表":
                case "月度绩效计提表":
                case "月度绩效计提表(明细)":
                case "年金制费分摊表":
                case "部门制造费":
                case "部门制造费(明细)":  
                    strsql.Append("select vchcode,'" + operatorid + "' 制单人,100 as 生单进度,500 as 成功次数,500 as 失败次数,siname 执行人,typeName 总数量 from V_SalePig WHERE vchcode='" + vchcode + "'");
                    break;
                default:
                    // The fallback returns only the common columns.
                    strsql.Append("select vchcode,'" + operatorid + "' 制单人,100 as 生单进度,500 as 成功次数,500 as 失败次数 from V_SalePig WHERE vchcode='" + vchcode + "'");
                    break;
            }
            // dt carries the bill rows. The steps below compute one status text and write it into
            // the 操作结果 column, which is added first only when absent so a second Columns.Add does
            // not throw DuplicateNameException.
            dt = stock.Query(strsql.ToString()).Tables[0];
            //验证单据处理情况
            if (!dt.Columns.Contains("操作结果")) dt.Columns.Add("操作结果", Type.GetType("System.String"));
            // This stays empty if neither check below assigns it.
            string resultvalue = "";
            // The number of detail rows for the bill is the reference count that both checks
            // compare against.
            string strm = "select detailbarcode from V_SalePig WHERE vchcode='" + vchcode + "'";
            DataTable dtdetailbarcode = stock.Query(strm).Tables[0];
            // Groups the bill's detail rows by detailbarcode. sumjgptstatus counts rows whose
            // createdate is before a fixed timestamp. isnull turns the all-null case into 0, so
            // int.Parse below receives a number.
            string strn = "select isnull(sum(jgptstatus),0) as sumjgptstatus,sum(jgptny) as 'sumjgptrows',sum(jgptsn) as 'sumbarcode' from(select detailbarcode,SUM(case when createdate <'2013-08-15 09:27:00' then 1 else 0 end) as jgptstatus,sum(case when udtime>(SELECT DATEADD(DAY,0,createdate)) and udtime<(SELECT DATEADD(DAY,3,createdate)) then 0 else 1 end) as jgptny,case when (select count(*) from V_CMODLS where CODE17=bi.detailbarcode)>0 then 0 else 1 end as jgptsn from V_SalePig bi where vchcode='" + vchcode + "' group by detailbarcode)t";
            DataTable dtt = stock.Query(strn).Tables[0];
            // Transfer bills (调拨单) are counted in v_common2 and all others in v_common. The count
            // covers rows whose createdate falls on one fixed calendar day.
            string strv = "select count(*) isok from " + (editionname=="调拨单"?"dbo.v_common2":"dbo.v_common") + " where vchcode='" + vchcode + "' and CONVERT(CHAR(10),createdate,120)='2013-08-15'";
            DataTable dtv = stock.Query(strv).Tables[0];
            // First check: if sumjgptstatus equals the detail row count, the status becomes the
            // first text, otherwise the waiting text. Example: 4 detail rows with sumjgptstatus 4
            // gives the first text, and 3 gives the waiting text.
            if (dtt.Rows.Count > 0)
                if (int.Parse(dtt.Rows[0]["sumjgptstatus"].ToString()) == dtdetailbarcode.Rows.Count)
                {
                    resultvalue = "华王业务分发中";
                }
                else
                    resultvalue = "等待业务分发";
            // The second check runs after the first and, when it runs, replaces the first result.
            // A count(*) without GROUP BY yields one row, so this branch runs whenever the query
            // returns. Example: 4 detail rows with isok 4 sets the received text, and isok 2 sets
            // the in-distribution text.
            if (dtv.Rows.Count > 0)
                if (int.Parse(dtv.Rows[0]["isok"].ToString()) == dtdetailbarcode.Rows.Count)
                {
                    resultvalue = "接收成功";
                }
                else
                    resultvalue = "华王业务分发中";
            // An empty dt has no row to hold the status, so in that case the computed text is not
            // stored anywhere.
            if (dt.Rows.Count > 0)
                dt.Rows[0]["操作结果"] = resultvalue;
            return dt;
        }



        #endregion

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal; for
        /// example, a'b becomes a''b. Any object is converted with ToString first, and null comes
        /// back as null.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Wraps each dot-separated part of a table name in square brackets. Example: "dbo.Pigeon"
        /// becomes "[dbo].[Pigeon]", and " [dbo] . Pigeon" gives the same result after trimming.
        /// Null returns null.
        /// </summary>
        private static string QuoteTableName(string name)
        {
            if (name == null) return null;
            string[] parts = name.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                // Trimming lets spaces around the dots be ignored.
                string part = parts[i].Trim();
                // A part already wrapped in brackets is unwrapped and its doubled closing brackets
                // are undone first. Because of this, "[a]]b]" becomes a]b and is then re-quoted to
                // the same "[a]]b]". The length check keeps a lone "[" from being treated as
                // wrapped.
                if (part.Length >= 2 && part.StartsWith("[") && part.EndsWith("]"))
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                // Doubling ] inside the part keeps a closing bracket in the name from ending the
                // quoted identifier early.
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }
    }
}
