namespace NormeLin.Plm.WSPARAM
{
    /// <summary>
    /// Drill, Punch and Cut are single bits so that the combined members are their bitwise OR, for
    /// example DrillOrPunchOrCut is 7.
    /// </summary>
    public enum UndefinedHoleTooling
    {
        Drill = 1,
        Punch = 2,
        Cut = 4,

        DrillOrPunch = Drill | Punch,
        DrillOrCut = Drill | Cut,
        DrillOrPunchOrCut = Drill | Punch | Cut,
        // Other-version member that 082's DrillingPartTimeCalc (TimeCalculation) names; no part gives its value: chosen.
        Nibbling = 8,
        // Other-version rules by which 082's HoleProcessResolver picks a process for a hole left undefined; own values (chosen).
        PunchOnly = 16,
        PunchAndOxytool = 32,
        OxytoolOnly = 64,
        PlotOnly = 128,
        PunchAndOxyto_DWG = 256,
        NotchTOnly = 512,
        PunchWithNotchT = 1024
    }

}
