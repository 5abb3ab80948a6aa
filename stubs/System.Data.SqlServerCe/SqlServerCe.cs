// Stand-in for SQL Server Compact 4.0 (System.Data.SqlServerCe), which no registry here serves.
// It keeps the members the program calls, on SQLite (Microsoft.Data.Sqlite), and what the program
// relies on from SQL Server Compact: "Data Source=...;Password=..." connection strings, COUNT(*) as
// Int32, INFORMATION_SCHEMA.TABLES, GETDATE(), GetSchema("Tables", ...) and CreateDatabase.
using System.Data.Common;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();
        string connectionString;

        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        public string ConnectionString
        {
            get => connectionString;
            set { connectionString = value; Inner.ConnectionString = new SqliteConnectionStringBuilder { DataSource = DataSource(value), Mode = SqliteOpenMode.ReadWrite }.ToString(); }
        }

        public ConnectionState State => Inner.State;

        internal static string DataSource(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            return builder.TryGetValue("Data Source", out object source) ? source.ToString() : string.Empty;
        }

        public void Open()
        {
            Inner.Open();
            Inner.CreateFunction("GETDATE", () => DateTime.Now);
            using (var view = Inner.CreateCommand())
            {
                view.CommandText = "CREATE TEMP VIEW IF NOT EXISTS INFORMATION_SCHEMA_TABLES AS SELECT name AS TABLE_NAME FROM sqlite_master WHERE type = 'table'";
                view.ExecuteNonQuery();
            }
        }

        public void Close() => Inner.Close();
        public void Dispose() => Inner.Dispose();

        public DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            var command = new SqlCeCommand("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @name OR @name IS NULL", this);
            command.Parameters.AddWithValue("@name", (object)restrictionValues?.ElementAtOrDefault(2) ?? DBNull.Value);
            var table = new DataTable(collectionName);
            new SqlCeDataAdapter(command).Fill(table);
            return table;
        }
    }

    public sealed class SqlCeCommand : IDisposable
    {
        readonly SqliteCommand inner = new SqliteCommand();

        public SqlCeCommand() { Parameters = new SqlCeParameterCollection(inner.Parameters); }
        public SqlCeCommand(string commandText, SqlCeConnection connection) : this() { CommandText = commandText; Connection = connection; }

        public string CommandText { get; set; }
        public SqlCeConnection Connection { get; set; }
        public SqlCeParameterCollection Parameters { get; }

        SqliteCommand Prepared()
        {
            inner.Connection = Connection?.Inner ?? throw new InvalidOperationException("ExecuteNonQuery: Connection property has not been initialized.");
            inner.CommandText = CommandText.Replace("INFORMATION_SCHEMA.TABLES", "INFORMATION_SCHEMA_TABLES");
            return inner;
        }

        public int ExecuteNonQuery() => Prepared().ExecuteNonQuery();

        public object ExecuteScalar()
        {
            object value = Prepared().ExecuteScalar();
            return value is long number && number >= int.MinValue && number <= int.MaxValue ? (int)number : value;
        }

        public SqlCeDataReader ExecuteReader() => new SqlCeDataReader(Prepared().ExecuteReader());
        internal SqliteDataReader ExecuteInnerReader() => Prepared().ExecuteReader();
        public void Dispose() => inner.Dispose();
    }

    public sealed class SqlCeParameterCollection
    {
        readonly SqliteParameterCollection inner;
        internal SqlCeParameterCollection(SqliteParameterCollection inner) { this.inner = inner; }

        public SqliteParameter AddWithValue(string parameterName, object value) => inner.AddWithValue(parameterName, value);
        public SqliteParameter Add(string parameterName, SqlDbType dbType) => inner.Add(parameterName, dbType == SqlDbType.Int ? SqliteType.Integer : SqliteType.Text);
        public void Clear() => inner.Clear();
    }

    public sealed class SqlCeDataReader : IDisposable
    {
        readonly SqliteDataReader inner;
        internal SqlCeDataReader(SqliteDataReader inner) { this.inner = inner; }

        public bool Read() => inner.Read();
        public object this[string name] => inner[name];
        public void Dispose() => inner.Dispose();
    }

    public sealed class SqlCeDataAdapter : IDisposable
    {
        readonly SqlCeCommand command;
        public SqlCeDataAdapter(SqlCeCommand selectCommand) { command = selectCommand; }
        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection) : this(new SqlCeCommand(selectCommandText, connection)) { }

        public int Fill(DataTable dataTable)
        {
            int before = dataTable.Rows.Count;
            using (var reader = command.ExecuteInnerReader())
            {
                while (reader.Read())
                {
                    for (int i = dataTable.Columns.Count; i < reader.FieldCount; i++)
                        dataTable.Columns.Add(reader.GetName(i), typeof(object));
                    var values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    dataTable.Rows.Add(values.Select(v => v is long n && n >= int.MinValue && n <= int.MaxValue ? (int)n : v).ToArray());
                }
                for (int i = dataTable.Columns.Count; i < reader.FieldCount; i++)
                    dataTable.Columns.Add(reader.GetName(i), typeof(object));
            }
            return dataTable.Rows.Count - before;
        }

        public void Dispose() { }
    }

    public sealed class SqlCeEngine
    {
        readonly string connectionString;
        public SqlCeEngine(string connectionString) { this.connectionString = connectionString; }

        public void CreateDatabase()
        {
            string path = SqlCeConnection.DataSource(connectionString);
            if (File.Exists(path))
                throw new SqlCeException("The database file already exists: " + path);
            using (var created = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path }.ToString()))
                created.Open();
        }
    }

    public sealed class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message) { }
    }
}
