/*
 * Derives nesting settings for a part from its milling macros, and adds or edits machining on the
 * part: scribing marks offset from its end breaks, and variable bevels on a plate outline. Each
 * method reads the part's toolings through GetToolings and writes back through AddTooling,
 * RemoveTooling or by changing chamfer objects in place, so calling them changes the part.
 * AddCutHelpScribing adds missing end breaks only for the time it needs them and removes them
 * before it returns. ConvertToVariableBevel walks the outline curves in order, and what it does at
 * one curve depends on chamfers it already changed at earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public sealed partial class Part : Cam3DList<ICam3DItem>, IEquatable<Part>, ICam3DItemView<PartView>, ICam3DItem, ICloneable, IDisposable, ICam3DListView<PartStructuresView, PartStructureView>, ICam3DListView<PartToolingsView, PartToolingView>
    {
        /// <summary>
        /// Folds the CutToLength and X values of every milling macro into one result; non-milling
        /// macros and macros whose info can't be read are ignored, so a part with no such macros
        /// yields Yes, Yes and true.
        /// </summary>
        public MillingMacroNestingInfo GetNestingAutorisation()
        {
            // Never reassigned, so the returned third value is always Yes.
            MillingMacroNestingInfoValue x = MillingMacroNestingInfoValue.Yes;
            // Starts true and turns false as soon as any readable milling macro reports X false;
            // it never goes back to true.
            bool flipCheck = true;
            // Ranked PincherOppositeSide over No over Yes: a later Yes never undoes No, but
            // PincherOppositeSide overrides both. For CutToLength values Yes, No, Yes the result
            // is No; for No, PincherOppositeSide it is PincherOppositeSide.
            MillingMacroNestingInfoValue flip = MillingMacroNestingInfoValue.Yes;
            if (this.GetToolings() != null)
            {
                foreach (PartMacro macro in this.GetToolings().Macros)
                {
                    if (macro.Process == PartMacroProcess.Milling)
                    {
                        MillingMacroNestingInfo nestingInfo = null;
                        try
                        {
                            // Any exception from GetNestingInfo is swallowed and the macro is
                            // skipped; only ArgumentNullException is logged, with the macro name.
                            nestingInfo = macro.GetNestingInfo();
                        }
                        catch (Exception ex)
                        {
                            nestingInfo = null;
                            if (ex is ArgumentNullException)
                                Log.WriteLog(ex, "GetIMCNestingAutorization: IMC macro not found:" + macro.Name, "", false);
                        }
                        if (nestingInfo != null)
                        {
                            MillingMacroNestingInfoValue z = nestingInfo.CutToLength;
                            if (z != MillingMacroNestingInfoValue.No)
                            {
                                if (z == MillingMacroNestingInfoValue.PincherOppositeSide)
                                {
                                    flip = MillingMacroNestingInfoValue.PincherOppositeSide;
                                }
                            }
                            else if (flip != MillingMacroNestingInfoValue.PincherOppositeSide)
                            {
                                flip = MillingMacroNestingInfoValue.No;
                            }
                            if (!nestingInfo.X)
                                flipCheck = false;
                        }
                    }
                }
            }
            // The computed flip state and flipCheck go out in a new info object together with a
            // fixed false and the constant Yes.
            return new MillingMacroNestingInfo(false, flip, x, flipCheck);
        }
        /// <summary>
        /// Builds scribings along the front and back breaks, shifted away from them by gap and, for
        /// straight lines, cut down to about length around their midpoint. Results are keyed by
        /// break Id; each kept scribing is also added to the part. Profiles outside I, L, U, M and
        /// B yield an empty dictionary.
        /// </summary>
        public Dictionary<int, List<PartScribing>> AddCutHelpScribing(double gap, double length, bool webCut = true, bool flangeCut = false, bool webScribing = true, bool topFlangeScribing = false, bool bottomFlangeScribing = false)
        {
            Dictionary<int, List<PartScribing>> outMachCurves = new Dictionary<int, List<PartScribing>>();
            Profile profile = this.GetProfile();
            if (profile != null)
            {
                if (profile.Type == SectionType.I || profile.Type == SectionType.L || profile.Type == SectionType.U || profile.Type == SectionType.M || profile.Type == SectionType.B)
                {
                    // Only the first break found on each side is used; further breaks on the same
                    // side are ignored.
                    PartBreak breakFront = null, breakBack = null;
                    if (this.GetToolings().Breaks != null)
                    {
                        if (this.GetToolings().Breaks.Count > 0)
                        {
                            // controlliamo se ci sono dei break
                            foreach (PartBreak brk in this.GetToolings().Breaks)
                            {
                                if (brk.Side == PartBreakSide.Front)
                                {
                                    if (breakFront == null)
                                    {
                                        breakFront = brk;
                                    }
                                }
                                else if (brk.Side == PartBreakSide.Back)
                                {
                                    if (breakBack == null)
                                    {
                                        breakBack = brk;
                                    }
                                }
                            }
                        }
                    }
                    // Holds the placeholder breaks created below so they can be removed once their
                    // scribings exist.
                    List<PartBreak> tempBreaks = new List<PartBreak>();

                    if (breakFront == null)
                    {
                        // With no break on this side, a zero-parameter web break stands in for it
                        // and is added to the part, so ConvertToScribing works on a break that
                        // belongs to the part.
                        breakFront = new PartBreak(PartBreakType.Web, PartBreakSide.Front, 0, 0);
                        this.AddTooling(breakFront, -1);
                        tempBreaks.Add(breakFront);
                    }
                    if (breakBack == null)
                    {
                        breakBack = new PartBreak(PartBreakType.Web, PartBreakSide.Back, 0, 0);
                        this.AddTooling(breakBack, -1);
                        tempBreaks.Add(breakBack);
                    }
                    foreach (PartBreak brk in new List<PartBreak> { breakFront, breakBack })
                    {
                        // A break is processed only if its type matches the enabled cut flags;
                        // Both needs either flag.
                        if (!((brk.Type == PartBreakType.Web && webCut) || (brk.Type == PartBreakType.Flange && flangeCut) || (brk.Type == PartBreakType.Both && (flangeCut || webCut))))
                            continue;
                        List<PartScribing> outCurves = brk.ConvertToScribing(true, true);
                        if (outCurves != null && outCurves.Count > 0)
                        {
                            var outList = new List<PartScribing>();
                            foreach (PartScribing scr in outCurves)
                            {
                                // Curves on planes whose scribing flag is off are dropped; the
                                // kept ones are added to outList before they are moved, but the
                                // list holds the same objects, so it sees the changes below.
                                if (!((scr.Plane == PartPlane.FrontWeb && webScribing) || (scr.Plane == PartPlane.TopFlange && topFlangeScribing) || (scr.Plane == PartPlane.BottomFlange && bottomFlangeScribing)))
                                    continue;
                                outList.Add(scr);
                                // traslo la curva
                                double gapDistance = 0;
                                double angle = 0;

                                if (scr.Plane == PartPlane.FrontWeb)
                                {
                                    if (brk.Type == PartBreakType.Web || brk.Type == PartBreakType.Both)
                                        angle = Math.Abs(brk.WebAngle);
                                }
                                else if (scr.Plane == PartPlane.TopFlange || scr.Plane == PartPlane.BottomFlange)
                                {
                                    if (brk.Type == PartBreakType.Flange || brk.Type == PartBreakType.Both)
                                        angle = Math.Abs(brk.FlangeAngle);
                                }
                                // The shift along X is gap / sin(90 - angle), which is gap /
                                // cos(angle), measured along the part axis. With gap 10 and angle
                                // 60 it is 20, and with angle 0 it is just gap. Front scribings
                                // move in +X and back scribings in −X.
                                if (brk.Side == PartBreakSide.Front)
                                {
                                    gapDistance = gap / Math.Sin(Utility.DegreesToRadians(90 - angle));
                                }
                                else if (brk.Side == PartBreakSide.Back)
                                {
                                    gapDistance = -(gap / Math.Sin(Utility.DegreesToRadians(90 - angle)));
                                }

                                scr.Path.Translate(new Vector3D(gapDistance, 0, 0));

                                // Only a scribing made of one straight segment that is longer than
                                // length gets trimmed; arcs, multi-curve paths and shorter lines
                                // keep their full extent.
                                if (scr.Path.Curves.Count == 1 && scr.Path.Curves[0].CurveType == CurveType.Line)
                                {
                                    if (length < scr.Path.Length)
                                    {
                                        // Half-length projected onto the axis across the plane (Y
                                        // on the web, Z on a flange). If the line is tilted by
                                        // angle from that axis, cutting at midpoint ± length2
                                        // leaves a segment of about length. With length 100 and
                                        // angle 0, the cuts fall at midpoint ±50.
                                        double length2 = Math.Cos(Utility.DegreesToRadians(angle)) * length / 2;
                                        PlanarSurface plane = null, plane2 = null;
                                        if (scr.Plane == PartPlane.FrontWeb)
                                        {
                                            plane = new PlanarSurface(new Point3D(scr.Path.MidPoint.X, scr.Path.MidPoint.Y + length2, scr.Path.MidPoint.Z), Vector3D.AxisY);
                                            plane2 = new PlanarSurface(new Point3D(scr.Path.MidPoint.X, scr.Path.MidPoint.Y - length2, scr.Path.MidPoint.Z), Vector3D.AxisY);
                                        }
                                        else if (scr.Plane == PartPlane.TopFlange || scr.Plane == PartPlane.BottomFlange)
                                        {
                                            plane = new PlanarSurface(new Point3D(scr.Path.MidPoint.X, scr.Path.MidPoint.Y, scr.Path.MidPoint.Z + length2), Vector3D.AxisZ);
                                            plane2 = new PlanarSurface(new Point3D(scr.Path.MidPoint.X, scr.Path.MidPoint.Y, scr.Path.MidPoint.Z - length2), Vector3D.AxisZ);
                                        }

                                        Segment3D curve = (Segment3D)scr.Path.Curves[0];
                                        Point3D p1, p2;
                                        PlaneLineIntersectionType intersectPoint, intersectPoint2;
                                        // The cut nearer the start coordinate is applied to
                                        // StartPoint, so the segment keeps its direction after
                                        // trimming.
                                        if (scr.Plane == PartPlane.FrontWeb ? curve.StartPoint.Y < curve.EndPoint.Y : curve.StartPoint.Z < curve.EndPoint.Z)
                                        {
                                            intersectPoint = PlanarSurface.Intersection(plane2, new Line3D(curve), out p1);
                                            intersectPoint2 = PlanarSurface.Intersection(plane, new Line3D(curve), out p2);
                                        }
                                        else
                                        {
                                            p2 = null; p1 = null;
                                            intersectPoint = PlanarSurface.Intersection(plane, new Line3D(curve), out p1);
                                            intersectPoint2 = PlanarSurface.Intersection(plane2, new Line3D(curve), out p2);
                                        }
                                        // An endpoint moves only when the plane meets the line in
                                        // exactly one point; otherwise that end stays where it
                                        // was.
                                        if (intersectPoint == PlaneLineIntersectionType.UniquePoint)
                                        {
                                            curve.StartPoint = p1;
                                        }

                                        if (intersectPoint2 == PlaneLineIntersectionType.UniquePoint)
                                        {
                                            curve.EndPoint = p2;
                                        }
                                    }
                                }
                                this.AddTooling(scr, -1);
                            }
                            // An entry is added even when every curve was filtered out, leaving an
                            // empty list for that break.
                            outMachCurves.Add(brk.Id, outList);
                        }
                    }
                    // Placeholder breaks are removed after their scribings were added, so only the
                    // scribings stay on the part.
                    foreach (PartBreak brk in tempBreaks)
                    {
                        RemoveTooling(brk);
                    }
                }
            }
            return outMachCurves;
        }

        /// <summary>
        /// For a plate's outline contour with more than one chamfer, turns single-curve V chamfers
        /// into Variable chamfers. Where the corner to the next curve is shallow, it carries the
        /// next curve's bevel into Angle2 so the bevel changes along the curve. Returns true if any
        /// chamfer was added or changed.
        /// </summary>
        public bool ConvertToVariableBevel()
        {
            bool changed = false;
            Profile profile = this.GetProfile();
            if ((profile != null) && (profile.Type == SectionType.Plate))
            {
                PartToolings toolings = this.GetToolings();
                PartContour outline = toolings?.Contours?.Where(c => (c.Type == PartContourType.Outline))?.FirstOrDefault();
                if (outline != null)
                {
                    List<PartChamfer> chamfers = outline.GetChamfers();

                    if (chamfers != null && chamfers.Count > 1)
                    {
                        for (int i = 0; i < outline.Path3D.Curves.Count; ++i)
                        {
                            ICurve3D curve = outline.Path3D.Curves[i];
                            // Wraps around so the last curve is paired with the first, treating
                            // the outline as closed.
                            int nextIndex = (i + 1) % outline.Path3D.Curves.Count;
                            ICurve3D curveNext = outline.Path3D.Curves[nextIndex];

                            Vector3D vector1 = new Vector3D(curve.EndPoint - curve.StartPoint);
                            Vector3D vector2 = new Vector3D(curveNext.EndPoint - curveNext.StartPoint);
                            // Signed turn about Z between the two curve directions; collinear
                            // curves give 0, which is below the π/4 limit used below.
                            double angle = Vector3D.AngleBetween(vector1, vector2, Vector3D.AxisZ);

                            PartChamfer prevChamfer = chamfers.Where(c => c.Type == PartChamferType.V && c.CurvesId.Contains(i)).FirstOrDefault();
                            // A V chamfer spanning several curves is left as it is; prevChamfer is
                            // already filtered to V, so only the curve count decides here.
                            if (prevChamfer != null && (prevChamfer?.Type != PartChamferType.V || prevChamfer?.CurvesId?.Count > 1))
                            {
                                continue;
                            }

                            // The next curve's chamfer may already be Variable because an earlier
                            // step converted it, for example the first curve when the loop reaches
                            // the last one.
                            PartChamfer chamfer = chamfers.Where(c => (c.Type == PartChamferType.V || c.Type == PartChamferType.Variable) && c.CurvesId.Contains(nextIndex)).FirstOrDefault();
                            if (chamfer?.CurvesId?.Count > 1 || (chamfer?.Type != PartChamferType.V && chamfer?.Type != PartChamferType.Variable))
                            {
                                chamfer = null;
                            }
                            if (prevChamfer == null && chamfer != null)
                            {
                                // At π/4 or more no chamfer is added; the branch below only drops
                                // the carried angle when the angle is strictly greater, so exactly
                                // π/4 is handled differently in the two branches.
                                if (!(angle < (Math.PI * 0.25)))
                                {
                                    continue;
                                }

                                // The new chamfer covers only curve i; it starts at no bevel and
                                // ends at the next curve's angle.
                                PartChamfer varChamfer = new PartChamfer(PartChamferType.Variable, PartChamferSide.None);
                                varChamfer.ContourId = outline.Id;
                                varChamfer.CurvesId.Add(i);
                                // A Top or already-Variable angle is kept; a Bottom V angle is
                                // negated, matching the sign folding applied to converted chamfers
                                // below.
                                int sideMultiplier = (chamfer.Side == PartChamferSide.Top || chamfer.Type == PartChamferType.Variable) ? 1 : -1;
                                varChamfer.Angle = 0;
                                varChamfer.Angle2 = sideMultiplier * chamfer.Angle;
                                this.AddTooling(varChamfer, -1);
                                changed = true;
                            }
                            else if (prevChamfer != null)
                            {
                                if (prevChamfer.Side == PartChamferSide.Bottom)
                                {
                                    // The bottom-side bevel becomes a negative angle before the
                                    // side is cleared to None, so the sign alone keeps the side.
                                    prevChamfer.Angle *= -1;
                                }
                                prevChamfer.Type = PartChamferType.Variable;
                                prevChamfer.Side = PartChamferSide.None;
                                changed = true;
                                
                                // If the corner is sharper than π/4 or the next curve has no
                                // usable chamfer, the bevel on this curve does not change toward
                                // its end.
                                if (angle > (Math.PI * 0.25) || chamfer == null)
                                {
                                    prevChamfer.Angle2 = 0;
                                }
                                else
                                {
                                    int sideMultiplier = (chamfer.Side == PartChamferSide.Top || chamfer.Type == PartChamferType.Variable) ? 1 : -1; // Manda in angle2
                                    prevChamfer.Angle2 = sideMultiplier * chamfer.Angle;
                                }
                            }
                        }
                    }
                }
            }
            return changed;
        }
    }
}
