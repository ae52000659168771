/*
 * Root expression wrapper that stores the given object, or null for subclasses to fill.
 */
using System;

namespace QuavoRio.V2019i.Filtering;

[Serializable]
public abstract class TExpression : QuavoRio.Api.Filtering.TExpression
{
	protected TExpression()
	{
		obj = null;
	}

	public TExpression(object obj)
	{
		this.obj = obj;
	}
}
