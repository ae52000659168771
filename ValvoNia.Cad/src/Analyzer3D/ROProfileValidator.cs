/*
 * Recognizes an RO section profile from the surfaces gathered by a ProfileRecover and measures it.
 * StartProfileTests rejects a part with fewer than two cylindrical surfaces, or with any positive
 * X-axis intersection count, which it treats as a fold. CalculateProfile picks two cylinders whose
 * axes run along the direction perpendicular to both frame normals. It checks that their centers
 * and the frame center share that axis, then fills an RO_Profile with H and A. IsProfileValid
 * accepts the stored profile only when A is non-negligible and smaller than H.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry.Geometry3D;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using CylindricalSurface = devDept.Eyeshot.Entities.CylindricalSurface;
using System;
using System.Linq;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Analyzer3D
{
    /// <summary>
    /// describes a RO profile validator
    /// </summary>
    class ROProfileValidator : ProfileValidator
    {
        #region IProfileValidator implementation
        /// <summary>
        /// SectionType get; describes the concerned section type
        /// </summary>
        public override SectionType SectionType { get { return SectionType.RO; } }

        /// <summary>
        /// SectionSubType get; describes the concerned section sub type
        /// </summary>
        public override SectionSubType SectionSubType { get { return SectionSubType.Default; } }

        /// <summary>
        /// MinimumFaceNumber get; describes the minimum face number
        /// </summary>
        public override int MinimumFaceNumber { get { return 4; } }

        /// <summary>
        /// MinimumPlanarSurfaceNumber get; describes the minimum planar surface number
        /// </summary>
        public override int MinimumPlanarSurfaceNumber { get { return 0; } }

        /// <summary>
        /// MinimumMaxXY get; describes the minimum max extension on XY
        /// </summary>
        public override int MinimumMaxXY { get { return 0; } }

        /// <summary>
        /// MinimumMaxXZ get; describes the minimum max extension on XZ
        /// </summary>
        public override int MinimumMaxXZ { get { return 0; } }

        /// <summary>
        /// Ctor
        /// </summary>
        public ROProfileValidator(ProfileRecover profileRecover)
            : base(profileRecover)
        { }

        /// <summary>
        /// StartProfileTests
        /// </summary>
        protected override void StartProfileTests()
        {
            #region RO tests => pas de plis
            // With fewer than two cylinder indices there is no pair for CalculateProfile to
            // compare, so the part is marked impossible.
            if (profileRecover.ProfileAnalyzer.CylindricalSurfaces.Count < 2)
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "Il y a moins de 2 surfaces cylindre, ce n'est donc pas un profil RO");
            }

            // Returns here while cancellationToken is true, skipping the fold test.
            if (cancellationToken)
                return;

            // Any entry with a positive count is read as a fold, which an RO profile must not
            // have.
            if (profileRecover.NbXAxisIntersections.Any(i => i.Value > 0))
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "Detection of folds, it'is no a RO profile");
                if (cancellationToken)
                    return;
            }
            #endregion
        }

        /// <summary>
        /// CalculateProfile
        /// </summary>
        protected override void CalculateProfile()
        {
            // Built locally and assigned to profile only if every alignment check below passes, so
            // a failed check leaves profile as it was.
            RO_Profile current = new RO_Profile();
            current.Unit = profileRecover.Options.Unite;

            // Direction perpendicular to both frame normals; cylinder axes must lie along it, in
            // either sense.
            devDept.Geometry.Vector3D dirRef = devDept.Geometry.Vector3D.Cross(profileRecover.Frame.NormXY, profileRecover.Frame.NormZX);
            
            // After the loop, current2 holds the larger radius and current1 the smaller one.
            CylindricalSurface current1 = null;
            CylindricalSurface current2 = null;

            foreach (int item in profileRecover.ProfileAnalyzer.CylindricalSurfaces)
            {
                CylindricalSurface cylinder = profileRecover.ProfileAnalyzer.Surfaces[item] as CylindricalSurface;
                if (cylinder != null)
                {
                    // An axis is accepted when its angle to dirRef or to its opposite is below
                    // 0.01, so a cylinder oriented either way counts.
                    if (devDept.Geometry.Vector3D.AngleBetween(cylinder.Plane.AxisZ, dirRef) < 0.01 ||
                        devDept.Geometry.Vector3D.AngleBetween(cylinder.Plane.AxisZ, dirRef * -1) < 0.01)
                    {
                        // The first aligned cylinder is parked in current2.
                        if (current1 == null && current2 == null)
                        {
                            current2 = cylinder;
                        }
                        else if (current2 != null && current1 == null)
                        {
                            // The second aligned cylinder with a different radius completes the
                            // pair, and one with the same radius is ignored. Once both are set,
                            // every later cylinder is skipped. Example: radii 8 then 10 give
                            // current1 = 8 and current2 = 10.
                            if (current2.Radius > cylinder.Radius)
                            {
                                current1 = cylinder;
                            }
                            else if (cylinder.Radius > current2.Radius)
                            {
                                current1 = current2;
                                current2 = cylinder;
                            }
                        }
                    }
                }
            }

            if (current2 != null && current1 != null)
            {
                Vector3D point = new Vector3D(dirRef.X, dirRef.Y, dirRef.Z);

                Vector3D center2 = new Vector3D(current2.Center.X, current2.Center.Y, current2.Center.Z);
                // Taking the vector-vector product as a dot product and dirRef as unit length,
                // adding point * value removes the center's component along dirRef. This projects
                // the center onto the plane through the origin normal to dirRef, and the same is
                // done for current1 and the frame center.
                double value = center2 * point * -1;
                center2 += point * value;

                point = new Vector3D(dirRef.X, dirRef.Y, dirRef.Z);
                Vector3D center1 = new Vector3D(current1.Center.X, current1.Center.Y, current1.Center.Z);
                value = center1 * point * -1;
                center1 += point * value;

                point = new Vector3D(dirRef.X, dirRef.Y, dirRef.Z);
                Vector3D placement = new Vector3D(profileRecover.Frame.Center.X, profileRecover.Frame.Center.Y, profileRecover.Frame.Center.Z);
                value = placement * point * -1;
                placement += point * value;

                // The projected centers of both cylinders must match on each coordinate within
                // Precision, meaning the two cylinders share an axis. Otherwise the method returns
                // without setting profile.
                if (!(Math.Abs(center2.X - center1.X) < profileRecover.Options.Precision))
                    return;

                if (!(Math.Abs(center2.Y - center1.Y) < profileRecover.Options.Precision))
                    return;

                if (!(Math.Abs(center2.Z - center1.Z) < profileRecover.Options.Precision))
                    return;

                // The shared axis must also pass through the projected frame center, checked the
                // same way.
                if (!(Math.Abs(center2.X - placement.X) < profileRecover.Options.Precision))
                    return;

                if (!(Math.Abs(center2.Y - placement.Y) < profileRecover.Options.Precision))
                    return;

                if (!(Math.Abs(center2.Z - placement.Z) < profileRecover.Options.Precision))
                    return;

                // H is twice the larger radius and A is the radius difference; with radii 10 and
                // 8, H = 20 and A = 2.
                current.H = 2.0 * current2.Radius;
                current.A = Math.Abs(current2.Radius - current1.Radius);

                profile = current;
            }
        }

        /// <summary>
        /// IsProfileValid
        /// </summary>
        protected override bool IsProfileValid()
        {
            bool value = true;
            // A null profile, for example after CalculateProfile returned early, is never valid.
            value &= this.profile != null;
            if (this.profile != null)
            {
                // A non-null profile that is not an RO_Profile skips the checks below and yields
                // true.
                if (this.profile is RO_Profile)
                {
                    // A is positive whenever CalculateProfile sets it, but differences up to
                    // 0.0001 are still rejected. With H = 20 and A = 2, both tests pass.
                    value &= ((RO_Profile)this.profile).A > 0.0001;
                    value &= ((RO_Profile)this.profile).H > ((RO_Profile)this.profile).A;
                }
            }
            return value;
        }
        #endregion
    }
}
