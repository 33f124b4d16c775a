/*
 * Reads and writes the registration, device, login-time and user tables through a DbHelperSQL
 * instance passed into every method, and the class keeps no state of its own, so its methods can
 * be called in any order. Each statement is built by string concatenation: every text argument
 * goes through Escape to double its single quotes, while integer offsets are appended as they are.
 * Query methods return the first table of the result, or a single cell read from its first row,
 * and write methods turn the affected-row count into a bool. Whether zero affected rows counts as
 * success differs from method to method. One method also reads the last login time from the
 * current user's registry.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using Maticsoft.DBUtility;
using Microsoft.Win32;
using AndroidSevice.Model;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:Ixteza_RegisterManage
	/// </summary>
	public class Register
	{
		#region 另一账户登录解决方法v3.1.1及以下
		/// <summary>
		/// Takes the first cell of the first row and parses it as an int; indexing Rows[0] throws
		/// when no row comes back, and int.Parse throws on empty or non-numeric text.
		/// </summary>
		public int GetZT(DbHelperSQL stock)
		{
			string sql = "select IfDlBase=json_extract(data,'$.IfDlBase') from Belrator_Ifset where IfDlBase = 0 or IfDlBase = 1";
			int Getone = int.Parse(stock.Querytest(sql).Tables[0].Rows[0][0].ToString());
			return Getone;
		}

		/// <summary>
		/// Returns false only on a negative count, so an imie that matches no row still yields
		/// true.
		/// </summary>
		public bool UpdateOne(DbHelperSQL stock,string imie)
		{
			bool isone = false;
			string sql = "update Belrator_Ifset set IfDlBase = 1 where imie = '"+Escape(imie)+"'";
			int count=stock.ExecuteSql(sql);
			if (count >= 0)
				isone = true;
			else
				isone = false;
			return isone;
		}
		/// <summary>
		/// 修改最后登录时间
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public bool UodateLoginDate(DbHelperSQL stock,string date)
		{
			// The statement has no WHERE clause, so DLTIEM is overwritten on every row of
			// Belrator_Hzqx; the method returns true only when at least one row changed.
			string sql = "update Belrator_Hzqx set DLTIEM = '"+Escape(date)+"'";
			int count = stock.ExecuteSqltest(sql);
			if (count > 0)
				return true;
			else
				return false;
		}

		#endregion
		#region UpdateUser

		/// <summary>
		/// 修改用户注册表
		/// </summary>
		public bool UpdateUser(DbHelperSQL  stock,string GUID, string USEPEOPLE, string PHONETYPE, string PHONETEL)
		{
			// Only the row whose GUID matches is changed; because success needs count > 0, an
			// unknown GUID returns false.
			string sql = "update Belrator_USER set USEPEOPLE = '" + Escape(USEPEOPLE) + "',PHONETYPE = '" + Escape(PHONETYPE) + "',PHONETEL = '" + Escape(PHONETEL) + "' where GUID = '" + Escape(GUID) + "'";
			int count=stock.ExecuteSql(sql);
			if (count > 0)
				return true;
			else
				return false;
		}

        /// <summary>
        /// 退出全部注册
        /// </summary>
        /// <returns></returns>
		public bool DeleteAllUser(DbHelperSQL stock)
		{
			// Returns false when the table was already empty, since zero deleted rows is not
			// greater than zero.
			string sql = "delete from  Belrator_USER";
			int count=stock.ExecuteSql(sql);
			if (count > 0)
				return true;
			else
				return false;
		}

        /// <summary>
        /// 退出单个注册
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
		public bool DeleteUser(DbHelperSQL stock,string guid)
		{
			// Returns false only on a negative count, so a statement that matches no row still
			// returns true.
			string sql = "update Belrator_USER set isstop = '"+Escape(guid)+"' where isstop = '1'";
			int count=stock.ExecuteSql(sql);
			if(count<0)
				return false;
			else
			    return true;
			
		}
		#endregion
		#region dbo.Belrator_USER

        /// <summary>
        /// 新增用户信息
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="guid"></param>
        /// <param name="loginid"></param>
        /// <param name="name"></param>
        /// <param name="inie"></param>
        /// <returns></returns>
		public bool insertuser(DbHelperSQL stock,string guid,string loginid,string name,string inie)
		{
			// Columns are filled by position: guid goes to GUID, loginid to USEPEOPLE, name to
			// PHONETYPE and inie to PHONETEL. Success needs at least one inserted row.
			string sql = "INSERT INTO [dbo].[Belrator_USER]([GUID],[USEPEOPLE],[PHONETYPE],[PHONETEL])VALUES('"+Escape(guid)+"','"+Escape(loginid)+"','"+Escape(name)+"','"+Escape(inie)+"')";
			int count=stock.ExecuteSqltest(sql);
			if (count <= 0)
				return false;
			return true;
		}
		public DataTable Detdeleteone(DbHelperSQL stock,int count)
		{ 
			DataTable dt = new DataTable();
			// Pages through rows with a non-empty imie, ten at a time, skipping the first count
			// rows; for example count 20 asks for the 21st to 30th matches. There is no ORDER BY,
			// so which rows fall in a page is up to the database.
			string sql = "select imie from Belrator_Ifset where imie != '' limit 10 offset "+count+"";
			dt=stock.Query(sql).Tables[0];
			return dt;
		}
		public bool deleteone(DbHelperSQL stock,int count)
		{
			// Uses the same filter and ten-row window as Detdeleteone, and reports failure only
			// when the count is negative.
			string sql = "delete from Belrator_Ifset where imie != '' limit 10 offset "+count+"";
			int cc = stock.ExecuteSql(sql);
			if (cc < 0)
				return false;
			else
			{ 
				return true;
			}
		}

		#endregion dbo.Belrator_USER

		#region dbo.Belrator_RegisterManage
		/// <summary>
		/// 判断是否已经有公司省等信息注册
		/// </summary>
		/// <returns></returns>
		public bool GetRegister(DbHelperSQL stock)
		{
			string haveregister = "0";
			string sql = "select count(*) from Belrator_RegisterManage";
			// The count comes back as text and is compared to "0"; any other text is treated as
			// registered.
			haveregister = stock.sqltonametext(sql, 0);
			return haveregister == "0" ? false : true;
		}
		/// <summary>
		/// 返回注册信息
		/// </summary>
		/// <returns></returns>


		public DataTable GetRegisterID(DbHelperSQL stock)
		{
			string sql = "select Cusercode,Company,Sheng,Shi,RegisterType,Person,Tel,Usercount,Payfor,banben from Belrator_RegisterManage";
			// Returns the whole first table, so a caller that needs the values must check
			// Rows.Count before reading a row.
			return stock.Querytest(sql).Tables[0];
		}
		/// <summary>
		/// 修改注册信息
		/// </summary>
		/// <param name="Cusercode"></param>
		/// <param name="Company"></param>
		/// <param name="Sheng"></param>
		/// <param name="Shi"></param>
		/// <param name="RegisterType"></param>
		/// <param name="Person"></param>
		/// <param name="Tel"></param>
		/// <param name="Usercount"></param>
		/// <param name="Payfor"></param>
		/// <returns></returns>
		public bool UpdateGetRegisterID(DbHelperSQL stock, string Cusercode, string Company, string Sheng, string Shi, string RegisterType, string Person, string Tel, string Usercount, string Payfor, string banben)
		{
			string sql = "update Belrator_RegisterManage set Cusercode = '" + Escape(Cusercode) + "',Company = '" + Escape(Company) + "',Sheng = '" + Escape(Sheng) + "',Shi = '" + Escape(Shi) + "',RegisterType = '" + Escape(RegisterType) + "',Person = '" + Escape(Person) + "',Tel = '" + Escape(Tel) + "',Usercount = '" + Escape(Usercount) + "',Payfor = '" + Escape(Payfor) + "',banben = '" + Escape(banben) + "'";
			// There is no WHERE clause, so every row of Belrator_RegisterManage receives the same
			// values; any non-negative count returns true.
			return stock.ExecuteSql(sql) < 0 ? false : true;
		}
		/// <summary>
		/// 检查是否暂停了账户
		/// </summary>
		/// <returns></returns>
		public DataTable GetRegisterIDIstop(DbHelperSQL stock)
		{
			string sql = "select isstop,stoptime from Belrator_RegisterManage";
			return stock.Querytest(sql).Tables[0];
		}

        /// <summary>
        /// 判断是否已经提交申请
        /// </summary>
        /// <returns></returns>
		public string GetTijiao(DbHelperSQL stock)
		{
			string istijiao = "";
			string sql = "select istijiao from Belrator_RegisterManage";
			// Runs the same query up to three times, reading only the first row's first cell each
			// time. The result is "0" or "1" when the cell holds exactly that text, and "" for any
			// other value or when there is no row.
			if(stock.Querytest(sql).Tables[0].Rows.Count>0)
			{
				if(stock.Querytest(sql).Tables[0].Rows[0][0].ToString()=="0")
				{
					istijiao="0";
				}
				else if(stock.Querytest(sql).Tables[0].Rows[0][0].ToString()=="1")
					istijiao="1";
				else
					istijiao="";
			}
			
			return istijiao;
		}
		public bool deleteinfo(DbHelperSQL stock,string pcid,string uniqueid)
		{
			// Removes this uniqueid's rows whose pcid differs from the given one, leaving the row
			// for pcid itself; returns false when nothing was deleted.
			string sql = "delete from  Belrator_Pcinfo  where uniqueid = '"+Escape(uniqueid)+"' and pcid != '"+Escape(pcid)+"'";
			int count=stock.ExecuteSqltest(sql.ToString());
			if (count > 0)
				return true;
			else
				return false;
		}
		public bool insertinfo(DbHelperSQL stock,string pcid,string uniqueid)
		{
			// Adds one uniqueid/pcid pair; true only when the insert reports at least one affected
			// row.
			string sql = "insert into Belrator_Pcinfo (uniqueid,pcid)values('"+Escape(uniqueid)+"','"+Escape(pcid)+"')";
			int count=stock.ExecuteSqltest(sql.ToString());
			if (count > 0)
				return true;
			else
				return false;
		}
		public bool Updatep(DbHelperSQL stock,string type,string uniqueid,string pcid,string Cusercode,string Company,string Sheng,string Shi,string Person,string Tel,string Usercount,string PayFor,string banben)
		{
			StringBuilder strSql=new StringBuilder();
            bool strSqlIfExist = false;
			// Counts the registration rows for this guid first, so an existing registration is
			// never inserted twice.
			string sql = "select count(*) from Belrator_RegisterManage where guid = '"+Escape(uniqueid)+"'";
			DataTable dt = stock.Querytest(sql).Tables[0];
			if(dt.Rows.Count>0)
			{
				// When a row already exists the method returns true without writing anything,
				// which means the other arguments are ignored in that case.
				if(int.Parse(dt.Rows[0][0].ToString())>0)
					strSqlIfExist=true;
				else
                {
                    strSql.Append("insert into Belrator_RegisterManage (type,guid,pcid,Cusercode,Company,Sheng,Shi,Person,Tel,Usercount,PayFor,banben)values('" + Escape(type) + "','" + Escape(uniqueid) + "','" + Escape(pcid) + "','" + Escape(Cusercode) + "','" + Escape(Company) + "','" + Escape(Sheng) + "','" + Escape(Shi) + "','" + Escape(Person) + "','" + Escape(Tel) + "','" + Escape(Usercount) + "','" + Escape(PayFor) + "','" + Escape(banben) + "')");
					
					// Reached only when the count is 0, for example when the guid is new; the
					// result is true only when the insert affects a row. If the count query
					// returns no row at all, strSqlIfExist stays false.
					strSqlIfExist=stock.ExecuteSqltest(strSql.ToString())>0;
				}
            }
			return strSqlIfExist;
		}

        /// <summary>
        /// 返回所有注册用户注册信息
        /// </summary>
        /// <returns></returns>
		public DataTable GetAllRegisterInfo(DbHelperSQL stock)
		{
			string sql = "select * from Belrator_RegisterManage";
			DataTable dt=stock.Querytest(sql).Tables[0];
			return dt;
		}

        /// <summary>
        /// 注册时间
        /// </summary>
        /// <returns></returns>
		public string GetIfRegister(DbHelperSQL  stock)
		{
			//1.判断是否注册
			//2，注册时间判断
			//如果注册了
			//获得最后登录时间
			string time = "";
			string ifregister = "";
			string sql = "select count(*) from Belrator_RegisterManage";
			// A count of "0" means no registration row exists, and the answer then comes from the
			// isstop flag of the Belrator_Hzqx row with XH = 1.
			ifregister = stock.sqltoname(sql, 0);
			if (ifregister == "0")
			{
				//如果没有注册
				string xs = "select isstop from Belrator_Hzqx where XH = 1";
				DataTable dt = stock.Querytest(xs).Tables[0];

				// When no XH = 1 row exists, time stays "" and that empty string is what the
				// method returns.
				if (dt.Rows.Count > 0)
				{
					if (dt.Rows[0][0].ToString().Trim() == "")
						time = "没有替换";
					else
						time = "替换";

				}
			}
			else
			{
                string lasttime = "";
                // With a registration present, the answer comes instead from the LastLoginTime
                // value under HKCU\Software\AndroidSevice; a missing key or value leaves lasttime
                // empty.
                RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\AndroidSevice");
                if (key != null)
                {
                    object value = key.GetValue("LastLoginTime");
                    if (value == null || value.ToString() == "")
                        lasttime = "";
                    else
                        lasttime = DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd");
                }
                if (lasttime.Trim() == "")
                    time = "没有替换";
                else
                    time = "替换";
            }
			return time;
		}



        /// <summary>
        /// 续费
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="model"></param>
        /// <returns></returns>
		public bool Update(DbHelperSQL  stock,Model.Belrator_DealersRegister model)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("update Belrator_RegisterManage set ");
			// Each property adds either a quoted value or null, always followed by a comma, so the
			// SET list always ends with a comma.
			if (model.RegisterTime!= null)
            strSql.Append("RegisterTime='" + Escape(model.RegisterTime) + "',"); else strSql.Append("RegisterTime=null,");
			if (model.RegisterEndTime!= null)
            strSql.Append("RegisterEndTime='" + Escape(model.RegisterEndTime) + "',"); else strSql.Append("RegisterEndTime=null,");
			if (model.RegisterUsercount!= null)
            strSql.Append("RegisterUsercount='" + Escape(model.RegisterUsercount) + "',"); else strSql.Append("RegisterUsercount=null,");
			if (model.RegisterHardWareInfo!= null)
            strSql.Append("RegisterHardWareInfo='" + Escape(model.RegisterHardWareInfo) + "',"); else strSql.Append("RegisterHardWareInfo=null,");
            if (model.Type != null)
                strSql.Append("Type='" + Escape(model.Type) + "',"); else strSql.Append("Type=null,");
            if (model.IsStop != null)
                strSql.Append("IsStop='" + Escape(model.IsStop) + "',"); else strSql.Append("IsStop=null,");
			// Strips that final comma; for example "...Type='A',IsStop=null," becomes
			// "...Type='A',IsStop=null ". There is no WHERE clause, so all registration rows are
			// updated.
			int n = strSql.ToString().LastIndexOf(",");
			strSql.Remove(n, 1);
			strSql.Append(" ");
			int rows=stock.ExecuteSqltest(strSql.ToString());
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// 暂停功能
		/// </summary>
		/// <returns></returns>
		public bool updateisstop(DbHelperSQL stock,string isstop)
		{
			// Only rows with IfOnline = 1 change, and true requires at least one of them.
			string sql = "update Belrator_RegisterManage set isstop = '"+Escape(isstop)+"' where IfOnline=1";
			return stock.ExecuteSqltest(sql)>0? true : false;
		}
		/// <summary>
		/// 返回是否禁止替换
		/// </summary>
		/// <param name="VirualName"></param>
		/// <returns></returns>
		public DataTable GetAll(DbHelperSQL stock,string VirualName)
		{
            // When no name is given, " where 1=1" keeps the statement the same shape with no
            // filter. Either way the rows are ordered by XH.
            if (!string.IsNullOrEmpty(VirualName))
            {
                VirualName = " where VirualName = '" + Escape(VirualName) + "'";
            }
            else
            {
                VirualName = " where 1=1";
            }
			string sql = "select * from Belrator_Hzqx"+VirualName+" order by XH";
			DataTable dt =stock.Querytest(sql).Tables[0];
			return dt;
		}
		/// <summary>
		/// 返回登录时间
		/// </summary>
		/// <returns></returns>
		public DataTable GetAllregister(DbHelperSQL stock)
		{
			string sql = "select DLTIEM from Belrator_Hzqx";
			DataTable dt = stock.Querytest(sql).Tables[0];
			return dt;
		}
		/// <summary>
		/// 返回用户ID
		/// </summary>
		/// <returns></returns>
		public DataTable GetData(DbHelperSQL stock)
		{
			DataTable dt = new DataTable();
			string sql = "select GUID from Belrator_USER order by registertime desc";
			dt=stock.Querytest(sql).Tables[0];
			return dt;
		}
		/// <summary>
		/// 判断是否已注册
		/// </summary>
		/// <returns></returns>
		public bool IfRegister(DbHelperSQL stock)
		{
			bool isstop=false;
            string sql = "select isstop from Belrator_Hzqx where XH = 1";
			DataTable dt=stock.Querytest(sql).Tables[0];
			// Returns true when the XH = 1 row has a non-blank isstop value, and false when the
			// value is blank or the row is missing.
			if(dt.Rows.Count>0)
				if(dt.Rows[0][0].ToString().Trim()=="")
					isstop=false;
                else
					isstop=true;
			return isstop;
		}
		/// <summary>
		/// 返回mac地址
		/// </summary>
		/// <returns></returns>
		public DataTable GetMacAddress(DbHelperSQL stock)
		{
			// Takes a single row without an ORDER BY, so which user's BIOSGUID comes back is up to
			// the database.
			string sql = "select top 1 BIOSGUID from Belrator_USER";
			DataTable dt = stock.Querytest(sql).Tables[0];
			return dt;
        }
        /// <summary>
        /// 获取当前用户信息
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public DataTable GetUserLife(DbHelperSQL stock)
		{
            string sql = "select * from Belrator_USER";
            DataTable dt = stock.Querytest(sql).Tables[0];
			return dt;
        }

		/// <summary>
		/// 返回PC信息
		/// </summary>
		/// <returns></returns>
		public  DataTable Getpc(DbHelperSQL stock)
		{
			string sql = "select * from Belrator_Pcinfo";
			DataTable dt = stock.Querytest(sql).Tables[0];
			return dt;
		}
        /// <summary>
        /// 获得用户类型
        /// </summary>
        /// <returns></returns>
		public string GetUsertype(DbHelperSQL stock)
		{
			string sql = "select type  from Belrator_RegisterManage";
			// Throws when Belrator_RegisterManage is empty, because Rows[0] is read without a
			// count check.
			string getuser = stock.Querytest(sql).Tables[0].Rows[0][0].ToString();
			return getuser;
		}
		/// <summary>
		/// 返回用户登录时间
		/// </summary>
		/// <returns></returns>
		public string GetLasttime(DbHelperSQL stock)
		{
			string gettime="";
			string sql = "select DLTIEM from Belrator_Hzqx";
			DataTable dt = stock.Querytest(sql).Tables[0];
			// Returns the first row's DLTIEM, or "" when the table is empty.
			if(dt.Rows.Count>0)
				gettime=dt.Rows[0][0].ToString();
			return gettime;
		}
		/// <summary>
		/// 返回试用状态
		/// </summary>
		/// <returns></returns>
		public DataTable GetShiyong(DbHelperSQL stock)
		{
			string sql = "select IfShiyong from Belrator_RegisterManage";
			DataTable dt = stock.Querytest(sql).Tables[0];
			return dt;
		}
		/// <summary>
		/// 返回注册数量
		/// </summary>
		/// <returns></returns>
		public string GetUserCount(DbHelperSQL stock)
		{
			string usercount="";
			string sql = "select Usercount from Belrator_RegisterManage";
			DataTable dt = stock.Querytest(sql).Tables[0];
			// An empty cell and a missing row both produce "", so the caller cannot tell the two
			// apart.
			if(dt.Rows.Count>0)
                if (dt.Rows[0][0].ToString() == "")
                    usercount = "";
                else
                    usercount = dt.Rows[0][0].ToString();
			return usercount;
		}

        /// <summary>
        /// 返回注册时间
        /// </summary>
        /// <returns></returns>
		public string GetRegistertime(DbHelperSQL stock)
		{
			string RegisterTime="";
			// The value read is RegisterEndTime from the first row; the result is "" when there is
			// no row.
			string sql = "select RegisterEndTime from Belrator_RegisterManage";
			DataTable dt = stock.Querytest(sql).Tables[0];
			if(dt.Rows.Count>0)
				RegisterTime=dt.Rows[0][0].ToString();
			return RegisterTime;
		}

        /// <summary>
        /// 修改状态
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="guid"></param>
        /// <param name="isstop"></param>
        /// <returns></returns>
		public bool UpdateSettrue(DbHelperSQL stock,string guid,string isstop)
		{
			// Returns true only when a user with this guid exists and was changed.
			string sql = "update Belrator_USER set isstop = '"+Escape(isstop)+"' where  guid = '"+Escape(guid)+"'";
			return stock.ExecuteSql(sql)>0? true : false;
		}

        /// <summary>
        /// 返回所有用户注册信息
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
		public DataTable GetUserRegisterInfo(DbHelperSQL stock)
		{
			string sql = "select * from Belrator_USER";
			DataTable dt = stock.Query(sql).Tables[0];
			return dt;
		}
		/// <summary>
		/// 返回注册用户
		/// </summary>
		/// <param name="stock"></param>
		/// <returns></returns>
		public DataTable GetisstopUserRegisterInfo(DbHelperSQL stock)
		{
            // Limited to users whose isstop is '1', newest id first.
            string sql = "select * from Belrator_USER where isstop = '1' order by id desc";
			DataTable dt = stock.Query(sql).Tables[0];
			return dt;
		}
		public DataTable GetisstopUserRegister(DbHelperSQL stock,string imie,string name,string type,string tel)
		{
			string where = "";
			// Each non-blank argument appends a LIKE '%value%' condition. A null argument throws
			// in Trim, so callers pass "" to skip a filter.
			if (name.Trim() != "")
			{
				where += "and PHONETYPE like '%" + Escape(name) + "%'";
			}
			if (type.Trim() != "")
			{
				where += "and USEPEOPLE like '%" + Escape(type) + "%'";
			}
			if (tel.Trim() != "")
			{
				where += "and PHONETEL like '%" + Escape(tel) + "%'";
			}
			if (imie.Trim() != "")
			{
				where += "and PHONETEL like '%" + Escape(imie) + "%'";
			}
			// TOP 1000 caps the result however loose the filters are.
			string sql = "select top 1000 * from Belrator_USER where isstop = '1'"+where;
			DataTable dt = stock.Query(sql).Tables[0];
			return dt;
		}
		/// <summary>
		/// 清空用户注册表
		/// </summary>
		/// <returns></returns>
		public bool DelAllUser(DbHelperSQL stock)
		{
			string sql = "delete from Belrator_USER";
			// Same result rule as DeleteAllUser: an already empty table returns false.
			int count = stock.ExecuteSql(sql);
			if (count > 0)
				return true;
			return false;
		}
		/// <summary>
		/// 返回注册表注册数量
		/// </summary>
		/// <returns></returns>
		public int GetUserRegisterCount(DbHelperSQL stock)
		{
			int CountUser = 0;
			string sql = "select count(*) count from Belrator_USER";
			DataTable dt = stock.Query(sql).Tables[0];
			// count(*) without GROUP BY always returns exactly one row, so Rows[0] is present
			// here.
			CountUser = int.Parse(dt.Rows[0][0].ToString());
			return CountUser;
		}
		public DataTable GetUserRegisterInfo(DbHelperSQL stock,string name,string type,string xu,string tel)
		{
			string where = "";
			// Works like GetisstopUserRegister but over all users, with xu matched against
			// CAIJIONAME.
			if (name.ToString().Trim() != "")
			{
				where += "and PHONETYPE like '%" + Escape(name) + "%'";
			}
			if (type.ToString().Trim() != "")
			{
				where += "and USEPEOPLE like '%" + Escape(type) + "%'";
			}
			if (xu.ToString().Trim() != "")
			{
				where += "and CAIJIONAME like '%" + Escape(xu) + "%'";
			}
			if (tel.ToString().Trim() != "")
			{
				where += "and PHONETEL like '%" + Escape(tel) + "%'";
			}
			// The fixed "where 1 = 1 " lets every filter begin with "and". For example, with only
			// name "A" given the statement ends in "where 1 = 1 and PHONETYPE like '%A%'".
			string sql = "select top 1000 * from Belrator_USER where 1 = 1 " + where;
			DataTable dt = stock.Query(sql).Tables[0];
			return dt;
		}
		/// <summary>
		/// 退出重新
		/// </summary>
		/// <param name="isstop"></param>
		/// <param name="num"></param>
		/// <returns></returns>
		public bool QiUser(DbHelperSQL stock,string isstop, string num)
		{
			// Matches on PHONETEL, so every user sharing that number gets the new isstop value.
			string sql = "update Belrator_USER set isstop = '"+Escape(isstop)+"' where PHONETEL = '"+Escape(num)+"'";
			return stock.ExecuteSql(sql)>0? true : false;
		}

        
        #endregion dbo.Belrator_RegisterManage

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string Escape(object value)
		{
			// A null argument becomes an empty string, so it is written as '' and not as SQL NULL.
			if (value == null)
				return "";
			// Doubling each quote keeps the value inside its surrounding quotes; for example
			// O'Neil becomes O''Neil. No other character is changed.
			return value.ToString().Replace("'", "''");
		}
    }
}
