/*
 * Shows a part in a 3D preview viewport. Each time graphics are set, it picks a profile solid from
 * the part and passes the graphics to a work unit, which runs synchronously or asynchronously
 * depending on the options. When the work unit reports back, its results are read: hole legends
 * are copied and the partial-view button is shown or hidden. UpdateViewport must start the modeler
 * before any work begins, and the completed, failed and cancelled callbacks then read the results
 * or end the modeler. Errors are stored in the exception field instead of being thrown.
 */
using ElnoRa.Graphics.Properties;
using ElnoRa.Graphics.Viewports;
using ElnoRa.Graphics.WorkUnits;
using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;

using devDept.Eyeshot.Control;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using ObjectType = Jalvavel.Graphics.ObjectType;
using GraphicsData = Jalvavel.Graphics.GraphicsData.GraphicsData;

#nullable enable
namespace ElnoRa.Graphics.Preview.PartPreview;

[DesignTimeVisible(false)]
public class PartPreviewViewportSolid3D : ViewportSolid3D
{
/// <summary>
/// Casts the base work unit field; BuildWorkUnit always assigns this type, so the cast holds once
/// the work unit is built.
/// </summary>
public PartPreviewWorkUnitSolid3D WorkUnit => (PartPreviewWorkUnitSolid3D)this.workUnit;

public PartPreviewViewportSolid3D(GraphicManager manager, string name = "")
    : base(manager, name)
    {
    }

protected override void SetTimer()
{
base.SetTimer();
// The timer is switched on, with a waiting time of 100, only when the viewport runs
// asynchronously.
if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
{
timer.WaitingTime = 100.0;
useTimer = true;
}
}

protected override void SetLayersSettings()
{
base.SetLayersSettings();

if (!Layers.Contains("MaterialPlace"))
{
Layers.Add("MaterialPlace", Color.Gray);
}

if (Variables.IsModeDebugTech)
{
if (!Layers.Contains(LayerRotation.Str))
{
Layers.Add(LayerRotation.Str, Color.LightGreen);
}
}

// MaterialEdges is removed only when it is the first layer and at least one other layer exists, so
// the collection is never left empty.
if (Layers.Count > 1) { 
if (Layers.Contains("MaterialEdges")) {
if (Layers.IndexOf(Layers["MaterialEdges"]) == 0)
{
Layers.RemoveAt(0);
}
}
}

}

protected override List<ToolBarButton> GetToolbarButtons(int vptIndex)
{
List<ToolBarButton> buttons = base.GetToolbarButtons(vptIndex);

if (buttons != null)
{
// The warning toggle is inserted at index 0 so it comes first; if the base returns null, no button
// is added.
var warningButton = new ToolBarButton(Resources.Warning_32.ToBitmap(), "warning", Traduction.TradWord("Reconnaissance Anormale"),
ToolBarButton.styleType.ToggleButton, false, true);
buttons.Insert(0, warningButton);
}

return buttons;
}

protected internal override void WriteDump()
{
if (Variables.IsModeDebugTech)
{
GraphicWriter writer = new("viewport");
writer.SaveViewport(this);
}
}

// PUBLIC METHODS

public override void SetGraphics(GraphicsObject graphics, bool update = true)
{
this.graphics = graphics;
if (update)
{
  // With partial view enabled, a plain graphics change asks for a partial update instead of a full
  // one.
  if (manager.Options.PreviewOptions
          .PartPreviewUsePartialView)
  {
      UpdateViewport(
          force: false, fullUpdate: false);
  }
  else
  {
      UpdateViewport(
          force: false, fullUpdate: true);
  }
}
}

/// <summary>
/// Update the graphic viewport
/// </summary>
/// <param name="force"></param>
public override void UpdateViewport(bool force = false, bool fullUpdate = true)
{
try
{
    // A run already in progress is aborted, and the new run is forced.
    if (IsModeling)
    {
        AbortModeler();
        force = true;
    }

    StartModeler();

    PartGraphics? part = null;
    GraphicsData? mainProfileSolid = null;

    if (graphics != null)
    {
        if (graphics.Type == ObjectType.Part)
        {
            PartObject partObject = (PartObject)graphics;

            if (partObject.Entities != null)
            {
                if (partObject.Part != null)
                {
                    part = partObject.Part;

                    // The real profile solid is used in Both mode, or in Real mode with real
                    // profile solids shown, and it falls back to the fast solid when missing. Any
                    // other mode uses the fast solid.
                    if (manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode ==
                        SolidsMode.Both || (manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode ==
                        SolidsMode.Real &&
                        manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids)
                        )
                    {
                        mainProfileSolid = part.RealPartProfileSolid;
                        if (mainProfileSolid ==
                            null)
                        {
                            mainProfileSolid =
                                part.FastPartProfileSolid;
                        }
                    }
                    else
                    {
                        mainProfileSolid =
                            part.FastPartProfileSolid;
                    }

                    // With complex part management, the B-rep is the last fallback when neither
                    // solid exists.
                    if (Param.ComplexPartManagement)
                    {
                        if (mainProfileSolid == null)
                        {
                            mainProfileSolid =
                                part.PartProfileBrep;
                        }
                    }
                }
            }
        }
    }

    // If an abort came in during setup, the modeler is reset and no work starts.
    if (isAborting)
    {
        ResetModeler();
        return;
    }
    else
    {
        if (mainProfileSolid != null && workUnit != null)
        {
                RunModeler();

// In partial mode a full view is requested only for a full, unforced update. A call that aborted a
// previous run becomes forced, so it gets a partial view.
if (manager.Options.PreviewOptions.
PartPreviewUsePartialView)
{
WorkUnit.GetFullView =
fullUpdate && !force;
}
else
{
WorkUnit.GetFullView = true;
}

if (manager.Options
.ViewportOptions.OptionsEyeshot
.IsAsynchronous)
{
    
 // A false return from the work call ends the modeler here with Completed status.
 if (!workUnit.WorkAsync(this.graphics, force))
 {
     status = ModelerStatus.Completed;
     EndModeler();
 }
}
else
{
   
 if (!workUnit.WorkSync(this.graphics, force))
 {
     status = ModelerStatus.Completed;
     EndModeler();
 }
}
    
        }
    
else
{

    // If there is no solid or no work unit, the viewport is cleared and the modeler is ended at
    // once.
    ClearViewport(false);
    
    status = ModelerStatus.Completed;
    EndModeler();
}
    }

    // Error mapping: a part error type without details gives empty details, and a part Error
    // carries its own type and details. Non-part graphics give UnKnown. Null graphics, or a part
    // object missing entities or a part, give EmptyPart. A part without errors leaves the
    // exception unchanged.
    if (part != null)
    {
        if (part.ErrorType != EntityErrorType.None && part.Error == null)
        {
            exception = new GraphicException(part.ErrorType, string.Empty);
        }
        else if (part.Error != null)
        {
            exception = new GraphicException(part.Error.ErrorType, part.Error.Details);
        }
    }
    else if (graphics != null &&
        graphics.Type != ObjectType.Part)
    {
        exception = new GraphicException(EntityErrorType.UnKnown, string.Empty);
    }
    else if (part == null)
    {
        exception = new GraphicException(EntityErrorType.EmptyPart, string.Empty);
    }

}
catch (Exception ex)
{
// Any failure clears the viewport and completes the modeler, so it is never left running.
exception = new GraphicException(EntityErrorType.EngineError, ex, string.Empty);
ClearViewport(false);

status = ModelerStatus.Completed;
EndModeler();
}
}



protected override void WorkUnitCompleted()
{

// Results are read before the base completion handling runs.
ReadWorkUnit();

base.WorkUnitCompleted();
}

protected override void WorkUnitFailed()
{
// Failures while reading the work unit's exception are ignored, so the base failure handling
// always runs.
try
{
    if (WorkUnit != null)
    {
        if (WorkUnit.Exception != null)
        {
            exception = WorkUnit.Exception;
        }
    }
}
catch
{ }

base.WorkUnitFailed();
}


protected override void WorkUnitCancelled()
{
// A cancellation that did not come from an abort is recorded as ProgramNotInitialized and its
// results are still read. During an abort, only the modeler is ended.
if (!isAborting)
{
exception = new GraphicException(EntityErrorType.ProgramNotInitialized, string.Empty);

ReadWorkUnit();

base.WorkUnitCancelled();
}
else
{
EndModeler();
}

}

protected override void BuildWorkUnit()
{
workUnit = new PartPreviewWorkUnitSolid3D(this);
}

protected override void ReadWorkUnit()
{
try
{
    if (WorkUnit != null)
    {
        // Hole legends are read only in Full or PartialLastStep mode. The items are replaced only
        // when the list is non-empty; otherwise the previous legend stays.
        if (WorkUnit.Mode == ModelingMode.Full ||
            WorkUnit.Mode == ModelingMode.PartialLastStep)
        {
            if (WorkUnit.HoleLegends != null)
            {
if (WorkUnit.HoleLegends.Count > 0)
{
legend.Items =
new List<GraphicLegendItem>();

foreach (var item in WorkUnit.HoleLegends)
{
legend.Items.Add(item);
}
}

            }
        }

            // The abort check follows the legend copy, so legends may be updated even on an
            // aborted run.
            if (isAborting)
            {
                ResetModeler();
                return;
            }

                OnModelerCompleted();

                RefreshViewport(true);

                // The PartialView button is matched by name and its visibility follows the work
                // unit's PartialView flag.
                if (manager.Options.PreviewOptions.
PartPreviewUsePartialView)
                {
                    if (ActiveViewport != null)
                    {
                        foreach (ToolBarButton button in ActiveViewport
                        .ToolBar.Buttons)
                        {
                            if (button.Name
                            == "PartialView")
                            {
                                button.Visible = WorkUnit.PartialView;

                            }
                        }
                    }
                }
    }

}
catch (Exception ex)
{
// Errors are stored rather than rethrown, so the callback caller continues.
exception = new GraphicException(EntityErrorType.EngineError, ex, string.Empty);
}
}
}
