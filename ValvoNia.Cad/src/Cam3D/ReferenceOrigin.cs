/*
 * Origins _1 to _9 hold their own numbers; Unknown is zero.
 */
namespace ValvoNia.Cad.Cam3D
{
	public enum ReferenceOrigin
	{
		Unknown = 0,
		_1 = 1,
		_2 = 2,
		_3 = 3,
		_4 = 4,
		_5 = 5,
		_6 = 6,
		_7 = 7,
		_8 = 8,
		_9 = 9
	}
}
