using System.Collections.Generic;

namespace ZalneBex.Handling
{
	/// <summary>
	/// A bundle a handling workstation works on, with the nesting bars of its processing.
	/// </summary>
	public class HandlingBundleEntityDto : IHandlingBundleProcessingEntityDto
	{
		public int ProcessingId { get; set; }

		public int Number { get; set; }

		public string JobNumber { get; set; }

		public string CuttingSheet { get; set; }

		public string ProfileName { get; set; }

		public string MaterialName { get; set; }

		public string TreatmentName { get; set; }

		public string PaintingName { get; set; }

		public double Length { get; set; }

		public int BarQuantity { get; set; }

		public string NextWorkstation { get; set; }

		public bool Sent { get; set; }

		public List<IHandlingNestingEntityDto> Nestings { get; set; }
	}
}
