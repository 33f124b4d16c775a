/*
 * Reads and writes the Belrator_CustomerSetType table by building a SQL string in each method and
 * running it through the DbHelperSQL instance passed in. The caller supplies that helper on every
 * call, and the class itself keeps no state. Reads return DataTable or DataSet results, filtered
 * on the deleted and obligate1 columns. Writes report whether at least one row changed. Logical
 * deletion sets obligate1 to 6, which the read filters (obligate1 at most 4) then leave out. Add
 * and Update build their column lists from the model's fields and pass each text value through
 * SqlEscape.
 */
namespace AndroidSevice.DAL
{
    using System;
    using System.Data;
    using System.Text;
    using Maticsoft.DBUtility;
    public class Belrator_CustomerSetType
    {
        #region 增删改查
        /// <summary>
        /// 获取数据集合
        /// </summary>
        /// <returns></returns>
        public DataTable GetData(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            DataTable dt = new DataTable();
            // The aliases rename the columns to id, pId, name and title in the returned table, and
            // rows come back ordered by TypeId_.
            string sql = "select nub as id,TypeId_ as pId,fullName as name,comment as title from Belrator_CustomerSetType where deleted<=0 and obligate1<={0} order by TypeId_";
            dt = stock.Query(sql).Tables[0];
            return dt;
        }
        public DataSet GetCYList(Maticsoft.DBUtility.DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // strWhere is appended directly after the TypeId_='appType' condition, so it must
            // start with its own connector such as " and ...". An empty string returns every
            // appType row.
            strSql.Append("select fullName typename,nub as typeid from Belrator_CustomerSetType WHERE TypeId_='appType'" + strWhere + "");

            return stock.Query(strSql.ToString());
        }

        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pIndex">页码</param>
        /// <param name="recordCount">数据总数</param>
        /// <returns></returns>
        public DataTable GetData(Maticsoft.DBUtility.DbHelperSQL stock, string strWhere, int pageSize, int pIndex, ref int recordCount, string order)
        {
            // The count runs first so the caller gets the total through recordCount alongside the
            // page itself.
            string sql = "select count(nub) from Belrator_CustomerSetType where deleted<=0 and obligate1<=1  " + strWhere;
            DataTable dt = stock.Query(sql).Tables[0];
            // A count query always yields one row, so reading cell [0][0] is safe whenever the
            // query succeeds.
            recordCount = Int32.Parse(dt.Rows[0][0].ToString());
            // The outer query drops rows whose TypeId_ is among the first pageSize*(pIndex-1) nub
            // values of the subquery, then takes the top pageSize. For example, pageSize 10 and
            // pIndex 3 give "top 20" inside and "top 10" outside. pIndex 1 gives "top 0", so
            // nothing is excluded. order is appended after strWhere in both queries, so it must
            // begin with " order by".
            sql = "select top " + pageSize + " * from Belrator_CustomerSetType  where TypeId_ not in (select top " + (pageSize * (pIndex - 1)) + " nub from Belrator_CustomerSetType  where deleted<=0  and obligate1<=2  " + strWhere + order + ") where deleted<=0  and obligate1<=3 " + strWhere + order;
            return stock.Query(sql.ToString()).Tables[0];
        }

        /// <summary>
        /// 根据id获取数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetoneData(Maticsoft.DBUtility.DbHelperSQL stock, string id)
        {
            DataTable dt = new DataTable();
            // id is inserted without quotes, so it must already be a valid SQL literal. When no
            // row matches, the result is an empty table.
            string sql = "select * from Belrator_CustomerSetType where deleted<=0 and obligate1<=3 and nub=" + id + "";
            dt = stock.Query(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 按照父ID和name查询，该数据集中的最大nub
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataTable GetDatabyidname(Maticsoft.DBUtility.DbHelperSQL stock, string id, string name)
        {
            DataTable dt = new DataTable();
            // ISNULL(MAX(nub),0) makes the query return a single row holding 0 when nothing
            // matches. Both name and id are inserted unquoted, so the caller supplies any quoting.
            string sql = "select ISNULL(MAX(nub),0) as nub from Belrator_CustomerSetType where [TypeId_]=" + name + " and obligate1<= 3 and TypeId_=" + id + "";
            dt = stock.Query(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 按照name查询该数据是否存在
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool Ifexists(Maticsoft.DBUtility.DbHelperSQL stock, string name)
        {
            bool s = false;
            DataTable dt = new DataTable();
            // name is inserted as given, so a text value must arrive with its own quotes. Rows
            // logically deleted (obligate1 6) exceed the <=4 filter and are not counted.
            string sql = "select * from Belrator_CustomerSetType where fullName=" + name + " and obligate1<= 4 ";
            dt = stock.Query(sql).Tables[0];
            if (dt.Rows.Count > 0) s = true;
            return s;
        }
        /// <summary>
        /// 更新级联数据
        /// </summary>
        /// <param name="btypeid">要更新的数据父id</param>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public bool updatedata(Maticsoft.DBUtility.DbHelperSQL stock, string btypeid, string typeid)
        {
            bool bflg = false;
            // Splitting an empty or comma-free string yields one element, so the loop always runs
            // at least once.
            string[] cusids = btypeid.Split(',');
            for (int i = 0; i < cusids.Length; i++)
            {
                string sql = "update Belrator_CustomerSetType set  [obligate1]=0,TypeId_=" + btypeid + " where TypeId_=" + btypeid + " and obligate1<=3 and TypeId_=" + typeid + "";
                // Each pass overwrites bflg, so the method returns the outcome of the last
                // statement only.
                bflg = (stock.ExecuteSql(sql) > 0 ? true : false);
            }
            return bflg;
        }

        /// <summary>
        /// 逻辑删除，数据彻底删除不影响系统运行。物理删除则不再恢复
        /// </summary>
        /// <param name="btypeid"></param>
        /// <returns></returns>
        public bool deldata(Maticsoft.DBUtility.DbHelperSQL stock, string btypeid)
        {
            // Marks every row with the given TypeId_ as deleted (obligate1 6). It returns true if
            // at least one row changed.
            string sql = "update Belrator_CustomerSetType set [obligate1]=6 where TypeId_=" + btypeid + "";
            return (stock.ExecuteSql(sql) > 0 ? true : false);
        }

        /// <summary>
        /// 通过数据主键逻辑删除
        /// </summary>
        /// <param name="nub"></param>
        /// <returns></returns>
        public bool deldataNub(Maticsoft.DBUtility.DbHelperSQL stock, string nub)
        {
            // Same logical delete as deldata, but it targets the single row whose key nub matches.
            string sql = "update Belrator_CustomerSetType set [obligate1]=6 where nub=" + nub + "";
            return (stock.ExecuteSql(sql) > 0 ? true : false);
        }

        /// <summary>
        /// 插入带有image的数据储存。
        /// </summary>
        /// <param name="TypeId_"></param>
        /// <param name="fullname"></param>
        /// <param name="imageBytes"></param>
        /// <returns></returns>
        public int AddSeal(Maticsoft.DBUtility.DbHelperSQL stock, string TypeId_, string fullname, Byte[] imageBytes, string comment)
        {
            string sql = "";
            int rval = 0;
            // Text values are escaped and N-prefixed as Unicode literals. The image goes in as the
            // @ImageStream parameter that stock.Write binds to imageBytes, and rval is whatever
            // Write returns.
            sql = "insert into Belrator_CustomerSetType ([TypeId_],[fullName],[typeimage],[comment]) values (N'"
                + SqlEscape(TypeId_) + "',N'" + SqlEscape(fullname) + "',@ImageStream,N'" + SqlEscape(comment) + "')";
            rval = stock.Write(sql, imageBytes);
            return rval;
        }



        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Maticsoft.DBUtility.DbHelperSQL stock, AndroidSevice.Model.BtypeClassModel model)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strFile = new StringBuilder();
            StringBuilder strValue = new StringBuilder();
            // Each non-null field appends its column name and a quoted value, both with a trailing
            // comma. Null fields are omitted, so the database defaults apply to them.
            if (model.nub != null)
            {
                strFile.Append("nub,");
                strValue.Append("'" + SqlEscape(model.nub) + "',");
            }
            if (model.typeId_ != null)
            {
                strFile.Append("TypeId_,");
                strValue.Append("'" + SqlEscape(model.typeId_) + "',");
            }
            if (model.fullname != null)
            {
                strFile.Append("fullName,");
                strValue.Append("'" + SqlEscape(model.fullname) + "',");
            }
            if (model.typeimage != null)
            {
                strFile.Append("typeimage,");
                strValue.Append("'" + SqlEscape(model.typeimage) + "',");
            }
            if (model.comment != null)
            {
                strFile.Append("comment,");
                strValue.Append("'" + SqlEscape(model.comment) + "',");
            }
            if (model.deleted != null)
            {
                strFile.Append("deleted,");
                strValue.Append("'" + SqlEscape(model.deleted) + "',");
            }
            if (model.obligate1 != null)
            {
                strFile.Append("obligate1,");
                strValue.Append("'" + SqlEscape(model.obligate1) + "',");
            }
            if (model.imageaddress != null)
            {
                strFile.Append("imageaddress,");
                strValue.Append("'" + SqlEscape(model.imageaddress) + "',");
            }
            strSql.Append("insert into Belrator_CustomerSetType (");
            // Remove drops the trailing comma. If every field is null, the builders are empty and
            // Remove(-1) throws ArgumentOutOfRangeException.
            strSql.Append(strFile.ToString().Remove(strFile.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strValue.ToString().Remove(strValue.Length - 1));
            strSql.Append(")");
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Maticsoft.DBUtility.DbHelperSQL stock, AndroidSevice.Model.BtypeClassModel model)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike Add, every column is written. A null field sets the column to SQL NULL rather
            // than leaving it unchanged.
            strSql.Append("update Belrator_CustomerSetType set ");
            if (model.typeId_ != null)
                strSql.Append("TypeId_='" + SqlEscape(model.typeId_) + "',");
            else
                strSql.Append("TypeId_= null ,");
            if (model.fullname != null)
                strSql.Append("fullName='" + SqlEscape(model.fullname) + "',");
            else
                strSql.Append("fullName= null ,");
            if (model.typeimage != null)
                strSql.Append("typeimage='" + SqlEscape(model.typeimage) + "',");
            else
                strSql.Append("typeimage= null ,");
            if (model.comment != null)
                strSql.Append("comment='" + SqlEscape(model.comment) + "',");
            else
                strSql.Append("comment= null ,");
            if (model.deleted != null)
            {
                strSql.Append("deleted='" + SqlEscape(model.deleted) + "',");
            }
            else
            {
                strSql.Append("deleted= null ,");
            }
            if (model.obligate1 != null)
                strSql.Append("obligate1='" + SqlEscape(model.obligate1) + "',");
            else
                strSql.Append("obligate1= null ,");
            if (model.imageaddress != null)
                strSql.Append("imageaddress='" + SqlEscape(model.imageaddress) + "',");
            else
                strSql.Append("imageaddress= null ,");
            // Every branch above appends a comma, so there is always a final comma to strip before
            // the where clause.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // The row is chosen by nub, and nub itself is never updated.
            strSql.Append(" where nub='" + SqlEscape(model.nub) + "'");
            int rows = stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        #endregion

        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted literal, e.g. O'Neil becomes
        /// O''Neil. Convert.ToString(null) returns an empty string, so a null becomes ''.
        /// </summary>
        private static string SqlEscape(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
