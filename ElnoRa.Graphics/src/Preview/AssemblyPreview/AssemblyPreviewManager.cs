/*
 * Builds and places the 3D viewports for an assembly preview, on top of the shared preview-manager
 * behaviour. The constructor sets the manager and object types and registers Mesh3D and Solid3D as
 * the supported viewports, and that list gates which viewports CreateViewport will build.
 * GetDefaultViewport chooses which viewport a tab should show, and GetDefaultTab reports whether a
 * viewport is one of the two 3D kinds.
 */
using System.Collections.Generic;
using ObjectType = Jalvavel.Graphics.ObjectType;

namespace ElnoRa.Graphics.Preview.AssemblyPreview
{
    public sealed class AssemblyPreviewManager : PreviewManager
    {
        public AssemblyPreviewManager(GraphicControl control)
            : base(control)
        {
            this.managerType = ManagerType.AssemblyPreview;
            this.objectType = ObjectType.ProjectPreview;
            this.supportedViewports.Add(ViewportType.Mesh3D);
            this.supportedViewports.Add(ViewportType.Solid3D);
        }

        protected internal override IGraphicViewport CreateViewport(ViewportType type, DataType dataType = DataType.Unknown, string name = "")
        {
            // The result stays null when the type is unsupported, the control or its options are
            // missing, or 3D rendering or the 3D tab is disabled, so callers must handle null.
            IGraphicViewport res = null;
            if (supportedViewports != null && this.supportedViewports.Contains(type) && control != null && control.Options != null)
            {
                switch (type)
                {
                    case ViewportType.Solid3D:
                        if (true == this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled && true == this.Options.ControlOptions.TabOptions.Tab3DEnabled)
                            res = new AssemblyPreviewViewportSolid3D(this, name);
                        break;
                    case ViewportType.Mesh3D:
                        if (true == this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled && true == this.Options.ControlOptions.TabOptions.Tab3DEnabled)
                            res = new AssemblyPreviewViewportMesh3D(this, name);
                        break;
                }
            }
            return res;
        }

        protected internal override ViewportType GetDefaultViewport(GraphicTab tab)
        {
            if (tab.Type == TabType.Tab3D)
            {
                List<IGraphicViewport> viewports = tab.GetViewports(DisplayType.Display3D);
                // A 3D tab with exactly one 3D viewport keeps that viewport's type, so a lone
                // Solid3D stays Solid3D; zero or several fall back to Mesh3D.
                if (viewports != null && viewports.Count == 1)
                    return viewports[0].Type;
                return ViewportType.Mesh3D;
            }
            // Tabs other than 3D have no default viewport.
            return ViewportType.Unknown;
        }

        protected internal override bool GetDefaultTab(IGraphicViewport viewport, out DisplayType display, out string tabName)
        {
            // Both outputs are reset first so every path assigns them; only Solid3D and Mesh3D
            // return true, while null or other types return false.
            display = DisplayType.Unknown;
            tabName = string.Empty;
            if (viewport != null)
            {
                switch (viewport.Type)
                {
                    case ViewportType.Solid3D:
                        return true;
                    case ViewportType.Mesh3D:
                        return true;
                    default:
                        break;
                }
            }
            return false;
        }
    }
}
