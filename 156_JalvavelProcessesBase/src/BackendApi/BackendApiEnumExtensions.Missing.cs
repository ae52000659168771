using System;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The enum-to-query-text conversion that the generated clients call (StockManagementApiClient: stockArticleExpandMode?.ConvertToString());
    // no part holds it and nothing shows its body.
    public static class BackendApiEnumExtensions
    {
        public static string ConvertToString(this Enum value)
        {
            throw new NotSupportedException("BackendApiEnumExtensions.ConvertToString: its body did not come with the commit");
        }
    }
}
