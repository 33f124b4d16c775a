/*
 * Builds and runs batches of SQL text against the DbHelperSQL passed in, then copies selected data
 * sets into SQLite through SQLiteFill. The first two methods put each batch together in one
 * StringBuilder from text fetched with ProtectedStrings.Get, run it with ExecuteSql, and stop with
 * false at the first negative result. They return true only when every batch passes. The third
 * method makes one SQLiteDataFill call per pair of protected strings, and the BasicInfoType flags
 * choose which of those calls run.
 */
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data.SQLite;
using Maticsoft.DBUtility;
using ProtectedStrings = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC;

namespace AndroidSevice.DAL.食品
{
    public class FoodTop64
    {
        /// <summary>
        /// 创建价格方案数据
        /// </summary>
        /// <returns></returns>
        public static bool Belrator_PriceType_FoodTopV64(DbHelperSQL stock)
		{
			// num starts at -1, and result stays false for the whole method, so every early return
			// reports failure.
			int num = -1;
			bool result = false;
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(ProtectedStrings.Get(2992));
			num = stock.ExecuteSql(stringBuilder.ToString());
			if (num < 0)
			{
				return result;
			}
			// Setting Length to zero empties the builder, so the next batch does not carry the SQL
			// that already ran.
			stringBuilder.Length = 0;
			string text = "";
			// i takes the values 1, 2 and 3, so three pieces are joined into a single batch that
			// runs in one call.
			for (int i = 1; i < 4; i++)
			{
				// While the bound stays at 4 the i < 10 prefix is always used; the other prefix
				// would apply only to values of 10 or more.
				if (i < 10)
				{
					text = ProtectedStrings.Get(2996) + i;
				}
				else
				{
					text = ProtectedStrings.Get(3000) + i;
				}
				stringBuilder.Append(ProtectedStrings.Get(3004));
				// Each piece puts the chosen text and i in twice; for i = 2, the prefix-plus-2
				// text and the number 2 appear in the same statement.
				stringBuilder.Append(ProtectedStrings.Get(3008) + text + ProtectedStrings.Get(3012) + i + ProtectedStrings.Get(7204) + i + ProtectedStrings.Get(3020));
			}
			// A negative count from ExecuteSql is the only failure signal checked; zero or more
			// lets the method go on.
			num = stock.ExecuteSql(stringBuilder.ToString());
			if (num < 0)
			{
				return result;
			}
			stringBuilder.Length = 0;
			stringBuilder.Append(ProtectedStrings.Get(3004));
			stringBuilder.Append(ProtectedStrings.Get(3048));
			num = stock.ExecuteSql(stringBuilder.ToString());
			if (num < 0)
			{
				return result;
			}
			stringBuilder.Length = 0;
			stringBuilder.Append(ProtectedStrings.Get(3056));
			num = stock.ExecuteSql(stringBuilder.ToString());
			if (num < 0)
			{
				return result;
			}
			stringBuilder.Length = 0;
			stringBuilder.Append(ProtectedStrings.Get(3060));
			num = stock.ExecuteSql(stringBuilder.ToString());
			if (num < 0)
			{
				return result;
			}
			// Reached only after all five batches returned non-negative counts.
			return true;
		}

       /// <summary>
       /// 创建基础数据
       /// </summary>
       /// <returns></returns>
		public static bool Belrator_BasicInfoData_FoodTopV64(DbHelperSQL stock)
		{
			int num = -1;
			bool result = false;
			StringBuilder stringBuilder = new StringBuilder();
			// The loop body runs once, with i = 1.
			for (int i = 1; i < 2; i++)
			{
				stringBuilder.Append(ProtectedStrings.Get(38748));
				stringBuilder.Append(ProtectedStrings.Get(3080) + i + ProtectedStrings.Get(38752));
				stringBuilder.Append(ProtectedStrings.Get(3088));
				// string.Concat turns i into its decimal text, so for i = 1 the result is the
				// three protected strings with "1" between them.
				object[] obj = new object[5]
				{
					ProtectedStrings.Get(3092),
					i,
					ProtectedStrings.Get(3096),
					i,
					ProtectedStrings.Get(3100)
				};
				stringBuilder.Append(string.Concat(obj));
				stringBuilder.Append(ProtectedStrings.Get(3104));
				stringBuilder.Append(ProtectedStrings.Get(3108) + i + ProtectedStrings.Get(3112));
			}
			// Every part appended in the loop above runs as one statement batch.
			num = stock.ExecuteSql(stringBuilder.ToString());
			if (num < 0)
			{
				return result;
			}
			stringBuilder.Length = 0;
			stringBuilder.Append(ProtectedStrings.Get(38748));
			stringBuilder.Append(ProtectedStrings.Get(38756));
			stringBuilder.Append(ProtectedStrings.Get(38760));
			stringBuilder.Append(ProtectedStrings.Get(3104));
			stringBuilder.Append(ProtectedStrings.Get(38764));
			num = stock.ExecuteSql(stringBuilder.ToString());
			if (num < 0)
			{
				return result;
			}
			stringBuilder.Length = 0;
			stringBuilder.Append(ProtectedStrings.Get(38768));
			stringBuilder.Append(ProtectedStrings.Get(7248));
			stringBuilder.Append(ProtectedStrings.Get(7252));
			stringBuilder.Append(ProtectedStrings.Get(7256));
			stringBuilder.Append(ProtectedStrings.Get(7260));
			stringBuilder.Append(ProtectedStrings.Get(7264));
			stringBuilder.Append(ProtectedStrings.Get(7268));
			stringBuilder.Append(ProtectedStrings.Get(7272));
			stringBuilder.Append(ProtectedStrings.Get(7276));
			num = stock.ExecuteSql(stringBuilder.ToString());
			if (num < 0)
			{
				return result;
			}
			stringBuilder.Length = 0;
			stringBuilder.Append(ProtectedStrings.Get(7280));
			stringBuilder.Append(ProtectedStrings.Get(7284));
			stringBuilder.Append(ProtectedStrings.Get(7288));
			stringBuilder.Append(ProtectedStrings.Get(7292));
			num = stock.ExecuteSql(stringBuilder.ToString());
			if (num < 0)
			{
				return result;
			}
			stringBuilder.Length = 0;
			// Three passes (i = 1, 2, 3) each add two similar sections that differ by i; the fixed
			// tail after the loop joins the same batch.
			for (int i = 1; i < 4; i++)
			{
				stringBuilder.Append(ProtectedStrings.Get(7296) + i);
				stringBuilder.Append(ProtectedStrings.Get(7300));
				stringBuilder.Append(ProtectedStrings.Get(38772));
				stringBuilder.Append(ProtectedStrings.Get(7308));
				stringBuilder.Append(ProtectedStrings.Get(7312) + i + ProtectedStrings.Get(7316));
				stringBuilder.Append(ProtectedStrings.Get(7320) + i);
				stringBuilder.Append(ProtectedStrings.Get(7324));
				stringBuilder.Append(ProtectedStrings.Get(7328));
				stringBuilder.Append(ProtectedStrings.Get(7308));
				stringBuilder.Append(ProtectedStrings.Get(7312) + i + ProtectedStrings.Get(7332));
			}
			stringBuilder.Append(ProtectedStrings.Get(7336));
			stringBuilder.Append(ProtectedStrings.Get(7300));
			stringBuilder.Append(ProtectedStrings.Get(7304));
			stringBuilder.Append(ProtectedStrings.Get(7308));
			stringBuilder.Append(ProtectedStrings.Get(7340));
			stringBuilder.Append(ProtectedStrings.Get(7344));
			stringBuilder.Append(ProtectedStrings.Get(7324));
			stringBuilder.Append(ProtectedStrings.Get(7328));
			stringBuilder.Append(ProtectedStrings.Get(7308));
			stringBuilder.Append(ProtectedStrings.Get(7348));
			num = stock.ExecuteSql(stringBuilder.ToString());
			if (num < 0)
			{
				return result;
			}
			stringBuilder.Length = 0;
			// sqltoname is called with a query string and 0, and its result is placed between two
			// protected strings in the next batch. It runs only after every earlier batch has
			// succeeded.
			string text = stock.sqltoname(ProtectedStrings.Get(7352), 0);
			stringBuilder.Append(ProtectedStrings.Get(7356));
			stringBuilder.Append(ProtectedStrings.Get(7360));
			stringBuilder.Append(ProtectedStrings.Get(7364) + text + ProtectedStrings.Get(3020));
			stringBuilder.Append(ProtectedStrings.Get(7520));
			stringBuilder.Append(ProtectedStrings.Get(7524));
			num = stock.ExecuteSql(stringBuilder.ToString());
			if (num < 0)
			{
				return result;
			}
			// true means all six batches returned non-negative counts.
			return true;
		}

        /// <summary>
        /// 从SqlServer里把数据倒到SQlite
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="connectstr"></param>
        /// <param name="EditionName"></param>
        /// <returns></returns>
		public static bool SQLServerReadToSQLite_FoodTop64(DbHelperSQL stock, bool[] BasicInfoType, string connectstr, string EditionName)
		{
			string text = "";
			bool result = false;
			text = ProtectedStrings.Get(38776);
			// This first fill always runs; if it fails, nothing else is copied.
			result = SQLiteFill.SQLiteDataFill(stock, text, ProtectedStrings.Get(3124), connectstr, EditionName);
			if (!result)
			{
				return false;
			}
			// Flag 1 gates every later fill, including the optional ones at indexes 2, 3, 4, 5 and
			// 8. Indexes 0, 6 and 7 are never read. When flag 1 is true the array needs at least
			// nine elements, or reading index 8 throws IndexOutOfRangeException.
			if (BasicInfoType[1])
			{
				text = ProtectedStrings.Get(38780);
				result = SQLiteFill.SQLiteDataFill(stock, text, ProtectedStrings.Get(3140), connectstr, EditionName);
				if (!result)
				{
					return false;
				}
				// These three fills always run together once flag 1 is set, in this order, and any
				// failure stops the rest.
				text = ProtectedStrings.Get(7376);
				result = SQLiteFill.SQLiteDataFill(stock, text, ProtectedStrings.Get(3148), connectstr, EditionName);
				if (!result)
				{
					return false;
				}
				text = ProtectedStrings.Get(7380);
				result = SQLiteFill.SQLiteDataFill(stock, text, ProtectedStrings.Get(7384), connectstr, EditionName);
				if (!result)
				{
					return false;
				}
				text = ProtectedStrings.Get(7388);
				result = SQLiteFill.SQLiteDataFill(stock, text, ProtectedStrings.Get(3156), connectstr, EditionName);
				if (!result)
				{
					return false;
				}
				// Each optional fill is checked on its own, so a false flag only skips that one
				// copy.
				if (BasicInfoType[2])
				{
					text = ProtectedStrings.Get(38784);
					result = SQLiteFill.SQLiteDataFill(stock, text, ProtectedStrings.Get(3164), connectstr, EditionName);
					if (!result)
					{
						return false;
					}
				}
				if (BasicInfoType[3])
				{
					text = ProtectedStrings.Get(38788);
					result = SQLiteFill.SQLiteDataFill(stock, text, ProtectedStrings.Get(3172), connectstr, EditionName);
					if (!result)
					{
						return false;
					}
				}
				if (BasicInfoType[4])
				{
					text = ProtectedStrings.Get(38792);
					result = SQLiteFill.SQLiteDataFill(stock, text, ProtectedStrings.Get(3180), connectstr, EditionName);
					if (!result)
					{
						return false;
					}
				}
				if (BasicInfoType[5])
				{
					text = ProtectedStrings.Get(38796);
					result = SQLiteFill.SQLiteDataFill(stock, text, ProtectedStrings.Get(3188), connectstr, EditionName);
					if (!result)
					{
						return false;
					}
				}
				if (BasicInfoType[8])
				{
					text = ProtectedStrings.Get(38800);
					result = SQLiteFill.SQLiteDataFill(stock, text, ProtectedStrings.Get(3196), connectstr, EditionName);
					if (!result)
					{
						return false;
					}
				}
			}
			// Any failure has already returned false, so reaching this line means every fill that
			// ran succeeded. If flag 1 is false, this returns the true result of the first fill.
			return result;
		}
    }
}
