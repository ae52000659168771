namespace Jalvavel.Processes
{
	using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// Represents the consummes attribut for swagger specification.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class SwaggerConsumesAttribute: Attribute
	{
		/// <summary>
		/// The content types.
		/// </summary>
		private readonly IEnumerable<string> contentTypes;

		/// <summary>
		/// Gets the consummes content types.
		/// </summary>
		public IEnumerable<string> ContentTypes
		{
			get { return contentTypes; }
		}

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		/// <param name="contentTypes">The content types.</param>
		public SwaggerConsumesAttribute(params string[] contentTypes)
		{
			// The array is stored as given; with no arguments it is empty, not null.
			this.contentTypes = contentTypes;
		}
	}
}
