/*
 * Reads and writes bill records in SQL Server tables through a DbHelperSQL instance that every
 * method receives from its caller, so the class itself keeps no connection or state between calls.
 * Most statements are built as text, and the SqlText helper turns each value into its
 * quoted-literal form, while the delete methods that take a BTypeID or BillNumberID pass it as an
 * SqlParameter instead. The methods fall into three groups: Belrator_BillIndex rows (Add, Update,
 * Delete, GetModel and the list and count queries), header records in Belrator_BillIndex_CardHead
 * together with their picture and state, and a receipt check plus a stored-procedure call that
 * creates a sales bill index. Inserts append SELECT @@IDENTITY and hand back the new identity as
 * an int, or 0 when nothing comes back, while updates and deletes report success as a row count
 * above zero.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using System.Collections.Generic;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_BillIndex
    /// </summary>
    public class Belrator_BillIndex
    {
        public Belrator_BillIndex()
        { }

        /// <summary>
        /// Converts any value to text for use between single quotes in a SQL literal: null becomes
        /// an empty string, and every single quote is doubled, so O'Neil becomes O''Neil and the
        /// literal stays closed where the builder closes it.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
        #region  BasicMethod
        /// <summary>
        ///验收单
        public bool Ifyanhuobyvchcode( DbHelperSQL stock, string vchcode)
        {
            bool flag = false;
            StringBuilder strSql = new StringBuilder();
            // The sum runs over every entry row whose BillNumberID matches the timestamp of an
            // index row with this vchcode, and isnull turns the no-match case into 0. An aggregate
            // without GROUP BY returns exactly one row, so a vchcode with no entries still yields
            // 0 here.
            strSql.Append("select isnull(sum(stockqty),0)from Belrator_BillIndex A inner join belrator_BillEntry B on A.timestamp=B.BillNumberID where vchcode='" + SqlText(vchcode) + "'");

            DataTable DT = stock.Query(strSql.ToString()).Tables[0];
            // Returns true only when the summed stockqty prints as "0": a total of 0, or no
            // matching rows at all, gives true, while a total of 5 gives false.
            if (DT.Rows.Count > 0)
                if (DT.Rows[0][0].ToString() == "0")
                {
                    flag = true;
                }
            return flag;
        }

        /// <summary>
        /// 验获开单组装SQL，传入底Vchcode
        public bool yanshousql(DbHelperSQL stock, string editionname, string vchcode, string date, string Number, string btypeid, string etypeid, string ktypeid, string ktypeid2, string inputno, string DTypeId, string InputNo1, string InputNo2, string InputNo3, string InputNo4, string InputNo5, string BranchId, string BranchId2, string Qty, string Total)
        {
            // The flag stays false, and no database call is made, when editionname matches none of
            // the case labels below.
            bool flag = false;
             DataTable param = new DataTable();
                     switch (editionname)
                     {
                         case "OLD_COOL_INTERFACE":
                         case "NEW_COOL_INTERFACE":
                         case "BRAVEVIO":
                         case "GarneLor":
                         case "MibeVo_PORTAL":
                         case "DRALELIN":
                         case "MELTAVEL":
                         case "DORVITIA":
                         case "RENVEVAN":
                         case "IXTETEC":
                         case "RENSABEX":
                             // Every listed edition shares this one path: the keys below are the
                             // inputs handed to the AddBillBelrator_BillIndex procedure, mixing
                             // caller values with fixed ones such as RedWord 0 and an empty
                             // Summary and Comment. Dictionary.Add throws on a repeated key, so
                             // each key name may appear only once.
                             Dictionary<String, Object> keyvalue = new Dictionary<String, Object>();
                             keyvalue.Add("VchCode", vchcode);
                             // The same date string feeds Date_, FundsDate and ConsignDate, so all
                             // three dates on the new bill are equal.
                             keyvalue.Add("Date_", date);
                             keyvalue.Add("Number", Number);
                             keyvalue.Add("RedWord", 0);
                             keyvalue.Add("Summary", "");
                             keyvalue.Add("Comment", "");
                             keyvalue.Add("BTypeID", btypeid);
                             keyvalue.Add("ETypeID", etypeid);
                             keyvalue.Add("KTypeID", ktypeid);
                             keyvalue.Add("KTypeID2", ktypeid2);
                             keyvalue.Add("SourceBillType", 105);
                             keyvalue.Add("SourceBillCode", "");
                             // The caller's inputno is stored as SourceBillNum, with
                             // SourceBillType fixed and SourceBillCode left empty.
                             keyvalue.Add("SourceBillNum", inputno);
                             keyvalue.Add("Discount", 60);
                             keyvalue.Add("MoneyType", 1);
                             keyvalue.Add("Discount1", 100);
                             keyvalue.Add("MoneyType1", 1);
                             keyvalue.Add("DTypeID", DTypeId);
                             keyvalue.Add("FundsDate", date);
                             keyvalue.Add("InputNo1", InputNo1);
                             keyvalue.Add("InputNo2", InputNo2);
                             keyvalue.Add("InputNo3", InputNo3);
                             keyvalue.Add("InputNo4", InputNo4);
                             keyvalue.Add("InputNo5", InputNo5);
                             keyvalue.Add("TaxDiscount", 60);
                             keyvalue.Add("TaxDiscountType", 1);
                             keyvalue.Add("TaxDiscount1", 100);
                             keyvalue.Add("TaxDiscountType1", 1);
                             keyvalue.Add("BranchID", BranchId);
                             keyvalue.Add("BranchID2", BranchId2);
                             keyvalue.Add("CreditAmount", 0);
                             // Quantity and total arrive as strings and are passed on unchanged,
                             // so any number conversion happens after this call.
                             keyvalue.Add("SQty", Qty);
                             keyvalue.Add("STotal", Total);
                             keyvalue.Add("PayATypeID", "");
                             keyvalue.Add("PayATypeName", "");
                             keyvalue.Add("PayMoney", 0);
                             keyvalue.Add("ConsignType", 1);
                             keyvalue.Add("ConsignDate", date);
                             keyvalue.Add("ConsignCode", "");
                             keyvalue.Add("FolderCode", "");
                             keyvalue.Add("AcceptanceCode", "");
                             keyvalue.Add("BillFlag", 1);
                             keyvalue.Add("Title", "成品销售单");
                             
                             // Runs the stored procedure with the dictionary as its inputs and
                             // takes back a DataTable, which replaces the empty table created
                             // above.
                             param = stock.sql_table_cm("AddBillBelrator_BillIndex", param, keyvalue);//插入索引
                             param = param.Copy();
                             if (param.Rows.Count > 0)
                             {
                                 // Success is read only from the first cell of the first returned
                                 // row: the text "1" sets the flag, and any other value or an
                                 // empty result leaves it false.
                                 if (param.Rows[0][0].ToString() == "1")
                                 {
                                     flag = true;
                                 }
                             }
                             break;
                     }
                     return flag;
                    
        }

        /// <summary>
        /// 拿银行
        public DataTable GetBtypecard(DbHelperSQL stock, string btypeid)
        {
            // Returns every column of each header row in Belrator_BillIndex_CardHead whose BTypeID
            // equals the given id, as the first table of the query result, which is empty when
            // nothing matches.
            StringBuilder sql = new StringBuilder();
            sql.Append("select * from Belrator_BillIndex_CardHead where BTypeID='" + SqlText(btypeid) + "'");
            return stock.Query(sql.ToString()).Tables[0];
        }
        /// <summary>
        /// 是否存在报表
        /// </summary>
        public bool Btypecardexists(DbHelperSQL stock, string Btypeid)
        {
            // Builds a count query over the header table for this BTypeID and leaves the yes/no
            // decision to stock.Exists.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from ");
            strSql.Append("Belrator_BillIndex_CardHead where BTypeID='" + SqlText(Btypeid) + "'");
          return stock.Exists(strSql.ToString());
        }

        public bool BtypecardDelete(DbHelperSQL stock, string Btypeid)
        {            StringBuilder strSql1 = new StringBuilder();
            strSql1.Append("delete from Belrator_BillIndex_CardList ");
            strSql1.Append(" where BTypeID=@BTypeID;");
            strSql1.Append("delete from ");
            strSql1.Append("Belrator_BillIndex_CardHead where BTypeID=@BTypeID");
            SqlParameter[] parameters = {
					new SqlParameter("@BTypeID", SqlDbType.VarChar)
			};
            // A null id is bound as an empty string, so the statements then match only rows whose
            // BTypeID is empty.
            parameters[0].Value = Btypeid ?? "";

            // The method reports true when ExecuteSql returns a count above zero and false
            // otherwise.
            int ret = stock.ExecuteSql(strSql1.ToString(), parameters);
            if (ret > 0)
                return true;
            else
                return false;
        }
        public int BtypecardAdd(DbHelperSQL stock, Model.Belrator_BillIndex model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Belrator_BillIndex_CardHead(BillNumberID,BTypeID,ETypeID_,BillDate,LoginId,LoginName,Comment)");
            // The model's BTypeID_ value goes into the header's BTypeID column; the other six
            // values go into columns with the same names as their properties.
            strSql.Append(" values ('" + SqlText(model.BillNumberID) + "','" + SqlText(model.BTypeID_) + "','" + SqlText(model.ETypeID_) + "','" + SqlText(model.BillDate) + "','" + SqlText(model.LoginId) + "','" + SqlText(model.LoginName) + "','" + SqlText(model.Comment) + "')");
            strSql.Append(";SELECT @@IDENTITY");            object obj = stock.GetSingle(strSql.ToString());
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// Returns the state column of the first header row with this BillNumberID as text, or an
        /// empty string when no row matches; a NULL state also prints as an empty string through
        /// DBNull.ToString.
        /// </summary>
        public string gETsTATE(DbHelperSQL stock, string BillNumberID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT state FROM Belrator_BillIndex_CardHead");
            strSql.Append(" where BillNumberID='" + SqlText(BillNumberID) + "';");
            DataTable dt = stock.Query(strSql.ToString()).Tables[0];

            string state = "";
            if (dt.Rows.Count > 0) {
                state = dt.Rows[0][0].ToString();
            }return state;
        }


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(DbHelperSQL stock,string BillNumberID)
        {
            // Same count-plus-Exists pattern as Btypecardexists, but keyed on BillNumberID within
            // the header table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Belrator_BillIndex_CardHead");
            strSql.Append(" where BillNumberID='" + SqlText(BillNumberID) + "' ");
            return stock.Exists(strSql.ToString());
        }

        public int UpdateBill(DbHelperSQL stock, string Billnumberid, Byte[] imageBytes)
        {
            string sql = "";
            int b = 0;
            sql = "UPDATE Belrator_BillIndex_CardHead set state=1,PIC=@Photo where BillNumberID='" + SqlText(Billnumberid) + "'";
            b = stock.Writre(sql, imageBytes);
            return b;
        }
        #region  BasicMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(DbHelperSQL stock, Model.Belrator_BillIndex model)
        {
            // Builds the column list in strSql1 and the matching value list in strSql2 side by
            // side, so each property that is present adds one column name and one quoted value in
            // the same position.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Belrator_BillIndex");
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            // A null property leaves its column out of the insert altogether, so the table's
            // default applies to that column instead of an explicit NULL.
            if (model.BillNumberID != null)
            {
                strSql1.Append("BillNumberID,");
                strSql2.Append("'" + SqlText(model.BillNumberID) + "',");
            }
            if (model.LoginId != null)
            {
                strSql1.Append("LoginId,");
                strSql2.Append("'" + SqlText(model.LoginId) + "',");
            }
            if (model.LoginName != null)
            {
                strSql1.Append("LoginName,");
                strSql2.Append("'" + SqlText(model.LoginName) + "',");
            }
            if (model.IfEditBill != null)
            {
                strSql1.Append("IfEditBill,");
                strSql2.Append("'" + SqlText(model.IfEditBill) + "',");
            }
            if (model.UserTypeID != null)
            {
                strSql1.Append("UserTypeID,");
                strSql2.Append("'" + SqlText(model.UserTypeID) + "',");
            }
            if (model.UserFullName != null)
            {
                strSql1.Append("UserFullName,");
                strSql2.Append("'" + SqlText(model.UserFullName) + "',");
            }
            if (model.LoginDate != null)
            {
                strSql1.Append("LoginDate,");
                strSql2.Append("'" + SqlText(model.LoginDate) + "',");
            }
            if (model.BillDate != null)
            {
                strSql1.Append("BillDate,");
                strSql2.Append("'" + SqlText(model.BillDate) + "',");
            }
            if (model.BillType != null)
            {
                strSql1.Append("BillType,");
                strSql2.Append("'" + SqlText(model.BillType) + "',");
            }
            if (model.BillTypeID != null)
            {
                strSql1.Append("BillTypeID,");
                strSql2.Append("'" + SqlText(model.BillTypeID) + "',");
            }
            if (model.BillCode != null)
            {
                strSql1.Append("BillCode,");
                strSql2.Append("'" + SqlText(model.BillCode) + "',");
            }
            if (model.BTypeID_ != null)
            {
                strSql1.Append("BTypeID_,");
                strSql2.Append("'" + SqlText(model.BTypeID_) + "',");
            }
            if (model.KTypeID_ != null)
            {
                strSql1.Append("KTypeID_,");
                strSql2.Append("'" + SqlText(model.KTypeID_) + "',");
            }
            if (model.KTypeID2_ != null)
            {
                strSql1.Append("KTypeID2_,");
                strSql2.Append("'" + SqlText(model.KTypeID2_) + "',");
            }
            if (model.ETypeID_ != null)
            {
                strSql1.Append("ETypeID_,");
                strSql2.Append("'" + SqlText(model.ETypeID_) + "',");
            }
            if (model.DTypeID_ != null)
            {
                strSql1.Append("DTypeID_,");
                strSql2.Append("'" + SqlText(model.DTypeID_) + "',");
            }
            if (model.sumQty != null)
            {
                strSql1.Append("sumQty,");
                // Every value, the numeric ones such as sumQty included, is written as a quoted
                // string literal, so SQL Server has to convert it to the column's type.
                strSql2.Append("'" + SqlText(model.sumQty) + "',");
            }
            if (model.sumTotal != null)
            {
                strSql1.Append("sumTotal,");
                strSql2.Append("'" + SqlText(model.sumTotal) + "',");
            }
            // PreferenceMoney and the three payment fields below are also skipped when their text
            // is blank or only spaces, not just when they are null.
            if (model.PreferenceMoney != null && model.PreferenceMoney.ToString().Trim().Length > 0)
            {
                strSql1.Append("PreferenceMoney,");
                strSql2.Append("'" + SqlText(model.PreferenceMoney) + "',");
            }
            if (model.PayATypeID_ != null && model.PayATypeID_.ToString().Trim().Length > 0)
            {
                strSql1.Append("PayATypeID_,");
                strSql2.Append("'" + SqlText(model.PayATypeID_) + "',");
            }
            if (model.PayATypeName != null && model.PayATypeName.ToString().Trim().Length > 0)
            {
                strSql1.Append("PayATypeName,");
                strSql2.Append("'" + SqlText(model.PayATypeName) + "',");
            }
            if (model.PayMoney != null && model.PayMoney.ToString().Trim().Length > 0)
            {
                strSql1.Append("PayMoney,");
                strSql2.Append("'" + SqlText(model.PayMoney) + "',");
            }
            if (model.PriceTrack != null)
            {
                strSql1.Append("PriceTrack,");
                strSql2.Append("'" + SqlText(model.PriceTrack) + "',");
            }
            if (model.Comment != null)
            {
                strSql1.Append("Comment,");
                strSql2.Append("'" + SqlText(model.Comment) + "',");
            }
            if (model.State != null)
            {
                strSql1.Append("State,");
                strSql2.Append("'" + SqlText(model.State) + "',");
            }
            if (model.Stypeid != null)
            {
                // The Stypeid property is written to the column spelled stypeid.
                strSql1.Append("stypeid,");
                strSql2.Append("'" + SqlText(model.Stypeid) + "',");
            }
            if (model.VipCardID != null)
            {
                strSql1.Append("VipCardID,");
                strSql2.Append("'" + SqlText(model.VipCardID) + "',");
            }
            if (model.OrderCode != null)
            {
                strSql1.Append("OrderCode,");
                strSql2.Append("'" + SqlText(model.OrderCode) + "',");
            }
            // Each appended column and value ends with a comma, and Remove(Length - 1) drops the
            // last one. If every property is null, strSql1 is empty and Remove(-1) throws
            // ArgumentOutOfRangeException. Example: BillNumberID "B1" and LoginId "u" give
            // (BillNumberID,LoginId) values ('B1','u').
            strSql.Append("(" + strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(");");
            // Reads back the identity created by the insert in the same batch; a null result
            // becomes 0, and otherwise the value is converted with Convert.ToInt32.
            strSql.Append("SELECT @@IDENTITY");
            object obj = stock.GetSingle(strSql.ToString());
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(DbHelperSQL stock, Model.Belrator_BillIndex model)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike Add, every listed column is always written: a null property sets the column
            // to SQL NULL rather than leaving it as it was. Columns not listed here, such as
            // BillNumberID, BillCode, sumQty and sumTotal, keep their stored values.
            strSql.Append("update Belrator_BillIndex set ");
            if (model.LoginId != null)
                strSql.Append("LoginId='" + SqlText(model.LoginId) + "',");
            else
                strSql.Append("LoginId=null,");
            if (model.LoginName != null)
                strSql.Append("LoginName='" + SqlText(model.LoginName) + "',");
            else
                strSql.Append("LoginName=null,");
            if (model.UserTypeID != null)
                strSql.Append("UserTypeID='" + SqlText(model.UserTypeID) + "',");
            else
                strSql.Append("UserTypeID=null,");
            if (model.UserFullName != null)
                strSql.Append("UserFullName='" + SqlText(model.UserFullName) + "',");
            else
                strSql.Append("UserFullName=null,");
            if (model.LoginDate != null)
                strSql.Append("LoginDate='" + SqlText(model.LoginDate) + "',");
            else
                strSql.Append("LoginDate= null ,");
            if (model.BillDate != null)
                strSql.Append("BillDate='" + SqlText(model.BillDate) + "',");
            else
                strSql.Append("BillDate=null,");
            if (model.BillType != null)
                strSql.Append("BillType='" + SqlText(model.BillType) + "',");
            else
                strSql.Append("BillType=null,");
            if (model.BillTypeID != null)
                strSql.Append("BillTypeID='" + SqlText(model.BillTypeID) + "',");
            else
                strSql.Append("BillTypeID=null,");
            if (model.BTypeID_ != null)
                strSql.Append("BTypeID_='" + SqlText(model.BTypeID_) + "',");
            else
                strSql.Append("BTypeID_=null,");
            if (model.KTypeID_ != null)
                strSql.Append("KTypeID_='" + SqlText(model.KTypeID_) + "',");
            else
                strSql.Append("KTypeID_=null,");
            if (model.KTypeID2_ != null)
                strSql.Append("KTypeID2_='" + SqlText(model.KTypeID2_) + "',");
            else
                strSql.Append("KTypeID2_=null,");
            if(model.ETypeID_!=null)
            strSql.Append("ETypeID_='" + SqlText(model.ETypeID_) + "',");
            else
                strSql.Append("ETypeID_=null,");
            if(model.DTypeID_!=null)
            strSql.Append("DTypeID_='" + SqlText(model.DTypeID_) + "',");
            else
                strSql.Append("DTypeID_=null,");
            if (model.PreferenceMoney != null)
                strSql.Append("PreferenceMoney='" + SqlText(model.PreferenceMoney) + "',");
            else
                strSql.Append("PreferenceMoney=null,");
            if (model.PayATypeID_ != null)
                strSql.Append("PayATypeID_='" + SqlText(model.PayATypeID_) + "',");
            else
                strSql.Append("PayATypeID_=null,");
            if (model.PayATypeName != null)
                strSql.Append("PayATypeName='" + SqlText(model.PayATypeName) + "',");
            else
                strSql.Append("PayATypeName=null,");
            if (model.PayMoney != null)
                strSql.Append("PayMoney='" + SqlText(model.PayMoney) + "',");
            else
                strSql.Append("PayMoney=null,");
            if (model.PriceTrack != null)
                strSql.Append("PriceTrack='" + SqlText(model.PriceTrack) + "',");
            else
                strSql.Append("PriceTrack=null,");
            if (model.Comment != null)
                strSql.Append("Comment='" + SqlText(model.Comment) + "',");
            else
                strSql.Append("Comment=null,");
            if (model.State != null)
                strSql.Append("State='" + SqlText(model.State) + "',");
            else
                strSql.Append("State=null,");

            // Each branch above ends its fragment with a comma, so the last comma in the text is
            // always the trailing one. Removing it leaves a valid SET list, even when a value
            // itself contains a comma.
            int n = strSql.ToString().LastIndexOf(',');
            strSql.Remove(n, 1);
            // The row to update is chosen by model.Num, quoted like the other values, and the
            // method reports true when at least one row changed.
            strSql.Append(" where Num='" + SqlText(model.Num) + "'");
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
        /// 删除一条数据
        /// </summary>
        public bool Delete(DbHelperSQL stock, int Num)
        {
            // Num is an int, so it is written into the statement as plain digits with no quoting.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrator_BillIndex ");
            strSql.Append(" where Num=" + Num + "");
            int ret = stock.ExecuteSql(strSql.ToString());
            if (ret > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(DbHelperSQL stock,string BillNumberID)
        {

            // This overload deletes by BillNumberID and binds the id as an SqlParameter instead of
            // writing it into the text.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrator_BillIndex ");
            strSql.Append(" where BillNumberID=@BillNumberID");
            SqlParameter[] parameters = {
					new SqlParameter("@BillNumberID", SqlDbType.VarChar)
			};
            parameters[0].Value = BillNumberID;

            int rows = stock.ExecuteSql(strSql.ToString(),parameters);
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
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(DbHelperSQL stock, string Numlist)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrator_BillIndex ");
            // The text that Utils.NumberList returns for Numlist is placed inside IN ( ), so that
            // text must form a valid comma-separated list.
            strSql.Append(" where Num in (" + Utils.NumberList(Numlist) + ")  ");
            int ret = stock.ExecuteSql(strSql.ToString());
            if (ret > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public AndroidSevice.Model.Belrator_BillIndex GetModel(DbHelperSQL stock,int Num)
        {
            // Reads at most one index row by Num and copies its columns into a new model as
            // strings.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 ");
            strSql.Append(" * ");
            strSql.Append("from Belrator_BillIndex ");
            strSql.Append(" where Num=" + Num + "");
            AndroidSevice.Model.Belrator_BillIndex model = new AndroidSevice.Model.Belrator_BillIndex();
            DataSet ds = stock.Query(strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A column is copied only when its text is not empty; a database NULL prints as an
                // empty string, so the matching property keeps its default value.
                if (ds.Tables[0].Rows[0]["Num"] != null && ds.Tables[0].Rows[0]["Num"].ToString() != "")
                {
                    model.Num = ds.Tables[0].Rows[0]["Num"].ToString();
                }
                if (ds.Tables[0].Rows[0]["BillNumberID"] != null && ds.Tables[0].Rows[0]["BillNumberID"].ToString() != "")
                {
                    model.BillNumberID = ds.Tables[0].Rows[0]["BillNumberID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["LoginId"] != null && ds.Tables[0].Rows[0]["LoginId"].ToString() != "")
                {
                    model.LoginId = ds.Tables[0].Rows[0]["LoginId"].ToString();
                }
                if (ds.Tables[0].Rows[0]["LoginName"] != null && ds.Tables[0].Rows[0]["LoginName"].ToString() != "")
                {
                    model.LoginName = ds.Tables[0].Rows[0]["LoginName"].ToString();
                }
                if (ds.Tables[0].Rows[0]["UserTypeID"] != null && ds.Tables[0].Rows[0]["UserTypeID"].ToString() != "")
                {
                    model.UserTypeID = ds.Tables[0].Rows[0]["UserTypeID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["UserFullName"] != null && ds.Tables[0].Rows[0]["UserFullName"].ToString() != "")
                {
                    model.UserFullName = ds.Tables[0].Rows[0]["UserFullName"].ToString();
                }
                if (ds.Tables[0].Rows[0]["LoginDate"] != null && ds.Tables[0].Rows[0]["LoginDate"].ToString() != "")
                {
                    model.LoginDate = ds.Tables[0].Rows[0]["LoginDate"].ToString();
                }
                if (ds.Tables[0].Rows[0]["BillDate"] != null && ds.Tables[0].Rows[0]["BillDate"].ToString() != "")
                {
                    model.BillDate = ds.Tables[0].Rows[0]["BillDate"].ToString();
                }
                if (ds.Tables[0].Rows[0]["BillType"] != null && ds.Tables[0].Rows[0]["BillType"].ToString() != "")
                {
                    model.BillType = ds.Tables[0].Rows[0]["BillType"].ToString();
                }
                if (ds.Tables[0].Rows[0]["BillTypeID"] != null && ds.Tables[0].Rows[0]["BillTypeID"].ToString() != "")
                {
                    model.BillTypeID = ds.Tables[0].Rows[0]["BillTypeID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["BTypeID_"] != null && ds.Tables[0].Rows[0]["BTypeID_"].ToString() != "")
                {
                    model.BTypeID_ = ds.Tables[0].Rows[0]["BTypeID_"].ToString();
                }
                if (ds.Tables[0].Rows[0]["KTypeID_"] != null && ds.Tables[0].Rows[0]["KTypeID_"].ToString() != "")
                {
                    model.KTypeID_ = ds.Tables[0].Rows[0]["KTypeID_"].ToString();
                }
                if (ds.Tables[0].Rows[0]["KTypeID2_"] != null && ds.Tables[0].Rows[0]["KTypeID2_"].ToString() != "")
                {
                    model.KTypeID2_ = ds.Tables[0].Rows[0]["KTypeID2_"].ToString();
                }
                if (ds.Tables[0].Rows[0]["ETypeID_"] != null && ds.Tables[0].Rows[0]["ETypeID_"].ToString() != "")
                {
                    model.ETypeID_ = ds.Tables[0].Rows[0]["ETypeID_"].ToString();
                }
                if (ds.Tables[0].Rows[0]["DTypeID_"] != null && ds.Tables[0].Rows[0]["DTypeID_"].ToString() != "")
                {
                    model.DTypeID_ = ds.Tables[0].Rows[0]["DTypeID_"].ToString();
                }
                if (ds.Tables[0].Rows[0]["PreferenceMoney"] != null && ds.Tables[0].Rows[0]["PreferenceMoney"].ToString() != "")
                {
                    model.PreferenceMoney = ds.Tables[0].Rows[0]["PreferenceMoney"].ToString();
                }
                if (ds.Tables[0].Rows[0]["PayATypeID_"] != null && ds.Tables[0].Rows[0]["PayATypeID_"].ToString() != "")
                {
                    model.PayATypeID_ = ds.Tables[0].Rows[0]["PayATypeID_"].ToString();
                }
                if (ds.Tables[0].Rows[0]["PayATypeName"] != null && ds.Tables[0].Rows[0]["PayATypeName"].ToString() != "")
                {
                    model.PayATypeName = ds.Tables[0].Rows[0]["PayATypeName"].ToString();
                }
                if (ds.Tables[0].Rows[0]["PayMoney"] != null && ds.Tables[0].Rows[0]["PayMoney"].ToString() != "")
                {
                    model.PayMoney = ds.Tables[0].Rows[0]["PayMoney"].ToString();
                }
                if (ds.Tables[0].Rows[0]["PriceTrack"] != null && ds.Tables[0].Rows[0]["PriceTrack"].ToString() != "")
                {
                    model.PriceTrack = ds.Tables[0].Rows[0]["PriceTrack"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Comment"] != null && ds.Tables[0].Rows[0]["Comment"].ToString() != "")
                {
                    model.Comment = ds.Tables[0].Rows[0]["Comment"].ToString();
                }
                if (ds.Tables[0].Rows[0]["State"] != null && ds.Tables[0].Rows[0]["State"].ToString() != "")
                {
                    model.State = ds.Tables[0].Rows[0]["State"].ToString();
                }
                // Columns not read above, such as IfEditBill, BillCode and sumQty, stay at their
                // defaults in the returned model.
                return model;
            }
            else
            {
                // No matching row gives null rather than an empty model, so callers must check for
                // null before use.
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(DbHelperSQL stock,string strWhere)
        {
            // Returns all columns of Belrator_BillIndex, with strWhere appended after where
            // exactly as given.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM Belrator_BillIndex ");
            // strWhere must not be null, since Trim is called on it; an empty or all-space value
            // leaves the query without a filter.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return stock.Query(strSql.ToString());
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(DbHelperSQL stock, int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less omits the top clause, so every matching row is returned.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM Belrator_BillIndex ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always appended after order by, so it must be a non-empty ORDER BY
            // expression or the statement is invalid.
            strSql.Append(" order by " + filedOrder);
            return stock.Query(strSql.ToString());
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM Belrator_BillIndex ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Counts the rows that match strWhere, or all rows when strWhere is blank, and returns
            // 0 if GetSingle gives null.
            object obj = stock.GetSingle(strSql.ToString());
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetListByPage(DbHelperSQL stock , string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Numbers the matching rows with ROW_NUMBER in the chosen order, then keeps the rows
            // whose number falls in the inclusive range startIndex to endIndex.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby must not be null, and it is prefixed with "T.", so it must start with a
            // column of the table, such as BillDate desc. A blank value falls back to newest Num
            // first.
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                strSql.Append("order by T." + orderby);
            }
            else
            {
                strSql.Append("order by T.Num desc");
            }
            strSql.Append(")AS Row, T.*  from Belrator_BillIndex T ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // ROW_NUMBER starts at 1 and BETWEEN includes both ends, so startIndex 11 and endIndex
            // 20 return rows 11 through 20, which is ten rows or fewer.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return stock.Query(strSql.ToString());
        }


        /// <summary>
        /// Looks up the Parentid of the Base_Employee row with this typeid and returns it as text,
        /// or an empty string when there is no such row.
        /// </summary>
        public string GetDtypeId(DbHelperSQL stock, string typeid)
        {
            string dtypeId = string.Empty;
            string strSql1 = "select Parentid from Base_Employee where typeid='" + SqlText(typeid) + "'";
            DataTable DT = stock.Query(strSql1).Tables[0];
            if (DT.Rows.Count > 0)
                dtypeId = DT.Rows[0][0].ToString();
            return dtypeId;
        }

        #endregion  BasicMethod
        #endregion  BasicMethod
    }
}
