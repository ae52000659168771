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
		Subcontracting,
		/// <summary>Tooling status read from a row that holds none (NormeLin.Base PaintingMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
		Production = 3,
		// Other-version members that Jalvavel.Logic's BaseInfoService names: aliases where the name pins the member, else own values (chosen).
		Subcontract = Subcontracting,
		OutsourcedTool = Subcontracting,
		Unknown = 4,
		Undefined = Unknown
	}
}
