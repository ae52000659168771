/*
 * Runs one pass of feedback consolidation as a fixed sequence of static calls. It processes
 * feedback, plate nesting and customer actions, then groups raw records and sets up raw
 * pass-through. When quarantine is true, it sets up and auto-validates quarantine before the
 * transfer. It then recomputes weights from the id captured at the start and groups the
 * consolidated records. Any exception is logged and rethrown.
 */
using System;
using ValvoNia.Base;
using Jalvavel.Processes.Plm.Feedback.ConsistenceAndShaping;
using Core = ValvoNia;
using Data = NormeLin;

namespace Jalvavel.Processes.Plm.Feedback
{
    public static class FeedbackConsolidatorProcess
    {
        public static void RunConsolidation(bool quarantine = false)
        {
            Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, Utils.Ids.STR_122, Utils.Ids.STR_123);
            try
            {
                // Read before any step changes the data, so CalculateWeight at the end receives
                // the value as it stood before this pass.
                int iOldValue = Data.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetLastFfcId();
                if (Param.IgnoreConsolid)
                    ShapingManager.IgnoreConsolid();

                FeedbackConsolidator.FeedbackProcess(Core.Base.Enums.FbkConsolKind.All, false);

                FeedbackConsolidator.ConsolidPlateNesting(false);

                FeedbackConsolidator.ActionFeedbackCustomer();

                ShapingManager.GroupRawRecors();

                Data.Plm.Feedback.FeedbackFbkRaw.FeedbackFbkRaw_Factory.InitPassthrough();

                // Quarantine is prepared and auto-validated before TransferProcess, which gets the
                // same flag.
                if (quarantine)
                {
                    QuarantineManager.InitQuarantine();

                    QuarantineManager.AutoValidateQuarantine();
                }

                Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, Utils.Ids.STR, Utils.Ids.STR_123);

                FeedbackConsolidator.TransferProcess(quarantine);

                Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, Utils.Ids.STR_1, Utils.Ids.STR_123);

                Data.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.CalculateWeight(iOldValue);

                Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, Utils.Ids.STR_124, Utils.Ids.STR_123);

                ShapingManager.GroupConsolidatedRecors(2000);

                Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, Utils.Ids.STR_125, Utils.Ids.STR_123);

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, Utils.Ids.STR_123);
                throw ex;
            }

        }
    }
}
