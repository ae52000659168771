/*
 * Sets the enabled, visible and read-only state of the preview's editing controls from the current
 * nesting bar row, the workstation type, the nesting type and a filtered view of workstation cut
 * parameter sets. _SetActive handles one control per call, picked by reference comparison, and
 * leaves any control it does not list unchanged. _SetTechno works out workstationType and creates
 * or refilters dataView, and _SetActive reads both for tbmSL and checkBoxX1, so the technology
 * pass has to run before those controls are refreshed. _SetMacroMilling shows the macro-milling
 * distance field and moves it onto the technology row.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using System.Data;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Interaction logic for CurrentNestingPreview.
    /// </summary>
    public partial class CurrentNestingPreview : ValvoNia.UI.SpUserControl, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
    {
        /// <summary>
        /// Most editable fields share one gate: a row exists, it is not cut to length, its
        /// remaining quantity is positive, it is not in handling and it is not 3D cutting ISO. For
        /// example, a row whose GetNestBarLeftQty() returns 0 disables tbmLength whatever its other
        /// flags are. The state is worked out again on every call, so call it again after
        /// nestingBarRow changes.
        /// </summary>
        private void _SetActive(Control ctrl)
        {
            if (ctrl == tbmLength)
            {
                tbmLength.Enabled = nestingBarRow is object && nestingBarRow.IsCutToLength == false && nestingBarRow.GetNestBarLeftQty() > 0 && nestingBarRow.IsInHandling == false && nestingBarRow.Is3DCuttingIso == false;
                // The unit is set again on each pass so that the field follows the current
                // displayedUnit.
                tbmLength.SP_Unite = displayedUnit;
            }
            else if (ctrl == tbmWidth)
            {
                tbmWidth.Enabled = nestingBarRow is object && nestingBarRow.IsCutToLength == false && nestingBarRow.GetNestBarLeftQty() > 0 && nestingBarRow.IsInHandling == false && nestingBarRow.Is3DCuttingIso == false;
                tbmWidth.SP_Unite = displayedUnit;
            }
            else if (ctrl == tbmSc)
            {
                tbmSc.Enabled = nestingBarRow is object && nestingBarRow.IsCutToLength == false && nestingBarRow.GetNestBarLeftQty() > 0 && nestingBarRow.IsInHandling == false && nestingBarRow.Is3DCuttingIso == false;
            }
            else if (ctrl == tbmSL)
            {
                // Because && binds tighter than ||, the workstation clause reads as (neither Laser
                // nor Punch) or (Punch and no rows in dataView). For example, a Punch workstation
                // with two parameter-set rows disables tbmSL, and a Laser workstation disables it
                // whatever the row count.
                tbmSL.Enabled = nestingBarRow is object && nestingBarRow.IsCutToLength == false && nestingBarRow.GetNestBarLeftQty() > 0 && nestingBarRow.IsInHandling == false && (workstationType != WsType.Laser && workstationType != WsType.Punch || workstationType == WsType.Punch && dataView.Count == 0) && nestingBarRow.Is3DCuttingIso == false;
            }
            else if (ctrl == tbmSp)
            {
                tbmSp.Enabled = nestingBarRow is object && nestingBarRow.IsCutToLength == false && nestingBarRow.GetNestBarLeftQty() > 0 && nestingBarRow.IsInHandling == false && nestingBarRow.Is3DCuttingIso == false;
            }
            else if (ctrl == tbmSrs)
            {
                tbmSrs.Enabled = nestingBarRow is object && nestingBarRow.IsCutToLength == false && nestingBarRow.GetNestBarLeftQty() > 0 && nestingBarRow.IsInHandling == false && nestingBarRow.Is3DCuttingIso == false;
            }
            else if (ctrl == checkBoxX1)
            {
                // Besides the common gate, checkBoxX1 is also turned off on Laser workstations.
                checkBoxX1.Enabled = nestingBarRow is object && nestingBarRow.IsCutToLength == false && nestingBarRow.GetNestBarLeftQty() > 0 && nestingBarRow.IsInHandling == false && workstationType != WsType.Laser && nestingBarRow.Is3DCuttingIso == false;
            }
            else if (ctrl == dbEnumComboBox1)
            {
                dbEnumComboBox1.Enabled = nestingBarRow is object && nestingBarRow.IsCutToLength == false && nestingBarRow.GetNestBarLeftQty() > 0 && nestingBarRow.IsInHandling == false && nestingBarRow.Is3DCuttingIso == false;
            }
            else if (ctrl == tbmRibMax)
            {
                // Unlike the fields above, tbmRibMax does not check Is3DCuttingIso.
                tbmRibMax.Enabled = nestingBarRow is object && nestingBarRow.IsCutToLength == false && nestingBarRow.GetNestBarLeftQty() > 0 && nestingBarRow.IsInHandling == false;
            }
            else if (ctrl == buttonX2)
            {
                // With no row the button is disabled and its tooltip is cleared. Otherwise it is
                // enabled only when the bar's rib max differs from the profile's. For example, if
                // both are 5, it is disabled. The tooltip shows the profile value converted by
                // unitConverter, followed by its unit label.
                if (nestingBarRow is null)
                {
                    buttonX2.Enabled = false;
                    buttonX2.Tooltip = null;
                }
                else
                {
                    buttonX2.Enabled = nestingBarRow.IsCutToLength == false && nestingBarRow.GetBarRibMax() != nestingBarRow.GetProfileRibMax();
                    buttonX2.Tooltip = string.Format("Valeur spécifique pour cette nappe (profil '{0}' : {1}{2}).", ValvoNia.Base.Traduction.TradWord(ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(ValvoNia.Base.Enums.StockType), ValvoNia.Base.Enums.StockType.PROFILE)), unitConverter.SetVal(nestingBarRow.GetProfileRibMax()), unitConverter.sLibUnit());
                }
            }
            else if (ctrl == iiQuantity)
            {
                // Quantity is read-only when there is no row, nothing is left, the row is in
                // handling or BarUnit is true, and the up/down arrows are hidden in exactly those
                // cases.
                iiQuantity.IsInputReadOnly = nestingBarRow is null || nestingBarRow.GetNestBarLeftQty() <= 0 || nestingBarRow.IsInHandling == true || nestingBarRow.BarUnit;
                iiQuantity.ShowUpDown = !iiQuantity.IsInputReadOnly;
            }
            else if (ctrl == buttonX1)
            {
                // For nesting types other than Bar and Plate, neither Visible nor Enabled is
                // changed. In both modes the button stays enabled during handling if the linked
                // NestDorrevikRow's NST_LCK converts to 3. ToInt32 falls back to 0 for values it
                // cannot convert.
                if (nestingType == NestingType.Bar)
                {
                    buttonX1.Visible = nestingBarRow is object && nestingBarRow.IsCutToLength == false;
                    buttonX1.Enabled = nestingBarRow is object && nestingBarRow.GetNestBarLeftQty() > 0 && (nestingBarRow.IsInHandling == false || (object)nestingBarRow.NestDorrevikRow is object && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((NormeLin.Plm.Neststk.Neststk_Base_Row)nestingBarRow.NestDorrevikRow).NST_LCK, 0) == 3) && nestingBarRow.Is3DCuttingIso == false;
                }
                else if (nestingType == NestingType.Plate)
                {
                    // In plate mode the button is hidden for the Block, SBP, SBO and SAS stock
                    // types. In bar mode it is hidden for cut-to-length rows.
                    buttonX1.Visible = nestingBarRow is object && nestingBarRow.StockType != StockType.Block && nestingBarRow.StockType != StockType.SBP && nestingBarRow.StockType != StockType.SBO && nestingBarRow.StockType != StockType.SAS;
                    buttonX1.Enabled = nestingBarRow is object && nestingBarRow.GetNestBarLeftQty() > 0 && (nestingBarRow.IsInHandling == false || (object)nestingBarRow.NestDorrevikRow is object && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((NormeLin.Plm.Neststk.Neststk_Base_Row)nestingBarRow.NestDorrevikRow).NST_LCK, 0) == 3);
                }
            }
            else if (ctrl == lblIdentScrap)
            {
                // The label and its text box use the same condition, a positive BAR_ID in bar
                // nesting, so they show and hide together.
                lblIdentScrap.Visible = nestingBarRow is object && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestingBarRow.NestBarRow.BAR_ID, 0) > 0 && nestingType == NestingType.Bar;
            }
            else if (ctrl == tbIdentScrap)
            {
                tbIdentScrap.Visible = nestingBarRow is object && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestingBarRow.NestBarRow.BAR_ID, 0) > 0 && nestingType == NestingType.Bar;
                // The text is set to null when the box is hidden, so an identifier from the
                // previous row does not remain.
                if (tbIdentScrap.Visible)
                    tbIdentScrap.Text = ValvoNia.Base.Tools.ConversionFunctions.ConvertToBase(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestingBarRow.NestBarRow.BAR_ID, 0), 36);
                else
                    tbIdentScrap.Text = null;
            }
            else if (ctrl == cbR90)
            {
                // cbR90 also stays disabled while isRefreshing is true and when R90 is already
                // forced. It tests Is3DCutting rather than Is3DCuttingIso.
                cbR90.Enabled = isRefreshing == false && nestingBarRow is object && nestingBarRow.AllowR90 == true && nestingBarRow.CanUpdateR90() == true && nestingBarRow.GetNestBarLeftQty() > 0 && nestingBarRow.IsInHandling == false && nestingBarRow.R90Forced == false && nestingBarRow.Is3DCutting == false;
            }
            else if (ctrl == toolBar)
            {
                // loc_visible is false when there is no row, so the && stops before nestingBarRow
                // is read on the next line.
                var loc_visible = nestingBarRow is object && nestingBarRow.GetNestBarLeftQty() > 0 && nestingType == NestingType.Bar;
                toolBar.Visible = loc_visible;
                toolBar.Enabled = loc_visible && nestingBarRow.Is3DCuttingIso == false;
            }
            else if (ctrl == dgvSuiviProd)
            {
                // The remaining three controls use a looser read-only gate that skips the
                // cut-to-length and 3D checks.
                dgvSuiviProd.ReadOnly = nestingBarRow is null || nestingBarRow.GetNestBarLeftQty() <= 0 || nestingBarRow.IsInHandling == true;
            }
            else if (ctrl == tbComment)
            {
                tbComment.ReadOnly = nestingBarRow is null || nestingBarRow.GetNestBarLeftQty() <= 0 || nestingBarRow.IsInHandling == true;
            }
            else if (ctrl == dbTypologie)
            {
                dbTypologie.ReadOnly = nestingBarRow is null || nestingBarRow.GetNestBarLeftQty() <= 0 || nestingBarRow.IsInHandling == true;
            }
        }
        /// <summary>
        /// nestingBarRow must be non-null here, since it is read without a check. The field appears
        /// when the distance converts to a positive number or when it is already visible. Once
        /// shown, it stays shown on later calls even if the distance drops to 0. Moving it keeps
        /// each control's X position and takes the Y of the technology label and combo.
        /// </summary>
        private void _SetMacroMilling()
        {
            if (ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(nestingBarRow.CNC_DIST_MACRO_MILLING, 0) > 0 || tbDistMacroMilling.Visible == true)
            {
                lblDistMacroMilling.Visible = true;
                tbDistMacroMilling.Visible = true;
                lblDistMacroMilling.Location = new System.Drawing.Point(lblDistMacroMilling.Location.X, lblTechnologie.Location.Y);
                tbDistMacroMilling.Location = new System.Drawing.Point(tbDistMacroMilling.Location.X, cbTechno.Location.Y);
            }
            else
            {
                lblDistMacroMilling.Visible = false;
                tbDistMacroMilling.Visible = false;
            }
        }
        private void _SetTechno()
        {
            // Only a null or DBNull WS_ID resets workstationType to Other. If WS_ID is set but
            // FindPrimaryKey finds no row, workstationType and the dataView filter keep their
            // earlier values.
            if (nestingBarRow is object && ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(nestingBarRow.WS_ID) == false)
            {
                var wsRow = nestingBarRow.OptimizeCuttingViewTable.WsTable.FindPrimaryKey(nestingBarRow.WS_ID);
                if (wsRow is object)
                {
                    // WS_TYP values that do not map to WsType fall back to Other.
                    workstationType = (WsType)ValvoNia.Base.Extensions.ObjectExtensions.ToEnumType(wsRow.WS_TYP, typeof(WsType), WsType.Other);
                    // The DataView over the cut parameter set table is created once and reused,
                    // and only its filter changes between calls.
                    if (dataView is null)
                        dataView = new DataView(nestingBarRow.OptimizeCuttingViewTable.WsCutParamsetTable.GetTable());
                    // The filter keeps only this workstation's rows, for example "WS_ID=12".
                    // tbmSL's Punch rule counts these rows.
                    dataView.RowFilter = "WS_ID=" + wsRow.WS_ID?.ToString();
                }
            }
            else
                workstationType = WsType.Other;

            // The technology and amperage controls appear only for Punch. cbTechno is enabled only
            // when the row allows a technology change.
            if (workstationType == WsType.Punch)
            {
                lblTechnologie.Visible = true;
                cbTechno.Visible = true;
                cbTechno.Enabled = nestingBarRow is object && nestingBarRow.CanChangeTechno;
                CbAmperage.Visible = true;
                lblAmperage.Visible = true;
            }
            else
            {
                lblTechnologie.Visible = false;
                CbAmperage.Visible = false;
                cbTechno.Visible = false;
                lblAmperage.Visible = false;
                cbTechno.Enabled = false;
            }
        }

    }
}
