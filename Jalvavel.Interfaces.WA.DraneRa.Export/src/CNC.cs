/*
 * Lists three controller choices, with underlying values 0 to 2 in declaration order.
 */
using System;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
    [Serializable]
    public enum CNC
    {
        Siemens840Di,
        Fagor,
        OceanClipper
    }
}
