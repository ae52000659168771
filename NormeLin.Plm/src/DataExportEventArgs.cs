/*
 * Hands the tables involved in a data export to event handlers. One constructor serves cutting
 * optimization with profile, material and treatment tables, the other a nesting table with a
 * before-save flag.
 */
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Plate_Offcut;
using System;

namespace NormeLin.Plm
{
    public class DataExportEventArgs : EventArgs
    {
        public OptimizeCuttingViewTable OptimizeCuttingViewTable { get; }
        public Profile_Table ProfileTable { get; }
        public Material_Table MaterialTable { get; }
        public Treatment_Table TreatmentTable { get; }
        /// <summary>
        /// Only the nesting constructor sets this; the four get-only tables above then stay null
        /// for the life of the object.
        /// </summary>
        public Nesting_Table NestingTableDelete { get; set; }
        /// <summary>
        /// No constructor assigns this, so it is null until a caller sets it after construction.
        /// </summary>
        public PlateOffcut_Table PlateOffcutTable { get; set; }
        public int LnkIdExport { get; set; } = -1;
        public bool BeforeSave { get; set; }
        public DataExportEventArgs(OptimizeCuttingViewTable optimizeCuttingViewTable, Profile_Table profileTable, Material_Table materialTable, Treatment_Table treatmentTable, int lnkIdExport = -1)
        {
            OptimizeCuttingViewTable = optimizeCuttingViewTable;
            TreatmentTable = treatmentTable;
            ProfileTable = profileTable;
            MaterialTable = materialTable;
            LnkIdExport = lnkIdExport;
        }
        public DataExportEventArgs(Nesting_Table nestingTable, int lnkIdExport = -1, bool beforeSave = false)
        {
            NestingTableDelete = nestingTable;
            LnkIdExport = lnkIdExport;
            BeforeSave = beforeSave;
        }
    }
}
