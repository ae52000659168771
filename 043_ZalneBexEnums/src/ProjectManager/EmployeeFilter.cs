using System.ComponentModel;
using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.ProjectManager
{
	/// <summary>
	/// The Description strings are the display labels.
	/// </summary>
	public enum EmployeeFilter
	{
		[Description("None")]
		None,
		[Description("Présent")]
		Present,
		[Description("Superviseur")]
		Supervisor
	}
}
