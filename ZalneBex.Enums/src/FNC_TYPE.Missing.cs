// The feedback type texts (FFC_TYP) that 053's workstations feedback screen sums its fabrication tonnage over; written from its callers.
using System;

namespace ZalneBex.Enums
{
    public static class FNC_TYPE
    {
        // The automatic and manual fabrication feedback types; no part gives their texts, so each read throws.
        public static string FABRICATION => throw new NotImplementedException("FNC_TYPE.FABRICATION: no part gives the feedback type text");
        public static string MANUAL_FABRICATION => throw new NotImplementedException("FNC_TYPE.MANUAL_FABRICATION: no part gives the feedback type text");
    }
}
