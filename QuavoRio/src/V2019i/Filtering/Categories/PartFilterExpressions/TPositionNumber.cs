/*
 * Wraps a Tekla part PositionNumber filter expression as a string expression. It either creates a
 * new one or wraps an existing object.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;
using QuavoRio.Api.Filtering.Categories.PartFilterExpressions;
using Tekla.Structures.Filtering.Categories.PartFilterExpressions;

namespace QuavoRio.V2019i.Filtering.Categories.PartFilterExpressions;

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
