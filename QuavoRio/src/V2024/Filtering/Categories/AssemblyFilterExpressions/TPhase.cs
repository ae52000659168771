/*
 * Wraps Tekla's assembly Phase filter expression as a string-typed expression, either created new
 * or around an existing Tekla object.
 */
using System;

namespace QuavoRio.V2024.Filtering.Categories.AssemblyFilterExpressions
{
    [Serializable]
    public class TPhase : TStringFilterExpression, QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions.IPhase
    {
        public TPhase()
        {
            obj = new global::Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions.Phase();
        }

        public TPhase(object obj) : base(obj)
        {
        }
    }
}
