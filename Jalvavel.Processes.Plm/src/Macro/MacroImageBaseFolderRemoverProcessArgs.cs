/*
 * Holds the inputs that choose what the removal process deletes. Each constructor fills one
 * selection mode, either a workstation id with technologies or an id collection. ForceDeletion is
 * the only settable member and overrides both modes.
 */
namespace Jalvavel.Processes.Plm.Macro;
using System.Collections.Generic;
using NormeLin;
using NormeLin.Plm.WsMacro;

public class MacroImageBaseFolderRemoverProcessArgs
{
	/// <summary>
	/// The -1 default, with no technologies, makes the process clear the whole folder.
	/// </summary>
	private int _workstationId = -1;

	private MacroTechnology[] _macroTechnologies = default!;

	/// <summary>
	/// Null unless the collection constructor is used; the process tests it for null to choose
	/// between the two modes.
	/// </summary>
	private IEnumerable<int> _wsmacdIdCollection = default!;

	private bool _forceDeletion = false;

	public int WorkstationId
	{
		get {
			return _workstationId;
		}
	}

	public MacroTechnology[] SelectedMacroTechnologies
	{
		get {
			return _macroTechnologies;
		}
	}

	public IEnumerable<int> WsmacdIdCollection
	{
		get {
			return _wsmacdIdCollection;
		}
	}

	/// <summary>
	/// Indicator that tells the process to delete the whole BaseMacroImageFolderPath.
	/// </summary>
	public bool ForceDeletion
	{
		get {
			return _forceDeletion;
		}
		set {
			_forceDeletion = value;
		}
	}

	public MacroImageBaseFolderRemoverProcessArgs(
		int workstationId
		, MacroTechnology[] macroTechnologies
	)
	{
		_workstationId = workstationId;
		_macroTechnologies = macroTechnologies;
		return;
	}

	public MacroImageBaseFolderRemoverProcessArgs(
		IEnumerable<int> wsmactIdCollection
	)
	{
		_wsmacdIdCollection = wsmactIdCollection;
		return;
	}

	public MacroImageBaseFolderRemoverProcessArgs()
	{
	}
}
