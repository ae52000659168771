/*
 * Decides whether a recovered solid can be handled as a flat plate section, then builds its plate
 * profile and a placement transformation. StartProfileTests runs a chain of checks on data held in
 * the shared profileRecover, and each further check runs only while cancellationToken stays false.
 * MaxXZTest reads MaxXY[0], so the MaxXY count check runs before it. CalculateProfile derives
 * thickness A from DistWithMaxXY, IsProfileValid then requires A above a small tolerance, and
 * GetTransformation maps the brep into a local frame centred on Z = 0.
 */
namespace ValvoNia.Cad.Analyzer3D
{
    using devDept.Eyeshot.Entities;
    using ValvoNia.Cad;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.BaseData;
    using ValvoNia.Cad.Graphics;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using PlanarSurface = devDept.Eyeshot.Entities.PlanarSurface;
    using System;

    /// <summary>
    /// Sets plate limits for the base checks: three faces, two planar surfaces and two MaxXY
    /// entries, with no MaxXZ minimum.
    /// </summary>
    internal class PlateProfileValidator : ProfileValidator
    {
        public override SectionType SectionType
        {
            get
            {
                return SectionType.Plate;
            }
        }

        public override SectionSubType SectionSubType
        {
            get
            {
                return SectionSubType.Default;
            }
        }

        public override int MinimumFaceNumber
        {
            get
            {
                return 3;
            }
        }

        public override int MinimumPlanarSurfaceNumber
        {
            get
            {
                return 2;
            }
        }

        public override int MinimumMaxXY
        {
            get
            {
                return 2;
            }
        }

        public override int MinimumMaxXZ
        {
            get
            {
                return 0;
            }
        }

        public PlateProfileValidator(ProfileRecover profileRecover) : base(profileRecover)
        {
        }

        protected override void StartProfileTests()
        {
            this.TestMaxXYNormals(2);
            if (!(this.cancellationToken))
            {
                this.MaxXYTest();
                if (!(this.cancellationToken))
                {
                    this.DistanceTestMaxXY();
                    if (!(this.cancellationToken))
                    {
                        this.MaxXZTest();
                        if (!(this.cancellationToken))
                        {
                            this.SurfacesXZTest();
                            if (!(this.cancellationToken))
                            {
                                // A plate needs at least one X-axis intersection at the centre
                                // position, so zero of them ends validation as impossible.
                                if (this.profileRecover.NbXAxisIntersections[ProfileRecover.IntersectionPosition.Center] == 0)
                                {
                                    this.Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, jm.fwd(35566));
                                }
                            }
                        }
                    }
                }
            }
        }

        protected override void CalculateProfile()
        {
            Plate_Profile plate_Profile = new Plate_Profile();
            plate_Profile.Unit = this.profileRecover.Options.Unite;
            // Thickness is twice the distance kept in DistWithMaxXY, for example 5.0 gives A =
            // 10.0, the same doubled value that DistanceTestMaxXY checks.
            plate_Profile.A = 2.0 * this.profileRecover.DistWithMaxXY;
            this.profile = plate_Profile;
        }

        protected override devDept.Geometry.Transformation GetTransformation()
        {
            // Inverting a clone leaves the analyzer's own transformation unchanged.
            devDept.Geometry.Transformation transformation = this.profileRecover.PositionAnalyzer.Transformation.Clone() as devDept.Geometry.Transformation;
            transformation.Invert();

            devDept.Geometry.Plane planeXY = this.profileRecover.Frame.PlaneXY.Clone() as devDept.Geometry.Plane;
            devDept.Geometry.Plane planeZX = this.profileRecover.Frame.PlaneZX.Clone() as devDept.Geometry.Plane;
            planeXY.TransformBy(transformation);
            planeZX.TransformBy(transformation);

            // The brep is cloned so that the moves below do not alter the analyzer's item. Each
            // Regen refreshes BoxMin and BoxSize so the next step reads the moved geometry.
            Brep brep = this.profileRecover.ProfileAnalyzer.BrepItem.Clone() as Brep;
            brep.TransformBy(transformation);
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);

            Point3D origin = EyeshotHelper.FromPoint3D(brep.BoxMin);
            Vector3D axisXY = EyeshotHelper.FromVector3D(planeXY.AxisZ);
            Vector3D axisZX = EyeshotHelper.FromVector3D(planeZX.AxisZ);
            // The local X axis is the cross product of the two plane normals, which makes it
            // perpendicular to both.
            Vector3D axisX = Vector3D.Cross(axisZX, axisXY);
            CoordinateSystem3D coordinateSystem = new CoordinateSystem3D(origin, axisX, axisZX);
            // Only the rotation part is kept, because the translation is set separately from the
            // rotated bounding box.
            Transformation3D rotation = coordinateSystem.FromGlobalToLocal().Rotation;
            brep.TransformBy(new devDept.Geometry.Transformation(rotation.Matrix.ToArray()));
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);

            // Reversing BoxMin gives a translation that moves the box's minimum corner onto the
            // origin.
            Vector3D toOrigin = new Vector3D(EyeshotHelper.FromPoint3D(brep.BoxMin));
            toOrigin.Reverse();
            Transformation3D originTranslation = new Translation3D(toOrigin);
            brep.TransformBy(new devDept.Geometry.Transformation(originTranslation.Matrix.ToArray()));
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);

            // Shifting by half the Z size centres the plate on Z = 0, for example a BoxSize.Z of
            // 10 moves it by -5.
            Vector3D toCenter = new Vector3D(0.0, 0.0, brep.BoxSize.Z / 2.0);
            toCenter.Reverse();
            Transformation3D centerTranslation = new Translation3D(toCenter);
            brep.TransformBy(new devDept.Geometry.Transformation(centerTranslation.Matrix.ToArray()));
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);

            // The product combines the same three steps that were applied to the brep: rotation,
            // move to the origin, then centring.
            return new devDept.Geometry.Transformation((centerTranslation * originTranslation * rotation).Matrix.ToArray());
        }

        protected override bool IsProfileValid()
        {
            bool flag = true;
            flag &= (profile != null);
            if (profile != null && profile is Plate_Profile)
            {
                // A thickness of 0.0001 or less counts as degenerate, and so does a null profile.
                flag &= (((Plate_Profile)profile).A > 0.0001);
            }
            return flag;
        }

        private void DistanceTestMaxXY()
        {
            // The doubled distance is the plate thickness, for example 6 doubled to 12 against a
            // maximum of 10 cancels.
            if (this.profileRecover.DistWithMaxXY * 2.0 > this.profileRecover.Options.MaximumPlateThickness)
            {
                this.Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, string.Format(jm.fwd(35371), this.profileRecover.Options.MaximumPlateThickness));
            }
        }

        private void MaxXYTest()
        {
            if (this.profileRecover.MaxXY.Count < this.MinimumMaxXY)
            {
                this.Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, jm.fwd(35573));
            }
        }

        private void MaxXZTest()
        {
            // The normal of the first MaxXY surface must lie along Z, so |z| may differ from 1 by
            // at most 0.0001, in either direction.
            if (Math.Abs(Math.Abs((this.profileRecover.ProfileAnalyzer.Surfaces[this.profileRecover.MaxXY[0]] as PlanarSurface).Plane.AxisZ.Z) - 1.0) > 0.0001)
            {
                this.Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, jm.fwd(35413));
            }
        }

        private void SurfacesXZTest()
        {
            foreach (int surfaceIndex in this.profileRecover.SurfacesXZ)
            {
                // An XZ surface with more than one boundary loop cancels the plate, and the loop
                // stops at the first such surface.
                if (this.profileRecover.ProfileAnalyzer.Surfaces[surfaceIndex].ExtractLoops3D().Length > 1)
                {
                    this.Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, jm.fwd(35229));
                    return;
                }
            }
        }
    }
}
