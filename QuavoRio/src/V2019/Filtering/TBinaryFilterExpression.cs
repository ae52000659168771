/*
 * Builds a Tekla BinaryFilterExpression and keeps it in the inherited obj field. The expression
 * compares a wrapped left operand with a wrapped constant right operand of one data type: boolean,
 * date-time, numeric or string. Each typed constructor unwraps both operands through their Obj
 * property and casts them to the matching Tekla classes. It then maps the wrapper operator enum
 * onto the Tekla one. The object constructor instead hands an existing Tekla expression to the
 * base.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace QuavoRio.V2019.Filtering
{
    [Serializable()]
    public class TBinaryFilterExpression : TFilterExpression, Api.Filtering.IBinaryFilterExpression
    {
        public TBinaryFilterExpression(Api.Filtering.IBooleanFilterExpression Left, Api.Filtering.BooleanOperatorType Oper, Api.Filtering.IBooleanConstantFilterExpression Right)
        {
            // The operator is mapped by numeric value, not by position. Enum.GetName finds the
            // Tekla member whose value equals Oper's value, and Enum.Parse turns that name back
            // into the Tekla enum, so an Oper whose value is 3 becomes the Tekla member numbered
            // 3. If no Tekla member has that value, the name is null and Enum.Parse throws. A
            // Left.Obj or Right.Obj of another Tekla class throws InvalidCastException.
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression((global::Tekla.Structures.Filtering.BooleanFilterExpression)Left.Obj, (global::Tekla.Structures.Filtering.BooleanOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.BooleanOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.BooleanOperatorType), Oper)), (global::Tekla.Structures.Filtering.BooleanConstantFilterExpression)Right.Obj);
        }

        public TBinaryFilterExpression(Api.Filtering.IDateTimeFilterExpression Left, Api.Filtering.DateTimeOperatorType Oper, Api.Filtering.IDateTimeConstantFilterExpression Right)
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression((global::Tekla.Structures.Filtering.DateTimeFilterExpression)Left.Obj, (global::Tekla.Structures.Filtering.DateTimeOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.DateTimeOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.DateTimeOperatorType), Oper)), (global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression)Right.Obj);
        }

        public TBinaryFilterExpression(Api.Filtering.INumericFilterExpression Left, Api.Filtering.NumericOperatorType Oper, Api.Filtering.INumericConstantFilterExpression Right)
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression((global::Tekla.Structures.Filtering.NumericFilterExpression)Left.Obj, (global::Tekla.Structures.Filtering.NumericOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.NumericOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.NumericOperatorType), Oper)), (global::Tekla.Structures.Filtering.NumericConstantFilterExpression)Right.Obj);
        }

        public TBinaryFilterExpression(Api.Filtering.IStringFilterExpression Left, Api.Filtering.StringOperatorType Oper, Api.Filtering.IStringConstantFilterExpression Right)
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression((global::Tekla.Structures.Filtering.StringFilterExpression)Left.Obj, (global::Tekla.Structures.Filtering.StringOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.StringOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.StringOperatorType), Oper)), (global::Tekla.Structures.Filtering.StringConstantFilterExpression)Right.Obj);
        }

        public TBinaryFilterExpression(object obj)
            : base(obj)
        { }
    }
}
