/*
 * Loads, inserts, updates and deletes time-sheet rows and runs counting and serial-number queries
 * against the same database. An instance wraps one TimeSheetEntity, supplied by the caller or
 * loaded by SetTimeSheet(int); the instance methods write that entity through DataBaseEx, and the
 * static overloads build a short-lived instance first and call them. The helpers that use
 * OleDbCommand directly open a fresh connection per call, build SQL by replacing placeholder
 * tokens in literal text, and return -1 when anything throws. Every connection string comes from
 * AppParameters, so the backend chosen there applies here too.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Xml;
using System.Windows.Forms;
using Bradaren.Bridadex;

namespace Bradaren
{
    namespace Samaneh
    {
        public class TimeSheetManagment
        {
            #region Attributes

            // Session session status
            public const int TS_SESSION_NONE = 0;//Session has not been initially registered
            /// <summary>
            /// Queries compare TransactID against the literal 861, so that text must change along with
            /// this value.
            /// </summary>
            public const int TS_SESSION_TEMP = 861;//Session has been temporarily registered
            public const int TS_SESSION_ACTIVE = 1002;//Session is active
            public const int TS_SESSION_FREE = 1004;//Session will be free

            public const int TS_SESSION_HALFPRICE = 1006;//Session has half price
            public const int TS_SESSION_EXTRA = 1012;//Session payment is extra
            public const int TS_SESSION_PASSED = 1024;//Session time is passed

            public const int TS_SESSION_TIMEWORK = 1400;//Session is time work
            
            /// <summary>
            /// This and TS_SESSION_FINISH_IGNORE bracket the cancellation codes 2048, 2050 and
            /// 2052, so a value between 2000 and 2999 falls in the cancellation group.
            /// </summary>
            public const int TS_SESSION_START_IGNORE= 2000;


            public const int TS_SESSION_IGNORE_USR = 2048; //User canceled the session
            public const int TS_SESSION_IGNORE_STD = 2050; //Student canceled the session
            public const int TS_SESSION_IGNORE_EDU = 2052; //Educator Canceled the session

            
            public const int TS_SESSION_FINISH_IGNORE = 2999;
     

            
            public const int TS_SESSION_ABSENCE_STD = 3001; //Student absence
            public const int TS_SESSION_ABSENCE_EDU = 3002; //Educator absence

            public const int TS_SESSION_REPAIR = 4002; //Malfunction in tools

            public const int TS_SESSION_HOLIDAY_LEGAL = 5002; //Holiday session
            public const int TS_SESSION_HOLIDAY_ILLEGAL = 5004; //illegal Holiday session

            // Used in constructing object
            TimeSheetEntity m_entityTimeSheet;
            #endregion //Attributes

            #region Properties

            // Get and set time sheet object
            public TimeSheetEntity TimeSheet
            {
                get { return this.m_entityTimeSheet; }
                set { this.m_entityTimeSheet = value; }
            }


            // Get database type for local server
            public DatabaseTypes DatabaseType
            {
                get { return AppParameters.DatabaseType; }
            }


            // Get connection string for local database
            public string ConnectionString
            {
                get { return AppParameters.ConnectionString; }
            }


            // Gets TimeSheet table name for local database
            public string TimeSheetTableName
            {
                get { return AppParameters.TimeSheetTableName; }
            }

            #endregion //Properties

            #region Constructing/Destructing

            // Constructing Object
            public TimeSheetManagment()
            {
                AppParameters.SwitchAssemblyAssociation();

                // Starting from an empty entity keeps TimeSheet non-null until a caller assigns
                // something else.
                this.m_entityTimeSheet = new TimeSheetEntity();
            }


            // Constructing Object
            public TimeSheetManagment(TimeSheetEntity entityTimeSheet)
            {
                AppParameters.SwitchAssemblyAssociation();
                
                this.m_entityTimeSheet = new TimeSheetEntity();
                SetTimeSheet(entityTimeSheet);
            }


            // Constructing Object
            public TimeSheetManagment(int nTimeSheetID)
            {
                AppParameters.SwitchAssemblyAssociation();

                this.m_entityTimeSheet = new TimeSheetEntity();
                // A non-positive or unknown ID makes SetTimeSheet return false and the empty
                // entity stays; the constructor discards that result, so callers cannot tell a
                // miss from a successful load.
                SetTimeSheet(nTimeSheetID);
            }
            #endregion //Constructing/Destructing

            #region Methods

            // Set TimeSheet
            public bool SetTimeSheet(int nTimeSheetID)
            {
                if (nTimeSheetID <= 0)
                    return false;
                DataBaseEx db = new DataBaseEx(this.TimeSheetTableName, this.DatabaseType, this.ConnectionString);
                // Tokens are replaced as plain text, table first: for ID 42 and table TimeSheet
                // the command becomes SELECT * FROM TimeSheet WHERE ([TimeSheetID] = 42); the
                // column token survives the first Replace because it does not contain the exact
                // text [TimeSheet].
                string strCommand = @"SELECT * FROM [TimeSheet] WHERE ([TimeSheetID] = @TimeSheetID);";
                strCommand = strCommand.Replace("[TimeSheet]", this.TimeSheetTableName);
                strCommand = strCommand.Replace("@TimeSheetID", nTimeSheetID.ToString());
                db.Command = strCommand;
                DataTable dtTimeSheet = db.Execute();
                // A failed query (null) and an empty result both return false before any field is
                // assigned, so the entity keeps its previous values.
                if (dtTimeSheet == null)
                    return false;
                if (dtTimeSheet.Rows.Count <= 0)
                    return false;

                // Only the first row is used if several share the ID.
                this.TimeSheet.ID = Convert.ToInt32(dtTimeSheet.Rows[0]["TimeSheetID"]);
                this.TimeSheet.StudentID = Convert.ToInt32(dtTimeSheet.Rows[0]["StudentID"]);
                this.TimeSheet.EducatorID = Convert.ToInt32(dtTimeSheet.Rows[0]["EducatorID"]);
                this.TimeSheet.UserID = Convert.ToInt32(dtTimeSheet.Rows[0]["UserID"]);
                this.TimeSheet.Date = Convert.ToInt32(dtTimeSheet.Rows[0]["Date"]);
                this.TimeSheet.Description = dtTimeSheet.Rows[0]["Description"].ToString();
                this.TimeSheet.StudentName = dtTimeSheet.Rows[0]["StudentName"].ToString();
                // bool.Parse accepts only the text True or False, case-insensitively, so any other
                // rendering of the Active column throws, and nothing here catches it.
                this.TimeSheet.Active = bool.Parse(dtTimeSheet.Rows[0]["Active"].ToString());
                this.TimeSheet.Delay = Convert.ToInt32(dtTimeSheet.Rows[0]["Delay"]);
                // The AttendID column is stored as AID, which RemoveTimeSheet and
                // ActivateTimeSheet use as their row key.
                this.TimeSheet.AID = Convert.ToInt32(dtTimeSheet.Rows[0]["AttendID"]);
                this.TimeSheet.SiteID = Convert.ToInt32(dtTimeSheet.Rows[0]["SiteID"]);
                // The short casts run unchecked by default, so a stored value above 32767 wraps:
                // 40000 becomes -25536.
                this.TimeSheet.StartTime = (short)Convert.ToInt32(dtTimeSheet.Rows[0]["StartTime"]);
                this.TimeSheet.EndTime = (short)Convert.ToInt32(dtTimeSheet.Rows[0]["EndTime"]);
                this.TimeSheet.TransactID = (short)Convert.ToInt32(dtTimeSheet.Rows[0]["TransactID"]);
                return true;
            }


            // Set TimeSheet
            public void SetTimeSheet(TimeSheetEntity entityTimeSheet)
            {
                this.TimeSheet = entityTimeSheet;
            }


            public TimeSheetEntity GetTimeSheet()
            {
                return this.TimeSheet;
            }


            public static TimeSheetEntity GetTimeSheet(int nTimeSheetID)
            {
                // The constructor loads the row by ID; an ID that is not found gives an empty
                // entity.
                TimeSheetManagment ts = new TimeSheetManagment(nTimeSheetID);
                return ts.GetTimeSheet();
            }


            // Add TimeSheet to database
            public int AddTimeSheet()
            {
                // A site that already has an active row gets -2 and nothing is inserted.
                // SessionCountBySiteID returns -1 on error, which is not above 0, so a failed
                // count lets the insert go ahead.
                if (TimeSheetManagment.SessionCountBySiteID(this.TimeSheet.SiteID) > 0) return -2;

                DataBaseEx db = new DataBaseEx(this.TimeSheetTableName, this.DatabaseType, this.ConnectionString);
                db.AddField("TimeSheetID", this.TimeSheet.ID);
                db.AddField("StudentID", this.TimeSheet.StudentID);
                db.AddField("EducatorID", this.TimeSheet.EducatorID);
                // UserID is written as 0 whatever the entity holds; EditTimeSheet does the same.
                db.AddField("UserID", 0);
                db.AddField("Date", this.TimeSheet.Date);
                db.AddField("TransactID", this.TimeSheet.TransactID);
                db.AddField("StartTime", this.TimeSheet.StartTime);
                db.AddField("EndTime", this.TimeSheet.EndTime);
                db.AddField("Description", this.TimeSheet.Description, -1);
                db.AddField("StudentName", this.TimeSheet.StudentName, -1);
                db.AddField("Active", this.TimeSheet.Active);
                db.AddField("Delay", this.TimeSheet.Delay);
                db.AddField("SiteID", this.TimeSheet.SiteID);

                // Every negative Insert result is folded into -1, so callers see -1 for a failed
                // insert, -2 for an occupied site and the non-negative Insert result otherwise.
                int newSession = db.Insert();
                if (newSession < 0) return -1;
                return newSession;
            }


            public static int AddTimeSheet(TimeSheetEntity entityTimeSheet)
            {
                // The caller's entity becomes this instance's TimeSheet, so its SiteID drives the
                // occupancy check.
                TimeSheetManagment ts = new TimeSheetManagment(entityTimeSheet);
                return ts.AddTimeSheet();
            }


            // Edit TimeSheet model
            public bool EditTimeSheet()
            {
                // Writes all columns, TimeSheetID included, to the row whose TimeSheetID equals
                // the entity's ID, so ID must be set; the result is whatever DataBaseEx.Update
                // reports.
                DataBaseEx db = new DataBaseEx(this.TimeSheetTableName, this.DatabaseType, this.ConnectionString);
                db.AddField("TimeSheetID", this.TimeSheet.ID);
                db.AddField("StudentID", this.TimeSheet.StudentID);
                db.AddField("EducatorID", this.TimeSheet.EducatorID);
                db.AddField("UserID", 0);
                db.AddField("Date", this.TimeSheet.Date);
                db.AddField("TransactID", this.TimeSheet.TransactID);
                db.AddField("StartTime", this.TimeSheet.StartTime);
                db.AddField("EndTime", this.TimeSheet.EndTime);
                db.AddField("Description", this.TimeSheet.Description, -1);
                db.AddField("StudentName", this.TimeSheet.StudentName, -1);
                db.AddField("Active", this.TimeSheet.Active);
                db.AddField("Delay", this.TimeSheet.Delay);
                db.AddField("SiteID", this.TimeSheet.SiteID);

                return db.Update("[TimeSheetID] = " + this.TimeSheet.ID.ToString());
            }


            public static bool EditTimeSheet(TimeSheetEntity entityTimeSheet)
            {
                TimeSheetManagment ts = new TimeSheetManagment(entityTimeSheet);
                return ts.EditTimeSheet();
            }


            // Remove attend sheet
            public bool RemoveTimeSheet()
            {
                // Deletes every row whose AttendID equals the entity's AID, not its ID, so AID
                // must hold the intended AttendID.
                DataBaseEx db = new DataBaseEx(this.TimeSheetTableName, this.DatabaseType, this.ConnectionString);
                return db.Delete("[AttendID] = " + this.TimeSheet.AID.ToString());
            }


            public static bool RemoveTimeSheet(int nTimeSheetID)
            {
                if (nTimeSheetID <= 0)
                    return false;
                // The ID only locates the row; its AttendID, loaded into AID, selects what is
                // deleted.
                TimeSheetManagment ts = new TimeSheetManagment(nTimeSheetID);
                return ts.RemoveTimeSheet();
            }


            public bool ActivateTimeSheet(bool bActivate)
            {
                DataBaseEx db = new DataBaseEx(this.TimeSheetTableName, this.DatabaseType, this.ConnectionString);
                // Only the Active column changes, on rows matched by AttendID as in
                // RemoveTimeSheet.
                db.AddField("Active", bActivate);
                return db.Update("[AttendID] = " + this.TimeSheet.AID.ToString());
            }


            public static bool ActivateTimeSheet(int nTimeSheetID, bool bActivate)
            {
                if (nTimeSheetID <= 0)
                    return false;
                TimeSheetManagment ts = new TimeSheetManagment(nTimeSheetID);
                return ts.ActivateTimeSheet(bActivate);
            }


            public static int SessionCountBySiteID(int nSiteID)
            {
                // Counts the site's rows whose Active is true; that count backs the occupancy
                // check in AddTimeSheet.
                string sql = @"SELECT COUNT(TimeSheetID) FROM [TimeSheet] 
                                                        WHERE (SiteID = @SiteID) AND (Active = True);";
                sql = sql.Replace("[TimeSheet]", AppParameters.TimeSheetTableName);
                sql = sql.Replace("@SiteID", nSiteID.ToString());
                OleDbCommand dbCmd = new OleDbCommand(sql, new OleDbConnection(AppParameters.ConnectionString));
                try
                {
                    dbCmd.Connection.Open();
                    return Formatting.ToInt32(dbCmd.ExecuteScalar());
                }
                catch 
                {
                    return -1;
                }
                finally
                {
                    // Close runs on both the success and the failure path; closing a connection
                    // that never opened raises no error.
                    dbCmd.Connection.Close();
                }
            }


            // Count session by date and educator ID
            // bCountCanceledSessions = true: count all non-temporary sessions
            public static int SessionCountByDateTime(int nEducatorID, int nDate, int nStartTime, bool bCountCanceledSessions)
            {
                // The ///// token marks where the optional TransactID filter is spliced in after
                // the last condition. With educator 7, date 1402, start 900 and the flag false,
                // the WHERE reads (EducatorID = 7) AND (Date = 1402) AND (StartTime = 900)
                // followed by nothing.
                string sql = @"SELECT COUNT(TimeSheetID) FROM [TimeSheet] 
                                                    WHERE (EducatorID = @EducatorID) AND
                                                          (Date = @Date) AND
                                                          (StartTime = @StartTime)  
                                                          /////";
                sql = sql.Replace("[TimeSheet]", AppParameters.TimeSheetTableName);
                sql = sql.Replace("@EducatorID", nEducatorID.ToString());
                sql = sql.Replace("@Date", nDate.ToString());
                sql = sql.Replace("@StartTime", nStartTime.ToString());

                // When true, rows with TransactID 861 (TS_SESSION_TEMP) are left out. When false,
                // every row in the slot is counted.
                if (bCountCanceledSessions)
                {
                    //Count all non-temporary sessions
                    sql = sql.Replace("/////", "AND (TransactID <> 861)");
                }
                else
                    sql = sql.Replace("/////", "");

                OleDbCommand dbCmd = new OleDbCommand(sql, new OleDbConnection(AppParameters.ConnectionString));
                try
                {
                    dbCmd.Connection.Open();
                    // A result of -1 means the query failed, not that nothing matched; a real
                    // count is 0 or more.
                    return Formatting.ToInt32(dbCmd.ExecuteScalar());
                }
                catch
                {
                    return -1;
                }
                finally
                {
                    dbCmd.Connection.Close();
                }
            }


            // Sets SiteID by  AttendID
            public static bool SetSiteID(int nAID, int nSiteID)
            {
                // Sets SiteID on every row whose AttendID equals nAID and returns
                // DataBaseEx.Update's result.
                DataBaseEx db = new DataBaseEx(AppParameters.TimeSheetTableName,
                                                AppParameters.DatabaseType,
                                                AppParameters.ConnectionString);
                db.AddField("SiteID", nSiteID);
                return db.Update("[AttendID] = " + nAID.ToString());
            }


            // Returns session ID by searching SiteID
            public static int SessionIDBySiteID(int nSiteID)
            {
                // No Active filter is applied; ExecuteScalar yields the AttendID of the first row
                // returned, or null when none match, and that null goes to Formatting.ToInt32 for
                // conversion.
                string sql = @"SELECT AttendID FROM [TimeSheet] WHERE (SiteID = @SiteID);";
                sql = sql.Replace("[TimeSheet]", AppParameters.TimeSheetTableName);
                sql = sql.Replace("@SiteID", nSiteID.ToString());
                OleDbCommand dbCmd = new OleDbCommand(sql, new OleDbConnection(AppParameters.ConnectionString));
                try
                {
                    dbCmd.Connection.Open();
                    return Formatting.ToInt32(dbCmd.ExecuteScalar());
                }
                catch 
                {
                    return -1;
                }
                finally
                {
                    dbCmd.Connection.Close();
                }
            }


            // Gets the last copon serial number
            public static int GetLastCoponSN()
            {
                // MAX already collapses the table to one row, so TOP 1 adds no further limit; a
                // failure returns -1.
                string sql = @"SELECT TOP 1 Max([ReceiptSerial])  FROM [Setting];";
                OleDbCommand dbCmd = new OleDbCommand(sql, new OleDbConnection(AppParameters.ConnectionString));
                try
                {
                    dbCmd.Connection.Open();
                    return Formatting.ToInt32(dbCmd.ExecuteScalar());
                }
                catch
                {
                    return -1;
                }
                finally
                {
                    dbCmd.Connection.Close();
                }
            }


            // Increases 1 count to the last receipt serial number
            public static int IncreaseCoponSN()
            {
                // Adds one to ReceiptSerial in each Setting row below 999999999 and returns the
                // affected row count. A row at 999999998 moves to 999999999 and is not incremented
                // again, so with a single row the next call returns 0; the cap stays far below
                // Int32.MaxValue, so reading the serial as an int cannot overflow.
                string sql = @"UPDATE [Setting] SET [Setting].[ReceiptSerial] =  [Setting].[ReceiptSerial]+1
                                WHERE [Setting].[ReceiptSerial] < 999999999;";
                OleDbCommand dbCmd = new OleDbCommand(sql, new OleDbConnection(AppParameters.ConnectionString));
                try
                {
                    dbCmd.Connection.Open();
                    return dbCmd.ExecuteNonQuery();
                }
                catch
                {
                    return -1;
                }
                finally
                {
                    dbCmd.Connection.Close();
                }
            }


            // Resets all site IDs
            public static int ResetSiteID(PersianDateTime pdtStartDate, bool bTempSession = false)
            {
                // The date is appended after the ///// token before the token is replaced, so the
                // number lands right after [Date] = or [Date] >=. For date 1402 without
                // bTempSession the statement becomes UPDATE TimeSheet SET TimeSheet.[SiteID] = -1
                // WHERE (Active = True) AND (TransactID <> 861) AND [Date] >= 1402.
                string strTimeSheetSQL = @"UPDATE [TimeSheet] SET [TimeSheet].[SiteID] = -1 WHERE /////";
                // nResult holds the date number first and is then reused for the affected-row
                // count or -1.
                int nResult = pdtStartDate.Date;
                strTimeSheetSQL = strTimeSheetSQL + nResult.ToString();

                strTimeSheetSQL = strTimeSheetSQL.Replace("[TimeSheet]", AppParameters.TimeSheetTableName);

                // Temp mode clears SiteID only on active temporary rows of exactly that date;
                // otherwise it clears every active non-temporary row from that date onward.
                if (bTempSession)
                    strTimeSheetSQL = strTimeSheetSQL.Replace("/////", "(Active = True) AND (TransactID = 861) AND [Date] = ");
                else
                    strTimeSheetSQL = strTimeSheetSQL.Replace("/////", "(Active = True) AND (TransactID <> 861) AND [Date] >= ");

                OleDbCommand dbCmdTimeSheet = new OleDbCommand(strTimeSheetSQL, new OleDbConnection(AppParameters.ConnectionString));
                try
                {
                    dbCmdTimeSheet.Connection.Open();
                    nResult = dbCmdTimeSheet.ExecuteNonQuery();
                }
                catch
                {
                    nResult = -1;
                }
                finally
                {
                    dbCmdTimeSheet.Connection.Close();
                }
                return nResult;
            }

            // Returns session price if a given date
            public static int GetSessionPriceByDate(PersianDateTime pdtDate)
            {
                try
                {
                    SessionPriceListEntity[] speList = SettingManagment.GetSessionPriceList();
                    // An empty list gives -1 and any exception, such as a null list, gives -2, so
                    // negative results are errors while 0 means the date precedes every entry.
                    if (speList.Length == 0)
                        return -1;
                    int retPrice = 0;
                    // Keeps the price of the last entry whose StartDate is on or before the date
                    // and stops at the first later one, which assumes ascending StartDate order.
                    // With entries starting on days 10, 20 and 30 at prices 100, 150 and 200, day
                    // 25 yields 150 and day 5 yields 0 because no entry qualifies.
                    for (int i = 0; i < speList.Length; i++)
                    {
                        if (pdtDate >= speList[i].StartDate)
                            retPrice = speList[i].Price;

                        if(pdtDate < speList[i].StartDate)
                            break;
                    }

                    return retPrice;
                }
                catch
                {
                    return -2;
                }
            }
            #endregion //Methods
        }
   }
}
