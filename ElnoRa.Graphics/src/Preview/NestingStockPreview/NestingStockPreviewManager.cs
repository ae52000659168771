/*
 * Registers a preview manager for nesting stock objects, and the only viewport it supports is
 * Mesh3D. CreateViewport builds the Mesh3D viewport only when the Eyeshot 3D option and the 3D tab
 * are both enabled. GetDefaultViewport maps the 3D tab to that viewport type, and GetDefaultTab
 * accepts only Mesh3D viewports.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using devDept.Eyeshot;

using Jalvavel.Graphics;

namespace ElnoRa.Graphics.Preview.NestingStockPreview
{
  /// <summary>
  /// Manager di una vista 3D di un elemento di nesting
  /// </summary>
  public sealed class NestingStockPreviewManager : PreviewManager
  {
    public NestingStockPreviewManager(GraphicControl control)
      : base(control)
    {
      managerType = ManagerType.NestingStockPreview;
      objectType = ObjectType.NestingStock;
      // Mesh3D is the only type in the list, so CreateViewport returns null for any other viewport
      // type.
      supportedViewports.Add(ViewportType.Mesh3D);
    }

    protected internal override IGraphicViewport CreateViewport(ViewportType type, DataType dataType = DataType.Unknown, string name = "")
    {
      IGraphicViewport viewport = null;
      if (supportedViewports != null && supportedViewports.Contains(type) && control != null && control.Options != null)
      {
        switch (type)
        {
          case ViewportType.Mesh3D:
            // Both switches must be on; if either is off, a Mesh3D request still yields null.
            if (Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled && Options.ControlOptions.TabOptions.Tab3DEnabled)
              viewport = new NestingStockPreviewViewportMesh3D(this, name);
            break;
          default:
            viewport = null;
            break;
        }
      }
      return viewport;
    }

    protected internal override ViewportType GetDefaultViewport(GraphicTab tab)
    {
      switch (tab.Type)
      {
        case TabType.Tab3D:
          return ViewportType.Mesh3D;
        default:
          return ViewportType.Unknown;
      }
    }

    protected internal override bool GetDefaultTab(IGraphicViewport viewport, out DisplayType display, out string tabName)
    {
      display = DisplayType.Unknown;
      tabName = string.Empty;
      // display and tabName keep their Unknown and empty values even when this returns true, so
      // the bool alone says whether the viewport is Mesh3D.
      if (viewport != null && viewport.Type == ViewportType.Mesh3D)
            return true;
      return false;
    }
  }
}
