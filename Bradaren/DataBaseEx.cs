/*
 * Builds INSERT, UPDATE and DELETE SQL text from a queue of typed column values, and runs that
 * text or caller-supplied commands through OleDb. Callers set a table name and database type,
 * queue columns with the AddField overloads, then call Insert, Update or Delete; each of these
 * generates the script into Command and runs it on a fresh connection. GenerateScript turns each
 * queued entry into a literal according to its type tag, and the database type picks how date
 * markers end up. A static flag set by AllocateMem gates every constructor and execution path:
 * once it is false, they throw InvalidOperationException.
 */
#region Using directives
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections;
#endregion

namespace Bradaren
{
    /// <summary>
    /// Holds the table name, condition, connection string, last command text and queued columns for
    /// one statement; every OleDb call opens and closes its own connection inside the call.
    /// </summary>
    public class DataBaseEx : IDisposable
    {
        #region DatabaseFieldTypes enum
        /// <summary>
        /// Type tag stored with each queued column; GenerateScript reads it to choose which value
        /// slot to emit and how to quote it.
        /// </summary>
        public enum DatabaseFieldTypes
        {
            Unknown = 0,
            Integer
            ,Double
            ,String
            ,Boolean
            ,PersianDateTime
        }
        #endregion

        #region CommandTypes enum
        /// <summary>
        /// Statement kind passed to GenerateScript; Unknown and any value outside the named ones
        /// produce an empty script.
        /// </summary>
        public enum CommandTypes
        {
            Unknown = 0,
            Insert,
            Update,
            Delete
        }
        #endregion

        #region Fields struct
        /// <summary>
        /// One queued column. Only the value slot that matches ftType is read when the script is
        /// built; the other slots hold defaults.
        /// </summary>
        private struct Fields
        {
            public string strFieldName;
            public string strFieldValue;
            public int iFieldValue;
            public DatabaseFieldTypes ftType;
            public bool bFieldValue;
            public double dFieldValue;
            /// <summary>
            /// Resets every slot to its empty value and the type to Unknown; the AddField overloads
            /// fill their entries directly and do not call this.
            /// </summary>
            public void Items(int i)
            {
                this.strFieldName = "";
                this.strFieldValue = "";
                this.iFieldValue = 0;
                this.bFieldValue = false;
                this.dFieldValue = 0.0;
                this.ftType = DatabaseFieldTypes.Unknown;
            }
        }
        #endregion

#pragma warning disable 0414
        /// <summary>
        /// Kept false here. While it is false, every constructor, GenerateScript, ExecuteNonQuery,
        /// Execute and ExecuteScalar require IsAllocMem64 to be true.
        /// </summary>
        private static bool m_bSuppressMemoryCheck = false;
#pragma warning restore 0414

        #region Read/write properties
        /// <summary>
        /// Queued Fields in the order AddField was called, which becomes the column order in the
        /// script. Nothing shown clears it, so later AddField calls on the same instance append to
        /// the earlier ones.
        /// </summary>
        private ArrayList arrCommands;
        /// <summary>
        /// Shared by all instances and starts true, so the checks pass until AllocateMem reports a
        /// failure.
        /// </summary>
        private static bool IsAllocMem64 = true;

        /// <summary>
        /// Sets the shared flag from the given memory manager and returns it; null sets it to
        /// false. After a false result, every new instance and every execution call throws until a
        /// later call returns true.
        /// </summary>
        public static bool AllocateMem(MemoryMan64 Mem64)
        {
            if (Mem64 == null)
            {
                IsAllocMem64 = false;
                return false;
            }

            // The flag mirrors the manager's ValidAllocate state, so a failed allocation also
            // disables all database work.
            if (Mem64.StateSegment.ValidAllocate == true)
            {
                IsAllocMem64 = true;
            }
            else
            {
                IsAllocMem64 = false;
            }
            return IsAllocMem64;
        }

        public Errors LastError { get { return m_errorLast; } set { m_errorLast = value; } }
        public DatabaseTypes DatabaseType{get{return m_dbType;} set{m_dbType = value;}}
        /// <summary>
        /// Number of queued columns, not of rows or statements.
        /// </summary>
        public int FieldCounts { get { return this.arrCommands.Count; } }
        public string TableName { get { return this.m_strTableName; } set { this.m_strTableName = value; } }
        public string ConnectionString { get { return this.m_strConnectionString; } set { this.m_strConnectionString = value; } }
        public string Condition { get { return this.m_strCondition; } set { this.m_strCondition = value; } }
        public string Command { get { return this.m_strCommand; } set { this.m_strCommand = value; } }
        #endregion

        #region Private Fields
        private string m_strTableName;
        private string m_strCondition;
        private string m_strConnectionString;
        private string m_strCommand;
        private Errors m_errorLast;
        private DatabaseTypes m_dbType;
        #endregion 
        #region IDisposable Members
        public void Dispose()
        {
            
        }
        #endregion

        #region Constructor
        /// <summary>
        /// All three constructors set the string fields to empty before the memory check, then
        /// throw if the shared flag is false.
        /// </summary>
        public DataBaseEx(DatabaseTypes dbType)
        {
            this.arrCommands = new ArrayList();
            this.m_strTableName = "";
            this.m_strCondition = "";
            this.m_strConnectionString = "";
            this.m_strCommand = "";

            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("حافظه مجازی مورد نیاز تامین نشده");
            }

            this.DatabaseType = dbType;
        }

        /// <summary>
        /// The table name and database type given here are what GetInsertScript and the other
        /// generators require to be non-empty and not Unknown.
        /// </summary>
        public DataBaseEx(string strTableName, DatabaseTypes dbType, string strConnectionString = "")
        {
            this.arrCommands = new ArrayList();
            this.m_strTableName = "";
            this.m_strCondition = "";
            this.m_strConnectionString = "";
            this.m_strCommand = "";

            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("حافظه مجازی مورد نیاز تامین نشده");
            }

            this.TableName = strTableName;
            this.DatabaseType = dbType;
            this.ConnectionString = strConnectionString;
        }

        /// <summary>
        /// Leaves the database type Unknown, so the script generators return empty strings until
        /// DatabaseType is set. The static Execute and ExecuteScalar helpers use this constructor.
        /// </summary>
        public DataBaseEx(string strConnectionString = "")
        {
            this.arrCommands = new ArrayList();
            this.m_strTableName = "";
            this.m_strCondition = "";
            this.m_strConnectionString = "";
            this.m_strCommand = "";

            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("حافظه مجازی مورد نیاز تامین نشده");
            }

            this.TableName = "";
            this.DatabaseType = DatabaseTypes.Unknown;
            this.ConnectionString = strConnectionString;
        }
        #endregion

        #region Fields addition
        /// <summary>
        /// Queues a text column. The value is cleaned by MakeSafe and cut to iValueLength
        /// characters; -1 keeps the whole cleaned text.
        /// </summary>
        public void AddField(string strField, string strValue, int iValueLength = -1)
        {
            Fields f;
            f.strFieldName = strField;
            // A null or empty value becomes an empty string, so the column is written as ''.
            f.strFieldValue = MakeSafe(strValue, iValueLength);
            f.iFieldValue = 0;
            f.dFieldValue = 0.0;
            f.bFieldValue = false;
            f.ftType = DatabaseFieldTypes.String;

            this.arrCommands.Add(f);
        }
        /// <summary>
        /// Queues an integer column, written as its plain decimal text.
        /// </summary>
        public void AddField(string strField, int iValue)
        {
            Fields f;
            f.strFieldName = strField;
            f.strFieldValue = "";
            f.iFieldValue = iValue;
            f.dFieldValue = 0.0;
            f.bFieldValue = false;
            f.ftType = DatabaseFieldTypes.Integer;

            this.arrCommands.Add(f);
        }

        /// <summary>
        /// Queues a double column, written later with invariant culture so the decimal separator is
        /// always a dot, e.g. 2.5.
        /// </summary>
        public void AddField(string strField, double dValue)
        {
            Fields f;
            f.strFieldName = strField;
            f.strFieldValue = "";
            f.iFieldValue = 0;
            f.dFieldValue = dValue;
            f.bFieldValue = false;
            f.ftType = DatabaseFieldTypes.Double;

            this.arrCommands.Add(f);
        }

        /// <summary>
        /// Queues a date/time column. Date and Time parts go in as integers from the compact forms;
        /// any other part goes in as a double.
        /// </summary>
        public void AddField(string strField, PersianDateTime pdtDateTime, PersianDateTimeParts pdtPart = PersianDateTimeParts.Date)
        {
            Fields f;
            f.strFieldName = strField;
            f.strFieldValue = "";
            f.bFieldValue = false;
            // Date and Time are stored as Integer, so GenerateScript writes iFieldValue and
            // ignores dFieldValue for them.
            if (pdtPart == PersianDateTimeParts.Date)
            {
                f.ftType = DatabaseFieldTypes.Integer;
                f.iFieldValue = pdtDateTime.ToCompactDate();
            }
            else if (pdtPart == PersianDateTimeParts.Time)
            {
                f.ftType = DatabaseFieldTypes.Integer;
                f.iFieldValue = pdtDateTime.ToCompactTime();
            }
            else
            {
                // Any other part is tagged Double, so the script uses the ToCompact value set
                // below.
                f.ftType = DatabaseFieldTypes.Double;
                f.iFieldValue = 0;
            }
            // Set for every part, but read only when the tag is Double.
            f.dFieldValue = pdtDateTime.ToCompact();
            this.arrCommands.Add(f);
        }

        /// <summary>
        /// Queues a boolean column; it is tagged Integer, so the script holds 1 for true and 0 for
        /// false.
        /// </summary>
        public void AddField(string strField, bool bValue)
        {
            Fields f;
            f.strFieldName = strField;
            f.strFieldValue = "";
            f.iFieldValue = bValue==true?1:0;
            f.dFieldValue = 0.0;
            f.bFieldValue = bValue;
            f.ftType = DatabaseFieldTypes.Integer;

            this.arrCommands.Add(f);
        }
        #endregion

        #region Private functions

        /// <summary>
        /// Returns an empty string when the database type is Unknown or the table name is empty;
        /// otherwise builds the INSERT from all queued columns.
        /// </summary>
        public string GetInsertScript()
        {

            if (this.DatabaseType == DatabaseTypes.Unknown)
            {
                return "";
            }

            if (String.IsNullOrEmpty(this.TableName))
            {
                return "";
            }

            return this.GenerateScript(CommandTypes.Insert, "");
        }

        /// <summary>
        /// Checks only the database type here; an empty table name still yields "" because
        /// GenerateScript checks it.
        /// </summary>
        public string GetUpdateScript(string strConditions)
        {
            if (this.DatabaseType == DatabaseTypes.Unknown)
            {
                return "";
            }

            return this.GenerateScript(CommandTypes.Update, strConditions);
        }

        /// <summary>
        /// Builds a DELETE. Queued columns are ignored, and an empty condition gives a statement
        /// with no WHERE clause.
        /// </summary>
        public string GetDeleteScript(string strConditions)
        {
            if (this.DatabaseType == DatabaseTypes.Unknown)
            {
                return "";
            }

            return this.GenerateScript(CommandTypes.Delete, strConditions);
        }

        #endregion


        #region Generate SQL Script

        /// <summary>
        /// Overwrites TableName on the instance before generating, so later calls keep using this
        /// table.
        /// </summary>
        public string GenerateScript(CommandTypes cmdType, string strTableName, string strCondition)
        {
            this.TableName = strTableName;
            return this.GenerateScript(cmdType, strCondition);
        }

        /// <summary>
        /// Builds the statement text for the given kind from TableName, DatabaseType and the queued
        /// columns. It returns "" when the table name is empty or the type is Unknown. Throws if
        /// the shared memory flag is false.
        /// </summary>
        public string GenerateScript(CommandTypes cmdType, string strCondition)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("حافظه مجازی مورد نیاز تامین نشده");
            }

            string				strSQLScript;
            int idx;

            strSQLScript = "";

            if (String.IsNullOrEmpty(this.TableName))
            {
                return "";
            }

            if (this.DatabaseType == DatabaseTypes.Unknown)
            {
                return "";
            }

            switch (cmdType)
            {
                case CommandTypes.Insert:
                    string strFields = "";
                    string strValues = "";
                    idx = 0;
                    // Builds the column list and value list in one pass, so both keep the queue
                    // order.
                    foreach (Fields f in this.arrCommands)
                    {
                        idx++;
                        strFields +=  "[" + f.strFieldName + "]";
                        // Boolean tags share the integer path. AddField(bool) itself tags its
                        // entries Integer.
                        if (f.ftType == DatabaseFieldTypes.Integer || f.ftType == DatabaseFieldTypes.Boolean)
                        {
                            strValues += "" + f.iFieldValue.ToString() + "";
                        }
                        else if (f.ftType == DatabaseFieldTypes.Double)
                        {
                            strValues += "" + f.dFieldValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + "";
                        }
                        else if (f.ftType == DatabaseFieldTypes.String)
                        {
                            strValues += "'" + f.strFieldValue + "'";
                        }
                        else
                        {
                            // Types with no branch of their own are wrapped in # markers, which
                            // are rewritten below according to the database type.
                            strValues += "#" + f.strFieldValue + "#";
                        }

                        // idx counts entries already written, so a separator is added after every
                        // entry but the last, e.g. "[A], [B]".
                        if (idx < this.arrCommands.Count)
                        {
                            strFields += ", ";
                            strValues += ", ";
                        }
                    }

                    // For SQL Server and Oracle every # in the value list becomes a single quote;
                    // for other types every # is removed. This also applies to any # inside a text
                    // value.
                    if (this.DatabaseType == DatabaseTypes.SQLServer || this.DatabaseType == DatabaseTypes.Oracle)
                    {
                        strValues = strValues.Replace("#", "'");
                    }
                    else
                    {
                        strValues = strValues.Replace("#", "");
                    }

                    // Example: Code=5 and Title "abc" on table T give INSERT INTO T ([Code],
                    // [Title]) VALUES (5, 'abc'). With no queued columns the lists are empty:
                    // INSERT INTO T () VALUES ().
                    strSQLScript += "INSERT INTO " + this.TableName + " (" + strFields + ") VALUES (" + strValues + ")";
                    break;
                case CommandTypes.Update:
                    string strTempFields = "";
                    string strTempValues = "";
                    string strTempAssign = "";

                    idx = 0;
                    // Same literal rules as the insert branch, but each entry becomes a "[name] =
                    // value" pair.
                    foreach (Fields f1 in this.arrCommands)
                    {
                        idx++;
                        strTempFields = "[" + f1.strFieldName + "]";
                        if (f1.ftType == DatabaseFieldTypes.Integer || f1.ftType == DatabaseFieldTypes.Boolean)
                        {
                            strTempValues = f1.iFieldValue.ToString();
                        }
                        else if (f1.ftType == DatabaseFieldTypes.Double)
                        {
                            strTempValues = f1.dFieldValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else if (f1.ftType == DatabaseFieldTypes.String)
                        {
                            strTempValues = "'" + f1.strFieldValue + "'";
                        }
                        else
                        {
                            strTempValues = "#" + f1.strFieldValue + "#";
                        }

                        // Pairs are joined with ", ", e.g. [A] = 1, [B] = 'x'.
                        strTempAssign += strTempFields + " = " + strTempValues;
                        if (idx < this.arrCommands.Count)
                        {
                            strTempAssign += ", ";
                        }
                    }

                    if (this.DatabaseType == DatabaseTypes.SQLServer || this.DatabaseType == DatabaseTypes.Oracle)
                    {
                        strTempAssign = strTempAssign.Replace("#", "'");
                    }
                    else
                    {
                        strTempAssign = strTempAssign.Replace("#", "");
                    }

                    // WHERE is added only for a non-empty condition, e.g. UPDATE T SET [A] = 1
                    // WHERE Id=3. The condition text is appended as given.
                    strSQLScript += "UPDATE " + this.TableName + " SET " + strTempAssign + (!String.IsNullOrEmpty(strCondition) ? " WHERE " + strCondition : "");
                    break;
                case CommandTypes.Delete:

                    // Without a condition this is DELETE FROM T, which applies to every row.
                    strSQLScript += "DELETE FROM " + this.TableName + (!String.IsNullOrEmpty(strCondition) ? " WHERE " + strCondition : "");
                    break;
                case CommandTypes.Unknown:
                    strSQLScript = "";
                    break;
                default:
                    strSQLScript = "";
                    break;
            }

            return strSQLScript;
        }

        /// <summary>
        /// Returns the new identity value on success; 0 for Oracle or when no identity comes back;
        /// -1 when no script could be built; -2 when there is no connection string; -5 when
        /// execution fails.
        /// </summary>
        public int Insert()
        {
            this.Command = this.GetInsertScript();
            if (String.IsNullOrEmpty(this.Command))
            {
                return -1;
            }

            if (String.IsNullOrEmpty(this.ConnectionString))
            {
                return -2;
            }

            if (this.DatabaseType == DatabaseTypes.Unknown)
            {
                return -3;
            }

            if (String.IsNullOrEmpty(this.TableName))
            {
                return -4;
            }

            object _result = null;

			// A new connection is created for each call, and finally closes it on success and on
			// failure.
			OleDbCommand _cmd = new OleDbCommand(this.Command, new OleDbConnection(this.ConnectionString));
            try
            {
                _cmd.Connection.Open();
                _cmd.ExecuteNonQuery();
                // Oracle has no @@IDENTITY, so its new ID is not known here.
                if (this.DatabaseType == DatabaseTypes.Oracle) return 0;

                // Reuses the same command on the still-open connection, so @@IDENTITY reflects the
                // insert just run.
                _cmd.CommandText = "Select @@IDENTITY";
                _result = _cmd.ExecuteScalar();
                // A null or DBNull identity, such as for a table without an identity column, is
                // returned as 0.
                if (_result == null || _result == DBNull.Value) return 0;

                return Convert.ToInt32(_result);
            }
            catch (Exception ex)
            {
                // Shows the error text to the user in a message box before returning the failure
                // code.
                MessageBox.Show(ex.Message);
                return -5;
            }
            finally
            {
                _cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Returns true only when the UPDATE ran without an exception; an empty script or
        /// connection string gives false. Errors are shown in a message box.
        /// </summary>
        public bool Update(string strConditions)
        {
            this.Command = this.GetUpdateScript(strConditions);
            if (String.IsNullOrEmpty(this.Command))
            {
                return false;
            }

            if (String.IsNullOrEmpty(this.ConnectionString))
            {
                return false;
            }

            if (this.DatabaseType == DatabaseTypes.Unknown)
            {
                return false;
            }

            if (String.IsNullOrEmpty(this.TableName))
            {
                return false;
            }

			OleDbCommand _cmd = new OleDbCommand(this.Command, new OleDbConnection(this.ConnectionString));
            try
            {
                _cmd.Connection.Open();
                _cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            finally
            {
                _cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Same flow as Update, but errors are swallowed and reported only as false.
        /// </summary>
        public bool Delete(string strConditions)
        {
            this.Command = this.GetDeleteScript(strConditions);
            if (String.IsNullOrEmpty(this.Command))
            {
                return false;
            }

            if (String.IsNullOrEmpty(this.ConnectionString))
            {
                return false;
            }

            if (this.DatabaseType == DatabaseTypes.Unknown)
            {
                return false;
            }

            if (String.IsNullOrEmpty(this.TableName))
            {
                return false;
            }

			OleDbCommand _cmd = new OleDbCommand(this.Command, new OleDbConnection(this.ConnectionString));
            try
            {
                _cmd.Connection.Open();
                _cmd.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                _cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Runs any statement on a fresh connection and returns the affected-row count from OleDb.
        /// Any exception returns -1, the same value as the initial result.
        /// </summary>
        public static int ExecuteNonQuery(string strCommand, string strConnectionString)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("حافظه مجازی مورد نیاز تامین نشده");
            }

            int _result = -1;
			OleDbCommand _cmd = new OleDbCommand(strCommand, new OleDbConnection(strConnectionString));
            try
            {
                _cmd.Connection.Open();
                _result = _cmd.ExecuteNonQuery();
                return _result;
            }
            catch
            {
                return -1;
            }
            finally
            {
                _cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Uses this instance's connection string with the given text, leaving Command unchanged.
        /// </summary>
        public int ExecuteNonQuery(string strCommand)
        {
            return DataBaseEx.ExecuteNonQuery(strCommand, this.ConnectionString);
        }

        /// <summary>
        /// Runs whatever is in Command, e.g. a script stored there by one of the generators.
        /// </summary>
        public int ExecuteNonQuery()
        {
            return DataBaseEx.ExecuteNonQuery(this.Command, this.ConnectionString);
        }

        /// <summary>
        /// Creates a throwaway instance, so the memory check in the constructor applies before
        /// Execute runs.
        /// </summary>
        public static DataTable Execute(string strCommand, string strConnectionString)
        {
            DataBaseEx db = new DataBaseEx(strConnectionString);
            db.Command = strCommand;
            return db.Execute();
        }

        /// <summary>
        /// Fills a new DataTable with the results of Command. Any failure returns null rather than
        /// an empty table.
        /// </summary>
        public DataTable Execute()
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("حافظه مجازی مورد نیاز تامین نشده");
            }

            DataTable _dtTemp = new DataTable();
            OleDbCommand _cmd = new OleDbCommand(this.Command, new OleDbConnection(this.ConnectionString));
            // The adapter uses the command's connection, which is opened explicitly here and
            // closed in finally.
            OleDbDataAdapter _adp = new OleDbDataAdapter(_cmd);

            try
            {
                _cmd.Connection.Open();
                _adp.Fill(_dtTemp);
                return _dtTemp;
            }
            catch
            {
                return null;
            }
            finally
            {
                _cmd.Connection.Close();
            }
        }

        public DataTable Execute(string strCommand)
        {
            this.Command = strCommand;
            return this.Execute();
        }

        /// <summary>
        /// Same as the static Execute, but returns the first column of the first row.
        /// </summary>
        public static object ExecuteScalar(string strCommand, string strConnectionString)
        {
            DataBaseEx db = new DataBaseEx(strConnectionString);
            db.Command = strCommand;
            return db.ExecuteScalar();
        }

        /// <summary>
        /// Returns null when there is no connection string or when execution fails. It also returns
        /// whatever OleDb yields for an empty result or a NULL value.
        /// </summary>
        public object ExecuteScalar()
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("حافظه مجازی مورد نیاز تامین نشده");
            }

            object _result = null;
            if (String.IsNullOrEmpty(this.ConnectionString))
            {
                return null;
            }

			OleDbCommand _cmd = new OleDbCommand(this.Command, new OleDbConnection(this.ConnectionString));

            try
            {
                _cmd.Connection.Open();
                _result = _cmd.ExecuteScalar();
                return _result;
            }
            catch
            {
                return null;
            }
            finally
            {
                _cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Cleans a text value for embedding between quotes in a script. Null or empty gives "".
        /// The cleaning order is trim, letter mapping, character removal, truncation, then trim
        /// again.
        /// </summary>
        private string MakeSafe(string strText, int iTruncateLength = -1)
        {
            if (String.IsNullOrEmpty(strText))
            {
                return "";
            }

            strText = strText.Trim();
            // Maps two letters to alternate code points so stored text uses one form of each.
            strText = strText.Replace('ی', 'ي');
            strText = strText.Replace('ک', 'ك');
            strText = strText.Replace("'", "");
            strText = strText.Replace("؛", "");
            strText = strText.Replace(@"\", "");
            // Removes single quotes, the semicolon sign above, backslashes and double quotes
            // (character 34), none of which can then appear inside the quoted literal.
            strText = strText.Replace(new string((char)34, 1), "");

            // -1 means no limit. Any other negative length makes Substring throw
            // ArgumentOutOfRangeException.
            if (iTruncateLength == -1)
            {
                iTruncateLength = strText.Length;
            }
            // Example: "  ab'c  " with length 2 trims to "ab'c", drops the quote to get "abc", and
            // is cut to "ab".
            return strText.Substring(0, strText.Length <= iTruncateLength ? strText.Length : iTruncateLength).Trim();
        }

        /// <summary>
        /// Stricter cleaner than MakeSafe. It lowercases the text and removes a wide set of
        /// punctuation before truncating the same way.
        /// </summary>
        private string RemoveUnsafe(string strText, int iTruncateLength = -1)
        {
            // There is no null check here, unlike MakeSafe, so null input throws on Trim.
            strText = strText.Trim();
            strText = strText.ToLower();
            strText = strText.Replace('ی', 'ي');
            strText = strText.Replace('ک', 'ك');
            strText = strText.Replace("'", "");
            strText = strText.Replace("؛", "");
            strText = strText.Replace(@"\", "");
            strText = strText.Replace(new string((char)34, 1), "");
            strText = strText.Replace("<", "");
            strText = strText.Replace(">", "");
            strText = strText.Replace("[", "");
            strText = strText.Replace("]", "");
            strText = strText.Replace("{", "");
            strText = strText.Replace("}", "");
            strText = strText.Replace(";", "");
            strText = strText.Replace(":", "");
            strText = strText.Replace(",", "");
            strText = strText.Replace("/", "");
            strText = strText.Replace(@"\", "");
            strText = strText.Replace("<", "");
            strText = strText.Replace(">", "");
            strText = strText.Replace(@"|", "");
            strText = strText.Replace(@"?", "");
            strText = strText.Replace(@"*", "");
            strText = strText.Replace(@"%", "");
            strText = strText.Replace(@"!", "");
            strText = strText.Replace(@"(", "");
            strText = strText.Replace(@")", "");
            strText = strText.Replace(@"~", "");
            strText = strText.Replace(@"@", "");
            strText = strText.Replace(@"#", "");
            strText = strText.Replace(@"$", "");
            strText = strText.Replace(@"^", "");
            strText = strText.Replace(@"&", "");

            if (iTruncateLength == -1)
            {
                iTruncateLength = strText.Length;
            }
            return strText.Substring(0, strText.Length <= iTruncateLength ? strText.Length : iTruncateLength).Trim();
        }

        /// <summary>
        /// Reports true when the text contains "&lt;" or "&lt;/" followed by any listed tag name,
        /// compared in lower case.
        /// </summary>
        private bool HasHTMLTags(string strText)
        {
            string[] HTMLTags = new string[] 
            {	
                "A","ACRONYM","ADDRESS",
                "APPLET","AREA","B",
                "BASE","BASEFONT","BDO",
                "BIG","BLOCKQUOTE","BODY",
                "BR","BUTTON","CAPTION",
                "CENTER","CITE","CODE",
                "COL","COLGROUP","DD",
                "DEL","DFN","DIR",
                "DIV","DL","DT",
                "EM","FIELDSET","FONT",
                "FORM","FRAME","FRAMESET",
                "H1","H2","H3",
                "H4","H5","H6",
                "HEAD","HR","HTML",
                "I","IFRAME","IMG",
                "INPUT","INS","ISINDEX",
                "KBD","LABEL","LEGEND",
                "LI","LINK","LISTING",
                "MAP","MENU","META",
                "NOFRAMES","NONSCRIPT","NOSCRIPT",
                "OBJECT","OL","OPTGROUP",
                "OPTION","P","PARAGRAPH",
                "PARAM","PLAINTEXT","PRE",
                "Q","S","SAMP",
                "SCRIPT","SELECT","SMALL",
                "SPAN","STRIKE","STRONG",
                "STYLE","SUB","SUP",
                "TABLE","TBODY","TD",
                "TEXTAREA","TFOOT","TH",
                "THEAD","TITLE","TR",
                "TT","U","UL",
                "VAR","WBR","XMP" 
            };

            // Lowercasing both sides makes the match case-insensitive, e.g. "<DIV>" is found.
            strText = strText.ToLower();
            string strTemp = "";
            for (int idx = 0; idx < HTMLTags.Length; idx++)
            {
                // This is a prefix match, so "<b" also matches "<br" and "<body"; the first hit
                // returns true.
                strTemp = "<" + HTMLTags[idx].ToLower();
                if (strText.IndexOf(strTemp) >= 0)
                {
                    return true;
                }
                else
                {
                    strTemp = "</" + HTMLTags[idx].ToLower();
                    if (strText.IndexOf(strTemp) >= 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false if any listed SQL keyword appears as a whole word in the lowercased text;
        /// otherwise true. Empty text returns true.
        /// </summary>
        private bool IsSafe(string strText)
        {
            string strTemp = "";

            strText = strText.ToLower();

            #region SQLSyntax
            string[] arrSQL = new string[] 
            {
                "add","all","alter","and",
                "any","as","asc","authorization",
                "back","begin","between","break",
                "browse","bulk","by","cascade",
                "case","catch","check","checkpoint",
                "close","clustered","coalesce","collate",
                "column","commit","compute","constraint",
                "contains","containstable","continue","convert",
                "create","cross","current","current_date",
                "current_time","current_timestamp","current_user","cursor",
                "database","dbcc","deallocate","declare","default",
                "delete","deny","desc","disk","distinct","distributed",
                "double","drop","dummy","dump","else","end","errlvl",
                "errorexit","except","exec","execute","exit",
                "fetch","file","fillfactor","for","foreign","freetext",
                "freetexttable","from","full","function","goto",
                "grant","group","having","holdlock","identity","identity_insert",
                "identitycol","if","in","index","inner","insert",
                "intersect","into","is","join","key","kill",
                "left","level","like","lineno","load","match",
                "national","nocheck","nonclustered","not","null","nullif",
                "of","off","offsets","on","open","opendatasource",
                "openquery","openrowset","option","or","order","outer","over",
                "percent","perm","permanent","plan","precision","primary","print",
                "prior","proc","procedure","processexit","private","privileges",
                "proc","procedure","public","raiserror","read","readtext","reconfigure",
                "references","replication","restore","restrict","return",
                "revoke","right","rollback","rowcount","rowguidcol","rule","save",
                "schema","select","session_user","set","setuser","shutdown",
                "some","statistics","system_user","table","temp","temporary","textsize",
                "then","throw","ties","to","top","tran","transaction","trigger","true",
                "truncate","try","try_convert","uncommitted","union","unique","updatetext",
                "use","user","using","view","when","where",
                "while","with","work","writetext","release"
            };
            #endregion

            #region Validate
            foreach (string s in arrSQL)
            {
                strTemp = s.ToLower();
                // The \b word boundaries mean "android" does not match "and", but "rock and roll"
                // does and returns false.
                if (System.Text.RegularExpressions.Regex.IsMatch(strText, @"\b" + strTemp + @"\b"))
                {
                    return false;
                }
            }
            #endregion
            return true;
        }
        #endregion
    }
}
