using NormeLin.Plm.MetaData;
using ValvoNia.Base.Support;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// Typed reads of a metadata row's column by name, as the OdP mapper's MSPS and MSRO filters call them
    /// (another version's row members, in no part).
    /// </summary>
    internal static class MetaDataRowExtensions
    {
        internal static string GetString(this MetaData_Row row, string column)
        {
            return row[column]?.ToString();
        }

        internal static int GetInt(this MetaData_Row row, string column)
        {
            return row[column].ToInt32(0);
        }
    }
}
