/*
 * Prepares a SQL Server stock database and copies selected parts of it into SQLite. The price-type
 * method and the basic-info method rewrite status, date and system rows with batched SQL through
 * the DbHelperSQL handle. SQLServerReadToSQLite_CMBV145 then sends each selected source table to
 * SQLiteFill.SQLiteDataFill, stopping at the first failed copy. The store query in that method
 * reads STO_Parent and STO_TypeFlag, which the price-type method adds with ALTER TABLE, so the
 * price-type method has to run on a database first. All three methods return false on the first
 * failed step and true when every checked step succeeds.
 */
using Maticsoft.DBUtility;
using System;
using System.Data;
using System.Text;
namespace AndroidSevice.DAL.财贸
{
    /// <summary>
    /// CMBV145(财贸专用)
    /// </summary>
    public class CMBV145
    {
        #region  BasicMethod
        /// <summary>
        /// 基础数据表设定
        /// </summary>
        /// <returns></returns>
        public static bool Belrator_PriceType_CMBV145(string editionname, DbHelperSQL stock)
        {
            // Marks matching price types with PRI_STATUS 2 and then removes the midnight time
            // suffix from A_T_Figure values. For the five listed editions it also inserts a
            // PRI_TYPE 0 row if none exists, and it finally adds store and customer columns. Any
            // checked step that returns a negative count ends the method with false.
            int i = -1; bool result = false;
            StringBuilder sql = new StringBuilder();
            sql.Append(@"update PT_T_PriceType set PRI_STATUS=2");
            // The same five edition names are tested again before the insert below, so a new
            // edition has to be added to both tests. In this branch the rows chosen are PRI_TYPE 1
            // and PRI_TYPE 3 to 5 with PRI_FLAG 0, and no name is checked.
            if (editionname == "sw" || editionname == "swwjs" || editionname == "tob" || editionname == "tobwjs" || editionname == "dps")
            {
                sql.Append(" where PRI_TYPE=1");
                sql.Append(" or (PRI_TYPE=3 and PRI_FLAG=0)");
                sql.Append(" or (PRI_TYPE=4 and PRI_FLAG=0)");
                sql.Append(" or (PRI_TYPE=5 and PRI_FLAG=0)");
            }
            else
            {
                // For other editions PRI_TYPE 1 always matches, and types 3 to 8 match unless
                // their name is one of that type's two excluded names. PRI_FLAG is not checked in
                // this branch.
                sql.Append(" where PRI_TYPE=1");
                sql.Append(" or (PRI_TYPE=3 and PRI_TYPE_NAME<>'菲利标准1' and PRI_TYPE_NAME<>'原价')");
                sql.Append(" or (PRI_TYPE=4 and PRI_TYPE_NAME<>'菲利标准2' and PRI_TYPE_NAME<>'菲利组合1')");
                sql.Append(" or (PRI_TYPE=5 and PRI_TYPE_NAME<>'菲利标准3' and PRI_TYPE_NAME<>'菲利组合2')");
                sql.Append(" or (PRI_TYPE=6 and PRI_TYPE_NAME<>'菲利标准4' and PRI_TYPE_NAME<>'菲利组合3')");
                sql.Append(" or (PRI_TYPE=7 and PRI_TYPE_NAME<>'菲利标准5' and PRI_TYPE_NAME<>'菲利组合4')");
                sql.Append(" or (PRI_TYPE=8 and PRI_TYPE_NAME<>'菲利标准6' and PRI_TYPE_NAME<>'菲利组合5')");
                sql.Append(@";");
            }

            // A negative count from ExecuteSql counts as failure, and the later statements are
            // skipped.
            i = stock.ExecuteSql(sql.ToString());
            if (i < 0) return result;
            // Setting Length to 0 empties the builder so it can be reused for the next statement.
            sql.Length = 0;
            // A value of the form 'X 00:00:00' becomes 'X'. FIG_FIELDNAME2 is later read as
            // PF_VALUE2 by the region-price query in SQLServerReadToSQLite_CMBV145.
            sql.Append(@"update A_T_Figure set FIG_FIELDNAME2=REPLACE(FIG_FIELDNAME2,' 00:00:00','')");
            i = stock.ExecuteSql(sql.ToString());
            if (i < 0) return result;

            if (editionname == "sw" || editionname == "swwjs" || editionname == "tob" || editionname == "tobwjs" || editionname == "dps")
            {
                sql.Length = 0;
                // The insert is skipped when a PRI_TYPE 0 row already exists. The row has PRI_TYPE 0, so
                // neither branch of the earlier update matches it.
                sql.Append(@"INSERT INTO PT_T_PriceType(PRI_TYPE,PRI_TYPE_NAME,PRI_STATUS,PRI_FLAG,PRI_REMARK) SELECT 0, '原价', 1, 0, 'Single' WHERE NOT EXISTS (SELECT 1 FROM PT_T_PriceType WHERE PRI_TYPE=0);");
                i = stock.ExecuteSql(sql.ToString());
                if (i < 0) return result;
            }

            sql = new StringBuilder();
            // Adds STO_TypeFlag, CUS_TypeFlag (both default 1) and STO_Parent. The return value of
            // this batch is not checked, so the method returns true once the earlier steps have
            // succeeded.
            sql.Append(@"alter table SP_T_Store add STO_TypeFlag int not null default 1;");
            sql.Append(@"alter table SP_T_Customer add CUS_TypeFlag int not null default 1;");
            sql.Append(@"alter table SP_T_Store add STO_Parent varchar(20);");
            stock.ExecuteSql(sql.ToString());
            return true;

        }

        /// <summary>
        /// 财贸基础数据
        /// </summary>
        /// <returns></returns>
        public static bool Belrator_BasicInfoData_CMBV145(DbHelperSQL stock)
        {
            // Resets SP_T_System to the current day and replaces its SYS_TYPE 3 row with the
            // current month and year. It then calls sql_table_run for SP_T_System and
            // SP_T_PayType.
            int i = -1; bool result = false;
            StringBuilder sql = new StringBuilder();
            sql.Append(@"update SP_T_System set SYS_PDATEYES=0;");
            // The date comes from the local clock of the calling process and is given a fixed
            // midnight time. SYS_OFFDATE uses the server's GETDATE() instead.
            sql.Append(@"update SP_T_System set SYS_SYSTEMDATE='" + DateTime.Now.ToString("yyyy-MM-dd") + @" 00:00:00';");
            sql.Append(@"update SP_T_System set SYS_OFFDATE=GETDATE();");
            // The delete runs before the insert in the same batch, so only one SYS_TYPE 3 row is
            // left. In month 3 the new row gets SYS_VERSION '3月', and SYS_SERIAL gets the
            // four-digit year.
            sql.Append(@"delete from SP_T_System where SYS_TYPE=3;");
            sql.Append(@"insert into SP_T_System(SYS_TYPE,SYS_VERSION,SYS_SERIAL)select 3,CONVERT(varchar(10),MONTH(GETDATE()))+'月',CONVERT(varchar(10),YEAR(GETDATE()));");
            i = stock.ExecuteSql(sql.ToString());
            if (i < 0) return result;
            // Both table names are passed in one pipe-separated string. A false result makes the
            // method return false.
            if (!stock.sql_table_run(@"SP_T_System|SP_T_PayType")) return result;
            return true;
        }

        /// <summary>
        /// 财贸数据采集
        /// </summary>
        /// <returns></returns>
        public static bool SQLServerReadToSQLite_CMBV145(DbHelperSQL stock, Boolean[] BasicInfoType, string connectstr, string EditionName)
        {
            // Reads the server collation to choose the collate clause for the price fragments,
            // copies price types and prices, and then copies each table group whose flag is set.
            // BasicInfoType must have at least six elements, and at least nine when index 5 is
            // true. Indexes 0 and 7 are never read.
            bool result = false;
            string sqlstr = ""; bool iexec = false;
            string sqlprice = "";
            string sql_collate = @"select upper(convert(varchar(128),SERVERPROPERTY('Collation'))) ";
            // upper() lets the branches below compare against upper-case names. A Latin1 server is
            // mapped to Chinese_PRC_CI_AS, CHINESE_PRC_CI_AS is mapped to Chinese_PRC_CS_AS, and
            // an unknown collation or no row falls back to Chinese_PRC_CS_AS.
            DataTable dt = stock.Query(sql_collate).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // When the collation comes back empty, the fragments carry no collate clause at
                // all.
                if (dt.Rows[0][0].ToString() == "")
                {
                    sqlstr = @",rtrim(isnull(convert(varchar(20),c.STA_ID),'')) as [STA_ID],rtrim(isnull(c.STA_TYPEFLAG,0)) as [STA_TYPEFLAG]";
                    sqlprice = @",rtrim(isnull(convert(varchar(20),c.STA_ID),'')) as [STA_ID],rtrim(isnull(c.STA_TYPEFLAG,0)) as [STA_TYPEFLAG]";
                }
                else if (dt.Rows[0][0].ToString() == "SQL_LATIN1_GENERAL_CP1_CI_AS")
                {
                    sqlstr = @",rtrim(isnull(convert(varchar(20),c.STA_ID collate Chinese_PRC_CI_AS),'')) as [STA_ID],rtrim(isnull(c.STA_TYPEFLAG collate Chinese_PRC_CI_AS,0)) as [STA_TYPEFLAG]";
                    sqlprice = @",rtrim(isnull(convert(varchar(20),c.STA_ID collate Chinese_PRC_CI_AS),'')) as [STA_ID],rtrim(isnull(c.STA_TYPEFLAG collate Chinese_PRC_CI_AS,0)) as [STA_TYPEFLAG]";
                }
                else if (dt.Rows[0][0].ToString() == "CHINESE_PRC_CI_AS")
                {
                    sqlstr = @",rtrim(isnull(convert(varchar(20),c.STA_ID collate Chinese_PRC_CS_AS),'')) as [STA_ID],rtrim(isnull(c.STA_TYPEFLAG collate Chinese_PRC_CS_AS,0)) as [STA_TYPEFLAG]";
                    sqlprice = @",rtrim(isnull(convert(varchar(20),c.STA_ID collate Chinese_PRC_CS_AS),'')) as [STA_ID],rtrim(isnull(c.STA_TYPEFLAG collate Chinese_PRC_CS_AS,0)) as [STA_TYPEFLAG]";
                }
                else if (dt.Rows[0][0].ToString() == "CHINESE_PRC_BIN")
                {
                    sqlstr = @",rtrim(isnull(convert(varchar(20),c.STA_ID collate Chinese_PRC_BIN),'')) as [STA_ID],rtrim(isnull(c.STA_TYPEFLAG collate Chinese_PRC_BIN,0)) as [STA_TYPEFLAG]";
                    sqlprice = @",rtrim(isnull(convert(varchar(20),c.STA_ID collate Chinese_PRC_BIN),'')) as [STA_ID],rtrim(isnull(c.STA_TYPEFLAG collate Chinese_PRC_BIN,0)) as [STA_TYPEFLAG]";
                }
                else if (dt.Rows[0][0].ToString() == "CHINESE_PRC_CI_AI")
                {
                    sqlstr = @",rtrim(isnull(convert(varchar(20),c.STA_ID collate Chinese_PRC_CI_AI),'')) as [STA_ID],rtrim(isnull(c.STA_TYPEFLAG collate Chinese_PRC_CI_AI,0)) as [STA_TYPEFLAG]";
                    sqlprice = @",rtrim(isnull(convert(varchar(20),c.STA_ID collate Chinese_PRC_CI_AI),'')) as [STA_ID],rtrim(isnull(c.STA_TYPEFLAG collate Chinese_PRC_CI_AI,0)) as [STA_TYPEFLAG]";
                }
                else if (dt.Rows[0][0].ToString() == "CHINESE_PRC_CS_AS")
                {
                    sqlstr = @",rtrim(isnull(convert(varchar(20),c.STA_ID collate Chinese_PRC_CS_AS),'')) as [STA_ID],rtrim(isnull(c.STA_TYPEFLAG collate Chinese_PRC_CS_AS,0)) as [STA_TYPEFLAG]";
                    sqlprice = @",rtrim(isnull(convert(varchar(20),c.STA_ID collate Chinese_PRC_CS_AS),'')) as [STA_ID],rtrim(isnull(c.STA_TYPEFLAG collate Chinese_PRC_CS_AS,0)) as [STA_TYPEFLAG]";
                }
                else
                {
                    sqlstr = @",rtrim(isnull(convert(varchar(20),c.STA_ID collate Chinese_PRC_CS_AS),'')) as [STA_ID],rtrim(isnull(c.STA_TYPEFLAG collate Chinese_PRC_CS_AS,0)) as [STA_TYPEFLAG]";
                    sqlprice = @",rtrim(isnull(convert(varchar(20),c.STA_ID collate Chinese_PRC_CS_AS),'')) as [STA_ID],rtrim(isnull(c.STA_TYPEFLAG collate Chinese_PRC_CS_AS,0)) as [STA_TYPEFLAG]";
                }
            }
            else
            {
                sqlstr = @",rtrim(isnull(convert(varchar(20),c.STA_ID collate Chinese_PRC_CS_AS),'')) as [STA_ID],rtrim(isnull(c.STA_TYPEFLAG collate Chinese_PRC_CS_AS,0)) as [STA_TYPEFLAG]";
                sqlprice = @",rtrim(isnull(convert(varchar(20),c.STA_ID collate Chinese_PRC_CS_AS),'')) as [STA_ID],rtrim(isnull(c.STA_TYPEFLAG collate Chinese_PRC_CS_AS,0)) as [STA_TYPEFLAG]";
            }

            // Both calls receive only the column fragment built above, which starts with a comma
            // and refers to alias c. Every branch assigns the same text to sqlstr and sqlprice. A
            // failed copy returns false before any flagged table is copied.
            iexec = SQLiteFill.SQLiteDataFill(stock, sqlstr, @"SR_T_PriceType", connectstr, EditionName);
            result = iexec; if (!iexec)
            {
                return false;
            }
            iexec = SQLiteFill.SQLiteDataFill(stock, sqlprice, @"SR_T_Price", connectstr, EditionName);
            result = iexec; if (!iexec)
            {
                return false;
            }

            // Index 1 controls stores, customers and customer types together.
            if (BasicInfoType[1])//如果载入柜台/客户信息
            {
                //柜台
                sqlstr = @"SELECT rtrim(isnull(B.STO_ID,'')) as [STO_ID],rtrim(isnull(B.STO_Parent,'')) as [STO_Parent],rtrim(isnull(B.STO_CODE,'')) as [STO_CODE],rtrim(isnull(B.STO_NAME,'')) as [STO_NAME],rtrim(isnull(B.STO_SNAME,'')) as [STO_SNAME],rtrim(isnull(B.STO_ACCESS,'')) as [STO_ACCESS],rtrim(isnull(B.STO_PDATEYES,'')) as [STO_PDATEYES],rtrim(isnull(B.STO_MALLNUM,'')) as [STO_MALLNUM],rtrim(isnull(B.STO_ADVANCEVALUE,0)) as [STO_ADVANCEVALUE],rtrim(isnull(B.STO_LIMITVALUE,0)) as [STO_LIMITVALUE],rtrim(isnull(B.STO_LIMITDAY,0)) as [STO_LIMITDAY],rtrim(isnull(B.STO_SECUKEY,'')) as [STO_SECUKEY],rtrim(isnull(B.STO_RUNTIME,'')) as [STO_RUNTIME],rtrim(isnull(B.STO_ONLINE,0)) as [STO_ONLINE],rtrim(isnull(B.STO_REMARK,'')) as [STO_REMARK],rtrim(isnull(B.STO_INTEGRALNUM,0.0)) as [STO_INTEGRALNUM],rtrim(isnull(B.STO_TypeFlag,0)) as [STA_TYPEFLAG] from SP_T_Store B";
                iexec = SQLiteFill.SQLiteDataFill(stock, sqlstr, @"SR_T_Store", connectstr, EditionName);
                result = iexec; if (!iexec)
                {
                    return false;
                }

                //客户
                sqlstr = @"select * from SP_T_Customer";
                // Customers and customer types are copied with select *, so every source column
                // goes to SQLiteDataFill. The same holds for employees and pay types below.
                iexec = SQLiteFill.SQLiteDataFill(stock, sqlstr, @"SP_T_Customer", connectstr, EditionName);
                result = iexec; if (!iexec)
                {
                    return false;
                }

                sqlstr = @"select * from SP_T_CustomerType";
                iexec = SQLiteFill.SQLiteDataFill(stock, sqlstr, @"SP_T_CustomerType", connectstr, EditionName);
                result = iexec; if (!iexec)
                {
                    return false;
                }
            }

            // Index 2 controls employees.
            if (BasicInfoType[2])
            {
                sqlstr = @"select * from SP_T_Employee";
                iexec = SQLiteFill.SQLiteDataFill(stock, sqlstr, @"SP_T_Employee", connectstr, EditionName);
                result = iexec; if (!iexec)
                {
                    return false;
                }
            }

            // Index 3 controls pay types.
            if (BasicInfoType[3])
            {
                sqlstr = @"select * from SP_T_PayType";
                iexec = SQLiteFill.SQLiteDataFill(stock, sqlstr, @"SP_T_PayType", connectstr, EditionName);
                result = iexec; if (!iexec)
                {
                    return false;
                }
            }

            // Index 4 controls departments. As in the store query, rtrim(isnull(...)) replaces
            // NULL with an empty string or 0 and trims trailing spaces.
            if (BasicInfoType[4])
            {
                //部门
                sqlstr = @"SELECT rtrim(isnull(B.DEP_ID,'')) as [DEP_ID],rtrim(isnull(B.DEP_CODE,'')) as [DEP_CODE],rtrim(isnull(B.DEP_NAME,'')) as [DEP_NAME],rtrim(isnull(B.DEP_SNAME,'')) as [DEP_SNAME],rtrim(isnull(B.DEP_MEMO,'')) as [DEP_MEMO],rtrim(isnull(B.DEP_STATUS,'')) as [DEP_STATUS],rtrim(isnull(B.DEP_PCODE,'')) as [DEP_PCODE],rtrim(isnull(B.DEP_LEAF,0)) as [DEP_LEAF],rtrim(isnull(B.DEP_SORTINDEX,'')) as [DEP_SORTINDEX] from SP_T_Department B";
                iexec = SQLiteFill.SQLiteDataFill(stock, sqlstr, @"SP_T_Department", connectstr, EditionName);
                result = iexec; if (!iexec)
                {
                    return false;
                }
            }

            // Index 5 controls objects and the object-price copy at the end of this block. Indexes
            // 6 and 8 are read only when index 5 is true.
            if (BasicInfoType[5])//如果载入商品信息
            {
                //商品
                sqlstr = @"select a.*,a.PRI_VIP1 as [VIP1],a.PRI_VIP2 as [VIP2],a.PRI_VIP3 as [VIP3],a.PRI_VIP4 as [VIP4],a.PRI_VIP5 as [VIP5],b.SOF_ID,b.SOF_CODE,b.SOF_NAME,c.SPT_ID,c.SPT_CODE,c.SPT_NAME,d.SSZ_ID,d.SSZ_CODE,d.SSZ_NAME,e.SSE_ID,e.SSE_CODE,e.SSE_NAME,f.SCO_ID,f.SCO_CODE,f.SCO_NAME from SP_T_Object a left join SP_T_Softype b on a.OBJ_SOFCODE=b.SOF_CODE left join SP_T_Sorttype c on a.OBJ_SPTCODE=c.SPT_CODE left join SP_T_Sizetype d on a.OBJ_SECCODE=d.SSZ_CODE left join SP_T_Seasontype e on a.OBJ_SSECODE=e.SSE_CODE left join SP_T_Colortype f on a.OBJ_SCOCODE=f.SCO_CODE ";
                iexec = SQLiteFill.SQLiteDataFill(stock, sqlstr, @"SP_T_Object", connectstr, EditionName);
                result = iexec; if (!iexec)
                {
                    return false;
                }

                if (BasicInfoType[6])//如果载入条码信息
                {
                    //条码
                    sqlstr = @"select * from PT_T_vBarCode";
                    iexec = SQLiteFill.SQLiteDataFill(stock, sqlstr, @"PT_T_vBarCode", connectstr, EditionName);
                    result = iexec; if (!iexec)
                    {
                        return false;
                    }
                }

                if (BasicInfoType[8])//如果载入商品价格表信息
                {
                    //商品价格表
                    sqlstr = @"select rtrim(isnull(PP.FIG_ID,'')) as [PF_ID],rtrim(isnull(PP.FIG_FIELDVALUE1,'')) as [PF_CODE],rtrim(isnull(PP.FIG_FIELDVALUE2,'')) as [PF_NAME],rtrim(isnull(PP.FIG_FIELDVALUE3,'')) as [PF_SOURCE],rtrim(isnull(PP.FIG_FIELDVALUE4,'')) as [PF_ORIGIN],rtrim(isnull(PP.FIG_FIELDNAME1,'')) as [PF_VALUE1],rtrim(isnull(PP.FIG_FIELDNAME2,'')) as [PF_VALUE2],rtrim(isnull(PP.FIG_FIELDNAME3,'')) as [PF_VALUE3],rtrim(isnull(PP.FIG_FIELDNAME4,'')) as [PF_VALUE4],rtrim(isnull(PP.FIG_FIELDNAME5,'')) as [PF_VALUE5],rtrim(isnull(PP.FIG_FIELDNAME6,'')) as [PF_DATA],rtrim(isnull(PP.FIG_FIELDNAME7,'')) as [PF_SERIAL],rtrim(isnull(PP.FIG_FIELDNAME8,0)) as [PF_FLAG],rtrim(isnull(PP.FIG_FIELDNAME9,0)) as [PF_ORDER],rtrim(isnull(PP.FIG_REMARK,'')) as [PF_REMARK]" + @" from A_T_Figure PP where PP.FIG_TABLENAME='SW_T_RegionPrice' ";
                    iexec = SQLiteFill.SQLiteDataFill(stock, sqlstr, @"SW_T_RegionPrice", connectstr, EditionName);
                    result = iexec; if (!iexec)
                    {
                        return false;
                    }
                }

                //商品价格
                sqlstr = @"select rtrim(isnull(OP.OPT_OBJID,'')) as [PC_CODE],rtrim(isnull(OP.OPT_PRITYPE,0)) as [PC_PRITYPE],rtrim(isnull(OP.OPT_PRIRATE,0)) as [PC_PRIRATE],rtrim(isnull(OP.OPT_PRICE,0)) as [PC_PRICE],rtrim(isnull(OP.OPT_NPRICE,0)) as [PC_NPRICE],rtrim(isnull(OP.OPT_CPRICE,0)) as [PC_CPRICE],rtrim(isnull(OP.OPT_LPRICE,0)) as [PC_LPRICE],rtrim(isnull(OP.OPT_HPRICE,0)) as [PC_HPRICE],rtrim(isnull(OP.OPT_WPRICE,0)) as [PC_WPRICE],rtrim(isnull(OP.OPT_RPRICE,0)) as [PC_RPRICE] from ZT_T_ObjectPrice OP";
                iexec = SQLiteFill.SQLiteDataFill(stock, sqlstr, @"ZT_T_ObjectPrice", connectstr, EditionName);
                result = iexec; if (!iexec)
                {
                    return false;
                }

            }
            // Every failed copy has already returned false, so result is true here whenever any
            // copy ran. It also stays true when no flags are set, because the two price copies
            // always run first.
            return result;

        }

        #endregion  BasicMethod
    }
}
