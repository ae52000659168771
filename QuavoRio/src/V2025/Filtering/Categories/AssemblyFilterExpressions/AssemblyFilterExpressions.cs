/*
 * Wraps the assembly-level Phase and PositionNumber filter expressions. Each default constructor
 * creates a new library expression, and the object constructor adopts an existing one. Phase is
 * typed here as a string expression.
 */
using System;
using QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions;
using TSFilAseExp = Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions;

namespace QuavoRio.V2025.Filtering.Categories.AssemblyFilterExpressions
{
    [Serializable]
    public class TPhase : TStringFilterExpression, IPhase
    {

        public TPhase()
		{
			obj = new TSFilAseExp.Phase ();
		}

		public TPhase(object obj) : base(obj)
		{
		}

	}//TPhase
    [Serializable]
    public class TPositionNumber : TStringFilterExpression, IPositionNumber
    {

        public TPositionNumber()
		{
			obj = new TSFilAseExp.PositionNumber ();
		}

		public TPositionNumber(object obj) : base(obj)
		{
		}

	}//TPositionNumber
}
