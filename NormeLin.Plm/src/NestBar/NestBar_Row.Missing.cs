using System;

namespace NormeLin.Plm.NestBar
{
    /// <summary>
    /// Members of another version's bar row that 053's MEF tree (TvMef) reads, written from those callers: the
    /// project, code and dimension columns it builds a bar node from, and the stock dimension text of a bar.
    /// No table or query of this tree gives those columns, and nothing shows how the dimension text is made:
    /// each read throws. The nesting-fix dialog (FormFixNestingManager) reads three property names of another version's
    /// nesting lines too: 030's GetRelevantNestings gives PAK_ID, PAK_PAKID and REFBAR_ID only, so each of them throws.
    /// </summary>
    public partial class NestBar_Row
    {
        public object BAR_PROJECT => throw new NotImplementedException("BAR_PROJECT: no table or query of this tree gives the bar's project column");

        public object BAR_CODE => throw new NotImplementedException("BAR_CODE: no table or query of this tree gives the bar's code column");

        public object BAR_DIM => throw new NotImplementedException("BAR_DIM: no table or query of this tree gives the bar's dimension column");

        public string CreateStockDimension() => throw new NotImplementedException("CreateStockDimension: nothing shows how the bar's stock dimension text is made");

        public static string NamePropName => throw new NotImplementedException("NestBar_Row.NamePropName: a column no query of this tree gives");
        public static string QtyConsomItemPropName => throw new NotImplementedException("NestBar_Row.QtyConsomItemPropName: a column no query of this tree gives");
        public static string PropNameId => throw new NotImplementedException("NestBar_Row.PropNameId: a column no query of this tree gives");

        // The bar mark 053's base nesting manager matches a reloaded bar by; no table or query of this tree gives it.
        public object NST_REP => throw new NotImplementedException("NST_REP: no table or query of this tree gives the bar's mark column");

        // Columns whose change 053's base nesting manager tests by their names (the user's end date, the bar's
        // maximum quantity); no table or query of this tree gives them.
        public object USER_END_DATE => throw new NotImplementedException("USER_END_DATE: no table or query of this tree gives that column");

        public object NST_MAX_QTY => throw new NotImplementedException("NST_MAX_QTY: no table or query of this tree gives that column");

        // Columns 053's plate nesting manager reads (the bar's location date, the material key string it matches
        // a material by); no table or query of this tree gives them.
        public object BAR_LOC_DATE => throw new NotSupportedException("column in no part");

        public string PRIMARY_KEY_STRING => throw new NotSupportedException("column in no part");

        // Another version's columns of the nest bar row, written from their caller (053's plate nesting manager, .ReadNestingOffcuts, picks a material's
        // bars by article code and variant): no nest bar query of this tree gives them, so reading them throws.
        public object ART_COD => throw new NotSupportedException("ART_COD: column in no part");
        public object ART_VAR => throw new NotSupportedException("ART_VAR: column in no part");
    }
}
