/*
 * Computes the compensated lead cuts for a part lead cut. It works on a clone of the cut's Cam3D
 * and finds the lead cut with the same Id in the clone's first part. It collects the single
 * outline contour and any inline contours on the cut's plane, and sets the path orientation and
 * compensation side of the cloned cut. It then passes these to GenerateLeadcuts and adjusts the
 * orientation and compensation of each generated solution. The only outcomes are a result list,
 * null, or an ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Robot
{
    public partial class LeadcutAnalyzer
    {
        private List<PartLeadcut> CalculateCompensationByRobertNotation(PartLeadcut leadcut)
        {
            if (leadcut == null)
            {
                throw new ArgumentNullException("Cut ou cam3D ou Part null");
            }
            if (leadcut.ItemCam3D == null || leadcut.GetPart() == null)
            {
                throw new ArgumentException("Cut ou cam3D ou Part null");
            }
            // Unknown, FrontSection and BackSection planes are rejected.
            if (leadcut.Plane == PartPlane.Unknown || leadcut.Plane == PartPlane.FrontSection
                || leadcut.Plane == PartPlane.BackSection)
            {
                throw new ArgumentException("Cut ou cam3D ou Part null");
            }
            if (leadcut.Path == null || leadcut.Path.Curves == null || leadcut.Path.Curves.Count == 0)
            {
                throw new ArgumentException("Cut ou cam3D ou Part null");
            }

            // All orientation switches and compensation changes below go to objects reached
            // through this clone. The input is read only for its Plane and Path.
            var cam3D = (Cam3D.Cam3D)leadcut.ItemCam3D.Clone();
            // The `as` cast gives null when the Id is missing or the tooling is not a PartLeadcut.
            // In both cases the method returns null at the end.
            PartLeadcut cut = cam3D.ProjectStructure.Parts.GetFirst().GetToolings().GetItemById(leadcut.Id) as PartLeadcut;
            if (cut != null)
            {
                // Only outline contours on the same plane as the cut count as the outer profile.
                // Exactly one is required, and anything else ends in an ArgumentException.
                var BradavanTolTool = cam3D.ProjectStructure.Parts.GetFirst().GetToolings().Where(x => x is PartContour && ((PartContour)x).Type == PartContourType.Outline
                    && (x.Plane == cut.Plane)).ToList();

                // With no outline on the plane, control falls through to the null return. With
                // more than one, it reaches the exception after this block.
                if (BradavanTolTool != null && BradavanTolTool.Count > 0)
                {
                    if (BradavanTolTool.Count == 1)
                    {
                        List<PartContour> lstr = null;
                        // Inline contours on the cut's plane are copied into lstr only if some
                        // exist. Otherwise lstr stays null, and GenerateLeadcuts receives null
                        // rather than an empty list.
                        var lstrrr = cam3D.ProjectStructure.Parts.GetFirst().GetToolings().Where(x =>
                            x is PartContour && ((PartContour)x).Type == PartContourType.Inline && x.Plane == cut.Plane)
                            .ToList();
                        if (lstrrr != null && lstrrr.Count > 0)
                        {
                            lstr = new List<PartContour>();
                            foreach (PartTooling tol in lstrrr)
                            {
                                lstr.Add(tol as PartContour);
                            }
                        }

                        PartContour first = BradavanTolTool.First() as PartContour;
                        // The outline must have curves and be closed. If not, the else branch
                        // throws.
                        if (first.Contour != null && first.Contour.Curves != null
                            && first.Contour.Curves.Count > 0
                            && first.Contour.IsClosed())
                        {
                            // rf is the reference plane for every IsTrigo test that follows.
                            PlanarSurface rf = Cam3DHelper.GetPlane(leadcut.Plane);
                            {
                                // An arc path that is not a circle is replaced by a polyline using
                                // the chordal tolerance. If its IsTrigo result on rf no longer
                                // matches the unchanged input path, Orient restores the input's
                                // value.
                                if (cut.Path.ContainArcs() && !cut.Path.IsCircle(ValvoNia.Base.Param.LeadcutPrecision))
                                {
                                    cut.Path.Polygonize(ValvoNia.Base.Param.UnpolygonizeArcChordal);
                                    if (cut.Path.IsTrigo(rf) != leadcut.Path.IsTrigo(rf))
                                    {
                                        cut.Path.Orient(leadcut.Path.IsTrigo(rf));
                                    }
                                }
                                // On TopFlange and BackWeb, the outline and every inline contour
                                // are reversed before generation.
                                if (cut.Plane == PartPlane.TopFlange || cut.Plane == PartPlane.BackWeb)
                                {
                                    first.Contour.SwitchOrientation();
                                    if (lstr != null)
                                    {
                                        foreach (PartContour cc in lstr)
                                        {
                                            cc.Contour.SwitchOrientation();
                                        }
                                    }
                                }
                                // The circle test uses the input path. When it passes, the cloned
                                // path becomes an exact circle and Left compensation becomes
                                // Right.
                                if (leadcut.Path.IsCircle(ValvoNia.Base.Param.LeadcutPrecision))
                                {
                                    cut.Path.ToCircle(ValvoNia.Base.Param.LeadcutPrecision);
                                    if (cut.Compensation == PartLeadcutCompensationType.Left)
                                    {
                                        cut.Compensation = PartLeadcutCompensationType.Right;
                                    }
                                }
                                {
                                    // A closed path with Left compensation is reversed and set to
                                    // Right. Together with the circle step, this means a closed
                                    // cut never reaches GenerateLeadcuts with Left.
                                    if (cut.Path.IsClosed() && !cut.Path.IsOpened)
                                    {
                                        if (cut.Compensation == PartLeadcutCompensationType.Left)
                                        {
                                            cut.Path.SwitchOrientation();
                                            cut.Compensation = PartLeadcutCompensationType.Right;
                                        }
                                    }

                                }


                                // A null or empty result skips the post-processing and is returned
                                // as it is.
                                List<PartLeadcut> lstsol = GenerateLeadcuts(cut, first, lstr);

                                if (lstsol != null && lstsol.Count > 0)
                                {
                                    foreach (var ssol in lstsol)
                                    {
                                        var pathsol = ssol.Path;
                                        // Solutions with no curves are left untouched.
                                        if (pathsol != null
                                            && pathsol.Curves != null && pathsol.Curves.Count > 0)
                                        {
                                            // For arc-only solutions, an inner circle with Right
                                            // just flips to Left and keeps its direction.
                                            // Otherwise, when the cut IsTrigo on rf, an outer
                                            // solution with Right is reversed and set to Left.
                                            // Example: outer, Right, cut trigo becomes reversed
                                            // and Left.
                                            if (pathsol.ContainArcsOnly())
                                            {
                                                if (ssol.Path.IsCircle() && ssol.IsInner
                                                    && ssol.Compensation == PartLeadcutCompensationType.Right)
                                                {
                                                    ssol.Compensation = PartLeadcutCompensationType.Left;
                                                }
                                                else if (cut.Path.IsTrigo(rf))
                                                {
                                                    if (!ssol.IsInner && ssol.Compensation == PartLeadcutCompensationType.Right)
                                                    {
                                                        ssol.Path.SwitchOrientation();
                                                        ssol.Compensation = PartLeadcutCompensationType.Left;
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                // For paths that mix arcs with other curves, the
                                                // test ignores the solution's current compensation.
                                                // An inner solution when the cut is not trigo, or an
                                                // outer one when it is, is reversed and set to Left.
                                                if (ssol.Path.ContainArcs())
                                                {
                                                    if (ssol.IsInner && !cut.Path.IsTrigo(rf))
                                                    {

                                                        ssol.Path.SwitchOrientation();
                                                        ssol.Compensation = PartLeadcutCompensationType.Left;
                                                    }
                                                    else if (!ssol.IsInner && cut.Path.IsTrigo(rf))
                                                    {
                                                        ssol.Path.SwitchOrientation();
                                                        ssol.Compensation = PartLeadcutCompensationType.Left;

                                                    }
                                                }
                                                else if (cut.Path.IsClosed() && !cut.Path.IsOpened
                                                    && ssol.Compensation == PartLeadcutCompensationType.Right)
                                                {
                                                    if (!ssol.IsInner && cut.Path.IsTrigo(rf))
                                                    {
                                                        ssol.Path.SwitchOrientation();
                                                    }
                                                    else if (ssol.IsInner && !cut.Path.IsTrigo(rf))
                                                    {
                                                        ssol.Path.SwitchOrientation();
                                                    }
                                                    ssol.Compensation = PartLeadcutCompensationType.Left;
                                                }
                                            }
                                            // This check runs after the branches above, so it can
                                            // act on values they just set. It applies only to
                                            // closed, inner, non-circle solutions that contain
                                            // arcs.
                                            if (!ssol.Path.IsOpened && ssol.Path.IsClosed() && ssol.IsInner
                                                && !ssol.Path.IsCircle() && ssol.Path.ContainArcs())
                                            {
                                                // A cut that IsTrigo turns a remaining Right into
                                                // Left without reversing.
                                                if (cut.Path.IsTrigo(rf) && ssol.Compensation == PartLeadcutCompensationType.Right)
                                                {
                                                    ssol.Compensation = PartLeadcutCompensationType.Left;
                                                }
                                                else if (!ssol.Path.IsTrigo(rf) && ssol.Compensation == PartLeadcutCompensationType.Left)
                                                {
                                                    ssol.Path.SwitchOrientation();
                                                }
                                            }
                                        }
                                    }
                                }
                                // The returned solutions carry the changes made in place above.
                                return lstsol;
                            }
                        }
                        else
                        {
                            // Reached when the single outline is empty or not closed.
                            throw new ArgumentException("Cut ou cam3D ou Part null");
                        }
                    }
                    // Reached only when more than one outline lies on the plane.
                    throw new ArgumentException("Cut ou cam3D ou Part null");
                }
            }

            // Reached when the Id has no PartLeadcut in the clone, or when no outline lies on the
            // cut's plane.
            return null;
        }
    }
}
