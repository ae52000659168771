/*
 * Loads the first part of the current Cam3D project and previews it in an Eyeshot 3D viewport as a
 * part block holding coloured tooling curves and, in debug mode, tooling solids. RunLoading runs
 * first: it forces the part's graphics manager to build its model, resets the shared item lists,
 * fills them from the beam or plate manager while summing their counts into the progress total,
 * and builds a hole legend whose colours are stored by hole Id. RunModelling then builds the
 * blocks, styles each collected entity, adds it to the part block through UpdateEntity, and zooms
 * to fit. RunModelling reads fields that RunLoading sets, so the two must run in that order on the
 * same instance, and every block or viewport change is passed to multiThreading.InvokeMethod.
 */
using ValvoNia.UI.Cad.Viewports;
using ValvoNia.UI.Cad.Viewports.Eyeshot;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Managers;
using ValvoNia.Cad.Graphics.Model;
using System.Windows.Forms;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;


namespace ValvoNia.UI.Cad.WorkUnits
{
    // ValvoNia.UI (052) holds a Traduction and a Variables of its own that would hide the ones this file calls.
    using Traduction = ValvoNia.Base.Traduction;
    using Variables = ValvoNia.Base.Variables;
    using PlanarEntity = ValvoNia.Cad.Graphics.Entities.PlanarEntity;

    /// <summary>
    /// The cam 3 d part preview work unit 3 d class
    /// </summary>
    public abstract class Cam3DPartPreviewWorkUnit3D : Cam3DWorkUnit3D
    {
        #region Public properties
        /// <summary>
        /// Returns partManager as a PartGraphicsManager, or null when it is null or of another
        /// type; RunLoading stops unless this is non-null, and the Add methods use it as their
        /// success test.
        /// </summary>
        public PartGraphicsManager PartManager
        {
            get { return ((partManager != null) && ((partManager as PartGraphicsManager) != null)) ? partManager as PartGraphicsManager : null; }
        }

        /// <summary>
        /// Returns partManager as a PartBeamManager, or null when it is null or not of that type;
        /// UpdateProgressBarTotal reads it for parts whose ObjectType is Part, and every debugging
        /// method reads it.
        /// </summary>
        public PartBeamGraphicsManager PartBeamManager
        {
            get { return ((partManager != null) && ((partManager as PartBeamGraphicsManager) != null)) ? partManager as PartBeamGraphicsManager : null; }
        }

        /// <summary>
        /// Returns partManager as a PartPlateManager, or null when it is null or not of that type;
        /// UpdateProgressBarTotal reads it for every ObjectType other than Part.
        /// </summary>
        public PartPlateGraphicsManager PartPlateManager
        {
            get { return ((partManager != null) && ((partManager as PartPlateGraphicsManager) != null)) ? partManager as PartPlateGraphicsManager : null; }
        }
        #endregion


        #region Protected fields
        /// <summary>
        /// Part, profile item and profile are taken from the project in RunLoading, and loading
        /// goes on only when all three are non-null.
        /// </summary>
        protected Part part = null;
        protected PartProfileItem profileItem = null;
        protected Profile profile = null;

        /// <summary>
        /// Held as the base GraphicsManager type; the three typed properties above cast it again on
        /// each read.
        /// </summary>
        protected GraphicsManager partManager = null;

        /// <summary>
        /// Built anew by each AddBlocks run that finds model objects; the Card entry reuses the
        /// viewport's first block, and the Part entry is the block that every styled entity is
        /// added to.
        /// </summary>
        protected Dictionary<BlockItemType, Block> blocks = null;

        /// <summary>
        /// Reset to an empty list by ClearItemsLists; AddToolings and AddDebugs do their work only
        /// when it holds entries.
        /// </summary>
        protected List<Entity> partSolids = null;

        /// <summary>
        /// Item lists filled by UpdateProgressBarTotal from the beam or plate manager; a list left
        /// null by the representation level or the object type is skipped by its Update method.
        /// </summary>
        protected List<PlanarEntity> holes = null;
        protected List<PlanarEntity> scribings = null;
        protected List<PlanarEntity> leadcuts = null;
        protected List<PlanarEntity> millings = null;
        protected List<PlanarEntity> folds = null;
        protected List<PlanarTextEntity> markings = null;

        /// <summary>
        /// Maps a hole Id to its legend colour; ClearItemsLists creates it empty, UpdateLegends
        /// fills it, and it is read when colouring hole curves and hole solids.
        /// </summary>
        protected Dictionary<int, Color> holeLegendsColors = null;
        #endregion


        #region Public constructors
        public Cam3DPartPreviewWorkUnit3D(ValvoNia.UI.Cad.Viewports.Eyeshot.ViewportEyeshot3D viewport)
            : base(viewport)
        {
            // Sets the process name kept by the base class for this work unit.
            this.processName = @"PartPreviewLoader";
        }
        #endregion


        #region Public methods
        /// <summary>
        /// Runs each loading step only while the previous step gave a usable result and no cancel
        /// is seen; an early return leaves the fields as far as they were set, and RunModelling
        /// later reads whatever was reached.
        /// </summary>
        public override void RunLoading()
        {
            SetProgressBarText(Traduction.TradWord(@"chargementProfil"));

            if (!RefreshProgressBar())
                return;

            base.RunLoading();

            if (IsCanceled()) return;

            if (cam3D != null)
            {
                // Only the first part of the project structure is previewed.
                part = cam3D.ProjectStructure.Parts.GetFirst();

                if (part != null)
                {
                    if (IsCanceled()) return;
                    {
                        profileItem = part.GetPartProfileItem();
                        profile = part.GetProfile();

                        if (profile != null)
                        {
                            if (profileItem != null)
                            {
                                if (IsCanceled()) return;
                                {
                                    // The typed PartManager check below, not the raw field,
                                    // decides whether loading goes on.
                                    partManager = part.GetGraphicsManager();

                                    if (PartManager != null)
                                    {
                                        if (IsCanceled()) return;
                                        {
                                            // Forces the manager to rebuild at the Beam
                                            // representation level with this unit's Data before
                                            // its Model is read; the item lists are cleared after
                                            // this so that the totals below start from fresh
                                            // fields.
                                            partManager.Update(UpdateMode.Force, RepresentationLevel.Beam, this.Data);

                                            // Clear the items lists.
                                            ClearItemsLists();

                                            // Keeps the manager's model so that AddBlocks can read
                                            // its first graphics object.
                                            model = this.partManager.Model;

                                            if (IsCanceled()) return;
                                            {
                                                // UpdateLegends below writes into the
                                                // holeLegendsColors dictionary that ClearItemsLists
                                                // created above, so that clear must stay ahead of
                                                // it.
                                                UpdateProgressBarTotal();

                                                if (IsCanceled()) return;
                                                {
                                                    UpdateLegends();

                                                    IsCanceled();
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the modelling steps in a fixed order. AddBlocks must succeed first, because
        /// UpdateEntity adds entities only when the Part block exists. AddPartSolids then gates the
        /// toolings and the debugs, and those two run one after the other whatever AddToolings
        /// returns. The zoom runs whenever AddBlocks succeeded and no cancel ended the method, even
        /// if AddPartSolids returned false.
        /// </summary>
        public override void RunModelling()
        {
            SetProgressBarText(Traduction.TradWord(@"modelisation"));

            if (!RefreshProgressBar())
                return;

            if (IsCanceled())
                return;

            if (AddBlocks())
            {
                if (IsCanceled()) return;
                {
                    if (AddPartSolids())
                    {
                        if (IsCanceled()) return;
                        {
                            if (AddToolings())
                            {
                                if (IsCanceled()) return;
                            }

                            if (AddDebugs())
                            {
                                if (IsCanceled()) return;
                            }
                        }
                    }

                    // Zooms only after the entities are added, through
                    // multiThreading.InvokeMethod.
                    if (viewport != null)
                        multiThreading.InvokeMethod(new MethodInvoker(() => viewport.ZoomFit()));
                }
            }
        }

        /// <summary>
        /// Resets the base state and then drops the model reference taken in RunLoading, so a
        /// modelling run without a reload finds no model and AddBlocks returns false.
        /// </summary>
        public override void Clear(bool clearData = false)
        {
            base.Clear(clearData);

            model = null;
        }
        #endregion


        #region Protected methods
        /// <summary>
        /// Gives partSolids and holeLegendsColors fresh empty instances and sets every item list to
        /// null, so a list that UpdateProgressBarTotal does not reload at the current level stays
        /// skipped.
        /// </summary>
        private void ClearItemsLists()
        {
            partSolids = new List<Entity>();

            holes = null;
            folds = null;
            scribings = null;
            leadcuts = null;
            millings = null;
            holeLegendsColors = new Dictionary<int, Color>();
            markings = null;
        }

        /// <summary>
        /// Picks the item lists allowed by Options.RepresentationLevel and sums their counts into
        /// pgbTotal after resetting pgbCurrent. Nothing is loaded at Basic or below; holes need a
        /// level below Block; scribings, millings and markings need a level below Detail; folds
        /// load at any level above Basic. Example: a beam with 4 holes, 2 scribings and 1 leadcut
        /// at a level that allows all of them gives pgbTotal 7. A null list adds nothing.
        /// </summary>
        private void UpdateProgressBarTotal()
        {
            pgbCurrent = 0;

            pgbTotal = 0;

            // ObjectType Part reads the beam manager and is the only case that loads leadcuts; any
            // other type reads the plate manager.
            if (PartManager.ObjectType == ObjectType.Part)
            {
                if (Options.RepresentationLevel > RepresentationLevel.Basic)
                {
                    if (Options.RepresentationLevel < RepresentationLevel.Block)
                    {
                        holes = PartBeamManager.PartHolesGeometryCurves;

                        if (holes != null)
                            pgbTotal += holes.Count;
                    }

                    if (Options.RepresentationLevel < RepresentationLevel.Detail)
                    {
                        scribings = PartBeamManager.PartScribingsGeometryCurves;

                        if (scribings != null)
                            pgbTotal += scribings.Count;

                        millings = PartBeamManager.PartMillingsGeometryCurves;

                        if (millings != null)
                            pgbTotal += millings.Count;

                        markings = PartBeamManager.PartMarkingsGeometryCurves;

                        if (markings != null)
                            pgbTotal += markings.Count;
                    }

                    // Leadcuts load at any beam level above Basic, without the Block or Detail
                    // limits.
                    leadcuts = PartBeamManager.PartLeadcutsGeometryCurves;

                    if (leadcuts != null)
                        pgbTotal += leadcuts.Count;

                    folds = PartBeamManager.PartFoldsGeometryCurves;

                    if (folds != null)
                        pgbTotal += folds.Count;
                }
            }
            else
            {
                if (Options.RepresentationLevel > RepresentationLevel.Basic)
                {
                    if (Options.RepresentationLevel < RepresentationLevel.Block)
                    {
                        holes = PartPlateManager.PartHolesGeometryCurves;

                        if (holes != null)
                            pgbTotal += holes.Count;
                    }


                    if (Options.RepresentationLevel < RepresentationLevel.Detail)
                    {
                        scribings = PartPlateManager.PartScribingsGeometryCurves;

                        if (scribings != null)
                            pgbTotal += scribings.Count;

                        millings = PartPlateManager.PartMillingsGeometryCurves;

                        if (millings != null)
                            pgbTotal += millings.Count;

                        markings = PartPlateManager.PartMarkingsGeometryCurves;

                        if (markings != null)
                           pgbTotal += markings.Count;                                              
                    }

                    // Plates load no leadcuts, so leadcuts stays null here, and AddToolings does
                    // not call the leadcut step for plates.
                    folds = PartPlateManager.PartFoldsGeometryCurves;

                    if (folds != null)
                       pgbTotal += folds.Count;
                }
            }
        }

        /// <summary>
        /// Returns true only when the whole chain holds: the model has objects, the first object is
        /// a Part, Plate or PartProfile whose parent is an Item block of item type Part, and that
        /// block's parent is a Card block whose first item is a Part. The new Part block is added
        /// to the viewport before the Card check, so a false result after that point still leaves
        /// the block registered.
        /// </summary>
        protected virtual bool AddBlocks()
        {
            SetProgressBarText(Traduction.TradWord(@"chargementBlocs"));

            if (!RefreshProgressBar())
                return false;

            // Clear all the blocks (but card).
            if (model != null)
            {
                // With no model objects the dictionary is not rebuilt, and blocks keeps its
                // earlier value.
                if ((model.Objects != null) && (model.Objects.Count > 0))
                {
                    blocks = new Dictionary<BlockItemType, Block>();

                    // A first viewport block named Card is kept in the dictionary as it is.
                    if ((viewport.Blocks != null) && (viewport.Blocks.Count > 0))
                    {
                        if (viewport.Blocks[0].Name == @"Card")
                        {
                            if (!blocks.ContainsKey(BlockItemType.Card))
                                blocks.Add(BlockItemType.Card, viewport.Blocks[0]);
                        }
                    }

                    // Get the part or beam soft graphics sub block.
                    GraphicsBlock subBlock = null;

                    // Only the first graphics object of the model decides the block structure.
                    GraphicsObject graphicsObject = model.Objects[0];

                    switch (graphicsObject.Type)
                    {
                        case ObjectType.Part:           // Beam.
                        case ObjectType.Plate:          // Plate.
                        case ObjectType.PartProfile:    // Beam.
                            subBlock = graphicsObject.GetParentBlock();
                            break;

                        default:
                            return false;
                    }

                    if ((subBlock != null) && (subBlock.Type == BlockType.Item) && (subBlock.ItemType == BlockItemType.Part))
                    {
                        // An empty Eyeshot block named after the graphics sub-block; UpdateEntity
                        // fills it later, and the reference added below finds it by this same
                        // name.
                        Block partBlock = new Block(subBlock.Name);

                        if (!blocks.ContainsKey(BlockItemType.Part))
                            blocks.Add(BlockItemType.Part, partBlock);

                        if (viewport != null)
                            multiThreading.InvokeMethod(new MethodInvoker(() => viewport.Blocks.Add(partBlock)));

                        GraphicsBlock parentBlock = subBlock.GetParentBlock();

                        if ((parentBlock != null) && (parentBlock.Type == BlockType.Card) && (parentBlock.ItemType == BlockItemType.Card))
                        {
                            // Graphics objects.
                            if (parentBlock != null)
                            {
                                if ((parentBlock.Items != null) && (parentBlock.Items.Count > 0))
                                {
                                    GraphicsItem item = parentBlock.Items[0];

                                    if (item.Type == BlockItemType.Part)
                                    {
                                        // Places the part block in the scene through a reference
                                        // that carries the card item's matrix, converted by
                                        // EyeshotHelper, so every entity later added to the block
                                        // appears at that position.
                                        BlockReference cadBlock = new BlockReference(EyeshotHelper.ToTransformation(item.Matrix), subBlock.Name);

                                        if (viewport != null)
                                            multiThreading.InvokeMethod(new MethodInvoker(() => viewport.Entities.Add(cadBlock)));

                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Reports only whether a PartGraphicsManager is present and adds no entities; a true
        /// result lets RunModelling go on to the toolings and debugs.
        /// </summary>
        protected virtual bool AddPartSolids()
        {
            SetProgressBarText(Traduction.TradWord(@"chargementSolides"));

            if (!RefreshProgressBar())
                return false;

            if (PartManager != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Styles and adds the item lists in a fixed order: holes, scribings, leadcuts for beams
        /// only, millings, folds, then markings, checking for a cancel after each. Returns false on
        /// a failed progress refresh or a cancel; otherwise the result is the PartManager presence
        /// test, whether or not partSolids held entries.
        /// </summary>
        protected virtual bool AddToolings()
        {
            SetProgressBarText(Traduction.TradWord(@"chargementOutillages"));

            if (!RefreshProgressBar())
                return false;

            if ((partSolids != null) && (partSolids.Count > 0))
            {
                {
                    UpdatePartHoles();

                    if (IsCanceled()) return false;
                    {
                        UpdatePartScribings();

                        if (IsCanceled()) return false;
                        {
                            if (PartManager.ObjectType == ObjectType.Part)
                            {
                                UpdatePartLeadcuts();

                                if (IsCanceled()) return false;
                            }

                            UpdatePartMillings();

                            if (IsCanceled()) return false;
                        }

                        UpdatePartFoldings();

                        if (IsCanceled()) return false;

                        UpdatePartMarkings();

                        if (IsCanceled()) return false;
                    }
                }                                
            }

            if (PartManager != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the debug solids only in debug mode and when partSolids holds entries, in the order
        /// cuts, macros, inlines, holes, scribings, millings, pocketing, chamfers; each step also
        /// checks its own Options flag. The result follows the same rules as AddToolings.
        /// </summary>
        protected virtual bool AddDebugs()
        {
            SetProgressBarText(Traduction.TradWord(@"chargementDebugages"));

            if (!RefreshProgressBar())
                return false;

            if ((partSolids != null) && (partSolids.Count > 0))
            {
                // Add debugs if activate only.
                if (Variables.IsModeDebug)
                {
                    UpdatePartCutsDebugging();

                    if (IsCanceled()) return false;
                    {
                        UpdatePartMacrosDebugging();

                        if (IsCanceled()) return false;
                        {
                            UpdatePartInlinesDebugging();

                            if (IsCanceled()) return false;

                            UpdatePartHolesDebugging();

                            if (IsCanceled()) return false;
                            {
                                UpdatePartScribingsDebugging();

                                if (IsCanceled()) return false;
                                {
                                    UpdatePartMillingDebugging();

                                    if (IsCanceled()) return false;
                                    {
                                        UpdatePartPocketingDebugging();

                                        if (IsCanceled()) return false;
                                        {
                                            UpdatePartChamferDebugging();

                                            if (IsCanceled()) return false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (PartManager != null)
            {
                return true;
            }

            return false;
        }

        #region UpdatePartHoles
        /// <summary>
        /// Colours each hole curve red, then gives it its legend colour when the curve's LEGENDID
        /// attribute is a hole Id stored by UpdateLegends. Example: if UpdateLegends put hole Id 12
        /// in the second group, a curve with LEGENDID 12 gets the second DrillingsColors entry. A
        /// missing attribute gives the default -1, and the curve stays red unless -1 is a stored
        /// Id.
        /// </summary>
        private void UpdatePartHoles()
        {
            if (holes != null)
            {
                if (holes.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord(@"chargementTrous"));

                    if (!RefreshProgressBar())
                        return;

                    foreach (PlanarEntity currentHole in holes)
                    {
                        int holeLegendId = currentHole[@"LEGENDID"].ToInt32(-1);

                        Entity currentEntity = currentHole.Entity;
                        {
                            currentEntity.Color = Color.Red;

                            if (holeLegendsColors.ContainsKey(holeLegendId))
                                currentEntity.Color = holeLegendsColors[holeLegendId];
                        }

                        UpdateEntity(currentEntity);

                        // A false progress update ends the loop early and a cancel leaves the
                        // method; in both cases the remaining curves are not added.
                        if (!UpdateProgressBar())
                            break;

                        if (IsCanceled()) return;
                    }
                }
            }
        }
        #endregion

        #region UpdatePartScribings
        /// <summary>
        /// Gives every scribing curve Options.ScribingColor and adds it through UpdateEntity, with
        /// one progress step per curve.
        /// </summary>
        private void UpdatePartScribings()
        {
            if (scribings != null)
            {
                if (scribings.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord(@"chargementMarquages"));

                    if (!RefreshProgressBar())
                        return;

                    foreach (PlanarEntity currentHole in scribings)
                    {
                        Entity currentEntity = currentHole.Entity;
                        {
                            currentEntity.Color = Options.ScribingColor;
                        }

                        UpdateEntity(currentEntity);

                        if (!UpdateProgressBar())
                            break;

                        if (IsCanceled()) return;
                    }
                }
            }
        }
        #endregion

        #region UpdatePartLeadcuts
        /// <summary>
        /// Follows the scribing pattern with Options.LeadcutColor; AddToolings calls it only for
        /// beam parts.
        /// </summary>
        private void UpdatePartLeadcuts()
        {
            if (leadcuts != null)
            {
                if (leadcuts.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord(@"chargementEntrainees"));

                    if (!RefreshProgressBar())
                        return;

                    foreach (PlanarEntity currentHole in leadcuts)
                    {
                        Entity currentEntity = currentHole.Entity;
                        {
                            currentEntity.Color = Options.LeadcutColor;
                        }

                        UpdateEntity(currentEntity);

                        if (!UpdateProgressBar())
                            break;

                        if (IsCanceled()) return;
                    }
                }
            }
        }
        #endregion

        #region UpdatePartMillings
        /// <summary>
        /// Follows the same pattern with Options.PocketingColor for milling curves.
        /// </summary>
        private void UpdatePartMillings()
        {
            if (millings != null)
            {
                if (millings.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord(@"chargementUsinages"));

                    if (!RefreshProgressBar())
                        return;

                    foreach (PlanarEntity currentHole in millings)
                    {
                        Entity currentEntity = currentHole.Entity;
                        {
                            currentEntity.Color = Options.PocketingColor;
                        }

                        UpdateEntity(currentEntity);

                        if (!UpdateProgressBar())
                            break;

                        if (IsCanceled()) return;
                    }
                }
            }
        }
        #endregion

        #region UpdatePartFoldings
        /// <summary>
        /// Follows the same pattern with Options.FoldingColor for fold curves.
        /// </summary>
        private void UpdatePartFoldings()
        {
            if (folds != null)
            {
                if (folds.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord(@"chargementPliages"));

                    if (!RefreshProgressBar())
                        return;

                    foreach (PlanarEntity currentHole in folds)
                    {
                        Entity currentEntity = currentHole.Entity;
                        {
                            currentEntity.Color = Options.FoldingColor;
                        }

                        UpdateEntity(currentEntity);

                        if (!UpdateProgressBar())
                            break;

                        if (IsCanceled()) return;
                    }
                }
            }
        }
        #endregion

        #region UpdatePartMarkings
        /// <summary>
        /// Markings are text entities; each gets Options.MarkingColor and is added in the same way
        /// as the curves.
        /// </summary>
        private void UpdatePartMarkings()
        {
            if (markings != null)
            {
                if (markings.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord(@"chargementMarquages"));

                    if (!RefreshProgressBar())
                        return;

                    foreach (PlanarTextEntity currentMarking in markings)
                    {
                        Text currentText = currentMarking.Entity;
                        {
                            currentText.Color = Options.MarkingColor;
                        }

                        UpdateEntity(currentText);

                        if (!UpdateProgressBar())
                            break;

                        if (IsCanceled()) return;
                    }
                }
            }
        }
        #endregion
        
        #region UpdateEntity
        /// <summary>
        /// Shared last step for every preview and debug entity. It switches colour and line weight
        /// to per entity, makes the entity unselectable and sets its weight to 1. With
        /// ShowTransparency it replaces the alpha with 127 but keeps the RGB the caller chose, so
        /// callers must set the colour first. The entity is added to the Part block only when
        /// AddBlocks created that block; otherwise it is styled but not shown.
        /// </summary>
        void UpdateEntity(devDept.Eyeshot.Entities.Entity entity)
        {
            if (entity != null)
            {
                {
                    entity.ColorMethod = colorMethodType.byEntity;
                    entity.Selectable = false;
                    entity.LineWeightMethod = colorMethodType.byEntity;

                    if (Options.ShowTransparency)
                        entity.Color = Color.FromArgb(127, entity.Color);

                    entity.LineWeight = 1.0f;

                    if (blocks != null)
                    {
                        if ((blocks.Count > 0) && (blocks.ContainsKey(BlockItemType.Part)))
                        {
                            // The add goes through multiThreading.InvokeMethod, like the other
                            // block and viewport changes.
                            multiThreading.InvokeMethod(new MethodInvoker(() => blocks[BlockItemType.Part].Entities.Add(entity)));
                        }
                    }
                }
            }
        }
        #endregion
        
        #region UpdatePartCutsDebugging
        /// <summary>
        /// With ShowBreaks, adds each cut region in MarkingColor at alpha 127 and attaches its
        /// Cam3D metadata as EntityData; a region with a null entity is skipped, but a cancel check
        /// still follows it.
        /// </summary>
        private void UpdatePartCutsDebugging()
        {
            if (Options.ShowBreaks)
            {
                List<RegionEntity> currentRegionsEntities = PartBeamManager.PartCutsSolidRegion;
                {
                    if (currentRegionsEntities != null)
                    {
                        if (currentRegionsEntities.Count > 0)
                        {
                            foreach (RegionEntity currentRegion in currentRegionsEntities)
                            {
                                devDept.Eyeshot.Entities.Entity entity = currentRegion.Entity;

                                if (entity != null)
                                {
                                    entity.ColorMethod = colorMethodType.byEntity;

                                    {
                                        entity.Color = Color.FromArgb(127, Options.MarkingColor);

                                        entity.EntityData = currentRegion.Cam3DMetadata;

                                        UpdateEntity(entity);
                                    }
                                }

                                if (IsCanceled()) return;
                            }
                        }
                    }
                }
            }
        }
        #endregion
        
        #region UpdatePartMacrosDebugging
        /// <summary>
        /// With ShowMacros, adds each macro solid with its metadata in MarkingColor, except that
        /// one PURPOSE value gets the fixed colour with RGB 110, 158, 212 at full alpha.
        /// </summary>
        private void UpdatePartMacrosDebugging()
        {
            if (Options.ShowMacros)
            {
                List<BRepEntity> currentBReps = PartBeamManager.PartMacrosSolidBrep;

                if (currentBReps != null)
                {
                    if (currentBReps.Count > 0)
                    {
                        foreach (BRepEntity currentBRep in currentBReps)
                        {
                            devDept.Eyeshot.Entities.Entity entity = currentBRep.Entity;

                            if (entity != null)
                            {
                                {
                                    if (currentBRep[@"PURPOSE"].ToString() != @"75-FIN_TU3")
                                    {
                                        entity.Color = Options.MarkingColor;
                                    }
                                    else
                                    {
                                        entity.Color = Color.FromArgb(255, 110, 158, 212); // Couleur spéciale !!
                                    }

                                    entity.EntityData = currentBRep.Cam3DMetadata;

                                    UpdateEntity(entity);
                                }
                            }

                            if (IsCanceled()) return;
                        }
                    }
                }
            }
        }
        #endregion

        #region UpdatePartInlinesDebugging
        /// <summary>
        /// With ShowInlines, adds only the contour solids whose PURPOSE equals the single value
        /// tested below, in Options.CutColor; all other solids are skipped.
        /// </summary>
        private void UpdatePartInlinesDebugging()
        {
            if (Options.ShowInlines)
            {
                List<BRepEntity> currentBReps = PartBeamManager.PartContoursSolidBrep;

                if (currentBReps != null)
                {
                    if (currentBReps.Count > 0)
                    {
                        foreach (BRepEntity currentBRep in currentBReps)
                        {
                            if (currentBRep != null)
                            {
                                if ((currentBRep[@"PURPOSE"] != null) && ((currentBRep[@"PURPOSE"].ToString() == @"17-SUPPORT_COUPELASER")))
                                {
                                    devDept.Eyeshot.Entities.Entity entity = currentBRep.Entity;
                                    {
                                        if (entity != null)
                                        {
                                            entity.ColorMethod = colorMethodType.byEntity;

                                            {
                                                entity.EntityData = currentBRep.Cam3DMetadata;

                                                entity.Color = Options.CutColor;

                                                UpdateEntity(entity);
                                            }
                                        }
                                    }
                                }
                            }

                            if (IsCanceled()) return;
                        }
                    }
                }
            }
        }
        #endregion
        
        #region UpdatePartHolesDebugging
        /// <summary>
        /// With ShowHoles, colours each hole solid red, then gives it its legend colour when its
        /// metadata is GraphicsMetadata whose Id, converted with default -1, is a hole Id stored by
        /// UpdateLegends.
        /// </summary>
        private void UpdatePartHolesDebugging()
        {
            if (Options.ShowHoles)
            {
                List<BRepEntity> currentBReps = PartBeamManager.PartHolesWithOptionsSolidBrep;

                if (currentBReps != null)
                {
                    if (currentBReps.Count > 0)
                    {
                        // Refills the holes field from the beam manager when loading left it null
                        // or empty.
                        if ((holes == null) || (holes.Count == 0))
                            holes = PartBeamManager.PartHolesGeometryCurves;

                        foreach (BRepEntity currentBRep in currentBReps)
                        {
                            devDept.Eyeshot.Entities.Entity entity = currentBRep.Entity;

                            if (entity != null)
                            {
                                {
                                    entity.EntityData = currentBRep.Cam3DMetadata;

                                    entity.Color = Color.Red;

                                    if (entity.EntityData != null)
                                    {
                                        if (entity.EntityData is GraphicsMetadata)
                                        {
                                            int holeLegendId = (entity.EntityData as GraphicsMetadata).Id.ToInt32(-1);

                                            if (holeLegendsColors.ContainsKey(holeLegendId))
                                            {
                                                entity.Color = holeLegendsColors[holeLegendId];
                                            }

                                        }
                                    }

                                    UpdateEntity(entity);
                                }
                            }

                            if (IsCanceled()) return;
                        }
                    }
                }
            }
        }
        #endregion
        
        #region UpdatePartScribingDebugging
        /// <summary>
        /// With ShowScribing, adds the scribing solids with their metadata in
        /// Options.ScribingColor.
        /// </summary>
        private void UpdatePartScribingsDebugging()
        {
            if (Options.ShowScribing)
            {
                List<BRepEntity> currentBReps = PartBeamManager.PartScribingsSolidBrep;

                if (currentBReps != null)
                {
                    if (currentBReps.Count > 0)
                    {
                        foreach (BRepEntity currentBRep in currentBReps)
                        {
                            devDept.Eyeshot.Entities.Entity entity = currentBRep.Entity;

                            if (entity != null)
                            {
                                entity.ColorMethod = colorMethodType.byEntity;

                                {
                                    entity.EntityData = currentBRep.Cam3DMetadata;

                                    entity.Color = Options.ScribingColor;

                                    UpdateEntity(entity);
                                }
                            }

                            if (IsCanceled()) return;
                        }
                    }
                }
            }
        }
        #endregion
        
        #region UpdatePartMillingDebugging
        /// <summary>
        /// With ShowPocketing, adds the milling solids with their metadata in
        /// Options.PocketingColor.
        /// </summary>
        private void UpdatePartMillingDebugging()
        {
            if (Options.ShowPocketing)
            {
                List<BRepEntity> currentBReps = PartBeamManager.PartMillingsSolidBrep;

                if (currentBReps != null)
                {
                    if (currentBReps.Count > 0)
                    {
                        foreach (BRepEntity currentBRep in currentBReps)
                        {
                            devDept.Eyeshot.Entities.Entity entity = currentBRep.Entity;

                            if (entity != null)
                            {
                                entity.ColorMethod = colorMethodType.byEntity;

                                {
                                    entity.EntityData = currentBRep.Cam3DMetadata;

                                    entity.Color = Options.PocketingColor;

                                    UpdateEntity(entity);
                                }
                            }

                            if (IsCanceled()) return;
                        }
                    }
                }
            }
        }
        #endregion
        
        #region UpdatePartPocketingDebugging
        /// <summary>
        /// Uses the same ShowPocketing flag as the milling step but reads the markings solids and
        /// colours them with Options.MarkingColor.
        /// </summary>
        private void UpdatePartPocketingDebugging()
        {
            if (Options.ShowPocketing)
            {
                List<BRepEntity> currentBReps = PartBeamManager.PartMarkingsSolidBrep;

                if (currentBReps != null)
                {
                    if (currentBReps.Count > 0)
                    {
                        foreach (BRepEntity currentBRep in currentBReps)
                        {
                            devDept.Eyeshot.Entities.Entity entity = currentBRep.Entity;

                            if (entity != null)
                            {
                                entity.ColorMethod = colorMethodType.byEntity;

                                {
                                    entity.EntityData = currentBRep.Cam3DMetadata;

                                    entity.Color = Options.MarkingColor;

                                    UpdateEntity(entity);
                                }
                            }

                            if (IsCanceled()) return;
                        }
                    }
                }
            }
        }
        #endregion
        
        #region UpdatePartChamferDebugging
        private void UpdatePartChamferDebugging()
        {
            if (Options.ShowChamfers)
            {
                {

                }
            }
        }
        #endregion

        #region UpdateLegends
        /// <summary>
        /// Builds the hole legend. It groups the part's hole Ids by equal PartHoleProperties,
        /// orders the groups by those properties, and gives each group the next DrillingsColors
        /// entry, wrapping round with the modulo. It then stores that colour for each of the
        /// group's hole Ids in holeLegendsColors. Example: with three colours and four groups, the
        /// fourth group reuses the first colour. A cancel at any point returns before SetLegend,
        /// which leaves the colour map partly filled and the legend unchanged.
        /// </summary>
        private void UpdateLegends()
        {
            // Get the current beam part.
            Part currentPart = this.part;

            if (currentPart != null)
            {
                // Get "Toolings" associated to the current beam part.
                PartToolings currentToolings = currentPart.GetToolings();

                if (currentToolings != null)
                {
                    // Get "Drillings" associated to the toolings.
                    List<PartHole> currentHoles = currentToolings.Holes;

                    if (currentHoles != null)
                    {
                        if (currentHoles.Count > 0)
                        {
                            // Creates legend by dictionary.
                            Dictionary<PartHoleProperties, List<int>> currentLegends = new Dictionary<PartHoleProperties, List<int>>();

                            foreach (PartHole currentHole in currentHoles)
                            {
                                PartHoleProperties currentHoleProperties = currentHole.GetProperties();

                                // Grouping relies on the equality and hash code of
                                // PartHoleProperties as the dictionary key, and the OrderBy below
                                // relies on its default comparer.
                                if (!currentLegends.ContainsKey(currentHoleProperties))
                                    currentLegends.Add(currentHoleProperties, new List<int>());

                                currentLegends[currentHoleProperties].Add(currentHole.Id);

                                if (IsCanceled()) return;
                            }

                            // Order by hole properties.
                            currentLegends = currentLegends
                                            .OrderBy(p => p.Key)
                                            .ToDictionary(p => p.Key, p => p.Value);

                            int currentIndex = 0;

                            GraphicLegend currentLegend = new GraphicLegend();

                            foreach (PartHoleProperties key in currentLegends.Keys)
                            {
                                // currentIndex counts groups, so the modulo wraps the colour list:
                                // the fifth group with three colours gets index 4 % 3 = 1.
                                Color currentLegendColor = Options.DrillingsColors[currentIndex % Options.DrillingsColors.Count];

                                // Add HolesIds/Color metadata.
                                foreach (int holeId in currentLegends[key])
                                {
                                    // Dictionary.Add throws on a repeated key, so each hole Id
                                    // must occur only once across the part's holes, and the map
                                    // must start empty, as ClearItemsLists leaves it.
                                    holeLegendsColors.Add(holeId, currentLegendColor);

                                    if (IsCanceled()) return;
                                }

                                GraphicLegendItem currentItem = new GraphicLegendItem();
                                {
                                    currentLegend.Items.Add(currentItem);

                                    currentItem.Color = currentLegendColor;
                                    currentItem.Symbol = key.GetSymbol();
                                    currentItem.Label = key.GetLabel();
                                }

                                currentIndex++;

                                if (IsCanceled()) return;
                            }

                            // The legend is set only after every group is built, so the viewport
                            // receives the whole legend at once.
                            viewport.SetLegend(currentLegend);
                        }
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
