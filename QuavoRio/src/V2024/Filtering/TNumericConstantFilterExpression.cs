/*
 * Wraps a Tekla numeric constant for the right side of a numeric binary expression. Each overload
 * forwards its value, with or without a format provider, to the Tekla constructor for the same
 * parameter type. The C# overload chosen at the call site therefore decides which Tekla overload
 * runs.
 */
using System;

namespace QuavoRio.V2024.Filtering
{
    [Serializable]
    public class TNumericConstantFilterExpression : TDataFilterExpression, QuavoRio.Api.Filtering.INumericConstantFilterExpression
    {
        /// <summary>
        /// Overload choice follows the argument type. For example, 5 binds to int, 5.0 to double
        /// and 5L to long, while a byte has no overload of its own and widens to the short one.
        /// </summary>
        public TNumericConstantFilterExpression(double Value)
        {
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

        /// <summary>
        /// The database type is converted by numeric value. GetName finds the Tekla member with the
        /// same value, and Parse turns that name into the Tekla enum. If no such member exists,
        /// GetName returns null and Parse throws.
        /// </summary>
        public TNumericConstantFilterExpression(QuavoRio.Api.TeklaStructuresDatabaseTypeEnum ObjectType)
        {
            obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression((global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum), ObjectType)));
        }

        public TNumericConstantFilterExpression(uint Value)
        {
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

        /// <summary>
        /// The provider overloads repeat the same type set and pass Provider through unchanged.
        /// </summary>
        public TNumericConstantFilterExpression(double Value, IFormatProvider Provider)
        {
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

        public TNumericConstantFilterExpression(object obj) : base(obj) { }
    }
}
