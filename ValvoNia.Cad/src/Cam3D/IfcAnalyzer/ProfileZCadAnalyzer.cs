/*
 * Locates toolings on three faces of a Z section solid: the front web and the top and bottom
 * flanges. No back web is handled here, and asking for any other plane throws. Analyze probes each
 * face at a plane set Param.FaceAnalysis inside it, GetPoint moves a point onto that face, and
 * GetAdjustingVector returns the matching outward shift. Height runs along Y and the web normal
 * along Z.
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
    internal sealed class ProfileZCadAnalyzer : ProfileBeamAnalyzer
    {


        #region Constructor :

        public ProfileZCadAnalyzer(Part part) : base(part) { }

        #endregion




        #region IProfileAnalyzer Members :

        protected override void Analyze(Solid partSolid, Part part)
        {
            Z_Profile profile = part.GetProfile() as Z_Profile;
            double heightTimes2 = profile.GetHeight() / 2;
            double widthTimes2 = profile.GetWidth() / 2;

            // The web face sits at half the web thickness from the centre, not at half the width.
            // With a web 6 thick and Param.FaceAnalysis 1, it is probed at Z = 2.
            AddToolingForPlane(partSolid, 0, 0, (profile.GetWebThickness(false) / 2) - Param.FaceAnalysis, PartPlane.FrontWeb);
            AddToolingForPlane(partSolid, 0, heightTimes2 - Param.FaceAnalysis, 0, PartPlane.TopFlange);
            AddToolingForPlane(partSolid, 0, Param.FaceAnalysis - heightTimes2, 0, PartPlane.BottomFlange);

        }

        protected override bool CheckProfile(Profile profile)
        {
            return profile.Type == SectionType.Z;
        }

        protected override Point3D GetPoint(Point3D point, PartPlane partPlane)
        {

            switch (partPlane)
            {

                case PartPlane.FrontWeb:
                    // Uses the same web-thickness position as Analyze, so points land on the
                    // probed face.
                    return new Point3D(point.X, point.Y, Profile.GetWebThickness(false) / 2);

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
        /// inset in Analyze.
        /// </summary>
        protected override devDept.Geometry.Vector3D GetAdjustingVector(PartPlane partPlane)
        {
            switch (partPlane)
            {
                case PartPlane.FrontWeb:
                    return new Vector3D(0, 0, Param.FaceAnalysis);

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
