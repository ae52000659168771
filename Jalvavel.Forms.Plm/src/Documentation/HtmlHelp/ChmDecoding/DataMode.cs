/*
 * Two data modes with default values: TextBased is 0, Binary is 1.
 */
namespace Jalvavel.Forms.Plm.Documentation.HtmlHelp.ChmDecoding
{
	public enum DataMode
	{
		TextBased,
		Binary
	}
}
