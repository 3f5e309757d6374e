/*
 * Loads, inserts, updates and deletes rows of the course-student registration table, holding one
 * CourseStudentEntity as working state. Instance methods act on that entity, keyed by its ID. The
 * static overloads build a throwaway instance from an ID or an entity and call the matching
 * instance method. The table name, database type and connection string are read from AppParameters
 * on each use, and every operation creates its own DataBaseEx. An instance method that targets a
 * row by ID only hits the intended row once a load has filled in the entity's ID, which otherwise
 * defaults to 0.
 */
using System;
using System.Data;

namespace Bradaren.LMS
{
    /// <summary>
    /// CourseStudentManagement
    /// </summary>
    public class CourseStudentManagment
    {
        /// <summary>
        /// Working record for all instance methods; it becomes null only if a caller assigns null
        /// through the setter or SetCourseStudent.
        /// </summary>
        private CourseStudentEntity m_entityCourseStudent;

        public CourseStudentEntity CourseStudent
        {
            get { return m_entityCourseStudent; }
            set { m_entityCourseStudent = value; }
        }

        /// <summary>
        /// Read through to AppParameters on every access, so a changed setting takes effect on the
        /// next query.
        /// </summary>
        public static DatabaseTypes DatabaseType
        {
            get { return AppParameters.SiteDatabaseType; }
        }

        public static string ConnectionString
        {
            get { return AppParameters.SiteConnectionString; }
        }

        public static string CourseStudentTableName
        {
            get { return AppParameters.CourseStudentsTableName; }
        }
        /// <summary>
        /// .ctor
        /// </summary>
        public CourseStudentManagment()
        {
            m_entityCourseStudent = new CourseStudentEntity();
        }
        /// <summary>
        /// .ctor
        /// </summary>
        public CourseStudentManagment(CourseStudentEntity entityCourseStudent)
        {
            // The blank entity is at once replaced by the caller's own object, so later changes
            // here and in the caller's object are shared.
            CourseStudent = new CourseStudentEntity();
            SetCourseStudent(entityCourseStudent);
        }
        /// <summary>
        /// .ctor
        /// </summary>
        public CourseStudentManagment(int nCourseStudentID)
        {
            // If loading fails (ID of 0 or less, or no matching row), the blank entity stays, with
            // ID 0.
            CourseStudent = new CourseStudentEntity();
            SetCourseStudent(nCourseStudentID);
        }

        public bool SetCourseStudent(int nCourseStudentID)
        {
            // Returns false without touching the entity for a non-positive ID, a null result or an
            // empty result, so the entity is only overwritten once a row is found.
            if (nCourseStudentID <= 0)
                return false;
            DataBaseEx dbEx = new DataBaseEx(CourseStudentTableName,
                DatabaseType, ConnectionString);
            string strCommand = @"SELECT * FROM {0} WHERE ID=" + nCourseStudentID.ToString();
            // The {0} placeholder is replaced textually with the configured table name rather than
            // through string.Format.
            strCommand = strCommand.Replace("{0}", CourseStudentTableName);
            dbEx.Command = strCommand;
            DataTable dt = dbEx.Execute();
            if (dt == null)
                return false;
            if (dt.Rows.Count <= 0)
                return false;
            // Only the first row is read, and Convert throws if any of these columns holds DBNull.
            CourseStudent.ID = Convert.ToInt32(dt.Rows[0]["ID"]);
            CourseStudent.ClientID = Convert.ToInt32(dt.Rows[0]["ClientID"]);
            CourseStudent.CourseID = Convert.ToInt32(dt.Rows[0]["CourseID"]);
            CourseStudent.StudentID = Convert.ToInt32(dt.Rows[0]["StudentID"]);
            // The registration time is stored as a compact number: its text is parsed as a double
            // and handed to PersianDateTime.FromCompactFormat, so non-numeric text throws a
            // FormatException here.
            CourseStudent.RegisterDateTime = PersianDateTime.FromCompactFormat(double.Parse(dt.Rows[0]["RegisterDateTime"].ToString()));
            CourseStudent.RegisterTypeID = Convert.ToInt32(dt.Rows[0]["RegisterTypeID"]);
            CourseStudent.Confirmed = Convert.ToBoolean(dt.Rows[0]["Confirmed"]);
            return true;
        }

        public void SetCourseStudent(CourseStudentEntity entityCourseStudent)
        {
            // Stores the reference as given, with no copy.
            this.CourseStudent = entityCourseStudent;
        }

        public CourseStudentEntity GetCourseStudent()
        {
            return this.CourseStudent;
        }

        public static CourseStudentEntity GetCourseStudent(int nCourseStudentID)
        {
            // Never returns null: for an unknown or non-positive ID the result is a blank entity
            // with ID 0.
            CourseStudentManagment courseStudentManagment = new CourseStudentManagment(nCourseStudentID);
            return courseStudentManagment.GetCourseStudent();
        }

        public int AddCourseStudent()
        {
            DataBaseEx dbEx = new DataBaseEx(CourseStudentTableName,
            DatabaseType, ConnectionString);
            dbEx.AddField("ClientID", CourseStudent.ClientID);
            dbEx.AddField("CourseID", CourseStudent.CourseID);
            dbEx.AddField("StudentID", CourseStudent.StudentID);
            dbEx.AddField("RegisterDateTime", CourseStudent.RegisterDateTime, default(PersianDateTimeParts));
            dbEx.AddField("RegisterTypeID", CourseStudent.RegisterTypeID);
            dbEx.AddField("Confirmed", CourseStudent.Confirmed);
            // Any negative result from Insert becomes -1, while zero and positive values pass
            // through unchanged. The new ID is returned but not written back to CourseStudent.ID.
            int nCourseStudentID = dbEx.Insert();
            if (nCourseStudentID < 0)
                return -1;
            return nCourseStudentID;
        }

        public static int AddCourseStudent(CourseStudentEntity entityCourseStudent)
        {
            CourseStudentManagment courseStudentManagment = new CourseStudentManagment(entityCourseStudent);
            return courseStudentManagment.AddCourseStudent();
        }

        public bool EditCourseStudent()
        {
            DataBaseEx dbEx = new DataBaseEx(CourseStudentTableName,
            DatabaseType, ConnectionString);
            dbEx.AddField("ClientID", CourseStudent.ClientID);
            dbEx.AddField("CourseID", CourseStudent.CourseID);
            dbEx.AddField("StudentID", CourseStudent.StudentID);
            dbEx.AddField("RegisterDateTime", CourseStudent.RegisterDateTime, default(PersianDateTimeParts));
            dbEx.AddField("RegisterTypeID", CourseStudent.RegisterTypeID);
            dbEx.AddField("Confirmed", CourseStudent.Confirmed);

            // Overwrites every column except ID on the row whose ID matches the entity, so an
            // entity that was never loaded filters on ID=0.
            return dbEx.Update("ID=" + CourseStudent.ID.ToString());
        }

        public static bool EditCourseStudent(CourseStudentEntity entityCourseStudent)
        {
            CourseStudentManagment courseStudentManagment = new CourseStudentManagment(entityCourseStudent);
            return courseStudentManagment.EditCourseStudent();
        }

        public bool RemoveCourseStudent()
        {
            DataBaseEx dbEx = new DataBaseEx(CourseStudentTableName, DatabaseType, ConnectionString);
            return dbEx.Delete("ID=" + CourseStudent.ID.ToString());
        }

        public static bool RemoveCourseStudent(int nCourseStudentID)
        {
            if (nCourseStudentID <= 0)
                return false;
            // An ID with no matching row leaves the entity's ID at 0, so the delete that follows
            // is filtered on ID=0. The same holds for the static Activate and SetConfirmed
            // overloads.
            CourseStudentManagment courseStudentManagment = new CourseStudentManagment(nCourseStudentID);
            return courseStudentManagment.RemoveCourseStudent();
        }

        public static bool RemoveStudentCourses(int studentID, int courseID = 0)
        {
            if (studentID <= 0)
                return false;

            DataBaseEx dbEx = new DataBaseEx(CourseStudentTableName, DatabaseType, ConnectionString);
            string strWhereClause = "StudentID=" + studentID.ToString();
            // With the default courseID of 0, every registration of the student is deleted. For
            // example, studentID 5 and courseID 3 give "StudentID=5 AND CourseID=3".
            if (courseID > 0)
                strWhereClause += " AND CourseID=" + courseID.ToString();

            return dbEx.Delete(strWhereClause);
        }

        public bool ActivateCourseStudent(bool bActivate)
        {
            DataBaseEx dbEx = new DataBaseEx(CourseStudentTableName, DatabaseType, ConnectionString);
            // Only the Active column is written. The in-memory entity is not changed and has no
            // field for it.
            dbEx.AddField("Active", bActivate);
            return dbEx.Update("ID=" + CourseStudent.ID.ToString());
        }

        public static bool ActivateCourseStudent(int nCourseStudentID, bool bActivate)
        {
            if (nCourseStudentID <= 0)
                return false;
            CourseStudentManagment courseStudentManagment = new CourseStudentManagment(nCourseStudentID);
            return courseStudentManagment.ActivateCourseStudent(bActivate);
        }

        public bool SetConfirmed(bool bConfirmed)
        {
            // Writes only the Confirmed column for the row keyed by the entity's ID. The entity's
            // own Confirmed flag keeps its old value.
            DataBaseEx dbEx = new DataBaseEx(CourseStudentTableName, DatabaseType, ConnectionString);
            dbEx.AddField("Confirmed", bConfirmed);
            return dbEx.Update("ID=" + CourseStudent.ID.ToString());
        }

        public static CourseStudentEntity GetStudentCourse(int nStudentID)
        {
            if (nStudentID <= 0)
                return null;
            DataBaseEx dbEx = new DataBaseEx(AppParameters.CourseStudentsTableName, AppParameters.SiteDatabaseType, AppParameters.SiteConnectionString);

			// Orders the student's registrations newest first by RegisterDateTime and keeps one
			// row.
			string strCommand = "SELECT TOP 1 *"
                                +" FROM " + AppParameters.CourseStudentsTableName
                                +" CS WHERE CS.StudentID=" + nStudentID.ToString()
                                +" ORDER BY CS.RegisterDateTime DESC";

			dbEx.Command = strCommand;
            // The scalar result is taken as the registration ID. Only a positive value leads to a
            // full reload by ID; otherwise null is returned.
            int nCourseStudentID = Formatting.ToInt32(dbEx.ExecuteScalar());

            if (nCourseStudentID > 0)
            {
                CourseStudentManagment cManagment = new CourseStudentManagment(nCourseStudentID);
                return cManagment.CourseStudent;
            }

            return null;
        }

        public static int GetStudentCourseID(int nStudentID)
        {
            if (nStudentID <= 0)
                return 0;

            DataBaseEx dbEx = new DataBaseEx(AppParameters.CourseStudentsTableName, AppParameters.SiteDatabaseType, AppParameters.SiteConnectionString);
			// Uses the same newest-first ordering as GetStudentCourse but selects CourseID
			// directly, so the scalar is the course of the latest registration.
			string strCommand = "SELECT TOP 1 CourseID FROM " + AppParameters.CourseStudentsTableName
								+ " WHERE StudentID=" + nStudentID.ToString()
								+ " ORDER BY RegisterDateTime DESC";
            dbEx.Command = strCommand;

            return Formatting.ToInt32(dbEx.ExecuteScalar());
        }

        public static bool SetConfirmed(int nCourseStudentID, bool bConfirmed)
        {
            if (nCourseStudentID <= 0)
                return false;
            CourseStudentManagment cCourseStudent = new CourseStudentManagment(nCourseStudentID);
            return cCourseStudent.SetConfirmed(bConfirmed);
        }
    }
}
