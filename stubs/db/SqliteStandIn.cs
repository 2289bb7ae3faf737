/*
 * Stand-in for SQL Server, Access (Jet) and Oracle, which cannot be had on this machine (see
 * README): the part shared by the System.Data.SqlClient and System.Data.OleDb classes in this
 * folder. Each command goes to a SQLite file through Mono.Data.Sqlite, after a small translation of
 * the dialect ScaricoDatiFenvoLin uses. Compiled into ScaricoDatiFenvoLin only on systems other than Windows.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqliteStandIn
{
    public class StandInParameter
    {
        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public class StandInParameterCollection<TParameter> where TParameter : StandInParameter, new()
    {
        internal readonly List<TParameter> Items = new List<TParameter>();

        protected TParameter AddNew(string name, object value)
        {
            var p = new TParameter { ParameterName = name, Value = value };
            Items.Add(p);
            return p;
        }

        public TParameter AddWithValue(string parameterName, object value)
        {
            return AddNew(parameterName, value);
        }

        public TParameter this[string parameterName]
        {
            get
            {
                TParameter p = Items.Find(x => x.ParameterName == parameterName);
                if (p == null)
                    throw new IndexOutOfRangeException("Parameter " + parameterName + " not found.");
                return p;
            }
        }
    }

    /// <summary>Connection to the SQLite file that a connection string names.</summary>
    public abstract class StandInConnection : IDisposable
    {
        internal SqliteConnection Inner;
        private readonly string _connectionString;

        protected StandInConnection(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>The error type of the backend this class stands in for.</summary>
        internal abstract Exception Fail(string message);

        /// <summary>Path of the SQLite file for the connection string.</summary>
        protected abstract string DatabasePath(DbConnectionStringBuilder settings);

        /// <summary>NAME.db in $SYMENIX_DB_DIR, else in the current folder.</summary>
        protected static string InDatabaseFolder(string name)
        {
            string dir = Environment.GetEnvironmentVariable("SYMENIX_DB_DIR");
            return Path.Combine(string.IsNullOrEmpty(dir) ? Directory.GetCurrentDirectory() : dir, name + ".db");
        }

        protected static string Setting(DbConnectionStringBuilder settings, string key)
        {
            object value;
            return settings.TryGetValue(key, out value) ? Convert.ToString(value).Trim() : "";
        }

        public void Open()
        {
            if (Inner != null)
                throw new InvalidOperationException("The connection is already open.");
            // Only the key that DatabasePath reads counts. Server, user and password settings are
            // ignored, whereas the real providers use them to log in.
            string path = DatabasePath(new DbConnectionStringBuilder { ConnectionString = _connectionString }).Replace('\\', '/');
            if (!File.Exists(path))
                throw Fail("Cannot open database \"" + path + "\": the file does not exist.");
            var cn = new SqliteConnection("Data Source=" + path);
            cn.Open();
            Inner = cn;
        }

        public void Close()
        {
            if (Inner != null)
                Inner.Dispose();
            Inner = null;
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>A command with its parameters; positional commands bind them in order (OleDb).</summary>
    public abstract class StandInCommand<TParameter> : IDisposable where TParameter : StandInParameter, new()
    {
        private readonly string _sql;
        private readonly StandInConnection _connection;
        private readonly bool _positional;

        protected StandInCommand(string sql, StandInConnection connection, bool positional)
        {
            _sql = sql;
            _connection = connection;
            _positional = positional;
        }

        protected abstract StandInParameterCollection<TParameter> ParameterList { get; }

        /// <summary>SQL Server, Access and Oracle forms turned into SQLite's.</summary>
        internal static string Translate(string sql, List<string> markers)
        {
            Match top = Regex.Match(sql, @"^\s*SELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (top.Success)
                sql = "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            sql = Regex.Replace(sql, @"\bGetDate\(\)|\bNOW\b(?!\s*\()|\bSYSDATE\b", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            // For example, SELECT TOP 5 a FROM t WHERE x = @id AND y = :id becomes SELECT a FROM t
            // WHERE x = @p0 AND y = @p1 LIMIT 5, with markers id, id. The real providers send the
            // text to the server unchanged.
            return Regex.Replace(sql, @"(?<![\w'])[@:](\w+)", m =>
            {
                markers.Add(m.Groups[1].Value);
                return "@p" + (markers.Count - 1);
            });
        }

        internal static object ToSqlite(object value)
        {
            if (value is Enum)
                return DBNull.Value;
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (value is decimal)
                return (double)(decimal)value;
            if (value is bool)
                return (bool)value ? 1 : 0;
            return value;
        }

        private T Run<T>(Func<SqliteCommand, T> action)
        {
            if (_connection.Inner == null)
                throw new InvalidOperationException("The connection is not open.");
            var markers = new List<string>();
            try
            {
                using (SqliteCommand cmd = _connection.Inner.CreateCommand())
                {
                    cmd.CommandText = Translate(_sql, markers);
                    for (int i = 0; i < markers.Count; i++)
                    {
                        TParameter p = _positional
                            ? (i < ParameterList.Items.Count ? ParameterList.Items[i] : null)
                            : ParameterList.Items.Find(x => x.ParameterName.TrimStart('@', ':') == markers[i]);
                        if (p == null || p.Value == null)
                            throw _connection.Fail("No value given for parameter " + markers[i] + ".");
                        cmd.Parameters.AddWithValue("@p" + i, ToSqlite(p.Value));
                    }
                    return action(cmd);
                }
            }
            catch (SqliteException e)
            {
                throw _connection.Fail(e.Message);
            }
        }

        public int ExecuteNonQuery()
        {
            return Run(cmd => cmd.ExecuteNonQuery());
        }

        public object ExecuteScalar()
        {
            using (StandInReader r = Reader((inner, cn) => new StandInReader(inner, cn)))
                return r.Read() ? r.GetValue(0) : null;
        }

        internal TReader Reader<TReader>(Func<SqliteDataReader, StandInConnection, TReader> make)
        {
            return Run(cmd => make(cmd.ExecuteReader(), _connection));
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Rows with the column types of the schema; Oracle NUMBER columns come back as decimal.</summary>
    public class StandInReader : IDisposable
    {
        private readonly SqliteDataReader _inner;
        private readonly StandInConnection _connection;

        internal StandInReader(SqliteDataReader inner, StandInConnection connection)
        {
            _inner = inner;
            _connection = connection;
        }

        public bool Read()
        {
            try
            {
                return _inner.Read();
            }
            catch (SqliteException e)
            {
                throw _connection.Fail(e.Message);
            }
        }

        public object GetValue(int i)
        {
            object value = _inner.GetValue(i);
            if (value == DBNull.Value)
                return value;
            string type = _inner.GetDataTypeName(i).ToUpperInvariant();
            if (type == "NUMBER")
                return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            if ((type == "DATE" || type.Contains("DATETIME")) && value is string)
                return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
            return value;
        }

        public object this[int i]
        {
            get { return GetValue(i); }
        }

        public object this[string name]
        {
            get
            {
                for (int i = 0; i < _inner.FieldCount; i++)
                    if (string.Equals(_inner.GetName(i), name, StringComparison.OrdinalIgnoreCase))
                        return GetValue(i);
                throw new IndexOutOfRangeException(name);
            }
        }

        public bool IsDBNull(int i) { return GetValue(i) == DBNull.Value; }
        /// <summary>
        /// The typed getters convert with Convert, so a column of another type is accepted and a
        /// NULL read as a string gives an empty string, whereas the real data readers throw.
        /// </summary>
        public short GetInt16(int i) { return Convert.ToInt16(GetValue(i)); }
        public int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }
        public decimal GetDecimal(int i) { return Convert.ToDecimal(GetValue(i)); }
        public double GetDouble(int i) { return Convert.ToDouble(GetValue(i)); }
        public DateTime GetDateTime(int i) { return Convert.ToDateTime(GetValue(i)); }
        public string GetString(int i) { return Convert.ToString(GetValue(i)); }

        public void Close()
        {
            _inner.Close();
        }

        public void Dispose()
        {
            _inner.Dispose();
        }
    }
}
