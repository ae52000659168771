/*
 * Attaches the workstation form's controls to this manager's handlers and detaches them again, as
 * one part of the FormStandardManager<FormWorkstation> partial class. HandleEvents calls the base
 * wiring and then subscribes buttons, list views, grids, the row binding source and the data
 * editors, adding the four macro button groups only when the matching Param flag is on.
 * UnhandleEvents calls the base and removes the same handlers, checks the same flags again, and
 * also detaches the Enter handlers of the two machine-column fields when they exist. Because the
 * flags are read at both points, they must keep their values between the two calls. The file also
 * holds two handlers of its own: one resets gap statistics, the other sets whether the
 * post-processor configuration button is enabled.
 */
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using VelviLor;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Cnc;
using Jalvavel.Processes.Plm.Workstation;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
	public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
	{
		/// <summary>
		/// Each += here adds a delegate without checking for an existing one, so calling this twice
		/// without UnhandleEvents in between would make every event run its handler twice.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();
			// Action
			this.form.btnDumpMemory.Click += btnDumpMemory_Click;
			this.form.btnRefresh.Click += BtnRefreshClick;
			// BindingSource.ListChanged fires on item edits, additions, removals and list resets
			// of the workstation rows, so this handler runs far more often than a button click.
			this.form.bsWsRow.ListChanged += WorkstationRow_ListChanged;
			this.form.btnImportMacros.Click += btnLoadMacroC35_Click;
			
			this.form.btnImportTrad.Click += tsbAnnuler_Click;
			
			// Function Tab
			this.form.btnFunction.Click += buttonXSetOpenXLSX_Click;
			this.form.btnDeleteXlsFile.Click += buttonXClearXLSX_Click;
			// Two pairs share handlers: btnRemove and a double-click on lvWorkstationTooling both
			// run buttonX5_Click, while btnInsert and a double-click on lvTooling both run
			// buttonX4_Click, so a change to either handler affects both gestures.
			this.form.btnRemove.Click += buttonX5_Click;
			this.form.lvWorkstationTooling.DoubleClick += buttonX5_Click;
			this.form.btnInsert.Click += buttonX4_Click;
			this.form.lvTooling.DoubleClick += buttonX4_Click;
			// The export selector gets three separate hooks: one before its user control opens,
			// one on Load and one on Enter, each handled by its own method.
			this.form.dbstbExport.UserControlTypeBeforeOpen += FormWorkstationManager_DataBaseBeforeOpen;
			this.form.dbstbExport.Load += FormWorkstationManager_ExportRowAsConfig;
			this.form.dbstbExport.Enter += FormWorkstationManager_CommandExport;
			// Function > Palettising Tab
			this.form.btnImportParamset.Click += BtnImportPalettizyngConfigClick;
			this.form.dgvUnloadingZone.ClickBtnNew += WsZone_NewRowEvent;
			this.form.dbstbTypeSuivi.Enter += FormWorkstationManager_CommandType;
			
			// Function > DDD
			this.form.btnDDDExtractSnap.Click += BtnDDDExtractSnapClick;
			
			
			// Function > Gap Tab
			this.form.dgvPlateGap.DataGridViewKeyPressDelete += PlateGap_Delete_Click;
			// clear plate gap result
			this.form.btnRemovePlateGap.Click += btnRemovePlateGap_Click;
			// 2022-03-15
			this.form.btnResetDateGap.Click += BtnResetDateGapClick;
			
			// 2022-04-13
			this.form.btn3DRscEditor.Click += btn3DRscEditor_Click;
			
			//2022-05-03
			this.form.btn3DSection.Click += BtnEditSectionClick;
			
			// 2022-06-07
			this.form.btn3DCutMachine.Click += Btn3DCutMachineClick;
			
			// 2022-06
			this.form.btnRscEditor.Click += btnRscEditor_Click;
			this.form.btnCutMachine.Click += BtnCuttingMachineClick;
			this.form.btnCompareTools.Click += BtnCompareToolsClick;
			
			// 2024-03-25
			this.form.btnCompareTechnoParams.Click += BtnCompareTechnoParams;
			this.form.btn3DCompareTechnoParams.Click += Btn3DCompareTechnoParams;
			
			// Function > Cutting Optimizer Tab
			this.form.tsGeneral.SelectedTabChanging += tbxMain_TabStripTabChanging;
			// These grids raise ClickBtnNew from their own new-row button, so row creation for
			// cut, hole, welding time and bench tables passes through these handlers.
			this.form.dgvWsCutParamset.ClickBtnNew += WsCutParamsetTable_NewRowEvent;
			this.form.dgvWsHoleParamset.ClickBtnNew += WsHoleParamsetTable_NewRowEvent;
			this.form.dgvWsWeldingTime.ClickBtnNew += WsWeldingTime_NewRowEvent;
			this.form.dgvWsBench.ClickBtnNew += BtnAddWsBench_Click;
			// ecCle0 and ecCle1 run their query handlers on Enter, so the lookup is rebuilt each
			// time the field takes focus; ecCle1 can also request that a new record be created.
			this.form.ecCle0.Enter += OnCompanyQueryRequested;
			this.form.ecCle1.Enter += cleWorkstationId_MakeQuery;
			this.form.ecCle1.CreateNewData += EcCle1CreateNewData;
			// machine search
			this.form.tbSearch.KeyDown += TbSearchKeyDown;
			this.form.btnSearch.Click += BtnSearchClick;
			// Machine Group Box
			this.form.cbSelectType.SelectedIndexChanged += CbSelectType_SelectedIndexChanged;
			// Drag and drop works in both directions between lvTooling and lvWorkstationTooling:
			// ItemDrag starts the drag in the source list and DragDrop takes it in the target
			// list.
			this.form.lvTooling.ItemDrag += lvTooling_ItemDrag;
			this.form.lvTooling.DragDrop += lvTooling_DragDrop;
			// The *_DragEnter handlers are bound to DragOver, which fires again and again while
			// the cursor moves over the list, not only once on entry.
			this.form.lvTooling.DragOver += lvTooling_DragEnter;
			this.form.lvTooling.KeyDown += lvTooling_KeyDown;
			this.form.lvWorkstationTooling.ItemDrag += lvWorkstationTooling_ItemDrag;
			this.form.lvWorkstationTooling.DragDrop += lvWorkstationTooling_DragDrop;
			this.form.lvWorkstationTooling.DragOver += lvWorkstationTooling_DragEnter;
			this.form.lvWorkstationTooling.KeyDown += lvWorkstationTooling_KeyDown;
			// Description Bar
			this.form.dbecbMachine.SelectedIndexChanged += dbecbMachine_SelectedIndexChanged;
			// Change Last
			this.form.btnChgLastProduction.Click += BtnChgAlarm_Click;
			// All four "change last" buttons share BtnChgAlarm_Click, so any difference in what
			// they do has to come from the sender argument.
			this.form.btnChgLastMessage.Click += BtnChgAlarm_Click;
			this.form.btnChgLastAlarm.Click += BtnChgAlarm_Click;
			this.form.btnChgLastLog.Click += BtnChgAlarm_Click;
			// Export Tab
			this.form.dgvExport.CellBeginEdit += dgvExport_CellBeginEdit;
			// CellBeginEdit fires before a cell enters edit mode, and CellValidated fires after
			// its value has passed validation.
			this.form.dgvExport.CellValidated += DgvExport_CellValidated;
			this.form.dgvExport.ClickBtnNew += dgvExport_RowsAdded;
			// VMAT Add
			this.form.btnAdd.Click += BtnAddClick;
			this.form.btnAll.Click += BtnAllClick;
			this.form.btnDelete.Click += BtnDeleteClick;
			// Tab General
			this.form.sourceDestStorage.DestAdd += WsStorageAdd;
			this.form.sourceDestStorage.DestRemove += WsStorageRemove;
			// Workstation Macro
			this.form.dgvMacros.LoadingDataAuto += BindingSourceMac_LoadingData;
			this.form.dgvMacros.LoadDataAutoCompleted += BindingSourceMac_LoadDataAutoCompleted;
			this.form.dgvMacros.BeforeDelete += BeforeDelete;
			this.form.dgvMacros.CurrentCellDirtyStateChanged += dgvMacros_CurrentCellDirtyStateChanged;
			// The macro context menu runs BtnADDMAC_Click every time it pops up, not only when an
			// item is chosen.
			this.form.ctxMenuBarMacros.PopupOpen += BtnADDMAC_Click;
			// Export Post Proimport export
			this.form.btnGetRobotFiles.Click += btnGetRobotFiles_Click;
			this.form.btnPostproConfig.Click += btnPostproConfig_Click;
			this.form.btnTransConfig.Click += btnTransConfig_Click;
			// TextChanged fires both when an item is picked and when the text is typed, so
			// CbDllPostproTextChanged must cope with a SelectedItem that is null.
			this.form.cbDllPostpro.TextChanged += CbDllPostproTextChanged;
			// Option export-import
			this.form.btnOptionImport.Click += btnOptionImport_Click;
			this.form.btnOptionExport.Click += btnOptionExport_Click;
			// Palettizing
			this.form.btnImportPalettizingConfig.Click += btnLaunch_Click;
			this.form.btnGetPlateFiles.Click += btnGetPlateFiles_Click;
			
			//2021-03-09
			if(Param.MacroOxy)
			{
				this.form.btnCmOxycuttingEnableMacro.Click += BtnOxycutting_Click;
				this.form.btnCmOxycuttingDisableMacro.Click += BtnBench_Click;
				this.form.btnCmOxycuttingEnableMacroDefault.Click += CmOxycuttingEnableMacroDefaultClick;
				this.form.btnCmOxycuttingDisableMacroDefault.Click += CmOxycuttingDisableMacroDefaultClick;
			}
			if(Param.MacroPlasma)
			{
				this.form.btnCmPlasmaEnableMacro.Click += CmPlasmaEnableMacroClick;
				this.form.btnCmPlasmaDisableMacro.Click += CmPlasmaDisableMacroClick;
				this.form.btnCmPlasmaEnableMacroDefault.Click += CmPlasmaEnableMacroDefaultClick;
				this.form.btnCmPlasmaDisableMacroDefault.Click += CmPlasmaDisableMacroDefaultClick;
			}
			if(Param.MacroMilling)
			{
				this.form.btnCmMillingEnableMacro.Click += CmMillingEnableMacroClick;
				this.form.btnCmMillingDisableMacro.Click += CmMillingDisableMacroClick;
				this.form.btnCmMillingEnableDefaultMacro.Click += CmMillingEnableMacroDefaultClick;
				this.form.btnCmMillingDisableDefaultMacro.Click += CmMillingDisableMacroDefaultClick;
			}
			if(Param.MacroNotch)
			{
				this.form.btnCmNotchEnableMacro.Click += CmNotchEnableMacroClick;
				this.form.btnCmNotchDisableMacro.Click += CmNotchDisableMacroClick;
				this.form.btnCmNotchDisableDefaultMacro.Click += CmNotchDisableMacroDefaultClick;
				this.form.btnCmNotchEnableDefaultMacro.Click += CmNotchEnableMacroDefaultClick;
			}
		}
		
		/// <summary>
		/// Clears the gap statistics through m_currentWorkstation with no confirmation and no argument.
		/// </summary>
		private void BtnResetDateGapClick(object sender, EventArgs e)
		{
			// Assumes m_currentWorkstation is set while the button can be clicked, because the
			// call is made directly.
			m_currentWorkstation.ResetGapStats();
		}
		
		/// <summary>
		/// Decides whether btnPostproConfig is enabled from the selected DLL entry and the
		/// read-only state, then refreshes the post-processor admin buttons.
		/// </summary>
		void CbDllPostproTextChanged(object sender, EventArgs e)
		{
			try {
				// The "as" cast yields null both when nothing is selected and when the selected
				// item is not an ICncDllFile.
				ICncDllFile objFile = this.form.cbDllPostpro.SelectedItem as ICncDllFile;
				// A DLL with a LinkObject enables the button only if the form is editable and that
				// object reports options; for example, with HasOptions false the button stays
				// disabled even when editable.
				if (objFile != null && (objFile.LinkObject != null)) {
					this.form.btnPostproConfig.Enabled = !this.isReadOnly && objFile.LinkObject.HasOptions;
				} else if (objFile != null) {
					this.form.btnPostproConfig.Enabled = !this.isReadOnly;
				} else {
					// With no usable selection the button is always disabled, whatever the
					// read-only state.
					this.form.btnPostproConfig.Enabled = false;
				}
			} catch {
				this.form.btnPostproConfig.Enabled = !this.isReadOnly;
			}
			// This runs after every branch, the exception path included, so the admin buttons are
			// refreshed each time the text changes.
			this.RefreshButtionPostProcessorAdmin();
		}
		
		/// <summary>
		/// Removes the handlers added in HandleEvents; removing a delegate that was never added
		/// does nothing, so a call without a prior HandleEvents does not throw.
		/// </summary>
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			this.form.btnDumpMemory.Click -= btnDumpMemory_Click;
			this.form.btnRefresh.Click -= BtnRefreshClick;
			this.form.bsWsRow.ListChanged -= WorkstationRow_ListChanged;
			this.form.btnImportMacros.Click -= btnLoadMacroC35_Click;
			
			// Detached with the same handler that was attached, tsbAnnuler_Click; removing a
			// different delegate would leave the original subscribed.
			this.form.btnImportTrad.Click -= tsbAnnuler_Click;
			
			
			this.form.btnFunction.Click -= buttonXSetOpenXLSX_Click;
			this.form.btnDeleteXlsFile.Click -= buttonXClearXLSX_Click;
			this.form.btnRemove.Click -= buttonX5_Click;
			this.form.lvWorkstationTooling.DoubleClick -= buttonX5_Click;
			this.form.btnInsert.Click -= buttonX4_Click;
			this.form.lvTooling.DoubleClick -= buttonX4_Click;
			this.form.dbstbExport.UserControlTypeBeforeOpen -= FormWorkstationManager_DataBaseBeforeOpen;
			this.form.dbstbExport.Load -= FormWorkstationManager_ExportRowAsConfig;
			this.form.dbstbExport.Enter -= FormWorkstationManager_CommandExport;
			
			this.form.btnImportParamset.Click -= BtnImportPalettizyngConfigClick;
			this.form.dgvUnloadingZone.ClickBtnNew -= WsZone_NewRowEvent;
			this.form.dbstbTypeSuivi.Enter -= FormWorkstationManager_CommandType;
			
			this.form.btnDDDExtractSnap.Click -= BtnDDDExtractSnapClick;
			
			
			this.form.dgvPlateGap.DataGridViewKeyPressDelete -= PlateGap_Delete_Click;
			this.form.btnRemovePlateGap.Click -= btnRemovePlateGap_Click;
			this.form.btnResetDateGap.Click -= BtnResetDateGapClick;
			
			this.form.btn3DRscEditor.Click -= btn3DRscEditor_Click;
			
			this.form.btn3DSection.Click -= BtnEditSectionClick;
			
			this.form.btn3DCutMachine.Click -= Btn3DCutMachineClick;
			
			// 2022-06
			this.form.btnRscEditor.Click -= btnRscEditor_Click;
			this.form.btnCutMachine.Click -= BtnCuttingMachineClick;
			this.form.btnCompareTools.Click -= BtnCompareToolsClick;
			
			this.form.btnCompareTechnoParams.Click -= BtnCompareTechnoParams;
			this.form.btn3DCompareTechnoParams.Click -= Btn3DCompareTechnoParams;
			
			this.form.tsGeneral.SelectedTabChanging -= tbxMain_TabStripTabChanging;
			this.form.dgvWsCutParamset.ClickBtnNew -= WsCutParamsetTable_NewRowEvent;
			this.form.dgvWsHoleParamset.ClickBtnNew -= WsHoleParamsetTable_NewRowEvent;
			this.form.dgvWsWeldingTime.ClickBtnNew -= WsWeldingTime_NewRowEvent;
			this.form.dgvWsBench.ClickBtnNew -= BtnAddWsBench_Click;
			this.form.ecCle0.Enter -= OnCompanyQueryRequested;
			this.form.ecCle1.Enter -= cleWorkstationId_MakeQuery;
			this.form.ecCle1.CreateNewData -= EcCle1CreateNewData;
			this.form.tbSearch.KeyDown -= TbSearchKeyDown;
			this.form.btnSearch.Click -= BtnSearchClick;
			this.form.cbSelectType.SelectedIndexChanged -= CbSelectType_SelectedIndexChanged;
			
			this.form.lvTooling.ItemDrag -= lvTooling_ItemDrag;
			this.form.lvTooling.DragDrop -= lvTooling_DragDrop;
			// DragOver is detached here too, matching the event it was attached to, instead of
			// DragEnter.
			this.form.lvTooling.DragOver -= lvTooling_DragEnter;
			this.form.lvTooling.KeyDown -= lvTooling_KeyDown;
			this.form.lvWorkstationTooling.ItemDrag -= lvWorkstationTooling_ItemDrag;
			this.form.lvWorkstationTooling.DragDrop -= lvWorkstationTooling_DragDrop;
			this.form.lvWorkstationTooling.DragOver -= lvWorkstationTooling_DragEnter;
			this.form.lvWorkstationTooling.KeyDown -= lvWorkstationTooling_KeyDown;
			
			this.form.dbecbMachine.SelectedIndexChanged -= dbecbMachine_SelectedIndexChanged;
			
			this.form.btnChgLastProduction.Click -= BtnChgAlarm_Click;
			this.form.btnChgLastMessage.Click -= BtnChgAlarm_Click;
			this.form.btnChgLastAlarm.Click -= BtnChgAlarm_Click;
			this.form.btnChgLastLog.Click -= BtnChgAlarm_Click;
			
			this.form.dgvExport.CellBeginEdit -= dgvExport_CellBeginEdit;
			this.form.dgvExport.CellValidated -= DgvExport_CellValidated;
			this.form.dgvExport.ClickBtnNew -= dgvExport_RowsAdded;
			
			this.form.btnAdd.Click -= BtnAddClick;
			this.form.btnAll.Click -= BtnAllClick;
			this.form.btnDelete.Click -= BtnDeleteClick;
			
			this.form.sourceDestStorage.DestAdd -= WsStorageAdd;
			this.form.sourceDestStorage.DestRemove -= WsStorageRemove;
			
			this.form.dgvMacros.LoadingDataAuto -= BindingSourceMac_LoadingData;
			this.form.dgvMacros.LoadDataAutoCompleted -= BindingSourceMac_LoadDataAutoCompleted;
			this.form.dgvMacros.BeforeDelete -= BeforeDelete;
			this.form.dgvMacros.CurrentCellDirtyStateChanged -= dgvMacros_CurrentCellDirtyStateChanged;
			this.form.ctxMenuBarMacros.PopupOpen -= BtnADDMAC_Click;
			
			this.form.btnGetRobotFiles.Click -= btnGetRobotFiles_Click;
			this.form.btnPostproConfig.Click -= btnPostproConfig_Click;
			this.form.btnTransConfig.Click -= btnTransConfig_Click;
			this.form.cbDllPostpro.TextChanged -= CbDllPostproTextChanged;
			
			this.form.btnOptionImport.Click -= btnOptionImport_Click;
			this.form.btnOptionExport.Click -= btnOptionExport_Click;
			
			this.form.btnImportPalettizingConfig.Click -= btnLaunch_Click;
			this.form.btnGetPlateFiles.Click -= btnGetPlateFiles_Click;
			
			// The column fields may be null, so each is checked before its Enter handler is
			// removed; -= on a null field would throw NullReferenceException.
			if((m_lidMachineColumn2 != null)) m_lidMachineColumn2.Enter -= dgvWsCutParamset_SelectionChanged2;
			if((m_lidMachineColumn != null)) m_lidMachineColumn.Enter -= dgvWsCutParamset_SelectionChanged;
			
			// The same Param flags decide removal as decided attachment, so if a flag changed in
			// between, handlers would be left attached or never removed.
			if(Param.MacroOxy)
			{
				this.form.btnCmOxycuttingEnableMacro.Click -= BtnOxycutting_Click;
				this.form.btnCmOxycuttingDisableMacro.Click -= BtnBench_Click;
				this.form.btnCmOxycuttingEnableMacroDefault.Click -= CmOxycuttingEnableMacroDefaultClick;
				this.form.btnCmOxycuttingDisableMacroDefault.Click -= CmOxycuttingDisableMacroDefaultClick;
			}
			if(Param.MacroPlasma)
			{
				this.form.btnCmPlasmaEnableMacro.Click -= CmPlasmaEnableMacroClick;
				this.form.btnCmPlasmaDisableMacro.Click -= CmPlasmaDisableMacroClick;
				this.form.btnCmPlasmaEnableMacroDefault.Click -= CmPlasmaEnableMacroDefaultClick;
				this.form.btnCmPlasmaDisableMacroDefault.Click -= CmPlasmaDisableMacroDefaultClick;
			}
			if(Param.MacroMilling)
			{
				this.form.btnCmMillingEnableMacro.Click -= CmMillingEnableMacroClick;
				this.form.btnCmMillingDisableMacro.Click -= CmMillingDisableMacroClick;
				this.form.btnCmMillingEnableDefaultMacro.Click -= CmMillingEnableMacroDefaultClick;
				this.form.btnCmMillingDisableDefaultMacro.Click -= CmMillingDisableMacroDefaultClick;
			}
			if(Param.MacroNotch)
			{
				this.form.btnCmNotchEnableMacro.Click -= CmNotchEnableMacroClick;
				this.form.btnCmNotchDisableMacro.Click -= CmNotchDisableMacroClick;
				this.form.btnCmNotchDisableDefaultMacro.Click -= CmNotchDisableMacroDefaultClick;
				this.form.btnCmNotchEnableDefaultMacro.Click -= CmNotchEnableMacroDefaultClick;
			}
		}
	}
}
