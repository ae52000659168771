/*
 * Adds tooling for L section parts on two planes: a web face along Z and a flange face along Y.
 * Analyze uses half the section width for the web plane and half the height for the flange plane,
 * each pulled inward by FaceAnalysis. GetPoint returns the matching face coordinate, and
 * GetAdjustingVector returns the outward step of FaceAnalysis. Only these two planes are handled,
 * and any other plane throws.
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
    internal sealed class ProfileLCadAnalyzer : ProfileBeamAnalyzer
    {
        #region constructors

        public ProfileLCadAnalyzer(Part part)
            : base(part)
        {
        }
        #endregion

        #region functions
        protected override void Analyze(Solid partSolid, Part part)
        {
            L_Profile? profile;
            double height, width;

            // The cast yields null for a profile that is not an L_Profile, and the height and
            // width reads depend on it not being null.
            profile = part.GetProfile() as L_Profile;
            // Both values are halved because the faces are placed symmetrically about the origin.
            // A 100 by 80 section gives height 50 and width 40.
            height = profile.GetHeight() / 2.0;
            width = profile.GetWidth() / 2.0;

            // The web plane uses half the overall width, not the web thickness as in the I, B and
            // T analyzers. With width 40 and FaceAnalysis 1, it sits at Z = 39.
            AddToolingForPlane(partSolid, 0.0, 0.0, width - ValvoNia.Base.Param.FaceAnalysis, PartPlane.FrontWeb);

            AddToolingForPlane(partSolid, 0.0, height - ValvoNia.Base.Param.FaceAnalysis, 0.0, PartPlane.TopFlange);
        }

        protected override bool CheckProfile(Profile profile)
        {
            return profile.Type == SectionType.L;
        }

        protected override Point3D GetPoint(Point3D point, PartPlane partPlane)
        {
            switch (partPlane)
            {
                case PartPlane.FrontWeb:
                    // This must agree with the width-based Z used in Analyze, or the face point
                    // and the tooling plane drift apart.
                    return new Point3D(point.X, point.Y, Profile.GetWidth() / 2.0);
                case PartPlane.TopFlange:
                    return new Point3D(point.X, Profile.GetHeight() / 2.0, point.Z);
                default:
                    throw new InvalidOperationException();
            }
        }

        protected override Vector3D GetAdjustingVector(PartPlane partPlane)
        {
            // Only +Z and +Y steps exist, because Analyze adds no back web or bottom flange plane
            // for this section.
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
