/*
 * Lists the projects flagged as needing a production progress recalculation and, outside Checking
 * mode, runs the CalcProdProgress process once for all of them. The list is then fetched again.
 * Each originally listed project is reported as recalculated if it has left the list, or as
 * present if it is still flagged. In Checking mode nothing is run, every listed project gets the
 * nothing-to-do message, and the final count is the number listed.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Project;
using System;

namespace Jalvavel.Processes.Plm.DataChecker.Feedback
{
    [ApplicationProcessDescription("Remontee", "Affaire")]
    public class ProjectProgressMonitorChecker : DataCheckerProcess
    {
        #region ApplicationProcess

        public override string Name
        {
            get
            {
                return "ProjectProgressMonitorChecker";
            }
        }

        public override string Text
        {
            get
            {
                return "Suivi remonte de production : recalculer l'avancement de production";
            }
        }

        #endregion

        public ProjectProgressMonitorChecker() 
            : base()
        { }

        string StrProgress()
        {
            return String.Format("{0} / {1}", NbProcessed, NbTotal);
        }
        
        protected override void OnRun(RunParam<object, object> param)
        {
            ApplicationProcessDescriptionAttribute description = ApplicationProcessTools.GetDescription(GetType());
            OnStarted(string.Format("{0}/{1}", ValvoNia.Base.Traduction.TradWord(description.Category), ValvoNia.Base.Traduction.TradWord(description.DisplayName)));
            try
            {
                OnInitializing(Traduction.TradWord("Recalcul affaires"));
                
                // -1 asks GetNeedCalcProd for every company when the context is multi-company.
                int Company = (CurrentCompany.Multi) ? -1 : CurrentCompany.ID;

                NbTotal = 0;
                OnProgressChanged(0, StrProgress(), null);

                var dt = NormeLin.Base.Project.Project_Factory.GetNeedCalcProd(Company);
                dt.SetPrimaryKey(new string[] { "COM_ID" });
                // This stays null in Checking mode or when nothing is listed, and the loop uses
                // that to choose the RIEN A FAIRE message.
                Project_Table dttocheck = null; 

                int nbDone = 0; int nbRecalculated = 0;
                NbTotal = dt.Count;

                if (Mode != ValvoNia.Base.Enums.DataCheckerMode.Checking && dt.Count > 0)
                {
                    // Called before the refetch so the second list shows which projects it
                    // cleared. For example, with 5 projects listed and 2 still listed afterwards,
                    // nbRecalculated ends at 3.
                    new Jalvavel.Processes.Plm.ProgressMonitor.CalcProdProgress().Run();
                    dttocheck = NormeLin.Base.Project.Project_Factory.GetNeedCalcProd(Company);
                    // Keying by COM_ID is what lets FindPrimaryKey look up each project of the
                    // first list by its ID.
                    dttocheck.SetPrimaryKey(new string[] { "COM_ID" });
                }

                // Iterates the list captured before the recalculation, so every project flagged at
                // the start gets one message and one progress step.
                foreach (var row in dt)
                {
                    if (Cancel)
                    {
                        OnLog(LogEventType.Exception, this.Text + " annulation de la vérification.", "");
                        OnCancelled("");
                        return;
                    }
                    int iCOM_ID = row.COM_ID.ToInt32();
                    string cname = row.COM_NAM.ToString();
                    string msg = null;
                    if (dttocheck != null)
                    {
                        if (dttocheck.FindPrimaryKey(iCOM_ID) == null)
                        {
                            msg = string.Format("... Affaire:{0} ....ID RECALCULE", cname);
                            nbRecalculated++;
                        }
                        else
                            msg = string.Format("... Affaire:{0} ....ID PRESENT", cname);
                    }
                    else
                        msg = string.Format("... Affaire:{0} ....RIEN A FAIRE", cname);
                    OnWorking(msg);
                    // NbProcessed is inherited and not reset in this method, so it advances by one
                    // per row from whatever value it held. nbDone counts only the rows of this
                    // run.
                    var cid = NbProcessed;
                    ++nbDone;
                    NbProcessed = cid + 1;
                    OnProgressChanged(-1, StrProgress(), null);
                }
                // The final count is nbRecalculated outside Checking mode and nbDone, the number
                // of listed projects, in Checking mode.
                if (Mode != ValvoNia.Base.Enums.DataCheckerMode.Checking)
                    OnWorking("--FIN DU TRAITEMENT -- " + nbRecalculated.ToString() + " " + ValvoNia.Base.Traduction.TradWord("ID Recalcules"));
                else
                    OnWorking("--FIN DU TRAITEMENT -- " + nbDone.ToString() + " " + ValvoNia.Base.Traduction.TradWord("ID Incorrects"));
                OnProgressChanged(100, StrProgress(), null);
                OnCompleted(Traduction.TradWord("Fin Traitement"));

            }
            catch (Exception ex)
            {
                // Any exception from the factory, the recalculation process or the loop is logged
                // with the process name, and the run is reported as aborted.
                OnLog(ex, "*** ******" + Name + " -> Une erreur s'est produite. Contactez votre service informatique.");
                OnAborted(ex);
            }
        }
    }
}
