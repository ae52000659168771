// Another version's column of the nesting stock row, written from its caller (053's base nesting manager filters its stock rows
// and tests a change by name): no stock query of this version gives it, so reading it throws.
using System;

namespace NormeLin.Plm.Neststk
{
    public partial class Neststk_Row
    {
        public object EES_ID => throw new NotImplementedException("EES_ID: no nesting stock query of this version gives that column");

        // The hidden flag whose change the manager tests by its name.
        public object FLG_HIDE => throw new NotImplementedException("FLG_HIDE: no nesting stock query of this version gives that column");

        // The job reference the base nesting manager picks the stock rows a cutting plan extends by (FormNestingManager_1).
        public object FAJ_REF => throw new NotSupportedException("column in no part");
        // The icon the base nesting manager sets on those stock rows (FormNestingManager_1).
        public object NKO_ICON { get => throw new NotSupportedException("column in no part"); set => throw new NotSupportedException("column in no part"); }
        // Columns 053's plate nesting manager reads after an offcut's stock quantity changes (the stock's QP id,
        // the offcut stock in relation); no nesting stock query of this version gives them.
        public object QP_ID => throw new NotSupportedException("column in no part");

        public object STOCK_INREL => throw new NotSupportedException("column in no part");

        // Another version's column of the nesting stock row, written from its caller (053's plate nesting manager, .ApplyNestings, compares it with
        // a plate nesting's format identifier read as a nullable integer): no stock query of this tree gives it, so reading it throws.
        // The purchase stock id (the type its one use needs: int?, chosen).
        public int? DORREVIK_IDPURCH => throw new NotSupportedException("DORREVIK_IDPURCH: column in no part");

        // Neststk_Row: another version's column of the nesting stock row that 053's plate nesting manager (.LoadPartTools) matches an
        // offcut by, written from that caller: no query or table of this version gives it, so reading it throws.
        public object NST_YPOS => throw new System.NotSupportedException("column in no part");

        // Another version's column of the nesting stock row, written from its caller (053's linear nesting manager looks for a stock row
        // tied to a deleted offcut's bar): no stock query of this version gives it, so reading it throws.
        public object BAR_ID => throw new NotSupportedException("Neststk_Row.BAR_ID: column in no part");
    }
}
