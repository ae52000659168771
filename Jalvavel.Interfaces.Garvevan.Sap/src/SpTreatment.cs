/*
 * Describes a treatment by its profile class, name and list of characteristics.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
  internal class SpTreatment : IEquatable<SpTreatment>
  {
    internal SapProfileClass ProfileClass { get; set; }

    internal string Name { get; set; }

    internal List<SpCharacteristic> Characteristics { get; } = new List<SpCharacteristic>();

    /// <summary>
    /// Compares Name only, so treatments with different profile classes or characteristics count as
    /// equal.
    /// </summary>
    public bool Equals(SpTreatment other)
    {
      if (other == null)
      {
        return false;
      }

      return Name == other.Name;
    }
  }
}
