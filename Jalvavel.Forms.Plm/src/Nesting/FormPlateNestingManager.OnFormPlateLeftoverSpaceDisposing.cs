/*
 * Handles side work for the plate nesting manager: rebuilding the table of available plate
 * offcuts, reacting when the work space is activated, starting the file cleaners, and queuing file
 * tasks for added and removed nesting details and bars. The offcut table is shared state, and each
 * rebuild follows the same order: remove the old table from SpDatabase, fetch a new one for the
 * nesting, register it with its NEB_GUID dependency on nestBarTable, then hand it to
 * optimizeCuttingViewTable. Two methods repeat this sequence: one when the offcuts form closes,
 * the other with timing logs. The saving and deletion methods pick rows by their pending
 * DataRowState, so they only see changes that have not yet been accepted.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
    using ElnoRa;
    using ElnoRa.Data;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Module;
    using ValvoNia.UI.Cad;
    using NormeLin;
    using NormeLin.Plm;
    using NormeLin.Plm.NestBar;
    using NormeLin.Plm.Nestdet;
    using NormeLin.Plm.Nesting;
    using NormeLin.Plm.OptimizeCuttingView;
    using NormeLin.Plm.PlateNesting;
    using Jalvavel.Forms.Data;
    using ZalneBex;
    using ZalneBex.Plm;
    using Jalvavel.Processes.Plm.Met;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Représente la classe du manager du formulaire de nesting.
    /// </summary>
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {
        /// <summary>
        /// Callback lors de la fermeture de l'espace de travail gérant les chutes.
        /// </summary>
        /// <param name="sender">L'objet qui a envoyé l'événement.</param>
        /// <param name="e">Les arguments de l'événement.</param>
        private void OnFormPlateLeftoverSpaceDisposing(object sender, EventArgs e)
        {
            int i;
            // The offcut table is rebuilt only when the closing form is the offcuts manager; for
            // any other form only the unsubscription at the end runs.
            if (this._managedForm is FormPlateOffcutsManager)
            {
                i = 0;
            }
            else
            {
                i = 1;
            }

            if (i == 0)
            {
                int i1;
                // The old table is removed from SpDatabase only if it exists and is still
                // registered, so a first call with no table, or a table already removed, skips the
                // removal.
                if (this.plateOffcutTable != null)
                {
                    i1 = 0;
                }
                else
                {
                    i1 = 1;
                }

                if (i1 == 0)
                {
                    int i2;
                    if (SpDatabase.Contains(this.plateOffcutTable))
                    {
                        i2 = 0;
                    }
                    else
                    {
                        i2 = 1;
                    }

                    if (i2 == 0)
                    {
                        SpDatabase.Remove(this.plateOffcutTable);
                    }
                }

                Nesting_Row nestingRow = this.nestingRow;
                string materialName;

                // A null nesting row gives a null NES_BON text, which is then replaced by an empty
                // string, so the factory never receives null for the material.
                if ((nestingRow == null ? 0 : 1) == 0)
                {
                    materialName = null;
                }
                else
                {
                    materialName = nestingRow.NES_BON.ToString();
                }

                if ((materialName == null ? 0 : 1) == 0)
                {
                    materialName = string.Empty;
                }

                // NES_ID falls back to -1 when it cannot be converted; the false argument and the
                // material text go to the factory as they are.
                this.plateOffcutTable = NormeLin.Plm.Plate_Offcut.PlateOffcut_Factory.GetForNestingAndAvailableOffcuts(CurrentCompany.ID, this.nestingRow.NES_ID.ToInt32(-1), false, materialName);

                SpDatabase.Add(this.plateOffcutTable);

                // Registers a link between the NEB_GUID columns of the new offcut table and the
                // bar table under the label "Suppression du NBA"; it must follow the Add so the
                // table is already known to SpDatabase.
                SpDatabase.AddDependency(this.plateOffcutTable, new[] { "NEB_GUID" }, this.nestBarTable, new[] { "NEB_GUID" }, "Suppression du NBA");

                // The cutting view receives the new table so it does not keep pointing at the one
                // just removed.
                this.optimizeCuttingViewTable.PlateOffcutTable = this.plateOffcutTable;
            }

            // Runs for every closing form, so the handler fires at most once per managed form and
            // the reference is dropped.
            this._managedForm.SpDisposing -= this.OnFormPlateLeftoverSpaceDisposing;
            this._managedForm = null;
        }

        /// <summary>
        /// Gestionnaire d'événement : force la sauvegarde si l'annulation est possible ; sinon,
        /// initialise les écarts standards et envoie les droits du ruban.
        /// </summary>
        /// <param name="sender">L'objet qui a envoyé l'événement.</param>
        /// <param name="e">Les arguments de l'événement.</param>
        private void OnFormWorkSpaceActivated(object sender, EventArgs e)
        {
            Function function = default;

            Log.WriteLog(LogEventType.DEBUG, "OnWorkSpacesManagerWorkSpaceActivated()", string.Empty, string.Empty);

            int i;
            // Cancel being enabled means there are unsaved changes, and the user is pushed to save
            // them first.
            if (this.Form.tsBtnCancel.Enabled)
            {
                i = 0;
            }
            else
            {
                i = 1;
            }

            if (i == 0)
            {
                this.ForceUserToSave();
            }

            // Enabled is read again after ForceUserToSave, so if saving disables Cancel, the gap
            // setup and ribbon rights also run in the same call.
            if ((!this.Form.tsBtnCancel.Enabled ? 0 : 1) == 0)
            {
                this.nestdetTable.InitStandardEdgeGapTable();

                function = new Function();

                function.TypeFunction = typeof(FormPlateNestingGapsManager);
                function.bModification = true;
                function.bDelete = true;
                // The ribbon function carries NES_BON as an integer, or 0 when it cannot be
                // converted.
                function.Parameter = new object[] { this.nestingRow.NES_BON.ToInt32(0) };

                this.SendRibbonDroitManager(function);
            }
        }

        /// <summary>
        /// Lance le nettoyage des fichiers du nesting et, si le module est présent, de la palettisation.
        /// </summary>
        /// <param name="aNestingId">L'id du nesting.</param>
        private void LaunchCleaners(int aNestingId)
        {
            var cleaner = new PlateNestingCleaner(aNestingId);
            cleaner.MefIdFilter = this.nestingRow.MEF_ID.ToInt32(0);
            // Initialize and SetPartSubDir run synchronously before Run is handed to a background
            // task, which is not awaited, so the method returns while cleaning continues.
            cleaner.Initialize();
            cleaner.SetPartSubDir(this.nestingRow.MEF_ID.ToInt32(0));
            Task.Factory.StartNew(() => cleaner.Run());

            // The palletization cleaner runs only when that module is present.
            int i = (ModuleManager.Manager.HaveModule(Features.Palletization)) ? 0 : 1;

            if (i == 0)
            {
                PalettizingCleaner palettizingCleaner = new PalettizingCleaner(this.nestingRow.MEF_ID.ToInt32(0), this.nestingRow.NES_BON.ToString());
                Task.Factory.StartNew(() => palettizingCleaner.Run());
            }
        }

        /// <summary>
        /// Lance les tâches de création des fichiers pour les détails et les barres ajoutés.
        /// </summary>
        private void LaunchSavingTasks()
        {
            // Details are taken when added or modified, while bars are taken below only when
            // added.
            var row = this.nestdetTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Added | DataViewRowState.ModifiedCurrent);

            if (row.Length != 0)
            {
                var uids = new List<string>();

                foreach (var r in row)
                {
                    uids.Add(r.ToSpRow<Nestdet_Row>().GetId());
                }

                // This task is started at once by StartNew, while the bar tasks below are created
                // with new Task and not started here.
                this.AddToWaitingQueue(new TaskFactory().StartNew(() => new NestdetAgiFileHandler().Create(uids, this)));
            }

            var nestBarRows = this.nestBarTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Added);
            string uniqueId;

            if (nestBarRows.Length != 0)
            {
                var pkgUids = new List<string>();

                foreach (var nestBarRow in nestBarRows)
                {
                    uniqueId = nestBarRow.ToSpRow<NestBar_Row>().BAR_GUID.ToStringValue(null);

                    // Bars with a blank BAR_GUID are skipped; if every added bar is blank, no
                    // export task is queued.
                    if (string.IsNullOrWhiteSpace(uniqueId))
                    {
                        continue;
                    }

                    pkgUids.Add(uniqueId);
                }

                if (pkgUids.Count > 0)
                {
                    this.AddToWaitingQueue(new Task(() => new NestBarPkgFileHandler().CreateExport(pkgUids, this.nestingRow.NES_CODENEST.ToInt32(0))));
                }
            }
            else if (this.agiFiManager != null)
            {
                this.AddToWaitingQueue(new Task(this.abpz));
            }
        }

        /// <summary>
        /// Lance les traitements liés aux détails et aux barres supprimés du nesting.
        /// </summary>
        private void HandleDeletedElements()
        {
            var row = this.nestdetTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);

            if (row.Length != 0)
            {
                var uids = new HashSet<string>();

                foreach (DataRow r in row)
                {
                    // Deleted rows no longer have a current version, so the GUID is read from the
                    // original version.
                    uids.Add(Convert.ToString(r["NED_GUID", DataRowVersion.Original]));
                }

                if (this.drafterPartCreator == null)
                {
                    this.drafterPartCreator = this.Drafter(false);
                }

                NormeLin.Plm.Nestdet.Nestdet_Table nestDetTable = this.nestdetTable;
                // Any GUID that a row of the table still yields is dropped from the set. For
                // example, if deleted rows carry A and B and a row still carries B, only A's files
                // are deleted.
                foreach (string uniqId in nestDetTable.Select(n => n.NED_GUID.ToString()).Distinct())
                {
                    if (uids.Contains(uniqId))
                    {
                        uids.Remove(uniqId);
                    }
                }

                this.EnqueueTask(new Task(() => new NestdetAgiFileHandler().Delete(uids, this)));
            }
            else if (this.nestingRow.NES_ID.ToInt32(0) == 0)
            {
                var uids = this.nestdetTable.Select(n => n.GetId());
                this.EnqueueTask(new Task(() => new NestdetAgiFileHandler().Delete(uids, this)));
            }

            if (this.bradavanBarGuidsRemoved.Count > 0)
            {
                // The loop walks a copy made by ToList, so items removed inside it do not affect
                // the walk.
                foreach (var item in this.optimizeCuttingViewTable.OptimizeCuttingList.ToList())
                {
                    if (item.BAR_GUID.ToStringValue(null) != null)
                    {
                        // GUIDs are compared as text, ignoring case, and items without a BAR_GUID
                        // are left in place.
                        if (this.bradavanBarGuidsRemoved.Exists(g => g.ToString().Equals(item.BAR_GUID.ToStringValue(null), StringComparison.OrdinalIgnoreCase)))
                        {
                            this.optimizeCuttingViewTable.Remove(item);
                        }
                    }
                }

                // A copy of the removed GUIDs is given to the task, so later changes to
                // bradavanBarGuidsRemoved do not reach it.
                this.EnqueueTask(new Task(this.abqa, new List<string>(this.bradavanBarGuidsRemoved)));
            }

            if (this.bEnCreation)
            {
                // This extra task is queued only while bEnCreation is set.
                this.EnqueueTask(new Task(this.abqb));
            }
        }

        /// <summary>
        /// Recharge la table des chutes disponibles pour le nesting en traçant la durée du
        /// chargement.
        /// </summary>
        private void ReloadPlateOffcutsWithTrace()
        {
            // The same GUID marks the start and end log entries, so the two can be paired.
            Guid uid = Guid.NewGuid();

            Log.WriteLog(LogEventType.DEBUG, string.Format("La nesting [{0}]: [Début]", uid), string.Empty, string.Empty);

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            // Same rebuild order as in the closing handler: remove the registered table, fetch,
            // add, link on NEB_GUID, then give it to the cutting view.
            if (this.plateOffcutTable != null && SpDatabase.Contains(this.plateOffcutTable))
            {
                SpDatabase.Remove(this.plateOffcutTable);
            }

            Nesting_Row nestingRow = this.nestingRow;
            string materialName = nestingRow == null ? null : nestingRow.NES_BON.ToString();

            if (materialName == null)
            {
                materialName = string.Empty;
            }

            this.plateOffcutTable = NormeLin.Plm.Plate_Offcut.PlateOffcut_Factory.GetForNestingAndAvailableOffcuts(CurrentCompany.ID, this.nestingRow.NES_ID.ToInt32(-1), false, materialName);

            SpDatabase.Add(this.plateOffcutTable);

            SpDatabase.AddDependency(this.plateOffcutTable, new[] { "NEB_GUID" }, this.nestBarTable, new[] { "NEB_GUID" }, "Suppression du NBA");

            this.optimizeCuttingViewTable.PlateOffcutTable = this.plateOffcutTable;

            // Elapsed is read before Stop, so the logged time covers the whole reload.
            Log.WriteLog(LogEventType.DEBUG, string.Format("La nesting [{0}]: [Fin] {1}(ms)", uid, stopwatch.Elapsed.TotalMilliseconds), string.Empty, string.Empty);
            stopwatch.Stop();
        }
    }
}
