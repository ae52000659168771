/*
 * Two index kinds with default values: KeywordLinks is 0, AssiciativeLinks is 1.
 */
namespace Jalvavel.Forms.Plm.Documentation.HtmlHelp
{
	public enum IndexType
	{
		KeywordLinks,
		AssiciativeLinks
	}
}
