/*
 * Looks up a product's picture and hands it back as Base64 text, alongside a plain string-only
 * container for product edit data. The lookup quotes the product id into a query on
 * platform_types, runs it through the supplied DbHelperSQL, and encodes the first row's image
 * bytes. Every edition name yields the same query, and an empty result, a NULL image or a failed
 * query all end in an empty string.
 */
using System;
using System.Data;

namespace AndroidSevice.DAL
{
    public partial class InsertPtype
    {
        /// <summary>
        /// UpdatePtype 的商品数据(JSON)
        /// </summary>
        public class UpdateP
        {
            /// <summary>
            /// Every field, prices and unit rates included, is a string, so numeric values stay as
            /// text until some caller parses them.
            /// </summary>
            public string EditionName { get; set; }
            public string PtypeID { get; set; }
            public string UserCode { get; set; }
            public string FullName { get; set; }
            public string Barcode { get; set; }
            public string NamePy { get; set; }
            public string Type { get; set; }
            public string Standard { get; set; }
            public string Area { get; set; }
            public string Comment { get; set; }
            public string Unit1 { get; set; }
            public string Unit2 { get; set; }
            public string Unit3 { get; set; }
            public string UnitRate2 { get; set; }
            public string UnitRate3 { get; set; }
            public string RetailPrice { get; set; }
            public string SalePrice1 { get; set; }
            public string SalePrice2 { get; set; }
            public string SalePrice3 { get; set; }
            public string SalePrice4 { get; set; }
            public string SalePrice5 { get; set; }
            public string SalePrice6 { get; set; }
            public string SalePrice7 { get; set; }
            public string SalePrice8 { get; set; }
            public string SalePrice9 { get; set; }
            public string SalePrice10 { get; set; }
            public string BuyPrice1 { get; set; }
            public string BuyPrice2 { get; set; }
            public string BuyPrice3 { get; set; }
            public string BuyPrice4 { get; set; }
            public string BuyPrice5 { get; set; }
            public string BuyPrice6 { get; set; }
            public string TopBuyPrice { get; set; }
            public string TopSalePrice { get; set; }
            public string LowSalePrice { get; set; }
        }
    }

    /// <summary>
    /// Has no fields; each call to images works only from its arguments.
    /// </summary>
    public class Images
    {
        /// <summary>
        /// Returns the Base64 form of the stored image for ptypeid, or "" when there is none; the
        /// caller supplies the open helper in stock and owns it.
        /// </summary>
        public string images(string editionname, Maticsoft.DBUtility.DbHelperSQL stock, string ptypeid)
        {
            string sql = string.Empty;
            // Single quotes inside the id are doubled and the whole value is wrapped in quotes, so
            // O'Neil becomes 'O''Neil' and stays one string literal; a null id becomes '' and
            // matches only rows with an empty id.
            string safeId = "'" + (ptypeid ?? string.Empty).Replace("'", "''") + "'";
            // All listed cases and the default build identical SQL, so editionname does not change
            // the query and an unknown name behaves the same as a listed one.
            switch (editionname)
            {
                case "taobao":
                case "pcebi":
                case "ebi1688":
                case "amazon":
                case "eby":
                case "jingdong":
                    sql = "select image from platform_types where ptypeid=" + safeId;
                    break;
                case "ebityuan":
                case "ebiwst":
                case "ebicxcy":
                case "net115":
                case "nihao":
                    sql = "select image from platform_types where ptypeid=" + safeId;
                    break;
                case "ebimust":
                case "ebiali":
                case "ebich":
                case "cnbaozun":
                case "ebichiner":
                case "ebiczt":
                case "ebisz":
                case "ebiyt":
                    sql = "select image from platform_types where ptypeid=" + safeId;
                    break;
                case "ebiczb":
                case "ebijxc":
                case "ebippk":
                case "ebjw1158":
                case "ebtny":
                case "chinatui":
                case "etianxia":
                case "yaosai":
                    sql = "select image from platform_types where ptypeid=" + safeId;
                    break;
                case "ebihc":
                case "wgyf":
                case "ebyahb":
                case "ebilk":
                case "ebitop":
                case "globalsources":
                case "ebyjdt":
                    sql = "select image from platform_types where ptypeid=" + safeId;
                    break;
                case "goodish":
                case "banggood":
                case "banggood2":
                case "banggood3":
                case "banggood4":
                case "jd4008":
                case "unmok":
                case "jd-uk":
                case "jd-uk3":
                case "jd-us":
                case "ebydhgate":
                case "ebydhgate2":
                case "ebydhgate3":
                case "ebydhgate4":
                    sql = "select image from platform_types where ptypeid=" + safeId;
                    break;
                case "ebymx":
                    sql = "select image from platform_types where ptypeid=" + safeId;
                    break;
                default: sql = "select image from platform_types where ptypeid=" + safeId; break;
            }
            // The table starts empty so that the row check below still works when the query does
            // not run.
            DataTable tabledatas = new DataTable();
            string jsImages = "";
            // Any exception from the query is caught and dropped; the table then stays empty and
            // the method returns "" as if no image existed.
            try
            {
                stock.sql_table(sql, tabledatas);
            }
            catch (Exception)
            {

            }
            if (tabledatas.Rows.Count > 0 && !(tabledatas.Rows[0]["image"] is DBNull))
            {
                // Only the first row is used. A NULL image arrives as DBNull and is returned as ""
                // like a missing picture.
                byte[] Binary = (byte[])tabledatas.Rows[0]["image"];
                // Base64 turns raw bytes into text, for example bytes FF D8 become "/9g=".
                jsImages = Convert.ToBase64String(Binary);
                return jsImages;
            }
            else
            {
                // Reached when no row matched or the first row's image is NULL.
                return "";
            }
        }
    }
}
