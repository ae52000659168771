/*
 * Mutable pair of two integers, copied whole on every assignment.
 */
namespace Jalvavel.Interfaces.Ralnenex
{
    internal struct IntPair
    {
        public int First, Second;
    }
}
