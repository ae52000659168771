// The table of hidden names Ma_Tbl that the current-jobs list (FormListCurrentProductionJobsManager) reads from the hidden-strings runtime StringTable (168's copy, linked here); written from that caller.
using System;

/// <summary>
/// The current-jobs list reads its job, nomenclature, configuration, remaining-lot and quantity column names from this
/// table of the hidden-strings runtime. No piece holds it and nothing is decoded here, so each read throws.
/// </summary>
internal sealed partial class StringTable
{
    internal static class Ma_Tbl
    {
        public static string job_code => throw new NotImplementedException("StringTable.Ma_Tbl.job_code: a hidden string no piece holds.");
        public static string nom_code => throw new NotImplementedException("StringTable.Ma_Tbl.nom_code: a hidden string no piece holds.");
        public static string nom_designationFra => throw new NotImplementedException("StringTable.Ma_Tbl.nom_designationFra: a hidden string no piece holds.");
        public static string cnf_reference => throw new NotImplementedException("StringTable.Ma_Tbl.cnf_reference: a hidden string no piece holds.");
        public static string cnf_designationFra => throw new NotImplementedException("StringTable.Ma_Tbl.cnf_designationFra: a hidden string no piece holds.");
        public static string remaLot => throw new NotImplementedException("StringTable.Ma_Tbl.remaLot: a hidden string no piece holds.");
        public static string quantity_y => throw new NotImplementedException("StringTable.Ma_Tbl.quantity_y: a hidden string no piece holds.");
    }
}
