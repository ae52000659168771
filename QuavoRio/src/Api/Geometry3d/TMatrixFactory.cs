using System;

namespace QuavoRio.Api.Geometry3d
{
	/// <summary>
	/// Factory interface for serving geometry3d.TMatrix instances
	/// pakkaa Tekla.Structures.Geometry3d.MatrixFactory
	/// </summary>
	[Serializable]
	public partial class TMatrixFactory : IMatrixFactory
	{
		/// <summary>
		/// Default implementation of IMatrixFactory
		/// </summary>
		public TMatrixFactory()
		{
			// The field is declared further down, so this line only resets a field that already
			// has its default value.
			obj = null;
		}

		public TMatrixFactory(object obj)
		{
			// This stores the wrapped factory reference as given.
			this.obj = obj;
		}

		protected object obj;

		/// <summary>
		/// Gets the wrapped object
		/// </summary>
		public object Obj
		{
			get { return this.obj; }
		}
	}
}
