namespace ValvoNia.Cad.Geometry.Geometry2D
{
    
	#region

	using System;
	using System.Xml.Serialization;
	using Math = ValvoNia.Base.Tools.Math;

	#endregion

	/// <summary>
	///     Representa geométricamente un rectángulo con los lados paralelos a los ejes X e Y del plano en el que se halla
	///     el rectángulo.
	///     Su construcción se realiza con dos vértices que representan su esquina inferior izquierda y su esquina superior
	///     derecha
	///     respectivamente.
	/// </summary>
	[Serializable]
	[XmlRoot("BoundingBox2D")]
	public class BoundingBox2D : Rectangle2D, ICloneable
	{
		#region Properties

		/// <summary>
		///     Obtiene la X mínima del rectángulo.
		/// </summary>
		[XmlIgnore]
		public double Xmin
		{
			// The bounds read p0 and p2 as stored. The constructors shown do not reorder the
			// corners, so Xmin is the smaller X only if the caller passed the lower-left corner
			// first.
			get { return p0.X; }
		}

		/// <summary>
		///     Obtiene la Y mínima del rectángulo.
		/// </summary>
		[XmlIgnore]
		public double Ymin
		{
			get { return p0.Y; }
		}

		/// <summary>
		///     Obtiene la X máxima del rectángulo.
		/// </summary>
		[XmlIgnore]
		public double Xmax
		{
			get { return p2.X; }
		}

		/// <summary>
		///     Obtiene la Y máxima del rectángulo.
		/// </summary>
		[XmlIgnore]
		public double Ymax
		{
			get { return p2.Y; }
		}

		/// <summary>
		///     Obtiene el punto mínimo del rectángulo.
		/// </summary>
		[XmlIgnore]
		public Point2D Min
		{
			get { return p0; }
		}

		/// <summary>
		///     Obtiene el punto máximo del rectángulo.
		/// </summary>
		[XmlIgnore]
		public Point2D Max
		{
			get { return p2; }
		}
		/// <summary>
		///     Obtiene el ancho del rectángulo.
		/// </summary>
		[XmlIgnore]
		public double Width {
			
			// With corners given in order, the width is never negative. For Min.X = 2 and Max.X =
			// 7 it is 5.
			get { return Max.X - Min.X; }
		}

		/// <summary>
		///     Obtiene la altura del rectángulo.
		/// </summary>
		[XmlIgnore]
		public double Height {
			get { return Max.Y - Min.Y; }
		}

		#endregion

		#region Methods

		/// <summary>
		///     Inicializa una nueva instancia de <see cref="BoundingBox2D" />.
		/// </summary>
		public BoundingBox2D()
		{
		}

		/// <summary>
		///     Inicializa una nueva instancia de <see cref="BoundingBox2D" />.
		/// </summary>
		public BoundingBox2D(Point2D min, Point2D max) : base(min, max)
		{
		}

		/// <summary>
		///     Inicializa una nueva instancia de <see cref="BoundingBox2D" />.
		/// </summary>
		public BoundingBox2D(double xmin, double ymin, double xmax, double ymax) : base(new Point2D(xmin, ymin),
			new Point2D(xmax, ymax))
		{
		}

		/// <summary>
		///     Inicializa una nueva instancia de <see cref="BoundingBox2D" />.
		/// </summary>
		public BoundingBox2D(Rectangle2D rectangle) : base(rectangle.P0, rectangle.Width, rectangle.Height)
		{
		}

		/// <summary>
		///     Crear un duplicado independiente del rectángulo actual.
		/// </summary>
		/// <returns>Objeto <see cref="BoundingBox2D" />.</returns>
		public override object Clone()
		{
			// Only the two corner points are set, each through its own Clone. Changing a point of
			// the copy leaves this box unchanged.
			return new BoundingBox2D
			{
				P0 = (Point2D)this.Min.Clone(),
				P2 = (Point2D)this.Max.Clone()
			};
		}

		/// <summary>
		///     Obtiene un valor indicando si el rectángulo actual se halla totalmente contenido dentro de otro rectángulo en cuyo
		///     caso
		///     devuelve <strong>true.</strong>
		/// </summary>
		/// <returns><strong>True</strong>, si el rectángulo actual se halla totalmente contenido dentro de otro rectángulo.</returns>
		public bool IsCompletelyInside(BoundingBox2D bbx, double precision = 0.000001)
		{
			// Each coordinate pair goes through the same Math.Round call before comparing, and the
			// result must clear the edge by more than precision. With bbx.Min.X = 0 and the
			// default precision, this.Min.X must exceed 0.000001, so touching edges give false.
			return Math.Round(this.Min.X, 6, false) > Math.Round(bbx.Min.X, 6, false) + precision &&
			       Math.Round(this.Max.Y, 6, false) < Math.Round(bbx.Max.Y, 6, false) - precision &&
			       Math.Round(this.Max.X, 6, false) < Math.Round(bbx.Max.X, 6, false) - precision &&
			       Math.Round(this.Min.Y, 6, false) > Math.Round(bbx.Min.Y, 6, false) + precision;
		}

		/// <summary>
		///     Obtiene un valor indicando si el rectángulo actual se halla totalmente falto de intersección con otro
		///     rectángulo, en cuyo caso devuelve <strong>true.</strong>
		/// </summary>
		/// <returns>
		///     <strong>True</strong>, si el rectángulo actual se halla totalmente falto de intersección con otro rectángulo.
		/// </returns>
		public bool IsCompletelyOutside(BoundingBox2D bbx, double precision = 0.000001)
		{
			// Separation must exceed precision on at least one axis. Boxes that share an edge, or
			// sit closer than precision, are not outside.
			return Math.Round(this.Max.X, 6, false) < Math.Round(bbx.Min.X, 6, false) - precision ||
			       Math.Round(this.Max.Y, 6, false) < Math.Round(bbx.Min.Y, 6, false) - precision ||
			       Math.Round(this.Min.X, 6, false) > Math.Round(bbx.Max.X, 6, false) + precision ||
			       Math.Round(this.Min.Y, 6, false) > Math.Round(bbx.Max.Y, 6, false) + precision;
		}

		/// <summary>
		///     Obtiene un valor indicando si el rectángulo actual se halla contenido dentro de otro rectángulo, admitiendo
		///     bordes coincidentes, en cuyo caso devuelve <strong>true.</strong>
		/// </summary>
		/// <returns><strong>True</strong>, si el rectángulo actual se halla contenido dentro de otro rectángulo.</returns>
		public bool IsInside(BoundingBox2D bbx, double precision = 0.000001)
		{
			// Unlike IsCompletelyInside, coincident edges pass, and each edge may overshoot bbx by
			// up to precision. With bbx.Max.X = 10, a Max.X of 10.000001 still counts as inside.
			return Math.Round(this.Min.X, 6, false) >= Math.Round(bbx.Min.X, 6, false) - precision &&
			       Math.Round(this.Max.Y, 6, false) <= Math.Round(bbx.Max.Y, 6, false) + precision &&
			       Math.Round(this.Max.X, 6, false) <= Math.Round(bbx.Max.X, 6, false) + precision &&
			       Math.Round(this.Min.Y, 6, false) >= Math.Round(bbx.Min.Y, 6, false) - precision;
		}

		/// <summary>
		///     Obtiene un valor indicando si el rectángulo actual no intersecta <strong>simultáneamente</strong> con ninguno
		///     de los lados de otro rectángulo dado, en cuyo caso devuelve <strong>true.</strong>
		///     Si se produce que, un lado del primer rectángulo se halla contenido en el segundo, eso también sería considerado
		///     como
		///     <strong>estar fuera</strong>.
		/// </summary>
		public bool IsOutside(BoundingBox2D bbx, double precision = 0.000001)
		{
			// Returns true as soon as any one of the eight edge tests holds, so this is not the
			// negation of an overlap test. A box whose Max.Y rises above bbx.Max.Y by at least
			// precision counts as outside even when the rest of it overlaps bbx.
			return Math.Round(this.Max.X, 6, false) <= Math.Round(bbx.Min.X, 6, false) + precision ||
			       Math.Round(this.Min.X, 6, false) >= Math.Round(bbx.Max.X, 6, false) - precision ||
			       Math.Round(this.Min.Y, 6, false) >= Math.Round(bbx.Max.Y, 6, false) - precision ||
			       Math.Round(this.Min.Y, 6, false) <= Math.Round(bbx.Min.Y, 6, false) - precision ||
			       Math.Round(this.Max.Y, 6, false) <= Math.Round(bbx.Min.Y, 6, false) + precision ||
			       Math.Round(this.Max.Y, 6, false) >= Math.Round(bbx.Max.Y, 6, false) + precision ||
			       Math.Round(this.Max.X, 6, false) >= Math.Round(bbx.Max.X, 6, false) + precision ||
			       Math.Round(this.Min.X, 6, false) <= Math.Round(bbx.Min.X, 6, false) - precision;
		}

		/// <summary>
		///     Obtiene un valor indicando si el rectángulo actual contiene en su totalidad a otro rectángulo, sin bordes
		///     coincidentes, en cuyo caso devuelve <strong>true.</strong>.
		/// </summary>
		/// <returns><strong>True</strong>, si el rectángulo actual contiene en su totalidad a otro rectángulo.</returns>
		public bool IsCompletelyIncluding(BoundingBox2D bbx, double precision = 0.000001)
		{
			// This mirrors IsCompletelyInside with the roles of the two boxes swapped. Every edge
			// of bbx must lie strictly more than precision inside this box.
			return Math.Round(this.Min.X, 6, false) < Math.Round(bbx.Min.X, 6, false) - precision &&
			       Math.Round(this.Min.Y, 6, false) < Math.Round(bbx.Min.Y, 6, false) - precision &&
			       Math.Round(this.Max.Y, 6, false) > Math.Round(bbx.Max.Y, 6, false) + precision &&
			       Math.Round(this.Max.X, 6, false) > Math.Round(bbx.Max.X, 6, false) + precision;
		}

		/// <summary>
		///     Obtiene un valor indicando si el rectángulo actual incluye a otro rectángulo, admitiendo bordes coincidentes,
		///     en cuyo caso devuelve <strong>true.</strong>.
		/// </summary>
		/// <returns><strong>True</strong>, si el rectángulo actual incluye a otro rectángulo.</returns>
		public bool IsIncluding(BoundingBox2D bbx, double precision = 0.000001)
		{
			// This mirrors IsInside with the roles swapped. Shared edges, or edges within
			// precision of each other, still count as including.
			return Math.Round(this.Min.X, 6, false) <= Math.Round(bbx.Min.X, 6, false) + precision &&
			       Math.Round(this.Min.Y, 6, false) <= Math.Round(bbx.Min.Y, 6, false) + precision &&
			       Math.Round(this.Max.Y, 6, false) >= Math.Round(bbx.Max.Y, 6, false) - precision &&
			       Math.Round(this.Max.X, 6, false) >= Math.Round(bbx.Max.X, 6, false) - precision;
		}

		#endregion

		/// <summary>
		///     This method return de center in X,Y
		/// </summary>
		public Point2D GetCenter()
		{
			// The midpoint is half the extent added to the minimum. For Min.X = 2 and Max.X = 7
			// this gives 2.5 + 2 = 4.5.
			var x = ((Max.X - Min.X) / 2) + Min.X;

			var y = ((Max.Y - Min.Y) / 2) + Min.Y;

			return new Point2D(x, y);
		}
	}
}
