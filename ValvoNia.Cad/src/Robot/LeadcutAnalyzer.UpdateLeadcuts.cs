/*
 * Prepares a part's leadcuts for the robot: each leadcut gets a cutting process that follows the
 * post-processor technology, may get an automatic lead-in, and can be put back on the part. The
 * part of the first leadcut in the list is used for every item. The lead-in step picks the
 * configured lead-in whose thickness is nearest to the thickness of the cut plane. For pre-hole
 * lead-in types it also adds a drilling hole near the lead-in's free end. A separate pass walks
 * the list in its given order and gives each leadcut a Group and Sequence number based on where it
 * lies along the part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eyeshot = devDept.Eyeshot;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Geometry;
using Geo = ValvoNia.Cad.Geometry.Geometry3D;
using Geo2 = ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;

namespace ValvoNia.Cad.Robot
{
    #region LeadcutAnalyzer class

    public partial class LeadcutAnalyzer
    {
        /// <summary>
        /// The processed list comes back only when the part has both a profile item and a profile;
        /// otherwise the input list is returned unchanged. With clear set to true, every Leadcut
        /// tooling is first removed from the part and each item is then added back. With clear set
        /// to false, the part's toolings are left alone and only the leadcut objects are updated.
        /// </summary>
        private List<Cam3D.Toolings.PartLeadcut> UpdateLeadcuts(List<Cam3D.Toolings.PartLeadcut> bradavan, bool clear = true)
        {
            // An empty list throws the same ArgumentNullException as a null list.
            if (bradavan == null || bradavan.Count == 0)
                throw new ArgumentNullException(nameof(bradavan));

            List<Cam3D.Toolings.PartLeadcut> out_bradavan = new List<Cam3D.Toolings.PartLeadcut>();
            Cam3D.ProjectStructure.Part part = bradavan[0].GetPart();
            PartProfileItem section = part.GetPartProfileItem();
            var m = section?.Length;
            var profile = section?.GetProfile();

            // Clearing needs the same two checks as the loop, so when either check fails the part
            // keeps all its toolings.
            if (clear && profile != null && section != null)
                part.GetToolings().ClearToolings(Cam3D.ToolingType.Leadcut);

            if (profile != null && section != null)
            {
                foreach (var l in bradavan)
                {
                    Technology tool = this.options.PostProcessor.Technology;
                    // Any Technology value not listed here leaves the leadcut's existing Process
                    // as it is.
                    switch (tool)
                    {
                        case Technology.Automatic:
                            l.Process = Cam3D.PartLeadcutProcess.Undefined;
                            break;
                        case Technology.Plasma:
                            l.Process = Cam3D.PartLeadcutProcess.Plasma;
                            break;
                        case Technology.Oxycutting:
                            l.Process = Cam3D.PartLeadcutProcess.Oxycutting;
                            break;
                    }

                    // The lead-in settings are applied before the leadcut is added back to the
                    // part. This call may also add pre-hole drilling toolings to the part.
                    UpdateLeadIn(l, part);
                    if (clear)
                        part.AddTooling(l);
                    out_bradavan.Add(l);
                }
            }
            else
                return bradavan;
            return out_bradavan;
        }

        private void UpdateLeadIn(PartLeadcut leadcut, Cam3D.ProjectStructure.Part part)
        {
            // This runs only for a closed inner path that has curves, with automatic lead-ins
            // enabled and the leadcut not yet flagged. The flag is set before the imported-origin
            // and lead-in table checks. So a leadcut that fails those checks is still marked, and
            // later calls skip it.
            if(this.options.AutomaticLeadIn && leadcut.IsInner && leadcut.Path != null && leadcut.Path.Curves?.Count > 0 && !leadcut.Path.IsOpened &&
               this.part.GetProfile() != null && !leadcut.AutomaticLeadIn)
            {
                leadcut.AutomaticLeadIn = true;
                if (leadcut.Origin == Cam3D.ToolingOrigin.Imported && this.options.LeadIns?.LeadIns?.Count > 0)
                {
                    // For any plane not listed, thickness stays at double.MinValue, and the
                    // positive check below skips the lead-in.
                    double thickness = double.MinValue;
                    switch (leadcut.Plane)
                    {
                        case Cam3D.PartPlane.FrontWeb:
                        case Cam3D.PartPlane.BackWeb:
                            thickness = this.part.GetProfile().GetWebThickness();
                            break;
                        case Cam3D.PartPlane.TopFlange:
                            thickness = this.part.GetProfile().GetTopFlangeThickness();
                            break;
                        case Cam3D.PartPlane.BottomFlange:
                            thickness = this.part.GetProfile().GetBottomFlangeThickness();
                            break;
                    }
                    if (thickness > 0d)
                    {
                        LeadcutLeadInOptions options = null;
                        // Finds the nearest thickness, comparing differences rounded to two
                        // decimals. Index 0 is compared with itself, so options is set on the
                        // first pass. Because the test is <=, a tie goes to the later entry. For
                        // example, with thickness 8 and entries 6, 10 and 12, the differences are
                        // 2, 2 and 4, so 10 is picked.
                        double d = Math.Abs(this.options.LeadIns.LeadIns[0].Thickness - thickness);
                        for (int i = 0; i < this.options.LeadIns.LeadIns.Count; i++)
                        {
                            double dd = Math.Abs(this.options.LeadIns.LeadIns[i].Thickness - thickness);
                            if (Math.Round(dd, 2) <= Math.Round(d, 2))
                            {
                                d = dd;
                                options = this.options.LeadIns.LeadIns[i];
                            }
                        }

                        if (options != null)
                        {
                            // This call comes before GetLeadInGeometry, so the lead-in geometry
                            // below is built from the path as it stands afterwards. The boolean
                            // and the minimum length are passed only in LowestLength mode;
                            // otherwise they are false and 0.
                            leadcut.Path.UpdateOrigin(null, 0.0001, this.options.LeadinLocationMode == LeadinLocationMode.LowestLength, this.options.LeadinLocationMode == LeadinLocationMode.LowestLength ? this.options.LeadinPositionMinimumLength : 0d);

                            leadcut.LeadInType = options.LeadInType;
                            leadcut.LeadInDimension = options.LeadInDimension;

                            leadcut.LeadOutType = options.LeadOutType;
                            leadcut.LeadOutDimension = options.LeadOutDimension;

                            // A hole is made only for the two pre-hole lead-in types, and only
                            // when the chosen options give a positive diameter.
                            if (leadcut.LeadInType == LeadInType.StraightWithPreHole || leadcut.LeadInType == LeadInType.ArcWithPreHole)
                            {
                                if (options.PreHoleDiameter > 0d)
                                {
                                    List<Geo.Point3D> leadinpoints = new List<Geo.Point3D>();
                                    Tuple<GeometryType, Geo.Path3D> geometry = leadcut.GetLeadInGeometry();
                                    if (geometry != null && geometry.Item1 == GeometryType.LeadIn && geometry.Item2?.Curves?.Count > 0)
                                    {
                                        // If the lead-in ends where the cut path starts, its free
                                        // end is its start point and the shift runs against the
                                        // first curve's direction (sign -1). Otherwise the free
                                        // end is its end point and the shift runs with that
                                        // direction (sign +1).
                                        double sign = -1d;
                                        if (geometry.Item2.EndPoint.Equals(leadcut.Path.StartPoint, 0.01))
                                            leadinpoints.Add(geometry.Item2.StartPoint);
                                        else
                                        {
                                            leadinpoints.Add(geometry.Item2.EndPoint);
                                            sign = 1d;
                                        }
                                        if (leadinpoints[leadinpoints.Count - 1] != null)
                                        {
                                            if (leadcut.LeadInType == LeadInType.StraightWithPreHole)
                                            {
                                                Geo.Segment3D segment = geometry.Item2.Curves[0] as Geo.Segment3D;
                                                // The free-end point is moved by half the pre-hole
                                                // diameter along the first segment's direction. For
                                                // a diameter of 10, that is 5 units.
                                                leadinpoints[leadinpoints.Count - 1].TransformBy(new Geo.Translation3D(segment.Direction * sign * options.PreHoleDiameter / 2).Matrix);
                                            }
                                            else if (leadcut.LeadInType == LeadInType.ArcWithPreHole)
                                            {
                                                Geo.Arc3D arc = geometry.Item2.Curves[0] as Geo.Arc3D;
                                                // Same one-radius shift for an arc lead-in, using
                                                // the tangent at the free end. This assumes the
                                                // first curve is an arc.
                                                leadinpoints[leadinpoints.Count - 1].TransformBy(new Geo.Translation3D(arc.TangentAt(sign < 0d ? 0d : 1d) * sign * options.PreHoleDiameter / 2).Matrix);
                                            }
                                        }
                                    }

                                    // At most one point is collected, so each qualifying leadcut
                                    // adds at most one hole.
                                    if (leadinpoints != null && leadinpoints.Count > 0)
                                    {
                                        foreach (var leadinpoint in leadinpoints)
                                        {
                                            // Each hole is a circular LeadIn drilling with the
                                            // pre-hole diameter, placed on the leadcut's plane at
                                            // the shifted point. It is added to the part passed in
                                            // as a separate tooling.
                                            var hole = new Cam3D.Toolings.PartHole();
                                            hole.Geometry = Cam3D.PartHoleGeometry.Circle;
                                            hole.Process = Cam3D.PartHoleProcess.Drilling;
                                            hole.Type = Cam3D.PartHoleType.LeadIn;
                                            hole.Diameter = options.PreHoleDiameter;
                                            hole.RefPoints = new PartHoleRefPoints(hole, leadcut.Plane, Cam3D.PartHoleReference.Undefined, leadinpoint, 0d);
                                            hole.RefPoints.Plane = leadcut.Plane;
                                            part.AddTooling(hole);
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
        /// Nothing is assigned unless GroupLeadcuts is enabled, but an empty or null list still
        /// throws. The list order sets the sequence order.
        /// </summary>
        private void UpdateLeadcutGroups(List<Cam3D.Toolings.PartLeadcut> bradavan)
        {
            if (bradavan == null || bradavan.Count == 0)
                throw new ArgumentNullException(nameof(bradavan));

            int group = default(int);
            double length = default(double);
            Cam3D.PartLeadcutPosition position = default(Cam3D.PartLeadcutPosition);
            double val = default(double);
            if (this.options.GroupLeadcuts)
            {
                int sequence = 0;
                group = 0;
                // Starting at double.MinValue means the first leadcut always passes the distance
                // test. It opens group 1 unless its position is Unknown.
                length = double.MinValue;
                Cam3D.BaseData.Profile profile = bradavan[0].GetPart().GetProfile();

                position = Cam3D.PartLeadcutPosition.Unknown;

                double lengthItem = bradavan[0].GetPart().GetPartProfileItem().Length;

                foreach (var leadcut in bradavan)
                {
                    Geo2.Path2D path2d = leadcut.GetGeometryPlane2D();
                    path2d.Polygonize(Param.UnpolygonizeArcChordal);
                    // The 2D path's orientation is switched when needed so it matches the 3D
                    // path's orientation in its plane.
                    if (leadcut.Path.IsTrigo(Cam3D.Cam3DHelper.GetPlane(leadcut.Plane)) != path2d.IsTrigo())
                        path2d.SwitchOrientation();

                    // val is the leftmost X of the leadcut in its plane, rounded to 0.0001. Left
                    // and Right leadcuts are pinned to 0 and to the part length.
                    val = ValvoNia.Base.Tools.Math.Round(path2d.BoundingBox.Xmin, 0.0001, false);

                    if (leadcut.Position == Cam3D.PartLeadcutPosition.Left)
                        val = 0;
                    else if (leadcut.Position == Cam3D.PartLeadcutPosition.Right)
                        val = ValvoNia.Base.Tools.Math.Round(lengthItem, 0.0001, false);

                    if (this.oPtions.Configuration != default(Optimization))
                    {
                        // A new group starts when val passes the previous value by more than
                        // 0.0001 and the position changes, or whenever the leadcut is
                        // Intermediate. For example, Left at 0, Left at 0, Intermediate at 500 and
                        // Right at 1200 give groups 1, 1, 2, 3 with sequences 1, 2, 1, 1.
                        if ((val > length + 0.0001 && leadcut.Position != position) ||
                            leadcut.Position == Cam3D.PartLeadcutPosition.Intermediate)
                        {
                            group++;
                            sequence = 0; // sequence ordering restart from 1
                        }
                    }

                    // When Configuration equals default(Optimization), every Group is 0 and
                    // Sequence counts up across the whole list without restarting.
                    if (this.oPtions.Configuration != default(Optimization))
                        leadcut.Group = group;
                    else
                        leadcut.Group = 0;

                    leadcut.Sequence = ++sequence;

                    // Only the immediately previous leadcut is compared, not the first one in the
                    // current group.
                    length = val;
                    position = leadcut.Position;
                }
            }
        }
    }

    #endregion
}
