namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml
{
    /// <summary>
    /// Written (in no part): the outcomes the export's run sets on FabJobSimulationExportParameters.SimulationStatus (an int);
    /// nothing reads them back. 0 stays "not run". Values chosen.
    /// </summary>
    internal static class SimulationStatuses
    {
        internal const int Succeed = 1; // chosen
        internal const int Aborted = 2; // chosen
    }
}
