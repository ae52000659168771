/*
 * Declares the user-facing side through a settable context and user. It covers automatic login, a
 * started event, and editing of machine parameters. It opens drafters for parts, offcuts, agi
 * files and tubes, and sends work to the nester, the path finder and the document viewer.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Model;

namespace Jalvavel.SolrozoCam.Wrapper.Interface;

public interface ISolrozoCamUI : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
{
	ISolrozoCamContext SolrozoCamContext { get; set; }

	ISolrozoCamUser SolrozoCamUser { get; set; }

	event Started SolrozoCAMStarted;

	bool DoAutomaticLogin();

	bool EditCutMachineParameters(SolrozoCamCuttingMachine solrozoCamCuttingMachine, RscEditorTypeAction editorTypeAction);

	bool OpenDrafterPart(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity solrozoPart, string emfFile);

	bool OpenDrafterOffcut(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity solrozoOffcut);

	/// <summary>
	/// waitForExit defaults to zero here and on the three send methods.
	/// </summary>
	bool OpenDrafterAgi(string agiName, long waitForExit = 0);

	/// <summary>
	/// Passes the parts to produce and the formats to use as long references, together with the agi
	/// name, the machine and the stock plates.
	/// </summary>
	bool SendToNester(List<long> partToProduceRefList, List<long> formatToUseRefList, string agiName, SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<StockPlate> stockPlates, long waitForExit = 0);

	/// <summary>
	/// Takes separate lists of nesting references to sequence and to edit.
	/// </summary>
	bool SendToPathFinder(List<long> nestingToSequenceList, List<long> nestingToEditList, long waitForExit = 0);

	bool SendToDocViewer(string agiName, long waitForExit = 0);

	bool OpenDrafterTube(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity solrozoTube, string emfFile);

	bool OpenNestingTube(string barGuid, SolrozoCamCuttingMachine solrozoCamCuttingMachine);
}
