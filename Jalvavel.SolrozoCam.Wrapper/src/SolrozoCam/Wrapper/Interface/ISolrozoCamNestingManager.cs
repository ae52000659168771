/*
 * Declares the nesting service, which works on nestings grouped under an agi name through a
 * settable context. It lists nestings, stages, entities, references and versions by that name, and
 * it renames or deletes them or removes parts from them. It writes bar, casting and custom
 * information onto nestings, adds new ones, and reads them back as PlateNesting lists.
 * Optimization and preview generation run over MaterialData lists.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;

namespace Jalvavel.SolrozoCam.Wrapper.Interface;

public interface ISolrozoCamNestingManager : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
{
	ISolrozoCamContext SolrozoCamContext { get; set; }

	List<INesting> FindNestingList(string agiName);

	List<INesting> GetNestingStages(string agiName);

	object GetFieldValue(string fieldName, Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity entity);

	/// <summary>
	/// Narrows an agi's nesting references to one NestingStage and returns them as long ids.
	/// </summary>
	List<long> FindNestingRefList(string agiName, SolrozoConstants.PlateNesting.NestingStage nestingStage);

	/// <summary>
	/// Removes parts given by guid from the agi's nestings; deleteReference is passed along as a
	/// flag.
	/// </summary>
	bool RemovePartListFromNesting(string agiFileName, List<string> partGuidToRemove, bool deleteReference);

	string ChangeNestingWS(MaterialData materialData, SolrozoCamCuttingMachine newCutMachine);

	PartsGuidUsedInAgi GetNestingListPartsUsed(string nesBonFilter, string agiFileName);

	IEnumerable<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity> GetNestingEntities(string agiName);

	void DeleteAgiFile(string agiRootName, bool deleteReference);

	void ExportDocumentList(List<long> nestingSolrozoRefList);

	Dictionary<string, string> GetPgmNames(List<string> barGuids);

	bool ExportOffcutDprAndPreviewFromGuid(string offcutGuid);

	/// <summary>
	/// Returns a list of Exception objects. maxTime is an integer, and the two flags select whether
	/// the nester and path-finder steps run.
	/// </summary>
	List<Exception> Optimize(SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<MaterialData> materialDataList, int maxTime, bool doNesterOptimize, bool doPathFinder);

	Dictionary<string, int> GetNestingsVersion(string agiName);

	void GenerateAgiPreview(List<MaterialData> bradavanMaterialData);

	/// <summary>
	/// Takes the old and new agi names together with a map of nesting names to their new names.
	/// </summary>
	void UpdateListPlateName(string oldAgiName, string newAgiName, Dictionary<string, string> renamedNestings);

	bool CheckCustomFields(bool fixError);

	bool SetNestingInfos(string agiName, PlateNesting plateNesting, string contract, string project, string barIdt, string barCode, int barPcsId, string userName);

	/// <summary>
	/// barIdts maps string keys to bar idents for the named agi.
	/// </summary>
	bool SetNestingBarIdt(string agiName, Dictionary<string, string> barIdts);

	bool SetNestingCastingInfos(string agiName, List<StockPlate> stockPlates);

	bool SetNestingCustomInfosValues(string agiName, PlateNesting plateNesting, MaterialData materialData, int dprGenerationMethod);

	/// <summary>
	/// Takes the part references to produce as long ids, together with a generation-method number
	/// and a display color.
	/// </summary>
	bool AddNesting(string agiName, MaterialData materialData, PlateNesting plateNesting, SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<long> partToProduceRefList, int dprGenerationMethod, System.Drawing.Color color);

	/// <summary>
	/// forceExplode is passed along when the named nesting is read into PlateNesting objects.
	/// </summary>
	List<PlateNesting> ReadNestingList(string nestingName, MaterialData materialData, bool forceExplode);
}
