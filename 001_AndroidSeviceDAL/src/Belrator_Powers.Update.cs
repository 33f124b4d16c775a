using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_Powers
    /// </summary>
    public partial class Belrator_Powers
    {

        #region 产品权限修改2 v20131115

        /// <summary>
        /// 产品权限修改2_修改基本设置
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="EditionName"></param>
        /// <param name="PCode"></param>
        /// <param name="PZT"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public bool UpdatePtype(DbHelperSQL stock, string EditionName, string PCode, string PZT, string UserId)
        {
            // This name is not run as a command. It is sent as @tableName to
            // Belrator_PowersChangeLog_Proc, and it selects which setting that procedure changes
            // and logs.
            const string tableName = "Belrator_Basic_Update";
            // The array is built fresh on each call because a SqlParameter can belong to only one
            // command's parameter collection at a time. A null argument leaves its parameter value
            // null, which DbHelperSQL sends as DBNull, so the procedure sees NULL.
            IDataParameter[] parameters ={ 
                                   new SqlParameter("@tableName",tableName),
                                   new SqlParameter("@user_id",UserId),
                                   new SqlParameter("@code",PCode),
                                   new SqlParameter("@powers",PZT), 
                                   new SqlParameter("@editionname",EditionName)
                              };
            // Returns IsRunProcedure's result unchanged. Every method in this region runs the same
            // logging procedure; only the @tableName value and the argument values differ.
            if (stock.IsRunProcedure("Belrator_PowersChangeLog_Proc", parameters)) return true; return false;
        }

        /// <summary>
        /// 产品权限修改2_修改新部门设置
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="EditionName"></param>
        /// <param name="BCode"></param>
        /// <param name="BZT"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public bool UpdateBtype(DbHelperSQL stock, string EditionName, string BCode, string BZT, string UserId)
        {
            // Same five parameters as UpdatePtype. Only the target name sent as @tableName
            // differs, and here it selects department settings.
            const string tableName = "Belrator_NewBranch_Update";
            IDataParameter[] parameters ={ 
                                   new SqlParameter("@tableName",tableName),
                                   new SqlParameter("@user_id",UserId),
                                   new SqlParameter("@code",BCode),
                                   new SqlParameter("@powers",BZT), 
                                   new SqlParameter("@editionname",EditionName)
                              };
            if (stock.IsRunProcedure("Belrator_PowersChangeLog_Proc", parameters)) return true; return false;
        }

        /// <summary>
        /// 产品权限修改2_修改库位设置
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="EditionName"></param>
        /// <param name="SCode"></param>
        /// <param name="SZT"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public bool UpdateStock(DbHelperSQL stock, string EditionName, string SCode, string SZT, string UserId)
        {
            // The target name here selects storage location settings. The parameter set is
            // otherwise identical to the other methods.
            const string tableName = "Belrator_NewGoodsLocation_Update";
            IDataParameter[] parameters ={ 
                                   new SqlParameter("@tableName",tableName),
                                   new SqlParameter("@user_id",UserId),
                                   new SqlParameter("@code",SCode),
                                   new SqlParameter("@powers",SZT), 
                                   new SqlParameter("@editionname",EditionName)
                              };
            if (stock.IsRunProcedure("Belrator_PowersChangeLog_Proc", parameters)) return true; return false;
        }

        /// <summary>
        /// 产品权限修改2_修改A类设置
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="EditionName"></param>
        /// <param name="AtypeId"></param>
        /// <param name="PZT"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public bool UpdateAType(DbHelperSQL stock, string EditionName, string AtypeId, string PZT, string UserId)
        {
            // AtypeId is passed as @code, in the same place as the code arguments of the other
            // methods.
            const string tableName = "Belrator_Product_Update";
            IDataParameter[] parameters ={ 
                                   new SqlParameter("@tableName",tableName),
                                   new SqlParameter("@user_id",UserId),
                                   new SqlParameter("@code",AtypeId),
                                   new SqlParameter("@powers",PZT), 
                                   new SqlParameter("@editionname",EditionName)
                              };
            if (stock.IsRunProcedure("Belrator_PowersChangeLog_Proc", parameters)) return true; return false;
        }

        /// <summary>
        /// 产品权限修改2_修改S类设置
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="EditionName"></param>
        /// <param name="PCode"></param>
        /// <param name="PZT"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public bool UpdateStype(DbHelperSQL stock, string EditionName, string PCode, string PZT, string UserId)
        {
            // The target name here selects product category settings. UpdateFZStype sends this
            // same name.
            const string tableName = "Belrator_ProductCategory_Update";
            IDataParameter[] parameters ={ 
                                   new SqlParameter("@tableName",tableName),
                                   new SqlParameter("@user_id",UserId),
                                   new SqlParameter("@code",PCode),
                                   new SqlParameter("@powers",PZT), 
                                   new SqlParameter("@editionname",EditionName)
                              };
            if (stock.IsRunProcedure("Belrator_PowersChangeLog_Proc", parameters)) return true; return false;
        }

        /// <summary>
        /// 产品权限修改2_修改非知识产权S类设置
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="EditionName"></param>
        /// <param name="PCode"></param>
        /// <param name="PZT"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public bool UpdateFZStype(DbHelperSQL stock, string EditionName, string PCode, string PZT, string UserId)
        {
            // This target is the same as UpdateStype's, so this call sends exactly the same
            // parameters as UpdateStype. The logging procedure cannot tell the two apart.
            const string tableName = "Belrator_ProductCategory_Update";
            IDataParameter[] parameters ={ 
                                   new SqlParameter("@tableName",tableName),
                                   new SqlParameter("@user_id",UserId),
                                   new SqlParameter("@code",PCode),
                                   new SqlParameter("@powers",PZT), 
                                   new SqlParameter("@editionname",EditionName)
                              };
            if (stock.IsRunProcedure("Belrator_PowersChangeLog_Proc", parameters)) return true; return false;
        }

        /// <summary>
        /// 产品权限修改2_修改E类设置
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="EditionName"></param>
        /// <param name="AtypeId"></param>
        /// <param name="PZT"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public bool UpdateeType(DbHelperSQL stock, string EditionName, string AtypeId, string PZT, string UserId)
        {
            // The target name here selects process settings. AtypeId is again passed as @code.
            const string tableName = "Belrator_Process_Update";
            IDataParameter[] parameters ={ 
                                   new SqlParameter("@tableName",tableName),
                                   new SqlParameter("@user_id",UserId),
                                   new SqlParameter("@code",AtypeId),
                                   new SqlParameter("@powers",PZT), 
                                   new SqlParameter("@editionname",EditionName)
                              };
            if (stock.IsRunProcedure("Belrator_PowersChangeLog_Proc", parameters)) return true; return false;
        }

        #endregion

    }
}
