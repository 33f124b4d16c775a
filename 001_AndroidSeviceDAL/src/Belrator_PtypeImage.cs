/*
 * Stores seal images in Belrator_PtypeImage, one for each product type (Ptypeid) and count
 * (NubCount), and picks rows by their xiWa value. The lookups return at most one row: the one
 * whose xiWa equals a maximum taken over rows whose NubCount is not '10'. A row that UpdateSealnub
 * moves to NubCount '10' therefore drops out of those lookups. AddSeal and UpdateSeal pass the
 * image bytes to the helper's Write, and their SQL refers to them as @imageData. All other text
 * values are quoted through SafeSql.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
using System.Text.RegularExpressions;//正则表达式
using System.Web.UI;
using System.Web;
using System.Security.Cryptography;
using System.Web.Security;
using BaseHash;
using Microsoft.SqlServer.Server;
using Newtonsoft.Json;
using System.Data.SQLite;
using AndroidSevice.Common;
using AndroidSevice.Model;
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 商品类型印章图片
		/// </summary>
    public class Belrator_PtypeImage
    {
        private static string SafeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public System.Data.DataTable GetList(Maticsoft.DBUtility.DbHelperSQL stock, string ptypeid)
        {
            DataTable k = new DataTable();
            string where = "";
            // A blank ptypeid searches all types; otherwise the maximum xiWa is taken within that
            // one type. A null ptypeid throws on ToString.
            if (ptypeid.ToString().Trim() != "")
            {
                where = " and ptypeid='" + SafeSql(ptypeid) + "' "; 

            }
            // Several rows can share the maximum xiWa, so top 1 keeps a single one of them.
            string sql = @"select top 1 xiWa, Num ,Ptypeid from Belrator_PtypeImage where xiWa in(select max(xiWa) as xiwa from Belrator_PtypeImage where NubCount!='10' " + where + ")";
            k = stock.Query(sql).Tables[0];
            return k;
        }


        public System.Data.DataTable CYGetList(Maticsoft.DBUtility.DbHelperSQL stock, string xiwamaxtime)
        {
            DataTable k = new DataTable();
            string where = "";//不限制类型 总过期时间点
            if (xiwamaxtime.ToString().Trim() != "")
            {
                where = " and xiWa<='" + SafeSql(xiwamaxtime) + "' ";

            }
            // A row comes back only when a single xiWa value meets two conditions. It must be the
            // largest among rows whose NubCount is neither '10' nor '1', and not above xiwamaxtime
            // when that is given. It must also be the smallest among rows whose NubCount is none
            // of '10' and '1' to '5'. When those two values differ, the table comes back empty.
            string sql = @"select top 1 xiWa, Num from Belrator_PtypeImage where xiWa in(select max(xiWa) as xiwa from Belrator_PtypeImage where NubCount!='10' " + where + " and NubCount!='1'  " + @") and xiWa in(select min(xiWa) as xiwa from Belrator_PtypeImage where NubCount!='10' " + @" and NubCount!='1' and NubCount!='2' and NubCount!='3' and NubCount!='4' and NubCount!='5' )";
            k = stock.Query(sql).Tables[0];
            return k;
        }



        /// <summary>
        /// 根据商品类型和数量查询印章
        /// </summary>
        public System.Data.DataTable GetList(Maticsoft.DBUtility.DbHelperSQL stock,string numcount, string ptypeid)
        {
            DataTable k = new DataTable();
            string where = "";
            // numcount filters only when ptypeid is non-blank; with a blank ptypeid, both
            // arguments are ignored.
            if (ptypeid.ToString().Trim() != "")
            {
                where = " and ptypeid='" + SafeSql(ptypeid) + "' and NubCount='" + SafeSql(numcount) + "' ";

            }
            string sql = @"select top 1 xiWa, Num ,Ptypeid from Belrator_PtypeImage where xiWa in(select max(xiWa) as xiwa from Belrator_PtypeImage where NubCount!='10' " + where + ")";
            k = stock.Query(sql).Tables[0];
            return k;
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        public int AddSeal(Maticsoft.DBUtility.DbHelperSQL stock, string ptypeid,string nub, byte[] imageBytes)
        {
            string strSql = "";
            int dd = 0;
            strSql = string.Format(@"insert Belrator_PtypeImage (Ptypeid,NubCount,Image) values ('" + SafeSql(ptypeid) + "','" + SafeSql(nub) + "', @imageData) ", new object[] { });
            // The image bytes go to stock.Write alongside SQL that names them @imageData, and
            // whatever Write returns is passed back.
            dd = stock.Write(strSql, imageBytes);
            return dd;
        }
        /// <summary>
        /// 更新某个数字的图片
        /// </summary>
        public int UpdateSeal(Maticsoft.DBUtility.DbHelperSQL stock,string ptypeid, string nub, byte[] imageBytes)
        {
            string strSql = "";
            int dd = 0;
            strSql = string.Format(@"update  Belrator_PtypeImage set Image=@imageData where  PtypeId='" + SafeSql(ptypeid) + "' and NubCount='" + SafeSql(nub) + "'", new object[] { });
            dd = stock.Write(strSql, imageBytes);
            return dd;
        }

        /// <summary>
        /// 根据ptypeid更改NubCount也就是变为废印章
        /// 并返回受影响行数。
        /// </summary>
        public int UpdateSealnub(Maticsoft.DBUtility.DbHelperSQL stock, string ptypeid, string nubcount, string nub)
        {
            string strSql = "";
            int cc = 0;
            // Every row of this type that currently has count nub is rewritten to nubcount. The
            // method returns the number of rows changed, or 0 when none matched.
            strSql = string.Format(@"update  Belrator_PtypeImage set NubCount='" + SafeSql(nubcount) + "' where  PtypeId='" + SafeSql(ptypeid) + "' and NubCount='"+SafeSql(nub)+"'", new object[] { });
            cc = stock.ExecuteSql(strSql);
            return cc;
        }


        /// <summary>
        /// 判断计算后的结果是否有印章存在
        /// ptypeid数量
        /// </summary>
        public bool IfExists(Maticsoft.DBUtility.DbHelperSQL stock,string ptypeid,string NubCount)
        {
            bool k = false;
            string sql = @"select *from  Belrator_PtypeImage where PtypeId='" + SafeSql(ptypeid) + "' and NubCount='"+SafeSql(NubCount)+"'";
            var dt = stock.Query(sql).Tables[0];
            // Returns true when at least one row matches both the type and the count.
            if (dt.Rows.Count > 0)
                k = true;
            else
                k = false;
            return k;
        }
    }
}
