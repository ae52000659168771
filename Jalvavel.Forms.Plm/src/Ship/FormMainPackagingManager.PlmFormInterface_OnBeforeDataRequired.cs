/*
 * Supplies and refreshes the data behind the packaging form's grids. The before-data-required
 * handler checks the requested table's type and registers, under the property name of the grid's
 * progress-monitor column, a LoadView delegate that returns the matching monitor DataView. Only
 * the first matching branch runs. The late-loading handlers add and redraw the package list. When
 * monitor initialization completes, the form releases its lock, lifts binding suspension and
 * refreshes. The project state filter is rebuilt as a semicolon-separated clause list that is kept
 * in sync across the project table, the filter grid and the ship explorer.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DevComponents.Schedule.Model;
using Jalvavel.Solrozo.Base;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.ProjectManager;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Project;
using NormeLin.Plm;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.PackageDet;
using Jalvavel.Edition;
using Jalvavel.Forms.Data;
using Jalvavel.Logic;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.ProgressMonitor;
using TeldaRia;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security.AccessControl;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using MessageBox = ElnoRa.MessageBox;
using Point = System.Drawing.Point;
using Project_Row = NormeLin.Base.Project.Project_Row;
using Project_Table = NormeLin.Base.Project.Project_Table;
using Size = System.Drawing.Size;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainPackagingManager : FormStandardManager<FormMainPackaging>
    {
        private void PlmFormInterface_OnBeforeDataRequired(object sender, ElnoRa.Data.Alridex.DataReqiredEventArgs e)
        {
            // A full Project_Table and a list of selected project rows share one branch. Only the
            // list form narrows the query by key.
            if (e.Table is Project_Table || e.Table is List<NormeLin.Base.Project.Project_Row>)
            {
                #region Load filterByProjectView
                // For a whole Project_Table this stays null and is handed to the query as null.
                HashSet<int> pKeyFilters = null;
                if (e.Table is List<NormeLin.Base.Project.Project_Row>)
                {
                    pKeyFilters = new HashSet<int>();
                    foreach (NormeLin.Base.Project.Project_Row item in (List<NormeLin.Base.Project.Project_Row>)e.Table)
                    {
                        // The set drops duplicate COM_ID values. Each ID is converted through
                        // ToInt32 with 0 as its default argument.
                        pKeyFilters.Add(item.COM_ID.ToInt32(0));
                    }
                }

                // The 'as' cast yields null if the column is missing or of another type, and the
                // next line dereferences it. This column must therefore exist as a
                // ProgressMonitorColumn.
                var pdgvProjectFilter = this.form.dgvProjectFilter.Columns["Sp.Forms.Plm.Ship.FormMainPackaging.dgvProjectFilter"] as ElnoRa.ProgressMonitorColumn;

                // The lambda captures pKeyFilters and e.Connection. The query runs only when the
                // monitor invokes the delegate, not when it is registered.
                e.Data.Add(pdgvProjectFilter.ProgressDataPropertyName, new ElnoRa.Data.Alridex.LoadView((s, o, p) => NormeLin.Plm.Ship.Todo.TodoQueriesFactory.GetProjectNestedAssemblyDataMonitor1(pKeyFilters, e.Connection)));
                e.ProgressType.Add(pdgvProjectFilter.ProgressDataPropertyName, Jalvavel.Processes.Plm.ProgressMonitor.ProgressType.Materiel);
                // Only the two filter grids (project and nesting) register a Superpose entry. The
                // assembly, parts and composition branches do not.
                e.Superpose.Add(pdgvProjectFilter.ProgressDataPropertyName, true);
                return;
                #endregion
            }

            if (e.Table is NormeLin.Plm.Fabjob.Fabjob_Table)
            {
                #region Load filterByNestingView
                var dgvMefFilter = this.form.dgvMefFilter.Columns["Sp.Forms.Plm.Ship.FormMainPackaging.dgvMefFilter"] as ElnoRa.ProgressMonitorColumn;

                // The nesting filter is scoped by the current company ID rather than by any
                // selected element.
                e.Data.Add(dgvMefFilter.ProgressDataPropertyName, new ElnoRa.Data.Alridex.LoadView((s, o, p) => NormeLin.Plm.Ship.Todo.TodoQueriesFactory.GetMefAssemblyToPackNestedAssemblyDataMonitor(ValvoNia.Base.CurrentCompany.ID, e.Connection)));

                e.ProgressType.Add(dgvMefFilter.ProgressDataPropertyName, Jalvavel.Processes.Plm.ProgressMonitor.ProgressType.Materiel);
                e.Superpose.Add(dgvMefFilter.ProgressDataPropertyName, true);

                return;
                #endregion
            }

            if (e.Table is NormeLin.Plm.Ship.PackageComponentView.PackageAssemblyView_Table)
            {
                #region LoadAssembliesView
                var pdgvAssemblies = this.form.dgvAssemblies.Columns["Sp.Forms.Plm.Ship.FormMainPackaging.dgvAssemblies"] as ElnoRa.ProgressMonitorColumn;
                var pPackageAssemblyView_Table = e.Table as NormeLin.Plm.Ship.PackageComponentView.PackageAssemblyView_Table;
                // Reads row 0, so the table must hold at least one row. The project key is taken
                // now, and the query that uses it is deferred.
                var pProjectKey = pPackageAssemblyView_Table[0].COM_ID.ToInt32(0);
                e.Data.Add(pdgvAssemblies.ProgressDataPropertyName, new ElnoRa.Data.Alridex.LoadView((s, o1, p) => NormeLin.Plm.Ship.Todo.TodoQueriesFactory.GetAssemblyDataMonitorByProject(pProjectKey, e.Connection)));
                e.ProgressType.Add(pdgvAssemblies.ProgressDataPropertyName, Jalvavel.Processes.Plm.ProgressMonitor.ProgressType.Materiel);
                #endregion
                return;
            }

            if (e.Table is NormeLin.Plm.Ship.PackageComponentView.PackagePartView_Table || e.Table is NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Table)
            {
                #region LoadParts

                var pdgvParts = this.form.dgvParts.Columns["Sp.Forms.Plm.Ship.FormMainPackaging.dgvParts"] as ElnoRa.ProgressMonitorColumn;
                // Unlike the other branches, the parts query executes immediately. The delegate
                // only returns the view that was already built.
                var dataMonitorView = default(DataView);

                if (this._filter == MainShippingFilter.MefFilter)
                {                    
                    int pMefId = this._currentElement.ID;
                    // Example: if _currentElement.ID is 12 and _mefId is 7, the query uses 7 when
                    // the flag is set and 12 otherwise. A _mefId of 0 or less is never used.
                    if (this._partsFilterOnSelectedAssemblyWithLastPackageQty && this._mefId > 0)
                        pMefId = this._mefId;

                    dataMonitorView = NormeLin.Plm.Ship.Commons.QueriesFactory.GetPartsDataMonitorByMefId(pMefId, e.Connection);
                }
                else
                {
                    // Outside the nesting filter, the selected element's ID is treated as the
                    // component key.
                    var pSelectedProductKey = this._currentElement.ID;
                    dataMonitorView = NormeLin.Plm.Ship.Commons.QueriesFactory.GetPartsDataMonitorByComId(pSelectedProductKey, e.Connection);
                }                                              

                e.Data.Add(pdgvParts.ProgressDataPropertyName, new ElnoRa.Data.Alridex.LoadView((s, o, p) => dataMonitorView));
                e.ProgressType.Add(pdgvParts.ProgressDataPropertyName, Jalvavel.Processes.Plm.ProgressMonitor.ProgressType.Materiel);
                #endregion                
                return;
            }

            if (e.Table is NormeLin.Plm.Ship.PackageDet.PackageDet_Table)
            {                
                #region Load PackageMonitorView
                var pdgvPackageComposition = this.form.dgvComposition.Columns["Sp.Forms.Plm.Ship.FormMainPackaging.dgvPackageComposition"] as ElnoRa.ProgressMonitorColumn;

                // The composition monitor takes no key and no connection from the event.
                e.Data.Add(pdgvPackageComposition.ProgressDataPropertyName, new ElnoRa.Data.Alridex.LoadView((s, o, p) => NormeLin.Plm.Ship.Todo.TodoQueriesFactory.GetPackageAssemblyCompositionDataMonitor()));

                e.ProgressType.Add(pdgvPackageComposition.ProgressDataPropertyName, Jalvavel.Processes.Plm.ProgressMonitor.ProgressType.Materiel);

                return;
                #endregion                
            }
        }

        private System.Data.DataView GetDetDataMonitor(NormeLin.ConnectionFlavorBase pCnx = null)
        {
            // Callers may omit the connection. It then falls back to the main PLM connection.
            if (pCnx == null)
            {
                pCnx = NormeLin.ConnexionManager.PlmMain;
            }

            var ret = default(System.Data.DataView);
            if (_filter == MainShippingFilter.MefFilter)
            {
                var pMefId = this._currentElement.ID;
                // A positive _mefId replaces the current element's ID. For example, ID 12 with
                // _mefId 7 gives 7, while _mefId 0 keeps 12.
                if (_mefId > 0 && pMefId != this._mefId)
                {
                    pMefId = _mefId;
                }

                ret = NormeLin.Plm.Ship.Commons.QueriesFactory.GetPackageCompositionDataMonitorByMefId(pMefId, pCnx);
            }
            else
            {
                var pPackageAssemblyKey = this._currentElement.ID;
                // The same override rule applies to the component key: a positive stored key that
                // differs from the current ID wins.
                if (_generalAssemblyPackageQtyForAssembliesProduct > 0 && pPackageAssemblyKey != this._generalAssemblyPackageQtyForAssembliesProduct)
                {
                    pPackageAssemblyKey = _generalAssemblyPackageQtyForAssembliesProduct;
                }

                ret = NormeLin.Plm.Ship.Commons.QueriesFactory.GetPackageCompositionDataMonitorByComId(pPackageAssemblyKey, -1, pCnx);
            }
            return ret;
        }

        private void ProgressMonitorManager_DataRowStateChanged(object sender, IList e)
        {
            // Recomputed on every row state change, so production stays disabled for as long as
            // the monitor reports work in progress.
            this.form.btnProduction.Enabled = ! this._progressMonitor.IsInProgress();
        }
        private void PlmFormInterface_OnLateLoadingDataRequiredEigen(object sender, ElnoRa.Data.Alridex.LateLoadingDataRequiredEventArgs e)
        {           
            if (e.Table is NormeLin.Plm.Ship.Package.Package_Table)
            {
                #region Package
                var pDataView = NormeLin.Plm.Ship.Commons.QueriesFactory.GetPackagesLiv(ValvoNia.Base.CurrentCompany.ID, e.Connection);
                // One DataView instance is registered under two keys, so both consumers share the
                // same rows and filtering.
                e.Data.Add("Sp.Forms.Plm.Ship.FormMainPackaging.dgvPackages", pDataView);
                e.Data.Add("Sp.Forms.Plm.Ship.FormMainPackaging.dgvPackages.Liv", pDataView);
                #endregion
            }
        }

        private void PlmFormInterface_OnPostLateLoadingDataRequiredEigen(object sender, ElnoRa.Data.Alridex.LateLoadingDataRequiredEventArgs e)
        {
            if (e.Table is NormeLin.Plm.Ship.Package.Package_Table)
            {
                #region Package
                // Redraws the package grid after its late-loaded data has been attached.
                this.form.dgvPackages.Refresh();
                #endregion
            }
        }

        private void ProgressMonitorManager_DataInitializationCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

            //Libérer la ressource Lock
            if (this._lock != null)
            {
                // The lock is deleted and cleared only when it is set. An unset lock object stays
                // in the field.
                if (this._lock.IsSet)
                {
                    this._lock.Delete();
                    this._lock = null;
                }
            }

            // Binding is resumed before the two refreshes, so that they operate on bound data.
            if (this.SuspendBindingNormeLinBase)
                this.SuspendBindingNormeLinBase = false;

            RefreshPlmDetEditingControl(true);
            RefreshPlmAdrView();
        }

        /// <summary>
        /// Génération du Weeding
        /// </summary>
        private bool GenerateWeeding(NormeLin.Plm.Ship.Commons.IDetRow[] rowsMix, int pQty=1)
        {
            // The 'as' cast turns any row that is not a PackageComponentView_Row into a null
            // element instead of throwing. The rows are then applied with the Copy effect and the
            // given quantity.
            var pRows = rowsMix.Select(dr => dr as NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Row).ToList();
            return UpdateShippingQty(pRows, DragDropEffects.Copy, pQty);
        }

        private void UpdateProjectTableViewFilter()
        {
            #region Load FilterSate
            // Reads the current selection from the form's state selector, which must be an
            // EnumSelectorItem<DrawingStatus>.
            this.UpdateProjectTableViewFilterPlus(((EnumSelectorItem<DrawingStatus>)this.form.projectMgrStateFilterSelector).GetSelectedValues());
            #endregion
        }

        private void UpdateProjectTableViewFilterPlus(DrawingStatus[] state)
        {

            var clauseState = default(string);
            // The selector is disabled while the filter is rebuilt. The finally block re-enables
            // it and resets the wait cursor, even on failure.
            this.form.projectMgrStateFilterSelector.Enabled = false;

            try
            {
                #region LoadFilterSate 
                var filteredProperty = "COM_STATUT";

                if (!state.IsNull())
                {
                    // Builds "COM_STATUT=" followed by the status clause. A null state leaves
                    // clauseState null.
                    clauseState = filteredProperty + '=' + state.ToStringClause();
                }

                var pFilters = new List<String>();
                if (!string.IsNullOrWhiteSpace(this._projectTable.Filter))
                {
                    // Splits the existing filter on ';', drops empty entries and trims each
                    // clause.
                    pFilters = this._projectTable.Filter.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries).Select(clause => clause.Trim()).ToList();
                }

                // Removes only the first clause containing "COM_STATUT". Example: "A=1;
                // COM_STATUT=x" becomes ["A=1", "COM_STATUT=x"], then index 1 is removed before
                // the new clause is appended.
                var pIndex = pFilters.FindIndex((s) => s.Contains(filteredProperty));
                if (pIndex >= 0)
                {
                    pFilters.RemoveAt(pIndex);
                }
                if (!string.IsNullOrWhiteSpace(clauseState))
                {
                    pFilters.Add(clauseState);
                }
                else
                {
                    // With no state clause, the filtered-property list below receives an array
                    // holding a single null.
                    filteredProperty = null;
                }

                // The grid and the explorer receive only the state clause, not the combined
                // filter. The table receives the combined filter.
                this.form.dgvProjectFilter.SetAdditionalFilter(clauseState);
                this.form.shipExplorer.Filter = clauseState;

                // Rejoins the clauses with ';'. For the example above, this gives
                // "A=1;COM_STATUT=…" with the new status clause last.
                this._projectTable.Filter = string.Join(";", pFilters);
                ((Table<Project_Row>)this._projectTable).SetFilteredPropertyList(new string[] { filteredProperty });

                #endregion
            }
            catch (Exception exc)
            {
                // On any error, the whole table filter is removed and the property list is cleared
                // before the exception is shown.
                this._projectTable.RemoveFilter();
                ((Table<Project_Row>)this._projectTable).SetFilteredPropertyList((String[])null);
                MessageBox.Show(exc);
            }
            finally
            {
                this.form.projectMgrStateFilterSelector.Enabled = true;
                this.ResetWaitCursor();
            }
        }

        private void Plm_ProjectMgrStateFilterChanged(object sender, EventArgs e)
        {
            var pSelector = sender as ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelector;
            // The sender is expected to be the state selector itself. Its selection is read
            // through the same cast used by UpdateProjectTableViewFilter.
            UpdateProjectTableViewFilterPlus(((EnumSelectorItem<DrawingStatus>)pSelector).GetSelectedValues());
        }

        public void AbortResultSelection()
        {
            // Clears the three result callbacks first. If the worker thread is still alive,
            // cancellation of its command is requested on the main PLM connection.
            this._threadResultInProgress = null;
            this._threadResultReturns = null;
            this._threadResultFinish = null;

            if (this._threadResult != null)
            {
                if (this._threadResult.IsAlive)
                {
                    NormeLin.ConnectionFlavorBase pConnexion = NormeLin.ConnexionManager.PlmMain;

                    pConnexion.CancelThreadCommand(this._threadResult);
                }
            }
            // The thread reference is dropped whether or not the thread was alive or cancelled.
            this._threadResult = null;
        }
    }
}
