/*
 * Builds the 3D model of an extruded part in an Eyeshot viewport from the solid collections of one
 * CAD file entry. LoadGraphicsData copies the outline collections, and the machining collections
 * whose options are on, into protected fields. CheckGraphicsData then checks each entry's
 * primitive type and sizes the progress bar, and RunModeling calls the Add steps in a fixed order.
 * The web and flange outlines are joined by union into the single solid in part; outlines that
 * cannot be joined are kept in unknown and light-green ones in defaults. Inlines, chamfers, cuts
 * and holes are then subtracted from part or from an unknown solid, while scribings, markings,
 * folds, millings and leadcuts are added as separate entities on their own layers. Every tool
 * entity also lands in toolings, and layer and entity changes go through
 * multiThreading.InvokeMethod.
 */
using ElnoRa.Graphics.Viewports;
using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Properties;
using ElnoRa.Graphics.Supervisor;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using Jalvavel.Graphics.GraphicsData;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObjectType = Jalvavel.Graphics.ObjectType;
using LayerNames = ElnoRa.Graphics.GraphicMode.LayerNames;

namespace ElnoRa.Graphics.WorkUnits
{
    public abstract partial class GraphicWorkUnitExtrudedCAD : GraphicWorkUnitCAD
    {
        #region Fields

        /// <summary>
        /// Source collections copied by LoadGraphicsData from the part entity. The four outline
        /// collections are read without condition; the others stay null when their modeling option
        /// is off. Every later check and Add step treats a null collection as nothing to do.
        /// </summary>
        protected SolidCollectionData frontWebOutlinesGraphics;
        protected SolidCollectionData backWebOutlinesGraphics;
        protected SolidCollectionData topFlangeOutlinesGraphics;
        protected SolidCollectionData bottomFlangeOutlinesGraphics;
        protected SolidCollectionData inlineGraphics;
        protected SolidCollectionData chamferGraphics;
        protected SolidCollectionData cutGraphics;
        protected SolidCollectionData scribingGraphics;
        protected SolidCollectionData holeGraphics;
        protected SolidCollectionData markingGraphics;
        protected SolidCollectionData foldGraphics;
        protected SolidCollectionData millingGraphics;
        protected SolidCollectionData leadcutGraphics;

        /// <summary>
        /// Hole legend source, read only when holes are active; AddHoleLegends turns each entry
        /// into a GraphicLegendItem.
        /// </summary>
        protected LegendCollectionData holeLegendGraphics;

        /// <summary>
        /// Copied as-is from the part entity in LoadGraphicsData and returned by the Error
        /// property.
        /// </summary>
        protected ErrorData error;

        /// <summary>
        /// The working profile solid. AddPartProfile seeds it with the first web outline and
        /// replaces it after each successful union. Each subtraction whose tool intersects it then
        /// replaces it with the cut result, and AddPartToViewport adds its final value to the part
        /// line layer.
        /// </summary>
        protected Solid part;
        /// <summary>
        /// Eyeshot solids converted from each outline collection, kept in collection order.
        /// AddPartProfile relies on that order: index 0 of the front list, or else of the back
        /// list, is the seed.
        /// </summary>
        protected List<Solid> frontWebOutlines;
        protected List<Solid> backWebOutlines;
        protected List<Solid> topFlangeOutlines;
        protected List<Solid> bottomFlangeOutlines;
        /// <summary>
        /// All converted outlines of the four sides together. The list is created on first use and
        /// appended to by each outline step, while the per-side lists are recreated on each call.
        /// </summary>
        protected List<Solid> outlines;
        /// <summary>
        /// Outlines whose union with part failed. The subtraction steps may replace an entry with
        /// its cut result, and AddPartToViewport shows them on the unknowns layer.
        /// </summary>
        protected List<Solid> unknown;
        /// <summary>
        /// Outlines kept out of the union because they or part were LightGreen. They are shown on
        /// the defaults layer, which AddLayers also colours LightGreen.
        /// </summary>
        protected List<Solid> defaults;
        /// <summary>
        /// Every tool entity made by the subtraction and overlay steps, whether or not it touched
        /// the part. It holds Entity because the planar and text steps give entities, not solids.
        /// </summary>
        protected List<Entity> toolings;

        /// <summary>
        /// Legend items built by AddHoleLegends, one per LegendData.
        /// </summary>
        protected List<GraphicLegendItem> holeLegends;

        #endregion

        #region Properties

        /// <summary>
        /// These properties hand out the field references themselves, not copies. Callers see null
        /// until the step that fills a field has run, and they see any later changes made to the
        /// lists.
        /// </summary>
        internal ErrorData Error
        {
            get { return error; }
        }

        internal Solid Part
        {
            get { return part; }
        }

        internal List<Solid> Outlines
        {
            get { return outlines; }
        }

        internal List<Solid> Unknown
        {
            get { return unknown; }
        }

        internal List<Solid> Defaults
        {
            get { return defaults; }
        }

        internal List<Entity> Toolings
        {
            get { return toolings; }
        }

        internal List<GraphicLegendItem> HoleLegends
        {
            get { return holeLegends; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// All state starts at the field defaults; InitializeData resets it to null for each new
        /// run.
        /// </summary>
        public GraphicWorkUnitExtrudedCAD(ViewportEyeshotCAD viewport) : base(viewport) { }

        #endregion

        #region Methods

        //iniitalize params
        protected internal override void InitializeData()
        {
            // Runs the base reset first, then sets every field declared here to null. A reused
            // work unit therefore carries no solids, lists or legends over from a previous part,
            // and the Add steps recreate only what they need.
            base.InitializeData();
            part = null;
            frontWebOutlines = null;
            foldGraphics = null;
            cutGraphics = null;
            scribingGraphics = null;
            chamferGraphics = null;
            inlineGraphics = null;
            backWebOutlines = null;
            topFlangeOutlines = null;
            bottomFlangeOutlines = null;
            holeGraphics = null;
            markingGraphics = null;
            outlines = null;
            unknown = null;
            defaults = null;
            millingGraphics = null;
            frontWebOutlinesGraphics = null;
            backWebOutlinesGraphics = null;
            topFlangeOutlinesGraphics = null;
            bottomFlangeOutlinesGraphics = null;
            leadcutGraphics = null;
            toolings = null;
            holeLegends = null;
            holeLegendGraphics = null;
            error = null;
        }

        /// <summary>
        /// Returns true only when the graphics describe an extruded part, the CAD file is valid,
        /// the entry at EntityIndex gives an extruded part object with graphics, and no cancel came
        /// in. A cancel midway returns false but keeps the fields assigned so far.
        /// </summary>
        protected override bool LoadGraphicsData()
        {
            // A false RefreshProgressBar result stops the load before any field is touched.
            SetProgressBarText(Traduction.TradWord("Loading graphics data"));
            if (!RefreshProgressBar())
                return false;
            // Any object type other than EXTRUDED_PART falls through to the final return false.
            if (graphics != null && graphics.Type == ObjectType.EXTRUDED_PART)
            {
                if (cadFile != null && cadFile.IsValid)
                {
                    // This local part shadows the field of the same name. The field is not
                    // assigned here and stays null until AddPartProfile seeds it.
                    IExtrudedPartObject part = cadFile.GetCadGraphics(EntityIndex) as IExtrudedPartObject;
                    if (part != null)
                    {
                        if (part.ExtrudedPartGraphics != null)
                        {
                            if (part.ExtrudedPartGraphics != null)
                            {
                                IExtrudedPartEntity partGraphics = part.ExtrudedPartGraphics;

                                // A cancel check sits between each group of assignments. A cancel
                                // therefore returns false with only the collections read so far
                                // assigned, and the rest stay null.
                                if (IsCanceled()) return false;

                                error = partGraphics.Error;

                                if (IsCanceled()) return false;

                                // The four outline collections are read unconditionally.
                                // CheckGraphicsData later requires at least one of the two web
                                // collections to be non-null.
                                frontWebOutlinesGraphics = partGraphics.FrontWebOutlinesSolids;

                                backWebOutlinesGraphics = partGraphics.BackWebOutlinesSolids;

                                topFlangeOutlinesGraphics = partGraphics.TopFlangeOutlinesSolids;

                                bottomFlangeOutlinesGraphics = partGraphics.BottomFlangeOutlinesSolids;

                                if (IsCanceled()) return false;

                                // Each optional collection is read only when its Activate option
                                // is on. When the option is off, the field keeps the null set by
                                // InitializeData, and both the check and the Add steps skip it.
                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateInlines)
                                    inlineGraphics = partGraphics.InlineSolids;

                                if (IsCanceled()) return false;

                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateChamfers)
                                    chamferGraphics = partGraphics.ChamferSolids;

                                if (IsCanceled()) return false;

                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateBreaks)
                                    cutGraphics = partGraphics.BreakSolids;

                                if (IsCanceled()) return false;

                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateFolds)
                                    foldGraphics = partGraphics.FoldSolids;

                                if (IsCanceled()) return false;

                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateScribings)
                                    scribingGraphics = partGraphics.FastScribingSolids;

                                if (IsCanceled()) return false;

                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles)
                                {
                                    // && binds tighter than ||, so real hole solids are used when
                                    // SolidsMode is ALL_MODEL_ELEMENTS, or when
                                    // ShowRealHolesSolids is on and the mode is
                                    // MANAGED_MODEL_ELEMENTS_ONLY. For example,
                                    // MANAGED_MODEL_ELEMENTS_ONLY with ShowRealHolesSolids off
                                    // takes FastHoleSolids, as does any other mode.
                                    if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.ALL_MODEL_ELEMENTS
                                        || viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealHolesSolids && (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.MANAGED_MODEL_ELEMENTS_ONLY))
                                        holeGraphics = partGraphics.RealHoleSolids;
                                    else
                                        holeGraphics = partGraphics.FastHoleSolids;
                                }

                                if (IsCanceled()) return false;

                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMarkings)
                                    markingGraphics = partGraphics.FastMarkingSolids;

                                if (IsCanceled()) return false;

                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivatePocketings)
                                    millingGraphics = partGraphics.FastMillingSolids;

                                if (IsCanceled()) return false;

                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateLeadcuts)
                                    leadcutGraphics = partGraphics.LeadcutSolids;

                                if (IsCanceled()) return false;

                                // Legends follow ActivateHoles rather than an option of their own,
                                // so turning holes off also drops the legends.
                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles)
                                    holeLegendGraphics = partGraphics.HoleLegends;

                                if (IsCanceled()) return false;

                                return true;
                            }
                        }
                    }
                }
            }
            // Reached for a wrong object type, a missing or invalid CAD file, or an entry without
            // extruded part graphics.
            return false;
        }

        /// <summary>
        /// Checks that every entry of each loaded collection has a solid of the primitive type its
        /// Add step expects, and grows the progress total by one per checked entry plus one. A null
        /// solid or any other type fails the whole check at once. A null or empty collection passes
        /// and adds nothing.
        /// </summary>
        protected override bool CheckGraphicsData()
        {
            SetProgressBarText(Traduction.TradWord("Checking graphics data"));
            if (!RefreshProgressBar())
                return false;
            // Flange outlines alone fail the check, because AddPartProfile seeds the profile only
            // from a web outline.
            if (frontWebOutlinesGraphics == null && backWebOutlinesGraphics == null)
                return false;
            // This extra unit lines up with the single UpdateProgressBar call made by
            // AddPartProfile. InitializeProgressBar is called again after each increment so the
            // bar range follows pgbTotal.
            pgbTotal++;
            InitializeProgressBar(pgbTotal);
            RefreshProgressBar();
            if (frontWebOutlinesGraphics != null)
            {
                if (frontWebOutlinesGraphics.Solids != null)
                {
                    if (frontWebOutlinesGraphics.Solids.Count > 0)
                    {
                        // One unit per entry mirrors the one UpdateProgressBar call per entry in
                        // the matching Add step. That call happens whether the entry is later used
                        // or skipped.
                        foreach (SolidData data in frontWebOutlinesGraphics.Solids)
                        {
                            if (data.Solid == null)
                                return false;
                            if (!(data.Solid is ExtrudedSolid))
                                return false;
                            pgbTotal++;
                            InitializeProgressBar(pgbTotal);
                            RefreshProgressBar();
                        }
                    }
                }
            }
            // The cancel check shares the line with the next collection's test and runs before
            // each collection is checked.
            if (IsCanceled()) return false; if (topFlangeOutlinesGraphics != null)
            {
                if (topFlangeOutlinesGraphics.Solids != null)
                {
                    if (topFlangeOutlinesGraphics.Solids.Count > 0)
                    {
                        foreach (SolidData data in topFlangeOutlinesGraphics.Solids)
                        {
                            if (data.Solid == null)
                                return false;
                            if (!(data.Solid is ExtrudedSolid))
                                return false;
                            pgbTotal++;
                            InitializeProgressBar(pgbTotal);
                            RefreshProgressBar();
                        }
                    }
                }
            }
            if (IsCanceled()) return false; if (bottomFlangeOutlinesGraphics != null)
            {
                if (bottomFlangeOutlinesGraphics.Solids != null)
                {
                    if (bottomFlangeOutlinesGraphics.Solids.Count > 0)
                    {
                        foreach (SolidData data in bottomFlangeOutlinesGraphics.Solids)
                        {
                            if (data.Solid == null)
                                return false;
                            if (!(data.Solid is ExtrudedSolid))
                                return false;
                            pgbTotal++;
                            InitializeProgressBar(pgbTotal);
                            RefreshProgressBar();
                        }
                    }
                }
            }
            if (IsCanceled()) return false; if (backWebOutlinesGraphics != null)
            {
                if (backWebOutlinesGraphics.Solids != null)
                {
                    if (backWebOutlinesGraphics.Solids.Count > 0)
                    {
                        foreach (SolidData data in backWebOutlinesGraphics.Solids)
                        {
                            if (data.Solid == null)
                                return false;
                            if (!(data.Solid is ExtrudedSolid))
                                return false;
                            pgbTotal++;
                            InitializeProgressBar(pgbTotal);
                            RefreshProgressBar();
                        }
                    }
                }
            }
            if (IsCanceled()) return false; if (inlineGraphics != null)
            {
                if (inlineGraphics.Solids != null)
                {
                    if (inlineGraphics.Solids.Count > 0)
                    {
                        foreach (SolidData data in inlineGraphics.Solids)
                        {
                            if (data.Solid == null)
                                return false;
                            if (!(data.Solid is ExtrudedSolid))
                                return false;
                            pgbTotal++;
                            InitializeProgressBar(pgbTotal);
                            RefreshProgressBar();
                        }
                    }
                }
            }
            if (IsCanceled()) return false; if (chamferGraphics != null)
            {
                if (chamferGraphics.Solids != null)
                {
                    if (chamferGraphics.Solids.Count > 0)
                    {
                        foreach (SolidData data in chamferGraphics.Solids)
                        {
                            if (data.Solid == null)
                                return false;
                            // Chamfers are the only collection of swept solids, which matches the
                            // SweptSolid cast in AddChamfers.
                            if (!(data.Solid is SweptSolid))
                                return false;
                            pgbTotal++;
                            InitializeProgressBar(pgbTotal);
                            RefreshProgressBar();
                        }
                    }
                }
            }
            if (IsCanceled()) return false; if (cutGraphics != null)
            {
                if (cutGraphics.Solids != null)
                {
                    if (cutGraphics.Solids.Count > 0)
                    {
                        foreach (SolidData data in cutGraphics.Solids)
                        {
                            if (data.Solid == null)
                                return false;
                            if (!(data.Solid is ExtrudedSolid))
                                return false;
                            pgbTotal++;
                            InitializeProgressBar(pgbTotal);
                            RefreshProgressBar();
                        }
                    }
                }
            }
            if (IsCanceled()) return false; if (holeGraphics != null)
            {
                if (holeGraphics.Solids != null)
                {
                    if (holeGraphics.Solids.Count > 0)
                    {
                        foreach (SolidData data in holeGraphics.Solids)
                        {
                            if (data.Solid == null)
                                return false;
                            // Holes accept four primitive types because AddHoles calls GetSolids3D
                            // on the primitive without a cast. An entry of any other type fails
                            // the check.
                            if (!(data.Solid is ExtrudedSolid) && !(data.Solid is ConeSolid) && !(data.Solid is SpringSolid) && !(data.Solid is PlanarSolid))
                                return false;
                            pgbTotal++;
                            InitializeProgressBar(pgbTotal);
                            RefreshProgressBar();
                        }
                    }
                }
            }
            if (IsCanceled()) return false; if (scribingGraphics != null)
            {
                if (scribingGraphics.Solids != null)
                {
                    if (scribingGraphics.Solids.Count > 0)
                    {
                        foreach (SolidData data in scribingGraphics.Solids)
                        {
                            if (data.Solid == null)
                                return false;
                            // Scribings, folds, millings and leadcuts must be planar; their Add
                            // steps turn them into entities rather than solids.
                            if (!(data.Solid is PlanarSolid))
                                return false;
                            pgbTotal++;
                            InitializeProgressBar(pgbTotal);
                            RefreshProgressBar();
                        }
                    }
                }
            }
            if (IsCanceled()) return false; if (markingGraphics != null)
            {
                if (markingGraphics.Solids != null)
                {
                    if (markingGraphics.Solids.Count > 0)
                    {
                        foreach (SolidData data in markingGraphics.Solids)
                        {
                            if (data.Solid == null)
                                return false;
                            // Markings must be text solids, which matches the TextSolid cast in
                            // AddMarkings.
                            if (!(data.Solid is TextSolid))
                                return false;
                            pgbTotal++;
                            InitializeProgressBar(pgbTotal);
                            RefreshProgressBar();
                        }
                    }
                }
            }
            if (IsCanceled()) return false; if (foldGraphics != null)
            {
                if (foldGraphics.Solids != null)
                {
                    if (foldGraphics.Solids.Count > 0)
                    {
                        foreach (SolidData data in foldGraphics.Solids)
                        {
                            if (data.Solid == null)
                                return false;
                            if (!(data.Solid is PlanarSolid))
                                return false;
                            pgbTotal++;
                            InitializeProgressBar(pgbTotal);
                            RefreshProgressBar();
                        }
                    }
                }
            }
            if (IsCanceled()) return false; if (millingGraphics != null)
            {
                if (millingGraphics.Solids != null)
                {
                    if (millingGraphics.Solids.Count > 0)
                    {
                        foreach (SolidData data in millingGraphics.Solids)
                        {
                            if (data.Solid == null)
                                return false;
                            if (!(data.Solid is PlanarSolid))
                                return false;
                            pgbTotal++;
                            InitializeProgressBar(pgbTotal);
                            RefreshProgressBar();
                        }
                    }
                }
            }
            if (IsCanceled()) return false; if (leadcutGraphics != null)
            {
                if (leadcutGraphics.Solids != null)
                {
                    if (leadcutGraphics.Solids.Count > 0)
                    {
                        foreach (SolidData data in leadcutGraphics.Solids)
                        {
                            if (data.Solid == null)
                                return false;
                            if (!(data.Solid is PlanarSolid))
                                return false;
                            pgbTotal++;
                            InitializeProgressBar(pgbTotal);
                            RefreshProgressBar();
                        }
                    }
                }
            }
            // A cancel after the last collection still turns a passing check into false.
            return !IsCanceled();
        }

        /// <summary>
        /// Runs the modeling steps in an order they depend on. The outlines come before
        /// AddPartProfile, which reads the per-side lists, and the profile comes before the
        /// subtraction steps, which need part and unknown. The subtractions come before
        /// AddPartToViewport so the viewport gets the final part, and RemoveEmptyLayers comes after
        /// everything that fills unknown, defaults and toolings.
        /// </summary>
        protected override void RunModeling()
        {
            if (!RefreshProgressBar()) return;
            if (viewport == null) return;

            // Enum.ToObject maps the file's unit by its numeric value, so the two unit enums must
            // share their numbering. A value with no matching member still converts, without an
            // exception.
            viewport.ModelUnits = (linearUnitsType)Enum.ToObject(typeof(linearUnitsType), cadFile.GraphicsUnit);
            // AddLayers does not check for a cancel itself, so the check after it is the first
            // cancel point of the modeling.
            AddLayers();
            if (IsCanceled()) return;
            AddPartFrontWebOutlines();

            if (IsCanceled()) return;
            AddPartTopFlangeOutlines();

            if (IsCanceled()) return;
            AddPartBottomFlangeOutlines();

            if (IsCanceled()) return;
            AddPartBackWebOutlines();

            if (IsCanceled()) return;
            AddPartProfile();

            if (IsCanceled()) return;
            AddInlines();

            if (IsCanceled()) return;
            AddChamfers();

            if (IsCanceled()) return;
            AddCuts();

            if (IsCanceled()) return;
            AddHoles();

            if (IsCanceled()) return;
            AddPartToViewport();

            if (IsCanceled()) return;
            AddScribings();

            if (IsCanceled()) return;
            AddMarkings();

            if (IsCanceled()) return;
            AddFolds();

            if (IsCanceled()) return;
            AddMillings();

            if (IsCanceled()) return;
            AddLeadcuts();

            if (IsCanceled()) return;
            AddHoleLegends();

            if (IsCanceled()) return;
            // Runs once unknown, defaults and toolings hold their final contents, after
            // AddPartToViewport and every overlay step.
            RemoveEmptyLayers();

            if (IsCanceled()) return;

            if (IsCanceled()) return;
            // Reached only when no cancel was seen at any check in this method.
            OnCadFileLoaded();
        }

        /// <summary>
        /// Creates the working layers for the current, unknown, tooling and default solids with
        /// fixed colours. The Defaults layer's LightGreen is the same colour AddPartProfile tests
        /// to route solids into defaults. As with every layer and entity change in this file, the
        /// additions run inside multiThreading.InvokeMethod.
        /// </summary>
        protected void AddLayers()
        {
            SetProgressBarText(Traduction.TradWord("Add layers"));
            if (!RefreshProgressBar())
                return;
            multiThreading.InvokeMethod(delegate
            {
                viewport.Layers.Add(LayerNames.CurrentLayerName, Color.Gray);
                viewport.Layers.Add(LayerNames.UnknownsLayerName, Color.Red);
                viewport.Layers.Add(LayerNames.ToolingsLayerName, Color.OrangeRed);
                viewport.Layers.Add(LayerNames.DefaultsLayerName, Color.LightGreen);
            });
        }

        /// <summary>
        /// Drops working layers that ended up unused. The unknowns and defaults layers are removed
        /// only when their list exists and is empty, so they stay when AddPartProfile never created
        /// the lists. The toolings layer is removed when toolings is null or empty.
        /// </summary>
        protected void RemoveEmptyLayers()
        {
            if (unknown != null && unknown.Count == 0)
            {
                if (viewport.Layers.Contains(LayerNames.UnknownsLayerName))
                    multiThreading.InvokeMethod(delegate { viewport.Layers.Remove(LayerNames.UnknownsLayerName); });
            }
            if (defaults != null && defaults.Count == 0)
            {
                if (viewport.Layers.Contains(LayerNames.DefaultsLayerName))
                    multiThreading.InvokeMethod(delegate { viewport.Layers.Remove(LayerNames.DefaultsLayerName); });
            }
            if (toolings == null || toolings.Count == 0)
            {
                if (viewport.Layers.Contains(LayerNames.ToolingsLayerName))
                    multiThreading.InvokeMethod(delegate { viewport.Layers.Remove(LayerNames.ToolingsLayerName); });
            }
            // When there is more than one layer and the part line layer exists at any index other
            // than 0, the layer at index 0 is removed. For example, with layers Current, Unknowns,
            // PartLine, PartLine sits at index 2, so Current at index 0 is removed; if PartLine is
            // already first, nothing changes.
            if (viewport.Layers.Count > 1)
            {
                if (viewport.Layers.Contains(LayerNames.PartLineLayerName))
                {
                    if (viewport.Layers.IndexOf(viewport.Layers[LayerNames.PartLineLayerName]) != 0)
                        multiThreading.InvokeMethod(delegate { viewport.Layers.RemoveAt(0); });
                }
            }
        }

        /// <summary>
        /// Converts each extruded front web outline into Eyeshot solids at the viewport tolerance
        /// and records them in collection order in both frontWebOutlines and the shared outlines
        /// list. AddPartProfile relies on that order to pick its seed. An entry without a solid or
        /// element data, or of another type, contributes nothing but still advances the progress
        /// bar.
        /// </summary>
        protected void AddPartFrontWebOutlines()
        {
            if (frontWebOutlinesGraphics != null && frontWebOutlinesGraphics.Solids != null)
            {
                if (frontWebOutlinesGraphics.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Add part front web outlines"));
                    if (!RefreshProgressBar())
                        return;
                    // outlines is shared by the four outline steps and is only created when
                    // missing, so later steps append to it. frontWebOutlines, by contrast, is
                    // recreated on each call.
                    if (outlines == null)
                        outlines = new List<Solid>();
                    frontWebOutlines = new List<Solid>();
                    foreach (SolidData data in frontWebOutlinesGraphics.Solids)
                    {
                        // Element data is required even when the solid exists, because the colour
                        // is read from it.
                        if (data.Solid != null && data.ElementData != null)
                        {
                            if (data.Solid is ExtrudedSolid)
                            {
                                List<Solid> solids
                                    = ((ExtrudedSolid) data.Solid).GetSolids3D
                                        (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                if (solids != null)
                                {
                                    if (solids.Count > 0)
                                    {
                                        foreach (Solid outline in solids)
                                        {
                                            // The element colour is applied only when it is not
                                            // Color.Empty; otherwise the solid keeps the colour
                                            // GetSolids3D gave it. The colour matters later,
                                            // because AddPartProfile routes LightGreen outlines to
                                            // defaults.
                                            if (data.ElementData.Color != Color.Empty)
                                            {
                                                outline.ColorMethod = colorMethodType.byEntity; //debug draw color
                                                outline.Color = data.ElementData.Color;
                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                    outline.Color = Color.FromArgb(255/2, outline.Color);
                                            }
                                            frontWebOutlines.Add(outline);
                                            outlines.Add(outline);
                                            // A cancel here returns with the lists only partly
                                            // filled; RunModeling stops at its next check.
                                            if (IsCanceled())
                                                return;
                                        }
                                    }
                                }
                            }
                        }

                        // One progress step per source entry, matching the count CheckGraphicsData
                        // added.
                        if (!UpdateProgressBar())
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Same conversion as the front web step, filling topFlangeOutlines. AddPartProfile joins
        /// these first and, after a failed union, retries them from the index of the failing
        /// flange.
        /// </summary>
        protected void AddPartTopFlangeOutlines()
        {
            if (topFlangeOutlinesGraphics != null && topFlangeOutlinesGraphics.Solids != null)
            {
                if (topFlangeOutlinesGraphics.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Add part top flange outlines"));
                    if (!RefreshProgressBar())
                        return;
                    if (outlines == null)
                        outlines = new List<Solid>();
                    topFlangeOutlines = new List<Solid>();
                    foreach (SolidData data in topFlangeOutlinesGraphics.Solids)
                    {
                        if (data.Solid != null && data.ElementData != null)
                        {
                            if (data.Solid is ExtrudedSolid)
                            {
                                List<Solid> solids
                                    = ((ExtrudedSolid) data.Solid).GetSolids3D
                                        (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                if (solids != null)
                                {
                                    if (solids.Count > 0)
                                    {
                                        foreach (Solid outline in solids)
                                        {
                                            if (data.ElementData.Color != Color.Empty)
                                            {
                                                outline.ColorMethod = colorMethodType.byEntity; //debug draw color
                                                outline.Color = data.ElementData.Color;
                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                    outline.Color = Color.FromArgb(255/2, outline.Color);
                                            }
                                            topFlangeOutlines.Add(outline);
                                            outlines.Add(outline);
                                            if (IsCanceled())
                                                return;
                                        }
                                    }
                                }
                            }
                        }

                        if (!UpdateProgressBar())
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Same conversion as the front web step, filling bottomFlangeOutlines. AddPartProfile
        /// joins these either before or after the back webs, depending on whether every top flange
        /// joined.
        /// </summary>
        protected void AddPartBottomFlangeOutlines()
        {
            if (bottomFlangeOutlinesGraphics != null && bottomFlangeOutlinesGraphics.Solids != null)
            {
                if (bottomFlangeOutlinesGraphics.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Add part bottom flange outlines"));
                    if (!RefreshProgressBar())
                        return;
                    if (outlines == null)
                        outlines = new List<Solid>();
                    bottomFlangeOutlines = new List<Solid>();
                    foreach (SolidData data in bottomFlangeOutlinesGraphics.Solids)
                    {
                        if (data.Solid != null && data.ElementData != null)
                        {
                            if (data.Solid is ExtrudedSolid)
                            {
                                List<Solid> solids
                                    = ((ExtrudedSolid) data.Solid).GetSolids3D
                                        (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                if (solids != null)
                                {
                                    if (solids.Count > 0)
                                    {
                                        foreach (Solid outline in solids)
                                        {
                                            if (data.ElementData.Color != Color.Empty)
                                            {
                                                outline.ColorMethod = colorMethodType.byEntity; //debug draw color
                                                outline.Color = data.ElementData.Color;
                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                    outline.Color = Color.FromArgb(255/2, outline.Color);
                                            }
                                            bottomFlangeOutlines.Add(outline);
                                            outlines.Add(outline);
                                            if (IsCanceled())
                                                return;
                                        }
                                    }
                                }
                            }
                        }

                        if (!UpdateProgressBar())
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Same conversion as the front web step, filling backWebOutlines. Its first entry seeds
        /// part when there is no front web outline.
        /// </summary>
        protected void AddPartBackWebOutlines()
        {
            if (backWebOutlinesGraphics != null && backWebOutlinesGraphics.Solids != null)
            {
                if (backWebOutlinesGraphics.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Add part back web outlines"));
                    if (!RefreshProgressBar())
                        return;
                    if (outlines == null)
                        outlines = new List<Solid>();
                    backWebOutlines = new List<Solid>();
                    foreach (SolidData data in backWebOutlinesGraphics.Solids)
                    {
                        if (data.Solid != null && data.ElementData != null)
                        {
                            if (data.Solid is ExtrudedSolid)
                            {
                                List<Solid> solids
                                    = ((ExtrudedSolid) data.Solid).GetSolids3D
                                        (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                if (solids != null)
                                {
                                    if (solids.Count > 0)
                                    {
                                        foreach (Solid outline in solids)
                                        {
                                            if (data.ElementData.Color != Color.Empty)
                                            {
                                                outline.ColorMethod = colorMethodType.byEntity; //debug draw color
                                                outline.Color = data.ElementData.Color;
                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                    outline.Color = Color.FromArgb(255/2, outline.Color);
                                            }
                                            backWebOutlines.Add(outline);
                                            outlines.Add(outline);
                                            if (IsCanceled())
                                                return;
                                        }
                                    }
                                }
                            }
                        }

                        if (!UpdateProgressBar())
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Joins the converted outlines into one solid in part by successive unions. The seed is
        /// the first front web outline, or the first back web outline when there are no front ones.
        /// The passes run over the top flanges, then the back webs and bottom flanges, then the
        /// remaining front webs. Outlines that fail to join go to unknown and LightGreen ones go to
        /// defaults; neither kind is joined. Derived classes may override this method.
        /// </summary>
        protected virtual void AddPartProfile()
        {
            Solid s;
            // Without any web outline the method does nothing: part stays null, and unknown and
            // defaults keep their previous values.
            if ((frontWebOutlines != null && frontWebOutlines.Count > 0) ||
                (backWebOutlines != null && backWebOutlines.Count > 0))
            {
                SetProgressBarText(Traduction.TradWord("Add part profile"));
                if (!RefreshProgressBar())
                    return;
                // unknown and defaults are fresh lists on each call that reaches this point, so
                // the subtraction steps see only this run's failures.
                unknown = new List<Solid>();
                defaults = new List<Solid>();

                // The seed solid becomes part by reference. Until a union replaces part, the
                // colour set at the end of this method also changes the same object inside
                // frontWebOutlines or backWebOutlines.
                if (frontWebOutlines != null && frontWebOutlines.Count > 0)
                    part = frontWebOutlines[0];
                else if (backWebOutlines != null && backWebOutlines.Count > 0)
                    part = backWebOutlines[0];

                if (part != null)
                {

                    if (IsCanceled()) return;
                    // finished stays true while every top flange joins. failedTopFlange records
                    // where the first failure happened so the second pass can resume there.
                    bool finished = true;
                    int failedTopFlange = 0;



                    // First pass over the top flanges; a missing list counts as an empty one. A
                    // failed union breaks out of the loop instead of filing the flange as unknown,
                    // so it can be retried after the bottom flanges and back webs have grown part.
                    foreach (var topFlangeOutline in topFlangeOutlines ?? new List<Solid>())
                    {
                        Solid currentUnknown = null;

                        // Once part itself is LightGreen, every later outline in every pass goes
                        // to defaults instead of being joined.
                        if (topFlangeOutline.Color == Color.LightGreen || part.Color == Color.LightGreen)
                        {
                            defaults.Add(topFlangeOutline);
                            continue;
                        }

                        // GetSolidByUnion reports success through its return value and hands back
                        // the joined solid through currentUnknown. A success with a null result
                        // leaves part as it was.
                        if (!EyeshotHelper.GetSolidByUnion(part, topFlangeOutline, out currentUnknown))
                        {
                            finished = false;
                            // Example: with flanges T0, T1, T2 and T1 failing, T0 has already
                            // joined and failedTopFlange becomes 1.
                            failedTopFlange = topFlangeOutlines.IndexOf(topFlangeOutline);
                            break;
                        }

                        if (currentUnknown != null)
                            part = currentUnknown;
                    }



                    if (IsCanceled()) return;
                    // After a top flange failed, the bottom flanges are joined before the back
                    // webs, so the later retry of the top flanges has more of the profile to
                    // attach to. From this pass on, a failed union files the outline in unknown
                    // instead of stopping the pass.
                    if (!finished)
                    {
                        foreach (var bottomFlangeOutline in bottomFlangeOutlines ?? new List<Solid>())
                        {
                            Solid currentUnknown = null;

                            if (bottomFlangeOutline.Color == Color.LightGreen || part.Color == Color.LightGreen)
                            {
                                defaults.Add(bottomFlangeOutline);
                                continue;
                            }

                            if (EyeshotHelper.GetSolidByUnion(part, bottomFlangeOutline, out currentUnknown))
                            {
                                if (currentUnknown != null)
                                    part = currentUnknown;
                            }
                            else
                                unknown.Add(bottomFlangeOutline);
                        }
                        if (IsCanceled()) return;
                    }



                    foreach (var backWebOutline in backWebOutlines ?? new List<Solid>())
                    {
                        Solid currentUnknown = null;

                        // With no front web, the first back web is already part, so it is skipped
                        // rather than joined with itself. When front webs exist, every back web,
                        // the first included, is joined.
                        if (ReferenceEquals(backWebOutline, backWebOutlines[0]) && (frontWebOutlines == null || frontWebOutlines.Count == 0))
                            continue;

                        if (backWebOutline.Color == Color.LightGreen || part.Color == Color.LightGreen)
                        {
                            defaults.Add(backWebOutline);
                            continue;
                        }

                        if (EyeshotHelper.GetSolidByUnion(part, backWebOutline, out currentUnknown))
                        {
                            if (currentUnknown != null)
                                part = currentUnknown;
                        }
                        else
                            unknown.Add(backWebOutline);
                    }


                    if (IsCanceled()) return;



                    // If every top flange joined, the bottom flanges come now, after the back
                    // webs. Otherwise they were handled above, and the top flanges get their
                    // second pass instead.
                    if (finished)
                    {
                        foreach (var bottomFlangeOutline in bottomFlangeOutlines ?? new List<Solid>())
                        {
                            Solid currentUnknown = null;

                            if (bottomFlangeOutline.Color == Color.LightGreen || part.Color == Color.LightGreen)
                            {
                                defaults.Add(bottomFlangeOutline);
                                continue;
                            }

                            if (EyeshotHelper.GetSolidByUnion(part, bottomFlangeOutline, out currentUnknown))
                            {
                                if (currentUnknown != null)
                                    part = currentUnknown;
                            }
                            else
                                unknown.Add(bottomFlangeOutline);
                        }

                        if (IsCanceled()) return;
                    }
                    else
                    {

                        // This is the second pass for the top flanges. Failures now go to unknown
                        // instead of stopping the pass. The pass resumes at the flange whose union
                        // failed.
                        foreach (var topFlangeOutline in topFlangeOutlines.GetRange(failedTopFlange, topFlangeOutlines.Count - failedTopFlange))
                        {
                            // Example: with failedTopFlange 1 among three flanges, GetRange(1, 2)
                            // retries T1 and T2, and T0, already joined, is not repeated.
                            // topFlangeOutlines cannot be null here, since finished only turns
                            // false inside the loop over that list.
                            Solid currentUnknown = null;

                            if (topFlangeOutline.Color == Color.LightGreen || part.Color == Color.LightGreen)
                            {
                                defaults.Add(topFlangeOutline);
                                continue;
                            }

                            if (EyeshotHelper.GetSolidByUnion(part, topFlangeOutline, out currentUnknown))
                            {
                                if (currentUnknown != null)
                                    part = currentUnknown;
                            }
                            else
                                unknown.Add(topFlangeOutline);
                        }

                        if (IsCanceled()) return;
                    }


                    // The front webs from index 1 on are joined last, because index 0 was the
                    // seed. With no front webs this block is skipped, because a back web served as
                    // the seed.
                    if (frontWebOutlines != null && frontWebOutlines.Count > 1)
                    {
                        for (int i = 1; i < frontWebOutlines.Count; i++)
                        {
                            s = frontWebOutlines[i];
                            Solid currentUnknown = null;

                            if (s.Color == Color.LightGreen || part.Color == Color.LightGreen)
                            {
                                defaults.Add(s);
                                continue;
                            }

                            if (EyeshotHelper.GetSolidByUnion(part, s, out currentUnknown))
                            {
                                if (currentUnknown != null)
                                    part = currentUnknown;
                            }
                            else
                                unknown.Add(s);
                            if (IsCanceled()) return;
                        }
                    }
                }
                // The profile color comes from the first entry of each web collection. The back
                // web color is applied last, so it wins when both collections carry a non-empty
                // color. A collection without entries is skipped.
                if (part != null)
                {
                    if (frontWebOutlinesGraphics != null && frontWebOutlinesGraphics.Solids != null && frontWebOutlinesGraphics.Solids.Count > 0)
                    {
                        // The colour is read from the first source entry rather than from the
                        // converted solid. ShowTransparency halves the alpha the same way as for
                        // the outlines.
                        Color? color = frontWebOutlinesGraphics.Solids[0].ElementData.Color;
                        if (color.HasValue && color.Value != Color.Empty)
                        {
                            part.ColorMethod = colorMethodType.byEntity; //profile color
                            part.Color = frontWebOutlinesGraphics.Solids[0].ElementData.Color;
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                part.Color = Color.FromArgb(255/2, part.Color);
                        }
                    }
                    if (backWebOutlinesGraphics != null && backWebOutlinesGraphics.Solids != null && backWebOutlinesGraphics.Solids.Count > 0)
                    {
                        Color? color = backWebOutlinesGraphics.Solids[0].ElementData.Color;
                        if (color.HasValue && color.Value != Color.Empty)
                        {
                            part.ColorMethod = colorMethodType.byEntity; //profile color
                            part.Color = backWebOutlinesGraphics.Solids[0].ElementData.Color;
                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                part.Color = Color.FromArgb(255/2, part.Color);
                        }
                    }
                    // The whole profile counts as a single progress step, matching the one extra
                    // unit CheckGraphicsData adds before its per-entry counts.
                    UpdateProgressBar();
                }
            }
        }

        /// <summary>
        /// Subtracts each inline tool from the profile. An entry is skipped when ShowMachinedSolids
        /// is on and its element is virtual; with the option off, every valid entry is used. Each
        /// extruded inline gives one or more tool solids, and all of them are recorded in toolings
        /// whether or not they cut anything.
        /// </summary>
        protected void AddInlines()
        {
            if (inlineGraphics != null)
            {
                if (inlineGraphics.Solids != null && inlineGraphics.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Add inlines"));
                    if (!RefreshProgressBar())
                        return;
                    foreach (SolidData data in inlineGraphics.Solids)
                    {
                        if (data.Solid != null && data.ElementData != null
                            && !(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions
                                .ShowMachinedSolids && data.ElementData.IsVirtual))
                        {
                            PrimitiveSolid solid = data.Solid;
                            if (solid is ExtrudedSolid)
                            {
                                List<Solid> toolSolids
                                    = ((ExtrudedSolid) solid).GetSolids3D
                                        (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                if (toolSolids != null)
                                {
                                    if (toolSolids.Count > 0)
                                    {
                                        if (toolings == null)
                                            toolings = new List<Entity>();
                                        foreach (Solid tool in toolSolids)
                                        {
                                            toolings.Add(tool);
                                            // Solid.Intersection serves only as a test of whether
                                            // the tool touches part; a null or empty result means
                                            // no overlap, and the pieces themselves are not kept.
                                            Solid[] inters = Solid.Intersection(part, tool);
                                            if (inters != null && inters.Length > 0)
                                            {
                                                // part is replaced by whatever GetSolidByRemove
                                                // returns for part minus the tool.
                                                part = EyeshotHelper.GetSolidByRemove(part, tool);
                                            }
                                            else
                                            {
                                                // A tool that misses part is tried on the unknown
                                                // solids in order, since it may belong to an outline
                                                // that failed to join. The first entry for which
                                                // GetSolidByRemove returns a solid is replaced and
                                                // the search stops, so one tool cuts at most one
                                                // unknown solid.
                                                for (int i = 0; i < unknown.Count; i++)
                                                {
                                                    Solid remaining = EyeshotHelper.GetSolidByRemove(unknown[i], tool);
                                                    if (remaining != null)
                                                    {
                                                        unknown[i] = remaining;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (IsCanceled()) return;
                                        }
                                    }
                                }

                            }
                        }
                        // One progress step per source entry, whether it was used or skipped.
                        if (!UpdateProgressBar())
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Same subtraction rule as AddInlines, applied to swept chamfer solids. Unlike the inline,
        /// cut and hole tools, each chamfer tool first takes the element colour, with the alpha
        /// halved under ShowTransparency.
        /// </summary>
        protected void AddChamfers()
        {
            if (chamferGraphics != null)
            {
                if (chamferGraphics.Solids != null && chamferGraphics.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Add chamfers"));
                    if (!RefreshProgressBar())
                        return;
                    foreach (SolidData data in chamferGraphics.Solids)
                    {
                        if (data.Solid != null && data.ElementData != null
                            && !(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions
                                .ShowMachinedSolids && data.ElementData.IsVirtual))
                        {
                            PrimitiveSolid solid = data.Solid;
                            if (solid is SweptSolid)
                            {
                                List<Solid> toolSolids
                                    = ((SweptSolid)solid).GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                if (toolSolids != null)
                                {
                                    if (toolSolids.Count > 0)
                                    {
                                        if (toolings == null)
                                            toolings = new List<Entity>();
                                        foreach (Solid tool in toolSolids)
                                        {
                                            toolings.Add(tool);
                                            if (data.ElementData.Color != Color.Empty)
                                            {
                                                tool.ColorMethod = colorMethodType.byEntity; //debug draw color
                                                tool.Color = data.ElementData.Color; 
                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                    tool.Color = Color.FromArgb(255/2, tool.Color);
                                            }

                                            Solid[] inters = Solid.Intersection(part, tool);
                                            if (inters != null && inters.Length > 0)
                                            {
                                                part = EyeshotHelper.GetSolidByRemove(part, tool);
                                            }
                                            else
                                            {
                                                for (int i = 0; i < unknown.Count; i++)
                                                {
                                                    Solid remaining = EyeshotHelper.GetSolidByRemove(unknown[i], tool);
                                                    if (remaining != null)
                                                    {
                                                        unknown[i] = remaining;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (IsCanceled()) return;
                                        }
                                    }
                                }
                            }
                        }
                        if (!UpdateProgressBar())
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Same subtraction rule as AddInlines, applied to the extruded break solids loaded into
        /// cutGraphics.
        /// </summary>
        protected void AddCuts()
        {
            if (cutGraphics != null)
            {
                if (cutGraphics.Solids != null && cutGraphics.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Add cuts"));
                    if (!RefreshProgressBar())
                        return;
                    foreach (SolidData data in cutGraphics.Solids)
                    {
                        if (data.Solid != null && data.ElementData != null
                            && !(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions
                                .ShowMachinedSolids && data.ElementData.IsVirtual))
                        {
                            PrimitiveSolid solid = data.Solid;
                            if (solid is ExtrudedSolid)
                            {
                                List<Solid> toolSolids
                                    = ((ExtrudedSolid) solid).GetSolids3D
                                        (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                if (toolSolids != null)
                                {
                                    if (toolSolids.Count > 0)
                                    {
                                        if (toolings == null)
                                            toolings = new List<Entity>();
                                        foreach (Solid tool in toolSolids)
                                        {
                                            // Toolings is the property over the same toolings
                                            // field, so this adds to the list created just above.
                                            Toolings.Add(tool);
                                            Solid[] inters = Solid.Intersection(part, tool);
                                            if (inters != null && inters.Length > 0)
                                            {
                                                part = EyeshotHelper.GetSolidByRemove(part, tool);
                                            }
                                            else
                                            {
                                                for (int i = 0; i < unknown.Count; i++)
                                                {
                                                    Solid remaining = EyeshotHelper.GetSolidByRemove(unknown[i], tool);
                                                    if (remaining != null)
                                                    {
                                                        unknown[i] = remaining;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (IsCanceled()) return;
                                        }
                                    }
                                }
                            }
                        }
                        if (!UpdateProgressBar())
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Same subtraction rule as AddCuts, applied to the hole solids (the real or the fast ones, as
        /// loaded; every primitive type gives its 3D solids). It must also run before AddPartToViewport.
        /// </summary>
        protected void AddHoles()
        {
            if (holeGraphics != null)
            {
                if (holeGraphics.Solids != null && holeGraphics.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Add holes"));
                    if (!RefreshProgressBar())
                        return;
                    foreach (SolidData data in holeGraphics.Solids)
                    {
                        if (data.Solid != null && data.ElementData != null
                            && !(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions
                                .ShowMachinedSolids && data.ElementData.IsVirtual))
                        {
                            // GetSolids3D is called on the primitive itself, without a cast, which
                            // is why CheckGraphicsData accepts four primitive types for holes.
                            List<Solid> toolSolids
                                = data.Solid.GetSolids3D
                                    (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                            if (toolSolids != null)
                            {
                                if (toolSolids.Count > 0)
                                {
                                    if (toolings == null)
                                        toolings = new List<Entity>();
                                    foreach (Solid tool in toolSolids)
                                    {
                                        toolings.Add(tool);
                                        // A tool that misses part falls back to the unknown
                                        // solids, as in AddInlines.
                                        Solid[] inters = Solid.Intersection(part, tool);
                                        if (inters != null && inters.Length > 0)
                                        {
                                            part = EyeshotHelper.GetSolidByRemove(part, tool);
                                        }
                                        else
                                        {
                                            for (int i = 0; i < unknown.Count; i++)
                                            {
                                                Solid remaining = EyeshotHelper.GetSolidByRemove(unknown[i], tool);
                                                if (remaining != null)
                                                {
                                                    unknown[i] = remaining;
                                                    break;
                                                }
                                            }
                                        }
                                        if (IsCanceled()) return;
                                    }
                                }
                            }
                        }
                        if (!UpdateProgressBar())
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Puts the final profile on the part line layer, then the defaults and the unknown solids
        /// on their own layers. Those solids get ColorMethod byEntity so each shows its own colour.
        /// Derived classes may override this method.
        /// </summary>
        protected virtual void AddPartToViewport()
        {
            if (part != null)
                multiThreading.InvokeMethod
                (delegate ()
                {
                    viewport.Entities.Add(part, LayerNames.PartLineLayerName);
                });
            // A cancel between the three groups leaves whatever was already added in the viewport.
            if (IsCanceled()) return;
            if (defaults != null && defaults.Count > 0)
            {
                // In current C# a foreach variable is fresh for each iteration, so each delegate
                // passed to InvokeMethod adds its own outline even if it runs after the loop has
                // moved on.
                foreach (Solid outline in defaults)
                {
                    outline.ColorMethod = colorMethodType.byEntity; //debug draw color
                    multiThreading.InvokeMethod(delegate () { viewport.Entities.Add(outline, LayerNames.DefaultsLayerName); });
                }
            }
            if (IsCanceled()) return;
            if (unknown != null && unknown.Count > 0)
            {
                foreach (Solid outline in unknown)
                {
                    outline.ColorMethod = colorMethodType.byEntity; //debug draw color
                    multiThreading.InvokeMethod(delegate () { viewport.Entities.Add(outline, LayerNames.UnknownsLayerName); });
                }
            }
            IsCanceled();
        }

        /// <summary>
        /// Adds each planar scribing as display entities on the scribing layer; unlike holes and
        /// cuts, these are not subtracted from part. The same ShowMachinedSolids and IsVirtual
        /// filter as the subtraction steps decides which entries are used.
        /// </summary>
        protected void AddScribings()
        {
            if (scribingGraphics != null)
            {
                if (scribingGraphics.Solids != null && scribingGraphics.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Add scribings"));
                    if (!RefreshProgressBar())
                        return;
                    foreach (SolidData data in scribingGraphics.Solids)
                    {
                        if (data.Solid != null && data.ElementData != null
                            && !(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions
                                .ShowMachinedSolids && data.ElementData.IsVirtual))
                        {
                            PrimitiveSolid solid = data.Solid;
                            if (solid is PlanarSolid)
                            {
                                // GetEntities3D gives entities rather than solids; each one is
                                // recorded in toolings and shown by itself.
                                List<Entity> toolSolids = ((PlanarSolid)solid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                if (toolSolids != null)
                                {
                                    if (toolSolids.Count > 0)
                                    {
                                        if (toolings == null)
                                            toolings = new List<Entity>();
                                        foreach (Entity tool in toolSolids)
                                        {
                                            toolings.Add(tool);
                                            if (data.ElementData.Color != Color.Empty)
                                            {
                                                tool.ColorMethod = colorMethodType.byEntity; //debug draw color
                                                tool.Color = data.ElementData.Color;
                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                    tool.Color = Color.FromArgb(255/2, tool.Color);
                                            }

                                            // Each entity goes to the viewport as soon as it is
                                            // built, so a cancel leaves the entities added so far
                                            // in place.
                                            multiThreading.InvokeMethod
                                            (delegate ()
                                            {
                                                viewport.Entities.Add(tool, LayerNames.ScribingLayerName);
                                            });
                                            if (IsCanceled()) return;
                                        }
                                    }
                                }
                            }
                        }
                        if (!UpdateProgressBar())
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Same as AddScribings, for text markings on the marking layer. The one difference is that
        /// there is no ShowMachinedSolids and IsVirtual filter, so virtual markings are shown too.
        /// </summary>
        protected void AddMarkings()
        {
            if (markingGraphics != null)
            {
                if (markingGraphics.Solids != null && markingGraphics.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Add markings"));
                    if (!RefreshProgressBar())
                        return;
                    foreach (SolidData data in markingGraphics.Solids)
                    {
                        if (data.Solid != null && data.ElementData != null)
                        {
                            PrimitiveSolid solid = data.Solid;
                            if (solid is TextSolid)
                            {
                                List<Entity> toolSolids = ((TextSolid)solid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                if (toolSolids != null)
                                {
                                    if (toolSolids.Count > 0)
                                    {
                                        if (toolings == null)
                                            toolings = new List<Entity>();
                                        foreach (Entity tool in toolSolids)
                                        {
                                            toolings.Add(tool);
                                            if (data.ElementData.Color != Color.Empty)
                                            {
                                                tool.ColorMethod = colorMethodType.byEntity; //debug draw color
                                                tool.Color = data.ElementData.Color;
                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                    tool.Color = Color.FromArgb(255/2, tool.Color);
                                            }
                                            multiThreading.InvokeMethod
                                            (delegate ()
                                            {
                                                viewport.Entities.Add(tool, LayerNames.MarkingLayerName);
                                            });
                                            if (IsCanceled()) return;
                                        }
                                    }
                                }
                            }
                        }
                        if (!UpdateProgressBar())
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Same as AddScribings, for planar folds on the fold layer.
        /// </summary>
        protected void AddFolds()
        {
            if (foldGraphics != null)
            {
                if (foldGraphics.Solids != null && foldGraphics.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Add folds"));
                    if (!RefreshProgressBar())
                        return;
                    foreach (SolidData data in foldGraphics.Solids)
                    {
                        if (data.Solid != null && data.ElementData != null
                            && !(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions
                                .ShowMachinedSolids && data.ElementData.IsVirtual))
                        {
                            PrimitiveSolid solid = data.Solid;
                            if (solid is PlanarSolid)
                            {
                                List<Entity> toolSolids = ((PlanarSolid)solid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                if (toolSolids != null)
                                {
                                    if (toolSolids.Count > 0)
                                    {
                                        if (toolings == null)
                                            toolings = new List<Entity>();
                                        foreach (Entity tool in toolSolids)
                                        {
                                            toolings.Add(tool);
                                            if (data.ElementData.Color != Color.Empty)
                                            {
                                                tool.ColorMethod = colorMethodType.byEntity; //debug draw color
                                                tool.Color = data.ElementData.Color;
                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                    tool.Color = Color.FromArgb(255/2, tool.Color);
                                            }
                                            multiThreading.InvokeMethod
                                            (delegate ()
                                            {
                                                viewport.Entities.Add(tool, LayerNames.FoldLayerName);
                                            });
                                            if (IsCanceled()) return;
                                        }
                                    }
                                }
                            }
                        }
                        if (!UpdateProgressBar())
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Same as AddScribings, for the planar solids loaded under ActivatePocketings, on the
        /// milling layer.
        /// </summary>
        protected void AddMillings()
        {
            if (millingGraphics != null)
            {
                if (millingGraphics.Solids != null && millingGraphics.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Add millings"));
                    if (!RefreshProgressBar())
                        return;
                    foreach (SolidData data in millingGraphics.Solids)
                    {
                        if (data.Solid != null && data.ElementData != null
                            && !(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions
                                .ShowMachinedSolids && data.ElementData.IsVirtual))
                        {
                            PrimitiveSolid solid = data.Solid;
                            if (solid is PlanarSolid)
                            {
                                List<Entity> toolSolids = ((PlanarSolid)solid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                if (toolSolids != null)
                                {
                                    if (toolSolids.Count > 0)
                                    {
                                        if (toolings == null)
                                            toolings = new List<Entity>();
                                        foreach (Entity tool in toolSolids)
                                        {
                                            toolings.Add(tool);
                                            if (data.ElementData.Color != Color.Empty)
                                            {
                                                tool.ColorMethod = colorMethodType.byEntity; //debug draw color
                                                tool.Color = data.ElementData.Color;
                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                    tool.Color = Color.FromArgb(255/2, tool.Color);
                                            }
                                            multiThreading.InvokeMethod
                                            (delegate ()
                                            {
                                                viewport.Entities.Add(tool, LayerNames.MillingLayerName);
                                            });
                                            if (IsCanceled()) return;
                                        }
                                    }
                                }
                            }
                        }
                        if (!UpdateProgressBar())
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Same as AddScribings, for planar leadcuts on the leadcut layer. An entry is used only
        /// when its element subtype is EXTRUDED_LEADCUT; other entries still advance the progress
        /// bar.
        /// </summary>
        protected void AddLeadcuts()
        {
            if (leadcutGraphics != null)
            {
                if (leadcutGraphics.Solids != null && leadcutGraphics.Solids.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Add leadcuts"));
                    if (!RefreshProgressBar())
                        return;
                    foreach (SolidData data in leadcutGraphics.Solids)
                    {
                        if (data.Solid != null && data.ElementData != null
                            && data.ElementData.Subtype == ElementSubtype.EXTRUDED_LEADCUT
                            && !(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions
                                .ShowMachinedSolids && data.ElementData.IsVirtual))
                        {
                            PrimitiveSolid solid = data.Solid;
                            if (solid is PlanarSolid)
                            {
                                List<Entity> toolSolids = ((PlanarSolid)solid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                if (toolSolids != null)
                                {
                                    if (toolSolids.Count > 0)
                                    {
                                        if (toolings == null)
                                            toolings = new List<Entity>();
                                        foreach (Entity tool in toolSolids)
                                        {
                                            toolings.Add(tool);
                                            if (data.ElementData.Color != Color.Empty)
                                            {
                                                tool.ColorMethod = colorMethodType.byEntity; //debug draw color
                                                tool.Color = data.ElementData.Color;
                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                    tool.Color = Color.FromArgb(255/2, tool.Color);
                                            }
                                            multiThreading.InvokeMethod
                                            (delegate ()
                                            {
                                                viewport.Entities.Add(tool, LayerNames.LeadcutLayerName);
                                            });
                                            if (IsCanceled()) return;
                                        }
                                    }
                                }
                            }
                        }
                        if (!UpdateProgressBar())
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Wraps each hole legend's LegendData in a GraphicLegendItem, in collection order.
        /// holeLegends is recreated on each call that finds legends and keeps its previous value
        /// otherwise. Nothing is added to the viewport here.
        /// </summary>
        protected void AddHoleLegends()
        {
            if (holeLegendGraphics != null)
            {
                if (holeLegendGraphics.Legends != null && holeLegendGraphics.Legends.Count > 0)
                {
                    SetProgressBarText(Traduction.TradWord("Add hole legends"));
                    if (!RefreshProgressBar())
                        return;
                    holeLegends = new List<GraphicLegendItem>();
                    foreach (LegendData data in holeLegendGraphics.Legends)
                    {
                        GraphicLegendItem legend
                            = new GraphicLegendItem(data);
                        holeLegends.Add(legend);
                        if (!UpdateProgressBar())
                            return;
                    }
                }
            }
        }

        #endregion
    }
}
