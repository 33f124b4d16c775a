/*
 * Data access for the SDM_UploadImage table, using a DbHelperSQL instance that the caller passes
 * into every method, so the class keeps no state of its own. Exists and Delete work on all rows
 * sharing one BillNumberID. Add inserts one row built only from the model fields that are set and
 * returns the new identity value. GetList builds a filtered SELECT whose sort order depends on
 * which group the edition name falls in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Maticsoft.DBUtility;//Please add references
namespace AndroidSevice.DAL
{

    /// <summary>
    ///UploadImage
    /// </summary>
    public class UploadImage
    {
        /// <summary>
        /// 是否存在重复的单据ID
        /// </summary>
        public bool Exists(DbHelperSQL stock, string BillNumberID)
        {
            // Counts the rows for the bill number and passes the decision to the helper's Exists;
            // the value is bound as a VarChar parameter, not spliced into the SQL.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT COUNT(*) FROM SDM_UploadImage ");
            strSql.Append(" WHERE BillNumberID=@BillNumberID ");
            SqlParameter[] parameters = { new SqlParameter("@BillNumberID", SqlDbType.VarChar) };

            parameters[0].Value = BillNumberID;

            return stock.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 删除该单据下的所有图片
        /// </summary>
        public bool Delete(DbHelperSQL stock, string BillNumberID)
        {
            // Removes every image row for the bill number in one statement, not just a single row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from SDM_UploadImage ");
            strSql.Append(" where BillNumberID=@BillNumberID ");
            SqlParameter[] parameters = { new SqlParameter("@BillNumberID", SqlDbType.VarChar) };

            parameters[0].Value = BillNumberID;

            int rows = stock.ExecuteSql(strSql.ToString(), parameters);
            // True only when at least one row was deleted; an unknown bill number gives false, not
            // an exception.
            if (rows > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Inserts one image row and returns the identity read back in the same batch, or 0 when
        /// the helper returns null.
        /// </summary>
        public int Add(DbHelperSQL stock, AndroidSevice.Model.UploadImage model)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            // Each non-null field adds its column name to strSql1, its placeholder to strSql2 and
            // its parameter, so the three stay in the same order; null fields are left out of the
            // INSERT entirely rather than written as NULL.
            if (model.BillID != null)
            {
                strSql1.Append("BillID,");
                strSql2.Append("@BillID,");
                parameters.Add(new SqlParameter("@BillID", model.BillID));
            }
            if (model.BtypeID != null)
            {
                strSql1.Append("BillTypeID,");
                strSql2.Append("@BillTypeID,");
                parameters.Add(new SqlParameter("@BillTypeID", model.BtypeID));
            }
            if (model.BillDate != null)
            {
                strSql1.Append("BillDate,");
                strSql2.Append("@BillDate,");
                parameters.Add(new SqlParameter("@BillDate", model.BillDate));
            }
            if (model.Address != null)
            {
                strSql1.Append("Address,");
                strSql2.Append("@Address,");
                parameters.Add(new SqlParameter("@Address", model.Address));
            }
            if (model.ETypeID != null)
            {
                strSql1.Append("EtypeID,");
                strSql2.Append("@EtypeID,");
                parameters.Add(new SqlParameter("@EtypeID", model.ETypeID));
            }
            if (model.DeviceID != null)
            {
                strSql1.Append("DeviceID,");
                strSql2.Append("@DeviceID,");
                parameters.Add(new SqlParameter("@DeviceID", model.DeviceID));
            }
            if (model.GPS != null)
            {
                strSql1.Append("GPS,");
                strSql2.Append("@GPS,");
                parameters.Add(new SqlParameter("@GPS", model.GPS));
            }
            if (model.Comment != null)
            {
                strSql1.Append("Comment,");
                strSql2.Append("@Comment,");
                parameters.Add(new SqlParameter("@Comment", model.Comment));
            }
            // Deleted is skipped only when it equals the empty string; a null Deleted passes this
            // check and is sent as DBNull.Value.
            if (model.Deleted != "")
            {
                strSql1.Append("Deleted,");
                strSql2.Append("@Deleted,");
                parameters.Add(new SqlParameter("@Deleted", (object)model.Deleted ?? DBNull.Value));
            }
            strSql.Append("insert into SDM_UploadImage(");
            // Remove(Length - 1) drops the trailing comma; if no field was added, Length is 0 and
            // Remove(-1) throws ArgumentOutOfRangeException.
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            // Running the SELECT in the same batch as the INSERT lets GetSingle return the new
            // row's identity.
            strSql.Append(";select @@IDENTITY");
            object obj = stock.GetSingle(strSql.ToString(), parameters.ToArray());

            if (obj == null)
            {
                return 0;
            }
            else
            {
                // Convert.ToInt32 turns the scalar that @@IDENTITY returns into an int.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetList(DbHelperSQL stock, string editionname, string bdate, string edate, string imagetype, string userid, string btypeid, string sortid)
        {
            // The image-type filter is kept apart from the other filters, and both are added after
            // the fixed "where 1=1" so each clause can start with " and".
            string strWhereimagetype = "";
            string strWhere = "";
            DataTable ds = new DataTable();
            List<SqlParameter> parameters = new List<SqlParameter>();
            string orderBy = "";
            // sortid "0" sorts newest bill date first, then by createtime; "1" sorts by bill date
            // ascending; "2" sorts by createtime only; any other value adds no ORDER BY. A null
            // sortid, or any null filter argument, throws on Trim.
            if (sortid.Trim() == "0") orderBy = " order by BillDate desc,createtime desc";
            else if (sortid.Trim() == "1") orderBy = " order by BillDate";
            else if (sortid.Trim() == "2") orderBy = " order by createtime desc";
            // Either bound alone turns the date filter on and a blank bound is left out, but both
            // parameters are always bound together.
            if (bdate.Trim() != "" || edate.Trim() != "")
            {
                // For example, bdate blank and edate set gives "BillDate<=@edate"; bdate set and
                // edate blank gives "BillDate>=@bdate"; both set gives a BETWEEN range.
                strWhere += bdate.Trim() == "" ? " and BillDate<=@edate" : edate.Trim() == "" ? " and BillDate>=@bdate" : " and BillDate between @bdate and @edate";
                parameters.Add(new SqlParameter("@bdate", bdate));
                parameters.Add(new SqlParameter("@edate", edate));
            }
            if (btypeid.Trim() != "")
            {
                strWhere += " and billtypeid =@btypeid";
                parameters.Add(new SqlParameter("@btypeid", btypeid));
            }
            if (userid.Trim() != "")
            {
                strWhere += " and etypeid=@userid";
                parameters.Add(new SqlParameter("@userid", userid));
            }
            if (imagetype.Trim() != "")
            {
                // Filters on the tp1 column with the trimmed-empty check used for the other
                // filters.
                strWhereimagetype = " and tp1=@imagetype";
                parameters.Add(new SqlParameter("@imagetype", imagetype));
            }
            string strSql = "";
            // The edition name only decides whether the query gets an ORDER BY; every listed name
            // reads the same table with the same filters.
            switch (editionname)
            {
                case "DMN_ArrivePlace":
                case "DMN_Cooperate":
                case "DMN_ErectedPhoto":
                case "DMN_ExigeModulePhoto":
                case "DMN_GwOutPhotoAlbum":
                case "DMN_GWRealityAlbum":
                case "DMN_Investigate":
                case "DMN_LackPicture":
                case "DMN_LoseWAutomatic":
                case "DMN_MonitoringEquipment":
                case "DMN_OldPicture":
                case "DMN_PreOutStoreinspect":
                case "DMN_ProjectEnd":
                case "DMN_ProjectEndEntryPhoto":
                case "DMN_PulPicture":
                case "DMN_RComPhoto":
                case "DMN_RealityPhoto":
                case "DMN_RealityPicture":
                case "DMN_ReturnSurvey":
                case "DMN_StorePicture":
                case "DMN_WeakPhoto":
                    // Editions in this group get no ORDER BY, so sortid has no effect on them.
                    strSql = "select * from SDM_UploadImage where 1=1 " + strWhereimagetype + strWhere + " ";
                    break;

                case "DMN_BadPhoto":
                case "DMN_BasstationInDoor":
                case "SSD_BIDWImageData":
                case "DMN_BillingData":
                case "DMN_CollectionCondition":
                case "DMN_DailyOffice":
                case "DMN_ErecMonPicture":
                case "DMN_EquinRoom":
                case "DMN_EquOldPieceAlbum":
                case "DMN_EquReaAlbum":
                case "DMN_equReaAlbum1":
                case "DMN_feePic":
                case "DMN_FillDate":
                case "DMN_ForwardItem":
                case "DMN_FrequentOutage":
                case "DMN_GWEquipment":
                case "DMN_GWRealyAlbum":
                case "DMN_LoseWEquipment":
                case "DMN_OverheadLinePhoto":
                case "DMN_PhotographOld":
                case "DMN_PicRackTopology":
                case "DMN_PreGWPicture":
                case "DMN_RecordBook":
                case "DMN_RepairAlbum":
                case "DMN_RowPhoto":
                case "DMN_Sheet":
                case "DMN_Strengthlist":
                case "DMN_Terminal":
                case "DMN_TrackPic":
                case "DMN_UploadGPSData":
                case "DMN_UploadPic":
                case "DMN_UploadPicture":
                case "DMN_Xinjiandoor":
                    // Editions in this group add the ORDER BY chosen from sortid.
                    strSql = "select * from SDM_UploadImage where 1=1 " + strWhereimagetype + strWhere + orderBy + " ";
                    break;
                // An unknown edition name leaves the SQL empty, and it is still sent to Query
                // below.
                default:
                    strSql = "";
                    break;

            }
            // Only the first result table is returned; the parameter list matches the placeholders
            // added above.
            ds = stock.Query(strSql, parameters.ToArray()).Tables[0];
            return ds;
        }
    }
}
