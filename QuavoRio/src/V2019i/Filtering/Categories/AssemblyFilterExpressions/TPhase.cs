/*
 * Wraps a Tekla assembly Phase filter expression. It derives from the string expression wrapper,
 * while the part phase wrapper is numeric.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;
using QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions;
using Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions;

namespace QuavoRio.V2019i.Filtering.Categories.AssemblyFilterExpressions;

[Serializable]
public class TPhase : TStringFilterExpression, IPhase, IStringFilterExpression, IDataFilterExpression, IExpression, ITekla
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
