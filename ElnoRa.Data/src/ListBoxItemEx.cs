/*
 * Draws a list box item that, when Checked, paints a resized check icon at its right edge and
 * swaps in CheckedMessage as the tooltip while shown, restoring the earlier tooltip afterwards.
 */
using System.Drawing;
using ElnoRa.Data.Properties;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace ElnoRa.Data {
    public class ListBoxItemEx : ListBoxItem {
        private Bitmap ok16Bmp;
        private string prevToolTip;

        public bool Checked { get; set; }
        public string CheckedMessage { get; set; }

        public ListBoxItemEx(): base() {
            // Converted once per item and reused by every Paint call.
            ok16Bmp = Resources.Ok16x16.ToBitmap();
        }

        public override void Paint(ItemPaintArgs p) {
            DpiManager dpiManager = DpiManager.GetDefault();
            base.Paint(p);
            if (Checked) {
                int border = dpiManager.GetX(2);
                int padding;
                Size resizeTo;
                Image icon = null;
                Rectangle bounds;
                padding = dpiManager.GetY(2);
                bounds = this.Bounds;
                // A square icon fitting the row minus the border on both sides, e.g. height 20 and
                // border 2 give 16x16.
                resizeTo = new Size(bounds.Height - 2 * border, bounds.Height - 2 * border);
                icon = ok16Bmp.ResizeImage(resizeTo);
                p.Graphics.DrawImage(
                    icon, 
                    new PointF(Bounds.Width - resizeTo.Width - border, Bounds.Y + padding));
                // Only the per-paint resized copy is disposed; ok16Bmp stays for later paints.
                icon.Dispose();
            }
        }


        protected override void OnTooltip(bool bShow) {
            if (Checked && bShow && !string.IsNullOrWhiteSpace(CheckedMessage)) {
                // Storing empty instead of null keeps prevToolTip non-null, which marks that a
                // tooltip was saved and must be restored.
                prevToolTip = this.Tooltip ?? string.Empty;
                this.Tooltip = CheckedMessage;
            } else {
                // The saved tooltip is put back, blank or not, once the checked message no longer
                // applies.
                if (prevToolTip != null) {
                    if (this.Tooltip != prevToolTip) {
                        this.Tooltip = prevToolTip;
                    }
                    prevToolTip = null;
                }
            }
            base.OnTooltip(bShow);
        }
    }
}
