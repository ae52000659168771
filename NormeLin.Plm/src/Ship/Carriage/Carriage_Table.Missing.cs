// Declared from its one caller (053's ship analysis screen, FormShipAnalysisManager): column names of another version's carriage queries; in no part, each read throws.
using System;

namespace NormeLin.Plm.Ship.Carriage
{
    public partial class Carriage_Table
    {
        // The carriage totals the ship analysis screen computes over the loaded carriages (gross and tare weight) and the
        // columns it reads from GetDistinctCarriageCount's reader (the pallet status and its count). This version's queries
        // give CAR_ID, CAR_NAM, VHC_ID, SUP_ID (GetDistinctCarriageCount) and CAR_GRS_WGT/CAR_NET_WGT but no tare, and
        // Compute takes an expression that no piece shows, so each read throws.
        public static string COL_GROSS_WEIGHT => throw new NotImplementedException("Carriage_Table.COL_GROSS_WEIGHT: no piece shows the gross weight total's expression of this layout");
        public static string COL_TARE_WEIGHT => throw new NotImplementedException("Carriage_Table.COL_TARE_WEIGHT: no piece shows a tare weight column of the carriage");
        public static string COL_PAL_STATUS => throw new NotImplementedException("Carriage_Table.COL_PAL_STATUS: no piece shows a pallet status column in GetDistinctCarriageCount's reader");
        public static string COL_NB => throw new NotImplementedException("Carriage_Table.COL_NB: no piece shows a count column in GetDistinctCarriageCount's reader");
    }
}
