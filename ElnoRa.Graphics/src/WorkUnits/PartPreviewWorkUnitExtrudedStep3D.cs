/*
 * Builds the 3D preview of an extruded part on a background worker and puts its pieces into named
 * layers of an Eyeshot viewport. DoWork runs a fixed pipeline: reset the fields, pick the solid
 * collections from the part's graphics data, check that every solid has an accepted primitive
 * type, then model. Modeling turns the outline solids into gray meshes in profileOutlineSolids and
 * subtracts inlines, chamfers, millings and holes from them, while scribings, markings and pin
 * chamfers go straight into their own layers. The final shape shown is the cut outline solids if
 * any remain, else the B-Rep, else the plain profile solid.
 */
using ValvoNia.Base;
using ObjectType = Jalvavel.Graphics.ObjectType;
using DeformationState = Jalvavel.Graphics.DeformationState;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Threading;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Thread = System.Threading.Thread;

namespace ElnoRa.Graphics.WorkUnits
{
    /// <summary>
    /// Provides the 3D work unit for <see cref="PartObject"/>.
    /// </summary>
    /// <seealso cref="PreviewWorkUnitSolid3D" />
    public sealed class PartPreviewWorkUnitExtrudedStep3D : PreviewWorkUnitSolid3D
    {
        #region Fields

        /// <summary>
        /// Profile type read from the part graphics. InitializeData resets it to 0 and
        /// LoadGraphicsData sets it; nothing else in this class reads it.
        /// </summary>
        private ProfileType
            profileType;

        /// <summary>
        /// Section type of the first CAM3D profile, or 0 when there is none. LoadProfileOutlines
        /// builds outlines differently when it equals SectionType.SYMMETRICAL.
        /// </summary>
        private SectionType
            sectionType;

        /// <summary>
        /// True when the chosen profile solid is in the Deformed state. The choice of every other
        /// solid collection depends on it, so the profile solid must be picked first.
        /// </summary>
        private bool
            deformed;

        /// <summary>
        /// Profile solid of the part. Picked from real deformed, fast deformed, real, then fast
        /// data, in that order. Its mesh becomes the final shape only when no outline solids and no
        /// B-Rep are shown.
        /// </summary>
        private SolidData
            solidData;

        /// <summary>
        /// Solid collections picked by LoadGraphicsData, deformed when available, and checked by
        /// type in CheckGraphicsData. Each is null when the part graphics carry no such data.
        /// </summary>
        private SolidCollectionData
            inlineSolids,
            outlineSolids,
            fastScribingSolids,
            realMillingSolids,
            fastMarkingSolids,
            chamferSolids,
            realHoleSolids;

        /// <summary>
        /// Hole legend data. Loaded only when the ActivateHoles modeling option is on.
        /// </summary>
        private LegendCollectionData
            holeLegends;

        /// <summary>
        /// B-Rep data of the part profile. Loaded only when Param.ComplexPartManagement is set.
        /// </summary>
        private BrepData
            brepData;

        /// <summary>
        /// Gray outline meshes that the modeling steps cut into. Built by LoadProfileOutlines and
        /// changed in place by the later Load methods: pieces are replaced, appended, or, for
        /// chamfers, added.
        /// </summary>
        private List<Solid>
            profileOutlineSolids;

        /// <summary>
        /// Meshes made by each modeling step. Each list stays null when its collection is null or
        /// empty, or when progress refresh fails before the list is made.
        /// </summary>
        private List<Entity>
            inlines,
            scribings,
            millings,
            markings,
            chamfers,
            holes;

        /// <summary>
        /// Legend items wrapped from holeLegends by LoadHoleLegends. They are exposed through
        /// HoleLegends and are not added to the viewport here.
        /// </summary>
        private List<GraphicLegendItem>
            holeLegendItems;
        
        /// <summary>
        /// Eyeshot B-Rep built by LoadPartThreeDimensionalShapes and added to the "B-Rep" layer.
        /// </summary>
        private Brep
            brep;

        /// <summary>
        /// First mesh of the profile solid. LoadPartThreeDimensionalShape fills it when neither
        /// outline solids nor a B-Rep are shown.
        /// </summary>
        private Solid
            sealFirstScribingSolid;

        #endregion

        #region Wrappers

        /// <summary>
        /// Gets the inlines.
        /// </summary>
        internal List<Entity> Inlines
        {
            // Null until LoadInlines builds the list. The entities are only collected here; no
            // layer of the viewport receives them from this class.
            get { return inlines; }
        }

        /// <summary>
        /// Gets the scribings.
        /// </summary>
        internal List<Entity> Scribings
        {
            // Null until LoadScribings runs. Each entity listed here is also queued for the
            // "Scribings" layer.
            get { return scribings; }
        }

        /// <summary>
        /// Gets the millings.
        /// </summary>
        internal List<Entity> Millings
        {
            // Null until LoadMillings runs. The solids are listed after being scaled by 1.0001 and
            // are not added to a layer here.
            get { return millings; }
        }

        /// <summary>
        /// Gets the markings.
        /// </summary>
        internal List<Entity> Markings
        {
            // Null until LoadMarkings runs. Each entity listed here is also queued for the
            // "Markings" layer.
            get { return markings; }
        }

        /// <summary>
        /// Gets the chamfers.
        /// </summary>
        internal List<Entity> Chamfers
        {
            // Holds swept chamfer meshes and the pin entities made from planar chamfers. Only the
            // pin entities are queued for the "Chamfers" layer.
            get { return chamfers; }
        }

        /// <summary>
        /// Gets the holes.
        /// </summary>
        internal List<Entity> Holes
        {
            // Null until LoadHoles runs. The hole meshes are listed here and also subtracted from
            // the outline solids.
            get { return holes; }
        }

        /// <summary>
        /// Gets the hole legends.
        /// </summary>
        internal List<GraphicLegendItem> HoleLegends
        {
            // Null unless hole legends were loaded, which requires the ActivateHoles option.
            get { return holeLegendItems; }
        }

        /// <summary>
        /// Gets the BREP.
        /// </summary>
        internal Brep Brep
        {
            // Null unless the B-Rep path was taken in RunModeling.
            get { return brep; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PartPreviewWorkUnitExtrudedStep3D"/> class.
        /// </summary>
        /// <param name="viewport">The viewport.</param>
        public PartPreviewWorkUnitExtrudedStep3D(Viewports.ViewportEyeshot3D viewport) : base(viewport)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Performs work based on the specified <paramref name="doWorkEventArgs" /> object.
        /// </summary>
        /// <param name="worker">The worker.</param>
        /// <param name="doWorkEventArgs">The <see cref="DoWorkEventArgs" /> object.</param>
        public override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
        {
            #region Thread Pool

            // Registers the worker thread in the application thread pool. A failure here is
            // swallowed so that the modeling still runs.
            try
            {
                // Only an unnamed thread is named and added, and only when the pool's thread list
                // exists. A thread already named by an earlier run is left alone.
                if (string.IsNullOrEmpty(Thread.CurrentThread.Name) && ValvoNia.Base.Threading.ThreadPool.ThreadList != null)
                {
                    // The fixed name marks the thread as registered by this work unit. The finally
                    // block compares against it before removing the thread.
                    Thread.CurrentThread.Name = "{238FA7A1-DEC8-4692-9EB8-066FCF9F6BB1}";
                    ValvoNia.Base.Threading.ThreadPool.AddThread(Thread.CurrentThread, ThreadType.Task);
                }
            }
            catch { }

            #endregion

            #region DoWork

            // The base work runs before this class resets and loads its own data.
            base.DoWork(worker, doWorkEventArgs);

            #endregion

            #region Modeling

            try
            {
                #region SetMode

                // SetMode, InitializeData, LoadGraphicsData, CheckGraphicsData and RunModeling
                // must run in this order. Each step reads fields filled by the one before.
                SetMode();

                #endregion

                #region InitializeData

                InitializeData();

                #endregion

                #region LoadGraphicsData

                // A load or check failure clears partialView and throws a GraphicException. The
                // catch below stores it in this.exception, so DoWork itself does not throw and
                // callers must inspect that field.
                if (LoadGraphicsData())
                {
                    if (CheckGraphicsData())
                    {
                        #region RunModeling

                        RunModeling();

                        #endregion
                    }
                    else
                    {
                        #region ExitModeling

                        // Clears partialView before throwing, so a part whose solids fail the type
                        // check is not shown as a partial preview.
                        partialView = false;
                        
                        throw new GraphicException(EntityErrorType.INCORRECT_GRAPHIC_DATA, string.Empty);

                        #endregion
                    }
                }
                else
                {
                    #region ExitModeling

                    // Same exit as a failed check: graphics data that cannot be loaded is reported
                    // as INCORRECT_GRAPHIC_DATA.
                    partialView = false;
                    
                    throw new GraphicException(EntityErrorType.INCORRECT_GRAPHIC_DATA, string.Empty);

                    #endregion
                }

                #endregion

                #region End of Work

                // Reached only when RunModeling returns normally, including after it stops early
                // on cancellation.
                SetProgressBarText(Traduction.TradWord("eae82a19e7f54219ff91b21d6ba3b544"));

                RefreshProgressBar();

                #endregion
            }
            catch (Exception exception) { this.exception = exception; }
            #region Thread Pool

            finally
            {
                // Removes the thread only if it carries the marker name. This also covers a thread
                // named in an earlier call on the same pool thread.
                if (Thread.CurrentThread.Name == "{238FA7A1-DEC8-4692-9EB8-066FCF9F6BB1}") ValvoNia.Base.Threading.ThreadPool.RemoveThread(Thread.CurrentThread);
            }

            #endregion

            #endregion
        }

        /// <summary>
        /// Determines whether the graphics has changed.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <returns><c>true</c> if the graphics has changed, otherwise false.</returns>
        protected internal override bool GraphicsChanged(GraphicsObject graphics)
        {
            // Any change the base class sees wins. Otherwise a change is reported only when both
            // the current and the new graphics are PartObject.
            if (base.GraphicsChanged(graphics)) return true;
            if (this.graphics is PartObject)
            {
                if (graphics is PartObject)
                {
                    PartObject a = (PartObject)this.graphics;
                    PartObject b = (PartObject)graphics;
                    // Uses the != operator of PartObject. A non-part current or new graphics
                    // object falls through to false.
                    return a != b;
                }
            }
            return false;
        }

        /// <summary>
        /// Initializes the data.
        /// </summary>
        protected internal override void InitializeData()
        {
            // Clears every field, so a reused work unit cannot show meshes from a previous part.
            // sectionType is not reset here; LoadGraphicsData sets it to 0 before reading the
            // profile.
            base.InitializeData();

            profileType = 0;
            deformed = false;

            solidData = null;
            inlineSolids = null;
            outlineSolids = null;
            fastScribingSolids = null;
            realMillingSolids = null;
            fastMarkingSolids = null;
            chamferSolids = null;
            realHoleSolids = null;
            
            holeLegends = null;
            brepData = null;

            profileOutlineSolids = null;

            inlines = null;
            scribings = null;
            millings = null;
            markings = null;
            chamfers = null;
            holes = null;

            holeLegendItems = null;
            brep = null;

            sealFirstScribingSolid = null;
        }

        /// <summary>
        /// Loads the graphics data. And counts the total element to load.
        /// </summary>
        /// <returns><c>true</c> if graphics data is correctly loaded, otherwise false.</returns>
        protected override bool LoadGraphicsData()
        {
            // Fails at once, returning false, when the progress refresh fails or the graphics is
            // not a part. DoWork then throws INCORRECT_GRAPHIC_DATA.
            SetProgressBarText(Traduction.TradWord("fcafad6bb7b3cd7282ab072162f462d5"));
            if (RefreshProgressBar() && graphics.Type == ObjectType.Part)
            {
                PartObject part = (PartObject)graphics;
                // Both the entity list and the part graphics are required; if either is null the
                // method returns false.
                if (part.Entities != null && part.Part != null)
                {
                    PartGraphics partGraphics = part.Part;

                    profileType = partGraphics.GetProfileType();
                    sectionType = 0;

                    if (partGraphics != null)
                    {
                        #region Profile Solid

                        // Reads the section type from the first CAM3D profile. Each link of the
                        // chain may be null, and then sectionType stays 0.
                        Profile cam3DProfile = partGraphics.CAM3D?.Cam3D?.BaseData?.Profiles?.FirstOrDefault();
                        if (cam3DProfile != null)
                        {
                            this.sectionType = cam3DProfile.Type;
                        }

                        // Takes the first non-null profile solid in the order real deformed, fast
                        // deformed, real, fast. Example: with only fast non-deformed data present,
                        // the fourth choice is used and deformed stays false.
                        solidData = partGraphics.RealDeformedPartProfileSolid;
                        if (solidData == null) solidData = partGraphics.FastDeformedPartProfileSolid;
                        if (solidData == null) solidData = partGraphics.RealPartProfileSolid;
                        if (solidData == null) solidData = partGraphics.FastPartProfileSolid;
                        // The deformation state of the chosen profile decides whether the deformed
                        // variants of all other collections are tried first.
                        if (solidData != null) deformed = solidData.ItemData.Deformation == DeformationState.Deformed;

                        // Each section checks for cancellation and returns false, which DoWork
                        // reports like invalid data.
                        if (IsCanceled()) return false;

                        #endregion

                        #region Outline Solids

                        // With a deformed profile, deformed outlines are tried first. The
                        // non-deformed outlines are the fallback whenever the deformed ones are
                        // null.
                        if (deformed) outlineSolids = partGraphics.DeformedOutlineSolids;
                        if (outlineSolids == null)
                        {
                            if (deformed) outlineSolids = partGraphics.DeformedOutlineSolids;
                            if (outlineSolids == null) outlineSolids = partGraphics.OutlineSolids;
                        }

                        if (IsCanceled()) return false;

                        #endregion

                        #region Inline Solids

                        // Same rule as the outlines: deformed inlines when the profile is
                        // deformed, otherwise or if absent the plain inlines.
                        if (deformed) inlineSolids = partGraphics.DeformedInlineSolids;
                        if (inlineSolids == null)
                        {
                            // Recupero delle inlines deformate, altrimenti quelle non deformate
                            if (deformed) inlineSolids = partGraphics.DeformedInlineSolids;
                            if (inlineSolids == null) inlineSolids = partGraphics.InlineSolids;
                        }

                        if (IsCanceled()) return false;
                        #endregion

                        #region Fast Scribing Solids

                        // Uses the fast scribing data, deformed when the profile is deformed and
                        // that data exists.
                        if (deformed) fastScribingSolids = partGraphics.FastDeformedScribingSolids;
                        if (fastScribingSolids == null)
                        {
                            // Recupero delle scribings veloci deformate, altrimenti quelle non deformate
                            if (deformed) fastScribingSolids = partGraphics.FastDeformedScribingSolids;
                            if (fastScribingSolids == null) fastScribingSolids = partGraphics.FastScribingSolids;
                        }

                        if (IsCanceled()) return false;

                        #endregion

                        #region Real Milling Solids

                        // Uses the real milling data, with the same deformed-first fallback.
                        if (deformed) realMillingSolids = partGraphics.RealDeformedMillingSolids;
                        if (realMillingSolids == null)
                        {
                            // Recupero delle millings reali deformate, altrimenti quelle non deformate
                            if (deformed) realMillingSolids = partGraphics.RealDeformedMillingSolids;
                            if (realMillingSolids == null) realMillingSolids = partGraphics.RealMillingSolids;
                        }

                        if (IsCanceled()) return false;

                        #endregion

                        #region Fast Marking Solids

                        // Uses the fast marking data, with the same deformed-first fallback.
                        if (deformed) fastMarkingSolids = partGraphics.FastDeformedMarkingSolids;
                        if (fastMarkingSolids == null)
                        {
                            // Recupero delle markings veloci deformate, altrimenti quelle non deformate
                            if (deformed) fastMarkingSolids = partGraphics.FastDeformedMarkingSolids;
                            if (fastMarkingSolids == null) fastMarkingSolids = partGraphics.FastMarkingSolids;
                        }

                        if (IsCanceled()) return false;

                        #endregion

                        #region Chamfer Solids

                        // Uses the chamfer data, with the same deformed-first fallback.
                        if (deformed) chamferSolids = partGraphics.DeformedChamferSolids;
                        if (chamferSolids == null)
                        {
                            // Recupero delle chamfers deformate, altrimenti quelle non deformate
                            if (deformed) chamferSolids = partGraphics.DeformedChamferSolids;
                            if (chamferSolids == null) chamferSolids = partGraphics.ChamferSolids;
                        }

                        if (IsCanceled()) return false;

                        #endregion

                        #region Real Holes Solids

                        // Holes follow their own rule. A deformed profile takes real deformed
                        // holes, then fast deformed holes, and never the non-deformed ones. A
                        // non-deformed profile takes only the real holes and has no fast fallback.
                        if (deformed)
                        {
                            realHoleSolids = partGraphics.RealDeformedHoleSolids;
                            if (realHoleSolids == null) realHoleSolids = partGraphics.FastDeformedHoleSolids;
                        }
                        else realHoleSolids = partGraphics.RealHoleSolids;

                        if (IsCanceled()) return false;

                        // Hole legends are loaded only when the ActivateHoles modeling option is
                        // on; otherwise holeLegends stays null.
                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles)
                            holeLegends = partGraphics.HoleLegends;

                        if (IsCanceled()) return false;

                        #endregion

                        #region Brep

                        // Without complex part management brepData stays null, so RunModeling can
                        // never choose the B-Rep path.
                        if (Param.ComplexPartManagement) brepData = partGraphics.PartProfileBrep;

                        if (IsCanceled()) return false;

                        #endregion

                        // Success does not require any collection other than the part itself;
                        // every solid field may still be null here.
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks the graphics data. And counts the limited total element.
        /// </summary>
        /// <returns><c>true</c> if graphics data is correctly loaded, otherwise false.</returns>
        protected override bool CheckGraphicsData()
        {
            // Validates the primitive type of every loaded solid and counts one progress step per
            // solid. A single null or unexpected solid makes the whole preview fail.
            SetProgressBarText(Traduction.TradWord("c262c5cdab1de094540358500add5ca3"));
            if (RefreshProgressBar())
            {
                #region Profile Solid

                // Profile solid must be an ExtrudedSolid or a SweptSolid.
                if (solidData != null)
                {
                    if (solidData.Solid == null) return false;
                    if (!(solidData.Solid is ExtrudedSolid))
                    {
                        if (!(solidData.Solid is SweptSolid)) return false;
                    }

                    // Each accepted solid adds one step, and the bar is reinitialized with the new
                    // total. Example: a profile solid plus 3 outline solids and 2 holes raises
                    // pgbTotal by 6.
                    pgbTotal++;
                    InitializeProgressBar(pgbTotal);

                    if (IsCanceled()) return false;

                    #region Outline Solids

                    // Outline solids must each be an ExtrudedSolid, since LoadProfileOutlines
                    // handles only that type.
                    if (outlineSolids != null)
                    {
                        if (outlineSolids.Solids != null && outlineSolids.Solids.Count > 0)
                        {
                            foreach (SolidData solidData in outlineSolids.Solids)
                            {
                                if (solidData.Solid == null) return false;
                                if (!(solidData.Solid is ExtrudedSolid)) return false;

                                pgbTotal++;
                                InitializeProgressBar(pgbTotal);

                                RefreshProgressBar();
                            }
                        }
                    }

                    if (IsCanceled()) return false;

                    #endregion

                    #region Inline Solids

                    // Inline solids must each be an ExtrudedSolid, matching the cast in
                    // LoadInlines.
                    if (inlineSolids != null)
                    {
                        if (inlineSolids.Solids != null && inlineSolids.Solids.Count > 0)
                        {
                            foreach (SolidData solidData in inlineSolids.Solids)
                            {
                                if (solidData.Solid == null) return false;
                                if (!(solidData.Solid is ExtrudedSolid)) return false;

                                pgbTotal++;
                                InitializeProgressBar(pgbTotal);

                                RefreshProgressBar();
                            }
                        }
                    }

                    if (IsCanceled()) return false;

                    #endregion

                    #region Fast Scribing Solids

                    // Scribing solids must be PlanarSolid, which LoadScribings turns into 3D
                    // entities rather than solids.
                    if (fastScribingSolids != null)
                    {
                        if (fastScribingSolids.Solids != null && fastScribingSolids.Solids.Count > 0)
                        {
                            foreach (SolidData solidData in fastScribingSolids.Solids)
                            {
                                if (solidData.Solid == null) return false;
                                if (!(solidData.Solid is PlanarSolid)) return false;

                                pgbTotal++;
                                InitializeProgressBar(pgbTotal);

                                RefreshProgressBar();
                            }
                        }
                    }

                    if (IsCanceled()) return false;

                    #endregion

                    #region Real Milling Solids

                    // Milling solids must be ExtrudedSolid, matching LoadMillings.
                    if (realMillingSolids != null)
                    {
                        if (realMillingSolids.Solids != null && realMillingSolids.Solids.Count > 0)
                        {
                            foreach (SolidData solidData in realMillingSolids.Solids)
                            {
                                if (solidData.Solid == null) return false;
                                if (!(solidData.Solid is ExtrudedSolid)) return false;

                                pgbTotal++;
                                InitializeProgressBar(pgbTotal);

                                RefreshProgressBar();
                            }
                        }
                    }

                    if (IsCanceled()) return false;

                    #endregion

                    #region Fast Marking Solids

                    // Marking solids must be TextSolid, matching LoadMarkings.
                    if (fastMarkingSolids != null)
                    {
                        if (fastMarkingSolids.Solids != null && fastMarkingSolids.Solids.Count > 0)
                        {
                            foreach (SolidData solidData in fastMarkingSolids.Solids)
                            {
                                if (solidData.Solid == null) return false;
                                if (!(solidData.Solid is TextSolid)) return false;

                                pgbTotal++;
                                InitializeProgressBar(pgbTotal);

                                RefreshProgressBar();
                            }
                        }
                    }

                    if (IsCanceled()) return false;

                    #endregion

                    #region Chamfers

                    // Chamfers may be SweptSolid, which is cut from the outlines, or PlanarSolid,
                    // which becomes pins; anything else fails.
                    if (chamferSolids != null)
                    {
                        if (chamferSolids.Solids != null && chamferSolids.Solids.Count > 0)
                        {
                            foreach (SolidData solidData in chamferSolids.Solids)
                            {
                                if (solidData.Solid == null) return false;
                                if (!(solidData.Solid is SweptSolid))
                                {
                                    if (!(solidData.Solid is PlanarSolid)) return false;
                                }

                                pgbTotal++;
                                InitializeProgressBar(pgbTotal);

                                RefreshProgressBar();
                            }
                        }
                    }

                    if (IsCanceled()) return false;

                    #endregion

                    #region Holes

                    // Holes may be ExtrudedSolid, ConeSolid, SpringSolid or PlanarSolid. LoadHoles
                    // treats them all through PrimitiveSolid.GetSolids3D.
                    if (realHoleSolids != null)
                    {
                        if (realHoleSolids.Solids != null && realHoleSolids.Solids.Count > 0)
                        {
                            foreach (SolidData solidData in realHoleSolids.Solids)
                            {
                                if (solidData.Solid == null) return false;
                                if (!(solidData.Solid is ExtrudedSolid))
                                {
                                    if (!(solidData.Solid is ConeSolid))
                                    {
                                        if (!(solidData.Solid is SpringSolid))
                                        {
                                            if (!(solidData.Solid is PlanarSolid)) return false;
                                        }
                                    }
                                }

                                pgbTotal++;
                                InitializeProgressBar(pgbTotal);

                                RefreshProgressBar();
                            }
                        }
                    }

                    #endregion

                    #region End of Work

                    // When a profile solid exists the method returns here, so the B-Rep block
                    // below runs only when solidData is null.
                    return RefreshProgressBar();

                    #endregion
                }

                #endregion

                #region Brep

                // The B-Rep block requires a non-null Brep and adds one progress step for it.
                if (brepData != null)
                {
                    if (brepData.Brep == null) return false;
                    pgbTotal++;
                    InitializeProgressBar(pgbTotal);

                    return RefreshProgressBar();
                }

                #endregion
            }
            // Also reached when neither a profile solid nor B-Rep data was loaded, so such a part
            // fails the check.
            return false;
        }

        /// <summary>
        /// Executes modeling.
        /// </summary>
        protected override void RunModeling()
        {
            // The steps run in a fixed order. Outlines come first because every later cutting step
            // reads profileOutlineSolids, and chamfers come before millings and holes so that
            // shown chamfer solids are cut as well.
            SetProgressBarText(Traduction.TradWord("9ea237f9a0ab2ef70a7277b67c42216a"));
            if (RefreshProgressBar() && viewport != null)
            {
                LoadProfileOutlines();
                if (IsCanceled()) return;

                LoadInlines();
                if (IsCanceled()) return;

                LoadChamfers();
                if (IsCanceled()) return; 

                LoadScribings();
                if (IsCanceled()) return;

                LoadMillings();
                if (IsCanceled()) return;

                LoadMarkings();
                if (IsCanceled()) return;

                LoadHoles();
                if (IsCanceled()) return;

                LoadHoleLegends();
                if (IsCanceled()) return;

                // Picks a single final shape. Cut outline solids win, then the B-Rep when complex
                // part management is on, and the plain profile mesh only as the last resort.
                if (profileOutlineSolids != null && profileOutlineSolids.Count > 0)
                {
                    LoadPartThreeDimensionalSolids();
                    // The result of the cancel check is ignored because nothing follows; it is
                    // called only for its side effect.
                    IsCanceled();
                    return;
                }

                if (Param.ComplexPartManagement && brepData != null)
                {
                    LoadPartThreeDimensionalShapes();
                    IsCanceled();
                    return;
                }

                LoadPartThreeDimensionalShape();

                IsCanceled();
            }
        }

        #region LoadProfileOutlines

        /// <summary>
        /// Loads the outline profiles.
        /// </summary>
        private void LoadProfileOutlines()
        {
            // Skipped entirely when there are no outline solids; profileOutlineSolids then stays
            // null.
            if (outlineSolids != null && outlineSolids.Solids != null && outlineSolids.Solids.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord("2cb6322eab9a9cf6ed99bdc2031e4fac"));
                if (RefreshProgressBar())
                {
                    profileOutlineSolids = new List<Solid>();
                    foreach (SolidData solidData in outlineSolids.Solids)
                    {
                        if (solidData.Solid != null)
                        {
                            // Skips solids without element data and those whose subtype is
                            // CUTTED_PART.
                            if (solidData.ElementData != null && solidData.ElementData.Subtype != ElementSubtype.CUTTED_PART)
                            {
                                // Virtual elements are dropped only when ShowMachinedSolids is on;
                                // with it off every element passes this test.
                                if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids
                                    || !solidData.ElementData.IsVirtual)
                                {
                                    PrimitiveSolid primitiveSolid = solidData.Solid;

                                    if (primitiveSolid is ExtrudedSolid extrudedSolid)
                                    {
                                        #region Ricavare linea PARETE PICCOLA del profilo solido

                                        // A non-symmetrical section uses the outline's own meshes,
                                        // colored gray by entity.
                                        if (sectionType != SectionType.SYMMETRICAL)
                                        {
                                            List<Solid> solids = extrudedSolid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                            if (solids != null && solids.Count > 0) foreach (Solid solid in solids)
                                            {
                                                solid.ColorMethod = colorMethodType.byEntity;
                                                solid.Color = Color.Gray;

                                                profileOutlineSolids.Add(solid);
                                            }
                                        }
                                        else
                                        {
                                            #region Intersezione tra la faccia attuale e la faccia placeholder

                                            // Symmetrical case: the outline is extended through
                                            // the whole profile and intersected with the profile
                                            // mesh. The profile must mesh to exactly one solid, or
                                            // this outline is skipped.
                                            List<Solid> solids = this.solidData.Solid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                            if (solids != null && solids.Count == 1)
                                            {
                                                Solid firstSolid = solids.First();
                                                if (firstSolid != null)
                                                {
                                                    // Clones the outline and extrudes it by the
                                                    // profile's box depth. Example: a profile box Z of
                                                    // 6000 and an outline extrusion of (0,0,20) give a
                                                    // clone extruded 6000, later shifted by (0,0,20).
                                                    ExtrudedSolid solid = (ExtrudedSolid)extrudedSolid.Clone();
                                                    solid.Extrusion.Z = firstSolid.BoxSize.Z;
                                                    // The clone must also mesh to exactly one solid
                                                    // before it can be used.
                                                    List<Solid> solids2 = solid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                                    if (solids2 != null && solids2.Count == 1)
                                                    {
                                                        Solid lastSolid = solids2.First();
                                                        if (lastSolid != null)
                                                        {
                                                            // Shifts the long mesh by the original outline
                                                            // extrusion vector before the intersection with the
                                                            // profile mesh.
                                                            lastSolid.Translate(extrudedSolid.Extrusion.ToVector3D());
                                                            Solid[] objs = Solid.Intersection(firstSolid, lastSolid);
                                                            // Keeps the intersection only when it yields exactly
                                                            // one solid; zero or several pieces drop this
                                                            // outline.
                                                            if (objs != null && objs.Length == 1)
                                                            {
                                                                profileOutlineSolids.Add(objs[0]);
                                                                profileOutlineSolids.Last().ColorMethod = colorMethodType.byEntity;
                                                                profileOutlineSolids.Last().Color = Color.Gray;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            #endregion
                                        }

                                        #endregion
                                    }
                                }
                            }
                        }

                        // Advances one progress step per outline, including skipped ones, and
                        // stops when UpdateProgressBar returns false.
                        if (!UpdateProgressBar()) return;
                    }
                }
            }
        }

        #endregion

        #region LoadInlines

        /// <summary>
        /// Loads the inlines.
        /// </summary>
        private void LoadInlines()
        {
            // Runs only with inline solids. The loop below reads profileOutlineSolids, which
            // LoadProfileOutlines must have created.
            if (inlineSolids != null && inlineSolids.Solids != null && inlineSolids.Solids.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord("d46ffbbcac09463d881a99935d6a2cc0"));
                if (RefreshProgressBar())
                {
                    inlines = new List<Entity>();
                    foreach (SolidData solidData in inlineSolids.Solids)
                    {
                        if (solidData.Solid != null)
                        {
                            if (solidData.ElementData != null)
                            {
                                if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids
                                    || !solidData.ElementData.IsVirtual)
                                {
                                    PrimitiveSolid primitiveSolid = solidData.Solid;
                                    if (primitiveSolid is ExtrudedSolid extrudedSolid)
                                    {
                                        // Each inline extrusion may mesh to several solids; each
                                        // is listed with the element color and then cut from the
                                        // outlines.
                                        List<Solid> solids = extrudedSolid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                        if (solids != null && solids.Count > 0)
                                        {
                                            foreach(Solid solid in solids)
                                            {
                                                inlines.Add(solid);
                                                inlines.Last().ColorMethod = colorMethodType.byEntity;
                                                inlines.Last().Color = solidData.ElementData.Color;

                                                // Count is re-read on every pass, so pieces appended
                                                // during this loop are also cut by the same inline
                                                // solid.
                                                for (int stepIndex = 0; stepIndex < profileOutlineSolids.Count; stepIndex++)
                                                {
                                                    Solid[] solidsByRemove = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidsByRemove(profileOutlineSolids[stepIndex], solid, true);
                                                    if (solidsByRemove != null && solidsByRemove.Length > 0)
                                                    {
                                                        // The first remaining piece replaces the outline in
                                                        // place and any further pieces are appended.
                                                        // Example: an outline split in two keeps one piece
                                                        // at stepIndex and adds the other at the end.
                                                        profileOutlineSolids[stepIndex] = solidsByRemove[0];
                                                        for (int partIndex = 1; partIndex < solidsByRemove.Length; partIndex++) profileOutlineSolids.Add(solidsByRemove[partIndex]);
                                                    }

                                                    // Returns from the whole method on cancellation,
                                                    // leaving the outlines partly cut.
                                                    if (IsCanceled()) return;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (!UpdateProgressBar()) return;
                    }
                }
            }
        }

        #endregion

        #region LoadScribings

        /// <summary>
        /// Loads the scribings.
        /// </summary>
        private void LoadScribings()
        {
            // Scribings are not cut from the outlines; their planar entities are shown directly in
            // the "Scribings" layer.
            if (fastScribingSolids != null && fastScribingSolids.Solids != null && fastScribingSolids.Solids.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord("71a4cebf39015a50e1fa07bfad80bb52"));
                if (RefreshProgressBar())
                {
                    scribings = new List<Entity>();
                    foreach (SolidData solidData in fastScribingSolids.Solids)
                    {
                        if (solidData.Solid != null)
                        {
                            if (solidData.ElementData != null)
                            {
                                if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids
                                    || !solidData.ElementData.IsVirtual)
                                {
                                    PrimitiveSolid primitiveSolid = solidData.Solid;
                                    if (primitiveSolid is PlanarSolid planarSolid)
                                    {
                                        List<Entity> entities = planarSolid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                        if (entities != null && entities.Count > 0)
                                        {
                                            foreach (Entity entity in entities)
                                            {
                                                scribings.Add(entity);

                                                // Color is applied only when the element has one.
                                                // With ShowTransparency on, alpha becomes 127.
                                                if (solidData.ElementData.Color != Color.Empty)
                                                {
                                                    scribings.Last().ColorMethod = colorMethodType.byEntity;
                                                    scribings.Last().Color = solidData.ElementData.Color;
                                                    if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency) scribings.Last().Color = Color.FromArgb(127, scribings.Last().Color);
                                                    // Virtual elements end up light gray, replacing the
                                                    // color set above.
                                                    if (solidData.ElementData.IsVirtual) scribings.Last().Color = Color.LightGray;
                                                }

                                                // Adds the entity to the viewport through
                                                // multiThreading.InvokeMethod, and only when the
                                                // "Scribings" layer exists.
                                                multiThreading.InvokeMethod(delegate
                                                {
                                                    if (viewport.Layers.Contains("Scribings")) viewport.Entities.Add(entity, "Scribings");
                                                });
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (!UpdateProgressBar()) return;
                    }
                }
            }
        }

        #endregion

        #region LoadMillings

        /// <summary>
        /// Loads the real millings.
        /// </summary>
        private void LoadMillings()
        {
            // Runs only with milling solids; each milling mesh is cut from every outline solid.
            if (realMillingSolids != null && realMillingSolids.Solids != null && realMillingSolids.Solids.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord("572d0ab0b2827e9c5d1f6c814926ec1a"));
                if (RefreshProgressBar())
                {
                    millings = new List<Entity>();
                    foreach (SolidData solidData in realMillingSolids.Solids)
                    {
                        if (solidData.Solid != null)
                        {
                            if (solidData.ElementData != null)
                            {
                                if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids 
                                    || !solidData.ElementData.IsVirtual)
                                {
                                    PrimitiveSolid primitiveSolid = solidData.Solid;
                                    if (primitiveSolid is ExtrudedSolid solid)
                                    {
                                        // Meshes the extrusion with the viewport tolerance and a
                                        // second null argument.
                                        List<Solid> solids = solid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                                        if (solids != null && solids.Count > 0)
                                        {
                                            foreach (Solid entity in solids)
                                            {
                                                millings.Add(entity);
                                                // Same coloring rule as the scribings: element
                                                // color, alpha 127 with transparency, light gray for
                                                // virtual elements.
                                                if (solidData.ElementData.Color != Color.Empty)
                                                {
                                                    millings.Last().ColorMethod = colorMethodType.byEntity;
                                                    millings.Last().Color = solidData.ElementData.Color;
                                                    if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency) millings.Last().Color = Color.FromArgb(127, millings.Last().Color);
                                                    if (solidData.ElementData.IsVirtual) millings.Last().Color = Color.LightGray;
                                                }

                                                // Enlarges the milling mesh by a factor of 1.0001 on
                                                // every axis before the subtraction, so its faces do
                                                // not coincide exactly with the outline faces. The
                                                // listed entity is the same object, so it is scaled
                                                // too.
                                                const double offset = 1.0001;
                                                entity.Scale(new Vector3D(offset, offset, offset));

                                                for (int stepIndex = 0; stepIndex < profileOutlineSolids.Count; stepIndex++)
                                                {
                                                    // GetSolidByRemove returns one solid. A null result
                                                    // leaves the outline unchanged, and the ShowColors
                                                    // option is passed through.
                                                    Solid solidByRemove = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(profileOutlineSolids[stepIndex], entity, Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
                                                    if (solidByRemove != null) profileOutlineSolids[stepIndex] = solidByRemove;
                                                    if (IsCanceled()) return;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (!UpdateProgressBar()) return;
                    }
                }
            }
        }

        #endregion

        #region LoadMarkings

        /// <summary>
        /// Loads the markings.
        /// </summary>
        private void LoadMarkings()
        {
            // Markings are not cut from the outlines; their text entities go to the "Markings"
            // layer.
            if (fastMarkingSolids != null && fastMarkingSolids.Solids != null && fastMarkingSolids.Solids.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord("Markings"));
                if (RefreshProgressBar())
                {
                    markings = new List<Entity>();
                    foreach (SolidData solidData in fastMarkingSolids.Solids)
                    {
                        if (solidData.Solid != null)
                        {
                            if (solidData.ElementData != null)
                            {
                                if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids
                                    || !solidData.ElementData.IsVirtual)
                                {
                                    PrimitiveSolid primitiveSolid = solidData.Solid;
                                    if (primitiveSolid is TextSolid textSolid)
                                    {
                                        List<Entity> entities = textSolid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                        if (entities != null && entities.Count > 0)
                                        {
                                            foreach (Entity entity in entities)
                                            {
                                                markings.Add(entity);

                                                // Same coloring rule as the scribings and millings.
                                                if (solidData.ElementData.Color != Color.Empty)
                                                {
                                                    markings.Last().ColorMethod = colorMethodType.byEntity;
                                                    markings.Last().Color = solidData.ElementData.Color;
                                                    if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency) markings.Last().Color = Color.FromArgb(127, markings.Last().Color);
                                                    if (solidData.ElementData.IsVirtual) markings.Last().Color = Color.LightGray;
                                                }

                                                // Adds the entity through
                                                // multiThreading.InvokeMethod, and only when the
                                                // "Markings" layer exists.
                                                multiThreading.InvokeMethod(delegate
                                                {
                                                    if (viewport.Layers.Contains("Markings")) viewport.Entities.Add(entity, "Markings");
                                                });
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (!UpdateProgressBar()) return;
                    }
                }
            }
        }

        #endregion

        #region LoadChamfers

        /// <summary>
        /// Loads the chamfers.
        /// </summary>
        private void LoadChamfers()
        {
            // Two kinds of chamfer: swept solids are cut from the outlines, and planar ones become
            // pin entities.
            if (chamferSolids != null && chamferSolids.Solids != null && chamferSolids.Solids.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord("0cec6264a69151c4eb1d4b8bbd8a9204"));
                if (RefreshProgressBar())
                {
                    chamfers = new List<Entity>();
                    foreach (SolidData solidData in chamferSolids.Solids)
                    {
                        // Uses the same null and visibility filter as the other steps, written as
                        // one condition.
                        if (solidData.Solid != null && solidData.ElementData != null && (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids || !solidData.ElementData.IsVirtual))
                        {
                            PrimitiveSolid primitiveSolid = solidData.Solid;
                            if (primitiveSolid is SweptSolid solidNative)
                            {
                                List<Solid> solids = solidNative.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                if (solids != null && solids.Count > 0)
                                {
                                    foreach (Solid entit in solids)
                                    {
                                        chamfers.Add(entit);

                                        // Chamfers get the element color and optional
                                        // transparency, but no light gray for virtual elements.
                                        if (solidData.ElementData.Color != Color.Empty)
                                        {
                                            chamfers.Last().ColorMethod = colorMethodType.byEntity;
                                            chamfers.Last().Color = solidData.ElementData.Color;
                                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency) chamfers.Last().Color = Color.FromArgb(127, chamfers.Last().Color);
                                        }

                                        // Cuts the chamfer from every outline solid present so
                                        // far, keeping the old solid when the cut returns null.
                                        for (int stepIndex = 0; stepIndex < profileOutlineSolids.Count; stepIndex++)
                                        {
                                            Solid solidByRemove = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(profileOutlineSolids[stepIndex], entit, viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
                                            if (solidByRemove != null) profileOutlineSolids[stepIndex] = solidByRemove;
                                            if (IsCanceled()) return;
                                        }

                                        // With ShowChamfers on, the chamfer mesh itself joins the
                                        // outline list. It is then cut by later millings and holes
                                        // and shown in the "ProfileOutlineSolids" layer.
                                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowChamfers) profileOutlineSolids.Add(entit);
                                        if (IsCanceled()) return;
                                    }
                                }
                            }
                            else if (primitiveSolid is PlanarSolid planarSolid)
                            {
                                List<Entity> entities = planarSolid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                if (entities != null && entities.Count > 0)
                                {
                                    foreach (Entity entity in entities)
                                    {
                                        // Builds pin entities from the first to the last vertex of
                                        // each planar entity, passing 0.65, light gray and the
                                        // element color. All the pins are listed as chamfers.
                                        List<Entity> pinEntities = CreatePin(solidData, entity.Vertices[0], entity.Vertices.Last(), false, 0.65, Color.LightGray, solidData.ElementData.Color);
                                        chamfers.AddRange(pinEntities);

                                        // Adds the pin entities, not the planar entity, to the
                                        // "Chamfers" layer when it exists.
                                        multiThreading.InvokeMethod(delegate
                                        {
                                            foreach (Entity pinEntity in pinEntities)
                                                if (viewport.Layers.Contains("Chamfers")) viewport.Entities.Add(pinEntity, "Chamfers");
                                        });

                                        if (IsCanceled()) return;
                                    }
                                }
                            }
                        }

                        if (!UpdateProgressBar()) return;
                    }
                }
            }
        }

        #endregion

        #region LoadHoles

        /// <summary>
        /// Loads the holes.
        /// </summary>
        private void LoadHoles()
        {
            // Holes of every accepted type are meshed through PrimitiveSolid.GetSolids3D and cut
            // from the outlines.
            if (realHoleSolids != null && realHoleSolids.Solids != null && realHoleSolids.Solids.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord("725e0e308cf9b3f8e6da06ea11ae779f"));
                if (RefreshProgressBar())
                {
                    holes = new List<Entity>();
                    foreach (SolidData solidData in realHoleSolids.Solids)
                    {
                        if (solidData.Solid != null)
                        {
                            if (solidData.ElementData != null)
                            {
                                if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids
                                    || !solidData.ElementData.IsVirtual)
                                {
                                    List<Solid> solids = solidData.Solid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                    if (solids != null && solids.Count > 0)
                                    {
                                        foreach (Solid solid in solids)
                                        {
                                            holes.Add(solid);

                                            // Same coloring rule as the millings, including light
                                            // gray for virtual elements.
                                            if (solidData.ElementData.Color != Color.Empty)
                                            {
                                                holes.Last().ColorMethod = colorMethodType.byEntity;
                                                holes.Last().Color = solidData.ElementData.Color;
                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency) holes.Last().Color = Color.FromArgb(127, holes.Last().Color);
                                                if (solidData.ElementData.IsVirtual) holes.Last().Color = Color.LightGray;
                                            }

                                            Solid solidByRemove;
                                            // Unlike the millings, hole meshes are not scaled
                                            // before the subtraction; a null result keeps the
                                            // outline as it was.
                                            for (int stepIndex = 0; stepIndex < profileOutlineSolids.Count; stepIndex++)
                                            {
                                                solidByRemove = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(profileOutlineSolids[stepIndex], solid, Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
                                                if (solidByRemove != null) profileOutlineSolids[stepIndex] = solidByRemove;
                                                if (IsCanceled()) return;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (!UpdateProgressBar()) return;
                    }
                }
            }
        }

        #endregion

        #region LoadHoleLegends

        /// <summary>
        /// Loads the hole legends.
        /// </summary>
        private void LoadHoleLegends()
        {
            // Wraps each legend, one per progress step; the viewport is not touched here.
            if (holeLegends != null && holeLegends.Legends != null && holeLegends.Legends.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord("2ad2182b0454cb5a15dd87381a806f37"));
                if (RefreshProgressBar())
                {
                    holeLegendItems = new List<GraphicLegendItem>();
                    foreach (LegendData legendData in holeLegends.Legends)
                    {
                        GraphicLegendItem legendItem = new GraphicLegendItem(legendData);
                        holeLegendItems.Add(legendItem);

                        if (!UpdateProgressBar()) return;
                    }
                }
            }
        }

        #endregion

        #region LoadPartThreeDimensionalSolids

        /// <summary>
        /// Adds each component solid forming the final part to the viewport.
        /// </summary>
        private void LoadPartThreeDimensionalSolids()
        {
            // Adds every cut outline solid to the "ProfileOutlineSolids" layer in one invoked
            // call, skipping all of them if that layer is missing.
            if (viewport != null)
            {
                if (profileOutlineSolids != null)
                {
                    multiThreading.InvokeMethod(delegate
                    {
                        foreach (Solid solid in profileOutlineSolids)
                            if (viewport.Layers.Contains("ProfileOutlineSolids")) viewport.Entities.Add(solid, "ProfileOutlineSolids");
                    });
                }
            }
        }

        #endregion

        #region LoadPartThreeDimensionalShapes

        /// <summary>
        /// Loads the B-Rep.
        /// </summary>
        private void LoadPartThreeDimensionalShapes()
        {
            // Converts the B-Rep data with EyeshotHelper.ToBrep and colors the body and each face
            // with the element color.
            if (brepData != null)
            {
                if (brepData.Brep != null)
                {
                    if (RefreshProgressBar())
                    {
                        brep = ValvoNia.Cad.Graphics.EyeshotHelper.ToBrep(brepData.Brep);
                        // The body takes its color from its parent, so the face colors set below
                        // decide how it looks.
                        brep.ColorMethod = colorMethodType.byParent;
                        brep.Color = brepData.ElementData.Color;
                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency) brep.Color = Color.FromArgb(127, brep.Color);

                        foreach (Brep.Face face in brep.Faces)
                        {
                            face.Color = brepData.ElementData.Color;
                            // Uses the body color, which already carries alpha 127 when
                            // transparency is on, so faces and body match.
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency) face.Color = Color.FromArgb(127, brep.Color);
                        }
                        // Adds the B-Rep to the "B-Rep" layer only when that layer exists.
                        multiThreading.InvokeMethod(delegate
                        {
                            if (viewport.Layers.Contains("B-Rep"))
                                viewport.Entities.Add(brep, "B-Rep");
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Loads the profile solid.
        /// </summary>
        private void LoadPartThreeDimensionalShape()
        {
            // Last-resort shape: only the first mesh of the profile solid is shown, and it is not
            // cut by inlines, millings or holes.
            if (solidData != null)
            {
                if (solidData.Solid != null)
                {
                    List<Solid> solids = solidData.Solid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                    if (solids != null && solids.Count > 0)
                    {
                        sealFirstScribingSolid = solids[0];
                        if (sealFirstScribingSolid != null)
                        {
                            // Color is applied only when the element has one, with alpha 127 when
                            // transparency is on.
                            if (solidData.ElementData.Color != Color.Empty)
                            {
                                sealFirstScribingSolid.ColorMethod = colorMethodType.byEntity;
                                sealFirstScribingSolid.Color = solidData.ElementData.Color;
                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency) sealFirstScribingSolid.Color = Color.FromArgb(127, sealFirstScribingSolid.Color);
                            }

                            // Adds the mesh to the "PartProfileSolid" layer only when that layer
                            // exists.
                            multiThreading.InvokeMethod(delegate
                            {
                                if (viewport.Layers.Contains("PartProfileSolid"))
                                    viewport.Entities.Add(sealFirstScribingSolid, "PartProfileSolid");
                            });
                        }
                    }

                    // Advances one step even when the profile produced no mesh, as long as the
                    // profile solid is present.
                    UpdateProgressBar();
                }
            }
        }

        #endregion

        #endregion
    }
}
