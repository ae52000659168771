namespace NormeLin.Plm.WSPARAM
{
    public enum SlotProcessNibble
    {
        NibblingSlot,               // Grignotage fente
        CircularNibblingDrilling,   // Grignotage circulaire perçage
        SlotNibblingPunching,       // Grignotage fente poinçonnage
        // Other-version member that 082's DrillingPartTimeCalc (TimeCalculation) names; no part gives its value: chosen.
        NibblingAndScrapRemovalBySidedrift = 3,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        MillingAndTap,
        Nessuno,
        TappingOvale,
        TarabodeTaraudeuse,
        Taraudeuse,
        Undefined,

    }
}
