using System;

namespace QuavoRio.Api.Geometry3d
{
	/// <summary>
	/// Defines a geometrical 3D point.
	/// pakkaa Tekla.Structures.Geometry3d.Point
	/// </summary>
	[Serializable]
	public partial class TPoint : IPoint
	{
		protected object obj;
		private double m_X;
		private double m_Y;
		private double m_Z;

		/// <summary>
		/// Default implementation of IPoint
		/// </summary>
		public TPoint()
		{
			obj = null;
		}

		/// <summary>
		/// The source point is ignored. X, Y and Z stay 0, which gives the origin and not a copy.
		/// </summary>
		public TPoint(IPoint Point)
		{
			obj = null;
		}

		/// <summary>
		/// Defines a point with the x and y coordinates.
		/// </summary>
		/// <param name="X">X coordinate.</param>
		/// <param name="Y">Y coordinate.</param>
		public TPoint(double X, double Y)
		{
			// X and Y are ignored here too, so the result is always (0, 0, 0).
			obj = null;
		}

		/// <summary>
		/// Defines a point.
		/// </summary>
		/// <param name="X">X coordinate.</param>
		/// <param name="Y">Y coordinate.</param>
		/// <param name="Z">Z coordinate.</param>
		public TPoint(double X, double Y, double Z)
		{
			// None of the three coordinates is stored, so the new point is (0, 0, 0) and not (X,
			// Y, Z).
			obj = null;
		}

		public TPoint(object obj)
		{
			// Coordinates are not read from the wrapped point and stay 0.
			this.obj = obj;
		}

		/// <summary>
		/// Gets the wrapped object
		/// </summary>
		public object Obj
		{
			get { return this.obj; }
		}

		/// <summary>
		/// Gets or sets the X coordinate of a point.
		/// </summary>
		public virtual double X
		{
			get { return this.m_X; }
			set { this.m_X = value; }
		}

		/// <summary>
		/// Gets or sets the Y coordinate of a point.
		/// </summary>
		public virtual double Y
		{
			get { return this.m_Y; }
			set { this.m_Y = value; }
		}

		/// <summary>
		/// Gets and sets the Z coordinate of the point.
		/// </summary>
		public virtual double Z
		{
			get { return this.m_Z; }
			set { this.m_Z = value; }
		}
	}
}
