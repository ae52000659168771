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
		/// Defines a point as a copy of the given point's X, Y and Z coordinates.
		/// </summary>
		public TPoint(IPoint Point)
		{
			obj = null;
			m_X = Point.X;
			m_Y = Point.Y;
			m_Z = Point.Z;
		}

		/// <summary>
		/// Defines a point with the x and y coordinates.
		/// </summary>
		/// <param name="X">X coordinate.</param>
		/// <param name="Y">Y coordinate.</param>
		public TPoint(double X, double Y)
		{
			// Z is left at 0.
			obj = null;
			m_X = X;
			m_Y = Y;
		}

		/// <summary>
		/// Defines a point.
		/// </summary>
		/// <param name="X">X coordinate.</param>
		/// <param name="Y">Y coordinate.</param>
		/// <param name="Z">Z coordinate.</param>
		public TPoint(double X, double Y, double Z)
		{
			// The new point is (X, Y, Z).
			obj = null;
			m_X = X;
			m_Y = Y;
			m_Z = Z;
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
