/*
 * Exercises the registration and licence data-access classes against SqlServerStandIn. Each test
 * registers canned result tables or affected-row counts for SQL fragments, calls a DAL method,
 * then checks the returned value and the exact SQL text and database of the statements recorded in
 * Statements and Last. Fingerprint tests prepare a registry value through RegistryRows and add an
 * HKLM adapter key for the first Ethernet or Wi-Fi interface. They expect that registry value
 * followed by the interface's MAC. Virtual-name tests put a shell script on PATH through
 * FakeCommand so the Windows tool the code runs prints fixed output. Both helpers undo their
 * changes on Dispose, so each lives in a using block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using AndroidSevice.DAL;
using Microsoft.Win32;
using Xunit;
using DealersModel = AndroidSevice.Model.Belrator_DealersRegister;

namespace AndroidSevice.Tests.Jobs
{
    /// <summary>
    /// The tests write to the real current-user and local-machine registry and to the process PATH,
    /// so running them needs write access to HKLM, and FakeCommand needs /bin/sh and /bin/chmod.
    /// </summary>
    public class RegistrationJobsTests
    {
        /// <summary>
        /// The two database identifiers a recorded statement's Database is compared against; most
        /// reads and writes here expect Reg, a few expect Erp.
        /// </summary>
        private const string Reg = SqlServerStandIn.Registration;
        private const string Erp = SqlServerStandIn.Erp;

        /// <summary>
        /// Builds a canned result table from a comma-separated column list and at most one row of
        /// values, in column order.
        /// </summary>
        private static DataTable T(string columns, params object[] row)
        {
            // row.Length is 0 when T is called with the columns alone, as PlatformLicence does
            // with T("LIFETIME") when it has no lifetime, and then only the columns are passed on.
            return row.Length == 0 ? SqlServerStandIn.Table(columns) : SqlServerStandIn.Table(columns, row);
        }

        /// <summary>
        /// Local date shifted by offset days, formatted yyyy-MM-dd: Day(-1) is yesterday and
        /// Day(-16) is sixteen days back.
        /// </summary>
        private static string Day(int offset)
        {
            // DateTime.Now is local time; the test comparing with Day(0) assumes the date does not
            // change while the test runs.
            return DateTime.Now.AddDays(offset).ToString("yyyy-MM-dd");
        }

        /// <summary>Registry values a test prepares; its own keys and values are removed again on Dispose.</summary>
        private sealed class RegistryRows : IDisposable
        {
            /// <summary>
            /// One undo action per Set call, kept in call order; Dispose runs them newest first.
            /// </summary>
            private readonly List<Action> undo = new List<Action>();

            /// <summary>
            /// Sets one value under hive\path and records how to put the registry back, returning
            /// this so calls chain inside a using header.
            /// </summary>
            public RegistryRows Set(RegistryKey hive, string path, string name, object value)
            {
                // missing ends up holding the shortest prefix of path that did not exist, or null
                // if the full path already existed.
                string missing = null, part = "";
                // Walks the path one segment at a time: for Software\AndroidSevice with Software
                // present and AndroidSevice absent, missing becomes Software\AndroidSevice.
                foreach (string piece in path.Split('\\'))
                {
                    part = part == "" ? piece : part + "\\" + piece;
                    // OpenSubKey returns null for an absent key, and a using block accepts a null
                    // resource, so the check happens inside it.
                    using (RegistryKey k = hive.OpenSubKey(part)) if (k == null) { missing = part; break; }
                }
                // CreateSubKey makes every absent segment and opens the key for writing.
                using (RegistryKey key = hive.CreateSubKey(path))
                {
                    // Read before the write so the earlier value can be restored; it is null when
                    // the value did not exist.
                    object old = key.GetValue(name);
                    key.SetValue(name, value);
                    // A created key is removed as a whole subtree from its first created segment,
                    // taking the new value and any deeper keys with it; otherwise only this value
                    // is restored, or deleted if there was none.
                    if (missing != null) undo.Add(() => hive.DeleteSubKeyTree(missing, false));
                    else undo.Add(() => { using (RegistryKey k = hive.OpenSubKey(path, true)) { if (old == null) k.DeleteValue(name, false); else k.SetValue(name, old); } });
                }
                return this;
            }

            public void Dispose()
            {
                // Newest first, so a key or value from a later Set is undone before an earlier
                // entry touches a parent or the same value.
                for (int i = undo.Count - 1; i >= 0; i--) undo[i]();
            }
        }

        /// <summary>The first Ethernet/Wi-Fi interface with a hardware address, as the fingerprint code filters them.</summary>
        private static NetworkInterface Nic()
        {
            // Same filter as the fingerprint code: only Ethernet and Wi-Fi, and only with a
            // non-empty address. Returns null when the machine has none, and then Fingerprint
            // writes no adapter key.
            return NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                (n.NetworkInterfaceType == NetworkInterfaceType.Ethernet || n.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                && n.GetPhysicalAddress().ToString().Length != 0);
        }

        private static string Mac(NetworkInterface nic)
        {
            // Empty when there is no interface, so an expected fingerprint reduces to the registry
            // value alone.
            return nic == null ? "" : nic.GetPhysicalAddress().ToString();
        }

        /// <summary>Fingerprint with a prepared HKLM adapter key for the first interface (if the machine has one).</summary>
        private static string Fingerprint(RegistryRows rows, string adapterKey, string name, string value, Func<string> read)
        {
            // The interface Id is formatted into the template at {0}; templates that hold a class
            // GUID double its braces so string.Format keeps them literal.
            NetworkInterface nic = Nic();
            // The adapter key is written before read runs, and it is undone together with the rest
            // of rows on Dispose.
            if (nic != null) rows.Set(Registry.LocalMachine, string.Format(adapterKey, nic.Id), name, value);
            // read is the parameterless fingerprint method, or a lambda passing a key name.
            return read();
        }

        /// <summary>A command on PATH that prints fixed output, for the fingerprints that run a Windows tool.</summary>
        private sealed class FakeCommand : IDisposable
        {
            /// <summary>
            /// A fresh directory per instance, so two fakes never share a script file.
            /// </summary>
            private readonly string dir = Path.Combine(Path.GetTempPath(), "fakecmd-" + Guid.NewGuid().ToString("N"));
            /// <summary>
            /// Captured by the field initializer before the constructor body prepends dir, so
            /// Dispose restores the exact earlier PATH.
            /// </summary>
            private readonly string oldPath = Environment.GetEnvironmentVariable("PATH");

            public FakeCommand(string name, string output)
            {
                Directory.CreateDirectory(dir);
                string file = Path.Combine(dir, name);
                // The script prints output verbatim; the quoted EOF delimiter turns off variable
                // and backslash expansion in the here-document.
                File.WriteAllText(file, "#!/bin/sh\ncat <<'EOF'\n" + output + "\nEOF\n");
                // The script needs the execute bit to be run as a command found on PATH;
                // WaitForExit makes sure the mode is set before the test calls the tool.
                Process.Start("/bin/chmod", "+x " + file).WaitForExit();
                // Prepending puts the script ahead of any real tool of the same name.
                Environment.SetEnvironmentVariable("PATH", dir + Path.PathSeparator + oldPath);
            }

            public void Dispose()
            {
                // PATH is put back before the directory is removed; the recursive delete also
                // removes the script.
                Environment.SetEnvironmentVariable("PATH", oldPath);
                Directory.Delete(dir, true);
            }
        }

        #region Belrator_Register

        /// <summary>
        /// Canned reads: an id row, yesterday's end date as plain text, and an empty registration
        /// time and count.
        /// </summary>
        [Fact]
        public void J086_Register_RefusesAnUnsealedExpiredLicenceDate()
        {
            var dal = new Belrator_Register();
            var stock = new SqlServerStandIn().Returns("top 1 * from  Belrator_Register", T("id", 7))
                .Returns("select RegisterEndTime", T("RegisterEndTime", Day(-1)))
                .Returns("top 10 * from  Belrator_Register", T("RegisterTime,RegisterCount", "", ""));
            // the end date is read DES-sealed: a plain date does not decrypt, and nothing is bound
            Assert.Throws<ArgumentException>(() => dal.Register(stock, "0", "860001", "MI 9", "138", "u1", "Li", "Wang"));
            // Last is the most recent statement, so the top-10 read is the final statement issued
            // before the exception.
            Assert.Equal("select top 10 * from  Belrator_Register order by id desc ", stock.Last.Sql);
            Assert.Equal(Reg, stock.Statements.Single(s => s.Sql.Contains("RegisterEndTime")).Database);
            // No Insert is issued at any point, so nothing is bound for this device.
            Assert.DoesNotContain(stock.Statements, s => s.Sql.StartsWith("Insert", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Each licence getter reads a single value from Reg, and the virtual name is appended to a
        /// fixed table or prefix name.
        /// </summary>
        [Fact]
        public void J087_LicenceStateReads()
        {
            var dal = new Belrator_Register();
            var stock = new SqlServerStandIn()
                .Returns("select RegisterEndTime", T("RegisterEndTime", " 2030-01-01 "))
                .Returns("from UserRegister_Licensev1", T("IMEI", "860001"))
                .Returns("where limittime>getdate()", T("c", 4))
                .Returns("from RegisterHardWare where Virual", T("c", 2));
            // The end date ' 2030-01-01 ' comes back as '2030-01-01', with the spaces trimmed.
            Assert.Equal("2030-01-01", dal.GetIfRegister(stock));
            Assert.Equal(Reg, stock.Last.Database);
            Assert.Equal("860001", dal.GetRegisterID(stock, "v1").Rows[0]["IMEI"]);
            // The virtual name v1 is appended to the table name, giving UserRegister_Licensev1.
            Assert.Equal(" select * from UserRegister_Licensev1 order by LimitTIme desc ", stock.Last.Sql);
            Assert.Equal(Reg, stock.Last.Database);
            // A count of 4 comes back as the string "4".
            Assert.Equal("4", dal.GetZhuceCount(stock));
            Assert.Equal(2, dal.GetUserRegisterCount(stock, "v1"));
            // The virtual name is appended to _License, giving Virual=_Licensev1 in the count
            // query.
            Assert.Equal("select count(1) from RegisterHardWare where Virual=_Licensev1 and Pchardware<>''", stock.Last.Sql);
            Assert.False(dal.GetRegister(stock));
            // With an empty name, GetUserLife reads BelratorUser_Finance without a filter.
            dal.GetUserLife(stock, "");
            Assert.Equal("select * from BelratorUser_Finance", stock.Last.Sql);
            Assert.Equal(Reg, stock.Last.Database);
        }

        [Fact]
        public void J088_LicenceAdminWrites()
        {
            var dal = new Belrator_Register();
            // The hardware count is 0 and the licence update affects 0 rows; these drive Updatep
            // to insert and DelAllUser to return false.
            var stock = new SqlServerStandIn().Returns("from RegisterHardWare where Uniquekeyid", T("c", 0)).Affects("UserRegister_Licensev1 set", 0);
            Assert.True(dal.Updatep(stock, "T", "u-1", "pc1", "C01", "Co", "GD", "SZ", "Li", "138", "5", "Y", "V9", "v1"));
            // Statements[0] is the existence check; because it counts 0, Updatep follows it with
            // an Insert of all thirteen arguments in call order.
            Assert.Equal("select count(1) from RegisterHardWare where Uniquekeyid='u-1' and Virual=_Licensev1", stock.Statements[0].Sql);
            Assert.Equal("Insert into RegisterHardWare values('T','u-1','pc1','C01','Co','GD','SZ','Li','138','5','Y','V9','v1')", stock.Last.Sql);
            Assert.Equal(Reg, stock.Last.Database);
            Assert.True(dal.deleted(stock, "g1", "1", "v1"));
            // deleted uses the _Finance prefix, where the other statements use _License.
            Assert.Equal("update Belrator_Register set IsStop='1' where UniqueKeyId='g1' and Virual=_Financev1", stock.Last.Sql);
            Assert.False(dal.DelAllUser(stock, "v1"));
            Assert.Equal("update UserRegister_Licensev1 set LimitTime = dateadd(day,-1,getdate())", stock.Last.Sql);
            // Model fields left unset are written as SQL null, and an empty virtual name leaves
            // the suffix as bare _License.
            Assert.True(dal.Update(stock, new DealersModel { RegisterTime = "2024-01-01", Type = "T", IsStop = "0", Pchardware = "pc1" }, ""));
            Assert.Equal("update belrator_Register set RegisterTime='2024-01-01',RegisterEndTime=null,RegisterUsercount=null,RegisterHardWareInfo=null,Type='T',IsStop='0' where  Pchardware='pc1' and Virual=_License", stock.Last.Sql);
            Assert.Equal(Reg, stock.Last.Database);
            // deleteinfo returns false when its delete statement fails.
            Assert.False(dal.deleteinfo(new SqlServerStandIn().Fails("delete from RegisterHardWare"), "pc1", "u-1", "v1"));
        }

        [Fact]
        public void J089_DesRoundTripAndFingerprintFromRegistryAndPciAdapter()
        {
            var dal = new Belrator_Register();
            // The encrypted text is upper-case hex only and decrypts with the same key to the same
            // text, including its non-ASCII part.
            string sealedText = dal.MD5Encrypt("2030-01-31_注册", "KEY_PH03");
            Assert.Matches("^[0-9A-F]+$", sealedText);
            Assert.Equal("2030-01-31_注册", dal.MD5Decrypt(sealedText, "KEY_PH03"));
            // LogPixels under Internet Explorer\Main is the registry half of the fingerprint.
            using (var rows = new RegistryRows().Set(Registry.CurrentUser, @"Software\Microsoft\Internet Explorer\Main", "LogPixels", "96"))
            {
                // the code writes the hive name into the path, so the adapter key sits below a key of that name
                string print = Fingerprint(rows, @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Class\{0}\Linkage", "PnpInstanceID", @"PCI\VEN_8086", dal.GetPCMACaddress);
                // The expected value is "96" followed by the first matching interface's MAC, or
                // just "96" when there is none.
                Assert.Equal("96" + Mac(Nic()), print);
                // The parameterless overload and the call with an empty name give the same
                // fingerprint.
                Assert.Equal(print, dal.GetPCMACaddress(""));
            }
        }

        [Fact]
        public void J089_FingerprintForVirtualName_RunsWmicAndEndsWithTheName()
        {
            // The fake wmic prints a header line and one address. The result is exactly an
            // underscore plus the name, so none of that output appears in it.
            using (new FakeCommand("wmic", "MACAddress\n02:FC:00:00:00:01"))
                Assert.Equal("_vm1", new Belrator_Register().GetPCMACaddress("vm1"));
        }

        #endregion

        #region Register

        [Fact]
        public void J255_LoginConflictFlagsAndLastLogin()
        {
            var dal = new Register();
            // IfDlBase comes back as 1, and the login-time update affects 0 rows.
            var stock = new SqlServerStandIn().Returns("json_extract", T("IfDlBase", 1)).Affects("Belrator_Hzqx set DLTIEM", 0);
            Assert.Equal(1, dal.GetZT(stock));
            Assert.Equal("select IfDlBase=json_extract(data,'$.IfDlBase') from Belrator_Ifset where IfDlBase = 0 or IfDlBase = 1", stock.Last.Sql);
            Assert.Equal(Reg, stock.Last.Database);
            // The quote in 86'01 is doubled to 86''01, and this update goes to Erp, not Reg.
            Assert.True(dal.UpdateOne(stock, "86'01"));
            Assert.Equal("update Belrator_Ifset set IfDlBase = 1 where imie = '86''01'", stock.Last.Sql);
            Assert.Equal(Erp, stock.Last.Database);
            // Zero rows affected makes UodateLoginDate return false.
            Assert.False(dal.UodateLoginDate(stock, "2024-05-01 08:00"));
            Assert.Equal("update Belrator_Hzqx set DLTIEM = '2024-05-01 08:00'", stock.Last.Sql);
            Assert.Equal(Reg, stock.Last.Database);
        }

        [Fact]
        public void J256_RegisteredPhoneUsers()
        {
            var dal = new Register();
            // A user count of 3, 0 rows for the insert, and one BIOSGUID row.
            var stock = new SqlServerStandIn().Returns("count(*) count from Belrator_USER", T("count", 3)).Affects("INSERT INTO [dbo].[Belrator_USER]", 0)
                .Returns("BIOSGUID", T("BIOSGUID", "B-1"));
            // O'Neil is written as O''Neil.
            Assert.True(dal.UpdateUser(stock, "g1", "O'Neil", "MI 9", "138"));
            Assert.Equal("update Belrator_USER set USEPEOPLE = 'O''Neil',PHONETYPE = 'MI 9',PHONETEL = '138' where GUID = 'g1'", stock.Last.Sql);
            // insertuser returns false because the insert affects 0 rows; its four values go to
            // GUID, USEPEOPLE, PHONETYPE and PHONETEL in call order.
            Assert.False(dal.insertuser(stock, "g1", "u1", "Li", "860001"));
            Assert.Equal("INSERT INTO [dbo].[Belrator_USER]([GUID],[USEPEOPLE],[PHONETYPE],[PHONETEL])VALUES('g1','u1','Li','860001')", stock.Last.Sql);
            Assert.Equal(Reg, stock.Last.Database);
            Assert.Equal(3, dal.GetUserRegisterCount(stock));
            Assert.Equal("B-1", dal.GetMacAddress(stock).Rows[0][0]);
            Assert.Equal(Reg, stock.Last.Database);
            // Empty filters are left out: only the phone type MI and the number 138 become like
            // clauses, each pattern wrapped in percent signs.
            dal.GetisstopUserRegister(stock, "", "MI", "", "138");
            Assert.Equal("select top 1000 * from Belrator_USER where isstop = '1'and PHONETYPE like '%MI%'and PHONETEL like '%138%'", stock.Last.Sql);
            Assert.True(dal.DeleteUser(stock, "g1"));
            Assert.Equal("update Belrator_USER set isstop = 'g1' where isstop = '1'", stock.Last.Sql);
            // Detdeleteone(20) reads ten imie values starting at offset 20.
            dal.Detdeleteone(stock, 20);
            Assert.Equal("select imie from Belrator_Ifset where imie != '' limit 10 offset 20", stock.Last.Sql);
        }

        [Fact]
        public void J257_RegistrationRecordPcBindingTrialAndStopState()
        {
            var dal = new Register();
            var stock = new SqlServerStandIn()
                .Returns("from Belrator_RegisterManage", T("c", "0"))
                .Returns("where guid = 'u-1'", T("c", 0))
                .Returns("select istijiao", T("istijiao", "1")).Returns("select istijiao", T("istijiao", "1")).Returns("select istijiao", T("istijiao", "1"))
                .Returns("RegisterEndTime from", T("RegisterEndTime", "2030-01-01"));
            // The registration count is the string "0", and GetRegister is false.
            Assert.False(dal.GetRegister(stock));
            // guid u-1 counts 0, so Updatep inserts, with O'K written as O''K.
            Assert.True(dal.Updatep(stock, "T", "u-1", "pc1", "C01", "O'K", "GD", "SZ", "Li", "138", "5", "Y", "V9"));
            Assert.Equal("insert into Belrator_RegisterManage (type,guid,pcid,Cusercode,Company,Sheng,Shi,Person,Tel,Usercount,PayFor,banben)values('T','u-1','pc1','C01','O''K','GD','SZ','Li','138','5','Y','V9')", stock.Last.Sql);
            Assert.Equal(Reg, stock.Last.Database);
            Assert.Equal("1", dal.GetTijiao(stock));
            Assert.Equal("2030-01-01", dal.GetRegistertime(stock));
            Assert.Equal(Reg, stock.Last.Database);
            // updateisstop writes the flag only on rows with IfOnline=1.
            Assert.True(dal.updateisstop(stock, "1"));
            Assert.Equal("update Belrator_RegisterManage set isstop = '1' where IfOnline=1", stock.Last.Sql);
            // Only RegisterEndTime and IsStop are set on the model, so the other four columns are
            // written as null; the statement has no where clause.
            Assert.True(dal.Update(stock, new DealersModel { RegisterEndTime = "2031-01-01", IsStop = "0" }));
            Assert.Equal("update Belrator_RegisterManage set RegisterTime=null,RegisterEndTime='2031-01-01',RegisterUsercount=null,RegisterHardWareInfo=null,Type=null,IsStop='0' ", stock.Last.Sql);
            Assert.False(dal.IfRegister(stock));
        }

        [Fact]
        public void J257_GetIfRegister_UnregisteredReadsStopFlag_RegisteredReadsLastLoginFromRegistry()
        {
            var dal = new Register();
            // A registration count of "0" and a stop flag of "1" give the first text.
            var unregistered = new SqlServerStandIn().Returns("count(*) from Belrator_RegisterManage", T("c", "0")).Returns("select isstop from Belrator_Hzqx", T("isstop", "1"));
            Assert.Equal("替换", dal.GetIfRegister(unregistered));
            Assert.Equal(Reg, unregistered.Last.Database);
            // With a count of "2", a LastLoginTime value under Software\AndroidSevice gives the
            // same text as the unregistered case.
            using (new RegistryRows().Set(Registry.CurrentUser, @"Software\AndroidSevice", "LastLoginTime", "2024-05-01 08:00:00"))
                Assert.Equal("替换", dal.GetIfRegister(new SqlServerStandIn().Returns("count(*)", T("c", "2"))));
            // Once Dispose has undone that value, the same count gives the other text.
            Assert.Equal("没有替换", dal.GetIfRegister(new SqlServerStandIn().Returns("count(*)", T("c", "2"))));
        }

        #endregion

        #region Belrator_Data

        /// <summary>
        /// Canned licence reads for Belrator_Data.Register: a checksum of 12345, the licence end
        /// date and the first registration date. Each test varies only the two dates.
        /// </summary>
        private static SqlServerStandIn DataLicence(string lifeEnd, string firstRegistered)
        {
            return new SqlServerStandIn()
                .Returns("binary_checksum(getdate())", T("c", 12345))
                .Returns("from AllGuidTable where lifenumber=-10", T("Lifedate", lifeEnd))
                .Returns("from Sys_Register where code='0'", T("Lifedate", firstRegistered));
        }

        [Fact]
        public void J029_Register_RefusesBlacklistedDeviceExpiredTrialAndExpiredLicence()
        {
            var dal = new Belrator_Data();
            // A device count of 1 and a blacklist stop flag.
            var blacklisted = new SqlServerStandIn().Returns("[DELETED]='0'", T("counts", 1)).Returns("select isstop from Sys_Register", T("isstop", "拉黑"));
            // Register returns the stop text after exactly two statements, before any licence
            // read.
            Assert.Equal("停用", dal.Register(blacklisted, "0", "860001", "MI 9", "138", "u1", "Li", "Wang"));
            Assert.Equal(2, blacklisted.Statements.Count);
            // No licence end date and a first registration 16 days back are refused.
            Assert.Equal("未授权", dal.Register(DataLicence("", Day(-16)), "0", "860001", "MI 9", "138", "u1", "Li", "Wang"));
            // A licence that ended yesterday is refused, with registration 99 days back.
            Assert.Equal("未授权", dal.Register(DataLicence(Day(-1), Day(-99)), "0", "860001", "MI 9", "138", "u1", "Li", "Wang"));
        }

        [Fact]
        public void J030_RegistrationRecords()
        {
            var dal = new Belrator_Data();
            int total = 0;
            // 23 rows in total, one page row for 860001, and a Min(id) row for 860001 only.
            var stock = new SqlServerStandIn().Returns("Convert(int,COUNT(ID))", T("c", 23)).Returns("select top 10 *", T("ID,imie", 21, "860001"))
                .Returns("select Min(id) from Sys_Register where imie='860001'", T("ID", 1));
            // Page 3 of size 10 excludes the first (3 - 1) * 10 = 20 ids, and total is set from
            // the count query to 23.
            DataTable page = dal.GetisstopUserRegister(stock, "860", "Li", "", "", 10, 3, ref total, "");
            Assert.Equal(23, total);
            Assert.Equal("860001", page.Rows[0]["imie"]);
            // The filters 860 and Li appear both inside the exclusion subquery and in the outer
            // where.
            Assert.Contains("where id not in (select top 20 id from  Sys_Register where deleted=0  and username like'%Li%' and imie like'%860%') and deleted=0  and username like'%Li%' and imie like'%860%' )  tmp", stock.Last.Sql);
            // 860001 has a Min(id) row, so InsertUser updates the existing record and doubles the
            // quote in O'Neil.
            Assert.True(dal.InsertUser(stock, "g1", "u1", "O'Neil", "860001", "MI 9", "138", "", "Wang"));
            Assert.StartsWith(" update Sys_Register set Guid='u1' ,[username]='O''Neil',USEPEOPLE='Wang',PHONETYPE='MI 9' ,PHONETEL='138' ,DateSJ='", stock.Last.Sql);
            // 860002 has no registered row, so the same call inserts a new record instead.
            Assert.True(dal.InsertUser(stock, "g2", "u2", "Li", "860002", "MI 9", "138", "", "Wang"));
            Assert.Contains("values('g2','u2','Li','860002','MI 9','138','Wang','", stock.Last.Sql);
            Assert.True(dal.UpdateOne(stock, "860001"));
            Assert.Equal("update Sys_Register set guid='' where imie='860001' and isstop<>'停用'", stock.Last.Sql);
            // update returns false when its AllGuidTable statement affects 0 rows.
            Assert.False(dal.update(new SqlServerStandIn().Affects("AllGuidTable", 0), "860001", "g1", "u1"));
        }

        [Fact]
        public void J031_LicenceStateAndServerTime()
        {
            var dal = new Belrator_Data();
            var stock = new SqlServerStandIn().Returns("GETDATE() as Dates", T("Dates", new DateTime(2024, 5, 1)))
                .Returns("code='0'", T("Lifedate", "2024-04-01")).Returns("from AllGuidTable where id", T("isstop", " 拉黑 "));
            // GetData returns the server time row, read from Reg.
            Assert.Equal(new DateTime(2024, 5, 1), dal.GetData(stock).Rows[0]["Dates"]);
            Assert.Equal(Reg, stock.Last.Database);
            Assert.Equal("2024-04-01", dal.GetShiyong(stock));
            // The stop flag comes back with its surrounding spaces trimmed.
            Assert.Equal("拉黑", dal.GetIfISSTOP(stock));
            // The flag is read from the row with the smallest ID.
            Assert.Equal("select  isstop from AllGuidTable where id=(select Min(ID) from AllGuidTable)", stock.Last.Sql);
            Assert.Equal(Reg, stock.Last.Database);
            // Without a checksum row GetRegisterr is false; a checksum of 1 makes it true.
            Assert.False(dal.GetRegisterr(stock));
            Assert.True(dal.GetRegisterr(new SqlServerStandIn().Returns("binary_checksum", T("c", 1))));
        }

        [Fact]
        public void J032_FingerprintFromRegistryAndVmnetAdapter()
        {
            var dal = new Belrator_Data();
            // Value N under software\webos is the registry half; the adapter key marks the
            // interface through its UpperBind value.
            using (var rows = new RegistryRows().Set(Registry.CurrentUser, @"software\webos", "N", "WB1"))
            {
                string print = Fingerprint(rows, @"SYSTEM\CurrentControlSet\Control\Class\{0}\Linkage", "UpperBind", "VMnetAdapter1", dal.GetPCMACaddress);
                Assert.Equal("WB1" + Mac(Nic()), print);
            }
        }

        #endregion

        #region Belrator_DealersRegister

        /// <summary>
        /// Licence reads for Belrator_DealersRegister.Register: the GaiBianTime end value and the
        /// registration time.
        /// </summary>
        private static SqlServerStandIn DealersLicence(string endTime, string registered)
        {
            return new SqlServerStandIn()
                .Returns("select GaiBianTime", T("GaiBianTime", endTime))
                .Returns("Select top 1 registertime", T("registertime", registered));
        }

        [Fact]
        public void J039_Register_RefusesStoppedDeviceExpiredTrialAndExpiredLicence()
        {
            var dal = new Belrator_DealersRegister();
            // A count of 1 and a StartTime row that holds text rather than a date.
            var stopped = new SqlServerStandIn().Returns("order by starttime desc", T("c", 1)).Returns("StartTime from Belrator_Registerlife", T("StartTime", "说明已经过了7天了"));
            // Register returns the stopped text after exactly two statements.
            Assert.Equal("权限已停用", dal.Register(stopped, "0", "860001", "MI 9", "138", "u1", "Li", "Wang"));
            Assert.Equal(2, stopped.Statements.Count);
            // An empty end value with registration 16 days back is refused, and so is an end value
            // of yesterday.
            Assert.Equal("权限已过期", dal.Register(DealersLicence("", Day(-16)), "0", "860001", "MI 9", "138", "u1", "Li", "Wang"));
            Assert.Equal("权限已过期", dal.Register(DealersLicence(Day(-1), Day(-99)), "0", "860001", "MI 9", "138", "u1", "Li", "Wang"));
        }

        [Fact]
        public void J040_RegistrationRecordsAndLicenceState()
        {
            var dal = new Belrator_DealersRegister();
            // IfRegister of "1", a guid count of 0, and 0 rows for the Registerlife update.
            var stock = new SqlServerStandIn().Returns("Select top 1 IfRegister", T("IfRegister", "1"))
                .Returns("where Guid ='u-1'", T("c", 0)).Affects("UPDATE Belrator_Registerlife", 0);
            // GetRegisterr is false with this IfRegister row.
            Assert.False(dal.GetRegisterr(stock));
            // guid u-1 counts 0, so Updatep inserts, with O'K written as O''K.
            Assert.True(dal.Updatep(stock, "T", "u-1", "pc1", "C01", "O'K", "GD", "SZ", "Li", "138", "5", "Y", "V9"));
            Assert.Equal("Insert into   Belrator_DealersRegister(PhoneType,Guid,LoginID,Usevillage,UserName,Usecity,Usecounty,UsePeople,PhoneTel,Imie,Permissions,Banben) values ('T','u-1','pc1','C01','O''K','GD','SZ','Li','138','5','Y','V9')", stock.Last.Sql);
            Assert.Equal(Reg, stock.Last.Database);
            // With nothing registered on a fresh SqlServerStandIn, Updatep returns false.
            Assert.False(dal.Updatep(new SqlServerStandIn(), "T", "u-1", "pc1", "C01", "Co", "GD", "SZ", "Li", "138", "5", "Y", "V9"));
            // update is false because the Registerlife update affects 0 rows.
            Assert.False(dal.update(stock, "860001", "g1", "u1"));
            Assert.Equal("UPDATE Belrator_Registerlife set imie='860001',LoginID='g1',UserName='u1' where Guid=", stock.Last.Sql);
            Assert.True(dal.UpdateOne(stock, "860001"));
            Assert.Equal("update Belrator_DealersRegister SET isstop='使用' where Imie='860001' and isstop='降级'", stock.Last.Sql);
            // Only the database GetData reads from is checked.
            dal.GetData(stock);
            Assert.Equal(Reg, stock.Last.Database);
        }

        [Fact]
        public void J041_DesKeyRoundTrip()
        {
            var dal = new Belrator_DealersRegister();
            // The pipe and the non-ASCII characters survive the round trip, and the output is
            // upper-case hex.
            string sealedText = dal.MD5Encrypt("k_12|经销商", "DEALER01");
            Assert.Matches("^[0-9A-F]+$", sealedText);
            Assert.Equal("k_12|经销商", dal.MD5Decrypt(sealedText, "DEALER01"));
        }

        [Fact]
        public void J042_FingerprintFromRegistryAndVirtualAdapter()
        {
            var dal = new Belrator_DealersRegister();
            // D7, stored as value nmslbb under Software, is the registry half; the adapter is
            // found through the Name value under its Network connection key.
            using (var rows = new RegistryRows().Set(Registry.CurrentUser, "Software", "nmslbb", "D7"))
            {
                string print = Fingerprint(rows, @"SYSTEM\CurrentControlSet\Control\Network\{{4D36E972-E325-11CE-BFC1-08002BE10318}}\{0}\Connection", "Name", "虚拟网卡一", dal.GetPCMACaddress);
                Assert.Equal("D7" + Mac(Nic()), print);
            }
        }

        #endregion

        #region Belrator_DelarsRegister

        [Fact]
        public void J045_AgentApplicationWorkflow()
        {
            var dal = new Belrator_DelarsRegister();
            // Istop of "0", then an Isverificat row registered twice.
            var stock = new SqlServerStandIn().Returns("SELECT Istop FROM [System]", T("Istop", "0"))
                .Returns("Isverificat=0", T("Isverificat", "1")).Returns("Isverificat=0", T("Isverificat", "1"));
            // An Istop of "0" gives false.
            Assert.False(dal.GetRegister(stock));
            Assert.Equal("1", dal.GetTijiao(stock, "v1"));
            Assert.Equal("select * from I_User_agnetend_Apply   WHERE VirualName='v1'  and Isverificat=0", stock.Last.Sql);
            Assert.Equal(Reg, stock.Last.Database);
            // The virtual name is written with its quote doubled, and rows are ordered newest
            // add_date first.
            dal.GetAll(stock, "o'k");
            Assert.Equal("select * from I_User_agnetend_Apply  WHERE VirualName='o''k'  order by add_date desc", stock.Last.Sql);
            // The record id 7 and the virtual name v1 are the last two arguments, and both end the
            // update statement.
            Assert.True(dal.UpdateGetRegisterID(stock, "C01", "Co", "GD", "SZ", "R", "Li", "138", "5", "Y", "V9", "7", "v1"));
            Assert.EndsWith("banben='V9'where I_User_agnetend_Apply_Id='7' WHERE VirualName='v1'", stock.Last.Sql);
            Assert.Equal(Reg, stock.Last.Database);
            // With an empty name the statement ends at VirualName, with no comparison after it.
            dal.GetRegisterIDIstop(stock, "");
            Assert.Equal("select * from I_User_agnetend_Apply where Isverificat=1   and VirualName", stock.Last.Sql);
        }

        [Fact]
        public void J046_RegisteredPcAndUserAdmin()
        {
            var dal = new Belrator_DelarsRegister();
            // An Id count of 0, a total of 4, and 0 rows for the delete.
            var stock = new SqlServerStandIn().Returns("select COUNT(Id)", T("c", 0)).Returns("select COUNT(*)", T("c", 4)).Affects("delete from I_User_agnetend_Applyre_look", 0);
            // The count of 0 makes Updatep insert; its values start with a literal '0' before the
            // twelve arguments.
            Assert.True(dal.Updatep(stock, "T", "u-1", "pc1", "C01", "Co", "GD", "SZ", "Li", "138", "5", "Y", "V9"));
            Assert.Contains("values('0','T','u-1','pc1','C01','Co','GD','SZ','Li','138','5','Y','V9')", stock.Last.Sql);
            Assert.Equal(Reg, stock.Last.Database);
            Assert.Equal(4, dal.GetUserRegisterCount(stock, "v1"));
            Assert.Equal("select COUNT(*) from [I_User_agnetend_Applyre_look] where  VirualName='v1'", stock.Last.Sql);
            // deleteinfo is false because the delete affects 0 rows; the delete matches on the
            // unique id u-1, not on the pc id.
            Assert.False(dal.deleteinfo(stock, "pc1", "u-1", "v1"));
            Assert.Equal("delete from I_User_agnetend_Applyre_look where uniqueid='u-1' and VirualName='v1'", stock.Last.Sql);
            // Unset time, count and hardware fields become null, and pc'1 is written as pc''1.
            Assert.True(dal.Update(stock, new DealersModel { Type = "T", IsStop = "1", Pchardware = "pc'1" }, "v1"));
            Assert.Equal("update [I_User_agnetend_Applyre_look] set zyy_Belrator_RegisterTime=null,zyy_Belrator_RegisterEndTime=null,zyy_Belrator_RegisterUsercount=null,zyy_Belrator_RegisterHardWareInfo=null,Type='T',IsStop='1' where PCID='pc''1' WHERE VirualName='v1'", stock.Last.Sql);
            Assert.Equal(Reg, stock.Last.Database);
            dal.DelAllUser(stock, "v1");
            // DelAllUser deletes every row for the virtual name except the one whose zyy_ID is
            // admin.
            Assert.Equal("delete from [I_User_agnetend_Applyre_look] Where VirualName='v1' and zyy_ID <>'admin'", stock.Last.Sql);
            Assert.True(dal.UpdateOne(stock, "860001", "v1"));
            Assert.Equal("update [I_User_agnetend_Applyre_look] set userone=0 where IMIE='860001' and VirualName='v1'", stock.Last.Sql);

            int total = 0;
            // More registrations can be added after earlier calls; this count of 7 serves the
            // paged read below.
            stock.Returns("select count(Id)", T("c", 7));
            // Page 2 of size 10 skips (2 - 1) * 10 = 10 ids, and 138 is the only non-empty filter.
            dal.GetUserRegisterInfo(stock, "", "", "", "138", 10, 2, ref total, "", "v1");
            Assert.Equal(7, total);
            // The count query is second to last because the page query follows it.
            Assert.Equal("select count(Id) from  [I_User_agnetend_Applyre_look] where VirualName='v1'  and (Tel like  '%138%')", stock.Statements[stock.Statements.Count - 2].Sql);
            Assert.Equal("select TOP  10 *   from [views_I_User_agnetend_Applyre_look] where  VirualName='v1' And ID Not in( select TOP 10 ID from [views_I_User_agnetend_Applyre_look] where  VirualName='v1'   and (Tel like  '%138%')  ORDER BY isstop, BanBen asc )   and (Tel like  '%138%') ORDER  BY isstop, BanBen,add_date asc", stock.Last.Sql);
        }

        [Fact]
        public void J047_MachineIdFromRegistryAndLanAdapter_KeyEncodedInLowerHex()
        {
            var dal = new Belrator_DelarsRegister();
            // This class writes lower-case hex.
            string sealedText = dal.MD5Encrypt("pc1_v1", "AGENT001");
            Assert.Matches("^[0-9a-f]+$", sealedText);
            // Belrator_Register decrypts the lower-case hex with the same key, so its hex decoding
            // accepts either case.
            Assert.Equal("pc1_v1", new Belrator_Register().MD5Decrypt(sealedText, "AGENT001"));
            // One string serves as the current-user key path, as the value name and as the prefix
            // of the adapter key template.
            string zero = new Guid().ToString();
            using (var rows = new RegistryRows().Set(Registry.CurrentUser, zero, zero, "A9"))
            {
                string print = Fingerprint(rows, zero + @"{0}\Connection", "Name", "本地局域网连接", dal.GetPCMACaddress);
                Assert.Equal("A9" + Mac(Nic()), print);
                // Both overloads give the same id.
                Assert.Equal(print, dal.GetPCMACaddress(""));
            }
        }

        [Fact]
        public void J047_MachineIdForVirtualName_RunsIpconfigAndEndsWithTheName()
        {
            // The fake ipconfig prints one adapter with an address. The result is exactly a
            // backslash followed by the name.
            using (new FakeCommand("ipconfig", "Wireless LAN adapter Wi-Fi:\n   Physical Address. . . . . . . . . : 02-FC-00-00-00-01"))
                Assert.Equal("\\vm1", new Belrator_DelarsRegister().GetPCMACaddress("vm1"));
        }

        #endregion

        #region Belrator_VirtualData

        [Fact]
        public void J117_DeviceRecords()
        {
            var dal = new Belrator_VirtualData();
            // IMEI 860001 already exists, and vm1 returns a GUID and an upid.
            var stock = new SqlServerStandIn().Returns("select * from virtuallocation where IMEI='860001'", T("IMEI", "860001"))
                .Returns("from virtuallocation where IMEI='vm1'", T("GUID,upid", "g1", "7"));
            // For an existing IMEI, InsertUser updates the row and stamps the login time.
            Assert.True(dal.InsertUser(stock, "g1", "u1", "Li", "860001", "MI 9", "138", "", "Wang", "op1"));
            Assert.StartsWith(" update virtuallocation set LOGINID='u1',USERNAME='Li',USEPEOPLE='Wang',PHONETYPE='MI 9',PHONETEL='138',LONGIN_TIME='", stock.Last.Sql);
            // For a new IMEI it inserts the operator op1, today's date as Day(0), O''Neil with its
            // quote doubled and LOGIN_STATE '1'.
            Assert.True(dal.InsertUser(stock, "g2", "u2", "O'Neil", "860002", "MI 9", "138", "", "Wang", "op1"));
            Assert.Equal("insert into virtuallocation (YUNYING,LONGIN_TIME,GUID,LOGINID,USERNAME,IMEI,PHONETYPE,PHONETEL,USEPEOPLE,LOGIN_STATE) values ('op1','" + Day(0) + "','g2','u2','O''Neil','860002','MI 9','138','Wang','1') ", stock.Last.Sql);
            Assert.Equal("7", dal.GetData(stock, "vm1").Rows[0]["upid"]);
            Assert.Equal(Reg, stock.Last.Database);
            Assert.True(dal.UpdateOne(stock, "860001", "op1"));
            Assert.Equal("update virtuallocation set LOGIN_TIME=getdate() where GUID<>'' and SFBD='1' and IMEI='860001' and YUNYING='op1'", stock.Last.Sql);
            // update is false when the statement touching SFBD affects 0 rows.
            Assert.False(dal.update(new SqlServerStandIn().Affects("SFBD", 0), "860001", "g1", "u1", "op1"));
        }

        [Fact]
        public void J118_Register_RefusesBlockedDeviceAndExpiredLicence()
        {
            var dal = new Belrator_VirtualData();
            // A count of 1 and IfToken "1" give code 000.
            var blocked = new SqlServerStandIn().Returns("ISSTOP<>'1'", T("zongshu", 1)).Returns("select IfToken", T("IfToken", "1"));
            // The last statement is the IfToken read for this IMEI and operator.
            Assert.Equal("000", dal.Register(blocked, "0", "860001", "MI 9", "138", "u1", "Li", "Wang", "op1"));
            Assert.Equal("select IfToken from virtuallocation where IMEI='860001'  and YUNYING='op1' ", blocked.Last.Sql);
            // A LONGIN_TIME of yesterday gives code 004, and that time is read from Reg.
            var expired = new SqlServerStandIn().Returns("select LONGIN_TIME", T("LONGIN_TIME", Day(-1)));
            Assert.Equal("004", dal.Register(expired, "0", "860001", "MI 9", "138", "u1", "Li", "Wang", "op1"));
            Assert.Equal(Reg, expired.Statements.Single(s => s.Sql.StartsWith("select LONGIN_TIME")).Database);
            // registration switched off: no licence time, no trial start
            Assert.Equal("", dal.Register(new SqlServerStandIn().Returns("web_config", T("value", "否")), "0", "860001", "MI 9", "138", "u1", "Li", "Wang", "op1"));
        }

        [Fact]
        public void J119_DesRoundTrip()
        {
            var dal = new Belrator_VirtualData();
            // Plain date with an eight-character key: upper-case hex out, the same date back.
            string sealedText = dal.MD5Encrypt("2024-05-01", "1q2w3e4r");
            Assert.Matches("^[0-9A-F]+$", sealedText);
            Assert.Equal("2024-05-01", dal.MD5Decrypt(sealedText, "1q2w3e4r"));
        }

        [Fact]
        public void J120_FingerprintFromOperatorKeyAndPciAdapter()
        {
            var dal = new Belrator_VirtualData();
            // The unique key name means RegistryRows has to create the key, so Dispose deletes it
            // whole.
            string name = "VirtualDataTest" + Guid.NewGuid().ToString("N");
            using (var rows = new RegistryRows().Set(Registry.CurrentUser, @"SOFTWARE\" + name, "ID", "V5"))
            {
                // GetPCMACaddress takes the name and reads ID from that key; the adapter is
                // matched by DriverDesc under ControlSet001.
                string print = Fingerprint(rows, @"SYSTEM\ControlSet001\Control\Class\{{4D36E972-E325-11CE-BFC1-08002BE10318}}\{0}", "DriverDesc", "PCI Ethernet", () => dal.GetPCMACaddress(name));
                Assert.Equal("V5" + Mac(Nic()), print);
            }
        }

        #endregion

        #region Belrator_VirtualRegister

        /// <summary>
        /// A null lifetime passes only the LIFETIME column, for a licence with no platform time.
        /// expireDate fills the expiry read, and sealedLifetime fills the general lifetime read.
        /// </summary>
        private static SqlServerStandIn PlatformLicence(string lifetime, string expireDate, string sealedLifetime)
        {
            return new SqlServerStandIn()
                .Returns("from lifetime where PROJECTNAME", lifetime == null ? T("LIFETIME") : T("LIFETIME", lifetime))
                .Returns("select EXPIREDATE", T("EXPIREDATE", expireDate))
                .Returns("from lifetime", T("LIFETIME", sealedLifetime));
        }

        [Fact]
        public void J121_DeviceRecords()
        {
            var dal = new Belrator_VirtualRegister();
            // One Customer row for vm1, and 0 rows for the USEPEOPLE update.
            var stock = new SqlServerStandIn().Returns("select * from Customer where name='vm1'", T("GUID,ENTNUM", "g1", "3")).Affects("update Customer set USEPEOPLE", 0);
            Assert.True(dal.InsertUser(stock, "g1", "u1", "Li", "860001", "MI 9", "138", "", "Wang", "vm1"));
            // The insert ends with the call's values followed by '-1'.
            Assert.EndsWith("','g1','u1','Li','860001','MI 9','138','Wang','-1')", stock.Last.Sql);
            Assert.Equal("3", dal.GetData(stock, "vm1").Rows[0]["ENTNUM"]);
            Assert.Equal(Reg, stock.Last.Database);
            // UpdateUser is false because the Customer update affects 0 rows.
            Assert.False(dal.UpdateUser(stock, "g1", "Li", "MI 9", "138", "vm1"));
            dal.GetisstopUserRegister(stock, "860", "", "", "", "vm1");
            // Only the non-empty device filter 860 is added, along with ISSTOP='-1' and the name.
            Assert.Equal("select * from Customer where  EQUIPID like '%860%' and ISSTOP='-1' and name='vm1' order by pk_id desc", stock.Last.Sql);
            Assert.True(dal.UpdateOne(stock, "860001", "vm1"));
            Assert.EndsWith("FROM Customer where EQUIPID='860001' and name='vm1'", stock.Last.Sql);
            dal.GetUserLife(stock, "vm1");
            Assert.Equal(Reg, stock.Last.Database);
        }

        [Fact]
        public void J122_Register_RefusesExpiredPlatformAndUnsealedTrialTime()
        {
            var dal = new Belrator_VirtualRegister();
            // A platform lifetime that ended yesterday gives the expired-platform text.
            var expired = PlatformLicence(Day(-1), Day(-16), "");
            Assert.Equal("当前管理平台使用周期已经过期", dal.Register(expired, "0", "860001", "MI 9", "138", "u1", "Li", "Wang", "vm1"));
            // The expiry date is read from Reg.
            Assert.Equal(Reg, expired.Statements.Single(s => s.Sql.Contains("EXPIREDATE")).Database);
            // no platform time: the trial's own time must decrypt, and a plain date comes back as it is
            var unsealed = PlatformLicence(null, Day(-16), Day(-16));
            Assert.Equal(Day(-16), dal.Register(unsealed, "0", "860001", "MI 9", "138", "u1", "Li", "Wang", "vm1"));
            // The last statement is the lifetime read with no filter.
            Assert.Equal("select LIFETIME  from lifetime", unsealed.Last.Sql);
        }

        [Fact]
        public void J123_DesRoundTrip()
        {
            var dal = new Belrator_VirtualRegister();
            // Round trip of a date string with an eight-character key, with upper-case hex output.
            string sealedText = dal.MD5Encrypt("2030-12-31", "YOUR_KEY");
            Assert.Matches("^[0-9A-F]+$", sealedText);
            Assert.Equal("2030-12-31", dal.MD5Decrypt(sealedText, "YOUR_KEY"));
        }

        [Fact]
        public void J124_FingerprintFromPlatformKeyAndPppAdapter()
        {
            var dal = new Belrator_VirtualRegister();
            string name = "VirtualRegisterTest" + Guid.NewGuid().ToString("N");
            // Value hid sits under Software\VELDALIO\ plus a unique name.
            using (var rows = new RegistryRows().Set(Registry.CurrentUser, @"Software\VELDALIO\" + name, "hid", "H3"))
            {
                // The adapter is the 0000 subkey of the interface's class key, whose DriverDesc is
                // PPP Adapter.
                string print = Fingerprint(rows, @"SYSTEM\CurrentControlSet\Control\Class\{0}\0000", "DriverDesc", "PPP Adapter", () => dal.GetPCMACaddress(name));
                Assert.Equal("H3" + Mac(Nic()), print);
            }
        }

        #endregion

        #region LoginIF, DealersLoginIF

        [Fact]
        public void J230_LoginAndPasswordChange()
        {
            var dal = new LoginIF();
            var stock = new SqlServerStandIn().Returns("FROM LM_YONGHUB2YUSEC", T("YUSECID", 1))
                .Returns("from cnlx_user where", T("lyhid,yonghuming,yonghumima", "7", "li", "old")).Returns("from cnlx_user where", T("lyhid,yonghuming,yonghumima", "7", "li", "old"));
            // The quote in the user name is doubled, and the password is written as given.
            Assert.True(dal.GetLogin(stock, "li'x", "pw"));
            Assert.Contains("YONGHUMING = 'li''x' and YONGHUMIMA = 'pw'", stock.Last.Sql);
            // A wrong password gives false.
            Assert.False(dal.GetLogin(stock, "li", "bad"));
            // An old password that differs from the stored one gives the mismatch text.
            Assert.Equal("原始密码不相同", dal.UpdatePassword(stock, "7", "wrong", "new"));
            // A matching old password gives the success text; the new password's quote is doubled
            // and guidstr is refreshed by newid().
            Assert.Equal("修改成功", dal.UpdatePassword(stock, "7", "old", "n'1"));
            Assert.Contains("update cnlx_user set yonghumima='n''1',guidstr=newid()", stock.Last.Sql);
            // An id of 8 against the returned id 7 gives an empty string.
            Assert.Equal("", dal.UpdatePassword(stock, "8", "old", "new"));
        }

        [Fact]
        public void J231_ResponsibilityGroupType()
        {
            var stock = new SqlServerStandIn().Returns("LM_LOGIN2RESPONSIBLE", T("LOGINTYPE", "2"));
            // The group code's quote is doubled inside the subquery, and the type "2" is read from
            // Erp.
            Assert.Equal("2", new LoginIF().GetList(stock, "A'1"));
            Assert.Contains("SELECT TOP 1 LZZID FROM LM_ZERENZU WHERE ISDEL=0 and LZZLB='A''1')", stock.Last.Sql);
            Assert.Equal(Erp, stock.Last.Database);
        }

        [Fact]
        public void J144_DealerLoginAndPasswordChange()
        {
            var dal = new DealersLoginIF();
            var stock = new SqlServerStandIn().Returns("FROM [Edition_UserInfo]", T("UserID,UserName", "d1", "Li"))
                .Returns("select UserName, UserKey", T("UserName,UserKey", "Li", "old")).Affects("update Edition_UserInfo", 0);
            Assert.True(dal.GetLogin(stock, "d1", "p'w"));
            // The password's quote is doubled, and the subquery admits only user ids that also
            // have a row in Edition_RoleUserInfo.
            Assert.Equal("SELECT [UserID],[UserName] FROM [Edition_UserInfo] WHERE UserID = 'd1' AND UserID IN (SELECT UserID FROM [Edition_RoleUserInfo] WHERE UserID = 'd1') AND UserKey = 'p''w'", stock.Last.Sql);
            Assert.False(dal.GetLogin(stock, "d1", "bad"));
            // The old password matches, but the update affects 0 rows, so the failure text is
            // returned.
            Assert.Equal("密码修改失败", dal.UpdatePassword(stock, "d1", "old", "new"));
            Assert.Equal("update Edition_UserInfo set UserKey='new' Where UserID='d1'", stock.Last.Sql);
            // A user id with no matching row gives an empty string.
            Assert.Equal("", dal.UpdatePassword(stock, "d2", "old", "new"));
        }

        [Fact]
        public void J145_EditionSettingLookup()
        {
            var stock = new SqlServerStandIn().Returns("Loca_EditionTypeItemsSeting", T("ItemsContent", "on"));
            Assert.Equal("on", new DealersLoginIF().GetList(stock, "I'7"));
            // The item id's quote is doubled, and the single ItemsContent value is returned.
            Assert.Equal("SELECT [ItemsContent] FROM [Loca_EditionTypeItemsSeting] WHERE ItemsID = 'I''7'", stock.Last.Sql);
        }

        #endregion

        #region TestZT, TestVersion, Belrator_zt

        [Fact]
        public void J272_AccountLookup()
        {
            var dal = new TestZT();
            var stock = new SqlServerStandIn().Returns("accountcode='Z01'", T("accountcode", "Z01")).Returns("vitualname='v1';", T("accountcode", "Z02"));
            // Account Z01 is found, so GetList is true.
            Assert.True(dal.GetList(stock, "Z01"));
            Assert.Equal(Reg, stock.Last.Database);
            // For v'1 the quote is doubled in the SQL, and GetListvirytual is false.
            Assert.False(dal.GetListvirytual(stock, "Z01", "v'1"));
            Assert.Equal("select top 1 * from   ztaccount where accountcode='Z01' and vitualname='v''1'", stock.Last.Sql);
            // GetListvirtualData for v1 returns account Z02.
            Assert.Equal("Z02", dal.GetListvirtualData(stock, "v1").Rows[0][0]);
            // GetListData yields a table with no rows here.
            Assert.Equal(0, dal.GetListData(stock).Rows.Count);
            Assert.Equal(Reg, stock.Last.Database);
        }

        [Fact]
        public void J271_ListTestVersions()
        {
            var stock = new SqlServerStandIn().Returns("from TestVersion", T("version,date", "1.2", "2024-05-01"));
            // Only type 1 versions are listed, newest date first, read from Erp.
            DataTable list = new TestVersion().GetList(stock);
            Assert.Equal("1.2", list.Rows[0]["version"]);
            Assert.Equal("select * from TestVersion where type=1 order by TestVersion.date desc", stock.Last.Sql);
            Assert.Equal(Erp, stock.Last.Database);
        }

        [Fact]
        public void J127_BaseStateFlags()
        {
            var dal = new Belrator_zt();
            var stock = new SqlServerStandIn().Returns("from BaseState", T("votestate", "1"));
            Assert.Equal("1", dal.Getlist(stock).Rows[0][0]);
            Assert.Equal(Reg, stock.Last.Database);
            // Each comma-separated column is trimmed and bracketed, and a ] inside a name is
            // doubled: copy]state becomes [copy]]state].
            dal.Getlist(stock, "votestate, copy]state");
            Assert.Equal("select [votestate],[copy]]state] from BaseState", stock.Last.Sql);
            // A column name adds a where clause that tests that column for '1'.
            dal.GetlistVirtual(stock, "chading");
            Assert.EndsWith("reviewstatus  from BaseState where [chading] = '1'", stock.Last.Sql);
            // A dotted database name is bracketed part by part and placed before ..BaseState, and
            // the statement still runs against Reg.
            dal.GetlistVirtual(stock, "", "erp.dbo");
            Assert.EndsWith("reviewstatus  from [erp].[dbo] ..BaseState", stock.Last.Sql);
            Assert.Equal(Reg, stock.Last.Database);
        }

        #endregion
    }
}
