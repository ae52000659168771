namespace NormeLin.Plm.WSPARAM
{
    public enum SlotProcess
    {
        /// <summary>
        /// The trailing comments give each mode in French, matching this file's style.
        /// </summary>
        Ignored,            // Aucun usinage du perçage
        Inline,             // Perçage inline oxycoupage
        Milling,            // Fraisage
        DrillBothEnds,      // Forets aux deux extrêmités
        PunchingBothEnds,   // Poinçonnage aux deux extrêmités
        PunchingSlot,       // Poinçonnage fente
        Nibbling,           // Grignotage
        TrueHole,           // Vraie lumière
        // Other-version member that 082's DrillingPartTimeCalc (TimeCalculation) names; no part gives its value: chosen.
        NibblingAndMachining = 8,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        Fraisage_Fraiseuse,
        Fraisage_Grignoteuse,
        Fraisage_Percage,
        Fraisage_Poinconneuse_HS,
        Fraisage_Taraudeuse,
        Knockout,
        MillingAndTrueHole,
        Nessuno,
        Percage_Fraisureur,
        Percage_Percage,
        TapChipping,
        ThreadMillingComplex,
        ThreadMillingTool,
        TrueHoleAndPunch,
        TrueHoleExclusive,
        Undefined,
    }
}
