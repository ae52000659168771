/*
 * Serves as the base wrapper for Tekla FilterExpression objects. Its only addition is IsEnable,
 * which reads false and ignores writes while obj is null. The protected constructor starts
 * subclasses with obj null for them to fill. The public constructor wraps an existing object, as
 * the FilterExpression getter of TFilter does.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2020.Filtering
{
	[Serializable]
	public class TFilterExpression : TExpression, QuavoRio.Api.Filtering.IFilterExpression, IExpression, ITekla
	{
		public bool IsEnable
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Filtering.FilterExpression)obj).IsEnable;
				}
				return false;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Filtering.FilterExpression)obj).IsEnable = value;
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
}
