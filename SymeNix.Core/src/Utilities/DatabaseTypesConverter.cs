/*
 * Maps database column type names to ADO.NET parameter types (SqlDbType for SQL Server, OracleType
 * for Oracle) and to CLR types. Unrecognised names raise no error and fall back to VarChar for
 * parameters and to object for CLR types. The public CLR lookup calls the private switch, then
 * wraps value types in Nullable when asked.
 */
using System.Data;
using System.Data.OracleClient;
using System.Data.Odbc;
using System.Linq;

namespace SymeNix.Core.Utilities
{
    /// <summary>
    /// Set of static methods that convert the SQL Server type names 
    /// returned by DatabaseConnector into corresponding .NET types 
    /// and ADO.NET SqlDbType enumeration values.
    /// </summary>
    public static class DatabaseTypesConverter
    {
        #region Type Name Mappers

        /// <summary>
        /// Converts the database type string usually obtained from a DataRow object during a call to the InformationSchemaGetColumns method of DatabaseConnector, into the
        /// value belonging to the ADO.NET SqlDbType enumeration.
        /// </summary>
        /// <param name="databaseType">The database type string to convert to an SqlDbType enumeration value.</param>
        /// <returns>The corresponding SqlDbType value for the specified database type string.</returns>
        public static SqlDbType GetSqlDbTypeFromDbString(string databaseType)
        {
            // Matching is exact and case-sensitive, so names must be lowercase as SQL Server
            // reports them; null or "INT" falls to the VarChar default.
            switch (databaseType)
            {
                case "bigint": return SqlDbType.BigInt;
                // binary is sent as VarBinary while image maps to Binary, and numeric shares
                // Decimal with decimal.
                case "binary": return SqlDbType.VarBinary;
                case "bit": return SqlDbType.Bit;
                case "char": return SqlDbType.Char;
                case "date": return SqlDbType.Date;
                case "datetime": return SqlDbType.DateTime;
                case "datetime2": return SqlDbType.DateTime2;
                case "datetimeoffset": return SqlDbType.DateTimeOffset;
                case "decimal": return SqlDbType.Decimal;
                case "float": return SqlDbType.Float;
                case "image": return SqlDbType.Binary;
                case "int": return SqlDbType.Int;
                case "money": return SqlDbType.Money;
                case "nchar": return SqlDbType.NChar;
                case "ntext": return SqlDbType.NText;
                case "numeric": return SqlDbType.Decimal;
                case "nvarchar": return SqlDbType.NVarChar;
                case "real": return SqlDbType.Real;
                // rowversion and timestamp both map to Timestamp, and smalldatetime is widened to
                // DateTime.
                case "rowversion": return SqlDbType.Timestamp;
                case "smalldatetime": return SqlDbType.DateTime;
                case "smallint": return SqlDbType.SmallInt;
                case "smallmoney": return SqlDbType.SmallMoney;
                case "sql_variant": return SqlDbType.Variant;
                case "text": return SqlDbType.Text;
                case "time": return SqlDbType.Time;
                case "timestamp": return SqlDbType.Timestamp;
                case "tinyint": return SqlDbType.TinyInt;
                case "uniqueidentifier": return SqlDbType.UniqueIdentifier;
                case "varbinary": return SqlDbType.VarBinary;
                case "varchar": return SqlDbType.VarChar;
                case "xml": return SqlDbType.Xml;
                // Unmatched names become VarChar, so a parameter of an unlisted type is sent as a
                // string.
                default: return SqlDbType.VarChar;
            }
        }

        public static OracleType GetOracleDbTypeDbString(string databaseType)
        {
            // Null is handled before ToUpper, which would otherwise throw. Other input is
            // uppercased and trimmed, so " varchar2 " matches VARCHAR2.
            if (databaseType == null)
            {
                return OracleType.VarChar;
            }

            switch (databaseType.ToUpper().Trim())
            {
                // INT maps to Int32, but INTEGER, UNSIGNED INTEGER and BIT all map to Number.
                case "INT": return OracleType.Int32;
                case "BFILE": return OracleType.BFile;
                case "BLOB": return OracleType.Blob;
                case "CHAR": return OracleType.Char;
                case "CLOB": return OracleType.Clob;
                // DATE, DATETIME and SMALLDATETIME share one DateTime result through stacked case
                // labels.
                case "DATE":
                case "DATETIME":
                case "SMALLDATETIME": return OracleType.DateTime;
                case "FLOAT": return OracleType.Float;
                case "INTEGER": return OracleType.Number;
                case "INTERVAL YEAR TO MONTH": return OracleType.IntervalYearToMonth;
                case "INTERVAL DAY TO SECOND": return OracleType.IntervalDayToSecond;
                case "LONG": return OracleType.LongVarChar;
                case "LONG RAW": return OracleType.LongRaw;
                case "NCHAR": return OracleType.NChar;
                case "NCLOB": return OracleType.NClob;
                case "NUMBER": return OracleType.Number;
                case "NVARCHAR2": return OracleType.NVarChar;
                case "RAW": return OracleType.Raw;
                case "REF CURSOR": return OracleType.Cursor;
                case "ROWID": return OracleType.RowId;
                case "TIMESTAMP": return OracleType.Timestamp;
                case "TIMESTAMP WITH LOCAL TIME ZONE": return OracleType.TimestampLocal;
                case "TIMESTAMP WITH TIME ZONE": return OracleType.TimestampWithTZ;
                case "UNSIGNED INTEGER": return OracleType.Number;
                case "VARCHAR2": return OracleType.VarChar;
                case "BIT": return OracleType.Number;
                default: return OracleType.VarChar;
            }
        }

        public static System.Type GetClrTypeFromDbString(string databaseType, bool nullable)
        {
            System.Type clrType = GetClrTypeFromDbString(databaseType);

            // Reference types such as string or byte[], and types that are already Nullable, are
            // returned unchanged. Only a plain value type is wrapped, so ("int", true) gives int?
            // while ("varchar", true) stays string.
            bool isAlreadyNullable = !clrType.IsValueType || (System.Nullable.GetUnderlyingType(clrType) != null);
            if (nullable && !isAlreadyNullable)
            {
                // MakeGenericType builds Nullable<T> at runtime from the looked-up type, giving
                // Nullable<DateTime> for "datetime".
                return typeof(System.Nullable<>).MakeGenericType(new System.Type[] { clrType });
            }

            return clrType;
        }

        private static System.Type GetClrTypeFromDbString(string databaseType)
        {
            // One switch holds SQL Server names in lowercase and Oracle names in uppercase,
            // compared without case folding, so "Date" matches neither and yields object.
            switch (databaseType)
            {
                case "bigint": return typeof(long);
                case "binary": return typeof(byte[]);
                case "bit": return typeof(bool);
                case "char": return typeof(string);
                // An empty string maps to char[], while null matches no case and falls to object.
                case "": return typeof(char[]);
                case "date": return typeof(System.DateTime);
                case "datetime": return typeof(System.DateTime);
                case "datetime2": return typeof(System.DateTime);
                case "datetimeoffset": return typeof(System.DateTimeOffset);
                case "decimal": return typeof(decimal);
                // SQL float becomes double, but Oracle FLOAT becomes decimal.
                case "float": return typeof(double);
                case "image": return typeof(byte[]);
                case "int": return typeof(int);
                case "money": return typeof(decimal);
                case "nchar": return typeof(string);
                case "ntext": return typeof(string);
                case "numeric": return typeof(decimal);
                case "nvarchar": return typeof(string);
                case "real": return typeof(float);
                case "rowversion": return typeof(byte[]);
                case "smalldatetime": return typeof(System.DateTime);
                case "smallint": return typeof(short);
                case "smallmoney": return typeof(decimal);
                // sql_variant can hold any type, so it maps to object, as unknown names do.
                case "sql_variant": return typeof(object);
                case "text": return typeof(string);
                case "time": return typeof(System.TimeSpan);
                // timestamp and rowversion are byte arrays here, matching their Timestamp
                // parameter type.
                case "timestamp": return typeof(byte[]);
                case "tinyint": return typeof(byte);
                case "uniqueidentifier": return typeof(System.Guid);
                case "varbinary": return typeof(byte[]);
                case "varchar": return typeof(string);
                case "xml": return typeof(string);
                // Oracle names start here. Unlike the OracleType lookup, there are no INT,
                // DATETIME, SMALLDATETIME, BIT or REF CURSOR cases, so those give object.
                case "BFILE": return typeof(byte[]);
                case "BLOB": return typeof(byte[]);
                case "CHAR": return typeof(string);
                case "CLOB": return typeof(string);
                case "DATE": return typeof(System.DateTime);
                case "FLOAT": return typeof(decimal);
                case "INTEGER": return typeof(int);
                case "INTERVAL YEAR TO MONTH": return typeof(int);
                // INTERVAL DAY TO SECOND maps to TimeSpan, as SQL time does.
                case "INTERVAL DAY TO SECOND": return typeof(System.TimeSpan);
                case "LONG": return typeof(string);
                case "LONG RAW": return typeof(byte[]);
                case "NCHAR": return typeof(string);
                case "NCLOB": return typeof(string);
                // NUMBER maps to int whatever its precision, and INTERVAL YEAR TO MONTH maps to
                // int as well.
                case "NUMBER": return typeof(int);
                case "NVARCHAR2": return typeof(string);
                case "RAW": return typeof(byte[]);
                case "ROWID": return typeof(string);
                case "TIMESTAMP": return typeof(System.DateTime);
                case "TIMESTAMP WITH LOCAL TIME ZONE": return typeof(System.DateTime);
                case "TIMESTAMP WITH TIME ZONE": return typeof(System.DateTime);
                // UNSIGNED INTEGER is the only entry mapping to an unsigned type.
                case "UNSIGNED INTEGER": return typeof(System.UInt32);
                case "VARCHAR2": return typeof(string);
                // object is a reference type, so the public overload never wraps this fallback in
                // Nullable.
                default: return typeof(object);
            }
        }
        #endregion
    }
}
