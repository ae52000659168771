using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Base
{
	/// <summary>
	/// AllowMachining is 0 and is the default.
	/// </summary>
	public enum ToolingStatus
	{
		AllowMachining,
		DisableMachining,
		Subcontracting
	}
}
