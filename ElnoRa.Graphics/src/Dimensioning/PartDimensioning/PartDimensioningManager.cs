/*
 * Configures the part preview for dimensioning: the constructor hides the tab strip, turns solid
 * rendering off, enables dimensioning and adds Solid2D to the supported viewports. CreateViewport
 * builds a viewport only when the requested type is supported, the control and its options exist,
 * and both the matching Eyeshot option and tab flag are enabled; otherwise it returns null.
 * GetDefaultViewport maps a tab type to its viewport type, and GetDefaultTab reports whether a
 * viewport is a 2D or 3D solid view.
 */
using System;
using System.Linq;

using ValvoNia.UI;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using ValvoNia.Base;

using devDept.Eyeshot;
using ElnoRa.Graphics.Preview;
using ElnoRa.Graphics.Preview.PartPreview;
using SP = ElnoRa.Graphics.Properties;

using GC = ElnoRa.Graphics;
using GCD = ElnoRa.Graphics.Drafter;

using CORE_UI = ValvoNia.UI;
using ObjectType = Jalvavel.Graphics.ObjectType;

namespace ElnoRa.Graphics.Dimensioning.PartDimensioning
{
    public class PartDimensioningManager : PartPreviewManager
    {
        public PartDimensioningManager(GraphicControl control) : base(control)
        {
            this.managerType = ManagerType.PartDimensioning;
            this.objectType = ObjectType.Part;

            this.Options.ControlOptions.TabOptions.IsVisible = false;

            this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode = SolidsMode.Off;
            this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Dimensioning = true;

            // Solid2D is registered here so that CreateViewport will build the dimensioning 2D
            // view.
            this.supportedViewports.Add(ViewportType.Solid2D);
        }

        protected internal override IGraphicViewport CreateViewport(ViewportType type, DataType dataType = DataType.Unknown, string name = "")
        {
            // Stays null if any check below fails. For example, a Solid2D request with
            // OptionsEyeshot2D enabled and Tab2DEnabled true gives a ViewportDimensioning2D named
            // "View 2D", but with Tab2DEnabled false it gives null.
            IGraphicViewport viewport = null;

            if (this.supportedViewports != null)
            {
                if (this.supportedViewports.Contains(type) == true)
                {
                    if (this.control != null)
                    {
                        if (this.control.Options != null)
                        {
                            if (type == ViewportType.Solid3D)
                            {
                                if (this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled && this.Options.ControlOptions.TabOptions.Tab3DEnabled)
                                {
                                    // Solid3D is only reached if that type is in
                                    // supportedViewports.
                                    viewport = new PartPreviewViewportSolid3D(this, "View 3D");
                                }
                            }
                            else if (type == ViewportType.Solid2D)
                            {
                                if (this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Enabled && this.Options.ControlOptions.TabOptions.Tab2DEnabled)
                                {
                                    viewport = new Viewports.ViewportDimensioning2D(this, "View 2D");
                                }
                            }
                        }
                    }
                }
            }

            return viewport;
        }

        protected internal override ViewportType GetDefaultViewport(GraphicTab tab)
        {
            TabType tabType = tab.Type;

            if (tabType == TabType.Tab3D)
            {
                return ViewportType.Solid3D;
            }
            else if (tabType == TabType.Tab2D)
            {
                return ViewportType.Solid2D;
            }

            // Any tab other than Tab3D or Tab2D gets no default viewport.
            return ViewportType.Unknown;
        }


        protected internal override bool GetDefaultTab(IGraphicViewport viewport, out DisplayType display, out string tabName)
        {
            // The out values stay Unknown and empty even when true is returned.
            display = DisplayType.Unknown;
            tabName = string.Empty;

            if (viewport != null)
            {
                ViewportType type = viewport.Type;

                if (type == ViewportType.Solid3D)
                {
                    return true;
                }
                else if (type == ViewportType.Solid2D)
                {
                    return true;
                }
            }

            // Returned for a null viewport or any type other than Solid3D and Solid2D.
            return false;
        }
    }
}
