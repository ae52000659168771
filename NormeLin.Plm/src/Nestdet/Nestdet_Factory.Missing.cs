using System;
using ValvoNia.Base;

namespace NormeLin.Plm.Nestdet
{
    // SQL builders that Nestdet_Factory.GetByNedIdListWithPartWeight (another version) calls and whose bodies did not come with the commit.
    public static partial class Nestdet_Factory
    {
        private static string GetByNesIdSql(int nesId, bool withEmptyQuantity, bool initTrimCutInfo) => throw new NotSupportedException("Nestdet_Factory.GetByNesIdSql: its body did not come with the commit");
        private static string GetNestingSql(bool withPrfCat) => throw new NotSupportedException("Nestdet_Factory.GetNestingSql: its body did not come with the commit");
        private static string GetByMefIdSql(bool withEnd = true) => throw new NotSupportedException("Nestdet_Factory.GetByMefIdSql: its body did not come with the commit");
        private static string MethodCatNamField() => throw new NotSupportedException("Nestdet_Factory.MethodCatNamField: its body did not come with the commit");
        private static string QtyField() => throw new NotSupportedException("Nestdet_Factory.QtyField: its body did not come with the commit");

        // Other-version name of the column preparation that "runs on the raw table before it is wrapped" (its callers' comments).
        private static void InitTable(SP_DataTable table) => PrepareEditableColumns(table);
    }

    // SQL pieces of the part-weight query (Nestdet_Factory.GetByNedIdListWithPartWeight); their texts did not come with the commit.
    internal static class Nestdet_Sql
    {
        public static string SelectSolrozoPartWeight() => throw new NotSupportedException("Nestdet_Sql.SelectSolrozoPartWeight: its body did not come with the commit");
        public static string EndSql() => throw new NotSupportedException("Nestdet_Sql.EndSql: its body did not come with the commit");
    }
}

namespace NormeLin.Plm.Nestdet.PreCutPosCalc
{
    // The hidden-string piece the mark-file query of Nestdet_Factory.GetByNedIdListWithPartWeight reads its SQL through; no part holds it and it
    // cannot hand its input on unchanged (its input is a block index), so each member throws.
    internal static class PreCutPosCalc_sql
    {
        public static object[] blk => throw new NotSupportedException("PreCutPosCalc_sql.blk: its body did not come with the commit");
        public static string[] lnk => throw new NotSupportedException("PreCutPosCalc_sql.lnk: its body did not come with the commit");
        public static string dtx(object block, int length) => throw new NotSupportedException("PreCutPosCalc_sql.dtx: its body did not come with the commit");
    }
}
