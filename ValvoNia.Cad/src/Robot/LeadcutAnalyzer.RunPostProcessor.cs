/*
 * Runs leadcut post-processing for the part held by the analyzer, and adds helpers that adjust the
 * chamfer geometry of a leadcut. RunPostProcessor checks that the part has leadcuts and loads the
 * leadcut options from the current company settings on first use. It then clones the whole Cam3D,
 * replaces this.part with the clone's first part and passes the clone's leadcut list to
 * ComputePath3D. The three private helpers share the same preconditions on a leadcut: it is
 * attached to a Cam3D and a part, lies on a plane other than Unknown, FrontSection or BackSection,
 * and has a non-empty path. CleanHeelChamferCurves reads the toolings of this.part, so once
 * RunPostProcessor has run it compares against the cloned part.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Robot
{
    public partial class LeadcutAnalyzer
    {
        #region Public methods

        //------------------------------------------------------------------------------------------------------------------------------------------------------------
        public void RunPostProcessor()
        {
            #region Requires
            // The part must be set before this call; a missing part is reported as an
            // ArgumentNullException named "Part".
            if (this.part == null) throw new ArgumentNullException("Part");
            #endregion

            // This check runs on the caller's part, before any clone exists, so a part without
            // leadcuts costs no copy of the Cam3D.
            Cam3D.Toolings.PartToolings toolings = this.part.GetToolings();

            // The null-coalescing default of 0 treats a null leadcut list the same as an empty
            // one, so both return quietly instead of throwing.
            if (toolings == null || (toolings.Leadcuts?.Count() ?? 0) == 0) return;

            // Options are loaded only once per instance. If deserialization returns null, both this.options
            // and this.oPtions stay null and a later call tries again.
            if (this.options == null)
            {
                // The options come from the serialized leadcut settings stored on CurrentCompany.
                this.options = LeadcutOptions.Deserialize(CurrentCompany.LeadcutOptions);
                if (this.options != null)
                {
                    // The optimization configuration is read only after deserialization succeeds,
                    // because it is taken from the loaded options object.
                    this.oPtions = this.options.GetOptimizationConfiguration();
                    // An empty optimization configuration falls back to default options, so this.oPtions is
                    // never null once this.options is set.
                    if (this.oPtions == null) this.oPtions = new LeadcutOptimizationOptions();
                }
            }

            // Clone the whole Cam3D and re-point this.part at the clone's first part, so the path
            // computation never alters the caller's part. From here on, this.part on this instance
            // refers to the copy, not to the part it was set to.
            Cam3D.Cam3D p3d = (Cam3D.Cam3D)this.part.ItemCam3D.Clone();
            // The clone is expected to hold the working part as its first part. If that lookup
            // gives null, the check below throws.
            this.part = p3d.ProjectStructure.Parts.GetFirst();

            #region Requires
            // If the clone's toolings or leadcut list is null, the lifted comparison with zero is
            // false, so nothing is thrown here and the null check further down skips the path
            // computation instead. Only a present but empty list, or a missing part, raises the
            // exception.
            if (this.part == null || this.part.GetToolings()?.Leadcuts?.Count() == 0) throw new ArgumentNullException("Leadcuts");
            #endregion

            //------------------------------------------------------------------------------------------------------------------------------------------------------------
            PartToolings tooling3D = this.part.GetToolings();
            // Leadcuts are read again from the clone, so ComputePath3D works on the copies and not
            // on the caller's objects.
            List<PartLeadcut> leadcuts = tooling3D?.Leadcuts;
            if (leadcuts != null)
            {
                ComputePath3D(leadcuts);
            }
        }
        //------------------------------------------------------------------------------------------------------------------------------------------------------------
        private void AddChamfersToImportedLeadcut(PartLeadcut leadcut)
        {
            #region Requires
            // Only a null leadcut gives ArgumentNullException. Every other failed precondition
            // gives ArgumentException, named after the member that failed.
            if (leadcut == null) throw new ArgumentNullException("leadcut");
            if (leadcut.ItemCam3D == null || leadcut.GetPart() == null) throw new ArgumentException("leadcut");
            if (leadcut.Plane == PartPlane.Unknown || leadcut.Plane == PartPlane.FrontSection || leadcut.Plane == PartPlane.BackSection) throw new ArgumentException("leadcut.Plane");
            if (leadcut.Path == null || leadcut.Path.Curves == null || leadcut.Path.Curves.Count == 0) throw new ArgumentException("leadcut.Path");
            #endregion

            // Only leadcuts of Imported origin that already carry chamfers are changed. A leadcut
            // of any other origin, or one without chamfers, comes back unchanged.
            if (leadcut.Origin == ToolingOrigin.Imported && leadcut.HasChamfers() == true)
                leadcut.UpdateGeometryAddChamfers();

            return;
        }
        //------------------------------------------------------------------------------------------------------------------------------------------------------------
        private void RemoveLeadcutChamfers(PartLeadcut leadcut, PartLeadcutType chamferType = PartLeadcutType.ChamferTop)
        {
            #region Requires
            if (leadcut == null) throw new ArgumentNullException("leadcut");
            if (leadcut.ItemCam3D == null || leadcut.GetPart() == null) throw new ArgumentException("leadcut");
            if (leadcut.Plane == PartPlane.Unknown || leadcut.Plane == PartPlane.FrontSection || leadcut.Plane == PartPlane.BackSection) throw new ArgumentException("leadcut.Plane");
            if (leadcut.Path == null || leadcut.Path.Curves == null || leadcut.Path.Curves.Count == 0) throw new ArgumentException("leadcut.Path");
            #endregion

            // A leadcut without chamfers is left as it is, whatever chamfer type is asked for.
            if (leadcut.HasChamfers() == true)
                leadcut.UpdateGeometryRemoveChamfers(chamferType);

            return;
        }
        //------------------------------------------------------------------------------------------------------------------------------------------------------------
        private void CleanHeelChamferCurves(PartLeadcut leadcut)
        {
            #region Requires
            if (leadcut == null) throw new ArgumentNullException("leadcut");
            if (leadcut.ItemCam3D == null || leadcut.GetPart() == null) throw new ArgumentException("leadcut");
            if (leadcut.Plane == PartPlane.Unknown || leadcut.Plane == PartPlane.FrontSection || leadcut.Plane == PartPlane.BackSection) throw new ArgumentException("leadcut.Plane");
            if (leadcut.Path == null || leadcut.Path.Curves == null || leadcut.Path.Curves.Count == 0) throw new ArgumentException("leadcut.Path");
            #endregion

            // Curves of the leadcut path are marked by setting their ObjectData to -1. Nothing is
            // removed here, and a leadcut without chamfers gets no marks at all.
            if (leadcut.HasChamfers() == true)
            {
                // Front section profiles count only as straight-line outlines. The back profiles
                // added below are any back section contour, with no type filter, and they are merged into
                // the same list.
                List<PartTooling> heelChamfersFront = this.part.GetToolings().Where(x => x is PartContour
                    && (((PartContour)x).Type == PartContourType.Outline && !((PartContour)x).Contour.ContainArcs())
                    && ((PartContour)x).Plane == PartPlane.FrontSection).ToList();

                // With no straight front-section outline on the part, nothing is marked, not even
                // chamfers whose angles are below the minimum, because that test sits inside this
                // block.
                if (heelChamfersFront != null && heelChamfersFront.Count > 0)
                {
                    List<PartTooling> heelChamfersBack = this.part.GetToolings().Where(x => x is PartContour && ((PartContour)x).Plane == PartPlane.BackSection).ToList();
                    if (heelChamfersBack != null && heelChamfersBack.Count > 0)
                    {
                        foreach (PartTooling c in heelChamfersBack)
                        {
                            // The filter above only admits PartContour items, so this cast never
                            // adds a null entry.
                            heelChamfersFront.Add(c as PartContour);
                        }
                    }

                    List<PartChamfer> chams = leadcut.GetChamfers();
                    if (chams != null && chams.Count > 0)
                    {
                        foreach (PartChamfer cham in chams)
                        {
                            // Chamfers with a LeadcutId of -1 or lower are skipped, so only
                            // chamfers tied to a leadcut can mark path curves.
                            if (cham.LeadcutId > -1)
                            {
                                if (cham.CurvesId != null && cham.CurvesId.Count > 0)
                                {
                                    foreach (int i in cham.CurvesId)
                                    {
                                        // Each entry of CurvesId is used directly as an index into
                                        // the leadcut's path curves.
                                        ICurve3D curve = leadcut.Path.Curves[i];
                                        if (curve != null)
                                        {
                                            #region CLEAN
                                            if (heelChamfersFront != null && heelChamfersFront.Count > 0)
                                            {
                                                // A nonzero LeadcutAngleMin marks every curve of a
                                                // chamfer whose two angles are both smaller in
                                                // magnitude. For example, with a minimum of 5,
                                                // angles of 3 and -2 mark the curve without any
                                                // contour check, while 3 and 7 fall through to the
                                                // contour comparison. A minimum of 0 turns this
                                                // shortcut off.
                                                if (Math.Abs(Param.LeadcutAngleMin) > 0 && Math.Abs(cham.Angle) < Math.Abs(Param.LeadcutAngleMin) && Math.Abs(cham.Angle2) < Math.Abs(Param.LeadcutAngleMin))
                                                    curve.ObjectData = -1;
                                                else
                                                {
                                                    foreach (PartContour c in heelChamfersFront)
                                                    {
                                                        if (c.Contour != null && c.Contour.Curves != null && c.Contour.Curves.Count > 0)
                                                        {
                                                            // Inline contours are always checked. Any other
                                                            // contour is checked only if it is a closed
                                                            // outline.
                                                            if ((c.Contour.IsClosed() == false || c.Type != PartContourType.Outline) && c.Type != PartContourType.Inline)
                                                                continue;

                                                            // Only contours with their own chamfers can match a
                                                            // chamfer on the leadcut.
                                                            if (c.HasChamfers() == true)
                                                            {
                                                                List<PartChamfer> list = c.GetChamfers();
                                                                if (list != null && list.Count > 0)
                                                                {
                                                                    foreach (PartChamfer toeCham in list)
                                                                    {
                                                                        // Contour chamfers with a ContourId of -1 or lower
                                                                        // are ignored, in the same way as unlinked leadcut
                                                                        // chamfers.
                                                                        if (toeCham.ContourId > -1)
                                                                        {
                                                                            // The first angle may differ by less than 1 degree.
                                                                            // For example, 45.0 against 45.6 passes, and 45.0
                                                                            // against 46.2 does not.
                                                                            if (toeCham.CurvesId != null && toeCham.CurvesId.Count > 0 && Math.Abs(cham.Angle - toeCham.Angle) < 1.0)
                                                                            {
                                                                                #region ANALYZE CURVE
                                                                                // Each test below moves on to the next contour
                                                                                // chamfer at its first mismatch. Edge, Face and Type
                                                                                // must be equal. The heel width, radius, heel height
                                                                                // and heel position must each differ by less than
                                                                                // 0.1, and the second angle by less than 1. For
                                                                                // example, a heel width of 2.00 against 2.15 differs
                                                                                // by 0.15 and rejects the pair.
                                                                                if (cham.Edge != toeCham.Edge) continue;
                                                                                if (!(Math.Abs(cham.HeelWidth - toeCham.HeelWidth) < 0.1)) continue;
                                                                                if (!(Math.Abs(cham.Radius - toeCham.Radius) < 0.1)) continue;
                                                                                if (!(Math.Abs(cham.HeelHeight - toeCham.HeelHeight) < 0.1)) continue;
                                                                                if (cham.Face != toeCham.Face) continue;
                                                                                if (cham.Type != toeCham.Type) continue;
                                                                                if (!(Math.Abs(cham.HeelPosition - toeCham.HeelPosition) < 0.1)) continue;
                                                                                if (!(Math.Abs(cham.Angle2 - toeCham.Angle2) < 1.0)) continue;
                                                                                // CurvesId entries of the contour chamfer index into
                                                                                // that contour's own curve list, not into the
                                                                                // leadcut path.
                                                                                foreach (int toeChamCurvId in toeCham.CurvesId)
                                                                                {
                                                                                    ICurve3D toeChamCurve = c.Contour.Curves[toeChamCurvId];
                                                                                    // The curve types must match before projection, so a
                                                                                    // segment is never compared with a curve of another
                                                                                    // type.
                                                                                    if (toeChamCurve != null && toeChamCurve.CurveType == curve.CurveType)
                                                                                    {
                                                                                        // Both curves are projected onto the leadcut's
                                                                                        // plane. A projection that is not a Segment2D gives
                                                                                        // null and is skipped, so only straight pieces can
                                                                                        // be marked.
                                                                                        Segment2D s0 = curve.ToCurve2D(Cam3DHelper.GetPlane(leadcut.Plane)) as Segment2D;
                                                                                        Segment2D s1 = toeChamCurve.ToCurve2D(Cam3DHelper.GetPlane(leadcut.Plane)) as Segment2D;
                                                                                        if (s0 != null && s1 != null)
                                                                                        {
                                                                                            // The segments must coincide within LeadcutPrecision
                                                                                            // and have a common part. The overlap end points
                                                                                            // returned in spt and ept are not used afterwards.
                                                                                            if (s0.Coincide(s1, Param.LeadcutPrecision) == true)
                                                                                            {
                                                                                                Point2D spt = null;
                                                                                                Point2D ept = null;
                                                                                                if (Segment2D.Coincidence(s0, s1, out spt, out ept, Param.LeadcutPrecision) == true)
                                                                                                {
                                                                                                    // The directions must be colinear within a tolerance
                                                                                                    // of 0.5.
                                                                                                    if (Vector2D.AreColinear(s0.Direction, s1.Direction, 0.5) == true)
                                                                                                    {
                                                                                                        // Both end points of the leadcut segment must lie on
                                                                                                        // the contour segment, so a curve is marked only
                                                                                                        // when it sits entirely within the matching contour
                                                                                                        // segment. A partial overlap leaves it unmarked.
                                                                                                        if (s0.StartPoint.IsOn(s1, Param.LeadcutPrecision) == true && s0.EndPoint.IsOn(s1, Param.LeadcutPrecision) == true)
                                                                                                        {
                                                                                                            // The loops continue after a match, so later matches
                                                                                                            // for the same curve set the same value again and do
                                                                                                            // not change the result.
                                                                                                            curve.ObjectData = -1;
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                                #endregion
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            #endregion
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        //------------------------------------------------------------------------------------------------------------------------------------------------------------
        #endregion
        //------------------------------------------------------------------------------------------------------------------------------------------------------------
    }
}
