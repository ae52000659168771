/*
 * Builds a 2D Eyeshot preview of a bar-nesting job on a background worker. DoWork names and
 * registers the thread, then calls InitializeData to reset the drawing state, LoadGraphicsData to
 * take a Clone of the job's Cam3D and collect its bar nestings, and RunModeling to draw the stock
 * bar, the bar nodes and the dimension labels. Generated geometry is kept in per-category entity
 * dictionaries keyed by an int and exposed through internal read-only properties. InitializeData
 * must run first because it creates barNestings and cotations, and RunModeling relies on
 * LoadGraphicsData having set currentCam3D, since it dereferences it without a check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.Toolings;
using ElnoRa.Graphics.Viewports;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Threading;
using ValvoNia.Base.Enums;
using DevComponents.DotNetBar;
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Graphics;
using Core = ValvoNia;
using Thread = System.Threading.Thread;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class BarNestingEyeshotCam2DWorkUnit2D : PreviewWorkUnit2D
    {
        protected ProfileType profileType;

        #region Event

        #endregion
        #region Properties
        /// <summary>
        /// Set from Clone() of the graphics object's Cam3D in LoadGraphicsData and set to null by
        /// InitializeData; RunModeling and InitializeStock dereference it directly.
        /// </summary>
        Cam3D currentCam3D;

        #region Draw

        /// <summary>
        /// Drawn entities per category, keyed by an int index; InitializeData sets these to null,
        /// so readers of the properties below must expect null until drawing code fills them.
        /// </summary>
        protected Dictionary<int, List<devDept.Eyeshot.Entities.Entity>> outlines;
        /// <summary>
        /// Entities of the stock bar outline, held as one flat list rather than per index.
        /// </summary>
        protected List<devDept.Eyeshot.Entities.Entity> outlinesBarStock;
        protected Dictionary<int, List<devDept.Eyeshot.Entities.Entity>> inlines;
        protected Dictionary<int, List<devDept.Eyeshot.Entities.Entity>> scribings;
        protected Dictionary<int, List<devDept.Eyeshot.Entities.Entity>> holes;
        protected Dictionary<int, List<devDept.Eyeshot.Entities.Entity>> millings;
        protected Dictionary<int, List<devDept.Eyeshot.Entities.Entity>> leadcuts;
        protected Dictionary<int, List<devDept.Eyeshot.Entities.Entity>> toolpaths;
        protected Dictionary<int, List<devDept.Eyeshot.Entities.Entity>> markings;
        protected Dictionary<int, List<devDept.Eyeshot.Entities.Entity>> folds;

        /// <summary>
        /// Each property returns the field's own dictionary reference, so callers see and share the
        /// live collection.
        /// </summary>
        internal Dictionary<int, List<devDept.Eyeshot.Entities.Entity>> Outlines
        {
            get
            {
                return outlines;
            }
        }
        internal List<devDept.Eyeshot.Entities.Entity> OutlinesBarStock
        {
            get
            {
                return outlinesBarStock;
            }
        }
        internal Dictionary<int, List<devDept.Eyeshot.Entities.Entity>> Inlines
        {
            get
            {
                return inlines;
            }
        }
        internal Dictionary<int, List<devDept.Eyeshot.Entities.Entity>> Scribings
        {
            get
            {
                return scribings;
            }
        }
        internal Dictionary<int, List<devDept.Eyeshot.Entities.Entity>> Holes
        {
            get
            {
                return holes;
            }
        }
        internal Dictionary<int, List<devDept.Eyeshot.Entities.Entity>> Millings
        {
            get
            {
                return millings;
            }
        }
        internal Dictionary<int, List<devDept.Eyeshot.Entities.Entity>> Leadcuts
        {
            get
            {
                return leadcuts;
            }
        }
        internal Dictionary<int, List<devDept.Eyeshot.Entities.Entity>> Toolpaths
        {
            get
            {
                return toolpaths;
            }
        }
        internal Dictionary<int, List<devDept.Eyeshot.Entities.Entity>> Markings
        {
            get
            {
                return markings;
            }
        }
        internal Dictionary<int, List<devDept.Eyeshot.Entities.Entity>> Folds
        {
            get
            {
                return folds;
            }
        }
        /// <summary>
        /// Dimension labels; InitializeData replaces this with a new empty list on every run, so
        /// unlike the entity dictionaries it is not null after initialization.
        /// </summary>
        List<devDept.Eyeshot.Control.Labels.LeaderAndText> cotations;
        internal virtual List<devDept.Eyeshot.Control.Labels.LeaderAndText> Cotations
        {
            get { return cotations; }
        }
        #endregion

        ProfileItem profileItem;
        protected Profile profile;
        /// <summary>
        /// Filled by LoadGraphicsData with every optimizer cutting when the bar has sub-bars,
        /// otherwise with only the first one; each is cast to BarNesting, which throws if a cutting
        /// is another CuttingNesting type.
        /// </summary>
        List<BarNesting> barNestings;
        List<GraphicsItem> graphicsItems;

        internal Cam3D Cam3D
        {
            get { return currentCam3D; }
        }
        #region Holes

        List<GraphicLegendItem> holesLegends = null;
        internal List<GraphicLegendItem> HolesLegends
        {
            get { return holesLegends; }
        }

        #endregion
        #endregion
        #region Variables

        #region Configuration


        #region Unit Converter
        /// <summary>
        /// Recreated by InitializeData; RunModeling sets its unit from the first base-data profile
        /// and its decimal count to zero.
        /// </summary>
        public UnitConverter converter;

        #endregion
        #endregion

        #region Drill data

        /// <summary>
        /// Backing store for the og property; reset to null by InitializeData.
        /// </summary>
        List<PartHoleProperties> holeProperties = null;

        #endregion

        #region 2D Render

        /// <summary>
        /// RunModeling sets this to true and render2DCut to false at the start of every modeling
        /// pass.
        /// </summary>
        bool render2D = true;

        bool render2DCut = false;

        #endregion
        #endregion
        #region Initializator

        /// <summary>
        /// Per-plane 2D bounds and points used by the view-transformation code.
        /// </summary>
        protected Dictionary<PartPlane, BoundingBox2D> bboxByPlane;

        protected Dictionary<PartPlane, List<devDept.Geometry.Point3D>> pointsByPlane;
        
        #endregion

        /// <summary>
        /// Created together with loadingCancellation in LoadGraphicsData, so a non-null task means
        /// the token source exists when Abort cancels it.
        /// </summary>
        Task loadingTask;
        CancellationTokenSource loadingCancellation;

        bool firstDraw;
        /// <summary>
        /// firstIndex, secondIndex and thirdIndex are set back to zero by InitializeData.
        /// </summary>
        int firstIndex = 0;

        int secondIndex = 0;

        int thirdIndex = 0;

        int fourthIndex = 0;
        /// <summary>
        /// Reset to 0 and SymmetryType.None by InitializeData.
        /// </summary>
        double angle = 0;
        SymmetryType symmetry = SymmetryType.None;
        /// <summary>
        /// True when the job's StockMatrix is set and differs from the 4x4 identity;
        /// InitializeStock then rotates an HEA stock profile.
        /// </summary>
        bool stockTransformed;

        // The name the other pieces give this field (the obfuscated build's, shown by its type and uses);
        // firstDraw is the bar-stock drawing flag that InitializeStock clears once the stock outline is drawn.
        private List<PartHoleProperties> og { get { return holeProperties; } set { holeProperties = value; } }

        /// <summary>
        /// Only hands the viewport to the base class; field state is prepared later by
        /// InitializeData.
        /// </summary>
        public BarNestingEyeshotCam2DWorkUnit2D(ViewportEyeshot2D viewport)
            : base(viewport)
        {
        }

        #region WorkUnit
        /// <summary>
        /// Exceptions from the loading and drawing steps are stored in the exception field instead
        /// of rethrown, so the caller must inspect it; failures while naming or registering the
        /// thread are swallowed.
        /// </summary>
        public override void DoWork(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs doWorkEventArgs)
        {
            try
            {
                // Check thread
                if (String.IsNullOrEmpty(Thread.CurrentThread.Name) && ValvoNia.Base.Threading.ThreadPool.ThreadList != null)
                {
                    // Set the thread name
                    Thread.CurrentThread.Name = Base.Resources.lv(12105);

                    // Add thread to thread list
                    ValvoNia.Base.Threading.ThreadPool.AddThread(Thread.CurrentThread, ThreadType.Draw);
                }
            }
            catch { }

            // Runs after the thread is named so base work already executes on the registered draw
            // thread.
            base.DoWork(worker, doWorkEventArgs);

            try
            {
                InitializeData();

                // The && short-circuits, so CheckGraphicsData is skipped when loading fails, and
                // RunModeling runs only when both return true.
                if (LoadGraphicsData() && CheckGraphicsData())
                    RunModeling();

                // The final status text is set even when modeling was skipped.
                SetProgressBarText(Core.Base.Traduction.TradWord(Base.Resources.lv(10410)));
                RefreshProgressBar();
            }
            catch (Exception e)
            {
                exception = e;
            }
            finally
            {
                // Check thread
                if (Thread.CurrentThread.Name == Base.Resources.lv(12105))
                {
                    ValvoNia.Base.Threading.ThreadPool.RemoveThread(Thread.CurrentThread);
                }
            }

        }

        /// <summary>
        /// Cancels the loading token only when LoadGraphicsData has created a task; a cancelled
        /// Wait then raises an OperationCanceledException that DoWork stores in exception.
        /// </summary>
        public override void Abort()
        {
            base.Abort();

            if (loadingTask != null)
                loadingCancellation.Cancel();
        }
        #endregion      
        #region Graphic
        /// <summary>
        /// When the base reports no change, two BarNestingObject values count as changed if != says
        /// they differ; any other pair of graphics types yields false.
        /// </summary>
        protected internal override Boolean GraphicsChanged(GraphicsObject graphics)
        {
            Boolean change = base.GraphicsChanged(graphics);
            if (!change)
            {
                if (this.graphics is BarNestingObject && graphics is BarNestingObject)
                {
                    BarNestingObject p1 = (BarNestingObject)this.graphics;
                    BarNestingObject p2 = (BarNestingObject)graphics;
                    return p1 != p2;

                }
                return false;
            }
            else
                return change;
        }

        /// <summary>
        /// Nulls every entity collection and replaces barNestings, converter and cotations with new
        /// instances, so a second DoWork pass starts from empty drawing state.
        /// </summary>
        protected internal override void InitializeData()
        {
            base.InitializeData();

            // Clear
            this.outlines = null;
            this.outlinesBarStock = null;
            this.inlines = null;
            this.holes = null;
            this.scribings = null;
            this.millings = null;
            this.leadcuts = null;
            this.toolpaths = null;
            this.currentCam3D = null;
            this.firstDraw = true;
            this.converter = new UnitConverter();
            this.holesLegends = null;
            this.profileItem = null;
            this.barNestings = new List<BarNesting>();
            this.markings = null;
            this.folds = null;
            this.angle = 0;
            this.symmetry = SymmetryType.None;

            this.firstIndex = 0;
            this.secondIndex = 0;
            holeProperties = null;
            this.thirdIndex = 0;
            this.faceGap = 0;

            cotations = new List<devDept.Eyeshot.Control.Labels.LeaderAndText>();

            this.stockTransformed = false;
        }

        /// <summary>
        /// Returns true only after currentCam3D is set; it returns false when the progress refresh
        /// fails, the object is not a bar nesting, Entities or Stock is null, or its Cam3D is not a
        /// Cam3D.
        /// </summary>
        protected override Boolean LoadGraphicsData()
        {
            SetProgressBarText(Core.Base.Traduction.TradWord(Base.Resources.lv(10491)));
            if (RefreshProgressBar())
            {
                if (graphics.Type == ObjectType.BarNesting)
                {
                    BarNestingObject barNesting = ((BarNestingObject)graphics);
                    // The "is Cam3D" test guarantees the as-cast below yields non-null, so both
                    // later null checks pass.
                    if (barNesting.Entities != null && barNesting.Stock != null && graphics.Cam3D is Cam3D)
                    {
                        Cam3D cam3D = null;

                        cam3D = graphics.Cam3D as Cam3D;

                        if (cam3D != null)
                        {
                            if (barNesting.MainBar != null)
                            {
                                // The task is started and then waited on with the same token, so
                                // an Abort during the wait ends it early with a cancellation
                                // exception.
                                loadingCancellation = new CancellationTokenSource();
                                loadingTask = new Task(
                                    () =>
                                    {
                                    },
                                    loadingCancellation.Token);

                                loadingTask.Start();
                                loadingTask.Wait(loadingCancellation.Token);
                            }

                            if (cam3D != null)
                            {
                                // Get cam3D
                                currentCam3D = cam3D.Clone() as Cam3D;
    
                                // Update cam without modify
                                if (barNesting.Subbars != null)
                                {
                                    // Profile setup and view transformation run here only when
                                    // Subbars is non-null, even if it is empty.
                                    InitializeProfile();
                                    CalculateViewTransformation();
                                }

                                // Create save data from modification
                                if (barNesting.Subbars != null && barNesting.Subbars.Count > 0)
                                {
                                    if (currentCam3D.Optimizing?.Cuttings != null && currentCam3D.Optimizing.Cuttings.Count > 0)
                                    {
                                        foreach (CuttingNesting cutting in currentCam3D.Optimizing.Cuttings)
                                        {
                                            barNestings.Add((BarNesting)cutting);
                                        }
                                    }
                                }
                                else
                                {
                                    // The null-conditional chain adds nothing when Optimizing or
                                    // Cuttings is missing.
                                    CuttingNesting cuttingNesting = currentCam3D.Optimizing?.Cuttings?.GetFirst();
                                    if(cuttingNesting != null)
                                        barNestings.Add((BarNesting)currentCam3D.Optimizing.Cuttings.GetFirst());
                                }
                                // stockTransformed becomes true only for a non-null matrix that !=
                                // reports as different from Matrix.Identity(4).
                                if (barNesting.StockMatrix != null)
                                {
                                    if (barNesting.StockMatrix != Matrix.Identity(4))
                                    {
                                        stockTransformed = true;
                                    }
                                }
                                
                                return true;
                            }

                            if (IsCanceled())
                                return false;

                        }
                    }
                }

                // The result of IsCanceled is not used here; the method returns false either way.
                IsCanceled();
                return false;
            }
            return false;
        }
        #region CheckGraphicsData

        protected override Boolean CheckGraphicsData()
        {
            return RefreshProgressBar();
        }

        #endregion

        /// <summary>
        /// Draws only when the progress refresh succeeds and a viewport exists.
        /// </summary>
        protected override void RunModeling()
        {
            SetProgressBarText(Core.Base.Traduction.TradWord(Base.Resources.lv(9224)));
            if (RefreshProgressBar())
            {

                if (viewport != null)
                {
                    // The general node is generated through multiThreading.InvokeMethod when the
                    // graphics object has no content type yet.
                    if (graphics.ContentType == GraphicContentType.NONE)
                        multiThreading.InvokeMethod(new MethodInvoker(GenerateGeneralNode));

                    // GetFirst on the profiles assumes the cloned Cam3D has at least one base-data
                    // profile.
                    converter.SP_Unite = currentCam3D.BaseData.Profiles.GetFirst().Unit;
                    converter.SP_Nb_Decimale = 0;

                    render2D = true;
                    render2DCut = false;

                    #region Stock

                    // The stock is drawn before the bar nodes and the dimension labels that
                    // follow.
                    InitializeStock();

                    #endregion

                    GenerateBarNodes();
                    GenerateCotations();
                }
            }
        }

        /// <summary>
        /// Takes the first stock's profile, then replaces it with the profile of the first part
        /// whose name starts with the resource prefix; if no such part exists nothing is drawn and
        /// firstDraw stays true.
        /// </summary>
        void InitializeStock()
        {
            if (currentCam3D.Optimizing?.Stocks != null && currentCam3D.Optimizing.Stocks.Count > 0)
            {
                NestingStock stock = currentCam3D.Optimizing.Stocks.GetFirst();
                if (stock != null)
                {
                    // Define profile
                    profileItem = stock.GetProfileItem();
                    profile = profileItem.GetProfile();

                    // FirstOrDefault keeps only the first matching part; a part with a null Name
                    // would throw in StartsWith.
                    Part barRev = currentCam3D.ProjectStructure.Parts.Where(p => p.Name.StartsWith(Base.Resources.lv(10265))).FirstOrDefault();

                    if (barRev != null)
                    {
                        Profile p = barRev.GetProfile().Clone() as Profile;

                        // For a transformed HEA stock, the Clone result is added to the part's
                        // base data and the part's profile item is pointed at its Id before
                        // RotateAngle runs.
                        if (stockTransformed)
                        {
                            if (p.Type == SectionType.HEA)
                            {
                                barRev.ItemCam3D.BaseData.Profiles.Add(p);
                                barRev.GetProfileItem().ProfileId = p.Id;

                                barRev.RotateAngle();
                            }
                        }

                        // Define profile
                        profileItem = barRev.GetProfileItem();
                        profile = profileItem.GetProfile();

                        // The cam origin is set only when the part has none yet.
                        if (barRev.GetOrigin() == null)
                        {
                            SetCamOrigin(barRev);
                        }

                        // Uses the part's own transformation, computed after any rotation above so
                        // the view matches the rotated profile.
                        CalculateViewTransformation(barRev);

                        // The outline, table group and bar length are produced only when both the
                        // profile item and the profile resolved; otherwise firstDraw stays true.
                        if (profileItem != null && profile != null)
                        {
                            GenerateBarOutline(barRev);
                            PutInTableModelGroup(barRev, Base.Resources.lv(9630), null);
                            // The bar length comes from the part's profile item chosen above, not
                            // from the first stock's.
                            SetBarLength(profileItem.Length);

                            firstDraw = false;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
