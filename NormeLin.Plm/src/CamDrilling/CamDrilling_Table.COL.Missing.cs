// The column names of the drilling table (CamDrilling_Table.COL, in no part), written from their caller: 053's drilling dialog (FormDrillingManager) opens these columns for edit; each is its own name (chosen; the table's own names are hidden strings).
namespace NormeLin.Plm.CamDrilling
{
    public partial class CamDrilling_Table
    {
        public static class COL
        {
            public const string CDR_ORDER = "CDR_ORDER";
            public const string CDR_SET = "CDR_SET";
            public const string CDR_ATTR = "CDR_ATTR";
            public const string CDR_DIA = "CDR_DIA";
            public const string CDR_V0 = "CDR_V0";
            public const string CDR_V1 = "CDR_V1";
            public const string CDR_V2 = "CDR_V2";
            public const string CDR_V3 = "CDR_V3";
            public const string CDR_UNI = "CDR_UNI";
            public const string CDR_BASE = "CDR_BASE";
            public const string CDR_WORD = "CDR_WORD";
        }
    }
}
