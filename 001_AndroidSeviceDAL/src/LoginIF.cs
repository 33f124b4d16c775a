/*
 * Login data access: finds the login type for a responsibility group category, checks a user name
 * and password against active users with role assignments, and changes a user's password after
 * matching the old one. Each method builds a SQL string with its text arguments passed through
 * EscapeSql, runs it on the DbHelperSQL instance given, and reads the first result table.
 */
using System.Data;

namespace AndroidSevice.DAL {
    public class LoginIF {
        #region 获取数据

        /// <summary>
        /// 获取职责组，参与分析，归档等
        /// </summary>
        /// <param name="stock">实例</param>
        /// <param name="TypeID">职责组类别</param>
        public string GetList(Maticsoft.DBUtility.DbHelperSQL stock, string TypeID) {
            string strSql = @"SELECT LOGINTYPE FROM LM_LOGIN2RESPONSIBLE WHERE (LZZID) in (
                              SELECT TOP 1 LZZID FROM LM_ZERENZU WHERE ISDEL=0 and LZZLB='" + EscapeSql(TypeID) + "')";

            DataTable Dt = new DataTable();

            Dt = stock.Query(strSql).Tables[0];
            // Only the first column of the first row is returned; if no row matches, Rows[0]
            // throws instead of returning a value.
            return Dt.Rows[0][0].ToString();
        }



        public bool GetLogin(Maticsoft.DBUtility.DbHelperSQL stock, string UserID, string PassWord) {
            bool Isbool = false;
            string strSql = null;
            Isbool = false;
            // The INTERSECT keeps the role ids held by the user found by name alone and by the
            // user found by name and password, so it is empty unless the password matches; the
            // outer query then returns every undeleted assignment row with those role ids.
            strSql = @"SELECT * FROM LM_YONGHUB2YUSEC where isdel=0 and YUSECID in( SELECT YUSECID FROM LM_YONGHUB2YUSEC WHERE (YONGHUID =(SELECT TOP 1 LYHID FROM CNLX_USER WHERE isdel=0 and Actstatus=1 and YONGHUMING = '" + EscapeSql(UserID) + @"'))
                                              INTERSECT SELECT YUSECID FROM LM_YONGHUB2YUSEC WHERE (YONGHUID =(SELECT TOP 1 LYHID FROM CNLX_USER WHERE isdel=0 and Actstatus=1 and YONGHUMING = '" + EscapeSql(UserID) + "' and YONGHUMIMA = '" + EscapeSql(PassWord) + @"')))";
            DataTable Dt = new DataTable();

            Dt = stock.Query(strSql).Tables[0];
            if (Dt.Rows.Count > 0) {
                Isbool = true;
            }
            return Isbool;
        }


        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="stock">实例</param>
        /// <param name="userid">用户ID</param>
        /// <param name="oldpwd">原密码</param>
        /// <param name="newpwd">新密码</param>
        public string UpdatePassword(Maticsoft.DBUtility.DbHelperSQL stock, string userid, string oldpwd, string newpwd) {

            string strSql;
            string Rmsg = "";

            strSql = "select  lyhid,yonghuming, yonghumima from cnlx_user where  isdel=0 and  lyhid='" + EscapeSql(userid) + "'";

            DataTable Dt = new DataTable();
            Dt = stock.Query(strSql).Tables[0];
            if (Dt.Rows.Count > 0) {
                // The stored password is compared in C# by exact, case-sensitive string equality
                // with the unescaped oldpwd, since this value is not put into SQL.
                if (Dt.Rows[0]["yonghumima"].ToString() == oldpwd) {

                    // The update also gives guidstr a fresh value from newid().
                    strSql = @"update cnlx_user set yonghumima='" + EscapeSql(newpwd) + @"',guidstr=newid()
                                                    where lyhid='" + EscapeSql(userid) + "'";

                    int ResultInt = stock.ExecuteSql(strSql);

                    if (ResultInt > 0) {
                        Rmsg = "修改成功";
                    } else {
                        Rmsg = "修改错误";
                    }


                } else {
                    Rmsg = "原始密码不相同";//原密码不一致
                }
            }

            // If no undeleted user has this id, the empty string is returned.
            return Rmsg;
        }
        #endregion

        private static string EscapeSql(string value) {
            if (value == null) {
                return value;
            }
            // Doubles each single quote, so O'Neil becomes O''Neil inside the quoted SQL literal;
            // null is returned unchanged.
            return value.Replace("'", "''");
        }
    }
}
