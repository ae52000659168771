namespace ElnoRa {

    /// <summary>
    /// The values 0 to 2 are explicit and so stay fixed.
    /// </summary>
    public enum AutoDocShareMode {
        ShareNone = 0,
        ShareTab = 1,
        ShareSite = 2,
        // The names Jalvavel.Forms.Data's FormStandardManager (143) docks with: alone, next to the panels of the site, as a tab.
        Independent = ShareNone,
        AddToExisting = ShareSite,
        AddToExistingInTab = ShareTab,
        // Other-version members that Jalvavel.Forms.Base's users-management designer (112) sets; own values (chosen).
        Shared = 3,
        Exclusive = 4,
        // Other-version member that 053's ship analysis designer (FormShipAnalysis) sets; own value (chosen).
        Absolute = 5,
        // Other-version member that 053's workstation load designer (FormWorkstationLoad) sets on its two right panels; own value (chosen).
        Host = 6,
        // Other-version member that 053's main packaging designer (FormMainPackaging) sets on its three panels; own value (chosen).
        YAxisShared = 7,
        // Other-version member that 053's analysis stock-tracking designer (FormStockTracking) sets on its tree panel; own value (chosen).
        IfMdiDockTop = 8,
        // Other-version member that 053's workstations feedback designer (FormWorkstationsFeedback) sets on its seven chart panels; own value (chosen).
        Set = 9,
        // Other-version members that 053's plan screens' designers (FormPlanBase: CurrentSide; FormProductionPlan: Fill; FormProvisionalPlan: ByName) set on their panels; own values (chosen).
        CurrentSide = 10,
        Fill = 11,
        ByName = 12,
        // Other-version members that 053's send-to-production designer (FormSendToProduction) sets on its panels; own values (chosen).
        First = 13,
        Last = 14
    }
}
