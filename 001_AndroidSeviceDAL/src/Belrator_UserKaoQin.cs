/*
 * Reads and writes attendance sign-in records. Each method builds SQL text by joining its
 * arguments into fixed literals and runs it through the DbHelperSQL it is given. The two paged
 * listings run in a set order: they build filter fragments, check whether a scratch object exists
 * and run a cleanup statement if so, run a create batch, fill it from the built query, read a
 * count and then fetch one page. The small boolean checks each read the first cell of a query, and
 * SubmitUserKaoQin runs them in sequence before it works out a state code from configured times
 * and writes the record. Failures are either returned as a result entry or swallowed, depending on
 * the method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Maticsoft.DBUtility;
using System.Data.SqlClient;
using AndroidSevice.Common.JsonClass;

namespace AndroidSevice.DAL
{


	//Belrator_UserKaoQin
	public class Belrator_UserKaoQin
	{
		/// <summary>
		/// Converts DayOfWeek to an int, where Sunday is 0 and Saturday is 6, and uses it to pick a
		/// label from the seven-entry array, so the first entry is Sunday's. GetWeekName uses the
		/// same array, so both must keep the same order.
		/// </summary>
		public string Week()
		{
			string[] weekdays = new string[] { "[37664]", "[37668]", "[37672]", "[37676]", "[37680]", "[37684]", "[37688]" };
			string week = weekdays[Convert.ToInt32(DateTime.Now.DayOfWeek)];
			return week;
		}

		public DataTable GetPunchListByUser(DbHelperSQL stock, string aLoginID, string aStrDate, string aEndDate, string aType, int pageSize, int pIndex, ref int recordCount, string order)
		{
			// An empty aStrDate falls back to the current date, and the month string for the
			// GETdAY lookup is formatted from it. A malformed non-empty value makes DateTime.Parse
			// throw, and nothing here catches that.
			DateTime startDate = string.IsNullOrEmpty(aStrDate) ? DateTime.Now : DateTime.Parse(aStrDate);
			string month = startDate.ToString("[37692]");
			string excludeDays = "";
			StringBuilder userWhere = new StringBuilder();
			// With no login ID a fixed user filter is used; otherwise the ID is formatted into the
			// filter template.
			if (string.IsNullOrEmpty(aLoginID))
				userWhere.Append("[37696]");
			else
				userWhere.AppendFormat("[37700]", aLoginID);
			StringBuilder signWhere = new StringBuilder();
			StringBuilder sayWhere = new StringBuilder();
			// Only two aType values build sign and say filters. Any other value leaves both
			// fragments and excludeDays empty.
			if (aType == "[2032]")
			{
				if (!string.IsNullOrEmpty(aStrDate))
				{
					userWhere.Append("[37704]");
					// The string is split on '-': the first part becomes the year and the second
					// the month. int.Parse throws if either part is missing or not numeric.
					string[] parts = aStrDate.Split('-');
					int year = int.Parse(parts[0]);
					int mon = int.Parse(parts[1]);
					signWhere.AppendFormat("[37708]", year, mon);
					sayWhere.AppendFormat("[37712]", year, mon);
				}
				// Starts from a fixed literal and wraps each day returned by GETdAY between two
				// literals. With zero rows only the starting literal remains.
				excludeDays = "[1092]";
				DataTable days = GETdAY(stock, "[984]", month);
				for (int i = 0; i < days.Rows.Count; i++)
					excludeDays = excludeDays + "[37716]" + days.Rows[i]["[37720]"].ToString() + "[1892]";
			}
			else if (aType == "[976]")
			{
				// Both dates give a range filter, only the start date gives a single-date filter,
				// and neither gives no date filter at all.
				if (!string.IsNullOrEmpty(aStrDate) && !string.IsNullOrEmpty(aEndDate))
				{
					signWhere.AppendFormat("[37724]", aStrDate, aEndDate);
					sayWhere.AppendFormat("[37724]", aStrDate, aEndDate);
				}
				else if (!string.IsNullOrEmpty(aStrDate))
				{
					signWhere.AppendFormat("[37728]", aStrDate);
					sayWhere.AppendFormat("[37728]", aStrDate);
				}
			}
			// The four fragments fill placeholders {0} to {3}; the order argument is not placed in
			// this template.
			string query = string.Format("[37732]", signWhere, sayWhere, userWhere, excludeDays);

			// The result of sqltoname is compared to a literal. On a match an extra statement runs
			// before the create batch below, so that batch starts fresh on every call.
			string exists = stock.sqltoname("[37736]", 0);
			if (exists == "[976]")
				stock.ExecuteSql("[37740]");

			StringBuilder createSql = new StringBuilder();
			createSql.Append("[37744]");
			createSql.Append("[4044]");
			createSql.Append("[15580]");
			createSql.Append("[37748]");
			createSql.Append("[37752]");
			createSql.Append("[37756]");
			createSql.Append("[37760]");
			createSql.Append("[37764]");
			createSql.Append("[37768]");
			createSql.Append("[37772]");
			createSql.Append("[37776]");
			createSql.Append("[37780]");
			createSql.Append("[37784]");
			createSql.Append("[37788]");
			createSql.Append("[37792]");
			createSql.Append("[37796]");
			createSql.Append("[37800]");
			createSql.Append("[37804]");
			stock.ExecuteSql(createSql.ToString());

			// This statement is run only for its side effect of filling the scratch object with
			// the built query's rows; its returned data is ignored.
			stock.Query("[37808]" + query);
			DataTable result = stock.Query("[37812]").Tables[0];
			// The first cell of the count query goes back through the ref parameter before the
			// page is fetched.
			recordCount = int.Parse(result.Rows[0][0].ToString());
			// pIndex is 1-based: the skipped row count is pageSize * (pIndex - 1), so pageSize 20
			// and pIndex 3 skip 40 rows.
			string pageSql = "[2884]" + pageSize + "[37816]" + pageSize * (pIndex - 1) + "[37820]";
			result = stock.Query(pageSql).Tables[0];
			return result;
		}

		/// <summary>
		/// Builds the same filters as GetPunchListByUser but runs the query directly, with order as
		/// a fifth placeholder, and copies the chosen columns into a fresh table with no paging.
		/// </summary>
		public DataTable GetPunchExcelByUser(DbHelperSQL stock, string aLoginID, string aStrDate, string aEndDate, string aType, string order)
		{
			DateTime startDate = string.IsNullOrEmpty(aStrDate) ? DateTime.Now : DateTime.Parse(aStrDate);
			string month = startDate.ToString("[37692]");
			string excludeDays = "";
			StringBuilder userWhere = new StringBuilder();
			if (string.IsNullOrEmpty(aLoginID))
				userWhere.Append("[37696]");
			else
				userWhere.AppendFormat("[37700]", aLoginID);
			StringBuilder signWhere = new StringBuilder();
			StringBuilder sayWhere = new StringBuilder();
			if (aType == "[2032]")
			{
				if (!string.IsNullOrEmpty(aStrDate))
				{
					userWhere.Append("[37704]");
					string[] parts = aStrDate.Split('-');
					int year = int.Parse(parts[0]);
					int mon = int.Parse(parts[1]);
					signWhere.AppendFormat("[37708]", year, mon);
					sayWhere.AppendFormat("[37712]", year, mon);
				}
				excludeDays = "[1092]";
				DataTable days = GETdAY(stock, "[984]", month);
				for (int i = 0; i < days.Rows.Count; i++)
					excludeDays = excludeDays + "[37716]" + days.Rows[i]["[37720]"].ToString() + "[1892]";
			}
			else if (aType == "[976]")
			{
				if (!string.IsNullOrEmpty(aStrDate) && !string.IsNullOrEmpty(aEndDate))
				{
					signWhere.AppendFormat("[37724]", aStrDate, aEndDate);
					sayWhere.AppendFormat("[37724]", aStrDate, aEndDate);
				}
				else if (!string.IsNullOrEmpty(aStrDate))
				{
					signWhere.AppendFormat("[37728]", aStrDate);
					sayWhere.AppendFormat("[37728]", aStrDate);
				}
			}
			string query = string.Format("[37824]", signWhere, sayWhere, userWhere, excludeDays, order);
			DataTable source = stock.Query(query).Tables[0];

			// The new table has a sequence column first, then the twelve copied columns, all
			// stored as strings.
			DataTable table = new DataTable();
			string[] copiedColumns = new string[] { "[228]", "[37828]", "[37832]", "[37836]", "[37840]", "[37844]", "[37848]", "[37852]", "[37856]", "[37860]", "[37864]", "[37868]" };
			table.Columns.Add("[15664]");
			foreach (string column in copiedColumns)
				table.Columns.Add(column);
			for (int i = 0; i < source.Rows.Count; i++)
			{
				DataRow row = table.NewRow();
				// Sequence numbers start at 1 for the first source row.
				row["[15664]"] = i + 1;
				foreach (string column in copiedColumns)
					row[column] = source.Rows[i][column].ToString();
				table.Rows.Add(row);
			}
			return table;
		}

		/// <summary>
		/// Builds a monthly attendance query for one month string, optionally filtered to one
		/// employee. It fills the same scratch object, then adjusts each row through the day checks
		/// before counting and paging.
		/// </summary>
		public DataTable GetYCAttendanceData(DbHelperSQL stock, string month, string employeeid, int pageSize, int pIndex, ref int recordCount, string order)
		{
			string excludeDays = "[1092]";
			DataTable days = GETdAY(stock, "[984]", month);
			for (int i = 0; i < days.Rows.Count; i++)
				excludeDays = excludeDays + "[37872]" + days.Rows[i]["[37720]"].ToString().Substring(8, 2) + "[1892]";

			string monthPart1 = string.Empty;
			string monthPart2 = string.Empty;
			string monthPart3 = string.Empty;
			string monthPart4 = string.Empty;
			string monthPart5 = string.Empty;
			string employeeFilter1 = string.Empty;
			string employeeFilter2 = string.Empty;
			string employeeFilter3 = string.Empty;
			// A blank employeeid leaves all three employee filters empty. A null employeeid throws
			// on ToString.
			if (employeeid.ToString().Trim() != "")
			{
				employeeFilter1 = "[37876]" + month + "[37880]" + employeeid + "[948]";
				employeeFilter2 = "[37884]" + month + "[37880]" + employeeid + "[948]";
				employeeFilter3 = "[37888]" + month + "[37880]" + employeeid + "[948]";
			}

			string[] parts = month.Split('-');
			int year = int.Parse(parts[0]);
			int mon = int.Parse(parts[1]);
			// The day count comes from the current UI culture's calendar. Only 29, 30 and 31 set
			// the five month parts, so a 28-day result leaves them all empty.
			int daysInMonth = System.Threading.Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(year, mon);
			if (daysInMonth == 30)
			{
				monthPart1 = "[37892]";
				monthPart2 = "[37896]";
				monthPart3 = "[37900]";
				monthPart4 = "[37904]";
				monthPart5 = "[37908]";
			}
			else if (daysInMonth == 29)
			{
				monthPart1 = "[37912]";
				monthPart2 = "[37916]";
				monthPart3 = "[37920]";
				monthPart4 = "[37924]";
				monthPart5 = "[37928]";
			}
			else if (daysInMonth == 31)
			{
				monthPart1 = "[37932]";
				monthPart2 = "[37936]";
				monthPart3 = "[37940]";
				monthPart4 = "[37944]";
				monthPart5 = "[37948]";
			}

			// Nine placeholders: the five month parts at {0} to {4}, the three employee filters at
			// {5} to {7}, and excludeDays at {8}.
			string query = string.Format("[37952]", monthPart1, monthPart2, monthPart3, monthPart4, monthPart5, employeeFilter1, employeeFilter2, employeeFilter3, excludeDays);

			string exists = stock.sqltoname("[37736]", 0);
			if (exists == "[976]")
				stock.ExecuteSql("[37740]");

			StringBuilder createSql = new StringBuilder();
			createSql.Append("[37744]");
			createSql.Append("[4044]");
			createSql.Append("[37956]");
			createSql.Append("[37960]");
			createSql.Append("[37780]");
			createSql.Append("[37784]");
			createSql.Append("[15580]");
			createSql.Append("[37748]");
			createSql.Append("[37964]");
			createSql.Append("[37968]");
			createSql.Append("[37972]");
			createSql.Append("[37796]");
			createSql.Append("[37976]");
			createSql.Append("[37980]");
			createSql.Append("[37792]");
			createSql.Append("[37800]");
			createSql.Append("[37804]");
			stock.ExecuteSql(createSql.ToString());

			stock.Query("[37984]" + query);
			DataTable rows = stock.Query("[37988]").Tables[0];
			// The employee name is looked up once and is empty when no row matches.
			DataTable employee = stock.Query("[37992]" + employeeid + "[36]").Tables[0];
			string employeeName = employee.Rows.Count > 0 ? employee.Rows[0][0].ToString() : "";
			if (rows != null && rows.Rows.Count > 0)
			{
				for (int i = 0; i < rows.Rows.Count; i++)
				{
					try
					{
						string date = rows.Rows[i]["[37828]"].ToString();
						int day = int.Parse(rows.Rows[i]["[19264]"].ToString());
						string id = rows.Rows[i]["[15664]"].ToString();
						// A row with no date gets one rebuilt from month and its day number, using
						// a different joining literal below 10 so the day ends up padded.
						if (string.IsNullOrEmpty(date))
						{
							if (day < 10)
								date = month + "[37996]" + day;
							else
								date = month + "[7776]" + day;
						}
						string weekName = GetWeekName(date);
						// The extra statement keyed by the row id runs only when ifweeks rejects
						// the weekday label and ifdatejiaban finds no overtime entry for that
						// date.
						if (!ifweeks(stock, weekName) && !ifdatejiaban(stock, date))
							stock.Query("[38000]" + id + "[3020]");
						// Every row that gets this far has the employee name and resolved date
						// written back to it.
						stock.Query("[38004]" + employeeName + "[38008]" + date + "[38012]" + id + "[3020]");
					}
					catch (Exception)
					{
					}
				}
			}

			rows = stock.Query("[37812]").Tables[0];
			recordCount = int.Parse(rows.Rows[0][0].ToString());
			string pageSql = "[2884]" + pageSize + "[38016]" + pageSize * (pIndex - 1) + "[37820]";
			rows = stock.Query(pageSql).Tables[0];
			return rows;
		}

		/// <summary>
		/// Same label array as Week, applied to a parsed date. DateTime.Parse throws on text it
		/// cannot read.
		/// </summary>
		private string GetWeekName(string date)
		{
			string[] weekdays = new string[] { "[37664]", "[37668]", "[37672]", "[37676]", "[37680]", "[37684]", "[37688]" };
			string week = weekdays[Convert.ToInt32(DateTime.Parse(date).DayOfWeek)];
			return week;
		}

		/// <summary>
		/// Returns false when the query gives no rows. Otherwise it returns true unless the first
		/// cell equals the fixed literal that the other checks compare against too.
		/// </summary>
		public bool ifdatejiaban(DbHelperSQL db, string weeks)
		{
			bool result = false;
			string sql = "[23780]" + weeks + "[23796]";
			DataTable table = db.Query(sql).Tables[0];
			if (table.Rows.Count > 0)
				result = table.Rows[0][0].ToString() != "[2032]";
			return result;
		}

		/// <summary>
		/// TYPE and month are joined directly into the SQL text, and every row is returned.
		/// </summary>
		public DataTable GETdAY(DbHelperSQL stock, string TYPE, string month)
		{
			string sql = "[38020]" + TYPE + "[38024]" + month + "[8]";
			return stock.Query(sql).Tables[0];
		}

		public DataTable GetQDImageById(DbHelperSQL aStock, string aLoginID, string aQDate, string aFlag)
		{
			// Placeholders are login ID at {0}, flag at {1} and date at {2}.
			string sql = string.Format("[38028]", aLoginID, aFlag, aQDate);
			DataTable table = aStock.Query(sql).Tables[0];
			return table;
		}

		/// <summary>
		/// Returns true when the query gives no rows. Otherwise it returns whether the first cell's
		/// text contains the given label, so any label that is a substring of the stored text
		/// matches.
		/// </summary>
		public bool ifweeks(DbHelperSQL stock, string weeks)
		{
			bool result = true;
			DataTable table = stock.Query("[23776]").Tables[0];
			if (table.Rows.Count > 0)
				result = table.Rows[0][0].ToString().Contains(weeks);
			return result;
		}

		/// <summary>
		/// Returns true when the query gives no rows, unlike ifdatejiaban, which returns false in
		/// that case.
		/// </summary>
		public bool ifdates(DbHelperSQL stock, string weeks)
		{
			bool result = true;
			string sql = "[38032]" + weeks + "[38036]";
			DataTable table = stock.Query(sql).Tables[0];
			if (table.Rows.Count > 0)
				result = table.Rows[0][0].ToString() != "[2032]";
			return result;
		}

		/// <summary>
		/// Same rule as ifdates, but the query ends in a different literal.
		/// </summary>
		public bool ifdatesjiaban(DbHelperSQL stock, string weeks)
		{
			bool result = true;
			string sql = "[38032]" + weeks + "[38040]";
			DataTable table = stock.Query(sql).Tables[0];
			if (table.Rows.Count > 0)
				result = table.Rows[0][0].ToString() != "[2032]";
			return result;
		}

		/// <summary>
		/// Returns false when the query gives no rows, unlike the default of true in the other
		/// check methods here.
		/// </summary>
		public bool ifloginids(DbHelperSQL stock, string weeks)
		{
			bool result = true;
			string sql = "[38044]" + weeks + "[8]";
			DataTable table = stock.Query(sql).Tables[0];
			if (table.Rows.Count > 0)
				result = table.Rows[0][0].ToString() != "[2032]";
			else
				result = false;
			return result;
		}

		/// <summary>
		/// Returns true only when a row exists and its first cell differs from the fixed literal.
		/// </summary>
		public bool GetIfQian(DbHelperSQL stock, string date, string login, string signtype)
		{
			bool result = false;
			string sql = "[38048]" + login + "[38052]" + date + "[38056]" + signtype + "[948]";
			DataTable table = stock.Query(sql).Tables[0];
			if (table.Rows.Count > 0 && table.Rows[0][0].ToString() != "[2032]")
				result = true;
			return result;
		}

		public DataTable GetLoginid(DbHelperSQL stock, string phonenum, string date)
		{
			string sql = "[38060]" + phonenum + "[38064]" + date + "[948]";
			DataTable table = stock.Query(sql).Tables[0];
			return table;
		}

		/// <summary>
		/// The checks run in this order, and each one returns early with its own code: already
		/// signed today with this SignType, phone number already used today by another login, day
		/// not open for work, login not allowed. Only then are the settings read and the record
		/// written. If there is no settings row, a separate code comes back. An exception returns
		/// the default result with the message.
		/// </summary>
		public List<ReturnList> SubmitUserKaoQin(DbHelperSQL stock, string EditionName, string LoginID, string SignType, string Longitude, string Latitude, string Address, string Distance, string Image1, string Image2, string Image3, string SAY, string PhoneNum)
		{
			string result = "[2032]";
			List<ReturnList> list = new List<ReturnList>();
			try
			{
				StringBuilder sql = new StringBuilder();
				string today = DateTime.Now.ToString("[2760]");
				string state = "[2032]";
				string time = DateTime.Now.ToString("[38068]");
				string signTime = DateTime.Now.ToString("[38072]");

				if (GetIfQian(stock, today, LoginID, SignType))
				{
					list.Add(new ReturnList { Success = "[1000]", MsgType = "", Detail = SignType == "[984]" ? "[38080]" : "[38076]" });
					return list;
				}

				DataTable phoneUser = GetLoginid(stock, PhoneNum, today);
				// The returned Detail names the other login found for this phone number on the
				// same day.
				if (phoneUser.Rows.Count > 0 && phoneUser.Rows[0][0].ToString() != LoginID)
				{
					list.Add(new ReturnList { Success = "[1016]", MsgType = "", Detail = "[38084]" + phoneUser.Rows[0]["[38088]"].ToString() + "[38092]" });
					return list;
				}

				string week = Week();
				// On a weekday that ifweeks rejects, sign-in goes ahead only when ifdatesjiaban
				// finds the date. On an accepted weekday it stops when ifdates flags the date.
				if (!ifweeks(stock, week))
				{
					if (!ifdatesjiaban(stock, today))
					{
						list.Add(new ReturnList { Success = "[984]", MsgType = "", Detail = "[38096]" });
						return list;
					}
				}
				else if (ifdates(stock, today))
				{
					list.Add(new ReturnList { Success = "[984]", MsgType = "", Detail = "[38096]" });
					return list;
				}

				if (!ifloginids(stock, LoginID))
				{
					list.Add(new ReturnList { Success = "[992]", MsgType = "", Detail = "[38100]" });
					return list;
				}

				// These defaults are replaced whenever a settings row exists. Passing every value
				// through the same format as time keeps all compared values at the same precision.
				DateTime onTime = DateTime.Parse(DateTime.Now.ToString("[38068]"));
				DateTime offTime = DateTime.Parse(DateTime.Now.ToString("[38068]"));
				DataTable settings = stock.Query("[38104]").Tables[0];
				if (settings.Rows.Count > 0)
				{
					onTime = DateTime.Parse(DateTime.Parse(settings.Rows[0]["[24040]"].ToString()).ToString("[38068]"));
					offTime = DateTime.Parse(DateTime.Parse(settings.Rows[0]["[24044]"].ToString()).ToString("[38068]"));
					int inLower = 0;
					int inUpper = 0;
					int outLower = 0;
					int outUpper = 0;
					// A limit column that is missing or empty stays 0, and a 0 limit turns off the
					// banded check below.
					DataTable limits = stock.Query("[38108]").Tables[0];
					if (limits.Rows.Count > 0)
					{
						if (!string.IsNullOrEmpty(limits.Rows[0]["[38112]"].ToString()))
							inLower = int.Parse(limits.Rows[0]["[38112]"].ToString());
						if (!string.IsNullOrEmpty(limits.Rows[0]["[38116]"].ToString()))
							inUpper = int.Parse(limits.Rows[0]["[38116]"].ToString());
						if (!string.IsNullOrEmpty(limits.Rows[0]["[38120]"].ToString()))
							outLower = int.Parse(limits.Rows[0]["[38120]"].ToString());
						if (!string.IsNullOrEmpty(limits.Rows[0]["[38124]"].ToString()))
							outUpper = int.Parse(limits.Rows[0]["[38124]"].ToString());
					}

					if (SignType == "[976]")
					{
						if (DateTime.Compare(onTime, Convert.ToDateTime(time)) >= 0)
						{
							state = "[2032]";
						}
						else
						{
							DateTime now = DateTime.Parse(DateTime.Now.ToString("[38068]"));
							// Duration gives the absolute gap. minutes counts only hours and
							// minutes, so 1 hour 25 minutes gives 85 and any seconds are dropped.
							TimeSpan diff = new TimeSpan(onTime.Ticks).Subtract(new TimeSpan(now.Ticks)).Duration();
							int minutes = diff.Hours * 60 + diff.Minutes;
							// With inLower 10 and inUpper 60, 5 minutes after the on time gives
							// one code, 30 gives a second and 60 or more gives a third.
							if (inLower > 0 && inUpper > 0)
							{
								if (minutes > inLower)
								{
									if (minutes < inUpper)
										state = "[984]";
									else
										state = "[992]";
								}
								else
									state = "[976]";
							}
							else if (DateTime.Compare(Convert.ToDateTime("[38128]"), Convert.ToDateTime(time)) > 0)
								state = "[976]";
							else
								state = "[984]";
						}
					}
					else if (SignType == "[984]")
					{
						// For this SignType the banded check applies only at or before the off
						// time, using the out limits in the same way. A later time gets the
						// default code.
						if (DateTime.Compare(offTime, Convert.ToDateTime(time)) >= 0)
						{
							DateTime now = DateTime.Parse(DateTime.Now.ToString("[38068]"));
							TimeSpan diff = new TimeSpan(offTime.Ticks).Subtract(new TimeSpan(now.Ticks)).Duration();
							int minutes = diff.Hours * 60 + diff.Minutes;
							if (outLower > 0 && outUpper > 0)
							{
								if (minutes > outLower)
								{
									if (minutes < outUpper)
										state = "[984]";
									else
										state = "[992]";
								}
								else
									state = "[976]";
							}
							else
								state = "[976]";
						}
						else
						{
							state = "[2032]";
						}
					}

					sql.Append("[38132]");
					// Values are joined in a fixed order that must match the column list in the
					// preceding fragment.
					sql.Append("[38136]" + LoginID + "[2756]" + today + "[2756]" + signTime + "[40]" + SignType + "[24208]" + time + "[40]" + state + "[24208]" + Longitude + "[2756]" + Latitude + "[2756]" + Address + "[2756]" + Distance + "[2756]" + Image1 + "[2756]" + Image2 + "[2756]" + Image3 + "[2756]" + SAY + "[2756]" + PhoneNum + "[2764]");
					// The success code is returned only when at least one row was affected.
					result = stock.ExecuteSql(sql.ToString()) > 0 ? "[976]" : "[2032]";
					list.Add(new ReturnList { Success = result, MsgType = "", Detail = "" });
					return list;
				}

				list.Add(new ReturnList { Success = "[1008]", MsgType = "", Detail = "[38140]" });
				return list;
			}
			catch (Exception ex)
			{
				list.Add(new ReturnList { Success = result, MsgType = ex.Message, Detail = ex.Message });
			}
			return list;
		}

		public List<ReturnList> SubmitKaoQinSay(DbHelperSQL stock, string EditionName, string LoginID, string SignType, string SignID, string Say, string Date)
		{
			string result = "[2032]";
			List<ReturnList> list = new List<ReturnList>();
			try
			{
				StringBuilder sql = new StringBuilder();
				// Updates the row matched by Date, LoginID and SignType. Zero affected rows
				// returns the default code rather than throwing.
				sql.Append("[38144]" + Say + "[38148]" + Date + "[38152]" + LoginID + "[38156]" + SignType + "[8]");
				result = stock.ExecuteSql(sql.ToString()) > 0 ? "[976]" : "[2032]";
				list.Add(new ReturnList { Success = result, MsgType = "", Detail = "" });
			}
			catch (Exception ex)
			{
				list.Add(new ReturnList { Success = result, MsgType = ex.Message, Detail = ex.Message });
			}
			return list;
		}

		public DataTable GetUserKaoQinState(DbHelperSQL stock, string EditionName, string LoginID)
		{
			DataTable table = new DataTable();
			try
			{
				StringBuilder sql = new StringBuilder();
				// The same today string is joined into several places in the query, so every part
				// uses one date.
				string today = DateTime.Now.ToString("[2760]");
				sql.Append("[38160]");
				sql.Append("[38164]");
				sql.Append("[38168]");
				sql.Append("[38172]");
				sql.Append("[38176]");
				sql.Append("[38180]");
				sql.Append("[38184]" + today + "[38188]");
				sql.Append("[38192]" + today + "[1892]");
				sql.Append("[38196]");
				sql.Append("[38200]");
				sql.Append("[38204]");
				sql.Append("[38208]");
				sql.Append("[38212]");
				sql.Append("[38216]" + today + "[38220]");
				sql.Append("[38224]" + today + "[38228]");
				sql.Append("[38232]" + LoginID + "[38236]" + today + "[1892]");
				table = stock.Query(sql.ToString()).Tables[0];
			}
			catch (Exception)
			{
			}
			return table;
		}

		public DataTable GetUserKaoQinList(DbHelperSQL stock, string EditionName, string LoginID, string BeginDate, string EndDate, string OneSelf, string UseID, string State)
		{
			DataTable table = new DataTable();
			try
			{
				bool prepared = false;
				StringBuilder sql = new StringBuilder();
				string userFilter = "";
				IDataParameter[] parameters = new IDataParameter[2];
				parameters[0] = new SqlParameter("[38240]", BeginDate);
				parameters[1] = new SqlParameter("[38244]", EndDate);
				// The stored procedure runs first with BeginDate and EndDate. The listing query
				// runs only if IsRunProcedureuu returns true; otherwise the empty table is
				// returned.
				if (stock.IsRunProcedureuu("[38248]", parameters))
					prepared = true;
				else
					prepared = false;
				string stateFilter = "";
				if (prepared)
				{
					// OneSelf matching the literal limits the list to the caller. A non-empty
					// UseID pairs LoginID with that user, and otherwise a broader filter keyed on
					// LoginID is used.
					if (OneSelf == "[976]")
						userFilter = "[38252]" + LoginID + "[1900]";
					else if (UseID.ToString() != "")
						userFilter = "[38256]" + LoginID + "[38260]" + UseID + "[1900]";
					else
						userFilter = "[38256]" + LoginID + "[38264]";

					// The literal checked first means no state filter. Two other values each pick
					// a filter, and any other value adds nothing.
					if (State != "[2032]")
					{
						if (State == "[976]")
							stateFilter = "[38268]";
						else if (State == "[984]")
							stateFilter = "[38272]";
					}

					sql.Append("[38276]");
					sql.Append("[38280]");
					sql.Append("[38284]");
					sql.Append("[38288]");
					sql.Append("[38292]");
					sql.Append("[38296]");
					sql.Append("[38300]" + BeginDate + "[38304]" + EndDate + "[1900]");
					sql.Append("[38308]" + BeginDate + "[38312]" + EndDate + "[1900]");
					sql.Append("[38316]" + userFilter + stateFilter);
					sql.Append("[38320]");
					table = stock.Query(sql.ToString()).Tables[0];
				}
			}
			catch (Exception)
			{
			}
			return table;
		}
	}
}
