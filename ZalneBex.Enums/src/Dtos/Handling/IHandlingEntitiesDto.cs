using System.Collections.Generic;

namespace ZalneBex.Handling
{
	/// <summary>
	/// The entities a handling workstation works on.
	/// </summary>
	public interface IHandlingEntitiesDto
	{
		List<IHandlingBundleProcessingEntityDto> Bundles { get; set; }
	}
}
