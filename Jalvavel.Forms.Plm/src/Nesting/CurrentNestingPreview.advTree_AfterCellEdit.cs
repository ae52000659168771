/*
 * Handles the nesting preview control's user events (tree cell edits, tree selection, toolbar
 * buttons, the trim-cut flyout, binding-source changes and the quantity field) and paints the
 * drag-and-drop hint. A cell edit passes through three handlers in turn: BeforeCellEdit may cancel
 * it, AfterCellEdit stores the old text in separator, and AfterCellEditComplete compares that text
 * with the new one to decide whether OnChildRowChanged is raised. The trim-cut flyout subscribes
 * to the sub-bar's Computed event when its content is prepared and unsubscribes on close, with
 * isBusy recording whether a length recomputation is owed. Most display helpers read nestingBarRow
 * and check it for null.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar.Controls;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
    using ValvoNia.UI;
    using NormeLin.Plm.NestBar;
    using NormeLin.Plm.OptimizeCuttingView;
    using Jalvavel.Processes.Api.Model;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Traduction = ValvoNia.Base.Traduction;

    public partial class CurrentNestingPreview : SpUserControl, SOLVEVANReadOnly
    {
        /// <summary>
        /// For the column whose header name matches the literal, an entry whose ToInt32(0) result
        /// is zero or negative (for example 0 or -3) has its text cleared and the edit cancelled.
        /// </summary>
        private void advTree_AfterCellEdit(object sender, CellEditEventArgs e)
        {
            if (e.Cell.ColumnHeader.Name == "" && e.NewText.ToInt32(0) <= 0)
            {
                e.NewText = "";
                e.Cancel = true;
                return;
            }
            // Keeps the cell's trimmed text from before the new value is applied. A rejected entry
            // returns above, so separator is not updated for it.
            separator = e.Cell.Text.Trim();
        }

        private void advTree_AfterCellEditComplete(object sender, CellEditEventArgs e)
        {
            // The comparison is on trimmed text, so changing "5" to " 5 " raises no change event.
            if (separator != e.NewText.Trim())
            {
                OnChildRowChanged();
            }
            // Cleared so the next edit does not compare against this edit's old value.
            separator = null;
        }

        private void advTree_BeforeCellEdit(object sender, CellEditEventArgs e)
        {
            OptimizeCuttingItem item = e.Cell.Parent.DataKey as OptimizeCuttingItem;
            // Editing is refused while the bar row is being handled, or when the row reports the
            // column's data field as read-only.
            bool inHandling = nestingBarRow != null && nestingBarRow.IsInHandling;
            e.Cancel = inHandling || ((OptimizeCuttingViewRow)item).IsReadOnlyProperty(e.Cell.ColumnHeader.DataFieldName);
        }

        private void advTreeStock_SelectionChanged(object sender, EventArgs e)
        {
            // Both trees share this handler, passing false and the tree that raised the event.
            OnSelectedIndexChanged(false, (AdvTree)sender);
        }

        private void advTreeParts_SelectionChanged(object sender, EventArgs e)
        {
            OnSelectedIndexChanged(false, (AdvTree)sender);
        }

        private void btnChangeStock_Click(object sender, EventArgs e)
        {
            OnChangeStockRequired();
        }

        private void btnResetRib_Click(object sender, EventArgs e)
        {
            // Resets the rib maximum before recomputing the length so the new length uses the
            // reset value, then disables buttonX2.
            nestingBarRow.InitRibMax();
            nestingBarRow.ComputeLength(false, false);
            buttonX2.Enabled = false;
        }

        private void btnEnable_Click(object sender, EventArgs e)
        {
            yjj(true);
        }

        private void btnDisable_Click(object sender, EventArgs e)
        {
            yjj(false);
        }

        private void flyoutTrimCut_PrepareContent(object sender, EventArgs e)
        {
            // Cleared on each prepare, so only Computed events raised during this showing cause a
            // recomputation when the flyout closes.
            isBusy = false;
            optimizeCutting = NestingBarRow.GetOptimizeCuttingTrimCutSubBar();
            if (optimizeCutting != null)
            {
                // Subscribed here and unsubscribed in FlyoutClosed; each prepare without a
                // matching close adds one more subscription.
                optimizeCutting.Computed += new EventHandler(trimCutBar_Computed);
                secondaryParametersPanel.LoadBar(optimizeCutting);
            }
        }

        private void flyoutTrimCut_FlyoutShowing(object sender, FlyoutShowingEventArgs e)
        {
            // The flyout opens only if a trim-cut sub-bar was obtained in PrepareContent.
            if (optimizeCutting != null)
            {
                e.Cancel = false;
                return;
            }
            e.Cancel = true;
        }

        private void flyoutTrimCut_FlyoutClosed(object sender, FormClosedEventArgs e)
        {
            secondaryParametersPanel.LoadBar(null);
            optimizeCutting.Computed -= new EventHandler(trimCutBar_Computed);
            // Length is recomputed at most once per close, and only if the sub-bar computed while
            // the flyout was open.
            if (isBusy)
            {
                NestingBarRow.ComputeLength(false, false);
                isBusy = false;
            }
        }

        private void trimCutBar_Computed(object sender, EventArgs e)
        {
            isBusy = true;
        }

        private void bindingSource_CurrentChanged(object sender, EventArgs e)
        {
            // If Current is not an OptimizeCuttingItem, the as-cast yields null and null is passed
            // to SetItem.
            OptimizeCuttingItem item = bsAileSup.Current as OptimizeCuttingItem;
            nestingPreviewHelper.SetItem(item);
        }

        private void RefreshCommonCutVisibility()
        {
            bool visible = false;
            if (nestingBarRow != null)
            {
                // Visible only when the row's WS_ID is neither null nor DBNull and CommonCut is
                // true.
                visible = !nestingBarRow.WS_ID.IsNullOrDbNull() && nestingBarRow.CommonCut;
            }
            else
            {
                visible = false;
            }
            // The picker and toolbar are touched only when visibility actually changes; the column
            // refresh below runs every time.
            if (partCommonCutPicker.Visible != visible)
            {
                partCommonCutPicker.Visible = visible;
                toolBar.Refresh();
            }
            RefreshChildRowsColumns();
        }

        private void RefreshScrap()
        {
            if (nestingBarRow != null)
            {
                // Scrap percent is BAR_CHU divided by NST_LEN, times 100, rounded to two decimals:
                // 150 over 6000 gives 2.5.
                double scrapPercent = Math.Round(nestingBarRow.NestBarRow.BAR_CHU.ToDouble(0d) / nestingBarRow.NestDorrevikRow.NST_LEN.ToDouble(0d) * 100d, 2);
                // Only scrap below -0.1 shows dark red; a value such as -0.05 still shows green.
                if (nestingBarRow.NestBarRow.BAR_CHU.ToDouble(0d) < -0.1)
                {
                    lblScrap.ForeColor = Color.DarkRed;
                }
                else
                {
                    lblScrap.ForeColor = Color.Green;
                }
                // Format arguments are the translated word, the unit-converted scrap value, the
                // unit label and the percent text.
                lblScrap.Text = string.Format("", new object[] { Traduction.TradWord(""), unitConverter.SetVal(nestingBarRow.NestBarRow.BAR_CHU.ToDouble(0d)), unitConverter.sLibUnit(), scrapPercent.ToString() });
                if (nestingBarRow.BarScrapOversize())
                {
                    buttonItem5.Visible = true;
                    buttonItem5.Tooltip = Traduction.TradWord("");
                }
                else
                {
                    buttonItem5.Visible = false;
                    buttonItem5.Tooltip = string.Empty;
                }
            }
            else
            {
                lblScrap.Text = string.Empty;
                buttonItem5.Visible = false;
                buttonItem5.Tooltip = string.Empty;
            }
            // Layout is recalculated in every branch, since label text and button visibility may
            // have changed.
            toolBar.RecalcLayout();
        }

        private void bindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            // One abn instance pointing at this control is shared by every later invocation; its
            // gestPacket field is set before yko is invoked.
            abn context = new abn();
            context.ykl = this;
            multiThreading.InvokeMethod(new MethodInvoker(context.ykm));
            if (dbstbWorkstation.Enabled)
            {
                abo itemContext = new abo();
                itemContext.ykp = context;
                itemContext.item = null;
                // The first item comes from bsAileSup when it has entries, otherwise from
                // bsAileInf.
                if (bsAileSup.Count > 0)
                {
                    itemContext.item = bsAileSup[0] as OptimizeCuttingItem;
                }
                else
                {
                    itemContext.item = bsAileInf[0] as OptimizeCuttingItem;
                }
                if (itemContext.item != null)
                {
                    multiThreading.InvokeMethod(new MethodInvoker(itemContext.ykq));
                }
            }
            if (dbstbWorkstation.Enabled)
            {
                // ykn is invoked only when a row exists, its left quantity is zero or less, and it
                // is not in handling.
                if (nestingBarRow != null && nestingBarRow.GetNestBarLeftQty() <= 0 && !nestingBarRow.IsInHandling)
                {
                    multiThreading.InvokeMethod(new MethodInvoker(context.ykn));
                }
            }
            // Packet handling applies when the bundle row exists and its BDL_TYP converts to 1 or
            // more.
            context.gestPacket = nestingBarRow != null && nestingBarRow.BundleRow != null && nestingBarRow.BundleRow.BDL_TYP.ToInt32(0) >= 1;
            multiThreading.InvokeMethod(new MethodInvoker(context.yko));
            if (context.gestPacket)
            {
                RefreshPacket();
            }
        }

        private void iiQuantity_ValueChanged(object sender, EventArgs e)
        {
            if (nestingBarRow != null)
            {
                // OnChangeModePrp runs before any limit check, even when the method returns early.
                OnChangeModePrp(false);
                int maxQuantity = nestingBarRow.GetMaxNestingQuantity();
                if (maxQuantity <= 0)
                {
                    return;
                }
                int nbBarPacket = nestingBarRow.NbBarPacket;
                // A positive packet size smaller than the maximum becomes the cap: with a maximum
                // of 10 and a packet size of 4, an entered 7 is lowered to 4.
                if (nbBarPacket > 0 && nbBarPacket < maxQuantity)
                {
                    maxQuantity = nbBarPacket;
                }
                if (iiQuantity.Value > maxQuantity)
                {
                    iiQuantity.Value = maxQuantity;
                }
                RefreshQuantityButton();
            }
        }

        private void RefreshQuantityButton()
        {
            // The custom button compares against the row maximum only, not the packet cap used in
            // iiQuantity_ValueChanged.
            iiQuantity.ButtonCustom.Enabled = nestingBarRow != null && iiQuantity.Value < nestingBarRow.GetMaxNestingQuantity();
        }

        private void RefreshPacket()
        {
            if (nestingBarRow.BundleRow != null && nestingBarRow.BundleRow.BDL_TYP.ToInt32(0) >= 1)
            {
                gpPacket.Visible = true;
                int nbBar = 0;
                NestBar_Table nestBarTable = nestingBarRow.OptimizeCuttingViewTable.NestBarTable;
                // Selects NestBar rows with a filter built from the literal and the bundle's
                // BDL_ID, then sums one column across them.
                NestBar_Row[] rows = nestBarTable.Select("" + nestingBarRow.BundleRow.BDL_ID);
                for (int i = 0; i < rows.Length; i++)
                {
                    nbBar += rows[i][""].ToInt32(0);
                }
                iiNbBar.Value = nbBar;
                iiNbBarMaxPacket.Value = nestingBarRow.NbBarPacket;
                return;
            }
            gpPacket.Visible = false;
        }

        private void DrawDropImage(PaintEventArgs e)
        {
            if (dropState != DropState.None && canDrop)
            {
                Image image = imageList.Images[""];
                if (isDropHover)
                {
                    image = imageList.Images[""];
                }
                // The image is resized only when the DPI-scaled size differs from its native size.
                Size imageSize = dpiManager.Get(image.Size);
                if (imageSize != image.Size)
                {
                    image = image.ResizeImage(imageSize);
                }
                // Centred horizontally and 60 pixels above centre: a 400 by 300 control and a 32
                // by 32 image give (184, 74).
                double x = base.Size.Width / 2d - image.Size.Width / 2d;
                double y = base.Size.Height / 2d - image.Size.Height / 2d - 60d;
                PointF location = new PointF((float)x, (float)y);
                e.Graphics.DrawImage(image, location);
            }
        }

        private void DrawDropText(PaintEventArgs e)
        {
            if (dropState != DropState.None && canDrop)
            {
                string text = null;
                // Stock drops show savedText and part drops show savedCaption; any other state
                // leaves the text null.
                if (dropState == DropState.StockElement)
                {
                    text = savedText;
                }
                else if (dropState == DropState.PartElement)
                {
                    text = savedCaption;
                }
                Rectangle clientRectangle = pnlDrop.ClientRectangle;
                RectangleF bounds = new RectangleF(clientRectangle.X, clientRectangle.Y, clientRectangle.Width, clientRectangle.Height);
                Font font = new Font(this.Font.FontFamily, 10f, FontStyle.Bold | FontStyle.Italic);
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisWord;
                // Text is centred both ways in the panel, trimmed at a word with an ellipsis, and
                // LineLimit lays out whole lines only.
                format.FormatFlags = StringFormatFlags.LineLimit;
                e.Graphics.DrawString(text, font, new SolidBrush(pnlDrop.Style.ForeColor.Color), bounds, format);
            }
        }
    }
}
