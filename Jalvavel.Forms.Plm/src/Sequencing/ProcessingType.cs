/*
 * Three processing types with default values: Part 0, Bar 1, Bundle 2.
 */
namespace Jalvavel.Forms.Plm.Sequencing
{
	public enum ProcessingType
	{
		Part,
		Bar,
		Bundle
	}
}
