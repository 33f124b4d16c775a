/*
 * Builds one stock-report SQL statement, picked by EditionName, and runs it through
 * stock.sql_table to fill the DataTable it returns. GetLinearList first passes its inputs through
 * EscapeSqlText and CleanIdList. It then builds the query text in a StringBuilder by joining batch
 * stock rows to item (S), warehouse (K) and brand (P) tables, applying shared base filters and the
 * caller's id lists, and summing quantity times a per-item cost or price. When j is nonzero, a
 * UNION ALL adds subtotal rows whose brand column reads 小计. The staff id goes into quoted literals
 * and the id lists go into IN (...) clauses, so the two helpers must run before any fragment that
 * uses them is appended.
 */
using System;
using System.Linq;
using System.Text;
using AndroidSevice.Common;
using Maticsoft.DBUtility;
using System.Data.SQLite;
using System.Data;
using System.Globalization;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 生成批次库存各种报表
    /// </summary>
    public partial class GetStockReport
    {
        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="EditionName">版本</param>
        /// <param name="SortID">排序ID</param>
        /// <param name="KTypeID_">仓库Id</param>
        /// <param name="PTypeID_">品牌Id</param>
        /// <param name="STypeID_">商品Id</param>
        /// <param name="j">0无小计 其他有小计</param>
        /// <param name="UserId">不为0增加人员过滤，保留授权商品</param>
        public DataTable GetLinearList(string EditionName, DbHelperSQL stock, string SortID, string KTypeID_, string PTypeID_, string STypeID_,
            int j, string UserId, string PNum, string KNum)
        {
            // The staff id is only ever placed inside single-quoted literals, so doubling its
            // quotes keeps it inside the literal.
            UserId = EscapeSqlText(UserId);
            // Each id list keeps only the comma-separated parts that parse as whole numbers. A
            // list of just "0" survives unchanged, and the branches below read "0" as "no filter
            // on this dimension".
            KTypeID_ = CleanIdList(KTypeID_);
            PTypeID_ = CleanIdList(PTypeID_);
            STypeID_ = CleanIdList(STypeID_);

            // The empty table is passed to sql_table, and the table that call returns is what this
            // method returns.
            DataTable TableQuery = new DataTable();
            //执行查询 
            StringBuilder str = new StringBuilder();
            // YsernameInsert holds an optional JOIN fragment and UsernameInsert an optional WHERE
            // fragment for staff rights. Both stay empty unless a branch sets them, which leaves
            // the query unrestricted by staff.
            string YsernameInsert = "";string UsernameInsert = "";
            // Receives the product column expression chosen by SortID, and stays empty when
            // nothing matches.
            string CPtype_Sort = "";
            // Each marker character in the trimmed SortID selects one product column: code, name,
            // full name, short name, barcode or description. A null SortID or any other value
            // leaves CPtype_Sort empty.
            if (SortID != null)
            {
                if (SortID.ToString().Trim() == "䐀")
                {
                    CPtype_Sort = "P.PTypeCode";
                }
                else if (SortID.ToString().Trim() == "さ")
                {
                    CPtype_Sort = "P.PTypeName";
                }
                else if (SortID.ToString().Trim() == "へ")
                {
                    CPtype_Sort = "P.PFullName";
                }
                else if (SortID.ToString().Trim() == "ֈ")
                {
                    CPtype_Sort = "P.PShortName";
                }
                else if (SortID.ToString().Trim() == "ת")
                {
                    CPtype_Sort = "P.PBarCode";
                }
                else if (SortID.ToString().Trim() == "０")
                {
                    CPtype_Sort = "P.PDesc";
                }
            }
            // Each group of case labels shares one query shape. The families differ in grouping
            // level, source table and subtotal rules, so a change to a shared filter has to be
            // repeated in each one.
            switch (EditionName)
            {
                //库存报表
                case "SALE_130.10.01"://品牌库存汇总表
                // Per-warehouse, per-brand totals of quantity, cost and several price measures,
                // with ID holding the warehouse id.
                case "STOCK_300.10.02"://仓库库存查询
                case "STOCK_300.10.18"://店铺库存查询
                case "STOCK_300.yzj_10.18"://店铺库存查询
                    {
                        // With no brand filter, j is forced to 0, so subtotal rows appear only
                        // when the caller names brands.
                        if (PTypeID_ == "0") { j = 0; }

                        //品牌
                        string PTypeID = PTypeID_;

                        // A staff id of "0" means no staff restriction. Any other id adds the
                        // restriction only when the PNum/KNum check below allows it.
                        if (UserId == "0")//登录人账户
                        {
                            YsernameInsert = "";
                            UsernameInsert = "";
                        }
                        else
                        {
                            // When both PNum and KNum equal the marker value, no staff fragments
                            // are added, even for a nonzero UserId.
                            if (PNum != "ˇ" || KNum != "ˇ")
                            {
                                // The INNER JOIN drops every stock row whose brand has no
                                // JGrou_StaffRight row for this staff id.
                                YsernameInsert = "INNER JOIN JGrou_StaffRight AS NN WITH (NOLOCK) ON P.PTypeID = NN.PTypeID_ and NN.StaffID_= '" + UserId + "' ";
                                // Starts with AND because it is appended after the WHERE list
                                // already holds conditions. It limits warehouses to those listed
                                // for the staff id.
                                UsernameInsert = "AND K.KTypeID IN ( SELECT NK.KTypeID_ FROM JGrou_StaffRight AS NK WITH (NOLOCK) WHERE NK.StaffID_ = '" + UserId + "' ) ";
                            }
                        }

                        //查询批次库存数量
                        str.Append("SELECT ");
                        // Column order and count here fix the shape of the result, so any subtotal
                        // SELECT joined by UNION ALL must list the same number of columns in the
                        // same order.
                        str.Append("	K.KTypeID as ID,");
                        str.Append("	K.KTypeCode AS 仓库编号,");
                        str.Append("	K.KTypeName AS 仓库,");
                        str.Append("	P.PTypeID,");
                        str.Append("	P.PTypeName AS 品牌,");

                        // ISNULL turns a missing quantity or price into 0 before multiplying. For
                        // example, rows (5 units, null cost) and (2 units, cost 10) give 成本 = 0 +
                        // 20 = 20, and a group whose costs are all null gives 0 rather than null.
                        str.Append("	sum( ISNULL( B.BQuantity, 0 ) ) AS 数量,");
                        str.Append("	sum( ISNULL( B.BQuantity, 0 ) * ISNULL( S.SStandardCost, 0 ) ) AS 成本,");
                        str.Append("	sum( ISNULL( B.BQuantity, 0 ) * ISNULL( S.SStandardCost_W, 0 ) ) AS 成本_W,");

                        // 批次_市价 uses the same standard-cost product as 成本, so the two columns hold
                        // equal values on every row.
                        str.Append("	sum( ISNULL( B.BQuantity, 0 ) * ISNULL( S.SStandardCost, 0 ) ) AS 批次_市价,");
                        str.Append("	sum( ISNULL( B.BQuantity, 0 ) * ISNULL( S.SSalesPrice, 0 ) ) AS 最近零售价_市价,");
                        str.Append("	sum( ISNULL( B.BQuantity, 0 ) * ISNULL( S.SSalesPrice_W, 0 ) ) AS 最近批发价_市价,");
                        // These two sums carry no alias. In a UNION ALL the result's column names
                        // come from this first SELECT, so the aliases given in the subtotal part
                        // do not name these columns.
                        str.Append("	sum( ISNULL( B.BQuantity, 0 ) * ISNULL( S.SStandardSalePrice, 0 ) ) ,");
                        str.Append("	sum( ISNULL( B.BQuantity, 0 ) * ISNULL( S.SStandardSalePrice_W, 0 ) ) ");

                        // Every fragment starts or ends with a tab or space so that adjacent
                        // appends stay separate SQL tokens. Keep that spacing when editing any
                        // fragment.
                        str.Append("FROM");
                        // WITH (NOLOCK) reads without taking shared locks, so the report can
                        // include rows from transactions that have not yet committed.
                        str.Append("	JGrou_STOCKBATCHQUERY AS B WITH ( NOLOCK )");
                        str.Append("	INNER JOIN JGrou_Stype AS S WITH ( NOLOCK ) ON B.STypeID = S.STypeID");
                        str.Append("	INNER JOIN JGrou_KType AS K WITH ( NOLOCK ) ON B.KTypeID = K.KTypeID");
                        str.Append("	INNER JOIN JGrou_PType AS P WITH ( NOLOCK ) ON S.PTypeID = P.PTypeID");
                        // Empty when no staff restriction applies. Otherwise it must sit after the
                        // P join because its ON clause refers to P.PTypeID.
                        str.Append("	"+ YsernameInsert +" ");
                        // Price tables in VIPSYSTEM_SYS are left-joined by shop and item, so stock
                        // rows without a price entry are kept.
                        str.Append("	LEFT JOIN VIPSYSTEM_SYS.dbo.JGrou_RTeslaPrice AS RP WITH ( NOLOCK ) ON RP.ShopID_ = ANDROID.dbo.FunGetNull( B.KTypeID, 0 ) ");
                        str.Append("	left join vipsystem_sys.dbo.JGrou_RTesla as PS WITH ( NOLOCK ) on PS.RPTypeID_ = ANDROID.dbo.FunGetNull( RP.RPTypeID_, 0 ) and PS.STypeID_ = ANDROID.dbo.FunGetNull( B.STypeID, 0 ) ");

                        str.Append("WHERE");
                        // Keeps only batch rows whose warehouse id equals their FactoryID field.
                        str.Append("	B.KTypeID = B.FactoryID ");
                        // Zero-quantity batches are dropped before grouping, so a warehouse/brand
                        // pair with no stock yields no row at all.
                        str.Append("	AND B.BQuantity <>0 ");

                        // These four base conditions exclude the brand named 无 and sales category
                        // 2, and keep only warehouses with KSType 2 and items with STypeSales 1.
                        // They recur in every branch that filters on them.
                        str.Append("	AND P.PTypeName <> '无' ");
                        str.Append("	AND P.PSalesCateID <> 2 ");
                        str.Append("	AND K.KSType = 2 ");
                        str.Append("	AND S.STypeSales = 1 ");

                        // Appended only after at least one WHERE condition, because the fragment
                        // begins with AND.
                        str.Append("	" + UsernameInsert + " ");

                        // One row per warehouse and brand pair, with the warehouse code and name
                        // grouped alongside the ids so they can be selected.
                        str.Append("GROUP BY ");
                        str.Append("	K.KTypeID,");
                        str.Append("	K.KTypeCode,");
                        str.Append("	K.KTypeName,");
                        str.Append("	P.PTypeID,");
                        str.Append("	P.PTypeName");

                        // The brand filter runs as HAVING after grouping. Since P.PTypeID is a
                        // grouping column, it keeps the same groups a WHERE filter on brand would.
                        if (PTypeID == "0")
                        {
                        }
                        else
                        {
                            str.Append("	HAVING P.PTypeID IN (" + PTypeID + ")");
                            
                        }

                        // With j at 0 the statement ends here. Otherwise a subtotal query is
                        // appended with UNION ALL.
                        if (j == 0)
                        {
                        }
                        else
                        {

                            // UNION ALL keeps every row from both parts without removing
                            // duplicates, and the subtotal rows follow the detail rows with no
                            // ORDER BY.
                            str.Append(" UNION ALL ");

                            //计算批次库存数量
                            str.Append("SELECT ");
                            str.Append("	K.KTypeID as ID,");
                            str.Append("	K.KTypeCode AS 仓库编号,");
                            str.Append("	K.KTypeName AS 仓库,");
                            str.Append("	0 AS PTypeID,");
                            str.Append("	'小计' AS 品牌,");
                            // The subtotal sums Initial from Stock_Batch, not BQuantity from the
                            // query table, so its figures need not equal the sum of the detail
                            // rows above. Without ISNULL, a row with a null price drops out of
                            // that sum.
                            str.Append("	sum( B.Initial )  AS 数量,");
                            str.Append("	sum( B.Initial * S.SStandardCost ) AS 成本,");
                            str.Append("	sum( B.Initial * S.SStandardCost_W ) AS 成本_W,");

                            str.Append("	sum( B.Initial * S.SStandardCost ) AS 批次_市价,");
                            str.Append("	sum( B.Initial * S.SSalesPrice ) AS 最近零售价_市价,");
                            str.Append("	sum( B.Initial * S.SSalesPrice_W ) AS 最近批发价_市价,");
                            str.Append("	sum( B.Initial * S.SStandardSalePrice ) AS 批次_零售价,");
                            str.Append("	sum( B.Initial * S.SStandardSalePrice_W ) AS 批次_批发价");

                            str.Append(" FROM");
                            // Stock_Batch is the source for subtotals in this family, while the
                            // detail rows come from JGrou_STOCKBATCHQUERY.
                            str.Append("	Stock_Batch AS B WITH ( NOLOCK )");
                            str.Append("	INNER JOIN JGrou_Stype AS S WITH ( NOLOCK ) ON B.STypeID = S.STypeID");
                            str.Append("	INNER JOIN JGrou_KType AS K WITH ( NOLOCK ) ON B.KTypeID = K.KTypeID");
                            str.Append("	INNER JOIN JGrou_PType AS P WITH ( NOLOCK ) ON S.PTypeID = P.PTypeID");
                            str.Append("	" + YsernameInsert + " ");

                            str.Append("	LEFT JOIN VIPSYSTEM_SYS.dbo.JGrou_RTeslaPrice AS RP WITH ( NOLOCK ) ON RP.ShopID_ = ANDROID.dbo.FunGetNull( B.KTypeID, 0 ) ");
                            str.Append("	left join vipsystem_sys.dbo.JGrou_RTesla as PS WITH ( NOLOCK ) on PS.RPTypeID_ = ANDROID.dbo.FunGetNull( RP.RPTypeID_, 0 ) and PS.STypeID_ = ANDROID.dbo.FunGetNull( B.STypeID, 0 ) ");


                            str.Append("WHERE");
                            // The subtotal keeps the same factory and base conditions as the
                            // detail part, but tests Initial instead of BQuantity for nonzero.
                            str.Append("	B.KTypeID = B.FactoryID  ");
                            str.Append("	AND B.Initial <> 0  ");
                            str.Append("	AND P.PTypeName <> '无' ");
                            str.Append("	AND P.PSalesCateID <> 2 ");
                            str.Append("	AND K.KSType = 2 ");
                            str.Append("	AND S.STypeSales = 1 ");

                            str.Append("	" + UsernameInsert + " ");

                            str.Append("GROUP BY ");
                            str.Append("	K.KTypeID,");
                            str.Append("	K.KTypeCode,");
                            str.Append("	K.KTypeName");


                            // Grouping only by warehouse gives one 小计 row per warehouse covering
                            // all of its brands. The brand list below only decides which
                            // warehouses get a subtotal.
                            if (PTypeID == "0")
                            {
                            }
                            else
                            {
                                // The subquery lists (warehouse, brand) pairs that have stock and
                                // pass the same filters, keeping pairs whose brand is in the list.
                                // For example, with brand list "3", a warehouse stocking brand 3
                                // gets a subtotal and one without it does not.
                                str.Append(" HAVING K.KTypeID IN ( SELECT B.KTypeID FROM ( ");

                                //查询批次库存数量
                                str.Append(" SELECT ");
                                str.Append("	K.KTypeID,");
                                str.Append("	P.PTypeID");
                                str.Append("	FROM");
                                str.Append("	JGrou_STOCKBATCHQUERY AS B WITH ( NOLOCK )");
                                str.Append("	INNER JOIN JGrou_Stype AS S WITH ( NOLOCK ) ON B.STypeID = S.STypeID");
                                str.Append("	INNER JOIN JGrou_KType AS K WITH ( NOLOCK ) ON B.KTypeID = K.KTypeID");
                                str.Append("	INNER JOIN JGrou_PType AS P WITH ( NOLOCK ) ON S.PTypeID = P.PTypeID");
                                str.Append("	" + YsernameInsert + " ");
                                str.Append(" WHERE");
                                str.Append("	B.KTypeID = B.FactoryID ");
                                str.Append("	AND B.BQuantity <>0 ");
                                str.Append("	AND P.PTypeName <> '无' ");
                                str.Append("	AND P.PSalesCateID <> 2 ");
                                str.Append("	AND K.KSType = 2 ");
                                str.Append("	AND S.STypeSales = 1 ");

                                str.Append("	" + UsernameInsert + " ");

                                // The derived table is aliased B and filtered by brand. The
                                // closing parenthesis on the next append ends the IN list.
                                str.Append("	) B WHERE PTypeID IN (" + PTypeID + ")");
                                str.Append(")");
                            }
                        }
                        break;
                    }


                // Brand summary by warehouse with only quantity and two cost sums. Here the brand
                // columns come first, and warehouse, brand and item lists can all filter the rows.
                case "SALE_300.10.21"://品牌库存汇总查询
                case "SALE_300.yzj_10.21"://品牌库存汇总查询
                    {
                        // As in the other families, an empty brand filter disables subtotal rows
                        // whatever j was passed.
                        if (PTypeID_ == "0") { j = 0; }

                        //品牌
                        string PTypeID = PTypeID_;
                        //仓库
                        string KTypeID = KTypeID_;
                        //商品
                        string STypeID = STypeID_;

                        if (UserId == "0")//登录人账户
                        {
                            YsernameInsert = "";
                            UsernameInsert = "";
                        }
                        else
                        {
                            // Same staff rule as the first family: the fragments are added only
                            // when UserId is not "0" and PNum or KNum differs from the marker.
                            if (PNum != "ˇ" || KNum != "ˇ")//授权不起来数据，密集型数据不起来
                            {
                                YsernameInsert = "INNER JOIN JGrou_StaffRight AS NN WITH (NOLOCK) ON P.PTypeID = NN.PTypeID_ and NN.StaffID_= '" + UserId + "' ";
                                UsernameInsert = "AND K.KTypeID IN ( SELECT NK.KTypeID_ FROM JGrou_StaffRight AS NK WITH (NOLOCK) WHERE NK.StaffID_ = '" + UserId + "' ) ";
                            }
                        }

                        //查询批次库存数量
                        str.Append("SELECT ");
                        // Column order here is PTypeID, 品牌, ID, 仓库编号, 仓库 and then three sums, and
                        // the subtotal SELECT below repeats it.
                        str.Append("	P.PTypeID ,");
                        str.Append("	P.PTypeName AS 品牌,");
                        str.Append("	K.KTypeID as ID,K.KTypeCode AS 仓库编号,K.KTypeName AS 仓库,");

                        // ISNULL keeps a null quantity or cost from making a product null, so a
                        // batch with a null cost counts 0 toward 成本.
                        str.Append("	sum( ISNULL( B.BQuantity, 0 ) ) AS 数量,");
                        str.Append("	sum( ISNULL( B.BQuantity, 0 ) * ISNULL( S.SStandardCost, 0 ) ) AS 成本,");
                        str.Append("	sum( ISNULL( B.BQuantity, 0 ) * ISNULL( S.SStandardCost_W, 0 ) ) AS 成本_W");

                        str.Append(" FROM");
                        str.Append("	JGrou_STOCKBATCHQUERY AS B WITH ( NOLOCK )");
                        str.Append("	INNER JOIN JGrou_Stype AS S WITH ( NOLOCK ) ON B.STypeID = S.STypeID");
                        str.Append("	INNER JOIN JGrou_KType AS K WITH ( NOLOCK ) ON B.KTypeID = K.KTypeID");
                        str.Append("	INNER JOIN JGrou_PType AS P WITH ( NOLOCK ) ON S.PTypeID = P.PTypeID");
                        str.Append("	" + YsernameInsert + " ");
                        str.Append("WHERE");
                        str.Append("	B.KTypeID = B.FactoryID  ");
                        str.Append("	AND B.BQuantity <>0 ");

                        str.Append("	AND P.PTypeName <> '无' ");
                        str.Append("	AND P.PSalesCateID <> 2 ");
                        str.Append("	AND K.KSType = 2 ");
                        str.Append("	AND S.STypeSales = 1 ");

                        str.Append("	" + UsernameInsert + " ");

                        // "0" in a list means no filter. The chain that follows adds the needed
                        // conditions after one leading AND. For example, P="3", K="0", S="5" gives
                        // "AND P.PTypeID IN (3) and S.STypeID IN (5)", and P="0", K="7", S="0"
                        // gives "AND K.KTypeID IN (7)".
                        if (PTypeID == "0" && KTypeID == "0" && STypeID == "0")
                        {
                        }
                        else
                        {
                            // Only one AND is written here, so whichever condition comes first
                            // must not start with its own AND.
                            str.Append("	AND ");

                            // With a brand list present, the warehouse and item lists are each
                            // chained with "and" if set.
                            if (PTypeID != "0")
                            {
                                str.Append("	P.PTypeID IN (" + PTypeID + ")");


                                if (KTypeID != "0")
                                    str.Append("	and K.KTypeID IN (" + KTypeID + ")");

                                if (STypeID != "0")
                                    str.Append("	and S.STypeID IN (" + STypeID + ")");

                            }
                            else
                            {
                                // Without a brand list, the warehouse list leads when set, and the
                                // item list is chained after it.
                                if (KTypeID != "0")
                                {
                                    str.Append("	K.KTypeID IN (" + KTypeID + ")");

                                    if (STypeID != "0")
                                        str.Append("	and S.STypeID IN (" + STypeID + ")");
                                }
                                else
                                {
                                    // Reached only when brand and warehouse are both "0". The
                                    // outer test guarantees the item list is not "0" here.
                                    str.Append("	S.STypeID IN (" + STypeID + ")");
                                }
                            }
                        }

                        // Grouping follows the WHERE filters here, unlike the first family, which
                        // filters brands in HAVING after grouping.
                        str.Append(" GROUP BY ");
                        str.Append("	K.KTypeID,");
                        str.Append("	K.KTypeCode,");
                        str.Append("	K.KTypeName,");
                        str.Append("	P.PTypeID,");
                        str.Append("	P.PTypeName");

                        // Subtotal rows are again one per warehouse, summed from
                        // Stock_Batch.Initial over all brands in that warehouse.
                        if (j == 0)
                        {
                        }
                        else
                        {
                            str.Append("	 UNION ALL ");
                            //计算批次计算数量
                            str.Append("SELECT ");
                            // Column count and order must match the first SELECT of this family
                            // for the UNION ALL to line up.
                            str.Append("	0 AS PTypeID,");
                            str.Append("	'小计' AS 品牌,");
                            str.Append("	K.KTypeID as ID,K.KTypeCode AS 仓库编号,K.KTypeName AS 仓库,");

                            // Sums without ISNULL, so rows with a null Initial or cost are skipped
                            // by SUM rather than counted as 0.
                            str.Append("	sum( B.Initial ) AS 数量,");
                            str.Append("	sum( B.Initial * S.SStandardCost ) AS 成本,");
                            str.Append("	sum( B.Initial * S.SStandardCost_W ) AS 成本_W");
                            str.Append(" FROM");
                            str.Append("	Stock_Batch AS B WITH ( NOLOCK )");
                            str.Append("	INNER JOIN JGrou_Stype AS S WITH ( NOLOCK ) ON B.STypeID = S.STypeID");
                            str.Append("	INNER JOIN JGrou_KType AS K WITH ( NOLOCK ) ON B.KTypeID = K.KTypeID");
                            str.Append("	INNER JOIN JGrou_PType AS P WITH ( NOLOCK ) ON S.PTypeID = P.PTypeID");
                            str.Append("	" + YsernameInsert + " ");
                            str.Append("WHERE");
                            str.Append("	B.KTypeID = B.FactoryID ");
                            str.Append("	AND B.Initial <>0 ");

                            str.Append("	AND P.PTypeName <> '无' ");
                            str.Append("	AND P.PSalesCateID <> 2 ");
                            str.Append("	AND K.KSType = 2 ");
                            str.Append("	AND S.STypeSales = 1 ");

                            str.Append("	" + UsernameInsert + " ");

                            str.Append("GROUP BY ");
                            str.Append("	K.KTypeID,");
                            str.Append("	K.KTypeCode,");
                            str.Append("	K.KTypeName");

                            // With no filters at all the statement is closed with a semicolon.
                            // Otherwise a HAVING limits which warehouses receive a subtotal.
                            if (PTypeID == "0" && KTypeID == "0" && STypeID == "0")
                            {
                                str.Append(";");
                            }
                            else
                            {
                                // The subquery offers (warehouse, brand) pairs with nonzero
                                // BQuantity under the same base and staff filters. The outer IN
                                // keeps warehouses whose pairs pass the brand and warehouse lists.
                                str.Append(" HAVING  K.KTypeID IN ( SELECT B.KTypeID FROM ( ");

                                //查询批次库存数量
                                str.Append(" SELECT ");
                                str.Append("	K.KTypeID,");
                                str.Append("	P.PTypeID");
                                str.Append("	FROM");
                                str.Append("	JGrou_STOCKBATCHQUERY AS B WITH ( NOLOCK )");
                                str.Append("	INNER JOIN JGrou_Stype AS S WITH ( NOLOCK ) ON B.STypeID = S.STypeID");
                                str.Append("	INNER JOIN JGrou_KType AS K WITH ( NOLOCK ) ON B.KTypeID = K.KTypeID");
                                str.Append("	INNER JOIN JGrou_PType AS P WITH ( NOLOCK ) ON S.PTypeID = P.PTypeID");
                                str.Append("	" + YsernameInsert + " ");

                                str.Append("WHERE");
                                str.Append("	B.KTypeID = B.FactoryID ");
                                str.Append("	AND B.BQuantity <> 0 ");
                                str.Append("	AND P.PTypeName <> '无' ");
                                str.Append("	AND P.PSalesCateID <> 2 ");
                                str.Append("	AND K.KSType = 2 ");
                                str.Append("	AND S.STypeSales = 1 ");

                                str.Append("	" + UsernameInsert + " ");

                                // The item list is not applied in this subquery; only the brand
                                // and warehouse lists are.
                                str.Append("	) B WHERE ");

                                // Brand leads when set, and the warehouse list is chained with
                                // "and". The appended ")" closes the IN opened by the HAVING.
                                if (PTypeID != "0")
                                {
                                    str.Append("	PTypeID IN (" + PTypeID + ")");
                                    if (KTypeID != "0")
                                    {
                                        str.Append("	and KTypeID IN (" + KTypeID + ")");
                                    }
                                    str.Append(")");
                                }
                                else
                                {
                                    // Without a brand list only the warehouse list is written
                                    // before the closing parenthesis.
                                    if (KTypeID != "0")
                                    {
                                        str.Append("	KTypeID IN (" + KTypeID + ")");
                                    }
                                    str.Append(")");
                                }
                            }
                        }
                        break;
                    }
                // Row-level detail: there is no SUM or GROUP BY, so each batch row passing the
                // filters is its own result row. The factory-id condition used by the summary
                // families is absent here.
                case "SALE_300.10.21#":
                case "SALE_300.yzj_10.21#":
                case "SALE_300.STOCK_DETAIL":
                    {
                        // j is forced to 0 without a brand filter, as in the summary families.
                        if (PTypeID_ == "0") { j = 0; }

                        //品牌
                        string PTypeID = PTypeID_;
                        //仓库
                        string KTypeID = KTypeID_;
                        //商品
                        string STypeID = STypeID_;
                        // Both branches clear the staff fragments, so this family applies no staff
                        // restriction for any UserId.
                        if (UserId == "0")//登录人账户
                        {
                            YsernameInsert = "";
                            UsernameInsert = "";
                        }
                        else
                        {
                             YsernameInsert = "";
                             UsernameInsert = "";
                        }

                        //查询批次库存数量
                        str.Append("SELECT ");
                        str.Append("	P.PTypeID ,");
                        str.Append("	P.PTypeName AS 品牌,");
                        str.Append("	K.KTypeID as ID,K.KTypeCode AS 仓库编号,K.KTypeName AS 仓库,");
                        // Quantity and cost products are per batch row here, not summed.
                        str.Append("	ISNULL( B.BQuantity, 0 ) AS 数量,");
                        str.Append("	ISNULL( B.BQuantity, 0 ) * ISNULL( S.SStandardCost, 0 ) AS 成本,");
                        str.Append("	ISNULL( B.BQuantity, 0 ) * ISNULL( S.SStandardCost_W, 0 ) AS 成本_W");

                        str.Append(" FROM");
                        // The staff join fragment is placed directly after the source table in
                        // FROM. It is empty in this family, so only the item, warehouse and brand
                        // joins take effect.
                        str.Append("	JGrou_STOCKBATCHQUERY AS B WITH ( NOLOCK ) " + YsernameInsert + " ");
                        str.Append("	INNER JOIN JGrou_Stype AS S WITH ( NOLOCK ) ON B.STypeID = S.STypeID");
                        str.Append("	INNER JOIN JGrou_KType AS K WITH ( NOLOCK ) ON B.KTypeID = K.KTypeID");
                        str.Append("	INNER JOIN JGrou_PType AS P WITH ( NOLOCK ) ON S.PTypeID = P.PTypeID");
                 
                        str.Append("	" + UsernameInsert + " ");
                        str.Append("WHERE");
                        // This family filters only on nonzero quantity and the base conditions,
                        // with no warehouse-equals-factory test.
                        str.Append("	B.BQuantity <>0 ");

                        str.Append("	AND P.PTypeName <> '无' ");
                        str.Append("	AND P.PSalesCateID <> 2 ");
                        str.Append("	AND K.KSType = 2 ");
                        str.Append("	AND S.STypeSales = 1 ");


                        // With no filters the detail query is closed by a semicolon. Otherwise the
                        // same single-AND chain used by the summary family follows.
                        if (PTypeID == "0" && KTypeID == "0" && STypeID == "0")
                        {
                            str.Append(";");
                        }
                        else
                        {
                            // One AND is written here, and the first appended condition supplies
                            // no AND of its own.
                            str.Append("	AND");

                            if (PTypeID != "0")
                            {
                                str.Append("	P.PTypeID IN (" + PTypeID + ")");


                                if (KTypeID != "0")
                                    str.Append("	and K.KTypeID IN (" + KTypeID + ")");

                                if (STypeID != "0")
                                    str.Append("	and S.STypeID IN (" + STypeID + ")");

                            }
                            else
                            {
                                if (KTypeID != "0")
                                {
                                    str.Append("	K.KTypeID IN (" + KTypeID + ")");

                                    if (STypeID != "0")
                                        str.Append("	and S.STypeID IN (" + STypeID + ")");
                                }
                                else
                                {
                                    str.Append("	S.STypeID IN (" + STypeID + ")");
                                }
                            }
                        }

                        // The subtotal part is also row-level: it yields one 小计 row per
                        // Stock_Batch row with nonzero Initial, not one per warehouse.
                        if (j == 0)
                        {
                        }
                        else
                        {
                            str.Append("	 UNION ALL ");
                            //计算批次计算数量
                            str.Append("SELECT ");
                            str.Append("	0 AS PTypeID,");
                            str.Append("	'小计' AS 品牌,");
                            str.Append("	K.KTypeID as ID,K.KTypeCode AS 仓库编号,K.KTypeName AS 仓库,");
                            // Initial and its cost products are taken per row without ISNULL, so a
                            // null price gives a null cell in that row.
                            str.Append("	B.Initial AS 数量,");
                            str.Append("	B.Initial * S.SStandardCost AS 成本,");
                            str.Append("	B.Initial * S.SStandardCost_W AS 成本_W");
                            str.Append(" FROM");
                            str.Append("	Stock_Batch AS B WITH ( NOLOCK ) " + YsernameInsert + " ");
                            str.Append("	INNER JOIN JGrou_Stype AS S WITH ( NOLOCK ) ON B.STypeID = S.STypeID");
                            str.Append("	INNER JOIN JGrou_KType AS K WITH ( NOLOCK ) ON B.KTypeID = K.KTypeID");
                            str.Append("	INNER JOIN JGrou_PType AS P WITH ( NOLOCK ) ON S.PTypeID = P.PTypeID");
                   
                            str.Append("	" + UsernameInsert + " ");
                            str.Append("WHERE");
                            str.Append("	B.Initial <>0 ");

                            str.Append("	AND P.PTypeName <> '无' ");
                            str.Append("	AND P.PSalesCateID <> 2 ");
                            str.Append("	AND K.KSType = 2 ");
                            str.Append("	AND S.STypeSales = 1 ");


                            // The subtotal applies the brand and warehouse lists but not the item
                            // list, and each branch ends the text with a semicolon.
                            if (PTypeID == "0" && KTypeID == "0" && STypeID == "0")
                            {
                                str.Append(";");
                            }
                            else
                            {
                                str.Append("	AND");

                                // Brand leads when set, and the warehouse list is chained with
                                // "and". Without a brand list only the warehouse list is written.
                                if (PTypeID != "0")
                                {
                                    str.Append("	P.PTypeID IN (" + PTypeID + ")");
                                    if (KTypeID != "0")
                                    {
                                        str.Append("	and K.KTypeID IN (" + KTypeID + ")");
                                    }
                                    str.Append(";");
                                }
                                else
                                {
                                    if (KTypeID != "0")
                                    {
                                        str.Append("	K.KTypeID IN (" + KTypeID + ")");
                                    }
                                    str.Append(";");
                                }
                            }
                        }
                        break;
                    }


                // Reads everything from View_库存成本 and adds three products of quantity with recent
                // purchase prices: 进价, 进价_店 and 进价_厂. No base or staff filters are written here,
                // so the rows are whatever the view supplies.
                case "SALE_300.10.23"://最新进价批次进价
                case "SALE_300.yzj_10.23"://最新进价批次进价
                    {
                        // Subtotals are again disabled when no brand list is given.
                        if (PTypeID_ == "0") { j = 0; }

                       
                        // The detail part is row-level: each view row becomes one result row, with
                        // its quantity multiplied by each cost and price column.
                        str.Append("SELECT");
                        str.Append("  KTypeID AS ID,");
                        str.Append("  PTypeID ,");
                        str.Append("  KTypeCode AS 仓库编号,");
                        str.Append("  KTypeName AS  仓库,");
                        str.Append("  PTypeName AS 品牌,");
                        str.Append("  BQuantity AS  数量,");
                        str.Append("  BQuantity * SStandardCost AS 成本,");
                        str.Append("  BQuantity * SStandardCost_W AS 成本_W,");
                        str.Append("  BQuantity * 最近成本价 AS 进价,");
                        str.Append("  BQuantity * 最近成本价_店仓 AS 进价_店,");
                        str.Append("  BQuantity * 最近成本价_分厂 AS 进价_厂");
                        str.Append("  FROM");
                        str.Append("  View_库存成本");

                        // The brand list becomes a plain WHERE on the view.
                        if (PTypeID_ == "0")
                        {
                        }
                        else
                        {
                            str.Append("  WHERE PTypeID IN (" + PTypeID_ + ")");
                        }

                        // When enabled, the subtotal adds one 小计 row per warehouse with the same
                        // six measures summed.
                        if (j == 0)
                        {
                        }
                        else
                        {
                            str.Append(" UNION ALL");
                            str.Append(" SELECT ");
                            // The subtotal uses 0 for PTypeID and 小计 for the brand name. Its
                            // column order matches the detail SELECT above.
                            str.Append("	KTypeID AS ID,0 AS PTypeID,KTypeCode AS 仓库编号,KTypeName AS  仓库,'小计' AS 品牌,SUM ( BQuantity )  AS  数量,");
                            str.Append("	SUM ( BQuantity * SStandardCost ) AS 成本,SUM ( BQuantity * SStandardCost_W ) AS 成本_W,");
                            str.Append("	SUM ( BQuantity * 最近成本价 ) AS 进价,");
                            str.Append("	SUM ( BQuantity * 最近成本价_店仓 ) AS 进价_店,");
                            str.Append("	SUM ( BQuantity * 最近成本价_分厂 ) AS 进价_厂");
                            str.Append(" FROM");
                            str.Append("	View_库存成本");


                            if (PTypeID_ == "0")
                            {
                            }
                            else
                            {
                                // Limits subtotals to warehouses that hold any of the listed
                                // brands. The sums still cover every brand in those warehouses.
                                str.Append("	WHERE KTypeID IN ( SELECT B.KTypeID FROM ( ");

                                str.Append(" SELECT ");
                                str.Append("	KTypeID,PTypeID");
                                str.Append(" FROM");
                                str.Append("	View_库存成本");

                                str.Append("	WHERE PTypeID IN (" + PTypeID_ + ")");

                                str.Append("	) B ) ");
                            }

                            // GROUP BY comes after the optional WHERE, so the filter removes rows
                            // before the per-warehouse sums are taken.
                            str.Append(" GROUP BY");
                            str.Append("	KTypeID,");
                            str.Append("	KTypeCode,");
                            str.Append("	KTypeName");
                        }
                        break;
                    }
                // Per-brand totals across all permitted warehouses, with ID holding the brand id
                // and no warehouse columns.
                case "SALE_300.10.28"://库存查询表_店核对表
                    {
                        if (PTypeID_ == "0") { j = 0; }

                        //品牌
                        string PTypeID = PTypeID_;

                        if (UserId == "0")//登录人账户
                        {
                            YsernameInsert = "";
                            UsernameInsert = "";
                        }
                        else
                        {
                            if (PNum != "ˇ" || KNum != "ˇ")
                            {
                                YsernameInsert = "INNER JOIN JGrou_StaffRight AS NN WITH (NOLOCK) ON P.PTypeID = NN.PTypeID_ and NN.StaffID_= '" + UserId + "' ";
                                UsernameInsert = "AND K.KTypeID IN ( SELECT NK.KTypeID_ FROM JGrou_StaffRight AS NK WITH (NOLOCK) WHERE NK.StaffID_ = '" + UserId + "' ) ";
                            }
                        }

                        //查询批次库存数量
                        str.Append("SELECT ");
                        // Column order is ID, 品牌编号, 品牌, then eight sums, and both subtotal SELECTs
                        // below follow it.
                        str.Append("	P.PTypeID as ID,");
                        str.Append("	P.PTypeCode AS 品牌编号,");
                        str.Append("	P.PTypeName AS 品牌,");
                        str.Append("	SUM ( ISNULL( B.BQuantity, 0 ) ) AS 数量,");
                        str.Append("	sum( ISNULL( B.BQuantity, 0 ) * ISNULL( S.SStandardCost, 0 ) ) AS 成本,");
                        str.Append("	sum( ISNULL( B.BQuantity, 0 ) * ISNULL( S.SStandardCost_W, 0 ) ) AS 成本_W,");

                        str.Append("	sum( ISNULL( B.BQuantity, 0 ) * ISNULL( S.SStandardCost, 0 ) ) AS 批次_市价,");
                        str.Append("	sum( ISNULL( B.BQuantity, 0 ) * ISNULL( S.SSalesPrice, 0 ) ) AS 最近零售价_市价,");
                        str.Append("	sum( ISNULL( B.BQuantity, 0 ) * ISNULL( S.SSalesPrice_W, 0 ) ) AS 最近批发价_市价,");
                        str.Append("	sum( ISNULL( B.BQuantity, 0 ) * ISNULL( S.SStandardSalePrice, 0 ) ),");
                        str.Append("	sum( ISNULL( B.BQuantity, 0 ) * ISNULL( S.SStandardSalePrice_W, 0 ) )");

                        str.Append("FROM");
                        str.Append("	JGrou_STOCKBATCHQUERY AS B WITH ( NOLOCK ) ");
                        str.Append("	INNER JOIN JGrou_Stype AS S WITH ( NOLOCK ) ON B.STypeID = S.STypeID");
                        str.Append("	INNER JOIN JGrou_KType AS K WITH ( NOLOCK ) ON B.KTypeID = K.KTypeID");
                        str.Append("	INNER JOIN JGrou_PType AS P WITH ( NOLOCK ) ON S.PTypeID = P.PTypeID");
                        str.Append("	"+ YsernameInsert +" ");
                        str.Append("	LEFT JOIN VIPSYSTEM_SYS.dbo.JGrou_RTeslaPrice AS RP WITH ( NOLOCK ) ON RP.ShopID_ = ANDROID.dbo.FunGetNull( B.KTypeID, 0 ) ");
                        str.Append("	left join vipsystem_sys.dbo.JGrou_RTesla as PS WITH ( NOLOCK ) on PS.RPTypeID_ = ANDROID.dbo.FunGetNull( RP.RPTypeID_, 0 ) and PS.STypeID_ = ANDROID.dbo.FunGetNull( B.STypeID, 0 ) ");
                        str.Append("WHERE");
                        str.Append("	B.KTypeID = B.FactoryID ");
                        str.Append("	AND B.BQuantity <>0 ");
                        str.Append("	AND P.PTypeName <> '无' ");
                        str.Append("	AND P.PSalesCateID <> 2 ");
                        str.Append("	AND K.KSType = 2 ");
                        str.Append("	AND S.STypeSales = 1 ");

                        str.Append("	" + UsernameInsert + " ");

                        // Grouping by brand alone merges every warehouse that passes the filters
                        // into one row per brand.
                        str.Append("GROUP BY ");
                        str.Append("	P.PTypeID,");
                        str.Append("	P.PTypeCode,");
                        str.Append("	P.PTypeName ");

                        // The brand filter again runs as HAVING on a grouping column, which keeps
                        // the same brands a WHERE filter would.
                        if (PTypeID == "0")
                        {
                        }
                        else
                        {
                            str.Append("	HAVING P.PTypeID IN (" + PTypeID + ")");
                        }

                        // When enabled, two grand-total rows are added, each with ID 0 and brand
                        // 小计. The first sums BQuantity from JGrou_STOCKBATCHQUERY and the second
                        // sums Initial from Stock_Batch.
                        if (j == 0)
                        {
                        }
                        else
                        {

                            // No GROUP BY follows this SELECT, so it yields exactly one row of
                            // totals over all rows that pass its WHERE.
                            str.Append(" UNION ALL ");

                            //查询批次库存数量
                            str.Append("SELECT ");
                            str.Append("	0 as ID,");
                            str.Append("	'' AS 品牌编号,");
                            str.Append("	'小计' AS 品牌,");
                            // Sums without ISNULL, so rows with a null quantity or price are
                            // skipped by SUM.
                            str.Append("	sum( B.BQuantity )  AS 数量,");
                            str.Append("	sum( B.BQuantity * S.SStandardCost ) AS 成本,");
                            str.Append("	sum( B.BQuantity * S.SStandardCost_W ) AS 成本_W,");

                            str.Append("	sum( B.BQuantity * S.SStandardCost ) AS 批次_市价,");
                            str.Append("	sum( B.BQuantity * S.SSalesPrice ) AS 最近零售价_市价,");
                            str.Append("	sum( B.BQuantity * S.SSalesPrice_W ) AS 最近批发价_市价,");
                            str.Append("	sum( B.BQuantity * S.SStandardSalePrice ) AS 批次_零售价,");
                            str.Append("	sum( B.BQuantity * S.SStandardSalePrice_W ) AS 批次_批发价");

                            str.Append(" FROM");
                            str.Append("	JGrou_STOCKBATCHQUERY AS B WITH ( NOLOCK )");
                            str.Append("	INNER JOIN JGrou_Stype AS S WITH ( NOLOCK ) ON B.STypeID = S.STypeID");
                            str.Append("	INNER JOIN JGrou_KType AS K WITH ( NOLOCK ) ON B.KTypeID = K.KTypeID");
                            str.Append("	INNER JOIN JGrou_PType AS P WITH ( NOLOCK ) ON S.PTypeID = P.PTypeID");
                            str.Append("	" + YsernameInsert + " ");

                            str.Append("	LEFT JOIN VIPSYSTEM_SYS.dbo.JGrou_RTeslaPrice AS RP WITH ( NOLOCK ) ON RP.ShopID_ = ANDROID.dbo.FunGetNull( B.KTypeID, 0 ) ");
                            str.Append("	left join vipsystem_sys.dbo.JGrou_RTesla as PS WITH ( NOLOCK ) on PS.RPTypeID_ = ANDROID.dbo.FunGetNull( RP.RPTypeID_, 0 ) and PS.STypeID_ = ANDROID.dbo.FunGetNull( B.STypeID, 0 ) ");


                            str.Append("WHERE");
                            str.Append("	B.KTypeID = B.FactoryID ");
                            str.Append("	AND B.BQuantity <>0 ");
                            str.Append("	AND P.PTypeName <> '无' ");
                            str.Append("	AND P.PSalesCateID <> 2 ");
                            str.Append("	AND K.KSType = 2 ");
                            str.Append("	AND S.STypeSales = 1 ");

                            str.Append("	" + UsernameInsert + " ");


                            // Here the brand list goes into WHERE, so this total covers only the
                            // selected brands, unlike the per-warehouse subtotals of the other
                            // families.
                            if (PTypeID == "0")
                            {
                            }
                            else
                            {
                                str.Append("	AND P.PTypeID IN (" + PTypeID + ")");
                            }

                            // The second total row follows, built the same way but from
                            // Stock_Batch.Initial.
                            str.Append(" UNION ALL ");
                            //计算批次计算数量
                            str.Append("SELECT ");

                            str.Append("	0 as ID,");
                            str.Append("	'' AS 品牌编号,");
                            str.Append("	'小计' AS 品牌,");
                            // Uses Initial in place of BQuantity, so the two 小计 rows can differ
                            // for the same filters.
                            str.Append("	sum( B.Initial )  AS 数量,");
                            str.Append("	sum( B.Initial * S.SStandardCost ) AS 成本,");
                            str.Append("	sum( B.Initial * S.SStandardCost_W ) AS 成本_W,");

                            str.Append("	sum( B.Initial * S.SStandardCost ) AS 批次_市价,");
                            str.Append("	sum( B.Initial * S.SSalesPrice ) AS 最近零售价_市价,");
                            str.Append("	sum( B.Initial * S.SSalesPrice_W ) AS 最近批发价_市价,");
                            str.Append("	sum( B.Initial * S.SStandardSalePrice ) AS 批次_零售价,");
                            str.Append("	sum( B.Initial * S.SStandardSalePrice_W ) AS 批次_批发价");

                            str.Append(" FROM");
                            str.Append("	Stock_Batch AS B WITH ( NOLOCK )");
                            str.Append("	INNER JOIN JGrou_Stype AS S WITH ( NOLOCK ) ON B.STypeID = S.STypeID");
                            str.Append("	INNER JOIN JGrou_KType AS K WITH ( NOLOCK ) ON B.KTypeID = K.KTypeID");
                            str.Append("	INNER JOIN JGrou_PType AS P WITH ( NOLOCK ) ON S.PTypeID = P.PTypeID");
                            str.Append("	" + YsernameInsert + " ");

                            str.Append("	LEFT JOIN VIPSYSTEM_SYS.dbo.JGrou_RTeslaPrice AS RP WITH ( NOLOCK ) ON RP.ShopID_ = ANDROID.dbo.FunGetNull( B.KTypeID, 0 ) ");
                            str.Append("	left join vipsystem_sys.dbo.JGrou_RTesla as PS WITH ( NOLOCK ) on PS.RPTypeID_ = ANDROID.dbo.FunGetNull( RP.RPTypeID_, 0 ) and PS.STypeID_ = ANDROID.dbo.FunGetNull( B.STypeID, 0 ) ");

                            str.Append("WHERE");
                            str.Append("	B.KTypeID = B.FactoryID ");
                            str.Append("	AND B.Initial <> 0 ");
                            str.Append("	AND P.PTypeName <> '无' ");
                            str.Append("	AND P.PSalesCateID <> 2 ");
                            str.Append("	AND K.KSType = 2 ");
                            str.Append("	AND S.STypeSales = 1 ");

                            str.Append("	" + UsernameInsert + " ");

                            // The same brand restriction is applied to the second total.
                            if (PTypeID == "0")
                            {
                            }
                            else
                            {
                                str.Append("	AND P.PTypeID IN (" + PTypeID + ")");
                            }
                        }
                        break;
                    }
                // Any other EditionName appends nothing, and the empty text is still passed to
                // sql_table.
                default:
                    break;
            }


            // The assembled text runs as a single command, so every fragment above, including
            // optional semicolons, ends up in one batch.
            TableQuery = stock.sql_table(str.ToString(), TableQuery);

            return TableQuery;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal. For example,
        /// a'b becomes a''b, and null is returned as null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            // The null check comes first because Replace cannot be called on a null string.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds a comma-separated id list from only the parts that parse as 64-bit integers.
        /// For example, "1, 2,x,99999999999999999999" becomes "1, 2": x fails to parse and the last
        /// part is out of range.
        /// </summary>
        private static string CleanIdList(string value)
        {
            // Null passes through unchanged. An empty string yields one empty part, which fails to
            // parse, so the result is empty.
            if (value == null) return value;
            StringBuilder cleaned = new StringBuilder();
            // Splitting on commas alone means spaces around each part are kept until the parse
            // step below.
            foreach (string part in value.Split(','))
            {
                long id;
                // The trim is needed because AllowLeadingSign accepts a sign but no surrounding
                // whitespace. InvariantCulture keeps the accepted sign characters the same on
                // every machine.
                if (!long.TryParse(part.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out id))
                    continue;
                // A comma is written only between kept parts, so skipped parts never leave doubled
                // or leading commas.
                if (cleaned.Length > 0)
                    cleaned.Append(',');
                // The original part is appended, not the trimmed one, so " 2" stays " 2"; inside
                // an IN list the space is harmless.
                cleaned.Append(part);
            }
            // Returns the empty string when no part parsed.
            return cleaned.ToString();
        }
    }
}
