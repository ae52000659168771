/*
 * Shows a plate nesting as an EMF image. It takes the EMF file data from the bound plate nesting
 * object and assigns it to the viewport's file field; no work unit is used.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using devDept.Eyeshot;
using devDept.Graphics;

using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;

namespace ElnoRa.Graphics.Preview.PlateNestingPreview
{
  [System.ComponentModel.DesignTimeVisible(false)]
  public sealed class PlateNestingPreviewViewportGdiEMF : Viewports.ViewportGdiEMF
  {
    public PlateNestingPreviewViewportGdiEMF(GraphicManager manager, string name = "")
      : base(manager, name)
    {
    }

    public override void UpdateViewport(bool force = false, bool fullUpdate = true)
    {
      FileData fileData = null;

      try
      {
        if (IsModeling)
          AbortModeler();

        StartModeler();

        // The type check guards each cast that follows; if any link in the chain is missing,
        // fileData stays null and the view is cleared.
        if (graphics != null && graphics.Type == Jalvavel.Graphics.ObjectType.PlateNesting
          && ((PlateNestingObject)graphics).Entities != null
          && ((PlateNestingObject)graphics).PlateNesting != null)
          fileData = ((PlateNestingObject)graphics).PlateNesting.EMF;

        if (isAborting)
        {
          ResetModeler();
          return;
        }

        if (fileData == null)
        {
          ClearViewport(false);
          return;
        }

        RunModeler();

        @file = fileData;
      }
      catch
      {
        ClearViewport(false);
      }
      finally
      {
        // This block runs on every path, including the early returns for an abort or missing data,
        // so the view is refreshed and the modeler closed each time.
        RefreshViewport(false);
        EndModeler();
      }
    }
  }
}
