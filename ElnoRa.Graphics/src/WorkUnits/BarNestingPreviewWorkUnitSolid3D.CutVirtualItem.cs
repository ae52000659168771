/*
 * These methods look up one nesting item through the nested dictionaries
 * _nestingItems[bar][group][item] and then work on shared state. CutVirtualItem subtracts the
 * solids of a virtual item's sub-bar from the solids of a bar, writes the trimmed remainders back
 * into _bars and collects the cut-offs in _cutScraps. AddNestingItemSolids places copies of a
 * part's solids with the item's matrix and records them under one new key in three aligned
 * dictionaries. LoadPartEntities builds coloured 3D entities for a part and caches them in
 * _scribings. Each method checks IsCanceled as it goes and returns at once, so a cancel can leave
 * its output partly built.
 */
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using ValvoNia.Cad.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Graphics;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Geometry.Array;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using ValvoNia.Base;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class BarNestingPreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {
        #region Private Methode

        /// <summary>
        /// Does nothing when any index is negative, when the item cannot be found or when it is not
        /// virtual. It also does nothing when its SubbarId is negative or has no list in _mainBars.
        /// Otherwise each solid of _mainBars[subbarId] is subtracted in turn from every solid of
        /// _bars[barIndex]. After each subtraction the piece or pieces are sorted into a cut-off
        /// and a remainder.
        /// </summary>
        private void CutVirtualItem(int barIndex, int groupIndex, int itemIndex)
        {
            Solid remainingSolid = default;

            #region Solution

            #region Source

            if (barIndex > -1)
            {
                if (groupIndex > -1 && itemIndex > -1)
                {
                    NestingItemData item = null;

                    if (_nestingItems != null && _nestingItems.Count > 0)
                    {
                        if (_nestingItems.ContainsKey(barIndex))
                        {
                            if (_nestingItems[barIndex].ContainsKey(groupIndex))
                            {
                                // The Count > itemIndex test keeps the indexer in range. For
                                // example, with 3 items an itemIndex of 3 leaves item null, and
                                // nothing happens.
                                if (_nestingItems[barIndex][groupIndex] != null && _nestingItems[barIndex][groupIndex].Count > 0 && _nestingItems[barIndex][groupIndex].Count > itemIndex)
                                {
                                    item = _nestingItems[barIndex][groupIndex][itemIndex];
                                }
                            }
                        }
                    }

                    if (item != null)
                    {
                        if (item.IsVirtual)
                        {
                            Int32 subbarId = item.SubbarId;
                            if (subbarId > -1)
                            {
                                if (_mainBars.ContainsKey(subbarId))
                                {
                                    if (_mainBars[subbarId] != null)
                                    {
                                        for (Int32 Index = 0; Index < _mainBars[subbarId].Count; Index++)
                                        {
                                            // Each virtual solid of the sub-bar is used as the
                                            // tool for one pass over all solids of the bar.
                                            Solid virtualSolid = (Solid)_mainBars[subbarId][Index].Clone();

                                            // Cancelling returns at once and leaves _bars[barIndex]
                                            // partly cut, with some cut-offs already added to _cutScraps.
                                            if (IsCanceled()) { return; }

                                            // When the bar's list is null, this virtual solid has
                                            // no effect, but the loop still moves on to the next
                                            // one.
                                            if (_bars[barIndex] != null)
                                            {
                                                for (Int32 Index1 = 0; Index1 < _bars[barIndex].Count; Index1++)
                                                {
                                                    // A null or empty result clears the bar slot to
                                                    // null. A later virtual solid then passes that null
                                                    // slot in as the bar solid.
                                                    Solid[] pieces = EyeshotHelper.GetSolidsByRemove(_bars[barIndex][Index1], virtualSolid, false);
                                                    if (pieces != null)
                                                    {
                                                        if (pieces.Length > 0)
                                                        {
                                                            Solid cutSolid = null;
                                                            // Both results start as null for every bar solid.
                                                            // Any piece the cases below do not pick leaves the
                                                            // slot null and adds nothing to _cutScraps.
                                                            remainingSolid = null;

                                                            // A single piece is compared with the virtual
                                                            // solid's left edge, both rounded to 6 decimals. For
                                                            // example, a piece with BoxMin.X 0 against a virtual
                                                            // solid at 500 lies to its left and becomes a
                                                            // cut-off. A piece at 600, or one exactly at 500,
                                                            // stays on the bar.
                                                            if (pieces.Length == 1)
                                                            {
                                                                pieces[0].ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                                                                // Rounding makes edges that differ only beyond the
                                                                // sixth decimal count as equal. Equal edges fall to
                                                                // the else branch and keep the piece on the bar.
                                                                if (Math.Round(pieces[0].BoxMin.X, 6) < Math.Round(virtualSolid.BoxMin.X, 6))
                                                                {
                                                                    cutSolid = pieces[0];
                                                                }
                                                                else
                                                                {
                                                                    remainingSolid = pieces[0];
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // With more than two pieces, neither branch assigns
                                                                // anything, so the bar slot becomes null and no
                                                                // scrap is recorded.
                                                                if (pieces.Length == 2)
                                                                {
                                                                    pieces[0].ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                                                                    pieces[1].ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;

                                                                    // With two pieces, the one with the smaller rounded
                                                                    // left edge becomes the cut-off for _cutScraps and the
                                                                    // other stays on the bar. Equal edges send pieces[1]
                                                                    // to _cutScraps.
                                                                    if (Math.Round(pieces[0].BoxMin.X, 6) < Math.Round(pieces[1].BoxMin.X, 6))
                                                                    {
                                                                        cutSolid = pieces[0];
                                                                        remainingSolid = pieces[1];
                                                                    }
                                                                    else
                                                                    {
                                                                        remainingSolid = pieces[0];
                                                                        cutSolid = pieces[1];
                                                                    }
                                                                }
                                                            }

                                                            // The cut-off is null when a single piece stays on
                                                            // the bar. In that case nothing is added to
                                                            // _cutScraps.
                                                            if (cutSolid != null)
                                                            {
                                                                _cutScraps.Add(cutSolid);
                                                            }

                                                            // The bar slot is overwritten in place. The next
                                                            // virtual solid of the same sub-bar therefore cuts
                                                            // the already trimmed remainder, so the order of
                                                            // _mainBars[subbarId] decides which pieces become
                                                            // cut-offs.
                                                            _bars[barIndex][Index1] = remainingSolid;
                                                        }
                                                        else { _bars[barIndex][Index1] = null; }
                                                    }
                                                    else { _bars[barIndex][Index1] = null; }
                                                }
                                            }

                                            // This second check runs after the whole bar has been
                                            // cut by the current virtual solid, before the next
                                            // virtual solid is cloned.
                                            if (IsCanceled()) { return; }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion Source

            #endregion Solution
        }

        /// <summary>
        /// Uses the same lookup as CutVirtualItem but needs a PartId of zero or more that has a
        /// non-null list in _parts. It registers a new item key and then adds one transformed,
        /// tagged copy of each of the part's solids under that key. An item that fails any check
        /// adds nothing and uses no key.
        /// </summary>
        private void AddNestingItemSolids(int barIndex, int groupIndex, int itemIndex)
        {
            #region Solution

            #region Source

            if (barIndex > -1)
            {
                if (groupIndex > -1 && itemIndex > -1)
                {
                    NestingItemData item = null;

                    if (_nestingItems != null && _nestingItems.Count > 0)
                    {
                        if (_nestingItems.ContainsKey(barIndex))
                        {
                            if (_nestingItems[barIndex].ContainsKey(groupIndex))
                            {
                                if (_nestingItems[barIndex][groupIndex] != null && _nestingItems[barIndex][groupIndex].Count > 0 && _nestingItems[barIndex][groupIndex].Count > itemIndex)
                                {
                                    item = _nestingItems[barIndex][groupIndex][itemIndex];
                                }
                            }
                        }
                    }

                    if (item != null)
                    {
                        Int32 partId = item.PartId;
                        if (partId > -1)
                        {
                            if (_parts.ContainsKey(partId))
                            {
                                if (_parts[partId] != null)
                                {
                                    // A null matrix leaves the copies in the part's own
                                    // coordinates, and null is stored as that item's matrix.
                                    Matrix itemMatrix = item.NestingItemMatrix;

                                    // The new key is the current number of entries, so keys run 0,
                                    // 1, 2 in the order items are added. The same key is used for
                                    // _nestingParts, _nestingPartMatrixes and _nestingPartItems so the three stay aligned per placed item.
                                    Int32 itemKey = _nestingParts.Keys.Count;

                                    // The ContainsKey guards keep an existing entry instead of
                                    // throwing. For _nestingParts the key is always new as long as
                                    // its keys run without gaps. For the other two dictionaries,
                                    // an entry already stored under that key is kept.
                                    if (!_nestingParts.ContainsKey(itemKey)) { _nestingParts.Add(itemKey, new List<Solid>()); }
                                    if (!_nestingPartMatrixes.ContainsKey(itemKey)) { _nestingPartMatrixes.Add(itemKey, itemMatrix); }
                                    if (!_nestingPartItems.ContainsKey(itemKey)) { _nestingPartItems.Add(itemKey, new Tuple<int, int, int, int>(barIndex, groupIndex, itemIndex, partId)); }

                                    for (Int32 Index = 0; Index < _parts[partId].Count; Index++)
                                    {
                                        // The colour method and colour are then set from the
                                        // source solid, so each copy keeps the part's own
                                        // colouring.
                                        Solid partSolid = (Solid)_parts[partId][Index].Clone();

                                        partSolid.ColorMethod = _parts[partId][Index].ColorMethod;
                                        partSolid.Color = _parts[partId][Index].Color;

                                        if (itemMatrix != null)
                                        {
                                            // The matrix is turned into an array and applied as an
                                            // Eyeshot transformation to every copy.
                                            partSolid.TransformBy(new devDept.Geometry.Transformation(itemMatrix.ToArray()));
                                        }

                                        // A cancel here leaves the three dictionaries holding the
                                        // new key, with fewer solids in _nestingParts than the
                                        // part has.
                                        if (IsCanceled()) { return; }

                                        // Every copy gets its own metadata set, which is then
                                        // merged into its EntityData.
                                        GraphicsMetadata itemMetadata = new GraphicsMetadata();

                                        // EntityData is filled first so that the merge below
                                        // always has a GraphicsMetadata to add to.
                                        if (partSolid.EntityData == null)
                                        {
                                            partSolid.EntityData = new GraphicsMetadata();
                                        }

                                        itemMetadata.Add(EyeshotExtension.KEY_NESTING_POSITION, item.Position);
                                        // The stored item index is ItemOrder minus one. For
                                        // example, an item with ItemOrder 3 is tagged with 2.
                                        itemMetadata.Add(EyeshotExtension.KEY_NESTING_ITEM_INDEX, item.ItemOrder - 1);
                                        itemMetadata.Add(EyeshotExtension.KEY_NESTING_BAR_INDEX, barIndex);
                                        // The item-id key holds the part id, not the item's index.
                                        itemMetadata.Add(EyeshotExtension.KEY_NESTING_ITEM_ID, partId);

                                        (partSolid.EntityData as GraphicsMetadata).Add(itemMetadata, false);

                                        _nestingParts[itemKey].Add(partSolid);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            #endregion Source

            #endregion Solution
        }

        /// <summary>
        /// Builds the display entities for one part. The part needs a non-null list in _parts and a
        /// non-empty solid collection in _macroStockSolidCollectionDatas. Only solid data with both
        /// a solid and element data, whose solid is a PlanarSolid, produce entities. These are made
        /// at the viewport's Eyeshot tolerance and collected under the part id in _scribings.
        /// </summary>
        private void LoadPartEntities(int partId)
        {
            #region Solution

            #region Source

            if (partId > -1)
            {
                if (_parts.ContainsKey(partId))
                {
                    if (_parts[partId] != null)
                    {
                        if (_macroStockSolidCollectionDatas != null)
                        {
                            if (_macroStockSolidCollectionDatas.ContainsKey(partId))
                            {
                                SolidCollectionData solidCollection = _macroStockSolidCollectionDatas[partId];

                                if (solidCollection != null)
                                {
                                    if (solidCollection.Solids != null)
                                    {
                                        // An empty collection returns before the progress bar text
                                        // is set or refreshed.
                                        if (solidCollection.Solids.Count <= 0) { return; }

                                        SetProgressBarText(Traduction.TradWord(""));

                                        // When RefreshProgressBar returns false, nothing is built
                                        // or cached.
                                        if (RefreshProgressBar())
                                        {
                                            if (_scribings == null)
                                            {
                                                _scribings = new Dictionary<int, List<Entity>>();
                                            }

                                            // Entities are built once per part and cached in _scribings.
                                            // A later call for the same part reuses the list even
                                            // if an earlier run was cancelled part way.
                                            if (!_scribings.ContainsKey(partId))
                                            {
                                                _scribings.Add(partId, new List<Entity>());

                                                // The progress bar advances once per solid data,
                                                // including those that are skipped because they are
                                                // not planar or lack element data.
                                                foreach (SolidData solidData in solidCollection.Solids)
                                                {
                                                    if (solidData.Solid != null)
                                                    {
                                                        if (solidData.ElementData != null)
                                                        {
                                                            PrimitiveSolid primitiveSolid = solidData.Solid;

                                                            // Solids of any other primitive type add no
                                                            // entities.
                                                            if (primitiveSolid is PlanarSolid)
                                                            {
                                                                List<Entity> entities = primitiveSolid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

                                                                if (entities != null && entities.Count > 0)
                                                                {
                                                                    foreach (Entity entity in entities)
                                                                    {
                                                                        // Each entity joins the cache before it is coloured,
                                                                        // so a cancel inside this loop leaves it in
                                                                        // _scribings.
                                                                        _scribings[partId].Add(entity);

                                                                        // Color.Empty means the element has no colour of its
                                                                        // own, and the entity keeps the colour it was
                                                                        // created with.
                                                                        if (solidData.ElementData.Color != System.Drawing.Color.Empty)
                                                                        {
                                                                            entity.ColorMethod = colorMethodType.byEntity;
                                                                            entity.Color = solidData.ElementData.Color;

                                                                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                                            {
                                                                                // Alpha 127 keeps the element's RGB and makes it
                                                                                // about half transparent.
                                                                                entity.Color = System.Drawing.Color.FromArgb(127, entity.Color);
                                                                            }
                                                                        }

                                                                        // Virtual elements switch to the "nest_virtual_item"
                                                                        // line type and light gray only if the viewport
                                                                        // defines that line type. The gray replaces any
                                                                        // element colour or transparency set above. Without
                                                                        // that line type, the element's colouring stays.
                                                                        if (solidData.ElementData.IsVirtual)
                                                                        {
                                                                            if (viewport.LineTypes.Contains("nest_virtual_item"))
                                                                            {
                                                                                entity.LineTypeMethod = colorMethodType.byEntity;
                                                                                entity.LineTypeName = "nest_virtual_item";
                                                                                entity.Color = System.Drawing.Color.LightGray;
                                                                            }
                                                                        }

                                                                        // This check stops midway through a solid's
                                                                        // entities, which leaves that part's cache
                                                                        // incomplete.
                                                                        if (IsCanceled()) { return; }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // A false result from UpdateProgressBar stops the
                                                    // build after the current solid data.
                                                    if (UpdateProgressBar() == false) { return; }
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

            #endregion Source

            #endregion Solution
        }

        #endregion Private Methode
    }
}
