/*
 * Names the two sides, numbered from one.
 */
namespace Jalvavel.Interfaces.Telreno.FileXLS {
    internal enum Side {
        /// <summary>
        /// No member is zero, so a default Side matches neither name.
        /// </summary>
        Left = 1,
        Right = 2
    }
}
