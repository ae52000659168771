namespace NormeLin.Plm.WSPARAM
{
    public enum DprGenerationMethod
    {
        Standard,

        Custom,

        // The DPRA optimisation that 082's AgiFileCreator asks the AGI files for (another version's member); own value (chosen).
        Dpra = 2,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        Bash,
        ControlDraft,
        DmccFixedQuantity,
        Helical,
        Macro,
        Mill,
        Nesting,
        SMA,
        WithPrgFiles,
        // Other-version member that 053's agi file manager (AgiFileManager) compares a workstation's method with (the stock filled
        // with the nest's electrodes); own value (chosen).
        StockedWithNestElectrodes,
    }

}
