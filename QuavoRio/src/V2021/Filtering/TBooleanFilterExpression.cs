/*
 * Types a wrapped object as a boolean filter expression; the protected constructor leaves obj null
 * for subclasses to set.
 */
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2021.Filtering {

   [System.Serializable()]
   public class TBooleanFilterExpression : TDataFilterExpression, QuavoRio.Api.Filtering.IBooleanFilterExpression {
      protected TBooleanFilterExpression()  {
      }
      public TBooleanFilterExpression(object obj) 
      : base(obj) {
      }
   }
}
