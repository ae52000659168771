// Missing piece of MacroImageBaseFolderRemoverProcess: the removal by macro detail ids (WsmacdIdCollection) that OnRun calls and no
// piece holds. Its sibling RemoveMacroImages collects the technology ids (WSMACT_ID, the image files' names) of a workstation's
// rows; this one collects those of the rows under the given macro details, then removes them the same way.
namespace Jalvavel.Processes.Plm.Macro;

using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.WsMacro;

public partial class MacroImageBaseFolderRemoverProcess
{
	private bool RemovingMacroImagesBasedOnWsMacdIdCollection(IEnumerable<int> wsmacdIds)
	{
		var wsmacdIdSet = new HashSet<int>(wsmacdIds);
		var wsmactIds = new HashSet<int>(
			WsMacroTechnology_Factory.GetAll(_connectionMsSql)
				.Where(wsMacTechRow => wsmacdIdSet.Contains(wsMacTechRow.WSMACD_ID.ToInt32()))
				.Select(wsMacTechRow => wsMacTechRow.WSMACT_ID.ToInt32())
		);
		Log(LogEventType.Debug, "Macro images of " + wsmacdIdSet.Count + " macro details: " + wsmactIds.Count);
		return RemoveMacroImageBasedOnWsmactIdCollection(wsmactIds);
	}
}
