/*
 * Builds a Tekla BinaryFilterExpression that compares a data expression with a constant of the
 * same kind, for boolean, date-time, numeric and string operands. Each typed constructor unwraps
 * its two arguments through Obj, casts them to the matching Tekla classes, converts the operator
 * enum to the Tekla operator enum and stores the new Tekla object in obj. The object constructor
 * instead adopts an object that was built elsewhere.
 */
using QuavoRio.Api.Filtering;
using Tekla.Structures.Filtering;

namespace QuavoRio.V2020.Filtering
{
    [System.Serializable]
    public class TBinaryFilterExpression : TFilterExpression, IBinaryFilterExpression
    {
        public TBinaryFilterExpression(
        Api.Filtering.IBooleanFilterExpression Left,
        Api.Filtering.
        BooleanOperatorType Oper,
        Api.Filtering.IBooleanConstantFilterExpression Right) : base()
        {
            // The operator is matched by numeric value. Enum.GetName finds the Tekla member with
            // the same underlying value as Oper, and Enum.Parse turns that name back into the
            // Tekla enum. So if Oper's value were 3, the Tekla member numbered 3 is used whatever
            // it is called. A value with no Tekla member gives a null name, and Enum.Parse then
            // throws.
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression(
            (global::Tekla.Structures.Filtering.BooleanFilterExpression)Left.Obj,
            (global::Tekla.Structures.Filtering.BooleanOperatorType)System.Enum.Parse(typeof(global::Tekla.Structures.Filtering.BooleanOperatorType), System.Enum.GetName(typeof(global::Tekla.Structures.Filtering.BooleanOperatorType), Oper)),
            (global::Tekla.Structures.Filtering.BooleanConstantFilterExpression)Right.Obj);
        }

        public TBinaryFilterExpression(
        Api.Filtering.IDateTimeFilterExpression Left,
        Api.Filtering.
        DateTimeOperatorType Oper,
        Api.Filtering.IDateTimeConstantFilterExpression Right) : base()
        {
            // Left and Right must wrap Tekla date-time expressions; any other wrapped type makes
            // the cast throw InvalidCastException.
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression(
            (global::Tekla.Structures.Filtering.DateTimeFilterExpression)Left.Obj,
            (global::Tekla.Structures.Filtering.DateTimeOperatorType)System.Enum.Parse(typeof(global::Tekla.Structures.Filtering.DateTimeOperatorType), System.Enum.GetName(typeof(global::Tekla.Structures.Filtering.DateTimeOperatorType), Oper)),
            (global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression)Right.Obj);
        }

        public TBinaryFilterExpression(
        Api.Filtering.INumericFilterExpression Left,
        Api.Filtering.
        NumericOperatorType Oper,
        Api.Filtering.INumericConstantFilterExpression Right) : base()
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression(
            (global::Tekla.Structures.Filtering.NumericFilterExpression)Left.Obj,
            (global::Tekla.Structures.Filtering.NumericOperatorType)System.Enum.Parse(typeof(global::Tekla.Structures.Filtering.NumericOperatorType), System.Enum.GetName(typeof(global::Tekla.Structures.Filtering.NumericOperatorType), Oper)),
            (global::Tekla.Structures.Filtering.NumericConstantFilterExpression)Right.Obj);
        }

        public TBinaryFilterExpression(
        Api.Filtering.IStringFilterExpression Left,
        Api.Filtering.
        StringOperatorType Oper,
        Api.Filtering.IStringConstantFilterExpression Right) : base()
        {
            obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression(
            (global::Tekla.Structures.Filtering.StringFilterExpression)Left.Obj,
            (global::Tekla.Structures.Filtering.StringOperatorType)System.Enum.Parse(typeof(global::Tekla.Structures.Filtering.StringOperatorType), System.Enum.GetName(typeof(global::Tekla.Structures.Filtering.StringOperatorType), Oper)),
            (global::Tekla.Structures.Filtering.StringConstantFilterExpression)Right.Obj);
        }

        /// <summary>
        /// Hands the given object to the base constructor; no cast or type check happens here.
        /// </summary>
        public TBinaryFilterExpression(object obj) : base(obj)
        {
        }
    }
}
