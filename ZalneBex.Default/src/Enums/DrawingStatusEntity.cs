/*
 * Drawing lifecycle states spaced by tens from Creation 0 to Archived 70, matching
 * ProjectStatusEntity value for value, so a cast between the two keeps the member name.
 */
namespace ZalneBex.Default.Enums;

public enum DrawingStatusEntity
{
	Creation = 0,
	/// <summary>
	/// The trailing comments give a MobilesParams key per state, the same keys that
	/// FabjobStatusEntity uses.
	/// </summary>
	Evaluation = 10, // MobilesParams.FabJobManager_FabJobOpportunity_FabjobStatus_Grid_Evaluation
	Aborted = 20, // MobilesParams.FabJobManager_FabJobOpportunity_FabjobStatus_Grid_Aborted
	Purchase = 30, // MobilesParams.FabJobManager_FabJobOpportunity_FabjobStatus_Grid_Purchase
	ToProduce = 40, // MobilesParams.FabJobManager_FabJobOpportunity_FabjobStatus_Grid_ToProduce
	Production = 50, // MobilesParams.FabJobManager_FabJobOpportunity_FabjobStatus_Grid_Production
	Finished = 60, // MobilesParams.FabJobManager_FabJobOpportunity_FabjobStatus_Grid_Finished
	Archived = 70 // MobilesParams.FabJobManager_FabJobOpportunity_FabjobStatus_Grid_Archived
}
