using System;
using System.Windows.Forms;

using QuavoRio.Api.Filtering;

namespace QuavoRio.V2019.Filtering
{
    #region TNumericConstantFilterExpression Object
    /// <summary>
    /// Builds a numeric constant for filter expressions by creating a Tekla 2019
    /// NumericConstantFilterExpression from the argument. Each integer and floating type has its
    /// own constructor that passes the number straight to the matching Tekla constructor. Every
    /// numeric type also has a variant that takes an IFormatProvider. An object-type overload first
    /// converts the neutral database type enum to the Tekla one. These constructors call base() and
    /// assign obj afterwards.
    /// </summary>
    [Serializable]
    public class TNumericConstantFilterExpression : TDataFilterExpression, INumericConstantFilterExpression
    {
        #region Constructor & Destructor   
        public TNumericConstantFilterExpression(double Value) : base() { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value);  }
        
        /// <summary>
        /// The compiler picks an overload by argument type: the literal 5 binds here, 5L to long
        /// and 5.0 to double. Each forwards to the Tekla constructor with the same parameter type.
        /// </summary>
        public TNumericConstantFilterExpression(int Value) : base() { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value); }
        
        public TNumericConstantFilterExpression(long Value) : base() { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value); }
        
        public TNumericConstantFilterExpression(short Value) : base() { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value); }
        
        /// <summary>
        /// ObjectType is converted by name lookup. A value with no Tekla counterpart makes
        /// Enum.Parse throw before any Tekla object is created.
        /// </summary>
        public TNumericConstantFilterExpression(QuavoRio.Api.TeklaStructuresDatabaseTypeEnum ObjectType) : base() { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression((global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.TeklaStructuresDatabaseTypeEnum), ObjectType)));  }
        
        public TNumericConstantFilterExpression(uint Value) : base() { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value); }
        
        public TNumericConstantFilterExpression(ulong Value) : base() { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value); }
        
        public TNumericConstantFilterExpression(ushort Value) : base() { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value); }
        
        /// <summary>
        /// The provider is passed to Tekla alongside the value. A null provider is handed on as it
        /// is.
        /// </summary>
        public TNumericConstantFilterExpression(double Value, IFormatProvider Provider) : base() { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider); }
        
        public TNumericConstantFilterExpression(int Value, IFormatProvider Provider) : base() { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider); }
        
        public TNumericConstantFilterExpression(long Value, IFormatProvider Provider) : base() { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider); }
        
        public TNumericConstantFilterExpression(short Value, IFormatProvider Provider) : base() { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider); }
        
        public TNumericConstantFilterExpression(uint Value, IFormatProvider Provider) : base() { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider); }
        
        public TNumericConstantFilterExpression(ulong Value, IFormatProvider Provider) : base() { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider); }
        
        public TNumericConstantFilterExpression(ushort Value, IFormatProvider Provider) : base() { obj = new global::Tekla.Structures.Filtering.NumericConstantFilterExpression(Value, Provider); }

        /// <summary>
        /// Unlike the value constructors, this passes the object to the base instead of assigning
        /// obj here. An int argument never lands here, because the int overload is a better match
        /// than object. A number already typed as object does come here, and it is wrapped as it is
        /// rather than turned into a constant.
        /// </summary>
        public TNumericConstantFilterExpression(object obj) : base(obj) { }
        #endregion
    }
    #endregion
}
