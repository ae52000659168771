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
		FinishedPartsOrMasterParts,
		// Other-version members that Jalvavel.Logic's BaseInfoService names: aliases where the name pins the member, else own values (chosen).
		Unknown = 5,
		Undefined = Unknown
	}
}
