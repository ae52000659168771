/*
 * Builds the Eyeshot entities for a 3D part preview on a background worker. It runs either in one
 * full pass or in two steps: a first step that shows the part body and a last step that adds its
 * machining details. DoWork resets state, loads the mesh and solid collections from the
 * PartObject, checks their solid types while counting progress units, then dispatches on the
 * modeling mode. Because InitializeData clears nothing in the last step, that step reuses the
 * meshes and profile kept by the first step and converts the stored solids into the entity lists
 * exposed by the internal properties. Adding the profile brep and the chamfer pins to the viewport
 * goes through multiThreading.InvokeMethod. Most per-item loops stop as soon as cancellation or a
 * progress update reports false.
 */
using ProfileType = ValvoNia.Cad.Cam3D.ProfileType;
using System;
using ObjectType = Jalvavel.Graphics.ObjectType;
using DeformationState = Jalvavel.Graphics.DeformationState;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Base;
using ValvoNia.Base.Threading;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using ThreadPool = ValvoNia.Base.Threading.ThreadPool;
using Thread = System.Threading.Thread;

namespace ElnoRa.Graphics.WorkUnits
{
    /// <summary>
    /// Preview work unit for part mesh 3D
    /// </summary>
    public sealed class PartPreviewWorkUnitMesh3D : PreviewWorkUnitMesh3D
    {
        #region Attributes

        /// <summary>The profile type</summary>
        private ProfileType profileType;

        /// <summary>The meshes</summary>
        private MeshCollectionData meshes;

        /// <summary>The macros</summary>
        private SolidCollectionData macros;

        /// <summary>The scribings</summary>
        private SolidCollectionData scribings;

        /// <summary>The holes</summary>
        private SolidCollectionData holes;

        /// <summary>The millings</summary>
        private SolidCollectionData millings;

        /// <summary>The leadcuts</summary>
        private SolidCollectionData leadcuts;

        /// <summary>The toolpaths</summary>
        private SolidCollectionData toolpaths;

        /// <summary>The markings</summary>
        private SolidCollectionData markings;

        /// <summary>The hole legends</summary>
        private LegendCollectionData holeLegends;

        /// <summary>The folds</summary>
        private SolidCollectionData folds;

        /// <summary>The profile</summary>
        private BrepData profile;

        /// <summary>The parts</summary>
        private List<Mesh> parts;

        /// <summary>The macros</summary>
        private List<Entity> macros3d;

        /// <summary>The scribings</summary>
        private List<Entity> scribings3d;

        /// <summary>The holes</summary>
        private List<Entity> holes3d;

        /// <summary>The millings</summary>
        private List<Entity> millings3d;

        /// <summary>The leadcuts</summary>
        private List<Entity> leadcuts3d;

        /// <summary>The toolpaths</summary>
        private List<Entity> toolpaths3d;

        /// <summary>The markings</summary>
        private List<Entity> markings3d;

        /// <summary>The folds</summary>
        private List<Entity> folds3d;

        /// <summary>The hole legends</summary>
        private List<GraphicLegendItem> holeLegends2d;

        /// <summary>The profile</summary>
        private Brep profile3d;

        /// <summary>The chamfers</summary>
        private SolidCollectionData chamfers;
        
        /// <summary>The chamfers</summary>
        private List<Entity> chamfers3d;

        #endregion Attributes

        #region Properties

        /// <summary>
        /// Meshes built by CreateMeshesFast in the first step. The list is created lazily when the
        /// first mesh converts, so it stays null if no mesh data converted, and
        /// RunEndPartialModeling does nothing while it is null or empty.
        /// </summary>
        internal List<Mesh> Parts
        {
            get
            {
                return this.parts;
            }
        }

        /// <summary>
        /// Entities produced by CreateMacros. It is null until a run reaches that method with at
        /// least one macro solid, and each call replaces the previous list instead of appending.
        /// </summary>
        internal List<Entity> Macros
        {
            get
            {
                return this.macros3d;
            }
        }

        /// <summary>
        /// Entities produced by CreateScribings. It is null when no scribing solids were loaded,
        /// and virtual scribings in it may carry a special line type and light gray color.
        /// </summary>
        internal List<Entity> Scribings
        {
            get
            {
                return this.scribings3d;
            }
        }

        /// <summary>
        /// Entities produced by CreateHoles from the deformed or plain hole solids, depending on
        /// the mesh deformation state read in LoadGraphicsData.
        /// </summary>
        internal List<Entity> Holes
        {
            get
            {
                return this.holes3d;
            }
        }

        /// <summary>
        /// Entities produced by CreateMillings. It is null until that method runs with a non-empty
        /// collection.
        /// </summary>
        internal List<Entity> Millings
        {
            get
            {
                return this.millings3d;
            }
        }

        /// <summary>
        /// Entities produced by CreateLeadcuts. It holds only solids whose element subtype is
        /// ElementSubtype.Perceur, so it can be an empty list even when leadcut solids exist.
        /// </summary>
        internal List<Entity> Leadcuts
        {
            get
            {
                return this.leadcuts3d;
            }
        }

        /// <summary>
        /// Entities produced by CreateToolpaths from the toolpath solids, which are loaded the same
        /// way whether or not the meshes are deformed.
        /// </summary>
        internal List<Entity> Toolpaths
        {
            get
            {
                return this.toolpaths3d;
            }
        }

        /// <summary>
        /// Entities produced by CreateMarkings, which converts text solids rather than planar
        /// solids.
        /// </summary>
        internal List<Entity> Markings
        {
            get
            {
                return this.markings3d;
            }
        }

        /// <summary>
        /// Entities produced by CreateFolds. It stays null for deformed parts, because
        /// LoadGraphicsData loads fold solids only when the meshes are not deformed.
        /// </summary>
        internal List<Entity> Folds
        {
            get
            {
                return this.folds3d;
            }
        }

        /// <summary>
        /// Legend items wrapped by CreateHoleLegends2d, one per LegendData in the loaded hole
        /// legends, in the same order.
        /// </summary>
        internal List<GraphicLegendItem> HoleLegends
        {
            get
            {
                return this.holeLegends2d;
            }
        }

        /// <summary>
        /// Profile brep converted by CreateProfile3d in the first step. It is non-null only when
        /// complex part management loaded a profile, and it is exposed even when the target
        /// viewport layer is absent and the brep was never added to the viewport.
        /// </summary>
        internal Brep Brep
        {
            get
            {
                return this.profile3d;
            }
        }

        /// <summary>
        /// Pin entities created from the chamfer solids, not the chamfer entities themselves. The
        /// same pins are also queued for the viewport's "pin" layer when that layer exists.
        /// </summary>
        internal List<Entity> Chamfers
        {
            get
            {
                return this.chamfers3d;
            }
        }
        #endregion Properties
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewport"></param>
        public PartPreviewWorkUnitMesh3D(Viewports.ViewportEyeshot3D viewport)
            : base(viewport)
        {
        } // PartPreviewWorkUnitMesh3D()

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Work to do
        /// </summary>
        /// <param name="worker">Thread worker</param>
        /// <param name="doWorkEventArgs">Arguments</param>
        public override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
        {
            // Thread name
            try
            {
                // Names and registers the worker thread only when it has no name yet and the
                // thread list exists. An already named pooled thread keeps its name and is not
                // registered a second time.
                if (string.IsNullOrEmpty(Thread.CurrentThread.Name) == true && ThreadPool.ThreadList != null)
                {
                    // The finally block below compares against this exact name, so both strings
                    // must change together.
                    Thread.CurrentThread.Name = "DoWorkPartMesh3D";

                    // Registers the thread in the application's own ThreadPool (aliased at the top
                    // of the file, not System.Threading), tagged as a mesh thread.
                    ThreadPool.AddThread(Thread.CurrentThread, ValvoNia.Base.Enums.ThreadType.Mesh);
                }
            }
            catch { }

            // The base work runs before SetMode and InitializeData. Any state those two read that
            // the base prepares is therefore ready.
            base.DoWork(worker, doWorkEventArgs);

            try
            {
                // Sets the mode field that every later step reads. Each of InitializeData,
                // LoadGraphicsData, CheckGraphicsData and the switch below branches on it, so it
                // must be called first.
                SetMode();

                // In the last partial step this call keeps the fields filled by the first step,
                // which is how the meshes and profile carry over between the two runs.
                InitializeData();

                // Modeling happens only when loading and checking both return true. A failed load
                // or check, or a cancellation, skips straight to the end-of-processing message.
                if (LoadGraphicsData() == true)
                {
                    if (CheckGraphicsData() == true)
                    {
                        // Any mode value other than the three cases does no modeling and leaves
                        // partialView unchanged.
                        switch (mode)
                        {
                            case ModelingMode.Full:
                                // The full pass calls RunModeling, a method not defined in this
                                // class.
                                RunModeling();
                                break;

                            case ModelingMode.PartialFirstStep:
                                // partialView is set only after the first step returns, including
                                // when that step was canceled part way.
                                RunStartPartialModeling();
                                partialView = true;
                                break;

                            case ModelingMode.PartialLastStep:
                                // partialView is cleared after the last step, so a later first
                                // step starts again from a non-partial state.
                                RunEndPartialModeling();
                                partialView = false;
                                break;
                        }
                    }
                }

                // This message is set whether or not data loaded, checked and modeled
                // successfully, because it sits outside the conditional blocks above.
                SetProgressBarText(Traduction.TradWord("Fin du traitement."));
                RefreshProgressBar();
            }
            catch (Exception ex)
            {
                // The exception is stored in the exception field instead of being rethrown, so
                // callers must inspect that field to learn that the work failed.
                exception = ex;
                return;
            }
            finally
            {
                // Removal depends only on the thread's name, so a thread named by an earlier run
                // is also removed here. The finally block runs on the normal path, on the
                // exception path and after the return in the catch.
                if (Thread.CurrentThread.Name == "DoWorkPartMesh3D")
                    ThreadPool.RemoveThread(Thread.CurrentThread);
            }
        } // DoWork()

        /// <summary>
        /// Compare the object in parameters with the graphics object of the work unit
        /// </summary>
        /// <param name="graphics">Graphics</param>
        /// <returns>True si les objets graphiques sont différents</returns>
        protected internal override bool GraphicsChanged(GraphicsObject graphics)
        {
            // The base comparison runs first. Only when it finds no difference does the
            // PartObject-specific test apply.
            if (base.GraphicsChanged(graphics) == false)
            {
                // When either object is not a PartObject, no extra test applies and the result is
                // false.
                if (this.graphics is PartObject && graphics is PartObject)
                {
                    PartObject part1 = (PartObject)this.graphics;
                    PartObject part2 = (PartObject)graphics;

                    // This compares the two PartObject values with the != operator. That is a
                    // reference comparison unless PartObject overloads it, so a different instance
                    // describing the same part still counts as changed.
                    if (part1 != part2)
                        return true;
                }

                return false;
            }
            else
                return true;
        } // GraphicsChanged()

        /// <summary>
        /// Initialize data
        /// </summary>
        protected internal override void InitializeData()
        {
            // The base reset always runs, while the fields of this class are cleared only in the
            // full pass and the first partial step.
            base.InitializeData();

            // PartialLastStep is left out on purpose: the last step depends on meshes, profile,
            // profileType and parts surviving from the first step.
            if (mode == ModelingMode.Full || mode == ModelingMode.PartialFirstStep)
            {
                // Unknown is the neutral value. CheckGraphicsData skips the leadcut and toolpath
                // checks unless a later load sets Computed.
                this.profileType = ProfileType.Unknown;

                this.meshes = null;

                this.macros = null;
                this.scribings = null;
                this.holes = null;
                this.millings = null;
                this.leadcuts = null;
                this.toolpaths = null;
                this.markings = null;
                this.chamfers = null;
                this.folds = null;

                this.holeLegends = null;

                this.profile = null;

                // Clearing parts means CreateMeshesFast starts a fresh list on the next first step
                // instead of appending to the meshes of the previous part.
                this.parts = null;

                this.macros3d = null;
                this.scribings3d = null;
                this.holes3d = null;
                this.millings3d = null;
                this.leadcuts3d = null;
                this.toolpaths3d = null;
                this.markings3d = null;
                this.chamfers3d = null;
                this.folds3d = null;

                this.holeLegends2d = null;

                this.profile3d = null;
            }
        } // InitializeData()

        /// <summary>
        /// Load graphics data
        /// </summary>
        /// <returns>False si l'opération est annulé</returns>
        protected override bool LoadGraphicsData()
        {
            // The message is set before any mode check, so it appears even when nothing is loaded.
            SetProgressBarText(Traduction.TradWord("Chargement des informations graphiques.."));

            // Full || start partial preview
            if (mode == ModelingMode.Full || mode == ModelingMode.PartialFirstStep)
            {
                // Graphics object
                if (RefreshProgressBar() == true && graphics.Type == ObjectType.Part)
                {
                    // Item data ?
                    PartObject part = (PartObject)graphics;
                    // A PartObject without Entities or without Part loads nothing in this block,
                    // and in the first step the method then returns false at the end.
                    if (part.Entities != null)
                    {
                        // Part data not null
                        if (part.Part != null)
                        {
                            // PartObject
                            PartGraphics data = part.Part;

                            // Deformed data
                            this.meshes = data.DeformedMeshes;

                            // Deformed data not set
                            if (this.meshes == null)
                                this.meshes = data.Meshes; // Default data

                            // The profile type is read in the first block, so the last step still
                            // has it from the first step. CheckGraphicsData uses it to decide
                            // whether leadcuts and toolpaths are validated.
                            this.profileType = data.GetProfileType();

                            // The profile brep is loaded only under complex part management.
                            // Otherwise profile stays null, CreateProfile3d does nothing, and the
                            // fallback at the end of this method cannot apply.
                            if (Param.ComplexPartManagement == true)
                                this.profile = data.PartProfileBrep;

                            // Cancellation is checked after the cheap reads and before anything
                            // returns true, so a canceled first step reports false and no modeling
                            // runs.
                            if (IsCanceled() == true)
                                return false;

                            // The first step stops here with only meshes, profile type and profile
                            // loaded. In the full pass execution continues into the second block
                            // in the same call.
                            if (mode == ModelingMode.PartialFirstStep)
                                return true;
                        }// if
                    }
                }
            }

            // Full || end partial preview
            if (mode == ModelingMode.Full || mode == ModelingMode.PartialLastStep)
            {
                // Graphics object
                if (RefreshProgressBar() == true && graphics.Type == ObjectType.Part)
                {
                    // Item data ?
                    PartObject part = (PartObject)graphics;
                    // These checks repeat the first block's guards, because in the last partial
                    // step the first block was skipped.
                    if (part.Entities != null)
                    {
                        // Part data not null
                        if (part.Part != null)
                        {
                            // Meshes data not null
                            if (this.meshes != null)
                            {
                                // PartObject
                                PartGraphics data = part.Part;

                                // Cancellation is checked again before the solid collections are
                                // read.
                                if (IsCanceled() == true)
                                    return false;

                                // Solids data
                                this.macros = data.MacroSolids;

                                // Example: with deformed meshes, scribings come from
                                // FastDeformedScribingSolids. With meshes in any other deformation
                                // state they come from FastScribingSolids. Holes, millings,
                                // leadcuts and markings follow the same rule.
                                if (this.meshes.ItemData.Deformation == DeformationState.Deformed)
                                    this.scribings = data.FastDeformedScribingSolids;
                                else
                                    this.scribings = data.FastScribingSolids;

                                if (this.meshes.ItemData.Deformation == DeformationState.Deformed)
                                    this.holes = data.FastDeformedHoleSolids;
                                else
                                    this.holes = data.FastHoleSolids;

                                if (this.meshes.ItemData.Deformation == DeformationState.Deformed)
                                    this.millings = data.FastDeformedMillingSolids;
                                else
                                    this.millings = data.FastMillingSolids;

                                if (this.meshes.ItemData.Deformation == DeformationState.Deformed)
                                    this.leadcuts = data.DeformedLeadcutSolids;
                                else
                                    this.leadcuts = data.LeadcutSolids;

                                // Toolpaths, like macros, hole legends and chamfers, have one
                                // collection used for both deformed and plain meshes.
                                this.toolpaths = data.ToolpathSolids;

                                // Markings
                                if (this.meshes.ItemData.Deformation == DeformationState.Deformed)
                                    this.markings = data.FastDeformedMarkingSolids;
                                else
                                    this.markings = data.FastMarkingSolids;

                                // Folds
                                if (this.meshes.ItemData.Deformation != DeformationState.Deformed)
                                    this.folds = data.FoldSolids;

                                // Hole legends
                                this.holeLegends = data.HoleLegends;

                                // Chamfers
                                this.chamfers = data.ChamferSolids;

                                // A cancellation seen after the solids are assigned still makes
                                // the load report false, even though the fields are already
                                // filled.
                                if (IsCanceled() == true)
                                    return false;

                                // Success is reported once all solid references are assigned. Null
                                // collections are allowed here and are handled by the check and
                                // create methods.
                                return true;
                            }// if
                        }

                        // Item data ?
                        if (part.Entities != null)
                        {
                            // Part data not null
                            if (part.Part != null)
                            {
                                // Brep data not null
                                if (this.profile != null)
                                    return true;
                            }
                        }
                    }
                }
            }

            // False is reached when the graphics object is not a Part, when a progress refresh
            // fails, or when neither meshes nor a profile were found.
            return false;
        } // LoadGraphicsData()

        /// <summary>
        /// Check graphics data
        /// </summary>
        /// <returns>False si les données sont incorrectes</returns>
        protected override bool CheckGraphicsData()
        {
            // The check both validates the data and builds the progress total: each valid item
            // adds one to pgbTotal and re-initializes the bar with the running total.
            SetProgressBarText(Traduction.TradWord("Vérification des informations graphiques.."));

            // full || start partial preview
            if ((mode == ModelingMode.Full) || (mode == ModelingMode.PartialFirstStep))
            {
                // A false refresh skips the whole block. In the first step that leads to the false
                // at the end of the method.
                if (RefreshProgressBar() == true)
                {
                    // In the full pass, null meshes are not an error here and the solid checks
                    // below still run. In the first step, null meshes fall through to the final
                    // false.
                    if (meshes != null)
                    {
                        // Meshes
                        if (meshes.Meshes == null || meshes.Meshes.Count == 0)
                            return false;

                        // Bad vetices structure
                        if (meshes.Meshes[0].Triangles.Count == 0 || meshes.Meshes[0].Vertices.Count == 0)
                            return false;

                        // One progress unit stands for all the meshes together, although
                        // CreateMeshesFast later advances the bar once per mesh data.
                        ++pgbTotal;

                        // Only the first step initializes the bar with the total at this point. In
                        // the full pass the total keeps growing through the solid checks below.
                        if (mode == ModelingMode.PartialFirstStep)
                        {
                            InitializeProgressBar(pgbTotal);

                            // The first step's result depends only on the mesh check and this
                            // refresh. Solid validation is left to the last step, which runs the
                            // second block.
                            return RefreshProgressBar();
                        }
                    }
                }
            }

            // full || end partial preview
            if ((mode == ModelingMode.Full) || (mode == ModelingMode.PartialLastStep))
            {
                if (RefreshProgressBar() == true)
                {
                    // Each collection below is optional: a null or empty collection adds nothing
                    // to the total and is not an error.
                    if (holes != null)
                    {
                        if (holes.Solids != null && holes.Solids.Count > 0)
                        {
                            // Every hole must hold a non-null PlanarSolid. The first one that does
                            // not rejects the whole data set, even if the progress total was
                            // already partly built.
                            foreach (SolidData solidData in holes.Solids)
                            {
                                // Bad solid type
                                if (solidData.Solid == null || (solidData.Solid is PlanarSolid) == false)
                                    return false;

                                // Example: three valid holes raise pgbTotal by three, and the bar
                                // is re-initialized after each one with the new running total.
                                ++pgbTotal;
                                InitializeProgressBar(pgbTotal);
                                RefreshProgressBar();
                            }
                        }
                    }

                    if (IsCanceled() == true)
                        return false;

                    // Macros accept three solid kinds, so a macro is rejected only when its solid
                    // is null or matches none of ExtrudedSolid, SweptSolid and PlanarSolid.
                    if (macros != null)
                    {
                        if (macros.Solids != null && macros.Solids.Count > 0)
                        {
                            // The nested tests act as an or-chain. An extruded solid passes at the
                            // first test, a swept solid at the second, and a planar solid at the
                            // third.
                            foreach (SolidData solidData in macros.Solids)
                            {
                                // Bad solid type
                                if (solidData.Solid == null || (solidData.Solid is ExtrudedSolid) == false)
                                {
                                    // Reached only when the solid is null or not extruded. The
                                    // null test is repeated, so a null solid still returns false
                                    // at the innermost test.
                                    if (solidData.Solid == null || (solidData.Solid is SweptSolid) == false)
                                    {
                                        if (solidData.Solid == null || (solidData.Solid is PlanarSolid) == false)
                                            return false;
                                    }
                                }

                                ++pgbTotal;
                                InitializeProgressBar(pgbTotal);
                                RefreshProgressBar();
                            }
                        }
                    }

                    if (IsCanceled() == true)
                        return false;

                    // Scribings follow the same planar-solid rule as holes.
                    if (scribings != null)
                    {
                        if (scribings.Solids != null && scribings.Solids.Count > 0)
                        {
                            foreach (SolidData solidData in scribings.Solids)
                            {
                                // Bad solid type
                                if (solidData.Solid == null || (solidData.Solid is PlanarSolid) == false)
                                    return false;

                                ++pgbTotal;
                                InitializeProgressBar(pgbTotal);
                                RefreshProgressBar();
                            }
                        }
                    }

                    if (IsCanceled() == true)
                        return false;

                    // Millings follow the same planar-solid rule as holes.
                    if (millings != null)
                    {
                        if (millings.Solids != null && millings.Solids.Count > 0)
                        {
                            foreach (SolidData solidData in millings.Solids)
                            {
                                // Bad solid type
                                if (solidData.Solid == null || (solidData.Solid is PlanarSolid) == false)
                                    return false;

                                ++pgbTotal;
                                InitializeProgressBar(pgbTotal);
                                RefreshProgressBar();
                            }
                        }
                    }

                    if (IsCanceled() == true)
                        return false;

                    // Leadcut solids are validated and counted only for a Computed profile type.
                    // For other profile types they are neither rejected nor added to the progress
                    // total.
                    if (profileType == ProfileType.Computed)
                    {
                        if (leadcuts != null)
                        {
                            if (leadcuts.Solids != null && leadcuts.Solids.Count > 0)
                            {
                                foreach (SolidData solidData in leadcuts.Solids)
                                {
                                    // Bad solid type
                                    if (solidData.Solid == null || (solidData.Solid is PlanarSolid) == false)
                                        return false;

                                    ++pgbTotal;
                                    InitializeProgressBar(pgbTotal);
                                    RefreshProgressBar();
                                }
                            }
                        }

                        if (IsCanceled() == true)
                            return false;
                    }

                    // Toolpaths use the same Computed-only rule as leadcuts.
                    if (profileType == ProfileType.Computed)
                    {
                        if (toolpaths != null)
                        {
                            if (toolpaths.Solids != null && toolpaths.Solids.Count > 0)
                            {
                                foreach (SolidData solidData in toolpaths.Solids)
                                {
                                    // Bad solid type
                                    if (solidData.Solid == null || (solidData.Solid is PlanarSolid) == false)
                                        return false;

                                    ++pgbTotal;
                                    InitializeProgressBar(pgbTotal);
                                    RefreshProgressBar();
                                }
                            }
                        }

                        if (IsCanceled() == true)
                            return false;
                    }

                    // Markings must be TextSolid instances, unlike the planar solids expected for
                    // most other collections.
                    if (markings != null)
                    {
                        if (markings.Solids != null && markings.Solids.Count > 0)
                        {
                            foreach (SolidData solidData in markings.Solids)
                            {
                                // Bad solid type
                                if (solidData.Solid == null || (solidData.Solid is TextSolid) == false)
                                    return false;

                                ++pgbTotal;
                                InitializeProgressBar(pgbTotal);
                                RefreshProgressBar();
                            }
                        }
                    }

                    if (IsCanceled() == true)
                        return false;

                    // Folds are null for deformed meshes, so this check then adds nothing.
                    if (folds != null)
                    {
                        if (folds.Solids != null && folds.Solids.Count > 0)
                        {
                            foreach (SolidData solidData in folds.Solids)
                            {
                                // Bad solid type
                                if (solidData.Solid == null || (solidData.Solid is PlanarSolid) == false)
                                    return false;

                                ++pgbTotal;
                                InitializeProgressBar(pgbTotal);
                                RefreshProgressBar();
                            }
                        }
                    }

                    if (IsCanceled() == true)
                        return false;

                    // Each legend needs a non-empty label and a set color. One legend that fails
                    // either test rejects the whole data set.
                    if (holeLegends != null)
                    {
                        if (holeLegends.Legends != null && holeLegends.Legends.Count > 0)
                        {
                            foreach (LegendData legend in holeLegends.Legends)
                            {
                                //Text
                                if (string.IsNullOrEmpty(legend.Label) == true)
                                    return false;

                                // Color.Empty marks an unset color, which makes this legend
                                // invalid.
                                if (legend.Color == Color.Empty)
                                    return false;

                                ++pgbTotal;
                                InitializeProgressBar(pgbTotal);
                                RefreshProgressBar();
                            }
                        }
                    }

                    if (IsCanceled() == true)
                        return false;

                    // After all checks pass, the result depends on one last refresh of the bar.
                    return RefreshProgressBar();
                }
            }

            // Reached for the first step when meshes were null or a refresh failed, and for the
            // last steps when the second block's refresh failed.
            return false;
        } // CheckGraphicsData()

        /// <summary>
        /// Start the partial drawing
        /// </summary>
        protected override void RunStartPartialModeling()
        {
            // The first step shows the whole part body: meshes first, then the profile brep.
            SetProgressBarText(Traduction.TradWord("Affichage total de la pièce.."));

            // Nothing is built when the progress refresh fails or there is no viewport.
            if (RefreshProgressBar() == true)
            {
                // Eyeshot screen
                if (viewport != null)
                {
                    // Meshes
                    CreateMeshesFast();

                    // Cancellation between the meshes and the profile leaves parts filled but
                    // profile3d null.
                    if (IsCanceled() == true)
                        return;

                    // Profile
                    CreateProfile3d();

                    // The return value is ignored here. The call is made again at the end so that
                    // cancellation is noticed even when the profile step had nothing to check.
                    IsCanceled(); // Unless event fire..

                    return;
                }
            }
        } // RunStartPartialModeling()


        /// <summary>
        /// End the partial drawing
        /// </summary>
        protected override void RunEndPartialModeling()
        {
            // The last step only converts stored solids. It relies on the meshes from the first
            // step and does nothing when parts is null or empty.
            if (RefreshProgressBar() == true)
            {
                // Eyeshot screen
                if (viewport != null)
                {
                    // Empty or missing parts mean the first step produced no body, so no details
                    // are added on top of it.
                    if (parts != null && parts.Count > 0)
                    {
                        // Chamfers come first. They are followed by macros, scribings, holes,
                        // millings, leadcuts, toolpaths, markings, folds and legends, with a
                        // cancellation check between each pair, so a cancel keeps the lists
                        // already built.
                        CreateChampfers();

                        if (IsCanceled() == true)
                            return;

                        // Macros
                        CreateMacros();

                        if (IsCanceled() == true)
                            return;

                        // Scribings
                        CreateScribings();

                        if (IsCanceled() == true)
                            return;

                        // Holes
                        CreateHoles();

                        if (IsCanceled() == true)
                            return;

                        // Millings
                        CreateMillings();

                        if (IsCanceled() == true)
                            return;

                        // Leadcuts
                        CreateLeadcuts();

                        if (IsCanceled() == true)
                            return;

                        // Toolpaths
                        CreateToolpaths();

                        if (IsCanceled() == true)
                            return;

                        // Markings
                        CreateMarkings();

                        if (IsCanceled() == true)
                            return;

                        // Folds
                        CreateFolds();

                        if (IsCanceled() == true)
                            return;

                        // Hole legends
                        CreateHoleLegends2d();

                        // The result is ignored, as at the end of RunStartPartialModeling: the
                        // call only lets a pending cancellation be noticed.
                        IsCanceled(); // Unless event fire..

                        return;
                    }
                }
            }
        } // RunEndPartialModeling()

        /// <summary>
        /// Create meshes
        /// </summary>
        private void CreateMeshesFast()
        {
            // A null or empty mesh collection leaves parts unchanged. That is null after
            // InitializeData, which then blocks the last step.
            if (meshes != null && meshes.Meshes != null && meshes.Meshes.Count > 0)
            {
                foreach (MeshData meshData in meshes.Meshes)
                {
                    // Mesh data missing vertices, triangles or element data is skipped without
                    // converting, but it still advances the progress bar below.
                    if (meshData.Vertices != null && meshData.Triangles != null && meshData.ElementData != null)
                    {
                        // Converts the stored mesh data into an Eyeshot Mesh. A null result is
                        // skipped and not added to parts.
                        Mesh mesh = ValvoNia.Cad.Graphics.EyeshotHelper.GetMesh(meshData);
                        if (mesh != null)
                        {
                            // An unset element color leaves the mesh with its default color
                            // method, and transparency is not applied to it.
                            if (meshData.ElementData.Color != Color.Empty)
                            {
                                mesh.ColorMethod = colorMethodType.byEntity;
                                mesh.Color = meshData.ElementData.Color;

                                // Transparency keeps the RGB and sets alpha to 127. Example: an
                                // element color of (255, 0, 0) becomes (127, 255, 0, 0), about
                                // half opaque.
                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency == true)
                                    mesh.Color = Color.FromArgb(127, mesh.Color);
                            }

                            if (parts == null)
                                parts = new List<Mesh>();

                            parts.Add(mesh);
                        }
                    }

                    // A false progress update stops the loop. Meshes converted so far stay in
                    // parts, so the last step can still run on them.
                    if (UpdateProgressBar() == false)
                        return;
                }
            }
        } // CreateMeshesFast()

        /// <summary>
        /// Create macros 3d
        /// </summary>
        private void CreateMacros()
        {
            // Null or empty macro collections leave macros3d untouched, which is null after
            // InitializeData.
            if (macros != null && macros.Solids != null)
            {
                if (macros.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Initialisation des informations graphiques (macros 3D).."));

                    if (RefreshProgressBar() == true)
                    {
                        // Entities
                        macros3d = new List<Entity>();

                        // For all items..
                        foreach (SolidData solidData in macros.Solids)
                        {
                            if (solidData.Solid != null && solidData.ElementData != null)
                            {
                                // Only planar solids are converted here. Macros that passed the
                                // check as extruded or swept solids give null from this cast and
                                // produce no entities.
                                PrimitiveSolid solid = solidData.Solid as PlanarSolid;
                                if (solid != null)
                                {
                                    // The viewport's tolerance is passed to the conversion, and
                                    // one solid may produce several entities.
                                    List<Entity> entities = solid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);

                                    if (entities != null && entities.Count > 0)
                                    {
                                        foreach (Entity entity in entities)
                                        {
                                            // The entity is added before its color is set, so the
                                            // list holds the same object that the color steps
                                            // below change.
                                            macros3d.Add(entity);

                                            // Example: element color blue with transparency on
                                            // gives a blue entity with alpha 127. With an empty
                                            // element color the entity keeps its own color method
                                            // and color.
                                            if (solidData.ElementData.Color != Color.Empty)
                                            {
                                                entity.ColorMethod = colorMethodType.byEntity;
                                                entity.Color = solidData.ElementData.Color;

                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency == true)
                                                    entity.Color = Color.FromArgb(127, entity.Color);
                                            }

                                            // Cancellation is checked after each entity, so a
                                            // solid can be only partly added.
                                            if (IsCanceled() == true)
                                                return;
                                        }
                                    }
                                }
                            }

                            // The bar advances once per solid, including solids skipped for
                            // missing data or a non-planar type.
                            if (UpdateProgressBar() == false)
                                return;
                        }
                    }
                }
            }
        } // CreateMacros()

        /// <summary>
        /// Create scribings 3d
        /// </summary>
        private void CreateScribings()
        {
            if (scribings != null && scribings.Solids != null)
            {
                if (scribings.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Initialisation des informations graphiques (traçages 3D).."));

                    if (RefreshProgressBar() == true)
                    {
                        // Entities
                        scribings3d = new List<Entity>();

                        // For all items..
                        foreach (SolidData solidData in scribings.Solids)
                        {
                            if (solidData.Solid != null && solidData.ElementData != null)
                            {
                                PrimitiveSolid solid = solidData.Solid as PlanarSolid;
                                if (solid != null)
                                {
                                    List<Entity> entities = solid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);

                                    if (entities != null && entities.Count > 0)
                                    {
                                        foreach (Entity entity in entities)
                                        {
                                            scribings3d.Add(entity);

                                            if (solidData.ElementData.Color != Color.Empty)
                                            {
                                                entity.ColorMethod = colorMethodType.byEntity;
                                                entity.Color = solidData.ElementData.Color;

                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency == true)
                                                    entity.Color = Color.FromArgb(127, entity.Color);
                                            }

                                            // For a virtual scribing, the named line type applies
                                            // only when the viewport defines it. The light gray
                                            // set then replaces the element color and its
                                            // transparency, because Color.LightGray is fully
                                            // opaque.
                                            if (solidData.ElementData.IsVirtual == true)
                                            {
                                                // If the viewport lacks this line type, a virtual
                                                // scribing keeps its element color and looks like a
                                                // real one.
                                                if (viewport.LineTypes.Contains("Solid_scribing") == true)
                                                {
                                                    entity.LineTypeMethod = colorMethodType.byEntity;
                                                    entity.LineTypeName = "Solid_scribing";
                                                    entity.Color = Color.LightGray;
                                                }
                                            }

                                            if (IsCanceled() == true)
                                                return;
                                        }
                                    }
                                }
                            }

                            if (UpdateProgressBar() == false)
                                return;
                        }
                    }
                }
            }
        } // CreateScribings()

        /// <summary>
        /// Create holes 3d
        /// </summary>
        private void CreateHoles()
        {
            // Holes come from the deformed or plain collection chosen in LoadGraphicsData. The
            // conversion itself is the same for both.
            if (holes != null && holes.Solids != null)
            {
                if (holes.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Initialisation des informations graphiques (trous 3D).."));

                    if (RefreshProgressBar() == true)
                    {
                        // Entities
                        holes3d = new List<Entity>();

                        // For all items..
                        foreach (SolidData solidData in holes.Solids)
                        {
                            if (solidData.Solid != null && solidData.ElementData != null)
                            {
                                PrimitiveSolid solid = solidData.Solid as PlanarSolid;
                                if (solid != null)
                                {
                                    List<Entity> entities = solid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                    if (entities != null && entities.Count > 0)
                                    {
                                        foreach (Entity entity in entities)
                                        {
                                            holes3d.Add(entity);

                                            if (solidData.ElementData.Color != Color.Empty)
                                            {
                                                entity.ColorMethod = colorMethodType.byEntity;
                                                entity.Color = solidData.ElementData.Color;

                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency == true)
                                                    entity.Color = Color.FromArgb(127, entity.Color);
                                            }

                                            // Virtual holes follow the scribing rule with their
                                            // own line type name: line type and light gray only
                                            // when the viewport defines the name.
                                            if (solidData.ElementData.IsVirtual == true)
                                            {
                                                if (viewport.LineTypes.Contains("Solid_divre") == true)
                                                {
                                                    entity.LineTypeMethod = colorMethodType.byEntity;
                                                    entity.LineTypeName = "Solid_divre";
                                                    entity.Color = Color.LightGray;
                                                }
                                            }

                                            if (IsCanceled() == true)
                                                return;
                                        }
                                    }
                                }
                            }

                            if (UpdateProgressBar() == false)
                                return;
                        }
                    }
                }
            }
        } // CreateHoles()

        /// <summary>
        /// Create millings 3d
        /// </summary>
        private void CreateMillings()
        {
            // Millings use the same conversion, color and virtual line type steps as holes, with
            // their own line type name.
            if (millings != null && millings.Solids != null)
            {
                if (millings.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Initialisation des informations graphiques (usinages 3D).."));

                    if (RefreshProgressBar() == true)
                    {
                        // Entities
                        millings3d = new List<Entity>();

                        // For all items..
                        foreach (SolidData solidData in millings.Solids)
                        {
                            if (solidData.Solid != null && solidData.ElementData != null)
                            {
                                PrimitiveSolid solid = solidData.Solid as PlanarSolid;
                                if (solid != null)
                                {
                                    List<Entity> entities = solid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                    if (entities != null && entities.Count > 0)
                                    {
                                        foreach (Entity entity in entities)
                                        {
                                            millings3d.Add(entity);

                                            if (solidData.ElementData.Color != Color.Empty)
                                            {
                                                entity.ColorMethod = colorMethodType.byEntity;
                                                entity.Color = solidData.ElementData.Color;

                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency == true)
                                                    entity.Color = Color.FromArgb(127, entity.Color);
                                            }

                                            // Example: a virtual milling colored red under
                                            // transparency ends up opaque light gray with the
                                            // named line type when the viewport defines it.
                                            // Without that line type it stays red with alpha 127.
                                            if (solidData.ElementData.IsVirtual == true)
                                            {
                                                if (viewport.LineTypes.Contains("Solid_usin") == true)
                                                {
                                                    entity.LineTypeMethod = colorMethodType.byEntity;
                                                    entity.LineTypeName = "Solid_usin";
                                                    entity.Color = Color.LightGray;
                                                }
                                            }

                                            if (IsCanceled() == true)
                                                return;
                                        }
                                    }
                                }
                            }

                            if (UpdateProgressBar() == false)
                                return;
                        }
                    }
                }
            }
        } // CreateMillings()

        /// <summary>
        /// Create leadcuts 3d
        /// </summary>
        private void CreateLeadcuts()
        {
            // Leadcuts are converted whatever the profile type, although CheckGraphicsData
            // validated them only for Computed profiles.
            if (leadcuts != null && leadcuts.Solids != null)
            {
                if (leadcuts.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Initialisation des informations graphiques (pré percés 3D).."));

                    if (RefreshProgressBar() == true)
                    {
                        // Entities
                        leadcuts3d = new List<Entity>();

                        // For all items..
                        foreach (SolidData solidData in leadcuts.Solids)
                        {
                            // Only solids whose element subtype is Perceur are converted. Others
                            // are skipped but still advance the progress bar.
                            if (solidData.Solid != null && solidData.ElementData != null && solidData.ElementData.Subtype == ElementSubtype.Perceur)
                            {
                                PrimitiveSolid solid = solidData.Solid as PlanarSolid;
                                if (solid != null)
                                {
                                    List<Entity> entities = solid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                    if (entities != null && entities.Count > 0)
                                    {
                                        foreach (Entity entity in entities)
                                        {
                                            leadcuts3d.Add(entity);

                                            if (solidData.ElementData.Color != Color.Empty)
                                            {
                                                entity.ColorMethod = colorMethodType.byEntity;
                                                entity.Color = solidData.ElementData.Color;

                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency == true)
                                                    entity.Color = Color.FromArgb(127, entity.Color);
                                            }

                                            // Virtual leadcuts get their own line type under the
                                            // same condition as the other collections.
                                            if (solidData.ElementData.IsVirtual == true)
                                            {
                                                if (viewport.LineTypes.Contains("Solid_leadcut") == true)
                                                {
                                                    entity.LineTypeMethod = colorMethodType.byEntity;
                                                    entity.LineTypeName = "Solid_leadcut";
                                                    entity.Color = Color.LightGray;
                                                }
                                            }

                                            if (IsCanceled() == true)
                                                return;
                                        }
                                    }
                                }
                            }

                            if (UpdateProgressBar() == false)
                                return;
                        }
                    }
                }
            }
        } // CreateLeadcuts()

        /// <summary>
        /// Create toolpaths 3d
        /// </summary>
        private void CreateToolpaths()
        {
            // Toolpaths use the one collection loaded for both deformed and plain meshes.
            if (toolpaths != null && toolpaths.Solids != null)
            {
                if (toolpaths.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Initialisation des informations graphiques (cheminements outil 3D).."));

                    if (RefreshProgressBar() == true)
                    {
                        // Entities
                        toolpaths3d = new List<Entity>();

                        // For all items..
                        foreach (SolidData solidData in toolpaths.Solids)
                        {
                            if (solidData.Solid != null && solidData.ElementData != null)
                            {
                                PrimitiveSolid solid = solidData.Solid as PlanarSolid;
                                if (solid != null)
                                {
                                    List<Entity> entities = solid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                    if (entities != null && entities.Count > 0)
                                    {
                                        foreach (Entity entity in entities)
                                        {
                                            toolpaths3d.Add(entity);

                                            if (solidData.ElementData.Color != Color.Empty)
                                            {
                                                entity.ColorMethod = colorMethodType.byEntity;
                                                entity.Color = solidData.ElementData.Color;

                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency == true)
                                                    entity.Color = Color.FromArgb(127, entity.Color);
                                            }

                                            // Virtual toolpaths follow the same line type rule as
                                            // scribings, with their own line type name.
                                            if (solidData.ElementData.IsVirtual == true)
                                            {
                                                if (viewport.LineTypes.Contains("Solid_cmin1") == true)
                                                {
                                                    entity.LineTypeMethod = colorMethodType.byEntity;
                                                    entity.LineTypeName = "Solid_cmin1";
                                                    entity.Color = Color.LightGray;
                                                }
                                            }

                                            if (IsCanceled() == true)
                                                return;
                                        }
                                    }
                                }
                            }

                            if (UpdateProgressBar() == false)
                                return;
                        }
                    }
                }
            }
        } // CreateToolpaths()

        /// <summary>
        /// Create markings 3d
        /// </summary>
        private void CreateMarkings()
        {
            // Markings are text solids, so the cast targets TextSolid rather than PlanarSolid,
            // matching the type required by CheckGraphicsData.
            if (markings != null && markings.Solids != null)
            {
                if (markings.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Initialisation des informations graphiques (contre percés 3D).."));

                    if (RefreshProgressBar() == true)
                    {
                        // Entities
                        markings3d = new List<Entity>();

                        // For all items..
                        foreach (SolidData solidData in markings.Solids)
                        {
                            if (solidData.Solid != null && solidData.ElementData != null)
                            {
                                TextSolid solid = solidData.Solid as TextSolid;
                                if (solid != null)
                                {
                                    // TextSolid provides its own entity conversion with the same
                                    // tolerance argument as the planar solids.
                                    List<Entity> entities = solid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                    if (entities != null && entities.Count > 0)
                                    {
                                        foreach (Entity entity in entities)
                                        {
                                            markings3d.Add(entity);

                                            if (solidData.ElementData.Color != Color.Empty)
                                            {
                                                entity.ColorMethod = colorMethodType.byEntity;
                                                entity.Color = solidData.ElementData.Color;

                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency == true)
                                                    entity.Color = Color.FromArgb(127, entity.Color);

                                                // This test sits inside the color branch, so only
                                                // virtual markings with a set color turn light gray.
                                                // No line type is applied to markings.
                                                if (solidData.ElementData.IsVirtual == true)
                                                    entity.Color = Color.LightGray;
                                            }

                                            if (IsCanceled() == true)
                                                return;
                                        }
                                    }
                                }
                            }

                            if (UpdateProgressBar() == false)
                                return;
                        }
                    }
                }
            }
        } // CreateMarkings()

        /// <summary>
        /// Create folds 3d
        /// </summary>
        private void CreateFolds()
        {
            // Folds are present only for non-deformed meshes, so deformed parts leave folds3d
            // null.
            if (folds != null && folds.Solids != null)
            {
                if (folds.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Initialisation des informations graphiques (plis 3D).."));

                    if (RefreshProgressBar() == true)
                    {
                        // Entities
                        folds3d = new List<Entity>();

                        // For all items..
                        foreach (SolidData solidData in folds.Solids)
                        {
                            if (solidData.Solid != null && solidData.ElementData != null)
                            {
                                PrimitiveSolid solid = solidData.Solid as PlanarSolid;
                                if (solid != null)
                                {
                                    List<Entity> entities = solid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                    if (entities != null && entities.Count > 0)
                                    {
                                        foreach (Entity entity in entities)
                                        {
                                            folds3d.Add(entity);

                                            if (solidData.ElementData.Color != Color.Empty)
                                            {
                                                entity.ColorMethod = colorMethodType.byEntity;
                                                entity.Color = solidData.ElementData.Color;

                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency == true)
                                                    entity.Color = Color.FromArgb(127, entity.Color);
                                            }

                                            // Virtual folds get their named line type and light
                                            // gray color when the viewport defines that line type.
                                            if (solidData.ElementData.IsVirtual == true)
                                            {
                                                if (viewport.LineTypes.Contains("Solid_jonc") == true)
                                                {
                                                    entity.LineTypeMethod = colorMethodType.byEntity;
                                                    entity.LineTypeName = "Solid_jonc";
                                                    entity.Color = Color.LightGray;
                                                }
                                            }

                                            if (IsCanceled() == true)
                                                return;
                                        }
                                    }
                                }
                            }

                            if (UpdateProgressBar() == false)
                                return;
                        }
                    }
                }
            }
        } // CreateFolds()

        /// <summary>
        /// Create hole legends 2d
        /// </summary>
        private void CreateHoleLegends2d()
        {
            // Legends are not geometry: each LegendData is wrapped as a 2D legend item and nothing
            // is added to the viewport here.
            if (holeLegends != null && holeLegends.Legends != null)
            {
                if (holeLegends.Legends.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Initialisation des informations graphiques (Légendes).."));

                    if (RefreshProgressBar() == true)
                    {
                        // Entities
                        holeLegends2d = new List<GraphicLegendItem>();

                        // For all items..
                        foreach (LegendData legendData in holeLegends.Legends)
                        {
                            // No per-item null or content test is made here. Labels and colors
                            // were already required by CheckGraphicsData.
                            GraphicLegendItem legend = new GraphicLegendItem(legendData);
                            holeLegends2d.Add(legend);

                            // A false update stops wrapping, leaving the legends created so far in
                            // holeLegends2d.
                            if (UpdateProgressBar() == false)
                                return;
                        }
                    }
                }
            }
        } // CreateHoleLegends2d()

        /// <summary>
        /// Create brep
        /// </summary>
        private void CreateProfile3d()
        {
            // No profile, or a profile without a brep, leaves profile3d null. That is the normal
            // case when complex part management is off.
            if (profile != null && profile.Brep != null)
            {
                if (RefreshProgressBar() == true)
                {
                    // BrepData 3d
                    profile3d = ValvoNia.Cad.Graphics.EyeshotHelper.ToBrep(profile.Brep);

                    // The element color is read without a null test on ElementData, unlike the
                    // solid loops that skip items without element data.
                    profile3d.Color = profile.ElementData.Color;

                    if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency == true)
                    {
                        profile3d.Color = Color.FromArgb(127, profile3d.Color);
                    }

                    // byParent makes the brep's own color the source for its rendering, in place
                    // of the default color method.
                    profile3d.ColorMethod = colorMethodType.byParent;

                    // Profile faces
                    Brep.Face[] faces = profile3d.Faces;
                    // Each face is colored too, so the faces agree with the brep color set above.
                    foreach (Brep.Face face in faces)
                    {
                        face.Color = profile.ElementData.Color;

                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency == true)
                        {
                            // profile3d.Color already holds the element RGB, and FromArgb replaces
                            // its alpha with 127 again. Faces therefore end up with the same color
                            // as the brep.
                            face.Color = Color.FromArgb(127, profile3d.Color);
                        }
                    }

                    // Adding the brep to the viewport is handed to multiThreading.InvokeMethod,
                    // not done directly from this worker thread.
                    multiThreading.InvokeMethod(new MethodInvoker(AddBrepEntityToViewportLayer));
                }
            }
        } // CreateProfile3d()

        /// <summary>
        /// Create champfers
        /// </summary>
        private void CreateChampfers()
        {
            // Chamfers produce pins rather than their own geometry. chamfers3d collects those
            // pins.
            if (chamfers != null)
            {
                if (chamfers.Solids != null && chamfers.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Initialisation des informations graphiques (Chanfreins).."));
                    if (RefreshProgressBar() == true)
                    {
                        // Entities
                        chamfers3d = new List<Entity>();

                        // For all items..
                        foreach (SolidData solidData in chamfers.Solids)
                        {
                            // Data
                            if (solidData.Solid != null && solidData.ElementData != null)
                            {
                                // The condition reduces to skipping a chamfer only when
                                // ShowMachinedSolids is on and the chamfer is virtual. Example:
                                // option off converts all chamfers; option on converts only
                                // non-virtual ones.
                                if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids
                                    || (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids && !solidData.ElementData.IsVirtual))
                                {
                                    // Only planar chamfer solids are converted. Other types are
                                    // skipped while the bar still advances.
                                    PlanarSolid solid = solidData.Solid as PlanarSolid;
                                    if (solid != null)
                                    {
                                        // Every entity of the solid gives its own set of pins.
                                        List<Entity> entities = solid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                        if (entities != null && entities.Count > 0)
                                        {
                                            foreach (Entity entity in entities)
                                            {
                                                // Each pin set is built from the entity's first and
                                                // last vertex, with light gray and the chamfer's
                                                // element color as its two colors. The entity needs
                                                // at least one vertex for Vertices[0] to succeed.
                                                var pin = CreatePin(solidData, entity.Vertices[0], entity.Vertices.Last(), false, 0.65, Color.LightGray, solidData.ElementData.Color);

                                                // pin is declared inside the loop, so each queued
                                                // delegate captures its own pin list and not the
                                                // last one created.
                                                multiThreading.InvokeMethod(new MethodInvoker(() =>
                                                {
                                                    // The pins reach the viewport only if a "pin" layer
                                                    // exists. They are still kept in chamfers3d either
                                                    // way.
                                                    if (viewport.Layers.Contains("pin"))
                                                    {
                                                        pin.ForEach(p => { viewport.Entities.Add(p, "pin"); });
                                                    }
                                                }));

                                                // Pins are added to the result list whether or not
                                                // the viewport layer exists.
                                                chamfers3d.AddRange(pin);

                                                // Cancellation is checked after each entity's pins
                                                // are queued, so pins already queued are still added
                                                // to the viewport.
                                                if (IsCanceled() == true)
                                                    return;
                                            }//foreach
                                        }
                                    }
                                }
                            }

                            // The bar advances once per chamfer solid, including solids skipped by
                            // the virtual test or the type test.
                            if (UpdateProgressBar() == false)
                                return;
                        }
                    }
                }
            }
        }// CreateChampfers()

        /// <summary>
        /// Add the profile brep to its viewport layer
        /// </summary>
        private void AddBrepEntityToViewportLayer()
        {
            // The brep is added to the "Face de pliage" layer only if the viewport defines that
            // layer. Otherwise it is not shown, though the Brep property still returns it.
            if (viewport.Layers.Contains("Face de pliage")){
                viewport.Entities.Add(profile3d, "Face de pliage");
            }
        }
        #endregion Methods
    }
} // ElnoRa.Graphics.WorkUnits
