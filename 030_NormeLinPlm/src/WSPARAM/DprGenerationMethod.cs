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
    }

}
