using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.AutoMark {
    /// <summary>
    /// Horizontal is 0, so it is the default mark orientation.
    /// </summary>
    public enum AutoMarkAngle {

        [TradKeyWord("Horizontal")]
        Horizontal,

        [TradKeyWord("Vertical")]
        Vertical,

        // The names Jalvavel.Processes.Plm's AutoMarkProcess (082) gives the two orientations (0 and 90 degrees).
        Zero = Horizontal,
        Ninety = Vertical,
        Degree0 = Horizontal,
        Degree90 = Vertical,
        // Other-version angle that PlateAutoMarkProcessRunArgs (082) takes as its default; own value (chosen).
        Beta20 = 2,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        Auto,
        OneEighty,
    }
}
