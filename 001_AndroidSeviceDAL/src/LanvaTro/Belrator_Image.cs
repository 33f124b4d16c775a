/*
 * Builds SQL text for image-type and image queries, runs each through the DbHelperSQL instance the
 * caller passes in, and returns the first result table. QuoteValue turns a string into a
 * single-quoted literal. DateRange builds a bounds condition on one column. GetList combines these
 * optional filters with a base query picked by edition name. The class keeps no state, so each
 * call stands alone.
 */
using System;
using System.Data;
using AndroidSevice.Common;
using System.Data.SqlClient;


namespace LanvaTro
{
	/// <summary>
	/// 数据访问类:Belrator_Image
	/// </summary>
	public class Belrator_Image
	{
        public Belrator_Image()
        { }

        /// <summary>
        /// Null becomes the empty literal ''; each embedded quote is doubled, so O'Brien becomes
        /// 'O''Brien'.
        /// </summary>
        private static string QuoteValue(string value)
        {
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }

        /// <summary>
        /// Both bounds must be non-null because Trim is called on them. If both are blank, the
        /// result is an empty string.
        /// </summary>
        private static string DateRange(string column, string bdate, string edate)
        {
            // A lower bound X becomes column>='X 0:0:0', so the day starts at midnight.
            string cond = bdate.Trim() != "" ? column + ">='" + bdate.Replace("'", "''") + " 0:0:0'" : "";
            if (edate.Trim() != "")
                cond += (cond != "" ? " and " : "") + column + "<='" + edate.Replace("'", "''") + " 23:59:59'";
            return cond;
        }

        public DataTable GetImageType(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            DataTable dt = new DataTable();
            // Returns root types (Pid '0') except those whose Parameter3 is '401', ordered by
            // displayorder.
            string strSql = "select * from Belrator_ImageType where Pid='0' and Parameter3<>'401' order by displayorder asc";
            dt = stock.Query(strSql).Tables[0];
            return dt;
        }

        public DataTable GetImageTypeById(Maticsoft.DBUtility.DbHelperSQL stock,string id)
        { 
            DataTable dt = new DataTable();
            // The subquery finds the given item's Pid, and the outer query returns the audited
            // types sharing that parent, apart from Pid 6. An unknown id gives Pid = NULL, which
            // matches nothing, so the table comes back empty.
            string strSql = "select * from Belrator_ImageType where Pid=(select  Pid from Belrator_ImageType where ItemID=" + QuoteValue(id) + ") and IsAudit=1 and Pid<>6 order by displayorder asc";
            dt = stock.Query(strSql).Tables[0];
            return dt;
        }

        public DataTable GetList(Maticsoft.DBUtility.DbHelperSQL stock, string EditionName, string bdate, string edate, string imagetype, string etypeid, string btypeid)
        {
            string strSql = "";
            DataTable dt = new DataTable();
            string strSql2 = "";
            string date = "";
            // A row passes if either Parameter35 or Updatedate is in range. The end date is
            // extended to 23:59:59 so the whole last day counts; a blank bound is left out.
            if (bdate.Trim() != "" || edate.Trim() != "")
                date = " and ((" + DateRange("Parameter35", bdate, edate) + ") or (" + DateRange("Updatedate", bdate, edate) + "))";
            // Each non-blank type id adds one more AND condition to the same suffix as the date
            // filter.
            if (btypeid.Trim() != "")
                date += " and Parameter32=" + QuoteValue(btypeid) + "";
            if (etypeid.Trim() != "")
                date += " and Parameter33=" + QuoteValue(etypeid) + "";
            if (imagetype.Trim() != "")
                strSql2 = " and ClassParent=" + QuoteValue(imagetype) + "";
            // Every listed edition builds the same query apart from spacing. An edition not listed
            // leaves strSql as the empty string.
            switch (EditionName)
            {
                case "政企版_监狱版":
                    strSql = "select * from Belrator_Image where Contentstate>=0 and Belrator_image.IsAudit='1' " + strSql2 + "" + date + " order by Belrator_Image.OrderNumber desc";
                    break;
                case "政企版_学校版":
                    strSql = "select * from Belrator_Image where Contentstate>=0 and Belrator_image.IsAudit='1' " + strSql2 + "" + date + "  order by Belrator_Image.OrderNumber desc";
                    break;
                case "政企版_单位版":
                    strSql = "select * from Belrator_Image where Contentstate>=0 and Belrator_image.IsAudit='1' " + strSql2 + "" + date + " order by Belrator_Image.OrderNumber desc";
                    break;
                case "政企版_卫校版":
                    strSql = "select * from Belrator_Image where Contentstate>=0 and Belrator_image.IsAudit='1' " + strSql2 + "" + date + " order by Belrator_Image.OrderNumber desc";
                    break;
                case "政企版_医院版":
                    strSql = "select * from Belrator_Image where Contentstate>=0 and Belrator_image.IsAudit='1' " + strSql2 + "" + date + "  order by Belrator_Image.OrderNumber desc";
                    break;
                case "商用版_企业版":
                case "商用版_家庭版":
                case "商用版_娱乐版":
                case "商用版_中小学版":
                case "商用版_大学版":
                case "商用版_医院版":
                case "商用版_政府版":
                case "定制版_XX公司风采(定制版)":
                case "定制版_XX产品风采(定制版)":
                case "定制版_XX部门风采(定制版)":
                case "定制版_XX学生风采(定制版)":
                case "定制版_XX产品(定制版)":
                case "定制版_XX老师风采(定制版)":
                case "定制版_XX组织风采(定制版)":
                case "定制版_XX园区风采(定制版)":
                case "定制版_XX大厅风采(定制版)":
                case "定制版_XX领导风采(定制版)":
                case "定制版_XX供应商风采(定制版)":
                case "定制版_XX客户风采(定制版)":
                case "定制版_XX走访(定制版)":
                case "定制版_XX组织生活(定制版)":
                case "定制版_XX科学专栏(定制版)":
                case "定制版_XX官传栏(定制版)":
                case "定制版_XX建设工地(定制版)":
                case "定制版_XX单位风采(定制版)":
                case "定制版_XX教室风采(定制版)":
                case "定制版_XX风采(定制版)":
                case "定制版_XX主题(定制版)":
                case "定制版_XX党建(定制版)":
                case "定制版_XX学校风采(定制版)":
                case "定制版_XX消防知识(定制版)":
                case "定制版_XX医院风采(定制版)":
                case "定制版_XX护士风采(定制版)":
                case "定制版_XX医生风采(定制版)":
                case "定制版_XX政务风采(定制版)":
                case "定制版_XX大学风采(定制版)":
                    strSql = "select * from Belrator_Image where Contentstate>=0 and Belrator_image.IsAudit='1' " + strSql2 + "" + date + " order by Belrator_Image.OrderNumber desc";
                    break;
            }
            // Only the first table of the returned DataSet is used.
            dt = stock.Query(strSql).Tables[0];
            return dt;
        }
    }
}
