/*
 * Turns the scribing paths on the girder's web-flange parts into holes for the CAM export part,
 * and also holds helpers that find a drawing entity and build section planes. _ExecutePart gathers
 * scribing paths from the parts listed by dfGetFaceDictionnaryParts and brings each into one frame
 * through a chain of stored matrices. It then groups the paths' midpoint X values into ranges and
 * adds one hole per range to _cCamExportPart.Hole. Hole sizes and positions come from section
 * bounds that _GetWebPoints fetches at each range's X for the front web, back web and both
 * flanges. Besides the guarded fields, it reads the matrices, _bBox and _options, which must be
 * set before it runs.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam.Blocs;
using Jalvavel.Processes.Base.Link;
using devDept.Eyeshot.Entities;

using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;
using Point3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;

namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    public partial class Export : 
        IProjectExport,
        ILinkExport
    {
        #region Methods
        /// <summary>
        /// Adds at most one hole per grouped X range, so parts whose scribings sit close together
        /// in X share a single hole; if no paths or no bottom-flange bounds are found, the hole
        /// list is left unchanged.
        /// </summary>
        private void _ExecutePart()
        {
            // Nothing is exported unless these four fields are set and the project has at least
            // one assembly.
            if (_cam3D != null && _cCamExportPart != null && _origCornerLeft != null && _longSideDir != null)
            {
                if (_cam3D.ProjectStructure.Assemblies.GetFirst() != null)
                {
                    // Only parts of the Web_Flange function are scanned; a null or empty id list
                    // ends the method with no holes.
                    List<int> ids = dfGetFaceDictionnaryParts(PartFunctionType.Web_Flange);
                    if (ids != null && ids.Count > 0)
                    {
                        // X comes from _origCornerLeft, Y from _longSideDir, and Z is midway between the two. For _origCornerLeft.Z
                        // = 0 and _longSideDir.Z = 400, center.Z is 200.
                        devDept.Geometry.Point3D center = new devDept.Geometry.Point3D(_origCornerLeft.X, _longSideDir.Y, _origCornerLeft.Z + (_longSideDir.Z - _origCornerLeft.Z) / 2);
                        // Holds the paths whose midpoint X values drive the grouping below.
                        List<ValvoNia.Cad.Geometry.Geometry3D.Path3D> paths = new List<ValvoNia.Cad.Geometry.Geometry3D.Path3D>();
                        foreach (int id in ids)
                        {
                            // Ids missing from _partsIdDic are skipped; the dictionary value, not
                            // the id itself, is what GetItemById receives.
                            if (_partsIdDic != null && _partsIdDic.ContainsKey(id))
                            {
                                Part part = _cam3D.ProjectStructure.Parts.GetItemById(_partsIdDic[id]);
                                if (part != null)
                                {
                                    List<PartScribing> ss = part.GetToolings().Scribings;
                                    if (ss != null && ss.Count > 0)
                                    {
                                        foreach (ValvoNia.Cad.Cam3D.Toolings.PartScribing s in ss)
                                        {
                                            ValvoNia.Cad.Geometry.Geometry3D.Path3D p = (Path3D)s.Path.Clone();
                                            // The per-part matrix is applied first, and only when
                                            // one is stored for this id; the three shared matrices
                                            // then follow in a fixed order, since matrix
                                            // transforms generally do not commute and swapping
                                            // them would place the path elsewhere.
                                            if (_transformationMatrixDic != null && _transformationMatrixDic.ContainsKey(id))
                                            {
                                                p.TransformBy(new Transformation3D(_transformationMatrixDic[id]));
                                            }
                                            p.TransformBy(new Transformation3D(_matRootManchAss));
                                            p.TransformBy(new Transformation3D(_matAssemblyMan));
                                            p.TransformBy(new Transformation3D(_matManToPre));
                                            paths.Add(p);
                                        }
                                    }
                                }
                            }
                        }
                        // Extra paths from _bradavanPath are merged in only when AddDeltaX is set; they are
                        // not transformed here.
                        if (_options.AddDeltaX && _bradavanPath.Count > 0)
                        {
                            foreach (ValvoNia.Cad.Geometry.Geometry3D.Path3D c in _bradavanPath)
                            {
                                paths.Add(c);
                            }
                        }

                        if (paths.Count > 0)
                        {
                            // xs holds [start, end] ranges; pts holds each distinct midpoint X in
                            // ascending order, because a SortedSet both drops duplicates and
                            // enumerates sorted.
                            List<double[]> xs = new List<double[]>();
                            SortedSet<double> pts = new SortedSet<double>();
                            foreach (ValvoNia.Cad.Geometry.Geometry3D.Path3D p in paths)
                            {
                                if (!pts.Contains(p.MidPoint.X))
                                {
                                    pts.Add(p.MidPoint.X);
                                }
                            }

                            // Largest gap in X between a point and the nearest end of a range for
                            // the point to be merged into that range.
                            double delta = 200;

                            // With midpoints 100, 250 and 500, the value 100 opens [100,100]. 250
                            // is 150 past the end, under 200, so the range becomes [100,250]. 500
                            // is 250 past 250, so it opens [500,500]. Because a range grows one
                            // point at a time, it can span far more than delta.
                            foreach (double pt in pts)
                            {
                                bool add = false;
                                if (xs.Count > 0)
                                {
                                    // Ranges are checked in order; the first one that contains or
                                    // can absorb the point stops the loop with add false, so add
                                    // stays true only if no range did.
                                    foreach (double[] wsp in xs)
                                    {
                                        if (pt >= wsp[0] && pt <= wsp[1])
                                        {
                                            add = false;
                                            break;
                                        }
                                        else if (Math.Abs(wsp[0] - pt) < delta && pt < wsp[0])
                                        {
                                            wsp[0] = pt;
                                            add = false;
                                            break;
                                        }
                                        else if (Math.Abs(pt - wsp[1]) < delta && pt > wsp[1])
                                        {
                                            wsp[1] = pt;
                                            add = false;
                                            break;
                                        }
                                        else
                                        {
                                            add = true;
                                        }
                                    }
                                }
                                else
                                {
                                    add = true;
                                }

                                if (add)
                                {
                                    xs.Add(new double[] { pt, pt });
                                }

                            }
                            if (xs.Count > 0)
                            {
                                foreach (double[] r in xs)
                                {
                                    // The hole sits at the middle of the range, e.g. [100,250]
                                    // gives 175. It is then pulled 10 inside the span from
                                    // _bBox[2].X to _bBox[3].X, so a range left of _bBox[2].X = 0 moves
                                    // to 10.
                                    double axeX = r[0] + (r[1] - r[0]) / 2;
                                    if (axeX < _bBox[2].X)
                                    {
                                        axeX = _bBox[2].X + 10;
                                    }
                                    // If the box span is narrower than 20, this second check
                                    // overrides the first and leaves axeX at _bBox[3].X - 10.
                                    if (axeX > _bBox[3].X)
                                    {
                                        axeX = _bBox[3].X - 10;
                                    }
                                    // Untransformed bounds at axeX; ptfw and ptbf supply the hole
                                    // position below.
                                    devDept.Geometry.Point3D[] ptfw = _GetWebPoints(axeX, part_function: PartFunctionType.FrontWeb);
                                    devDept.Geometry.Point3D[] ptbf = _GetWebPoints(axeX, part_function: PartFunctionType.BottomFlange);
                                    devDept.Geometry.Point3D[] pttf = _GetWebPoints(axeX, part_function: PartFunctionType.TopFlange);
                                    // A null result, or double.MinValue as the X of its first
                                    // point, is treated as no bottom-flange bounds at this X, and
                                    // no hole is made for the range.
                                    if (ptbf != null && ptbf[0].X != double.MinValue)
                                    {
                                        // These hole settings are the same for every hole; only
                                        // the V values and the position vary.
                                        CamHole hole = new CamHole();
                                        hole.Type = CamHoleType.P_FILETAGE;
                                        ((CamBNiv)hole).niv = Niveau.else__9;
                                        hole.HoleType = HoleType.Triangle_2_Svg;
                                        hole.Ref = PercageRef.IREF1TY;
                                        hole.Dia = 3;
                                        double deltaBottom = 0;
                                        double deltaFront = 0;
                                        double deltaBack = 0;
                                        double drillL = 0;
                                        double drillD = 0;

                                        // These calls pass transform: true, unlike those above,
                                        // and their bounds give the hole's extents rather than its
                                        // position.
                                        devDept.Geometry.Point3D[] ptfb = _GetWebPoints(axeX, part_function: PartFunctionType.FrontWeb, transform: true);
                                        devDept.Geometry.Point3D[] ptba = _GetWebPoints(axeX, part_function: PartFunctionType.BackWeb, transform: true);
                                        devDept.Geometry.Point3D[] ptts = _GetWebPoints(axeX, part_function: PartFunctionType.TopFlange, transform: true);
                                        devDept.Geometry.Point3D[] ptto = _GetWebPoints(axeX, part_function: PartFunctionType.BottomFlange, transform: true);

                                        // Each extent is the second bound point minus the first;
                                        // an infinite difference is replaced by 0 so the V values
                                        // stay finite.
                                        deltaFront = ptfb[1].Y - ptfb[0].Y;
                                        if (double.IsInfinity(deltaFront)) { deltaFront = 0; }
                                        deltaBack = ptba[1].Y - ptba[0].Y;
                                        if (double.IsInfinity(deltaBack)) { deltaBack = 0; }
                                        drillL = ptts[1].Z - ptts[0].Z;
                                        if (double.IsInfinity(drillL)) { drillL = 0; }
                                        drillD = ptto[1].Z - ptto[0].Z;
                                        if (double.IsInfinity(drillD)) { drillD = 0; }
                                        deltaBottom = ptto[1].Y - ptto[0].Y;
                                        if (double.IsInfinity(deltaBottom)) { deltaBottom = 0; }

                                        // V0 is the bottom flange's Y extent; V1 is always 0.
                                        hole.V0 = ValvoNia.Base.Tools.Math.Round(deltaBottom, 4, false);
                                        hole.V1 = 0;
                                        // V2 takes the larger Z extent of the two flanges; for
                                        // example, top 12 and bottom 15 give 15.
                                        hole.V2 = ValvoNia.Base.Tools.Math.Round(drillL, 4, false);
                                        if (drillD > drillL)
                                        {
                                            hole.V2 = ValvoNia.Base.Tools.Math.Round(drillD, 4, false);
                                        }
                                        // V3 likewise takes the larger Y extent of the front and
                                        // back webs.
                                        hole.V3 = ValvoNia.Base.Tools.Math.Round(deltaFront, 4, false);
                                        if (deltaBack > deltaFront)
                                        {
                                            hole.V3 = ValvoNia.Base.Tools.Math.Round(deltaBack, 4, false);
                                        }
                                        // The position is relative to center: X comes from the
                                        // clamped range axis, Y from the bottom flange's second
                                        // bound point and Z from the front web's second bound
                                        // point. For example, axeX 175 with center.X 0 gives X 175
                                        // before rounding.
                                        hole.X = ValvoNia.Base.Tools.Math.Round(axeX - center.X, 4, false);
                                        hole.Y = ValvoNia.Base.Tools.Math.Round(ptbf[1].Y - center.Y, 4, false);
                                        hole.Z = ValvoNia.Base.Tools.Math.Round(ptfw[1].Z - center.Z, 4, false);
                                        _cCamExportPart.Hole.Add(hole);
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Scans _design.Entities linearly and returns the first entity whose EntityData holds an
        /// int equal to entityId; entities with other data are skipped. Returns null when _design
        /// is null, the list is empty or nothing matches.
        /// </summary>
        private Entity _GetEntity(int entityId)
        {
            if (_design != null)
            {
                if (_design.Entities != null && _design.Entities.Count > 0)
                {
                    foreach (Entity entity in _design.Entities)
                    {
                        if (entity.EntityData != null && entity.EntityData is int)
                        {
                            if ((int)entity.EntityData == entityId)
                            {
                                return entity;
                            }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Builds a plane through (x, 0, 0) from the X axis; the overload below also uses it as its
        /// fallback.
        /// </summary>
        private devDept.Geometry.Plane _GetPlan(double x)
        {
            return new devDept.Geometry.Plane(new devDept.Geometry.Point3D(x, 0, 0), devDept.Geometry.Vector3D.AxisX);
        }
        /// <summary>
        /// Builds a plane at a from the direction of b. The computed plane is returned only when
        /// transform is given; in every other case, including a null a or b, the result is the
        /// plane from _GetPlan(0).
        /// </summary>
        private devDept.Geometry.Plane _GetPlan(devDept.Geometry.Point3D a, devDept.Geometry.Vector3D b, devDept.Geometry.Transformation transform = null)
        {
            if (a != null && b != null)
            {
                // Only the direction of b matters here, because b2 is normalized before the cross
                // products.
                devDept.Geometry.Vector3D b2 = (devDept.Geometry.Vector3D)(b as devDept.Geometry.Vector2D).Clone();
                b2.Normalize();
                /*
				*  Z --> b
				*  Y --> d
				*  X --> e
				*  A*b=0, b*c=0, a*b*c=0
				*  https://stackoverflow.com/questions/1984695/compute-cube-vertices-from-a-plane
				* 
				*/
                devDept.Geometry.Vector3D d = devDept.Geometry.Vector3D.Cross(devDept.Geometry.Vector3D.AxisY, b2);
                // d is perpendicular to both the Y axis and b2, and e is perpendicular to b2 and
                // d, so b2, d and e are mutually perpendicular; if b is parallel to the Y axis, d
                // and then e are zero vectors.
                devDept.Geometry.Vector3D e = devDept.Geometry.Vector3D.Cross(b2, d);
                devDept.Geometry.Point3D c = (devDept.Geometry.Point3D)(a as devDept.Geometry.Point2D).Clone();
                if (transform != null)
                {
                    // The plane starts at c with e and b2 as its in-plane directions and is then
                    // moved by transform.
                    devDept.Geometry.Plane p = new devDept.Geometry.Plane(c, e, b2);
                    p.TransformBy(transform);
                    return p;
                }
            }
            return _GetPlan(0);
        }
        /// <summary>
        /// Asks GetFunctionSectionBounds for the bounds of the part_function parts at the section X
        /// = axeXPlm; Y and Z of the point are 0, so only X selects the section. _ExecutePart reads
        /// elements 0 and 1 of the result as two bound points whose differences give extents.
        /// </summary>
        private devDept.Geometry.Point3D[] _GetWebPoints(
            double axeXPlm,
           PartFunctionType part_function = PartFunctionType.Undefined,
           bool transform = false
           )
        {
            return GetFunctionSectionBounds(new Point3D(axeXPlm, 0, 0), part_function, transform);
        }
        #endregion
    }
}
