/*
 * Builds one SQL command that reads price-track rows for a pair of IDs from Prod_PriceTrack,
 * scaling UnitValue by a caller-given factor and formatting money columns to two decimals, then
 * counts the matching rows. Inputs are escaped or re-parsed before being spliced in, and the
 * command runs through the supplied DbHelperSQL.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{
    public class GetPriceTrack
    {
        #region 构造函数
        public GetPriceTrack()
        {
            
        }
        #endregion

        #region 方法

        #region GetList

        public DataTable GetList(DbHelperSQL stock, string EditionName, string BTypeID_, string PTypeID_, string UCode, string UintRate)
        {
            // Escaping happens before concatenation; a null ID stays null and joins as an empty
            // string.
            BTypeID_ = SqlText(BTypeID_);
            PTypeID_ = SqlText(PTypeID_);
            // Throws before any SQL is built if UintRate is null or not a number.
            UintRate = SqlNumber(UintRate);

            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            // Every edition appends the same SELECT text.
            switch (EditionName)
            {
                case "B行情版":
                case "B(FF用)":
                case "C营销版":
                    strSql.Append("SELECT UTypeCode AS UCode,UnitValue * " + UintRate + "  AS UintRate,");
                    strSql.Append("replace(format(Amount,2),',','') AS DeliveryPriceTax,replace(format(TaxRate,2),',','') AS TaxRate,  replace(format(Price_Taxs,2),',','')  AS PriceTaxs ");
                    strSql.Append(" FROM Prod_PriceTrack where BRAROVELK3 = '" + BTypeID_ + "' and AlcIndex = '" + PTypeID_ + "' limit Page_N_L");
                    break;

                default:
                    strSql.Append("SELECT UTypeCode AS UCode,UnitValue * " + UintRate + "  AS UintRate,");
                    strSql.Append("replace(format(Amount,2),',','') AS DeliveryPriceTax,replace(format(TaxRate,2),',','') AS TaxRate,  replace(format(Price_Taxs,2),',','')  AS PriceTaxs ");
                    strSql.Append(" FROM Prod_PriceTrack where BRAROVELK3 = '" + BTypeID_ + "' and AlcIndex = '" + PTypeID_ + "' limit Page_N_L");
                    break;
            }
            // The count statement shares the command text and the escaped IDs.
            strSql.Append(" SELECT COUNT(*) RecordCount");
            strSql.Append(" FROM Prod_PriceTrack where BRAROVELK3 = '" + BTypeID_ + "' and AlcIndex = '" + PTypeID_ + "' ");
            System.Data.DataTable dtTemp = stock.sql_table(strSql.ToString(), dt);
            return dtTemp;

        }

        private static string SqlText(string value)
        {
            // Turns O'Neil into O''Neil and one backslash into two.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        private static string SqlNumber(string value)
        {
            // Float style accepts sign, decimal point and exponent but no thousands separator:
            // "1e3" gives 1000, "2.50" keeps scale as 2.50, "1,5" throws.
            decimal number = decimal.Parse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
            return number.ToString(CultureInfo.InvariantCulture);
        }
        #endregion

        #endregion
    }
}
