/*
 * Reads and writes rows of the GoodsStocks table, mapping each row's columns to the properties of
 * the GoodsStocks model with the same names. Single-row insert, update, delete, lookup, listing
 * and paging run through the static DbHelperSQLite helper. The two GetCYList overloads and
 * GetRecordCount instead run on a DbHelperSQL instance that the caller passes in. Every statement
 * is built as SQL text, and each string value has its single quotes doubled before it is placed
 * inside quotes. The class keeps no fields, so its methods share no state and can be called in any
 * order.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:GoodsStocks
	/// </summary>
	public class GoodsStocks
	{
		public GoodsStocks()
		{}
			
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
			// Passes the key column Num and the table name to DbHelperSQLite.GetMaxID and returns
			// its result unchanged.
			return DbHelperSQLite.GetMaxID("Num", "GoodsStocks"); 
		}

        #region  ExtensionMethod

        /// <summary>
        /// 出入库
        /// </summary>
        /// <param name="EditionName">版本名称</param>
        public DataSet GetCYList(Maticsoft.DBUtility.DbHelperSQL stock,string EditionName)
        {
            // Runs on the caller's DbHelperSQL rather than DbHelperSQLite. The select list uses
            // unqualified column names and gives each one a Chinese display alias, so callers read
            // the result columns by those aliases.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT Num,STypeID_ as 客户代号,KTypeID_ as 仓库代号,PTypeID_ as 货号,ColorID as 颜色代号,SizeID as 尺码代号, "); 
			strSql.Append("InOutFactoryDate as 出入库日期,GoodsNumber as 流水号,ProduceDate as 生产日期, ");
            strSql.Append("ValidDate as 有效日期,Serial as 入库单号,GoodsOrder as 订单号,Qty as 数量,Price as 单价,Total as 金额 ");
			strSql.Append(" FROM GoodsStocks ");
			// The edition name only chooses which joins are appended, and no WHERE clause is ever
			// added. The inner join keeps only stock rows whose PTypeID_ has a match in the first
			// joined table. The left joins can repeat a stock row when several rows match.
			switch (EditionName)
			{
			case "WebWt3159":
                strSql.Append(" inner join tsptxa on GoodsStocks.PTypeID_=tsptxa.vchhcode ");
                strSql.Append("left join tsptrv on tsptrv.vchcontraptcode=tsptxa.vchprocode ");
                strSql.Append("left join tsptxb on tsptxb.vchtypecode=tsptrv.vchtypecode ");
				break;
			// All of these edition names share one join chain through ptftxa, ptftrv and btftxb.
			case "WebWt5158":
			case "WebWt5217":
			case "WebWt5227":
			case "WebWt5512":
			case "WebWt5774":
			case "WebWt5775":
			case "WebWt5981":
			case "WebWt6135":
			case "WebWt6136":
			case "WebWt6137":
			case "WebWt6138":
			case "WebWt6139":
			case "WebWt6140":
			case "WebWt6141":
			case "WebWt6142":
			case "WebWt6683":
			case "WebWt6684":
			case "WebWt6685":
			case "WebWt6686":
			case "WebWt6687":
			case "WebWt6688":
			case "WebWt6689":
			case "WebWt7176":
                strSql.Append(" inner join ptftxa on GoodsStocks.PTypeID_=ptftxa.vchptfcode ");
                strSql.Append("left join ptftrv on ptftrv.vchptfcode=ptftxa.vchptfcode ");
                strSql.Append("left join btftxb on ptftrv.vchtypecode=btftxb.vchtypecode  ");
				break;
			// All of these edition names share one join chain through clstxa, clstrv and clstxb.
			case "WebWt01695":
			case "WebWt01803":
			case "WebWt01876":
			case "WebWt01950":
			case "WebWt01977":
			case "WebWt01980":
			case "WebWt01981":
			case "WebWt01982":
			case "WebWt01991":
			case "WebWt01992":
			case "WebWt01993":
			case "WebWt01994":
			case "WebWt01995":
			case "WebWt01996":
			case "WebWt01997":
			case "WebWt01998":
			case "WebWt01999":
			case "WebWt02000":
                strSql.Append(" inner join clstxa on GoodsStocks.PTypeID_=clstxa.vchclscode ");
                strSql.Append("left join clstrv on clstrv.vchclscode=clstxa.vchclocode ");
                strSql.Append("left join clstxb on clstxb.vchtypecode=clstrv.vchtypecode ");
				break;
			// Any other edition name, including an empty string, adds no join, and every
			// GoodsStocks row is returned.
			default:
				break;
			}
			return stock.Query(strSql.ToString());
        }
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int Num)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from GoodsStocks");
			// Num is an int, so it is concatenated without quotes. The count query is handed to
			// DbHelperSQLite.Exists and its result is returned as is.
			strSql.Append(" where Num="+Num+" " );
			return DbHelperSQLite.Exists(strSql.ToString());
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(AndroidSevice.Model.GoodsStocks model)
        {
            // Builds the column list in strSql1 and the matching value list in strSql2 side by
            // side. A column is included only when its model property is non-null, so omitted
            // columns get the table's defaults and Num is left for the database to assign.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into GoodsStocks(");
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            if (model.STypeID_ != null)
            {
                strSql1.Append("STypeID_,");
                // Doubling single quotes keeps a value such as O'Neil inside the string literal,
                // where it is stored as 'O''Neil'.
                strSql2.Append("'" + model.STypeID_.Replace("'", "''") + "',");
            }
            if (model.KTypeID_ != null)
            {
                strSql1.Append("KTypeID_,");
                strSql2.Append("'" + model.KTypeID_.Replace("'", "''") + "',");
            }
            if (model.PTypeID_ != null)
            {
                strSql1.Append("PTypeID_,");
                strSql2.Append("'" + model.PTypeID_.Replace("'", "''") + "',");
            }
            if (model.ColorID != null)
            {
                strSql1.Append("ColorID,");
                strSql2.Append("'" + model.ColorID.Replace("'", "''") + "',");
            }
            if (model.SizeID != null)
            {
                strSql1.Append("SizeID,");
                strSql2.Append("'" + model.SizeID.Replace("'", "''") + "',");
            }
            if (model.InOutFactoryDate != null)
            {
                strSql1.Append("InOutFactoryDate,");
                strSql2.Append("'" + model.InOutFactoryDate.Replace("'", "''") + "',");
            }
            if (model.GoodsNumber != null)
            {
                strSql1.Append("GoodsNumber,");
                strSql2.Append("'" + model.GoodsNumber.Replace("'", "''") + "',");
            }
            if (model.ProduceDate != null)
            {
                strSql1.Append("ProduceDate,");
                strSql2.Append("'" + model.ProduceDate.Replace("'", "''") + "',");
            }
            if (model.ValidDate != null)
            {
                strSql1.Append("ValidDate,");
                strSql2.Append("'" + model.ValidDate.Replace("'", "''") + "',");
            }
            if (model.Serial != null)
            {
                strSql1.Append("Serial,");
                strSql2.Append("'" + model.Serial.Replace("'", "''") + "',");
            }
            if (model.GoodsOrder != null)
            {
                strSql1.Append("GoodsOrder,");
                strSql2.Append("'" + model.GoodsOrder.Replace("'", "''") + "',");
            }
            // Qty, Price and Total are written unquoted, using the values' default text form.
            if (model.Qty != null)
            {
                strSql1.Append("Qty,");
                strSql2.Append("" + model.Qty + ",");
            }
            if (model.Price != null)
            {
                strSql1.Append("Price,");
                strSql2.Append("" + model.Price + ",");
            }
            if (model.Total != null)
            {
                strSql1.Append("Total,");
                strSql2.Append("" + model.Total + ",");
            }
            // Each column and value ends with a comma, so dropping the last character removes the
            // trailing one. If every property is null, both builders are empty, and Remove(-1)
            // throws ArgumentOutOfRangeException.
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            // The second statement in the same batch returns the rowid SQLite assigned to the
            // inserted row. GetSingle passes that value back, and it becomes the method's result.
            strSql.Append(";select last_insert_rowid()");
            object obj = DbHelperSQLite.GetSingle(strSql.ToString());
            // A null result is reported as 0. Callers therefore treat 0 as meaning no new id.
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
		/// 更新一条数据
		/// </summary>
		public bool Update(AndroidSevice.Model.GoodsStocks model)
		{
			// Unlike Add, every column is written. A null property sets its column to null rather
			// than keeping the stored value, so a caller must fill the whole model first, for
			// example from GetModel.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update GoodsStocks set ");
			if (model.STypeID_ != null)
				strSql.Append("STypeID_='" + model.STypeID_.Replace("'", "''") + "',");
			else
				strSql.Append("STypeID_= null ,");
			if (model.KTypeID_ != null)
				strSql.Append("KTypeID_='" + model.KTypeID_.Replace("'", "''") + "',");
			else
				strSql.Append("KTypeID_= null ,");
			if (model.PTypeID_ != null)
				strSql.Append("PTypeID_='" + model.PTypeID_.Replace("'", "''") + "',");
			else
				strSql.Append("PTypeID_= null ,");
			if (model.ColorID != null)
				strSql.Append("ColorID='" + model.ColorID.Replace("'", "''") + "',");
			else
				strSql.Append("ColorID= null ,");
			if (model.SizeID != null)
				strSql.Append("SizeID='" + model.SizeID.Replace("'", "''") + "',");
			else
				strSql.Append("SizeID= null ,");
			if (model.InOutFactoryDate != null)
				strSql.Append("InOutFactoryDate='" + model.InOutFactoryDate.Replace("'", "''") + "',");
			else
				strSql.Append("InOutFactoryDate= null ,");
			if (model.GoodsNumber != null)
				strSql.Append("GoodsNumber='" + model.GoodsNumber.Replace("'", "''") + "',");
			else
				strSql.Append("GoodsNumber= null ,");
			if (model.ProduceDate != null)
				strSql.Append("ProduceDate='" + model.ProduceDate.Replace("'", "''") + "',");
			else
				strSql.Append("ProduceDate= null ,");
			if (model.ValidDate != null)
				strSql.Append("ValidDate='" + model.ValidDate.Replace("'", "''") + "',");
			else
				strSql.Append("ValidDate= null ,");
			if (model.Serial != null)
				strSql.Append("Serial='" + model.Serial.Replace("'", "''") + "',");
			else
				strSql.Append("Serial= null ,");
			if (model.GoodsOrder != null)
				strSql.Append("GoodsOrder='" + model.GoodsOrder.Replace("'", "''") + "',");
			else
				strSql.Append("GoodsOrder= null ,");
			if (model.Qty != null)
				strSql.Append("Qty=" + model.Qty + ",");
			else
				strSql.Append("Qty= null ,");
			if (model.Price != null)
				strSql.Append("Price=" + model.Price + ",");
			else
				strSql.Append("Price= null ,");
			if (model.Total != null)
				strSql.Append("Total=" + model.Total + ",");
			else
				strSql.Append("Total= null ,");
			// The last comma always belongs to the Total segment, because both branches for Total
			// end with ",". Removing it is therefore correct even when earlier string values
			// contain commas.
			int n = strSql.ToString().LastIndexOf(",");
			strSql = strSql.Remove(n, 1);
			// model.Num is concatenated as it stands. The row to update is chosen by that key
			// alone.
			strSql.Append(" where Num="+ model.Num);
			int rows=DbHelperSQLite.ExecuteSql(strSql.ToString());
			// Returns true when at least one row changed. A Num that matches no row gives false,
			// not an exception.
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
		public bool Delete(int Num)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from GoodsStocks ");
			// Deletes by key and reports whether any row was removed. A missing Num returns false.
			strSql.Append(" where Num="+Num+"" );
			int rows=DbHelperSQLite.ExecuteSql(strSql.ToString());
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
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string Numlist )
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from GoodsStocks ");
			// The caller's Numlist goes through Utils.NumberList before it is placed inside the IN
			// parentheses.
			strSql.Append(" where Num in ("+ Utils.NumberList(Numlist) + ")  ");
			int rows=DbHelperSQLite.ExecuteSql(strSql.ToString());
			// Returns true if at least one listed row was deleted, even when some of the listed
			// numbers matched nothing.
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
		public AndroidSevice.Model.GoodsStocks GetModel(int Num)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Num, STypeID_, KTypeID_, PTypeID_, ColorID, SizeID, InOutFactoryDate, GoodsNumber, ProduceDate, ValidDate, Serial, GoodsOrder, Qty, Price, Total from GoodsStocks ");
			strSql.Append(" where Num="+Num+"" );
			// The model is created before the query runs, but it is returned only when a row is
			// found. Otherwise the method returns null.
			AndroidSevice.Model.GoodsStocks model=new AndroidSevice.Model.GoodsStocks();
			DataSet ds=DbHelperSQLite.Query(strSql.ToString());
			if(ds.Tables[0].Rows.Count>0)
			{
				// Only the first row is read. A column whose value is DBNull gives an empty string
				// from ToString, so that property is left at its default instead of being set.
				if (ds.Tables[0].Rows[0]["Num"] != null && ds.Tables[0].Rows[0]["Num"].ToString() != "")
				{
					// Num is assigned as text, so the model holds the key as a string. That same
					// string is what Update concatenates into its WHERE clause.
					model.Num = ds.Tables[0].Rows[0]["Num"].ToString();
				}
				if (ds.Tables[0].Rows[0]["STypeID_"] != null && ds.Tables[0].Rows[0]["STypeID_"].ToString() != "")
				{
					model.STypeID_ = ds.Tables[0].Rows[0]["STypeID_"].ToString();
				}
				if (ds.Tables[0].Rows[0]["KTypeID_"] != null && ds.Tables[0].Rows[0]["KTypeID_"].ToString() != "")
				{
					model.KTypeID_ = ds.Tables[0].Rows[0]["KTypeID_"].ToString();
				}
				if (ds.Tables[0].Rows[0]["PTypeID_"] != null && ds.Tables[0].Rows[0]["PTypeID_"].ToString() != "")
				{
					model.PTypeID_ = ds.Tables[0].Rows[0]["PTypeID_"].ToString();
				}
				if (ds.Tables[0].Rows[0]["ColorID"] != null && ds.Tables[0].Rows[0]["ColorID"].ToString() != "")
				{
					model.ColorID = ds.Tables[0].Rows[0]["ColorID"].ToString();
				}
				if (ds.Tables[0].Rows[0]["SizeID"] != null && ds.Tables[0].Rows[0]["SizeID"].ToString() != "")
				{
					model.SizeID = ds.Tables[0].Rows[0]["SizeID"].ToString();
				}
				if (ds.Tables[0].Rows[0]["InOutFactoryDate"] != null && ds.Tables[0].Rows[0]["InOutFactoryDate"].ToString() != "")
				{
					model.InOutFactoryDate = ds.Tables[0].Rows[0]["InOutFactoryDate"].ToString();
				}
				if (ds.Tables[0].Rows[0]["GoodsNumber"] != null && ds.Tables[0].Rows[0]["GoodsNumber"].ToString() != "")
				{
					model.GoodsNumber = ds.Tables[0].Rows[0]["GoodsNumber"].ToString();
				}
				if (ds.Tables[0].Rows[0]["ProduceDate"] != null && ds.Tables[0].Rows[0]["ProduceDate"].ToString() != "")
				{
					model.ProduceDate = ds.Tables[0].Rows[0]["ProduceDate"].ToString();
				}
				if (ds.Tables[0].Rows[0]["ValidDate"] != null && ds.Tables[0].Rows[0]["ValidDate"].ToString() != "")
				{
					model.ValidDate = ds.Tables[0].Rows[0]["ValidDate"].ToString();
				}
				if (ds.Tables[0].Rows[0]["Serial"] != null && ds.Tables[0].Rows[0]["Serial"].ToString() != "")
				{
					model.Serial = ds.Tables[0].Rows[0]["Serial"].ToString();
				}
				if (ds.Tables[0].Rows[0]["GoodsOrder"] != null && ds.Tables[0].Rows[0]["GoodsOrder"].ToString() != "")
				{
					model.GoodsOrder = ds.Tables[0].Rows[0]["GoodsOrder"].ToString();
				}
				if (ds.Tables[0].Rows[0]["Qty"] != null && ds.Tables[0].Rows[0]["Qty"].ToString() != "")
				{
					// The numeric columns are parsed back into decimals from their text form.
					// Empty or null values skip the parse and leave the property unset.
					model.Qty = decimal.Parse(ds.Tables[0].Rows[0]["Qty"].ToString());
				}
				if (ds.Tables[0].Rows[0]["Price"] != null && ds.Tables[0].Rows[0]["Price"].ToString() != "")
				{
					model.Price = decimal.Parse(ds.Tables[0].Rows[0]["Price"].ToString());
				}
				if (ds.Tables[0].Rows[0]["Total"] != null && ds.Tables[0].Rows[0]["Total"].ToString() != "")
				{
					model.Total = decimal.Parse(ds.Tables[0].Rows[0]["Total"].ToString());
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
		public DataSet GetList(string strWhere)
		{
			// Returns the table's raw column names, unlike GetCYList, which returns aliased names.
			// A blank or whitespace-only strWhere returns every row, and a null strWhere throws on
			// Trim.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Num,STypeID_,KTypeID_,PTypeID_,ColorID,SizeID,InOutFactoryDate,GoodsNumber,"); 
			strSql.Append("ProduceDate,ValidDate,Serial,GoodsOrder,Qty,Price,Total ");
			strSql.Append(" FROM GoodsStocks ");
			if(strWhere.Trim()!="")
			{
				// strWhere is appended verbatim after WHERE, so it must be a complete SQL
				// condition written against the GoodsStocks column names.
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQLite.Query(strSql.ToString());
        }

        /// <summary>
        ///  出入库查询
        /// </summary>
        public DataSet GetCYList(Maticsoft.DBUtility.DbHelperSQL stock, string editionname, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Builds a quoted list of the leading prefixes of strWhere, cut at multiples of five
            // characters. For example, "ABCDEFGHIJKL" gives 'ABCDE','ABCDEFGHIJ', and the last two
            // characters are dropped. With fewer than five characters the loop never runs and str
            // stays empty.
            string str = "";
            for (int i = 1; i <= strWhere.Length / 5; i++)
                str += (i > 1 ? "," : "") + "'" + strWhere.Substring(0, i * 5).Replace("'", "''") + "'";
            // The three named groups filter on the same edition lists as the first overload, but
            // they use an IN subquery instead of joins. Each matching stock row therefore appears
            // once.
            switch (editionname)
            {
                case "WebWt3159":
                    strSql.Append("select");
                    strSql.Append(" v1.Num,v1.STypeID_ AS 客户代号, v1.KTypeID_ AS 仓库代号, v1.PTypeID_ AS 货号, v1.ColorID AS 颜色代号, v1.SizeID AS 尺码代号,");
                    strSql.Append("v1.InOutFactoryDate AS 出入库日期, v1.GoodsNumber AS 流水号, v1.ProduceDate AS 生产日期,");
                    strSql.Append("v1.ValidDate AS 有效日期, v1.Serial AS  入库单号, v1.GoodsOrder AS 订单号, v1.Qty AS 数量,");
                    strSql.Append("v1.Price AS 单价, v1.Total AS 金额  ");
                    strSql.Append("FROM GoodsStocks v1 ");
                    // Keeps stocks whose PTypeID_ appears as vchhcode in a tsptxa row whose
                    // vchprotype equals one of the prefixes built above.
                    strSql.Append("WHERE v1.PTypeID_ in(select vchhcode from tsptxa where vchprotype in(" + str + "))");
                    break;
                case "WebWt5158":
                case "WebWt5217":
                case "WebWt5227":
                case "WebWt5512":
                case "WebWt5774":
                case "WebWt5775":
                case "WebWt5981":
                case "WebWt6135":
                case "WebWt6136":
                case "WebWt6137":
                case "WebWt6138":
                case "WebWt6139":
                case "WebWt6140":
                case "WebWt6141":
                case "WebWt6142":
                case "WebWt6683":
                case "WebWt6684":
                case "WebWt6685":
                case "WebWt6686":
                case "WebWt6687":
                case "WebWt6688":
                case "WebWt6689":
                case "WebWt7176":
                    strSql.Append("select");
                    strSql.Append(" v1.Num,v1.STypeID_ AS 客户代号, v1.KTypeID_ AS 仓库代号, v1.PTypeID_ AS 货号, v1.ColorID AS 颜色代号, v1.SizeID AS 尺码代号,");
                    strSql.Append("v1.InOutFactoryDate AS 出入库日期, v1.GoodsNumber AS 流水号, v1.ProduceDate AS 生产日期,");
                    strSql.Append("v1.ValidDate AS 有效日期, v1.Serial AS  入库单号, v1.GoodsOrder AS 订单号, v1.Qty AS 数量,");
                    strSql.Append("v1.Price AS 单价, v1.Total AS 金额 ");
                    strSql.Append("FROM GoodsStocks v1 ");
                    // Same prefix filter, but matched against vchptfcode and vchptftype in ptftxa.
                    strSql.Append("WHERE v1.PTypeID_ in(select vchptfcode from ptftxa where vchptftype in(" + str + "))");
                    break;
                case "WebWt01695":
                case "WebWt01803":
                case "WebWt01876":
                case "WebWt01950":
                case "WebWt01977":
                case "WebWt01980":
                case "WebWt01981":
                case "WebWt01982":
                case "WebWt01991":
                case "WebWt01992":
                case "WebWt01993":
                case "WebWt01994":
                case "WebWt01995":
                case "WebWt01996":
                case "WebWt01997":
                case "WebWt01998":
                case "WebWt01999":
                case "WebWt02000":
                    strSql.Append("select");
                    strSql.Append(" v1.Num,v1.STypeID_ AS 客户代号, v1.KTypeID_ AS 仓库代号, v1.PTypeID_ AS 货号, v1.ColorID AS 颜色代号, v1.SizeID AS 尺码代号,");
                    strSql.Append("v1.InOutFactoryDate AS 出入库日期, v1.GoodsNumber AS 流水号, v1.ProduceDate AS 生产日期,");
                    strSql.Append("v1.ValidDate AS 有效日期, v1.Serial AS  入库单号, v1.GoodsOrder AS 订单号, v1.Qty AS 数量,");
                    strSql.Append("v1.Price AS 单价, v1.Total AS 金额 ");
                    strSql.Append("FROM GoodsStocks v1 ");
                    // Same prefix filter, but matched against vchclscode and vchclstype in clstxa.
                    strSql.Append("WHERE v1.PTypeID_ in(select vchclscode from clstxa where vchclstype in(" + str + "))");
                    break;
                // Here strWhere is used as a raw condition and the prefix list is not used. The
                // edition name itself becomes the list compared with the last three characters of
                // PTypeID_, so it must already be valid SQL list text.
                default:
                    strSql.Append("select");
                    strSql.Append(" v1.Num,v1.STypeID_ AS 客户代号, v1.KTypeID_ AS 仓库代号, v1.PTypeID_ AS 货号, v1.ColorID AS 颜色代号, v1.SizeID AS 尺码代号,");
                    strSql.Append("v1.InOutFactoryDate AS 出入库日期, v1.GoodsNumber AS 流水号, v1.ProduceDate AS 生产日期,");
                    strSql.Append("v1.ValidDate AS 有效日期, v1.Serial AS  入库单号, v1.GoodsOrder AS 订单号, v1.Qty AS 数量,");
                    strSql.Append("v1.Price AS 单价, v1.Total AS 金额  ");
                    strSql.Append("FROM GoodsStocks v1");
                    // When strWhere is blank, no WHERE is added at all, and the edition-name
                    // filter is skipped too.
                    if (strWhere.Trim() != "")
                    {
                        strSql.Append(" where " + strWhere + " and right(PTypeID_,3) in(" + editionname + ")");
                    }
                    break;
            }
            // All four cases select the same columns and aliases, so the result shape does not
            // depend on the edition.
            return stock.Query(strSql.ToString());
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(Maticsoft.DBUtility.DbHelperSQL stock, string strWhere)
        {
            // Counts on the caller's DbHelperSQL. A blank strWhere counts every row, and otherwise
            // strWhere is appended verbatim as the condition.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT count(*) ");
            strSql.Append(" FROM GoodsStocks ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = stock.GetSingle(strSql.ToString());
            // A null result from GetSingle is reported as a count of 0.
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
        /// 分页查询数据列表
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Numbers the rows in a subquery with ROW_NUMBER, then keeps those whose number falls
            // in the requested range. Unlike GetRecordCount, this query runs on DbHelperSQLite.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby is prefixed with "T.", so it must start with a column name of the table,
            // such as "Qty asc". When it is blank, the newest keys come first, ordered by Num
            // descending.
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                strSql.Append("order by T." + orderby);
            }
            else
            {
                strSql.Append("order by T.Num desc");
            }
            strSql.Append(")AS Row, T.*  from GoodsStocks T ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // BETWEEN includes both ends and ROW_NUMBER starts at 1. So startIndex 11 and endIndex
            // 20 return the second page of ten rows.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQLite.Query(strSql.ToString());
        }

        #endregion  ExtensionMethod
		#endregion  BasicMethod

        
    }
}
