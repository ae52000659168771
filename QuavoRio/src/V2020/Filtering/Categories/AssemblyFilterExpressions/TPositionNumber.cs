/*
 * Represents an assembly position number filter expression, typed as a string expression. The
 * parameterless constructor wraps a new Tekla AssemblyFilterExpressions.PositionNumber, and the
 * other constructor wraps a given object.
 */
using System;
using QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions;
using QuavoRio.V2020.Filtering;

namespace QuavoRio.V2020.Filtering.Categories.AssemblyFilterExpressions
{
	[Serializable]
	public class TPositionNumber : TStringFilterExpression, IPositionNumber, QuavoRio.Api.Filtering.IStringFilterExpression, QuavoRio.Api.Filtering.IDataFilterExpression, QuavoRio.Api.Filtering.IExpression, QuavoRio.Api.ITekla
	{
		public TPositionNumber()
		{
			obj = new global::Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions.PositionNumber();
		}

		public TPositionNumber(object obj)
			: base(obj)
		{
		}
	}
}
