/*
 * Resets and seeds Belrator tables in a SQL Server database through the DbHelperSQL passed in, and
 * sends selected tables to SQLiteFill for a SQLite target. The two initialisation methods send
 * batches of SQL text one after another. A batch whose checked ExecuteSql result is negative ends
 * the method with false, and later batches are not sent. The transfer method calls
 * SQLiteFill.SQLiteDataFill once per table, with a select statement, a target table name, the
 * connection string and the edition name. It returns false at the first call that reports failure.
 * All methods are static and no state is held between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AndroidSevice.Common;
using Maticsoft.DBUtility;


namespace AndroidSevice.DAL.千方
{
   public class PELTEZA
    {
       #region 制作	 初始化文件

       /// <summary>
       /// 制作	 初始化方案
       /// </summary>
       /// <param name="stock"></param>
       /// <returns></returns>
       public static bool Belrator_PriceType_PELTEZA(DbHelperSQL stock)
       {
           // i holds each ExecuteSql result. IsSuccess stays false and is what every early exit
           // returns.
           int i = -1;
           bool IsSuccess = false;
           StringBuilder Sqlstr = new StringBuilder();

           // Truncating first leaves Belrator_PriceType empty, so the INSERT further down creates
           // its only row.
           Sqlstr.Append(" TRUNCATE TABLE Belrator_PriceType;");

           i = stock.ExecuteSql(Sqlstr.ToString());
           if (i < 0) { return IsSuccess; }
           Sqlstr.Length = 0;

           string constraintName = "";
           // j runs from 1 to 10, and names below 10 get a leading zero: j=3 gives SELLCHG03 with
           // default '3' on TypeServices03, and j=10 gives SELLCHG10 on TypeServices10. A default
           // constraint with the same name (xtype 'D' in sysobjects) is dropped before being
           // re-added, so the batch can run again without a duplicate-name error.
           for (int j = 1; j < 11; j++)
           {
               if (j < 10)
                   constraintName = "SELLCHG0" + j;
               else
                   constraintName = "SELLCHG" + j;

               Sqlstr.Append(" ");
               Sqlstr.Append(" if exists (select * from sysobjects where name ='" + constraintName + "' and xtype='D') alter table Belrator_PriceType drop constraint " + constraintName + ";");
               Sqlstr.Append(" ALTER TABLE Belrator_PriceType ADD CONSTRAINT " + constraintName + " DEFAULT '" + j + "' FOR [TypeServices" + j.ToString("00") + "];");

           }
           // The statements from all ten iterations go in one batch. Setting Length to 0 then
           // clears the builder for the next step.
           i = stock.ExecuteSql(Sqlstr.ToString());
           if (i < 0) { return IsSuccess; }
           Sqlstr.Length = 0;

           // Same drop-then-add pattern for SELLFORM1 to SELLFORM5 on TypeSellsForm1 to
           // TypeSellsForm5, without zero padding: j=2 gives SELLFORM2 defaulting to '2'.
           for (int j = 1; j < 6; j++)
           {

               Sqlstr.Append("  ");
               Sqlstr.Append(" if exists (select * from sysobjects where name ='SELLFORM" + j + "' and xtype='D') alter table Belrator_PriceType drop constraint SELLFORM" + j + ";");
               Sqlstr.Append(" ALTER TABLE Belrator_PriceType ADD CONSTRAINT SELLFORM" + j + " DEFAULT '" + j + "' FOR [TypeSellsForm" + j + "];");

           }
           i = stock.ExecuteSql(Sqlstr.ToString());
           if (i < 0) { return IsSuccess; }
           Sqlstr.Length = 0;

           Sqlstr.Append(" ");
           // Belrator_ElectroncService is emptied here and is not reseeded by this method.
           Sqlstr.Append(" TRUNCATE TABLE [Belrator_ElectroncService];");

           i = stock.ExecuteSql(Sqlstr.ToString());
           if (i < 0) { return IsSuccess; }
           Sqlstr.Length = 0;

           // The insert creates the single row, and the UPDATE without a WHERE then sets all
           // fifteen columns on it, each to its own position number, matching the defaults just
           // added.
           Sqlstr.Append(" INSERT Belrator_PriceType (TypeServices01) VALUES ('1'); ");
           Sqlstr.Append(" UPDATE Belrator_PriceType SET TypeServices01='1', TypeServices02='2', TypeServices03='3', " +
                         " TypeServices04='4', TypeServices05='5',");
           Sqlstr.Append(" ");
           Sqlstr.Append(" TypeServices06='6', TypeServices07='7', TypeServices08='8', TypeServices09='9', TypeServices10='10',");
           Sqlstr.Append(" ");
           Sqlstr.Append(" TypeSellsForm1 ='1',TypeSellsForm2='2',TypeSellsForm3 ='3'," +
                         " TypeSellsForm4='4',TypeSellsForm5='5'; ");

           i = stock.ExecuteSql(Sqlstr.ToString());
           if (i < 0) { return IsSuccess; }
           Sqlstr.Length = 0;

           // Empties Belrator_SysResult and resets its defaults to OutType '1', Result '0' and
           // RelationPkid '0', again dropping any constraint with the same name first.
           Sqlstr.Append(" TRUNCATE TABLE [Belrator_SysResult]; " +
                         " if exists (select * from sysobjects where name ='SYSPKID_1' and xtype='D') " +
                         " alter table Belrator_SysResult drop constraint SYSPKID_1; " +
                         " alter table Belrator_SysResult add constraint SYSPKID_1  default '1' for [OutType]; " +
                         " if exists (select * from sysobjects where name ='SYSPKID_3' and xtype='D') " +
                         " alter table Belrator_SysResult drop constraint SYSPKID_3; " +
                         " alter table Belrator_SysResult add constraint SYSPKID_3 default '0' for [Result]; " +
                         " if exists (select * from sysobjects where name ='SYSPKID_4' and xtype='D') " +
                         "  alter table Belrator_SysResult drop constraint SYSPKID_4; " +
                         " alter table Belrator_SysResult add constraint SYSPKID_4 default '0' for [RelationPkid];");

           i = stock.ExecuteSql(Sqlstr.ToString());
           if (i < 0) { return IsSuccess; }
           Sqlstr.Length = 0;

           // After truncating, the batch resets the ServicePkid and SellerPkid defaults to '(1)'.
           // It then inserts one row (1, 1) without a column list, so the values follow the
           // table's column order.
           Sqlstr.Append(" TRUNCATE TABLE Belrator_SysPkidMaster;" +
                         " if exists (select * from sysobjects where name ='SYSPKID_5' and xtype='D') " +
                         " alter table Belrator_SysPkidMaster drop constraint SYSPKID_5;" +
                         " alter table Belrator_SysPkidMaster add constraint SYSPKID_5  default '(1)' for [ServicePkid]; " +
                         " if exists (select * from sysobjects where name ='SYSPKID_6' and xtype='D') " +
                         "  alter table [Belrator_SysPkidMaster] drop constraint SYSPKID_6; " +
                         "  alter table [Belrator_SysPkidMaster] add constraint SYSPKID_6  default '(1)' for [SellerPkid]; " +
                         " INSERT Belrator_SysPkidMaster SELECT 1,1  ");

           i = stock.ExecuteSql(Sqlstr.ToString());
           if (i < 0) { return IsSuccess; }

           // A new builder replaces the old one here instead of clearing Length; either way the
           // next batch starts from empty text.
           Sqlstr = new StringBuilder();
           Sqlstr.Append(" TRUNCATE TABLE [Belrator_AndroidRecordPrintHead];  ");
           Sqlstr.Append(" INSERT Belrator_AndroidRecordPrintHead (NumType,Num,HeadTitle)  ");
           Sqlstr.Append(" SELECT '1','1','小票'");
           // Seeds one print-head row with NumType '1' and Num '1'. This batch's result is not
           // checked, so once every earlier step has passed the method returns true.
           stock.ExecuteSql(Sqlstr.ToString());

           return true;
       }
       /// <summary>
       /// 制作	 初始化文件
       /// </summary>
       /// <returns></returns>
       public static bool Belrator_BasicInfoData_PELTEZA(DbHelperSQL stock)
       {

           int i = -1;
           bool IsSuccess = false;
           StringBuilder Sqlstr = new StringBuilder();

           // For TYPECODE 1 to 3, the batch sets SETDATA to the current local time formatted
           // yyyy-MM-dd HH:mm. It inserts the row when none exists, so each code ends up with a
           // row holding that time.
           for (int j = 1; j < 4; j++)
           {

               Sqlstr.Append("UPDATE Belrator_DataTimeSet SET SETDATA ='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "' WHERE TYPECODE=" + j + " ;");
               Sqlstr.Append(" if not exists(select 1 from Belrator_DataTimeSet where TYPECODE=" + j + ") ");
               Sqlstr.Append(" INSERT Belrator_DataTimeSet (TYPECODE,SETDATA) SELECT " + j + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "' ");
           }
           // All three update-or-insert pairs go in one batch, and a negative result returns
           // false.
           i = stock.ExecuteSql(Sqlstr.ToString());
           if (i < 0) { return IsSuccess; }

           Dictionary<string, object> dic = new Dictionary<string, object>();

           // The bool from sql_table_run on Belrator_SYSData decides the final result: false from
           // it returns false.
           if (!stock.sql_table_run("SELECT * FROM [Belrator_SYSData] "))
           {
               return IsSuccess;
           }
           return true;
       }

       /// <summary>
       /// 制作进入数据库
       /// </summary>
       /// <param name="stock"></param>
       /// <param name="BasicInfoType"></param>
       /// <param name="connectstr"></param>
       /// <param name="EditionName"></param>
       /// <returns></returns>
       public static bool SQLServerReadToSQLite_PELTEZA(DbHelperSQL stock, bool[] BasicInfoType, string connectstr, string EditionName)
       {

           string sqlstr = "";
           // result tracks the latest call's outcome, and only its value at the end is returned.
           bool result = false;

           // Only Belrator_AndroidRecord rows with REMARKS=0 are selected; every other table below
           // is selected whole.
           sqlstr = "select * from  Belrator_AndroidRecord where REMARKS=0";

           // Each SQLiteDataFill call gets one select, the bracketed target table name, connectstr
           // and EditionName. The first false it returns ends the method with false, and later
           // tables are skipped.
           bool androidRecordOk = SQLiteFill.SQLiteDataFill(stock, sqlstr, "[Belrator_AndroidRecord]", connectstr, EditionName);
           result = androidRecordOk;
           if (!androidRecordOk)
           {
               return false;
           }
           // Belrator_AndroidRecordPrintHead is always sent, whatever BasicInfoType holds.
           sqlstr = "select * from  Belrator_AndroidRecordPrintHead";

           bool printHeadOk = SQLiteFill.SQLiteDataFill(stock, sqlstr, "[Belrator_AndroidRecordPrintHead]", connectstr, EditionName);
           result = printHeadOk;
           if (!printHeadOk)
           {
               return false;
           }

           // BasicInfoType flags choose optional groups by index: 1 the three Belrator_Dealers*
           // tables, 2 Belrator_RedeemtionCard, 3 Belrator_NetGateWayRecord, 4
           // Belrator_ElectroncService, 5 Belrator_Pre6Type and 8 Belrator_Pre12Type. Indexes 0, 6
           // and 7 are not read here. An array shorter than nine elements throws
           // IndexOutOfRangeException when the method reaches an index past its end.
           if (BasicInfoType[1])
           {
               // The three dealer tables are sent in order (DealersCard, DealersCashRecord,
               // DealersConsumeRecord), and any failure stops the rest.
               sqlstr = "select * from  Belrator_DealersCard";

               bool dealersCardOk = SQLiteFill.SQLiteDataFill(stock, sqlstr, "[Belrator_DealersCard]", connectstr, EditionName);
               result = dealersCardOk;
               if (!dealersCardOk)
               {
                   return false;
               }
               sqlstr = "select * from  Belrator_DealersCashRecord";

               bool cashRecordOk = SQLiteFill.SQLiteDataFill(stock, sqlstr, "[Belrator_DealersCashRecord]", connectstr, EditionName);
               result = cashRecordOk;
               if (!cashRecordOk)
               {
                   return false;
               }
               sqlstr = "select * from  Belrator_DealersConsumeRecord";

               bool consumeRecordOk = SQLiteFill.SQLiteDataFill(stock, sqlstr, "[Belrator_DealersConsumeRecord]", connectstr, EditionName);
               result = consumeRecordOk;
               if (!consumeRecordOk)
               {
                   return false;
               }

           }

           if (BasicInfoType[2])
           {
               sqlstr = "select * from  Belrator_RedeemtionCard";

               bool RedeemtionCard = SQLiteFill.SQLiteDataFill(stock, sqlstr, "[Belrator_RedeemtionCard]", connectstr, EditionName);
               result = RedeemtionCard;
               if (!RedeemtionCard)
               {
                   return false;
               }

           }
           if (BasicInfoType[3])
           {
               sqlstr = "select * from  [Belrator_NetGateWayRecord];";

               bool Belrator_CenterSinUp = SQLiteFill.SQLiteDataFill(stock, sqlstr, "[Belrator_NetGateWayRecord]", connectstr, EditionName);
               result = Belrator_CenterSinUp;
               if (!Belrator_CenterSinUp)
               {
                   return false;
               }
           }


           if (BasicInfoType[4])
           {
               sqlstr = "select * from  [Belrator_ElectroncService];";

               bool Belrator_ElectroncService = SQLiteFill.SQLiteDataFill(stock, sqlstr, "[Belrator_ElectroncService]", connectstr, EditionName);
               result = Belrator_ElectroncService;
               if (!Belrator_ElectroncService)
               {
                   return false;
               }
           }
           if (BasicInfoType[5])
           {
               sqlstr = "select * from  [Belrator_Pre6Type];";

               bool Belrator_Pre6Type = SQLiteFill.SQLiteDataFill(stock, sqlstr, "[Belrator_Pre6Type]", connectstr, EditionName);
               result = Belrator_Pre6Type;
               if (!Belrator_Pre6Type)
               {
                   return false;
               }
           }

           if (BasicInfoType[8])//12表的读入
           {
               sqlstr = "select * from  [Belrator_Pre12Type];";

               bool Belrator_Pre12Type = SQLiteFill.SQLiteDataFill(stock, sqlstr, "[Belrator_Pre12Type]", connectstr, EditionName);
               result = Belrator_Pre12Type;
               if (!Belrator_Pre12Type)
               {
                   return false;
               }
           }




           // Belrator_PriceType is always sent, and Belrator_STOPService only after it succeeds.
           // If both succeed, result is set to priceTypeOk, which is true. If price type fails,
           // the stop-service call is skipped and false is returned. If price type succeeds but
           // stop service fails, false is returned.
           sqlstr = "select * from  Belrator_PriceType";

           bool priceTypeOk = SQLiteFill.SQLiteDataFill(stock, sqlstr, "[Belrator_PriceType]", connectstr, EditionName);
           result = priceTypeOk;
           if (!priceTypeOk)
           {
               result = false;
           }
           else
           {

               sqlstr = "select * from  Belrator_STOPService";

               bool stopServiceOk = SQLiteFill.SQLiteDataFill(stock, sqlstr, "[Belrator_STOPService]", connectstr, EditionName);
               result = stopServiceOk;
               if (!stopServiceOk)
               {
                   result = false;
               }
               else
               {
                   // Reaching this branch means both calls succeeded, so priceTypeOk is true here.
                   result = priceTypeOk;
               }
           }
           return result;
       }

		#endregion
    }
}
