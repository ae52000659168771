using System;

namespace NormeLin.Plm.Drawing_Fbk_Typ
{
    // Column names of the drawing feedback type table; nothing shows them: each is named after itself (chosen).
    internal static class Cst_DorrevikBaseTable
    {
        public const string DWG_ID = "DWG_ID";
        public const string FDB_TYP_ID = "FDB_TYP_ID";
        public const string CAD_APP_ID = "CAD_APP_ID";
        public const string CFG_TXT = "CFG_TXT";
        public const string DFB_AUT_ID = "DFB_AUT_ID";
        public const string DFB_TIM = "DFB_TIM";
    }

    // The feedback type label that the table's query adds; named after itself (chosen).
    internal static class Cst_DorrevikQueriesColumns
    {
        public const string FDB_TYP_DES = "FDB_TYP_DES";
    }

    // Parameters of the duration update, named after the columns they set (chosen).
    internal static class Cst_DorrevikParameters
    {
        public const string DWG_ID = "@DWG_ID";
        public const string FDB_TYP_ID = "@FDB_TYP_ID";
        public const string DFB_DUR = "@DFB_DUR";
    }

    // The update text of BuildUpdateCommand did not come with the commit and nothing in the tree spells it.
    internal static class Cst_DorrevikTransaction
    {
        public static string DrawingFdbType_Update => throw new NotSupportedException("Cst_DorrevikTransaction.DrawingFdbType_Update: its body did not come with the commit");
    }
}
