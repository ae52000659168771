/*
 * Lists bar feedback records that carry an error, or in repair mode hands them to one factory
 * reset call without inspecting them. OnRun reports through the base class in a fixed order:
 * OnStarted, then either OnCompleted at once for repair, or progress updates, one OnWorking line
 * per error row, a total and OnCompleted. Any exception is logged under Name and ends in
 * OnAborted.
 */
using System;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;

namespace Jalvavel.Processes.Plm.DataChecker.Feedback
{
    [ApplicationProcessDescriptionAttribute("Remontee", "Barres")]
    public class BarProcessingMonitorChecker : DataCheckerProcess
    {
        public override string Name
        {
            get { return "Check_FeedbackBar"; }
        }

        public override string Text
        {
            get { return "Check data feedback barre"; }
        }

        public BarProcessingMonitorChecker()
        {
        }

        /// <summary>
        /// Builds the progress label from the base counters; the n0 format adds group separators
        /// and no decimals, so 1234 of 5000 shows as (1,234/5,000) under an English culture.
        /// </summary>
        private string GetStateOfProcessing()
        {
            return String.Format("({0:n0}/{1:n0})", NbProcessed, NbTotal);
        }


        protected override void OnRun(RunParam<object, object> param)
        {
            ApplicationProcessDescriptionAttribute description = ApplicationProcessTools.GetDescription(GetType());
            OnStarted(String.Format("{0} {1}", Traduction.TradWord(description.Category),
                Traduction.TradWord(description.DisplayName)));

            try
            {
                // A multi-company context passes -1 to the factory calls instead of the current
                // company's ID.
                var cpyId = CurrentCompany.Multi ? -1 : CurrentCompany.ID;
                if (Mode == DataCheckerMode.Repair)
                {
                    // Repair is a single call that returns straight after, so none of the listing,
                    // counting or progress steps below run in that mode.
                    FeedbackFbkCsl_Factory.InitNestBarFeedbackWithError(cpyId);
                    OnCompleted(Traduction.TradWord("Success"));
                    return;
                }

                OnInitializing(Traduction.TradWord("Processing..."));
                NbTotal = 0;
                OnProgressChanged(0, GetStateOfProcessing());
                var nbError = 0;
                var view = FeedbackFbkCsl_Factory.GetNestBarFeedbackWithError(cpyId);
                // A null view is turned into an exception so the catch block logs it and aborts
                // the run.
                if (view == null)
                    throw new ArgumentNullException(nameof(view));

                NbTotal = view.Rows.Count;
                foreach (DataRow row in view.Rows)
                {
                    var txt = String.Format("{0} serial : {1} / {2} : {3}", Traduction.TradWord("Feedback bar"),
                        row["bar_serial"].ToInt32(), Traduction.TradWord("error"), row["error_code"].ToInt32());
                    OnWorking(txt);
                    // Every listed row counts as one error, so the final total equals the number
                    // of rows in the view.
                    nbError++;

                    NbProcessed++;
                    OnProgressChanged(-1, GetStateOfProcessing());
                }
                
                if (Mode != DataCheckerMode.Repair)
                { 
                    OnWorking("" + nbError.ToString() + " " + Traduction.TradWord("erreur trouvée"));
                }

                OnProgressChanged(100, GetStateOfProcessing());
                OnCompleted(Traduction.TradWord("Success"));
            }
            catch (Exception e)
            {
                OnLog(e, "Running " + Name + "()");
                OnAborted(e);
            }
        }
    }
}
