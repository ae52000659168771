/*
 * Wraps a Tekla FilterExpression and exposes only its enable flag. The flag reads false and
 * ignores writes when no expression is wrapped.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;
using Tekla.Structures.Filtering;

namespace QuavoRio.V2019i.Filtering;

[Serializable]
public class TFilterExpression : TExpression, IFilterExpression, IExpression, ITekla
{
	public bool IsEnable
	{
		get
		{
			if (obj == null)
			{
				return false;
			}
			return ((FilterExpression)obj).IsEnable;
		}
		set
		{
			if (obj != null)
			{
				((FilterExpression)obj).IsEnable = value;
			}
		}
	}

	protected TFilterExpression()
	{
		obj = null;
	}

	public TFilterExpression(object obj)
		: base(obj)
	{
	}
}
