namespace Jalvavel.Processes.Plm.Minosse
{
    /// <summary>
    /// Operating mode chosen when the simulator is run.
    /// </summary>
    public enum MinosseMode
    {
        Checking,
        TimeCalulator,
        RobotSimulation,
        TTSTimeCalc,
        // Other-version mode that MinosseProgram tests after the time calculations; own value (chosen).
        BrutStimeCalculator,
    }
}
