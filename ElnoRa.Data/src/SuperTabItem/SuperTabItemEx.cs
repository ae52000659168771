/*
 * Draws a check image on a tab when Checked is set, and swaps CheckedMessage in for the tab's
 * normal tooltip while it is shown. Paint draws the base tab first and then the image on top.
 * OnTooltip saves the normal text in TooltipTmp before the swap and puts it back afterwards.
 */
using System.Drawing;
using DevComponents.DotNetBar;
using ElnoRa.Data.Properties;


namespace ElnoRa.Data.SuperTabItem
{
    public class SuperTabItemEx : DevComponents.DotNetBar.SuperTabItem
    {
        #region Variables locales

        private Bitmap checkedMsg;
        private string TooltipTmp;
        private bool _Checked;

        #endregion
        #region Ctor
        public SuperTabItemEx()
        {
            checkedMsg = Resources.Ok16x16.ToBitmap();
        }
        #endregion

        #region Proprietes
        public bool Checked
        {
            get => _Checked;
            set => _Checked = value;
        }

        public string CheckedMessage { get; set; }

        #endregion

        #region Public
        public override void Paint(ItemPaintArgs p)
        {
            base.Paint(p);
            if (Checked)
            {
                var X = 0;
                var Y = 0;
                // Offsets are relative to the tab bounds: 180,3 for a plain tab, 183 across when
                // selected, and 6 down when an icon or image is set.
                X = 180;
                Y = 3;
                if (IsSelected) X += 3;
                if (Icon != null | Image != null) Y += 3;
                p.Graphics.DrawImage(checkedMsg, new PointF(Bounds.X + X, Bounds.Y + Y));
            }
        }
        #endregion

        protected override void OnTooltip(bool bShow)
        {
            if (Checked & bShow && !string.IsNullOrWhiteSpace(CheckedMessage))
            {
                // The saved text comes back on a later call that hides the tooltip, or that shows
                // it with no checked message.
                TooltipTmp = Tooltip;
                Tooltip = CheckedMessage;
            }
            else if (!string.IsNullOrWhiteSpace(TooltipTmp) & Tooltip != TooltipTmp)
                Tooltip = TooltipTmp;

            base.OnTooltip(bShow);
        }
    }
}
