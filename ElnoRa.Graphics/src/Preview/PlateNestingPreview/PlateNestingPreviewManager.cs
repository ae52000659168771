/*
 * Registers a preview manager for plate nesting objects, and its only viewport is the GDI EMF
 * image viewport. CreateViewport builds it only when the image option and the image tab are both
 * enabled. GetDefaultViewport maps the image tab to that viewport type, and GetDefaultTab accepts
 * only GdiEMF viewports.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using devDept.Eyeshot;

using Jalvavel.Graphics;

namespace ElnoRa.Graphics.Preview.PlateNestingPreview
{
  /// <summary>
  /// Visualizer di un elemento di nesting di una lamiera
  /// </summary>
  public sealed class PlateNestingPreviewManager : PreviewManager
  {
    public PlateNestingPreviewManager(GraphicControl control)
      : base(control)
    {
      managerType = ManagerType.PlateNestingPreview;
      objectType = ObjectType.PlateNesting;
      // GdiEMF is the only supported type, so CreateViewport returns null for any other request.
      supportedViewports.Add(ViewportType.GdiEMF);
    }

    protected internal override IGraphicViewport CreateViewport(ViewportType type, DataType dataType = DataType.Unknown, string name = "")
    {
      IGraphicViewport viewport = null;
      if (supportedViewports != null && supportedViewports.Contains(type) && control != null && control.Options != null)
      {
        switch (type)
        {
          case ViewportType.GdiEMF:
            if (Options.ViewportOptions.OptionsImage.Enabled && Options.ControlOptions.TabOptions.TabImageEnabled)
              viewport = new PlateNestingPreviewViewportGdiEMF(this, name);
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
      // display and tabName are left as Unknown and empty; only the bool reports whether the
      // viewport is the image one.
      if (viewport != null && viewport.Type == ViewportType.GdiEMF)
            return true;
      return false;
    }
  }
}
