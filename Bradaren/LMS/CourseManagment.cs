/*
 * Loads, saves, deletes and queries course records through DataBaseEx, using the table name,
 * database type and connection string from AppParameters. The instance methods work on the
 * CourseEntity held in Course: SetCourse(int) or SetCourseByClientID fills it from a row, and
 * AddCourse, EditCourse, RemoveCourse and ActivateCourse write it back or act on its ID. Each
 * static wrapper builds a temporary CourseManagment, loading or assigning the course first, and
 * then calls the matching instance method. The remaining statics read the course-student and
 * session tables and write single date columns. Every SQL string is a template whose "Table" and
 * "0" placeholders are replaced with the table name and the numeric argument.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Bradaren.LMS
{
	public class CourseManagment
	{
		#region Constructors
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CourseManagment()
		{
			// Starts with a fresh entity so Course is set even before any load.
			m_entityCourse = new CourseEntity();
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CourseManagment(CourseEntity entityCourse)
		{
			// The fresh entity is replaced at once by SetCourse, which assigns the caller's entity
			// as Course.
			m_entityCourse = new CourseEntity();
			SetCourse(entityCourse);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CourseManagment(int nCourseID)
		{
			// Created before the lookup so that, if SetCourse finds no row or gets an ID of 0 or
			// less, Course remains this default entity and is not left unset.
			m_entityCourse = new CourseEntity();
			SetCourse(nCourseID);
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// Backing field for Course; every load, save and delete in this class reads or fills the
		/// entity held here.
		/// </summary>
		private CourseEntity m_entityCourse;
		public CourseEntity Course
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
			{
				m_entityCourse = value;
			}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
			{
				return this.m_entityCourse;
			}
		}

		public DatabaseTypes DatabaseType
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
			{
				return AppParameters.SiteDatabaseType;
			}
		}

		public string ConnectionString
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
			{
				return AppParameters.SiteConnectionString;
			}
		}

		public string CourseTableName
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
			{
				return AppParameters.CourseTableName;
			}
		}
		#endregion

        #region SetCourse(...)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetCourseByClientID(int nClientCourseID)
        {
            // Client IDs of 0 or less are rejected before any query is run.
            if (nClientCourseID <= 0)
            {
                return false;
            }

            DataBaseEx db = new DataBaseEx(CourseTableName, DatabaseType, ConnectionString);
            string strCommand = "SELECT ID FROM Table WHERE ClientID = 0";
            strCommand = strCommand.Replace("Table", CourseTableName);
            // For client ID 15 the WHERE clause becomes "ClientID = 15".
            strCommand = strCommand.Replace("0", nClientCourseID.ToString());
            db.Command = strCommand;
            int nCourseId = Formatting.ToInt32(db.ExecuteScalar());
            // A result that converts to 0 is taken as no match; otherwise the full row is loaded
            // by the local ID that was found.
            if (nCourseId != 0)
            {
                SetCourse(nCourseId);
                return true;
            }

            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetCourse(int nCourseID)
		{
			// IDs of 0 or less return false without a query, and Course is left untouched.
			if (nCourseID <= 0)
			{
				return false;
			}

			DataBaseEx db = new DataBaseEx(CourseTableName, DatabaseType, ConnectionString);
			string strCommand = "SELECT * FROM Table WHERE ID = 0";
			strCommand = strCommand.Replace("Table", CourseTableName);
			// For course 42 the WHERE clause becomes "ID = 42".
			strCommand = strCommand.Replace("0", nCourseID.ToString());
			db.Command = strCommand;
			System.Data.DataTable dtblCourse = db.Execute();
			// A null table or an empty result returns false, and Course keeps its earlier values.
			if (dtblCourse == null)
			{
				return false;
			}
			if (dtblCourse.Rows.Count <= 0)
			{
				return false;
			}

			// Copies the first row into the current Course object field by field; Active and
			// Closed are parsed from their text form.
			Course.ID = System.Convert.ToInt32(dtblCourse.Rows[0]["ID"]);
			Course.Active = Boolean.Parse(dtblCourse.Rows[0]["Active"].ToString());
			Course.ClientID = System.Convert.ToInt32(dtblCourse.Rows[0]["ClientID"]);
            Course.TypeID = System.Convert.ToInt32(dtblCourse.Rows[0]["TypeID"]);
            Course.Title = dtblCourse.Rows[0]["Title"].ToString();
            Course.PreCourseID = System.Convert.ToInt32(dtblCourse.Rows[0]["PreCourseID"]);
            // Date columns hold numbers, so each value is parsed as a double and converted with
            // FromCompactFormat; AddCourse and EditCourse write these same columns with
            // PersianDateTimeParts.Long.
            Course.ExamDateTime = PersianDateTime.FromCompactFormat(Double.Parse(dtblCourse.Rows[0]["ExamDateTime"].ToString()));
            Course.ExamDescription = dtblCourse.Rows[0]["ExamDescription"].ToString();
            Course.Duration = System.Convert.ToInt32(dtblCourse.Rows[0]["Duration"]);
            Course.Closed = Boolean.Parse(dtblCourse.Rows[0]["Closed"].ToString());
            Course.MaxStudents = System.Convert.ToInt32(dtblCourse.Rows[0]["MaxStudents"]);
            Course.MinRegisterFee = System.Convert.ToInt32(dtblCourse.Rows[0]["MinRegisterFee"]);
            Course.GroupID = System.Convert.ToInt32(dtblCourse.Rows[0]["GroupID"]);
            Course.Description = dtblCourse.Rows[0]["Description"].ToString();
            Course.RegsiterStartDateTime = PersianDateTime.FromCompactFormat(Double.Parse(dtblCourse.Rows[0]["RegisterStartDateTime"].ToString()));
			Course.RegisterFinishDateTime = PersianDateTime.FromCompactFormat(Double.Parse(dtblCourse.Rows[0]["RegisterFinishDateTime"].ToString()));
			Course.CreateDateTime = PersianDateTime.FromCompactFormat(Double.Parse(dtblCourse.Rows[0]["CreateDateTime"].ToString()));
			Course.LastModyfiedDateTime = PersianDateTime.FromCompactFormat(Double.Parse(dtblCourse.Rows[0]["LastModyfiedDateTime"].ToString()));
			Course.StartDateTime = PersianDateTime.FromCompactFormat(Double.Parse(dtblCourse.Rows[0]["StartDateTime"].ToString()));
			Course.FinishDateTime = PersianDateTime.FromCompactFormat(Double.Parse(dtblCourse.Rows[0]["FinishDateTime"].ToString()));
			
			return true;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetCourse(CourseEntity entityCourse)
		{
			// Only the reference is replaced; no database access happens here.
			Course = entityCourse;
		}
		#endregion

		#region GetCourse(...)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CourseEntity GetCourse()
		{
			return this.Course;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CourseEntity GetCourse(int nCourseID)
		{
			// Returns the constructor's default entity when the ID is 0 or less or no row matches,
			// so callers should check the returned ID rather than expect null.
			CourseManagment cm = new CourseManagment(nCourseID);
			return cm.Course;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetCourseIDByClientID(int nClientCourseID)
        {
            // Returns 0 for IDs of 0 or less, the same value SetCourseByClientID treats as no
            // match.
            if (nClientCourseID <= 0)
            {
                return 0;
            }

            DataBaseEx dbEx = new DataBaseEx(CourseTableName, DatabaseType, ConnectionString);
            string strCommand = "SELECT ID FROM Table WHERE ClientID = 0";
            strCommand = strCommand.Replace("Table", CourseTableName);
            strCommand = strCommand.Replace("0", nClientCourseID.ToString());
            dbEx.Command = strCommand;
            return Formatting.ToInt32(dbEx.ExecuteScalar());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetCourseCountByClientID(int nClientID)
        {
            if (nClientID <= 0)
            {
                // Returns -1 for an invalid client ID, so callers can tell a rejected argument
                // apart from a real count of 0.
                return -1;
            }

            DataBaseEx dbEx = new DataBaseEx(CourseTableName, DatabaseType, ConnectionString);
            string strCommand = "SELECT COUNT(ID) FROM Table WHERE ClientID = 0";
            strCommand = strCommand.Replace("Table", CourseTableName);
            strCommand = strCommand.Replace("0", nClientID.ToString());
            dbEx.Command = strCommand;
            return Formatting.ToInt32(dbEx.ExecuteScalar());
        }
		#endregion

		#region AddCourse(...)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int AddCourse()
		{
			// Writes every column from Course except ID; the value returned by Insert is used as
			// the new row's ID.
			DataBaseEx dbEx = new DataBaseEx(CourseTableName, this.DatabaseType, ConnectionString);
			dbEx.AddField("Active", this.Course.Active);
			dbEx.AddField("ClientID", this.Course.ClientID);
            dbEx.AddField("TypeID", this.Course.TypeID);
            dbEx.AddField("Title", this.Course.Title, -1);
            dbEx.AddField("PreCourseID", this.Course.PreCourseID);
            dbEx.AddField("ExamDateTime", this.Course.ExamDateTime, PersianDateTimeParts.Long);
            dbEx.AddField("ExamDescription", this.Course.ExamDescription, -1);
            dbEx.AddField("Duration", this.Course.Duration);
            dbEx.AddField("Closed", this.Course.Closed);
            dbEx.AddField("MaxStudents", this.Course.MaxStudents);
            dbEx.AddField("MinRegisterFee", this.Course.MinRegisterFee);
            dbEx.AddField("GroupID", this.Course.GroupID);
            dbEx.AddField("Description", this.Course.Description, -1);
			dbEx.AddField("RegisterStartDateTime", this.Course.RegsiterStartDateTime, PersianDateTimeParts.Long);
			dbEx.AddField("RegisterFinishDateTime", this.Course.RegisterFinishDateTime, PersianDateTimeParts.Long);
			dbEx.AddField("CreateDateTime", this.Course.CreateDateTime, PersianDateTimeParts.Long);
			dbEx.AddField("LastModyfiedDateTime", this.Course.LastModyfiedDateTime, PersianDateTimeParts.Long);
			dbEx.AddField("StartDateTime", this.Course.StartDateTime, PersianDateTimeParts.Long);
			dbEx.AddField("FinishDateTime", this.Course.FinishDateTime, PersianDateTimeParts.Long);

			int nId = dbEx.Insert();
			
			// Any negative result from Insert is returned as -1.
			if (nId < 0)
			{
				return -1;
			}

			return nId;
		}
		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int AddCourse(CourseEntity entityCourse)
		{
			// The entity is assigned as Course, so the insert writes exactly the fields the caller
			// filled in.
			CourseManagment cm = new CourseManagment(entityCourse);
			return cm.AddCourse();
		}
		#endregion

		#region EditCourse(...)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool EditCourse()
		{
			// Writes the same columns as AddCourse except CreateDateTime, so an edit leaves the
			// stored creation date unchanged.
			DataBaseEx dbEx = new DataBaseEx(CourseTableName, this.DatabaseType, ConnectionString);
			dbEx.AddField("Active", this.Course.Active);
            dbEx.AddField("ClientID", this.Course.ClientID);
            dbEx.AddField("TypeID", this.Course.TypeID);
            dbEx.AddField("Title", this.Course.Title, -1);
            dbEx.AddField("PreCourseID", this.Course.PreCourseID);
            dbEx.AddField("ExamDateTime", this.Course.ExamDateTime, PersianDateTimeParts.Long);
            dbEx.AddField("ExamDescription", this.Course.ExamDescription, -1);
            dbEx.AddField("Duration", this.Course.Duration);
            dbEx.AddField("Closed", this.Course.Closed);
            dbEx.AddField("MaxStudents", this.Course.MaxStudents);
            dbEx.AddField("MinRegisterFee", this.Course.MinRegisterFee);
            dbEx.AddField("GroupID", this.Course.GroupID);
            dbEx.AddField("Description", this.Course.Description, -1);
            dbEx.AddField("RegisterStartDateTime", this.Course.RegsiterStartDateTime, PersianDateTimeParts.Long);
            dbEx.AddField("RegisterFinishDateTime", this.Course.RegisterFinishDateTime, PersianDateTimeParts.Long);
			dbEx.AddField("LastModyfiedDateTime", this.Course.LastModyfiedDateTime, PersianDateTimeParts.Long);
			dbEx.AddField("StartDateTime", this.Course.StartDateTime, PersianDateTimeParts.Long);
			dbEx.AddField("FinishDateTime", this.Course.FinishDateTime, PersianDateTimeParts.Long);

			// The row to update is chosen by Course.ID, so Course must hold the ID of an existing
			// row, for example one loaded through SetCourse.
			if (dbEx.Update("ID = " + this.Course.ID.ToString()) == false)
			{
				return false;
			}
			
			return true;
		}
		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool EditCourse(CourseEntity entityCourse)
		{
			CourseManagment cm = new CourseManagment(entityCourse);
			return cm.EditCourse();
		}
		#endregion

		#region RemoveCourse(...)

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RemoveCourse()
		{
			DataBaseEx dbEx = new DataBaseEx(CourseTableName, DatabaseType, ConnectionString);
			// Deletes the row whose ID equals Course.ID; Course itself is left unchanged in
			// memory.
			return dbEx.Delete("ID = " + this.Course.ID.ToString());
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool RemoveCourse(int nCourseID)
		{
			if (nCourseID <= 0)
			{
				return false;
			}

			// The course is read in full first, and the delete then uses the ID taken from that
			// row; if the load fails, the delete uses whatever ID the default entity holds.
			CourseManagment cm = new CourseManagment(nCourseID);
			return cm.RemoveCourse();
		}
		#endregion

		#region ActivateCourse(...)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ActivateCourse(bool bActivate)
		{
			DataBaseEx db = new DataBaseEx(CourseTableName, this.DatabaseType, ConnectionString);
			// Only the Active column is updated; Course.Active in memory is not changed to match.
			db.AddField("Active", bActivate);
			return db.Update("ID = " + this.Course.ID.ToString());
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ActivateCourse(int nCourseID, bool bActivate)
		{
			if (nCourseID <= 0)
			{
				return false;
			}

			// As with RemoveCourse, the row is loaded only so that ActivateCourse can use its ID.
			CourseManagment cm = new CourseManagment(nCourseID);
			return cm.ActivateCourse(bActivate);
		}
		#endregion

		#region Others
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetStudentCoursesCount(int nStudentID)
		{
			if (nStudentID <= 0)
			{
				// -1 marks an invalid student ID and differs from a count of 0.
				return -1;
			}

			DataBaseEx db = new DataBaseEx(AppParameters.CourseStudentsTableName, AppParameters.SiteDatabaseType, AppParameters.SiteConnectionString);
			string strCommand = "SELECT COUNT(CourseID) FROM Table WHERE StudentID = 0";
			strCommand = strCommand.Replace("Table", AppParameters.CourseStudentsTableName);
			// A space is added before the number, giving "StudentID =  7" for student 7.
			strCommand = strCommand.Replace("0", " " + nStudentID.ToString());
			db.Command = strCommand;

			// The scalar result is cast straight to int.
			return (int)db.ExecuteScalar();
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CourseEntity GetStudentCourses(int nStudentID)
		{
			try
			{
				// The result is never null here: an invalid ID, a course that does not load, or
				// any exception all produce a new empty CourseEntity.
				if (nStudentID <= 0)
				{
					return new CourseEntity();
				}

				DataBaseEx dbEx = new DataBaseEx(AppParameters.CourseStudentsTableName, AppParameters.SiteDatabaseType, AppParameters.SiteConnectionString);
				string strCommand = "SELECT CourseID FROM Table WHERE StudentID = 0";
				strCommand = strCommand.Replace("Table", AppParameters.CourseStudentsTableName);
				strCommand = strCommand.Replace("0", nStudentID.ToString());
				dbEx.Command = strCommand;
				// ExecuteScalar gives the CourseID from only the first row returned, so a student
				// in several courses gets just one of them.
				CourseEntity entityCourse = GetCourse((int)dbEx.ExecuteScalar());
				if (entityCourse == null || entityCourse.ID <= 0)
				{
					return new CourseEntity();
				}

				return entityCourse;
			}
			catch
			{
				return new CourseEntity();
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PersianDateTime GetCourseFirstSessionDateTime(int nCourseID)
		{
			if (nCourseID <= 0)
			{
				// An invalid ID gives a default PersianDateTime and runs no query.
				return new PersianDateTime();
			}

			DataBaseEx dbEx = new DataBaseEx(AppParameters.SessionTableName, AppParameters.SiteDatabaseType, AppParameters.SiteConnectionString);
			// Ascending order makes the scalar result the earliest session start.
			string strCommand = "SELECT StartDateTime FROM Table WHERE CourseID = 0 ORDER BY StartDateTime ASC";
			strCommand = strCommand.Replace("Table", AppParameters.SessionTableName);
			strCommand = strCommand.Replace("0", " " + nCourseID.ToString());
			dbEx.Command = strCommand;
			return new PersianDateTime(System.Convert.ToDouble(dbEx.ExecuteScalar()));
		}
		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PersianDateTime GetCourseLastSessionDateTime(int nCourseID)
		{
			if (nCourseID <= 0)
			{
				return new PersianDateTime();
			}

			DataBaseEx dbEx = new DataBaseEx(AppParameters.SessionTableName, AppParameters.SiteDatabaseType, AppParameters.SiteConnectionString);
			// Descending order makes the scalar result the latest session's start time, not its
			// finish time.
			string strCommand = "SELECT StartDateTime FROM Table WHERE CourseID = 0 ORDER BY StartDateTime DESC";
			strCommand = strCommand.Replace("Table", AppParameters.SessionTableName);
			strCommand = strCommand.Replace("0", " " + nCourseID.ToString());
			dbEx.Command = strCommand;
			return new PersianDateTime(System.Convert.ToDouble(dbEx.ExecuteScalar()));
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SessionEntity[] GetCourseSeesion(int nCourseID)
		{
			// Uses OleDb directly instead of DataBaseEx, so the connection has to be opened and
			// closed in this method.
			OleDbCommand cmd = new OleDbCommand(
				("SELECT * FROM Table WHERE CourseID = 0 ORDER BY StartDateTime ASC").Replace("Table", AppParameters.SessionTableName).Replace("0", nCourseID.ToString()), 
				new OleDbConnection(AppParameters.SiteConnectionString)
				);
			System.Data.DataTable dtblSession = new System.Data.DataTable();
			OleDbDataAdapter da = new OleDbDataAdapter(cmd);

			try
			{
				cmd.Connection.Open();
				da.Fill(dtblSession);
				// An empty result gives an empty array, and the connection is still closed by the
				// finally block.
				if (dtblSession.Rows.Count <= 0)
				{
					return new SessionEntity[0];
				}

				// One entity per row, in the query's StartDateTime order.
				SessionEntity[] entitySessions = new SessionEntity[dtblSession.Rows.Count];
				
				for (int nCounter = 0; nCounter < dtblSession.Rows.Count; nCounter++)
				{
					entitySessions[nCounter] = new SessionEntity();
					entitySessions[nCounter].ID = Formatting.ToInt32(dtblSession.Rows[nCounter]["ID"]);
					entitySessions[nCounter].ClientID = Formatting.ToInt32(dtblSession.Rows[nCounter]["ClientID"]);
					entitySessions[nCounter].Title = dtblSession.Rows[nCounter]["Title"].ToString();
					entitySessions[nCounter].Description = dtblSession.Rows[nCounter]["Description"].ToString();
					entitySessions[nCounter].TypeID = Formatting.ToInt32(dtblSession.Rows[nCounter]["TypeID"]);
					entitySessions[nCounter].CourseID = Formatting.ToInt32(dtblSession.Rows[nCounter]["CourseID"]);
					entitySessions[nCounter].TeacherID = Formatting.ToInt32(dtblSession.Rows[nCounter]["TeacherID"]);
					entitySessions[nCounter].Headings = dtblSession.Rows[nCounter]["Headings"].ToString();
					// The stored value is rounded to four decimal places and passed boxed as
					// object, e.g. 1.23456 becomes 1.2346.
					entitySessions[nCounter].StartDateTime = new PersianDateTime((object)Math.Round(System.Convert.ToDecimal(dtblSession.Rows[nCounter]["StartDateTime"]),4));
					entitySessions[nCounter].FinishDateTime = new PersianDateTime((object)Math.Round(Convert.ToDecimal(dtblSession.Rows[nCounter]["FinishDateTime"]),4));
					entitySessions[nCounter].PlaceID = Formatting.ToInt32(dtblSession.Rows[nCounter]["PlaceID"]);
					entitySessions[nCounter].Active = Formatting.ToBoolean(dtblSession.Rows[nCounter]["Active"]);
				}

				return entitySessions;
			}
			catch
			{
				return new SessionEntity[0];
			}
			finally
			{
				// Runs on every exit path, including the return statements inside try.
				cmd.Connection.Close();
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SetCourseStartDateTime(int nCourseClientID, PersianDateTime pdtStartDateTime)
		{
			DataBaseEx db = new DataBaseEx(AppParameters.CourseTableName, AppParameters.SiteDatabaseType, AppParameters.SiteConnectionString);
			// Only the date part is written (PersianDateTimeParts.DateOnly), and the row is
			// matched on its ID column using the value passed as nCourseClientID.
			db.AddField("StartDateTime", pdtStartDateTime, PersianDateTimeParts.DateOnly);
			return db.Update("ID = " + nCourseClientID.ToString());
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SetCourseFinishDateTime(int nCourseClientID, PersianDateTime pdtFinishDateTime)
		{
			DataBaseEx db = new DataBaseEx(AppParameters.CourseTableName, AppParameters.SiteDatabaseType, AppParameters.SiteConnectionString);
			// Written the same way as SetCourseStartDateTime: date part only, row matched on ID.
			db.AddField("FinishDateTime", pdtFinishDateTime, PersianDateTimeParts.DateOnly);
			return db.Update("ID = " + nCourseClientID.ToString());
		}
		#endregion
	}
}
