// The main shipping screen's manager (FormMainShippingManager): members its pieces call and no piece of this version
// declares, written from their callers. What no piece shows the work of is declared and throws.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using NormeLin.Base.Lock;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentComponentView;
using NormeLin.Plm.Ship.ShipmentDet;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ElnoRa;
using NormeLin.Plm.Ship.PackageView;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager
    {
        // The four public constructors start with : this(); no piece holds it, nor shows what it sets up.
        private FormMainShippingManager()
        {
        }

        // .StartDragSelectedRows reloads the level with no argument; the other callers (.btnCmShpStatus_PopupOpen, .OnMefSearchCompleted) pass false.
        private void OnLoadData()
        {
            OnLoadData(false);
        }

        // Handlers HandleEvents subscribes (slots sqo..srb, sta, ...) whose bodies no piece of this version holds.
        private void btnProduction_Click(object sender, EventArgs e) { throw NotShown(nameof(btnProduction_Click)); }
        private void btnShowIncomingCarriage_CheckedChanged(object sender, EventArgs e) { throw NotShown(nameof(btnShowIncomingCarriage_CheckedChanged)); }
        private void dgvFilter_btnRefresh_Clicked(object sender, EventArgs e) { throw NotShown(nameof(dgvFilter_btnRefresh_Clicked)); }
        private void dgvFilter_btnSetQty_Clicked(object sender, EventArgs e) { throw NotShown(nameof(dgvFilter_btnSetQty_Clicked)); }
        private void btnCmCarAssociateMef_Click(object sender, EventArgs e) { throw NotShown(nameof(btnCmCarAssociateMef_Click)); }
        private void btnCmCarCreateMef_Click(object sender, EventArgs e) { throw NotShown(nameof(btnCmCarCreateMef_Click)); }
        private void btnCmCarShowPath_Click(object sender, EventArgs e) { throw NotShown(nameof(btnCmCarShowPath_Click)); }
        private void btnCmCarStatusPending_Click(object sender, EventArgs e) { throw NotShown(nameof(btnCmCarStatusPending_Click)); }
        private void btnCmCarStatusChecked_Click(object sender, EventArgs e) { throw NotShown(nameof(btnCmCarStatusChecked_Click)); }
        private void btnCmCarStatusSended_Click(object sender, EventArgs e) { throw NotShown(nameof(btnCmCarStatusSended_Click)); }
        private void btnCmCarStatusDelivered_Click(object sender, EventArgs e) { throw NotShown(nameof(btnCmCarStatusDelivered_Click)); }
        private void btnCmShpStatusPending_Click(object sender, EventArgs e) { throw NotShown(nameof(btnCmShpStatusPending_Click)); }
        private void btnCmShpStatusPrepared_Click(object sender, EventArgs e) { throw NotShown(nameof(btnCmShpStatusPrepared_Click)); }
        private void btnCmShpStatusChecked_Click(object sender, EventArgs e) { throw NotShown(nameof(btnCmShpStatusChecked_Click)); }
        private void btnControl_Click(object sender, EventArgs e) { throw NotShown(nameof(btnControl_Click)); }
        private void dgvCarriages_ClickBtnNew(object sender, EventArgs e) { throw NotShown(nameof(dgvCarriages_ClickBtnNew)); }
        private void dgvCarriages_BeforeDelete(object sender, CancelEventArgs e) { throw NotShown(nameof(dgvCarriages_BeforeDelete)); }
        private void dgvCarriages_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { throw NotShown(nameof(dgvCarriages_CellDoubleClick)); }
        private void dgvCarriages_DataGridViewKeyPressEnter(object sender, EventArgs e) { throw NotShown(nameof(dgvCarriages_DataGridViewKeyPressEnter)); }
        private void dgvComposition_ClickBtnNew(object sender, EventArgs e) { throw NotShown(nameof(dgvComposition_ClickBtnNew)); }
        private void dgvPackages_btnApplyFilter_Clicked(object sender, EventArgs e) { throw NotShown(nameof(dgvPackages_btnApplyFilter_Clicked)); }
        private void shipExplorer_BeginLoad(object sender, EventArgs e) { throw NotShown(nameof(shipExplorer_BeginLoad)); }

        // Routines the readable pieces call as plain statements (no argument, no result) and no piece of this version
        // declares: .OnProjectStateFilter_Changed, .LoadCustomerData, .FormMainShippingManager_OnLoadDataAutoCompleted, .DgvShipmentCellClick, .formMain_DataLoadingComplete, .GetShipmentDet, .checkTitleBestPart and the main piece's save (tby).
        private void ChangeFilter() { throw NotShown(nameof(ChangeFilter)); }
        private void ChangeTilesVisibility() { throw NotShown(nameof(ChangeTilesVisibility)); }
        private void ChooseMillingfaceByView() { throw NotShown(nameof(ChooseMillingfaceByView)); }
        private void Display() { throw NotShown(nameof(Display)); }
        private void DisplayCarriageBarcodeReading() { throw NotShown(nameof(DisplayCarriageBarcodeReading)); }
        private void GetPackage() { throw NotShown(nameof(GetPackage)); }
        private void GotoState() { throw NotShown(nameof(GotoState)); }
        private void LoadDataShipmentDetails() { throw NotShown(nameof(LoadDataShipmentDetails)); }
        private void LoadListCarriageTable() { throw NotShown(nameof(LoadListCarriageTable)); }
        private void LoadListShipmentTable() { throw NotShown(nameof(LoadListShipmentTable)); }
        private void LoadViewStatus() { throw NotShown(nameof(LoadViewStatus)); }
        private void MoveFromCarriageDrop() { throw NotShown(nameof(MoveFromCarriageDrop)); }
        private void MoveToCarriageDrop() { throw NotShown(nameof(MoveToCarriageDrop)); }
        private void NavigateToLastCarriageShipment() { throw NotShown(nameof(NavigateToLastCarriageShipment)); }
        private void NewShipment() { throw NotShown(nameof(NewShipment)); }
        private void ReadShipmentBarcode() { throw NotShown(nameof(ReadShipmentBarcode)); }
        private void RefreshCarriageShipments() { throw NotShown(nameof(RefreshCarriageShipments)); }
        private void RefreshLevelButtons() { throw NotShown(nameof(RefreshLevelButtons)); }
        private void RefreshOngletTitle() { throw NotShown(nameof(RefreshOngletTitle)); }
        private void RefreshShipmentDetails() { throw NotShown(nameof(RefreshShipmentDetails)); }
        private void RemoveAllAddedLevels() { throw NotShown(nameof(RemoveAllAddedLevels)); }
        private void ResetHandleEvents() { throw NotShown(nameof(ResetHandleEvents)); }
        private void SaveGridStatus() { throw NotShown(nameof(SaveGridStatus)); }
        private void SetBtnAutoEnableDisable() { throw NotShown(nameof(SetBtnAutoEnableDisable)); }
        private void SetButtonsShipmentDetail() { throw NotShown(nameof(SetButtonsShipmentDetail)); }
        private void SetFilterActive() { throw NotShown(nameof(SetFilterActive)); }
        private void SetLabelWeight() { throw NotShown(nameof(SetLabelWeight)); }
        private void SetShipmentQuantities() { throw NotShown(nameof(SetShipmentQuantities)); }
        private void SetSortIndexes() { throw NotShown(nameof(SetSortIndexes)); }
        private void SetTheNumber() { throw NotShown(nameof(SetTheNumber)); }
        private void TryNavigateToLastCarriage() { throw NotShown(nameof(TryNavigateToLastCarriage)); }
        private void exportBase64Json() { throw NotShown(nameof(exportBase64Json)); }
        private void exportVolumes() { throw NotShown(nameof(exportVolumes)); }
        private void setErrorFilter() { throw NotShown(nameof(setErrorFilter)); }
        private void tby() { throw NotShown(nameof(tby)); }
        private void updateVolumes() { throw NotShown(nameof(updateVolumes)); }

        // The tables' row handlers .LoadCustomerData and .FormMainShippingManager_OnLoadDataAutoCompleted hook on the shipment, detail and carriage tables (.LoadCustomerData's Shipment_BeforeDeleteRow and
        // Shipment_RowDataColumnChange are joined to .FormMainShippingManager_OnLoadDataAutoCompleted's names for the same shipment-table events); no piece holds their bodies.
        private void ShipmentTable_OnBeforeDeleteRow(object sender, NormeLin.SPDeleteRowEventArgs e) { throw NotShown(nameof(ShipmentTable_OnBeforeDeleteRow)); }
        private void ShipmentTable_RowDataColumnChange(object sender, System.Data.DataColumnChangeEventArgs e) { throw NotShown(nameof(ShipmentTable_RowDataColumnChange)); }
        private void ShipmentDetTable_OnBeforeDeleteRow(object sender, NormeLin.SPDeleteRowEventArgs e) { throw NotShown(nameof(ShipmentDetTable_OnBeforeDeleteRow)); }
        private void Carriage_RowDataColumnChange(object sender, System.Data.DataColumnChangeEventArgs e) { throw NotShown(nameof(Carriage_RowDataColumnChange)); }

        // The preview piece's (.checkTitleBestPart) invoked steps: the title checks it runs on the grids' threads, the message for a file the
        // viewer cannot show, and the part preview's thread start; no piece holds their bodies.
        private void checkTitleBestPartInvoked() { throw NotShown(nameof(checkTitleBestPartInvoked)); }
        private void checkTitleAssemblyInvoked() { throw NotShown(nameof(checkTitleAssemblyInvoked)); }
        private void showNotSupportedFileMessage() { throw NotShown(nameof(showNotSupportedFileMessage)); }
        private void loadPartPreview(object obj) { throw NotShown(nameof(loadPartPreview)); }

        // State the other-version pieces (.tsBtnSaveFilter_Click, .OnLoadingData, .DataReqiredEventsHandler, .GetQuantity, .Events) read and write and no piece of this version declares
        // (each with the type its use shows; object where only a null test is made). Nothing sets them but those pieces.
        private bool _Exporting, _HasOpeningErrors, _applyParamsJOB, _loadingParts, _loadingProductionParts, _validation;
        private bool _generatingTask, _isSiteRegister, _liveChanged, _liveFiltering, _loading;
        private int _KeyId, _currentShipmentId, _customerLiveId, _projectLiveId, _levelFilterShp, _filterCustomerId;
        private int _suppressAvailableShipmentSearch;
        private int _partCount = -1; // .OnLoadingData takes the first loaded count while it is -1
        private System.Data.DataView _TempView;
        private object _activeFilter, _disabledTabsPointingByUrl;
        private readonly List<int> _carIdWarning = new List<int>();
        private Carriage_Row _carriageFilter;
        private Shipment_Row _shippingFilter;
        private ShipmentComponentView_Table _dtParts, _dtPartsWithSite, _dtOriginEditParts, _dtProductionParts;
        private ShipmentComponentView_Table _tblByPartParts, _tblByPartComponents, _tblByAssemblyParts, _tblByAssemblyComponents;
        private ShipmentComponentView_Table _tblByCarriage, _tblByShipment;
        private ManualResetEvent _filterSync, _filterProductionSync;
        private LockManager _lockManager;
        private string _oldCarriageValue;

        // Routines the other-version pieces call and no piece of this version holds (their work is in no piece).
        private void AfterCarriageLevelLoad() { throw NotShown(nameof(AfterCarriageLevelLoad)); }
        private void AfterFilterLevelLoad() { throw NotShown(nameof(AfterFilterLevelLoad)); }
        private void ApplyCarriageFilter() { throw NotShown(nameof(ApplyCarriageFilter)); }
        private void ApplyFilter() { throw NotShown(nameof(ApplyFilter)); }
        private void BeforeLevelLoad() { throw NotShown(nameof(BeforeLevelLoad)); }
        private void ChangeEditButtonPn() { throw NotShown(nameof(ChangeEditButtonPn)); }
        private void ClearImportState() { throw NotShown(nameof(ClearImportState)); }
        private void ClearManualSelection() { throw NotShown(nameof(ClearManualSelection)); }
        private void DefineSlashedBarColumns() { throw NotShown(nameof(DefineSlashedBarColumns)); }
        private void DefineSlashedPackageColumns() { throw NotShown(nameof(DefineSlashedPackageColumns)); }
        private void DefineSlashedPartColumns() { throw NotShown(nameof(DefineSlashedPartColumns)); }
        private void DisableComposition() { throw NotShown(nameof(DisableComposition)); }
        private void EraseFilter() { throw NotShown(nameof(EraseFilter)); }
        private void InitializeAfterOpen() { throw NotShown(nameof(InitializeAfterOpen)); }
        private void LoadDataInSubDataGridShippingFreeProducts() { throw NotShown(nameof(LoadDataInSubDataGridShippingFreeProducts)); }
        private void LoadShipmentDetails() { throw NotShown(nameof(LoadShipmentDetails)); }
        private void LookForManualUpdate() { throw NotShown(nameof(LookForManualUpdate)); }
        private void OnRowLeave_dgvNewCarriage() { throw NotShown(nameof(OnRowLeave_dgvNewCarriage)); }
        private void OnSelectionChanged_dgvParts() { throw NotShown(nameof(OnSelectionChanged_dgvParts)); }
        private void RefreshAfterSave() { throw NotShown(nameof(RefreshAfterSave)); }
        private void RefreshCompositionAfterCancel() { throw NotShown(nameof(RefreshCompositionAfterCancel)); }
        private void RefreshPackages() { throw NotShown(nameof(RefreshPackages)); }
        private void ReloadCarriageAndPackagesOrShipments() { throw NotShown(nameof(ReloadCarriageAndPackagesOrShipments)); }
        private void ReloadCarriagesWithoutSaveToVerySimpleInfoForListView() { throw NotShown(nameof(ReloadCarriagesWithoutSaveToVerySimpleInfoForListView)); }
        private void ReloadComposition() { throw NotShown(nameof(ReloadComposition)); }
        private void ReloadShipmentDets() { throw NotShown(nameof(ReloadShipmentDets)); }
        private void ReloadShipments() { throw NotShown(nameof(ReloadShipments)); }
        private void ReloadShipmentsAfterCancel() { throw NotShown(nameof(ReloadShipmentsAfterCancel)); }
        private void ReloadView() { throw NotShown(nameof(ReloadView)); }
        private void RestoreAfterCancel() { throw NotShown(nameof(RestoreAfterCancel)); }
        private void SaveCarriageAndPackagesOrShipments() { throw NotShown(nameof(SaveCarriageAndPackagesOrShipments)); }
        private void SaveNotCarriageAndPackages() { throw NotShown(nameof(SaveNotCarriageAndPackages)); }
        private void SelectFirstRowOfSubDataGridShippingFreeProduct() { throw NotShown(nameof(SelectFirstRowOfSubDataGridShippingFreeProduct)); }
        private void SelectRow_dgvParts() { throw NotShown(nameof(SelectRow_dgvParts)); }
        private void SetCompositionButtonsState() { throw NotShown(nameof(SetCompositionButtonsState)); }
        private void ShowCarriageEditabuleFieldsInformationInForm() { throw NotShown(nameof(ShowCarriageEditabuleFieldsInformationInForm)); }
        private void ShowComposition() { throw NotShown(nameof(ShowComposition)); }
        private void ShowPackagingCaption() { throw NotShown(nameof(ShowPackagingCaption)); }
        private void ShowShipmentEditabuleFieldsInformationInForm() { throw NotShown(nameof(ShowShipmentEditabuleFieldsInformationInForm)); }
        private void ShowShipments() { throw NotShown(nameof(ShowShipments)); }
        private void ShowShipmentsButtonCaption() { throw NotShown(nameof(ShowShipmentsButtonCaption)); }
        private void ShowShipping() { throw NotShown(nameof(ShowShipping)); }
        private void ShowSimplifiedCarriageManagement() { throw NotShown(nameof(ShowSimplifiedCarriageManagement)); }
        private void SimulateClickTabCarriagesInCaseTabShipmentHasBeenSelectedForceInitBdCarriages() { throw NotShown(nameof(SimulateClickTabCarriagesInCaseTabShipmentHasBeenSelectedForceInitBdCarriages)); }
        private void UpdateAuthorization_dgvCarriages() { throw NotShown(nameof(UpdateAuthorization_dgvCarriages)); }
        private void UpdateGridViewGenProd() { throw NotShown(nameof(UpdateGridViewGenProd)); }
        private void UpdateGridViewParts() { throw NotShown(nameof(UpdateGridViewParts)); }
        private void UpdateLoadingState() { throw NotShown(nameof(UpdateLoadingState)); }
        private void pnClose() { throw NotShown(nameof(pnClose)); }
        private void pnEditRow() { throw NotShown(nameof(pnEditRow)); }
        private bool CanAddShipment() { throw NotShown(nameof(CanAddShipment)); }
        private bool CanDragParts() { throw NotShown(nameof(CanDragParts)); }
        private bool CanEditShipments() { throw NotShown(nameof(CanEditShipments)); }
        private bool CanMoveFromCarriage() { throw NotShown(nameof(CanMoveFromCarriage)); }
        private bool CanMoveToCarriage() { throw NotShown(nameof(CanMoveToCarriage)); }
        private bool CanReadShipmentBarcode() { throw NotShown(nameof(CanReadShipmentBarcode)); }
        private bool CheckIfManageMode() { throw NotShown(nameof(CheckIfManageMode)); }
        private bool CheckShipmentRemoval() { throw NotShown(nameof(CheckShipmentRemoval)); }
        private bool CompositionHasChanged() { throw NotShown(nameof(CompositionHasChanged)); }
        private bool IsAssignmentMode() { throw NotShown(nameof(IsAssignmentMode)); }
        private bool IsCmControlAllowed() { throw NotShown(nameof(IsCmControlAllowed)); }
        private bool IsExceptionFilter() { throw NotShown(nameof(IsExceptionFilter)); }
        private bool IsOpenSiteShipment() { throw NotShown(nameof(IsOpenSiteShipment)); }
        private bool IsToBeFilteredOutByCarriage() { throw NotShown(nameof(IsToBeFilteredOutByCarriage)); }
        private bool ShipmentDetsHaveChanged() { throw NotShown(nameof(ShipmentDetsHaveChanged)); }
        private bool ShipmentsHaveChanged() { throw NotShown(nameof(ShipmentsHaveChanged)); }
        private bool ShowAllPartToCustomer() { throw NotShown(nameof(ShowAllPartToCustomer)); }
        private bool UseSiteParts() { throw NotShown(nameof(UseSiteParts)); }
        private bool isCompositionActive() { throw NotShown(nameof(isCompositionActive)); }
        private bool isTreeVisible() { throw NotShown(nameof(isTreeVisible)); }
        private bool packageBarsVisible() { throw NotShown(nameof(packageBarsVisible)); }
        private bool packagePartsVisible() { throw NotShown(nameof(packagePartsVisible)); }
        private bool _tsClosingManager() { throw NotShown(nameof(_tsClosingManager)); }
        private bool IsMassFieldReadOnly() { throw NotShown(nameof(IsMassFieldReadOnly)); }
        private bool ValidDisableBtnDelete() { throw NotShown(nameof(ValidDisableBtnDelete)); }
        private bool AddSelectedItemsToShip(List<IDetRow> items, string first, string second, bool inBackground) { throw NotShown(nameof(AddSelectedItemsToShip)); }
        private bool CarriageRowHasChangesExceptChangesToRemarkClosed(Carriage_Row carriage) { throw NotShown(nameof(CarriageRowHasChangesExceptChangesToRemarkClosed)); }
        private bool IsTableLockedForKeyByOther(int key) { throw NotShown(nameof(IsTableLockedForKeyByOther)); }
        private bool TryLock(LockType lockType) { throw NotShown(nameof(TryLock)); }
        private void ReleaseLock(LockType lockType) { throw NotShown(nameof(ReleaseLock)); }
        private bool TableUnlock(LockType lockType) { throw NotShown(nameof(TableUnlock)); }
        private void ChangeStatusPackages(PackageStatus status) { throw NotShown(nameof(ChangeStatusPackages)); }
        private void RevertStatusShipments(PackageStatus status) { throw NotShown(nameof(RevertStatusShipments)); }
        private void SendToCustomerFifo(PackageStatus status) { throw NotShown(nameof(SendToCustomerFifo)); }
        private void CancelCarriageAndPackagesOrShipmentEdit(int carId) { throw NotShown(nameof(CancelCarriageAndPackagesOrShipmentEdit)); }
        private void DeleteImportedShipmentDetOfCarriageToImportFromListView(int shpId) { throw NotShown(nameof(DeleteImportedShipmentDetOfCarriageToImportFromListView)); }
        private void NavigateToCurrentCarriageShipment(int carId) { throw NotShown(nameof(NavigateToCurrentCarriageShipment)); }
        private void SetCarriageFilterToListView(int carId) { throw NotShown(nameof(SetCarriageFilterToListView)); }
        private void SetFilter(int id) { throw NotShown(nameof(SetFilter)); }
        private void SelectShipmentRow(int shpId) { throw NotShown(nameof(SelectShipmentRow)); }
        private void SelectShipCompRow(int shpDetId) { throw NotShown(nameof(SelectShipCompRow)); }
        private void RefreshData(bool reload) { throw NotShown(nameof(RefreshData)); }
        private void SetAndInitBindingSourceCarriages(bool filterByCarriage) { throw NotShown(nameof(SetAndInitBindingSourceCarriages)); }
        private void SetMode(bool mode) { throw NotShown(nameof(SetMode)); }
        private void LoadCarriage(Carriage_Row carriage) { throw NotShown(nameof(LoadCarriage)); }
        private void SetCarriageToImport(Carriage_Row carriage) { throw NotShown(nameof(SetCarriageToImport)); }
        private void SetShipmentsContextMenu(object menu) { throw NotShown(nameof(SetShipmentsContextMenu)); }
        private void DefineCombinedPackageComponentColumns(object columns) { throw NotShown(nameof(DefineCombinedPackageComponentColumns)); }
        private void TransferComponentQty(ShipmentComponentView_Table table, int dwgId, int assId, int fasId, int jobId, int qty) { throw NotShown(nameof(TransferComponentQty)); }
        private void GetProcessComponents(ShipmentComponentView_Table table, int dwgId, int assId, int fasId, int jobId, int qty) { throw NotShown(nameof(GetProcessComponents)); }
        private string ApplyShippingFilters() { throw NotShown(nameof(ApplyShippingFilters)); }
        private string FilterCarriage() { throw NotShown(nameof(FilterCarriage)); }
        private string FilterPartCondition() { throw NotShown(nameof(FilterPartCondition)); }
        private string ValidateQtyPkg() { throw NotShown(nameof(ValidateQtyPkg)); }
        private string parsePreviewConfigration(string configuration) { throw NotShown(nameof(parsePreviewConfigration)); }
        private int GetLevel1Id() { throw NotShown(nameof(GetLevel1Id)); }
        private int GetMefWsId() { throw NotShown(nameof(GetMefWsId)); }
        private int? GetSelectedIndex() { throw NotShown(nameof(GetSelectedIndex)); }
        private List<int> GetSelectedCarriageIds() { throw NotShown(nameof(GetSelectedCarriageIds)); }
        private List<int> GetSelectedShipmentIds() { throw NotShown(nameof(GetSelectedShipmentIds)); }
        private NormeLin.SOLVEVAN_Table GetPartsDataTable() { throw NotShown(nameof(GetPartsDataTable)); }
        private NormeLin.SOLVEVAN_Table GetProductionPartsDataTable() { throw NotShown(nameof(GetProductionPartsDataTable)); }
        private ShipmentDet_Table GetShipmentDetTable_ShipmentDetGrid() { throw NotShown(nameof(GetShipmentDetTable_ShipmentDetGrid)); }
        private object UpdateShip() { throw NotShown(nameof(UpdateShip)); }
        private void ShowStockCentral(bool show) { throw NotShown(nameof(ShowStockCentral)); }
        private void Drop(DataGridViewSelectedRowCollection rows) { throw NotShown(nameof(Drop)); }
        // .ChangePreparationStatus's slot after tbi: the step the preview runs on the parts grid's thread; no piece holds it.
        private void tcc() { throw NotShown(nameof(tcc)); }

        // The user settings the filter buttons are saved under (.LocationReceptionTable_UpdatedQuantities: PersistCheckedFilters writes them, InitDisplayFilter reads
        // them back, -1 meaning never saved) and the preview configuration's (.checkTitleBestPart); their names did not come: each its own
        // name (chosen). The on/off values are the ones InitDisplayFilter reads back (== 1 is checked).
        private const string AttributeFilterPreselectAny = nameof(AttributeFilterPreselectAny);
        private const string AttributeFilterPreselectProject = nameof(AttributeFilterPreselectProject);
        private const string AttributeFilterPreselectCustomer = nameof(AttributeFilterPreselectCustomer);
        private const string AttributeFilterPreselectMef = nameof(AttributeFilterPreselectMef);
        private const string AttributeFilterPreselectSubcontractor = nameof(AttributeFilterPreselectSubcontractor);
        private const string AttributeFilterPreselectShowIncomingCarriage = nameof(AttributeFilterPreselectShowIncomingCarriage);
        private const string AttributeFilterPreselectCarriageState = nameof(AttributeFilterPreselectCarriageState);

        private static class Module
        {
            internal const string AttributOn = "1";
            internal const string AttributOff = "0";
        }

        private static class SpLibraryMainAttributes
        {
            internal const string glPreviewConfiguration = nameof(glPreviewConfiguration);
        }

        // Texts, clauses and names the pieces read from tables that did not come with the commit (ApsLnks: .FormMainShippingManager_OnLoadDataAutoCompleted's log texts, detail
        // clauses and the mass column; PlmServicesMsg: .ProcessSelectedShipments's lock names and clauses). Each is read by its entry name from the
        // table of its own name, as ApsIn_NP_ENTITIES; no table came, so a read fails there. No text is written in their place.
        private static class ApsLnks
        {
            internal static string CAUGHT_EXCEPTION => Entry(nameof(ApsLnks), nameof(CAUGHT_EXCEPTION));
            internal static string FORMS => Entry(nameof(ApsLnks), nameof(FORMS));
            internal static string SPQ_MASS => Entry(nameof(ApsLnks), nameof(SPQ_MASS));
            internal static string EQUALS_SHP_DET_ID => Entry(nameof(ApsLnks), nameof(EQUALS_SHP_DET_ID));
            internal static string EQUALS_ORD_ID => Entry(nameof(ApsLnks), nameof(EQUALS_ORD_ID));
            internal static string EQUALS_OTV_ID => Entry(nameof(ApsLnks), nameof(EQUALS_OTV_ID));
            internal static string SP_SHP_ID => Entry(nameof(ApsLnks), nameof(SP_SHP_ID));
            internal static string WHERE_SHP_ID_IN => Entry(nameof(ApsLnks), nameof(WHERE_SHP_ID_IN));
            internal static string AND_SP_ROW_STATE_NOT_DELETED_SHP => Entry(nameof(ApsLnks), nameof(AND_SP_ROW_STATE_NOT_DELETED_SHP));
        }

        private static class PlmServicesMsg
        {
            internal static string PLM_SHP_SHPMNT_VRRR => Entry(nameof(PlmServicesMsg), nameof(PLM_SHP_SHPMNT_VRRR));
            internal static string PLM_SHP_SHPMNT_VRRR_CND1 => Entry(nameof(PlmServicesMsg), nameof(PLM_SHP_SHPMNT_VRRR_CND1));
            internal static string PLM_SHP_SHPMNT_VRRR_CND2 => Entry(nameof(PlmServicesMsg), nameof(PLM_SHP_SHPMNT_VRRR_CND2));
            internal static string PLM_SHP_SHPMNT_VRRR_CND3 => Entry(nameof(PlmServicesMsg), nameof(PLM_SHP_SHPMNT_VRRR_CND3));
            internal static string PLM_SHP_SHPMNT_VRRR_CND4 => Entry(nameof(PlmServicesMsg), nameof(PLM_SHP_SHPMNT_VRRR_CND4));
            internal static string PLM_SHP_SHPMNT_VRRR_CND5 => Entry(nameof(PlmServicesMsg), nameof(PLM_SHP_SHPMNT_VRRR_CND5));
        }

        private static string Entry(string table, string name)
        {
            return new System.Resources.ResourceManager("Jalvavel.Forms.Plm.Ship." + table, typeof(FormMainShippingManager).Assembly)
                .GetString(name, System.Globalization.CultureInfo.CurrentUICulture);
        }

        // Names of another version whose values no piece shows: the composition grid's column names (.DgvShipmentCellClick), the detail kind of a
        // sub-assembly line (.DgvShipmentCellClick), the component search clauses (.GetQuantity) and the carriage packing states (CanMoveSelectionToCarriage below); each read throws.
        private static class CTypeCol
        {
            internal static class package_content_view
            {
                internal static string LENGTH_Col => throw NotShown(nameof(LENGTH_Col));
                internal static string WIDTH_Col => throw NotShown(nameof(WIDTH_Col));
                internal static string PROFILE_LENGTH_Col => throw NotShown(nameof(PROFILE_LENGTH_Col));
                internal static string WORK_ORDER_Col => throw NotShown(nameof(WORK_ORDER_Col));
            }
        }

        private static class DetailKind
        {
            internal static object SubAssembly => throw NotShown(nameof(SubAssembly));
        }

        private static class ModelConstants
        {
            internal static string FilterByPartComponents => throw NotShown(nameof(FilterByPartComponents));
            internal static string FilterByPartParts => throw NotShown(nameof(FilterByPartParts));
            internal static string FilterByAssemblyComponents => throw NotShown(nameof(FilterByAssemblyComponents));
            internal static string FilterByAssemblyParts => throw NotShown(nameof(FilterByAssemblyParts));
        }

        private static class CarriagePackingStates
        {
            internal static int Packing => throw NotShown(nameof(Packing));
            internal static int Prepared => throw NotShown(nameof(Prepared));
        }
        private DateTime? GetEarliestDateTimeForStatus(List<Shipment_Row> shipments, NormeLin.Plm.Ship.ShipmentStatus.ShipmentStatus_Table statuses) { throw NotShown(nameof(GetEarliestDateTimeForStatus)); }
        private void OnShippingPlanning_SpDisposing(object sender, EventArgs e) { throw NotShown(nameof(OnShippingPlanning_SpDisposing)); }
        private void _FormRibbonDroitManager_SpDisposing(object sender, EventArgs e) { throw NotShown(nameof(_FormRibbonDroitManager_SpDisposing)); }
        private void OnSearchPackagingCompleted(Search.PackagingSearchResultArgs args) { throw NotShown(nameof(OnSearchPackagingCompleted)); }

        // .CanMoveSelectionToCarriage (left out: its ShowCarriageMefAssociation is another version's body) holds the routines below, which the built pieces call (CanMoveSelectionToCarriage .StartDragSelectedRows,
        // ClearAllLocks .cs, RefreshPanelsVisibility .btnCmShpStatus_PopupOpen/.OnMefSearchCompleted, RestoreAfterMefAssociation .OnMefSearchCompleted, ShowCarriageMefAssociation .cs); written here from its bodies (the sibling), ShowCarriageMefAssociation from .OnMefSearchCompleted's closure vr.

        // The MEF association of the carriage before its save (carId > 0) or of the selected one (-1): the loader's Completed
        // handler is vr's (it opens FormAssociateMefManager and calls RestoreAfterMefAssociation); the answer is vr's dr.
        private DialogResult ShowCarriageMefAssociation(int carId = -1)
        {
            var closure = new vr { tfr = this, beforeSave = carId > 0, carId = carId, dr = DialogResult.OK };
            if (this.currentCarriage != null)
            {
                base.SuspendBindingNormeLinBase = true;
                if (closure.carId == -1)
                    closure.carId = this.currentCarriage.CAR_ID.ToInt32(0);
                var loader = new MefAssociationDataLoader(CurrentCompany.ID, closure.carId);
                loader.Completed += closure.OnMefSearchCompleted;
                loader.Load();
            }
            return closure.dr;
        }

        // Whether the rows selected in dgvSource may be moved into the carriage (.CanMoveSelectionToCarriage's PKG_STA_Int: the carriage's package
        // status, CAR_CHK).
        private bool CanMoveSelectionToCarriage(SP_DataGridViewX dgvSource)
        {
            var list = new List<Func<bool>>();
            bool anyPackage = false;
            foreach (DataGridViewRow row in dgvSource.SelectedRows)
            {
                if (row.DataBoundItem is PackageView_Row)
                    anyPackage = true;
                if (row.DataBoundItem is ShipmentComponentView_Row view && !view.IsAssembly()
                    && view.IsProduct() && this.shipmentDetTable.FindAss(view.DWG_ID.ToInt32(0), view.ASS_ID.ToInt32(0)) != null)
                    return false;
            }
            list.Add(() => this.currentCarriage.CAR_ID.ToInt32(0) > 0);
            list.Add(() => this.currentCarriage.CAR_CHK.ToInt32(0) == (int)CarriagePackingStates.Packing);
            list.Add(() => this.currentCarriage.CAR_STA_Int == (int)CarriagePackingStates.Packing);
            if (Param.PackageManagement)
                list.Add(() => anyPackage);
            foreach (Func<bool> func in list)
                if (!func())
                    return false;
            return true;
        }

        // Clears both lock-suppression holders, then releases every lock the screen holds.
        private void ClearAllLocks()
        {
            this.soi?.Clear();
            this.soj?.Clear();
            this.ReleaseLocks();
        }

        private void ReleaseLocks()
        {
            this.soh?.Clear();
            this.soi?.RemoveLockSuppression();
            this.soj?.RemoveLockSuppression();
            if (this.sok != null && this.sok.Count > 0)
            {
                foreach (var lock_ in this.sok)
                    if (lock_ != null && lock_.IsSet)
                        lock_.Delete();
                this.sok.Clear();
            }
            this.editLockIds.Clear();
        }

        // The five panels' visibility from the mode, the selected tab and the content, the bar-code button, and the preview
        // created on the first call.
        private void RefreshPanelsVisibility()
        {
            this.packagesDockProperties = this.form.spDockingExtender.GetSpDockProperties(form.pnlPackages);
            this.assembliesDockProperties = this.form.spDockingExtender.GetSpDockProperties(form.pnlAssemblies);
            this.partsDockProperties = this.form.spDockingExtender.GetSpDockProperties(form.pnlParts);
            this.availableShipmentsDockProperties = this.form.spDockingExtender.GetSpDockProperties(form.pnlAvailableShipments);
            this.barsDockProperties = this.form.spDockingExtender.GetSpDockProperties(form.pnlBars);
            bool composition = !this.IsShipmentTabSelected() && form.spTabStrip1.SelectedTab == form.btnLevelComposition;
            bool hasParts = composition && this.IsParent();
            packagesDockProperties.DockPanel.SetVisibility(composition && Param.PackageManagement);
            assembliesDockProperties.DockPanel.SetVisibility(composition && Param.PackageComponentsView != PackageComponentsView.On && !hasParts);
            partsDockProperties.DockPanel.SetVisibility(composition && (this.IsAssemblyMenuSelected()
                ? (this.GetBindingSource() is ShipmentComponentView_Table table && table.Count > 0)
                : this.UseFilter()));
            availableShipmentsDockProperties.DockPanel.SetVisibility(this.IsShipmentTabSelected() && IsDetailGridAllowed());
            barsDockProperties.DockPanel.SetVisibility(hasParts && this.selectedFilter == MainShippingFilter.Subcontractor);
            form.btnBarCodeInput.Enabled = (this.selectedFilter == MainShippingFilter.Subcontractor || this.selectedFilter == MainShippingFilter.AnyFilter
                || this.selectedFilter == MainShippingFilter.MefFilter)
                && this.form.spTabStrip1.SelectedTab == this.form.btnLevelComposition && this.currentShipment != null && this.currentShipment.IsPendingOrPrepared();
            this.SetCheckButtonsState();
            if (this.form.pnlPreview.Controls.Count == 0)
            {
                this.form.pnlPreview.Controls.Add(InitPreviewShp2D());
                this.loadPreviewConfigration();
            }
        }

        // Restores the binding, drops the MEF association view and turns the control buttons back on.
        private void RestoreAfterMefAssociation()
        {
            if (base.SuspendBindingNormeLinBase)
                base.SuspendBindingNormeLinBase = false;
            this.soe = null;
            this.SetControlButtonsState(true);
        }

        private static NotImplementedException NotShown(string name)
        {
            return new NotImplementedException(name + ": no piece of this version holds its work");
        }

        // FreeProduct_Click's closure: the free-product dialog and the two matches of its shipment line.
        private sealed class vn
        {
            internal FormShippingFreeProductManager frmPartMgr;

            // No piece shows what the two matches compare.
            internal bool tfa(ShipmentDet_Row det) { throw NotShown(nameof(tfa)); }

            internal bool tfb(ShipmentDet_Row det) { throw NotShown(nameof(tfb)); }
        }

        // The MEF search closure's state (.OnMefSearchCompleted): the manager, whether it runs before a save, the carriage and the
        // association dialog's answer.
        private sealed partial class vr
        {
            internal FormMainShippingManager tfr;
            internal bool beforeSave;
            internal int carId;
            internal DialogResult dr;
        }
    }
}

// The hidden text .AfterSave shows while the screen loads: it is read by a licence block of another version, not by an id, so
// nothing can be handed on to ResourceStrings: the read throws (no text is written in its place).
internal static partial class aps
{
  public static string aic(Jalvavel.Edition.Base.Block block) =>
    throw new System.NotSupportedException("aps.aic(" + block + "): a hidden string with no id (not in the commit)");
}
