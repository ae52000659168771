/*
 * Description codes numbered in order from SECTION_PROFILE at 0 to SECTION_PROFILE_RO at 6.
 */
namespace Jalvavel.Interfaces.Plm.Tallalor.Xml
{
	public enum DescriptionEnum
	{
		SECTION_PROFILE = 0, CURVE_BOUNDED_SURFACE, SECTION_PROFILE_I_TYPE, SECTION_PROFILE_ANGLE,
		SECTION_PROFILE_RECTANGLE_HOLLOW, SECTION_PROFILE_U, SECTION_PROFILE_RO
	}
}
