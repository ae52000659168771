using System;
using System.Data;

namespace NormeLin
{
    /// <summary>
    /// SQL Server type texts for the columns of a loaded table.
    /// </summary>
    public static class DataColumnExtensions
    {
        /// <summary>
        /// The SQL Server type of <paramref name="column"/> (named <paramref name="tablePrefix"/> +
        /// <paramref name="propertyName"/> in the messages), followed by " NOT NULL" when
        /// <paramref name="notNull"/> is set.
        /// </summary>
        public static string GetSQLDataType(string tablePrefix, string propertyName, DataColumn column, bool notNull)
        {
            if (column == null) throw new ArgumentNullException(nameof(column), tablePrefix + propertyName);
            string sqlType;
            Type type = column.DataType;
            if (type == typeof(int)) sqlType = "int";
            else if (type == typeof(long)) sqlType = "bigint";
            else if (type == typeof(short)) sqlType = "smallint";
            else if (type == typeof(byte)) sqlType = "tinyint";
            else if (type == typeof(bool)) sqlType = "bit";
            else if (type == typeof(decimal)) sqlType = "decimal(18, 6)";
            else if (type == typeof(double)) sqlType = "float";
            else if (type == typeof(float)) sqlType = "real";
            else if (type == typeof(DateTime)) sqlType = "datetime";
            else if (type == typeof(Guid)) sqlType = "uniqueidentifier";
            else if (type == typeof(byte[])) sqlType = "varbinary(max)";
            else if (type == typeof(string)) sqlType = column.MaxLength > 0 && column.MaxLength <= 8000 ? "varchar(" + column.MaxLength + ")" : "varchar(max)";
            else throw new NotSupportedException(tablePrefix + propertyName + ": " + type.FullName);
            return notNull ? sqlType + " NOT NULL" : sqlType;
        }
    }
}
