/*
 * Builds T-SQL text by concatenating strings and runs it through the DbHelperSQL passed into each
 * method, for customer-network rows in T_BLL_MyCustomerNetwork and for the PtypeIndustryType
 * lookup table. Add inserts a row from the model's non-null fields and returns the new identity.
 * GetExcelData, GetData and GetDataContent share the same optional loginid, cusname and typeid
 * filter fragments. The paged methods first count the matching rows into recordCount and then
 * fetch one page with a "top N ... not in (top M ...)" query. Quoted values pass through SafeSql,
 * and the class keeps no state between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using AndroidSevice.Model;
using System.Collections.Generic;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:T_BLL_MyCustomerNetwork
	/// </summary>
	public class MyCustomerNetwork
	{
       #region  BasicMethod

        /// <summary>
        /// Each non-null property adds its column name to strSql and its quoted value to strValues,
        /// both with a trailing comma, so the two lists stay in the same order. Non-string values
        /// are also written as quoted text through SafeSql. If every property is null, strSql is
        /// empty and Remove(Length - 1) throws ArgumentOutOfRangeException.
        /// </summary>
        public int Add(DbHelperSQL stock,AndroidSevice.Model.MyCustomerNetwork model)
        {   
			 StringBuilder strSql=new StringBuilder();
			StringBuilder strSql1=new StringBuilder();
			 StringBuilder strValues=new StringBuilder();
			if (model.BillNumberID!=null)
			{
				strSql.Append("BillNumberID,");
				strValues.Append("'"+SafeSql(model.BillNumberID)+"',");

			}
			if (model.LoginID!=null)
			{
				strSql.Append("LoginID,");
				strValues.Append("'"+SafeSql(model.LoginID)+"',");

			}
			if (model.Person!=null)
			{
				strSql.Append("Person,");
				strValues.Append("'"+SafeSql(model.Person)+"',");

			}
			if (model.TypeName!=null)
			{
				strSql.Append("TypeName,");
				strValues.Append("'"+SafeSql(model.TypeName)+"',");

			}
			if (model.LoginName!=null)
			{
				strSql.Append("LoginName,");
				strValues.Append("'"+SafeSql(model.LoginName)+"',");
			}
			if (model.CustomID!=null)
			{
				strSql.Append("CustomID,");
				strValues.Append("'"+SafeSql(model.CustomID)+"',");
            }
            if (model.CustomName != null)
            {
                strSql.Append("CustomName,");
                strValues.Append("'" + SafeSql(model.CustomName) + "',");
            }
            if (model.Tel != null)
            {
                strSql.Append("Tel,");
                strValues.Append("'" + SafeSql(model.Tel) + "',");
            }

		
			if (model.Address!=null)
			{
				strSql.Append("Address,");
				strValues.Append("'"+SafeSql(model.Address)+"',");

			}			
			
			if (model.Longitude!=null)
			{
				strSql.Append("Longitude,");
				strValues.Append("'"+SafeSql(model.Longitude)+"',");
			}
			if (model.Latitude!=null)
			{
				strSql.Append("Latitude,");
				strValues.Append("'"+SafeSql(model.Latitude)+"',");
			}
			if (model.Comment!=null)
			{
				strSql.Append("Comment,");
				strValues.Append("'"+SafeSql(model.Comment)+"',");
			}

			if (model.Deleted!=null)
			{
				strSql.Append("Deleted,");
				strValues.Append("'"+SafeSql(model.Deleted)+"',");
			}
			if (model.Isstop!=null)
			{
				strSql.Append("Isstop,");
				strValues.Append("'"+SafeSql(model.Isstop)+"',");
			}
            strSql1.Append("insert into T_BLL_MyCustomerNetwork(");
            // Remove(Length - 1) drops the trailing comma left by the last appended column or
            // value.
            strSql1.Append(strSql.ToString().Remove(strSql.Length - 1));
            strSql1.Append(")");
            strSql1.Append(" values (");
            strSql1.Append(strValues.ToString().Remove(strValues.Length - 1));
            strSql1.Append(")");
            // The identity query is sent in the same batch as the insert, so GetSingle returns the
            // identity value created by this insert.
            strSql1.Append(";select @@IDENTITY");
            object obj = stock.GetSingle(strSql1.ToString());
            // A null scalar result becomes 0; otherwise the identity is converted to int.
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
        /// 获取客户数据分析的数据
        /// </summary>
        public DataTable GetExcelData(DbHelperSQL stock, string loginid, string cusname, string typeid)
        {
            StringBuilder strSql = new StringBuilder();

            StringBuilder strTemp = new StringBuilder();
            // QualificationName gets the days left until QualificationDate appended, for example
            // "（10天）" when the date is ten days ahead, or '已过期' once the difference is negative.
            // SaleAreaName gets its three percentage columns appended.
            string strsql = "select CustomID,Tel,CustomName,Sheng,shi,Xian,Address,LoginName,alpha,LalClass,YouBian,submenu,trade,DepartmentName,UserAcount,TypeName as typename,QualificationName+'（'+case when datediff(day,getdate(),QualificationDate) <0 then '已过期' else Convert(varchar,datediff(day,getdate(),QualificationDate))+'天' end +'）' as QualificationName,SaleAreaName+'（资料填写：'+Convert(varchar,SalePC)+'%；市容：'+CONVERT(varchar,SaleMarketCapacity)+'%；覆盖率：'+CONVERT(varchar,SaleCoverage)+'%）' as SaleAreaName,IndustryTypeName from T_BLL_MyCustomerNetwork where 1=1 ";
            // "where 1=1" in the base query lets every optional fragment start with "and".
            if (!string.IsNullOrEmpty(loginid))
            {
                strTemp = strTemp.Append("  and Loginid='" + SafeSql(loginid) + "'");
            }

            if (!string.IsNullOrEmpty(cusname))
            {
                // The cusname filter keeps only customers with a non-deleted T_SLM_SellEfficacy
                // row whose CreateName equals cusname.
                strTemp = strTemp.Append("  and CustomID in( select CustomID from T_SLM_SellEfficacy where Deleted='0' and CreateName='" + SafeSql(cusname) + "' GROUP BY CustomID) ");
            }
            // A typeid of "0" after trimming, or an empty one, means no type filter.
            if (!string.IsNullOrEmpty(typeid)&&typeid.ToString().Trim()!="0")
            {
                strTemp = strTemp.Append(" and TypeID='" + SafeSql(typeid) + "'");
            }

            strSql.Append(strsql + strTemp + " and Deleted='0' order by Addtime desc" + "");

            return stock.Query(strSql.ToString()).Tables[0];
        }

        public DataTable GetData(DbHelperSQL stock, string loginid, string cusname, string typeid, int pageSize, int pIndex, ref int recordCount, string order)
        {
            StringBuilder strTemp = new StringBuilder();
            if (!string.IsNullOrEmpty(loginid))
            {
                strTemp = strTemp.Append("  and Loginid='" + SafeSql(loginid) + "'");
            }
          
            if (!string.IsNullOrEmpty(cusname))
            {
                strTemp = strTemp.Append("  and CustomID in( select CustomID from T_SLM_SellEfficacy where Deleted='0' and CreateName='" + SafeSql(cusname) + "' GROUP BY CustomID) ");
            }
            if (!string.IsNullOrEmpty(typeid) && typeid.ToString().Trim() != "0")
            {
                strTemp = strTemp.Append(" and TypeID='" + SafeSql(typeid) + "'");
            }

            // The derived table holds non-deleted customers and adds computed columns.
            // lastperiod_time is the first KPeriod of an active, added plan, or else the value
            // from T_SLM_SignByDay. ReleaseDate is the latest released order date, or '' if there
            // is none. Two left joins add the latest questionnaire date and the latest
            // best-account return date.
            string strTable = "(select tab1.* from (" +
                  "select *," +
                  "       isnull(( select top 1 KPeriod from T_SLM_MyPlan where Customid = a.Customid and PlanStatus ='1' and IsAdd = 1), (select top 1 lastperiod_time from T_SLM_SignByDay as disday where disday.customid = a.Customid) ) lastperiod_time, " +
                  "       isnull(( select top 1 releasedate from T_SLM_Order where customid = a.Customid and state = '1' group by releasedate order by releasedate desc ) ,''  ) ReleaseDate " +
                 "from [T_BLL_MyCustomerNetwork] as a where a.Deleted = '0' ) tab1 " +
                 "left join (select customid as qcustomid, max(cast(basictime as datetime)) qadd from T_SLM_QuestionnaireTemplate where deleted = '0' group by customid ) as tbqjt on tbqjt.qcustomid = tab1.customid " +
                 "left join (select customid bestcustomid, max(cast(returndate as datetime)) as returndate from T_SLM_CustomerAccountBest where deleted = '0' group by customid ) as tbjbest on tbjbest.bestcustomid = tab1.customid " +
                ") as tb1";

            // The count uses the same derived table and filters as the page query, so recordCount
            // matches the rows that can be paged.
            string strSql = "select count(*) as Expr1  from " + strTable + " where 1=1 " + strTemp;

            DataTable dt = stock.Query(strSql.ToString()).Tables[0];
            recordCount = int.Parse(dt.Rows[0][0].ToString());
            // The page is taken by skipping IDs. With pageSize 20 and pIndex 3, the inner query
            // selects the top 40 CustomIDs under the same filter and order, and the outer query
            // takes the top 20 of the rest. With pIndex 1 the inner query is "top 0" and excludes
            // nothing. order is inserted raw, so it must be a complete "order by" clause.
            strSql = "select top " + pageSize + " * from " + strTable + " where CustomID not in (select top " + pageSize * (pIndex - 1) +
                    " CustomID from " + strTable + " where 1=1 " + strTemp + " " + order + ") " + strTemp + " " + order;

            DataTable newdt = stock.Query(strSql.ToString()).Tables[0];

            return newdt;
        }
        /// <summary>
        /// Filters the same way as GetData, with each column qualified by alias c. It returns only
        /// customers whose IsNewCustom is a T_SYS_CodeType ID flagged IsNewcus=1 and whose
        /// T_SYS_Custom row is not deleted.
        /// </summary>
        public DataTable GetDataContent(DbHelperSQL stock, string loginid, string cusname, string typeid, int pageSize, int pIndex, ref int recordCount, string order)
        {
            StringBuilder strTemp = new StringBuilder();

            if (!string.IsNullOrEmpty(loginid))
            {
                strTemp = strTemp.Append("  and c.Loginid='" + SafeSql(loginid) + "'");
            }
            if (!string.IsNullOrEmpty(cusname))
            {
                strTemp = strTemp.Append("  and c.CustomID in( select CustomID from T_SLM_SellEfficacy where Deleted='0' and CreateName='" + SafeSql(cusname) + "' GROUP BY CustomID) ");
            }
            // Because of the extra trimmed-empty check, a whitespace-only typeid adds no filter
            // here.
            if (!string.IsNullOrEmpty(typeid) && typeid.ToString().Trim() != "0" && typeid.ToString().Trim() != "")
                strTemp = strTemp.Append(" and c.TypeID='" + SafeSql(typeid) + "'");

            string strFrom = " dbo.T_BLL_MyCustomerNetwork as c left join T_SYS_Custom as cus on cus.CustomID = c.CustomID left join T_SYS_CodeType as t on t.ID = cus.customcontent7 left join T_SLM_CustomerLengthRelation as lr on cus.CustomID=lr.customid " +
                           "			where c.Deleted='0' and IsNewCustom IN(" +
                           "			SELECT ID FROM T_SYS_CodeType WHERE IsNewcus=1 ) AND cus.deleted='0' ";

            // strFrom starts with a space, which is what separates it from "from".
            string strSql = "select count(*) as Expr1 from" + strFrom + strTemp;

            DataTable tb = stock.Query(strSql).Tables[0];
            recordCount = int.Parse(tb.Rows[0][0].ToString());

            // The page logic follows GetData: skip pageSize * (pIndex - 1) CustomIDs in the given
            // order, then take pageSize rows. Each row also gets the code type name, customcontent
            // columns and lr.reallength as servieyear.
            strSql = "select top " + pageSize + " c.*,t.TypeName,"+
                         "	     customcontent1 ,customcontent2 ,customcontent3 ,customcontent4 ,customcontent5 ,customcontent6 ,customcontent8 ,customcontent9 ,customcontent10,"+
                         "	     lr.reallength as servieyear  "+
                         "	  from" + strFrom + " and c.CustomID not in (select top " + pageSize * (pIndex - 1) +
                         " c.CustomID from" + strFrom + strTemp + " " + order + ") " + strTemp + " " + order;

            return stock.Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// Returns true when at least one PtypeIndustryType row has the given ID.
        /// </summary>
        public bool IfExists(DbHelperSQL stock, string nub)
        {
            bool exists = false;
            string strsql = "select * from PtypeIndustryType where ID='" + SafeSql(nub) + "'";

            DataTable dt = stock.Query(strsql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                exists = true;
            }
            else {
                exists = false;
            }
            return exists;
        }

        public bool insert(DbHelperSQL stock, string name)
        {
            string sql = "";

            // The new type is inserted with Deleted set to '0'. The method returns true when
            // ExecuteSql reports more than zero affected rows.
            sql = " insert into PtypeIndustryType (Name,Deleted) values ('" + SafeSql(name) + "','0') ";

            return stock.ExecuteSql(sql) > 0;
        }

        /// <summary>
        /// where and order are appended without SafeSql or added spacing. where must begin with a
        /// space and "and", and order must start with a space so it does not run into the where
        /// text.
        /// </summary>
        public DataTable GetDataIndustryType(DbHelperSQL stock, string where, int pageSize, int pIndex, ref int recordCount, string order)
        {
            string strSql = "select count(*) from PtypeIndustryType where 1 = 1" + where;

            DataTable dt = stock.Query(strSql).Tables[0];
            recordCount = int.Parse(dt.Rows[0][0].ToString());

            // The paging pattern is the same as in GetData, keyed on ID instead of CustomID.
            strSql = "select top " + pageSize + " * from PtypeIndustryType where ID not in (select top " + pageSize * (pIndex - 1) +
                        " ID from PtypeIndustryType where 1=1 " + where + order + ") " + where + order;

            return stock.Query(strSql.ToString()).Tables[0];

        }

        public bool deldata(DbHelperSQL stock, string nub)
        {
            string sql = "";

            // The row is removed with DELETE rather than by setting its Deleted flag.
            sql = " delete PtypeIndustryType where id = '" + SafeSql(nub) + "' ";


            return stock.ExecuteSql(sql) > 0;

        }

        public bool UpdateData(DbHelperSQL stock, string nub, string typename)
        {
            // Only Name changes. The method returns false when no row has that ID.
            string sql = " update PtypeIndustryType set Name = '" + SafeSql(typename) + "' where ID='" + SafeSql(nub) + "' ";

            return stock.ExecuteSql(sql) > 0;
        }

        public DataTable GetTypeData(DbHelperSQL stock, string nub)
        {
            // Returns a single-column table that is empty when the ID is not found.
            string strSql = "select Name from PtypeIndustryType where ID = '" + SafeSql(nub) + "'";

            DataTable dt = stock.Query(strSql).Tables[0];

            return dt;
        }

        /// <summary>
        /// A null value becomes an empty string through Convert.ToString. Each single quote is
        /// doubled, so it's becomes it''s inside the quoted literal.
        /// </summary>
        private static string SafeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        #endregion  BasicMethod
    }

}
