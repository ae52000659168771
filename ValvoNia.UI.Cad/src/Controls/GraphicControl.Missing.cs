using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Managers;
using ValvoNia.UI.Cad.Viewports;
using ValvoNia.UI.Cad.Viewports.Tabs;

namespace ValvoNia.UI.Cad.Controls
{
    public partial class GraphicControl
    {
        // Routines that Initialize and Dispose call first and last; their bodies did not come with the commit.
        private void zl()
        {
            throw new NotSupportedException("GraphicControl.zl: its body did not come with the commit");
        }

        private void zm()
        {
            throw new NotSupportedException("GraphicControl.zm: its body did not come with the commit");
        }

        // Hooked with the bar manager on the control's VisibleChanged; its body did not come with the commit.
        private void ControlVisibleChangedHandler(object sender, EventArgs e)
        {
            throw new NotSupportedException("GraphicControl.ControlVisibleChangedHandler: its body did not come with the commit");
        }

        // The routines below did not come with the commit either; they are written from their callers and from
        // ElnoRa.Graphics' GraphicControl (169), another version of this control.

        /// <summary>
        /// The dock site that fills the control and holds the bars of the managers' tabs.
        /// </summary>
        internal DockSite FillDockSite => fillDockSite;

        /// <summary>
        /// Removes every bar docked in the fill site and has each tab of the current manager dispose
        /// its dock elements, then lays the site out again.
        /// </summary>
        internal void ClearDockContent()
        {
            if (fillDockSite.InvokeRequired)
            {
                fillDockSite.Invoke(new Action(ClearDockContent));
                return;
            }

            if (fillDockSite.Controls.Count > 0)
            {
                for (int i = fillDockSite.Controls.Count - 1; i >= 0; i--)
                {
                    var dockBar = fillDockSite.Controls[i] as Bar;
                    if (dockBar != null)
                    {
                        fillDockSite.Controls.Remove(dockBar);
                        barManager?.Bars.Remove(dockBar);
                    }
                }

                GraphicManager manager = GetCurrentManager();
                if (manager?.Tabs != null)
                {
                    foreach (GraphicTab tab in manager.Tabs.Values)
                    {
                        tab.DisposeDockElements();
                    }
                }
            }

            fillDockSite.RecalcLayout();
        }

        /// <summary>
        /// Adds the bar to the fill site and gives the site the document dock container of the tabs.
        /// </summary>
        internal void AddDockBar(Bar dockBar, DocumentDockContainer dockContainer)
        {
            fillDockSite.Controls.Add(dockBar);
            fillDockSite.DocumentDockContainer = dockContainer;
            barManager?.Bars.Add(dockBar);
        }

        /// <summary>
        /// The viewport of the current manager that has the focus, else the one last made active;
        /// null when no manager is active.
        /// </summary>
        public IGraphicViewport GetActivatedViewport()
        {
            var manager = GetCurrentManager();
            if (manager != null)
            {
                IGraphicViewport viewport = manager.GetActivatedViewport();
                if (viewport == null && activatedViewport != null)
                {
                    viewport = manager.GetViewportByName(activatedViewport.Name);
                }
                return viewport;
            }
            return null;
        }

        /// <summary>
        /// The activated viewport when it is an Eyeshot viewport, else null.
        /// </summary>
        public IGraphicEyeshotViewport GetActivatedEyeshotViewport()
        {
            return GetActivatedViewport() as IGraphicEyeshotViewport;
        }

        /// <summary>
        /// Every viewport of the current manager; null when no manager is active.
        /// </summary>
        public List<IGraphicViewport> GetViewports()
        {
            return GetCurrentManager()?.GetAllViewports();
        }

        /// <summary>
        /// Makes the viewport the active one (a viewport calls it when its modeler starts); the menu
        /// is refreshed when the active viewport changes, as on a change of the active dock tab.
        /// </summary>
        protected internal virtual void SetActiveViewport(IGraphicViewport viewport)
        {
            if (viewport == null)
                return;

            bool changed = activatedViewport == null || activatedViewport.Name != viewport.Name;
            activatedViewport = viewport;
            if (changed)
            {
                UpdateMenuActivation();
            }
        }

        /// <summary>
        /// Has every registered manager among the given ones create its viewports of the given
        /// display type and modeller.
        /// </summary>
        public void CreateViewports(ManagerType managers, DisplayType displayType, ModellerType modellerType, string tabText)
        {
            if (this.managers != null)
            {
                foreach (var manager in this.managers.Values)
                {
                    if ((manager.ManagerType & managers) == manager.ManagerType)
                    {
                        manager.CreateViewports(displayType, modellerType, tabText);
                    }
                }
            }
        }

        /// <summary>
        /// The current manager's first viewport of the given display type and modeller, from its tabs (053's affair
        /// screen suspends its 2D viewport's refresh through it); null when none matches. Written from its callers.
        /// </summary>
        public IGraphicViewport GetViewport(DisplayType displayType, ModellerType modellerType)
        {
            GraphicManager manager = GetCurrentManager();
            if (manager?.Tabs != null)
            {
                foreach (GraphicTab tab in manager.Tabs.Values)
                {
                    IGraphicViewport viewport = tab.GetViewport(displayType, modellerType);
                    if (viewport != null)
                        return viewport;
                }
            }
            return null;
        }
    }
}
