/*
 * Reads the user list from the Shop_User table through a DbHelperSQL instance that the caller
 * passes in. GetUserList uses a switch to turn an edition code into a query string. It then passes
 * that string and a new DataTable to the helper's sql_table method and returns its result
 * unchanged. The class keeps no fields, so each call stands alone.
 */
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using Maticsoft.DBUtility;
using AndroidSevice.Common;
using AndroidSevice.Model;
using System.Data.Common;


namespace AndroidSevice.DAL
{
    public partial class Belrator_User
    {
        /// <summary>
        /// EditionType is compared as an exact string, so a value with spaces, leading zeros or a
        /// null falls to the default branch instead of throwing.
        /// </summary>
        public DataTable GetUserList(DbHelperSQL stock,string EditionType)
        {
            // Starts empty and is overwritten by whichever branch the switch takes.
            string sql=@"";		
            // A fresh table is made on each call, so two calls never share one table.
            DataTable dt=new DataTable();
            dt.Clear();
			
            // The 1211–1246, 1247–1248, 1315, 1314 and 1552–1555 groups all assign the same query
            // text, so every listed code yields the same columns; editing one group's query splits
            // that group's output from the rest.
            switch(EditionType)
            {
                // Codes 1211 through 1246, 36 values in all, fall through to one shared
                // assignment.
                case  "1211":
                case  "1212":
                case  "1213":
                case  "1214":
                case  "1215":
                case  "1216":
                case  "1217":
                case  "1218":
                case  "1219":
                case  "1220":
                case  "1221":
                case  "1222":
                case  "1223":
                case  "1224":
                case  "1225":
                case  "1226":
                case  "1227":
                case  "1228":
                case  "1229":
                case  "1230":
                case  "1231":
                case  "1232":
                case  "1233":
                case  "1234":
                case  "1235":
                case  "1236":
                case  "1237":
                case  "1238":
                case  "1239":
                case  "1240":
                case  "1241":
                case  "1242":
                case  "1243":
                case  "1244":
                case  "1245":
                case  "1246":
                    // Each column is wrapped in ISNULL(..., '') so SQL NULLs come back as empty
                    // strings, and ExtensionInfoB is renamed ProductType, which readers of the
                    // table must use. WHERE 1=1 filters nothing, so a table of 500 users gives 500
                    // rows here.
                    sql=@"	SELECT
				isnull(YxCaiHangYe,'') as YxCaiHangYe,isnull(YxCompanyMinCheng,'') as YxCompanyMinCheng,isnull(LxRenXingBie,'') as LxRenXingBie
				,isnull(LxRenXingMing,'') as LxRenXingMing,isnull(LxRenJiaoCheng,'') as LxRenJiaoCheng
				,isnull(ZhuYingChanPinType,'') as ZhuYingChanPinType ,isnull(CyName,'') as CyName,isnull(CyBaoGouLeiXing,'') as CyBaoGouLeiXing
				,isnull(CyShiFouXuYaoSheBei,'') as CyShiFouXuYaoSheBei,isnull(CyShiFouHeZuo,'') as CyShiFouHeZuo
				,isnull(CyHeZuoFangShi,'') as CyHeZuoFangShi , isnull(ExtensionInfoB,'') as ProductType
				 from [Shop_User] where 1=1";
                    break;
                // Only 1247 and 1248 share this branch, and its query text matches the one above.
                case  "1247":
                case  "1248":
                    sql=@"	SELECT
				isnull(YxCaiHangYe,'') as YxCaiHangYe,isnull(YxCompanyMinCheng,'') as YxCompanyMinCheng,isnull(LxRenXingBie,'') as LxRenXingBie
				,isnull(LxRenXingMing,'') as LxRenXingMing,isnull(LxRenJiaoCheng,'') as LxRenJiaoCheng
				,isnull(ZhuYingChanPinType,'') as ZhuYingChanPinType ,isnull(CyName,'') as CyName,isnull(CyBaoGouLeiXing,'') as CyBaoGouLeiXing
				,isnull(CyShiFouXuYaoSheBei,'') as CyShiFouXuYaoSheBei,isnull(CyShiFouHeZuo,'') as CyShiFouHeZuo
				,isnull(CyHeZuoFangShi,'') as CyHeZuoFangShi , isnull(ExtensionInfoB,'') as ProductType
				 from [Shop_User] where 1=1";
                    break;
                // 1315 and 1314 each have their own branch; the order of case labels has no effect
                // on which one matches.
                case  "1315":
                    sql=@"	SELECT
				isnull(YxCaiHangYe,'') as YxCaiHangYe,isnull(YxCompanyMinCheng,'') as YxCompanyMinCheng,isnull(LxRenXingBie,'') as LxRenXingBie
				,isnull(LxRenXingMing,'') as LxRenXingMing,isnull(LxRenJiaoCheng,'') as LxRenJiaoCheng
				,isnull(ZhuYingChanPinType,'') as ZhuYingChanPinType ,isnull(CyName,'') as CyName,isnull(CyBaoGouLeiXing,'') as CyBaoGouLeiXing
				,isnull(CyShiFouXuYaoSheBei,'') as CyShiFouXuYaoSheBei,isnull(CyShiFouHeZuo,'') as CyShiFouHeZuo
				,isnull(CyHeZuoFangShi,'') as CyHeZuoFangShi , isnull(ExtensionInfoB,'') as ProductType
				 from [Shop_User] where 1=1";
                    break;
                case  "1314":
                    sql=@"	SELECT
				isnull(YxCaiHangYe,'') as YxCaiHangYe,isnull(YxCompanyMinCheng,'') as YxCompanyMinCheng,isnull(LxRenXingBie,'') as LxRenXingBie
				,isnull(LxRenXingMing,'') as LxRenXingMing,isnull(LxRenJiaoCheng,'') as LxRenJiaoCheng
				,isnull(ZhuYingChanPinType,'') as ZhuYingChanPinType ,isnull(CyName,'') as CyName,isnull(CyBaoGouLeiXing,'') as CyBaoGouLeiXing
				,isnull(CyShiFouXuYaoSheBei,'') as CyShiFouXuYaoSheBei,isnull(CyShiFouHeZuo,'') as CyShiFouHeZuo
				,isnull(CyHeZuoFangShi,'') as CyHeZuoFangShi , isnull(ExtensionInfoB,'') as ProductType
				 from [Shop_User] where 1=1";
                    break;
                // 1552 to 1555 form the last group before default.
                case  "1552":
                case  "1553":
                case  "1554":
                case  "1555":
                    sql=@"	SELECT
				isnull(YxCaiHangYe,'') as YxCaiHangYe,isnull(YxCompanyMinCheng,'') as YxCompanyMinCheng,isnull(LxRenXingBie,'') as LxRenXingBie
				,isnull(LxRenXingMing,'') as LxRenXingMing,isnull(LxRenJiaoCheng,'') as LxRenJiaoCheng
				,isnull(ZhuYingChanPinType,'') as ZhuYingChanPinType ,isnull(CyName,'') as CyName,isnull(CyBaoGouLeiXing,'') as CyBaoGouLeiXing
				,isnull(CyShiFouXuYaoSheBei,'') as CyShiFouXuYaoSheBei,isnull(CyShiFouHeZuo,'') as CyShiFouHeZuo
				,isnull(CyHeZuoFangShi,'') as CyHeZuoFangShi , isnull(ExtensionInfoB,'') as ProductType
				 from [Shop_User] where 1=1";
                    break;
                // Any other code, null included, leaves sql empty, and the call below is still
                // made.
                default:
                    sql=@"";
                    break;
            }
            
            // The chosen query and the new table go to sql_table, and its return value goes
            // straight back to the caller with no check here on the query text.
            return stock.sql_table(sql, dt);
        }
        	
	}
}
