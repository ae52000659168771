using System.Collections.Generic;

namespace ZalneBex.Handling
{
	/// <summary>
	/// A bundle a handling workstation works on, with the nesting bars of its processing.
	/// </summary>
	public interface IHandlingBundleProcessingEntityDto
	{
		int ProcessingId { get; set; }

		List<IHandlingNestingEntityDto> Nestings { get; set; }
	}
}
