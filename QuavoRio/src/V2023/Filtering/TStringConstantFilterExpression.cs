/*
 * Wraps a library StringConstantFilterExpression, either built from the given string or passed in
 * as an existing object; an argument typed as string picks the first constructor.
 */
using System;
using Api=QuavoRio.Api;

namespace QuavoRio.V2023.Filtering
{
	/// <summary>
	/// Summary description for TStringConstantFilterExpression.
	/// </summary>
	[Serializable]
	public class TStringConstantFilterExpression 
		: TDataFilterExpression,Api.Filtering.IStringConstantFilterExpression
	{
		public TStringConstantFilterExpression(string Value)
		{
			this.obj = new global::Tekla.Structures.Filtering.StringConstantFilterExpression(Value);
		}
		public TStringConstantFilterExpression(object obj)
			:base(obj)
							    {
		}
	}
}
