/*
 * Builds native binary filter expressions from wrapper operands. Each typed constructor unwraps
 * the left data expression and the right constant through their Obj properties, casts them to the
 * matching native filter types, converts the operator enum, and stores the resulting native
 * BinaryFilterExpression in obj. The four constructors differ only in the value type they pair
 * (boolean, date-time, numeric or string), so the left side, the operator and the constant must
 * share that type. The object constructor instead adopts a native expression that already exists.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2022.Filtering
{
    [Serializable]
    public class TBinaryFilterExpression : TFilterExpression, QuavoRio.Api.Filtering.IBinaryFilterExpression, QuavoRio.Api.Filtering.IFilterExpression, QuavoRio.Api.Filtering.IExpression, QuavoRio.Api.ITekla
    {
        public TBinaryFilterExpression(IBooleanFilterExpression Left, BooleanOperatorType Oper, IBooleanConstantFilterExpression Right)
        {
            // The operator crosses enum types by name: Enum.GetName looks up a native member name
            // for Oper, and Enum.Parse turns that name back into the native enum. If GetName finds
            // no name it returns null, and Parse then throws ArgumentNullException. A Left or
            // Right whose Obj is not of the cast native type throws InvalidCastException.
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression((global::Tekla.Structures.Filtering.BooleanFilterExpression)Left.Obj, (global::Tekla.Structures.Filtering.BooleanOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.BooleanOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.BooleanOperatorType), Oper)), (global::Tekla.Structures.Filtering.BooleanConstantFilterExpression)Right.Obj);
        }
        public TBinaryFilterExpression(IDateTimeFilterExpression Left, DateTimeOperatorType Oper, IDateTimeConstantFilterExpression Right)
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression((global::Tekla.Structures.Filtering.DateTimeFilterExpression)Left.Obj, (global::Tekla.Structures.Filtering.DateTimeOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.DateTimeOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.DateTimeOperatorType), Oper)), (global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression)Right.Obj);
        }
        public TBinaryFilterExpression(INumericFilterExpression Left, NumericOperatorType Oper, INumericConstantFilterExpression Right)
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression((global::Tekla.Structures.Filtering.NumericFilterExpression)Left.Obj, (global::Tekla.Structures.Filtering.NumericOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.NumericOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.NumericOperatorType), Oper)), (global::Tekla.Structures.Filtering.NumericConstantFilterExpression)Right.Obj);
        }
        public TBinaryFilterExpression(IStringFilterExpression Left, StringOperatorType Oper, IStringConstantFilterExpression Right)
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression((global::Tekla.Structures.Filtering.StringFilterExpression)Left.Obj, (global::Tekla.Structures.Filtering.StringOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.StringOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.StringOperatorType), Oper)), (global::Tekla.Structures.Filtering.StringConstantFilterExpression)Right.Obj);
        }
        public TBinaryFilterExpression(object obj) : base(obj)
        {
        }
    }
}
