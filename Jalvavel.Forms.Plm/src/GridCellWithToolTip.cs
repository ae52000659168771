/*
 * A SuperGrid cell that acts as a super-tooltip info provider. Callers use ShowToolTip or
 * HideToolTipMethod to raise DisplayTooltip or HideTooltip. Pressing a mouse button on the cell
 * raises HideTooltip after base handling.
 */
using System;
using System.Security.AccessControl;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm
{
    class GridCellWithToolTip : GridCell, ISuperTooltipInfoProvider
    {
        public event EventHandler DisplayTooltip;
        public event EventHandler HideTooltip;

        System.Drawing.Rectangle ISuperTooltipInfoProvider.ComponentRectangle
        {
            get
            {
                // Rectangle is a struct, so this copy keeps the cell's size while its location
                // becomes LocationRelative.
                var rt = this.Bounds;
                rt.Location = this.LocationRelative;
                return rt;
            }
        }



        public void ShowToolTip()
        {
            this.OnDisplayTooltip();

        }
        public void HideToolTipMethod()
        {
            this.OnHideTooltip();

        }
        protected virtual void OnDisplayTooltip()
        {
            if (DisplayTooltip != null)
                DisplayTooltip(this, new EventArgs());
        }
        protected virtual void OnHideTooltip()
        {
            if (HideTooltip != null)

                HideTooltip(this, new EventArgs());
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Raised directly, so OnHideTooltip overrides are skipped on mouse down.
            if (HideTooltip != null)
                HideTooltip(this, new EventArgs());
        }
    }
}
