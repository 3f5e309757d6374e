/*
 * Loads, inserts, updates and deletes session timesheet rows through a manager object that holds
 * one SessionTimeSheetEntity. Loading reads from the view, and all writes and counts go to the
 * table. Instance methods work on the held entity, so it must be loaded with the ID constructor or
 * SetSessionTimeSheet, or assigned, before EditSessionTimeSheet, RemoveSessionTimeSheet or
 * ActivateSessionTimeSheet run, because these key their statement on its ID. The static wrappers
 * build a manager and call the matching instance method. The other static helpers build SQL text
 * by replacing placeholders and run it directly, returning negative codes for rejected input or
 * failures.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Bradaren.LMS
{
    public class SessionTimeSheetManagment
    {
        /// <summary>
        /// Status codes stored in the StatusID column; GetSessionTypeTitle maps each listed value
        /// to a display title.
        /// </summary>
        public enum TimesheetSessionTypes
        {
            Unknown = 0,
            Active = 1002,
            Reserved = 861,
            InstitueCancel = 2048,
            EducatorCancel = 2052,
            TeacherAbsence = 2050,
            StudentAbsence = 3002,
            StudentCancel = 3001,
            EducatorRest = 1400,
            Repair = 4002,
            ExtraSession = 1012,
            Free = 1004
        }
        /// <summary>
        /// The entity that the instance methods read from and write to; every constructor sets it,
        /// so it is null only if a caller assigns null through the property or
        /// SetSessionTimeSheet(entity).
        /// </summary>
        SessionTimeSheetEntity m_entitySessionTimeSheet;
        public SessionTimeSheetEntity SessionTimeSheet
        {
            get { return m_entitySessionTimeSheet; }
            set { m_entitySessionTimeSheet = value; }
        }

        /// <summary>
        /// Read from AppParameters on every access, so a change there applies to the next statement
        /// built here.
        /// </summary>
        public static DatabaseTypes DatabaseType
        {
            get
            {
                return AppParameters.SiteDatabaseType;
            } 
        }

        public static String ConnectionString
        {
            get
            {
                return AppParameters.SiteConnectionString;
            }
        }
                
        /// <summary>
        /// Inserts, updates, deletes and counts use this table, while loading and GetTable read
        /// ViewName, which also supplies the educator and student name columns.
        /// </summary>
        public static String TableName
        {
            get
            {
                return "tblSessionTimeSheet";
            }
        }
        public static String ViewName
        {
            get
            {
                return "viwSessionTimeSheet";
            }
        }

        /// <summary>
        /// Starts with a blank entity so that instance methods never dereference null.
        /// </summary>
        public SessionTimeSheetManagment()
        {
            Logic.Tuning();

            m_entitySessionTimeSheet = new SessionTimeSheetEntity();
        }

        /// <summary>
        /// The blank entity is replaced at once by the given reference, so the manager works on the
        /// caller's object itself and changes made through it show in the caller's entity.
        /// </summary>
        public SessionTimeSheetManagment(SessionTimeSheetEntity entitySessionTimeSheet)
        {
            Logic.Tuning();

            m_entitySessionTimeSheet = new SessionTimeSheetEntity();
            
            SetSessionTimeSheet(entitySessionTimeSheet);
        }

        /// <summary>
        /// If the ID is not positive or no row matches, the manager keeps the blank entity and no
        /// error is raised.
        /// </summary>
        public SessionTimeSheetManagment(int nSessionTimeSheetID)
        {
            Logic.Tuning();

            m_entitySessionTimeSheet = new SessionTimeSheetEntity();

            SetSessionTimeSheet(nSessionTimeSheetID);
        }

        /// <summary>
        /// Returns false for a non-positive ID, a null result or an empty result; otherwise it
        /// copies the first row's columns onto the existing held entity and returns true.
        /// </summary>
        public bool SetSessionTimeSheet(int nSessionTimeSheetID)
        {
            if (nSessionTimeSheetID <= 0)
            {
                return false;
            }

            DataBaseEx dbControl = new DataBaseEx(ViewName, DatabaseType, ConnectionString);

            // For ID 42 the command becomes Select * From [viwSessionTimeSheet] Where [ID] = 42.
            String strCommand = "Select * From [{VIEW}] Where [ID] = {KEY}";
            strCommand = strCommand.Replace("{VIEW}", ViewName);
            strCommand = strCommand.Replace("{KEY}", nSessionTimeSheetID.ToString());
            
            dbControl.Command = strCommand;

            DataTable dataTable = dbControl.Execute();

            if (dataTable == null)
            {
                return false;
            }

            if (dataTable.Rows.Count <= 0)
            {
                return false;
            }

            SessionTimeSheet.ID = Convert.ToInt32(dataTable.Rows[0]["ID"]);
            SessionTimeSheet.ClientID = Convert.ToInt32(dataTable.Rows[0]["ClientID"]);
            SessionTimeSheet.EducatorID = Convert.ToInt32(dataTable.Rows[0]["EducatorID"]);
            SessionTimeSheet.StudentID = Convert.ToInt32(dataTable.Rows[0]["StudentID"]);
            SessionTimeSheet.StartTime = Convert.ToInt32(dataTable.Rows[0]["StartTime"]);
            SessionTimeSheet.FinishTime = Convert.ToInt32(dataTable.Rows[0]["FinishTime"]);
            SessionTimeSheet.StatusID = Convert.ToInt32(dataTable.Rows[0]["StatusID"]);
            // Date columns are read through their text with double.Parse and then converted by
            // PersianDateTime.FromCompactFormat; a DBNull column gives an empty string, which
            // double.Parse rejects with an exception.
            SessionTimeSheet.Date = PersianDateTime.FromCompactFormat(double.Parse(dataTable.Rows[0]["Date"].ToString()));
            SessionTimeSheet.Delay = Convert.ToInt32(dataTable.Rows[0]["Delay"]);
            SessionTimeSheet.Description = dataTable.Rows[0]["Description"].ToString();
            // Boolean.Parse accepts only the text True or False, in any case, whereas HasScore
            // below goes through Convert.ToBoolean.
            SessionTimeSheet.Active = Boolean.Parse(dataTable.Rows[0]["Active"].ToString());
            SessionTimeSheet.AddFromClient = Boolean.Parse(dataTable.Rows[0]["AddFromClient"].ToString());
            SessionTimeSheet.CreateDateTime = PersianDateTime.FromCompactFormat(double.Parse(dataTable.Rows[0]["CreateDateTime"].ToString()));
            SessionTimeSheet.SessionPrice = Convert.ToInt32(dataTable.Rows[0]["SessionPrice"]);
            SessionTimeSheet.HasScore = Convert.ToBoolean(dataTable.Rows[0]["HasScore"]);
            SessionTimeSheet.ScoreDateTime = PersianDateTime.FromCompactFormat(double.Parse(dataTable.Rows[0]["ScoreDateTime"].ToString()));

            // These fields are filled from the view only; AddSessionTimeSheet and
            // EditSessionTimeSheet never write them back.
            SessionTimeSheet.EducatorLMSID = Convert.ToInt32(dataTable.Rows[0]["EducatorLMSID"]);
            SessionTimeSheet.EducatorName = dataTable.Rows[0]["EducatorName"].ToString();
            SessionTimeSheet.EducatorFamily = dataTable.Rows[0]["EducatorFamily"].ToString();
            SessionTimeSheet.StudentLMSID = Convert.ToInt32(dataTable.Rows[0]["StudentLMSID"]);
            SessionTimeSheet.StudentName = dataTable.Rows[0]["StudentName"].ToString();
            SessionTimeSheet.StudentFamily = dataTable.Rows[0]["StudentFamily"].ToString();

            return true;
        }

        /// <summary>
        /// Swaps the held reference without any database access.
        /// </summary>
        public void SetSessionTimeSheet(SessionTimeSheetEntity entitySessionTimeSheet)
        {
            m_entitySessionTimeSheet = entitySessionTimeSheet;
        }
        
        public SessionTimeSheetEntity GetSessionTimeSheet()
        {
            return SessionTimeSheet;
        }
        
        /// <summary>
        /// Never returns null: a non-positive or unmatched ID yields the blank entity created by
        /// the constructor.
        /// </summary>
        public static SessionTimeSheetEntity GetSessionTimeSheet(int nSessionTimeSheetID)
        {
            SessionTimeSheetManagment sessionTimeSheetManagment = new SessionTimeSheetManagment(nSessionTimeSheetID);

            return sessionTimeSheetManagment.GetSessionTimeSheet();
        }

        /// <summary>
        /// Inserts the held entity and returns the ID from Insert, or -1 when Insert gives any
        /// negative value. ID and the name fields are not sent, and CreateDateTime is always the
        /// current PersianDateTime rather than the entity's own value.
        /// </summary>
        public int AddSessionTimeSheet()
        {
            DataBaseEx dbControl = new DataBaseEx(TableName, DatabaseType, ConnectionString);

            dbControl.AddField("ClientID", SessionTimeSheet.ClientID);
            dbControl.AddField("EducatorID", SessionTimeSheet.EducatorID);
            dbControl.AddField("StudentID", SessionTimeSheet.StudentID);
            dbControl.AddField("StartTime", SessionTimeSheet.StartTime);
            dbControl.AddField("FinishTime", SessionTimeSheet.FinishTime);
            dbControl.AddField("StatusID", SessionTimeSheet.StatusID);
            dbControl.AddField("Date", SessionTimeSheet.Date.Date);
            dbControl.AddField("Delay", SessionTimeSheet.Delay);
            dbControl.AddField("Description", SessionTimeSheet.Description, -1);
            dbControl.AddField("Active", SessionTimeSheet.Active);
            dbControl.AddField("AddFromClient", SessionTimeSheet.AddFromClient);
            dbControl.AddField("CreateDateTime", PersianDateTime.Now);
            dbControl.AddField("SessionPrice", SessionTimeSheet.SessionPrice);
            dbControl.AddField("HasScore", SessionTimeSheet.HasScore);
            dbControl.AddField("ScoreDateTime", SessionTimeSheet.ScoreDateTime);

            int nSessionTimeSheetID = dbControl.Insert();

            // Any negative result is mapped to -1, so callers only need to test for that one
            // value.
            if (nSessionTimeSheetID < 0)
            {
                return -1;
            }

            return nSessionTimeSheetID;
        }
        
        public static int AddSessionTimeSheet(SessionTimeSheetEntity entitySessionTimeSheet)
        {
            SessionTimeSheetManagment sessionTimeSheetManagment = new SessionTimeSheetManagment(entitySessionTimeSheet);

            return sessionTimeSheetManagment.AddSessionTimeSheet();
        }

        /// <summary>
        /// Writes every column that AddSessionTimeSheet writes except CreateDateTime, which keeps
        /// its insert-time value, to the row whose ID equals the held entity's ID.
        /// </summary>
        public bool EditSessionTimeSheet()
        {
            DataBaseEx dbControl = new DataBaseEx(TableName, DatabaseType, ConnectionString);

            dbControl.AddField("ClientID", SessionTimeSheet.ClientID);
            dbControl.AddField("EducatorID", SessionTimeSheet.EducatorID);
            dbControl.AddField("StudentID", SessionTimeSheet.StudentID);
            dbControl.AddField("StartTime", SessionTimeSheet.StartTime);
            dbControl.AddField("FinishTime", SessionTimeSheet.FinishTime);
            dbControl.AddField("StatusID", SessionTimeSheet.StatusID);
            dbControl.AddField("Date", SessionTimeSheet.Date.Date);
            dbControl.AddField("Delay", SessionTimeSheet.Delay);
            dbControl.AddField("Description", SessionTimeSheet.Description, -1);
            dbControl.AddField("Active", SessionTimeSheet.Active);
            dbControl.AddField("AddFromClient", SessionTimeSheet.AddFromClient);

            dbControl.AddField("SessionPrice", SessionTimeSheet.SessionPrice);
            dbControl.AddField("HasScore", SessionTimeSheet.HasScore);
            dbControl.AddField("ScoreDateTime", SessionTimeSheet.ScoreDateTime);            
            
            // The condition uses SessionTimeSheet.ID, so the entity must carry the ID of an
            // existing row for the update to reach it.
            return dbControl.Update("ID = " + SessionTimeSheet.ID);
        }
        
        public static bool EditSessionTimeSheet(SessionTimeSheetEntity entitySessionTimeSheet)
        {
            SessionTimeSheetManagment sessionTimeSheetManagment = new SessionTimeSheetManagment(entitySessionTimeSheet);

            return sessionTimeSheetManagment.EditSessionTimeSheet();
        }
        
        /// <summary>
        /// Deletes by the held entity's ID, with the same requirement as EditSessionTimeSheet.
        /// </summary>
        public bool RemoveSessionTimeSheet()
        {
            DataBaseEx dbControl = new DataBaseEx(TableName, DatabaseType, ConnectionString);

            return dbControl.Delete("ID = " + SessionTimeSheet.ID);
        }

        /// <summary>
        /// Deletes every row for that educator, date and start time, which may be more than one. It
        /// returns false without touching the database when any argument is not positive and false
        /// on any exception; true means only that the command ran, since the affected-row count is
        /// ignored.
        /// </summary>
        public static bool RemoveSessionByDateTime(int nEducatorID, int nDate, int nStartTime)
        {
            if (nEducatorID <= 0 || nDate <= 0 || nStartTime <= 0)
            {
                return false;
            }

            OleDbCommand dbCommand =
                new OleDbCommand("Delete From [{TABLE}] Where [EducatorID] = {EID} And [Date] = {DATE} And [StartTime] = {STIME}".Replace("{TABLE}", TableName).Replace("{EID}", nEducatorID.ToString()).Replace("{DATE}", nDate.ToString()).Replace("{STIME}", nStartTime.ToString()), new OleDbConnection(ConnectionString));

            try
            {
                dbCommand.Connection.Open();

                dbCommand.ExecuteNonQuery();
                return true;
            }

            catch
            {
                return false;
            }

            finally
            {
                // Runs after both return paths, so the connection is closed whether the command
                // succeeded or threw.
                dbCommand.Connection.Close();
            }
        }

        /// <summary>
        /// The caller's text is appended directly after Delete From [tblSessionTimeSheet], so it
        /// must begin with its own WHERE keyword; a null or empty condition returns false instead
        /// of deleting every row.
        /// </summary>
        public static bool RemoveSessions(string strCondition)
        {
            if (String.IsNullOrEmpty(strCondition))
            {
                return false;
            }

            OleDbCommand dbCommand =
                new OleDbCommand(("Delete From [{TABLE}] " + strCondition).Replace("{TABLE}", TableName), new OleDbConnection(ConnectionString));

            try
            {
                dbCommand.Connection.Open();

                dbCommand.ExecuteNonQuery();
                return true;
            }

            catch
            {
                return false;
            }

            finally
            {
                dbCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Loads the row first only to obtain its ID; if no row is found, the delete still runs
        /// using the blank entity's ID.
        /// </summary>
        public static bool RemoveSessionTimeSheet(int nSessionTimeSheetID)
        {
            if (nSessionTimeSheetID <= 0)
            {
                return false;
            }

            SessionTimeSheetManagment sessionTimeSheetManagment = new SessionTimeSheetManagment(nSessionTimeSheetID);
            
            return sessionTimeSheetManagment.RemoveSessionTimeSheet();
        }

        /// <summary>
        /// Changes only the Active column of the row with the held entity's ID; the in-memory
        /// entity's Active field is left unchanged.
        /// </summary>
        public bool ActivateSessionTimeSheet(bool bActivate)
        {
            DataBaseEx dbControl = new DataBaseEx(TableName, DatabaseType, ConnectionString);

            dbControl.AddField("Active", bActivate);
            
            return dbControl.Update("ID = " + SessionTimeSheet.ID);
        }
        
        public static bool ActivateSessionTimeSheet(int nSessionTimeSheetID, bool bActivate)
        {
            if (nSessionTimeSheetID <= 0)
            {
                return false;
            }

            SessionTimeSheetManagment sessionTimeSheetManagment = new SessionTimeSheetManagment(nSessionTimeSheetID);

            return sessionTimeSheetManagment.ActivateSessionTimeSheet(bActivate);
        }

        /// <summary>
        /// Always sets ClientID on row nID, and sets StatusID only when it is positive, so the
        /// default -1 leaves the status as it was. nID itself is not range-checked.
        /// </summary>
        public static bool SetClientID(int nID, int nClientID, int StatusID = -1)
        {
            DataBaseEx dbControl = new DataBaseEx(TableName, DatabaseType, ConnectionString);

            dbControl.AddField("ClientID", nClientID);
            if (StatusID > 0)
            {
                dbControl.AddField("StatusID", StatusID);
            }

            return dbControl.Update("ID = " + nID.ToString());
        }

        /// <summary>
        /// Counts active rows only. It returns -2 when any argument is not positive, -1 when
        /// opening or running the command throws, and otherwise the count, so invalid input and
        /// failure can be told apart.
        /// </summary>
        public static int SessionCountByDateTime(int nEducatorID, int nDate, int nStartTime)
        {
            if (nEducatorID <= 0 || nDate <= 0 || nStartTime <= 0)
            {
                return (-2);
            }

            OleDbCommand dbCommand =
                new OleDbCommand("SELECT Count(*) As [RecordsCount] FROM [{TABLE}] WHERE [Active] = 1 AND [EducatorID] = {EID} AND [Date] = {DATE} AND [StartTime] = {STIME}".Replace("{TABLE}", TableName).Replace("{EID}", nEducatorID.ToString()).Replace("{DATE}", nDate.ToString()).Replace("{STIME}", nStartTime.ToString()), new OleDbConnection(ConnectionString));

            try
            {
                dbCommand.Connection.Open();

                return Formatting.ToInt32(dbCommand.ExecuteScalar());
            }

            catch
            {
                return (-1);
            }

            finally
            {
                dbCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Uses the same codes as SessionCountByDateTime: -2 for a non-positive ID, -1 on failure,
        /// otherwise the number of active rows for the student.
        /// </summary>
        public static int StudentSessionsCount(int nStudentID)
        {
            if (nStudentID <= 0)
            {
                return (-2);
            }

            OleDbCommand dbCommand =
                new OleDbCommand("SELECT Count(*) As [RecordsCount] FROM [{TABLE}] WHERE [Active] = 1 AND [StudentID] = {KEY}".Replace("{TABLE}", TableName).Replace("{KEY}", nStudentID.ToString()), new OleDbConnection(ConnectionString));

            try
            {
                dbCommand.Connection.Open();

                return Formatting.ToInt32(dbCommand.ExecuteScalar());
            }

            catch
            {
                return (-1);
            }

            finally
            {
                dbCommand.Connection.Close();
            }
        }

        /// <summary>
        /// The extra text is joined with AND, so it must be a bare condition without WHERE; for
        /// student 5 and "[StatusID] = 1002" the query ends [StudentID] = 5 AND [StatusID] = 1002.
        /// </summary>
        public static int StudentSessionsCountByConsitions(int nStudentID, string strWhereConditions)
        {
            if (nStudentID <= 0)
            {
                return (-2);
            }

            string strCommand = "SELECT Count(*) As [RecordsCount] FROM [{TABLE}] WHERE [Active] = 1 AND [StudentID] = {KEY} {WHERE}";
            strCommand = strCommand.Replace("{TABLE}", TableName);
            strCommand = strCommand.Replace("{KEY}", nStudentID.ToString());
            if (!String.IsNullOrEmpty(strWhereConditions))
            {
                strCommand = strCommand.Replace("{WHERE}", "AND " + strWhereConditions);
            }
            else
            {
                // The placeholder must still be removed when there is no condition, or the literal
                // {WHERE} would remain in the SQL.
                strCommand = strCommand.Replace("{WHERE}", "");
            }

            OleDbCommand dbCommand = new OleDbCommand(strCommand, new OleDbConnection(ConnectionString));

            try
            {
                dbCommand.Connection.Open();

                return Formatting.ToInt32(dbCommand.ExecuteScalar());
            }

            catch
            {
                return (-1);
            }

            finally
            {
                dbCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Unknown (0) and any value not listed here fall to the default branch and return an empty
        /// string.
        /// </summary>
        public static string GetSessionTypeTitle(int nSessionTypeID)
        {
            switch (nSessionTypeID)
            {
                case (int)SessionTimeSheetManagment.TimesheetSessionTypes.Active:
                    return "حضور فعال";
                    
                case (int)SessionTimeSheetManagment.TimesheetSessionTypes.Reserved:
                    return "رزرو";
                    
                case (int)SessionTimeSheetManagment.TimesheetSessionTypes.InstitueCancel:
                    return "لغو از طرف آموزشگاه";
  
                case (int)SessionTimeSheetManagment.TimesheetSessionTypes.EducatorCancel:
                    return "لغو از طرف مربی";
                
                case (int)SessionTimeSheetManagment.TimesheetSessionTypes.TeacherAbsence:
                    return "غیبت مربی";
                                    
                case (int)SessionTimeSheetManagment.TimesheetSessionTypes.StudentAbsence:
                    return "پیش ثبت نام - حذف ثبت نام - غیبت توجیه نشده - غیبت توجیه شده";
                                    
                case (int)SessionTimeSheetManagment.TimesheetSessionTypes.StudentCancel:
                    return "لغو از طرف پذیرنده";
                                    
                case (int)SessionTimeSheetManagment.TimesheetSessionTypes.EducatorRest:
                    return "استراحت مربی";
                                    
                case (int)SessionTimeSheetManagment.TimesheetSessionTypes.Repair:
                    return "تعمیر";
                                    
                case (int)SessionTimeSheetManagment.TimesheetSessionTypes.ExtraSession:
                    return "غیر عادی";
                                    
                case (int)SessionTimeSheetManagment.TimesheetSessionTypes.Free:
                    return "تهی";
                                    
                default:
                    return "";
            }
        }

        /// <summary>
        /// Sums SessionPrice over active rows whose StatusID is 1002, the
        /// TimesheetSessionTypes.Active value. The codes are reversed from the count methods: -1
        /// for a non-positive ID and -2 on failure.
        /// </summary>
        public static int GetStudentSessionsPrice(int StudentID)
        {
            if (StudentID <= 0)
            {
                return (-1);
            }

            OleDbCommand dbCommand =
                new OleDbCommand("SELECT Sum(SessionPrice) FROM [{TABLE}] WHERE [Active] = 1 AND StatusID = 1002 AND [StudentID] = {KEY}".Replace("{TABLE}", TableName).Replace("{KEY}", StudentID.ToString()), new OleDbConnection(ConnectionString));

            try
            {
                dbCommand.Connection.Open();

                return Formatting.ToInt32(dbCommand.ExecuteScalar());
            }

            catch
            {
                return (-2);
            }

            finally
            {
                dbCommand.Connection.Close();
            }
        }
        /// <summary>
        /// Empty arguments drop their clause. For the filter "[StudentID] = 5", the sort "[Date]"
        /// and topCount 10, the text becomes SELECT TOP 10 * From [viwSessionTimeSheet] WHERE
        /// [StudentID] = 5 ORDER By [Date]. The filter must therefore omit WHERE and the sort must
        /// omit ORDER BY.
        /// </summary>
        public static DataTable GetTable(string strFilter = "", string strSort = "", int topCount = 0)
        {
            string selectionScript = "SELECT {TOP} * From [{T}] {COND} {SORT}";
            selectionScript = selectionScript.Replace("{T}", ViewName);
            selectionScript = selectionScript.Replace("{COND}", !String.IsNullOrEmpty(strFilter) ? ("WHERE " + strFilter) : "");
            selectionScript = selectionScript.Replace("{SORT}", !String.IsNullOrEmpty(strSort) ? ("ORDER By " + strSort) : "");
            // A zero or negative topCount means no row limit.
            if (topCount > 0)
            {
                selectionScript = selectionScript.Replace("{TOP}", "TOP " + topCount.ToString());
            }
            else
            {
                selectionScript = selectionScript.Replace("{TOP}", "");
            }

            return DataBaseEx.Execute(selectionScript, ConnectionString);
        }

        /// <summary>
        /// Sets HasScore on one row. ScoreDateTime is either stamped with the current compact
        /// PersianDateTime or assigned to itself, which keeps its value unchanged while the SET
        /// list still has two entries. Returns true only when at least one row was affected, so an
        /// unknown sessionID gives false.
        /// </summary>
        public static bool SetScoreFalg(int sessionID, bool hasScore, bool updateDateTime = true)
        {
            ArrayList liRHSStatement = new ArrayList();

            if (hasScore)
            {
                liRHSStatement.Add("[HasScore] = 1");
            }
            else
            {
                liRHSStatement.Add("[HasScore] = 0");
            }

            if (updateDateTime)
            {
                liRHSStatement.Add("[ScoreDateTime] = " + PersianDateTime.Now.ToCompact());
            }
            else
            {
                liRHSStatement.Add("[ScoreDateTime] = [ScoreDateTime]");
            }

            string strFormat = "UPDATE {0} SET {1} WHERE [ID] = {2}";
            string strResult = Formatting.ToString(liRHSStatement, ",");
            // For sessionID 8 the statement reads UPDATE tblSessionTimeSheet SET followed by the
            // joined assignments and WHERE [ID] = 8.
            string strSQL = String.Format(strFormat, TableName, strResult, sessionID);

            int retVal = DataBaseEx.ExecuteNonQuery(strSQL, ConnectionString);
            
            return retVal > 0;
        }

        /// <summary>
        /// تعداد جلسات غیر مهر شده مربوط به دانشجو
        /// </summary>
        public static int UnScoredCount(int studentID)
        {
            // Counts unscored rows for the student whose session has already ended, meaning either
            // dated today with FinishTime at or before the current time, or dated before today.
            // Unlike the other counts, inactive rows are included. Date and FinishTime are
            // compared as plain numbers, so the stored values must follow the same formats passed
            // in below.
            string sql = "SELECT CAST(COUNT(ID) AS INT) AS UnScoredCount FROM {0} WHERE ([HasScore] = 0) AND (StudentID = {1}) AND (((Date = {2}) AND (FinishTime <= {3})) OR(Date < {4}))";
            // Placeholders {2} and {4} both receive today's date in the yyyyMMdd form, and {3}
            // receives the current time in the hhmm form.
            sql = String.Format(sql, TableName, studentID, PersianDateTime.Now.ToString("yyyyMMdd", true), PersianDateTime.Now.ToString("hhmm", true), PersianDateTime.Now.ToString("yyyyMMdd", true));
            return Formatting.ToInt32( DataBaseEx.ExecuteScalar(sql ,ConnectionString));
        }
    }
}
