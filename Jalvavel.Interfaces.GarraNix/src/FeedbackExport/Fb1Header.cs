/*
 * Defines the single column-name line that Export writes as the first row when ExportHeader is
 * set.
 */
using System.Collections.Generic;

namespace Jalvavel.Interfaces.GarraNix.FeedbackExport
{
    /// <summary>
    /// Fb1对应的导出头信息
    /// </summary>
    class Fb1Header : Header
    {
        /// <summary>
        /// Thirteen names in output order. Run writes thirteen cells per record, so adding or
        /// removing a name shifts the header against the data.
        /// </summary>
        private readonly List<string> FIELDS_NAMES = new List<string>
           {
               "Trans Code",
               "Weigher ID",
               "Int. Batch",
               "Ext. Batch",
               "Start Batch",
               "Order",
               "Weigh Date",
               "Weigh Time",
               "End Date",
               "End Time",
               "Nominal Quantity",
               "Actual Quantity",
               "Operator"
           };

        public Fb1Header()
        {
            headerLines.Add(new HeaderLine());
            for (int index = 0; index < FIELDS_NAMES.Count; index++)
            {
                headerLines[0].Items.Add(FIELDS_NAMES[index]);
            }
        }
    }
}
