namespace Jalvavel.Processes
{
	using System;

	/// <summary>
	/// Represents an attribut that has a boolean condition.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public abstract class ConditionalParamAttribute: Attribute
	{
		/// <summary>
		/// When overridden in a derived class,
		/// returns associated program parameter
		/// value.
		/// </summary>
		public abstract bool Value { get; }

		/// <summary>
		/// The default constructor.
		/// Initializes a new instance of the
		/// <see cref="ConditionalParamAttribute"/>
		/// class.
		/// </summary>
		protected ConditionalParamAttribute()
		{
		}
	}
}
