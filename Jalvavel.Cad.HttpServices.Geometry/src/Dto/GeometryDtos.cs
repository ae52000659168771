/*
 * Records that carry geometry over HTTP: four curve kinds, a coordinate system, a 4x4 matrix and a
 * path made of curves. Each curve record implements ICurveDto and reports a fixed Type value that
 * names its kind. Every record has a parameterless constructor that fills in default values, so it
 * can be created empty and then filled through its settable members. MatrixDto and PathDto are
 * marked with custom JSON converter attributes.
 */
using Jalvavel.Cad.HttpServices.Geometry.Converters;
using System.Collections.Generic;
using System.ComponentModel;

namespace Jalvavel.Cad.HttpServices.Geometry.Dto  {
    public record ArcDto ( PlanarSurfaceDto Plane, Point3DDto StartPoint, Point3DDto EndPoint, CurveOrientationTypeDto Orientation ) : ICurveDto {
        /// <summary>
        /// New arcs default to Trigonometric orientation and to new, empty plane and points.
        /// </summary>
        public ArcDto () : this ( new () , new () , new () , CurveOrientationTypeDto.Trigonometric ) { }
        /// <summary>
        /// Computed with no setter, so the kind stays fixed whatever the other values are set to.
        /// </summary>
        public CurveTypeDto Type => CurveTypeDto.Arc;
        /// <summary>
        /// Declaring a property with the parameter's name replaces the generated init-only one,
        /// which makes it settable after construction.
        /// </summary>
        public PlanarSurfaceDto Plane { get; set; } = Plane;
        public Point3DDto StartPoint { get; set; } = StartPoint;
        public Point3DDto EndPoint { get; set; } = EndPoint;
        public CurveOrientationTypeDto Orientation { get; set; } = Orientation;
    }
    public record CircleDto ( PlanarSurfaceDto Plane, Point3DDto Center, double Radius ) : ICurveDto {
        public CircleDto () : this ( new () , new () , 0.0 ) { }
        /// <summary>
        /// Unlike the other members, Center is init-only and can't be changed after initialization.
        /// </summary>
        public Point3DDto Center { get; init; } = Center;
        public CurveTypeDto Type => CurveTypeDto.Circle;
        public PlanarSurfaceDto Plane { get; set; } = Plane;
        public double Radius { get; set; } = Radius;
    }

    public record CoordinateSystemDto ( Point3DDto Origin, Vector3DDto AxisX, Vector3DDto AxisY, Vector3DDto AxisZ ) {
        /// <summary>
        /// The default frame uses unit axes along X, Y and Z.
        /// </summary>
        public CoordinateSystemDto () : this ( new () , new ( 1.0 , 0.0 , 0.0 ) , new ( 0.0 , 1.0 , 0.0 ) , new ( 0.0 , 0.0 , 1.0 ) ) { }
        public Point3DDto Origin { get; set; } = Origin;
        public Vector3DDto AxisX { get; set; } = AxisX;
        public Vector3DDto AxisY { get; set; } = AxisY;
        public Vector3DDto AxisZ { get; set; } = AxisZ;
    }
    public record EllipseDto ( PlanarSurfaceDto Plane, double RadiusX, double RadiusY ) : ICurveDto {
        /// <summary>
        /// Both radii default to zero.
        /// </summary>
        public EllipseDto () : this ( new () , 0.0 , 0.0 ) { }
        public CurveTypeDto Type => CurveTypeDto.Ellipsis;
        public PlanarSurfaceDto Plane { get; set; } = Plane;
        public double RadiusX { get; set; } = RadiusX;
        public double RadiusY { get; set; } = RadiusY;
    }
    public record EllipticalArcDto ( PlanarSurfaceDto Plane, Point3DDto StartPoint, Point3DDto EndPoint, double RadiusX, double RadiusY, CurveOrientationTypeDto Orientation ) : ICurveDto {
        public EllipticalArcDto () : this ( new () , new () , new () , 0.0 , 0.0 , CurveOrientationTypeDto.Trigonometric ) { }
        public CurveTypeDto Type => CurveTypeDto.EllipticalArc;
        public PlanarSurfaceDto Plane { get; set; } = Plane;
        public Point3DDto StartPoint { get; set; } = StartPoint;
        public Point3DDto EndPoint { get; set; } = EndPoint;
        public double RadiusX { get; set; } = RadiusX;
        public double RadiusY { get; set; } = RadiusY;
        public CurveOrientationTypeDto Orientation { get; set; } = Orientation;
    }
    [MatrixDtoJsonConverter]
    public record MatrixDto ( double [ ,] Values ) {
        [Description ( "Matrix values" )]
        public double [ ,] Values = Values;
        /// <summary>
        /// Defaults to the 4x4 identity matrix.
        /// </summary>
        public MatrixDto () : this ( new double [ , ] { { 1.0 , 0 , 0 , 0 } , { 0 , 1.0 , 0 , 0 } , { 0 , 0 , 1.0 , 0 } , { 0 , 0 , 0 , 1.0 } } ) { }
    }

    [ PathDtoJsonConverter ]
    public record PathDto ( List<ICurveDto> Curves ) {
        public PathDto () : this ( new List<ICurveDto> () ) { }
        public List<ICurveDto> Curves { get; set; } = Curves;
    }
}
