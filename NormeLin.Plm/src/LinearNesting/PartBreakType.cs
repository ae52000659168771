namespace NormeLin.Plm.LinearNesting
{
    public enum PartBreakType
    {
        /// <summary>
        /// The values 0 to 3 match those of Result.BreakType; Description and MacroMilling exist
        /// only here.
        /// </summary>
        Unknown = 0,
        WebBreak = 1,
        FlangeBreak = 2,
        BothBreak = 3,
        Description = 4,
        MacroMilling = 5,
        // Other-version member that LinearNestingList and BeamResult name; own value (chosen).
        None = 6,
        // Other-version member that OptimizeCutting names for an end that is not machined; own value (chosen).
        NotMachined = 7,
        // Other-version member: the end kind (chamfer, drilling, inclined) that 053's nesting preview (CurrentNestingPreview.TestIfHide) shows a part for; own value (chosen).
        ChainfreinPercageIncline = 8
    }
}
