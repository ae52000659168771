using ValvoNia.Base.Attributes;

namespace Jalvavel.Interfaces.Plm.Step
{
	/// <summary>
	/// Folder mode to write step files: no subfolder, one subfolder one project or one subfolder for selected entities.
	/// </summary>
	public enum FolderMode
	{
		/// <summary>
		/// No subfolders, all step files are written at the root of the export folders.
		/// </summary>
		[TradKeyWord("Pas de sous-dossier")]
		NoSubFolder,
		/// <summary>
		/// All step files are rooted in subfolder with project ID as name.
		/// </summary>
		[TradKeyWord("Un dossier par affaire")]
		OneFolderPerProject,
		/// <summary>
		/// All step files are rooted in one subfolder for the selection.
		/// </summary>
		[TradKeyWord("Un dossier par selection")]
		OneFolderPerSelection,
	}
}
