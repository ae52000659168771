/*
 * Wraps the library assembly Phase filter expression as a string filter expression; the default
 * constructor creates a new Phase, and the object constructor wraps an existing one.
 */
using System;
using Api=QuavoRio.Api;

namespace QuavoRio.V2023.Filtering.Categories.AssemblyFilterExpressions
{
	/// <summary>
	/// Summary description for TPhase.
	/// </summary>
	[Serializable]
	public class TPhase 
		: TStringFilterExpression,Api.Filtering.Categories.AssemblyFilterExpressions.IPhase
	{
		public TPhase()
		{
			this.obj = new global::Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions.Phase();
		}
		public TPhase(object obj)
			:base(obj)
		{
		}
	}
}
