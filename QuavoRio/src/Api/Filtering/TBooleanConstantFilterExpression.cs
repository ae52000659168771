using System;

namespace QuavoRio.Api.Filtering
{
	/// <summary>
	/// BooleanConstantFilterExpression is used to create a boolean constant.
	/// pakkaa Tekla.Structures.Filtering.BooleanConstantFilterExpression
	/// </summary>
	[Serializable]
	public class TBooleanConstantFilterExpression : TDataFilterExpression, IBooleanConstantFilterExpression
	{
		/// <summary>
		/// Constructs an object of BooleanConstantFilterExpression with the class variables.
		/// </summary>
		/// <param name="Value">Content of new boolean constant.</param>
		public TBooleanConstantFilterExpression(bool Value)
		{
		}

		/// <summary>
		/// Constructs an object of BooleanConstantFilterExpression with the class variables.
		/// </summary>
		/// <param name="Value">Content of new boolean constant.</param>
		/// <param name="Provider">Culture Info.</param>
		public TBooleanConstantFilterExpression(bool Value, IFormatProvider Provider)
		{
		}

		/// <summary>
		/// The wrapped constant goes to TDataFilterExpression. The bool overloads above do not
		/// store Value or Provider.
		/// </summary>
		public TBooleanConstantFilterExpression(object obj)
			: base(obj)
		{
		}
	}
}
