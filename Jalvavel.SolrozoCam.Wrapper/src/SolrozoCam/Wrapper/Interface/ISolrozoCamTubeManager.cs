/*
 * Declares tube handling through a settable context: the stages of a named tube nesting and the
 * import of STEP files into MaterialData. It covers creating machinable tubes and batch orders,
 * reading tube nestings, deleting bars and 3D parts, and exporting workshop sheets by bar guid.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.Interface;

public interface ISolrozoCamTubeManager : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
{
	ISolrozoCamContext SolrozoCamContext { get; set; }

	List<INestingTube> GetNestingStages(string nestingName);

	MaterialData ImportStepFileList(MaterialData materialData);

	bool CreateMachinableTubeList(MaterialData materialData);

	List<PlateNesting> CreateNestingTubeBatchOrder(MaterialData materialData);

	bool CheckCustomFields(bool fixError);

	/// <summary>
	/// deleteAllItems is passed along as a flag with the bar list to remove.
	/// </summary>
	bool DeleteBarList(List<string> removedBarList, bool deleteAllItems);

	bool Delete3DPartList(List<int> removedPartList);

	Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity FindReferenceTube(string partName, long cutMachineId = -1L);

	List<PlateNesting> ReadNestingTube(MaterialData materialData);

	/// <summary>
	/// Maps each MaterialData to a list of integer and string pairs.
	/// </summary>
	Dictionary<MaterialData, List<Tuple<int, string>>> GetMaterialDataAmperage(List<MaterialData> materialDataList);

	List<string> ExportWorkshopSheet(List<string> barGuidList);

	/// <summary>
	/// Maps integer part ids to integer references.
	/// </summary>
	bool UpdatePartReference(Dictionary<int, int> partReferenceList);
}
