/*
 * Creates a new SQLite database file at the given path and lays down the schema the service works
 * against, as a long fixed sequence of CREATE TABLE statements. The path goes first to
 * DbHelperSQLite.CreateFile and is then turned into a "Data Source=" connection string, which is
 * passed with each statement to DbHelperSQLite.ExecuteLSql. Each statement's result is checked
 * before the next one is built. The first negative result ends the method with false, and the
 * statements after it are not run. The method returns true only when the file was created and
 * every statement came back non-negative.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
using System.Web;

namespace AndroidSevice.DAL
{
    public static partial class DbTable
    {
        /// <summary>
        /// Takes a file path, not a connection string; the prefix is added inside. The result is
        /// true only if the file was created and all of the CREATE TABLE statements below returned
        /// a non-negative value. A false result does not say which step failed. Nothing here undoes
        /// the tables already created before the failing statement, so a caller retrying on the
        /// same path starts from a partly built file.
        /// </summary>
        public static bool CreateSqliteDb(string SqliteFileData)
        {
            // fileCreated holds the file-creation result. Every failure returns early, so when control
            // reaches the final return, fileCreated can only be true.
            bool fileCreated = false;
            // Holds the result of the most recent ExecuteLSql call. A negative value is the only
            // thing the checks below treat as failure.
            int num = -1;
            // CreateFile gets the bare path, so this call must come before the next line rewrites
            // the parameter. If it came after, the helper would receive "Data Source=..." as a
            // file name.
            fileCreated = DbHelperSQLite.CreateFile(SqliteFileData);
            // From here on SqliteFileData is a connection string, not a path. For example, "x.db"
            // becomes "Data Source=x.db", and that string is what every ExecuteLSql call below
            // receives.
            SqliteFileData = "Data Source=" + SqliteFileData;
            // If the file could not be created, no statement is attempted and the caller gets
            // false.
            if (!fileCreated) return false;
            // tp_DirectedMessages. The fragments are joined with no separator, so each one starts
            // with a space or a comma that keeps it apart from the previous token. DirectMsgID is
            // the autoincrement primary key. Every other column may be NULL, including the three
            // user-list columns ToUsers (100), ClientUsers (1000) and FufiledUsers (1000).
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" CREATE TABLE [tp_DirectedMessages] (");
            strSql.Append("  [DirectMsgID] int NOT NULL PRIMARY KEY AUTOINCREMENT ");
            strSql.Append(" ,[DirectMsgTitle] nvarchar(50)");
            strSql.Append(" ,[DirectMsgBody] nvarchar(300)");
            strSql.Append(" ,[ActionClass] nvarchar(200)");
            strSql.Append(" ,[DirectMsgType] int,[DirMsgTime] datetime,[ToUsers] nvarchar(100),[ClientUsers] nvarchar(1000),[FufiledUsers] nvarchar(1000)) ");
            // The SQL text and the connection string travel together on every call. Whether a
            // connection is reused between calls is left to the helper.
            num = DbHelperSQLite.ExecuteLSql(strSql.ToString(), SqliteFileData);
            // Zero counts as success here, so a helper that reports no affected rows for a CREATE
            // TABLE still lets the sequence continue. Only a negative value stops it.
            if (num < 0) return false;

            num = -1;
            // tp_MessagesAttachment, built in one Append. ID is the autoincrement key. FileSize is
            // bigint, Md5 is text, and the two path-code columns are nvarchar(100). All columns
            // other than ID may be NULL. SQLite does not enforce the nvarchar lengths, so a longer
            // string is stored as given.
            StringBuilder strSql1 = new StringBuilder();
            strSql1.Append(" CREATE TABLE [tp_MessagesAttachment] (");
            strSql1.Append("  [ID] int NOT NULL PRIMARY KEY AUTOINCREMENT ,[Name] nvarchar(100),[LastUpdateTime] datetime,[FileSize] bigint,[Md5] text,[SaveCount] int,[FileLocalPathCode] nvarchar(100),[FileRemotePathCode] nvarchar(100),[ClientId] nvarchar(50)) ");
            num = DbHelperSQLite.ExecuteLSql(strSql1.ToString(), SqliteFileData);
            if (num < 0) return false;

            num = -1;
            // tp_Registry is keyed by RegistryCode through the named constraint PK_TP_REGISTRY. A
            // second insert with an existing RegistryCode is rejected, not added. Every column
            // except RemarkMemo is NOT NULL, so an insert must supply RegistryValue, RegistryKind,
            // RegistryDefault, RegistryShow, RegistryAnis and LastUpdateTime.
            StringBuilder strSql2 = new StringBuilder();
            strSql2 = new StringBuilder();
            strSql2.Append(" CREATE TABLE [tp_Registry] (");
            strSql2.Append(" [RegistryCode] nvarchar(50) NOT NULL");
            strSql2.Append(" ,[RegistryValue] nvarchar(50) NOT NULL");
            strSql2.Append(" ,[RegistryKind] int NOT NULL");
            strSql2.Append(" ,[RegistryDefault] nvarchar(50) NOT NULL");
            strSql2.Append(" ,[RegistryShow] int NOT NULL");
            strSql2.Append(" ,[RegistryAnis] nvarchar(100) NOT NULL");
            strSql2.Append(" ,[LastUpdateTime] datetime NOT NULL");
            strSql2.Append(" ,[RemarkMemo] nvarchar(200) ");
            strSql2.Append(" ,CONSTRAINT [PK_TP_REGISTRY] PRIMARY KEY ([RegistryCode])) ");

            num = DbHelperSQLite.ExecuteLSql(strSql2.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_UpDateSoft has a two-column key on comid and uversion. Example: rows (A, 1) and
            // (A, 2) can both exist, but a second (A, 1) is rejected. isForced, ControlDegree and
            // both timestamps are required. update_str, downloadUrl and Remark may be NULL.
            StringBuilder strSql3 = new StringBuilder();
            strSql3.Append(" CREATE TABLE [tp_UpDateSoft] (");
            strSql3.Append(" [comid] nvarchar(50) NOT NULL");
            strSql3.Append(" ,[pname] nvarchar(50) NOT NULL");
            strSql3.Append(" ,[uversion] int NOT NULL");
            strSql3.Append(" ,[update_str] nvarchar(100)");
            strSql3.Append(" ,[downloadUrl] nvarchar(100)");
            strSql3.Append(" ,[ControlDegree] int NOT NULL");
            strSql3.Append(" ,[isForced] bit NOT NULL");
            strSql3.Append(" ,[Remark] nvarchar(200) ");
            strSql3.Append(" ,[InsertTime] datetime NOT NULL");
            strSql3.Append(" ,[UpdTime] datetime NOT NULL");
            strSql3.Append(" ,CONSTRAINT [PK_TP_UPDATESOFT] PRIMARY KEY ([comid],[uversion])) ");

            num = DbHelperSQLite.ExecuteLSql(strSql3.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_SoftWareUpdateLogs has an autoincrement ID, so repeated log entries for the same
            // client and package are all kept. UVersion and UVersionB are both required ints.
            // IpAddress is the only nullable column.
            StringBuilder strSql4 = new StringBuilder();
            strSql4.Append(" CREATE TABLE [tp_SoftWareUpdateLogs] (");
            strSql4.Append(" [ID] int NOT NULL PRIMARY KEY AUTOINCREMENT ");
            strSql4.Append(" ,[ClientId] nvarchar(50) NOT NULL");
            strSql4.Append(" ,[Comid] nvarchar(50) NOT NULL");
            strSql4.Append(" ,[Pname] nvarchar(50) NOT NULL");
            strSql4.Append(" ,[UVersion] int NOT NULL");
            strSql4.Append(" ,[UVersionB] int NOT NULL");
            strSql4.Append(" ,[PassOnTime] datetime NOT NULL");
            strSql4.Append(" ,[IpAddress] nvarchar(50)");
            strSql4.Append(" ,[IsSucceed] bit NOT NULL) ");

            num = DbHelperSQLite.ExecuteLSql(strSql4.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_ClientTypes is keyed by ClientType, declared nvarchar(5). IsSystem is a required
            // bit. Remark is the only optional column.
            StringBuilder strSql5 = new StringBuilder();
            strSql5 = new StringBuilder();
            strSql5.Append(" CREATE TABLE [tp_ClientTypes] (");
            strSql5.Append(" [ClientType] nvarchar(5) NOT NULL");
            strSql5.Append(" ,[ClientCNName] nvarchar(20) NOT NULL");
            strSql5.Append(" ,[ClientENName] nvarchar(20) NOT NULL");
            strSql5.Append(" ,[IsSystem] bit NOT NULL");
            strSql5.Append(" ,[LastUpdateTime] datetime NOT NULL");
            strSql5.Append(" ,[Remark] nvarchar(50) ");
            strSql5.Append(" ,CONSTRAINT [PK_TP_CLIENTTYPES] PRIMARY KEY ([ClientType])) ");

            num = DbHelperSQLite.ExecuteLSql(strSql5.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_DataLability has an autoincrement DataId. Every column except Remark is NOT NULL,
            // including the 2000-wide TaskFileList, the IsAllTrans bit and the TranCount int. An
            // insert must therefore supply all of them.
            StringBuilder strSql6 = new StringBuilder();
            strSql6.Append(" CREATE TABLE [tp_DataLability] (");
            strSql6.Append(" [DataId] int NOT NULL PRIMARY KEY AUTOINCREMENT ");
            strSql6.Append(" ,[SqliteDataFileName] nvarchar(200) NOT NULL");
            strSql6.Append(" ,[CreateTime] datetime NOT NULL");
            strSql6.Append(" ,[Remark] nvarchar(200) ");
            strSql6.Append(" ,[HashCode] nvarchar(200) NOT NULL");
            strSql6.Append(" ,[TaskFileList] nvarchar(2000) NOT NULL");
            strSql6.Append(" ,[IsAllTrans] bit NOT NULL");
            strSql6.Append(" ,[TranCount] int NOT NULL) ");

            num = DbHelperSQLite.ExecuteLSql(strSql6.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_ServerkeyEvents has an autoincrement ID. KeyValueParam and Remark are optional.
            // EventTime and InsertTime are separate required timestamps, so a row carries both the
            // event's own time and the time it was stored.
            StringBuilder strSql7 = new StringBuilder();
            strSql7 = new StringBuilder();
            strSql7.Append(" CREATE TABLE [tp_ServerkeyEvents] (");
            strSql7.Append(" [ID] int NOT NULL PRIMARY KEY AUTOINCREMENT ");
            strSql7.Append(" ,[ClientId] nvarchar(50) NOT NULL");
            strSql7.Append(" ,[KeyEvent] nvarchar(200) NOT NULL");
            strSql7.Append(" ,[IDType] int NOT NULL");
            strSql7.Append(" ,[KeyValue] nvarchar(100) NOT NULL");
            strSql7.Append(" ,[KeyValueParam] nvarchar(100) ");
            strSql7.Append(" ,[EventTime] datetime NOT NULL");
            strSql7.Append(" ,[Remark] nvarchar(100) ");
            strSql7.Append(" ,[InsertTime] datetime NOT NULL) ");

            num = DbHelperSQLite.ExecuteLSql(strSql7.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_SystemTasksComplete declares no key. Example: inserting the same ClientId,
            // SystemTaskId and EventTime twice stores two identical rows, so any de-duplication
            // has to happen in the caller or the query.
            StringBuilder strSql8 = new StringBuilder();
            strSql8.Append(" CREATE TABLE [tp_SystemTasksComplete] (");
            strSql8.Append(" [ClientId] nvarchar(50) NOT NULL");
            strSql8.Append(" ,[SystemTaskId] nvarchar(50) NOT NULL");
            strSql8.Append(" ,[EventTime] datetime NOT NULL) ");

            num = DbHelperSQLite.ExecuteLSql(strSql8.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_SystemTasksDetail records an EventKind per ClientId and SystemTaskId. The
            // autoincrement ID lets the same combination repeat.
            StringBuilder strSql9 = new StringBuilder();
            strSql9.Append(" CREATE TABLE [tp_SystemTasksDetail] (");
            strSql9.Append(" [ID] int NOT NULL PRIMARY KEY AUTOINCREMENT ");
            strSql9.Append(" ,[ClientId] nvarchar(50) NOT NULL");
            strSql9.Append(" ,[EventKind] nvarchar(50) NOT NULL");
            strSql9.Append(" ,[SystemTaskId] nvarchar(50) NOT NULL");
            strSql9.Append(" ,[EventTime] datetime NOT NULL) ");

            num = DbHelperSQLite.ExecuteLSql(strSql9.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_SystemTypes is keyed by SystemTypeCode through PK_TP_SYSTEMTYPES. GetWay and
            // OrderOnGet are required ints and IsOpen is a required bit. Operators (500 wide) and
            // Remark are optional.
            StringBuilder strSql10 = new StringBuilder();
            strSql10 = new StringBuilder();
            strSql10.Append(" CREATE TABLE [tp_SystemTypes] (");
            strSql10.Append(" [SystemTypeCode] nvarchar(50) NOT NULL");
            strSql10.Append(" ,[SystemTypeCName] nvarchar(50) NOT NULL");
            strSql10.Append(" ,[SystemTypeEName] nvarchar(50) NOT NULL");
            strSql10.Append(" ,[Remark] nvarchar(100) ");
            strSql10.Append(" ,[GetWay] int NOT NULL");
            strSql10.Append(" ,[OrderOnGet] int NOT NULL");
            strSql10.Append(" ,[IsOpen] bit NOT NULL");
            strSql10.Append(" ,[Operators] nvarchar(500)");
            strSql10.Append(" ,[LastUpdate] datetime NOT NULL ");
            strSql10.Append(" ,CONSTRAINT [PK_TP_SYSTEMTYPES] PRIMARY KEY ([SystemTypeCode])) ");

            num = DbHelperSQLite.ExecuteLSql(strSql10.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_Apps is keyed on the pair ClientId and Comid. Each pair therefore holds one
            // AppLastRunTime, and recording a later run for an existing pair needs an UPDATE,
            // because a second INSERT of the pair is rejected.
            StringBuilder strSql11 = new StringBuilder();
            strSql11.Append(" CREATE TABLE [tp_Apps] (");
            strSql11.Append(" [ClientId] nvarchar(50) NOT NULL");
            strSql11.Append(" ,[Comid] nvarchar(50) NOT NULL");
            strSql11.Append(" ,[AppLastRunTime] datetime NOT NULL");
            strSql11.Append(" ,PRIMARY KEY ([ClientId],[Comid])) ");

            num = DbHelperSQLite.ExecuteLSql(strSql11.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_DirectedMessageDetail has no key. Nothing in the schema limits a ClientId to one
            // LastMsgReadID row.
            StringBuilder strSql12 = new StringBuilder();
            strSql12.Append(" CREATE TABLE [tp_DirectedMessageDetail] (");
            strSql12.Append(" [ClientId] nvarchar(50) NOT NULL");
            strSql12.Append(" ,[LastMsgReadID] int NOT NULL) ");

            num = DbHelperSQLite.ExecuteLSql(strSql12.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_TaskErrorCodes has ErrorCode as an autoincrement key, with an optional 300-wide
            // CodeValue text.
            StringBuilder strSql13 = new StringBuilder();
            strSql13.Append(" CREATE TABLE [tp_TaskErrorCodes] (");
            strSql13.Append(" [ErrorCode] int NOT NULL PRIMARY KEY AUTOINCREMENT ");
            strSql13.Append(" ,[CodeValue] nvarchar(300)) ");

            num = DbHelperSQLite.ExecuteLSql(strSql13.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_AppTypes is keyed by the text ID. EIndex comes before OrderOnApp here, but after
            // it in the three platform tables that follow, and this table has no ConsumeCoin
            // columns. That difference matters to any INSERT that gives values by position without
            // naming columns.
            StringBuilder strSql14 = new StringBuilder();
            strSql14.Append(" CREATE TABLE [tp_AppTypes] (");
            strSql14.Append(" [ID] nvarchar(50) NOT NULL PRIMARY KEY ");
            strSql14.Append(" ,[CName] nvarchar(50) NOT NULL");
            strSql14.Append(" ,[EName] nvarchar(50) NOT NULL");
            strSql14.Append(" ,[LastUpdatetime] datetime NOT NULL");
            strSql14.Append(" ,[Remark] nvarchar(200)");
            strSql14.Append(" ,[IconWebUrl] nvarchar(200)");
            strSql14.Append(" ,[InsertTime] datetime NOT NULL");
            strSql14.Append(" ,[EIndex] nvarchar(50) ");
            strSql14.Append(" ,[OrderOnApp] int NOT NULL) ");

            num = DbHelperSQLite.ExecuteLSql(strSql14.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // TrandFromClient has no tp_ prefix, unlike its neighbours, so queries must use that
            // exact name. fid is the autoincrement key. IpAddRess (20 wide), TranNum and TranSize
            // are required; MainCode and Remark are optional.
            StringBuilder strSql15 = new StringBuilder();
            strSql15.Append(" CREATE TABLE [TrandFromClient] (");
            strSql15.Append(" [fid] int NOT NULL PRIMARY KEY AUTOINCREMENT ");
            strSql15.Append(" ,[IpAddRess] nvarchar(20) NOT NULL");
            strSql15.Append(" ,[TranNum] int NOT NULL");
            strSql15.Append(" ,[TranSize] int NOT NULL");
            strSql15.Append(" ,[MainCode] nvarchar(100) ");
            strSql15.Append(" ,[Remark] nvarchar(200) ");
            strSql15.Append(" ,[InsertTime] datetime NOT NULL) ");

            num = DbHelperSQLite.ExecuteLSql(strSql15.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_AppTypes_Android has the tp_AppTypes columns plus ConsumeCoin and
            // ConsumeCoinName, both with defaults. An insert that leaves ConsumeCoin out stores 0.
            // An insert that passes NULL explicitly fails the NOT NULL, because the default only
            // fills an omitted column.
            StringBuilder strSql16 = new StringBuilder();
            strSql16 = new StringBuilder();
            strSql16.Append(" CREATE TABLE [tp_AppTypes_Android] (");
            strSql16.Append(" [ID] nvarchar(50) NOT NULL PRIMARY KEY ");
            strSql16.Append(" ,[CName] nvarchar(50) NOT NULL");
            strSql16.Append(" ,[EName] nvarchar(50) NOT NULL");
            strSql16.Append(" ,[LastUpdatetime] datetime NOT NULL");
            strSql16.Append(" ,[Remark] nvarchar(200)");
            strSql16.Append(" ,[IconWebUrl] nvarchar(200)");
            strSql16.Append(" ,[InsertTime] datetime NOT NULL");
            strSql16.Append(" ,[OrderOnApp] int NOT NULL");
            strSql16.Append(" ,[EIndex] nvarchar(50) ");
            strSql16.Append(" ,[ConsumeCoin] int DEFAULT 0 NOT NULL");
            strSql16.Append(" ,[ConsumeCoinName] nvarchar(50) DEFAULT '' NOT NULL) ");

            num = DbHelperSQLite.ExecuteLSql(strSql16.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_AppTypes_ISO declares the same columns, order and defaults as
            // tp_AppTypes_Android. Code that reads either table through one shape depends on the
            // two staying in step.
            StringBuilder strSql17 = new StringBuilder();
            strSql17.Append(" CREATE TABLE [tp_AppTypes_ISO] (");
            strSql17.Append(" [ID] nvarchar(50) NOT NULL PRIMARY KEY ");
            strSql17.Append(" ,[CName] nvarchar(50) NOT NULL");
            strSql17.Append(" ,[EName] nvarchar(50) NOT NULL");
            strSql17.Append(" ,[LastUpdatetime] datetime NOT NULL");
            strSql17.Append(" ,[Remark] nvarchar(200)");
            strSql17.Append(" ,[IconWebUrl] nvarchar(200)");
            strSql17.Append(" ,[InsertTime] datetime NOT NULL");
            strSql17.Append(" ,[OrderOnApp] int NOT NULL");
            strSql17.Append(" ,[EIndex] nvarchar(50) ");
            strSql17.Append(" ,[ConsumeCoin] int DEFAULT 0 NOT NULL");
            strSql17.Append(" ,[ConsumeCoinName] nvarchar(50) DEFAULT '' NOT NULL) ");

            num = DbHelperSQLite.ExecuteLSql(strSql17.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_AppTypes_WP repeats the same column list a third time. A change to one platform
            // table's columns would need matching changes here for shared readers to keep working.
            StringBuilder strSql18 = new StringBuilder();
            strSql18.Append(" CREATE TABLE [tp_AppTypes_WP] (");
            strSql18.Append(" [ID] nvarchar(50) NOT NULL PRIMARY KEY ");
            strSql18.Append(" ,[CName] nvarchar(50) NOT NULL");
            strSql18.Append(" ,[EName] nvarchar(50) NOT NULL");
            strSql18.Append(" ,[LastUpdatetime] datetime NOT NULL");
            strSql18.Append(" ,[Remark] nvarchar(200)");
            strSql18.Append(" ,[IconWebUrl] nvarchar(200)");
            strSql18.Append(" ,[InsertTime] datetime NOT NULL");
            strSql18.Append(" ,[OrderOnApp] int NOT NULL");
            strSql18.Append(" ,[EIndex] nvarchar(50) ");
            strSql18.Append(" ,[ConsumeCoin] int DEFAULT 0 NOT NULL");
            strSql18.Append(" ,[ConsumeCoinName] nvarchar(50) DEFAULT '' NOT NULL) ");

            num = DbHelperSQLite.ExecuteLSql(strSql18.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_DataApps holds only the ClientId and Comid pair, which is also its key. A row
            // either exists for a pair or it does not, and inserting an existing pair is rejected.
            StringBuilder strSql19 = new StringBuilder();
            strSql19.Append(" CREATE TABLE [tp_DataApps] (");
            strSql19.Append(" [ClientId] nvarchar(50) NOT NULL");
            strSql19.Append(" ,[Comid] nvarchar(50) NOT NULL");
            strSql19.Append(" ,PRIMARY KEY ([ClientId],[Comid])) ");

            num = DbHelperSQLite.ExecuteLSql(strSql19.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_Tasks declares no key, so the same ClientID and TaskId can appear in several
            // rows. DataVarSize, PublishedTime and TransDate are required. The result, error code,
            // handler time, address and TaskType may be NULL. The final fragment's double
            // parenthesis closes both the column type and the table.
            StringBuilder strSql20 = new StringBuilder();
            strSql20 = new StringBuilder();
            strSql20.Append(" CREATE TABLE [tp_Tasks] (");
            strSql20.Append(" [ClientID] nvarchar(50) NOT NULL");
            strSql20.Append(" ,[TaskId] nvarchar(50) NOT NULL");
            strSql20.Append(" ,[DataVarSize] int NOT NULL");
            strSql20.Append(" ,[TransferResult] nvarchar(50)");
            strSql20.Append(" ,[TransferErrCode] int");
            strSql20.Append(" ,[PublishedTime] datetime NOT NULL");
            strSql20.Append(" ,[HandlerEventTime] datetime");
            strSql20.Append(" ,[TransDate] datetime NOT NULL");
            strSql20.Append(" ,[IpAddress] nvarchar(50)");
            strSql20.Append(" ,[TaskType] nvarchar(5))");
            num = DbHelperSQLite.ExecuteLSql(strSql20.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_SoftWareType is keyed by pname. isRunServer is a required bit; pdesc is optional.
            StringBuilder strSql22 = new StringBuilder();
            strSql22.Append(" CREATE TABLE [tp_SoftWareType] (");
            strSql22.Append(" [pname] nvarchar(50) NOT NULL PRIMARY KEY ");
            strSql22.Append(" ,[pcname] nvarchar(50) NOT NULL");
            strSql22.Append(" ,[pdesc] nvarchar(100)");
            strSql22.Append(" ,[isRunServer] bit NOT NULL) ");
            num = DbHelperSQLite.ExecuteLSql(strSql22.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_SystemTasks is keyed by SystemTaskId. The timing, the last and next run times,
            // the 2000-wide parameter text, the state and the logs may all be NULL. Only the
            // identity columns and SystemLastUpdate are required.
            StringBuilder strSql23 = new StringBuilder();
            strSql23.Append(" CREATE TABLE [tp_SystemTasks] (");
            strSql23.Append(" [SystemTaskId] nvarchar(50) NOT NULL PRIMARY KEY ");
            strSql23.Append(" ,[SystemTaskType] nvarchar(50) NOT NULL");
            strSql23.Append(" ,[SystemTaskCName] nvarchar(50) NOT NULL");
            strSql23.Append(" ,[SystemTaskEName] nvarchar(50) NOT NULL");
            strSql23.Append(" ,[SystemTiming] nvarchar(50)");
            strSql23.Append(" ,[SystemLastOnTime] datetime");
            strSql23.Append(" ,[SystemNextOnTime] datetime");
            strSql23.Append(" ,[SystemTiskParamter] nvarchar(2000)");
            strSql23.Append(" ,[SystemState] nvarchar(20) ");
            strSql23.Append(" ,[SystemLastUpdate] datetime NOT NULL");
            strSql23.Append(" ,[SystemLogs] nvarchar(50)) ");
            num = DbHelperSQLite.ExecuteLSql(strSql23.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_Globalsettings is keyed by KeyValue. KeyValueSet may be NULL while Remark is
            // required. KeyTypes is an int and KeyShow a bit, both required.
            StringBuilder strSql24 = new StringBuilder();
            strSql24.Append(" CREATE TABLE [tp_Globalsettings] (");
            strSql24.Append(" [KeyValue] nvarchar(50) NOT NULL PRIMARY KEY ");
            strSql24.Append(" ,[KeyValueSet] nvarchar(50)");
            strSql24.Append(" ,[Remark] nvarchar(50) NOT NULL");
            strSql24.Append(" ,[KeyTypes] int NOT NULL");
            strSql24.Append(" ,[AnisType] nvarchar(200)");
            strSql24.Append(" ,[KeyShow] bit NOT NULL) ");
            num = DbHelperSQLite.ExecuteLSql(strSql24.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_Code is keyed by CodeType through PK_TP_Code. It is created just before
            // tp_CodeList, whose foreign key names it.
            StringBuilder strSql25 = new StringBuilder();
            strSql25.Append(" CREATE TABLE [tp_Code] (");
            strSql25.Append(" [CodeType] nvarchar(50) NOT NULL");
            strSql25.Append(" ,[LastModify] datetime NOT NULL");
            strSql25.Append(" ,[IsSystem] bit NOT NULL");
            strSql25.Append(" ,CONSTRAINT [PK_TP_Code] PRIMARY KEY ([CodeType])) ");
            num = DbHelperSQLite.ExecuteLSql(strSql25.ToString(), SqliteFileData);
            if (num < 0) return false;

            // tp_CodeList links CodeType to tp_Code with ON DELETE CASCADE. Example: deleting the
            // tp_Code row for type X also deletes every tp_CodeList row whose CodeType is X.
            // SQLite enforces this only when foreign key checks are switched on for the
            // connection, and nothing in this method switches them on.
            StringBuilder strSql26 = new StringBuilder();
            strSql26.Append(" CREATE TABLE [tp_CodeList] (");
            strSql26.Append(" [ListID] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql26.Append(" ,[CodeType] nvarchar(50) NOT NULL");
            strSql26.Append(" ,[DataValue] nvarchar(50) NOT NULL");
            strSql26.Append(" ,[DataText] nvarchar(50) NOT NULL");
            strSql26.Append(" ,[LastUpdate] datetime NOT NULL");
            strSql26.Append(" ,FOREIGN KEY([CodeType]) REFERENCES tp_Code([CodeType]) ON DELETE CASCADE)");
            num = DbHelperSQLite.ExecuteLSql(strSql26.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_UpGradeApps. Unlike the blocks above, these fragments carry their commas at the
            // end, not the start; either way each fragment must keep its separator for the joined
            // text to parse. The table has three required columns and no key.
            StringBuilder strSql27 = new StringBuilder();
            strSql27.Append("CREATE TABLE tp_UpGradeApps (");
            strSql27.Append("[ClientID] nvarchar(50) NOT NULL,");
            strSql27.Append("[Comid] nvarchar(50) NOT NULL,");
            strSql27.Append("[UVersion] int NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql27.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_Function uses the type names dbLogical and dbLong. Under SQLite's affinity rules
            // a type name containing none of INT, CHAR, CLOB, TEXT, BLOB, REAL, FLOA or DOUB gets
            // NUMERIC affinity, and these two contain none of them. fpid is explicitly nullable.
            // The key is funid through PK_TP_FUNCTION.
            StringBuilder strSql28 = new StringBuilder();
            strSql28.Append("CREATE TABLE tp_Function (");
            strSql28.Append("[funid] nvarchar(50) NOT NULL,");
            strSql28.Append("[fpid] nvarchar(50) NULL,");
            strSql28.Append("[fname] nvarchar(50) NOT NULL,");
            strSql28.Append("[isFinish] dbLogical NOT NULL,");
            strSql28.Append("[menuIcon] nvarchar(50) NULL,");
            strSql28.Append("[fhrefurl] nvarchar(50) NULL,");
            strSql28.Append("[CanDelete] dbLogical NOT NULL,");
            strSql28.Append("[isMenu] dbLogical NOT NULL,");
            strSql28.Append("[LastTime] datetime NOT NULL,");
            strSql28.Append("[menuStyle] dbLong NOT NULL,");
            strSql28.Append("CONSTRAINT [PK_TP_FUNCTION] PRIMARY KEY ([funid]))");
            num = DbHelperSQLite.ExecuteLSql(strSql28.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_WaitingForCheckApps is keyed on ClientId and Comid, with one required
            // CheckPassTime per pair.
            StringBuilder strSql29 = new StringBuilder();
            strSql29.Append(" CREATE TABLE [tp_WaitingForCheckApps] (");
            strSql29.Append(" [ClientId] nvarchar(50) NOT NULL");
            strSql29.Append(" ,[Comid] nvarchar(50) NOT NULL");
            strSql29.Append(" ,[CheckPassTime] datetime NOT NULL");
            strSql29.Append(" ,PRIMARY KEY ([ClientId],[Comid])) ");
            num = DbHelperSQLite.ExecuteLSql(strSql29.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_cpuNum_Android is keyed by cpuId (30 wide). CpuNameFact is NOT NULL here, so an
            // insert must supply it. OrderOnApp, both timestamps and the IsSystemType bit are
            // required; Remark is optional.
            StringBuilder strSql30 = new StringBuilder();
            strSql30.Append(" CREATE TABLE [tp_cpuNum_Android] (");
            strSql30.Append(" [cpuId] nvarchar(30) NOT NULL PRIMARY KEY");
            strSql30.Append(" ,[CpuName] nvarchar(30) NOT NULL");
            strSql30.Append(" ,[CpuNameFact] nvarchar(30) NOT NULL");
            strSql30.Append(" ,[Remark] nvarchar(50) ");
            strSql30.Append(" ,[OrderOnApp] int NOT NULL");
            strSql30.Append(" ,[InsertTime] datetime NOT NULL");
            strSql30.Append(" ,[LastUpDateTime] datetime NOT NULL");
            strSql30.Append(" ,[IsSystemType] bit NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql30.ToString(), SqliteFileData);
            if (num < 0) return false;

            // tp_CPUNum_ISO leaves the table name unbracketed, which works because the name has no
            // spaces or reserved words. Unlike the Android table above, CpuNameFact is optional
            // here.
            StringBuilder strSql31 = new StringBuilder();
            strSql31.Append("CREATE TABLE tp_CPUNum_ISO (");
            strSql31.Append("[cpuId] nvarchar(30) NOT NULL PRIMARY KEY");
            strSql31.Append(",[CpuName] nvarchar(30) NOT NULL");
            strSql31.Append(",[CpuNameFact] nvarchar(30)");
            strSql31.Append(",[Remark] nvarchar(50)");
            strSql31.Append(",[OrderOnApp] int NOT NULL");
            strSql31.Append(",[InsertTime] datetime NOT NULL");
            strSql31.Append(",[LastUpDateTime] datetime NOT NULL");
            strSql31.Append(",[IsSystemType] bit NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql31.ToString(), SqliteFileData);
            if (num < 0) return false;

            // tp_GlobalSettings declares KeyValue as the key, an optional KeyValueSet, a required
            // Remark and KeyTypes, an optional AnisType and a required KeyShow bit.
            StringBuilder strSql32 = new StringBuilder();
            strSql32.Append("CREATE TABLE tp_GlobalSettings (");
            strSql32.Append("[KeyValue] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql32.Append(",[KeyValueSet] nvarchar(50)");
            strSql32.Append(",[Remark] nvarchar(50) NOT NULL");
            strSql32.Append(",[KeyTypes] int NOT NULL");
            strSql32.Append(",[AnisType] nvarchar(200)");
            strSql32.Append(",[KeyShow] bit NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql32.ToString(), SqliteFileData);
            if (num < 0) return false;

            // tp_Users is keyed by UserID. Score, ForBan, VIPIsOver, ScoreVIPMonthNum and
            // VIPTotalCount are NOT NULL with no default, so every insert must supply them. The
            // VIP and score timestamps, contact fields and AgentName may be NULL. attachment is
            // declared bytea, which contains none of the affinity keywords and so gets NUMERIC
            // affinity.
            StringBuilder strSql33 = new StringBuilder();
            strSql33.Append("CREATE TABLE tp_Users (");
            strSql33.Append("[UserID] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql33.Append(",[UserName] nvarchar(50) NOT NULL");
            strSql33.Append(",[Pwd] nvarchar(50) NOT NULL");
            strSql33.Append(",[LastUpdatetime] datetime Default getdate() NOT NULL");
            strSql33.Append(",[InsertTime] datetime Default getdate() NOT NULL");
            strSql33.Append(",[UserCName] nvarchar(50) NULL");
            strSql33.Append(",[UserDesc] nvarchar(200) NULL");
            strSql33.Append(",[Score] int NOT NULL");
            strSql33.Append(",[ForBan] bit NOT NULL");
            strSql33.Append(",[VIPIsOver] bit NOT NULL");
            strSql33.Append(",[VIPStartTime] datetime NULL");
            strSql33.Append(",[VIPEndTime] datetime NULL");
            strSql33.Append(",[ScoreLastTime] datetime NULL");
            strSql33.Append(",[ScoreVIPMonthNum] int NOT NULL");
            strSql33.Append(",[VIPTotalCount] int NOT NULL");
            strSql33.Append(",[sex] nvarchar(10) NULL");
            strSql33.Append(",[attachment] bytea NULL");
            strSql33.Append(",[email] nvarchar(50) NULL");
            strSql33.Append(",[telPhone] int NULL");
            strSql33.Append(",[WEIXINHAO] nvarchar(50) NULL");
            strSql33.Append(",[QQHAO] nvarchar(50) NULL");
            strSql33.Append(",[AgentName] nvarchar(50) NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql33.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_UpDateAj requires all five columns. ugzDate is text, not datetime, so sorting or
            // comparing it works character by character. Example: "10" sorts before "9". The table
            // has no key.
            StringBuilder strSql34 = new StringBuilder();
            strSql34.Append("CREATE TABLE tp_UpDateAj (");
            strSql34.Append("[ugzAddress] nvarchar(100) NOT NULL,");
            strSql34.Append("[ugzUrl] nvarchar(300) NOT NULL,");
            strSql34.Append("[ugzIsMust] dbLogical  NOT NULL,");
            strSql34.Append("[ugzDescribe] nvarchar(500) NOT NULL,");
            strSql34.Append("[ugzDate] nvarchar(50) NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql34.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_StopApp names appStopId as its key. tStopTime and hourArea are text columns.
            // iStopLogic, iConLogic, cMsgNum and CountDay are required ints. isRuning and
            // isShowMsg are required dbLogical flags, and modifyTime and inserTime are required
            // timestamps.
            StringBuilder strSql35 = new StringBuilder();
            strSql35.Append("CREATE TABLE tp_StopApp (");
            strSql35.Append("[appStopId] nvarchar(50) NOT NULL PRIMARY KEY ");
            strSql35.Append(",[appStopCName] nvarchar(50) NOT NULL");
            strSql35.Append(",[appStopEName] nvarchar(50) NOT NULL");
            strSql35.Append(",[Remark] nvarchar(200) ");
            strSql35.Append(",[tStopTime] nvarchar(50) ");
            strSql35.Append(",[iStopLogic] int NOT NULL");
            strSql35.Append(",[iConLogic] int NOT NULL");
            strSql35.Append(",[isRuning] dbLogical NOT NULL");
            strSql35.Append(",[inTimeMsg] nvarchar(200) ");
            strSql35.Append(",[runTimeMsg] nvarchar(200) ");
            strSql35.Append(",[isShowMsg] dbLogical NOT NULL");
            strSql35.Append(",[cMsgNum] int NOT NULL");
            strSql35.Append(",[CountDay] int NOT NULL");
            strSql35.Append(",[modifyTime] datetime NOT NULL");
            strSql35.Append(",[inserTime] datetime NOT NULL");
            strSql35.Append(",[hourArea] nvarchar(50) ");
            strSql35.Append(",CONSTRAINT [PK_TP_STOPAPP] PRIMARY KEY ([appStopId])) ");
            num = DbHelperSQLite.ExecuteLSql(strSql35.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_StopAppPermissionUsers pairs a UserId with an appStopId and has no key. The same
            // pair inserted twice is stored twice.
            StringBuilder strSql36 = new StringBuilder();
            strSql36.Append("CREATE TABLE tp_StopAppPermissionUsers (");
            strSql36.Append("[UserId] nvarchar(50) NOT NULL");
            strSql36.Append(",[appStopId] nvarchar(50) NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql36.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_Task is keyed by TaskId. All ten columns are NOT NULL, including Task_Next_Time
            // and the two dbLogical flags isReady and isBeap, so an insert has to provide a value
            // for each.
            StringBuilder strSql37 = new StringBuilder();
            strSql37.Append("CREATE TABLE tp_Task (");
            strSql37.Append("[TaskId] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql37.Append(",[TaskCode] int NOT NULL");
            strSql37.Append(",[TaskName] nvarchar(50) NOT NULL");
            strSql37.Append(",[TaskEName] nvarchar(50) NOT NULL");
            strSql37.Append(",[TaskHowOn] nvarchar(20) NOT NULL");
            strSql37.Append(",[isReady] dbLogical NOT NULL");
            strSql37.Append(",[Task_Next_Time] datetime NOT NULL");
            strSql37.Append(",[isBeap] dbLogical NOT NULL");
            strSql37.Append(",[Task_Time_Inter] int NOT NULL");
            strSql37.Append(",[Task_Time_Set] nvarchar(20) NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql37.ToString(), SqliteFileData);
            if (num < 0) return false;
            // This tp_CodeList statement has no foreign key clause, so deleting a tp_Code row
            // would leave its list rows in place if this definition were the one in force.
            StringBuilder strSql38 = new StringBuilder();
            strSql38 = new StringBuilder();
            strSql38.Append("CREATE TABLE tp_CodeList (");
            strSql38.Append("[ListID] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql38.Append(",[CodeType] nvarchar(50) NOT NULL");
            strSql38.Append(",[DataValue] nvarchar(50) NOT NULL");
            strSql38.Append(",[DataText] nvarchar(50) NOT NULL");
            strSql38.Append(",[LastUpdate] datetime NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql38.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_Code with CodeType declared PRIMARY KEY inline, not through a named constraint,
            // plus a required LastModify and IsSystem.
            StringBuilder strSql39 = new StringBuilder();
            strSql39.Append("CREATE TABLE tp_Code (");
            strSql39.Append("[CodeType] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql39.Append(",[LastModify] datetime NOT NULL");
            strSql39.Append(",[IsSystem] bit NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql39.ToString(), SqliteFileData);
            if (num < 0) return false;


            num = -1;
            // tp_Users with UserId as the key and the collation name Chinese_PRC_CS_AS on each
            // text column. Sex is dbLong with DEFAULT 0, so an insert that omits it stores 0. This
            // column set has Position and no score or VIP columns.
            StringBuilder strSql40 = new StringBuilder();
            strSql40 = new StringBuilder();
            strSql40.Append("CREATE TABLE tp_Users (");
            strSql40.Append("[UserId] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL PRIMARY KEY");
            strSql40.Append(",[UserName] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql40.Append(",[Pwd] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql40.Append(",[UserCName] nvarchar(50) COLLATE Chinese_PRC_CS_AS");
            strSql40.Append(",[UserDesc] nvarchar(200) COLLATE Chinese_PRC_CS_AS");
            strSql40.Append(",[Sex] dbLong DEFAULT 0");
            strSql40.Append(",[Position] nvarchar(50) COLLATE Chinese_PRC_CS_AS");
            strSql40.Append(",[LastUpdatetime] datetime NOT NULL");
            strSql40.Append(",[InsertTime] datetime NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql40.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_UpGradeApps with a required PName column in addition to ClientID, Comid and
            // UVersion. It has no key.
            StringBuilder strSql41 = new StringBuilder();
            strSql41.Append("CREATE TABLE tp_UpGradeApps (");
            strSql41.Append("[ClientID] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql41.Append(",[Comid] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql41.Append(",[PName] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql41.Append(",[UVersion] dbLong NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql41.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_UpDateSoft with no primary key clause, so a comid and uversion pair could repeat
            // under this definition. uversion and ControlDegree use dbLong and isForced uses
            // dbLogical.
            StringBuilder strSql42 = new StringBuilder();
            strSql42 = new StringBuilder();
            strSql42.Append("CREATE TABLE tp_UpDateSoft (");
            strSql42.Append("[comid] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql42.Append(",[pname] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql42.Append(",[uversion] dbLong NOT NULL");
            strSql42.Append(",[update_str] nvarchar(100) COLLATE Chinese_PRC_CS_AS");
            strSql42.Append(",[downloadUrl] nvarchar(100) COLLATE Chinese_PRC_CS_AS");
            strSql42.Append(",[ControlDegree] dbLong NOT NULL");
            strSql42.Append(",[isForced] dbLogical NOT NULL");
            strSql42.Append(",[Remark] nvarchar(200) COLLATE Chinese_PRC_CS_AS");
            strSql42.Append(",[InsertTime] datetime NOT NULL");
            strSql42.Append(",[UpdTime] datetime NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql42.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_AndroidAppMarket with the word AutoIncrement standing where the type of arkID
            // goes, followed by PRIMARY KEY. arkPName and arkCName are 300 wide. arkUseCount
            // (dbLong) and arkLastData are required.
            StringBuilder strSql43 = new StringBuilder();
            strSql43.Append("CREATE TABLE tp_AndroidAppMarket (");
            strSql43.Append("[arkID] AutoIncrement PRIMARY KEY");
            strSql43.Append(",[arkPName] nvarchar(300) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql43.Append(",[arkCName] nvarchar(300) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql43.Append(",[arkUseCount] dbLong NOT NULL");
            strSql43.Append(",[arkLastData] datetime NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql43.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_CountReport has no key. crClientID, crEvent, crOnTime and crLastData are
            // required. The event parameter, report id and both names may be NULL.
            StringBuilder strSql44 = new StringBuilder();
            strSql44.Append("CREATE TABLE tp_CountReport (");
            strSql44.Append("[crClientID] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql44.Append(",[crEvent] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql44.Append(",[crEventParam] nvarchar(200) COLLATE Chinese_PRC_CS_AS");
            strSql44.Append(",[crReportId] nvarchar(100) COLLATE Chinese_PRC_CS_AS");
            strSql44.Append(",[crCNName] nvarchar(50) COLLATE Chinese_PRC_CS_AS");
            strSql44.Append(",[crENName] nvarchar(50) COLLATE Chinese_PRC_CS_AS");
            strSql44.Append(",[crOnTime] datetime NOT NULL");
            strSql44.Append(",[crLastData] datetime NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql44.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_CountReportType gives CcrId the type name Long with PRIMARY KEY and
            // AUTOINCREMENT. CcrSystem is a dbLogical flag, and CcrOrder is a required int used
            // alongside the three name columns.
            StringBuilder strSql45 = new StringBuilder();
            strSql45.Append("CREATE TABLE tp_CountReportType (");
            strSql45.Append("[CcrId] Long Primary Key AUTOINCREMENT");
            strSql45.Append(",[CcrEvent] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql45.Append(",[CcrCName] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql45.Append(",[CcrEName] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql45.Append(",[CcrSystem] dbLogical NOT NULL");
            strSql45.Append(",[CcrRemark] nvarchar(200) COLLATE Chinese_PRC_CS_AS");
            strSql45.Append(",[CcrOrder] int NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql45.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_AppTypes_Android here leaves LastUpdatetime nullable. ConsumeCoin and
            // ConsumeCoinName are NOT NULL with no default in this version, so inserts must pass
            // both explicitly.
            StringBuilder strSql46 = new StringBuilder();
            strSql46.Append("CREATE TABLE tp_AppTypes_Android (");
            strSql46.Append("[ID] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql46.Append(",[CName] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql46.Append(",[EName] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql46.Append(",[LastUpdatetime] datetime");
            strSql46.Append(",[Remark] nvarchar(200) COLLATE Chinese_PRC_CS_AS");
            strSql46.Append(",[IconWebUrl] nvarchar(200) COLLATE Chinese_PRC_CS_AS");
            strSql46.Append(",[InsertTime] datetime NOT NULL");
            strSql46.Append(",[OrderOnApp] dbLong NOT NULL");
            strSql46.Append(",[EIndex] nvarchar(50) COLLATE Chinese_PRC_CS_AS");
            strSql46.Append(",[ConsumeCoin] dbLong NOT NULL");
            strSql46.Append(",[ConsumeCoinName] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql46.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_AppTypes_ISO matches the Android statement just above, except that LastUpdatetime
            // is NOT NULL here.
            StringBuilder strSql47 = new StringBuilder();
            strSql47.Append("CREATE TABLE tp_AppTypes_ISO (");
            strSql47.Append("[ID] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql47.Append(",[CName] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql47.Append(",[EName] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql47.Append(",[LastUpdatetime] datetime NOT NULL");
            strSql47.Append(",[Remark] nvarchar(200) COLLATE Chinese_PRC_CS_AS");
            strSql47.Append(",[IconWebUrl] nvarchar(200) COLLATE Chinese_PRC_CS_AS");
            strSql47.Append(",[InsertTime] datetime NOT NULL");
            strSql47.Append(",[OrderOnApp] dbLong NOT NULL");
            strSql47.Append(",[EIndex] nvarchar(50) COLLATE Chinese_PRC_CS_AS");
            strSql47.Append(",[ConsumeCoin] dbLong NOT NULL");
            strSql47.Append(",[ConsumeCoinName] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql47.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_AppTypes_WP uses the same columns and nullability as the ISO statement above.
            StringBuilder strSql48 = new StringBuilder();
            strSql48.Append("CREATE TABLE tp_AppTypes_WP (");
            strSql48.Append("[ID] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql48.Append(",[CName] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql48.Append(",[EName] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql48.Append(",[LastUpdatetime] datetime NOT NULL");
            strSql48.Append(",[Remark] nvarchar(200) COLLATE Chinese_PRC_CS_AS");
            strSql48.Append(",[IconWebUrl] nvarchar(200) COLLATE Chinese_PRC_CS_AS");
            strSql48.Append(",[InsertTime] datetime NOT NULL");
            strSql48.Append(",[OrderOnApp] dbLong NOT NULL");
            strSql48.Append(",[EIndex] nvarchar(50) COLLATE Chinese_PRC_CS_AS");
            strSql48.Append(",[ConsumeCoin] dbLong NOT NULL");
            strSql48.Append(",[ConsumeCoinName] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql48.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_SoftWareType keyed by pname, with isRunServer declared dbLogical in place of bit.
            // Both type names get NUMERIC affinity under SQLite, so stored values compare the same
            // either way.
            StringBuilder strSql49 = new StringBuilder();
            strSql49.Append("CREATE TABLE tp_SoftWareType (");
            strSql49.Append("[pname] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL PRIMARY KEY");
            strSql49.Append(",[pcname] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql49.Append(",[pdesc] nvarchar(100) COLLATE Chinese_PRC_CS_AS");
            strSql49.Append(",[isRunServer] dbLogical NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql49.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_SystemTasks in this form allows SystemLogs up to 500 characters, and puts the
            // collation on SystemState and SystemLogs only.
            StringBuilder strSql50 = new StringBuilder();
            strSql50.Append("CREATE TABLE tp_SystemTasks (");
            strSql50.Append("[SystemTaskId] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql50.Append(",[SystemTaskType] nvarchar(50) NOT NULL");
            strSql50.Append(",[SystemTaskCName] nvarchar(50) NOT NULL");
            strSql50.Append(",[SystemTaskEName] nvarchar(50) NOT NULL");
            strSql50.Append(",[SystemTiming] nvarchar(50)");
            strSql50.Append(",[SystemLastOnTime] datetime");
            strSql50.Append(",[SystemNextOnTime] datetime");
            strSql50.Append(",[SystemTiskParamter] nvarchar(2000)");
            strSql50.Append(",[SystemState] nvarchar(20) COLLATE Chinese_PRC_CS_AS");
            strSql50.Append(",[SystemLastUpdate] datetime NOT NULL");
            strSql50.Append(",[SystemLogs] nvarchar(500) COLLATE Chinese_PRC_CS_AS)");
            num = DbHelperSQLite.ExecuteLSql(strSql50.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_StopAppPermissionUsers with the collation on both columns. There is still no key,
            // so duplicate pairs are kept.
            StringBuilder strSql51 = new StringBuilder();
            strSql51.Append("CREATE TABLE tp_StopAppPermissionUsers (");
            strSql51.Append("[UserId] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql51.Append(",[appStopId] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql51.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_Task using dbLong for TaskCode and Task_Time_Inter and dbLogical for the two
            // flags. Every column is again required.
            StringBuilder strSql52 = new StringBuilder();
            strSql52.Append("CREATE TABLE tp_Task (");
            strSql52.Append("[TaskId] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL PRIMARY KEY");
            strSql52.Append(",[TaskCode] dbLong NOT NULL");
            strSql52.Append(",[TaskName] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql52.Append(",[TaskEName] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql52.Append(",[TaskHowOn] nvarchar(20) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql52.Append(",[isReady] dbLogical NOT NULL");
            strSql52.Append(",[Task_Next_Time] datetime NOT NULL");
            strSql52.Append(",[isBeap] dbLogical NOT NULL");
            strSql52.Append(",[Task_Time_Inter] dbLong NOT NULL");
            strSql52.Append(",[Task_Time_Set] nvarchar(20) COLLATE Chinese_PRC_CS_AS NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql52.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_CodeList with the collation on each text column and no foreign key to tp_Code.
            StringBuilder strSql53 = new StringBuilder();
            strSql53.Append("CREATE TABLE tp_CodeList (");
            strSql53.Append("[ListID] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL PRIMARY KEY");
            strSql53.Append(",[CodeType] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql53.Append(",[DataValue] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql53.Append(",[DataText] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql53.Append(",[LastUpdate] datetime NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql53.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_Code with IsSystem declared dbLogical in place of bit.
            StringBuilder strSql54 = new StringBuilder();
            strSql54.Append("CREATE TABLE tp_Code (");
            strSql54.Append("[CodeType] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL PRIMARY KEY");
            strSql54.Append(",[LastModify] datetime NOT NULL");
            strSql54.Append(",[IsSystem] dbLogical NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql54.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_Globalsettings, where only AnisType carries the collation. KeyValue is the key,
            // and Remark, KeyTypes and KeyShow are required.
            StringBuilder strSql55 = new StringBuilder();
            strSql55.Append("CREATE TABLE tp_Globalsettings (");
            strSql55.Append("[KeyValue] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql55.Append(",[KeyValueSet] nvarchar(50)");
            strSql55.Append(",[Remark] nvarchar(50) NOT NULL");
            strSql55.Append(",[KeyTypes] int NOT NULL");
            strSql55.Append(",[AnisType] nvarchar(200) COLLATE Chinese_PRC_CS_AS");
            strSql55.Append(",[KeyShow] bit NOT NULL) ");
            num = DbHelperSQLite.ExecuteLSql(strSql55.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_Function with funid declared PRIMARY KEY inline. fpid, menuIcon and fhrefurl may
            // be NULL; the three dbLogical flags, LastTime and menuStyle are required.
            StringBuilder strSql56 = new StringBuilder();
            strSql56 = new StringBuilder();
            strSql56.Append("CREATE TABLE tp_Function (");
            strSql56.Append("[funid] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql56.Append(",[fpid] nvarchar(50)");
            strSql56.Append(",[fname] nvarchar(50) NOT NULL");
            strSql56.Append(",[isFinish] dbLogical NOT NULL");
            strSql56.Append(",[menuIcon] nvarchar(50) COLLATE Chinese_PRC_CS_AS");
            strSql56.Append(",[fhrefurl] nvarchar(50) COLLATE Chinese_PRC_CS_AS");
            strSql56.Append(",[CanDelete] dbLogical NOT NULL");
            strSql56.Append(",[isMenu] dbLogical NOT NULL");
            strSql56.Append(",[LastTime] datetime NOT NULL");
            strSql56.Append(",[menuStyle] dbLong NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql56.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_User_RightMenu is keyed by uMenuId alone. The same userId and funId pair can
            // therefore appear under different uMenuId values. Master is a required dbLogical
            // flag.
            StringBuilder strSql57 = new StringBuilder();
            strSql57.Append("CREATE TABLE tp_User_RightMenu (");
            strSql57.Append("[uMenuId] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql57.Append(",[userId] nvarchar(50) NOT NULL");
            strSql57.Append(",[funId] nvarchar(50) NOT NULL");
            strSql57.Append(",[Master] dbLogical NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql57.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_AppTypes_Android with ConsumeCoin as bigint DEFAULT 0. bigint and int both get
            // INTEGER affinity, so they store values the same way.
            StringBuilder strSql58 = new StringBuilder();
            strSql58.Append("CREATE TABLE [tp_AppTypes_Android] (");
            strSql58.Append("[ID] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql58.Append(",[CName] nvarchar(50) NOT NULL");
            strSql58.Append(",[EName] nvarchar(50) NOT NULL");
            strSql58.Append(",[LastUpdatetime] datetime NOT NULL");
            strSql58.Append(",[Remark] nvarchar(200) ");
            strSql58.Append(",[IconWebUrl] nvarchar(200) ");
            strSql58.Append(",[InsertTime] datetime NOT NULL");
            strSql58.Append(",[OrderOnApp] int NOT NULL");
            strSql58.Append(",[EIndex] nvarchar(50) ");
            strSql58.Append(",[ConsumeCoin] bigint DEFAULT 0 NOT NULL");
            strSql58.Append(",[ConsumeCoinName] nvarchar(50) DEFAULT '' NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql58.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_CPUNum_ISO bracketed, with CpuNameFact and Remark optional and the rest required.
            StringBuilder strSql59 = new StringBuilder();
            strSql59.Append("CREATE TABLE [tp_CPUNum_ISO] (");
            strSql59.Append("[cpuId] nvarchar(30) NOT NULL PRIMARY KEY");
            strSql59.Append(",[CpuName] nvarchar(30) NOT NULL");
            strSql59.Append(",[CpuNameFact] nvarchar(30) ");
            strSql59.Append(",[Remark] nvarchar(50) ");
            strSql59.Append(",[OrderOnApp] int NOT NULL");
            strSql59.Append(",[InsertTime] datetime NOT NULL");
            strSql59.Append(",[LastUpDateTime] datetime NOT NULL");
            strSql59.Append(",[IsSystemType] bit NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql59.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_Users without collations, with Sex as bigint DEFAULT 0. An insert that leaves out
            // Sex stores 0.
            StringBuilder strSql60 = new StringBuilder();
            strSql60.Append("CREATE TABLE [tp_Users] (");
            strSql60.Append("[UserId] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql60.Append(",[UserName] nvarchar(50) NOT NULL");
            strSql60.Append(",[Pwd] nvarchar(50) NOT NULL");
            strSql60.Append(",[UserCName] nvarchar(50) ");
            strSql60.Append(",[UserDesc] nvarchar(200) ");
            strSql60.Append(",[Sex] bigint DEFAULT 0");
            strSql60.Append(",[Position] nvarchar(50) ");
            strSql60.Append(",[LastUpdatetime] datetime NOT NULL");
            strSql60.Append(",[InsertTime] datetime NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql60.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_UpGradeApps with UVersion as int and the PName column included; no key.
            StringBuilder strSql61 = new StringBuilder();
            strSql61.Append("CREATE TABLE [tp_UpGradeApps] (");
            strSql61.Append("[ClientID] nvarchar(50) NOT NULL");
            strSql61.Append(",[Comid] nvarchar(50) NOT NULL");
            strSql61.Append(",[PName] nvarchar(50) NOT NULL");
            strSql61.Append(",[UVersion] int NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql61.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_UpDateSoft with the named two-column key PK_TP_UPDATESOFT on comid and uversion.
            // Example: (A, 3) can be added next to (A, 2), but not a second (A, 2).
            StringBuilder strSql62 = new StringBuilder();
            strSql62.Append("CREATE TABLE [tp_UpDateSoft] (");
            strSql62.Append("[comid] nvarchar(50) NOT NULL");
            strSql62.Append(",[pname] nvarchar(50) NOT NULL");
            strSql62.Append(",[uversion] int NOT NULL");
            strSql62.Append(",[update_str] nvarchar(100) ");
            strSql62.Append(",[downloadUrl] nvarchar(100) ");
            strSql62.Append(",[ControlDegree] int NOT NULL");
            strSql62.Append(",[isForced] bit NOT NULL");
            strSql62.Append(",[Remark] nvarchar(200) ");
            strSql62.Append(",[InsertTime] datetime NOT NULL");
            strSql62.Append(",[UpdTime] datetime NOT NULL");
            strSql62.Append(",CONSTRAINT [PK_TP_UPDATESOFT] PRIMARY KEY ([comid],[uversion]))");
            num = DbHelperSQLite.ExecuteLSql(strSql62.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_AndroidAppMarket with arkID as int PRIMARY KEY AUTOINCREMENT. arkUseCount is
            // declared with the type name early, which carries none of the affinity keywords.
            StringBuilder strSql63 = new StringBuilder();
            strSql63.Append("CREATE TABLE [tp_AndroidAppMarket] (");
            strSql63.Append("[arkID] int NOT NULL PRIMARY KEY AUTOINCREMENT");
            strSql63.Append(",[arkPName] nvarchar(300) NOT NULL");
            strSql63.Append(",[arkCName] nvarchar(300) NOT NULL");
            strSql63.Append(",[arkUseCount] early NOT NULL");
            strSql63.Append(",[arkLastData] datetime NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql63.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_CountReport without collations. It keeps the same required and optional columns
            // as the earlier statement for this table and has no key.
            StringBuilder strSql64 = new StringBuilder();
            strSql64.Append("CREATE TABLE [tp_CountReport] (");
            strSql64.Append("[crClientID] nvarchar(50) NOT NULL");
            strSql64.Append(",[crEvent] nvarchar(50) NOT NULL");
            strSql64.Append(",[crEventParam] nvarchar(200) ");
            strSql64.Append(",[crReportId] nvarchar(100) ");
            strSql64.Append(",[crCNName] nvarchar(50) ");
            strSql64.Append(",[crENName] nvarchar(50) ");
            strSql64.Append(",[crOnTime] datetime NOT NULL");
            strSql64.Append(",[crLastData] datetime NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql64.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_CountReportType written in lower case. SQL keywords are not case-sensitive, so
            // "long not null primary key autoincrement" reads the same as upper case.
            StringBuilder strSql65 = new StringBuilder();
            strSql65.Append("CREATE TABLE tp_CountReportType (");
            strSql65.Append("[CcrId] long not null primary key autoincrement");
            strSql65.Append(",[CcrEvent] nvarchar(50) NOT NULL");
            strSql65.Append(",[CcrCName] nvarchar(50) NOT NULL");
            strSql65.Append(",[CcrEName] nvarchar(50) NOT NULL");
            strSql65.Append(",[CcrSystem] dbLogical NOT NULL");
            strSql65.Append(",[CcrRemark] nvarchar(200)");
            strSql65.Append(",[CcrOrder] int NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql65.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_AppTypes_ISO with bigint ConsumeCoin defaulting to 0 and ConsumeCoinName with its
            // own default, both NOT NULL.
            StringBuilder strSql66 = new StringBuilder();
            strSql66.Append("CREATE TABLE [tp_AppTypes_ISO] (");
            strSql66.Append("[ID] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql66.Append(",[CName] nvarchar(50) NOT NULL");
            strSql66.Append(",[EName] nvarchar(50) NOT NULL");
            strSql66.Append(",[LastUpdatetime] datetime NOT NULL");
            strSql66.Append(",[Remark] nvarchar(200) ");
            strSql66.Append(",[IconWebUrl] nvarchar(200) ");
            strSql66.Append(",[InsertTime] datetime NOT NULL");
            strSql66.Append(",[OrderOnApp] int NOT NULL");
            strSql66.Append(",[EIndex] nvarchar(50) ");
            strSql66.Append(",[ConsumeCoin] bigint DEFAULT 0 NOT NULL");
            strSql66.Append(",[ConsumeCoinName] nvarchar(50) DEFAULT '' NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql66.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_AppTypes_WP with the same columns and defaults as the ISO statement just above.
            StringBuilder strSql67 = new StringBuilder();
            strSql67.Append("CREATE TABLE [tp_AppTypes_WP] (");
            strSql67.Append("[ID] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql67.Append(",[CName] nvarchar(50) NOT NULL");
            strSql67.Append(",[EName] nvarchar(50) NOT NULL");
            strSql67.Append(",[LastUpdatetime] datetime NOT NULL");
            strSql67.Append(",[Remark] nvarchar(200) ");
            strSql67.Append(",[IconWebUrl] nvarchar(200) ");
            strSql67.Append(",[InsertTime] datetime NOT NULL");
            strSql67.Append(",[OrderOnApp] int NOT NULL");
            strSql67.Append(",[EIndex] nvarchar(50) ");
            strSql67.Append(",[ConsumeCoin] bigint DEFAULT 0 NOT NULL");
            strSql67.Append(",[ConsumeCoinName] nvarchar(50) DEFAULT '' NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql67.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_SoftWareType bracketed, with isRunServer as bit.
            StringBuilder strSql68 = new StringBuilder();
            strSql68.Append("CREATE TABLE [tp_SoftWareType] (");
            strSql68.Append("[pname] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql68.Append(",[pcname] nvarchar(50) NOT NULL");
            strSql68.Append(",[pdesc] nvarchar(100) ");
            strSql68.Append(",[isRunServer] bit NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql68.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_SystemTasks bracketed, with no collations and SystemLogs 500 wide. Only the id,
            // type, two names and SystemLastUpdate are required.
            StringBuilder strSql69 = new StringBuilder();
            strSql69.Append("CREATE TABLE [tp_SystemTasks] (");
            strSql69.Append("[SystemTaskId] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql69.Append(",[SystemTaskType] nvarchar(50) NOT NULL");
            strSql69.Append(",[SystemTaskCName] nvarchar(50) NOT NULL");
            strSql69.Append(",[SystemTaskEName] nvarchar(50) NOT NULL");
            strSql69.Append(",[SystemTiming] nvarchar(50) ");
            strSql69.Append(",[SystemLastOnTime] datetime ");
            strSql69.Append(",[SystemNextOnTime] datetime ");
            strSql69.Append(",[SystemTiskParamter] nvarchar(2000) ");
            strSql69.Append(",[SystemState] nvarchar(20) ");
            strSql69.Append(",[SystemLastUpdate] datetime NOT NULL");
            strSql69.Append(",[SystemLogs] nvarchar(500)) ");
            num = DbHelperSQLite.ExecuteLSql(strSql69.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_StopAppPermissionUsers bracketed, with two required columns and no key.
            StringBuilder strSql70 = new StringBuilder();
            strSql70.Append("CREATE TABLE [tp_StopAppPermissionUsers] (");
            strSql70.Append("[UserId] nvarchar(50) NOT NULL");
            strSql70.Append(",[appStopId] nvarchar(50) NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql70.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_Task bracketed, using int and bit in place of dbLong and dbLogical. All columns
            // remain NOT NULL.
            StringBuilder strSql71 = new StringBuilder();
            strSql71.Append("CREATE TABLE [tp_Task] (");
            strSql71.Append("[TaskId] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql71.Append(",[TaskCode] int NOT NULL");
            strSql71.Append(",[TaskName] nvarchar(50) NOT NULL");
            strSql71.Append(",[TaskEName] nvarchar(50) NOT NULL");
            strSql71.Append(",[TaskHowOn] nvarchar(20) NOT NULL");
            strSql71.Append(",[isReady] bit NOT NULL");
            strSql71.Append(",[Task_Next_Time] datetime NOT NULL");
            strSql71.Append(",[isBeap] bit NOT NULL");
            strSql71.Append(",[Task_Time_Inter] int NOT NULL");
            strSql71.Append(",[Task_Time_Set] nvarchar(20) NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql71.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_CodeList bracketed, without collation or foreign key. ListID is the key.
            StringBuilder strSql72 = new StringBuilder();
            strSql72 = new StringBuilder();
            strSql72.Append("CREATE TABLE [tp_CodeList] (");
            strSql72.Append("[ListID] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql72.Append(",[CodeType] nvarchar(50) NOT NULL");
            strSql72.Append(",[DataValue] nvarchar(50) NOT NULL");
            strSql72.Append(",[DataText] nvarchar(50) NOT NULL");
            strSql72.Append(",[LastUpdate] datetime NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql72.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_Code bracketed, with the collation on CodeType only.
            StringBuilder strSql73 = new StringBuilder();
            strSql73.Append("CREATE TABLE [tp_Code] (");
            strSql73.Append("[CodeType] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL PRIMARY KEY");
            strSql73.Append(",[LastModify] datetime NOT NULL");
            strSql73.Append(",[IsSystem] bit NOT NULL) ");
            num = DbHelperSQLite.ExecuteLSql(strSql73.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_Globalsettings bracketed, with no collations. The column list and nullability
            // match the earlier statements for this table.
            StringBuilder strSql74 = new StringBuilder();
            strSql74.Append("CREATE TABLE [tp_Globalsettings] (");
            strSql74.Append("[KeyValue] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql74.Append(",[KeyValueSet] nvarchar(50)");
            strSql74.Append(",[Remark] nvarchar(50) NOT NULL");
            strSql74.Append(",[KeyTypes] int NOT NULL");
            strSql74.Append(",[AnisType] nvarchar(200) ");
            strSql74.Append(",[KeyShow] bit NOT NULL) ");
            num = DbHelperSQLite.ExecuteLSql(strSql74.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_Function bracketed, using bit for the three flags and bigint for menuStyle.
            StringBuilder strSql75 = new StringBuilder();
            strSql75 = new StringBuilder();
            strSql75.Append("CREATE TABLE [tp_Function] (");
            strSql75.Append("[funid] nvarchar(50) NOT NULL PRIMARY KEY");
            strSql75.Append(",[fpid] nvarchar(50)");
            strSql75.Append(",[fname] nvarchar(50) NOT NULL");
            strSql75.Append(",[isFinish] bit NOT NULL");
            strSql75.Append(",[menuIcon] nvarchar(50) ");
            strSql75.Append(",[fhrefurl] nvarchar(50) ");
            strSql75.Append(",[CanDelete] bit NOT NULL");
            strSql75.Append(",[isMenu] bit NOT NULL");
            strSql75.Append(",[LastTime] datetime NOT NULL");
            strSql75.Append(",[menuStyle] bigint NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql75.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_ReportOfToday gives BaseReportID the type name AutoIncrement with NOT NULL
            // PRIMARY KEY. ClientId, ReportDay, DataTranceWay and ErroCode are all required.
            StringBuilder strSql76 = new StringBuilder();
            strSql76.Append("CREATE TABLE [tp_ReportOfToday] (");
            strSql76.Append("[BaseReportID] AutoIncrement NOT NULL PRIMARY KEY");
            strSql76.Append(",[ClientId] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql76.Append(",[ReportDay] datetime NOT NULL");
            strSql76.Append(",[DataTranceWay] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql76.Append(",[ErroCode] int NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql76.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_UserDataStream. Every column is NOT NULL, so an insert must give ChangeKind,
            // EventTime, ReMarkStr, PreValue, CurValue and ReMarkInt. PreValue and CurValue hold a
            // value before and after a change.
            StringBuilder strSql77 = new StringBuilder();
            strSql77 = new StringBuilder();
            strSql77.Append("CREATE TABLE [tp_UserDataStream] (");
            strSql77.Append("[UserStreamID] AutoIncrement NOT NULL PRIMARY KEY");
            strSql77.Append(",[ClientId] nvarchar(50) NOT NULL");
            strSql77.Append(",[ChangeKind] nvarchar(50) NOT NULL");
            strSql77.Append(",[EventTime] datetime NOT NULL");
            strSql77.Append(",[ReMarkStr] nvarchar(100) NOT NULL");
            strSql77.Append(",[PreValue] int NOT NULL");
            // Append returns the same builder, so chaining these calls adds the text exactly as
            // separate Append statements would. The closing ") " ends the column list.
            strSql77.Append(",[CurValue] int NOT NULL")
             .Append(",[ReMarkInt] int NOT NULL")
             .Append(") ");
            num = DbHelperSQLite.ExecuteLSql(strSql77.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_CPUNum_Android in mixed case, with CpuNameFact optional here, unlike the
            // tp_cpuNum_Android statement earlier, which requires it.
            StringBuilder strSql78 = new StringBuilder();
            strSql78.Append("CREATE TABLE [tp_CPUNum_Android] (");
            strSql78.Append("[cpuId] nvarchar(30) NOT NULL PRIMARY KEY");
            strSql78.Append(",[CpuName] nvarchar(30) NOT NULL");
            strSql78.Append(",[CpuNameFact] nvarchar(30)");
            strSql78.Append(",[Remark] nvarchar(50) ");
            strSql78.Append(",[OrderOnApp] int NOT NULL");
            strSql78.Append(",[InsertTime] datetime NOT NULL");
            strSql78.Append(",[LastUpDateTime] datetime NOT NULL");
            strSql78.Append(",[IsSystemType] bit NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql78.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_Tasks with DataVarSize as bigint and the collation on its text columns. Under
            // SQLite, int and bigint both store integers up to eight bytes, so the wider name does
            // not change the range.
            StringBuilder strSql79 = new StringBuilder();
            strSql79.Append("CREATE TABLE [tp_Tasks] (");
            strSql79.Append("[ClientID] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql79.Append(",[TaskId] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql79.Append(",[DataVarSize] bigint NOT NULL");
            strSql79.Append(",[TransferResult] nvarchar(50) COLLATE Chinese_PRC_CS_AS");
            strSql79.Append(",[TransferErrCode] int");
            strSql79.Append(",[PublishedTime] datetime NOT NULL");
            strSql79.Append(",[HandlerEventTime] datetime");
            strSql79.Append(",[TransDate] datetime NOT NULL");
            strSql79.Append(",[IpAddress] nvarchar(50) COLLATE Chinese_PRC_CS_AS");
            strSql79.Append(",[TaskType] nvarchar(5) COLLATE Chinese_PRC_CS_AS)");
            num = DbHelperSQLite.ExecuteLSql(strSql79.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_WaitingForCheckApps bracketed, again keyed on ClientId and Comid.
            StringBuilder strSql80 = new StringBuilder();
            strSql80.Append("CREATE TABLE [tp_WaitingForCheckApps] (");
            strSql80.Append("[ClientId] nvarchar(50) NOT NULL");
            strSql80.Append(",[Comid] nvarchar(50) NOT NULL");
            strSql80.Append(",[CheckPassTime] datetime NOT NULL");
            strSql80.Append(",PRIMARY KEY ([ClientId],[Comid])) ");
            num = DbHelperSQLite.ExecuteLSql(strSql80.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_TaskErrorCodes, with ErrorCode as an int autoincrement key and an optional
            // CodeValue.
            StringBuilder strSql81 = new StringBuilder();
            strSql81.Append("CREATE TABLE [tp_TaskErrorCodes] (");
            strSql81.Append("[ErrorCode] int NOT NULL PRIMARY KEY AUTOINCREMENT");
            strSql81.Append(",[CodeValue] nvarchar(300))");
            num = DbHelperSQLite.ExecuteLSql(strSql81.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_DataApps, with its two columns forming the whole key.
            StringBuilder strSql82 = new StringBuilder();
            strSql82.Append("CREATE TABLE [tp_DataApps] (");
            strSql82.Append("[ClientId] nvarchar(50) NOT NULL");
            strSql82.Append(",[Comid] nvarchar(50) NOT NULL");
            strSql82.Append(",PRIMARY KEY ([ClientId],[Comid]))");
            num = DbHelperSQLite.ExecuteLSql(strSql82.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_Apps, keyed on ClientId and Comid with a required AppLastRunTime.
            StringBuilder strSql83 = new StringBuilder();
            strSql83.Append("CREATE TABLE [tp_Apps] (");
            strSql83.Append("[ClientId] nvarchar(50) NOT NULL");
            strSql83.Append(",[Comid] nvarchar(50) NOT NULL");
            strSql83.Append(",[AppLastRunTime] datetime NOT NULL");
            strSql83.Append(",PRIMARY KEY ([ClientId],[Comid])) ");
            num = DbHelperSQLite.ExecuteLSql(strSql83.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_UserVisitReport has no key. Its BaseReportID is required text up to 300 wide,
            // while tp_ReportOfToday's BaseReportID is that table's key column.
            StringBuilder strSql84 = new StringBuilder();
            strSql84.Append("CREATE TABLE tp_UserVisitReport (");
            strSql84.Append("[ClientID] nvarchar(50) COLLATE Chinese_PRC_CS_AS NOT NULL");
            strSql84.Append(",[ReportDay] datetime NOT NULL");
            strSql84.Append(",[BaseReportID] nvarchar(300) COLLATE Chinese_PRC_CS_AS NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql84.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_FlowReport. FlowID is declared INTEGER Primary KEY followed by AUTO_INCREMENT.
            // TranTaskNum defaults to 0 when left out. FlowNum is bigint, and IpAdress is the only
            // optional column.
            StringBuilder strSql85 = new StringBuilder();
            strSql85.Append("CREATE TABLE [tp_FlowReport] (");
            strSql85.Append("[FlowID] INTEGER Primary KEY AUTO_INCREMENT");
            strSql85.Append(",[ClientId] nvarchar(50) NOT NULL");
            strSql85.Append(",[TrandType] nvarchar(5) NOT NULL");
            strSql85.Append(",[EventTime] datetime NOT NULL");
            strSql85.Append(",[FlowNum] bigint NOT NULL");
            strSql85.Append(",[IpAdress] nvarchar(50) ");
            strSql85.Append(",[TranTaskNum] int DEFAULT 0 NOT NULL) ");
            num = DbHelperSQLite.ExecuteLSql(strSql85.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_ClientUser is keyed on ClientId and UserID, so each client and user pair holds
            // one InsertTime. A repeat insert of the pair is rejected.
            StringBuilder strSql86 = new StringBuilder();
            strSql86.Append("CREATE TABLE [tp_ClientUser] (");
            strSql86.Append("[ClientId] nvarchar(50) NOT NULL");
            strSql86.Append(",[UserID] nvarchar(50) NOT NULL");
            strSql86.Append(",[InsertTime] datetime NOT NULL");
            strSql86.Append(",PRIMARY KEY ([ClientId],[UserID])) ");
            num = DbHelperSQLite.ExecuteLSql(strSql86.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_AppMarketUsingDetailed gives arkDetailedID the type name AutoIncrement as its
            // key. arkPName matches the 300 width of arkPName in tp_AndroidAppMarket, so a value
            // that fits one fits the other.
            StringBuilder strSql87 = new StringBuilder();
            strSql87.Append("CREATE TABLE [tp_AppMarketUsingDetailed] (");
            strSql87.Append("[arkDetailedID] AutoIncrement Primary KEY");
            strSql87.Append(",[arkPName] nvarchar(300) NOT NULL");
            strSql87.Append(",[ClientId] nvarchar(50) NOT NULL");
            strSql87.Append(",[arkInsertTime] datetime NOT NULL)");
            num = DbHelperSQLite.ExecuteLSql(strSql87.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_TaskAddress has no key. LocalPath and RemoutPath are required, 150 wide, and the
            // same TaskId and ClientId can repeat.
            StringBuilder strSql88 = new StringBuilder();
            strSql88.Append("CREATE TABLE [tp_TaskAddress] (");
            strSql88.Append("[TaskId] nvarchar(50) NOT NULL");
            strSql88.Append(",[ClientId] nvarchar(50) NOT NULL");
            strSql88.Append(",[LocalPath] nvarchar(150) NOT NULL");
            strSql88.Append(",[RemoutPath] nvarchar(150) NOT NULL");
            strSql88.Append(",[Remark] nvarchar(150) )");
            num = DbHelperSQLite.ExecuteLSql(strSql88.ToString(), SqliteFileData);
            if (num < 0) return false;
            // tp_ClientTypes, with the named constraint PK_tp_ClientTypes keying on ClientType.
            StringBuilder strSql89 = new StringBuilder();
            strSql89.Append("CREATE TABLE [tp_ClientTypes] (");
            strSql89.Append("[ClientType] nvarchar(5) NOT NULL");
            strSql89.Append(",[ClientCNName] nvarchar(20) NOT NULL");
            strSql89.Append(",[ClientENName] nvarchar(20) NOT NULL");
            strSql89.Append(",[IsSystem] bit NOT NULL");
            strSql89.Append(",[LastUpdateTime] datetime NOT NULL");
            strSql89.Append(",[Remark] nvarchar(50) ");
            strSql89.Append(",CONSTRAINT [PK_tp_ClientTypes] PRIMARY KEY ([ClientType])) ");
            num = DbHelperSQLite.ExecuteLSql(strSql89.ToString(), SqliteFileData);
            if (num < 0) return false;
            num = -1;
            // tp_UserUploadRecords is keyed on InsertTime, ClientId and UserID together. Example:
            // two uploads by the same client and user are both kept when their InsertTime values
            // differ, but a second row with an identical timestamp is rejected. UsingAppKind is
            // optional.
            StringBuilder strSql90 = new StringBuilder();
            strSql90.Append(" CREATE TABLE [tp_UserUploadRecords] (");
            strSql90.Append("  [InsertTime] datetime NOT NULL,");
            strSql90.Append("  [ClientId] nvarchar(50) NOT NULL,");
            strSql90.Append("  [UserID] nvarchar(50) NOT NULL,");
            strSql90.Append(" [UsingAppKind] nvarchar(50)");
            strSql90.Append(",PRIMARY KEY ([InsertTime],[ClientId],[UserID])) ");
            num = DbHelperSQLite.ExecuteLSql(strSql90.ToString(), SqliteFileData);
            if (num < 0) return false;
            // Control reaches this line only when every statement succeeded, so fileCreated is true here.
            return fileCreated;
        }
    }
}
