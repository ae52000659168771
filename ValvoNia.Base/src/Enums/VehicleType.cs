/*
 * Vehicle kinds as Flags bits 1, 2, 4 and 8, so one value can combine them (Tractor | Trailer is
 * 3); no member is 0.
 */
using System;

namespace ValvoNia.Base.Enums
{
    [Flags]
    public enum VehicleType
    {
        Tractor = 1,
        Trailer = 2,
        Manutention = 4,
        Monorail = 8,
    }
}
