using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ElnoRa.Graphics
{
    // Routines of GraphicControl that did not come with the commit, written from their callers, from the fields they
    // set and from ValvoNia.UI.Cad's GraphicControl (181), another version of this control.
    public abstract partial class GraphicControl
    {
        /// <summary>
        /// Creates the bar manager and the dock sites that DisposeDockSites takes down again: the fill site holds the
        /// managers' tabs, the top site above it the menu bar.
        /// </summary>
        private void InitializeControls()
        {
            this.barManager = new DotNetBarManager();
            this.fillDockSite = new DockSite { Dock = DockStyle.Fill };
            this.bottomDockSite = new DockSite { Dock = DockStyle.Bottom };
            this.leftDockSite = new DockSite { Dock = DockStyle.Left };
            this.rightDockSite = new DockSite { Dock = DockStyle.Right };
            this.topDockSite = new DockSite { Dock = DockStyle.Top };
            this.menuDockSite = this.topDockSite;
            this.Controls.Add(this.fillDockSite);
            this.Controls.Add(this.bottomDockSite);
            this.Controls.Add(this.leftDockSite);
            this.Controls.Add(this.rightDockSite);
            this.Controls.Add(this.topDockSite);
        }

        /// <summary>
        /// Detaches the menu from its events, dock site and bar manager, then disposes it; does nothing when no menu is
        /// loaded, so it may be called more than once.
        /// </summary>
        protected internal virtual void UnloadMenu()
        {
            if (menu != null)
            {
                UnhandleMenuEvents();

                if (menuDockSite != null && menuDockSite.Contains(menu.BarMenu))
                {
                    menuDockSite.Controls.Remove(menu.BarMenu);
                    menuDockSite.RecalcLayout();

                    if (barManager != null && barManager.Bars.Contains(menu.BarMenu))
                    {
                        barManager.Bars.Remove(menu.BarMenu);
                    }
                }

                menu.Dispose();
                menu = null;
            }
        }

        protected internal virtual void UpdateDisplay3DMenu() { }
        protected internal virtual void UpdateDisplay2DMenu() { }
        protected internal virtual void UpdateCommandsMenu() { }
    }
}
