/*
 * Reads and writes the Belrator_PRight table, whose rows hold Etypeid, RightID and RState. It
 * builds SQL strings and runs them through a DbHelperSQL passed into each call, so the class keeps
 * no state. The GetCY methods each filter on one fixed typeid value and left-join RightID to a
 * different lookup table to produce a typename column. The remaining methods follow one add,
 * update, delete, fetch and page pattern, with text values passed through SqlEscape.
 */
namespace AndroidSevice.DAL
{
    using System;
    using System.Data;
    using System.Text;
    using Maticsoft.DBUtility;

    /// <summary>
    /// 数据访问类:Belrator_PRight
    /// </summary>
    public class Belrator_PRight
    {
        public Belrator_PRight()
        {}
        #region  BasicMethod
        public DataSet GetCYList(Maticsoft.DBUtility.DbHelperSQL stock, string typeid)
        {
            string sql = "";
            StringBuilder strSql=new StringBuilder();
            // Matches RightID to tbRoomNo.nub for rows of typeid 'RightID'. Because this is a left
            // join, rows with no room match still appear, with a null typename.
            strSql.Append("select Belrator_PRight.RightID,Belrator_PRight.Etypeid,tbRoomNo.name as typename from Belrator_PRight left join tbRoomNo on tbRoomNo.nub=Belrator_PRight.RightID WHERE typeid='RightID'" + sql);
            return stock.Query(strSql.ToString());
        }
        public DataSet GetCYListDealers(Maticsoft.DBUtility.DbHelperSQL stock, string typeid)
        {
            string sql = "";
            StringBuilder strSql = new StringBuilder();
            // Same 'RightID' filter as GetCYList, but typename comes from UserDealers.UserName
            // matched on UserNo.
            strSql.Append("select Belrator_PRight.RightID,Belrator_PRight.Etypeid,UserDealers.UserName as typename from Belrator_PRight left join UserDealers on UserDealers.UserNo=Belrator_PRight.RightID WHERE typeid='RightID'" + sql);
            return stock.Query(strSql.ToString());
        }

        public DataSet GetCYkTYPEList(Maticsoft.DBUtility.DbHelperSQL stock, string typeid)
        {
            string sql = "";
            StringBuilder strSql = new StringBuilder();
            // Rows of typeid 'kTYPEId', named from tbProduct by nub.
            strSql.Append("select Belrator_PRight.RightID,Belrator_PRight.Etypeid,tbProduct.name as typename from Belrator_PRight left join tbProduct on tbProduct.nub=Belrator_PRight.RightID WHERE typeid='kTYPEId'" + sql);
            return stock.Query(strSql.ToString());
        }
        public DataSet GetCYeTYPEList(Maticsoft.DBUtility.DbHelperSQL stock, string typeid)
        {
            string sql = "";
            StringBuilder strSql = new StringBuilder();
            // Rows of typeid 'eTYPEId', named from tbstorenum by nub.
            strSql.Append("select Belrator_PRight.RightID,Belrator_PRight.Etypeid,tbstorenum.name as typename from Belrator_PRight left join tbstorenum on tbstorenum.nub=Belrator_PRight.RightID WHERE typeid='eTYPEId'" + sql);
            return stock.Query(strSql.ToString());
        }
        public DataSet GetCYATYPEList(Maticsoft.DBUtility.DbHelperSQL stock, string typeid)
        {
            string sql = "";
            StringBuilder strSql = new StringBuilder();
            // Rows of typeid 'ATYPEId', named from tbStoreMenu. GetCYATYPEListDealers differs only
            // in joining tbStoreMenu_Dealers.
            strSql.Append("select Belrator_PRight.RightID,Belrator_PRight.Etypeid,tbStoreMenu.name as typename from Belrator_PRight left join tbStoreMenu on tbStoreMenu.nub=Belrator_PRight.RightID WHERE typeid='ATYPEId'" + sql);
            return stock.Query(strSql.ToString());
        }
        public DataSet GetCYATYPEListDealers(Maticsoft.DBUtility.DbHelperSQL stock, string typeid)
        {
            string sql = "";
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Belrator_PRight.RightID,Belrator_PRight.Etypeid,tbStoreMenu_Dealers.name as typename from Belrator_PRight left join tbStoreMenu_Dealers on tbStoreMenu_Dealers.nub=Belrator_PRight.RightID WHERE typeid='ATYPEId'" + sql);
            return stock.Query(strSql.ToString());
        }
        public DataSet GetCYsTYPEList(Maticsoft.DBUtility.DbHelperSQL stock, string typeid)
        {
            StringBuilder strSql=new StringBuilder();
            // Rows of typeid 'sTYPEId', named by Belrator_User.LoginName matched on UserNo. The
            // Dealers variant below joins BelratorDealers_User instead.
            strSql.Append("select Belrator_PRight.RightID,Belrator_PRight.Etypeid,Belrator_User.LoginName as typename from Belrator_PRight left join Belrator_User on Belrator_User.UserNo=Belrator_PRight.RightID WHERE typeid='sTYPEId'");
            return stock.Query(strSql.ToString());
        }
        public DataSet GetCYsTYPEListDealers(Maticsoft.DBUtility.DbHelperSQL stock, string typeid)
        {
            string sql = "";
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Belrator_PRight.RightID,Belrator_PRight.Etypeid,BelratorDealers_User.LoginName as typename from Belrator_PRight left join BelratorDealers_User on BelratorDealers_User.UserNo=Belrator_PRight.RightID WHERE typeid='sTYPEId'" + sql);
            return stock.Query(strSql.ToString());
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Maticsoft.DBUtility.DbHelperSQL stock, AndroidSevice.Model.Belrator_PRight model)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strFile = new StringBuilder();
            StringBuilder strValue = new StringBuilder();
			// Only non-null fields add a column and a quoted value, each followed by a comma that
			// is stripped below.
			if (model.Etypeid != null)
			{
				strFile.Append("Etypeid,");
				strValue.Append("'"+SqlEscape(model.Etypeid)+"',");
			}
			if (model.RightID != null)
			{
				strFile.Append("RightID,");
				strValue.Append("'"+SqlEscape(model.RightID)+"',");
			}
			if (model.RState != null)
			{
				strFile.Append("RState,");
				strValue.Append("'"+SqlEscape(model.RState)+"',");
			}
			strSql.Append("insert into Belrator_PRight (");
			// If all three fields are null, strFile is empty and Remove(-1) throws
			// ArgumentOutOfRangeException.
			strSql.Append(strFile.ToString().Remove(strFile.Length-1));
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append(strValue.ToString().Remove(strValue.Length-1));
			strSql.Append(")");
            int rows=stock.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return  true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Maticsoft.DBUtility.DbHelperSQL stock, AndroidSevice.Model.Belrator_PRight model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("update Belrator_PRight set ");
			// Every column is written, and a null field sets the column to SQL NULL rather than
			// keeping its current value.
			if (model.Etypeid != null)
			{
				strSql.Append("Etypeid='"+SqlEscape(model.Etypeid)+"',");
			}
			else
			{
				strSql.Append("Etypeid= null ,");
			}
			if (model.RightID != null)
			{
				strSql.Append("RightID='"+SqlEscape(model.RightID)+"',");
			}
			else
			{
				strSql.Append("RightID= null ,");
			}
			if (model.RState != null)
			{
				strSql.Append("RState='"+SqlEscape(model.RState)+"',");
			}
			else
			{
				strSql.Append("RState= null ,");
			}
			// Each branch ends with a comma, so the last one is always present to remove.
			int n = strSql.ToString().LastIndexOf(",");
			strSql.Remove(n, 1);
			strSql.Append(" where ");
            int rows=stock.ExecuteSql(strSql.ToString());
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
        public bool Delete(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from Belrator_PRight ");
            strSql.Append(" where ");
            int rows=stock.ExecuteSql(strSql.ToString());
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
        public AndroidSevice.Model.Belrator_PRight GetModel(Maticsoft.DBUtility.DbHelperSQL stock )
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select  ");
		strSql.Append(" Etypeid,RightID,RState from Belrator_PRight ");
            strSql.Append(" where ");
            AndroidSevice.Model.Belrator_PRight model=new AndroidSevice.Model.Belrator_PRight();
            DataSet ds=stock.Query(strSql.ToString());
            // Only the first row is read, and an empty result returns null instead of a model.
            if(ds.Tables[0].Rows.Count>0)
            {
                // A DBNull cell converts to "", so database NULLs and empty strings both leave the
                // model property at its default.
                if(ds.Tables[0].Rows[0]["Etypeid"]!=null && ds.Tables[0].Rows[0]["Etypeid"].ToString()!="")
                {
                    model.Etypeid=ds.Tables[0].Rows[0]["Etypeid"].ToString();
                }
                if(ds.Tables[0].Rows[0]["RightID"]!=null && ds.Tables[0].Rows[0]["RightID"].ToString()!="")
                {
                    model.RightID=ds.Tables[0].Rows[0]["RightID"].ToString();
                }
                if(ds.Tables[0].Rows[0]["RState"]!=null && ds.Tables[0].Rows[0]["RState"].ToString()!="")
                {
                    model.RState=ds.Tables[0].Rows[0]["RState"].ToString();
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
        public DataSet GetList(Maticsoft.DBUtility.DbHelperSQL stock,string strWhere)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" Etypeid,RightID,RState ");
            strSql.Append(" FROM Belrator_PRight ");
            // strWhere is a bare condition without the WHERE keyword. A blank value returns the
            // whole table, and a null value makes Trim throw NullReferenceException.
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            return stock.Query(strSql.ToString());
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(Maticsoft.DBUtility.DbHelperSQL stock,string strWhere)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) FROM Belrator_PRight ");
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            object obj = stock.GetSingle(strSql.ToString());
            // GetSingle can yield null, which is reported as a count of 0.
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
        public DataSet GetListByPage(Maticsoft.DBUtility.DbHelperSQL stock,string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT * FROM ( ");
			strSql.Append(" SELECT ROW_NUMBER() OVER (");
			// orderby is prefixed with "T.", so it must start with a column name. For example,
			// "RightID asc" becomes "order by T.RightID asc". A blank value falls back to Etypeid
			// descending.
			if (!string.IsNullOrEmpty(orderby.Trim()))
			{
				strSql.Append("order by T." + orderby );
			}
			else
			{
				strSql.Append("order by T.Etypeid desc");
			}
			strSql.Append(")AS Row, T.*  from Belrator_PRight T ");
			// As in GetList, strWhere is a bare condition and is skipped when blank.
			if (!string.IsNullOrEmpty(strWhere.Trim()))
			{
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			// ROW_NUMBER starts at 1 and BETWEEN is inclusive, so startIndex 11 and endIndex 20
			// return ten rows, numbers 11 to 20. The Row column is included in the output.
			strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return stock.Query(strSql.ToString());
        }
        #endregion  BasicMethod

        /// <summary>
        /// Doubles single quotes so the value stays inside its quoted literal.
        /// Convert.ToString(null) gives an empty string, so a null becomes ''.
        /// </summary>
        private static string SqlEscape(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
