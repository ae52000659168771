/*
 * String expression wrapper that passes its object up to TExpression; the protected constructor
 * leaves obj null for subclasses.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;
using Tekla.Structures.Filtering;

namespace QuavoRio.V2019i.Filtering;

[Serializable]
public class TStringFilterExpression : TDataFilterExpression, IStringFilterExpression, IDataFilterExpression, IExpression, ITekla
{
	protected TStringFilterExpression()
	{
	}

	public TStringFilterExpression(object obj)
		: base(obj)
	{
	}
}
