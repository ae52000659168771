/*
 * Imports production nesting integration data and refreshes the nesting form's stock. Parts are
 * read first through a parts importer, and the resulting list is passed to a nesting importer
 * together with the current nesting row's ids and the current user. Both importers rethrow any
 * exception reported through their Log event, and exceptions collected in their results are
 * written to the log. The stock refresh unbinds the stock views, clears the nestdet filter,
 * optionally asks the user to map profiles that lack an equality row, runs a stock import, then
 * rebuilds and rebinds the stock view.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ElnoRa;

using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.StockView;
using Jalvavel.Forms.Data;
using Jalvavel.Pni;
using Jalvavel.Processes;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.Pni;
using Jalvavel.Processes.Plm.Stock;
using Constants = Jalvavel.Pni.Constants;
using Core = ValvoNia;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
    {
        /// <summary>
        /// Returns false when the importer's result holds at least one exception and true
        /// otherwise, including when the result or its exception list is null; exceptions rethrown
        /// from the Log handler propagate to the caller instead.
        /// </summary>
        private bool ImportNestingFingersFile(ProductionNestingIntegration nestingImport, List<ProjectEntity> bradavanParts)
        {
            PniNestingsImporterResult result = null;

            // The check runs before the importer is created, so nothing needs disposing when it
            // throws.
            if (nestingImport == null) throw new ArgumentNullException("nestingImport");

            using (var pniNestingManager = new PniNestingsImporter())
            {
                // Production is checked rather than skipped, existing fabjobs are kept, project
                // quantities are not increased and the import is flagged as DDX; nesting and MEF
                // ids come from the current nesting row.
                PniNestingsImporterArgs pniNestingArgs = new PniNestingsImporterArgs()
                {
                    InventoryItems = nestingImport.InventoryItems,
                    Nestings = nestingImport.Nestings,
                    ProjectEntities = bradavanParts,
                    UserId = CurrentUser.ID,
                    CheckProductionMode = Core.Base.Enums.CheckProductionMode.Check,
                    DeleteExistingFabjob = false,
                    NestingId = nestingRow.NES_ID.ToInt32(),
                    MefId = nestingRow.MEF_ID.ToInt32(),
                    IncreaseProjectQty = false,
                    IsDDXImport = true
                };

                // Only log entries that carry an exception matter here: that exception is rethrown
                // from the handler, while plain messages are ignored.
                pniNestingManager.Log += (obj, args) =>
                {
                    if (args.Exception != null)
                    {
                        throw args.Exception;
                    }
                };

                // The handler closes over the imported parts so the fabjob save step can use the
                // same list that was given to the importer.
                pniNestingManager.FabjobCreator.BeforeSave += (obj, args) => OnFabjobCreatorBeforeSave(obj, args, bradavanParts);

                result = pniNestingManager.Run(pniNestingArgs);

                if (result != null)
                {
                    if (result.Exceptions != null)
                    {
                        if (result.Exceptions.Count > 0)
                        {
                            // An entry with only the event type is written first, followed by one
                            // entry per exception message.
                            Log.WriteLog(LogEventType.Error);
                            foreach (var ex in result.Exceptions)
                            {
                                Log.WriteLog(LogEventType.Error, string.Format("Exceptions : {0}", ex.Message));
                            }
                            // Returning from inside the using block still disposes the importer.
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The parts list is taken straight from the importer's result; reported exceptions are
        /// logged but do not stop the parts from being returned, unlike the nesting import, which
        /// fails on them.
        /// </summary>
        private List<ProjectEntity> GetPartsFromProductionNestingImport(ProductionNestingIntegration nestingImport)
        {
            if (nestingImport == null) throw new ArgumentNullException("nestingImport");

            List<ProjectEntity> bradavanParts = null;

            bool isWarning = false;

            using (PniPartsImporter pniPartsManager = new PniPartsImporter())
            {
                PniPartsImporterArgs pniPartsArgs = new PniPartsImporterArgs()
                {
                    Pni = nestingImport
                };


                // As with the nesting importer, any exception reported through Log is rethrown and
                // aborts this method.
                pniPartsManager.Log += (obj, args) =>
                {
                    if (args.Exception != null)
                    {
                        throw args.Exception;
                    }
                };

                PniPartsImporterResult pniPartsResult = pniPartsManager.Run(pniPartsArgs);

                if (pniPartsResult.Exceptions != null)
                {
                    if (pniPartsResult.Exceptions.Count > 0)
                    {
                        Log.WriteLog(LogEventType.Error);
                        foreach (var ex in pniPartsResult.Exceptions)
                        {
                            Log.WriteLog(LogEventType.Error, string.Format("Exceptions : {0}", ex.Message));
                        }
                    }
                }


                if (isWarning == false)
                {
                    bradavanParts = pniPartsResult.Parts;
                }
            }

            return bradavanParts;
        }

        /// <summary>
        /// The background worker is configured without cancellation but with progress reporting,
        /// and its titles are not translated again since the caption is translated here.
        /// </summary>
        private void ImportPni_Click(object sender, System.EventArgs e)
        {
            if (!ForceUserToSave())
            {
                using (BackGroundWorkerForm worker = new BackGroundWorkerForm(false, false, false))
                {
                    worker.WorkerSupportsCancellation = false;
                    worker.Text = Traduction.TradWord("Production Nesting Integration Importation");
                    worker.TradStatusText = false;
                    worker.WorkerReportsProgress = true;
                    worker.TradText = false;
                    worker.DoWork += PniProductionNestingIntegration;


                    try
                    {
                        worker.RunWorkerAsync();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex);
                    }
                    finally
                    {
                        // Unhooking in finally keeps the handler from being attached twice when
                        // the worker form is reused or the click repeats.
                        worker.DoWork -= PniProductionNestingIntegration;
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the stock binding source and the tree view from their tables first so the
        /// import can change them without the UI redrawing midway.
        /// </summary>
        private void UpdateStockEvent(object sender, System.EventArgs e)
        {
            bsStock.DataSource = null;
            treeViewStock.NestDorrevikViewTable = null;

            // The filter is saved and cleared so the profile scan and the stock import see every
            // nestdet row.
            var oldFilter = nestdetTable.Filter;
            try
            {
                nestdetTable.Filter = string.Empty;

                var profilesWithoutEquality = new HashSet<ProfileEquality_Row>();
                // With UniteDefaut set the set becomes null, which skips the equality mapping; the
                // null-conditional check after the scan relies on this.
                if (Param.UniteDefaut)
                {
                    profilesWithoutEquality = null;
                }
                else
                {
                    // Collects distinct positive profile ids other than the default auto plate id;
                    // for rows with PRF_ID 5, 5, 0 and the default id, the set is {5}.
                    HashSet<int> prfIds = new HashSet<int>(nestdetTable.Where(nd => nd.PRF_ID.ToInt32() > 0 && nd.PRF_ID.ToInt32() != Param.DefaultPrfAutoPlateMetricId).Select(nd => nd.PRF_ID.ToInt32()));

                    if (prfIds.Any())
                    {
                        // The table from the equality factory serves as the schema for the rows
                        // built from each profile below.
                        var forAdding = new
                        {
                            dt = ProfileEquality_Factory.GetForAddingNew().GetDataTable()
                        };

                       

                        prfIds.ToList().ForEach(prfId =>
                        {
                            //prepare datarow values
                            var prfEquality = profileEqualityTable.FirstOrDefault(pe => pe.PRF_ID1.ToInt32() == prfId);

                            var prf = profileTable.FindPrimaryKey(prfId);

                            if (prf == null)
                            {
                                Log.WriteLog(LogEventType.Warning, string.Format("Profil < {0} > inexistant dans la table des profiles ", prfId), "FormNesting - UpdateStockEvent ");
                                // Returning from the lambda skips only this id; the remaining
                                // profiles are still processed.
                                return;
                            }

                            var row = profileTable.FindPrimaryKey(prfId).CreateChildByMeta(forAdding.dt);
                            if (prfEquality != null)
                            {
                                // Values are set by column name, so the equality's attribute goes
                                // to CATEGORY and its post attribute to FAMILY.
                                row.SetValue(prfEquality.PRE_ATTRIB, "CATEGORY");
                                row.SetValue(prfEquality.PRE_POSTATTRIB, "FAMILY");
                            }
                            else
                            {
                                // The new row carries only the profile id and name, which is what
                                // the selection dialog needs to show.
                                profilesWithoutEquality.Add(new ProfileEquality_Row(profileEqualityTable.GetTable()) { PRF_ID1 = prfId, PRF_NAM1 = prf.PRF_NAM });
                            }
                            row.SetValue(prf.PRF_SHAPE, "TYPE");
                            row.SetValue(prf.PRF_H, "HEIGHT");
                            row.SetValue(prf.PRF_B, "WIDTH");
                            row.SetValue(prf.PRF_LENGTH, "LENGTH");
                            row.SetValue(prf.PRF_NAM, "LABEL");
                            row.SetValue(prf.PRF_DES, "COMMENT");
                        });
                        if (profilesWithoutEquality?.Count > 0)
                        {
                            var profilesList = new SortableBindingList<ProfileEquality_Row>(profilesWithoutEquality);
                            using (var equalityForm = new FormSelectProfileEqualityManager(profileTable, profileEqualityTable, profilesList))
                            {
                                // The equality table is registered with SpDatabase before the
                                // dialog so the user's choices can be saved, and it is
                                // unregistered again when the dialog ends with anything but OK.
                                if (!SpDatabase.Contains(profileEqualityTable))
                                {
                                    SpDatabase.Add(profileEqualityTable);
                                }
                                equalityForm.Load();
                                if (equalityForm.ShowDialog(Form) != System.Windows.Forms.DialogResult.OK)
                                {
                                    SpDatabase.Remove(profileEqualityTable);
                                }
                            }
                        }
                    }
                }

                // The stock import gets the nesting tables, the material and profile equivalences,
                // and the four stock-source toggles read from the form's buttons.
                new StockImport()
                {
                    NestingRow = nestingRow,
                    NestdetTable = nestdetTable,
                    NeststkTable = nestDorrevikTable,
                    ProfileTable = profileTable,
                    ProfileEqualityTable = profileEqualityTable,
                    EquivalenceMaterial = GetMaterialEquivTable(),
                    EquivalenceProfile = GetProfileEquivTable(),
                    MaterialEqualityTable = materialEqualityTable,
                    BradavanMaterialEquality = bradavanMaterialEquality,
                    StockOtherProjectsOfContract = ((FormNesting)Form).btnStockOtherProjectsOfContract.Checked,
                    StockOtherProjects = ((FormNesting)Form).btnStockOtherProjects.Checked,
                    StockOtherNestings = ((FormNesting)Form).btnStockOtherNestings.Checked,
                    StockOtherCompanies = ((FormNesting)Form).btnStockOtherCompanies.Checked,
                }.Run();
            }
            catch (Exception exception)
            {
                // Errors are shown to the user, and the finally block still restores the filter
                // and rebinds the stock views.
                MessageBox.Show(exception);
            }
            finally
            {
                // A blank saved filter is not reapplied, so the table keeps the empty filter set
                // above.
                if (!string.IsNullOrWhiteSpace(oldFilter)) 
                nestdetTable.Filter = oldFilter;
                try
                {
                    // The view table is rebuilt before the tree view gets it, and storage
                    // management is enabled only when the storage table has rows.
                    stockViewTable.BuildTable(false);
                    treeViewStock.NestDorrevikViewTable = stockViewTable;
                    stockViewTable.GestStorage = storageTable.Count > 0;
                    bsStock.DataSource = nestDorrevikTable;
                }
                catch (Exception exception2)
                {
                    // Failures while rebuilding the view are only logged, since an error may
                    // already have been shown above.
                    Log.WriteLog(exception2, "", "", false);
                }
            }
        }

        /// <summary>
        /// The tube nesting runs only when ForceUserToSave returns false.
        /// </summary>
        void OnItemMenuDoNestingClick(object sender, System.EventArgs e)
        {
            if (!ForceUserToSave())
            {
                DoNestingTube();
            }
        }

        /// <summary>
        /// The path finder runs only when ForceUserToSave returns false.
        /// </summary>
        void OnItemMenuPathFinderClick(object sender, System.EventArgs e)
        {
            if (!ForceUserToSave())
            {
                DoPathFinderTube();
            }
        }

        /// <summary>
        /// The document viewer opens only when ForceUserToSave returns false.
        /// </summary>
        void OnItemMenuDocumentViewerClick(object sender, System.EventArgs e)
        {
            if (!ForceUserToSave())
            {
                DoDocViewerTube();
            }
        }
    }
}
