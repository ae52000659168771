/*
 * Represents an assembly phase filter expression, typed as a string expression. The parameterless
 * constructor wraps a new Tekla AssemblyFilterExpressions.Phase, and the object constructor wraps
 * an existing one. The part phase is numeric instead.
 */
using System;
using QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions;
using QuavoRio.V2020.Filtering;

namespace QuavoRio.V2020.Filtering.Categories.AssemblyFilterExpressions
{
	[Serializable]
	public class TPhase : TStringFilterExpression, IPhase, QuavoRio.Api.Filtering.IStringFilterExpression, QuavoRio.Api.Filtering.IDataFilterExpression, QuavoRio.Api.Filtering.IExpression, QuavoRio.Api.ITekla
	{
		public TPhase()
		{
			obj = new global::Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions.Phase();
		}

		public TPhase(object obj)
			: base(obj)
		{
		}
	}
}
