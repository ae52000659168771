namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.RunArgs
{
    /// <summary>
    /// The solver's log levels, each written as the solver's own word (RunArgsLogLevelParam).
    /// </summary>
    internal enum RunArgsLogLevel
    {
        Severe,
        Warning,
        Info,
        Config
    }
}
