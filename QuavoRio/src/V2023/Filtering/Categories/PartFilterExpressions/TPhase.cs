/*
 * Wraps the library part Phase as a numeric filter expression, unlike the assembly TPhase, which
 * is a string one; the default constructor creates a new Phase.
 */
using System;
using Api=QuavoRio.Api;

namespace QuavoRio.V2023.Filtering.Categories.PartFilterExpressions
{
	/// <summary>
	/// Summary description for TPhase.
	/// </summary>
	[Serializable]
	public class TPhase 
		: TNumericFilterExpression,Api.Filtering.Categories.PartFilterExpressions.IPhase
	{
		public TPhase()
		{
			this.obj = new global::Tekla.Structures.Filtering.Categories.PartFilterExpressions.Phase();
		}
		public TPhase(object obj)
			:base(obj)
		{
		}
	}
}
