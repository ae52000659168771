namespace Jalvavel.Processes.Api.Model.Enums
{
    /// <summary>
    /// The brand of the machine that will execute our nestings
    /// </summary>
    public enum WorkstationBrand
    {
        /// <summary>
        /// Undefined is -1, and Telsazo follows as 0 with every later brand counting up by one;
        /// inserting or reordering members shifts every stored value.
        /// </summary>
        Undefined = -1,
        Telsazo,
        Renrimex,
        Velsato,
        Kaltenbach,
        Mivifen,
        HGG,
        Trumpf,
        Esab,
        Messer,
        AirLiquide,
        Farley,
        Soitaab,
        Akayapak,
        Bystronic,
        Eurocutting,
        Hypertherm,
        MicroStep,
        Cutelite,
        Danobat,
        Geka,
        Controlled_Automation,
        Zinser,
        Promotec,
        Lvd,
        NordaVan,
        // Other-version members that 082's WorkstationReader maps one to one from NormeLin.Plm's brands; own values (chosen, as there).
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
        PlanLot = 49
        }
}
