/*
 * Wraps the part-level Phase and PositionNumber filter expressions. Default constructors create a
 * new library expression, and object constructors adopt one. Here Phase is numeric, while
 * PositionNumber stays a string.
 */
using System;
using QuavoRio.Api.Filtering.Categories.PartFilterExpressions;
using TSFilPartExp = Tekla.Structures.Filtering.Categories.PartFilterExpressions;

namespace QuavoRio.V2025.Filtering.Categories.PartFilterExpressions
{
    [Serializable]
    public class TPhase : TNumericFilterExpression, IPhase
    {

        public TPhase()
		{
			obj = new TSFilPartExp.Phase ();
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
			obj = new TSFilPartExp.PositionNumber ();
		}

		public TPositionNumber(object obj) : base(obj)
		{
		}

	}//TPositionNumber
}
