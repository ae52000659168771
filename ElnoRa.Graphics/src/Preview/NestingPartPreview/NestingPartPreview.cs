/*
 * Shows a nesting part in two kinds of preview viewport. The 3D solid viewport picks a profile
 * solid from the part according to the modeling options and hands it to a work unit, which runs
 * synchronously or asynchronously. When that work completes or is cancelled, the viewport reads
 * back the hole legends and the partial-view state. The GDI EMF viewport instead displays the
 * part's EMF file. Both call StartModeler, check isAborting, then either RunModeler or
 * ClearViewport, and end with EndModeler. The 3D viewport records problems in the inherited
 * exception field instead of letting them escape.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using devDept.Eyeshot.Control;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Properties;
using ElnoRa.Graphics.Viewports;
using ElnoRa.Graphics.WorkUnits;
using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI;
using Jalvavel.Fnc;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Traduction = ValvoNia.Base.Traduction;
using ObjectType = Jalvavel.Graphics.ObjectType;
using Variables = ValvoNia.Base.Variables;
using GraphicsData = Jalvavel.Graphics.GraphicsData.GraphicsData;

namespace ElnoRa.Graphics.Preview.NestingPartPreview
{
    [DesignTimeVisible(false)]
    public class NestingPartPreviewViewportSolid3D : ViewportSolid3D
    {
        /// <summary>
        /// Casts the inherited workUnit, which BuildWorkUnit fills with a
        /// NestingPartPreviewWorkUnitSolid3D. It yields null while workUnit is null.
        /// </summary>
        public new NestingPartPreviewWorkUnitSolid3D WorkUnit => (NestingPartPreviewWorkUnitSolid3D)workUnit;

        public NestingPartPreviewViewportSolid3D(GraphicManager manager, string name = "") : base(manager, name) { }

        protected override void SetTimer()
        {
            base.SetTimer();

            // In synchronous mode the viewport relies on its own timer, set to a waiting time of
            // 100.
            if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous == false)
            {
                timer.WaitingTime = 100;
                useTimer = true;
            }
        }

        protected override void SetLayersSettings()
        {
            base.SetLayersSettings();

            // Layers are added only when missing, so calling this again does not duplicate them.
            // The loading layer exists only in technical debug mode.
            if (Layers.Contains(Langues.NPP_Preview) == false)
                Layers.Add(Langues.NPP_Preview, Color.Gray);

            if (Variables.IsModeDebugTech == true)
                if (Layers.Contains(Langues.NPP_Loading) == false)
                    Layers.Add(Langues.NPP_Loading, Color.LightGreen);

            // The solid layer is removed only when it sits at index 0 and at least one other layer
            // remains, so this step never empties the list.
            if (Layers.Count > 1)
                if (Layers.Contains(Langues.NPP_Solid) == true)
                    if (Layers.IndexOf(Layers[Langues.NPP_Solid]) == 0)
                        Layers.RemoveAt(0);
        }

        protected override List<ToolBarButton> GetToolbarButtons(int vptIndex)
        {
            List<ToolBarButton> toolbarButtons = base.GetToolbarButtons(vptIndex);

            // A null list from the base passes through unchanged. Otherwise the warning toggle
            // button becomes the first button.
            if (toolbarButtons != null)
            {
                ToolBarButton buttonWarning = new ToolBarButton(Resources.Warning_32.ToBitmap(), "WARNING", Traduction.TradWord(Langues.NPP_Result_no_Part), ToolBarButton.styleType.ToggleButton, false, true);
                toolbarButtons.Insert(0, buttonWarning);
            }

            return toolbarButtons;
        }

        protected internal override void WriteDump()
        {
            if (Variables.IsModeDebugTech)
            {
                GraphicWriter graphicWriter = new GraphicWriter("NestingPartPreview");

                graphicWriter.SaveViewport(this);
            }
        }

        public override void SetGraphics(GraphicsObject graphics, bool update = true)
        {
            this.graphics = graphics;

            // With the partial-view option on, a SetGraphics update asks for a non-full update.
            // force stays false in both branches.
            if (update == true)
            {
                if (manager.Options.PreviewOptions.PartPreviewUsePartialView == true)
                    UpdateViewport(fullUpdate: false);
                else
                    UpdateViewport(fullUpdate: true);
            }
        }

        public override void UpdateViewport(bool force = false, bool fullUpdate = true)
        {
            NestingPartGraphics part = null;
            GraphicsData solid = null;

            try
            {
                // A running model is aborted before restarting, and force is raised so the restart
                // reaches the work unit as forced, which also turns off the full view below.
                if (IsModeling == true)
                {
                    AbortModeler();
                    force = true;
                }

                StartModeler();

                if (graphics != null)
                    if (graphics.Type == ObjectType.NestingPart)
                    {
                        NestingPartObject nestingPartObject = (NestingPartObject)graphics;
                        if (nestingPartObject.Entities != null)
                        {
                            if (nestingPartObject.Part != null)
                            {
                                part = nestingPartObject.Part;

                                // Real mode, or Dotnet mode with ShowRealProfileSolids, prefers
                                // the real solid and falls back to the fast one. Every other mode
                                // uses the fast solid. For example, Dotnet mode without real
                                // profiles ignores RealPartProfileSolid entirely.
                                if (manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real
                                    || (manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Dotnet
                                    && manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids == true))
                                {
                                    solid = part.RealPartProfileSolid;
                                    if (solid == null)
                                    {
                                        solid = part.FastPartProfileSolid;
                                    }
                                }
                                else
                                {
                                    solid = part.FastPartProfileSolid;
                                }

                                // The B-rep is a last resort, used only under complex part
                                // management and only when neither profile solid exists.
                                if (Param.ComplexPartManagement == true)
                                    if (solid == null)
                                    {
                                        solid = part.PartProfileBrep;
                                    }
                            }
                        }
                    }

                // The abort check comes after the solid is chosen, so an abort requested meanwhile
                // resets instead of starting new work.
                if (isAborting == true)
                {
                    ResetModeler();
                    return;
                }

                if (solid != null && workUnit != null)
                {
                    RunModeler();

                    // With partial view on, a full view is requested only for an unforced full
                    // update. SetGraphics passes fullUpdate false and gets false. A default call
                    // gets true. A restart after an abort has force true and gets false.
                    if (manager.Options.PreviewOptions.PartPreviewUsePartialView == true)
                        WorkUnit.GetFullView = fullUpdate == true && force == false;
                    else
                        WorkUnit.GetFullView = true;

                    if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous == false)
                    {
                        // A false return means no work was started, so the modeler is completed
                        // and ended here. Otherwise the WorkUnit callbacks finish it.
                        if (workUnit.WorkSync(graphics, force) == false)
                        {
                            status = ModelerStatus.Completed;
                            EndModeler();
                        }
                    }
                    else
                    {
                        if (workUnit.WorkAsync(graphics, force) == false)
                        {
                            status = ModelerStatus.Completed;
                            EndModeler();
                        }
                    }
                }
                else
                {
                    // With no solid or no work unit, the viewport is cleared and the modeler is
                    // marked completed.
                    ClearViewport(false);
                    status = ModelerStatus.Completed;
                    EndModeler();
                }

                // A detailed Error from the part wins over a bare ErrorType, which gets empty
                // details. A non-nesting object gives ObjectTypeUnexpected. Null graphics or a
                // missing part gives WrongParameter. A part with no error leaves exception as it
                // was.
                if (part != null)
                {
                    if (part.ErrorType != EntityErrorType.None && part.Error == null)
                    {
                        exception = new GraphicException(part.ErrorType, "");
                    }
                    else if (part.Error != null)
                    {
                        exception = new GraphicException(part.Error.ErrorType, part.Error.Details);
                    }
                }
                else if (graphics != null && graphics.Type != ObjectType.NestingPart)
                {
                    exception = new GraphicException(EntityErrorType.ObjectTypeUnexpected, "");
                }
                else if (part == null)
                {
                    exception = new GraphicException(EntityErrorType.WrongParameter, "");
                }
            }
            catch (Exception ex)
            {
                // Any failure is recorded rather than rethrown, and the modeler is still ended so
                // it does not stay in a running state.
                exception = new GraphicException(EntityErrorType.Exception, ex, "");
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
            // If reading the work unit's exception fails, the current exception is kept and the
            // base handler still runs.
            try
            {
                if (WorkUnit != null && WorkUnit.Exception != null)
                {
                    exception = WorkUnit.Exception;
                }
            }
            catch { }
            base.WorkUnitFailed();
        }

        protected override void WorkUnitCancelled()
        {
            // A cancellation not caused by this viewport's own abort is reported as
            // ModelingCancelled, and whatever the work unit produced is still read. An abort only
            // ends the modeler.
            if (isAborting == false)
            {
                exception = new GraphicException(EntityErrorType.ModelingCancelled, "");
                ReadWorkUnit();
                base.WorkUnitCancelled();
                return;
            }

            EndModeler();
        }

        protected override void BuildWorkUnit()
        {
            workUnit = new NestingPartPreviewWorkUnitSolid3D(this);
        }

        protected override void ReadWorkUnit()
        {
            try
            {
                if (WorkUnit == null)
                    return;

                // Legends are taken only from a full run or the last partial step. The list is
                // replaced only when there is at least one hole legend, so an empty result keeps
                // the previous items.
                if (WorkUnit.Mode == ModelingMode.Full || WorkUnit.Mode == ModelingMode.PartialLastStep)
                {
                    if (WorkUnit.HoleLegends != null && WorkUnit.HoleLegends.Count > 0)
                    {
                        legend.Items = new List<GraphicLegendItem>();
                        foreach (GraphicLegendItem holeLegend in WorkUnit.HoleLegends)
                        {
                            legend.Items.Add(holeLegend);
                        }
                    }

                    // An abort requested while legends were copied resets the modeler, skipping
                    // completion and refresh.
                    if (isAborting == true)
                    {
                        ResetModeler();
                        return;
                    }
                }

                OnModelerCompleted();
                RefreshViewport(true);

                // The LINKS button is shown only while the work unit reports a partial view, and
                // only when the partial-view option is on.
                if (manager.Options.PreviewOptions.PartPreviewUsePartialView == true)
                    if (ActiveViewport != null)
                    {
                        foreach (ToolBarButton buttonLink in ActiveViewport.ToolBar.Buttons)
                        {
                            if (buttonLink.Name == "LINKS")
                            {
                                buttonLink.Visible = WorkUnit.PartialView;
                            }
                        }
                    }
            }
            catch (Exception ex)
            {
                exception = new GraphicException(EntityErrorType.Exception, ex, "");
            }
        }
    }

    [DesignTimeVisible(false)]
    public sealed class NestingPartPreviewViewportGdiEMF : ViewportGdiEMF
    {
        public NestingPartPreviewViewportGdiEMF(GraphicManager manager, string name = "") : base(manager, name) { }

        /// <summary>
        /// Same start, abort and clear sequence as the 3D viewport, but the part's EMF file is
        /// shown directly with no work unit, and errors are not recorded.
        /// </summary>
        public override void UpdateViewport(bool force = false, bool fullUpdate = true)
        {
            FileData file = null;

            try
            {
                // Unlike the 3D viewport, aborting a running model here does not force anything.
                if (IsModeling == true)
                {
                    AbortModeler();
                }

                StartModeler();

                if (graphics != null)
                {
                    if (graphics.Type == ObjectType.NestingPart)
                    {
                        NestingPartObject nestingPartObject = (NestingPartObject)graphics;
                        if (nestingPartObject.Entities != null)
                        {
                            if (nestingPartObject.Part != null)
                            {
                                file = nestingPartObject.Part.EMF;
                            }
                        }
                    }
                }

                // Returning here still runs the finally block, so the viewport is refreshed and
                // the modeler ended even after a reset.
                if (isAborting == true)
                {
                    ResetModeler();
                    return;
                }

                // A missing file clears the viewport, whether the object is of another type, has
                // no entities or has no part.
                if (file != null)
                {
                    RunModeler();
                    this.file = file;
                }
                else
                {
                    ClearViewport(false);
                }
            }
            catch
            {
                ClearViewport(false);
            }
            finally
            {
                // This runs on every path, including the early return and the catch.
                RefreshViewport(false);
                EndModeler();
            }
        }
    }
}
