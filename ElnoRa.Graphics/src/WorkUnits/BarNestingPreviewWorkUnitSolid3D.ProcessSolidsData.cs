/*
 * Builds the solids that show one bar-nesting cutting in a 3D preview, then hands that cutting's
 * blocks to a scrap list. For each nesting item, the part's reference solids are generated once
 * from _endCutSolidCollections into _barRemains. They are then cut by the extruded solids of
 * _endCutRemainSolidCollections, copied into _parts, given one color and merged. Closings are then
 * removed per bar or user beam and per cutting. Child cuttings are processed recursively before
 * the cutting's own blocks move to _cutScraps or _macroScraps. The dictionaries are created lazily
 * and shared by all calls, and the helpers also stop early when a progress update returns false.
 */
using ElnoRa.Graphics.WorkUnits;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Items;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Graphics;
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Geometry.Array;
using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;
namespace ElnoRa.Graphics.WorkUnits
{
    public partial class BarNestingPreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {
        /// <summary>
        /// Builds the preview solids for one cutting, then for its child cuttings, and moves the
        /// cutting's blocks into a display list. A negative id or null _endCutSolidCollections does nothing. Every
        /// IsCanceled check returns at once and leaves the dictionaries partly filled.
        /// </summary>
        private void ProcessSolidsData(int cuttingId)
        {
            if (_endCutSolidCollections != null && cuttingId > -1)
            {
                // A null main bar entry for this cutting ends the call before any dictionary is
                // created or any child cutting is visited.
                if (_mainBars[cuttingId] == null)
                    return;

                // This flag is local to the call, so macros in a child cutting do not change where
                // this cutting's blocks go, and the reverse also holds.
                var include_macros = false;

                // These dictionaries are created on first use and then shared by every later call,
                // including the recursive calls for child cuttings, so solids built for a part id
                // in one cutting are reused in the next.
                if (_barRemains == null)
                    _barRemains = new Dictionary<int, List<Solid>>();

                if (_showParts == null)
                    _showParts = new Dictionary<int, bool>();

                if (_parts == null)
                    _parts = new Dictionary<int, List<Solid>>();

                if (_nestingParts == null)
                    _nestingParts = new Dictionary<int, List<Solid>>();

                if (_nestingPartMatrixes == null)
                    _nestingPartMatrixes = new Dictionary<int, Matrix>();

                if (_nestingPartItems == null)
                    _nestingPartItems = new Dictionary<int, Tuple<int, int, int, int>>();

                if (IsCanceled()) return;

                Dictionary<int, List<NestingItemData>> nesting_items_by_bars = null;

                // _nestingItems maps a cutting id to its bars, and each bar id to the nesting
                // items placed on that bar. A cutting with no entry goes straight to its child
                // cuttings.
                if (_nestingItems != null && _nestingItems.Count > 0 && _nestingItems.ContainsKey(cuttingId))
                    nesting_items_by_bars = _nestingItems[cuttingId];

                if (nesting_items_by_bars != null && nesting_items_by_bars.Count > 0)
                {
                    foreach (var barId in nesting_items_by_bars.Keys)
                    {
                        var nesting_items = nesting_items_by_bars[barId];

                        if (nesting_items != null && nesting_items.Count > 0)
                        {
                            // The removal helpers receive cuttingId, barId and this index i to
                            // identify the item.
                            for (var i = 0; i < nesting_items.Count; i++)
                            {
                                var nesting_item = nesting_items[i];

                                if (nesting_item.IncludeMacros)
                                    include_macros = true;

                                var precastId = nesting_item.PartId;
                                // Only a part id of zero or more gets reference solids. An id of
                                // -1 is handled below by the user-beam branch.
                                if (precastId > -1)
                                {
                                    // precast bar solids when not exists
                                    if (!_barRemains.ContainsKey(precastId))
                                    {
                                        // Reference solids are built only the first time a part id
                                        // is seen. Later nesting items with the same part reuse
                                        // the entries in _barRemains and _parts.
                                        CreateClosingReferenceSolids(precastId);
                                        if (IsCanceled()) return;

                                        // CreateClosingReferenceSolids adds an entry only when
                                        // _endCutSolidCollections holds non-null data for this id.
                                        // Without it nothing is cut, copied or merged, and the
                                        // next item with the same id tries again because the key
                                        // is still missing.
                                        if (_barRemains.ContainsKey(precastId))
                                        {
                                            var precastSolids = _barRemains[precastId];
                                            // An empty list skips cutting, copying and merging, so
                                            // _parts gets no entry for this id and the bar removal
                                            // below is not run for it. An example is a collection
                                            // whose Solids list is null.
                                            if (precastSolids != null && precastSolids.Count > 0)
                                            {
                                                // precast bar solids for closing and remove
                                                CreateClosingSolids(precastId);
                                                if (IsCanceled()) return;

                                                // keep original copy of closing bar instances
                                                if (!_parts.ContainsKey(precastId))
                                                {
                                                    // This copy is taken after the flange geometry has
                                                    // been cut away, so _parts holds the part's solids with
                                                    // flanges removed but before any closings are
                                                    // applied.
                                                    _parts.Add(precastId, new List<Solid>());
                                                    foreach (var precastSolid in _barRemains[precastId])
                                                        _parts[precastId].Add((Solid)precastSolid.Clone());
                                                }

                                                // add closing status to false
                                                if (!_showParts.ContainsKey(precastId))
                                                    _showParts.Add(precastId, false);

                                                if (_parts.ContainsKey(precastId) && _parts[precastId] != null)
                                                {
                                                    foreach (var precastSolid in _barRemains[precastId])
                                                    {
                                                        // Every solid takes the ColorMethod and Color of the
                                                        // first one, so all solids of the part share one
                                                        // color before MergeClosingBarSolids runs. The first
                                                        // solid assigns its own values back to itself.
                                                        precastSolid.ColorMethod = _barRemains[precastId][0].ColorMethod;
                                                        precastSolid.Color = _barRemains[precastId][0].Color;

                                                        if (IsCanceled()) return;
                                                    }
                                                    MergeClosingBarSolids(precastId);
                                                }
                                            }
                                        }
                                    }
                                }

                                // remove cutting blocks from bar solids
                                if (precastId > -1 && _parts.ContainsKey(precastId) && _parts[precastId] != null)
                                    RemoveClosingsFromBar(cuttingId, barId, i);
                                else if (precastId == -1) // remove cutting blocks from user beams
                                    RemoveClosingsFromUserBeam(cuttingId, barId, i);

                                // At most one removal helper has run by this point: bar removal
                                // for a part with an entry in _parts, or user-beam removal for -1.
                                // Any other id, or a part id with no entry in _parts, gets
                                // neither, yet RemoveClosingsFromCuttings below still runs for
                                // every item.
                                if (IsCanceled()) return;

                                RemoveClosingsFromCuttings(cuttingId, barId, i);

                                if (IsCanceled()) return;
                            }
                        }

                        // Cancellation is also checked after each bar, including bars whose item
                        // list is null or empty.
                        if (IsCanceled()) return;
                    }
                }

                // Each cutting item whose ParentCuttingId equals this cutting is processed
                // recursively, so the subtree is handled depth-first. Each child's blocks
                // therefore move to a scrap list before this cutting's own blocks do.
                foreach (var templateId in _cuttingItems.Keys)
                {
                    if (templateId != cuttingId)
                    {
                        var template = _cuttingItems[templateId];

                        if ((template as CuttingItem).ParentCuttingId > -1 && (template as CuttingItem).ParentCuttingId == cuttingId)
                            ProcessSolidsData(templateId);
                    }

                    if (IsCanceled()) return;
                }

                // The blocks go to _macroScraps when any nesting item of this cutting includes macros, and
                // to _cutScraps otherwise. The entry is then set to null so a later call does not add the
                // same blocks again. If the target list is null, the blocks stay where they are.
                if (_bars != null && _bars.ContainsKey(cuttingId) && _bars[cuttingId] != null)
                {
                    if (!include_macros)
                    {
                        if (_cutScraps != null)
                        {
                            // Null entries are filtered out of the block list, and the next line
                            // drops the list itself.
                            _cutScraps.AddRange(_bars[cuttingId].Where(x => x != null));
                            _bars[cuttingId] = null;
                        }
                    }
                    else if (_macroScraps != null)
                    {
                        _macroScraps.AddRange(_bars[cuttingId].Where(x => x != null));
                        _bars[cuttingId] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Converts each element of the part's end-cut solid collection to Eyeshot solids at the
        /// viewport tolerance and appends them to _barRemains[precastId]. The list is created
        /// first, so if Solids is null the null-conditional count makes the loop condition false
        /// and an empty list stays in _barRemains.
        /// </summary>
        private void CreateClosingReferenceSolids(int precastId)
        {
            if (precastId > -1 && _endCutSolidCollections.ContainsKey(precastId) && _endCutSolidCollections[precastId] != null)
            {
                var solid_collection_data = _endCutSolidCollections[precastId];
                if (solid_collection_data != null)
                {
                    if (!_barRemains.ContainsKey(precastId))
                        _barRemains.Add(precastId, new List<Solid>());

                    for (var i = 0; i < solid_collection_data.Solids?.Count; i++)
                    {
                        var solids = solid_collection_data.Solids[i].Solid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);

                        if (solids != null && solids.Count > 0)
                        {
                            _barRemains[precastId].AddRange(solids);

                            // A false return from the progress update stops building. The solids
                            // already added stay in _barRemains.
                            if (!UpdateProgressBar())
                                return;

                            if (_barRemains[precastId] != null)
                            {
                                // Color.Empty means the element has no color of its own, so no
                                // color is assigned for it.
                                if (solid_collection_data.Solids[i].ElementData.Color != System.Drawing.Color.Empty)
                                {
                                    // This loop recolors every solid in the list so far, not only
                                    // the ones just added. With colored elements A then B, all
                                    // solids end up with B's color.
                                    foreach (var closingSolid in _barRemains[precastId])
                                    {
                                        closingSolid.ColorMethod = colorMethodType.byEntity;
                                        closingSolid.Color = solid_collection_data.Solids[i].ElementData.Color;

                                        // With transparency on, alpha is set to 127 out of 255,
                                        // which is roughly half opaque, and the RGB of the element
                                        // color is kept.
                                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                            closingSolid.Color = System.Drawing.Color.FromArgb(127, closingSolid.Color);
                                    }
                                }
                            }

                            if (IsCanceled()) return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cuts the part's solids in _barRemains, in place, by each extruded solid of its remain
        /// collection. Each cutter is subtracted from the result of the previous one, so with
        /// cutters A and B a solid S becomes (S minus A) minus B. A null result from
        /// GetSolidByRemove keeps the previous solid for that step.
        /// </summary>
        private void CreateClosingSolids(int precastId)
        {
            if (precastId > -1 && _barRemains.ContainsKey(precastId) && _barRemains[precastId] != null)
            {
                if (_endCutRemainSolidCollections != null && _endCutRemainSolidCollections.ContainsKey(precastId))
                {
                    var solid_collection_data = _endCutRemainSolidCollections[precastId];

                    if (solid_collection_data != null)
                    {
                        foreach (var sd in solid_collection_data.Solids)
                        {
                            if (sd.Solid != null && sd.ElementData != null)
                            {
                                // Elements that are not an ExtrudedSolid, or that lack Solid or
                                // ElementData, are skipped but still count toward progress below.
                                if (sd.Solid is ExtrudedSolid)
                                {
                                    var solids = (sd.Solid as ExtrudedSolid).GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                    if (solids != null && solids.Count > 0)
                                    {
                                        for (var i = 0; i < _barRemains[precastId].Count; i++)
                                        {
                                            foreach (var solid in solids)
                                            {
                                                var removing_solids = EyeshotHelper.GetSolidByRemove(_barRemains[precastId][i], solid, false);
                                                if (removing_solids != null)
                                                    _barRemains[precastId][i] = removing_solids;

                                                if (IsCanceled()) return;
                                            }
                                        }
                                    }
                                }
                            }
                            // Progress is updated once per collection element. A false result
                            // returns at once, so the remaining elements are not subtracted.
                            if (!UpdateProgressBar())
                                return;
                        }
                    }
                }
            }
        }
    }
}
