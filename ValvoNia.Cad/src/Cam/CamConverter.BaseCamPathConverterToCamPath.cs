/*
 * Turns the 3D path of a machining item on a web or flange face into an ordered list of CamPath
 * points. Each point is passed through ApplyPartProtile with the part's profile, face level and
 * offset, and takes its process, chamfer, lead-in/out and tooling settings from the item. A lone
 * circle gives three points. A path with lines runs forward after dropping near-zero lines. An
 * arcs-only path runs backward, or runs forward with reversed defaults when ReverseArcs is set.
 * Arc points hold a signed rounded radius, LoadChamfer is called with the point that precedes each
 * new one, and the last point, if any, is flagged through SetEnd.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Gestion de la convertion d'un path 3D en liste de cam path
    /// </summary>
    public static partial class CamConverter
    {
        public abstract partial class BaseCamPathConverter<T> : ICamPathConverter where T : PartTooling
        {
            /// <summary>
            /// Initialise les cam Path à partir d'un path 3D
            /// </summary>
            /// <param name="item"></param>
            /// <returns>La liste résultante</returns>
            public static List<CamPath> ToCamPath(ICamPathConverter item)
            {
                // Only a non-empty path on the front or back web or on the top or bottom flange is
                // converted, and the two internal flange faces count only when
                // Param.IntenalFaceManagement is set. Anything else, including a null item, path
                // or curve list, falls through to the final return null instead of throwing.
                if (item != null && item.Path != null && item.Path.Curves != null && item.Path.Curves.Count > 0 && (item.Plane == PartPlane.FrontWeb || item.Plane == PartPlane.BackWeb || item.Plane == PartPlane.TopFlange || item.Plane == PartPlane.BottomFlange || (item.Plane == PartPlane.InternalBottomFlange && Param.IntenalFaceManagement) || (item.Plane == PartPlane.InternalTopFlange && Param.IntenalFaceManagement)))
                {
                    // The part's profile and offset are fetched once and reused for every
                    // ApplyPartProtile call below, so all points of this item share the same
                    // profile and offset.
                    var part = item.GetPart();
                    var profile = part.GetProfile();
                    var offset = part.GetOffset();

                    // With no profile nothing is built, and execution reaches the return null at
                    // the end, which is the same result as a rejected item.
                    if (profile != null)
                    {
                        Niveau niv = Niveau.UNKNOW;

                        // Maps the face to the Niveau stored on every CamPath. The level also
                        // selects the radius sign rules further down, where only AME_ARRIERE and
                        // AILE_SUP have their own plane test. Each face allowed by the guard above
                        // has a case, and any other value throws InvalidOperationException.
                        switch (item.Plane)
                        {
                            case PartPlane.FrontWeb:
                                niv = Niveau.AME;
                                break;
                            case PartPlane.BackWeb:
                                niv = Niveau.AME_ARRIERE;
                                break;
                            case PartPlane.TopFlange:
                                niv = Niveau.AILE_SUP;
                                break;
                            case PartPlane.BottomFlange:
                                niv = Niveau.AILE_INF;
                                break;
                            case PartPlane.InternalTopFlange:
                                niv = Niveau.INTERNAL_AILE_SUP;
                                break;
                            case PartPlane.InternalBottomFlange:
                                niv = Niveau.INTERNAL_AILE_INF;
                                break;
                            default:
                                throw new InvalidOperationException();
                        }

                        // Points are appended in cutting order. LoadChamfer is called on whatever
                        // point is last at that moment, so moving an Add before or after a
                        // LoadChamfer call changes which point receives the chamfer.
                        List<CamPath> camPaths = new List<CamPath>();
                        // May be null. Every lookup below checks for that and then passes a null
                        // chamfer to LoadChamfer.
                        var chamfers = item.GetChamfers();

                        /// traitement pour un cerlce
                        if (item.Path.IsCircle(0.01) && item.Path.Curves.Count == 1 && item.Path.Curves[0].CurveType == CurveType.Circle)
                        {
                            // Reached only for a single curve of type Circle that IsCircle also
                            // accepts with a 0.01 tolerance. The circle is emitted as a start
                            // point, an opposite point and a return to the start.
                            var circle = item.Path.Curves[0] as Circle3D;
                            
                            // Both points go through ApplyPartProtile with the same profile, plane
                            // and offset as the other segments.
                            Point3D p1 = ApplyPartProtile(circle.StartPoint, profile, true, niv, offset);
                            Point3D p2 = ApplyPartProtile(circle.MidPoint, profile, true, niv, offset);
                            
                            // re appliquation de l'offset au p2
                            var vector = new Vector3D(p1 - p2);
                            // p2 is pushed away from p1 by the vector p1 - p2. With per-coordinate
                            // arithmetic, p1 = (10, 0, 0) and p2 = (4, 0, 0) give a vector of (6,
                            // 0, 0), so p2 becomes (-2, 0, 0), twice as far from p1 along the same
                            // line.
                            p2 -= vector;

                            // The whole circle counts as curve 0, so the same chamfer is passed to
                            // both LoadChamfer calls below.
                            var chamfer = chamfers != null ? GetChamferByCurveId(chamfers, 0) : null;

                            // The start point carries no Radius; only the two points that follow
                            // describe arcs.
                            var cStart = new CamPath()
                            {
                                niv = niv,
                                Process = item.Process,
                                Type = item.Type,
                                Status = item.Status,
                                Probe = item.Probe,
                                Chamfer = item.ChamferType,
                                V0 = item.ChamferV0,
                                V1 = item.ChamferV1,
                                V2 = item.ChamferV2,
                                V3 = item.ChamferV3,
                                ReverseArcs = item.ReverseArcs,
                                X = p1.X,
                                Y = p1.Y,
                                Z = p1.Z,
                                ProcessQuality = item.ProcessQuality,
                                Depth = item.DefaultDepth,
                                NewStructure = true,
                                Group = item.Group,
                                Sequence = item.Sequence,
                                LeadcutType = item.LeadcutType,
                                LeadInAuto = item.AutomaticLeadIn,
                                LeadInType = item.LeadInType,
                                LeadInDim = item.LeadInDimension,
                                LeadOutType = item.LeadOutType,
                                LeadOutDim = item.LeadOutDimension,
                                ToolDescription = item.ToolDescription,
                                ScribingProcess = item.ScribingProcess,
                            };

                            // Added first so that the LoadChamfer call below finds it as the last
                            // element.
                            camPaths.Add(cStart);

                            // Second point: the arc from p1 to the moved p2, using the circle's
                            // radius.
                            var cMiddle = new CamPath()
                            {
                                niv = niv,
                                Process = item.Process,
                                Type = item.Type,
                                Status = item.Status,
                                Probe = item.Probe,
                                Chamfer = item.ChamferType,
                                V0 = item.ChamferV0,
                                V1 = item.ChamferV1,
                                V2 = item.ChamferV2,
                                V3 = item.ChamferV3,
                                ReverseArcs = item.ReverseArcs,
                                X = p2.X,
                                Y = p2.Y,
                                Z = p2.Z,
                                Radius = circle.Radius,
                                ProcessQuality = item.ProcessQuality,
                                Depth = item.DefaultDepth,
                                NewStructure = true,
                                Group = item.Group,
                                Sequence = item.Sequence,
                                LeadcutType = item.LeadcutType,
                                LeadInAuto = item.AutomaticLeadIn,
                                LeadInType = item.LeadInType,
                                LeadInDim = item.LeadInDimension,
                                LeadOutType = item.LeadOutType,
                                LeadOutDim = item.LeadOutDimension,
                                ToolDescription = item.ToolDescription,
                                ScribingProcess = item.ScribingProcess,
                            };

                            // ReverseArcs flips the sign on both arc points, so a radius of 20
                            // becomes -20. The flag itself is also copied onto each of the three
                            // points.
                            if (item.ReverseArcs)
                            {
                                cMiddle.Radius *= -1;
                            }

                            // cStart is the only element at this point, so the chamfer is passed
                            // with the start point.
                            if (camPaths.Count > 0)
                            {
                                // on traite le l'usinage du tool
                                LoadChamfer(camPaths[camPaths.Count - 1], chamfer);
                            }

                            // This is added after LoadChamfer, which therefore acts on the
                            // start point and not on this mid point.
                            camPaths.Add(cMiddle);

                            // Closing point back at p1, so the circle is cut as two arcs, p1 to p2
                            // and p2 to p1, with the same radius and sign.
                            var cEnd = new CamPath()
                            {
                                niv = niv,
                                Process = item.Process,
                                Type = item.Type,
                                Status = item.Status,
                                Probe = item.Probe,
                                Chamfer = item.ChamferType,
                                V0 = item.ChamferV0,
                                V1 = item.ChamferV1,
                                V2 = item.ChamferV2,
                                V3 = item.ChamferV3,
                                ReverseArcs = item.ReverseArcs,
                                X = p1.X,
                                Y = p1.Y,
                                Z = p1.Z,
                                Radius = circle.Radius,
                                ProcessQuality = item.ProcessQuality,
                                Depth = item.DefaultDepth,
                                NewStructure = true,
                                Group = item.Group,
                                Sequence = item.Sequence,
                                LeadcutType = item.LeadcutType,
                                LeadInAuto = item.AutomaticLeadIn,
                                LeadInType = item.LeadInType,
                                LeadInDim = item.LeadInDimension,
                                LeadOutType = item.LeadOutType,
                                LeadOutDim = item.LeadOutDimension,
                                ToolDescription = item.ToolDescription,
                                ScribingProcess = item.ScribingProcess,
                            };

                            if (item.ReverseArcs)
                            {
                                cEnd.Radius *= -1;
                            }

                            // The last element is now cMiddle, so the chamfer of curve 0 is passed
                            // a second time, this time with the mid point.
                            if (camPaths.Count > 0)
                            {
                                // on traite le l'usinage du tool
                                LoadChamfer(camPaths[camPaths.Count - 1], chamfer);
                            }

                            // cEnd gets no LoadChamfer call and is the point later flagged through
                            // SetEnd.
                            camPaths.Add(cEnd);
                        }
                        else
                        {
                            // Walk state shared by the three strategies below. p1 is the current
                            // position, p2 the target of the current curve, and p3 an extra point
                            // set only for arcs longer than a half turn; p3 stays null in the
                            // ReverseArcs branch.
                            Point3D p1 = null;
                            Point3D p2 = null;
                            Point3D p3 = null;

                            // A path for which ContainArcsOnly is false is walked in stored order.
                            // An arcs-only path is walked from last to first, or in stored order
                            // with reversed defaults when ReverseArcs is set.
                            if (!item.Path.ContainArcsOnly())
                            {
                                // Drops lines shorter than 0.000001 before the walk. Iterating
                                // from the end keeps the indices of the curves not yet visited
                                // valid after each RemoveAt.
                                for (int i = item.Path.Curves.Count - 1; i >= 0; i--)
                                {
                                    if (item.Path.Curves[i].CurveType == CurveType.Line && item.Path.Curves[i].Length < 0.000001)
                                    {
                                        // This edits item.Path.Curves itself, so the caller's path
                                        // also loses these lines. If every curve is removed, the
                                        // walk below does nothing and an empty list is returned
                                        // instead of null.
                                        item.Path.Curves.RemoveAt(i);
                                    }
                                }

                                // Forward walk. Each curve adds one point at its target, plus a
                                // start point before the first curve and a mid point before each
                                // long arc.
                                for (int i = 0; i < item.Path.Curves.Count; i++)
                                {
                                    var curve = item.Path.Curves[i];

                                    // i counts curves after the removal above, and that index is
                                    // the one passed as the curve id.
                                    var chamfer = chamfers != null ? GetChamferByCurveId(chamfers, i) : null;

                                    // By default the curve is followed from start to end, so the
                                    // target is its end point, rounded and then passed through
                                    // ApplyPartProtile.
                                    p2 = curve.EndPoint;
                                    p2.Round(6, false);
                                    p2 = ApplyPartProtile(p2, profile, true, niv, offset);

                                    // Only the first emitted curve sets p1 from its own start.
                                    // Later curves start from the previous target, which is
                                    // carried over by p1 = p2.
                                    if (camPaths.Count == 0)
                                    {
                                        p1 = curve.StartPoint;
                                        p1.Round(6, false);
                                        p1 = ApplyPartProtile(p1, profile, true, niv, offset);
                                    }

                                    // add marks an arc taken against its stored direction, from
                                    // end point to start point. It later flips the sign of the
                                    // radius written for this arc.
                                    bool add = false;
                                    // Reset for each curve so that a mid point is not carried into
                                    // the next curve.
                                    p3 = null;
                                    if (curve.CurveType == CurveType.Arc)
                                    {
                                        var arc = curve as Arc3D;

                                        // For any arc except the last curve, the next curve
                                        // decides the direction.
                                        if (i < item.Path.Curves.Count - 1)
                                        {
                                            var next = item.Path.Curves[i + 1];
                                            // If this arc starts where the next curve starts,
                                            // within 0.1 on the raw curve points, it is reversed
                                            // so that it ends at that shared point. Example: a
                                            // line ends at Q, the arc is stored from R to Q, and
                                            // the next line starts at R; the arc is then cut from
                                            // Q to R with its radius sign flipped.
                                            if (curve.StartPoint.Equals(next.StartPoint, 0.1))
                                            {
                                                add = true;
                                                p2 = curve.StartPoint;
                                                p2.Round(6, false);
                                                p2 = ApplyPartProtile(p2, profile, true, niv, offset);

                                                // When the arc is the first curve emitted, the walk
                                                // starts at the arc's end point instead of its
                                                // start.
                                                if (camPaths.Count == 0)
                                                {
                                                    p1 = curve.EndPoint;
                                                    p1.Round(6, false);
                                                    p1 = ApplyPartProtile(p1, profile, true, niv, offset);
                                                }
                                                else if (camPaths[camPaths.Count - 1].X == p2.X && camPaths[camPaths.Count - 1].Y == p2.Y && camPaths[camPaths.Count - 1].Z == p2.Z)
                                                {
                                                    add = false;
                                                    p2 = curve.EndPoint;
                                                    p2.Round(6, false);
                                                    p2 = ApplyPartProtile(p2, profile, true, niv, offset);
                                                }
                                            }
                                            else if (next.CurveType == CurveType.Arc)
                                            {
                                                // When the next curve is an arc that ends where this
                                                // arc starts, this arc is also reversed, so both
                                                // arcs meet at this arc's start point.
                                                if (curve.StartPoint.Equals(next.EndPoint, 0.1))
                                                {
                                                    add = true;
                                                    p2 = curve.StartPoint;
                                                    p2.Round(6, false);
                                                    p2 = ApplyPartProtile(p2, profile, true, niv, offset);

                                                    if (camPaths.Count == 0)
                                                    {
                                                        p1 = curve.EndPoint;
                                                        p1.Round(6, false);
                                                        p1 = ApplyPartProtile(p1, profile, true, niv, offset);
                                                    }
                                                }
                                            }
                                        }
                                        else if (i > 0 && i == item.Path.Curves.Count - 1)
                                        {
                                            // For the last curve, the previous curve decides. A
                                            // lone arc matches neither this case nor the one
                                            // above, so it keeps its stored direction.
                                            var last = item.Path.Curves[i - 1];

                                            // The arc is reversed when its end meets the previous
                                            // curve's end. It is also reversed when its projected
                                            // end p2 lies within 0.1 of the current position p1,
                                            // which means the cut already stands at the arc's end.
                                            if (curve.EndPoint.Equals(last.EndPoint, 0.1) || p2.Equals(p1, 0.1))
                                            {
                                                add = true;
                                                p2 = curve.StartPoint;
                                                p2.Round(6, false);
                                                p2 = ApplyPartProtile(p2, profile, true, niv, offset);

                                                if (camPaths.Count == 0)
                                                {
                                                    p1 = curve.EndPoint;
                                                    p1.Round(6, false);
                                                    p1 = ApplyPartProtile(p1, profile, true, niv, offset);
                                                }
                                            }
                                            else if (last.CurveType == CurveType.Arc)
                                            {
                                                // Last test: the previous arc starts where this arc
                                                // ends, within 0.1.
                                                if (curve.EndPoint.Equals(last.StartPoint, 0.1))
                                                {
                                                    add = true;
                                                    p2 = curve.StartPoint;
                                                    p2.Round(6, false);
                                                    p2 = ApplyPartProtile(p2, profile, true, niv, offset);

                                                    if (camPaths.Count == 0)
                                                    {
                                                        p1 = curve.EndPoint;
                                                        p1.Round(6, false);
                                                        p1 = ApplyPartProtile(p1, profile, true, niv, offset);
                                                    }
                                                }
                                            }
                                        }

                                        // Arcs whose domain length exceeds π by more than 0.1 get
                                        // an extra point at parameter 0.5 of the arc. A domain of
                                        // 3π/2, about 4.71, passes the test 4.71 > 3.24; an exact
                                        // half circle of π does not.
                                        if (arc.Domain.Length > Math.PI + 0.1)
                                        {
                                            // p3 comes from PointAt on the arc itself, with no
                                            // Round call, so it is the same point whichever
                                            // direction add gives the arc.
                                            p3 = ApplyPartProtile(arc.PointAt(0.5), profile, true, niv, offset);
                                        }
                                    }

                                    // The start point is emitted once, before the first curve's
                                    // own points, and carries no Radius.
                                    if (i == 0)
                                    {
                                        if (p1 != null)
                                        {
                                            CamPath startPath = new CamPath
                                            {
                                                niv = niv,
                                                Process = item.Process,
                                                Type = item.Type,
                                                Status = item.Status,
                                                Probe = item.Probe,
                                                Chamfer = item.ChamferType,
                                                V0 = item.ChamferV0,
                                                V1 = item.ChamferV1,
                                                V2 = item.ChamferV2,
                                                V3 = item.ChamferV3,
                                                X = p1.X,
                                                Y = p1.Y,
                                                Z = p1.Z,
                                                Sequence = item.Sequence,
                                                LeadcutType = item.LeadcutType,
                                                ProcessQuality = item.ProcessQuality,
                                                Depth = item.DefaultDepth,
                                                NewStructure = true,
                                                Group = item.Group,
                                                LeadInAuto = item.AutomaticLeadIn,
                                                LeadInType = item.LeadInType,
                                                LeadInDim = item.LeadInDimension,
                                                LeadOutType = item.LeadOutType,
                                                LeadOutDim = item.LeadOutDimension,
                                                ToolDescription = item.ToolDescription,
                                                ScribingProcess = item.ScribingProcess,
                                            };
                                            // Added before any segment point, so the first
                                            // LoadChamfer call of the walk receives it.
                                            camPaths.Add(startPath);
                                        }
                                    }

                                    // The mid point goes in before the target point, so a long arc
                                    // becomes two arc moves: p1 to p3, then p3 to p2.
                                    if (p3 != null)
                                    {
                                        CamPath camPath3 = new CamPath
                                        {
                                            niv = niv,
                                            Process = item.Process,
                                            Type = item.Type,
                                            Status = item.Status,
                                            Probe = item.Probe,
                                            Chamfer = item.ChamferType,
                                            V0 = item.ChamferV0,
                                            V1 = item.ChamferV1,
                                            V2 = item.ChamferV2,
                                            V3 = item.ChamferV3,
                                            X = p3.X,
                                            Y = p3.Y,
                                            Z = p3.Z,
                                            Sequence = item.Sequence,
                                            LeadcutType = item.LeadcutType,
                                            ProcessQuality = item.ProcessQuality,
                                            Depth = item.DefaultDepth,
                                            NewStructure = true,
                                            Group = item.Group,
                                            LeadInAuto = item.AutomaticLeadIn,
                                            LeadInType = item.LeadInType,
                                            LeadInDim = item.LeadInDimension,
                                            LeadOutType = item.LeadOutType,
                                            LeadOutDim = item.LeadOutDimension,
                                            ToolDescription = item.ToolDescription,
                                            ScribingProcess = item.ScribingProcess,
                                        };

                                        // The chamfer of this curve is passed with the point the
                                        // arc leaves from. It is passed again below, with p3.
                                        if (camPaths.Count > 0)
                                        {
                                            // on traite le l'usinage du tool
                                            LoadChamfer(camPaths[camPaths.Count - 1], chamfer);
                                        }

                                        if (curve.CurveType == CurveType.Arc)
                                        {
                                            var arc = curve as Arc3D;

                                            // The radius is rounded by the Math.Round helper from
                                            // ValvoNia.Base.Tools, with 6, before any sign change
                                            // is applied.
                                            camPath3.Radius = ValvoNia.Base.Tools.Math.Round(arc.Radius, 6, false);

                                            // This half of the long arc takes its sign with the
                                            // same plane rules as the end point below, so both
                                            // halves turn the same way.
                                            if (!arc.IsTrigo(Cam3DHelper.GetPlane(PartPlane.BackWeb)) && niv == Niveau.AME_ARRIERE)
                                            {
                                                camPath3.Radius *= -1;
                                            }
                                            else if (!arc.IsTrigo(Cam3DHelper.GetPlane(PartPlane.TopFlange)) && niv == Niveau.AILE_SUP)
                                            {
                                                camPath3.Radius *= -1;
                                            }

                                            // add then flips the sign once more. On a back web
                                            // where IsTrigo is false, a reversed arc ends up
                                            // positive: 12.5 becomes -12.5, then 12.5 again.
                                            if (add)
                                            {
                                                camPath3.Radius *= -1;
                                            }
                                        }

                                        // Added before the target point of the same arc.
                                        camPaths.Add(camPath3);
                                    }

                                    // Target point of the curve. For a line it has no Radius; for
                                    // an arc it carries the signed radius set below.
                                    CamPath camPath = new CamPath
                                    {
                                        niv = niv,
                                        Process = item.Process,
                                        Type = item.Type,
                                        Status = item.Status,
                                        Probe = item.Probe,
                                        Chamfer = item.ChamferType,
                                        V0 = item.ChamferV0,
                                        V1 = item.ChamferV1,
                                        V2 = item.ChamferV2,
                                        V3 = item.ChamferV3,
                                        X = p2.X,
                                        Y = p2.Y,
                                        Z = p2.Z,
                                        Sequence = item.Sequence,
                                        LeadcutType = item.LeadcutType,
                                        ProcessQuality = item.ProcessQuality,
                                        Depth = item.DefaultDepth,
                                        NewStructure = true,
                                        Group = item.Group,
                                        LeadInAuto = item.AutomaticLeadIn,
                                        LeadInType = item.LeadInType,
                                        LeadInDim = item.LeadInDimension,
                                        LeadOutType = item.LeadOutType,
                                        LeadOutDim = item.LeadOutDimension,
                                        ToolDescription = item.ToolDescription,
                                        ScribingProcess = item.ScribingProcess,
                                    };

                                    // Passes this curve's chamfer with the last point. For a split
                                    // arc that point is p3; otherwise it is the point the curve
                                    // starts from.
                                    if (camPaths.Count > 0)
                                    {
                                        // on traite le l'usinage du tool
                                        LoadChamfer(camPaths[camPaths.Count - 1], chamfer);
                                    }

                                    if (curve.CurveType == CurveType.Arc)
                                    {
                                        var arc = curve as Arc3D;

                                        camPath.Radius = ValvoNia.Base.Tools.Math.Round(arc.Radius, 6, false);

                                        // Sign rules: on AME_ARRIERE the radius is negated when
                                        // IsTrigo is false for the BackWeb plane, and on AILE_SUP
                                        // when IsTrigo is false for the TopFlange plane. Other
                                        // levels keep the positive value unless add flips it.
                                        // Example on AILE_SUP with IsTrigo false and add false: 8
                                        // becomes -8.
                                        if (!arc.IsTrigo(Cam3DHelper.GetPlane(PartPlane.BackWeb)) && niv == Niveau.AME_ARRIERE)
                                        {
                                            camPath.Radius *= -1;
                                        }
                                        else if (!arc.IsTrigo(Cam3DHelper.GetPlane(PartPlane.TopFlange)) && niv == Niveau.AILE_SUP)
                                        {
                                            camPath.Radius *= -1;
                                        }

                                        if (add)
                                        {
                                            // A reversed arc takes the opposite sign of what the
                                            // rules above give.
                                            camPath.Radius *= -1;
                                        }
                                    }

                                    // The target becomes the start of the next curve. The
                                    // p2.Equals(p1, 0.1) test on the last curve depends on this.
                                    p1 = p2;

                                    // Appended after its own LoadChamfer call and sign rules, so
                                    // the next curve's chamfer will be passed with this point.
                                    camPaths.Add(camPath);
                                }
                            }
                            else if (!item.ReverseArcs)
                            {
                                // Arcs-only path with ReverseArcs off, walked from the last curve
                                // to the first with no curves removed. Example: A0 runs from P to
                                // Q and A1 from Q to R. A1 is handled first and is reversed
                                // because it starts at A0's end, giving R then Q. A0's end Q then
                                // equals p1, so A0 is reversed too, giving P. The cut runs R, Q,
                                // P.
                                for (int i = item.Path.Curves.Count - 1; i >= 0; i--)
                                {
                                    var curve = item.Path.Curves[i];
                                    
                                    // i is the index in the unmodified list here, because this
                                    // branch removes nothing.
                                    var chamfer = chamfers != null ? GetChamferByCurveId(chamfers, i) : null;

                                    // The default target is still the curve's end point, even
                                    // though curves are visited in reverse order.
                                    p2 = curve.EndPoint;
                                    p2.Round(6, false);
                                    p2 = ApplyPartProtile(p2, profile, true, niv, offset);

                                    // Only the first curve handled, which is the last one in the
                                    // list, sets the start position.
                                    if (camPaths.Count == 0)
                                    {
                                        p1 = curve.StartPoint;
                                        p1.Round(6, false);
                                        p1 = ApplyPartProtile(p1, profile, true, niv, offset);
                                    }

                                    bool add = false;
                                    p3 = null;
                                    if (curve.CurveType == CurveType.Arc)
                                    {
                                        if (i < item.Path.Curves.Count - 1)
                                        {
                                            // Every arc handled after the first is reversed when
                                            // its projected end already lies within 0.1 of the
                                            // current position. The cut then leaves from that
                                            // shared point toward the arc's start.
                                            if (p2.Equals(p1, 0.1))
                                            {
                                                add = true;
                                                p2 = curve.StartPoint;
                                                p2.Round(6, false);
                                                p2 = ApplyPartProtile(p2, profile, true, niv, offset);

                                                if (camPaths.Count == 0)
                                                {
                                                    p1 = curve.EndPoint;
                                                    p1.Round(6, false);
                                                    p1 = ApplyPartProtile(p1, profile, true, niv, offset);
                                                }
                                            }
                                        }
                                        else if (i > 0 && i == item.Path.Curves.Count - 1)
                                        {
                                            var previous = item.Path.Curves[i - 1];

                                            // The first arc handled looks at the curve before it
                                            // in the list. It is reversed when either of its ends
                                            // touches the opposite end of that curve, or when both
                                            // start at the same point and that curve is an Arc3D.
                                            if (curve.EndPoint.Equals(previous.StartPoint, 0.1) || curve.StartPoint.Equals(previous.EndPoint, 0.1) || (previous is Arc3D && curve.StartPoint.Equals(previous.StartPoint, 0.1)))
                                            {
                                                add = true;
                                                p2 = curve.StartPoint;
                                                p2.Round(6, false);
                                                p2 = ApplyPartProtile(p2, profile, true, niv, offset);

                                                if (camPaths.Count == 0)
                                                {
                                                    p1 = curve.EndPoint;
                                                    p1.Round(6, false);
                                                    p1 = ApplyPartProtile(p1, profile, true, niv, offset);
                                                }
                                            }
                                        }

                                        var arc = curve as Arc3D;
                                        // Same split test as in the forward walk: a domain length
                                        // above π + 0.1 adds a point at parameter 0.5.
                                        if (arc != null && arc.Domain.Length > Math.PI + 0.1)
                                        {
                                            p3 = ApplyPartProtile(arc.PointAt(0.5), profile, true, niv, offset);
                                        }
                                    }

                                    // Here the start point belongs to the last curve in the list,
                                    // which is the first one handled.
                                    if (i == item.Path.Curves.Count - 1)
                                    {
                                        if (p1 != null)
                                        {
                                            CamPath startPath = new CamPath
                                            {
                                                niv = niv,
                                                Process = item.Process,
                                                Type = item.Type,
                                                Status = item.Status,
                                                Probe = item.Probe,
                                                Chamfer = item.ChamferType,
                                                V0 = item.ChamferV0,
                                                V1 = item.ChamferV1,
                                                V2 = item.ChamferV2,
                                                V3 = item.ChamferV3,
                                                X = p1.X,
                                                Y = p1.Y,
                                                Z = p1.Z,
                                                Sequence = item.Sequence,
                                                LeadcutType = item.LeadcutType,
                                                ProcessQuality = item.ProcessQuality,
                                                Depth = item.DefaultDepth,
                                                NewStructure = true,
                                                Group = item.Group,
                                                LeadInAuto = item.AutomaticLeadIn,
                                                LeadInType = item.LeadInType,
                                                LeadInDim = item.LeadInDimension,
                                                LeadOutType = item.LeadOutType,
                                                LeadOutDim = item.LeadOutDimension,
                                                ToolDescription = item.ToolDescription,
                                                ScribingProcess = item.ScribingProcess,
                                            };
                                            camPaths.Add(startPath);
                                        }
                                    }

                                    // Same mid-point, chamfer and radius-sign handling as in the
                                    // forward walk.
                                    if (p3 != null)
                                    {
                                        CamPath camPath3 = new CamPath
                                        {
                                            niv = niv,
                                            Process = item.Process,
                                            Type = item.Type,
                                            Status = item.Status,
                                            Probe = item.Probe,
                                            Chamfer = item.ChamferType,
                                            V0 = item.ChamferV0,
                                            V1 = item.ChamferV1,
                                            V2 = item.ChamferV2,
                                            V3 = item.ChamferV3,
                                            X = p3.X,
                                            Y = p3.Y,
                                            Z = p3.Z,
                                            Sequence = item.Sequence,
                                            LeadcutType = item.LeadcutType,
                                            ProcessQuality = item.ProcessQuality,
                                            Depth = item.DefaultDepth,
                                            NewStructure = true,
                                            Group = item.Group,
                                            LeadInAuto = item.AutomaticLeadIn,
                                            LeadInType = item.LeadInType,
                                            LeadInDim = item.LeadInDimension,
                                            LeadOutType = item.LeadOutType,
                                            LeadOutDim = item.LeadOutDimension,
                                            ToolDescription = item.ToolDescription,
                                            ScribingProcess = item.ScribingProcess,
                                        };

                                        if (camPaths.Count > 0)
                                        {
                                            // on traite le l'usinage du tool
                                            LoadChamfer(camPaths[camPaths.Count - 1], chamfer);
                                        }

                                        if (curve.CurveType == CurveType.Arc)
                                        {
                                            var arc = curve as Arc3D;

                                            camPath3.Radius = ValvoNia.Base.Tools.Math.Round(arc.Radius, 6, false);

                                            if (!arc.IsTrigo(Cam3DHelper.GetPlane(PartPlane.BackWeb)) && niv == Niveau.AME_ARRIERE)
                                            {
                                                camPath3.Radius *= -1;
                                            }
                                            else if (!arc.IsTrigo(Cam3DHelper.GetPlane(PartPlane.TopFlange)) && niv == Niveau.AILE_SUP)
                                            {
                                                camPath3.Radius *= -1;
                                            }

                                            if (add)
                                            {
                                                camPath3.Radius *= -1;
                                            }
                                        }

                                        camPaths.Add(camPath3);
                                    }

                                    CamPath camPath = new CamPath
                                    {
                                        niv = niv,
                                        Process = item.Process,
                                        Type = item.Type,
                                        Status = item.Status,
                                        Probe = item.Probe,
                                        Chamfer = item.ChamferType,
                                        V0 = item.ChamferV0,
                                        V1 = item.ChamferV1,
                                        V2 = item.ChamferV2,
                                        V3 = item.ChamferV3,
                                        X = p2.X,
                                        Y = p2.Y,
                                        Z = p2.Z,
                                        Sequence = item.Sequence,
                                        LeadcutType = item.LeadcutType,
                                        ProcessQuality = item.ProcessQuality,
                                        Depth = item.DefaultDepth,
                                        NewStructure = true,
                                        Group = item.Group,
                                        LeadInAuto = item.AutomaticLeadIn,
                                        LeadInType = item.LeadInType,
                                        LeadInDim = item.LeadInDimension,
                                        LeadOutType = item.LeadOutType,
                                        LeadOutDim = item.LeadOutDimension,
                                        ToolDescription = item.ToolDescription,
                                        ScribingProcess = item.ScribingProcess,
                                    };

                                    // The chamfer is passed with the point this curve leaves from,
                                    // or with p3 for a split arc.
                                    if (camPaths.Count > 0)
                                    {
                                        // on traite le l'usinage du tool
                                        LoadChamfer(camPaths[camPaths.Count - 1], chamfer);
                                    }

                                    if (curve.CurveType == CurveType.Arc)
                                    {
                                        var arc = curve as Arc3D;

                                        camPath.Radius = ValvoNia.Base.Tools.Math.Round(arc.Radius, 6, false);

                                        // Same radius sign rules as in the forward walk, including
                                        // the extra flip when add is set.
                                        if (!arc.IsTrigo(Cam3DHelper.GetPlane(PartPlane.BackWeb)) && niv == Niveau.AME_ARRIERE)
                                        {
                                            camPath.Radius *= -1;
                                        }
                                        else if (!arc.IsTrigo(Cam3DHelper.GetPlane(PartPlane.TopFlange)) && niv == Niveau.AILE_SUP)
                                        {
                                            camPath.Radius *= -1;
                                        }

                                        if (add)
                                        {
                                            camPath.Radius *= -1;
                                        }
                                    }

                                    // Carries the position on to the next curve handled, which is
                                    // the previous one in the list.
                                    p1 = p2;

                                    // Appended last so that the following curve's chamfer is
                                    // passed with this point.
                                    camPaths.Add(camPath);
                                }
                            }
                            else
                            {
                                // Arcs-only path with ReverseArcs set, walked in stored order, but
                                // each arc is by default taken from its end point to its start
                                // point. This branch never sets p3, so long arcs are not split.
                                for (int i = 0; i < item.Path.Curves.Count; i++)
                                {
                                    var curve = item.Path.Curves[i];

                                    var chamfer = chamfers != null ? GetChamferByCurveId(chamfers, i) : null;
                                    
                                    // The default target is the start point, the reverse of the
                                    // other two walks.
                                    p2 = curve.StartPoint;
                                    p2.Round(6, false);
                                    p2 = ApplyPartProtile(p2, profile, true, niv, offset);

                                    if (camPaths.Count == 0)
                                    {
                                        // The walk begins at the first arc's end point.
                                        p1 = curve.EndPoint;
                                        p1.Round(6, false);
                                        p1 = ApplyPartProtile(p1, profile, true, niv, offset);
                                    }

                                    // Here add marks an arc taken in its stored direction, from
                                    // start to end, which is the exception in this branch.
                                    bool add = false;
                                    if (curve.CurveType == CurveType.Arc)
                                    {
                                        if (i < item.Path.Curves.Count - 1)
                                        {
                                            var next = item.Path.Curves[i + 1];
                                            // An arc that shares its end with the next curve's
                                            // end, or its start with the next curve's start,
                                            // within 0.1, is taken in its stored direction.
                                            if (curve.EndPoint.Equals(next.EndPoint, 0.1) || curve.StartPoint.Equals(next.StartPoint, 0.1))
                                            {
                                                add = true;
                                                p2 = curve.EndPoint;
                                                p2.Round(6, false);
                                                p2 = ApplyPartProtile(p2, profile, true, niv, offset);

                                                if (camPaths.Count == 0)
                                                {
                                                    p1 = curve.StartPoint;
                                                    p1.Round(6, false);
                                                    p1 = ApplyPartProtile(p1, profile, true, niv, offset);
                                                }
                                                else if (camPaths[camPaths.Count - 1].X == p2.X && camPaths[camPaths.Count - 1].Y == p2.Y && camPaths[camPaths.Count - 1].Z == p2.Z)
                                                {
                                                    add = false;
                                                    p2 = curve.StartPoint;
                                                    p2.Round(6, false);
                                                    p2 = ApplyPartProtile(p2, profile, true, niv, offset);
                                                }
                                            }
                                        }
                                        else if (i > 0 && i == item.Path.Curves.Count - 1)
                                        {
                                            var last = item.Path.Curves[i - 1];

                                            // The last arc is taken in its stored direction when
                                            // it shares its end or its start with the matching
                                            // point of the previous curve.
                                            if (curve.EndPoint.Equals(last.EndPoint, 0.1) || curve.StartPoint.Equals(last.StartPoint, 0.1))
                                            {
                                                add = true;
                                                p2 = curve.EndPoint;
                                                p2.Round(6, false);
                                                p2 = ApplyPartProtile(p2, profile, true, niv, offset);

                                                if (camPaths.Count == 0)
                                                {
                                                    p1 = curve.StartPoint;
                                                    p1.Round(6, false);
                                                    p1 = ApplyPartProtile(p1, profile, true, niv, offset);
                                                }
                                            }
                                        }
                                    }

                                    // Unlike the start points of the other two walks, this start
                                    // point also carries ReverseArcs.
                                    if (i == 0)
                                    {
                                        if (p1 != null)
                                        {
                                            CamPath startPath = new CamPath
                                            {
                                                niv = niv,
                                                Process = item.Process,
                                                Type = item.Type,
                                                Status = item.Status,
                                                Probe = item.Probe,
                                                Chamfer = item.ChamferType,
                                                V0 = item.ChamferV0,
                                                V1 = item.ChamferV1,
                                                V2 = item.ChamferV2,
                                                V3 = item.ChamferV3,
                                                ReverseArcs = item.ReverseArcs,
                                                X = p1.X,
                                                Y = p1.Y,
                                                Z = p1.Z,
                                                ProcessQuality = item.ProcessQuality,
                                                Depth = item.DefaultDepth,
                                                NewStructure = true,
                                                Group = item.Group,
                                                Sequence = item.Sequence,
                                                LeadcutType = item.LeadcutType,
                                                LeadInAuto = item.AutomaticLeadIn,
                                                LeadInType = item.LeadInType,
                                                LeadInDim = item.LeadInDimension,
                                                LeadOutType = item.LeadOutType,
                                                LeadOutDim = item.LeadOutDimension,
                                                ToolDescription = item.ToolDescription,
                                                ScribingProcess = item.ScribingProcess,
                                            };
                                            camPaths.Add(startPath);
                                        }
                                    }

                                    CamPath camPath = new CamPath
                                    {
                                        niv = niv,
                                        Process = item.Process,
                                        Type = item.Type,
                                        Status = item.Status,
                                        Probe = item.Probe,
                                        Chamfer = item.ChamferType,
                                        V0 = item.ChamferV0,
                                        V1 = item.ChamferV1,
                                        V2 = item.ChamferV2,
                                        V3 = item.ChamferV3,
                                        ReverseArcs = item.ReverseArcs,
                                        X = p2.X,
                                        Y = p2.Y,
                                        Z = p2.Z,
                                        ProcessQuality = item.ProcessQuality,
                                        Depth = item.DefaultDepth,
                                        NewStructure = true,
                                        Group = item.Group,
                                        Sequence = item.Sequence,
                                        LeadcutType = item.LeadcutType,
                                        LeadInAuto = item.AutomaticLeadIn,
                                        LeadInType = item.LeadInType,
                                        LeadInDim = item.LeadInDimension,
                                        LeadOutType = item.LeadOutType,
                                        LeadOutDim = item.LeadOutDimension,
                                        ToolDescription = item.ToolDescription,
                                        ScribingProcess = item.ScribingProcess,
                                    };

                                    if (camPaths.Count > 0)
                                    {
                                        // on traite le l'usinage du tool
                                        LoadChamfer(camPaths[camPaths.Count - 1], chamfer);
                                    }

                                    // Only the back-web rule applies here, and the add test is
                                    // inverted: an arc left in this branch's default direction is
                                    // negated. Example on AME: with add false a radius of 5
                                    // becomes -5, and with add true it stays 5. On AME_ARRIERE
                                    // with IsTrigo false and add false, it becomes -5 and then 5.
                                    if (curve.CurveType == CurveType.Arc)
                                    {
                                        var arc = curve as Arc3D;
                                        camPath.Radius = ValvoNia.Base.Tools.Math.Round(arc.Radius, 6, false);

                                        if (!arc.IsTrigo(Cam3DHelper.GetPlane(PartPlane.BackWeb)) && niv == Niveau.AME_ARRIERE)
                                        {
                                            camPath.Radius *= -1;
                                        }

                                        if (!add)
                                        {
                                            camPath.Radius *= -1;
                                        }
                                    }

                                    // Appended after LoadChamfer, so the next arc's chamfer is
                                    // passed with this point.
                                    camPaths.Add(camPath);
                                }
                            }
                        }

                        if (camPaths.Count > 0)
                        {
                            // Only the final point is flagged as the end of the path.
                            camPaths[camPaths.Count - 1].SetEnd(true);
                        }
                        // When no curve was left to walk, this returns an empty list rather than
                        // null.
                        return camPaths;
                    }
                }

                // Null for an item rejected by the first test, or for a part that has no profile.
                return null;
            }
        }
    }
}
