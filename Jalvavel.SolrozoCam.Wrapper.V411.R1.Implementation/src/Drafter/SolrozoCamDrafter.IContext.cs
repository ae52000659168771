/*
 * Turns one PartHole into drafter output according to the tooling grants and the bevel preparation
 * flags. xh sends round, rectangular, oval and polygonal holes to macro tools or a punch, and
 * drilled holes to sloped segment profiles, tapered true-hole profiles, macro tools or a plain
 * contour profile. xj looks up a hole's macro tools once and emits a circle profile or a punch for
 * each at the hole centre. xk, called only for shaped bevel-origin holes when milling is granted,
 * deletes the first existing drafter profile whose leading arc matches the hole before its macro
 * tools are emitted.
 */
using Actcut.ActcutModelManager;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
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
using static Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter
{
    /// <summary>
    /// SolrozoCam Drafter - 드래프터 모듈
    /// </summary>
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        /// <summary>
        /// Dispatches on hole.Process. Holes of any other process than the four shaped ones and
        /// Drilling produce nothing, and a Drilling hole whose status is already Generated also
        /// produces nothing.
        /// </summary>
        private void xh(IContext context, PartHole hole, SolrozoCamDrafterToolingGrants grants)
        {
            var process = hole.Process;
            var removeExisting = false;

            // Bevel-origin holes have an existing arc profile removed only when a bevel
            // preparation flag is set, and only later on the milling path.
            if (((PartTooling)hole).Origin == ToolingOrigin.Bevel && (PrepBevelPrecut || PrepBevel))
            {
                removeExisting = true;
            }

            if ((PartHoleProcess.HRound == process || PartHoleProcess.HRectangular == process || PartHoleProcess.HOval == process || PartHoleProcess.HPolygonal == process))
            {
                // Already generated shaped holes are skipped so they are not punched a second
                // time.
                if (((PartTooling)hole).Status == ToolingStatus.Generated)
                {
                    return;
                }

                if (grants.HMillEnabled == true)
                {
                    if (removeExisting == true)
                    {
                        xk(context, hole);
                    }

                    // Macro tooling is tried only for tool codes passing this Contains check; when
                    // xj emits nothing, control falls through to the single punch.
                    if (hole.ToolCode.Contains(global::bx.yx(17967)))
                    {
                        if (true == xj(context, hole))
                        {
                            return;
                        }
                    }
                }

                // The punch below is also reached when milling is not granted at all, so shaped
                // holes always get at least a punch unless generated or handled by macro tools.
                Path3D holeContour = hole.GetContour(false);

                m_DrafterObj.AddPunch(hole.ToolCode, holeContour.MidPoint.X, holeContour.MidPoint.Y, 0.0, hole.Depth);

                return;
            }

            if (process != PartHoleProcess.Drilling)
            {
                return;
            }

            if (((PartTooling)hole).Status != ToolingStatus.Generated)
            {
                // A drilled hole needs drilling or pointing granted; either one is enough.
                if ((grants.DrillingEnabled == false && grants.PointingEnabled == false))
                {
                    return;
                }

                // Any nonzero slope diverts the hole to the segment-only profile in xi, skipping
                // the reaming, true-hole and start-point handling below.
                if (hole.SlopedAngle != 0)
                {
                    xi(context, hole);
                    return;
                }

                var isReamed = false;
                var useStartPoint = false;

                // The hole is flagged when its Id appears in the id list stored under each key; a
                // null map or missing key leaves both flags false.
                if (grants.HoleSpecificTooling != null)
                {
                    List<int> holeIds;

                    if (grants.HoleSpecificTooling.TryGetValue(22, out holeIds))
                    {
                        isReamed = holeIds.Contains(hole.Id);
                    }

                    if (grants.HoleSpecificTooling.TryGetValue(3, out holeIds))
                    {
                        useStartPoint = holeIds.Contains(hole.Id);
                    }
                }

                var contour = FilletPath3D(hole.GetContour(false));

                // A tapered hole becomes a true-hole profile with depth 0 and its own tool code,
                // but only when it is not reamed; a reamed tapered hole continues to the normal
                // contour profile.
                if (isReamed == false && grants.TrueHoleEnabled == true && PartHoleQuality.Tapered == hole.Quality)
                {
                    AddSingleProfile(context, contour.Curves,
                        Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants.Tooling.PartHole,
                        SubTooling.Bare,
                        0,
                        null,
                        global::bx.yx(17956),
                        0.0,
                        null,
                        JoiningStyle.Auto, null
                        );
                    return;
                }

                if (grants.HMillEnabled == true && hole.ToolCode.Contains(global::bx.yx(17967)))
                {
                    // As in the milling branch, a hole with no macro tools falls through to the
                    // contour cut.
                    if (xj(context, hole))
                        return;
                }

                // Reamed holes force a right joining direction; all others let the profile choose.
                var direction = JoiningStyle.Auto;

                if (isReamed == true)
                {
                    direction = JoiningStyle.Right;
                }

                StartingPointSolrozo startPoint = null;
                MachiningSide? machiningSide = null;

                if (useStartPoint == true)
                {
                    // First throws when the path has no curves, so a start-point hole must have at
                    // least one curve.
                    var curve = hole.Path3D.Curves.First();

                    if (curve != null)
                    {
                        Point3D point = null;
                        // Only arcs and circles give a start point; a segment or other curve
                        // leaves startPoint and machiningSide null, so the profile uses its
                        // defaults.
                        switch (curve.CurveType)
                        {
                            case CurveType.Arc:
                                point = ((Arc3D)curve).StartPoint;
                                break;
                            case CurveType.Circle:
                                point = ((Circle3D)curve).StartPoint;
                                break;
                        }

                        if (point != null)
                        {
                            // The start point is taken from hole.Path3D, while the profile below
                            // is cut from the filleted GetContour(false) curves.
                            startPoint = CreateStartingPoint(point.X, point.Y, false);
                            machiningSide = MachiningSide.Free;
                        }
                    }
                }

                AddSingleProfile(context, contour.Curves,
                    Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants.Tooling.PartHole,
                    SubTooling.Bare,
                    0,
                    null,
                    hole.ToolCode,
                    hole.Depth,
                    startPoint,
                    direction, machiningSide);
            }
        }


        /// <summary>
        /// Emits a left-joined profile of only the straight segments of the hole's GetContour(true)
        /// contour, dropping arcs; nothing happens for a null contour, null curve list or no
        /// segments.
        /// </summary>
        private void xi(IContext context, PartHole hole)
        {
            Path3D contour = hole.GetContour(true);
            if (contour == null || contour.Curves == null)
            {
                return;
            }

            var lines = contour.Curves.Where(curve => curve.CurveType == CurveType.Segment).ToList();
            if (lines.Count == 0) return;

            // The start point is built from the first segment in contour order, with an inward
            // extra length of 5 and position 0.
            var startPoint = CreateRecutEndPoint(lines[0]);
            startPoint.ExtraLenghtIn = 5;
            startPoint.Position = 0;

            AddSingleProfile(context, lines,
                       Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants.Tooling.PartHole,
                       SubTooling.Bare,
                       0,
                       null,
                       hole.ToolCode,
                       0,
                       startPoint,
                       JoiningStyle.Left, null
                       );
        }

        /// <summary>
        /// Returns true when at least one macro tool was emitted. The tool list is cached per hole
        /// in m_PartHolesDico, so the editor is queried once even when this runs twice for the same hole; an
        /// empty list is cached too.
        /// </summary>
        private bool xj(IContext context, PartHole hole)
        {
            Path3D holeContour = hole.GetContour(false);

            List<SolrozoCamDrafterRscEditor.MacroTool> macroTools;

            if (!m_PartHolesDico.TryGetValue(hole, out macroTools))
            {
                SolrozoCamDrafterRscEditor rscEditor = new SolrozoCamDrafterRscEditor(context, m_CutMachineId);
                macroTools = rscEditor.GetMacroToolList(hole);
                m_PartHolesDico.Add(hole, macroTools);
            }

            // A cached empty list also returns false here, letting the caller fall back to its
            // punch or contour cut.
            if (macroTools.Count == 0)
            {
                return false;
            }

            foreach (var tool in macroTools)
            {
                // A cut tool becomes a filleted circle of half the tool diameter around the hole
                // centre, for example a 20 diameter tool gives a radius 10 circle, cut at depth 0
                // on the free side.
                if (tool.IsCutTool)
                {
                    var contours = new Path3D();

                    contours.Curves.Add(new Circle3D(holeContour.MidPoint, tool.Diameter / 2));

                    AddSingleProfile(context, FilletPath3D(contours).Curves,
                           Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants.Tooling.PartHole,
                           SubTooling.Bare,
                           0,
                           null,
                           tool.ToolCode,
                           0,
                           null,
                           JoiningStyle.Auto,
                           MachiningSide.Free
                           );
                }
                else
                {
                    // Non-cut tools are punched at the hole centre with the hole's own depth, as
                    // in the plain punch fallback.
                    m_DrafterObj.AddPunch(tool.ToolCode, holeContour.MidPoint.X, holeContour.MidPoint.Y, 0.0, hole.Depth);
                }
            }

            return true;
        }

        /// <summary>
        /// Scans the drafter's profiles in cursor order and deletes at most one, the first whose
        /// leading element is an unchamfered arc of the hole's diameter centred on the hole.
        /// </summary>
        void xk(IContext context, PartHole hole)
        {
            int elementType = 0;
            double startX = 0, startY = 0, endX = 0, endY = 0, centerX = 0, centerY = 0;
            int direction = 0;
            // The arc is rebuilt at the hole centre's Z, so the centre comparison below is not
            // affected by a height difference.
            var z = hole.GetContour(false).MidPoint.Z;
            int profileCursor;
            for (int profile = m_DrafterObj.FirstProfile(out profileCursor); profile > 0; profile = m_DrafterObj.NextProfile(ref profileCursor))
            {
                // Only each profile's first element is examined; profiles with no element are
                // skipped.
                int element = m_DrafterObj.FirstElement(profile, ref elementType);
                if (element <= 0)
                {
                    continue;
                }
                // Only elements reporting type 1 are read with GetArc; any other type skips the
                // profile.
                if (elementType != 1)
                {
                    continue;
                }
                // Chamfered arcs are kept, so only plain arc profiles can be replaced.
                if (m_DrafterObj.GetChamfer(element).ChamferType != Actcut.ActcutModelManager.ChamferType.None)
                {
                    continue;
                }

                m_DrafterObj.GetArc(element, ref startX, ref startY, ref endX, ref endY, ref centerX, ref centerY, ref direction);

                Point3D center = new Point3D(centerX, centerY, z);
                Point3D start = new Point3D(startX, startY, z);
                Point3D end = new Point3D(endX, endY, z);
                Arc3D arc = new Arc3D(center, start, end, 0.1);

                // The diameter must match within 0.0001: a hole of diameter 12 with an arc radius
                // of 6.00004 gives a difference of 0.00008 and matches, while radius 6.0001 gives
                // 0.0002 and is skipped.
                if (!(Math.Abs(2.0 * arc.Radius - hole.Diameter) < 0.0001))
                {
                    continue;
                }

                // The arc centre must lie within 0.01 of the hole contour's midpoint.
                if (!(Point3D.Distance(arc.Center, hole.GetContour(false).MidPoint, 8) < 0.01))
                {
                    continue;
                }

                // Returning right after the delete means the cursor is never advanced past a
                // deleted profile and later matches stay in place.
                m_DrafterObj.DeleteProfile(profile);
                return;
            }
        }
    }
}
