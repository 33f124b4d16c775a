/*
 * Builds one large SQL Server query for a customer-detail report and runs it through the
 * DbHelperSQL passed in. Only the listed T+ edition names produce a query: the switch assembles
 * the text in a StringBuilder. The optional filter arguments first become SQL fragments:
 * salesperson (PNum), follower (BNum), the stock-clerk slot (ENum) and the comma-separated
 * STypeID_ list. These fragments are spliced into the SELECT, JOIN and WHERE text, and the
 * finished string goes to stock.sql_table. SqlText escapes the quoted literals, while KTypeID_,
 * PTypeID_, ETypeID, BTypeID_, UserId and EditionName are inserted as given.
 */
using AndroidSevice.Common;
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL
{
   public partial class GetSaleDetailReport
   {
		//销售明细报表获取
		public DataTable GetFZlxList(string EditionName, DbHelperSQL stock , string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string UserId, string PNum, string BNum, string ENum)
		{
			// Table is handed to sql_table together with the query text, and whatever sql_table
			// returns is what the method returns.
			DataTable Table = new DataTable();
			StringBuilder sb = new StringBuilder();
			// MYST holds the salesperson filter, which is appended to the WHERE clause near the
			// end. It stays empty or a single space when PNum is empty.
			string MYST = "";
			// Only the listed edition names build a query. For any other name sb stays empty, and
			// an empty string is still passed to sql_table below.
			switch (EditionName)
			{
				case "T+业务":
				case "T+专家":
				case "T+管理":
				case "T+财务":
				case "T+物流":
				case "T+分销专家":
				case "T+智慧门店":
				case "T+分销管理":
				case "T+业务管理":
				case "T+进销存专家":
				case "T+进销存管理":
					string uids1;
					// ENum is cleared for every listed edition, so the ENum checks below take
					// their empty branch and the 入库员 column comes out as ''.
					ENum = "";
					if (PNum == "")
					{
						uids1 = " a1.UserID ";
						MYST = " ";
					}
					else
					{
						uids1 = "isnull(so.UserID,0) ";
						// A non-empty PNum restricts rows to so.UserID 0 or the ids in the list
						// that Utils.NumberList builds from UserId. isnull maps an unmatched join
						// row to 0, so such rows are kept.
						MYST = " and isnull(so.UserID,0) in (0, " + Utils.NumberList(UserId) + ") ";
					}
					string disuids;
					string disuid;
					// BNum plays the same role for the follower filter, which works on alias so1
					// (the first 橱师 row per user, see the so1 join).
					if (BNum == "")
					{
						disuids = " a1.UserID ";
						disuid = "";
					}
					else
					{
						disuids = " isnull(so1.UserID,0) ";
						disuid = " and isnull(so1.UserID,0) in (0, " + Utils.NumberList(UserId) + " ) ";
					}
					string cnst1;
					string cnst;
					// Because ENum was emptied above, this branch is the one taken, leaving cnst
					// empty, so no extra condition reaches the WHERE clause.
					if (ENum == "")
					{
						cnst1 = " 0=0 and ISNULL(a1.degree, '') = '' and ISNULL(a1.IsOut, '') = '' and isnull(t.TreeCode,'') like 'N.JCSJ.BM%'";
						cnst = "";
					}
					else
					{
						cnst1 = "  isnull(so2.UserID,'') in (0, " + UserId + " ) ";
						cnst = " and " + cnst1;
					}
					string usingexp = "";
					// A null STypeID_ throws a NullReferenceException here before any SQL is
					// built.
					if (STypeID_.ToString().Trim() == "")
					{
						usingexp = usingexp + " (0 = 0 or ISNULL(b.SendCarriageFlag, '0') "+ STypeID_ + ") ";
					}
					else
					{
                        char [] ch = new char[1];
                        ch[0]=',';
						// The list is split on commas only, with no trimming. "A, B" yields "A"
						// and " B", and the second value is compared with its leading space.
						string[] jj = STypeID_.Split(ch);
						if (jj.Length == 1)
						{
							// With a single value the group reads (0 = 0 or ... = 'A'), so the 0 =
							// 0 term makes it true for every row.
							usingexp = " (0 = 0 or ISNULL(b.SendCarriageFlag, '0') = '"+ SqlText(STypeID_) + "') ";
						}
						else
						{
							// Several values become one OR group that starts with 0=1, so only the
							// equality terms decide. "A,B,C" gives ( 0=1 or flag='A' or flag='B'
							// or flag='C' ). A trailing comma as in "A," adds a final comparison
							// with ''.
							for (int ls = 0; ls < jj.Length; ls++)
							{
								if (ls == 0)
								{
									usingexp = usingexp + " ( 0=1 or ISNULL(b.SendCarriageFlag, '0') = '"+ SqlText(jj[ls]) +"' ";
								}
								else if (ls == jj.Length - 1)
								{
									usingexp = usingexp + " or ISNULL(b.SendCarriageFlag, '0') = '"+ SqlText(jj[ls]) +"' ) ";
								}
								else
								{
									usingexp = usingexp + " or ISNULL(b.SendCarriageFlag, '0') = '"+ SqlText(jj[ls]) +"' ";
								}
							}
						}
					}

					// The AS aliases name the result columns. Every non-aggregated column added
					// here must also be added to the GROUP BY list at the end of the query.
					sb.Append("\t\t\t\tselect a2.UserID,a6.SortID,isnull(t5.NTypeName, '') AS 所属行业,\r\n");
					// The empty check runs in SQL against the quoted PNum text, so the 销售员 column
					// is blank whenever no salesperson filter was given; the next line does the
					// same for BNum.
					sb.Append("\t\t\t\tcase when  '"+ SqlText(PNum) +"' = '' then '' else CNN1 end AS 销售员,\r\n");
					sb.Append("\t\t\t\tcase when '"+ SqlText(BNum) +"' = '' then '' else CNN2 end AS 跟单员,\r\n");
					sb.Append("\t\t\t\tcase when '"+ ENum +"' = '' then '' else CNN3 end AS 入库员,\r\n");
					sb.Append("\t\t\t\tisnull(a4.TypeName, '') AS 客户类别, a6.FullName,convert(char(40),isnull(a8.FullName, '')) AS 简称,convert(char(40),isnull(t.treename, '')) AS 客户分类,\r\n");
					sb.Append("\t\t\t\tisnull(a7.NTypeName, '') AS 主菜系, isnull(a5.TypeName, '') AS 销售区域,   橱师,Mobile AS 手机,isnull(a6.Contact, '') AS 联系人, isnull(a6.Tel, '') AS 联系人电话,\r\n");
					sb.Append("\t\t\t\tisnull(a6.IDnum, '') AS 身份证号, isnull(a6.Duty, '') AS 职务, isnull(a6.DutyName, '') AS 小站职务, isnull(a6.Fax, '') AS 传真, isnull(a6.EMail, '') AS 邮箱,\r\n");
                    // The user referenced by Iscertification supplies its Code only when that user
                    // has IsUp = 0. Otherwise the column is NULL.
                    sb.Append("\t\t\t\tcase when exists(select 1 from t_s_Base_User where UserID = a2.Iscertification and IsUp = 0) then (select Code from t_s_Base_User where UserID = a2.Iscertification) else NULL end AS 认证等级,\r\n");
                    // For reviewer columns the rule is reversed. If the referenced user has IsUp =
                    // 1, the Code of the organization_CompanyID user is shown; otherwise the raw
                    // Iscertification value is returned.
                    sb.Append("\t\t\t\tcase when exists(select 1 from t_s_Base_User where UserID = a2.Iscertification and IsUp = 1) then (select Code from t_s_Base_User where UserID = a2.organization_CompanyID) else Iscertification end AS 认证审核人,\r\n");
                    sb.Append("\t\t\t\t罩面地区, 罩面颜色, isnull(a4.Content, '') AS 备注, ISNULL(a15.TypeName, '价格级别') AS 价格级别, 门店名称, ISNULL(a8.FirstBusiTime, '') AS 建档时间,会员名称,Isnull(a8.UnitCode,'') AS 统一社会信用代码,\r\n");
					// The REPLACE strips CR LF pairs so the delivery address comes back on a
					// single line.
					sb.Append("\t\t\t\tisnull(a13.TypeName, '运费方式') AS 运费方式, REPLACE(ISNULL(a13.Content, ''), CHAR(13) + CHAR(10), '') AS 收货地址, ISNULL(a13.FullName, '') AS 发货地址, ISNULL(a13.SPhone, '') AS 商家电话, Fhdh,运费承担方,溯源批次号, --add\r\n");
					sb.Append("\t\t\t\tisnull(a12.CityName, '') AS 单据城市, isnull(a9.Remark, '') AS 锁定备注,\r\n");
					sb.Append("\t\t\t\t(CASE WHEN isnull(CheckThrough,'') ='1' THEN '是' ELSE '' END) AS 是否通过线上加盟联盟活动,(CASE WHEN isnull(actInfo,'') ='1' THEN '是' ELSE '' END) AS 是否通过线上加盟联盟资质采集,(CASE WHEN isnull(ActivityInfo,'') ='1' THEN '是' ELSE '' END) AS 是否通过线上加盟联盟售后服务,\r\n");
					sb.Append("\t\t\t\tISNULL(a10.TypeName, '合作状态') AS 合作状态,注册时间,AllEmployeeNum AS 全店人数,使用人数,\r\n");
					// b5.idd is compared as text against '0', so any non-empty value sorting after
					// '0' marks the row 是.
					sb.Append("\t\t\t\tisnull(a11.TypeName, '卫浴类型') AS 卫浴类型名称,  smyy AS '商陌APP用户',  (CASE WHEN isnull(b5.idd,'') > '0' THEN '是' ELSE '' END) AS '是否小橱',douyin,wechatQRcode,b6.businessLicenseImg,brandImg,storeImg,b6.brandAuthImg,\r\n" +
                                            "case when exists(select 1 from t_s_Base_User where UserID = a2.TypeIscert2 and IsUp = 0) then (select Code from t_s_Base_User where UserID = a2.TypeIscert2) else NULL end AS 海产代表性企业,\r\n" +
                                            "case when exists(select 1 from t_s_Base_User where UserID = a2.IsCertProvince and IsUp = 0) then (select Code from t_s_Base_User where UserID = a2.IsCertProvince) else NULL end AS 省级代表性企业,\r\n" +
                                            "case when exists(select 1 from t_s_Base_User where UserID = a2.IsCertCity and IsUp = 0)then (select Code from t_s_Base_User where UserID = a2.IsCertCity) else NULL end AS 市级代表性企业,\r\n" +
                                            "case when exists(select 1 from t_s_Base_User where UserID = a2.Iscertification and IsUp = 0) then (select Code from t_s_Base_User where UserID = a2.Iscertification) else NULL end AS 企业信用等级认证,\r\n" +
                                            "case when exists(select 1 from t_s_Base_User where UserID = a2.IsCertProvince and IsUp = 1) then (select Code from t_s_Base_User where UserID = a2.organization_CompanyID) else IsCertProvince end AS 省级代表性企业审核人,\r\n" +
                                            "case when exists(select 1 from t_s_Base_User where UserID = a2.IsCertCity and IsUp = 1)then (select Code from t_s_Base_User where UserID = a2.organization_CompanyID) else IsCertCity end AS 市级代表性企业审核人,\r\n" +
                                            "case when exists(select 1 from t_s_Base_User where UserID = a2.Iscertification and IsUp = 1) then (select Code from t_s_Base_User where UserID = a2.organization_CompanyID) else Iscertification end AS 企业信用等级认证审核人\r\n" +
						"from (select a.UserID,a.DepartID,a.FullName,a.Moble as Mobile,a.Contact as Contact,a.CustomerType,a.OrgNameCircleID,a.OrgCertifDescr,a.Email as EMail,a.Phone as Tel,a.IDnum,a.Duty,a.DutyName,a.Fax as Fax,a.VillainDegree,a.IsOut,a.Iscertification,a.IscertificationActive,a.IsCertProvince,a.IsCertCity,a.TypeIscert2,a.AssistProvince,a.AssistCity,a.AssistDependence,a.IsinBdAssistActive from t_s_base_user a Where a.type=1) a1 \r\n");
					// a1 and a2 read the same type=1 user rows and join on UserID. The inner join
					// to a6 (t_Contact) then drops users with no contact row.
					sb.Append("\t\t\tinner join (select FullName,UserID,IsOut,NotChange,OutDate,DepartID,Mobile,AllEmployeeNum,Iscertification,IscertificationActive,IsCertProvince,IsCertCity,ContactUser,TypeYHGLUserID,SCUserID,SaleArea,Sale,CooperTypeID,FirstBusiTime,TypeID,IsCenter,UsedNum,VillainDegree,Duty,LockReason,JSCustomerType,DelFlag,TypeIscert2 from t_s_base_user Where type=1 ) a2 on a1.userid=a2.userid\r\n");
					sb.Append("\t\t\tinner join (select UserID,Code,CusRemark,fullname,SortID,'' AS 风格,'' AS 锁定备注,StoreName AS 门店名称,AssociatorName as 会员名称,BusinessScope,wechat, DepartmentID, ReserveUserID,\r\n");
					sb.Append("\t\t\t\tisnuLL(UserPeopleID, 0) AS UserPeopleID, isnuLL(TypeID, 0) AS TypeID, isnuLL(Sale, 0) AS Sale, isnuLL(ChannelID, 0) AS ChannelID,\r\n");
					sb.Append("\t\t\t\tisnuLL(Higher, 0) AS Higher, LastContactTime, isnuLL(PostCode, 0) AS PostCode, Lineage, Qq, isnuLL(AddressID, 0) AS AddressID, isnuLL(CountryID, 0) AS CountryID,\r\n");
					sb.Append("\t\t\t\tisnuLL(ProvinceID, 0) AS ProvinceID, isnuLL(CityID, 0) AS CityID, isnuLL(AreaID, 0) AS AreaID, Logo, isnuLL(CreditMoney, 0) AS CreditMoney,\r\n");
					sb.Append("\t\t\t\tisnuLL(SBrandID, 0) AS SBrandID, Tmp1, Tmp2, Tmp3, Tmp4, Tmp5,Username,douyin,wechatQRcode from t_Contact ) a6 on a1.userid=a6.userid\r\n");
					// Each t_sortrelation join picks one category group by ParentId. Being left
					// joins, they keep customers with no match and leave the name NULL, which the
					// isnull defaults above turn into text.
					sb.Append("\t\t\tleft join (select TypeId,TypeName from t_sortrelation Where ParentId = 67) a4 on a6.TypeId=a4.TypeId\r\n");
					sb.Append("\t\t\tleft join (select TypeId,TypeName from t_sortrelation Where ParentId = 6) a5 on a6.AreaID=a5.TypeId \r\n");
					sb.Append("\t\t\t LEFT JOIN (SELECT ContactID, MAX(CASE WHEN Tmp1 = '橱师' THEN  ContactUser ELSE NULL END) AS 橱师 \r\n");
					sb.Append("\t\t\t       from t_ContactAddtionalInfo Where  Tmp1 = '橱师'  and DelFlag = 0 GROUP BY ContactID) a6_2 ON a6.UserID = a6_2.ContactID \r\n");
					// FOR XML AUTO concatenates the distinct covering areas into one string. The
					// XML wrapper becomes commas, the commas become 、, and STUFF drops the leading
					// character. Areas A and B therefore end up as A、B.
					sb.Append("\t\t\tleft join (SELECT CC.ContactID,stuff(ltrim(replace(replace(replace(( select distinct coveringArea 'data()' from dbo.tb_WM_CoveringAreaSnapShot ss where  ss.contactid= CC.ContactID FOR XML AUTO), '<ss coveringArea=\"', ','), '\"/>', ''), ',', '、')),1,1,'') as 罩面地区\r\n");
					sb.Append("\t\t\tFROM dbo.tb_WM_CoveringAreaSnapShot cc group by contactid) test on test.contactid=a6.userid\r\n");
					sb.Append("\t\t\tleft join (SELECT CC.ContactID,stuff(ltrim(replace(replace(replace(( select distinct c.SKUColor + '、' from dbo.t_ContactAddtionalInfo ss \r\n");
					// Each color is emitted with a trailing 、. The REPLACE calls strip the XML
					// wrapper, and STUFF at position LEN removes the last character, so 红、蓝、
					// becomes 红、蓝.
					sb.Append("\t\t\tleft join dbo.tb_WM_SkuColorSnapShot c on c.id=ss.ContactUser where  ss.ContactID = CC.ContactID and ss.Tmp1 = '主营产品安排颜色' FOR XML AUTO), '<c SKUColor=\"', ''), '\" />', ''), ',', '')),len(ltrim(replace(replace(replace(( select distinct c.SKUColor + '、' from dbo.t_ContactAddtionalInfo ss left join dbo.tb_WM_SkuColorSnapShot c on c.id=ss.ContactUser where  ss.ContactID = CC.ContactID and ss.Tmp1 = '主营产品安排颜色' FOR XML AUTO), '<c SKUColor=\"', ''), '\" />', ''), ',', '')))),\r\n");
					sb.Append("\t\t\t'') as 罩面颜色 FROM dbo.tb_WM_CoveringAreaSnapShot cc group by contactid) test2 on test2.contactid=a6.userid\r\n");
					// MAX with GROUP BY collapses the 价格级别 extra-info rows to one price level code
					// per contact. That code is then looked up in a15.
					sb.Append("\t\t\tleft join (SELECT a6.UserID, MAX(CASE WHEN Tmp3 = '价格级别' THEN ContactUser ELSE NULL END) AS PriceLevCode\r\n");
					sb.Append("\t\t\tfrom dbo.t_Contact AS a6 LEFT OUTER JOIN dbo.t_ContactAddtionalInfo AS a1 ON a6.UserID = a1.ContactID\r\n");
					sb.Append("\t\t\tWHERE (1 = 1) AND (a1.DelFlag = 0) AND (a1.Tmp3 = N'价格级别') group by a6.UserID) a6_1 on a6.UserID=a6_1.UserID\r\n");
					sb.Append("\t\t\tleft join (select TypeId,TypeName from dbo.t_sortrelation WHERE ParentId = 11) a15 on a15.TypeId=a6_1.PriceLevCode\r\n");
					sb.Append("\t\tleft join(select t3.UserID,t4.TreePath,t4.TreeCode,t5.TypeName\r\n");
					// This union combines lock records with the latest report date of contacts in
					// LockStatus 3. The result is then limited to sort-tree paths under 1.20 and
					// supplies the treename column.
					sb.Append("from (select UserID,SortID  from (select UserID,LastReportDate,SortID from dbo.t_SortUserLock where scuserid = 0 and UserGradeState = 0 and UserGrade not in (7, 9)\r\n");
					sb.Append("union  select a.UserID,max(b.ReportDate),null from dbo.t_Contact a left join dbo.t_SalesSORecord b on a.UserID = b.ContactID where b.ReportDate IS not null and a.LockStatus = 3 group by a.userid ) as t1 group by userid ) t3\r\n");
					sb.Append("LEFT JOIN dbo.T_SortRelationTree t4 ON t3.SortID = t4.TypeId\r\n");
					sb.Append("left join dbo.t_SortRelation t5 on t3.SortID = t5.TypeId WHERE t4.TreePath like '1.20.%') t ON t.UserID=a6.UserID\r\n");
					// This is an inner join, so contacts whose CityID has no matching type=2 user
					// are excluded from the report.
					sb.Append("inner join (select FullName,UserID,CityID from t_s_base_user Where type=2) a8 on a6.CityID=a8.UserID\r\n");
					sb.Append("left join IB_income a9 on a1.UserID=a9.FromUserID and a9.type=4 and a9.IsVoid=0 and a9.IsReview=2  --add\r\n");
					// The ParentId for the cooperation-status group comes from the SortID
					// argument. It is written as a quoted, escaped literal.
					sb.Append("left join (select TypeId,TypeName from t_sortrelation Where ParentId = '"+ SqlText(SortID) +"') a10 on a2.VillainDegree=a10.TypeId\r\n");
					sb.Append("left join (select TypeName,TypeId from t_sortrelation Where ParentId=8) a11 on a6.SBrandID = a11.TypeId\r\n");
					sb.Append("left join (select CityName,UserID from t_s_base_user Where Type = 2) a12 on a4.CityID = a12.UserID\r\n");
					sb.Append("left join (select TypeName,TypeId from t_sortrelation Where ParentId = 123) a13 on a13.TypeId = a4.AreaID\r\n");
					// row_number partitioned by UserID and ordered by Id keeps only the lowest-Id
					// 橱师 row per user (Sid = 1). so1 therefore yields at most one row per user.
					sb.Append("left join (select DISTINCT	so.UserID,	so.ContactUser AS 橱师 from (SELECT	row_number() OVER (PARTITION BY UserID	ORDER BY Id ASC) Sid,UserID,Id,ContactUser FROM	dbo.t_ContactAddtionalInfo	Where Tmp1 = '橱师' ) so  WHERE	so.Sid = 1) so1 on so1.UserID=a2.UserID\r\n");
					sb.Append("left join (select u.fullname as CNN2, u.userid as N2 from t_contact u where u.performanceflag = 2)t1 on t1.N2=a2.UserID     --20200513\r\n");
					sb.Append("left join (select u.userid+'' id, u.fullname from t_s_base_user u where IsOut = 0 and Type = 1 and PerformanceFlag = 2) t2 on t2.id = so1.UserID\r\n");
					sb.Append("left join (select FullName AS CNN1,UserID AS N1 from t_contact Where PerformanceFlag = 2) t3 on t3.N1 = a1.UserID\r\n");
					// EditionName is used as the database name prefix. Since the switch only
					// reaches this code for the listed names, it is always one of those values.
					sb.Append("left join (select NTypeID,NTypeName from " + EditionName + ".dbo.t_stypeNation a) t5 on a2.TypeID = t5.NTypeID\r\n");
					sb.Append("left join (select NTypeID,NTypeName from " + EditionName + ".dbo.t_stypeNation a Where a.NTypeGroup = 4 ) a7 on a2.cooperTypeID = a7.NTypeID\r\n");
					sb.Append("left join (select u.TypeName AS 橱师,u.UserID as u1 from t_s_Base_User u left join set_system_meta s on s.SystemID = 52099 where u.Type = 1 and u.PerformanceFlag = 2 and u.IsUsed = 0 and u.DepartID = '58' group by UserID) so\r\n");
					sb.Append("on so.u1 = (SELECT	TOP 1 sst.ContactUser FROM dbo.t_ContactAddtionalInfo sst INNER JOIN dbo.t_ContactAddtionalInfo ss ON sst.ContactID = ss.ContactID INNER JOIN dbo.t_Contact sc ON sst.ContactID = sc.UserID and  sc.LockStatus = 3 WHERE	sst.ContactID = ss.ContactID AND sst.Tmp1 = '橱师') \r\n");
                    sb.AppendLine("left join (select * from VipInfo  where CustomerID in(select UserID from t_s_base_user where type=1) and typeName='VIP' and onLine=1 )b5 on b5.CustomerID=a2.UserID");
                    // MAX over the three flags collapses several alliance rows per user into one,
                    // and a '1' on any row wins over ''. The CASE expressions in the SELECT turn
                    // these flags into 是.
                    sb.Append("left join (select MAX (isnull(CheckThrough,'')) as CheckThrough,MAX (isnull(actInfo,'')) as actInfo,MAX (isnull(ActivityInfo,'')) as ActivityInfo,userId from t_s_base_user left join SmartCluster.dbo.tb_M_UserWillAlliance C On t_s_base_user.UserID =C.SYUserID Where type=1 GROUP BY userID) as aa on aa.userID=a2.userID\r\n");
                    sb.Append("left join  t_qualification b6 on b6.DepartID=a2.UserID \r\n");
                    sb.Append("left join(select UserID,Code,CusRemark,fullname,'' AS 风格,'' AS 锁定备注,StoreName AS 门店名称,AssociatorName as 会员名称,BusinessScope,wechat,DepartmentID, ReserveUserID,\r\n");
					sb.Append("isnuLL(UserPeopleID, 0) AS UserPeopleID, isnuLL(TypeID, 0) AS TypeID, isnuLL(Sale, 0) AS Sale, isnuLL(ChannelID, 0) AS ChannelID,\r\n");
					sb.Append("isnuLL(Higher, 0) AS Higher, LastContactTime, isnuLL(PostCode, 0) AS PostCode, Lineage, Qq, isnuLL(AddressID, 0) AS AddressID, isnuLL(CountryID, 0) AS CountryID,\r\n");
					sb.Append("isnuLL(ProvinceID, 0) AS ProvinceID, isnuLL(CityID, 0) AS CityID, isnuLL(AreaID, 0) AS AreaID, Logo, isnuLL(CreditMoney, 0) AS CreditMoney,\r\n");
					// The STypeID_ expression built above goes into the filter of the a15_1
					// contact subquery, not into the outer WHERE clause.
					sb.Append("isnuLL(SBrandID, 0) AS SBrandID, Tmp1, Tmp2, Tmp3, Tmp4, Tmp5,Username,douyin,wechatQRcode from t_Contact  Where 0 = 0 "+ usingexp +" ) a15_1 on a1.UserID=a15_1.userid\r\n");
                    sb.Append("left join t_user c on c.CompanyName=a1.FullName\r\n");
					sb.Append("left join vi_CompanySolution d on d.UserID=c.UserID\r\n");
					sb.Append("left join  vi_companysolutionitem e on d.SolutionID=e.SolutionID\r\n");
					sb.Append("left join t_user f on f.Relationflag=(a2.organization_CompanyID)\r\n");
					
					sb.Append("left join (select u.fullname as CNN3, u.userid as N3 from t_contact u where u.performanceflag = 2)c1 on c1.N3=so2.UserID\r\n");
					sb.Append("left join (select u.userid+'' id, u.fullname as CCN2 from t_s_base_user u where IsOut = 0 and Type = 1 and PerformanceFlag = 2)com2 on com2.id=so2.UserID\r\n");
					// The first matched CASE branch selects OutDate or StopCreateTime. It is then
					// compared with the escaped BeginDate and EndDate strings using BETWEEN, which
					// includes both ends, so SQL Server converts the strings to dates.
					sb.Append("Where 1=1  " + cnst + " and case When a1.IsOut="+ uids1 +" = 1 Then OutDate Else StopCreateTime End BETWEEN '" + SqlText(BeginDate) + "' AND '" + SqlText(EndDate) + "' AND a14.IsCompany=0 and  a14.TypeId = 8\r\n");
					// KTypeID_, PTypeID_, ETypeID and BTypeID_ are appended verbatim after the
					// user filters. Each must already be either empty or a complete condition that
					// starts with and.
					sb.Append("" + disuid + MYST + " " + KTypeID_ + " " + PTypeID_ + " " + ETypeID + " " + BTypeID_ + " group by a2.UserID,a6.SortID,a4.TypeName,CNN1,CNN2,CNN3,\r\n" +
                        "a6.FullName,a8.FullName,t.treename,a7.NTypeName,a5.TypeName,橱师,a6.Mobile,a6.Contact,a6.Tel,a6.IDnum,a6.Duty,a6.DutyName,a6.Fax,a6.EMail,a2.Iscertification,a2.organization_CompanyID,\r\n" +
                        "test.罩面地区,test2.罩面颜色,a4.Content,a15.TypeName,门店名称,a8.FirstBusiTime,会员名称,Isnull(a8.UnitCode,''),\r\n");
					sb.Append("\t\t\t\t\t\t\t\ta13.TypeName, REPLACE(ISNULL(a13.Content, ''), CHAR(13) + CHAR(10), ''), ISNULL(a13.FullName, ''), -- add\r\n");
					sb.Append("\t\t\t\t\t\t\t\tISNULL(a13.SPhone, ''), Fhdh,运费承担方,\r\n");
					sb.Append("\t\t\t\t\t\t\t\tbatchFlag,\r\n");
					sb.Append("\t\t\t\t\t\t\t\ta12.CityName, a9.Remark,\r\n");
					sb.Append("\t\t\t\t\t\t\t\ta10.TypeName,注册时间, AllEmployeeNum, UsedNum,\r\n");
					sb.Append("\t\t\t\t\t\t\t\ta11.TypeName, isnull(a5.TypeName,' '), 身份证号, 职务, 小站职务, 传真, 邮箱,smyy,wechatQRcode,b5.idd,douyin,b6.businessLicenseImg,brandImg,storeImg,b6.brandAuthImg--add\r\n");
					// RECOMPILE makes SQL Server compile a fresh plan on each run. Every call
					// produces different literal values in the text.
					sb.Append(" OPTION ( RECOMPILE );");
					break;

			}

       
		    // The statement is only executed here, after the whole text has been assembled.
		    Table = stock.sql_table(sb.ToString(),Table);
			return Table;
		}

		private static string SqlText(string value)
		{
			// Doubling each single quote lets the value sit inside a '...' literal, so O'Neil
			// becomes O''Neil. Null is turned into an empty string instead of throwing.
			return value == null ? "" : value.Replace("'", "''");
		}
	}
}
