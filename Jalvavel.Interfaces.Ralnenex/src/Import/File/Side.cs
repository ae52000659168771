/*
 * Two sides, A and B; A is zero and thus the default.
 */
namespace Jalvavel.Interfaces.Ralnenex.Import.File
{
    internal enum Side
    {
        A,
        B
    }
}
