/*
 * Reads and writes monthly teacher schedule rows in the configured work-time table. Each instance
 * holds one TeacherWorktimeEntity. The ID constructor loads it through SetTeacherWorktime, and the
 * add, edit, remove and activate methods each build a DataBaseEx that targets that entity's ID.
 * The static overloads wrap an ID or entity in a new instance and delegate to the instance method.
 * Two statics skip DataBaseEx and run raw OleDb commands keyed by teacher, year and month, opening
 * a connection per call and closing it in finally.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Bradaren
{
    /// <summary>
    /// One monthly schedule row for a teacher. StartTime, RestAfter and RestDuration are plain
    /// doubles whose unit is set by whoever stores them.
    /// </summary>
    public class TeacherWorktimeEntity
    {
        /// <summary>
        /// Zero until loaded or set; update, delete and activate all match rows on this value.
        /// </summary>
        public int       ID;
        /// <summary>
        /// TeacherID, Year and Month are the values the static month-wide delete and count queries
        /// filter on.
        /// </summary>
        public int       TeacherID;
        public int       Year;
        public int       Month;
        public double    StartTime;
        public double    RestAfter;
        public double    RestDuration;
    }


    /// <summary>
    /// Same load, add, edit and remove pattern as TeacherManagment, applied to the work-time table.
    /// </summary>
    public class TeacherWorktimeManagment
    {
        /// <summary>
        /// Every constructor starts this as an empty entity, so it is null only if
        /// SetTeacherWorktime is handed null.
        /// </summary>
        private TeacherWorktimeEntity m_entityTeacherWorktime;
        public TeacherWorktimeEntity TeacherWorktime
        {
            get { return m_entityTeacherWorktime; }
            set { m_entityTeacherWorktime = value; }
        }

        /// <summary>
        /// These are instance properties, so the static OleDb methods below read AppParameters
        /// directly instead.
        /// </summary>
        public DatabaseTypes DatabaseType{
            get { return Bradaren.LMS.AppParameters.SiteDatabaseType; }
        }

        public string ConnectionString
        {
            get { return Bradaren.LMS.AppParameters.SiteConnectionString; }
        }

        public string TeacherWorktimeTableName
        {
            get { return Bradaren.LMS.AppParameters.TeacherWorktimeTableName; }
        }

        public TeacherWorktimeManagment()
        {
            m_entityTeacherWorktime = new TeacherWorktimeEntity();
        }

        /// <summary>
        /// Keeps the caller's object by reference, so later edits to it change what Add or Edit
        /// writes.
        /// </summary>
        public TeacherWorktimeManagment(TeacherWorktimeEntity entityTeacherWorktime)
        {
            m_entityTeacherWorktime = new TeacherWorktimeEntity();

            this.SetTeacherWorktime(entityTeacherWorktime);
        }

        /// <summary>
        /// If no row loads, the empty entity stays and its ID is 0.
        /// </summary>
        public TeacherWorktimeManagment(int nTeacherWorktimeID)
        {
            m_entityTeacherWorktime = new TeacherWorktimeEntity();

            this.SetTeacherWorktime(nTeacherWorktimeID);
        }

        /// <summary>
        /// Returns false for a non-positive ID, a failed query or no row, leaving the current
        /// entity as it was.
        /// </summary>
        public bool SetTeacherWorktime(int nTeacherWorktimeID)
        {
            if (nTeacherWorktimeID <= 0)
                return false;

            // The table name and ID are joined into the SQL text directly; the ID is positive
            // here, so only digits are appended.
            DataBaseEx dbEx = new DataBaseEx(this.TeacherWorktimeTableName, this.DatabaseType, this.ConnectionString);
            string sCmd = "SELECT * FROM " + TeacherWorktimeTableName + " WHERE ID=" + nTeacherWorktimeID.ToString();

            dbEx.Command = sCmd;
            DataTable dt = dbEx.Execute();
            if (dt == null)
                return false;

            if (dt.Rows.Count <= 0)
                return false;

            TeacherWorktime.ID           = Convert.ToInt32(dt.Rows[0]["ID"]);
            TeacherWorktime.TeacherID    = Convert.ToInt32(dt.Rows[0]["TeacherID"]);
            TeacherWorktime.Year         = Convert.ToInt32(dt.Rows[0]["Year"]);
            TeacherWorktime.Month        = Convert.ToInt32(dt.Rows[0]["Month"]);
            TeacherWorktime.StartTime    = Convert.ToDouble(dt.Rows[0]["StartTime"]);
            TeacherWorktime.RestAfter    = Convert.ToDouble(dt.Rows[0]["RestAfter"]);
            TeacherWorktime.RestDuration = Convert.ToDouble(dt.Rows[0]["RestDuration"]);

            return true;
        }

        public void SetTeacherWorktime(TeacherWorktimeEntity entityTeacherWorktime)
        {
            this.TeacherWorktime = entityTeacherWorktime;
        }

        public TeacherWorktimeEntity GetTeacherWorktime()
        {
            return this.TeacherWorktime;
        }

        /// <summary>
        /// Never returns null; a missing ID gives the empty entity with ID 0.
        /// </summary>
        public static TeacherWorktimeEntity GetTeacherWorktime(int nTeacherWorktimeID)
        {
            TeacherWorktimeManagment teacherWorktimeManagment = new TeacherWorktimeManagment(nTeacherWorktimeID);

            return teacherWorktimeManagment.GetTeacherWorktime();
        }

        /// <summary>
        /// Returns the new row ID, or -1 when Insert reports a negative result.
        /// </summary>
        public int AddTeacherWorktime()
        {
            DataBaseEx dbEx = new DataBaseEx(this.TeacherWorktimeTableName, this.DatabaseType, this.ConnectionString);
            dbEx.AddField("TeacherID",    TeacherWorktime.TeacherID);
            dbEx.AddField("Year",         TeacherWorktime.Year);
            dbEx.AddField("Month",        TeacherWorktime.Month);
            dbEx.AddField("StartTime",    TeacherWorktime.StartTime);
            dbEx.AddField("RestAfter",    TeacherWorktime.RestAfter);
            dbEx.AddField("RestDuration", TeacherWorktime.RestDuration);

            // Only a negative result is turned into -1; any other value is returned as the ID.
            int nTeacherWorktimeID = dbEx.Insert();
            if (nTeacherWorktimeID < 0)
                return -1;

            return nTeacherWorktimeID;
        }

        /// <summary>
        /// The entity is inserted but its ID field is not set to the new row ID; use the return
        /// value.
        /// </summary>
        public static int AddTeacherWorktime(TeacherWorktimeEntity entityTeacherWorktime)
        {
            TeacherWorktimeManagment teacherWorktimeManagment = new TeacherWorktimeManagment(entityTeacherWorktime);

            return teacherWorktimeManagment.AddTeacherWorktime();
        }

        /// <summary>
        /// Every column is rewritten, so the entity must be fully loaded or filled before calling.
        /// </summary>
        public bool EditTeacherWorktime()
        {
            DataBaseEx dbEx = new DataBaseEx(this.TeacherWorktimeTableName, this.DatabaseType, this.ConnectionString);
            dbEx.AddField("TeacherID",    TeacherWorktime.TeacherID);
            dbEx.AddField("Year",         TeacherWorktime.Year);
            dbEx.AddField("Month",        TeacherWorktime.Month);
            dbEx.AddField("StartTime",    TeacherWorktime.StartTime);
            dbEx.AddField("RestAfter",    TeacherWorktime.RestAfter);
            dbEx.AddField("RestDuration", TeacherWorktime.RestDuration);

            // The update targets TeacherWorktime.ID, so an entity without its stored ID matches
            // ID=0.
            return dbEx.Update("ID=" + this.TeacherWorktime.ID.ToString());
        }

        public static bool EditTeacherWorktime(TeacherWorktimeEntity entityTeacherWorktime)
        {
            TeacherWorktimeManagment teacherWorktimeManagment = new TeacherWorktimeManagment(entityTeacherWorktime);

            return teacherWorktimeManagment.EditTeacherWorktime();
        }

        public bool RemoveTeacherWorktime()
        {
            DataBaseEx dbEx = new DataBaseEx(this.TeacherWorktimeTableName, this.DatabaseType, this.ConnectionString);

            // Deletes by the held ID alone; the other fields of the entity are not compared.
            return dbEx.Delete("ID=" + this.TeacherWorktime.ID.ToString());
        }

        public static bool RemoveTeacherWorktime(int nTeacherWorktimeID)
        {
            if (nTeacherWorktimeID <= 0)
                return false;

            // When no row loads, the ID stays 0 and the delete is issued for ID=0.
            TeacherWorktimeManagment teacherWorktimeManagment = new TeacherWorktimeManagment(nTeacherWorktimeID);

            return teacherWorktimeManagment.RemoveTeacherWorktime();
        }

        /// <summary>
        /// Removes every schedule row for that teacher and month, not only one; false when none
        /// matched or the command threw.
        /// </summary>
        public static bool RemoveTeacherWorktime(int nTeacherID, int nYear, int nMonth)
        {
            System.Data.OleDb.OleDbCommand aCommand = new System.Data.OleDb.OleDbCommand("DELETE FROM _TelTeacherWorktimeName_ WHERE TeacherID=_TeacherID_ AND Year=_Year_ AND Month=_Month_", new System.Data.OleDb.OleDbConnection(Bradaren.LMS.AppParameters.SiteConnectionString));
            // The placeholder is replaced by the configured table name before the numeric values
            // are inserted.
            aCommand.CommandText = aCommand.CommandText.Replace("_TelTeacherWorktimeName_", Bradaren.LMS.AppParameters.TeacherWorktimeTableName);
            // The values are ints, so ToString yields digits with at most a leading minus sign.
            aCommand.CommandText = aCommand.CommandText.Replace("_TeacherID_", nTeacherID.ToString());
            aCommand.CommandText = aCommand.CommandText.Replace("_Year_", nYear.ToString());
            aCommand.CommandText = aCommand.CommandText.Replace("_Month_", nMonth.ToString());
            try
            {
                aCommand.Connection.Open();

                // ExecuteNonQuery returns the deleted row count, e.g. two matching rows give 2 and
                // true, none gives 0 and false.
                if (aCommand.ExecuteNonQuery() > 0)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
            finally
            {
                // Runs after either return, so the connection opened in try is released even when
                // the command throws.
                aCommand.Connection.Close();
            }
        }

        public bool ActivateTeacherWorktime(bool bActivate)
        {
            DataBaseEx dbEx = new DataBaseEx(this.TeacherWorktimeTableName, this.DatabaseType, this.ConnectionString);
            // Only the Active column is written; the schedule values held in the entity are not
            // part of this update.
            dbEx.AddField("Active", bActivate);

            return dbEx.Update("ID=" + this.TeacherWorktime.ID.ToString());
        }

        /// <summary>
        /// Non-positive IDs return false without touching the database.
        /// </summary>
        public static bool ActivateTeacherWorktime(int nTeacherWorktimeID, bool bActivate)
        {
            if (nTeacherWorktimeID <= 0)
                return false;

            TeacherWorktimeManagment teacherWorktimeManagment = new TeacherWorktimeManagment(nTeacherWorktimeID);

            return teacherWorktimeManagment.ActivateTeacherWorktime(bActivate);
        }

        /// <summary>
        /// Counts the teacher's rows for one month; COUNT of a column skips nulls, so rows with a
        /// null RestDuration are not counted. Returns -1 when the query throws.
        /// </summary>
        public static int WorkTimeCount(int nTeacherID, int nYear, int nMonth)
        {
            System.Data.OleDb.OleDbCommand aCommand = new System.Data.OleDb.OleDbCommand("SELECT COUNT(RestDuration) FROM _TelTeacherWorktimeName_ WHERE TeacherID=_TeacherID_ AND Year=_Year_ AND Month=_Month_", new System.Data.OleDb.OleDbConnection(Bradaren.LMS.AppParameters.SiteConnectionString));
            aCommand.CommandText = aCommand.CommandText.Replace("_TelTeacherWorktimeName_", Bradaren.LMS.AppParameters.TeacherWorktimeTableName);
            aCommand.CommandText = aCommand.CommandText.Replace("_TeacherID_", nTeacherID.ToString());
            aCommand.CommandText = aCommand.CommandText.Replace("_Year_", nYear.ToString());
            aCommand.CommandText = aCommand.CommandText.Replace("_Month_", nMonth.ToString());
            try
            {
                aCommand.Connection.Open();
                // COUNT yields 0 rather than null when no row matches, so an empty month returns
                // 0.
                return Formatting.ToInt32(aCommand.ExecuteScalar());
            }
            catch
            {
                // -1 lets callers tell a failed query from a real count of 0.
                return -1;
            }
            finally
            {
                aCommand.Connection.Close();
            }
        }
    }

}
