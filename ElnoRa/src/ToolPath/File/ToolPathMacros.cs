// ReSharper disable InconsistentNaming

namespace ElnoRa.ToolPath.File
{
	/// <summary>
	/// Macro codes; Aucun is 0. INTC10 and ESTC10 both have the value 10, so converting 10 back to
	/// a name can give either. ToolPathTypeMacro tells the two families apart.
	/// </summary>
	public enum ToolPathMacros
	{
		Aucun, INTC05 = 5, INTC06 = 6, INTC08 = 8, INTC09 = 9,
		INTC10 = 10, INTC11 = 11, INTC20 = 20, INTC53 = 53, INTC54 = 54, INTC55 = 55,
		ESTC01 = 1, ESTC03 = 3, ESTC10 = 10,
		// Drawn by ToolPathMilling (DrawEstc04); its value follows the ESTCnn = nn rule of the others.
		ESTC04 = 4
	}
}
