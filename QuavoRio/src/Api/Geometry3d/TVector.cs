using System;

namespace QuavoRio.Api.Geometry3d
{
	/// <summary>
	/// Defines a geometrical 3D vector
	/// pakkaa Tekla.Structures.Geometry3d.Vector
	/// </summary>
	[Serializable]
	public partial class TVector : TPoint, IVector
	{
		/// <summary>
		/// Default implementation of IVector
		/// </summary>
		public TVector()
		{
			// The base TPoint constructor has already set obj to null, so this assignment repeats
			// it.
			obj = null;
		}

		public TVector(IPoint Point) : base(Point)
		{
			obj = null;
		}

		public TVector(double X, double Y, double Z) : base(X, Y, Z)
		{
			obj = null;
		}

		/// <summary>
		/// This writes obj directly rather than passing it to the TPoint object constructor, which
		/// leads to the same stored value.
		/// </summary>
		public TVector(object obj)
		{
			this.obj = obj;
		}
	}
}
