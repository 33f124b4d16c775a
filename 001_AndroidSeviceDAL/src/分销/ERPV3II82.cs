/*
 * Copies ERP data into the tables used for Android devices, through three public static methods
 * that each take the same DbHelperSQL and report success as a bool. Belrator_PriceType_ERPV3II82
 * rebuilds the three numbered price tables by way of the BelraTorAndroidDat_InvPrice staging
 * table. Belrator_BasicInfoData_ERPV3II82 clears and reseeds the BelraTorAndroidDat_ tables.
 * SQLServerReadToSQLite_ERPV3II82 hands query text, a target table name, a connection string and
 * an edition name to SQLiteFill.SQLiteDataFill, with groups picked by a bool array. Each method
 * runs its statements in a fixed order and returns false at the first negative ExecuteSql result
 * or false fill result, leaving earlier steps applied.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;   //ArrayList
using System.Web;
using System.Data.SQLite;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace AndroidSevice.DAL.分销
{
    public class ERPV3II82
    {
        //填充价格类型
        public static bool Belrator_PriceType_ERPV3II82(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            #region
            // flag stays false throughout, so every early return reports failure.
            bool flag = false;
            int i = -1;
            flag = false;
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();

            // The staging table is emptied first so rows from an earlier run are not copied again.
            strSql.Append("DELETE FROM BelraTorAndroidDat_InvPrice ");
            i = stock.ExecuteSql(strSql.ToString());
            if (i < 0) return flag;

            strSql.Length = 0;
            int k = 1;
            // The bound lets k take only the value 1, so one INSERT ... SELECT is built, reading
            // i1N and I1Price into InvID and PriceOutTaxPriceLevel1 for InvPrice rows with InvID >
            // 0, SpecID '@' and Lv 1.
            for (; k < 2; k++)
            {
                strSql.Append(" INSERT INTO BelraTorAndroidDat_InvPrice(" + PublicFieldIndex.BelraTorAndroidDat_InvPriceField + ") ");
                // I1Price is cast to NUMERIC(26, 6), so the stored price keeps at most six decimal
                // places.
                strSql.Append(" SELECT i" + k + "N AS InvID," + PublicFieldIndex.BelraTorAndroidDat_InvPriceFieldValue
                  + " CAST(I" + k + "Price AS NUMERIC(26, 6)) As PriceOutTaxPriceLevel" + k + " FROM InvPrice  WHERE InvID>0  and SpecID='@' and Lv=1  ");
            }

            i = stock.ExecuteSql(strSql.ToString());
            if (i < 0) return flag;

            strSql.Length = 0;
            // For each row, level 1 is replaced by the level 1 of the first row with the same
            // InvNo whose level 1 is nonzero. If no such row exists, the row's own first nonzero
            // higher level is used instead.
            strSql.Append(" update t set pricelevel1=(select top 1 case when pricelevel1=0 and pricelevel2<>0 then pricelevel2 when pricelevel1=0 and " +
                " pricelevel3<>0 then pricelevel3 when pricelevel1=0 and  pricelevel4<>0 then pricelevel4 when pricelevel1=0 and pricelevel5<>0 then pricelevel5 else" +
                " pricelevel1 end as PriceOutTaxPriceLevel1 from BelraTorAndroidDat_InvPrice where InvNo=t.InvNo order by case when pricelevel1<>0 then 0 when InvID=t.InvID then 1 else 2 end ) ");
            // Example: rows A (level1 0, level2 5) and B (level1 8) share an InvNo; the ORDER BY
            // ranks B first, so A gets 8. If A were alone, it ranks itself first and the CASE
            // yields its level2, 5.
            strSql.Append(" from  BelraTorAndroidDat_InvPrice t ");
            i = stock.ExecuteSql(strSql.ToString());
            if (i < 0) return flag;

            strSql.Length = 0;
            string PStr = "";
            // For each suffix n from 1 to 3, inserts InvID, PriceOutTaxPriceLevel n and the
            // constant n, so the table ending in 2 gets level 2 with 2 in the third column. Each
            // insert is prefixed by ";", so the batch begins with a separator.
            for (int i2 = 1; i2 < 4; i2++)
            {
                PStr = DatabaseTableDefine.AndroidDat_InvPriceStr + i2;
                strSql.Append(";");
                strSql.Append(" INSERT INTO " + PStr + "(" + PublicFieldIndex.AndroidDat_InvPriceField + ") SELECT InvID,PriceOutTaxPriceLevel" + i2 + "," + i2 + " FROM BelraTorAndroidDat_InvPrice ");
            }

            i = stock.ExecuteSql(strSql.ToString());
            if (i < 0) return flag;

            strSql.Length = 0;
            strSql.Append(";");
            // ifnull makes a null InvID count as 0, so both cases are removed from each of the
            // three tables.
            strSql.Append(" DELETE FROM " + DatabaseTableDefine.AndroidDat_InvPriceStr + "1 WHERE ifnull(InvID,0)=0 ");
            strSql.Append(";");
            strSql.Append(" DELETE FROM " + DatabaseTableDefine.AndroidDat_InvPriceStr + "2 WHERE ifnull(InvID,0)=0 ");
            strSql.Append(";");
            strSql.Append(" DELETE FROM " + DatabaseTableDefine.AndroidDat_InvPriceStr + "3 WHERE ifnull(InvID,0)=0 ");
            i = stock.ExecuteSql(strSql.ToString());
            if (i < 0) return flag;

            strSql.Length = 0;
            // The staging table is cleared again after the copy so it holds nothing between runs.
            strSql.Append(" DELETE FROM BelraTorAndroidDat_InvPrice ");
            i = stock.ExecuteSql(strSql.ToString());
            if (i < 0) return flag;

            #endregion
            return true;
        }

        /// <summary>
        /// Clears and reseeds in this order: voucher headers and entries, supplier, customer and
        /// department headers, MaxSN1 to MaxSN4, filter conditions, NOTE1 to NOTE9, login log, then
        /// inventory and price types. Stops with false at the first negative ExecuteSql result.
        /// </summary>
        public static bool Belrator_BasicInfoData_ERPV3II82(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            bool flag = false;
            #region
            int i = -1;
            flag = false;
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();

            //表头
            #region 
            strSql.Append(" DELETE FROM BelraTorAndroidDat_Voucher;");
            strSql.Append(" DELETE FROM BelraTorAndroidDat_InvList;");
            strSql.Append("  INSERT INTO BelraTorAndroidDat_Voucher(" + PublicFieldIndex.BelraTorAndroidDat_VoucherSQLField +
                  "Note1 TEXT NULL,Note2 TEXT NULL,Note3 TEXT NULL,Note4 TEXT NULL,Note5 TEXT NULL,Note6 TEXT NULL," +
                  "Note7 TEXT NULL,Note8 TEXT NULL,Note9 TEXT NULL,Note10 TEXT NULL)");
            i = stock.ExecuteSql(strSql.ToString());
            if (i < 0) return flag;

            strSql.Length = 0;
            strSql.Append(" DELETE FROM BelraTorAndroidDat_InvList;");
            strSql.Append(" DELETE FROM BelraTorAndroidDat_VoucherEntry;");
            strSql.Append(" INSERT INTO BelraTorAndroidDat_VoucherEntry(" + PublicFieldIndex.BelraTorAndroidDat_VoucherEntrSQLeField + "Note1 TEXT NULL,Note2 TEXT NULL,Note3 TEXT NULL,Note4 TEXT NULL,Note5 TEXT NULL,Note6 TEXT NULL,Note7 TEXT NULL,Note8 TEXT NULL,Note9 TEXT NULL,Note10 TEXT NULL);");
            i = stock.ExecuteSql(strSql.ToString());
            if (i < 0) return flag;

            strSql.Length = 0;
            //供应商单头
            strSql.Append(" DELETE FROM BelraTorAndroidDat_PO;");
            strSql.Append("  INSERT INTO BelraTorAndroidDat_PO(" + PublicFieldIndex.BelraTorAndroidDat_POField +
                  "Note1 TEXT NULL,Note2 TEXT NULL,Note3 TEXT NULL,Note4 TEXT NULL,Note5 TEXT NULL,Note6 TEXT NULL," +
                  "Note7 TEXT NULL,Note8 TEXT NULL,Note9 TEXT NULL,Note10 TEXT NULL);");

            //客户单头
            strSql.Append(" DELETE FROM BelraTorAndroidDat_CO;");
            strSql.Append("  INSERT INTO BelraTorAndroidDat_CO(" + PublicFieldIndex.BelraTorAndroidDat_COField +
                  "Note1 TEXT NULL,Note2 TEXT NULL,Note3 TEXT NULL,Note4 TEXT NULL,Note5 TEXT NULL,Note6 TEXT NULL," +
                  "Note7 TEXT NULL,Note8 TEXT NULL,Note9 TEXT NULL,Note10 TEXT NULL)");
            i = stock.ExecuteSql(strSql.ToString());
            if (i < 0) return flag;

            strSql.Length = 0;
            //部门单头
            strSql.Append(" DELETE FROM BelraTorAndroidDat_DO;");
            strSql.Append("  INSERT INTO BelraTorAndroidDat_DO(" + PublicFieldIndex.BelraTorAndroidDat_DOField +
                  "Note1 TEXT NULL,Note2 TEXT NULL,Note3 TEXT NULL,Note4 TEXT NULL,Note5 TEXT NULL,Note6 TEXT NULL," +
                  "Note7 TEXT NULL,Note8 TEXT NULL,Note9 TEXT NULL,Note10 TEXT NULL)");
            i = stock.ExecuteSql(strSql.ToString());
            if (i < 0) return flag;

            #endregion

            //最大值1
            strSql.Length = 0;
            // ii runs 1 to 4; each MaxSN table is emptied and given exactly one row with empty
            // VchCode and TimeStamp, selected from dual.
            for (int ii = 1; ii < 5; ii++)
            {
                strSql.Length = 0;
                strSql.Append(" DELETE FROM BelraTorAndroidDat_MaxSN" + ii + ";");
                strSql.Append(" INSERT INTO BelraTorAndroidDat_MaxSN" + ii + "(VchCode,TimeStamp)");
                strSql.Append(" SELECT '' AS VchCode,'' AS TimeStamp FROM dual;");
                i = stock.ExecuteSql(strSql.ToString());
                if (i < 0) return flag;
            }

            //用户自定义条件数据
            strSql.Length = 0;
            strSql.Append(" DELETE FROM BelraTorAndroidDat_FilterCondition;");
            strSql.Append(" INSERT INTO BelraTorAndroidDat_FilterCondition(UsrCondValue1,UsrCondValue2,UsrCondValue3)");
            // Leaves exactly one row whose three condition values are empty strings.
            strSql.Append(" SELECT '' AS UsrCondValue1,'' AS UsrCondValue2,'' AS UsrCondValue3 FROM DUAL;");
            i = stock.ExecuteSql(strSql.ToString());
            if (i < 0) return flag;

            //扩展表
            strSql.Length = 0;
            // s runs 1 to 9, so NOTE1 through NOTE9 are emptied with one ExecuteSql call each and
            // nothing is inserted.
            for (int s = 1; s < 10; s++)
            {
                strSql.Length = 0;
                strSql.Append(" DELETE FROM BelraTorAndroidDat_NOTE" + s + ";");
                i = stock.ExecuteSql(strSql.ToString());
                if (i < 0) return flag;
            }

            //登入日志
            strSql.Length = 0;
            strSql.Append(" DELETE FROM BelraTorAndroidDat_Loginfo;");
            strSql.Append(" INSERT INTO BelraTorAndroidDat_Loginfo(EmployeeID,Version,LoginfoTypeID,Content,TimeStamp,Note1,Note2,Note3,Note4,Note5,Note6,Note7,Note8,Note9,Note10)");
            // The SELECT has no FROM clause, so it inserts a single row of empty strings.
            strSql.Append(" SELECT '' AS EmployeeID,'' AS Version,'' AS LoginfoTypeID,'' AS Content,'' AS TimeStamp,'' AS Note1,'' AS Note2,'' AS Note3,'' AS Note4,'' AS Note5,'' AS Note6,'' AS Note7,'' AS Note8,'' AS Note9,'' AS Note10 ");
            i = stock.ExecuteSql(strSql.ToString());
            if (i < 0) return flag;

            //存货表
            #region 存货

            strSql.Length = 0;
            // The text returned by sqltoname("000", 0) becomes derived table A; top 20 without
            // ORDER BY inserts at most 20 of its rows, with no set order deciding which.
            string invSql = stock.sqltoname("000", 0);
            strSql.Append(" DELETE FROM BelraTorAndroidDat_Inventory;");
            strSql.Append("   INSERT INTO BelraTorAndroidDat_Inventory SELECT top 20 "
                  + PublicFieldIndex.BelraTorAndroidDat_InventorySQLField + ",Note1,Note2,Note3,Note4,Note5,Note6,Note7,Note8,Note9,Note10 ");
            strSql.Append(" FROM   ( " + invSql + ") A ;");

            //价格类型
            strSql.Append(" DELETE FROM BelraTorAndroidDat_PriceType;");
            // union all adds a fixed row with PriceTypeID 0 after the PriceGrade rows, so the
            // table ends with one row more than PriceGrade.
            strSql.Append(" INSERT INTO BelraTorAndroidDat_PriceType(PriceTypeID,PriceTypeName) SELECT g.PriceID as PriceTypeID,PriceName as PriceTypeName FROM [PriceGrade] g union all select 0,'价格种类' ");

            // Inventory and price-type statements run as one batch, so a single result decides
            // failure for both.
            i = stock.ExecuteSql(strSql.ToString());
            if (i < 0) return flag;

            #endregion
            #endregion
            return true;
        }

        /// <summary>
        /// Flag indexes pick groups: 1 vouchers and voucher codes, 2 SYS_USER, 3 vendors, 4
        /// customers, 5 departments, 8 warehouses; indexes 0, 6 and 7 are not read. BasicInfoType
        /// needs at least 9 elements once index 8 is reached.
        /// </summary>
        public static bool SQLServerReadToSQLite_ERPV3II82(Maticsoft.DBUtility.DbHelperSQL stock,bool[] BasicInfoType,string connectstr, string EditionName)
        {
            #region
            string strSql = "";
            bool flag = false;
            flag = false;
            // This first call runs whatever the flags are, and its failure ends the method before
            // any flag is read; convert style 120 writes the current time as yyyy-mm-dd hh:mi:ss.
            strSql = " update Voucher set TimeStamp=convert(varchar(20),getdate(),120) where VchCode=17";
            bool ok=SQLiteFill.SQLiteDataFill(stock,strSql,"Belrator_Voucher",  connectstr,  EditionName);
            flag = ok;
            if (!ok) return false;
            // The voucher tables are copied only when flag 1 is set.
            if (BasicInfoType[1])
            {
                // This and the next query both fill Belrator_Voucher: first the codes at or below 0,
                // then the matching voucher types.
                strSql = "select VchCode, VchCodeDesc,SrialLength,scType from Voucher where VchCode<=0 ";
                ok = SQLiteFill.SQLiteDataFill(stock, strSql, "Belrator_Voucher", connectstr, EditionName);
                flag = ok;
                if (!ok) return false;
                // Picks codes whose Voucher_Code row matches '%-%-8' with scType null, 0 or 8,
                // excluding 18 and 19; codes 9, 10, 36, 16, 11, 12 and 35 get fixed descriptions,
                // the others keep VchCodeDesc.
                strSql = " select t.VchCode,case  t.VchCode when 9 then '客户订单' when 10 then '客户出库单' when 36 then " +
                    "  '客户退货单' when 16 then '物料需求计划' when 11 then '供应商订单' when 12 then '供应商入库单' when 35 then" +
                    "  '供应商退货单' else t.VchCodeDesc end as VchCodeDesc,SrialLength,scType from  Voucher t where VchCode in( select VchCode from Voucher_Code where Bill_Code like '%-%-8' and isnull(scType,0) in(0,8) )" +
                    "   and  VchCode not in(18,19) ";
                ok = SQLiteFill.SQLiteDataFill(stock, strSql, "Belrator_Voucher", connectstr, EditionName);
                flag = ok;
                if (!ok) return false;
                // Uses the same filter as the voucher query above so the code rows match those
                // voucher rows; rows with VchCode at or below 0 are added next.
                strSql = "select VchCode,VchFaceCode,ChildOrder,VchCodeDesc from Voucher_Code where Bill_Code like  '%-%-8' and isnull(scType,0) in(0,8) and VchCode not in(18,19) ";
                ok = SQLiteFill.SQLiteDataFill(stock, strSql, "Belrator_VoucherCode", connectstr, EditionName);
                flag = ok;
                if (!ok) return false;
                strSql = "select VchCode,VchFaceCode,ChildOrder,VchCodeDesc from Voucher_Code where VchCode<=0 ";
                ok = SQLiteFill.SQLiteDataFill(stock, strSql, "Belrator_VoucherCode", connectstr, EditionName);
                flag = ok;
                if (!ok) return false;
            }

            // SYS_USER
            if (BasicInfoType[2])
            {
                strSql = "select * from SYS_USER";
                ok = SQLiteFill.SQLiteDataFill(stock, strSql, "Belrator_SYS_USER", connectstr, EditionName);
                flag = ok;
                if (!ok) return false;
            }

            //供应商单头
            if (BasicInfoType[3])
            {
                // top 500 without ORDER BY caps vendors at 500 rows in no set order; customers and
                // warehouses are capped the same way, departments are not.
                string strSql2 = "select top 500 sxpost,VendID as POID,VendName as PODesc,VendAbbName as POAbbName,VendLDes,VccXH,TaxRate,VccShortName,"
                  + " VccAddress,VccBankName,VccBankAccount from Vendor";
                ok = SQLiteFill.SQLiteDataFill(stock, strSql2, "Belrator_PO", connectstr, EditionName);
                flag = ok;
                if (!ok) return false;
            }
            //客户单头
            if (BasicInfoType[4])
            {
                string strSql2 = "select top 500 VccIsCanUsedPOS, CustID as COID,CustName as CODesc,CustAbbName as COAbbName,CustLDes from Customer";
                ok = SQLiteFill.SQLiteDataFill(stock, strSql2, "Belrator_CO", connectstr, EditionName);
                flag = ok;
                if (!ok) return false;
            }
            //部门单头
            if (BasicInfoType[5])
            {
                string strSql2 = "select DepID as DOID,DepName as DODesc,DepAbbName as DOAbbName,DepLongDes as DODes from DepInfo";
                ok = SQLiteFill.SQLiteDataFill(stock, strSql2, "Belrator_DO", connectstr, EditionName);
                flag = ok;
                if (!ok) return false;
            }

            //仓库
            if (BasicInfoType[8])
            {
                string strSql2 = "select top 500 WarehouseID as WHID,WarehouseTX as WHName from Warehouse";
                ok = SQLiteFill.SQLiteDataFill(stock, strSql2, "Belrator_WH", connectstr, EditionName);
                flag = ok;
                if (!ok) return false;
            }
            #endregion

            // Reaching here means every executed fill returned true, so flag is true; with no
            // group flags set it holds the first call's result.
            return flag;
        }
    }
}
