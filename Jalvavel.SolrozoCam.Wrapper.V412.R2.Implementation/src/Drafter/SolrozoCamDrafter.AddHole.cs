/*
 * Turns one part hole into drafter operations according to its process, and skips holes whose
 * status is already Generated. Countersink, spot-facing, blind and punching holes become a punch
 * at the contour midpoint unless an HMILL macro list handles them, and a hole from the drawing
 * first has its matching arc profile removed by AddOblongHole. Drilling holes with no slope become
 * a contour through DefineDrafter, with a machining side and an optional chamfer start, while
 * sloped holes go to AddSlopedHoleVer2. AddHMillHole caches each hole's macro tool list in
 * _cachedHoleTags, so the resource editor is built at most once per hole.
 */
using System;
using System.Linq;

using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Wpm.Implement.Manager;
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.TubeNestingManager;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Actcut.ResourceModel;
using Wpm.Schema.Kernel;
// ReSharper disable LoopCanBeConvertedToQuery
// ReSharper disable InconsistentNaming

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter
    {

        private void AddHole(IContext context, PartHole hole, SolrozoCamDrafterToolingGrants toolingGrants)
        {
            var isOblong = hole.Origin == ToolingOrigin.Drawing;
            switch (hole.Process)
            {
                case PartHoleProcess.Countersink:
                case PartHoleProcess.SpotFacing:
                case PartHoleProcess.Blind:
                case PartHoleProcess.Punching:
                    if (hole.Status != ToolingStatus.Generated)
                    {
                        if (toolingGrants.HMillEnabled)
                        {
                            if (isOblong)
                            {
                                AddOblongHole(context, hole);
                            }
                            // If AddHMillHole returns false because the macro list is empty,
                            // control falls through to a plain punch with the hole's own tool
                            // code. Any profile deleted by AddOblongHole above stays deleted
                            // either way.
                            if (hole.ToolCode.Contains("HMILL") && AddHMillHole(context, hole))
                            {
                                break;
                            }
                        }
                        var contourPath = hole.GetContour();
                        _drafter.AddPunch(hole.ToolCode, contourPath.MidPoint.X, contourPath.MidPoint.Y, 0, hole.Depth);
                    }
                    break;
                case PartHoleProcess.Drilling:
                    // Drilling holes are only drafted when drilling or pointing is granted, and a
                    // Generated hole is skipped the same way as in the punching branch.
                    if (hole.Status != ToolingStatus.Generated && (toolingGrants.DrillingEnabled || toolingGrants.PointingEnabled))
                    {
                        // The exact zero test sends any non-zero slope, however small, to the
                        // sloped path.
                        if (hole.SlopedAngle == 0)
                        {
                            var isCylindrical = false;
                            var isConical = false;
                            // Each flag is true only when this hole's Id appears in the id list
                            // for that key. A missing dictionary or a missing key leaves the flag
                            // false, and the second lookup reuses the holeIds variable.
                            if (toolingGrants.HoleSpecificTooling != null)
                            {
                                if (toolingGrants.HoleSpecificTooling.TryGetValue(HoleSpecificTooling.CylindricalGround, out var holeIds))
                                {
                                    isCylindrical = holeIds.Contains(hole.Id);
                                }
                                if (toolingGrants.HoleSpecificTooling.TryGetValue(HoleSpecificTooling.Countersink, out holeIds))
                                {
                                    isConical = holeIds.Contains(hole.Id);
                                }
                            }
                            var contour = CorrectArc(hole.GetContour());
                            // A tapered hole with true-hole machining enabled, and not marked
                            // cylindrical-ground, is drafted with the fixed tool code "HMILL" and
                            // depth 0 instead of the hole's own tool code and depth. The branch
                            // then ends, so the side and chamfer handling below is skipped.
                            if(!isCylindrical && toolingGrants.TrueHoleEnabled && hole.Quality == PartHoleQuality.Tapered)
                            {
                                DefineDrafter(context, contour.Curves, SolrozoCamDrafterConstants.Tooling.PartHole, SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0, null,"HMILL", 0);
                                break;
                            }
                            if (toolingGrants.HMillEnabled && hole.ToolCode.Contains("HMILL"))
                            {
                                if (AddHMillHole(context, hole))
                                    break;
                            }
                            // Cylindrical-ground holes are forced to the right side, and every
                            // other hole lets the drafter choose.
                            var machiningSide = HandleLR.Auto;
                            if (isCylindrical)
                            {
                                machiningSide = HandleLR.Right;
                            }

                            StartingPointSolrozo startingChamfer = null;
                            SolrozoCamDrafterConstants.MachiningSide? chamferSide = null;
                            if (isConical)
                            {
                                // The chamfer start is taken from the start point of the first 3D
                                // curve, but only for an arc or a circle. Any other curve type
                                // leaves startingChamfer and chamferSide null, so the contour is
                                // defined without a chamfer start.
                                var curve = hole.Path3D.Curves.First();
                                if (curve != null)
                                {
                                    Point3D point3D = null;
                                    switch (curve.CurveType)
                                    {
                                        case CurveType.Arc:
                                            point3D = ((Arc3D)curve).StartPoint;
                                            break;
                                        case CurveType.Circle:
                                            point3D = ((Circle3D)curve).StartPoint;
                                            break;
                                    }

                                    if (point3D != null)
                                    {
                                        startingChamfer = CreateStartingPointSolrozo(point3D.X, point3D.Y, false);
                                        chamferSide = SolrozoCamDrafterConstants.MachiningSide.External;
                                    }
                                }
                            }
                            DefineDrafter(context, contour.Curves, SolrozoCamDrafterConstants.Tooling.PartHole, SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0,null, hole.ToolCode, hole.Depth, startingChamfer, machiningSide, chamferSide);
                        }
                        else
                        {
                            AddSlopedHoleVer2(context, hole);
                        }
                    }
                    break;
            }
        }

        private void AddSlopedHoleVer2(IContext context, PartHole hole)
        {
            // A null path or null curve list yields nothing drafted, and so does a path with no
            // straight segments.
            var path = hole.GetContour(true);
            if (path?.Curves == null)
            {
                return;
            }
            // Only straight segments are kept, so any arcs in the contour are dropped before
            // drafting.
            var edges = path.Curves.Where(curve => curve.CurveType == CurveType.Segment).ToList();
            if (edges.Count == 0)
            {
                return;
            }
            // The start is anchored on the first segment at position 0 with an extra lead-in
            // length of 5, the edges are machined on the left side, and the depth is passed as 0.
            var startingChamfer = CreateStartingPointSolrozo(edges[0]);
            startingChamfer.ExtraLenghtIn = 5;
            startingChamfer.Position = 0;
            DefineDrafter(context, edges,
                SolrozoCamDrafterConstants.Tooling.PartHole,
                SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0, null, hole.ToolCode, 0, startingChamfer,
                HandleLR.Left);
        }

        private bool AddHMillHole(IContext context, PartHole hole)
        {

            var contourPath = hole.GetContour();
            // The cache is keyed by the hole object. An empty list is cached too, so later calls
            // for the same hole return false without building another editor.
            if (!_cachedHoleTags.TryGetValue(hole, out var macroToolList))
            {
                var editor = new SolrozoCamDrafterRscEditor(context, CutMachineId);
                macroToolList = editor.GetMacroToolList(hole);
                _cachedHoleTags.Add(hole, macroToolList);
            }
            if (macroToolList.Count == 0)
            {
                return false;
            }
            // A cut tool becomes a full circle of the macro tool's diameter around the contour
            // midpoint, so a diameter of 10 gives a radius-5 circle machined on the external side.
            // Any other tool is punched at the midpoint with the hole's depth.
            foreach (var macroTool in macroToolList)
            {
                if (macroTool.IsCutTool)
                {
                    var path = new Path3D();
                    path.Curves.Add(new Circle3D(contourPath.MidPoint, macroTool.Diameter / 2));
                    path = CorrectArc(path);
                    DefineDrafter(context, path.Curves, SolrozoCamDrafterConstants.Tooling.PartHole,
                        SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0, null, macroTool.ToolCode, 0, null,
                        HandleLR.Auto, SolrozoCamDrafterConstants.MachiningSide.External);
                }
                else
                {
                    _drafter.AddPunch(macroTool.ToolCode, contourPath.MidPoint.X, contourPath.MidPoint.Y, 0, hole.Depth);
                }
            }
            return true;
        }

        /// <summary>
        /// Looks through the drafter's profiles for the first one that is a single matching arc,
        /// deletes it and returns. At most one profile is removed, and nothing happens if none
        /// matches.
        /// </summary>
        private void AddOblongHole(IContext context, PartHole hole)
        {
            const int arcElementType = 1;
            var elementType = 0;
            double startX = 0, startY = 0, endX = 0, endY = 0, centerX = 0, centerY = 0;
            var direction = 0;
            // The drafter reports arcs in X and Y only, so the rebuilt points take the hole
            // contour's Z, which keeps the centre comparison below on the hole's plane.
            var z = hole.GetContour().MidPoint.Z;

            for (int mf = _drafter.FirstProfile(out int mc); mf > 0; mf = _drafter.NextProfile(ref mc))
            {
                // Only the first element of each profile is examined, and profiles whose first
                // element is not an arc, has a non-positive handle or carries a chamfer are
                // skipped.
                var element = _drafter.FirstElement(mf, ref elementType);
                if (elementType != arcElementType)
                    continue;
                if (element <= 0)
                    continue;
                if (_drafter.GetChamfer(element).ChamferType != ChamferType.None)
                    continue;

                _drafter.GetArc(element, ref startX, ref startY, ref endX, ref endY, ref centerX, ref centerY, ref direction);
                var centre = new Point3D(centerX, centerY, z);
                var start = new Point3D(startX, startY, z);
                var end = new Point3D(endX, endY, z);
                var arc = new Arc3D(centre, start, end, 0.1);
                // Twice the radius must match the hole diameter within 0.0001. For example, a
                // radius of 4.00003 gives 8.00006 and matches a diameter of 8, while a radius of
                // 4.001 does not.
                if (Math.Abs(2 * arc.Radius - hole.Diameter) >= 0.0001)
                    continue;
                // The arc centre must lie within 0.01 of the hole contour's midpoint, so an arc of
                // the right size elsewhere on the part is left alone.
                if (Point3D.Distance(arc.Center, hole.GetContour().MidPoint, 8) >= 0.01)
                    continue;

                // Returning right after the delete stops the profile walk, so iteration never
                // continues from a deleted profile.
                _drafter.DeleteProfile(mf);
                return;
            }
        }

    }
}
