/*
 * Prepares the data for a 2D preview of a part on a BackgroundWorker thread. DoWork registers the
 * thread, runs the base work, then calls InitializeData, LoadGraphicsData, CheckGraphicsData and
 * RunModeling in that order, and each step runs only if the one before it returned true.
 * LoadGraphicsData takes the part from the current graphics object and loads its CAM on a Task,
 * with a second load as a fallback. CheckGraphicsData adds one progress step for each non-empty
 * tooling category and for each valid hole legend. Abort stops a running load through the
 * TokenSource shared with LoadGraphicsData, and any exception from the steps is stored in the
 * exception field rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class PartPreviewEyeshotCam2DWorkUnit2D : PreviewWorkUnit2D
    {
        /// <summary>
        /// Names the worker thread and is checked again in DoWork's finally block to decide whether
        /// to unregister it, so an override must return the same value for the whole of one DoWork
        /// call.
        /// </summary>
        protected virtual string ThreadName
        {
            get
            {
                return this.ToString();
            }
        }

        protected ValvoNia.Cad.Cam3D.ProfileType profileType;
        /// <summary>
        /// Starts as true and InitializeData does not reset it, so a value set once stays for every
        /// later load.
        /// </summary>
        protected bool useTransformation = true;
        private List<devDept.Eyeshot.Control.Labels.TextOnly> scribingsLabels;
        internal List<devDept.Eyeshot.Control.Labels.TextOnly> Cuts { get { return this.scribingsLabels; } }
        protected List<devDept.Eyeshot.Entities.Entity> outlines;
        internal List<devDept.Eyeshot.Entities.Entity> Outlines { get { return this.outlines; } }
        private List<devDept.Eyeshot.Entities.Entity> inlines;
        internal List<devDept.Eyeshot.Entities.Entity> Inlines { get { return this.inlines; } }
        private List<devDept.Eyeshot.Control.Labels.TextOnly> macros;
        internal List<devDept.Eyeshot.Control.Labels.TextOnly> Macros { get { return this.macros; } }
        private List<devDept.Eyeshot.Control.Labels.Label> chamfers;
        internal List<devDept.Eyeshot.Control.Labels.Label> Chamfers { get { return this.chamfers; } }
        protected List<devDept.Eyeshot.Entities.Entity> scribings;
        internal List<devDept.Eyeshot.Entities.Entity> Scribings { get { return this.scribings; } }
        private List<devDept.Eyeshot.Entities.Entity> holes;
        internal List<devDept.Eyeshot.Entities.Entity> Holes { get { return this.holes; } }
        private List<devDept.Eyeshot.Entities.Entity> millings;
        internal List<devDept.Eyeshot.Entities.Entity> Millings { get { return this.millings; } }
        protected List<devDept.Eyeshot.Entities.Entity> leadcuts;
        internal List<devDept.Eyeshot.Entities.Entity> Leadcuts { get { return this.leadcuts; } }
        private List<devDept.Eyeshot.Entities.Entity> toolpaths;
        internal List<devDept.Eyeshot.Entities.Entity> Toolpaths { get { return this.toolpaths; } }
        private List<devDept.Eyeshot.Entities.Entity> markings;
        internal List<devDept.Eyeshot.Entities.Entity> Markings { get { return this.markings; } }
        private List<devDept.Eyeshot.Entities.Entity> folds;
        internal List<devDept.Eyeshot.Entities.Entity> Folds { get { return this.folds; } }
        /// <summary>
        /// InitializeData sets this list to a new empty list, while the other tooling lists are set
        /// to null, so only this one can be read without a null check right after a reset.
        /// </summary>
        private List<devDept.Eyeshot.Control.Labels.LeaderAndText> cotations;
        internal List<devDept.Eyeshot.Control.Labels.LeaderAndText> Cotations { get { return this.cotations; } }
        protected ValvoNia.Cad.Cam3D.ProjectStructure.Part part;
        internal ValvoNia.Cad.Cam3D.ProjectStructure.Part Part { get { return part; } }
        protected ValvoNia.Cad.Cam3D.BaseData.Profile profile;
        private List<devDept.Eyeshot.Control.Labels.TextOnly> foldsAngle;
        internal List<devDept.Eyeshot.Control.Labels.TextOnly> FoldsAngle { get { return this.foldsAngle; } }
        protected List<devDept.Eyeshot.Control.Labels.TextOnly> sequenceLeadcut;
        internal List<devDept.Eyeshot.Control.Labels.TextOnly> SequenceLeadcut { get { return this.sequenceLeadcut; } }
        private List<ValvoNia.Cad.Cam3D.Toolings.PartHoleProperties> partHoleProperties;
        private Jalvavel.Graphics.GraphicsData.LegendCollectionData holeLegends;
        private List<GraphicLegendItem> holesLegends;
        internal List<GraphicLegendItem> HolesLegends { get { return this.holesLegends; } }
        public ValvoNia.Base.Tools.UnitConverter converter;

        protected bool reverseNegativeView;

        protected Dictionary<ValvoNia.Cad.Cam3D.PartPlane, ValvoNia.Cad.Geometry.Geometry2D.BoundingBox2D> bboxByPlane;

        protected Dictionary<ValvoNia.Cad.Cam3D.PartPlane, List<devDept.Geometry.Point3D>> pointsByPlane;

        /// <summary>
        /// The load task and its cancellation source are written by LoadGraphicsData and read by
        /// Abort, so Abort cancels whichever source is stored at the moment it runs.
        /// </summary>
        private System.Threading.Tasks.Task task;
        private System.Threading.CancellationTokenSource TokenSource;
        // The part being shown and the CAM read for it, which LoadGraphicsData sets; declared with the types its uses give.
        private Jalvavel.Graphics.PartGraphics partGraphics;
        /// <summary>
        /// Only cam can change the part's unit: when the first load sets it, LoadGraphicsData
        /// copies its Shape.Unit onto the part.
        /// </summary>
        private ValvoNia.Cad.Cam.CCam cam;
        private ValvoNia.Cad.Cam3D.Cam3D cam3D;

        /// <summary>
        /// Passes only the viewport to the base; the data fields keep their defaults until
        /// InitializeData runs.
        /// </summary>
        public PartPreviewEyeshotCam2DWorkUnit2D(ElnoRa.Graphics.Viewports.ViewportEyeshot2D viewport)
            : base(viewport)
        {
        }

        public override void DoWork(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs doWorkEventArgs)
        {
            // Naming or registering the thread is wrapped in an empty catch, so a failure here
            // never stops the preview from loading.
            try
            {
                // Only an unnamed thread is named and registered, so a thread that already has a
                // name is neither renamed nor added to the pool list.
                if (string.IsNullOrEmpty(System.Threading.Thread.CurrentThread.Name) && ValvoNia.Base.Threading.ThreadPool.ThreadList != null)
                {
                    System.Threading.Thread.CurrentThread.Name = this.ThreadName;
                    ValvoNia.Base.Threading.ThreadPool.AddThread(System.Threading.Thread.CurrentThread, ValvoNia.Base.Enums.ThreadType.Graphics);
                }
            }
            catch
            {
            }

            // The base work runs before any data is reset or loaded.
            base.DoWork(worker, doWorkEventArgs);

            // A step that returns false ends the chain without error, and the completion text is
            // still shown; it is not shown when a step throws.
            try
            {
                this.InitializeData();
                if (this.LoadGraphicsData())
                {
                    if (this.CheckGraphicsData())
                    {
                        this.RunModeling();
                    }
                }

                SetProgressBarText(ValvoNia.Base.Traduction.TradWord("Chargement terminé"));
                RefreshProgressBar();
            }
            catch (Exception e)
            {
                // Storing the exception instead of rethrowing lets DoWork return normally, and an
                // OperationCanceledException from an aborted load ends up here too.
                this.exception = e;
            }
            finally
            {
                // The thread is removed whenever its name equals ThreadName, which covers the
                // thread named at the start of this method.
                if (System.Threading.Thread.CurrentThread.Name == this.ThreadName)
                {
                    ValvoNia.Base.Threading.ThreadPool.RemoveThread(System.Threading.Thread.CurrentThread);
                }
            }
        }

        /// <summary>
        /// Runs the base abort first, then cancels the load token. LoadGraphicsData waits on that
        /// token, so cancelling makes its wait throw OperationCanceledException, which DoWork
        /// stores.
        /// </summary>
        public override void Abort()
        {
            base.Abort();
            // LoadGraphicsData sets TokenSource before it creates the task, so a non-null task
            // means TokenSource is also set.
            if (this.task != null)
            {
                // Passing false lets every registered cancellation callback run before any
                // exceptions they throw are reported together.
                this.TokenSource.Cancel(false);
            }
        }

        /// <summary>
        /// Keeps the base result when it reports a change. Otherwise it compares the two objects
        /// with != only when both the current and the new graphics are PartObject, and any other
        /// pair of types counts as unchanged.
        /// </summary>
        protected internal override bool GraphicsChanged(Jalvavel.Graphics.GraphicsObject graphics)
        {
            bool changed = base.GraphicsChanged(graphics);

            if (!changed)
            {

                if (this.graphics is Jalvavel.Graphics.PartObject && graphics is Jalvavel.Graphics.PartObject)
                {
                    Jalvavel.Graphics.PartObject oldPart = (Jalvavel.Graphics.PartObject)this.graphics;
                    Jalvavel.Graphics.PartObject newPart = (Jalvavel.Graphics.PartObject)graphics;

                    return oldPart != newPart;
                }

                return false;
            }

            return changed;
        }

        /// <summary>
        /// Clears what the previous load left behind, so one part's toolings never show on the
        /// next. profile, profileType, useTransformation, reverseNegativeView, bboxByPlane and
        /// pointsByPlane are not reset here, and profile is only overwritten when a load succeeds.
        /// </summary>
        protected internal override void InitializeData()
        {
            base.InitializeData();
            this.faceGap = 0f;
            this.holeLegends = null;
            // A new converter is made on every reset, so unit settings from the previous part are
            // not reused.
            this.converter = new ValvoNia.Base.Tools.UnitConverter();
            this.foldsAngle = null;
            this.toolpaths = null;
            this.markings = null;
            this.part = null;
            this.cotations = new List<devDept.Eyeshot.Control.Labels.LeaderAndText>();
            this.leadcuts = null;
            this.scribings = null;
            this.scribingsLabels = null;
            this.holes = null;
            this.chamfers = null;
            this.macros = null;
            this.inlines = null;
            this.outlines = null;
            this.folds = null;
            this.millings = null;
            this.partHoleProperties = null;
            this.holesLegends = null;
            this.sequenceLeadcut = null;
        }

        /// <summary>
        /// Returns true only when a part was taken from the graphics object and cam3D was loaded by
        /// a task that ran to completion. In every other case it returns false, and a cancelled
        /// wait throws out of this method.
        /// </summary>
        protected override bool LoadGraphicsData()
        {
            this.SetProgressBarText(ValvoNia.Base.Traduction.TradWord("Récupération des données"));

            // If RefreshProgressBar returns false, nothing is loaded and the method returns false
            // at once.
            if (this.RefreshProgressBar())
            {
                Jalvavel.Graphics.PartObject partObject;

                Jalvavel.Graphics.NestingPartObject petitePart;
                partGraphics = null;
                // Only Part and NestingPart objects yield a part; any other type leaves
                // partGraphics null and LoadGraphicsData returns false.
                if (graphics.Type == Jalvavel.Graphics.ObjectType.Part)
                {
                    partObject = (Jalvavel.Graphics.PartObject)graphics;
                    // A Part object yields its part only when both its Entities and its Part are
                    // non-null.
                    if (graphics.Entities != null && partObject.Part != null)
                    {
                        partGraphics = partObject.Part;

                    }
                }
                else if (graphics.Type == Jalvavel.Graphics.ObjectType.NestingPart)
                {
                    petitePart = (Jalvavel.Graphics.NestingPartObject)graphics;
                    // For a NestingPart object, Entities is read through the GraphicsObject base
                    // type.
                    if (((Jalvavel.Graphics.GraphicsObject)petitePart).Entities != null)
                    {
                        if (petitePart.Part != null)
                        {
                            partGraphics = petitePart.Part;
                        }
                    }
                }

                if (IsCanceled())
                {
                    return false;
                }

                if (partGraphics != null)
                {
                    // These are cleared before loading so a value left from an earlier part cannot
                    // pass the success checks below.
                    cam3Ddata = null;
                    cam = null;
                    cam3D = null;

                    TokenSource = new System.Threading.CancellationTokenSource();
                    // The task gets the token so that a cancel requested before it starts keeps it
                    // from running; once it is running, only the wait below reacts to the token.
                    task = new System.Threading.Tasks.Task(this.loadCam, TokenSource.Token);
                    task.Start();
                    try
                    {
                        // Wait returns when the task ends, throws AggregateException if loadCam
                        // faulted, and throws OperationCanceledException when the token is
                        // cancelled, even if the task is still running.
                        task.Wait(TokenSource.Token);
                    }
                    catch (AggregateException)
                    {
                        // A faulted first load is ignored unless cancellation was also requested,
                        // in which case the fault becomes an OperationCanceledException; otherwise
                        // control falls through to the fallback check.
                        TokenSource.Token.ThrowIfCancellationRequested();
                    }

                    // If the first load produced no cam3D or did not finish, a second load runs
                    // only when the part carries CAM data; the new token source is linked to the
                    // earlier one so that an Abort already sent also stops the second load.
                    if ((this.cam3D == null || task.Status != TaskStatus.RanToCompletion) && this.partGraphics.CAM != (Jalvavel.Graphics.GraphicsData.CamData)null)
                    {
                        TokenSource = System.Threading.CancellationTokenSource.CreateLinkedTokenSource(TokenSource.Token);
                        // Throws before the second task is created if the earlier source was
                        // already cancelled.
                        TokenSource.Token.ThrowIfCancellationRequested();
                        task = new System.Threading.Tasks.Task(this.loadCam3D, TokenSource.Token);
                        task.Start();
                        // Unlike the first wait, a fault in loadCam3D is not caught here and
                        // reaches DoWork as an AggregateException.
                        task.Wait(TokenSource.Token);
                    }

                    if (IsCanceled())
                    {
                        return false;
                    }

                    // For example, if loadCam faulted and the part has no CAM data, no second load
                    // runs, the task status is Faulted, and the method returns false.
                    if (cam3D != null && task.Status == TaskStatus.RanToCompletion)
                    {
                        // Only the first part in the loaded project structure is used for the
                        // preview.
                        this.part = (ValvoNia.Cad.Cam3D.ProjectStructure.Part)this.cam3D.ProjectStructure.Parts.GetFirst();

                        this.profile = this.part.GetProfile();
                        if (cam != null)
                            this.part.Unit = cam.Shape.Unit;
                        // The hole legends are taken from the part's graphics here and checked in
                        // CheckGraphicsData.
                        this.holeLegends = this.partGraphics.HoleLegends;

                        return true;
                    }
                    else
                    {
                        // The result of IsCanceled is not used; false is returned either way.
                        IsCanceled();
                    }
                }
                else
                {
                    IsCanceled();
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Returns false when there is no part, when RefreshProgressBar fails, on cancel, or on an
        /// invalid hole legend. Otherwise it returns the final RefreshProgressBar result. For
        /// example, a part with only contours and holes and no legends raises pgbTotal by two, and
        /// the bar is set up again after each step.
        /// </summary>
        protected override bool CheckGraphicsData()
        {
            this.SetProgressBarText(ValvoNia.Base.Traduction.TradWord("Analyse des données"));
            if (this.part != null)
            {
                if (this.RefreshProgressBar())
                {
                    if (this.part.GetToolings().Contours != null && this.part.GetToolings().Contours.Count > 0)
                    {
                        // Each non-empty category adds one to pgbTotal and sets up the bar again
                        // with the new total, and a cancel is checked right after.
                        this.pgbTotal = this.pgbTotal + 1;
                        InitializeProgressBar(pgbTotal);
                        this.RefreshProgressBar();
                        if (this.IsCanceled())
                        {
                            return false;
                        }
                    }

                    if (this.part.GetToolings().Holes != null && this.part.GetToolings().Holes.Count > 0)
                    {
                        this.pgbTotal = this.pgbTotal + 1;
                        InitializeProgressBar(pgbTotal);
                        this.RefreshProgressBar();
                        if (this.IsCanceled())
                        {
                            return false;
                        }
                    }

                    if (this.part.GetToolings().Leadcuts != null && this.part.GetToolings().Leadcuts.Count > 0)
                    {
                        this.pgbTotal = this.pgbTotal + 1;
                        InitializeProgressBar(pgbTotal);
                        this.RefreshProgressBar();
                        if (this.IsCanceled())
                        {
                            return false;
                        }
                    }

                    if (this.part.GetToolings().Scribings != null && this.part.GetToolings().Scribings.Count > 0)
                    {
                        this.pgbTotal = this.pgbTotal + 1;
                        InitializeProgressBar(pgbTotal);
                        this.RefreshProgressBar();

                        if (this.IsCanceled())
                        {
                            return false;
                        }
                    }

                    if (this.part.GetToolings().Folds != null && this.part.GetToolings().Folds.Count > 0)
                    {
                        this.pgbTotal = this.pgbTotal + 1;
                        InitializeProgressBar(pgbTotal);
                        this.RefreshProgressBar();

                        if (this.IsCanceled())
                        {
                            return false;
                        }
                    }

                    if (this.part.GetToolings().Markings != null && this.part.GetToolings().Markings.Count > 0)
                    {
                        this.pgbTotal = this.pgbTotal + 1;
                        InitializeProgressBar(pgbTotal);
                        this.RefreshProgressBar();

                        if (this.IsCanceled())
                        {
                            return false;
                        }
                    }

                    if (this.part.GetToolings().Millings != null && this.part.GetToolings().Millings.Count > 0)
                    {
                        this.pgbTotal = this.pgbTotal + 1;
                        InitializeProgressBar(pgbTotal);
                        this.RefreshProgressBar();

                        if (this.IsCanceled())
                        {
                            return false;
                        }
                    }

                    if (this.part.GetToolings().ToolPaths != null && this.part.GetToolings().ToolPaths.Count > 0)
                    {
                        this.pgbTotal = this.pgbTotal + 1;
                        InitializeProgressBar(pgbTotal);
                        this.RefreshProgressBar();

                        if (this.IsCanceled())
                        {
                            return false;
                        }
                    }

                    // Breaks are counted like the other categories even though this class keeps no
                    // list for them.
                    if (this.part.GetToolings().Breaks != null && this.part.GetToolings().Breaks.Count > 0)
                    {
                        this.pgbTotal = this.pgbTotal + 1;
                        InitializeProgressBar(pgbTotal);
                        this.RefreshProgressBar();

                        if (this.IsCanceled())
                        {
                            return false;
                        }
                    }

                    if (this.part.GetToolings().Macros != null && this.part.GetToolings().Macros.Count > 0)
                    {
                        this.pgbTotal = this.pgbTotal + 1;
                        InitializeProgressBar(pgbTotal);
                        this.RefreshProgressBar();

                        if (this.IsCanceled())
                        {
                            return false;
                        }
                    }

                    if (this.part.GetToolings().Chamfers != null && this.part.GetToolings().Chamfers.Count > 0)
                    {
                        this.pgbTotal = this.pgbTotal + 1;
                        InitializeProgressBar(pgbTotal);
                        this.RefreshProgressBar();

                        if (this.IsCanceled())
                        {
                            return false;
                        }
                    }

                    // Every legend must have a non-empty label and a color other than Color.Empty.
                    // For example, with three legends where the second has an empty label,
                    // pgbTotal rises by one and then false is returned, so RunModeling is skipped.
                    if (this.holeLegends != null)
                    {
                        if (this.holeLegends.Legends != null && this.holeLegends.Legends.Count > 0)
                        {
                            foreach (var legend in this.holeLegends.Legends)
                            {
                                if (string.IsNullOrEmpty(legend.Label) || legend.Color == System.Drawing.Color.Empty)
                                {
                                    return false;
                                }

                                this.pgbTotal = this.pgbTotal + 1;
                                InitializeProgressBar(pgbTotal);
                                this.RefreshProgressBar();
                            }
                        }
                    }

                    // The result depends only on this last refresh, since all earlier failures
                    // have already returned false.
                    return this.RefreshProgressBar();
                }
            }

            return false;
        }

    }
}
