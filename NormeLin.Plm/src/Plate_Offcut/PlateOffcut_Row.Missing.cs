// Columns of another version's plate offcut row, written from their caller (053's plate nesting manager, .ApplyNestings and .UpdateStage):
// PLO_GUID and PLO_COD are columns that this tree's offcut query gives (PlateOffcut_Factory: PLATE_OFFCUT.GUID AS PLO_GUID,
// PLATE_OFFCUT.PLO_COD AS PLO_COD) and are read and written by name as the row's other columns; NST_TYP (the stock type of
// another version's offcut row) no query of this tree gives, so reading it throws.
using System;

namespace NormeLin.Plm.Plate_Offcut
{
    public partial class PlateOffcut_Row
    {
        public object PLO_GUID { get { return this["PLO_GUID"]; } set { this["PLO_GUID"] = value; } }
        public object PLO_COD { get { return this["PLO_COD"]; } set { this["PLO_COD"] = value; } }
        public object NST_TYP => throw new NotSupportedException("NST_TYP: column in no part (no plate offcut query of this tree gives it)");

        // Columns of another version's plate offcut row that 053's plate nesting manager reads (the offcut's GUID it
        // matches a stock row by, its ordered material): no table or query of this tree gives them, so each read throws.
        public object NST_GUID => throw new NotSupportedException("column in no part");
        public object PLO_ORDMAT => throw new NotSupportedException("column in no part");

        // PlateOffcut_Row: columns of the plate offcut row that 053's plate nesting manager (.LoadPartTools) matches a stock row's
        // offcut by, written from that caller. PLO_NST_ID is the stock row id the offcut queries of PlateOffcut_Factory give
        // (NST_INFO.NST_ID AS PLO_NST_ID); NST_YPOS is in no query or table of this version, so reading it throws.
        public object PLO_NST_ID { get { return this["PLO_NST_ID"]; } set { this["PLO_NST_ID"] = value; } }

        public object NST_YPOS => throw new System.NotSupportedException("column in no part");
    }
}
