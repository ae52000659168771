/*
 * How much of a fabjob's production is checked: none (0, the default), partial or full.
 */
namespace ZalneBex.Enums.Fabjob
{
	public enum FabjobProductionCheckValue
	{
		NoCheck,
		PartialCheck,
		FullCheck
	}
}
