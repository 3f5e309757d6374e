/*
 * Loads, inserts, updates, deletes and flags one accounting record through DataBaseEx, using the
 * table name, database type and connection string held in AppParameters. AccountingManagment keeps
 * one working AccountingEntity: the instance methods read from it or fill it, and each static
 * method is a wrapper that builds a manager, loaded by ID or given an entity, and calls the
 * matching instance method. Loading fills the entity from the first row returned. Add and Edit
 * write every field except ID, and Edit, Remove and Activate then use the entity's ID to pick the
 * target record.
 */
using System;
using System.Data;
using Bradaren.Bridadex;
using Bradaren.Samaneh;

namespace Bradaren {
	/// <summary>
	/// Holds one accounting record in public fields. ID is left at 0 by the constructor and is only
	/// set by a load, so Edit, Remove and Activate need an entity that was loaded or given an ID by
	/// the caller.
	/// </summary>
	public class AccountingEntity {
		public int Date;
		public int Time;
		public int Amount;
		public int StudentID;
		public int EducatorID;
		public int EmployeeID;
		public int CarID;
		public int UserID;
		public byte InteractResult;
		public bool InteractType;
		public byte OrderType;
		public string ReceiptNum;
		public string Description;
		public string Name;
		public int ID;
		/// <summary>
		/// Only the three string fields get starting values; every numeric and bool field keeps its
		/// default of 0 or false.
		/// </summary>
		public AccountingEntity () {
			ReceiptNum = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15296);
			Description = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15302);
			Name = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15308);
		}
	}

	public class AccountingManagment {
		/// <summary>
		/// This is the working entity that every instance method reads or fills; it is replaced by
		/// reference, not copied.
		/// </summary>
		private AccountingEntity m_entityAccounting;

		public AccountingEntity Accounting {
			get {
				return m_entityAccounting;
			}
			set {
				m_entityAccounting = value;
			}
		}

		/// <summary>
		/// These three properties read AppParameters on every access, so a change there applies
		/// from the next operation on.
		/// </summary>
		public DatabaseTypes DatabaseType {
			get {
				return AppParameters.DatabaseType;
			}
		}

		public string ConnectionString {
			get {
				return AppParameters.ConnectionString;
			}
		}

		public string AccountingTableName {
			get {
				return AppParameters.AccoutingTableName;
			}
		}

		public AccountingManagment () {
			m_entityAccounting = new AccountingEntity ();
		}

		/// <summary>
		/// The caller's object becomes the working entity, so later changes made through either
		/// reference are seen by both.
		/// </summary>
		public AccountingManagment (AccountingEntity entityAccounting) {
			m_entityAccounting = new AccountingEntity ();
			SetAccounting (entityAccounting);
		}

		/// <summary>
		/// The bool result of the load is ignored here; if the load fails, the manager keeps a
		/// default entity whose ID is 0.
		/// </summary>
		public AccountingManagment (int nAccountingID) {
			m_entityAccounting = new AccountingEntity ();
			SetAccounting (nAccountingID);
		}

		/// <summary>
		/// Rejects IDs of zero or below before touching the database, then builds the command text
		/// by token replacement and runs it.
		/// </summary>
		public bool SetAccounting (int nAccountingID) {
			if (nAccountingID <= 0) {
				return false;
			}

			var dataBaseEx = new DataBaseEx (AccountingTableName, DatabaseType, ConnectionString);
			string strCommand = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15314);
			// Two tokens in the command text are replaced, one with the table name and one with
			// the decimal ID, for example 42 becomes "42".
			strCommand = strCommand.Replace (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15412), AccountingTableName);
			strCommand = strCommand.Replace (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15430), nAccountingID.ToString ());
			dataBaseEx.Command = strCommand;

			DataTable dtAccounting = dataBaseEx.Execute ();
			// On a null table or zero rows, false is returned and the working entity is left as it
			// was.
			if (dtAccounting == null) {
				return false;
			}

			if (dtAccounting.Rows.Count <= 0) {
				return false;
			}

			// Only the first row is read. Convert.ToInt32 throws on DBNull, and because fields are
			// assigned in order, an exception partway leaves the earlier fields already
			// overwritten.
			Accounting.Date = Convert.ToInt32 (dtAccounting.Rows [0] [a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15462)]);
			Accounting.Time = Convert.ToInt32 (dtAccounting.Rows [0] [a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15474)]);
			Accounting.Amount = Convert.ToInt32 (dtAccounting.Rows [0] [a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15486)]);
			Accounting.StudentID = Convert.ToInt32 (dtAccounting.Rows [0] [a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15502)]);
			Accounting.EducatorID = Convert.ToInt32 (dtAccounting.Rows [0] [a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15524)]);
			Accounting.EmployeeID = Convert.ToInt32 (dtAccounting.Rows [0] [a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15548)]);
			Accounting.CarID = Convert.ToInt32 (dtAccounting.Rows [0] [a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15572)]);
			Accounting.UserID = Convert.ToInt32 (dtAccounting.Rows [0] [a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15586)]);
			// Convert.ToByte throws OverflowException for values above 255 or below 0.
			Accounting.InteractResult = Convert.ToByte (dtAccounting.Rows [0] [a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15602)]);
			// bool.Parse accepts only the text "True" or "False", ignoring case and surrounding
			// spaces; anything else throws FormatException.
			Accounting.InteractType = bool.Parse (dtAccounting.Rows [0] [a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15634)].ToString ());
			Accounting.OrderType = Convert.ToByte (dtAccounting.Rows [0] [a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15662)]);
			Accounting.ReceiptNum = dtAccounting.Rows [0] [a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15684)].ToString ();
			Accounting.Description = dtAccounting.Rows [0] [a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15708)].ToString ();
			Accounting.Name = dtAccounting.Rows [0] [a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15734)].ToString ();
			Accounting.ID = Convert.ToInt32 (dtAccounting.Rows [0] [a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15746)]);

			return true;
		}

		public void SetAccounting (AccountingEntity entityAccounting) {
			Accounting = entityAccounting;
		}

		public AccountingEntity GetAccounting () {
			return Accounting;
		}

		/// <summary>
		/// When the ID is invalid or no row matches, this still returns an entity, the default one,
		/// with ID 0.
		/// </summary>
		public static AccountingEntity GetAccounting (int nAccountingID) {
			var accountingManagment = new AccountingManagment (nAccountingID);
			return accountingManagment.GetAccounting ();
		}

		/// <summary>
		/// Pairs each entity field except ID with a name string, using the three-argument overload
		/// with -1 for the string fields, then inserts.
		/// </summary>
		public int AddAccounting () {
			var dataBaseEx = new DataBaseEx (AccountingTableName, DatabaseType, ConnectionString);

			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15754), Accounting.Date);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15766), Accounting.Time);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15778), Accounting.Amount);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15794), Accounting.StudentID);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15816), Accounting.EducatorID);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15840), Accounting.EmployeeID);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15864), Accounting.CarID);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15878), Accounting.UserID);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15894), Accounting.InteractResult);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15926), Accounting.InteractType);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15954), Accounting.OrderType);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(15976), Accounting.ReceiptNum, -1);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16000), Accounting.Description, -1);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16026), Accounting.Name, -1);
			int nID = dataBaseEx.Insert ();
			// Any negative result is normalised to -1, so Insert returning -5 gives -1 while 42
			// gives 42.
			if (nID < 0) {
				return -1;
			}

			return nID;
		}

		public static int AddAccounting (AccountingEntity entityAccounting) {
			var accountingManagment = new AccountingManagment (entityAccounting);
			return accountingManagment.AddAccounting ();
		}

		/// <summary>
		/// Writes the same fields as AddAccounting, then updates using a fixed text followed by the
		/// entity's ID, for example ID 7 appends "7".
		/// </summary>
		public bool EditAccounting () {
			var dataBaseEx = new DataBaseEx (AccountingTableName, DatabaseType, ConnectionString);

			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16038), Accounting.Date);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16050), Accounting.Time);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16062), Accounting.Amount);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16078), Accounting.StudentID);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16100), Accounting.EducatorID);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16124), Accounting.EmployeeID);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16148), Accounting.CarID);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16162), Accounting.UserID);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16178), Accounting.InteractResult);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16210), Accounting.InteractType);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16238), Accounting.OrderType);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16260), Accounting.ReceiptNum, -1);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16284), Accounting.Description, -1);
			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16310), Accounting.Name, -1);
			return dataBaseEx.Update (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16322) + Accounting.ID);
		}

		public static bool EditAccounting (AccountingEntity entityAccounting) {
			var accountingManagment = new AccountingManagment (entityAccounting);
			return accountingManagment.EditAccounting ();
		}

		/// <summary>
		/// Only Accounting.ID is used; the other fields play no part in the delete.
		/// </summary>
		public bool RemoveAccounting () {
			var dataBaseEx = new DataBaseEx (AccountingTableName, DatabaseType, ConnectionString);
			return dataBaseEx.Delete (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16336) + Accounting.ID);
		}

		/// <summary>
		/// The record is loaded first only to obtain its ID; if the load fails, the delete runs
		/// with ID 0.
		/// </summary>
		public static bool RemoveAccounting (int nAccountingID) {
			if (nAccountingID <= 0) {
				return false;
			}

			var accountingManagment = new AccountingManagment (nAccountingID);
			return accountingManagment.RemoveAccounting ();
		}

		/// <summary>
		/// Sets a single flag field to bActivate and updates only that field for the entity's ID.
		/// </summary>
		public bool ActivateAccounting (bool bActivate) {
			var dataBaseEx = new DataBaseEx (AccountingTableName, DatabaseType, ConnectionString);

			dataBaseEx.AddField (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16350), bActivate);
			return dataBaseEx.Update (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16366) + Accounting.ID);
		}

		/// <summary>
		/// As with removal, a failed load leaves ID 0 in the update text.
		/// </summary>
		public static bool ActivateAccounting (int nAccountingID, bool bActivate) {
			if (nAccountingID <= 0) {
				return false;
			}

			var accountingManagment = new AccountingManagment (nAccountingID);
			return accountingManagment.ActivateAccounting (bActivate);
		}

		/// <summary>
		/// Built from AppParameters directly because the method is static. Returns -1 for an ID of
		/// zero or below, without querying.
		/// </summary>
		public static int GetAccountingCounts (int nAccountingID) {
			if (nAccountingID <= 0) {
				return -1;
			}

			var dataBaseEx = new DataBaseEx (AppParameters.AccoutingTableName, AppParameters.DatabaseType, AppParameters.ConnectionString);
			string strCommand = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16380);
			strCommand = strCommand.Replace (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16492), AppParameters.AccoutingTableName);
			strCommand = strCommand.Replace (a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(16510), nAccountingID.ToString ());
			dataBaseEx.Command = strCommand;

			// ExecuteScalar's single value is converted by Formatting.ToInt32.
			return Formatting.ToInt32 (dataBaseEx.ExecuteScalar ());
		}
	}
}
