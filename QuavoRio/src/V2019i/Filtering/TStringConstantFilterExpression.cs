/*
 * Builds a Tekla string constant filter expression from the given text, or wraps an existing
 * expression object.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;
using Tekla.Structures.Filtering;

namespace QuavoRio.V2019i.Filtering;

[Serializable]
public class TStringConstantFilterExpression : TDataFilterExpression, IStringConstantFilterExpression, IDataFilterExpression, IExpression, ITekla
{
	public TStringConstantFilterExpression(string Value)
	{
		obj = new StringConstantFilterExpression(Value);
	}

	public TStringConstantFilterExpression(object obj)
		: base(obj)
	{
	}
}
