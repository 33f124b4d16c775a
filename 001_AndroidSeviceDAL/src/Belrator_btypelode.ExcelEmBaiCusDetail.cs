/*
 * Builds a working table of rows for one bill and date range and returns it as a DataTable. Each
 * method first escapes the bill id and both dates, then uses the edition code to pick a filter
 * fragment. It drops the fixed-name table Belrator_ExcelTo when the helper reports it exists,
 * re-creates it with 67 columns, runs the insert text with the fragment appended, and reads back
 * every row. WGetExcelEmBaiCusDetailById and YGetExcelEmBaiCusDetailById use the same case lists,
 * SQL and columns. All database work goes through the DbHelperSQL instance passed in as stock.
 * Both methods share that one table, so each call replaces whatever an earlier call left there,
 * and two calls running at once against the same database would drop and fill the same table.
 */
using System;
using System.Data;
using System.Text;
using AndroidSevice.Model;
using AndroidSevice.DBUtility;
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_btypelode
    /// </summary>
    public partial class Belrator_btypelode
    {
        #region web自定义数据访问方法


        /// <summary>
        /// 以Bid日期明细导出良品入库单Excel表
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="EditionType"></param>
        /// <param name="billid"></param>
        /// <param name="stadate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        public DataTable WGetExcelEmBaiCusDetailById(Maticsoft.DBUtility.DbHelperSQL stock, string EditionType, string billid, string stadate, string enddate)
        {
            // The three caller values are passed through EscapeSqlLiteral before string.Format
            // places them between single quotes in the fragments below. The order matters:
            // escaping after formatting would also touch the quotes the fragments add themselves.
            // EditionType is not escaped because it is only compared against the case labels and
            // never copied into SQL.
            billid = EscapeSqlLiteral(billid);
            stadate = EscapeSqlLiteral(stadate);
            enddate = EscapeSqlLiteral(enddate);
            // Starts empty and stays empty when no case label matches. In that case the insert
            // text later ends right after its column list, with no filter appended.
            string wheresql = "";
            // Matching is exact, ordinal and case-sensitive, so "cpw_1501" or a trailing space
            // falls to default. A null EditionType also goes to default, because a C# string
            // switch with no null case sends null there. The labels form four groups, and each
            // group writes one fragment built from a different source table and date column.
            switch (EditionType)
            {
                // First group, filtered on Belrator_barcodeinstore by Billcode and a Cportindate
                // range. Example: EditionType "CPW_1501", billid "A1", stadate S, enddate E gives
                // "and Belrator_barcodeinstore.Billcode = 'A1' and
                // (Belrator_barcodeinstore.Cportindate BETWEEN 'S' and 'E')". BETWEEN includes
                // both ends of the range.
                case "CPW_1501":
                case "CPW_1506":
                case "CPW_1510":
                case "CPW_1514":
                case "CPW_1518":
                case "CPW_1522":
                case "CPW_1526":
                case "CPW_1530":
                case "CPW_1534":
                case "CPW_1538":
                case "CPW_1542":
                case "CPW_1546":
                case "CPW_1585":
                case "CPW_1589":
                case "CPW_1569":
                case "CPW_1573":
                case "CPW_1577":
                case "CPW_1561":
                case "CPW_1565":
                case "CPW_1613":
                case "CPW_1551":
                case "CPW_1558":
                case "CPW_1555":
                case "CPW_1593":
                case "CPW_1622":
                    // Every fragment opens with "and" or "And" and is copied unchanged onto the
                    // end of the insert text, so its leading keyword and spacing are part of the
                    // SQL that runs.
                    wheresql = string.Format(@"and Belrator_barcodeinstore.Billcode = '{0}' and (Belrator_barcodeinstore.Cportindate BETWEEN '{1}' and '{2}')", billid, stadate, enddate);
                    break;
                // Second group, filtered on Belrator_barcodeinventorydetail by Inventorybill and
                // an outdate range. The suffix decides the group: "CPW_1612" lands here, while
                // "CPW_1612_1A" is listed in the fourth group and gets a date-only filter.
                case "CPW_1568":
                case "CPW_1572":
                case "CPW_1576":
                case "CPW_1580":
                case "CPW_1584":
                case "CPW_1560":
                case "CPW_1564":
                case "CPW_1612":
                    wheresql = string.Format(@"And Belrator_barcodeinventorydetail.Inventorybill = '{0}' and (Belrator_barcodeinventorydetail.outdate BETWEEN '{1}' and '{2}')", billid, stadate, enddate);
                    break;
                // Third group, filtered on Belrator_barcodeoutstore by outcode and a Coutstoredate
                // range. Plain and suffixed codes can split across groups. For example, "CPW_1538"
                // is in the first group but "CPW_1538_1A" is here, so a new code must be added to
                // the exact group whose table it needs.
                case "CPW_1610":
                case "CPW_1538_1A":
                case "CPW_1580_1A":
                case "CPW_1611":
                case "CPW_1539":
                case "CPW_1573_1A":
                case "CPW_1547":
                case "CPW_1547_1A":
                case "CPW_1549":
                case "CPW_1549_1A":
                case "CPW_1550":
                case "CPW_1550_1A":
                case "CPW_1552":
                case "CPW_1552_1A":
                case "CPW_1553":
                case "CPW_1553_1A":
                case "CPW_1600":
                case "CPW_1600_1A":
                case "CPW_1603":
                case "CPW_1603_1A":
                case "CPW_1604":
                case "CPW_1604_1A":
                case "CPW_1554":
                case "CPW_1554_1A":
                case "CPW_1556":
                case "CPW_1556_1A":
                case "CPW_1559":
                case "CPW_1559_1A":
                case "CPW_1561_1A":
                case "CPW_1563":
                case "CPW_1563_1A":
                case "CPW_1565_1A":
                case "CPW_1534_1A":
                case "CPW_1567":
                case "CPW_1567_1A":
                case "CPW_1598":
                case "CPW_1598_1A":
                case "CPW_1542_1A":
                case "CPW_1568_1A":
                case "CPW_1569_1A":
                case "CPW_1571":
                case "CPW_1571_1A":
                case "CPW_1575":
                case "CPW_1575_1A":
                case "CPW_1577_1A":
                case "CPW_1579":
                case "CPW_1579_1A":
                case "CPW_1581_1A":
                case "CPW_1583":
                case "CPW_1583_1A":
                case "CPW_1588":
                case "CPW_1588_1A":
                case "CPW_1323":
                    // Same shape as the first group: the bill id is compared for equality and the
                    // two dates bound an inclusive BETWEEN, here on the outstore columns.
                    wheresql = string.Format(@"and Belrator_barcodeoutstore.outcode = '{0}' and (Belrator_barcodeoutstore.Coutstoredate BETWEEN '{1}' and '{2}')", billid, stadate, enddate);
                    break;
                // Fourth group, filtered only by a Cversion range on Belrator_barcodecutever.
                // Labels that end in _Test or _Test_Belrator_drptest are ordinary string labels
                // and match only when the full text is identical.
                case "CPW_1610_1A":
                case "CPW_1611_1A":
                case "CPW_1536":
                case "CPW_1536_1A":
                case "CPW_1546_1A":
                case "CPW_1550_4A":
                case "CPW_1552_4A":
                case "CPW_1553_2A":
                case "CPW_1593_1A":
                case "CPW_1600_3A":
                case "CPW_1603_3A":
                case "CPW_1604_2A":
                case "CPW_1554_1A_Test":
                case "CPW_1554_1A_Test_Belrator_drptest":
                case "CPW_1612_1A":
                case "CPW_1620":
                case "CPW_1620_1A":
                case "CPW_1621":
                case "CPW_1622_1A":
                case "CPW_1623":
                case "CPW_1623_1A":
                case "CPW_1624":
                case "CPW_1624_1A":
                case "CPW_1623_Test_Belrator_drptest":
                case "CPW_1623_1A_Test_Belrator_drptest":
                    // billid is still passed as argument {0}, but the format string holds only {1}
                    // and {2}, and string.Format allows unused arguments. Example: EditionType
                    // "CPW_1623" with billid "X" gives "and (Belrator_barcodecutever.Cversion
                    // BETWEEN 'S' and 'E')", and 'X' appears nowhere in it.
                    wheresql = string.Format(@"and (Belrator_barcodecutever.Cversion BETWEEN '{1}' and '{2}')", billid, stadate, enddate);
                    break;
                // Unknown codes end up here without an error. The method still drops, re-creates
                // and fills the table, just with no filter text.
                default:
                    break;
            }
            // The builder is replaced with a new one before each statement, so text from one
            // statement never carries into the next.
            StringBuilder strSql = new StringBuilder();
            string dropSql = "drop TABLE Belrator_ExcelTo";
            // The drop below runs only when this call returns exactly "Belrator_ExcelTo". Any
            // other return value, including a different letter case, skips the drop.
            string sqlname = stock.sqltoname("Belrator_ExcelTo", 0);
            // The drop has to come before the create, because SQL Server's CREATE TABLE fails when
            // a table of that name already exists.
            if (sqlname == "Belrator_ExcelTo")
            {
                strSql = new StringBuilder();
                strSql.Append(dropSql);
                stock.ExecuteSql(strSql.ToString());
            }
            // Defines 67 columns. Five are NOT NULL (id, orderid, pdnumber, pdnCodeNum, number).
            // Four are dates (Cversion, CportInDate and testTime as smalldatetime, Cportindate1 as
            // DateTime). All the rest are nvarchar(510), so numeric-looking test values are stored
            // as text. The last column has no trailing comma before the closing parenthesis.
            strSql = new StringBuilder();
            strSql.Append("create TABLE Belrator_ExcelTo(");
            strSql.Append("id  [bigint] NOT NULL /* id */,");
            strSql.Append("orderid  [bigint] NOT NULL /* 生产订单 */,");
            strSql.Append("SiemensNumber  [nvarchar](510) NULL /* 西门子单号 */,");
            strSql.Append("pdnumber [int] NOT NULL /* 盆点位 */,");
            strSql.Append("pdnCodeNum [int] NOT NULL /* 盆点品号 */,");
            strSql.Append("opticalfiber  [nvarchar](510) NULL /* 光纤类型 */,");
            strSql.Append("ProviderName  [nvarchar](510) NULL /* 线缆类型 */,");
            strSql.Append("Cversion  [smalldatetime] NULL /* 生产日期 */,");
            strSql.Append("length  [nvarchar](510) NULL /* 长度 */,");
            strSql.Append("Remark1  [nvarchar](510) NULL /* remark1 */,");
            strSql.Append("remark2  [nvarchar](510) NULL /* 备注2 */,");
            strSql.Append("CportInDate  [smalldatetime] NULL /* 入库时间 */,");
            strSql.Append("Remark   [nvarchar](510) NULL /* 备注 */,");
            strSql.Append("FromPosition   [nvarchar](510) NULL /* 起始位置 */,");
            strSql.Append("ToPosition   [nvarchar](510) NULL /* 结束位置 */,");
            strSql.Append("Position   [nvarchar](510) NULL /* position */,");
            strSql.Append("number [int] NOT NULL /* 产品型号 */,");
            strSql.Append("Cportindate1  [DateTime] NULL /* Cportindate1 */,");
            strSql.Append("Operator  [nvarchar](510) NULL /* 操作员 */,");
            strSql.Append("wl  [nvarchar](510) NULL /* wl */,");
            strSql.Append("DrumIn  [nvarchar](510) NULL /* DrumIn */,");
            strSql.Append("demID  [nvarchar](510) NULL /* demID */,");
            strSql.Append("testType  [nvarchar](510) NULL /* testType */,");
            strSql.Append("testNumber  [nvarchar](510) NULL /* testNumber */,");
            strSql.Append("demLen  [nvarchar](510) NULL /* demLen */,");
            strSql.Append("testFiber  [nvarchar](510) NULL /* testFiber */,");
            strSql.Append("testCable  [nvarchar](510) NULL /* testCable */,");
            strSql.Append("testTime  [smalldatetime] NULL /* testTime */,");
            strSql.Append("PackageStatus  [nvarchar](510) NULL /* PackageStatus */,");
            strSql.Append("DrumStatus  [nvarchar](510) NULL /* DrumStatus */,");
            strSql.Append("InputStatus  [nvarchar](510) NULL /* InputStatus */,");
            strSql.Append("FiberAttenuation  [nvarchar](510) NULL /* FiberAttenuation */,");
            strSql.Append("WavelengthAttenuation  [nvarchar](510) NULL /* WavelengthAttenuation */,");
            strSql.Append("Temperature  [nvarchar](510) NULL /* Temperature */,");
            strSql.Append("PMD  [nvarchar](510) NULL /* PMD */,");
            strSql.Append("CD  [nvarchar](510) NULL /* CD */,");
            strSql.Append("ReturnLoss  [nvarchar](510) NULL /* ReturnLoss */,");
            strSql.Append("NA  [nvarchar](510) NULL /* NA */,");
            strSql.Append("MFD  [nvarchar](510) NULL /* MFD */,");
            strSql.Append("CableDiameter  [nvarchar](510) NULL /* CableDiameter */,");
            strSql.Append("Tension  [nvarchar](510) NULL /* Tension */,");
            strSql.Append("TensionAttenuation  [nvarchar](510) NULL /* TensionAttenuation */,");
            strSql.Append("CompressAttenuation  [nvarchar](510) NULL /* CompressAttenuation */,");
            strSql.Append("TensionTime  [nvarchar](510) NULL /* TensionTime */,");
            strSql.Append("CompressTime  [nvarchar](510) NULL /* CompressTime */,");
            strSql.Append("Tensile  [nvarchar](510) NULL /* Tensile */,");
            strSql.Append("WholeDistance  [nvarchar](510) NULL /* WholeDistance */,");
            strSql.Append("TensionResult  [nvarchar](510) NULL /* TensionResult */,");
            strSql.Append("TensionAttenuationSource  [nvarchar](510) NULL /* TensionAttenuationSource */,");
            strSql.Append("CompressAttenuationSource  [nvarchar](510) NULL /* CompressAttenuationSource */,");
            strSql.Append("HighTemperature  [nvarchar](510) NULL /* HighTemperature */,");
            strSql.Append("LowTemperature  [nvarchar](510) NULL /* LowTemperature */,");
            strSql.Append("PMDMax  [nvarchar](510) NULL /* PMDMax */,");
            strSql.Append("CDMax  [nvarchar](510) NULL /* CDMax */,");
            strSql.Append("ReturnLossMax  [nvarchar](510) NULL /* ReturnLossMax */,");
            strSql.Append("ReturnLossMin  [nvarchar](510) NULL /* ReturnLossMin */,");
            strSql.Append("NAMax  [nvarchar](510) NULL /* NAMax */,");
            strSql.Append("NAMin  [nvarchar](510) NULL /* NAMin */,");
            strSql.Append("MFDMax  [nvarchar](510) NULL /* MFDMax */,");
            strSql.Append("MFDMin  [nvarchar](510) NULL /* MFDMin */,");
            strSql.Append("CableDiameterMax  [nvarchar](510) NULL /* CableDiameterMax */,");
            strSql.Append("CableDiameterMin  [nvarchar](510) NULL /* CableDiameterMin */,");
            strSql.Append("TensionSource  [nvarchar](510) NULL /* TensionSource */,");
            strSql.Append("BadLength  [nvarchar](510) NULL /* BadLength */,");
            strSql.Append("BadLengthPer  [nvarchar](510) NULL /* BadLengthPer */,");
            strSql.Append("tlst1  [nvarchar](510) NULL /* 特性1 */,");
            strSql.Append("tlst2  [nvarchar](510) NULL /* 特性2 */");
            strSql.Append(")");
            // The table is created through ExecuteSql, so the table exists before the insert text
            // below runs. The result of the call is not used.
            stock.ExecuteSql(strSql.ToString());
            string insertSql = "";
            // The column list names 65 of the 67 columns and leaves out remark2 and tlst2, so
            // those two stay NULL in any inserted row. All five NOT NULL columns are in the list.
            // The chosen fragment is joined straight after the closing parenthesis and its
            // separating space.
            insertSql = @"insert into Belrator_ExcelTo (id,orderid,SiemensNumber,PdNumber,Pdncodenum,opticalfiber,ProviderName,Cversion,Length,Remark1,CportInDate,Remark,FromPosition,ToPosition,Position,Number,Cportindate1,Operator,wl,DrumIn,demID,testType,testNumber,demLen,testFiber,testCable,testTime,PackageStatus,DrumStatus,InputStatus,FiberAttenuation,WavelengthAttenuation,Temperature,PMD,CD,ReturnLoss,NA,MFD,CableDiameter,Tension,TensionAttenuation,CompressAttenuation,TensionTime,CompressTime,Tensile,WholeDistance,TensionResult,TensionAttenuationSource,CompressAttenuationSource,HighTemperature,LowTemperature,PMDMax,CDMax,ReturnLossMax,ReturnLossMin,NAMax,NAMin,MFDMax,MFDMin,CableDiameterMax,CableDiameterMin,TensionSource,BadLength,BadLengthPer,tlst1) " + wheresql;
            // The insert text is run through Query rather than ExecuteSql, and the returned value
            // is not used.
            stock.Query(insertSql);
            string selectsql  = @"SELECT * FROM Belrator_ExcelTo";
            // Returns the first table of the DataSet that Query returns for the select. That table
            // holds every row now in Belrator_ExcelTo, in whatever order the server gives back,
            // since there is no ORDER BY.
            return stock.Query(selectsql.ToString()).Tables[0];
        }


        /// <summary>
        /// 以Bid日期明细导出良品入库单Excel表
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="EditionType"></param>
        /// <param name="billid"></param>
        /// <param name="stadate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        public DataTable YGetExcelEmBaiCusDetailById(Maticsoft.DBUtility.DbHelperSQL stock, string EditionType, string billid, string stadate, string enddate)
        {
            // Same steps as WGetExcelEmBaiCusDetailById: escaping, fragment choice, drop, create,
            // insert and read-back. A change made to one method's case lists or columns has to be
            // made to the other as well, or the same EditionType would give different tables.
            billid = EscapeSqlLiteral(billid);
            stadate = EscapeSqlLiteral(stadate);
            enddate = EscapeSqlLiteral(enddate);
            // Empty unless a case label below matches. An unmatched or null code leaves the insert
            // text without any filter.
            string wheresql = "";
            // Exact, case-sensitive comparison. The four groups choose between instore,
            // inventorydetail, outstore and cutever filters, and only the cutever group ignores
            // billid.
            switch (EditionType)
            {
                case "CPW_1501":
                case "CPW_1506":
                case "CPW_1510":
                case "CPW_1514":
                case "CPW_1518":
                case "CPW_1522":
                case "CPW_1526":
                case "CPW_1530":
                case "CPW_1534":
                case "CPW_1538":
                case "CPW_1542":
                case "CPW_1546":
                case "CPW_1585":
                case "CPW_1589":
                case "CPW_1569":
                case "CPW_1573":
                case "CPW_1577":
                case "CPW_1561":
                case "CPW_1565":
                case "CPW_1613":
                case "CPW_1551":
                case "CPW_1558":
                case "CPW_1555":
                case "CPW_1593":
                case "CPW_1622":
                    // Instore filter: the escaped billid is compared to Billcode, and Cportindate
                    // must fall within the inclusive stadate-to-enddate range.
                    wheresql = string.Format(@"and Belrator_barcodeinstore.Billcode = '{0}' and (Belrator_barcodeinstore.Cportindate BETWEEN '{1}' and '{2}')", billid, stadate, enddate);
                    break;
                case "CPW_1568":
                case "CPW_1572":
                case "CPW_1576":
                case "CPW_1580":
                case "CPW_1584":
                case "CPW_1560":
                case "CPW_1564":
                case "CPW_1612":
                    // Inventorydetail filter, comparing Inventorybill and bounding outdate.
                    // "CPW_1612" uses this filter, while "CPW_1612_1A" falls in the date-only
                    // group further down.
                    wheresql = string.Format(@"And Belrator_barcodeinventorydetail.Inventorybill = '{0}' and (Belrator_barcodeinventorydetail.outdate BETWEEN '{1}' and '{2}')", billid, stadate, enddate);
                    break;
                case "CPW_1610":
                case "CPW_1538_1A":
                case "CPW_1580_1A":
                case "CPW_1611":
                case "CPW_1539":
                case "CPW_1573_1A":
                case "CPW_1547":
                case "CPW_1547_1A":
                case "CPW_1549":
                case "CPW_1549_1A":
                case "CPW_1550":
                case "CPW_1550_1A":
                case "CPW_1552":
                case "CPW_1552_1A":
                case "CPW_1553":
                case "CPW_1553_1A":
                case "CPW_1600":
                case "CPW_1600_1A":
                case "CPW_1603":
                case "CPW_1603_1A":
                case "CPW_1604":
                case "CPW_1604_1A":
                case "CPW_1554":
                case "CPW_1554_1A":
                case "CPW_1556":
                case "CPW_1556_1A":
                case "CPW_1559":
                case "CPW_1559_1A":
                case "CPW_1561_1A":
                case "CPW_1563":
                case "CPW_1563_1A":
                case "CPW_1565_1A":
                case "CPW_1534_1A":
                case "CPW_1567":
                case "CPW_1567_1A":
                case "CPW_1598":
                case "CPW_1598_1A":
                case "CPW_1542_1A":
                case "CPW_1568_1A":
                case "CPW_1569_1A":
                case "CPW_1571":
                case "CPW_1571_1A":
                case "CPW_1575":
                case "CPW_1575_1A":
                case "CPW_1577_1A":
                case "CPW_1579":
                case "CPW_1579_1A":
                case "CPW_1581_1A":
                case "CPW_1583":
                case "CPW_1583_1A":
                case "CPW_1588":
                case "CPW_1588_1A":
                case "CPW_1323":
                    // Outstore filter, comparing outcode and bounding Coutstoredate. It serves
                    // both plain codes such as "CPW_1547" and their "_1A" forms.
                    wheresql = string.Format(@"and Belrator_barcodeoutstore.outcode = '{0}' and (Belrator_barcodeoutstore.Coutstoredate BETWEEN '{1}' and '{2}')", billid, stadate, enddate);
                    break;
                case "CPW_1610_1A":
                case "CPW_1611_1A":
                case "CPW_1536":
                case "CPW_1536_1A":
                case "CPW_1546_1A":
                case "CPW_1550_4A":
                case "CPW_1552_4A":
                case "CPW_1553_2A":
                case "CPW_1593_1A":
                case "CPW_1600_3A":
                case "CPW_1603_3A":
                case "CPW_1604_2A":
                case "CPW_1554_1A_Test":
                case "CPW_1554_1A_Test_Belrator_drptest":
                case "CPW_1612_1A":
                case "CPW_1620":
                case "CPW_1620_1A":
                case "CPW_1621":
                case "CPW_1622_1A":
                case "CPW_1623":
                case "CPW_1623_1A":
                case "CPW_1624":
                case "CPW_1624_1A":
                case "CPW_1623_Test_Belrator_drptest":
                case "CPW_1623_1A_Test_Belrator_drptest":
                    // billid is supplied but never placed, because the format string has no {0}.
                    // Only the Cversion range filters this group.
                    wheresql = string.Format(@"and (Belrator_barcodecutever.Cversion BETWEEN '{1}' and '{2}')", billid, stadate, enddate);
                    break;
                default:
                    break;
            }
            StringBuilder strSql = new StringBuilder();
            string dropSql = "drop TABLE Belrator_ExcelTo";
            // A return value equal to "Belrator_ExcelTo" triggers the drop. Anything else leaves
            // any existing table in place, and the create below would then meet a table of the
            // same name.
            string sqlname = stock.sqltoname("Belrator_ExcelTo", 0);
            if (sqlname == "Belrator_ExcelTo")
            {
                strSql = new StringBuilder();
                strSql.Append(dropSql);
                stock.ExecuteSql(strSql.ToString());
            }
            strSql = new StringBuilder();
            // The same 67-column layout as the first method, with the same five NOT NULL columns,
            // so rows built by either method have identical columns.
            strSql.Append("create TABLE Belrator_ExcelTo(");
            strSql.Append("id  [bigint] NOT NULL /* id */,");
            strSql.Append("orderid  [bigint] NOT NULL /* 生产订单 */,");
            strSql.Append("SiemensNumber  [nvarchar](510) NULL /* 西门子单号 */,");
            strSql.Append("pdnumber [int] NOT NULL /* 盆点位 */,");
            strSql.Append("pdnCodeNum [int] NOT NULL /* 盆点品号 */,");
            strSql.Append("opticalfiber  [nvarchar](510) NULL /* 光纤类型 */,");
            strSql.Append("ProviderName  [nvarchar](510) NULL /* 线缆类型 */,");
            strSql.Append("Cversion  [smalldatetime] NULL /* 生产日期 */,");
            strSql.Append("length  [nvarchar](510) NULL /* 长度 */,");
            strSql.Append("Remark1  [nvarchar](510) NULL /* remark1 */,");
            strSql.Append("remark2  [nvarchar](510) NULL /* 备注2 */,");
            strSql.Append("CportInDate  [smalldatetime] NULL /* 入库时间 */,");
            strSql.Append("Remark   [nvarchar](510) NULL /* 备注 */,");
            strSql.Append("FromPosition   [nvarchar](510) NULL /* 起始位置 */,");
            strSql.Append("ToPosition   [nvarchar](510) NULL /* 结束位置 */,");
            strSql.Append("Position   [nvarchar](510) NULL /* position */,");
            strSql.Append("number [int] NOT NULL /* 产品型号 */,");
            strSql.Append("Cportindate1  [DateTime] NULL /* Cportindate1 */,");
            strSql.Append("Operator  [nvarchar](510) NULL /* 操作员 */,");
            strSql.Append("wl  [nvarchar](510) NULL /* wl */,");
            strSql.Append("DrumIn  [nvarchar](510) NULL /* DrumIn */,");
            strSql.Append("demID  [nvarchar](510) NULL /* demID */,");
            strSql.Append("testType  [nvarchar](510) NULL /* testType */,");
            strSql.Append("testNumber  [nvarchar](510) NULL /* testNumber */,");
            strSql.Append("demLen  [nvarchar](510) NULL /* demLen */,");
            strSql.Append("testFiber  [nvarchar](510) NULL /* testFiber */,");
            strSql.Append("testCable  [nvarchar](510) NULL /* testCable */,");
            strSql.Append("testTime  [smalldatetime] NULL /* testTime */,");
            strSql.Append("PackageStatus  [nvarchar](510) NULL /* PackageStatus */,");
            strSql.Append("DrumStatus  [nvarchar](510) NULL /* DrumStatus */,");
            strSql.Append("InputStatus  [nvarchar](510) NULL /* InputStatus */,");
            strSql.Append("FiberAttenuation  [nvarchar](510) NULL /* FiberAttenuation */,");
            strSql.Append("WavelengthAttenuation  [nvarchar](510) NULL /* WavelengthAttenuation */,");
            strSql.Append("Temperature  [nvarchar](510) NULL /* Temperature */,");
            strSql.Append("PMD  [nvarchar](510) NULL /* PMD */,");
            strSql.Append("CD  [nvarchar](510) NULL /* CD */,");
            strSql.Append("ReturnLoss  [nvarchar](510) NULL /* ReturnLoss */,");
            strSql.Append("NA  [nvarchar](510) NULL /* NA */,");
            strSql.Append("MFD  [nvarchar](510) NULL /* MFD */,");
            strSql.Append("CableDiameter  [nvarchar](510) NULL /* CableDiameter */,");
            strSql.Append("Tension  [nvarchar](510) NULL /* Tension */,");
            strSql.Append("TensionAttenuation  [nvarchar](510) NULL /* TensionAttenuation */,");
            strSql.Append("CompressAttenuation  [nvarchar](510) NULL /* CompressAttenuation */,");
            strSql.Append("TensionTime  [nvarchar](510) NULL /* TensionTime */,");
            strSql.Append("CompressTime  [nvarchar](510) NULL /* CompressTime */,");
            strSql.Append("Tensile  [nvarchar](510) NULL /* Tensile */,");
            strSql.Append("WholeDistance  [nvarchar](510) NULL /* WholeDistance */,");
            strSql.Append("TensionResult  [nvarchar](510) NULL /* TensionResult */,");
            strSql.Append("TensionAttenuationSource  [nvarchar](510) NULL /* TensionAttenuationSource */,");
            strSql.Append("CompressAttenuationSource  [nvarchar](510) NULL /* CompressAttenuationSource */,");
            strSql.Append("HighTemperature  [nvarchar](510) NULL /* HighTemperature */,");
            strSql.Append("LowTemperature  [nvarchar](510) NULL /* LowTemperature */,");
            strSql.Append("PMDMax  [nvarchar](510) NULL /* PMDMax */,");
            strSql.Append("CDMax  [nvarchar](510) NULL /* CDMax */,");
            strSql.Append("ReturnLossMax  [nvarchar](510) NULL /* ReturnLossMax */,");
            strSql.Append("ReturnLossMin  [nvarchar](510) NULL /* ReturnLossMin */,");
            strSql.Append("NAMax  [nvarchar](510) NULL /* NAMax */,");
            strSql.Append("NAMin  [nvarchar](510) NULL /* NAMin */,");
            strSql.Append("MFDMax  [nvarchar](510) NULL /* MFDMax */,");
            strSql.Append("MFDMin  [nvarchar](510) NULL /* MFDMin */,");
            strSql.Append("CableDiameterMax  [nvarchar](510) NULL /* CableDiameterMax */,");
            strSql.Append("CableDiameterMin  [nvarchar](510) NULL /* CableDiameterMin */,");
            strSql.Append("TensionSource  [nvarchar](510) NULL /* TensionSource */,");
            strSql.Append("BadLength  [nvarchar](510) NULL /* BadLength */,");
            strSql.Append("BadLengthPer  [nvarchar](510) NULL /* BadLengthPer */,");
            strSql.Append("tlst1  [nvarchar](510) NULL /* 特性1 */,");
            strSql.Append("tlst2  [nvarchar](510) NULL /* 特性2 */");
            strSql.Append(")");
            stock.ExecuteSql(strSql.ToString());
            string insertSql = "";
            // The same 65-column list without remark2 and tlst2, followed directly by the fragment
            // chosen above.
            insertSql = @"insert into Belrator_ExcelTo (id,orderid,SiemensNumber,PdNumber,Pdncodenum,opticalfiber,ProviderName,Cversion,Length,Remark1,CportInDate,Remark,FromPosition,ToPosition,Position,Number,Cportindate1,Operator,wl,DrumIn,demID,testType,testNumber,demLen,testFiber,testCable,testTime,PackageStatus,DrumStatus,InputStatus,FiberAttenuation,WavelengthAttenuation,Temperature,PMD,CD,ReturnLoss,NA,MFD,CableDiameter,Tension,TensionAttenuation,CompressAttenuation,TensionTime,CompressTime,Tensile,WholeDistance,TensionResult,TensionAttenuationSource,CompressAttenuationSource,HighTemperature,LowTemperature,PMDMax,CDMax,ReturnLossMax,ReturnLossMin,NAMax,NAMin,MFDMax,MFDMin,CableDiameterMax,CableDiameterMin,TensionSource,BadLength,BadLengthPer,tlst1) " + wheresql;
            stock.Query(insertSql);
            string selectsql = @"SELECT * FROM Belrator_ExcelTo";
            // Reads every row back from the shared table and returns the first DataTable of the
            // result. The returned rows are those present when this select runs.
            return stock.Query(selectsql.ToString()).Tables[0];
        }

        #endregion
    }
}
