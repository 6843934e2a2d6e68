// Stand-in for System.Data.SqlServerCe (SQL Server Compact), a native Windows engine that does not
// run on this host. It holds only the members DatabaseAccess calls and hands the work to SQLite
// through Mono.Data.Sqlite (Mono's GAC). What the callers rely on is kept: the file is the Data
// Source of the connection string; int reads back as Int32, money as decimal, datetime as DateTime,
// text as string; text columns compare ignoring trailing spaces (COLLATE RTRIM); an existing table
// or column gives the engine's "table already exists" / "column ID occurred" messages.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : Exception
    {
        public SqlCeException(string message, Exception inner) : base(message, inner) { }
    }

    public class SqlCeConnection
    {
        internal SqliteConnection Sqlite;
        internal string FileName;

        public SqlCeConnection(string connectionString)
        {
            // Data Source='DDRCo.db';LCID = 1033; ... : only the file matters to SQLite.
            Match m = Regex.Match(connectionString, @"Data Source\s*=\s*'?([^';]*)'?", RegexOptions.IgnoreCase);
            FileName = m.Groups[1].Value.Trim();
            Sqlite = new SqliteConnection("Data Source=" + FileName + ";Version=3");
        }

        public ConnectionState State { get { return Sqlite.State; } }

        public void Open() { Sqlite.Open(); }

        public void Close() { Sqlite.Close(); }
    }

    public class SqlCeEngine : IDisposable
    {
        private string fileName;

        public SqlCeEngine(string connectionString)
        {
            fileName = new SqlCeConnection(connectionString).FileName;
        }

        public void CreateDatabase()
        {
            if (System.IO.File.Exists(fileName))
                throw new SqlCeException("The database file already exists. [ " + fileName + " ]", null);
            SqliteConnection.CreateFile(fileName);
        }

        // SQLite holds nothing open between calls.
        public void Dispose() { }
    }

    public class SqlCeParameter
    {
        public string ParameterName;
        public SqlDbType SqlDbType;
        public object Value;
    }

    public class SqlCeParameterCollection : List<SqlCeParameter>
    {
        public SqlCeParameter Add(string parameterName, SqlDbType type)
        {
            SqlCeParameter p = new SqlCeParameter { ParameterName = parameterName, SqlDbType = type };
            Add(p);
            return p;
        }
    }

    public class SqlCeCommand
    {
        public CommandType CommandType = CommandType.Text;
        public SqlCeConnection Connection;
        public string CommandText = "";
        public SqlCeParameterCollection Parameters = new SqlCeParameterCollection();

        public SqlCeCommand() { }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Build())
            {
                try
                {
                    return cmd.ExecuteNonQuery();
                }
                catch (SqliteException e)
                {
                    throw Translate(e);
                }
            }
        }

        internal SqliteCommand Build()
        {
            string text = CommandText;
            // Table definitions: text columns compare as SQL Server Compact does, ignoring
            // trailing spaces.
            if (Regex.IsMatch(text, @"^\s*(CREATE|ALTER)\s+TABLE", RegexOptions.IgnoreCase))
                text = Regex.Replace(text, @"\b(NText|NVARCHAR\s*\(\s*\d+\s*\))", "$1 COLLATE RTRIM", RegexOptions.IgnoreCase);

            SqliteCommand cmd = new SqliteCommand(text, Connection.Sqlite);
            foreach (SqlCeParameter p in Parameters)
                cmd.Parameters.Add(new SqliteParameter(p.ParameterName, ToSqlite(p.SqlDbType, p.Value)));
            return cmd;
        }

        private static object ToSqlite(SqlDbType type, object value)
        {
            if (value == null || value == DBNull.Value) return DBNull.Value;
            switch (type)
            {
                case SqlDbType.Int:
                    return Convert.ToInt32(value);
                case SqlDbType.Money:
                    // money keeps four decimal places
                    return (double)Math.Round(Convert.ToDecimal(value), 4);
                case SqlDbType.DateTime:
                    return Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                case SqlDbType.Bit:
                    return Convert.ToBoolean(value) ? 1 : 0;
                default:
                    return value.ToString();
            }
        }

        internal static SqlCeException Translate(SqliteException e)
        {
            Match m = Regex.Match(e.Message, @"table (\S+) already exists");
            if (m.Success)
                return new SqlCeException("The table already exists. [ " + m.Groups[1].Value + " ]", e);
            m = Regex.Match(e.Message, @"duplicate column name: (\S+)");
            if (m.Success)
                return new SqlCeException("The column ID occurred more than once in the specification. [ " + m.Groups[1].Value + " ]", e);
            return new SqlCeException(e.Message, e);
        }
    }

    public class SqlCeDataAdapter
    {
        public SqlCeCommand SelectCommand;

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
        {
            SelectCommand = new SqlCeCommand(selectCommandText, selectConnection);
        }

        public int Fill(DataSet dataSet)
        {
            return Fill(dataSet, "Table");
        }

        /// <summary>
        /// Adds the rows to the named table, creating it with the columns' types on first use; a
        /// closed connection is opened for the fill and closed again.
        /// </summary>
        public int Fill(DataSet dataSet, string srcTable)
        {
            SqlCeConnection conn = SelectCommand.Connection;
            bool wasClosed = conn.State != ConnectionState.Open;
            int count = 0;
            if (wasClosed) conn.Open();
            try
            {
                using (SqliteCommand cmd = SelectCommand.Build())
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    DataTable table = dataSet.Tables.Contains(srcTable) ? dataSet.Tables[srcTable] : dataSet.Tables.Add(srcTable);
                    if (table.Columns.Count == 0)
                        for (int i = 0; i < reader.FieldCount; i++)
                            table.Columns.Add(reader.GetName(i), ClrType(reader.GetDataTypeName(i)));
                    while (reader.Read())
                    {
                        DataRow row = table.NewRow();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            object v = reader.GetValue(i);
                            row[i] = v == DBNull.Value ? v : Convert.ChangeType(v, table.Columns[i].DataType, CultureInfo.InvariantCulture);
                        }
                        table.Rows.Add(row);
                        count++;
                    }
                }
            }
            catch (SqliteException e)
            {
                throw SqlCeCommand.Translate(e);
            }
            finally
            {
                if (wasClosed) conn.Close();
            }
            return count;
        }

        private static Type ClrType(string declared)
        {
            string t = (declared ?? "").ToLowerInvariant();
            if (t.StartsWith("int")) return typeof(int);
            if (t.StartsWith("money")) return typeof(decimal);
            if (t.StartsWith("datetime")) return typeof(DateTime);
            if (t.StartsWith("bit")) return typeof(bool);
            return typeof(string);
        }
    }
}
