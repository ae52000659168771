namespace NormeLin.Plm.LinearNesting
{
    /// <summary>
    /// This enum has the same name as LinearNesting.Result.BreakType in a different namespace, so
    /// using directives must pick the right one.
    /// </summary>
    public enum BreakType
    {
        NotchMacro,
        NotchTool,
        NotchValue,
        SawingMacro,
        ESTx155Macro,
    }
}
