/*
 * Abstract layer over TExpression for data expressions; it only passes the wrapped object up, or
 * leaves it null.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;
using Tekla.Structures.Filtering;

namespace QuavoRio.V2019i.Filtering;

[Serializable]
public abstract class TDataFilterExpression : TExpression, IDataFilterExpression, IExpression, ITekla
{
	protected TDataFilterExpression()
	{
	}

	public TDataFilterExpression(object obj)
		: base(obj)
	{
	}
}
