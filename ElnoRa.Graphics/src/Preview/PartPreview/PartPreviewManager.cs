/*
 * Builds and places the viewports of a part preview. The constructor registers the viewport types
 * this manager may host. CreateViewport builds one of them only if option switches allow it. The
 * other overrides pick a tab's default viewport type, say whether a viewport gets its own tab, and
 * react to 3D viewport selection. SelectViewport and GetDefaultViewport share the
 * PartPreviewSetMesh3DAsDefault option: selection writes it, and the 3D default reads it whenever
 * a 3D tab does not hold exactly one viewport.
 */
namespace ElnoRa.Graphics.Preview.PartPreview
{
    using System.Collections.Generic;

    using ElnoRa.Graphics;

    using GraphicControl = ElnoRa.Graphics.GraphicControl;
    using ObjectType = Jalvavel.Graphics.ObjectType;

    /// <summary>
    /// Manager for part preview control
    /// </summary>
    public class PartPreviewManager : PreviewManager
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Control</param>
        public PartPreviewManager(GraphicControl control)
            : base(control)
        {
            // Manager type
            this.managerType = ManagerType.PartPreview;

            // Default object
            this.objectType = ObjectType.Part;

            // Supported viewports
            this.supportedViewports.Add(ViewportType.CAM2D);
            this.supportedViewports.Add(ViewportType.Mesh3D);
            this.supportedViewports.Add(ViewportType.Solid3D);
            // CAD is registered once, but CreateViewport turns it into one of three viewport
            // classes depending on the data type passed in.
            this.supportedViewports.Add(ViewportType.CAD);
            this.supportedViewports.Add(ViewportType.EyeshotCam2D);
            this.supportedViewports.Add(ViewportType.Rensaren2D);
            this.supportedViewports.Add(ViewportType.Rensaren3D);
            this.supportedViewports.Add(ViewportType.GdiEMF);
        }

        #endregion Constructors

        #region Methods

        #region Overrides

        /// <summary>
        /// Create viewport
        /// </summary>
        /// <param name="type">Viewport type</param>
        /// <param name="dataType">Data type</param>
        /// <param name="name">Viewport name</param>
        /// <returns>New viewport</returns>
        protected internal override IGraphicViewport CreateViewport(ViewportType type, DataType dataType = DataType.Unknown, string name = "")
        {
            // Stays null, and is returned as null, when the type is not registered, the control or
            // its options are null, the type's switches are off, or a CAD request carries a data
            // type other than Dstv, Autocad or Step.
            IGraphicViewport viewport = null;

            // Supported viewports    
            if (this.supportedViewports != null)
            {
                // Check viewport type
                if (this.supportedViewports.Contains(type))
                {
                    // Each option lookup below depends on these checks, so a manager without a
                    // control or options yields null instead of throwing.
                    if (this.control != null)
                    {
                        if (this.control.Options != null)
                        {
                            // Each case needs two switches: the renderer family for the viewport,
                            // and the tab for its dimension (2D, 3D, CAD or image).
                            switch (type)
                            {
                                case ViewportType.CAM2D:
                                    {
                                        // CAM2D is gated by the VGraphic option rather than the
                                        // Eyeshot 2D option, so it can stay available when the
                                        // Eyeshot 2D viewports are disabled.
                                        if (this.Options.ViewportOptions.OptionsVGraphic.Enabled && this.Options.ControlOptions.TabOptions.Tab2DEnabled)
                                        {
                                            // Create viewport
                                            viewport = new PartPreviewViewportCAM2D(this, name);
                                        }
                                    }

                                    break;

                                case ViewportType.EyeshotCam2D:
                                    {
                                        // EyeshotCam2D and Rensaren2D share the Eyeshot 2D switch,
                                        // so disabling that switch removes both.
                                        if (this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Enabled && this.Options.ControlOptions.TabOptions.Tab2DEnabled)
                                        {
                                            // Create viewport
                                            viewport = new PartPreviewEyeshotCam2DViewport(this, name);
                                        }
                                    }

                                    break;

                                case ViewportType.Rensaren2D:
                                    {
                                        if (this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Enabled && this.Options.ControlOptions.TabOptions.Tab2DEnabled)
                                        {
                                            // Create viewport
                                            viewport = new PartPreviewViewportRensaren2D(this, name);
                                        }
                                    }

                                    break;

                                case ViewportType.Mesh3D:
                                    {
                                        // Mesh3D is the only 3D viewport that also needs
                                        // PartPreviewUseMeshes, so clearing that option removes
                                        // Mesh3D while Solid3D and Rensaren3D remain available.
                                        if (this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled && this.Options.ControlOptions.TabOptions.Tab3DEnabled && this.Options.PreviewOptions.PartPreviewUseMeshes)
                                        {
                                            // Create viewport
                                            viewport = new PartPreviewViewportMesh3D(this, name);
                                        }
                                    }

                                    break;

                                case ViewportType.Solid3D:
                                    {
                                        if (this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled && this.Options.ControlOptions.TabOptions.Tab3DEnabled)
                                        {
                                            // Create viewport
                                            viewport = new PartPreviewViewportSolid3D(this, name);
                                        }
                                    }

                                    break;

                                case ViewportType.Rensaren3D:
                                    {
                                        if (this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled && this.Options.ControlOptions.TabOptions.Tab3DEnabled)
                                        {
                                            // Create viewport
                                            viewport = new PartPreviewViewportRensaren3D(this, name);
                                        }
                                    }

                                    break;

                                case ViewportType.CAD:
                                    {
                                        // CAD viewports are gated by the Eyeshot 3D switch and the
                                        // CAD tab, including the Dstv and Autocad classes, which
                                        // are 2D.
                                        if (this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled && this.Options.ControlOptions.TabOptions.TabCADEnabled)
                                        {
                                            // Check data type
                                            switch (dataType)
                                            {
                                                // DataType.Unknown, the parameter's default, matches
                                                // no case, so a CAD request without a data type
                                                // creates nothing.
                                                case DataType.Dstv:
                                                    // Create viewport
                                                    viewport = new PartPreviewViewportExtrudedDstv2D(this, name);
                                                    break;

                                                case DataType.Autocad:
                                                    // Create viewport
                                                    viewport = new PartPreviewViewportAutocad2D(this, name);
                                                    break;

                                                case DataType.Step:
                                                    // Create viewport
                                                    viewport = new PartPreviewViewportStep3D(this, name);
                                                    break;
                                            }
                                        }
                                    }

                                    break;

                                case ViewportType.GdiEMF:
                                    {
                                        // GdiEMF is the only type gated by the image options and
                                        // the image tab.
                                        if (this.Options.ViewportOptions.OptionsImage.Enabled && this.Options.ControlOptions.TabOptions.TabImageEnabled)
                                        {
                                            // Create viewport
                                            viewport = new PartPreviewViewportGdiEMF(this, name);
                                        }
                                    }

                                    break;
                            }
                        }
                    }
                }
            }

            // Return value
            return viewport;
        }

        /// <summary>
        /// Get default viewport
        /// </summary>
        /// <param name="tab">Tab</param>
        /// <returns>Viewport type</returns>
        protected internal override ViewportType GetDefaultViewport(GraphicTab tab)
        {
            // Check tab type
            switch (tab.Type)
            {
                case TabType.Tab2D:
                    // If the 2D tab already holds exactly one 2D viewport, its type is returned.
                    // With none or several, CAM2D is returned, and this method does not check
                    // whether CAM2D creation is enabled.
                    List<IGraphicViewport> viewports2D = tab.GetViewports(DisplayType.Display2D);
                    if (viewports2D != null && viewports2D.Count == 1)
                    {
                        return viewports2D[0].Type;
                    }

                    return ViewportType.CAM2D;

                case TabType.Tab3D:
                    // As for 2D, a single existing 3D viewport decides the default. Otherwise the
                    // mesh options choose between Mesh3D and Solid3D.
                    List<IGraphicViewport> viewports3D = tab.GetViewports(DisplayType.Display3D);
                    if (viewports3D != null && viewports3D.Count == 1)
                    {
                        return viewports3D[0].Type;
                    }

                    // Both options must be true. For example, if SetMesh3DAsDefault is true but
                    // UseMeshes is false, this returns Solid3D, which matches CreateViewport
                    // refusing to build Mesh3D without meshes.
                    if (this.Options.PreviewOptions.PartPreviewSetMesh3DAsDefault && this.Options.PreviewOptions.PartPreviewUseMeshes)
                    {
                        return ViewportType.Mesh3D;
                    }

                    return ViewportType.Solid3D;

                // Any tab type other than 2D, 3D or image falls through to Unknown.
                case TabType.TabImage:
                    return ViewportType.GdiEMF;
            }

            // Defaulting to unknown
            return ViewportType.Unknown;
        }

        /// <summary>
        /// Get default tab
        /// </summary>
        /// <param name="viewport">Viewport</param>
        /// <param name="display">Display</param>
        /// <param name="tabName">Tab name</param>
        /// <returns>True if tab should be created, False if tab should be reused</returns>
        protected internal override bool GetDefaultTab(IGraphicViewport viewport, out DisplayType display, out string tabName)
        {
            // Initialization
            display = DisplayType.Unknown;
            // Neither out value is assigned again, so callers always receive Unknown and an empty
            // name; only the return value carries information.
            tabName = string.Empty;

            // Check viewport
            if (viewport != null)
            {
                // Each of the three groups returns true, so the result is true for CAM2D,
                // Rensaren2D, CAD, Solid2D, EyeshotCam2D, Mesh3D, Solid3D, Rensaren3D and GdiEMF.
                // It is false for a null viewport or any other type.
                ViewportType viewportType = viewport.Type;

                // 2D viewport?
                if (viewportType == ViewportType.CAM2D ||
                    viewportType == ViewportType.Rensaren2D ||
                    viewportType == ViewportType.CAD ||
                    viewportType == ViewportType.Solid2D ||
                    viewportType == ViewportType.EyeshotCam2D)
                {
                    // 2D viewport
                    return true;
                }

                // 3D viewport?
                if (viewportType == ViewportType.Mesh3D ||
                    viewportType == ViewportType.Solid3D ||
                    viewportType == ViewportType.Rensaren3D)
                {
                    // 3D viewport
                    return true;
                }

                // Image viewport?
                if (viewportType == ViewportType.GdiEMF)
                {
                    // Image viewport
                    return true;
                }
            }

            // Defaulting to unknown
            return false;
        }

        /// <summary>
        /// Select viewport
        /// </summary>
        /// <param name="viewport">Viewport</param>
        /// <returns>True if viewport selected, False if selection not used</returns>
        protected internal override bool SelectViewport(IGraphicViewport viewport)
        {
            // Check viewport
            if (viewport != null)
            {
                // Only 3D viewports are handled; a 2D or image viewport always gets false.
                if (viewport.DisplayType == DisplayType.Display3D)
                {
                    // New viewport 3D mesh?
                    foreach (IGraphicViewport viewportFind in this.GetViewportsByDisplayType(viewport.DisplayType))
                    {
                        // Viewports are matched by name, so the incoming viewport must share its
                        // name with one this manager already holds for that display type.
                        if (viewportFind.Name != viewport.Name)
                        {
                            continue;
                        }

                        // These are the tabs of the viewport's own display type, here 3D. The
                        // method acts only when there is exactly one such tab.
                        List<GraphicTab> tabs2D = this.GetTabByDisplayType(viewport.DisplayType);
                        if (tabs2D != null && tabs2D.Count == 1)
                        {
                            // Selection counts only when the tab currently shows a viewport with a
                            // different name. The option then records whether the chosen viewport
                            // holds mesh data, which steers later 3D defaults. For example,
                            // switching from a Solid3D viewport to one whose DataType is Mesh sets
                            // the option to true.
                            if (tabs2D[0].GetCurrentViewport().Name != viewport.Name)
                            {
                                // Update options
                                this.Options.PreviewOptions.PartPreviewSetMesh3DAsDefault = viewport.DataType == DataType.Mesh;

                                // The return happens on the first name match that changes the
                                // selection, so the option is written at most once per call.
                                return true;
                            }
                        }
                    }
                }
            }

            // Reached for a null viewport, a non-3D viewport, no name match, zero or several 3D
            // tabs, or reselecting the viewport already current. None of these paths changes the
            // options.
            return false;
        }

        #endregion Overrides

        #endregion Methods
    }
}
