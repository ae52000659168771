/*
 * Builds a numeric constant for Tekla Structures filter expressions and keeps the created library
 * NumericConstantFilterExpression in obj. It accepts a double, int, long, short, uint, ulong,
 * ushort or database object type, optionally with an IFormatProvider. The typed constructors pass
 * no argument to a base constructor; each assigns obj itself. The object constructor hands an
 * existing library instance to the base. The object-type overload converts its enum to the library
 * enum by member name.
 */
using QuavoRio.Api;
using QuavoRio.Api.Filtering;
using System;

#region imports

#endregion

namespace QuavoRio.V2021.Filtering
{
    #region TNumericConstantFilterExpression

    [Serializable]
    public class TNumericConstantFilterExpression : TDataFilterExpression
        , INumericConstantFilterExpression
    {
        //
        // Summary:
        //     Constructor
        //
        // Parameters:
        //   Value:
        public TNumericConstantFilterExpression(double Value)
        {
            // The value is passed on unchanged; C# overload resolution on its static type picks
            // the library constructor that receives it.
            obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
        }

        //
        // Summary:
        //     Constructor
        //
        // Parameters:
        //   Value:
        public TNumericConstantFilterExpression(int Value)
        {
            // An int argument selects this overload even though a double would also fit, because
            // int is the exact match; for example, new TNumericConstantFilterExpression(5) lands
            // here.
            obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
        }

        //
        // Summary:
        //     Constructor
        //
        // Parameters:
        //   Value:
        public TNumericConstantFilterExpression(long Value)
        {
            // A literal such as 5L or a long variable lands here; the value is not narrowed before
            // the call.
            obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
        }

        //
        // Summary:
        //     Constructor
        //
        // Parameters:
        //   Value:
        public TNumericConstantFilterExpression(short Value)
        {
            // A short is chosen only when the argument's static type is short; a plain literal
            // like 5 goes to the int overload.
            obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
        }

        public TNumericConstantFilterExpression(TeklaStructuresDatabaseTypeEnum ObjectType)
        {
            // The wrapper member's name is looked up in the library's
            // TeklaStructuresDatabaseTypeEnum and parsed into it; if the lookup gives no name,
            // Enum.Parse throws on null.
            obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(
                (global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum)Enum.Parse(
                    typeof(global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum)
                    , Enum.GetName(typeof(global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum), ObjectType)));
        }

        //
        // Summary:
        //     Constructor
        //
        // Parameters:
        //   Value:
        public TNumericConstantFilterExpression(uint Value)
        {
            // An argument typed uint, such as 5u, comes here rather than to the long or int
            // overload.
            obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
        }

        //
        // Summary:
        //     Constructor
        //
        // Parameters:
        //   Value:
        public TNumericConstantFilterExpression(ulong Value)
        {
            // A ulong such as 5UL has no implicit conversion to long, so only this overload or the
            // double ones can take it, and the exact match wins.
            obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
        }

        //
        // Summary:
        //     Constructor
        //
        // Parameters:
        //   Value:
        public TNumericConstantFilterExpression(ushort Value)
        {
            // A ushort argument picks this overload over the int, uint and wider overloads because
            // it matches exactly.
            obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);
        }

        //
        // Summary:
        //     Constructor
        //
        // Parameters:
        //   Value:
        //
        //   Provider:
        public TNumericConstantFilterExpression(double Value, IFormatProvider Provider)
        {
            // The provider is passed to the library constructor as given, including null.
            obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider);
        }

        //
        // Summary:
        //     Constructor
        //
        // Parameters:
        //   Value:
        //
        //   Provider:
        public TNumericConstantFilterExpression(int Value, IFormatProvider Provider)
        {
            obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider);
        }

        //
        // Summary:
        //     Constructor
        //
        // Parameters:
        //   Value:
        //
        //   Provider:
        public TNumericConstantFilterExpression(long Value, IFormatProvider Provider)
        {
            obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider);
        }

        //
        // Summary:
        //     Constructor
        //
        // Parameters:
        //   Value:
        //
        //   Provider:
        public TNumericConstantFilterExpression(short Value, IFormatProvider Provider)
        {
            obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider);
        }

        //
        // Summary:
        //     Constructor
        //
        // Parameters:
        //   Value:
        //
        //   Provider:
        public TNumericConstantFilterExpression(uint Value, IFormatProvider Provider)
        {
            obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider);
        }

        //
        // Summary:
        //     Constructor
        //
        // Parameters:
        //   Value:
        //
        //   Provider:
        public TNumericConstantFilterExpression(ulong Value, IFormatProvider Provider)
        {
            obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider);
        }

        //
        // Summary:
        //     Constructor
        //
        // Parameters:
        //   Value:
        //
        //   Provider:
        public TNumericConstantFilterExpression(ushort Value, IFormatProvider Provider)
        {
            obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider);
        }

        /// <summary>
        /// Wraps an existing library instance instead of creating a new one.
        /// </summary>
        public TNumericConstantFilterExpression(object obj) : base(obj)
        {
        }
    }

    #endregion
}
