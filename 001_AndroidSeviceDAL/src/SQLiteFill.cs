/*
 * Copies query results from a SQL Server helper into a local SQLite database, one table at a time.
 * SQLiteDataFill runs one query, may base64-encode a binary column into a text column, and marks
 * every row as Added. It then picks an SQLite command text by matching TablesName against a long
 * chain of keys and passes the DataSet, text and connection string to
 * DbHelperSQLite.ExecuteSqlUpte. SQLitePicDataFill is a narrower form of the same steps for a
 * single table key. SQLServerReadToSQLite_Public calls SQLiteDataFill for fourteen query/table
 * pairs in a fixed order and stops at the first failure.
 */
using System;
using System.Data;
using static YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC;

namespace AndroidSevice.DAL
{

	/// <summary>
	/// Holds only static methods and no fields, so calls share no state apart from the databases
	/// they reach.
	/// </summary>
	public class SQLiteFill
	{
		/// <summary>
		/// Returns false if the query, the encoding or the SQLite write throws, and true otherwise.
		/// EditionName is read only for three table keys in the chain below.
		/// </summary>
		public static bool SQLiteDataFill(Maticsoft.DBUtility.DbHelperSQL stock, string sqlstr, string TablesName, string connectstr, string EditionName)
		{
			DataSet dataSet = new DataSet();
			string text = "";
			try
			{
				// For these two keys, sqlstr runs with no arguments. Every other key passes
				// TablesName as the single argument to stock.Query.
				if (TablesName == HxLAHLRy47(8820) || TablesName == HxLAHLRy47(8824))
				{
					dataSet = stock.Query(sqlstr);
				}
				else
				{
					dataSet = stock.Query(sqlstr, new object[]
					{
						TablesName
					});
				}
				// Only the first branch whose marker appears in sqlstr runs. This first branch
				// touches row 0 alone, while the other two loop over every row.
				if (sqlstr.Contains(HxLAHLRy47(8828)))
				{
					// A DBNull value turns into "" through ToString, so rows with no stored value
					// are skipped here.
					if (dataSet.Tables[0].Rows.Count > 0 && dataSet.Tables[0].Rows[0][HxLAHLRy47(8832)].ToString() != "")
					{
						object obj = dataSet.Tables[0].Rows[0][HxLAHLRy47(8832)];
						byte[] data = obj as byte[];

						// For example, the bytes 1, 2, 3 become the text "AQID", which is stored
						// in the target column.
						string value = Convert.ToBase64String(data);
						dataSet.Tables[0].Rows[0][HxLAHLRy47(8836)] = value;
						// DataRow.SetAdded below throws unless a row is Unchanged. AcceptChanges
						// turns the edited row back to Unchanged so that it can be marked Added
						// later.
						dataSet.AcceptChanges();
					}
				}
				else
				{
					if (sqlstr.Contains(HxLAHLRy47(8840)))
					{
						if (dataSet.Tables[0].Rows.Count > 0)
						{
							for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
							{
								// The source column here is different from the one used by the
								// first and third branches, but the encoded text goes to the same
								// target column as in the first branch.
								if (!string.IsNullOrEmpty(dataSet.Tables[0].Rows[i][HxLAHLRy47(8844)].ToString()))
								{
									object obj = dataSet.Tables[0].Rows[i][HxLAHLRy47(8844)];
									byte[] data = obj as byte[];

									string value = Convert.ToBase64String(data);
									dataSet.Tables[0].Rows[i][HxLAHLRy47(8836)] = value;
									dataSet.AcceptChanges();
								}
							}
						}
					}
					else
					{
						// This branch reads the same source column as the first branch but writes
						// to a different target column, and it does so for every row.
						if (sqlstr.Contains(HxLAHLRy47(8848)) && dataSet.Tables[0].Rows.Count > 0)
						{
							for (int j = 0; j < dataSet.Tables[0].Rows.Count; j++)
							{
								if (dataSet.Tables[0].Rows[j][HxLAHLRy47(8832)].ToString() != "".ToString())
								{
									object obj2 = dataSet.Tables[0].Rows[j][HxLAHLRy47(8832)];
									byte[] data = obj2 as byte[];
									string value = Convert.ToBase64String(data);
									dataSet.Tables[0].Rows[j][HxLAHLRy47(8852)] = value;
									dataSet.AcceptChanges();
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
				// Any failure while querying or encoding ends the call before anything is sent to
				// SQLite.
				return false;
			}
			int count = dataSet.Tables[0].Rows.Count;
			bool result;
			if (count < 0)
			{
				result = false;
			}
			else
			{
				for (int k = 0; k < count; k++)
				{
					// Marking each row Added makes every fetched row a pending insert in the
					// DataSet passed to the SQLite helper.
					dataSet.Tables[0].Rows[k].SetAdded();
				}
				// The first matching key wins. If no key matches, text stays empty. Some branches
				// append TablesName to the text; for the key from HxLAHLRy47(7536), for instance,
				// the result is the string from HxLAHLRy47(9240) followed by the table name.
				if (TablesName == HxLAHLRy47(3220))
					text = HxLAHLRy47(9112);
				else if (TablesName == HxLAHLRy47(8856))
					text = HxLAHLRy47(9116);
				else if (TablesName == HxLAHLRy47(8556))
					text = HxLAHLRy47(9120);
				else if (TablesName == HxLAHLRy47(8860))
					text = HxLAHLRy47(9124);
				else if (TablesName == HxLAHLRy47(8864))
					text = HxLAHLRy47(9128);
				else if (TablesName == HxLAHLRy47(8824))
					text = HxLAHLRy47(9132);
				else if (TablesName == HxLAHLRy47(8868))
					text = HxLAHLRy47(9136);
				else if (TablesName == HxLAHLRy47(8872))
					text = HxLAHLRy47(9140);
				else if (TablesName == HxLAHLRy47(8876))
					text = HxLAHLRy47(9144);
				else if (TablesName == HxLAHLRy47(8840))
					text = HxLAHLRy47(9148);
				else if (TablesName == HxLAHLRy47(8880))
					text = HxLAHLRy47(9152);
				else if (TablesName == HxLAHLRy47(8884))
					text = HxLAHLRy47(9156);
				else if (TablesName == HxLAHLRy47(8888))
					text = HxLAHLRy47(9160);
				else if (TablesName == HxLAHLRy47(8892))
					text = HxLAHLRy47(9164);
				else if (TablesName == HxLAHLRy47(8896))
					text = HxLAHLRy47(9168);
				else if (TablesName == HxLAHLRy47(8900))
					text = HxLAHLRy47(9172);
				else if (TablesName == HxLAHLRy47(8904))
					text = HxLAHLRy47(9176);
				else if (TablesName == HxLAHLRy47(8908))
					text = HxLAHLRy47(9180);
				else if (TablesName == HxLAHLRy47(8912))
					text = HxLAHLRy47(9184);
				else if (TablesName == HxLAHLRy47(8820))
					text = HxLAHLRy47(9188);
				else if (TablesName == HxLAHLRy47(8916))
					text = HxLAHLRy47(9192);
				else if (TablesName == HxLAHLRy47(8828))
					text = HxLAHLRy47(9196);
				else if (TablesName == HxLAHLRy47(8848))
					text = HxLAHLRy47(9200);
				else if (TablesName == HxLAHLRy47(8920))
					text = HxLAHLRy47(9204);
				else if (TablesName == HxLAHLRy47(8924))
					text = HxLAHLRy47(9208);
				else if (TablesName == HxLAHLRy47(8928))
					text = HxLAHLRy47(9212);
				else if (TablesName == HxLAHLRy47(8932))
					text = HxLAHLRy47(9216);
				else if (TablesName == HxLAHLRy47(8936))
					text = HxLAHLRy47(9220);
				else if (TablesName == HxLAHLRy47(8940))
					text = HxLAHLRy47(9224);
				else if (TablesName == HxLAHLRy47(8944))
					text = HxLAHLRy47(9228);
				else if (TablesName == HxLAHLRy47(8948))
					text = HxLAHLRy47(9232);
				else if (TablesName == HxLAHLRy47(7588))
					text = HxLAHLRy47(9236);
				else if (TablesName == HxLAHLRy47(7536))
					text = HxLAHLRy47(9240) + TablesName;
				else if (TablesName == HxLAHLRy47(3124))
					text = HxLAHLRy47(9244) + TablesName;
				else if (TablesName == HxLAHLRy47(3132))
					text = HxLAHLRy47(9248) + TablesName;
				else if (TablesName == HxLAHLRy47(8952))
					text = HxLAHLRy47(9252);
				else if (TablesName == HxLAHLRy47(8956))
					text = HxLAHLRy47(9256);
				else if (TablesName == HxLAHLRy47(8960))
					text = HxLAHLRy47(9260);
				else if (TablesName == HxLAHLRy47(8964))
					text = HxLAHLRy47(9264);
				else if (TablesName == HxLAHLRy47(8968))
					text = HxLAHLRy47(9268);
				else if (TablesName == HxLAHLRy47(8972))
					text = HxLAHLRy47(9272);
				else if (TablesName == HxLAHLRy47(8976))
					text = HxLAHLRy47(9276);
				else if (TablesName == HxLAHLRy47(8980))
					text = HxLAHLRy47(9280);
				else if (TablesName == HxLAHLRy47(8984))
				{
					// For this key, an EditionName containing the HxLAHLRy47(9284) marker picks
					// one command text, and any other edition picks the alternate.
					if (EditionName.Contains(HxLAHLRy47(9284)))
					{
						text = HxLAHLRy47(9288);
					}
					else
					{
						text = HxLAHLRy47(9292);
					}
				}
				else if (TablesName == HxLAHLRy47(3140))
					text = HxLAHLRy47(9296) + TablesName;
				else if (TablesName == HxLAHLRy47(8988))
					text = HxLAHLRy47(9300) + TablesName;
				else if (TablesName == HxLAHLRy47(8992))
					text = HxLAHLRy47(9304) + TablesName;
				else if (TablesName == HxLAHLRy47(3148))
					text = HxLAHLRy47(9308);
				else if (TablesName == HxLAHLRy47(8996))
					text = HxLAHLRy47(9312);
				else if (TablesName == HxLAHLRy47(7384))
					text = HxLAHLRy47(9316);
				else if (TablesName == HxLAHLRy47(3156))
					text = HxLAHLRy47(9320);
				else if (TablesName == HxLAHLRy47(3164))
				{
					// The same edition marker as above chooses between two texts, and either one
					// gets TablesName appended.
					if (EditionName.Contains(HxLAHLRy47(9284)))
					{
						text = HxLAHLRy47(9324) + TablesName;
					}
					else
					{
						text = HxLAHLRy47(9328) + TablesName;
					}
				}
				else if (TablesName == HxLAHLRy47(3172))
					text = HxLAHLRy47(9332) + TablesName;
				else if (TablesName == HxLAHLRy47(3180))
				{
					// This key checks a different edition marker, HxLAHLRy47(8672), than the other
					// two edition-dependent keys.
					if (EditionName.Contains(HxLAHLRy47(8672)))
					{
						text = HxLAHLRy47(9336) + TablesName;
					}
					else
					{
						text = HxLAHLRy47(9340) + TablesName;
					}
				}
				else if (TablesName == HxLAHLRy47(3188))
					text = HxLAHLRy47(9344) + TablesName;
				else if (TablesName == HxLAHLRy47(8544))
					text = HxLAHLRy47(9348);
				else if (TablesName == HxLAHLRy47(9000))
					text = HxLAHLRy47(9352) + TablesName;
				else if (TablesName == HxLAHLRy47(9004))
					text = HxLAHLRy47(9356);
				else if (TablesName == HxLAHLRy47(9008))
					text = HxLAHLRy47(9360) + TablesName;
				else if (TablesName == HxLAHLRy47(3196))
					text = HxLAHLRy47(9364) + TablesName;
				else if (TablesName == HxLAHLRy47(9012))
					text = HxLAHLRy47(9368) + TablesName;
				else if (TablesName == HxLAHLRy47(9016))
					text = HxLAHLRy47(9372) + TablesName;
				else if (TablesName == HxLAHLRy47(9020))
					text = HxLAHLRy47(9376) + TablesName;
				else if (TablesName == HxLAHLRy47(9024))
					text = HxLAHLRy47(9380) + TablesName;
				else if (TablesName == HxLAHLRy47(9028))
					text = HxLAHLRy47(9384) + TablesName;
				else if (TablesName == HxLAHLRy47(9032))
					text = HxLAHLRy47(9388) + TablesName;
				else if (TablesName == HxLAHLRy47(9036))
					text = HxLAHLRy47(9392) + TablesName;
				else if (TablesName == HxLAHLRy47(9040))
					text = HxLAHLRy47(9396);
				else if (TablesName == HxLAHLRy47(9044))
					text = HxLAHLRy47(9400);
				else if (TablesName == HxLAHLRy47(9048))
					text = HxLAHLRy47(9404);
				else if (TablesName == HxLAHLRy47(9052))
					text = HxLAHLRy47(9408);
				else if (TablesName == HxLAHLRy47(9056))
					text = HxLAHLRy47(9412);
				else if (TablesName == HxLAHLRy47(9060))
					text = HxLAHLRy47(9416);
				else if (TablesName == HxLAHLRy47(9064))
					text = HxLAHLRy47(9420);
				else if (TablesName == HxLAHLRy47(9068))
					text = HxLAHLRy47(9424);
				else if (TablesName == HxLAHLRy47(9072))
					text = HxLAHLRy47(9428);
				else if (TablesName == HxLAHLRy47(3204))
					text = HxLAHLRy47(9432);
				else if (TablesName == HxLAHLRy47(3212))
					text = HxLAHLRy47(9436);
				else if (TablesName == HxLAHLRy47(9076))
					text = HxLAHLRy47(9440);
				else if (TablesName == HxLAHLRy47(9080))
					text = HxLAHLRy47(9444);
				else if (TablesName == HxLAHLRy47(9084))
					text = HxLAHLRy47(9448);
				else if (TablesName == HxLAHLRy47(9088))
					text = HxLAHLRy47(9452);
				else if (TablesName == HxLAHLRy47(9092))
					text = HxLAHLRy47(9456);
				else if (TablesName == HxLAHLRy47(9096))
					text = HxLAHLRy47(9460);
				else if (TablesName == HxLAHLRy47(9100))
					text = HxLAHLRy47(9464);
				else if (TablesName == HxLAHLRy47(9104))
					text = HxLAHLRy47(9468);
				else if (TablesName == HxLAHLRy47(9108))
					text = HxLAHLRy47(9472);
				// The SQLite write has its own try, so a write failure also returns false. By then
				// the DataSet has already been built.
				try
				{
					Maticsoft.DBUtility.DbHelperSQLite.ExecuteSqlUpte(text, dataSet, connectstr);
				}
				catch (Exception)
				{
					return false;
				}
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Has the same flow as SQLiteDataFill, but only the key HxLAHLRy47(8848) maps to a command
		/// text, and there is only one encoding branch.
		/// </summary>
		public static bool SQLitePicDataFill(Maticsoft.DBUtility.DbHelperSQL stock, string sqlstr, string TablesName, string connectstr)
		{
			DataSet dataSet = new DataSet();
			string text = "";
			try
			{
				// Only this one key runs without arguments here, while SQLiteDataFill also treats
				// HxLAHLRy47(8824) this way.
				if (TablesName == HxLAHLRy47(8820))
				{
					dataSet = stock.Query(sqlstr);
				}
				else
				{
					dataSet = stock.Query(sqlstr, new object[]
					{
						TablesName
					});
				}
				// This encodes the same source column into the same target column as the third
				// branch of SQLiteDataFill, across all rows.
				if (sqlstr.Contains(HxLAHLRy47(8848)) && dataSet.Tables[0].Rows.Count > 0)
				{
					for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
					{
						if (dataSet.Tables[0].Rows[i][HxLAHLRy47(8832)].ToString() != "".ToString())
						{
							object obj = dataSet.Tables[0].Rows[i][HxLAHLRy47(8832)];
							byte[] data = obj as byte[];
							string value = Convert.ToBase64String(data);
							dataSet.Tables[0].Rows[i][HxLAHLRy47(8852)] = value;
							dataSet.AcceptChanges();
						}
					}
				}
			}
			catch (Exception)
			{
				return false;
			}
			int count = dataSet.Tables[0].Rows.Count;
			bool result;
			if (count < 0)
			{
				result = false;
			}
			else
			{
				for (int j = 0; j < count; j++)
				{
					// SetAdded depends on the AcceptChanges calls above having returned each
					// edited row to Unchanged.
					dataSet.Tables[0].Rows[j].SetAdded();
				}
				string key;
				// TablesName is checked for null before the compare. Any name other than this key
				// leaves text empty when it is passed on.
				if ((key = TablesName) != null && key == HxLAHLRy47(8848))
				{
					text = HxLAHLRy47(9476);
				}
				try
				{
					Maticsoft.DBUtility.DbHelperSQLite.ExecuteSqlUpte(text, dataSet, connectstr);
				}
				catch (Exception)
				{
					return false;
				}
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Each step writes its table to SQLite on its own. If a later step fails, the tables
		/// written by earlier steps stay in the SQLite database.
		/// </summary>
		public static bool SQLServerReadToSQLite_Public(Maticsoft.DBUtility.DbHelperSQL stock, string Type, string connectstr, string EditionName)
		{
			string query = "";
			query = HxLAHLRy47(9480);
			// Every step pairs one query string with one table key from the chain in
			// SQLiteDataFill. That key decides both how the query is run and which command text is
			// used.
			if (!SQLiteFill.SQLiteDataFill(stock, query, HxLAHLRy47(9012), connectstr, EditionName))
			{
				return false;
			}
			query = HxLAHLRy47(9484);
			if (!SQLiteFill.SQLiteDataFill(stock, query, HxLAHLRy47(9016), connectstr, EditionName))
			{
				return false;
			}
			query = HxLAHLRy47(9488);
			if (!SQLiteFill.SQLiteDataFill(stock, query, HxLAHLRy47(9020), connectstr, EditionName))
			{
				return false;
			}
			query = HxLAHLRy47(9492);
			if (!SQLiteFill.SQLiteDataFill(stock, query, HxLAHLRy47(9024), connectstr, EditionName))
			{
				return false;
			}
			query = HxLAHLRy47(9496);
			if (!SQLiteFill.SQLiteDataFill(stock, query, HxLAHLRy47(9028), connectstr, EditionName))
			{
				return false;
			}
			query = HxLAHLRy47(9500);
			if (!SQLiteFill.SQLiteDataFill(stock, query, HxLAHLRy47(9000), connectstr, EditionName))
			{
				return false;
			}
			query = HxLAHLRy47(9504);
			if (!SQLiteFill.SQLiteDataFill(stock, query, HxLAHLRy47(9004), connectstr, EditionName))
			{
				return false;
			}
			query = HxLAHLRy47(9508);
			if (!SQLiteFill.SQLiteDataFill(stock, query, HxLAHLRy47(9008), connectstr, EditionName))
			{
				return false;
			}
			query = HxLAHLRy47(9512);
			if (!SQLiteFill.SQLiteDataFill(stock, query, HxLAHLRy47(9032), connectstr, EditionName))
			{
				return false;
			}
			query = HxLAHLRy47(9516);
			if (!SQLiteFill.SQLiteDataFill(stock, query, HxLAHLRy47(8960), connectstr, EditionName))
			{
				return false;
			}
			query = HxLAHLRy47(9520);
			// This table key goes through the edition-dependent branch, so the result here depends
			// on EditionName.
			if (!SQLiteFill.SQLiteDataFill(stock, query, HxLAHLRy47(8984), connectstr, EditionName))
			{
				return false;
			}
			query = HxLAHLRy47(9524);
			if (!SQLiteFill.SQLiteDataFill(stock, query, HxLAHLRy47(9528), connectstr, EditionName))
			{
				return false;
			}
			query = HxLAHLRy47(9532);
			if (!SQLiteFill.SQLiteDataFill(stock, query, HxLAHLRy47(9536), connectstr, EditionName))
			{
				return false;
			}
			query = HxLAHLRy47(9540);
			if (!SQLiteFill.SQLiteDataFill(stock, query, HxLAHLRy47(9544), connectstr, EditionName))
			{
				return false;
			}
			// True is returned only after all fourteen steps have succeeded.
			return true;
		}
	}
}
