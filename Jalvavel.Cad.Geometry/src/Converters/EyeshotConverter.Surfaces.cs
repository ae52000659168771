// Written to fill the converter members that the project calls and no file held.
using Jalvavel.Cad.Geometry.Exceptions;
using Jalvavel.Cad.Lib.Enums.Geometry;
using eyegeo = devDept.Geometry;

namespace Jalvavel.Cad.Geometry.Converters
{
    public static partial class EyeshotConverter
    {
        /// <summary>
        /// Dispatches on SurfaceType to the converter of each surface kind, as ToEyeshotICurve does
        /// on CurveType.
        /// </summary>
        public static eyegeo.AnalyticSurf ToEyeshotAnalyticSurf(this Jalvavel.Cad.Geometry.Surfaces.ISurface surface)
        {
            if (!surface.IsValid)
                throw new InvalidSurfaceException("No es posible convertir una superficie inválida");

            switch (surface.SurfaceType)
            {
                case SurfaceType.Planar:
                    return (surface as Jalvavel.Cad.Geometry.Surfaces.PlanarSurface).ToEyeshotPlanarSurf();
                case SurfaceType.Cylindrical:
                    return (surface as Jalvavel.Cad.Geometry.Surfaces.CylindricalSurface).ToEyeshotCylindricalSurf();
                case SurfaceType.Conical:
                    return (surface as Jalvavel.Cad.Geometry.Surfaces.ConicalSurface).ToEyeshotConicalSurf();
                case SurfaceType.Nurbs:
                    return (surface as Jalvavel.Cad.Geometry.Surfaces.NurbsSurface).ToEyeshotNurbsSurf();
                case SurfaceType.Tabulated:
                    return (surface as Jalvavel.Cad.Geometry.Surfaces.TabulatedSurface).ToEyeshotTabulatedSurf();
                case SurfaceType.Dorledoral:
                    return (surface as Jalvavel.Cad.Geometry.Surfaces.DorledoralSurface).ToEyeshotDorledoralSurf();
                case SurfaceType.Toroidal:
                    return (surface as Jalvavel.Cad.Geometry.Surfaces.ToroidalSurface).ToEyeshotToroidalSurf();
                case SurfaceType.Revolved:
                    return (surface as Jalvavel.Cad.Geometry.Surfaces.RevolvedSurface).ToEyeshotRevolvedSurf();
                default:
                    throw new InvalidSurfaceException("No es posible convertir una superficie inválida");
            }
        }

        /// <summary>
        /// Degrees, knots and the grid of weighted control points are carried over as they are.
        /// </summary>
        public static eyegeo.NurbsSurf ToEyeshotNurbsSurf(this Jalvavel.Cad.Geometry.Surfaces.NurbsSurface surface)
        {
            if (!surface.IsValid)
                throw new InvalidSurfaceException("No es posible convertir una superficie NURBS inválida");

            var cadPoints = surface.ControlPoints;
            var points = new eyegeo.Point4D[cadPoints.GetLength(0), cadPoints.GetLength(1)];
            for (int i = 0; i < cadPoints.GetLength(0); i++)
                for (int j = 0; j < cadPoints.GetLength(1); j++)
                    points[i, j] = cadPoints[i, j].ToEyeshotPoint4D();

            return new eyegeo.NurbsSurf(surface.UDegree, surface.UKnotVectors.ToArray(), surface.VDegree, surface.VKnotVectors.ToArray(), points);
        }

        public static Jalvavel.Cad.Geometry.Surfaces.NurbsSurface ToCadNurbsSurface(this eyegeo.NurbsSurf surf)
        {
            var eyePoints = surf.ControlPoints;
            var points = new Point4D[eyePoints.GetLength(0), eyePoints.GetLength(1)];
            for (int i = 0; i < eyePoints.GetLength(0); i++)
                for (int j = 0; j < eyePoints.GetLength(1); j++)
                    points[i, j] = eyePoints[i, j].ToCadPoint4D();

            var cadSurf = new Jalvavel.Cad.Geometry.Surfaces.NurbsSurface(surf.DegreeU, surf.KnotVectorU.ToList(), surf.DegreeV, surf.KnotVectorV.ToList(), points);

            if (!cadSurf.IsValid)
                throw new InvalidSurfaceException("Error al convertir una superficie, la misma no es válida");

            return cadSurf;
        }
    }
}
