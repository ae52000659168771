/*
 * Checks each company's handling-line feedback rows for fabjobs whose planning is already finished
 * and, in update mode, passes the remaining rows on to create processing records. The run loads
 * the fabjob table once and takes its distinct company/mef pairs, grouped by company. For each
 * company it finds the loading workstation, loads the feedback view for that company's mefs and
 * walks it sorted by fabjob name. Rows of a mef with a positive MEF_CHECK are set aside, and in
 * update mode they are removed before the handling factory is called. NbTotal and NbProcessed keep
 * growing across all companies and drive every progress message.
 */
namespace Jalvavel.Processes.Plm.DataChecker.Status
{
    using ValvoNia.Base.Enums;
    using NormeLin.Plm.Fabjob;
    using NormeLin.Plm.Feedback.View_Feedback_Man;
    using NormeLin.Plm.Ws;
    using NormeLin.Plm.Handling;
    using System.Linq;
    using System;
    using System.Data;
    using NormeLin.Base.Company;
    using System.Collections.Generic;
    using Base;
    using NormeLin;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;

    /// <summary>
    /// The category and display name given here are read back at run time through GetDescription to
    /// build the start message.
    /// </summary>
    [ApplicationProcessDescriptionAttribute("Statuts", "Handling production", true)]
    internal class HandlingFabjobProductionChecker : DataCheckerProcess
    {
        public override string Name
        {
            get { return "HandlingFabjobProductionChecker"; }
        }

        public override string Text
        {
            get { return "Vérification statuts des barres gérées sur ligne"; }
        }

        /// <summary>
        /// Progress text sent with each progress update; its counts cover the whole run, not one
        /// company.
        /// </summary>
        private string ProcessedAndTotal
        {
            get { return string.Format("BL {0}/{1}. ", NbProcessed, NbTotal); }
        }

        /// <summary>
        /// Ends through OnCancelled, OnCompleted or OnAborted: a cancel returns early, and any
        /// exception is logged and turned into an abort.
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
            ApplicationProcessDescriptionAttribute attribute = ApplicationProcessTools.GetDescription(GetType());

            OnStarted(string.Format("Started vérification des statuts des barres gérées sur ligne (Category = '{0}', Type = '{1}') !",
                Traduction.TradWord(attribute.Category),
                Traduction.TradWord(attribute.DisplayName)));

            try
            {
                OnInitializing(Traduction.TradWord("Chargement des données ..."));
                // The counters are reset before the first progress report, so each run starts at
                // 0/0.
                NbTotal = 0;
                NbProcessed = 0;
                OnProgressChanged(0, ProcessedAndTotal);

                // This single table, loaded for the current company, is reused for every company
                // group below, both for the mef lists and for the MEF_CHECK lookup.
                Fabjob_Table fabjobTable = Fabjob_Factory.GetForControlGlobal(CurrentCompany.ID);

                fabjobTable.SetPrimaryKey("MEF_ID");

                // The set drops duplicate company/mef pairs, so each mef appears at most once in
                // the id set sent to the feedback query.
                HashSet<(int cpyId, int mefId)> fabjobCompanyIdentifiers = new HashSet<(int cpyId, int mefId)>(fabjobTable
                    .Select(row => (cpyId: row.CPY_ID.ToInt32(), mefId: row.MEF_ID.ToInt32())));

                int nbTotal = 0;
                int nbFabjobReceptRemainingQtyEqualToZero = 0;
                // One pass per company; cancellation is only checked here, between companies, so a
                // company already started always runs to its end.
                foreach (IGrouping<int, (int cpyId, int mefId)> group in fabjobCompanyIdentifiers.GroupBy(x => x.cpyId))
                {
                    if (Cancel)
                    {
                        OnLog(LogEventType.Information, string.Concat(this.Text, " : Arret du processus par l'utilisateur !"));
                        OnCancelled("");
                        return;
                    }

                    int cpyId = group.Key;

                    Company_Table companyTable = Company_Factory.GetById(cpyId);
                    // A company id with no company row is skipped without any log.
                    if (companyTable != null && companyTable.Count > 0)
                    {
                        OnWorking(Traduction.TradWord("Société") + " : " + companyTable.GetFirst().CPY_NAM.ToStringValue());

                        OnWorking(string.Format("{0} : {1} = {2}",
                            Traduction.TradWord("Fabjob"),
                            Traduction.TradWord("mefs"),
                            fabjobTable.Count));

                        int wsId = Handling_Factory.GetHandlingLoadingWs(cpyId);
                        // Without a loading workstation the company is logged and skipped before
                        // any feedback is loaded, and it adds nothing to the counters.
                        if (wsId <= 0)
                        {
                            OnLog(LogEventType.Information, Traduction.TradWord("Aucun poste de chargement"));
                            continue;
                        }

                        Ws_Table wsTable = Ws_Factory.GetById(wsId);
                        if (wsTable != null && wsTable.Count > 0) { OnWorking(Traduction.TradWord("Poste de chargement") + " : " + wsTable.GetFirst().Name); }

                        View_Feedback_Man_Table handlingTable = Handling_Factory.GetViewFeedbackManTable(cpyId, wsId, new HashSet<int>(group.Select(x => x.mefId)));
                        // A missing or empty feedback view skips the company and leaves the
                        // counters unchanged.
                        if (handlingTable == null || handlingTable.Count <= 0) continue;

                        // The local total is per company, while NbTotal and NbProcessed keep
                        // counting across companies.
                        nbTotal = handlingTable.Count;
                        NbTotal += nbTotal;

                        List<View_Feedback_Man_Row> planningFinishedRows = new List<View_Feedback_Man_Row>();
                        OnLog(LogEventType.Warning, "");
                        OnLog(LogEventType.Warning, Traduction.TradWord("Debut vérification planning terminé") + " ...");
                        OnLog(LogEventType.Warning, "");

                        // Starting at -1 makes the first row open a new mef group, which resets
                        // the flag, unless that row's id is itself -1.
                        int mefId = -1;
                        bool logMefIdAlreadySend = false;

                        // Sorting by fabjob name keeps a fabjob's rows together, and the
                        // mef-change test below relies on that to reset the flag once per group.
                        IOrderedEnumerable<View_Feedback_Man_Row> orderedHandlingTable = handlingTable.OrderBy(vfm => vfm.FabjobName);
                        foreach (View_Feedback_Man_Row view_Feedback_Man_Row in orderedHandlingTable)
                        {
                            if (mefId != view_Feedback_Man_Row.MEF_ID.ToInt32())
                            {
                                mefId = view_Feedback_Man_Row.MEF_ID.ToInt32();
                                logMefIdAlreadySend = false;
                            }

                            // While the flag is false, each row of the mef logs its own warning
                            // line, so an unfinished mef logs once per row; once the flag is set,
                            // the remaining rows of that mef log nothing.
                            if (!logMefIdAlreadySend)
                            {
                                OnLog(LogEventType.Warning, string.Format(@"{0} '{1}', {2} {3} {4}, {5} = {6}",
                                    Traduction.TradWord("Fabjob"), view_Feedback_Man_Row.FabjobName,
                                    Traduction.TradWord("Pl. f. c."), view_Feedback_Man_Row.NestingCuttingSheet, view_Feedback_Man_Row.NestingBarIdt,
                                    Traduction.TradWord("Qté.restante"), view_Feedback_Man_Row.REMAINING_QTY.ToInt32()));

                                Fabjob_Table fabjobTableSave = fabjobTable;
                                if (fabjobTableSave != null && fabjobTableSave.Count > 0 && !logMefIdAlreadySend)
                                {
                                    //Step 1 - check planning finished.
                                    Fabjob_Row fj = fabjobTableSave.FirstOrDefault(row => row.MEF_ID.ToInt32() == mefId);
                                    // A positive MEF_CHECK logs the error once, and the flag then
                                    // sends this row and every later row of the same mef into
                                    // planningFinishedRows.
                                    if (fj != null && fj.MEF_CHECK.ToInt32() > 0)
                                    {
                                        OnLog(LogEventType.Error, Traduction.TradWord("Fabjob") +
                                        $" '{view_Feedback_Man_Row.FabjobName}'" + " " + Traduction.TradWord("déjà planning terminée") +
                                        ". " + Traduction.TradWord("Rapatriement impossible"));

                                        logMefIdAlreadySend = true;
                                    }
                                }
                            }

                            if (logMefIdAlreadySend)
                            {
                                planningFinishedRows.Add(view_Feedback_Man_Row);
                            }

                            NbProcessed += 1;
                            OnProgressChanged(-1, ProcessedAndTotal);
                        }

                        // For example, 12 feedback rows of which 4 belong to finished mefs report
                        // 8 rows found for launch.
                        OnWorking($"{nbTotal - planningFinishedRows.Count} {Traduction.TradWord("trouvées pour lancement du fabjob Handling / Ws / Fabjob / Description / MefUc")}");

                        // In control mode the finished rows are only reported: nothing is removed
                        // and no processing records are created.
                        if (Mode == DataCheckerMode.Update)
                        {
                            //Suppression des données où le planning est terminé.
                            foreach (View_Feedback_Man_Row vfm in planningFinishedRows)
                            {
                                // The finished rows are removed first so that the
                                // processing-monitor creation on the next call only sees rows
                                // still open for launch.
                                handlingTable.RemoveRow(vfm);
                            }

                            OnWorking($"{Traduction.TradWord("Mise à jour des barres du Fabjob")} - Handling / Ws / Fabjob / Description / MefUc ...");
                            Handling_Factory.CreateProcessingMonitorManForHandlingFabjob(handlingTable);

                            // Counts the unchanged rows whose input quantity equals the remaining
                            // quantity; it is added up over all companies.
                            nbFabjobReceptRemainingQtyEqualToZero += handlingTable.Count(vfm => vfm.State == DataRowState.Unchanged && vfm.INPUT_QTY.ToInt32() == vfm.REMAINING_QTY.ToInt32());
                        }
                    }
                }

                //On log les fabjobs lancés uniquement en mode edition.
                if (Mode == DataCheckerMode.Update)
                {
                    OnWorking($"{nbFabjobReceptRemainingQtyEqualToZero} {Traduction.TradWord("fabjobs lancés")}");
                }

                // Progress is set to 100 at the end even when some companies were skipped.
                OnProgressChanged(100, ProcessedAndTotal);
                OnCompleted(Traduction.TradWord("Complete"));
                return;
            }
            catch (Exception e)
            {
                OnLog(e, string.Concat("Process '", this.Name, "' - Error on Run() : "));
                this.OnAborted(e);
            }
        }
    }


}
