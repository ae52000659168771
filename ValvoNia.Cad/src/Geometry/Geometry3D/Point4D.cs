using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    /// <summary>
    /// Punto 4d generico 
    /// - In grafica 4D, w non è altro che il valore di w del vettore di posizione omogeneo ed 
    /// è in relazione con il risultato della divisione prospettica nel rendering di grafica 3D.
    /// </summary>
    [Serializable]
    [XmlRoot("Point4D")]
    public class Point4D : Point3D, ICloneable
    {
        #region Fields

        // Worldpoint magnitude
        protected double w;

        #endregion

        #region Proprietà

        /// <summary>
        /// Componente w del vettore di posizione omogeneo.
        /// </summary>
        [XmlElement("W", Order = 0)]
        [JsonProperty(Order = 4)]
        public double W
        {
            get => w; set => w = value;
        }

        /// <summary>
        /// Ritorna l'origine (0,0,0).
        /// </summary>
        [XmlIgnore]
        public static Point3D Origin
        {
            get { return new Point3D(0, 0, 0); }
        }

        /// <summary>
        /// Ritorna il punto con valori minimi.
        /// </summary>
        [XmlIgnore]
        public static Point3D MinValue
        {
            get { return new Point3D(Double.MinValue, Double.MinValue, Double.MinValue); }
        }

        /// <summary>
        /// Ritorna il punto con valori massimi.
        /// </summary>
        [XmlIgnore]
        public static Point3D MaxValue
        {
            get { return new Point3D(Double.MaxValue, Double.MaxValue, Double.MaxValue); }
        }

        #endregion

        #region Costruttori

        /// <summary>
        /// Every constructor that takes no w leaves it at 0, so a point built from x, y, z alone is
        /// a direction in homogeneous terms, not a position with w = 1.
        /// </summary>
        public Point4D() : base()
        {
            w = 0;
        } // 0,0,0,0

        public Point4D(Double x, Double y) : base(x, y)
        {
            w = 0;
        }

        public Point4D(Double x, Double y, Double z) : base(x, y, z)
        {
            w = 0;
        }

        public Point4D(Double x, Double y, Double z, Double w) : base(x, y, z)
        {
            this.w = w;
        }


        /// <summary>
        /// W keeps its field default of 0 here, matching the other constructors without a w
        /// argument.
        /// </summary>
        public Point4D(Geometry2D.Point2D point) : base(point.X, point.Y)
        {
        }

        public Point4D(Geometry2D.Point2D point, Double w)
            : base(point.X, point.Y)
        {
            this.w = w;
        }

        public Point4D(Point3D point) : base(point.X, point.Y, point.Z)
        {
        }

        public Point4D(Point3D point, Double w)
            : base(point.X, point.Y, point.Z)
        {
            this.w = w;
        }

        public Point4D(Double[] p) : base(p)
        {
            w = 0;
        }

        public Point4D(Double[] p, Double w)
            : base(p)
        {
            this.w = w;
        }

        /// <summary>
        /// Copies the fields directly, so the result is an independent point with the same four
        /// components.
        /// </summary>
        public Point4D(Point4D clone) : this()
        {
            this.x = clone.X;
            this.y = clone.Y;
            this.z = clone.Z;
            this.w = clone.w;
        }

        #endregion

        #region Display

        /// <summary>
        /// Somma di punti 4d.
        /// </summary>
        public static Point4D operator +(Point4D a, Point4D b)
        {
            return new Point4D(a.X + b.X, a.Y + b.Y, a.Z + b.Z, a.W + b.W);
        }

        /// <summary>
        /// Differenza di punti 4d.
        /// </summary>
        public static Point4D operator -(Point4D a, Point4D b)
        {
            return new Point4D(a.X - b.X, a.Y - b.Y, a.Z - b.Z, a.W - b.W);
        }

        /// <summary>
        /// Moltiplicazione per uno scalare.
        /// </summary>
        public static Point4D operator *(Double s, Point4D p)
        {
            return new Point4D(p.X * s, p.Y * s, p.Z * s, p.W * s);
        }

        /// <summary>
        /// Moltiplicazione per uno scalare.
        /// </summary>
        public static Point4D operator *(Point4D p, Double s)
        {
            return new Point4D(p.X * s, p.Y * s, p.Z * s, p.W * s);
        }

        /// <summary>
        /// Moltiplicazione di trasformazioni e punti 4d.
        /// </summary>
        public static Point4D operator *(Transformation3D t, Point4D p)
        {
            Array.Vector v = new Array.Vector(p.ToVector());
            // The result is built from the matrix product values, so the transformation matrix
            // must yield a four-element vector for W to be set.
            return new Point4D((t.Matrix * v).Values);
        }

        /// <summary>
        /// Divisione di punti 4d per valori costanti.
        /// </summary>
        public static Point4D operator /(Point4D p, Double s)
        {
            // Dividing by zero gives a sentinel point at Double.MaxValue with w = 1 instead of
            // infinities or NaN; callers should test for that value.
            if (s != 0) return new Point4D(p.X / s, p.Y / s, p.Z / s, p.W / s);
            else return new Point4D(Double.MaxValue, Double.MaxValue, Double.MaxValue, 1);
        }

        public override object Clone()
        {
            return new Point4D(this);
        }

        /// <summary>
        /// Operatore di uguaglianza.
        /// </summary>
        public static bool operator ==(Point4D left, Point4D right)
        {
            if ((object)left == null && (object)right == null) return true;
            if ((object)left == null || (object)right == null) return false;
            else return left.Equals(right);
        }

        public static bool operator !=(Point4D left, Point4D right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Equals function.
        /// </summary>
        public Boolean Equals(Point4D other)
        {
            // Uses the default tolerance of 1e-06 on both the 3D distance and the w difference.
            if ((object)this == null || (object)other == null) return false;
            else return Equals(other, 1e-06);
        }

        public Boolean Equals(Point4D other, double precision = 1e-06)
        {
            if ((object)this == null || (object)other == null) return false;
            // The 3D part passes at distance equal to precision, while w needs a strictly smaller
            // difference, so a w gap of exactly precision fails.
            if (Point3D.Distance(this, other, 8) <= precision &&
               System.Math.Abs(this.w - other.W) < precision) return true;
            else return false;
        }

        public override bool Equals(object other)
        {
            // Type check first, so any non-Point4D argument, null included, returns false before
            // the cast.
            return !(!(other is Point4D)) && this == (Point4D)other;
        }

        public override int GetHashCode()
        {
            // The point's hash, which depends on no coordinate, as equality is tolerance-based.
            return base.GetHashCode();
        }

        /// <summary>
        /// Return point's string representation.
        /// </summary>
        /// <returns>Format is  "(x, y, z, w)"</returns>
        public override String ToString() { return base.ToString() + ", " + w.ToString("N6"); }

        /// <summary>
        /// Proietta questo punto su un piano.
        /// </summary>
        /// <param name="plane">Piano di proiezione.</param>
        public Point4D ProjectTo(PlanarSurface plane)
        {
            Point3D returnV;
            // A point already on the plane is returned as a copy with its own w.
            if (plane.IsInPlane(this) && !(this.DistanceTo(plane) > 0))
                returnV = new Point4D(this);       // proiezione del punto = punto stesso
            else
            {
                Point3D point1 = new Point4D(this);
                // The projection line runs through this point along the plane normal, 100 normal
                // lengths each way, so the intersection is the foot of the perpendicular.
                Line3D line = new Line3D((Point3D)this + (Point3D)(plane.Normal * 100),
                                         (Point3D)this - (Point3D)(plane.Normal * 100));

                // If the line does not meet the plane in one point, the unprojected copy is
                // returned.
                if (PlanarSurface.Intersection(plane, line, out point1) == PlaneLineIntersectionType.UniquePoint)
                    returnV = new Point4D(point1, W);
                else
                    returnV = new Point4D(this);
            };
            return (Point4D)returnV;
        }

        #endregion
    }
}
