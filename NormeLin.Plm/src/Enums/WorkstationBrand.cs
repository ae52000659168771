namespace NormeLin.Plm.Enums
{
    /// <summary>
    /// Undefined is -1, so default(WorkstationBrand) reads Telsazo (0). Values may be persisted, so a
    /// new brand should go at the end with the next number.
    /// </summary>
    public enum WorkstationBrand
    {
        Undefined = -1,
        Telsazo = 0,
        Renrimex = 1,
        Velsato = 2,
        Kaltenbach = 3,
        Mivifen = 4,
        HGG = 5,
        Trumpf = 6,
        Esab = 7,
        Messer = 8,
        AirLiquide = 9,
        Farley = 10,
        Soitaab = 11,
        Akayapak = 12,
        Bystronic = 13,
        Eurocutting = 14,
        Hypertherm = 15,
        MicroStep = 16,
        Cutelite = 17,
        Danobat = 18,
        Geka = 19,
        Controlled_Automation = 20,
        Zinser = 21,
        Promotec = 22,
        Lvd = 23,
        NordaVan = 24,
        // Other-version members that the LinearNesting and LinearAuto pieces name; own values (chosen).
        Fictor = 25,
        Padamat = 26,
        // Other-version brand that Jalvavel.Processes.Plm's FeedbackWsDataUpdaterProcess (082) sets; own value (chosen).
        Bridelix = 27,
        // Other-version members that 082's WorkstationReader maps one to one onto the API model's brands; own values (chosen).
        AllWorkstations = 28,
        PlanWorkstationFilter = 29,
        WebFactorPlan = 30,
        WebFactorFeedback = 31,
        DeviceManager = 32,
        BridgePlan = 33,
        BridgeFeedback = 34,
        MobilePlan = 35,
        MobileFeedback = 36,
        EasyTaskMachine = 37,
        EasyTaskPoste = 38,
        EntermWorkstation = 39,
        MobileBridge = 40,
        ProjectPlan = 41,
        PlanProd = 42,
        PlanCombo = 43,
        GanttTargetAlert = 44,
        GanttBaseLine = 45,
        GanttDragableBaseLine = 46,
        GanttEndDateOnlyDraggable = 47,
        GanttProject = 48,
        PlanLot = 49,
        // Other-version member that 100's DSTV+ feedback import compares a workstation's brand with; own value (chosen).
        ThreeDStation = 50
    }
}
