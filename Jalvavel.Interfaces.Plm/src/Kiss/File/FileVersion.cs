/*
 * Version ids; default value 0 is V10, not Unknown, which is -1.
 */
namespace Jalvavel.Interfaces.Plm.Kiss.File
{
	internal enum FileVersion
	{
		Unknown = -1, V10 = 0, V11
	}
}
