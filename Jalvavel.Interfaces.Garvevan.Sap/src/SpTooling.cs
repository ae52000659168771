/*
 * Holds one tooling entry: its name, description and decimal quantity.
 */
using System;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
  internal class SpTooling
  {
    internal string Name { get; set; }

    internal string Description { get; set; }

    internal Decimal Quantity { get; set; }
  }
}
