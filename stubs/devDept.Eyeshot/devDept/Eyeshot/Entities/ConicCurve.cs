// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>
    /// Shared maths of the stand-in's circles, arcs, ellipses and elliptical arcs: the point at parameter t is
    /// Center + RadiusX cos t AxisX + RadiusY sin t AxisY of the curve's plane, whose origin is the center.
    /// </summary>
    public abstract partial class ConicCurve : PlanarEntity, ICurve, IParametricCurve
    {
        internal double domainLow;

        internal double domainHigh;

        internal double radiusX;

        internal double radiusY;

        internal ConicCurve(Plane plane, Point3D center, double radiusX, double radiusY, double low, double high)
        {
            Plane = new Plane(center, plane.AxisX, plane.AxisY);
            this.radiusX = radiusX;
            this.radiusY = radiusY;
            domainLow = low;
            domainHigh = high;
        }

        /// <summary>
        /// An arc from start to end about the center, turning counter-clockwise about the plane's normal, or
        /// clockwise when asked (the plane is then turned over).
        /// </summary>
        internal ConicCurve(Plane plane, Point3D center, double radiusX, double radiusY, Point3D start, Point3D end, bool clockwise)
            : this(plane, center, radiusX, radiusY, 0.0, 0.0)
        {
            if (clockwise)
                Plane.Flip();
            domainLow = CurveMath.ConicAngle(Plane, start, radiusX, radiusY);
            domainHigh = CurveMath.ConicAngle(Plane, end, radiusX, radiusY);
            while (domainHigh <= domainLow)
                domainHigh += 2.0 * Math.PI;
        }

        public Point3D Center => new Point3D(Plane.Origin.X, Plane.Origin.Y, Plane.Origin.Z);

        /// <summary>The parameter range (angles) the curve runs over.</summary>
        public Interval Domain
        {
            get { return new Interval(domainLow, domainHigh); }
            set { domainLow = value.t0; domainHigh = value.t1; }
        }

        double IParametricCurve.DomainLow => domainLow;

        double IParametricCurve.DomainHigh => domainHigh;

        public Point3D StartPoint => PointAt(domainLow);

        public Point3D EndPoint => PointAt(domainHigh);

        private Vector3D A => CurveMath.Scale(Plane.AxisX, radiusX);

        private Vector3D B => CurveMath.Scale(Plane.AxisY, radiusY);


        /// <summary>Turning the plane over maps angle t to -t, so the domain becomes -high..-low.</summary>
        public void Reverse()
        {
            Plane = Plane.Copy();
            Plane.Flip();
            double low = domainLow;
            domainLow = -domainHigh;
            domainHigh = -low;
        }

        /// <summary>The parameter of the point the given point projects to: its nearest point on the curve.</summary>
        public bool Project(Point3D point, out double t)
        {
            return ClosestPointTo(point, out t);
        }

        public bool ClosestPointTo(Point3D point, out double t)
        {
            t = CurveTrim.ClosestParam(PointAt, domainLow, domainHigh, point);
            return true;
        }

        public Point3D[] GetPointsByLength(double segmentLength)
        {
            return CurveTrim.PointsByLength(PointAt, domainLow, domainHigh, segmentLength);
        }

        public int EdgeIndex { get; set; } = -1;

        public ICurve[] GetIndividualCurves()
        {
            return new ICurve[] { this };
        }

        /// <summary>The same conic over the angles t0 to t1 (t1 moved a turn on when it does not follow t0).</summary>
        public bool SubCurve(double t0, double t1, out ICurve subCurve)
        {
            var copy = (ConicCurve)Clone();
            copy.Plane = Plane.Copy();
            while (t1 <= t0)
                t1 += 2.0 * Math.PI;
            copy.domainLow = t0;
            copy.domainHigh = t1;
            subCurve = copy;
            return true;
        }

        public bool SubCurve(Point3D p0, Point3D p1, out ICurve subCurve)
        {
            return SubCurve(CurveTrim.ClosestParam(PointAt, domainLow, domainHigh, p0), CurveTrim.ClosestParam(PointAt, domainLow, domainHigh, p1), out subCurve);
        }

        public Point3D PointAt(double t)
        {
            return CurveMath.Conic(Plane.Origin, A, B, t);
        }

        Vector3D IParametricCurve.DerivativeAt(double t)
        {
            return CurveMath.ConicDerivative(A, B, t);
        }

        public virtual double Length()
        {
            if (radiusX == radiusY)
                return radiusX * (domainHigh - domainLow);
            return CurveMath.Length(this, domainLow, domainHigh, 64);
        }

        public override void Regen(double chordalErr)
        {
            Point3D min, max;
            CurveMath.ConicBox(Plane.Origin, A, B, domainLow, domainHigh, out min, out max);
            BoxMin = min;
            BoxMax = max;
        }
    }
}
