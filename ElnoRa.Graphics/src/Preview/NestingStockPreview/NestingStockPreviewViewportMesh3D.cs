/*
 * Builds the 3D mesh preview of a nesting stock through an asynchronous work unit. UpdateViewport
 * restarts the modeler and reads the mesh of the stock profile item from the bound graphics
 * object. It then either clears the view or hands the graphics to the work unit that BuildWorkUnit
 * created. When the work unit completes or is cancelled, ReadWorkUnit adds its profile entity,
 * signals completion and refreshes the view. Errors go into the shared exception field instead of
 * being thrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using devDept.Eyeshot.Entities;

using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using ElnoRa.Graphics.WorkUnits;

namespace ElnoRa.Graphics.Preview.NestingStockPreview
{
  [DesignTimeVisible(false)]
  public sealed class NestingStockPreviewViewportMesh3D : Viewports.ViewportMesh3D
  {
    public NestingStockPreviewWorkUnitMesh3D WorkUnit
    {
      // The cast holds because BuildWorkUnit assigns this type to workUnit.
      get { return (NestingStockPreviewWorkUnitMesh3D)workUnit; }
    }

    public NestingStockPreviewViewportMesh3D(GraphicManager manager, string name = "")
      : base(manager, name)
    {
    }

    protected override void SetTimer()
    {
      base.SetTimer();
      // The timer is switched on, with a waiting time of 100, only in asynchronous Eyeshot mode.
      if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
      {
        timer.WaitingTime = 100D;
        useTimer = true;
      }
    }

    protected override void SetLayersSettings()
    {
      base.SetLayersSettings();
      // The named layer is added in gray only when it is missing; afterwards the layer at index 0
      // is removed.
      if (!Layers.Contains(global::eu.bst(31866)))
        Layers.Add(global::eu.bst(31866), Color.Gray);
      Layers.RemoveAt(0);
    }

    public override void UpdateViewport(bool force = false, bool fullUpdate = true)
    {
      StockProfileItemGraphics stockGraphics = null;
      MeshData meshData = null;

      try
      {
        // A build that is still running is aborted first, so only one build is in progress at a
        // time.
        if (IsModeling)
          AbortModeler();

        StartModeler();

        if (graphics != null && graphics.Type == Jalvavel.Graphics.ObjectType.NestingStock)
        {
          NestingStockObject orderGraphics = (NestingStockObject)graphics;
          if (orderGraphics.Entities != null && orderGraphics.StockProfileItem != null)
          {
            stockGraphics = orderGraphics.StockProfileItem;
            meshData = stockGraphics.Mesh;
          }
        }

        // If an abort was requested while the input was read, the modeler is reset here and the
        // view is left untouched.
        if (isAborting)
        {
          ResetModeler();
          return;
        }

        if (meshData == null || workUnit == null)
        {        
          ClearViewport(false);
          status = ModelerStatus.Completed;
          EndModeler();
        }
        else
        {
          RunModeler();
          // A full view is requested only when fullUpdate is true and force is false; for example,
          // fullUpdate=true with force=true gives false.
          WorkUnit.GetFullView = fullUpdate && !force;
          // A false return means no asynchronous work was started, so the modeler is closed here
          // instead of in the completion callbacks.
          if (!workUnit.WorkAsync(graphics, force))
          {
            status = ModelerStatus.Completed;
            EndModeler();
          }
        }

        // Errors are checked in this order: the stock item's own error first, then a graphics
        // object of the wrong type, then a missing stock item.
        if (stockGraphics != null && stockGraphics.ErrorType != EntityErrorType.None)
          exception = new Jalvavel.Graphics.GraphicException(stockGraphics.ErrorType);
        else if (graphics != null && graphics.Type != Jalvavel.Graphics.ObjectType.NestingStock)
          exception = new Jalvavel.Graphics.GraphicException(EntityErrorType.InvalidData);
        else if (stockGraphics == null)
          exception = new Jalvavel.Graphics.GraphicException(EntityErrorType.NotDefined);
      }
      catch (Exception ex)
      {
        exception = new Jalvavel.Graphics.GraphicException(EntityErrorType.UnableWorkEntity, ex);
        ClearViewport(false);
        status = ModelerStatus.Completed;
        EndModeler();
      }      
    }

    protected override void WorkUnitCompleted()
    {
      ReadWorkUnit();
      base.WorkUnitCompleted();
    }

    protected override void WorkUnitFailed()
    {
      try
      {
        // Any exception raised while reading the work unit's error is swallowed, so the base
        // failure handling still runs.
        if (WorkUnit != null && WorkUnit.Exception != null)
          exception = WorkUnit.Exception;
      }
      catch { }
      base.WorkUnitFailed();
    }

    protected override void WorkUnitCancelled()
    {
      ReadWorkUnit();
      exception = new Jalvavel.Graphics.GraphicException(EntityErrorType.ModelingCancelled);
      base.WorkUnitCancelled();
    }

    protected override void BuildWorkUnit()
    {
      workUnit = new NestingStockPreviewWorkUnitMesh3D(this);
    }

    protected override void ReadWorkUnit()
    {
      try
      {
        if (WorkUnit != null)
        {
          if (WorkUnit.ProfileItem != null)
            Entities.Add(WorkUnit.ProfileItem, global::eu.bst(31841));

          if (isAborting)
          {
            ResetModeler();
            return;
          }

          OnModelerCompleted();

          RefreshViewport(true);
        }
      }
      catch (Exception ex)
      {
        exception = new Jalvavel.Graphics.GraphicException(EntityErrorType.UnableWorkEntity, ex);
      }
    }
  }
}
