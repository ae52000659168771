/*
 * Builds host binary filter expressions from this library's filter interfaces. Each typed
 * constructor pairs a left expression with an operator and a constant of the same kind: boolean,
 * date-time, numeric or string. It unwraps the two operands through their Obj, maps the operator
 * onto the host enum and stores the new host expression in the inherited obj field. The object
 * constructor instead hands an already built host object to the base class.
 */
using System;
using Ose=System.Enum;

namespace QuavoRio.V2019i.Filtering
{
    using Api=QuavoRio.Api.Filtering;

    [Serializable]
    public class TBinaryFilterExpression : TFilterExpression, Api.IBinaryFilterExpression
    {
        public TBinaryFilterExpression(Api.IBooleanFilterExpression Left, Api.BooleanOperatorType Oper, Api.IBooleanConstantFilterExpression Right):base()
        {
            // The operator is mapped by number, not by name. GetName finds the host member whose
            // underlying value equals Oper's, and Parse turns that name back into the host value.
            // For example, an Oper whose value is 2 becomes the host member numbered 2. If no host
            // member has that number, GetName returns null and Parse throws ArgumentNullException.
            obj=new global::Tekla.Structures.Filtering.BinaryFilterExpression(
            	(global::Tekla.Structures.Filtering.BooleanFilterExpression)Left.Obj, 
            	(global::Tekla.Structures.Filtering.BooleanOperatorType)Ose.Parse(
                    typeof(global::Tekla.Structures.Filtering.BooleanOperatorType),
                    Ose.GetName(typeof(global::Tekla.Structures.Filtering.BooleanOperatorType), Oper)
            	), 
            	(global::Tekla.Structures.Filtering.BooleanConstantFilterExpression)Right.Obj);
        }
        /// <summary>
        /// This uses the same mapping as the boolean form. A Left or Right whose Obj is not the
        /// matching host date-time type makes the cast throw InvalidCastException.
        /// </summary>
        public TBinaryFilterExpression(Api.IDateTimeFilterExpression Left, Api.DateTimeOperatorType Oper, Api.IDateTimeConstantFilterExpression Right):base()
        {
            obj=new global::Tekla.Structures.Filtering.BinaryFilterExpression(
            	(global::Tekla.Structures.Filtering.DateTimeFilterExpression)Left.Obj, 
                (global::Tekla.Structures.Filtering.DateTimeOperatorType)Ose.Parse(
                    typeof(global::Tekla.Structures.Filtering.DateTimeOperatorType),
                    Ose.GetName(typeof(global::Tekla.Structures.Filtering.DateTimeOperatorType), Oper)
                ), 
            	(global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression)Right.Obj);
        }
        public TBinaryFilterExpression(Api.INumericFilterExpression Left, Api.NumericOperatorType Oper, Api.INumericConstantFilterExpression Right):base()
        {
            obj=new global::Tekla.Structures.Filtering.BinaryFilterExpression(
            	(global::Tekla.Structures.Filtering.NumericFilterExpression)Left.Obj, 
                (global::Tekla.Structures.Filtering.NumericOperatorType)Ose.Parse(
                    typeof(global::Tekla.Structures.Filtering.NumericOperatorType),
                    Ose.GetName(typeof(global::Tekla.Structures.Filtering.NumericOperatorType), Oper)
                ), 
            	(global::Tekla.Structures.Filtering.NumericConstantFilterExpression)Right.Obj);
        }
        public TBinaryFilterExpression(Api.IStringFilterExpression Left, Api.StringOperatorType Oper, Api.IStringConstantFilterExpression Right):base()
        {
            obj=new global::Tekla.Structures.Filtering.BinaryFilterExpression(
            	(global::Tekla.Structures.Filtering.StringFilterExpression)Left.Obj, 
                (global::Tekla.Structures.Filtering.StringOperatorType)Ose.Parse(
                    typeof(global::Tekla.Structures.Filtering.StringOperatorType),
                    Ose.GetName(typeof(global::Tekla.Structures.Filtering.StringOperatorType), Oper)
                ), 
            	(global::Tekla.Structures.Filtering.StringConstantFilterExpression)Right.Obj);
        }
        /// <summary>
        /// Wraps an existing host object without building one; the base constructor receives it as
        /// given.
        /// </summary>
        public TBinaryFilterExpression(object obj):base(obj)
        {
        }
    }
}
