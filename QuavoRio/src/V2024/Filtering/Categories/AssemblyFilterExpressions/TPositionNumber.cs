/*
 * Wraps Tekla's assembly PositionNumber filter expression as a string-typed expression. The
 * parameterless constructor creates a new one, and the other constructor wraps an existing object.
 */
using System;
namespace QuavoRio.V2024.Filtering.Categories.AssemblyFilterExpressions
{
    [Serializable]
    public class TPositionNumber : TStringFilterExpression, QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions.IPositionNumber
    {
        public TPositionNumber()
        {
            obj = new global::Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions.PositionNumber();
        }

        public TPositionNumber(object obj) : base(obj) { }
    }
}
