/*
 * Turns a part hole into machining output: a punch at the hole centre, a contour profile built
 * through NewProfile, or a set of macro-tool operations. DrafterHole is the entry point and picks
 * the route from the hole's process, status, quality, per-hole table entries and the tooling
 * grants. It hands sloped drilled holes to DrafterDrill and tool codes containing "S_" to
 * DrafterMacroTool. For bevel-origin holes it first runs DrafterPuncher, which deletes a matching
 * profile found through wm, and only then adds the punch. Macro-tool lists are kept in wn, keyed
 * by hole, across calls.
 */
using Actcut.ActcutModelManager;
using Actcut.ResourceManager;
using Solrozo.BaseUI;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        /// <summary>
        /// Holes whose status is Active produce no output in either handled case, and processes
        /// other than the four dedicated shapes and Drilling are ignored. Each break inside the
        /// nested ifs leaves the whole switch, so a successful macro tool or true-hole profile ends
        /// the method without the fallback punch or profile.
        /// </summary>
        private void DrafterHole(IContext context, PartHole pi, SolrozoCamDrafterToolingGrants toolingGrants)
        {
            bool deleteProfile = false;
            // deleteProfile only has an effect for the dedicated-machine shapes, and only when
            // HMillEnabled is set, where it makes DrafterPuncher run before anything is added.
            if (pi.Origin == ToolingOrigin.Bevel && (aek || aej))
            {
                deleteProfile = true;
            }
            switch (pi.Process)
            {
                //fori macchine dedicate
                case PartHoleProcess.HPolygonal:
                case PartHoleProcess.HRound:
                case PartHoleProcess.HRectangular:
                case PartHoleProcess.HOval:
                    if (pi.Status != ToolingStatus.Active)
                    {
                        if (toolingGrants.HMillEnabled)
                        {
                            if (deleteProfile)
                            {
                                DrafterPuncher(context, pi);
                            }
                            // A tool code containing "S_" first tries the macro route; if
                            // DrafterMacroTool finds no macro tools it returns false and the code
                            // falls through to the single punch below.
                            if (pi.ToolCode.Contains("S_"))
                            {
                                if (DrafterMacroTool(context, pi))
                                {
                                    break;
                                }
                            }
                        }
                        // Reached when HMillEnabled is off or the macro route produced nothing;
                        // the punch goes at the midpoint of the hole contour with the hole depth.
                        Path3D mainContour = pi.GetContour(false);
                        wm.AddPunch(pi.ToolCode, mainContour.MidPoint.X, mainContour.MidPoint.Y, 0, pi.Depth);
                    }
                    break;
                case PartHoleProcess.Drilling:
                    // Either the drilling or the pointing grant is enough; a nonzero SlopedAngle
                    // sends the hole to DrafterDrill, and none of the table lookups below run.
                    if (pi.Status != ToolingStatus.Active && (toolingGrants.DrillingEnabled || toolingGrants.PointingEnabled))
                    {
                        if (pi.SlopedAngle != 0)
                        {
                            DrafterDrill(context, pi);
                        }
                        else
                        {
                            bool skipAll = false;
                            bool approachHole = false;
                            // Entries 22 and 3 of the per-hole tooling table list hole ids: 22
                            // forces the plain contour with a right-hand tab and skips the
                            // true-hole branch, 3 asks for an approach start on
                            // the outer contour.
                            if (toolingGrants.HoleSpecificTooling != null &&
                                toolingGrants.HoleSpecificTooling.TryGetValue(22, out List<int> intIds))
                            {
                                skipAll = intIds.Contains(pi.Id);
                            }
                            if (toolingGrants.HoleSpecificTooling != null &&
                               toolingGrants.HoleSpecificTooling.TryGetValue(3, out intIds))
                            {
                                approachHole = intIds.Contains(pi.Id);
                            }
                            // The same contour, passed through ReverseIfCircle, feeds both the
                            // true-hole profile and the final profile.
                            Path3D cutPath = ReverseIfCircle(pi.GetContour(false));
                            // A tapered hole under TrueHoleEnabled gets a profile with the fixed
                            // tool code STR_TUB_DRILL_PUNCH_VDB and depth 0 instead of its own
                            // tool code and depth, unless entry 22 lists the hole.
                            if (!skipAll)
                                if (toolingGrants.TrueHoleEnabled && pi.Quality == PartHoleQuality.Tapered)
                                {
                                    NewProfile(context, cutPath.Curves, SolrozoCamDrafterConstants.Tooling.PartHole,
                                        SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0, null, Constants.STR_TUB_DRILL_PUNCH_VDB, 0, null,
                                        sections.Auto, null);
                                    break;
                                }
                            // Runs after the true-hole check, so a tapered hole under
                            // TrueHoleEnabled reaches the macro route only when entry 22 lists it.
                            if (toolingGrants.HMillEnabled && pi.ToolCode.Contains("S_"))
                            {
                                if (DrafterMacroTool(context, pi))
                                    break;
                            }
                            // Auto is the default tab; only holes listed in entry 22 get Right.
                            sections prefTab = sections.Auto;
                            if (skipAll)
                            {
                                prefTab = sections.Right;
                            }
                            Jalvavel.Solrozo.Base.Model.StartingPointSolrozo startPoint = null;
                            SolrozoCamDrafterConstants.MachiningSide? drillSide = null;
                            // The start point comes from the first curve of pi.Path3D, not from
                            // cutPath; only an arc or a circle yields one, and for any other first
                            // curve both startPoint and drillSide stay null, so the profile is
                            // built as for a hole without the approach entry.
                            if (approachHole)
                            {
                                ICurve3D outCurve = pi.Path3D.Curves.First();
                                if (outCurve != null)
                                {
                                    Point3D point3d = null;
                                    switch (outCurve.CurveType)
                                    {
                                        case CurveType.Arc:
                                            point3d = ((Arc3D)outCurve).StartPoint;
                                            break;
                                        case CurveType.Circle:
                                            point3d = ((Circle3D)outCurve).StartPoint;
                                            break;
                                        default:
                                            break;
                                    }


                                    if (point3d != null)
                                    {
                                        startPoint = ConvertGeometriesLeadcut(point3d.X, point3d.Y, false);
                                        drillSide = SolrozoCamDrafterConstants.MachiningSide.External;
                                    }
                                }
                            }
                            // For example, a hole listed in both entries 22 and 3 whose first
                            // curve is a circle gets a Right tab, a start point at the circle's
                            // start and the External side.
                            NewProfile(context, cutPath.Curves, SolrozoCamDrafterConstants.Tooling.PartHole,
                                         SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0, null, pi.ToolCode, pi.Depth, startPoint,
                                         prefTab, drillSide);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Uses GetContour(true), unlike the other methods, and keeps only straight segments,
        /// dropping arcs and circles; a null contour or one with no segments produces nothing.
        /// </summary>
        private void DrafterDrill(IContext context, PartHole pi)
        {
            Path3D cutPath = pi.GetContour(true);
            if (cutPath == null || cutPath.Curves == null)
                return;

            List<ICurve3D> curves = cutPath.Curves;
            var lineContours = curves.Where(curve => curve.CurveType == CurveType.Segment).ToList();
            if (lineContours.Count == 0)
                return;
            // The start point is taken from the first segment, then Position is set to 0 and
            // ExtraLenghtIn to 5; the profile uses the Left tab and depth 0 rather than the hole
            // depth.
            Jalvavel.Solrozo.Base.Model.StartingPointSolrozo startPoint = ConvertGeometriesLeadcut(lineContours[0]);
            startPoint.Position = 0;
            startPoint.ExtraLenghtIn = 5;
            NewProfile(context, lineContours, SolrozoCamDrafterConstants.Tooling.PartHole,
                        SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0, null, pi.ToolCode, 0,
                        startPoint, sections.Left);
        }

        /// <summary>
        /// Returns true when at least one macro tool exists for the hole, which tells the caller to
        /// skip its own punch or profile. The list is looked up in wn by hole and built with
        /// SolrozoCamDrafterRscEditor only on the first request, so an empty list is stored as well
        /// and the editor is not rerun for that hole.
        /// </summary>
        private bool DrafterMacroTool(IContext context, PartHole pi)
        {
            Path3D cutPath = pi.GetContour(false);
            if (!wn.TryGetValue(pi, out List<SolrozoCamDrafterRscEditor.MacroTool> prItems))
            {
                SolrozoCamDrafterRscEditor editor = new SolrozoCamDrafterRscEditor(context, wl);
                prItems = editor.GetMacroToolList(pi);
                wn.Add(pi, prItems);
            }
            if (prItems.Count == 0)
                return false;
            foreach (var macroTool in prItems)
            {
                // Tools that are not cut tools each become a punch at the contour midpoint with
                // the hole depth, so all of them share that one point.
                if (!macroTool.IsCutTool)
                {
                    wm.AddPunch(macroTool.ToolCode, cutPath.MidPoint.X, cutPath.MidPoint.Y, 0, pi.Depth);
                    continue;
                }

                // Cut tools become a full circle centred on the contour midpoint with half the
                // tool diameter as radius, so a diameter of 12 gives a radius of 6, always on the
                // External side.
                Path3D path = new Path3D();

                path.Curves.Add(new Circle3D(cutPath.MidPoint, macroTool.Diameter / 2));
                path = ReverseIfCircle(path);
                NewProfile(context, path.Curves, SolrozoCamDrafterConstants.Tooling.PartHole,
                             SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0, null, macroTool.ToolCode, 0, null,
                             sections.Auto, SolrozoCamDrafterConstants.MachiningSide.External);
            }
            return true;
        }

        /// <summary>
        /// Walks profiles with wm.FirstProfile and wm.NextProfile until the returned index is not
        /// positive, and deletes the first profile whose first element matches the hole, so at most
        /// one profile is removed per call.
        /// </summary>
        private void DrafterPuncher(IContext context, PartHole pi)
        {
            int elementType = 0;
            double centerX = 0, centerY = 0, startX = 0, startY = 0, endX = 0, endY = 0;
            int direction = 0;
            double z = pi.GetContour(false).MidPoint.Z;
            for (int profileIndex = wm.FirstProfile(out int geoIndex); profileIndex > 0; profileIndex = wm.NextProfile(ref geoIndex))
            {
                int currElement = wm.FirstElement(profileIndex, ref elementType);
                // Profiles with no first element, with an elementType other than 1, or whose first
                // element has a nonzero ChamferType are skipped.
                if (currElement <= 0 || elementType != 1)
                {
                    continue;
                }
                if (wm.GetChamfer(currElement).ChamferType != 0)
                {
                    continue;
                }
                wm.GetArc(currElement, ref centerX, ref centerY, ref startX, ref startY, ref endX, ref endY, ref direction);
                // The arc is built at the z of the hole contour midpoint from the end, centre and
                // start values read by GetArc, and only its radius and centre are compared.
                Arc3D arc3d = new Arc3D(new Point3D(endX, endY, z),
                                        new Point3D(centerX, centerY, z),
                                        new Point3D(startX, startY, z), 0.1);
                // A match needs the arc diameter within 0.0001 of pi.Diameter and the centre
                // within 0.01 of the contour midpoint; for example, an arc of radius 4 matches a
                // hole of diameter 8 centred at the same point.
                if (Math.Abs(2 * arc3d.Radius - pi.Diameter) < 0.0001 &&
                    Point3D.Distance(arc3d.Center, pi.GetContour(false).MidPoint, 8) < 0.01)
                {
                    wm.DeleteProfile(profileIndex);
                    return;
                }
            }
        }
    }
}
