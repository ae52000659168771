/*
 * Builds a Tekla BinaryFilterExpression from a left operand, an operator and a constant right
 * operand, and keeps it in obj. The boolean, date-time, numeric and string constructors each pair
 * a typed left expression with the matching operator enum and constant type, so mixed kinds do not
 * compile. The object constructor wraps an existing expression instead of building one.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2021.Filtering {

   [System.Serializable()]
   public class TBinaryFilterExpression : TFilterExpression, QuavoRio.Api.Filtering.IBinaryFilterExpression {
      /// <summary>
      /// Left.Obj and Right.Obj must wrap the Tekla boolean types or the casts throw. Oper crosses
      /// over by name: Enum.GetName looks it up against the Tekla enum, and Enum.Parse turns that
      /// name into the Tekla value, throwing if no name was found.
      /// </summary>
      public TBinaryFilterExpression(IBooleanFilterExpression Left, BooleanOperatorType Oper, IBooleanConstantFilterExpression Right)  {
         obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression((global::Tekla.Structures.Filtering.BooleanFilterExpression)Left.Obj, (global::Tekla.Structures.Filtering.BooleanOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.BooleanOperatorType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.BooleanOperatorType), Oper)), (global::Tekla.Structures.Filtering.BooleanConstantFilterExpression)Right.Obj);
      }
      /// <summary>
      /// Same casts and name-based operator conversion as the boolean constructor, here with the
      /// date-time types.
      /// </summary>
      public TBinaryFilterExpression(IDateTimeFilterExpression Left, DateTimeOperatorType Oper, IDateTimeConstantFilterExpression Right)  {
         obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression((global::Tekla.Structures.Filtering.DateTimeFilterExpression)Left.Obj, (global::Tekla.Structures.Filtering.DateTimeOperatorType)System.Enum.Parse(typeof(global::Tekla.Structures.Filtering.DateTimeOperatorType), System.Enum.GetName(typeof(global::Tekla.Structures.Filtering.DateTimeOperatorType), Oper)), (global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression)Right.Obj);
      }
      public TBinaryFilterExpression(INumericFilterExpression Left, NumericOperatorType Oper, INumericConstantFilterExpression Right)  {
         obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression((global::Tekla.Structures.Filtering.NumericFilterExpression)Left.Obj, (global::Tekla.Structures.Filtering.NumericOperatorType)System.Enum.Parse(typeof(global::Tekla.Structures.Filtering.NumericOperatorType), System.Enum.GetName(typeof(global::Tekla.Structures.Filtering.NumericOperatorType), Oper)), (global::Tekla.Structures.Filtering.NumericConstantFilterExpression)Right.Obj);
      }
      public TBinaryFilterExpression(IStringFilterExpression Left, StringOperatorType Oper, IStringConstantFilterExpression Right)  {
         obj = new global::Tekla.Structures.Filtering.BinaryFilterExpression((global::Tekla.Structures.Filtering.StringFilterExpression)Left.Obj, (global::Tekla.Structures.Filtering.StringOperatorType)System.Enum.Parse(typeof(global::Tekla.Structures.Filtering.StringOperatorType), System.Enum.GetName(typeof(global::Tekla.Structures.Filtering.StringOperatorType), Oper)), (global::Tekla.Structures.Filtering.StringConstantFilterExpression)Right.Obj);
      }
      public TBinaryFilterExpression(object obj) 
      : base(obj) {
      }

   }
}
