using System;

namespace QuavoRio.Api.Filtering
{
	/// <summary>
	/// The base class for constant or attribute filter expressions.
	/// pakkaa Tekla.Structures.Filtering.DataFilterExpression
	/// </summary>
	[Serializable]
	public abstract class TDataFilterExpression : TExpression, IDataFilterExpression
	{
		/// <summary>
		/// Derived constructors that do not call base(obj) arrive here, and nothing is wrapped.
		/// </summary>
		protected TDataFilterExpression()
		{
		}

		/// <summary>
		/// The class is abstract, so this runs only through a derived constructor.
		/// </summary>
		public TDataFilterExpression(object obj)
			: base(obj)
		{
		}
	}
}
