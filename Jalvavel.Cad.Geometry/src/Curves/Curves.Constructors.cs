// Written to fill the constructors and members of the curves that the project calls and their
// lost pieces had held.
using System;
using System.Collections.Generic;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Enums.Geometry;

namespace Jalvavel.Cad.Geometry.Curves
{
    public partial class Line
    {
        /// <summary>
        /// The line through the point with the given direction; both are stored as given.
        /// </summary>
        public Line(Point3D point, Vector3D direction)
        {
            cv = point;
            cw = direction;
        }
    }

    public partial class Segment
    {
        /// <summary>
        /// Leaves both end points null, so the segment is not valid until they are set.
        /// </summary>
        public Segment() { }
    }

    public partial class Circle
    {
        /// <summary>
        /// A counterclockwise circle of the radius centered on the plane's origin; the plane is
        /// cloned so setting Center does not move the caller's plane.
        /// </summary>
        public Circle(PlanarSurface circlePlane, double radius)
        {
            _circlePlane = (PlanarSurface)circlePlane.Clone();
            _radius = radius;
            _orientation = CurveOrientationType.Trigonometric;
        }
    }

    public partial class Arc
    {
        /// <summary>
        /// Leaves plane and end points null, so the arc is not valid until they are set.
        /// </summary>
        public Arc()
        {
            _orientation = CurveOrientationType.Trigonometric;
        }
    }

    public partial class Ellipse
    {
        /// <summary>
        /// A counterclockwise ellipse on a new XY plane with both radii 0.
        /// </summary>
        public Ellipse()
        {
            _plane = new PlanarSurface();
            _orientation = CurveOrientationType.Trigonometric;
        }
    }

    public partial class EllipticalArc
    {
        /// <summary>
        /// Leaves plane and end points null, so the arc is not valid until they are set.
        /// </summary>
        public EllipticalArc()
        {
            orientation = CurveOrientationType.Trigonometric;
        }
    }

    public partial class Spline
    {
        /// <summary>
        /// An empty control point list, no knots and degree 0, so the spline is not valid until they
        /// are set.
        /// </summary>
        public Spline()
        {
            _ctrlPoints = new List<Point4D>();
        }
    }
}
