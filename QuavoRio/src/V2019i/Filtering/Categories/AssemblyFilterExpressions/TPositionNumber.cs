/*
 * Wraps a Tekla assembly PositionNumber filter expression as a string expression. It either
 * creates a new one or wraps an existing object.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;
using QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions;
using Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions;

namespace QuavoRio.V2019i.Filtering.Categories.AssemblyFilterExpressions;

[Serializable]
public class TPositionNumber : TStringFilterExpression, IPositionNumber, IStringFilterExpression, IDataFilterExpression, IExpression, ITekla
{
	public TPositionNumber()
	{
		obj = new PositionNumber();
	}

	public TPositionNumber(object obj)
		: base(obj)
	{
	}
}
