/*
 * Handles the packaging manager's grid, binding-source, background-worker and ship-explorer
 * events. A parts load runs in three steps: the begin handler detaches the current component view
 * from SpDatabase and raises _fillRowInfo and _secondaryFlag, the loading handler builds a data
 * source according to _filter and the current package row, and the completed handler reattaches
 * and filters the table, then clears the flags. The project and fab job handlers clone
 * _currentElement before updating it, then compare the clone with the updated element to decide
 * whether to reload. Explorer node selections go through bgwTreeSelection, which hands the
 * arguments to ApplyTreeSelection and then to its completion handler.
 */
using ElnoRa;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.PackageDet;
using Jalvavel.Forms.Data;
using ZalneBex;
using ZalneBex.Enums;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainPackagingManager : FormStandardManager<FormMainPackaging>
    {
        /// <summary>
        /// The table is taken out of SpDatabase for the duration of the load and added back in dgvParts_LoadDataAutoCompleted;
        /// rnn and rnp stay true until then, which makes bsProject_CurrentItemChanged ignore project changes meanwhile.
        /// </summary>
        private void dgvParts_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            SOLVEVAN_Table spTable = getCurrentComponentView();
            if (spTable != null)
            {
                this.SpDatabase.Remove(spTable);
            }
            this._fillRowInfo = true;
            this._secondaryFlag = true;
            // refreshForm runs after both flags are set, so it sees the load as in progress.
            this.refreshForm();
        }

        private void dgvParts_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            PackageComponentView_Table dataSource = null;

            if (_currentPackageRow != null)
            {
                // The factory's weight type is a static field, so it must be set before any query
                // in this method; WeightType.Net is passed as the default for the package's
                // PKG_TYP_WGT.
                PackageComponentView_Factory.shpTypWgt = ValvoNia.Base.Extensions.ObjectExtensions.ToEnumType<WeightType>(_currentPackageRow.PKG_TYP_WGT, WeightType.Net);
            }
            else
            {
                // Without a current package, the global ShpWeightType parameter applies instead.
                PackageComponentView_Factory.shpTypWgt = ValvoNia.Base.Param.ShpWeightType;
            }

            // The quantity is the package's PKG_QTY, converted with 0 as the fallback, or 1 when
            // there is no package; for example, PKG_QTY 4 passes 4 to whichever query runs below.
            int specialPackQuantity = (_currentPackageRow != null) ? _currentPackageRow.PKG_QTY.ToInt32(0) : 1;

            if (_filter == MainShippingFilter.MefFilter)
            {
                int mefId = this._currentElement.ID;
                // An entered PAF project id overrides the current element only while
                // _blockOnEnteredId is set; for example, element 12, _pafProjectId 30 and the flag
                // true means parts of 30 are queried.
                if (_pafProjectId > 0 && _blockOnEnteredId)
                {
                    mefId = _pafProjectId;
                }

                // Each branch stores its result in a different field, so which of
                // _packageComponentViewTable, _packageComponentViewTable2 or _packagePartViewTable
                // holds the shown parts depends on the last load's branch.
                if (IsAnAssembledPackage())
                {
                    this._packageComponentViewTable2 = PackageComponentView_Factory.GetPartsByMefIdWithSite(mefId, specialPackQuantity);
                    dataSource = _packageComponentViewTable2;
                }
                else
                {
                    this._packageComponentViewTable = PackageEltMgr.GetMefParts(mefId, specialPackQuantity);
                    dataSource = _packageComponentViewTable;
                }
            }
            else
            {
                int elementId = this._currentElement.ID;
                int? wsId = null;
                if (_currentPackageRow != null)
                {
                    // wsId stays null when there is no package row, so GetParts then receives null
                    // rather than 0.
                    wsId = _currentPackageRow.WS_ID.ToInt32(0);
                }
                this._packagePartViewTable = PackageEltMgr.GetParts(elementId, wsId, null, specialPackQuantity);
                dataSource = this._packagePartViewTable;
            }

            e.DataSource = dataSource;
        }

        private void dgvParts_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            SOLVEVAN_Table spTable = getCurrentComponentView();
            if (spTable != null)
            {
                // The table is added back first and then given the filter from sagCaptiomForm.
                this.SpDatabase.Add(spTable);
                spTable.Filter = this.sagCaptiomForm();
                // Progress is reported only when the production button is checked and a monitor
                // exists; the table itself is handed over as an IList.
                if (this.form.btnProduction.Checked && this._progressMonitor != null)
                {
                    System.Collections.IList list = (System.Collections.IList)spTable;
                    this._progressMonitor.SetProgress(list);
                }
            }
            // Clearing _fillRowInfo lets bsProject_CurrentItemChanged react again; the package
            // detail reload and panel resize come after the form refresh.
            this._fillRowInfo = false;
            this._secondaryFlag = false;
            this.refreshForm();
            this.LoadBsPackageDetTable();
            this.changeShipPartPanelSize();
        }

        private void PackageTable_RowDataColumnChange(object sender, DataColumnChangeEventArgs e)
        {
            // The column name is upper-cased with the invariant culture, so any casing of WS_ID
            // triggers the menu refresh; other column changes are ignored.
            if (e.Column.ColumnName.ToUpperInvariant() == "WS_ID")
            {
                ControlMenuSPageLevel(true);
                ControlMenuPackages();
            }
        }

        private void PackageDetTable_OnBeforeDeleteRow(object sender, SPDeleteRowEventArgs e)
        {
            try
            {
                PackageDet_Row packageDetRow = e.Row as PackageDet_Row;
                if (packageDetRow != null)
                {
                    // The row about to be deleted is passed alone, against the current package
                    // row, so quantities are synchronized from this before-delete event.
                    this.SynchronizeQuantity(this._currentPackageRow, new PackageDet_Row[]
                    {
                        packageDetRow
                    });
                }
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown; only their message is written to the console.
                Console.WriteLine(ex.Message);
            }
        }

        private void bsProject_CurrentItemChanged(object sender, EventArgs e)
        {
            if (this._fillRowInfo)
            {
                return;
            }
            // The clone holds the previous element, so the comparison below can detect whether the
            // selection really changed.
            Element element = this._currentElement.Clone();
            int comId = -1;
            Project_Row project_Row = base.Form.bsProject.Current as Project_Row;
            // A COM_ID that cannot be converted yields -1 and is treated the same as having no
            // project row.
            if (project_Row != null && (comId = project_Row.COM_ID.ToInt32(-1)) != -1)
            {
                string elementName = project_Row.COM_NAM.ToString();
                this._currentElement.Set(elementName, comId);
                base.Form.btnLevelFilter.SelectedElement = elementName;
            }
            else
            {
                // An empty name with id -1 marks that no element is selected.
                this._currentElement.Set("", -1);
                base.Form.btnLevelFilter.SelectedElement = "";
            }
            if (element != this._currentElement)
            {
                this.asyncRun();
                // Only the project handler also clears the composition tab's selected element.
                this.form.btnLevelComposition.SelectedElement = "";
                this.LoadPackagingFilterView();
                this.LoadUnLoadBsPackageDetTable();
            }
        }

        private void bsFabJobTable_CurrentItemChanged(object sender, EventArgs e)
        {
            Element element = this._currentElement.Clone();
            int mefId = -1;
            Fabjob_Row fabjob_Row = base.Form.bsFabJobTable.Current as Fabjob_Row;
            // MEF_ID follows the same -1 rule as COM_ID in the project handler.
            if (fabjob_Row != null && (mefId = fabjob_Row.MEF_ID.ToInt32(-1)) != -1)
            {
                string elementName = ((object)fabjob_Row.MEF_NAM).ToString();
                this._currentElement.Set(elementName, mefId);
                base.Form.btnLevelFilter.SelectedElement = elementName;
            }
            else
            {
                this._currentElement.Set("", -1);
                base.Form.btnLevelFilter.SelectedElement = "";
            }
            if (element != this._currentElement)
            {
                this.asyncRun();
                this.LoadPackagingFilterView();
                this.LoadUnLoadBsPackageDetTable();
            }
        }

        private void bsPackageTable_CurrentItemChanged(object sender, EventArgs e)
        {
            // Changes raised while the packages grid is processing are ignored entirely.
            if (this.form.dgvPackages.IsProcessing)
            {
                return;
            }
            this.CurrentPackageRowChanged(this.form.bsPackageTable.Current as Package_Row);
        }

        private void bsPackageDetTable_CurrentItemChanged(object sender, EventArgs e)
        {
            // The change handler is skipped while the composition grid is processing, but
            // _currentPackageDetRow below is updated every time, and is set to null when Current
            // is not a PackageDet_Row.
            if (!this.form.dgvComposition.IsProcessing)
            {
                this.CurrentPackageDetRowChanged(this.form.bsPackageDetTable.Current as PackageDet_Row);
            }
            if (this.form.bsPackageDetTable.Current is PackageDet_Row)
            {
                this._currentPackageDetRow = (this.form.bsPackageDetTable.Current as PackageDet_Row);
                return;
            }
            this._currentPackageDetRow = null;
        }

        private void bgwStateString_DoWork(object sender, DoWorkEventArgs e)
        {
            // The weight status text is computed on the worker thread; the completion handler
            // passes it to SetStateString.
            e.Result = this.getWeightStatusText();
        }

        private void bgwStateString_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            base.SetStateString((string)e.Result);
        }

        /// <summary>
        /// Runs on the worker thread but does all its work through Invoke, so ApplyTreeSelection touches the
        /// controls on the UI thread; the args come back as the result for bgwTreeSelection_RunWorkerCompleted.
        /// </summary>
        private void bgwTreeSelection_DoWork(object sender, DoWorkEventArgs e)
        {
            NodeShipExplorerEventArgs nodeShipExplorerEventArgs = e.Argument as NodeShipExplorerEventArgs;
            this.form.Invoke(new Action<NodeShipExplorerEventArgs>(this.ApplyTreeSelection), new object[]
            {
                nodeShipExplorerEventArgs
            });
            e.Result = nodeShipExplorerEventArgs;
        }

        private void bgwTreeSelection_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            NodeShipExplorerEventArgs nodeShipExplorerEventArgs = e.Result as NodeShipExplorerEventArgs;
            // Only a double click on a package node goes further; any other selection ends here.
            if (!nodeShipExplorerEventArgs.DoubleClick || nodeShipExplorerEventArgs.TypeData != TvShipDataType.Package)
            {
                return;
            }
            if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelComposition)
            {
                // Already on the composition tab, the view is refreshed in place; otherwise only
                // the tab is switched.
                this.UpdateView(false);
            }
            else
            {
                this.form.spTabStrip1.SelectedTab = this.form.btnLevelComposition;
            }
        }

        private void ApplyTreeSelection(NodeShipExplorerEventArgs args)
        {
            // _lastPosition is reset on every selection and only a site node sets it, to its
            // SiteId.
            this._lastPosition = 0;
            // With an active filter, a node belonging to another filter id first searches the
            // package grid for that id.
            if (this._filter != MainShippingFilter.AnyFilter && this._currentElement.ID != args.FilterId)
            {
                this.SearchPackageTableGrid(args.FilterId);
            }

            if (args.TypeData == TvShipDataType.Package)
            {
                // Nothing happens for a package node that is already the current package row.
                if (this._currentPackageRow == null || this._currentPackageRow.PKG_ID.ToInt32(0) != args.PkgId)
                {
                    if (this.form.spTabStrip1.SelectedTab != base.Form.btnLevelPackage)
                    {
                        // The package id is kept in _execTestPosition while switching to the
                        // package tab, and the method returns without searching.
                        this._execTestPosition = args.PkgId;
                        this.form.spTabStrip1.SelectedTab = this.form.btnLevelPackage;
                        return;
                    }
                    // When SearchPackageTable finds nothing for the node's CarId, the package id
                    // is kept and the view is reloaded.
                    if (!this.SearchPackageTable(args.CarId))
                    {
                        this._execTestPosition = args.PkgId;
                        this.UpdateView(false);
                        return;
                    }
                }
            }
            else
            {
                if (args.TypeData == TvShipDataType.Site)
                {
                    this._lastPosition = args.SiteId;
                    this.UpdateView(false);
                    return;
                }
                // Any other node type refreshes the view only if the selected node is a filter
                // node and the composition or package tab is showing.
                if (this.form.shipExplorer.SelectedNode is IFilterNode && (this.form.spTabStrip1.SelectedTab == this.form.btnLevelComposition || this.form.spTabStrip1.SelectedTab == this.form.btnLevelPackage))
                {
                    this.UpdateView(false);
                }
            }
        }

        private void OnShipExplorerNodeSelected(object sender, NodeShipExplorerEventArgs e)
        {
            // Selections are dropped, not queued, while the tree worker is busy or the email
            // selection thread is alive.
            if (!this.form.bgwTreeSelection.IsBusy && (this._emailSelectionThread == null || !this._emailSelectionThread.IsAlive))
            {
                this.form.bgwTreeSelection.RunWorkerAsync(e);
            }
        }

        private void shipExplorer_BeginLoad(object sender, EventArgs e)
        {
            // _previewFlag stays true for the whole tree load, and refreshButton reads it.
            this._previewFlag = true;
            this.refreshButton();
        }

        private void shipExplorer_EndLoad(object sender, EventArgs e)
        {
            string name = null;
            if (this.form.shipExplorer.RootNode != null && this.form.shipExplorer.RootNode.Nodes.Count > 0)
            {
                // A search project id takes precedence over a PAF id and is used only once, being
                // reset to -1 here.
                if (this._searchProjectId > 0)
                {
                    name = FilterNode.GetNodeFilterName(new Element("", this._searchProjectId));
                    this._searchProjectId = -1;
                }
                else if (this._pafProjectId > 0)
                {
                    name = FilterNode.GetNodeFilterName(new Element("", this._pafProjectId));
                    // With _blockOnEnteredId set, the PAF id survives the load, so later tree
                    // loads and MEF parts queries keep using it.
                    if (!this._blockOnEnteredId)
                    {
                        this._pafProjectId = -1;
                    }
                }
                if (!string.IsNullOrWhiteSpace(name))
                {
                    DevComponents.AdvTree.Node[] nodes = this.form.shipExplorer.RootNode.Nodes.Find(name, false);
                    // Zero or several matching nodes leave the explorer's selection unchanged.
                    if (nodes.Length == 1)
                    {
                        this.form.shipExplorer.SelectedNode = nodes[0];
                    }
                }
            }
            this._previewFlag = false;
            this.refreshButton();
        }

        private void ScanDockPanel_VisibilityChanged(object sender, EventArgs e)
        {
            // Shown panel: start tree loading unless already loading. Hidden panel: cancel is
            // called only when a load is in progress.
            if (this._scanDockPanel.Visible)
            {
                if (!this.form.shipExplorer.IsLoading)
                {
                    this.ReloadTree();
                    return;
                }
            }
            else if (this.form.shipExplorer.IsLoading)
            {
                this.form.shipExplorer.CancelLoading();
            }
        }
    }
}
