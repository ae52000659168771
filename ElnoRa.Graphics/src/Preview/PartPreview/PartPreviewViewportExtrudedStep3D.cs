/*
 * Shows a 3D preview of an extruded part solid. UpdateViewport looks for an input solid on the
 * part, then hands the whole graphics object to the work unit, asynchronously or synchronously
 * depending on the Eyeshot option. When the work unit completes, ReadWorkUnit copies its hole
 * legends into the viewport legend and raises completion. Failure and cancellation record an
 * exception instead. After each update, the part's error state is turned into a GraphicException.
 */
using System.ComponentModel;
using ElnoRa.Graphics.WorkUnits;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using ValvoNia.Base;
using ElnoRa.Graphics.Viewports;
using System;
using System.Drawing;

namespace ElnoRa.Graphics.Preview.PartPreview
{
    [DesignTimeVisible(false)]
    public sealed class PartPreviewViewportExtrudedStep3D : ViewportSolid3D
    {
        #region Properties
        public new PartPreviewWorkUnitExtrudedStep3D WorkUnit
        {
            get { return (PartPreviewWorkUnitExtrudedStep3D)workUnit; }
        }
        #endregion

        #region Constructors
        public PartPreviewViewportExtrudedStep3D(GraphicManager manager, string name = "") :
            base(manager, name)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only synchronous mode changes the timer, giving it a waiting time of 100 and enabling
        /// it; asynchronous mode keeps the base settings.
        /// </summary>
        protected override void SetTimer()
        {
            base.SetTimer();

            if (!manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
            {
                timer.WaitingTime = 100;
                useTimer = true;
            }
        }
        /// <summary>
        /// Layers are added only when missing, so repeated calls create no duplicates. The Default
        /// layer is removed only when it sits at index 0 and another layer exists, so the viewport
        /// never ends up with no layers.
        /// </summary>
        protected override void SetLayersSettings()
        {
            base.SetLayersSettings();

            //Creates layer "edges" if necessary
            if (!Layers.Contains(GraphicMode.LayerNames.Edge))
                Layers.Add(GraphicMode.LayerNames.Edge, Color.Gray);

            //Creates layer "faces" if necessary
            if (Variables.IsModeDebugTech)
            {
                if (!Layers.Contains(GraphicMode.LayerNames.Face))
                    Layers.Add(GraphicMode.LayerNames.Face, Color.LightGreen);
            }

            //Removes first layer = Layer 1 = if not necessary
            if (Layers.Count > 1)
                if (Layers.Contains(GraphicMode.LayerNames.Default))
                    if (Layers.IndexOf(Layers[GraphicMode.LayerNames.Default]) == 0)
                        Layers.RemoveAt(0);
        }
        /// <summary>
        /// Outside debug tech mode this writes nothing.
        /// </summary>
        protected internal override void WriteDump()
        {
            if (Variables.IsModeDebugTech)
            {
                GraphicWriter writer = new(GraphicWriter.DumpFolderNames.Modeler);
                writer.SaveViewport(this);
            }
        }
        #endregion

        #region Various - Update
        /// <summary>
        /// Passing update as false stores the graphics without starting a rebuild.
        /// </summary>
        public override void SetGraphics(Jalvavel.Graphics.GraphicsObject graphics, bool update = true)
        {
            this.graphics = graphics;

            if (update)
                UpdateViewport(force: true);
        }
        public override void UpdateViewport(bool force = false, bool fullUpdate = true)
        {
            try
            {
                // A run already in progress is aborted, and the new request is passed to the work
                // unit as forced.
                if (IsModeling)
                {
                    AbortModeler();
                    force = true;
                }

                StartModeler();
                GetGraphicsData();

                PartGraphics? part = null;
                GraphicsData? input = null;

                if (graphics != null)
                    if (graphics.Type == ObjectType.Part)
                    {
                        PartObject obj1 = (PartObject)graphics;

                        if (obj1.Entities != null)
                            if (obj1.Part != null)
                            {
                                part = obj1.Part;
                                // Fallback order: the real profile solid, then the fast one, then
                                // the brep only when both are null and ComplexPartManagement is
                                // on. For example, a part with only a brep and the flag off leaves
                                // input null and clears the viewport.
                                input = part.RealPartProfileSolid;

                                if (input == null)
                                    input = part.FastPartProfileSolid;

                                if (input == null)
                                    if (Param.ComplexPartManagement)
                                        input = part.PartProfileBrep;
                            }
                    }

                if (isAborting)
                {
                    ResetModeler();
                    return;
                }

                // input only decides whether the modeler runs; the work unit receives graphics,
                // not input. A false return from WorkAsync or WorkSync completes the run at once,
                // while a true return leaves the modeler running here.
                if (input != null && workUnit != null)
                {
                    RunModeler();

                    if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
                    {
                        //Completed
                        if (!workUnit.WorkAsync(graphics, force))
                        {
                            status = ModelerStatus.Completed;
                            EndModeler();
                        }
                    }
                    else
                    {
                        //Completed
                        if (!workUnit.WorkSync(graphics, force))
                        {
                            status = ModelerStatus.Completed;
                            EndModeler();
                        }
                    }
                }
                else
                {
                    // With no input or no work unit, the viewport is cleared and the run is marked
                    // completed, so the modeler is not left running.
                    ClearViewport(false);
                    status = ModelerStatus.Completed;
                    EndModeler();
                }

                // Precedence: an ErrorType without details, then an Error with details, then
                // non-part graphics as InvalidType, then a missing part as Empty. A part with
                // ErrorType None and no Error sets nothing, leaving any earlier exception value in
                // place.
                if (part != null && part.ErrorType != EntityErrorType.None && part.Error == null)
                    exception = new GraphicException(part.ErrorType);
                else if (part != null && part.Error != null)
                    exception = new GraphicException(part.Error.ErrorType, part.Error.Details);
                else if (graphics != null && graphics.Type != ObjectType.Part)
                    exception = new GraphicException(EntityErrorType.InvalidType);
                else if (part == null)
                    exception = new GraphicException(EntityErrorType.Empty);
            }
            catch (Exception ex)
            {
                // Any failure clears the viewport and completes the run, so the modeler does not
                // stay in the running state.
                exception = new GraphicException(EntityErrorType.Unknown, ex);
                ClearViewport(false);
                status = ModelerStatus.Completed;
                EndModeler();
            }
        }
        #endregion

        #region Various - Modeler
        protected override void WorkUnitCompleted()
        {
            // The legend is read before base completion handling runs.
            ReadWorkUnit();

            base.WorkUnitCompleted();
        }
        protected override void WorkUnitFailed()
        {
            try
            {
                // Copying the work unit's exception is best effort; errors are swallowed so that
                // base.WorkUnitFailed always runs.
                if (WorkUnit != null)
                    if (WorkUnit.Exception != null)
                        exception = WorkUnit.Exception;
            }
            catch { }

            base.WorkUnitFailed();
        }
        protected override void WorkUnitCancelled()
        {
            // A cancellation that is not part of an abort records NotExecuted but still reads the
            // work unit's results; during an abort only EndModeler runs.
            if (!isAborting)
            {
                exception = new GraphicException(EntityErrorType.NotExecuted);
                ReadWorkUnit();
                base.WorkUnitCancelled();
            }
            else
                EndModeler();
        }
        #endregion

        #region WorkUnits
        protected override void BuildWorkUnit()
        {
            workUnit = new PartPreviewWorkUnitExtrudedStep3D(this);
        }
        protected override void ReadWorkUnit()
        {
            try
            {
                if (WorkUnit != null)
                {
                    // A null legend list keeps the previous legend items, and an empty list clears
                    // them.
                    if (WorkUnit.HoleLegends != null)
                    {
                        legend.Items = [];

                        if (WorkUnit.HoleLegends.Count > 0)
                            foreach (GraphicLegendItem i in WorkUnit.HoleLegends)
                                legend.Items.Add(i);
                    }

                    OnModelerCompleted();
                    RefreshViewport(true);
                }
            }
            catch (Exception ex)
            {
                exception = new GraphicException(EntityErrorType.Unknown, ex);
            }
        }
        #endregion
    }
}
