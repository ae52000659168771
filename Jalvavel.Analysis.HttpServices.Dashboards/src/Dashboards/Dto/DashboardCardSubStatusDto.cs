/*
 * Defines the sub-statuses a dashboard card can carry. Each has a fixed integer from 0 to 25 and a
 * readable label in a DescriptionAttribute, which code can read through reflection to show text
 * instead of the member name.
 */
using System.ComponentModel;

namespace Jalvavel.Analysis.HttpServices.Dashboards.Dto
{
    public enum DashboardCardSubStatusDto
    {
        /// <summary>
        /// Zero is the enum's default, so an unset value reads as Unknown rather than as a real
        /// status.
        /// </summary>
        [Description("Unknown")]
        Unknown=0,
        [Description("Creation")]
        Creation = 1,
        [Description("Evaluation")]
        Evaluation = 2,
        [Description("Aborted")]
        Aborted = 3,
        [Description("Purchase")]
        Purchase = 4,
        [Description("To Produce")]
        ToProduce = 5,
        [Description("Production")]
        Production = 6,
        [Description("Finished")]
        Finished = 7,
        [Description("Archived")]
        Archived = 8,
        [Description("Not Managed")]
        NotManaged = 9,
        [Description("Merge")]
        Merge = 10,
        [Description("Not PLM Feedback")]
        NotPlmFeedback = 11,
        [Description("Pending")]
        Pending = 12,
        [Description("Checked")]
        Checked = 13,
        [Description("Sent")]
        Sent = 14,
        [Description("Delivered")]
        Delivered = 15,
        [Description("Invalid")]
        Invalid = 16,
        [Description("To Check")]
        ToCheck = 17,
        /// <summary>
        /// The error members 18 to 20, 22 and 23 are spread among other statuses rather than kept
        /// in one block, so code that groups errors must list each value.
        /// </summary>
        [Description("Error On Size")]
        ErrorOnSize = 18,
        [Description("Error On Weight")]
        ErrorOnWeight = 19,
        [Description("Error On Quantity")]
        ErrorOnQty = 20,
        [Description("Prepared")]
        Prepared = 21,
        [Description("Error On Compatibility")]
        ErrorOnCompatibility = 22,
        [Description("Error On Project Weight")]
        ErrorOnProjectWeight = 23,
        [Description("Validated")]
        Validated = 24,
        [Description("Cleared")]
        Cleared = 25
    }
}
