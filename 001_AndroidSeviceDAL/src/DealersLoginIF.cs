/*
 * Checks dealer credentials, reads one setting value and changes a password in Edition_UserInfo,
 * quoting each argument with EscapeSql before it goes into the SQL text. Each method runs its
 * query through the DbHelperSQL it is given and reads the first table of the result.
 */
using System;
using System.Data.SqlClient;
using System.Data;

using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{   
    /// <summary>
    ///经销商登录接口
    /// </summary>
    public class DealersLoginIF
    {
        public string GetList(DbHelperSQL stock,string TypeID)
        {
            string sql = "SELECT [ItemsContent] FROM [Loca_EditionTypeItemsSeting] WHERE ItemsID = '" +
                EscapeSql(TypeID) + "'";
            DataTable ds=new DataTable();
            ds=stock.Query(sql).Tables[0];

            // Only the first column of the first row is returned; if no row matches ItemsID,
            // Rows[0] throws rather than returning an empty string.
            return ds.Rows[0][0].ToString();
        }

        /// <summary>
        /// 验证登录
        /// </summary>
        /// <returns><c>true</c>, if login was gotten, <c>false</c> otherwise.</returns>
        /// <param name="UserID">User ID.</param>
        /// <param name="PassWord">Password.</param>
        public bool GetLogin(DbHelperSQL stock,string UserID , string PassWord)
        {
            bool b = false;
            
            // A row comes back only when the user exists, also appears in Edition_RoleUserInfo,
            // and has a UserKey equal to the given password as the database compares text.
            string sql = "SELECT [UserID],[UserName] FROM [Edition_UserInfo] WHERE UserID = '" + EscapeSql(UserID)
                + "' AND UserID IN (SELECT UserID FROM [Edition_RoleUserInfo] WHERE UserID = '" + EscapeSql(UserID) + "')" +
                " AND UserKey = '"+EscapeSql(PassWord)+"'";

            DataTable dt = new DataTable();
            dt = stock.Query(sql).Tables[0];
            if (dt.Rows.Count > 0)
                b = true;

            return b;
        }

        public string UpdatePassword(DbHelperSQL stock,string userid,string oldpwd,string newpwd)
        {
            string str = "";
            string sql = "select UserName, UserKey from Edition_UserInfo Where UserID='" + EscapeSql(userid) + "'";
            DataTable dt = stock.Query(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // The old password is compared in C# with an exact, case-sensitive string match,
                // so it needs no escaping here; an unknown user skips every branch and gets an
                // empty string back.
                if (dt.Rows[0]["UserKey"].ToString() == oldpwd)
                {
                    sql = "update Edition_UserInfo set UserKey='" + EscapeSql(newpwd) + "' Where UserID='" + EscapeSql(userid) + "'";
                    int result = stock.ExecuteSql(sql);
                    if (result > 0)
                        str = "密码修改成功";
                    else
                        str = "密码修改失败";
                }
                else
                    str = "旧密码不匹配";
            }
            return str;
        }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
