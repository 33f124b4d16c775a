/*
 * Data-access helpers for a per-project device registration scheme: each method builds a SQL
 * string with values escaped by SqlText and runs it through the caller's DbHelperSQL against the
 * Customer, Customerstop, Project, lifetime and T_Pcmac tables. Register ties most of them
 * together. It checks whether the phone's equipment id is already bound and whether T_Pcmac has
 * rows, reads the project's expiry and lifetime dates, then either inserts a Customer row or
 * compares seat counts, returning a status string. MD5Encrypt and MD5Decrypt convert between text
 * and uppercase hex, and Register decrypts a stored LIFETIME with MD5Decrypt. GetPCMACaddress
 * builds a machine identifier from a registry value and network adapter addresses, and no state is
 * kept between calls.
 */
using System;
using System.Data;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;
using System.Security.Cryptography;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
	/// <summary>
	/// 公共方法
	/// </summary>
	public class Belrator_VirtualRegister
	{
        
        
		#region 如果虚拟机更新用户信息

		/// <summary>
		/// 如果虚拟机更新用户信息
		/// </summary>
		public bool UpdateUser(DbHelperSQL stock,string GUID,string USEPEOPLE,string PHONETYPE,string PHONETEL,string name)
		{
			// Success means ExecuteSql reported more than zero affected rows, so a GUID and name
			// pair that matches nothing returns false.
			string sql="update Customer set USEPEOPLE='"+SqlText(USEPEOPLE)+"',PHONETYPE='"+SqlText(PHONETYPE)+"',PHONETEL='"+SqlText(PHONETEL)+"'  where GUID='"+SqlText(GUID)+"'  and name='"+SqlText(name)+"' ";
			if(stock.ExecuteSql(sql)>0)
				return true;
			else
				return false;
		}
		#endregion
		#region 获取当前虚拟机的所有信息
		/// <summary>
		/// 获取当前虚拟机的所有信息
		/// </summary>
		/// <param name="stock"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public DataTable GetData(DbHelperSQL stock,string name)
		{
			DataTable dt=new DataTable();
			// Returns every Customer column for rows whose name column equals the given value, or
			// an empty table when none match.
			string sql="select * from Customer where name='"+SqlText(name)+"'";
			dt=stock.Querytest(sql).Tables[0];
			return dt;
		}
		#endregion
		#region 获取管理器是否已经注册

		/// <summary>
		/// 获取管理器是否已经注册
		/// </summary>
		/// <param name="stock"></param>
		/// <returns></returns>
		public bool GetRegisterr(DbHelperSQL stock)
		{
			string value="1";
			// The T-SQL IF yields the text '0' when T_Pcmac is empty and '1' otherwise. Only the
			// exact text "0" counts as unregistered, so any other value from sqltonametext is read
			// as registered.
			string sql="If((select count(*) from T_Pcmac)=0)select '0' else select '1'";
			value=stock.sqltonametext(sql,0);
			if(value=="0")
				return false;
			else
				return true;
		}
		#endregion
		#region 获取用户禁用的虚拟机 
		/// <summary>
		/// 获取用户禁用的虚拟机
		/// </summary>
		/// <param name="stock"></param>
		/// <param name="imie"></param>
		/// <param name="name"></param>
		/// <param name="type"></param>
		/// <param name="tel"></param>
		/// <returns></returns>
		public DataTable GetisstopUserRegister(DbHelperSQL stock,string imie,string name,string type,string tel,string virtualname)
		{
			// Each optional filter ends in "and" so the fixed ISSTOP clause completes the WHERE,
			// and arguments that are blank after trimming add nothing. Example: name "ab" with the
			// others blank gives "where  VIRTUALNAME like '%ab%' and ISSTOP='-1' and name='…'". A
			// null filter argument throws on Trim.
			string wherestr="";
			if(name.Trim()!="")
				wherestr=wherestr+" VIRTUALNAME like '%"+SqlText(name.Trim())+"%' and";
			if(type.Trim()!="")
				wherestr=wherestr+" PHONETYPE like '%"+SqlText(type.Trim())+"%' and";
			if(tel.Trim()!="")
				wherestr=wherestr+" PHONETEL like '%"+SqlText(tel.Trim())+"%' and";
			if(imie.Trim()!="")
				wherestr=wherestr+" EQUIPID like '%"+SqlText(imie.Trim())+"%' and";
		// Here the argument virtualname matches the name column, while the argument name matched
		// VIRTUALNAME above. Only rows with ISSTOP '-1' are returned, newest pk_id first.
		string sql="select * from Customer where "+wherestr+" ISSTOP='-1' and name='"+SqlText(virtualname)+"' order by pk_id desc";
		DataTable dt=stock.Query(sql).Tables[0];
		return dt;
		}

		#endregion
		#region 将当前虚拟机信息复制到禁用表
		/// <summary>
		///将当前虚拟机信息复制到禁用表
		/// </summary>
		/// <param name="stock"></param>
		/// <param name="imie"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool UpdateOne(DbHelperSQL stock,string imie,string name)
		{
			bool value=false;
			// Copies every matching Customer row, ISSTOP included, into Customerstop and leaves
			// the source rows in place.
			string sql="INSERT INTO Customerstop (VIRTUALNAME,ADDTIME,GUID,LOGINID,LOGINNAME,USEPEOPLE,EQUIPID,PHONETYPE,PHONETEL,RESERVE,ISSTOP) SELECT VIRTUALNAME,ADDTIME,GUID,LOGINID,LOGINNAME,USEPEOPLE,EQUIPID,PHONETYPE,PHONETEL,RESERVE,ISSTOP FROM Customer where EQUIPID='"+SqlText(imie)+"' and name='"+SqlText(name)+"'";
			int intvalue=stock.ExecuteSql(sql);
			// Only a negative count is a failure, so copying zero rows still returns true.
			if(intvalue<0)
				value=false;
			else
				value=true;
			return value;
		}

		#endregion
		#region 更新虚拟机的价格信息到数据库中
		/// <summary>
		/// 更新虚拟机的价格信息到数据库中
		/// </summary>
		/// <param name="stock"></param>
		/// <param name="Guid"></param>
		/// <param name="upid"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool UpdateUserUpID(DbHelperSQL stock,string Guid,string upid,string name)
		{
			// As in UpdateOne, only a negative ExecuteSql count returns false, so a GUID that
			// matches no row still reports true.
			string sql="update Customer set RESERVE='"+SqlText(upid)+"' where GUID='"+SqlText(Guid)+"' and name='"+SqlText(name)+"' ";
			if(stock.ExecuteSql(sql)<0)
				return false;
			else
				return true;
		}
		#endregion
		#region 获取当前虚拟机的所有信息
		/// <summary>
		/// 获取当前虚拟机的所有信息
		/// </summary>
		/// <param name="stock"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public DataTable GetDataa(DbHelperSQL stock,string name)
		{
			DataTable dt=new DataTable();
			// Runs the same query as GetData.
			string sql="select * from Customer where name='"+SqlText(name)+"'";
			dt=stock.Querytest(sql).Tables[0];
			return dt;
		}
		#endregion
		#region  获取注册的个数
		/// <summary>
		/// 获取注册的个数
		/// </summary>
		/// <param name="stock"></param>
		/// <returns></returns>
		public string GetZhuceCount(DbHelperSQL stock,string name)
		{
			string value="";
			string sql="select ENTNUM from Project where PROJECTNAME='"+SqlText(name)+"'";
			// Rows[0] throws IndexOutOfRangeException when no Project row has this PROJECTNAME, so
			// callers get an exception rather than an empty string.
			value=stock.Query(sql).Tables[0].Rows[0][0].ToString();
			return value;
		}
		#endregion
		#region 生成随机的Guid
		/// <summary>
		/// 生成随机的Guid
		/// </summary>
		/// <returns></returns>
		private string getGUID()
		{
		  // Multiplies (byte + 1) over the 16 bytes of a fresh Guid, so each factor is 1 to 256,
		  // and in C#'s default unchecked context the long product wraps on overflow. Subtracting
		  // the current Ticks and formatting with "x" gives lowercase hex, and a negative
		  // difference prints as its 64-bit two's complement, 16 digits long.
		  long i = 1;
		  foreach (byte b in Guid.NewGuid().ToByteArray())
			i *= ((int) b + 1);
		  return string.Format("{0:x}", i - DateTime.Now.Ticks);
		}
		#endregion
		#region 获取使用期限
		/// <summary>
		/// 获取使用期限
		/// </summary>
		/// <param name="stock"></param>
		/// <returns></returns>
		public string GetShiyong(DbHelperSQL stock,string name)
		{
			string value="";
			string sql="select EXPIREDATE from Project where PROJECTNAME='"+SqlText(name)+"'";
			DataTable dt=stock.Querytest(sql).Tables[0];
			// Returns "" when the project has no row, and Register relies on that value failing
			// DateTime.Parse.
			if(dt.Rows.Count>0)
				value=dt.Rows[0][0].ToString();
			return value;
		}
		#endregion

		#region 获取用户系统时间戳和使用时间
		/// <summary>
		/// 获取用户系统时间戳和使用时间
		/// </summary>
		/// <param name="stock"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public DataTable GetUserLife(DbHelperSQL stock,string name)
		{
			// Unlike GetIfRegister, this returns the whole result table for the project rather
			// than a trimmed first value.
			string sql="select LIFETIME  from lifetime where PROJECTNAME='"+SqlText(name)+"'";
			DataTable dt=stock.Querytest(sql).Tables[0];
			return dt;
		}
		#endregion

		#region 公用登录方法
		/// <summary>
		/// 公用登录方法
		/// </summary>
		/// <param name="stock"></param>
		/// <param name="IfUpdate"></param>
		/// <param name="Phonenum"></param>
		/// <param name="PhoneType"></param>
		/// <param name="PhoneTel"></param>
		/// <param name="logihnid"></param>
		/// <param name="loginname"></param>
		/// <param name="UsePeople"></param>
		/// <param name="virtualname"></param>
		/// <returns></returns>
		public string Register(DbHelperSQL stock, string IfUpdate, string Phonenum, string PhoneType, string PhoneTel, string logihnid, string loginname, string UsePeople,string virtualname)
		{
			// Possible results: "1" for a bound device that passes iflizhi, "禁用" after a new or
			// existing binding, the expiry text, the fixed contact text, "" when seats are full
			// and the phone is unbound, or stored text and exception messages when parsing or
			// queries fail.
			string value = "";
			try
			{
				string shiyongdatetime = "";
				string ifregister = "";
				string zhuceguid = "";
				// The early exit needs both checks: ifbangg finds an active (ISSTOP '-1') Customer
				// row for this equipment id and project, and iflizhi then sees the count text
				// equal to "-1".
				if (ifbangg(stock, IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel, virtualname))
				{
					if (iflizhi(stock, Phonenum, virtualname))
					{
						value = "1";
						return value;
					}
				}
				// When T_Pcmac is empty, ifregister, shiyongdatetime and zhuceguid stay "", which
				// sends control into the trial branch below.
				if (GetRegister(stock))//如果管理器已经被注册
				{
					//获取到当前虚拟机的禁用状态
					GetIfISSTOP(stock, virtualname);
					//获取当前注册的使用时间
					ifregister = GetIfRegister(stock, virtualname);


					//获取使用的期限
					shiyongdatetime = GetShiyong(stock, virtualname);
					//获取到数据库中所有的值

					DataTable dt = GetData(stock, virtualname);
					if (dt.Rows.Count > 0)
					{
						dt.Rows[0]["ENTNUM"].ToString();
						// zhuceguid takes PACKAGEPRICE from the first Customer row for the project
						// and is later parsed as the package seat count.
						zhuceguid = dt.Rows[0]["PACKAGEPRICE"].ToString();
					}
				}
				// An empty LIFETIME (no row, a blank value, or an empty T_Pcmac) selects this
				// trial branch. Otherwise ifregister holds an end date for the licensed branch.
				if (ifregister == "")
				{
					TimeSpan dayy;
					try
					{
						// A non-date EXPIREDATE, including "" when no project row exists, makes
						// Register return that text unchanged.
						dayy = DateTime.Now - DateTime.Parse(shiyongdatetime.ToString());
					}
					catch
					{
						value = shiyongdatetime.ToString();
						return value;
					}
					//获取数据库时间戳(第三种方法)
					string sql = "select LIFETIME  from lifetime";
					// Reads the first LIFETIME of the whole lifetime table, not filtered by
					// project, and expects hex text that MD5Encrypt produced with the same key. If
					// the table is empty, Rows[0] throws again inside the catch and the outer
					// handler returns that exception message.
					DataTable dt = stock.Query(sql).Tables[0];
					TimeSpan daytime;
					try
					{
						daytime = DateTime.Now - DateTime.Parse(MD5Decrypt(dt.Rows[0][0].ToString(), "YOUR_KEY"));
					}
					catch
					{
						value = dt.Rows[0][0].ToString();
						return value;
					}
					// Both ages are truncated to whole days, and both must exceed 15. Example:
					// EXPIREDATE 20 days ago and a decrypted LIFETIME 16 days ago give 20 and 16,
					// so the period is over. If either is 15 or less, the device is bound instead.
					if ((int)dayy.TotalDays > 15 && (int)daytime.TotalDays > 15)
						value = "当前管理平台使用周期已经过期";
					else
					{
						// ifbang counts rows regardless of ISSTOP, and with IfUpdate "-1" it also
						// rewrites an existing row's login and phone fields. A new row with a
						// fresh getGUID value is inserted only when no row exists, and its ISSTOP
						// is left to the table default.
						if (!ifbang(stock, IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel, virtualname))//查看你是不是绑定了 如果没有绑定
						{
							string Guid = getGUID();
							if (InsertUser(stock, Guid, logihnid, loginname, Phonenum, PhoneType, PhoneTel, "", UsePeople, virtualname))
								value = "禁用";
							else
								value = "管理设备注册失败";
						}
						else
							value = "禁用";
					}

					return value;

				}
				else
				{
					#region 管理器没有禁用
					//获取当前过期时间和使用
					//获取当前天数
					DateTime date = DateTime.Now;
					//去掉时分秒
					DateTime time = DateTime.Parse(date.ToString("yyyy-MM-dd"));
					//判断当前的时间是否已经超过了管理器的时间
					if (DateTime.Compare(time, DateTime.Parse(ifregister)) > 0)
					{
						// Reached when today's date, with the time part removed, is later than the
						// LIFETIME date. A LIFETIME that DateTime.Parse rejects throws, and the
						// outer catch returns its message.
						value = "当前管理平台使用周期已经过期";
					}
					else//如果还没有过期判断管理器的人数是否已经达到上限
					{
						// int.Parse throws on "" (no Customer row for the project) or on
						// non-numeric text, which ends in the outer catch. num1 is the package
						// seat count and num2 the project's ENTNUM.
						int num1 = int.Parse(zhuceguid);
						int num2 = int.Parse(GetZhuceCount(stock, virtualname));
						// With more seats than ENTNUM the result is "禁用" either way. For a bound
						// phone, ifbang still runs first and, with IfUpdate "-1", updates that
						// row's login and phone fields.
						if (num1 > num2)//如果人数没有到上限
						{
							//判断当前的手机号码是否被注册过
							if (ifbangding(stock, Phonenum, virtualname))//如果被注册过了修改当前的用户信息
							{
								if (ifbang(stock, IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel, virtualname))
								{

								}
								else
								{
								}
								value = "禁用";
							}
							else//如果没有被注册过重新生成个guid然后启用
							{
								value = "禁用";
							}
						}
						else if (num1 == num2)//人数全满了
						{
							// With the counts equal, only an already bound phone gets "禁用". An
							// unbound phone leaves value as "".
							if (ifbangding(stock, Phonenum, virtualname))//判断当前的手机是不是被注册过被注册过
								value = "禁用";
						}
						else
						{
							// Reached only when ENTNUM exceeds the package seat count.
							value = "示例管理后台系统开始破解,请联系示例科技有限公司经理王明";
						}
					}
					return value;
					#endregion
				}
			}
			catch (Exception ex)
			{
				// Any exception from the queries or parsing becomes the returned status string
				// through its Message.
				value=ex.Message;
			}
 
			return value;
		
		}
		

		#endregion
		#region 插入一条信息到第一张表
		/// <summary>
		/// 插入一条信息到第一张表
		/// </summary>
		/// <param name="stock"></param>
		/// <param name="Guid"></param>
		/// <param name="Loginid"></param>
		/// <param name="UserName"></param>
		/// <param name="Imie"></param>
		/// <param name="PhoneType"></param>
		/// <param name="PhoneTel"></param>
		/// <param name="isstop"></param>
		/// <param name="UsePeople"></param>
		/// <param name="virtualname"></param>
		/// <returns></returns>
		public bool InsertUser(DbHelperSQL stock,string Guid,string Loginid,string UserName,string Imie,string PhoneType,string PhoneTel,string isstop,string UsePeople,string virtualname)
		{
			string sql="";
				// A blank or whitespace isstop leaves ISSTOP out of the column list so the table's
				// default applies; otherwise the given text is stored. ADDTIME is local time as
				// "yyyy-MM-dd HH:mm:ss", and RESERVE always starts as '-1'.
				if (isstop.Trim()=="")
				{
				sql="INSERT INTO Customer (VIRTUALNAME,ADDTIME,GUID,LOGINID,LOGINNAME,EQUIPID,PHONETYPE,PHONETEL,USEPEOPLE,RESERVE) VALUES ('"+SqlText(virtualname)+"',"
					+"'"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"','"+SqlText(Guid)+"','"+SqlText(Loginid)+"','"+SqlText(UserName)+"','"+SqlText(Imie)+"',"
					+"'"+SqlText(PhoneType)+"','"+SqlText(PhoneTel)+"','"+SqlText(UsePeople)+"','-1')";
				}
				else
				{
				sql="INSERT INTO Customer (VIRTUALNAME,ADDTIME,GUID,LOGINID,LOGINNAME,EQUIPID,PHONETYPE,PHONETEL,ISSTOP,USEPEOPLE,RESERVE) VALUES ('"+SqlText(virtualname)+"',"
					+"'"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"','"+SqlText(Guid)+"','"+SqlText(Loginid)+"','"+SqlText(UserName)+"','"+SqlText(Imie)+"',"
					+"'"+SqlText(PhoneType)+"','"+SqlText(PhoneTel)+"','"+SqlText(isstop)+"','"+SqlText(UsePeople)+"','-1')";
				}
				// Returns true only when ExecuteSql reports at least one inserted row.
				if(stock.ExecuteSql(sql)>0)
					return true;
				else
					return false;
		}
		#endregion
		#region 根据imie和name获取是否已经被绑定了
		/// <summary>
		/// 根据imie和name获取是否已经被绑定了
		/// </summary>
		/// <param name="stock"></param>
		/// <param name="imie"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public DataTable Getifbang(DbHelperSQL stock,string imie,string name)
		{
			// Returns active bindings only: rows with ISSTOP '-1' for this equipment id and name.
			string sql="select * from Customer where EQUIPID='"+SqlText(imie)+"' and name='"+SqlText(name)+"' and ISSTOP='-1'";
			DataTable dt=stock.Query(sql).Tables[0];
			return dt;
		}
		#endregion
		#region 在注册平台修改虚拟机中的数据
		/// <summary>
		/// 在注册平台修改虚拟机中的数据
		/// </summary>
		/// <param name="stock"></param>
		/// <param name="imie"></param>
		/// <returns></returns>
		public bool update(DbHelperSQL stock,string imie,string guid,string loginid,string name)
		{
			bool value=false;
			// Only active rows (ISSTOP '-1') for this login and project get the new equipment id
			// and GUID. The method returns true only when at least one row changed.
			string sql="update Customer set EQUIPID='"+SqlText(imie)+"',GUID='"+SqlText(guid)+"' where LOGINID='"+SqlText(loginid)+"' and name='"+SqlText(name)+"' and ISSTOP='-1'";
			int intcount=stock.ExecuteSql(sql);
			if(intcount>0)
				value=true;
			return value;
		}

		#endregion
		#region 绑定注册码
		/// <summary>
		/// 绑定注册码
		/// </summary>
		/// <param name="stock"></param>
		/// <param name="imie"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool ifbangding(DbHelperSQL stock,string imie,string name)
		{
			bool value=false;
			// count(*) always yields one row, so the Rows.Count test guards only an empty result.
			// The method returns true when at least one active row has this equipment id.
			string sql="select count(*) from Customer where EQUIPID='"+SqlText(imie)+"' and name='"+SqlText(name)+"' and ISSTOP='-1'";
			DataTable dt=stock.Query(sql).Tables[0];
			if(dt.Rows.Count>0)
			{
				if(int.Parse(dt.Rows[0][0].ToString())>0)
					value=true;
			}
			return value;
		}
		#endregion
		#region 唯一性检查手机imie存在的时候修改信息否则增加一条信息
		/// <summary>
		/// 唯一性检查手机imie存在的时候修改信息否则增加一条信息
		/// </summary>
		/// <param name="stock"></param>
		/// <param name="imie"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool ifbang(DbHelperSQL stock,string IfUpdate,string imie,string Loginid,string UserName,string UsePeople,string PhoneType,string PhoneTel,string name)
		{
			bool value=false;
			// Unlike ifbangding, this count ignores ISSTOP, so rows with any ISSTOP value count as
			// bound.
			string sql="select count(*) from Customer where EQUIPID='"+SqlText(imie)+"' and name='"+SqlText(name)+"'";
			DataTable dt=stock.Query(sql).Tables[0];
			if(dt.Rows.Count>0)
			{
				if(int.Parse(dt.Rows[0][0].ToString())>0)
				{
					// Only IfUpdate "-1" rewrites the stored login, user and phone fields; any
					// other value reports the existing binding without writing. The update counts
					// as success for any non-negative ExecuteSql result.
					if(IfUpdate=="-1")
					{
						sql="update Customer set "
							+"LOGINID='"+SqlText(Loginid)+"'"
							+",LOGINNAME='"+SqlText(UserName)+"'"
							+",USEPEOPLE='"+SqlText(UsePeople)+"'"
							+",PHONETYPE='"+SqlText(PhoneType)+"'"
							+",PHONETEL='"+SqlText(PhoneTel)+"'"
							+" where EQUIPID='"+SqlText(imie)+"' and name='"+SqlText(name)+"'";
						int intvalue=stock.ExecuteSql(sql);
						if(intvalue>=0)
							value=true;
					}
					else
						value=true;
				}

			}
			return value;
		}
		#endregion
		#region 加载解密用加密算法
		/// <summary>
		/// 加载解密用加密算法
		/// </summary>
		/// <param name="CDKEY"></param>
		/// <param name="sKey"></param>
		/// <returns></returns>
		public string MD5Encrypt(string CDKEY,string sKey)
		{
			// This is DES in the provider's default CBC mode with PKCS7 padding. Key and IV are
			// both the ASCII bytes of sKey, so sKey must encode to exactly 8 bytes or the setters
			// throw. Example: a 5-byte input pads to one 8-byte block and returns as 16 uppercase
			// hex characters.
			DESCryptoServiceProvider csp=new DESCryptoServiceProvider();
			// Encoding.Default depends on the platform, and MD5Decrypt decodes with the same
			// encoding, so text round-trips only where both calls share it.
			byte[] byStr = System.Text.Encoding.Default.GetBytes(CDKEY);  
			//建立加密对象的密钥和偏移量，此值重要，不能修改 
			csp.Key=System.Text.Encoding.ASCII.GetBytes(sKey);
			csp.IV=System.Text.Encoding.ASCII.GetBytes(sKey);

			//创建打开密文加密流对象 
			System.IO.MemoryStream ms = new System.IO.MemoryStream(); 
			CryptoStream cst = new CryptoStream(ms,csp.CreateEncryptor(),CryptoStreamMode.Write); 
			//把字符串放进密文加密流中 
			cst.Write(byStr,0,byStr.Length); 
			//将缓冲区中剩余的全部写入并清除缓冲区
			cst.FlushFinalBlock();
			//创建string对象StrRet存放密文字符串 
			StringBuilder sbStrRet = new StringBuilder(); 
			//循环将ms流中的值表换成十六进制加入StrRet中 
			foreach (Byte iByte in ms.ToArray()) 
			{ 
				sbStrRet.AppendFormat("{0:X2}",iByte); 
			} 
			sbStrRet.ToString(); 
			return sbStrRet.ToString(); 
		}
		#endregion
      #region 获取pc的mac地址
		/// <summary>
		/// 通过注册表获取mac地址
		/// </summary>
		/// <returns></returns>
		public string GetPCMACaddress(string name)
		{
			 
			// The identifier is the HKCU "hid" value under Software\VELDALIO\<name>, followed by
			// the MAC of each Ethernet or Wi-Fi adapter whose driver description contains "PPP".
			// Errors are swallowed, and whatever was collected so far is returned, possibly "".
			string address="";
			try
			{
				string subKey = "Software\\VELDALIO\\" + name;
				// CreateSubKey opens the key and creates it if it is missing, so the first call
				// for a name adds an empty key under HKCU.
				Microsoft.Win32.RegistryKey theSubKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(subKey);
				if (theSubKey != null)
				{
					object thisobj = theSubKey.GetValue("hid");
					if (thisobj == null)
						address = address ?? "";
					else
					{
						if (thisobj.ToString() != "")
							address += thisobj.ToString();
					}
				}
				string subPlicKey = @"SYSTEM\CurrentControlSet\Control\Class\";
				string strdkmac = string.Empty;
				try
				{
					NetworkInterface[] network = NetworkInterface.GetAllNetworkInterfaces();
					foreach (var adater in network)
					{
						if (adater.NetworkInterfaceType != NetworkInterfaceType.Ethernet && adater.NetworkInterfaceType != NetworkInterfaceType.Wireless80211)
							continue;
						// Adapters with no physical address are skipped before the registry
						// lookup.
						if (adater.GetPhysicalAddress().ToString().Length == 0)
							continue;
						{
							// Looks under the network class key at subkey Id\0000; an adapter with
							// no such key adds nothing.
							string eyefilPath = subPlicKey + adater.Id + "\\0000";
							Microsoft.Win32.RegistryKey netWorkKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(eyefilPath, false);
							if (netWorkKey != null)
							{
								string _ProductName = netWorkKey.GetValue("DriverDesc", "").ToString();//获取未繁杂网卡信息
								int _retInt = Convert.ToInt32(netWorkKey.GetValue("DeviceReset", 0));
								// Only descriptions longer than 3 characters that contain "PPP"
								// qualify, and each qualifying adapter's address text is appended
								// in enumeration order.
								if (_ProductName.Length > 3 && _ProductName.IndexOf("PPP") >= 0)
									strdkmac += adater.GetPhysicalAddress().ToString();
							}
						}
					}
				}
				catch (Exception)
				{
				}
				// Removes any colons from the collected adapter text before it is appended after
				// the registry value.
				address += strdkmac.Replace(":", "");
			}
			catch
			{ }
			return address;
		}
		#endregion 
		#region 加载解密用解密算法
		/// <summary>
		/// 加载解密用解密算法
		/// </summary>
		/// <param name="CDKEY"></param>
		/// <param name="sKey"></param>
		/// <returns></returns>
		public string MD5Decrypt(string CDKEY,string sKey)
		{
			DESCryptoServiceProvider DES=new DESCryptoServiceProvider();
			//十六进制字符串转换为byte数组
			byte[] byEnc = new byte[CDKEY.Length/2];
			for (int x=0;x<CDKEY.Length/2;x++)
			{
				int i = (Convert.ToInt32(CDKEY.Substring(x * 2, 2), 16));
				byEnc[x] = (byte)i;
			}
			//定义密钥和向量
			DES.Key=System.Text.Encoding.ASCII.GetBytes(sKey);
			DES.IV=System.Text.Encoding.ASCII.GetBytes(sKey);

			MemoryStream msS = new System.IO.MemoryStream();
			CryptoStream cst=new CryptoStream(msS,DES.CreateDecryptor(),CryptoStreamMode.Write);

			cst.Write(byEnc,0,byEnc.Length);
			// FlushFinalBlock strips the padding and throws CryptographicException when the key is
			// wrong or the data is not a whole number of 8-byte blocks. Register catches this and
			// returns the stored text instead.
			cst.FlushFinalBlock();
			StringBuilder sbStrReT=new StringBuilder();

			//创建字符串
			return System.Text.Encoding.Default.GetString(msS.ToArray());
		}
		#endregion
		#region 获取当前虚拟机是否被临时禁用了
		/// <summary>
		///获取当前虚拟机是否被临时禁用了
		/// </summary>
		/// <param name="stock"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public string GetIfISSTOP(DbHelperSQL stock,string name)
		{
			string value="";
			// Returns the trimmed ISSTOP of the newest row by PK_ID for this project, or "" when
			// there is none.
			string sql="select ISSTOP  from Customer where  name='"+SqlText(name)+"' order by PK_ID desc";   
			DataTable dt=stock.Querytest(sql).Tables[0];
			if(dt.Rows.Count>0)
				value=dt.Rows[0][0].ToString().Trim(); 
			return value;
		}

		#endregion
		#region 获取当前注册的使用时间
		/// <summary>
		///获取当前注册的使用时间
		/// </summary>
		/// <param name="stock"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public string GetIfRegister(DbHelperSQL stock,string name)
		{
			string value="";
			// Returns the project's first LIFETIME trimmed, or "". Register treats "" as the trial
			// case and any other text as an end date.
			string sql="select LIFETIME  from lifetime where PROJECTNAME='"+SqlText(name)+"'";
			DataTable dt=stock.Querytest(sql).Tables[0];
			if(dt.Rows.Count>0)
				value=dt.Rows[0][0].ToString().Trim(); 
			return value;
		}
		#endregion
		#region 获取管理器是否已经注册

		/// <summary>
		/// 获取管理器是否已经注册
		/// </summary>
		/// <param name="stock"></param>
		/// <returns></returns>
		public bool GetRegister(DbHelperSQL stock)
		{
			string value="1";
			string sql="If((select count(*) from T_Pcmac)=0)select '0' else select '1'";
			// Performs the same T_Pcmac check as GetRegisterr: only the text "0" means
			// unregistered.
			value=stock.sqltonametext(sql,0);
			if(value=="0")
				return false;
			else
				return true;
		}
		#endregion
		#region 绑定注册码
		/// <summary>
		/// 绑定注册码
		/// </summary>
		/// <param name="stock"></param>
		/// <param name="imie"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool ifbangg(DbHelperSQL stock,string IfUpdate,string imie,string Loginid,string UserName,string UsePeople,string PhoneType,string PhoneTel,string name)
		{
			bool value=false;
			// count(VIRTUALNAME) skips rows whose VIRTUALNAME is NULL; otherwise this matches the
			// active-row count in ifbangding.
			string sql="select count(VIRTUALNAME) from Customer where EQUIPID='"+SqlText(imie)+"' and name='"+SqlText(name)+"' and isstop='-1'";
			DataTable dt=stock.Query(sql).Tables[0];
			if(dt.Rows.Count>0)
			{
				if(int.Parse(dt.Rows[0][0].ToString())>0)
					value=true;
			}
			return value;
		}
		#endregion
		#region 绑定注册码
		/// <summary>
		/// 绑定注册码
		/// </summary>
		/// <param name="stock"></param>
		/// <param name="Phonenum"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool iflizhi(DbHelperSQL stock,string Phonenum,string name)
		{
			bool value=false;
			// Uses the same active-row count as ifbangding, but returns true only when the count's
			// text is exactly "-1", not when it is greater than zero.
			string sql="select count(*) from Customer where EQUIPID='"+SqlText(Phonenum)+"' and name='"+SqlText(name)+"' and isstop='-1'";
			DataTable dt=stock.Query(sql).Tables[0];
			if(dt.Rows.Count>0)
			{
				if(dt.Rows[0][0].ToString()=="-1")
					value=true;
			}
			return value;
		}
		#endregion
		#region 转义SQL字符串
		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		private static string SqlText(string text)
		{
			// Doubles each single quote, the escape for a quote inside a T-SQL string literal; for
			// example "O'Neil" becomes "O''Neil". A null result concatenates as an empty string,
			// giving ''.
			if(text==null)
				return null;
			return text.Replace("'","''");
		}
		#endregion
	}
}
