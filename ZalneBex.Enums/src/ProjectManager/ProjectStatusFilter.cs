using System;

namespace ZalneBex.Enums.ProjectManager
{
	/// <summary>
	/// Bit flags that combine, e.g. Creation|Evaluation = 3. None is 0 and matches nothing.
	/// </summary>
	[Flags]
	public enum ProjectStatusFilter
	{
		None = 0,
		Creation = 1,
		Evaluation = 2,
		Aborted = 4,
		Purchase = 8,
		ToProduce = 16,
		Production = 32,
		Finished = 64,
		Archived = 128,
		/// <summary>The projects still running (not aborted, finished or archived); the default filter GarteVia.API's project and nesting routes name (another version).</summary>
		AnyActive = Creation | Evaluation | Purchase | ToProduce | Production,
		/// <summary>Every project status: the filter 053's stock options screen lists projects with when its state selector is hidden (another version's name).</summary>
		All = Creation | Evaluation | Aborted | Purchase | ToProduce | Production | Finished | Archived
	}
}
