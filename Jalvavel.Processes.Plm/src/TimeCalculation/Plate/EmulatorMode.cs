namespace Jalvavel.Processes.Plm.TimeCalculation.Plate
{
    /// <summary>
    /// Undefined is -1, so the first real mode takes the value zero.
    /// </summary>
    public enum EmulatorMode
    {
        Undefined = -1,

        ExecuteCanonical,
        ExtractSnapshots,
        // Other-version member that TimeEmulationProcess names; own value (chosen).
        Emulator,
        // Other-version members the workstation screen (053 FormWorkstationManager) names; no part gives their values (chosen).
        InitializeProgram = 3
    }
}
