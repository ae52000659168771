/*
 * Compares ContourEnds points by exact X and Y values. The hash code combines both coordinates, so
 * points that compare equal share a hash.
 */
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.NordaVan.Export
{
    class ContourEnds
    {
        public double X { get; set; }
        public double Y { get; set; }
    }

    class ContourEndsComparer : IEqualityComparer<ContourEnds>
    {
        public bool Equals(ContourEnds x, ContourEnds y)
        {
            // Doubles are compared exactly, so 1.0 and 1.0000001 count as different ends.
            return x.X == y.X && x.Y == y.Y;
        }
        public int GetHashCode(ContourEnds obj)
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 23 + obj.X.GetHashCode();
                hash = hash * 23 + obj.Y.GetHashCode();
                return hash;
            }
        }
    }
}
