/*
 * Represents a numeric-valued data expression with no members of its own. The part phase derives
 * from it, and the protected constructor leaves obj for such subclasses to set.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2020.Filtering
{
	[Serializable]
	public class TNumericFilterExpression : TDataFilterExpression, INumericFilterExpression, IDataFilterExpression, IExpression, ITekla
	{
		protected TNumericFilterExpression()
		{
		}

		public TNumericFilterExpression(object obj)
			: base(obj)
		{
		}
	}
}
