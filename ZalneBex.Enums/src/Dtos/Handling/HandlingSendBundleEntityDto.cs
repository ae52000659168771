using System.Collections.Generic;

namespace ZalneBex.Handling
{
	/// <summary>
	/// A bundle a handling workstation sends back: its id and its bars.
	/// </summary>
	public class HandlingSendBundleEntityDto
	{
		public int Id { get; set; }

		public List<HandlingNestingEntityDto> Nestings { get; set; }
	}
}
