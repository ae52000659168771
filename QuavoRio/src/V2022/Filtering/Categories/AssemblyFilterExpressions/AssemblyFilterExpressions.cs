/*
 * Wraps the assembly-level Phase and PositionNumber filter expressions of Tekla Structures as
 * string filter expressions. Each parameterless constructor first runs TStringFilterExpression's
 * protected constructor, then stores a new library expression in obj; each object constructor
 * adopts an existing one.
 */
using QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions;
using System;

namespace QuavoRio.V2022.Filtering.Categories.AssemblyFilterExpressions
{
    [Serializable]
    public class TPhase : TStringFilterExpression, IPhase
    {
        // Constructors
        public TPhase()
            : base()
        { obj = new global::Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions.Phase(); }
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
        { obj = new global::Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions.PositionNumber(); }
        public TPositionNumber(object obj)
            : base(obj)
        { }
    }
}
