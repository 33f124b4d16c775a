/*
 * Builds a parameter set from a card request, runs the stored procedure P_GET_NWTable_ERP through
 * the DbHelperSQL passed in, and returns the Dcode it gets back. InsertVip carries every request
 * field as a string. GetList picks one of four parameter sets by the label in editionname and
 * fills a new dictionary from the InsertVip values. If the procedure returns no rows or throws,
 * GetList looks the record up in JC_InitData4CardDetail with a LIKE pattern built from the card
 * number and the holder name. For one group of labels, a base64 image in Graph is then written to
 * that record's Appendix column. The caller gets the Dcode, ERROR when no Dcode is found, or FAIL
 * for an unknown label or an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using AndroidSevice.DBUtility;
using System.IO;
using System.Data.OleDb;
using System.Web;
using AndroidSevice.Common;
 
namespace AndroidSevice.DAL
{
     /// <summary>
     /// Keeps no state of its own. Each GetList call builds its own dictionaries and tables, so
     /// separate calls share only the DbHelperSQL object that the caller supplies.
     /// </summary>
     public class InsertVipCard
    {

         /// <summary>
         /// Request holder with one string-backed property per field. GetList only reads it and
         /// never writes to it. Every value stays text, so each conversion (the integer card type,
         /// the numeric sex code, the decoded image) happens inside GetList and can fail there.
         /// </summary>
         public class InsertVip
          {
              
               /// <summary>
	            /// 登陆ID
	            /// </summary>		
	            private string _loginid;
	            /// <summary>
	            /// The first label group sends this as USER_ID. Every other group sends it as
	            /// V_EXCUTESQL_PARM_VALUE.
	            /// </summary>
	            public string LoginID
	            {
		            set{ _loginid=value;}
		            get{return _loginid;}
	            }
	            /// <summary>
	            /// 卡类型ID
	            /// </summary>		
	            private string _cardtypeid;
	            /// <summary>
	            /// The first label group passes this through int.Parse, so there it must be integer
	            /// text. Null or non-numeric text throws, and GetList returns FAIL. The other
	            /// groups send the raw string as V_MEMBERCARD_TYPE.
	            /// </summary>
	            public string CardTypeID
	            {
		            set{ _cardtypeid=value;}
		            get{return _cardtypeid;}
	            }
	            /// <summary>
	            /// 卡号
	            /// </summary>		
	            private string _cardno;
	            /// <summary>
	            /// Sent as V_MEMBERCARD_NO in every group. It is also the leading part of the
	            /// fallback LIKE pattern, after EscapeSql has doubled any single quotes.
	            /// </summary>
	            public string CardNO
	            {
		            set{ _cardno=value;}
		            get{return _cardno;}
	            }
                /// <summary>
	            /// 购车门店ID
	            /// </summary>		
	            private string _btypeid;
	            /// <summary>
	            /// Read only by the first label group, which sends it as V_FEETYPE_ID.
	            /// </summary>
	            public string BTypeID
	            {
		            set{ _btypeid=value;}
		            get{return _btypeid;}
	            }
	            /// <summary>
	            /// 姓名
	            /// </summary>		
	            private string _person;
	            /// <summary>
	            /// Sent as V_CARDOWNER_NAME. Its GetChineseSpellCode result goes to V_MNEMONICS in
	            /// the first group and to V_REGION_ID in the others. It also forms the tail of the
	            /// fallback lookup pattern, after the underscore.
	            /// </summary>
	            public string Person
	            {
		            set{ _person=value;}
		            get{return _person;}
	            }
	            /// <summary>
	            /// 生日
	            /// </summary>		
	            private string _birthday;
	            public string Birthday
	            {
		            set{ _birthday=value;}
		            get{return _birthday;}
	            }
	            /// <summary>
	            /// 手机
	            /// </summary>		
	            private string _mobile;
	            public string Mobile
	            {
		            set{ _mobile=value;}
		            get{return _mobile;}
	            }
	            /// <summary>
	            /// 联系地址
	            /// </summary>		
	            private string _address;
	            public string Address
	            {
		            set{ _address=value;}
		            get{return _address;}
	            }
	            /// <summary>
	            /// 性别
	            /// </summary>		
	            private string _sextype;
	            /// <summary>
	            /// Only the first group turns this into a number. The other groups send the text
	            /// itself as V_SEX, and the second group also copies it into V_DIAL_FIFTH_CHECK.
	            /// </summary>
	            public string SexType
	            {
		            set{ _sextype=value;}
		            get{return _sextype;}
	            }
	            /// <summary>
	            /// 身份证
	            /// </summary>		
	            private string _idcard;
	            /// <summary>
	            /// The first group does not send this. The other groups pass it as V_IDCARD.
	            /// </summary>
	            public string IDCard
	            {
		            set{ _idcard=value;}
		            get{return _idcard;}
	            }
	            /// <summary>
	            /// 适用范围ID
	            /// </summary>		
	            private string _etypeid;
	            /// <summary>
	            /// Read only by the first label group, as V_ETYPE_ID.
	            /// </summary>
	            public string ETypeID
	            {
		            set{ _etypeid=value;}
		            get{return _etypeid;}
	            }
	            /// <summary>
	            /// 开始时间
	            /// </summary>		
	            private string _begindate;
	            /// <summary>
	            /// BeginDate and EndDate are sent unchanged as V_USEFULLIFE and V_VALIDDATE, and
	            /// only by the first group. GetList neither parses nor checks their format.
	            /// </summary>
	            public string BeginDate
	            {
		            set{ _begindate=value;}
		            get{return _begindate;}
	            }
	            /// <summary>
	            /// 结束时间
	            /// </summary>		
	            private string _enddate;
	            public string EndDate
	            {
		            set{ _enddate=value;}
		            get{return _enddate;}
	            }
	            /// <summary>
	            /// 是否住址
	            /// </summary>		
	            private string _ifzhuzhi;
	            public string IFZhuzhi
	            {
		            set{ _ifzhuzhi=value;}
		            get{return _ifzhuzhi;}
	            }
	            /// <summary>
	            /// 备注
	            /// </summary>		
	            private string _comment;
	            public string Comment
	            {
		            set{ _comment=value;}
		            get{return _comment;}
	            }
	            /// <summary>
	            /// Sent as V_STYPE_ID by every group except the first, which never reads it.
	            /// </summary>
	            private string _stypeid;
	            public string STypeID
	            {
		            set{ _stypeid=value;}
		            get{return _stypeid;}
	            }
	            /// <summary>
	            /// 密码
	            /// </summary>		
	            private string _pwd;
	            /// <summary>
	            /// Sent unchanged as V_CHECK_PASSWORD by every group except the first.
	            /// </summary>
	            public string PWD
	            {
		            set{ _pwd=value;}
		            get{return _pwd;}
	            }
	            /// <summary>
	            /// 邮箱
	            /// </summary>		
	            private string _email;
	            /// <summary>
	            /// The first group sends an empty V_EMAIL and ignores this value. The other groups
	            /// send it.
	            /// </summary>
	            public string Email
	            {
		            set{ _email=value;}
		            get{return _email;}
	            }
	            /// <summary>
	            /// 公司
	            /// </summary>		
	            private string _company;
	            /// <summary>
	            /// Sent as V_CORPORATION by the last three groups. The first group sends an empty
	            /// string in its place.
	            /// </summary>
	            public string Company
	            {
		            set{ _company=value;}
		            get{return _company;}
	            }
                /// <summary>
	            /// 图片
	            /// </summary>		
	            private string _graph;
	            /// <summary>
	            /// Expected to be base64 text. Only the second label group uses it, decoding it
	            /// with Convert.FromBase64String. Text that is not valid base64 throws there, and
	            /// GetList returns FAIL. Null or empty text skips the image write entirely.
	            /// </summary>
	            public string Graph
	            {
		            set{ _graph=value;}
		            get{return _graph;}
	            }


         }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal. For
        /// example, O'Neil becomes O''Neil. Null stays null, and string concatenation then adds
        /// nothing for it.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
 
        /// <summary>
        /// 获取数据列表
        /// </summary>
        public string GetList(Maticsoft.DBUtility.DbHelperSQL stock, string editionname, InsertVip back)
        {

            // editionname chooses the parameter set, back supplies the values and stock runs the
            // SQL. This outer try turns any exception not handled inside into the FAIL return at
            // the end, such as a failed int.Parse, a repeated dictionary key or bad base64. A
            // label that matches no case reaches FAIL too.
            try
            {

                // A fresh dictionary for each call. Dictionary.Add throws on a repeated key, so
                // each case must add every parameter name exactly once; otherwise the call ends in
                // FAIL before the database is reached.
                Dictionary<string, object> parametersDictionary = new Dictionary<string, object>();
                Dictionary<string, object> parametersDictionary2 = new Dictionary<string, object>();
                // Starts empty so that, if the procedure call throws, dt keeps zero rows and the
                // fallback lookup runs.
                DataTable dt = new DataTable();
                // Labels are matched by exact string equality, with no trimming or case folding.
                // Any label not listed leaves the switch and returns FAIL.
                switch (editionname)
                {
                    // First group: these labels send a profile-style parameter set with
                    // ACTION_NAME and NAMED_QUERY, an integer card type and a numeric sex code.
                    // They never store an image.
                    case "发卡":
                    case "退卡挂失":
                    case "卡复制":
                    case "同卡类型开卡":
                    case "换卡":
                    case "车牌改车的车牌号":
                    case "续卡":
                    case "退卡":
                        int SexType;
                        // Any value other than 男 (male) becomes 0, including null or empty text.
                        // For example, 男 gives V_SEX = 1, and 女 or an empty string gives V_SEX =
                        // 0.
                        if (back.SexType == "男")
                            SexType = 1;
                        else
                            SexType = 0;
                        parametersDictionary.Add("USER_ID", back.LoginID);
                        parametersDictionary.Add("ACTION_NAME", "JC_InitData4CardDetail_Automatic");
                        parametersDictionary.Add("NAMED_QUERY", "JC_InitData4CardDetail_QueryProfileHead");
                        parametersDictionary.Add("V_MEMBERCARD_NO", back.CardNO);
                        parametersDictionary.Add("V_CARDOWNER_NAME", back.Person);
                        parametersDictionary.Add("V_MNEMONICS", ConvertCharToRepCode.GetChineseSpellCode(back.Person));//姓名助记符
                        parametersDictionary.Add("V_USEFULLIFE", back.BeginDate);
                        parametersDictionary.Add("V_VALIDDATE", back.EndDate);
                        parametersDictionary.Add("V_ETYPE_ID", back.ETypeID);
                        // int.Parse runs while the dictionary is being filled, before any database
                        // call. A bad CardTypeID therefore ends the call with FAIL and never
                        // touches the database.
                        parametersDictionary.Add("V_MEMBERCARD_TYPE", int.Parse(back.CardTypeID));
                        parametersDictionary.Add("V_SEX", SexType);
                        parametersDictionary.Add("V_BIRTHDAY", back.Birthday);
                        parametersDictionary.Add("V_MOBILE", back.Mobile);
                        parametersDictionary.Add("V_ADDRESS", back.Address);
                        // Fields this request does not carry are still sent: as empty strings, as
                        // the text 0 for V_CREBILLNO, or as integer 0 for V_SDATE, V_VIP_DELADDR
                        // and V_REGKSTID.
                        parametersDictionary.Add("V_RESIDENTADDRESS", "");
                        parametersDictionary.Add("V_ACCOUNT", "");
                        parametersDictionary.Add("V_ACCOUNT_OPNBANK", "");
                        parametersDictionary.Add("V_CORPORATION", "");
                        parametersDictionary.Add("V_COMMENT", back.Comment);
                        parametersDictionary.Add("V_DEPARTMENT", "");
                        parametersDictionary.Add("V_PRIZENUMBER", "");
                        parametersDictionary.Add("V_CREBILLNO", "0");
                        parametersDictionary.Add("V_BRANDNAME", "");
                        parametersDictionary.Add("V_BRANDTYPE", "");
                        parametersDictionary.Add("V_FEETYPE_ID", back.BTypeID);
                        parametersDictionary.Add("V_SDATE", 0);
                        parametersDictionary.Add("V_EMAIL", "");
                        parametersDictionary.Add("V_VESTORGCODE", "");
                        parametersDictionary.Add("V_VIP_DELADDR", 0);
                        parametersDictionary.Add("V_REGKSTID", 0);
                        parametersDictionary.Add("V_DOWN_PARMTBID", "");
                        try
                        {
                            // Passes the procedure name, the empty table and the parameters to
                            // sql_table_erp, and replaces dt with a DataTable.Copy of the result.
                            // The empty catch means a failure here only leaves dt empty, which
                            // sends control to the fallback lookup.
                            dt = stock.sql_table_erp("P_GET_NWTable_ERP", dt, parametersDictionary).Copy();
                        }
                        catch { }
                        // Dcode is declared in this section, but the whole switch block is one
                        // scope. The later sections reuse this variable, and each assigns it
                        // before reading it.
                        string Dcode = "";
                        // Takes the first column of the first row, trimmed. Other rows and columns
                        // of the procedure result are ignored.
                        if (dt.Rows.Count > 0)
                            Dcode = dt.Rows[0][0].ToString().Trim();
                        else
                        {
                            // Fallback when the procedure gave no rows. The pattern is the card
                            // number, an underscore, then the holder name. In LIKE the underscore
                            // matches any single character, so for card 1001 and holder Li the
                            // pattern 1001_Li also matches 1001-Li. Dcode is the first selected
                            // column of the first matching row.
                            DataTable check = stock.Query("Select Dcode,* from JC_InitData4CardDetail where Carddetail_INFO4USE  like '" + EscapeSql(back.CardNO) + "_" + EscapeSql(back.Person) + "'").Tables[0];
                            // This value is not trimmed, so the returned Dcode keeps any padding
                            // stored in the column. Only the emptiness test below trims.
                            if (check.Rows.Count > 0)
                                Dcode = check.Rows[0][0].ToString();
                            else
                                Dcode = "";
                        }
                        // Whitespace-only text counts as empty. ERROR means neither the procedure
                        // nor the lookup produced a Dcode, and the caller can tell it apart from
                        // FAIL.
                        if (Dcode.Trim() == "")
                            return "ERROR";
                        dt.Dispose();
                        return Dcode;
                    // Second group: these labels send the wider parameter set, including today's
                    // date, the password and the card type as text. This is the only group that
                    // stores the Graph image after the Dcode is found.
                    case "车位卡新增":
                    case "车位卡清空":
                    case "(楼盘)车位货卡":
                    case "固定车位租金结算":
                    case "供油单退单":
                        parametersDictionary.Add("V_CHECK_TYPEFRESQLNAME", "");
                        parametersDictionary.Add("V_CARDOWNER_NAME", back.Person);
                        parametersDictionary.Add("V_MOBILE", back.Mobile);
                        parametersDictionary.Add("V_BIRTHDAY", back.Birthday);
                        parametersDictionary.Add("V_IDCARD", back.IDCard);
                        // The date comes from the server clock at call time, formatted as
                        // yyyy-MM-dd text. V_PROCESS_DATE is built the same way.
                        parametersDictionary.Add("V_SDATE2", System.DateTime.Now.ToString("yyyy-MM-dd"));
                        parametersDictionary.Add("V_EMAIL", back.Email);
                        parametersDictionary.Add("V_SEX", back.SexType);
                        parametersDictionary.Add("V_ADDRESS", back.Address);
                        parametersDictionary.Add("V_CORPORATION", back.Company);
                        parametersDictionary.Add("V_COMMENT", back.Comment);
                        parametersDictionary.Add("V_ENDING_COLUMN", "");
                        parametersDictionary.Add("V_SEQ_ID", "");
                        parametersDictionary.Add("V_BALANCE_RULE", "");
                        parametersDictionary.Add("V_DOWN_PARMTBID", "");
                        parametersDictionary.Add("V_CHECK_PASSWORD", back.PWD);
                        parametersDictionary.Add("V_MNEMONICS", "");
                        parametersDictionary.Add("V_ACCOUNT", "");
                        parametersDictionary.Add("V_ACCOUNT_OPNBANK", "");
                        parametersDictionary.Add("V_PRIZENUMBER", "");
                        parametersDictionary.Add("V_CREBILLNO", "");
                        parametersDictionary.Add("V_STYPE_ID", back.STypeID);
                        parametersDictionary.Add("V_MEMBERCARD_NO", back.CardNO);
                        parametersDictionary.Add("V_MEMBERCARD_TYPE", back.CardTypeID);
                        parametersDictionary.Add("V_PROCESS_DATE", System.DateTime.Now.ToString("yyyy-MM-dd"));
                        parametersDictionary.Add("V_RBAL", "0");
                        // V_ACTION_NAME repeats the name of the procedure being called.
                        parametersDictionary.Add("V_ACTION_NAME", "P_GET_NWTable_ERP");
                        parametersDictionary.Add("V_REGION_ID", ConvertCharToRepCode.GetChineseSpellCode(back.Person));//姓名助记符
                        parametersDictionary.Add("V_REGION_ENAME", "");
                        parametersDictionary.Add("V_REGION_PID", "");
                        // In this set, LoginID is sent under V_EXCUTESQL_PARM_VALUE rather than
                        // USER_ID.
                        parametersDictionary.Add("V_EXCUTESQL_PARM_VALUE", back.LoginID);
                        parametersDictionary.Add("V_EXCUTESQL_PARM_NAME", "");
                        parametersDictionary.Add("V_DIAL_FIRST_CHECK", "");
                        parametersDictionary.Add("V_DIAL_SECOND_CHECK", "");
                        parametersDictionary.Add("V_DIAL_THIRD_CHECK", "");
                        parametersDictionary.Add("V_DIAL_FORTH_CHECK", "");
                        // SexType is sent twice here, as V_SEX and as V_DIAL_FIFTH_CHECK. The
                        // third group stops at V_DIAL_FIRST_CHECK, and the fourth sends this key
                        // empty.
                        parametersDictionary.Add("V_DIAL_FIFTH_CHECK", back.SexType);
                        parametersDictionary.Add("V_CARDSTATUS", "");
                        parametersDictionary.Add("V_LEGALPERSON", "");
                        parametersDictionary.Add("V_SCENIC_ID", "");
                        parametersDictionary.Add("V_ACTION_CODE", "");
                        parametersDictionary.Add("V_PHYSICALCARDNO", "");
                        try
                        {
                            // Same call and same swallowed failure as the first group. An
                            // exception leaves dt as the empty table created at the start.
                            dt = stock.sql_table_erp("P_GET_NWTable_ERP", dt, parametersDictionary).Copy();
                        }
                        catch { }

                        // Must be assigned here, because control reaches this section without
                        // passing the first section's initializer.
                        Dcode = "";
                        if (dt.Rows.Count > 0)
                        {
                            Dcode = dt.Rows[0][0].ToString().Trim();
                            // The image is written only when the procedure returned a non-empty
                            // Dcode and Graph has text. The UPDATE picks the
                            // JC_InitData4CardDetail row by Dcode and hands the decoded bytes to
                            // Writre for @BugPic. If decoding or the write throws, the outer catch
                            // returns FAIL even though a Dcode was already found.
                            if (Dcode != "" && !string.IsNullOrEmpty(back.Graph))
                                stock.Writre(" UPDATE dbo.JC_InitData4CardDetail SET JC_InitData4CardDetail.Appendix = @BugPic WHERE  Dcode = " + Dcode + " ", Convert.FromBase64String(back.Graph));
                        }
                        else
                        {
                            // Same fallback lookup as the first group, with the same pattern built
                            // from CardNO and Person.
                            DataTable check = stock.Query("Select Dcode,* from JC_InitData4CardDetail where Carddetail_INFO4USE  like '" + EscapeSql(back.CardNO) + "_" + EscapeSql(back.Person) + "'").Tables[0];
                            if (check.Rows.Count > 0)
                            {
                                Dcode = check.Rows[0][0].ToString();
                                // Unlike the branch above, this path does not test Dcode before
                                // writing. It only needs Graph to be non-empty.
                                if (!string.IsNullOrEmpty(back.Graph))
                                {
                                    Byte[] bytes = Convert.FromBase64String(back.Graph);
                                    MemoryStream stream = new MemoryStream(bytes);
                                    BinaryReader br = new BinaryReader(stream);
                                    // Reading the decoded bytes back through a MemoryStream and
                                    // BinaryReader for the full stream length gives an array with
                                    // the same contents. That array is what Writre receives.
                                    bytes = br.ReadBytes(Convert.ToInt32(stream.Length));

                                    // Same UPDATE text as the direct branch, keyed on the Dcode
                                    // from the lookup row.
                                    string servicesql = " UPDATE dbo.JC_InitData4CardDetail SET JC_InitData4CardDetail.Appendix = @BugPic WHERE  Dcode = " + Dcode + " ";

                                    stock.Writre(servicesql, bytes);
                                }


                            }
                            else
                                Dcode = "";
                        }
                        // Same result rule as the first group: ERROR when no Dcode was found,
                        // otherwise the Dcode itself.
                        if (Dcode.Trim() == "")
                            return "ERROR";
                        dt.Dispose();
                        return Dcode;

                    // Third group: the second group's keys up to V_DIAL_FIRST_CHECK, plus
                    // V_REGIONLAYER and V_PRODUCT_LIST_ID. It leaves out V_DIAL_SECOND_CHECK
                    // through V_PHYSICALCARDNO and stores no image.
                    case "车位卡批量开卡":
                    case "(楼盘)同卡类型开卡":
                    case "固定车位还货":
                    case "固定车位退货":
                    case "固定车位收租金":
                        parametersDictionary.Add("V_CHECK_TYPEFRESQLNAME", "");
                        parametersDictionary.Add("V_CARDOWNER_NAME", back.Person);
                        parametersDictionary.Add("V_MOBILE", back.Mobile);
                        parametersDictionary.Add("V_BIRTHDAY", back.Birthday);
                        parametersDictionary.Add("V_IDCARD", back.IDCard);
                        parametersDictionary.Add("V_SDATE2", System.DateTime.Now.ToString("yyyy-MM-dd"));
                        parametersDictionary.Add("V_EMAIL", back.Email);
                        parametersDictionary.Add("V_SEX", back.SexType);
                        parametersDictionary.Add("V_ADDRESS", back.Address);
                        parametersDictionary.Add("V_CORPORATION", back.Company);
                        parametersDictionary.Add("V_COMMENT", back.Comment);
                        parametersDictionary.Add("V_ENDING_COLUMN", "");
                        parametersDictionary.Add("V_SEQ_ID", "");
                        parametersDictionary.Add("V_BALANCE_RULE", "");
                        parametersDictionary.Add("V_DOWN_PARMTBID", "");
                        parametersDictionary.Add("V_CHECK_PASSWORD", back.PWD);
                        parametersDictionary.Add("V_MNEMONICS", "");
                        parametersDictionary.Add("V_ACCOUNT", "");
                        parametersDictionary.Add("V_ACCOUNT_OPNBANK", "");
                        parametersDictionary.Add("V_PRIZENUMBER", "");
                        parametersDictionary.Add("V_CREBILLNO", "");
                        parametersDictionary.Add("V_STYPE_ID", back.STypeID);
                        parametersDictionary.Add("V_MEMBERCARD_NO", back.CardNO);
                        parametersDictionary.Add("V_MEMBERCARD_TYPE", back.CardTypeID);
                        parametersDictionary.Add("V_PROCESS_DATE", System.DateTime.Now.ToString("yyyy-MM-dd"));
                        parametersDictionary.Add("V_RBAL", "0");
                        parametersDictionary.Add("V_ACTION_NAME", "P_GET_NWTable_ERP");
                        parametersDictionary.Add("V_REGION_ID", ConvertCharToRepCode.GetChineseSpellCode(back.Person));//姓名助记符
                        parametersDictionary.Add("V_REGION_ENAME", "");
                        parametersDictionary.Add("V_REGION_PID", "");
                        parametersDictionary.Add("V_REGIONLAYER", "");
                        // Zero is sent as text rather than as an integer, the same as V_RBAL.
                        parametersDictionary.Add("V_PRODUCT_LIST_ID", "0");
                        parametersDictionary.Add("V_EXCUTESQL_PARM_VALUE", back.LoginID);
                        parametersDictionary.Add("V_EXCUTESQL_PARM_NAME", "");
                        parametersDictionary.Add("V_DIAL_FIRST_CHECK", "");

                        try
                        {
                            // Same procedure call and swallowed failure as the other groups.
                            dt = stock.sql_table_erp("P_GET_NWTable_ERP", dt, parametersDictionary).Copy();
                        }
                        catch { }

                        // Must be assigned here for the same reason as in the second group: this
                        // path skips the first section's initializer.
                        Dcode = "";
                        if (dt.Rows.Count > 0)
                            Dcode = dt.Rows[0][0].ToString().Trim();
                        else
                        {
                            // Same fallback lookup as the other groups.
                            DataTable check = stock.Query("Select Dcode,* from JC_InitData4CardDetail where Carddetail_INFO4USE  like '" + EscapeSql(back.CardNO) + "_" + EscapeSql(back.Person) + "'").Tables[0];
                            if (check.Rows.Count > 0)
                                Dcode = check.Rows[0][0].ToString();
                            else
                                Dcode = "";
                        }
                        // Same ERROR rule. A found Dcode is returned, trimmed if it came from the
                        // procedure and untrimmed if it came from the lookup.
                        if (Dcode.Trim() == "")
                            return "ERROR";
                        dt.Dispose();
                        return Dcode;

                    // Fourth group, a single label. It sends every key of the second group plus
                    // V_REGIONLAYER, V_PRODUCT_LIST_ID and further check and registration keys.
                    // SexType is not copied into V_DIAL_FIFTH_CHECK here, and no image is stored.
                    case "异名换卡":
                        parametersDictionary.Add("V_CHECK_TYPEFRESQLNAME", "");
                        parametersDictionary.Add("V_CARDOWNER_NAME", back.Person);
                        parametersDictionary.Add("V_MOBILE", back.Mobile);
                        parametersDictionary.Add("V_BIRTHDAY", back.Birthday);
                        parametersDictionary.Add("V_IDCARD", back.IDCard);
                        parametersDictionary.Add("V_SDATE2", System.DateTime.Now.ToString("yyyy-MM-dd"));
                        parametersDictionary.Add("V_EMAIL", back.Email);
                        parametersDictionary.Add("V_SEX", back.SexType);
                        parametersDictionary.Add("V_ADDRESS", back.Address);
                        parametersDictionary.Add("V_CORPORATION", back.Company);
                        parametersDictionary.Add("V_COMMENT", back.Comment);
                        parametersDictionary.Add("V_ENDING_COLUMN", "");
                        parametersDictionary.Add("V_SEQ_ID", "");
                        parametersDictionary.Add("V_BALANCE_RULE", "");
                        parametersDictionary.Add("V_DOWN_PARMTBID", "");
                        parametersDictionary.Add("V_CHECK_PASSWORD", back.PWD);
                        parametersDictionary.Add("V_MNEMONICS", "");
                        parametersDictionary.Add("V_ACCOUNT", "");
                        parametersDictionary.Add("V_ACCOUNT_OPNBANK", "");
                        parametersDictionary.Add("V_PRIZENUMBER", "");
                        parametersDictionary.Add("V_CREBILLNO", "");
                        parametersDictionary.Add("V_STYPE_ID", back.STypeID);
                        parametersDictionary.Add("V_MEMBERCARD_NO", back.CardNO);
                        parametersDictionary.Add("V_MEMBERCARD_TYPE", back.CardTypeID);
                        parametersDictionary.Add("V_PROCESS_DATE", System.DateTime.Now.ToString("yyyy-MM-dd"));
                        parametersDictionary.Add("V_RBAL", "0");
                        parametersDictionary.Add("V_ACTION_NAME", "P_GET_NWTable_ERP");
                        parametersDictionary.Add("V_REGION_ID", ConvertCharToRepCode.GetChineseSpellCode(back.Person));//姓名助记符
                        parametersDictionary.Add("V_REGION_ENAME", "");
                        parametersDictionary.Add("V_REGION_PID", "");
                        parametersDictionary.Add("V_REGIONLAYER", "");
                        parametersDictionary.Add("V_PRODUCT_LIST_ID", "0");
                        parametersDictionary.Add("V_EXCUTESQL_PARM_VALUE", back.LoginID);
                        parametersDictionary.Add("V_EXCUTESQL_PARM_NAME", "");
                        parametersDictionary.Add("V_DIAL_FIRST_CHECK", "");
                        parametersDictionary.Add("V_DIAL_SECOND_CHECK", "");
                        parametersDictionary.Add("V_DIAL_THIRD_CHECK", "");
                        parametersDictionary.Add("V_DIAL_FORTH_CHECK", "");
                        parametersDictionary.Add("V_DIAL_FIFTH_CHECK", "");
                        parametersDictionary.Add("V_CARDSTATUS", "");
                        parametersDictionary.Add("V_LEGALPERSON", "");
                        parametersDictionary.Add("V_SCENIC_ID", "");
                        parametersDictionary.Add("V_ACTION_CODE", "");
                        parametersDictionary.Add("V_PHYSICALCARDNO", "");
                        // The keys from here to the end of the set are always sent as empty
                        // strings.
                        parametersDictionary.Add("V_CHKRULE_ID", "");
                        parametersDictionary.Add("V_CHK_GP_TYPE", "");
                        parametersDictionary.Add("V_CHK_PM_TYPE", "");
                        parametersDictionary.Add("V_CHK_AC_TYPE", "");
                        parametersDictionary.Add("V_KEZHUCHAN", "");
                        parametersDictionary.Add("V_VERSION", "");


                        parametersDictionary.Add("V_BUSI_REGNO", "");
                        parametersDictionary.Add("V_AGENTSEAL_ID", "");
                        parametersDictionary.Add("V_LEGALREP", "");
                        parametersDictionary.Add("V_ORGTYPE", "");
                        parametersDictionary.Add("V_ESTABLISHED_DATE", "");
                        parametersDictionary.Add("V_REGISTERED_CAPITAL", "");
                        parametersDictionary.Add("V_BIZ_SCOPE", "");
                        parametersDictionary.Add("V_LEGALREP_IDCARD", "");
                        parametersDictionary.Add("V_SHEHEMIMA", "");
                        try
                        {
                            // Same procedure call as the other groups. A failure leaves dt empty
                            // and falls back to the lookup.
                            dt = stock.sql_table_erp("P_GET_NWTable_ERP", dt, parametersDictionary).Copy();
                        }
                        catch { }

                        // Assigned before use because this path also bypasses the first section's
                        // declaration initializer.
                        Dcode = "";
                        if (dt.Rows.Count > 0)
                            Dcode = dt.Rows[0][0].ToString().Trim();
                        else
                        {
                            // Same fallback lookup, matching the card number, any one character,
                            // then the holder name.
                            DataTable check = stock.Query("Select Dcode,* from JC_InitData4CardDetail where Carddetail_INFO4USE  like '" + EscapeSql(back.CardNO) + "_" + EscapeSql(back.Person) + "'").Tables[0];
                            if (check.Rows.Count > 0)
                                Dcode = check.Rows[0][0].ToString();
                            else
                                Dcode = "";
                        }
                        // Same ERROR and return rule as the other three groups.
                        if (Dcode.Trim() == "")
                            return "ERROR";
                        dt.Dispose();
                        return Dcode;


                }



            }
            catch
            {
 
            }
            // Reached only when editionname matches no case or an exception escapes a case. Every
            // matched case returns before this point.
            return "FAIL";
        }


     }
}
