/*
 * Wraps Tekla Structures filters and filter expressions behind the Api.Filtering types. TFilter
 * holds a library Filter built from an expression or from a file, and writes itself out through
 * CreateFile. The expression wrappers hold library expression objects in obj: constants are
 * created straight from values, and the numeric and string expression bases serve the category
 * classes. Expressions reach the library through their Obj property, and an expression read back
 * from a filter returns as a plain TFilterExpression.
 */
using QuavoRio.Api.Filtering;
using System;

namespace QuavoRio.V2022.Filtering
{
    [Serializable]
    public class TFilter : Api.Filtering.TFilter
    {
        /// <summary>
        /// A new TFilterExpression wraps the library expression on every read, so its type is the
        /// general wrapper whatever expression was set, and two reads give different objects; null
        /// when obj is null.
        /// </summary>
        public override IFilterExpression FilterExpression
        {
            get { return (obj != null) ? new TFilterExpression(((global::Tekla.Structures.Filtering.Filter)obj).FilterExpression) : null; }
            // value must be non-null and its Obj a library FilterExpression, or the access or the
            // cast throws; the set is ignored when obj is null.
            set { if (obj != null) ((global::Tekla.Structures.Filtering.Filter)obj).FilterExpression = (global::Tekla.Structures.Filtering.FilterExpression)value.Obj; }
        }
        // Constructors
        public TFilter(IFilterExpression FilterExpression)
            : base((Api.Filtering.TFilterExpression)null)
        { obj = new global::Tekla.Structures.Filtering.Filter((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj); }
        /// <summary>
        /// As in the other constructors, the null cast selects the base constructor taking an
        /// Api.Filtering.TFilterExpression, and obj is assigned here instead; the library Filter is
        /// built from the file path and the optional Provider.
        /// </summary>
        public TFilter(string FullFileName, IFormatProvider Provider = null)
            : base((Api.Filtering.TFilterExpression)null)
        { obj = new global::Tekla.Structures.Filtering.Filter(FullFileName, Provider); }
        /// <summary>
        /// Adopts an existing library Filter by assigning obj directly, since the base receives
        /// null.
        /// </summary>
        public TFilter(object obj)
            : base((Api.Filtering.TFilterExpression)null)
        { this.obj = obj; }
        /// <summary>
        /// The file type is converted by member name into the library enum; the returned string
        /// comes from the library unchanged. Needs obj to be set.
        /// </summary>
        public override string CreateFile(FilterExpressionFileType FilterExpressionFileType, string FullFileName)
        {
            return ((global::Tekla.Structures.Filtering.Filter)obj).CreateFile((global::Tekla.Structures.Filtering.FilterExpressionFileType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.FilterExpressionFileType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.FilterExpressionFileType), FilterExpressionFileType)), FullFileName);
        }
        /// <summary>
        /// Defers to the library Filter's own ToString.
        /// </summary>
        public override string ToString()
        {
            return ((global::Tekla.Structures.Filtering.Filter)obj).ToString();
        }
    }

    /// <summary>
    /// General expression wrapper, also used by TFilter to hand back its expression.
    /// </summary>
    [Serializable]
    public class TFilterExpression : TExpression, IFilterExpression
    {
        public bool IsEnable
        {
            // False with nothing wrapped; a set is dropped then.
            get { return (obj != null) ? ((global::Tekla.Structures.Filtering.FilterExpression)obj).IsEnable : false; }
            set { if (obj != null) ((global::Tekla.Structures.Filtering.FilterExpression)obj).IsEnable = value; }
        }

        // Constructors
        protected TFilterExpression()
            : base()
        { obj = null; }
        /// <summary>
        /// Adopts an existing library FilterExpression.
        /// </summary>
        public TFilterExpression(object obj)
            : base(obj)
        { }
    }

    /// <summary>
    /// One constructor per numeric type, so each value reaches the library overload of the same
    /// type instead of being widened here; the Provider overloads also pass the IFormatProvider
    /// along. These constructors chain implicitly to the base parameterless constructor before
    /// assigning obj.
    /// </summary>
    [Serializable]
    public class TNumericConstantFilterExpression : TDataFilterExpression, INumericConstantFilterExpression
    {
        // Constructors
        public TNumericConstantFilterExpression(double Value)
        { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value); }
        public TNumericConstantFilterExpression(int Value)
        { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value); }
        public TNumericConstantFilterExpression(long Value)
        { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value); }
        public TNumericConstantFilterExpression(short Value)
        { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value); }
        /// <summary>
        /// The database type is converted by member name into the library's
        /// TeklaStructuresDatabaseTypeEnum before the expression is built.
        /// </summary>
        public TNumericConstantFilterExpression(Api.TeklaStructuresDatabaseTypeEnum ObjectType)
        { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression((global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum), ObjectType))); }
        public TNumericConstantFilterExpression(uint Value)
        { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value); }
        public TNumericConstantFilterExpression(ulong Value)
        { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value); }
        public TNumericConstantFilterExpression(ushort Value)
        { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value); }
        public TNumericConstantFilterExpression(double Value, IFormatProvider Provider)
        { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider); }
        public TNumericConstantFilterExpression(int Value, IFormatProvider Provider)
        { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider); }
        public TNumericConstantFilterExpression(long Value, IFormatProvider Provider)
        { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider); }
        public TNumericConstantFilterExpression(short Value, IFormatProvider Provider)
        { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider); }
        public TNumericConstantFilterExpression(uint Value, IFormatProvider Provider)
        { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider); }
        public TNumericConstantFilterExpression(ulong Value, IFormatProvider Provider)
        { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider); }
        public TNumericConstantFilterExpression(ushort Value, IFormatProvider Provider)
        { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider); }
        /// <summary>
        /// Adopts an existing library numeric constant expression.
        /// </summary>
        public TNumericConstantFilterExpression(object obj)
            : base(obj)
        { }
    }

    /// <summary>
    /// Base for numeric category expressions such as part Phase; the protected constructor sets
    /// nothing, so derived constructors assign obj.
    /// </summary>
    [Serializable]
    public class TNumericFilterExpression : TDataFilterExpression, INumericFilterExpression
    {
        // Constructors
        protected TNumericFilterExpression()
            : base()
        { }
        public TNumericFilterExpression(object obj)
            : base(obj)
        { }
    }

    /// <summary>
    /// Holds a library string constant made from Value.
    /// </summary>
    [Serializable]
    public class TStringConstantFilterExpression : TDataFilterExpression, IStringConstantFilterExpression
    {
        // Constructors
        public TStringConstantFilterExpression(string Value)
        { obj = new global::Tekla.Structures.Filtering.StringConstantFilterExpression(Value); }
        public TStringConstantFilterExpression(object obj)
            : base(obj)
        { }
    }

    /// <summary>
    /// Base for string category expressions such as PositionNumber and assembly Phase; as with the
    /// numeric base, derived classes fill obj.
    /// </summary>
    [Serializable]
    public class TStringFilterExpression : TDataFilterExpression, IStringFilterExpression
    {
        // Constructors
        protected TStringFilterExpression()
            : base()
        { }
        public TStringFilterExpression(object obj)
            : base(obj)
        { }
    }
}
