/*
 * Fills the preview work unit's fields with the solid collections, matrices and item lists of a
 * bar nesting, taking them from the BarNestingObject held in graphics. LoadGraphicsData runs in up
 * to two phases chosen by mode. The first phase gathers stock, main bar, subbar and per-part
 * profile data. The second gathers the main bar end-cut solid and the per-part hole, scribing,
 * lead-cut, toolpath, pocketing and marking solids that the viewport modeling options switch on.
 * Complete runs both phases in one call, PartialFirstStep and PartialLastStep run one each, and
 * the second phase adds to dictionaries that only the first phase creates.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using ObjectType = Jalvavel.Graphics.ObjectType;

namespace ElnoRa.Graphics.WorkUnits
{
    /// <summary>
    /// This class implements a loader for a solid group of Nestings.
    /// </summary>
    public partial class BarNestingPreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {

        /// <summary>
        /// Returns true when the first phase finishes in PartialFirstStep mode, or when the second
        /// phase reaches a BarNestingObject whose Entities is non-null. It returns false on
        /// cancellation, on a graphics object of another type, on null Entities, or when a refresh
        /// reports cancellation. In Complete mode the first phase does not return on success but
        /// falls through into the second, so one call loads everything. The result alone does not
        /// tell a cancel apart from an object that had nothing to load.
        /// </summary>
        protected override bool LoadGraphicsData()
        {
            // The progress text is set once, before either phase, from a translated word looked up
            // through Traduction.TradWord.
            SetProgressBarText(Traduction.TradWord(global::eu.bst(5645)));

            // First create
            if (mode == ModelingMode.Complete || mode == ModelingMode.PartialFirstStep)
            {
                // A true result from RefreshProgressBar is handled as an earlier cancellation. The
                // first phase is skipped, but execution still goes on to the mode check of the
                // second phase, which refreshes again.
                if (RefreshProgressBar())
                {
                    // ALREADY CANCELED        
                }
                else
                {
                    if (graphics.Type == ObjectType.BarNesting)
                    {
                        // The cast relies on the ObjectType.BarNesting check above; any other type
                        // skips loading entirely.
                        BarNestingObject mainStructureObject = (BarNestingObject)graphics;

                        // Both Entities and Stock must be non-null for the first phase to load
                        // anything. If either is null in PartialFirstStep mode, control reaches
                        // the final return false, because the second-phase condition does not
                        // match that mode.
                        if (mainStructureObject.Entities != null)
                            if (mainStructureObject.Stock != null)
                            {
                                StockProfileItemGraphics stockGraphics = mainStructureObject.Stock;

                                // This selection rule repeats for every real/fast solid pair in
                                // the method. When SolidsMode is Fast, or Real with the matching
                                // ShowReal flag set, the real collection is taken if it is
                                // non-null and the fast one otherwise. Any other combination takes
                                // the fast collection. For example, Real with
                                // ShowRealProfileSolids false yields FastProfileItemSolids even
                                // when real solids exist.
                                if (
                                    viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Fast ||
                                    (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real &&
                                    viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids == true)
                                    )
                                    _beamStockSolidCollectionData = stockGraphics.RealProfileItemSolids == null ? stockGraphics.FastProfileItemSolids : stockGraphics.RealProfileItemSolids;
                                else
                                    _beamStockSolidCollectionData = stockGraphics.FastProfileItemSolids;

                                // Cancellation is polled after each small step so a long load can
                                // be abandoned quickly. Returning false leaves every field
                                // assigned so far in place; nothing is rolled back.
                                if (IsCanceled())
                                    // ALREADY CANCELED    
                                    return false;

                                // A null CuttingMatrix falls back to Matrix.Identity(4), so
                                // _barMatrix is never null once this step has run.
                                if (mainStructureObject.CuttingMatrix == null)
                                    _barMatrix = Matrix.Identity(4);
                                else
                                    _barMatrix = mainStructureObject.CuttingMatrix;

                                if (IsCanceled())
                                    // ALREADY CANCELED    
                                    return false;

                                // The subbar loop below adds to the same two dictionaries this
                                // branch creates. Without a main bar they are not re-created in
                                // this call, so the subbars need instances left from this branch
                                // or from an earlier call.
                                if (mainStructureObject.MainBar != null)
                                {
                                    // Create GraphicsData for MAIN BAR stucture objects that have MainBar

                                    Tuple<int, MainBarNestingGraphics> mainBarKeyValue = mainStructureObject.MainBarKeyValue;

                                    // Create
                                    if (mainBarKeyValue.Item2 != null)
                                    {
                                        // Both dictionaries are re-created here, which drops any
                                        // entries from an earlier call. They are keyed by the
                                        // integer in Item1 of MainBarKeyValue, and the subbars
                                        // later add to them under their own keys.
                                        _cornerSolidCollection = new Dictionary<int, SolidCollectionData>();
                                        _endCutStockSolidCollections = new Dictionary<int, SolidCollectionData>();

                                        SolidCollectionData mainBarSolids;

                                        // The main bar's profile solids follow the real-or-fast
                                        // rule with ShowRealProfileSolids, read from the
                                        // MainBarNestingGraphics in Item2.
                                        if (
                                            viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Fast ||
                                            (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real &&
                                            viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids == true)
                                            )
                                            mainBarSolids = mainBarKeyValue.Item2.RealProfileItemSolids == null ? mainBarKeyValue.Item2.FastProfileItemSolids : mainBarKeyValue.Item2.RealProfileItemSolids;
                                        else
                                            // Always Fast!!!
                                            mainBarSolids = mainBarKeyValue.Item2.FastProfileItemSolids;

                                        // Dictionary.Add throws on an existing key, so the
                                        // ContainsKey guard keeps the first collection stored
                                        // under a key. If the main bar has key 0 and a subbar also
                                        // has key 0, the main bar's solids stay at key 0.
                                        if (!_cornerSolidCollection.ContainsKey(mainBarKeyValue.Item1))
                                            _cornerSolidCollection.Add(mainBarKeyValue.Item1, mainBarSolids);

                                        if (IsCanceled())
                                        {
                                            // ALREADY CANCELED        
                                            return false;
                                        }

                                        // Always Fast!!!
                                        if (!_endCutStockSolidCollections.ContainsKey(mainBarKeyValue.Item1))
                                            _endCutStockSolidCollections.Add(mainBarKeyValue.Item1, mainBarKeyValue.Item2.BreakSolids);

                                        // Only the main bar sets the union and difference data,
                                        // from its front and back remains; the subbar loop leaves
                                        // these two fields untouched.
                                        _unionData = mainBarKeyValue.Item2.FrontRemain;
                                        _differenceData = mainBarKeyValue.Item2.BackRemain;

                                        if (IsCanceled())
                                        {
                                            // ALREADY CANCELED    

                                            return false;
                                        }
                                    }
                                }

                                if (IsCanceled())
                                {
                                    // ALREADY CANCELED    

                                    return false;
                                }

                                // The count check reads Subbars, while the entries iterated come
                                // from SubbarsKeyValues, each pairing an integer key with its
                                // BarNestingGraphics. Null graphics entries are skipped.
                                if (mainStructureObject.Subbars != null)
                                    if (mainStructureObject.Subbars.Count > 0)
                                        foreach (Tuple<int, BarNestingGraphics> subbarKeyValue in mainStructureObject.SubbarsKeyValues)
                                        {
                                            if (subbarKeyValue.Item2 != null)
                                            {
                                                SolidCollectionData subbarSolids;

                                                // Create
                                                if (
                                                    viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Fast ||
                                                    (
                                                    viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real &&
                                                    viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids == true
                                                    )
                                                )
                                                    subbarSolids =
                                                        subbarKeyValue.Item2.RealProfileItemSolids == null ?
                                                        subbarKeyValue.Item2.FastProfileItemSolids : subbarKeyValue.Item2.RealProfileItemSolids;
                                                else
                                                    subbarSolids = subbarKeyValue.Item2.FastProfileItemSolids;

                                                // Subbar profile solids go into the same
                                                // _cornerSolidCollection as the main bar, chosen by
                                                // the same rule with ShowRealProfileSolids. A key
                                                // already present keeps its earlier value.
                                                if (!_cornerSolidCollection.ContainsKey(subbarKeyValue.Item1))
                                                    _cornerSolidCollection.Add(subbarKeyValue.Item1, subbarSolids);

                                                if (IsCanceled())
                                                {
                                                    // ALREADY CANCELED    

                                                    return false;
                                                }

                                                // Always Fast!!!
                                                if (!_endCutStockSolidCollections.ContainsKey(subbarKeyValue.Item1))
                                                    _endCutStockSolidCollections.Add(subbarKeyValue.Item1, subbarKeyValue.Item2.BreakSolids);

                                                if (IsCanceled())
                                                {
                                                    // ALREADY CANCELED    

                                                    return false;
                                                }
                                            }
                                        }

                                if (IsCanceled())
                                {
                                    // ALREADY CANCELED    

                                    return false;
                                }

                                // As with the cutting matrix, a null StockMatrix falls back to
                                // Matrix.Identity(4), so _stockMatrix is always set once this
                                // point is reached.
                                if (mainStructureObject.StockMatrix == null)
                                    _stockMatrix = Matrix.Identity(4);
                                else
                                    _stockMatrix = mainStructureObject.StockMatrix;

                                if (IsCanceled())
                                {
                                    // ALREADY CANCELED    

                                    return false;
                                }

                                // _cuttingItems is assigned only when CuttingItems holds at least
                                // one item. A null or empty list leaves the field with whatever it
                                // held before this call.
                                if (mainStructureObject.CuttingItems != null)
                                    if (mainStructureObject.CuttingItems.Count > 0)
                                    {
                                        _cuttingItems = mainStructureObject.CuttingItems;

                                        if (IsCanceled())
                                        {
                                            // ALREADY CANCELED    
                                            return false;
                                        }
                                    }

                                if (IsCanceled())
                                    // ALREADY CANCELED    
                                    return false;

                                // Each key of Parts adds one entry to each of the three
                                // dictionaries created below. The second phase reads these
                                // dictionaries and adds to them again.
                                if (mainStructureObject.Parts != null)
                                    if (mainStructureObject.Parts.Count > 0)
                                    {
                                        // These three dictionaries are created only here, and the
                                        // second phase adds to them without creating them.
                                        // PartialLastStep therefore needs an earlier
                                        // PartialFirstStep call on the same instance with a
                                        // non-empty Parts.
                                        _endCutSolidCollections = new Dictionary<int, SolidCollectionData>();
                                        _endCutRemainSolidCollections = new Dictionary<int, SolidCollectionData>();
                                        _isoMarkingCollections = new Dictionary<int, SolidCollectionData>();

                                        // Parts maps each integer key to a NestingPartGraphics,
                                        // and those same keys index every per-part dictionary in
                                        // both phases.
                                        Dictionary<int, NestingPartGraphics> parts = mainStructureObject.Parts;
                                        foreach (int key in parts.Keys)
                                        {
                                            // The key is reserved with null and the value is then
                                            // written through the indexer, so a repeated key gets
                                            // overwritten. The Add-only dictionaries below keep
                                            // their first value instead.
                                            if (!_endCutSolidCollections.ContainsKey(key))
                                                _endCutSolidCollections.Add(key, null);

                                            // The part's profile solids follow the real-or-fast
                                            // rule with ShowRealProfileSolids, choosing between
                                            // RealPartProfileSolids and FastPartProfileSolids.
                                            if (
                                                viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Fast ||
                                                (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real &&
                                                viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids == true)
                                                )
                                                _endCutSolidCollections[key] = parts[key].RealPartProfileSolids == null ? parts[key].FastPartProfileSolids : parts[key].RealPartProfileSolids;
                                            else
                                                // Always Fast!!!
                                                _endCutSolidCollections[key] = parts[key].FastPartProfileSolids;

                                            if (IsCanceled())
                                            {
                                                // ALREADY CANCELED    
                                                return false;
                                            }

                                            // Always Fast!!!
                                            if (!_endCutRemainSolidCollections.ContainsKey(key))
                                                _endCutRemainSolidCollections.Add(key, parts[key].BreakSolids);

                                            if (IsCanceled())
                                            {
                                                // ALREADY CANCELED    

                                                return false;
                                            }

                                            // MacroSolids of each part go into
                                            // _isoMarkingCollections. Like the break solids this
                                            // is Add-only, so neither a second pass nor the second
                                            // phase replaces an existing entry.
                                            if (!_isoMarkingCollections.ContainsKey(key))
                                                _isoMarkingCollections.Add(key, parts[key].MacroSolids);

                                            if (IsCanceled())
                                            {
                                                // ALREADY CANCELED    

                                                return false;
                                            }
                                        }
                                    }

                                if (IsCanceled())
                                    // ALREADY CANCELED    
                                    return false;

                                // _nestingItems follows the same rule as the cutting items: it is
                                // set only from a non-empty list and otherwise keeps its previous
                                // value.
                                if (mainStructureObject.NestingItems != null)
                                    if (mainStructureObject.NestingItems.Count > 0)
                                    {
                                        _nestingItems = mainStructureObject.NestingItems;

                                        if (IsCanceled())
                                        {
                                            // ALREADY CANCELED    

                                            return false;
                                        }
                                    }

                                // In PartialFirstStep mode the method ends here with true, while
                                // Complete continues into the second phase. This return is not
                                // reached when Entities or Stock is null.
                                if (mode == ModelingMode.PartialFirstStep)
                                    return true;

                            }
                    }
                }
            }

            // The second phase runs for Complete and PartialLastStep. Unlike the first, it needs
            // only a non-null Entities, not Stock.
            if (mode == ModelingMode.Complete || mode == ModelingMode.PartialLastStep)
            {
                if (RefreshProgressBar())
                {
                    // ALREADY CANCELED            
                }
                else
                {
                    // The type check and cast are repeated because the first phase may have been
                    // skipped in this call or may have run in an earlier one.
                    if (graphics.Type == ObjectType.BarNesting)
                    {
                        BarNestingObject mainStructureObject = (BarNestingObject)graphics;

                        if (mainStructureObject.Entities != null)
                        {
                            // _solidProfilePath is set only from a main bar; with no main bar it
                            // keeps its previous value.
                            if (mainStructureObject.MainBar != null)
                            {
                                MainBarNestingGraphics mainBar = mainStructureObject.MainBar;

                                // The main bar end-cut solid follows the real-or-fast rule with
                                // ShowRealProfileSolids, choosing between RealEndCutSolid and
                                // FastEndCutSolid.
                                if (
                                    viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Fast ||
                                    (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real &&
                                    viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids == true)
                                    )
                                    _solidProfilePath = mainBar.RealEndCutSolid == null ? mainBar.FastEndCutSolid : mainBar.RealEndCutSolid;
                                else
                                    // Always Fast!!!
                                    _solidProfilePath = mainBar.FastEndCutSolid;

                                if (IsCanceled())
                                {
                                    // ALREADY CANCELED    

                                    return false;
                                }
                            }

                            if (IsCanceled())
                            {
                                // ALREADY CANCELED    

                                return false;
                            }

                            if (mainStructureObject.Parts != null)
                                if (mainStructureObject.Parts.Count > 0)
                                {
                                    // All seven dictionaries of this phase are re-created on each
                                    // pass, which drops entries from a previous call. A dictionary
                                    // whose option is off stays empty rather than null.
                                    _macroSolidCollection = new Dictionary<int, SolidCollectionData>();
                                    _macroStockSolidCollectionDatas = new Dictionary<int, SolidCollectionData>();
                                    _machinableSolidCollection = new Dictionary<int, SolidCollectionData>();
                                    _cutRemainsSolidCollections = new Dictionary<int, SolidCollectionData>();
                                    _nestingBarCollection = new Dictionary<int, SolidCollectionData>();
                                    _nestingBarCollections = new Dictionary<int, SolidCollectionData>();
                                    _partholes = new Dictionary<int, List<PartHole>>();


                                    // macroIndex counts loop passes and is used as a position in
                                    // cam3D.ProjectStructure.Parts. The n-th key in the
                                    // enumeration order of Parts is paired with the n-th project
                                    // part. For the third key macroIndex is 2, and holes are read
                                    // only if ProjectStructure.Parts.Count is greater than 2.
                                    int macroIndex = 0;
                                    Dictionary<int, NestingPartGraphics> parts = mainStructureObject.Parts;

                                    foreach (int key in parts.Keys)
                                    {
                                        // Each pass first repeats the first phase's end-cut, break
                                        // and macro steps, then adds the option-dependent data. In
                                        // Complete mode the profile entry is overwritten with the
                                        // same choice, while the Add-only break and macro entries
                                        // keep the first phase's values.
                                        if (!_endCutSolidCollections.ContainsKey(key))
                                            _endCutSolidCollections.Add(key, null);

                                        if (
                                            viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Fast ||
                                            (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real &&
                                            viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids == true)
                                            )
                                            _endCutSolidCollections[key] = parts[key].RealPartProfileSolids == null ? parts[key].FastPartProfileSolids : parts[key].RealPartProfileSolids;
                                        else
                                            // Always Fast!!!
                                            _endCutSolidCollections[key] = parts[key].FastPartProfileSolids;

                                        if (IsCanceled())
                                        {
                                            // ALREADY CANCELED    
                                            return false;
                                        }

                                        // Always Fast!!!
                                        if (!_endCutRemainSolidCollections.ContainsKey(key))
                                            _endCutRemainSolidCollections.Add(key, parts[key].BreakSolids);

                                        if (IsCanceled())
                                        {
                                            // ALREADY CANCELED    

                                            return false;
                                        }

                                        if (!_isoMarkingCollections.ContainsKey(key))
                                            _isoMarkingCollections.Add(key, parts[key].MacroSolids);

                                        if (IsCanceled())
                                        {
                                            // ALREADY CANCELED    

                                            return false;
                                        }

                                        // Each Activate option gates one dictionary: scribings,
                                        // holes, lead cuts, toolpaths, pocketings and markings.
                                        // Scribings always take FastScribingSolids, with no real
                                        // alternative.
                                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateScribings == true)
                                        {
                                            if (!_macroStockSolidCollectionDatas.ContainsKey(key))
                                                _macroStockSolidCollectionDatas.Add(key, null);

                                            _macroStockSolidCollectionDatas[key] = parts[key].FastScribingSolids;
                                        }

                                        if (IsCanceled())
                                        {
                                            // ALREADY CANCELED    

                                            return false;
                                        }

                                        // Holes use the real-or-fast rule with ShowRealHolesSolids
                                        // instead of ShowRealProfileSolids. This branch is also
                                        // the only place where _partholes receives hole lists.
                                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles == true)
                                        {
                                            if (!_macroSolidCollection.ContainsKey(key))
                                                _macroSolidCollection.Add(key, null);

                                            if (
                                                viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Fast ||
                                                (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real &&
                                                viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealHolesSolids == true)
                                                )
                                                _macroSolidCollection[key] = parts[key].RealHoleSolids == null ? parts[key].FastHoleSolids : parts[key].RealHoleSolids;
                                            else
                                                // Always Fast!!!
                                                _macroSolidCollection[key] = parts[key].FastHoleSolids;

                                            // The part's CAM3D wrapper may be null, and then no
                                            // hole list is collected for this key.
                                            Cam3D cam3D = parts[key].CAM3D == null ? null : parts[key].CAM3D.Cam3D;

                                            if (cam3D != null)
                                                if (cam3D.ProjectStructure.Parts.Count > macroIndex)
                                                {
                                                    // The project part is read by its position
                                                    // macroIndex, not by the dictionary key. A null
                                                    // entry at that position yields no hole list.
                                                    Part part = cam3D.ProjectStructure.Parts[macroIndex];
                                                    List<PartHole> holes = null;
                                                    if (part != null)
                                                    {
                                                        // The hole list comes from the part's toolings; a
                                                        // null toolings object gives no holes.
                                                        PartToolings toolings = part.GetToolings();
                                                        holes = toolings == null ? null : toolings.Holes;
                                                    }
                                                    // A null tooling or hole list adds no entry, so _partholes
                                                    // may have fewer keys than there are parts.
                                                    if (holes != null)
                                                        if (!_partholes.ContainsKey(key))
                                                            _partholes.Add(key, holes);
                                                }
                                        }

                                        if (IsCanceled())
                                        {
                                            // ALREADY CANCELED    

                                            return false;
                                        }

                                        // Lead-cut solids are stored Add-only in
                                        // _cutRemainsSolidCollections, so a key already present
                                        // keeps its entry.
                                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateLeadcuts == true)
                                        {
                                            if (!_cutRemainsSolidCollections.ContainsKey(key))
                                                _cutRemainsSolidCollections.Add(key, parts[key].LeadcutSolids);
                                        }

                                        if (IsCanceled())
                                        {
                                            // ALREADY CANCELED    

                                            return false;
                                        }

                                        // Toolpath solids go into _nestingBarCollection, the
                                        // singular name. The plural _nestingBarCollections holds
                                        // markings further down.
                                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateToolpaths == true)
                                        {
                                            if (!_nestingBarCollection.ContainsKey(key))
                                                _nestingBarCollection.Add(key, parts[key].ToolpathSolids);
                                        }

                                        if (IsCanceled())
                                        {
                                            // ALREADY CANCELED    

                                            return false;
                                        }

                                        // Pocketings use the real-or-fast rule with
                                        // ShowRealPocketingsSolids, choosing between
                                        // RealMillingSolids and FastMillingSolids.
                                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivatePocketings == true)
                                        {
                                            if (!_machinableSolidCollection.ContainsKey(key))
                                                _machinableSolidCollection.Add(key, null);

                                            if (
                                                viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Fast ||
                                                (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real &&
                                                viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealPocketingsSolids == true)
                                                )
                                                _machinableSolidCollection[key] = parts[key].RealMillingSolids == null ? parts[key].FastMillingSolids : parts[key].RealMillingSolids;
                                            else
                                                // Always Fast!!!
                                                _machinableSolidCollection[key] = parts[key].FastMillingSolids;
                                        }

                                        if (IsCanceled())
                                        {
                                            // ALREADY CANCELED    

                                            return false;
                                        }

                                        // Markings always take FastMarkingSolids and are written
                                        // through the indexer, so a repeated key overwrites the
                                        // earlier value.
                                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMarkings == true)
                                        {
                                            if (!_nestingBarCollections.ContainsKey(key))
                                                _nestingBarCollections.Add(key, null);

                                            _nestingBarCollections[key] = parts[key].FastMarkingSolids;
                                        }

                                        if (IsCanceled())
                                        {
                                            // ALREADY CANCELED    

                                            return false;
                                        }

                                        // macroIndex advances only after every step of the pass
                                        // has run. A cancel returns before this line and ends the
                                        // loop anyway.
                                        macroIndex++;
                                    }

                                    // LoadGtsBeamParamsSigraph runs once, after all parts are
                                    // gathered and only when Parts is non-empty. One more
                                    // cancellation check follows it.
                                    LoadGtsBeamParamsSigraph();

                                    if (IsCanceled())
                                        // ALREADY CANCELED    
                                        return false;
                                }

                            // Reaching this point returns true whenever Entities is non-null, even
                            // with no main bar and no parts to load.
                            return true;
                        }
                    }
                }
            }

            // Reached when neither phase returned: wrong object type, null Entities or Stock in
            // PartialFirstStep, a refresh reporting cancellation, or a mode matching neither
            // phase.
            return false;
        }

    }
}
