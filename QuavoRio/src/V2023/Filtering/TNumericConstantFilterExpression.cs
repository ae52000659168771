/*
 * Builds a library NumericConstantFilterExpression from a number and wraps it. Each typed
 * constructor runs the base parameterless constructor implicitly and then sets obj. The overloads
 * that take an IFormatProvider pass it on unchanged. The database type overload converts the enum
 * by numeric value, by way of the library member's name.
 */
using System;
using Api=QuavoRio.Api;

namespace QuavoRio.V2023.Filtering
{
	/// <summary>
	/// Summary description for TNumericConstantFilterExpression.
	/// </summary>
	[Serializable]
	public class TNumericConstantFilterExpression 
		: TDataFilterExpression,Api.Filtering.INumericConstantFilterExpression
	{
		/// <summary>
		/// The constructor is chosen by the argument's static type; a float argument, for example,
		/// converts to this double overload.
		/// </summary>
		public TNumericConstantFilterExpression(double Value)
		{
			this.obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
		}
		public TNumericConstantFilterExpression(int Value)
		{
			this.obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
		}
		public TNumericConstantFilterExpression(long Value)
		{
			this.obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
		}
		public TNumericConstantFilterExpression(short Value)
		{
			this.obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
		}
		/// <summary>
		/// Example: an Api member with value 5 becomes the library member with value 5. If no
		/// library member has that number, GetName gives null and Parse throws.
		/// </summary>
		public TNumericConstantFilterExpression(Api.TeklaStructuresDatabaseTypeEnum ObjectType)
		{
			this.obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(
					(global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum)System.Enum.Parse(typeof(global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum),System.Enum.GetName(typeof(global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum),ObjectType)));
		}
		public TNumericConstantFilterExpression(uint Value)
		{
			this.obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
		}
		public TNumericConstantFilterExpression(ulong Value)
		{
			this.obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
		}
		public TNumericConstantFilterExpression(ushort Value)
		{
			this.obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
		}
		public TNumericConstantFilterExpression(double Value,System.IFormatProvider Provider)
		{
			this.obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value,Provider);
		}
		public TNumericConstantFilterExpression(int Value,System.IFormatProvider Provider)
		{
			this.obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value,Provider);
		}
		public TNumericConstantFilterExpression(long Value,System.IFormatProvider Provider)
		{
			this.obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value,Provider);
		}
		public TNumericConstantFilterExpression(short Value,System.IFormatProvider Provider)
		{
			this.obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value,Provider);
		}
		public TNumericConstantFilterExpression(uint Value,System.IFormatProvider Provider)
		{
			this.obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value,Provider);
		}
		public TNumericConstantFilterExpression(ulong Value,System.IFormatProvider Provider)
		{
			this.obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value,Provider);
		}
		public TNumericConstantFilterExpression(ushort Value,System.IFormatProvider Provider)
		{
			this.obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value,Provider);
		}
		/// <summary>
		/// Takes an existing library object, not a number. Any argument typed as object, even a
		/// boxed int, comes here and is passed to the base as the wrapped object instead of
		/// becoming a constant.
		/// </summary>
		public TNumericConstantFilterExpression(object obj)
			:base(obj)
		{
		}
	}
}
