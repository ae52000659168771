/*
 * Roots the filtering wrappers: the parameterless constructor starts obj at null, and the other
 * stores the given object without a type check.
 */
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2021.Filtering {

   [System.Serializable()]
   public abstract class TExpression : QuavoRio.Api.Filtering.TExpression {
      protected TExpression() {
         obj = null;
      }
      public TExpression(object obj) {
         this.obj = obj;
      }
   }
}
