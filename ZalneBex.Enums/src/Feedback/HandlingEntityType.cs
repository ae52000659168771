/*
 * Kind of entity being handled: a bundle (0, the default) or a bar.
 */
namespace ZalneBex.Enums.Feedback
{
	public enum HandlingEntityType
	{
		Bundle,
		Bar
	}
}
