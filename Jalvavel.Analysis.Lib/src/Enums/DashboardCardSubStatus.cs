/*
 * Names the sub-statuses a dashboard card can carry, each fixed to an explicit integer from 0 to
 * 25 with no gaps.
 */
namespace Jalvavel.Analysis.Lib.Enums;

public enum DashboardCardSubStatus
{
	/// <summary>
	/// Zero makes Unknown the default value of any unassigned field of this type.
	/// </summary>
	Unknown = 0,
	Creation = 1,
	Evaluation = 2,
	Aborted = 3,
	Purchase = 4,
	ToProduce = 5,
	Production = 6,
	Finished = 7,
	Archived = 8,
	NotManaged = 9,
	Merge = 10,
	NotPlmFeedback = 11,
	Pending = 12,
	Checked = 13,
	Sent = 14,
	Delivered = 15,
	Invalid = 16,
	ToCheck = 17,
	ErrorOnSize = 18,
	ErrorOnWeight = 19,
	ErrorOnQty = 20,
	Prepared = 21,
	ErrorOnCompatibility = 22,
	ErrorOnProjectWeight = 23,
	Validated = 24,
	Cleared = 25
}
