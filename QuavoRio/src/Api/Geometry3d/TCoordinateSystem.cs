using System;

namespace QuavoRio.Api.Geometry3d
{
	/// <summary>
	/// Defines a geometrical 3D coordinate system.
	/// pakkaa Tekla.Structures.Geometry3d.CoordinateSystem
	/// </summary>
	[Serializable]
	public class TCoordinateSystem : ICoordinateSystem
	{
		/// <summary>
		/// The axis and origin fields are separate from obj, and each is changed only through its
		/// own setter.
		/// </summary>
		protected object obj;
		private IVector m_AxisX;
		private IVector m_AxisY;
		private IPoint m_Origin;

		/// <summary>
		/// Default implementation of ICoordinateSystem
		/// </summary>
		public TCoordinateSystem()
		{
			this.obj = null;
		}

		/// <summary>
		/// Defines a coordinate system.
		/// </summary>
		/// <param name="Origin">Origin of the coordinate System.</param>
		/// <param name="AxisX">Directional vector of the X axis.</param>
		/// <param name="AxisY">Directional vector of the Y axis.</param>
		public TCoordinateSystem(IPoint Origin, IVector AxisX, IVector AxisY)
		{
			// Origin, AxisX and AxisY are stored as given.
			this.obj = null;
			this.m_Origin = Origin;
			this.m_AxisX = AxisX;
			this.m_AxisY = AxisY;
		}

		public TCoordinateSystem(object obj)
		{
			// The axes and origin are not taken from the wrapped system and stay null.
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
		/// Gets and sets the directional vector of the X axis of the coordinate system.
		/// </summary>
		public virtual IVector AxisX
		{
			get { return this.m_AxisX; }
			// Vectors are neither normalised nor checked for being perpendicular to AxisY.
			// Parallel axes are accepted.
			set { this.m_AxisX = value; }
		}

		/// <summary>
		/// Gets and sets the directional vector of the Y axis of the coordinate system.
		/// </summary>
		public virtual IVector AxisY
		{
			get { return this.m_AxisY; }
			set { this.m_AxisY = value; }
		}

		/// <summary>
		/// Gets and sets the point that represents the origin of the coordinate system.
		/// </summary>
		public virtual IPoint Origin
		{
			get { return this.m_Origin; }
			set { this.m_Origin = value; }
		}
	}
}
