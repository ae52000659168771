/*
 * Holds a fixed profile, material and length triple for use as a dictionary or set key, with
 * equality and hashing built from the same three values.
 */
using System;

namespace Jalvavel.Interfaces.Plm.Common
{
#nullable disable
  internal class StockKey : IEquatable<StockKey>
  {
    public int prfId { get; private set; }

    public int matId { get; private set; }

    public double length { get; private set; }

    public StockKey(int prfId, int matId, double length)
    {
      this.prfId = prfId;
      this.matId = matId;
      this.length = length;
    }

    /// <summary>
    /// Equal only when profile, material and length all match exactly. A null argument gives false.
    /// </summary>
    public bool Equals(StockKey other)
    {
      return other != null && this.prfId == other.prfId && this.matId == other.matId && this.length == other.length;
    }

    public override int GetHashCode()
    {
      // The multiply-and-add steps may overflow int, and unchecked makes them wrap instead of
      // throwing.
      unchecked
      {
        int hash = 17;
        hash = hash * 31 + this.prfId;
        hash = hash * 31 + this.matId;
        hash = hash * 31 + this.length.GetHashCode();
        return hash;
      }
    }
  }
}
