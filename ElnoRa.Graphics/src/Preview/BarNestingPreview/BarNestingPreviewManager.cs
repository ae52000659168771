/*
 * Registers the bar nesting preview for six viewport kinds and builds the matching viewport on
 * request. The constructor fills supportedViewports. CreateViewport checks a requested type
 * against that list and against the 2D or 3D enable flags in the control options, and returns null
 * when any check fails. GetDefaultViewport picks a viewport type for a 2D or 3D tab. GetDefaultTab
 * reports whether a viewport's type is one of the six this manager handles.
 */
using ValvoNia.Cad;
using ValvoNia.UI;
using System;
using System.Collections.Generic;
using ObjectType = Jalvavel.Graphics.ObjectType;

namespace ElnoRa.Graphics.Preview.BarNestingPreview
{
    /// <summary>
    /// Graphic manager for bar nesting preview.
    /// </summary>
    public sealed class BarNestingPreviewManager : PreviewManager
    {

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="control">Parent control.</param>
        public BarNestingPreviewManager(GraphicControl control)
            : base(control)
        {
            managerType = ManagerType.BarNestingPreview;

            objectType = ObjectType.BarNesting;
            // CreateViewport rejects any type that is not in this list, so a new viewport kind
            // must be added both here and in its switch.
            supportedViewports.Add(ViewportType.CAM2D);
            supportedViewports.Add(ViewportType.EyeshotCam2D);
            supportedViewports.Add(ViewportType.Rensaren2D);
            supportedViewports.Add(ViewportType.Solid3D);
            supportedViewports.Add(ViewportType.CAD);
            supportedViewports.Add(ViewportType.Rensaren3D);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method for creating new viewport.
        /// </summary>
        /// <param name="type">Type of viewport.</param>
        /// <param name="dataType">Type of data for viewport.</param>
        /// <param name="name">Name of viewport.</param>
        /// <returns>New viewport.</returns>
        protected internal override IGraphicViewport CreateViewport(ViewportType type, DataType dataType = DataType.Unknown, string name = "")
        {
            // Stays null when the type is unsupported or disabled, so callers must handle a null
            // result.
            IGraphicViewport viewport = null;

            // All four conditions must hold. A null control or null options yields null even for a
            // supported type.
            if (supportedViewports != null && supportedViewports.Contains(type) && control != null && control.Options != null)
            {
                switch (type)
                {
                    case ViewportType.EyeshotCam2D:
                        // The negated OR is true only when both the Eyeshot 2D option and the 2D
                        // tab are enabled. For example, if the engine is enabled but Tab2DEnabled
                        // is false, no viewport is made and null is returned.
                        if (!(Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Enabled == false || Options.ControlOptions.TabOptions.Tab2DEnabled == false))
                        {
                            viewport = new BarNestingPreviewViewportEyeshotCam2D(this, name);
                        }
                        break;
                    case ViewportType.Rensaren2D:
                        // Rensaren2D is gated by exactly the same two flags as EyeshotCam2D.
                        if (!(Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Enabled == false || Options.ControlOptions.TabOptions.Tab2DEnabled == false))
                        {
                            viewport = new BarNestingPreviewViewportRensaren2D(this, name);
                        }
                        break;
                    case ViewportType.Rensaren3D:
                        // The 3D kinds need both the Eyeshot 3D option and the 3D tab enabled.
                        if (!(Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled == false || Options.ControlOptions.TabOptions.Tab3DEnabled == false))
                        {
                            viewport = new BarNestingPreviewViewportRensaren3D(this, name);
                        }
                        break;
                    case ViewportType.Solid3D:
                        if (!(Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled == false || Options.ControlOptions.TabOptions.Tab3DEnabled == false))
                        {
                            viewport = new BarNestingPreviewViewportSolid3D(this, name);
                        }
                        break;
                    case ViewportType.CAM2D:
                        // CAM2D depends on the VGraphic option instead of the Eyeshot 2D option,
                        // but uses the same 2D tab flag.
                        if (!(Options.ViewportOptions.OptionsVGraphic.Enabled == false || Options.ControlOptions.TabOptions.Tab2DEnabled == false))
                        {
                            viewport = new BarNestingPreviewViewportCAM2D(this, name);
                        }
                        break;
                    case ViewportType.CAD:
                        // The CAD viewport uses the same 3D conditions as Solid3D and Rensaren3D.
                        if (!(Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled == false || Options.ControlOptions.TabOptions.Tab3DEnabled == false))
                        {
                            viewport = new BarNestingPreviewViewportCad3D(this, name);
                        }
                        break;
                }
            }

            return viewport;
        }

        /// <summary>
        /// Method for getting default viewports by type of graphic control tab.
        /// </summary>
        /// <param name="tab">Graphic control tab.</param>
        /// <returns>Default viewport of graphic control tab.</returns>
        protected internal override ViewportType GetDefaultViewport(GraphicTab tab)
        {
            // A null tab, or a tab type other than 2D or 3D, gives Unknown.
            if (tab == null) return ViewportType.Unknown;
            if (tab.Type != TabType.Tab2D && tab.Type != TabType.Tab3D) return ViewportType.Unknown;

            if (tab.Type == TabType.Tab2D)
            {
                List<IGraphicViewport> viewports = tab.GetViewports(DisplayType.Display2D);
                // A tab that shows exactly one viewport keeps that viewport's type. A null list,
                // zero viewports or several viewports fall back to CAM2D. For example, one
                // Rensaren2D viewport gives Rensaren2D, while two viewports give CAM2D.
                if (viewports != null && viewports.Count == 1)
                {
                    return viewports[0].Type;
                }
                return ViewportType.CAM2D;
            }

            // Only a 3D tab reaches this point. The same single-viewport rule applies here, with
            // Solid3D as the fallback.
            List<IGraphicViewport> viewports3D = tab.GetViewports(DisplayType.Display3D);
            if (viewports3D != null && viewports3D.Count == 1)
            {
                return viewports3D[0].Type;
            }
            return ViewportType.Solid3D;
        }

        /// <summary>
        /// Method for getting default graphic tab of graphic control.
        /// </summary>
        /// <param name="viewport">Viewport.</param>
        /// <param name="display">Output display.</param>
        /// <param name="tabName">Output tab name.</param>
        /// <returns>State, if was result find.</returns>
        protected internal override bool GetDefaultTab(IGraphicViewport viewport, out DisplayType display, out string tabName)
        {
            // The out parameters are assigned first because C# requires them to be set on every
            // return path.
            display = DisplayType.Unknown;
            tabName = string.Empty;

            if (viewport != null)
            {
                ViewportType type = viewport.Type;
                // Both the 2D group and the 3D group return true and leave the outputs at their
                // initial values. Any other type, or a null viewport, returns false.
                switch (type)
                {
                    case ViewportType.EyeshotCam2D:
                    case ViewportType.Rensaren2D:
                    case ViewportType.CAM2D:
                        return true;
                    case ViewportType.Solid3D:
                    case ViewportType.CAD:
                    case ViewportType.Rensaren3D:
                        return true;
                }
            }

            return false;
        }

        #endregion
    }
}
