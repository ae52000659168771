using System;

namespace ValvoNia.Base.Exceptions
{
	/// <summary>
	/// Thrown when a query that must return exactly one row returns none or several.
	/// </summary>
	public class Sp_NonValidNumberOfRowException : Exception
	{
		public Sp_NonValidNumberOfRowException() : base("The query did not return exactly one row.")
		{
		}
	}
}
