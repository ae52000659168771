namespace Jalvavel.Processes.Plm.TimeCalculation
{
    // Written here: DrillingTimeCalc reads the drilling machine's head type and tool-change time under these workstation
    // parameter names; no part holds the class, so the names are chosen after its members.
    internal static class WSParamNames
    {
        internal const string DrillHeadType = "DrillHeadType";
        internal const string ToolChangingTime = "ToolChangingTime";
    }
}
