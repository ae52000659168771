/*
 * Wraps the Tekla Structures assembly position-number filter expression as a string filter
 * expression, creating the library object when built without arguments.
 */
using QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions;
using System;

namespace QuavoRio.V2021.Filtering.Categories.AssemblyFilterExpressions
{
    [Serializable]
    public class TPositionNumber : TStringFilterExpression
        , IPositionNumber
    {

        public TPositionNumber() { obj = new global::Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions.PositionNumber(); }

        public TPositionNumber(object obj) : base(obj) { }
    }
}
