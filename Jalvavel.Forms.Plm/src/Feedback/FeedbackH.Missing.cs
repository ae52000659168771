// FeedbackH: the column names of another version's feedback bar row that the nesting-fix dialog (FormFixNestingManager) reads
// the bar's item by; in no part, written from its callers. Nothing shows its names, so each read throws.
using System;

namespace Jalvavel.Forms.Plm.Feedback
{
    internal static class FeedbackH
    {
        internal static string Item => throw new NotImplementedException("FeedbackH.Item: the column of another version, in no part");
    }
}
