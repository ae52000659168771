using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NormeLin.Plm.WsMacro;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.WsPlateGap;
using Jalvavel.Fnc.Tools;
using ValvoNia.Base.WorkstationType;
using Jalvavel.Forms.Data;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Members of the workstation screen's manager that its pieces use and no piece declares, written from their callers.
    /// </summary>
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        /// <summary>The shown workstation's id as text, set when it loads; the child tables are read by it.</summary>
        private string m_wsIdText;
        /// <summary>The company of the shown workstations (the manager's first key).</summary>
        private int m_companyId;
        /// <summary>True when the shown workstation is already used: its type can then no longer be changed.</summary>
        private bool m_wsAlreadyUsed;
        /// <summary>True once the profile and search tabs of the parameters have been built (they are built once).</summary>
        private bool m_paramTabsBuilt;
        /// <summary>True when the shown workstation stands on a layout (routing): only then may it be given to a contractor.</summary>
        private bool m_wsUsedOnLayout;
        /// <summary>The resource editor's workstation; cleared when the editor exits (DisposeRscEditor).</summary>
        private object rscWs;

        // Handlers that HandleEvents (piece 7) attaches and no piece holds. Where a piece shows the work they call it;
        // the others throw: no piece shows what they do.
        private void BtnCompareTechnoParams(object sender, EventArgs e) { ShowActcutCompare(); }
        private void Btn3DCompareTechnoParams(object sender, EventArgs e) { ShowActcutCompare3D(); }
        private void CmPlasmaEnableMacroClick(object sender, EventArgs e) { UpdateWsMacTechIsUsed(MacroTechnology.TECH_PLASMA, true); }
        private void CmPlasmaDisableMacroClick(object sender, EventArgs e) { UpdateWsMacTechIsUsed(MacroTechnology.TECH_PLASMA, false); }
        private void CmMillingEnableMacroClick(object sender, EventArgs e) { UpdateWsMacTechIsUsed(MacroTechnology.TECH_MILLING, true); }
        private void CmMillingDisableMacroClick(object sender, EventArgs e) { UpdateWsMacTechIsUsed(MacroTechnology.TECH_MILLING, false); }
        private void CmNotchEnableMacroClick(object sender, EventArgs e) { UpdateWsMacTechIsUsed(MacroTechnology.TECH_NOTCH, true); }
        private void CmNotchDisableMacroClick(object sender, EventArgs e) { UpdateWsMacTechIsUsed(MacroTechnology.TECH_NOTCH, false); }
        private void CmOxycuttingEnableMacroDefaultClick(object sender, EventArgs e) { UpdateWsMacTechIsUsed(MacroTechnology.TECH_OXYCUTTING, true, true); }
        private void CmOxycuttingDisableMacroDefaultClick(object sender, EventArgs e) { UpdateWsMacTechIsUsed(MacroTechnology.TECH_OXYCUTTING, false, true); }
        private void CmPlasmaEnableMacroDefaultClick(object sender, EventArgs e) { UpdateWsMacTechIsUsed(MacroTechnology.TECH_PLASMA, true, true); }
        private void CmPlasmaDisableMacroDefaultClick(object sender, EventArgs e) { UpdateWsMacTechIsUsed(MacroTechnology.TECH_PLASMA, false, true); }
        private void CmMillingEnableMacroDefaultClick(object sender, EventArgs e) { UpdateWsMacTechIsUsed(MacroTechnology.TECH_MILLING, true, true); }
        private void CmMillingDisableMacroDefaultClick(object sender, EventArgs e) { UpdateWsMacTechIsUsed(MacroTechnology.TECH_MILLING, false, true); }
        private void CmNotchEnableMacroDefaultClick(object sender, EventArgs e) { UpdateWsMacTechIsUsed(MacroTechnology.TECH_NOTCH, true, true); }
        private void CmNotchDisableMacroDefaultClick(object sender, EventArgs e) { UpdateWsMacTechIsUsed(MacroTechnology.TECH_NOTCH, false, true); }
        private void BtnRefreshClick(object sender, EventArgs e) { throw Missing("the refresh button"); }
        private void BtnImportPalettizyngConfigClick(object sender, EventArgs e) { throw Missing("the palletizing parameter-set import"); }
        private void BtnDDDExtractSnapClick(object sender, EventArgs e) { throw Missing("the DDD snapshot extraction"); }
        private void BtnEditSectionClick(object sender, EventArgs e) { throw Missing("the 3D section editor"); }
        private void Btn3DCutMachineClick(object sender, EventArgs e) { throw Missing("the 3D cutting machine"); }
        private void BtnCuttingMachineClick(object sender, EventArgs e) { throw Missing("the cutting machine"); }
        private void BtnCompareToolsClick(object sender, EventArgs e) { throw Missing("the tool comparison"); }
        private void EcCle1CreateNewData(object sender, CancelEventArgs e) { throw Missing("the new workstation key"); }
        private void TbSearchKeyDown(object sender, KeyEventArgs e) { throw Missing("the machine search"); }
        private void BtnSearchClick(object sender, EventArgs e) { throw Missing("the machine search"); }
        private void BtnChgAlarm_Click(object sender, EventArgs e) { throw Missing("the last production/message/alarm/log change"); }
        private void DgvExport_CellValidated(object sender, DataGridViewCellEventArgs e) { throw Missing("the export grid's validation"); }
        private void BtnAddClick(object sender, EventArgs e) { throw Missing("the VMAT add"); }
        private void BtnAllClick(object sender, EventArgs e) { throw Missing("the VMAT add-all"); }
        private void BtnDeleteClick(object sender, EventArgs e) { throw Missing("the VMAT delete"); }
        private void BeforeDelete(object sender, CancelEventArgs e) { throw Missing("the macro grid's delete"); }

        /// <summary>True when two grid cell values are the same value (null and DBNull alike): the duplicate-row checks of BeforeSave compare cell by cell.</summary>
        private bool AreSameCellValues(object value1, object value2)
        {
            return Convert.ToString(value1) == Convert.ToString(value2);
        }

        private bool HasStorage(WsType wsType) { throw Missing("which workstation types hold a storage"); }
        private bool IsCuttingWorkstation(WorkstationType workstationType) { throw Missing("which workstation types cut"); }
        private void Form_HandleCreated(object sender, EventArgs e) { throw Missing("the work done once the window exists"); }

        private void WsParamView_BuildOnWstypChanged(object sender, EventArgs e) { throw Missing("what follows the rebuild of the parameters on a type change"); }
        private void RefreshButtionPostProcessorAdmin() { throw Missing("the post-processor admin button"); }

        /// <summary>The macro technology ids of the selected macros that the workload scheduling uses (the macro grid's selection adds to it).</summary>
        private readonly HashSet<int> _macTechIdsUsedForSchedule = new HashSet<int>();

        // Routines the pieces call and no piece holds; no piece shows their work.
        private void LoadWorkstationTables() { throw Missing("LoadWorkstationTables"); }
        private void InitializeBeforeBinding() { throw Missing("InitializeBeforeBinding"); }
        private void InitializeAlarmTable() { throw Missing("InitializeAlarmTable"); }
        private void RefreshAlarmList() { throw Missing("RefreshAlarmList"); }
        private void RefreshAlarmConfig() { throw Missing("RefreshAlarmConfig"); }
        private void InitializeSecondaryTables() { throw Missing("InitializeSecondaryTables"); }
        private void InitializeGridColumns() { throw Missing("InitializeGridColumns"); }
        private void InitializeComboBoxes() { throw Missing("InitializeComboBoxes"); }
        private void InitializeTabs() { throw Missing("InitializeTabs"); }
        private void RefreshQualityControlTab() { throw Missing("RefreshQualityControlTab"); }
        private void GetAxeFromRensarensCNC() { throw Missing("GetAxeFromRensarensCNC"); }
        private void GetRensarensCNCParameters() { throw Missing("GetRensarensCNCParameters"); }
        private void GetLocalParamsToWorkstation() { throw Missing("GetLocalParamsToWorkstation"); }
        private void LoadWsBarCutParams() { throw Missing("LoadWsBarCutParams"); }
        private void LoadWsPlateCutParams() { throw Missing("LoadWsPlateCutParams"); }
        private void LoadBarCuttingParams() { throw Missing("LoadBarCuttingParams"); }
        private void LoadLaserCuttingParams() { throw Missing("LoadLaserCuttingParams"); }
        private void UpdatePlateBizLen() { throw Missing("UpdatePlateBizLen"); }
        private void EnableFormPlateBizLen() { throw Missing("EnableFormPlateBizLen"); }
        private void UpdateWorkstation(bool save) { throw Missing("UpdateWorkstation"); }
        private void MigratePalletTemplateOnStorage() { throw Missing("MigratePalletTemplateOnStorage"); }
        private void UpdateMMPluginConfig() { throw Missing("UpdateMMPluginConfig"); }
        private int CheckIsSingleTypeFile(WorkstationViewRow workstation, WsHoleParamset_Table holeTable, List<FncToolFileRow> rows) { throw Missing("CheckIsSingleTypeFile"); }
        private void FillTable(List<FncToolFileRow> tools, bool allowWsCutParams, int totalToolCount) { throw Missing("FillTable"); }
        private void cmdSynchroDirectly_Click(string ipAddress, List<string> machineCultures) { throw Missing("cmdSynchroDirectly_Click"); }
        private ToolFileHandler toolFileHandler => throw Missing("toolFileHandler");

        /// <summary>The tool file the hole parameter save reads its rows from (in no part).</summary>
        private sealed class ToolFileHandler
        {
            internal List<FncToolFileRow> FncToolFileRowList = new List<FncToolFileRow>();
        }

        /// <summary>The plate gap adapter the (unused) HMI save handlers write through; in no part.</summary>
        private sealed class WsPlateGapTableAdapter
        {
            internal WsPlateGapTableAdapter(object database) { }
            internal void SaveValue(WsPlateGap_Table table) { throw Missing("WsPlateGapTableAdapter.SaveValue"); }
        }

        private static class PLMMACHINE_Table
        {
            internal static string MACH_TYPE => throw NoName("PLMMACHINE_Table.MACH_TYPE");
        }

        /// <summary>
        /// Sets the technology's enabled (or default) flag on the selected macros that hold the technology, through the
        /// rows' TECH_*_ENABLED/TECH_*_DEFAULT setters (the context menu offers it only when every selected row allows it).
        /// </summary>
        private void UpdateWsMacTechIsUsed(MacroTechnology macroTechnology, bool value, bool isDefault = false)
        {
            var property = typeof(WsMacroViewInfo_Row).GetProperty(macroTechnology + (isDefault ? "_DEFAULT" : "_ENABLED"));
            foreach (WsMacroViewInfo_Row row in canInstMacBradavan(macroTechnology))
                property.SetValue(row, value);
        }

        // The macro grid's per-technology column names that piece 19 (another version's margin buttons) writes; no table of
        // this tree gives them, so each read throws.
        private static string COL_IS_ROB => throw Missing("the macro column COL_IS_ROB");
        private static string COL_IS_LAS => throw Missing("the macro column COL_IS_LAS");
        private static string COL_IS_FRS => throw Missing("the macro column COL_IS_FRS");
        private static string COL_IS_STO => throw Missing("the macro column COL_IS_STO");

        private static NotImplementedException Missing(string what)
        {
            return new NotImplementedException("FormWorkstationManager: " + what + " is in no piece.");
        }

        // Column and ini key names that piece 13 (another version's grid set-up and laser power import) reads and no part
        // holds: no table or file of this tree gives their names, so each read throws.
        private static class Table
        {
            internal static string CPP_WS_CUTLIMIT => throw NoName("Table.CPP_WS_CUTLIMIT");
            internal static string CPP_WS_TRIMLEN => throw NoName("Table.CPP_WS_TRIMLEN");
            internal static string CPP_WS_TRANSMAT => throw NoName("Table.CPP_WS_TRANSMAT");
            internal static string CPP_WS_INST => throw NoName("Table.CPP_WS_INST");
        }

        private static class WsTreatment_Rows
        {
            internal static string TREA_COD => throw NoName("WsTreatment_Rows.TREA_COD");
            internal static string TREA_LIB => throw NoName("WsTreatment_Rows.TREA_LIB");
            internal static string TREA_QP_H => throw NoName("WsTreatment_Rows.TREA_QP_H");
        }

        private static class WsPainting_Rows
        {
            internal static string PAI_COD => throw NoName("WsPainting_Rows.PAI_COD");
            internal static string PAI_LIB => throw NoName("WsPainting_Rows.PAI_LIB");
            internal static string PAI_QP_H => throw NoName("WsPainting_Rows.PAI_QP_H");
        }

        private static class WsBench_Rows
        {
            internal static string WSB_ROLL => throw NoName("WsBench_Rows.WSB_ROLL");
        }

        private static class Wst
        {
            internal static string WstLp_IniFile => throw NoName("Wst.WstLp_IniFile");
            internal static string WstLp_CATEGORY => throw NoName("Wst.WstLp_CATEGORY");
            internal static string WstLp_LIB => throw NoName("Wst.WstLp_LIB");
            internal static string WstLp_LENGTH => throw NoName("Wst.WstLp_LENGTH");
            internal static string WstLp_WIDTH => throw NoName("Wst.WstLp_WIDTH");
            internal static string WstLp_HEIGHT => throw NoName("Wst.WstLp_HEIGHT");
            internal static string WstLp_ENERGY => throw NoName("Wst.WstLp_ENERGY");
            internal static string WstLp_SEPARATOR => throw NoName("Wst.WstLp_SEPARATOR");
        }

        // More names of another version's column, parameter and field classes that the pieces read and no part holds (no
        // table, parameter list or query of this tree gives them): each read throws.
        private static class Std_Workstation
        {
            internal static class WsScriptStd
            {
                internal static string AnchuckMaxDepth => throw NoName("Std_Workstation.WsScriptStd.AnchuckMaxDepth");
                internal static string IstBackHole => throw NoName("Std_Workstation.WsScriptStd.IstBackHole");
                internal static string TotalTime => throw NoName("Std_Workstation.WsScriptStd.TotalTime");
            }

            internal static class WsScript
            {
                internal static string CuttingFeedInMMTr => throw NoName("Std_Workstation.WsScript.CuttingFeedInMMTr");
            }
        }

        private static class WsPlmParam
        {
            internal static string WS_ACTIVE_DDX_TO_ISO_CONVERSION => throw NoName("WsPlmParam.WS_ACTIVE_DDX_TO_ISO_CONVERSION");
            internal static string WS_AUTOMATIC_MARKING_PROFILES => throw NoName("WsPlmParam.WS_AUTOMATIC_MARKING_PROFILES");
            internal static string WS_AUTOMARK_OPTIONS => throw NoName("WsPlmParam.WS_AUTOMARK_OPTIONS");
        }

        private static class Material_TypColumns
        {
            internal static string Thk => throw NoName("Material_TypColumns.Thk");
        }

        private static class MaterialColumns
        {
            internal static string Typ => throw NoName("MaterialColumns.Typ");
        }

        private static class WsMacroTechnologyOperation_TableStaticProperties
        {
            internal static string WSMACT_IS_USED_CM_PERCENT_ColumnName => throw NoName("WsMacroTechnologyOperation_TableStaticProperties.WSMACT_IS_USED_CM_PERCENT_ColumnName");
        }

        private static class FieldName
        {
            internal static string SiteID => throw NoName("FieldName.SiteID");
            internal static string R => throw NoName("FieldName.R");
        }

        private static class STORAGE
        {
            internal static string STR_SHORT => throw NoName("STORAGE.STR_SHORT");
        }

        private static class LOCATION
        {
            internal static string LOC_SHORT => throw NoName("LOCATION.LOC_SHORT");
        }

        private static class WsLinkColumns
        {
            internal static string COL_DELETE => throw NoName("WsLink.COL_DELETE");
        }

        private static class IdlType
        {
            internal static int Automark => throw NoName("IdlType.Automark");
        }

        /// <summary>A macro file the machine reports (another version's result of the machine macro process): its path.</summary>
        private sealed class MacroIniFileInfo
        {
            internal string FilePath { get; set; }
        }

        /// <summary>The link column of the export grid, whose lookup request the grid's link cells set; no piece builds it.</summary>
        private DbSearchTextBoxColumn _CsmSearchTextBoxColumn => throw Missing("the export grid's link column");

        private static NotSupportedException NoName(string name)
        {
            return new NotSupportedException(name + ": its value did not come with the commit");
        }
    }
}
