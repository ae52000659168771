/*
 * Names the top-level dashboard card types, numbered implicitly from 0 (Project) to 4
 * (Scheduling).
 */
namespace Jalvavel.Analysis.Lib.Enums;

public enum DashboardCardType
{
	Project,
	Production,
	Shipping,
	Stock,
	Scheduling
}
