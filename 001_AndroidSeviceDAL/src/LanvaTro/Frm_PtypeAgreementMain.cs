/*
 * Reads and updates purchase agreement bills, kept as headers in Frm_PtypeAgreement with lines in
 * Frm_PtypeAgreementEntry, joined to the RT_GOODS item table. Each method takes a DbHelperSQL from
 * the caller, builds SQL by joining its arguments in through SqlValue, and returns the first
 * result table or an update's row count. Search methods find bills, a bill id then fetches lines
 * or full rows, and three updates move a bill's fissend status between 0, -1, 5 and 10.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
namespace LanvaTro
{
	/// <summary>
	/// 数据访问类:采购订单	Frm_PtypeAgreement
	/// </summary>
	public class Frm_PtypeAgreementMain
	{
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null passes through as null, which concatenates as empty text.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public DataTable Getlist(DbHelperSQL stock, string btypeid, string ename, string edate, string enddate)
        {
            
            DataTable dt = new DataTable();

            // Optional filters follow the fixed WHERE 1=1, so each can start with " and" whatever
            // the others are.
            string mysql = "";
            // Compared only with "", so a null id still adds a filter, with an empty literal.
            if (btypeid != "")
                mysql = mysql + " and FSUBTABLE.[FCONTRACTORID]='" + SqlValue(btypeid) + "' ";
            if (ename != "")
                mysql = mysql + " and ET.fname like '%" + SqlValue(ename) + "%' ";

            // FDATE is turned into yyyy-mm-dd text and compared as strings, so bounds must use
            // that layout for string order to match date order; the end day is included.
            if (edate != "" || enddate != "")
            {
                mysql = mysql + " and CONVERT(varchar(10), FMASTERTABLE.FDATE,121)>='" + SqlValue(edate) + "' and CONVERT(varchar(10), FMASTERTABLE.FDATE,121)<='" + SqlValue(enddate) + "' ";
            }
            // Rows come from the entry join, so a bill with three lines yields three rows, and TOP
            // 100 counts these joined rows, not bills.
            string sql = @"SELECT top 100 [FMASTERTABLE].[FID]
                              ,[FMASTERTABLE].[FBILLNO]
                              ,[FMASTERTABLE].[FDATE]
                              ,[FMASTERTABLE].[FSUPPLIERNAME]
                              ,ET.[FNAME] 
                              FROM [dbo].[Frm_PtypeAgreement] AS FMASTERTABLE INNER JOIN[dbo].[Frm_PtypeAgreementEntry] AS FSUBTABLE ON FSUBTABLE.FID = FMASTERTABLE.FID INNER JOIN[dbo].[RT_GOODS] AS ET ON FSUBTABLE.FITEMID = ET.FITEMID WHERE 1=1 
                              " + mysql;

            dt = stock.Query(sql).Tables[0];

            return dt;
        }
        /// <summary>
        /// Trim is called on btypeid and date, so a null there throws; pass empty strings to skip a
        /// filter.
        /// </summary>
        public DataTable GetHttpBillindex(DbHelperSQL stock, string btypeid, string date,string endate)
        {
           DataTable dt = new DataTable();

            string mysql = "";
            if (btypeid.Trim() != "")
                mysql = " and FSUBTABLE.[FCONTRACTORID]='"+SqlValue(btypeid)+"' ";
           
            // Only the start date decides whether the range is added; endate is then used as
            // given.
            if (date.Trim() != "")
            {
                mysql = mysql +" and CONVERT(varchar(10), FMASTERTABLE.FDATE,121)>='"+SqlValue(date)+ "' and CONVERT(varchar(10), FMASTERTABLE.FDATE,121)<='" + SqlValue(endate) + "' ";
            }
            // Only header columns are selected but the join stays, so a bill repeats once per
            // entry line.
            string sql = @"SELECT top 100 [FMASTERTABLE].[FID]
                              ,[FMASTERTABLE].[FBILLNO]
                              ,[FMASTERTABLE].[FDATE]
                              ,[FMASTERTABLE].[FSUPPLIERNAME]
                              FROM [dbo].[Frm_PtypeAgreement] AS FMASTERTABLE INNER JOIN[dbo].[Frm_PtypeAgreementEntry] AS FSUBTABLE ON FSUBTABLE.FID = FMASTERTABLE.FID INNER JOIN[dbo].[RT_GOODS] AS ET ON FSUBTABLE.FITEMID = ET.FITEMID WHERE 1=1 
                              " + mysql;

            dt = stock.Query(sql).Tables[0];

            return dt;
        }
        //补全网上订单明细
        public DataTable GetHttpBillindexlist(DbHelperSQL stock,string billid)
        {
            DataTable dt = new DataTable();

            // Lines of disabled goods are dropped, a null FABCATEGORY reads as 0, and lines come
            // back in FENTRYID order.
            string sql = @"  SELECT FSUBTABLE.*,ET.[FFULLCODE],ET.[FFULLNAME], ET.[FSHORTCODE], ET.FCODE,CONVERT(int,ISNULL(ET.[FABCATEGORY],0)) AS FABCATEGORY  FROM [dbo].[Frm_PtypeAgreement] AS FMASTERTABLE INNER JOIN[dbo].[Frm_PtypeAgreementEntry] AS FSUBTABLE ON FSUBTABLE.FID = FMASTERTABLE.FID INNER JOIN[dbo].[RT_GOODS] AS ET ON FSUBTABLE.FITEMID = ET.FITEMID WHERE FMASTERTABLE.FID='" + SqlValue(billid) + "' AND ET.[FDISABLED]=0 ORDER BY FSUBTABLE.FENTRYID ASC";

            dt = stock.Query(sql).Tables[0];

            return dt;
        }

        public DataTable GetMoHuData(DbHelperSQL stock, string name)
        {
            DataTable dt = new DataTable();

            string mysql = "";
            // A blank name adds no WHERE, so 20 goods rows come back unfiltered.
            if (name.Trim() != "")
                mysql = " where [FGOODSNAME] like '%"+ SqlValue(name.Trim()) + "%' ";

            string sql = @"select top 20 FGOODSNO,FGOODSNAME,FSMALLTOBIG,FBARCODE,FSELLPRICE1,FPRICE,
                     FSPEC,FQUALITYPERIOD from RT_Goods  " + mysql;

            dt = stock.Query(sql).Tables[0];

            return dt;
        }

        public int deldata(DbHelperSQL stock,string billid)
        {
            int returnint = 0;

            // Sets 5 only on a bill still at 0 whose fbillno exceeds the FUSEID that TJ_FUseID
            // holds for the id under TJ_PARAMETER code FPtypeAgree and the current yyyymm (style
            // 112 cut to six characters). With no such counter row the comparison is unknown and
            // nothing changes.
            string sql = @"update Frm_PtypeAgreement set fissend=5 where fissend=0 and  FID='" + SqlValue(billid) + @"' and fbillno>
                        (select FUSEID from TJ_FUseID where FID=(select SVALUE from TJ_PARAMETER where SCODE='FPtypeAgree') and FYMD=(SELECT CONVERT(VARCHAR(6),GETDATE(),112)))";
            // A count of 0 means the bill failed one of the conditions.
            returnint = stock.ExecuteSql(sql);

            return returnint;
        }

        public int TingData(DbHelperSQL stock, string billid)
        {
            int returnint = 0;

            // Same conditions as deldata, but 0 becomes -1.
            string sql = @"update Frm_PtypeAgreement set fissend=-1 where fissend=0 and  FID='" + SqlValue(billid) + @"' and fbillno>
                        (select FUSEID from TJ_FUseID where  FID=(select SVALUE from TJ_PARAMETER where SCODE='FPtypeAgree') and FYMD=(SELECT CONVERT(VARCHAR(6),GETDATE(),112)))";
            returnint = stock.ExecuteSql(sql);

            return returnint;
        }

        public int QiData(DbHelperSQL stock, string billid)
        {
            int returnint = 0;

            // Turns -1 into 10, only while ftingstatus is 0, under the same bill-number check.
            string sql = @"update Frm_PtypeAgreement set fissend=10 where fissend=-1 and ftingstatus=0 and  FID='" + SqlValue(billid) + @"' and fbillno>
                        (select FUSEID from TJ_FUseID where FID=(select SVALUE from TJ_PARAMETER where SCODE='FPtypeAgree') and FYMD=(SELECT CONVERT(VARCHAR(6),GETDATE(),112)))";
            returnint = stock.ExecuteSql(sql);

            return returnint;
        }

        public DataTable GetbillindexAllData(DbHelperSQL stock, string billid)
        {
            DataTable dt = new DataTable();

          

            // An unknown id gives an empty table.
            string sql = @"SELECT  FMASTERTABLE.*  FROM [dbo].[Frm_PtypeAgreement] AS FMASTERTABLE  WHERE FMASTERTABLE.FID='" + SqlValue(billid) + "'";

            dt = stock.Query(sql).Tables[0];

            return dt;
        }
        public DataTable GetbillindexlistAllData(DbHelperSQL stock, string billid)
        {
            DataTable dt = new DataTable();

            // Unlike GetHttpBillindexlist there is no goods join, so lines of disabled goods are
            // kept.
            string sql = @"SELECT  FSUBTABLE.*  FROM [dbo].[Frm_PtypeAgreementEntry] AS FSUBTABLE  WHERE FSUBTABLE.FID='" + SqlValue(billid) + "' ORDER BY FSUBTABLE.FENTRYID ASC";

            dt = stock.Query(sql).Tables[0];

            return dt;
        }

	}
}
