/*
 * Wraps one Tekla BinaryFilterExpressionItem, the entry type that
 * TBinaryFilterExpressionCollection stores, built from a filter expression with or without a
 * binary filter operator.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2021.Filtering {

   [System.Serializable()]
   public class TBinaryFilterExpressionItem : TExpression, QuavoRio.Api.Filtering.IBinaryFilterExpressionItem {
      /// <summary>
      /// FilterExpression.Obj is cast to the Tekla FilterExpression type, so it must wrap one.
      /// </summary>
      public TBinaryFilterExpressionItem(TFilterExpression FilterExpression) {
         obj = new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj);
      }
      public TBinaryFilterExpressionItem(TFilterExpression FilterExpression, BinaryFilterOperatorType BinaryFilterItemOperatorType) {
         // The operator converts by name, as in TBinaryFilterExpression: Enum.GetName against the
         // Tekla enum, then Enum.Parse.
         obj = new global::Tekla.Structures.Filtering.BinaryFilterExpressionItem((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj, (global::Tekla.Structures.Filtering.BinaryFilterOperatorType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.BinaryFilterOperatorType), System.Enum.GetName(typeof(global::Tekla.Structures.Filtering.BinaryFilterOperatorType), BinaryFilterItemOperatorType)));
      }
      public TBinaryFilterExpressionItem(object obj) 
      : base(obj) {
      }
   }
}
