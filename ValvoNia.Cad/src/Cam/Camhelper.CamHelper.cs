/*
 * Translates CAM level values and probing locations into the plane, surface and reference enums
 * used by other CAD and CAM code. Each method is a standalone switch or if chain with no shared
 * state, so they can be called in any order. Inputs without a mapping fall back to a sentinel
 * value: PartPlane.Unknown, null, PercageRef.Null or PathProbe.Null. ToMacroRef is the exception
 * and falls back to MacroRef.Bas.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Base.Enums;


namespace ValvoNia.Cad.Cam
{
  public static partial class CamHelper
  {
        public enum SelectContour
        {
            Auto,
            First,
            Second
        }

        /// <summary>
        /// Six levels have an explicit mapping. Any other Niveau gives PartPlane.Unknown, so
        /// callers must check for that value.
        /// </summary>
        public static PartPlane GetPlane(Niveau camPlane)
        {
            switch (camPlane)
            {
                case Niveau.AME: return PartPlane.FrontWeb;
                case Niveau.AILE_SUP: return PartPlane.TopFlange;
                case Niveau.AILE_INF: return PartPlane.BottomFlange;
                case Niveau.AME_ARRIERE: return PartPlane.BackWeb;
                case Niveau.INTERNAL_AILE_SUP: return PartPlane.InternalTopFlange;
                case Niveau.INTERNAL_AILE_INF: return PartPlane.InternalBottomFlange;
                default: return PartPlane.Unknown;
            }
        }

        /// <summary>
        /// Every surface passes through the origin. The web levels use normals of +Z and -Z, and
        /// the flange levels use +Y and -Y. The internal flange levels, which GetPlane does map,
        /// return null here.
        /// </summary>
        public static PlanarSurface GetPlane3D(Niveau camPlane)
        {
            switch (camPlane)
            {
                case Niveau.AME: return new PlanarSurface(Point3D.Origin, Vector3D.AxisZ);
                case Niveau.AME_ARRIERE: return new PlanarSurface(Point3D.Origin, Vector3D.NegativeAxisZ);
                case Niveau.AILE_SUP: return new PlanarSurface(Point3D.Origin, Vector3D.AxisY);
                case Niveau.AILE_INF: return new PlanarSurface(Point3D.Origin, Vector3D.NegativeAxisY);
                default: return null;
            }
        }

        /// <summary>
        /// Any location other than Top, Center or Bottom gives PercageRef.Null.
        /// </summary>
        public static PercageRef ToPercageRef(this ProbingLocation probingLocation)
        {
            var result = PercageRef.Null;

            switch (probingLocation)
            {
                case ProbingLocation.Top:
                    result = PercageRef.Haut;
                    break;
                case ProbingLocation.Center:
                    result = PercageRef.Milieu;
                    break;
                case ProbingLocation.Bottom:

                    result = PercageRef.Bas;
                    break;

                default:
                    result = PercageRef.Null;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Follows the same mapping as ToPercageRef, with PathProbe.Null for unlisted locations.
        /// </summary>
        public static PathProbe ToPathProbe(this ProbingLocation probingLocation)
        {
            var result = PathProbe.Null;

            switch (probingLocation)
            {
                case ProbingLocation.Top:
                    result = PathProbe.Haut;
                    break;
                case ProbingLocation.Center:
                    result = PathProbe.Milieu;
                    break;
                case ProbingLocation.Bottom:
                    result = PathProbe.Bas;
                    break;

                default:
                    result = PathProbe.Null;
                    break;
            }
            return result;
        }

        /// <summary>
        /// This method never returns a null-style value: Bottom and any unlisted location both give
        /// Bas. For example, Center fails the Top test, so the result stays Bas, and the second
        /// test then sets Milieu.
        /// </summary>
        public static MacroRef ToMacroRef(this ProbingLocation probingLocation)
        {
            var result = MacroRef.Bas;

            if (probingLocation == ProbingLocation.Top)
                result = MacroRef.Haut;

            // The Bas guard lets the Center test apply only when the Top test did not match.
            if (result == MacroRef.Bas)
                if (probingLocation == ProbingLocation.Center)
                    result = MacroRef.Milieu;

            return result;
        }

    }
}
