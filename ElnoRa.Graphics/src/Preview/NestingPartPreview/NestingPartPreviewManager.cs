/*
 * Sets up a preview manager for nesting parts that registers five viewport kinds at construction
 * and builds each kind on request only when its viewport option and its tab option are both
 * enabled. It picks a default viewport per tab, preferring a tab's one existing viewport, and for
 * 3D chooses mesh or solid from the preview options. Selecting a 3D viewport other than its tab's
 * current one records whether meshes should be the 3D default, which that default choice then
 * reads.
 */
using ElnoRa.Graphics.Preview.PartPreview;
using System.Collections.Generic;
using ObjectType = Jalvavel.Graphics.ObjectType;

namespace ElnoRa.Graphics.Preview.NestingPartPreview
{
    public sealed class NestingPartPreviewManager : PreviewManager
    {
        public NestingPartPreviewManager(GraphicControl control)
            : base(control)
        {
            managerType = ManagerType.NestingPartPreview;

            objectType = ObjectType.NestingPart;
            // CreateViewport checks this list first, so a type not added here always yields null.
            supportedViewports.Add(ViewportType.EyeshotCam2D);
            supportedViewports.Add(ViewportType.CAM2D);
            supportedViewports.Add(ViewportType.Mesh3D);
            supportedViewports.Add(ViewportType.Solid3D);
            supportedViewports.Add(ViewportType.GdiEMF);
        }

        protected internal override IGraphicViewport CreateViewport(ViewportType type, DataType dataType = DataType.Unknown, string name = "")
        {
            IGraphicViewport viewport = null;
            // Returns null instead of throwing when the type is unsupported or the control or its
            // options are absent, so callers must handle null.
            if (supportedViewports == null || !supportedViewports.Contains(type) || control == null || control.Options == null)
                return viewport;
            switch (type)
            {
                case ViewportType.CAM2D:
                    if (!Options.ViewportOptions.OptionsVGraphic.Enabled || !Options.ControlOptions.TabOptions.Tab2DEnabled) break;
                    viewport = new NestingPartPreviewViewportCAM2D(this, name);
                    break;
                case ViewportType.EyeshotCam2D:
                    if (!Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Enabled || !Options.ControlOptions.TabOptions.Tab2DEnabled) break;
                    viewport = new PartPreviewEyeshotCam2DViewport(this, name);
                    break;
                case ViewportType.Mesh3D:
                    // Mesh3D also needs PartPreviewUseMeshes, so turning meshes off suppresses
                    // this viewport even when 3D is enabled.
                    if (!Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled || !Options.ControlOptions.TabOptions.Tab3DEnabled || !Options.PreviewOptions.PartPreviewUseMeshes) break;
                    viewport = new NestingPartPreviewViewportMesh3D(this, name);
                    break;
                case ViewportType.Solid3D:
                    if (!Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled || !Options.ControlOptions.TabOptions.Tab3DEnabled) break;
                    viewport = new NestingPartPreviewViewportSolid3D(this, name);
                    break;
                case ViewportType.GdiEMF:
                    if (!Options.ViewportOptions.OptionsImage.Enabled || !Options.ControlOptions.TabOptions.TabImageEnabled) break;
                    viewport = new NestingPartPreviewViewportGdiEMF(this, name);
                    break;
                default:
                    break;
            }
            return viewport;

        }

        protected internal override ViewportType GetDefaultViewport(GraphicTab tab)
        {
            switch (tab.Type)
            {
                case TabType.Tab2D:
                    List<IGraphicViewport> vw2d = tab.GetViewports(DisplayType.Display2D);
                    // Only a tab holding exactly one 2D viewport keeps its type; zero or several
                    // fall back to CAM2D.
                    if (vw2d != null && vw2d.Count == 1)
                        return vw2d[0].Type;
                    return ViewportType.CAM2D;
                case TabType.Tab3D:
                    List<IGraphicViewport> vw3d = tab.GetViewports(DisplayType.Display3D);
                    if (vw3d != null && vw3d.Count == 1)
                        return vw3d[0].Type;
                    // Both flags must be set: with SetMesh3DAsDefault true but UseMeshes false
                    // this returns Solid3D, in line with CreateViewport refusing Mesh3D in that
                    // case.
                    if (Options.PreviewOptions.PartPreviewSetMesh3DAsDefault && Options.PreviewOptions.PartPreviewUseMeshes)
                        return ViewportType.Mesh3D;
                    else
                        return ViewportType.Solid3D;
                case TabType.TabImage:
                    return ViewportType.GdiEMF;
                default:
                    return ViewportType.Unknown;
            }
        }

        protected internal override bool GetDefaultTab(IGraphicViewport viewport, out DisplayType display, out string tabName)
        {
            display = DisplayType.Unknown;
            tabName = string.Empty;
            if (viewport == null)
                return false;
            // Each supported type returns true while display and tabName stay Unknown and empty;
            // any other type returns false.
            switch (viewport.Type)
            {
                case ViewportType.CAM2D:
                case ViewportType.EyeshotCam2D:
                case ViewportType.Mesh3D:
                case ViewportType.Solid3D:
                case ViewportType.GdiEMF:
                    return true;
            }
            return false;

        }

        protected internal override bool SelectViewport(IGraphicViewport viewport)
        {
            bool ret = default;
            // Only 3D viewports are handled here; 2D and image viewports return false.
            if (viewport == null || viewport.DisplayType != DisplayType.Display3D)
                return ret;
            foreach (IGraphicViewport vw in GetViewportsByDisplayType(DisplayType.Display3D))
            {
                if (vw.Name != viewport.Name)
                    continue;
                List<GraphicTab> tabs = GetTabByDisplayType(viewport.DisplayType);
                // Skipped when there is not exactly one 3D tab or the viewport is already that
                // tab's current one.
                if (tabs == null || tabs.Count != 1 || tabs[0].GetCurrentViewport().Name == viewport.Name)
                    continue;
                ret = true;
                // Selecting a mesh viewport sets the flag to true, so the next 3D default is
                // Mesh3D while meshes are in use; selecting a solid viewport clears it.
                Options.PreviewOptions.PartPreviewSetMesh3DAsDefault = viewport.DataType == DataType.Mesh;
                return ret;
            }
            return false;
        }
    }
}
