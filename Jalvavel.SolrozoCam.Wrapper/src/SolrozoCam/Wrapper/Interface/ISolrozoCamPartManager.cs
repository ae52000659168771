/*
 * Declares the part service, working through a settable context and cutting machine, with a
 * drafter and the current part list. Parts are exported from a Cam3D model or a 3D file, and both
 * exports return the part's tools through an out list. Parts leave through removal or deletion.
 * Production calls take NestPart lists and send, withdraw or update them, and offcuts are exported
 * from a Face3D or rotated by guid.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;

namespace Jalvavel.SolrozoCam.Wrapper.Interface;

public interface ISolrozoCamPartManager : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
{
	ISolrozoCamContext SolrozoCamContext { get; set; }

	SolrozoCamCuttingMachine SolrozoCamCuttingMachine { get; set; }

	ISolrozoCamDrafter Drafter { get; }

	List<SolrozoCamPart> PartList { get; }

	bool CustomizedMethod { get; set; }

	/// <summary>
	/// Takes the machine manager, the action to perform, the part guid, a preview file, tooling
	/// grants, a material code and starting points.
	/// </summary>
	bool PartExportFromCam3D(ISolrozoCamCuttingMachineManager cuttingMachineManager, Cam3D partCam3D, SolrozoCamConstants.Drafter.ExportPartAction partAction, string partGuid, string previewFile, SolrozoCamDrafterToolingGrants toolingGrants, string materialCodeName, List<StartingPoint> bradavanStartingPoints, out List<RemoteTool> partTools);

	bool PartExportFrom3DFile(ISolrozoCamCuttingMachineManager cuttingMachineManager, string fileName, string partGuid, double partThickness, string previewFile, string materialCodeName, out List<RemoteTool> partTools);

	bool PartExportPreview(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity resultPart, string emfFile);

	/// <summary>
	/// cutMachineId defaults to -1 when no machine is given.
	/// </summary>
	Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity FindMachinablePart(string partName, long cutMachineId = -1L);

	/// <summary>
	/// Returns long references for the parts sent; validPrep and forceCreation are passed along as
	/// flags.
	/// </summary>
	List<long> PartSendToProduction(List<NestPart> nestParts, string plmUserName, bool validPrep, bool forceCreation);

	bool PartRemoveListFromProduction(List<NestPart> nestParts);

	bool PartUpdateItemList(List<NestPart> nestParts);

	List<long> GetListFromNestPart(List<NestPart> nestParts);

	bool PartRemoveList(List<string> partGuidList);

	bool DeleteMachinablePartBase(string partName);

	/// <summary>
	/// By default every PartStep is deleted (PartStep.All), with no filtering on WS.
	/// </summary>
	bool DeleteMachinablePart(string partName, PartStep partStep = PartStep.All, bool filterOnWS = false);

	/// <summary>
	/// Maps each part guid to its list of RemoteTool.
	/// </summary>
	Dictionary<string, List<RemoteTool>> GetPartListTools(string[] partGuidList);

	bool CheckCustomFields(bool fixError);

	bool RotateOffcut(string offcutGuid, double angle);

	bool DoAutomaticMachining(List<NestPart> nestParts);

	/// <summary>
	/// offcutExists tells the export whether an offcut with this guid is already present.
	/// </summary>
	bool OffcutExportFromFace3D(ISolrozoCamCuttingMachineManager cuttingMachineManager, bool offcutExists, ValvoNia.Cad.Geometry.Geometry3D.Face3D face, string offcutGuid, string previewFile, string materialCodeName, double thickness);
}
