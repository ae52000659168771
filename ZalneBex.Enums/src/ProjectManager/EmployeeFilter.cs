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
		Supervisor,
		/// <summary>Employees employed on the current date; named by NormeLin.Base Employee_Factory (another version), tested with HasFlag, so a bit of its own.</summary>
		CurrentDate = 4,
		/// <summary>Head chefs included; named by NormeLin.Base Employee_Factory (another version), tested with HasFlag, so a bit of its own.</summary>
		IncludeHeadChef = 8,
		/// <summary>Locked employees (053's purchase-request import dialog, another version); chosen value, a bit of its own.</summary>
		Locked = 16
	}
}
