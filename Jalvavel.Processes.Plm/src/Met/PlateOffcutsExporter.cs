/*
 * Exports a nesting's plate offcuts by running a RecalcPlateNesting in offcut-only mode.
 * PlateOffcutsExporterRunArgs carries the nesting id, nesting number, offcut table and an optional
 * stock table into OnRun. OnRun raises Started, relays the recalculation's progress through
 * Recalc_ProgressChanged, and ends with Completed, or with Aborted if anything throws.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Services.Cad;
using NormeLin.Plm;
using System;

namespace Jalvavel.Processes.Plm.Met
{
    /// <summary>
    /// Inputs for one export run, set once by the constructor and read-only afterwards.
    /// </summary>
    public class PlateOffcutsExporterRunArgs
    {
        public int NestingId { get; private set; }
        public int NestingNumber { get; private set; }
        public NormeLin.Plm.Plate_Offcut.PlateOffcut_Table PlateOffcutTable { get; private set; }
        /// <summary>
        /// Optional and null by default; it is handed unchanged to the recalculation.
        /// </summary>
        public NormeLin.Plm.Neststk.Neststk_Table NeststkTable { get; private set; }

        public PlateOffcutsExporterRunArgs(int nestingId, int nestingNumber, NormeLin.Plm.Plate_Offcut.PlateOffcut_Table plateOffcutTable, NormeLin.Plm.Neststk.Neststk_Table neststkTable = null)
        {
            NestingId = nestingId;
            NestingNumber = nestingNumber;
            PlateOffcutTable = plateOffcutTable;
            NeststkTable = neststkTable;
        }
    }

    public class PlateOffcutsExporterResult
    {
        public bool Exported { get; private set; }

        public PlateOffcutsExporterResult(bool exported)
        {
            Exported = exported;
        }
    }


    public class PlateOffcutsExporter : ApplicationProcess<PlateOffcutsExporterRunArgs, PlateOffcutsExporterResult>
    {
        /// <summary>
        /// Traduction du nom du processus.
        /// </summary>
        public override string Name { get { return GetType().Name; } }
        public override string Text { get { return "Exportation des chutes"; } }

        /// <summary>
        /// Cancellation is switched off, so a run ends only through Completed or Aborted.
        /// </summary>
        public PlateOffcutsExporter()
        {
            CanCancel = false;
            TradStatus = false;
        }

        protected override void OnRun(RunParam<PlateOffcutsExporterRunArgs, PlateOffcutsExporterResult> param)
        {
            #region Initialiser le processus

            OnLog(LogEventType.Debug, Text + " Pre Validation", "");
            OnStarted(Traduction.TradWord("Exportation des chutes en cours"));

            #endregion

            #region Exporter les chutes

            try
            {
                OnInitializing(Traduction.TradWord("Préparation de l'exportation des chutes"));

                // Resets the counters to a 0-of-100 scale before the recalculation starts sending
                // its own percent updates.
                NbProcessed = 0;
                NbTotal = 100;
                OnProgressChanged(-1, Traduction.TradWord(Text));

                // The using block disposes the recalculation object even when Run throws.
                using (var recalc = new RecalcPlateNesting())
                {
                    // -1 and the run of nulls leave the other recalculation inputs unset; only the
                    // nesting, offcut table and stock table are supplied, and the offcut-only mode
                    // limits the run to the offcut files.
                    var runArgs = new RecalcPlateNestingRunArgs(-1, param.Args.NestingId, param.Args.NestingNumber
                        , null, null, null, null, null, null, null, null, param.Args.PlateOffcutTable
                                                                      , param.Args.NeststkTable, generateOffcutsOnly: true);
                    // The handler is attached only for the duration of Run, so this process relays
                    // progress only from its own recalculation.
                    recalc.ProgressChanged += Recalc_ProgressChanged;
                    recalc.Run(runArgs);
                    recalc.ProgressChanged -= Recalc_ProgressChanged;
                }

                OnLog(LogEventType.Debug, Text + " Post Validation", "");
                OnCompleted(Traduction.TradWord("Exportation des chutes terminé"));
            }
            catch (Exception ex)
            {
                // Exceptions are logged and turned into the Aborted event rather than rethrown, so
                // callers see a failure only through that event.
                OnLog(ex, "Impossible d'exporter les chutes " + Text + " -> ");
                OnAborted(ex);
            }

            #endregion
        }

        /// <summary>
        /// Passes the recalculation's percent and status text through unchanged as this process's
        /// progress.
        /// </summary>
        private void Recalc_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OnProgressChanged(e.Percent, e.StatusText);
        }

    }
}
