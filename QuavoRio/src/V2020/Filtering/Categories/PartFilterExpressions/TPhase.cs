/*
 * Represents a part phase filter expression, typed as numeric, unlike the string-typed assembly
 * phase. It wraps either a new Tekla PartFilterExpressions.Phase or a given object.
 */
using System;
using QuavoRio.Api.Filtering.Categories.PartFilterExpressions;
using QuavoRio.V2020.Filtering;

namespace QuavoRio.V2020.Filtering.Categories.PartFilterExpressions
{
	[Serializable]
	public class TPhase : TNumericFilterExpression, IPhase, QuavoRio.Api.Filtering.INumericFilterExpression, QuavoRio.Api.Filtering.IDataFilterExpression, QuavoRio.Api.Filtering.IExpression, QuavoRio.Api.ITekla
	{
		public TPhase()
		{
			obj = new global::Tekla.Structures.Filtering.Categories.PartFilterExpressions.Phase();
		}

		public TPhase(object obj)
			: base(obj)
		{
		}
	}
}
