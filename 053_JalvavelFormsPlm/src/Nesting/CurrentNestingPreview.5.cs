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

    public partial class CurrentNestingPreview : SpUserControl, SOLVEVANReadOnly
    {
        private void advTree_AfterCellEdit(object sender, CellEditEventArgs e)
        {
            // A zero, negative or non-numeric entry in this column is rejected and the cell keeps
            // its previous text.
            if (e.Cell.ColumnHeader.Name == "" && e.NewText.ToInt32(0) <= 0)
            {
                e.NewText = "";
                e.Cancel = true;
                return;
            }
            // The trimmed text before the edit is kept so that the completed edit can tell whether
            // the value really changed.
            ydp = e.Cell.Text.Trim();
        }

        private void advTree_AfterCellEditComplete(object sender, CellEditEventArgs e)
        {
            // The row change is raised only when the trimmed text differs, so opening and closing
            // an editor without typing does nothing. The stored text is cleared afterwards for the
            // next edit.
            if (ydp != e.NewText.Trim())
            {
                OnChildRowChanged();
            }
            ydp = null;
        }

        private void advTree_BeforeCellEdit(object sender, CellEditEventArgs e)
        {
            OptimizeCuttingItem item = e.Cell.Parent.DataKey as OptimizeCuttingItem;
            bool inHandling = ydh != null && ydh.IsInHandling;
            // Editing is refused while the bar is being handled, and for fields the row marks as
            // read-only.
            e.Cancel = inHandling || ((OptimizeCuttingViewRow)item).IsReadOnlyProperty(e.Cell.ColumnHeader.DataFieldName);
        }

        private void advTreeStock_SelectionChanged(object sender, EventArgs e)
        {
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
            ydh.InitRibMax();
            ydh.ComputeLength(false, false);
            // After the rib maxima are restored and lengths recomputed, the reset button stays
            // disabled until something changes again.
            yft.Enabled = false;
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
            // The recompute flag is reset on each opening so that only a computation made during
            // this showing triggers a length update on close.
            ycz = false;
            ycy = NestingBarRow.GetOptimizeCuttingTrimCutSubBar();
            if (ycy != null)
            {
                ycy.Computed += new EventHandler(trimCutBar_Computed);
                yda.LoadBar(ycy);
            }
        }

        private void flyoutTrimCut_FlyoutShowing(object sender, FlyoutShowingEventArgs e)
        {
            if (ycy != null)
            {
                e.Cancel = false;
                return;
            }
            // The flyout opens only when a trim-cut sub-bar exists to load into it.
            e.Cancel = true;
        }

        private void flyoutTrimCut_FlyoutClosed(object sender, FormClosedEventArgs e)
        {
            yda.LoadBar(null);
            // The handler is detached on every close, so each opening attaches it exactly once.
            ycy.Computed -= new EventHandler(trimCutBar_Computed);
            if (ycz)
            {
                // The parent bar lengths are recomputed only if the sub-bar was computed while the
                // flyout was open.
                NestingBarRow.ComputeLength(false, false);
                ycz = false;
            }
        }

        private void trimCutBar_Computed(object sender, EventArgs e)
        {
            ycz = true;
        }

        private void bindingSource_CurrentChanged(object sender, EventArgs e)
        {
            OptimizeCuttingItem item = yfo.Current as OptimizeCuttingItem;
            yem.SetItem(item);
        }

        private void RefreshCommonCutVisibility()
        {
            bool visible = false;
            if (ydh != null)
            {
                visible = !ydh.WS_ID.IsNullOrDbNull() && ydh.CommonCut;
            }
            else
            {
                visible = false;
            }
            if (partCommonCutPicker.Visible != visible)
            {
                partCommonCutPicker.Visible = visible;
                yfp.Refresh();
            }
            yit();
        }

        private void RefreshScrap()
        {
            if (ydh != null)
            {
                // Scrap percentage is the scrap length over the stock length, rounded to two
                // places; for example 150 over 6000 gives 2.5. A stock length of zero yields
                // infinity or NaN rather than an exception, because the division is on doubles.
                double scrapPercent = Math.Round(ydh.NestBarRow.BAR_CHU.ToDouble(0d) / ydh.NestDorrevikRow.NST_LEN.ToDouble(0d) * 100d, 2);
                // A small tolerance keeps rounding noise near zero from turning the label red;
                // only scrap below -0.1 counts as negative.
                if (ydh.NestBarRow.BAR_CHU.ToDouble(0d) < -0.1)
                {
                    lblScrap.ForeColor = Color.DarkRed;
                }
                else
                {
                    lblScrap.ForeColor = Color.Green;
                }
                lblScrap.Text = string.Format("", new object[] { Traduction.TradWord(""), ydw.SetVal(ydh.NestBarRow.BAR_CHU.ToDouble(0d)), ydw.sLibUnit(), scrapPercent.ToString() });
                if (ydh.BarScrapOversize())
                {
                    ygz.Visible = true;
                    ygz.Tooltip = Traduction.TradWord("");
                }
                else
                {
                    ygz.Visible = false;
                    ygz.Tooltip = string.Empty;
                }
            }
            else
            {
                lblScrap.Text = string.Empty;
                ygz.Visible = false;
                ygz.Tooltip = string.Empty;
            }
            yfp.RecalcLayout();
        }

        private void bindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            abn context = new abn();
            context.ykl = this;
            ydx.InvokeMethod(new MethodInvoker(context.ykm));
            if (dbstbWorkstation.Enabled)
            {
                abo itemContext = new abo();
                itemContext.ykp = context;
                itemContext.item = null;
                if (yfo.Count > 0)
                {
                    itemContext.item = yfo[0] as OptimizeCuttingItem;
                }
                else
                {
                    // With an empty bound list, the first item of the other source is used to pick
                    // the workstation.
                    itemContext.item = yfz[0] as OptimizeCuttingItem;
                }
                if (itemContext.item != null)
                {
                    ydx.InvokeMethod(new MethodInvoker(itemContext.ykq));
                }
            }
            if (dbstbWorkstation.Enabled)
            {
                // When nothing is left to nest and the bar is not being handled, a follow-up
                // action is queued through the invoker.
                if (ydh != null && ydh.GetNestBarLeftQty() <= 0 && !ydh.IsInHandling)
                {
                    ydx.InvokeMethod(new MethodInvoker(context.ykn));
                }
            }
            // Packet totals are shown only for bundles whose type is 1 or more.
            context.gestPacket = ydh != null && ydh.BundleRow != null && ydh.BundleRow.BDL_TYP.ToInt32(0) >= 1;
            ydx.InvokeMethod(new MethodInvoker(context.yko));
            if (context.gestPacket)
            {
                RefreshPacket();
            }
        }

        private void iiQuantity_ValueChanged(object sender, EventArgs e)
        {
            if (ydh != null)
            {
                yjm(false);
                // The cap is the remaining nesting quantity, further lowered to the packet size
                // when a packet size is set and smaller; for example 12 remaining with packets of
                // 5 caps the value at 5. A cap of zero or less leaves the value untouched.
                int maxQuantity = ydh.GetMaxNestingQuantity();
                if (maxQuantity <= 0)
                {
                    return;
                }
                int nbBarPacket = ydh.NbBarPacket;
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
            // The spin button is enabled only while the quantity is below the remaining quantity,
            // ignoring the packet cap applied on edit.
            iiQuantity.ButtonCustom.Enabled = ydh != null && iiQuantity.Value < ydh.GetMaxNestingQuantity();
        }

        private void RefreshPacket()
        {
            if (ydh.BundleRow != null && ydh.BundleRow.BDL_TYP.ToInt32(0) >= 1)
            {
                gpPacket.Visible = true;
                int nbBar = 0;
                NestBar_Table nestBarTable = ydh.OptimizeCuttingViewTable.NestBarTable;
                NestBar_Row[] rows = nestBarTable.Select("" + ydh.BundleRow.BDL_ID);
                for (int i = 0; i < rows.Length; i++)
                {
                    // The packet bar count is the sum of one field over every nest bar row of the
                    // bundle.
                    nbBar += rows[i][""].ToInt32(0);
                }
                iiNbBar.Value = nbBar;
                iiNbBarMaxPacket.Value = ydh.NbBarPacket;
                return;
            }
            gpPacket.Visible = false;
        }

        private void DrawDropImage(PaintEventArgs e)
        {
            if (yde != DropState.Nothing && yds)
            {
                Image image = yex.Images[""];
                if (ydd)
                {
                    image = yex.Images[""];
                }
                Size imageSize = ydb.Get(image.Size);
                if (imageSize != image.Size)
                {
                    // The image is resized only when the scaled size differs from its native size.
                    image = image.ResizeImage(imageSize);
                }
                double x = base.Size.Width / 2d - image.Size.Width / 2d;
                // The image sits centred horizontally and 60 pixels above the vertical centre so
                // that it does not cover the drop text.
                double y = base.Size.Height / 2d - image.Size.Height / 2d - 60d;
                PointF location = new PointF((float)x, (float)y);
                e.Graphics.DrawImage(image, location);
            }
        }

        private void DrawDropText(PaintEventArgs e)
        {
            if (yde != DropState.Nothing && yds)
            {
                // A drop state other than stock or part draws a null string.
                string text = null;
                if (yde == DropState.StockElement)
                {
                    text = ydf;
                }
                else if (yde == DropState.PartElement)
                {
                    text = ydg;
                }
                Rectangle clientRectangle = yew.ClientRectangle;
                RectangleF bounds = new RectangleF(clientRectangle.X, clientRectangle.Y, clientRectangle.Width, clientRectangle.Height);
                Font font = new Font(this.Font.FontFamily, 10f, FontStyle.Bold | FontStyle.Italic);
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisWord;
                format.FormatFlags = StringFormatFlags.LineLimit;
                e.Graphics.DrawString(text, font, new SolidBrush(yew.Style.ForeColor.Color), bounds, format);
            }
        }
    }
}
