/*
 * Wraps a string constant for filter expressions, either by creating a new Tekla
 * StringConstantFilterExpression from Value or by wrapping a given object.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2020.Filtering
{
	[Serializable]
	public class TStringConstantFilterExpression : TDataFilterExpression, IStringConstantFilterExpression, IDataFilterExpression, IExpression, ITekla
	{
		public TStringConstantFilterExpression(string Value)
		{
			// Value reaches the Tekla constructor unchanged.
			obj = new global::Tekla.Structures.Filtering.StringConstantFilterExpression(Value);
		}

		public TStringConstantFilterExpression(object obj)
			: base(obj)
		{
		}
	}
}
