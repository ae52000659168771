/*
 * Welding symbol element kinds; Unknown is the zero default.
 */
namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
	public enum ElementType
	{
		Unknown = 0,
		Complex = 1,
		Path = 2,
		Text = 3
	}
}
