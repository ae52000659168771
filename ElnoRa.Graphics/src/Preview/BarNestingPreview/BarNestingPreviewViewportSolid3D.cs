/*
 * Shows one bar-nesting result as 3D geometry in a preview viewport. SetGraphics stores the object
 * and calls UpdateViewport, which picks the stock profile solid by solids mode, starts the modeler
 * and runs a BarNestingPreviewWorkUnitSolid3D, built by BuildWorkUnit, either synchronously or
 * asynchronously. When the work unit completes or is cancelled, ReadWorkUnit clones or takes its
 * entity lists, places them with the bar matrix, adds them to the layers ensured in
 * SetLayersSettings, and then reapplies the control's current selection. The work unit's mode
 * decides what a pass reads: stock, remains and scraps in the first stage, and machining geometry
 * in the last stage. Problems are recorded in the inherited exception field, and the inherited
 * status and isAborting fields are checked and set throughout.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Items;
using ValvoNia.Cad.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.ComponentModel;

using devDept.Eyeshot.Control;

using ElnoRa.Graphics.Viewports;
using ElnoRa.Graphics.WorkUnits;

using devDept.Eyeshot.Entities;
using devDept.Eyeshot;
using devDept.Geometry;
using ObjectType = Jalvavel.Graphics.ObjectType;


namespace ElnoRa.Graphics.Preview.BarNestingPreview
{
    /// <summary>
    /// Keeps this control out of the designer toolbox; it is only created in code with a
    /// GraphicManager.
    /// </summary>
    [DesignTimeVisible(false)]
    public class BarNestingPreviewViewportSolid3D : ViewportSolid3D
    {
        /// <summary>
        /// Set by the first SetLayersSettings call, so the removal of the layer at index 0 happens
        /// once per instance.
        /// </summary>
        private bool firstLayerRemoved;

        /// <summary>
        /// Typed view of the inherited workUnit field. BuildWorkUnit always assigns this type, and
        /// a cast of null gives null, so the null checks on WorkUnit still work before a work unit
        /// exists.
        /// </summary>
        public new BarNestingPreviewWorkUnitSolid3D WorkUnit => (BarNestingPreviewWorkUnitSolid3D)workUnit;

        #region Constructors

        /// <summary>
        /// The name defaults to empty, and all setup is left to the base constructor.
        /// </summary>
        public BarNestingPreviewViewportSolid3D(GraphicManager manager, string name = "") 
            : base(manager, name)
        {
        }

        #endregion

        #region Protected Members Functions

        /// <summary>
        /// Keeps the base timer setup and, only in synchronous mode, sets a waiting time of 100 and
        /// turns the timer on; in asynchronous mode the base settings stand.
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
        /// Ensures seven layers with fixed colors on top of the base layers. The Contains checks
        /// mean a repeated call adds no duplicates. ReadWorkUnit later reads the color of some of
        /// these layers by name to color remains and scraps.
        /// </summary>
        protected override void SetLayersSettings()
        {
            base.SetLayersSettings();

            if (!Layers.Contains(eu.bst(31430))) Layers.Add(eu.bst(31430), 
                System.Drawing.Color.Gray);

            if (!Layers.Contains(eu.bst(31289))) Layers.Add(eu.bst(31289),
                System.Drawing.Color.Gray);

            if (!Layers.Contains(eu.bst(29786))) Layers.Add(eu.bst(29786),
                 System.Drawing.Color.Green);

            if (!Layers.Contains(eu.bst(30110))) Layers.Add(eu.bst(30110),
                 System.Drawing.Color.Red);

            if (!Layers.Contains(eu.bst(30093))) Layers.Add(eu.bst(30093),
                 System.Drawing.Color.Yellow);

            if (!Layers.Contains(eu.bst(30177))) Layers.Add(eu.bst(30177), 
                System.Drawing.Color.Red);

            if (!Layers.Contains(eu.bst(30188))) Layers.Add(eu.bst(30188),
                System.Drawing.Color.OrangeRed);

            // Drops whatever layer sits at index 0 after the base setup and the additions above.
            // Every layer added here is appended, so the removal never hits one of them, but any
            // change to the base order changes which layer is lost.
            // On the first call only, so a later call keeps the layers it ensured.
            if (!firstLayerRemoved)
            {
                Layers.RemoveAt(0);
                firstLayerRemoved = true;
            }
        }

        /// <summary>
        /// Replaces the base lighting without calling it: four active, stationary lights that cast
        /// no shadows. Light1 is the brightest and Light4 the dimmest, and Light3 has a black
        /// specular, so it adds shading but no highlights.
        /// </summary>
        protected override void SetLightSettings()
        {
            Light1.Active = true; Light1.Direction = new
                Vector3D(1, 0.8, -0.5); Light1.YieldShadow = false;
            Light1.Stationary = true; Light1.Specular =
                System.Drawing.Color.FromArgb(146, 146, 146); Light1.Color =
                System.Drawing.Color.FromArgb(242, 242, 242);
            Light2.Active = true; Light2.Direction = new Vector3D(-1,
                -0.5, 0); Light2.YieldShadow = false; Light2.Stationary = true; 
            Light2.Specular = System.Drawing.Color.FromArgb(115, 115, 115);
            Light2.Color = System.Drawing.Color.FromArgb(165, 165, 165);
            Light3.Active = true; Light3.Direction = new Vector3D(-1, -0.8, 
                0.5); Light3.YieldShadow = false; Light3.Stationary = true;
            Light3.Specular = System.Drawing.Color.Black; Light3.Color =
                System.Drawing.Color.FromArgb(182, 182, 182);
            Light4.Active = true; Light4.Direction = new Vector3D(0.4, 1,
                0); Light4.YieldShadow = false; Light4.Stationary = true; 
            Light4.Specular = System.Drawing.Color.FromArgb(62, 62, 62);
            Light4.Color = System.Drawing.Color.FromArgb(84, 84, 84);
        }

        /// <summary>
        /// Puts an extra toggle button in front of the base toolbar buttons. When the base returns
        /// null, null is returned and no button is added.
        /// </summary>
        protected override List<ToolBarButton> GetToolbarButtons(int vptIndex)
        {
            var buttons = base.GetToolbarButtons(vptIndex);

            if (buttons != null)
            {
                // The icon comes from the project resources, and the button text is passed through
                // Traduction.TradWord, so it follows the current translation.
                var button = new ToolBarButton(Properties.Resources.Warning_32.ToBitmap(), 
                    eu.bst(30144), Traduction.TradWord(eu.bst(29986)), 
                    ToolBarButton.styleType.ToggleButton, false, true);

                // Inserting at index 0 makes this button the first one on the toolbar.
                buttons.Insert(0, button);
            }

            return buttons;
        }

        #endregion

        #region Public Members Functions

        /// <summary>
        /// Only stores the object; its type is checked later by UpdateViewport. With update on,
        /// partial view passes fullUpdate false and otherwise true, and force is always false, so
        /// with partial view the work unit gets GetFullView = false &amp;&amp; true = false.
        /// </summary>
        public override void SetGraphics(GraphicsObject graphics, bool update = true)
        {
            this.graphics = graphics;

            if (update)
            {
                // The partial-view option is read on every call, so changing it takes effect on
                // the next SetGraphics.
                if (manager.Options.PreviewOptions.BarNestingPreviewUsePartialView)
                {
                    UpdateViewport(false, false);
                }
                else
                {
                    UpdateViewport(false, true);
                }
            }
        }

        /// <summary>
        /// Runs one modeling pass for the stored graphics: it aborts any running pass, starts the
        /// modeler, picks a solid, runs the work unit, and then sets exception from the stock, main
        /// bar or object checks. It returns after the first error found on the main bar. Everything
        /// inside is caught, so a failure clears the viewport and is recorded as ReadFailed instead
        /// of escaping.
        /// </summary>
        public override void UpdateViewport(bool force = false, bool fullUpdate = true)
        {
            // Declared outside the try so the error checks after modeling can still see what was
            // found.
            StockProfileItemGraphics stockProfileItem = default;
            MainBarNestingGraphics mainBarItem = default;
            SolidData solid = default;

            try
            {
                // A pass still running is aborted first, so two passes never write to the viewport
                // at once.
                if (IsModeling)
                {
                    AbortModeler();
                }

                StartModeler();

                // A solid is picked only for a BarNesting object with non-null Entities and Stock.
                // In every other case solid stays null, and the viewport is cleared further down.
                if (graphics != null && graphics.Type == ObjectType.BarNesting)
                {
                    var bar = (BarNestingObject)graphics;

                    if (bar.Entities != null)
                    {
                        if (bar.Stock != null)
                        {
                            stockProfileItem = bar.Stock;

                            mainBarItem = bar.MainBar;

                            // MonoSection mode and any mode not named here use the fast profile
                            // solid. Real mode, or Special mode with ShowRealProfileSolids, use
                            // the real solid and fall back to the fast one when it is null. So in
                            // Real mode with no real solid, solid is still non-null and modeling
                            // goes ahead.
                            if (Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D
                                .ModelingOptions.SolidsMode == SolidsMode.Solid3DMonoSection)
                            {
                                solid = stockProfileItem.FastProfileItemSolid;
                            }
                            else if (Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D
                                .ModelingOptions.SolidsMode == SolidsMode.Real || (Manager.Options.ViewportOptions.
                                OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == 
                                SolidsMode.Solid3DSpecial && Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D
                                .ModelingOptions.ShowRealProfileSolids))
                            {
                                solid = stockProfileItem.RealProfileItemSolid;

                                if (solid == null)
                                {
                                    solid = stockProfileItem.FastProfileItemSolid;
                                }
                            }
                            else
                            {
                                solid = stockProfileItem.FastProfileItemSolid;
                            }
                        }
                    }
                }

                // An abort during setup resets the modeler and returns before any error checks, so
                // exception is left as it was.
                if (isAborting) { ResetModeler(); return; }
                else if (solid != null && workUnit != null)
                {
                    RunModeler();

                    // Without partial view the work unit always builds the full view. With partial
                    // view it does so only when fullUpdate is true and force is false: (true,
                    // false) gives true, while SetGraphics' (false, false) and any forced call
                    // give false.
                    if (!manager.Options.PreviewOptions.BarNestingPreviewUsePartialView)
                    {
                        WorkUnit.GetFullView = true;
                    }
                    else
                    {
                        WorkUnit.GetFullView = fullUpdate && !force;
                    }

                    // A false result from WorkAsync or WorkSync means no work is pending, so the
                    // pass is marked Completed and the modeler ended at once. On true the modeler
                    // stays open until the work unit reports back through WorkUnitCompleted,
                    // WorkUnitFailed or WorkUnitCancelled.
                    if (Manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
                    {
                        if (!workUnit.WorkAsync(graphics, force))
                        {
                            status = ModelerStatus.Completed;

                            EndModeler();
                        }
                    }
                    else
                    {
                        if (!workUnit.WorkSync(graphics, force))
                        {
                            status = ModelerStatus.Completed;

                            EndModeler();
                        }
                    }
                }
                else
                {
                    // No solid or no work unit: the viewport is emptied and the pass ends as
                    // Completed, so nothing from an earlier object stays visible.
                    ClearViewport(false); status = ModelerStatus.Completed; EndModeler();
                }

                // A stock error is recorded first. A main bar error checked below overwrites it,
                // so the main bar's error wins when both exist.
                if (stockProfileItem != null)
                {
                    if (stockProfileItem.ErrorType != EntityErrorType.None)
                    {
                        exception = new GraphicException(stockProfileItem.ErrorType, "");
                    }
                }

                // The main bar's own ErrorType is checked before its Error object. Either one
                // returns at once, which skips the wrong-type and missing-stock checks.
                if (mainBarItem != null)
                {
                    if (mainBarItem.ErrorType != EntityErrorType.None)
                    {
                        exception = new GraphicException(mainBarItem.ErrorType, "");
                        return;
                    }
                    else if (mainBarItem.Error != null)
                    {
                        exception = new GraphicException(mainBarItem.Error.ErrorType,
                            mainBarItem.Error.Details);
                        return;
                    }
                }

                // These two checks never overwrite a stock error. A non-BarNesting object leaves
                // stockProfileItem null, and NoEntity is set only when it is null. NoEntity covers
                // a null graphics object, null Entities and null Stock alike.
                if (graphics != null && graphics.Type != ObjectType.BarNesting)
                {
                    exception = new GraphicException(EntityErrorType.WrongEntity, "");
                }
                else if (stockProfileItem == null)
                {
                    exception = new GraphicException(EntityErrorType.NoEntity, "");
                }
            }
            catch (Exception ex)
            {
                ClearViewport(false);
                exception = new GraphicException(EntityErrorType.ReadFailed, ex, "");
                status = ModelerStatus.Completed; EndModeler();
            }
        }

        /// <summary>
        /// The results are read into the viewport before the base completion handling runs.
        /// </summary>
        protected override void WorkUnitCompleted()
        {
            ReadWorkUnit();

            base.WorkUnitCompleted();
        }

        /// <summary>
        /// The work unit's own exception, when there is one, replaces the viewport's exception. The
        /// empty catch makes sure base.WorkUnitFailed always runs, even if reading the work unit
        /// throws.
        /// </summary>
        protected override void WorkUnitFailed()
        {
            try
            {
                if (WorkUnit != null)
                {
                    if (WorkUnit.Exception != null)
                    {
                        exception = WorkUnit.Exception;
                    }
                }
            }
            catch
            {
            }

            base.WorkUnitFailed();
        }

        /// <summary>
        /// A cancelled pass still shows whatever the work unit produced. ModelingCancelled is set
        /// afterwards, so it replaces a ReadFailed error left by ReadWorkUnit.
        /// </summary>
        protected override void WorkUnitCancelled()
        {
            ReadWorkUnit();

            exception = new GraphicException(EntityErrorType.ModelingCancelled, "");

            base.WorkUnitCancelled();
        }

        /// <summary>
        /// Each entity with GraphicsMetadata is selected when its three metadata values, converted
        /// with a default of -1, equal the item's BarId, Position and ItemOrder, and is unselected
        /// otherwise. When item is null or not a NestingItem, no selection state changes. The
        /// viewport is refreshed in every case.
        /// </summary>
        public override void SelectItem(Item item)
        {
            if (graphics != null && graphics.Type == ObjectType.BarNesting)
            {
                var bar = (BarNestingObject)graphics;

                if (bar.Entities != null)
                {
                    if (Entities != null && Entities.Count > 0)
                    {
                        foreach (var @base in Entities)
                        {
                            if (@base.EntityData != null)
                            {
                                if (@base.EntityData is GraphicsMetadata metadata)
                                {
                                    // The -1 defaults mean an entity with a missing or non-numeric
                                    // value matches only an item that carries -1 in the same
                                    // field.
                                    int barId = -1, position = -1, index = -1;

                                    barId = metadata[eu.bst(29961)].ToInt32(-1);
                                    position = metadata[eu.bst(30052)].ToInt32(-1);
                                    index = metadata[eu.bst(30017)].ToInt32(-1);

                                    if (item != null && item.Type == ItemType.NestingItem)
                                    {
                                        var part = (NestingItem)item;

                                        if (part.BarId == barId && part.Position == position &&
                                            part.ItemOrder == index) @base.Selected = true;
                                        else @base.Selected = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            RefreshViewport(false);
        }

        /// <summary>
        /// An entity ends up selected when any NestingItem in the list matches its metadata. A
        /// non-matching item unselects it, and a later match selects it again and stops the search.
        /// For items [A, B] where only B matches, A sets false, then B sets true and breaks. An
        /// empty list, or one without NestingItems, leaves the state unchanged.
        /// </summary>
        public override void SelectItems(List<Item> items)
        {
            if (graphics != null && graphics.Type == ObjectType.BarNesting)
            {
                var bar = (BarNestingObject)graphics;

                if (bar.Entities != null)
                {
                    if (Entities != null && Entities.Count > 0)
                    {
                        foreach (var @base in Entities)
                        {
                            if (@base.EntityData != null)
                            {
                                if (@base.EntityData is GraphicsMetadata metadata)
                                {
                                    int barId = -1, position = -1, index = -1;

                                    barId = metadata[eu.bst(30265)].ToInt32(-1);
                                    position = metadata[eu.bst(30210)].ToInt32(-1);
                                    index = metadata[eu.bst(30335)].ToInt32(-1);

                                    if (items != null)
                                    {
                                        foreach (var item2 in items)
                                        {
                                            // Both the type pattern and the ItemType check must
                                            // pass; other items are skipped and do not affect the
                                            // entity.
                                            if (item2 is NestingItem part && part.Type == ItemType.NestingItem)
                                            {
                                                var part2 = part;

                                                if (part2.BarId == barId && part2.Position == position &&
                                                    part2.ItemOrder == index)
                                                {
                                                    @base.Selected = true;
                                                    break;
                                                }
                                                else @base.Selected = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }

            RefreshViewport(false);
        }

        /// <summary>
        /// Clears the selection only on entities that carry GraphicsMetadata, which are the ones
        /// the select methods manage; other entities keep their state.
        /// </summary>
        public override void UnselectItems()
        {
            if (graphics != null && graphics.Type == ObjectType.BarNesting)
            {
                var bar = (BarNestingObject)graphics;

                if (bar.Entities != null)
                {
                    if (Entities != null && Entities.Count > 0)
                    {
                        foreach (var @base in Entities)
                        {
                            if (@base.EntityData != null)
                            {
                                if (@base.EntityData is GraphicsMetadata)
                                {
                                    @base.Selected = false;
                                }
                            }
                        }
                    }
                }
            }

            RefreshViewport(false);
        }

        #endregion

        #region Protected Members Functions

        /// <summary>
        /// The work unit is bound to this viewport, and the WorkUnit property's cast relies on it
        /// being this type.
        /// </summary>
        protected override void BuildWorkUnit()
        {
            workUnit = new BarNestingPreviewWorkUnitSolid3D(this);
        }

        /// <summary>
        /// Moves the work unit's results into the viewport in two stages. Full mode runs both
        /// stages, PartialFirstStep only the first and PartialLastStep only the second. isAborting
        /// is checked between groups, so an abort stops early and leaves the entities added so far.
        /// Completion is raised and the selection is reapplied afterwards. Exceptions become
        /// ReadFailed without changing status.
        /// </summary>
        protected override void ReadWorkUnit()
        {
            try
            {
                if (WorkUnit != null)
                {
                    // First stage. Without a main bar, only the stock is shown. With one, remains,
                    // cut scraps, macro scraps and nesting parts are shown, each on its own layer.
                    if (WorkUnit.Mode == ModelingMode.Full || 
                        WorkUnit.Mode == ModelingMode.PartialFirstStep)
                    {
                        if (WorkUnit.MainBar == null)
                        {
                            if (WorkUnit.Stock != null)
                            {
                                for (int i = 0; i < WorkUnit.Stock.Count; i++)
                                {
                                    // Cloning leaves the work unit's stock entities untouched.
                                    // StockMatrix is applied before BarMatrix, so each copy is
                                    // placed within the stock first and then moved with the bar.
                                    var entity = (Entity)WorkUnit.Stock[i].Clone();

                                    entity.TransformBy(new Transformation(
                                        WorkUnit.StockMatrix.ToArray()));

                                    entity.TransformBy(new Transformation(
                                        WorkUnit.BarMatrix.ToArray()));

                                    Entities.Add(entity, eu.bst(30707));
                                }
                            }
                        }
                        else
                        {
                            if (WorkUnit.Remains != null)
                            {
                                for (int i = 0; i < WorkUnit.Remains.Count; i++)
                                {
                                    var entity = (Entity)WorkUnit.Remains[i].Clone();

                                    entity.TransformBy(new Transformation(
                                        WorkUnit.BarMatrix.ToArray()));

                                    // Remains get their layer's color set directly. Cut scraps and
                                    // macro scraps below also switch to byLayer coloring.
                                    entity.Color = Layers[eu.bst(30714)].Color;

                                    Entities.Add(entity, eu.bst(30714));
                                }
                            }

                            if (WorkUnit.CutScraps != null)
                            {
                                for (int i = 0; i < WorkUnit.CutScraps.Count; i++)
                                {
                                    var entity = (Entity)WorkUnit.CutScraps[i].Clone();

                                    entity.TransformBy(new Transformation(
                                        WorkUnit.BarMatrix.ToArray()));

                                    entity.ColorMethod = colorMethodType.byLayer;
                                    entity.Color = Layers[eu.bst(30695)].Color;

                                    Entities.Add(entity, eu.bst(30695));
                                }
                            }

                            if (WorkUnit.MacroScraps != null)
                            {
                                for (int i = 0; i < WorkUnit.MacroScraps.Count; i++)
                                {
                                    var entity = (Entity)WorkUnit.MacroScraps[i].Clone();

                                    entity.TransformBy(new Transformation(
                                        WorkUnit.BarMatrix.ToArray()));

                                    entity.ColorMethod = colorMethodType.byLayer;
                                    entity.Color = Layers[eu.bst(30674)].Color;

                                    Entities.Add(entity, eu.bst(30674));
                                }
                            }

                            if (WorkUnit.NestingParts != null)
                            {
                                // Each key's list of part entities is cloned and placed with the
                                // bar matrix only, and all of them share one layer.
                                foreach (var part in WorkUnit.NestingParts.Keys)
                                {
                                    for (int i = 0; i < WorkUnit.NestingParts[part].Count; i++)
                                    {
                                        var entity = (Entity)WorkUnit.NestingParts[part][i].Clone();

                                        entity.TransformBy(new Transformation(
                                            WorkUnit.BarMatrix.ToArray()));

                                        Entities.Add(entity, eu.bst(30659));
                                    }
                                }
                            }
                        }
                    }

                    // Second stage, for Full and PartialLastStep: machining geometry, the end cut
                    // and hole legends.
                    if (isAborting) { ResetModeler(); return; }
                    else if (WorkUnit.Mode == ModelingMode.Full || 
                        WorkUnit.Mode == ModelingMode.PartialLastStep)
                    {
                        // In PartialLastStep the parts added by the first step are removed from
                        // their layer and added again, so they are replaced, not duplicated. The
                        // loop runs backwards so RemoveAt never shifts an index still to be
                        // visited. Full mode skips this because its parts were added only moments
                        // before.
                        if (WorkUnit.Mode == ModelingMode.PartialLastStep)
                        {
                            // The removal is skipped when the layer does not exist, because then
                            // no entity can be on it.
                            if (Layers.Contains(eu.bst(30659)))
                            {
                                for (int i = Entities.Count - 1; i >= 0; i--)
                                {
                                    if (Entities[i].LayerName == eu.bst(30659))
                                    {
                                        Entities.RemoveAt(i);
                                    }
                                }
                            }
                            
                            if (WorkUnit.NestingParts != null)
                            {
                                foreach (var part in WorkUnit.NestingParts.Keys)
                                {
                                    for (int i = 0; i < WorkUnit.NestingParts[part].Count; i++)
                                    {
                                        var entity = (Entity)WorkUnit.NestingParts[part][i].Clone();

                                        entity.TransformBy(new Transformation(
                                            WorkUnit.BarMatrix.ToArray()));

                                        Entities.Add(entity, eu.bst(30659));
                                    }
                                }
                            }
                        }
                        
                        // The end cut is cloned like the stock and placed with the bar matrix
                        // only.
                        if (WorkUnit.EndCut != null)
                        {
                            var endCut = (Entity)WorkUnit.EndCut.Clone();

                            endCut.TransformBy(new Transformation(
                                WorkUnit.BarMatrix.ToArray()));

                            Entities.Add(endCut, eu.bst(30666));
                        }

                        // Unlike the stock and the parts, scribings and the groups after them are
                        // added as the work unit's own objects, not copies, so the bar
                        // transformation is applied to those objects directly.
                        if (isAborting) { ResetModeler(); return; }
                        else if (WorkUnit.NestingScribings != null && 
                            WorkUnit.NestingScribings.Count > 0)
                        {
                            foreach (var key in WorkUnit.NestingScribings.Keys)
                            {
                                var scribings = WorkUnit.NestingScribings[key];

                                if (scribings != null && scribings.Count > 0)
                                {
                                    foreach (var scribing in scribings)
                                    {
                                        scribing.TransformBy(new Transformation(
                                            WorkUnit.BarMatrix.ToArray()));

                                        Entities.Add(scribing, eu.bst(30659));
                                    }
                                }
                            }
                        }

                        if (isAborting) { ResetModeler(); return; }
                        else if (WorkUnit.NestingHoles != null && WorkUnit.NestingHoles.Count > 0)
                        {
                            // Holes are shown only in MonoSection mode, or in Special mode with
                            // ShowRealHolesSolids. Each one is regenerated with the configured
                            // tolerance before it is transformed and added.
                            if (Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D
                                .ModelingOptions.SolidsMode == SolidsMode.Solid3DMonoSection ||
                                (Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.
                                ModelingOptions.SolidsMode == SolidsMode.Solid3DSpecial && 
                                Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.
                                ModelingOptions.ShowRealHolesSolids))
                            {
                                foreach (var key in WorkUnit.NestingHoles.Keys)
                                {
                                    var holes = WorkUnit.NestingHoles[key];

                                    if (holes != null && holes.Count > 0)
                                    {
                                        foreach (var hole in holes)
                                        {
                                            hole.Regen(Manager.Options.ViewportOptions.
                                                OptionsEyeshot.Tolerance);

                                            hole.TransformBy(new Transformation(
                                                WorkUnit.BarMatrix.ToArray()));

                                            Entities.Add(hole, eu.bst(30659));
                                        }
                                    }
                                }
                            }
                        }

                        if (isAborting) { ResetModeler(); return; }
                        else if (WorkUnit.NestingMillings != null && WorkUnit.NestingMillings.Count > 0)
                        {
                            // Millings follow the same rule as holes, but Special mode depends on
                            // ShowRealPocketingsSolids.
                            if (Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.
                                ModelingOptions.SolidsMode == SolidsMode.Solid3DMonoSection || 
                                (Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.
                                ModelingOptions.SolidsMode == SolidsMode.Solid3DSpecial && 
                                Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.
                                ModelingOptions.ShowRealPocketingsSolids))
                            {
                                foreach (var key in WorkUnit.NestingMillings.Keys)
                                {
                                    var millings = WorkUnit.NestingMillings[key];

                                    if (millings != null && millings.Count > 0)
                                    {
                                        foreach (var milling in millings)
                                        {
                                            milling.TransformBy(new Transformation(
                                                WorkUnit.BarMatrix.ToArray()));

                                            Entities.Add(milling, eu.bst(30659));
                                        }
                                    }
                                }
                            }
                        }

                        // Leadcuts, toolpaths, markings and macros are added whatever the solids
                        // mode, and all on the same layer as the parts.
                        if (isAborting) { ResetModeler(); return; }
                        else if (WorkUnit.NestingLeadcuts != null && WorkUnit.NestingLeadcuts.Count > 0)
                        {
                            foreach (var key in WorkUnit.NestingLeadcuts.Keys)
                            {
                                var leadcuts = WorkUnit.NestingLeadcuts[key];

                                if (leadcuts != null && leadcuts.Count > 0)
                                {
                                    foreach (var leadcut in leadcuts)
                                    {
                                        leadcut.TransformBy(new Transformation(
                                            WorkUnit.BarMatrix.ToArray()));

                                        Entities.Add(leadcut, eu.bst(30659));
                                    }
                                }
                            }
                        }

                        if (isAborting) { ResetModeler(); return; }
                        else if (WorkUnit.NestingToolpaths != null && WorkUnit.NestingToolpaths.Count > 0)
                        {
                            foreach (var key in WorkUnit.NestingToolpaths.Keys)
                            {
                                var toolpaths = WorkUnit.NestingToolpaths[key];

                                if (toolpaths != null && toolpaths.Count > 0)
                                {
                                    foreach (var toolpath in toolpaths)
                                    {
                                        toolpath.TransformBy(new Transformation(
                                            WorkUnit.BarMatrix.ToArray()));

                                        Entities.Add(toolpath, eu.bst(30659));
                                    }
                                }
                            }
                        }

                        if (isAborting) { ResetModeler(); return; }
                        else if (WorkUnit.NestingMarkings != null && WorkUnit.NestingMarkings.Count > 0)
                        {
                            foreach (var key in WorkUnit.NestingMarkings.Keys)
                            {
                                var markings = WorkUnit.NestingMarkings[key];

                                if (markings != null && markings.Count > 0)
                                {
                                    foreach (var marking in markings)
                                    {
                                        marking.TransformBy(new Transformation(
                                            WorkUnit.BarMatrix.ToArray()));

                                        Entities.Add(marking, eu.bst(30659));
                                    }
                                }
                            }
                        }

                        if (isAborting) { ResetModeler(); return; }
                        else if (WorkUnit.NestingMacros != null && WorkUnit.NestingMacros.Count > 0)
                        {
                            foreach (var key in WorkUnit.NestingMacros.Keys)
                            {
                                var images = WorkUnit.NestingMacros[key];

                                if (images != null && images.Count > 0)
                                {
                                    foreach (var entity in images)
                                    {
                                        entity.TransformBy(new Transformation(
                                             WorkUnit.BarMatrix.ToArray()));

                                        Entities.Add(entity, eu.bst(30659));
                                    }
                                }
                            }
                        }

                        // The legend list is replaced only when there are hole legends. Otherwise
                        // the legend keeps its earlier items.
                        if (isAborting) { ResetModeler(); return; }
                        else if (WorkUnit.HolesLegends != null && WorkUnit.HolesLegends.Count > 0)
                        {
                            legend.Items = new List<GraphicLegendItem>();

                            foreach (var item in WorkUnit.HolesLegends)
                            {
                                legend.Items.Add(item);
                            }
                        }

                        if (isAborting) { ResetModeler(); return; }
                    }

                    // Completion is raised and the viewport refreshed even when the mode matched
                    // neither stage.
                    OnModelerCompleted();

                    RefreshViewport(true);

                    // With partial view on, the toolbar button with this name is shown only while
                    // the work unit reports a partial view.
                    if (manager.Options.PreviewOptions.BarNestingPreviewUsePartialView)
                    {
                        if (ActiveViewport != null)
                        {
                            foreach (ToolBarButton button in ActiveViewport.ToolBar.Buttons)
                            {
                                if (button.Name == eu.bst(30526))
                                {
                                    button.Visible = WorkUnit.PartialView;
                                }
                            }
                        }
                    }

                    // Newly added entities start unselected, so the control's current selection is
                    // reapplied. One item goes through SelectItem, several through SelectItems,
                    // and none through UnselectItems, each called with false. Nothing is reapplied
                    // while the control is waiting for a selection.
                    if (isAborting) { ResetModeler(); return; }
                    else if (!manager.Control.WaitSelection)
                    {
                        var items = manager.Control.SelectedItems;

                        if (items != null && items.Count > 0)
                        {
                            if (items.Count == 1)
                            {
                                manager.Control.SelectItem(items[0], false);
                            }
                            else manager.Control.SelectItems(items, false);
                        }
                        else manager.Control.UnselectItems(false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only exception is set here; the modeler status is left unchanged, and entities
                // already added stay in the viewport.
                exception = new GraphicException(EntityErrorType.ReadFailed, ex, "");
            }
        }
        
        #endregion
    }
}
