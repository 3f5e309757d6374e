// Stand-in for System.Data.OleDb, which has no working provider under Mono: the members that the
// library calls, handing on to Mono.Data.Sqlite. A Jet connection string opens the SQLite file
// named by Data Source, a SQLOLEDB one the file named by Initial Catalog; a file that does not
// exist is not created. SQL is handed on as written, except for SELECT TOP n, N'...', @@IDENTITY
// and an UPDATE's SET [T].[C] =, which SQLite lacks.
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private readonly string m_strConnectionString;
        internal SqliteConnection m_sqlite;

        public OleDbConnection(string connectionString)
        {
            m_strConnectionString = connectionString;
        }

        public void Open()
        {
            string strProvider = "", strDataSource = "", strCatalog = "";
            foreach (string strPair in (m_strConnectionString ?? "").Split(';'))
            {
                int nEqual = strPair.IndexOf('=');
                if (nEqual < 0)
                    continue;
                string strKey = strPair.Substring(0, nEqual).Trim().ToLowerInvariant();
                string strValue = strPair.Substring(nEqual + 1).Trim().Replace('\\', '/');
                if (strKey == "provider") strProvider = strValue;
                else if (strKey == "data source") strDataSource = strValue;
                else if (strKey == "initial catalog") strCatalog = strValue;
            }

            string strFile;
            if (strProvider.StartsWith("SQLOLEDB", StringComparison.OrdinalIgnoreCase))
                strFile = strCatalog;
            else if (strProvider.StartsWith("Microsoft.Jet.OLEDB", StringComparison.OrdinalIgnoreCase))
                strFile = strDataSource;
            else
                throw new InvalidOperationException("The provider is not supported: " + strProvider);
            if (!File.Exists(strFile))
                throw new FileNotFoundException("The database file does not exist.", strFile);

            m_sqlite = new SqliteConnection("Data Source=" + strFile);
            m_sqlite.Open();
        }

        public void Close()
        {
            if (m_sqlite != null)
                m_sqlite.Close();
            m_sqlite = null;
        }
    }

    public class OleDbCommand
    {
        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Translate())
                return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// SQLite gives every integer as Int64; OleDb gives an integer that fits as Int32, as Jet
        /// and SQL Server do for their int columns and COUNT.
        /// </summary>
        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = Translate())
            {
                object objResult = cmd.ExecuteScalar();
                if (objResult is long && (long)objResult >= int.MinValue && (long)objResult <= int.MaxValue)
                    return (int)(long)objResult;
                return objResult;
            }
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Translate().ExecuteReader());
        }

        internal SqliteCommand Translate()
        {
            if (Connection == null || Connection.m_sqlite == null)
                throw new InvalidOperationException("The connection is not open.");
            return new SqliteCommand(ToSqlite(CommandText), Connection.m_sqlite);
        }

        /// <summary>
        /// SELECT TOP n ... becomes SELECT ... LIMIT n, N'...' becomes '...', @@IDENTITY
        /// becomes last_insert_rowid() and UPDATE [T] SET [T].[C] = ... becomes SET [C] = ...;
        /// nothing else is rewritten.
        /// </summary>
        internal static string ToSqlite(string strSql)
        {
            Match mSet = Regex.Match(strSql, @"^\s*UPDATE\b.*?\bSET\b(.*?)(\bWHERE\b|$)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (mSet.Success)
            {
                Group gTargets = mSet.Groups[1];
                string strTargets = Regex.Replace(gTargets.Value, @"((?:^|,)\s*)(?:\[[^\]]+\]|\w+)\.((?:\[[^\]]+\]|\w+)\s*=)", "$1$2");
                strSql = strSql.Substring(0, gTargets.Index) + strTargets + strSql.Substring(gTargets.Index + gTargets.Length);
            }
            strSql = Regex.Replace(strSql, @"(?<![\w'])N'", "'");
            strSql = Regex.Replace(strSql, @"@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
            Match mTop = Regex.Match(strSql, @"\bSELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (mTop.Success)
            {
                string strRest = strSql.Substring(mTop.Index + mTop.Length).TrimEnd();
                bool bSemicolon = strRest.EndsWith(";");
                strSql = strSql.Substring(0, mTop.Index) + "SELECT " + strRest.TrimEnd(';')
                    + " LIMIT " + mTop.Groups[1].Value + (bSemicolon ? ";" : "");
            }
            return strSql;
        }
    }

    public class OleDbDataReader
    {
        private readonly SqliteDataReader m_reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            m_reader = reader;
        }

        public bool HasRows
        {
            get { return m_reader.HasRows; }
        }

        public object this[string name]
        {
            get { return m_reader[name]; }
        }

        public bool Read()
        {
            return m_reader.Read();
        }

        public void Close()
        {
            m_reader.Close();
        }
    }

    public class OleDbDataAdapter
    {
        private readonly OleDbCommand m_command;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            m_command = selectCommand;
        }

        public int Fill(DataTable dataTable)
        {
            using (SqliteCommand cmd = m_command.Translate())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
                return adapter.Fill(dataTable);
        }
    }
}
