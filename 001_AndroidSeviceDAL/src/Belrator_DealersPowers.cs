/*
 * Builds and runs a paged query for dealer power rows, choosing its SQL fragments by edition name.
 * GetDealersAtypeUserWeb first builds a filter fragment, str0, from typeId. A switch over
 * EditionName then picks a group of editions. Within each group, UserId and the code returned by
 * stock.sqltoname decide which fragments are joined into a count text and a page text. The count
 * text runs first and sets recordCount through the ref parameter. The page text runs once after
 * the switch, and its table goes to ToDealersPowersList, which turns each row into a DealersPowers
 * model and maps the PZT code to a display word.
 */
using System.Collections.Generic;
using AndroidSevice.Model;
using System.Data;
using System.Data.SqlClient;
using AndroidSevice.Common;

namespace AndroidSevice.DAL
{
    public partial class Belrator_DealersPowers
    {
        /// <summary>
        /// Returns one page of DealersPowers and writes the total row count to recordCount. The
        /// caller must pass a non-null typeId, because typeId.Length is read. pIndex is one-based:
        /// the page texts get pageSize as format argument 0 and the offset pageSize * (pIndex - 1)
        /// as argument 1. For example, pageSize 20 and pIndex 3 give an offset of 40, and pIndex 1
        /// gives 0.
        /// </summary>
        public List<AndroidSevice.Model.DealersPowers> GetDealersAtypeUserWeb(Maticsoft.DBUtility.DbHelperSQL stock, string EditionName, int pageSize, int pIndex, ref int recordCount, string sqlWhere, string order, string typeId, string UserId)
        {
            // str0 holds the CM_TypeID filter fragment. It is set before the switch, and each
            // edition group then appends to it or replaces it.
            string str0 = "";
            string strselect = "";
            string str = "";
            string strdata = "";
            string wherestr = "";
            string str3 = "";
            // str2 holds the plain typeId in-list. It is read again only in the "09" user branch
            // of the key-and-finish group.
            string str2 = "";
            string strCount = "";
            string userSql = "";
            // userFlag is the code that stock.sqltoname returns for the user. Every group compares
            // it with "09" and "" to pick its fragment set, and any other value falls through to
            // the UserId-specific texts.
            string userFlag = "";
            DataTable dtCount;

            DataTable dt = new DataTable();
            dt.Clear();
            // A non-empty typeId is inserted as it stands inside "in ( )", so it must already be a
            // comma-separated list that SQL can read.
            if (typeId != "")
            {
                str2 = "and CM_TypeID in (" + typeId + ") ";
                str0 = "and CM_TypeID in (" + typeId + ") ";
            }
            if (typeId == "")
            {
                // With no typeId, the editions listed here start with no type filter. Every other
                // edition is limited to the type IDs whose CM_XiaoSJCBM is '999999'. Some editions
                // in the first switch group, such as KehuQ3DMSInterface, are not in this list. For
                // them, with an empty typeId, str0 gets both this subquery and the CM_XiaoSJCBM
                // condition added at the top of that group.
                if (
                    EditionName == "IndonesiaQ3DMSInterface" ||
                    EditionName == "IndonesiaQ3DMSInterfaceSynoRia" ||
                    EditionName == "KehuQ3DMSInterfaceSynoRia" ||
                    EditionName == "KehuEvnoliaKeyandFinish8680" ||
                    EditionName == "KehuQ3DMSInterfaceD13KeyandFinish" ||
                    EditionName == "KehuAndroidKeyandQ3DMSInterface" ||
                    EditionName == "KehuLorneniaCandleQ3DMSInterface" ||
                    EditionName == "KehuBrarefenCandleQ3DMSInterface" ||
                    EditionName == "KehuValviriaCandleQ3DMSInterface" ||
                    EditionName == "KehuMilanCandleQ3DMSInterface" ||
                    EditionName == "KehuOntimeCandleQ3DMSInterface" ||
                    EditionName == "KehuNorletoCandleQ3DMSInterface" ||
                    EditionName == "KehuLorretorCandleQ3DMSInterface" ||
                    EditionName == "KehuSyrefenCandleQ3DMSInterface" ||
                    EditionName == "KehuElremexCandleQ3DMSInterface" ||
                    EditionName == "KehuDalrevoCandleQ3DMSInterface" ||
                    EditionName == "KehuSoldezoCandleQ3DMSInterface"
                    )
                {
                    str0 = "";
                }
                else
                {
                    str0 = "and CM_TypeID in (select distinct CM_TypeID from CM_CarType where CM_XiaoSJCBM='999999')";
                }
            }
            // Each case group ends in a break once strdata is set. An edition outside every group
            // leaves strdata empty and recordCount at the value the caller passed in.
            switch (EditionName)
            {
                case "KehuAndroidKeyandQ3DMSInterface":
                case "KehuLorneniaCandleQ3DMSInterface":
                case "KehuBrarefenCandleQ3DMSInterface":
                case "KehuValviriaCandleQ3DMSInterface":
                case "KehuMilanCandleQ3DMSInterface":
                case "KehuOntimeCandleQ3DMSInterface":
                case "KehuNorletoCandleQ3DMSInterface":
                case "KehuMellelioCandleQ3DMSInterface":
                case "KehuQ3DMSInterface":
                case "KehuLorretorCandleQ3DMSInterface":
                case "KehuSyrefenCandleQ3DMSInterface":
                case "KehuElremexCandleQ3DMSInterface":
                case "KehuDalrevoCandleQ3DMSInterface":
                case "KehuSoldezoCandleQ3DMSInterface":
                    // An empty typeId keeps only rows with CM_XiaoSJCBM 999999, and a typeId of
                    // five or more characters excludes them. A typeId of one to four characters
                    // adds no CM_XiaoSJCBM condition.
                    if (typeId == "" || typeId.Length == 0)
                    {
                        str0 += "and CM_XiaoSJCBM=999999 ";
                    }
                    else if (typeId.Length >= 5)
                    {
                        str0 += "and CM_XiaoSJCBM<>999999 ";
                    }
                    // The CASE is checked top to bottom, so the first match sets img. Example:
                    // carday 0, backday 2, ljorder -1 fails the first test on backday and gets 2.
                    // Example: carday 3, carnum 4 fails the first three tests and gets 4 because
                    // carday is under 5.
                    str3 = " CASE  WHEN carday<1 and backday<1 and ljorder<0 THEN 1 WHEN carday<1 and ljorder<0 then 2 WHEN carnum = 0 OR carday<0 THEN 3 WHEN carday< 5 THEN 4 ELSE 5 END AS img,";
                    // These summed columns go only into the page text, so changing them does not
                    // change the count query.
                    strselect = " sum(ExceptMonth1) AS ExceptMonth1, sum(ExceptMonth2) AS ExceptMonth2,sum(ExceptMonth3) AS ExceptMonth3 ,sum(UseLastYear) AS UseLastYear,sum(UsePre1Month) AS UsePre1Month,sum(UsePre2Month) AS UsePre2Month,sum(UsePre3Month) AS UsePre3Month,sum(UseMonth1) AS UseMonth1,sum(UseMonth2) AS UseMonth2,sum(UseMonth3) AS UseMonth3,sum(LastQtyAmount) AS LastQtyAmount,sum(WriteOffQtyAmount) AS WriteOffQtyAmount,sum(CarStock) AS CarStock,sum(LastMonthTZ) AS LastMonthTZ,sum(NowMonthUse) AS NowMonthUse,sum(ZtkNum) AS ZtkNum,";
                    strCount = "select   count(*)  ";
                    wherestr = "";
                    // With no UserId, the texts are built without a user lookup. UserId is then
                    // empty, so the joined text holds only str3 and str0.
                    if (UserId == "")
                    {
                        // string.Format puts sqlWhere into any {0} item in the joined text. The
                        // count result must be a single integer in the first cell of the first
                        // row.
                        str = string.Format("" + str3 + "" + UserId + "" + str0 + "", sqlWhere);
                        dtCount = stock.Query(str).Tables[0];
                        // If the count query returns no row, reading Rows[0] throws. If the cell
                        // is not an integer, including a database null, int.Parse throws.
                        recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                        // The page text repeats str3, UserId and str0 twice, once for each part of
                        // the paged query. Format arguments 0 and 1 are the page size and the row
                        // offset.
                        strdata = string.Format("" + strselect + "" + wherestr + "" + str3 + "" + str3 + "" + strCount + "" + str3 + "" + UserId + "" + str0 + "" + str3 + "" + UserId + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                        break;
                    }
                    userSql = "" + UserId + "";
                    // The user's code is looked up before branching. The "09" code is the same
                    // value that ToDealersPowersList shows as 停用 for PZT.
                    userFlag = stock.sqltoname(userSql, 0);
                    // For code "09", both typeId cases build the count and page texts from str0
                    // alone, without UserId or str3.
                    if (userFlag == "09")
                    {
                        if (typeId == "")
                        {
                            str = string.Format("" + str0 + "", sqlWhere);
                            dtCount = stock.Query(str).Tables[0];
                            recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                            strdata = string.Format("" + strselect + "" + wherestr + "" + str3 + "" + str3 + "" + strCount + "" + str0 + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                            break;
                        }
                        str = string.Format("" + str0 + "", sqlWhere);
                        dtCount = stock.Query(str).Tables[0];
                        recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                        strdata = string.Format("" + strselect + "" + wherestr + "" + str3 + "" + str3 + "" + strCount + "" + str0 + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                        break;
                    }
                    // For an empty code, the count text with an empty typeId is built from
                    // sqlWhere alone. With a typeId, it is built from str0.
                    if (userFlag == "")
                    {
                        if (typeId == "")
                        {
                            str = string.Format("", sqlWhere);
                            dtCount = stock.Query(str).Tables[0];
                            recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                            strdata = string.Format("" + strselect + "" + wherestr + "" + str3 + "" + str3 + "" + strCount + "", pageSize, pageSize * (pIndex - 1));
                            break;
                        }
                        str = string.Format("" + str0 + "", sqlWhere);
                        dtCount = stock.Query(str).Tables[0];
                        recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                        strdata = string.Format("" + strselect + "" + wherestr + "" + str3 + "" + str3 + "" + strCount + "" + str0 + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                        break;
                    }
                    // For any other code, the texts include the UserId fragment between str3 and
                    // str0, the same as in the no-user path.
                    str = string.Format("" + str3 + "" + UserId + "" + str0 + "", sqlWhere);
                    dtCount = stock.Query(str).Tables[0];
                    recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                    strdata = string.Format("" + strselect + "" + wherestr + "" + str3 + "" + str3 + "" + strCount + "" + str3 + "" + UserId + "" + str0 + "" + str3 + "" + UserId + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                    break;

                case "KehuMelretoCandleQ3DMSInterface":
                case "KehuNorvefenCandleQ3DMSInterface":
                case "KehuWeltadexCandleQ3DMSInterface":
                case "KehuBridavioCandleQ3DMSInterface":
                case "KehuLander8200":
                case "KehuLander8210":
                case "KehuLander8220":
                case "KehuEvnoliaKeyandFinish8210":
                case "KehuQ3DMSInterfaceBak":
                    // For this group, the appended fragments are empty, so str0 stays as it was
                    // set before the switch.
                    if (typeId == "")
                    {
                        str0 += "";
                    }
                    else if (typeId.Length >= 5)
                    {
                        str0 += "";
                    }
                    // str3, strselect, strCount and wherestr are reset to empty here. The joined
                    // texts therefore carry only UserId and str0, whatever their order in the
                    // concatenation.
                    str3 = "";
                    strselect = "";
                    strCount = "";
                    wherestr = "";
                    // The branching on UserId and userFlag below follows the first group, with
                    // str3 placed before strselect in the page texts.
                    if (UserId == "")
                    {
                        str = string.Format("" + str3 + "" + UserId + "" + str0 + "", sqlWhere);
                        dtCount = stock.Query(str).Tables[0];
                        recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                        strdata = string.Format("" + strselect + "" + wherestr + "" + str3 + "" + str3 + "" + strCount + "" + str3 + "" + UserId + "" + str0 + "" + str3 + "" + UserId + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                        break;
                    }
                    userSql = "" + UserId + "";
                    userFlag = stock.sqltoname(userSql, 0);
                    // For code "09", the count and page texts come from str0 only.
                    if (userFlag == "09")
                    {
                        if (typeId == "")
                        {
                            str = string.Format("" + str0 + "", sqlWhere);
                            dtCount = stock.Query(str).Tables[0];
                            recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                            strdata = string.Format("" + str3 + "" + strselect + "" + wherestr + "" + str3 + "" + strCount + "" + str0 + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                            break;
                        }
                        str = string.Format("" + str0 + "", sqlWhere);
                        dtCount = stock.Query(str).Tables[0];
                        recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                        strdata = string.Format("" + str3 + "" + strselect + "" + wherestr + "" + str3 + "" + strCount + "" + str0 + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                        break;
                    }
                    // For an empty code, the count text is built from str0 whether or not typeId
                    // is given.
                    if (userFlag == "")
                    {
                        if (typeId == "")
                        {
                            str = string.Format("" + str0 + "", sqlWhere);
                            dtCount = stock.Query(str).Tables[0];
                            recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                            strdata = string.Format("" + str3 + "" + strselect + "" + wherestr + "" + str3 + "" + strCount + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                            break;
                        }
                        str = string.Format("" + str0 + "", sqlWhere);
                        dtCount = stock.Query(str).Tables[0];
                        recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                        strdata = string.Format("" + str3 + "" + strselect + "" + wherestr + "" + str3 + "" + strCount + "" + str0 + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                        break;
                    }
                    // The fallback for any other code adds the UserId fragment around str0 in both
                    // texts.
                    str = string.Format("" + str3 + "" + UserId + "" + str0 + "", sqlWhere);
                    dtCount = stock.Query(str).Tables[0];
                    recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                    strdata = string.Format("" + str3 + "" + strselect + "" + wherestr + "" + str3 + "" + strCount + "" + str3 + "" + UserId + "" + str0 + "" + str3 + "" + UserId + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                    break;

                case "IndonesiaQ3DMSInterfaceD712KeyandFinish":
                case "IndonesiaQ3DMSInterfaceC712KeyandFinish":
                case "IndonesiaQ3DMSInterfaceV188Key":
                case "KehuQ3DMSInterfaceD303Key":
                case "KehuQ3DMSInterfaceD306Key":
                case "KehuQ3DMSInterfaceC-KS8152BHPAYandAKey":
                case "KehuQ3DMSInterfaceD16KeyandFinish":
                case "KehuQ3DMSInterfaceD18KeyandFinish":
                case "KehuQ3DMSInterfaceD21KeyandFinish":
                case "KehuQ3DMSInterfaceD12KeyandFinish":
                case "KehuQ3DMSInterfaceC8KeyandFinish":
                case "KehuQ3DMSInterfaceA6KeyandFinish":
                case "KehuQ3DMSInterfaceD08KeyandFinish_8118":
                case "KehuQ3DMSInterfaceD10KeyandFinish":
                case "KehuQ3DMSInterfaceD11KeyandFinish":
                case "KehuQ3DMSInterfaceD08KeyandFinish":
                    // The statement run here has any exception swallowed, so the count and page
                    // queries below still run if it fails.
                    try
                    {
                        stock.ExecuteSql("");
                    }
                    catch
                    {
                    }
                    // A non-empty typeId resets str0 to the plain in-list, which drops any
                    // subquery set before the switch.
                    if (typeId != "") str0 = "and CM_TypeID in (" + typeId + ") ";
                    // With an empty typeId, PM_LimitedTo ='0' is added here and again at the next
                    // typeId check. For example, an edition outside the first list ends with the
                    // CM_XiaoSJCBM subquery followed by the PM_LimitedTo test twice.
                    if (typeId == "")
                    {
                        str0 += "and PM_LimitedTo ='0' ";
                    }
                    else if (typeId.Length >= 5)
                    {
                        str0 += "";
                    }
                    str3 = "";
                    strselect = "";
                    strCount = "";
                    wherestr = "";
                    if (typeId == "")
                    {
                        str0 += "and PM_LimitedTo ='0' ";
                    }
                    else if (typeId.Length >= 5 && typeId.Length < 10)
                    {
                        str0 += " and CM_TypeID in (select distinct CM_TypeID from CM_CarType ";
                        str0 += "";
                    }
                    else if (typeId.Length >= 10)
                    {
                        if (typeId == "999999")
                        {
                            str0 = "and PM_LimitedTo ='0' and CM_TypeID in (select CM_TypeID from CM_CarType where CM_ProNum in (select CM_ProNum ";
                            str0 += "from CM_CarType where CM_TypeID in ('" + typeId + "')))";
                        }
                        else
                        {
                            // In this branch, typeId is wrapped in single quotes as one string
                            // literal. This differs from the unquoted in-list built at the start.
                            str0 += "(select CM_ProNum from CM_CarType where CM_TypeID in ('" + typeId + "')))";
                        }
                    }
                    // No-user path: the count and page texts use str3, the empty UserId and str0,
                    // with sqlWhere and the paging arguments as format items.
                    if (UserId == "")
                    {
                        str = string.Format("" + str3 + "" + UserId + "" + str0 + "", sqlWhere);
                        dtCount = stock.Query(str).Tables[0];
                        recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                        strdata = string.Format("" + strselect + "" + wherestr + "" + str3 + "" + str3 + "" + strCount + "" + str3 + "" + UserId + "" + str0 + "" + str3 + "" + UserId + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                        break;
                    }
                    userSql = "" + UserId + "";
                    userFlag = stock.sqltoname(userSql, 0);
                    // The three user-code branches below share one pattern. An empty typeId uses
                    // str0, a typeId of exactly five characters uses typeId alone, and any other
                    // length uses UserId followed by typeId.
                    if (userFlag == "09")
                    {
                        if (typeId == "" || typeId.Length == 0)
                        {
                            str = string.Format("" + str3 + "" + UserId + "" + str0 + "", sqlWhere);
                            dtCount = stock.Query(str).Tables[0];
                            recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                            strdata = string.Format("" + strselect + "" + str3 + "" + wherestr + "" + str3 + "" + strCount + "" + str3 + "" + UserId + "" + str0 + "" + str3 + "" + UserId + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                            break;
                        }
                        // The five-character case bypasses str0 entirely, so the PM_LimitedTo and
                        // CM_TypeID fragments built above are not applied.
                        if (typeId != "" && typeId.Length == 5)
                        {
                            str = string.Format("" + typeId + "", sqlWhere);
                            dtCount = stock.Query(str).Tables[0];
                            recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                            strdata = string.Format("" + typeId + "" + typeId + "", pageSize, pageSize * (pIndex - 1));
                            break;
                        }
                        if (typeId == "")
                        {
                            str = string.Format("" + UserId + "" + typeId + "", sqlWhere);
                            dtCount = stock.Query(str).Tables[0];
                            recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                            strdata = string.Format("" + UserId + "" + typeId + "" + UserId + "" + typeId + "", pageSize, pageSize * (pIndex - 1));
                            break;
                        }
                        str = string.Format("" + UserId + "" + typeId + "", sqlWhere);
                        dtCount = stock.Query(str).Tables[0];
                        recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                        // Only this "09" page text inserts str2, the plain in-list, between the
                        // two UserId and typeId pairs. The same case for other codes has no str2.
                        strdata = string.Format("" + UserId + "" + typeId + "" + str2 + "" + UserId + "" + typeId + "", pageSize, pageSize * (pIndex - 1));
                        break;
                    }
                    // For an empty code, the branches match the "09" ones, except that the
                    // long-typeId page text has no str2.
                    if (userFlag == "")
                    {
                        if (typeId == "" || typeId.Length == 0)
                        {
                            str = string.Format("" + str3 + "" + UserId + "" + str0 + "", sqlWhere);
                            dtCount = stock.Query(str).Tables[0];
                            recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                            strdata = string.Format("" + strselect + "" + wherestr + "" + str3 + "" + str3 + "" + strCount + "" + str3 + "" + UserId + "" + str0 + "" + str3 + "" + UserId + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                            break;
                        }
                        if (typeId != "" && typeId.Length == 5)
                        {
                            str = string.Format("" + typeId + "", sqlWhere);
                            dtCount = stock.Query(str).Tables[0];
                            recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                            strdata = string.Format("" + typeId + "" + typeId + "", pageSize, pageSize * (pIndex - 1));
                            break;
                        }
                        if (typeId == "")
                        {
                            str = string.Format("" + UserId + "" + typeId + "", sqlWhere);
                            dtCount = stock.Query(str).Tables[0];
                            recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                            strdata = string.Format("" + UserId + "" + typeId + "" + UserId + "" + typeId + "", pageSize, pageSize * (pIndex - 1));
                            break;
                        }
                        str = string.Format("" + UserId + "" + typeId + "", sqlWhere);
                        dtCount = stock.Query(str).Tables[0];
                        recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                        strdata = string.Format("" + UserId + "" + typeId + "" + UserId + "" + typeId + "", pageSize, pageSize * (pIndex - 1));
                        break;
                    }
                    // Any other code follows the same typeId-length tests.
                    if (typeId == "" || typeId.Length == 0)
                    {
                        str = string.Format("" + str3 + "" + UserId + "" + str0 + "", sqlWhere);
                        dtCount = stock.Query(str).Tables[0];
                        recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                        strdata = string.Format("" + strselect + "" + wherestr + "" + str3 + "" + str3 + "" + strCount + "" + str3 + "" + UserId + "" + str0 + "" + str3 + "" + UserId + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                        break;
                    }
                    if (typeId != "" && typeId.Length == 5)
                    {
                        str = string.Format("" + typeId + "", sqlWhere);
                        dtCount = stock.Query(str).Tables[0];
                        recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                        strdata = string.Format("" + typeId + "" + typeId + "", pageSize, pageSize * (pIndex - 1));
                        break;
                    }
                    if (typeId == "")
                    {
                        str = string.Format("" + UserId + "" + typeId + "", sqlWhere);
                        dtCount = stock.Query(str).Tables[0];
                        recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                        strdata = string.Format("" + UserId + "" + typeId + "" + UserId + "" + typeId + "", pageSize, pageSize * (pIndex - 1));
                        break;
                    }
                    // The final case, a typeId that is neither empty nor five characters long,
                    // builds both texts from UserId and typeId.
                    str = string.Format("" + UserId + "" + typeId + "", sqlWhere);
                    dtCount = stock.Query(str).Tables[0];
                    recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                    strdata = string.Format("" + UserId + "" + typeId + "" + UserId + "" + typeId + "", pageSize, pageSize * (pIndex - 1));
                    break;

                case "IndonesiaQ3DMSInterface":
                case "IndonesiaQ3DMSInterfaceSynoRia":
                case "KehuQ3DMSInterfaceSynoRia":
                case "KehuEvnoliaKeyandFinish8680":
                case "KehuQ3DMSInterfaceD07KeyandFinish":
                case "KehuQ3DMSInterfaceD12AKeyandFinish":
                case "KehuQ3DMSInterfaceD13KeyandFinish":
                case "KehuQ3DMSInterfaceF88KeyandFinish":
                    // An empty typeId keeps str0 as set before the switch, which is empty for the
                    // editions in this group that appear in the first list. A typeId of one to
                    // five characters clears the filter.
                    if (typeId == "")
                    {
                        str0 += "";
                    }
                    else if (typeId.Length <= 5)
                    {
                        str0 = "";
                    }
                    else
                    {
                        // A typeId longer than five characters replaces str0 with a CM_TypeID
                        // in-list starting with typeId, so the earlier value is discarded.
                        str0 = "and CM_TypeID in (" + typeId + "";
                    }
                    str3 = "";
                    strselect = "";
                    strCount = "";
                    wherestr = "";
                    // With no UserId, both texts are joined from str3, UserId and str0, and str3
                    // leads the page text here.
                    if (UserId == "")
                    {
                        str = string.Format("" + str3 + "" + UserId + "" + str0 + "", sqlWhere);
                        dtCount = stock.Query(str).Tables[0];
                        recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                        strdata = string.Format("" + str3 + "" + strselect + "" + wherestr + "" + str3 + "" + strCount + "" + str3 + "" + UserId + "" + str0 + "" + str3 + "" + UserId + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                        break;
                    }
                    userSql = "" + UserId + "";
                    userFlag = stock.sqltoname(userSql, 0);
                    // For code "09", the count and page texts use str0 only, whatever typeId was
                    // given.
                    if (userFlag == "09")
                    {
                        str = string.Format("" + str0 + "", sqlWhere);
                        dtCount = stock.Query(str).Tables[0];
                        recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                        strdata = string.Format("" + str3 + "" + strselect + "" + wherestr + "" + str3 + "" + strCount + "" + str0 + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                        break;
                    }
                    // An empty code builds the same texts as code "09" in this group.
                    if (userFlag == "")
                    {
                        str = string.Format("" + str0 + "", sqlWhere);
                        dtCount = stock.Query(str).Tables[0];
                        recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                        strdata = string.Format("" + str3 + "" + strselect + "" + wherestr + "" + str3 + "" + strCount + "" + str0 + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                        break;
                    }
                    // Any other code uses the UserId-bearing fragments.
                    str = string.Format("" + str3 + "" + UserId + "" + str0 + "", sqlWhere);
                    dtCount = stock.Query(str).Tables[0];
                    recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                    strdata = string.Format("" + str3 + "" + strselect + "" + wherestr + "" + str3 + "" + strCount + "" + str3 + "" + UserId + "" + str0 + "" + str3 + "" + UserId + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                    break;

                case "KehuQ3DMSInterfaceS01KeyandFinish":
                case "KehuQ3DMSInterfaceRW01KeyandFinish":
                case "KehuQ3DMSInterfaceF56KeyandFinish":
                case "KehuQ3DMSInterfaceF108KeyandFinish":
                case "KehuQ3DMSInterfaceC9KeyandFinish":
                case "KehuQ3DMSInterfaceF09KeyandFinish":
                case "KehuQ3DMSInterfaceD28KeyandFinish":
                case "KehuQ3DMSInterfaceT28KeyandFinish":
                case "KehuQ3DMSInterfaceF88pKeyandFinish":
                case "KehuQ3DMSInterfaceD25KeyandFinish":
                case "KehuQ3DMSInterfaceD25AKeyandFinish":
                case "KehuQ3DMSInterfaceM08KeyandFinish":
                case "KehuQ3DMSInterfaceC19KeyandFinish":
                    // Both typeId tests in this group append nothing, so str0 keeps its value from
                    // before the switch.
                    if (typeId == "")
                    {
                        str0 += "";
                    }
                    else if (typeId.Length >= 5)
                    {
                        str0 += "";
                    }
                    str3 = "";
                    strselect = "";
                    strCount = "";
                    wherestr = "";
                    // This group uses if/else chains instead of early breaks. Exactly one branch
                    // sets recordCount and strdata, and the single break follows.
                    if (UserId == "")
                    {
                        str = string.Format("" + str3 + "" + UserId + "" + str0 + "", sqlWhere);
                        dtCount = stock.Query(str).Tables[0];
                        recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                        strdata = string.Format("" + strselect + "" + wherestr + "" + str3 + "" + str3 + "" + strCount + "" + str3 + "" + UserId + "" + str0 + "" + str3 + "" + UserId + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                    }
                    else
                    {
                        // The user code decides among three fragment sets, as in the first group.
                        userSql = "" + UserId + "";
                        userFlag = stock.sqltoname(userSql, 0);
                        if (userFlag == "09")
                        {
                            str = string.Format("" + str0 + "", sqlWhere);
                            dtCount = stock.Query(str).Tables[0];
                            recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                            strdata = string.Format("" + strselect + "" + wherestr + "" + str3 + "" + str3 + "" + strCount + "" + str0 + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                        }
                        else if (userFlag == "")
                        {
                            str = string.Format("" + str0 + "", sqlWhere);
                            dtCount = stock.Query(str).Tables[0];
                            recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                            strdata = string.Format("" + strselect + "" + wherestr + "" + str3 + "" + str3 + "" + strCount + "" + str0 + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                        }
                        else
                        {
                            // Any code other than "09" or empty uses the UserId-bearing texts.
                            str = string.Format("" + str3 + "" + UserId + "" + str0 + "", sqlWhere);
                            dtCount = stock.Query(str).Tables[0];
                            recordCount = int.Parse(dtCount.Rows[0][0].ToString());
                            strdata = string.Format("" + strselect + "" + wherestr + "" + str3 + "" + str3 + "" + strCount + "" + str3 + "" + UserId + "" + str0 + "" + str3 + "" + UserId + "" + str0 + "", pageSize, pageSize * (pIndex - 1));
                        }
                    }
                    break;

                default:
                    break;
            }
            // The page query runs for every edition, even the default one. Only the first table of
            // the result is mapped.
            dt = stock.Query(strdata).Tables[0];
            // The mapping depends on the page query returning the columns Parid, Psonnum,
            // Pusercode, Ptypeid, Pcode, PfullName and PZT.
            return ToDealersPowersList(dt);
        }

        /// <summary>
        /// 行转为 DealersPowers 列表
        /// </summary>
        private List<DealersPowers> ToDealersPowersList(DataTable dt)
        {
            // An empty table yields an empty list, not null.
            List<DealersPowers> mlist = new List<DealersPowers>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                AndroidSevice.Model.DealersPowers model = new AndroidSevice.Model.DealersPowers();
                // Each field is read with ToString, so a database null becomes an empty string. A
                // column missing from the table throws.
                model.Parid = dt.Rows[i]["Parid"].ToString();
                model.Psonnum = dt.Rows[i]["Psonnum"].ToString();
                model.Pusercode = dt.Rows[i]["Pusercode"].ToString();
                model.Ptypeid = dt.Rows[i]["Ptypeid"].ToString();
                model.Pcode = dt.Rows[i]["Pcode"].ToString();
                model.PfullName = dt.Rows[i]["PfullName"].ToString();
                // PZT "09" is shown as 停用 and "01" as 启用. Any other code, including null, is shown
                // as an empty string.
                if (dt.Rows[i]["PZT"].ToString() == "09")
                {
                    model.PZT = "停用";
                }
                else if (dt.Rows[i]["PZT"].ToString() == "01")
                {
                    model.PZT = "启用";
                }
                else
                {
                    model.PZT = "";
                }

                // Rows are added in table order, so the list keeps the order set by the page
                // query.
                mlist.Add(model);
            }
            return mlist;
        }

    }
}
