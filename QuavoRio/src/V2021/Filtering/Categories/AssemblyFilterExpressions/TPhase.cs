/*
 * Wraps the library's assembly phase filter expression as a string filter expression; the default
 * constructor creates the library object.
 */
using QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions;
using System;

namespace QuavoRio.V2021.Filtering.Categories.AssemblyFilterExpressions
{
    [Serializable]
    public class TPhase : TStringFilterExpression
        , IPhase
    {

        public TPhase() { obj = new global::Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions.Phase(); }

        public TPhase(object obj) : base(obj) { }
    }
}
