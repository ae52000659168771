/*
 * Wraps Tekla's part Phase filter expression, which is numeric, unlike the assembly one, and so
 * pairs with numeric constants.
 */
using System;

namespace QuavoRio.V2024.Filtering.Categories.PartFilterExpressions
{
    [Serializable]
    public class TPhase : TNumericFilterExpression, QuavoRio.Api.Filtering.Categories.PartFilterExpressions.IPhase
    {
        public TPhase()
        {
            obj = new global::Tekla.Structures.Filtering.Categories.PartFilterExpressions.Phase();
        }

        public TPhase(object obj) : base(obj)
        {
        }
    }
}
