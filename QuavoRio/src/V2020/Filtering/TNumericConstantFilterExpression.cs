/*
 * Builds numeric constants for filter expressions. The typed overloads take double, int, long,
 * short, uint, ulong or ushort, each with or without an IFormatProvider, and create a new Tekla
 * NumericConstantFilterExpression, passing the value on in its own type. One overload takes a
 * TeklaStructuresDatabaseTypeEnum. The object overload wraps an existing Tekla constant.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2020.Filtering
{
	[Serializable]
	public class TNumericConstantFilterExpression : TDataFilterExpression, INumericConstantFilterExpression, IDataFilterExpression, IExpression, ITekla
	{
		/// <summary>
		/// None of the value constructors names a base constructor, so the parameterless
		/// TDataFilterExpression constructor runs first and obj is assigned afterwards.
		/// </summary>
		public TNumericConstantFilterExpression(double Value)
		{
			// C# overload rules pick the constructor by the argument's type: a literal 5 binds to
			// the int overload, 5.0 to this double one and 5L to long.
			obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
		}

		public TNumericConstantFilterExpression(int Value)
		{
			obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
		}

		public TNumericConstantFilterExpression(long Value)
		{
			obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
		}

		public TNumericConstantFilterExpression(short Value)
		{
			obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
		}

		public TNumericConstantFilterExpression(TeklaStructuresDatabaseTypeEnum ObjectType)
		{
			obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression((global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum)(object)Enum.Parse(typeof(global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum), ObjectType)));
		}

		public TNumericConstantFilterExpression(uint Value)
		{
			// The unsigned overloads keep the value's unsigned type on the way to Tekla instead of
			// converting it to a signed type here.
			obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
		}

		public TNumericConstantFilterExpression(ulong Value)
		{
			obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
		}

		public TNumericConstantFilterExpression(ushort Value)
		{
			obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
		}

		public TNumericConstantFilterExpression(double Value, IFormatProvider Provider)
		{
			// The provider is forwarded together with the value; the wrapper doesn't use it
			// itself.
			obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider);
		}

		public TNumericConstantFilterExpression(int Value, IFormatProvider Provider)
		{
			obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider);
		}

		public TNumericConstantFilterExpression(long Value, IFormatProvider Provider)
		{
			obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider);
		}

		public TNumericConstantFilterExpression(short Value, IFormatProvider Provider)
		{
			obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider);
		}

		public TNumericConstantFilterExpression(uint Value, IFormatProvider Provider)
		{
			obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider);
		}

		public TNumericConstantFilterExpression(ulong Value, IFormatProvider Provider)
		{
			obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider);
		}

		public TNumericConstantFilterExpression(ushort Value, IFormatProvider Provider)
		{
			obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider);
		}

		/// <summary>
		/// This wraps an existing Tekla constant without creating a new one.
		/// </summary>
		public TNumericConstantFilterExpression(object obj)
			: base(obj)
		{
		}
	}
}
