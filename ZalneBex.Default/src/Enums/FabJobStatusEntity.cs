/*
 * Fabjob states that share values 10 to 70 with DrawingStatusEntity but have no Creation member,
 * so 0 has no name here.
 */
namespace ZalneBex.Default.Enums;

public enum FabjobStatusEntity
{
	Evaluation = 10, // MobilesParams.FabJobManager_FabJobOpportunity_FabjobStatus_Grid_Evaluation
	Aborted = 20, // MobilesParams.FabJobManager_FabJobOpportunity_FabjobStatus_Grid_Aborted
	Purchase = 30, // MobilesParams.FabJobManager_FabJobOpportunity_FabjobStatus_Grid_Purchase
	ToProduce = 40, // MobilesParams.FabJobManager_FabJobOpportunity_FabjobStatus_Grid_ToProduce
	Production = 50, // MobilesParams.FabJobManager_FabJobOpportunity_FabjobStatus_Grid_Production
	Finished = 60, // MobilesParams.FabJobManager_FabJobOpportunity_FabjobStatus_Grid_Finished
	Archived = 70, // MobilesParams.FabJobManager_FabJobOpportunity_FabjobStatus_Grid_Archived

	/// <summary>
	/// Placed at 100, above Archived 70, so a numeric comparison ranks it after every lifecycle
	/// state.
	/// </summary>
	NotPlmFeedback = 100 // MobilesParams.FabJobManager_FabJobOpportunity_FabjobStatus_Header_NotPlmFeedback
}
