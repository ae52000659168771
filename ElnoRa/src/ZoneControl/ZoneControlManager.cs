/*
 * Routes the mouse and paint events of one Windows Forms control to rectangular zones kept in a
 * list, so that each zone behaves like a lightweight child control. The constructor subscribes to
 * the control's events, and each mouse event is hit-tested against the zones so that the topmost
 * visible zone receives it. Mouse movement also tracks which zone is hovered and starts a
 * one-second timer whose tick shows that zone's tooltip through its provider. Pressing a button or
 * leaving the control hides the tooltip. Dispose unsubscribes, disposes every zone in the list and
 * drops its references.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.ZoneControl
{
    public class ZoneControlManager : IDisposable
    {
        #region Private Fields

        private Control control;

        private List<ZoneControl> zoneControls;

        private Timer tooltipTimer;

        /// <summary>
        /// Zone whose tooltip is pending or shown. It is set as soon as the pointer enters a zone,
        /// before the timer fires, so HideTooltip also raises the provider's hide for a tooltip
        /// that has not appeared yet.
        /// </summary>
        private ZoneControl tooltipZone = null;

        /// <summary>
        /// Zone last marked IsOver. It is compared on each move so that IsOver changes only when
        /// the pointer crosses into another zone or into empty space.
        /// </summary>
        private ZoneControl hoveredZone = null;

        #endregion

        #region Properties

        public Control Control
        {
            get { return control; }
            set { control = value; }
        }

        /// <summary>
        /// Returns the live list, not a copy, so zones added here are hit-tested and painted in
        /// list order with no further registration.
        /// </summary>
        public List<ZoneControl> ZoneControleCollection
        {
            get { return zoneControls; }
        }

        #endregion

        #region Constructors

        public ZoneControlManager(Control control)
        {
            this.control = control;

            this.zoneControls = new List<ZoneControl>();

            this.tooltipTimer = new Timer();
            // Milliseconds the pointer must stay in one zone before its tooltip is shown.
            this.tooltipTimer.Interval = 1000;

            if (this.control != null)
            {
                this.control.MouseMove += Control_MouseMove;
                this.control.MouseDown += Control_MouseDown;
                this.control.MouseUp += Control_MouseUp;
                this.control.MouseLeave += Control_MouseLeave;
                this.control.Paint += Control_Paint;
                // All handlers, including the timer's, are attached only when a control is given;
                // without one the manager receives no events.
                this.tooltipTimer.Tick += TooltipTimer_Tick;
            }
        }

        #endregion

        #region Dispose

        public void Dispose()
        {
            if (this.control != null)
            {
                this.control.Paint -= Control_Paint;
                this.control.MouseDown -= Control_MouseDown;
                this.control.MouseUp -= Control_MouseUp;
                this.control.MouseMove -= Control_MouseMove;
                this.control.MouseLeave -= Control_MouseLeave;

                this.control = null;
            }

            if (this.tooltipTimer != null)
            {
                this.tooltipTimer.Tick -= TooltipTimer_Tick;
                this.tooltipTimer.Dispose();
                this.tooltipTimer = null;
            }
            // The manager owns the zones and disposes them with itself; the list is then null, so
            // HitTest and painting must not run afterwards.
            if (this.zoneControls != null)
            {
                foreach (ZoneControl zone in this.zoneControls)
                    zone.Dispose();

                this.zoneControls = null;
            }
        }

        #endregion

        #region Méthodes d'événement

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            ZoneControl zone = this.HitTest(e.Location);

            if (this.hoveredZone != zone)
            {
                if (this.hoveredZone != null)
                    this.hoveredZone.IsOver = false;

                this.hoveredZone = zone;

                if (this.hoveredZone != null)
                    this.hoveredZone.IsOver = true;
            }

            // Entering a new zone or empty space cancels the previous tooltip, while staying in
            // the same zone leaves the countdown running. For example, moving within zone A for
            // 1.2 s shows A's tooltip once, at 1 s.
            if (zone != this.tooltipZone)
            {
                this.HideTooltip();

                if (zone != null)
                {
                    this.tooltipZone = zone;
                    // Start on a running Windows Forms timer does not reset its countdown, so
                    // the timer is stopped first to give each zone the full delay.
                    this.tooltipTimer.Stop();
                    this.tooltipTimer.Start();
                }
            }

            if (zone != null)
                zone.RaiseMouseMove(e);
        }

        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            ZoneControl zone = this.HitTest(e.Location);

            // Any press hides the tooltip, and because tooltipZone becomes null, a timer that is
            // still counting finds nothing to show.
            this.HideTooltip();

            if (zone != null)
                zone.RaiseMouseDown(e);
        }

        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            ZoneControl zone = this.HitTest(e.Location);

            if (zone != null)
                zone.RaiseMouseUp(e);
        }

        private void Control_MouseLeave(object sender, EventArgs e)
        {
            this.HideTooltip();

            this.tooltipTimer.Stop();

            if (this.hoveredZone != null)
            {
                this.hoveredZone.IsOver = false;
                this.hoveredZone = null;
                // Repaints so the zone that lost IsOver can draw its non-hovered state.
                this.control.Refresh();
            }
        }

        private void Control_Paint(object sender, PaintEventArgs e)
        {
            // Zones paint in list order, so later ones draw over earlier ones; zones with an empty
            // Bound are skipped.
            foreach (ZoneControl zone in this.zoneControls)
            {
                if (zone.Visible == true)
                {
                    if (zone.Bound != RectangleF.Empty)
                    {
                        zone.RaisePaint(e);
                    }
                }
            }
        }

        private void TooltipTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire only once for each zone entered.
            this.tooltipTimer.Stop();

            if (this.tooltipZone != null)
                this.ShowTooltip(this.tooltipZone);
        }

        #endregion

        #region Méthodes privées

        private void ShowTooltip(ZoneControl zone)
        {
            if (zone == null)
                return;

            // A zone needs a Provider to show a tooltip; without one this throws.
            if (zone.Provider == null)
                throw new InvalidOperationException();

            zone.Provider.Show();

            this.tooltipZone = zone;
        }

        private void HideTooltip()
        {
            if (this.tooltipZone != null)
            {
                tooltipZone.Provider.Hide();

                this.tooltipZone = null;
            }
        }

        #endregion


        public ZoneControl HitTest(Point point)
        {
            // Searches from the end so that the zone drawn last, the one on top, wins where zones
            // overlap. An empty Bound is not excluded here as it is in painting, but it contains
            // no point.
            for (int index = this.zoneControls.Count - 1; index >= 0; index--)
            {
                if (this.zoneControls[index].Visible == true)
                {
                    if (this.zoneControls[index].Bound.Contains(point) == true)
                    {
                        return this.zoneControls[index];
                    }
                }
            }

            // Null means the point lies in no visible zone.
            return null;
        }
    }
}
