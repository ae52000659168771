/*
 * Wraps a Tekla BooleanConstantFilterExpression holding a fixed bool, the right operand of the
 * boolean TBinaryFilterExpression.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2021.Filtering {
   [System.Serializable()]
   public class TBooleanConstantFilterExpression : TDataFilterExpression, QuavoRio.Api.Filtering.IBooleanConstantFilterExpression {
      /// <summary>
      /// The implicit base call chain ends in TExpression(), which sets obj to null; this body then
      /// replaces it.
      /// </summary>
      public TBooleanConstantFilterExpression(bool Value) {
         obj = new global::Tekla.Structures.Filtering.BooleanConstantFilterExpression((bool)Value);
      }
      public TBooleanConstantFilterExpression(bool Value, IFormatProvider Provider) {
         obj = new global::Tekla.Structures.Filtering.BooleanConstantFilterExpression((bool)Value, (IFormatProvider)Provider);
      }
      public TBooleanConstantFilterExpression(object obj) 
      : base(obj) {
      }
   }
}
