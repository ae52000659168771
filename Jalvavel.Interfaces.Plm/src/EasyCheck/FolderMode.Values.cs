/*
 * Subfolder layouts, each tagged with a TradKeyWord text key; NoSubFolder is 0, the default.
 */
using ValvoNia.Base.Attributes;

namespace Jalvavel.Interfaces.Plm.EasyCheck
{
	public enum FolderMode
	{
		[TradKeyWord("Pas de sous-dossier")]
		NoSubFolder,
		[TradKeyWord("Un dossier par affaire")]
		OneFolderPerProject,
		[TradKeyWord("Un dossier par selection")]
		OneFolderPerSelection
	}
}
