using System;
using ElnoRa.Graphics.Supervisor;
using ElnoRa.Graphics.Viewports;
using ElnoRa.Graphics.WorkUnits;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Entity = devDept.Eyeshot.Entities.Entity;

namespace ElnoRa.Graphics.Preview.NestingRemainPreview
{
    /// <summary>
    ///     The <see cref="NestingRemainPreviewViewportMesh3D" /> class represents the definition of the remainings
    ///     viewport.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public sealed class NestingRemainPreviewViewportMesh3D : ViewportMesh3D
    {
        #region Properties

        private bool firstLayerRemoved;

        /// <summary>
        ///     Gets the Work Unit instance with the respective operations for the viewport entities creation.
        /// </summary>
        public new NestingRemainPreviewWorkUnitMesh3D WorkUnit => (NestingRemainPreviewWorkUnitMesh3D)workUnit;

        #endregion

        #region Constructors

        /// <summary>
        ///     Instantiates a new instance of the <see cref="NestingRemainPreviewViewportMesh3D" /> with the specified
        ///     values.
        /// </summary>
        /// <param name="manager"> <see cref="GraphicManager" /> associated. </param>
        /// <param name="name"> Name of the viewport if it can be required in any way. </param>
        public NestingRemainPreviewViewportMesh3D(GraphicManager manager, string name = "") : base(manager, name)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Sets the timer.
        /// </summary>
        protected override void SetTimer()
        {
            base.SetTimer();
            // In asynchronous mode, updates are deferred through the timer with a waiting time of
            // 100.
            if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
            {
                timer.WaitingTime = 100.0d;
                useTimer = true;
            }
        }

        /// <summary>
        ///     Sets the layer settings.
        /// </summary>
        protected override void SetLayersSettings()
        {
            base.SetLayersSettings();
            // Adds the Remain layer used by ReadWorkUnit, then removes whatever sits at index 0;
            // removing before adding would drop a different layer.
            if (!Layers.Contains("Remain")) Layers.Add("Remain", System.Drawing.Color.Gray);
            // On the first call only, so a later call keeps the layers it ensured.
            if (!firstLayerRemoved)
            {
                Layers.RemoveAt(0);
                firstLayerRemoved = true;
            }
        }

        /// <summary>
        ///     Updates the viewport if the model is changed in any way.
        /// </summary>
        /// <param name="force"> Determine if the viewport is forced to update. </param>
        /// <param name="fullUpdate">Determine whether it is necessary to draw all the elements or it can be drawn previous elements.</param>
        /// <remarks>
        ///     If <paramref name="force" /> is <c> false </c>, The update action can be deferred in order to be executed in a
        ///     separated thread.
        /// </remarks>
        public override void UpdateViewport(bool force = false, bool fullUpdate = true)
        {
            try
            {
                //ASYNCHRONOUS BLOCK
                if (IsModeling)
                {
                    AbortModeler();
                }

                // Unlike the image and CAM viewports there is no finally block here, so each
                // branch below must end the modeler itself.
                StartModeler();
                {
                    NestingRemainGraphics gnestings = null;
                    MeshData mesh = null;
                    if (graphics != null)
                        if (graphics.Type == Jalvavel.Graphics.ObjectType.NestingRemain)
                        {
                            NestingRemainObject go = (NestingRemainObject)graphics;
                            if (go.Entities != null)
                                if (go.Remain != null)
                                {
                                    gnestings = go.Remain;
                                    mesh = gnestings.Mesh;
                                }
                        }

                    // An abort seen at this point resets the modeler and skips the error reporting
                    // below.
                    if (isAborting)
                    {
                        ResetModeler();
                        return;
                    }

                    if (mesh != null)
                        if (workUnit != null)
                        {
                            RunModeler();
                            // The full view is built only for a full update that is not forced; a
                            // forced update always skips it.
                            WorkUnit.GetFullView = fullUpdate && !force;
                            // False means no asynchronous work was started, so the modeler is
                            // completed and ended here; otherwise the work unit callbacks end it.
                            if (!workUnit.WorkAsync(graphics, force))
                            {
                                status = ModelerStatus.Completed;
                                EndModeler();
                            }
                        }
                        else
                        {
                            ClearViewport();
                            status = ModelerStatus.Completed;
                            EndModeler();
                        }
                    else
                    {
                        ClearViewport();
                        status = ModelerStatus.Completed;
                        EndModeler();
                    }

                    // Errors are checked in priority order: an error from the remain data first,
                    // then a wrong object type, then missing remain data.
                    if (gnestings != null && gnestings.ErrorType != EntityErrorType.None)
                        exception = new GraphicException(gnestings.ErrorType);
                    else if (graphics != null && graphics.Type != Jalvavel.Graphics.ObjectType.NestingRemain)
                        exception = new GraphicException(EntityErrorType.Type);
                    else if (gnestings == null)
                        exception = new GraphicException(EntityErrorType.InvalidData);
                    //FIN DE ASINCRONO
                }
            }
            catch
            {
                // Any exception leaves an empty viewport and a completed, ended modeler.
                ClearViewport();
                status = ModelerStatus.Completed;
                EndModeler();
            }
        }

        /// <summary>
        ///     Defines actions to be performed when <see cref="GraphicsWorkUnit" /> is completed.
        /// </summary>
        protected override void WorkUnitCompleted()
        {
            // Results are read before the base completion runs, so the entities are already in
            // place when it runs.
            ReadWorkUnit();
            base.WorkUnitCompleted();
        }

        /// <summary>
        ///     Defines actions to be performed when <see cref="GraphicsWorkUnit" /> failed.
        /// </summary>
        protected override void WorkUnitFailed()
        {
            try
            {
                // Keeps the work unit's own exception when one exists; otherwise the previously
                // stored exception is left as it is.
                if (WorkUnit != null)
                    if (WorkUnit.Exception != null)
                        exception = WorkUnit.Exception;
            }
            catch
            {
                // ignored
            }

            base.WorkUnitFailed();
        }

        /// <summary>
        ///     Defines actions to be performed when <see cref="GraphicsWorkUnit" /> is cancelled.
        /// </summary>
        protected override void WorkUnitCancelled()
        {
            // Whatever the cancelled work produced is still read before the exception is marked as
            // Canceled.
            ReadWorkUnit();
            exception = new GraphicException(EntityErrorType.ModelingCancelled);
            base.WorkUnitCancelled();
        }

        /// <summary>
        ///     Creates the work unit.
        /// </summary>
        protected override void BuildWorkUnit()
        {
            workUnit = new NestingRemainPreviewWorkUnitMesh3D(this);
        }

        /// <summary>
        ///     Reads the results of the work unit and fills the viewport entities collection.
        /// </summary>
        protected override void ReadWorkUnit()
        {
            try
            {
                if (WorkUnit != null)
                {
                    if (WorkUnit.Remain != null)
                        Entities.Add(WorkUnit.Remain, "Remain");

                    // Checked after adding the entities, so an abort resets the modeler without
                    // raising completion or refreshing.
                    if (isAborting)
                    {
                        ResetModeler();
                        return;
                    }

                    OnModelerCompleted();
                    RefreshViewport(true);
                }
            }
            catch (Exception exception)
            {
                // Any read failure is reported as Not_Supported and wraps the original exception.
                this.exception = new GraphicException(EntityErrorType.Not_Supported, exception);
            }
        }

        #endregion
    }
}
