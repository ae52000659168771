/*
 * Turns a part hole into drafter output by emitting punch hits, contour cuts or cached macro-tool
 * sequences, depending on the hole's process, status and the tooling grants. ElaboraHole is the
 * entry point. It hands sloped milled holes to SlopedHoleTooling and macro-tool expansion to
 * HMillMacroTools. For imported holes, when DorrevikToExt or UseOffset is set, it first calls
 * CutMacroTools, which deletes a matching arc profile already held by pDrafterModule.
 * HMillMacroTools fills the shared MacroTools cache, and its false result makes the caller fall
 * back to its own punch or contour.
 */
using Actcut.ActcutModelManager;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Cad.Geometry;
using Wpm.Implement.Manager;
using static Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants;
using System.Windows.Forms;
using Jalvavel.Solrozo.Base;
using Actcut.ResourceModel;
using Microsoft.Win32;
using static Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter.SolrozoCamDrafter;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter
    {
        private void ElaboraHole(Wpm.Implement.Manager.IContext context, PartHole o, SolrozoCamDrafterToolingGrants grants)
        {
            bool flag = false;
            // The flag is only acted on in the drilled-family branch, and only when HMillEnabled
            // is true; the milling branch ignores it.
            if (o.Origin == ToolingOrigin.Imported && (DorrevikToExt || UseOffset))
                flag = true;
            switch (o.Process)
            {
                case PartHoleProcess.Drilled:
                case PartHoleProcess.HRound:
                case PartHoleProcess.Countersink:
                case PartHoleProcess.ThreadTapping:
                    {
                        // Hidden holes return before the grant test, so they also skip
                        // CutMacroTools.
                        if (o.Status == ToolingStatus.Hidden) return;

                        if (grants.HMillEnabled == true)
                        {
                            // Profile removal runs before the macro check, so a matching imported
                            // arc is deleted even when the macro list turns out empty and the
                            // plain punch below is emitted.
                            if ((flag == true)) CutMacroTools(context, o);
                            if (o.ToolCode.Contains(CodiceCioccoLaser))
                                if (HMillMacroTools(context, o)) return;
                        }

                        Path3D curves = o.GetContour(false);
                        // The punch sits at the midpoint of the hole contour, with Z passed as 0
                        // and the hole's own depth.
                        pDrafterModule.AddPunch(o.ToolCode, curves.MidPoint.X, curves.MidPoint.Y, 0, o.Depth);
                        break;
                    }
                case PartHoleProcess.Milling:
                    {
                        // Milling needs at least one of drilling or pointing granted.
                        if ((o.Status == ToolingStatus.Hidden) || ((grants.DrillingEnabled == false) && (grants.PointingEnabled == false)))
                            return;

                        // Any nonzero angle, positive or negative, bypasses the true-hole, macro
                        // and listed-id handling below.
                        if (o.SlopedAngle != 0)
                        {
                            SlopedHoleTooling(context, o);
                            return;
                        }

                        bool flagCurved = false;
                        bool flagWeld = false;
                        // A null dictionary or a missing key leaves both flags false. A hole
                        // listed under both keys gets both behaviours: right compensation and a
                        // custom start point.
                        if (grants.HoleSpecificTooling != null)
                        {
                            if (grants.HoleSpecificTooling.TryGetValue(22, out List<int> idList))
                                flagCurved = idList.Contains(o.Id);
                            if (grants.HoleSpecificTooling.TryGetValue(3, out idList))
                                flagWeld = idList.Contains(o.Id);
                        }

                        Path3D waterContourPath = ClockWiseNormal(o.GetContour(false));
                        // Calibrated holes are cut with CodiceCioccaIdrogenesi at depth 0 instead
                        // of their own tool code, unless listed under key 22.
                        if ((!flagCurved) && (grants.TrueHoleEnabled == true) && (o.Quality == PartHoleQuality.Calibrate))
                        {
                            DrawCurve(context, waterContourPath.Curves, Tooling.PartHole, SubTooling.PartHoleNormal, 0, null, CodiceCioccaIdrogenesi, 0, null, CompensationSide.Auto, null);
                            return;
                        }

                        // As in the drilled case, the mill case returns here only when macro tools
                        // were emitted; an empty list falls through to the contour cut.
                        if (grants.HMillEnabled == true)
                            if (o.ToolCode.Contains(CodiceCioccoLaser))
                            {
                                if (HMillMacroTools(context, o))
                                    return;
                            }

                        CompensationSide cw = CompensationSide.Auto;
                        // Only holes listed under key 22 force right compensation; all others let
                        // DrawCurve choose.
                        if (flagCurved)
                            cw = CompensationSide.Right;

                        StartingPointSolrozo startingPoint = null;
                        MachiningSide? correction = null;
                        if (flagWeld)
                        {
                            // The start point comes from o.Path3D, not from the normalized
                            // contour, so it follows the original curve order.
                            ICurve3D firstCurve = (from curve in o.Path3D.Curves
                                                   select curve).First();
                            if (!(firstCurve is null))
                            {
                                Point3D startPoint = null;
                                // Only an arc or circle yields a start point; a segment first
                                // leaves both startingPoint and correction null for DrawCurve.
                                switch (firstCurve.CurveType)
                                {
                                    case CurveType.Arc: startPoint = (firstCurve as Arc3D).StartPoint; break;
                                    case CurveType.Circle: startPoint = (firstCurve as Circle3D).StartPoint; break;
                                }
                                if (!(startPoint is null))
                                {
                                    startingPoint = GetStartingPoint(startPoint.X, startPoint.Y, false);
                                    correction = MachiningSide.Free;
                                }
                            }

                        }
                        DrawCurve(context, waterContourPath.Curves, Tooling.PartHole, SubTooling.PartHoleNormal, 0, null, o.ToolCode, o.Depth, startingPoint, cw, correction);
                    }
                    break;
            }
        }
        private void SlopedHoleTooling(Wpm.Implement.Manager.IContext context, PartHole o)
        {
            Path3D contour = o.GetContour(true);
            // A null contour or a null curve list produces no output.
            if (((contour != null) ? contour.Curves : null) == null)
                return;

            // Arcs and circles of the sloped contour are dropped and only straight segments are
            // cut, so a contour without segments yields nothing.
            List<ICurve3D> curvesToMake = (from curve in contour.Curves
                                           where curve.CurveType == CurveType.Segment
                                           select curve).ToList();
            if (curvesToMake.Count == 0) return;

            // The entry point is derived from the first kept segment, so segment order decides
            // where the cut starts.
            StartingPointSolrozo startingPoint = GetStartingPoint(curvesToMake[0]);
            startingPoint.ExtraLenghtIn = 5;
            startingPoint.Position = 0;

            // Compensation is fixed to the left and depth to 0, whatever the hole's depth.
            DrawCurve(context, curvesToMake, Tooling.PartHole, SubTooling.PartHoleNormal, 0, null, o.ToolCode, 0, startingPoint, CompensationSide.Left, null);
        }
        private bool HMillMacroTools(Wpm.Implement.Manager.IContext context, PartHole o)
        {
            Path3D curves = o.GetContour(false);
            // The cache is keyed by the PartHole instance and also stores empty lists, so a hole
            // without macro tools is not queried again through SolrozoCamDrafterRscEditor.
            if (!MacroTools.TryGetValue(o, out List<SolrozoCamDrafterRscEditor.MacroTool> macroList))
            {
                SolrozoCamDrafterRscEditor ard = new SolrozoCamDrafterRscEditor(context, CutMachineId);
                macroList = ard.GetMacroToolList(o);
                MacroTools.Add(o, macroList);
            }

            // Returning false lets both callers fall through to their own punch or contour output.
            if (macroList.Count == 0) return false;

            foreach (SolrozoCamDrafterRscEditor.MacroTool item in macroList)
            {
                if (item.IsCutTool)
                {
                    Path3D tempContour = new Path3D();
                    // The circle radius comes from the tool, not the hole: an item of diameter 12
                    // gives a radius-6 circle at the hole midpoint.
                    tempContour.Curves.Add(new Circle3D(curves.MidPoint, item.Diameter / 2));
                    tempContour = ClockWiseNormal(tempContour);
                    DrawCurve(context, tempContour.Curves, Tooling.PartHole, SubTooling.PartHoleNormal, 0, null, item.ToolCode, 0, null, CompensationSide.Auto, MachiningSide.Free);
                }
                else
                    pDrafterModule.AddPunch(item.ToolCode, curves.MidPoint.X, curves.MidPoint.Y, 0, o.Depth);
            }
            // True after every item is emitted, which tells the caller to skip its default output.
            return true;
        }
        private void CutMacroTools(Wpm.Implement.Manager.IContext context, PartHole o)
        {
            // key is the traversal cursor handed from FirstProfile to NextProfile; the loop ends
            // once a non-positive profile number comes back.
            int key = 0;
            double ordinata = 0, radius = 0, xCent = 0, yCent = 0, tgAng = 0, secAng = 0;
            int intType = 0;
            Arc3D profCurve1 = null;
            //Un foro potrebbe essere diviso in più profili, ma quello giusto è quello che ha il centro del foro corrente
            double tgtol = 0.1;
            Point3D profileCenter = o.GetContour(false).MidPoint;
            double zpoint = profileCenter.Z;

            for (int profNum = pDrafterModule.FirstProfile(out key); profNum > 0; profNum = pDrafterModule.NextProfile(ref key))
            {
                int elem = pDrafterModule.FirstElement(profNum, ref intType);
                // Only the first element of each profile is examined; profiles without one are
                // skipped.
                if (elem <= 0) continue;
                // 1 = arc element
                if (intType != 1) continue;
                // Chamfered arcs are never treated as a match.
                if (pDrafterModule.GetChamfer(elem).ChamferType != ChamferType.None) continue;

                pDrafterModule.GetArc(elem, ref xCent, ref yCent, ref tgAng, ref secAng, ref radius, ref ordinata, ref intType);
                // All three points take the hole midpoint's Z, so the distance test below compares
                // within the hole's plane.
                profCurve1 = new Arc3D(new Point3D(radius, ordinata, zpoint), new Point3D(xCent, yCent, zpoint), new Point3D(tgAng, secAng, zpoint), tgtol);

                if (Point3D.Distance(profCurve1.Center, o.GetContour(false).MidPoint, 8) >= 0.01) continue;
                // The arc must match both centre and size: for a hole of diameter 8, an arc of
                // radius 4 gives 8 - 8 = 0 and passes, while radius 4.01 fails.
                if (Math.Abs(2 * profCurve1.Radius - o.Diameter) >= 0.0001) continue;
                // Returning right after the deletion removes at most one profile per hole.
                pDrafterModule.DeleteProfile(profNum);
                return;
            }
        }
    }
}
