/*
 * Adds tooling for B and BF section parts on one plane only, the front face of the web. Analyze
 * places that plane along Z at half the web thickness, pulled inward by FaceAnalysis. GetPoint
 * moves a point onto that face, and GetAdjustingVector returns the outward FaceAnalysis step that
 * bridges the two. Any other plane makes both overrides throw.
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
    internal sealed class ProfileBCadAnalyzer : ProfileBeamAnalyzer
    {
        #region constructors

        public ProfileBCadAnalyzer(Part part)
            : base(part)
        {
        }
        #endregion

        #region functions
        protected override void Analyze(Solid partSolid, Part part)
        {
            B_Profile? profile;

            // The as-cast yields null for any profile that is not a B_Profile, and the web
            // thickness read below needs a non-null result.
            profile = part.GetProfile() as B_Profile;

            // frontal
            AddToolingForPlane(partSolid, 0.0, 0.0, profile.GetWebThickness(false) / 2.0 - ValvoNia.Base.Param.FaceAnalysis, PartPlane.FrontWeb);
        }

        protected override bool CheckProfile(Profile profile)
        {
            // Two section types share this analyzer, so a BF part gets the same single web plane
            // as a B part.
            return profile.Type == SectionType.B ||
                profile.Type == SectionType.BF;
        }

        protected override Point3D GetPoint(Point3D point, PartPlane partPlane)
        {
            if (partPlane == PartPlane.FrontWeb)
                return new Point3D(point.X, point.Y, Profile.GetWebThickness(false) / 2.0);

            throw new InvalidOperationException();
        }

        protected override Vector3D GetAdjustingVector(PartPlane partPlane)
        {
            // This is the same FaceAnalysis amount that Analyze subtracted, now pointing along +Z.
            // With a web thickness of 10 and FaceAnalysis 1, the plane sits at Z = 4, and adding
            // this vector reaches Z = 5, the face coordinate GetPoint returns.
            if (partPlane == PartPlane.FrontWeb)
                return new Vector3D(0.0, 0.0, ValvoNia.Base.Param.FaceAnalysis);

            throw new InvalidOperationException();
        }
        #endregion
    }
}
