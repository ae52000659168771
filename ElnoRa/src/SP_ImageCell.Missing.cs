using System;
using System.Windows.Forms;

namespace ElnoRa
{
    /// <summary>
    /// The routines that SingleImageData dispatches to and that no piece of SP_ImageCell holds under any name.
    /// </summary>
    public partial class SP_ImageCell : DataGridViewTextBoxCell, ICellSupperToolTip
    {
        private static void MefStatus(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.MefStatus: its body did not come with the commit");
        private static void PartCheckState(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.PartCheckState: its body did not come with the commit");
        private static void Finished(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.Finished: its body did not come with the commit");
        private static void MefChecking(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.MefChecking: its body did not come with the commit");
        private static void PackageComposition(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.PackageComposition: its body did not come with the commit");
        private static void ShipmentElement(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.ShipmentElement: its body did not come with the commit");
        private static void Connected(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.Connected: its body did not come with the commit");
        private static void FeedbackItemType(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.FeedbackItemType: its body did not come with the commit");
        private static void BarNeedRecalc(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.BarNeedRecalc: its body did not come with the commit");
        private static void MefState(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.MefState: its body did not come with the commit");
        private static void ReusableScrap(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.ReusableScrap: its body did not come with the commit");
        private static void BookingError(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.BookingError: its body did not come with the commit");
        private static void DelayWeightWarning(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.DelayWeightWarning: its body did not come with the commit");
        private static void CheckingMultiUser(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.CheckingMultiUser: its body did not come with the commit");
        private static void FeedbackBarSrc(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.FeedbackBarSrc: its body did not come with the commit");
        private static void Expiry(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.Expiry: its body did not come with the commit");
        private static void PartCheckStateSuperToolTip(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.PartCheckStateSuperToolTip: its body did not come with the commit");
        private static void FeedbackErrorItemType(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.FeedbackErrorItemType: its body did not come with the commit");
        private static void PartCheckImportSuperToolTip(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.PartCheckImportSuperToolTip: its body did not come with the commit");
        private static void FeedbackItemType32(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.FeedbackItemType32: its body did not come with the commit");
        private static void MefNesTyp(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.MefNesTyp: its body did not come with the commit");
        private static void ItemRet(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.ItemRet: its body did not come with the commit");
        private static void FeedbackValid(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.FeedbackValid: its body did not come with the commit");
        private static void AutoControle(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.AutoControle: its body did not come with the commit");
        private static void ActivityStatus(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.ActivityStatus: its body did not come with the commit");
        private static void InventoryError(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.InventoryError: its body did not come with the commit");
        private static void HasCertificate(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.HasCertificate: its body did not come with the commit");
        private static void StatusSemaphore(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.StatusSemaphore: its body did not come with the commit");
        private static void WsSubTypeMachine(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.WsSubTypeMachine: its body did not come with the commit");
        private static void CarriageType(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.CarriageType: its body did not come with the commit");
        private static void NonConformance(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.NonConformance: its body did not come with the commit");
        private static void Part3DCutting(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.Part3DCutting: its body did not come with the commit");
        private static void ReadOnlyState(CellValueInfo columnVariables) => throw new NotSupportedException("SP_ImageCell.ReadOnlyState: its body did not come with the commit");
    }
}
