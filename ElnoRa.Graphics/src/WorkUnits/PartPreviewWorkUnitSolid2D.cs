/*
 * Builds a flattened, multi-face preview of a machined part in an Eyeshot 2D viewport on a
 * background worker. DoWork resets state, reads every solid set from the part object and, on a
 * full rebuild only, validates them and sizes the progress bar before RunModeling runs.
 * RunModeling sets Part from the profile and lets outline contours replace it. Each Add* step then
 * turns its set into Eyeshot entities through AddEntity, which cuts every Solid out of Part and
 * files most kinds per face. UpdateTransformations then derives one view transformation per face
 * from Part's bounding box, and places the part views and filed tooling on per-face layers through
 * UI-thread calls. A Differential run keeps Part and the viewport, deletes the entities of Added
 * or Removed elements by id, and rebuilds only the Added ones.
 */
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using ValvoNia.Base;
using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Threading;
using ValvoNia.Cad.Cam3D;
using ValvoNia.UI;
using Jalvavel.Fnc;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Viewports;
using ElnoRa.Graphics.WorkUnits;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using Layer = devDept.Eyeshot.Layer;
using ThreadPool = ValvoNia.Base.Threading.ThreadPool;
using Thread = System.Threading.Thread;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class PartPreviewWorkUnitSolid2D : PreviewWorkUnitSolid2D
    {
        #region Variables

        /// <summary>
        /// Reset to Undefined by InitializeData and set from the part in LoadGraphicsData. It
        /// decides which sets are loaded at all (Profiled or Breaks). It also decides whether
        /// leadcuts and toolpaths are validated in CheckGraphicsData.
        /// </summary>
        protected ProfileType profileType;

        /// <summary>
        /// The profile solid that AddProfileItem turns into Part. CheckGraphicsData fails when it
        /// is null, so a full rebuild cannot start without a profile.
        /// </summary>
        protected SolidData profileItemGraphics;
        /// <summary>
        /// One source set per tooling kind, read from the part in LoadGraphicsData and set back to
        /// null at the start of every run. A set that the profile type does not load stays null,
        /// and its Add* step then does nothing.
        /// </summary>
        protected SolidCollectionData breakGraphics;
        protected SolidCollectionData outlineGraphics;
        protected SolidCollectionData inlineGraphics;
        protected SolidCollectionData macroGraphics;
        protected SolidCollectionData chamferGraphics;
        protected SolidCollectionData scribingGraphics;
        protected SolidCollectionData holeGraphics;
        protected SolidCollectionData millingGraphics;
        protected SolidCollectionData leadcutGraphics;
        protected SolidCollectionData toolpathGraphics;
        protected SolidCollectionData markingGraphics;
        protected SolidCollectionData foldGraphics;
        protected SolidCollectionData draftGraphics;
        /// <summary>
        /// Legend source. CheckGraphicsData requires a label and a colour on each legend, and
        /// AddHoleLegends copies the legends into HoleLegends without producing geometry.
        /// </summary>
        protected LegendCollectionData holeLegendGraphics;

        /// <summary>
        /// True until the first layout fits the view, so later runs keep the user's zoom.
        /// </summary>
        private bool zoomPending = true;

        #endregion

        #region Outputs

        /// <summary>
        /// The running modeling result. AddProfileItem sets it, contour outlines may replace it,
        /// and every Solid passed to AddEntity is removed from it. Its final shape therefore
        /// depends on the order in which RunModeling calls the Add* steps.
        /// </summary>
        internal Solid Part { get; private set; }
        /// <summary>
        /// Each dictionary maps a face to the entities filed under it during this run. It stays
        /// null until its Add* step finds a non-empty source set, and AddToolingEntities treats a
        /// null dictionary as nothing to place.
        /// </summary>
        internal Dictionary<ElementFace, List<Entity>> Cuts { get; private set; }
        internal Dictionary<ElementFace, List<Entity>> Outlines { get; private set; }
        internal Dictionary<ElementFace, List<Entity>> Inlines { get; private set; }
        internal Dictionary<ElementFace, List<Entity>> Macros { get; private set; }
        internal Dictionary<ElementFace, List<Entity>> Chamfers { get; private set; }
        internal Dictionary<ElementFace, List<Entity>> Scribings { get; private set; }
        internal Dictionary<ElementFace, List<Entity>> Holes { get; private set; }
        internal Dictionary<ElementFace, List<Entity>> Millings { get; private set; }
        internal Dictionary<ElementFace, List<Entity>> Leadcuts { get; private set; }
        internal Dictionary<ElementFace, List<Entity>> Toolpaths { get; private set; }
        internal Dictionary<ElementFace, List<Entity>> Markings { get; private set; }
        internal Dictionary<ElementFace, List<Entity>> Folds { get; private set; }

        /// <summary>
        /// Backing field for Drafts. It is reset to null by InitializeData, and AddEntity's Draft
        /// case writes into it, so that case needs the dictionary created beforehand.
        /// </summary>
        protected Dictionary<ElementFace, List<Entity>> drafts;
        internal Dictionary<ElementFace, List<Entity>> Drafts
        {
            get
            {
                return drafts;
            }
        }
        /// <summary>
        /// Null when the part has no legends. Otherwise it holds one item per legend, in source
        /// order.
        /// </summary>
        internal List<GraphicLegendItem> HoleLegends { get; private set; }
        
        /// <summary>
        /// Keyed by face. They are empty until the first modeling run, and the tooling lifts keep
        /// their first values.
        /// </summary>
        public Dictionary<ElementFace, Transformation> TransformationsView { get { return transformationsView; } }
        public Dictionary<ElementFace, Transformation> TransformationsTooling { get { return transformationsTooling; } }

        #endregion

        #region Resources

        /// <summary>
        /// Rebuilt as a new dictionary whenever CalculateViewTransformation gets a non-null part.
        /// GetViewTransformation returns identity for a face with no entry.
        /// </summary>
        protected Dictionary<ElementFace, Transformation> transformationsView;
        /// <summary>
        /// Per-face lift that puts tooling at z = 0 or above. It is filled lazily by
        /// CalculateToolingViewTransformation and is first created in UpdateTransformations, so no
        /// placement code may read it before that first call.
        /// </summary>
        protected Dictionary<ElementFace, Transformation> transformationsTooling;

        /// <summary>
        /// Null until the first CalculateViewTransformation, which reloads it from the viewport
        /// options on every call. UpdateTransformations reads its FaceVisibility right after that
        /// call, so the two must stay in that order.
        /// </summary>
        protected ProfileRepresentation2DOptions representationOptions;

        #endregion

        /// <summary>
        /// Only hands the viewport to the base. All loaded data, outputs and transformations are
        /// filled later by DoWork and its steps.
        /// </summary>
        public PartPreviewWorkUnitSolid2D(ViewportEyeshot2D viewport) : base(viewport)
        {

        }

        #region Threading

        /// <summary>
        /// Runs on the background worker. The thread is named and registered in the pool only once,
        /// and only while a pool list exists. A registration failure is swallowed so modeling still
        /// runs. Any modeling error is stored in exception instead of being thrown. Cleanup is
        /// keyed on the thread name, so only threads named here are removed.
        /// </summary>
        public override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
        {
            try
            {
                // A .NET thread name can be set only once, and a second assignment throws
                // InvalidOperationException. The empty-name check avoids that, and the empty catch
                // absorbs any other failure in naming or registration.
                if (String.IsNullOrEmpty(Thread.CurrentThread.Name))
                    if (ThreadPool.ThreadList != null)
                    {
                        Thread.CurrentThread.Name = "Solid2D";
                        ThreadPool.AddThread(Thread.CurrentThread, ThreadType.Full);
                    }
            }
            catch { }

            // base.DoWork runs outside both try blocks, so anything it throws leaves this method
            // directly and is not stored in exception.
            base.DoWork(worker, doWorkEventArgs);

            try
            {
                // Must come before loading, because it clears the previous run's sets and outputs.
                // It also reads graphics.ContentType to decide whether Part is kept.
                InitializeData();

                // A full rebuild (Empty) must pass CheckGraphicsData. An incremental run
                // (Modified) skips the checks. Any other state, a failed check, a failed load or a
                // cancel during loading ends in a GraphicException.
                if (LoadGraphicsData())
                {
                    // Because && short-circuits, CheckGraphicsData and its extension of the
                    // progress-bar total run only for Empty content. A Differential run goes
                    // straight to RunModeling with the bar total unchanged.
                    if (graphics.ContentType == GraphicContentType.Empty && CheckGraphicsData())
                    {
                        RunModeling();
                    }
                    else if (graphics.ContentType == GraphicContentType.Differential)
                    {
                        RunModeling();
                    }
                    else
                    {
                        // Every failure path throws the same GraphicException with an empty
                        // message. The stored exception therefore does not tell a failed check
                        // from a failed load or a cancel.
                        throw new GraphicException(EntityErrorType.NullEntity, "");
                    }
                }
                else
                {
                    throw new GraphicException(EntityErrorType.NullEntity, "");
                }

                // After a successful run the content goes back to Empty, so the next run is a full
                // rebuild unless it is marked Modified again.
                if (graphics != null && graphics.ContentType != GraphicContentType.Empty)
                    graphics.ContentType = GraphicContentType.Empty;

                // Reached only when modeling returned normally, including a RunModeling that
                // stopped early on cancel. A thrown failure skips this and leaves the last step's
                // text on the bar.
                SetProgressBarText(Traduction.TradWord("Complete"));
                RefreshProgressBar();
            }
            catch (Exception ex)
            {
                // The error is kept in a field instead of being rethrown. DoWork therefore returns
                // normally after a failure, and the error can be read only from exception.
                exception = ex;
            }
            finally
            {
                // If the same thread runs DoWork again, its name is already Solid2D. The check at
                // the top then skips registration, but this cleanup still calls RemoveThread for
                // it.
                if (Thread.CurrentThread.Name == "Solid2D")
                    ThreadPool.RemoveThread(Thread.CurrentThread);
            }
        }
        /// <summary>
        /// When the base sees no change, two PartObjects still count as changed if != says so.
        /// Mixed or non-part types count as unchanged.
        /// </summary>
        protected internal override bool GraphicsChanged(Jalvavel.Graphics.GraphicsObject graphics)
        {
            // The base decides first. The part comparison below is made only when the base reports
            // no change.
            var result = base.GraphicsChanged(graphics);

            if (!result)
            {
                // The is tests are false for null, so a null stored or incoming object falls
                // through to false and counts as unchanged.
                if (this.graphics is PartObject && graphics is PartObject)
                {
                    var initial = (PartObject)this.graphics;
                    var current = (PartObject)graphics;

                    // Without a != operator defined on PartObject this is reference inequality. In
                    // that case any other instance counts as changed, even with equal content.
                    return initial != current;
                }
                return false;
            }

            return result;
        }
        /// <summary>
        /// Clears all loaded data and outputs before each run. Part survives a Modified run,
        /// because the incremental steps cut into the existing part rather than a new one.
        /// </summary>
        protected internal override void InitializeData()
        {
            base.InitializeData();

            // Undefined matches neither Profiled nor Breaks, so none of the type-gated sets can
            // survive from an earlier run.
            profileType = ProfileType.Undefined;

            profileItemGraphics = null;
            outlineGraphics = null;
            inlineGraphics = null;
            chamferGraphics = null;
            breakGraphics = null;
            macroGraphics = null;
            foldGraphics = null;
            markingGraphics = null;
            scribingGraphics = null;
            holeGraphics = null;
            millingGraphics = null;
            leadcutGraphics = null;
            toolpathGraphics = null;
            draftGraphics = null;
            holeLegendGraphics = null;

            // ContentType is read without a null check, so graphics must already be set when
            // InitializeData runs. Every non-Differential run drops Part, and AddProfileItem then
            // rebuilds it.
            if (graphics.ContentType != GraphicContentType.Differential)
                Part = null;

            // All outputs are nulled, so a kind with no items in this run reports null rather than
            // the previous run's entities.
            HoleLegends = null;

            Cuts = null;
            Outlines = null;
            Inlines = null;
            Macros = null;
            Chamfers = null;
            Scribings = null;
            Holes = null;
            Millings = null;
            Leadcuts = null;
            Toolpaths = null;
            Markings = null;
            Folds = null;
            drafts = null;
        }

        /// <summary>
        /// Reads every data set from the part, checking for cancellation after each read. A cancel,
        /// a non-part object or missing Entities or Part returns false, which DoWork turns into an
        /// exception. Outlines, inlines, chamfers and folds are loaded only for Profiled profiles,
        /// and breaks and macros only for Breaks. All other sets are loaded for every type.
        /// </summary>
        protected override bool LoadGraphicsData()
        {
            // The result of RefreshProgressBar gates the whole load. False skips to the final
            // return false, which DoWork turns into a GraphicException.
            SetProgressBarText(Traduction.TradWord("Chargement des données..."));
            if (RefreshProgressBar())
            {
                // Type is tested before the cast below, so a non-part object returns false instead
                // of throwing InvalidCastException.
                if (graphics.Type == ObjectType.Part)
                {
                    var po = (PartObject)graphics;
                    // Entities is required to be non-null, although only po.Part is read
                    // afterwards.
                    if (po.Entities != null)
                    {
                        if (po.Part != null)
                        {
                            var part = po.Part;

                            // The profile solid is read for every profile type, Undefined
                            // included.
                            profileItemGraphics = part.FastPartProfileSolid;

                            // Read once and then used to gate the reads below. For example, a
                            // Breaks part gets its break and macro sets but no outline, inline,
                            // chamfer or fold set, and those stay null from InitializeData.
                            profileType = part.GetProfileType();

                            // A cancel check follows every read, so a cancel is noticed after at
                            // most one more property read and ends the load with false.
                            if (IsCanceled())
                                return false;

                            if (profileType == ProfileType.Profiled)
                                outlineGraphics = part.OutlineSolids;

                            if (IsCanceled())
                                return false;

                            if (profileType == ProfileType.Profiled)
                                inlineGraphics = part.InlineSolids;

                            if (IsCanceled())
                                return false;

                            if (profileType == ProfileType.Profiled)
                                chamferGraphics = part.ChamferSolids;

                            if (IsCanceled())
                                return false;

                            if (profileType == ProfileType.Breaks)
                                breakGraphics = part.BreakSolids;

                            if (IsCanceled())
                                return false;

                            if (profileType == ProfileType.Breaks)
                                macroGraphics = part.MacroSolids;

                            if (IsCanceled())
                                return false;

                            // Leadcuts and toolpaths are read whatever the profile type.
                            leadcutGraphics = part.LeadcutSolids;

                            if (IsCanceled())
                                return false;

                            toolpathGraphics = part.ToolpathSolids;

                            if (IsCanceled())
                                return false;

                            if (profileType == ProfileType.Profiled)
                                foldGraphics = part.FoldSolids;

                            if (IsCanceled())
                                return false;

                            // Scribings, holes and millings are read from the Fast properties and
                            // markings from the Real one, each as the part exposes it.
                            scribingGraphics = part.FastScribingSolids;

                            if (IsCanceled())
                                return false;

                            holeGraphics = part.FastHoleSolids;

                            if (IsCanceled())
                                return false;

                            millingGraphics = part.FastMillingSolids;

                            if (IsCanceled())
                                return false;

                            markingGraphics = part.RealMarkingSolids;

                            if (IsCanceled())
                                return false;

                            draftGraphics = part.DraftSolids;

                            if (IsCanceled())
                                return false;

                            // Legends come last, and the cancel check after them means that even a
                            // completed load returns false when cancel was requested.
                            holeLegendGraphics = part.HoleLegends;

                            if (IsCanceled())
                                return false;

                            // True only after every read and cancel check has passed.
                            return true;
                        }
                    }
                }

            }
            return false;
        }
        /// <summary>
        /// Validates every loaded item and adds one progress step per valid item. The bar total
        /// therefore matches the UpdateProgressBar calls made while modeling. The profile must be
        /// an ExtrudedSolid or a SweptSolid. Outlines, inlines and breaks must be extruded,
        /// chamfers swept, macros extruded or planar, holes extruded, cone, spring or planar,
        /// markings text, and every other kind planar. A null set or an empty list passes. The
        /// first null or wrongly typed item fails the whole check.
        /// </summary>
        protected override bool CheckGraphicsData()
        {
            // A false refresh skips all validation and returns false from the final line.
            SetProgressBarText(Traduction.TradWord("Vérification des données..."));
            if (RefreshProgressBar())
            {
                // A null profile falls through to the final return false, so a full rebuild always
                // needs a profile.
                if (profileItemGraphics != null)
                {
                    if (profileItemGraphics.Solid == null)
                        return false;
                    else if (!(profileItemGraphics.Solid is ExtrudedSolid) && !(profileItemGraphics.Solid is SweptSolid))
                        return false;

                    // pgbTotal grows by one for each valid item, and InitializeProgressBar is
                    // called again with each new total. For example, a profile, two outlines,
                    // three holes and one legend add 7. That matches AddProfileItem's single
                    // UpdateProgressBar plus one per entry in the outline, hole and legend loops.
                    pgbTotal++;
                    InitializeProgressBar(pgbTotal);

                    if (IsCanceled())
                        return false;


                    // Nothing is counted for a null set, null Solids or an empty list, and the
                    // check carries on to the next set.
                    if (outlineGraphics != null)
                    {
                        if (outlineGraphics.Solids != null)
                        {
                            if (outlineGraphics.Solids.Count > 0)
                            {
                                foreach (SolidData solidData in outlineGraphics.Solids)
                                {
                                    if (solidData.Solid == null)
                                        return false;
                                    else if (!(solidData.Solid is ExtrudedSolid))
                                        return false;

                                    pgbTotal++;
                                    InitializeProgressBar(pgbTotal);

                                    // The refresh result is ignored inside each loop. Cancellation
                                    // is checked only between sets, so a long set is always walked
                                    // to its end.
                                    RefreshProgressBar();
                                }
                            }
                        }
                    }

                    if (IsCanceled())
                        return false;


                    if (inlineGraphics != null)
                    {
                        if (inlineGraphics.Solids != null)
                        {
                            if (inlineGraphics.Solids.Count > 0)
                            {
                                foreach (SolidData solidData in inlineGraphics.Solids)
                                {
                                    if (solidData.Solid == null)
                                        return false;
                                    else if (!(solidData.Solid is ExtrudedSolid))
                                        return false;

                                    pgbTotal++;
                                    InitializeProgressBar(pgbTotal);


                                    RefreshProgressBar();
                                }
                            }
                        }
                    }

                    if (IsCanceled())
                        return false;


                    if (chamferGraphics != null)
                    {
                        if (chamferGraphics.Solids != null)
                        {
                            if (chamferGraphics.Solids.Count > 0)
                            {
                                foreach (SolidData solidData in chamferGraphics.Solids)
                                {
                                    if (solidData.Solid == null)
                                        return false;
                                    else if (!(solidData.Solid is SweptSolid))
                                        return false;

                                    pgbTotal++;
                                    InitializeProgressBar(pgbTotal);


                                    RefreshProgressBar();
                                }
                            }
                        }
                    }

                    if (IsCanceled())
                        return false;


                    if (breakGraphics != null)
                    {
                        if (breakGraphics.Solids != null)
                        {
                            if (breakGraphics.Solids.Count > 0)
                            {
                                foreach (SolidData solidData in breakGraphics.Solids)
                                {
                                    if (solidData.Solid == null)
                                        return false;
                                    else if (!(solidData.Solid is ExtrudedSolid))
                                        return false;

                                    pgbTotal++;
                                    InitializeProgressBar(pgbTotal);


                                    RefreshProgressBar();
                                }
                            }
                        }
                    }

                    if (IsCanceled())
                        return false;


                    if (macroGraphics != null)
                    {
                        if (macroGraphics.Solids != null)
                        {
                            if (macroGraphics.Solids.Count > 0)
                            {
                                foreach (SolidData solidData in macroGraphics.Solids)
                                {
                                    if (solidData.Solid == null)
                                        return false;
                                    else if (!(solidData.Solid is ExtrudedSolid) && !(solidData.Solid is PlanarSolid))
                                        return false;

                                    pgbTotal++;
                                    InitializeProgressBar(pgbTotal);


                                    RefreshProgressBar();
                                }
                            }
                        }
                    }

                    if (IsCanceled())
                        return false;


                    // Four kinds pass here. AddHoles turns only PlanarSolid entries into entities,
                    // but every hole entry still advances the bar there, so the step count stays
                    // matched.
                    if (holeGraphics != null)
                    {
                        if (holeGraphics.Solids != null)
                        {
                            if (holeGraphics.Solids.Count > 0)
                            {
                                foreach (SolidData solidData in holeGraphics.Solids)
                                {
                                    if (solidData.Solid == null)
                                        return false;
                                    else if (!(solidData.Solid is ExtrudedSolid) && !(solidData.Solid is ConeSolid) && !(solidData.Solid is SpringSolid) && !(solidData.Solid is PlanarSolid))
                                        return false;

                                    pgbTotal++;
                                    InitializeProgressBar(pgbTotal);


                                    RefreshProgressBar();
                                }
                            }
                        }
                    }

                    if (IsCanceled())
                        return false;


                    if (scribingGraphics != null)
                    {
                        if (scribingGraphics.Solids != null)
                        {
                            if (scribingGraphics.Solids.Count > 0)
                            {
                                foreach (SolidData solidData in scribingGraphics.Solids)
                                {
                                    if (solidData.Solid == null)
                                        return false;
                                    else if (!(solidData.Solid is PlanarSolid))
                                        return false;

                                    pgbTotal++;
                                    InitializeProgressBar(pgbTotal);


                                    RefreshProgressBar();
                                }
                            }
                        }
                    }

                    if (IsCanceled())
                        return false;


                    if (millingGraphics != null)
                    {
                        if (millingGraphics.Solids != null)
                        {
                            if (millingGraphics.Solids.Count > 0)
                            {
                                foreach (SolidData solidData in millingGraphics.Solids)
                                {
                                    if (solidData.Solid == null)
                                        return false;
                                    else if (!(solidData.Solid is PlanarSolid))
                                        return false;

                                    pgbTotal++;
                                    InitializeProgressBar(pgbTotal);


                                    RefreshProgressBar();
                                }
                            }
                        }
                    }

                    if (IsCanceled())
                        return false;


                    // Leadcuts and toolpaths are checked only for Breaks profiles, although they
                    // are loaded for every type.
                    if (profileType == ProfileType.Breaks)
                    {
                        if (leadcutGraphics != null)
                        {
                            if (leadcutGraphics.Solids != null)
                            {
                                if (leadcutGraphics.Solids.Count > 0)
                                {
                                    foreach (SolidData solidData in leadcutGraphics.Solids)
                                    {
                                        if (solidData.Solid == null)
                                            return false;
                                        else if (!(solidData.Solid is PlanarSolid))
                                            return false;

                                        pgbTotal++;
                                        InitializeProgressBar(pgbTotal);


                                        RefreshProgressBar();
                                    }
                                }
                            }
                        }

                        if (IsCanceled())
                            return false;
                    }


                    if (profileType == ProfileType.Breaks)
                    {
                        if (toolpathGraphics != null)
                        {
                            if (toolpathGraphics.Solids != null)
                            {
                                if (toolpathGraphics.Solids.Count > 0)
                                {
                                    foreach (SolidData solidData in toolpathGraphics.Solids)
                                    {
                                        if (solidData.Solid == null)
                                            return false;
                                        else if (!(solidData.Solid is PlanarSolid))
                                            return false;

                                        pgbTotal++;
                                        InitializeProgressBar(pgbTotal);


                                        RefreshProgressBar();
                                    }
                                }
                            }
                        }

                        if (IsCanceled())
                            return false;
                    }


                    // Markings must be TextSolid, the only kind AddMarkings turns into a block.
                    if (markingGraphics != null)
                    {
                        if (markingGraphics.Solids != null)
                        {
                            if (markingGraphics.Solids.Count > 0)
                            {
                                foreach (SolidData solidData in markingGraphics.Solids)
                                {
                                    if (solidData.Solid == null)
                                        return false;
                                    else if (!(solidData.Solid is TextSolid))
                                        return false;

                                    pgbTotal++;
                                    InitializeProgressBar(pgbTotal);


                                    RefreshProgressBar();
                                }
                            }
                        }
                    }

                    if (IsCanceled())
                        return false;


                    if (foldGraphics != null)
                    {
                        if (foldGraphics.Solids != null)
                        {
                            if (foldGraphics.Solids.Count > 0)
                            {
                                foreach (SolidData solidData in foldGraphics.Solids)
                                {
                                    if (solidData.Solid == null)
                                        return false;
                                    else if (!(solidData.Solid is PlanarSolid))
                                        return false;

                                    pgbTotal++;
                                    InitializeProgressBar(pgbTotal);


                                    RefreshProgressBar();
                                }
                            }
                        }
                    }

                    if (IsCanceled())
                        return false;


                    if (draftGraphics != null)
                    {
                        if (draftGraphics.Solids != null)
                        {
                            if (draftGraphics.Solids.Count > 0)
                            {
                                foreach (SolidData solidData in draftGraphics.Solids)
                                {
                                    if (solidData.Solid == null)
                                        return false;
                                    else if (!(solidData.Solid is PlanarSolid))
                                        return false;

                                    pgbTotal++;
                                    InitializeProgressBar(pgbTotal);


                                    RefreshProgressBar();
                                }
                            }
                        }
                    }

                    if (IsCanceled())
                        return false;


                    if (holeLegendGraphics != null)
                    {
                        if (holeLegendGraphics.Legends != null)
                        {
                            if (holeLegendGraphics.Legends.Count > 0)
                            {
                                foreach (LegendData legendData in holeLegendGraphics.Legends)
                                {
                                    // A legend needs both a label and a colour.
                                    if (String.IsNullOrEmpty(legendData.Label))
                                        return false;

                                    // Color equality compares the whole struct, so only the
                                    // default Color.Empty fails. A fully transparent ARGB colour
                                    // such as FromArgb(0, 0, 0, 0) is not equal to it and passes.
                                    if (legendData.Color == Color.Empty)
                                        return false;

                                    pgbTotal++;
                                    InitializeProgressBar(pgbTotal);


                                    RefreshProgressBar();
                                }
                            }
                        }
                    }

                    if (IsCanceled())
                        return false;

                    // The last refresh is the result, so a cancel signalled after the final set
                    // still fails the check.
                    return RefreshProgressBar();


                }
            }
            // Reached when the first refresh fails or the profile is null.
            return false;
        }
        /// <summary>
        /// The order matters. The profile item must come first, because it creates Part. Outlines
        /// may then replace Part before cuts and tooling subtract from it. The transformations come
        /// last, because they read the final Part and every per-face dictionary. The viewport is
        /// cleared only on a full rebuild.
        /// </summary>
        protected override void RunModeling()
        {
            // A false refresh skips modeling entirely. DoWork then still resets ContentType and
            // reports Complete.
            SetProgressBarText(Traduction.TradWord("Création du modèle 3D..."));
            if (RefreshProgressBar())
            {
                // With a null viewport nothing is modeled or placed and Part stays as
                // InitializeData left it. DoWork still reports Complete.
                if (viewport != null)
                {
                    // Only a full rebuild clears the viewport. A Differential run keeps what is on
                    // screen, and the Add* steps remove only the entities of Added or Removed
                    // elements through DeleteEntities. The clear is marshalled to the UI thread.
                    if (graphics.ContentType == GraphicContentType.Empty)
                        multiThreading.InvokeMethod(() => viewport.ClearViewport(false));

                    AddProfileItem();

                    // Each cancel check returns at once, with Part and the dictionaries half built
                    // and nothing placed. DoWork then continues normally to reset ContentType.
                    if (IsCanceled())
                        return;


                    AddOutlines();

                    if (IsCanceled())
                        return;


                    AddInlines();

                    if (IsCanceled())
                        return;


                    AddCuts();

                    if (IsCanceled())
                        return;


                    AddMacros();

                    if (IsCanceled())
                        return;


                    AddChamfers();

                    if (IsCanceled())
                        return;


                    AddHoles();

                    if (IsCanceled())
                        return;


                    // Legends produce no geometry and do not touch Part, so their position in the
                    // sequence affects only progress text and step order.
                    AddHoleLegends();

                    if (IsCanceled())
                        return;


                    AddFolds();

                    if (IsCanceled())
                        return;


                    AddLeadcuts();

                    if (IsCanceled())
                        return;


                    AddToolpaths();

                    if (IsCanceled())
                        return;


                    AddMarkings();

                    if (IsCanceled())
                        return;


                    AddMillings();

                    if (IsCanceled())
                        return;


                    AddScribings();

                    if (IsCanceled())
                        return;


                    AddDrafts();

                    if (IsCanceled())
                        return;


                    UpdateTransformations();

                    if (IsCanceled())
                        return;

                }
            }
        }
        /// <summary>
        /// On a Modified run Part is kept unless the profile itself is marked Deleted. Only the
        /// first solid produced becomes Part; any others only get styled once Part is set.
        /// </summary>
        protected virtual void AddProfileItem()
        {
            if (profileItemGraphics != null)
            {
                if (profileItemGraphics.Solid != null)
                {
                    // ElementData may be null, and then only graphics and its content type decide
                    // whether the profile is rebuilt.
                    var metadata = profileItemGraphics.ElementData;

                    // The negated test proceeds when graphics is null, the content is Empty, or
                    // the profile's own element is Removed. Any other Differential run jumps to
                    // next and keeps the Part from the previous run, still advancing the bar once.
                    if (!(graphics == null || graphics.ContentType == GraphicContentType.Empty || (metadata != null && metadata.DifferentialType == DifferentialType.Removed)))
                        goto next;
                        
                    // Uses the viewport tolerance from the options, unlike the fixed 0.01 passed
                    // by the Add* steps.
                    var profileItems = profileItemGraphics.Solid.GetSolids3D(Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);

                    if (profileItems != null)
                    {
                        // Cleared before the loop so that the first solid of this list becomes
                        // Part, not the one kept from before. An empty list leaves Part null.
                        Part = null;

                        foreach (var profileItem in profileItems)
                        {
                            // Only the first solid is assigned. The styling below is applied to
                            // Part on every pass, so later solids are neither kept nor styled. For
                            // example, three solids leave Part as the first, and the other two are
                            // dropped.
                            if (Part == null)
                                Part = profileItem;

                            if (Part != null)
                            {
                                Part.ColorMethod = colorMethodType.byEntity;
                                Part.Selectable = false;
                            }
                        }
                    }
                }
            }
            
            // This single step matches the one pgbTotal increment made for the profile in
            // CheckGraphicsData, whether or not the profile was rebuilt.
            next:
            UpdateProgressBar();
        }
        /// <summary>
        /// Outline entries of subtype Outline replace Part with the outline solid, keeping Part's
        /// colour, and are listed under their face. PartProfile entries only yield an intersection
        /// with Part. Part must already exist before an Outline entry is reached, because its
        /// colour is copied.
        /// </summary>
        protected virtual void AddOutlines()
        {
            if (outlineGraphics != null)
            {
                if (outlineGraphics.Solids != null)
                {
                    if (outlineGraphics.Solids.Count > 0)
                    {
                        SetProgressBarText(Traduction.TradWord("Création du contour..."));
                        if (RefreshProgressBar())
                        {
                            // A new dictionary is made on each run that has outlines, so contours
                            // filed on an earlier run are not carried over.
                            Outlines = new Dictionary<ElementFace, List<Entity>>();

                            List<Solid> subtractionSolids = new List<Solid>();
                            foreach (SolidData solidData in outlineGraphics.Solids)
                            {
                                if (solidData.Solid != null)
                                {
                                    if (solidData.ElementData != null)
                                    {
                                        // With machined solids shown, virtual elements are skipped
                                        // but still advance the bar. This goto pattern is the same
                                        // in every Add* loop.
                                        if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids && solidData.ElementData.IsVirtual)
                                            goto next;

                                        // On a Modified run, unchanged elements are skipped
                                        // without advancing the bar. Added elements have their old
                                        // entities cleared before being rebuilt. Deleted elements
                                        // are only cleared.
                                        if (graphics != null && graphics.ContentType == GraphicContentType.Differential)
                                        {
                                            if (solidData.ElementData.DifferentialType == DifferentialType.Unchanged)
                                                continue;
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Added)
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Removed)
                                            {
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                                continue;
                                            }
                                        }

                                        var innerSolid = solidData.Solid;

                                        if (innerSolid is ExtrudedSolid)
                                        {
                                            // Outline, inline, cut, macro, chamfer and planar
                                            // tooling all use a fixed tolerance of 0.01 rather
                                            // than the viewport tolerance.
                                            var outlineSolids = ((ExtrudedSolid)innerSolid).GetSolids3D(0.01);

                                            if (outlineSolids != null)
                                            {
                                                if (outlineSolids.Count > 0)
                                                {
                                                    foreach (Solid outlineSolid in outlineSolids)
                                                    {
                                                        Solid obj = null;

                                                        if (solidData.ElementData.Subtype == ElementSubtype.PartProfileItem)
                                                        {
                                                            // A PartProfileItem entry intersects the current
                                                            // Part with the outline solid. The result is added
                                                            // to subtractionSolids, and the check below keeps it
                                                            // from becoming Part.
                                                            obj = EyeshotHelper.GetSolidByIntersection(Part, outlineSolid, false);
                                                            subtractionSolids.Add(obj);
                                                        }
                                                        else if (solidData.ElementData.Subtype == ElementSubtype.OutlineContourTooling)
                                                        {
                                                            // A contour entry is both filed under its face and
                                                            // made the new Part. The same solid object ends up
                                                            // in Outlines and in Part.
                                                            obj = outlineSolid;

                                                            if (!Outlines.ContainsKey(solidData.ElementData.Face))
                                                                Outlines.Add(solidData.ElementData.Face, new List<Entity>());

                                                            Outlines[solidData.ElementData.Face].Add(outlineSolid);
                                                        }

                                                        // Part must be non-null here, because its colour is
                                                        // read. With two contour solids A and B in one
                                                        // entry, Part becomes A with the profile's colour,
                                                        // then B with A's copied colour, so the last contour
                                                        // wins.
                                                        if (obj != null && solidData.ElementData.Subtype != ElementSubtype.PartProfileItem)
                                                        {
                                                            obj.Color = Part.Color;
                                                            obj.ColorMethod = Part.ColorMethod;
                                                            obj.Selectable = false;
                                                            // The layer name is set without checking that a part
                                                            // layer exists in the viewport.
                                                            obj.LayerName = "part";

                                                            Part = obj;
                                                        }

                                                        // Returning here on cancel skips the bar update for
                                                        // the current entry.
                                                        if (IsCanceled())
                                                            return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                next:
                                if (!UpdateProgressBar())
                                    return;
                            }
                        }
                    }
                }
            }
        }
        protected virtual void AddInlines()
        {
            if (inlineGraphics != null)
            {
                if (inlineGraphics.Solids != null)
                {
                    if (inlineGraphics.Solids.Count > 0)
                    {
                        SetProgressBarText(Traduction.TradWord("Création de la contre-dépouille..."));
                        if (RefreshProgressBar())
                        {
                            // Inlines is created whenever the set is non-empty, but AddEntity has
                            // no Inline case, so nothing is filed into it.
                            Inlines = new Dictionary<ElementFace, List<Entity>>();
                            foreach (SolidData solidData in inlineGraphics.Solids)
                            {
                                if (solidData.Solid != null)
                                {
                                    if (solidData.ElementData != null)
                                    {
                                        if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids && solidData.ElementData.IsVirtual)
                                            goto next;

                                        if (graphics != null && graphics.ContentType == GraphicContentType.Differential)
                                        {
                                            if (solidData.ElementData.DifferentialType == DifferentialType.Unchanged)
                                                continue;
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Added)
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Removed)
                                            {
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                                continue;
                                            }
                                        }

                                        var innerSolid = solidData.Solid;

                                        if (innerSolid is ExtrudedSolid)
                                        {
                                            var inlineSolids = ((ExtrudedSolid)innerSolid).GetSolids3D(0.01);

                                            if (inlineSolids != null)
                                            {
                                                if (inlineSolids.Count > 0)
                                                {
                                                    foreach (Solid inlineSolid in inlineSolids)
                                                    {
                                                        // Each inline solid is cut out of Part on the
                                                        // outl-wire layer if that layer exists. Because
                                                        // AddOutlines can replace Part wholesale, inlines
                                                        // must be cut after it, or the cut would be lost.
                                                        AddEntity(inlineSolid, solidData, ToolingType.Inline, "outl-wire");
                                                        if (IsCanceled())
                                                            return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                next:
                                if (!UpdateProgressBar())
                                    return;
                            }
                        }
                    }
                }
            }
        }
        protected virtual void AddCuts() // Break
        {
            if (breakGraphics != null)
            {
                if (breakGraphics.Solids != null)
                {
                    if (breakGraphics.Solids.Count > 0)
                    {
                        SetProgressBarText(Traduction.TradWord("Création des cassures..."));
                        if (RefreshProgressBar())
                        {
                            // As with inlines, AddEntity has no Break case, so Cuts is created but
                            // receives no entries.
                            Cuts = new Dictionary<ElementFace, List<Entity>>();
                            foreach (SolidData solidData in breakGraphics.Solids)
                            {
                                if (solidData.Solid != null)
                                {
                                    if (solidData.ElementData != null)
                                    {
                                        if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids && solidData.ElementData.IsVirtual)
                                            goto next;

                                        if (graphics != null && graphics.ContentType == GraphicContentType.Differential)
                                        {
                                            if (solidData.ElementData.DifferentialType == DifferentialType.Unchanged)
                                                continue;
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Added)
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Removed)
                                            {
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                                continue;
                                            }
                                        }

                                        var innerSolid = solidData.Solid;

                                        if (innerSolid is ExtrudedSolid)
                                        {
                                            // Only extruded break entries produce geometry.
                                            // Entries of any other kind are passed over but still
                                            // advance the bar.
                                            var cutSolids = ((ExtrudedSolid)innerSolid).GetSolids3D(0.01);

                                            if (cutSolids != null)
                                            {
                                                if (cutSolids.Count > 0)
                                                {
                                                    foreach (Solid cutSolid in cutSolids)
                                                    {
                                                        // Each break solid is subtracted from Part on the
                                                        // cut layer. It changes Part's shape but is not
                                                        // placed as separate tooling.
                                                        AddEntity(cutSolid, solidData, ToolingType.Break, "cut");
                                                        if (IsCanceled())
                                                            return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                next:
                                if (!UpdateProgressBar())
                                    return;
                            }
                        }
                    }
                }
            }
        }
        protected virtual void AddMacros()
        {
            if (macroGraphics != null)
            {
                if (macroGraphics.Solids != null)
                {
                    if (macroGraphics.Solids.Count > 0)
                    {
                        SetProgressBarText(Traduction.TradWord("Création des macro-usinages..."));
                        if (RefreshProgressBar())
                        {
                            Macros = new Dictionary<ElementFace, List<Entity>>();
                            foreach (SolidData solidData in macroGraphics.Solids)
                            {
                                if (solidData.Solid != null)
                                {
                                    if (solidData.ElementData != null)
                                    {
                                        if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids && solidData.ElementData.IsVirtual)
                                            goto next;

                                        if (graphics != null && graphics.ContentType == GraphicContentType.Differential)
                                        {
                                            if (solidData.ElementData.DifferentialType == DifferentialType.Unchanged)
                                                continue;
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Added)
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Removed)
                                            {
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                                continue;
                                            }
                                        }

                                        var innerSolid = solidData.Solid;

                                        // Extruded macros yield solids, which AddEntity both cuts
                                        // from Part and files. Planar macros yield entities, which
                                        // cut Part only when they are Solid instances.
                                        if (innerSolid is ExtrudedSolid)
                                        {
                                            var macroSolids = ((ExtrudedSolid)innerSolid).GetSolids3D(0.01);

                                            if (macroSolids != null)
                                            {
                                                if (macroSolids.Count > 0)
                                                {
                                                    foreach (Solid macroSolid in macroSolids)
                                                    {
                                                        // Filed under Macros by face.
                                                        // UpdateToolingTransformation later places these
                                                        // entities on the face layer.
                                                        AddEntity(macroSolid, solidData, ToolingType.Macro, "macro");
                                                        if (IsCanceled())
                                                            return;
                                                    }
                                                }
                                            }
                                        }
                                        else if (innerSolid is PlanarSolid)
                                        {
                                            // Any macro that is neither extruded nor planar adds
                                            // nothing but still advances the bar.
                                            var macroEntities = ((PlanarSolid)innerSolid).GetEntities3D(0.01);

                                            if (macroEntities != null)
                                            {
                                                if (macroEntities.Count > 0)
                                                {
                                                    foreach (var macroEntity in macroEntities)
                                                    {
                                                        AddEntity(macroEntity, solidData, ToolingType.Macro, "macro");
                                                        if (IsCanceled())
                                                            return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                next:
                                if (!UpdateProgressBar())
                                    return;
                            }
                        }
                    }
                }
            }
        }
        protected virtual void AddChamfers()
        {
            if (chamferGraphics != null)
            {
                if (chamferGraphics.Solids != null)
                {
                    if (chamferGraphics.Solids.Count > 0)
                    {
                        SetProgressBarText(Traduction.TradWord("Création des chanfreins..."));
                        if (RefreshProgressBar())
                        {
                            // AddEntity has no Chamfer case, so Chamfers is created but left
                            // empty.
                            Chamfers = new Dictionary<ElementFace, List<Entity>>();
                            foreach (SolidData solidData in chamferGraphics.Solids)
                            {
                                if (solidData.Solid != null)
                                {
                                    if (solidData.ElementData != null)
                                    {
                                        if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids && solidData.ElementData.IsVirtual)
                                            goto next;

                                        if (graphics != null && graphics.ContentType == GraphicContentType.Differential)
                                        {
                                            if (solidData.ElementData.DifferentialType == DifferentialType.Unchanged)
                                                continue;
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Added)
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Removed)
                                            {
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                                continue;
                                            }
                                        }

                                        var innerSolid = solidData.Solid;

                                        // Only swept solids are handled, which is the only kind
                                        // CheckGraphicsData lets through for chamfers.
                                        if (innerSolid is SweptSolid)
                                        {
                                            var chamferSolids = ((SweptSolid)innerSolid).GetSolids3D(0.01);

                                            if (chamferSolids != null)
                                            {
                                                if (chamferSolids.Count > 0)
                                                {
                                                    foreach (Solid chamferSolid in chamferSolids)
                                                    {
                                                        // Chamfer solids are cut from Part after outlines,
                                                        // inlines, breaks and macros, so they act on the
                                                        // shape those steps leave.
                                                        AddEntity(chamferSolid, solidData, ToolingType.Chamfer, "chamfer");
                                                        if (IsCanceled())
                                                            return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                next:
                                if (!UpdateProgressBar())
                                    return;
                            }
                        }
                    }
                }
            }
        }
        protected virtual void AddScribings()
        {
            if (scribingGraphics != null)
            {
                if (scribingGraphics.Solids != null)
                {
                    if (scribingGraphics.Solids.Count > 0)
                    {
                        SetProgressBarText(Traduction.TradWord("Création des marquages..."));
                        if (RefreshProgressBar())
                        {
                            Scribings = new Dictionary<ElementFace, List<Entity>>();
                            foreach (SolidData solidData in scribingGraphics.Solids)
                            {
                                if (solidData.Solid != null)
                                {
                                    if (solidData.ElementData != null)
                                    {
                                        if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids && solidData.ElementData.IsVirtual)
                                            goto next;

                                        if (graphics != null && graphics.ContentType == GraphicContentType.Differential)
                                        {
                                            if (solidData.ElementData.DifferentialType == DifferentialType.Unchanged)
                                                continue;
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Added)
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Removed)
                                            {
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                                continue;
                                            }
                                        }

                                        var innerSolid = solidData.Solid;

                                        if (innerSolid is PlanarSolid)
                                        {
                                            // Planar sets give entities rather than solids. Only
                                            // entities that are Solid instances cut Part in
                                            // AddEntity, and curves are only styled and filed.
                                            var scribingEntities = ((PlanarSolid)innerSolid).GetEntities3D(0.01);

                                            if (scribingEntities != null)
                                            {
                                                if (scribingEntities.Count > 0)
                                                {
                                                    foreach (Entity scribingEntity in scribingEntities)
                                                    {
                                                        // Filed under Scribings on the scribing layer. Their
                                                        // selectability comes from IsEntitySelectable.
                                                        AddEntity(scribingEntity, solidData, ToolingType.Scribing, "scribing");
                                                        if (IsCanceled())
                                                            return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                next:
                                if (!UpdateProgressBar())
                                    return;
                            }
                        }
                    }
                }
            }
        }
        protected virtual void AddMillings()
        {
            if (millingGraphics != null)
            {
                if (millingGraphics.Solids != null)
                {
                    if (millingGraphics.Solids.Count > 0)
                    {
                        SetProgressBarText(Traduction.TradWord("Création des fraisages..."));
                        if (RefreshProgressBar())
                        {
                            Millings = new Dictionary<ElementFace, List<Entity>>();
                            foreach (SolidData solidData in millingGraphics.Solids)
                            {
                                if (solidData.Solid != null)
                                {
                                    if (solidData.ElementData != null)
                                    {
                                        if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids && solidData.ElementData.IsVirtual)
                                            goto next;

                                        if (graphics != null && graphics.ContentType == GraphicContentType.Differential)
                                        {
                                            if (solidData.ElementData.DifferentialType == DifferentialType.Unchanged)
                                                continue;
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Added)
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Removed)
                                            {
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                                continue;
                                            }
                                        }

                                        var innerSolid = solidData.Solid;

                                        if (innerSolid is PlanarSolid)
                                        {
                                            // Same planar path as scribings, filed under Millings.
                                            var millingEntities = ((PlanarSolid)innerSolid).GetEntities3D(0.01);

                                            if (millingEntities != null)
                                            {
                                                if (millingEntities.Count > 0)
                                                {
                                                    foreach (Entity millingEntity in millingEntities)
                                                    {
                                                        // Milling entities that are Solid instances also cut
                                                        // Part, because this step runs before scribings and
                                                        // drafts but after holes.
                                                        AddEntity(millingEntity, solidData, ToolingType.Milling, "milling");
                                                        if (IsCanceled())
                                                            return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                next:
                                if (!UpdateProgressBar())
                                    return;
                            }
                        }
                    }
                }
            }
        }
        // Called by RunModeling between AddChamfers and AddHoleLegends; its body did not come with the commit and is built as its siblings
        // AddScribings and AddMillings are, from holeGraphics into Holes.
        protected virtual void AddHoles()
        {
            if (holeGraphics != null)
            {
                if (holeGraphics.Solids != null)
                {
                    if (holeGraphics.Solids.Count > 0)
                    {
                        SetProgressBarText(Traduction.TradWord("Création des perçages..."));
                        if (RefreshProgressBar())
                        {
                            Holes = new Dictionary<ElementFace, List<Entity>>();
                            foreach (SolidData solidData in holeGraphics.Solids)
                            {
                                if (solidData.Solid != null)
                                {
                                    if (solidData.ElementData != null)
                                    {
                                        if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids && solidData.ElementData.IsVirtual)
                                            goto next;

                                        if (graphics != null && graphics.ContentType == GraphicContentType.Differential)
                                        {
                                            if (solidData.ElementData.DifferentialType == DifferentialType.Unchanged)
                                                continue;
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Added)
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Removed)
                                            {
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                                continue;
                                            }
                                        }

                                        var innerSolid = solidData.Solid;

                                        // Only planar hole entries become entities here. Extruded,
                                        // cone and spring holes, which CheckGraphicsData accepts,
                                        // add nothing but still advance the bar.
                                        if (innerSolid is PlanarSolid)
                                        {
                                            var holeEntities = ((PlanarSolid)innerSolid).GetEntities3D(0.01);

                                            if (holeEntities != null)
                                            {
                                                if (holeEntities.Count > 0)
                                                {
                                                    foreach (Entity holeEntity in holeEntities)
                                                    {
                                                        // Filed under Holes. UpdateToolingTransformation
                                                        // places them right after scribings on each face.
                                                        AddEntity(holeEntity, solidData, ToolingType.Hole, "hole");
                                                        if (IsCanceled())
                                                            return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                next:
                                if (!UpdateProgressBar())
                                    return;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// RunModeling calls this without arguments, so addOptions is false there and only
        /// LeadcutTooling entries are built.
        /// </summary>
        protected virtual void AddLeadcuts(bool addOptions = false)
        {
            if (leadcutGraphics != null)
            {
                if (leadcutGraphics.Solids != null)
                {
                    if (leadcutGraphics.Solids.Count > 0)
                    {
                        SetProgressBarText(Traduction.TradWord("Création des amorces..."));
                        if (RefreshProgressBar())
                        {
                            // Created even when every entry is filtered out, in which case it
                            // stays empty and nothing is placed.
                            Leadcuts = new Dictionary<ElementFace, List<Entity>>();
                            foreach (SolidData solidData in leadcutGraphics.Solids)
                            {
                                if (solidData.Solid != null)
                                {
                                    if (solidData.ElementData != null)
                                    {
                                        // && binds tighter than ||, so an entry is skipped when it
                                        // is virtual with machined solids shown, or when it is not
                                        // a Leadcut subtype and addOptions is false.
                                        if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids && solidData.ElementData.IsVirtual || !(solidData.ElementData.Subtype == ElementSubtype.LeadcutTooling || addOptions))
                                            goto next;

                                        if (graphics != null && graphics.ContentType == GraphicContentType.Differential)
                                        { 
                                            if (solidData.ElementData.DifferentialType == DifferentialType.Unchanged)
                                                continue;
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Added)
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Removed)
                                            {
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                                continue;
                                            }
                                        }

                                        var innerSolid = solidData.Solid;

                                        if (innerSolid is PlanarSolid)
                                        {
                                            var leadcutEntities = ((PlanarSolid)innerSolid).GetEntities3D(0.01);

                                            if (leadcutEntities != null)
                                            {
                                                if (leadcutEntities.Count > 0)
                                                {
                                                    foreach (Entity leadcutEntity in leadcutEntities)
                                                    {
                                                        // Filed under Leadcuts, the only kind whose
                                                        // DeleteEntities argument matches its own type; the
                                                        // deletion still matches by element id alone.
                                                        AddEntity(leadcutEntity, solidData, ToolingType.Leadcut, "leadcut");
                                                        if (IsCanceled())
                                                            return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                next:
                                if (!UpdateProgressBar())
                                    return;
                            }
                        }
                    }
                }
            }
        }
        protected virtual void AddToolpaths()
        {
            if (toolpathGraphics != null)
            {
                if (toolpathGraphics.Solids != null)
                {
                    if (toolpathGraphics.Solids.Count > 0)
                    {
                        SetProgressBarText(Traduction.TradWord("Création des chemins d'outil..."));
                        if (RefreshProgressBar())
                        {
                            Toolpaths = new Dictionary<ElementFace, List<Entity>>();
                            foreach (SolidData solidData in toolpathGraphics.Solids)
                            {
                                if (solidData.Solid != null)
                                {
                                    if (solidData.ElementData != null)
                                    {
                                        if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids && solidData.ElementData.IsVirtual)
                                            goto next;

                                        if (graphics != null && graphics.ContentType == GraphicContentType.Differential)
                                        {
                                            if (solidData.ElementData.DifferentialType == DifferentialType.Unchanged)
                                                continue;
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Added)
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Removed)
                                            {
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                                continue;
                                            }
                                        }

                                        var innerSolid = solidData.Solid;

                                        if (innerSolid is PlanarSolid)
                                        {
                                            var toolpathEntities = ((PlanarSolid)innerSolid).GetEntities3D(0.01);

                                            if (toolpathEntities != null)
                                            {
                                                if (toolpathEntities.Count > 0)
                                                {
                                                    foreach (Entity toolpathEntity in toolpathEntities)
                                                    {
                                                        // Filed under Toolpaths on the toolpath layer.
                                                        AddEntity(toolpathEntity, solidData, ToolingType.ToolPath, "toolpath");
                                                        if (IsCanceled())
                                                            return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                next:
                                if (!UpdateProgressBar())
                                    return;
                            }
                        }
                    }
                }
            }
        }
        protected virtual void AddMarkings()
        {
            if (markingGraphics != null)
            {
                if (markingGraphics.Solids != null)
                {
                    if (markingGraphics.Solids.Count > 0)
                    {
                        SetProgressBarText(Traduction.TradWord("Création des textes..."));
                        if (RefreshProgressBar())
                        {
                            Markings = new Dictionary<ElementFace, List<Entity>>();
                            // i counts every entry, skipped ones included, so each block name
                            // matches the entry's index in the list.
                            var i = -1;
                            foreach (SolidData solidData in markingGraphics.Solids)
                            {
                                i++;
                                if (solidData.Solid != null)
                                {
                                    if (solidData.ElementData != null)
                                    {
                                        if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids && solidData.ElementData.IsVirtual)
                                            goto next;

                                        if (graphics != null && graphics.ContentType == GraphicContentType.Differential)
                                        {
                                            if (solidData.ElementData.DifferentialType == DifferentialType.Unchanged)
                                                continue;
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Added)
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Removed)
                                            {
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                                continue;
                                            }
                                        }

                                        var innerSolid = solidData.Solid;

                                        if (innerSolid is TextSolid)
                                        {
                                            // Text solids take the viewport tolerance and the
                                            // viewport itself, unlike the planar sets, which use a
                                            // fixed 0.01.
                                            var markingSolids = ((TextSolid)innerSolid).GetSolids3D(Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, Viewport);

                                            if (markingSolids != null)
                                            {
                                                if (markingSolids.Count > 0)
                                                {
                                                    // One block per marking entry, named by its index in
                                                    // the set. For example, the fourth entry gives block
                                                    // "3".
                                                    Block markingBlock = new Block(i.ToString());
                                                    foreach (Solid markingSolid in markingSolids)
                                                    {
                                                        // byParent lets the block reference's layer and
                                                        // colour, set by AddEntity, drive every glyph solid.
                                                        markingSolid.ColorMethod = colorMethodType.byParent;
                                                        markingBlock.Entities.Add(markingSolid);
                                                    }
                                                    // The block is registered before the reference is
                                                    // created, so the reference's name can resolve
                                                    // against Viewport.Blocks.
                                                    Viewport.Blocks.Add(markingBlock);

                                                    var reference = new BlockReference(markingBlock.Name);

                                                    // A BlockReference is not a Solid, so markings never
                                                    // cut Part. They are filed under Markings through
                                                    // the Label case.
                                                    AddEntity(reference, solidData, ToolingType.Label, "text");

                                                    if (IsCanceled())
                                                        return;
                                                }
                                            }
                                        }
                                    }
                                }

                                next:
                                if (!UpdateProgressBar())
                                    return;
                            }
                        }
                    }
                }
            }
        }
        protected virtual void AddFolds()
        {
            if (foldGraphics != null)
            {
                if (foldGraphics.Solids != null)
                {
                    if (foldGraphics.Solids.Count > 0)
                    {
                        SetProgressBarText(Traduction.TradWord("Création des pliages..."));
                        if (RefreshProgressBar())
                        {
                            // Folds are loaded only for Profiled parts, so this dictionary stays
                            // null for other types.
                            Folds = new Dictionary<ElementFace, List<Entity>>();
                            foreach (SolidData solidData in foldGraphics.Solids)
                            {
                                if (solidData.Solid != null)
                                {
                                    if (solidData.ElementData != null)
                                    {
                                        if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids && solidData.ElementData.IsVirtual)
                                            goto next;

                                        if (graphics != null && graphics.ContentType == GraphicContentType.Differential)
                                        {
                                            if (solidData.ElementData.DifferentialType == DifferentialType.Unchanged)
                                                continue;
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Added)
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                            else if (solidData.ElementData.DifferentialType == DifferentialType.Removed)
                                            {
                                                DeleteEntities(solidData.ElementData, ToolingType.Leadcut);
                                                continue;
                                            }
                                        }

                                        var innerSolid = solidData.Solid;

                                        if (innerSolid is PlanarSolid)
                                        {
                                            var foldEntities = ((PlanarSolid)innerSolid).GetEntities3D(0.01);

                                            if (foldEntities != null)
                                            {
                                                if (foldEntities.Count > 0)
                                                {
                                                    foreach (Entity foldEntity in foldEntities)
                                                    {
                                                        // Filed under Folds. Folds are placed after leadcuts
                                                        // on each face.
                                                        AddEntity(foldEntity, solidData, ToolingType.Fold, "fold");
                                                        if (IsCanceled())
                                                            return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                next:
                                if (!UpdateProgressBar())
                                    return;
                            }
                        }
                    }
                }
            }
        }
        protected virtual void AddDrafts()
        {
        }
        protected virtual void AddHoleLegends()
        {
            if (holeLegendGraphics != null)
            {
                if (holeLegendGraphics.Legends != null)
                {
                    if (holeLegendGraphics.Legends.Count > 0)
                    {
                        SetProgressBarText(Traduction.TradWord("Création des légendes..."));
                        if (RefreshProgressBar())
                        {
                            // Created only when legends exist, so HoleLegends stays null
                            // otherwise.
                            HoleLegends = new List<GraphicLegendItem>();
                            foreach (var legendData in holeLegendGraphics.Legends)
                            {
                                // A legend is copied straight into the output; legend lines get no
                                // entities, faces or transformations.
                                GraphicLegendItem item = new GraphicLegendItem(legendData);
                                HoleLegends.Add(item);

                                if (!UpdateProgressBar())
                                    return;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Tags, styles and files one entity under its face. A CompositeCurve is exploded and each
        /// segment goes through this method again, so only simple entities are stored. Every solid
        /// added here is subtracted from Part. The dictionary matching the tooling kind must
        /// already exist. Inline, Break, Chamfer and None have no case and are therefore not stored
        /// per face.
        /// </summary>
        protected virtual void AddEntity(Entity entity, SolidData solidData, ToolingType tooling = ToolingType.None, string layerName = "")
        {
            // A null entity or null solidData is ignored silently. solidData.ElementData is
            // dereferenced without a check, so callers must pass data with ElementData set, as
            // every Add* loop does.
            if (entity != null)
            {
                if (solidData != null)
                {
                    if (entity is CompositeCurve)
                    {
                        // The composite itself is never styled, cut or filed. Only its segments
                        // are.
                        Entity[] entities = ((CompositeCurve)entity).Explode();

                        for (var i = 0; i < entities.Length; i++)
                        {
                            var e = entities[i];

                            // Each segment is tagged with (element id, index). The index is -1 for
                            // secondary elements; otherwise it comes from the segment's own
                            // EntityData, which must then be a boxed int.
                            e.EntityData = new Tuple<int, int>(solidData.ElementData.Id, solidData.ElementData.IsSecondary ? -1 : (int)e.EntityData);

                            // Each segment is now tagged, so it takes the simple branch below
                            // unless it is itself a CompositeCurve, in which case it is exploded
                            // again.
                            AddEntity(e, solidData, tooling, layerName);
                        }
                    }
                    else
                    {
                        // Only untagged entities get a tag. This keeps the per-segment index set
                        // during explosion.
                        if (entity.EntityData == null)
                            entity.EntityData = new Tuple<int, int>(solidData.ElementData.Id, -1);

                        // The layer colour is used only when the element has no colour of its own.
                        // With no such layer, colour and layer are left as they are.
                        if (Viewport.Layers.Contains(layerName))
                        {
                            // Colour, for example: an element with Color.Empty takes the layer's
                            // colour, while an element coloured red stays red on that layer.
                            entity.ColorMethod = colorMethodType.byEntity;
                            entity.Color = solidData.ElementData.Color != Color.Empty ? solidData.ElementData.Color : Viewport.Layers[layerName].Color;
                            entity.LayerName = layerName;
                        }
                        // Virtual elements are drawn with the "Hidden" line type when the viewport
                        // defines it.
                        if (solidData.ElementData.IsVirtual)
                        {
                            if (Viewport.LineTypes.Contains("Hidden"))
                            {
                                entity.LineTypeMethod = colorMethodType.byEntity;
                                entity.LineTypeName = "Hidden";
                            }
                        }

                        // Every stored entity takes IsEntitySelectable's answer, which is false in
                        // this class.
                        entity.Selectable = IsEntitySelectable(solidData, tooling);
                        entity.LineWeight = 1f;
                        entity.LineWeightMethod = colorMethodType.byLayer;

                        // Only Solid entities cut Part. Curves and block references are only
                        // styled and filed.
                        if (entity is Solid)
                        {
                            Solid sol = (Solid) entity;
                            // Cuts the tool solid out of the current part. A null result keeps the
                            // previous Part, so a failed boolean leaves the preview uncut rather
                            // than empty.
                            var newPart = EyeshotHelper.GetSolidByRemove(Part, sol, Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowColors);
                            if (newPart != null)
                            {
                                Part = newPart;
                                Part.Selectable = false;
                            }
                        }

                        // The element's face is the key. Kinds with no case are styled, and cut if
                        // they are solids, but not placed by AddToolingEntities.
                        switch (tooling)
                        {
                            case ToolingType.Leadcut:
                                if (!Leadcuts.ContainsKey(solidData.ElementData.Face))
                                    Leadcuts.Add(solidData.ElementData.Face, new List<Entity>());

                                Leadcuts[solidData.ElementData.Face].Add(entity);
                                break;
                            case ToolingType.Fold:
                                if (!Folds.ContainsKey(solidData.ElementData.Face))
                                    Folds.Add(solidData.ElementData.Face, new List<Entity>());

                                Folds[solidData.ElementData.Face].Add(entity);
                                break;
                            case ToolingType.ToolPath:
                                if (!Toolpaths.ContainsKey(solidData.ElementData.Face))
                                    Toolpaths.Add(solidData.ElementData.Face, new List<Entity>());

                                Toolpaths[solidData.ElementData.Face].Add(entity);
                                break;
                            case ToolingType.Scribing:
                                if (!Scribings.ContainsKey(solidData.ElementData.Face))
                                    Scribings.Add(solidData.ElementData.Face, new List<Entity>());

                                Scribings[solidData.ElementData.Face].Add(entity);
                                break;
                            case ToolingType.Milling:
                                if (!Millings.ContainsKey(solidData.ElementData.Face))
                                    Millings.Add(solidData.ElementData.Face, new List<Entity>());

                                Millings[solidData.ElementData.Face].Add(entity);
                                break;
                            case ToolingType.Macro:
                                if (!Macros.ContainsKey(solidData.ElementData.Face))
                                    Macros.Add(solidData.ElementData.Face, new List<Entity>());

                                Macros[solidData.ElementData.Face].Add(entity);
                                break;
                            case ToolingType.Label:
                                if (!Markings.ContainsKey(solidData.ElementData.Face))
                                    Markings.Add(solidData.ElementData.Face, new List<Entity>());

                                Markings[solidData.ElementData.Face].Add(entity);
                                break;
                            case ToolingType.Hole:
                                if (!Holes.ContainsKey(solidData.ElementData.Face))
                                    Holes.Add(solidData.ElementData.Face, new List<Entity>());

                                Holes[solidData.ElementData.Face].Add(entity);
                                break;
                            case ToolingType.Draft:
                                if (!drafts.ContainsKey(solidData.ElementData.Face))
                                    drafts.Add(solidData.ElementData.Face, new List<Entity>());

                                drafts[solidData.ElementData.Face].Add(entity);
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Removes every viewport entity whose tag carries the element's id, whatever its kind. The
        /// matches are copied to a list first, so removal does not change the collection being
        /// enumerated. Each removal is marshalled to the UI thread.
        /// </summary>
        protected virtual void DeleteEntities(ElementData metadata, ToolingType toolingType)
        {
            List<Entity> ents = null;

            // Matching uses only Item1 of a Tuple<int, int> tag. Every segment and entity of the
            // element is found, whatever layer or kind it has.
            ents = Viewport.Entities.Where(en =>
            {
                if (en.EntityData != null)
                    if (en.EntityData is Tuple<int, int>)
                        return ((Tuple<int, int>) en.EntityData).Item1 == metadata.Id;
                return false;
            }).ToList();

            // With no match nothing is queued, so a first-time Added element simply gets built.
            if (ents != null && ents.Count > 0)
            {
                foreach (Entity en in ents)
                {
                    // Since C# 5 the foreach variable is fresh for each pass, so each queued
                    // lambda removes its own entity.
                    multiThreading.InvokeMethod(() => Viewport.Entities.Remove(en));
                }
            }
        }

        /// <summary>
        /// Lays out every visible face. It must run after all Add* steps, because it reads the
        /// final Part and the filled per-face dictionaries. The tooling dictionary is created only
        /// once, so tooling lifts survive later runs, while the view dictionary is rebuilt on each
        /// call.
        /// </summary>
        private void UpdateTransformations()
        {
            // Both dictionaries are created together on the first call only. After that the
            // tooling one is never replaced.
            if (transformationsView == null)
            {
                transformationsView = new Dictionary<ElementFace, Transformation>();
                transformationsTooling = new Dictionary<ElementFace, Transformation>();
            }

            // CalculateViewTransformation also sets representationOptions, which the visibility
            // tests below read, so it must run before them.
            if (transformationsView != null)
                CalculateViewTransformation(Part);

            // A null viewport skips all placement and the first zoom, leaving zoomPending true.
            if (viewport != null)
            {
                // A face missing from VisibleFaces counts as visible; only an explicit false hides
                // it. The PartPlane key checked and the ElementFace placed are paired exactly as
                // written on each line.
                if (!representationOptions.FaceVisibility.VisibleFaces.ContainsKey(PartPlane.Top) || representationOptions.FaceVisibility.VisibleFaces[PartPlane.Top])
                    UpdateToolingTransformation(ElementFace.Top);
                if (!representationOptions.FaceVisibility.VisibleFaces.ContainsKey(PartPlane.Left) || representationOptions.FaceVisibility.VisibleFaces[PartPlane.Left])
                    UpdateToolingTransformation(ElementFace.Left);
                if (!representationOptions.FaceVisibility.VisibleFaces.ContainsKey(PartPlane.Bottom) || representationOptions.FaceVisibility.VisibleFaces[PartPlane.Bottom])
                    UpdateToolingTransformation(ElementFace.Bottom);
                if (!representationOptions.FaceVisibility.VisibleFaces.ContainsKey(PartPlane.Front) || representationOptions.FaceVisibility.VisibleFaces[PartPlane.Front])
                    UpdateToolingTransformation(ElementFace.Front);
                if (!representationOptions.FaceVisibility.VisibleFaces.ContainsKey(PartPlane.Right) || representationOptions.FaceVisibility.VisibleFaces[PartPlane.Right])
                    UpdateToolingTransformation(ElementFace.Rear);
                if (!representationOptions.FaceVisibility.VisibleFaces.ContainsKey(PartPlane.Rear) || representationOptions.FaceVisibility.VisibleFaces[PartPlane.Rear])
                    UpdateToolingTransformation(ElementFace.Right);

                // The view is fitted only on the first layout. Later incremental runs keep the
                // camera the user has set.
                if (zoomPending)
                {
                    zoomPending = false;
                    // Marshalled after all placement calls for this run have been queued on the UI
                    // thread.
                    multiThreading.InvokeMethod(() => Viewport.ZoomFit());
                }
            }
        }
        /// <summary>
        /// On a full rebuild (graphics null or Empty), a transformed clone of the part and its
        /// projection onto XY are added to the viewport. On a Modified run only tooling is added
        /// again, because the earlier part views stay on screen. Layer names that are empty or
        /// absent skip the add silently.
        /// </summary>
        private void UpdateToolingTransformation(ElementFace view)
        {
            // One layer per face, shared by the part view and its tooling.
            string layerName = GetLayerNameFromView(view);

            // With a null Part no part view is drawn, but the face's tooling is still placed.
            if (Part != null)
            {
                // A Differential run adds no part view, because the views from the full rebuild
                // remain on screen and are not cleared.
                if (graphics == null || graphics.ContentType == GraphicContentType.Empty)
                {
                    // Works on a clone so Part itself stays in model coordinates for the other
                    // faces and later runs.
                    Entity partView = (Entity)Part.Clone();
                    // The clone is moved into its face slot with the view transformation only. The
                    // tooling lift is not applied to the part view.
                    partView.TransformBy(GetViewTransformation(view));

                    // The projected outline goes onto the "regor" layer. It is added only if that
                    // layer exists.
                    List<Entity> entities = EyeshotHelper.ProjectTo(Plane.XY, (Solid)partView, 0.1);

                    // The layer test runs on the UI thread at add time. An empty or missing layer
                    // drops the part view without error.
                    multiThreading.InvokeMethod(() =>
                    {
                        if (!String.IsNullOrEmpty(layerName))
                        {
                            if (Viewport.Layers.Contains(layerName))
                                Viewport.Entities.Add(partView, layerName);
                        }
                    });

                    // The projection was computed on the worker. Only the add is marshalled, and
                    // it is skipped when the layer is absent.
                    multiThreading.InvokeMethod(() =>
                    {
                        if (Viewport.Layers.Contains("regor"))
                            Viewport.Entities.AddRange(entities, "regor");
                    });
                }
            }

            // The order here decides the order in which tooling is added to the viewport. Kinds
            // whose dictionaries were never built are skipped inside AddToolingEntities.
            AddToolingEntities(view, ToolingType.Scribing);
            // Placement order per face: scribings, holes, macros, millings, markings, toolpaths,
            // leadcuts, folds, drafts.
            AddToolingEntities(view, ToolingType.Hole);
            AddToolingEntities(view, ToolingType.Macro);
            AddToolingEntities(view, ToolingType.Milling);
            AddToolingEntities(view, ToolingType.Label);
            AddToolingEntities(view, ToolingType.ToolPath);
            AddToolingEntities(view, ToolingType.Leadcut);
            AddToolingEntities(view, ToolingType.Fold);
            AddToolingEntities(view, ToolingType.Draft);
        }
        /// <summary>
        /// Moves the stored entities for one face and kind into screen position and adds them. The
        /// entities are transformed in place, so each stored list must be placed once per run.
        /// Placing it again would apply the transformations twice.
        /// </summary>
        private void AddToolingEntities(ElementFace view, ToolingType tooling)
        {
            // Stays null unless the kind's dictionary exists and holds a non-empty list for this
            // face.
            List<Entity> entities = null;

            switch (tooling)
            {
                case ToolingType.Macro:
                    if (Macros != null && Macros.ContainsKey(view) && Macros[view] != null && Macros[view].Count > 0)
                        entities = Macros[view];
                    break;
                case ToolingType.Label:
                    if (Markings != null && Markings.ContainsKey(view) && Markings[view] != null && Markings[view].Count > 0)
                        entities = Markings[view];
                    break;
                case ToolingType.Fold:
                    if (Folds != null && Folds.ContainsKey(view) && Folds[view] != null && Folds[view].Count > 0)
                        entities = Folds[view];
                    break;
                case ToolingType.Scribing:
                    if (Scribings != null && Scribings.ContainsKey(view) && Scribings[view] != null && Scribings[view].Count > 0)
                        entities = Scribings[view];
                    break;
                case ToolingType.ToolPath:
                    if (Toolpaths != null && Toolpaths.ContainsKey(view) && Toolpaths[view] != null && Toolpaths[view].Count > 0)
                        entities = Toolpaths[view];
                    break;
                case ToolingType.Leadcut:
                    if (Leadcuts != null && Leadcuts.ContainsKey(view) && Leadcuts[view] != null && Leadcuts[view].Count > 0)
                        entities = Leadcuts[view];
                    break;
                case ToolingType.Hole:
                    if (Holes != null && Holes.ContainsKey(view) && Holes[view] != null && Holes[view].Count > 0)
                        entities = Holes[view];
                    break;
                case ToolingType.Milling:
                    if (Millings != null && Millings.ContainsKey(view) && Millings[view] != null && Millings[view].Count > 0)
                        entities = Millings[view];
                    break;
                case ToolingType.Draft:
                    if (drafts != null && drafts.ContainsKey(view) && drafts[view] != null && drafts[view].Count > 0)
                        entities = drafts[view];
                    break;
            }

            if (entities != null && entities.Count > 0)
            {
                // All tooling on a face goes onto the face's layer, replacing the tooling layer
                // AddEntity set.
                string layerName = GetLayerNameFromView(view);

                // The lift must exist before the loop reads it. It is derived from the first
                // entity only and then reused for all entities on the face.
                CalculateToolingViewTransformation(view, entities.First());

                foreach (var toolingEntity in entities)
                {
                    toolingEntity.LayerName = layerName;
                    // View first, lift second. Example: a part with BoxMin.Z = 0 and BoxSize.Z =
                    // 30, and a flat tooling curve at z = 30 on Top, gives 30 − 30 − 1 = −1 after
                    // the view. The lift computed from it is +1, so the curve lands at z = 0, one
                    // unit above the part's top surface at −1.
                    toolingEntity.TransformBy(GetViewTransformation(view));
                    // Regenerating after each transform keeps the entity's box and display data in
                    // step with its new position.
                    toolingEntity.Regen(new RegenParams(0.1, Viewport));
                    toolingEntity.TransformBy(GetToolingViewTransformation(view));
                    toolingEntity.Regen(new RegenParams(0.1, Viewport));

                    // Each entity is added in its own UI-thread call. The lambda reads
                    // toolingEntity after these transforms, so it adds the moved entity.
                    multiThreading.InvokeMethod(() =>
                    {
                        if (!String.IsNullOrEmpty(toolingEntity.LayerName))
                        {
                            // The layer is checked on the UI thread at add time; an entity whose
                            // layer is missing is dropped.
                            if (Viewport.Layers.Contains(toolingEntity.LayerName))
                                Viewport.Entities.Add(toolingEntity, layerName);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Maps each of the six faces to a fixed layer name.
        /// </summary>
        protected virtual string GetLayerNameFromView(ElementFace view)
        {
            // Any face outside the switch keeps an empty string, and every add that checks the
            // layer name then skips.
            string result = String.Empty;

            switch (view)
            {
                case ElementFace.Top:
                    result = "Dessus";
                    break;
                case ElementFace.Left:
                    result = "Gauche";
                    break;
                case ElementFace.Bottom:
                    result = "Dessous";
                    break;
                case ElementFace.Front:
                    result = "Face";
                    break;
                case ElementFace.Rear:
                    result = "Derriere";
                    break;
                case ElementFace.Right:
                    result = "Droite";
                    break;
            }

            return result;
        }
        /// <summary>
        /// transformationsView is indexed without a null check, so this must not run before
        /// UpdateTransformations has created it.
        /// </summary>
        protected virtual Transformation GetViewTransformation(ElementFace view)
        {
            if (transformationsView.ContainsKey(view))
                return transformationsView[view];
            else
                return new Identity();
        }
        /// <summary>
        /// Rebuilds every face transformation from the part's bounding box and the representation
        /// options. Each transformation is composed by left-multiplying, so the step written last
        /// is applied last. Every face first moves the box minimum to the origin, then rotates the
        /// face toward +Z, then shifts it in plane, then pushes it below z = 0. A null part leaves
        /// the previous dictionary in place. VisibleFaces is indexed directly here, so the Top,
        /// Left and Bottom keys must be present.
        /// </summary>
        protected virtual void CalculateViewTransformation(Entity part)
        {
            Transformation anyTransformation;

            // The options are read again on every run so that gap and visibility changes take
            // effect. Default options are used when none are set.
            representationOptions = viewport.Manager.Options.RepresentationOptions;
            if (representationOptions == null)
                representationOptions = new ProfileRepresentation2DOptions();

            // A null part keeps the previous transformations, which GetViewTransformation and
            // GetRevertedTransformation then go on using.
            if (part != null)
            {
                transformationsView = new Dictionary<ElementFace, Transformation>();

                double globalOffset = 0;

                Transformation baseTransformation = new Identity();
                // Moves the box minimum to the origin. For example, a BoxMin of (10, -5, 2) gives
                // a translation of (-10, 5, -2), so every face starts from a box spanning
                // 0..BoxSize.
                baseTransformation = new Translation(-1 * part.BoxMin.X, -1 * part.BoxMin.Y, -1 * part.BoxMin.Z) * baseTransformation;


                // Each face starts again from the shared base translation, so no face's offsets
                // carry into the next.
                anyTransformation = new Identity() * baseTransformation;
                // The top face keeps its orientation and is only pushed down by BoxSize.Z + 1. For
                // example, a depth of 30 puts its upper surface at z = -1, below the tooling,
                // which the lift brings up to z >= 0.
                anyTransformation = new Translation(new Vector3D(0, 0, -part.BoxSize.Z - 1)) * anyTransformation;
                transformationsView.Add(ElementFace.Top, anyTransformation);


                globalOffset = 0;
                anyTransformation = new Identity() * baseTransformation;
                // Left is rotated +90° about X so that its side faces +Z. In Cubique mode it is
                // laid out above the top face: the offset is BoxSize.Y + FaceGap when Top is
                // shown, plus BoxSize.Z for the rotated height. In any other mode it is pulled
                // back by one FaceGap when Top or Left is shown.
                anyTransformation = new Rotation(Math.PI / 2, Vector3D.AxisX) * anyTransformation;
                // Left in Cubique mode, for example with Y = 200, Z = 30, a gap of 50 and Top
                // shown: the rotation gives y from −30 to 0, and the shift of 250 + 30 puts Left
                // at y 250..280, one gap above Top's 0..200.
                if (representationOptions.RepresentationMode == RepresentationMode.Cubique)
                {
                    if (representationOptions.FaceVisibility.VisibleFaces[PartPlane.Top])
                        globalOffset += part.BoxSize.Y + representationOptions.FaceGap;

                    anyTransformation = new Translation(new Vector3D(0, globalOffset + part.BoxSize.Z, 0)) * anyTransformation;
                }
                else
                {
                    if (representationOptions.FaceVisibility.VisibleFaces[PartPlane.Top] || representationOptions.FaceVisibility.VisibleFaces[PartPlane.Left])
                        globalOffset += -representationOptions.FaceGap;

                    anyTransformation = new Translation(new Vector3D(0, globalOffset, 0)) * anyTransformation;
                }
                // Pushes the face below z = 0 by BoxSize.Y + 1, the depth the rotation gives it.
                anyTransformation = new Translation(new Vector3D(0, 0, -1 * part.BoxSize.Y - 1)) * anyTransformation;
                transformationsView.Add(ElementFace.Left, anyTransformation);


                globalOffset = 0;
                anyTransformation = new Identity() * baseTransformation;
                // Bottom is rotated -90° about X. In Cubique mode it sits below the origin by
                // FaceGap + BoxSize.Z. In any other mode it stacks above Top by BoxSize.Y +
                // FaceGap when Top is shown.
                anyTransformation = new Rotation(-Math.PI / 2, Vector3D.AxisX) * anyTransformation;
                // Bottom in Cubique mode, for example with Z = 30 and a gap of 50: the rotation
                // gives y from 0 to 30, and the shift of −80 puts it at y −80..−50, one gap below
                // Top.
                if (representationOptions.RepresentationMode == RepresentationMode.Cubique)
                {
                    anyTransformation = new Translation(new Vector3D(0, -representationOptions.FaceGap - part.BoxSize.Z, 0)) * anyTransformation;
                }
                else
                {
                    if (representationOptions.FaceVisibility.VisibleFaces[PartPlane.Top])
                        globalOffset += part.BoxSize.Y + representationOptions.FaceGap;

                    anyTransformation = new Translation(new Vector3D(0, globalOffset, 0)) * anyTransformation;
                }
                // The −90° turn already leaves the face at z from −BoxSize.Y to 0, so a drop of 1
                // is enough to put its upper surface at z = −1.
                anyTransformation = new Translation(new Vector3D(0, 0, -1)) * anyTransformation;
                transformationsView.Add(ElementFace.Bottom, anyTransformation);


                globalOffset = 0;
                anyTransformation = new Identity() * baseTransformation;
                // Front is turned half a turn about X and slid in -Y. One FaceGap is always added
                // when Top, Left or Bottom is shown. A further BoxSize.Z + FaceGap is added when
                // Bottom is shown in Cubique mode, or when Left is shown in Free mode. For
                // example, with Z = 30, a gap of 50 and Bottom shown in Cubique mode, the shift is
                // -(80 + 50) = -130.
                anyTransformation = new Rotation(Math.PI, Vector3D.AxisX) * anyTransformation;
                if (representationOptions.RepresentationMode == RepresentationMode.Cubique && representationOptions.FaceVisibility.VisibleFaces[PartPlane.Bottom])
                    globalOffset += part.BoxSize.Z + representationOptions.FaceGap;
                else if (representationOptions.RepresentationMode == RepresentationMode.Free && representationOptions.FaceVisibility.VisibleFaces[PartPlane.Left])
                    globalOffset += part.BoxSize.Z + representationOptions.FaceGap;

                if (representationOptions.FaceVisibility.VisibleFaces[PartPlane.Top]
                    || representationOptions.FaceVisibility.VisibleFaces[PartPlane.Left]
                    || representationOptions.FaceVisibility.VisibleFaces[PartPlane.Bottom])
                    globalOffset += representationOptions.FaceGap;

                anyTransformation = new Translation(new Vector3D(0, -globalOffset, 0)) * anyTransformation;
                anyTransformation = new Translation(new Vector3D(0, 0, -1)) * anyTransformation;
                transformationsView.Add(ElementFace.Front, anyTransformation);


                // Rear and Right are placed along X from the box size and gap alone.
                // Representation mode and face visibility do not move them.
                anyTransformation = new Identity() * baseTransformation;
                // This face is rotated -90° about Y and placed to the right of the strip. The
                // shift is FaceGap + BoxSize.X + BoxSize.Z; for example, X = 1000, Z = 30 and a
                // gap of 50 give x = 1080. The rotation leaves it BoxSize.X deep, hence the final
                // drop of BoxSize.X + 1.
                anyTransformation = new Rotation(-Math.PI / 2, Vector3D.AxisY) * anyTransformation;
                anyTransformation = new Translation(representationOptions.FaceGap + part.BoxSize.X + part.BoxSize.Z, 0, 0) * anyTransformation;
                anyTransformation = new Translation(0, 0, -1 - part.BoxSize.X) * anyTransformation;
                transformationsView.Add(ElementFace.Rear, anyTransformation);


                anyTransformation = new Identity() * baseTransformation;
                // This face is rotated +90° about Y and placed left of the origin by FaceGap +
                // BoxSize.Z. It is lowered by 1 like the others.
                anyTransformation = new Rotation(Math.PI / 2, Vector3D.AxisY) * anyTransformation;
                anyTransformation = new Translation(-representationOptions.FaceGap - part.BoxSize.Z, 0, 0) * anyTransformation;
                anyTransformation = new Translation(0, 0, -1) * anyTransformation;
                transformationsView.Add(ElementFace.Right, anyTransformation);
            }
        }
        /// <summary>
        /// transformationsTooling is indexed without a null check, so it must exist before any
        /// tooling is placed.
        /// </summary>
        protected virtual Transformation GetToolingViewTransformation(ElementFace view)
        {
            if (transformationsTooling.ContainsKey(view))
                return transformationsTooling[view];
            else
                return new Identity();

        }
        /// <summary>
        /// The tooling lift is computed once per face and kept for the life of the instance,
        /// because transformationsTooling is never cleared. It is taken from the first entity of
        /// the first batch placed on that face. That entity is cloned, moved into the view and
        /// regenerated so its box is current. The translation then raises it so its lowest point
        /// sits at z = 0. For example, a BoxMin.Z of -4 after the view transform gives a
        /// translation of +4.
        /// </summary>
        protected virtual void CalculateToolingViewTransformation(ElementFace view, Entity entity)
        {
            // Computed only for a face with no entry yet, so once set the lift does not follow a
            // later change in part size or options.
            if (!transformationsTooling.ContainsKey(view))
            {
                // Cloning keeps the stored entity untransformed; AddToolingEntities applies the
                // same view transformation to the original right after.
                Entity newEntity = entity.Clone() as Entity;

                // The clone receives the same view transformation that AddToolingEntities then
                // applies to the original. The lift therefore measures the entity where it will
                // actually sit.
                newEntity.TransformBy(GetViewTransformation(view));
                newEntity.Regen(new RegenParams(0.1, Viewport));

                // Only z is corrected. x and y stay as the view transformation placed them.
                var transl = new Translation(new Vector3D(0, 0, -1 * newEntity.BoxMin.Z));
                transformationsTooling.Add(view, transl);
            }
        }

        /// <summary>
        /// Returns false in this class, and AddEntity gives this value to every stored entity.
        /// Overriding it is the way to make tooling pickable.
        /// </summary>
        protected virtual bool IsEntitySelectable(SolidData solidData, ToolingType tooling)
        {
            return false;
        }

        /// <summary>
        /// Maps a point from a flattened face back into part coordinates. It inverts only the view
        /// transformation of that face, so the tooling lift from transformationsTooling is not
        /// undone. A face with no entry inverts the identity, which leaves points unchanged.
        /// </summary>
        public override Transformation GetRevertedTransformation(ElementFace face, bool includeEntityTransform)
        {
            // Starts from identity, so a face with no view entry, or a null dictionary, yields
            // identity after inversion.
            Transformation result = new Identity();

            if (transformationsView != null)
            {
                if (transformationsView.ContainsKey(face))
                    result *= transformationsView[face];
            }

            // Invert is called for its effect on result, which is then returned as the mapping
            // from the flattened face back to part coordinates.
            result.Invert();

            return result;
        }

        #endregion
    }
}
