/*
 * Converts geometry both ways between the Jalvavel.Cad types and the devDept Eyeshot geometry and
 * entity types, using extension methods on a static partial class. The point, vector and plane
 * conversions copy components one to one, and every curve and surface conversion is built on them.
 * Each curve or surface conversion toward Eyeshot first checks the source's IsValid and throws
 * InvalidCurveException or InvalidSurfaceException when it fails. Many conversions back to Cad
 * types build the Cad object first and then check its IsValid. Cad Metadata goes out as Eyeshot
 * EntityData when it is non-null, and it comes back only when EntityData holds a Metadata
 * instance; the ICurve dispatchers route composite curves, regions and tabulated or revolved
 * surfaces through the per-type methods.
 */
using Jalvavel.Cad.Geometry.Exceptions;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Enums.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using eye = devDept.Eyeshot.Entities;
using eyeEnt = devDept.Eyeshot.Entities;
using eyegeo = devDept.Geometry;
using Metadata = Jalvavel.Cad.Lib.Metadata;

namespace Jalvavel.Cad.Geometry.Converters
{
    public static partial class EyeshotConverter
    {
        #region Primtivos
        #region Point3D
        /// <summary>
        /// Copies X, Y and Z unchanged, with no validation or tolerance. Every curve and surface
        /// conversion in this class moves its points through this method and ToCadPoint3D.
        /// </summary>
        internal static eyegeo.Point3D ToEyeshotPoint3D(this Point3D point3D) => new eyegeo.Point3D(point3D.X, point3D.Y, point3D.Z);
        internal static Point3D ToCadPoint3D(this eyegeo.Point3D point3D) => new(point3D.X, point3D.Y, point3D.Z);
        #endregion

        #region Point4D
        /// <summary>
        /// Copies all four components, W included, unchanged. The spline conversions use this pair
        /// to carry control points in both directions.
        /// </summary>
        public static eyegeo.Point4D ToEyeshotPoint4D(this Point4D point4D) => new eyegeo.Point4D(point4D.X, point4D.Y, point4D.Z, point4D.W);
        public static Point4D ToCadPoint4D(this eyegeo.Point4D point4D) => new(point4D.X, point4D.Y, point4D.Z, point4D.W);
        #endregion

        #region Vector3D
        /// <summary>
        /// Copies the three components unchanged. Plane axes and the tabulated-surface generatrix
        /// go through this pair.
        /// </summary>
        public static eyegeo.Vector3D ToEyeshotVector3D(this Vector3D vector3D) => new eyegeo.Vector3D(vector3D.X, vector3D.Y, vector3D.Z);
        public static Vector3D ToCadVector3D(this eyegeo.Vector3D vector3D) => new(vector3D.X, vector3D.Y, vector3D.Z);
        #endregion

        #region Plane
        /// <summary>
        /// Only the origin and the coordinate system's X and Y axes are passed to the Eyeshot
        /// plane. No Z axis is handed over, so the normal that later conversions read as AxisZ
        /// comes from the Eyeshot side.
        /// </summary>
        public static eyegeo.Plane ToEyeshotPlane(this PlanarSurface planarSurface)
        {
            if (!planarSurface.IsValid)
                throw new InvalidSurfaceException("No es posible convertir un plano inválido");

            return new eyegeo.Plane(
                origin: planarSurface.Origin.ToEyeshotPoint3D(),
                axisX: planarSurface.CS.AxisX.ToEyeshotVector3D(),
                axisY: planarSurface.CS.AxisY.ToEyeshotVector3D());
        }

        /// <summary>
        /// Unlike the PlanarSurface overload, this one does no validity check, so it converts
        /// whatever frame the coordinate system holds.
        /// </summary>
        public static eyegeo.Plane ToEyeshotPlane(this CoordinateSystem cs) => new(cs.Origin.ToEyeshotPoint3D(), cs.AxisX.ToEyeshotVector3D(), cs.AxisY.ToEyeshotVector3D());
        /// <summary>
        /// This is the shared route by which the circle, arc, ellipse, region and analytic-surface
        /// conversions bring an Eyeshot plane back. The validity check here makes any of those
        /// callers throw InvalidSurfaceException before they build their own Cad object.
        /// </summary>
        public static PlanarSurface ToCadPlanarSurface(this eyegeo.Plane plane)
        {
            var planarSurface = new PlanarSurface(
                origin: plane.Origin.ToCadPoint3D(),
                axisX: plane.AxisX.ToCadVector3D(),
                axisY: plane.AxisY.ToCadVector3D());

            if (!planarSurface.IsValid)
                throw new InvalidSurfaceException("Error al convertir un plano, el mismo no es válido");

            return planarSurface;
        }

        /// <summary>
        /// Builds a CoordinateSystem from the same origin and axes as ToCadPlanarSurface but skips
        /// the IsValid check, so a degenerate plane passes through unchanged.
        /// </summary>
        public static CoordinateSystem ToCadCoordinateSystem(this eyegeo.Plane plane) => new(
                origin: plane.Origin.ToCadPoint3D(),
                axisX: plane.AxisX.ToCadVector3D(),
                axisY: plane.AxisY.ToCadVector3D());
        #endregion
        #endregion

        #region Curvas
        #region Segment3D
        /// <summary>
        /// Carries only the two endpoints. No metadata is transferred, unlike
        /// ToEyeshotLine(Segment), which produces an entity that can hold EntityData.
        /// </summary>
        public static eyegeo.Segment3D ToEyeshotSegment(this Jalvavel.Cad.Geometry.Curves.Segment segment)
        {
            if (!segment.IsValid)
                throw new InvalidCurveException("No es posible convertir un segmento inválido");

            var p0 = segment.StartPoint.ToEyeshotPoint3D();
            var p1 = segment.EndPoint.ToEyeshotPoint3D();
            return new eyegeo.Segment3D(p0, p1);
        }

        /// <summary>
        /// The Cad segment is built from P0 and P1 and validated afterwards, so a zero-length or
        /// otherwise invalid Eyeshot segment raises InvalidCurveException instead of returning.
        /// </summary>
        public static Jalvavel.Cad.Geometry.Curves.Segment ToCadSegment3D(this eyegeo.Segment3D segment3D)
        {
            var startPoint = segment3D.P0.ToCadPoint3D();
            var endPoint = segment3D.P1.ToCadPoint3D();

            var segment = new Jalvavel.Cad.Geometry.Curves.Segment(startPoint, endPoint);

            if (!segment.IsValid)
                throw new InvalidCurveException("Error al convertir un segmento, el mismo no es válido");

            return segment;
        }

        /// <summary>
        /// Always yields a bounded Segment and ignores EntityData entirely. ToCadICurve falls back
        /// to this method when the line's metadata does not mark it as an unbounded Line.
        /// </summary>
        public static Jalvavel.Cad.Geometry.Curves.Segment ToCadSegment3D(this eye.Line line)
        {
            var startPoint = line.StartPoint.ToCadPoint3D();
            var endPoint = line.EndPoint.ToCadPoint3D();

            var segment = new Jalvavel.Cad.Geometry.Curves.Segment(startPoint, endPoint);

            if (!segment.IsValid)
                throw new InvalidCurveException("Error al convertir una línea, el mismo no es válida");

            return segment;
        }
        #endregion

        #region Line-Segment
        /// <summary>
        /// Maps an unbounded Cad Line onto a bounded Eyeshot Line entity by sampling two points on
        /// it.
        /// </summary>
        public static eyeEnt.Line ToEyeshotLine(this Geometry.Curves.Line line)
        {
            if (!line.IsValid)
                throw new InvalidCurveException("No es posible convertir una línea inválida");

            var p0 = line.Point.ToEyeshotPoint3D();
            // The second point is Point + Direction, so the entity spans exactly one Direction
            // length. For example, Point (1,0,0) with Direction (0,2,0) gives endpoints (1,0,0)
            // and (1,2,0).
            var p1 = (line.Point + line.Direction).ToEyeshotPoint3D();
            var eyeshotLine = new eyeEnt.Line(p0, p1);

            // A null Metadata leaves EntityData unset on the new entity. The same rule holds for
            // every ToEyeshot curve conversion below.
            if (line.Metadata != null)
                eyeshotLine.EntityData = line.Metadata;

            return eyeshotLine;
        }
        /// <summary>
        /// Produces the same Eyeshot type as ToEyeshotLine(Line). Once converted, a Segment and a
        /// Line can be told apart only through the "Tipo" entry that ToCadICurve reads from the
        /// metadata.
        /// </summary>
        public static eye.Line ToEyeshotLine(this Geometry.Curves.Segment segment)
        {
            if (!segment.IsValid)
                throw new InvalidCurveException("No es posible convertir un segmento inválido");

            var p0 = segment.StartPoint.ToEyeshotPoint3D();
            var p1 = segment.EndPoint.ToEyeshotPoint3D();
            var eyeshotLine = new eye.Line(p0, p1);

            if (segment.Metadata != null)
                eyeshotLine.EntityData = segment.Metadata;

            return eyeshotLine;
        }

        /// <summary>
        /// Rebuilds an unbounded Line from the entity's two endpoints. Metadata is copied before
        /// the validity check, but an invalid result still throws, so nothing is returned either
        /// way.
        /// </summary>
        public static Jalvavel.Cad.Geometry.Curves.Line ToCadLine(this eye.Line line)
        {
            var startPoint = line.StartPoint.ToCadPoint3D();
            var endPoint = line.EndPoint.ToCadPoint3D();
            var cadLine = new Jalvavel.Cad.Geometry.Curves.Line(startPoint, endPoint);
            // The pattern "case object _" matches any non-null EntityData, so a null value skips
            // the block. The "as" cast then yields null for any other type, so only a real
            // Metadata instance is attached. Every ToCad curve conversion below repeats this rule.
            switch (line.EntityData)
            {
                case object _:
                    var md = line.EntityData as Metadata.Metadata;
                    if (md is not null)
                        cadLine.Metadata = md;
                    break;
            }
            if (!cadLine.IsValid)
                throw new InvalidCurveException("Error al convertir una línea, el mismo no es válido");

            return cadLine;
        }
        #endregion

        #region Circle
        /// <summary>
        /// Passes plane, center and radius to the Eyeshot circle. Both the Cad circle's validity
        /// and the plane conversion's own check must pass first.
        /// </summary>
        public static eyeEnt.Circle ToEyeshotCircle(this Geometry.Curves.Circle circle)
        {
            if (!circle.IsValid)
                throw new InvalidCurveException("No es posible convertir un círculo inválido");

            var plane = circle.Plane.ToEyeshotPlane();
            var center = circle.Center.ToEyeshotPoint3D();
            var eyeshotCircle = new eyeEnt.Circle(plane, center, circle.Radius);

            if (circle.Metadata != null)
                eyeshotCircle.EntityData = circle.Metadata;

            return eyeshotCircle;
        }

        /// <summary>
        /// Validates the Cad circle before attaching metadata, so an invalid circle throws without
        /// touching EntityData.
        /// </summary>
        public static Jalvavel.Cad.Geometry.Curves.Circle ToCadCircle(this eyeEnt.Circle circle)
        {
            var plane = circle.Plane.ToCadPlanarSurface();
            var center = circle.Center.ToCadPoint3D();
            var cadCircle = new Jalvavel.Cad.Geometry.Curves.Circle(plane, center, circle.Radius);

            if (!cadCircle.IsValid)
                throw new InvalidCurveException("Error al convertir un círculo, el mismo no es válido");

            switch (circle.EntityData)
            {
                case object _:
                    var md = circle.EntityData as Metadata.Metadata;
                    if (md is not null)
                        cadCircle.Metadata = md;
                    break;
            }
            return cadCircle;
        }
        #endregion

        #region Arc
        /// <summary>
        /// Passes the plane, center, radius, both endpoints and a clockwise flag. The Eyeshot arc
        /// receives the Cad radius explicitly rather than deriving it from the points.
        /// </summary>
        public static eyeEnt.Arc ToEyeshotArc(this Jalvavel.Cad.Geometry.Curves.Arc arc)
        {
            if (!arc.IsValid)
                throw new InvalidCurveException("No es posible convertir un arco inválido");

            var plane = arc.Plane.ToEyeshotPlane();
            var center = arc.Center.ToEyeshotPoint3D();
            var startpoint = arc.StartPoint.ToEyeshotPoint3D();
            var endpoint = arc.EndPoint.ToEyeshotPoint3D();
            // Only CurveOrientationType.Clockwise maps to true. Every other orientation value,
            // Trigonometric included, maps to false.
            bool orientedClockWise = arc.Orientation == CurveOrientationType.Clockwise;

            var eyeshotArc = new eyeEnt.Arc(plane, center, arc.Radius, startpoint, endpoint, orientedClockWise);

            if (arc.Metadata != null)
                eyeshotArc.EntityData = arc.Metadata;

            return eyeshotArc;
        }

        /// <summary>
        /// Rebuilds a Cad arc from plane, center and endpoints. The entity's radius is not passed
        /// to the Cad constructor.
        /// </summary>
        public static Jalvavel.Cad.Geometry.Curves.Arc ToCadArc(this eyeEnt.Arc arc)
        {
            var plane = arc.Plane.ToCadPlanarSurface();
            var center = arc.Center.ToCadPoint3D();
            var startpoint = arc.StartPoint.ToCadPoint3D();
            var endpoint = arc.EndPoint.ToCadPoint3D();

            // Orientation is recomputed from three points the entity yields at parameters 0, 0.5
            // and 1, tested against the plane's AxisZ, rather than read from any stored flag. A
            // true result becomes Clockwise; anything else becomes Trigonometric.
            var orientedClockWise = eyegeo.Utility.IsOrientedClockwise(arc.PointAt(0), arc.PointAt(0.5), arc.PointAt(1), arc.Plane.AxisZ);

            var cadArc = new Jalvavel.Cad.Geometry.Curves.Arc(plane, center, startpoint, endpoint, orientedClockWise ? CurveOrientationType.Clockwise : CurveOrientationType.Trigonometric);

            if (!cadArc.IsValid)
                throw new InvalidCurveException("Error al convertir un arco, el mismo no es válido");

            switch (arc.EntityData)
            {
                case object _:
                    var md = arc.EntityData as Metadata.Metadata;
                    if (md is not null)
                        cadArc.Metadata = md;
                    break;
            }

            return cadArc;
        }
        #endregion

        #region Ellipse
        /// <summary>
        /// Passes plane, center and both radii, RadiusX and RadiusY, unchanged.
        /// </summary>
        public static eye.Ellipse ToEyeshotEllipse(this Geometry.Curves.Ellipse ellipse)
        {
            if (!ellipse.IsValid)
                throw new InvalidCurveException("No es posible convertir una elipse inválida");

            var plane = ellipse.Plane.ToEyeshotPlane();
            var center = ellipse.Center.ToEyeshotPoint3D();
            var eyeshotEllipse = new eye.Ellipse(plane, center, ellipse.RadiusX, ellipse.RadiusY);

            if (ellipse.Metadata != null)
                eyeshotEllipse.EntityData = ellipse.Metadata;

            return eyeshotEllipse;
        }

        /// <summary>
        /// Mirrors ToEyeshotEllipse. The Cad ellipse is validated before the metadata is attached.
        /// </summary>
        public static Jalvavel.Cad.Geometry.Curves.Ellipse ToCadEllipse(this eye.Ellipse ellipse)
        {
            var plane = ellipse.Plane.ToCadPlanarSurface();
            var center = ellipse.Center.ToCadPoint3D();
            var cadEllipse = new Jalvavel.Cad.Geometry.Curves.Ellipse(plane, center, ellipse.RadiusX, ellipse.RadiusY);

            if (!cadEllipse.IsValid)
                throw new InvalidCurveException("Error al convertir una elipse, la misma no es válida");

            switch (ellipse.EntityData)
            {
                case object _:
                    var md = ellipse.EntityData as Metadata.Metadata;
                    if (md is not null)
                        cadEllipse.Metadata = md;
                    break;
            }
            return cadEllipse;
        }
        #endregion

        #region Elliptical Arc
        /// <summary>
        /// Follows the same pattern as ToEyeshotArc with two radii. Clockwise maps to true and
        /// every other orientation maps to false.
        /// </summary>
        public static eye.EllipticalArc ToEyeshotEllipticalArc(this Geometry.Curves.EllipticalArc ellipticalArc)
        {
            if (!ellipticalArc.IsValid)
                throw new InvalidCurveException("No es posible convertir una elipse inválida");

            var plane = ellipticalArc.Plane.ToEyeshotPlane();
            var center = ellipticalArc.Center.ToEyeshotPoint3D();
            var startpoint = ellipticalArc.StartPoint.ToEyeshotPoint3D();
            var endpoint = ellipticalArc.EndPoint.ToEyeshotPoint3D();
            var oriendtedClockWise = ellipticalArc.Orientation == CurveOrientationType.Clockwise;

            var eyeshotArc = new eye.EllipticalArc(plane, center, ellipticalArc.RadiusX, ellipticalArc.RadiusY, startpoint, endpoint, oriendtedClockWise);

            if (ellipticalArc.Metadata != null)
                eyeshotArc.EntityData = ellipticalArc.Metadata;

            return eyeshotArc;
        }

        /// <summary>
        /// The Eyeshot entity's center is not passed; the Cad elliptical arc is built from plane,
        /// endpoints and the two radii. Orientation is again sampled at parameters 0, 0.5 and 1
        /// against the plane's AxisZ.
        /// </summary>
        public static Jalvavel.Cad.Geometry.Curves.EllipticalArc ToCadEllipticalArc(this eye.EllipticalArc ellipticalArc)
        {
            var plane = ellipticalArc.Plane.ToCadPlanarSurface();
            var startpoint = ellipticalArc.StartPoint.ToCadPoint3D();
            var endpoint = ellipticalArc.EndPoint.ToCadPoint3D();

            var orientedClockWise = eyegeo.Utility.IsOrientedClockwise(ellipticalArc.PointAt(0), ellipticalArc.PointAt(0.5), ellipticalArc.PointAt(1), ellipticalArc.Plane.AxisZ);

            var cadEllipticalArc = new Jalvavel.Cad.Geometry.Curves.EllipticalArc(plane, startpoint, endpoint, ellipticalArc.RadiusX, ellipticalArc.RadiusY,
                orientedClockWise ? CurveOrientationType.Clockwise : CurveOrientationType.Trigonometric);

            if (!cadEllipticalArc.IsValid)
                throw new InvalidCurveException("Error al convertir un elipse, el mismo no es válido");

            switch (ellipticalArc.EntityData)
            {
                case object _:
                    var md = ellipticalArc.EntityData as Metadata.Metadata;
                    if (md is not null)
                        cadEllipticalArc.Metadata = md;
                    break;
            }
            return cadEllipticalArc;
        }
        #endregion

        #region Curve
        /// <summary>
        /// Passes the degree, the knot vector and the control points as Point4D, W included. The
        /// last constructor argument, true, is passed as is.
        /// </summary>
        public static eyeEnt.Curve ToEyeshotCurve(this Jalvavel.Cad.Geometry.Curves.Spline spline)
        {
            if (!spline.IsValid)
                throw new InvalidCurveException("No es posible convertir un curva inválida");

            var controlPoints = spline.ControlPoints.Select(p => p.ToEyeshotPoint4D());

            // ToArray materialises the lazy Select over control points and copies the knot list
            // into the array the constructor takes.
            var eyeshotSpline = new eyeEnt.Curve(spline.Degree, spline.KnotVectors.ToArray(), controlPoints.ToArray(), true);

            if (spline.Metadata != null)
                eyeshotSpline.EntityData = spline.Metadata;

            return eyeshotSpline;
        }
        /// <summary>
        /// Unlike most conversions back to Cad types, this one performs no IsValid check and
        /// returns whatever the Spline constructor builds.
        /// </summary>
        public static Jalvavel.Cad.Geometry.Curves.Spline ToCadSpline(this eye.Curve curve)
        {
            var controlPoints = curve.ControlPoints.Select(p => p.ToCadPoint4D());
            var cadSpline = new Jalvavel.Cad.Geometry.Curves.Spline(curve.Degree, controlPoints.ToList(), knotVectors: curve.KnotVector.ToList());

            switch (curve.EntityData)
            {
                case object _:
                    var md = curve.EntityData as Metadata.Metadata;
                    if (md is not null)
                        cadSpline.Metadata = md;
                    break;
            }
            return cadSpline;
        }
        #endregion

        #region CompositeCurve
        /// <summary>
        /// Converts each sub-curve in CurveList order through ToEyeshotICurve. One invalid
        /// sub-curve throws InvalidCurveException from that call and aborts the whole conversion.
        /// </summary>
        public static eye.CompositeCurve ToEyeshotCompositeCurve(this Jalvavel.Cad.Geometry.Curves.Path path)
        {
            if (!path.IsValid)
                throw new InvalidCurveException("No es posible convertir un polígono abierto inválido");

            var eyeshotCurve = new eye.CompositeCurve(path.CurveList.Select(c => c.ToEyeshotICurve()).ToList());

            if (path.Metadata != null)
                eyeshotCurve.EntityData = path.Metadata;

            return eyeshotCurve;
        }

        /// <summary>
        /// Each sub-curve must come back as an ITrimmedCurve through ToCadITrimmedCurve, or
        /// InvalidITrimmedCurveException is thrown. The assembled Path itself is not checked with
        /// IsValid.
        /// </summary>
        public static Geometry.Curves.Path ToCadPath(this eye.CompositeCurve compositeCurve)
        {
            var path = new Geometry.Curves.Path(compositeCurve.CurveList.Select(c => c.ToCadITrimmedCurve()).ToList());

            switch (compositeCurve.EntityData)
            {
                case object _:
                    var md = compositeCurve.EntityData as Metadata.Metadata;
                    if (md is not null)
                        path.Metadata = md;
                    break;
            }
            return path;
        }
        #endregion

        #region LinearPath
        /// <summary>
        /// Only the path's Vertices are used, each becoming one polyline point. Sub-curve types are
        /// not consulted, so the result is built purely from those points.
        /// </summary>
        public static eye.LinearPath ToEyeshotLinearPath(this Jalvavel.Cad.Geometry.Curves.Path path)
        {
            if (!path.IsValid)
                throw new InvalidCurveException("No es posible convertir un polígono abierto inválido");

            var eyeshotCurve = new eye.LinearPath(path.Vertices.Select(p => p.ToEyeshotPoint3D()).ToList());

            if (path.Metadata != null)
                eyeshotCurve.EntityData = path.Metadata;

            return eyeshotCurve;
        }

        public static Geometry.Curves.Path ToCadPath(this eye.LinearPath linearPath)
        {
            // The vertices are passed with closePath set and a closing precision of 1e-6, unchanged from the
            // Eyeshot entity.
            var path = new Geometry.Curves.Path(
                linearPath.Vertices.Select(p => p.ToCadPoint3D()).ToList(),
                closePath: true, closingPrecision: 1e-6);

            // The path is validated after construction, so a LinearPath whose vertices do not form
            // a valid Cad Path throws before any metadata is read.
            if (!path.IsValid)
                throw new InvalidCurveException("Error al convertir un círculo, el mismo no es válido");

            switch (linearPath.EntityData)
            {
                case object _:
                    var md = linearPath.EntityData as Metadata.Metadata;
                    if (md is not null)
                        path.Metadata = md;
                    break;
            }
            return path;
        }
        #endregion

        #region ICurve
        /// <summary>
        /// Dispatches on the CurveType property rather than the runtime type. Each "as" cast relies
        /// on CurveType agreeing with the actual class. Both Line and Segment become an Eyeshot
        /// Line, and a Path always becomes a CompositeCurve, never a LinearPath. Any CurveType
        /// outside the listed cases throws InvalidCurveException.
        /// </summary>
        public static eye.ICurve ToEyeshotICurve(this Jalvavel.Cad.Geometry.Curves.ICurve curve)
        {
            if (!curve.IsValid)
                throw new InvalidCurveException("No es posible convertir una curva inválida");

            switch (curve.CurveType)
            {
                case CurveType.Line:
                    return (curve as Geometry.Curves.Line).ToEyeshotLine();
                case CurveType.Segment:
                    return (curve as Geometry.Curves.Segment).ToEyeshotLine();
                case CurveType.Circle:
                    return (curve as Geometry.Curves.Circle).ToEyeshotCircle();
                case CurveType.Arc:
                    return (curve as Geometry.Curves.Arc).ToEyeshotArc();
                case CurveType.Ellipsis:
                    return (curve as Geometry.Curves.Ellipse).ToEyeshotEllipse();
                case CurveType.EllipticalArc:
                    return (curve as Geometry.Curves.EllipticalArc).ToEyeshotEllipticalArc();
                case CurveType.Spline:
                    return (curve as Geometry.Curves.Spline).ToEyeshotCurve();
                case CurveType.Path:
                    return (curve as Geometry.Curves.Path).ToEyeshotCompositeCurve();
                default:
                    throw new InvalidCurveException("No es posible convertir una curva inválida");
            }
        }

        /// <summary>
        /// Dispatches by runtime type with type patterns tested top to bottom. A curve matching an
        /// earlier pattern never reaches a later one, so reordering the cases can change which
        /// converter runs.
        /// </summary>
        public static Jalvavel.Cad.Geometry.Curves.ICurve ToCadICurve(this eye.ICurve curve)
        {
            switch (curve)
            {
                case eye.Line line:
                    // An Eyeshot Line cannot say by itself whether it was unbounded or a segment,
                    // so the "Tipo" metadata entry decides.
                    var metadata = line.EntityData as Metadata.Metadata;
                    if (metadata is not null && metadata.AsDictionary.ContainsKey("Tipo"))
                    {
                        // The stored value is compared through ToString. For example, a "Tipo"
                        // equal to CurveType.Line's name returns an unbounded Line, any other
                        // value returns a Segment, and missing or non-Metadata EntityData also
                        // returns a Segment.
                        if (metadata.AsDictionary["Tipo"].ToString() == CurveType.Line.ToString())
                            return line.ToCadLine();
                        else
                            return line.ToCadSegment3D();
                    }
                    else
                        return line.ToCadSegment3D();
                case eye.Arc arc:
                    return arc.ToCadArc();
                case eye.Circle circle:
                    return circle.ToCadCircle();
                case eye.Ellipse ellipse:
                    return ellipse.ToCadEllipse();
                case eye.EllipticalArc ellipticalArc:
                    return ellipticalArc.ToCadEllipticalArc();
                case eye.Curve spline:
                    return spline.ToCadSpline();
                case eye.CompositeCurve compositeCurve:
                    return compositeCurve.ToCadPath();
                case eye.LinearPath linearPath:
                    return linearPath.ToCadPath();
                default:
                    // Type patterns never match null, so a null curve also lands here and throws
                    // ArgumentOutOfRangeException, just like an unsupported entity type.
                    throw new ArgumentOutOfRangeException(nameof(curve));
            }
        }

        /// <summary>
        /// Used wherever a bounded curve is required, such as composite-curve members and surface
        /// directrices or generatrices. A conversion that yields a curve not implementing
        /// ITrimmedCurve throws InvalidITrimmedCurveException.
        /// </summary>
        public static Geometry.Curves.ITrimmedCurve ToCadITrimmedCurve(this eye.ICurve curve)
        {
            var cadCurve = curve.ToCadICurve();

            if (cadCurve is not Geometry.Curves.ITrimmedCurve trimmedCadCurve)
                throw new InvalidITrimmedCurveException("Error al convertir la curva a curva trimeada");

            return trimmedCadCurve;
        }
        #endregion

        #region Region
        /// <summary>
        /// Converts the outline and each inline to CompositeCurve through ToEyeshotCompositeCurve.
        /// Any of them failing its own validity check throws before the region is built.
        /// </summary>
        public static eye.Region ToEyeshotRegion(this Region region)
        {
            if (!region.IsValid)
                throw new InvalidSurfaceException("No es posible convertir un polígono abierto inválido");

            var plane = region.Plane.ToEyeshotPlane();
            var outline = region.Outline.ToEyeshotCompositeCurve();
            // The null-conditional calls let a null Inlines collection produce a null list instead
            // of throwing.
            var inlines = region.Inlines?.Select(i => i.ToEyeshotCompositeCurve())?.ToList();

            // The outline is always placed first and the inlines follow in their original order.
            // ToCadRegion depends on that order when it reads the contours back.
            var curves = new List<eyeEnt.CompositeCurve>(){ outline};
            if (inlines is not null && inlines.Count > 0)
                curves.AddRange(inlines);

            var eyeRegion = new eye.Region(curves.ToArray(), plane);

            if (eyeRegion is null)
                throw new InvalidEyeshotConversionException("Error al convertir la región, la misma no es válida");

            return eyeRegion;
        }

        /// <summary>
        /// Treats the first contour as the outline and all the others as inlines. Each contour is
        /// cast to CompositeCurve, so a contour of any other type throws InvalidCastException, and
        /// an empty ContourList makes First throw.
        /// </summary>
        public static Region ToCadRegion(this eye.Region region)
        {
            var plane = region.Plane.ToCadPlanarSurface();
            var outline = ((eye.CompositeCurve)region.ContourList.First()).ToCadPath();
            // For example, three contours give one outline and two inlines, while a single contour
            // gives null inlines rather than an empty list.
            var inlines = region.ContourList.Count > 1? region.ContourList.Skip(1).Select(c => ((eye.CompositeCurve)c).ToCadPath()).ToList() : null;

            var cadRegion = new Region(plane, outline, inlines);

            if (!cadRegion.IsValid)
                throw new InvalidSurfaceException("Error al convertir la región, la mima no es válida");

            return cadRegion;
        }

        /// <summary>
        /// Goes through an Eyeshot Region and its ConvertToSurface, turning any failure on that
        /// route into InvalidEyeshotConversionException.
        /// </summary>
        public static eye.PlanarSurface ToEyeshotPlanarSurface(this Region region)
        {
            if (!region.IsValid)
                throw new InvalidSurfaceException("No es posible convertir una región inválida");

            var errMsg = string.Empty;
            eye.PlanarSurface srfc = null;
            try
            {
                // Exceptions from building the region or converting it, including
                // InvalidSurfaceException from contour conversion, are caught here. Their messages
                // are kept in errMsg behind a fixed prefix.
                srfc = region.ToEyeshotRegion().ConvertToSurface();
            }
            catch (Exception exc)
            {
                errMsg += $"Error al convertir la región; {exc.Message}";
            }

            // This throws both after a caught exception and when ConvertToSurface returns null
            // without one. In the second case the exception message is empty.
            if (srfc is null)
                throw new InvalidEyeshotConversionException(errMsg);

            return srfc;
        }

        /// <summary>
        /// Converts the surface to an Eyeshot Region and then to a Cad Region through
        /// ToCadRegion(eye.Region).
        /// </summary>
        public static Region ToCadRegion(this eye.PlanarSurface planarSurface)
        {
            var errMsg = string.Empty;
            Region region = null;
            try
            {
                // Any exception from the inner ToCadRegion, including its InvalidSurfaceException
                // for an invalid result, is caught below. It is then re-raised as
                // InvalidEyeshotConversionException carrying the original message.
                region = ((eyeEnt.Surface)planarSurface).ConvertToRegion().ToCadRegion();
            }
            catch (Exception exc)
            {
                errMsg += $"Error al convertir la superficie; {exc.Message}";
            }

            if (region is null)
                throw new InvalidEyeshotConversionException(errMsg);

            if (!region.IsValid)
                throw new InvalidSurfaceException($"La superficie es incorrecta");

            return region;
        }
        #endregion
        #endregion

        #region Superficies
        #region ISurface
        /// <summary>
        /// Not an extension method, so it must be called with its argument explicitly. Pattern
        /// cases are tried in order, and the first match picks the converter.
        /// </summary>
        public static Jalvavel.Cad.Geometry.Surfaces.ISurface ToCadISurface(eyegeo.AnalyticSurf analyticSurf)
        {
            Jalvavel.Cad.Geometry.Surfaces.ISurface cadSurface = null;

            switch (analyticSurf)
            {
                case eyegeo.PlanarSurf planarSurf:
                    cadSurface = planarSurf.ToCadPlanarSurface();
                    break;
                case eyegeo.CylindricalSurf cylindricalSurface:
                    cadSurface = cylindricalSurface.ToCadCylindricalSurface();
                    break;
                case eyegeo.ConicalSurf conicalSurface:
                    cadSurface = conicalSurface.ToCadConicalSurface();
                    break;
                case eyegeo.DorledoralSurf dorledoralSurface:
                    cadSurface = dorledoralSurface.ToCadDorledoralSurface();
                    break;
                case eyegeo.TabulatedSurf tabulatedSurface:
                    cadSurface = tabulatedSurface.ToCadTabulatedSurface();
                    break;
                case eyegeo.NurbsSurf nurbsSurface:
                    cadSurface = nurbsSurface.ToCadNurbsSurface();
                    break;
                case eyegeo.ToroidalSurf toroidalSurface:
                    cadSurface = toroidalSurface.ToCadToroidalSurface();
                    break;
                case eyegeo.RevolvedSurf revolvedSurface:
                    cadSurface = revolvedSurface.ToCadRevolvedSurface();
                    break;
            }

            // An analytic surface matching none of the cases leaves cadSurface null, so both
            // unsupported types and invalid results end in InvalidSurfaceException.
            if (cadSurface is null || !cadSurface.IsValid)
                throw new InvalidSurfaceException("Error al convertir la superficie, la misma no es válida");

            return cadSurface;
        }
        #endregion

        #region CadPlanarSurface <=> eyegeo.PlanarSurface
        /// <summary>
        /// The Eyeshot surface gets the plane's origin, its AxisZ as normal and its AxisX as
        /// reference direction. The Y axis is not passed.
        /// </summary>
        public static eyegeo.PlanarSurf ToEyeshotPlanarSurf(this Jalvavel.Cad.Geometry.Surfaces.PlanarSurface surface)
        {
            if (!surface.IsValid)
                throw new InvalidSurfaceException("No es posible convertir una superficie planar inválida");

            var plane = surface.ToEyeshotPlane();
            var eyeshotSurf = new eyegeo.PlanarSurf(plane.Origin, normal: plane.AxisZ, refDirection: plane.AxisX);

            if(eyeshotSurf is null)
                throw new InvalidSurfaceException("Error al convertir una superficie, la misma no es válida");

            return eyeshotSurf;
        }

        /// <summary>
        /// Converts only the underlying Plane of the Eyeshot surface, through the same validated
        /// plane conversion the curves use.
        /// </summary>
        public static Jalvavel.Cad.Geometry.Surfaces.PlanarSurface ToCadPlanarSurface(this eyegeo.PlanarSurf surf)
        {
            var cadSurf = surf.Plane.ToCadPlanarSurface();

            if(!cadSurf.IsValid)
                throw new InvalidSurfaceException("Error al convertir una superficie, la misma no es válida");

            return cadSurf;
        }
        #endregion

        #region CadCylindricalSurface <=> eyegeo.CylindricalSurface
        /// <summary>
        /// Passes the same frame as the planar case, origin with AxisZ as normal and AxisX as
        /// reference direction, plus the radius unchanged.
        /// </summary>
        public static eyegeo.CylindricalSurf ToEyeshotCylindricalSurf(this Jalvavel.Cad.Geometry.Surfaces.CylindricalSurface surface)
        {
            if (!surface.IsValid)
                throw new InvalidSurfaceException("No es posible convertir una superficie cilíndrica inválida");

            var plane = surface.Plane.ToEyeshotPlane();
            var radius = surface.Radius;
            var eyeshotSurf = new eyegeo.CylindricalSurf(plane.Origin, normal: plane.AxisZ, refDirection: plane.AxisX, radius);

            if (eyeshotSurf is null)
                throw new InvalidEyeshotConversionException("Error al convertir una superficie, la misma no es válida");

            return eyeshotSurf;
        }

        /// <summary>
        /// Rebuilds the Cad cylinder from the converted plane and the radius, then validates it.
        /// </summary>
        public static Jalvavel.Cad.Geometry.Surfaces.CylindricalSurface ToCadCylindricalSurface(this eyegeo.CylindricalSurf surf)
        {
            var surface = (eyegeo.PlanarSurf)surf;
            var plane = surface.Plane.ToCadPlanarSurface();
            var radius = surf.Radius;
            var cadSurf = new Jalvavel.Cad.Geometry.Surfaces.CylindricalSurface(plane, radius);

            if (!cadSurf.IsValid)
                throw new InvalidSurfaceException("Error al convertir una superficie, la misma no es válida");

            return cadSurf;
        }
        #endregion

        #region CadConicalSurface <=> eyegeo.ConicalSurface
        /// <summary>
        /// Radius and HalfAngle are passed through unchanged. This code applies no angle or unit
        /// conversion between the two libraries.
        /// </summary>
        public static eyegeo.ConicalSurf ToEyeshotConicalSurf(this Jalvavel.Cad.Geometry.Surfaces.ConicalSurface surface)
        {
            if (!surface.IsValid)
                throw new InvalidSurfaceException("No es posible convertir una superficie cónica inválida");

            var plane = surface.Plane.ToEyeshotPlane();
            var radius = surface.Radius;
            var halfAngle = surface.HalfAngle;
            var eyeshotSurf = new eyegeo.ConicalSurf(plane.Origin, normal: plane.AxisZ, refDirection: plane.AxisX, 
                radius, halfAngle);

            if (eyeshotSurf is null)
                throw new InvalidEyeshotConversionException("Error al convertir una superficie, la misma no es válida");

            return eyeshotSurf;
        }

        /// <summary>
        /// Rebuilds the cone from the converted plane, radius and half angle, then validates the
        /// result.
        /// </summary>
        public static Jalvavel.Cad.Geometry.Surfaces.ConicalSurface ToCadConicalSurface(this eyegeo.ConicalSurf surf)
        {
            var surface = (eyegeo.PlanarSurf)surf;
            var plane = surface.Plane.ToCadPlanarSurface();
            var radius = surf.Radius;
            var halfAngle = surf.HalfAngle;
            var cadSurf = new Jalvavel.Cad.Geometry.Surfaces.ConicalSurface(plane, radius, halfAngle);

            if (!cadSurf.IsValid)
                throw new InvalidSurfaceException("Error al convertir una superficie, la misma no es válida");

            return cadSurf;
        }
        #endregion

        #region CadDorledoralSurface <=> eyegeo.DorledoralSurface
        /// <summary>
        /// Uses the same frame mapping as the other analytic surfaces, with the radius passed
        /// unchanged.
        /// </summary>
        public static eyegeo.DorledoralSurf ToEyeshotDorledoralSurf(this Jalvavel.Cad.Geometry.Surfaces.DorledoralSurface surface)
        {
            if (!surface.IsValid)
                throw new InvalidSurfaceException("No es posible convertir una superficie esférica inválida");

            var plane = surface.Plane.ToEyeshotPlane();
            var radius = surface.Radius;
            var eyeshotSurf = new eyegeo.DorledoralSurf(plane.Origin, normal: plane.AxisZ, refDirection: plane.AxisX, radius);

            if (eyeshotSurf is null)
                throw new InvalidEyeshotConversionException("Error al convertir una superficie, la misma no es válida");

            return eyeshotSurf;
        }

        /// <summary>
        /// Builds the Cad surface from the converted plane and the radius, then validates it.
        /// </summary>
        public static Jalvavel.Cad.Geometry.Surfaces.DorledoralSurface ToCadDorledoralSurface(this eyegeo.DorledoralSurf surf)
        {
            var surface = (eyegeo.PlanarSurf)surf;
            var plane = surface.Plane.ToCadPlanarSurface();
            var radius = surf.Radius;
            var cadSurf = new Jalvavel.Cad.Geometry.Surfaces.DorledoralSurface(plane, radius);

            if (!cadSurf.IsValid)
                throw new InvalidSurfaceException("Error al convertir una superficie, la misma no es válida");

            return cadSurf;
        }
        #endregion

        #region CadTabulatedSurface <=> eyegeo.TabulatedSurface
        /// <summary>
        /// The surface is described by a directrix curve and a generatrix vector instead of a
        /// plane. The directrix goes through ToEyeshotICurve, so it must itself be a valid,
        /// dispatchable curve.
        /// </summary>
        public static eyegeo.TabulatedSurf ToEyeshotTabulatedSurf(this Jalvavel.Cad.Geometry.Surfaces.TabulatedSurface surface)
        {
            if (!surface.IsValid)
                throw new InvalidSurfaceException("No es posible convertir una superficie tabulada inválida");

            // The null-conditional call means a null Directrix reaches the TabulatedSurf
            // constructor as a null curve rather than throwing here.
            var eyeCurve = surface.Directrix?.ToEyeshotICurve();
            var generatrix = surface.Generatrix.ToEyeshotVector3D();
            var eyeshotSurf = new eyegeo.TabulatedSurf(eyeCurve, generatrix);

            if (eyeshotSurf is null)
                throw new InvalidEyeshotConversionException("Error al convertir una superficie, la misma no es válida");

            return eyeshotSurf;
        }

        /// <summary>
        /// The directrix must come back as an ITrimmedCurve or InvalidITrimmedCurveException is
        /// thrown. An Eyeshot Line without Line-type metadata comes back as a Segment.
        /// </summary>
        public static Jalvavel.Cad.Geometry.Surfaces.TabulatedSurface ToCadTabulatedSurface(this eyegeo.TabulatedSurf surf)
        {
            var directrix = surf.Directrix.ToCadITrimmedCurve();
            var generatrix = surf.Generatrix.ToCadVector3D();
            var cadSurf = new Jalvavel.Cad.Geometry.Surfaces.TabulatedSurface(directrix, generatrix);

            if (!cadSurf.IsValid)
                throw new InvalidSurfaceException("Error al convertir una superficie, la misma no es válida");

            return cadSurf;
        }
        #endregion

        #region CadToroidalSurface <=> eyegeo.CadToroidalSurface
        /// <summary>
        /// Passes the same frame mapping plus the major and minor radii, in that order.
        /// </summary>
        public static eyegeo.ToroidalSurf ToEyeshotToroidalSurf(this Jalvavel.Cad.Geometry.Surfaces.ToroidalSurface surface)
        {
            if (!surface.IsValid)
                throw new InvalidSurfaceException("No es posible convertir una superficie toroidal inválida");

            var plane = surface.Plane.ToEyeshotPlane();
            var majorRadius = surface.MajorRadius;
            var minorRadius = surface.MinorRadius;
            var eyeshotSurf = new eyegeo.ToroidalSurf(plane.Origin, normal:plane.AxisZ, refDirection: plane.AxisX, majorRadius, minorRadius);

            if (eyeshotSurf is null)
                throw new InvalidEyeshotConversionException("Error al convertir una superficie, la misma no es válida");

            return eyeshotSurf;
        }

        /// <summary>
        /// Rebuilds the torus from the converted plane and both radii, then validates it.
        /// </summary>
        public static Jalvavel.Cad.Geometry.Surfaces.ToroidalSurface ToCadToroidalSurface(this eyegeo.ToroidalSurf surf)
        {
            var surface = (eyegeo.PlanarSurf)surf;
            var plane = surface.Plane.ToCadPlanarSurface();
            var majorRadius = surf.MajorRadius;
            var minorRadius = surf.MinorRadius;
            var cadSurf = new Jalvavel.Cad.Geometry.Surfaces.ToroidalSurface(plane, majorRadius, minorRadius);

            if (!cadSurf.IsValid)
                throw new InvalidSurfaceException("Error al convertir una superficie, la misma no es válida");

            return cadSurf;
        }
        #endregion

        #region CadRevolvedSurface <=> eyegeo.RevolvedSurface
        /// <summary>
        /// Combines the plane's frame with the generatrix curve converted through ToEyeshotICurve.
        /// A null Generatrix reaches the constructor as null.
        /// </summary>
        public static eyegeo.RevolvedSurf ToEyeshotRevolvedSurf(this Jalvavel.Cad.Geometry.Surfaces.RevolvedSurface surface)
        {
            if (!surface.IsValid)
                throw new InvalidSurfaceException("No es posible convertir una superficie de revolución inválida");

            var plane = surface.Plane.ToEyeshotPlane();
            var eyeCurve = surface.Generatrix?.ToEyeshotICurve();
            var eyeshotSurf = new eyegeo.RevolvedSurf(plane.Origin, normal: plane.AxisZ, refDirection: plane.AxisX, eyeCurve);

            if (eyeshotSurf is null)
                throw new InvalidEyeshotConversionException("Error al convertir una superficie, la misma no es válida");

            return eyeshotSurf;
        }

        /// <summary>
        /// The generatrix goes through ToCadITrimmedCurve, so an unbounded result throws before the
        /// Cad surface is built, and the plane must pass ToCadPlanarSurface's validity check.
        /// </summary>
        public static Jalvavel.Cad.Geometry.Surfaces.RevolvedSurface ToCadRevolvedSurface(this eyegeo.RevolvedSurf surf)
        {
            var plane = surf.Plane.ToCadPlanarSurface();
            var cadSurf = new Jalvavel.Cad.Geometry.Surfaces.RevolvedSurface(surf.Generatrix.ToCadITrimmedCurve(), plane: plane);

            if (!cadSurf.IsValid)
                throw new InvalidSurfaceException("Error al convertir una superficie, la misma no es válida");

            return cadSurf;
        }
        #endregion
        #endregion
    }
}
