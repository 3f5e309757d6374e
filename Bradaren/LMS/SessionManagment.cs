/*
 * Loads, inserts, updates, deactivates and deletes rows of the session table, and counts rows of
 * the session-students table, by building DataBaseEx calls from one in-memory SessionEntity. Table
 * names, database type and connection string are read from AppParameters on every access, so each
 * call uses the current settings. Instance methods work on the held entity: load it with
 * SetSession(int) or hand one in before calling AddSession, EditSession or ActivateSession. Each
 * static overload builds a temporary instance around its argument and forwards to the matching
 * instance method.
 */
using System;
using System.Security.Cryptography;
using System.Data;

namespace Bradaren.LMS
{
    #region class SessionManagment
    public class SessionManagment
    {
        #region				Fields

        /// <summary>
        /// Shared state for every instance method. The constructors always set it to a non-null
        /// entity, but the Session setter accepts any value.
        /// </summary>
        private SessionEntity m_entitySession;

        #endregion			Fields

        #region				Properties

        public SessionEntity Session
        {
            get { return m_entitySession; }
            set { m_entitySession = value; }
        }

        public DatabaseTypes DatabaseType
        {
            get { return AppParameters.SiteDatabaseType; }
        }

        public string ConnectionString
        {
            get { return AppParameters.SiteConnectionString; }
        }

        public string SessionTableName
        {
            get { return AppParameters.SessionTableName; }
        }

        public string SessionStudentsTableName
        {
            get { return AppParameters.SessionStudentsTableName; }
        }

        #endregion			Properties

        #region				Actions

        public enum TheoSessionType
        {
            Unknown = 0,
            AeenNamaeh = 1,
            Fanni = 2
        }

        public SessionManagment()
        {
            m_entitySession = new SessionEntity();
        }

        /// <summary>
        /// The empty entity created first is replaced at once by the caller's reference. The
        /// manager therefore works on the caller's object, and later loads write into it.
        /// </summary>
        public SessionManagment(SessionEntity entitySession)
        {
            m_entitySession = new SessionEntity();
            SetSession(entitySession);
        }

        /// <summary>
        /// The result of SetSession is ignored here. For an unknown or non-positive ID, the manager
        /// keeps a freshly constructed entity rather than failing.
        /// </summary>
        public SessionManagment(int nSessionID)
        {
            m_entitySession = new SessionEntity();
            SetSession(nSessionID);
        }

        /// <summary>
        /// Returns false for a non-positive ID, a null result or no matching row, and leaves
        /// Session unchanged in those cases. Otherwise it copies the first row into the existing
        /// entity field by field.
        /// </summary>
        public bool SetSession(int nSessionID)
        {
            if (nSessionID <= 0)
                return false;

            DataBaseEx db = new DataBaseEx(SessionTableName, DatabaseType, ConnectionString);
            string strCommand = "SELECT * FROM [$Table] WHERE [ID]=$ID;";
            strCommand = strCommand.Replace("$Table", SessionTableName);
            strCommand = strCommand.Replace("$ID", nSessionID.ToString());
            db.Command = strCommand;

            DataTable dtrSession = db.Execute();
            if (dtrSession == null)
                return false;

            if (dtrSession.Rows.Count <= 0)
                return false;

            Session.ID = Convert.ToInt32(dtrSession.Rows[0]["ID"]);
            Session.ClientID = Convert.ToInt32(dtrSession.Rows[0]["ClientID"]);
            Session.Title = dtrSession.Rows[0]["Title"].ToString();
            Session.Description = dtrSession.Rows[0]["Description"].ToString();
            Session.TypeID = Convert.ToInt32(dtrSession.Rows[0]["TypeID"]);
            Session.CourseID = Convert.ToInt32(dtrSession.Rows[0]["CourseID"]);
            Session.TeacherID = Convert.ToInt32(dtrSession.Rows[0]["TeacherID"]);
            Session.Headings = dtrSession.Rows[0]["Headings"].ToString();
            // Date columns hold a number in PersianDateTime compact form. The value is turned into
            // text and parsed as a double, so a null column throws here.
            Session.StartDateTime = PersianDateTime.FromCompactFormat(double.Parse(dtrSession.Rows[0]["StartDateTime"].ToString()));
            Session.FinishDateTime = PersianDateTime.FromCompactFormat(double.Parse(dtrSession.Rows[0]["FinishDateTime"].ToString()));
            Session.PlaceID = Convert.ToInt32(dtrSession.Rows[0]["PlaceID"]);
            // Active is read through its text form, so bool.Parse needs "True" or "False".
            Session.Active = bool.Parse(dtrSession.Rows[0]["Active"].ToString());

            return true;
        }

        public void SetSession(SessionEntity entitySession)
        {
            Session = entitySession;
        }

        public SessionEntity GetSession()
        {
            return Session;
        }

        /// <summary>
        /// Never returns null for a missing session. It returns whatever SetSession left in a new
        /// instance, which is a default entity if the load failed.
        /// </summary>
        public static SessionEntity GetSession(int nSessionID)
        {
            SessionManagment sessionManagment = new SessionManagment(nSessionID);
            return sessionManagment.GetSession();
        }

        /// <summary>
        /// ID is not sent, so the database assigns it. The new ID is returned, and any negative
        /// result from Insert is returned as -1. Session.ID is not updated with the new value.
        /// </summary>
        public int AddSession()
        {
            DataBaseEx db = new DataBaseEx(SessionTableName, DatabaseType, ConnectionString);
            db.AddField("ClientID", Session.ClientID);
            db.AddField("Title", Session.Title, -1);
            db.AddField("Description", Session.Description, -1);
            db.AddField("TypeID", Session.TypeID);
            db.AddField("CourseID", Session.CourseID);
            db.AddField("TeacherID", Session.TeacherID);
            db.AddField("Headings", Session.Headings, -1);
            db.AddField("StartDateTime", Session.StartDateTime, PersianDateTimeParts.CompactFormat);
            db.AddField("FinishDateTime", Session.FinishDateTime, PersianDateTimeParts.CompactFormat);
            db.AddField("PlaceID", Session.PlaceID);
            db.AddField("Active", Session.Active);

            int nSessionID = db.Insert();
            if (nSessionID < 0)
                return -1;
            return nSessionID;
        }

        public static int AddSession(SessionEntity entitySession)
        {
            SessionManagment sessionManagment = new SessionManagment(entitySession);
            return sessionManagment.AddSession();
        }

        /// <summary>
        /// Writes the same column list as AddSession, so the two lists must be changed together.
        /// The row is picked by Session.ID, which must already hold the stored ID.
        /// </summary>
        public bool EditSession()
        {
            DataBaseEx db = new DataBaseEx(SessionTableName, DatabaseType, ConnectionString);
            db.AddField("ClientID", Session.ClientID);
            db.AddField("Title", Session.Title, -1);
            db.AddField("Description", Session.Description, -1);
            db.AddField("TypeID", Session.TypeID);
            db.AddField("CourseID", Session.CourseID);
            db.AddField("TeacherID", Session.TeacherID);
            db.AddField("Headings", Session.Headings, -1);
            db.AddField("StartDateTime", Session.StartDateTime, PersianDateTimeParts.CompactFormat);
            db.AddField("FinishDateTime", Session.FinishDateTime, PersianDateTimeParts.CompactFormat);
            db.AddField("PlaceID", Session.PlaceID);
            db.AddField("Active", Session.Active);

            return db.Update("[ID]=" + Session.ID.ToString());
        }

        public static bool EditSession(SessionEntity entitySession)
        {
            SessionManagment sessionManagment = new SessionManagment(entitySession);
            return sessionManagment.EditSession();
        }

        /// <summary>
        /// Deletes every session row whose CourseID matches, not only one. It is static, so it
        /// reads AppParameters directly instead of the instance properties.
        /// </summary>
        public static bool RemoveCourseSessions(int nCourseID)
        {
            if (nCourseID <= 0)
                return false;

            DataBaseEx db = new DataBaseEx(AppParameters.SessionTableName, AppParameters.SiteDatabaseType, AppParameters.SiteConnectionString);
            return db.Delete("CourseID=" + nCourseID.ToString());
        }

        /// <summary>
        /// Updates only the Active column of the row matching Session.ID. The in-memory
        /// Session.Active keeps its old value.
        /// </summary>
        public bool ActivateSession(bool bActivate)
        {
            DataBaseEx db = new DataBaseEx(SessionTableName, DatabaseType, ConnectionString);
            db.AddField("Active", bActivate);

            return db.Update("ID=" + Session.ID.ToString());
        }

        /// <summary>
        /// Loads the full row first only to obtain its ID, so a missing session still reaches
        /// Update with whatever ID the default entity holds.
        /// </summary>
        public static bool ActivateSession(int nSessionID, bool bActivate)
        {
            if (nSessionID <= 0)
                return false;

            SessionManagment sessionManagment = new SessionManagment(nSessionID);
            return sessionManagment.ActivateSession(bActivate);
        }

        /// <summary>
        /// Returns -1 for a non-positive ID. Otherwise it returns the number of session-students
        /// rows with that SessionID, for example 0 when none are enrolled.
        /// </summary>
        public static int SessionStudentsCount(int nSessionID)
        {
            if (nSessionID <= 0)
                return -1;

            DataBaseEx db = new DataBaseEx(AppParameters.SessionStudentsTableName, AppParameters.SiteDatabaseType, AppParameters.SiteConnectionString);
            string strCommand = "SELECT COUNT(*) FROM [$Table] WHERE [SessionID]=$SessionID";
            strCommand = strCommand.Replace("$Table", AppParameters.SessionStudentsTableName);
            strCommand = strCommand.Replace("$SessionID", "" + nSessionID.ToString());
            db.Command = strCommand;
            return (int)db.ExecuteScalar();
        }

        #endregion			Actions
    }
    #endregion class SessionManagment
}
