using System;

namespace ValvoNia.Cad.AutoMark {
    /// <summary>
    /// Flags values are single bits, so toolings can be combined. For example, Drilling | Marking =
    /// 5. None = 0 means no tooling.
    /// </summary>
    [Flags]
    public enum MarkToolings {
        None = 0,
        Drilling = 1,
        Folding = 2,
        Marking = 4,
        Scribing = 8,
        Inline = 16,
        // The name Jalvavel.Processes.Plm's AutoMarkTypeOptions (082) gives the drillings, as Drilling.
        Drill = Drilling,
        // Other-version flags that AutoMarkTypeOptions (082) sets by default; own values (chosen).
        Lite = 32,
        Punch = 64,
        Etching = 128,
        // Other-version flag that Jalvavel.Processes.Plm's PlateAutoMarkProcessRunArgs (082) sets by default; own value (chosen).
        Angel = 256,
        // Other-version flag that Jalvavel.Processes.Plm's PlateAutoMarkProcess (082) always sets for the engraved solids; own value (chosen).
        Engraved = 512,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        CornerChamfer = 1024,
        PlateAutomark = 2048,
        // Other-version flags that 053's affair screen sets together for its automark run; own values (chosen).
        Tipa = 4096,
        Tipa2D = 8192,
        Tipa3D = 16384,
    }
}
