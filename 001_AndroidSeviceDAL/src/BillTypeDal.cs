/*
 * Lists rows from Base_BillType in DisplayOrder, narrowing them by exactly one optional filter
 * chosen by precedence: an explicit billtype first, then the type code, and otherwise typename.
 * With none of them given, every row is returned.
 */
using System;
using System.Data;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 获取对做单类型的支持
    /// </summary>
	public class BillTypeDal
	{
		#region  自定义新增函数

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
		/// 获取单位类型
		/// </summary>
		public DataSet GetList(DbHelperSQL stock,string loginid,string EditionName,string billtype,string type,string typename)
		{
            string strwhere = "";
            // When billtype is set, type and typename are ignored even if they are also supplied.
            if (!string.IsNullOrEmpty(billtype))
            {
                strwhere += " AND BillType='" + Escape(billtype) + "' ";
            }
            else if (!string.IsNullOrEmpty(type))
            {
                // Type "0" excludes BillType '3' and "1" keeps only it; any other value adds no
                // filter and typename is not consulted.
                if (type == "0")
                {
                    strwhere += "AND BillType!='3' ";
                }
                else if (type == "1")
                {
                    strwhere += "AND BillType='3' ";
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(typename)) strwhere += "AND typename='" + Escape(typename) + "'";                
            }
            string strSql = "SELECT BillTypeID,LoginID,FullName,BillName,BillType,typename FROM Base_BillType where 1=1 " + strwhere + " order by DisplayOrder";
            return stock.Query(strSql.ToString());
		}
		#endregion
	}
}
