// Stand-in for Oracle.DataAccess.Client.OracleParameter and OracleDbType: the parameter hands on
// to an Npgsql parameter, which the stand-in OracleCommand adds to its PostgreSQL command.
using System.Data;
using System.Data.Common;
using Npgsql;
using NpgsqlTypes;

namespace Oracle.DataAccess.Client
{
    public enum OracleDbType
    {
        BFile = 101, Blob, Byte, Char, Clob, Date, Decimal, Double, Long, LongRaw, Int16, Int32, Int64,
        IntervalDS, IntervalYM, NClob, NChar, NVarchar2 = 119, Raw, RefCursor, Single, TimeStamp,
        TimeStampLTZ, TimeStampTZ, Varchar2, XmlType, Array, Object, Ref, BinaryDouble = 132, BinaryFloat
    }

    public sealed class OracleParameter : DbParameter
    {
        internal readonly NpgsqlParameter Inner = new NpgsqlParameter();
        private OracleDbType oracleDbType = OracleDbType.Varchar2;

        // The PostgreSQL type for each Oracle type, in the enum's order from BFile (0 = left to Npgsql).
        private static readonly NpgsqlDbType[] PgTypes =
        {
            NpgsqlDbType.Bytea, NpgsqlDbType.Bytea, NpgsqlDbType.Smallint, NpgsqlDbType.Char, NpgsqlDbType.Text,
            NpgsqlDbType.Timestamp, NpgsqlDbType.Numeric, NpgsqlDbType.Double, NpgsqlDbType.Text, NpgsqlDbType.Bytea,
            NpgsqlDbType.Smallint, NpgsqlDbType.Integer, NpgsqlDbType.Bigint, NpgsqlDbType.Interval, NpgsqlDbType.Interval,
            NpgsqlDbType.Text, NpgsqlDbType.Char, 0, NpgsqlDbType.Varchar, NpgsqlDbType.Bytea, NpgsqlDbType.Refcursor,
            NpgsqlDbType.Real, NpgsqlDbType.Timestamp, NpgsqlDbType.TimestampTz, NpgsqlDbType.TimestampTz,
            NpgsqlDbType.Varchar, NpgsqlDbType.Xml, 0, 0, 0, 0, NpgsqlDbType.Double, NpgsqlDbType.Real
        };

        public OracleDbType OracleDbType
        {
            get { return oracleDbType; }
            set
            {
                oracleDbType = value;
                NpgsqlDbType pg = PgTypes[value - OracleDbType.BFile];
                if (pg != 0) Inner.NpgsqlDbType = pg;
            }
        }

        public override DbType DbType { get { return Inner.DbType; } set { Inner.DbType = value; } }
        public override ParameterDirection Direction { get { return Inner.Direction; } set { Inner.Direction = value; } }
        public override bool IsNullable { get { return Inner.IsNullable; } set { Inner.IsNullable = value; } }
        public override string ParameterName { get { return Inner.ParameterName; } set { Inner.ParameterName = value; } }
        public override int Size { get { return Inner.Size; } set { Inner.Size = value; } }
        public override string SourceColumn { get { return Inner.SourceColumn; } set { Inner.SourceColumn = value; } }
        public override bool SourceColumnNullMapping { get { return Inner.SourceColumnNullMapping; } set { Inner.SourceColumnNullMapping = value; } }
        public override object Value { get { return Inner.Value; } set { Inner.Value = value; } }
        public override void ResetDbType() { Inner.ResetDbType(); }
    }
}
