/*
 * Wraps the part position-number filter expression of Tekla Structures as a string filter
 * expression; the object constructor wraps an existing instance.
 */
using QuavoRio.Api.Filtering.Categories.PartFilterExpressions;
using System;

namespace QuavoRio.V2021.Filtering.Categories.PartFilterExpressions
{
    [Serializable]
    public class TPositionNumber : TStringFilterExpression
        , IPositionNumber
    {

        public TPositionNumber() { obj = new global::Tekla.Structures.Filtering.Categories.PartFilterExpressions.PositionNumber(); }

        public TPositionNumber(object obj) : base(obj) { }
    }
}
