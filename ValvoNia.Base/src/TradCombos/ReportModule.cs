namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// The modules a report belongs to; a report stores the numbers of its modules (REP_MOD_IDS). No part gives
    /// those numbers, so each name has its own, chosen; 1000 and 4000 stay free for the two raw ids that
    /// ReportModuleTypeCollection lists. The names are those that ReportModuleTypeCollection and Jalvavel.Edition
    /// (196) use; several versions named the same idea otherwise, each keeps its own number.
    /// </summary>
    public enum ReportModule
    {
        Undetermined = 0,
        None = 1,
        Undefined = 2,
        ProjectManager = 3,
        Project = 4,
        ProductionManager = 5,
        LinearNesting = 6,
        PlateNesting = 7,
        Shipping = 8,
        Packaging = 9,
        Planification = 10,
        PartLabel = 11,
        RemainLabel = 12,
        Transmittal = 13,
        Stock = 14,
        SubContracting = 15,
        Subcontracting = 16,
        CompanyOrder = 17,
        ExpediteReport = 18,
        Follow_up_list = 19,
        Manufacturing = 20,
        Package = 21,
        PlanningPrincipal = 22,
        Receipts = 23,
        SchedulingBoard = 24,
        UsedPart = 25,
        // Other-version modules that Jalvavel.Processes.Plm's Analysis/GenerateTracabilityFolder (082) prints the nesting traceability reports of; own values (chosen).
        NestingBar = 26,
        NestingPlateFab = 27,
        // Other-version module that the Minonix carriage export (060) prints its carriage slip under; own value (chosen).
        CarriageOrder = 28,
        // Other-version module that 053's send-to-production screen prints its fabrication error report under; own value (chosen).
        ModuleFailure = 29,
        // Other-version modules that 053's affair screen prints its prefabrication cost report and its assembly method drafts under; own values (chosen).
        FormationCoutPrefabrication = 30,
        Assembly_Method_Draft = 31
    }
}
