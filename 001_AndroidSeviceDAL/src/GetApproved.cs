/*
 * Runs the GetSteelNoApproved stored procedure to fetch approval data, choosing its parameter set
 * from editionname. Each recognised editionname first maps five fixed BillTypeID names to numeric
 * codes. It then sends the remaining arguments as parameters, with BillCode going out as
 * @ProjectNo. The branches differ only in whether @STypeID is added. An editionname that matches
 * no case returns the empty table created at the start.
 */
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 获取审核数据接口
	/// </summary>
	public class GetApproved
	{
         public GetApproved()
		{}
        /// <summary>
        /// Every argument is a string, dates included, so the parameters carry text and any
        /// conversion to dates happens in the database.
        /// </summary>
        public DataTable IsApproved(DbHelperSQL stock, string STypeID_, string editionname , string OperatorId, string StartDate, string EndDate, string BillCode, string BillTypeID, string Comment, string IfAudit)
        {
            // This empty table is handed to RunProcedure. It is also returned untouched when
            // editionname matches no case.
            DataTable dt = new DataTable();
            // editionname must match a label exactly. The first two branches send @STypeID; the
            // last two leave it out.
            switch (editionname)
            {
                case "单位":
                // Only these five exact strings become codes; any other BillTypeID, null included,
                // is sent as given. Since no code equals any of the names, at most one of these
                // independent ifs fires.
                if (BillTypeID == "石景山供电物资公司")
					                    BillTypeID = "909360114";
                                    if (BillTypeID == "lorberio")
					                    BillTypeID = "900009322";
                                    if (BillTypeID == "白云区电力物资采购办公室")
					                    BillTypeID = "1000009320";
                                    if (BillTypeID == "北京供电公司物资供应中心")
					                    BillTypeID = "900520114";
                                    if (BillTypeID == "北京供电公司销售分公司")
					                    BillTypeID = "908160114";
                                    // Names must match the procedure's parameters; BillCode
                                    // travels as @ProjectNo and STypeID_ as @STypeID.
                                    SqlParameter[] parameterscx = {
							            new SqlParameter("@OperatorId" ,OperatorId),
                                        new SqlParameter("@StartDate" ,StartDate),
                                        new SqlParameter("@EndDate" ,EndDate),  
                                        new SqlParameter("@ProjectNo" ,BillCode),          
							            new SqlParameter("@BillTypeID" ,BillTypeID),
							            new SqlParameter("@Comment"  ,Comment),
							            new SqlParameter("@IfAudit"  ,IfAudit),
                                        new SqlParameter("@STypeID" ,STypeID_)
                                    };
                                    // dt is replaced by the table RunProcedure returns, which
                                    // becomes the method's result.
                                    dt = stock.RunProcedure( "GetSteelNoApproved", parameterscx, dt);
                    break;
                case "地市公司":
                case "省级电力公司":
                case "11":
                case "12":
                case "13":
                case "14":
                case "15":
                    // Repeats the first branch's mapping and eight parameters, so any edit to the
                    // mapping must be made in all four branches.
                    if (BillTypeID == "石景山供电物资公司")
					                    BillTypeID = "909360114";
                                    if (BillTypeID == "lorberio")
					                    BillTypeID = "900009322";
                                    if (BillTypeID == "白云区电力物资采购办公室")
					                    BillTypeID = "1000009320";
                                    if (BillTypeID == "北京供电公司物资供应中心")
					                    BillTypeID = "900520114";
                                    if (BillTypeID == "北京供电公司销售分公司")
					                    BillTypeID = "908160114";
                                    SqlParameter[] parameterscx0 = {
							            new SqlParameter("@OperatorId" ,OperatorId),
                                        new SqlParameter("@StartDate" ,StartDate),
                                        new SqlParameter("@EndDate" ,EndDate),  
                                        new SqlParameter("@ProjectNo" ,BillCode),          
							            new SqlParameter("@BillTypeID" ,BillTypeID),
							            new SqlParameter("@Comment"  ,Comment),
							            new SqlParameter("@IfAudit"  ,IfAudit),
                                        new SqlParameter("@STypeID" ,STypeID_)
                                    };
                                    dt = stock.RunProcedure( "GetSteelNoApproved", parameterscx0, dt);
                    break;
                // Codes 16 to 23 start the branches that leave STypeID_ unused.
                case "16":
                case "17":
                case "18":
                case "19":
                case "20":
                case "21":
                case "22":
                case "23":
                    if (BillTypeID == "石景山供电物资公司")
					                    BillTypeID = "909360114";
                                    if (BillTypeID == "lorberio")
					                    BillTypeID = "900009322";
                                    if (BillTypeID == "白云区电力物资采购办公室")
					                    BillTypeID = "1000009320";
                                    if (BillTypeID == "北京供电公司物资供应中心")
					                    BillTypeID = "900520114";
                                    if (BillTypeID == "北京供电公司销售分公司")
					                    BillTypeID = "908160114";
                                    // Without @STypeID only seven parameters go out, so STypeID_
                                    // has no effect for these editions.
                                    SqlParameter[] parameterscx1 = {
							            new SqlParameter("@OperatorId" ,OperatorId),
                                        new SqlParameter("@StartDate" ,StartDate),
                                        new SqlParameter("@EndDate" ,EndDate),  
                                        new SqlParameter("@ProjectNo" ,BillCode),          
							            new SqlParameter("@BillTypeID" ,BillTypeID),
							            new SqlParameter("@Comment"  ,Comment),
							            new SqlParameter("@IfAudit"  ,IfAudit)
                                    };
                                    // The call is the same as in the branches above apart from the
                                    // shorter parameter array.
                                    dt = stock.RunProcedure( "GetSteelNoApproved", parameterscx1, dt);
                    break;
                // Numeric codes and the descriptive label share this branch, so either form of
                // editionname reaches the same call.
                case "24":
                case "25":
                case "9526":
                case "452":
                case "9694":
                case "9817":
                case "10102":
                case "省级电力物资公司、公司总部、二级单位":
                    if (BillTypeID == "石景山供电物资公司")
					                    BillTypeID = "909360114";
                                    if (BillTypeID == "lorberio")
					                    BillTypeID = "900009322";
                                    if (BillTypeID == "白云区电力物资采购办公室")
					                    BillTypeID = "1000009320";
                                    if (BillTypeID == "北京供电公司物资供应中心")
					                    BillTypeID = "900520114";
                                    if (BillTypeID == "北京供电公司销售分公司")
					                    BillTypeID = "908160114";
                                    // Same seven parameters as the previous branch. These editions
                                    // differ from the first two branches only by leaving out
                                    // @STypeID.
                                    SqlParameter[] parameterscx2 = {
							            new SqlParameter("@OperatorId" ,OperatorId),
                                        new SqlParameter("@StartDate" ,StartDate),
                                        new SqlParameter("@EndDate" ,EndDate),  
                                        new SqlParameter("@ProjectNo" ,BillCode),          
							            new SqlParameter("@BillTypeID" ,BillTypeID),
							            new SqlParameter("@Comment"  ,Comment),
							            new SqlParameter("@IfAudit"  ,IfAudit)
                                    };
                                    dt = stock.RunProcedure( "GetSteelNoApproved", parameterscx2, dt);
                    break;
            }
            // Callers get an empty table, not null, for an unknown editionname. For known ones
            // they get whatever RunProcedure returned.
            return dt;
        }
	}
}
