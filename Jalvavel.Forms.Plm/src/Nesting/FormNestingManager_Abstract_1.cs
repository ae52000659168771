/*
 * Supplies the private and protected helpers of the generic nesting manager. Lazy loaders fetch
 * equivalence and business-length tables once per company or nesting and cache them in fields.
 * Parameter checks depend on the nesting type, display and filter updates cover the part, stock
 * and cutting views, and empty virtual hooks are left for derived managers to override. The
 * equivalence getters share their cached fields with InitMaterialAndProfileEquivTables, which
 * clears two of them so the next call reloads. DistinctMaterial and DistinctTreatment throw for
 * any nesting type other than Meb or MET, so the getters that call them need one of these set
 * first.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DlhSoft.Windows.Controls;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using NormeLin;
using NormeLin.Base.Equivalence;
using NormeLin.Base.PlateBizLen;
using NormeLin.Base.ProfileBizLength;
using NormeLin.Base.Project;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Part;
using NormeLin.Plm.Plan;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.Ship;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Feedback;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Ship;
using Jalvavel.Logic;
using ZalneBex;
using Jalvavel.Pni;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.Nesting;
using Jalvavel.Processes.Plm.Tube;
using TeldaRia;
using DevComponents.DotNetBar.Schedule;
using ValvoNia.Base.Extensions;
using Jalvavel.Fnc;
using DevComponents.DotNetBar.Keyboard;

#endregion

namespace Jalvavel.Forms.Plm.Nesting
{
	/// <summary>
    /// Represents the nesting manager.
    /// </summary>
    /// <typeparam name="T">The type of the form nesting.</typeparam>
    /// <seealso cref="Jalvavel.Forms.Data.FormStandardManager{T}" />
	public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
	{
        #region Private Methods

        /// <summary>
        /// Pushes the chosen unit to each stock and cutting view, then either refreshes the stock
        /// progress tree or builds it on first use; the optimize cutting table is refreshed through
        /// its own UpdateDisplayUnit, which takes no unit argument.
        /// </summary>
        private void UpdateUnitsTables(Unite displayUnit)
		{
            // Stock
            this.nestdetTable.ChangeDisplayUnit(displayUnit);
			this.nestDorrevikTable.ChangeDisplayUnit(displayUnit);
			this.stockViewTable.ChangeDisplayUnit(displayUnit);
			this.generalNestingPreviewPanel.ChangeDisplayUnit(displayUnit);

			// Imbrication
			this.optimizeCuttingViewTable.UpdateDisplayUnit();
			this.currentNestingPreviewPanel.ChangeDisplayUnit(displayUnit);

			// Tree imbrication stock
			if (null != this.tvNestingProgressStock)
			{
				// The tree is optional; when present it gets the unit first so the nodes resumed
				// or built below show values in that unit.
				this.tvNestingProgressStock.ChangeDisplayUnit(displayUnit);
				if (this.tvNestingProgressStock.IsLoaded())
				{
					// An already loaded tree is resumed against the three current tables instead
					// of being rebuilt.
					this.tvNestingProgressStock.ResumeTree(this.nestdetTable, this.stockViewTable, this.optimizeCuttingViewTable);
				}
				else
				{
					// On first load the tree is filled twice, once from the nestdet table and once
					// from the stock view table, each paired with the optimize cutting table.
					this.tvNestingProgressStock.LoadTree(nestdetTable, optimizeCuttingViewTable);
					this.tvNestingProgressStock.LoadTree(this.stockViewTable, this.optimizeCuttingViewTable);
				}
			}
        }

        /// <summary>
        /// Builds a contract path down to piece level from the first selected part row, taking the
        /// drawing, assembly and piece IDs from it, while the ALL and Contract levels carry no ID.
        /// Returns null when nothing is selected or the first selected item is not a Nestdet_Row.
        /// </summary>
        private ContractElementDef BuildNestdetContractElementDef()
        {
            if (this.dgvPart.SelectedRow.Count > 0)
            {
                if (this.dgvPart.SelectedRow[0].DataBoundItem is Nestdet_Row nestdetRow)
                {
                    var lvl0ContractElement = new ContractElement(Level.ALL, null);
                    var lvl1ContractElement = new ContractElement(Level.Contract, null);
                    var lvl2ContractElement = new ContractElement(Level.DWG, nestdetRow.DWG_ID.ToInt32());
                    var lvl3ContractElement = new ContractElement(Level.ASS, nestdetRow.ASS_ID.ToInt32());
                    var lvl4ContractElement = new ContractElement(Level.PCE, nestdetRow.PCE_ID.ToInt32());
                    return new ContractElementDef(lvl0ContractElement, lvl1ContractElement, lvl2ContractElement, lvl3ContractElement, lvl4ContractElement, Level.PCE);
                }
            }

            return null;
        }

        /// <summary>
        /// Collects the IDs of the current company's workstations whose WS_CUT parameter equals "1"
        /// into bradavanLaserWsId, replacing any earlier list, and returns whether at least one was
        /// found; a null list compares as false.
        /// </summary>
        private bool LoadWorkstationList()
        {
            var wsTab = Ws_Factory.GetWsWithParamValue(CurrentCompany.ID, "WS_CUT", "1", false);
            this.bradavanLaserWsId = wsTab.Select(ws => ws.WS_ID.ToInt32()).ToList();
            return this.bradavanLaserWsId?.Count > 0;
        }

        /// <summary>
        /// Runs the tube creator process in its CREATE_PROGRAM_OF_ORDER mode for the given part
        /// references, with logging on and no cancellation offered. Exceptions raised while setting
        /// up or starting it are logged rather than rethrown.
        /// </summary>
        private void LaunchTubeCreator(Dictionary<int, int> linesToUpdate)
        {
            FormProcess formProcess = new FormProcess(new SolrozoTubeCreator(), false, true);
            try
            {
                var args = new SolrozoTubeCreatorRunArgs(SolrozoTubeCreatorRunArgs.SolrozoTubeCreatorCommand.CREATE_PROGRAM_OF_ORDER)
                {
                    PartReferencesToUpdate = linesToUpdate
                };

                formProcess.LogEnabled = true;
                formProcess.WorkerSupportsCancellation = false;
                // The task returned by RunWorkerAsync is discarded, so this method does not wait
                // for the process to finish.
                _ = formProcess.RunWorkerAsync(args);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, MDesc, "");
            }
            finally
            {
                formProcess?.Dispose();
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Gets the material equivalence table.
        /// </summary>
        /// <returns>Equivalence_Table.</returns>
        protected Equivalence_Table GetMaterialEquivTable()
        {
            // Loaded only while the cache is empty, so the choice between the fabrication job's
            // material equivalences and the profile table for ID -1 is made once; a later change
            // of Param.EquivNuance takes effect only after InitMaterialAndProfileEquivTables.
            if (null == this.equivMaterialTable)
            {
                if (Param.EquivNuance && DistinctMaterial())
                    this.equivMaterialTable = Equivalence_Factory.GetEquivMaterialForFabjob(nestingRow.MEF_ID.ToInt32());
                else
                    this.equivMaterialTable = Equivalence_Factory.GetEquivProfileForProfile(-1);
                // The partial company equivalence for this nesting is shared with
                // GetProfileEquivTable; whichever getter runs first loads it, and
                // InitMaterialAndProfileEquivTables does not clear it.
                if (this.bradavanComIdEquivPartial == null)
                {
                    this.bradavanComIdEquivPartial = Project_Factory.BradavanComidPartialEquiv(nestingRow.NES_ID.ToInt32());
                }
            }
            return this.equivMaterialTable;
        }

        /// <summary>
        /// Gets the stock material equivalence table.
        /// </summary>
        /// <returns>Equivalence_Table.</returns>
        protected Equivalence_Table GetStockMaterialEquivTable()
        {
            // Stock equivalences exist only when nuance equivalence is on and the nesting type
            // distinguishes material; otherwise null is returned and any cached table is left
            // untouched.
            if (Param.EquivNuance && DistinctMaterial())
            {
                if (this.equivSparsesTable == null)
                {
                    this.equivSparsesTable = Equivalence_Factory.GetStockEquivMaterialForCompany(CurrentCompany.ID);
                }
                return this.equivSparsesTable;
            }
            return null;
        }

        /// <summary>
        /// Gets the profile equivalence table.
        /// </summary>
        /// <returns>Equivalence_Table.</returns>
        protected Equivalence_Table GetProfileEquivTable()
        {
            // With profile equivalence off, null is returned and neither the profile table nor the
            // partial equivalence is loaded.
            if (Param.EquivProfile)
            {
                if (null == this.equivProfileTable)
                {
                    this.equivProfileTable = Equivalence_Factory.GetEquivProfileForFabjob(nestingRow.MEF_ID.ToInt32());
                }
                if (this.bradavanComIdEquivPartial == null)
                {
                    this.bradavanComIdEquivPartial = Project_Factory.BradavanComidPartialEquiv(nestingRow.NES_ID.ToInt32());
                }
                return this.equivProfileTable;
            }
            return null;
        }

        /// <summary>
        /// Gets the gestione T.
        /// </summary>
        /// <returns>PartBarState.</returns>
        protected PartBarState GetGestionT()
        {
            // The result is computed once and cached in partBarState; later calls return it without
            // re-initialising gestionTObject. Without a gestion object the state is NONE.
            if (!this.partBarState.HasValue)
            {
                if (null != this.gestionTObject)
                {
                    this.gestionTObject.Reinit();
                    this.partBarState = this.gestionTObject.GetGestionT();
                }
                else
                {
                    this.partBarState = PartBarState.None;
                }
                // The preview panel learns whether the state is T only when the state is first
                // computed; a panel assigned later does not receive it from this method.
                if (this.currentNestingPreviewPanel != null)
                {
                    this.currentNestingPreviewPanel.GestionT = this.partBarState == PartBarState.T;
                }
            }
            return this.partBarState.Value;
        }

        /// <summary>
        /// Gets the profile biz length table.
        /// </summary>
        /// <returns>ProfileBizLength_Table.</returns>
        protected ProfileBizLength_Table GetProfileBizLengthTable()
        {
            // Loaded once for the current company and kept for the life of the manager, since
            // nothing here clears the field.
            if (null == this.profileBizLengthTable)
            {
                this.profileBizLengthTable = ProfileBizLength_Factory.GetByCPY_ID(CurrentCompany.ID);
            }
            return this.profileBizLengthTable;
        }

        /// <summary>
        /// Gets the plate biz length table.
        /// </summary>
        /// <returns>PlateBizLen_Table.</returns>
        protected PlateBizLen_Table GetPlateBizLengthTable()
        {
            // Cached the same way as the profile business lengths, keyed on the current company at
            // first call.
            if (null == this.plateBizLengthTable)
            {
                this.plateBizLengthTable = PlateBizLen_Factory.GetByCpyId(CurrentCompany.ID);
            }
            return this.plateBizLengthTable;
        }

        /// <summary>
        /// Inits the material and profile equiv tables.
        /// </summary>
        protected void InitMaterialAndProfileEquivTables()
        {
            // Clearing these two fields makes the next GetProfileEquivTable or
            // GetMaterialEquivTable call reload from the factory; the stock table and the partial
            // equivalence stay cached.
            this.equivProfileTable = null;
            this.equivMaterialTable = null;
        }

        /// <summary>
        /// Determines whether the nesting distinct the material.
        /// </summary>
        /// <returns><c>true</c> if the current nesting distinct the material; otherwise, <c>false</c>.</returns>
        /// <exception cref="System.InvalidOperationException"></exception>
        protected bool DistinctMaterial()
        {
            // Meb and MET read separate parameters; any other nesting type throws
            // InvalidOperationException, which also reaches callers such as the equivalence
            // getters.
            if (this.nestingType == NestingType.Meb) return Param.MebDistinctMaterial;
            if (this.nestingType == NestingType.MET) return Param.MetDistinctMaterial;
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Determines whether the current nesting distinct the treatment.
        /// </summary>
        /// <returns><c>true</c> if the current nesting distinct the treatment; otherwise, <c>false</c>.</returns>
        /// <exception cref="System.InvalidOperationException"></exception>
        protected bool DistinctTreatment()
        {
            if (this.nestingType == NestingType.Meb) return Param.MebDistinctTreatment;
            // MET nestings never distinguish treatment, whatever the parameters say.
            if (this.nestingType == NestingType.MET) return false;
            throw new InvalidOperationException();
        }

        /// <summary>
        /// The base hooks from here on do nothing unless noted; cancel is passed by reference so an
        /// override can report back to the caller.
        /// </summary>
        protected virtual void OnBeforeWsChanging(int wsId, string wsName, ref bool cancel)
        {

        }

        protected virtual void OnNestdetWsChanged(int wsId, string wsName, List<Nestdet_Row> bradavanNestdetRow)
        {
        }

        /// <summary>
        /// Unlike the other hooks, the base version disposes the current 3D cut manager and
        /// rebuilds one over the whole nestdet table at the All level, so overrides that skip the
        /// base call lose this reload. The UIDs and the cut plate flag are not used here.
        /// </summary>
        protected virtual void OnNestdetAdded(string[] nestdetUids, bool isCutPlateNesting = false)
        {
            this.cam3DNestdetmanager.Dispose();
            this.cam3DNestdetmanager = new Cam3DNestdetTableManager(this.nestdetTable);
            this.cam3DNestdetmanager.Context.Level = Cam3DUpdateLevel.All;
            this.cam3DNestdetmanager.Load();
        }

        /// <summary>
        /// Called when [plate offcut reload].
        /// </summary>
        /// <param name="nestdetUids">The nestdet uids.</param>
        protected virtual void OnPlateOffcutReload(List<string> nestdetUids)
        {

        }

        /// <summary>
        /// Called when [CMB part popup open].
        /// </summary>
        /// <param name="bradavanNestdet">The BRADAVAN nestdet row.</param>
        protected virtual void OnCmbPartPopupOpen(List<Nestdet_Row> bradavanNestdet)
        {
        }

        /// <summary>
        /// Called when [bar workstation changed].
        /// </summary>
        /// <param name="oldWsId">The old ws identifier.</param>
        /// <param name="oldWsName">Old name of the ws.</param>
        /// <param name="newWsId">The new ws identifier.</param>
        /// <param name="newWsName">New name of the ws.</param>
        protected virtual void OnBarWorkstationChanged(int oldWsId, string oldWsName, int newWsId, string newWsName)
        {
        }

        /// <summary>
        /// Called when [bar material code changed].
        /// </summary>
        /// <param name="optimizeCutting">The optimize cutting.</param>
        /// <param name="oldMatCodId">The old mat cod identifier.</param>
        /// <param name="newMatCodId">The new mat cod identifier.</param>
        protected virtual void OnBarMaterialCodeChanged(OptimizeCutting optimizeCutting, int oldMatCodId, int newMatCodId)
        {

        }

        /// <summary>
        /// Called when cmb optimize cutting popup open.
        /// </summary>
        /// <param name="bradavanBarGuids">The BRADAVAN bar GUIDS.</param>
        protected virtual void OnCmbOptimizeCuttingPopupOpen(List<string> bradavanBarGuids)
        {

        }

        /// <summary>
        /// Returns false by default; derived managers override it to give their own answer.
        /// </summary>
        protected virtual bool ImbricationAuto()
        {
            return false;
        }

        /// <summary>
        /// Only a change of StockedPlateUse refreshes the preview, and not while the part
        /// configuration dock is the active one.
        /// </summary>
        protected virtual void SelectedOptimizeCuttingPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StockedPlateUse")
            {
                if (this.activeDock != this.config_PartControlDockPanel)
                {
                    this.UpdatePreviewPanel();
                }
            }
        }

        /// <summary>
        /// Called when [nestdet mat code identifier changed].
        /// </summary>
        /// <param name="nestdetRow">The nestdet row.</param>
        protected virtual void OnNestdetMatCodIdChanged(Nestdet_Row nestdetRow)
        {
        }

        /// <summary>
        /// Called when [form workstation manager closed].
        /// </summary>
        /// <param name="wsId">The ws identifier.</param>
        protected virtual void OnFormWorkstationManagerClosed(int wsId)
        {
        }

        /// <summary>
        /// Called when [nestdet mat identifier changed].
        /// </summary>
        /// <param name="bradavanNestdetRow">The BRADAVAN nestdet row.</param>
        protected virtual void OnNestdetMatIdChanged(List<Nestdet_Row> bradavanNestdetRow)
        {

        }

        /// <summary>
        /// Loads the part tools.
        /// </summary>
        protected virtual void LoadPartTools()
        {

        }

        /// <summary>
        /// Applies the state of the not totally nested filter.
        /// </summary>
        protected virtual void ApplyNotTotallyNestedFilter()
        {
            // Both branches act only when the nestdet table exists.
            if (null != this.nestdetTable)
            {
                if (this.form.btnNotTotallyNested.Checked)
                {
                    // The clause is reset to the bare QTY > N_NES text when none is remembered or
                    // the table has no filter yet. Example: with Filter "MAT = 'S'" the clause
                    // becomes " and QTY > N_NES" and the filter becomes "MAT = 'S' and QTY >
                    // N_NES".
                    if (this.notTotallyNestedFilter == null ||
                        string.IsNullOrWhiteSpace(this.nestdetTable.Filter))
                        this.notTotallyNestedFilter = "QTY > N_NES";

                    // The and prefix is added only when another filter is already present, and a
                    // remembered clause that already starts with it is reused as is.
                    if (!string.IsNullOrWhiteSpace(this.nestdetTable.Filter))
                        if (!this.notTotallyNestedFilter.Trim().StartsWith("and "))
                            this.notTotallyNestedFilter = " and " + this.notTotallyNestedFilter;

                    this.nestdetTable.Filter += this.notTotallyNestedFilter;
                    this.nestdetTable.SetFilteredPropertyList("TotallyNested");
                }
                else
                {
                    // Unchecking removes the remembered clause: the whole filter is cleared when
                    // it equals the clause, otherwise the clause text is cut out and other
                    // conditions stay. With no remembered clause nothing changes.
                    if (!string.IsNullOrWhiteSpace(this.notTotallyNestedFilter))
                    {
                        if (this.nestdetTable.Filter == this.notTotallyNestedFilter)
                            this.nestdetTable.RemoveFilter();
                        else
                            if (this.nestdetTable.Filter != null && this.nestdetTable.Filter.Contains(this.notTotallyNestedFilter))
                            this.nestdetTable.Filter = this.nestdetTable.Filter.Replace(this.notTotallyNestedFilter, string.Empty);

                        this.notTotallyNestedFilter = null;
                        this.nestdetTable.SetFilteredPropertyList(null);
                    }
                }
            }
        }

        /// <summary>
        /// The layout, configuration string and loading message are overridable; the base versions
        /// return the shared resources or a fixed key.
        /// </summary>
        protected virtual string GetInitConfigStringLayout()
        {
            return Resources.initConfigStringLayout;
        }

        protected virtual string GetInitConfigString()
        {
            return Resources.initConfigString;
        }

        protected virtual string GetOptimizeCuttingLoadingMessage()
        {
            return "lchargoptid";
        }

        protected void EnableExportButtonState()
        {
            // The button is enabled for status 50 regardless of the other checks, and for status
            // 40 only when the form is editable and statistics exist.
            this.form.btnExport.Enabled = ((this.isReadOnly == false) && (this.statistic != null) && this.nestingRow.NES_STA.ToInt32() == 40) || (this.nestingRow.NES_STA.ToInt32() == 50);
        }

        /// <summary>
        /// Shows the tree view imbrication dock panel and focuses its container, skipping a null
        /// item; any exception is ignored, so a failed focus never stops the caller.
        /// </summary>
        protected void FocusOptimizeCuttingTab()
        {
            try
            {
                DockContainerItem? item = this.ShowDockContainerItem(this.config_TreeViewImbricationControlDockPanel);
                if (item is not null)
                {
                    item.Focus();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Works like FocusOptimizeCuttingTab, for the stock tree panel.
        /// </summary>
        protected void FocusStockTab()
        {
            try
            {
                DockContainerItem? item = this.ShowDockContainerItem(this.config_TreeViewStockControlDockPanel);
                if (item is not null)
                {
                    item.Focus();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks for confirmation before an offcut still used by nestings is deleted. Returns true
        /// when the offcut is unused, or when the user answers OK, which is logged as user input;
        /// Cancel throws PlateOffcutInUseException carrying the usage text. With onlyMsgBox the
        /// usage is only shown and false is returned, with no exception.
        /// </summary>
        internal bool CheckOffcutToDelete(PlateOffcut_Row plateOffcut, int barIdToIgnore = 0, bool onlyMsgBox = false)
        {
            string? title;
            string? message;
            // The lookup uses the current nesting's MEF_ID and passes barIdToIgnore through; a
            // null or empty result counts as not in use and leads straight to true.
            string usingString = PlateOffcut_Factory.GetNesBonUsingPlateOffcut(this.nestingRow.MEF_ID.ToInt32(), plateOffcut.PLO_ID.ToInt32(), false, barIdToIgnore);
            if (!string.IsNullOrEmpty(usingString))
            {
                title = String.Format(
                        Resources.confirmDeleteOffcutPlateGestionTitle,
                            ValvoNia.Base.Traduction.TradWord("wordEquilob"), plateOffcut.PLO_NAM);

                // The message repeats the title, then the translated label and the usage list,
                // separated by blank lines.
                message = title
                        + "\r\n\r\n" + ValvoNia.Base.Traduction.TradWord("LNRUTUSED") + ":"
                        + "\r\n\r\n" + usingString;

                if (onlyMsgBox)
                {
                    ElnoRa.MessageBox.Show(
                        message,
                        title,
                        SP_Message_Image.Information,
                        MessageBoxButtons.OK);

                    return false;
                }

                DialogResult dr = ElnoRa.MessageBox.Show(
                    message,
                    title,
                    SP_Message_Image.Information,
                    MessageBoxButtons.OKCancel);

                if (dr == DialogResult.OK)
                {
                    Log.WriteLog(LogEventType.cUserInput, message ?? "", "");
                }
                else
                {
                    throw new NormeLin.Plm.PlateOffcutInUseException(usingString);
                }
            }
            return true;
        }

        #endregion
    }
}
