/*
 * Represents a string-valued data expression with no members of its own. The assembly phase and
 * both position-number types derive from it and assign obj themselves.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2020.Filtering
{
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
}
