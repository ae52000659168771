using QuavoRio.Api;
using QuavoRio.Api.Filtering;
using System;
using P = Tekla.Structures.Filtering;
using W = QuavoRio.Api.Filtering;

namespace QuavoRio.V2026.Filtering
{
    /// <summary>
    /// A constant number filter expression.
    /// </summary>
[Serializable]public class TNumericConstantFilterExpression : TDataFilterExpression, INumericConstantFilterExpression
    {
        /// <summary>
        /// Initializes a new instance of the NumericConstantFilterExpression class.
        /// </summary>
        /// <param name="Value"></param>
        public TNumericConstantFilterExpression(Double Value) : base()
        {
            // Each numeric overload stores the value in a platform NumericConstantFilterExpression
            // of the matching overload. Only obj is set, and the base constructor leaves it null
            // until this line.
            obj = new P.NumericConstantFilterExpression(Value);
        }
        /// <summary>
        /// Initializes a new instance of the NumericConstantFilterExpression class.
        /// </summary>
        /// <param name="Value"></param>
        public TNumericConstantFilterExpression(Int32 Value) : base()
        {
            // Int32 variant. Keeping one overload per integer type means the C# compiler picks the
            // platform overload directly, with no widening here.
            obj = new P.NumericConstantFilterExpression(Value);
        }
        /// <summary>
        /// Initializes a new instance of the NumericConstantFilterExpression class.
        /// </summary>
        /// <param name="Value"></param>
        public TNumericConstantFilterExpression(Int64 Value) : base()
        {
            // Int64 variant, passed through unchanged.
            obj = new P.NumericConstantFilterExpression(Value);
        }
        /// <summary>
        /// Initializes a new instance of the NumericConstantFilterExpression class.
        /// </summary>
        /// <param name="Value"></param>
        public TNumericConstantFilterExpression(Int16 Value) : base()
        {
            // Int16 variant, passed through unchanged.
            obj = new P.NumericConstantFilterExpression(Value);
        }
        /// <summary>
        /// Initializes a new instance of the NumericConstantFilterExpression class.
        /// </summary>
        /// <param name="ObjectType"></param>
        public TNumericConstantFilterExpression(TeklaStructuresDatabaseTypeEnum ObjectType) : base()
        {
            // The wrapper enum is mapped to the platform TeklaStructuresDatabaseTypeEnum by member
            // name, so both enums must share names for every value used. Enum.Parse throws if the
            // name lookup finds nothing.
            obj = new P.NumericConstantFilterExpression((global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum), ObjectType)));
        }
        /// <summary>
        /// Initializes a new instance of the NumericConstantFilterExpression class.
        /// </summary>
        /// <param name="Value"></param>
        public TNumericConstantFilterExpression(UInt32 Value) : base()
        {
            // UInt32 variant, passed through unchanged.
            obj = new P.NumericConstantFilterExpression(Value);
        }
        /// <summary>
        /// Initializes a new instance of the NumericConstantFilterExpression class.
        /// </summary>
        /// <param name="Value"></param>
        public TNumericConstantFilterExpression(UInt64 Value) : base()
        {
            // UInt64 variant, passed through unchanged.
            obj = new P.NumericConstantFilterExpression(Value);
        }
        /// <summary>
        /// Initializes a new instance of the NumericConstantFilterExpression class.
        /// </summary>
        /// <param name="Value"></param>
        public TNumericConstantFilterExpression(UInt16 Value) : base()
        {
            // UInt16 variant, passed through unchanged.
            obj = new P.NumericConstantFilterExpression(Value);
        }
        /// <summary>
        /// Initializes a new instance of the NumericConstantFilterExpression class.
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="Provider"></param>
        public TNumericConstantFilterExpression(Double Value, System.IFormatProvider Provider) : base()
        {
            // The overloads with Provider mirror the ones above and pass the format provider
            // through to the platform for culture-specific handling.
            obj = new P.NumericConstantFilterExpression(Value, Provider);
        }
        /// <summary>
        /// Initializes a new instance of the NumericConstantFilterExpression class.
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="Provider"></param>
        public TNumericConstantFilterExpression(Int32 Value, System.IFormatProvider Provider) : base()
        {
            // Int32 with a format provider.
            obj = new P.NumericConstantFilterExpression(Value, Provider);
        }
        /// <summary>
        /// Initializes a new instance of the NumericConstantFilterExpression class.
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="Provider"></param>
        public TNumericConstantFilterExpression(Int64 Value, System.IFormatProvider Provider) : base()
        {
            // Int64 with a format provider.
            obj = new P.NumericConstantFilterExpression(Value, Provider);
        }
        /// <summary>
        /// Initializes a new instance of the NumericConstantFilterExpression class.
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="Provider"></param>
        public TNumericConstantFilterExpression(Int16 Value, System.IFormatProvider Provider) : base()
        {
            // Int16 with a format provider.
            obj = new P.NumericConstantFilterExpression(Value, Provider);
        }
        /// <summary>
        /// Initializes a new instance of the NumericConstantFilterExpression class.
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="Provider"></param>
        public TNumericConstantFilterExpression(UInt32 Value, System.IFormatProvider Provider) : base()
        {
            // UInt32 with a format provider.
            obj = new P.NumericConstantFilterExpression(Value, Provider);
        }
        /// <summary>
        /// Initializes a new instance of the NumericConstantFilterExpression class.
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="Provider"></param>
        public TNumericConstantFilterExpression(UInt64 Value, System.IFormatProvider Provider) : base()
        {
            // UInt64 with a format provider.
            obj = new P.NumericConstantFilterExpression(Value, Provider);
        }
        /// <summary>
        /// Initializes a new instance of the NumericConstantFilterExpression class.
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="Provider"></param>
        public TNumericConstantFilterExpression(UInt16 Value, System.IFormatProvider Provider) : base()
        {
            // UInt16 with a format provider.
            obj = new P.NumericConstantFilterExpression(Value, Provider);
        }
        /// <summary>
        /// Initializes a new instance of the NumericConstantFilterExpression class.
        /// </summary>
        /// <param name="obj"></param>
        public TNumericConstantFilterExpression(Object obj) : base(obj) { }
    }
}
