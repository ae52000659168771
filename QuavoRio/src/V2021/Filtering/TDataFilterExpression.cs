/*
 * Abstract middle layer for data filter expressions; its protected constructor leaves obj null
 * through TExpression().
 */
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2021.Filtering {

   [System.Serializable()]
   public abstract class TDataFilterExpression : TExpression, QuavoRio.Api.Filtering.IDataFilterExpression {
      protected TDataFilterExpression()  {
      }
      public TDataFilterExpression(object obj) 
      : base(obj) {
      }
   }
}
