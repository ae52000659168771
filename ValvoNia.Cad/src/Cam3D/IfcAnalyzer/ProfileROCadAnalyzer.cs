/*
 * Locates toolings on the four outer faces of an RO section solid for a part. Analyze probes each
 * face at a plane set Param.FaceAnalysis inside it, GetPoint moves a point onto the chosen face,
 * and GetAdjustingVector gives an outward shift of the same size along that face's normal. Height
 * runs along Y and width along Z, while X is left as given.
 */
using System;

using devDept.Eyeshot.Entities;
using devDept.Geometry;

using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry3D;

using Point3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;
using Vector3D = devDept.Geometry.Vector3D;

namespace ValvoNia.Cad.Cam3D.IfcAnalyzer
{
    internal sealed class ProfileROCadAnalyzer : ProfileBeamAnalyzer
    {


        #region Constructor :

        public ProfileROCadAnalyzer(Part part) : base(part) { }

        #endregion




        #region IProfileAnalyzer Members :

        /// <summary>
        /// Each call passes the plane's X, Y and Z offsets from the section centre, and only the
        /// axis normal to the face is nonzero. With width 100 and Param.FaceAnalysis 1, the front
        /// web is probed at Z = 49 and the back web at Z = -49.
        /// </summary>
        protected override void Analyze(Solid partSolid, Part part)
        {
            RO_Profile profile = part.GetProfile() as RO_Profile;

            double heightTimes2 = profile.GetHeight() / 2;
            double widthTimes2 = profile.GetWidth() / 2;

            AddToolingForPlane(partSolid, 0, 0, widthTimes2 - Param.FaceAnalysis, PartPlane.FrontWeb);
            AddToolingForPlane(partSolid, 0, heightTimes2 - Param.FaceAnalysis, 0, PartPlane.TopFlange);
            AddToolingForPlane(partSolid, 0, Param.FaceAnalysis - heightTimes2, 0, PartPlane.BottomFlange);
            AddToolingForPlane(partSolid, 0, 0, Param.FaceAnalysis - widthTimes2, PartPlane.BackWeb);

        }

        protected override bool CheckProfile(Profile profile)
        {
            return profile.Type == SectionType.RO;
        }

        protected override Point3D GetPoint(Point3D point, PartPlane partPlane)
        {

            switch (partPlane)
            {

                case PartPlane.FrontWeb:
                    // The face's own coordinate is replaced by the face position and the other two
                    // are kept, so the point slides along the normal onto the face.
                    return new Point3D(point.X, point.Y, Profile.GetWidth() / 2);

                case PartPlane.BackWeb:
                    return new Point3D(point.X, point.Y, -(Profile.GetWidth() / 2));

                case PartPlane.TopFlange:
                    return new Point3D(point.X, Profile.GetHeight() / 2, point.Z);

                case PartPlane.BottomFlange:
                    return new Point3D(point.X, -(Profile.GetHeight() / 2), point.Z);

                default:
                    throw new InvalidOperationException();

            }
        }

        /// <summary>
        /// Each vector has length Param.FaceAnalysis and points out of its face, the reverse of the
        /// inset used in Analyze.
        /// </summary>
        protected override devDept.Geometry.Vector3D GetAdjustingVector(PartPlane partPlane)
        {
            switch (partPlane)
            {
                case PartPlane.FrontWeb:
                    return new Vector3D(0, 0, Param.FaceAnalysis);

                case PartPlane.BackWeb:
                    return new Vector3D(0, 0, -Param.FaceAnalysis);

                case PartPlane.TopFlange:
                    return new Vector3D(0, Param.FaceAnalysis, 0);

                case PartPlane.BottomFlange:
                    return new Vector3D(0, -Param.FaceAnalysis, 0);

                default:
                    throw new InvalidOperationException();
            }
        }

        #endregion


    }
}
