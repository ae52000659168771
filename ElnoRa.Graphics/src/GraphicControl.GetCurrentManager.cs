/*
 * Keeps a dictionary of graphic managers keyed by ManagerType plus a currentManager key, and
 * nearly every method resolves the active manager through GetCurrentManager, doing nothing or
 * returning null when none resolves. Activate switches managers by clearing graphics and
 * deactivating the old one before activating the new one, then reapplies tab visibility and raises
 * ViewportShown. Tab methods drive the DotNetBar bars inside fillDockSite, while viewport methods
 * create, capture and refresh the manager's viewports. GetScreenshot goes through the clipboard:
 * it clears it, lets CaptureDefaultView copy a raster there, then reads the image back.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;

using DevComponents.DotNetBar;

using ValvoNia.UI;

using Jalvavel.Graphics;

using ElnoRa.Graphics.Viewports;


namespace ElnoRa.Graphics
{
    public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents
    {



        #region Methods


        #region Manager


        /// <summary>
        /// Returns null when the dictionary is missing or has no entry under currentManager, so
        /// callers see "no active manager" both before initialisation and after Deactivate sets the
        /// key to Unknown.
        /// </summary>
        public GraphicManager GetCurrentManager()
        {
            if (managers != null)
            {
                if (managers.ContainsKey(currentManager))
                {
                    return managers[currentManager];
                }
            }

            return null;
        }


        /// <summary>
        /// Asking for the type already active changes nothing: deactivate stays false and
        /// currentManager is not Unknown, so the manager is not reactivated and its configuration
        /// is not reloaded. Switching from type A to B first deactivates A, then activates B only
        /// if the dictionary holds B; if it does not, the control is left with currentManager
        /// Unknown.
        /// </summary>
        public void Activate(ManagerType type, bool loadConfiguration = true)
        {
            var deactivate = false;

            if (managers != null)
            {
                if (managers.ContainsKey(currentManager))
                {
                    var m = GetCurrentManager();

                    if (m != null)
                    {
                        if (m.ManagerType != type)
                        {
                            // Graphics are cleared while the old manager is still current, because
                            // Deactivate below resets currentManager and GetCurrentManager then no
                            // longer finds it.
                            SetGraphics(null);
                            Deactivate();
                            deactivate = true;
                        }
                    }
                }
            }

            if (managers != null)
            {
                if (type != ManagerType.Unknown)
                {
                    if ((deactivate || currentManager == ManagerType.Unknown) && managers.ContainsKey(type))
                    {
                        currentManager = type;

                        // Clearing the remembered name stops the name-based fallback in
                        // GetActivatedViewport from looking up a viewport left over from the
                        // previous manager.
                        activeViewport = string.Empty;

                        GetCurrentManager().Activate(loadConfiguration);

                        // The stored tab visibility is reapplied so the new manager's bars match
                        // the setting the previous manager used.
                        SetTabs(options.ControlOptions.TabOptions.IsVisible);

                        // The event fires only when a viewport resolves and there is at least one
                        // subscriber.
                        if (GetActivatedViewport() != null && ViewportShown != null)
                        {
                            ViewportShown(this, GetActivatedViewport().GetEventArgs());
                        }
                    }

                    // Reached for every non-Unknown type once managers exist, even when nothing
                    // was activated; only an Unknown type or a null dictionary reaches the
                    // Deactivate call below.
                    return;
                }
            }

            Deactivate();
        }


        /// <summary>
        /// When no manager is current, currentManager and activeViewport are left untouched.
        /// </summary>
        public void Deactivate()
        {
            var m = GetCurrentManager();

            if (m != null)
            {
                m.Deactivate();

                currentManager = ManagerType.Unknown;

                activeViewport = string.Empty;
            }
        }


        #endregion Manager


        #region Tabs


        /// <summary>
        /// Copies the manager's tab values into a new list, so callers can change the list without
        /// touching the manager's collection; returns null when there is no manager or it has no
        /// tabs.
        /// </summary>
        public List<GraphicTab> GetTabs()
        {
            var manager = GetCurrentManager();

            if (manager != null)
            {
                var tabs = manager.Tabs;

                if (tabs != null)
                {
                    List<GraphicTab> graphicTabs = new List<GraphicTab>();

                    foreach (var tab in tabs.Values) graphicTabs.Add(tab);

                    return graphicTabs;
                }
            }

            return null;
        }


        #region Tab Type


        /// <summary>
        /// Filtering by display type is left to the manager; null means no active manager, not an
        /// empty result.
        /// </summary>
        public List<GraphicTab> GetTabs2D()
        {
            var manager = GetCurrentManager();

            if (manager != null)
            {
                return manager.GetTabByDisplayType(DisplayType.Display2D);
            }

            return null;
        }


        public List<GraphicTab> GetTabs3D()
        {
            var manager = GetCurrentManager();

            if (manager != null)
            {
                return manager.GetTabByDisplayType(DisplayType.Display3D);
            }

            return null;
        }


        #endregion Tab Type


        /// <summary>
        /// When tabs are not enabled, nothing happens, not even the IsVisible update, so the stored
        /// setting keeps its old value.
        /// </summary>
        public void SetTabs(bool showTabs)
        {
            if (options.ControlOptions.TabOptions.Enabled)
            {
                options.ControlOptions.TabOptions.IsVisible = showTabs;

                // Controls that are not Bar instances are skipped.
                foreach (var bar in fillDockSite.Controls)
                {
                    if (bar is Bar b)
                    {
                        b.AlwaysDisplayDockTab = showTabs;

                        if (showTabs)
                        {
                            if (b.DockTabControl != null)
                            {
                                b.DockTabControl.Show();
                                // Showing the tab strip gives it a fixed 25-pixel height, and
                                // hiding it sets the height to 0 so it takes no space.
                                b.DockTabControl.Height = 25;
                            }
                        }
                        else
                        {
                            if (b.DockTabControl != null)
                            {
                                b.DockTabControl.Hide();
                                b.DockTabControl.Height = 0;
                            }
                        }

                        foreach (var control in b.Controls)
                        {
                            if (control is PanelDockContainer tab)
                            {
                                // With tabs hidden each panel fills its bar; with tabs shown,
                                // docking is turned off so the tab strip can take its space.
                                if (showTabs)
                                {
                                    tab.Dock = DockStyle.None;
                                }
                                else
                                {
                                    tab.Dock = DockStyle.Fill;
                                }
                            }
                        }

                        // Sizes are recalculated bottom-up, from items to tab control to bar,
                        // before the dock site lays everything out again.
                        foreach (var item in b.Items)
                        {
                            if (item is DevComponents.DotNetBar.DockContainerItem tab)
                            {
                                tab.RecalcSize();
                            }
                        }

                        if (b.DockTabControl != null)
                            b.DockTabControl.RecalcSize();

                        b.RecalcSize();

                    }
                }

                fillDockSite.RecalcLayout();
            }
        }


        /// <summary>
        /// Matches by Name, focusing and selecting the first item found across all bars, then
        /// stops; with no match the selection is left as it is.
        /// </summary>
        public void SelectTab(GraphicTab tab)
        {
            Bar bar;

            for (int X = 0; X < fillDockSite.Controls.Count; X++)
            {
                bar = fillDockSite.Controls[X] as Bar;

                if (bar.Items != null)
                {
                    if (bar.Items.Count > 0)
                    {
                        foreach (DockContainerItem i in bar.Items)
                        {
                            if (i.Name == tab.Name)
                            {
                                i.Focus();
                                i.Selected = true;

                                return;
                            }
                        }
                    }
                }
            }
        }


        #endregion Tabs


        #region Viewports


        public void CreateAllViewports()
        {
            CreateViewports(ViewportType.All, ManagerType.All);
        }


        /// <summary>
        /// The parameter named managers hides the field, hence this.managers. A manager is included
        /// only when all of its type bits are inside the mask: a type of 0b0110 against a mask of
        /// 0b0010 gives 0b0010, which is not 0b0110, so it is skipped.
        /// </summary>
        public void CreateViewports(ViewportType viewports = ViewportType.All, ManagerType managers = ManagerType.All, string tabText = "", DataType dataType = DataType.Unknown, string viewportName = "", string tabName = "")
        {
            if (this.managers != null)
            {
                if (this.managers.Count > 0)
                {
                    foreach (var manager in this.managers.Values)
                    {
                        if ((manager.ManagerType & managers) == manager.ManagerType) manager.CreateViewports(viewports, tabText, dataType, viewportName, tabName);
                    }

                    // The layout is redone only when at least one manager exists.
                    if (FillDockSite != null)
                    {
                        FillDockSite.RecalcLayout();
                        Invalidate();
                    }
                }
            }
        }


        /// <summary>
        /// The viewport the manager reports as activated takes precedence; the name kept in
        /// activeViewport is used only when the manager reports none.
        /// </summary>
        public IGraphicViewport GetActivatedViewport()
        {
            var manager = GetCurrentManager();

            if (manager != null)
            {
                IGraphicViewport viewport = manager.GetActivatedViewport();

                if (viewport == null)
                {
                    viewport = manager.GetViewportByName(activeViewport);
                }

                return viewport;
            }

            return null;
        }


        #region View


        /// <summary>
        /// Dispatches on engine and display type, copying the viewport's image to the clipboard;
        /// combinations not matched below copy nothing.
        /// </summary>
        public void CaptureCurrentView(IGraphicViewport viewport = null)
        {
            if (viewport == null)
            {
                viewport = GetActivatedViewport();
            }

            if (viewport != null)
            {
                #region Eyeshot


                if (viewport.EngineType == EngineType.EyeshotUltimate && viewport.DisplayType == DisplayType.Display3D)
                {
                    ViewportEyeshot v = (ViewportEyeshot)viewport;
                    v.CopyToClipboardRaster(v.Size, true, options.ViewportOptions.OptionsEyeshot.UseHardwareAcceleration);
                }


                // An Eyeshot 3D viewport, already copied above, also enters this block and returns
                // here, so Eyeshot never reaches the VGraphic or GDI checks, and Eyeshot viewports
                // of any other display type return without copying.
                if (viewport.EngineType == EngineType.EyeshotUltimate)
                {
                    if (viewport.DisplayType == DisplayType.Display2D)
                    {
                        var v = (ViewportEyeshot2D)viewport;
                        v.CopyToClipboardRaster(v.Size, true, options.ViewportOptions.OptionsEyeshot.UseHardwareAcceleration);
                    }

                    return;
                }


                #endregion Eyeshot


                #region VGraphic


                if (viewport.EngineType == EngineType.VGraphic && viewport.DisplayType == DisplayType.Display2D)
                {
                    var v = (ViewportVGraphic2D)viewport;
                    v.CopyToClipboard(v.Size);
                    return;
                }


                #endregion VGraphic


                #region GDI


                if (viewport.EngineType == EngineType.GDI && viewport.DisplayType == DisplayType.DisplayImage)
                {
                    var v = (ViewportGdi)viewport;
                    v.CopyToClipboard(v.Size);
                    return;
                }


                #endregion GDI
            }
        }


        /// <summary>
        /// For Eyeshot viewports the configured screenshot view is applied before copying, and the
        /// code does not restore the previous view afterwards; VGraphic and GDI viewports have no
        /// screenshot view and are copied as currently shown.
        /// </summary>
        public void CaptureDefaultView(IGraphicViewport viewport = null)
        {
            if (viewport == null)
            {
                viewport = GetActivatedViewport();
            }

            if (viewport != null)
            {
                #region Eyeshot


                if (viewport.EngineType == EngineType.EyeshotUltimate && viewport.DisplayType == DisplayType.Display3D)
                {
                    ViewportEyeshot v = (ViewportEyeshot)viewport;
                    // The view change comes before the copy so the raster shows the configured
                    // screenshot view rather than whatever the user was looking at.
                    ChangeView(options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ScreenshotView, viewport);
                    // The raster is taken at the viewport's Size, not this control's. For example,
                    // with a 1200x800 control holding a 600x800 viewport, a 600x800 image is
                    // requested.
                    v.CopyToClipboardRaster(v.Size, true, options.ViewportOptions.OptionsEyeshot.UseHardwareAcceleration);
                }


                if (viewport.EngineType == EngineType.EyeshotUltimate)
                {
                    if (viewport.DisplayType == DisplayType.Display2D)
                    {
                        var v = (ViewportEyeshot2D)viewport;
                        ChangeView(options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ScreenshotView, viewport);
                        v.CopyToClipboardRaster(v.Size, true, options.ViewportOptions.OptionsEyeshot.UseHardwareAcceleration);
                    }

                    return;
                }


                #endregion Eyeshot


                #region VGraphic


                if (viewport.EngineType == EngineType.VGraphic && viewport.DisplayType == DisplayType.Display2D)
                {
                    CaptureCurrentView(viewport);
                    return;
                }


                #endregion VGraphic


                #region GDI


                if (viewport.EngineType == EngineType.GDI && viewport.DisplayType == DisplayType.DisplayImage)
                {
                    CaptureCurrentView(viewport);
                    return;
                }


                #endregion GDI
            }
        }


        /// <summary>
        /// The clipboard is cleared first so that, when no capture happens, an older clipboard
        /// image is not returned; in that case the result is null. Whatever the user had on the
        /// clipboard is lost, and WinForms clipboard access needs an STA thread.
        /// </summary>
        public Bitmap GetScreenshot(IGraphicViewport viewport = null)
        {
            Bitmap image = default;

            Clipboard.Clear();

            CaptureDefaultView(viewport);

            if (Clipboard.ContainsImage())
            {
                // Clipboard.GetImage returns an Image, so it is cast to Bitmap.
                image = (Bitmap)Clipboard.GetImage();
            }

            return image;
        }


        #endregion View


        #region Refresh


        /// <summary>
        /// Only visible viewports of the current manager are updated; force and fullUpdate are
        /// passed through unchanged to each viewport's modeler.
        /// </summary>
        public void RefreshViewports(bool force = false, bool fullUpdate = true)
        {
            var manager = GetCurrentManager();

            if (manager != null)
            {
                var viewports = manager.GetAllViewports();

                if (viewports != null)
                {
                    if (viewports.Count > 0)
                    {
                        foreach (var viewport in viewports)
                        {
                            if (viewport.IsVisible)
                            {
                                viewport.GetModeler().UpdateViewport(force, fullUpdate);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Uses the manager's activated viewport directly, without the name-based fallback that
        /// GetActivatedViewport applies, so nothing is refreshed when the manager reports no
        /// activated viewport.
        /// </summary>
        public void RefreshCurrentViewport(bool force = false, bool fullUpdate = true)
        {
            var manager = GetCurrentManager();

            if (manager != null)
            {
                var viewport = manager.GetActivatedViewport();

                if (viewport != null)
                {
                    if (viewport.IsVisible)
                    {
                        viewport.GetModeler().UpdateViewport(force, fullUpdate);
                    }
                }
            }
        }


        #endregion Refresh


        #endregion Viewports


        #endregion Methods



    }
}
