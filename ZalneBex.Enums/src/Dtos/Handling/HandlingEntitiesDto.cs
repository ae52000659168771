using System.Collections.Generic;

namespace ZalneBex.Handling
{
	/// <summary>
	/// The entities a handling workstation works on.
	/// </summary>
	public class HandlingEntitiesDto : IHandlingEntitiesDto
	{
		public List<IHandlingBundleProcessingEntityDto> Bundles { get; set; }
	}
}
