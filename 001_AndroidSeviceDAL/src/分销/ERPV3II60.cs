/*
 * Prepares distribution data on SQL Server and copies it into a SQLite database through three
 * static steps. Each step takes the shared DbHelperSQL and returns false at the first ExecuteSql
 * result below zero or the first failed SQLiteFill call. The price-type step writes four price
 * tier keys to syskey (fendid 5) and matching option rows to sysetype (fendid 2). The basic-info
 * step copies item data from t_ICItem and related tables into dis_plu and dis_plu_barcode, then
 * reads those syskey rows to set price type ids and a pivoted grade index. The import step copies
 * the resulting tables to SQLite.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL.分销
{
    /// <summary>
    /// ERPV3II60 分销版3.0
    /// </summary>
    public class ERPV3II60
    {
        /// <summary>
        /// 价格类型分级默认
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public static bool Belrator_PriceType_ERPV3II60(DbHelperSQL stock)
        {
            // Starts below zero so an unset result would read as failure; each ExecuteSql result
            // is then checked, and zero rows affected still counts as success.
            int result = -1;
            bool retbool = false;
            StringBuilder Sqltext = new StringBuilder();
            // Runs first, so the cursor below only sees type ids that still have fendid 2 rows
            // with some other status.
            Sqltext.Append(@"delete sysetype where fendid=2 and fstatus=1");
            result = stock.ExecuteSql(Sqltext.ToString());
            if (result < 0)
                return retbool;
            else
            {
                // Setting Length to 0 empties the builder so it can be reused for the next batch.
                Sqltext.Length = 0;
                string fkeytable = "";
                // Runs for i = 1 to 4 and builds four inserts into one batch. For i = 3 the row is
                // ('fPriceType3', '3级价格策略', 5), so every key is stored under end 5.
                for (Int32 i = 1; i < 5; i++)
                {
                    fkeytable = "fPriceType" + i.ToString();
                    // The leading space keeps the four inserts apart as separate statements in one
                    // batch; syskey rows already present are left in place.
                    Sqltext.Append(@" ");
                    Sqltext.Append(@"insert into syskey(fkeytable,fkeyname,fendid) values('" + fkeytable + @"','" + i.ToString() + @"级价格策略',5)");
                }
                result = stock.ExecuteSql(Sqltext.ToString());
                if (result < 0)
                    return retbool;
                Sqltext.Length = 0;
                // For each distinct fendid 2 type id, inserts one active row per distinct fendid 5
                // key name, using that name as both option name and value; with the four keys
                // above, each type id gets four rows. The cursor is static, so rows inserted
                // inside the loop do not feed back into it.
                Sqltext.Append(@"declare sysetype_cursor cursor static for
                                              select distinct fetypeid from sysetype where fendid=2 
                                              open sysetype_cursor
                                              declare @fetypeid int
                                              fetch next from sysetype_cursor into @fetypeid
                                              while @@fetch_status = 0
                                              begin
                                                insert into sysetype (FETypeID,FEndID,FStatus,FOptionName,FOptionValue)
                                                select distinct @fetypeid,2,1,fkeyname,fkeyname from syskey where fendid=5 
                                                fetch next from sysetype_cursor into @fetypeid
                                              end
                                              close sysetype_cursor
                                              deallocate sysetype_cursor
");
                result = stock.ExecuteSql(Sqltext.ToString());
                if (result < 0)
                    return retbool;
                Sqltext.Length = 0;
                // Makes every active fendid 2 row carry its option name as its value, including
                // rows that were not inserted above.
                Sqltext.Append(@"update sysetype set FOptionValue=FOptionName where fendid=2 and fstatus=1");
                result = stock.ExecuteSql(Sqltext.ToString());
                if (result < 0)
                    return retbool;
                else
                    return true;
            }


        }

        /// <summary>
        /// 更新基础资料到分销表
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public static bool Belrator_BasicInfoData_ERPV3II60(DbHelperSQL stock)
        {
            bool retbool = false;
            StringBuilder Sqltext = new StringBuilder();
            int result;

            // Matches items on fnumber for fendid 1 only. Both joins are inner joins, so items
            // with no matching pack record are left as they were. FPLUSort becomes 1 for items
            // with FChkPassItem = 1 and 2 otherwise.
            Sqltext.Append(@"update dis_plu set 
                                                Dis_PLU.FName= t_ICItem.Fname,
			                                    Dis_PLU.Fnumber=t_ICItem.Fnumber,
			                                    Dis_PLU.FFullName=t_ICItem.FModel,
			                                    Dis_PLU.FPLUSort=CASE WHEN t_ICItem.FChkPassItem=1 THEN 1 ELSE 2 END,
			                                    Dis_PLU.FPiName=t_ICItem.FNetWeight,
			                                    Dis_PLU.FPiNumber=t_PackFunctions.FName,
			                                    Dis_PLU.FPiNumberOrder=t_PackFunctions.FOrder,
			                                    Dis_PLU.FSp=1,--sp
			                                    Dis_PLU.Fmix=1,--mix
			                                    Dis_PLU.Notes=t_ICItem.FHelpCode
                                        FROM dis_plu 
                                        INNER JOIN t_ICItem ON dis_plu.fnumber=t_ICItem.fnumber AND dis_plu.fendid=1
                                        INNER JOIN t_PackFunctions ON t_PackFunctions.FInterID=t_ICItem.FPackID");
            result = stock.ExecuteSql(Sqltext.ToString());
            if (result < 0)
                return retbool;
            Sqltext.Length = 0;
            // Base-unit barcode rows (FBasicInfoIndex 0, tested inside the join) take the item's
            // base unit and amount, with the convert flag set to 0.
            Sqltext.Append(@"update dis_plu_barcode set 
                                Dis_PLU_BarCode.FPiSkuItemID=t_ICItem.FInterID,
                                Dis_PLU_BarCode.FPiAmount=t_ICItem.FBaseUnitAmount,
                                Dis_PLU_BarCode.FPiUnit=t_MeasureUnit.FNumber,
                                Dis_PLU_BarCode.FPiGroup=1,
                                Dis_PLU_BarCode.FPiUnitConvert=0,
                                Dis_PLU_BarCode.FPiGroupAmount=t_ICItem.FUnitGroupAmount
                                FROM dis_plu_barcode 
                                INNER JOIN t_ICItem ON dis_plu_barcode.fnumber=t_ICItem.fnumber AND dis_plu_barcode.fendid=1
                                INNER JOIN t_MeasureUnit ON t_MeasureUnit.FInterID=t_ICItem.FUnitID  AND dis_plu_barcode.FBasicInfoIndex=0");
            result = stock.ExecuteSql(Sqltext.ToString());
            if (result < 0)
                return retbool;
            Sqltext.Length = 0;
            // Rows with FBasicInfoIndex 1 are matched on FDISNUMBER instead of fnumber, take the
            // unit from the item's unit group, and get convert flag 1.
            Sqltext.Append(@"update dis_plu_barcode set 
                                    Dis_PLU_BarCode.FPiUnit=t_MeasureUnit.FNumber,
                                    Dis_PLU_BarCode.FPiUnitConvert=1,
                                    Dis_PLU_BarCode.FPiGroupAmount=t_ICItem.FUnitGroupAmount
                                    FROM dis_plu_barcode 
                                    INNER JOIN t_ICItem ON dis_plu_barcode.FDISNUMBER=t_ICItem.fnumber AND dis_plu_barcode.fendid=1
                                    INNER JOIN t_MeasureUnit ON t_MeasureUnit.FInterID=t_ICItem.FUnitGroupID 
                                    WHERE dis_plu_barcode.FBasicInfoIndex=1");
            result = stock.ExecuteSql(Sqltext.ToString());
            if (result < 0)
                return retbool;
            Sqltext.Length = 0;
            // FOverdue counts the days from now until FILExctDate, so it is negative once that
            // date has passed; items are linked to dis_iptype by name, not by number.
            Sqltext.Append(@"update dis_plu set FPriceGrade=dis_iptype.FParentIDStr, FOverdue=DATEDIFF(DAY, getdate(), dis_iptype.FILExctDate) 
                                        FROM dis_plu 
                                        inner join t_ICItem on t_ICItem.fnumber=dis_plu.fnumber AND dis_plu.fendid=1
                                        inner join dis_iptype on dis_iptype.fname=t_ICItem.fname");
            result = stock.ExecuteSql(Sqltext.ToString());
            if (result < 0)
                return retbool;
            else
            {
                Sqltext.Length = 0;
                // Strips the tier suffix from each linked key name and casts the rest to int, so
                // the four keys written by Belrator_PriceType_ERPV3II60 give 1 to 4. The text
                // sqltoname returns is placed unchanged inside the PIVOT IN list below.
                string fpriceTypeName = stock.sqltoname(@"select distinct keyname=CONVERT(int,replace(syskey.fkeyname,'级价格策略','')) from sysetype inner join syskey on sysetype.foptionname=syskey.fkeyname where fendid=5", 0);
                for (Int32 i = 1; i < 5; i++)
                {
                    Sqltext.Length = 0;
                    // For i = 2 this sets FPriceType2 from the syskey row whose fkeytable is
                    // FPriceType2. The join condition does not involve dis_plu, so every matched
                    // item gets the same value, or NULL when no such key exists.
                    Sqltext.Append(@"update dis_plu set FPriceType" + i.ToString() + @"=pricetype.fitemid");
                    Sqltext.Append(@" FROM dis_plu");
                    Sqltext.Append(@" INNER JOIN icitem ON icitem.fnumber=dis_plu.fnumber AND dis_plu.fendid=1");
                    Sqltext.Append(@" LEFT OUTER JOIN ");
                    Sqltext.Append(@"syskey pricetype on pricetype.fendid=5 and pricetype.fkeytable='FPriceType" + i.ToString() + "'");
                    Sqltext.Append(@" ");
                    result = stock.ExecuteSql(Sqltext.ToString());
                    if (result < 0)
                        return retbool;
                }
                Sqltext.Length = 0;
                // The pivoted table is joined on 1=1, so every item in fendid 1 that has a
                // matching icitem row gets the same grade value.
                Sqltext.Append(@"update dis_plu set FGRADEINDEX=pricetable.pktable");
                Sqltext.Append(@" FROM dis_plu");
                Sqltext.Append(@" INNER JOIN icitem ON icitem.fnumber=dis_plu.fnumber AND dis_plu.fendid=1");
                Sqltext.Append(@" LEFT OUTER JOIN ");
                Sqltext.Append(@"(select * from ");
                Sqltext.Append(@" ");
                // Builds, for each FPriceType entry at end 5, a quoted table name: 't_' plus the
                // field name or key table for data types 2 and 1, and 'sysetype' otherwise; rows
                // whose name stays null are dropped.
                Sqltext.Append(@"(select pktable=CONVERT(varchar(100),pktable),keyname from (
                                                                       select pldatatable=(CASE WHEN isnull(b.FDataType,0)=2 THEN c.fname WHEN isnull(b.FDataType,0)=1 THEN c.FKeyTable ELSE 'sysetype' END ),
			                                                                     pktable=(CASE WHEN isnull(b.FDataType,0)=2 THEN N'''t_'+c.fname+'''' WHEN isnull(b.FDataType,0)=1 THEN N'''t_'+c.FKeyTable+'''' ELSE N'''sysetype''' END ),
			                                                                     keyname
			                                                                     from (sysentry inner join sysfields on sysentry.fentryid=sysfields.fentryid and fendid=5 and (TypeGroup='000001' or (TypeGroup='000002' and Range in ('001',','''+CONVERT(varchar(10),1))+'''))) 
				                                                                     LEFT OUTER JOIN syspacketfilter ON syspacketfilter.FOptionValue=sysetype.fetypeid AND syspacketfilter.FEndID=2
				                                                                     LEFT OUTER JOIN systable ON systable.FTableID=sysFields.FTableID 
				                                                                     LEFT OUTER JOIN syssystem ON systable.FSystemID=syssystem.FSystemID 
			                                                                     where sysentry.EntryName like 'FPriceType%' ) a 
			                                                                     left join syskey on syskey.fkeytable=a.pktable and syskey.fendid=5
			                                                                     where pktable is not null");
                Sqltext.Append(@") as fpivottable PIVOT");
                // The pivot keeps the smallest table name for each tier number, with one output
                // column per value in fpriceTypeName.
                Sqltext.Append(@"(min(pktable) FOR keyname IN (" + fpriceTypeName + ")");
                Sqltext.Append(@")");
                Sqltext.Append(@" AS pivottable) pricetable on 1=1");
                result = stock.ExecuteSql(Sqltext.ToString());
                if (result < 0)
                    return retbool;
                return true;

            }
        }

        /// <summary>
        /// 从SQLSERVER导入到SQLITE
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public static bool SQLServerReadToSQLite_ERPV3II60(DbHelperSQL stock, bool[] BasicInfoType, string connectstr, string EditionName)
        {
            string Sqltext = "";
            bool retbool = false;
            // Dis_stock is always copied first, and if that copy fails nothing else is attempted.
            Sqltext = @"select * from Dis_stock";
            retbool = SQLiteFill.SQLiteDataFill(stock, Sqltext, "Dis_stock", connectstr, EditionName);
            if (retbool)
            {
                // Flag 1 controls every other table: when it is false, only Dis_stock is copied.
                // When it is true, flags 2 to 5 and 8 are read, so the array needs at least nine
                // elements.
                if (BasicInfoType[1] == true)
                {
                    Sqltext = @"select * from dis_plu";
                    retbool = SQLiteFill.SQLiteDataFill(stock, Sqltext, "dis_plu", connectstr, EditionName);
                    if (retbool)
                    {
                        // The item tables are copied in a fixed order, and each copy runs only if
                        // the one before it succeeded.
                        Sqltext = "select * from dis_plu_iprange";
                        retbool = SQLiteFill.SQLiteDataFill(stock, Sqltext, "dis_plu_iprange", connectstr, EditionName);
                    }
                    else
                        return false;
                    if (retbool)
                    {
                        Sqltext = "select * from dis_plu_barcode";
                        retbool = SQLiteFill.SQLiteDataFill(stock, Sqltext, "dis_plu_barcode", connectstr, EditionName);
                    }
                    else
                        return false;
                    if (retbool)
                    {
                        Sqltext = "select * from dis_iptype";
                        retbool = SQLiteFill.SQLiteDataFill(stock, Sqltext, "dis_iptype", connectstr, EditionName);
                    }
                    else
                        return false;
                    if (!retbool)
                        return false;

                    // Flags 2 to 5 and 8 each add one optional table, and a failed copy ends the
                    // method with false.
                    if (BasicInfoType[2] == true)
                    {
                        Sqltext = "select * from dis_plugroup";
                        retbool = SQLiteFill.SQLiteDataFill(stock, Sqltext, "dis_plugroup", connectstr, EditionName);
                    }
                    if (!retbool)
                        return false;
                    if (BasicInfoType[3] == true)
                    {
                        Sqltext = "select * from Dis_Supplier";
                        retbool = SQLiteFill.SQLiteDataFill(stock, Sqltext, "Dis_Supplier", connectstr, EditionName);
                        if (retbool != true)
                            return false;
                    }

                    if (BasicInfoType[4] == true)
                    {
                        Sqltext = "select * from Dis_MU";
                        retbool = SQLiteFill.SQLiteDataFill(stock, Sqltext, "Dis_MU", connectstr, EditionName);
                        if (retbool != true)
                            return false;
                    }
                    if (BasicInfoType[5] == true)
                    {
                        Sqltext = "select * from Dis_Emp";
                        retbool = SQLiteFill.SQLiteDataFill(stock, Sqltext, "Dis_Emp", connectstr, EditionName);
                        if (retbool != true)
                            return false;
                    }
                    if (BasicInfoType[8] == true)
                    {
                        Sqltext = "select * from Dis_Customer";
                        retbool = SQLiteFill.SQLiteDataFill(stock, Sqltext, "Dis_Customer", connectstr, EditionName);
                        if (retbool != true)
                            return false;
                    }
                }
                // Reaching this point means every attempted copy succeeded, so this returns true.
                return retbool;
            }
            else
                return false;
        }
    }
}
