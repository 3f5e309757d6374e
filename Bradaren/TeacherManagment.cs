/*
 * Loads, inserts, updates, activates and deletes rows of the teacher table, mapping each column to
 * and from a TeacherEntity. Instance methods work on the entity held in Teacher, which a
 * constructor fills either from a caller's entity or by reading the row with a given ID. Each
 * static overload builds such an instance and calls the matching instance method. Every database
 * call reads the table name, database type and connection string from AppParameters when it runs.
 * A few static helpers build their own SQL text and bypass the entity entirely.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Bradaren
{
    public class TeacherManagment
    {
        /// <summary>
        /// Never null after construction, because each constructor creates an empty entity before
        /// any load or assignment.
        /// </summary>
        private TeacherEntity m_entityTeacher;
        public TeacherEntity Teacher
        {
            get { return m_entityTeacher; }
            set { m_entityTeacher = value; }
        }

        /// <summary>
        /// These three properties re-read AppParameters on every access, so a change there affects
        /// the next query without rebuilding anything.
        /// </summary>
        public static DatabaseTypes DatabaseType
        {
            get { return Bradaren.LMS.AppParameters.SiteDatabaseType; }
        }

        public static string ConnectionString
        {
            get { return Bradaren.LMS.AppParameters.SiteConnectionString; }
        }

        public static string TeacherTableName
        {
            get { return Bradaren.LMS.AppParameters.TeacherTableName; }
        }

        public TeacherManagment()
        {
            m_entityTeacher = new TeacherEntity();
        }

        public TeacherManagment(TeacherEntity entityTeacher)
        {
            m_entityTeacher = new TeacherEntity();

            this.SetTeacher(entityTeacher);
        }

        /// <summary>
        /// If loading fails, Teacher stays the fresh empty entity rather than becoming null.
        /// </summary>
        public TeacherManagment(int nTeacherID)
        {
            m_entityTeacher = new TeacherEntity();

            this.SetTeacher(nTeacherID);
        }

        /// <summary>
        /// Returns false without touching Teacher when the ID is not positive, when Execute gives
        /// null or when no row matches. Only the first returned row is used.
        /// </summary>
        public bool SetTeacher(int nTeacherID)
        {
            if (nTeacherID <= 0)
                return false;

            DataBaseEx dbEx = new DataBaseEx(TeacherTableName, TeacherManagment.DatabaseType, TeacherManagment.ConnectionString);
            string sCmd = "SELECT * FROM " + TeacherTableName + " WHERE ID=" + nTeacherID.ToString();

            dbEx.Command = sCmd;
            DataTable dt = dbEx.Execute();
            if (dt == null)
                return false;

            if (dt.Rows.Count <= 0)
                return false;

            this.Teacher.ID = Convert.ToInt32(dt.Rows[0]["ID"]);
            // bool.Parse accepts only the text "True" or "False" (case ignored), so these flag
            // columns must convert to that text.
            this.Teacher.Active = bool.Parse(dt.Rows[0]["Active"].ToString());
            this.Teacher.ClientID = Convert.ToInt32(dt.Rows[0]["ClientID"]);
            this.Teacher.TypeID = Convert.ToInt32(dt.Rows[0]["TypeID"]);
            this.Teacher.Title = dt.Rows[0]["Title"].ToString();
            this.Teacher.Name = dt.Rows[0]["Name"].ToString();
            this.Teacher.Family = dt.Rows[0]["Family"].ToString();
            this.Teacher.ThumbPicFileName = dt.Rows[0]["ThumbPicFileName"].ToString();
            this.Teacher.PicFileName = dt.Rows[0]["PicFileName"].ToString();
            // The stored date is a number that is parsed as a double and handed to
            // PersianDateTime.FromCompactFormat.
            this.Teacher.Birthdate = PersianDateTime.FromCompactFormat(double.Parse(dt.Rows[0]["Birthdate"].ToString()));
            this.Teacher.Gender = bool.Parse(dt.Rows[0]["Gender"].ToString());
            this.Teacher.Resume = dt.Rows[0]["Resume"].ToString();
            this.Teacher.EmployeeDate = PersianDateTime.FromCompactFormat(double.Parse(dt.Rows[0]["EmployeeDate"].ToString()));
            this.Teacher.AllowFemale = bool.Parse(dt.Rows[0]["AllowFemale"].ToString());
            this.Teacher.Cellphone = dt.Rows[0]["Cellphone"].ToString();
            this.Teacher.Tel = dt.Rows[0]["Tel"].ToString();
            this.Teacher.Username = dt.Rows[0]["Username"].ToString();
            // The column holds text written by Formatting.Encrypt in AddTeacher, EditTeacher or
            // UpdateAccount, and it is read back through Formatting.Decrypt.
            this.Teacher.Password = Formatting.Decrypt(dt.Rows[0]["Password"].ToString());
            this.Teacher.NationalID = dt.Rows[0]["NationalID"].ToString();
            this.Teacher.EnableOnline = bool.Parse(dt.Rows[0]["EnableOnline"].ToString());

            return true;
        }

        /// <summary>
        /// Stores the reference the caller passes, so later changes made through that reference
        /// also change what Teacher returns.
        /// </summary>
        public void SetTeacher(TeacherEntity entityTeacher)
        {
            this.Teacher = entityTeacher;
        }

        public TeacherEntity GetTeacher()
        {
            return this.Teacher;
        }

        /// <summary>
        /// When no row matches, this returns the empty entity made by the constructor, not null.
        /// </summary>
        public static TeacherEntity GetTeacher(int nTeacherID)
        {
            TeacherManagment teacherManagment = new TeacherManagment(nTeacherID);

            return teacherManagment.GetTeacher();
        }

        /// <summary>
        /// ID is not added, so the database supplies it and Insert reports it.
        /// </summary>
        public int AddTeacher()
        {
            DataBaseEx dbEx = new DataBaseEx(TeacherTableName, TeacherManagment.DatabaseType, TeacherManagment.ConnectionString);
            dbEx.AddField("Active", this.Teacher.Active);
            dbEx.AddField("ClientID", this.Teacher.ClientID);
            dbEx.AddField("TypeID", this.Teacher.TypeID);
            dbEx.AddField("Title", this.Teacher.Title);
            dbEx.AddField("Name", this.Teacher.Name);
            dbEx.AddField("Family", this.Teacher.Family);
            dbEx.AddField("ThumbPicFileName", this.Teacher.ThumbPicFileName);
            dbEx.AddField("PicFileName", this.Teacher.PicFileName);
            // Birthdate is written with only its date part, while EmployeeDate below keeps both
            // date and time.
            dbEx.AddField("Birthdate", this.Teacher.Birthdate, PersianDateTimeParts.Date);
            dbEx.AddField("Gender", this.Teacher.Gender);
            dbEx.AddField("Resume", this.Teacher.Resume);
            dbEx.AddField("EmployeeDate", this.Teacher.EmployeeDate, PersianDateTimeParts.DateTime);
            dbEx.AddField("AllowFemale", this.Teacher.AllowFemale);
            dbEx.AddField("Cellphone", this.Teacher.Cellphone);
            dbEx.AddField("Tel", this.Teacher.Tel);
            dbEx.AddField("Username", this.Teacher.Username);
            dbEx.AddField("Password", Formatting.Encrypt(this.Teacher.Password));
            dbEx.AddField("NationalID", this.Teacher.NationalID);
            dbEx.AddField("EnableOnline", this.Teacher.EnableOnline);

            // Any negative result from Insert becomes -1. For example, -5 returns -1, and 42
            // returns 42.
            int nTeacherID = dbEx.Insert();
            if (nTeacherID < 0)
                return -1;

            return nTeacherID;
        }

        public static int AddTeacher(TeacherEntity entityTeacher)
        {
            TeacherManagment teacherManagment = new TeacherManagment(entityTeacher);

            return teacherManagment.AddTeacher();
        }

        /// <summary>
        /// Core fields are always written. Each flag adds a group of columns, and unflagged groups
        /// keep their stored values. For example, (false, true, false) also writes the two picture
        /// names, but leaves Username, Password, EnableOnline and Resume as they are.
        /// </summary>
        public bool EditTeacher(bool updateAccount, bool updatePic, bool updateResume)
        {
            DataBaseEx dbEx = new DataBaseEx(TeacherTableName, TeacherManagment.DatabaseType, TeacherManagment.ConnectionString);
            dbEx.AddField("Active", this.Teacher.Active);
            dbEx.AddField("ClientID", this.Teacher.ClientID);
            dbEx.AddField("TypeID", this.Teacher.TypeID);
            dbEx.AddField("Title", this.Teacher.Title);
            dbEx.AddField("Name", this.Teacher.Name);
            dbEx.AddField("Family", this.Teacher.Family);
            dbEx.AddField("Birthdate", this.Teacher.Birthdate, PersianDateTimeParts.Date);
            dbEx.AddField("Gender", this.Teacher.Gender);
            dbEx.AddField("EmployeeDate", this.Teacher.EmployeeDate, PersianDateTimeParts.DateTime);
            dbEx.AddField("AllowFemale", this.Teacher.AllowFemale);
            dbEx.AddField("Cellphone", this.Teacher.Cellphone);
            dbEx.AddField("Tel", this.Teacher.Tel);
            dbEx.AddField("NationalID", this.Teacher.NationalID);

            if (updateAccount)
            {
                dbEx.AddField("Username", this.Teacher.Username);
                dbEx.AddField("Password", Formatting.Encrypt(this.Teacher.Password));
                dbEx.AddField("EnableOnline", this.Teacher.EnableOnline);
            }

            if (updateResume)
            {
                dbEx.AddField("Resume", Teacher.Resume);
            }

            if (updatePic)
            {
                dbEx.AddField("ThumbPicFileName", this.Teacher.ThumbPicFileName);
                dbEx.AddField("PicFileName", this.Teacher.PicFileName);
            }

            // Rows are matched on the ID held in Teacher, so that ID must already be set, by
            // loading or by the caller.
            return dbEx.Update("ID=" + this.Teacher.ID.ToString());
        }

        public static bool EditTeacher(TeacherEntity entityTeacher, bool updateAccount, bool updatePic, bool updateResume)
        {
            TeacherManagment teacherManagment = new TeacherManagment(entityTeacher);

            return teacherManagment.EditTeacher(updateAccount, updatePic, updateResume);
        }

        public bool RemoveTeacher()
        {
            DataBaseEx dbEx = new DataBaseEx(TeacherTableName, TeacherManagment.DatabaseType, TeacherManagment.ConnectionString);

            return dbEx.Delete("ID=" + this.Teacher.ID.ToString());
        }

        /// <summary>
        /// Loads the row first and then deletes by the loaded entity's ID.
        /// </summary>
        public static bool RemoveTeacher(int nTeacherID)
        {
            if (nTeacherID <= 0)
                return false;

            TeacherManagment teacherManagment = new TeacherManagment(nTeacherID);

            return teacherManagment.RemoveTeacher();
        }

        /// <summary>
        /// Writes only the Active column and leaves every other column untouched.
        /// </summary>
        public bool ActivateTeacher(bool bActivate)
        {
            DataBaseEx dbEx = new DataBaseEx(TeacherTableName, TeacherManagment.DatabaseType, TeacherManagment.ConnectionString);
            dbEx.AddField("Active", bActivate);

            return dbEx.Update("ID=" + this.Teacher.ID.ToString());
        }

        /// <summary>
        /// Rejects non-positive IDs before loading, then sets the flag on the row that was loaded.
        /// </summary>
        public static bool ActivateTeacher(int nTeacherID, bool bActivate)
        {
            if (nTeacherID <= 0)
                return false;

            TeacherManagment teacherManagment = new TeacherManagment(nTeacherID);

            return teacherManagment.ActivateTeacher(bActivate);
        }

        /// <summary>
        /// Uses OleDb directly with the site connection string, so DatabaseType is not consulted
        /// here.
        /// </summary>
        public static int GetTeacherIDByClientID(int nClientID)
        {
            // The placeholders in the command text are swapped for the table name and the numeric
            // client ID before execution.
            System.Data.OleDb.OleDbCommand aCommand = new System.Data.OleDb.OleDbCommand("SELECT ID FROM _TeacherTableName_ WHERE ClientID=_ClientID_", new System.Data.OleDb.OleDbConnection(Bradaren.LMS.AppParameters.SiteConnectionString));
            aCommand.CommandText = aCommand.CommandText.Replace("_TeacherTableName_", Bradaren.LMS.AppParameters.TeacherTableName);
            aCommand.CommandText = aCommand.CommandText.Replace("_ClientID_", nClientID.ToString());
            try
            {
                aCommand.Connection.Open();
                // The first column of the first row is converted by Formatting.ToInt32.
                return Formatting.ToInt32(aCommand.ExecuteScalar());
            }
            catch
            {
                // Any exception, including a failure to open the connection, is reported as -1.
                return -1;
            }
            finally
            {
                // Runs after both the return and the catch, so the connection is closed on every
                // path.
                aCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Null or empty names are rejected without a query.
        /// </summary>
        public static bool IsValidUsername(string username, int excludeID = 0)
        {
            if (string.IsNullOrEmpty(username))
                return false;

            // The name is passed through Formatting.FromPersianLetter before comparison, just as
            // UpdateAccount does before storing it, so both compare the same form. The N prefix
            // makes the literal Unicode. Rows whose ID equals excludeID are not counted. For
            // example, an edit of teacher 7 passes 7 so that its own current name does not count
            // against it. The default of 0 counts every row.
            int result = Formatting.ToInt32(DataBaseEx.ExecuteScalar(string.Format("SELECT COUNT({0}.ID) FROM {0} WHERE {0}.Username = N'{1}' AND {0}.ID <> {2}", TeacherTableName, EscapeSqlText(Formatting.FromPersianLetter(username)), excludeID), ConnectionString));
            if (result > 0)
                return false;

            return true;
        }

        public static bool UpdateAccount(int teacherID, string username, string password, bool enableOnline)
        {
            // The password is encrypted before escaping, so the quotes are doubled in the
            // encrypted text. The result is true only when at least one row changed.
            int result = DataBaseEx.ExecuteNonQuery(string.Format("UPDATE {0} SET Username = N'{1}', Password = N'{2}', EnableOnline = {3} WHERE ID = {4}", TeacherTableName, EscapeSqlText(Formatting.FromPersianLetter(username)), EscapeSqlText(Formatting.Encrypt(password)), Formatting.ToInt32(enableOnline), teacherID), ConnectionString);
            return result > 0;
        }

        /// <summary>
        /// Same as the overload above, but leaves Username unchanged.
        /// </summary>
        public static bool UpdateAccount(int teacherID, string password, bool enableOnline)
        {
            int result = DataBaseEx.ExecuteNonQuery(string.Format("UPDATE {0} SET Password = N'{1}', EnableOnline = {2} WHERE ID = {3}", TeacherTableName, EscapeSqlText(Formatting.Encrypt(password)), Formatting.ToInt32(enableOnline), teacherID), ConnectionString);
            return result > 0;
        }

        public static bool UpdateResume(int teacherID, string resume)
        {
            // The resume is only escaped. Unlike usernames, it is not passed through
            // FromPersianLetter.
            int result = DataBaseEx.ExecuteNonQuery(string.Format("UPDATE {0} SET Resume = N'{1}' WHERE ID = {2}", TeacherTableName, EscapeSqlText(resume), teacherID), ConnectionString);
            return result > 0;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside an N'...' literal. For example,
        /// O'Neil becomes O''Neil. Null is returned unchanged.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            if (value == null)
                return null;

            return value.Replace("'", "''");
        }
    }
}
