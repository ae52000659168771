/*
 * Lays out the parts nested on each bar and draws part contours for the bar nesting preview.
 * PlaceNestedParts walks barNestings bar by bar and item by item, takes each item's part from a
 * cloned Cam3D, and for every guid of the item resets, optionally rotates and offsets that part
 * along the bar before handing it to the entity-building methods. The fields op and oo are
 * advanced as bars and items are visited, and the flange lookups through barNestings[op] match the
 * enumerated bar only when op indexes the first bar on entry. DrawPartContours turns a part's DXF
 * contours on visible profile faces into curves and adds an end scrap line beside each of them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using devDept.Eyeshot.Entities;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class BarNestingEyeshotCam2DWorkUnit2D : PreviewWorkUnit2D
    {
        /// <summary>
        /// Positioniert die Bauteile der Balkenstäbe entsprechend der Schachtelung und bereitet deren Darstellung vor.
        /// </summary>
        private void PlaceNestedParts()
        {
            NestingPart nestingPart = default;
            Transformation3D rotation = default;
            // Nothing is placed unless the optimizer holds at least one part and at least one
            // cutting; Parts being null is caught by the short-circuit before Count is read.
            if (currentCam3D.Optimizing.Parts != null && currentCam3D.Optimizing.Parts.Count > 0)
            {
                if (currentCam3D.Optimizing.Cuttings.Count > 0)
                {
                    using (List<BarNesting>.Enumerator barEnumerator = barNestings.GetEnumerator())
                    {
                        while (barEnumerator.MoveNext())
                        {
                            BarNesting bar = barEnumerator.Current;
                            // itemIndex restarts at zero for each bar because it indexes the
                            // BarNestingItems of one bar only.
                            int itemIndex = 0;
                            using (List<BarNestingItem>.Enumerator itemEnumerator = bar.BarNestingItems.GetEnumerator())
                            {
                                while (itemEnumerator.MoveNext())
                                {
                                    NestingItem item = itemEnumerator.Current;
                                    nestingPart = item.GetNestingPart();
                                    // os is assigned before the null checks, so it takes the
                                    // item's Order even for items that produce no entities.
                                    os = item.Order;
                                    if (nestingPart != null)
                                    {
                                        if (nestingPart.GetPart() != null)
                                        {
                                            // The part is looked up by id in a clone of currentCam3D, so the
                                            // transformations applied below act on that copy.
                                            Part part = (((Cam3DList<ICam3DItem>)currentCam3D).Clone() as Cam3D).ProjectStructure.Parts.GetItemById(nestingPart.GetPart().Id);
                                            // The items come from BarNestingItems, so this cast
                                            // restores their type and gives access to
                                            // LinearPositions.
                                            BarNestingItem barItem = (BarNestingItem)item;
                                            // An origin is set only when the cloned part has none;
                                            // the origin read next is re-added at every guid
                                            // position, after each ClearAllTransformations has
                                            // been called.
                                            if (part.GetOrigin() == null)
                                            {
                                                SetCamOrigin(part);
                                            }
                                            Cam3DItemOrigin origin = part.GetOrigin();
                                            // ApplySymmetry runs once per item, before the loop
                                            // over the item's guids.
                                            ApplySymmetry(barItem, part);
                                            // positionIndex pairs each guid with the
                                            // LinearPositions entry at the same index, so
                                            // LinearPositions needs at least as many entries as
                                            // item.Guids.
                                            int positionIndex = 0;
                                            foreach (NestingItemGuid guid in (SortableBindingList<NestingItemGuid>)item.Guids)
                                            {
                                                // Each guid is placed from an untransformed part;
                                                // otherwise the offsets of earlier positions of the
                                                // same item would add up.
                                                part.ClearAllTransformations();
                                                // Reset here so that a Flange2 item passes a null
                                                // rotation to AddEntitiesPartHiddenLines.
                                                rotation = null;
                                                // The flange lookup goes through barNestings[op] with
                                                // itemIndex, so op must still point at the current
                                                // bar; op is advanced only after all items of the
                                                // bar are processed.
                                                if (barNestings[op].BarNestingItems[itemIndex].Flange == NestingItemFlangePosition.Flange1)
                                                {
                                                    oq = 0;
                                                    // Flange1 items are turned by the ZX90 rotation,
                                                    // whose transformation is kept in rotation for AddEntitiesPartHiddenLines,
                                                    // and the part transformations are then cleared so
                                                    // only the height offset and the bar offset remain.
                                                    part.Rotate(RotationType.ZX90, out rotation, true);
                                                    part.ClearAllTransformations();
                                                    // The Y offset is the bar profile height minus half
                                                    // the part height, for example a 300 high profile
                                                    // and a 100 high part give 300 - 50 = 250.
                                                    part.AddTransformation(new Cam3DItemOffset(new Vector3D(0.0, profileItem.GetProfile().GetHeight() - part.GetProfile().GetHeight() / 2.0, 0.0)));
                                                }
                                                else
                                                {
                                                    oq = 1;
                                                }
                                                // ot receives the same value as the X offset added
                                                // below: the negated global X of the guid minus its
                                                // linear position, for example global X 1200 and
                                                // linear position 50 give -1250.
                                                ot = -((Point2D)guid.GetItemGlobalPosition()).X - barItem.LinearPositions[positionIndex];
                                                // The origin is added after the clearing and any
                                                // Flange1 offset and before the X offset.
                                                part.AddOrigin(origin);
                                                part.AddTransformation(new Cam3DItemOffset(new Vector3D(-((Point2D)guid.GetItemGlobalPosition()).X - barItem.LinearPositions[positionIndex], 0.0, 0.0)));
                                                positionIndex++;
                                                // Entities are built only after every transformation
                                                // for this position is in place; the hidden-line
                                                // call receives the ZX90 rotation for Flange1 items
                                                // and null otherwise.
                                                AddEntitiesPartOutlines(part);
                                                AddEntitiesPartInlines(part);
                                                AddEntitiesPartHiddenLines(part, "(Futterstück für Flansch)", rotation);
                                                pd(part);
                                                pi(part);
                                                pj(part);
                                                pk(part);
                                                pl(part);
                                                pm(part);
                                                pn(part);
                                                // On a root bar oo rises once per placed guid; on
                                                // any other bar it rises only for Flange2 items, and
                                                // only when the bar holds more than two items. A
                                                // root bar whose single item has three guids adds 3.
                                                if (bar.IsRootBar || (bar.BarNestingItems.Count > 2 && barNestings[op].BarNestingItems[itemIndex].Flange == NestingItemFlangePosition.Flange2))
                                                {
                                                    oo++;
                                                }
                                            }
                                        }
                                    }
                                    // itemIndex advances for every item, including those skipped
                                    // for a missing nesting part, so it stays aligned with
                                    // BarNestingItems of barNestings[op].
                                    itemIndex++;
                                }
                            }
                            // A sub bar adds one more to oo after all of its items, on top of any
                            // per-guid increments.
                            if (bar.IsSubbar)
                            {
                                oo++;
                            }
                            // op is advanced once per bar and only after its items, which keeps
                            // barNestings[op] on the same bar as the enumerator.
                            op++;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Zeichnet die Konturen eines Bauteils sowie die Linie des Endschrotts.
        /// </summary>
        /// <param name="part">Das Bauteil, dessen Konturen gezeichnet werden.</param>
        private void DrawPartContours(Part part)
        {
            Path2D geometryPlane = default;
            CompositeCurve contourCurve = default;
            SetProgressBarText(Traduction.TradWord("Anschnitte"));
            // The dictionary is recreated on every call, so bounding boxes stored for an earlier
            // part are dropped.
            bboxByPlane = new Dictionary<PartPlane, BoundingBox2D>();
            PartToolings toolings = part.GetToolings();
            bool ms;
            // ms is true only when toolings exist and Contours is non-null with at least one
            // entry; a null list yields a null count and an empty list gives 0 > 0, both false.
            if (toolings == null)
            {
                ms = false;
            }
            else
            {
                List<PartContour> list = toolings.Contours;
                int? count;
                int minCount;
                int? contourCount;
                if (list != null)
                {
                    contourCount = list.Count;
                }
                else
                {
                    int? noCount;
                    noCount = null;
                    contourCount = noCount;
                }
                count = contourCount;
                minCount = 0;
                ms = (count.GetValueOrDefault() > minCount && count.HasValue);
            }
            if (ms)
            {
                using (List<PartContour>.Enumerator enumerator = part.GetToolings().Contours.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        PartContour current = enumerator.Current;
                        // A contour is processed only when RefreshProgressBar returns true, but
                        // UpdateProgressBar is still called afterwards, and a false result from it
                        // ends the method.
                        if (RefreshProgressBar())
                        {
                            // outlinesBarStock is created lazily here and is never reset by this
                            // method.
                            if (outlinesBarStock == null)
                            {
                                outlinesBarStock = new List<Entity>();
                            }
                            // A contour is drawn only when its plane is present and true in
                            // VisibleFaces, exists on the profile, has at least one curve and is
                            // of DXF type; failing any check skips it silently.
                            if (aom.FaceVisibility.VisibleFaces.ContainsKey(current.Plane))
                            {
                                if (aom.FaceVisibility.VisibleFaces[current.Plane])
                                {
                                    if (profile.HasFace(current.Plane))
                                    {
                                        if (current.Contour.Curves.Count != 0)
                                        {
                                            if (current.Type == PartContourType.DxfContour)
                                            {
                                                // The part's metadata is copied into the contour
                                                // before the curve is tagged with it, so the curve's
                                                // EntityData carries the part's values.
                                                current.Cam3DMetadata.CopyFrom(part.Cam3DMetadata);
                                                // The contour is projected with oi and oj, the same
                                                // arguments later used for the end scrap segment, so
                                                // both lie in the same 2D frame.
                                                geometryPlane = current.GetGeometryPlane2D(oi, oj);
                                                contourCurve = geometryPlane.ToPath3D().ToCompositeCurve();
                                                contourCurve.Regen(0.0);
                                                contourCurve.EntityData = current.Cam3DMetadata;
                                                // Only the first contour seen on a plane sets its
                                                // bounding box; later contours on that plane keep
                                                // the stored one, and cloning keeps the stored box
                                                // apart from the geometry's own box.
                                                if (!bboxByPlane.ContainsKey(current.Plane))
                                                {
                                                    bboxByPlane.Add(current.Plane, null);
                                                }
                                                if (bboxByPlane[current.Plane] == null)
                                                {
                                                    bboxByPlane[current.Plane] = geometryPlane.BoundingBox.Clone() as BoundingBox2D;
                                                }
                                                Profile profile = profileItem.GetProfile();
                                                // The curve is skipped for the flange of a TP
                                                // profile and for the web of a WkG profile; every
                                                // other plane and profile type is added.
                                                if (profile.Type != SectionType.TP || (profile.Type == SectionType.TP && current.Plane != PartPlane.Flange))
                                                {
                                                    if (profile.Type != SectionType.WkG || (profile.Type == SectionType.WkG && current.Plane != PartPlane.Web))
                                                    {
                                                        addContourEntity(contourCurve, -1, ToolingType.DxfContur, "", current.Plane, false, part);
                                                    }
                                                }
                                                // The end scrap is always taken from the first bar
                                                // in barNestings, not from the bar this part lies on.
                                                if (barNestings[0].EndScrap > 0.0)
                                                {
                                                    Segment3D segment3D = new Segment3D();
                                                    if (current.Plane == PartPlane.Web || current.Plane == PartPlane.WebNot)
                                                    {
                                                        segment3D.StartPoint = new Point3D(barNestings[0].EndScrap, 0.0 - profile.GetHeight() / 2.0, current.Path3D.StartPoint.Z);
                                                        segment3D.EndPoint = new Point3D(barNestings[0].EndScrap, profile.GetHeight() / 2.0, current.Path3D.StartPoint.Z);
                                                    }
                                                    else
                                                    {
                                                        segment3D.StartPoint = new Point3D(barNestings[0].EndScrap, current.Path3D.StartPoint.Y, 0.0 - profile.GetWidth() / 2.0);
                                                        segment3D.EndPoint = new Point3D(barNestings[0].EndScrap, current.Path3D.StartPoint.Y, profile.GetWidth() / 2.0);
                                                    }
                                                    Path2D geometryPlane2D = current.GetGeometryPlane2D(oi, oj, segment3D.ToPath());
                                                    // The projected segment is copied point by point
                                                    // into devDept types because the Eyeshot Line takes
                                                    // devDept Segment2D.
                                                    Line line = new Line(new devDept.Geometry.Segment2D(new devDept.Geometry.Point2D(geometryPlane2D.StartPoint.X, geometryPlane2D.StartPoint.Y), new devDept.Geometry.Point2D(geometryPlane2D.EndPoint.X, geometryPlane2D.EndPoint.Y)));
                                                    line.ColorMethod = colorMethodType.byLayer;
                                                    line.Color = Color.Yellow;
                                                    line.EntityData = part.Cam3DMetadata;
                                                    // Like the contour, the end scrap line is left out
                                                    // on a TP flange, but a WkG web keeps it, and no
                                                    // part is passed with it.
                                                    if (profile.Type != SectionType.TP || current.Plane != PartPlane.Flange)
                                                    {
                                                        addContourEntity(line, -1, ToolingType.DxfContur, "Endschrott", current.Plane, false, null);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (!UpdateProgressBar())
                        {
                            return;
                        }
                    }
                }
            }
        }
    }
}
