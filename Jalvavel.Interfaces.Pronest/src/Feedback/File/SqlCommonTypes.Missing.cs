// Written from its caller (Raw: the column types of its CREATE command and their .NET types); no piece holds it.
// SQL Server type names (CustomConnection is a ConnectionMsSql), chosen.
namespace Jalvavel.Interfaces.Pronest.Feedback.File
{
    internal static class SqlCommonTypes
    {
        public const string Text = "NVARCHAR(255)";
        public const string Date = "DATETIME";
        public const string Integer = "INT";
        public const string Decimal = "FLOAT";
        /// <summary>Any other character type (NVARCHAR(n)) reads as a string.</summary>
        public const string VarCharPrefix = "NVARCHAR";
    }
}
