using System;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry3D;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Point3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;
using Vector3D = devDept.Geometry.Vector3D;

namespace ValvoNia.Cad.Cam3D.IfcAnalyzer
{
    internal sealed class ProfileICadAnalyzer : ProfileBeamAnalyzer
    {
        #region constructors

        public ProfileICadAnalyzer(Part part)
            : base(part)
        {
        }
        #endregion

        #region functions
        protected override void Analyze(Solid partSolid, Part part)
        {
            I_Profile? profile;
            double v;

            // The cast gives null when the profile is not an I_Profile; the height and web
            // thickness reads need it to succeed.
            profile = part.GetProfile() as I_Profile;
            // v is the Y of the top flange face, and -v is the Y of the bottom flange face.
            v = profile.GetHeight() / 2.0;

            AddToolingForPlane(partSolid, 0.0, 0.0, profile.GetWebThickness(false) / 2.0 - ValvoNia.Base.Param.FaceAnalysis, PartPlane.FrontWeb);

            // The top flange plane is added only if the solid's highest Y lies within 0.0001 of v.
            // For a height of 200, v = 100, so BoxMax.Y = 100.00005 adds the plane, while BoxMax.Y
            // = 95 skips it.
            if (Math.Abs(partSolid.BoxMax.Y - v) < 0.0001)
                AddToolingForPlane(partSolid, 0.0, v - ValvoNia.Base.Param.FaceAnalysis, 0.0, PartPlane.TopFlange);

            // BoxMin.Y is negative for a bottom face at -v, so its absolute value is compared with
            // v. For v = 100, BoxMin.Y = -100 adds the bottom flange plane at Y = FaceAnalysis -
            // 100.
            if (Math.Abs(Math.Abs(partSolid.BoxMin.Y) - v) < 0.0001)
                AddToolingForPlane(partSolid, 0.0, ValvoNia.Base.Param.FaceAnalysis - v, 0.0, PartPlane.BottomFlange);
        }

        protected override bool CheckProfile(Profile profile)
        {
            return profile.Type == SectionType.I;
        }

        protected override Point3D GetPoint(Point3D point, PartPlane partPlane)
        {
            switch (partPlane)
            {
                case PartPlane.FrontWeb:
                    return new Point3D(point.X, point.Y, Profile.GetWebThickness(false) / 2.0);
                case PartPlane.TopFlange:
                    return new Point3D(point.X, Profile.GetHeight() / 2.0, point.Z);
                case PartPlane.BottomFlange:
                    return new Point3D(point.X, -(Profile.GetHeight() / 2.0), point.Z);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Each vector points out of the solid through its face, so the bottom flange uses -Y,
        /// mirroring the sign used in Analyze and GetPoint.
        /// </summary>
        protected override Vector3D GetAdjustingVector(PartPlane partPlane)
        {
            switch (partPlane)
            {
                case PartPlane.FrontWeb:
                    return new Vector3D(0.0, 0.0, ValvoNia.Base.Param.FaceAnalysis);
                case PartPlane.TopFlange:
                    return new Vector3D(0.0, ValvoNia.Base.Param.FaceAnalysis, 0.0);
                case PartPlane.BottomFlange:
                    return new Vector3D(0.0, -ValvoNia.Base.Param.FaceAnalysis, 0.0);
                default:
                    throw new InvalidOperationException();
            }
        }
        #endregion
    }
}
