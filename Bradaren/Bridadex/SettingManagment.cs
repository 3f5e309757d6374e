using System;
using System.Data;
using Bradaren.Samaneh;

namespace Bradaren.Bridadex
{
    /// <summary>
    /// Loads, adds, edits, removes and enables rows of the settings table through DataBaseEx;
    /// table, provider and connection all come from AppParameters.
    /// </summary>
    public class SettingManagment
    {
        private SettingEntity m_entitySetting;

        public SettingEntity Setting
        {
            get
            {
                return m_entitySetting;
            }
            set
            {
                m_entitySetting = value;
            }
        }

        public DatabaseTypes DatabaseType
        {
            get
            {
                return AppParameters.DatabaseType;
            }
        }

        public string ConnectionString
        {
            get
            {
                return AppParameters.ConnectionString;
            }
        }

        public string SettingTableName
        {
            get
            {
                return AppParameters.SettingTableName;
            }
        }

        #region constructor
        /// <summary>
        /// Starts with an empty entity so Setting is never null, even before any load.
        /// </summary>
        public SettingManagment()
        {
            m_entitySetting = new SettingEntity();
        }

        /// <summary>
        /// The passed entity is stored as is, so later changes to Setting are seen by the caller's
        /// object too.
        /// </summary>
        public SettingManagment(SettingEntity entitySetting)
        {
            m_entitySetting = new SettingEntity();
            SetSetting(entitySetting);
        }

        /// <summary>
        /// If the ID is zero, negative or not found, Setting stays an empty entity with its default
        /// ID.
        /// </summary>
        public SettingManagment(int nSettingID)
        {
            m_entitySetting = new SettingEntity();
            SetSetting(nSettingID);
        }

        #endregion

        /// <summary>
        /// مشخصات تنظیم درخواستی را تنظیم می کند
        /// </summary>
        /// <param name="nSettingID"></param>
        /// <returns></returns>
        public bool SetSetting(int nSettingID)
        {
            // IDs start at 1, so zero and negatives are refused without touching the database.
            if (nSettingID <= 0)
                return false;

            DataBaseEx dbSetting = new DataBaseEx(SettingTableName, DatabaseType, ConnectionString);
            String strCommand = "SELECT * FROM SettingTableCAPTION WHERE ID=SettingIDCAPTION";

            strCommand = strCommand.Replace("SettingTableCAPTION", SettingTableName);
            // The ID is an int, so its text holds only digits and an optional minus sign.
            strCommand = strCommand.Replace("SettingIDCAPTION", nSettingID.ToString());
            dbSetting.Command = strCommand;

            DataTable dtabSetting = dbSetting.Execute();
            if (dtabSetting == null)
                return false;
            // A missing row reports false and leaves Setting as it was.
            if (dtabSetting.Rows.Count <= 0)
                return false;

            // Only the first row is read; ID is the lookup key.
            Setting.ID = Convert.ToInt32(dtabSetting.Rows[0]["ID"]);
            Setting.Name = dtabSetting.Rows[0]["NameCAPTION"].ToString();
            Setting.intValue = Convert.ToInt32(dtabSetting.Rows[0]["IntValueCAPTION"]);
            Setting.strValue = dtabSetting.Rows[0]["ValueCAPTION"].ToString();

            return true;
        }

        /// <summary>
        /// مشخصات تنظیم درخواستی را تنظیم می کند
        /// </summary>
        /// <param name="entitySetting"></param>
        public void SetSetting(SettingEntity entitySetting)
        {
            Setting = entitySetting;
        }

        /// <summary>
        /// مشخصات تنظیم ارائه شده را باز می گرداند
        /// </summary>
        /// <returns></returns>
        public SettingEntity GetSetting()
        {
            return Setting;
        }

        /// <summary>
        /// مشخصات تنظیم مورد نظر را باز می گرداند
        /// </summary>
        /// <param name="nSettingID"></param>
        /// <returns></returns>
        public static SettingEntity GetSetting(int nSettingID)
        {
            SettingManagment instSetting = new SettingManagment(nSettingID);
            return instSetting.GetSetting();
        }

        /// <summary>
        /// تنظیم تعریف می کند
        /// </summary>
        /// <returns></returns>
        public int AddSetting()
        {
            DataBaseEx dbSetting = new DataBaseEx(SettingTableName, DatabaseType, ConnectionString);

            // The new ID comes from GetLastID just before the insert, so two inserts at the same
            // time can get the same ID.
            dbSetting.AddField("ID", GetLastID());
            dbSetting.AddField("NameCAPTION", Setting.Name, -1);
            dbSetting.AddField("IntValueCAPTION", Setting.intValue);
            dbSetting.AddField("ValueCAPTION", Setting.strValue, -1);

            int nResult = dbSetting.Insert();
            // Every negative result from Insert comes back as -1.
            if (nResult < 0)
                return -1;

            return nResult;
        }

        /// <summary>
        /// تنظیم تعریف می کند
        /// </summary>
        /// <param name="entitySetting"></param>
        /// <returns></returns>
        public static int AddSetting(SettingEntity entitySetting)
        {
            SettingManagment instSetting = new SettingManagment(entitySetting);
            return instSetting.AddSetting();
        }

        /// <summary>
        /// مشخصات تنظیم را ویرایش می کند
        /// </summary>
        /// <returns></returns>
        public bool EditSetting()
        {
            DataBaseEx dbSetting = new DataBaseEx(SettingTableName, DatabaseType, ConnectionString);
            dbSetting.AddField("ID", Setting.ID);
            dbSetting.AddField("NameCAPTION", Setting.Name, -1);
            dbSetting.AddField("IntValueCAPTION", Setting.intValue);
            dbSetting.AddField("ValueCAPTION", Setting.strValue, -1);

            // Writes every field of the current entity over the row with the same ID.
            return dbSetting.Update("ID=" + Setting.ID.ToString());
        }

        /// <summary>
        /// مشخصات تنظیم را ویرایش می کند
        /// </summary>
        /// <param name="entitySetting"></param>
        /// <returns></returns>
        public static bool EditSetting(SettingEntity entitySetting)
        {
            SettingManagment instSetting = new SettingManagment(entitySetting);
            return instSetting.EditSetting();
        }

        /// <summary>
        /// تنظیم را حذف می کند
        /// </summary>
        /// <returns></returns>
        public bool RemoveSetting()
        {
            DataBaseEx dbSetting = new DataBaseEx(SettingTableName, DatabaseType, ConnectionString);
            return dbSetting.Delete("ID=" + Setting.ID.ToString());
        }

        /// <summary>
        /// تنظیم را حذف می کند
        /// </summary>
        /// <param name="nSettingID"></param>
        /// <returns></returns>
        public static bool RemoveSetting(int nSettingID)
        {
            // A zero or negative ID returns false before any instance is built.
            if (nSettingID <= 0)
                return false;

            // When the ID is not found, nothing is removed.
            SettingManagment instSetting = new SettingManagment(nSettingID);
            if (instSetting.Setting.ID != nSettingID)
                return false;
            return instSetting.RemoveSetting();
        }

        /// <summary>
        /// تنظیم را فعال یا غیر فعال می کند
        /// </summary>
        /// <param name="bActivate"></param>
        /// <returns></returns>
        public bool ActivateSetting(bool bActivate)
        {
            DataBaseEx dbSetting = new DataBaseEx(SettingTableName, DatabaseType, ConnectionString);
            // Only the Activate column changes; name and values stay as they are.
            dbSetting.AddField("Activate", bActivate);

            return dbSetting.Update("ID=" + Setting.ID.ToString());
        }

        /// <summary>
        /// تنظیم را فعال یا غیر فعال می کند
        /// </summary>
        /// <param name="nSettingID"></param>
        /// <param name="bActivate"></param>
        /// <returns></returns>
        public static bool ActivateSetting(int nSettingID, bool bActivate)
        {
            if (nSettingID <= 0)
                return false;

            SettingManagment instSetting = new SettingManagment(nSettingID);
            if (instSetting.Setting.ID != nSettingID)
                return false;
            return instSetting.ActivateSetting(bActivate);
        }

        /// <summary>
        /// قیمت های ثبت نامی را باز می گرداند
        /// </summary>
        /// <returns></returns>
        public static SessionPriceListEntity[] GetSessionPriceList()
        {
            // A price entry is a settings row whose name marks it as a price, with the amount in
            // IntValueCAPTION and the date text in ValueCAPTION.
            DataBaseEx dbSetting = new DataBaseEx(AppParameters.SettingTableName, AppParameters.DatabaseType,
                AppParameters.ConnectionString);

            // Ordering by id gives insertion order, not date order, unless rows were added by
            // date.
            String strCommand = "SELECT * FROM SettingTableCAPTION WHERE NameCAPTION='SessionPriceCAPTION' ORDER BY id";

            strCommand = strCommand.Replace("SettingTableCAPTION", AppParameters.SettingTableName);

            dbSetting.Command = strCommand;

            DataTable dtabPrices = dbSetting.Execute();
            if (dtabPrices == null)
                return null;
            // An empty list returns null rather than an empty array, so callers must check for
            // null.
            if (dtabPrices.Rows.Count <= 0)
                return null;

            SessionPriceListEntity[] arrEntitys = new SessionPriceListEntity[dtabPrices.Rows.Count];
            for (int i = 0; i < dtabPrices.Rows.Count; i++)
            {
                try
                {
                    arrEntitys[i] = new SessionPriceListEntity();
                    arrEntitys[i].ID = Formatting.ToInt32(dtabPrices.Rows[i]["ID"]);
                    arrEntitys[i].Price = Formatting.ToInt32(dtabPrices.Rows[i]["IntValueCAPTION"]);
                    // The date is stored as Y/M/D text by AddPriceList; one row that fails to
                    // parse makes the whole call return null.
                    arrEntitys[i].StartDate = new PersianDateTime(dtabPrices.Rows[i]["ValueCAPTION"].ToString(), "0/0/0");
                    // The settings table holds no educator share, so it is always 0 here.
                    arrEntitys[i].EducatorShare = 0;
                }
                catch
                {
                    return null;
                }
            }
            return arrEntitys;
        }

        /// <summary>
        /// اخرین شماره مشخصات را باز می گرداند
        /// </summary>
        /// <returns></returns>
        public static int GetLastID()
        {
            // This goes straight to OleDb and does not use DataBaseEx, so it only works with an
            // OLE DB connection string.
            System.Data.OleDb.OleDbCommand cmDB =
                new System.Data.OleDb.OleDbCommand("SELECT MAX(ID) FROM SettingTableCAPTION".Replace
                ("SettingTableCAPTION", AppParameters.SettingTableName), new System.Data.OleDb.OleDbConnection(AppParameters.ConnectionString));
            try
            {
                cmDB.Connection.Open();
                int nID = Formatting.ToInt32(cmDB.ExecuteScalar());
                // An empty table makes MAX return null, which is read as 0, so the first ID is 1.
                if (nID <= 0)
                    return 1;

                // For example, if MAX(ID) is 7, the next ID is 8.
                return nID + 1;
            }
            catch
            {
                // An error returns 0.
                return 0;
            }
            finally
            {
                // Runs on every path, including both early returns.
                cmDB.Connection.Close();
            }
        }

        /// <summary>
        /// هزینه ثبت نامی را ثبت می کند
        /// </summary>
        /// <param name="Price"></param>
        /// <param name="pdtDate"></param>
        /// <returns></returns>
        public static int AddPriceList(int Price, PersianDateTime pdtDate)
        {
            // Null means the check failed, so nothing is inserted when it is unknown whether a
            // price already exists.
            bool? bPriceExist = IsPriceExist(pdtDate);
            if (bPriceExist == null)
                return -100; // خطایی رخ داده است

            // Only one price is allowed for each date.
            if (bPriceExist == true)
                return -101; // برای این تاریخ قبلا قیمتی وارد شده است

            SettingEntity entity = new SettingEntity();
            entity.Name = "SessionPriceCAPTION";
            entity.intValue = Price;
            // The date must be written in the same Y/M/D format that IsPriceExist searches for and
            // GetSessionPriceList parses.
            entity.strValue = pdtDate.ToString("Y/M/D", true);
            SettingManagment instSetting = new SettingManagment(entity);

            return instSetting.AddSetting();
        }

        /// <summary>
        /// هزینه ثبت نامی را بازبینی می کند که ایا برای تاریخ مورد نظر قبلا ثبت شده است
        /// </summary>
        /// <param name="pdtDate"></param>
        /// <returns></returns>
        public static bool? IsPriceExist(PersianDateTime pdtDate)
        {
            // Counts price rows whose stored date text exactly matches the date given, so both
            // must use the same format.
            System.Data.OleDb.OleDbCommand cmDB =
                new System.Data.OleDb.OleDbCommand(("SELECT count(ID) FROM SettingTableCAPTION WHERE NameCAPTION='SessionPriceCAPTION'" +
                    " AND ValueCAPTION='TheDateCAPTION'").Replace(
                "SettingTableCAPTION", AppParameters.SettingTableName).Replace("TheDateCAPTION",
                pdtDate.ToString("Y/M/D", true)), new System.Data.OleDb.OleDbConnection(AppParameters.ConnectionString));
            try
            {
                cmDB.Connection.Open();
                int nCount = Formatting.ToInt32(cmDB.ExecuteScalar());
                if (nCount > 0)
                    return true;

                return false;
            }
            catch
            {
                // Null tells the caller that the check itself failed, which is different from
                // false.
                return null;
            }
            finally
            {
                cmDB.Connection.Close();
            }
        }
    }
}
