/*
 * Numeric filter expression wrapper; derived classes such as the part TPhase use the protected
 * constructor and then set obj themselves.
 */
using System;
using Api=QuavoRio.Api;

namespace QuavoRio.V2023.Filtering
{
	/// <summary>
	/// Summary description for TNumericFilterExpression.
	/// </summary>
	[Serializable]
	public class TNumericFilterExpression 
		: TDataFilterExpression,Api.Filtering.INumericFilterExpression
	{
		protected TNumericFilterExpression()
		{
		}
		public TNumericFilterExpression(object obj)
			:base(obj)
		{
		}
	}
}
