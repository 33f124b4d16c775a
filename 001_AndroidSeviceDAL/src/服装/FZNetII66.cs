/*
 * Prepares a SQL Server database for the clothing terminal and then copies its base data into
 * SQLite. Belrator_PriceType_FZNetII66 reshapes the price columns of TZ_GoodsUnit and
 * TZ_GoodsUnitUni, and it creates and registers Belrator_PriceType.
 * Belrator_BasicInfoData_FZNetII66 seeds that table, so the first method must have run before it
 * on a database that lacks the table. SQLServerReadToSQLite_FZNetII66 reads a list of views and
 * writes each one into a named SQLite table through SQLiteFill.SQLiteDataFill. The methods are
 * static and keep no state of their own. They share only the DbHelperSQL passed in and return
 * false at the first checked step that fails.
 */
using System;
using System.Text;

namespace AndroidSevice.DAL.服装
{
    /// <summary>
    /// 服装升阶后和HH_II.66终端交互API
    /// </summary>
    public class FZNetII66
    {
       /// <summary>
        /// 解决售价问题
       /// </summary>
       /// <param name="stock"></param>
       /// <returns></returns>
       public static bool Belrator_PriceType_FZNetII66(Maticsoft.DBUtility.DbHelperSQL stock)
       {
           bool flag = false;
           int rows = -1;
           StringBuilder sb = new StringBuilder();
           // The whole block runs only when TZ_GoodsUnit has no SalePrice column, so calling the
           // method again leaves existing prices untouched.
           sb.Append("if col_length('tz_goodsunit','SalePrice') is null BEGIN ");
           sb.Append("ALTER TABLE TZ_GoodsUnit ADD SalePrice money; ");
           sb.Append("ALTER TABLE TZ_GoodsUnit ADD Price1 money; ");
           sb.Append("ALTER TABLE TZ_GoodsUnit ADD Price2 money; ");
           sb.Append("ALTER TABLE TZ_GoodsUnit ADD Price3 money; ");
           sb.Append("ALTER TABLE TZ_GoodsUnit ADD Price4 money; ");
           // The shift is wrapped in EXEC so that SQL Server compiles it after the ALTER
           // statements have run. Each price moves one slot up: a row with Price1=12 and Price2
           // null ends with SalePrice=12, Price1=0 and Price2 to Price4 all 0.
           sb.Append("EXEC('UPDATE [TZ_GoodsUnit] SET SalePrice=isnull(Price1,0),Price1=isnull(Price2,0),Price2=0,Price3=0,Price4=0'); END ");
           rows = stock.ExecuteSql(sb.ToString());
           // A negative row count is taken as failure and stops the method before TZ_GoodsUnitUni
           // is touched.
           if (rows < 0) return flag;
           
           /***完成表名：条码表 免扫码内容更改 假如实施没有按照标准规范更改表结构字段部分仅修复售价问题***/
           sb.Length = 0;
           // Either branch leaves TZ_GoodsUnitUni.SalePrice as a money column. It is added when
           // absent and retyped when present, and no values are copied here.
           sb.Append("if col_length('tz_goodsunituni','SalePrice') is null ALTER TABLE TZ_GoodsUnitUni ADD SalePrice money ");
           sb.Append(" ELSE ALTER TABLE TZ_GoodsUnitUni ALTER COLUMN SalePrice money ");
           rows = stock.ExecuteSql(sb.ToString());
           if (rows < 0) return flag;
           /**保障唯一性**/
           sb.Length = 0;
           // Belrator_PriceType is created only when no object of that name is listed in
           // sysobjects. unin_id numbers rows from 1, and PriceText holds the price type as text.
           sb.Append("if not exists(select * from   sysobjects where name='Belrator_PriceType')  EXEC('create table Belrator_PriceType(unin_id int identity(1,1),PriceText nvarchar(255))'); ");
           rows = stock.ExecuteSql(sb.ToString());
           if (rows < 0) return flag;

           /**保障唯一性**/
           sb = new StringBuilder();
           sb.Append("if not exists(select * from   sysobjects where name='Belrator_PriceType')  EXEC('create table Belrator_PriceType(unin_id int identity(1,1),PriceText nvarchar(255))'); ");
           // Each registration row in TZ_BasicInfoData is inserted only when missing, so rows
           // already there keep their Status and LastUpdateDate.
           sb.Append("if not exists(select * from TZ_BasicInfoData where FileName='Belrator_PriceType') insert into TZ_BasicInfoData(FileName,[Status],LastUpdateDate) values('Belrator_PriceType','1','2014-01-01');");
           sb.Append("if not exists(select FileName from TZ_BasicInfoData where FileName='TZ_GoodsUnit') insert into TZ_BasicInfoData(FileName,[Status],LastUpdateDate) values('TZ_GoodsUnit','1','2014-01-01');");
           sb.Append("if not exists(select FileName from TZ_BasicInfoData where FileName='TZ_GoodsUnitUni') insert into TZ_BasicInfoData(FileName,[Status],LastUpdateDate) values('TZ_GoodsUnitUni','1','2014-01-12');");
           // The result of this batch is not checked, so the method returns true once the three
           // checked batches above pass.
           stock.ExecuteSql(sb.ToString());
           return true;
       }
       /// <summary>
        /// 插入售价类型标识
       /// </summary>
       /// <param name="stock"></param>
       /// <param name="PriceSaleType"></param>
       /// <returns></returns>
       public static bool Belrator_BasicInfoData_FZNetII66(Maticsoft.DBUtility.DbHelperSQL stock, int PriceSaleType)
       {
           bool flag = false;
           int rows = -1;
           StringBuilder sb = new StringBuilder();
           // TZ_IsPaging is inserted once, stamped with the current day as an eight-digit
           // year-month-day string. An existing row keeps its values.
           sb.Append("if not exists(select * from TZ_BasicInfoData where FileName='TZ_IsPaging') BEGIN INSERT INTO TZ_BasicInfoData(FileName,[Status],LastUpdateDate) ");
           sb.Append("VALUES('TZ_IsPaging',1,'"+DateTime.Now.ToString("yyyyMMdd")+"') END ");
           // PriceSaleType is written only into an empty Belrator_PriceType, so the first value
           // stored stays and later calls with another number leave it. The table must already
           // exist for this statement to run.
           sb.Append("if(select count(*) from Belrator_PriceType)=0 insert into Belrator_PriceType(PriceText) values('" + PriceSaleType + "') ");
           sb.Append("UPDATE TZ_BasicInfoData SET [Status]=1 where FileName='Belrator_PriceType' ");
           // Each check sets a table's TZ_BasicInfoData status to 0 when that table is absent from
           // sysobjects. For example, with no TZ_CustomBarUni table its row gets status 0, while
           // tables that exist keep their current status.
           sb.Append("if (select count(*) from SYSOBJECTS where name='TZ_ClientUnit')=0 update TZ_BasicInfoData set status=0 where  filename='TZ_ClientUnit' ");
           sb.Append("if (select count(*) from SYSOBJECTS where name='TZ_GoodsUnit')=0 update TZ_BasicInfoData set status=0 where  filename='TZ_GoodsUnit' ");
           sb.Append("if (select count(*) from SYSOBJECTS where name='TZ_ClientParent')=0 update TZ_BasicInfoData set status=0 where  filename='TZ_ClientParent'");
           sb.Append("if (select count(*) from SYSOBJECTS where name='TZ_ClientParent_label')=0 update TZ_BasicInfoData set status=0 where  filename='TZ_ClientParent_label' ");
           sb.Append("if (select count(*) from SYSOBJECTS where name='TZ_GoodsBarCode')=0 update TZ_BasicInfoData set status=0 where  filename='TZ_GoodsBarCode'");
           sb.Append("if (select count(*) from SYSOBJECTS where name='TZ_CreateBill')=0 update TZ_BasicInfoData set status=0 where  filename='TZ_CreateBill' ");
           sb.Append("if (select count(*) from SYSOBJECTS where name='TZ_GoodsUnitUni')=0 update TZ_BasicInfoData set status=0 where  filename='TZ_GoodsUnitUni' ");
           sb.Append("if (select count(*) from SYSOBJECTS where name='TZ_CustomBarUni')=0 update TZ_BasicInfoData set status=0 where  filename='TZ_CustomBarUni'");
           rows = stock.ExecuteSql(sb.ToString());
           if (rows < 0) return flag;
           
           // sql_table_run is called only after the status batch has been applied. If it returns
           // false, the method returns false without undoing those updates.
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
       public static bool SQLServerReadToSQLite_FZNetII66(Maticsoft.DBUtility.DbHelperSQL stock, bool[] BasicInfoType, string connectstr,string EditionName)
       {
           string sqlc = "";
           bool fb = false;
           // Each fill sends one SELECT, a target table name, connectstr and EditionName to
           // SQLiteDataFill. The first fill that returns false ends the method with false, and the
           // remaining tables are not filled. The constant 0 columns put zeros in those positions
           // of each row.
           sqlc = @"SELECT GoodsId,ClassId,GoodsNo,GoodsName,Title,Pinyin,TradePrice,TradeDisRate,LowPrice,TradeRateCtrl,TradeLowCtrl,TradeIntegral,Unit,Spec,Grade,TradePriceZoo,CostPrice,InputMen,InputDate,IsStop,AuthorityMen,AuthorityTime,Descript,CustomDefine1,CustomDefine2,CustomDefine3,0,0,SalePrice FROM vw_TZ_GoodsInfo ";
           if (!(fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_GoodsInfo", connectstr, EditionName)))//商品基础数据
               return false;
           sqlc = @"SELECT GoodsId,UnitBarCode,UnitNo,UnitName,0,0,0,SalePrice,Price1,Price2,Price3,Price4,Date1,Date2,Warn1,Warn2,Num1,Num2 FROM vw_TZ_GoodsUnit";
           if (!(fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_GoodsUnit", connectstr, EditionName)))//商品条码
               return false;
           sqlc = @"SELECT GoodsId,UnitNo,UnitBarCode,SalePrice FROM vw_TZ_GoodsUnitUni";
           if (!(fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_GoodsUnitUni", connectstr, EditionName)))//商品条码(免扫码)
               return false;
           sqlc = @"SELECT TradeNo,GoodsNo,UnitNo,UnitBarCode,TradeNum,Price FROM vw_TZ_CustomBarUni";
           if (!(fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_CustomBarUni", connectstr, EditionName)))
               return false;

           /*关联BasicInfoType传递的参数*/
           if(BasicInfoType[1])
           {
               // Class, colour and size data are read only when BasicInfoType[1] is true, so the
               // array needs at least two elements. Size groups and everything after them are read
               // on every call.
               sqlc = @"SELECT FZCode,ClassName,ClassNo,ClassParentClassNo FROM vw_TZ_FZClass";
               if (!(fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_FZClass", connectstr, EditionName)))//商品分类数据
                   return false;
               sqlc = @"SELECT ColorNo,ColorName FROM vw_TZ_ColorInfo";
               if (!(fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_ColorInfo", connectstr, EditionName)))//颜色数据
                   return false;
               sqlc = @"SELECT SizeNo,SizeName FROM vw_TZ_SizeInfo";
               if (!(fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_SizeInfo", connectstr, EditionName)))//尺码数据
                   return false;
           }
           sqlc = @"SELECT [IndentNo ],[IndentName ] FROM vw_TZ_SizeClassInfo";
           if (!(fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_SizeClassInfo", connectstr, EditionName)))//尺码组数据
               return false;

           sqlc = @"SELECT ClassNo,ClassName FROM vw_TZ_ClientClass";
           if (!(fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_ClientClass", connectstr, EditionName)))//客户分类数据
               return false;

           sqlc = @"SELECT [ClientNo],[ClientName],[ClassNo],[ParentClientNo],[InputCode],[Principal],[Title],[Address],[Addresshh_jd],[Prefr_id],[PrefrStart],[PrefrEnd],[Rebate],[Invalid],[IsLockIn],[IsLockOut],[Point],[Mobile] FROM vw_TZ_ClientUnit";
           if (!(fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_ClientUnit", connectstr, EditionName)))//客户资料数据
               return false;

           sqlc = @"SELECT TradeNo,TradeDate,ForSid,ObjSid,0,0,0,Amount,0 FROM vw_TZ_TradeUnit ";
           if (!(fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_TradeUnit", connectstr, EditionName)))//订货单
               return false;
           sqlc = @"SELECT TradeType,TradeText FROM vw_TZ_TradeBuilder ";
           if (!(fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_TradeBuilder", connectstr, EditionName)))//组建单数据
               return false;
           // Price3 becomes the goods' TradePrice plus any SpecialPrice from TZ_TradeGoodsRule,
           // each counted as 0 when missing. For example, TradePrice 50 with a rule of -5 gives
           // 45, and TradePrice 50 with no rule gives 50. There is no WHERE clause, so every row
           // is rewritten.
           sqlc = @"UPDATE [TZ_GoodsUnit] SET Price3=isnull((SELECT TradePrice FROM TZ_GoodsInfo WHERE TZ_GoodsInfo.GoodsId=TZ_GoodsUnit.GoodsId),0)+isnull((SELECT SpecialPrice FROM [TZ_TradeGoodsRule] WHERE TZ_TradeGoodsRule.GoodsId=TZ_GoodsUnit.GoodsId),0); ";
           // Each client gets the Id of the TZ_Freight_Base row whose FreightZone and ShipWay
           // match its ArriveZone and Sendway, or NULL when none matches. FreightZone and ShipWay
           // are then copied from ArriveZone and Sendway.
           sqlc += "UPDATE [TZ_ClientUnit] SET [Id]=(SELECT Id FROM TZ_Freight_Base WHERE TZ_ClientUnit.ArriveZone=TZ_Freight_Base.FreightZone AND TZ_ClientUnit.Sendway=TZ_Freight_Base.ShipWay)";
           sqlc += ",[FreightZone]=[ArriveZone],[ShipWay]=Sendway";
           // The two-statement script goes to Ag_VW_TZ_ClientUnit_Modify together with the client
           // view name. A false result stops the download before the price types are filled.
           bool fs = Utils.Offer.Ag_VW_TZ_ClientUnit_Modify(stock, sqlc, "vw_TZ_ClientUnit", connectstr, EditionName);
           if (!fs) return false;
           sqlc = @"SELECT SalePrice,Price1 FROM vw_TZ_PriceType;";
           fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "Belrator_PriceType", connectstr, EditionName);//售价类型数据
           if (!fb) return false;

           sqlc = @"SELECT SN,UnitLevel FROM vw_code ";
           // From here on, results are only stored in fb. The code-rule and standard-freight
           // results are overwritten, so only the freight-base fill decides the returned value.
           fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_managewill", connectstr, EditionName);//编码规则

           sqlc = @"SELECT Cid,Id,FreightZone,ShipWay,ShipCost,Cost,'0' as Weight FROM vw_TZ_Freight_Normal ";
           fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_Freight_Normal", connectstr, EditionName);//运费标准数据

           sqlc = @"SELECT Cid,Id,FreightZone,ShipWay,[Area],Unit,AddAvg FROM vw_TZ_Freight_Base ";
           fb = SQLiteFill.SQLiteDataFill(stock, sqlc, "TZ_Freight_Base", connectstr, EditionName);//运费信息数据

           if (!fb) return false;
           return fb;
       }
    }
}
