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
        // Other-version member: the break kind that 053's nesting preview (CurrentNestingPreview.TestIfHide) shows a part for; own value (chosen).
        Break,
    }
}
