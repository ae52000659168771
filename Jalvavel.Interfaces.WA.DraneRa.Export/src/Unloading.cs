/*
 * Offers two unloading sides, with Back at 0 as the default and Front at 1.
 */
using System;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
    [Serializable]
    public enum Unloading
    {
        Back,
        Front
    }
}
