/*
 * Sets up the preview manager for assemblies. The constructor records its manager type, its
 * control type and the display/modeller pairs it accepts in the inherited supportedViewports list.
 * CreateViewport builds a viewport only when that list exists, IsSupported accepts the request,
 * and a control and graphics options are present. Even then, only a 3D request with the Default or
 * profile-extruded modeller yields a viewport: an Eyeshot 3D viewport bound to an assembly preview
 * work unit. Any other request returns null. GetDefaultViewport proposes the pair to open in a
 * tab.
 */
using devDept.Eyeshot;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Managers;
using ValvoNia.UI.Cad.Viewports.Eyeshot;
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
    public class AssemblyPreviewManager : GraphicManager
    {
        public AssemblyPreviewManager(GraphicControl control) : base(control)
        {
            this.managerType = ManagerType.AssemblyPreview;
            // Each entry pairs a display type with a bitwise OR of modeller values, so one entry
            // stands for several modellers.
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
            // Both start null, so a request that fails any guard below ends with null returned.
            IGraphicViewport graphicViewport = null;
            IGraphicWorkUnit workUnit = null;

            if (this.supportedViewports != null)
            {
                if (this.IsSupported(displayType, modeller))
                {
                    if (this.Control != null)
                    {
                        if (this.GraphicsOptions != null)
                        {
                            if (displayType == DisplayType.Display3D)
                            {
                                // Cam3DWithContoursExtruded and Cad are registered for 3D, but
                                // neither matches this test, so requests for them return null.
                                if (modeller == ModellerType.Default || modeller == ModellerType.Cam3DWithProfileItemExtruded)
                                {
                                    graphicViewport = new ViewportEyeshot3D(this, name);
                                    // The work unit is constructed around the viewport and then
                                    // attached to it with SetWorkUnit, so each refers to the
                                    // other.
                                    workUnit = new Cam3DAssemblyPreviewWorkUnit3D(graphicViewport as ViewportEyeshot3D);
                                    (graphicViewport as IGraphicEyeshotModeler).SetWorkUnit(workUnit);
                                }
                            }
                        }
                    }
                }
            }
            // Null here means one of the guards failed or the display/modeller pair has no branch
            // that builds a viewport.
            return graphicViewport;
        }

        /// <summary>
        /// Gets the default display type depending on the tab type
        /// </summary>
        protected internal override Tuple<DisplayType, ModellerType> GetDefaultViewport(GraphicTab tab)
        {
                // The first viewport already in the tab decides the pair, so a newly suggested
                // viewport matches what the tab already shows.
                List<IGraphicViewport> viewports = tab.GetViewports(DisplayType.ACommon);
                if (viewports != null && viewports.Count > 0)
                    return new Tuple<DisplayType, ModellerType>(viewports[0].DisplayType, viewports[0].Modeller);
                // Used when the tab reports no viewports or returns null.
                return new Tuple<DisplayType, ModellerType>(DisplayType.Display2D, ModellerType.Cam3DWithProfileItemExtruded);
        }
    }
}
