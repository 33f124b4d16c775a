/*
 * Builds a monthly attendance summary in the database and returns it as a DataTable. It queries
 * employee rows with their day columns and monthly record for one month, and GetCrossTable pivots
 * them into one row per employee with a column per day. Each day cell holds a comma-separated
 * status and times, which it compares against a start/end window held in
 * tblBelrator_SysConfig.remark and turns into a symbol while tallying five counts. Each employee's
 * symbols and counts are inserted into the pivot table, and the result is then read from
 * _departpivot. The config remark is defaulted before use and reset to the same default at the
 * end, so it is shared state that every call overwrites.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Threading;
using AndroidSevice.Model;
using System.Data;
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// Has no fields: every call works only through the DbHelperSQL passed in and the tables it
    /// reads and writes.
    /// </summary>
    public class Belrator_Attendance
    {
        /// <summary>
        /// 获取考勤表汇总数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetAttendanceData(DbHelperSQL stock,string month,string employeeid)
        {
            DataTable table_qj = new DataTable();
            DataTable workdata = new DataTable();

            table_qj = new DataTable();
            string str_year = "";
            string str_mouth = "";
            string str_day = "";
            string cc = "";

            string str_whereemployeeid = "";
            // A blank or whitespace-only employeeid leaves the filter empty, so all active
            // employees are returned. Single quotes are doubled so the id stays inside its SQL
            // string literal.
            if (employeeid.ToString().Trim() != "")
                str_whereemployeeid = " and tblbelrator_employee.employeeid='" + employeeid.Replace("'", "''") + "'";
            // month must start with "year-month" separated by '-'; only the first two parts are
            // parsed, and a missing part makes the indexing or int.Parse throw. The same whole
            // string is also matched against dateymd in the WHERE clause.
            string dateymd= month.ToString();
            string[] ymd = dateymd.Split('-');
            int year = int.Parse(ymd[0]);
            int mouth = int.Parse(ymd[1]);
          
            // The day count comes from the current UI culture's calendar rather than a fixed one.
            // It decides how many day columns are selected, altered, read and inserted below, so
            // all of those stay in step. For example, a February in a leap year gives 29.
            int daynum = Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(year, mouth);

            // Only 28, 29, 30 and 31 build the day column lists. For any other count, str_year,
            // str_mouth and str_day stay empty.
            if (daynum == 30)
            {
                str_year = ",tblbelrator_workdata.day1,tblbelrator_workdata.day2,tblbelrator_workdata.day3,tblbelrator_workdata.day4,tblbelrator_workdata.day5,tblbelrator_workdata.day6,tblbelrator_workdata.day7,tblbelrator_workdata.day8,tblbelrator_workdata.day9,tblbelrator_workdata.day10,tblbelrator_workdata.day11,tblbelrator_workdata.day12,tblbelrator_workdata.day13,tblbelrator_workdata.day14,tblbelrator_workdata.day15 ,tblbelrator_workdata.day16,tblbelrator_workdata.day17,tblbelrator_workdata.day18,tblbelrator_workdata.day19,tblbelrator_workdata.day20,tblbelrator_workdata.day21,tblbelrator_workdata.day22,tblbelrator_workdata.day23,tblbelrator_workdata.day24,tblbelrator_workdata.day25,tblbelrator_workdata.day26,tblbelrator_workdata.day27,tblbelrator_workdata.day28,tblbelrator_workdata.day29,tblbelrator_workdata.day30";
                str_mouth = ",tblbelrator_workdata.day1m,tblbelrator_workdata.day2m,tblbelrator_workdata.day3m,tblbelrator_workdata.day4m,tblbelrator_workdata.day5m,tblbelrator_workdata.day6m,tblbelrator_workdata.day7m,tblbelrator_workdata.day8m,tblbelrator_workdata.day9m,tblbelrator_workdata.day10m,tblbelrator_workdata.day11m,tblbelrator_workdata.day12m,tblbelrator_workdata.day13m,tblbelrator_workdata.day14m,tblbelrator_workdata.day15m,tblbelrator_workdata.day16m,tblbelrator_workdata.day17m,tblbelrator_workdata.day18m,tblbelrator_workdata.day19m,tblbelrator_workdata.day20m,tblbelrator_workdata.day21m,tblbelrator_workdata.day22m,tblbelrator_workdata.day23m,tblbelrator_workdata.day24m,tblbelrator_workdata.day25m,tblbelrator_workdata.day26m,tblbelrator_workdata.day27m,tblbelrator_workdata.day28m,tblbelrator_workdata.day29m,tblbelrator_workdata.day30m";
                str_day = ",taglbelrator_sysevecord.day1a,taglbelrator_sysevecord.day2a,taglbelrator_sysevecord.day3a,taglbelrator_sysevecord.day4a,taglbelrator_sysevecord.day5a,taglbelrator_sysevecord.day6a,taglbelrator_sysevecord.day7a,taglbelrator_sysevecord.day8a,taglbelrator_sysevecord.day9a,taglbelrator_sysevecord.day10a,taglbelrator_sysevecord.day11a,taglbelrator_sysevecord.day12a,taglbelrator_sysevecord.day13a,taglbelrator_sysevecord.day14a,taglbelrator_sysevecord.day15a,taglbelrator_sysevecord.day16a,taglbelrator_sysevecord.day17a,taglbelrator_sysevecord.day18a,taglbelrator_sysevecord.day19a,taglbelrator_sysevecord.day20a,taglbelrator_sysevecord.day21a,taglbelrator_sysevecord.day22a,taglbelrator_sysevecord.day23a,taglbelrator_sysevecord.day24a,taglbelrator_sysevecord.day25a,taglbelrator_sysevecord.day26a,taglbelrator_sysevecord.day27a,taglbelrator_sysevecord.day28a,taglbelrator_sysevecord.day29a,taglbelrator_sysevecord.day30a";
            }
            else if (daynum == 29)
            {
                str_year = ",tblbelrator_workdata.day1,tblbelrator_workdata.day2,tblbelrator_workdata.day3,tblbelrator_workdata.day4,tblbelrator_workdata.day5,tblbelrator_workdata.day6,tblbelrator_workdata.day7,tblbelrator_workdata.day8,tblbelrator_workdata.day9,tblbelrator_workdata.day10,tblbelrator_workdata.day11,tblbelrator_workdata.day12,tblbelrator_workdata.day13,tblbelrator_workdata.day14,tblbelrator_workdata.day15 ,tblbelrator_workdata.day16,tblbelrator_workdata.day17,tblbelrator_workdata.day18,tblbelrator_workdata.day19,tblbelrator_workdata.day20,tblbelrator_workdata.day21,tblbelrator_workdata.day22,tblbelrator_workdata.day23,tblbelrator_workdata.day24,tblbelrator_workdata.day25,tblbelrator_workdata.day26,tblbelrator_workdata.day27,tblbelrator_workdata.day28,tblbelrator_workdata.day29";
                str_mouth = ",tblbelrator_workdata.day1m,tblbelrator_workdata.day2m,tblbelrator_workdata.day3m,tblbelrator_workdata.day4m,tblbelrator_workdata.day5m,tblbelrator_workdata.day6m,tblbelrator_workdata.day7m,tblbelrator_workdata.day8m,tblbelrator_workdata.day9m,tblbelrator_workdata.day10m,tblbelrator_workdata.day11m,tblbelrator_workdata.day12m,tblbelrator_workdata.day13m,tblbelrator_workdata.day14m,tblbelrator_workdata.day15m,tblbelrator_workdata.day16m,tblbelrator_workdata.day17m,tblbelrator_workdata.day18m,tblbelrator_workdata.day19m,tblbelrator_workdata.day20m,tblbelrator_workdata.day21m,tblbelrator_workdata.day22m,tblbelrator_workdata.day23m,tblbelrator_workdata.day24m,tblbelrator_workdata.day25m,tblbelrator_workdata.day26m,tblbelrator_workdata.day27m,tblbelrator_workdata.day28m,tblbelrator_workdata.day29m";
                str_day = ",taglbelrator_sysevecord.day1a,taglbelrator_sysevecord.day2a,taglbelrator_sysevecord.day3a,taglbelrator_sysevecord.day4a,taglbelrator_sysevecord.day5a,taglbelrator_sysevecord.day6a,taglbelrator_sysevecord.day7a,taglbelrator_sysevecord.day8a,taglbelrator_sysevecord.day9a,taglbelrator_sysevecord.day10a,taglbelrator_sysevecord.day11a,taglbelrator_sysevecord.day12a,taglbelrator_sysevecord.day13a,taglbelrator_sysevecord.day14a,taglbelrator_sysevecord.day15a,taglbelrator_sysevecord.day16a,taglbelrator_sysevecord.day17a,taglbelrator_sysevecord.day18a,taglbelrator_sysevecord.day19a,taglbelrator_sysevecord.day20a,taglbelrator_sysevecord.day21a,taglbelrator_sysevecord.day22a,taglbelrator_sysevecord.day23a,taglbelrator_sysevecord.day24a,taglbelrator_sysevecord.day25a,taglbelrator_sysevecord.day26a,taglbelrator_sysevecord.day27a,taglbelrator_sysevecord.day28a,taglbelrator_sysevecord.day29a";
            }
            else if (daynum == 31)
            {
                str_year = ",tblbelrator_workdata.day1,tblbelrator_workdata.day2,tblbelrator_workdata.day3,tblbelrator_workdata.day4,tblbelrator_workdata.day5,tblbelrator_workdata.day6,tblbelrator_workdata.day7,tblbelrator_workdata.day8,tblbelrator_workdata.day9,tblbelrator_workdata.day10,tblbelrator_workdata.day11,tblbelrator_workdata.day12,tblbelrator_workdata.day13,tblbelrator_workdata.day14,tblbelrator_workdata.day15 ,tblbelrator_workdata.day16,tblbelrator_workdata.day17,tblbelrator_workdata.day18,tblbelrator_workdata.day19,tblbelrator_workdata.day20,tblbelrator_workdata.day21,tblbelrator_workdata.day22,tblbelrator_workdata.day23,tblbelrator_workdata.day24,tblbelrator_workdata.day25,tblbelrator_workdata.day26,tblbelrator_workdata.day27,tblbelrator_workdata.day28,tblbelrator_workdata.day29,tblbelrator_workdata.day30,tblbelrator_workdata.day31";
                str_mouth = ",tblbelrator_workdata.day1m,tblbelrator_workdata.day2m,tblbelrator_workdata.day3m,tblbelrator_workdata.day4m,tblbelrator_workdata.day5m,tblbelrator_workdata.day6m,tblbelrator_workdata.day7m,tblbelrator_workdata.day8m,tblbelrator_workdata.day9m,tblbelrator_workdata.day10m,tblbelrator_workdata.day11m,tblbelrator_workdata.day12m,tblbelrator_workdata.day13m,tblbelrator_workdata.day14m,tblbelrator_workdata.day15m,tblbelrator_workdata.day16m,tblbelrator_workdata.day17m,tblbelrator_workdata.day18m,tblbelrator_workdata.day19m,tblbelrator_workdata.day20m,tblbelrator_workdata.day21m,tblbelrator_workdata.day22m,tblbelrator_workdata.day23m,tblbelrator_workdata.day24m,tblbelrator_workdata.day25m,tblbelrator_workdata.day26m,tblbelrator_workdata.day27m,tblbelrator_workdata.day28m,tblbelrator_workdata.day29m,tblbelrator_workdata.day30m,tblbelrator_workdata.day31m";
                str_day = ",taglbelrator_sysevecord.day1a,taglbelrator_sysevecord.day2a,taglbelrator_sysevecord.day3a,taglbelrator_sysevecord.day4a,taglbelrator_sysevecord.day5a,taglbelrator_sysevecord.day6a,taglbelrator_sysevecord.day7a,taglbelrator_sysevecord.day8a,taglbelrator_sysevecord.day9a,taglbelrator_sysevecord.day10a,taglbelrator_sysevecord.day11a,taglbelrator_sysevecord.day12a,taglbelrator_sysevecord.day13a,taglbelrator_sysevecord.day14a,taglbelrator_sysevecord.day15a,taglbelrator_sysevecord.day16a,taglbelrator_sysevecord.day17a,taglbelrator_sysevecord.day18a,taglbelrator_sysevecord.day19a,taglbelrator_sysevecord.day20a,taglbelrator_sysevecord.day21a,taglbelrator_sysevecord.day22a,taglbelrator_sysevecord.day23a,taglbelrator_sysevecord.day24a,taglbelrator_sysevecord.day25a,taglbelrator_sysevecord.day26a,taglbelrator_sysevecord.day27a,taglbelrator_sysevecord.day28a,taglbelrator_sysevecord.day29a,taglbelrator_sysevecord.day30a,taglbelrator_sysevecord.day31a";
            }
            else if (daynum == 28)
            {
                // Builds the same three lists as the literal strings above, one entry per day. For
                // d = 1 it adds ",tblbelrator_workdata.day1", ",tblbelrator_workdata.day1m" and
                // ",taglbelrator_sysevecord.day1a".
                for (int d = 1; d <= 28; d++)
                {
                    str_year += ",tblbelrator_workdata.day" + d;
                    str_mouth += ",tblbelrator_workdata.day" + d + "m";
                    str_day += ",taglbelrator_sysevecord.day" + d + "a";
                }
            }

            DataTable dtUser = new DataTable();
            StringBuilder strSql = new StringBuilder();
            // The per-day columns go into the SELECT through str_year and str_mouth. str_day is
            // not used here; it is kept for the INSERT column list further down.
            strSql.Append("SELECT tblbelrator_employee.employeeid,tblbelrator_employee.card");
            strSql.Append(",tblbelrator_employee.tel,tblbelrator_employee.team,tblbelrator_employee.stationid");
            strSql.Append("" + str_year + "");
            strSql.Append(",taglbelrator_sysevecord.paidleavedays,taglbelrator_sysevecord.annualleaveremaining");
            strSql.Append(",taglbelrator_sysevecord.personalleavedays,taglbelrator_sysevecord.absencedays");
            strSql.Append(",taglbelrator_sysevecord.bareruntimes,taglbelrator_sysevecord.overtimedays");
            strSql.Append("" + str_mouth + "");
            strSql.Append(" from (tblbelrator_employee left join tblbelrator_workdata on tblbelrator_employee.employeeid=tblbelrator_workdata.employeeid)  left join taglbelrator_sysevecord on  tblbelrator_employee.employeeid=taglbelrator_sysevecord.employeeid left join tblbelrator_workrule on tblbelrator_workdata.team=tblbelrator_workrule.team ");
            // Because the filter on taglbelrator_sysevecord.dateymd sits in WHERE, employees with
            // no record for that month are dropped despite the left join. The ORDER BY is what
            // lets GetCrossTable group each employee's rows into one row.
            strSql.Append(" where  tblbelrator_employee.disable=0  and tblbelrator_employee.locked=0  AND taglbelrator_sysevecord.dateymd='" + month.Replace("'", "''") + "'" + str_whereemployeeid + "  order by tblbelrator_employee.employeeid");
  
            // Query returns a DataSet, and only its first table is used.
            workdata = stock.Query(strSql.ToString()).Tables[0];
            //考勤表
            table_qj = GetCrossTable(workdata, "employeeid", "purchasedate", "state");

            StringBuilder strSql1 = new StringBuilder();
            string strezero = "0";
            // The remark column of tblBelrator_SysConfig holds the "start,end" time window used
            // for every comparison below.
            strezero = stock.sqltoname("select   remark   from tblBelrator_SysConfig", 0);
            // The "0" sentinel is replaced with the default window before it is read back below.
            // The same default is written again at the end.
            if (strezero == "0")
            {

                strSql1 = new StringBuilder();
                strSql1.Append("update tblBelrator_SysConfig set remark='10:00:00,19:30:00'");
                stock.ExecuteSql(strSql1.ToString());
            }


            strSql1 = new StringBuilder();
            // Resizes the pivot table's columns in one batch before any insert. The day columns
            // are altered only from day1 to day{daynum}, matching the month being built.
            strSql1.Append("ALTER TABLE pivot ALTER COLUMN employeeid varchar(20)");
            strSql1.Append(" ALTER TABLE pivot ALTER COLUMN stationid CHAR(1)");
            strSql1.Append(" ALTER TABLE pivot ALTER COLUMN team CHAR(1)");
            strSql1.Append(" ALTER TABLE pivot ALTER COLUMN card varchar(20)");
            for (int i = 1; i <= daynum; i++)
                strSql1.Append(" ALTER TABLE pivot ALTER COLUMN day" + i + " nchar(30)");
            strSql1.Append(" ALTER TABLE pivot ALTER COLUMN remark NVARCHAR(30)");
            stock.ExecuteSql(strSql1.ToString());

            string online = "";
            string ofrline = "";
            string strSql_time = "select remark from tblBelrator_SysConfig";
            // Only the first row's remark is used. It must contain at least two comma-separated
            // parts (start time, then end time); a value with no comma makes dt_tm[1] throw. If
            // the table is empty or the remark is blank, online and ofrline stay empty.
            DataTable dt_time = stock.Query(strSql_time).Tables[0];
            if (dt_time.Rows.Count > 0 && dt_time.Rows[0][0].ToString()!="")
            {
                string dt_times = dt_time.Rows[0][0].ToString();
                string[] dt_tm = dt_times.Split(',');
                online = dt_tm[0];
                ofrline = dt_tm[1];
            }
                
            // The five counters restart for each employee row and become the last five inserted
            // values. num_qj counts "√" days, no counts "Ｘ", hcbank counts "⊙", scbank counts "⊿"
            // and bank counts "□".
            for (int i = 0; i < table_qj.Rows.Count; i++)
            {
                int num_qj = 0;
                int no = 0;
                int bank = 0;
                int scbank = 0;
                int hcbank = 0;

                for (int j = 1; j <= daynum; j++)
                {
                    string numm = "";


                    // Pivot columns are read by two-digit day names: j = 7 reads "07" and j = 12
                    // reads "12". A missing column of that name makes the row indexer throw.
                    if (j < 10)
                        numm = "0" + j;
                    else
                        numm = j.ToString();

                    // A day with no source row still holds the column default "0" set in
                    // GetCrossTable, so it reaches the single-value branch below.
                    string data = table_qj.Rows[i][numm].ToString().Trim();
                    string[] data2 = data.Split(',');


                    // Only a lone "0" is rewritten. Any other single value, and any cell with two
                    // or more than three parts, keeps its original text and adds to no counter.
                    if (data2.Length == 1)
                    {
                        if (data2[0] == "0")
                        {
                            table_qj.Rows[i][numm] = "" + '⊙' + "";
                            hcbank = hcbank + 1;
                        }
                    }
                    else if (data2.Length == 3)
                    {
                        // dd is a status code, dd1 is compared with the start time online, and dd2
                        // with the end time ofrline. Convert.ToDateTime parses time-only strings
                        // onto the current date, so those values compare as times of day.
                        string dd = data2[0];
                        string dd1 = data2[1];
                        string dd2 = data2[2];
                        if (dd != "")
                        {
                            // Codes "1" and "2" are mapped without looking at the times. Any code
                            // other than 1, 2 or 3 leaves the cell as it was.
                            if (dd == "1")
                            {
                                table_qj.Rows[i][numm] = "⊿";
                                scbank = scbank + 1;
                            }
                            else if (dd == "2")
                            {
                                table_qj.Rows[i][numm] = "□";
                                bank = bank + 1;
                            }
                            else if (dd == "3")
                                if (dd2.Trim() != "")
                                {
                                    // With both times present, the start must be before online. If
                                    // the end is also before ofrline the day is "√", otherwise
                                    // "○". For example, with a window of "10:00:00,19:30:00", the
                                    // cell "3,09:55:00,19:00:00" becomes "√" and
                                    // "3,10:05:00,19:00:00" becomes "Ｘ". A start exactly equal to
                                    // online matches neither test and leaves the cell unchanged.
                                    if (Convert.ToDateTime(online) > Convert.ToDateTime(dd1))
                                    {
                                        if (Convert.ToDateTime(ofrline) > Convert.ToDateTime(dd2))
                                        {
                                            table_qj.Rows[i][numm] = "√";
                                            num_qj = num_qj + 1;
                                        }
                                        else
                                            table_qj.Rows[i][numm] = "○";
                                    }
                                    else if (Convert.ToDateTime(online) < Convert.ToDateTime(dd1))
                                    {
                                        table_qj.Rows[i][numm] = "Ｘ";
                                        no = no + 1;
                                    }
                                }
                                else if (Convert.ToDateTime(online) < Convert.ToDateTime(dd1) && Convert.ToDateTime(ofrline) > Convert.ToDateTime(dd1))
                                {
                                    // With only a start time, a start inside the window counts as
                                    // "Ｘ", a start before online gives "○", and a start after
                                    // ofrline gives "⊙".
                                    table_qj.Rows[i][numm] = "Ｘ";
                                    no = no + 1;
                                }
                                else if (Convert.ToDateTime(online) > Convert.ToDateTime(dd1))
                                    table_qj.Rows[i][numm] = "○";
                                else if (Convert.ToDateTime(ofrline) < Convert.ToDateTime(dd1))
                                {
                                    table_qj.Rows[i][numm] = "⊙";
                                    hcbank = hcbank + 1;
                                }
                        }
                        else
                            if (dd1 == "")
                        {
                            // With no status and no start time, the day is counted like an empty
                            // day ("⊙").
                            table_qj.Rows[i][numm] = "⊙";
                            hcbank = hcbank + 1;
                        }
                        else if (Convert.ToDateTime(online) > Convert.ToDateTime(dd1))
                        {
                            // A start before online marks "Ｘ", and an end before ofrline then
                            // appends "√". Both counters rise, so ",09:00:00,18:00:00" under
                            // "10:00:00,19:30:00" ends as "Ｘ√" and counts once in no and once in
                            // num_qj.
                            table_qj.Rows[i][numm] = "Ｘ";
                            no = no + 1;
                            if (Convert.ToDateTime(ofrline) > Convert.ToDateTime(dd2))
                            {
                                table_qj.Rows[i][numm] = table_qj.Rows[i][numm] + "√";
                                num_qj = num_qj + 1;
                            }
                        }
                        else if (dd2.Trim() != "")
                        {
                            // A start at or after online with an end before ofrline gives "√". An
                            // end at or after ofrline leaves the cell unchanged.
                            if (Convert.ToDateTime(ofrline) > Convert.ToDateTime(dd2))
                            {
                                table_qj.Rows[i][numm] = "√";
                                num_qj = num_qj + 1;
                            }
                        }
                        else
                        {
                            // A start at or after online with no end time is marked "Ｘ".
                            table_qj.Rows[i][numm] = "Ｘ";
                            no = no + 1;
                        }
                    }
                }


                StringBuilder strSql5 = new StringBuilder();
                // Rows whose employeeid is blank after trimming are not inserted, but their
                // symbols and counts were still computed.
                if (table_qj.Rows[i]["employeeid"].ToString().Trim() != "")
                {
                    // Days 1 to 28 are always written below, so cc carries only days 29 to 31. For
                    // daynum 30 it becomes "'<29>','<30>'". For 28 it stays empty and the
                    // conditional on the last line leaves out its comma.
                    if (daynum == 30)
                        cc = "'" + SqlText(table_qj.Rows[i]["29"]) + "','" + SqlText(table_qj.Rows[i]["30"]) + "'";
                    else if (daynum == 29)
                        cc = "'" + SqlText(table_qj.Rows[i]["29"]) + "'";
                    else if (daynum == 31)
                        cc = "'" + SqlText(table_qj.Rows[i]["29"]) + "','" + SqlText(table_qj.Rows[i]["30"]) + "','" + SqlText(table_qj.Rows[i]["31"]) + "'";
                    // The column list is employeeid, card, the daynum entries of str_day, then
                    // five count columns. The values are employeeid, card, days 01 to 28, cc, then
                    // the five counters, so both sides have 2 + daynum + 5 entries.
                    strSql5.Append("insert into pivot(employeeid,card" + str_day + ",leavedays,pleavedays,absencedays,unovertimedays,remark) values(");
                    strSql5.Append("'" + SqlText(table_qj.Rows[i]["employeeid"]) + "','" + SqlText(table_qj.Rows[i]["card"]) + "',");
                    strSql5.Append("'" + SqlText(table_qj.Rows[i]["01"]) + "','" + SqlText(table_qj.Rows[i]["02"]) + "',");
                    strSql5.Append("'" + SqlText(table_qj.Rows[i]["03"]) + "',");
                    strSql5.Append("'" + SqlText(table_qj.Rows[i]["04"]) + "','" + SqlText(table_qj.Rows[i]["05"]) + "',");
                    strSql5.Append("'" + SqlText(table_qj.Rows[i]["06"]) + "','" + SqlText(table_qj.Rows[i]["07"]) + "',");
                    strSql5.Append("'" + SqlText(table_qj.Rows[i]["08"]) + "','" + SqlText(table_qj.Rows[i]["09"]) + "',");
                    strSql5.Append("'" + SqlText(table_qj.Rows[i]["10"]) + "','" + SqlText(table_qj.Rows[i]["11"]) + "',");
                    strSql5.Append("'" + SqlText(table_qj.Rows[i]["12"]) + "','" + SqlText(table_qj.Rows[i]["13"]) + "',");
                    strSql5.Append("'" + SqlText(table_qj.Rows[i]["14"]) + "','" + SqlText(table_qj.Rows[i]["15"]) + "',");
                    strSql5.Append("'" + SqlText(table_qj.Rows[i]["16"]) + "','" + SqlText(table_qj.Rows[i]["17"]) + "',");
                    strSql5.Append("'" + SqlText(table_qj.Rows[i]["18"]) + "','" + SqlText(table_qj.Rows[i]["19"]) + "',");
                    strSql5.Append(" '" + SqlText(table_qj.Rows[i]["20"]) + "',");
                    strSql5.Append("'" + SqlText(table_qj.Rows[i]["21"]) + "','" + SqlText(table_qj.Rows[i]["22"]) + "',");
                    strSql5.Append("'" + SqlText(table_qj.Rows[i]["23"]) + "','" + SqlText(table_qj.Rows[i]["24"]) + "',");
                    strSql5.Append("'" + SqlText(table_qj.Rows[i]["25"]) + "','" + SqlText(table_qj.Rows[i]["26"]) + "',");
                    // The counters go in by position: num_qj to leavedays, no to pleavedays,
                    // hcbank to absencedays, scbank to unovertimedays, and bank to remark.
                    strSql5.Append("'" + SqlText(table_qj.Rows[i]["27"]) + "','" + SqlText(table_qj.Rows[i]["28"]) + "'" + (cc == "" ? "" : "," + cc) + "," + num_qj + "," + no + "," + hcbank + "," + scbank + "," + bank + ")");
                    stock.ExecuteSql(strSql5.ToString());
                }
            }
            // The returned table is read from _departpivot sorted by employeeid, not built from
            // table_qj.
            string str_table = "select * from _departpivot order by employeeid asc";
            dtUser = stock.Query(str_table).Tables[0];
            StringBuilder str_clearSql = new StringBuilder();
            // Runs on every successful call, so whatever window was stored before the call is
            // replaced by this default afterwards.
            str_clearSql.Append("update tblBelrator_SysConfig set remark='10:00:00,19:30:00'");
            stock.ExecuteSql(str_clearSql.ToString());
            return dtUser;
        }

        /// <summary>   
        /// 将数据表行转列
        /// </summary>
        /// <param name="Dt">原数据表</param>
        /// <param name="OnlyColumn">要显示的列名</param>
        /// <param name="CvrtColumn">要转换的列名</param>
        /// <param name="ValueColumn">要转换的值列</param>
        /// <returns></returns>
        public static DataTable GetCrossTable(DataTable Dt, string OnlyColumn, string CvrtColumn, string ValueColumn)
        {
            // A table with fewer than three columns cannot have a key, a pivot column and a value
            // column, so it is returned as is. An empty table is also returned as is, without any
            // pivot columns.
            if (Dt == null || Dt.Columns.Count < 3 || Dt.Rows.Count == 0)
            {
                return Dt;
            }
            ArrayList ar = new ArrayList();
            // ar collects every column except the pivot and value columns. These are copied once
            // per output row from the first source row of each group.
            int i = 0; for (; i <= Dt.Columns.Count - 1; i++)
            {
                if (Dt.Columns[i].ColumnName.ToString() != CvrtColumn & Dt.Columns[i].ColumnName.ToString() != ValueColumn)
                {
                    ar.Add(Dt.Columns[i].ColumnName.ToString());
                }
            }
            DataTable Dt2 = new DataTable(); i = 0;
            for (; i <= ar.Count - 1; i++) Dt2.Columns.Add(ar[i].ToString());
            // ToTable with distinct = true yields each pivot value once, giving one new column per
            // distinct value. Every new column defaults to "0", so a key with no row for a value
            // shows "0".
            DataTable Dt_DimName = Dt.DefaultView.ToTable("dd1", true, new string[] { CvrtColumn });
            for (i = 0; i <= Dt_DimName.Rows.Count - 1; i++)
            {
                string colname = null;
                // DateTime values are named by their default string form. The row loop below uses
                // ToString().Trim() as well, so the names it writes to match.
                if (Dt_DimName.Rows[i][0] is System.DateTime)
                {
                    colname = Convert.ToDateTime(Dt_DimName.Rows[i][0]).ToString().Trim();
                }
                else
                {
                    colname = Dt_DimName.Rows[i][0].ToString().Trim();
                }
                Dt2.Columns.Add(colname);
                Dt2.Columns[Dt2.Columns.Count - 1].DefaultValue = "0";
            }
            // The first output row is seeded from the first source row. drfiltervalue tracks the
            // key of the row being filled.
            DataRow Dr2 = Dt2.NewRow();
            for (i = 0; i <= ar.Count - 1; i++) { Dr2[ar[i].ToString()] = Dt.Rows[0][ar[i].ToString()]; }
            string drfiltervalue = null; drfiltervalue = Dr2[OnlyColumn].ToString();
            // Grouping depends on input order: a new output row starts whenever the key changes.
            // The same key appearing again later produces a second row, which is why the caller
            // sorts by employeeid. For rows (A,"01",x), (A,"02",y), (B,"01",z) the result has A
            // with 01 = x and 02 = y, and B with 01 = z and 02 = "0".
            foreach (DataRow Dr in Dt.Rows)
            {
                string colname = null; colname = Dr[CvrtColumn].ToString().Trim();
                string valuevalue = null; valuevalue = Dr[ValueColumn].ToString();
                // Keys are compared case-insensitively under the current culture. Within a group,
                // a repeated pivot value overwrites the earlier one, so the last row wins.
                if (Dr[OnlyColumn].ToString().Equals(drfiltervalue, StringComparison.CurrentCultureIgnoreCase))
                {
                    Dr2[colname] = valuevalue.ToString();
                }
                else
                {
                    // The finished row is added before a new one is created, because Dr2 is
                    // reassigned right after.
                    Dt2.Rows.Add(Dr2);
                    Dr2 = Dt2.NewRow();
                    for (i = 0; i <= ar.Count - 1; i++)
                    {
                        Dr2[ar[i].ToString()] = Dr[ar[i].ToString()];
                    }
                    drfiltervalue = Dr2[OnlyColumn].ToString();
                    Dr2[colname] = valuevalue.ToString();
                }
            }
            // The last group is never closed inside the loop, so it is added here.
            Dt2.Rows.Add(Dr2);
            return Dt2;
        }

        /// <summary>
        /// Trims the value and doubles single quotes so it can be placed between quotes in an SQL
        /// literal. A DBNull value becomes an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return value.ToString().Trim().Replace("'", "''");
        }

    }
}
