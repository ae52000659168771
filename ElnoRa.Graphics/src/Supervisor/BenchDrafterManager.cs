/*
 * Preview manager that shows supervisor parts in a single kind of viewport, a solid 3D one. The
 * constructor sets the manager type to SupervisorPreview and the object type to Part. It also
 * limits Eyeshot solids display to models only and adds Solid3D to the supported viewports. The
 * base manager then uses CreateViewport, GetDefaultViewport and GetDefaultTab to map tabs and
 * viewports onto that single Solid3D view.
 */
using ElnoRa.Graphics.Supervisor.SupervisorPartDrafter;
using ValvoNia.Cad.Graphics;
using System;

namespace ElnoRa.Graphics.Supervisor
{
    public sealed class BenchDrafterManager : BenchManager
    {
        public BenchDrafterManager(GraphicControl control)
            : base(control)
        {
            managerType = ManagerType.SupervisorPreview;
            Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode = SolidsMode.ModelsOnly;
            objectType = Jalvavel.Graphics.ObjectType.Part;
            supportedViewports.Add(ViewportType.Solid3D);
        }
        protected internal override IGraphicViewport CreateViewport(ViewportType type, DataType dataType = DataType.Unknown, string name = "")
        {

            IGraphicViewport viewport = null;
            // A viewport is built only if the type is supported and is Solid3D, the control and
            // its options exist, and both the Eyeshot 3D option and the 3D tab option are enabled.
            // Otherwise null is returned, so callers must handle null.
            if (supportedViewports != null && supportedViewports.Contains(type))
            {
                if (control != null && control.Options != null && type == ViewportType.Solid3D)
                {
                    if (this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled)
                    {
                        if (this.Options.ControlOptions.TabOptions.Tab3DEnabled)
                        {
                            viewport = new BenchDrafterViewport3D(this, name);
                            // After the 3D viewport is created the tab strip is hidden.
                            this.Options.ControlOptions.TabOptions.IsVisible = false;
                        }
                    }

                }
            }
            return viewport;
        }

        protected internal override ViewportType GetDefaultViewport(GraphicTab tab)
        {
            // Only a 3D tab gets a default viewport. Every other tab type maps to Unknown.
            if (tab.Type == TabType.Tab3D)
                return ViewportType.Solid3D;
            return ViewportType.Unknown;
        }

        protected internal override bool GetDefaultTab(IGraphicViewport viewport, out DisplayType display, out string tabName)
        {
            // The out values stay Unknown and empty in every case. The return value only tells
            // whether the viewport is a Solid3D one.
            display = DisplayType.Unknown;
            tabName = string.Empty;
            if (viewport != null && viewport.Type == ViewportType.Solid3D)
                return true;
            return false;
        }
    }
}
