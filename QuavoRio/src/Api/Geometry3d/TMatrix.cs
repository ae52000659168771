using System;

namespace QuavoRio.Api.Geometry3d
{
	/// <summary>
	/// Defines a geometrical 3D matrix.
	/// pakkaa Tekla.Structures.Geometry3d.Matrix
	/// </summary>
	[Serializable]
	public partial class TMatrix : IMatrix
	{
		protected object obj;

		/// <summary>
		/// Defailt implementation of IMatrix
		/// </summary>
		public TMatrix()
		{
			obj = null;
		}

		/// <summary>
		/// Copies the wrapped object of the source matrix when it is a TMatrix.
		/// </summary>
		public TMatrix(IMatrix m)
		{
			TMatrix source = m as TMatrix;
			obj = source != null ? source.obj : null;
		}

		public TMatrix(object obj)
		{
			// All matrix content stays in the wrapped object because this type holds no elements
			// of its own.
			this.obj = obj;
		}

		/// <summary>
		/// Gets the wrapped object
		/// </summary>
		public object Obj
		{
			get { return this.obj; }
		}
	}
}
