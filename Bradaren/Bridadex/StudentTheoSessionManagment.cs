/*
 * Loads, inserts, updates, deactivates and deletes student theory-session rows, moving data
 * between one held StudentTheoSessionEntity and the table named in AppParameters. Each operation
 * builds a fresh DataBaseEx from the shared table name, database type and connection string. Reads
 * use command text from resources with placeholders replaced. Writes add one field per entity
 * member and then insert or update. Static overloads wrap a temporary instance built from an ID or
 * an entity, so callers can act in one call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Bradaren.Samaneh;

namespace Bradaren.Bridadex
{
    public class StudentTheoSessionManagment
    {

        /// <summary>
        /// The single entity that every instance method reads from or fills; the constructors never
        /// leave it unset.
        /// </summary>
        private StudentTheoSessionEntity m_entityStudentTheoSession;
        public StudentTheoSessionEntity StudentTheoSession
        {
            get { return m_entityStudentTheoSession; }
            set { m_entityStudentTheoSession = value; }
        }
        
        public DatabaseTypes DatabaseType
        {
            get { return AppParameters.DatabaseType; }
        }

        public string ConnectionString
        {
            get { return AppParameters.ConnectionString; }
        }

        public string StudentTheoSessionTableName
        {
            get { return AppParameters.StudentTheoSessionTableName; }
        }

        public StudentTheoSessionManagment()
        {
            m_entityStudentTheoSession = new StudentTheoSessionEntity();

        }

        /// <summary>
        /// The fresh entity made first is replaced at once by the given one, so later edits act on
        /// the caller's object.
        /// </summary>
        public StudentTheoSessionManagment(StudentTheoSessionEntity entityStudentTheoSession)
        {
            m_entityStudentTheoSession = new StudentTheoSessionEntity();
            SetStudentTheoSession(entityStudentTheoSession);
        }

        /// <summary>
        /// Loading failures are not reported here, so the instance keeps a default entity when the
        /// ID is not found.
        /// </summary>
        public StudentTheoSessionManagment(int nStudentTheoSessionID)
        {
            m_entityStudentTheoSession = new StudentTheoSessionEntity();
            SetStudentTheoSession(nStudentTheoSessionID);
        }

       
        /// <summary>
        /// Non-positive IDs return false before any database work. Otherwise the resource query
        /// gets the table name and the ID put in its placeholders; for ID 42, "@[ID]" becomes "42".
        /// A null result or zero rows returns false and leaves the entity untouched. With rows,
        /// only the first row is copied field by field.
        /// </summary>
        public bool SetStudentTheoSession(int nStudentTheoSessionID)
        {
            if (nStudentTheoSessionID <= 0)
            {
                return false;
            }
            
            DataBaseEx database = new DataBaseEx(StudentTheoSessionTableName, DatabaseType, ConnectionString);
            string command = Properties.Resources.StudentTheoSession_GetStudentTheoSession;
            command = command.Replace("@[TABLE_NAME]", StudentTheoSessionTableName);
            command = command.Replace("@[ID]", nStudentTheoSessionID.ToString());

            database.Command = command;
            DataTable dt = database.Execute();
            if (dt == null)
            {
                return false;
            }
            if (dt.Rows.Count <= 0)
            {
                return false;
            }
            StudentTheoSession.ID = Convert.ToInt32(dt.Rows[0]["ID"]);
            StudentTheoSession.StudentID = Convert.ToInt32(dt.Rows[0]["StudentID"]);
            StudentTheoSession.StartTime = Convert.ToInt32(dt.Rows[0]["StartTime"]);
            StudentTheoSession.FinishTime = Convert.ToInt32(dt.Rows[0]["FinishTime"]);
            StudentTheoSession.ClassID = Convert.ToInt32(dt.Rows[0]["ClassID"]);
            StudentTheoSession.EduName = dt.Rows[0]["EduName"].ToString();
            StudentTheoSession.Date = Convert.ToInt32(dt.Rows[0]["Date"]);
            StudentTheoSession.Status = Convert.ToByte(dt.Rows[0]["Status"]);
            StudentTheoSession.Type = Convert.ToInt32(dt.Rows[0]["Type"]);

            return true;
        }

        public void SetStudentTheoSession(StudentTheoSessionEntity entityStudentTheoSession)
        {
            StudentTheoSession = entityStudentTheoSession;
        }

        public StudentTheoSessionEntity GetStudentTheoSession()
        {
            return m_entityStudentTheoSession;
        }

        /// <summary>
        /// The load result is discarded, so an unknown ID yields the default entity from the
        /// constructor rather than null.
        /// </summary>
        public static StudentTheoSessionEntity GetStudentTheoSession(int nStudentTheoSessionID)
        {
            StudentTheoSessionManagment studentTheoSessionManagment = new StudentTheoSessionManagment(nStudentTheoSessionID);
            return studentTheoSessionManagment.GetStudentTheoSession();
        }

        /// <summary>
        /// Any negative ID from Insert is returned as -1, and any exception as -2, so callers can
        /// tell a rejected insert from a failed call.
        /// </summary>
        public int AddStudentTheoSession()
        {
            try
            {
                DataBaseEx database = new DataBaseEx(StudentTheoSessionTableName, DatabaseType, ConnectionString);
                database.AddField("ID", StudentTheoSession.ID);
                database.AddField("StudentID", StudentTheoSession.StudentID);
                database.AddField("StartTime", StudentTheoSession.StartTime);
                database.AddField("FinishTime", StudentTheoSession.FinishTime);
                database.AddField("ClassID", StudentTheoSession.ClassID);
                database.AddField("EduName", StudentTheoSession.EduName, -1);
                database.AddField("Date", StudentTheoSession.Date);
                database.AddField("Status", StudentTheoSession.Status);
                database.AddField("Type", StudentTheoSession.Type);
                int nStudentTheoSessionID = database.Insert();
                if (nStudentTheoSessionID < 0)
                {
                    return -1;
                }
                return nStudentTheoSessionID;
            }
            catch
            {
                return -2;
            }
        }

        public static int AddStudentTheoSession(StudentTheoSessionEntity entityStudentTheoSession)
        {
            StudentTheoSessionManagment studentTheoSessionManagment = new StudentTheoSessionManagment(entityStudentTheoSession);
            return studentTheoSessionManagment.AddStudentTheoSession();
        }

        /// <summary>
        /// The row to change is chosen by the entity's own ID, so that ID must be set first. Unlike
        /// the insert, exceptions are not caught here.
        /// </summary>
        public bool EditStudentTheoSession()
        {
            DataBaseEx database = new DataBaseEx(StudentTheoSessionTableName, DatabaseType, ConnectionString);
            database.AddField("ID", StudentTheoSession.ID);
            database.AddField("StudentID", StudentTheoSession.StudentID);
            database.AddField("StartTime", StudentTheoSession.StartTime);
            database.AddField("FinishTime", StudentTheoSession.FinishTime);
            database.AddField("ClassID", StudentTheoSession.ClassID);
            database.AddField("EduName", StudentTheoSession.EduName, -1);
            database.AddField("Date", StudentTheoSession.Date);
            database.AddField("Status", StudentTheoSession.Status);
            database.AddField("Type", StudentTheoSession.Type);
            return database.Update("ID=" + StudentTheoSession.ID.ToString());
        }

        public static bool EditStudentTheoSession(StudentTheoSessionEntity entityStudentTheoSession)
        {
            StudentTheoSessionManagment studentTheoSessionManagment = new StudentTheoSessionManagment(entityStudentTheoSession);
            return studentTheoSessionManagment.EditStudentTheoSession();
        }

        /// <summary>
        /// Static, so it reads the connection settings from AppParameters directly. The delete
        /// command fills the class and student placeholders from the arguments.
        /// </summary>
        public static bool RemoveSessions(int nStudentID, int nClassID)
        {
            DataBaseEx database = new DataBaseEx(AppParameters.StudentTheoSessionTableName, AppParameters.DatabaseType, AppParameters.ConnectionString);
            string command = Properties.Resources.StudentTheo_DeleteSession;
            command = command.Replace("@[CLASS_ID]", nClassID.ToString());
            command = command.Replace("@[STUDENT_ID]", nStudentID.ToString());
            return database.Delete(command);
        }

        /// <summary>
        /// Only the Active column is written, and it is matched by the held entity's ID.
        /// </summary>
        public bool ActivateStudentTheoSession(bool bActivate)
        {
            
            DataBaseEx database = new DataBaseEx(StudentTheoSessionTableName, DatabaseType, ConnectionString);
            database.AddField("Active", bActivate);
            return database.Update("ID=" + StudentTheoSession.ID.ToString());
        }

        /// <summary>
        /// Rejects non-positive IDs without a query. The constructor then loads the row, and the
        /// update uses whatever ID the entity holds after that load.
        /// </summary>
        public static bool ActivateStudentTheoSession(int nStudentTheoSessionID, bool bActivate)
        {
            if (nStudentTheoSessionID <= 0)
            {
                return false;
            }
            StudentTheoSessionManagment studentTheoSessionManagment = new StudentTheoSessionManagment(nStudentTheoSessionID);
            return studentTheoSessionManagment.ActivateStudentTheoSession(bActivate);
        }
    }
}
