/*
 * Copies each row of a DataTable into database tables through the DbHelperSQL it is given. For
 * each row it may write a Belrator_stock row, chosen by edition name, and it always writes a
 * Belrator_btype row. When the row's etypeid has a parent prefix, it can also write link rows in
 * Belrator_Ralmevel_btype. InsertStrsql drives this row by row, calling GetBtypeZT to find parent
 * records and GetIfRalmevelBtype to look for an existing link. Every statement is built by string
 * concatenation, with quoted text values having their single quotes doubled, and is sent as its
 * own call.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
    public partial class Belrator_btypelode
    {

        /// <summary>
        /// Executes the statements for every row and returns only the text of the last link insert
        /// built for the final row, or an empty string when dt is empty or that row built no link
        /// insert. dt must carry every column read below, or the DataRow indexer throws.
        /// </summary>
        public string InsertStrsql(DbHelperSQL stock,string editionname,DataTable dt) {
            StringBuilder strSql = new StringBuilder();

            for (int i = 0; i < dt.Rows.Count; i++)
            {

                // Reset on each row so that a result left over from an earlier row can never
                // trigger this row's update.
                DataTable dtif = new DataTable();
                strSql = new StringBuilder();
                // editionname is the same for every row, so all rows take the same branch. The
                // branches differ only in the second-to-last literal: 1 for the
                // 财富1/服务商/国际注册A-B/标准商 group and the 财富3/国际注册C group, 0 for the rest. An unlisted
                // or null name falls to default and leaves strSql empty, so no stock insert is
                // made.
                switch (editionname)
                { 
                    case "财富1":
                    case "VIP财富1":
                    case "超级经销商":
                    case "VIP超级经销商":
                    case "服务商":
                    case "绿色公司":
                    case "VIP服务商":
                    case "VIP绿色公司":
                    case "VIP财富2":
                    case "财富2":
                    case "国际注册A":
                    case "VIP国际注册A":
                    case "国际注册B":
                    case "VIP国际注册B": 
                    case "VIP标准商":
                    case "标准商":
                      strSql.Append("insert into Belrator_stock(");
                      strSql.Append("Selfid,createtime,etypeid,btypeid,stocknum,canitin,usenum,starttime,endtime,isnotice,noticenum,noticeless,noticeby,isstop,apitoken)");
                      strSql.Append(" values (");
                      // stocknumbak goes in unquoted and unescaped, so it must be numeric text.
                      // initime and uptime are quoted with quotes doubled, so O'Neil is written as
                      // 'O''Neil'.
                      strSql.Append("'" + dt.Rows[i]["etypeid"].ToString().Replace("'", "''") + "',getdate()," + dt.Rows[i]["stocknumbak"].ToString() + ",0,0,0,'" + dt.Rows[i]["initime"].ToString().Replace("'", "''") + "','" + dt.Rows[i]["uptime"].ToString().Replace("'", "''") + "',0,0,0,0,1,newid())");
                      break;
                    case "资讯会员":
                    case "VIP资讯会员":
                    case "渠道代理":
                    case "VIP渠道代理":
                        strSql.Append("insert into Belrator_stock(");
                        strSql.Append("Selfid,createtime,etypeid,btypeid,stocknum,canitin,usenum,starttime,endtime,isnotice,noticenum,noticeless,noticeby,isstop,apitoken)");
                        strSql.Append(" values (");
                        strSql.Append("'" + dt.Rows[i]["etypeid"].ToString().Replace("'", "''") + "',getdate()," + dt.Rows[i]["stocknumbak"].ToString() + ",0,0,0,'" + dt.Rows[i]["initime"].ToString().Replace("'", "''") + "','" + dt.Rows[i]["uptime"].ToString().Replace("'", "''") + "',0,0,0,0,0,newid())");
                        break;
                    case "财富3":
                    case "VIP财富3":
                    case "国际注册C":
                    case "VIP国际注册C":
                        strSql.Append("insert into Belrator_stock(");
                        strSql.Append("Selfid,createtime,etypeid,btypeid,stocknum,canitin,usenum,starttime,endtime,isnotice,noticenum,noticeless,noticeby,isstop,apitoken)");
                        strSql.Append(" values (");
                        strSql.Append("'" + dt.Rows[i]["etypeid"].ToString().Replace("'", "''") + "',getdate()," + dt.Rows[i]["stocknumbak"].ToString() + ",0,0,0,'" + dt.Rows[i]["initime"].ToString().Replace("'", "''") + "','" + dt.Rows[i]["uptime"].ToString().Replace("'", "''") + "',0,0,0,0,1,newid())");
                        break;
                   case "旅游会员":
                   case "VIP旅游会员":
                        strSql.Append("insert into Belrator_stock(");
                        strSql.Append("Selfid,createtime,etypeid,btypeid,stocknum,canitin,usenum,starttime,endtime,isnotice,noticenum,noticeless,noticeby,isstop,apitoken)");
                        strSql.Append(" values (");
                        strSql.Append("'" + dt.Rows[i]["etypeid"].ToString().Replace("'", "''") + "',getdate()," + dt.Rows[i]["stocknumbak"].ToString() + ",0,0,0,'" + dt.Rows[i]["initime"].ToString().Replace("'", "''") + "','" + dt.Rows[i]["uptime"].ToString().Replace("'", "''") + "',0,0,0,0,0,newid())");
                        break;
                    case "终端店铺VIP":
                    case "终端店铺":
                        strSql.Append("insert into Belrator_stock(");
                        strSql.Append("Selfid,createtime,etypeid,btypeid,stocknum,canitin,usenum,starttime,endtime,isnotice,noticenum,noticeless,noticeby,isstop,apitoken)");
                        strSql.Append(" values (");
                        strSql.Append("'" + dt.Rows[i]["etypeid"].ToString().Replace("'", "''") + "',getdate()," + dt.Rows[i]["stocknumbak"].ToString() + ",0,0,0,'" + dt.Rows[i]["initime"].ToString().Replace("'", "''") + "','" + dt.Rows[i]["uptime"].ToString().Replace("'", "''") + "',0,0,0,0,0,newid())");
                        break;
                    case "注册会员":
                        strSql.Append("insert into Belrator_stock(");
                        strSql.Append("Selfid,createtime,etypeid,btypeid,stocknum,canitin,usenum,starttime,endtime,isnotice,noticenum,noticeless,noticeby,isstop,apitoken)");
                        strSql.Append(" values (");
                        strSql.Append("'" + dt.Rows[i]["etypeid"].ToString().Replace("'", "''") + "',getdate()," + dt.Rows[i]["stocknumbak"].ToString() + ",0,0,0,'" + dt.Rows[i]["initime"].ToString().Replace("'", "''") + "','" + dt.Rows[i]["uptime"].ToString().Replace("'", "''") + "',0,0,0,0,0,newid())");
                        break;
                    default:
                        break;
                }
                // Runs only when a branch above built an insert. The statement goes through Query
                // rather than ExecuteSql, and the rows of its first result table, if any, decide
                // whether the update below runs.
                if (strSql.Length > 0)
                {
                    DataSet dsif = stock.Query(strSql.ToString());
                    if (dsif.Tables.Count > 0)
                        dtif = dsif.Tables[0];
                }
                if (dtif.Rows.Count > 0)
                {
                    strSql = new StringBuilder();
                    // Sets etypeid to the row's etypeid on the Belrator_btype record whose Selfid
                    // equals that same value.
                    strSql.Append(" update Belrator_btype set etypeid='" + dt.Rows[i]["etypeid"].ToString().Replace("'", "''") + "' where Selfid='" + dt.Rows[i]["etypeid"].ToString().Replace("'", "''")  + "' ");
                    stock.ExecuteSql(strSql.ToString());
                }
                strSql = new StringBuilder();
                strSql.Append("");
                strSql.Append(" insert into Belrator_btype(");
                // Both the column list and the value list are assembled from string arrays. Slots
                // left unset stay null, and string.Concat treats them as empty, so the trailing
                // nulls add nothing.
                string[] parts = new string[9];
                parts[0] = "Selfid,hyid,pid,createtime,levelid,cometype,ismoney,iswinxin,iswinxinby";
                // The text of editiontype, logo and setname, and below that appimg, commentnum and
                // cardname, is placed into the column list unescaped, directly after the fixed
                // names.
                parts[1] = dt.Rows[i]["editiontype"].ToString();
                parts[2] = ",";
                parts[3] = dt.Rows[i]["logo"].ToString();
                parts[4] = ",";
                parts[5] = dt.Rows[i]["setname"].ToString();
                parts[6] = ")";
                strSql.Append(string.Concat(parts));
                parts = new string[9];
                parts[0] = "Selfid,btypeid,recode,appimg,";
                parts[1] = dt.Rows[i]["appimg"].ToString();
                parts[2] = ",";
                parts[3] = dt.Rows[i]["commentnum"].ToString();
                parts[4] = ",";
                parts[5] = dt.Rows[i]["cardname"].ToString();
                parts[6] = ") values ('";
                // A freshly generated Guid becomes the first quoted value.
                parts[7] = Guid.NewGuid().ToString();
                parts[8] = "',";
                strSql.Append(string.Concat(parts));
                parts = new string[14];
                parts[0] = "'" + dt.Rows[i]["editiontype"].ToString().Replace("'", "''");
                parts[1] = "','";
                parts[2] = dt.Rows[i]["logo"].ToString().Replace("'", "''");
                parts[3] = "',getdate(),";
                // levelid and cometype are written unquoted, so they must be non-empty numeric
                // text for the statement to parse.
                parts[4] = dt.Rows[i]["levelid"].ToString();
                parts[5] = ",";
                parts[6] = dt.Rows[i]["cometype"].ToString();
                parts[7] = ",'";
                parts[8] = dt.Rows[i]["setname"].ToString().Replace("'", "''");
                parts[9] = "','";
                parts[10] = dt.Rows[i]["appimg"].ToString().Replace("'", "''");
                parts[11] = "','";
                parts[12] = dt.Rows[i]["commentnum"].ToString().Replace("'", "''");
                parts[13] = "','";
                strSql.Append(string.Concat(parts));
                parts = new string[10];
                parts[0] = dt.Rows[i]["etypeid"].ToString().Replace("'", "''");
                parts[1] = "','";
                parts[2] = dt.Rows[i]["cardname"].ToString().Replace("'", "''");
                parts[3] = "',";
                // interests, interestsby and richang are also unquoted, like levelid, and the
                // closing quote and parenthesis follow richang.
                parts[4] = dt.Rows[i]["interests"].ToString();
                parts[5] = ",";
                parts[6] = dt.Rows[i]["interestsby"].ToString();
                parts[7] = ",";
                parts[8] = dt.Rows[i]["richang"].ToString();
                parts[9] = "') \n";
                strSql.Append(string.Concat(parts));
                strSql.Append("\n");
                // Runs the Belrator_btype insert. strSql is then reset, so the returned text can
                // only come from link inserts.
                stock.ExecuteSql(strSql.ToString());
                strSql=new StringBuilder();
                // A parent code exists only when etypeid is longer than five characters, and it is
                // formed by dropping the last five. For example, 0001200034 gives 00012. Codes of
                // five characters or fewer skip link creation.
                if (dt.Rows[i]["etypeid"].ToString().Length > 5)
                {
                      DataTable dthy=GetBtypeZT(stock,dt.Rows[i]["etypeid"].ToString().Substring(0,dt.Rows[i]["etypeid"].ToString().Length-5));
                      if (dthy.Rows.Count > 0)
                      {
                          for (int j = 0; j < dthy.Rows.Count; j++)
                          {
                              // Only parent records whose iscomefrom text is exactly "1" get a
                              // link. Any other value is skipped, including DBNull, which prints
                              // as empty.
                              if (dthy.Rows[j]["iscomefrom"].ToString() == "1")
                              {
                                  // Looks for a votype 3 link between this parent's Selfid and the
                                  // new etypeid. Both branches below write the same votype 1 row,
                                  // so the lookup does not change what is inserted.
                                  DataTable dtbuiif = GetIfRalmevelBtype(stock, dthy.Rows[j]["Selfid"].ToString(), dt.Rows[i]["etypeid"].ToString());
                                  if (dtbuiif.Rows.Count <= 0)
                                  {
                                      strSql = new StringBuilder();
                                      strSql.Append(" insert into Belrator_Ralmevel_btype(");
                                      strSql.Append("Selfid,etypeid,votype,usenum,createtime");
                                      strSql.Append(") values (");
                                      strSql.Append("'" + dthy.Rows[j]["Selfid"].ToString().Replace("'", "''") + "','" + dt.Rows[i]["etypeid"].ToString().Replace("'", "''") + "',1,0,getdate())");
                                      stock.ExecuteSql(strSql.ToString());
                                  }
                                  else
                                  {
                                      strSql = new StringBuilder();
                                      strSql.Append(" insert into Belrator_Ralmevel_btype(");
                                      strSql.Append("Selfid,etypeid,votype,usenum,createtime");
                                      strSql.Append(") values (");
                                      strSql.Append("'" + dthy.Rows[j]["Selfid"].ToString().Replace("'", "''") + "','" + dt.Rows[i]["etypeid"].ToString().Replace("'", "''") + "',1,0,getdate())");
                                      stock.ExecuteSql(strSql.ToString());
                                  }

                              }

                          }
                      }
                }
            }


            // strSql was last reset after the Belrator_btype insert, so this holds the final row's
            // last link insert, or is empty.
            return strSql.ToString();
        }



        /// <summary>
        /// Fetches the votype 3 rows of Belrator_Ralmevel_btype whose etypeid and btypeid equal the
        /// two arguments, matching a null argument as an empty string. It reads Tables[0] directly,
        /// so it relies on Query returning at least one table.
        /// </summary>
        public DataTable GetIfRalmevelBtype(DbHelperSQL stock, string etypeid, string Btypeid)
        {
            DataTable dt = new DataTable();

            string strSql = "select * from Belrator_Ralmevel_btype where etypeid='" + (etypeid ?? "").Replace("'", "''") + "' and votype=3 and btypeid='" + (Btypeid ?? "").Replace("'", "''") + "'";
            return stock.Query(strSql.ToString()).Tables[0];

        }

        /// <summary>
        /// Lists the Belrator_btype rows whose etypeid is the given parent code and whose isWorN is
        /// 1, searching a null code as an empty string. InsertStrsql reads Selfid and iscomefrom
        /// from the result.
        /// </summary>
        public DataTable GetBtypeZT(DbHelperSQL stock, string ptypeid)
        {
            DataTable dt = new DataTable();

            string strSql = "select * from Belrator_btype where etypeid='" + (ptypeid ?? "").Replace("'", "''") + "' and isWorN=1";
            return stock.Query(strSql.ToString()).Tables[0];


        }
    }
}
