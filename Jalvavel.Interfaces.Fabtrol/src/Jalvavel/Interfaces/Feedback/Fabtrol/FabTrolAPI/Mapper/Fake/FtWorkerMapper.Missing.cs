using System.Collections.Generic;
using System.Data;
using ValvoNia.Base.Extensions;
namespace Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI.Mapper.Fake
{
public partial class FtWorkerMapper
{
/// <summary>
/// The sequences an assembly is listed under (the AssembliesForSequence table), as XML of the Sequences table.
/// </summary>
public string GetSequencesForAssembly(int assemblyId)
{
	var sequenceIds = new List<string>();
	using (var dvAssembliesForSequence = new DataView(ds.Tables[FabrickPlugInTables.FabTrol.AssembliesForSequence]))
	{
		dvAssembliesForSequence.RowFilter = $"{FabrickPlugInTables.generic.FtAssemblyId}={assemblyId}";
		foreach (DataRowView drv in dvAssembliesForSequence)
			sequenceIds.Add(drv[FabrickPlugInTables.generic.FtSequenceId].ToInt32(-1).ToString());
	}

	using (var dvSequence = new DataView(ds.Tables[FabrickPlugInTables.FabTrol.Sequences]))
	{
		dvSequence.RowFilter = sequenceIds.Count > 0 ? $"{FabrickPlugInTables.generic.FtSequenceId} IN ({string.Join(",", sequenceIds)})" : "1=0";
		return FabTrolHelper.ToXml(dvSequence.ToTable());
	}
}
}
}
