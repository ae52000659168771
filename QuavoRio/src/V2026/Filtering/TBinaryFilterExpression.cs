/*
 * Builds a core binary filter expression from typed wrapper operands. Each typed constructor pairs
 * a left operand, an operator and a constant right operand of one value kind (boolean, date-time,
 * numeric or string). It unwraps both operands through their Obj and converts the operator into
 * the matching core enum. The object constructor wraps an existing core expression instead.
 */
using System;
using QuavoRio.Api.Filtering;

using Core = global::Tekla.Structures.Filtering;
using Tekla = QuavoRio.Api.Filtering;

namespace QuavoRio.V2026.Filtering
{
    [global::System.Serializable]
    public class TBinaryFilterExpression: TFilterExpression, Api.Filtering.IBinaryFilterExpression
    {
        /// <summary>
        /// Each operand's Obj is cast straight to the core type, so a wrapper holding another core
        /// type throws InvalidCastException. Enum.GetName returns null when it finds no core name,
        /// and Enum.Parse then throws.
        /// </summary>
        public TBinaryFilterExpression(Api.Filtering.IBooleanFilterExpression Left, Api.Filtering.BooleanOperatorType Oper, Api.Filtering.IBooleanConstantFilterExpression Right) { obj = new Core.BinaryFilterExpression((Core.BooleanFilterExpression)Left.Obj, (Core.BooleanOperatorType)Enum.Parse(typeof(Core.BooleanOperatorType), Enum.GetName(typeof(Core.BooleanOperatorType), Oper)), (Core.BooleanConstantFilterExpression)Right.Obj); }
        public TBinaryFilterExpression(Api.Filtering.IDateTimeFilterExpression Left, Api.Filtering.DateTimeOperatorType Oper, Api.Filtering.IDateTimeConstantFilterExpression Right) { obj = new Core.BinaryFilterExpression((Core.DateTimeFilterExpression)Left.Obj, (Core.DateTimeOperatorType)Enum.Parse(typeof(Core.DateTimeOperatorType), Enum.GetName(typeof(Core.DateTimeOperatorType), Oper)), (Core.DateTimeConstantFilterExpression)Right.Obj); }
        public TBinaryFilterExpression(Api.Filtering.INumericFilterExpression Left, Api.Filtering.NumericOperatorType Oper, Api.Filtering.INumericConstantFilterExpression Right) { obj = new Core.BinaryFilterExpression((Core.NumericFilterExpression)Left.Obj, (Core.NumericOperatorType)Enum.Parse(typeof(Core.NumericOperatorType), Enum.GetName(typeof(Core.NumericOperatorType), Oper)), (Core.NumericConstantFilterExpression)Right.Obj); }
        public TBinaryFilterExpression(Api.Filtering.IStringFilterExpression Left, Api.Filtering.StringOperatorType Oper, Api.Filtering.IStringConstantFilterExpression Right) { obj = new Core.BinaryFilterExpression((Core.StringFilterExpression)Left.Obj, (Core.StringOperatorType)Enum.Parse(typeof(Core.StringOperatorType), Enum.GetName(typeof(Core.StringOperatorType), Oper)), (Core.StringConstantFilterExpression)Right.Obj); }
        /// <summary>
        /// Wraps an existing core object as it is, without building a new expression.
        /// </summary>
        public TBinaryFilterExpression(object obj) : base(obj) { }
    }
}
