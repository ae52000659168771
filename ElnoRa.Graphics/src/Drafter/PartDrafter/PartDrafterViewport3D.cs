/*
 * Shows a 3D preview of a part's solid in a viewport by running a preview work unit, either
 * asynchronously or synchronously depending on the viewport options. SetGraphics stores the object
 * and normally triggers UpdateViewport, which restarts the modeler, takes the fast profile solid
 * from the part, starts the work unit and records a GraphicException for any part error. The
 * completed, failed and cancelled callbacks copy the work unit's hole legends or exception into
 * the viewport before deferring to the base class. The isAborting flag is checked before running
 * and after reading results, so an abort resets the modeler instead of refreshing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using devDept.Eyeshot;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;

namespace ElnoRa.Graphics.Drafter.PartDrafter
{
    [DesignTimeVisible(false)]
    public class PartDrafterViewport3D : ViewportDrafter3D
    {
        /// <summary>
        /// The cast yields null while workUnit is null, and matches the type created in
        /// BuildWorkUnit.
        /// </summary>
        public WorkUnits.PartPreviewWorkUnitSolid3D WorkUnit => (WorkUnits.PartPreviewWorkUnitSolid3D) workUnit;
	    /// <summary>
        /// La vue 3D Initialisation
        /// </summary>
        public PartDrafterViewport3D(GraphicManager manager, string name = "")
            :base(manager, name)
        {
        }
        protected override void SetLayersSettings()
        {
            base.SetLayersSettings();

            // Layers are added only when missing, so repeated calls create no duplicates.
            if (!Layers.Contains(eu.bst(29012)))
                Layers.Add(eu.bst(29012), Color.Gray);
            // This extra layer exists only in technical debug mode.
            if (Variables.IsModeDebugTech)
                if (!Layers.Contains(eu.bst(29020)))
                    Layers.Add(eu.bst(29020), Color.LightGreen);
            #region 版本のレイヤー删除

            // The named layer is removed only when it sits at index 0 and is not the sole layer;
            // at any other position it stays.
            if (Layers.Count > 1)
                if (Layers.Contains(eu.bst(29002)))
                    if (Layers.IndexOf(Layers[eu.bst(29002)]) == 0)
                        Layers.RemoveAt(0);

            #endregion //版本のレイヤー删除
        }
        public override void SetGraphics(GraphicsObject graphics, bool update = true)
        {
            this.graphics = graphics;
            // Passing false lets a caller set the object without rebuilding the view yet.
            if (update)
                UpdateViewport(false, true);
        }
        public override void UpdateViewport(bool force = false, bool fullUpdate = true)
        {
            PartGraphics partGraphics = null;
            SolidData solid = null;
            try
            {
                // A run still in progress is aborted and the new run is forced.
                if (IsModeling)
                {
	                force = true;
                    AbortModeler();
                }
                StartModeler();

                #region 図形

                // The solid stays null unless graphics is a PartObject with both Entities and Part
                // set.
                if (graphics != null)
                    if (graphics.Type == ObjectType.Part)
                    {
                        PartObject pt = (PartObject) graphics;
                        if (pt.Entities != null)
                            if (pt.Part != null)
                            {
                                partGraphics = pt.Part;
                                solid = partGraphics.FastPartProfileSolid;
                            }
                    }
                #endregion //図形

                if (isAborting)
                {
                    ResetModeler();
                    return;
                }

                // Without a solid or a work unit there is nothing to model, so the else branch
                // clears the view.
                if (solid != null && workUnit != null)
                {
                    RunModeler();
                    WorkUnit.GetFullView = true;

                    if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
                    {
                        // A false return is treated as nothing to wait for, so the modeler is
                        // closed here; otherwise the work unit's callbacks finish it.
                        if (!workUnit.WorkAsync(graphics, force))
                        {
                            status = ModelerStatus.Completed;
                            EndModeler();
                        }
                    }
                    else
                    {
                        if (!workUnit.WorkSync(graphics, force))
                        {
                            status = ModelerStatus.Completed;
                            EndModeler();
                        }
                    }
                }
                else
                {
                    ClearViewport(false);
                    status = ModelerStatus.Completed;
                    EndModeler();
                }

                // Checked in order: error type without details, explicit error, non-part object
                // (UNKNOWN), no part (UNEXPECTED). For example, null graphics gives UNEXPECTED. If
                // none matches, the previous exception value is kept.
                if (partGraphics != null && partGraphics.ErrorType != EntityErrorType.None && partGraphics.Error == null)
                    exception = new GraphicException(partGraphics.ErrorType, "");
                else if (partGraphics != null && partGraphics.Error != null)
                    exception = new GraphicException(partGraphics.Error.ErrorType, partGraphics.Error.Details);
                else if (graphics != null && graphics.Type != ObjectType.Part)
                    exception = new GraphicException(EntityErrorType.UNKNOWN, "");
                else if (partGraphics == null)
                    exception = new GraphicException(EntityErrorType.UNEXPECTED, "");
            }
            catch
            {
                // Any failure is swallowed and the viewport ends empty and completed.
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
		    try
		    {
			    if (WorkUnit != null)
				    if (WorkUnit.Exception != null)
					    exception = WorkUnit.Exception;
		    }
		    catch
		    {
		    }
		    base.WorkUnitFailed();
	    }
	    protected override void WorkUnitCancelled()
	    {
		    // A cancellation during an abort only ends the modeler; any other cancellation records
		    // ModelingCancelled and still reads partial results.
		    if (!isAborting)
		    {
			    exception = new GraphicException(EntityErrorType.ModelingCancelled, "");
			    ReadWorkUnit();
			    base.WorkUnitCancelled();
		    }
		    else
			    EndModeler();
	    }
        protected override void BuildWorkUnit()
        {
            workUnit = new WorkUnits.PartPreviewWorkUnitSolid3D(this);
        }
        protected override void ReadWorkUnit()
        {
            try
            {
                if (WorkUnit != null)
                {
                    if (WorkUnit.HoleLegends != null)
                    {
                        // An empty legend list leaves the existing legend items untouched.
                        if (WorkUnit.HoleLegends.Count > 0)
                        {
                            legend.Items = new System.Collections.Generic.List<GraphicLegendItem>();
                            foreach (GraphicLegendItem item in WorkUnit.HoleLegends)
                            {
                                legend.Items.Add(item);
                            }
                        }
                    }
                    // Legends are read even when aborting, but the view is not refreshed.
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
                // Errors while reading results are kept as an IMPORT exception rather than thrown.
                exception = new GraphicException(EntityErrorType.IMPORT, ex, "");
            }
        }
    }
}
