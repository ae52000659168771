/*
 * Wraps a Tekla Structures BinaryFilterExpression that compares a typed filter field with a
 * constant of the same kind. Each typed constructor does three things: it unwraps both operands
 * through their Obj, casts them to the matching Tekla expression types, and translates the
 * operator enum. It then stores the built expression in obj. The object constructor instead adopts
 * an existing Tekla expression as it is.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2023.Filtering
{
    [Serializable]
    public class TBinaryFilterExpression : TFilterExpression, IBinaryFilterExpression
    {
        public TBinaryFilterExpression(IBooleanFilterExpression Left, BooleanOperatorType Oper, IBooleanConstantFilterExpression Right)
        {
            // Enum.GetName finds the Tekla operator member whose underlying value equals Oper's,
            // and Enum.Parse turns that name back into the Tekla enum. If no Tekla member shares
            // that value, GetName yields null and Parse throws. Left.Obj must hold a Tekla boolean
            // field and Right.Obj a boolean constant, or the casts throw InvalidCastException.
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression(
                (global::Tekla.Structures.Filtering.BooleanFilterExpression)Left.Obj,
                (global::Tekla.Structures.Filtering.BooleanOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.BooleanOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.BooleanOperatorType), Oper)),
                (global::Tekla.Structures.Filtering.BooleanConstantFilterExpression)Right.Obj);
        }
        public TBinaryFilterExpression(IDateTimeFilterExpression Left, DateTimeOperatorType Oper, IDateTimeConstantFilterExpression Right)
        {
            // The steps are the same for date fields; only the operand and operator types differ.
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression(
                (global::Tekla.Structures.Filtering.DateTimeFilterExpression)Left.Obj,
                (global::Tekla.Structures.Filtering.DateTimeOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.DateTimeOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.DateTimeOperatorType), Oper)),
                (global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression)Right.Obj);
        }
        public TBinaryFilterExpression(INumericFilterExpression Left, NumericOperatorType Oper, INumericConstantFilterExpression Right)
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression(
                (global::Tekla.Structures.Filtering.NumericFilterExpression)Left.Obj,
                (global::Tekla.Structures.Filtering.NumericOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.NumericOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.NumericOperatorType), Oper)),
                (global::Tekla.Structures.Filtering.NumericConstantFilterExpression)Right.Obj);
        }
        public TBinaryFilterExpression(IStringFilterExpression Left, StringOperatorType Oper, IStringConstantFilterExpression Right)
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression(
                (global::Tekla.Structures.Filtering.StringFilterExpression)Left.Obj,
                (global::Tekla.Structures.Filtering.StringOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.StringOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.StringOperatorType), Oper)),
                (global::Tekla.Structures.Filtering.StringConstantFilterExpression)Right.Obj);
        }
        public TBinaryFilterExpression(object obj) : base(obj) { }
    }
}
