/*
 * Builds a stock-detail SQL query as text, runs it through the supplied DbHelperSQL and returns
 * the resulting DataTable. GetList gathers optional product, color and size filters into one WHERE
 * fragment. It then builds a login-based warehouse condition and picks one of two query shapes
 * based on the edition name. Every caller-supplied value embedded inside quotes first passes
 * through SqlSafe, which doubles single quotes.
 */
using System;
using System.Data;
using System.Text;

using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 获取库存明细
	/// </summary>
    public class GetStockMXReport
	{

        public GetStockMXReport() { }
		#region  BasicMethod

		/// <summary>
		/// 获取库存明细列表
		/// </summary>
		public DataTable GetList(DbHelperSQL stock, string editionname, string KTypeID_, string PTypeID_, string ColorID, string SizeID, int j
            , string LoginID
            , string PNum, string KNum)
		{
            DataTable dt = new DataTable();
            StringBuilder str = new StringBuilder();
			// Holds the product, color and size filters. Each piece starts with " and" because it
			// is appended after "where (1=1 "; when all three inputs are empty it stays empty and
			// adds no filter.
			string pt="";
			if(!string.IsNullOrEmpty(PTypeID_))
			{
				// SqlSafe doubles any quote, so an ID such as O'B becomes O''B inside the literal.
				string p = SqlSafe(PTypeID_);
				pt="and a.PTypeID='"+p+"' or j.ParentPTypeID='"+p+"' or q.ParentPTypeID='"+p+"' or z.ParentPTypeID='"+p+"') ";
			}
			if(!string.IsNullOrEmpty(ColorID))
				pt=pt+" and a.ColorID='"+SqlSafe(ColorID)+"'";
			if(!string.IsNullOrEmpty(SizeID))
				pt=pt+" and a.SizeID='"+SqlSafe(SizeID)+"'";
            // tjL and tjR are joined into the warehouse join's ON clause, so together they must
            // form one parenthesised condition.
            string tjL = "";
            string tjR = "";
            string dtName = "";
            string Mantissa = "";
            switch (editionname)
            {
                // For these editions the query reads each warehouse directly and sorts rows by
                // type name, then product ID.
                case DbVersion.Base:
                case DbVersion.Multitenant:
                case DbVersion.Pre_Sales:
                case DbVersion.Polyester_Policies:
                case DbVersion.Code:
                case DbVersion.MyCompere:
                case DbVersion.Chain_Out:
                    // A LoginID of "-1" gives "(1=1 and 1=1) ", so the join does not limit
                    // warehouses by login.
                    if (LoginID == "-1")
                    {
                        tjL = "(1=1 and ";
                        tjR = "1=1) ";
                    }
                    else
                    {
                        // With LoginID "7", PNum "0" and KNum "1", the pair becomes "(1=1 and
                        // (a.KTypeID in(select ... LoginID='7'))) ". With PNum "1" and KNum "0",
                        // it becomes "(1=1) ".
                        if (PNum != "0") { tjL = "("; } else { tjL = "(1=1 and "; }
                        if (KNum != "0")
                        {
                            // Limits stock to warehouses linked to this login in t_LoginIDKType.
                            tjR = "(a.KTypeID in(select KTypeID from t_LoginIDKType where LoginID='" + SqlSafe(LoginID) + "'))) ";
                            dtName = "";
                        }
                        else
                        {
                            Mantissa = "";
                            tjR = "1=1) ";
                            dtName = "";
                        }
                    }
                    str.Append("select ");
                    str.Append(" d.PTypeName,i.TypeName,a.SizeID,a.ColorID,(case a.ReMark when null then '' else a.ReMark end)ReMark,a.KTypeID,b.KTypeName,d.PTypeUnit,a.Number,d.PTypeClId,pt.ParentPTypeName, pt.PTypeNo,a.BatchNumber ");
                    str.Append(" ,c.colorName,e.sizeName,d.UnitPurPrice,d.UnitPrice1,d.UnitPrice2,d.UnitPrice3,d.BarCode ");
                    str.Append(" from t_StockInfo a inner join t_KTypeInfo b " + Mantissa + "");
                    str.Append(" on a.KTypeID=b.KTypeID and " + tjL + "" + tjR + "");
                    str.Append(" inner join t_ColorInfo c on a.ColorID=c.ColorID ");
                    str.Append(" inner join t_SizeInfo e on a.SizeID=e.SizeID ");
                    str.Append(" inner join t_PTypeInfo d on d.PTypeID=a.PTypeID ");
                    str.Append(" left join v_PTypeInfo pt on d.PTypeID = pt.PTypeID ");
                    str.Append(" left join t_TypeInfo i on d.PtypeIClId = i.TypeId ");
                    // Number>0 drops rows whose quantity is zero or negative.
                    str.Append(" where (1=1 " + pt + ") and a.Number>0 " + dtName + " Order by i.TypeName asc,a.PTypeID asc ");
                    break;
                // Other editions also join each warehouse to its parent warehouse through alias j,
                // which adds a ParentKTypeName column.
                default:
                    if (LoginID == "-1")
                    {
                        tjL = "(1=1 and ";
                        tjR = "1=1) ";
                        dtName = "";
                    }
                    else
                    {
                        if (PNum != "0") { tjL = "("; } else { tjL = "(1=1 and "; }
                        if (KNum != "0")
                        {
                            tjR = "(a.KTypeID in(select KTypeID from t_LoginIDKType where LoginID='" + SqlSafe(LoginID) + "'))) ";
                            dtName = "";
                        }
                        else
                        {
                            tjR = "1=1) ";
                            dtName = "";
                        }
                    }
                    // A non-blank KTypeID_ such as W1 becomes 'W1', which limits rows to
                    // warehouses under that parent. When it is blank, the join compares
                    // b.ParentKTypeID with itself, so only the parent's existence matters.
                    if (KTypeID_ != null && KTypeID_.Trim() != "")
                        KTypeID_ = "'" + SqlSafe(KTypeID_) + "'";
                    else
                        KTypeID_ = "b.ParentKTypeID";
                    
                    // The rows are wrapped in the derived table dt. This branch adds no ORDER BY,
                    // so the order of rows is not fixed.
                    str.Append("select * from ");
                    str.Append("(select d.PTypeName,i.TypeName,a.SizeID,a.ColorID,(case a.ReMark when null then '' else a.ReMark end)ReMark,a.KTypeID,b.KTypeName,d.PTypeUnit,a.Number,d.PTypeClId,pt.ParentPTypeName, pt.PTypeNo, j.KTypeName ParentKTypeName ");
                    str.Append(" ,c.colorName,e.sizeName,d.UnitPurPrice,d.UnitPrice1,d.UnitPrice2,d.UnitPrice3,d.BarCode");
                    str.Append(" from t_Stockinfo a ");
                    str.Append(" inner join t_KTypeInfo b on a.KTypeID = b.KTypeID and b.ParentKTypeID = " + KTypeID_ + " ");
                    str.Append(" inner join t_KTypeInfo j on b.ParentKTypeID=j.KTypeID ");
                    str.Append(" and " + tjL + "" + tjR + "");
                    str.Append(" inner join t_ColorInfo c on a.ColorID=c.ColorID ");
                    str.Append(" inner join t_SizeInfo e on a.SizeID=e.SizeID ");
                    str.Append(" inner join t_PTypeInfo d on d.PTypeID=a.PTypeID ");
                    str.Append(" left join v_PTypeInfo pt on d.PTypeID = pt.PTypeID ");
                    str.Append(" left join t_TypeInfo i on d.PtypeIClId = i.TypeId");
                    str.Append(" where (1=1 " + pt + ") and a.Number>0 " + dtName + " ");
                    str.Append(")dt ");
                    break;
            }
            // The finished text and the empty table go to stock.sql_table, and the table it
            // returns becomes the result.
            dt = stock.sql_table(str.ToString(), dt);
			return dt;
		}

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string SqlSafe(string value)
		{
			// A null value is returned as null, and every other string has each single quote
			// doubled.
			return value == null ? null : value.Replace("'", "''");
		}
		#endregion  BasicMethod
	}
}
