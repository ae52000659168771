/*
 * Adds tooling for T section parts on two planes: the front face of the web and the top flange
 * face. The web plane is placed along Z from half the web thickness, and the flange plane along Y
 * from half the height, each pulled inward by FaceAnalysis. GetPoint and GetAdjustingVector cover
 * only these two planes and throw for any other.
 */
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
    internal sealed class ProfileTCadAnalyzer : ProfileBeamAnalyzer
    {
        #region constructors

        public ProfileTCadAnalyzer(Part part)
            : base(part)
        {
        }
        #endregion

        #region functions
        protected override void Analyze(Solid partSolid, Part part)
        {
            T_Profile? profile;
            double v;

            // The as-cast yields null when the profile is not a T_Profile, and both the web
            // thickness and height reads depend on it.
            profile = part.GetProfile() as T_Profile;

            AddToolingForPlane(partSolid, 0.0, 0.0, profile.GetWebThickness(false) / 2.0 - ValvoNia.Base.Param.FaceAnalysis, PartPlane.FrontWeb);

            v = profile.GetHeight() / 2.0;

            // The top flange plane is added for every T part, with no bounding box check. No
            // bottom flange plane is added.
            AddToolingForPlane(partSolid, 0.0, v - ValvoNia.Base.Param.FaceAnalysis, 0.0, PartPlane.TopFlange);
        }

        protected override bool CheckProfile(Profile profile)
        {
            return profile.Type == SectionType.T;
        }

        protected override Point3D GetPoint(Point3D point, PartPlane partPlane)
        {
            switch (partPlane)
            {
                case PartPlane.FrontWeb:
                    // The Z returned here equals the Analyze offset plus the +Z adjusting vector,
                    // so the two methods must stay in step if either changes.
                    return new Point3D(point.X, point.Y, Profile.GetWebThickness(false) / 2.0);
                case PartPlane.TopFlange:
                    return new Point3D(point.X, Profile.GetHeight() / 2.0, point.Z);
                default:
                    throw new InvalidOperationException();
            }
        }

        protected override Vector3D GetAdjustingVector(PartPlane partPlane)
        {
            // Only positive steps appear, because both planes this analyzer adds face +Z or +Y.
            switch (partPlane)
            {
                case PartPlane.FrontWeb:
                    return new Vector3D(0.0, 0.0, ValvoNia.Base.Param.FaceAnalysis);
                case PartPlane.TopFlange:
                    return new Vector3D(0.0, ValvoNia.Base.Param.FaceAnalysis, 0.0);
                default:
                    throw new InvalidOperationException();
            }
        }
        #endregion
    }
}
