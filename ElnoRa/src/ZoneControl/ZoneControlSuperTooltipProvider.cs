/*
 * Supplies DotNetBar's SuperTooltip with the screen rectangle of one zone, so the tooltip is
 * placed by that zone rather than by the whole control. Show and Hide only raise DisplayTooltip
 * and HideTooltip, and whatever subscribes to them does the displaying.
 */
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Drawing;

namespace ElnoRa.ZoneControl
{
    [Description("Permet de placer correctement un « SuperToolTip » sur une zone d'une Control.")]
    public class ZoneControlSuperTooltipProvider : Component, ISuperTooltipInfoProvider
    {
        #region Private Fields

        private ZoneControl zoneControl;

        #endregion

        #region Events

        public event EventHandler DisplayTooltip;

        public event EventHandler HideTooltip;

        #endregion

        #region Constructors

        /// <summary>
        /// The zone is required because ComponentRectangle reads its Bound and Manager on every
        /// call.
        /// </summary>
        public ZoneControlSuperTooltipProvider(ZoneControl zoneControl)
        {
            if (zoneControl == null)
                throw new ArgumentNullException();

            this.zoneControl = zoneControl;
        }

        #endregion

        #region Méthodes publiques

        public void Show()
        {
            this.OnDisplayTooltip();
        }

        public void Hide()
        {
            this.OnHideTooltip();
        }

        #endregion

        #region Méthodes protégées

        protected virtual void OnDisplayTooltip()
        {
            // Raises the event with a fresh EventArgs; nothing happens if no handler is attached.
            if (this.DisplayTooltip != null)
                this.DisplayTooltip(this, new EventArgs());
        }

        protected virtual void OnHideTooltip()
        {
            if (this.HideTooltip != null)
                this.HideTooltip(this, new EventArgs());
        }

        #endregion

        #region Properties

        /// <summary>
        /// Bound is in the control's client coordinates, so it is rounded to whole pixels and its
        /// corner moved to screen coordinates. For example, Bound (10.4, 20.6, 50.2, 30.7) rounds
        /// to (10, 21, 50, 31) and, with the client origin at screen (100, 200), becomes (110, 221,
        /// 50, 31). With no control, the rounded client rectangle is returned.
        /// </summary>
        public Rectangle ComponentRectangle
        {
            get
            {
                Rectangle component = Rectangle.Round(this.zoneControl.Bound);

                if (this.zoneControl.Manager.Control != null)
                    component.Location = this.zoneControl.Manager.Control.PointToScreen(component.Location);

                return component;
            }
        }

        #endregion
    }
}
