/*
 * Builds two lookup tables in a SQL Server database through the DbHelperSQL wrapper, then copies
 * chosen tables from that database into SQLite. Belrator_PriceType_CMBV88 creates pricetype and
 * adds three fixed price kinds. Belrator_BasicInfoData_CMBV88 creates basicinfodata and fills it
 * from several source tables and views, tagging each source with its own Type code.
 * SQLServerReadToSQLite_CMBV88 reads PriceType and other tables selected by a flag array and hands
 * each result set to SQLiteFill.SQLiteDataFill. Each method stops at its first failed step and
 * returns false, and tables and rows made before that step stay in place.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Web;
using AndroidSevice.Common;

namespace AndroidSevice.DAL.财贸
{
    /// <summary>
    /// 财汇通至商盟V88数据转换(从订单下载V88端口及从PC通用Com1端口下载）
    /// </summary>
    public class CMBV88
    {
        /// <summary>
        /// 在SLServer中生成PriceType表
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public static bool Belrator_PriceType_CMBV88(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            // rows starts at -1 and b is never changed, so every failure branch returns false. The
            // method returns false at the first negative result from ExecuteSql and true only
            // after all four statements succeed.
            int rows = -1;
            bool b = false;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("create table pricetype");
            strSql.Append("(");
            strSql.Append("TypeID int,");
            strSql.Append("TypeName nvarchar(20))");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return b;
            }
            else
            {
                // Setting Length to 0 empties the builder so it can be reused. Without it, the
                // insert text would be appended to the create statement and sent as one string.
                strSql.Length = 0;
                strSql.Append("insert into pricetype values(0,'销售价')");
                rows = stock.ExecuteSql(strSql.ToString());
                if (rows < 0)
                {
                    return b;
                }
                else
                {
                    strSql.Length = 0;
                    strSql.Append("insert into pricetype values(1,'会员价')");
                    rows = stock.ExecuteSql(strSql.ToString());
                    if (rows<0)
                    {
                        return b;
                    }
                    else
                    {
                        strSql.Length = 0;
                        // The three rows get TypeID 0, 1 and 2 in that order. If an insert fails,
                        // the table keeps only the rows inserted before it.
                        strSql.Append("insert into pricetype values(2,'批发价1')");
                        rows = stock.ExecuteSql(strSql.ToString());
                        if (rows < 0)
                        {
                            return b;
                        }
                        else
                            return true;
                    }
                }
            }
        }
        /// <summary>
        /// 在SLServer中生成BasicInfoData表
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public static bool Belrator_BasicInfoData_CMBV88(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            // This method follows the same pattern: one create, then eight insert-select steps,
            // each checked for rows < 0. It returns false at the first failure and keeps the rows
            // already copied.
            int rows = -1;
            bool b = false;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("create table basicinfodata");
            strSql.Append("(");
            strSql.Append("Code nvarchar(50),");
            strSql.Append("CodeName nvarchar(100),");
            strSql.Append("Type nvarchar(50),");
            strSql.Append("ServiceTel nvarchar(100),");
            strSql.Append("membermessage nvarchar(50))");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return b;
            }
            //CMBV88码值流水码
            strSql.Length = 0;
            strSql.Append("insert into basicinfodata");
            strSql.Append("(Code,CodeName,Type,ServiceTel,membermessage) ");
            // ltrim strips leading spaces from each copied value, and this source's Remark goes
            // into membermessage.
            strSql.Append("select ltrim(Code) ,ltrim(CodeName),ltrim(Type),ltrim(ServiceTel),ltrim(Remark) ");
            strSql.Append(" from CMBV88存储过程");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return b;
            }            
            //CMBV88货品档案视图
            strSql.Length = 0;
            strSql.Append("insert into basicinfodata");
            strSql.Append("(Code,CodeName,Type,ServiceTel,membermessage) ");
            // Goods rows get the constant Type '-9' with empty ServiceTel and membermessage. Goods
            // from this view and from the two goods archive tables below therefore share one Type
            // code in basicinfodata.
            strSql.Append("select ltrim(GoodsID),ltrim(GoodsName),'-9','','' ");
            strSql.Append("from V_商盟V88货品档案");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return b;
            }            
            //CMBV88恒顺货品档案
            strSql.Length = 0;
            strSql.Append("insert into basicinfodata");
            strSql.Append("(Code,CodeName,Type,ServiceTel,membermessage) ");
            strSql.Append("select ltrim(ID),ltrim(Name),'-9','','' ");
            strSql.Append("from norrorix_恒顺货品档案");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return b;
            }            
            //CMBV88恒顺部门档案
            strSql.Length = 0;
            strSql.Append("insert into basicinfodata");
            strSql.Append("(Code,CodeName,Type,ServiceTel,membermessage) ");
            // Departments are tagged '-8' and staff (below) '-7', which keeps them apart from
            // goods ('-9') within the same table.
            strSql.Append("select ltrim(ID),ltrim(Name),'-8','','' ");
            strSql.Append("from norrorix_恒顺部门档案");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return b;
            }
            //CMBV88恒顺职员档案
            strSql.Length = 0;
            strSql.Append("insert into basicinfodata");
            strSql.Append("(Code,CodeName,Type,ServiceTel,membermessage) ");
            strSql.Append("select ltrim(ID),ltrim(Name),'-7','',ltrim(Remark) ");
            strSql.Append("from norrorix_恒顺职员档案");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return b;
            }
            //CMBV88恒顺客户档案
            strSql.Length = 0;
            strSql.Append("insert into basicinfodata");
            strSql.Append("(Code,CodeName,Type,ServiceTel,membermessage) ");
            // Customers keep their own TypeID as Type, unlike the other sources. Addr goes into
            // ServiceTel and Tel into membermessage, so these two columns hold different kinds of
            // data depending on Type.
            strSql.Append("select ltrim(ID),ltrim(Name),ltrim(TypeID),ltrim(Addr),ltrim(Tel) ");
            strSql.Append("from norrorix_恒顺客户档案");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return b;
            }
            //CMBV88财汇通货品档案
            strSql.Length = 0;
            strSql.Append("insert into basicinfodata");
            strSql.Append("(Code,CodeName,Type,ServiceTel,membermessage) ");
            strSql.Append("select ltrim(ID),ltrim(Name),'-9','',ltrim(State) ");
            strSql.Append("from norrorix_财汇通货品档案");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return b;
            }
            //CMBV88财汇通促销存储过程
            strSql.Length = 0;
            strSql.Append("insert into basicinfodata");
            strSql.Append("(Code,CodeName,Type,ServiceTel,membermessage) ");
            // Promotion items are tagged '-3' and the loss records below '-4'. Both keep
            // ServiceTel from their source.
            strSql.Append("select ltrim(Code),ltrim(CodeName),'-3',ltrim(ServiceTel),'' ");
            strSql.Append("from CMBV88_Promotion_Item");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return b;
            }
            //CMBV88财汇通拆零报损单存储过程
            strSql.Length = 0;
            strSql.Append("insert into basicinfodata");
            strSql.Append("(Code,CodeName,Type,ServiceTel,membermessage) ");
            strSql.Append("select ltrim(Code),ltrim(CodeName),'-4',ltrim(ServiceTel),'' ");
            strSql.Append("from CMBV88_Lossdeal");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return b;
            }
            else
                return true;
        }
        /// <summary>
        /// SQLiteFill
        /// </summary>
        public static bool SQLServerReadToSQLite_CMBV88(Maticsoft.DBUtility.DbHelperSQL stock, bool[] BasicInfoType, string connectstr, string EditionName)
        {
            // mark holds the result of the latest SQLiteDataFill call, and each false result
            // returns at once. The flags at indexes 1 to 5 are read on every call, while 6 and 8
            // are read only inside the index-5 block. The array therefore needs at least six
            // elements, and nine when BasicInfoType[5] is true; indexes 0 and 7 are never read.
            string sql = "";
            bool mark = false;
            //拿到PriceType表
            sql = "select * from PriceType";
            // PriceType is copied on every call, whatever the flags say. Each fill passes the
            // target table name that matches its source table.
            mark = SQLiteFill.SQLiteDataFill(stock, sql, "PriceType", connectstr, EditionName);
            if (!mark)
            {
                return false;
            }
            //拿到基础信息
            if (BasicInfoType[1])
            {
                sql = "select * from BasicInfoData";
                mark = SQLiteFill.SQLiteDataFill(stock, sql, "BasicInfoData", connectstr, EditionName);
                if (!mark)
                {
                    return false;
                }

                //货品信息 - 超过1000条时分页读取
                sql = "select count(*) from GoodsInfoData";
                // The row count decides between one full read and paged reads of 1000 rows. The
                // value from sqltoname is converted with Convert.ToInt32.
                int goodsCount = Convert.ToInt32(stock.sqltoname(sql, 0));
                if (goodsCount < 1000)
                {
                    sql = "select * from GoodsInfoData";
                    mark = SQLiteFill.SQLiteDataFill(stock, sql, "GoodsInfoData", connectstr, EditionName);
                    if (!mark)
                    {
                        return false;
                    }
                }
                else
                {
                    // The page count is the row count divided by 1000, rounded up. For example,
                    // 2500 gives 2.5, which is not whole, so it becomes 3.5 and truncates to 3
                    // pages; 3000 gives 3.0 and stays at 3 pages.
                    float pages = goodsCount / 1000f;
                    if ((int)pages != goodsCount / 1000f)
                    {
                        pages = pages + 1f;
                    }
                    for (int i = 0; i < (int)pages; i++)
                    {
                        int start = i * 1000;
                        // Each page skips the first start codes in Code order and takes the next
                        // 1000. For i = 0 the subquery is top 0, so the first page holds the
                        // lowest 1000 codes; for i = 2 it skips 2000 codes. Every page is written
                        // to the same GoodsInfoData target.
                        sql = "select top 1000 * from GoodsInfoData where Code not in (select top " + start + " Code from GoodsInfoData order by Code) order by Code";
                        mark = SQLiteFill.SQLiteDataFill(stock, sql, "GoodsInfoData", connectstr, EditionName);
                        if (!mark)
                        {
                            return false;
                        }
                    }
                }

                //客户信息 - 超过1000条时分页读取
                sql = "select count(*) from ClientInfoData";
                // Clients follow the same rule as goods: under 1000 rows they are read at once,
                // otherwise in pages of 1000 ordered by Code.
                int clientCount = Convert.ToInt32(stock.sqltoname(sql, 0));
                if (clientCount < 1000)
                {
                    sql = "select * from ClientInfoData";
                    mark = SQLiteFill.SQLiteDataFill(stock, sql, "ClientInfoData", connectstr, EditionName);
                    if (!mark)
                    {
                        return false;
                    }
                }
                else
                {
                    float pages = clientCount / 1000f;
                    if ((int)pages != clientCount / 1000f)
                    {
                        pages = pages + 1f;
                    }
                    for (int i = 0; i < (int)pages; i++)
                    {
                        int start = i * 1000;
                        sql = "select top 1000 * from ClientInfoData where Code not in (select top " + start + " Code from ClientInfoData order by Code) order by Code";
                        mark = SQLiteFill.SQLiteDataFill(stock, sql, "ClientInfoData", connectstr, EditionName);
                        if (!mark)
                        {
                            return false;
                        }
                    }
                }

                //促销信息
                sql = "select * from PromotionInfoData";
                // Promotion data is read in one query, with no paging, whatever its size.
                mark = SQLiteFill.SQLiteDataFill(stock, sql, "PromotionInfoData", connectstr, EditionName);
                if (!mark)
                {
                    return false;
                }
            }

            //拿到移动端用户信息
            if (BasicInfoType[2])
            {
                //01用户权限
                sql = "select * from UserInfoData";
                // Flags 2, 3 and 4 each copy exactly one table, independently of one another.
                mark = SQLiteFill.SQLiteDataFill(stock, sql, "UserInfoData", connectstr, EditionName);
                if (!mark)
                {
                    return false;
                }
            }

            //拿到移动端系统信息
            if (BasicInfoType[3])
            {
                //02程序选项
                sql = "select * from SystemOptionsData";
                mark = SQLiteFill.SQLiteDataFill(stock, sql, "SystemOptionsData", connectstr, EditionName);
                if (!mark)
                {
                    return false;
                }
            }

            //拿到单据编号 - 用于下载
            if (BasicInfoType[4])
            {
                sql = "select * from CodeNoTable";
                mark = SQLiteFill.SQLiteDataFill(stock, sql, "CodeNoTable", connectstr, EditionName);
                if (!mark)
                {
                    return false;
                }

            }

            //拿到移动端单据
            if (BasicInfoType[5])
            {
                //06单据
                sql = "select * from TableType";
                // TableType is copied under flag 5, and flags 6 and 8 are checked only after that.
                // Print templates and UI names are skipped whenever BasicInfoType[5] is false,
                // even if their own flags are true.
                mark = SQLiteFill.SQLiteDataFill(stock, sql, "TableType", connectstr, EditionName);
                if (!mark)
                {
                    return false;
                }

                //拿到移动端单据打印模板
                if (BasicInfoType[6])
                {
                    sql = "select * from PrintModelInfoData";
                    mark = SQLiteFill.SQLiteDataFill(stock, sql, "PrintModelInfoData", connectstr, EditionName);
                    if (!mark)
                    {
                        return false;
                    }

                }

            //拿到移动端界面名称
            if (BasicInfoType[8])
            {
                sql = "select * from UINameInfoData";
                mark = SQLiteFill.SQLiteDataFill(stock, sql, "UINameInfoData", connectstr, EditionName);
                if (!mark)
                {
                    return false;
                }
            }
            
            }
            // Control only reaches here if every fill that ran returned true, and the PriceType
            // fill always runs, so mark is true here.
            return mark;
        }
    }
}
