// Written from its callers (the feedback file reader FeedbackFile.Build and Raw.CheckDataBase); no piece holds it.
namespace Jalvavel.Interfaces.Pronest.Feedback
{
    internal static class Constants
    {
        internal static class Formatting
        {
            /// <summary>Separates the "name type" fields of the CREATE command.</summary>
            public const string Comma = ",";
            /// <summary>Separates a field's name from its type.</summary>
            public const string Space = " ";
        }

        internal static class Databases
        {
            /// <summary>A line starting with it is a header row, not data (FeedbackFile.Build's own comment).</summary>
            public const string RowHeaderSignature = "//";
            /// <summary>The data row is quoted.</summary>
            public const string QuoteChar = "\"";
            /// <summary>The data row names a nest program ending in .pnc.</summary>
            public const string PronestNcExtension = ".pnc";
        }

        internal static class SQL
        {
            /// <summary>
            /// Creates the table when it is absent, on SQL Server (CustomConnection is a ConnectionMsSql): {0} the table name
            /// looked up, {1} the table name created, {2} the "name type" field list (chosen text; Raw.CheckDataBase passes
            /// its table name twice).
            /// </summary>
            public const string CreatePronestTableIfAbsentCommand = "IF OBJECT_ID(N'{0}', N'U') IS NULL CREATE TABLE [{1}] ({2})";
        }
    }
}
