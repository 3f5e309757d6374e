/*
 * Manages user records around the single UserEntity each instance holds. Lookups read one row from
 * the view_user view into that entity, and add, edit, delete and activate write its fields to the
 * user table, matching rows on saID. Every operation builds a fresh DataBaseEx from the table or
 * view name plus the database type and connection string taken from AppParameters. Callers load or
 * set the entity first and then call an instance write method. The static helpers do that loading
 * themselves.
 */
using System;
using System.Data;
using Bradaren;
namespace Quavarel
{
    public class UserManagment
    {
        /// <summary>
        /// Entity that every lookup fills in place and every write reads from. It is not null after
        /// construction unless a caller assigns null.
        /// </summary>
        UserEntity m_entityUser;
        public UserEntity User
        {
            get { return m_entityUser; }
            set { m_entityUser = value; }
        }
        public static Bradaren.DatabaseTypes DatabaseType
        {
            get { return AppParameters.DatabaseType; }
        }
        public static string ConnectionString
        {
            get { return AppParameters.ConnectionString; }
        }
        /// <summary>
        /// Writes go to this table, while lookups read ViewName, whose rows also carry
        /// DepartmentName and GroupTitle.
        /// </summary>
        public static string TableName
        {
            get { return "user"; }
        }
        public static string ViewName
        {
            get { return "view_user"; }
        }

        public UserManagment()
        {
            m_entityUser = new UserEntity();
        }
        public UserManagment(UserEntity elmUser)
        {
            m_entityUser = new UserEntity();
            SetUser(elmUser);
        }
        /// <summary>
        /// If the id is not positive or matches no row, User is left as a new empty entity.
        /// </summary>
        public UserManagment(int nUserID)
        {
            m_entityUser = new UserEntity();
            if (!SetUser(nUserID))
            {
                User = new UserEntity();
            }
        }
        /// <summary>
        /// As with the id constructor, a null or empty name or a failed lookup leaves User as a new
        /// empty entity.
        /// </summary>
        public UserManagment(string strUsername)
        {
            m_entityUser = new UserEntity();
            if (!SetUser(strUsername))
            {
                User = new UserEntity();
            }
        }

        // if add is successful return userid else return -1
        public int AddUser()
        {
            // Username is written here but never by EditUser, so it is fixed once the row is
            // inserted.
            DataBaseEx dbEx = new DataBaseEx(TableName, DatabaseType, ConnectionString);

            dbEx.AddField("DepartmentID", User.DepartmentID);
            dbEx.AddField("Username", User.Username, -1);
            dbEx.AddField("Password", User.Password, -1);
            dbEx.AddField("Permission", User.Permission, -1);
            dbEx.AddField("Name", User.Name, -1);
            dbEx.AddField("Family", User.Family, -1);
            dbEx.AddField("saGrpID", User.GroupID);
            dbEx.AddField("Active", User.Active);

            int ret = dbEx.Insert();

            // A negative result from Insert, say -5, becomes -1. Any other value is returned as
            // the new user id.
            if (ret < 0) return -1;

            return ret;
        }

        // if update is successful return true else return false
        public bool EditUser()
        {
            DataBaseEx dbEx = new DataBaseEx(TableName, DatabaseType, ConnectionString);

            dbEx.AddField("DepartmentID", User.DepartmentID);
            // A null or empty password leaves the stored password unchanged, so an edit need not
            // resend it.
            if (!string.IsNullOrEmpty(User.Password)) dbEx.AddField("Password", User.Password, -1);
            dbEx.AddField("Permission", User.Permission, -1);
            dbEx.AddField("Name", User.Name, -1);
            dbEx.AddField("Family", User.Family, -1);
            dbEx.AddField("saGrpID", User.GroupID);
            dbEx.AddField("Active", User.Active);

            // For ID 42 the condition is saID=42.
            return dbEx.Update("saID=" + User.ID.ToString());
        }

        // set user manually
        public void SetUser(UserEntity elemntUser)
        {
            // Stores the reference itself, so later lookups on this instance write into the
            // caller's object.
            User = elemntUser;
        }
        public bool SetUser(int nUserID)
        {
            if (nUserID <= 0)
                return false;
            DataBaseEx dbEx = new DataBaseEx(ViewName, DatabaseType, ConnectionString);

            { Debug.Message(ViewName + " : " + DatabaseType.ToString()); }

            string strSQLComm =
@"SELECT * FROM ([View]) WHERE ([View].saID=[ID]);";
            strSQLComm = strSQLComm.Replace("[View]", ViewName);
            // The id is spliced into the text, so 7 gives SELECT * FROM (view_user) WHERE
            // (view_user.saID=7);
            strSQLComm = strSQLComm.Replace("[ID]", nUserID.ToString());

            dbEx.Command = strSQLComm;
            DataTable dt = dbEx.Execute();

            // A null table or no rows returns false and leaves User untouched. Otherwise only the
            // first row is used.
            if (dt == null)
                return false;
            if (dt.Rows.Count <= 0)
                return false;

            // Fields are copied into the existing User object. A DBNull or non-numeric saID,
            // DepartmentID or saGrpID, or an unconvertible Active value, makes Convert throw
            // instead of returning false.
            User.ID = Convert.ToInt32(dt.Rows[0]["saID"]);
            User.DepartmentID = Convert.ToInt32(dt.Rows[0]["DepartmentID"]);
            User.Username = dt.Rows[0]["Username"].ToString();
            User.Password = dt.Rows[0]["Password"].ToString();
            User.Permission = dt.Rows[0]["Permission"].ToString();
            User.Name = dt.Rows[0]["Name"].ToString();
            User.Family = dt.Rows[0]["Family"].ToString();
            User.GroupID = Convert.ToInt32(dt.Rows[0]["saGrpID"]);
            User.Active = Convert.ToBoolean(dt.Rows[0]["Active"]);
            User.DepartmentName = dt.Rows[0]["DepartmentName"].ToString();
            User.GroupName = dt.Rows[0]["GroupTitle"].ToString();

            return true;
        }
        // set manually by client id
        public bool SetUserByClientID(int nClientID)
        {
            if (nClientID <= 0)
                return false;
            // Runs the same view query and field copy as SetUser(int), matching the given number
            // against saID.
            DataBaseEx dbEx = new DataBaseEx(ViewName, DatabaseType, ConnectionString);

            { Debug.Message(ViewName + " : " + DatabaseType.ToString()); }

            string strSQLComm =
@"SELECT * FROM ([View]) WHERE ([View].saID=[ID]);";
            strSQLComm = strSQLComm.Replace("[View]", ViewName);
            strSQLComm = strSQLComm.Replace("[ID]", nClientID.ToString());

            dbEx.Command = strSQLComm;
            DataTable dt = dbEx.Execute();

            if (dt == null)
                return false;
            if (dt.Rows.Count <= 0)
                return false;

            User.ID = Convert.ToInt32(dt.Rows[0]["saID"]);
            User.DepartmentID = Convert.ToInt32(dt.Rows[0]["DepartmentID"]);
            User.Username = dt.Rows[0]["Username"].ToString();
            User.Password = dt.Rows[0]["Password"].ToString();
            User.Permission = dt.Rows[0]["Permission"].ToString();
            User.Name = dt.Rows[0]["Name"].ToString();
            User.Family = dt.Rows[0]["Family"].ToString();
            User.GroupID = Convert.ToInt32(dt.Rows[0]["saGrpID"]);
            User.Active = Convert.ToBoolean(dt.Rows[0]["Active"]);
            User.DepartmentName = dt.Rows[0]["DepartmentName"].ToString();
            User.GroupName = dt.Rows[0]["GroupTitle"].ToString();

            return true;
        }
        public bool SetUser(string strUsername)
        {
            if (string.IsNullOrEmpty(strUsername))
                return false;
            DataBaseEx dbEx = new DataBaseEx(ViewName, DatabaseType, ConnectionString);

            string strSQLComm =
@"SELECT * FROM ([View]) WHERE ([View].Username='[Username]');";
            strSQLComm = strSQLComm.Replace("[View]", ViewName);
            // The username passes through Formatting.FromPersianLetter, then each single quote is
            // doubled, so O'Neil becomes O''Neil inside the quoted literal.
            strSQLComm = strSQLComm.Replace("[Username]", Formatting.FromPersianLetter(strUsername).Replace("'", "''"));
            // Any '[' still in the command is dropped for Access and turned into a double quote
            // for other database types.
            if (AppParameters.DatabaseType == Bradaren.DatabaseTypes.Access)
            {
                strSQLComm = strSQLComm.Replace("[", "");
            }
            else
            {
                strSQLComm = strSQLComm.Replace("[", "\"");
            }

            dbEx.Command = strSQLComm;
            DataTable dt = dbEx.Execute();

            if (dt == null)
                return false;
            if (dt.Rows.Count <= 0)
                return false;

            // Same copy as the id lookups, so the first row wins if several share the username.
            User.ID = Convert.ToInt32(dt.Rows[0]["saID"]);
            User.DepartmentID = Convert.ToInt32(dt.Rows[0]["DepartmentID"]);
            User.Username = dt.Rows[0]["Username"].ToString();
            User.Password = dt.Rows[0]["Password"].ToString();
            User.Permission = dt.Rows[0]["Permission"].ToString();
            User.Name = dt.Rows[0]["Name"].ToString();
            User.Family = dt.Rows[0]["Family"].ToString();
            User.GroupID = Convert.ToInt32(dt.Rows[0]["saGrpID"]);
            User.Active = Convert.ToBoolean(dt.Rows[0]["Active"]);
            User.DepartmentName = dt.Rows[0]["DepartmentName"].ToString();
            User.GroupName = dt.Rows[0]["GroupTitle"].ToString();

            return true;
        }

        // if remove is successful return true else return false
        public bool RemoveUser()
        {
            DataBaseEx dbEx = new DataBaseEx(TableName, DatabaseType, ConnectionString);

            // Deletes by the current User.ID, so the entity must be loaded or set first.
            return dbEx.Delete("saID=" + User.ID.ToString());
        }
        public static bool RemoveUser(int nUserID)
        {
            if (nUserID <= 0)
                return false;

            // The constructor loads the row by id, and the delete then uses the loaded ID.
            UserManagment user = new UserManagment(nUserID);
            return user.RemoveUser();
        }


        // if update is successful return true else return false
        public bool ActivateUser(bool bActivate)
        {
            DataBaseEx dbEx = new DataBaseEx(TableName, DatabaseType, ConnectionString);

            // Only the active column is written, for the row matching the current User.ID.
            dbEx.AddField("active", bActivate);

            return dbEx.Update("saID=" + User.ID.ToString());
        }
        public static bool ActivateUser(int nUserID, bool bActivate)
        {
            if (nUserID <= 0)
                return false;

            UserManagment user = new UserManagment();
            // Loads the row by id into the new instance, then updates its active flag.
            user.SetUser(nUserID);
            return user.ActivateUser(bActivate);
        }

        public static bool IsExistUsername(string strUsername)
        {
            DataBaseEx dbEx = new DataBaseEx(TableName, DatabaseType, ConnectionString);

            // Counts rows in the user table rather than the view. Any count above zero means the
            // name is already taken.
            string strSQLComm =
@"SELECT Count(*) FROM ([Table]) WHERE ([Table].Username='[Username]');";
            strSQLComm = strSQLComm.Replace("[Table]", TableName);
            // The same FromPersianLetter conversion and quote doubling as SetUser(string) keep the
            // two username comparisons consistent.
            strSQLComm = strSQLComm.Replace("[Username]", Formatting.FromPersianLetter(strUsername).Replace("'", "''"));
            if (AppParameters.DatabaseType == Bradaren.DatabaseTypes.Access)
            {
                strSQLComm = strSQLComm.Replace("[", "");
            }
            else
            {
                strSQLComm = strSQLComm.Replace("[", "\"");
            }

            dbEx.Command = strSQLComm;
            if (Convert.ToInt32(dbEx.ExecuteScalar()) > 0)
                return true;
            else
                return false;
        }
    }
}
