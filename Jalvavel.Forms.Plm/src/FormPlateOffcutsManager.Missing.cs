// The offcut screen's members that no piece holds, written from their users: the core constructor the three others chain to, the grid's column names and the screen's constants.
using System;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Plate_Offcut;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormPlateOffcutsManager
    {
        /// <summary>
        /// The screen in the given unit, for plate or bar offcuts (the nesting number is set by the form that takes one,
        /// the company when the screen opens). The preview settings' key m_StorageName, isRemarkReadOnly and
        /// useStockManager are left at their defaults: no piece shows their values.
        /// </summary>
        public FormPlateOffcutsManager(Unite misUnit, bool barOffcuts)
        {
            this.m_Unit = misUnit;
            this.m_BarOffcuts = barOffcuts;
        }

        /// <summary>The grid's column names that the screen gives its own columns (chosen: each its own name) and the log line of an update.</summary>
        private static class Constants
        {
            internal const string cFormUpdate = "cFormUpdate";
            internal const string cColIdDelete = "cColIdDelete";
            internal const string cColDorrevikLocId = "cColDorrevikLocId";
            internal const string cColDorrevikSubLocId = "cColDorrevikSubLocId";
        }

        /// <summary>The offcut columns: 030's PlateOffcut_Table names (Fields, AdditionnalFields) where it holds them; the others no table or query gives.</summary>
        private static class PLATE_OFFCUT_Columns
        {
            internal const string PLO_ID = PlateOffcut_Table.Description.Fields.PLO_ID;
            internal const string PLO_NAM = PlateOffcut_Table.Description.Fields.PLO_NAM;
            internal const string PRF_ID = PlateOffcut_Table.Description.Fields.PRF_ID;
            internal const string MAT_COD_ID = PlateOffcut_Table.Description.Fields.MAT_COD_ID;
            internal const string MAT_ID = PlateOffcut_Table.Description.Fields.MAT_ID;
            internal const string MAT_ID_CALC = PlateOffcut_Table.Description.AdditionnalFields.MAT_ID_CALC;
            internal const string TRT_ID = PlateOffcut_Table.Description.Fields.TRT_ID;
            internal const string PLO_REUSABLE = PlateOffcut_Table.Description.Fields.PLO_REUSABLE;
            internal const string PLO_LEN = PlateOffcut_Table.Description.Fields.PLO_LEN;
            internal const string PLO_WDT = PlateOffcut_Table.Description.Fields.PLO_WDT;
            internal const string PLO_PDS = PlateOffcut_Table.Description.Fields.PLO_PDS;
            internal const string PLO_QTY = PlateOffcut_Table.Description.Fields.PLO_QTY;
            internal const string PLO_USED_QTY = PlateOffcut_Table.Description.Fields.PLO_USED_QTY;
            internal const string PLO_CST = PlateOffcut_Table.Description.Fields.PLO_CST;
            internal const string STR_ID = PlateOffcut_Table.Description.AdditionnalFields.STR_ID;
            internal const string LOC_ID = PlateOffcut_Table.Description.AdditionnalFields.LOC_ID;
            internal const string INV_QTY = PlateOffcut_Table.Description.AdditionnalFields.INV_QTY;
            // The offcut's status column, as 030's available-offcuts query filters on it.
            internal const string PLO_STATUS = "PLO_STATUS";

            internal static string PLO_REM => throw new NotImplementedException("PLATE_OFFCUT_Columns.PLO_REM: no table or query gives the offcut's remark column");
            internal static string PLO_MAT => throw new NotImplementedException("PLATE_OFFCUT_Columns.PLO_MAT: no table or query gives this offcut column");
            internal static string USED_FOR_UNAVAILABLE_OFFCUT => throw new NotImplementedException("PLATE_OFFCUT_Columns.USED_FOR_UNAVAILABLE_OFFCUT: no table or query gives this offcut column");
        }

        /// <summary>The looked-up tables' columns, named as their rows and queries name them.</summary>
        private static class PROFILE_Columns
        {
            internal const string PRF_ID = "PRF_ID";
            internal const string PRF_NAM = "PRF_NAM";
            internal const string PRF_A = "PRF_A";
        }

        private static class MATERIAL_Columns
        {
            internal const string MAT_ID = "MAT_ID";
            internal const string MAT_NAM = "MAT_NAM";
        }

        private static class MATERIAL_COD_Columns
        {
            internal const string MAT_COD_ID = "MAT_COD_ID";
            internal const string MAT_COD_NAM = "MAT_COD_NAM";
        }

        private static class MATERIAL_COD_MAT_Columns
        {
            internal const string MAT_ID = "MAT_ID";
            internal const string MAT_COD_NAM = "MAT_COD_NAM";
        }

        private static class TREATMENT_Columns
        {
            internal const string TRT_ID = "TRT_ID";
            internal const string TRT_NOM = "TRT_NOM";
            internal const string TRT_DES = "TRT_DES";
        }

        private static class STORAGE_Columns
        {
            internal const string STR_ID = "STR_ID";
            internal const string STR_NAM = "STR_NAM";
        }

        private static class LOCATION_Columns
        {
            internal const string LOC_ID = "LOC_ID";
            internal const string LOC_NAM = "LOC_NAM";
        }
    }
}
