/*
 * Sets up the preview manager for single parts and registers the same display/modeller pairs as
 * the assembly preview manager. CreateViewport applies the same chain of guards and then chooses a
 * viewport by display type and modeller. A 2D request with Default or Cam3DWith2DGeometries gets
 * an Eyeshot 2D viewport with a 2D part preview work unit. A 2D request with Cam gets a VGraphic
 * 2D viewport with no work unit attached. A 3D request with Default or the profile-extruded
 * modeller gets an Eyeshot 3D viewport with a profile preview work unit. GetDefaultViewport
 * suggests a pair that fits the tab's own display type.
 */
using devDept.Eyeshot;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Managers;
using ValvoNia.UI.Cad.Viewports.Eyeshot;
using ValvoNia.UI.Cad.Viewports.VGraphic;
using ValvoNia.UI.Cad.WorkUnits;
using ValvoNia.UI.Cad.Viewports;
using ValvoNia.UI.Cad.Controls;
using System;
using System.Collections.Generic;
using ValvoNia.UI.Cad.Menu;
using ValvoNia.UI.Cad.Viewports.Tabs;
using ValvoNia.UI.Cad.Properties;

namespace ValvoNia.UI.Cad.Preview
{
    public class PartPreviewManager : GraphicManager
    {
        public PartPreviewManager(GraphicControl control) : base(control)
        {
            this.managerType = ManagerType.PartPreview;
            // The modeller values are OR-combined, so a single entry lists several modellers for
            // one display type.
            base.supportedViewports.Add(new Tuple<DisplayType, ModellerType>(DisplayType.Display2D, ModellerType.Cam | ModellerType.Cam3DWith2DGeometries));
            base.supportedViewports.Add(new Tuple<DisplayType, ModellerType>(DisplayType.Display3D, ModellerType.Cam3DWithProfileItemExtruded | ModellerType.Cam3DWithContoursExtruded));
            base.supportedViewports.Add(new Tuple<DisplayType, ModellerType>(DisplayType.Display3D, ModellerType.Cad));
            this.controlType = ControlType.Preview;
        }

        /// <summary>
        /// Creates the appropriate viewport depending on the given parameters. It returns the new viewport or null if the viewport can't be created
        /// </summary>
        /// <param name="displayType">The 2D or 3D display type of the viewport</param>
        /// <param name="name">The name of the viewport</param>
        /// <param name="modeller">The type of modeller the work unit should use</param>
        protected internal override IGraphicViewport CreateViewport(DisplayType displayType = DisplayType.ACommon,
                                                                    ModellerType modeller = ModellerType.Unknown, string name = "")
        {
            // Stays null unless a branch below assigns it, so any pair without a branch returns
            // null.
            IGraphicViewport graphicViewport = null;
            IGraphicWorkUnit workUnit = null;

            // If any of these nested checks fails, control skips straight to the return with null,
            // and no exception is raised.
            if (this.supportedViewports != null)
            {
                if (this.IsSupported(displayType, modeller))
                {
                    if (this.Control != null)
                    {
                        if (this.GraphicsOptions != null)
                        {
                            switch (displayType)
                            {
                                case DisplayType.Display2D:
                                    switch (modeller)
                                    {
                                        // Default falls through to the Cam3DWith2DGeometries case,
                                        // which makes the Eyeshot 2D viewport the default 2D
                                        // choice.
                                        case ModellerType.Default:
                                        case ModellerType.Cam3DWith2DGeometries:
                                            graphicViewport = new ViewportEyeshot2D(this, name);
                                            // The work unit wraps the viewport it was built for
                                            // and is then attached to it, linking the two both
                                            // ways.
                                            workUnit = new Cam3DPartPreviewWorkUnit2D(graphicViewport as ViewportEyeshot2D);
                                            (graphicViewport as IGraphicEyeshotModeler).SetWorkUnit(workUnit);
                                            break;
                                        // Cam gets a VGraphic 2D viewport, and unlike the other
                                        // branches no work unit is created or attached.
                                        case ModellerType.Cam:
                                            graphicViewport = new ViewportVGraphic2D(this, name);
                                            break;
                                        // Any other modeller leaves graphicViewport null for a 2D
                                        // request.
                                        default:
                                            break;
                                    }

                                    break;
                                case DisplayType.Display3D:
                                    // Only Default and Cam3DWithProfileItemExtruded build a 3D
                                    // viewport; Cam3DWithContoursExtruded and Cad end with null.
                                    if (modeller == ModellerType.Default || modeller == ModellerType.Cam3DWithProfileItemExtruded)
                                    {
                                        graphicViewport = new ViewportEyeshot3D(this, name);
                                        workUnit = new Cam3DPartProfilePreviewWorkUnit3D(graphicViewport as ViewportEyeshot3D);
                                        (graphicViewport as IGraphicEyeshotModeler).SetWorkUnit(workUnit);
                                    }

                                    break;
                                // ACommon and any other display type build nothing and return
                                // null.
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            return graphicViewport;
        }

        /// <summary>
        /// Gets the default display type depending on the tab type
        /// </summary>
        protected internal override Tuple<DisplayType, ModellerType> GetDefaultViewport(GraphicTab tab)
        {
            // The suggestion depends on the tab's own display type. Tabs other than 2D or
            // 3D get null, so callers must check for it.
            DisplayType tabType = tab.Type;
            // A 2D tab reuses the display type and modeller of its first 2D viewport, so new
            // viewports match the existing one.
            if (tabType == DisplayType.Display2D)
            {
                List<IGraphicViewport> viewports = tab.GetViewports(DisplayType.Display2D);
                if (viewports != null && viewports.Count > 0)
                    return new Tuple<DisplayType, ModellerType>(viewports[0].DisplayType, viewports[0].Modeller);
                // This fallback is a pair that CreateViewport can build through its Eyeshot 2D
                // branch.
                return new Tuple<DisplayType, ModellerType>(DisplayType.Display2D, ModellerType.Cam3DWith2DGeometries);
            }
            else if (tabType == DisplayType.Display3D)
            {
                // A 3D tab likewise reuses the pair of its first 3D viewport.
                List<IGraphicViewport> viewports = tab.GetViewports(DisplayType.Display3D);
                if (viewports != null && viewports.Count > 0)
                    return new Tuple<DisplayType, ModellerType>(viewports[0].DisplayType, viewports[0].Modeller);
                // This fallback matches the modeller the 3D branch of CreateViewport accepts, so a
                // viewport can be built from it.
                return new Tuple<DisplayType, ModellerType>(DisplayType.Display3D, ModellerType.Cam3DWithProfileItemExtruded);
            }
            else
                return null;
        }
    }
}
