using System.Collections.Generic;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    /// <summary>
    /// The entered storage and heat-number check of a bar that the workshop assistant's feedback screen (085) reads
    /// and sets, the stock entries its tracking lookup offered, and the plate test of its bar-lengths question.
    /// </summary>
    public partial class View_Feedback_Man_Row
    {
        /// <summary>
        /// The entered storage's id (the pair of INPUT_LOC_ID, as INPUT_STR_ID_RMT is of INPUT_LOC_ID_RMT): the
        /// screen clears the location when it changes and sets it from a chosen location's storage.
        /// </summary>
        public object INPUT_STR_ID
        {
            get { return this["INPUT_STR_ID"]; }
            set { this["INPUT_STR_ID"] = value; }
        }

        /// <summary>
        /// The heat number entered to check the bar's cast against (beside INPUT_CST), which a scanned cast number or
        /// stock movement fills where the company has a stock-info interface.
        /// </summary>
        public object INPUT_CST_CHK
        {
            get { return this["INPUT_CST_CHK"]; }
            set { this["INPUT_CST_CHK"] = value; }
        }

        /// <summary>
        /// The stock entries that the tracking lookup offered for this row, under the labels it showed them with, so
        /// that a label picked in the lookup can be resolved back to its entry.
        /// </summary>
        public Dictionary<string, Jalvavel.Processes.Api.Model.StockInfo> StockInfoWithIds { get; private set; }

        public void SetStockInfoWithIds(Dictionary<string, Jalvavel.Processes.Api.Model.StockInfo> stockInfoWithIds)
        {
            StockInfoWithIds = stockInfoWithIds;
        }

        /// <summary>
        /// True for a bar of a plate nesting: such a bar has a width, as the heat-number question reads it.
        /// </summary>
        public bool IsPlateNesting()
        {
            return NESTING_BAR_WDT.ToDouble(0) > 0;
        }
    }
}
