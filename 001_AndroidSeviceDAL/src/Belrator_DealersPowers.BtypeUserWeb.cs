/*
 * Builds and runs paged SQL queries that list an online edition's permission entries for a user,
 * and maps each row to a DealersPowers model. The method first builds a Parid filter from ParId.
 * It then picks per-edition values (the Ponlinetype code and the Psoftware list) and splits on the
 * user: the built-in "-2" id, a user whose stored Pusertype is "0", or any other user. Each path
 * runs a count query into recordCount and leaves a page query template in sql. That template is
 * filled with row bounds from pageSize and pIndex, then run and mapped.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 商户权限表数据访问层
    /// </summary>
    public partial class Belrator_DealersPowers
    {
        /// <summary>
        /// 在线用户角色的权限列表
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="EditionName">在线版本名称</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pIndex">当前页码</param>
        /// <param name="recordCount">记录总数</param>
        /// <param name="sqlWhere"></param>
        /// <param name="order"></param>
        /// <params name="ParId">父ID（该父ID查询子权限,无ID则查询根权限）</params>
        /// <param name="UserId">用户ID(该ID为数据库内置超级管理员ID时，权限显示所有)</param>
        /// <returns></returns>
        public System.Collections.Generic.List<AndroidSevice.Model.DealersPowers> GetDealersBtypeUserWeb(Maticsoft.DBUtility.DbHelperSQL stock, string EditionName, int pageSize, int pIndex, ref int recordCount, string sqlWhere, string order, string ParId, string UserId)
        {
            #region
            // strSql holds only the super-administrator count query. sql does two jobs: first it
            // holds the Parid filter fragment, then each branch replaces it with a full page query
            // that has that fragment appended at its end.
            string strSql = "";
            string sql = "";
            // These four values are set by the edition switch below and spliced as raw text into
            // every query. Pbutton and PparValue are set to empty strings in both edition cases.
            string Ponlinetype = "";
            string Psoftware = "";
            string Pbutton = "";
            string PparValue = "";
            DataTable dt = new DataTable();
            dt.Clear();
            ////是否有父ID
            if (ParId != "")
                sql = " and [Parid]='" + (ParId ?? "").Replace("'", "''") + "'";
            // A non-empty ParId selects one parent. A null ParId also takes the branch above,
            // because null != "" is true, and becomes " and [Parid]=''", which does not match NULL
            // rows. Only an exact empty string reaches the root filter chosen here.
            if (ParId == "")
            {
                // BELRATOR_ONLINE_BTYPE is grouped with the three online editions here, so its
                // root filter accepts only NULL or empty Parid. In the edition switch below it
                // falls to the default case. Every other name also accepts the fixed literal Parid
                // value in the default filter.
                switch (EditionName)
                {
                    case "BELRATOR_ONLINE_ACUPOINT":
                    case "BELRATOR_ONLINE_BREAST":
                    case "BELRATOR_ONLINE_FOOT":
                    case "BELRATOR_ONLINE_BTYPE":
                        sql = " and ([Parid] is null or [Parid]='')";
                        break;
                    default:
                        sql = " and ([Parid] is null or [Parid]='' or [Parid]='表内ID（通过该表查权限）')";
                        break;
                }
            }
            //当前版本
            switch (EditionName)
            {
                //按摩屋在线系统权限
                case "BELRATOR_ONLINE_ACUPOINT":
                case "BELRATOR_ONLINE_BREAST":
                case "BELRATOR_ONLINE_FOOT":
                    // Ponlinetype is compared as one string. For "4,8", a dealer matches when its
                    // Ponlinetype is exactly "4,8" or contains ",4,8," with commas on both sides.
                    // A value such as "4,8,9" therefore matches neither test.
                    Ponlinetype = "4,8";
                    // The same comma-separated text serves two purposes: it is passed to
                    // dbo.sp_split as a list of names, and it is spliced into select lists as
                    // column names.
                    Psoftware = "BELRATOR_ONLINE_ACUPOINT,BELRATOR_ONLINE_BREAST,BELRATOR_ONLINE_FOOT";
                    Pbutton = "";
                    PparValue = "";
                    //是否内置超级管理员
                    if (UserId == "-2")
                    {
                        // Counts DealersPowers rows whose dealer matches Ponlinetype, plus
                        // whatever sqlWhere adds. This count does not come from the page query, so
                        // recordCount need not equal the number of rows that page query can
                        // return.
                        strSql = "select count(*) from Garlevia_DealersPowers as a left join garlevia_dealers as b on a.dealerid=b.dealerid where (b.Ponlinetype='" + Ponlinetype + "' or b.Ponlinetype like '%," + Ponlinetype + ",%') " + sqlWhere + "";
                        dt = stock.Query(strSql).Tables[0];
                        // count(*) always yields one row. int.Parse reads its single cell, which
                        // is the first cell of the first row.
                        recordCount = int.Parse(dt.Rows[0][0].ToString());
                        // Keeps the lowest typeid per Pname from the split Psoftware list, limited
                        // to types linked through HS_GKSupplierInfo and Garlevia_OnlineParam to
                        // dealers of this Ponlinetype. The text has no {0} or {1} markers, so the
                        // later string.Format adds no page bounds here.
                        sql = "select " + Psoftware + ",dlogo,dispstyle as Psonnum,params as Ptypeid,des as Pcode,dname as PfullName,state as zt from ( select ROW_NUMBER() OVER (ORDER BY typeid asc) as ss,typeid,(case when (Pid is null or Pid='') then 0 else Pid end) as Parid,Pname as dispname,dispfile,dlogo,dispstyle from HS_GKSystemType where typeid in (select min(typeid) from HS_GKSystemType where Pname in (select di from dbo.sp_split('" + Psoftware + "',','))  group by Pname) and typeid in (select HsTypeid from HS_GKSupplierInfo where supplierID in(select  " + Psoftware + " from  Garlevia_OnlineParam where parvalue like '%" + Ponlinetype + "%' and groupid in (select groupID from Belrator_DealersPowers where dealerid in (select Dealerid from Garlevia_Dealers where (Ponlinetype='" + Ponlinetype + "' or Ponlinetype like '%," + Ponlinetype + ",%') " + sqlWhere + ")))))) as sam  " + sql + "";
                    }
                    else
                    {
                        //判断属性
                        string sqltoname = "select Pusertype from Garlevia_DealersUser where Userid='" + (UserId ?? "").Replace("'", "''") + "'";
                        // The user id has single quotes doubled before it is embedded. Only a
                        // returned "0" takes the next branch; any other result, including an empty
                        // one, falls to the plain-user branch.
                        string Pusertype = stock.sqltoname(sqltoname, 0);
                        //管理员
                        if (Pusertype == "0")
                        {
                            //是否有父ID
                            if (ParId == "-2")
                            {
                                // The format string contains no {0}, so the sql argument is not
                                // used. string.Format still parses the text, which means a brace
                                // inside sqlWhere is read as a format marker.
                                string strSqlTotal = string.Format("select count(*) from Garlevia_DealersPowers as a left join garlevia_dealers as b on a.dealerid=b.dealerid where (b.Ponlinetype='" + Ponlinetype + "' or b.Ponlinetype like '%," + Ponlinetype + ",%') " + sqlWhere + "", sql);
                                dt = stock.Query(strSqlTotal).Tables[0];
                                recordCount = int.Parse(dt.Rows[0][0].ToString());
                                // Numbers rows as ss using ROW_NUMBER() OVER (order), so order
                                // must be a complete ORDER BY clause. A Ptypeid of '98' survives
                                // only when the row's Ponlinetype (NULL read as 0) is 3. For
                                // example, id 98 with NULL Ponlinetype yields '0'. The {0}/{1}
                                // markers are filled at the end.
                                sql = @"select ss,Parid," + Psoftware + ",dlogo,Psonnum,case when Ptypeid='98' then (case when dbtype=3 then Ptypeid else '0' end) else Ptypeid end as Ptypeid,Pcode,dispname as PfullName,zt,dispfile,typeid as PbtypeId,dispstyle from  (select ROW_NUMBER() OVER ( " + order + " ) as ss , * from (select a.Groupid as Parid,dispname,typeid,dispstyle,typekind,dlogo," + Psoftware + ",dispfile,dispurl,'0' as Psonnum,id as Ptypeid," + Ponlinetype + " as Pcode,isnull(Ponlinetype,0) as dbtype," + Pbutton + " as PfullName," + PparValue + "  as zt from ( select id,(case when (Pid is null or Pid ='') then '0' else pid end) as Parid, (case when (typename is null or typename ='') then '' else typename end) as dispname,typeid,HsTypeid,dispstyle,typekind,dispfile,dispurl from HS_GKSystemType) as a   inner join (Select " + Psoftware + ",Groupid From Garlevia_OnlineParam Where (Parvalue like '%" + Ponlinetype + "%')and groupid in (select groupID from Belrator_DealersPowers where dealerid in (select Dealerid from Garlevia_Dealers where (Ponlinetype='" + Ponlinetype + "' or Ponlinetype like '%," + Ponlinetype + ",%') " + sqlWhere + ")))b on a.HsTypeid in (select HsTypeid from HS_GKSupplierInfo where (supplierID=" + Psoftware + "))) as sam      WHERE " + sqlWhere + ")as N  where (ss>{0} and ss<={1})" + sql + "";

                            }
                            //不是父ID
                            else
                            {
                                // This branch builds the same count text as the ParId "-2" branch.
                                string strSqlTotal = string.Format("select count(*) from Garlevia_DealersPowers as a left join garlevia_dealers as b on a.dealerid=b.dealerid where (b.Ponlinetype='" + Ponlinetype + "' or b.Ponlinetype like '%," + Ponlinetype + ",%') " + sqlWhere + "", sql);
                                dt = stock.Query(strSqlTotal).Tables[0];
                                recordCount = int.Parse(dt.Rows[0][0].ToString());
                                // This text matches the "-2" branch apart from whitespace, so
                                // ParId changes the result only through the Parid fragment
                                // appended at the end.
                                sql = @"select ss,Parid," + Psoftware + ",dlogo,Psonnum,case when Ptypeid='98' then (case when dbtype=3 then Ptypeid else '0' end) else Ptypeid end as Ptypeid,Pcode,dispname as PfullName,zt,dispfile,typeid as PbtypeId,dispstyle from  (select ROW_NUMBER() OVER ( " + order + " ) as ss , * from (select a.Groupid as Parid,dispname,typeid,dispstyle,typekind,dlogo," + Psoftware + ",dispfile,dispurl,'0' as Psonnum,id as Ptypeid," + Ponlinetype + " as Pcode,isnull(Ponlinetype,0) as dbtype," + Pbutton + " as PfullName," + PparValue + " as zt from ( select id,(case when (Pid is null or Pid ='') then '0' else pid end) as Parid,   (case when (typename is null or typename ='') then '' else typename end) as dispname    ,typeid,HsTypeid,dispstyle,typekind,dispfile,dispurl from HS_GKSystemType) as a   inner join (Select " + Psoftware + ",Groupid From Garlevia_OnlineParam Where (Parvalue like '%" + Ponlinetype + "%')and groupid in (select groupID from Belrator_DealersPowers where dealerid in (select Dealerid from Garlevia_Dealers where (Ponlinetype='" + Ponlinetype + "' or Ponlinetype like '%," + Ponlinetype + ",%') " + sqlWhere + ")))b on a.HsTypeid in (select HsTypeid from HS_GKSupplierInfo where (supplierID=" + Psoftware + "))) as sam  WHERE " + sqlWhere + ")as N  where (ss>{0} and ss<={1})" + sql + " ";
                            }

                        }
                        else
                        {
                            //用户
                            string strSqlTotal = string.Format("select count(*) from Garlevia_DealersPowers as a left join garlevia_dealers as b on a.dealerid=b.dealerid where (b.Ponlinetype='" + Ponlinetype + "' or b.Ponlinetype like '%," + Ponlinetype + ",%')" + sqlWhere + "", sql);
                            // A plain user gets the same count query as an administrator.
                            dt = stock.Query(strSqlTotal).Tables[0];
                            recordCount = int.Parse(dt.Rows[0][0].ToString());
                            // The same page query as the administrator branches: a non-"0"
                            // Pusertype does not narrow the rows any further.
                            sql = @"select ss,Parid," + Psoftware + ",dlogo,Psonnum,case when Ptypeid='98' then (case when dbtype=3 then Ptypeid else '0' end) else Ptypeid end as Ptypeid,Pcode,dispname as PfullName,zt,dispfile,typeid as PbtypeId,dispstyle from  (select ROW_NUMBER() OVER ( " + order + " ) as ss , * from (select a.Groupid as Parid,dispname,typeid,dispstyle,typekind,dlogo," + Psoftware + ",dispfile,dispurl,'0' as Psonnum,id as Ptypeid," + Ponlinetype + " as Pcode,isnull(Ponlinetype,0) as dbtype," + Pbutton + " as PfullName," + PparValue + " as zt from ( select id,(case when (Pid is null or Pid ='') then '0' else pid end) as Parid,   (case when (typename is null or typename ='') then '' else typename end) as dispname    ,typeid,HsTypeid,dispstyle,typekind,dispfile,dispurl from HS_GKSystemType) as a   inner join (Select " + Psoftware + ",Groupid From Garlevia_OnlineParam Where (Parvalue like '%" + Ponlinetype + "%')and groupid in (select groupID from Belrator_DealersPowers where dealerid in (select Dealerid from Garlevia_Dealers where (Ponlinetype='" + Ponlinetype + "' or Ponlinetype like '%," + Ponlinetype + ",%') " + sqlWhere + ")))b on a.HsTypeid in (select HsTypeid from HS_GKSupplierInfo where (supplierID=" + Psoftware + "))) as sam  WHERE " + sqlWhere + ")as N  where (ss>{0} and ss<={1})" + sql + "";
                        }
                    }
                    // Leaves sql holding the template that the shared paging code after the switch
                    // will fill and run.
                    break;
                default:
                    // Any EditionName not listed above lands here, including null and
                    // BELRATOR_ONLINE_BTYPE. With "3", a dealer matches when its Ponlinetype is
                    // exactly "3" or contains ",3,". For example, "1,3,5" matches while "3,5" does
                    // not.
                    Ponlinetype = "3";
                    // Here the list has one name, so sp_split receives one item and the select
                    // lists name a single column.
                    Psoftware = "BELRATOR_ONLINE_BTYPE";
                    Pbutton = "";
                    PparValue = "";
                    //是否内置超级管理员
                    if (UserId == "-2")
                    {
                        // Same count shape as the super-administrator case above, using the
                        // default values.
                        strSql = "select count(*) from Garlevia_DealersPowers as a left join garlevia_dealers as b on a.dealerid=b.dealerid where (b.Ponlinetype='" + Ponlinetype + "' or b.Ponlinetype like '%," + Ponlinetype + ",%') " + sqlWhere + "";
                        dt = stock.Query(strSql).Tables[0];
                        recordCount = int.Parse(dt.Rows[0][0].ToString());
                        // Same lowest-typeid-per-Pname query as the first case, and likewise
                        // without page markers.
                        sql = "select " + Psoftware + ",dlogo ,dispstyle as Psonnum,params as Ptypeid,des as Pcode,dname as PfullName,state as zt from ( select ROW_NUMBER() OVER (ORDER BY typeid asc) as ss,typeid,(case when (Pid is null or Pid='') then 0 else Pid end) as Parid,Pname as dispname,dispfile,dlogo,dispstyle from HS_GKSystemType where typeid in (select min(typeid) from HS_GKSystemType where Pname in (select di from dbo.sp_split('" + Psoftware + "',','))  group by Pname) and typeid in (select HsTypeid from HS_GKSupplierInfo where supplierID in(select  " + Psoftware + " from  Garlevia_OnlineParam where parvalue like '%" + Ponlinetype + "%' and groupid in (select groupID from Belrator_DealersPowers where dealerid in (select Dealerid from Garlevia_Dealers where (Ponlinetype='" + Ponlinetype + "' or Ponlinetype like '%," + Ponlinetype + ",%') " + sqlWhere + ")))))) as sam  " + sql + "";

                    }
                    else
                    {
                        //判断属性
                        string sqltoname = "select Pusertype from Garlevia_DealersUser where Userid='" + (UserId ?? "").Replace("'", "''") + "'";
                        // Same lookup as in the first case. Its result decides between the
                        // administrator branch and the plain-user branch.
                        string Pusertype = stock.sqltoname(sqltoname, 0);
                        //管理员
                        if (Pusertype == "0")
                        {
                            //是否有父ID
                            if (ParId == "-2")
                            {
                                // As above, the format string has no items, so the sql argument is
                                // ignored.
                                string strSqlTotal = string.Format("select count(*) from Garlevia_DealersPowers as a left join garlevia_dealers as b on a.dealerid=b.dealerid where (b.Ponlinetype='" + Ponlinetype + "' or b.Ponlinetype like '%," + Ponlinetype + ",%') " + sqlWhere + "", sql);
                                dt = stock.Query(strSqlTotal).Tables[0];
                                recordCount = int.Parse(dt.Rows[0][0].ToString());
                                // The page query for the default values; the layout and the
                                // Ptypeid '98' rule are the same as in the first case.
                                sql = @"select ss,Parid," + Psoftware + ",dlogo,Psonnum,case when Ptypeid='98' then (case when dbtype=3 then Ptypeid else '0' end) else Ptypeid end as Ptypeid,Pcode,dispname as PfullName,zt,dispfile,typeid as PbtypeId,dispstyle from ( select ROW_NUMBER() OVER ( " + order + " ) as ss , * from (select a.Groupid as Parid,dispname,typeid,dispstyle,typekind,dlogo," + Psoftware + ",dispfile,dispurl,'0' as Psonnum,id as Ptypeid," + Ponlinetype + " as Pcode,isnull(Ponlinetype,0)  as dbtype," + Pbutton + " as PfullName," + PparValue + " as zt from ( select id,(case when (Pid is null or Pid ='') then '0' else pid end) as Parid,  (case when (typename is null or typename ='') then '' else typename end) as dispname ,typeid,HsTypeid,dispstyle,typekind,dispfile,dispurl from HS_GKSystemType) as a   inner join (Select " + Psoftware + ",Groupid From Garlevia_OnlineParam Where (Parvalue like '%" + Ponlinetype + "%')and groupid in (select groupID from Belrator_DealersPowers where dealerid in (select Dealerid from Garlevia_Dealers where (Ponlinetype='" + Ponlinetype + "' or Ponlinetype like '%," + Ponlinetype + ",%') " + sqlWhere + ")))b on a.HsTypeid in (select HsTypeid from HS_GKSupplierInfo where (supplierID="+Psoftware+"))) as sam WHERE " + sqlWhere + ")as N  where (ss>{0} and ss<={1})" + sql + "";
                            }
                            //不是父ID
                            else
                            {
                                // Identical count text to the "-2" branch.
                                string strSqlTotal = string.Format("select count(*) from Garlevia_DealersPowers as a left join garlevia_dealers as b on a.dealerid=b.dealerid where (b.Ponlinetype='" + Ponlinetype + "' or b.Ponlinetype like '%," + Ponlinetype + ",%') " + sqlWhere + "", sql);
                                dt = stock.Query(strSqlTotal).Tables[0];
                                recordCount = int.Parse(dt.Rows[0][0].ToString());
                                // Matches the "-2" branch apart from whitespace.
                                sql = @"select ss,Parid," + Psoftware + ",dlogo,Psonnum,case when Ptypeid='98' then (case when dbtype=3 then Ptypeid else '0' end) else Ptypeid end as Ptypeid,Pcode,dispname as PfullName,zt,dispfile,typeid as PbtypeId,dispstyle from   (select ROW_NUMBER() OVER ( " + order + " ) as ss , * from (select a.Groupid as Parid,dispname,typeid,dispstyle,typekind,dlogo," + Psoftware + ",dispfile,dispurl,'0' as Psonnum,id as Ptypeid," + Ponlinetype + " as Pcode,isnull(Ponlinetype,0) as dbtype," + Pbutton + " as PfullName," + PparValue + " as zt from ( select id,(case when (Pid is null or Pid ='') then '0' else pid end) as Parid,  (case when (typename is null or typename ='') then '' else typename end) as dispname ,typeid,HsTypeid,dispstyle,typekind,dispfile,dispurl from HS_GKSystemType) as a   inner join (Select " + Psoftware + ",Groupid From Garlevia_OnlineParam Where (Parvalue like '%" + Ponlinetype + "%')and groupid in (select groupID from Belrator_DealersPowers where dealerid in (select Dealerid from Garlevia_Dealers where (Ponlinetype='" + Ponlinetype + "' or Ponlinetype like '%," + Ponlinetype + ",%') " + sqlWhere + ")))b on a.HsTypeid in (select HsTypeid from HS_GKSupplierInfo where (supplierID=" + Psoftware + "))) as sam WHERE " + sqlWhere + ")as N  where (ss>{0} and ss<={1})" + sql + "";
                            }
                        }
                        else
                        {
                            //用户
                            string strSqlTotal = string.Format("select count(*) from Garlevia_DealersPowers as a left join garlevia_dealers as b on a.dealerid=b.dealerid where (b.Ponlinetype='" + Ponlinetype + "' or b.Ponlinetype like '%," + Ponlinetype + ",%') " + sqlWhere + "", sql);
                            // The plain-user count is the same as the administrator count.
                            dt = stock.Query(strSqlTotal).Tables[0];
                            recordCount = int.Parse(dt.Rows[0][0].ToString());
                            // Same page template again, filled with the default values.
                            sql = @"select ss,Parid,"+Psoftware+",dlogo,Psonnum,case when Ptypeid='98' then (case when dbtype=3 then Ptypeid else '0' end) else Ptypeid end as Ptypeid,Pcode,dispname as PfullName,zt,dispfile,typeid as PbtypeId,dispstyle from (select ROW_NUMBER() OVER ( "+order+" ) as ss ,* from (select a.Groupid as Parid,dispname,typeid,dispstyle,typekind,dlogo,"+Psoftware+",dispfile,dispurl,'0' as Psonnum,id as Ptypeid,"+Ponlinetype+" as Pcode,isnull(Ponlinetype,0) as dbtype,"+Pbutton+" as PfullName,"+PparValue+" as zt from ( select id,(case when (Pid is null or Pid ='') then '0' else pid end) as Parid,  (case when (typename is null or typename ='') then '' else typename end) as dispname   ,typeid,HsTypeid,dispstyle,typekind,dispfile,dispurl from HS_GKSystemType) as a   inner join (Select "+Psoftware+",Groupid From Garlevia_OnlineParam Where (Parvalue like '%"+Ponlinetype+"%')and groupid in (select groupID from Belrator_DealersPowers where dealerid in (select Dealerid from Garlevia_Dealers where (Ponlinetype='" + Ponlinetype + "' or Ponlinetype like '%," + Ponlinetype + ",%') "+sqlWhere+")))b on a.HsTypeid in (select HsTypeid from HS_GKSupplierInfo where (supplierID="+Psoftware+"))) as sam WHERE "+sqlWhere+")as N  where (ss>{0} and ss<={1})" + sql + "";

                        }
                    }
                    // After either case, sql holds a template, and recordCount has already been
                    // set by that case's count query.
                    break;
            }

            //拼接sql
            string p_viewsql = string.Empty;
            // The whole query is used as a format template, so braces anywhere in sqlWhere or
            // order also count as markers. With pageSize 10 and pIndex 3, the bounds are 20 and
            // 30, so ss runs 21 to 30. With pIndex 1 the page is rows 1 to pageSize. With pIndex 0
            // the window is empty.
            p_viewsql = string.Format(sql, pageSize * (pIndex - 1), pageSize * (pIndex));
            // The first table of the result supplies the rows; recordCount is not updated from it.
            dt = stock.Query(p_viewsql).Tables[0];
            System.Collections.Generic.List<AndroidSevice.Model.DealersPowers> list = new System.Collections.Generic.List<AndroidSevice.Model.DealersPowers>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                AndroidSevice.Model.DealersPowers model = new AndroidSevice.Model.DealersPowers();
                // Each column is read by name and converted with ToString. DBNull becomes an empty
                // string, but a column missing from the result throws.
                model.Parid = dt.Rows[i]["Parid"].ToString();
                model.Psonnum = dt.Rows[i]["Psonnum"].ToString();
                // Pusercode takes the dlogo column, not a user code column.
                model.Pusercode = dt.Rows[i]["dlogo"].ToString();
                model.Ptypeid = dt.Rows[i]["Ptypeid"].ToString();
                model.Pcode = dt.Rows[i]["Pcode"].ToString();
                model.PfullName = dt.Rows[i]["PfullName"].ToString();
                // zt maps to a display label: "0" gives 在线 (online), "1" gives 离线 (offline), and
                // any other value, including an empty one, gives an empty string.
                if (dt.Rows[i]["zt"].ToString() == "0")
                    model.PZT = "在线";
                else if (dt.Rows[i]["zt"].ToString() == "1")
                    model.PZT = "离线";
                else
                    model.PZT = "";
                list.Add(model);
            }
            // If the page has no rows, the list comes back empty. Even then, recordCount may be
            // non-zero, because it comes from the separate count query.
            return list;
            #endregion
        }
    }
}
