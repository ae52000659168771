using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Base
{
	/// <summary>
	/// The last member covers either the finished or the master parts set.
	/// </summary>
	public enum ToolingPartType
	{
		AllParts,
		MasterParts,
		OtherParts,
		FinishedParts,
		FinishedPartsOrMasterParts
	}
}
