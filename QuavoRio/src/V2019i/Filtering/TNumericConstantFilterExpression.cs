/*
 * Builds a Tekla numeric constant filter expression from any of several number types, optionally
 * with a format provider, or from a database object type. Each value constructor runs the
 * protected base chain, which leaves obj null, and then assigns the new Tekla object. The object
 * constructor wraps an existing one instead.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;
using Tekla.Structures.Filtering;

namespace QuavoRio.V2019i.Filtering;

[Serializable]
public class TNumericConstantFilterExpression : TDataFilterExpression, INumericConstantFilterExpression, IDataFilterExpression, IExpression, ITekla
{
	public TNumericConstantFilterExpression(double Value)
	{
		// C# overload resolution picks the constructor by argument type. For example, 5 takes the
		// int path, 5L the long path and 5.0 the double path, and each calls the matching Tekla
		// overload.
		obj = new NumericConstantFilterExpression(Value);
	}

	public TNumericConstantFilterExpression(int Value)
	{
		obj = new NumericConstantFilterExpression(Value);
	}

	public TNumericConstantFilterExpression(long Value)
	{
		obj = new NumericConstantFilterExpression(Value);
	}

	public TNumericConstantFilterExpression(short Value)
	{
		obj = new NumericConstantFilterExpression(Value);
	}

	public TNumericConstantFilterExpression(TeklaStructuresDatabaseTypeEnum ObjectType)
	{
		// The API object type becomes Tekla's TeklaStructuresDatabaseTypeEnum through Enum.GetName
		// and Enum.Parse before the constant is built.
		obj = new NumericConstantFilterExpression((global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum), ObjectType)));
	}

	public TNumericConstantFilterExpression(uint Value)
	{
		obj = new NumericConstantFilterExpression(Value);
	}

	public TNumericConstantFilterExpression(ulong Value)
	{
		obj = new NumericConstantFilterExpression(Value);
	}

	public TNumericConstantFilterExpression(ushort Value)
	{
		obj = new NumericConstantFilterExpression(Value);
	}

	/// <summary>
	/// The provider overloads mirror the plain ones and pass the IFormatProvider through to Tekla
	/// with the value.
	/// </summary>
	public TNumericConstantFilterExpression(double Value, IFormatProvider Provider)
	{
		obj = new NumericConstantFilterExpression(Value, Provider);
	}

	public TNumericConstantFilterExpression(int Value, IFormatProvider Provider)
	{
		obj = new NumericConstantFilterExpression(Value, Provider);
	}

	public TNumericConstantFilterExpression(long Value, IFormatProvider Provider)
	{
		obj = new NumericConstantFilterExpression(Value, Provider);
	}

	public TNumericConstantFilterExpression(short Value, IFormatProvider Provider)
	{
		obj = new NumericConstantFilterExpression(Value, Provider);
	}

	public TNumericConstantFilterExpression(uint Value, IFormatProvider Provider)
	{
		obj = new NumericConstantFilterExpression(Value, Provider);
	}

	public TNumericConstantFilterExpression(ulong Value, IFormatProvider Provider)
	{
		obj = new NumericConstantFilterExpression(Value, Provider);
	}

	public TNumericConstantFilterExpression(ushort Value, IFormatProvider Provider)
	{
		obj = new NumericConstantFilterExpression(Value, Provider);
	}

	public TNumericConstantFilterExpression(object obj)
		: base(obj)
	{
	}
}
