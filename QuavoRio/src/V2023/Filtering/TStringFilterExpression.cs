/*
 * String filter expression wrapper; the assembly TPhase and both TPositionNumber classes derive
 * from it and set obj in their own default constructors.
 */
using System;
using Api=QuavoRio.Api;

namespace QuavoRio.V2023.Filtering
{
	/// <summary>
	/// Summary description for TStringFilterExpression.
	/// </summary>
	[Serializable]
	public class TStringFilterExpression 
		: TDataFilterExpression,Api.Filtering.IStringFilterExpression
	{
		protected TStringFilterExpression()
		{
		}
		public TStringFilterExpression(object obj)
			:base(obj)
		{
		}
	}
}
