/*
 * Date-time expression wrapper that passes its object up to TExpression; the protected constructor
 * leaves obj null for subclasses.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;
using Tekla.Structures.Filtering;

namespace QuavoRio.V2019i.Filtering;

[Serializable]
public class TDateTimeFilterExpression : TDataFilterExpression, IDateTimeFilterExpression, IDataFilterExpression, IExpression, ITekla
{
	protected TDateTimeFilterExpression()
	{
	}

	public TDateTimeFilterExpression(object obj)
		: base(obj)
	{
	}
}
