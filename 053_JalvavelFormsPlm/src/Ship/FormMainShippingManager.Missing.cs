// The main shipping screen's manager (FormMainShippingManager): members its pieces call and no piece of this version
// declares, written from their callers. What no piece shows the work of is declared and throws.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NormeLin.Plm.Ship.ShipmentDet;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager
    {
        // The four public constructors start with : this(); no piece holds it, nor shows what it sets up.
        private FormMainShippingManager()
        {
        }

        // .15 reloads the level with no argument; the other callers (.8, .31) pass false.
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
        // declares: .6, .9, .10, .14, .17, .26, .30 and the main piece's save (tby).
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

        // The tables' row handlers .9 and .10 hook on the shipment, detail and carriage tables (.9's Shipment_BeforeDeleteRow and
        // Shipment_RowDataColumnChange are joined to .10's names for the same shipment-table events); no piece holds their bodies.
        private void ShipmentTable_OnBeforeDeleteRow(object sender, NormeLin.SPDeleteRowEventArgs e) { throw NotShown(nameof(ShipmentTable_OnBeforeDeleteRow)); }
        private void ShipmentTable_RowDataColumnChange(object sender, System.Data.DataColumnChangeEventArgs e) { throw NotShown(nameof(ShipmentTable_RowDataColumnChange)); }
        private void ShipmentDetTable_OnBeforeDeleteRow(object sender, NormeLin.SPDeleteRowEventArgs e) { throw NotShown(nameof(ShipmentDetTable_OnBeforeDeleteRow)); }
        private void Carriage_RowDataColumnChange(object sender, System.Data.DataColumnChangeEventArgs e) { throw NotShown(nameof(Carriage_RowDataColumnChange)); }

        // The preview piece's (.30) invoked steps: the title checks it runs on the grids' threads, the message for a file the
        // viewer cannot show, and the part preview's thread start; no piece holds their bodies.
        private void checkTitleBestPartInvoked() { throw NotShown(nameof(checkTitleBestPartInvoked)); }
        private void checkTitleAssemblyInvoked() { throw NotShown(nameof(checkTitleAssemblyInvoked)); }
        private void showNotSupportedFileMessage() { throw NotShown(nameof(showNotSupportedFileMessage)); }
        private void loadPartPreview(object obj) { throw NotShown(nameof(loadPartPreview)); }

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

        // The MEF search closure's state (.31): the manager, whether it runs before a save, the carriage and the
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
