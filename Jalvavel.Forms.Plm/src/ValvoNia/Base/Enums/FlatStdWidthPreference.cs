/*
 * Width choices offered in the flat standard conversion dialog's combo.
 */
namespace ValvoNia.Base.Enums
{
	public enum FlatStdWidthPreference
	{
		Larger,
		Smaller
	}
}
