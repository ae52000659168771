using ValvoNia.Base.Attributes;

namespace Jalvavel.Interfaces.Plm.Step
{
	/// <summary>
	/// File mode to write step files: file per entity or file per project.
	/// </summary>
	public enum FileMode
	{
		/// <summary>
		/// Each step is written on a single file.
		/// </summary>
		[TradKeyWord("Un fichier par entite")]
		OneFilePerEntity,
		/// <summary>
		/// Each steps are written in a single file. one by project.
		/// </summary>
		[TradKeyWord("Un fichier par affaire")]
		OneFilePerProject,
		/// <summary>
		/// All step are written in on unic file. Selection on the browser.
		/// </summary>
		[TradKeyWord("Un fichier par selection")]
		OneFilePerSelection,
	}
}
