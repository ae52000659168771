using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    [Serializable]
    public class Spline3D : ICurve3D, ICloneable
    {
        /// <summary>
        /// CURVE DEGREE.
        /// </summary>
        protected int degree;

        /// <summary>
        /// ARRAY DI PUNTI CHE RAPPRESENTANO I PUNTI DI CONTROLLO DELLA CURVA 3D.
        /// </summary>
        protected List<Point4D> controlPoints;

        /// <summary>
        /// ARRAY DI double CHE RAPPRESENTA IL VETTORE DEI NODI DELLA CURVA 3D.
        /// </summary>
        protected List<double> knotVectors;


        /// <summary>
        /// uno spline con SelfIntersection puÃ² per esempio interpolare più punti con riferimento al sistema di riferimento, quindi puÃ² essere riferito come un nodo complesso, con molti punti di controllo.
        /// </summary>
        protected bool selfIntersect;

        /// <summary>
        /// UN OGGETTO ARBITRARIO.
        /// </summary>
        protected object? objectData;

        /// <summary>
        /// GRADO DELLA CURVA.
        /// </summary>
        public int Degree { get => degree; set => degree = value; }

        /// <summary>
        /// ARRAY DI PUNTI CHE RAPPRESENTANO I PUNTI DI CONTROLLO DELLA CURVA 3D.
        /// </summary>
        public List<Point4D> ControlPoints { get => controlPoints; set => controlPoints = value; }

        /// <summary>
        /// ARRAY DI double CHE RAPPRESENTA IL VETTORE DEI NODI DELLA CURVA 3D.
        /// </summary>
        public List<double> KnotVectors { get => knotVectors; set => knotVectors = value; }

        /// <summary>
        /// uno spline con SelfIntersection può per esempio interpolare più punti con riferimento al sistema di riferimento, quindi può essere riferito come un nodo complesso, con molti punti di controllo.
        /// </summary>
        public bool SelfIntersect { get => selfIntersect; set => selfIntersect = value; }


        /// <summary>
        /// OBJECT DATA
        /// </summary>
        [XmlIgnore]
        public object? ObjectData { get => objectData; set => objectData = value; }

        /// <summary>
        /// Ã¨ il costruttore della classe Spline3D, che inizializza i campi dati della classe e le liste.
        /// </summary>
        public Spline3D()
        {
            // Starts as degree 1 with empty lists, so the properties never return null until a
            // caller assigns null.
            degree = 1;
            knotVectors = new List<double>();
            controlPoints = new List<Point4D>();
            selfIntersect = false;
        }

        /// <summary>
        /// Ã¨ il costruttore della classe Spline3D, che crea un nuovo oggetto Spline3D con il grado e l'elenco dei punti di controllo.
        /// </summary>
        /// <param name="degree"></param>
        /// <param name="ctrlPoints"></param>
        public Spline3D(int degree, List<Point3D> ctrlPoints) : this()
        {
            this.degree = degree;
            foreach (Point3D point in ctrlPoints)
            {
                // Each Point3D is wrapped into its own Point4D and stored in a new list.
                this.controlPoints.Add(new Point4D(point));
            }
        }

        /// <summary>
        /// Ã¨ il costruttore della classe Spline3D, che crea un nuovo oggetto Spline3D con il grado e l'elenco dei punti di controllo.
        /// </summary>
        /// <param name="degree"></param>
        /// <param name="ctrlPoints"></param>
        public Spline3D(int degree, List<Point4D> ctrlPoints) : this()
        {
            this.degree = degree;
            // The caller's list is stored as it is, so changes the caller makes to it later show
            // up in this spline.
            this.controlPoints = ctrlPoints;
        }

        /// <summary>
        /// Ã¨ il costruttore della classe Spline3D, che crea un nuovo oggetto Spline3D con il grado, i punti di controllo e i vettori delle nodi.
        /// </summary>
        /// <param name="degree"></param>
        /// <param name="ctrlPoints"></param>
        /// <param name="knotVectors"></param>
        public Spline3D(int degree, List<Point3D> ctrlPoints, List<double> knotVectors) : this(degree, ctrlPoints)
        {
            this.knotVectors = knotVectors;
        }

        /// <summary>
        /// Ã¨ il costruttore della classe Spline3D, che crea un nuovo oggetto Spline3D con il grado, i punti di controllo e i vettori delle nodi.
        /// </summary>
        /// <param name="degree"></param>
        /// <param name="ctrlPoints"></param>
        /// <param name="knotVectors"></param>
        public Spline3D(int degree, List<Point4D> ctrlPoints, List<double> knotVectors) : this(degree, ctrlPoints)
        {
            this.knotVectors = knotVectors;
        }

        /// <summary>
        /// Ã© un metodo della classe Spline3D, che crea una copia dell'oggetto Spline3D corrente.
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            Spline3D spline = new Spline3D();
            spline.Degree = this.degree;
            // Knots are copied into a new list, but the Point4D instances are added by reference,
            // so in-place changes to them, as Round and the transform methods make, affect both
            // copies.
            spline.KnotVectors.AddRange(this.knotVectors);
            spline.ControlPoints.AddRange(this.controlPoints);
            spline.SelfIntersect = this.selfIntersect;

            if (this.ObjectData != null)
            {
                // ObjectData is shared with the clone, not copied.
                spline.ObjectData = this.ObjectData;
            }

            spline.Simplified = this.simplified;


            return spline;
        }

        #region Info Curve

        [XmlIgnore]
        /// <summary>
        /// RETURNS THE START POINT OF THE <see cref="Spline3D"/>, WHICH IS THE FIRST POINT IN THE <see cref="ControlPoints"/> LIST.
        /// </summary>
        public Point3D? StartPoint
        {
            // Start and end are the first and last control points, or null when the list is empty
            // or null.
            get =>  controlPoints == null ? null : this.controlPoints.FirstOrDefault();
        }

        [XmlIgnore]
        /// <summary>
        /// THE LAST POINT IN THE <see cref="ControlPoints"/> LIST.
        /// </summary>
        public Point3D? EndPoint
		{
            get => controlPoints == null ? null : this.controlPoints.LastOrDefault();
        }

        [XmlIgnore]
        /// <summary>
        /// GET THE LENGTH OF THE CURVE IN 3D SPACE.
        /// </summary>
        public double Length
        {
			get => Graphics.EyeshotHelper.ToCurve(this).Length();
        }


        [XmlIgnore]
        /// <summary>
        /// CALCOLA SEMPLICEMENTE, L'ELEVAMENTO AL QUADRATO E UTILIZZATO PER ESEGUIRE DEI CONFRONTI DATO CHE HA UN COSTO MINORE RISPETTO A <see cref="Length"/>.
        /// </summary>
        public double LengthSquared
        {
            // This still computes Length through Eyeshot and squares it, so it costs more than
            // Length, not less.
            get => Math.Pow(this.Length, 2);
        }

        [XmlIgnore]
        /// <summary>
        /// RETURNS THE POINT AT 50% OF THE CURVE LENGTH.
        /// </summary>
        public Point3D MidPoint
        {
            // Unlike PointAt(0.5), this passes 0.5 straight to the Eyeshot curve's PointAt as a
            // curve parameter, with no arc-length conversion.
            get => Graphics.EyeshotHelper.FromPoint3D(Graphics.EyeshotHelper.ToCurve(this).PointAt(0.5));
        }

        [XmlIgnore]
        /// <summary>
        /// <see cref="CircleRadius"/> IS THE HALF OF THE CURVE LENGTH.
        /// </summary>
        public double CircleRadius
        {
            // Example: a curve 10 units long gives a radius of 5.
            get => this.Length / 2;
        }

        [XmlIgnore]
        //RETURNS TRUE IF THE CURVE IS CIRCULAR OR SECTIONED; OTHERWISE RETURNS FALSE.
        public bool IsMultiCurve
        {
            get => false;
        }

        [XmlIgnore]
        /// <summary>
        /// RETURNS THE CURVE TYPE.
        /// </summary>
        public CurveType CurveType
        {
            get => CurveType.Spline;
        }

        [XmlIgnore]
        /// <summary>
        /// CURVE VINDINGBOX
        /// </summary>
        public BoundingBox3D BoundingBox
        {
            get
            {
				devDept.Eyeshot.Entities.Curve eyishotCurve = (Graphics.EyeshotHelper.ToCurve(this));
                // Regen with a tolerance of 0.01 tessellates the curve so that BoxMin and BoxMax
                // are filled in before they are read.
                eyishotCurve.Regen(0.01);

                return new BoundingBox3D
				(
                    eyishotCurve.BoxMin.X, eyishotCurve.BoxMin.Y,eyishotCurve.BoxMin.Z,
                    eyishotCurve.BoxMax.X, eyishotCurve.BoxMax.Y, eyishotCurve.BoxMax.Z
				);
            }
        }

        [XmlIgnore]
        /// <summary>
        /// È UNA PROPRIETÀ CHE INDICA SE LA CURVA È STATA SEMPLIFICATA O MENO.
        /// </summary>
        public bool Simplified { get => simplified; set => simplified = value; }

        protected bool simplified = false;


        /// <summary>
        ///  Ã¨ un metodo della classe Spline3D, che converte lo spline corrente in un percorso (Path3D) che contiene come unica curva lo spline stesso.
        /// </summary>
        /// <returns></returns>
        public Path3D ToPath()
        {
            // The path holds this spline itself, not a copy, so later edits to the spline show
            // through the path.
            return new Path3D()
            {
                Curves = { this }
            };
        }

		#endregion



		/// <summary>
		/// INVERTE L'ORDINE DELLA LISTA DI TUTTI I <see cref="controlPoints"/> E <see cref="knotVectors"/>
		/// </summary>
		public void Reverse()
        {
            // Control points and knots are both reversed in place, and the knots are mirrored so
            // they stay non-decreasing.
            this.controlPoints.Reverse();
            this.knotVectors.Reverse();
            if (this.knotVectors.Count > 0)
            {
                double knotSum = this.knotVectors[0] + this.knotVectors[this.knotVectors.Count - 1];
                for (int i = 0; i < this.knotVectors.Count; i++)
                    this.knotVectors[i] = knotSum - this.knotVectors[i];
            }
        }

        /// <summary>
        /// Ã¨ un metodo della classe Spline3D, che verifica se lo spline corrente Ã¨ complanare.
        /// </summary>
        /// <returns>True se lo spline Ã¨ complanare, altrimenti false.</returns>
        public bool IsPlanar(out PlanarSurface plane)
        {
            int i = 1;
            Segment3D seg;
            Path3D path = new Path3D();
            path.Curves = new List<ICurve3D>();

            while (i < this.controlPoints.Count)
            {
                // The control polygon is built from straight segments between consecutive control
                // points, and planarity is tested on that polygon. With fewer than two points, the
                // path stays empty.
                seg = new Line3D(this.controlPoints[i - 1], this.controlPoints[i]);

                path.Curves.Add(seg);

                i++;
            }

            return path.IsPlanar(out plane);
        }

        /// <summary>
        /// Ã¨ un metodo della classe Spline3D, che verifica se lo spline corrente Ã¨ completamente contenuto nel piano fornito.
        /// </summary>
        /// <param name="plane">Il piano di riferimento</param>
        /// <returns>True se lo spline Ã¨ completamente contenuto nel piano fornito, altrimenti false.</returns>
        public bool IsInPlane(PlanarSurface plane)
        {
            // The spline is in the plane only when its control polygon is planar and the plane it
            // finds coincides with the one given.
            return this.IsPlanar(out PlanarSurface s) && PlanarSurface.AreCoincident(s, plane);
        }

        /// <summary>
        /// Ã¨ un metodo della classe Spline3D, che calcola e restituisce il punto corrispondente a un parametro t specifico.
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public Point3D? PointAt(double t)
        {
            if (t < 0 || t > 1)
            {
                throw new ArgumentException("t deve essere compreso tra 0 e 1", "t");
            }

            if (this.controlPoints != null && this.controlPoints.Count > 0)
            {
                var curve = Graphics.EyeshotHelper.ToCurve(this);
                // calcola il parametro corrispondente a t utilizzando il metodo GetParamFromLength()
                double paramT = -1;
                curve.GetParamFromLength(curve.Length() * t, ref paramT);

                // Ottieni il punto corrispondente al parametro t
                return Graphics.EyeshotHelper.FromPoint3D(curve.PointAt(paramT));
            }

            return null;
        }

        public Vector3D TangentAt(double t)
        {
			if (t < 0 || t > 1)
			{
				throw new ArgumentException("t deve essere compreso tra 0 e 1", "t");
			}

			if (this.controlPoints != null && this.controlPoints.Count > 0)
			{
				var curve = Graphics.EyeshotHelper.ToCurve(this);
				// calcola il parametro corrispondente a t utilizzando il metodo GetParamFromLength()
				double paramT = -1;
				curve.GetParamFromLength(curve.Length() * t, ref paramT);

				// Ottieni la tangente corrispondente al parametro t
				return Graphics.EyeshotHelper.FromVector3D(curve.TangentAt(paramT));
			}

			return null;
		}


		public ValvoNia.Cad.Geometry.Geometry2D.Path2D? ToPath2D()
		{
			return null;
		}
		public ValvoNia.Cad.Geometry.Geometry2D.ICurve2D? ToCurve2D()
		{
			return null;
		}
		public ValvoNia.Cad.Geometry.Geometry2D.ICurve2D? ToCurve2D(ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface plane3D, bool fixOrientation = true)
		{
			return null;
		}

			#region Operation

			public void Round(int d)
        {
			foreach (var p in controlPoints)
			{
				// Each Point4D is rounded in place, so only the coordinates change and the list
				// keeps its order and count.
				p.Round(d, false);
			}
		}

        public void Round(double precision)
        {
			if (precision < 1)
			{
				int i = 0;
				// A precision below 1 is read as a step and turned into a count of decimal places
				// by multiplying by 10 until it reaches 1. Example: 0.001 gives i = 3, so points
				// are rounded to 3 decimals.
				while (precision < 1)
				{
					i++;
					precision *= 10;
				}

				Round(i);
			}
			else
			{
				// A precision of 1 or more is truncated and used directly as the number of decimal
				// places, so 2.7 rounds to 2 decimals.
				Round((int)Math.Floor(precision));
			}
		}

        /// <summary>
        /// Verifica se la spline 3D corrente è chiusa o meno.
        /// </summary>
        /// <param name="precision"></param>
        /// <returns></returns>
        public bool IsClosed(double precision = 1e-6)
        {
            // Closure compares the first and last control points, not points evaluated on the
            // curve.
            return Point3D.Distance(StartPoint, EndPoint, 8) < precision;
        }

        /// <summary>
        /// Verifica se lo <see cref="Spline3D"/> corrente è degenerato o meno.
        /// </summary>
        /// <param name="precision"></param>
        /// <returns></returns>
		public bool IsDegenerated(double precision = 1e-6)
        {
            return false;
        }

        /// <summary>
        /// PROIETTA TUTTI I punti di controllo <see cref="controlPoints"/> su un piano su cui è stato calcolata la <see cref="PlanarSurface"/> a partire dalla normale <see cref="PlanarSurface.Normal"/>.
        /// </summary>
        /// <param name="plane"></param>
        public void ProjectTo(PlanarSurface plane)
        {
            for (int i = 0; i < controlPoints.Count; i++)
            {
                // Each entry is replaced by the point ProjectTo returns, so the list keeps its
                // count and order.
                this.controlPoints[i] = this.controlPoints[i].ProjectTo(plane);
            }
        }

        public List<Point3D> GetPointList()
        {
            if (this.controlPoints != null && this.controlPoints.Count > 0)
            {
                List<Point3D> result = new List<Point3D>();
                foreach (var cp in this.controlPoints)
                {
                    // Each control point is added as a Point3D, using the same instances as the
                    // spline, and a new list holds them. An empty or null control list gives null,
                    // not an empty list.
                    result.Add(cp);
                }

                return result;
            }

            return null;
        }

        public virtual void Translate(Vector3D translation)
        {
            for (int i = 0; i < controlPoints.Count; i++)
            {
                var translated = (Point3D)this.controlPoints[i] + (Point3D)translation;
            }
        }
        public virtual void Translate(Translation3D translation)
        {
            for (int i = 0; i < controlPoints.Count; i++)
            {
                // Points are changed in place by the translation matrix, as in the other transform
                // methods.
                controlPoints[i].TransformBy(translation.Matrix);
            }
        }


        public virtual void Rotate(double angle, Vector3D axis)
        {
            // The axis is cloned before Normalize so the caller's vector is left unchanged.
            Vector3D normAxis = (Vector3D)axis.Clone();
            normAxis.Normalize();
            Rotation3D r;
            // This is the axis-angle rotation matrix for a unit axis, with angle taken in radians
            // by Math.Cos and Math.Sin. It relies on the axis having been normalized first.
            double[,] rotMatrix = new double[3, 3] {
                {
                    normAxis.X * normAxis.X + (1 - normAxis.X * normAxis.X) * Math.Cos(angle),
                    normAxis.X * normAxis.Y * (1 - Math.Cos(angle)) - normAxis.Z * Math.Sin(angle),
                    normAxis.X * normAxis.Z * (1 - Math.Cos(angle)) + normAxis.Y * Math.Sin(angle)
                },
                {
                    normAxis.X * normAxis.Y * (1 - Math.Cos(angle)) + normAxis.Z * Math.Sin(angle),
                    normAxis.Y * normAxis.Y + (1 - normAxis.Y * normAxis.Y) * Math.Cos(angle),
                    normAxis.Y * normAxis.Z * (1 - Math.Cos(angle)) - normAxis.X * Math.Sin(angle)
                },
                {
                    normAxis.X * normAxis.Z * (1 - Math.Cos(angle)) - normAxis.Y * Math.Sin(angle),
                    normAxis.Y * normAxis.Z * (1 - Math.Cos(angle)) + normAxis.X * Math.Sin(angle),
                    normAxis.Z * normAxis.Z + (1 - normAxis.Z * normAxis.Z) * Math.Cos(angle)
                }
            };
            r = new Rotation3D(rotMatrix);
            this.Rotate(r);
        }
        public virtual void Rotate(Rotation3D rotation)
        {
            for (int i = 0; i < controlPoints.Count; i++)
            {
                controlPoints[i].TransformBy(rotation.Matrix);
            }
        }

        public virtual void Scale(Point3D fixedPoint, double factor)
        {
            Scale3D scale = new Scale3D(factor, fixedPoint);
            Scale(scale);
        }

        public virtual void Scale(Scale3D scale)
        {
            for (int i = 0; i < controlPoints.Count; i++)
            {
                controlPoints[i].TransformBy(scale.Matrix);
            }
        }

        public virtual void TransformBy(Transformation3D transformation)
        {
            for (int i = 0; i < controlPoints.Count; i++)
            {
                controlPoints[i].TransformBy(transformation.Matrix);
            }
        }

        #endregion
        #region Operator

        /// <summary>
        /// confronta se due <see cref="Spline3D"/> sono uguali
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator ==(Spline3D? left, Spline3D? right)
        {
            if (left is null && right is null)
                return true;

            if (left is null) return false;
            if (right is null) return false;

            // Once both sides are non-null, == compares identity only: two separate splines with
            // the same data are unequal here. Equals(object) and Equals(Spline3D) follow the same
            // rule, which keeps them consistent with the reference-based GetHashCode.
            return ReferenceEquals(left, right);
        }

        /// <summary>
        /// Verifica se un elemento della classe <see cref="Spline3D"/> è diverso dal altro elemento dello stesso tipo.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator !=(Spline3D? left, Spline3D? right)
        {
            return !(left == right);
        }

        public bool Equals(Spline3D? other)
        {
            return this == other;
        }

		/// <summary>
		/// Tolerance comparison: degree and the self-intersect flag must match exactly, while
		/// control points are compared by distance and knots by absolute difference, both against
		/// precision. Example: knots 0.5 and 0.50005 match at the default 0.0001.
		/// </summary>
		public bool Equals(Spline3D? other, double precision = 0.0001)
        {
            if (this == null && other == null) return true;

			if (this == null) return false;
			if (other == null) return false;

			if (this.degree != other.degree) return false;
            if (this.selfIntersect != other.SelfIntersect) return false;

            // Controllo se: i vettori dei nodi possono essere confrontati; e per i vettori dei nodi si confronti le lunghezze esse abbiano le stesse lunghezze.
			if (this.controlPoints?.Count != other.ControlPoints?.Count || this.knotVectors?.Count != other.KnotVectors?.Count)
				return false;
			else
            {
                for (int i = 0; i < this.controlPoints.Count; i++)
                {
                    if (Point3D.Distance(this.controlPoints[i], other.ControlPoints[i]) > precision)
                        return false;
                }

                for (int i = 0; i < this.knotVectors.Count; i++)
                {
                    if (Math.Abs(this.knotVectors[i] - other.KnotVectors[i]) > precision)
                        return false;
                }

                return true;     
            }
        }

        public override bool Equals(object? other)
        {
            return (other is Spline3D) && this == (Spline3D)other; 
        }

        /// <summary>
        /// Restituisce l'HashCode dell'oggetto spline.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
    }

}
