/*
 * Builds a paged SQL query over t_Powers for the employee list under one parent node, runs it
 * through stock and maps each row into a Powers model. The parent filter comes first: either the
 * given ParId or the top level. The user then picks the query shape. "admin" sees every row. For
 * other users, a lookup result chooses one of three visibility queries. Paging pairs TOP pageSize
 * with a NOT IN over the first pageSize*(pIndex-1) IDs, so pIndex counts from 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web.Caching;

namespace AndroidSevice.DAL
{
  public partial class Belrator_Powers
    {
      /// <summary>
      /// 获取一级分类员工（分页）
      /// </summary>
      /// <param name="stock"></param>
      /// <param name="EditionName"></param>
      /// <param name="pageSize"></param>
      /// <param name="pIndex"></param>
      /// <param name="recordCount"></param>
      /// <param name="ParId"></param>
      /// <param name="UserId"></param>
      /// <param name="ZT"></param>
      /// <returns></returns>
      public List<AndroidSevice.Model.Powers> GetAllEmployee(Maticsoft.DBUtility.DbHelperSQL stock, string EditionName, int pageSize, int pIndex, ref int recordCount, string ParId, string UserId, string ZT)
      {
          // sql1 to sql4 are the pieces joined into the final SELECT, and temp collects the parent
          // filter that goes onto both the outer query and its skip subquery.
          string sql1 = "", sql2 = "", sql3 = "", sql4 = "", temp = string.Empty;

          DataTable dt = new DataTable();
          string sql = "";

          // UserId is placed inside quoted SQL literals below, so its single quotes are doubled. A
          // null UserId stays null and never equals "admin".
          if (UserId != null)
              UserId = UserId.Replace("'", "''");

          // A ParId such as 12 becomes AND Parid='12'. An empty or null ParId selects top-level
          // rows with Parid is null.
          if (!string.IsNullOrEmpty(ParId))
              temp = string.Format(@" AND  Parid='{0}' ", ParId.Replace("'", "''"));
          else
              temp = " AND  Parid is null";

          //获取字符串
          switch (EditionName)
          {
          // These edition names and the default branch, which also receives a null EditionName,
          // mirror each other step for step.
          case "精美金扩展版全能版":
          case "精美金扩展版移动版":
          case "精美金扩展版BT版":
          case "精美金扩展版配货版":
          case "精美金扩展版智能版":
          case "精美金扩展版分之店专业版":
          case "精美金扩展版智能版+BT":
          case "精美金扩展版智能版+移动版":
          case "精美金扩展版全能版+配货":
          case "精美金扩展版专卖版":
          case "精美金扩展版专卖版+配货":
          case "精美金扩展版金牌零售版":
          case "精美金扩展版金牌零售版+智能":
          case "精美金扩展版金牌零售版+BT":
          case "精美金扩展版金牌零售版+移动":
          case "精美金扩展版金牌零售版+配货":
          case "精美金扩展版倍斯特专版":
          case "精美金扩展版倍斯特专版+智能":
          case "精美金扩展版倍斯特专版+BT":
          case "精美金扩展版倍斯特专版+移动":
          case "精美金扩展版倍斯特专版+配货":
          case "精美金扩展版保税区":
          case "精美金扩展版佳翔金品":
              // Only top-level lists also require interrelation>0. With a ParId, the parent filter
              // alone applies.
              if(string.IsNullOrEmpty(ParId))
                  temp += " AND interrelation>0";
              // sql1 is the TOP clause for one page, sql3 the table, and sql4 a condition that is
              // always true, so every following filter can start with AND.
              sql1 = " Top " + pageSize;
              sql2 = "  ";
              sql3 = " t_Powers ";
              sql4 = " 1=1 ";
              if (UserId == "admin")// 如果是超级管理员密码则拥有所有权限，数据条数也是所有的员工
              {
                  // With pageSize 20 and pIndex 3, the subquery takes TOP 40 IDs matching temp,
                  // and the outer query returns the next 20 rows. With pIndex 1 it is TOP 0, so
                  // nothing is skipped.
                  sql = "SELECT" + sql1 + sql2 + " * FROM " + sql3 + " WHERE " + sql4 + "AND pid not in (SELECT  Top " + (pageSize * (pIndex - 1)) + " ID FROM " + sql3 + " WHERE " + sql4 + "" + temp + "" + ")" + "" + temp + "";
              }
              else//否则只拥有自己可视账户拥有权限的str信息
              {
                  // Finds the user's own t_Powers row, joined to its parent row and to t_users
                  // through pid. uid falls back to 4 when no t_users row matches.
                  string s2 = "select p.userId, case when u.id is null then 4 else u.id end as uid from t_Powers f left join t_Powers p on p.pid = f.id left join t_users u on p.pId = u.pid where p.userId = '" + UserId + "'";
                  // The string returned here is compared against "1" and "3" to pick a visibility
                  // rule. Any other value goes to the last branch.
                  string users2 = stock.sqltoname(s2, 0);
                  if (users2 == "1")// 店员
                  {
                      // Keeps only pids of rows whose userId is this user, and skips earlier pages
                      // with the same TOP-based NOT IN used for admin.
                      sql = "SELECT" + sql1 + sql2 + " * FROM " + sql3 + " WHERE " + sql4 + "AND pid in (select p.pid from t_Powers u left join t_Powers p on p.pid = u.id where p.userId = '" + UserId + "') AND pid not in (SELECT  Top " + (pageSize * (pIndex - 1)) + " p.pid FROM " + sql3 + " WHERE " + sql4 + "" + temp + ")" + "" + temp + "";
                  }
                  else if (users2 == "3")
                  {
                      // Keeps only the ids of child rows whose parent row is owned by this user
                      // through f.UserId.
                      sql = "SELECT" + sql1 + sql2 + " * FROM " + sql3 + " WHERE " + sql4 + "AND pid in (select p.id from t_Powers f left join t_Powers p on f.id = p.pid where f.UserId = '" + UserId + "') AND pid not in (SELECT  Top " + (pageSize * (pIndex - 1)) + " p.id FROM " + sql3 + " WHERE " + sql4 + "" + temp + ")" + "" + temp + "";
                  }
                  else//私有 UserId=pid  
                  {
                      // Counts ids from both sides of the parent/child join where the parent or
                      // the child belongs to the user. AND binds tighter than OR, so shownum>0
                      // constrains only the p.userId alternative in each half.
                      string cmd = "select COUNT(*) from t_Powers where id in("+
                                    "SELECT distinct p.id           FROM t_Powers f "+
                                    "left join t_Powers p on f.id=p.pid  where f.userId ='"+UserId+"' or p.userId = '"+UserId+"'" +
                                    " and p.shownum>0"+
                                    "union SELECT distinct f.id           FROM t_Powers f left join t_Powers p on f.id=p.pid where f.userId ='"+UserId+"' or p.userId = '"+UserId+"'"+
                                     "and p.shownum>0 " +
                                    " )"; //不出现分配权限的信息
                      // recordCount is assigned only on this path. The admin, "1" and "3" paths
                      // return the value the caller passed in. int.Parse reads the single COUNT
                      // cell.
                      recordCount = int.Parse(stock.Query(cmd).Tables[0].Rows[0][0].ToString());
                      // Uses the same id union as the count. Earlier pages are removed by taking
                      // TOP pageSize*(pIndex-1) ids from that union again, and the parent filter
                      // is applied last to the outer query.
                      sql = "SELECT" + sql1 + sql2 + " * FROM " + sql3 + " WHERE " + sql4 + "AND pid in(SELECT distinct p.id           FROM t_Powers f"+
                                    " left join t_Powers p on f.id=p.pid  where f.userId ='"+UserId+"' or p.userId = '"+UserId+"'" + 
                                    " and p.shownum>0"+
                        " union SELECT distinct f.id           FROM t_Powers f left join t_Powers p on f.id=p.pid where f.userId ='"+UserId+"' or p.userId = '"+UserId+"'"+
                                     "and p.shownum>0" +
                                    " )" +
                                    " AND  pid not in (SELECT Top " + (pageSize * (pIndex - 1)) + "  id from (SELECT distinct pid           FROM t_Powers f"+
                                    " left join t_Powers p on f.id=p.pid  where f.userId ='"+UserId+"' or p.userId = '"+UserId+"'" +
                                    " and p.shownum>0" + 
                       " union SELECT distinct f.id           FROM t_Powers f left join t_Powers p on f.id=p.pid where f.userId ='"+UserId+"' or p.userId = '"+UserId+"'"+
                                    " and p.shownum>0 " +
                                    " ))" +
                                     temp + "";
                                        
                  }

              }
              break;
          // The default case rebuilds the same admin, "1", "3" and fallback queries for every
          // other EditionName.
          default:
              if (string.IsNullOrEmpty(ParId))
                  temp += " AND interrelation>0";
              sql1 = " Top " + pageSize;
              sql2 = "  ";
              sql3 = " t_Powers ";
              sql4 = " 1=1 ";
              if (UserId == "admin")// 如果是超级管理员密码则拥有所有权限，数据条数也是所有的员工
              {
                  sql = "SELECT" + sql1 + sql2 + " * FROM " + sql3 + " WHERE " + sql4 + "AND pid not in (SELECT  Top " + (pageSize * (pIndex - 1)) + " ID FROM " + sql3 + " WHERE " + sql4 + "" + temp + "" + ")" + "" + temp + "";
              }
              else//否则只拥有自己可视账户拥有权限的str信息
              {
                  string s2 = "select p.userId, case when u.id is null then 4 else u.id end as uid from t_Powers f left join t_Powers p on p.pid = f.id left join t_users u on p.pId = u.pid where p.userId = '" + UserId + "'";
                  string users2 = stock.sqltoname(s2, 0);
                  if (users2 == "1")// 店员
                  {
                      sql = "SELECT" + sql1 + sql2 + " * FROM " + sql3 + " WHERE " + sql4 + "AND pid in (select p.pid from t_Powers u left join t_Powers p on p.pid = u.id where p.userId = '" + UserId + "') AND pid not in (SELECT  Top " + (pageSize * (pIndex - 1)) + " p.pid FROM " + sql3 + " WHERE " + sql4 + "" + temp + ")" + "" + temp + "";
                  }
                  else if (users2 == "3")
                  {
                      sql = "SELECT" + sql1 + sql2 + " * FROM " + sql3 + " WHERE " + sql4 + "AND pid in (select p.id from t_Powers f left join t_Powers p on f.id = p.pid where f.UserId = '" + UserId + "') AND pid not in (SELECT  Top " + (pageSize * (pIndex - 1)) + " p.id FROM " + sql3 + " WHERE " + sql4 + "" + temp + ")" + "" + temp + "";
                  }
                  else//私有 UserId=pid  
                  {
                      // The count matches the edition branch above, and its result is again the
                      // only write to recordCount.
                      string cmd = "select COUNT(*) from t_Powers where id in(SELECT distinct p.id           FROM t_Powers f left join t_Powers p on f.id=p.pid  where f.userId ='" + UserId + "' or p.userId = '" + UserId + "'" +
                                    " and p.shownum>0" +
                         " union SELECT distinct f.id           FROM t_Powers f left join t_Powers p on f.id=p.pid where f.userId ='" + UserId + "' or p.userId = '" + UserId + "'"
                                    + "and p.shownum>0" + " )"; //不出现分配权限的信息
                      recordCount = int.Parse(stock.Query(cmd).Tables[0].Rows[0][0].ToString());
                      sql = "SELECT" + sql1 + sql2 + " * FROM " + sql3 + " WHERE " + sql4 + "AND pid in(SELECT distinct p.id           FROM t_Powers f left join t_Powers p on f.id=p.pid  where f.userId ='" + UserId + "' or p.userId = '" + UserId + "'" +
                                   " and p.shownum>0" +
                      " union SELECT distinct f.id           FROM t_Powers f left join t_Powers p on f.id=p.pid where f.userId ='" + UserId + "' or p.userId = '" + UserId + "'"
                                   + "and p.shownum>0" + " ) AND  pid not in (SELECT Top " + (pageSize * (pIndex - 1)) + "  id from (SELECT distinct pid           FROM t_Powers f left join t_Powers p on f.id=p.pid  where f.userId ='" + UserId + "' or p.userId = '" + UserId + "'" +
                                   " and p.shownum>0"
                                   + " union SELECT distinct f.id           FROM t_Powers f left join t_Powers p on f.id=p.pid where f.userId ='" + UserId + "' or p.userId = '" + UserId + "'"
                                   + "and p.shownum>0)" + ") " + temp + "";
                  }
              }
              break;
          }

          // Every branch has set sql by this point. The first result table holds the rows of the
          // requested page.
          dt = stock.Query(sql).Tables[0];
          List<AndroidSevice.Model.Powers> listmodel = new List<Model.Powers>();

          for (int i = 0; i < dt.Rows.Count; i++)
          {
              AndroidSevice.Model.Powers model = new Model.Powers();
              // Pid feeds both Psonnum and Pcode. Each value goes through ToString, so a DBNull
              // column becomes an empty string.
              model.Parid = dt.Rows[i]["parId"].ToString();
              model.Psonnum = dt.Rows[i]["Pid"].ToString();
              model.Pusercode = dt.Rows[i]["userID"].ToString();
              model.Ptypeid = dt.Rows[i]["type"].ToString();
              model.Pcode = dt.Rows[i]["Pid"].ToString();
              model.PfullName = dt.Rows[i]["name"].ToString();
              // Zt values "1" and "2" map to two fixed hall labels. Any other value, including an
              // empty string from DBNull, leaves PZT empty.
              if (dt.Rows[i]["Zt"].ToString() == "1")
                  model.PZT = "第一营业厅";
              else if (dt.Rows[i]["Zt"].ToString() == "2")
                  model.PZT = "第二营业厅";
              else
                  model.PZT = "";
              listmodel.Add(model);
          }

          // A page with no matching rows returns an empty list rather than null.
          return listmodel;

      }
    }
}
