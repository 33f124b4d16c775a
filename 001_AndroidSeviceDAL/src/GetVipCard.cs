/*
 * Builds SQL Server query text for membership-card data and runs it through a DbHelperSQL passed
 * in by the caller: card lists, recharge history, consumption history and birthday lists, plus one
 * recharge write. Each method switches on the EditionName string, and each edition branch targets
 * its own table layout and column names. The query methods collect optional filters into a
 * where-fragment and append it to a fixed SELECT. Every text value that goes into the SQL first
 * passes through SqlText. The write method hands a name/value dictionary to a stored procedure,
 * and its BillingCode and Preferential values are what the V11 branch of GetVipCardRecharge later
 * reads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Maticsoft.DBUtility;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// Holds no state, so one instance can be shared, and each call depends only on its arguments
    /// and the DbHelperSQL it is given.
    /// </summary>
    public class GetVipCard
    {
        /// <summary>
        /// Doubles every single quote so a value stays inside the quoted SQL literal it is
        /// concatenated into; for example a'b becomes a''b. A null input returns null, which then
        /// concatenates as an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取会员卡列表
        /// </summary>
        public DataTable GetList(DbHelperSQL stock, string EditionName,string VipCardCode, string VipCardName, string VipCardPhone, string BeginDate, string EndDate, string STypeID_, string CardType, string CardZT)
        {
            // The result is whatever stock.sql_table returns for the built query. The empty table
            // created here is only the one passed into that call.
            DataTable dt = new DataTable();

            StringBuilder strSql = new StringBuilder();
            // The where-fragment is built as a series of " and ..." clauses, which is why every
            // SELECT below ends in a condition that is always true or is otherwise fixed.
            string strWhere = string.Empty;
            // An unrecognised edition falls to the default branch, so some query is always built.
            // EX-POSV10.1 is not listed here and also takes the default branch. Only the default
            // branch uses BeginDate, EndDate, CardZT, CardType and STypeID_. The other branches
            // call Trim only on the code, name and phone arguments, so those three must not be
            // null in any branch.
            switch (EditionName)
            {
                case "EX-POS1.0":
                    if (VipCardCode.Trim().Length > 0)
                    {
                        // A value that is both <= and >= the given code is equal to it under the
                        // column's collation, so this is an exact match on the card code, not a
                        // substring match.
                        strWhere += " and VipCardCode <= '" + SqlText(VipCardCode) + "' and VipCardCode >= '" + SqlText(VipCardCode) + "'  ";
                    }
                    if (VipCardPhone.Trim().Length > 0)
                    {
                        strWhere += " and VipCardPhone LIKE '%" + SqlText(VipCardPhone) + "%'  ";
                    }
                    if (VipCardName.Trim().Length > 0)
                    {
                        strWhere += " and VipCardName LIKE '%" + SqlText(VipCardName) + "%'  ";
                    }
                    if (VipCardPhone.Trim().Length > 0)
                    {
                        strWhere += " and VipCardPhone LIKE '%" + SqlText(VipCardPhone) + "%'  ";
                    }
                    strSql.Append("SELECT ");
                    // str1 joins the code, name, phone and sex name into one searchable string.
                    // Under SQL Server's default setting, if any of the four parts is NULL the
                    // whole str1 is NULL.
                    strSql.Append(" cast (VipCardCode as varchar(20))+cast (VipCardName as varchar(20))+cast (VipCardPhone as varchar(20))+cast (dbo.ContactSex.ContactSexName as varchar(20)) as str1 ,");
                    strSql.Append(" VipCardCode,VipCardName,VipCardPhone,dbo.ContactSex.ContactSexName,EditionName,CardNO,VipCardJianPin,VipCardAName,VipCardAPhone,VipCardAJianPin,dbo.VipCardSType.STypeName,dbo.VipCardSType.STypeID, ");
                    strSql.Append(" dbo.VipCardType.CTypeName,CardZT,convert(varchar(20),RegisterDate,23) as RegisterDate,RegisterSorceID,Money,convert(varchar(20),LastShopDate,23) as LastShopDate,dbo.VipCardGetType.GetTypeName,VipCardJiFen,VipCardEJiFen, ");
                    strSql.Append(" PassWord,ETypeID,ETypeName,convert(varchar(20),BirthDay,23) as BirthDay, LoginID,convert(varchar(20),LoginDate,23) as LoginDate,Comment ");
                    strSql.Append(" FROM dbo.Vip ");
                    // Every join is a LEFT OUTER JOIN, so a Vip row with no matching sex, type,
                    // class or get-type row is still returned, with NULL in those columns.
                    strSql.Append(" LEFT OUTER JOIN dbo.ContactSex ON dbo.Vip.SexID = dbo.ContactSex.ContactSexID  ");
                    strSql.Append(" LEFT OUTER JOIN dbo.VipCardSType ON dbo.Vip.STypeID = dbo.VipCardSType.STypeID  ");
                    strSql.Append(" LEFT OUTER JOIN dbo.VipCardType ON dbo.Vip.CTypeID = dbo.VipCardType.CTypeID  ");
                    strSql.Append(" LEFT OUTER JOIN dbo.VipCardGetType ON dbo.Vip.GetTypeID = dbo.VipCardGetType.GetTypeID  ");
                    // The fixed true condition lets strWhere start with " and" even when no filter
                    // was added.
                    strSql.Append(" WHERE 1=1  " + strWhere + "");
                    strSql.Append(" Order by CardZT,VipCardCode");

                    break;               
                // EX-POSV11.F belongs to this group, not to the EX-POSV11 group below. For this
                // list query the two groups build the same SQL.
                case "EX-POSV10":
                       case "EX-POSV10.2":
                       case "EX-POSV10.3":
                       case "EX-POSV10.4":
                       case "EX-POSV10.5":
                       case "EX-POSV10.6":
                       case "EX-POSV10.7":
                       case "EX-POSV10.8":
                       case "EX-POSV10.9":
                       case "EX-POSV10.A":
                       case "EX-POSV10.B":
                       case "EX-POSV10.C":
                       case "EX-POSV10.D":
                       case "EX-POSV10.E":
                       case "EX-POSV10.F": case "EX-POSV11.F":
                    if (VipCardCode.Trim().Length > 0)
                    {
                        strWhere += " and VipCardCode <= '" + SqlText(VipCardCode) + "' and VipCardCode >= '" + SqlText(VipCardCode) + "'  ";
                    }
                    if (VipCardName.Trim().Length > 0)
                    {
                        strWhere += " and VipCardName LIKE '%" + SqlText(VipCardName) + "%'  ";
                    }
                    if (VipCardPhone.Trim().Length > 0)
                    {
                        strWhere += " and VipCardPhone LIKE '%" + SqlText(VipCardPhone) + "%'  ";
                    }
                    if (VipCardPhone.Trim().Length > 0)
                    {
                        strWhere += " and VipCardPhone LIKE '%" + SqlText(VipCardPhone) + "%'  ";
                    }
                    strSql.Append(" SELECT ");
                    strSql.Append(" VipCardCode,VipCardName,VipCardPhone,dbo.ContactSex.ContactSexName,EditionName,CardNO,VipCardJianPin,VipCardAName,VipCardAPhone,VipCardAJianPin,dbo.VipCardSType.STypeName,dbo.VipCardSType.STypeID, ");
                    strSql.Append(" dbo.VipCardType.CTypeName,CardZT,convert(varchar(20),RegisterDate,23) as RegisterDate,RegisterSorceID,Money,convert(varchar(20),LastShopDate,23) as LastShopDate,dbo.VipCardGetType.GetTypeName,VipCardJiFen,VipCardEJiFen, ");
                    // Unlike EX-POS1.0 and the default branch, this select also returns the
                    // province, city and area columns.
                    strSql.Append(" PassWord,ETypeID,ETypeName,convert(varchar(20),BirthDay,23) as BirthDay, LoginID,convert(varchar(20),LoginDate,23) as LoginDate,Comment,ProvinceID,Province,CityID,City,areaID,areaName ");
                    strSql.Append(" FROM dbo.Vip ");
                    strSql.Append(" LEFT OUTER JOIN dbo.ContactSex ON dbo.Vip.SexID = dbo.ContactSex.ContactSexID  ");
                    strSql.Append(" LEFT OUTER JOIN dbo.VipCardSType ON dbo.Vip.STypeID = dbo.VipCardSType.STypeID  ");
                    strSql.Append(" LEFT OUTER JOIN dbo.VipCardType ON dbo.Vip.CTypeID = dbo.VipCardType.CTypeID  ");
                    strSql.Append(" LEFT OUTER JOIN dbo.VipCardGetType ON dbo.Vip.GetTypeID = dbo.VipCardGetType.GetTypeID  ");
                    strSql.Append(" WHERE 1=1  " + strWhere + "");
                    strSql.Append(" Order by CardZT,VipCardCode");

                    break;
                case "EX-POSV11":
                case "EX-POSV11.2":
                case "EX-POSV11.3":
                case "EX-POSV11.4":
                case "EX-POSV11.5":
                case "EX-POSV11.6":
                    if (VipCardCode.Trim().Length > 0)
                    {
                        strWhere += " and VipCardCode <= '" + SqlText(VipCardCode) + "' and VipCardCode >= '" + SqlText(VipCardCode) + "'  ";
                    }
                    if (VipCardName.Trim().Length > 0)
                    {
                        strWhere += " and VipCardName LIKE '%" + SqlText(VipCardName) + "%'  ";
                    }
                    if (VipCardPhone.Trim().Length > 0)
                    {
                        strWhere += " and VipCardPhone LIKE '%" + SqlText(VipCardPhone) + "%'  ";
                    }
                    if (VipCardPhone.Trim().Length > 0)
                    {
                        strWhere += " and VipCardPhone LIKE '%" + SqlText(VipCardPhone) + "%'  ";
                    }
                    strSql.Append(" SELECT ");
                    strSql.Append(" VipCardCode,VipCardName,VipCardPhone,dbo.ContactSex.ContactSexName,EditionName,CardNO,VipCardJianPin,VipCardAName,VipCardAPhone,VipCardAJianPin,dbo.VipCardSType.STypeName,dbo.VipCardSType.STypeID, ");
                    strSql.Append(" dbo.VipCardType.CTypeName,CardZT,convert(varchar(20),RegisterDate,23) as RegisterDate,RegisterSorceID,Money,convert(varchar(20),LastShopDate,23) as LastShopDate,dbo.VipCardGetType.GetTypeName,VipCardJiFen,VipCardEJiFen, ");
                    strSql.Append(" PassWord,ETypeID,ETypeName,convert(varchar(20),BirthDay,23) as BirthDay, LoginID,convert(varchar(20),LoginDate,23) as LoginDate,Comment,ProvinceID,Province,CityID,City,areaID,areaName ");
                    strSql.Append(" FROM dbo.Vip ");
                    strSql.Append(" LEFT OUTER JOIN dbo.ContactSex ON dbo.Vip.SexID = dbo.ContactSex.ContactSexID  ");
                    strSql.Append(" LEFT OUTER JOIN dbo.VipCardSType ON dbo.Vip.STypeID = dbo.VipCardSType.STypeID  ");
                    strSql.Append(" LEFT OUTER JOIN dbo.VipCardType ON dbo.Vip.CTypeID = dbo.VipCardType.CTypeID  ");
                    strSql.Append(" LEFT OUTER JOIN dbo.VipCardGetType ON dbo.Vip.GetTypeID = dbo.VipCardGetType.GetTypeID  ");
                    strSql.Append(" WHERE 1=1  " + strWhere + "");
                    strSql.Append(" Order by CardZT,VipCardCode");

                    break;
                // Only this branch matches the card code with LIKE. A partial code such as 12
                // therefore matches 0012 and 1203, where the branches above need an exact code.
                default:
                    if (VipCardCode.Trim().Length > 0)
                    {
                        strWhere += " and VipCardCode LIKE '%" + SqlText(VipCardCode) + "%'  ";
                    }
                    if (VipCardName.Trim().Length > 0)
                    {
                        strWhere += " and VipCardName LIKE '%" + SqlText(VipCardName) + "%'  ";
                    }
                    if (VipCardPhone.Trim().Length > 0)
                    {
                        strWhere += " and VipCardPhone LIKE '%" + SqlText(VipCardPhone) + "%'  ";
                    }
                    // The date filter is added only when both ends are given; a start date without
                    // an end date is ignored.
                    if (BeginDate.Trim().Length > 0 && EndDate.Trim().Length > 0)
                    {
                        // BETWEEN includes both ends. The strings are passed as text and left to
                        // SQL Server to convert to RegisterDate's type.
                        strWhere += " and RegisterDate BETWEEN '" + SqlText(BeginDate) + "' AND '" + SqlText(EndDate) + "'  ";
                    }
                    if (CardZT.Trim().Length > 0)
                    {
                        strWhere += " and CardZT='" + SqlText(CardZT) + "'  ";
                    }
                    if (CardType.Trim().Length > 0)
                    {
                        strWhere += " and VipCardType.CTypeName LIKE '%" + SqlText(CardType) + "%'  ";
                    }
                    if (STypeID_.Trim().Length > 0)
                    {
                        strWhere += " and VipCardSType.STypeID='" + SqlText(STypeID_) + "' ";
                    }
                    strSql.Append(" SELECT ");
                    strSql.Append(" VipCardCode,VipCardName,VipCardPhone,dbo.ContactSex.ContactSexName,EditionName,CardNO,VipCardJianPin,VipCardAName,VipCardAPhone,VipCardAJianPin,dbo.VipCardSType.STypeName,dbo.VipCardSType.STypeID, ");
                    strSql.Append(" dbo.VipCardType.CTypeName,CardZT,convert(varchar(20),RegisterDate,23) as RegisterDate,RegisterSorceID,Money,convert(varchar(20),LastShopDate,23) as LastShopDate,dbo.VipCardGetType.GetTypeName,VipCardJiFen,VipCardEJiFen, ");
                    strSql.Append(" PassWord,ETypeID,ETypeName,convert(varchar(20),BirthDay,23) as BirthDay, LoginID,convert(varchar(20),LoginDate,23) as LoginDate,Comment ");
                    strSql.Append(" FROM dbo.Vip ");
                    strSql.Append(" LEFT OUTER JOIN dbo.ContactSex ON dbo.Vip.SexID = dbo.ContactSex.ContactSexID  ");
                    strSql.Append(" LEFT OUTER JOIN dbo.VipCardSType ON dbo.Vip.STypeID = dbo.VipCardSType.STypeID  ");
                    strSql.Append(" LEFT OUTER JOIN dbo.VipCardType ON dbo.Vip.CTypeID = dbo.VipCardType.CTypeID  ");
                    strSql.Append(" LEFT OUTER JOIN dbo.VipCardGetType ON dbo.Vip.GetTypeID = dbo.VipCardGetType.GetTypeID  ");
                    // Instead of the always-true condition, this branch drops Vip rows whose
                    // MemberCardID is 0.
                    strSql.Append(" WHERE MemberCardID <> 0 " + strWhere + "");
                    strSql.Append(" Order by CardZT,VipCardCode");

                    break;
            }
       
            // All branches share this single call. The returned table replaces dt and is returned
            // as it is.
            dt = stock.sql_table(strSql.ToString(), dt);
            return dt;
        }

        /// <summary>
        /// 会员卡充值
        /// </summary>
        public string VipCardRecharge(DbHelperSQL stock, string EditionName,string CardNO, string ETypeID_, string STypeID_, string PayAtypeID_, string PayMoney,string Preferential, string Comment, string LoginID, string BillCode)
        {
            // Returns "SUCCEED" only for EX-POSV11.5, and only after sql_table_cz returns without
            // throwing. Any other edition returns an empty string without touching the database,
            // so callers must compare the result and not assume success.
            string StrResult = "";
            Dictionary<string, Object> ht = new Dictionary<string, Object>();
            DataTable dt = new DataTable();

            // There is no default case, which is how the other editions end up with the
            // empty-string result.
            switch (EditionName)
            {
                case "EX-POSV11.5":
                    // Only the current day is sent, formatted as yyyy-MM-dd, with no time part.
                    ht["InputDates"] = DateTime.Now.ToString("yyyy-MM-dd");
                    ht["VipCardCode"] = CardNO;
                    // The keys are the names sql_table_cz receives alongside ProcAddVipCharge.
                    // Each is filled from the argument shown on its line, and ETypeID_ feeds both
                    // STypeID and LoginId. Renaming a key changes what the procedure receives.
                    ht["STypeID"] = ETypeID_;
                    ht["AccountTypeID"] = PayAtypeID_;
                    ht["STypeID_"] = STypeID_;
                    ht["CashMoney"] = PayMoney;
                    ht["DiscountMoney"] = "0";
                    ht["Remark"] = Comment;
                    ht["overageMoney"] = "0";
                    ht["LoginId"] = ETypeID_;
                    ht["BillingCode"] = BillCode;
                    // The V11 branch of GetVipCardRecharge reports zero cash for rows whose
                    // Preferential is '2', so this value controls how the recharge is later
                    // totalled.
                    ht["Preferential"] = Preferential;
                    ht["State"] = "1";
                    // The table from the procedure call is copied into dt. StrResult does not
                    // depend on its contents.
                    dt = stock.sql_table_cz("ProcAddVipCharge", dt, ht).Copy();
                    StrResult = "SUCCEED";
                    break;
            }

            return StrResult;

        }


        /// <summary>
        /// 获取会员会员卡充值记录
        /// </summary>
        public DataTable GetVipCardRecharge(DbHelperSQL stock, string EditionName,string VipCardCode, string LoginId, string StratDate, string EndDate)
        {
            // Each branch produces the same set of column aliases (rq, djbh, vipcardcode,
            // vipcardname, bankcardtypename, bankcardcode, operatortype, chargemount, realmount,
            // operater, czxjje, czzsje, czze), so callers can read one shape across editions. The
            // EX-POSV10.1/10.8 branch also adds payment_type and shoptype. LoginId is not used in
            // any branch.
            DataTable dt = new DataTable();

            string strSql = "";
            string strWhere = "";
            switch (EditionName)
            {
                case "EX-POS1.0":
                    // Here null and empty arguments are both treated as no filter, so unlike
                    // GetList, null inputs do not throw.
                    if (!string.IsNullOrEmpty(VipCardCode))
                        strWhere = strWhere + " and a.VipCardCode = '" + SqlText(VipCardCode) + "' ";
                    // Style 120 cut to 10 characters gives the yyyy-mm-dd part of InputDates,
                    // which is compared as text. The end bound uses <, so records on the EndDate
                    // day itself are left out.
                    if (!string.IsNullOrEmpty(StratDate) && !string.IsNullOrEmpty(EndDate))
                        strWhere = strWhere + " and CONVERT(VARCHAR(10),InputDates,120) >= '" + SqlText(StratDate) + "' and CONVERT(VARCHAR(10),InputDates,120) <'" + SqlText(EndDate) + "' ";

                    // chargemount and czze both add cash and discount after casting each to
                    // decimal(18,2), with NULL counted as 0. For example, CashMoney 100 and
                    // DiscountMoney 20 give 120.
                    strSql = "SELECT InputDates AS rq,id AS djbh,COALESCE(a.VipCardCode,'') AS vipcardcode,COALESCE(b.VipCardName,'') AS vipcardname,COALESCE(EditionName,'') AS bankcardtypename,COALESCE(BankCardCode,'') AS bankcardcode,COALESCE(VipCardCzType,'') AS operatortype, " +
                        "cast(COALESCE(a.CashMoney,0) as decimal(18,2))+cast(COALESCE(a.DiscountMoney,0) as decimal(18,2)) AS chargemount,COALESCE(RealityMoney,0) AS realmount,COALESCE(c.LoginName,'') AS operater,COALESCE(a.CashMoney,0) AS czxjje, COALESCE(DiscountMoney,0) AS czzsje " +
                        ",cast(COALESCE(a.CashMoney,0) as decimal(18,2))+cast(COALESCE(a.DiscountMoney,0) as decimal(18,2)) AS czze  FROM VipCharge a left outer join Vip as b on a.VipCardCode=b.VipCardCode left outer join login as c on a.LoginId=c.LoginID  where 1 = 1 " + strWhere + " ";
                    break;
                
                case "EX-POSV10":
                        case "EX-POSV10.A":
                        case "EX-POSV10.2":case "EX-POSV10.7":
                            case "EX-POSV10.9":
                        case "EX-POSV10.C":
                        case "EX-POSV10.E":
                    if (!string.IsNullOrEmpty(VipCardCode))
                        strWhere = strWhere + " and VipCardCode = '" + SqlText(VipCardCode) + "' ";
                    if (!string.IsNullOrEmpty(StratDate) && !string.IsNullOrEmpty(EndDate))
                        strWhere = strWhere + " and AddTime >= '" + SqlText(StratDate) + "' and AddTime <'" + SqlText(EndDate) + "' ";
                    // Rows whose AccountTypeID equals the fixed identifier have all four amount
                    // columns forced to 0; other rows show CashMoney. Only rows with TypeProperty
                    // = 1 and Collecttype = 1 are returned, and czzsje is always 0 in this branch.
                    strSql = "SELECT convert(varchar(20),AddTime,23) AS rq,Billcode AS djbh,VipCardCode AS vipcardcode,VipCardName AS vipcardname,'服务充值' AS bankcardtypename,'' AS bankcardcode,VipCardCzType AS operatortype,case when AccountTypeID='f65e2202-b1da-4f42-8674-567a59356cf6' then 0 else cast(COALESCE(a.CashMoney,0) as decimal(18,2)) end AS chargemount,case when AccountTypeID='f65e2202-b1da-4f42-8674-567a59356cf6' then 0 else cast(COALESCE(a.CashMoney,0) as decimal(18,2)) end AS realmount,LoginName AS operater,case when AccountTypeID='f65e2202-b1da-4f42-8674-567a59356cf6' then 0 else cast(COALESCE(a.CashMoney,0) as decimal(18,2)) end AS czxjje, convert(decimal(18,2),0) AS czzsje ,case when AccountTypeID='f65e2202-b1da-4f42-8674-567a59356cf6' then 0 else cast(COALESCE(a.CashMoney,0) as decimal(18,2)) end AS czze FROM VipCharge a where TypeProperty=1 " + strWhere + "  and Collecttype=1 ";
                    break;
                case "EX-POSV10.1":
                case "EX-POSV10.8": 
                    if (!string.IsNullOrEmpty(VipCardCode))
                        strWhere = strWhere + " and VipCardCode = '" + SqlText(VipCardCode) + "' ";
                    if (!string.IsNullOrEmpty(StratDate) && !string.IsNullOrEmpty(EndDate))
                        strWhere = strWhere + " and RechargeDate >= '" + SqlText(StratDate) + "' and RechargeDate <'" + SqlText(EndDate) + "' ";
                    // djbh keeps the last 12 characters of VipCardChargeId, because
                    // RIGHT(RIGHT(x,13),12) equals RIGHT(x,12) for ids of 12 or more characters.
                    // Ids starting with FW- get a BB prefix, so an FW- id ending in 123456789012
                    // shows as BB123456789012. Those FW- rows also report 0.00 in chargemount,
                    // realmount and czxjje. payment_type is looked up from Account by comparing
                    // AccountCode as text with AccountTypeID.
                    strSql = "SELECT  " +
                        "convert(varchar(20),RechargeDate,23) AS rq,IIF(b.VipCardChargeId LIKE 'FW-%','BB'+right(RIGHT(b.VipCardChargeId,13),12),right(RIGHT(b.VipCardChargeId,13),12)) AS djbh,VipCardCode AS vipcardcode,VipCardName AS vipcardname,'会员卡充值' AS bankcardtypename,'' AS bankcardcode,'会员充值' AS operatortype, " +
                        "case when b.VipCardChargeId LIKE 'FW-%' THEN '0.00' ELSE b.ChargeMoney END AS chargemount,case when b.VipCardChargeId LIKE 'FW-%' then '0.00' ELSE b.RealChargeMoney END AS realmount,LoginName AS operater,case when b.VipCardChargeId LIKE 'FW-%' then '0.00' ELSE b.RealChargeMoney END AS czxjje,b.DiscountMoney AS czzsje, (Select AccountName From Account where convert(varchar(36),AccountCode) = b.AccountTypeID) AS payment_type, '会员-会员充值' AS shoptype, ChargeMoney AS czze  FROM Vip as a join VipCharge as b on a.VipCardID=b.VipCardID left outer join login as c on b.LoginId=c.LoginID where 1 = 1 and b.TypeProperty=1 " + strWhere + " ";
                    break;
                case "EX-POSV11":
                case "EX-POSV11.2":
                case "EX-POSV11.3":
                case "EX-POSV11.4":
                case "EX-POSV11.5":
                case "EX-POSV11.6":
                    if (!string.IsNullOrEmpty(VipCardCode))
                        strWhere = strWhere + " and VipCardCode = '" + SqlText(VipCardCode) + "' ";
                    if (!string.IsNullOrEmpty(StratDate) && !string.IsNullOrEmpty(EndDate))
                        strWhere = strWhere + " and AddDate >= '" + SqlText(StratDate) + "' and AddDate <'" + SqlText(EndDate) + "' ";
                    // When Preferential is '2', the cash part counts as 0 and only DiscountMoney
                    // remains. For example, CashMoney 100 and DiscountMoney 20 give czze 20 with
                    // Preferential '2', and 120 otherwise.
                    strSql = "SELECT  " +
                        "convert(varchar(20),AddDate,23) AS rq,BillingCode AS djbh,VipCardCode AS vipcardcode,VipCardName AS vipcardname,'会员卡充值' AS bankcardtypename,'' AS bankcardcode,'会员充值' AS operatortype, " +
                        " IIF(Preferential='2',0,CashMoney) AS chargemount,IIF(Preferential='2',0,CashMoney) AS realmount,LoginName AS operater,IIF(Preferential='2',0,CashMoney) AS czxjje,DiscountMoney AS czzsje,IIF(Preferential='2',0,CashMoney)+DiscountMoney AS czze  FROM VipCharge as b left outer join login as c on b.LoginId=c.LoginID where 1 = 1 " + strWhere + " ";
                    break;
                default:
                    if (!string.IsNullOrEmpty(VipCardCode))
                        strWhere = strWhere + " and VipCardCode = '" + SqlText(VipCardCode) + "' ";
                    if (!string.IsNullOrEmpty(StratDate) && !string.IsNullOrEmpty(EndDate))
                        strWhere = strWhere + " and InputDates >= '" + SqlText(StratDate) + "' and InputDates <'" + SqlText(EndDate) + "' ";

                    // Unlike EX-POS1.0, the sum is taken before COALESCE, so when either CashMoney
                    // or DiscountMoney is NULL, chargemount and czze are 0 rather than the other
                    // amount.
                    strSql = "SELECT InputDates AS rq,id AS djbh,COALESCE(a.VipCardCode,'') AS vipcardcode,COALESCE(b.VipCardName,'') AS vipcardname,COALESCE(EditionName,'') AS bankcardtypename,COALESCE(BankCardCode,'') AS bankcardcode,COALESCE(VipCardCzType,'') AS operatortype, " +
                        "COALESCE(a.CashMoney+a.DiscountMoney,0) AS chargemount,COALESCE(RealityMoney,0) AS realmount,COALESCE(c.LoginName,'') AS operater,COALESCE(a.CashMoney,0) AS czxjje, COALESCE(DiscountMoney,0) AS czzsje  " +
                        ",COALESCE(a.CashMoney+a.DiscountMoney,0) AS czze  FROM VipCharge a left outer join Vip as b on a.VipCardCode=b.VipCardCode left outer join login as c on a.LoginId=c.LoginID  where 1 = 1 " + strWhere + " ";
                    break;
            }
            // The result table from sql_table is returned directly. A branch that finds no rows
            // gives whatever that call returns for an empty result.
            dt = stock.sql_table(strSql.ToString(), dt);
            return dt;
        }

        /// <summary>
        /// 获取会员会员卡消费记录
        /// </summary>
        public DataTable GetVipCardConsumption(DbHelperSQL stock, string EditionName,string VipCardCode, string LoginId, string StratDate, string EndDate,string CardType, string VipCardName, string VipCardPhone)
        {
            // Most branches combine several record tables into one result. The same strWhere is
            // appended to every SELECT in the combined text, so each column a filter names must
            // resolve in each of those SELECTs. Editions not listed here fall to the default
            // branch; this includes EX-POSV11.3, 11.5 and 11.6, which have their own case in the
            // other methods.
            DataTable dt = new DataTable();
            string strWhere = "";
            string strSql;
            switch (EditionName)
            {
                case "EX-POS1.0":
                   // The card code is matched through Vip, because the VipCard and vipdraws rows
                   // in this branch are linked by VipCardID.
                   if (!string.IsNullOrEmpty(VipCardCode))
                    strWhere = strWhere + " and VipCardID IN (SELECT VipCardID FROM dbo.Vip WHERE VipCardCode='"+SqlText(VipCardCode)+"' ) ";
                    // Style 20 cut to 10 characters yields yyyy-mm-dd, so this is a text
                    // comparison by day that excludes the EndDate day.
                    if (!string.IsNullOrEmpty(StratDate) && !string.IsNullOrEmpty(EndDate))
                        strWhere = strWhere + " and convert(varchar(10),InputDates,20) >= '" + SqlText(StratDate) + "' and convert(varchar(10),InputDates,20) <'" + SqlText(EndDate) + "' ";

                    // UNION, unlike UNION ALL, removes rows that are identical in every column
                    // across both sources. Neither SELECT returns czzsje in this branch.
                    strSql = "SELECT InputDates AS rq,id AS djbh,COALESCE(a.VipCardID,'') AS vipcardcode,COALESCE(b.VipCardName,'') AS vipcardname,COALESCE(EditionName,'') AS bankcardtypename,COALESCE(BankCardCode,'') AS bankcardcode,COALESCE(VipCardCzType,'') AS operatortype,COALESCE(CashMoney,0) AS chargemount,COALESCE(TrueCash,0) AS realmount,COALESCE(c.LoginName,'') AS operater,COALESCE(TrueCash,0) AS czxjje ,COALESCE(CashMoney,0) AS czze FROM VipCard a left outer join Vip as b on a.VipCardID=b.VipCardID left outer join login as c on a.LoginId=c.LoginID  where 1 = 1 " + strWhere + " " +
                    " UNION " +
                    "SELECT InputDates AS rq,id AS djbh,COALESCE(a.VipCardID,'') AS vipcardcode,COALESCE(b.VipCardName,'') AS vipcardname,COALESCE(EditionName,'') AS bankcardtypename,COALESCE(BankCardCode,'') AS bankcardcode,COALESCE(VipCardCzType,'') AS operatortype,COALESCE(CashMoney+DiscountMoney,0)  AS chargemount,COALESCE(ActualDeductionMoney,0) AS realmount,COALESCE(c.LoginName,'') AS operater,COALESCE(dkmd,0) AS czxjje ,COALESCE(CashMoney+DiscountMoney,0) AS czze  FROM vipdraws a left outer join Vip as b on a.VipCardID=b.VipCardID left outer join login as c on a.LoginID=c.LoginID  where 1 = 1 " + strWhere + " ";
                    break;
                case "EX-POSV10":
                    case "EX-POSV10.3":
                    case "EX-POSV10.4":
                    case "EX-POSV10.5":
                    case "EX-POSV10.6":
                    case "EX-POSV10.7":
                    case "EX-POSV10.8":
                    case "EX-POSV10.9":
                    case "EX-POSV10.B":
                    case "EX-POSV10.C":
                    case "EX-POSV10.D":
                    case "EX-POSV10.E":
                    if (!string.IsNullOrEmpty(VipCardCode))
                        strWhere = strWhere + " and VipCardCode = '" + SqlText(VipCardCode) + "' ";
                    if (!string.IsNullOrEmpty(StratDate) && !string.IsNullOrEmpty(EndDate))
                        strWhere = strWhere + " and AddTime >= '" + SqlText(StratDate) + "' and AddTime <'" + SqlText(EndDate) + "' ";
                    // The first SELECT returns AddTime as djbh while the second returns id. The
                    // result column takes the type SQL Server settles on for both.
                    strSql = " SELECT InputDates AS rq,AddTime AS djbh,COALESCE(a.VipCardCode,'') AS vipcardcode," +
                        "COALESCE(b.VipCardName,'') AS vipcardname,COALESCE(EditionName,'') AS bankcardtypename,COALESCE(BankCardCode,'') AS bankcardcode," +
                        "COALESCE(VipCardCzType,'') AS operatortype,COALESCE(CashMoney,0) AS chargemount,COALESCE(DiscountMoney,0) AS realmount,COALESCE(c.LoginName,'') AS operater," +
                        "COALESCE(CashMoney,0) AS czxjje ,COALESCE(DiscountMoney,0) AS czze FROM VipCard a " +
                        "left outer join Vip as b on a.VipCardID=b.VipCardID left outer join login as c on a.LoginId=c.LoginID   where 1 = 1 " + strWhere + " " +
                        " UNION " +
                        "SELECT InputDates AS rq,id AS djbh,COALESCE(a.VipCardCode,'') AS vipcardcode,COALESCE(b.VipCardName,'') AS vipcardname,COALESCE(EditionName,'') AS bankcardtypename," +
                        "COALESCE(BankCardCode,'') AS bankcardcode,COALESCE(VipCardCzType,'') AS operatortype,COALESCE(CashMoney+DiscountMoney,0)  AS chargemount,COALESCE(ActualDeductionMoney,0) AS realmount," +
                        "COALESCE(c.LoginName,'') AS operater,COALESCE(dkmd,0) AS czxjje ,COALESCE(CashMoney+DiscountMoney,0) AS czze  FROM vipdraws a left outer join Vip as b on a.VipCardID=b.VipCardID " +
                        "left outer join login as c on a.LoginID=c.LoginID   where 1 = 1  " + strWhere + " ";
                    break;
                case "EX-POSV10.1":
                case "EX-POSV10.A": 
                        if (!string.IsNullOrEmpty(VipCardCode))
                        strWhere = strWhere + " and VipCardCode = '" + SqlText(VipCardCode) + "' ";
                        if (!string.IsNullOrEmpty(StratDate) && !string.IsNullOrEmpty(EndDate))
                        strWhere = strWhere + " and InputDates >= '" + SqlText(StratDate) + "' and InputDates <'" + SqlText(EndDate) + "' ";
                    // Three sources are combined. Because UNION and UNION ALL are applied from
                    // left to right, duplicates between VipCard and VipDraws are removed first,
                    // and then every VipIntegralExchange row is appended as it is.
                    strSql = " SELECT InputDates AS rq,AddTime AS djbh,COALESCE(a.VipCardCode,'') AS vipcardcode,COALESCE(b.VipCardName,'') AS vipcardname,COALESCE(EditionName,'') AS bankcardtypename,COALESCE(Convert(varchar,Isnull(AccountTypeID,'')),'') AS bankcardcode,COALESCE(VipCardCzType,'') AS operatortype,COALESCE(CashMoney,0) AS chargemount,COALESCE(CashMoney,0) AS realmount,COALESCE(c.LoginName,'') AS operater,COALESCE(CashMoney,0) AS czxjje, COALESCE(DiscountMoney,0) AS czzsje" +
                        ",COALESCE(CashMoney,0) AS czze  FROM VipCard a left outer join Vip as b on a.VipCardID=b.VipCardID left outer join login as c on a.LoginId=c.LoginID  where 1 = 1 " + strWhere + " " +
                        " UNION " +
                        "SELECT InputDates AS rq,id AS djbh,COALESCE(a.VipCardCode,'') AS vipcardcode,COALESCE(b.VipCardName,'') AS vipcardname,COALESCE(EditionName,'') AS bankcardtypename,COALESCE(BankCardCode,'') AS bankcardcode,COALESCE(VipCardCzType,'') AS operatortype,COALESCE(CashMoney+DiscountMoney,0)  AS chargemount,COALESCE(DiscountMoney,0) AS realmount,COALESCE(c.LoginName,'') AS operater,COALESCE(CashMoney,0) AS czxjje,COALESCE(DiscountMoney,0) AS czzsje,COALESCE(CashMoney,0)+0  AS czze FROM dbo.VipDraws a left outer join Vip as b on a.VipCardID=b.VipCardID left outer join login as c on a.LoginId=c.LoginID  where 1 = 1 " + strWhere + " and DrawsType<>4 " +
                        "UNION ALL SELECT InputDates AS rq,id AS djbh,COALESCE(a.VipCardCode,'') AS vipcardcode,COALESCE(b.VipCardName,'') AS vipcardname,COALESCE(EditionName,'') AS bankcardtypename,COALESCE(BankCardCode,'') AS bankcardcode,COALESCE(VipCardCzType,'') AS operatortype,COALESCE(CashMoney+DiscountMoney,0)  AS chargemount,COALESCE(DiscountMoney,0) AS realmount,COALESCE(c.LoginName,'') AS operater,COALESCE(CashMoney,0) AS czxjje,COALESCE(DiscountMoney,0) AS czzsje,COALESCE(CashMoney,0)+0  AS czze FROM dbo.VipIntegralExchange a left outer join Vip as b on a.VipCardID=b.VipCardID left outer join login as c on a.LoginId=c.LoginID  where 1 = 1 " + strWhere + "  ";
                    break;
                case "EX-POSV11":
                case "EX-POSV11.4":
                case "EX-POSV11.7":
                    if (!string.IsNullOrEmpty(VipCardCode))
                        strWhere = strWhere + " and VipCardCode = '" + SqlText(VipCardCode) + "' ";
                    if (!string.IsNullOrEmpty(StratDate) && !string.IsNullOrEmpty(EndDate))
                        strWhere = strWhere + " and ScrateDate >= '" + SqlText(StratDate) + "' and ScrateDate <'" + SqlText(EndDate) + "' ";
                    // Only these two exact CardType strings add a filter, and both split on a BB
                    // prefix of BillingCode. The second also drops empty BillingCode values. Any
                    // other CardType value adds no filter.
                    if (CardType == "会员消费")
                        strWhere += " and BillingCode LIKE 'BB%' ";
                    if (CardType == "服务消费")
                        strWhere += " and BillingCode NOT LIKE 'BB%' and BillingCode <> '' ";
                    // These checks compare only against "". A null name or phone passes the check
                    // and then throws at Trim, so callers must pass "" to mean no filter.
                    if (VipCardName != "")
                        strWhere += " and VipCardName LIKE '%"+SqlText(VipCardName.Trim())+"%' ";
                    if (VipCardPhone != "")
                        strWhere += " and VipCardPhone LIKE '%" + SqlText(VipCardPhone.Trim()) + "%' ";
                    strSql = "SELECT ScrateDate AS rq,BillingCode AS djbh,COALESCE(a.VipCardCode,'') AS vipcardcode,VipCardName,COALESCE(EditionName,'') AS bankcardtypename,COALESCE(Convert(varchar,Isnull(AccountTypeID,'')),'') AS bankcardcode,COALESCE(VipCardCzType,'') AS operatortype,COALESCE(ThisTopUpMoney,0) AS chargemount,COALESCE(CashMoney,0) AS realmount," +
                        "COALESCE(c.LoginName,'') AS operater,COALESCE(CashMoney,0) AS czxjje, COALESCE(DiscountMoney,0) AS czzsje  " +
                        ",COALESCE(CashMoney+DiscountMoney,0) AS czze  FROM VipCard a left outer join Vip as b on a.VipCardID=b.VipCardID left outer join login as c on a.LoginId=c.LoginID  where 1 = 1 " + strWhere + " ";
                    break;
                case "EX-POSV11.2":
                    if (!string.IsNullOrEmpty(VipCardCode))
                        strWhere = strWhere + " and VipCardCode = '" + SqlText(VipCardCode) + "' ";
                    if (!string.IsNullOrEmpty(StratDate) && !string.IsNullOrEmpty(EndDate))
                        strWhere = strWhere + " and ScrateDate >= '" + SqlText(StratDate) + "' and ScrateDate <'" + SqlText(EndDate) + "' ";
                    // The account name comes from Account matched on AccountTypeID, and the
                    // operator comes from Login matched on id_ rather than LoginID. chargemount
                    // adds DiscountMoney outside COALESCE, so a NULL discount gives NULL.
                    strSql = "SELECT convert(varchar(10),ScrateDate,23) AS rq,Billcode AS djbh,COALESCE(a.VipCardCode,'') AS vipcardcode,COALESCE(VipCardName,'') AS vipcardname,COALESCE(EditionName,'') AS bankcardtypename,COALESCE(COALESCE(dbo.Account.AccountName,'') ,'') AS bankcardcode,COALESCE(VipCardCzType,'') AS operatortype,COALESCE(CashMoney,0)+DiscountMoney AS chargemount,COALESCE(CashMoney,0) AS realmount," +
                        "COALESCE(LoginName,'') AS operater,COALESCE(CashMoney,0) AS czxjje, COALESCE(DiscountMoney,0) AS czzsje" +
                        ",COALESCE(CashMoney+DiscountMoney,0) AS czze  FROM VipCard a left outer join dbo.Account ON dbo.Account.AccountCode=a.AccountTypeID left outer join dbo.Login AS c ON c.id_=a.LoginId where 1 = 1 " + strWhere + " ";
                    break;
                default:
                   // The CardType split here uses the OrderID prefix instead of BillingCode.
                   // VipCardCode, VipCardName and VipCardPhone must not be null, for the same
                   // reason as in the V11 branch.
                   if (CardType == "会员消费")
                    strWhere += " and OrderID LIKE 'BB%' ";
                    if (CardType == "服务消费")
                    strWhere += " and OrderID NOT LIKE 'BB%' ";
                    if (VipCardCode != "")
                    strWhere += " and a.VipCardCode = '" + SqlText(VipCardCode.Trim()) + "' ";
                    if (VipCardName != "")
                    strWhere += " and VipCardName LIKE '%" + SqlText(VipCardName.Trim()) + "%' ";
                    if (VipCardPhone != "")
                    strWhere += " and VipCardPhone LIKE '%" + SqlText(VipCardPhone.Trim()) + "%' ";
                        // Unlike the other branches, the end bound uses <=, so it is inclusive.
                        if (!string.IsNullOrEmpty(StratDate) && !string.IsNullOrEmpty(EndDate))
                        strWhere = strWhere + " and ScrateDate >= '" + SqlText(StratDate) + "' and ScrateDate <='" + SqlText(EndDate) + "' ";
                    // A UNION takes its column names from the first SELECT, so this branch returns
                    // InputDates, VipCardCode and VipCardName in place of rq, vipcardcode and
                    // vipcardname, and adds ChargeEvent. chargemount, czxjje and czze are
                    // ConsumptionAmount minus ActualDeductionMoney; for example, 100 minus 30
                    // gives 70.
                    strSql = "select a.ScrateDate as InputDates, a.OrderID as djbh,a.VipCardCode,a.VipCardName,a.EditionName as bankcardtypename,a.AccountName as bankcardcode,a.VipCardCzType as operatortype,(a.ConsumptionAmount-a.ActualDeductionMoney) as chargemount,a.ConsumptionAmount as realmount," +
                        "a.LoginName as operater,(a.ConsumptionAmount-a.ActualDeductionMoney) as czxjje ,a.ActualDeductionMoney as czzsje, COALESCE(CONVERT(VARCHAR(2000), t.Product),'') AS ChargeEvent,(a.ConsumptionAmount-a.ActualDeductionMoney) as czze from vip a ,VipConsumption1 b " +
                        "outer apply (select stuff(( SELECT '/'+isnull(Commodityname,'')+':'+convert(varchar,Isnull(convert(integer,below.Quantity),0))  from VipConsumption1 AS below where below.OrderID=b.OrderID  for xml path('') ) , 1 ,1, '') AS Product) as t " +
                        " where a.VipCardID <> 'FFFFFFFFFFFFFFFF' and a.VipCardCode = b.VipCardCode  and LEFT(a.OrderID,2) != 'YX' " + strWhere + "     union all  select a.InputDates,a.id as djbh,a.VipCardCode,a.VipCardName,a.EditionName as bankcardtypename,a.BankCardCode as bankcardcode," +
                        "a.VipCardCzType as operatortype,(CashMoney+DiscountMoney) as chargemount,b.TrueCash as realmount,a.LoginName as operater,b.TrueCash as czxjje,b.DiscountMoney as czzsje, COALESCE(CONVERT(VARCHAR(2000), t.Product),'') AS ChargeEvent," +
                        "(CashMoney+DiscountMoney) as czze from VipIntegralExchange a ,vip b  " +
                        "outer apply (select stuff(( SELECT '/'+isnull(Mname,'')+':'+convert(varchar,Isnull(convert(integer,below.Quantity),0))  from MIntegralExchange1 AS below where below.ExchangeID=a.id  for xml path('') ) , 1 ,1, '') AS Product) as t " +
                        "where  a.VipCardID <> 'FFFFFFFFFFFFFFFF' and a.VipCardID = b.VipCardID  " + strWhere + "";
                    break;
            }

            // strSql is assigned in every switch section, including default, which is what allows
            // this read of the local.
            dt = stock.sql_table(strSql.ToString(), dt);
            return dt;
        }

        /// <summary>
        /// 获取会员生日记录
        /// </summary>
        public DataTable GetVipCardBirthday(DbHelperSQL stock, string EditionName,string STypeID_,string BeginDate, string EndDate)
        {
            // Both branches return the Vip card details with their looked-up names. They differ in
            // how the birthday filter works and in whether cards with missing lookups are kept.
            // BeginDate, EndDate and STypeID_ must not be null, because each is trimmed.
            DataTable dt = new DataTable();
            string strWhere = "";
            switch (EditionName)
            {
                case "EX-POSV10":
                    case "EX-POSV10.A":
                    case "EX-POSV10.2":
                    case "EX-POSV10.3":
                    case "EX-POSV10.4":
                    case "EX-POSV10.5":
                    case "EX-POSV10.6":
                    case "EX-POSV10.7":
                    case "EX-POSV10.8":
                case "EX-POSV10.9":
                case "EX-POSV10.B":
                case "EX-POSV10.C":
                case "EX-POSV10.D":
                case "EX-POSV10.E":
                case "EX-POSV10.F":
                case "EX-POSV11":
                case "EX-POSV11.2":
                case "EX-POSV11.3":
                case "EX-POSV11.4":
                    case "EX-POSV11.5":
                case "EX-POSV11.6":
                case "EX-POSV11.7":
                    // The listed editions pass each bound separately to cyw_funDayMontDate
                    // together with the birthday as style-20 text. Each bound that is given must
                    // make the function return 1, so when both are set a row has to satisfy both
                    // calls.
                    if (BeginDate.Trim().Length > 0)
                    {
                        strWhere += " and cyw_funDayMontDate(convert(varchar(20),BirthDay,20),'"+SqlText(BeginDate)+"')=1 ";
                    }
                    if (EndDate.Trim().Length > 0)
                    {
                        strWhere += " and cyw_funDayMontDate(convert(varchar(20),BirthDay,20),'" + SqlText(EndDate) + "')=1 ";
                    }
                    if (STypeID_.Trim().Length > 0)
                    {
                        // The table alias a is required here because STypeID also exists in the
                        // joined VipCardSType table.
                        strWhere += " and a.STypeID='" + SqlText(STypeID_) + "' ";
                    }
                    // LEFT OUTER JOINs keep Vip rows that lack a blood, sex, card-type or class
                    // entry. Dates are returned as yyyy-mm-dd text, and rows are sorted by CardZT
                    // and then by VipCardCode.
                    string strSql = " SELECT a.VipCardCode,a.VipCardName,a.CTypeID,b.CTypeName,a.STypeID,c.STypeName,a.SexID,d.ContactSexName,Mobile,Phone,QQ,Fax,Email,DocNumber, " +
                               " Identification,ArName,ArPhone,ArFax,ArEmail,VipCardJianPin,VipCardAName,VipCardAPhone,VipCardAJianPin,convert(varchar(20),BirthDay,23) as BirthDay,Blood,e.BloodName,Addr,TotalMoney, " +
                               " a.Money,convert(varchar(20),RegisterDate,23) as RegisterDate,a.RegisterSorceID,convert(varchar(20),LastShopDate,23) as LastShopDate,TotalNumber,VipCardJiFen,VipCardEJiFen,a.EditionName,a.IsMemberCard,CardNO, " +
                               " a.CardZT,a.Password," +
                               " Comment FROM dbo.Vip as a     " +
                               " LEFT OUTER JOIN dbo.Blood AS e on e.BloodID = a.BloodID " +
                               " LEFT OUTER JOIN dbo.ContactSex AS d on d.ContactSexID = a.SexID " +
                               " LEFT OUTER JOIN dbo.VipCardSType AS c on c.STypeID = a.STypeID " +
                               " LEFT OUTER JOIN dbo.VipCardType AS b on a.CTypeID = b.CTypeID  where 1=1 " + strWhere +" order by CardZT,VipCardCode";
                    // The query runs inside the branch because each branch builds its text in its
                    // own variable.
                    dt = stock.sql_table(strSql.ToString(), dt);
                    break;
                // In this branch the bounds are plain date comparisons on BirthDay, both
                // inclusive, so the birth year matters and the result is not a day-and-month
                // match.
                default:
                    if (BeginDate.Trim().Length > 0)
                    {
                        // Either bound can be given on its own, and each adds its own condition.
                        strWhere += " and BirthDay >= '" + SqlText(BeginDate) + "'  ";
                    }
                    if (EndDate.Trim().Length > 0)
                    {
                        strWhere += " and BirthDay <= '" + SqlText(EndDate) + "'  ";
                    }
                    if (STypeID_.Trim().Length > 0)
                    {
                        strWhere += " and Vip.STypeID='" + SqlText(STypeID_) + "' ";
                    }

                    // A distinct name is needed because all switch sections share one scope for
                    // locals, so a second strSql would not compile. The comma joins act as inner
                    // joins, so a Vip row missing any of its four lookups is left out. Dates come
                    // back as stored, unformatted and unsorted.
                    string strSql2 = " SELECT VipCardCode,VipCardName,Vip.CTypeID,CTypeName,Vip.STypeID,STypeName,Vip.SexID,ContactSexName,Mobile,Phone,QQ,Fax,Email,DocNumber, " +
                                    " Identification,ArName,ArPhone,ArFax,ArEmail,VipCardJianPin,VipCardAName,VipCardAPhone,VipCardAJianPin,BirthDay,Blood,BloodName,Addr,TotalMoney, " +
                                    " Vip.Money,RegisterDate,Vip.RegisterSorceID,LastShopDate,TotalNumber,VipCardJiFen,VipCardEJiFen,EditionName,IsMemberCard,CardNO, " +
                                    " CardZT,Password," +
                                    " Comment FROM dbo.Vip,dbo.Blood,dbo.ContactSex, " +
                                    " dbo.VipCardSType,dbo.VipCardType  where Vip.BloodID = Blood.BloodID " +
                                    " and ContactSexID = SexID and Vip.STypeID = VipCardSType.STypeID and Vip.CTypeID = VipCardType.CTypeID " + strWhere + " ";
                    dt = stock.sql_table(strSql2.ToString(), dt);
                    break;
            }

            // An edition whose branch finds nothing still returns the table produced by sql_table.
            return dt;
        }

    }
}
