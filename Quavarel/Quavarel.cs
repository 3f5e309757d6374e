/*
 * Stores and loads predefined text records and user group records through DataBaseEx, and checks
 * user permissions against a group's permission string. Each management class holds one entity
 * object. Its constructors either take that entity as given or load it by ID, and Add, Edit and
 * Remove then act on whatever the entity holds, so it must be set or loaded first.
 * PredefinedTextManagment keeps its own database type, connection string and table name, taken
 * from AppParameters unless a constructor overrides them. UserGroupManagment reads these from
 * AppParameters on every access. HasPermission loads a group by ID and reads one character of its
 * permission string.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Bradaren;

namespace Quavarel
{
	/// <summary>
	/// Data record for one predefined text row. Title and Message start as empty strings, ID and
	/// Priority at 0, Editable at false, and the two enum fields at their zero value.
	/// </summary>
	public class PredefinedTextEntity
	{
		public int ID;
		public int Priority;
		public string Title;
		public string Message;
		public Parties Party;
		public bool Editable;
		public MessageTypes MessageType;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PredefinedTextEntity()
		{
			YC8OC9ybnMTkLRMSm4.w.eq();
			Title = "";
			Message = "";
		}
	}

	/// <summary>
	/// The database type, connection string and table name are copied into fields when the object
	/// is built, so reassigning AppParameters afterwards does not change an existing instance.
	/// </summary>
	public class PredefinedTextManagment
	{
		/// <summary>
		/// The current record. Add, Edit, Remove and IsAlreadyRegister all read from it, and
		/// SetPredefinedText(int) writes loaded columns into this same object.
		/// </summary>
		private PredefinedTextEntity m_entityPredefinedText;
		private DatabaseTypes m_dbType;
		private string m_strConnectionString;
		private string m_strPredefinedTextTableName;

		public string PredefinedTextTableName
		{
			get { return m_strPredefinedTextTableName; }
			set { m_strPredefinedTextTableName = value; }
		}
		public string ConnectionString
		{
			get { return m_strConnectionString; }
			set { m_strConnectionString = value; }
		}
		public DatabaseTypes DatabaseType
		{
			get { return m_dbType; }
			set { m_dbType = value; }
		}
		public PredefinedTextEntity Text
		{
			get { return m_entityPredefinedText; }
			set { m_entityPredefinedText = value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PredefinedTextManagment()
		{
			YC8OC9ybnMTkLRMSm4.w.eq();
			m_entityPredefinedText = new PredefinedTextEntity();
			m_dbType = AppParameters.DatabaseType;
			m_strConnectionString = AppParameters.ConnectionString;
			m_strPredefinedTextTableName = AppParameters.PredefinedTextTableName;
		}

		/// <summary>
		/// Stores the caller's entity by reference, so later changes through Text, or a later load
		/// by ID, also change the caller's object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PredefinedTextManagment(PredefinedTextEntity elmPredefinedText)
		{
			YC8OC9ybnMTkLRMSm4.w.eq();
			m_entityPredefinedText = new PredefinedTextEntity();
			m_dbType = AppParameters.DatabaseType;
			m_strConnectionString = AppParameters.ConnectionString;
			m_strPredefinedTextTableName = AppParameters.PredefinedTextTableName;
			SetPredefinedText(elmPredefinedText);
		}

		/// <summary>
		/// Loads the record with the given ID. An ID of 0 or less, a null result or no matching row
		/// all leave Text as a blank entity with ID 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PredefinedTextManagment(int nPredefinedTextID)
		{
			YC8OC9ybnMTkLRMSm4.w.eq();
			m_entityPredefinedText = new PredefinedTextEntity();
			m_dbType = AppParameters.DatabaseType;
			m_strConnectionString = AppParameters.ConnectionString;
			m_strPredefinedTextTableName = AppParameters.PredefinedTextTableName;
			if (!SetPredefinedText(nPredefinedTextID))
				Text = new PredefinedTextEntity();
		}

		/// <summary>
		/// The AppParameters defaults are assigned first and then replaced by the arguments, so the
		/// fields end up holding the passed values, including null or empty strings.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PredefinedTextManagment(DatabaseTypes dbType, string strConnectionString, string strPredefinedTextTableName)
		{
			YC8OC9ybnMTkLRMSm4.w.eq();
			m_entityPredefinedText = new PredefinedTextEntity();
			m_dbType = AppParameters.DatabaseType;
			m_strConnectionString = AppParameters.ConnectionString;
			m_strPredefinedTextTableName = AppParameters.PredefinedTextTableName;
			DatabaseType = dbType;
			ConnectionString = strConnectionString;
			PredefinedTextTableName = strPredefinedTextTableName;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PredefinedTextManagment(PredefinedTextEntity elmPredefinedText, DatabaseTypes dbType, string strConnectionString, string strSendtablename)
		{
			YC8OC9ybnMTkLRMSm4.w.eq();
			m_entityPredefinedText = new PredefinedTextEntity();
			m_dbType = AppParameters.DatabaseType;
			m_strConnectionString = AppParameters.ConnectionString;
			m_strPredefinedTextTableName = AppParameters.PredefinedTextTableName;
			DatabaseType = dbType;
			ConnectionString = strConnectionString;
			PredefinedTextTableName = strSendtablename;
			SetPredefinedText(elmPredefinedText);
		}

		/// <summary>
		/// The settings must be assigned before the load, because SetPredefinedText(int) queries
		/// PredefinedTextTableName with DatabaseType and ConnectionString; loading first would read
		/// through the AppParameters defaults instead.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PredefinedTextManagment(int nPredefinedTextID, DatabaseTypes dbType, string strConnectionString, string strSendtablename)
		{
			YC8OC9ybnMTkLRMSm4.w.eq();
			m_entityPredefinedText = new PredefinedTextEntity();
			m_dbType = AppParameters.DatabaseType;
			m_strConnectionString = AppParameters.ConnectionString;
			m_strPredefinedTextTableName = AppParameters.PredefinedTextTableName;
			DatabaseType = dbType;
			ConnectionString = strConnectionString;
			PredefinedTextTableName = strSendtablename;
			if (!SetPredefinedText(nPredefinedTextID))
				Text = new PredefinedTextEntity();
		}

		/// <summary>
		/// Inserts Text as a new row with its message, party, priority, title, message type and
		/// editable flag; Text.ID is not sent. Enum fields are stored as their Int32 values. Any
		/// negative Insert result is collapsed to -1 (for example, -3 becomes -1), while 0 or more
		/// is returned unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int AddPredefinedText()
		{
			DataBaseEx oDataBase = new DataBaseEx(PredefinedTextTableName, DatabaseType, ConnectionString);
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66252), Text.Message, -1);
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66270), Formatting.ToInt32(Text.Party));
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66284), Text.Priority);
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66304), Text.Title, -1);
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66318), Formatting.ToInt32(Text.MessageType));
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66348), Text.Editable);

			int nResult = oDataBase.Insert();
			if (nResult < 0)
				return -1;

			return nResult;
		}

		/// <summary>
		/// Writes the same six values over an existing row, selected by a condition string ending
		/// in Text.ID. Text.ID must therefore hold the stored row's ID; with the default 0 the
		/// condition targets ID 0. Returns whatever Update reports.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool EditPredefinedText()
		{
			DataBaseEx oDataBase = new DataBaseEx(PredefinedTextTableName, DatabaseType, ConnectionString);
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66368), Text.Message, -1);
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66386), Formatting.ToInt32(Text.Party));
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66400), Text.Priority);
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66420), Text.Title, -1);
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66434), Formatting.ToInt32(Text.MessageType));
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66464), Text.Editable);
			return oDataBase.Update(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66484) + Text.ID.ToString());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetPredefinedText(PredefinedTextEntity elemntPredefinedText)
		{
			Text = elemntPredefinedText;
		}

		/// <summary>
		/// Builds the query by replacing two placeholders in a fixed command text, first with the
		/// table name and then with the ID, and runs it. Only the first returned row is used. IDs
		/// of 0 or less return false without any query. Fields are written one by one into the
		/// existing Text object, so an entity shared with a caller sees the change.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool SetPredefinedText(int nPredefinedTextID)
		{
			if (nPredefinedTextID <= 0)
				return false;

			DataBaseEx oDataBase = new DataBaseEx(PredefinedTextTableName, DatabaseType, ConnectionString);
			string strCommand = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66500);
			strCommand = strCommand.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66578), PredefinedTextTableName);
			strCommand = strCommand.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66596), nPredefinedTextID.ToString());
			oDataBase.Command = strCommand;
			System.Data.DataTable dtblResult = oDataBase.Execute();
			if (dtblResult == null)
				return false;
			if (dtblResult.Rows.Count <= 0)
				return false;
			// Integer and enum columns go through Formatting.ToInt32 and are cast back to Parties
			// and MessageTypes; Editable goes through Convert.ToBoolean.
			Text.ID = Formatting.ToInt32(dtblResult.Rows[0][a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66608)]);
			Text.Message = dtblResult.Rows[0][a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66616)].ToString();
			Text.Party = (Parties)Formatting.ToInt32(dtblResult.Rows[0][a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66634)]);
			Text.Priority = Formatting.ToInt32(dtblResult.Rows[0][a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66648)]);
			Text.Title = dtblResult.Rows[0][a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66668)].ToString();
			Text.Editable = Convert.ToBoolean(dtblResult.Rows[0][a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66682)]);
			Text.MessageType = (MessageTypes)Formatting.ToInt32(dtblResult.Rows[0][a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66702)]);
			return true;
		}

		/// <summary>
		/// Deletes by Text.ID alone; the other fields of Text play no part.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool RemovePredefinedText()
		{
			DataBaseEx oDataBase = new DataBaseEx(PredefinedTextTableName, DatabaseType, ConnectionString);
			return oDataBase.Delete(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66732) + Text.ID.ToString());
		}

		/// <summary>
		/// Loads the record through the ID constructor, then deletes using the loaded Text.ID. If
		/// no row was found, Text.ID is 0 and that is the ID passed to Delete.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool RemovePredefinedText(int nPredefinedTextID)
		{
			if (nPredefinedTextID <= 0)
				return false;

			PredefinedTextManagment oPredefinedText = new PredefinedTextManagment(nPredefinedTextID);
			return oPredefinedText.RemovePredefinedText();
		}

		/// <summary>
		/// Counts rows whose message matches Text.Message, so a duplicate here means the same
		/// message text only. Single quotes are doubled before substitution (for example, it's
		/// becomes it''s), and a null message is treated as an empty string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool IsAlreadyRegister()
		{
			DataBaseEx oDataBase = new DataBaseEx(PredefinedTextTableName, DatabaseType, ConnectionString);
			string strCommand = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66746);
			strCommand = strCommand.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66862), PredefinedTextTableName);
			strCommand = strCommand.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66880), Text.Message == null ? "" : Text.Message.Replace("'", "''"));
			oDataBase.Command = strCommand;
			// The ExecuteScalar result is cast straight to int. Any exception, including a failed
			// cast or a database error, makes the method return false, the same as a count of 0.
			try
			{
				if ((int)oDataBase.ExecuteScalar() > 0)
					return true;
				return false;
			}
			catch
			{
				return false;
			}
		}

		public enum PredefinedTextNumberStatuses
		{ 
			CorrectNumber, 
			EmptyNumber, 
			NoNumericalNumber, 
			InvalidNumber
		}
	}

	/// <summary>
	/// A permission string holds one '0' or '1' per position, and the check for enum value n reads
	/// the character at index n.
	/// </summary>
	public class UserPermission
	{
		/// <summary>
		/// Ready-made permission strings to store as a group's Permission. AdminPermissionTemplate
		/// is all '1', so it grants every position it covers.
		/// </summary>
		public const string AdminPermissionTemplate = "1111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111";
		public const string SeniorPermissionTemplate = "0111011111100000000000000000001110111100000000000000000000001110111100000000000000000000001110111100000000000000000000001110111100000000000000000000000000010000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";
		public const string JuniorPermissionTemplate = "0101011000100000000000000000001010100100000000000000000000001010100100000000000000000000001010100100000000000000000000001001100100000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";

		/// <summary>
		/// Values come in blocks: the person block starts at 1 and the others at 30, 60, 90, 120
		/// and 150. Within a block each member is one more than the previous, so PersonView is 3
		/// and UserPage is 155. Index 0 of a permission string is never read by these values.
		/// </summary>
		public enum UserPermissions : int
		{
			PersonAdd = 1,
			PersonEdit,
			PersonView,
			PersonRemove,
			PersonSearch,
			PersonAdvanceSearch,
			PersonPrint,
			PersonReport,
			PersonAdvanceReport,
			PersonPage,

			OrganAdd = 30,
			OrganEdit,
			OrganView,
			OrganRemove,
			OrganSearch,
			OrganPrint,
			OrganReport,
			OrganPage,

			DocAdd = 60,
			DocEdit,
			DocView,
			DocRemove,
			DocSearch,
			DocPrint,
			DocReport,
			DocPage,

			SubjectAdd = 90,
			SubjectEdit,
			SubjectView,
			SubjectRemove,
			SubjectSearch,
			SubjectPrint,
			SubjectReport,
			SubjectPage,

			QuesAdd = 120,
			QuesEdit,
			QuesView,
			QuesRemove,
			QuesSearch,
			QuesPrint,
			QuesReport,
			QuesPage,

			UserAdd = 150,
			UserEdit,
			UserRemove,
			UserSearch,
			UserPermissions,
			UserPage
		}  

		/// <summary>
		/// Loads the group by ID on every call. An ID of 0 or less, or one with no row, leaves
		/// Permission as an empty string, so the length check denies every permission. A string
		/// shorter than the value also denies it; for example, a 100-character string denies
		/// UserAdd at 150. Only the exact character '1' grants.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool HasPermission(int nUserGroupID, UserPermissions prmsUser)
		{
			UserGroupManagment oUserGroup = new UserGroupManagment(nUserGroupID);
			string strPermissionList = oUserGroup.UserGroup.Permission;
			int nPos = System.Convert.ToInt32(prmsUser);
			if(nPos >= strPermissionList.Length)
				return false;
			if(strPermissionList[nPos] == '1')
				return true;
			else
				return false;		
		}

		/// <summary>
		/// Same check for the current user's group, using AppParameters.UserGroupID as it stands at
		/// the time of the call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool HasPermission(UserPermissions prmsUser)
		{
			UserGroupManagment oUserGroup = new UserGroupManagment(AppParameters.UserGroupID);
			string strPermissionList = oUserGroup.UserGroup.Permission;
			int nPos = System.Convert.ToInt32(prmsUser);
			if(nPos >= strPermissionList.Length)
				return false;
			if(strPermissionList[nPos] == '1')
				return true;
			else
				return false;		
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UserPermission()
		{
			YC8OC9ybnMTkLRMSm4.w.eq();
		}
	}

	/// <summary>
	/// Name and Permission start as empty strings, so a group that was never loaded grants nothing
	/// under HasPermission.
	/// </summary>
	public class UserGroupEntity
	{
		public int ID;
		public string Name;
		public int Priority;
		public string Permission;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UserGroupEntity()
		{
			YC8OC9ybnMTkLRMSm4.w.eq();
			Name = "";
			Permission = "";
		}
	}

	/// <summary>
	/// Unlike PredefinedTextManagment, the database settings here are static and read from
	/// AppParameters on every access. All instances share them and follow any later change, and the
	/// table name is a fixed string.
	/// </summary>
	public class UserGroupManagment
	{
		private UserGroupEntity m_entityUserGroup;

		public UserGroupEntity UserGroup
		{
			get { return m_entityUserGroup; }
			set { m_entityUserGroup = value; }
		}
		public static DatabaseTypes DatabaseType
		{
			get { return AppParameters.DatabaseType; }
		}
		public static string ConnectionString
		{
			get { return AppParameters.ConnectionString; }
		}
		public static string TableName
		{
			get { return a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66902); }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UserGroupManagment()
		{
			YC8OC9ybnMTkLRMSm4.w.eq();
			m_entityUserGroup = new UserGroupEntity();
		}

		/// <summary>
		/// Keeps the caller's entity by reference, so a later load by ID writes into that same
		/// object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UserGroupManagment(UserGroupEntity elmUserGroup)
		{
			YC8OC9ybnMTkLRMSm4.w.eq();
			m_entityUserGroup = new UserGroupEntity();
			SetUserGroup(elmUserGroup);
		}

		/// <summary>
		/// An ID of 0 or less, or no matching row, leaves UserGroup as a blank entity with ID 0 and
		/// an empty Permission.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UserGroupManagment(int nUserGroupID)
		{
			YC8OC9ybnMTkLRMSm4.w.eq();
			m_entityUserGroup = new UserGroupEntity();
			if (!SetUserGroup(nUserGroupID))
				UserGroup = new UserGroupEntity();
		}

		/// <summary>
		/// Inserts the fields of UserGroup other than ID. A negative Insert result is returned as
		/// -1; other results pass through unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int AddUserGroup()
		{
			DataBaseEx oDataBase = new DataBaseEx(TableName, DatabaseType, ConnectionString);
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66928), UserGroup.Name, -1);
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66940), UserGroup.Priority);
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66960), UserGroup.Permission, -1);
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66984), UserGroup.Priority);

			int nResult = oDataBase.Insert();
			if (nResult < 0)
				return -1;

			return nResult;
		}

		/// <summary>
		/// Overwrites the row matched by UserGroup.ID, which must hold the stored row's ID.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool EditUserGroup()
		{
			DataBaseEx oDataBase = new DataBaseEx(TableName, DatabaseType, ConnectionString);
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(67004), UserGroup.Name, -1);
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(67016), UserGroup.Priority);
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(67036), UserGroup.Permission, -1);
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(67060), UserGroup.Priority);
			return oDataBase.Update(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(67080) + UserGroup.ID.ToString());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetUserGroup(UserGroupEntity elemntUserGroup)
		{
			UserGroup = elemntUserGroup;
		}

		/// <summary>
		/// Reads the first row of a query built by filling two placeholders with the table name and
		/// the ID. IDs of 0 or less return false before any query is run.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool SetUserGroup(int nUserGroupID)
		{
			if (nUserGroupID <= 0)
				return false;

			DataBaseEx oDataBase = new DataBaseEx(TableName, DatabaseType, ConnectionString);
			string strCommand = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(67096);
			strCommand = strCommand.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(67174), TableName);
			strCommand = strCommand.Replace(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(67192), nUserGroupID.ToString());
			oDataBase.Command = strCommand;
			System.Data.DataTable dtblResult = oDataBase.Execute();
			if (dtblResult == null)
				return false;
			if (dtblResult.Rows.Count <= 0)
				return false;
			UserGroup.ID = Convert.ToInt32(dtblResult.Rows[0][a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(67204)]);
			UserGroup.Priority = Convert.ToInt32(dtblResult.Rows[0][a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(67212)]);
			UserGroup.Permission = dtblResult.Rows[0][a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(67232)].ToString();
			UserGroup.Name = dtblResult.Rows[0][a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(67256)].ToString();
			return true;
		}

		/// <summary>
		/// Writes only the permission column for UserGroup.ID. UserGroup.Permission in memory keeps
		/// its old value until the group is loaded again.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool SetPermission(string strPermission)
		{
			DataBaseEx oDataBase = new DataBaseEx(TableName, DatabaseType, ConnectionString);
			oDataBase.AddField(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(67268), strPermission, -1);
			return oDataBase.Update(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(67292) + UserGroup.ID.ToString());
		}

		/// <summary>
		/// Deletes by UserGroup.ID only.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool RemoveUserGroup()
		{
			DataBaseEx oDataBase = new DataBaseEx(TableName, DatabaseType, ConnectionString);
			return oDataBase.Delete(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(67308) + UserGroup.ID.ToString());
		}

		/// <summary>
		/// Loads by ID, then deletes by the loaded ID. If the row was not found, the delete runs
		/// with ID 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool RemoveUserGroup(int nUserGroupID)
		{
			if (nUserGroupID <= 0)
				return false;

			UserGroupManagment oUserGroup = new UserGroupManagment(nUserGroupID);
			return oUserGroup.RemoveUserGroup();
		}
	}

	/// <summary>
	/// String fields start as empty strings rather than null; ID, DepartmentID and GroupID start at
	/// 0 and Active at false.
	/// </summary>
	public class UserEntity
	{
		public int ID;
		public int DepartmentID;
		public string Username;
		public string Password;
		public string Name;
		public string Family;
		public string Permission;
		public bool Active;
		public int GroupID;
		public string DepartmentName;
		public string GroupName;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UserEntity()
		{
			YC8OC9ybnMTkLRMSm4.w.eq();
			Username = "";
			Password = "";
			Name = "";
			Family = "";
			Permission = "";
			DepartmentName = "";
			GroupName = "";
		}
	}
}
