/*
 * Shows the CAD file attached to a part entity and loads it through a CAD work unit.
 * UpdateViewport restarts the modeler and fetches the part's CadFileData through GetGraphicsData.
 * It rebuilds the work unit only when none exists or its file path differs, then runs it or closes
 * the run as completed. Work-unit completion and cancellation read the results back, and failure
 * copies the unit's exception. The CAD work unit's read and loaded events update cadFile, and the
 * read event is then re-raised as this viewport's CadFileRead.
 */
#region

using System;
using System.IO;
using ValvoNia.Cad;
using ValvoNia.UI;
using static ValvoNia.UI.Variables;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using Core = ValvoNia;

#endregion

namespace ElnoRa.Graphics.Viewports;

public abstract class ViewportEyeshotCAD : ViewportEyeshot, IGraphicEyeshotCADModeler
{
    #region Events

    public event EventHandler CadFileRead;

    public event EventHandler CadFileLoaded;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// createWorkUnit starts false; UpdateViewport decides on each update whether a work unit must
    /// be built.
    /// </summary>
    public ViewportEyeshotCAD(GraphicManager manager, string name = "") : base(manager, name)
    {
        displayType = DisplayType.Display3D;
        type = ViewportType.CAD;
        createWorkUnit = false;
    }

    #endregion

    #region Properties and Indexers

    public CadFileData GraphicsData => graphicsData;
    public ICadGraphicsFile CadFile => cadFile;
    /// <summary>
    /// Null when there is no work unit or it does not implement IGraphicEyeshotCADModeler's CAD
    /// work-unit interface.
    /// </summary>
    public IGraphicWorkUnitCAD WorkUnitCAD => workUnit as IGraphicWorkUnitCAD;

    #endregion

    #region Methods

    public override void SetDefaultView(int vptIndex)
    {
        var vpt = Viewports[vptIndex];

        vpt.SetView(devDept.Eyeshot.viewType.Isometric);
        vpt.Camera.Distance = 2000;
        vpt.Camera.ZoomFactor = 0.3;
        vpt.Camera.Target = new Point3D(3000, 0, 0);
        vpt.Camera.Rotation = new Quaternion(0.236, 0.0969, 0.895, 0.367);
        // Called after every camera value is assigned so the camera location is recomputed from
        // them.
        vpt.Camera.UpdateLocation();
    }

    public override void UpdateViewport(bool force = false, bool fullUpdate = true)
    {
        try
        {
            // A running modeler is aborted before a new run starts.
            if (IsModeling)
                AbortModeler();

            StartModeler();

            // Cleared before GetGraphicsData so that graphics that are not a part entity leave
            // graphicsData null and reach the clearing branch.
            entityIndex = -1;
            graphicsData = null;

            GetGraphicsData();

            // When aborting, the modeler is reset and no work unit is built or run.
            if (isAborting)
            {
                ResetModeler();

                return;
            }

            // Work continues only for a non-empty path to a file that exists on disk.
            if (graphicsData?.CadFile != null && !string.IsNullOrEmpty(graphicsData.CadFile.FilePath) && File.Exists(graphicsData.CadFile.FilePath))
            {
                createWorkUnit = false;

                // Rebuild rule: no unit means build; the same path keeps the unit; a different
                // path rebuilds it. An existing unit with no CAD file or an empty path leaves
                // createWorkUnit false and is reused.
                if (workUnit == null)
                {
                    createWorkUnit = true;
                }
                else if (WorkUnitCAD?.CadFile != null && !string.IsNullOrEmpty(WorkUnitCAD.CadFile.FilePath))
                {
                    createWorkUnit = WorkUnitCAD.CadFile.FilePath != graphicsData.CadFile.FilePath;
                }

                if (createWorkUnit)
                {
                    // The old unit is disposed before the new one is built.
                    DisposeWorkUnit();

                    BuildWorkUnit();
                }

                if (workUnit != null)
                {
                    ProgressBar.Visible = true;

                    RunModeler();

                    // A false result is treated as finished, so status and EndModeler are set here
                    // instead of waiting for a completion callback.
                    if (!workUnit.WorkAsync(graphics, force))
                    {
                        status = ModelerStatus.Completed;

                        EndModeler();
                    }
                }
                else
                {
                    ProgressBar.Visible = true;

                    status = ModelerStatus.Completed;

                    EndModeler();
                }
            }
            else
            {
                // With no usable file the view is cleared, the progress bar hidden and the run
                // closed as completed.
                ClearViewport(false);

                ProgressBar.Visible = false;

                status = ModelerStatus.Completed;

                EndModeler();
            }

            // The first matching problem in this order becomes exception. For example, an existing
            // work unit with a missing file gives FileNotFound. When none matches, exception keeps
            // its earlier value.
            if (workUnit == null)
            {
                exception = new GraphicException(EntityErrorType.CreateThreadDynamic);
            }
            else if (graphicsData == null || graphicsData.CadFile == null)
            {
                exception = new GraphicException(EntityErrorType.NoGraphics);
            }
            else if (string.IsNullOrEmpty(graphicsData.CadFile.FilePath) || !File.Exists(graphicsData.CadFile.FilePath))
            {
                exception = new GraphicException(EntityErrorType.FileNotFound);
            }
            else if (graphics != null && graphics.Type != ObjectType.Enity)
            {
                exception = new GraphicException(EntityErrorType.NoGraphics);
            }
        }
        catch (Exception ex)
        {
            // Errors are stored in exception rather than rethrown, and the run is still closed as
            // completed.
            exception = ex;

            ClearViewport(false);

            status = ModelerStatus.Completed;

            EndModeler();
        }
    }

    /// <summary>
    /// Sets graphicsData to the part's CadFile only for entity graphics with non-null Entities and
    /// Part. Otherwise graphicsData is left as it was.
    /// </summary>
    public override void GetGraphicsData()
    {
        if (graphics != null && graphics.Type == ObjectType.Enity)
        {
            var entityObj = (PartObject)graphics;

            if (entityObj.Entities != null)
            {
                if (entityObj.Part != null)
                {
                    var part = entityObj.Part;

                    graphicsData = part.CadFile;
                    entityIndex = -1;
                }
            }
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
        // Failures while reading the unit's exception are swallowed so the base failure handling
        // still runs.
        try
        {
            if (WorkUnit != null && WorkUnit.Exception != null)
            {
                exception = WorkUnit.Exception;
            }
        }
        catch
        {
        }

        base.WorkUnitFailed();
    }

    protected override void WorkUnitCancelled()
    {
        // A cancelled run still reads what the work unit produced, then records a
        // WorkUnitCancelled error.
        ReadWorkUnit();

        exception = new GraphicException(EntityErrorType.WorkUnitCancelled);

        base.WorkUnitCancelled();
    }

    protected override void SetTimer()
    {
        base.SetTimer();

        // In asynchronous mode this overrides the base timer setup with a waiting time of 100 and
        // enables the timer.
        if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
        {
            timer.WaitingTime = 100;
            useTimer = true;
        }
    }

    protected void OnCadFileRead() => CadFileRead?.Invoke(this, new EventArgs());

    protected void OnCadFileLoaded() => CadFileLoaded?.Invoke(this, new EventArgs());

    /// <summary>
    /// Starts from the tab control's default bottom background and replaces it per 3D style. Soft
    /// changes it only for the Sp2025 and Blue schemes. Other schemes, unlisted styles and null
    /// Options keep the default.
    /// </summary>
    protected override void UpdateControlStyle()
    {
        backgroundColor = ColorTable.TabControl.Default.BottomBackground.End;

        if (manager.Options != null)
        {
            var style = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Style;

            switch (style)
            {
                case Core.Cad.Graphics.GraphicStyle.White:
                    backgroundColor = System.Drawing.Color.FromArgb(192, 192, 192);
                    break;

                case Core.Cad.Graphics.GraphicStyle.Black:
                    backgroundColor = System.Drawing.Color.FromArgb(0, 0, 0);
                    break;

                case Core.Cad.Graphics.GraphicStyle.Soft:
                    var softStyle = Variables.SoftStyle;

                    switch (softStyle)
                    {
                        case Core.UI.Enums.ColorSchemePlm.Sp2025:
                        case Core.UI.Enums.ColorSchemePlm.Blue:
                            backgroundColor = ColorTable.DataGridView.BackgroundColor;
                            break;
                    }

                    break;

                case Core.Cad.Graphics.GraphicStyle.Drafter:
                    backgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
                    break;
            }
        }

        // Before initialization only backgroundColor is stored; afterwards every viewport gets the
        // background and the view is refreshed.
        if (isInitialized)
        {
            if (Viewports.Count > 0)
            {
                for (var index = 0; index < Viewports.Count; index++)
                    SetBackgroundSettings(index);
            }

            RefreshViewport(false);
        }
    }

    /// <summary>
    /// Adds the CAD read and loaded handlers after the base subscriptions. UnhandleWorkUnitEvents
    /// removes the same handlers, so calls must be paired or the handlers run more than once.
    /// </summary>
    protected override void HandleWorkUnitEvents()
    {
        base.HandleWorkUnitEvents();

        if (WorkUnitCAD != null)
        {
            WorkUnitCAD.CadFileRead += new EventHandler(WorkUnitCadFileRead);
            WorkUnitCAD.CadFileLoaded += new EventHandler(WorkUnitCadFileLoaded);
        }
    }

    protected override void UnhandleWorkUnitEvents()
    {
        base.UnhandleWorkUnitEvents();

        if (WorkUnitCAD != null)
        {
            WorkUnitCAD.CadFileRead -= new EventHandler(WorkUnitCadFileRead);
            WorkUnitCAD.CadFileLoaded -= new EventHandler(WorkUnitCadFileLoaded);
        }
    }

    protected virtual void WorkUnitCadFileRead(object sender, EventArgs e)
    {
        if (WorkUnitCAD != null)
        {
            // cadFile is updated before CadFileRead is raised, so subscribers already see the new
            // CadFile.
            cadFile = WorkUnitCAD.CadFile;

            OnCadFileRead();
        }
    }

    protected virtual void WorkUnitCadFileLoaded(object sender, EventArgs e)
    {
        if (WorkUnitCAD != null)
        {
            // Refreshes cadFile from the work unit after loading.
            cadFile = WorkUnitCAD.CadFile;
        }
    }

    #endregion

    #region Fields

    /// <summary>
    /// Filled from the part by GetGraphicsData and cleared at the start of each UpdateViewport.
    /// </summary>
    protected CadFileData graphicsData;
    /// <summary>
    /// Set to -1 by both UpdateViewport and GetGraphicsData.
    /// </summary>
    protected int entityIndex;
    /// <summary>
    /// Taken from the CAD work unit on its read and loaded events and exposed as CadFile.
    /// </summary>
    protected ICadGraphicsFile cadFile;

    #endregion
}
