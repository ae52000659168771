/*
 * Stores a list of name and value filter pairs as report filter rows tagged with the process guid.
 * The constructor rejects a null list, and OnRun builds an empty table, registers it with an
 * SP_Database, adds one row per pair and saves once. An empty list skips all database work but
 * still reports completion. Errors are logged and reported as an abort instead of being thrown.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Processes.Base;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.ReportFilterUser;
using NormeLin;

namespace Jalvavel.Processes.Plm.Report
{
    public class GenerateReportFilterUserProcess : ApplicationProcess
    {
        string guid;
        List<KeyValuePair<string, string>> filterValues;

        public override string Name => "GenerateReportFilterUserProcess";

        /// <summary>
        /// A null list is rejected, but an empty list is accepted and leads to a run that writes
        /// nothing.
        /// </summary>
        public GenerateReportFilterUserProcess(string guid, List<KeyValuePair<string, string>> filterValues)
        {
            if (filterValues == null)
            {
                throw new ArgumentNullException("filterValues");
            }

            this.TradStatus = false;
            this.guid = guid;
            this.filterValues = filterValues;
        }

        protected override void OnRun(RunParam<object, object> param)
        {
            base.OnLog(LogEventType.Statut, String.Format("{0}... Démarré", this.Text), "");
            base.OnStarted(ValvoNia.Base.Traduction.TradWord("Génération des filtres ... Démarré"));

            try
            {
                this.OnInitializing(ValvoNia.Base.Traduction.TradWord("Génération des filtres ... Initialisation"));

                if (filterValues != null && filterValues.Count > 0)
                {
                    ReportFilterUser_Table reportFilterUserTable = ReportFilterUser_Factory.GetEmptyTable(null);

                    // The table is registered before rows are added, so the single Save after the
                    // loop writes all of them together.
                    SP_Database spDatabase = new SP_Database();
                    spDatabase.Add(reportFilterUserTable);


                    // Pairs are written in list order without removing duplicates, so a repeated
                    // key gives several rows.
                    foreach (var pair in this.filterValues)
                    {
                        ReportFilterUser_Row reportFilterUserRow = new ReportFilterUser_Row(reportFilterUserTable.GetTable());
                        reportFilterUserRow.RUF_NAME = pair.Key;
                        reportFilterUserRow.RUF_VALUE = pair.Value;
                        // Every row gets the same guid, which is the only value tying the filters
                        // of one run together.
                        reportFilterUserRow.GUID = this.guid;
                        reportFilterUserTable.NewRow(reportFilterUserRow);
                    }

                    spDatabase.Save();
                }

                base.OnLog(LogEventType.Statut, String.Format("{0}... Finalisé", this.Text), "");
                base.OnCompleted(ValvoNia.Base.Traduction.TradWord("Génération des filtres ... Finalisé"));
            }
            catch (Exception ex)
            {
                base.OnLog(ex, "Erreur de génération des filtres ... " + this.Text);
                base.OnAborted(ex);
            }

        }
    }
}
