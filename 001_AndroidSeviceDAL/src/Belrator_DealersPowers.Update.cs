/*
 * Clears dealer permission entries that are missing from a list of codes the caller passes in.
 * Each method builds one UPDATE on belrator_dealerspowers for its own column: ptype for product
 * lines, atype for covers and stype for material directories. It finds the dealer through the user
 * id and passes the SQL text, with its values, to the stored procedure Proc_BelratorCommand
 * through the given DbHelperSQL. The methods share no state and need no call order.
 */
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references

namespace AndroidSevice.DAL
{
    /// <summary>  
    /// Belrator_DealersPowers 权限配置表 的数据访问类; 
    /// </summary>  

    public partial class Belrator_DealersPowers
    {
        /// <summary> 
        /// 更新经销商可查看的产品线  
        /// </summary> 

        public bool UpdateDealersPtype(DbHelperSQL stock, string EditionName, string PCode,string PZT, string UserId)
        {

            string strSql = "";
            IDataParameter[] parameters;
            // A row keeps its value when that value appears anywhere in @ptype, since charindex
            // does a substring search. For example, a stored 'A1' with @ptype 'A1,B2' gives a
            // nonzero position and is kept, while 'C3' gives 0 and is set to NULL. A NULL column
            // makes charindex return NULL, so such rows are left alone, and a user with no dealer
            // row matches nothing.
            strSql = "update belrator_dealerspowers set ptype=(case when charindex(ptype,@ptype)=0 then NULL else NULL end ) where dealersid=(select dealersid from belrator_dealersusers where userid=@userid) and charindex(ptype,@ptype)=0 and HYformid=@pzt and editionname=@EditionName";
            parameters = new IDataParameter[5];
            // The statement itself travels as the @proc value, and the other four entries carry
            // the values for the placeholders named inside it.
            parameters[0] = new SqlParameter("@proc", strSql);
            parameters[1] = new SqlParameter("@userid", UserId);
            parameters[2] = new SqlParameter("@ptype", PCode);
            parameters[3] = new SqlParameter("@pzt", PZT);

            parameters[4] = new SqlParameter("@EditionName", EditionName);

            // The boolean from IsRunProcedure is returned unchanged.
            if (stock.IsRunProcedure("Proc_BelratorCommand", parameters))
                return true;
            else
                return false;

        }


        /// <summary> 
        /// 更新经销商可查看的封面  
        /// </summary> 

        public bool UpdateDealersAType(DbHelperSQL stock,string EditionName,string AtypeId, string PZT, string UserId)
        {
            string strSql = "";
            IDataParameter[] parameters;
            // Same filter as the product-line update, applied to atype; the cover id list is bound
            // under the @ptype name because the SQL text uses that placeholder.
            strSql = "update belrator_dealerspowers set atype=(case when charindex(atype,@ptype)=0 then NULL else NULL end ) where dealersid=(select dealersid from belrator_dealersusers where userid=@userid) and charindex(atype,@ptype)=0 and HYformid=@pzt and editionname=@EditionName";
            parameters = new IDataParameter[5];
            parameters[0] = new SqlParameter("@proc", strSql);
            parameters[1] = new SqlParameter("@userid", UserId);
            parameters[2] = new SqlParameter("@ptype", AtypeId);
            parameters[3] = new SqlParameter("@pzt", PZT);

            parameters[4] = new SqlParameter("@EditionName", EditionName);
            if (stock.IsRunProcedure("Proc_BelratorCommand", parameters))
                return true;
            else
                return false;
        }


        /// <summary> 
        /// 更新经销商可查看的素材目录  
        /// </summary> 

        public bool UpdateDealersStype(DbHelperSQL stock, string EditionName, string PCode, string PZT, string UserId)
        {

            string strSql = "";
            IDataParameter[] parameters;
            // Same filter applied to stype; PCode holds the list of directory codes to keep.
            strSql = "update belrator_dealerspowers set stype=(case when charindex(stype,@ptype)=0 then NULL else NULL end ) where dealersid=(select dealersid from belrator_dealersusers where userid=@userid) and charindex(stype,@ptype)=0 and HYformid=@pzt and editionname=@EditionName";
            parameters = new IDataParameter[5];
            parameters[0] = new SqlParameter("@proc", strSql);
            parameters[1] = new SqlParameter("@userid", UserId);
            parameters[2] = new SqlParameter("@ptype", PCode);
            parameters[3] = new SqlParameter("@pzt", PZT);

            parameters[4] = new SqlParameter("@EditionName", EditionName);

            if (stock.IsRunProcedure("Proc_BelratorCommand", parameters))
                return true;
            else
                return false;
        }


    }
}
