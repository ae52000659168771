using ElnoRa;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Plm.Feedback.ConsistenceAndShaping
{
    static partial class ShapingManager
    {
        // The identifier that marks parts whose dates do not fit; nothing shows its value (chosen, after GroupingManager.AllOnesGuid).
        internal static Guid DateError = new Guid("00000000000000000000000000000002");

        internal static void GroupRawRecors()
        {
            var qrowarr = NormeLin.Plm.Feedback.FeedbackFbkRaw.FeedbackFbkRaw_Factory.GetRawBarsAndPart4Grouping();
            // Builds the bar and part tree from the raw rows; the bars list is not used further
            // here.
            GroupingManager.BuildBarPartTree(qrowarr, false, out var bars, out var parts);
            // Marks every grouped raw part with the AllOnes identifier, which Finish and
            // PartDateTimeFits treat like an unassigned Guid.
            foreach (var p in parts) p.Guid = GroupingManager.AllOnesGuid;

            // One save covers the whole row array, including the Guid values just set on the
            // parts.
            qrowarr.FactorySave();
        }

        internal static void IgnoreConsolid()
        {
            NormeLin.Plm.Feedback.FeedbackFbkRaw.FeedbackFbkRaw_Factory.UpdateToIgnoreConsolid();
        }

        internal static void GroupConsolidatedRecors(int limit = -1)
        {
            try
            {

                // A limit of -1 is passed through unchanged to the factory query.
                var qrowarr = FeedbackFbkCsl_Factory.GetWithoutGuid(limit);
                
                GroupingManager.BuildBarPartTree(qrowarr, true, out var bars, out var parts);

                // Stamps every part with DateError, before the removal step resets some of them
                // to empty.
                foreach (var p in parts) p.Guid = DateError;

                // Runs after the stamping above, so the parts it resets to empty keep that value.
                // The dropped bar and its parts are left out of the save.
                RemoveLastBarAndPartsThatAreTooFar(bars, parts);

                qrowarr.FactorySave();
            }
            catch (Exception)
            {
                throw;
            }
        }

        //Remove the last bar and all its parts
        static void RemoveLastBarAndPartsThatAreTooFar(List<QBar> bars, List<QPart> parts)
        {
            // With no bars there is nothing to drop, and Last() would throw on an empty list.
            if (bars.Count < 1) return;

            QBar qbar = bars.Last();
            // The last bar is taken to be the newest one, which may still be open, so it is kept
            // out of the save and picked up again on a later run.
            qbar.BarRecord.SkipSaving = true;
            bars.Remove(qbar);
            //Find out the dates for the bar we want to throw away
            int dat = GroupingManager.GetFbkProp(qbar.BarRecord, "FFR_GFH_DAT").ToInt32();
            int tim = GroupingManager.GetFbkProp(qbar.BarRecord, "FFR_GFH_TIM").ToInt32();

            foreach (var p in qbar.BarParts) p.PartRecord.SkipSaving = true;
            //Throw away the parts that we don't want for this bar
            Func<QPart, bool> greaterOrEquals = p => GroupingManager.GetFbkProp(p.PartRecord, "FFCS_PSO_DAT").ToInt32() < dat ||
                                                    GroupingManager.GetFbkProp(p.PartRecord, "FFCS_PSO_DAT").ToInt32() == dat &&
                                                    GroupingManager.GetFbkProp(p.PartRecord, "FFCS_PSO_TIM").ToInt32() < tim;

            // Where is lazy, so this filter runs while the loop below walks the list.
            IEnumerable<QPart> partsToExclude = parts.Where(greaterOrEquals);
            foreach (QPart part in partsToExclude)
            {
                //We should not remove 'em
                part.Guid = Guid.Empty;
            }
        }
    }
}
