/*
 * Loads the company's fabjobs through GetOpenedByCpyId, compares each against the closed-state
 * table and, in repair mode, rewrites the status of the ones flagged. Both tables are keyed on id,
 * so each fabjob's MEF_ID is looked up directly in the closed-state table. A fabjob is flagged
 * only when a matching closed-state row has STA_ISFBC equal to 1 while its own MEF_STA is not 60.
 * Check mode logs a warning per flagged fabjob and reports the count. Repair mode sets MEF_STA to
 * 60, saves, and reports how many were changed. Cancellation is polled before each row, and any
 * exception is logged and aborts the run.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm.Fabjob;

namespace Jalvavel.Processes.Plm.DataChecker.Feedback
{
    [ApplicationProcessDescriptionAttribute("Statuts", "Mise en fabrication")]
    public class FabjobStatusChecker : DataCheckerProcess
    {
        public override string Name
        {
            get { return "Check_F_FabjobStatusChecker"; }
        }

        public override string Text
        {
            get { return "Check {0} - Fabjob - Types d'états"; }
        }

        public FabjobStatusChecker()
        {
        }

        private string GetStateOfProcessing()
        {
            return String.Format("({0}/{1})", NbProcessed, NbTotal);
        }

        protected override void OnRun(RunParam<object, object> param)
        {
            ApplicationProcessDescriptionAttribute description = ApplicationProcessTools.GetDescription(GetType());
            OnStarted(String.Format("{0} {1}", Traduction.TradWord(description.Category),
                Traduction.TradWord(description.DisplayName)));
            
            try
            {
                OnInitializing(Traduction.TradWord("Initialising...0"));
                NbTotal = 0;
                OnProgressChanged(0, GetStateOfProcessing());
                var stateFJTable = Fabjob_Factory.GetOpenedByCpyId(CurrentCompany.ID);
                stateFJTable.SetPrimaryKey("id");
                var nbError = 0;
                var nbSuccess = 0;
                NbTotal = stateFJTable.Count;
                var stateFJNameTable =  Fabjob_Factory.GetFabJobClosedState(CurrentCompany.ID);
                // Rows.Find below needs a primary key on this DataTable; without one it throws
                // MissingPrimaryKeyException.
                stateFJNameTable.PrimaryKey = new[] {stateFJNameTable.Columns["id"]};
                foreach (var row in stateFJTable)
                {
                    // Cancel is checked before each row; a cancelled run returns here, skipping
                    // the summary line and OnCompleted, and this code does not undo repairs saved
                    // in earlier iterations.
                    if (Cancel)
                    {
                        OnLog(LogEventType.Warning, Text + " Cancelled", "");
                        OnCancelled("");
                        return;
                    }
                    var id = row.MEF_ID.ToInt32();
                    var stateFJName = row.MEF_NAM.ToString();
                    // Find returns null when the fabjob's ID has no closed-state row, and that
                    // case is reported as correct.
                    var rowState = stateFJNameTable.Rows.Find(id);
                    // Worked case: a fabjob with MEF_STA 30 whose ID matches a closed-state row
                    // with STA_ISFBC 1 is flagged. The same fabjob with MEF_STA already 60, or a
                    // match with STA_ISFBC 0, falls to the ok branch.
                    if (rowState == null)
                    {
                        OnWorking(String.Format("State \"{0}\" ok", stateFJName));
                    }
                    else if (row.MEF_STA.ToInt32() != 60 && rowState["STA_ISFBC"].ToInt32() == 1)
                    {
                        if (Mode == DataCheckerMode.Repair)
                        {
                            row.MEF_STA = 60;
                            // The table is saved after each individual repair, inside the loop, so
                            // each fix reaches FactorySave before the next row is examined.
                            stateFJTable.FactorySave(true);
                            OnWorking(String.Format("State \"{0}\" repaired", stateFJName));
                            nbSuccess++;
                        }
                        else
                        {
                            OnLog(LogEventType.Warning, String.Format("Il faut corriger le type d'états de la mise en fabrication \"{0}\"", stateFJName), "");
                            nbError++;
                        }
                    }
                    else
                    {
                        OnWorking(String.Format("State \"{0}\" ok", stateFJName));
                    }

                    NbProcessed++;
                    OnProgressChanged(-1, GetStateOfProcessing());
                }

                // The summary reports the count for the current mode: warnings found in check
                // mode, rows rewritten in repair mode.
                if (Mode != DataCheckerMode.Repair)
                {
                    OnWorking("" + nbError.ToString() + " " + Traduction.TradWord("mauvais état trouvé"));
                }
                else
                {
                    OnWorking("" + nbSuccess.ToString() + " " + Traduction.TradWord("états corrigés"));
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
