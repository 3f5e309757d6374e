/*
 * Stores and reads the scores a user gives a teacher for one session, in six integer categories
 * plus free text, and averages them per teacher. Writes go to the TeacherSessionScoreT table.
 * Lists come from the TeacherSessionScoreV view, and stored per-teacher averages come from
 * TeacherSessionsScoreProcessV. Each instance holds one TeacherSessionScoreEntity that Add, Edit,
 * Remove and Enabling act on; the static overloads build a throwaway instance with the matching
 * constructor and call the instance method. Every read turns a DataRow into an entity through
 * SetTeacherSessionScore(DataRow), and Insert clears a session's scores before adding a new one.
 */
using System;
using System.Data;

using Bradaren.LMS;

namespace Bradaren.Ranandegi.Entities
{
    /// <summary>
    /// TeacherSessionScore
    /// </summary>
    
    public class TeacherSessionScoreManagment
    {
        /// <summary>
        /// This is the single entity every instance method reads and writes; every constructor sets
        /// it before doing anything else.
        /// </summary>
        private TeacherSessionScoreEntity m_entityTeacherSessionScore;
        public TeacherSessionScoreEntity TeacherSessionScore { 
            get{ return m_entityTeacherSessionScore; }
            set { m_entityTeacherSessionScore = value; }
        }

        // Database Info
        public static DatabaseTypes DatabaseType { get { return AppParameters.SiteDatabaseType; } }
        public static string ConnectionString { get { return AppParameters.SiteConnectionString; } }
        /// <summary>
        /// Inserts, updates, deletes, ID lookups, RemoveAll, GetScoreBySession and Count all use
        /// this table. GetTable and the date-ranged averages use the view instead.
        /// </summary>
        public static string TableName { get { return "TeacherSessionScoreT"; } }
        public static string ViewName { get { return "TeacherSessionScoreV"; } }
        /// <summary>
        /// Only the single-argument GetTeacherScore reads this name. It expects one row per teacher
        /// with Count and average columns.
        /// </summary>
        public static string ProcessTableName { get { return "TeacherSessionsScoreProcessV"; } }

        //------------------------------------------------------------
        public TeacherSessionScoreManagment()
        {
            m_entityTeacherSessionScore = new TeacherSessionScoreEntity();
        }
        //------------------------------------------------------------
        public TeacherSessionScoreManagment(TeacherSessionScoreEntity entityTeacherSessionScore)
        {
            m_entityTeacherSessionScore = new TeacherSessionScoreEntity();
            SetTeacherSessionScore(entityTeacherSessionScore);
        }
        //------------------------------------------------------------
        public TeacherSessionScoreManagment(int nTeacherSessionScoreID)
        {
            // If the lookup fails, the blank entity made here stays in place, so
            // GetTeacherSessionScore(int) returns it rather than null.
            m_entityTeacherSessionScore = new TeacherSessionScoreEntity();
            SetTeacherSessionScore(nTeacherSessionScoreID);
        }
        //------------------------------------------------------------
        public bool SetTeacherSessionScore(int nTeacherSessionScoreID)
        {
            // Returns false for a non-positive ID, a null table or no matching row. Otherwise the
            // result is whatever mapping the first row returns.
            if (nTeacherSessionScoreID <= 0) return false ;

            // The words TableName and TeacherSessionScoreRecID in the template are placeholders
            // for the table name and the ID, so ID 7 gives SELECT * FROM TeacherSessionScoreT
            // WHERE ID=7.
            DataTable dt = DataBaseEx.Execute(
                "SELECT * FROM TableName WHERE ID=TeacherSessionScoreRecID".
                Replace("TableName", TableName)
                .Replace("TeacherSessionScoreRecID", nTeacherSessionScoreID.ToString()),
                ConnectionString);
            if (dt == null) return false;
            if (dt.Rows.Count <= 0) return false;
            return SetTeacherSessionScore(dt.Rows[0]);
        }
        //------------------------------------------------------------
        public bool SetTeacherSessionScore(DataRow dtRow)
        {
            // Copies every column into the held entity through MetaData. Any exception makes the
            // method return false, but fields assigned before the failure keep their new values.
            try
            {
                TeacherSessionScore.ID = MetaData.ToInt32(dtRow, "ID");
                TeacherSessionScore.UserID = MetaData.ToInt32(dtRow, "UserID");
                TeacherSessionScore.TeacherID = MetaData.ToInt32(dtRow, "TeacherID");
                TeacherSessionScore.SessionID = MetaData.ToInt32(dtRow, "SessionID");
                TeacherSessionScore.DateTime = MetaData.ToPersianDateTime(dtRow, "DateTime");
                TeacherSessionScore.IP = MetaData.ToString(dtRow, "IP");
                TeacherSessionScore.OverallScore = MetaData.ToInt32(dtRow, "OverallScore");
                TeacherSessionScore.AbilityScore = MetaData.ToInt32(dtRow, "AbilityScore");
                TeacherSessionScore.BehaviorScore = MetaData.ToInt32(dtRow, "BehaviorScore");
                TeacherSessionScore.PunctualityScore = MetaData.ToInt32(dtRow, "PunctualityScore");
                TeacherSessionScore.VehicleScore = MetaData.ToInt32(dtRow, "VehicleScore");
                TeacherSessionScore.MiscWorksScore = MetaData.ToInt32(dtRow, "MiscWorksScore");
                TeacherSessionScore.Descriptions = MetaData.ToString(dtRow, "Descriptions");
                TeacherSessionScore.UserName = MetaData.ToString(dtRow, "UserName");
                TeacherSessionScore.UserFamily = MetaData.ToString(dtRow, "UserFamily");
                TeacherSessionScore.UserUN = MetaData.ToString(dtRow, "UserUN");

                // These teacher columns, like the user name columns above, are read here but never
                // written by Add or Edit.
                TeacherSessionScore.TeacherName = MetaData.ToString(dtRow, "TeacherName");
                TeacherSessionScore.TeacherFamily = MetaData.ToString(dtRow, "TeacherFamily");
                TeacherSessionScore.TeacherPicFileName = MetaData.ToString(dtRow, "TeacherPicFileName");
                TeacherSessionScore.TeacherGender = MetaData.ToBoolean(dtRow, "TeacherGender");

                // Start and finish share the SessionDate day. SessionFrom and SessionTo are
                // multiplied by 100 before being passed, so a SessionFrom of 1430 becomes 143000.
                TeacherSessionScore.SessionStartDateTime = new PersianDateTime(
                    MetaData.ToInt32(dtRow, "SessionDate"), MetaData.ToInt32(dtRow, "SessionFrom") * 100 );

                TeacherSessionScore.SessionFinishDateTime = new PersianDateTime(
                    MetaData.ToInt32(dtRow, "SessionDate"), MetaData.ToInt32(dtRow, "SessionTo") * 100);
                return true;
            }
            catch
            {
                return false;
            }
        }
        //------------------------------------------------------------
        public void SetTeacherSessionScore(TeacherSessionScoreEntity entityTeacherSessionScore)
        {
            TeacherSessionScore = entityTeacherSessionScore;
        }
        //------------------------------------------------------------
        public TeacherSessionScoreEntity GetTeacherSessionScore()
        {
            return TeacherSessionScore;
        }
        //------------------------------------------------------------
        public static TeacherSessionScoreEntity GetTeacherSessionScore(int nTeacherSessionScoreID)
        {
            TeacherSessionScoreManagment manager = new TeacherSessionScoreManagment(nTeacherSessionScoreID);
            return manager .TeacherSessionScore;
        }
        //------------------------------------------------------------
        public static TeacherSessionScoreEntity GetTeacherSessionScore(DataRow dtRow)
        {
            // Never returns null: a row that fails to map gives a new blank entity instead of the
            // partly filled one.
            try
            {
                TeacherSessionScoreManagment manager = new TeacherSessionScoreManagment();
                if (manager.SetTeacherSessionScore(dtRow)) return manager.TeacherSessionScore;
                return new TeacherSessionScoreEntity();
            }
            catch { return new TeacherSessionScoreEntity(); }
        }
        //------------------------------------------------------------
        public int Add()
        {
            // Inserts the held entity's own columns. ID, Enabled, and the name and session-time
            // fields are not written. A negative Insert result becomes -1, and any other result is
            // returned unchanged.
            DataBaseEx db = new DataBaseEx(TableName, DatabaseType, ConnectionString);

            db.AddField("UserID", TeacherSessionScore.UserID);
            db.AddField("TeacherID", TeacherSessionScore.TeacherID);
            db.AddField("SessionID", TeacherSessionScore.SessionID);
            db.AddField("DateTime", TeacherSessionScore.DateTime);
            db.AddField("IP", TeacherSessionScore.IP, -1);
            db.AddField("OverallScore", TeacherSessionScore.OverallScore);
            db.AddField("AbilityScore", TeacherSessionScore.AbilityScore);
            db.AddField("BehaviorScore", TeacherSessionScore.BehaviorScore);
            db.AddField("PunctualityScore", TeacherSessionScore.PunctualityScore);
            db.AddField("VehicleScore", TeacherSessionScore.VehicleScore);
            db.AddField("MiscWorksScore", TeacherSessionScore.MiscWorksScore);
            db.AddField("Descriptions", TeacherSessionScore.Descriptions , -1);

            int nTeacherSessionScoreID = db.Insert();
            if (nTeacherSessionScoreID < 0) return -1;
            return nTeacherSessionScoreID;
        }
        //------------------------------------------------------------
        public static int Add(TeacherSessionScoreEntity entityTeacherSessionScore)
        {
            TeacherSessionScoreManagment manager = new TeacherSessionScoreManagment(entityTeacherSessionScore);
            return manager.Add();
        }
        //------------------------------------------------------------
        public bool Edit()
        {
            // Overwrites the same columns that Add writes, in the row whose ID equals the held
            // entity's ID, so the two column lists must be changed together.
            DataBaseEx db = new DataBaseEx(TableName, DatabaseType, ConnectionString);

            db.AddField("UserID", TeacherSessionScore.UserID);
            db.AddField("TeacherID", TeacherSessionScore.TeacherID);
            db.AddField("SessionID", TeacherSessionScore.SessionID);
            db.AddField("DateTime", TeacherSessionScore.DateTime);
            db.AddField("IP", TeacherSessionScore.IP, -1);
            db.AddField("OverallScore", TeacherSessionScore.OverallScore);
            db.AddField("AbilityScore", TeacherSessionScore.AbilityScore);
            db.AddField("BehaviorScore", TeacherSessionScore.BehaviorScore);
            db.AddField("PunctualityScore", TeacherSessionScore.PunctualityScore);
            db.AddField("VehicleScore", TeacherSessionScore.VehicleScore);
            db.AddField("MiscWorksScore", TeacherSessionScore.MiscWorksScore);
            db.AddField("Descriptions", TeacherSessionScore.Descriptions, -1);

            return db.Update("ID=" + TeacherSessionScore.ID.ToString());
        }
        //------------------------------------------------------------
        public static bool Edit(TeacherSessionScoreEntity entityTeacherSessionScore)
        {
            TeacherSessionScoreManagment manager = new TeacherSessionScoreManagment(entityTeacherSessionScore);
            return manager.Edit();
        }
        //------------------------------------------------------------
        public bool Remove()
        {
            DataBaseEx db = new DataBaseEx(TableName, DatabaseType, ConnectionString);
            // Deletes by the held entity's ID alone.
            return db.Delete("ID=" + TeacherSessionScore.ID.ToString());
        }
        //------------------------------------------------------------
        public static bool Remove(int nTeacherSessionScoreID)
        {
            if (nTeacherSessionScoreID <= 0) return false;
            // The score is loaded first only to get the ID for the instance delete.
            TeacherSessionScoreManagment manager = new TeacherSessionScoreManagment(nTeacherSessionScoreID);
            return manager.Remove();
        }
        //------------------------------------------------------------
        public bool Enabling(bool bEnabling)
        {
            DataBaseEx db = new DataBaseEx(TableName, DatabaseType, ConnectionString);

            // Changes only the Enabled column. Add, Edit and the read methods here never use that
            // column.
            db.AddField("Enabled", bEnabling);
            return db.Update("ID=" + TeacherSessionScore.ID.ToString());
        }
        //------------------------------------------------------------
        public static bool Enabling(int nTeacherSessionScoreID, bool bEnabling)
        {
            if (nTeacherSessionScoreID <= 0) return false;
            TeacherSessionScoreManagment manager = new TeacherSessionScoreManagment(nTeacherSessionScoreID);
            return manager.Enabling(bEnabling);
        }
        //------------------------------------------------------------
        public static System.Data.DataTable GetTable(string strFilter = "", string strSort = "")
        {
            // TableName, FilterAND and SortAND are placeholders, and an empty filter or sort drops
            // its clause. For example, the filter TeacherID = 3 with the sort DateTime DESC gives
            // SELECT * FROM TeacherSessionScoreV WHERE TeacherID = 3 ORDER BY DateTime DESC. With
            // both empty, the query returns the whole view unsorted.
            return DataBaseEx.Execute(
            "SELECT * FROM TableName FilterAND SortAND".Replace("TableName", ViewName)
            .Replace("FilterAND", (!string.IsNullOrEmpty(strFilter)) ? " WHERE " + strFilter : "")
            .Replace("SortAND", (!string.IsNullOrEmpty(strSort)) ? " ORDER BY " + strSort : ""),
            ConnectionString);
        }
        //------------------------------------------------------------
        public static TeacherSessionScoreEntity[] GetEntities(string strFilter, string strSort)
        {
            System.Data.DataTable dt = GetTable(strFilter, strSort);
            // Returns an empty array, never null, when the query fails or finds nothing.
            if (dt == null || dt.Rows.Count <= 0) return new TeacherSessionScoreEntity[0];
            TeacherSessionScoreEntity[] entities = new TeacherSessionScoreEntity[dt.Rows.Count];
            // Each row goes through GetTeacherSessionScore(DataRow), so a row that fails to map
            // still fills its slot with a blank entity. The array length therefore always equals
            // the row count.
            for (int i = 0; i < dt.Rows.Count; i++) entities[i] = GetTeacherSessionScore(dt.Rows[i]);
            return entities;
        }
        //------------------------------------------------------------
        public static int Count
        {
            get
            {
                // Counts every row of the table, whatever its Enabled value.
                return Formatting.ToInt32(
                    DataBaseEx.ExecuteScalar(
                            String.Format("SELECT COUNT (*) FROM {0}", TableName),
                            ConnectionString
                            )
                    );
            }
        }
        //------------------------------------------------------------
        public static TeacherSessionScoreValues GetTeacherScore(int teacherID)
        {
            // Reads stored per-teacher averages from the process view instead of computing them.
            TeacherSessionScoreValues value = new TeacherSessionScoreValues();
            DataTable dt = DataBaseEx.Execute(
            String.Format("SELECT * FROM {0} WHERE TeacherID = {1}", ProcessTableName, teacherID),
            ConnectionString);
            // Returns null, not an empty values object, when there is no row for this teacher;
            // otherwise only the first row is read.
            if (dt == null || dt.Rows.Count <= 0) return null;

            value.Count = Formatting.ToInt32(dt.Rows[0]["Count"]);
            value.TeacherID = Formatting.ToInt32(dt.Rows[0]["TeacherID"]);
            value.Overall = Formatting.ToDouble(dt.Rows[0]["Overall"]);
            value.Ability = Formatting.ToDouble(dt.Rows[0]["Ability"]);
            value.Behavior = Formatting.ToDouble(dt.Rows[0]["Behavior"]);
            value.Punctuality = Formatting.ToDouble(dt.Rows[0]["Punctuality"]);
            value.Vehicle = Formatting.ToDouble(dt.Rows[0]["Vehicle"]);
            value.MiscWorks = Formatting.ToDouble(dt.Rows[0]["MiscWorks"]);
            return value;
        }
        //------------------------------------------------------------
        public static TeacherSessionScoreValues GetTeacherScore
            (int teacherID, PersianDateTime pdtStart, PersianDateTime pdtFinish)
        {
            // When neither date is set, the stored averages are used. If either date is set, the
            // averages are computed here from the view, and each bound is added only when its Date
            // is positive.
            if (pdtStart.Date <= 0 && pdtFinish.Date <= 0) return GetTeacherScore(teacherID);
            TeacherSessionScoreValues value = new TeacherSessionScoreValues();
            // The start date bounds SessionStartDateTime from below, and the finish date bounds
            // SessionFinishDateTime from above; both are compared with the text from
            // ToString("YYYY/MM/DD", true). TeacherID is fixed and the query groups by it, so the
            // result has at most one row. A range with no sessions yields no row and a null
            // return.
            DataTable dt = DataBaseEx.Execute(
            "SELECT 	TeacherID , COUNT (*) 	AS Count              ," +
            "	AVG(OverallScore) 	AS Overall                     ," +
            "	AVG(AbilityScore) 	AS Ability                     ," +
            "	AVG(BehaviorScore) 	AS Behavior                    ," +
            "	AVG(PunctualityScore) 	AS Punctuality             ," +
            "	AVG(VehicleScore) 	AS Vehicle                     ," +
            "	AVG(MiscWorksScore) 	AS MiscWorks               " +
            String.Format("FROM {0} WHERE TeacherID = {1} ", ViewName, teacherID) +
            (pdtStart.Date > 0 ? "	AND SessionStartDateTime >= '" + pdtStart.ToString("YYYY/MM/DD", true) + "' " : "") +
            (pdtFinish.Date > 0 ? "	AND SessionFinishDateTime <= '" + pdtFinish.ToString("YYYY/MM/DD", true) + "' " : "") +
            "Group By TeacherID",  ConnectionString);
            if (dt == null || dt.Rows.Count <= 0) return null;

            value.Count = Formatting.ToInt32(dt.Rows[0]["Count"]);
            value.TeacherID = Formatting.ToInt32(dt.Rows[0]["TeacherID"]);
            value.Overall = Formatting.ToDouble(dt.Rows[0]["Overall"]);
            value.Ability = Formatting.ToDouble(dt.Rows[0]["Ability"]);
            value.Behavior = Formatting.ToDouble(dt.Rows[0]["Behavior"]);
            value.Punctuality = Formatting.ToDouble(dt.Rows[0]["Punctuality"]);
            value.Vehicle = Formatting.ToDouble(dt.Rows[0]["Vehicle"]);
            value.MiscWorks = Formatting.ToDouble(dt.Rows[0]["MiscWorks"]);

            return value;
        }
        //------------------------------------------------------------
        public static bool RemoveAll(int sessionID)
        {
            // Deletes every score of the session and returns true only if at least one row was
            // deleted.
            return DataBaseEx.ExecuteNonQuery(
            String.Format("DELETE FROM {0} WHERE SessionID = {1}", TableName, sessionID), ConnectionString) > 0;
        }
        //------------------------------------------------------------
        public static int Insert(
            int teacherID, int userID, int sessionID, 
            int overall, int ability, int behavior, int punctuality, int vehicle, int miscWorks, 
            string descriptions)
        {
            // Clears earlier scores of the session first, so after this call the session has only
            // the new score. RemoveAll's result is ignored, so the first score for a session is
            // still added.
            RemoveAll (sessionID);
            // DateTime is stamped with the current time and IP is left empty. The return value is
            // Add's: the Insert result or -1.
            return Add(new TeacherSessionScoreEntity()
            {
                TeacherID = teacherID,
                UserID = userID,
                SessionID = sessionID,
                OverallScore = overall,
                AbilityScore = ability,
                BehaviorScore = behavior,
                PunctualityScore = punctuality,
                VehicleScore = vehicle,
                MiscWorksScore = miscWorks,
                DateTime = PersianDateTime.Now,
                IP = "",
                Descriptions = descriptions,
            });
        }
        //------------------------------------------------------------
        public static TeacherSessionScoreEntity GetScoreBySession(int sessionID)
        {
            // Reads the table directly and keeps only the first matching row; returns null when no
            // row matches.
            DataTable dt = DataBaseEx.Execute(
            String.Format("SELECT * FROM {0} WHERE SessionID = {1}", TableName, sessionID), 
                ConnectionString);
            if (dt == null || dt.Rows.Count == 0 ) return null;

            TeacherSessionScoreManagment manager = new TeacherSessionScoreManagment();
            // Returns the held entity whatever the mapper reports, so after a mapping failure the
            // entity holds only the fields set before the exception.
            manager.SetTeacherSessionScore(dt.Rows[0]);
            return manager.TeacherSessionScore;
        }
    }
}
