/*
 * Recognizes an L-shaped section in an analyzed solid, measures it and computes a transformation
 * that puts it in a fixed orientation. StartProfileTests rejects shapes that do not have exactly
 * one XY intersection and one XZ intersection, or that have any X-axis intersection.
 * CalculateProfile reads the planar and cylindrical faces to get height, width, thickness, radius
 * and subtype. It stores the result in the inherited profile field and also sets tagPosition.
 * IsProfileValid compares the profile with tagPosition, so it depends on CalculateProfile having
 * run first. GetTransformation moves a copy of the brep step by step and returns the combined
 * matrix of those steps.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Graphics;
using System;
using System.Linq;
using Geometry3D = ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Analyzer3D
{
    /// <summary>
    /// Represents a profile validator class for Section L
    /// </summary>
    internal class LProfileValidator : ProfileValidator
    {
        /// <summary>
        /// Starts as L1 in the constructor. CalculateProfile only ever switches it to L2, and
        /// nothing in this class sets it back to L1.
        /// </summary>
        private SectionSubType ssType;
        /// <summary>
        /// Largest offset from DistWithMaxXZ among the extrusion-parallel lines found on the XY
        /// cut. IsProfileValid requires it to equal the profile's A within precision.
        /// </summary>
        private double tagPosition;

        /// <summary>
        /// Gets the section type
        /// </summary>
        public override SectionType SectionType => SectionType.L;

        /// <summary>
        /// Gets the section sub-type
        /// </summary>
        public override SectionSubType SectionSubType => ssType;

        /// <summary>
        /// Gets the minimum number of faces
        /// </summary>
        public override int MinimumFaceNumber { get; } = 8;

        /// <summary>
        /// Gets the minimum number of planar surfaces
        /// </summary>
        public override int MinimumPlanarSurfaceNumber { get; } = 4;

        /// <summary>
        /// Gets the minimum number of X Y section
        /// </summary>
        public override int MinimumMaxXY { get; } = 1;

        /// <summary>
        /// Gets the minimum number of Z X section
        /// </summary>
        public override int MinimumMaxXZ { get; } = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="LProfileValidator"/> class
        /// </summary>
        /// <param name="profileRecover">The profile recover of this profile validator</param>
        public LProfileValidator(ProfileRecover profileRecover) : base(profileRecover)
        {
            ssType = SectionSubType.L1;
            tagPosition = 0;
        }

        /// <summary>
        /// Start the profile tests
        /// </summary>
        protected override void StartProfileTests()
        {
            // Each failed check calls Cancel and returns only if cancellationToken is then set.
            // Otherwise the next check still runs.
            if (profileRecover.XYIntersectionList.Count != 1)
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "Failed at xy_intersection");
                if (cancellationToken)
                    return;
            }

            if (profileRecover.XZIntersectionList.Count != 1)
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "Failed at zx_intersection");
                if (cancellationToken)
                    return;
            }

            // Any X-axis intersection count above zero rejects the shape. No return is needed
            // because the method ends here.
            if (profileRecover.NbXAxisIntersections.Any(i => i.Value > 0))
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "Failed at x_axis_intersection");
        }

        /// <summary>
        /// Calculate the current profile
        /// </summary>
        protected override void CalculateProfile()
        {
            double height = 0.0;
            double width = 0.0;
            double l_thickness = 0.0;
            double radius = 0.0;
            tagPosition = 0.0;
            // Height and width are twice the center's distance to the extreme faces. For example,
            // DistWithMaxXZ = 30 gives a height of 60.
            height = 2.0 * profileRecover.DistWithMaxXZ;
            width = 2.0 * profileRecover.DistWithMaxXY;
            PlanarSurface zxSurface = null, xySurface = null;
            // The vector is perpendicular to both reference normals. A face's cut line, or a
            // cylinder's axis, counts only when it is parallel or opposite to this vector within
            // 0.001.
            Vector3D normalAxis = Vector3D.Cross(profileRecover.Frame.NormXY, profileRecover.Frame.NormZX);
            foreach (int face in profileRecover.ProfileAnalyzer.PlanarSurfaces)
            {
                PlanarSurface pln = profileRecover.ProfileAnalyzer.Surfaces[face] as PlanarSurface;
                // A face outside the MaxXZ set is cut with the plane through the frame center
                // whose normal is NormZX.
                if (!profileRecover.MaxXZ.Contains(face))
                {
                    Plane geo_plane = new Plane(profileRecover.Frame.Center, profileRecover.Frame.NormZX);
                    var interList = pln.IntersectWith(geo_plane, profileRecover.ProfileAnalyzer.Options.Precision).ToList();
                    // Only the first intersection curve is used, and only when it is a Line.
                    if (interList != null && interList.Count >= 1 && interList[0] is Line)
                    {
                        Line axis = interList[0] as Line;
                        Vector3D axisDir = axis.Direction;
                        axisDir.Normalize();
                        if (Vector3D.AreCoincident(axisDir, normalAxis, 0.001) || Vector3D.AreOpposite(axisDir, normalAxis, 0.001))
                        {
                            // The line is stretched 99999 each way, so DistanceTo measures to what
                            // is in effect the infinite line, not a short piece of it.
                            Segment3D axisSegment = new Segment3D(axis.StartPoint + (axisDir * 99999.0), axis.StartPoint + (axisDir * (-99999.0)));
                            double dist_center_axis = profileRecover.Frame.Center.DistanceTo(axisSegment);
                            double delta_dist = System.Math.Abs(profileRecover.DistWithMaxXY - dist_center_axis);
                            // The face with the largest offset becomes zxSurface, and that offset
                            // becomes the leg thickness.
                            if (delta_dist > l_thickness)
                            {
                                zxSurface = profileRecover.ProfileAnalyzer.Surfaces[face].Clone() as PlanarSurface;
                                l_thickness = delta_dist;
                            }

                            // A face with zero offset within precision lies on the outer extreme
                            // and is kept as xySurface. If several faces qualify, the last one
                            // wins.
                            if (System.Math.Abs(delta_dist) < profileRecover.ProfileAnalyzer.Options.Precision)
                                xySurface = profileRecover.ProfileAnalyzer.Surfaces[face] as PlanarSurface;
                        }
                    }
                }

                // The same measurement on the XY cut, for faces outside MaxXY and against
                // DistWithMaxXZ, keeps the largest offset in tagPosition.
                if (!profileRecover.MaxXY.Contains(face))
                {
                    Plane geo_plane = new Plane(profileRecover.Frame.Center, profileRecover.Frame.NormXY);
                    var interList = pln.IntersectWith(geo_plane, profileRecover.ProfileAnalyzer.Options.Precision).ToList();
                    if (interList != null && interList.Count >= 1 && interList[0] is Line)
                    {
                        Line axis = interList[0] as Line;
                        Vector3D axisDir = axis.Direction;
                        axisDir.Normalize();
                        // Skipping to the next face here is harmless because this block is the
                        // last one in the loop body.
                        if (!Vector3D.AreCoincident(axisDir, normalAxis, 0.001) && !Vector3D.AreOpposite(axisDir, normalAxis, 0.001))
                            continue;

                        Segment3D axisSegment = new Segment3D(axis.StartPoint + (axisDir * 99999.0), axis.StartPoint + (axisDir * (-99999.0)));
                        double dist_center_axis = profileRecover.Frame.Center.DistanceTo(axisSegment);
                        double delta_dist = System.Math.Abs(profileRecover.DistWithMaxXZ - dist_center_axis);
                        if (delta_dist > tagPosition)
                            tagPosition = delta_dist;
                    }
                }
            }

            // Cylinders set the radius and can change the subtype.
            foreach (int face in profileRecover.ProfileAnalyzer.CylindricalSurfaces)
            {
                CylindricalSurface cyl = profileRecover.ProfileAnalyzer.Surfaces[face].Clone() as CylindricalSurface;
                // The axis is compared with a small tolerance. A cylinder whose axis is not
                // parallel to the extrusion direction is skipped.
                if (!Vector3D.AreCoincident(cyl.Plane.AxisZ, normalAxis, 0.001) && !Vector3D.AreOpposite(cyl.Plane.AxisZ, normalAxis, 0.001))
                    continue;

                // If no zxSurface was found, every cylinder is ignored and radius stays 0.
                if (zxSurface != null)
                {
                    ICurve[] intCurves = null;
                    // A cylinder that meets zxSurface raises radius only when it is larger than
                    // the current maximum. The continue then skips the L2 test for it.
                    cyl.IntersectWith(zxSurface, profileRecover.Options.Precision, out intCurves);
                    if (intCurves != null && intCurves.Length != 0)
                    {
                        if (cyl.Radius > radius)
                        {
                            radius = cyl.Radius;
                            continue;
                        }
                    }

                    // Only a cylinder that misses zxSurface entirely is tested against xySurface.
                    // A hit there marks the section as L2. A cylinder that meets zxSurface but is
                    // not larger falls past both branches.
                    if (intCurves == null || intCurves.Length == 0)
                    {
                        if (xySurface != null)
                        {
                            intCurves = null;
                            cyl.IntersectWith(xySurface, profileRecover.Options.Precision, out intCurves);
                            if (intCurves != null && intCurves.Length != 0)
                                ssType = SectionSubType.L2;
                        }
                    }
                }
            }

            L_Profile profile = null;
            switch (ssType)
            {
                case SectionSubType.L1:
                    // L1 takes six values, and the last is half the radius; a radius of 6 gives 3.
                    // L2 takes five.
                    profile = new L1_Profile(new double[] { height, width, l_thickness, 90.0, radius, radius / 2.0 });
                    profile.Unit = profileRecover.Options.Unite;
                    break;
                case SectionSubType.L2:
                    profile = new L2_Profile(new double[] { height, width, l_thickness, 90.0, radius });
                    profile.Unit = profileRecover.Options.Unite;
                    break;
            }

            // Storing the result in the inherited field lets IsProfileValid read it, and lets
            // GetTransformation read it when forcedProfile is set.
            this.profile = profile;
        }

        /// <summary>
        /// Get the transformation of given part object
        /// </summary>
        protected override Transformation GetTransformation()
        {
            Transformation transformation = new Transformation(1.0);
            // Starts from the inverse of the position analyzer's transformation. This step moves
            // the planes and the brep copy, but it is not part of the returned product.
            transformation = profileRecover.PositionAnalyzer.Transformation.Clone() as Transformation;
            transformation.Invert();
            Plane reference_plane = profileRecover.Frame.PlaneXY.Clone() as Plane;
            Plane section_plane = profileRecover.Frame.PlaneZX.Clone() as Plane;
            reference_plane.TransformBy(transformation);
            section_plane.TransformBy(transformation);
            // Works on a clone, so the analyzer's brep is not moved. Regen follows each
            // TransformBy before the box or any intersection is read.
            Brep brep = ((Brep)profileRecover.ProfileAnalyzer.BrepItem).Clone() as Brep;
            brep.TransformBy(transformation);
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);
            Geometry3D.Point3D min = EyeshotHelper.FromPoint3D(brep.BoxMin);
            Geometry3D.Vector3D recover_nz = EyeshotHelper.FromVector3D(reference_plane.AxisZ);
            Geometry3D.Vector3D target_nz = EyeshotHelper.FromVector3D(section_plane.AxisZ);
            // The rotation comes from a coordinate system at the box minimum, built from target_nz
            // and the cross product of the two plane normals. Only its rotation part is kept.
            Geometry3D.Vector3D rotate_axis = Geometry3D.Vector3D.Cross(target_nz, recover_nz);
            Geometry3D.Transformation3D rotation = new Geometry3D.CoordinateSystem3D(min, rotate_axis, target_nz).FromGlobalToLocal().Rotation;
            brep.TransformBy(new Transformation(rotation.Matrix.ToArray()));
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);
            // Translating by the negated BoxMin puts the box's minimum corner at the origin. For
            // example, BoxMin (5,-3,2) gives a move of (-5,3,-2).
            Geometry3D.Vector3D toOrigin = new Geometry3D.Vector3D(EyeshotHelper.FromPoint3D(brep.BoxMin));
            toOrigin.Reverse();
            Geometry3D.Transformation3D originTranslation = new Geometry3D.Translation3D(toOrigin);
            brep.TransformBy(new Transformation(originTranslation.Matrix.ToArray()));
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);
            double h = 0.0;
            double w = 0.0;
            // With forcedProfile, the half sizes come from the profile. Otherwise they come from
            // the box sizes along Y and Z.
            if (forcedProfile)
            {
                h = profile.GetHeight() / 2.0;
                w = profile.GetWidth() / 2.0;
            }
            else
            {
                h = brep.BoxSize.Y / 2.0;
                w = brep.BoxSize.Z / 2.0;
            }

            // Subtracting (0,h,w) centers the section on the X axis. For example, a Y size of 60
            // and a Z size of 100 give a shift of (0,-30,-50).
            Geometry3D.Vector3D v = new Geometry3D.Vector3D(0.0, h, w);
            v.Reverse();
            Geometry3D.Transformation3D translation = new Geometry3D.Translation3D(v);
            brep.TransformBy(new Transformation(translation.Matrix.ToArray()));
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);
            // A plane built from the X and Z axes, scaled by 9999, probes the brep. If the brep
            // does not cross it, the brep is turned 180 degrees about X through its box midpoint.
            PlanarSurface plane3 = EyeshotHelper.ToPlanarSurface(new Geometry3D.PlanarSurface(new Geometry3D.Point3D(), Geometry3D.Vector3D.AxisX, Geometry3D.Vector3D.AxisZ));
            plane3.Scale(9999.0);
            var inter3 = brep.Intersection(plane3);
            Geometry3D.Transformation3D transformation2 = new Geometry3D.Transformation3D();
            if (inter3 == null || inter3.Length == 0)
            {
                Segment3D seg = new Segment3D(brep.BoxMin, brep.BoxMax);
                Geometry3D.Point3D pointSeg = EyeshotHelper.FromPoint3D(seg.MidPoint);
                transformation2 = new Geometry3D.Transformation3D(new Geometry3D.Rotation3D(Geometry3D.Vector3D.AxisX, System.Math.PI, pointSeg).Matrix);
                brep.TransformBy(new Transformation(transformation2.Matrix.ToArray()));
                brep.Regen(LocalSettings.GraphicOptions.Tolerance);
            }

            // The same probe uses the plane from the X and Y axes. A miss turns the brep 180
            // degrees about Z through its box midpoint.
            PlanarSurface plane2 = EyeshotHelper.ToPlanarSurface(new Geometry3D.PlanarSurface(new Geometry3D.Point3D(), Geometry3D.Vector3D.AxisX, Geometry3D.Vector3D.AxisY));
            plane2.Scale(9999.0);
            var inter2 = brep.Intersection(plane2);
            Geometry3D.Transformation3D transformation3 = new Geometry3D.Transformation3D();
            if (inter2 == null || inter2.Length == 0)
            {
                Segment3D seg = new Segment3D(brep.BoxMin, brep.BoxMax);
                Geometry3D.Point3D pointSeg = EyeshotHelper.FromPoint3D(seg.MidPoint);
                transformation3 = new Geometry3D.Transformation3D(new Geometry3D.Rotation3D(Geometry3D.Vector3D.AxisZ, System.Math.PI, pointSeg).Matrix);
                brep.TransformBy(new Transformation(transformation3.Matrix.ToArray()));
                brep.Regen(LocalSettings.GraphicOptions.Tolerance);
            }

            // The factors list the steps applied to the brep from last (transformation3) to first
            // (rotation). A flip factor keeps its default value when no flip was needed.
            var t = transformation3 * transformation2 * translation * originTranslation * rotation;
            return new Transformation(t.Matrix.ToArray());
        }

        /// <summary>
        /// Get if the profile is valid
        /// </summary>
        protected override bool IsProfileValid()
        {
            // Despite its name, err is true when the profile is valid. Every &= condition must
            // hold for it to stay true.
            bool err = true;
            err &= profile != null;
            if (profile != null && profile is L_Profile)
            {
                err &= (profile as L_Profile).A > profileRecover.Options.Precision;
                // tagPosition must match A within precision. For example, with precision 0.01,
                // tagPosition 8.004 and A = 8 pass.
                err &= System.Math.Abs(tagPosition - (profile as L_Profile).A) < profileRecover.Options.Precision;
                // H and B must both be larger than A.
                err &= (profile as L_Profile).H > (profile as L_Profile).A;
                err &= (profile as L_Profile).B > (profile as L_Profile).A;
            }

            return err;
        }
    }
}
