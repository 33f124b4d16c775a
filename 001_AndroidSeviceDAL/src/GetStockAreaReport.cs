/*
 * Builds SQL text for stock-by-area reports and runs it through the supplied DbHelperSQL's
 * sql_table, returning the filled DataTable. Each public method first maps SortID to an ORDER BY
 * suffix. It then picks a query shape by EditionName and adds user-scoping conditions from LoginID
 * and KNum. The sort suffix is appended last, after any GROUP BY. Values such as LoginID and
 * KTypeID_ are concatenated into the SQL text, and SqlText doubles their single quotes where it
 * wraps them. No state is kept between calls, since each call creates its own StringBuilder and
 * DataTable.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:GetStockAreaReport
    /// </summary>
    public class GetStockAreaReport
    {
        public GetStockAreaReport()
        { }

        #region  BasicMethod

        /// <summary>
        /// Doubles every single quote so a value can sit inside a T-SQL '...' literal, so O'Neil
        /// becomes O''Neil. Null passes through as null, which string concatenation then turns into
        /// an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获得各地区库存数量列表
        /// </summary>
        public DataTable GetList(string EditionName, Maticsoft.DBUtility.DbHelperSQL stock, string SortID, string KTypeID_, string PTypeID_, string STypeID_, string KNum, string LoginID)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            string SortThis = "";
            #region 排序开头
            // A null SortID leaves SortThis empty. Unrecognised keys and picktime also leave it
            // empty, so rows come back in whatever order the server returns them.
            if (SortID != null)
            {
                if (SortID.ToString().Trim() == "packingbarcode")
                {
                    // The packingbarcode key sorts by the KNum count alias, because the grouped
                    // result has no barcode column.
                    SortThis = " ORDER BY KNum ASC";
                }
                else if (SortID.ToString().Trim() == "usernumber")
                {
                    SortThis = " ORDER BY [Name] ASC";
                }
                else if (SortID.ToString().Trim() == "areamanager")
                {
                    SortThis = " ORDER BY t.AreaManager ASC";
                }
                else if (SortID.ToString().Trim() == "area")
                {
                    SortThis = " ORDER BY t.Area ASC";                    
                }
                else if (SortID.ToString().Trim() == "areacode")
                {
                    SortThis = " ORDER BY AreaCode ASC";
                }
                else if (SortID.ToString().Trim() == "province")
                {
                    SortThis = " ORDER BY t.Province ASC";
                }
                else if (SortID.ToString().Trim() == "picktime")
                {
                    SortThis = "";
                }
            }
            #endregion
         
            // The first case list and the default read ShelvesDataTemp joined to t_User and
            // UserArea. The second list reads HighRiskDataLog grouped by its own area columns.
            switch (EditionName)
            {
                case "六省一市":                  
                case "山西省":
                case "河北区":
                case "天津区":
                case "山东区":
                case "河南区":
                case "黑龙江1号":
                case "黑龙江2号":                    
                    string  WHERE_UserID="",  LeftJoin = "", KTypeIDs = "";
                    // admin gets no user condition, only the t_User join that supplies b.[Name]
                    // for the select list.
                    if (LoginID == "admin")
                    {
                        WHERE_UserID = "";
                        LeftJoin = "left join t_User b (nolock) on z.UserNumber=b.UserID";
                    }
                    else
                    {
                        // KNum 2160 also skips the user condition here. Other users get a second
                        // UserArea join, c, that limits rows to areas assigned to LoginID; the
                        // condition ends in AND so the area filter can follow it.
                        if (KNum == "2160")
                        {
                            LeftJoin = "left join t_User b (nolock) on z.UserNumber=b.UserID";
                        }
                        else
                        {
                            LeftJoin = "left join t_User b (nolock) on z.UserNumber=b.UserID LEFT JOIN AndroidSevice.dbo.UserArea as c on b.Area = c.Area";
                            WHERE_UserID = " c.UserID = '" + SqlText(LoginID) + "' AND ";
                        }
                    }                    
                    KTypeIDs = "";
                    // An empty KTypeID_ restricts rows to '泉州市'. Otherwise charindex keeps rows
                    // whose t.Area occurs anywhere inside KTypeID_, so 'A,B' matches areas A and
                    // B. A null KTypeID_ throws on Trim.
                    if (KTypeID_.Trim() == "")
                        KTypeIDs = " t.Area = '泉州市' ";
                    else
                        KTypeIDs = " charindex(t.Area, '" + SqlText(KTypeID_) + "')>0 ";

                    // The fragment ends with the WHERE keyword, so the user condition and area
                    // filter appended next must form the whole predicate. The GROUP BY text has no
                    // leading space and relies on the area filter ending in one.
                    strSql.Append("select distinct COUNT(z.PackingBarCode)KNum,t.Area,t.AreaCode,t.AreaManager,b.[Name],t.IsHighRisk,case when t.Province = '广东省' then '广东源处置'  ELSE  t.Province END  Province from [AndroidSevice].[dbo].[ShelvesDataTemp] z " + LeftJoin + "  left join [AndroidSevice].[dbo].[UserArea] t (nolock) on t.area=b.Area and t.Year=2018 and t.province = '天津市'left join [AndroidSevice].[dbo].[Blacklist] bl (nolock) on z.PackingbarCode=bl.Packingbarcode   where ");                    
                    strSql.Append(WHERE_UserID);
                    strSql.Append(KTypeIDs);
                    strSql.Append("group by t.Area,t.AreaCode,t.AreaManager,b.[Name],t.IsHighRisk,t.Province");                   

                    break;
                case "黑天津区":
                case "黑山东1号":
                case "黑山东2号":
                case "黑山西1号":
                case "黑山西2号":
                case "黑河南1号":

                    string WHERE_UserIDsh = "",  LeftJoinsh = "", KTypeIDsh = "";
                    string StockKezai_h = "";
                    string StockKezai_b_h = "";
                    #region 权限
                    // admin gets a UserArea join on z.Area and no stock filter. Every other user
                    // gets no join and a StockKezai LIKE filter instead.
                    if (LoginID == "admin")
                    {
                        LeftJoinsh = " LEFT JOIN AndroidSevice.dbo.UserArea as c(NOLOCK) ON c.Area=z.Area ";                       
                    }
                    else if (LoginID == "521")
                    {
                        LeftJoinsh = "";
                        // For 521 the pattern becomes '% 521的库存 %', so only StockKezai text
                        // containing that phrase, with its surrounding spaces, matches.
                        StockKezai_h = " " + LoginID + "的库存 ";
                        StockKezai_b_h = " and  StockKezai LIKE '%" + StockKezai_h + "%' ";
                    }
                    else
                    {
                        LeftJoinsh = "";
                        // This is a substring match, so LoginID 21 also matches StockKezai text
                        // containing 521.
                        StockKezai_b_h = " and  StockKezai LIKE '%" + SqlText(LoginID) + "%' ";
                    }

                    #endregion
                    if (KTypeID_.Trim() == "")
                        KTypeIDsh = " z.Area = '泉州市' ";
                    else
                        KTypeIDsh = " charindex(z.Area, '" + SqlText(KTypeID_) + "')>0 ";

                    // Columns that HighRiskDataLog does not supply are returned as empty strings,
                    // so this shape keeps the same column names as the other queries.
                    strSql.Append("select COUNT(z.PackingBarCode) KNum,z.Area,z.AreaCode,'' as AreaManager,'' as [Name],'' as IsHighRisk,z.Province from [AndroidSevice].[dbo].[HighRiskDataLog] z WITH (NOLOCK)" + LeftJoinsh + @" 
                            where ");
                    strSql.Append(WHERE_UserIDsh);
                    strSql.Append(KTypeIDsh);
                    strSql.Append(StockKezai_b_h);
                    // The StockKezai filter starts with ' and', so it follows the area filter
                    // directly; its trailing space separates it from GROUP BY.
                    strSql.Append("group by z.Area,z.AreaCode,z.Province");

                    break;
                default:
                    string WHERE_UserID_b = "", LeftJoin_b = "", KTypeIDs_b = "";
                    // In the default shape admin is unfiltered. KNum 2160 keeps only rows whose
                    // z.UserNumber equals LoginID. Other users match rows where either the area
                    // assignment c.UserID or the t_User row b.UserID equals LoginID.
                    if (LoginID == "admin")
                    {
                        WHERE_UserID_b = "";
                        LeftJoin_b = "left join t_User b (nolock) on z.UserNumber=b.UserID";
                    }
                    else if (KNum == "2160")
                    {
                        WHERE_UserID_b = " z.UserNumber = '" + SqlText(LoginID) + "' AND ";
                        LeftJoin_b = "left join t_User b (nolock) on z.UserNumber=b.UserID";
                    }
                    else
                    {
                        WHERE_UserID_b = " (c.UserID = '" + SqlText(LoginID) + "' OR b.UserID = '" + SqlText(LoginID) + "') AND ";
                        LeftJoin_b = "left join t_User b (nolock) on z.UserNumber=b.UserID LEFT JOIN AndroidSevice.dbo.UserArea as c on b.Area = c.Area";
                    }
                    KTypeIDs_b = "";
                    if (KTypeID_.Trim() == "")
                        KTypeIDs_b = " t.Area = '泉州市' ";
                    else
                        KTypeIDs_b = " charindex(t.Area, '" + SqlText(KTypeID_) + "')>0 ";
                    // This shape also joins today's Bangding rows by package code and a
                    // per-province list from UserArea. The report join t is restricted to Year
                    // 2017 instead of the 2018 used in the first shape.
                    strSql.Append("select distinct COUNT(z.PackingBarCode)KNum,t.Area,t.AreaCode,t.AreaManager,b.[Name],t.IsHighRisk,t.Province from [AndroidSevice].[dbo].[ShelvesDataTemp] z (nolock) " + LeftJoin_b + "  left join [AndroidSevice].[dbo].[UserArea] t (nolock) on t.area=b.Area and t.Year = 2017 left join [AndroidSevice].[dbo].[Blacklist] bl (nolock) on z.PackingbarCode=bl.Packingbarcode LEFT JOIN (SELECT * FROM AndroidSevice.dbo.Bangding WHERE DATE = CAST(GETDATE() AS date)) as bd on z.PackingBarCode = bd.PackageCode LEFT JOIN(SELECT Province AS Province_ FROM AndroidSevice.dbo.UserArea (nolock) ___  GROUP BY Province)as da ON z.Province = da.Province_  where ");
                    if (LoginID == "admin")
                    {
                        strSql.Append(WHERE_UserID_b);
                        strSql.Append(KTypeIDs_b);
                    }
                    else
                    {
                        strSql.Append(WHERE_UserID_b);
                        // Non-admin users must also match the Stock column exactly. LoginID 2113
                        // is compared with the literal '2113,2113' rather than with itself.
                        strSql.Append("Stock  ='" + (LoginID == "2113" ? "2113,2113" : SqlText(LoginID)) + "' and " + KTypeIDs_b);
                    }

                    strSql.Append("group by t.Area,t.AreaCode,t.AreaManager,b.[Name],t.IsHighRisk,t.Province");

                    break;
            }

            // The sort suffix lands after GROUP BY. sql_table receives the empty DataTable created
            // above, and its return value is what the caller gets.
            strSql.Append(SortThis);
            dt = stock.sql_table(strSql.ToString(), dt);
            return dt;
        }

        /// <summary>
        /// 获得地区列表
        /// </summary>
        public DataTable GetDelarsList(string EditionName, Maticsoft.DBUtility.DbHelperSQL stock, string SortID, string KTypeID_, string PTypeID_, string STypeID_, string KNum, string LoginID)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            string SortThis = "";
            #region 排序开头
            // Only the area key produces an ORDER BY; every other key leaves the area list
            // unsorted.
            if (SortID != null)
            {
                if (SortID.ToString().Trim() == "packingbarcode")
                {
                    SortThis = "";
                }
                else if (SortID.ToString().Trim() == "usernumber")
                {
                    SortThis = "";
                }
                else if (SortID.ToString().Trim() == "boxbarcode")
                {
                    SortThis = "";
                }
                else if (SortID.ToString().Trim() == "area")
                {
                    SortThis = " ORDER BY Area ASC";
                }
                else if (SortID.ToString().Trim() == "areacode")
                {
                    SortThis = "";
                }
                else if (SortID.ToString().Trim() == "province")
                {
                    SortThis = "";
                }
                else if (SortID.ToString().Trim() == "time")
                {
                    SortThis = "";
                }
            }
            #endregion
            // Every path selects DISTINCT Area from UserArea, and the edition only decides which
            // branch builds the filter. admin sees every area, while any other LoginID, whatever
            // its KNum, sees only rows with its UserID.
            switch (EditionName)
            {
                case "六省一市":
                case "黑天津区":
                case "山西省":                
                case "天津区":
                case "山东区":
                case "河南区":
                case "黑龙江1号":
                case "黑龙江2号":
                    #region 机构权限
                    string WHERE_UserID_b = "";
                    if (LoginID == "admin")
                    {
                        WHERE_UserID_b = "";
                    }
                    else if (KNum == "2160")
                    {
                        WHERE_UserID_b = " where UserID = '" + SqlText(LoginID) + "'";
                    }
                    else
                    {                       
                        WHERE_UserID_b = " where UserID = '" + SqlText(LoginID) + "'";                       
                    }
                    #endregion
                    // WHERE_UserID_b supplies its own leading space and the where keyword, so an
                    // empty value leaves the query unfiltered.
                    strSql.Append(@"SELECT DISTINCT Area FROM AndroidSevice.dbo.UserArea WITH (NOLOCK)"  + WHERE_UserID_b);
                    break;
                default:
                    {
                        string WHERE_UserID_d = "";
                        if (LoginID == "admin")
                        {
                            WHERE_UserID_d = "";
                        }
                        else if (KNum == "2160")
                        {
                            WHERE_UserID_d = " where UserID = '" + SqlText(LoginID) + "'";
                        }
                        else
                        {
                            WHERE_UserID_d = "where UserID = '" + SqlText(LoginID) + "'";
                        }
                        // WHERE_UserID_d can start without a space, which still parses because it
                        // follows the closing parenthesis of WITH (NOLOCK).
                        strSql.Append(@"SELECT DISTINCT Area FROM AndroidSevice.dbo.UserArea WITH (NOLOCK)" + WHERE_UserID_d);
                    }
                    break;
            }
            // With SortID area the text ends in ' ORDER BY Area ASC'. This works with DISTINCT
            // because Area is the only selected column.
            strSql.Append(SortThis);
            dt = stock.sql_table(strSql.ToString(), dt);
            return dt;
        }
        #endregion  BasicMethod
    }
}
