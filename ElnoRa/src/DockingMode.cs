namespace ElnoRa {
    /// <summary>
    /// Tells whether a panel is docked inside its host or outside it.
    /// </summary>
    public enum DockingMode {
        Internal,
        External,
        // The name Jalvavel.Forms.Data's FormStandardManager (143) reads for a form docked outside its host (it takes it as DockMode.External).
        FullScreen = External,
        // The name 196's report-set screen (FormEdition) sets; the only reader (FormStandardManager) tests FullScreen alone.
        Manual,
        // Other-version members that Jalvavel.Forms.Base's users-management and solrozo CAM configuration designers (112)
        // set; own values (chosen).
        Standard = 3,
        None = 4,
        // Other-version members that 053's time dispatch and ship analysis designers (FormTimeDispatch, FormShipAnalysis) set; own values (chosen).
        VisualStudio2005 = 5,
        AutoDockWindow = 6,
        // Other-version member that 053's plan-shipping designer (FormPlanShipping) sets; own value (chosen).
        BaseAutoHide = 7,
        // Other-version member that 053's workstation load designer (FormWorkstationLoad) sets; own value (chosen).
        Host = 8,
        // Other-version member that 053's transmittal management designer (FormTransmittalManagement) sets; own value (chosen).
        Dot_net_bar = 9,
        // Other-version member that 053's main packaging designer (FormMainPackaging) sets; own value (chosen).
        MultiDockPanels = 10,
        // Other-version member that 053's main inventory designer (FormMainInventory) sets; own value (chosen).
        UsingMargins = 11,
        // Other-version member that 053's analysis stock-tracking designer (FormStockTracking) sets; own value (chosen).
        Replace = 12,
        // Other-version member that 053's bundle-tracking designer (FormBundleTracking) sets; own value (chosen).
        AutoDockingWithoutPersistency = 13,
        // Other-version member that 053's tool-path designer (FormToolPath) sets; own value (chosen).
        Free = 14,
        // Other-version member that 053's workstations feedback designer (FormWorkstationsFeedback) sets; own value (chosen).
        DockingMode = 15,
        // Other-version member that 053's send-to-production designer (FormSendToProduction) sets; own value (chosen).
        AutoHideButton = 16
    }
}
