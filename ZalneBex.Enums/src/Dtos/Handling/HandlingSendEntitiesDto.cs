using System.Collections.Generic;

namespace ZalneBex.Handling
{
	/// <summary>
	/// The bundles a handling workstation sends back, with the length and tracking of each bar.
	/// </summary>
	public class HandlingSendEntitiesDto
	{
		public int WorkstationId { get; set; }

		public List<HandlingSendBundleEntityDto> Bundles { get; set; }
	}
}
