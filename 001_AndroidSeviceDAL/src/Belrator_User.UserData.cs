/*
 * Builds SQL text by string concatenation and runs it through the DbHelperSQL each caller passes
 * in, to update or delete Belrator_User rows and to read user and client-type records. Every
 * caller-supplied value placed inside quotes first goes through SafeSql, which doubles single
 * quotes so the value stays inside its literal. The update and delete methods return false only
 * when ExecuteSql returns a negative count. The query methods return the first table of the
 * result. GetMohuBelratorUser picks one of two queries by edition name and can append a person or
 * company-name filter.
 */
using System;
using System.Linq;
using Maticsoft.DBUtility;//Please add references
using System.Data;
using System.Data.SQLite;

namespace AndroidSevice.DAL
{
	/// <summary>
	/// 操作Belrator_User表
	/// </summary>
	public partial class Belrator_User
	{
        /// <summary>
        /// 修改个人资料
        /// </summary>
        /// <returns></returns>
        public bool ModifyUserData(DbHelperSQL stock, string loginid)
        {
            // Local server time is used, not UTC.
            DateTime Tdatetime = DateTime.Now;
            // Formats with a 24-hour clock, so five past two in the afternoon gives a time part of
            // 14:05:00. Because the format is custom, the colons follow the current culture's time
            // separator.
            string Timenow = Tdatetime.ToString("yyyy-MM-dd HH:mm:ss");

            // Only stamps ModifiyTime and resets SynchronousToWeb to 0, so the row is flagged for
            // syncing again; no profile field is changed here. The loginid argument is matched
            // against the id column.
            string strSQL = "update [dbo].[Belrator_User] set " +
                          "ModifiyTime='" + Timenow + "' ," +                    //最后修改时间
                          "SynchronousToWeb=0 " +                                 //是否同步
                          "where id='" + SafeSql(loginid) + "' ";
            // A count of zero matched rows is not negative, so an unknown id still returns true.
            if (stock.ExecuteSql(strSQL) < 0)
                return false;
            return true;
        }


        /// <summary>
        /// 修改用户资料
        /// </summary>
        /// <returns></returns>
        public bool ModifyUserData(DbHelperSQL stock, string person, string mobile, string phone, string address, string btypeName, string id)
        {
            // Maps the arguments by name, not by position: mobile goes to Company_Cellphone and
            // phone to Company_Tell. Unlike the other overload, this one leaves ModifiyTime and
            // SynchronousToWeb unchanged.
            string strSQL = "update [dbo].[Belrator_User] set " +
                            "Person='" + SafeSql(person) + "',Company_Cellphone='" + SafeSql(mobile) + "',"+
                            "Address='" + SafeSql(address) + "',Btype_name='" + SafeSql(btypeName) + "'," +
                             "Company_Tell='" + SafeSql(phone) + "' where id='" + SafeSql(id)+"'";
            // As above, zero updated rows still counts as success.
            if (stock.ExecuteSql(strSQL) < 0)
                return false;
            return true;
        }

        /// <summary>
        /// 删除用户资料
        /// </summary>
        /// <returns></returns>
        public bool DeleteUserData(DbHelperSQL stock, string id)
        {
            // Removes every row whose id matches. When no row matches, the method returns true,
            // because only a negative result means failure.
            string strSQL = "delete from [dbo].[Belrator_User] where id='" + SafeSql(id) + "'";

            if (stock.ExecuteSql(strSQL) < 0)
                return false;
            return true;
        }

        /// <summary>
        /// 获得验证信息
        /// </summary>
        /// <param name="stock">数据库</param>
        /// <param name="id">客户端id</param>
        /// <returns>返回数据表</returns>
        public DataTable GetUpdateCustomerZT(DbHelperSQL stock, string id)
        {
            // Returns only rows whose upzt equals 审核. A client id with no such row yields an empty
            // table that still has the selected columns.
            string strSQL = "SELECT [id],companyname,Btype_name,Dtype_name FROM [Android_Addclient_Type] where upzt='审核' and id='" + SafeSql(id) + "'";
            // Only the first table of the returned DataSet is used.
            DataTable dt = stock.Query(strSQL).Tables[0];
            return dt;
        }
        /// <summary>
        /// 获得执照信息
        /// </summary>
        /// <param name="stock">数据库</param>
        /// <param name="id">客户端id</param>
        /// <returns>返回数据表</returns>
        public DataTable GetUpdateCustomerImage(DbHelperSQL stock, string id)
        {
            // Unlike GetUpdateCustomerZT, this query has no upzt condition, so it returns the
            // licence columns whatever the row's status.
            string strSQL = "SELECT [id],companyname,FrontLicense,CompanyTax,Company_BusinessScope FROM dbo.Android_Addclient_Type where id='" + SafeSql(id) + "'";
            return stock.Query(strSQL).Tables[0]; 
        }
        /// <summary>
        /// 获得经销商类型
        /// </summary>
        /// <returns></returns>
        public DataTable GetMohuBelratorUser(DbHelperSQL stock, string editionname,string type,string typetext)
        {
            // Stays an empty table with no columns when editionname matches neither case list.
            DataTable returnData = new DataTable();  
            string filter = "";
            string strSQL2 = "";
            // The first group of editions searches the whole user table. The second group only
            // sees users whose BtypeLeiBieId leads, through Belrator_BType and Color_SaleType, to
            // a Color_Address_Group with this EditionName. Any other edition returns an empty
            // table with no columns.
            switch (editionname)
            { 
                case "深圳市迈迪电子有限公司":
                case "湖北鸿鼎科技-默认":
                case "武汉鸿鼎科技-OTG":
                case "深圳市纳恩科技有限公司（ANN经销商）":
                    // The search label is compared after trimming. Any label other than the two
                    // below leaves filter empty, so all rows are returned. The filter begins with
                    // Where because the base query for this group has no WHERE clause. For
                    // example, typetext " Li " becomes LIKE '%Li%'.
                    if (type.Trim() == "客户姓名")
                        filter = " Where Person Like '%" + SafeSql(typetext.Trim()) + "%'";
                    else if (type.Trim() == "公司名称")
                        filter = " Where CompanyName Like '%" + SafeSql(typetext.Trim()) + "%'";
                    strSQL2 = "SELECT [ID],[UserID],[CompanyID],[group_id],[Btype_id],[Btype_name],[Company_UpdateZT],[Update_Time],[CompanyName],[Person],[Company],[title],[Regiondm],[Region],[Address],[Cellphone],[EmailAdd],[Company_Cellphone],[Company_Tell],[Company_Fax],[Company_Area],[Company_Site],[Forums],[State],[Native_place],[Native_name],[People_Namber],[People_Name],[Later_verification],[Implement_verification],[Official_Visit],[Preferential_strategy],[Posterior_employees],[Claim_Code],[Position_ID],[ApplicationDate],[ApplicationTime],[CheckState],[CheckDate],[CheckTime],[IfPass],[GoTime],[GoPerson],[ModifiyTime],[SynchronousToWeb],[UserType],[UserType_Name],[ProvinceCode],[ProvinceName],[CityCode],[CityName],[DateTimeNum],[BusinessTaxNum],[AuthorisedArea],[CompanyAllAddress],[SalesNumber],[AreaSqure],[CompanyRank],[MarketingType],[ChannelTraitType],[Operating_type],[BrandType],[BrandScope],[BrandScopeTEXT],[OwnComapnyAttribute],[JUESE],[Class1],[Class2],[Class1ID],[Class2ID],[Classtype],[Area_id],[Area_Name],[SalesTel],[IfExamine],[BtypeLeiBieId],[BtypeLeiBieName],[DtypeLeiBieId],[DtypeLeiBieName],[WWW_Upload_Time],[cw_isLockShow],[cw_LockMoney],[StockLimitType],[StockLimitDay],[StockLimit],[StockLimitMoney],[cw_IsCredit],[cw_CreditMoney],[Sex],[BirthDay],[SalesIntentionID],[SalesIntention],[SalesMode],[SalesModeName],[Merchants_Positioning],[Market_Capacity],[Property_Rights],[ChangeState] FROM [dbo].[Belrator_User]  ";
                    returnData = stock.Query(strSQL2 + filter).Tables[0];
                    break; 
                case "-南京新郑--默认":
                case "南京新郑--默认-OTG":
                case "广州交易会-OTG":
                case "甲专供-OTG":
                case "搜40-默认":
                case "搜40-OTG":
                case "代理商订货会-OTG":
                case "1688专用":
                case "1688专用-OTG":
                case "广州交易会-自己库存切换":
                case "深圳经销商大会-不管库存":
                case "首发新品专供-OTG":
                case "武汉新墟-OTG":
                case "武汉新墟-默认":
                case "深圳市纳恩科技有限公司10月10日新墟":
                case "深圳市纳恩科技有限公司10月10日新墟-OTG":
                case "solnovia-OTG":
                case "默认-广州交易会-OTG":
                case "默认-搜40-OTG":
                case "默认-搜40":
                case "默认-南京新郑":
                case "默认-南京新郑-OTG":
                case "红动纳恩-OTG":
                case "苏州经销商-OTG":
                case "贸易公司-OTG":
                case "贸易公司2":
                case "默认-广州交易会新郑-OTG":
                case "默认-新郑武汉-OTG":
                case "苏州经销商-外贸专供-OTG":
                case "代理商测试新功能":
                case "业务测试客户":
                case "测试有进货有价格":
                case "产品排序测试":
                case "出货中心":
                    // Same label check as the first group. Here the filter begins with "and",
                    // because the base query already ends in a WHERE clause.
                    if (type.Trim() == "客户姓名")
                        filter = " and Person Like '%" + SafeSql(typetext.Trim()) + "%'";
                    else if (type.Trim() == "公司名称")
                        filter = " and CompanyName Like '%" + SafeSql(typetext.Trim()) + "%'";
                    // Resolves the allowed BtypeLeiBieId values in three steps: editionname leads
                    // to Color_Address_Group ids, those ids lead to Color_SaleType ids through
                    // group_id, and those lead to Belrator_BType ids through SaleID. The edition
                    // name is escaped because, unlike in the first group, it is placed into the
                    // SQL.
                    strSQL2 = "SELECT [ID],[UserID],[CompanyID],[group_id],[Btype_id],[Btype_name],[Company_UpdateZT],[Update_Time],[CompanyName],[Person],[Company],[title],[Regiondm],[Region],[Address],[Cellphone],[EmailAdd],[Company_Cellphone],[Company_Tell],[Company_Fax],[Company_Area],[Company_Site],[Forums],[State],[Native_place],[Native_name],[People_Namber],[People_Name],[Later_verification],[Implement_verification],[Official_Visit],[Preferential_strategy],[Posterior_employees],[Claim_Code],[Position_ID],[ApplicationDate],[ApplicationTime],[CheckState],[CheckDate],[CheckTime],[IfPass],[GoTime],[GoPerson],[ModifiyTime],[SynchronousToWeb],[UserType],[UserType_Name],[ProvinceCode],[ProvinceName],[CityCode],[CityName],[DateTimeNum],[BusinessTaxNum],[AuthorisedArea],[CompanyAllAddress],[SalesNumber],[AreaSqure],[CompanyRank],[MarketingType],[ChannelTraitType],[Operating_type],[BrandType],[BrandScope],[BrandScopeTEXT],[OwnComapnyAttribute],[JUESE],[Class1],[Class2],[Class1ID],[Class2ID],[Classtype],[Area_id],[Area_Name],[SalesTel],[IfExamine],[BtypeLeiBieId],[BtypeLeiBieName],[DtypeLeiBieId],[DtypeLeiBieName],[WWW_Upload_Time],[cw_isLockShow],[cw_LockMoney],[StockLimitType],[StockLimitDay],[StockLimit],[StockLimitMoney],[cw_IsCredit],[cw_CreditMoney],[Sex],[BirthDay],[SalesIntentionID],[SalesIntention],[SalesMode],[SalesModeName],[Merchants_Positioning],[Market_Capacity],[Property_Rights],[ChangeState] FROM [dbo].[Belrator_User] where BtypeLeiBieId in ( " +
                    "select Id from dbo.Belrator_BType where SaleID in (  " +
                    "select id from dbo.Color_SaleType where group_id in (  " +
                    "select id from dbo.Color_Address_Group where EditionName='" + SafeSql(editionname) + "'))) ";
                    // The filter is appended after the closing parentheses of the subquery chain,
                    // so it narrows the outer Belrator_User rows.
                    returnData = stock.Query(strSQL2 + filter).Tables[0];
                    break;  
            }

            // Holds the first table of whichever query ran, or the empty placeholder table.
            return returnData;

        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SafeSql(string value)
        {
            // Doubles each single quote, so O'Neil becomes O''Neil. A null stays null, and
            // concatenating null into the SQL string gives an empty string, so a null id compares
            // against ''.
            return value == null ? null : value.Replace("'", "''");
        }
	}
}
