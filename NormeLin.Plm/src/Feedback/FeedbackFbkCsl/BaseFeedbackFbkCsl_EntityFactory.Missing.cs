namespace NormeLin.Plm.Feedback
{
    // The column names of the consolidated feedback entity that 100's Renrimex import reads from
    // GetFbkProductionQtyDetailForRenrimexExport's rows; no part holds them. The value is chosen: the name
    // the constant gives (X_COLUMN names column X), as nothing shows the procedure's columns beyond Part and TinId.
    public static class BaseFeedbackFbkCsl_EntityFactory
    {
        public const string FCS_PRODUCTIONQTY_UNI_COLUMN = "FCS_PRODUCTIONQTY_UNI";
    }
}
