/*
 * Exports one part hole to the drafter, choosing the output by the hole's process. Drill-like
 * processes become punch hits or HMill macros, punching holes become contour profiles through
 * createProfile, and every other process is skipped. ExportHMill caches each hole's macro tool
 * list in HolesMacroToolings, so the editor is asked at most once per hole. ExportMarking removes
 * the first existing drafter profile whose first element is an unchamfered arc matching the hole's
 * size and centre.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter
{
    using global::Solrozo.NetKernel;
    using Jalvavel.Solrozo.Base;
    using Jalvavel.Solrozo.Base.Interfaces;
    using Jalvavel.Solrozo.Base.Model;
    using Jalvavel.SolrozoCam.Wrapper.Drafter;
    using Jalvavel.SolrozoCam.Wrapper.Interface;
    using ValvoNia.Base;
    using ValvoNia.Cad;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Geometry;
    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Wpm.Implement.Manager;
    using Wpm.Schema.Kernel;

    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        private void ExportPunchHoles(IContext context, PartHole hole, SolrozoCamDrafterToolingGrants solrozoCamDrafterToolingGrants)
        {
            bool holesExist = false;
            // holesExist is true only for imported holes while tagging or scribing is on; it is
            // what triggers ExportMarking below.
            if (hole.Origin == ToolingOrigin.Imported && (this.TagEnabled || this.ScribeEnabled))
            {
                holesExist = true;
            }

            switch (hole.Process)
            {
                case PartHoleProcess.Drilling:
                case PartHoleProcess.Drilled:
                case PartHoleProcess.HDrill:
                case PartHoleProcess.MARKING:
                    {
                        // Deleted drill-like holes produce nothing, even when HMill is enabled.
                        if (hole.Status == ToolingStatus.Deleted) return;

                        if (solrozoCamDrafterToolingGrants.HMillEnabled)
                        {
                            if (holesExist)
                            {
                                ExportMarking(context, hole);
                            }

                            if (hole.ToolCode.Contains(Nested.HM_TOOL_CODE))
                            {
                                // When ExportHMill finds no macro tools it returns false, and the
                                // hole falls through to a plain punch hit at its contour midpoint.
                                if (ExportHMill(context, hole)) return;
                            }
                        }

                        var contour = hole.GetContour(false);
                        this._drafter.AddPunch(hole.ToolCode, contour.MidPoint.X, contour.MidPoint.Y, 0, hole.Depth);
                        return;
                    }
                case PartHoleProcess.Punching:
                    break;
                case PartHoleProcess.NONE:
                case PartHoleProcess.TrueHole:
                    return;
                default:
                    return;
            }

            // Punching holes that are deleted, or that arrive when neither drilling nor pointing
            // is granted, produce no output.
            if (hole.Status != ToolingStatus.Deleted && (solrozoCamDrafterToolingGrants.DrillingEnabled || solrozoCamDrafterToolingGrants.PointingEnabled))
            {
                // Any nonzero sloped angle takes precedence over the true-hole, HMill and per-hole
                // tooling branches below.
                if (hole.SlopedAngle != 0)
                {
                    CreatePunchSloped(context, hole);
                    return;
                }

                var is12 = false;
                var is4 = false;
                // Per-hole lists are read from keys 22 and 3 of HoleSpecificTooling; a null
                // dictionary or a missing key leaves is12 and is4 false.
                if (solrozoCamDrafterToolingGrants.HoleSpecificTooling != null && solrozoCamDrafterToolingGrants.HoleSpecificTooling.TryGetValue(22, out List<int> ids12))
                    is12 = ids12.Contains(hole.Id);
                if (solrozoCamDrafterToolingGrants.HoleSpecificTooling != null && solrozoCamDrafterToolingGrants.HoleSpecificTooling.TryGetValue(3, out List<int> ids4))
                    is4 = ids4.Contains(hole.Id);

                Path3D holePath = GetArcPath3DFromCircle(hole.GetContour(false));

                // A normal-quality hole that is not in the is12 list becomes a true-hole profile
                // with no tool code and zero depth.
                if (is12 == false && solrozoCamDrafterToolingGrants.TrueHoleEnabled == true && hole.Quality == PartHoleQuality.Normal)
                {
                    createProfile(context, holePath.Curves, SolrozoCamDrafterConstants.Tooling.PartHole, SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0, null, null, 0, null, CutSide.Auto, null);
                    return;
                }

                if (solrozoCamDrafterToolingGrants.HMillEnabled && hole.ToolCode.Contains(Nested.HM_TOOL_CODE))
                {
                    if (ExportHMill(context, hole))
                        return;
                }

                // Holes in the is12 list are always cut on the right side; all others let the
                // profile choose.
                var lrOutside = is12 ? CutSide.Right : CutSide.Auto;
                StartingPointSolrozo startingPointSolrozo = null;
                SolrozoCamDrafterConstants.MachiningSide? machiningSide = null;
                // For is4 holes the profile starts at the start point of the first curve of the
                // hole's own path and is machined as external. If that curve is neither an arc nor
                // a circle, both the starting point and the side stay null.
                if (is4)
                {
                    var curve = ((PartTooling)hole).Path3D.Curves.First();
                    if (curve != null)
                    {
                        Point3D arcPt = null;
                        switch (curve.CurveType)
                        {
                            case CurveType.Arc:
                                arcPt = ((Arc3D)curve).StartPoint;
                                break;
                            case CurveType.Circle:
                                arcPt = ((Circle3D)curve).StartPoint;
                                break;
                        }
                        if (arcPt != null)
                        {
                            startingPointSolrozo = CreateStartingPoint(arcPt.X, arcPt.Y, false);
                            machiningSide = SolrozoCamDrafterConstants.MachiningSide.External;
                        }
                    }
                }

                createProfile(context, holePath.Curves, SolrozoCamDrafterConstants.Tooling.PartHole, SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0, null, hole.ToolCode, hole.Depth, startingPointSolrozo, lrOutside, machiningSide);
            }
        }

        /// <summary>
        /// Builds a profile for a sloped hole from only the straight segments of GetContour(true),
        /// dropping arcs. It starts on the first segment at position 0 with an extra lead-in length
        /// of 5, cuts on the left side and passes depth 0. A null contour or one with no segments
        /// produces nothing.
        /// </summary>
        private void CreatePunchSloped(IContext context, PartHole hole)
        {
            var contour = hole.GetContour(true);
            if (contour == null || contour.Curves == null) return;

            var curves = contour.Curves;
            var lineCurves = curves.Where(curve => curve.CurveType == CurveType.Segment).ToList();
            if (lineCurves.Count == 0) return;

            var firstLine = lineCurves[0];
            var startingPointSolrozo = CreateStartingPoint(firstLine);
            startingPointSolrozo.Position = 0;
            startingPointSolrozo.ExtraLenghtIn = 5;

            createProfile(context, lineCurves, SolrozoCamDrafterConstants.Tooling.PartHole, SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0, null, hole.ToolCode, 0, startingPointSolrozo, CutSide.Left, null);
        }

        /// <summary>
        /// Returns true when at least one macro tool was exported, which tells both callers the
        /// hole is done. The cache is keyed by the hole object, so an empty list is cached too and
        /// later calls return false without asking the editor again.
        /// </summary>
        private bool ExportHMill(IContext context, PartHole hole)
        {
            Path3D holePath = hole.GetContour(false);
            if (!HolesMacroToolings.TryGetValue(hole, out var macroTools))
            {
                var macroEditor = new SolrozoCamDrafterRscEditor(context, this._cutMachineId);
                macroTools = macroEditor.GetMacroToolList(hole);
                HolesMacroToolings.Add(hole, macroTools);
            }

            if (macroTools.Count == 0) return false;

            foreach (var macro in macroTools)
            {
                // A cut tool becomes a circular profile of the macro's diameter around the hole
                // midpoint, so a diameter of 10 gives a radius 5 circle. Every other macro is a
                // single punch at the midpoint using the hole's depth.
                if (macro.IsCutTool)
                {
                    Path3D contour = new Path3D();
                    contour = GetArcPath3DFromCircle(contour);
                    contour.Curves.Add(new Circle3D(holePath.MidPoint, macro.Diameter / 2));
                    createProfile(context, contour.Curves, SolrozoCamDrafterConstants.Tooling.PartHole, SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0, null, macro.ToolCode, 0, null, CutSide.Auto, SolrozoCamDrafterConstants.MachiningSide.External);
                }
                else
                {
                    this._drafter.AddPunch(macro.ToolCode, holePath.MidPoint.X, holePath.MidPoint.Y, 0.0, hole.Depth);
                }
            }
            return true;
        }

        private void ExportMarking(IContext context, PartHole hole)
        {
            // The hole midpoint's Z is reused for every rebuilt arc point, so the centre
            // comparison below takes place at the hole's height.
            var r = hole.GetContour(false).MidPoint.Z;

            int counter;
            // Walks the drafter's profiles until the enumerator returns a handle of zero or less.
            for (int drawing = this._drafter.FirstProfile(out counter); drawing > 0; drawing = this._drafter.NextProfile(ref counter))
            {
                int elementType = 0;
                int status = this._drafter.FirstElement(drawing, ref elementType);
                // The value returned for the first element is the handle passed to GetChamfer and
                // GetArc; profiles whose first element is not of type 1 are skipped.
                if (status <= 0) continue;
                if (elementType != 1) continue;

                var chamfer = this._drafter.GetChamfer(status);
                if (chamfer.ChamferType != Actcut.ActcutModelManager.ChamferType.None) continue;

                double x1 = 0, y1 = 0, x2 = 0, y2 = 0, xc = 0, yc = 0;
                int dir = 0;
                this._drafter.GetArc(status, ref x1, ref y1, ref x2, ref y2, ref xc, ref yc, ref dir);

                var plazi = new Point3D(xc, yc, r);
                var plapa = new Point3D(x1, y1, r);
                var plapa2 = new Point3D(x2, y2, r);
                var arc = new Arc3D(plazi, plapa, plapa2, 0.1);
                // The arc must match the hole diameter within 0.0001. For a hole diameter of 8.0,
                // a radius of 3.99996 gives 7.99992 and matches, while 3.9999 gives 7.9998 and is
                // skipped.
                if (Math.Abs(2 * arc.Radius - hole.Diameter) >= 0.0001) continue;
                if (Point3D.Distance(arc.Center, hole.GetContour(false).MidPoint, 8) >= 0.01) continue;

                // The method returns right after deleting, so a call removes at most one profile
                // and does not go on walking the profile list after changing it.
                this._drafter.DeleteProfile(drawing);
                return;
            }
        }
    }
}
