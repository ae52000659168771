/*
 * Turns the hole, marking, scribing and milling solids of a part's graphics into solids and passes
 * them to a checker object, one Add call per solid. Each collector looks up the tooling that owns
 * a solid by its element Id and skips any solid whose tooling is of the wrong kind. It also skips
 * virtual elements and certain tooling types. Every solid handed to the checker carries a cd
 * object in its EntityData, which pairs it with its source SolidData and tooling. Most failures
 * while building solids are rethrown as a PartCheckingException of type ToolingSolidModeling that
 * names the failing element.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.Xml;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using NormeLin.Base.EventClass;
using NormeLin.Plm.Part;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using Jalvavel.Processes.Plm.Import.Objects;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;

namespace Jalvavel.Processes.Plm
{
    public partial class CheckPartProcess : ApplicationProcess<CheckPartArgs, UpdateData[]>
    {
        private partial class cc
        {
            /// <summary>
            /// Rebuilds a drilling solid for each real hole and adds it to the checker under the
            /// hole's reference plane. It works in two passes: the first groups main hole solids
            /// with their option solids, and the second builds one extruded solid per group.
            /// </summary>
            private static void CollectHoleSolids(CheckPartProcess.cc checker, PartGraphics graphics, PartToolings toolings)
            {
                // All three arguments are required, and each null one is rejected before any solid
                // is touched.
                if (checker == null)
                {
                    throw new ArgumentNullException(abc.lch(49019));
                }
                if (graphics == null)
                {
                    throw new ArgumentNullException(abc.lch(48912));
                }
                if (toolings == null)
                {
                    throw new ArgumentNullException(abc.lch(48935));
                }
                // A part without hole solids adds nothing, and this is not an error.
                if (graphics.RealHoleSolids != null)
                {
                    // The key is the hole's element Id. The value holds the hole's main solid, or
                    // null until it is seen, and the solids of its options.
                    Dictionary<int, Tuple<SolidData, List<SolidData>>> dictionary = new Dictionary<int, Tuple<SolidData, List<SolidData>>>();
                    foreach (SolidData solidData in graphics.RealHoleSolids.Solids)
                    {
                        // Only the grouping work is wrapped here, so an exception in the second
                        // pass below leaves the method as it was thrown.
                        try
                        {
                            List<SolidData> solidDatas;
                            // A non-negative ParentId marks an option solid, which is filed under
                            // its parent's Id whether or not the parent has been seen yet.
                            if (solidData.ElementData.ParentId >= 0)
                            {
                                Tuple<SolidData, List<SolidData>> tuple = null;
                                if (!dictionary.ContainsKey(solidData.ElementData.ParentId))
                                {
                                    tuple = new Tuple<SolidData, List<SolidData>>(null, new List<SolidData>());
                                    dictionary.Add(solidData.ElementData.ParentId, tuple);
                                }
                                else
                                {
                                    tuple = dictionary[solidData.ElementData.ParentId];
                                }
                                tuple.Item2.Add(solidData);
                            }
                            else if (!dictionary.ContainsKey(solidData.ElementData.Id))
                            {
                                // This is the first time this Id is seen as a main solid, so it
                                // starts with an empty option list.
                                solidDatas = new List<SolidData>();
                                Tuple<SolidData, List<SolidData>> tuple1 = null;
                                tuple1 = new Tuple<SolidData, List<SolidData>>(solidData, solidDatas);
                                dictionary.Add(solidData.ElementData.Id, tuple1);
                            }
                            else
                            {
                                // Options for this Id arrived first and are kept while the
                                // placeholder's null main solid is replaced. A second main solid
                                // with the same Id would replace the first one here in the same
                                // way.
                                solidDatas = dictionary[solidData.ElementData.Id].Item2;
                                dictionary[solidData.ElementData.Id] = new Tuple<SolidData, List<SolidData>>(solidData, solidDatas);
                            }
                        }
                        catch
                        {
                            // Any failure while grouping is reported against the solid being
                            // processed.
                            throw new CheckPartProcess.PartCheckingException(new CheckPartProcess.PartCheckingError()
                            {
                                ErrorType = CheckPartProcess.bz.ToolingSolidModeling,
                                ElementData = solidData.ElementData
                            });
                        }
                    }
                    // The second pass runs after all grouping is done, so each hole sees its full
                    // option list whatever order the solids came in.
                    using (Dictionary<int, Tuple<SolidData, List<SolidData>>>.Enumerator enumerator = dictionary.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            KeyValuePair<int, Tuple<SolidData, List<SolidData>>> current = enumerator.Current;
                            // Item1 is still null if only options arrived for this key, so the
                            // entry has no main solid and adds nothing.
                            SolidData solidDataItem1 = current.Value.Item1;
                            if (solidDataItem1 == null)
                            {
                                continue;
                            }
                            // Groups whose Id does not resolve to a PartHole, and marking holes,
                            // produce no drilling solid.
                            PartHole itemByIdx = toolings.GetItemById(solidDataItem1.ElementData.Id) as PartHole;
                            if (itemByIdx != null && itemByIdx.Process != PartHoleProcess.MARKING)
                            {
                                // Virtual holes are grouped but never turned into solids.
                                if (!solidDataItem1.ElementData.IsVirtual)
                                {
                                    ToolingSolidType toolingSolidType = ToolingSolidType.StandardCut;
                                    // A countersink, or any hole with non-zero Depth, is added as
                                    // StandardRecut. A plain hole with Depth 0 stays StandardCut.
                                    if (itemByIdx.Process == PartHoleProcess.Countersink || itemByIdx.Depth != 0)
                                    {
                                        toolingSolidType = ToolingSolidType.StandardRecut;
                                    }
                                    devDept.Eyeshot.Entities.CompositeCurve compositeCurve = null;
                                    devDept.Geometry.Vector3D vector3D = null;
                                    SolidData solidDataItem = null;
                                    // A countersink keeps the outline and extrusion of its
                                    // existing solid unchanged, without the shortening applied to
                                    // other holes below.
                                    if (itemByIdx.Process == PartHoleProcess.Countersink)
                                    {
                                        solidDataItem = solidDataItem1;
                                        compositeCurve = solidDataItem1.Solid.GetPath(0.5);
                                        vector3D = solidDataItem1.Solid.GetExtrusion();
                                    }
                                    else
                                    {
                                        solidDataItem = solidDataItem1;
                                        // For a rectangular hole with options, the loop writes the
                                        // largest option diameter into the hole's own Diameter
                                        // before its contour is rebuilt. For example, a Diameter
                                        // of 10 with options of 12 and 8 becomes 12. This changes
                                        // the PartHole object itself.
                                        if (itemByIdx.Geometry == PartHoleGeometry.Rectangle && current.Value.Item2.Count > 0)
                                        {
                                            foreach (SolidData solidDataItem3 in current.Value.Item2)
                                            {
                                                PartHoleOption itemById = itemByIdx.Options.GetItemById(solidDataItem3.ElementData.Id);
                                                // An option no larger than the current Diameter
                                                // leaves it as it is, so after the loop Diameter is
                                                // the maximum of the original and all option
                                                // diameters.
                                                if (itemById.Diameter <= itemByIdx.Diameter)
                                                {
                                                    continue;
                                                }
                                                itemByIdx.Diameter = itemById.Diameter;
                                            }
                                        }
                                        // The outline is rebuilt from the hole definition. Only
                                        // when that yields no curves does the method fall back to
                                        // the existing solid's path.
                                        Path3D contour = itemByIdx.GetContour(false);
                                        if (contour != null && contour.Curves != null && contour.Curves.Count > 0)
                                        {
                                            // The contour is first polygonized at the global
                                            // graphics tolerance. If that gives fewer than 8
                                            // segments, a fresh contour is polygonized at the
                                            // finer 0.1 instead, because the first contour has
                                            // already been changed in place.
                                            contour.Polygonize(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                            List<ICurve3D> curves = contour.Curves;
                                            if ((curves == null ? false : curves.Count > 0) && curves.Count < 8)
                                            {
                                                contour = itemByIdx.GetContour(false);
                                                contour.Polygonize(0.1);
                                            }
                                            // Coordinates are rounded to 0.01 after polygonizing,
                                            // so the composite curve and the extruded face outline
                                            // below share the same vertices.
                                            contour.Round(0.01);
                                            compositeCurve = contour.ToCompositeCurve();
                                            // The existing solid's face outline is overwritten
                                            // too, so the SolidData later reached through
                                            // EntityData matches the solid built here.
                                            if (solidDataItem.Solid is ExtrudedSolid)
                                            {
                                                ((ExtrudedSolid)solidDataItem.Solid).Face.Outline = contour;
                                            }
                                        }
                                        else
                                        {
                                            compositeCurve = solidDataItem1.Solid.GetPath(0.5);
                                        }
                                        vector3D = solidDataItem1.Solid.GetExtrusion();
                                        // A slope above 0.01 replaces both the outline and the
                                        // extrusion direction with those from a perfect-precision
                                        // solid of the hole and from its extrusion at the first
                                        // reference point.
                                        if (Math.Abs(itemByIdx.SlopedAngle) > 0.01)
                                        {
                                            // Only the first returned solid is used, and only when
                                            // it is planar. Otherwise the contour outline from
                                            // above is kept.
                                            List<SolidData> soliddata = itemByIdx.GetSolids(PrecisionType.Perfect, false);
                                            if (soliddata != null && soliddata.Count > 0)
                                            {
                                                SolidData item = soliddata[0];
                                                if (item.Solid != null && item.Solid is PlanarSolid)
                                                {
                                                    PlanarSolid solid = item.Solid as PlanarSolid;
                                                    compositeCurve = solid.Curves.ToCompositeCurve();
                                                    if (solidDataItem.Solid is ExtrudedSolid)
                                                    {
                                                        ((ExtrudedSolid)solidDataItem.Solid).Face.Outline = solid.Curves;
                                                    }
                                                }
                                            }
                                            // The sloped extrusion is taken at the hole's first
                                            // reference point, and the same vector is stored on
                                            // the existing extruded solid.
                                            vector3D = itemByIdx.GetExtrusion(itemByIdx.RefPoints.PointList[0, 0], false, null).ToVector3D();
                                            if (solidDataItem.Solid is ExtrudedSolid)
                                            {
                                                ((ExtrudedSolid)solidDataItem.Solid).Extrusion = itemByIdx.GetExtrusion(itemByIdx.RefPoints.PointList[0, 0], false, null);
                                            }
                                        }
                                        // The extrusion keeps its direction but is shortened by
                                        // 0.04. For example, a length of 10 becomes 9.96.
                                        double length = vector3D.Length;
                                        length -= 0.04;
                                        vector3D.Normalize();
                                        vector3D = vector3D * length;
                                    }
                                    // Both branches end here with an outline and an extrusion
                                    // vector, and the solid is built from them using 0.5 as its
                                    // last argument.
                                    devDept.Eyeshot.Entities.Solid solid1 = ValvoNia.Cad.Graphics.EyeshotHelper.GetExtrudedSolid(compositeCurve, vector3D, 0.5);
                                    // The cd tag lets whoever later holds this Eyeshot solid reach
                                    // the source SolidData and the PartHole.
                                    solid1.EntityData = new CheckPartProcess.cc.cd(solidDataItem, itemByIdx);
                                    // The hole's reference plane and the Cut or Recut type chosen
                                    // above go with the solid.
                                    checker.AddDrillingSolid(itemByIdx.RefPoints.Plane, toolingSolidType, solid1);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Adds one bounding-box solid to the checker for each real marking, under the
            /// marking's plane. The Eyeshot design is needed only to compute those boxes.
            /// </summary>
            private static void CollectMarkingSolids(CheckPartProcess.cc checker, PartGraphics graphics, PartToolings toolings, devDept.Eyeshot.Control.Design design)
            {
                if (checker == null)
                {
                    throw new ArgumentNullException(abc.lch(45671));
                }
                if (graphics == null)
                {
                    throw new ArgumentNullException(abc.lch(45626));
                }
                if (toolings == null)
                {
                    throw new ArgumentNullException(abc.lch(45623));
                }
                // With no marking solids nothing is added.
                if (graphics.RealMarkingSolids != null)
                {
                    using (List<SolidData>.Enumerator enumerator = graphics.RealMarkingSolids.Solids.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            SolidData current = enumerator.Current;
                            try
                            {
                                // Solids whose Id does not resolve to a PartMarking are passed
                                // over silently.
                                PartMarking itemByIdx = toolings.GetItemById(current.ElementData.Id) as PartMarking;
                                if (itemByIdx != null)
                                {
                                    // Point and Warning markings never produce a checking solid.
                                    switch (itemByIdx.Type)
                                    {
                                        case PartMarkingType.Point:
                                        case PartMarkingType.Warning:
                                            {
                                                continue;
                                            }
                                        default:
                                            {
                                                // The flag is simply the element's IsVirtual value,
                                                // and virtual markings are skipped.
                                                bool flag = false;
                                                if (!current.ElementData.IsVirtual)
                                                {
                                                    flag = false;
                                                }
                                                else
                                                {
                                                    flag = true;
                                                }
                                                if (!flag)
                                                {
                                                    // The marking is checked as its bounding box, not
                                                    // its exact shape. A null box adds nothing.
                                                    devDept.Eyeshot.Entities.Solid boundingBox = current.Solid.GetBoundingBox(0.5, design);
                                                    if (boundingBox != null)
                                                    {
                                                        boundingBox.EntityData = new CheckPartProcess.cc.cd(current, itemByIdx);
                                                        checker.AddMarkingSolid(itemByIdx.Plane, boundingBox);
                                                    }
                                                }
                                                // Both switch branches continue, so control never
                                                // falls past the switch.
                                                continue;
                                            }
                                    }
                                }
                            }
                            catch
                            {
                                throw new CheckPartProcess.PartCheckingException(new CheckPartProcess.PartCheckingError()
                                {
                                    ErrorType = CheckPartProcess.bz.ToolingSolidModeling,
                                    ElementData = current.ElementData
                                });
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Adds every 3D solid of each real scribing to the checker under the scribing's plane.
            /// Failures are wrapped as ToolingSolidModeling errors for that element.
            /// </summary>
            private static void CollectScribingSolids(CheckPartProcess.cc checker, PartGraphics graphics, PartToolings toolings)
            {
                if (checker == null)
                {
                    throw new ArgumentNullException(abc.lch(45399));
                }
                if (graphics == null)
                {
                    throw new ArgumentNullException(abc.lch(45433));
                }
                if (toolings == null)
                {
                    throw new ArgumentNullException(abc.lch(45374));
                }
                if (graphics.RealScribingSolids != null)
                {
                    using (List<SolidData>.Enumerator enumerator = graphics.RealScribingSolids.Solids.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            SolidData current = enumerator.Current;
                            try
                            {
                                PartScribing itemByIdx = toolings.GetItemById(current.ElementData.Id) as PartScribing;
                                // A solid is skipped if its tooling is not a PartScribing, if its
                                // element is virtual, or if the scribing is a Warning.
                                if (itemByIdx != null && (!current.ElementData.IsVirtual && itemByIdx.Type != PartScribingType.Warning))
                                {
                                    // One scribing can give several Eyeshot solids, and each one
                                    // is tagged and added separately.
                                    using (List<devDept.Eyeshot.Entities.Solid>.Enumerator enumerator1 = current.Solid.GetSolids3D(0.5, null).GetEnumerator())
                                    {
                                        while (enumerator1.MoveNext())
                                        {
                                            devDept.Eyeshot.Entities.Solid solid = enumerator1.Current;
                                            solid.EntityData = new CheckPartProcess.cc.cd(current, itemByIdx);
                                            checker.AddScribingSolid(itemByIdx.Plane, solid);
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                throw new CheckPartProcess.PartCheckingException(new CheckPartProcess.PartCheckingError()
                                {
                                    ErrorType = CheckPartProcess.bz.ToolingSolidModeling,
                                    ElementData = current.ElementData
                                });
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Adds every 3D solid of each real milling to the checker under the milling's plane,
            /// together with a Cut or Recut type worked out from the milling's Type and Depth.
            /// </summary>
            private static void CollectMillingSolids(CheckPartProcess.cc checker, PartGraphics graphics, PartToolings toolings)
            {
                if (checker == null)
                {
                    throw new ArgumentNullException(abc.lch(45179));
                }
                if (graphics == null)
                {
                    throw new ArgumentNullException(abc.lch(45071));
                }
                if (toolings == null)
                {
                    throw new ArgumentNullException(abc.lch(45084));
                }
                if (graphics.RealMillingSolids != null)
                {
                    using (List<SolidData>.Enumerator enumerator = graphics.RealMillingSolids.Solids.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            SolidData current = enumerator.Current;
                            try
                            {
                                PartMilling itemByIdx = toolings.GetItemById(current.ElementData.Id) as PartMilling;
                                if (itemByIdx != null)
                                {
                                    // The flag is the element's IsVirtual value. Virtual millings
                                    // fall through to the continue below and add nothing.
                                    bool flag = false;
                                    if (!current.ElementData.IsVirtual)
                                    {
                                        flag = false;
                                    }
                                    else
                                    {
                                        flag = true;
                                    }
                                    if (!flag)
                                    {
                                        // Only a milling of Type Milling with Depth above 0
                                        // becomes StandardCut. For example, Depth 5 gives Cut,
                                        // while Depth 0, or any other Type, stays StandardRecut.
                                        ToolingSolidType toolingSolidType = ToolingSolidType.StandardRecut;
                                        bool type = itemByIdx.Type != PartMillingType.Milling;
                                        if (!type)
                                        {
                                            type = itemByIdx.Depth <= 0;
                                        }
                                        if (!type)
                                        {
                                            toolingSolidType = ToolingSolidType.StandardCut;
                                        }
                                        // Every solid split from the milling gets the same tooling
                                        // type and a cd tag for the same source.
                                        using (List<devDept.Eyeshot.Entities.Solid>.Enumerator enumerator1 = current.Solid.GetSolids3D(0.5, null).GetEnumerator())
                                        {
                                            while (enumerator1.MoveNext())
                                            {
                                                devDept.Eyeshot.Entities.Solid solid = enumerator1.Current;
                                                solid.EntityData = new CheckPartProcess.cc.cd(current, itemByIdx);
                                                checker.AddMillingSolid(itemByIdx.Plane, toolingSolidType, solid);
                                            }
                                        }
                                        continue;
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                            }
                            catch
                            {
                                throw new CheckPartProcess.PartCheckingException(new CheckPartProcess.PartCheckingError()
                                {
                                    ErrorType = CheckPartProcess.bz.ToolingSolidModeling,
                                    ElementData = current.ElementData
                                });
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Pairs a source SolidData with the tooling it belongs to. Each collector stores one
            /// of these in the EntityData of every Eyeshot solid it passes to the checker, so the
            /// solid can be traced back to its source.
            /// </summary>
            internal class cd
            {
                /// <summary>
                /// Both fields are set only by the constructor and are exposed read-only, so a tag
                /// never changes after it is attached.
                /// </summary>
                private SolidData solidData;

                private PartTooling partTooling;

                public SolidData SolidData
                {
                    get
                    {
                        return this.solidData;
                    }
                }

                public PartTooling PartTooling
                {
                    get
                    {
                        return this.partTooling;
                    }
                }

                /// <summary>
                /// Neither argument is checked. In every call shown here, the tooling is the
                /// non-null result of the lookup by element Id.
                /// </summary>
                public cd(SolidData solidData, PartTooling partTooling)
                {
                    this.solidData = solidData;
                    this.partTooling = partTooling;
                }
            }
        }
    }
}
