/*
 * Adds tooling for M section parts on four faces: front and back web along ±Z, and top and bottom
 * flange along ±Y. Analyze places each plane at half the width or half the height, pulled toward
 * the centre by FaceAnalysis. It calls them in the order front web, back web, top flange, bottom
 * flange. GetPoint snaps a point onto the chosen face, and GetAdjustingVector gives the outward
 * FaceAnalysis step whose sign matches that face. Any unlisted plane throws.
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
    internal sealed class ProfileMCadAnalyzer : ProfileBeamAnalyzer
    {
        #region constructors

        public ProfileMCadAnalyzer(Part part)
            : base(part)
        {
        }
        #endregion

        #region functions
        protected override void Analyze(Solid partSolid, Part part)
        {
            M_Profile? profile;
            double height, width;

            // The as-cast returns null for a profile that is not an M_Profile, and the dimension
            // reads below require a non-null profile.
            profile = part.GetProfile() as M_Profile;
            // Halving gives face coordinates about the origin. A 120 by 60 section yields height
            // 60 and width 30, so the faces lie at Y = ±60 and Z = ±30.
            height = profile.GetHeight() / 2.0;
            width = profile.GetWidth() / 2.0;

            AddToolingForPlane(partSolid, 0.0, 0.0, width - ValvoNia.Base.Param.FaceAnalysis, PartPlane.FrontWeb);

            // For the back face the inward pull is added, not subtracted. With width 30 and
            // FaceAnalysis 1, the plane sits at Z = -29, and the -Z adjusting vector brings it
            // back to -30.
            AddToolingForPlane(partSolid, 0.0, 0.0, ValvoNia.Base.Param.FaceAnalysis - width, PartPlane.BackWeb);

            AddToolingForPlane(partSolid, 0.0, height - ValvoNia.Base.Param.FaceAnalysis, 0.0, PartPlane.TopFlange);

            AddToolingForPlane(partSolid, 0.0, ValvoNia.Base.Param.FaceAnalysis - height, 0.0, PartPlane.BottomFlange);
        }

        protected override bool CheckProfile(Profile profile)
        {
            return profile.Type == SectionType.M;
        }

        protected override Point3D GetPoint(Point3D point, PartPlane partPlane)
        {
            // Each case keeps the two coordinates that lie in the face and replaces the third with
            // the face's signed half dimension.
            switch (partPlane)
            {
                case PartPlane.FrontWeb:
                    return new Point3D(point.X, point.Y, Profile.GetWidth() / 2.0);
                case PartPlane.BackWeb:
                    return new Point3D(point.X, point.Y, -(Profile.GetWidth() / 2.0));
                case PartPlane.TopFlange:
                    return new Point3D(point.X, Profile.GetHeight() / 2.0, point.Z);
                case PartPlane.BottomFlange:
                    return new Point3D(point.X, -(Profile.GetHeight() / 2.0), point.Z);
                default:
                    throw new InvalidOperationException();
            }
        }

        protected override Vector3D GetAdjustingVector(PartPlane partPlane)
        {
            // The sign of each vector must match the side chosen in GetPoint. Swapping one would
            // push the plane away from its face instead of onto it.
            switch (partPlane)
            {
                case PartPlane.FrontWeb:
                    return new Vector3D(0.0, 0.0, ValvoNia.Base.Param.FaceAnalysis);
                case PartPlane.BackWeb:
                    return new Vector3D(0.0, 0.0, -ValvoNia.Base.Param.FaceAnalysis);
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
