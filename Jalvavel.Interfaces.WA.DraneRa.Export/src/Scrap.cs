/*
 * Offers two scrap positions, with Front at 0 as the default and End at 1.
 */
using System;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
    [Serializable]
    public enum Scrap
    {
        Front,
        End
    }
}
