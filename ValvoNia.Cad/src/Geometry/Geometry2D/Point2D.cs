using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Array;
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;
using System.Drawing;
using ValvoNia.Cad.Geometry.Geometry3D;
using Math = System.Math;

namespace ValvoNia.Cad.Geometry.Geometry2D
{
    /// <summary>
    /// Mutable 2D point. Equality is tolerance-based (1e-6 by default), so GetHashCode depends on
    /// no coordinate and equal points always share a hash.
    /// </summary>
    [Serializable]
    [XmlRoot("Point2D")]
    public class Point2D : ICloneable
    {
        /// <summary>
        /// Accès en lecture seule aux coordonnées d'un point selon l'index. L'indexation commence à zéro
        /// </summary>
        [XmlIgnore]
        public virtual double this[int index]
        {
            get
            {
                // Any even index, including 0, 2 and -2, returns x, and any odd index returns y.
                // The index is never range-checked.
                if (index % 2 == 0)
                {
                    return this.x;
                }
                else
                {
                    return this.y;
                }
            }
        }

        protected double x;
        /// <summary>
        /// Coordonnée x
        /// </summary>
        [XmlElement("X", Order = 0)]
        [JsonProperty(Order = 0)]
        public double X
        {
            get
            {
                return this.x;
            }
            set
            {
                this.x = value;
            }
        }

        protected double y;
        /// <summary>
        /// Coordonnée y
        /// </summary>
        [XmlElement("Y", Order = 1)]
        [JsonProperty(Order = 1)]
        public double Y
        {
            get
            {
                return this.y;
            }
            set
            {
                this.y = value;
            }
        }

        /// <summary>
        /// Trouve la coordonnée maximum du point en considérant la valeur absolue des coordonnées
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public virtual double MaximumCoordinate
        {
            get
            {
                // Takes the largest magnitude. For (-5, 2) this gives 5.
                return Math.Max(Math.Abs(this.x), Math.Abs(this.y));
            }
        }

        /// <summary>
        /// Trouve la coordonnée minimum du point en considérant la valeur absolue des coordonnées
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public virtual double MinimumCoordinate
        {
            get
            {
                // Takes the smallest magnitude. For (-5, 2) this gives 2.
                return Math.Min(Math.Abs(this.x), Math.Abs(this.y));
            }
        }

        /// <summary>
        /// Payload attached to the point. It is not serialized, and clones share the same
        /// reference.
        /// </summary>
        protected object objectData;
        [XmlIgnore]
        [JsonIgnore]
        public object ObjectData
        {
            get
            {
                return this.objectData;
            }
            set
            {
                this.objectData = value;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public static Point2D Origin
        {
            get
            {
                // Each access builds a new instance, so callers may mutate the result without
                // affecting other users.
                return new Point2D(0, 0);
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public static Point2D MinValue
        {
            get
            {
                // MinValue and MaxValue return fresh instances on every call and serve as sentinel
                // extremes.
                return new Point2D(double.MinValue, double.MinValue);
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public static Point2D MaxValue
        {
            get
            {
                return new Point2D(double.MaxValue, double.MaxValue);
            }
        }

        /// <summary>
        /// Instancie un objet Point2D
        /// </summary>
        public Point2D()
        {
            this.x = 0;
            this.y = 0;
        }

        /// <summary>
        /// Instancie un objet Point2D à partir des coordonnées x et y
        /// </summary>
        /// <param name="x">coordonnée x</param>
        /// <param name="y">coordonnée y</param>
        public Point2D(int x, int y) : this()
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Instancie un objet Point2D à partir des coordonnées x et y
        /// </summary>
        /// <param name="x">coordonnée x</param>
        /// <param name="y">coordonnée y</param>
        public Point2D(double x, double y) : this()
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Instancie un objet Point2D à partir d'un tableau de coordonnées
        /// </summary>
        /// <param name="p">Tableau de coordonnées x et y</param>
        public Point2D(int[] p) : this()
        {
            if (p.Length >= 2)
            {
                x = p[0];
                y = p[1];
            }
        }

        /// <summary>
        /// Instancie un objet Point2D à partir d'un tableau de coordonnées
        /// </summary>
        /// <param name="p">Tableau de coordonnées x et y</param>
        public Point2D(double[] p) : this()
        {
            if (p.Length >= 2)
            {
                x = p[0];
                y = p[1];
            }
        }

        /// <summary>
        /// Instancie un objet Point2D à partir d'un objet Point
        /// </summary>
        /// <param name="point"></param>
        public Point2D(Point point) : this()
        {
            x = point.X;
            y = point.Y;
        }

        /// <summary>
        /// Instancie un objet Point2D à partir d'un objet PointF
        /// </summary>
        /// <param name="point"></param>
        public Point2D(PointF point) : this()
        {
            x = point.X;
            y = point.Y;
        }

        /// <summary>
        /// Instancie un objet Point2D à partir d'un autre objets Point2D
        /// </summary>
        /// <param name="clone"></param>
        public Point2D(Point2D clone)
        {
            x = clone.X;
            y = clone.Y;
            // Shares the payload reference and does not copy it. The copy constructor does not
            // chain to this(), but both fields are assigned here anyway.
            if (clone.ObjectData != null)
            {
                objectData = clone.ObjectData;
            }
        }

        /// <summary>
        /// Clone un objet Point2D
        /// </summary>
        /// <returns>Retourne un nouveau point avec les mêmes coordonnées x et y que l'objet cloné</returns>
        public virtual object Clone()
        {
            return new Point2D(this);
        }

        public static Point2D operator +(Point2D a, Point2D b)
        {
            return new Point2D(a.X + b.X, a.Y + b.Y);
        }

        public static Point2D operator -(Point2D a, Point2D b)
        {
            return new Point2D(a.X - b.X, a.Y - b.Y);
        }

        public static Point2D operator *(double s, Point2D p)
        {
            return new Point2D(p.X * s, p.Y * s);
        }

        public static Point2D operator *(Point2D p, double s)
        {
            return new Point2D(p.X * s, p.Y * s);
        }

        public static Point2D operator *(Transformation2D t, Point2D p)
        {
            // The point is converted to homogeneous form (x, y, 1), so the matrix must be 3x3. The
            // Point2D(double[]) constructor keeps only the first two results.
            Vector a = new Vector(p.ToVector());
            return new Point2D((t.Matrix * a).Values);
        }

        /// <summary>
        /// Divise les coordonnées du point en fonction d'une constante
        /// </summary>
        /// <param name="p">Point à diviser</param>
        /// <param name="s">Valeur constant pour la division</param>
        /// <returns></returns>
        public static Point2D operator /(Point2D p, double s)
        {
            // Dividing by exactly zero yields MaxValue instead of infinities. Callers must check
            // for that sentinel.
            if (s != 0)
            {
                return new Point2D(p.X / s, p.Y / s);
            }
            else
            {
                return MaxValue;
            }
        }

        /// <summary>
        /// Retourne true si les 2 points sont coincidents
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator ==(Point2D left, Point2D right)
        {
            // Uses reference null checks so the comparison does not recurse back into this
            // operator.
            if (left is null && right is null)
            {
                return true;
            }

            if (left is null)
            {
                return false;
            }

            if (right is null)
            {
                return false;
            }

            // Equality is Distance(left, right) <= 1e-6, so it is not transitive. For example, 0
            // == 5e-7 and 5e-7 == 1e-6, but 0 != 1.5e-6.
            return left.Equals(right);
        }

        /// <summary>
        /// Retourne false si les 2 points sont coincidents
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator !=(Point2D left, Point2D right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Retourne true si le point left est plus sur la gauche que le point right
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator <(Point2D left, Point2D right)
        {
            // Orders points lexicographically: by x first, then by y when the x values are exactly
            // equal.
            if (left.x == right.x)
            {
                if (left.y < right.y)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (left.x < right.x)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Retourne true si le point left est plus sur la droite que le point right
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator >(Point2D left, Point2D right)
        {
            // Defined as the mirror of <, so it returns false for identical points.
            return right < left;
        }

        /// <summary>
        /// Retourne true s'il s'agit du même objet
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(Point2D other)
        {
            // Inside an instance method this is never null, so only the check on other matters.
            if (this is null && other is null)
            {
                return true;
            }

            if (this is null)
            {
                return false;
            }

            if (other is null)
            {
                return false;
            }

            // Passes the same 1e-6 tolerance as the default of the overload below.
            return Equals(other, 0.000001);
        }

        /// <summary>
        /// Retourne true s'il s'agit du même objet
        /// </summary>
        /// <param name="other"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        public bool Equals(Point2D other, double precision = 0.000001)
        {
            if (this is null && other is null)
            {
                return true;
            }

            if (this is null)
            {
                return false;
            }

            if (other is null)
            {
                return false;
            }

            // Distance rounds to 8 decimals before the comparison. Points 1.000000004e-6 apart
            // round to 1e-6 and still count as equal.
            if (Distance(this, other) <= precision)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Retourne true s'il s'agit du même objet
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            // Routes through operator ==, so Equals(object) shares the same tolerance.
            return other is Point2D && this == (Point2D)other;
        }

        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Renvoi les coordonnées du point sous forme de tableau 2x1
        /// </summary>
        /// <returns></returns>
        public virtual double[,] ToArray()
        {
            // Column vector of shape 2x1 (rows x, y). It has no homogeneous component, unlike
            // ToVector.
            double[,] p = new double[,]
            {
                {x },
                {y }
            };
            return p;
        }

        /// <summary>
        /// Renvoi les coordonnées du point sous forme de tableau pour matrice,
        /// avec une valeur de 1 pour l'homogénisation
        /// </summary>
        /// <returns></returns>
        public virtual double[] ToVector()
        {
            // The trailing 1 is the homogeneous coordinate, so translations in a 3x3 matrix apply.
            return new double[] { x, y, 1 };
        }

        /// <summary>
        /// Renvoi les coordonnées du point sous forme de chaîne de caractère en séparant les valeurs
        /// par des points virgules
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Uses the current culture's number format, so the output is not stable for parsing
            // across locales.
            return x.ToString() + "; " + y.ToString();
        }

        /// <summary>
        /// Renvoi la distance entre 2 points
        /// </summary>
        /// <param name="another">Point avec lequel calculer la distance</param>
        /// <returns></returns>
        public double DistanceTo(Point2D another)
        {
            return Distance(this, another);
        }

        /// <summary>
        /// Renvoi la distance entre un point et une droite
        /// </summary>
        /// <param name="line">Droite à considérer pour le calcul</param>
        /// <returns></returns>
        public double DistanceTo(Line2D line)
        {
            // Axis-aligned lines skip the general formula. These direction checks use Vector2D
            // equality, whose tolerance is defined there.
            if (line.Direction == Vector2D.AxisX || line.Direction == Vector2D.NegativeAxisX)
            {
                return Math.Abs(this.y - line.StartPoint.Y);
            }
            else if (line.Direction == Vector2D.AxisY || line.Direction == Vector2D.NegativeAxisY)
            {
                return Math.Abs(this.x - line.StartPoint.X);
            }
            else
            {
                if (line.Equation != null)
                {
                    // Applies |Ax + By + C| / sqrt(A² + B²). For the line x + y - 2 = 0 and point
                    // (2, 2), this gives |2| / sqrt(2) ≈ 1.414.
                    double n = line.Equation.A * x + line.Equation.B * y + line.Equation.C;
                    double d = Math.Pow(line.Equation.A, 2) + Math.Pow(line.Equation.B, 2);
                    return Math.Abs(n) / Math.Sqrt(d);
                }
                // When the line has no equation, the distance is reported as 0.
                return 0;
            }
        }

        /// <summary>
        /// Renvoi la distance entre un point et un segment
        /// </summary>
        /// <param name="segment">Segment à considérer pour le calcul</param>
        /// <returns></returns>
        public double DistanceTo(Segment2D segment)
        {
            // Beyond either end the distance is taken to that endpoint. Otherwise
            // GetRelativePosition (signed cross product divided by L²) times L gives the
            // perpendicular distance.
            double t = GetRelativeProjectedPosition(segment);
            if (t <= 0)
            {
                return Distance(this, segment.StartPoint, 0);
            }
            if (t >= 1)
            {
                return Distance(this, segment.EndPoint, 0);
            }
            return Math.Abs(GetRelativePosition(segment) * segment.Length);
        }

        /// <summary>
        /// Retourne true si le point est sur un segment
        /// </summary>
        /// <param name="segment">Segment à considérer pour le calcul</param>
        /// <param name="precision">Précision du test</param>
        /// <returns></returns>
        public bool IsOn(Segment2D segment, double precision = 0.01)
        {
            //Si le point est sur l'axe porteur de l'arête
            if (DistanceTo(segment) < precision)
            {
                //Booléen: sur l'arête. Par défaut, faux.
                bool isInBetween = false;

                //Si le point à les bonnes coordonnées x
                if (segment.P0.x > segment.P1.x)
                {
                    // These range checks on x and y restrict the point to the segment's bounding
                    // box, widened by precision.
                    isInBetween = x >= segment.P1.x - precision && x <= segment.P0.x + precision;
                }
                else
                {
                    isInBetween = x >= segment.P0.x - precision && x <= segment.P1.x + precision;
                }

                //Booléen: les bonnes coordonnées y. Par défaut, faux.
                bool isInBetween2 = false;

                if (segment.P0.y > segment.P1.y)
                {
                    isInBetween2 = y <= segment.P0.y + precision && y >= segment.P1.y - precision;
                }
                else
                {
                    isInBetween2 = y >= segment.P0.y - precision && y <= segment.P1.y + precision;
                }

                //Booléen final, à la fois sur l'arête et entre les coordonnées
                return isInBetween && isInBetween2;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Renvoi un point à sur un segment de manière perpendiculaire par rapport au point courant
        /// </summary>
        /// <param name="segment">Segment sur lequel la projection est à calculer</param>
        /// <returns></returns>
        public Point2D ProjectTo(Segment2D segment)
        {
            // n is the projection parameter along the segment: 0 at StartPoint and 1 at EndPoint.
            // It is not clamped, so the result can lie beyond either end.
            double n = GetRelativeProjectedPosition(segment);

            Point2D pProj = new Point2D();
            {
                pProj.X = segment.StartPoint.X + n * (segment.EndPoint.X - segment.StartPoint.X);
                pProj.Y = segment.StartPoint.Y + n * (segment.EndPoint.Y - segment.StartPoint.Y);
            }

            return pProj;
        }

        /// <summary>
        /// Renvoi la position relative d'un point par rapport à un segment
        /// </summary>
        /// <param name="segment">Segment auquel on calcule la position relative</param>
        /// <returns></returns>
        public double GetRelativePosition(Segment2D segment)
        {
            // Computes the 2D cross product of (Start - P) with the direction, divided by L². The
            // sign gives the side of the line. A zero-length segment gives 0/0 = NaN.
            double n = ((segment.StartPoint.Y - y) * (segment.EndPoint.X - segment.StartPoint.X));
            double d = ((segment.StartPoint.X - x) * (segment.EndPoint.Y - segment.StartPoint.Y));
            return (n - d) / Math.Pow(segment.Length, 2);
        }

        /// <summary>
        /// Renvoi la position relative projetée (de manière perpendiculaire), d'un point par rapport à un segment
        /// </summary>
        /// <param name="segment">Segment auquel on calcule la position relative</param>
        /// <returns></returns>
        public double GetRelativeProjectedPosition(Segment2D segment)
        {
            // Computes the dot product (P - Start)·(End - Start) / L². For a segment (0,0)-(10,0)
            // and P = (3, 5), this gives 30 / 100 = 0.3.
            double n = ((segment.StartPoint.Y - y) * (segment.StartPoint.Y - segment.EndPoint.Y));
            double d = ((segment.StartPoint.X - x) * (segment.EndPoint.X - segment.StartPoint.X));
            return (n - d) / Math.Pow(segment.Length, 2);
        }

        /// <summary>
        /// Renvoi un point 3D à partir d'un point 2D et d'une coordonnée z
        /// </summary>
        /// <param name="z">Coordonnée z</param>
        /// <returns></returns>
        public Point3D ToPoint3D(double z = 0)
        {
            return new Point3D(x, y, z);
        }

        /// <summary>
        /// Renvoi un point 3D à partir d'un point 2D et d'une coordonnée z relative à un plan en particulier
        /// </summary>
        /// <param name="z">Coordonnée z</param>
        /// <param name="plane3D">Plan dans lequel le point est compris</param>
        /// <returns></returns>
        public Point3D ToPoint3D(double z, PlanarSurface plane3D)
        {
            Transformation3D transfo = plane3D.CS.FromLocalToGlobal();
            double _z = z;
            // When the plane's Z axis points along a negative world axis, z is negated before the
            // transform. Tolerance is 0.001.
            if (Vector3D.AreCoincident(plane3D.CS.AxisZ, Vector3D.NegativeAxisX, 0.001)
                || Vector3D.AreCoincident(plane3D.CS.AxisZ, Vector3D.NegativeAxisY, 0.001)
                || Vector3D.AreCoincident(plane3D.CS.AxisZ, Vector3D.NegativeAxisZ, 0.001))
            {
                _z *= -1;
            }
            Point3D point = (Point3D)ToPoint3D(_z).Clone();
            point.TransformBy(transfo.Matrix);
            return point;
        }

        /// <summary>
        /// Transforme les coordonnées du point avec une matrice de transformation (rotation, translation, etc.)
        /// </summary>
        /// <param name="matrix">Matrice de transformation</param>
        public virtual void TransformBy(Matrix matrix)
        {
            double[] m = this.ToVector();
            // Multiplies the 3x3 matrix by the column (x, y, 1) and keeps the first two results.
            // Any projective w component is ignored, with no division by it.
            Point2D p = new Point2D(Matrix.ToVector(Matrix.Multiply(matrix, Vector.ToMatrix(m))).ToArray());
            x = p.X;
            y = p.Y;
        }

        /// <summary>
        /// Retourne true si le point est à l'intérieur ou sur le périmètre d'une boîte englobante
        /// </summary>
        /// <param name="bbx2D">Boîte englobante visée</param>
        /// <returns></returns>
        public bool IsInside(BoundingBox2D bbx2D)
        {
            if (bbx2D != null)
            {
                // A degenerate segment is used only to obtain the point's bounding box. The result
                // therefore depends on how BoundingBox2D treats boundary contact.
                Segment2D edge = new Segment2D(this, this);
                if (edge.BoundingBox.IsCompletelyInside(bbx2D))
                {
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Retourne true si le point est à l'extérieur d'une boîte englobante
        /// </summary>
        /// <param name="bbx2D">Boîte englobante visée</param>
        /// <returns></returns>
        public bool IsOutside(BoundingBox2D bbx2D)
        {
            if (bbx2D != null)
            {
                Segment2D edge = new Segment2D(this, this);
                if (edge.BoundingBox.IsCompletelyOutside(bbx2D))
                {
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Arrondi les valeurs des coordonnées à un nombre précis de décimales
        /// </summary>
        /// <param name="d">Nombre de décimales voulu</param>
        /// <param name="toEven"></param>
        public virtual void Round(int d, bool toEven = false)
        {
            x = ValvoNia.Base.Tools.Math.Round(x, d, toEven);
            y = ValvoNia.Base.Tools.Math.Round(y, d, toEven);
        }

        /// <summary>
        /// Arrondi les valeurs des coordonnées à un nombre précis de décimales en forçant en haut à la décimale visée
        /// </summary>
        /// <param name="d">Nombre de décimales voulu</param>
        public virtual void RoundCeiling(int d)
        {
            x = ConversionFunctions.RoundCeiling(x, d, true);
            y = ConversionFunctions.RoundCeiling(y, d, true);
        }

        /// <summary>
        /// Arrondi les valeurs des coordonnées à un nombre précis de décimales
        /// </summary>
        /// <param name="precision">La valeur de précision</param>
        /// <param name="roundCeiling"></param>
        public virtual void Round(double precision, bool roundCeiling = false)
        {
            int digits = 0;

            if (precision < 1)
            {
                // Counts decimal places by scaling up until precision >= 1. For 0.005: 0.05, 0.5,
                // 5 gives 3 digits. Binary floating point can add one extra step, for example when
                // 0.1 * 10 falls just under 1.
                while (precision < 1)
                {
                    precision *= 10;
                    digits++;
                }

                if (!roundCeiling)
                {
                    Round(digits);
                }
                else
                {
                    RoundCeiling(digits);
                }
            }
            else
            {
                // A precision of 1 or more is used directly as the number of decimals, for example
                // 2.7 becomes 2. The roundCeiling flag is ignored on this path.
                Round((int)Math.Floor(precision));
            }
        }

        /// <summary>
        /// Renvoi la distance entre 2 points
        /// </summary>
        /// <param name="a">Point a</param>
        /// <param name="b">Point b</param>
        /// <param name="precision"></param>
        /// <returns></returns>
        public static double Distance(Point2D a, Point2D b, int precision = 8)
        {
            // By default the distance is rounded to 8 decimals. Pass 0 or less to get the raw
            // square root.
            if (precision > 0)
            {
                return ValvoNia.Base.Tools.Math.Round(Math.Sqrt(DistanceSquared(a, b)), precision, false);
            }
            else
            {
                return Math.Sqrt(DistanceSquared(a, b));
            }
        }

        public static double DistanceSquared(Point2D a, Point2D b)
        {
            double x = b.X - a.X;
            double y = b.Y - a.Y;

            // When both coordinates are infinite, their difference is NaN. The other axis
            // difference is then returned squared.
            if (double.IsNaN(x) || double.IsInfinity(x))
            {
                if (double.IsInfinity(b.X) && double.IsInfinity(a.X))
                {
                    return y * y;
                }
            }

            if (double.IsNaN(y) || double.IsInfinity(y))
            {
                if (double.IsInfinity(b.Y) && double.IsInfinity(a.Y))
                {
                    return x * x;
                }
            }

            return (x * x) + (y * y);
        }

        public static Point2D Round(Point2D pt, int d)
        {
            return new Point2D(ValvoNia.Base.Tools.Math.Round(pt.X, d, false), ValvoNia.Base.Tools.Math.Round(pt.Y, d, false));
        }

        /// <summary>
        /// Donne l'angle entre 2 points
        /// </summary>
        /// <param name="p0">Le point de départ</param>
        /// <param name="p1">Le point d'arrivé</param>
        /// <returns></returns>
        public static double GetAngle(Point2D p0, Point2D p1)
        {
            double num;

            // For a vertical pair, this gives 90 when p1 is below p0 and 270 otherwise, including
            // when the points coincide.
            if (p0.X == p1.X)
            {
                num = p1.Y < p0.Y ? 90 : 270;
            }
            else
            {
                // The angle uses p0 - p1, so it is the direction from p1 toward p0. For p0 = (0,
                // 0) and p1 = (1, 0), atan2(0, -1) gives 180.
                num = Math.Atan2(p0.Y - p1.Y, p0.X - p1.X) * 180 / Math.PI;
            }

            // Normalizes the result into the range [0, 360).
            while (num < 0)
            {
                num += 360;
            }

            while (num >= 360)
            {
                num -= 360;
            }

            return num;
        }
    }
}
