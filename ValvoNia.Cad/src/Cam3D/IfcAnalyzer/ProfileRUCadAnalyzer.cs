/*
 * Adds tooling for RU section parts on four faces, using the same layout as the M analyzer: web
 * faces at ±half width along Z and flange faces at ±half height along Y. Analyze sets each plane
 * FaceAnalysis inside its face, in the order front web, back web, top flange, bottom flange.
 * GetPoint gives the face point for a plane, and GetAdjustingVector gives the outward FaceAnalysis
 * step. Planes outside these four throw.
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
    internal sealed class ProfileRUCadAnalyzer : ProfileBeamAnalyzer
    {
        #region constructors

        public ProfileRUCadAnalyzer(Part part)
            : base(part)
        {
        }
        #endregion

        #region functions
        protected override void Analyze(Solid partSolid, Part part)
        {
            RU_Profile? profile;
            double height, width;

            // A profile that is not an RU_Profile makes the cast return null, and the height and
            // width calls below need a real instance.
            profile = part.GetProfile() as RU_Profile;
            // Half dimensions are used because the section is centred on the origin. For a 100 by
            // 50 section, the top face is at Y = 50 and the front face is at Z = 25.
            height = profile.GetHeight() / 2.0;
            width = profile.GetWidth() / 2.0;

            AddToolingForPlane(partSolid, 0.0, 0.0, width - ValvoNia.Base.Param.FaceAnalysis, PartPlane.FrontWeb);

            // The back web plane mirrors the front one. With width 25 and FaceAnalysis 2, the
            // front plane is at Z = 23 and the back plane at Z = -23.
            AddToolingForPlane(partSolid, 0.0, 0.0, ValvoNia.Base.Param.FaceAnalysis - width, PartPlane.BackWeb);

            AddToolingForPlane(partSolid, 0.0, height - ValvoNia.Base.Param.FaceAnalysis, 0.0, PartPlane.TopFlange);

            // All four planes are added unconditionally, with no check of the solid's bounding
            // box.
            AddToolingForPlane(partSolid, 0.0, ValvoNia.Base.Param.FaceAnalysis - height, 0.0, PartPlane.BottomFlange);
        }

        protected override bool CheckProfile(Profile profile)
        {
            return profile.Type == SectionType.RU;
        }

        protected override Point3D GetPoint(Point3D point, PartPlane partPlane)
        {
            // The coordinate replaced in each case is the one along the face normal. The face's
            // own X and in-plane coordinate pass through unchanged.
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
            // Negative components belong to the back web and bottom flange, which face -Z and -Y.
            // This keeps plane offset plus vector equal to the GetPoint coordinate.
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
