/*
 * Applies a product edit, sent as JSON, to a stock database through a DbHelperSQL instance, with
 * the table layout chosen by the request's EditionName string. Requests for editions "0" to "9"
 * check that the product code is not already used, then update single columns of cm rows one by
 * one and copy a retail price into ptype09. Requests for "10" to "23", "24" to "31" and "32" to
 * "38" each fill a column-name-to-value dictionary and pass it to the matching sql_table_* helper.
 * The "24" to "31" path also rewrites the price columns and makes sure each named unit has a
 * CS_Units row. The method reports "1" on success and a Chinese failure text on error, and it
 * relies on SqlText and SqlNumber to make user values fit into the SQL it concatenates.
 */
using System;
using System.Data;
using System.Collections.Generic;
using AndroidSevice.Common.JsonClass;
using Newtonsoft.Json;
using System.Text;
using System.Globalization;
using Maticsoft.DBUtility;
using System.Data.SQLite;

namespace AndroidSevice.DAL
{
    public partial class InsertPtype
    {

        /// <summary>
        /// Returns "1" when the edit was accepted, and a user-facing message otherwise. Every path
        /// that does not return early ends at the shared return "1" after the switch, so an
        /// EditionName outside "0" to "38" also yields "1" without any database work.
        /// </summary>
        public string UpdatePtype(DbHelperSQL Stock, string BelratorValue)
        {
            // This outer try turns any exception into the generic failure text instead of letting
            // it escape. That covers malformed JSON, a null product, a null field, a missing
            // result row and a FormatException from SqlNumber.
            try
            {



            // The non-generic DeserializeObject returns object, so the result is cast. JSON text
            // "null" produces a null product, and the switch below then throws
            // NullReferenceException, which the outer catch handles.
            UpdateP product = (UpdateP)JsonConvert.DeserializeObject(BelratorValue, typeof(UpdateP));

            // values maps column or field names to new values for the sql_table_* helpers.
            // priceValues is the argument map for sql_table_updatebtype. resultTable receives a
            // copy of whatever table those helpers return.
            Dictionary<string, object> values = new Dictionary<string, object>();
            Dictionary<string, object> priceValues = new Dictionary<string, object>();
            DataTable resultTable = new DataTable();

            // The switch compares strings, so "05" or " 5" match no case and fall to default. A
            // null EditionName also reaches default.
            switch (product.EditionName)
            {
                case "0":
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "9":
                    // The first check counts live rows (ss=0) of this same typeid whose code
                    // already equals UserCode. For example, typeid 7 already coded P1 with
                    // UserCode P1 gives a count of 1, and the method returns "编码已存在！" (code
                    // already exists).
                    string CmdText = "select count(*) from cm where ptype='" + SqlText(product.UserCode) + "' and typeid='" + SqlText(product.PtypeID) + "' and ss=0";
                    DataTable dt = Stock.Query(CmdText).Tables[0];
                    // count(*) returns exactly one row, so Rows[0][0] exists. Its value is parsed
                    // from text.
                    if ((int.Parse(dt.Rows[0][0].ToString()) > 0)) return "编码已存在！";


                    // The second check looks for the same code on any other live typeid and
                    // returns "编码重复！" (duplicate code). The update continues only when no ss=0 row
                    // anywhere holds UserCode.
                    CmdText = "select count(*) from cm where ptype='" + SqlText(product.UserCode) + "' and typeid<>'" + SqlText(product.PtypeID) + "' and ss=0";
                    dt = Stock.Query(CmdText).Tables[0];
                    if ((int.Parse(dt.Rows[0][0].ToString()) > 0)) return "编码重复！";
                    // A failure in the column updates below returns the failure text directly from
                    // this inner catch.
                    try
                    {
                        // An empty string skips the update. A null UserCode passes SqlText above
                        // as null but throws here, which leads to the failure message.
                        if (product.UserCode.ToString() != "")
                        {
                            CmdText = "update cm set ptype='" + SqlText(product.UserCode) + "' where typeid='" + SqlText(product.PtypeID) + "' and ss=0";
                            Stock.ExecuteSql(CmdText);
                        }

                        // Each non-empty field is written by its own ExecuteSql call, so the name
                        // update runs even when the code was left unchanged.
                        if (product.FullName.ToString() != "")
                        {
                            CmdText = "update cm set cmname='" + SqlText(product.FullName) + "' where typeid='" + SqlText(product.PtypeID) + "' and ss=0";
                            Stock.ExecuteSql(CmdText);
                        }

                        // The barcode goes to ptype01 in this layout.
                        if (product.Barcode.ToString() != "")  //条码
                        {
                            CmdText = "update cm set ptype01='" + SqlText(product.Barcode) + "' where typeid='" + SqlText(product.PtypeID) + "' and ss=0";
                            Stock.ExecuteSql(CmdText);
                        }
                        // An exception in the retail price step is swallowed by the empty catch.
                        // Control then reaches the break and the shared return "1", so the earlier
                        // column updates still count as success.
                        try
                        {
                            priceValues = new Dictionary<string, object>();
                            // The price type name is passed both as the first argument and inside
                            // the map under "类型", with an empty "价格" entry. Only the first cell of
                            // the returned table is used afterwards.
                            priceValues["类型"] = "终端零售价";
                            priceValues["价格"] = "";
                            DataTable zdTableGm = new DataTable();
                            // Copy() keeps a separate table, so the helper's own instance is not
                            // held here.
                            zdTableGm = Stock.sql_table_updatebtype("终端零售价", zdTableGm, priceValues).Copy();

                            // The first cell of the returned table becomes ptype09, and isee is
                            // set to 1 in the same statement. An empty table makes Rows[0] throw,
                            // and the catch below the try swallows that.
                            CmdText = "update cm set ptype09='" + SqlText(zdTableGm.Rows[0][0].ToString()) + "',isee=1 where typeid='" + SqlText(product.PtypeID) + "' and ss=0";
                            Stock.ExecuteSql(CmdText);

                            // This return ends the method on success, so the break below is
                            // reached only when the price step threw.
                            return "1";
                        }
                        catch { }
                    }
                    catch {
                        // Returned when one of the code, name or barcode updates throws.
                        return "修改失败，请检查参数是否正确！";
                    }
                    break;
                case "10":
                case "11":
                case "12":
                case "13":
                case "14":
                case "15":
                case "16":
                case "17":
                case "18":
                case "19":
                case "20":
                case "21":
                case "22":
                case "23":
                    string strSql = "";
                    string stockQtyFlag = "";
                    // isnull replaces a null setting with 'false', and with(nolock) reads without
                    // waiting on locks. Only the first row is read, and an empty result throws
                    // into the outer catch.
                    CmdText = "select isnull(isStockQty,'false') as isStockQty from CS_PlatForm with(nolock)";
                    DataTable isStockQty = Stock.Query(CmdText).Tables[0];
                    // The flag keeps the casing of the stored text for TRUE, true and True, and
                    // maps "0" or "false" to "false". Any other value, such as "1", leaves
                    // stockQtyFlag as the empty string.
                    if (isStockQty.Rows[0][0].ToString() == "0" || isStockQty.Rows[0][0].ToString() == "false") stockQtyFlag = "false";
                    if (isStockQty.Rows[0][0].ToString() == "TRUE") stockQtyFlag = "TRUE";
                    if (isStockQty.Rows[0][0].ToString() == "true") stockQtyFlag = "true";
                    if (isStockQty.Rows[0][0].ToString() == "True") stockQtyFlag = "True";
                    values["typeid"] = product.PtypeID;
                    values["ptype"] = product.FullName;
                    values["cmname"] = product.UserCode;
                    // ptype01 holds at most six characters of the full name, so "ABCDEFGH" is
                    // stored as "ABCDEF". A null FullName throws here and ends in the outer catch.
                    values["ptype01"] = product.FullName.Length > 6 ? product.FullName.Substring(0, 6) : product.FullName;
                    values["ptype02"] = product.NamePy;
                    values["ptype03"] = "";
                    values["ptype05"] = product.Type;
                    values["ptype07"] = product.Standard;
                    values["ptype08"] = product.Area;
                    // ptype11 carries the platform stock-quantity flag worked out above.
                    values["ptype11"] = stockQtyFlag;
                    values["ptype15"] = "false";
                    values["ptype16"] = "false";
                    values["ptype21"] = product.Comment;
                    values["ptype26"] = "false";
                    values["ptype28"] = "false";
                    values["ptype29"] = "false";
                    values["ptype30"] = "";
                    values["ptype31"] = "false";
                    values["ptype32"] = "false";

                    // The whole map is handed to sql_table_hh together with the table name "hh",
                    // and a copy of the returned table is kept.
                    resultTable = Stock.sql_table_hh("hh", resultTable, values).Copy();

                    if ((product.Unit1 != "" ))
                    {
                        strSql = "delete from relation where typeid=" + product.PtypeID + " and hhname='默认'";
                        strSql = strSql + ";insert into relation(Relativeunit1,Relativeunit2,Relativevalue,Typeid,UserCode,hhname,hhcode,changdu)" + 
                            " values ('','',1," + product.PtypeID + 
                            ",'" + product.Barcode + "','默认','',0)";
                        strSql = strSql + "" + product.PtypeID + "' and ss=0";
                        strSql = strSql + ";delete from relation where typeid=" + product.PtypeID + " and Relativeunit2='" + product.Unit1 + "";
                        if (product.RetailPrice != "" )
                            strSql = strSql + ";update CS_Product_Price set UnitPrice=" + product.RetailPrice + " where typeid=" + product.PtypeID + " and priceType='终端零售价'";
                        if (product.SalePrice1 != "")
                            strSql = strSql + ";update CS_Product_Price set UnitPrice=" + product.SalePrice1 + " where typeid=" + product.PtypeID + " and priceType='批发价2'";
                        if (product.SalePrice2 != "")
                            strSql = strSql + ";update CS_Product_Price set UnitPrice=" + product.SalePrice2 + " where typeid=" + product.PtypeID + " and priceType='批发价4'";
                        if (product.SalePrice3 != "")
                            strSql = strSql + ";update CS_Product_Price set UnitPrice=" + product.SalePrice3 + " where typeid=" + product.PtypeID + " and priceType='批发价3'";
                    }
                     
                    if ((product.Unit2 != ""))
                    {
                        strSql = strSql + ";delete from relation where typeid=" + product.PtypeID + " and Relativeunit2='" + product.Unit2 + "' " +
                                ";insert into relation(Relativeunit1,Relativeunit2,Relativevalue,Typeid,UserCode,hhname,hhcode,changdu)" +
                                " values ('',''," + product.UnitRate2 +
                                ",,'','','',0)";   

                    }

                    if ((product.Unit3 != ""))
                    {
                        strSql = strSql + ";delete from relation where typeid=" + product.PtypeID + " and Relativeunit2='" + product.Unit3 + "' " +
                            ";insert into relation(Relativeunit1,Relativeunit2,Relativevalue,Typeid,UserCode,hhname,hhcode,changdu)" +
                            " values ('',''," + product.UnitRate3 +
                            ",,'','','',0)";
                    }

                    if ((strSql != ""))
                    {
                        strSql = strSql + ";update CS_HHFile set couldSale=" + product.PtypeID + " where  DbCode='" + product.PtypeID + "' ";
                    }

                    break;
                case "24":
                case "25":
                case "26":
                case "27":
                case "28":
                case "29":
                case "30":
                case "31":


                    // The "24" to "31" layout stores the product in cm through ptype-numbered
                    // columns. ptype receives the code and cmname the full name.
                    values["typeid"] = product.PtypeID;
                    values["ptype"] = product.UserCode;
                    values["cmname"] = product.FullName;
                    values["ptype01"] = product.NamePy;
                    values["ptype02"] = product.FullName;
                    values["ptype07"] = product.Standard;
                    values["ptype05"] = product.Type;
                    values["ptype08"] = product.Area;
                    // Columns with no matching request field get fixed defaults of "0" or "", so
                    // every key sql_table_cm is given has a value.
                    values["ptype09"] = "0";

                    values["ptype10"] = "";
                    values["ptype11"] = "";
                    values["ptype12"] = "0";
                    values["ptype13"] = "0";
                    values["ptype14"] = "0";

                    values["ptype21"] = product.Comment;
                    values["ptype22"] = "0";
                    values["ptype23"] = "0";
                    values["ptype24"] = product.Barcode;
                    values["ptype25"] = "0";


                    values["ptype28"] = "0";
                    values["ptype29"] = "0";
                    values["ptype30"] = "";


                    // Buy, sale and limit prices are first passed through as raw strings. The
                    // update built below then overwrites most of them with validated numbers.
                    values["ptype39"] = product.BuyPrice1;
                    values["ptype40"] = product.BuyPrice2;
                    values["ptype41"] = product.BuyPrice3;
                    values["ptype42"] = product.BuyPrice4;
                    values["ptype43"] = product.BuyPrice5;
                    values["ptype44"] = product.TopBuyPrice;

                    values["ptype45"] = product.SalePrice1;
                    values["ptype46"] = product.SalePrice2;
                    values["ptype47"] = product.SalePrice3;
                    values["ptype48"] = product.SalePrice4;
                    values["ptype49"] = product.SalePrice5;
                    values["ptype50"] = product.SalePrice6;
                    values["ptype51"] = product.SalePrice7;
                    values["ptype52"] = product.SalePrice8;
                    values["ptype53"] = product.SalePrice9;
                    values["ptype54"] = product.SalePrice10;
                    values["ptype55"] = product.RetailPrice;
                    values["ptype56"] = product.TopSalePrice;
                    values["ptype57"] = product.LowSalePrice;


                    values["ptype58"] = "";
                    values["ptype59"] = "";
                    values["ptype60"] = "";
                    values["ptype61"] = "";
                    values["ptype62"] = "";
                    values["ptype63"] = "";
                    values["ptype64"] = "0";

                    values["ptype65"] = "";
                    values["ptype66"] = "0";
                    values["ptype67"] = "";
                    values["ptype68"] = "";
                    values["ptype69"] = "0";
                    values["ptype70"] = "0";
                    values["ptype71"] = "";
                    values["ptype72"] = "0";
                    values["ptype73"] = "0";
                    values["ptype74"] = "0";

                    values["ptype75"] = "0";
                    values["ptype76"] = "";
                    values["ptype77"] = "0";
                    values["ptype78"] = "0";
                    values["ptype79"] = "0";
                    values["ptype80"] = "0";
                    values["ptype81"] = "0";
                    values["ptype82"] = "0";
                    values["ptype99"] = string.Empty;
                    // Writes the cm row through sql_table_cm. This happens before the price
                    // update, so a FormatException in that update leaves this write in place and
                    // still returns the failure text.
                    resultTable = Stock.sql_table_cm("cm", resultTable, values).Copy();


                    // Each price is written unquoted. A blank value becomes 0, and any other value
                    // must pass SqlNumber or the method fails. For example, BuyPrice1 " 12.5 " is
                    // trimmed to "12.5", while BuyPrice2 " 3 " is validated and returned with its
                    // spaces. A null price throws at Trim().
                    StringBuilder priceSql = new StringBuilder();
                    priceSql.Append("update cm set ptype39=" + (product.BuyPrice1.Trim() == "" ? "0" : SqlNumber(product.BuyPrice1.Trim())) + ",ptype40=" +
                        (product.BuyPrice2.Trim() == "" ? "0" : SqlNumber(product.BuyPrice2)) + ",ptype41=" +
                        (product.BuyPrice3.Trim() == "" ? "0" : SqlNumber(product.BuyPrice3)) + ",ptype42=" +
                        (product.BuyPrice4.Trim() == "" ? "0" : SqlNumber(product.BuyPrice4)) + ",ptype43=" +
                        (product.BuyPrice5.Trim() == "" ? "0" : SqlNumber(product.BuyPrice5)) + ",");


                    priceSql.Append("ptype45=" + (product.SalePrice1.Trim() == "" ? "0" : SqlNumber(product.SalePrice1.Trim())) + ",ptype46=" +
                    (product.SalePrice2.Trim() == "" ? "0" : SqlNumber(product.SalePrice2)) + ",ptype47=" +
                    (product.SalePrice3.Trim() == "" ? "0" : SqlNumber(product.SalePrice3)) + ",ptype48=" +
                    (product.SalePrice4.Trim() == "" ? "0" : SqlNumber(product.SalePrice4)) + ",ptype49=" +
                    (product.SalePrice5.Trim() == "" ? "0" : SqlNumber(product.SalePrice5)) + ",ptype50=" +
                    (product.SalePrice6.Trim() == "" ? "0" : SqlNumber(product.SalePrice6)) + ",");


                    // SalePrice8 to SalePrice10 (ptype52 to ptype54) are not in this update and
                    // keep the raw strings given to sql_table_cm.
                    priceSql.Append("ptype51=" + (product.SalePrice7.Trim() == "" ? "0" : SqlNumber(product.SalePrice7)) + ",ptype55=" +
                        (product.RetailPrice.Trim() == "" ? "0" : SqlNumber(product.RetailPrice)) + ",ptype56=" +
                        (product.TopSalePrice.Trim() == "" ? "0" : SqlNumber(product.TopSalePrice)) + ",ptype44=" +
                        (product.TopBuyPrice.Trim() == "" ? "0" : SqlNumber(product.TopBuyPrice)) + ",ptype57=" +
                        (product.LowSalePrice.Trim() == "" ? "0" : SqlNumber(product.LowSalePrice)) + ",");

                    // The typeid is also validated as a number and written unquoted, so a
                    // non-numeric PtypeID makes the method return the failure text.
                    priceSql.Append("isee=1 where typeid=" + SqlNumber(product.PtypeID) + "");

                    Stock.ExecuteSql(priceSql.ToString());

                    string unitSql = "";

                    //计量单位
                    if ((product.Unit1 != ""))
                    {
                        unitSql = "delete from relation where typeid=" + product.PtypeID + "";
                        // Unit names are matched exactly against CS_Units.FullName, with quotes
                        // doubled by SqlText.
                        string unitQuery = "select UnitID from CS_Units with(nolock) where FullName='" + SqlText(product.Unit1) + "'";
                        DataTable unitTable = Stock.Query(unitQuery).Tables[0];
                        if (unitTable.Rows.Count > 0)
                        {
                            unitSql = "insert relation(Typeid,Chang,isB,hhname,hhcode) select Typeid,'" + product.PtypeID + "',0,'默认','" + unitTable.Rows[0]["UnitID"].ToString() + "' from cm where typeid='' ";
                        }
                        else
                        {
                            // When no unit with that name exists, a new CS_Units row is inserted
                            // with State 1 and BasicRate 0. It is then looked up again to obtain
                            // the UnitID that the database assigned.
                            unitQuery = "insert into CS_Units(FullName,NameEn,NamePy,Macro,UnitGroupName,BasicRate,State)values('" + SqlText(product.Unit1) + "','" + SqlText(product.Unit2) + "','',1,'',0,1)";
                            Stock.ExecuteSql(unitQuery);


                            string newUnitQuery = "select UnitID from CS_Units with(nolock) where FullName='" + SqlText(product.Unit1) + "' ";
                            DataTable newUnitTable = Stock.Query(newUnitQuery).Tables[0];
                            if (newUnitTable.Rows.Count > 0)
                            {

                                unitSql = "insert relation(Typeid,Chang,isB,hhname,hhcode) select Typeid,'" + product.PtypeID + "',0,'默认','" + newUnitTable.Rows[0]["UnitID"].ToString() + "' from cm where typeid='' ";
                            }

                        }
                    }


                    // Units 2 and 3 are handled independently of unit 1. Each is looked up or
                    // created in CS_Units on its own.
                    if (product.Unit2 != "")
                    {
                        // A blank conversion rate is replaced with "0" on the request object
                        // itself, so later reads of UnitRate2 see "0".
                        if (product.UnitRate2 == "") product.UnitRate2 = "0";
                        string unitIdQuery = "select UnitID from CS_Units with(nolock) where FullName='" + SqlText(product.Unit2) + "' ";
                        DataTable unitIdTable = Stock.Query(unitIdQuery).Tables[0];
                        if (unitIdTable.Rows.Count > 0)
                        {
                            unitSql = unitSql + ";insert relation(Typeid,Chang,isB,hhname,hhcode,Changdu) select Typeid,'" + product.PtypeID + "',0,'默认','" + unitIdTable.Rows[0]["UnitID"].ToString() + "'," + product.UnitRate2 + " from cm where typeid='' ";
                        }
                        else
                        {
                            string insertUnit = "insert into CS_Units(FullName,NameEn,NamePy,Macro,UnitGroupName,BasicRate,State)" +
                            "values('" + SqlText(product.Unit2) + "','" + SqlText(product.Unit2) +
                            "','',1,'',0,1)";
                            // The second unit is stored with its name in both FullName and NameEn.
                            Stock.ExecuteSql(insertUnit);
                            string newUnitQuery = "select UnitID from CS_Units with(nolock) where FullName='" + SqlText(product.Unit2) + "' ";
                            DataTable newUnitTable = Stock.Query(newUnitQuery).Tables[0];
                            if (newUnitTable.Rows.Count > 0)
                            {
                                unitSql = unitSql + ";insert relation(Typeid,Chang,isB,hhname,hhcode,Changdu) select Typeid,'" + product.PtypeID + "',0,'默认','" + newUnitTable.Rows[0]["UnitID"].ToString() + "'," + product.UnitRate2 + " from cm where typeid='' ";
                            }

                        }
                    }

                    if ((product.Unit3 != ""))
                    {
                        // A blank UnitRate3 likewise becomes "0" before use.
                        if (product.UnitRate3 == "") product.UnitRate3 = "0";
                        string unitIdQuery = "select UnitID from CS_Units with(nolock) where FullName='" + SqlText(product.Unit3) + "' ";
                        DataTable unitIdTable = Stock.Query(unitIdQuery).Tables[0];
                        if (unitIdTable.Rows.Count > 0)
                        {
                            unitSql = unitSql + ";insert relation(Typeid,Chang,isB,hhname,hhcode,Changdu) select Typeid,'" + product.PtypeID + "',0,'默认','" + unitIdTable.Rows[0]["UnitID"].ToString() + "'," + product.UnitRate3 + " from cm where typeid='' ";
                        }
                        else
                        {
                            string insertUnit = "insert into CS_Units(FullName,NameEn,NamePy,Macro,UnitGroupName,BasicRate,State)" +
                                "values('" + SqlText(product.Unit3) + "','" + SqlText(product.Unit3) +
                                "','',1,'',0,1)";

                            // The insert runs at once through ExecuteSql, so a new unit stays in
                            // CS_Units even if a later step fails.
                            Stock.ExecuteSql(insertUnit);

                            string newUnitQuery = "select UnitID from CS_Units with(nolock) where FullName='" + SqlText(product.Unit3) + "' ";
                            DataTable newUnitTable = Stock.Query(newUnitQuery).Tables[0];
                            if (newUnitTable.Rows.Count > 0)
                            {
                                unitSql = unitSql + ";insert relation(Typeid,Chang,isB,hhname,hhcode,Changdu) select Typeid,'" + product.PtypeID + "',0,'默认','" + newUnitTable.Rows[0]["UnitID"].ToString() + "'," + product.UnitRate3 + " from cm where typeid='' ";
                            }

                        }

                    }



                    break;
                case "32":
                case "33":
                case "34":
                case "35":
                case "36":
                case "37":
                case "38":



                    // The "32" to "38" layout passes named product fields to sql_table_cm under
                    // the same "cm" table name but with a different key set.
                    values["typeid"] = product.PtypeID;
                    values["couldSale"] = "false";
                    values["FullName"] = product.FullName;
                    values["Barcode"] = "";
                    values["CmCode"] = "";
                    values["PackageCount"] = 0;
                    values["MultipleOf"] = "1";
                    values["NamePy"] = product.NamePy;
                    values["UserCode"] = product.UserCode;
                    values["Standard"] = product.Standard;
                    values["Type"] = product.Type;
                    values["Area"] = product.Area;
                    // The unit names and rates are stored as given. This path does not look up or
                    // create CS_Units rows.
                    values["Unit1"] = product.Unit1;
                    values["Unit2"] = product.Unit2;
                    values["Unit3"] = product.Unit3;
                    values["Unit4"] = "";
                    values["UnitRate2"] = product.UnitRate2;
                    values["UnitRate3"] = product.UnitRate3;
                    values["isPwdSale"] = "false";
                    values["couldlotSale"] = "false";
                    values["isEffectSale"] = "false";
                    values["Comment"] = product.Comment;
                    values["AddDate"] = product.NamePy;
                    // Buy prices, RetailPrice and LowSalePrice come from the request unvalidated,
                    // while every SalePrice key below is forced to "0".
                    values["BuyPrice1"] = product.BuyPrice1;
                    values["BuyPrice2"] = product.BuyPrice2;
                    values["BuyPrice3"] = product.BuyPrice3;
                    values["BuyPrice4"] = product.BuyPrice4;
                    values["BuyPrice5"] = product.BuyPrice5;
                    values["BuyPrice6"] = product.BuyPrice6;
                    values["RetailPrice"] = product.RetailPrice;
                    values["LowSalePrice"] = product.LowSalePrice;
                    values["isUsed"] = "false";
                    values["Ratio1"] = 0;
                    values["Ratio2"] = 0;
                    values["Ratio3"] = 0;
                    values["Ratio4"] = 0;
                    values["ChangeDate"] = "";
                    values["Ins_ID"] = "2015/12/04";
                    values["PathNumber"] = "0";
                    values["DbSiteNumber"] = "2015/11/03";
                    values["Saler"] = "2015/11/03";
                    values["SalePrice1"] = "0";
                    values["SalePrice2"] = "0";
                    values["SalePrice3"] = "0";
                    values["SalePrice4"] = "0";
                    values["SalePrice5"] = "0";
                    values["SalePrice6"] = "0";
                    values["SalePrice7"] = "0";
                    values["SalePrice8"] = "0";
                    values["SalePrice9"] = "0";
                    values["SalePrice10"] = "0";
                    values["sourceCode"] = string.Empty;
                    values["Field01"] = "0";
                    values["Field02"] = "false";
                    values["Field03"] = 0;
                    values["Field04"] = 0;
                    values["Field05"] = 0;
                    values["Field06"] = 0;
                    values["Field07"] = "false";
                    values["Field08"] = "";
                    values["Field09"] = "";
                    values["Field10"] = "false";
                    values["Field11"] = "";
                    values["Field12"] = "";
                    values["Field13"] = "";
                    values["Field14"] = "";
                    values["Field15"] = "";
                    values["Field16"] = "";
                    values["Field17"] = "";
                    values["Field18"] = "";
                    // The barcode is stored in Field19, while the Barcode key itself is set to an
                    // empty string.
                    values["Field19"] = product.Barcode;
                    values["Field20"] = "false";
                    values["Field21"] = "false";
                    values["Field22"] = 0;
                    values["Field23"] = "false";
                    values["Field24"] = "";
                    // This path ends after the single sql_table_cm call and does no separate price
                    // or unit statements.
                    resultTable = Stock.sql_table_cm("cm", resultTable, values).Copy();
                    break;
                // Unknown editions do nothing and reach the shared return "1".
                default:
                    break;



            }

            // Reached by the "10" to "23", "24" to "31", "32" to "38" and default paths, and by
            // editions "0" to "9" when their price step threw.
            return "1";


                }
                catch
            {   return "修改失败，请检查参数是否正确！";  }


        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, so it's
        /// becomes it''s. Null is returned as null, and string concatenation then inserts nothing.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Validates a value before it is placed unquoted in SQL and returns the original string,
        /// spaces included, rather than a reformatted number.
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            // NumberStyles.Float with the invariant culture accepts surrounding spaces, a leading
            // sign, a '.' decimal point and an exponent such as "1e3". It rejects thousands
            // separators, so "1,5" throws FormatException. Null also throws.
            if (value == null || !decimal.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                throw new FormatException();
            return value;
        }

    
    
    }

}
