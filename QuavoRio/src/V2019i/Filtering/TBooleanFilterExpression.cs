/*
 * Boolean expression wrapper that passes its object up to TExpression; the protected constructor
 * leaves obj null for subclasses to set.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;
using Tekla.Structures.Filtering;

namespace QuavoRio.V2019i.Filtering;

[Serializable]
public class TBooleanFilterExpression : TDataFilterExpression, IBooleanFilterExpression, IDataFilterExpression, IExpression, ITekla
{
	protected TBooleanFilterExpression()
	{
	}

	public TBooleanFilterExpression(object obj)
		: base(obj)
	{
	}
}
