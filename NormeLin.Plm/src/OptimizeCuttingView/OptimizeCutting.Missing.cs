using System;

namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// Routines that pieces of another version call on the bar and whose bodies did not come with the commit: each throws.
    /// </summary>
    public partial class OptimizeCutting
    {
        private void UpdateChildRowStatus() => throw new NotSupportedException("OptimizeCutting.UpdateChildRowStatus: its body did not come with the commit");
        private void RefreshOriginalProfileFrom() => throw new NotSupportedException("OptimizeCutting.RefreshOriginalProfileFrom: its body did not come with the commit");
        private void setTmpWsSecId(int? wsId) => throw new NotSupportedException("OptimizeCutting.setTmpWsSecId: its body did not come with the commit");
        private bool doFlangeCutFromDb(OptimizeCutting optimizeCutting, int wsId) => throw new NotSupportedException("OptimizeCutting.doFlangeCutFromDb: its body did not come with the commit");
        private void UpdateNumDraw() => throw new NotSupportedException("OptimizeCutting.UpdateNumDraw: its body did not come with the commit");
        private void SetOptimalRib() => throw new NotSupportedException("OptimizeCutting.SetOptimalRib: its body did not come with the commit");
        private void GetWsParamProfileDefaultValue() => throw new NotSupportedException("OptimizeCutting.GetWsParamProfileDefaultValue: its body did not come with the commit");
        private void AddSmallBarPatternStatRow(OptimizeCutting optimizeCutting) => throw new NotSupportedException("OptimizeCutting.AddSmallBarPatternStatRow: its body did not come with the commit");
        private void UpdateProductionTempo() => throw new NotSupportedException("OptimizeCutting.UpdateProductionTempo: its body did not come with the commit");
        private void UpdateProdFamily(object wsId) => throw new NotSupportedException("OptimizeCutting.UpdateProdFamily: its body did not come with the commit");
        private void UpdateNbBarWithFreeParts(OptimizeCuttingItem addedItem) => throw new NotSupportedException("OptimizeCutting.UpdateNbBarWithFreeParts: its body did not come with the commit");
        private void UpdateBarData() => throw new NotSupportedException("OptimizeCutting.UpdateBarData: its body did not come with the commit");
        private void SetRib() => throw new NotSupportedException("OptimizeCutting.SetRib: its body did not come with the commit");
        private void SetDecoupeState(bool partCutOut) => throw new NotSupportedException("OptimizeCutting.SetDecoupeState: its body did not come with the commit");
        private void RefreshDestination() => throw new NotSupportedException("OptimizeCutting.RefreshDestination: its body did not come with the commit");
        private bool NeedFlangeCut(OptimizeCutting optimizeCutting) => throw new NotSupportedException("OptimizeCutting.NeedFlangeCut: its body did not come with the commit");
        private bool IsSawingToCheck() => throw new NotSupportedException("OptimizeCutting.IsSawingToCheck: its body did not come with the commit");
        private void ClearTrimCut(object trimCut) => throw new NotSupportedException("OptimizeCutting.ClearTrimCut: its body did not come with the commit");
        private void CheckTrimCutSubBarState() => throw new NotSupportedException("OptimizeCutting.CheckTrimCutSubBarState: its body did not come with the commit");
        private void CheckRub(out bool result) => throw new NotSupportedException("OptimizeCutting.CheckRub: its body did not come with the commit");
        private void CheckProductionEnabled() => throw new NotSupportedException("OptimizeCutting.CheckProductionEnabled: its body did not come with the commit");
        private (bool error, string message) CheckForPlanedPieces() => throw new NotSupportedException("OptimizeCutting.CheckForPlanedPieces: its body did not come with the commit");
        private (bool error, string message) CheckForNonReadablePieces() => throw new NotSupportedException("OptimizeCutting.CheckForNonReadablePieces: its body did not come with the commit");
        private (bool error, string message) CheckForPiecesLengthOutOfRange() => throw new NotSupportedException("OptimizeCutting.CheckForPiecesLengthOutOfRange: its body did not come with the commit");
        private void AvoidDecoupePart(out bool partCutOut) => throw new NotSupportedException("OptimizeCutting.AvoidDecoupePart: its body did not come with the commit");
        private void ApplyRemainDorrevik() => throw new NotSupportedException("OptimizeCutting.ApplyRemainDorrevik: its body did not come with the commit");
        private void ApplyGroupMacro() => throw new NotSupportedException("OptimizeCutting.ApplyGroupMacro: its body did not come with the commit");
        private void ApplyForcedParameters() => throw new NotSupportedException("OptimizeCutting.ApplyForcedParameters: its body did not come with the commit");
        private void UpdateMacroSettings() => throw new NotSupportedException("OptimizeCutting.UpdateMacroSettings: its body did not come with the commit");
        private void SetLotOrd() => throw new NotSupportedException("OptimizeCutting.SetLotOrd: its body did not come with the commit");
        private void SetAllChildrenQuantityToZero() => throw new NotSupportedException("OptimizeCutting.SetAllChildrenQuantityToZero: its body did not come with the commit");
        private void ResetWsIdSec(bool value) => throw new NotSupportedException("OptimizeCutting.ResetWsIdSec: its body did not come with the commit");
        private void ReloadUsinages() => throw new NotSupportedException("OptimizeCutting.ReloadUsinages: its body did not come with the commit");
        private void ReloadCuttingWorkstations() => throw new NotSupportedException("OptimizeCutting.ReloadCuttingWorkstations: its body did not come with the commit");
        private void RefreshWorkstationState() => throw new NotSupportedException("OptimizeCutting.RefreshWorkstationState: its body did not come with the commit");
        private void ComputeRetainingTime() => throw new NotSupportedException("OptimizeCutting.ComputeRetainingTime: its body did not come with the commit");
        private void ComputeNomenclatureAndPrice() => throw new NotSupportedException("OptimizeCutting.ComputeNomenclatureAndPrice: its body did not come with the commit");
        private void CheckCommon(bool value) => throw new NotSupportedException("OptimizeCutting.CheckCommon: its body did not come with the commit");
        private void CheckCalcAngle(int wsId) => throw new NotSupportedException("OptimizeCutting.CheckCalcAngle: its body did not come with the commit");
        private void NestingTraffic(int wsId) => throw new NotSupportedException("OptimizeCutting.NestingTraffic: its body did not come with the commit");
        // workstation check settings that CheckPartsValidity (a piece of another version) reads and that nothing in this version loads: each throws
        private object workstationFlagContinue => throw new NotSupportedException("OptimizeCutting.workstationFlagContinue: its body did not come with the commit");
        private bool noNotchProfileCompatibility => throw new NotSupportedException("OptimizeCutting.noNotchProfileCompatibility: its body did not come with the commit");
        private bool ws_AutorizeExplicitSetup => throw new NotSupportedException("OptimizeCutting.ws_AutorizeExplicitSetup: its body did not come with the commit");
        // ComputeLength's group-macro filter, as another version wrote it: gpd => gpd.MacroType == ValvoNia.Cad.Cam3D.Toolings.MacroType.rptHoleNull
        // || (int)gpd.MacroType > SP_UCS_Settings.CutterMaxIndexMacroType; none of these names is in the tree.
        private static bool IsGroupMacroCandidate(ValvoNia.Cad.Cam3D.Toolings.PartMacro gpd) => throw new NotSupportedException("OptimizeCutting.IsGroupMacroCandidate: its body did not come with the commit");
        private bool jbl => throw new NotSupportedException("OptimizeCutting.jbl: its body did not come with the commit");
        private OptimizeCuttingItem workstationBarItemTo => throw new NotSupportedException("OptimizeCutting.workstationBarItemTo: its body did not come with the commit");
        // Other-version routines 053's base nesting manager runs on a cutting plan (FormNestingManager.dgvOptimizeCutting_SelectionChanged: the end-folding
        // rebuild; FormNestingManager_1: the stock rows the plan extends, as rows of a table (chosen)); no piece shows their work.
        public void FixUsedPartListEndFolding() => throw new NotImplementedException("OptimizeCutting.FixUsedPartListEndFolding: another version's routine; no piece shows it");
        public void BuildDotList(bool value) => throw new NotImplementedException("OptimizeCutting.BuildDotList: another version's routine; no piece shows it");
        public System.Collections.Generic.IEnumerable<System.Data.DataRow> GetExtendedRows(Func<System.Data.DataRow, bool> predicate) => throw new NotImplementedException("OptimizeCutting.GetExtendedRows: another version's routine; no piece shows it");

        // Columns of another version's cutting row that 053's plate nesting manager reads: no table or query of
        // this tree gives them (the layout document's link, the material code id, the DOP id, the material's key string).
        public NES_LAYOUT_DOC_Row NLR_GUID_DOC_Nav => throw new NotSupportedException("column in no part");
        public object TMAT_ID => throw new NotSupportedException("column in no part");
        public object DOP_ID => throw new NotSupportedException("column in no part");
        public string PRIMARY_KEY_STRING => throw new NotSupportedException("column in no part");

        // Another version's column of the bar, written from its caller (053's plate nesting manager, .InitBarAngles, clears the recalculation flag
        // of bars whose Solrozo bar id equals their own): no query of this tree gives it, so reading it throws.
        public object DES_BARIDSolrozo => throw new NotSupportedException("DES_BARIDSolrozo: column in no part");
    }
}
