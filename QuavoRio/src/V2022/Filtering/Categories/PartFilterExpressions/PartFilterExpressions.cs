/*
 * Wraps the part-level Phase and PositionNumber filter expressions of Tekla Structures; here Phase
 * derives from TNumericFilterExpression while PositionNumber stays a string expression.
 * Parameterless constructors create the library object after the base constructor runs; object
 * constructors adopt an existing one.
 */
using QuavoRio.Api.Filtering.Categories.PartFilterExpressions;
using System;

namespace QuavoRio.V2022.Filtering.Categories.PartFilterExpressions
{
    [Serializable]
    public class TPhase : TNumericFilterExpression, IPhase
    {
        // Constructors
        public TPhase()
            : base()
        { obj = new global::Tekla.Structures.Filtering.Categories.PartFilterExpressions.Phase(); }
        public TPhase(object obj)
            : base(obj)
        { }
    }

    [Serializable]
    public class TPositionNumber : TStringFilterExpression, IPositionNumber
    {
        // Constructors
        public TPositionNumber()
            : base()
        { obj = new global::Tekla.Structures.Filtering.Categories.PartFilterExpressions.PositionNumber(); }
        public TPositionNumber(object obj)
            : base(obj)
        { }
    }
}
