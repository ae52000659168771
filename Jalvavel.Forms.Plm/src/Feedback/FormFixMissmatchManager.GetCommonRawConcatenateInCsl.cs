/*
 * Gathers the distinct positive BAR_ID values of a consolidated feedback table into a set, and
 * supplies a row predicate that keeps raw feedback rows whose nest value, as text, equals
 * unmatchedValue.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Feedback;
using Jalvavel.Forms.Plm.Nesting;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Feedback
{
    public partial class FormFixMissmatchManager : FormStandardManager<FormFixMissmatch>
    {
        private static HashSet<int> GetCommonRawConcatenateInCsl(FeedbackFbkCsl_Table dtFbkCsl)
        {
            HashSet<int> setBarIds = new HashSet<int>();
            foreach (var row in dtFbkCsl)
            {
                if (row is null) continue;
                int id = row.BAR_ID.ToInt32(0);
                // An id of zero or less is skipped, so a row whose conversion yields the 0 default
                // never enters the set.
                if (id <= 0) continue;
                // HashSet.Add ignores repeats, so a bar found in several rows is stored once.
                setBarIds.Add(id);
            }

            return setBarIds;
        }
        private bool FilterByNest(FeedbackFbkRaw_Row r)
        {
            // Compares by text, so the nest value must format exactly as unmatchedValue holds it.
            return r.FFR_NEST.ToString() == this.unmatchedValue;
        }
    }
}
