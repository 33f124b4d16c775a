/*
 * Builds a SQL Server schema through a DbHelperSQL and passes chosen tables on to SQLiteFill. Two
 * setup methods send fixed CREATE TABLE and CREATE VIEW statements one at a time, reuse one
 * StringBuilder, and return false at the first negative result from ExecuteSql. Views read tables
 * and views created before them, so the statement order matters. The copy method always handles
 * Belrator_Handbillssum_Import first, then picks further groups of tables by flags in a bool
 * array, and stops with false at the first fill that fails.
 */
namespace AndroidSevice.DAL.财贸 {
    using System.Data.SqlClient;
    using System.Text;
    
    
    /// <summary>
    /// Holds only static methods and no state; each method takes the DbHelperSQL it runs against,
    /// so the caller decides which database is touched.
    /// </summary>
    public class CMBV111PLUSPLUS {
        
        /// <summary>
        /// Creates Belrator_PriceType, with an identity key and seven varchar(200) columns, then
        /// Belrator_PriceType_S, which has no key and ten varchar(8) columns. It returns true only
        /// when both statements give a non-negative result; if the first fails, the second is never
        /// sent.
        /// </summary>
        public static bool Belrator_PriceType_CMBV111(Maticsoft.DBUtility.DbHelperSQL stock) {
            int cmdstate=-1;
            bool ret = false;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("CREATE TABLE Belrator_PriceType(\r\n");
            strSql.Append("id int IDENTITY(1,1) NOT NULL primary key,\r\n");
            strSql.Append("Belrator_FstComment varchar(200),\r\n");
            strSql.Append("Belrator_SndComment varchar(200),\r\n");
            strSql.Append("Belrator_TrdComment varchar(200),\r\n");
            strSql.Append("Belrator_ForComment varchar(200),\r\n");
            strSql.Append("Belrator_FifComment varchar(200),\r\n");
            strSql.Append("Belrator_SixComment varchar(200),\r\n");
            strSql.Append("Belrator_SeventhComment varchar(200),\r\n");
            strSql.Append(" )");
            cmdstate = stock.ExecuteSql(strSql.ToString());
            // A negative result ends the method with false; nothing already executed is undone
            // here, so a partly built schema can remain and a later run would meet tables that
            // already exist.
            if (cmdstate < 0) { return ret; }
            // Setting Length to 0 empties the builder, so the next statement starts fresh instead
            // of being appended to the previous one.
            strSql.Length = 0;
            strSql.Append("  CREATE TABLE Belrator_PriceType_S(\r\n");
            strSql.Append("Belrator_FstComment varchar(8),\r\n");
            strSql.Append("Belrator_SndComment varchar(8),\r\n");
            strSql.Append("Belrator_TrdComment varchar(8),\r\n");
            strSql.Append("Belrator_ForComment varchar(8),\r\n");
            strSql.Append("Belrator_FifComment varchar(8),\r\n");
            strSql.Append("Belrator_SixComment varchar(8),\r\n");
            strSql.Append("Belrator_SeventhComment varchar(8),\r\n");
            strSql.Append("Belrator_Eighth varchar(8),\r\n");
            strSql.Append("Belrator_Ninth varchar(8),\r\n");
            strSql.Append("Belrator_Tenth varchar(8)\r\n");
            strSql.Append(" )");
            cmdstate = stock.ExecuteSql(strSql.ToString());
            if (cmdstate < 0) { return ret; }
            return true;
        }
        
        /// <summary>
        /// Sends fifteen statements in order, seven tables and then eight views, and returns true
        /// only if every one gives a non-negative result. The first failure stops the sequence, so
        /// later tables and views are not created.
        /// </summary>
        public static bool Belrator_BasicInfoData_CMBV111(Maticsoft.DBUtility.DbHelperSQL stock) {
            int cmdstate=-1;
            bool ret = false;
            StringBuilder strSql = new StringBuilder();
            // Belrator_UnitsDic pairs Contents with Memo; the class views below join on Contents
            // and report Memo, while vw_Belrator_Solds joins the other way.
            strSql.Append("create table Belrator_UnitsDic(\r\n");
            strSql.Append("id int IDENTITY(1,1) NOT NULL primary key,\r\n");
            strSql.Append("Contents varchar(20),\r\n");
            strSql.Append("Memo varchar(20),\r\n");
            strSql.Append("charu_time varchar(20),\r\n");
            strSql.Append("ComeFrom varchar(255)\r\n");
            strSql.Append(" )");
            cmdstate = stock.ExecuteSql(strSql.ToString());
            if (cmdstate < 0) { return ret; }
            strSql.Length = 0;
            // Belrator_HandbillssumPauP and the PauPY table after it share uuid, xbdname, the two
            // name columns and five float prices; only PauP has the six beizhu columns.
            strSql.Append("create table Belrator_HandbillssumPauP(\r\n");
            strSql.Append("id int IDENTITY(1,1) NOT NULL primary key,\r\n");
            strSql.Append("uuid varchar(20),\r\n");
            strSql.Append("xbdname varchar(40),\r\n");
            strSql.Append("beizhu1 varchar(40),\r\n");
            strSql.Append("beizhu2 varchar(40),\r\n");
            strSql.Append("beizhu3 varchar(40),\r\n");
            strSql.Append("beizhu4 varchar(40),\r\n");
            strSql.Append("beizhu5 varchar(40),\r\n");
            strSql.Append("beizhu6 varchar(40),\r\n");
            strSql.Append("Price float,\r\n");
            strSql.Append("Price1 float,\r\n");
            strSql.Append("Price2 float,\r\n");
            strSql.Append("Price3 float,\r\n");
            strSql.Append("Price4 float,\r\n");
            strSql.Append("Thesamecommentsname1 varchar(20),\r\n");
            strSql.Append("Thesamecommentsname2 varchar(20)\r\n"+
            " )");
            cmdstate = stock.ExecuteSql(strSql.ToString());
            if (cmdstate < 0) { return ret; }
            strSql.Length = 0;
            strSql.Append("create table Belrator_HandbillssumPauPY(\r\n");
            strSql.Append("id int IDENTITY(1,1) NOT NULL primary key,\r\n");
            strSql.Append("uuid varchar(20),\r\n");
            strSql.Append("xbdname varchar(40),\r\n");
            strSql.Append("Thesamecommentsname1 varchar(20),\r\n");
            strSql.Append("Thesamecommentsname2 varchar(20),\r\n");
                strSql.Append("Price float,\r\n");
             strSql.Append("Price1 float,\r\n");
                   strSql.Append("Price2 float,\r\n");
                strSql.Append("Price3 float,\r\n");
            strSql.Append("Price4 float\r\n"+
            " )");
            cmdstate = stock.ExecuteSql(strSql.ToString());
            if (cmdstate < 0) { return ret; }
            strSql.Length = 0;
            strSql.Append("create table Belrator_Handbillssum(\r\n");
            strSql.Append("id int IDENTITY(1,1) NOT NULL primary key,\r\n");
            strSql.Append("xbdname varchar(40),\r\n");
            strSql.Append("Details varchar(20),\r\n");
            strSql.Append("Imeino varchar(20),\r\n");
            strSql.Append("countno varchar(20),\r\n");
            strSql.Append("Thesamecommentsname1 varchar(20),\r\n");
            strSql.Append("Thesamecommentsname2 varchar(20),\r\n");
            strSql.Append("clientguid varchar(40),\r\n");
            
            strSql.Append("serialno varchar(20)\r\n"+
            " )");
            cmdstate = stock.ExecuteSql(strSql.ToString());
            if (cmdstate < 0) { return ret; }
            strSql.Length = 0;
            // Unlike its sibling tables this one has no id column; it adds ym, up to nine
            // characters, ahead of the same bill columns.
            strSql.Append("create table Belrator_Handbillssum_Shiyu(\r\n");
            strSql.Append("ym varchar(9),\r\n");
            strSql.Append("xbdname varchar(40),\r\n");
            strSql.Append("Details varchar(20),\r\n");
            strSql.Append("Imeino varchar(20),\r\n");
            strSql.Append("countno varchar(20),\r\n");
            strSql.Append("Thesamecommentsname1 varchar(20),\r\n");
            strSql.Append("Thesamecommentsname2 varchar(20),\r\n");
            strSql.Append("clientguid varchar(40),\r\n");
           
            strSql.Append("serialno varchar(20)\r\n" +
            " )");
            cmdstate = stock.ExecuteSql(strSql.ToString());
            if (cmdstate < 0) { return ret; }
            strSql.Length = 0;
            strSql.Append("create table Belrator_Handbillssumwbc(\r\n");
            strSql.Append("id int IDENTITY(1,1) NOT NULL primary key,\r\n");
            strSql.Append("xbdname varchar(40),\r\n");
            strSql.Append("Details varchar(20),\r\n");
            strSql.Append("Imeino varchar(20),\r\n");
            strSql.Append("countno varchar(20),\r\n");
            strSql.Append("Thesamecommentsname1 varchar(20),\r\n");
            strSql.Append("Thesamecommentsname2 varchar(20),\r\n");
            strSql.Append("clientguid varchar(50),\r\n");
            strSql.Append("serialno varchar(20)\r\n" +
            " )");
            cmdstate = stock.ExecuteSql(strSql.ToString());
            if (cmdstate < 0) { return ret; }
            strSql.Length = 0;
            // Here id is an identity column but not a primary key, and the other columns are
            // declared NULL explicitly; the two _Import views read from this table.
            strSql.Append("create table Belrator_Handbillssum_Import(\r\n");
            strSql.Append("id int IDENTITY(1,1) NOT NULL,\r\n");
            strSql.Append("xbdname varchar(40) NULL,\r\n");
            strSql.Append("Details varchar(20) NULL,\r\n");
            strSql.Append("Imeino varchar(20) NULL,\r\n");
            strSql.Append("countno varchar(20) NULL,\r\n");
            strSql.Append("Thesamecommentsname1 varchar(20) NULL,\r\n");
            strSql.Append("Thesamecommentsname2 varchar(20) NULL,\r\n");
            strSql.Append("clientguid varchar(40),\r\n");
            strSql.Append("serialno varchar(20) NULL\r\n" +
            " )");
            cmdstate = stock.ExecuteSql(strSql.ToString());
            if (cmdstate < 0) { return ret; }
            strSql.Length = 0;
            // Grouping by every selected column makes this view return each distinct row of
            // Belrator_Handbillssumwbc once. The next view counts over it, so it has to be created
            // first.
            strSql.Append("create view v_0_m_t_w_H_Belrator_Handbillssumwbc \r\n");
            strSql.Append("as        \r\n");
            strSql.Append("  select xbdname,Details,Imeino,countno,       \r\n");
            strSql.Append("      Thesamecommentsname1,Thesamecommentsname2,clientguid,serialno   \r\n");
            strSql.Append("  from Belrator_Handbillssumwbc Group By xbdname,Details,Imeino,countno,    \r\n");
            strSql.Append("      Thesamecommentsname1,Thesamecommentsname2,clientguid,serialno  \r\n");
            cmdstate = stock.ExecuteSql(strSql.ToString());
            if (cmdstate < 0) { return ret; }
            strSql.Length = 0;
            strSql.Append("create view vw_Belrator_Handbillssumwbc                   \r\n");
            strSql.Append("as                                                      \r\n");
            strSql.Append("SELECT  a.xbdname,a.Thesamecommentsname1,a.Thesamecommentsname2,     \r\n");
            // TCount counts distinct rows, while TCount_ sums countno over all rows; two identical
            // rows with countno '2' give TCount 1 and TCount_ 4.
            strSql.Append("( Select COUNT(*) from  v_0_m_t_w_H_Belrator_Handbillssumwbc   \r\n");
            strSql.Append("where xbdname=a.xbdname And Thesamecommentsname1=a.Thesamecommentsname1 And Thesamecommentsname2=a.Thesamecommentsname2) as TCount,     \r\n");
            // Empty text and '0' each count as 1, and any other value is cast to int and added:
            // rows with countno '', '3' and '0' give 1+3+1 = 5. A countno that is not numeric
            // makes the cast, and with it any query over the view, fail.
            strSql.Append("sum(Case countno when '' then 1  when null then 1 when '0' then 1 else  cast(countno as int) end )  as TCount_ \r\n");
            strSql.Append("from Belrator_Handbillssumwbc as a     \r\n");
            strSql.Append("GROUP BY  a.xbdname,a.Thesamecommentsname1,a.Thesamecommentsname2   \r\n");
            strSql.Append("    ");
            cmdstate = stock.ExecuteSql(strSql.ToString());
            if (cmdstate < 0) { return ret; }
            strSql.Length = 0;
            strSql.Append("create view vw_Belrator_Handbillssumwbc_Details      \r\n");
            strSql.Append("as    \r\n");
            // Same sum as the view above but also split by Details, so the rows for one xbdname
            // and name pair add up to that pair's TCount_ in vw_Belrator_Handbillssumwbc.
            strSql.Append(" SELECT  a.xbdname,a.Thesamecommentsname1,a.Thesamecommentsname2,a.Details,     \r\n");
            strSql.Append(" sum(Case countno when '' then 1  when null then 1 when '0' then 1 else  cast(countno as int) end )  as TCount_ \r\n"
       +
"from Belrator_Handbillssumwbc as a  \r\n"
 +
"GROUP BY  a.xbdname,a.Thesamecommentsname1,a.Thesamecommentsname2,a.Details  \r\n");
            cmdstate = stock.ExecuteSql(strSql.ToString());
            if (cmdstate < 0) { return ret; }
            strSql.Length = 0;
            strSql.Append("create view vw_Belrator_Handbillssumwbc_Class_Details      \r\n");
            strSql.Append("as    \r\n");
            // The left join swaps xbdname for the matching Memo from Belrator_UnitsDic, and
            // grouping by Memo merges every xbdname that shares one Memo. Rows without a
            // dictionary match form one group whose xbdname is NULL, and a Contents value listed
            // twice in the dictionary joins each bill row twice and doubles its count.
            strSql.Append("select c.Memo as xbdname,a.Thesamecommentsname1,a.Thesamecommentsname2,a.Details,\r\n");
            strSql.Append("sum(Case countno when '' then 1  when null then 1 when '0' then 1 else  cast(countno as int) end )  as TCount_ \r\n");
            strSql.Append("from Belrator_Handbillssumwbc as a    \r\n");
            strSql.Append("left outer join Belrator_UnitsDic as c  On a.xbdname = c.Contents   \r\n");
            strSql.Append("GROUP BY  c.Memo,a.Thesamecommentsname1,a.Thesamecommentsname2,a.Details  \r\n");
            cmdstate = stock.ExecuteSql(strSql.ToString());
            if (cmdstate < 0) { return ret; }
            strSql.Length = 0;
            strSql.Append("create view vw_Belrator_Handbillssumwbc_Class      \r\n");
            strSql.Append("as    \r\n");
            // Like the Class_Details view but without Details, giving one total per Memo and name
            // pair.
            strSql.Append("select c.Memo as xbdname,a.Thesamecommentsname1,a.Thesamecommentsname2,\r\n");
            strSql.Append("sum(Case countno when '' then 1  when null then 1 when '0' then 1 else  cast(countno as int) end )  as TCount_ \r\n"

+ "from Belrator_Handbillssumwbc as a    \r\n");
strSql.Append("left outer join Belrator_UnitsDic as c  On a.xbdname = c.Contents   \r\n");
strSql.Append("GROUP BY  c.Memo,a.Thesamecommentsname1,a.Thesamecommentsname2  \r\n");
            cmdstate = stock.ExecuteSql(strSql.ToString());
            if (cmdstate < 0) { return ret; }
            strSql.Length = 0;
            strSql.Append("create view vw_Belrator_Handbillssumwbc_Class_Import         \r\n");
            strSql.Append("as    \r\n");
            strSql.Append("select c.Memo as xbdname,a.Thesamecommentsname1,a.Thesamecommentsname2,\r\n");
            // Same Memo mapping and sum as vw_Belrator_Handbillssumwbc_Class, but over
            // Belrator_Handbillssum_Import and with the total named TCount instead of TCount_.
            strSql.Append("Sum( (Case countno when '' then 1  when null then 1 when '0' then 1 else  cast(countno as int) end )) AS TCount    \r\n");
            strSql.Append(" from Belrator_Handbillssum_Import as a    \r\n");
            strSql.Append("left outer join Belrator_UnitsDic as c  On a.xbdname = c.Contents  \r\n");
            strSql.Append("GROUP BY  c.Memo,a.Thesamecommentsname1,a.Thesamecommentsname2  \r\n");
            cmdstate = stock.ExecuteSql(strSql.ToString());
            if (cmdstate < 0) { return ret; }
            strSql.Length = 0;
            strSql.Append("create view vw_Belrator_Handbillssumwbc_Class_Details_Import        \r\n");
            strSql.Append("as    \r\n");
            // Import counterpart of the Class_Details view, again naming the total TCount, so code
            // reading both kinds of view must use different column names.
            strSql.Append("select c.Memo as xbdname,a.Thesamecommentsname1,a.Thesamecommentsname2,a.Details,\r\n");
            strSql.Append("Sum( (Case countno when '' then 1  when null then 1 when '0' then 1 else  cast(countno as int) end )) AS TCount   \r\n");
            strSql.Append(" from Belrator_Handbillssum_Import as a    \r\n");
            strSql.Append("left outer join Belrator_UnitsDic as c  On a.xbdname = c.Contents  \r\n");
            strSql.Append("GROUP BY  c.Memo,a.Thesamecommentsname1,a.Thesamecommentsname2,a.Details  \r\n");
            cmdstate = stock.ExecuteSql(strSql.ToString());
            if (cmdstate < 0) { return ret; }
            strSql.Length = 0;
            strSql.Append("Create view vw_Belrator_Solds     \r\n");
            strSql.Append("AS      \r\n");
            // DanwClient is the literal '0' when xbdname is N'0', and otherwise the dictionary
            // Contents found for it, or NULL when the left join finds no match.
            strSql.Append("Select  C.*,Case C.xbdname When N'0' Then '0' Else D.Contents End As  DanwClient from    \r\n");
            strSql.Append("(     \r\n");
            // Belrator_BasicInfo is not created in this class; it must exist, with the columns
            // read here from it and from Belrator_PriceType, before this view can be created.
            strSql.Append("SELECT  A.Sreach,  A.pricetype,A.xw,A.baseId,A.syType,A.syTotal,A.CreateTime,A.xbdname,A.UseoffiLine,B.Contents As PriceTypeContents, B.memo As PriceTypememo    \r\n");
            strSql.Append("From Belrator_BasicInfo As  A      \r\n");
            strSql.Append("Left Outer Join Belrator_PriceType As B On A.pricetype=B.ID      \r\n");
            strSql.Append(") As C     \r\n");
            // The join matches on D.Memo, the reverse of the class views, so DanwClient turns a
            // stored Memo back into its Contents.
            strSql.Append("Left Outer Join Belrator_UnitsDic As D On C.xbdname=D.Memo   \r\n");
            cmdstate = stock.ExecuteSql(strSql.ToString());
            
            if (cmdstate < 0) { return ret; }
            return true;
        }
        
        /// <summary>
        /// Runs each select on stock and hands it, with a target table name, connectstr and
        /// EditionName, to SQLiteFill.SQLiteDataFill. The first fill that returns false ends the
        /// method with false; nothing here undoes earlier fills. Indices 0 and 7 of BasicInfoType
        /// are never read. Indices 6 and 8 are read only when index 5 is true, so the array then
        /// needs at least nine elements, and six otherwise.
        /// </summary>
        public static bool SQLServerReadToSQLite_CMBV111(Maticsoft.DBUtility.DbHelperSQL stock, bool[] BasicInfoType, string connectstr, string EditionName) {
            bool ret = false;
            string sqlselect;
            bool blok = false;
            // The import table is selected in full, id included, on every call and before any flag
            // is checked, so a null BasicInfoType fails only after this fill.
            sqlselect = "Select * From [dbo].[Belrator_Handbillssum_Import]";
            blok = SQLiteFill.SQLiteDataFill(stock, sqlselect, "Belrator_Handbillssum_Import", connectstr, EditionName) ;
            if (!blok) { return ret; }
                // Flag 1 covers the unit dictionary and the five bill tables created above, in a
                // fixed order; none of these selects include an id column.
                if (BasicInfoType[1] == true)
                {
            sqlselect = "select Contents,Memo,charu_time,ComeFrom From Belrator_UnitsDic ";
            blok = SQLiteFill.SQLiteDataFill(stock, sqlselect, "Belrator_UnitsDic", connectstr, EditionName);
            if (!blok) { return ret; }
            sqlselect = "Select uuid,xbdname,Thesamecommentsname1,Thesamecommentsname2,Price,Price1,Price2,Price3,Price4,beizhu1,beizhu2,beizhu3,beizhu4,beizhu5,beizhu6 From Belrator_HandbillssumPauP ";
            blok = SQLiteFill.SQLiteDataFill(stock, sqlselect, "Belrator_HandbillssumPauP", connectstr, EditionName);
            if (!blok) { return ret; }
            sqlselect = "Select uuid,xbdname,Thesamecommentsname1,Thesamecommentsname2,Price,Price1,Price2,Price3,Price4 From Belrator_HandbillssumPauPY ";
            blok = SQLiteFill.SQLiteDataFill(stock, sqlselect, "Belrator_HandbillssumPauPY", connectstr, EditionName);
            if (!blok) { return ret; }
            sqlselect = "Select xbdname,Details,Imeino,countno,Thesamecommentsname1,Thesamecommentsname2,clientguid,serialno From Belrator_Handbillssum ";
            blok = SQLiteFill.SQLiteDataFill(stock, sqlselect, "Belrator_Handbillssum", connectstr, EditionName);
            if (!blok) { return ret; }
            sqlselect = "Select ym,xbdname,Details,Imeino,countno,Thesamecommentsname1,Thesamecommentsname2,clientguid,serialno From Belrator_Handbillssum_Shiyu ";
            blok = SQLiteFill.SQLiteDataFill(stock, sqlselect, "Belrator_Handbillssum_Shiyu", connectstr, EditionName);
            if (!blok) { return ret; }
            sqlselect = "Select xbdname,Details,Imeino,countno,Thesamecommentsname1,Thesamecommentsname2,clientguid,serialno From Belrator_Handbillssumwbc ";
            blok = SQLiteFill.SQLiteDataFill(stock, sqlselect, "Belrator_Handbillssumwbc", connectstr, EditionName);
            if (!blok) { return ret; }
                }
            if (BasicInfoType[2] == true)
            {
            // The left join keeps products that have no matching Belrator_SoldType row; for them
            // TrmHandle and typeid are NULL, because typeid comes from b.id rather than a.typeid.
            sqlselect = "Select Contents,Specification,Unit,b.Memo As TrmHandle,Manufacturer,Paytype,Price,lowest,Dengfengprice,Mode,chaigou,gouj,min1,min2,min3,b.id as typeid,ImageAddress From Belrator_Handballssold a " 
            + "  Left Outer Join "  
             + " Belrator_SoldType b  On  a.typeid=b.id";
            
            blok = SQLiteFill.SQLiteDataFill(stock, sqlselect, "Belrator_Handballssold", connectstr, EditionName);
            if (!blok) { return ret; }
            }
            // Flags 3 and 4 pass Belrator_PriceType and Belrator_SoldType with every column, ids
            // included.
            if (BasicInfoType[3] == true)
            {
                sqlselect = "Select * From Belrator_PriceType";
                blok = SQLiteFill.SQLiteDataFill(stock, sqlselect, "Belrator_PriceType", connectstr, EditionName);
                if (!blok) { return ret; }
            }
            if (BasicInfoType[4] == true)
            {
                sqlselect = "Select * From Belrator_SoldType";
                blok = SQLiteFill.SQLiteDataFill(stock, sqlselect, "Belrator_SoldType", connectstr, EditionName);
                if (!blok) { return ret; }
            }
            if (BasicInfoType[5] == true)
            {
                // Flag 5 passes Belrator_BasicInfo without its id and baseId columns, and flags 6
                // and 8 are consulted only inside this branch.
                sqlselect = "Select pricetype,CreateTime,Sreach,xw,syType,syTotal,xbdname,UseoffiLine From Belrator_BasicInfo";
                blok = SQLiteFill.SQLiteDataFill(stock, sqlselect, "Belrator_BasicInfo", connectstr, EditionName);
                if (!blok) { return ret; }
                if (BasicInfoType[6] == true)
                {
                    // If flags 1 and 6 are both set, Belrator_UnitsDic is passed a second time
                    // under the same target name, this time also selecting User_Bill_Contents;
                    // what the repeat does to the first fill depends on SQLiteDataFill.
                    sqlselect = "Select Contents,charu_time,Memo,User_Bill_Contents,ComeFrom From Belrator_UnitsDic";
                    blok = SQLiteFill.SQLiteDataFill(stock, sqlselect, "Belrator_UnitsDic", connectstr, EditionName);
                    if (!blok) { return ret; }
                }
                if (BasicInfoType[8] == true)
                {
                    // Flag 8 passes Belrator_PriceType_S whole; that table has no id column.
                    sqlselect = "Select * From Belrator_PriceType_S";
                    blok = SQLiteFill.SQLiteDataFill(stock, sqlselect, "Belrator_PriceType_S", connectstr, EditionName);
                    if (!blok) { return ret; }
                }
            }
            // Reaching this line means every requested fill succeeded, including the case where no
            // flag was set and only the import table was handled.
            ret = true;
            return ret;
        }
    }
}
