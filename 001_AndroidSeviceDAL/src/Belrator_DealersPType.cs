/*
 * Data-access methods for the Belrator_DealersPType table. Each call is run through the
 * DbHelperSQL instance passed in, and the class holds no fields, so no state carries from one call
 * to the next. Each method builds its T-SQL text by string concatenation, with single values
 * passed through SqlValue, and returns a DataSet, a DataTable, a bool or a Belrator_PType model.
 * Filter and order fragments from the caller are appended verbatim, so each method relies on how
 * that fragment begins. Paging methods first run a count query into recordCount and then fetch the
 * page.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_Dealersptype
    /// </summary>
    public class Belrator_DealersPType
    {
        public Belrator_DealersPType()
        { }
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(DbHelperSQL stock, string TypeID_, string ParID)
        {
            // TypeID_ together with ParID identifies a record, as in Update, Delete and GetModel.
            // A null argument becomes '' in the text, because concatenating a null string yields
            // an empty one. The bool is whatever stock.Exists reports for this count query.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Belrator_DealersPType");
            strSql.Append(" where TypeID_='" + SqlValue(TypeID_) + "' and ParID='" + SqlValue(ParID) + "'");
            return stock.Exists(strSql.ToString());
        }

        //根据ptypeid，返回该记录
        public DataTable GetDataById(DbHelperSQL stock, string ptypeid)
        {
            // Filters on TypeID_ alone, so every row with that TypeID_ comes back, whatever its
            // ParID. Only the first table of the result is returned.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from Belrator_DealersPType");
            strSql.Append(" where TypeID_='" + SqlValue(ptypeid) + "'");
            return stock.Query(strSql.ToString()).Tables[0];
        }


        public DataTable GetPtypeUnit(DbHelperSQL stock, string ptypeid)
        {

            DataTable dttemp = new DataTable();
            // Selects only the unit3 column for the given TypeID_. No match gives an empty table,
            // not null.
            string strSql = "select unit3 from Belrator_DealersPType where TypeID_='" + SqlValue(ptypeid) + "'";
            return stock.Query(strSql).Tables[0];
        }



        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(DbHelperSQL stock, AndroidSevice.Model.Belrator_PType model)
        {
            #region 拼接sql语句

            // strSql1 collects column names and strSql2 the matching literals. Each non-null
            // property appends to both in the same order, so names and values stay paired by
            // position.
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            if (model.STypeID_ != null)
            {
                strSql1.Append("STypeID_,");
                strSql2.Append("'" + SqlValue(model.STypeID_) + "',");
            }
            if (model.TypeID_ != null)
            {
                strSql1.Append("TypeID_,");
                strSql2.Append("'" + SqlValue(model.TypeID_) + "',");
            }
            if (model.ParID != null)
            {
                strSql1.Append("ParID,");
                strSql2.Append("'" + SqlValue(model.ParID) + "',");
            }
            if (model.Leveal != null)
            {
                strSql1.Append("Leveal,");
                strSql2.Append("'" + SqlValue(model.Leveal) + "',");
            }
            if (model.Sonnum != null)
            {
                strSql1.Append("Sonnum,");
                strSql2.Append("'" + SqlValue(model.Sonnum) + "',");
            }
            if (model.Soncount != null)
            {
                strSql1.Append("Soncount,");
                strSql2.Append("'" + SqlValue(model.Soncount) + "',");
            }
            if (model.UserCode != null)
            {
                strSql1.Append("UserCode,");
                strSql2.Append("'" + SqlValue(model.UserCode) + "',");
            }
            if (model.FullName != null)
            {
                strSql1.Append("FullName,");
                strSql2.Append("'" + SqlValue(model.FullName) + "',");
            }
            if (model.BarCode != null)
            {
                strSql1.Append("BarCode,");
                strSql2.Append("'" + SqlValue(model.BarCode) + "',");
            }
            if (model.Standard != null)
            {
                strSql1.Append("Standard,");
                strSql2.Append("'" + SqlValue(model.Standard) + "',");
            }
            if (model.Type != null)
            {
                strSql1.Append("Type,");
                strSql2.Append("'" + SqlValue(model.Type) + "',");
            }
            if (model.Area != null)
            {
                strSql1.Append("Area,");
                strSql2.Append("'" + SqlValue(model.Area) + "',");
            }
            if (model.NamePy != null)
            {
                strSql1.Append("NamePy,");
                strSql2.Append("'" + SqlValue(model.NamePy) + "',");
            }
            if (model.Unit1 != null)
            {
                strSql1.Append("Unit1,");
                strSql2.Append("'" + SqlValue(model.Unit1) + "',");
            }
            if (model.ColorIdList != null)
            {
                strSql1.Append("ColorIdList,");
                strSql2.Append("'" + SqlValue(model.ColorIdList) + "',");
            }
            if (model.SizeIdList != null)
            {
                strSql1.Append("SizeIdList,");
                strSql2.Append("'" + SqlValue(model.SizeIdList) + "',");
            }
            if (model.UseLifeDay != null)
            {
                strSql1.Append("UseLifeDay,");
                // UseLifeDay is the one value written unquoted, as a numeric literal. Every other
                // value is a quoted string escaped by SqlValue.
                strSql2.Append("" + model.UseLifeDay + ",");
            }
            if (model.PerMitNo != null)
            {
                strSql1.Append("PerMitNo,");
                strSql2.Append("'" + SqlValue(model.PerMitNo) + "',");
            }
            if (model.Comment != null)
            {
                strSql1.Append("Comment,");
                strSql2.Append("'" + SqlValue(model.Comment) + "',");
            }
            if (model.obligate != null)
            {
                strSql1.Append("obligate,");
                strSql2.Append("'" + SqlValue(model.obligate) + "',");
            }
            if (model.obligate1 != null)
            {
                strSql1.Append("obligate1,");
                strSql2.Append("'" + SqlValue(model.obligate1) + "',");
            }
            if (model.obligate2 != null)
            {
                strSql1.Append("obligate2,");
                strSql2.Append("'" + SqlValue(model.obligate2) + "',");
            }
            // The trailing comma of each list is trimmed by Remove(Length - 1). If every property
            // is null, both builders are empty, the index is -1, and Remove throws
            // ArgumentOutOfRangeException before any SQL runs. Example: with only TypeID_ '7' and
            // FullName 'Pens' set, the text is insert into Belrator_DealersPType(TypeID_,FullName)
            // values ('7','Pens').
            strSql.Append("insert into Belrator_DealersPType(");
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            #endregion

            int rows = stock.ExecuteSql(strSql.ToString());

            // Success means the reported affected-row count is positive. A count of 0 gives false.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        //获得数据列表
        public DataSet GetAList(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Shows TypeID_ and ParID under Chinese captions, with a null ParID shown as '1'. 类型
            // is '目录' when Leveal is 1 or ParID is numerically 1; converting to decimal makes '01'
            // and '1.0' count as 1. Every other row gets '样品', since both remaining branches yield
            // it. The left join adds the series name from Belrator_PSetType by STypeID_, and the
            // name is null when there is no match.
            strSql.Append(@"select Belrator_DealersPType.TypeID_ 类别编码, isnull(cast(Belrator_DealersPType.ParID as varchar(50)),'1') 父类编码,(case when (Belrator_DealersPType.Leveal=1 or convert(decimal(28,10),Belrator_DealersPType.ParID)=1) then  '目录'
                when Belrator_DealersPType.Leveal>1 then '样品' else '样品' end )
                 类型, Belrator_DealersPType.FullName 类型名称,Belrator_DealersPType.Area 供应区域,Belrator_DealersPType.STypeID_ SetTypeID,Belrator_PSetType.Name 系列名称");
            strSql.Append(" FROM Belrator_DealersPType left join Belrator_PSetType on Belrator_PSetType.STypeID_=Belrator_DealersPType.STypeID_ ");
            // " where " is always added, so strWhere must be a non-empty condition without its own
            // WHERE keyword.
            strSql.Append(" where " + strWhere + "");
            return stock.Query(strSql.ToString());
        }
        //获得数据列表
        public DataSet GetAListbyid(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // The recursive CTE Parts starts from the rows that match strWhere.
            strSql.Append(@" WITH Parts AS
            (
            SELECT Belrator_DealersPType.* FROM Belrator_DealersPType where " + strWhere + "");
            // Each recursive step adds rows whose TypeID_ numerically equals a ParID already in
            // Parts, so the walk climbs from the start rows to their ancestors. Example: start row
            // 12 has ParID 3, and row 3 has ParID 1, so Parts holds 12, 3 and then row 1. UNION
            // ALL keeps duplicates when two start rows share an ancestor. SQL Server stops
            // recursion past 100 levels by default with an error, so a ParID chain that loops
            // makes the query fail.
            strSql.Append(@" UNION ALL
             SELECT Belrator_DealersPType.* FROM Belrator_DealersPType INNER JOIN Parts ON
              convert(decimal(28,10),Belrator_DealersPType.TypeID_) = convert(decimal(28,10),Parts.ParID) 
              )");
            // Projects the ancestor chain with the same captions, the same 目录/样品 rule and the same
            // series-name join as GetAList.
            strSql.Append(@"SELECT
            TypeID_ 类别编码,
            isnull(cast(Parts.ParID as varchar(50)),'1') 父类编码,
           (case when (Parts.Leveal=1 or convert(decimal(28,10),Parts.ParID)=1) then'目录' when Parts.Leveal>1 then '样品' else '样品' end )类型,
            FullName 类型名称,Area 供应区域,Parts.STypeID_ SetTypeID,Belrator_PSetType.Name 系列名称
            FROM
            Parts left join Belrator_PSetType on Belrator_PSetType.STypeID_=Parts.STypeID_");
            return stock.Query(strSql.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(DbHelperSQL stock, AndroidSevice.Model.Belrator_PType model)
        {
            StringBuilder strSql = new StringBuilder();
            // Every non-key column is written. A null property sets its column to SQL NULL, so the
            // model must carry all current values, for example loaded by GetModel, or unchanged
            // columns are cleared.
            strSql.Append("update Belrator_DealersPType set ");
            if (model.STypeID_ != null)
                strSql.Append("STypeID_='" + SqlValue(model.STypeID_) + "',");
            else
                strSql.Append("STypeID_= null ,");
            if (model.Leveal != null)
                strSql.Append("Leveal='" + SqlValue(model.Leveal) + "',");
            else
                strSql.Append("Leveal= null ,");
            if (model.Sonnum != null)
                strSql.Append("Sonnum='" + SqlValue(model.Sonnum) + "',");
            else
                strSql.Append("Sonnum= null ,");
            if (model.Soncount != null)
                strSql.Append("Soncount='" + SqlValue(model.Soncount) + "',");
            else
                strSql.Append("Soncount= null ,");
            if (model.UserCode != null)
                strSql.Append("UserCode='" + SqlValue(model.UserCode) + "',");
            else
                strSql.Append("UserCode= null ,");
            if (model.FullName != null)
                strSql.Append("FullName='" + SqlValue(model.FullName) + "',");
            else
                strSql.Append("FullName= null ,");
            if (model.BarCode != null)
                strSql.Append("BarCode='" + SqlValue(model.BarCode) + "',");
            else
                strSql.Append("BarCode= null ,");
            if (model.Standard != null)
                strSql.Append("Standard='" + SqlValue(model.Standard) + "',");
            else
                strSql.Append("Standard= null ,");
            if (model.Type != null)
                strSql.Append("Type='" + SqlValue(model.Type) + "',");
            else
                strSql.Append("Type= null ,");
            if (model.Area != null)
                strSql.Append("Area='" + SqlValue(model.Area) + "',");
            else
                strSql.Append("Area= null ,");
            if (model.NamePy != null)
                strSql.Append("NamePy='" + SqlValue(model.NamePy) + "',");
            else
                strSql.Append("NamePy= null ,");
            if (model.Unit1 != null)
                strSql.Append("Unit1='" + SqlValue(model.Unit1) + "',");
            else
                strSql.Append("Unit1= null ,");
            if (model.ColorIdList != null)
                strSql.Append("ColorIdList='" + SqlValue(model.ColorIdList) + "',");
            else
                strSql.Append("ColorIdList= null ,");
            if (model.SizeIdList != null)
                strSql.Append("SizeIdList='" + SqlValue(model.SizeIdList) + "',");
            else
                strSql.Append("SizeIdList= null ,");
            if (model.UseLifeDay != null)
                strSql.Append("UseLifeDay=" + model.UseLifeDay + ",");
            else
                strSql.Append("UseLifeDay= null ,");
            if (model.PerMitNo != null)
                strSql.Append("PerMitNo='" + SqlValue(model.PerMitNo) + "',");
            else
                strSql.Append("PerMitNo= null ,");
            if (model.Comment != null)
                strSql.Append("Comment='" + SqlValue(model.Comment) + "',");
            else
                strSql.Append("Comment= null ,");
            if (model.obligate != null)
                strSql.Append("obligate='" + SqlValue(model.obligate) + "',");
            else
                strSql.Append("obligate= null ,");
            if (model.obligate1 != null)
                strSql.Append("obligate1='" + SqlValue(model.obligate1) + "',");
            else
                strSql.Append("obligate1= null ,");
            if (model.obligate2 != null)
                strSql.Append("obligate2='" + SqlValue(model.obligate2) + "',");
            else
                strSql.Append("obligate2= null ,");
            // The last comma always belongs to the obligate2 clause, which is appended last.
            // Removing it leaves a valid SET list, even when earlier values contain commas.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // TypeID_ and ParID appear only in the WHERE clause, so Update cannot change them.
            // Every row matching the pair is updated.
            strSql.Append(" where TypeID_='" + SqlValue(model.TypeID_) + "' and ParID='" + SqlValue(model.ParID) + "'");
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
        /// 删除一条数据
        /// </summary>
        public bool Delete(DbHelperSQL stock, string TypeID_, string ParID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrator_DealersPType ");
            // Removes every row with this TypeID_/ParID pair. Returns true when at least one row
            // was deleted.
            strSql.Append(" where TypeID_='" + SqlValue(TypeID_) + "' and ParID='" + SqlValue(ParID) + "'");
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
        /// 得到一个对象实体
        /// </summary>
        public AndroidSevice.Model.Belrator_PType GetModel(DbHelperSQL stock, string TypeID_, string ParID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // top 1 without an order by means that, if several rows share the pair, which one is
            // returned is not fixed.
            strSql.Append(" top 1 STypeID_,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,BarCode,Standard,Type,Area,NamePy,Unit1,ColorIdList,SizeIdList,UseLifeDay,PerMitNo,Comment,obligate,obligate1,obligate2 ");
            strSql.Append(" from Belrator_DealersPType ");
            strSql.Append(" where TypeID_='" + SqlValue(TypeID_) + "' and ParID='" + SqlValue(ParID) + "'");
            AndroidSevice.Model.Belrator_PType model = new AndroidSevice.Model.Belrator_PType();
            DataSet ds = stock.Query(strSql.ToString());
            // No matching row returns null rather than an empty model.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A NULL column arrives as DBNull, whose ToString is "". NULL and empty-string
                // columns are therefore both skipped and leave the model property at its default.
                if (ds.Tables[0].Rows[0]["STypeID_"] != null && ds.Tables[0].Rows[0]["STypeID_"].ToString() != "")
                {
                    model.STypeID_ = ds.Tables[0].Rows[0]["STypeID_"].ToString();
                }
                if (ds.Tables[0].Rows[0]["TypeID_"] != null && ds.Tables[0].Rows[0]["TypeID_"].ToString() != "")
                {
                    model.TypeID_ = ds.Tables[0].Rows[0]["TypeID_"].ToString();
                }
                if (ds.Tables[0].Rows[0]["ParID"] != null && ds.Tables[0].Rows[0]["ParID"].ToString() != "")
                {
                    model.ParID = ds.Tables[0].Rows[0]["ParID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Leveal"] != null && ds.Tables[0].Rows[0]["Leveal"].ToString() != "")
                {
                    model.Leveal = ds.Tables[0].Rows[0]["Leveal"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Sonnum"] != null && ds.Tables[0].Rows[0]["Sonnum"].ToString() != "")
                {
                    model.Sonnum = ds.Tables[0].Rows[0]["Sonnum"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Soncount"] != null && ds.Tables[0].Rows[0]["Soncount"].ToString() != "")
                {
                    model.Soncount = ds.Tables[0].Rows[0]["Soncount"].ToString();
                }
                if (ds.Tables[0].Rows[0]["UserCode"] != null && ds.Tables[0].Rows[0]["UserCode"].ToString() != "")
                {
                    model.UserCode = ds.Tables[0].Rows[0]["UserCode"].ToString();
                }
                if (ds.Tables[0].Rows[0]["FullName"] != null && ds.Tables[0].Rows[0]["FullName"].ToString() != "")
                {
                    model.FullName = ds.Tables[0].Rows[0]["FullName"].ToString();
                }
                if (ds.Tables[0].Rows[0]["BarCode"] != null && ds.Tables[0].Rows[0]["BarCode"].ToString() != "")
                {
                    model.BarCode = ds.Tables[0].Rows[0]["BarCode"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Standard"] != null && ds.Tables[0].Rows[0]["Standard"].ToString() != "")
                {
                    model.Standard = ds.Tables[0].Rows[0]["Standard"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Type"] != null && ds.Tables[0].Rows[0]["Type"].ToString() != "")
                {
                    model.Type = ds.Tables[0].Rows[0]["Type"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Area"] != null && ds.Tables[0].Rows[0]["Area"].ToString() != "")
                {
                    model.Area = ds.Tables[0].Rows[0]["Area"].ToString();
                }
                if (ds.Tables[0].Rows[0]["NamePy"] != null && ds.Tables[0].Rows[0]["NamePy"].ToString() != "")
                {
                    model.NamePy = ds.Tables[0].Rows[0]["NamePy"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Unit1"] != null && ds.Tables[0].Rows[0]["Unit1"].ToString() != "")
                {
                    model.Unit1 = ds.Tables[0].Rows[0]["Unit1"].ToString();
                }
                if (ds.Tables[0].Rows[0]["ColorIdList"] != null && ds.Tables[0].Rows[0]["ColorIdList"].ToString() != "")
                {
                    model.ColorIdList = ds.Tables[0].Rows[0]["ColorIdList"].ToString();
                }
                if (ds.Tables[0].Rows[0]["SizeIdList"] != null && ds.Tables[0].Rows[0]["SizeIdList"].ToString() != "")
                {
                    model.SizeIdList = ds.Tables[0].Rows[0]["SizeIdList"].ToString();
                }
                if (ds.Tables[0].Rows[0]["UseLifeDay"] != null && ds.Tables[0].Rows[0]["UseLifeDay"].ToString() != "")
                {
                    // UseLifeDay is the only property that is parsed; decimal.Parse uses the
                    // current culture.
                    model.UseLifeDay = decimal.Parse(ds.Tables[0].Rows[0]["UseLifeDay"].ToString());
                }
                if (ds.Tables[0].Rows[0]["PerMitNo"] != null && ds.Tables[0].Rows[0]["PerMitNo"].ToString() != "")
                {
                    model.PerMitNo = ds.Tables[0].Rows[0]["PerMitNo"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Comment"] != null && ds.Tables[0].Rows[0]["Comment"].ToString() != "")
                {
                    model.Comment = ds.Tables[0].Rows[0]["Comment"].ToString();
                }
                if (ds.Tables[0].Rows[0]["obligate"] != null && ds.Tables[0].Rows[0]["obligate"].ToString() != "")
                {
                    model.obligate = ds.Tables[0].Rows[0]["obligate"].ToString();
                }
                if (ds.Tables[0].Rows[0]["obligate1"] != null && ds.Tables[0].Rows[0]["obligate1"].ToString() != "")
                {
                    model.obligate1 = ds.Tables[0].Rows[0]["obligate1"].ToString();
                }
                if (ds.Tables[0].Rows[0]["obligate2"] != null && ds.Tables[0].Rows[0]["obligate2"].ToString() != "")
                {
                    model.obligate2 = ds.Tables[0].Rows[0]["obligate2"].ToString();
                }
                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // TypeID_, ParID and FullName carry Chinese captions here, and the unit column is
            // Unit3. GetListALL instead returns Unit1 and uncaptioned TypeID_/FullName. Callers
            // that read columns by name depend on these exact captions.
            strSql.Append("select STypeID_,TypeID_ 类别编码,ParID 父类编码,Leveal,Sonnum,Soncount,UserCode,FullName 类型名称,BarCode,Standard,Type,Area,NamePy,Unit3,ColorIdList,SizeIdList,UseLifeDay,PerMitNo,Comment,obligate,obligate1,obligate2 ");
            strSql.Append(" FROM Belrator_DealersPType ");
            // strWhere.Trim() throws NullReferenceException on null. A blank string leaves out the
            // WHERE clause and returns all rows.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return stock.Query(strSql.ToString());
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetListALL(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select STypeID_,TypeID_,ParID 父类编码,Leveal,Sonnum,Soncount,UserCode,FullName,BarCode,Standard,Type,Area,NamePy,Unit1,ColorIdList,SizeIdList,UseLifeDay,PerMitNo,Comment,obligate,obligate1,obligate2 ");
            strSql.Append(" FROM Belrator_DealersPType ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return stock.Query(strSql.ToString());
        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>

        public DataSet GetListALL(DbHelperSQL stock, string strWhere, int pageSize, int pIndex, ref int recordCount, string order)
        {
            string strsql = "";

            // strWhere is glued straight after the table name with no space, so for the count it
            // must bring its own leading space and WHERE. recordCount is then parsed from the
            // first cell of the result.
            strsql = @"select COUNT(*) from Belrator_DealersPType" + strWhere;



            DataTable dt = stock.Query(strsql).Tables[0];
            recordCount = int.Parse(dt.Rows[0][0].ToString());

            // The inner subquery takes the first pageSize*(pIndex-1) TypeID_ values, and the outer
            // query returns up to pageSize rows not among them. Example: pageSize 20 and pIndex 3
            // exclude 40 IDs and return the next 20. Page 1 gives top 0, so nothing is excluded.
            // strWhere and order are inserted into both the subquery and the outer query.
            strsql = @" select top " + pageSize + @" STypeID_,TypeID_,ParID 父类编码,Leveal,Sonnum,Soncount,UserCode,FullName,BarCode,Standard,Type,Area,NamePy,Unit1,ColorIdList,SizeIdList,UseLifeDay,PerMitNo,Comment,obligate,obligate1,obligate2 
                            from Belrator_DealersPType where TypeID_ not in (select top " + pageSize * (pIndex - 1) + @" TypeID_ from Belrator_DealersPType where 1=1 " + strWhere + order + @") " + strWhere + order;

            return stock.Query(strsql.ToString());
        }
        public DataSet GetPtypeListALL(DbHelperSQL stock, string editionname, string strWhere, int pageSize, int pIndex, ref int recordCount, string order)
        {
            string strsql = "";
            // The edition name only selects which column captions the page carries. Every listed
            // branch runs the same count-then-ROW_NUMBER pattern. An unlisted edition leaves
            // strsql as initialized and recordCount at the caller's value.
            switch (editionname)
            {
                case "文仓":
                case "文仓标准版":
                case "文仓旗舰版":
                case "文仓专业版":
                case "文仓中小企业版":
                case "文仓企业版":
                case "文仓网络版":
                case "文仓金牌专业版":
                case "文仓金牌企业版":
                case "文仓铂金专业版":
                case "文仓铂金企业版":
                case "文仓至尊专业版":
                case "文仓至尊企业版":
                case "BelratorVersion":

                    // Only this group removes the exact text " and hide=0 ", with both spaces,
                    // from the filter, so neither the count nor the page applies it. Other
                    // spellings of that condition stay in.
                    strWhere = strWhere.Replace(" and hide=0 ", "");
                    strsql = @"select COUNT(*) from Belrator_DealersPType " + strWhere;
                    DataTable dt = stock.Query(strsql).Tables[0];

                    recordCount = int.Parse(dt.Rows[0][0].ToString());

                    // The inner query ranks the filtered rows by Sonnum descending into rowNumber.
                    // The outer query keeps rowNumber > pageSize*(pIndex-1) and takes top
                    // pageSize; for example, pageSize 10 and pIndex 2 yield ranks 11 to 20.
                    // strWhere is appended again after that condition, then order.
                    // isnull(Unit3,Unit1) shows Unit3, or Unit1 when Unit3 is NULL.
                    strsql = @" select top " + pageSize + @" * from  
            (select STypeID_,TypeID_ 类别编码,ParID 父类编码,Leveal,Sonnum,Soncount,UserCode,FullName 类型名称,BarCode,Standard,Type 规格型号,Area 供应区域,isnull (Unit3,Unit1) 单位,Comment 备注,NamePy 助记码,BillUpdate 更新日期,obligate,obligate1,obligate2,BillCreator 创建人,BillCreate 创建日期 ,ROW_NUMBER() Over(order by Sonnum Desc) as rowNumber  from Belrator_DealersPType " + strWhere + @") as temp_row
            where rowNumber > " + pageSize * (pIndex - 1) + @"" + strWhere + order;
                    break;
                case "AndroidVersion":
                    // The AndroidVersion branch keeps the hide filter unchanged. Otherwise its
                    // count and page SQL match the group above.
                    strsql = @"select COUNT(*) from Belrator_DealersPType " + strWhere;
                    DataTable dt1 = stock.Query(strsql).Tables[0];
                    recordCount = int.Parse(dt1.Rows[0][0].ToString());

                    strsql = @" select top " + pageSize + @" * from  
            (select STypeID_,TypeID_ 类别编码,ParID 父类编码,Leveal,Sonnum,Soncount,UserCode,FullName 类型名称,BarCode,Standard,Type 规格型号,Area 供应区域,isnull (Unit3,Unit1) 单位,Comment 备注,NamePy 助记码,BillUpdate 更新日期,obligate,obligate1,obligate2,BillCreator 创建人,BillCreate 创建日期,ROW_NUMBER() Over(order by Sonnum Desc) as rowNumber  from Belrator_DealersPType " + strWhere + @") as temp_row
            where rowNumber > " + pageSize * (pIndex - 1) + @"" + strWhere + order;
                    break;
                case "BelratorVersionPos":
                case "AndroidVersionPos":
                case "AndrioidVersionPosCP":
                case "AndrioidVersionPosCL":
                case "AndrioidVersionPosSD":
                case "AndrioidVersionPosSL":
                case "AndrioidVersionPosHD":
                case "AndrioidVersionPosXJ":
                case "AndrioidVersionPosYBZS":
                case "AndrioidVersionPosWYBZS":
                case "AndrioidVersionPosHLBZS":
                case "AndrioidVersionPosZH":
                case "AndrioidVersionPosYH":
                case "AndrioidVersionPosZFM":
                case "AndrioidVersionPosTZ":
                case "AndrioidVersionPosHBZS":
                case "AndrioidVersionPosHBYBZS":
                case "AndrioidVersionPosHBHLBZS":
                case "AndrioidVersionPosYX":
                case "AndrioidVersionPosYHG":
                case "AndrioidVersionPosYP":
                case "AndrioidVersionPosLY":
                case "AndrioidVersionPosYXZDKH":
                case "AndrioidVersionPosYYDP":
                    // The POS editions run the same SQL as AndroidVersion, including the hide
                    // filter as passed.
                    strsql = @"select COUNT(*) from Belrator_DealersPType " + strWhere;
                    DataTable dt21 = stock.Query(strsql).Tables[0];
                    recordCount = int.Parse(dt21.Rows[0][0].ToString());
                    strsql = @"  select top " + pageSize + @" * from  
            (select STypeID_,TypeID_ 类别编码,ParID 父类编码,Leveal,Sonnum,Soncount,UserCode,FullName 类型名称,BarCode,Standard,Type 规格型号,Area 供应区域,isnull (Unit3,Unit1) 单位,Comment 备注,NamePy 助记码,BillUpdate 更新日期,obligate,obligate1,obligate2,BillCreator 创建人,BillCreate 创建日期,ROW_NUMBER() Over(order by Sonnum Desc) as rowNumber  from Belrator_DealersPType " + strWhere + @") as temp_row
            where rowNumber > " + pageSize * (pIndex - 1) + @"" + strWhere + order;
                    break;
                case "BelratorVersionTxl":
                case "AndoridVersionCBX":
                case "AndrioidVersionWD":
                case "AndrioidVersionTALNERIX":
                case "AndrioidVersionCB":
                    strsql = @"select COUNT(*) from Belrator_DealersPType " + strWhere;
                    DataTable dt2 = stock.Query(strsql).Tables[0];
                    recordCount = int.Parse(dt2.Rows[0][0].ToString());
                    // This group captions Type as 具体类型 instead of 规格型号. Everything else matches
                    // the other branches.
                    strsql = @"  select top " + pageSize + @" * from  
            (select STypeID_,TypeID_ 类别编码,ParID 父类编码,Leveal,Sonnum,Soncount,UserCode,FullName 类型名称,BarCode,Standard,Type 具体类型,Area 供应区域,isnull (Unit3,Unit1) 单位,Comment 备注,NamePy 助记码,BillUpdate 更新日期,obligate,obligate1,obligate2,BillCreator 创建人,BillCreate 创建日期,ROW_NUMBER() Over(order by Sonnum Desc) as rowNumber  from Belrator_DealersPType " + strWhere + @") as temp_row
            where rowNumber > " + pageSize * (pIndex - 1) + @"" + strWhere + order;
                    break;
                default: break;
            }



            return stock.Query(strsql.ToString());
        }

        public DataSet GetPtypeList(DbHelperSQL stock, string editionname, string strWhere)
        {
            string strsql = "";
            // The branches differ only in captions and in which columns are selected. None of them
            // pages, and every one sorts by the numeric part of Sonnum.
            switch (editionname)
            {
                case "文仓":
                case "文仓标准版":
                case "文仓旗舰版":
                case "文仓专业版":
                case "文仓中小企业版":
                case "文仓企业版":
                case "文仓网络版":
                case "文仓金牌专业版":
                case "文仓金牌企业版":
                case "文仓铂金专业版":
                case "文仓铂金企业版":
                case "文仓至尊专业版":
                case "文仓至尊企业版":
                case "BelratorVersion":


                    // strWhere must contain its own WHERE. COLLATE Chinese_PRC_CS_AS_KS_WS binds
                    // to the last expression of that filter, making that comparison case-,
                    // accent-, kana- and width-sensitive. The sort drops Sonnum's first character
                    // and orders the rest as a float, so 'A2' (2) comes before 'A12' (12). A
                    // remainder that is not numeric makes SQL Server raise a conversion error.
                    strsql = @"select TypeID_ 类别编码,ParID 父类编码,Leveal,Sonnum,Soncount,UserCode,FullName 类型名称,BarCode,Standard,Type 规格型号,Area 供应区域,isnull (Unit3,Unit1) 单位,Comment 备注,NamePy 助记码,BillUpdate 更新日期,obligate,obligate1,obligate2,BillCreator 创建人,BillCreate 创建日期 " + @"from Belrator_DealersPType " + strWhere + "  COLLATE Chinese_PRC_CS_AS_KS_WS order by convert(float, substring(Belrator_DealersPType.Sonnum ,2,len(Belrator_DealersPType.Sonnum )))";
                    break;
                case "AndroidVersion":
                    strsql = @"select TypeID_ 类别编码,ParID 父类编码,Leveal,Sonnum,Soncount,UserCode,FullName 类型名称,BarCode,Standard,Type 规格型号,Area 供应区域,isnull (Unit3,Unit1) 单位,Comment 备注,NamePy 助记码,BillUpdate 更新日期,obligate,obligate1,obligate2,BillCreator 创建人,BillCreate 创建日期 " + @"from Belrator_DealersPType " + strWhere + "  COLLATE Chinese_PRC_CS_AS_KS_WS order by convert(float, substring(Belrator_DealersPType.Sonnum ,2,len(Belrator_DealersPType.Sonnum )))";
                    break;
                case "BelratorVersionPos":
                case "AndroidVersionPos":
                case "AndrioidVersionPosCP":
                case "AndrioidVersionPosCL":
                case "AndrioidVersionPosSD":
                case "AndrioidVersionPosSL":
                case "AndrioidVersionPosHD":
                case "AndrioidVersionPosXJ":
                case "AndrioidVersionPosYBZS":
                case "AndrioidVersionPosWYBZS":
                case "AndrioidVersionPosHLBZS":
                case "AndrioidVersionPosZH":
                case "AndrioidVersionPosYH":
                case "AndrioidVersionPosZFM":
                case "AndrioidVersionPosTZ":
                case "AndrioidVersionPosHBZS":
                case "AndrioidVersionPosHBYBZS":
                case "AndrioidVersionPosHBHLBZS":
                case "AndrioidVersionPosYX":
                case "AndrioidVersionPosYHG":
                case "AndrioidVersionPosYP":
                case "AndrioidVersionPosLY":
                case "AndrioidVersionPosYXZDKH":
                    strsql = @"select TypeID_ 类别编码,ParID 父类编码,Leveal,Sonnum,Soncount,UserCode,FullName 类型名称,BarCode,Standard,Type 规格型号,Area 供应区域,isnull (Unit3,Unit1) 单位,Comment 备注,NamePy 助记码,BillUpdate 更新日期,obligate,obligate1,obligate2,BillCreator 创建人,BillCreate 创建日期  " + @"from Belrator_DealersPType " + strWhere + "  COLLATE Chinese_PRC_CS_AS_KS_WS order by convert(float, substring(Belrator_DealersPType.Sonnum ,2,len(Belrator_DealersPType.Sonnum )))";
                    break;
                case "AndrioidVersionPosYYDP":
                    // This edition is split out here, unlike in GetPtypeListALL, and its
                    // BillUpdate column has no 更新日期 caption.
                    strsql = @"select TypeID_ 类别编码,ParID 父类编码,Leveal,Sonnum,Soncount,UserCode,FullName 类型名称,BarCode,Standard,Type 规格型号,Area 供应区域,isnull (Unit3,Unit1) 单位,Comment 备注,NamePy 助记码,BillUpdate ,obligate,obligate1,obligate2,BillCreator 创建人,BillCreate 创建日期 " + @"from Belrator_DealersPType " + strWhere + "  COLLATE Chinese_PRC_CS_AS_KS_WS order by convert(float, substring(Belrator_DealersPType.Sonnum ,2,len(Belrator_DealersPType.Sonnum )))";
                    break;
                case "BelratorVersionTxl":
                case "AndoridVersionCBX":
                case "AndrioidVersionWD":
                case "AndrioidVersionTALNERIX":
                case "AndrioidVersionCB":
                    // This group captions Type as 供应区域 and leaves Area out entirely, so its
                    // columns differ from the other branches.
                    strsql = @"select TypeID_ 类别编码,ParID 父类编码,Leveal,Sonnum,Soncount,UserCode,FullName 类型名称,BarCode,Standard,Type  供应区域,isnull (Unit3,Unit1) 单位,Comment 备注,NamePy 助记码,BillUpdate 更新日期,obligate,obligate1,obligate2,BillCreator 创建人,BillCreate 创建日期 " + @"from Belrator_DealersPType " + strWhere + "  COLLATE Chinese_PRC_CS_AS_KS_WS order by convert(float, substring(Belrator_DealersPType.Sonnum ,2,len(Belrator_DealersPType.Sonnum )))";
                    break;
                default: break;
            }

            return stock.Query(strsql.ToString());
        }

        /// <summary>
        /// 获得娱乐分类的列表
        /// </summary>
        public DataSet GetListClass_Related(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns a wide, uncaptioned column set covering prices, pictures and validity and
            // order flags. Callers index these columns by their database names.
            strSql.Append("select TypeID_,ParID,up_num,Leveal,STypeID_,Sonnum,Soncount,UserCode,UserCode2,UserCode3,FullName,PYName,BarCode,BarCode1,Standard,Standard1,Type,Type1,Unit3,Unit7,Uppic,Uppic2,Uppic3,SmallPic,PTypeIfValid,NamePy,EnName,PTypeShopPrice,PTypeShopPrice1,PTypeShopPrice2,pTypeLineCounts,pKCWarn,WebBZ,WebGG,WebImg,GetMoney,KeepMoney,UseLifeDay,PerMitNo,Comment,UsageScope,Ptypeclass,ImgType,obligate,AndIfValid,AndOrder,EquipIfValid,EquipOrder,Web_Status,Web_IfValid,Web_order ");
            strSql.Append(" FROM Belrator_DealersPType ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return stock.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(DbHelperSQL stock, int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // Top 0 or below adds no top clause, so all matching rows come back. Here Leveal,
            // Sonnum and UseLifeDay are captioned 级别, 序号 and 保质期.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" STypeID_,TypeID_ 类别编码,ParID 父类编码,Leveal 级别,Sonnum 序号,Soncount,UserCode,FullName 类型名称,BarCode,Standard,Type,Area,NamePy,Unit3,ColorIdList,SizeIdList,UseLifeDay 保质期,PerMitNo,Comment,obligate,obligate1,obligate2");
            strSql.Append(" FROM Belrator_DealersPType ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // order by is always appended, so filedOrder must be a non-empty ORDER BY list.
            strSql.Append(" order by " + filedOrder);
            return stock.Query(strSql.ToString());
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(DbHelperSQL stock, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM Belrator_DealersPType ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // A null from GetSingle is reported as 0. Otherwise the value goes through
            // Convert.ToInt32.
            object obj = stock.GetSingle(strSql.ToString());
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetListByPage(DbHelperSQL stock, string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby gets a "T." prefix, so it must start with a column name of T. Empty or
            // whitespace falls back to TypeID_ descending. orderby.Trim() throws on null.
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                strSql.Append("order by T." + orderby);
            }
            else
            {
                strSql.Append("order by T.TypeID_ desc");
            }
            strSql.Append(")AS Row, T.*  from Belrator_DealersPType T ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // BETWEEN is inclusive and row numbers start at 1; for example, startIndex 11 and
            // endIndex 20 return the ten rows ranked 11 to 20. Every returned row also carries the
            // extra Row column.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return stock.Query(strSql.ToString());
        }
        #endregion  BasicMethod
        #region  ExtensionMethod
        //更新一条数据
        public bool updateFieldValue(DbHelperSQL stock, string strSql)
        {
            DataTable dttemp = new DataTable();
            // Runs the caller's complete statement as given. A statement that matches no rows
            // returns false, the same as any run reporting 0 rows.
            int rows = stock.ExecuteSql(strSql.ToString());


            return rows > 0;
        }

        /// <summary>
        /// 获取类别序列
        /// </summary>
        /// <param name="aSel">条件：</param>
        public DataTable GetTable(DbHelperSQL stock, string aSel, string aCondition, string parid, int pageSize, int pIndex, ref int recordCount)
        {
            string str_sql = string.Empty;
            // A non-empty parid filters on ParID equality. A null parid throws
            // NullReferenceException on .Length.
            if (parid.Length > 0)
                str_sql = " and tb.ParID='" + SqlValue(parid) + "'";
            // A search replaces the ParID filter rather than adding to it, so when both are
            // supplied parid is ignored. aSel must equal one of the three bracketed captions
            // exactly, or the ParID filter stays. aCondition is trimmed and wrapped in % for a
            // substring match.
            if (!string.IsNullOrEmpty(aSel) && !string.IsNullOrEmpty(aCondition))
            {
                if (aSel == "[类别编码]")
                    str_sql = " and tb.TypeID_ like '%" + SqlValue(aCondition.Trim()) + "%'";
                else if (aSel == "[父类编码]")
                    str_sql = " and tb.ParID like '%" + SqlValue(aCondition.Trim()) + "%'";
                else if (aSel == "[类别名称]")
                    str_sql = " and tb.FullName like '%" + SqlValue(aCondition.Trim()) + "%'";

            }
            // with (nolock) reads without shared locks. The count can therefore include
            // uncommitted rows and disagree with the page that follows.
            string strsql = @"select COUNT(*) from Belrator_DealersPType as tb with (nolock) where 1=1 " + str_sql;

            DataTable dt = stock.Query(strsql).Tables[0];
            recordCount = int.Parse(dt.Rows[0][0].ToString());


            DataTable dt1 = new DataTable();
            StringBuilder st = new StringBuilder();
            // Skips the first pageSize*(pIndex-1) TypeID_ values in Sonnum order and takes the
            // next pageSize. Example: pageSize 15 and pIndex 2 skip 15 and return up to 15. The
            // same str_sql filters both the subquery and the outer query.
            st.Append("select top " + pageSize + " tb.* from Belrator_DealersPType as tb with (nolock) where 1=1 and tb.TypeID_ not in ");
            st.Append("(select top " + (pageSize * (pIndex - 1)) + " tb.TypeID_ from Belrator_DealersPType as tb with (nolock) where 1=1 " + str_sql + " order by tb.Sonnum)" + str_sql);
            st.Append(" order by tb.Sonnum");
            // The page is filled through stock.sql_table using the freshly created dt1.
            return stock.sql_table(st.ToString(), dt1);

        }

        /// <summary>
        /// Doubles each single quote so the value stays one SQL string literal: it's becomes it''s.
        /// null is returned unchanged and becomes empty text once concatenated.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion  ExtensionMethod
    }
}
