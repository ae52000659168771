using System;

namespace Jalvavel.Solrozo.Base.Helpers
{
    public static partial class SolrozoHelper
    {
        /// <summary>
        /// The column of a nesting bar row that holds the bar's internal id (082's TimeCalculationProcess reads the multiple
        /// nestings' stored times by it). Nothing shows the column's name: it throws.
        /// </summary>
        public static string BarIntIdColumnName => throw new NotSupportedException("SolrozoHelper.BarIntIdColumnName: its value did not come with the commit");
    }
}
