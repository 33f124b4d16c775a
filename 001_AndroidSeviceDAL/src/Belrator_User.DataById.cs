/*
 * Runs statements through a DbHelperSQL instance, built from strings that HxLAHLRy47 returns for
 * integer keys; each caller-supplied value passes through EscapeSqlValue first. GetDataById maps
 * an edition name to one of five groups through a shared, lazily built dictionary and runs that
 * group's statement filtered by typeid. CustomerCheck reads the record for cid and, depending on
 * one column of its first row, runs one of two statements stamped with the current time, loginId
 * and cid. PLSHData runs a single statement stamped with the current time, loginid and typeid.
 */
using Maticsoft.DBUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Linq;
using System.Security.Cryptography;

namespace AndroidSevice.DAL
{
    public partial class Belrator_User
    {
        /// <summary>
        /// Shared by all instances; stays null until the first GetEditionGroups call fills it, and
        /// is reused from then on.
        /// </summary>
        private static Dictionary<string, int> editionGroups;

        private static Dictionary<string, int> GetEditionGroups()
        {
            if (editionGroups == null)
            {
                // Capacity 61 equals the keys added below: 14 + 17 + 8 + 13 + 9.
                Dictionary<string, int> groups = new Dictionary<string, int>(61);
                AddEditions(groups, 0, 640, 644, 648, 660, 664, 652, 656, 692, 668, 672, 676, 680, 688, 684);
                AddEditions(groups, 1, 596, 600, 604, 608, 572, 576, 560, 564, 568, 580, 584, 588, 592, 548, 552, 556, 1072);
                AddEditions(groups, 2, 612, 616, 620, 624, 628, 1068, 632, 636);
                AddEditions(groups, 3, 700, 708, 712, 716, 720, 724, 728, 732, 736, 740, 744, 748, 752);
                AddEditions(groups, 4, 780, 784, 788, 796, 760, 756, 764, 768, 776);
                editionGroups = groups;
            }
            return editionGroups;
        }

        /// <summary>
        /// Each key's string from HxLAHLRy47 maps to the same group number; Dictionary.Add throws
        /// on a repeated string, so the strings must be distinct across all groups.
        /// </summary>
        private static void AddEditions(Dictionary<string, int> groups, int group, params int[] keys)
        {
            foreach (int key in keys)
            {
                groups.Add(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(key), group);
            }
        }

        /// <summary>
        /// Doubles every single quote, so O'Neil becomes O''Neil; null comes back as null, which
        /// string concatenation then treats as empty text.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            if (value == null) return null;
            return value.Replace("'", "''");
        }
       
        public DataTable GetDataById(DbHelperSQL stock, string editionname, string typeid)
        {
			StringBuilder strSql;
			DataTable thedt;
			int group;
			thedt = new DataTable();
			strSql = new StringBuilder();
			// The null check comes first because TryGetValue throws on a null key; a null or
			// unknown name leaves strSql empty, and that empty text is still passed to Query.
			if (editionname != null && GetEditionGroups().TryGetValue(editionname, out group))
			{
				// Each group appends its own fixed fragments and ends with the escaped typeid
				// followed by the fragment for key 36; groups 0 and 1 append eight pieces, groups
				// 2 and 3 seven, group 4 six.
				switch (group)
				{
					case 0:
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55924));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55928));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55732));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55736));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55740));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55744));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55748));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55932) + EscapeSqlValue(typeid) + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(36));
						break;
					case 1:
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55936));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55940));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55800));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55804));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55808));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55812));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55816));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55944) + EscapeSqlValue(typeid) + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(36));
						break;
					case 3:
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55960));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55948));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55800));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55964));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55808));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55968));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55972) + EscapeSqlValue(typeid) + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(36));
						break;
					case 2:
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55936));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55948));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55840));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55844));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55808));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55952));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55956) + EscapeSqlValue(typeid) + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(36));
						break;
					case 4:
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55936));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55948));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55840));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55912));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55808));
						strSql.Append(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55976) + EscapeSqlValue(typeid) + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(36));
						break;
				}
			}
			// Only the first table of the query result is kept; it replaces the DataTable created
			// above.
			thedt = stock.Query(strSql.ToString()).Tables[0];
            return thedt;

        }


        /*
         * (1)审核
         * 二个判断执行
         * (2)二次审核
         * 二个判断执行
         */
        public bool CustomerCheck(DbHelperSQL stock, string cid, string loginId)
        {
			string nowdate;
			string querySql;
			DataTable thedt;
			DateTime date;
			// The escaped cid sits between the fragment for key 55980 and the fragment for key 36.
			querySql = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55980) + EscapeSqlValue(cid) + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(36);
			thedt = stock.Query(querySql.ToString()).Tables[0];
			date = DateTime.Now;
			// The format pattern comes from key 2760; PLSHData uses the same pattern for its
			// timestamp.
			nowdate = date.ToString(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(2760));
			if ((thedt != null && thedt.Rows.Count > 0))
			{
				// The first row's column named by key 55984 picks the statement: the string for
				// key 2032 selects the one opening with key 55988, and key 976 selects the one
				// opening with key 56000. Both then add the time, escaped loginId and escaped cid
				// in the same order.
				if (thedt.Rows[0][YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55984)].ToString() == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(2032))
				{
					querySql = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55988) + nowdate + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55992) + EscapeSqlValue(loginId) + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55996) + EscapeSqlValue(cid) + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(36);
				}
				else if (thedt.Rows[0][YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55984)].ToString() == YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(976))
				{
					querySql = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(56000) + nowdate + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55992) + EscapeSqlValue(loginId) + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55996) + EscapeSqlValue(cid) + YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(36);
				}
				// A count above zero returns true; zero or below returns false.
				int count = stock.ExecuteSql(querySql.ToString());
				if (count > 0) return true;
				return false;
			}
			// No row for cid means nothing is executed and the result is false.
			return false;
        }


        /*
         * 误点，添加一条数据
         */
        public bool PLSHData(DbHelperSQL stock, string loginid, string typeid)
        {
			DateTime date;
			string nowdate;
			string[] parts;
			string up;
			date = DateTime.Now;
			nowdate = date.ToString(YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(2760));
			// The seven parts go in fixed order: the opening fragment, the time, fragment 55992,
			// the escaped loginid, fragment 56008, the escaped typeid and the closing fragment;
			// string.Concat treats a null part as empty.
			parts = new string[7];
			parts[0] = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(56004);
			parts[1] = nowdate;
			parts[2] = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(55992);
			parts[3] = EscapeSqlValue(loginid);
			parts[4] = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(56008);
			parts[5] = EscapeSqlValue(typeid);
			parts[6] = YfpV4gKJXuTjsoXsls.FVnF7pUvoMVo5JJIXC.HxLAHLRy47(36);
			up = string.Concat(parts);
			int succ;
			// Unlike CustomerCheck, a count of zero counts as success here: 0 gives true, while -1
			// gives false.
			if (stock.ExecuteSql(up) < 0) succ = 0; else succ = 1;
			return succ == 1;
        }
    }
}
