/*
 * Bit flags for what a contract is expanded with: None (0) or Projects (1).
 */
using System;

namespace ZalneBex.Enums.ProjectManager
{
	[Flags]
	public enum ContractExpandMode
	{
		None = 0,
		Projects = 1
	}
}
