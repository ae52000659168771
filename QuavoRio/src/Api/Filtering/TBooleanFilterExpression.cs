using System;

namespace QuavoRio.Api.Filtering
{
	/// <summary>
	/// Base class for boolean filter expressions such as value filter expressions and boolean operators.
	/// pakkaa Tekla.Structures.Filtering.BooleanFilterExpression
	/// </summary>
	[Serializable]
	public class TBooleanFilterExpression : TDataFilterExpression, IBooleanFilterExpression
	{
		/// <summary>
		/// Protected, so other code can build this only from a wrapped object; derived types use
		/// this constructor.
		/// </summary>
		protected TBooleanFilterExpression()
		{
		}


		/// <summary>
		/// The wrapped expression is passed on up the chain to TExpression without change.
		/// </summary>
		public TBooleanFilterExpression(object obj)
			: base(obj)
		{
		}
	}
}
