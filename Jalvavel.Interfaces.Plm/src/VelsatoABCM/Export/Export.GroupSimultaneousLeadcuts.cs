/*
 * Prepares leadcut paths for export in four steps: pairing XZ and ZX leadcuts of matching shape
 * under a shared group number, turning each leadcut so it runs toward higher X and ordering the
 * list by X, deriving alpha and beta angles from a path's end points, and converting a path's
 * curves into planar points with signed radii. The pairing and sorting steps reverse paths in
 * place, so curve order and direction depend on which of them has already run. The methods read or
 * change the shared members btv, bty, bss and bsh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Attributes;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Geometry3D.Curves3D;
using ValvoNia.Cad.Robot;
using Jalvavel.Interfaces.Plm.VelsatoABCM.Export.PPOutput;
using Jalvavel.Interfaces.Plm.VelsatoABCM.NcOutput;
using Jalvavel.Processes.Api.Common;
using Jalvavel.Processes.Api.Controls.UserDefinedObject;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using NormeLin.Plm;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
    /// <summary>
    /// ABCM Velsato Export
    /// </summary>
    public partial class Export : IProjectExport
    {
        /// <summary>
        /// Takes each ungrouped front (XZ) leadcut and gives it and the first ungrouped back (ZX)
        /// leadcut of matching shape the same new group number; group 0 means not yet grouped.
        /// </summary>
        public void GroupSimultaneousLeadcuts(List<PartLeadcut> leadcuts)
        {
            // Leadcut on the XZ (width z) horizontal web (by itself) on the other 
            // side of the beam should be grouped on the web
            // so that it featured simultaneously in one ppc:
            List<PartLeadcut> frontLeadcuts = leadcuts.Where(
                lc => lc.Plane == PartPlane.XZ).ToList();
            // Leadcuts in any other plane are ignored by the pairing.
            List<PartLeadcut> backLeadcuts = leadcuts.Where(
                lc => lc.Plane == PartPlane.ZX).ToList();
            // Both flags are reset for every back candidate; flangeR records a match in the back
            // path's current direction, webR a match after reversing it.
            bool flangeR;
            bool webR;
            foreach (PartLeadcut frontLeadcut in frontLeadcuts)
            {
                // A front leadcut that already has a group keeps it and is not paired again.
                if (frontLeadcut.Group != 0)
                {
                    continue;
                }
                foreach (PartLeadcut backLeadcut in backLeadcuts)
                {
                    flangeR = true;
                    webR = true;
                    // Curves are compared index by index, so paths with different curve counts can
                    // never match.
                    if (frontLeadcut.Path3D.Curves.Count ==
                        backLeadcut.Path3D.Curves.Count)
                    {
                        if (backLeadcut.Group == 0)
                        {
                            for (int i = 0; i < frontLeadcut.Path3D.Curves.Count; i++)
                            {
                                // Every index is checked, with no early exit; one mismatch is
                                // enough to clear the flag.
                                if (!CurveEqual(frontLeadcut.Path3D.Curves[i],
                                    backLeadcut.Path3D.Curves[i]))
                                {
                                    flangeR = false;
                                }
                            }
                            if (!flangeR)
                            {
                                // Retries with the back path reversed, so two paths drawn in
                                // opposite directions still match.
                                backLeadcut.Path3D.Reverse();
                                for (int i = 0; i < frontLeadcut.Path3D.Curves.Count; i++)
                                {
                                    if (!CurveEqual(frontLeadcut.Path3D.Curves[i],
                                        backLeadcut.Path3D.Curves[i]))
                                    {
                                        webR = false;
                                    }

                                }
                            }
                            // After a reversed match, the back path stays reversed, so both paired
                            // leadcuts end up running the same way.
                            if (flangeR || webR)
                            {
                                // btv is incremented before it is assigned, so each pair gets a
                                // number one higher than the last; the break stops the front
                                // leadcut from taking a second partner.
                                btv += 1;
                                backLeadcut.Group = frontLeadcut.Group = btv;
                                break;
                            }
                            else
                            {
                                // No match in either direction, so the second reversal puts the
                                // back path back in its original direction.
                                backLeadcut.Path3D.Reverse();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares only the X and Z of both end points plus the radius, with exact equality and no
        /// tolerance; Y is never checked.
        /// </summary>
        private static bool CurveEqual(ICurve3D a, ICurve3D b)
        {
            return a.StartPoint.X == b.StartPoint.X &&
                           a.StartPoint.Z == b.StartPoint.Z &&
                           a.EndPoint.X == b.EndPoint.X &&
                           a.EndPoint.Z == b.EndPoint.Z &&
                           a.CircleRadius == b.CircleRadius;
        }

        /// <summary>
        /// Reverses any leadcut whose first curve starts at a higher X than its last curve ends,
        /// then reorders the list by start X. First and Last throw on a path with no curves.
        /// </summary>
        public void SortLeadcuts(List<PartLeadcut> leadcuts)
        {
            // A Leadcut must always start on a X position not higher than its end 
            // by reverting the leadcut if necessary:
            foreach (var lc in leadcuts)
            {
                if (lc.Path3D.Curves.First().StartPoint.X >
                    lc.Path3D.Curves.Last().EndPoint.X)
                {
                    lc.Path3D.Reverse();
                }
            }
            // Sorts the leadcuts according to their X position of the first curve
            // to ensure that leadcuts appear in order from the left in the output file
            List<PartLeadcut> sorted = leadcuts.OrderBy(lc => lc.Path3D.Curves[0].StartPoint.X).ToList();
            // Clearing and refilling the list keeps the caller's list object; OrderBy is stable,
            // so leadcuts with equal start X keep their relative order.
            leadcuts.Clear();
            leadcuts.AddRange(sorted);
        }

        /// <summary>
        /// Returns a two-item list, alpha then beta, from the slope between the path's first start
        /// point and last end point.
        /// </summary>
        public List<double> GetAlphaAndBeta(PartLeadcut leadcut)
        {
            double alpha = 0;
            double beta = 0;
            double x1 = leadcut.Path3D.Curves.First().StartPoint.X;
            double x2 = leadcut.Path3D.Curves.Last().EndPoint.X;
            double y1 = leadcut.Path3D.Curves.First().StartPoint.Y;
            double y2 = leadcut.Path3D.Curves.Last().EndPoint.Y;
            double dX = x2 - x1;
            // Atan2 handles dX = 0 and gives the quadrant; for example, start (0,0) and end
            // (10,10) give 45 degrees.
            double rad = Math.Atan2(y2 - y1, dX);
            double angle = rad * (180 / Math.PI);
            // An XY leadcut puts the angle in alpha with beta 0; any other plane puts it in beta
            // with alpha 0, still using the Y difference.
            alpha = leadcut.Plane == PartPlane.XY ? angle : 0;
            beta = leadcut.Plane == PartPlane.XY ? 0 : angle;
            List<PartLeadcut> webLinks = bty.Where(
                lc => lc.LinkCode.Contains("WS,W")).ToList();
            // With more than two matching entries in bty, the angles from the first such entry
            // replace those of the leadcut passed in.
            if (webLinks.Count > 2)
            {
                var link = new PartLeadcut();
                var webLink = (PartTooling)webLinks.FirstOrDefault(
                    lc => lc.LinkCode.Contains("WS,W"));
                double linkX1 = webLink.Path3D.Curves.First().StartPoint.X;
                double linkX2 = webLink.Path3D.Curves.Last().EndPoint.X;
                double linkY1 = webLink.Path3D.Curves.First().StartPoint.Y;
                double linkY2 = webLink.Path3D.Curves.Last().EndPoint.Y;
                double dLinkX = linkX2 - linkX1;
                double radLink = Math.Atan2(linkY2 - linkY1, dLinkX);
                double angleLink = radLink * (180 / Math.PI);
                alpha = webLink.Plane == PartPlane.XY ? angleLink : 0;
                beta = webLink.Plane == PartPlane.XY ? 0 : angleLink;
            }
            List<double> alphaAndBeta = new List<double>();
            alphaAndBeta.Add(alpha);
            alphaAndBeta.Add(beta);
            return (alphaAndBeta);
        }

        /// <summary>
        /// Emits the path's start point once, then one end point per curve, so n curves give n + 1
        /// entries; the first entry's radius is 0.
        /// </summary>
        PathPpcCollection GetCurvesCoordinates(PartLeadcut part, PartPlane plane)
        {
            PathPpcCollection ppcCurves = new PathPpcCollection();
            // X values are shifted by bsh unless bss is -1, in which case no shift is applied.
            double offset = bss == -1 ? 0 : bsh;
            bool isCircle = part.Path3D.CurveType == CurveType.Circle;
            // Both flags are read before simplification, so they describe the path as it was
            // passed in.
            bool isArc = part.Path3D.ContainArcsOnly();
            if (!isArc)
            {
                // Simplification changes part itself and sets arcs to positive rotation.
                Cam3DHelper.SimplifyPartTooling(part, new Cam3DSimplifyingOptions() { ArcOrientationMethod = SimplifiedArcOrientation.PositiveRotation });
            }
            // The closed check uses a tolerance of 1e-06 between start and end.
            if (part.Path3D.IsClosed(1e-06))
            {
                if (part.IsInner)
                {
                    if ((isCircle && isArc))
                    {
                        part.LeadInType = LeadInType.TangentialArc;
                        // Lead-in and lead-out are a quarter of the radius below 40 and 10
                        // otherwise; radius 20 gives 5, and radius 40 gives 10, so the two cases
                        // meet.
                        part.LeadInDimension = part.Path3D.CircleRadius < 40 ? part.Path3D.CircleRadius / 4 : 10;
                        part.LeadOutType = LeadOutType.TangentialArc;
                        part.LeadOutDimension = part.Path3D.CircleRadius < 40 ? part.Path3D.CircleRadius / 4 : 10;
                    }
                }
            }
            var curves = part.Path3D.Curves;
            for (int i = 0; i < curves.Count; i++)
            {
                // The second coordinate is Y for the XY plane and Z for every other plane.
                var y1 = plane == PartPlane.XY ?
                curves[i].StartPoint.Y : curves[i].StartPoint.Z;
                var x1 = curves[i].StartPoint.X;
                var y2 = plane == PartPlane.XY ?
                   curves[i].EndPoint.Y : curves[i].EndPoint.Z;
                var x2 = curves[i].EndPoint.X;
                double radius = curves[i].CurveType == CurveType.Arc ? curves[i].CircleRadius : 0;
                if (i == 0)
                {
                    ppcCurves.Add(new PathPpc(x1 - offset, y1, 0));
                }
                // Cross product of start->mid and mid->end in X and the plane's second coordinate;
                // a negative value means the curve turns clockwise, so the radius is emitted
                // positive. Example: start (0,0), mid (1,1), end (2,0) gives d = 1*(-1) - 1*1 = -2,
                // clockwise, +radius. Straight segments have radius 0, so the sign has no effect on them.
                var ym = plane == PartPlane.XY ?
                   curves[i].MidPoint.Y : curves[i].MidPoint.Z;
                var d = (curves[i].MidPoint.X - curves[i].StartPoint.X) *
                    (y2 - ym)
                    - (ym - y1) *
                    (curves[i].EndPoint.X - curves[i].MidPoint.X);
                var clockwise = d < 0 ? 1 : -1;
                // Each entry's radius is the curve's radius carrying the sign from the turn
                // direction, or 0 for a curve that is not an arc.
                ppcCurves.Add(new PathPpc(x2 - offset, y2, clockwise * radius));
            }
            return ppcCurves;
        }
    }
}
