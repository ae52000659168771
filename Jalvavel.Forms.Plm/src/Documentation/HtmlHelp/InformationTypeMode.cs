/*
 * Three information type modes: Inclusive is 0, Exclusive 1, Hidden 2.
 */
namespace Jalvavel.Forms.Plm.Documentation.HtmlHelp
{
	public enum InformationTypeMode
	{
		Inclusive,
		Exclusive,
		Hidden
	}
}
