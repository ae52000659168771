/*
 * Macro kinds by default numbering: Null 0, Intc 1, Estc 2.
 */
namespace ElnoRa.ToolPath.File
{
	public enum ToolPathTypeMacro
	{
		Null, Intc, Estc
	}
}
