using System;

namespace CoreFrameworkLibrary.DB
{
    /// <summary>
    /// Enumeration gives the list of databases currently supported by CoreFramework
    /// </summary>
    public enum RDBMSType
    { 
        /// <summary>
        /// Microsoft SQL Server. Please note that backward compatibility with SQL Server 2000 is not supported.
        /// </summary>
        MSSQL,
        /// <summary>
        /// Oracle. The implementation has been tested with Oracle 10g. There is no guarantee if it will work with Oracle 9i
        /// </summary>
        Oracle,
        /// <summary>
        /// MySQL. These routines could not be tested for compabilities with MySQL as required drivers were not available on the test machine. The system was built with a hope that the 
        /// MySQL data access layer will be implemented sometime in the future.
        /// </summary>
        MySQL
    }

    /// <summary>
    /// CommonDbType contains enumeration for various types of database fields that 
    /// are commonly used in the projects.
    /// 
    /// Please note that there are separate enumerations for Oracle and TSQL. This is
    /// to make it compatible with various other versions of the framework.
    /// 
    /// While enumerating TSQL fields, please take care that decimal and numeric fields are 
    /// not grouped with float, real and other floating point fields.
    /// 
    /// While enumerating ORACLE fields please take care that BFile, Blob, ByteRow are grouped at 
    /// the beginning. If you plan to use Double and Single then ordering is important.
    /// </summary>
    public enum CommonDbType
    {
        // TSQL Types

        /// <summary>
        /// BigInt
        /// </summary>
        sqlBigInt,
        /// <summary>
        /// Binary
        /// </summary>
        sqlBinary,
        /// <summary>
        /// Bit
        /// </summary>
        sqlBit,
        /// <summary>
        /// Character
        /// </summary>
        sqlChar,
        /// <summary>
        /// DateTime
        /// </summary>
        sqlDateTime,
        /// <summary>
        /// Decimal or Numeric
        /// </summary>
        sqlDecimal,
        /// <summary>
        /// Float
        /// </summary>
        sqlFloat,
        /// <summary>
        /// Image
        /// </summary>
        sqlImage,
        /// <summary>
        /// Int
        /// </summary>
        sqlInt,
        /// <summary>
        /// Money
        /// </summary>
        sqlMoney,
        /// <summary>
        /// NamedChar
        /// </summary>
        sqlNChar,
        /// <summary>
        /// NamedText
        /// </summary>
        sqlNText,
        /// <summary>
        /// NamedVarChar
        /// </summary>
        sqlNVarChar,
        /// <summary>
        /// Real
        /// </summary>
        sqlReal,
        /// <summary>
        /// Unique Identifier
        /// </summary>
        sqlUniqueIdentifier,
        /// <summary>
        /// Small DateTime
        /// </summary>
        sqlSmallDateTime,
        /// <summary>
        /// SmallInt
        /// </summary>
        sqlSmallInt,
        /// <summary>
        /// Small Money
        /// </summary>
        sqlSmallMoney,
        /// <summary>
        /// Text
        /// </summary>
        sqlText,
        /// <summary>
        /// Timestamp
        /// </summary>
        sqlTimestamp,
        /// <summary>
        /// TinyInt
        /// </summary>
        sqlTinyInt,
        /// <summary>
        /// Varbinary
        /// </summary>
        sqlVarBinary,
        /// <summary>
        /// VarChar
        /// </summary>
        sqlVarChar,
        /// <summary>
        /// Variant
        /// </summary>
        sqlVariant,
        /// <summary>
        /// Xml
        /// </summary>
        sqlXml = 25,
        /// <summary>
        /// User Defined Type
        /// </summary>
        sqlUdt = 29,
        /// <summary>
        /// Structured
        /// </summary>
        sqlStructured,
        /// <summary>
        /// Date
        /// </summary>
        sqlDate,
        /// <summary>
        /// Time
        /// </summary>
        sqlTime,
        /// <summary>
        /// Date Time 2
        /// </summary>
        sqlDateTime2,
        /// <summary>
        /// Date Time Offset
        /// </summary>
        sqlDateTimeOffset,

        // -----------------

        //The following is the list of OracleTypes.*

        /// <summary>
        /// BFile
        /// </summary>
        BFile = 101,
        /// <summary>
        /// Blob
        /// </summary>
        Blob,
        /// <summary>
        /// Byte
        /// </summary>
        Byte,
        /// <summary>
        /// Character
        /// </summary>
        Char,
        /// <summary>
        /// Clob
        /// </summary>
        Clob,
        /// <summary>
        /// Date
        /// </summary>
        Date,
        /// <summary>
        /// Decimal
        /// </summary>
        Decimal,
        /// <summary>
        /// Double precison, 64 bit high precison floating point
        /// </summary>
        Double,
        /// <summary>
        /// Oracle Long format
        /// </summary>
        Long,
        /// <summary>
        /// Long Raw
        /// </summary>
        LongRaw,
        /// <summary>
        /// Signed 16 bit Integer
        /// </summary>
        Int16,
        /// <summary>
        /// Signed 32 bit Integer
        /// </summary>
        Int32,
        /// <summary>
        /// Signed 64 bit Integer
        /// </summary>
        Int64,
        /// <summary>
        /// IntervalDS
        /// </summary>
        IntervalDS,
        /// <summary>
        /// IntervalYM
        /// </summary>
        IntervalYM,
        /// <summary>
        /// NClob
        /// </summary>
        NClob,
        /// <summary>
        /// NChar
        /// </summary>
        NChar,
        /// <summary>
        /// NVarchar2
        /// </summary>
        NVarchar2 = 119,
        /// <summary>
        /// Raw
        /// </summary>
        Raw,
        /// <summary>
        /// RefCursor
        /// </summary>
        RefCursor,
        /// <summary>
        /// 32 bit high precison floating point.
        /// </summary>
        Single,
        /// <summary>
        /// Timestamp without time-zone support
        /// </summary>
        TimeStamp,
        /// <summary>
        /// Timestamp
        /// </summary>
        TimeStampLTZ,
        /// <summary>
        /// Timestamp with time-zone support.
        /// </summary>
        TimeStampTZ,
        /// <summary>
        /// Varchar2
        /// </summary>
        Varchar2,
        /// <summary>
        /// Xml
        /// </summary>
        XmlType,
        //Added in version 9.2
        /// <summary>
        /// Array
        /// </summary>
        Array,
        /// <summary>
        /// Object
        /// </summary>
        Object,
        /// <summary>
        /// Ref
        /// </summary>
        Ref,
        //Added in version 10.1.0.3
        /// <summary>
        /// 64 Bit high precision floating point
        /// </summary>
        BinaryDouble = 132,
        /// <summary>
        /// 32 Bit high precision floating point
        /// </summary>
        BinaryFloat
    }
}
