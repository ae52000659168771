/*
 * Cuts one placed nesting item out of one bar for a 3D bar nesting preview. The item is looked up
 * in _nestingItems, and its part solids are read from _barRemains. Each solid is moved to the
 * item's position and subtracted from the bar pieces held in _bars. The pieces that remain are
 * written back into _bars, and the cut-off pieces go to _cutScraps or _macroScraps depending on
 * the item's IncludeMacros flag. In the path without macros, extruded features of shown parts are
 * also intersected with _mainBars to collect marking pieces. IsCanceled is polled between the
 * steps, so _bars can be left partly cut when a run is cancelled.
 */
using devDept.Eyeshot.Entities;
using Jalvavel.Graphics.GraphicsData;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Items;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using ValvoNia.Cad;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.UI;
using ElnoRa.Graphics.Drafter;
using System;
using ValvoNia;
using Jalvavel.Fnc;
using devDept.Geometry;
using devDept.Eyeshot;
using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class BarNestingPreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {
        /// <summary>
        /// Cuts one placed nesting item out of the bar pieces stored for barIndex. Bar pieces in
        /// _bars are replaced in place by what remains after the cut, so calling this twice for the
        /// same item cuts twice. Any index below zero, or a missing entry at any level of _nestingItems,
        /// makes the call do nothing.
        /// </summary>
        private void CutNestingItemFromBar(int barIndex, int groupIndex, int itemIndex)
        {
            // Declared at method scope but assigned only in the macro branch, where each bar piece
            // overwrites it.
            Point3D barCenter = default;
            // Holds the result of the latest macro subtraction; it is overwritten for every bar
            // piece and read only within the same iteration.
            Solid[] barRemainders = default;

            // A negative bar, group or item index skips the whole method with no change to any
            // collection.
            if (barIndex > -1 && groupIndex > -1 && itemIndex > -1)
            {
                // Stays null unless every level of the nested lookup below succeeds, which makes
                // the rest of the method a no-op.
                NestingItemData nestingItem = null;

                // Each level is checked before it is indexed, so a missing key or a null list
                // never throws. The check Count > itemIndex is the upper bound for itemIndex; the
                // lower bound comes from the test above.
                if (_nestingItems != null && _nestingItems.Count > 0) if (_nestingItems.ContainsKey(barIndex)) if (_nestingItems[barIndex].ContainsKey(groupIndex)) if (_nestingItems[barIndex][groupIndex] != null) if (_nestingItems[barIndex][groupIndex].Count > 0 && _nestingItems[barIndex][groupIndex].Count > itemIndex) nestingItem = _nestingItems[barIndex][groupIndex][itemIndex];

                // Reached only when the dictionary chain resolved to a non-null item.
                if (nestingItem != null)
                {
                    // Virtual items are placed in the nesting but never cut from the bar.
                    if (!nestingItem.IsVirtual)
                    {
                        // The part id is the key into _parts, _barRemains, _showParts and
                        // _isoMarkingCollections below.
                        int NestingPartId = nestingItem.PartId;

                        // A negative part id means there is no part geometry to cut, so nothing
                        // happens.
                        if (NestingPartId > -1)
                        {
                            // The part needs an entry in both _parts and _barRemains. Only the _barRemains solids are
                            // used below; the _parts check just gates the work.
                            if (_parts.ContainsKey(NestingPartId) && _parts[NestingPartId] != null)
                            {
                                // A null or missing solid list in _barRemains for this part also
                                // ends the call without changes.
                                if (_barRemains.ContainsKey(NestingPartId) && _barRemains[NestingPartId] != null)
                                {
                                    // When the matrix is null, the clones stay in part coordinates
                                    // and are cut from the bar unmoved.
                                    Matrix itemMatrix = nestingItem.NestingItemMatrix;

                                    // Each part solid is applied in turn against the current
                                    // contents of _bars, so the second solid cuts what the first
                                    // one left behind.
                                    foreach (Solid temp in _barRemains[NestingPartId])
                                    {
                                        // Two separate clones are made because placedSolid may be
                                        // nudged along X during retries, while referenceSolid
                                        // stays at the item position for the macro branch. The
                                        // originals in _barRemains are never transformed.
                                        Solid placedSolid = (Solid)((Entity)temp).Clone();
                                        // The macro branch subtracts this clone instead of
                                        // placedSolid.
                                        Solid referenceSolid = (Solid)((Entity)temp).Clone();

                                        // The same matrix is applied to both clones, so they start
                                        // at identical positions.
                                        if (itemMatrix != null)
                                        {
                                            ((Entity)placedSolid).TransformBy(new Transformation(itemMatrix.ToArray()));
                                            ((Entity)referenceSolid).TransformBy(new Transformation(itemMatrix.ToArray()));
                                        }

                                        // Cancellation is checked once per part solid, before any
                                        // boolean work, so a cancelled run can leave _bars partly
                                        // cut.
                                        if (IsCanceled()) return;

                                        // Without macros, the part is subtracted from the actual
                                        // bar pieces and offcuts go to _cutScraps. With macros, a
                                        // slightly shrunk copy of each bar piece is used and
                                        // offcuts go to _macroScraps.
                                        if (!nestingItem.IncludeMacros)
                                        {
                                            // BarId is only tested for being non-negative. The
                                            // pieces are looked up by barIndex, not by BarId.
                                            if (nestingItem.BarId > -1)
                                            {
                                                // Null bar pieces are skipped. Entries are never
                                                // removed from the list, only set to null, so the
                                                // index j of each piece stays stable across calls.
                                                if (_bars.ContainsKey(barIndex) && _bars[barIndex] != null) for (int j = 0; j < _bars[barIndex].Count; ++j) if (_bars[barIndex][j] != null)
                                                        {
                                                            // A null result from the intersection, as opposed to
                                                            // an empty array, is treated as a failure of the
                                                            // whole preview: _cutScraps is set to null and the method
                                                            // returns at once.
                                                            Solid[] intersection = Solid.Intersection(_bars[barIndex][j], placedSolid, 0d);
                                                            // The tolerance argument of 0 is passed to the
                                                            // library intersection unchanged.
                                                            if (intersection == null) { _cutScraps = null; return; }

                                                            // A bar piece that does not overlap the placed part
                                                            // is left exactly as it was, and no scrap is
                                                            // produced for it.
                                                            if (intersection.Length > 0)
                                                            {
                                                                // Subtracts the placed part from the bar piece and
                                                                // returns the separate solids that are left.
                                                                Solid[] remainders = EyeshotHelper.GetSolidsByRemove(_bars[barIndex][j], placedSolid, false);
                                                                // If the subtraction yields nothing, placedSolid is
                                                                // moved 0.01 along X and the subtraction is retried,
                                                                // at most twice, for a total shift of 0.02. The
                                                                // shift is never undone, so later bar pieces and the
                                                                // marking step below see the moved solid.
                                                                if (remainders == null || remainders.Length == 0)
                                                                {
                                                                    ((Entity)placedSolid).TransformBy(new Translation(0.01, 0.0, 0.0));
                                                                    // First retry, with placedSolid shifted by 0.01
                                                                    // along X.
                                                                    remainders = EyeshotHelper.GetSolidsByRemove(_bars[barIndex][j], placedSolid, false);
                                                                    // Second retry, with the solid shifted by 0.02 in
                                                                    // total.
                                                                    if (remainders == null || remainders.Length == 0)
                                                                    {
                                                                        ((Entity)placedSolid).TransformBy(new Translation(0.01, 0.0, 0.0));
                                                                        remainders = EyeshotHelper.GetSolidsByRemove(_bars[barIndex][j], placedSolid, false);
                                                                    }
                                                                }
                                                                // An empty result even after the retries falls
                                                                // through to the else branch, which clears the bar
                                                                // piece.
                                                                if (remainders != null && remainders.Length > 0)
                                                                {
                                                                    // Exactly one of these two values, or neither, is
                                                                    // filled from the remainders, depending on how many
                                                                    // there are.
                                                                    Solid offcut = null;
                                                                    Solid remainingBar = null;
                                                                    // A single remainder is either the waste on one side
                                                                    // of the part or the bar continuing past it.
                                                                    if (remainders.Length == 1)
                                                                    {
                                                                        remainders[0].ColorMethod = colorMethodType.byEntity;
                                                                        // The remainder counts as an offcut only if it
                                                                        // starts before the part and ends before the part's
                                                                        // end, with X values rounded to 6 digits. Example:
                                                                        // part at X 100..200 and remainder 0..100 gives 0 <
                                                                        // 100 and 100 < 199.9999, so it is an offcut and the
                                                                        // bar piece becomes null. Remainder 200..600 fails
                                                                        // 200 < 100 and is kept as the bar.
                                                                        if (Math.Round(((Point2D)((Entity)remainders[0]).BoxMin).X, 6) < Math.Round(((Point2D)((Entity)placedSolid).BoxMin).X, 6) && Math.Round(((Point2D)((Entity)remainders[0]).BoxMax).X, 6) < Math.Round(((Point2D)((Entity)placedSolid).BoxMax).X, 6) - 1.0E-04)
                                                                        {
                                                                            offcut = remainders[0];
                                                                        }
                                                                        else
                                                                        {
                                                                            // Everything else, including a remainder to the
                                                                            // right of the part, stays in _bars as the usable
                                                                            // bar.
                                                                            remainingBar = remainders[0];
                                                                        }
                                                                    }
                                                                    else if (remainders.Length == 2)
                                                                    {
                                                                        // Both pieces take their colour from the entity
                                                                        // itself rather than from a layer.
                                                                        remainders[0].ColorMethod = colorMethodType.byEntity;
                                                                        remainders[1].ColorMethod = colorMethodType.byEntity;

                                                                        // The piece that starts further left in X is the
                                                                        // offcut. Example: remainders 0..100 and 200..600
                                                                        // make the first the offcut and the second the bar.
                                                                        // Equal rounded minimums send remainders[1] to the
                                                                        // offcut.
                                                                        if (Math.Round(((Point2D)((Entity)remainders[0]).BoxMin).X, 6) < Math.Round(((Point2D)((Entity)remainders[1]).BoxMin).X, 6))
                                                                        {
                                                                            offcut = remainders[0];
                                                                            remainingBar = remainders[1];
                                                                        }
                                                                        else
                                                                        {
                                                                            remainingBar = remainders[0];
                                                                            offcut = remainders[1];
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // With three or more remainders, the piece with the
                                                                        // largest mesh volume is kept as the bar and all the
                                                                        // others go to _cutScraps. If volume computation throws,
                                                                        // largestIndex becomes -1. In that case every piece
                                                                        // goes to _cutScraps and the bar piece becomes null.
                                                                        int largestIndex = -1;
                                                                        // Starts below any real volume, so the first mesh
                                                                        // with a measurable volume becomes the first
                                                                        // candidate.
                                                                        double largestVolume = -1.0;
                                                                        try
                                                                        {
                                                                            for (int i = 0; i < remainders.Length; i++)
                                                                            {
                                                                                // Each piece is meshed and its volume computed from
                                                                                // the triangles. A piece that fails to mesh is not a
                                                                                // candidate, and ties keep the earlier index because
                                                                                // the test is strictly greater.
                                                                                if (remainders[i].ConvertToMesh(0.0, 0.0, (Mesh.natureType)5, computeNormals: true) is Mesh mesh && new VolumeProperties(mesh.Vertices, mesh.Triangles) is VolumeProperties volumeProperties && volumeProperties != null && volumeProperties.Volume > largestVolume)
                                                                                {
                                                                                    largestIndex = i;
                                                                                    largestVolume = volumeProperties.Volume;
                                                                                }
                                                                            }
                                                                        }
                                                                        catch
                                                                        {
                                                                            // Any exception during meshing discards the whole
                                                                            // selection, even a candidate already found.
                                                                            largestIndex = -1;
                                                                        }
                                                                        finally
                                                                        {
                                                                            // Runs after the try or the catch, so the pieces are
                                                                            // always distributed, whether or not the volumes
                                                                            // could be measured.
                                                                            for (int i = 0; i < remainders.Length; i++)
                                                                            {
                                                                                Solid piece = remainders[i];
                                                                                if (largestIndex > -1 && i == largestIndex)
                                                                                {
                                                                                    // The largest piece replaces the bar piece; offcut
                                                                                    // stays null in this case.
                                                                                    remainingBar = piece;
                                                                                }
                                                                                else
                                                                                {
                                                                                    // This adds directly to _cutScraps without the null check
                                                                                    // used for the offcut below.
                                                                                    _cutScraps.Add(piece);
                                                                                }
                                                                            }
                                                                        }
                                                                    }

                                                                    // The offcut is added only when _cutScraps exists.
                                                                    // With one remainder classed as an offcut,
                                                                    // remainingBar is still null, so the bar piece is
                                                                    // cleared below.
                                                                    if (_cutScraps != null) if (offcut != null) _cutScraps.Add(offcut);

                                                                    // A null remainingBar clears the slot. Later
                                                                    // iterations and later calls then skip this piece.
                                                                    _bars[barIndex][j] = remainingBar;
                                                                }
                                                                else
                                                                {
                                                                    // Reached when the part overlapped the bar piece but
                                                                    // no subtraction succeeded. The piece is dropped
                                                                    // from the preview, and no scrap is recorded.
                                                                    _bars[barIndex][j] = null;
                                                                }
                                                            }
                                                        }
                                            }

                                            // Second cancellation point, after all bar pieces have
                                            // been cut for this part solid.
                                            if (IsCanceled()) return;

                                            // Extruded features are marked only for parts flagged
                                            // true in _showParts.
                                            if (_showParts.ContainsKey(NestingPartId) && _showParts[NestingPartId])
                                            {
                                                // The pattern match both casts the entry and rejects
                                                // a null value.
                                                if (_isoMarkingCollections != null && _isoMarkingCollections.ContainsKey(NestingPartId) && _isoMarkingCollections[NestingPartId] is SolidCollectionData solidCollectionData && solidCollectionData != null)
                                                {
                                                    foreach (SolidData solidData in solidCollectionData.Solids)
                                                    {
                                                        // Entries lacking either the primitive or its
                                                        // element data are ignored.
                                                        if (solidData.Solid != null && solidData.ElementData != null)
                                                        {
                                                            PrimitiveSolid primitiveSolid = solidData.Solid;
                                                            // Only extruded primitives are intersected; any
                                                            // other primitive type produces no marking.
                                                            if (primitiveSolid is ExtrudedSolid)
                                                            {
                                                                // The primitive is turned into Eyeshot solids using
                                                                // the viewport tolerance. An empty or null list
                                                                // skips this primitive.
                                                                List<Solid> stockSolids = ((ExtrudedSolid)primitiveSolid).GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                                                                if (stockSolids != null && stockSolids.Count > 0)
                                                                {
                                                                    foreach (Solid stockSolid in stockSolids)
                                                                    {
                                                                        // The stock solids are moved by the same item matrix
                                                                        // as the part, so they lie at the placed position.
                                                                        if (itemMatrix != null) ((Entity)stockSolid).TransformBy(new Transformation(itemMatrix.ToArray()));

                                                                        // A feature is marked only if it touches the placed
                                                                        // part, which may already carry the X shift from the
                                                                        // retries above.
                                                                        Solid solidByIntersection = EyeshotHelper.GetSolidByIntersection(placedSolid, stockSolid, false);

                                                                        if (solidByIntersection == null)
                                                                        {
                                                                            // The centre of the bounding box is used as the
                                                                            // pivot, so scaling by 1.001 grows the solid evenly
                                                                            // in place. Example: box X 0..50 has centre 25 and
                                                                            // becomes about -0.025..50.025.
                                                                            Point3D stockCenter = new Point3D(((Point2D)((Entity)stockSolid).BoxMin).X + ((Entity)stockSolid).BoxSize.X / 2.0, ((Point2D)((Entity)stockSolid).BoxMin).Y + ((Entity)stockSolid).BoxSize.Y / 2.0, ((Entity)stockSolid).BoxMin.Z + ((Entity)stockSolid).BoxSize.Z / 2.0);
                                                                            ((Entity)stockSolid).TransformBy(new Translation(new Vector3D(-stockCenter.X, -stockCenter.Y, -stockCenter.Z)));
                                                                            ((Entity)stockSolid).TransformBy(new Scaling(1.001));
                                                                            ((Entity)stockSolid).TransformBy(new Translation(new Vector3D(stockCenter.X, stockCenter.Y, stockCenter.Z)));
                                                                            // Retried once with the enlarged solid; the
                                                                            // enlargement is kept for the overlap tests below.
                                                                            solidByIntersection = EyeshotHelper.GetSolidByIntersection(placedSolid, stockSolid, false);
                                                                        }

                                                                        // Features that still do not touch the placed part
                                                                        // are skipped.
                                                                        if (solidByIntersection != null)
                                                                        {
                                                                            // The overlaps are taken against _mainBars, not _bars, so
                                                                            // they reflect the bar pieces held in _mainBars rather
                                                                            // than the pieces just cut.
                                                                            if (_mainBars.ContainsKey(barIndex) && _mainBars[barIndex] != null)
                                                                            {
                                                                                // Each piece of _mainBars for this bar is tested
                                                                                // separately, and every overlap found is collected.
                                                                                for (int barSolidIndex = 0; barSolidIndex < _mainBars[barIndex].Count; barSolidIndex++)
                                                                                {
                                                                                    // A direct overlap with this main bar piece is
                                                                                    // recorded before any shift is tried.
                                                                                    Solid[] overlaps = Solid.Intersection(_mainBars[barIndex][barSolidIndex], stockSolid, 0d);
                                                                                    if (overlaps != null && overlaps.Length != 0)
                                                                                    {
                                                                                        foreach (Solid overlap in overlaps)
                                                                                        {
                                                                                            overlap.ColorMethod = colorMethodType.byEntity;
                                                                                            _macroScraps.Add(overlap);
                                                                                        }
                                                                                        // When an overlap was found, the shift fallback
                                                                                        // below is skipped for this main bar piece.
                                                                                        continue;
                                                                                    }
                                                                                    ((Entity)stockSolid).TransformBy(new Translation(-0.01, 0.0, 0.0));
                                                                                    // The second attempt uses the shifted solid; if this
                                                                                    // also finds nothing, the piece contributes no
                                                                                    // marking.
                                                                                    Solid[] shiftedOverlaps = Solid.Intersection(_mainBars[barIndex][barSolidIndex], stockSolid, 0d);
                                                                                    if (shiftedOverlaps != null && shiftedOverlaps.Length != 0)
                                                                                    {
                                                                                        foreach (Solid overlap in shiftedOverlaps)
                                                                                        {
                                                                                            overlap.ColorMethod = colorMethodType.byEntity;
                                                                                            _macroScraps.Add(overlap);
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

                                                // Checked once per part solid after marking, whether
                                                // or not any features were processed.
                                                if (IsCanceled())
                                                {
                                                    return;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // As in the other branch, only the sign of BarId is
                                            // tested, and the pieces come from _bars[barIndex].
                                            if (nestingItem.BarId > -1)
                                            {
                                                if (_bars.ContainsKey(barIndex) && _bars[barIndex] != null)
                                                {
                                                    // The macro branch walks the same bar pieces, but it
                                                    // subtracts from a shrunk copy instead of testing
                                                    // for an overlap first.
                                                    for (int k = 0; k < _bars[barIndex].Count; ++k)
                                                    {
                                                        // Null slots from earlier cuts are skipped here as
                                                        // well.
                                                        if (_bars[barIndex][k] == null) continue;

                                                        // The copy is scaled so that the stored piece keeps
                                                        // its geometry until it is replaced below.
                                                        Solid barCopy = (Solid)((Entity)_bars[barIndex][k]).Clone();
                                                        // The centre of the copy's bounding box serves as
                                                        // the pivot for the shrink.
                                                        barCenter = new Point3D(((Point2D)((Entity)barCopy).BoxMin).X + ((Entity)barCopy).BoxSize.X / 2.0, ((Point2D)((Entity)barCopy).BoxMin).Y + ((Entity)barCopy).BoxSize.Y / 2.0, ((Entity)barCopy).BoxMin.Z + ((Entity)barCopy).BoxSize.Z / 2.0);
                                                        ((Entity)barCopy).TransformBy(new Translation(new Vector3D(-barCenter.X, -barCenter.Y, -barCenter.Z)));
                                                        ((Entity)barCopy).TransformBy(new Scaling(0.995));
                                                        ((Entity)barCopy).TransformBy(new Translation(new Vector3D(barCenter.X, barCenter.Y, barCenter.Z)));
                                                        // referenceSolid is subtracted from the shrunk copy,
                                                        // so the result replaces the stored piece with a
                                                        // slightly smaller one even where the part does not
                                                        // touch it.
                                                        barRemainders = EyeshotHelper.GetSolidsByRemove(barCopy, referenceSolid, false);
                                                        // One retry only, with referenceSolid moved 0.01
                                                        // along X. The move is not undone, so later bar
                                                        // pieces k see the shifted solid.
                                                        if (barRemainders == null || barRemainders.Length == 0)
                                                        {
                                                            ((Entity)referenceSolid).TransformBy(new Translation(0.01, 0.0, 0.0));
                                                            barRemainders = EyeshotHelper.GetSolidsByRemove(barCopy, referenceSolid, false);
                                                        }
                                                        if (barRemainders != null && barRemainders.Length > 0)
                                                        {
                                                            Solid offcut = null;
                                                            Solid remainingBar = null;
                                                            // Unlike the branch without macros, a single
                                                            // remainder is always kept as the bar here, and no
                                                            // offcut is produced.
                                                            if (barRemainders.Length == 1)
                                                            {
                                                                barRemainders[0].ColorMethod = colorMethodType.byEntity;
                                                                remainingBar = barRemainders[0];
                                                            }
                                                            else if (barRemainders.Length == 2)
                                                            {
                                                                barRemainders[0].ColorMethod = colorMethodType.byEntity;
                                                                barRemainders[1].ColorMethod = colorMethodType.byEntity;
                                                                // The piece with the smaller rounded minimum X is
                                                                // the offcut. Example: 15..100 and 200..5985 make
                                                                // the first an offcut in _macroScraps.
                                                                if (Math.Round(((Point2D)((Entity)barRemainders[0]).BoxMin).X, 6) < Math.Round(((Point2D)((Entity)barRemainders[1]).BoxMin).X, 6))
                                                                {
                                                                    offcut = barRemainders[0];
                                                                    remainingBar = barRemainders[1];
                                                                }
                                                                else
                                                                {
                                                                    remainingBar = barRemainders[0];
                                                                    offcut = barRemainders[1];
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Starts at -1 so that, if no piece qualifies, no
                                                                // remaining bar is chosen.
                                                                int largestIndex = -1;
                                                                // Below any real volume, so the first qualifying
                                                                // piece always becomes the first candidate.
                                                                double largestVolume = -1.0;
                                                                try
                                                                {
                                                                    for (int l = 0; l < barRemainders.Length; ++l)
                                                                    {
                                                                        Solid piece = barRemainders[l];

                                                                        // Besides having the largest volume, a piece must be
                                                                        // more than 10 units in both X and Y of its box.
                                                                        // Narrower pieces are never chosen, even if they are
                                                                        // the only pieces left.
                                                                        if (piece.ConvertToMesh(0.0, 0.0, (Mesh.natureType)5, computeNormals: true) is Mesh mesh && new VolumeProperties(mesh.Vertices, mesh.Triangles) is VolumeProperties volumeProperties && volumeProperties != null && volumeProperties.Volume > largestVolume && piece.BoxSize.X > 10.0 && piece.BoxSize.Y > 10.0)
                                                                        {
                                                                            largestIndex = l;
                                                                            largestVolume = volumeProperties.Volume;
                                                                        }
                                                                    }
                                                                }
                                                                catch
                                                                {
                                                                    // A failure while meshing or measuring cancels the
                                                                    // selection, and the bar piece becomes null below.
                                                                    largestIndex = -1;
                                                                }
                                                                finally
                                                                {
                                                                    // Only the chosen piece is kept. The other pieces of
                                                                    // a three-way or larger split are not added to any
                                                                    // list.
                                                                    for (int l = 0; l < barRemainders.Length; ++l)
                                                                    {
                                                                        Solid piece = barRemainders[l];
                                                                        if (largestIndex > -1 && l == largestIndex)
                                                                        {
                                                                            remainingBar = piece;
                                                                            ((Entity)remainingBar).ColorMethod = colorMethodType.byEntity;
                                                                        }
                                                                    }
                                                                    // No offcut is produced when there are three or more
                                                                    // pieces, so nothing from this case reaches
                                                                    // _macroScraps.
                                                                    offcut = null;
                                                                }
                                                            }
                                                            // Only the two-piece case reaches this point with an
                                                            // offcut set.
                                                            if (offcut != null)
                                                            {
                                                                // Macro offcuts are collected in _macroScraps, the same list
                                                                // as the marked overlaps, not in _cutScraps.
                                                                _macroScraps.Add(offcut);
                                                            }
                                                            // The shrunk remainder replaces the stored piece, so
                                                            // each macro cut of the same piece shrinks it by
                                                            // another 0.5 percent. A null value clears the slot.
                                                            _bars[barIndex][k] = remainingBar;
                                                        }
                                                        else
                                                        {
                                                            // If both subtraction attempts fail, the bar piece
                                                            // is cleared and no scrap is recorded.
                                                            _bars[barIndex][k] = null;
                                                        }
                                                    }
                                                }
                                            }
                                            // Last cancellation point for each part solid in the
                                            // macro branch. No feature marking runs on this path.
                                            if (IsCanceled()) return;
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
