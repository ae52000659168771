/*
 * Wraps the library's part phase filter expression; unlike the assembly phase, it derives from the
 * numeric filter expression.
 */
using QuavoRio.Api.Filtering.Categories.PartFilterExpressions;
using System;

namespace QuavoRio.V2021.Filtering.Categories.PartFilterExpressions
{
    [Serializable]
    public class TPhase : TNumericFilterExpression
        , IPhase
    {

        public TPhase() { obj = new global::Tekla.Structures.Filtering.Categories.PartFilterExpressions.Phase(); }

        public TPhase(object obj) : base(obj) { }
    }
}
