namespace Jalvavel.Processes
{
	using System;

	/// <summary>
	/// Represents the default width of a field in a data table.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class DefaultWidthAttribute: Attribute
	{
		/// <summary>
		/// The default width field.
		/// </summary>
		private readonly int defaultWidth;

		/// <summary>
		/// Gets associated width.
		/// </summary>
		public int DefaultWidth
		{
			get { return defaultWidth; }
		}

		/// <summary>
		/// Initializes a new 
		/// instance of the <see cref="DefaultWidthAttribute"/>
		/// class.
		/// </summary>
		/// <param name="defaultWidth">The default width.</param>
		public DefaultWidthAttribute(int defaultWidth = 80)
		{
			// Without an argument the width is 80.
			this.defaultWidth = defaultWidth;
		}
	}
}
