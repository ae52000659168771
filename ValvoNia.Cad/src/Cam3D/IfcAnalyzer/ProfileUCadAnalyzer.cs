/*
 * Adds tooling for U sections, and for C sections of subtypes C1 to C3, on three faces: the front
 * web along Z and the top and bottom flanges along Y. Analyze places each plane at half the width
 * or half the height, less FaceAnalysis toward the centre. It adds them in the order front web,
 * bottom flange, top flange. GetPoint snaps a point onto the chosen face, and GetAdjustingVector
 * gives the outward FaceAnalysis step. No back web plane exists, and unlisted planes throw.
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
    internal sealed class ProfileUCadAnalyzer : ProfileBeamAnalyzer
    {
        #region constructors

        public ProfileUCadAnalyzer(Part part)
            : base(part)
        {
        }
        #endregion

        #region functions
        protected override void Analyze(Solid partSolid, Part part)
        {
            Profile? profile;
            double height, width;

            // The profile is kept as the base Profile type, with no cast, so both U and C sections
            // are read through the same height and width calls.
            profile = part.GetProfile();
            // For a 140 by 60 section, height is 70 and width is 30, so with FaceAnalysis 1 the
            // planes sit at Z = 29, Y = -69 and Y = 69.
            height = profile.GetHeight() / 2.0;
            width = profile.GetWidth() / 2.0;

            AddToolingForPlane(partSolid, 0.0, 0.0, width - ValvoNia.Base.Param.FaceAnalysis, PartPlane.FrontWeb);

            // The bottom flange plane is added before the top one, which is the reverse of the I,
            // M and RU analyzers.
            AddToolingForPlane(partSolid, 0.0, ValvoNia.Base.Param.FaceAnalysis - height, 0.0, PartPlane.BottomFlange);

            AddToolingForPlane(partSolid, 0.0, height - ValvoNia.Base.Param.FaceAnalysis, 0.0, PartPlane.TopFlange);
        }

        protected override bool CheckProfile(Profile profile)
        {
            // U sections pass whatever their subtype is. C sections are tested further below.
            if (profile.Type == SectionType.U)
                return true;

            if (profile.Type != SectionType.C)
                return false;

            // Only C1, C2 and C3 are accepted. A C section with any other subtype returns false.
            switch (profile.SubType)
            {
                case SectionSubType.C1:
                case SectionSubType.C2:
                case SectionSubType.C3:
                    return true;
                default:
                    return false;
            }
        }

        protected override Point3D GetPoint(Point3D point, PartPlane partPlane)
        {
            switch (partPlane)
            {
                case PartPlane.FrontWeb:
                    // The front face uses the overall half width, as in the L, M and RU analyzers.
                    // This matches the Z offset Analyze computes.
                    return new Point3D(point.X, point.Y, Profile.GetWidth() / 2.0);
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
            // Signs follow the face direction, so the bottom flange's step is -Y. Offset plus
            // vector then lands on the coordinate GetPoint returns.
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
