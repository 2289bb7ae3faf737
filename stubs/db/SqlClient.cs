/*
 * Stand-in for SQL Server's client (System.Data.SqlClient), as ScaricoDatiFenvoLin's ScaricoDatiDbSql uses it:
 * "database=NAME" opens NAME.db in $SYMENIX_DB_DIR (else the current folder) through
 * SqliteStandIn.cs. Compiled into ScaricoDatiFenvoLin only on systems other than Windows.
 */
using System.Data;
using System.Data.Common;
using SqliteStandIn;

namespace System.Data.SqlClient
{
    public class SqlException : DbException
    {
        internal SqlException(string message) : base(message) { }
    }

    public class SqlParameter : StandInParameter { }

    public class SqlParameterCollection : StandInParameterCollection<SqlParameter>
    {
        /// <summary>
        /// The SqlDbType is ignored and the parameter gets no type, unlike SqlClient, which sets it
        /// on the new parameter.
        /// </summary>
        public SqlParameter Add(string parameterName, SqlDbType sqlDbType)
        {
            return AddNew(parameterName, null);
        }

        public SqlParameter Add(string parameterName, SqlDbType sqlDbType, int size)
        {
            return AddNew(parameterName, null);
        }
    }

    public class SqlConnection : StandInConnection
    {
        public SqlConnection(string connectionString) : base(connectionString) { }

        internal override Exception Fail(string message)
        {
            return new SqlException(message);
        }

        /// <summary>
        /// Only the database keyword is read, while SqlClient also accepts Initial Catalog.
        /// </summary>
        protected override string DatabasePath(DbConnectionStringBuilder settings)
        {
            return InDatabaseFolder(Setting(settings, "database"));
        }
    }

    public class SqlDataReader : StandInReader
    {
        internal SqlDataReader(Mono.Data.Sqlite.SqliteDataReader inner, StandInConnection connection) : base(inner, connection) { }
    }

    public class SqlCommand : StandInCommand<SqlParameter>
    {
        private readonly SqlParameterCollection _parameters = new SqlParameterCollection();

        public SqlCommand(string cmdText, SqlConnection connection) : base(cmdText, connection, false) { }

        public SqlParameterCollection Parameters
        {
            get { return _parameters; }
        }

        protected override StandInParameterCollection<SqlParameter> ParameterList
        {
            get { return _parameters; }
        }

        public SqlDataReader ExecuteReader()
        {
            return Reader((inner, cn) => new SqlDataReader(inner, cn));
        }
    }
}
