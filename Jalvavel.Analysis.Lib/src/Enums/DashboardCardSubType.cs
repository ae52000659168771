/*
 * Names the sub-types a dashboard card can have.
 */
namespace Jalvavel.Analysis.Lib.Enums;

public enum DashboardCardSubType
{
	/// <summary>
	/// Members have no explicit values, so they number from 0 here to 14 at JobScheduling;
	/// reordering them changes their integers.
	/// </summary>
	Project,
	ProjectProduction,
	Drawing,
	DrawingProduction,
	Phase,
	Job,
	Fabjob,
	Carriage,
	Shipment,
	Package,
	Order,
	ProjectScheduling,
	DrawingScheduling,
	PhaseScheduling,
	JobScheduling
}
