/*
 * Wraps the library assembly PositionNumber filter expression as a string filter expression; the
 * default constructor creates a new one, and the object constructor wraps an existing one.
 */
using System;
using Api=QuavoRio.Api;

namespace QuavoRio.V2023.Filtering.Categories.AssemblyFilterExpressions
{
	/// <summary>
	/// Summary description for TPositionNumber.
	/// </summary>
	[Serializable]
	public class TPositionNumber 
		: TStringFilterExpression,Api.Filtering.Categories.AssemblyFilterExpressions.IPositionNumber
	{
				public TPositionNumber()
		{
			this.obj = new global::Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions.PositionNumber();
		}
		public TPositionNumber(object obj) 
			:base(obj)
		{
		}
	}
}
