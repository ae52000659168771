/*
 * Wraps Tekla's part PositionNumber filter expression as a string-typed expression, either newly
 * created or around a given Tekla object.
 */
using System;

namespace QuavoRio.V2024.Filtering.Categories.PartFilterExpressions
{
    [Serializable]
    public class TPositionNumber : TStringFilterExpression, QuavoRio.Api.Filtering.Categories.PartFilterExpressions.IPositionNumber
    {
        public TPositionNumber()
        {
            obj = new global::Tekla.Structures.Filtering.Categories.PartFilterExpressions.PositionNumber();
        }

        public TPositionNumber(object obj) : base(obj) { }
    }
}
