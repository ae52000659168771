using System;

namespace QuavoRio.Api.Filtering
{
	/// <summary>
	/// Item of a BinaryFilterExpressionCollection
	/// pakkaa Tekla.Structures.Filtering.BinaryFilterExpressionItem
	/// </summary>
	[Serializable]
	public class TBinaryFilterExpressionItem : TExpression, IBinaryFilterExpressionItem
	{
		/// <summary>
		/// Creates a new IBinaryFilterExpressionItem with one FilterExpression. Binary operator is AND.
		/// </summary>
		/// <param name="FilterExpression">Custom filter</param>
		public TBinaryFilterExpressionItem(TFilterExpression FilterExpression)
		{
		}

		/// <summary>
		/// Creates a new IBinaryFilterExpressionItem with one FilterExpression and a binary operator.
		/// </summary>
		/// <param name="FilterExpression">Custom filter</param>
		/// <param name="BinaryFilterItemOperatorType">Binary operator</param>
		public TBinaryFilterExpressionItem(TFilterExpression FilterExpression, BinaryFilterOperatorType BinaryFilterItemOperatorType)
		{
		}

		/// <summary>
		/// The wrapped item goes to TExpression. The two typed constructors above keep neither the
		/// expression nor the operator, so the AND default is not stored here.
		/// </summary>
		public TBinaryFilterExpressionItem(object obj)
			: base(obj)
		{
		}
	}
}
