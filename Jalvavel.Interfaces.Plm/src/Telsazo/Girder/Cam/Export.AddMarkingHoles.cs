/*
 * Adds through-type Nocken marking holes to the CAM export part of this partial Export class,
 * using state that other parts of the class fill in: the 3D CAM project, lookup dictionaries keyed
 * by item id, three shared transform matrices and the two corner points that fix the hole origin.
 * One pass marks the ends of stiffeners where they meet the front web. A second pass gathers the
 * holes of web-to-flange parts, merges their X positions into ranges and marks the middle of each
 * range. Each hole is appended to _cCamExportPart.Hole with coordinates relative to the same
 * origin.
 */
using System;
using System.Collections.Generic;
using devDept.Geometry;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Processes.Base.Link;
using CadPoint3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;
using Transformation3D = ValvoNia.Cad.Geometry.Geometry3D.Transformation3D;

namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    public partial class Export : IProjectExport
    {
        /// <summary>
        /// Marking holes are added only when _cam3D, _cCamExportPart, _longSideDir and _origCornerLeft are all set. Stiffener holes are
        /// added first, then web-to-flange holes, then dtp runs.
        /// </summary>
        private void AddMarkingHoles()
        {
            if (_cam3D != null && _cCamExportPart != null && _longSideDir != null && _origCornerLeft != null)
            {
                AddStiffenerMarkingHoles();
                AddWebFlangeMarkingHoles();
                _ExecutePart();
            }
        }

        /// <summary>
        /// Places up to two marking holes of diameter 4.0 per stiffener, one at each X end of its
        /// bounding box and mid-way across its Y extent. An end gets a hole only when the
        /// stiffener's box top rises above web[1].Z of the front web at that X, and the hole then
        /// sits at that Z. Stiffeners without an entry in _progressiveItemIdDic or without an
        /// entity are skipped.
        /// </summary>
        private void AddStiffenerMarkingHoles()
        {
            // Repeats the caller's guard and also requires a first assembly, so a direct call
            // meets the same preconditions as a call through AddMarkingHoles.
            if (_cam3D != null && _cCamExportPart != null && _longSideDir != null && _origCornerLeft != null && _cam3D.ProjectStructure.Assemblies.GetFirst() != null)
            {
                List<int> stiffeners = dfGetFaceDictionnaryParts(PartFunctionType.Stiffener);
                if (stiffeners != null && stiffeners.Count > 0)
                {
                    // Origin point: X from _origCornerLeft, Y from _longSideDir, and Z halfway between _origCornerLeft and _longSideDir.
                    // Example: _origCornerLeft.Z = 0 and _longSideDir.Z = 800 give origin Z = 400. Every hole
                    // coordinate is stored relative to this point.
                    Point3D origin = new Point3D(_origCornerLeft.X, _longSideDir.Y, _origCornerLeft.Z + (_longSideDir.Z - _origCornerLeft.Z) / 2.0);
                    using (List<int>.Enumerator enumerator = stiffeners.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            int current = enumerator.Current;
                            if (_progressiveItemIdDic == null || !_progressiveItemIdDic.ContainsKey(current))
                            {
                                continue;
                            }
                            Point3D[] box = new Point3D[2];
                            if (_GetEntity(current) == null)
                            {
                                continue;
                            }
                            box[0] = _GetEntity(current).BoxMin;
                            box[1] = _GetEntity(current).BoxMax;
                            Point3D[] ends = new Point3D[2];
                            // Y is the midpoint of the box's Y extent, so BoxMin.Y 10 and BoxMax.Y
                            // 30 give 20. Z starts at 0 and is set below from the front web.
                            ends[0] = new Point3D(box[0].X, box[0].Y + (box[1].Y - box[0].Y) / 2.0, 0.0);
                            ends[1] = new Point3D(box[1].X, box[0].Y + (box[1].Y - box[0].Y) / 2.0, 0.0);
                            Niveau[] levels = new Niveau[2];
                            Point3D[] web = _GetWebPoints(ends[0].X, PartFunctionType.FrontWeb, false);
                            // Compares the stiffener's box top with web[1].Z at this end's X. A
                            // stiffener reaching above it gets level N0 at web[1].Z; otherwise the
                            // end gets N3 at web[0].Z.
                            if (box[1].Z > web[1].Z)
                            {
                                ends[0].Z = web[1].Z;
                                levels[0] = Niveau.N0;
                            }
                            else
                            {
                                ends[0].Z = web[0].Z;
                                levels[0] = Niveau.N3;
                            }
                            web = _GetWebPoints(ends[1].X, PartFunctionType.FrontWeb, false);
                            if (box[1].Z > web[1].Z)
                            {
                                ends[1].Z = web[1].Z;
                                levels[1] = Niveau.N0;
                            }
                            else
                            {
                                ends[1].Z = web[0].Z;
                                levels[1] = Niveau.N3;
                            }
                            for (int i = 0; i < ends.Length; i++)
                            {
                                Point3D end = ends[i];
                                // Only N0 ends produce a hole. Ends whose X equals double.MaxValue
                                // or double.MinValue are also passed over.
                                if (end.X == double.MaxValue || end.X == double.MinValue || levels[i] != Niveau.N0)
                                {
                                    continue;
                                }
                                CamHole camHole = new CamHole();
                                camHole.niv = levels[i];
                                camHole.Ref = PercageRef.H;
                                camHole.Dia = 4.0;
                                camHole.Type = CamHoleType.Nocken;
                                camHole.HoleType = HoleType.Through;
                                // The four section members are read again at the end's X with the
                                // flag set to true, and their spans become the hole's V values.
                                Point3D[] frontWeb = _GetWebPoints(end.X, PartFunctionType.FrontWeb, true);
                                Point3D[] backWeb = _GetWebPoints(end.X, PartFunctionType.BackWeb, true);
                                Point3D[] topFlange = _GetWebPoints(end.X, PartFunctionType.TopFlange, true);
                                Point3D[] bottomFlange = _GetWebPoints(end.X, PartFunctionType.BottomFlange, true);
                                // An infinite span, such as double.MaxValue minus double.MinValue
                                // yields, is stored as 0 so it is not written into the hole. The
                                // same rule applies to each span below.
                                double frontWebThickness = frontWeb[1].Y - frontWeb[0].Y;
                                if (double.IsInfinity(frontWebThickness))
                                {
                                    frontWebThickness = 0.0;
                                }
                                double backWebThickness = backWeb[1].Y - backWeb[0].Y;
                                if (double.IsInfinity(backWebThickness))
                                {
                                    backWebThickness = 0.0;
                                }
                                double topFlangeThickness = topFlange[1].Z - topFlange[0].Z;
                                if (double.IsInfinity(topFlangeThickness))
                                {
                                    topFlangeThickness = 0.0;
                                }
                                double bottomFlangeThickness = bottomFlange[1].Z - bottomFlange[0].Z;
                                if (double.IsInfinity(bottomFlangeThickness))
                                {
                                    bottomFlangeThickness = 0.0;
                                }
                                double webHeight = frontWeb[1].Z - frontWeb[0].Z;
                                if (double.IsInfinity(webHeight))
                                {
                                    webHeight = 0.0;
                                }
                                // V0 holds the front web's Z height, V2 the thicker of the two
                                // flanges and V3 the thicker of the two webs. For example, flange
                                // thicknesses of 12 and 15 give V2 = 15.
                                camHole.V0 = webHeight;
                                camHole.V1 = 0.0;
                                camHole.V2 = topFlangeThickness;
                                if (bottomFlangeThickness > topFlangeThickness)
                                {
                                    camHole.V2 = bottomFlangeThickness;
                                }
                                camHole.V3 = frontWebThickness;
                                if (backWebThickness > frontWebThickness)
                                {
                                    camHole.V3 = backWebThickness;
                                }
                                // Positions are offsets from the shared origin, so end.X 1500 with
                                // origin.X 100 gives X = 1400.
                                camHole.X = end.X - origin.X;
                                camHole.Y = end.Y - origin.Y;
                                camHole.Z = end.Z - origin.Z;
                                _cCamExportPart.Hole.Add(camHole);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks web-to-flange joints. The first reference point of each hole on every Web_Flange
        /// part is brought into the common frame, and the distinct X values are grouped into ranges
        /// whose neighbouring values lie less than 200 apart. One hole of diameter 2.0 at level N2
        /// is then added at the middle of each range where a bottom flange is found.
        /// </summary>
        private void AddWebFlangeMarkingHoles()
        {
            if (_cam3D != null && _cCamExportPart != null && _longSideDir != null && _origCornerLeft != null && _cam3D.ProjectStructure.Assemblies.GetFirst() != null)
            {
                List<int> list = dfGetFaceDictionnaryParts(PartFunctionType.Web_Flange);
                if (list != null && list.Count > 0)
                {
                    // Uses the same origin as the stiffener holes, so both sets of holes share one
                    // coordinate frame.
                    Point3D origin = new Point3D(_origCornerLeft.X, _longSideDir.Y, _origCornerLeft.Z + (_longSideDir.Z - _origCornerLeft.Z) / 2.0);
                    List<CadPoint3D> holePoints = new List<CadPoint3D>();
                    using (List<int>.Enumerator enumerator = list.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            int current = enumerator.Current;
                            // Ids are resolved through _partsIdDic to a project part id. Ids
                            // without an entry or without a part are skipped, as are parts whose
                            // tooling has no holes.
                            if (_partsIdDic == null || !_partsIdDic.ContainsKey(current))
                            {
                                continue;
                            }
                            Part part = _cam3D.ProjectStructure.Parts.GetItemById(_partsIdDic[current]);
                            if (part == null)
                            {
                                continue;
                            }
                            List<PartHole> holes = part.GetToolings().Holes;
                            if (holes == null || holes.Count <= 0)
                            {
                                continue;
                            }
                            using (List<PartHole>.Enumerator holeEnumerator = holes.GetEnumerator())
                            {
                                while (holeEnumerator.MoveNext())
                                {
                                    // Only PointList[0, 0] of each hole is used. It is cloned so
                                    // that the transforms below act on the copy rather than on the
                                    // point held by the part's hole.
                                    CadPoint3D holePoint = (CadPoint3D)holeEnumerator.Current.RefPoints.PointList[0, 0].Clone();
                                    // The per-part transform from _transformationMatrixDic is applied first, and only
                                    // when one exists. The three shared transforms follow in fixed
                                    // order, and reordering them would move the points.
                                    if (_transformationMatrixDic != null && _transformationMatrixDic.ContainsKey(current))
                                    {
                                        holePoint.TransformBy(new Transformation3D(_transformationMatrixDic[current]).Matrix);
                                    }
                                    holePoint.TransformBy(new Transformation3D(_matRootManchAss).Matrix);
                                    holePoint.TransformBy(new Transformation3D(_matAssemblyMan).Matrix);
                                    holePoint.TransformBy(new Transformation3D(_matManToPre).Matrix);
                                    holePoints.Add(holePoint);
                                }
                            }
                        }
                    }
                    // With no hole points there is nothing to group, so no web-to-flange holes are
                    // added.
                    if (holePoints.Count <= 0)
                    {
                        return;
                    }
                    List<double[]> ranges = new List<double[]>();
                    // The SortedSet keeps the X values distinct and in ascending order, so ranges
                    // are built from left to right. The Y and Z of the points play no part in the
                    // grouping.
                    SortedSet<double> positions = new SortedSet<double>();
                    foreach (CadPoint3D item in holePoints)
                    {
                        if (!positions.Contains(item.X))
                        {
                            positions.Add(item.X);
                        }
                    }
                    // The gap uses a strict less-than check against the nearest range end. Points
                    // exactly 200 apart therefore start a new range, while a chain of close points
                    // can make one range longer than 200.
                    double maxGap = 200.0;
                    foreach (double position in positions)
                    {
                        bool flag = false;
                        if (ranges.Count > 0)
                        {
                            // A position that lies inside a range, or extends one, stops the
                            // search. The flag stays true only when every range was tried without
                            // a match, and the position then opens a new one-point range. For
                            // example, 100, 250, 400, 700 and 750 give [100, 400] and [700, 750].
                            foreach (double[] range in ranges)
                            {
                                if (position >= range[0] && position <= range[1])
                                {
                                    flag = false;
                                    break;
                                }
                                if (Math.Abs(range[0] - position) < maxGap && position < range[0])
                                {
                                    range[0] = position;
                                    flag = false;
                                    break;
                                }
                                if (Math.Abs(position - range[1]) < maxGap && position > range[1])
                                {
                                    range[1] = position;
                                    flag = false;
                                    break;
                                }
                                flag = true;
                            }
                        }
                        else
                        {
                            flag = true;
                        }
                        if (flag)
                        {
                            ranges.Add(new double[2] { position, position });
                        }
                    }
                    if (ranges.Count <= 0)
                    {
                        return;
                    }
                    foreach (double[] range in ranges)
                    {
                        // The hole goes at the centre of each range, so [100, 400] gives 250 and
                        // [700, 750] gives 725.
                        double middle = range[0] + (range[1] - range[0]) / 2.0;
                        Point3D[] web = _GetWebPoints(middle, PartFunctionType.FrontWeb, false);
                        Point3D[] flange = _GetWebPoints(middle, PartFunctionType.BottomFlange, false);
                        _GetWebPoints(middle, PartFunctionType.TopFlange, false);
                        // A range gets a hole only when a bottom flange is found at its middle:
                        // the result must not be null, and its first X must not be
                        // double.MinValue.
                        if (flange != null && flange[0].X != double.MinValue)
                        {
                            CamHole camHole = new CamHole();
                            camHole.niv = Niveau.N2;
                            camHole.Ref = PercageRef.Milieu;
                            camHole.Dia = 2.0;
                            camHole.Type = CamHoleType.Nocken;
                            camHole.HoleType = HoleType.Through;
                            Point3D[] frontWeb = _GetWebPoints(middle, PartFunctionType.FrontWeb, true);
                            Point3D[] backWeb = _GetWebPoints(middle, PartFunctionType.BackWeb, true);
                            Point3D[] topFlange = _GetWebPoints(middle, PartFunctionType.TopFlange, true);
                            Point3D[] bottomFlange = _GetWebPoints(middle, PartFunctionType.BottomFlange, true);
                            double frontWebThickness = frontWeb[1].Y - frontWeb[0].Y;
                            if (double.IsInfinity(frontWebThickness))
                            {
                                frontWebThickness = 0.0;
                            }
                            double backWebThickness = backWeb[1].Y - backWeb[0].Y;
                            if (double.IsInfinity(backWebThickness))
                            {
                                backWebThickness = 0.0;
                            }
                            double topFlangeThickness = topFlange[1].Z - topFlange[0].Z;
                            if (double.IsInfinity(topFlangeThickness))
                            {
                                topFlangeThickness = 0.0;
                            }
                            double bottomFlangeThickness = bottomFlange[1].Z - bottomFlange[0].Z;
                            if (double.IsInfinity(bottomFlangeThickness))
                            {
                                bottomFlangeThickness = 0.0;
                            }
                            double bottomFlangeWidth = bottomFlange[1].Y - bottomFlange[0].Y;
                            if (double.IsInfinity(bottomFlangeWidth))
                            {
                                bottomFlangeWidth = 0.0;
                            }
                            // V0 here is the bottom flange's Y width, where the stiffener holes
                            // use the web height. V2 and V3 again take the thicker flange and the
                            // thicker web.
                            camHole.V0 = bottomFlangeWidth;
                            camHole.V1 = 0.0;
                            camHole.V2 = topFlangeThickness;
                            if (bottomFlangeThickness > topFlangeThickness)
                            {
                                camHole.V2 = bottomFlangeThickness;
                            }
                            camHole.V3 = frontWebThickness;
                            if (backWebThickness > frontWebThickness)
                            {
                                camHole.V3 = backWebThickness;
                            }
                            // The hole lies at the range middle in X, on flange[1].Y of the bottom
                            // flange in Y and at the front web's web[1].Z in Z, all relative to
                            // the origin.
                            camHole.X = middle - origin.X;
                            camHole.Y = flange[1].Y - origin.Y;
                            camHole.Z = web[1].Z - origin.Z;
                            _cCamExportPart.Hole.Add(camHole);
                        }
                    }
                }
            }
        }
    }
}
