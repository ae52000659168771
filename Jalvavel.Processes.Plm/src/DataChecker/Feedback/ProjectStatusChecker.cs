/*
 * Loads every project of the current company, checks each against the project closed-state table
 * and, in repair mode, sets the category of flagged projects. Both tables are keyed on com_id, so
 * a project's COM_ID finds its closed-state row, if any, with one lookup. A project is flagged
 * only when that row exists with STA_ISFBC equal to 1 and the project's COM_CAT is not 60. Check
 * mode logs a French warning per flagged project and totals them. Repair mode writes 60 into
 * COM_CAT, saves, and totals the repairs. The run can be cancelled between rows, and any exception
 * is logged and aborts it.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Project;

namespace Jalvavel.Processes.Plm.DataChecker.Feedback
{
    [ApplicationProcessDescriptionAttribute("Statuts", "Affaire")]
    public class ProjectStatusChecker : DataCheckerProcess
    {
        public override string Name
        {
            get { return "Check_Project_ProjectStatusChecker"; }
        }

        public override string Text
        {
            get { return "Check {0} - Project - Types d'états"; }
        }

        public ProjectStatusChecker()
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
                OnInitializing(Traduction.TradWord("Initialising...6"));
                NbTotal = 0;
                OnProgressChanged(0, GetStateOfProcessing());
                var stateProjectTable = Project_Factory.GetAllFieldsByCpyId(CurrentCompany.ID);
                stateProjectTable.SetPrimaryKey("com_id");
                var nbError = 0;
                var nbSuccess = 0;
                NbTotal = stateProjectTable.Count;
                var stateProjectNameTable =  Project_Factory.GetProjectClosedState(CurrentCompany.ID);
                // Rows.Find below requires this primary key on the DataTable; without it Find
                // throws MissingPrimaryKeyException.
                stateProjectNameTable.PrimaryKey = new[] {stateProjectNameTable.Columns["com_id"]};
                foreach (var row in stateProjectTable)
                {
                    // Polled once per project; returning here skips the summary count and
                    // OnCompleted, and repairs already saved earlier in the loop stay as they are.
                    if (Cancel)
                    {
                        OnLog(LogEventType.Warning, Text + " Cancelled", "");
                        OnCancelled("");
                        return;
                    }
                    var id = row.COM_ID.ToInt32();
                    var stateProjectName = row.COM_NAM.ToString();
                    // A null result means the project has no closed-state row, which is reported
                    // as correct without checking COM_CAT.
                    var rowState = stateProjectNameTable.Rows.Find(id);
                    // Worked case: a project with COM_CAT 20 matching a closed-state row whose
                    // STA_ISFBC is 1 is flagged. With COM_CAT already 60, or STA_ISFBC 0, it goes
                    // to the final else and is reported correct.
                    if (rowState == null)
                    {
                        OnWorking(String.Format("\"{0}\" est correct !", stateProjectName));
                    }
                    else if (row.COM_CAT.ToInt32() != 60 && rowState["STA_ISFBC"].ToInt32() == 1)
                    {
                        if (Mode == DataCheckerMode.Repair)
                        {
                            row.COM_CAT = 60;
                            // FactorySave runs after every single repaired row, not once after the
                            // loop, so each change is passed on before the next project is read.
                            stateProjectTable.FactorySave(true);
                            OnWorking(String.Format("\"{0}\" est corrigé", stateProjectName));
                            nbSuccess++;
                        }
                        else
                        {
                            OnLog(LogEventType.Warning, String.Format("Il faut corriger le type d'états de l'affaire \"{0}\" !", stateProjectName), "");
                            nbError++;
                        }
                    }
                    else
                    {
                        OnWorking(String.Format("\"{0}\" est correct !", stateProjectName));
                    }

                    NbProcessed++;
                    OnProgressChanged(-1, GetStateOfProcessing());
                }

                // Prints the counter that belongs to the current mode: problems found when only
                // checking, projects changed when repairing.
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
