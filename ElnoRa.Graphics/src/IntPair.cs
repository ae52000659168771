/*
 * A plain mutable pair of integers, with public fields and no behaviour.
 */
namespace ElnoRa.Graphics
{
	internal struct IntPair
	{
		public int First;
		public int Second;
	}
}
