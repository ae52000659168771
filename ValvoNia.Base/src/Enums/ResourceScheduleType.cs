namespace ValvoNia.Base.Enums
{
    using ValvoNia.Base.Attributes;

    /// <summary>
    /// The value None is 3, not 0, so an unset field reads as Provisional.
    /// </summary>
    public enum ResourceScheduleType
    {
        [TradKeyWord("Planification previsionnelle")]
        Provisional = 0,
        [TradKeyWord("Planification de production")]
        Production = 1,
        [TradKeyWord("Les deux")]
        Both = 2,
        [TradKeyWord("Aucun")]
        None = 3,
        // Another version's member (as late as possible) that Resource_Row (NormeLin.Plm) defaults to; own value, chosen.
        Alap = 4,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Employe = 5,
        // The task editor's (053 FormTaskEditorManager) resource kinds of another version: assigned (offered in both modes), calendar (edit mode), effort (create mode); own values (chosen).
        Assigned = 6,
        Calendar = 7,
        Effort = 8,
    }
}
