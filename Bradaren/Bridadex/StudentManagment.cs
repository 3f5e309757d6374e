/*
 * Loads, inserts, updates and deletes student records in one database table, and looks up student
 * numbers by national ID or by name. Each instance holds one StudentEntity in m_entityStudent.
 * SetStudent(int) fills it from a query, and AddStudent, EditStudent, RemoveStudent,
 * ActivateStudent and SetClassID write from it or key on its ID. The static overloads build a
 * temporary instance from an entity or an ID and call the matching instance method, so an ID-based
 * static call first reads the whole row. Table name, database type and connection strings come
 * from AppParameters on every access, and GetLastID and the two lookups use OleDb commands
 * directly instead of DataBaseEx.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Data;
using System.Web;
using System.Timers;
using System.Runtime.CompilerServices;
using Bradaren.Samaneh;

namespace Bradaren.Bridadex
{
    public class StudentManagment
    {
        /// <summary>
        /// The one entity that every instance method reads or writes. The constructors always
        /// assign it, so it is only null if SetStudent(StudentEntity) is later passed null.
        /// </summary>
        private StudentEntity m_entityStudent;

        public StudentEntity Student
        {
            // NoInlining keeps each accessor and method as its own call frame, so each one stays
            // visible in stack traces and to reflection-based call inspection.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_entityStudent;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_entityStudent = value;
            }
        }

        /// <summary>
        /// These three properties read AppParameters on every access rather than caching, so each
        /// DataBaseEx built in this class uses whatever settings are current at that moment.
        /// </summary>
        public DatabaseTypes DatabaseType 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                return AppParameters.DatabaseType; 
            }
        }

        public string ConnectionString 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                return AppParameters.ConnectionString; 
            }
        }

        public string StudentTableName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return AppParameters.StudentTableName;
            }
        }
        
        /// <summary>
        /// Starts with an empty entity, so GetStudent returns a non-null object even before
        /// anything is loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StudentManagment()
        {
            m_entityStudent = new StudentEntity();
        }


        /// <summary>
        /// The entity created first is replaced at once by SetStudent, so the instance ends up
        /// holding what the caller passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StudentManagment(StudentEntity entityStudent)
        {
            m_entityStudent = new StudentEntity();

            SetStudent(entityStudent);
        }

        /// <summary>
        /// If SetStudent fails (ID not positive, null result or no row), the constructor does not
        /// report it and the instance keeps the empty entity made here; the static wrappers then
        /// carry on with that empty entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StudentManagment(int nStudentID)
        {
            m_entityStudent = new StudentEntity();

            SetStudent(nStudentID);
        }

        /// <summary>
        /// Returns true only when the query returned at least one row, and only the first row is
        /// read, so a query matching several rows loads the first. On every false path the current
        /// entity is left untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetStudent(int nStudentID)
        {
            if (nStudentID <= 0)
            {
                return false;
            }
            // A new DataBaseEx is built per call from the current table, type and connection
            // settings; no database object is shared between methods.
            DataBaseEx db = new DataBaseEx(StudentTableName, DatabaseType, ConnectionString);
            // The query text comes from resources with %Table% and %Student% placeholders. The ID
            // is an int that passed the positive check, so the substituted text is digits only,
            // e.g. 57 becomes "57".
            string strSql = Res.GetString("sqlStudentByID");
            strSql = strSql.Replace("%Table%", StudentTableName);
            strSql = strSql.Replace("%Student%", nStudentID.ToString());
            db.Command = strSql;
            DataTable dtbTmp = db.Execute();
            // A null table and an empty table are both treated as not found.
            if (dtbTmp == null)
            {
                return false;
            }
            if (dtbTmp.Rows.Count <= 0)
            {
                return false;
            }
            // Fields are read by column position, so the order of columns in the sqlStudentByID
            // query must match these indices exactly. Adding or reordering a column in that query
            // shifts every field after it.
            Student.ID = Formatting.ToInt32(dtbTmp.Rows[0][0]);
            Student.Name = dtbTmp.Rows[0][1].ToString();
            Student.Family = dtbTmp.Rows[0][2].ToString();
            Student.Tel = dtbTmp.Rows[0][3].ToString();
            Student.CellPhone = dtbTmp.Rows[0][4].ToString();
            Student.NeccTel = dtbTmp.Rows[0][5].ToString();
            Student.Address = dtbTmp.Rows[0][6].ToString();
            Student.IdentyNum = dtbTmp.Rows[0][7].ToString();
            Student.IDExpCity = dtbTmp.Rows[0][8].ToString();
            Student.BirthCity = dtbTmp.Rows[0][9].ToString();
            // Dates are kept as integers in the entity and in the table, not as DateTime values.
            Student.BirthDate = Formatting.ToInt32(dtbTmp.Rows[0][10]);
            Student.EduDegree = dtbTmp.Rows[0][11].ToString();
            Student.FatherName = dtbTmp.Rows[0][12].ToString();
            Student.Sex = Formatting.ToBoolean(dtbTmp.Rows[0][13].ToString());
            Student.Active = Formatting.ToBoolean(dtbTmp.Rows[0][14].ToString());
            Student.RestAdd = dtbTmp.Rows[0][15].ToString();
            Student.RegDate = Formatting.ToInt32(dtbTmp.Rows[0][16]);
            Student.Debit = Formatting.ToInt32(dtbTmp.Rows[0][17]);
            Student.Credit = Formatting.ToInt32(dtbTmp.Rows[0][18]);
            Student.AmountFee = Formatting.ToInt32(dtbTmp.Rows[0][19]);
            Student.NationalID = dtbTmp.Rows[0][20].ToString();
            Student.ZipCode = dtbTmp.Rows[0][21].ToString();
            Student.IndexID = dtbTmp.Rows[0][22].ToString();
            Student.RahgoshaID = dtbTmp.Rows[0][23].ToString();
            Student.RahgoshaDate = Formatting.ToInt32(dtbTmp.Rows[0][24]);
            Student.AgreeID = dtbTmp.Rows[0][25].ToString();
            Student.AgreeDate = Formatting.ToInt32(dtbTmp.Rows[0][26]);
            Student.URL = dtbTmp.Rows[0][27].ToString();
            Student.eMail = dtbTmp.Rows[0][28].ToString();
            Student.Married = Formatting.ToBoolean(dtbTmp.Rows[0][29].ToString());
            Student.TheoryFee = Formatting.ToInt32(dtbTmp.Rows[0][30]);
            Student.PhotoFilePath = dtbTmp.Rows[0][31].ToString();
            Student.ClassID = Formatting.ToInt32(dtbTmp.Rows[0][33]);
            Student.MilitaryStatus = Formatting.ToByte(dtbTmp.Rows[0][34]);
            Student.AcptTheory = Formatting.ToBoolean(dtbTmp.Rows[0][35].ToString());
            Student.AcptTheoryDate = Formatting.ToInt32(dtbTmp.Rows[0][36]);
            Student.TSAllow = Formatting.ToBoolean(dtbTmp.Rows[0][37].ToString());
            Student.AcptEdu = Formatting.ToBoolean(dtbTmp.Rows[0][38].ToString());
            Student.AcptEduDate = Formatting.ToInt32(dtbTmp.Rows[0][39]);
            Student.AcptHeadEdu = Formatting.ToBoolean(dtbTmp.Rows[0][40].ToString());
            Student.AcptHeadEduDate = Formatting.ToInt32(dtbTmp.Rows[0][41]);
            Student.AcptFinal = Formatting.ToBoolean(dtbTmp.Rows[0][42].ToString());
            Student.AcptFinalDate = Formatting.ToInt32(dtbTmp.Rows[0][43]);
            Student.Description = dtbTmp.Rows[0][44].ToString();
            Student.MainEduID = Formatting.ToInt32(dtbTmp.Rows[0][45]);
            Student.ExcRetry = Formatting.ToByte(dtbTmp.Rows[0][46]);
            Student.TheoRetry = Formatting.ToByte(dtbTmp.Rows[0][47]);
            Student.Dispence = Formatting.ToBoolean(dtbTmp.Rows[0][48].ToString());

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetStudent(StudentEntity entityStudent)
        {
            // Replaces the held entity without touching the database. A null argument is stored as
            // is, and any later instance call that reads Student fields would then throw
            // NullReferenceException.
            Student = entityStudent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StudentEntity GetStudent()
        {
            return Student;
        }

        /// <summary>
        /// Always returns an entity. When the ID is not positive or not found, the result is the
        /// empty entity from the constructor, so callers must inspect its fields rather than test
        /// for null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static StudentEntity GetStudent(int nStudentID)
        {
            StudentManagment studentManagment = new StudentManagment(nStudentID);

            return studentManagment.GetStudent();
        }

        /// <summary>
        /// Return codes are the new student number on success, -2 when no number could be obtained
        /// (GetLastID gave -1) and -1 when the insert itself failed. Student.ID is overwritten
        /// before the insert, so after a failure the entity still carries the number that was
        /// tried.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddStudent(int nID = 0)
        {
            DataBaseEx db = new DataBaseEx(StudentTableName, DatabaseType, ConnectionString);

            // Any nID of 0 or below means pick the next number; e.g. AddStudent() with a live
            // maximum of 120 and an archive maximum of 95 stores 121.
            if (nID <= 0)
            {
                Student.ID = GetLastID();
            }
            else
            {
                Student.ID = nID;
            }
            // Only GetLastID can make this negative, since a caller-supplied nID reaches the else
            // branch only when it is positive.
            if (Student.ID < 0)
            {
                return -2;
            }
            // Student_ID is written explicitly because the number is chosen here rather than by
            // the database.
            db.AddField("Student_ID", Student.ID);
            // Several column names differ from the entity properties: Address goes to Add1,
            // RestAdd to Add2, IndexID to IDIndex, TheoryFee to Fee and PhotoFilePath to
            // PictureFile. EditStudent repeats the same mapping, and the two lists must be changed
            // together.
            db.AddField("Name", Student.Name, -1);
            db.AddField("Family", Student.Family, -1);
            db.AddField("Tel", Student.Tel, -1);
            db.AddField("CellPhone", Student.CellPhone, -1);
            db.AddField("NeccTel", Student.NeccTel, -1);
            db.AddField("Add1", Student.Address, -1);
            db.AddField("IdentyNum", Student.IdentyNum, -1);
            db.AddField("IDExpCity", Student.IDExpCity, -1);
            db.AddField("BirthCity", Student.BirthCity, -1);
            db.AddField("BirthDate", Student.BirthDate);
            db.AddField("EduDegree", Student.EduDegree, -1);
            db.AddField("FatherName", Student.FatherName, -1);
            db.AddField("Sex", Student.Sex);
            db.AddField("Active", Student.Active);
            db.AddField("Add2", Student.RestAdd, -1);
            db.AddField("RegDate", Student.RegDate);
            db.AddField("Debit", Student.Debit);
            db.AddField("Credit", Student.Credit);
            db.AddField("AmountFee", Student.AmountFee);
            db.AddField("NationalID", Student.NationalID, -1);
            db.AddField("ZipCode", Student.ZipCode, -1);
            db.AddField("IDIndex", Student.IndexID, -1);
            db.AddField("RahgoshaID", Student.RahgoshaID, -1);
            db.AddField("RahgoshaDate", Student.RahgoshaDate);
            db.AddField("AgreeID", Student.AgreeID, -1);
            db.AddField("AgreeDate", Student.AgreeDate);
            db.AddField("URL", Student.URL, -1);
            db.AddField("eMail", Student.eMail, -1);
            db.AddField("Married", Student.Married);
            db.AddField("Fee", Student.TheoryFee);
            db.AddField("PictureFile", Student.PhotoFilePath, -1);
            db.AddField("Class_ID", Student.ClassID);
            db.AddField("MilitaryStatus", Student.MilitaryStatus);
            db.AddField("AcceptTheory", Student.AcptTheory);
            db.AddField("AcceptTheoryDate", Student.AcptTheoryDate);
            db.AddField("TSAllow", Student.TSAllow);
            db.AddField("AcceptEdu", Student.AcptEdu);
            db.AddField("AcceptEduDate", Student.AcptEduDate);
            db.AddField("AcceptHeadEdu", Student.AcptHeadEdu);
            db.AddField("AcceptHeadEduDate", Student.AcptHeadEduDate);
            db.AddField("AcceptFinal", Student.AcptFinal);
            db.AddField("AcceptFinalDate", Student.AcptFinalDate);
            db.AddField("Description", Student.Description, -1);
            db.AddField("MainEdu_ID", Student.MainEduID);
            db.AddField("ExcRetry", Student.ExcRetry);
            db.AddField("TheoRetry", Student.TheoRetry);
            db.AddField("Dispence", Student.Dispence);

            // A negative result from Insert counts as failure; zero or more counts as success.
            if (db.Insert() < 0)
            {
                return -1;
            }
            return Student.ID;
        }

        /// <summary>
        /// Inserts the given entity under an automatically chosen number and returns the same codes
        /// as the instance AddStudent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int AddStudent(StudentEntity entityStudent)
        {
            StudentManagment studentManagment = new StudentManagment(entityStudent);

            return studentManagment.AddStudent();
        }

        /// <summary>
        /// Writes every column except Student_ID from the current entity; the row to change is
        /// picked only by Student.ID. The result is whatever Update reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool EditStudent()
        {
            DataBaseEx db = new DataBaseEx(StudentTableName, DatabaseType, ConnectionString);

            db.AddField("Name", Student.Name, -1);
            db.AddField("Family", Student.Family, -1);
            db.AddField("Tel", Student.Tel, -1);
            db.AddField("CellPhone", Student.CellPhone, -1);
            db.AddField("NeccTel", Student.NeccTel, -1);
            db.AddField("Add1", Student.Address, -1);
            db.AddField("IdentyNum", Student.IdentyNum, -1);
            db.AddField("IDExpCity", Student.IDExpCity, -1);
            db.AddField("BirthCity", Student.BirthCity, -1);
            db.AddField("BirthDate", Student.BirthDate);
            db.AddField("EduDegree", Student.EduDegree, -1);
            db.AddField("FatherName", Student.FatherName, -1);
            db.AddField("Sex", Student.Sex);
            db.AddField("Active", Student.Active);
            db.AddField("Add2", Student.RestAdd, -1);
            db.AddField("RegDate", Student.RegDate);
            db.AddField("Debit", Student.Debit);
            db.AddField("Credit", Student.Credit);
            db.AddField("AmountFee", Student.AmountFee);
            db.AddField("NationalID", Student.NationalID, -1);
            db.AddField("ZipCode", Student.ZipCode, -1);
            db.AddField("IDIndex", Student.IndexID, -1);
            db.AddField("RahgoshaID", Student.RahgoshaID, -1);
            db.AddField("RahgoshaDate", Student.RahgoshaDate);
            db.AddField("AgreeID", Student.AgreeID, -1);
            db.AddField("AgreeDate", Student.AgreeDate);
            db.AddField("URL", Student.URL, -1);
            db.AddField("eMail", Student.eMail, -1);
            db.AddField("Married", Student.Married);
            db.AddField("Fee", Student.TheoryFee);
            db.AddField("PictureFile", Student.PhotoFilePath, -1);
            db.AddField("Class_ID", Student.ClassID);
            db.AddField("MilitaryStatus", Student.MilitaryStatus);
            db.AddField("AcceptTheory", Student.AcptTheory);
            db.AddField("AcceptTheoryDate", Student.AcptTheoryDate);
            db.AddField("TSAllow", Student.TSAllow);
            db.AddField("AcceptEdu", Student.AcptEdu);
            db.AddField("AcceptEduDate", Student.AcptEduDate);
            db.AddField("AcceptHeadEdu", Student.AcptHeadEdu);
            db.AddField("AcceptHeadEduDate", Student.AcptHeadEduDate);
            db.AddField("AcceptFinal", Student.AcptFinal);
            db.AddField("AcceptFinalDate", Student.AcptFinalDate);
            db.AddField("Description", Student.Description, -1);
            db.AddField("MainEdu_ID", Student.MainEduID);
            db.AddField("ExcRetry", Student.ExcRetry);
            db.AddField("TheoRetry", Student.TheoRetry);
            db.AddField("Dispence", Student.Dispence);

            // The key is an int, so building the condition by concatenation puts only digits into
            // the SQL.
            return db.Update("Student_ID = " + Student.ID.ToString());
        }

        /// <summary>
        /// Uses the entity exactly as passed, without reloading it, so fields the caller left at
        /// their defaults overwrite the stored values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditStudent(StudentEntity entityStudent)
        {
            StudentManagment studentManagment = new StudentManagment(entityStudent);

            return studentManagment.EditStudent();
        }

        /// <summary>
        /// Deletes by Student.ID alone; no other field of the entity is consulted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RemoveStudent()
        {
            DataBaseEx db = new DataBaseEx(StudentTableName, DatabaseType, ConnectionString);

            return db.Delete("Student_ID = " + Student.ID.ToString());
        }

        /// <summary>
        /// Loads the row through the ID constructor before deleting, because the instance method
        /// keys on Student.ID. IDs of zero or below are rejected without touching the database.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool RemoveStudent(int nStudentID)
        {
            if (nStudentID <= 0)
            {
                return false;
            }

            StudentManagment studentManagment = new StudentManagment(nStudentID);

            return studentManagment.RemoveStudent();
        }

        /// <summary>
        /// Changes only the Active column. The in-memory Student.Active is not updated, so the
        /// entity can disagree with the table afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ActivateStudent(bool bActivate)
        {
            DataBaseEx db = new DataBaseEx(StudentTableName, DatabaseType, ConnectionString);

            db.AddField("Active", bActivate);

            return db.Update("Student_ID = " + Student.ID.ToString());
        }

        /// <summary>
        /// Same pattern as RemoveStudent(int): reject a non-positive ID, load the row, then update
        /// the one column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ActivateStudent(int nStudentID, bool bActivate)
        {
            if (nStudentID <= 0)
            {
                return false;
            }

            StudentManagment studentManagment = new StudentManagment(nStudentID);

            return studentManagment.ActivateStudent(bActivate);
        }

        /// <summary>
        /// Changes only Class_ID in the table. Student.ClassID keeps its old value, so reload the
        /// entity if it is used afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetClassID(int nClassID)
        {
            DataBaseEx db = new DataBaseEx(StudentTableName, DatabaseType, ConnectionString);

            db.AddField("Class_ID", nClassID);

            return db.Update("Student_ID = " + Student.ID.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SetClassID(int nStudentID, int nClassID)
        {
            if (nStudentID <= 0)
            {
                return false;
            }

            StudentManagment studentManagment = new StudentManagment(nStudentID);

            return studentManagment.SetClassID(nClassID);
        }

        /// <summary>
        /// Returns one more than the larger of the live and archive maxima, or -1 if opening either
        /// connection or running either query throws. For example, live 120 and archive 95 give
        /// 121, while live 40 and archive 95 give 96.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetLastID()
        {
            OleDbCommand lDbCmd = new OleDbCommand(Res.GetString("sqlLastStudentID"), new OleDbConnection(AppParameters.ConnectionString));
            int nStudentID = 0;
            int nArchiveStudentID = 0;

            try
            {
                lDbCmd.Connection.Open();
                nStudentID = Formatting.ToInt32(lDbCmd.ExecuteScalar());
                // The first connection is closed here because lDbCmd is reassigned next, and the
                // finally block can only reach the connection of the command held at that point.
                lDbCmd.Connection.Close();
                // The second command uses the archive connection string, so a student moved to the
                // archive keeps its number reserved.
                lDbCmd = new OleDbCommand(Res.GetString("sqlLastArchiveStudentID"), new OleDbConnection(AppParameters.ArchiveConnectionString));
                lDbCmd.Connection.Open();
                nArchiveStudentID = Formatting.ToInt32(lDbCmd.ExecuteScalar());
            }
            catch
            {
                // The finally block still runs before -1 reaches the caller, closing whichever
                // connection lDbCmd holds when the exception occurred.
                return -1;
            }
            finally
            {
                lDbCmd.Connection.Close();
            }
            // When the two maxima are equal, the live value plus one is returned, which gives the
            // same result as the archive value plus one.
            if (nStudentID >= nArchiveStudentID)
            {
                return nStudentID + 1;
            }
            return nArchiveStudentID + 1;
        }

        /// <summary>
        /// Return codes are 0 for null or empty input or when no row matches, -1 when opening or
        /// querying throws, and otherwise the matched student number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetStudentIDWithNationalID(string strNationalID)
        {//بازگردانيدن شماره دانشجويي با استفاده از شماره ملي
            if (string.IsNullOrEmpty(strNationalID))
            {
                return 0;
            }
            // Persian digits are converted and surrounding spaces trimmed before the value is
            // spliced into the query text. Single quotes are then doubled, the SQL escape inside a
            // quoted literal, so a'b becomes a''b.
            strNationalID = Formatting.FromPersianDigit(strNationalID).Trim();
            OleDbCommand lDbCmd = new OleDbCommand(
                Res.GetString("sqlGetStudentIDWithNationalNum").Replace("%NationalNum%", strNationalID.Replace("'", "''")),
                new OleDbConnection(AppParameters.ConnectionString)
            );

            try
            {
                lDbCmd.Connection.Open();
                object nStudentID = lDbCmd.ExecuteScalar();
                // ExecuteScalar yields null when the query returns no rows, which is reported as
                // 0, the same code as empty input.
                if (null != nStudentID)
                {
                    return Formatting.ToInt32(nStudentID);
                }
                return 0;
            }
            catch
            {
                return -1;
            }
            finally
            {
                lDbCmd.Connection.Close();
            }
        }

        /// <summary>
        /// Both names are required, and a null or empty value in either returns 0 without running a
        /// query. The codes match GetStudentIDWithNationalID, and when several rows match, only the
        /// first value that ExecuteScalar returns is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetStudentIDWithName(string strName, string strFamily)
        { //بازگردانيدن شماره دانشجويي با استفاده از نام و نام خاذوادگي
            if (string.IsNullOrEmpty(strName) || string.IsNullOrEmpty(strFamily))
            {
                return 0;
            }
            string strSQL = Res.GetString("sqlGetStudentIDWithName");
            // Each name passes through FromPersianLetter and has its single quotes doubled before
            // it replaces its placeholder.
            strSQL = strSQL.Replace("%Name%", Formatting.FromPersianLetter(strName).Replace("'", "''")).Replace("%Family%", Formatting.FromPersianLetter(strFamily).Replace("'", "''"));
            // The %Like% placeholder is replaced with nothing for Access and with LIKE for every
            // other database type, so the stored query text must read correctly in both forms.
            if (AppParameters.DatabaseType == DatabaseTypes.Access)
            {
                strSQL = strSQL.Replace("%Like%", "");
            }
            else
            {
                strSQL = strSQL.Replace("%Like%", "LIKE");
            }
            // The command is always an OleDb command on the main connection string, even though
            // the %Like% choice above depends on DatabaseType.
            OleDbCommand lDbCmd = new OleDbCommand(
                strSQL,
                new OleDbConnection(AppParameters.ConnectionString)
            );

            try
            {
                lDbCmd.Connection.Open();
                object nStudentID = lDbCmd.ExecuteScalar();
                if (null != nStudentID)
                {
                    return Formatting.ToInt32(nStudentID);
                }
                return 0;
            }
            catch
            {
                return -1;
            }
            finally
            {
                lDbCmd.Connection.Close();
            }
        }
    }

    /// <summary>
    /// Holds one theory session of a student. Only EduName gets an initial value, an empty string,
    /// so that it is never null. The other fields keep their type defaults.
    /// </summary>
    public class StudentTheoSessionEntity
    {
        #region Attributes

        /// <summary>
        /// These are public fields with no checks. Times and Date are plain integers, like the date
        /// fields of StudentEntity handled above.
        /// </summary>
        public int ID;
        public int StudentID;
        public int StartTime;
        public int FinishTime;
        public int ClassID;
        public string EduName;
        public int Date;
        public byte Status;
        public int Type;

        #endregion

        #region Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StudentTheoSessionEntity()
        {
            EduName = "";
        }

        #endregion
    }
}
