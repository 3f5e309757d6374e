/*
 * Loads, saves and deletes rows in the site's user table. Each instance holds one UserEntity.
 * SetUser(int) fills that entity from the row with a given ID, and AddUser, EditUser, RemoveUser
 * and ActivateUser write the entity, or only its ID, back through DataBaseEx. The static helpers
 * build a throwaway instance with the matching constructor and then call the instance method, so
 * one step loads a row and the next acts on it. SetClientID and SetNewPassword skip the load and
 * update a single column by ID.
 */
using System;
using Bradaren;
using System.Data;
using System.Data.OleDb;

namespace Bradaren.LMS
{
    public class UserManagment
    {
        /// <summary>
        /// This is the single entity that every instance method reads and writes; all three
        /// constructors give it a value before anything else runs.
        /// </summary>
        UserEntity m_entityUser;
        public UserEntity User
        {
            get
            {
                return m_entityUser;
            }
            set
            {
                m_entityUser = value;
            }
        }
       /// <summary>
       /// This value and the two after it are read again from AppParameters on each access, so the
       /// next query picks up any change made there.
       /// </summary>
       public static DatabaseTypes DatabaseType
       {
           get
           {
               return AppParameters.SiteDatabaseType;
           }
       }
       public static string ConnectionString
       {
           get
           {
               return AppParameters.SiteConnectionString;
           }
       }
       public static string UserTableName
       {
           get
           {
               return AppParameters.UserTableName;
           }
       }
        public UserManagment()
        {
            ///Create Entity
            m_entityUser = new UserEntity();
        }
        /// <summary>
        /// The fresh entity created here is replaced at once by the caller's entity through
        /// SetUser.
        /// </summary>
        public UserManagment(UserEntity entityUser)
        {
            m_entityUser = new UserEntity();
            SetUser(entityUser);
        }
        /// <summary>
        /// If the ID is not positive or no row matches, SetUser returns false and the manager keeps
        /// the blank entity created here. Callers such as GetUser(int) then receive that blank
        /// entity rather than null.
        /// </summary>
        public UserManagment(int nUserID)
        {
            m_entityUser = new UserEntity();
            SetUser(nUserID);
        }
        /// <summary>
        /// Returns false for a non-positive ID, a null result or no matching row, and leaves User
        /// unchanged in those cases. Otherwise it copies the first row's columns into the existing
        /// User one field at a time. A conversion that throws, such as double.Parse on an empty
        /// RegisterDate or bool.Parse on text other than True or False, escapes this method, and
        /// the fields set before it stay changed.
        /// </summary>
        public bool SetUser(int nUserID)
        {
            if (nUserID <= 0)
                return false;
            DataBaseEx dbUser = new DataBaseEx(UserTableName, DatabaseType, AppParameters.SiteConnectionString);
            string strCommand =
                "SELECT *" +
                " FROM #TABLE#" +
                " WHERE ID = #ID#";
            // The two placeholders are swapped for the table name and the ID, so ID 42 produces
            // the clause WHERE ID = 42.
            strCommand = strCommand.Replace("#TABLE#", UserTableName);
            strCommand = strCommand.Replace("#ID#", nUserID.ToString());
            dbUser.Command = strCommand;
            DataTable dtUsers = dbUser.Execute();
            if (dtUsers == null)
                return false;
            if (dtUsers.Rows.Count <= 0)
                return false;
            User.ID = Convert.ToInt32(dtUsers.Rows[0]["ID"]);
            User.UN = dtUsers.Rows[0]["Username"].ToString();
            User.PW = dtUsers.Rows[0]["Password"].ToString();
            // RegisterDate and BirthDate are stored as numbers in PersianDateTime's compact
            // format. They are read as text and parsed as double before conversion.
            User.RegisterDate = PersianDateTime.FromCompactFormat(double.Parse(dtUsers.Rows[0]["RegisterDate"].ToString()));
            User.Name = dtUsers.Rows[0]["Name"].ToString();
            User.Family = dtUsers.Rows[0]["Family"].ToString();
            User.City = dtUsers.Rows[0]["City"].ToString();
            User.Address = dtUsers.Rows[0]["Address"].ToString();
            User.ZipCode = dtUsers.Rows[0]["ZipCode"].ToString();
            User.CellPhone = dtUsers.Rows[0]["CellPhone"].ToString();
            User.AreaCode = dtUsers.Rows[0]["AreaCode"].ToString();
            User.Tel = dtUsers.Rows[0]["Tel"].ToString();
            User.EMail = dtUsers.Rows[0]["Email"].ToString();
            User.Group = Convert.ToByte(dtUsers.Rows[0]["UserGroup"]);
            User.Active = bool.Parse(dtUsers.Rows[0]["Active"].ToString());
            User.AvatarURL = dtUsers.Rows[0]["AvatarURL"].ToString();
            User.Education = Convert.ToInt32(dtUsers.Rows[0]["Education"]);
            User.BirthDate = PersianDateTime.FromCompactFormat(double.Parse(dtUsers.Rows[0]["BirthDate"].ToString()));
            User.MariageStatus = Convert.ToInt32(dtUsers.Rows[0]["MariageStatus"]);
            User.Favorites = dtUsers.Rows[0]["Favorites"].ToString();
            User.MilitaryStatusID = Convert.ToInt32(dtUsers.Rows[0]["MilitaryStatus"]);
            User.UserTypeID = Convert.ToInt32(dtUsers.Rows[0]["UserType"]);
            User.Sex = bool.Parse(dtUsers.Rows[0]["Sex"].ToString());
            User.ClientID = Convert.ToInt32(dtUsers.Rows[0]["ClientID"]);
            User.NationalID = dtUsers.Rows[0]["NationalID"].ToString();
            User.ImageNationalID = dtUsers.Rows[0]["ImageNationalID"].ToString();
            User.ImageIdentity = dtUsers.Rows[0]["ImageIdentity"].ToString();
            User.ImageIdentityAlt = dtUsers.Rows[0]["ImageIdentityAlt"].ToString();
            // AllowTS is converted with Formatting.ToBoolean, unlike Active and Sex, which go
            // through bool.Parse.
            User.AllowTS = Formatting.ToBoolean(dtUsers.Rows[0]["AllowTS"]);
            return true;
        }
        public void SetUser(UserEntity entityUser)
        {
            this.User = entityUser;
        }

        /// <summary>
        /// Finds the ID of the user whose ClientID matches, then loads that user through
        /// SetUser(int). Returns false when no row matches or when anything throws, including a
        /// failed connection open. With several matches, ExecuteScalar takes the ID from the first
        /// row. Once an ID is found, the method returns true whatever SetUser reports.
        /// </summary>
        public bool SetUserByClientID(int nClientID)
        {
            string strCommand = "SELECT ID FROM " + UserTableName + " WHERE ClientID = #ID#";
            OleDbCommand command = new OleDbCommand(strCommand.Replace("#ID#", nClientID.ToString()), new OleDbConnection(ConnectionString));
            try
            {
                command.Connection.Open();
                object objUserID = command.ExecuteScalar();
                if (objUserID == null)
                    return false;
                SetUser(Formatting.ToInt32(objUserID));
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                // This runs on every path, including the early returns, so the connection opened
                // above is always closed.
                command.Connection.Close();
            }
        }
        public UserEntity GetUser()
        {
            return this.User;
        }
        /// <summary>
        /// Does not return null for a failed lookup, because the constructor leaves a blank entity
        /// in place.
        /// </summary>
        public static UserEntity GetUser(int nUserID)
        {
            UserManagment um = new UserManagment(nUserID);
            return um.User;
        }
        /// <summary>
        /// Inserts the held entity as a new row; ID is not among the fields written. A negative
        /// Insert result becomes -1, and any other result is returned as is. When a column is
        /// added, this list, the list in EditUser and the reads in SetUser must be changed
        /// together.
        /// </summary>
        public int AddUser()
        {
            DataBaseEx dbUser = new DataBaseEx(UserTableName, DatabaseType, AppParameters.SiteConnectionString);
            dbUser.AddField("UserName", User.UN);
            dbUser.AddField("Password", User.PW);
            dbUser.AddField("RegisterDate", User.RegisterDate);
            dbUser.AddField("Name", User.Name);
            dbUser.AddField("Family", User.Family);
            dbUser.AddField("City", User.City);
            dbUser.AddField("Address", User.Address);
            dbUser.AddField("ZipCode", User.ZipCode);
            dbUser.AddField("CellPhone", User.CellPhone);
            dbUser.AddField("AreaCode", User.AreaCode);
            dbUser.AddField("Tel", User.Tel);
            dbUser.AddField("Email", User.EMail);
            dbUser.AddField("UserGroup", User.Group);
            dbUser.AddField("Active", User.Active);
            dbUser.AddField("AvatarURL", User.AvatarURL);
            dbUser.AddField("Education", User.Education);
            dbUser.AddField("BirthDate", User.BirthDate);
            dbUser.AddField("MariageStatus", User.MariageStatus);
            dbUser.AddField("Favorites", User.Favorites);
            dbUser.AddField("MilitaryStatus", User.MilitaryStatusID);
            dbUser.AddField("UserType", User.UserTypeID);
            dbUser.AddField("Sex", User.Sex);
            dbUser.AddField("ClientID", User.ClientID);
            dbUser.AddField("NationalID",User.NationalID );
            dbUser.AddField("ImageNationalID", m_entityUser.ImageNationalID);
            dbUser .AddField ("ImageIdentity",m_entityUser .ImageIdentity);
            dbUser.AddField("ImageIdentityAlt", m_entityUser.ImageIdentityAlt);
             dbUser.AddField("AllowTS", m_entityUser.AllowTS);
            int nResult = dbUser.Insert();
            if (nResult < 0)
                return -1;
            return nResult;
        }
        public static int AddUser(UserEntity entityUser)
        {
            UserManagment um = new UserManagment(entityUser);
            return um.AddUser();
        }
        /// <summary>
        /// Overwrites every column of the row whose ID equals User.ID with the entity's current
        /// values, so fields left blank in the entity are written blank too. Returns whatever
        /// Update reports.
        /// </summary>
        public bool EditUser()
        {
            DataBaseEx dbUser = new DataBaseEx(UserTableName, DatabaseType, AppParameters.SiteConnectionString);
            dbUser.AddField("UserName", User.UN);
            dbUser.AddField("Password", User.PW);
            dbUser.AddField("RegisterDate", User.RegisterDate);
            dbUser.AddField("Name", User.Name);
            dbUser.AddField("Family", User.Family);
            dbUser.AddField("City", User.City);
            dbUser.AddField("Address", User.Address);
            dbUser.AddField("ZipCode", User.ZipCode);
            dbUser.AddField("CellPhone", User.CellPhone);
            dbUser.AddField("AreaCode", User.AreaCode);
            dbUser.AddField("Tel", User.Tel);
            dbUser.AddField("Email", User.EMail);
            dbUser.AddField("UserGroup", User.Group);
            dbUser.AddField("Active", User.Active);
            dbUser.AddField("AvatarURL", User.AvatarURL);
            dbUser.AddField("Education", User.Education);
            dbUser.AddField("BirthDate", User.BirthDate);
            dbUser.AddField("MariageStatus", User.MariageStatus);
            dbUser.AddField("Favorites", User.Favorites);
            dbUser.AddField("MilitaryStatus", User.MilitaryStatusID);
            dbUser.AddField("UserType", User.UserTypeID);
            dbUser.AddField("Sex", User.Sex);
            dbUser.AddField("ClientID", User.ClientID);
            dbUser.AddField("NationalID", User.NationalID);
            dbUser.AddField("ImageNationalID", m_entityUser .ImageNationalID);
            dbUser.AddField("ImageIdentity", m_entityUser .ImageIdentity);
            dbUser.AddField("ImageIdentityAlt", m_entityUser .ImageIdentityAlt);
            dbUser .AddField ("AllowTS",m_entityUser .AllowTS );
            return dbUser.Update("ID = " + User.ID.ToString());
        }
        public static bool EditUser(UserEntity entityUser)
        {
            UserManagment um = new UserManagment(entityUser);
            return um.EditUser();
        }
        public bool RemoveUser()
        {
            DataBaseEx dbUser = new DataBaseEx(UserTableName, DatabaseType, AppParameters.SiteConnectionString);
            // Deletes by the held entity's ID alone; no other field is checked.
            return dbUser.Delete("ID = " + User.ID.ToString());
        }
        public static bool RemoveUser(int nUserID)
        {
            if (nUserID <= 0)
                return false;
            // The whole user is loaded only to get the ID for the instance delete.
            UserManagment um = new UserManagment(nUserID);
            return um.RemoveUser();
        }

        /// <summary>
        /// Changes only the Active column and leaves the rest of the row untouched.
        /// </summary>
        public bool ActivateUser(bool bActivate)
        {
            DataBaseEx dbUser = new DataBaseEx(UserTableName, DatabaseType, AppParameters.SiteConnectionString);
            dbUser.AddField("Active", bActivate);
            return dbUser.Update("ID = " + User.ID.ToString());
        }
        public static bool ActivateUser(int nUserID, bool bActivate = true)
        {
            if (nUserID <= 0)
                return false;
            UserManagment um = new UserManagment(nUserID);
            return um.ActivateUser(bActivate);
        }
        /// <summary>
        /// Updates one column by ID. It does not load the user and does not make the non-positive
        /// ID check that the other static helpers make.
        /// </summary>
        public static bool SetClientID(int nID, int nClientID)
        {
            DataBaseEx dbUser = new DataBaseEx(AppParameters.UserTableName, AppParameters.SiteDatabaseType, AppParameters.SiteConnectionString);
            dbUser.AddField("ClientID", nClientID);
            return dbUser.Update("ID = " + nID.ToString());
        }
        /// <summary>
        /// Writes the given text into Password exactly as passed, without loading the user or
        /// checking the ID.
        /// </summary>
        public static bool SetNewPassword(int nID, string strPassword)
        {
            DataBaseEx dbUser = new DataBaseEx(AppParameters.UserTableName, AppParameters.SiteDatabaseType, AppParameters.SiteConnectionString);
            dbUser.AddField("Password", strPassword);
            return dbUser.Update("ID = " + nID.ToString());
        }

        /// <summary>
        /// Loads the whole user just to read AllowTS. For an unknown or non-positive ID, it returns
        /// the blank entity's AllowTS.
        /// </summary>
        public static bool GetAllowPractical(int userID)
        {
            UserManagment um = new UserManagment(userID);
            return um.User.AllowTS;
        }
        public static bool SetAllowPractical(int userID, bool allow)
        {
            if (userID <= 0)
                return false;
            // EditUser rewrites every column with the loaded values, not only AllowTS, so this
            // change costs one full load and one full update.
            UserManagment um = new UserManagment(userID);
            um.User.AllowTS = allow;
            return um.EditUser();
        }
    }

}
