/*
 * Builds a Tekla binary filter expression that compares a left data expression with a constant of
 * the same kind, with one constructor each for boolean, date-time, numeric and string operands.
 * Each typed constructor unwraps both operands through Obj and casts them to the matching Tekla
 * types. It also converts the operator enum into Tekla's enum before calling the Tekla
 * constructor. The result is itself a filter expression, so it can go into a binary filter
 * expression item or collection, or be set on a filter.
 */
using System;

namespace QuavoRio.V2024.Filtering
{
    [Serializable]
    public class TBinaryFilterExpression : TFilterExpression, QuavoRio.Api.Filtering.IBinaryFilterExpression
    {
        public TBinaryFilterExpression(QuavoRio.Api.Filtering.IBooleanFilterExpression Left, QuavoRio.Api.Filtering.BooleanOperatorType Oper, QuavoRio.Api.Filtering.IBooleanConstantFilterExpression Right)
        {
            // Here and in the other typed constructors, the operator is mapped by value and then
            // by name. GetName finds the Tekla member whose numeric value equals Oper's, and Parse
            // turns that name back into the Tekla enum. If no Tekla member has that value, GetName
            // returns null and Parse throws. The operand casts throw InvalidCastException when Obj
            // does not hold the expected Tekla type.
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression((global::Tekla.Structures.Filtering.BooleanFilterExpression)Left.Obj, (global::Tekla.Structures.Filtering.BooleanOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.BooleanOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.BooleanOperatorType), Oper)), (global::Tekla.Structures.Filtering.BooleanConstantFilterExpression)Right.Obj);
        }
        public TBinaryFilterExpression(QuavoRio.Api.Filtering.IDateTimeFilterExpression Left, QuavoRio.Api.Filtering.DateTimeOperatorType Oper, QuavoRio.Api.Filtering.IDateTimeConstantFilterExpression Right)
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression((global::Tekla.Structures.Filtering.DateTimeFilterExpression)Left.Obj, (global::Tekla.Structures.Filtering.DateTimeOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.DateTimeOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.DateTimeOperatorType), Oper)), (global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression)Right.Obj);
        }
        public TBinaryFilterExpression(QuavoRio.Api.Filtering.INumericFilterExpression Left, QuavoRio.Api.Filtering.NumericOperatorType Oper, QuavoRio.Api.Filtering.INumericConstantFilterExpression Right)
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression((global::Tekla.Structures.Filtering.NumericFilterExpression)Left.Obj, (global::Tekla.Structures.Filtering.NumericOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.NumericOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.NumericOperatorType), Oper)), (global::Tekla.Structures.Filtering.NumericConstantFilterExpression)Right.Obj);
        }
        public TBinaryFilterExpression(QuavoRio.Api.Filtering.IStringFilterExpression Left, QuavoRio.Api.Filtering.StringOperatorType Oper, QuavoRio.Api.Filtering.IStringConstantFilterExpression Right)
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression((global::Tekla.Structures.Filtering.StringFilterExpression)Left.Obj, (global::Tekla.Structures.Filtering.StringOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.StringOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.StringOperatorType), Oper)), (global::Tekla.Structures.Filtering.StringConstantFilterExpression)Right.Obj);
        }
        /// <summary>
        /// Wraps an existing Tekla binary expression without rebuilding it.
        /// </summary>
        public TBinaryFilterExpression(object obj) : base(obj) { }
    }
}
