/*
 * Declares reading of machine resources through a settable context and cutting machine. Parameters
 * and user parameters come back by key as plain objects, and tool lists are filtered by any number
 * of ToolType values. It also provides techno parameters and styles, a trap door, and
 * configuration checks.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base.Enums;

namespace Jalvavel.SolrozoCam.Wrapper.Interface;

public interface ISolrozoCamRscEditor : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
{
	ISolrozoCamContext SolrozoCamContext { get; set; }

	SolrozoCamCuttingMachine SolrozoCamCuttingMachine { get; set; }

	object GetParameter(string parameterKey);

	object GetUserParameter(string parameterKey);

	GenericToolList GetToolList(params ToolType[] toolTypes);

	GenericTechnoParamsList GetTechnoParametersList();

	/// <summary>
	/// Unlike the part manager's version, this maps each part guid to a list of strings.
	/// </summary>
	Dictionary<string, List<string>> GetPartListTools(string[] partGuidList);

	TrapDoor GetTrapDoor();

	bool CheckMachineConfiguration(bool fixError);

	bool CheckMachineUserParamConfiguration(bool fixError, string filePath);

	/// <summary>
	/// Tests for a tool under the given parent ident among the listed tool types.
	/// </summary>
	bool IsSlaveToolPresent(string parentIdentString, params ToolType[] toolTypes);

	TechnoStyleList GetTechnoStyleList();
}
