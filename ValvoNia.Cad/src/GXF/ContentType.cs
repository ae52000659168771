/*
 * GXF content kind: undefined at zero, then part or nesting.
 */
namespace ValvoNia.Cad.GXF
{
	public enum ContentType
	{
		Undefined = 0,
		Part = 1,
		Nesting = 2
	}
}
