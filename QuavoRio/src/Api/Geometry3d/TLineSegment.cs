using System;

namespace QuavoRio.Api.Geometry3d
{
	/// <summary>
	/// Defines a geometrical 3D line segment.
	/// pakkaa Tekla.Structures.Geometry3d.LineSegment
	/// </summary>

	[Serializable]
	public partial class TLineSegment : ILineSegment
	{
		protected object obj;
		/// <summary>
		/// The endpoints are plain references, and two equal points, giving a zero-length segment,
		/// are accepted.
		/// </summary>
		private IPoint m_Point1;
		private IPoint m_Point2;

		/// <summary>
		/// Defailt implementation of ILineSegment
		/// </summary>
		public TLineSegment()
		{
			obj = null;
		}

		/// <summary>
		/// Defines a line segment
		/// </summary>
		/// <param name="Point1">First endpoint of the line segment.</param>
		/// <param name="Point2">Second endpoint of the line segment.</param>
		public TLineSegment(IPoint Point1, IPoint Point2)
		{
			// Both point arguments are stored as given; no wrapped object is kept.
			obj = null;
			m_Point1 = Point1;
			m_Point2 = Point2;
		}

		public TLineSegment(object obj)
		{
			// Endpoints are not read from the wrapped segment and stay null.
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
		/// Gets and sets the first endpoint of the line segment.
		/// </summary>
		public virtual IPoint Point1
		{
			get { return this.m_Point1; }
			set { this.m_Point1 = value; }
		}

		/// <summary>
		/// Gets and sets the second endpoint of the line segment.
		/// </summary>
		public virtual IPoint Point2
		{
			get { return this.m_Point2; }
			set { this.m_Point2 = value; }
		}
	}
}
