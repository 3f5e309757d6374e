/*
 * Loads, inserts, updates and deletes account transaction records for the one AccountsEntity that
 * an AccountsManagment instance holds. Reads come from the configured view, which also supplies
 * the title and user-name columns. Inserts, updates and deletes go to the configured table.
 * AppParameters supplies both names, the database type and the connection string on every access.
 * The static helpers build a short-lived manager, either wrapping a caller's entity or loading one
 * by ID, and then call the matching instance method. IsExistOnSite skips DataBaseEx and counts
 * rows through OleDb directly.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Bradaren.LMS;
using System.Runtime.CompilerServices;

namespace Bradaren
{
    /// <summary>
    /// Holds one account row in memory. The Title, UserFName and UserLName fields are filled only
    /// when loading from the view and are never sent by AddAccount or EditAccount.
    /// </summary>
    public class AccountsEntity
    {
        /// <summary>
        /// Key used by the update, delete and activate conditions. AddAccount does not send it, and
        /// the new key is returned from AddAccount rather than stored here.
        /// </summary>
        public int ID;
        public int ClientID;
        /// <summary>
        /// Loaded by parsing the column text as a double and passing it to
        /// PersianDateTime.FromCompactFormat, and written back as the PersianDateTime object
        /// itself.
        /// </summary>
        public PersianDateTime DateTime;
        public int TransactionTypeID;
        /// <summary>
        /// Maps to the TransactionID column for both reading and writing.
        /// </summary>
        public int TrasactionID;
        public int Amount;
        public bool Confirmed;
        public string BankRefID;
        public int OrderID;
        public int TransactionResultID;
        public int BankPortalID;
        public int ParityTypeID;
        public int ParityID;
        public string Description;
        public int PaymentTypeID;
        public PersianDateTime PaymentDateTime;
        public string BankPortalTitle;
        public string PaymentTypeTitle;
        public string ParityTypeTitle;
        public string TransactionTypeTitle;
        public string TransactionResultTitle;
        public string UserFName;
        public string UserLName;
        public string CardNumber;
        public string CardOwnerName;
        public int LastSuccessPaymentActionID;
        public int PaymentPlaceID;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AccountsEntity()
	    {
		    // Strings start empty and dates start as fresh PersianDateTime instances, so an entity
		    // that was never loaded sends empty strings and default dates rather than nulls.
		    // Integer and bool fields keep 0 and false.
		    DateTime = new PersianDateTime();
            BankRefID = "";
            Description = "";
            PaymentDateTime = new PersianDateTime();
            BankPortalTitle = "";
            PaymentTypeTitle = "";
            ParityTypeTitle = "";
            TransactionTypeTitle = "";
            TransactionResultTitle = "";
            UserFName = "";
            UserLName = "";
            CardNumber = "";
            CardOwnerName = "";
        }
    }
    public class AccountsManagment
    {
        /// <summary>
        /// The entity that every instance method reads or writes. When a caller passes one in, this
        /// is the caller's own object, so changes made here show through the caller's reference.
        /// </summary>
        private AccountsEntity m_entityAccounts;

        public AccountsEntity Account
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_entityAccounts; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_entityAccounts = value; }
        }
        /// <summary>
        /// Read from AppParameters on each access rather than stored, so every instance follows the
        /// current settings.
        /// </summary>
        public DatabaseTypes DatabaseType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AppParameters.SiteDatabaseType; }
        }
        public string ConnectionString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AppParameters.SiteConnectionString; }
        }
        public string AccountsTableName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AppParameters.AccountTableName; }
        }
        public string AccountsViewName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AppParameters.AccountViewName; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AccountsManagment()
        {
            m_entityAccounts = new AccountsEntity();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AccountsManagment(AccountsEntity entityAccounts)
        {
            m_entityAccounts = new AccountsEntity();
            SetAccount(entityAccounts);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AccountsManagment(int nAccountsID)
        {
            m_entityAccounts = new AccountsEntity();
            // The bool result of SetAccount is dropped here. If the lookup fails, the constructor
            // still succeeds and Account stays a default entity with ID 0.
            SetAccount(nAccountsID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetAccount(int nAccountsID)
        {
            // Non-positive IDs return false before any query runs, leaving Account unchanged.
            if (nAccountsID <= 0)
            {
                return false;
            }

            DataBaseEx dbAccounts = new DataBaseEx(AccountsViewName, DatabaseType, ConnectionString);
            // Placeholders are filled by text substitution. The ID is an int, so for 57 the
            // command ends in WHERE ID =57.
            String strSql = "SELECT * FROM #TABLENAME# WHERE ID =#ID#";
            strSql = strSql.Replace("#TABLENAME#", AccountsViewName);
            strSql = strSql.Replace("#ID#", nAccountsID.ToString());
            dbAccounts.Command = strSql;
            DataTable dtAccounts = dbAccounts.Execute();
            // A null result from Execute and an empty table both report false and leave Account
            // unchanged.
            if (dtAccounts == null)
            {
                return false;
            }
            if (dtAccounts.Rows.Count <= 0)
            {
                return false;
            }

            // Only the first row is read. Convert.ToInt32 throws on a DBNull column and bool.Parse
            // expects text such as True or False, so a row with nulls in these columns makes this
            // method throw instead of returning false.
            Account.ID = Convert.ToInt32(dtAccounts.Rows[0]["ID"]);
            Account.ClientID = Convert.ToInt32(dtAccounts.Rows[0]["ClientID"]);
            Account.DateTime = PersianDateTime.FromCompactFormat(double.Parse(dtAccounts.Rows[0]["DateTime"].ToString()));
            Account.TransactionTypeID = Convert.ToInt32(dtAccounts.Rows[0]["TransactionTypeID"]);
            Account.TrasactionID = Convert.ToInt32(dtAccounts.Rows[0]["TransactionID"]);
            Account.Amount = Convert.ToInt32(dtAccounts.Rows[0]["Amount"]);
            Account.Confirmed = bool.Parse(dtAccounts.Rows[0]["Confirmed"].ToString());
            Account.BankRefID = dtAccounts.Rows[0]["BankRefID"].ToString();
            Account.OrderID = Convert.ToInt32(dtAccounts.Rows[0]["OrderID"]);
            Account.TransactionResultID = Convert.ToInt32(dtAccounts.Rows[0]["TransactionResultID"]);
            Account.BankPortalID = Convert.ToInt32(dtAccounts.Rows[0]["BankPortalID"]);
            Account.ParityTypeID = Convert.ToInt32(dtAccounts.Rows[0]["ParityTypeID"]);
            Account.ParityID = Convert.ToInt32(dtAccounts.Rows[0]["ParityID"]);
            Account.Description = dtAccounts.Rows[0]["Description"].ToString();
            Account.PaymentTypeID = Convert.ToInt32(dtAccounts.Rows[0]["PaymentTypeID"]);
            Account.PaymentDateTime = PersianDateTime.FromCompactFormat(double.Parse(dtAccounts.Rows[0]["PaymentDateTime"].ToString()));
            Account.BankPortalTitle = dtAccounts.Rows[0]["BankPortalTitle"].ToString();
            Account.PaymentTypeTitle = dtAccounts.Rows[0]["PaymentTypeTitle"].ToString();
            Account.ParityTypeTitle = dtAccounts.Rows[0]["ParityTypeTitle"].ToString();
            Account.TransactionTypeTitle = dtAccounts.Rows[0]["TransactionTypeTitle"].ToString();
            Account.TransactionResultTitle = dtAccounts.Rows[0]["TransactionResultTitle"].ToString();
            Account.UserFName = dtAccounts.Rows[0]["UserFName"].ToString();
            Account.UserLName = dtAccounts.Rows[0]["UserLName"].ToString();
            Account.CardNumber = dtAccounts.Rows[0]["CardNumber"].ToString();
            Account.CardOwnerName = dtAccounts.Rows[0]["CardOwnerName"].ToString();
            Account.PaymentPlaceID = Convert.ToInt32(dtAccounts.Rows[0]["PaymentPlaceID"]);
            Account.LastSuccessPaymentActionID = Convert.ToInt32(dtAccounts.Rows[0]["LastSuccessPaymentActionID"]);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAccount(AccountsEntity entityAccounts)
        {
            // Stores the reference without copying, replacing whatever entity the manager held
            // before.
            Account = entityAccounts;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AccountsEntity GetAccount()
        {
            return Account;
        }

        /// <summary>
        /// Returns a default entity with ID 0, not null, when the ID is non-positive or no row
        /// matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AccountsEntity GetAccount(int nAccountsID)
        {
            AccountsManagment accounts = new AccountsManagment(nAccountsID);
            return accounts.GetAccount();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddAccount()
        {           
            // Writes to the table, not the view. The column list is the same as EditAccount's.
            DataBaseEx dbAccounts = new DataBaseEx(AccountsTableName, DatabaseType, ConnectionString);

            dbAccounts.AddField("ClientID", Account.ClientID);
            dbAccounts.AddField("DateTime", Account.DateTime);
            dbAccounts.AddField("TransactionTypeID", Account.TransactionTypeID);
            dbAccounts.AddField("TransactionID", Account.TrasactionID);
            dbAccounts.AddField("Amount", Account.Amount);
            dbAccounts.AddField("Confirmed", Account.Confirmed);
            dbAccounts.AddField("BankRefID", Account.BankRefID);
            dbAccounts.AddField("OrderID", Account.OrderID);
            dbAccounts.AddField("TransactionResultID", Account.TransactionResultID);
            dbAccounts.AddField("BankPortalID", Account.BankPortalID);
            dbAccounts.AddField("ParityTypeID", Account.ParityTypeID);
            dbAccounts.AddField("ParityID", Account.ParityID);
            dbAccounts.AddField("Description", Account.Description);
            dbAccounts.AddField("PaymentTypeID", Account.PaymentTypeID);
            dbAccounts.AddField("PaymentDateTime", Account.PaymentDateTime);
            dbAccounts.AddField("CardNumber", Account.CardNumber);
            dbAccounts.AddField("CardOwnerName", Account.CardOwnerName);
            dbAccounts.AddField("LastSuccessPaymentActionID", Account.LastSuccessPaymentActionID);
            dbAccounts.AddField("PaymentPlaceID", Account.PaymentPlaceID);
            int nNewAccountsID = dbAccounts.Insert();
            // Any negative result from Insert becomes -1. Zero and positive values are returned as
            // they are, so 42 stays 42.
            if (nNewAccountsID < 0)
            {
                return -1;
            }

            return nNewAccountsID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int AddAccount( AccountsEntity entityAccounts)
        {
            AccountsManagment ciAccounts = new AccountsManagment( entityAccounts);
            return ciAccounts.AddAccount();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool EditAccount()
        {
            DataBaseEx dbAccounts = new DataBaseEx(AccountsTableName,DatabaseType, ConnectionString);
            dbAccounts.AddField("ClientID", Account.ClientID);
            dbAccounts.AddField("DateTime", Account.DateTime);
            dbAccounts.AddField("TransactionTypeID", Account.TransactionTypeID);
            dbAccounts.AddField("TransactionID", Account.TrasactionID);
            dbAccounts.AddField("Amount", Account.Amount);
            dbAccounts.AddField("Confirmed", Account.Confirmed);
            dbAccounts.AddField("BankRefID", Account.BankRefID);
            dbAccounts.AddField("OrderID", Account.OrderID);
            dbAccounts.AddField("TransactionResultID", Account.TransactionResultID);
            dbAccounts.AddField("BankPortalID", Account.BankPortalID);
            dbAccounts.AddField("ParityTypeID", Account.ParityTypeID);
            dbAccounts.AddField("ParityID", Account.ParityID);
            dbAccounts.AddField("Description", Account.Description);
            dbAccounts.AddField("PaymentTypeID", Account.PaymentTypeID);
            dbAccounts.AddField("PaymentDateTime", Account.PaymentDateTime);
            dbAccounts.AddField("CardNumber", Account.CardNumber);
            dbAccounts.AddField("CardOwnerName", Account.CardOwnerName);
            dbAccounts.AddField("LastSuccessPaymentActionID", Account.LastSuccessPaymentActionID);
            dbAccounts.AddField("PaymentPlaceID", Account.PaymentPlaceID);
            // All nineteen listed columns are overwritten on the row whose key equals Account.ID,
            // and the result of Update is passed straight through.
            return dbAccounts.Update("ID = " + Account.ID.ToString() );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditAccount( AccountsEntity entityAccounts)
        {
            // The caller's entity is used by reference, and its ID picks the row to update.
            AccountsManagment ciAccounts = new AccountsManagment(entityAccounts);
            return ciAccounts.EditAccount();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RemoveAccount()
        {
            DataBaseEx dbAccounts = new DataBaseEx(AccountsTableName, DatabaseType, ConnectionString);
            // Deletes by Account.ID alone, whatever the other fields hold.
            return dbAccounts.Delete("ID = " + Account.ID.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool RemoveAccount(int nAccountsID)
        {
            if (nAccountsID <= 0)
            {
                return false;
            }

            // The row is loaded first only to obtain its ID. If no row matches, Account keeps ID
            // 0, and that value goes into the delete condition.
            AccountsManagment ciAccounts = new AccountsManagment(nAccountsID);
            return ciAccounts.RemoveAccount();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool RemoveAccounts(string strCondition)
        {
            // strCondition is passed unchanged as the delete condition, so one call may remove
            // many rows.
            DataBaseEx dbAccounts = new DataBaseEx(AppParameters.AccountTableName, AppParameters.SiteDatabaseType, AppParameters.SiteConnectionString);
            return dbAccounts.Delete(strCondition);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ActivateAccounts(bool bActivate)
        {           
            DataBaseEx dbAccounts = new DataBaseEx(AccountsTableName, DatabaseType, ConnectionString);
            // Sets only the Active column, which AccountsEntity itself does not carry.
            dbAccounts.AddField("Active", bActivate);
            return dbAccounts.Update("ID = " + Account.ID.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ActivateAccounts(int nAccountsID, bool bActivate)
        {
            if (nAccountsID <= 0)
            {
                return false;
            }

            // As in RemoveAccount, the ID used in the update comes from the loaded row and is 0
            // when nothing matched.
            AccountsManagment ciAccounts = new AccountsManagment(nAccountsID);
            return ciAccounts.ActivateAccounts(bActivate);
        }

        /// <summary>
        /// Returns true when at least one table row has this client ID and false when none do.
        /// Returns null when opening the connection or running the query throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool? IsExistOnSite(int nClientID)
        {
            #region Sql Statement
            string strSql =
            "SELECT COUNT(*) " +
            "FROM    #TABLENAME# " +
            "WHERE    ClientID = #ClientID#";
            #endregion

            strSql = strSql.Replace("#TABLENAME#", AppParameters.AccountTableName);
            strSql = strSql.Replace("#ClientID#", nClientID.ToString());

            // Builds its own OleDb connection from the site connection string instead of going
            // through DataBaseEx.
            OleDbCommand cmd = new OleDbCommand(strSql, new OleDbConnection(AppParameters.SiteConnectionString));
            try
            {
                cmd.Connection.Open();
                if (Formatting.ToInt32(cmd.ExecuteScalar()) > 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return null;
            }
            finally
            {
                // Runs after every return, including the null path, so the connection is closed
                // whether or not the query succeeded.
                cmd.Connection.Close();
            }
        }
    }
}
