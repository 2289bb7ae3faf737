/*
 * Stand-in for OLE DB (System.Data.OleDb) with the Jet (Access) and OraOLEDB (Oracle) providers,
 * as ScaricoDatiFenvoLin's ScaricoDatiDbMDB and ScaricoDatiDbORA use them: Jet's "Data Source=PATH" opens the
 * SQLite file PATH; Oracle's "Data Source=NAME" opens NAME.db in $SYMENIX_DB_DIR (else the current
 * folder), through SqliteStandIn.cs. Parameters bind by position, as in OLE DB. Compiled into ScaricoDatiFenvoLin
 * only on systems other than Windows.
 */
using System.Data.Common;
using SqliteStandIn;

namespace System.Data.OleDb
{
    public class OleDbException : DbException
    {
        internal OleDbException(string message) : base(message) { }
    }

    public class OleDbParameter : StandInParameter { }

    public class OleDbParameterCollection : StandInParameterCollection<OleDbParameter>
    {
        public OleDbParameter Add(string parameterName, OleDbType oleDbType)
        {
            return AddNew(parameterName, null);
        }

        public OleDbParameter Add(string parameterName, OleDbType oleDbType, int size)
        {
            return AddNew(parameterName, null);
        }

        public OleDbParameter Add(string parameterName, object value)
        {
            return AddNew(parameterName, value);
        }
    }

    public class OleDbConnection : StandInConnection
    {
        public OleDbConnection(string connectionString) : base(connectionString) { }

        internal override Exception Fail(string message)
        {
            return new OleDbException(message);
        }

        protected override string DatabasePath(DbConnectionStringBuilder settings)
        {
            string source = Setting(settings, "Data Source");
            return Setting(settings, "Provider").StartsWith("Microsoft.Jet", StringComparison.OrdinalIgnoreCase)
                ? source
                : InDatabaseFolder(source);
        }
    }

    public class OleDbDataReader : StandInReader
    {
        internal OleDbDataReader(Mono.Data.Sqlite.SqliteDataReader inner, StandInConnection connection) : base(inner, connection) { }
    }

    public class OleDbCommand : StandInCommand<OleDbParameter>
    {
        private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();

        public OleDbCommand(string cmdText, OleDbConnection connection) : base(cmdText, connection, true) { }

        public OleDbParameterCollection Parameters
        {
            get { return _parameters; }
        }

        protected override StandInParameterCollection<OleDbParameter> ParameterList
        {
            get { return _parameters; }
        }

        public OleDbDataReader ExecuteReader()
        {
            return Reader((inner, cn) => new OleDbDataReader(inner, cn));
        }
    }
}
