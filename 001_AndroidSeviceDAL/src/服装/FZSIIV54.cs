/*
 * Builds a local SQLite store from a SQL Server source and maps a few fields into lookup rows. The
 * first method recreates a two-row price-type table and the department view. The second copies
 * category and customer rows into BaseData and then calls a named routine through the helper. The
 * third runs a fixed sequence of server queries and hands each result to SQLiteFill.SQLiteDataFill
 * with a target name. Every method is static and shares no state, and each one returns false at
 * the first checked step that fails.
 */
using System;
using System.Text;
namespace AndroidSevice.DAL.服装
{
	public class FZSIIV54
	{
		public FZSIIV54()
		{}
		#region  BasicMethod

		#region SQLite 建表数据插入

		/// <summary>
		/// 做一些字段的类型映射
		/// </summary>
		/// <param name="stock"></param>
		/// <returns></returns>
		public static bool Belrator_PriceType_FZSIIV54(Maticsoft.DBUtility.DbHelperSQL stock)
		{
			// Stays false throughout, so every early exit reports failure and only the final line
			// returns true.
			bool returns = false;
			int excute = -1;
			System.Text.StringBuilder strSql = new System.Text.StringBuilder();
			
			//销售/零售 所有价格字段类型及名称转换
			strSql.Append("DROP TABLE IF EXISTS [T_PriceType];");
			// The table is dropped just before this, so each run starts with an empty table and
			// the two rows below are not added twice.
			strSql.Append("CREATE TABLE [T_PriceType] (");
			strSql.Append("      [IID] INTEGER,");
			strSql.Append("      [CCoding] CHAR(4)");
			strSql.Append(");");
			// Only a negative result from ExecuteSql counts as failure; zero or a positive count
			// lets the method go on.
			excute = stock.ExecuteSql(strSql.ToString());
			if (excute < 0) 
			{
				return returns;	
			}				
			
			// Setting Length to zero clears the builder so it can be reused for the next
			// statement.
			strSql.Length = 0;
			// A multi-row VALUES list, so this single statement inserts IID 1 and IID 2.
			strSql.Append("insert into [T_PriceType] ([IID],[CCoding]) values (1,'价格0')");
			strSql.Append(",(2,'价格1');");
			excute = stock.ExecuteSql(strSql.ToString());
			if (excute < 0) 
			{
				return returns;	
			}

			strSql.Length = 0;
			// The view is dropped first because CREATE VIEW fails when a view with that name
			// already exists.
			strSql.Append("DROP VIEW IF EXISTS [V_B_Department];");
			excute = stock.ExecuteSql(strSql.ToString());
			if (excute < 0) 
			{
				return returns;	
			}

			strSql = new System.Text.StringBuilder();
			strSql.Append("");
			strSql.Append("");
			strSql.Append("");
			stock.ExecuteSql(strSql.ToString());
			
			strSql.Length = 0;
			// Restricts categories to the edition code returned by the V_Base_Edition subquery.
			strSql.Append("CREATE VIEW [V_B_Department] AS ");
			strSql.Append("SELECT CargoClass_Code , CargoClass_Name as CargoClass_Name  ");
			strSql.Append("FROM VIK_CargoClass WHERE (CargoClass_EditionCode = (SELECT ");
			strSql.Append(" EditionCode FROM V_Base_Edition))");
			excute = stock.ExecuteSql(strSql.ToString());
			if (excute < 0) 
			{
				return returns;	
			}

			strSql.Length = 0;
			strSql.Append("");
			strSql.Append("");
			excute = stock.ExecuteSql(strSql.ToString());
			if (excute < 0) 
			{
				return returns;	
			}
			
			return true;
		}

		/// <summary>
		/// 做一些基础数据的配置
		/// </summary>
		/// <param name="stock"></param>
		/// <returns></returns>
        public static bool Belrator_BasicInfoData_FZSIIV54(Maticsoft.DBUtility.DbHelperSQL stock, int PriceSaleType)
		{
			// Checked after each of the first two inserts; the third insert's result is not
			// checked.
			int excute = -1;
			bool sqliteReturns = false;
			System.Text.StringBuilder strSql = new System.Text.StringBuilder();
			// Type 1 rows copy each category of the current edition. StrEx1 holds today's date as
			// yyyy-MM-dd text and LastTime is left null.
			strSql.Append("insert into BaseData (ID,[Type],Code,Name,StrEx1,LastTime,EditionCode) SELECT ");
			strSql.Append("CargoClass_ID ,1 , CargoClass_Code , CargoClass_Name  ,'" + DateTime.Now.ToString("yyyy-MM-dd") + "'");
			strSql.Append(" , null   , 'TinySmallBalance'  ");
			strSql.Append("FROM VIK_CargoClass WHERE (CargoClass_EditionCode = (SELECT ");
			strSql.Append(" EditionCode FROM V_Base_Edition))");
			excute = stock.ExecuteSql(strSql.ToString());
			if (excute < 0) return sqliteReturns;

			strSql.Length = 0;
			strSql.Append("insert into BaseData (ID,[Type],Code,Name,StrEx1,LastTime,EditionCode) SELECT ");
			// Type 2 rows join code and order code with ||. For example, code A1 with order code
			// 03 becomes Code A103 and Name Shirt-03. In SQLite, a null order code makes both
			// joined values null.
			strSql.Append("CargoClass_ID ,2 , CargoClass_Code || CargoClass_OrderCode , CargoClass_Name || '-' || CargoClass_OrderCode  ,'" + DateTime.Now.ToString("yyyy-MM-dd") + "'");
			strSql.Append(" , null   , 'TinySmallBalance'  ");
			strSql.Append("FROM VIK_CargoClass WHERE (CargoClass_EditionCode = (SELECT ");
			strSql.Append(" EditionCode FROM V_Base_Edition))");
			excute = stock.ExecuteSql(strSql.ToString());
			if (excute < 0) return sqliteReturns;
			
			strSql.Length = 0;
			// Type 4 rows copy the customers of the current edition. The method goes on to the
			// routine call whatever this insert returns.
			strSql.Append("insert into BaseData (ID,[Type],Code,Name,StrEx1,LastTime,EditionCode) SELECT Customer_ID as ID, 4 as [Type], Customer_Code as Code, Customer_Name as Name, '" + DateTime.Now.ToString("yyyy-MM-dd") + "' as StrEx1 , null , 'TinySmallBalance' FROM VIK_Customer where Customer_EditionCode=(SELECT EditionCode FROM V_Base_Edition)");
			stock.ExecuteSql(strSql.ToString());
			
			// The result depends only on this named routine; when it reports false, the method
			// returns false even though the inserts above have already run.
			if (!stock.sql_table_run("BaseData_Execute_Pos_ForSqlite_FZSIIV54")) return sqliteReturns;
			
			return true;
		}

		#endregion
        #endregion

        #region 545定制接口
        /// <summary>
        /// 从SQLSERVER的视图把数据读取到SQLite中,这个是针对545点击底部更新的时候读取的视图
        /// </summary>
        /// <param name="stock">基础的连接对象</param>
        /// <param name="connectstr">SqliteDB连接</param>
        /// <returns></returns>
        public static bool SQLServerReadToSQLite_FZSIIV54(Maticsoft.DBUtility.DbHelperSQL stock, 
            bool[] BasicInfoType, string connectstr, string EditionName)
        {
			// isSuccess holds the result of the latest fill; the method returns as soon as a fill
			// reports false.
			string sql = ""; bool isSuccess = false;

			// These queries use SQL Server syntax (TOP, with(nolock)). TOP 1 means only one
			// edition code is used even if the view returns several.
			sql = @"Select " +
							"E_VIK_PD_UpLoadStockDetailDate_ID,Cu_ID,ca_ID,Ocr_Id,iBarCodeAccessFlag,hyir_id," +
							"SubParam,Bar_Code,PD_StockQuantity," +
							"PD_StockQuantity1,PD_StockQuantity2,PD_StockQuantity3," +
							"PD_StockQuantity4,PD_StockQuantity5,PD_StockQuantity6" +
					" from VIK_PD_UpLoadStockDetail with(nolock) where Edition_CODE=(Select top 1 EditionCode from V_Base_Edition)";
			// Fills run in order, so a failure leaves the earlier targets filled and skips every
			// later query.
			if (!(isSuccess = SQLiteFill.SQLiteDataFill(stock, sql, "SqliteDB.VIK_PD_UpLoadStockDetail", connectstr, EditionName))) return false;

			//添加的时候，添加颜色config,颜色id需要重建			
			sql = @"SELECT " +
									"E_BL_WT_PD_HyirCfg_ID,hyir_id," +
									"HyLB_Code,Hyir_Code,Hyir_Name" +
							" From VIK_WT_PD_HyirCfg with(nolock)" +
			" where Edition_Code=(Select top 1 EditionCode from V_Base_Edition)";
			if (!(isSuccess = SQLiteFill.SQLiteDataFill(stock, sql, "SqliteDB.VIK_WT_PD_HyirCfg", connectstr, EditionName))) return false;

			//添加的时候，添加尺码config,码ID需要重建  
			sql = @"SELECT " +
									"E_BL_WT_PD_CmCfg_ID,ca_ID,Cm_Code,Cm_Name,Cm_IntName" +
							" From VIK_WT_PD_CmCfg	with(nolock)" +
			" where Edition_Code=(Select top 1 EditionCode from V_Base_Edition)";

			if (!(isSuccess = SQLiteFill.SQLiteDataFill(stock, sql, "SqliteDB.VIK_WT_PD_CmCfg", connectstr, EditionName))) return false;

			//添加的时候，添加机构Config,机构id需要重建
            //构信息(仓库)
            sql = @"Select " +
								  "WareHouse_OperateType,WareHouse_ID,-1 as Ocr_Id ," +
								  "WareHouse_Code ,WareHouse_Name from WareHouse_Basic" +
						" where  WareHouse_BankType<>3";
			// Warehouses are not filtered by edition; they exclude bank type 3, and Ocr_Id is
			// fixed at -1 for every row.
			if (!(isSuccess = SQLiteFill.SQLiteDataFill(stock, sql, "SqliteDB.WareHouse_Basic", connectstr, EditionName))) return false;
            
            //VIK_WT_Ta_Organse
			sql = @"Select top 1 " +
									"OCbs_ID , " +
									"OCbs_Code,isnull((select OCF_ID as OCL_ID from VIK_WT_Cm_Ta_Organse OCF " +
									"where OCF.Edition_Code =OCbs.Edition_Code and OCF.OCF_Code='SQC001'),-1) as OCL_ID, " +
																		"OCbs_Name, -1 as OCF_ID, " +
																		 "0 as LSoType " +
								"From VIK_WT_Cm_Ta_Organse OCbs  where " +
							"OCbs_Name <>'Default' and OCL_Code = 'SQC001'";
			if (!(isSuccess = SQLiteFill.SQLiteDataFill(stock, sql, "SqliteDB.VIK_WT_Cm_Ta_Organse", connectstr, EditionName))) return false;
            
            //VIK_CargoClass 类型
            sql = @"Select " +
									"CargoClass_ID, CargoClass_Code, CargoClass_OrderCode,CargoClass_Name, CargoClass_FatherCode," +
									"CargoClass_CoupleCode from VIK_CargoClass " + 
							" where CargoClass_EditionCode=(Select top 1 EditionCode from V_Base_Edition)";
			if (!(isSuccess = SQLiteFill.SQLiteDataFill(stock, sql, "SqliteDB.VIK_CargoClass", connectstr, EditionName))) return false;

			sql = @"Select Customer_ID,Customer_Code,Customer_Name,Customer_Phone,Customer_Fax," +
					"Customer_Address" +
					" From VIK_Customer where Customer_EditionCode=(Select top 1 EditionCode from V_Base_Edition)";
			if (!(isSuccess = SQLiteFill.SQLiteDataFill(stock, sql, "SqliteDB.VIK_Customer", connectstr, EditionName))) return false;

			sql = @"Select " +
					" E_bL_WT_TA_UnitName_ID ,WT_Ta_UnitName_ID ," +
					"Unit_PackQuantity,Unit_PackStandard,Unit_PackUnitCode,Unit_PackUnitName," +
					"Unit_OppenUnitCode,Unit_OppenUnitName,Unit_PackCode,Unit_OppenCode," +
					"Unit_PackOppenRelational" +
					" From VIK_WT_Ta_UnitName with(nolock)  where Edition_Code=(Select top 1 EditionCode from V_Base_Edition)";
			if (!(isSuccess = SQLiteFill.SQLiteDataFill(stock, sql, "SqliteDB.VIK_WT_Ta_UnitName", connectstr, EditionName))) return false;

            //VIK_WT_Cm_Ta_Organse
			sql = @"Select " +
									"OCL_ID, OCL_Code, " +
									"OCL_Name, OCbs_IsUse " +
									"from VIK_WT_Cm_Ta_Organse_Lev where " +
									"OCbs_EditionCode=(Select top 1 EditionCode from V_Base_Edition)";
			if (!(isSuccess = SQLiteFill.SQLiteDataFill(stock, sql, "SqliteDB.VIK_WT_Cm_Ta_Organse_Lev", connectstr, EditionName))) return false;

            //库存商品视图
            sql = @"select " +
					"Cu_ID, C_Code,C_Name C_Name1,A_Code,A_Name,ca_ID,ca_Code,ca_Name" +
					" ,null OCF_ID,null OCF_Code,null OCF_Name ," +
					"0 as StockQuantity " +
					"from v_VIP_CargoInfo with(nolock) where Edition_CODE=" +
					"(Select top 1 EditionCode from V_Base_Edition)";
			if (!(isSuccess = SQLiteFill.SQLiteDataFill(stock, sql, "VIK_StockSelectQuery", connectstr, EditionName))) return false;

            //盘点信息主表当前
			sql = @"Select top 1 " +
								"Ocr_ID, PD_ID, PD_Code,'CurrentStock' 如需要建库表名  , " +
								"Convert(decimal(25,8), 0.0 ) PD_SumQuantity," +
								"PD_SumMoney " +
								"from VIK_PD_DispReg order by PD_AddTime desc";
			if (!(isSuccess = SQLiteFill.SQLiteDataFill(stock, sql, "VIK_PD_DispReg", connectstr, EditionName))) return false;


			// Takes the two latest flagged registrations of the current edition, ordered by
			// PD_Date and then by add time.
			sql = @"Select top 2  
								PD_ID, PD_Code," +
								"Convert(decimal(25,8), 0.0) PD_SumQuantity,PD_SumMoney " +
								" From VIK_PD_DispReg where Edition_Code = (Select top 1 EditionCode from V_Base_Edition) and PD_Flag=1 " +
						" Order by PD_Date desc, PD_AddTime desc ";
			if (!(isSuccess = SQLiteFill.SQLiteDataFill(stock, sql, "VIK_PD_DispReg1", connectstr, EditionName))) return false;
			// The E_ columns are renamed to the same names as the query above, so both targets get
			// matching column names.
			sql = @"Select top 2  
								E_PD_ID PD_ID, E_PD_Code PD_Code," +
								"Convert(decimal(25,8), 0.0) PD_SumQuantity,E_PD_SumMoney PD_SumMoney" +
								" From VIK_StorageCheckRegEd where Edition_Code = (Select top 1 EditionCode from V_Base_Edition) and E_PD_Flag=1 " +
								" Order by E_PD_Date desc, E_AddTime desc ";
			if (!(isSuccess = SQLiteFill.SQLiteDataFill(stock, sql, "VIK_StorageCheckRegEd1", connectstr, EditionName))) return false;

			// Returns one row whose two columns are both null.
			sql = "Select null PD_UpLoadNo,null PD_UpLoadMemo";
			if (!(isSuccess = SQLiteFill.SQLiteDataFill(stock, sql, "VIK_PD_UpLoadReg", connectstr, EditionName))) return false;

			//货位视图
			sql = @" Select wa_ID,Wh_ID ,Shelf_Code,Position_Code,Position_Name From Positon_Basic where Edition_Code=(Select top 1 EditionCode from V_Base_Edition)";
			if (!(isSuccess = SQLiteFill.SQLiteDataFill(stock, sql, "VIK_Positon_Basic", connectstr, EditionName))) return false;

			sql = "";
			if (!(isSuccess = SQLiteFill.SQLiteDataFill(stock, sql, "", connectstr, EditionName))) return false;

			sql = "";
			if (!(isSuccess = SQLiteFill.SQLiteDataFill(stock, sql, "", connectstr, EditionName))) return false;

			sql = "";
			if (!(isSuccess = SQLiteFill.SQLiteDataFill(stock, sql, "", connectstr, EditionName))) return false;

            // Reached only when every fill above has reported success.
            return true;
        }

        #endregion
    }
}
