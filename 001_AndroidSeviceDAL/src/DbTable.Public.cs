/*
 * Builds and fills SQLite data for an Android app from a SQL Server source. CreateSqliteDbPic
 * creates a SQLite file through DbHelperSQLite, adds a PictureFile table to it, and reports
 * success as a bool. SQLServerReadToSQLite_Public first sets menuName on some system_menu rows in
 * the source database when the edition name matches. It then makes a fixed sequence of
 * SQLiteFill.SQLiteDataFill calls, each pairing a source query run through the SQL Server helper
 * with a second query whose WHERE 1>2 matches no rows and so yields only a column list. The calls
 * run in order, the first one to return false ends the method with false, and true comes back only
 * when all have succeeded.
 */
using System;
using System.Data;
using System.Text;

namespace AndroidSevice.DAL
{
    public static partial class DbTable
    {
        /// <summary>
        /// Takes a plain file path and returns true only when both the file creation and the CREATE
        /// TABLE report success. If CreateFile returns false, the else branch returns false without
        /// running any SQL. If ExecuteLSql returns, say, -1, the method returns false, and nothing
        /// here removes the file that was just created.
        /// </summary>
        public static bool CreateSqliteDbPic(string SqliteFileData)
        {
            bool fileCreated = false;
            int optStatus = -1;

            //建立SqLite的图片数据库
            fileCreated = Maticsoft.DBUtility.DbHelperSQLite.CreateFile(SqliteFileData);

            // The plain path has already gone to CreateFile, and only then is the same variable
            // turned into the connection-string form passed to ExecuteLSql below. Moving this line
            // above the CreateFile call would hand CreateFile a string starting with "Data Source
            // =".
            SqliteFileData = "Data Source =" + SqliteFileData;

            //如果图片数据库已经创建，并且创建文件成功就创建表
            if (fileCreated == true)
            {
                StringBuilder str = new StringBuilder();
                optStatus = -1;

                // The builder is new, so clearing it has no effect here; the table text is built
                // from scratch on every call.
                str.Length = 0;
                str.Append("CREATE TABLE [PictureFile] (");

                // ID is a text primary key marked NOT NULL, so a row with a duplicate or missing
                // ID is rejected. Because it is not an INTEGER PRIMARY KEY, it does not alias the
                // SQLite rowid. SQLite does not enforce the lengths in nvarchar(n), so the 1000
                // and 200 limits are not checked on insert.
                str.Append("[ID] nvarchar(1000) NOT NULL PRIMARY KEY,");
                str.Append("[TypeName] nvarchar(200),");
                str.Append("[BigPicture] image,");
                str.Append("[SmallPicture] image,");
                str.Append("[AddTime] SMALLDATETIME,");//图片上传时间
                str.Append("[Remark] nvarchar(1000)");
                str.Append(")");

                //执行SqLite的SQL命令。
                optStatus = Maticsoft.DBUtility.DbHelperSQLite.ExecuteLSql(str.ToString(), SqliteFileData);
                // Only a negative status counts as failure; zero or any positive value lets the
                // method go on to return fileCreated.
                if (optStatus < 0) return false;
            }
            else
            {
                return false;
            }

            // This point is reached only on the branch where fileCreated is true and the table
            // statement did not return a negative status, so the result is true.
            return fileCreated;
        }

        /// <summary>
        /// EditionName decides which extra steps run. stock is the SQL Server helper used both for
        /// the menu updates and as the source handed to every fill, and connectstr and EditionName
        /// are passed unchanged to each SQLiteDataFill call. The order of the fills is the order in
        /// which they run, and the method stops at the first one that returns false.
        /// </summary>
        public static bool SQLServerReadToSQLite_Public(string EditionName, Maticsoft.DBUtility.DbHelperSQL stock, string Type, string connectstr)
        {
            bool optTemp = false;
            string tempSql = "";
            // This is an exact string comparison, so any other spelling of the edition name,
            // including extra spaces, skips both menu updates.
            if (EditionName == "Android专用-换肤版6" || EditionName == "Android专用-时尚手机版")
            {
                string tempsql2 = "select top 1 ouared from HaiquanVat where HolidayExplan = '机构执行'";
                // Tables[0] is the first result set of the query. When it has no row, the update
                // below is skipped and the matching menu keeps its current name.
                DataTable dt = stock.Query(tempsql2).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // Doubling each single quote keeps the looked-up id inside the quoted SQL
                    // literal; for example O'B is written into the statement as O''B.
                    tempsql2 = "UPDATE system_menu SET menuName ='国际机构' WHERE menuID = '" + dt.Rows[0][0].ToString().Replace("'", "''") + "'";
                    stock.ExecuteSql(tempsql2);
                }

                // This is the same lookup-then-update pattern, keyed on CPossStypeID '107' and
                // setting a different menuName.
                string tempsql3 = "select top 1 ouared from HaiquanVat where CPossStypeID = '107'";
                DataTable dt2 = stock.Query(tempsql3).Tables[0];
                if (dt2.Rows.Count > 0)
                {
                    tempsql3 = "UPDATE system_menu SET menuName ='城市快报' WHERE menuID = '" + dt2.Rows[0][0].ToString().Replace("'", "''") + "'";
                    stock.ExecuteSql(tempsql3);
                }
            }

            // These ten edition names get one extra AppPicGroup fill before the common sequence.
            // If that fill fails, the method returns false before any common fill starts.
            if (EditionName == "Android专用-城市生活版" || EditionName == "Android专用-城市生活版Plus" || EditionName == "Android专用-演绎欧美版Plus" || EditionName == "Android专用-演绎欧美版" || EditionName == "Android专用-时尚外国版Plus" || EditionName == "Android专用-平顶山版" || EditionName == "Android专用-时尚外国版" || EditionName == "Android专用-无锡时政版" || EditionName == "Android专用-焦作版" || EditionName == "Android专用-扬子晚报版")
            {
                tempSql = " SELECT  [appPicGroupID],[ouared],[appPicGroupName],[groupAddDate],[groupLastEditDate],[orderlist] FROM [dbo].[AppPicGroup] where ouared != 'OtherDynabics' ";
                // The second query's WHERE 1>2 is never true, so it returns the column list of
                // BusinessVatA with zero rows.
                if (!SQLiteFill.SQLiteDataFill(stock, tempSql, "select f_id,productName,productDescription,category_code1,uploaddate,orderlist from BusinessVatA where 1>2", connectstr, EditionName))
                {
                    optTemp = false;
                    return optTemp;
                }
            }

            // This fill and every one after it run for all editions. Here rows are excluded by a
            // fixed ouared value rather than by the literal used in the edition-only query above.
            tempSql = " SELECT  [appPicGroupID],[ouared],[appPicGroupName],[groupAddDate],[groupLastEditDate],[orderlist] FROM [dbo].[AppPicGroup] where ouared != '8C7CC6BF-D88D-40B3-A0B3-A8EBF3800834' ";
            if (!SQLiteFill.SQLiteDataFill(stock, tempSql, "select f_id,productName,productDescription,category_code1,uploaddate,orderlist from OthBusinessVatD where 1>2", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            // AppPic is filtered on appPicGroupID, using the same fixed value that the AppPicGroup
            // query above uses on ouared.
            tempSql = " SELECT [appPicGroupID],[appPicName],[smallImgPath],[imgPath],[imgShowType] FROM [dbo].[AppPic] where appPicGroupID != '8C7CC6BF-D88D-40B3-A0B3-A8EBF3800834' ";
            if (!SQLiteFill.SQLiteDataFill(stock, tempSql, "select userinter_isbn,userdefine_kind_code2,userinter_swlx,userinter_field3,userinter_field4 from APPProductLD where 1>2", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            //栏目 Start 
            tempSql = "SELECT id, catName, parentID, catLayerID, orderlist, ouared, jumpLink FROM system_menu";
            // The source query reads all of system_menu with no filter.
            if (!SQLiteFill.SQLiteDataFill(stock, tempSql, "Select f_id,userdefined_kind8,userdefine_kind_code2,userdefined_id6,userdefined_kind1,videotype,category_code1 from BusstudyVatB  where 1>2", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }
            //栏目 End

            //服务列表（APP组件）Start
            tempSql = "SELECT [ID], [ConponetName], [ConponetCode], [ModuleName],[ModuleCode], [PicType], [IOS_PackageAddress],[IOS_PackageSize], [IOS_PackageCharge], [Android_PackageAddress],[Android_PackageSize], [Android_PackageCharge], [OrderID]  FROM [AppComponent]";
            // The source query reads all of AppComponent with no filter.
            if (!SQLiteFill.SQLiteDataFill(stock, tempSql, "SELECT userinter_isbn, userdefine_kind_code2, userinter_swlx, userinter_field3, userinter_field4, attribute_value, userdefined_kind8, username, phone_number, price_low, condition_id  FROM Bimwatch  where 1>2", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }
            //服务列表（APP组件）End

            //服务类别（服务图片）Start
            tempSql = "select ouared,orderlist as px,ModuleName,'http://m-app.telredex.com/MobileUpload/category-icon/' + [Android_HDPackageAddress]  as Android_HDPackageAddress, '1' as Type, '1' as Status from ApplYcModule WHERE 1>2 union all select ouared,orderlist as px,ModuleName, 'http://m-app.telredex.com/MobileUpload/category-icon/' + [Android_HDPackageAddress]  as Android_HDPackageAddress, '1' as Type, '1' as Status  from AppComponent  where Android_HDPackageAddress != '' and Android_HDPackageAddress is not null union all SELECT ouared,5000 as px,ModuleName,'http://m-app.telredex.com/MobileUpload/category-icon/' + [Android_HDPackageAddress] as Android_HDPackageAddress, '1' as Type, '1' as Status FROM [AppComponentH5] where Android_HDPackageAddress != '' and Android_HDPackageAddress is not null union all SELECT ouared,px,Title,'http://m-app.telredex-news.com/MobileUpload/category-icon/' + [Android_HDPackageAddress] as Android_HDPackageAddress, '1' as Type, '1' as Status FROM [AdvantageCategory] where Android_HDPackageAddress != '' and Android_HDPackageAddress is not null";
            // The first UNION ALL branch has WHERE 1>2 and contributes no rows, so every row comes
            // from AppComponent, AppComponentH5 (each given px 5000) or AdvantageCategory. Each
            // branch keeps only rows whose Android_HDPackageAddress is neither NULL nor empty,
            // returns that value with a fixed base address in front, and adds constant Type and
            // Status columns of '1'. UNION ALL keeps duplicate rows.
            if (!SQLiteFill.SQLiteDataFill(stock, tempSql, "select ouared,userinter_isbn as bookid,userdefine_kind2,userdefine_kind1,'1' as Type ,'1' as Status  from XCLastuseVat WHERE 1>2", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }
            //服务类别（服务图片）End

            //表“系统里面的开屏相关表”Start
            tempSql = "SELECT [ID],'http://qnm-app.telredex.com/MobileUpload/category-icon/'+ [BigPicture] as BigPicture,[SmallPicture],[ShowType] FROM [XCUse] WHERE [ID] = '8C7CC6BF-D88D-40B3-A0B3-A8EBF3800834'";

            // The source query selects only the XCUse row with the fixed ID and puts a base
            // address in front of its BigPicture. If no such row exists, the source yields no
            // rows.
            if (!SQLiteFill.SQLiteDataFill(stock, tempSql, "select f_id,userdefined_big,userdefined_small,videotype from cnUpWC WHERE 1>2", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            // This source query has the same shape as the one above, but it picks XCUse rows by
            // TypeName and uses a different base address for BigPicture.
            tempSql = "SELECT [ID],'http://qnm-static.sinaapp.com/'+ [BigPicture] as BigPicture,[SmallPicture],[ShowType] FROM [XCUse] Where [TypeName] = 'appXSDataVat'";
            if (!SQLiteFill.SQLiteDataFill(stock, tempSql, "select f_id,userdefined_big,userdefined_small,videotype from cnx3 where 1>2", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            //表“系统里面的开屏相关表”End

            //停靠按钮Start
            tempSql = "select [ouared],[userinter_isbn],[Type],[userinter_field3],[MoreList] from AppComponentC";
            if (!SQLiteFill.SQLiteDataFill(stock, tempSql, "select [ouared],[userinter_isbn],3843295126135366126,[userinter_field3],[MoreList] from AUAVATCILD where 1>2", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }
            //停靠按钮End

            //遮罩列表Start表 tableName_108
            string tempsql = "SELECT [ID],[TypeName],[PictureOrVideo],[ADPicture],[ADMovie],[AddTime] FROM [XCUse]  where [TypeName] = 'AppUserAC'";
            // From here on the lowercase tempsql variable is used. C# names are case-sensitive, so
            // tempSql and tempsql are two separate strings, and tempSql is not read again.
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "select f_id,userdefine_kind_code3,videotype,userdefine_kind_code2,userdefine_int2,uploaddate from XNCavatlist where 1>2", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }
            // 遮罩列表End

            //栏目相关信息
            tempsql = "SELECT [ouared]  ,[catName]  ,[px]  ,[jumpLink]  ,[beginTime]  ,[endTime]  ,[BigPicture]  ,[SmallPicture] FROM [dbo].[AppPlate] where catName != '首页头条'";
            // The source query skips AppPlate rows whose catName is '首页头条' and keeps all others.
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "select attribute_value,userdefine_kind2,access_count_high,userdefine_kind_code3,userdefine_kind8,userdefine_kind_code2,userdefine_int1 from BusstudyVatA where 1>2", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            //产品相关信息
            tempsql = "SELECT  [appPicGroupID]      ,[AudioFile],[VideoFile],[VideoFrequency] FROM [dbo].[AppPicGroup] where appPicGroupID != '8C7CC6BF-D88D-40B3-A0B3-A8EBF3800834'";
            // AppPicGroup is read a second time, this time for its audio and video columns, again
            // excluding the fixed appPicGroupID.
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "select block_id,userdefined_kind4,userdefinedl12,videotype from BusinesstestLD where 1>2", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            // Both queries passed here are empty strings, and the outcome is decided inside
            // SQLiteFill.SQLiteDataFill. As with every other call, a false return ends the method
            // before any later fill runs. The same holds for each following call up to the
            // group-table step.
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            //栏目相关信息，图片组表
            if (EditionName.Contains("-专区版"))
            {
                // For any edition name containing "-专区版", the group query is left empty and is
                // still passed to the fill after the switch.
                tempsql = "";
            }
            else
            {
                // The switch tests the name returned by stock.sqltoname, not the EditionName
                // parameter, so the two can differ. Only this value picks the AppPicGroup filter.
                string dbEditionName = stock.sqltoname("SELECT", 0);
                switch (dbEditionName)
                {
                    // These nine names match exactly and share one filter that excludes a single
                    // ouared value. For example, "Android专用-换肤版7" is not listed and falls to the
                    // default branch.
                    case "Android专用-换肤版1":
                    case "Android专用-换肤版2":
                    case "Android专用-换肤版3":
                    case "Android专用-换肤版4":
                    case "Android专用-换肤版5":
                    case "Android专用-换肤版6":
                    case "Android专用-换肤版8":
                    case "Android专用-换肤版0":
                    case "Android专用-换肤版99":
                        tempsql = "SELECT [appPicGroupID],[appPicGroupName],[groupAddDate],[groupLastEditDate],[orderlist],[ouared] FROM [dbo].[AppPicGroup] where ouared != '绠€瑗楂樼'";
                        break;
                    default:
                        // In the default case, the stricter filter excluding three ouared values
                        // applies when dbEditionName equals the literal tested in this condition.
                        if (dbEditionName == "" || dbEditionName == "" || dbEditionName == "" || dbEditionName == "" || dbEditionName == "" || dbEditionName == "" || dbEditionName == "")
                        {
                            tempsql = "SELECT [appPicGroupID],[appPicGroupName],[groupAddDate],[groupLastEditDate],[orderlist],[ouared] FROM [dbo].[AppPicGroup] where ouared != '绠€瑗楂樼' and ouared != '2E81AD0B-853E-4F33-878B-77D8C2DF95D8' and ouared != '1D9E8BFD-77B7-4C9C-B31E-3EE236140AB9' ";
                        }
                        else
                        {
                            // Every other default name excludes two ouared values, leaving out the
                            // 2E81AD0B value that the branch above also removes.
                            tempsql = "SELECT [appPicGroupID],[appPicGroupName],[groupAddDate],[groupLastEditDate],[orderlist],[ouared] FROM [dbo].[AppPicGroup] where ouared != '绠€瑗楂樼' and ouared != '1D9E8BFD-77B7-4C9C-B31E-3EE236140AB9'";
                        }
                        break;
                }
            }

            // Whichever branch ran, tempsql now holds the group query, or an empty string for the
            // zone editions, and this one fill receives it.
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "select block_id,userdefinedd7,userdefined_kind4,userdefined_kind5,orderlist,attribute_value from BusinesstestLA where 1>2", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            // AppPicBook is filtered on the same ouared literal that all the group-table queries
            // exclude.
            tempsql = "SELECT [appPicID], [ouared], [appPicGroupID] ,[businessUniCode] FROM [dbo].[AppPicBook] where ouared != '绠€瑗楂樼'";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "select block_id,userdefined_kind3,businessUniCode,productUniCode from BusinessLB where 1>2", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            //表“API信息Start”
            tempsql = "SELECT  [Name]      ,[URL]  ,[InterfaceReadme]  ,[WSType]  ,[xml]  ,[ouared]      ,[xmlUpdateTime]  ,[AddTime]  ,[Editor]  FROM [SystemService] ";
            // SystemService is read in full, with no WHERE clause on the source query.
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "select userdefine_kind_code2,userinter_libname,userinter_path,userinter_port,userinter_len,userinter_field4,userdefined_date5,userdefined_date4,userdefined_kind_code3 from HelpBaiduKD where 1>2", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }
            //表“API信息End”

            tempsql = "";
            // This is another empty-query call like those above, and the same applies to each one
            // that follows. Only a false return matters to this method, because it stops the
            // remaining calls.
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            tempsql = "";
            if (!SQLiteFill.SQLiteDataFill(stock, tempsql, "", connectstr, EditionName))
            {
                optTemp = false;
                return optTemp;
            }

            // This line is reached only when every fill has returned true. On an earlier false
            // return, nothing here undoes the menu updates made at the start or the work of fills
            // that already succeeded.
            optTemp = true;
            return optTemp;
        }
    }
}
