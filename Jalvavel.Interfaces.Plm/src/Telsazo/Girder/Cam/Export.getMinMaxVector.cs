/*
 * Computes axis-aligned bounding data for the export: merging min/max corner pairs, deriving
 * center, middle and quarter reference points from a two-point section, measuring the combined box
 * of selected entities, collecting the X positions of drilling cuts per part, and finding the
 * greatest profile thickness. The point helpers take a section whose index 0 is the min corner and
 * index 1 the max corner, either passed in directly or obtained from GetSectionBounds.
 * boxDimensions, drillingPoints and getThickness read shared instance state. _partIdBradavan is
 * the default id selection, and _progressiveItemIdDic and _inputErrorDic filter the ids.
 * _GetEntity supplies entity boxes, and _partsIdDic with _cam3D supplies part profiles.
 */
using System;
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using static ValvoNia.Cad.LocalSettings;
using Jalvavel.Processes.Base.Link;
using Math = ValvoNia.Base.Tools.Math;

namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    public partial class Export : IProjectExport
    {
        /// <summary>
        /// return a point3d having all parts's min x, y and z and all parts's max x, y and z
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        private Point3D[] getMinMaxVector(List<Point3D[]> items)
        {
            // When items is null or empty the method returns this sentinel, with the min corner at
            // Double.MinValue and the max corner at Double.MaxValue, so the result is the widest
            // possible box rather than an empty one.
            var section = new Point3D[2];
            section[0] = new Point3D(Double.MinValue, Double.MinValue, Double.MinValue);
            section[1] = new Point3D(Double.MaxValue, Double.MaxValue, Double.MaxValue);
            if (items != null && items.Count > 0)
            {
                // The corners are reversed so that the first item's values always win the
                // comparisons. Each item must hold at least two points, index 0 its min and index
                // 1 its max corner, and only item[0] feeds the min while only item[1] feeds the
                // max.
                section[0] = new Point3D(Double.MaxValue, Double.MaxValue, Double.MaxValue);
                section[1] = new Point3D(Double.MinValue, Double.MinValue, Double.MinValue);

                // Example: [(0,0,0),(2,3,1)] and [(-1,1,0),(1,5,2)] merge to [(-1,0,0),(2,5,2)].
                // The writes go to the two Point3D objects created above, not to the items.
                foreach (var item in items)
                {
                    if (item[0].X < section[0].X)
                        section[0].X = item[0].X;
                    if (item[0].Y < section[0].Y)
                        section[0].Y = item[0].Y;
                    if (item[0].Z < section[0].Z)
                        section[0].Z = item[0].Z;
                    if (item[1].X > section[1].X)
                        section[1].X = item[1].X;
                    if (item[1].Y > section[1].Y)
                        section[1].Y = item[1].Y;
                    if (item[1].Z > section[1].Z)
                        section[1].Z = item[1].Z;
                }
            }
            return section;
        }

        private Point3D getCenter(Point3D[] section)
        {
            // A null or one-point section yields Point3D.Origin instead of throwing.
            if (section != null && section.Length >= 2)
            {
                Point3D start = section[0];
                Point3D end = section[1];

                // Takes the midpoint on each axis, rounded to 2 decimals, so (0,0,0)-(3,5,1) gives
                // (1.5,2.5,0.5). The widest-box sentinel from getMinMaxVector sums to 0 on every
                // axis, so it also gives the origin.
                return new Point3D(Math.Round((end.X + start.X) / 2.0d, 2, false), Math.Round((end.Y + start.Y) / 2.0d, 2, false), Math.Round((end.Z + start.Z) / 2.0d, 2, false));
            }
            return Point3D.Origin;
        }

        private Point3D getCenter(Plane part, List<Int32> sortedEntitiesIds = null)
        {
            // The bounds come from GetSectionBounds for the part, optionally limited to the given
            // ids, and are then reduced as in the overload above.
            return getCenter(GetSectionBounds(part, sortedEntitiesIds));
        }

        private Point3D getMiddle(Point3D[] section)
        {
            if (section != null && section.Length >= 2)
            {
                Point3D start = section[0];
                Point3D end = section[1];

                // Unlike getCenter, only X is the midpoint; Y comes from the min corner and Z from
                // the max corner, all to 4 decimals, so (0,0,0)-(4,2,6) gives (2,0,6).
                return new Point3D(Math.Round((end.X + start.X) / 2.0d, 4, false), Math.Round(start.Y, 4, false), Math.Round(end.Z, 4, false));
            }
            return Point3D.Origin;
        }

        private Point3D getMiddle(Plane part, List<Int32> sortedEntitiesIds = null)
        {
            return getMiddle(GetSectionBounds(part, sortedEntitiesIds));
        }

        private Point3D getQuarter(Point3D[] section)
        {
            if (section != null && section.Length >= 2)
            {
                Point3D start = section[0];
                Point3D end = section[1];

                // X is the same midpoint as in getCenter, but Y and Z both come from the max
                // corner and rounding is to 2 decimals, so (0,0,0)-(4,2,6) gives (2,2,6).
                return new Point3D(Math.Round((end.X + start.X) / 2.0d, 2, false), Math.Round(end.Y, 2, false), Math.Round(end.Z, 2, false));
            }
            return Point3D.Origin;
        }

        private Point3D getQuarter(Plane part, List<Int32> sortedEntitiesIds = null)
        {
            return getQuarter(GetSectionBounds(part, sortedEntitiesIds));
        }

        /// <summary>
        /// Returns the union box of the chosen entities and, through the out values, its extents
        /// along X, Y and Z. With no ids, or with no _progressiveItemIdDic entries, the widest-box
        /// sentinel comes back and all three extents are 0.
        /// </summary>
        private Point3D[] boxDimensions(List<Int32> sortedEntitiesIds, out Double sectionWidth, out Double sectionHeight, out Double sectionLength)
        {
            var section = new Point3D[2];
            section[0] = new Point3D(Double.MinValue, Double.MinValue, Double.MinValue);
            section[1] = new Point3D(Double.MaxValue, Double.MaxValue, Double.MaxValue);
            sectionWidth = 0d;
            sectionHeight = 0d;
            sectionLength = 0d;

            // if not specified set all selected elements as to print
            if (sortedEntitiesIds == null && _partIdBradavan != null)
            {
                // Copied into a new list so that _partIdBradavan itself is never changed through
                // sortedEntitiesIds.
                sortedEntitiesIds = new List<Int32>();
                foreach (Int32 selectedEntitie in _partIdBradavan)
                {
                    sortedEntitiesIds.Add(selectedEntitie);
                }
            }
            if (sortedEntitiesIds != null && sortedEntitiesIds.Count > 0 && _progressiveItemIdDic != null && _progressiveItemIdDic.Count > 0)
            {
                // The corners are reversed for the same reason as in getMinMaxVector. Ids not in
                // _progressiveItemIdDic or without an entity are skipped, and if every id is
                // skipped the box stays reversed.
                section[0] = new Point3D(Double.MaxValue, Double.MaxValue, Double.MaxValue);
                section[1] = new Point3D(Double.MinValue, Double.MinValue, Double.MinValue);

                foreach (var id in sortedEntitiesIds)
                {
                    if (_progressiveItemIdDic.ContainsKey(id))
                    {
                        var curSection = new Point3D[2];
                        if (_GetEntity(id) != null)
                        {
                            // The box corners are taken as the entity reports them; only the
                            // copies held in section are changed by the comparisons below.
                            curSection[0] = _GetEntity(id).BoxMin;
                            curSection[1] = _GetEntity(id).BoxMax;
                            if (curSection[0].X < section[0].X)
                                section[0].X = curSection[0].X;
                            if (curSection[0].Y < section[0].Y)
                                section[0].Y = curSection[0].Y;
                            if (curSection[0].Z < section[0].Z)
                                section[0].Z = curSection[0].Z;
                            if (curSection[1].X > section[1].X)
                                section[1].X = curSection[1].X;
                            if (curSection[1].Y > section[1].Y)
                                section[1].Y = curSection[1].Y;
                            if (curSection[1].Z > section[1].Z)
                                section[1].Z = curSection[1].Z;
                        }
                    }
                }

                // Each extent is set only when it is positive, so a reversed box or a flat axis
                // leaves it at 0. Example: min (0,0,5) and max (120.456,30,5) give width 120.46,
                // height 30 and length 0.
                if (section[1].X > section[0].X)
                    sectionWidth = Math.Round((section[1] - section[0]).X, 2, false);
                if (section[1].Y > section[0].Y)
                    sectionHeight = Math.Round((section[1] - section[0]).Y, 2, false);
                if (section[1].Z > section[0].Z)
                    sectionLength = Math.Round((section[1] - section[0]).Z, 2, false);
            }
            return section;
        }

        /// <summary>
        /// Maps each drilling cut X position, in ascending key order, to the ids of the parts
        /// present at that position. Nothing is collected unless _partIdBradavan has entries, even
        /// when ids are passed in.
        /// </summary>
        private SortedDictionary<Double, List<Int32>> drillingPoints(List<Int32> sortedEntitiesIds = null)
        {
            var drillingPoints = new SortedDictionary<double, List<Int32>>();
            // if not specified set all selected elements as to print
            if (_partIdBradavan != null && _partIdBradavan.Count > 0)
            {
                if (sortedEntitiesIds == null)
                {
                    sortedEntitiesIds = new List<Int32>();
                    foreach (Int32 selectedEntitie in _partIdBradavan)
                    {
                        sortedEntitiesIds.Add(selectedEntitie);
                    }
                }

                foreach (var id in sortedEntitiesIds)
                {
                    if (_inputErrorDic != null && _inputErrorDic.ContainsKey(id))
                    {
                        // Only parts with no recorded error get cuts. Ids missing from _inputErrorDic or _progressiveItemIdDic,
                        // or with a null _progressiveItemIdDic entry, are skipped without notice.
                        if (_inputErrorDic[id] == PartErrorType.None)
                        {
                            if (_progressiveItemIdDic.ContainsKey(id))
                            {
                                if (_progressiveItemIdDic[id] != null)
                                {
                                    // A part spanning X 0 to 100 gets a left cut at 1 and a right
                                    // cut at 99, each 1 unit inside an edge that has been rounded
                                    // to 2 decimals. Parts whose cuts fall on the same position
                                    // share one list.
                                    var drillingPointLeft = Math.Round(((Point2D)this._GetEntity(id).BoxMin).X, 2, false) + 1;
                                    var drillingPointRight = Math.Round(((Point2D)this._GetEntity(id).BoxMax).X, 2, false) - 1;
                                    if (drillingPoints.ContainsKey(drillingPointLeft))
                                        drillingPoints[drillingPointLeft].Add(id);
                                    else
                                        drillingPoints.Add(drillingPointLeft, new List<Int32> { id });
                                    if (drillingPoints.ContainsKey(drillingPointRight))
                                        drillingPoints[drillingPointRight].Add(id);
                                    else
                                        drillingPoints.Add(drillingPointRight, new List<Int32> { id });
                                }
                            }
                        }
                    }
                }

                if (drillingPoints.Count > 0)
                {
                    // Get a list of all keys in drillingPoints hash table
                    Double[] cuts = new Double[drillingPoints.Count];
                    // This snapshot of the keys stays valid because the second pass only adds ids
                    // to existing lists and never adds keys.
                    drillingPoints.Keys.CopyTo(cuts, 0);

                    // Loop through the list of cuts
                    for (int i = 0; i < drillingPoints.Count; i++)
                    {
                        // Loop through the existing cuts in the dictionary
                        for (int x = 0; x < drillingPoints[cuts[i]].Count; x++)
                        {
                            Entity boundingPart = this._GetEntity(drillingPoints[cuts[i]][x]);

                            // An entity whose box has not been computed is regenerated before its
                            // BoxMin and BoxMax are read.
                            if (boundingPart.BoxMin == null)
                                boundingPart.Regen(GraphicOptions.Tolerance);

                            // If cuts[i] equals to the left x-value of the parts BoundingBox
                            if ((Math.Round(((Point2D)boundingPart.BoxMin).X, 2, false)) + 1 == cuts[i])
                            {
                                var rightDrillingPoint = (Math.Round(((Point2D)boundingPart.BoxMax).X, 2, false)) - 1;
                                // The dictionary must contain a drilling cut for the right edge of the part
                                if (drillingPoints.ContainsKey(rightDrillingPoint) && rightDrillingPoint > cuts[i])
                                {
                                    // Check if the other drillingPoints are in the bounderies of the current channel
                                    int counter;
                                    // Scanning stops at the part's right cut, which is always
                                    // later in sorted order when BoxMax.X - 1 > BoxMin.X + 1. For
                                    // a part 2 units wide or narrower the right cut does not sort
                                    // after the left one, so no scan is made.
                                    for (counter = i + 1; counter < drillingPoints.Count; counter++)
                                    {
                                        if (cuts[counter] == rightDrillingPoint)
                                            break;
                                        // Each key strictly between a part's two cuts receives
                                        // that part once. Example: part A at 0..100 (cuts 1 and
                                        // 99) and part B at 40..60 (cuts 41 and 59) give 1:{A},
                                        // 41:{B,A}, 59:{B,A} and 99:{A}.
                                        if (!drillingPoints[cuts[counter]].Contains(drillingPoints[cuts[i]][x]))
                                            drillingPoints[cuts[counter]].Add(drillingPoints[cuts[i]][x]);
                                    }
                                }
                            }  // end of "if left drilling cut"
                        }  // end of "for x"
                    }  // end of "for i"
                }  // end of "if (drillingPoints.Count>0)"
            }

            return drillingPoints;
        }

        /// <summary>
        /// Returns the largest profile thickness among the project parts linked to the given entity
        /// ids, or 0 when the list is null, nothing matches or every thickness is 0 or less.
        /// </summary>
        private Double getThickness(List<Int32> sortedEntitiesIds)
        {
            var maxThickness = 0.0d;
            if (sortedEntitiesIds == null)
                return maxThickness;

            if (this._design != null && this._design.Entities != null)
            {
                // Every design entity is scanned and its Int32 EntityData is searched for in the
                // list, so the cost grows with the number of entities times the number of ids.
                for (var x = 0; x < this._design.Entities.Count; x++)
                {
                    Entity entity = this._design.Entities[x];
                    var found = true;
                    if (entity.EntityData == null || !(entity.EntityData is Int32) || !sortedEntitiesIds.Contains((Int32)entity.EntityData))
                        found = false;

                    if (found)
                    {
                        // _partsIdDic maps the entity id to the id used in the project structure. Entities
                        // missing from _partsIdDic, or whose part or profile is missing, are skipped.
                        if (this._partsIdDic == null || !this._partsIdDic.ContainsKey((Int32)entity.EntityData))
                            continue;

                        var kotPartId = this._partsIdDic[(Int32)entity.EntityData];
                        var kotPart = this._cam3D.ProjectStructure.Parts.GetItemById(kotPartId);
                        if (kotPart == null)
                            continue;
                        var kotPartProfile = kotPart.GetProfile();
                        if (kotPartProfile == null)
                            continue;
                        var kotPartProfileThickness = kotPartProfile.GetThickness();
                        if (kotPartProfileThickness > maxThickness)
                            maxThickness = kotPartProfileThickness;
                    }
                }
            }
            return maxThickness;
        }
    }
}
