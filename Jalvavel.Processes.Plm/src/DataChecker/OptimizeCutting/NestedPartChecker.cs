/*
 * Checks nesting parts through static Fabdet_Factory calls, with behaviour split by Mode. In
 * Correction mode it makes the single update call and completes at once, with no counting or
 * progress reporting. Otherwise it asks the factory for a count, stores it in NbTotal, logs that
 * count as a working message and reports progress. An exception from either path is logged with
 * the checker's Name and turned into an abort.
 */
using Core = ValvoNia;
using NormeLin.Plm.Fabdet;

using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using System;

namespace Jalvavel.Processes.Plm.DataChecker.OptimizeCutting
{
    [ApplicationProcessDescription("Imbrication", "Pieces", true, true, null, null)]
    public class NestedPartChecker : DataCheckerProcess
    {
        public override string Name => abc.lch(89766);
        public override string Text => abc.lch(89672);

        public NestedPartChecker() : base()
        { }

        /// <summary>
        /// Formats the processed and total counters inherited from the base class, so it reflects
        /// whatever NbTotal holds at the moment of each progress call.
        /// </summary>
        private string GetProgressStatusText()
        {
            return String.Format(abc.lch(89697), NbProcessed, NbTotal);
        }

        protected override void OnRun(RunParam<Object, Object> param)
        {
            ApplicationProcessDescriptionAttribute description = ApplicationProcessTools.GetDescription(GetType());
            OnStarted(String.Format(abc.lch(89727), Core.Base.Traduction.TradWord(description.Category), Core.Base.Traduction.TradWord(description.DisplayName)));
            try
            {
                if (Mode == Core.Base.Enums.DataCheckerMode.Correction)
                {
                    Fabdet_Factory.UpdateFabdetNotValid();

                    OnCompleted(Core.Base.Traduction.TradWord(abc.lch(89630)));

                    // Returning here skips every counting and progress step below, so Correction
                    // mode never sets NbTotal.
                    return;
                }

                OnInitializing(Core.Base.Traduction.TradWord(abc.lch(89634)));

                NbTotal = Fabdet_Factory.GetNbFabdetNotValid();
                //on calcul le nombre d'entités a valider
                OnWorking(abc.lch(89545) + NbTotal + abc.lch(89558) + Core.Base.Traduction.TradWord(abc.lch(89307)));

                OnProgressChanged(100, GetProgressStatusText());

                NbTotal = 0;

                //on calcul le nombre d'entités a valider
                OnProgressChanged(0, GetProgressStatusText());

                OnProgressChanged(100, GetProgressStatusText());
                OnCompleted(Core.Base.Traduction.TradWord(abc.lch(89630)));
            }
            catch (Exception ex)
            {
                OnLog(ex, abc.lch(89218) + Name + abc.lch(86687));
                OnAborted(ex);
            }
        }
    }
}
