/*
 * Represents a part position number filter expression, typed as a string expression. It wraps
 * either a new Tekla PartFilterExpressions.PositionNumber or an existing object passed to the
 * second constructor.
 */
using System;
using QuavoRio.Api.Filtering.Categories.PartFilterExpressions;
using QuavoRio.V2020.Filtering;

namespace QuavoRio.V2020.Filtering.Categories.PartFilterExpressions
{
	[Serializable]
	public class TPositionNumber : TStringFilterExpression, IPositionNumber, QuavoRio.Api.Filtering.IStringFilterExpression, QuavoRio.Api.Filtering.IDataFilterExpression, QuavoRio.Api.Filtering.IExpression, QuavoRio.Api.ITekla
	{
		public TPositionNumber()
		{
			obj = new global::Tekla.Structures.Filtering.Categories.PartFilterExpressions.PositionNumber();
		}

		public TPositionNumber(object obj)
			: base(obj)
		{
		}
	}
}
