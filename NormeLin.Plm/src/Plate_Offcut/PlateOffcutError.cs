/*
 * Bit-flag errors for a plate offcut; NoDprFile takes the lowest bit.
 */
using ValvoNia.Base.Attributes;
using System;

namespace NormeLin.Plm.Plate_Offcut
{
    [Flags]
    public enum PlateOffcutError
    {
        None = 0,
        [TradKeyWord("Fichier DPR absent")]
        NoDprFile = 1 << 0,
    }
}
