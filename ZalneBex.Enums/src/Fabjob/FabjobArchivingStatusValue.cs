/*
 * Archiving states of a fabjob, valued 0 to 3 in declared order, with None as the default.
 */
namespace ZalneBex.Enums.Fabjob
{
	public enum FabjobArchivingStatusValue
	{
		None,
		ToBeArchived,
		Archiving,
		Archived
	}
}
