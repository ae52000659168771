/*
 * Wraps a Tekla part Phase filter expression. It derives from the numeric expression wrapper,
 * while the assembly phase wrapper is string-based.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;
using QuavoRio.Api.Filtering.Categories.PartFilterExpressions;
using Tekla.Structures.Filtering.Categories.PartFilterExpressions;

namespace QuavoRio.V2019i.Filtering.Categories.PartFilterExpressions;

[Serializable]
public class TPhase : TNumericFilterExpression, IPhase, INumericFilterExpression, IDataFilterExpression, IExpression, ITekla
{
	public TPhase()
	{
		obj = new Phase();
	}

	public TPhase(object obj)
		: base(obj)
	{
	}
}
