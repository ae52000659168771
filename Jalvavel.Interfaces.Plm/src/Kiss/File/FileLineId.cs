/*
 * Line kinds; Unknown is -1, so Comment is 0, KISS 1, H 2.
 */
namespace Jalvavel.Interfaces.Plm.Kiss.File
{
	internal enum FileLineId
	{
		Unknown = -1,
		Comment,
		KISS,
		H,
		A,
		D,
		W,
		M,
		L,
		S,
		C
	}
}
