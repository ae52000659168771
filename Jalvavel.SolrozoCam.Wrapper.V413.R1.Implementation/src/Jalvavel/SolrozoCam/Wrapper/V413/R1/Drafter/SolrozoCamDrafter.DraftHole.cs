/*
 * Turns one part hole into drafter operations: punches, cuts along curves, or a sequence of macro
 * tools. DraftHole picks the route from the hole's process, its status and the grant flags. Sloped
 * drilling holes go to DraftOpenContour. Holes whose tool code contains "PM-" go to
 * DraftMacroTools, and when that returns false the normal punch or cut is still emitted. For
 * bevel-origin holes with bevel precut or prep enabled, ProcessProfileArcs first deletes an
 * existing single-arc profile that matches the hole, before the milling path runs.
 */
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;
using Wpm.Implement.Manager;
using Actcut.ActcutModelManager;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        #region SOLID
        /// <summary>
        /// Holes already in Generated status produce nothing, and any process other than the four H
        /// shapes and Drilling returns at once.
        /// </summary>
        private void DraftHole(IContext context, PartHole parthole, SolrozoCamDrafterToolingGrants grant)
        {
            // flip is read only in the H-shape branch, and only when HMillEnabled is true.
            bool flip = false;
            if (parthole.Origin == ToolingOrigin.Bevel && (this.BevelPrecutEnabled || this.BevelPrepEnabled))
                flip = true;

            switch (parthole.Process)
            {
                default:
                    return;

                case PartHoleProcess.HRound:
                case PartHoleProcess.HRectangular:
                case PartHoleProcess.HOval:
                case PartHoleProcess.HPolygonal:
                    // Whenever milling is off, the tool code lacks "PM-", or DraftMacroTools
                    // returns false, this branch ends in a single punch.
                    if (parthole.Status != ToolingStatus.Generated)
                    {
                        if (grant.HMillEnabled)
                        {
                            if (flip)
                                this.ProcessProfileArcs(context: context, m: parthole);

                            // A break happens only when DraftMacroTools returns true, so a hole
                            // with an empty macro list still gets the punch below.
                            if (parthole.ToolCode.Contains("PM-"))
                                if (this.DraftMacroTools(context: context, m: parthole))
                                    break;
                        }

                        // Only the contour's midpoint reaches AddPunch, with Z 0 and the hole
                        // depth, so the outline of the four shapes is not passed on.
                        Path3D path = parthole.GetContour(false);
                        drafterModule.AddPunch(parthole.ToolCode, path.MidPoint.X, path.MidPoint.Y, 0, parthole.Depth);
                        break;
                    }
                    break;

                case PartHoleProcess.Drilling:
                    if (parthole.Status != ToolingStatus.Generated)
                    {
                        // Either drilling or pointing being granted is enough to continue; with
                        // both off nothing is drafted.
                        if (!grant.DrillingEnabled && !grant.PointingEnabled)
                            break;

                        // Any non-zero slope skips every later check in this branch, including the
                        // tapered and macro routes.
                        if (parthole.SlopedAngle != 0)
                        {
                            this.DraftOpenContour(context: context, m: parthole);
                            return;
                        }

                        bool flag4 = false;
                        bool flag5 = false;
                        // HoleSpecificTooling maps integer keys to collections of hole ids. flag4
                        // is set when this id is listed under key 22 and flag5 when it is listed
                        // under key 3. A null map leaves both false.
                        if (grant.HoleSpecificTooling != null)
                        {
                            if (grant.HoleSpecificTooling.TryGetValue(22, out var value))
                                flag4 = value.Contains(parthole.Id);

                            if (grant.HoleSpecificTooling.TryGetValue(3, out var value2))
                                flag5 = value2.Contains(parthole.Id);
                        }

                        // This split contour is the curve list for both CutCurves calls below; the
                        // start point for flag5 is taken from the unsplit parthole.Path3D instead.
                        Path3D contour = SplitCircleIntoArcs(parthole.GetContour(false));
                        // Tapered holes with true hole enabled and not listed under key 22 are cut
                        // with the fixed tool "STD.OR" and depth 0, ignoring the hole's own
                        // ToolCode and Depth, and never reach the macro check.
                        if (!flag4 && grant.TrueHoleEnabled && parthole.Quality == PartHoleQuality.Tapered)
                        {
                            this.CutCurves(context: context, curveList: contour.Curves, tooling: SolrozoCamDrafterConstants.Tooling.Bearing,
                                           subtooling: SolrozoCamDrafterConstants.SubTooling.Bare, toolDiameter: 0, commonChamfers: null,
                                           toolName: "STD.OR", toolDepth: 0, startingPoint: null, kerfMode: AlignmentMode.Auto, xschemaProcess: null);
                            return;
                        }

                        // DraftMacroTools returns true only after it has emitted operations, and
                        // only then is the cut below skipped.
                        if (grant.HMillEnabled && parthole.ToolCode.Contains("PM-"))
                        {
                            if (this.DraftMacroTools(context: context, m: parthole))
                                return;
                        }

                        // Kerf alignment stays Auto except for holes listed under key 22.
                        AlignmentMode trimPathStart_ = AlignmentMode.Auto;
                        if (flag4)//se è un cerchio di arcaggio il punto di start è un pò a destra dello zero
                            trimPathStart_ = AlignmentMode.Right;

                        StartingPointSolrozo trimPathStart = null;
                        SolrozoCamDrafterConstants.MachiningSide? machiningSide = null;
                        // For key-3 holes only an Arc or Circle first curve yields a start point.
                        // Any other curve type leaves both the start point and the machining side
                        // null, so CutCurves gets the same null values as for an unlisted hole.
                        if (flag5)
                        {
                            ICurve3D curve3D = parthole.Path3D.Curves.First();
                            if (curve3D != null)
                            {
                                Point3D pt3d = null;
                                switch (curve3D.CurveType)
                                {
                                    case CurveType.Arc:
                                        {
                                            Arc3D arc3D = (Arc3D)curve3D;
                                            pt3d = arc3D.StartPoint;
                                            break;
                                        }
                                    case CurveType.Circle:
                                        {
                                            Circle3D circle3D = (Circle3D)curve3D;
                                            pt3d = circle3D.StartPoint;
                                            break;
                                        }
                                }
                                if (pt3d != null)
                                {
                                    trimPathStart = SolrozoCamDrafter.CreateDefaultStartingPoint(pt3d.X, pt3d.Y, false);
                                    // External is set together with the start point, never on its
                                    // own.
                                    machiningSide = SolrozoCamDrafterConstants.MachiningSide.External;
                                }
                            }
                        }

                        // This general path is the only one in this branch that uses the hole's
                        // own ToolCode and Depth.
                        this.CutCurves(context: context, curveList: contour.Curves, tooling: SolrozoCamDrafterConstants.Tooling.Bearing,
                                       subtooling: SolrozoCamDrafterConstants.SubTooling.Bare, toolDiameter: 0, commonChamfers: null,
                                       toolName: parthole.ToolCode, toolDepth: parthole.Depth,
                                       startingPoint: trimPathStart, kerfMode: trimPathStart_, xschemaProcess: machiningSide);
                    }
                    break;
            }
        }
        #endregion SOLID

        /// <summary>
        /// Keeps only the straight lines of GetContour(true) and drops every other curve type. A
        /// null path, null curves or no lines produces nothing. The cut starts on the first line at
        /// position 0 with an extra lead-in length of 5, with left kerf and depth 0.
        /// </summary>
        private void DraftOpenContour(IContext context, PartHole m)
        {
            Path3D path = m.GetContour(true);
            if (path != null && path.Curves != null)
            {
                List<ICurve3D> lines = path.Curves.Where(curve => curve.CurveType == CurveType.Line).ToList();
                if (lines.Count != 0)
                {
                    StartingPointSolrozo st = CreateCurveStartingPoint(lines[0]);
                    st.Position = 0;

                    st.ExtraLenghtIn = 5;

                    this.CutCurves(context: context, curveList: lines, tooling: SolrozoCamDrafterConstants.Tooling.Bearing,
                                   subtooling: SolrozoCamDrafterConstants.SubTooling.Bare, toolDiameter: 0, commonChamfers: null,
                                   toolName: m.ToolCode, toolDepth: 0, startingPoint: st, kerfMode: AlignmentMode.Left, xschemaProcess: null);
                }
            }
        }

        /// <summary>
        /// Returns false only when the hole's macro list is empty; otherwise it emits one operation
        /// per macro tool, in list order, and returns true.
        /// </summary>
        private bool DraftMacroTools(IContext context, PartHole m)
        {
            Path3D contour = m.GetContour(false);
            List<SolrozoCamDrafterRscEditor.MacroTool> list;

            // verifica che sia stata fatta la lettura del rsc
            if (!this.holeMacroTools.TryGetValue(m, out list))
            {
                SolrozoCamDrafterRscEditor rscEditor = new SolrozoCamDrafterRscEditor(context, this.cutMachineId);
                list = rscEditor.GetMacroToolList(m);
                this.holeMacroTools.Add(m, list);
            }

            if (list.Count == 0)
                return false;

            // scorre la lista dei macrotools creati
            foreach (SolrozoCamDrafterRscEditor.MacroTool ma in list)
            {
                // crea la lista dei punti per il macro
                if (ma.IsCutTool)
                {
                    // A cut tool becomes a full circle at the hole's contour midpoint with half
                    // the tool diameter as radius, for example a diameter of 10 gives radius 5. It
                    // is cut on the external side with depth 0.
                    Path3D path = new Path3D();
                    path.Curves.Add(new Circle3D(
                        center: contour.MidPoint,
                        radius: ma.Diameter / 2));
                    path = SplitCircleIntoArcs(path);
                    this.CutCurves(context: context, curveList: path.Curves, tooling: SolrozoCamDrafterConstants.Tooling.Bearing,
                                   subtooling: SolrozoCamDrafterConstants.SubTooling.Bare, toolDiameter: 0, commonChamfers: null,
                                   toolName: ma.ToolCode, toolDepth: 0, startingPoint: null, kerfMode: AlignmentMode.Auto, xschemaProcess: SolrozoCamDrafterConstants.MachiningSide.External);
                }
                // punta passata
                else
                {
                    // Tools that are not cut tools punch at the same center, using the hole's
                    // depth rather than a tool value.
                    this.drafterModule.AddPunch(ma.ToolCode, contour.MidPoint.X, contour.MidPoint.Y, 0, m.Depth);
                }
            }

            return true;
        }

        /// <summary>
        /// Walks the drafter profiles with FirstProfile and NextProfile while the returned type is
        /// positive. It deletes the first profile whose element passes every check below and then
        /// stops, so at most one profile is removed per call.
        /// </summary>
        private void ProcessProfileArcs(IContext context, PartHole m)
        {
            double z = m.GetContour(false).MidPoint.Z;
            int p;
            for (int profileType = this.drafterModule.FirstProfile(out p); profileType > 0; profileType = this.drafterModule.NextProfile(ref p))
            {
                int n = 0;
                int profileIndex = this.drafterModule.FirstElement(profileType, ref n);
                if (profileIndex <= 0)
                    continue;

                // Only profiles for which FirstElement sets n to 1 are considered.
                if (n != 1)
                    continue;

                // Chamfered arcs are kept even when their geometry matches the hole.
                if (this.drafterModule.GetChamfer(profileIndex).ChamferType != ChamferType.None)
                    continue;

                double x0 = 0, y0 = 0, xM = 0, yM = 0, xE = 0, yE = 0;
                int sense2 = 0;
                this.drafterModule.GetArc(profileIndex, ref x0, ref y0, ref xM, ref yM, ref xE, ref yE, ref sense2);

                // The arc is rebuilt from the three returned points, all placed at the hole's Z,
                // so its center and radius can be compared with the hole.
                Arc3D arco = new Arc3D(new Point3D(xE, yE, z), new Point3D(x0, y0, z), new Point3D(xM, yM, z), 0.1);
                // The center must lie within 0.01 of the hole contour's midpoint.
                if (Point3D.Distance(arco.Center, m.GetContour(false).MidPoint, 8) >= 0.01)
                    continue;

                // The diameter must match to below 0.0001. A radius of 4.00002 against Diameter 8
                // gives a difference of 0.00004 and passes, while 4.0001 gives 0.0002 and is
                // skipped.
                if (Math.Abs((2 * arco.Radius) - m.Diameter) >= 0.0001)
                    continue;

                this.drafterModule.DeleteProfile(profileType);
                return;
            }
        }
    }
}
