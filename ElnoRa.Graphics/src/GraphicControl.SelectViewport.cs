/*
 * Manages the graphics control's viewports through the current GraphicManager, or through all
 * managers for the cross-manager operations. It covers selecting a viewport (and its tab), looking
 * viewports up by type or display type, and closing them. Closing rebuilds the menu from the tabs
 * and viewports that remain. Other methods export the displayed CAM or STEP data to fixed temp
 * files and open them, show renderer details, cancel the current action and switch the 3D
 * projection. Most lookups return null rather than an empty list when there is no current manager,
 * and callers here test for both.
 */
using DevComponents.DotNetBar;
using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Preview.PartPreview;
using ElnoRa.Graphics.Supervisor;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using Jalvavel.Fnc;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Step;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Graphics.Properties;
using ElnoRa.Graphics.Preview;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
using ObjectType = Jalvavel.Graphics.ObjectType;

namespace ElnoRa.Graphics
{
    public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents
    {
        #region Variables
        #endregion Variables

        #region Properties

        #region DotNetBar Properties
        #endregion
        #endregion Properties

        #region Methods
        #region Viewports
        public void SelectViewport(IGraphicViewport viewport)
        {
            // Nothing happens when no manager is current; the viewport is then neither selected
            // nor focused.
            GraphicManager currentManager = GetCurrentManager();
            if (currentManager != null)
            {
                // Activation is rebuilt only when the manager reports that the selection was
                // accepted: the control is deactivated, reactivated for the same manager type and
                // all viewports are refreshed.
                if (currentManager.SelectViewport(viewport))
                {
                    Deactivate();
                    Activate(currentManager.ManagerType, true);
                    RefreshViewports(true, true);
                }

                // The tab search runs whether or not the selection above succeeded. Tabs are
                // matched by viewport name, so every tab holding a viewport of that name is
                // selected in turn and the last match stays selected.
                if (currentManager.Tabs != null)
                {
                    foreach (GraphicTab tab in currentManager.Tabs.Values)
                    {
                        if (tab.GetViewport(viewport.Name) != null)
                        {
                            SelectTab(tab);
                            viewport.SetFocus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when there is no current manager; otherwise the manager's lookup decides
        /// what comes back for a type it does not hold.
        /// </summary>
        public IGraphicViewport GetViewport(ViewportType viewportType)
        {
            GraphicManager currentManager = GetCurrentManager();
            if (currentManager != null)
            {
                return currentManager.GetViewportByViewportType(viewportType);
            }
            return null;
        }

        /// <summary>
        /// Covers only the current manager; GetAllViewports spans every manager.
        /// </summary>
        public List<IGraphicViewport> GetViewports()
        {
            GraphicManager currentManager = GetCurrentManager();
            if (currentManager != null)
            {
                return currentManager.GetAllViewports();
            }
            return null;
        }

        /// <summary>
        /// Flattens the viewports of all managers in the order the managers dictionary enumerates
        /// them. It returns null only when the dictionary itself is null, and an empty list when no
        /// manager has viewports.
        /// </summary>
        public List<IGraphicViewport> GetAllViewports()
        {
            List<IGraphicViewport> viewports = null;
            if (managers != null)
            {
                viewports = new List<IGraphicViewport>();
                foreach (GraphicManager manager in managers.Values)
                {
                    List<IGraphicViewport> managerViewports = manager.GetAllViewports();
                    if (managerViewports != null)
                    {
                        foreach (IGraphicViewport viewport in managerViewports)
                        {
                            viewports.Add(viewport);
                        }
                    }
                }
            }
            return viewports;
        }
        /// <summary>
        /// Closes every viewport of every manager, then relays out the fill dock site and repaints
        /// so the emptied docking area is redrawn.
        /// </summary>
        public void CloseAllViewports()
        {
            CloseViewports(ViewportType.All, ManagerType.All);
            if (this.FillDockSite != null)
            {
                this.FillDockSite.RecalcLayout();
                this.Invalidate();
            }
        }

        /// <summary>
        /// A manager is included only if all of its type flags are in the filter. For example, with
        /// a filter of A|B, a manager of type A passes (A &amp; (A|B) == A), while one of type A|C
        /// gives A and is skipped.
        /// </summary>
        public void CloseViewports(ViewportType viewports = ViewportType.All, ManagerType managers = ManagerType.All)
        {
            if (this.managers != null && this.managers.Count > 0)
            {
                foreach (GraphicManager manager in this.managers.Values)
                {
                    if ((manager.ManagerType & managers) == manager.ManagerType)
                    {
                        manager.CloseViewports(viewports);
                    }
                }
                // The menu is unloaded and reloaded from scratch, so entries for closed viewports
                // disappear. The loops below then re-add an entry for each tab and viewport that
                // remains, before activation states are updated.
                UnloadMenu();
                LoadMenu();

                foreach (GraphicManager manager in this.managers.Values)
                {
                    if (manager.Tabs != null && manager.Tabs.Count > 0)
                    {
                        foreach (GraphicTab tab in manager.Tabs.Values)
                        {
                            UpdateMenuWithNewTab(tab);
                        }
                    }
                }

                // This repeats the check made above, so with no managers the menu rebuild is
                // skipped entirely.
                if (this.managers != null && this.managers.Count > 0)
                {
                    foreach (GraphicManager manager in this.managers.Values)
                    {
                        if (manager.Tabs != null && manager.Tabs.Count > 0)
                        {
                            foreach (GraphicTab tab in manager.Tabs.Values)
                            {
                                UpdateMenuWithNewTab(tab);
                                foreach (IGraphicViewport viewport in tab.Viewports)
                                {
                                    UpdateMenuWithNewViewport(viewport);
                                }
                            }
                        }
                    }
                }

                UpdateMenuActivation();
            }
        }
        /// <summary>
        /// Null without a current manager; otherwise only the current manager's viewports whose
        /// display type is 2D.
        /// </summary>
        public List<IGraphicViewport> GetViewports2D()
        {
            GraphicManager currentManager = GetCurrentManager();
            if (currentManager != null)
            {
                return currentManager.GetViewportsByDisplayType(DisplayType.Display2D);
            }
            return null;
        }

        /// <summary>
        /// For each 2D viewport that carries CAM data, writes its CAM text to one fixed temp file
        /// and hands that path to Process.Start. Viewports of other types have no CAM and are
        /// skipped.
        /// </summary>
        public void ShowCAM()
        {
            List<IGraphicViewport> Viewports2D = GetViewports2D();
            if (Viewports2D != null && Viewports2D.Count > 0)
            {
                foreach (IGraphicViewport viewport in Viewports2D)
                {
                    CamData cam = null;
                    if (viewport is ViewportCAM2D)
                    {
                        cam = ((ViewportCAM2D)viewport).Cam;
                    }
                    else if (viewport is PartPreviewViewportRensaren2D)
                    {
                        cam = ((PartPreviewViewportRensaren2D)viewport).Cam;
                    }
                    else if (viewport is PartPreviewEyeshotCam2DViewport)
                    {
                        cam = ((PartPreviewEyeshotCam2DViewport)viewport).Cam;
                    }
                    if (cam != null)
                    {
                        // TempDirectory is joined by plain concatenation, so it must already end
                        // with a path separator. Every viewport reuses the same name, so each
                        // export overwrites the previous one.
                        string camFile = Variables.TempDirectory + "camFile.cam";
                        var sw = File.CreateText(camFile);
                        try
                        {
                            // An empty CAM string still produces and opens an empty file.
                            if (String.IsNullOrEmpty(cam.CamString) == false)
                            {
                                sw.Write(cam.CamString);
                            }
                        }
                        finally
                        {
                            // Disposing the writer flushes and closes the file before it is opened
                            // below.
                            if (sw != null)
                            {
                                sw.Dispose();
                            }
                        }
                        Process.Start(camFile);
                    }
                }
            }
        }

        public List<IGraphicViewport> GetViewports3D()
        {
            GraphicManager currentManager = GetCurrentManager();
            if (currentManager != null)
            {
                return currentManager.GetViewportsByDisplayType(DisplayType.Display3D);
            }
            return null;
        }

        /// <summary>
        /// Exports the graphics of each 3D Eyeshot viewport to one fixed temp STEP file and opens
        /// it when the converter produced it. Only Part and ProjectPreview objects get a converter;
        /// any other type is skipped.
        /// </summary>
        public void ShowSTEP()
        {
            StepConverter stepConverter = null;
            ObjectType graphicType = default;
            List<IGraphicViewport> Viewports3D = GetViewports3D();
            if (Viewports3D != null && Viewports3D.Count > 0)
            {
                foreach (IGraphicViewport viewport in Viewports3D)
                {
                    if (viewport is ViewportEyeshot3D)
                    {
                        GraphicsObject graphics = ((ViewportEyeshot3D)viewport).Graphics;
                        if (graphics != null)
                        {
                            string stepFile = Variables.TempDirectory + "stepFile.stp";
                            if (graphics.Type == ObjectType.Part)
                            {
                                graphicType = ObjectType.Part;
                                stepConverter = new PartStepConverter((PartObject)graphics, stepFile);
                            }
                            else if (graphics.Type == ObjectType.ProjectPreview)
                            {
                                graphicType = ObjectType.ProjectPreview;
                                stepConverter = new AssemblyStepConverter((ProjectPreviewObject)graphics, stepFile);
                            }
                            if (stepConverter != null)
                            {
                                try
                                {
                                    stepConverter.Run();
                                    if (File.Exists(stepFile))
                                    {
                                        Process.Start(stepFile);
                                    }
                                }
                                finally
                                {
                                    // Resetting to null matters because the variable lives outside
                                    // the loop. Otherwise a later viewport whose graphics type has
                                    // no converter would rerun and dispose the previous, already
                                    // disposed converter.
                                    stepConverter.Dispose();
                                    stepConverter = null;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a text report for one 3D viewport and shows it in a message box; nothing is shown
        /// when the current manager has no 3D viewports.
        /// </summary>
        public void ShowOpenGLDetails()
        {
            IGraphicViewport activated = null;
            string message = string.Empty;

            List<IGraphicViewport> Viewports3D = GetViewports3D();
            if (Viewports3D != null && Viewports3D.Count > 0)
            {
                // The first 3D viewport is the default. With more than one, the activated viewport
                // is used instead, but only when it is an Eyeshot viewport.
                ViewportEyeshot Eyeshot = (ViewportEyeshot)Viewports3D[0];
                if (Viewports3D.Count > 1)
                {
                    activated = GetActivatedViewport();
                    if (activated is ViewportEyeshot)
                    {
                        Eyeshot = (ViewportEyeshot)activated;
                    }
                }

                // Renderer vendor, name, version and the extension list are read only once the
                // control's window handle exists. The anti-aliasing and acceleration flags are
                // always reported.
                if (Eyeshot.IsHandleCreated)
                {
                    message = message + String.Concat("Renderer Vendor: ", Eyeshot.RendererVendor, "\t\t", Environment.NewLine);
                    message = message + String.Concat("Renderer Name: ", Eyeshot.RendererName, "\t\t", Environment.NewLine);
                    message = message + String.Concat("Renderer Version: ", Eyeshot.RendererVersion?.ToString(), "\t\t", Environment.NewLine);
                }

                message = message + String.Concat("Anti-Aliasing Enabled: ", Eyeshot.IsAntiAliasingAvailable.ToString().ToUpper(), "\t\t", Environment.NewLine);
                message = message + String.Concat("Hardware Acceleration Enabled: ", Eyeshot.IsHardwareAccelerated.ToString().ToUpper(), "\t\t", Environment.NewLine, Environment.NewLine);

                if (Eyeshot.IsHandleCreated)
                {
                    message = message + String.Concat("Supported OpenGl Extensions: ", Environment.NewLine, Eyeshot.OpenglExtensions);
                }

                System.Windows.Forms.MessageBox.Show(message, "OpenGL Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion Viewports
        #region Viewport Actions

        /// <summary>
        /// Goes through the current manager's viewports and acts only on those using the
        /// EyeshotUltimate engine.
        /// </summary>
        public void CancelAction()
        {
            List<IGraphicViewport> Viewports = GetViewports();
            if (Viewports != null && Viewports.Count > 0)
            {
                foreach (IGraphicViewport item in Viewports)
                {
                    if (item.EngineType == EngineType.EyeshotUltimate)
                    {
                        ViewportEyeshot Eyeshot = (ViewportEyeshot)item;
                        // A viewport in a non-default action mode is returned to its default and
                        // refreshed. The continue means the package-specific handling below runs
                        // only for viewports already in their default mode.
                        if (Eyeshot.ActionMode != Eyeshot.DefaultActionMode)
                        {
                            Eyeshot.ActionMode = Eyeshot.DefaultActionMode;
                            Eyeshot.RefreshViewport(false);
                            continue;
                        }

                        // For the "sample" package, cancelling invokes the viewport toolbar click
                        // handler with empty event arguments, as if its toolbar were used.
                        if (Variables.PackageName == "sample")
                        {
                            var toolBarButton = new devDept.Eyeshot.Control.ToolBarButton(Resources.Minimize_32.ToBitmap(), 
                                                                    "Return",
                                                                    Traduction.TradWord("TRAD_RETURN"), 
                                                                    devDept.Eyeshot.Control.ToolBarButton.styleType.ToggleButton,
                                                                    true,
                                                                    true);
                            ViewportToolbarClickHandler(this, new ViewportToolbarEventArgs(new EventArgs()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies only when the activated viewport is a 3D EyeshotUltimate one. The choice is
        /// first stored in the 3D Eyeshot options, then mirrored into the menu and applied to the
        /// camera.
        /// </summary>
        public void SetProjectionType(ProjectionType projection)
        {
            IGraphicViewport activated = GetActivatedViewport();
            if (activated.DisplayType == DisplayType.Display3D && activated.EngineType == EngineType.EyeshotUltimate)
            {
                options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ProjectionType = projection;

                if (menu != null)
                {
                    // The two projection menu items are set as a pair, so exactly one is checked
                    // for Orthographic or Perspective and neither for any other value.
                    if (options.ControlOptions.MenuOptions.Enabled == true)
                    {
                        menu.MnuOptionsProjectionOrthographic.Checked = projection == ProjectionType.Orthographic;
                        menu.MnuOptionsProjectionPerspective.Checked = projection == ProjectionType.Perspective;
                    }
                }


                ViewportEyeshot EyeshotViewport = (ViewportEyeshot)activated;
                // The camera of the active inner viewport is changed only for the two known
                // projections; other values update the options and menu alone.
                if (EyeshotViewport.ActiveViewport != null)
                {
                    if (projection == ProjectionType.Orthographic)
                    {
                        EyeshotViewport.ActiveViewport.Camera.ProjectionMode = devDept.Eyeshot.projectionType.Orthographic;
                    }
                    else if (projection == ProjectionType.Perspective)
                    {
                        EyeshotViewport.ActiveViewport.Camera.ProjectionMode = devDept.Eyeshot.projectionType.Perspective;
                    }
                }

                // Refresh and zoom-to-fit run only for a created control, so the new projection is
                // redrawn and refitted once the viewport is on screen.
                if (EyeshotViewport.Created)
                {
                    EyeshotViewport.RefreshViewport(false);
                    EyeshotViewport.ZoomFit();
                }
            }
        }
        #endregion Viewport Actions

        #endregion Methods
    }
}
