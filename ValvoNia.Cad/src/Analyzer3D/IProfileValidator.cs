/*
 * Recognises an I-shaped section from the planar faces that ProfileRecover has gathered and
 * measures it. StartProfileTests checks the recovered normals and intersections and cancels the
 * run if any rule fails. CalculateProfile then cuts the remaining faces with planes placed from
 * the frame and fills an I1 or I2 profile. GetTransformation supplies the placement that
 * CalculateProfile applies to the chosen surface before its last measurement. IsProfileValid
 * checks the finished values. The subtype found during measuring is kept in a field, so
 * SectionSubType reads I2 after any run that switched to it.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;

using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;

using System;
using System.Collections.Generic;
using System.Linq;

using Geo3D = ValvoNia.Cad.Geometry.Geometry3D;
using Plane = devDept.Geometry.Plane;
using Point3D = devDept.Geometry.Point3D;
using Segment3D = devDept.Geometry.Segment3D;
using Vector3D = devDept.Geometry.Vector3D;
using PlanarSurface = devDept.Eyeshot.Entities.PlanarSurface;

namespace ValvoNia.Cad.Analyzer3D
{
    class ProfileValidatorException : Exception
    {
        public ProfileValidatorException(ProfileValidator item)
        {
            // Building this exception cancels the validator it is given with an error state and an
            // unknown result, before anything throws it.
            item.Cancel(ValidatorState.CancelledByError, ValidatorResult.Unknow, "");
        }
    }

    class IProfileValidator : ProfileValidator
    {
        /// <summary>
        /// Starts as I1 and is only ever raised to I2, inside CalculateProfile; nothing here sets
        /// it back.
        /// </summary>
        private SectionSubType ssubtype = SectionSubType.I1;

        #region Properties

        public override SectionType SectionType => SectionType.I;
        public override SectionSubType SectionSubType => ssubtype;

        public override int MinimumFaceNumber => 14;

        public override int MinimumPlanarSurfaceNumber => 8;

        public override int MinimumMaxXY => 1;

        public override int MinimumMaxXZ => 2;

        #endregion Properties

        #region Constructor

        public IProfileValidator(ProfileRecover profileRecover) : base(profileRecover)
        {

        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Each failed rule calls Cancel, and the method returns only when cancellationToken is set
        /// afterwards. Otherwise the later tests still run.
        /// </summary>
        protected override void StartProfileTests()
        {
            TestMaxXZNormals(2);
            if (cancellationToken) return;
            TestMaxXYNormals(2);
            if (cancellationToken) return;

            // The section must have exactly two XY intersections and none in XZ.
            if (profileRecover.XYIntersectionList.Count != 2)
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, Txt.ProfileValidatorException_XY2);
                if (cancellationToken) return;
            }

            if (profileRecover.XZIntersectionList.Count > 0)
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, Txt.ProfileValidatorException_AXEZ);
                if (cancellationToken) return;
            }

            if (profileRecover.NbXAxisIntersections[ProfileRecover.IntersectionPosition.Center] == 0)
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, Txt.ProfileValidatorException_AXE);
                if (cancellationToken) return;
            }

            // Both flags returned by FindFlanges must be true; one false flag is enough to reject
            // the section.
            var flanges = FindFlanges();
            if (!flanges.Item1 || !flanges.Item2)
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, Txt.ProfileValidatorException_3B);
                if (cancellationToken) return;
            }

        }

        /// <summary>
        /// The local variable profile hides the inherited field, which is only written at the end
        /// of this method.
        /// </summary>
        protected override void CalculateProfile()
        {
            PlanarSurface flangeSurface = null;
            // centerOne and centerTwo sit half of DistWithMaxXY on either side of the frame centre
            // along this axis. For example, DistWithMaxXY = 50 gives offsets of +25 and -25, and B
            // = 100.
            Vector3D axeX = profileRecover.Frame.PlaneXY.AxisZ;
            Plane planeOne = new Plane(profileRecover.Frame.Center, profileRecover.Frame.NormZX);
            // Cut lines parallel to this direction are skipped in both tests below.
            Vector3D direction = Vector3D.Cross(profileRecover.Frame.NormXY, profileRecover.Frame.NormZX);
            Point3D centerOne = profileRecover.Frame.Center.Clone() as Point3D;

            Point3D centerTwo = centerOne.Clone() as Point3D;
            axeX *= profileRecover.DistWithMaxXY / 2.0;
            centerOne += axeX;
            centerTwo -= axeX;
            Plane planeThree = new Plane(centerOne, profileRecover.Frame.NormXY);
            Plane planeFour = new Plane(centerTwo, profileRecover.Frame.NormXY);

            I_Profile profile = new I1_Profile();
            profile.B = profileRecover.DistWithMaxXY * 2;
            profile.H = profileRecover.DistWithMaxXZ * 2;
            profile.Unit = profileRecover.Options.Unite;

            foreach (var index in profileRecover.ProfileAnalyzer.PlanarSurfaces)
            {
                var surface = (profileRecover.ProfileAnalyzer.Surfaces[index] as PlanarSurface);
                // Faces already counted among the MaxXZ or MaxXY extremes are not measured again.
                if (profileRecover.MaxXZ.Contains(index) || profileRecover.MaxXY.Contains(index))
                    continue;

                List<ICurve> curves = null;

                // The face is first cut with the plane through centerOne. Only when that gives no
                // curve is the plane through centerTwo tried, and the matching centre is kept for
                // the distance.
                curves = ((PlanarSurface)surface).IntersectWith(planeThree, profileRecover.ProfileAnalyzer.Options.Precision).ToList();
                Point3D centerFinal = centerOne;
                if (curves == null || curves.Count == 0)
                {
                    curves = ((PlanarSurface)surface).IntersectWith(planeFour, profileRecover.ProfileAnalyzer.Options.Precision).ToList();
                    centerFinal = centerTwo;
                }

                if (curves != null && curves.Count >= 1)
                {
                    if (curves[0] is Line line)
                    {
                        var direc = line.Direction;
                        direc.Normalize();
                        if (Vector3D.AreCoincident(direc, direction, 0.001) || Vector3D.AreOpposite(direc, direction, 0.001))
                            continue;

                        // The switch to I2 happens once at most, because ssubtype changes and the
                        // guard then fails. H, B, A and E found so far carry over, and PRC is set
                        // to a fixed 14.0.
                        if (SectionSubType == SectionSubType.I1)
                        {
                            if (!Vector3D.AreCoincident(profileRecover.Frame.NormZX, surface.Plane.AxisZ)
                                && !Vector3D.AreOpposite(profileRecover.Frame.NormZX, surface.Plane.AxisZ)
                                && Vector3D.AngleBetween(profileRecover.Frame.NormZX, surface.Plane.AxisZ) > 1)
                            {
                                ssubtype = SectionSubType.I2;
                                var current_profile = profile.Clone() as I1_Profile;
                                profile = new I2_Profile();
                                profile.H = current_profile.H;
                                profile.B = current_profile.B;
                                profile.A = current_profile.A;
                                profile.E = current_profile.E;
                                ((I2_Profile)profile).PRC = 14.0;
                            }
                        }

                        // The segment stretches the cut line by 99999 both ways, so the distance
                        // behaves like a distance to an infinite line. With H = 200 and distance1
                        // = 92, distance2 is 8, and E becomes 8 if it was smaller.
                        Segment3D segment = new Segment3D(line.StartPoint + direc * 99999, line.StartPoint + direc * -99999);
                        double distance1 = centerFinal.DistanceTo(segment);
                        double distance2 = Math.Abs(profile.H / 2.0 - distance1);

                        if (distance2 > profile.E)
                            profile.E = distance2;
                        // A face handled here never reaches the test below. A face falls through
                        // only when its first curve is not a Line, or when both cuts found
                        // nothing.
                        continue;
                    }
                }
                // Only faces whose normal lies along the XY plane's Z axis, in either sense,
                // within 0.001, are cut with planeOne.
                if (Vector3D.AngleBetween(surface.Plane.AxisZ, profileRecover.Frame.PlaneXY.AxisZ) < 0.001
                    || Vector3D.AngleBetween(surface.Plane.AxisZ, profileRecover.Frame.PlaneXY.AxisZ * -1) < 0.001)
                {
                    curves = ((PlanarSurface)surface).IntersectWith(planeOne, profileRecover.ProfileAnalyzer.Options.Precision).ToList();
                    if (curves != null && curves.Count >= 1)
                    {
                        if (curves[0] is Line line)
                        {
                            var direc = line.Direction;
                            direc.Normalize();
                            if (Vector3D.AreCoincident(direc, direction, 0.001) || Vector3D.AreOpposite(direc, direction, 0.001))
                                continue;

                            Segment3D segment = new Segment3D(line.StartPoint + direc * 99999, line.StartPoint + direc * -99999);
                            double distance1 = profileRecover.Frame.Center.DistanceTo(segment);
                            // A keeps the largest value of twice the distance from the frame
                            // centre, and flangeSurface is the original surface that gave it.
                            // distance1 = 4 gives A = 8.
                            if (2*distance1 > profile.A)
                            {
                                flangeSurface = profileRecover.ProfileAnalyzer.OriginalSurfaces[index] as PlanarSurface;
                                profile.A = 2 * distance1;
                            }
                        }
                    }
                }
            }

            if(flangeSurface != null)
            {
                // A clone of the surface's generic form is moved by GetTransformation, so the
                // original surface stays unchanged. Regen makes BoxSize current.
                Surface genericSurface = (flangeSurface.GetGeneric().Clone() as Surface);
                genericSurface.TransformBy(GetTransformation());
                genericSurface.Regen(LocalSettings.GraphicOptions.Tolerance);

                // With H = 200, a box height of 160 and E = 8, R is |200 - 160 - 16| / 2 = 12.
                var T = Math.Abs(profile.H - genericSurface.BoxSize.Y - 2 * profile.E) / 2.0;
                if (profile.SubType == SectionSubType.I1)
                    ((I1_Profile)profile).R = T;
                else if (profile.SubType == SectionSubType.I2)
                    ((I2_Profile)profile).R = T;
            }

            // Until this line GetTransformation, called above, still sees the field's earlier
            // value.
            base.profile = profile;
        }

        protected override bool IsProfileValid()
        {
            bool valid = true;
            valid &= profile != null;
            if (profile != null)
            {
                if (profile is I_Profile)
                {
                    valid &= ((I_Profile)profile).A > 0.0001;
                    valid &= ((I_Profile)profile).B > ((I_Profile)profile).A;
                    valid &= ((I_Profile)profile).H > ((I_Profile)profile).A;
                    valid &= ((I_Profile)profile).E > 0.0001;
                    if (profile is I2_Profile)
                        valid &= ((I2_Profile)profile).PRC > 0.0001;
                }
            }

            return valid;
        }

        protected override Transformation GetTransformation()
        {
            Transformation transformation = new Transformation(1);

            Plane planeOne, planeTwo;
            Brep brep;
            Transformation3D m1;
            Transformation3D transformation3D;
            double z, y;
            Rotation3D rotation;

            // The identity set above is replaced at once by the inverse of the position
            // transformation. Both frame planes and a copy of the Brep are moved by it.
            transformation = profileRecover.PositionAnalyzer.Transformation.Clone() as Transformation;
            transformation.Invert();
            planeOne = profileRecover.Frame.PlaneXY.Clone() as Plane;
            planeTwo = profileRecover.Frame.PlaneZX.Clone() as Plane;

            planeOne.TransformBy(transformation);
            planeTwo.TransformBy(transformation);

            brep = profileRecover.ProfileAnalyzer.BrepItem.Clone() as Brep;
            brep.TransformBy(transformation);
            // Regen after each move keeps BoxMin and BoxSize in line with the new placement read
            // on the following lines.
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);

            Geo3D.Point3D point3d = EyeshotHelper.FromPoint3D(brep.BoxMin);
            Geo3D.Vector3D vector3d_1 = EyeshotHelper.FromVector3D(planeOne.AxisZ);
            Geo3D.Vector3D vector3d_2 = EyeshotHelper.FromVector3D(planeTwo.AxisZ);
            Geo3D.Vector3D vector3d_3 = Geo3D.Vector3D.Cross(vector3d_2, vector3d_1);
            // The local frame is built at the box minimum. Its axes come from the cross product of
            // the two plane normals and from the ZX normal. Only its rotation part is used here.
            CoordinateSystem3D coordinateSystem3D1 = new CoordinateSystem3D(point3d, vector3d_3, vector3d_2);
            m1 = coordinateSystem3D1.FromGlobalToLocal().Rotation;
            brep.TransformBy(new Transformation(m1.Matrix.ToArray()));
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);

            // The copy is shifted so that its box minimum lands at the origin.
            Geo3D.Vector3D vectorX = new Geo3D.Vector3D(EyeshotHelper.FromPoint3D(brep.BoxMin));
            vectorX.Reverse();
            transformation3D = new Translation3D(vectorX);
            brep.TransformBy(new Transformation(transformation3D.Matrix.ToArray()));
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);

            // By default the copy is centred on half its own Y and Z box sizes. A forced profile
            // uses half its height and width instead, taken from the inherited profile field.
            if (!forcedProfile)
            {
                y = brep.BoxSize.Y / 2.0;
                z = brep.BoxSize.Z / 2.0;
            }
            else
            {
                y = profile.GetHeight() / 2.0;
                z = profile.GetWidth() / 2.0;
            }

            Geo3D.Vector3D vectorZY = new Geo3D.Vector3D(0, y, z);
            vectorZY.Reverse();
            Transformation3D transformationZY = new Translation3D(vectorZY);

            brep.TransformBy(new Transformation(transformationZY.Matrix.ToArray()));
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);

            rotation = new Rotation3D();

            if (forcedProfile)
            {
                // A forced profile whose second FindFlanges flag is false is turned half a turn
                // about X.
                if (!FindFlanges().Item2)
                {
                    rotation = new Rotation3D(Geo3D.Vector3D.AxisX, Math.PI);
                    brep.TransformBy(new Transformation(rotation.Matrix.ToArray()));
                    brep.Regen(LocalSettings.GraphicOptions.Tolerance);
                }
            }

            // The returned matrix combines the rotation, the two translations and m1. The inverse
            // position transformation applied to the Brep copy is not part of it.
            var transform3d = rotation * transformationZY * transformation3D * m1;
            return new Transformation(transform3d.Matrix.ToArray());
        }

        #endregion Methods
    }
}
