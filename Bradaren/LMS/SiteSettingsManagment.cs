using System;
using System.Linq;
using System.Data;

namespace Bradaren.LMS
{
    /// <summary>
    /// This class is responsible for managing site settings like holidays, users starting credit amount, etc...
    /// </summary>
    public class SiteSettingsManagment
    {
        /// <summary>
        /// Holds the setting the instance methods read and write. Every constructor assigns it
        /// before use, so it is not null unless a caller passes null to the entity overload.
        /// </summary>
        private SiteSettingsEntity m_entitySiteSettings;

        /// <summary>
        /// Get/Set site settings
        /// </summary>
        public SiteSettingsEntity Settings
        {
            get { return m_entitySiteSettings; }
            set { m_entitySiteSettings = value; }
        }

        /// <summary>
        /// Get database type
        /// </summary>
        public DatabaseTypes DatabaseType
        {
            get { return AppParameters.SiteDatabaseType; }
        }

        /// <summary>
        /// Get database connection string
        /// </summary>
        public string ConnectionString
        {
            get { return AppParameters.SiteConnectionString; }
        }

        /// <summary>
        /// Get site settings table name
        /// </summary>
        public string SiteSettingsTableName
        {
            get { return AppParameters.SiteSettingsTableName; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public SiteSettingsManagment()
        {
            m_entitySiteSettings = new SiteSettingsEntity();
        }

        /// <summary>
        /// Parameterized constructor
        /// </summary>
        /// <param name="entitySiteSettings">Site settings entity</param>
        public SiteSettingsManagment(SiteSettingsEntity entitySiteSettings)
        {
            m_entitySiteSettings = new SiteSettingsEntity();

            // The caller's entity is kept by reference, so later edits made through Settings are
            // visible to the caller.
            SetSiteSettings(entitySiteSettings);
        }

        /// <summary>
        /// Parameterized constructor
        /// </summary>
        /// <param name="strValueTitle">Value title</param>
        public SiteSettingsManagment(string strValueTitle)
        {
            m_entitySiteSettings = new SiteSettingsEntity();

            // If no row matches the title, Settings keeps the fresh entity, whose ID the value
            // helpers below treat as "not found".
            SetSiteSettings(strValueTitle);
        }

        /// <summary>
        /// Parameterized constructor
        /// </summary>
        /// <param name="nSiteSettingsID">Site settings ID</param>
        public SiteSettingsManagment(int nSiteSettingsID)
        {
            m_entitySiteSettings = new SiteSettingsEntity();

            SetSiteSettings(nSiteSettingsID);
        }

        /// <summary>
        /// Set site settings information from database based on a site settings ID 
        /// </summary>
        /// <param name="nSiteSettingsID">Site settings ID</param>
        /// <returns></returns>
        public bool SetSiteSettings(int nSiteSettingsID)
        {
            // IDs are positive, so zero or a negative ID returns false without a database round
            // trip and leaves Settings untouched.
            if (nSiteSettingsID <= 0)
                return false;

            // Prepare database layer to fetch data
            DataBaseEx dbEx = new DataBaseEx(SiteSettingsTableName, DatabaseType, ConnectionString);

            // The ID is an int inserted as text, so only digits and a sign can reach the query.
            string strCommand = "SELECT * FROM {TableName} WHERE ID={SiteSettingsID}";

            strCommand = strCommand.Replace("{TableName}", SiteSettingsTableName);
            strCommand = strCommand.Replace("{SiteSettingsID}", nSiteSettingsID.ToString());
            dbEx.Command = strCommand;

            // A null table and an empty table both mean failure. In either case nothing is copied
            // into Settings.
            DataTable tbl = dbEx.Execute();
            if (tbl == null)
                return false;
            if (tbl.Rows.Count <= 0)
                return false;

            // Only the first row is read. ID is expected to be unique, so at most one row should
            // match.
            this.Settings.ID = Convert.ToInt32(tbl.Rows[0]["ID"]);
            this.Settings.iValue = Convert.ToInt32(tbl.Rows[0]["iValue"]);
            // The numeric columns are parsed from their string form with the current culture. Null
            // or unparsable values throw here and are not caught in this method.
            this.Settings.dValue = Double.Parse(tbl.Rows[0]["dValue"].ToString());
            // The date is stored as a number in compact form and rebuilt into a PersianDateTime.
            this.Settings.pdtValue = PersianDateTime.FromCompactFormat(Double.Parse(tbl.Rows[0]["pdtValue"].ToString()));
            this.Settings.strValue = tbl.Rows[0]["strValue"].ToString();
            // Boolean.Parse accepts only "True" or "False", ignoring case, so the bool columns
            // must come back in that text form.
            this.Settings.bValue = Boolean.Parse(tbl.Rows[0]["bValue"].ToString());
            this.Settings.Title = tbl.Rows[0]["Title"].ToString();
            this.Settings.PersianTitle = tbl.Rows[0]["PersianTitle"].ToString();
            this.Settings.Description = tbl.Rows[0]["Description"].ToString();
            this.Settings.Active = Boolean.Parse(tbl.Rows[0]["Active"].ToString());
            // The stored integer is cast directly to the enum. A number outside the enum's range
            // is kept as is and matches no case in GetValue.
            this.Settings.ValueType = (SiteSettingValueTypes)Convert.ToInt32(tbl.Rows[0]["ValueType"]);

            return true;
        }

        /// <summary>
        /// Set site settings information from database based on a value title
        /// </summary>
        /// <param name="strValueTitle">Value title</param>
        /// <returns></returns>
        public bool SetSiteSettings(string strValueTitle)
        {
            // A null or empty title returns false before any query is built.
            if (String.IsNullOrEmpty(strValueTitle))
                return false;

            // Prepare database layer to fetch data
            DataBaseEx dbEx = new DataBaseEx(SiteSettingsTableName, DatabaseType, ConnectionString);

            string strCommand = "SELECT * FROM {TableName} WHERE Title='{SiteTitle}'";

            strCommand = strCommand.Replace("{TableName}", SiteSettingsTableName);
            // Titles are compared in upper case and with the Arabic ي and ك, as AddSiteSettings
            // stores them.
            // Single quotes are doubled so a title such as O'Neil stays inside the SQL string
            // literal.
            strCommand = strCommand.Replace("{SiteTitle}", Formatting.FromPersianLetter(strValueTitle.ToUpper()).Replace("'", "''"));

            dbEx.Command = strCommand;

            DataTable tbl = dbEx.Execute();
            if (tbl == null)
                return false;
            if (tbl.Rows.Count <= 0)
                return false;

            this.Settings.ID = Convert.ToInt32(tbl.Rows[0]["ID"]);
            this.Settings.iValue = Convert.ToInt32(tbl.Rows[0]["iValue"]);
            this.Settings.dValue = Double.Parse(tbl.Rows[0]["dValue"].ToString());
            this.Settings.pdtValue = PersianDateTime.FromCompactFormat(Double.Parse(tbl.Rows[0]["pdtValue"].ToString()));
            this.Settings.strValue = tbl.Rows[0]["strValue"].ToString();
            this.Settings.bValue = Boolean.Parse(tbl.Rows[0]["bValue"].ToString());
            this.Settings.Title = tbl.Rows[0]["Title"].ToString();
            this.Settings.PersianTitle = tbl.Rows[0]["PersianTitle"].ToString();
            this.Settings.Description = tbl.Rows[0]["Description"].ToString();
            this.Settings.Active = Boolean.Parse(tbl.Rows[0]["Active"].ToString());
            this.Settings.ValueType = (SiteSettingValueTypes)Convert.ToInt32(tbl.Rows[0]["ValueType"]);

            return true;
        }

        /// <summary>
        /// Set site settings information from database based on a site settings entity 
        /// </summary>
        /// <param name="entitySiteSettings">Site settings entity</param>
        public void SetSiteSettings(SiteSettingsEntity entitySiteSettings)
        {
            this.Settings = entitySiteSettings;
        }

        /// <summary>
        /// Get the site settings entity that this instance holds
        /// </summary>
        /// <returns></returns>
        public SiteSettingsEntity GetSiteSettings()
        {
            return this.Settings;
        }

        /// <summary>
        /// Get site settings based on a site settings ID
        /// </summary>
        /// <param name="nSiteSettingsID">Site settings ID</param>
        /// <returns></returns>
        public static SiteSettingsEntity GetSiteSettings(int nSiteSettingsID)
        {
            SiteSettingsManagment entity = new SiteSettingsManagment(nSiteSettingsID);

            return entity.GetSiteSettings();
        }

        /// <summary>
        /// Add site settings
        /// </summary>
        /// <returns></returns>
        public int AddSiteSettings()
        {
            // Prepare database layer to insert data into table
            DataBaseEx dbEx = new DataBaseEx(SiteSettingsTableName, DatabaseType, ConnectionString);

            // All columns are written, including the four value columns the ValueType does not
            // use. Those keep the defaults of a new entity.
            dbEx.AddField("iValue", this.Settings.iValue);
            dbEx.AddField("dValue", this.Settings.dValue);
            // The date is written with all of its parts.
            dbEx.AddField("pdtValue", this.Settings.pdtValue, PersianDateTimeParts.All);
            // -1 is passed as the length for every text column.
            dbEx.AddField("strValue", this.Settings.strValue, -1);
            dbEx.AddField("bValue", this.Settings.bValue);
            // Title is stored in upper case so that lookups by title, which also upper-case, find
            // it. A null Title throws here.
            dbEx.AddField("Title", this.Settings.Title.ToUpper(), -1);
            dbEx.AddField("PersianTitle", this.Settings.PersianTitle, -1);
            dbEx.AddField("Description", this.Settings.Description, -1);
            dbEx.AddField("Active", this.Settings.Active);
            dbEx.AddField("ValueType", Formatting.ToInt32(this.Settings.ValueType));

            // Any negative result from Insert is reduced to -1. Otherwise the value Insert returns
            // is passed through.
            int nRes = dbEx.Insert();
            if (nRes < 0)
                return -1;

            return nRes;
        }

        /// <summary>
        /// Add site settings
        /// </summary>
        /// <param name="entitySiteSettings">Site settings entity</param>
        /// <returns></returns>
        public static int AddSiteSettings(SiteSettingsEntity entitySiteSettings)
        {
            // Settings is replaced by the given entity, so whatever it holds is inserted.
            SiteSettingsManagment entity = new SiteSettingsManagment(entitySiteSettings);

            return entity.AddSiteSettings();
        }

        /// <summary>
        /// Edit site settings based on the object's site settings ID
        /// </summary>
        /// <returns></returns>
        public bool EditSiteSettings()
        {
            // Prepare database layer to update data in table
            DataBaseEx dbEx = new DataBaseEx(SiteSettingsTableName, DatabaseType, ConnectionString);

            dbEx.AddField("iValue", this.Settings.iValue);
            dbEx.AddField("dValue", this.Settings.dValue);
            dbEx.AddField("pdtValue", this.Settings.pdtValue, PersianDateTimeParts.All);
            dbEx.AddField("strValue", this.Settings.strValue, -1);
            dbEx.AddField("bValue", this.Settings.bValue);
            dbEx.AddField("Title", this.Settings.Title.ToUpper(), -1);
            dbEx.AddField("PersianTitle", this.Settings.PersianTitle, -1);
            dbEx.AddField("Description", this.Settings.Description, -1);
            dbEx.AddField("Active", this.Settings.Active);
            dbEx.AddField("ValueType", Formatting.ToInt32(this.Settings.ValueType));

            // The row is chosen by Settings.ID alone. All columns are overwritten with the
            // entity's values.
            return dbEx.Update("ID=" + this.Settings.ID.ToString());
        }

        /// <summary>
        /// Edit site settings based on a site settings entity
        /// </summary>
        /// <param name="entitySiteSettings">Site settings entity</param>
        /// <returns></returns>
        public static bool EditSiteSettings(SiteSettingsEntity entitySiteSettings)
        {
            SiteSettingsManagment entity = new SiteSettingsManagment(entitySiteSettings);

            return entity.EditSiteSettings();
        }

        /// <summary>
        /// Remove site settings based on the object's site settings ID
        /// </summary>
        /// <returns></returns>
        public bool RemoveSiteSettings()
        {
            // Prepare database layer to remove site settings from table
            DataBaseEx dbEx = new DataBaseEx(SiteSettingsTableName, DatabaseType, ConnectionString);

            // Deletes by Settings.ID. An ID of zero or less matches no row that the lookups here
            // would accept.
            return dbEx.Delete("ID=" + this.Settings.ID.ToString());
        }

        /// <summary>
        /// Remove site settings from persistance layer based on site settings ID
        /// </summary>
        /// <param name="nSiteSettingsID">Site settings ID</param>
        /// <returns></returns>
        public static bool RemoveSiteSettings(int nSiteSettingsID)
        {
            // Zero or negative IDs are rejected before the constructor runs a query.
            if (nSiteSettingsID <= 0)
                return false;

            // Loads the row first so that Settings.ID is set. If the load fails, the ID stays at
            // the new entity's value.
            SiteSettingsManagment entity = new SiteSettingsManagment(nSiteSettingsID);

            return entity.RemoveSiteSettings();
        }

        /// <summary>
        /// Activate/Deactivate site settings based on the object's site settings ID
        /// </summary>
        /// <param name="bActivate">An indicator to activate or deactivate site settings</param>
        /// <returns></returns>
        public bool ActivateSiteSettings(Boolean bActivate)
        {
            // Prepare database layer to update data in table
            DataBaseEx dbEx = new DataBaseEx(SiteSettingsTableName, DatabaseType, ConnectionString);

            // Only the Active column changes. The other columns are not sent.
            dbEx.AddField("Active", bActivate);

            return dbEx.Update("ID=" + this.Settings.ID.ToString());
        }

        /// <summary>
        /// Activate site settings from persistance layer based on site settings ID
        /// </summary>
        /// <param name="nSiteSettingsID">Site settings ID</param>
        /// <param name="bActivate">An indicator to activate or deactivate site settings</param>
        /// <returns></returns>
        public static bool ActivateSiteSettings(int nSiteSettingsID, Boolean bActivate)
        {
            if (nSiteSettingsID <= 0)
                return false;

            // Loads by ID before updating. The update then targets whatever ID the load left in
            // Settings.
            SiteSettingsManagment entity = new SiteSettingsManagment(nSiteSettingsID);

            return entity.ActivateSiteSettings(bActivate);
        }

        #region Site Settings Values Methods

        /// <summary>
        /// Get a generic typed site settings value
        /// </summary>
        /// <typeparam name="T">Site settings value type</typeparam>
        /// <param name="strValueTitle">Value title</param>
        /// <param name="type">Value type holder</param>
        /// <returns>Site settings value</returns>
        public static T GetValue<T>(string strValueTitle, T type)
        {
            // Any exception, whether from the lookup, parsing or the cast to T, is swallowed and
            // default(T) is returned.
            try
            {
                SiteSettingsManagment manager = new SiteSettingsManagment(strValueTitle);
                // An ID of zero or less means no row matched the title.
                if (manager.Settings.ID <= 0)
                    return default(T);

                // The stored ValueType, not T, decides which column is read.
                switch (manager.Settings.ValueType)
                {
                    case SiteSettingValueTypes.Int:
                        // The value is boxed as the stored type and then unboxed to T. T must be
                        // exactly that type, otherwise the cast throws and default(T) comes back.
                        return (T)Convert.ChangeType(manager.Settings.iValue, typeof(int));
                    case SiteSettingValueTypes.Float:
                        // Float settings are converted to T, so both double and float can be asked
                        // for.
                        return (T)Convert.ChangeType(manager.Settings.dValue, typeof(T));
                    case SiteSettingValueTypes.Boolean:
                        return (T)Convert.ChangeType(manager.Settings.bValue, typeof(bool));
                    case SiteSettingValueTypes.PersianDateTime:
                        return (T)Convert.ChangeType(manager.Settings.pdtValue, typeof(PersianDateTime));
                    case SiteSettingValueTypes.String:
                        return (T)Convert.ChangeType(manager.Settings.strValue, typeof(string));

                }
                return default(T);
            }
            catch
            {
                // Not-found, parse failures and type mismatches all look alike to the caller: each
                // yields default(T), such as 0, false or null.
                return default(T);
            }
        }

        /// <summary>
        /// Get a generic typed site settings value
        /// </summary>
        /// <param name="strValueTitle">Value title</param>        
        /// <returns>Site settings value</returns>
        public static object GetValue(string strValueTitle)
        {
            // Returns the stored value boxed as its own type. A Float setting comes back as
            // double, unlike the generic overload.
            try
            {
                SiteSettingsManagment manager = new SiteSettingsManagment(strValueTitle);
                // Null means either that no row matched or that loading failed.
                if (manager.Settings.ID <= 0)
                    return null;

                switch (manager.Settings.ValueType)
                {
                    case SiteSettingValueTypes.Int:
                        return manager.Settings.iValue;
                    case SiteSettingValueTypes.Float:
                        return manager.Settings.dValue;
                    case SiteSettingValueTypes.Boolean:
                        return manager.Settings.bValue;
                    case SiteSettingValueTypes.PersianDateTime:
                        return manager.Settings.pdtValue;
                    case SiteSettingValueTypes.String:
                        return manager.Settings.strValue;

                }
                // Unknown, or any ValueType without a case, also yields null.
                return null;
            }
            catch { return null; }
        }

        /// <summary>
        /// Set a generic typed site settings value
        /// </summary>
        /// <typeparam name="T">Site settings value type</typeparam>
        /// <param name="strValueTitle">Value title</param>
        /// <param name="value">Value to set</param>
        /// <returns>True if value is set or false otherwise</returns>
        public static bool SetValue<T>(string strValueTitle, T value)
        {
            // Looks the setting up by title. Missing settings are created first and then edited,
            // so the method works as an upsert.
            SiteSettingsManagment manager = new SiteSettingsManagment(strValueTitle);

            // Try to add it if it does not exist
            if (manager.Settings.ID <= 0)
            {
                // AddValue returns -2 for an unsupported T and a negative value on insert failure.
                // Both end here with false.
                if (AddValue(strValueTitle, value) <= 0)
                    return false;

                // Reloads the setting so Settings.ID holds the new row's ID before the update
                // below.
                manager = new SiteSettingsManagment(strValueTitle);
                if(manager.Settings.ID <= 0)
                    return false;
            }

            // Only int, bool, float, double, PersianDateTime and string are supported. Other types
            // return false, even when the setting was just created.
            Type valueType = typeof(T);

            if (valueType == typeof(int))
            {
                manager.Settings.iValue = (int)Convert.ChangeType(value, typeof(T));
                manager.Settings.ValueType = SiteSettingValueTypes.Int;
            }
            else if (valueType == typeof(bool))
            {
                manager.Settings.bValue = (bool)Convert.ChangeType(value, typeof(T));
                manager.Settings.ValueType = SiteSettingValueTypes.Boolean;
            }
            else if (valueType == typeof(double) || valueType == typeof(float))
            {
                // A float is widened to double because a single double column holds both types.
                // Its ValueType is recorded as Float.
                manager.Settings.dValue = (double)Convert.ChangeType(value, typeof(double));
                manager.Settings.ValueType = SiteSettingValueTypes.Float;
            }
            else if (valueType == typeof(PersianDateTime))
            {
                manager.Settings.pdtValue = (PersianDateTime)Convert.ChangeType(value, typeof(T));
                manager.Settings.ValueType = SiteSettingValueTypes.PersianDateTime;
            }
            else if (valueType == typeof(String))
            {
                manager.Settings.strValue = (string)Convert.ChangeType(value, typeof(T));
                manager.Settings.ValueType = SiteSettingValueTypes.String;
            }
            else
                return false;

            // The whole row is rewritten, including the reloaded Title and the ValueType, which
            // may change from what was stored before.
            return manager.EditSiteSettings();
        }

        /// <summary>
        /// Add a generic site settings value
        /// </summary>
        /// <typeparam name="T">Site settings value type</typeparam>
        /// <param name="strValueTitle">Value title</param>
        /// <param name="value">Value to add</param>
        /// <returns>New site settings ID, or a negative value on failure</returns>
        public static int AddValue<T>(string strValueTitle, T value)
        {
            // Starts from an empty entity, so every value column except the one matching T keeps
            // its default.
            SiteSettingsEntity entitySiteSettings = new SiteSettingsEntity();
            // The title is stored as given here. AddSiteSettings upper-cases it on insert.
            entitySiteSettings.Title = strValueTitle;

            SiteSettingsManagment manager = new SiteSettingsManagment(entitySiteSettings);

            // Same type mapping as SetValue. Keep the two in step so that a value added here can
            // later be updated there.
            Type valueType = typeof(T);

            if (valueType == typeof(int))
            {
                manager.Settings.iValue = (int)Convert.ChangeType(value, typeof(T));
                manager.Settings.ValueType = SiteSettingValueTypes.Int;
            }
            else if (valueType == typeof(bool))
            {
                manager.Settings.bValue = (bool)Convert.ChangeType(value, typeof(T));
                manager.Settings.ValueType = SiteSettingValueTypes.Boolean;
            }
            else if (valueType == typeof(double) || valueType == typeof(float))
            {
                manager.Settings.dValue = (double)Convert.ChangeType(value, typeof(double));
                manager.Settings.ValueType = SiteSettingValueTypes.Float;
            }
            else if (valueType == typeof(PersianDateTime))
            {
                manager.Settings.pdtValue = (PersianDateTime)Convert.ChangeType(value, typeof(T));
                manager.Settings.ValueType = SiteSettingValueTypes.PersianDateTime;
            }
            else if (valueType == typeof(String))
            {
                manager.Settings.strValue = (string)Convert.ChangeType(value, typeof(T));
                manager.Settings.ValueType = SiteSettingValueTypes.String;
            }
            else
                return -2;

            // Returns the new row's value from Insert. The entity is not reloaded, so Settings.ID
            // is not updated here.
            return manager.AddSiteSettings();
        }

        #endregion

        #region Types

        /// <summary>
        /// Site setting value types
        /// </summary>
        public enum SiteSettingValueTypes
        {
            /// <summary>
            /// Unknown value type
            /// </summary>
            Unknown,

            /// <summary>
            /// Integer value type
            /// </summary>
            Int,

            /// <summary>
            /// Float value type
            /// </summary>
            Float,

            /// <summary>
            /// PersianDateTime value type
            /// </summary>
            PersianDateTime,

            /// <summary>
            /// String value type
            /// </summary>
            String,

            /// <summary>
            /// Boolean value type
            /// </summary>
            Boolean
        }

        #endregion
    }
}
