/*
 * Analyzes plate parts: the constructor accepts only profiles whose section type is Plate, and
 * Analyze sections the solid on the front web only. The section plane sits Param.FaceAnalysis
 * inside the face at half the web thickness, and GetAdjustingVector moves the resulting curves
 * back out by the same amount, so the contours lie on that face.
 */
using System;
using ValvoNia.Base;

namespace ValvoNia.Cad.Cam3D.IfcAnalyzer
{
    using ProfileItems;
    using ProjectStructure;
    using BaseData;
    using Toolings;

    /// <summary>
    /// Analizador de planchas desde formato CAD.
    /// </summary>
    internal sealed class ProfilePlateCadAnalyzer : IfcBaseProfileAnalyzer
    {
        public ProfilePlateCadAnalyzer(Part part) : base(part)
        {
        }

        #region Análisis principal

        /// <summary>
        /// Análisis principal de la pieza y su solid.
        /// </summary>
        protected override void Analyze(devDept.Eyeshot.Entities.Solid partSolid, Part part)
        {
            Profile profile = part.GetProfile();

            // Example: a web thickness of 10 and a Param.FaceAnalysis of 0.5 put the plane at z =
            // 4.5, and the adjusting vector lifts the curves to z = 5. If no contour is found, an
            // IfcAnalyzerException is thrown.
            AddToolingForPlane(partSolid, 0, 0, (profile.GetWebThickness(false) / 2) - Param.FaceAnalysis,
                PartPlane.FrontWeb);

        }

        #endregion

        #region Métodos sobrecargados

        /// <summary>
        /// Chequeo del perfil, que cumpla las condiciones para la clase.
        /// </summary>
        protected override bool CheckProfile(Profile profile)
        {
            return profile.Type == SectionType.Plate;
        }

        /// <summary>
        /// Only FrontWeb is supported: X and Y are kept and the point is placed at half the web
        /// thickness.
        /// </summary>
        protected override ValvoNia.Cad.Geometry.Geometry3D.Point3D GetPoint(ValvoNia.Cad.Geometry.Geometry3D.Point3D point, PartPlane partPlane)
        {
            switch (partPlane)
            {
                case PartPlane.FrontWeb:
                    return new ValvoNia.Cad.Geometry.Geometry3D.Point3D(point.X, point.Y, Profile.GetWebThickness(false) / 2);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// TopFlange and FrontWeb share the same +Z offset; any other plane, including BackWeb,
        /// throws.
        /// </summary>
        protected override devDept.Geometry.Vector3D GetAdjustingVector(PartPlane partPlane)
        {
            switch (partPlane)
            {
                case PartPlane.TopFlange:
                case PartPlane.FrontWeb:
                    return new devDept.Geometry.Vector3D(0, 0, Param.FaceAnalysis);
                default:
                    throw new InvalidOperationException();
            }
        }

        #endregion
    }
}
