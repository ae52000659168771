/*
 * Handles the nesting preview's public events, switching of the display unit, and the
 * drag-and-drop and cell-formatting handlers for its trees and drop panel. Event subscriptions are
 * stored in private delegate fields that the rest of the class invokes. ChangeDisplayUnit pushes
 * the new unit into the converter and every measurement box, then refreshes the composition,
 * characteristics, lower flange and tool tree, and re-raises selection for tvChildRows. The panel
 * drag handlers track hovering in isDropHover and forward the drag to overloads taking only the
 * event arguments. The two validate handlers decide whether a dragged row may be dropped into
 * tvChildRows or tvChildRowsAileInf.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ElnoRa.Data.Properties;
using ElnoRa;
using NormeLin.Base;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Processes.Api.Model;
using NormeLin.Base.Treatment;
using Nestdet = NormeLin.Plm.Nestdet;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class CurrentNestingPreview : ValvoNia.UI.SpUserControl, SOLVEVANReadOnly
    {
        #region Events
        /// <summary>
        /// Handlers are combined into selectedIndexChangedHandler, so adding the same handler twice
        /// makes it run twice.
        /// </summary>
        public event SelectedIndexChangedEventHandler SelectedIndexChanged
        {
            add { selectedIndexChangedHandler += value; }
            remove { selectedIndexChangedHandler -= value; }
        }

        /// <summary>
        /// Handlers are stored in changeStockRequiredHandler, which the class invokes when a stock
        /// change is needed.
        /// </summary>
        public event ChangeStockRequiredEventHandler ChangeStockRequired
        {
            add { changeStockRequiredHandler += value; }
            remove { changeStockRequiredHandler -= value; }
        }
        #endregion Events

        #region Methods
        public void ShowComposition()
        {
            // Only sets the check state of buttonItem1, so any view change comes from handlers
            // attached to that button.
            buttonItem1.Checked = true;
        }

        public void ShowGeneral()
        {
            buttonItem2.Checked = true;
        }

        internal void UpdateIdentScrap()
        {
            UpdateDecimals(lblIdentScrap);
            UpdateDecimals(tbIdentScrap);
        }

        /// <summary>
        /// Permet de mettre à jour les info de toobar de la partie composition.
        /// </summary>
        public void UpdateCompositionToolbar()
        {
            // Calls the overload with a null argument, so that overload's handling of null decides
            // what is refreshed.
            UpdateCompositionToolbar(null);
        }

        /// <summary>
        /// Change l'unité d'affichage
        /// </summary>
        /// <param name="displayUnit"></param>
        public void ChangeDisplayUnit(Unite displayUnit)
        {
            // Does nothing when the unit is unchanged, so a repeated call with the same unit
            // triggers no refresh and no selection event.
            if (unit != displayUnit)
            {
                unit = displayUnit;

                // GetCurrentUnit is read after unit is assigned, so the converter and every box
                // receive the unit derived from the new value.
                unitConverter.SP_Unite = GetCurrentUnit;
                displayedUnit = GetCurrentUnit;
                tbmLength.SP_Unite = GetCurrentUnit;
                tbmWidth.SP_Unite = GetCurrentUnit;
                tbmSc.SP_Unite = GetCurrentUnit;
                tbmSL.SP_Unite = GetCurrentUnit;
                tbmSp.SP_Unite = GetCurrentUnit;
                tbmSrs.SP_Unite = GetCurrentUnit;
                tbmRibMax.SP_Unite = GetCurrentUnit;
                tbmRub.SP_Unite = GetCurrentUnit;
                tbmSbut.SP_Unite = GetCurrentUnit;
                tbmLur.SP_Unite = GetCurrentUnit;
                tbmdminstz.SP_Unite = GetCurrentUnit;
                tbHeightPacket.SP_Unite = GetCurrentUnit;
                tbWidthPacket.SP_Unite = GetCurrentUnit;
                // The refreshes run only after all boxes have the new unit, so values are redrawn
                // in it. RefreshComposition runs both before and after RefreshCharacteristics.
                RefreshComposition();
                RefreshCharacteristics();
                RefreshComposition();
                RefreshLowerFlange();
                UpdateTvOutils();
                // Re-raises the selection change for tvChildRows with a true flag so subscribers
                // can react to the unit switch.
                OnSelectedIndexChanged(true, tvChildRows);
            }
        }
        #endregion

        #region Events Methods
        private void OnPanelPaint(object sender, PaintEventArgs e)
        {
            // The drop image and text are painted for any dropState other than Hide.
            if (dropState != DropState.Hide)
            {
                DrawDropImage(e);
                DrawDropText(e);
            }
        }

        private void OnPanelDragDrop(object sender, DragEventArgs e)
        {
            // Invalidate runs only when the flag actually changes, so the control is not repainted
            // on every drag event.
            if (isDropHover)
            {
                isDropHover = false;
                this.Invalidate();
            }
            OnPanelDragDrop(e);
        }

        private void OnPanelDragOver(object sender, DragEventArgs e)
        {
            // DragOver fires repeatedly while the pointer moves, so this check limits repainting
            // to the event that first sets the hover flag.
            if (!isDropHover)
            {
                isDropHover = true;
                this.Invalidate();
            }
            OnPanelDragOver(e);
        }

        private void OnPanelDragLeave(object sender, EventArgs e)
        {
            if (isDropHover)
            {
                isDropHover = false;
                this.Invalidate();
            }
        }

        private void OnCurrentDrgend(object sender, DragEventArgs e)
        {
            // Sets the hover flag like drag-over but does not forward the event.
            if (!isDropHover)
            {
                isDropHover = true;
                this.Invalidate();
            }
        }


        private void OnTvOutilDrag(object sender, DevComponents.DotNetBar.Controls.TreeConvertEventArgs e)
        {
            // The converter takes the current unit only when the list item is an
            // OptimizeCuttingItem. Otherwise it keeps the unit it was constructed with.
            OptimizeCuttingItem optimizeNestBarItem = e.ListItem as OptimizeCuttingItem;
            UnitConverter tempConvertisseur = new UnitConverter();
            if (optimizeNestBarItem != null)
                tempConvertisseur.SP_Unite = GetCurrentUnit;

            // Null and DBNull values skip all formatting and are displayed as they are.
            if (e.Value != DBNull.Value && e.Value != null)
                switch (e.FieldName)
                {
                    // PRF_SCO: the integer value becomes the node's image index and the text is
                    // blanked, so only the icon shows.
                    case Nestdet.Nestdet.PRF_SCO:
                        ((DevComponents.AdvTree.AdvTree)sender).FindNodeByDataKey(e.ListItem).ImageIndex = Convert.ToInt32(e.Value);
                        e.Value = "";
                        break;
                    case Nestdet.Nestdet.PRF_LGR:
                        // Only the value 2 adds the catalogue image to the node's second cell, but
                        // the text is blanked for any value.
                        if (Convert.ToInt32(e.Value) == 2)
                        {
                            Image image = global::ElnoRa.Data.Properties.Resources.affaires_catalogue.ToBitmap();
                            // The bitmap is resized only when dpiManager.Get returns a size
                            // different from its own.
                            Size imageSize = dpiManager.Get(image.Size);
                            if (imageSize != image.Size)
                                image = image.ResizeImage(imageSize);
                            ((DevComponents.AdvTree.AdvTree)sender).FindNodeByDataKey(e.ListItem).Cells[1].Images.Image = image;
                        }
                        e.Value = "";
                        break;
                    case Nestdet.Nestdet.PRF_STH:
                        // Shows the translated StateAuto keyword for the item's CommonCut, not for
                        // e.Value.
                        e.Value = Traduction.TradWord(Traduction.GetTradEnumKeyWord(typeof(ValvoNia.Base.Enums.StateAuto), optimizeNestBarItem.CommonCut));
                        break;
                    case "PRF_ICO":
                        // The value is matched as the text "1", "2" or "3", and that same value is
                        // the key looked up in the profile, material or treatment table. Any other
                        // value passes through unchanged.
                        switch (e.Value.ToString())
                        {
                            case "1":
                                e.Value = ProfileTable.FindPrimaryKey(e.Value).PRF_NAM.ToString().Trim();
                                break;
                            case "2":
                                e.Value = MaterialTable.FindPrimaryKey(e.Value).MAT_NAM.ToString().Trim();
                                break;
                            case "3":
                                e.Value = TreatmentTable.FindPrimaryKey(e.Value).TRT_NOM.ToString().Trim();
                                break;
                        }

                        break;
                    case "BAR_LON_MAT":
                        // The value is parsed with the application culture's number format, then
                        // run through the converter to display it in the current unit. Text the
                        // format cannot parse throws FormatException.
                        e.Value = tempConvertisseur.SetVal(double.Parse(e.Value.ToString(), Variables.Culture.NumberFormat));
                        break;
                    case "QTY_PER":
                        e.Value = tempConvertisseur.SetVal(double.Parse(e.Value.ToString(), Variables.Culture.NumberFormat));
                        break;
                    case BAR_QTY:
                        e.Value = tempConvertisseur.SetVal(double.Parse(e.Value.ToString(), Variables.Culture.NumberFormat));
                        break;
                    default:
                        break;
                }
        }

        private void OnTreeViewDragValidate(object sender, TreeDragFeedbackEventArgs e)
        {
            // A node with no TreeControl carries the Nestdet_Row directly. A node inside a tree
            // carries an OptimizeCuttingItem that wraps the row.
            Nestdet.Nestdet_Row nestDetRow = null;
            if (e.DragNode.TreeControl == null)
                nestDetRow = e.DragNode.DataKey as Nestdet.Nestdet_Row;
            else
            {
                OptimizeCuttingItem optimizeNestBarItem = e.DragNode.DataKey as OptimizeCuttingItem;
                if (optimizeNestBarItem != null)
                    nestDetRow = optimizeNestBarItem.NestDetRow;
            }
            // Requires canDrop, NBM_FIN_ICON equal to zero (0 is the fallback given to ToInt32),
            // BAR_ISO equal to DBNull, a drop at root level, and a source that is either selected
            // grid rows or tvChildRows itself.
            e.AllowDrop =
                canDrop &&
                nestingBarRow.NBM_FIN_ICON.ToInt32(0) == 0 &&
                nestingBarRow?.NestBarRow?.BAR_ISO == DBNull.Value &&
                e.ParentNode == null &&
                (e.DragNode.DataKey is System.Windows.Forms.DataGridViewSelectedRowCollection || sender as AdvTree == tvChildRows);
            // The row check runs last, so a drag with no resolvable row is refused even when every
            // other condition holds.
            if (e.AllowDrop)
                e.AllowDrop = nestDetRow != null;
        }

        private void OnTreeViewIntertiaDragValidate(object sender, TreeDragFeedbackEventArgs e)
        {
            Nestdet.Nestdet_Row nestDetRow = null;
            if (e.DragNode.TreeControl == null)
                nestDetRow = e.DragNode.DataKey as Nestdet.Nestdet_Row;
            else
            {
                OptimizeCuttingItem optimizeNestBarItem = e.DragNode.DataKey as OptimizeCuttingItem;
                if (optimizeNestBarItem != null)
                    nestDetRow = optimizeNestBarItem.NestDetRow;
            }
            // Same checks as for tvChildRows, except that BAR_ISO is not tested and the accepted
            // tree source is tvChildRowsAileInf.
            e.AllowDrop =
                canDrop &&
                nestingBarRow.NBM_FIN_ICON.ToInt32(0) == 0 &&
                e.ParentNode == null &&
                (e.DragNode.DataKey is System.Windows.Forms.DataGridViewSelectedRowCollection || sender as AdvTree == tvChildRowsAileInf);

            // The row must also satisfy IsT() and the bar quantity must be exactly 1. For example,
            // a BAR_QTY of 2 refuses the drop.
            if (e.AllowDrop)
                e.AllowDrop = (nestDetRow != null ? nestDetRow.IsT() : false) && nestDetRow != null && nestingBarRow.BAR_QTY.ToInt32(0) == 1;
        }

        #endregion Events Methods
        
    }
}
