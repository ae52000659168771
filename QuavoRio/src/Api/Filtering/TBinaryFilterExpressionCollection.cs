using System;

namespace QuavoRio.Api.Filtering
{
	/// <summary>
	/// Collection of binary filter expressions
	/// pakkaa Tekla.Structures.Filtering.BinaryFilterExpressionCollection
	/// </summary>
	[Serializable]
	public partial class TBinaryFilterExpressionCollection : TFilterExpression, IBinaryFilterExpressionCollection
	{
		/// <summary>
		/// Creates a new empty IBinaryFilterExpressionCollection
		/// </summary>
		public TBinaryFilterExpressionCollection()
		{
		}

		/// <summary>
		/// The wrapped collection goes to the base class, and no items are copied into this
		/// instance.
		/// </summary>
		public TBinaryFilterExpressionCollection(object obj)
			: base(obj)
		{
		}
	}
}
