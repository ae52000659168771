/*
 * Types a wrapped object as a date-time filter expression, the left operand of
 * TBinaryFilterExpression; the protected constructor leaves obj null.
 */
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2021.Filtering{

   [System.Serializable()]
   public class TDateTimeFilterExpression : TDataFilterExpression, QuavoRio.Api.Filtering.IDateTimeFilterExpression {
      protected TDateTimeFilterExpression()  {
      }
      public TDateTimeFilterExpression(object obj)
      : base(obj) {
      }



   }
}
