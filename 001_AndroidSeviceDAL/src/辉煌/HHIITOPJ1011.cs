/*
 * Prepares a SQL Server database for the ITOP101 and HH_II exchange and copies its base data into
 * SQLite. Belrator_PriceType_HHIIOrTop101 adds price columns to TZ_GoodsUnit and creates and
 * registers Belrator_PriceType. Belrator_BasicInfoData_HHIIOrTop101 then seeds that table, so the
 * first method should run before the second. SQLServerReadToSQLite_HHIIOrTop101 reads views into
 * named SQLite tables through SQLiteFill.SQLiteDataFill, with most groups switched on by flags in
 * BasicInfoType. All methods are static and return false at the first checked step that fails.
 */
using System;
using System.Text;

namespace AndroidSevice.DAL.辉煌
{
    /// <summary>
    /// ITOP101和HH_II灵动型数据交互API
    /// </summary>
    public class HHIITOPJ1011
    {
       /// <summary>
        /// 解决售价字段问题
       /// </summary>
       /// <param name="stock"></param>
       /// <returns></returns>
       public static bool Belrator_PriceType_HHIIOrTop101(Maticsoft.DBUtility.DbHelperSQL stock)
       {
           bool flag = false;
           int ia = -1;
           StringBuilder sb = new StringBuilder();
           // Guarded by the missing SalePrice column, so the column setup and the price copy
           // happen at most once per database.
           sb.Append("if col_length('tz_goodsunit','SalePrice') is null BEGIN ");
           sb.Append("ALTER TABLE TZ_GoodsUnit ADD SalePrice money; ");
           sb.Append("ALTER TABLE TZ_GoodsUnit ADD Price1 money; ");
           sb.Append("ALTER TABLE TZ_GoodsUnit ADD Price2 money; ");
           sb.Append("ALTER TABLE TZ_GoodsUnit ADD Price3 money; ");
           sb.Append("ALTER TABLE TZ_GoodsUnit ADD Price4 money; ");
           // Run through EXEC so that it is compiled after the new columns exist. Only Price1
           // moves: a row with Price1=30 ends with SalePrice=30 and Price1 to Price4 all 0.
           sb.Append("EXEC('UPDATE [TZ_GoodsUnit] SET SalePrice=isnull(Price1,0),Price1=0,Price2=0,Price3=0,Price4=0'); END ");
           ia = stock.ExecuteSql(sb.ToString());
           // A negative count from ExecuteSql is treated as failure and ends the method before the
           // seeding below.
           if (ia < 0) return flag;

           /**保障唯一性**/
           sb = new StringBuilder();
           // Table creation and both registrations are each guarded by existence checks. The
           // batch's result is not checked, so the method returns true once the column batch
           // passes.
           sb.Append("if not exists(select * from   sysobjects where name='Belrator_PriceType')  EXEC('create table Belrator_PriceType(unin_id int identity(1,1),PriceText nvarchar(255))'); ");
           sb.Append("if not exists(select * from TZ_BasicInfoData where FileName='Belrator_PriceType') insert into TZ_BasicInfoData(FileName,[Status],LastUpdateDate) values('Belrator_PriceType','1','2014-01-01');");
           sb.Append("if not exists(select FileName from TZ_BasicInfoData where FileName='TZ_GoodsUnit') insert into TZ_BasicInfoData(FileName,[Status],LastUpdateDate) values('TZ_GoodsUnit','1','2014-01-01');");
           stock.ExecuteSql(sb.ToString());
           return true;
       }
       /// <summary>
        /// 插入售价类型标识数据
       /// </summary>
       /// <param name="stock"></param>
       /// <param name="PriceSaleType"></param>
       /// <returns></returns>
       public static bool Belrator_BasicInfoData_HHIIOrTop101(Maticsoft.DBUtility.DbHelperSQL stock, int PriceSaleType)
       {
           bool flag = false;
           int ia = -1;
           StringBuilder sb = new StringBuilder();
           sb.Append("if not exists(select * from TZ_BasicInfoData where FileName='TZ_IsPaging') BEGIN INSERT INTO TZ_BasicInfoData(FileName,[Status],LastUpdateDate) ");
           // TZ_IsPaging is inserted once, stamped with the current day as an eight-digit
           // year-month-day string. An existing row is left unchanged.
           sb.Append("VALUES('TZ_IsPaging',1,'" + DateTime.Now.ToString("yyyyMMdd") + "') END ");
           // The price type is stored only while Belrator_PriceType is empty, so repeated calls
           // keep the first value. The status of Belrator_PriceType is set to 1 on every call.
           sb.Append("if(select count(*) from Belrator_PriceType)=0 insert into Belrator_PriceType(PriceText) values('" + PriceSaleType + "') ");
           sb.Append("UPDATE TZ_BasicInfoData SET [Status]=1 where FileName='Belrator_PriceType' ");
           // Tables missing from sysobjects get status 0 in TZ_BasicInfoData, while tables that
           // exist keep their current status.
           sb.Append("if (select count(*) from SYSOBJECTS where name='TZ_ClientUnit')=0 update TZ_BasicInfoData set status=0 where  filename='TZ_ClientUnit'");
           sb.Append("if (select count(*) from SYSOBJECTS where name='TZ_ClientParent')=0 update TZ_BasicInfoData set status=0 where  filename='TZ_ClientParent'");
           sb.Append("if (select count(*) from SYSOBJECTS where name='TZ_GoodsBarCode')=0 update TZ_BasicInfoData set status=0 where  filename='TZ_GoodsBarCode'");
           sb.Append("if (select count(*) from SYSOBJECTS where name='TZ_CreateBill')=0 update TZ_BasicInfoData set status=0 where  filename='TZ_CreateBill' ");
           ia = stock.ExecuteSql(sb.ToString());
           if (ia < 0) return flag;

           // sql_table_run is checked only after the status batch has run. A false result returns
           // false without undoing those updates.
           if (!stock.sql_table_run("HH,HH_II,TOP101,ZLG_G,ZLG_G,ZLG_HY"))//店铺类型
               return flag;
           return true;
       }
       /// <summary>
        /// 基础数据一键下载数据填充
       /// </summary>
       /// <param name="stock"></param>
       /// <param name="connectstr"></param>
       /// <param name="EditionName"></param>
       /// <returns></returns>
       public static bool SQLServerReadToSQLite_HHIIOrTop101(Maticsoft.DBUtility.DbHelperSQL stock, bool[] BasicInfoType, string connectstr,string EditionName)
       {
           string sqlc = "";
           bool fb = false;
           // Goods and barcode data are read on every call. A fill that returns false ends the
           // method with false and skips the rest, and the literal 0 columns put zeros in those
           // row positions.
           sqlc = @"SELECT GoodsId,ClassId,GoodsNo,GoodsName,Title,Pinyin,TradePrice,TradeDisRate,LowPrice,TradeRateCtrl,TradeLowCtrl,TradeIntegral,Unit,Spec,Grade,TradePriceZoo,CostPrice,InputMen,InputDate,IsStop,AuthorityMen,AuthorityTime,Descript,CustomDefine1,CustomDefine2,CustomDefine3,0,0,SalePrice FROM vw_TZ_GoodsInfo ";
           fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_GoodsInfo", connectstr, EditionName);//商品基础数据
           if (!fb) return false;
           sqlc = @"SELECT GoodsId,UnitBarCode,UnitNo,UnitName,0,0,0,SalePrice,Price1,Price2,Price3,Price4,Date1,Date2,Warn1,Warn2,Num1,Num2 FROM vw_TZ_GoodsUnit";
           fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_GoodsUnit", connectstr, EditionName);//商品条码
           if (!fb) return false;

           /*关联BasicInfoType传递的参数*/
           if (BasicInfoType[1])
           {
               // BasicInfoType is read at indexes 1, 2, 3, 4, 5 and 8, so the array must have at
               // least nine elements. A false flag skips its group without failing the download.
               sqlc = @"SELECT FZCode,ClassName,ClassNo,ClassParentClassNo FROM vw_TZ_FZClass";
               fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_FZClass", connectstr, EditionName);//商品分类数据
               if (!fb) return false;
               sqlc = @"SELECT ColorNo,ColorName FROM vw_TZ_ColorInfo";
               fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_ColorInfo", connectstr, EditionName);//颜色数据
               if (!fb) return false;
               sqlc = @"SELECT SizeNo,SizeName FROM vw_TZ_SizeInfo";
               fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_SizeInfo", connectstr, EditionName);//尺码数据
               if (!fb) return false;
           }

           if (BasicInfoType[2])
           {
               sqlc = @"SELECT [IndentNo ],[IndentName ] FROM vw_TZ_SizeClassInfo";
               fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_SizeClassInfo", connectstr, EditionName);//尺码组数据
               if (!fb) return false;
           }

           if (BasicInfoType[3])
           {
               sqlc = @"SELECT ClassNo,ClassName FROM vw_TZ_ClientClass";
               fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_ClientClass", connectstr, EditionName);//客户分类数据
               if (!fb) return false;
           }

           if (BasicInfoType[4])
           {
               sqlc = @"SELECT [ClientNo],[ClientName],[ClassNo],[ParentClientNo],[InputCode],[Principal],[Title],[Address],[Addresshh_jd],[Rebate],[Invalid],[IsLockIn],[IsLockOut],[Point],[Mobile] FROM vw_TZ_ClientUnit";
               fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_ClientUnit", connectstr, EditionName);//客户资料数据
               if (!fb) return false;
           }

           if (BasicInfoType[5])
           {//订货数据
               sqlc = @"SELECT TradeNo,TradeDate,ForSid,ObjSid,0,0,0,Amount,0 FROM vw_TZ_TradeUnit ";
               fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_TradeUnit", connectstr, EditionName);//订货单
               if (!fb) return false;
           }

           if (BasicInfoType[8])
           {//其余常量数据
               sqlc = @"SELECT TradeType,TradeText FROM vw_TZ_TradeBuilder ";
               fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_TradeBuilder", connectstr, EditionName);//组建单数据
               if (!fb) return false;
           }

           // Price types are read whatever the flags say, and a failed fill here returns false.
           sqlc = @"SELECT SalePrice,Price1 FROM vw_TZ_PriceType;";
           fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "Belrator_PriceType", connectstr, EditionName);//售价类型数据
           if (!fb) return false;

           // The code-rule fill comes last and its result is returned directly. Once the earlier
           // checked fills succeed, this fill alone decides whether the method returns true or
           // false.
           sqlc = @"SELECT SN,UnitLevel FROM vw_code ";
           fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_managewill", connectstr, EditionName);//编码规则

           return fb;
       }

    }
}
