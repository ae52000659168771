/*
 * Builds a Tekla date-time constant filter expression from a value, optionally with a format
 * provider, or wraps one that already exists.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;
using Tekla.Structures.Filtering;

namespace QuavoRio.V2019i.Filtering;

[Serializable]
public class TDateTimeConstantFilterExpression : TDataFilterExpression, IDateTimeConstantFilterExpression, IDataFilterExpression, IExpression, ITekla
{
	public TDateTimeConstantFilterExpression(DateTime Value)
	{
		// The implicit base chain ends in TExpression setting obj to null, and this assignment
		// then replaces it.
		obj = new DateTimeConstantFilterExpression(Value);
	}

	public TDateTimeConstantFilterExpression(DateTime Value, IFormatProvider Provider)
	{
		obj = new DateTimeConstantFilterExpression(Value, Provider);
	}

	public TDateTimeConstantFilterExpression(object obj)
		: base(obj)
	{
	}
}
