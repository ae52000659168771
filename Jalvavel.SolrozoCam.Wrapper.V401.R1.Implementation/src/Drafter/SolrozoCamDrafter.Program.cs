/*
 * Turns part holes into drafter machining. CreatePartHole dispatches on the hole process and the
 * tooling grants. Punch-type holes become single punches at the contour centre, and drilled holes
 * become closed-contour elements through CreateElement. Sloped holes and resource-editor milling
 * take their own paths. Before milling a bevel hole, the profile already in the drafter can be
 * deleted by matching its arc against the hole. Everything is written to the shared _Drafter, and
 * macro tool lists are cached per hole in _IdCamKeyHolesMacroTools.
 */
using Actcut.ActcutModelManager;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;
using Wpm.Implement.Manager;
using MachiningSide = Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants.MachiningSide;
using SubTooling = Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants.SubTooling;
using Tooling = Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants.Tooling;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Drafter
{
    public partial class SolrozoCamDrafter : Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamDrafter, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamBaseCommon
    {
        #region PartHoles
        private void CreatePartHole(IContext pContext, PartHole pnchTool, Jalvavel.Solrozo.Base.Interfaces.SolrozoCamDrafterToolingGrants pSolrozoCamDrafterToolingGrants)
        {
            // Only bevel-origin holes without the pointing grant are marked; the flag is read only
            // in the punch branch, and only when HMill is granted.
            bool hideHole = false;
            PartHoleProcess process = pnchTool.Process;
            if (pnchTool.Origin == ToolingOrigin.Bevel &&
                !pSolrozoCamDrafterToolingGrants.PointingEnabled)
                hideHole = true;

            switch (process)
            {
                case PartHoleProcess.Punching:
                case PartHoleProcess.HDrill:
                case PartHoleProcess.Pointing:
                case PartHoleProcess.Cutting:
                    // Holes already generated are skipped here, and again for drilling further
                    // down.
                    if (pnchTool.Status == ToolingStatus.Generated)
                        return;
                    if (pSolrozoCamDrafterToolingGrants.HMillEnabled)
                    {
                        if (hideHole)
                            this.RemovePartHoleProfile(pContext, pnchTool);
                        // When the tool code names a mill location and a macro was produced, no
                        // punch is added; an empty macro list falls through to the plain punch
                        // below.
                        if (pnchTool.ToolCode.Contains(SolrozoCamDrafterRscEditor.Constants.strMillLocations) &&
                            this.CreateRscEditorMilling(pContext, pnchTool))
                            return;
                    }
                    Path3D punchPath = pnchTool.GetContour(false);
                    // The punch is placed at the midpoint of the unsloped contour, with z fixed at
                    // 0 and the hole's own depth.
                    this._Drafter.AddPunch(pnchTool.ToolCode, punchPath.MidPoint.X, punchPath.MidPoint.Y, 0, pnchTool.Depth);
                    return;
                // Only drilling leaves the switch; every other process has returned by now.
                case PartHoleProcess.Drilling:
                    break;
                default:
                    return;
            }

            if (pnchTool.Status == ToolingStatus.Generated)
                return;
            // At least one of the drilling or pointing grants is required.
            if (!pSolrozoCamDrafterToolingGrants.DrillingEnabled && !pSolrozoCamDrafterToolingGrants.PointingEnabled)
                return;

            // Any nonzero slope takes the sloped route and skips the pointing, countersinking,
            // true-hole and milling handling below.
            if (pnchTool.SlopedAngle != 0)
            {
                this.CreateSlopedPartHole(pContext, pnchTool);
                // Nothing else to do. Return!
                return;
            }

            bool isPointing = false, isCountersinking = false;
            // A flag is set when the hole Id is in the list stored under key 22 or 3; a missing
            // dictionary or key leaves both flags false.
            if (pSolrozoCamDrafterToolingGrants.HoleSpecificTooling != null)
            {
                List<int> holeArray;
                if (pSolrozoCamDrafterToolingGrants.HoleSpecificTooling.TryGetValue(22, out holeArray))
                    isPointing = holeArray.Contains(pnchTool.Id);
                if (pSolrozoCamDrafterToolingGrants.HoleSpecificTooling.TryGetValue(3, out holeArray))
                    isCountersinking = holeArray.Contains(pnchTool.Id);
            }

            Path3D path = this.ExtractClosedPath(pnchTool.GetContour(false));

            // Spezielle Zustellstrategie für Bohrungen
            if (!isPointing &&
                pSolrozoCamDrafterToolingGrants.TrueHoleEnabled &&
                pnchTool.Quality == PartHoleQuality.Calibrate)
            {
                // Calibrated, non-pointed holes with the true-hole grant use a fixed tool code and
                // depth 0 instead of the hole's own values.
                CreateElement(pContext, path.Curves, Tooling.PartHole, SubTooling.PartHoleNormal, 0,
                    null, "S4315", 0, null, TransformType.Auto);
                // Nothing else to do. Return!
                return;
            }

            // This gives drilled holes the same milling-macro option; an empty macro list
            // continues to the normal drilling element.
            if (pSolrozoCamDrafterToolingGrants.HMillEnabled &&
                pnchTool.ToolCode.Contains(SolrozoCamDrafterRscEditor.Constants.strMillLocations))
            {
                // Nothing else to do when the milling was created. Return!
                if (this.CreateRscEditorMilling(pContext, pnchTool))
                    return;
            }

            // By default the machining side is chosen automatically. Pointed holes start on the right side.
            TransformType defaultTransformType = TransformType.Auto;
            if (isPointing)
            {
                defaultTransformType = TransformType.Right;
            }
            StartingPointSolrozo userDefinedStartingPoint = null;
            MachiningSide? overruleMachineSide = null;
            // The starting point comes from the first curve of pnchTool.Path3D, not from the
            // extracted closed path; First throws on an empty list. Curves other than an arc or a
            // circle leave the default start and side.
            if (isCountersinking)
            {
                // Determine starting point.
                // The first element determines the solution for this closed path.
                ICurve3D curve = pnchTool.Path3D.Curves.First();
                if (curve != null)
                {
                    Point3D startingPoint = null;
                    switch (curve.CurveType)
                    {
                        case CurveType.Arc:
                            startingPoint = (curve as Arc3D).StartPoint;
                            break;
                        case CurveType.Circle:
                            startingPoint = (curve as Circle3D).StartPoint;
                            break;
                    }
                    if (startingPoint != null)
                    {
                        userDefinedStartingPoint = CreateStartingPoint(startingPoint.X, startingPoint.Y,
                                                            false);
                        // The External side is forced only when a starting point was found.
                        overruleMachineSide = MachiningSide.External;
                    }
                }
            }
            // The hole's own tool code and depth are used; pointed holes are fixed to the right
            // side, and all others are chosen automatically.
            CreateElement(pContext, path.Curves, Tooling.PartHole, SubTooling.PartHoleNormal, 0, null,
                pnchTool.ToolCode, pnchTool.Depth, userDefinedStartingPoint, defaultTransformType,
                overruleMachineSide);
        }
        #endregion
        #region Sloped held
        /// <summary>
        /// Creates sloped holes.
        /// </summary>
        /// <param name="pContext"></param>
        /// <param name="pPartHole"></param>
        private void CreateSlopedPartHole(IContext pContext, PartHole pPartHole)
        {
            // The contour is requested with true here, unlike the false used by the other methods.
            Path3D contour = pPartHole.GetContour(true);
            if (contour == null || contour.Curves == null)
                return;

            // Curves of type Path are dropped; if nothing else remains, no element is created.
            List<ICurve3D> notFreeStructCurves = contour.Curves.Where(curve => curve.CurveType != CurveType.Path).ToList();
            if (notFreeStructCurves.Count == 0)
                return;

            StartingPointSolrozo sta = CreateFirstStartingPointOutside(notFreeStructCurves[0]);
            // A single curve gets start position 0, while several curves get an extra lead-in
            // length of 5 instead. Both cases use the left transform and depth 0.
            if (notFreeStructCurves.Count == 1)
            {
                // only one curve
                sta.Position = 0;
                this.CreateElement(pContext, notFreeStructCurves, Tooling.PartHole, SubTooling.PartHoleNormal,
                            0, null, pPartHole.ToolCode, 0, sta, TransformType.Left, machiningSide: null);
            }
            else
            {
                sta.ExtraLenghtIn = 5;
                this.CreateElement(pContext, notFreeStructCurves, Tooling.PartHole, SubTooling.PartHoleNormal,
                            0, null, pPartHole.ToolCode, 0, sta, TransformType.Left, machiningSide: null);
            }

        }
        #endregion
        #region Milling
        /// <summary>
        /// Rescource editor macro for the milling cutter of large/for/special combinatons.
        /// </summary>
        /// <param name="pContext"></param>
        /// <param name="pPartHole"></param>
        private bool CreateRscEditorMilling(IContext pContext, PartHole pPartHole)
        {
            Path3D pathHole = pPartHole.GetContour(false);
            // Create List in Class if not already exists
            List<SolrozoCamDrafterRscEditor.MacroTool> tlist;
            // The cache is keyed by the PartHole instance. Empty lists are cached too, so a hole
            // without macro tools returns false on later calls without building a new editor.
            if (!this._IdCamKeyHolesMacroTools.TryGetValue(pPartHole, out tlist))
            {
                SolrozoCamDrafterRscEditor txt = new SolrozoCamDrafterRscEditor(pContext, this._CutMachineId);
                tlist = txt.GetMacroToolList(pPartHole);
                this._IdCamKeyHolesMacroTools.Add(pPartHole, tlist);
            }

            if (tlist.Count == 0)
                return false;

            foreach (SolrozoCamDrafterRscEditor.MacroTool macroTool in tlist)
            {
                // No circles
                if (macroTool.IsCutTool == false)
                {
                    // Non-cut macro tools are punched at the hole midpoint with the hole depth.
                    this._Drafter.AddPunch(macroTool.ToolCode, pathHole.MidPoint.X, pathHole.MidPoint.Y, 0, pPartHole.Depth);
                }
                else
                {
                    // Create circles
                    Path3D path3d = new Path3D();
                    // A cut tool becomes a circle of the tool's diameter around the hole midpoint,
                    // so diameter 20 gives radius 10. It is machined on the External side with
                    // depth 0.
                    path3d.Curves.Add(new Circle3D(pathHole.MidPoint, macroTool.Diameter / 2));
                    path3d = this.ExtractClosedPath(path3d);
                    this.CreateElement(pContext, path3d.Curves, Tooling.PartHole,
                        SubTooling.PartHoleNormal, 0, null, macroTool.ToolCode, 0, null, TransformType.Auto, MachiningSide.External);
                }
            }

            // The result is true whenever the list had entries, even if it held only punches.
            return true;
        }


        #endregion
        #region Hole profile
        /// <summary>
        /// Removes the drafter profile that describes the given part hole.
        /// </summary>
        /// <param name="pContext"></param>
        /// <param name="pPartHole"></param>
        private void RemovePartHoleProfile(IContext pContext, PartHole pPartHole)
        {
            int hCheck = 0;
            double fxStart = 0, fyStart = 0, fxMid = 0, fyMid = 0, fxEnd = 0, fyEnd = 0;
            int bulge = 0;
            double zHeight = pPartHole.GetContour(false).MidPoint.Z;
            int hProfile;
            // hProfile is the iteration cursor advanced by reference; the loop ends at the first
            // handle of 0 or less.
            for (int hProfileCur = _Drafter.FirstProfile(out hProfile); hProfileCur > 0; hProfileCur = _Drafter.NextProfile(ref hProfile))
            {
                int hEl = _Drafter.FirstElement(hProfileCur, ref hCheck);
                if (hEl <= 0)
                    continue;
                // Only profiles whose first element reports a check value of 1 and has no chamfer
                // are compared.
                if (hCheck != 1)
                    continue;
                ChamferInfo ca = _Drafter.GetChamfer(hEl);
                if (ca.ChamferType != ChamferType.None)
                    continue;

                _Drafter.GetArc(hEl, ref fxStart, ref fyStart, ref fxMid, ref fyMid, ref fxEnd, ref fyEnd, ref bulge);
                Point3D startPoint, middle, endpoint;
                // The three arc points are passed in rotated order. Three points on one circle
                // define the same circle in any order, so the radius and centre do not depend on
                // it. The hole's midpoint Z puts the arc in the hole's plane.
                startPoint = new Point3D(fxEnd, fyEnd, zHeight);
                middle = new Point3D(fxStart, fyStart, zHeight);
                endpoint = new Point3D(fxMid, fyMid, zHeight);
                Arc3D arc3D = new Arc3D(startPoint, middle, endpoint, 0.1);
                // 2 × radius must match the hole diameter within 0.0001: a diameter of 12 accepts
                // radii between 5.99995 and 6.00005.
                if (!(Math.Abs(2 * arc3D.Radius - pPartHole.Diameter) < 0.0001))
                    continue;
                // The arc centre must also lie within 0.01 of the hole midpoint.
                if (!(Point3D.Distance(arc3D.Center, pPartHole.GetContour(false).MidPoint, 8) < 0.01))
                    continue;

                // Only the first matching profile is deleted before returning.
                _Drafter.DeleteProfile(hProfileCur);
                return;
            }
        }
        #endregion
    }
}
