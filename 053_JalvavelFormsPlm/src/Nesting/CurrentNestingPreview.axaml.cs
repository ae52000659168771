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
        /// Recomputes the enabled, visible or read-only state of one input from the current item
        /// ydh, so each input can be refreshed on its own; a control not listed here is left
        /// unchanged.
        /// </summary>
        private void _SetActive(Control ctrl)
        {
            if (ctrl == tbmLength)
            {
                // Size and margin inputs stay editable only while a non-null item is not cut to
                // length, still has quantity left to nest, is not in handling and is not a 3D ISO
                // cut.
                tbmLength.Enabled = ydh is object && ydh.IsCutToLength == false && ydh.GetNestBarLeftQty() > 0 && ydh.IsInHandling == false && ydh.Is3DCuttingIso == false;
                tbmLength.SP_Unite = ydt;
            }
            else if (ctrl == tbmWidth)
            {
                tbmWidth.Enabled = ydh is object && ydh.IsCutToLength == false && ydh.GetNestBarLeftQty() > 0 && ydh.IsInHandling == false && ydh.Is3DCuttingIso == false;
                tbmWidth.SP_Unite = ydt;
            }
            else if (ctrl == tbmSc)
            {
                tbmSc.Enabled = ydh is object && ydh.IsCutToLength == false && ydh.GetNestBarLeftQty() > 0 && ydh.IsInHandling == false && ydh.Is3DCuttingIso == false;
            }
            else if (ctrl == tbmSL)
            {
                // On Laser this input is always disabled; on Punching it is enabled only when the
                // ydn view filtered to the workstation has no rows, which depends on _SetTechno
                // having run first.
                tbmSL.Enabled = ydh is object && ydh.IsCutToLength == false && ydh.GetNestBarLeftQty() > 0 && ydh.IsInHandling == false && (yeg != WsType.Laser && yeg != WsType.Punching || yeg == WsType.Punching && ydn.Count == 0) && ydh.Is3DCuttingIso == false;
            }
            else if (ctrl == tbmSp)
            {
                tbmSp.Enabled = ydh is object && ydh.IsCutToLength == false && ydh.GetNestBarLeftQty() > 0 && ydh.IsInHandling == false && ydh.Is3DCuttingIso == false;
            }
            else if (ctrl == tbmSrs)
            {
                tbmSrs.Enabled = ydh is object && ydh.IsCutToLength == false && ydh.GetNestBarLeftQty() > 0 && ydh.IsInHandling == false && ydh.Is3DCuttingIso == false;
            }
            else if (ctrl == yfn)
            {
                yfn.Enabled = ydh is object && ydh.IsCutToLength == false && ydh.GetNestBarLeftQty() > 0 && ydh.IsInHandling == false && yeg != WsType.Laser && ydh.Is3DCuttingIso == false;
            }
            else if (ctrl == yfm)
            {
                yfm.Enabled = ydh is object && ydh.IsCutToLength == false && ydh.GetNestBarLeftQty() > 0 && ydh.IsInHandling == false && ydh.Is3DCuttingIso == false;
            }
            else if (ctrl == tbmRibMax)
            {
                // Unlike the inputs above, the rib maximum input does not check Is3DCuttingIso.
                tbmRibMax.Enabled = ydh is object && ydh.IsCutToLength == false && ydh.GetNestBarLeftQty() > 0 && ydh.IsInHandling == false;
            }
            else if (ctrl == yft)
            {
                if (ydh is null)
                {
                    yft.Enabled = false;
                    yft.Tooltip = null;
                }
                else
                {
                    // Editable only when the item's rib maximum differs from its profile's value;
                    // the tooltip shows the profile value in the current unit.
                    yft.Enabled = ydh.IsCutToLength == false && ydh.GetBarRibMax() != ydh.GetProfileRibMax();
                    yft.Tooltip = string.Format("Valeur spécifique pour cette nappe (profil '{0}' : {1}{2}).", ValvoNia.Base.Traduction.TradWord(ValvoNia.Base.Enums.StockType.Profile), ydw.SetVal(ydh.GetProfileRibMax()), ydw.sLibUnit());
                }
            }
            else if (ctrl == iiQuantity)
            {
                // BarUnit items keep a fixed quantity, so the input is read-only and the up/down
                // arrows are hidden whenever it is read-only.
                iiQuantity.IsInputReadOnly = ydh is null || ydh.GetNestBarLeftQty() <= 0 || ydh.IsInHandling == true || ydh.BarUnit;
                iiQuantity.ShowUpDown = !iiQuantity.IsInputReadOnly;
            }
            else if (ctrl == yfs)
            {
                if (ydi == NestingType.StockOptimize)
                {
                    yfs.Visible = ydh is object && ydh.IsCutToLength == false;
                    // While the item is in handling, this input stays enabled only if its nesting
                    // stock row has NST_LCK equal to 3, read as 0 when it cannot be converted.
                    yfs.Enabled = ydh is object && ydh.GetNestBarLeftQty() > 0 && (ydh.IsInHandling == false || (object)ydh.NestDorrevikRow is object && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((Data.Plm.Neststk.Neststk_Base_Row)ydh.NestDorrevikRow).NST_LCK, 0) == 3) && ydh.Is3DCuttingIso == false;
                }
                else if (ydi == NestingType.NestingOptimize)
                {
                    // In NestingOptimize mode this input is hidden for Block, SBP, SBO and SAS
                    // stock types; other modes leave it unchanged.
                    yfs.Visible = ydh is object && ydh.StockType != StockType.Block && ydh.StockType != StockType.SBP && ydh.StockType != StockType.SBO && ydh.StockType != StockType.SAS;
                    yfs.Enabled = ydh is object && ydh.GetNestBarLeftQty() > 0 && (ydh.IsInHandling == false || (object)ydh.NestDorrevikRow is object && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((Data.Plm.Neststk.Neststk_Base_Row)ydh.NestDorrevikRow).NST_LCK, 0) == 3);
                }
            }
            else if (ctrl == lblIdentScrap)
            {
                // Reads ydh.NestBarRow without a null check, so NestBarRow must exist whenever ydh
                // is set.
                lblIdentScrap.Visible = ydh is object && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(ydh.NestBarRow.BAR_ID, 0) > 0 && ydi == NestingType.StockOptimize;
            }
            else if (ctrl == ygs)
            {
                ygs.Visible = ydh is object && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(ydh.NestBarRow.BAR_ID, 0) > 0 && ydi == NestingType.StockOptimize;
                if (ygs.Visible)
                    ygs.Text = ValvoNia.Base.Tools.ConversionFunctions.ConvertToBase(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(ydh.NestBarRow.BAR_ID, 0), 36);
                else
                    ygs.Text = null;
            }
            else if (ctrl == cbR90)
            {
                // Besides the item rules, yel must be false and the rotation must be allowed,
                // updatable and not already forced.
                cbR90.Enabled = yel == false && ydh is object && ydh.AllowR90 == true && ydh.CanUpdateR90() == true && ydh.GetNestBarLeftQty() > 0 && ydh.IsInHandling == false && ydh.R90Forced == false && ydh.Is3DCutting == false;
            }
            else if (ctrl == yfp)
            {
                // Hidden controls are also disabled, so this input is enabled only when it is
                // visible and the item is not a 3D ISO cut.
                var loc_visible = ydh is object && ydh.GetNestBarLeftQty() > 0 && ydi == NestingType.StockOptimize;
                yfp.Visible = loc_visible;
                yfp.Enabled = loc_visible && ydh.Is3DCuttingIso == false;
            }
            else if (ctrl == dgvSuiviProd)
            {
                dgvSuiviProd.ReadOnly = ydh is null || ydh.GetNestBarLeftQty() <= 0 || ydh.IsInHandling == true;
            }
            else if (ctrl == yfa)
            {
                yfa.ReadOnly = ydh is null || ydh.GetNestBarLeftQty() <= 0 || ydh.IsInHandling == true;
            }
            else if (ctrl == dbTypologie)
            {
                dbTypologie.ReadOnly = ydh is null || ydh.GetNestBarLeftQty() <= 0 || ydh.IsInHandling == true;
            }
        }
        private void _SetMacroMilling()
        {
            // Once the field is visible it stays visible even if the distance later drops to zero.
            // When shown, it is aligned to the technology row. This method reads ydh with no null
            // check, so it needs a current item.
            if (ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(ydh.CNC_DIST_MACRO_MILLING, 0) > 0 || tbDistMacroMilling.Visible == true)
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
        /// <summary>
        /// Sets yeg and the per-workstation ydn view; callers should run this before refreshing
        /// inputs whose state depends on them.
        /// </summary>
        private void _SetTechno()
        {
            if (ydh is object && ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(ydh.WS_ID) == false)
            {
                var wsRow = ydh.OptimizeCuttingViewTable.WsTable.FindPrimaryKey(ydh.WS_ID);
                if (wsRow is object)
                {
                    // An unrecognised WS_TYP maps to Other, which hides the punching technology
                    // controls.
                    yeg = (WsType)ValvoNia.Base.Extensions.ObjectExtensions.ToEnumType(wsRow.WS_TYP, typeof(WsType), WsType.Other);
                    // The view is built once and is refiltered on each call for the current
                    // workstation.
                    if (ydn is null)
                        ydn = new DataView(ydh.OptimizeCuttingViewTable.WsCutParamsetTable.GetTable());
                    ydn.RowFilter = "WS_ID=" + wsRow.WS_ID?.ToString();
                }
            }
            else
                yeg = WsType.Other;

            // The technology and amperage controls are shown only on Punching, and technology can
            // be changed only when the item allows it.
            if (yeg == WsType.Punching)
            {
                lblTechnologie.Visible = true;
                cbTechno.Visible = true;
                cbTechno.Enabled = ydh is object && ydh.CanChangeTechno;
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
