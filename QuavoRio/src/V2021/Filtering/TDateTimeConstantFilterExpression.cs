/*
 * Wraps a Tekla DateTimeConstantFilterExpression holding a fixed DateTime, the right operand of
 * the date-time TBinaryFilterExpression.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2021.Filtering {
   [Serializable()]
   public class TDateTimeConstantFilterExpression : TDataFilterExpression, QuavoRio.Api.Filtering.IDateTimeConstantFilterExpression {
      public TDateTimeConstantFilterExpression(DateTime Value) {
         obj = new global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression((DateTime)Value);
      }
      /// <summary>
      /// Value and Provider go to Tekla as given, with no conversion here.
      /// </summary>
      public TDateTimeConstantFilterExpression(DateTime Value, IFormatProvider Provider) {
         obj = new global::Tekla.Structures.Filtering.DateTimeConstantFilterExpression(Value, (IFormatProvider)Provider);
      }
      public TDateTimeConstantFilterExpression(object obj) 
      : base(obj) {
      }
   }
}
