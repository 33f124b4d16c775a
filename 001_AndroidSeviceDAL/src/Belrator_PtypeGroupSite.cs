/*
 * Reads and writes product groups in Belrator_PtypeGroup, their product links in
 * Belrator_PtypeGroupValue, and product lookups in ERP_T_Ptype. Each method builds SQL text and
 * runs it through the DbHelperSQL it is given. Every string argument that is placed inside quotes
 * first goes through SafeSql, which doubles single quotes so that a quote in the value does not
 * end the literal. The paged reads first run the unfiltered-page query to set recordCount, then
 * run a TOP ... NOT IN query for the page itself. InsertCheckPtypeCode and UpdateCheckPtypeCode
 * are separate calls, and the insert and update methods do not call them.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using AndroidSevice.Common;
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_PtypeGroupSite
    /// </summary>
    public class Belrator_PtypeGroupSite
    {
       /// <summary>
       /// 转义SQL字符串中的单引号
       /// </summary>
       /// <param name="value"></param>
       /// <returns></returns>
       private static string SafeSql(string value)
       {
           // SQL Server writes a quote inside a string literal as two quotes, so O'Neil becomes
           // O''Neil. Null is returned as null, and both string.Format and + then write it as
           // empty text.
           return value == null ? null : value.Replace("'", "''");
       }

       /// <summary>
       /// 查询Belrator_PtypeGroup分组列表集
       /// </summary>
       /// <returns></returns>
       public DataTable GetPtypeGroupList(DbHelperSQL stock, int pageSize, int pIndex, ref int recordCount)
       {

           string sql = "select * from Belrator_PtypeGroup";
           // recordCount is found by fetching the whole table and counting its rows on the client.
           recordCount = stock.Query(sql).Tables[0].Rows.Count;
           // pIndex starts at 1. With pageSize 10 and pIndex 3, the 20 highest IDs are skipped and
           // the next 10 are returned. With pIndex 1 the subquery is "top 0", so nothing is
           // skipped.
           sql = "select top " + pageSize + " * from Belrator_PtypeGroup where ID not in(select top " + pageSize * (pIndex - 1) + " ID from Belrator_PtypeGroup order by ID desc)order by ID desc";

           return stock.Query(sql).Tables[0];
       }

       /// <summary>
       /// 按编码分页查询货品列表
       /// </summary>
       /// <returns></returns>
       public DataTable GetPtypeListByCode(DbHelperSQL stock,string PtypeCode, int pageSize, int pIndex, ref int recordCount)
       {

           string sql = string.Format("select * from ERP_T_Ptype where  PtypeCode like '%{0}%' and IsStop = 0",SafeSql(PtypeCode));
           // The count uses the same filter as the page query, so recordCount agrees with the rows
           // being paged.
           recordCount = stock.Query(sql).Tables[0].Rows.Count;
           // {0} is the escaped code, used in both the outer filter and the skip subquery, so
           // skipped rows come from the same filtered set. {1} is the page size and {2} is the
           // number of rows to skip.
           sql = string.Format("select top {1} * from ERP_T_Ptype where PtypeCode like '%{0}%' and IsStop = 0 and ID not in(select top {2} ID from ERP_T_Ptype where PtypeCode like '%{0}%' and IsStop = 0 order by ID desc)order by ID desc", SafeSql(PtypeCode), pageSize , pageSize  * (pIndex - 1));

           return stock.Query(sql).Tables[0];
       }
 
       /// <summary>
       /// 新增货品分组
       /// </summary>
       /// <param name="PtypeCode"></param>
       /// <param name="PtypeName"></param>
       /// <param name="comment"></param>
       /// <returns></returns>
       public int InsertPtypeGroup(DbHelperSQL stock, string PtypeCode, string PtypeName,string comment)
       {
           string strSql = @"INSERT INTO Belrator_PtypeGroup
                   ( GroupCode ,
                     GroupName ,
                    IsStop ,
                     Comment ,
                     LastUpdate 
                   )
            VALUES  ( '{0}' , -- GroupCode - nvarchar(100)
                     '{1}' , -- GroupName - nvarchar(100)
                     {2} , -- IsStop - int
                     '{3}' , -- Comment - nvarchar(1000)
                     '{4}'
                   )";
           // IsStop is always written as 0. LastUpdate is DateTime.Now.ToString(), whose text
           // format follows the current culture.
           strSql = string.Format(strSql, SafeSql(PtypeCode), SafeSql(PtypeName), 0, SafeSql(comment), DateTime.Now.ToString());

           return stock.ExecuteSql(strSql);
       }

       /// <summary>
       /// 删除货品分组
       /// </summary>
       /// <param name="stock"></param>
       /// <param name="id"></param>
       /// <returns></returns>
       public bool DelPtypeGroup(DbHelperSQL stock, string id)
       {
           string strSql = @"delete from Belrator_PtypeGroup where ID= '" + SafeSql(id) + "'";
           int result = stock.ExecuteSql(strSql);
           // Returns true only when at least one row was deleted. An id that matches nothing gives
           // false rather than an error.
           if (result > 0)
               return true;
           else
               return false;
       }

       /// <summary>
       /// 删除货品分组设置
       /// </summary>
       /// <param name="stock"></param>
       /// <param name="PtypeCode"></param>
       /// <param name="typeid"></param>
       /// <param name="num"></param>
       /// <returns></returns>
       public bool DelPtypeGroupSet(DbHelperSQL stock, string PtypeCode, string typeid, string num)
       {
           // A row must match all three columns. The parameter named PtypeCode fills atypeid, and
           // typeid fills Ptypeid.
           string strSql = @"DELETE  FROM Belrator_PtypeGroupValue
                WHERE   atypeid = '" + SafeSql(PtypeCode) + "' and Ptypeid='" + SafeSql(typeid) + "' and num='" + SafeSql(num) + "'";
           int result = stock.ExecuteSql(strSql);
           if (result > 0)
               return true;
           else
               return false;
       }
      
       /// <summary>
       /// 新增货品分组设置
       /// </summary>
       /// <param name="stock"></param>
       /// <param name="groupid"></param>
       /// <param name="typeid"></param>
       /// <param name="parid"></param>
       /// <param name="fullname"></param>
       /// <param name="comment"></param>
       /// <returns></returns>
       public int InsertGroupPtypeSetValue(DbHelperSQL stock, string groupid, string typeid, string parid, string fullname,string comment)
       {
           // Removing the existing rows for this group and product whose Comment1 is null before
           // inserting keeps one such row per pair. The trailing semicolon lets the INSERT follow
           // in the same batch.
           string strSql = @"delete from Belrator_PtypeGroupValue Where  AtypeID = '"+ SafeSql(groupid) + "' and PtypeID='" + SafeSql(typeid) + "' and Comment1 is null;";
           string insertSql = @"INSERT  INTO Belrator_PtypeGroupValue
                    ( AtypeID ,
                      PtypeID ,
                      TreeID ,
                      FullName ,
                      IsStop ,
                      Comment ,
                      LastUpdate
                    )
            VALUES  ( '{0}' , -- AtypeID - int
                      '{1}' , -- PtypeID - int
                      '{2}' , -- TreeID - int
                      '{3}' , -- FullName - nvarchar(4000)
                      {4} , -- IsStop - int
                      '{5}' , -- Comment - nvarchar(1000)
                      '{6}'
                    )";
           // The INSERT text is appended to the DELETE, so a single ExecuteSql call sends both
           // statements. IsStop is fixed at 0, and the group id fills AtypeID.
           strSql += string.Format(insertSql, SafeSql(groupid), SafeSql(typeid), SafeSql(parid), SafeSql(fullname), 0, SafeSql(comment), DateTime.Now.ToString());

           return stock.ExecuteSql(strSql);
       }

       /// <summary>
       /// 修改货品分组
       /// </summary>
       /// <param name="stock"></param>
       /// <param name="PtypeCode"></param>
       /// <param name="PtypeName"></param>
       /// <param name="comment"></param>
       /// <param name="id"></param>
       /// <returns></returns>
       public bool UpdatePtypeGroup(DbHelperSQL stock, string PtypeCode, string PtypeName, string comment,string id)
       {
           // Only GroupCode, GroupName and Comment change here. IsStop and LastUpdate keep their
           // stored values, whereas InsertPtypeGroup sets both.
           string strSql= @"update Belrator_PtypeGroup set GroupCode = '"+SafeSql(PtypeCode)+"',GroupName='"+ SafeSql(PtypeName) + "',";
           strSql += "Comment='"+SafeSql(comment)+"' where id= '"+ SafeSql(id) + "'";
           // Returns false when no row has the given id.
           int result = stock.ExecuteSql(strSql);
           if (result > 0)
               return true;
           else
               return false;
       }

        /// <summary>
        /// 条件获取货品集合
        /// </summary>
       /// <param name="stock"></param>
        /// <param name="EditionName"></param>
        /// <param name="checkid"></param>
        /// <returns></returns>
       public DataTable readPtypeListById(DbHelperSQL stock, string EditionName, string checkid)
       {


           StringBuilder strSql = new StringBuilder();

           if (!string.IsNullOrEmpty(checkid))
           {
               // checkid is a comma-separated list of id:flag items, for example "5:false,7:true".
               // Each item needs a colon, because parts[1] is read.
               string[] items = checkid.Split(',');

               string strWhere = string.Empty;
               // EditionName selects the lookup table by an exact, case-sensitive match on
               // "KindCode" or "TypeCode".
               switch (EditionName)
               {
                   case "KindCode":
                       foreach (string item in items)
                       {
                           string[] parts = item.Split(':');

                           // A flag of exactly "false" excludes that id, and any other flag
                           // requires it. "5:false,7:true" builds "and kindid != '5' and kindid =
                           // '7'".
                           if (parts[1] == "false")
                               strWhere += "and kindid != '" + SafeSql(parts[0]) + "' ";
                           else
                               strWhere += "and kindid = '" + SafeSql(parts[0]) + "'";
                       }
                       // TrimEnd removes the trailing space that a final "false" item leaves.
                       strWhere = strWhere.TrimEnd();

                       // strWhere filters the kind table inside the IN subquery, so it limits
                       // whose products are returned. IsCheck is 1 when the product's TypeID has a
                       // value and 0 when it is empty or null.
                       strSql.Append("select p.ID,K.KindCode as Code,K.KindName as Name,case when p.[TypeID] ='' or p.[TypeID] is null then 0 else 1 end as IsCheck from (select  * from ERP_T_Ptype pt WHERE PtypeIDInKind in(select ID from ERP_T_PtypeKind where IsStop=0"
                        + strWhere +"))p left join ERP_T_PtypeKind K on p.PtypeIDInKind=K.[ID]");

                       break;
                   case "TypeCode":
                       // Works like the KindCode case, but it goes through ERP_T_PtypeType using
                       // PtypeIDInType and filters on typeid.
                       foreach (string item in items)
                       {
                           string[] parts = item.Split(':');

                           if (parts[1] == "false")
                               strWhere += "and typeid != '" + SafeSql(parts[0]) + "' ";
                           else
                               strWhere += "and typeid = '" + SafeSql(parts[0]) + "'";
                       }
                       strWhere = strWhere.TrimEnd();
                       strSql.Append("select p.ID,K.TypeCode as Code,K.TypeName as Name,case when p.[TypeID] ='' or p.[TypeID] is null then 0 else 1 end as IsCheck from (select  * from ERP_T_Ptype pt WHERE PtypeIDInType in(select ID from ERP_T_PtypeType where IsStop=0"
                        +strWhere+"))p left join ERP_T_PtypeType K on p.PtypeIDInType=K.[ID]");
                       break;
               }
           }

          
           return stock.Query(strSql.ToString()).Tables[0];
       }

        /// <summary>
        /// 查询货品设置集合
        /// </summary>
        /// <returns></returns>
       public DataTable readPtypeSetListById(DbHelperSQL stock, string PtypeCode)
       {
           // Uses the same filter as GetPtypeListByCode without paging, so every active product
           // whose code contains PtypeCode is returned.
           string strSql = string.Format("select * from ERP_T_Ptype where  PtypeCode like '%{0}%' and IsStop = 0", SafeSql(PtypeCode));
           return stock.Query(strSql).Tables[0];
       }

        /// <summary>
        /// 查询货品设置详情
        /// </summary>
        /// <returns></returns>
       public DataTable readPtypeGroup(DbHelperSQL stock,string id)
       {
           // Only rows with status >= 0 can match. The id is compared as quoted text.
           string strSql = "select * from Belrator_PtypeGroup where status>=0 and id= '" + SafeSql(id) + "'";
           return stock.Query(strSql).Tables[0];
       }


       /// <summary>
       /// 验证PtypeCode 是否已经存在
       /// </summary>
       /// <param name="stock"></param>
       /// <param name="PtypeCode"></param>
       /// <param name="PtypeName"></param>
       /// <returns></returns>
       public bool InsertCheckPtypeCode(DbHelperSQL stock, string PtypeCode, string PtypeName)
       {
           // Returns false when an active group (status >= 0) already has both this code and this
           // name. A matching code with a different name still passes.
           string strSql = @"select * from Belrator_PtypeGroup where status >= 0 and  [GroupCode] = '" + SafeSql(PtypeCode) + "' and [GroupName] = '" + SafeSql(PtypeName) + "'";
           DataTable checkebill = stock.Query(strSql).Tables[0];
           if (checkebill.Rows.Count > 0)
               return false;
           else
               return true;
       }
       /// <summary>
       /// 验证PtypeCode 是否已经存在
       /// </summary>
       /// <param name="stock"></param>
       /// <param name="PtypeCode"></param>
       /// <param name="PtypeName"></param>
       /// <param name="id"></param>
       /// <returns></returns>
       public bool UpdateCheckPtypeCode(DbHelperSQL stock, string PtypeCode, string PtypeName, string id)
       {
           // Leaving out the group's own id lets an edited group keep its current code and name
           // without failing its own duplicate check.
           string strSql = @"select * from Belrator_PtypeGroup where status >= 0 and  [GroupCode] = '" + SafeSql(PtypeCode) + "' and [GroupName] = '" + SafeSql(PtypeName) + "' and id != '" + SafeSql(id) + "'";
           DataTable checkebill = stock.Query(strSql).Tables[0];
           if (checkebill.Rows.Count > 0)
               return false;
           else
               return true;
       }
        
        /// <summary>
        /// 获取全部货品分组
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public DataTable getAllPtypeGroup(DbHelperSQL stock)
        {
            // No status filter is applied here, unlike the other reads, so every group row is
            // returned, and "where 1=1" does not narrow it.
            string strSql = string.Format(@"select * from Belrator_PtypeGroup a where 1=1");
            return stock.Query(strSql).Tables[0];
        }
    }
}
